/*
 * Finds how two tables can be joined by reading key constraints from the database, and stores the
 * result as ON column pairs in a JoinTables object; it also supplies the function templates the
 * query editor offers. getJoinTables is the entry point: it asks IsTablesJoinSuccessful for
 * foreign keys on Table_2 that point at Table_1. If none are found, it repeats the lookup with the
 * table names exchanged and turns the found pairs around. IsTablesJoinSuccessful picks a clsScript
 * script by ConnectionType and runs it through clsExecution.getData with ConnectionString, so both
 * properties must be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.OleDb;

using VellaTro.ControlClass;

using System.Data;







namespace VellaTro.QueryBuilder
{
    public partial class QueryBuilderHelper
    {

        public string ConnectionString { get; set; }
        public clsGlobal.eDBConnectionType ConnectionType { get; set; }

        #region Constructor
        public QueryBuilderHelper(clsGlobal.eDBConnectionType ConnectionType, string ConnectionString)
        {

            this.ConnectionString = ConnectionString;
            this.ConnectionType = ConnectionType;
        }

        /// <summary>
        /// Leaves ConnectionString null and ConnectionType at its default value, so both properties
        /// need setting before a key lookup.
        /// </summary>
        public QueryBuilderHelper()
        {
        }
        #endregion

        /// <summary>
        /// Example: with Table_1 Orders and Table_2 Customers, the first call looks for a key on
        /// Customers referencing Orders. When there is none, the names are exchanged and the retry
        /// finds Orders' key to Customers, returning (Id, CustomerId). The final loop turns this
        /// into (CustomerId, Id) to match the original sides. Only _TableName is exchanged, and
        /// identical names make the retry repeat the same lookup.
        /// </summary>
        public void getJoinTables(ref JoinTables _JoinTables)
        {
            if (!IsTablesJoinSuccessful(ref _JoinTables))
            {
                var tempTableName = _JoinTables.Table_1._TableName;
                var tempTableName2 = _JoinTables.Table_2._TableName;


                _JoinTables.Table_1._TableName = tempTableName2;
                _JoinTables.Table_2._TableName = tempTableName;

                // ONClauseColumns holds whatever the swapped lookup left, which may be empty.
                bool IsRetryOK = IsTablesJoinSuccessful(ref _JoinTables);

                // Names are put back after the retry, and the ON columns it found are turned back
                // to the original table order.
                _JoinTables.Table_1._TableName = tempTableName;
                _JoinTables.Table_2._TableName = tempTableName2;

                if (IsRetryOK)
                {
                    foreach (var Pair in _JoinTables.ONClauseColumns)
                    {
                        var tempColumn = Pair.Column_Table_1;
                        Pair.Column_Table_1 = Pair.Column_Table_2;
                        Pair.Column_Table_2 = tempColumn;
                    }
                }
            }
        }

        /// <summary>
        /// Fills ONClauseColumns from Table_2's key constraints, each pair as Table_1's referenced
        /// column and Table_2's foreign key column, and returns true only when at least one column
        /// pair was found. Joining a table to itself uses its primary key columns on both sides.
        /// </summary>
        public bool IsTablesJoinSuccessful(ref JoinTables _JoinTables)
        {
            string Query;
            bool IsStatusOK = false;

            // Holds the pairs of the latest PRIMARY KEY or FOREIGN KEY row; a later blank-type row
            // completes it in place.
            List<JoinTables.TableColumn> item = null;


            // Any ConnectionType other than SQL takes the Oracle branch below.
            if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
            {
                Query = clsScript.SQLScript.Table_Scripts.GetTableKeyConstraintsDetails(_JoinTables.Table_2._TableName);

                //Get Foreign Keys associated with Column to Table 
                DataSet dSet = clsExecution.getData(ConnectionType, ConnectionString, Query, false);

                // Rows are read from the second result table, so it must be present.
                if (dSet.Tables.Count > 1)
                {

                    bool IsForeignKeyExists = false;

                    // Rows are read in order and matched with state: a FOREIGN KEY row starts a
                    // pair list with only Table_2's columns, and a following blank-type row
                    // supplies the referenced table and columns. When several foreign keys
                    // reference Table_1, the last one wins. With no match, ONClauseColumns keeps
                    // whatever it held on entry.
                    foreach (System.Data.DataRow drw in dSet.Tables[1].Rows)
                    {
                        // In a self-join only PRIMARY KEY rows count, and their comma-separated
                        // CONSTRAINT_KEYS are used untrimmed on both sides; an empty value still
                        // yields one pair with blank names.
                        if (_JoinTables.Table_1._TableName == _JoinTables.Table_2._TableName)
                        {
                            if (drw["CONSTRAINT_TYPE"].ToString().ToUpper().StartsWith("PRIMARY KEY"))
                            {
                                item = new List<JoinTables.TableColumn>();

                                var ConstraintKey = drw["CONSTRAINT_KEYS"].ToString().Split(',');

                                foreach (var Key in ConstraintKey)
                                {
                                    item.Add(new JoinTables.TableColumn() { Column_Table_1 = Key, Column_Table_2 = Key });
                                }

                                _JoinTables.ONClauseColumns = item;
                                if (_JoinTables.ONClauseColumns != null)
                                {
                                    IsStatusOK = true;
                                }
                            }
                        }
                        else if (drw["CONSTRAINT_TYPE"].ToString().ToUpper().Equals("FOREIGN KEY"))
                        {
                            item = new List<JoinTables.TableColumn>();

                            IsForeignKeyExists = true;
                            var ConstraintKey = drw["CONSTRAINT_KEYS"].ToString().Split(',');


                            foreach (var Key in ConstraintKey)
                            {
                                item.Add(new JoinTables.TableColumn() { Column_Table_1 = string.Empty, Column_Table_2 = Key.Trim() });
                            }
                        }
                        else if (drw["CONSTRAINT_TYPE"].ToString().Trim().Equals(string.Empty))
                        {
                            // Only the first blank-type row after a FOREIGN KEY row is used; the
                            // flag is cleared below whether or not its table matches.
                            if (IsForeignKeyExists)
                            {
                                // Example: "a.dbo.Orders (Id, Code)" splits into three pieces, and
                                // pieces 1 and 2 give "dbo.Orders (Id, Code)". The text before the
                                // first space, "dbo.Orders", is the table, and "Id, Code" remains
                                // after the name and parentheses are stripped. The value needs at
                                // least three dot-separated pieces and a space after the table
                                // name, or these lines throw.
                                var Splitter = drw["CONSTRAINT_KEYS"].ToString().Split('.');
                                var ForeignKey_TableName = Splitter[1] + "." + Splitter[2];
                                var TableName = ForeignKey_TableName.Substring(0, ForeignKey_TableName.IndexOf(' ')).Trim();

                                // The comparison is against Table_1's full name, ignoring case, so
                                // that name must carry the same prefix as the constraint text.
                                if (TableName.Equals(_JoinTables.Table_1._TableName, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    var Columns = ForeignKey_TableName.Remove(0, TableName.Length).Replace("(", " ").Replace(")", " ").Trim();

                                    int index = 0;
                                    // Referenced columns are written into the foreign key pairs by
                                    // position, so there must be no more of them than pairs in
                                    // item.
                                    foreach (var Column in Columns.Split(','))
                                    {
                                        item[index].Column_Table_1 = Column.Trim();
                                        index++;
                                    }

                                    _JoinTables.ONClauseColumns = item;
                                    IsStatusOK = true;
                                }

                                IsForeignKeyExists = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // Unlike the SQL branch, this one clears the list first, so a failed lookup leaves
                // it empty. Every matching row is appended, which combines all foreign keys from
                // Table_2 to Table_1.
                _JoinTables.ONClauseColumns = new List<JoinTables.TableColumn>();


                if (_JoinTables.Table_1._TableName != _JoinTables.Table_2._TableName)
                {
                    //First Load Table_1 to Get Foreign Key from Table2
                    Query = clsScript.ORACLEScript.Table_Scripts.GetForeignKeyDetails(_JoinTables.Table_2._TableName, string.Empty);

                    //Load Column Tables
                    var Columns = clsExecution.getData(ConnectionType, ConnectionString, Query, false);

                    //Check if Column Name from First Load Table matched with the ORACLE.ColumnTable.ReferenceColumnName
                    //Action is to identify how to Join the Tables
                    if (Columns.Tables.Count > 0)
                    {
                        foreach (DataRow tableColumn in Columns.Tables[0].Rows)
                        {

                            // REFERENCE_TABLE is compared, ignoring case, with Table_1's name as
                            // returned by clsGeneral.ToObjectNameNoSchema. Each match adds
                            // Table_1's referenced column and Table_2's source column, both
                            // trimmed.
                            if (clsGeneral.ToObjectNameNoSchema(_JoinTables.Table_1._TableName).Equals(tableColumn["REFERENCE_TABLE"].ToString(), StringComparison.CurrentCultureIgnoreCase))
                            {
                                _JoinTables.ONClauseColumns.Add(new JoinTables.TableColumn() { Column_Table_1 = tableColumn["REFERENCE_COLUMN"].ToString().Trim(), Column_Table_2 = tableColumn["SOURCE_COLUMN"].ToString().Trim() });
                                IsStatusOK = true;
                            }
                        }
                    }
                }
                else
                {
                    // In a self-join each primary key column becomes a pair with the same
                    // untrimmed name on both sides.
                    Query = clsScript.ORACLEScript.Table_Scripts.GetTablePrimaryKeys(_JoinTables.Table_2._TableName);

                    //Load Column Tables
                    var Columns = clsExecution.getData(ConnectionType, ConnectionString, Query, false);

                    if (Columns.Tables.Count > 0)
                    {
                        foreach (DataRow tableColumn in Columns.Tables[0].Rows)
                        {

                            _JoinTables.ONClauseColumns.Add(new JoinTables.TableColumn() { Column_Table_1 = tableColumn["COLUMN_NAME"].ToString(), Column_Table_2 = tableColumn["COLUMN_NAME"].ToString() });
                            IsStatusOK = true;
                        }
                    }
                }
            }

            // False when the query returned too few result tables or no row matched.
            return IsStatusOK;
        }

        #region methods
        /// <summary>
        /// Returns the function templates for the query editor in upper case; any type other than
        /// SQL gets the Oracle list.
        /// </summary>
        public List<string> SQLFunctions(clsGlobal.eDBConnectionType _ConnectionType)
        {
            string[] Functions;

            if (_ConnectionType == clsGlobal.eDBConnectionType.SQL)
            {
                Functions = new string[]{
                    "avg()",
                    "checksum_agg()",
                    "count()",
                    "count_big()",
                    "grouping()",
                    "grouping_id()",
                    "max()",
                    "rank()","nfile()","dense_rank()","row_number()",
                    "cast(as [Data Type])",
                    "convert(,)",
                    "try_cast(as [Data Type])",
                    "try_convert(,)",
                    "try_parse( as [DataType])"
                };
            }
            else
            {
                Functions = new string[]{
                    "add_months()",
                    "avg()",
                    "chr()",
                    "concat(,)",
                    "convert(,)",
                    "count(*)",
                    "count()",
                    "decode()",
                    "floor()",
                    "greatest(,)",
                    "grouping()",
                    "initcap()",
                    "instr()",
                    "last_day()",
                    "least(,)",
                    "length()" ,
                    "lower()",
                    "lpad(,)",
                    "ltrim()",
                    "max()",
                    "min()" ,
                    "mod(,)" ,
                    "months_between(,)" ,
                    "next_day(,)",
                    "nvl(,)",
                    "rank()" ,
                    "replace(,)" ,
                    "round()",
                    "rowidtochar()",
                    "rpad()",
                    "rtrim()",
                    "soundex()",
                    "substr()" ,
                    "to_lob()",
                    "to_number()",
                    "to_date()",
                    "to_char()",
                    "translate()",
                    "trim()",
                    "trunc()",
                    "upper()",
                    "user()",
                    "userenv()"
                };
            }
            // Array elements may be replaced during foreach over an array, so the loop upper-cases
            // the templates in place, with index tracking the position.
            int index = 0;
            foreach (var Function in Functions)
            {
                Functions[index] = Function.ToUpper();
                index++;
            }

            return Functions.ToList();
        }
        #endregion

    }

}
