/*
 * Builds SQL Server and Oracle statement text (INSERT, UPDATE, DELETE, SELECT, COUNT) and DataView
 * filter text from DataRow and DataTable contents. Every value passes through ToSQLString, or
 * ToSQLString4DataView for filters. These turn a CLR value into a literal, the word NULL, or a
 * named parameter placeholder for binary data, and ToSQLString records those placeholder names in
 * ParameterNames for the caller to bind. The table-level generators loop over rows that are
 * neither Deleted nor Detached and join the per-row statements, ending each with the optional
 * Delimeter and a blank line. ConnectionType, OutputType, IncludeAllColumns, the date and time
 * masks and PrimaryKeys are shared instance state read by every call, so they must be set before
 * generating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace VellaTro.ControlClass
{
    public class SqlHelperClass
    {
        /// <summary>
        /// When false, insertion leaves out columns whose value renders as NULL; when true, every
        /// non-auto-increment column is written, with NULL where needed.
        /// </summary>
        private bool _IncludeAllColumns;
        /// <summary>
        /// .NET format mask for the date part of every DateTime literal; for Oracle the same string
        /// is also sent as the TO_DATE mask, so it must be written in a form Oracle accepts too.
        /// </summary>
        private string _DATEFORMAT = "yyyy-MM-dd";
        /// <summary>
        /// Oracle time mask, stored with a leading space; GetDateAndTimeFormat appends it to the
        /// date mask for ORACLE connections.
        /// </summary>
        private string _TIMEFORMATORA = " HH24:MI:SS";
        /// <summary>
        /// .NET time mask with a leading space, used for SQL Server date-time literals and
        /// concatenated straight onto the date mask for DataView date literals.
        /// </summary>
        private string _TIMEFORMATSQL = " HH:mm:ss";

        /// <summary>
        /// ParameterNames starts as an empty list so ToSQLString can add to it without a null
        /// check.
        /// </summary>
        public SqlHelperClass()
        {
            ParameterNames = new List<string>();
        }

        /// <summary>
        /// Read by the insert and update generators to decide whether NULL-valued columns are
        /// written out or dropped.
        /// </summary>
        public bool IncludeAllColumns
        {
            get
            {
                return _IncludeAllColumns;
            }
            set
            {
                _IncludeAllColumns = value;
            }
        }

        /// <summary>
        /// Default is empty,
        /// VALUES('A')[Delimeter]
        /// </summary>
        public string Delimeter { set; get; }

        /// <summary>
        /// Target table for the overloads that take no table name.
        /// </summary>
        public string TableName { set; get; }

        /// <summary>
        /// Chooses how binary columns are rendered by ToSQLString: GenerateScript writes NULL,
        /// while Execute writes a parameter placeholder when a column name is given.
        /// </summary>
        public SqlOutputType OutputType { set; get; }

        /// <summary>
        /// Names of binary columns that received a placeholder in the statement generated last;
        /// per-row generators clear it first, so after a table-level call it holds only the last
        /// row's names.
        /// </summary>
        public List<string> ParameterNames { set; get; }
        /// <summary>
        /// Only the value SQL selects SQL Server syntax; every other value gets the Oracle forms
        /// (colon placeholders, TO_DATE), except in GetDateAndTimeFormat, which tests for ORACLE
        /// instead.
        /// </summary>
        public clsGlobal.eDBConnectionType ConnectionType { set; get; }
        /// <summary>
        /// Key columns used for WHERE clauses; only their ColumnName is read, so columns made by
        /// GetPrimaryKeys from bare names work as well as real table columns.
        /// </summary>
        public DataColumn[] PrimaryKeys { set; get; }

        /// <summary>
        /// Reads and writes the mask for the current ConnectionType: SQL uses the SQL Server mask,
        /// any other type the Oracle one. ConnectionType must therefore be set before assigning.
        /// Null or empty input is ignored and the old mask stays.
        /// </summary>
        public string TimeFormat
        {
            get
            {
                return ConnectionType != clsGlobal.eDBConnectionType.SQL ? _TIMEFORMATORA : _TIMEFORMATSQL;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
                    {
                        _TIMEFORMATSQL = value;
                    }
                    else
                    {
                        _TIMEFORMATORA = value;
                    }
                }
            }
        }

        public string DateFormat
        {
            get
            {
                return _DATEFORMAT;
            }
            set
            {
                _DATEFORMAT = value;
            }
        }

        /// <summary>
        /// Replaces PrimaryKeys with unattached DataColumn objects named after the given keys, in
        /// order; an empty list gives an empty array, which makes WHERE clauses fall back to the
        /// first included column.
        /// </summary>
        public void GetPrimaryKeys(List<string> _Keys)
        {
            PrimaryKeys = null;
            PrimaryKeys = new DataColumn[_Keys.Count];
            for (int ii = 0; ii < _Keys.Count; ii++)
            {
                PrimaryKeys[ii] = new DataColumn(_Keys[ii]);
            }
        }

        /// <summary>
        /// Renders one value as SQL text, dispatching on the given column type rather than the
        /// value's runtime type. DBNull becomes the word NULL, which every caller compares against
        /// to choose IS NULL or to drop the column. Strings are quoted with single quotes doubled,
        /// so it's becomes 'it''s'. Decimal and double pass through decimal with invariant G
        /// format, so the separator is always a dot. defaultColumn names the parameter for binary
        /// data; WHERE-clause callers pass null, so binary keys become NULL. Types not listed
        /// throw.
        /// </summary>
        public string ToSQLString(object argValue, Type type, string defaultColumn)
        {
            if (argValue == DBNull.Value)
                return "NULL";
            if (type == typeof(byte[]))
            {
                // In script output, or when no column name is available, binary data is not
                // expressed inline and is written as NULL.
                if (string.IsNullOrEmpty(defaultColumn) || OutputType == SqlOutputType.GenerateScript)
                    return "NULL";
                else if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    // The Contains check keeps each name once, because insertion renders every
                    // column twice, once for the column list and once for the values.
                    if (!ParameterNames.Contains(defaultColumn))
                    {
                        ParameterNames.Add(defaultColumn);
                    }
                    // SQL Server parameters use the @ prefix, so a column Image becomes @Image.
                    return string.Format("@{0}", defaultColumn);
                }
                else
                {
                    if (!ParameterNames.Contains(defaultColumn))
                    {
                        ParameterNames.Add(defaultColumn);
                    }
                    // Oracle and every other non-SQL connection type use the colon prefix, so
                    // Image becomes :Image.
                    return string.Format(":{0}", defaultColumn);
                }
            }
            else if (type == typeof(string))
                return "'" + argValue.ToString().Replace("'", "''") + "'";
            else if (type == typeof(DateTime))
            {
                // A value equals its own Date only at exactly midnight; such values are written
                // without a time part.
                DateTime iDateTime = (DateTime)argValue;
                if (DateTime.Compare(iDateTime, iDateTime.Date) == 0)
                {
                    TimeSpan aTimeOfDay = iDateTime.TimeOfDay;
                    if (aTimeOfDay.ToString().Equals("00:00:00"))
                    {
                        if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            // With the default mask a midnight value becomes CAST('yyyy-MM-dd' AS
                            // datetime), shaped as that mask, with no time.
                            return "CAST('" + ((DateTime)argValue).ToString(_DATEFORMAT) + "' AS datetime)";
                        }
                        else
                        {
                            // The date-only Oracle form sends the .NET mask as the TO_DATE format
                            // as well, so both sides read the text with the same pattern.
                            return "TO_DATE('" + ((DateTime)argValue).ToString(_DATEFORMAT) + "', '" + _DATEFORMAT + "')";
                        }
                    }
                }
                
                string strTempBuffer = string.Empty;
                string strResult;
                string strDateBuffer = iDateTime.ToString(_DATEFORMAT);
                if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    // An empty SQL Server time mask leaves only the date; Trim then removes the
                    // trailing space left by the format string.
                    if (!string.IsNullOrEmpty(_TIMEFORMATSQL))
                    {
                        strTempBuffer = ((DateTime)argValue).ToString(_TIMEFORMATSQL);
                    }
                    strResult = string.Format("{0} {1}", strDateBuffer, strTempBuffer);
                    return "CAST('" + strResult.Trim() + "' AS datetime)";
                }
                else
                {
                    // The Oracle time text comes from TimeOfDay, not from a mask, so
                    // _TIMEFORMATORA changes only the TO_DATE format argument and never the value
                    // text.
                    TimeSpan aTimeBuffer = iDateTime.TimeOfDay;
                    // The time goes in as hh:mm:ss, for example 13:05:09, without fractions.
                    // The Oracle mask from GetDateAndTimeFormat has to accept that shape.
                    strTempBuffer = aTimeBuffer.ToString(@"hh\:mm\:ss");
                    strResult = string.Format("{0} {1}", strDateBuffer, strTempBuffer);
                    // GetDateAndTimeFormat returns the HH24:MI:SS mask only when ConnectionType is
                    // ORACLE; for other non-SQL types it returns the SQL Server mask.
                    return "TO_DATE('" + strResult.Trim() + "', '" + GetDateAndTimeFormat().Trim() + "')";
                }
            }
            else if (type == typeof(byte) || type == typeof(int) || type == typeof(short) || type == typeof(Int32) || type == typeof(long))
                return argValue.ToString();
            else if (type == typeof(bool))
            {
                // Parsing the text accepts True or False from a boxed bool; the result is written
                // as 1 or 0.
                return bool.Parse(argValue.ToString()) ? "1" : "0";
            }
            else if (type == typeof(decimal) || type == typeof(double))
                return Convert.ToDecimal(argValue).ToString("G", System.Globalization.NumberFormatInfo.InvariantInfo);
            else if (type == typeof(System.Guid))
                return "'" + argValue.ToString() + "'";
            else
                throw new Exception("Invalid data type : " + type.ToString());
        }

        /// <summary>
        /// Renders a value for a DataView RowFilter expression instead of SQL: dates become #...#
        /// literals in invariant culture and booleans become true or false. Unlike ToSQLString,
        /// DBNull with a column name also becomes a placeholder, and names are not recorded in
        /// ParameterNames. GenerateFilterClause4DataView passes null, so DBNull there yields NULL.
        /// </summary>
        public string ToSQLString4DataView(object argValue, Type type, string defaultColumn)
        {
            if (argValue == DBNull.Value || type == typeof(byte[]))
            {
                if (string.IsNullOrEmpty(defaultColumn))
                    return "NULL";
                else if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    return string.Format("@{0}", defaultColumn);
                }
                else
                {
                    return string.Format(":{0}", defaultColumn);
                }
            }
            else if (type == typeof(string))
                return "'" + argValue.ToString().Replace("'", "''") + "'";
            else if (type == typeof(DateTime))
            {
                DateTime iDateTime = (DateTime)argValue;
                // The date mask and the SQL Server time mask are concatenated whatever
                // ConnectionType is, so the defaults give a literal shaped as #yyyy-MM-dd
                // HH:mm:ss#.
                return "#" + iDateTime.ToString(_DATEFORMAT + _TIMEFORMATSQL, System.Globalization.DateTimeFormatInfo.InvariantInfo) + "#";
            }
            else if (type == typeof(byte) || type == typeof(int) || type == typeof(short) || type == typeof(Int32) || type == typeof(long))
                return argValue.ToString();
            else if (type == typeof(bool))
            {
                // The boxed bool's text is parsed and written as the RowFilter keywords true or
                // false.
                return bool.Parse(argValue.ToString()) ? "true" : "false";
            }
            else if (type == typeof(decimal) || type == typeof(double))
                return Convert.ToDecimal(argValue).ToString("G", System.Globalization.NumberFormatInfo.InvariantInfo);
            else if (type == typeof(System.Guid))
                return "'" + argValue.ToString() + "'";
            else
                throw new Exception("Invalid data type : " + type.ToString());
        }

        /// <summary>
        /// Builds a combined date-and-time mask. A date mask that already holds a colon is treated
        /// as complete and returned alone. Otherwise the ORACLE or the SQL Server time mask is
        /// appended after a space, so the Oracle default reads yyyy-MM-dd followed by HH24:MI:SS.
        /// </summary>
        public string GetDateAndTimeFormat()
        {
            //NOTE : convert the date format to simple date and simple time format
            if (!_DATEFORMAT.Contains(":"))
            {
                if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                {
                    return string.Format("{0} {1}", _DATEFORMAT, _TIMEFORMATORA);
                }
                else
                {
                    return string.Format("{0} {1}", _DATEFORMAT, _TIMEFORMATSQL);
                }
            }
            else
            {
                return _DATEFORMAT;
            }
        }

        /// <summary>
        /// Text placed after each statement: a one-character delimiter such as ; follows directly,
        /// while a longer one such as GO goes on a new line so it stands alone; null or empty gives
        /// nothing.
        /// </summary>
        private string ToSQLDelimeter()
        {
            if (!string.IsNullOrEmpty(Delimeter))
            {
                if (Delimeter.Length > 1)
                {
                    return "\n" + Delimeter;
                }
                else
                {
                    return Delimeter;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the TableName property as the target and includes every table column.
        /// </summary>
        public string GenerateInsertionSQLScriptFromDataTable(DataTable table)
        {
            return GenerateInsertionSQLScriptFromDataTable(this.TableName, table);
        }

        public string GenerateInsertionSQLScriptFromDataTable(DataTable table, ArrayList includedColumnNames)
        {
            return GenerateInsertionSQLScriptFromDataTable(this.TableName, table, includedColumnNames);
        }

        public string GenerateInsertionSQLScriptFromDataTable(string SQLTableName, DataTable table)
        {
            // new ArrayList(table.Columns) holds DataColumn objects; the generators convert each
            // entry to a name with ToString, so lists of names or of columns are both accepted.
            return GenerateInsertionSQLScriptFromDataTable(SQLTableName, table, new ArrayList(table.Columns));
        }

        /// <summary>
        /// Joins one INSERT per live row in table order; a table with no rows gives an empty
        /// string.
        /// </summary>
        public string GenerateInsertionSQLScriptFromDataTable(string SQLTableName, DataTable table, ArrayList includedColumnNames)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in table.Rows)
            {
                // Deleted and Detached rows are skipped, since reading a Deleted row's current
                // values throws.
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    sb.Append(GenerateDataRowInsertSQLScript(SQLTableName, row, includedColumnNames));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds one INSERT in two passes over includedColumnNames, the column list first and then
        /// the VALUES list. Both passes skip the same entries (auto-increment, and NULL values when
        /// IncludeAllColumns is false), so names and values stay paired. ParameterNames is cleared
        /// first so it lists only this row's binary placeholders.
        /// </summary>
        public string GenerateDataRowInsertSQLScript(string SQLTableName, DataRow row, ArrayList includedColumnNames)
        {
            StringBuilder sb = new StringBuilder();
            ParameterNames.Clear();

            sb.Append("INSERT INTO ").Append(SQLTableName).Append(" (");
            string strValue;
            string strColumn;
            
            int iCountGeneratedValue = 0;
            for (int ii = 0; ii < includedColumnNames.Count; ii++)
            {
                // Skips the entry when the table column at index ii is auto-increment, leaving
                // that value to the database.
                if (!row.Table.Columns[ii].AutoIncrement)
                {
                    if (!_IncludeAllColumns)
                    {
                        strColumn = includedColumnNames[ii].ToString();

                        // The value is rendered here only to learn whether it is NULL; binary
                        // columns in script mode also come out NULL and are dropped.
                        strValue = this.ToSQLString(row[strColumn], row.Table.Columns[strColumn].DataType, strColumn);

                        if (strValue != "NULL")
                        {
                            if (iCountGeneratedValue != 0)
                                sb.Append(", ");

                            sb.Append("").Append(includedColumnNames[ii].ToString());
                            iCountGeneratedValue++;
                        }
                    }
                    else
                    {
                        if (iCountGeneratedValue != 0)
                            sb.Append(", ");

                        sb.Append("").Append(includedColumnNames[ii].ToString());
                        iCountGeneratedValue++;
                    }
                }
            }

            sb.Append(") ");
            
            // Long column lists put VALUES on its own line; the cutoff counts every included
            // entry, skipped ones too.
            if (includedColumnNames.Count > 10)
                sb.Append(Environment.NewLine);
            
            sb.Append("VALUES (");
            // Counter reset so the first value gets no leading comma.
            iCountGeneratedValue = 0;
            for (int ii = 0; ii < includedColumnNames.Count; ii++)
            {
                if (!row.Table.Columns[ii].AutoIncrement)
                {
                    strColumn = includedColumnNames[ii].ToString();
                    strValue = this.ToSQLString(row[strColumn], row.Table.Columns[strColumn].DataType, strColumn);

                    if (!_IncludeAllColumns)
                    {
                        if (strValue != "NULL")
                        {
                            if (iCountGeneratedValue != 0)
                                sb.Append(", ");

                            sb.Append(strValue);
                            iCountGeneratedValue++;
                        }
                    }
                    else
                    {
                        if (iCountGeneratedValue != 0)
                            sb.Append(", ");

                        // Both branches append the same text; NULL keeps its slot so values line
                        // up with the full column list.
                        if (strValue == "NULL")
                        {
                            sb.Append("NULL");
                        }
                        else
                        {
                            sb.Append(strValue);
                        }

                        iCountGeneratedValue++;
                    }
                }
            }
            // For table T with columns A and B holding 1 and x and delimiter ;, this gives INSERT
            // INTO T (A, B) VALUES (1, 'x'); followed by two line breaks.
            sb.Append(")" + ToSQLDelimeter()).Append(Environment.NewLine).Append(Environment.NewLine);
            return sb.ToString();
        }

        public string GenerateUpdateSQLScriptFromDataTable(DataTable table)
        {
            return GenerateUpdateSQLScriptFromDataTable(TableName, table);
        }

        public string GenerateUpdateSQLScriptFromDataTable(DataTable table, ArrayList includedColumnNames)
        {
            return GenerateUpdateSQLScriptFromDataTable(TableName, table, includedColumnNames);
        }

        public string GenerateUpdateSQLScriptFromDataTable(string SQLTableName, DataTable table)
        {
            return GenerateUpdateSQLScriptFromDataTable(SQLTableName, table, new ArrayList(table.Columns));
        }

        /// <summary>
        /// Joins one UPDATE per live row, in table order.
        /// </summary>
        public string GenerateUpdateSQLScriptFromDataTable(string SQLTableName, DataTable table, ArrayList includedColumnNames)
        {
            StringBuilder sb = new StringBuilder();

            // Keys are taken from the table only when PrimaryKeys is unset, so keys chosen through
            // GetPrimaryKeys take precedence; a table without a key gives an empty array.
            if (PrimaryKeys == null)
                PrimaryKeys = table.PrimaryKey;

            foreach (DataRow row in table.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    // Passing the property as the argument gives the per-row method the same key
                    // set for every row.
                    sb.Append(GenerateDataRowUpdateSQLScript(SQLTableName, row, includedColumnNames, PrimaryKeys));
                }
            }
            // Cleared so a later call on another table reads that table's keys instead of these.
            PrimaryKeys = null;

            return sb.ToString();
        }

        /// <summary>
        /// Builds an UPDATE with every included non-key column in SET and the key columns in WHERE.
        /// The PrimaryKeys parameter hides the property and must not be null. Key columns are
        /// matched by exact ColumnName. With an empty key array, WHERE tests only the first
        /// included column's current value.
        /// </summary>
        public string GenerateDataRowUpdateSQLScript(string SQLTableName, DataRow row, ArrayList includedColumnNames, DataColumn[] PrimaryKeys)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("UPDATE ").Append(SQLTableName)
                .Append(" SET ");
            ParameterNames.Clear();
            string strValue = string.Empty;
            string strColumn = string.Empty;
            bool isPrimaryKey = false;
            int iCountGeneratedValue = 0;

            for (int ii = 0; ii < includedColumnNames.Count; ii++)
            {
                strColumn = includedColumnNames[ii].ToString();
                isPrimaryKey = false;
                if (PrimaryKeys.Length != 0)
                {
                    for (int jj = 0; jj < PrimaryKeys.Length; jj++)
                    {
                        if (PrimaryKeys[jj].ColumnName.Equals(strColumn))
                        {
                            isPrimaryKey = true;
                            break;
                        }
                    }
                }

                if (!isPrimaryKey)
                {
                    // Both modes write every non-key column, with NULL written out, so a value
                    // cleared in the row is cleared in the database too.
                    if (_IncludeAllColumns)
                    {
                        if (iCountGeneratedValue != 0)
                            sb.Append(", ");

                        strValue = this.ToSQLString(row[strColumn], row.Table.Columns[strColumn].DataType, strColumn);
                        if (strValue == "NULL")
                        {
                            sb.Append(strColumn + " = NULL");
                        }
                        else
                        {
                            sb.Append(strColumn + " = " + strValue);
                        }
                    }
                    else
                    {
                        if (iCountGeneratedValue != 0)
                            sb.Append(", ");

                        strValue = this.ToSQLString(row[strColumn], row.Table.Columns[strColumn].DataType, strColumn);

                        if (strValue != "NULL")
                        {
                            sb.Append(strColumn + " = " + strValue);
                        }
                        else
                        {
                            sb.Append(strColumn + " = NULL ");
                        }
                    }
                    iCountGeneratedValue++;
                }
            }

            // With no included columns the text ends after SET, with no WHERE or delimiter.
            if (includedColumnNames.Count > 0)
            {
                sb.Append(" WHERE ");

                if (PrimaryKeys.Length != 0)
                {
                    for (int ii = 0; ii < PrimaryKeys.Length; ii++)
                    {
                        if (ii != 0)
                            sb.Append(" AND ");
                        // Key values are rendered with no column name, so a binary key yields IS
                        // NULL.
                        strValue = this.ToSQLString(row[PrimaryKeys[ii].ColumnName], row.Table.Columns[PrimaryKeys[ii].ColumnName].DataType, null);
                        if (strValue == "NULL")
                            sb.Append(PrimaryKeys[ii].ColumnName + " IS NULL");
                        else
                            sb.Append(PrimaryKeys[ii].ColumnName + " = " + strValue);
                    }
                }
                else
                {
                    // Fallback without keys: with included columns Id and Name and Id 5, the
                    // clause is WHERE Id = 5.
                    strValue = this.ToSQLString(row[includedColumnNames[0].ToString()], row.Table.Columns[includedColumnNames[0].ToString()].DataType, null);
                    if (strValue == "NULL")
                        sb.Append(includedColumnNames[0].ToString() + " IS NULL");
                    else
                        sb.Append(includedColumnNames[0].ToString() + " = " + strValue);
                }
                sb.Append(ToSQLDelimeter());
                sb.Append(System.Environment.NewLine).Append(System.Environment.NewLine);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Updates one column of table.Rows[rowIndex]. The WHERE clause uses the key columns other
        /// than the updated one. If none remain, it falls back to at most three other non-binary
        /// columns in table order. PrimaryKeys is filled from the table when null and reset to null
        /// before returning, so keys set beforehand serve this one call.
        /// </summary>
        public string GenerateDataRowUpdateSQLScript(string SQLTableName, string UpdateColumnName, DataTable table, int rowIndex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("UPDATE ").Append(SQLTableName)
                .Append(" SET ");
            ParameterNames.Clear();

            if (PrimaryKeys == null)
                PrimaryKeys = table.PrimaryKey;

            string strValue = this.ToSQLString(
                table.Rows[rowIndex][UpdateColumnName],
                table.Columns[UpdateColumnName].DataType, UpdateColumnName);

            if (strValue == "NULL")
            {
                sb.Append(UpdateColumnName + " = NULL");
            }
            else
            {
                sb.Append(UpdateColumnName + " = " + strValue);
            }
            // WHERE starts on a new line after the SET clause.
            sb.Append(Environment.NewLine).Append(" WHERE ");

            bool hasFoundPrimaryKey = false;
            if (PrimaryKeys.Length != 0)
            {
                int iCountGeneratedValue = 0;
                for (int ii = 0; ii < PrimaryKeys.Length; ii++)
                {
                    // A key column that is itself being changed is left out of WHERE; if it is the
                    // only key, hasFoundPrimaryKey stays false and the fallback runs.
                    if (!PrimaryKeys[ii].ColumnName.Equals(UpdateColumnName))
                    {
                        if (iCountGeneratedValue != 0)
                            sb.Append(" AND ");

                        strValue = this.ToSQLString(table.Rows[rowIndex][PrimaryKeys[ii].ColumnName],
                            table.Columns[PrimaryKeys[ii].ColumnName].DataType, null);
                        if (strValue == "NULL")
                            sb.Append(PrimaryKeys[ii].ColumnName + " IS NULL");
                        else
                            sb.Append(PrimaryKeys[ii].ColumnName + " = " + strValue);

                        hasFoundPrimaryKey = true;
                        iCountGeneratedValue++;
                    }
                }
            }

            // Only this fallback branch appends the delimiter and the blank lines.
            if (!hasFoundPrimaryKey)
            {
                ArrayList listColumns = new ArrayList(table.Columns);

                int iCountGeneratedValue = 0;
                for (int ii = 0; ii < listColumns.Count; ii++)
                {
                    string strColumn = listColumns[ii].ToString();
                    if (!listColumns[ii].ToString().Equals(UpdateColumnName) &&
                        table.Columns[listColumns[ii].ToString()].DataType != typeof(byte[]))
                    {
                        // With columns A, B (binary), C, D and E and C being updated, B and C are
                        // skipped, A, D and E form the clause, and the loop stops at the next
                        // eligible column.
                        if (iCountGeneratedValue == 3)
                            break;
                        if (iCountGeneratedValue != 0)
                            sb.Append(" AND ");

                        strValue = this.ToSQLString(table.Rows[rowIndex][listColumns[ii].ToString()],
                            table.Columns[listColumns[ii].ToString()].DataType, null);
                        if (strValue == "NULL")
                            sb.Append(listColumns[ii].ToString() + " IS NULL");
                        else
                            sb.Append(listColumns[ii].ToString() + " = " + strValue);
                        iCountGeneratedValue++;
                    }
                }
                sb.Append(ToSQLDelimeter());
                sb.Append(Environment.NewLine).Append(Environment.NewLine);
            }
            PrimaryKeys = null;
            return sb.ToString();
        }

        // this will decide if we proceed with the update query
        public string GenerateDataRowUpdateSQLScriptSpecial(string SQLTableName, DataRow row, ArrayList includedColumnNames, DataColumn[] PrimaryKeys,
                                                            clsGlobal.eDBConnectionType ConnectionType, string ConnectionString)
        {
            // Reads the stored row first with a SELECT by key. SET then gets only the non-key
            // columns whose value differs, comparing position ii of the fetched row with the
            // DataRow; that pairing holds because the SELECT lists includedColumnNames in the same
            // order. If the read fails or finds nothing, comparisonDT has no rows and every
            // non-key column is written. The ConnectionType argument only runs the query;
            // ToSQLString uses the property.
            DataTable comparisonDT = new DataTable();
            try
            {
                // The delimiter, when there is one, is removed because the query is run directly
                // rather than as part of a script.
                string strQuery = GenerateSelectionSQLScript(SQLTableName, row, includedColumnNames, PrimaryKeys);
                if (!string.IsNullOrEmpty(Delimeter)) strQuery = strQuery.Replace(Delimeter, string.Empty);
                // At most the first fetched row is used as the baseline.
                comparisonDT = clsExecution.getTableData(ConnectionType, ConnectionString, strQuery, false);
            }
            catch
            {

            }

            // sb gathers only the SET list; UpdateStatement wraps it once the list is known to be
            // non-empty.
            StringBuilder sb = new StringBuilder();
            StringBuilder UpdateStatement = new StringBuilder();
            ParameterNames.Clear();
            string strValue = string.Empty;
            string strColumn = string.Empty;
            bool isPrimaryKey = false;

            // to keep track if at least one column is exist
            int isUpdateQueryCountGeneratedValue = 0;

            for (int ii = 0; ii < includedColumnNames.Count; ii++)
            {
                strColumn = includedColumnNames[ii].ToString();
                isPrimaryKey = false;
                if (PrimaryKeys.Length != 0)
                {
                    for (int jj = 0; jj < PrimaryKeys.Length; jj++)
                    {
                        if (PrimaryKeys[jj].ColumnName.Equals(strColumn))
                        {
                            isPrimaryKey = true;
                            break;
                        }
                    }
                }

                if (!isPrimaryKey)
                {
                    if (_IncludeAllColumns)
                    {
                        if (comparisonDT.Rows.Count > 0)
                        {
                            // Uses object.Equals on the boxed values, so DBNull on both sides
                            // counts as equal and a value read back as a different CLR type counts
                            // as changed.
                            if (!comparisonDT.Rows[0][ii].Equals(row[strColumn]))
                            {
                                if (isUpdateQueryCountGeneratedValue != 0)
                                    sb.Append(", ");

                                strValue = this.ToSQLString(row[strColumn], row.Table.Columns[strColumn].DataType, strColumn);
                                if (strValue == "NULL")
                                {
                                    sb.Append(strColumn + " = NULL");
                                }
                                else
                                {
                                    sb.Append(strColumn + " = " + strValue);
                                }

                                isUpdateQueryCountGeneratedValue++;
                            }
                        }
                        else
                        {
                            if (isUpdateQueryCountGeneratedValue != 0)
                                sb.Append(", ");

                            strValue = this.ToSQLString(row[strColumn], row.Table.Columns[strColumn].DataType, strColumn);
                            if (strValue == "NULL")
                            {
                                sb.Append(strColumn + " = NULL");
                            }
                            else
                            {
                                sb.Append(strColumn + " = " + strValue);
                            }

                            isUpdateQueryCountGeneratedValue++;
                        }
                    }
                    else
                    {
                        if (comparisonDT.Rows.Count > 0)
                        {
                            if (!comparisonDT.Rows[0][ii].Equals(row[strColumn]))
                            {
                                if (isUpdateQueryCountGeneratedValue != 0)
                                    sb.Append(", ");

                                strValue = this.ToSQLString(row[strColumn], row.Table.Columns[strColumn].DataType, strColumn);

                                if (strValue != "NULL")
                                {
                                    sb.Append(strColumn + " = " + strValue);
                                }
                                else
                                {
                                    sb.Append(strColumn + " = NULL");
                                }

                                
                                isUpdateQueryCountGeneratedValue++;
                            }
                        }
                        else
                        {
                            if (isUpdateQueryCountGeneratedValue != 0)
                                sb.Append(", ");

                            strValue = this.ToSQLString(row[strColumn], row.Table.Columns[strColumn].DataType, strColumn);

                            if (strValue != "NULL")
                            {
                                sb.Append(strColumn + " = " + strValue);
                            }
                            else
                            {
                                sb.Append(strColumn + " = NULL");
                            }

                            
                            isUpdateQueryCountGeneratedValue++;
                        }
                    }
                }
            }

            // An empty SET list means no included non-key column changed, so no statement is
            // produced.
            if (sb.Length == 0)
                return string.Empty;

            UpdateStatement.Append("UPDATE ").Append(SQLTableName)
                .Append(" SET ").Append(sb.ToString());
            // WHERE matches the key columns, or without keys the first included column, as in
            // GenerateDataRowUpdateSQLScript.
            if (includedColumnNames.Count > 0)
            {
                UpdateStatement.Append(" WHERE ");

                if (PrimaryKeys.Length != 0)
                {
                    for (int ii = 0; ii < PrimaryKeys.Length; ii++)
                    {
                        if (ii != 0)
                            UpdateStatement.Append(" AND ");

                        strValue = this.ToSQLString(row[PrimaryKeys[ii].ColumnName], row.Table.Columns[PrimaryKeys[ii].ColumnName].DataType, null);
                        if (strValue == "NULL")
                            UpdateStatement.Append(PrimaryKeys[ii].ColumnName + " IS NULL");
                        else
                            UpdateStatement.Append(PrimaryKeys[ii].ColumnName + " = " + strValue);
                    }
                }
                else
                {
                    strValue = this.ToSQLString(row[includedColumnNames[0].ToString()], row.Table.Columns[includedColumnNames[0].ToString()].DataType, null);
                    if (strValue == "NULL")
                        UpdateStatement.Append(includedColumnNames[0].ToString() + " IS NULL");
                    else
                        UpdateStatement.Append(includedColumnNames[0].ToString() + " = " + strValue);
                }

                UpdateStatement.Append(ToSQLDelimeter());
                UpdateStatement.Append(System.Environment.NewLine).Append(System.Environment.NewLine);
            }
            return UpdateStatement.ToString();
        }

        public string GenerateDeletionSQLScriptFromDataTable(DataTable table)
        {
            return GenerateDeletionSQLScriptFromDataTable(TableName, table);
        }

        public string GenerateDeletionSQLScriptFromDataTable(DataTable table, ArrayList includedColumnNames)
        {
            return GenerateDeletionSQLScriptFromDataTable(TableName, table, includedColumnNames);
        }

        public string GenerateDeletionSQLScriptFromDataTable(string SQLTableName, DataTable table)
        {
            return GenerateDeletionSQLScriptFromDataTable(SQLTableName, table, new ArrayList(table.Columns));
        }

        /// <summary>
        /// Follows the update path: PrimaryKeys falls back to table.PrimaryKey when null and is
        /// cleared afterwards, and Deleted or Detached rows are skipped.
        /// </summary>
        public string GenerateDeletionSQLScriptFromDataTable(string SQLTableName, DataTable table, ArrayList includedColumnNames)
        {
            StringBuilder sb = new StringBuilder();

            if (PrimaryKeys == null)
                PrimaryKeys = table.PrimaryKey;

            foreach (DataRow row in table.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    sb.Append(GenerateDataRowDeleteSQLScript(SQLTableName, row, includedColumnNames, PrimaryKeys));
                }
            }
            PrimaryKeys = null;
            return sb.ToString();
        }

        /// <summary>
        /// Builds DELETE FROM ... WHERE over every key column, each as = value or IS NULL. With no
        /// keys it matches on the first included column only, which is the only use of
        /// includedColumnNames. Keys must not be null.
        /// </summary>
        public string GenerateDataRowDeleteSQLScript(string SQLTableName, DataRow row, ArrayList includedColumnNames, DataColumn[] PrimaryKeys)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("DELETE FROM ").Append(SQLTableName)
                .Append(" WHERE ");

            string strValue;
            if (PrimaryKeys.Length != 0)
            {
                for (int ii = 0; ii < PrimaryKeys.Length; ii++)
                {
                    if (ii != 0)
                        sb.Append(" AND ");
                    strValue = this.ToSQLString(row[PrimaryKeys[ii].ColumnName], row.Table.Columns[PrimaryKeys[ii].ColumnName].DataType, null);
                    if (strValue == "NULL")
                        sb.Append(PrimaryKeys[ii].ColumnName + " IS NULL");
                    else
                        sb.Append(PrimaryKeys[ii].ColumnName + " = " + strValue);
                }
            }
            else
            {
                strValue = this.ToSQLString(row[includedColumnNames[0].ToString()], row.Table.Columns[includedColumnNames[0].ToString()].DataType, null);
                if (strValue == "NULL")
                    sb.Append(includedColumnNames[0].ToString() + " IS NULL");
                else
                    sb.Append(includedColumnNames[0].ToString() + " = " + strValue);
            }
            sb.Append(ToSQLDelimeter());
            sb.Append(Environment.NewLine).Append(Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Selects the listed columns with names trimmed: Id and Name on T give SELECT Id, Name
        /// FROM T, then the delimiter and a blank line.
        /// </summary>
        public string GenerateSelectionSQLScript(string tableName, ArrayList includedColumnNames)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT ");
            for (int ii = 0; ii < includedColumnNames.Count; ii++)
            {
                string columnName = includedColumnNames[ii].ToString().Trim();
                if (ii != 0)
                    sb.Append(", ");
                sb.Append(columnName);
            }

            sb.Append(" FROM ").Append(tableName);
            sb.Append(ToSQLDelimeter());
            sb.Append(Environment.NewLine).Append(Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Same column list, filtered by the row's key values. Table text containing a space is
        /// treated as a query and wrapped as a derived table named MyOuterTable, so its columns can
        /// be selected and filtered. An empty key array gives no WHERE.
        /// </summary>
        public string GenerateSelectionSQLScript(string tableName, DataRow row, ArrayList includedColumnNames, DataColumn[] PrimaryKeys)
        {
            StringBuilder sb = new StringBuilder();
            if (tableName.Contains(" "))
                tableName = string.Format("({0}) MyOuterTable", tableName);

            sb.Append("SELECT ");
            for (int ii = 0; ii < includedColumnNames.Count; ii++)
            {
                string columnName = includedColumnNames[ii].ToString().Trim();
                if (ii != 0)
                    sb.Append(", ");
                sb.Append(columnName);
            }
            sb.Append(" FROM ").Append(tableName);

            if (PrimaryKeys.Length != 0)
            {
                sb.Append(Environment.NewLine).Append("WHERE ");
                for (int ii = 0; ii < PrimaryKeys.Length; ii++)
                {
                    if (ii != 0)
                        sb.Append(" AND ");

                    string strValue = this.ToSQLString(row[PrimaryKeys[ii].ColumnName], row.Table.Columns[PrimaryKeys[ii].ColumnName].DataType, null);
                    if (strValue == "NULL")
                        sb.Append(PrimaryKeys[ii].ColumnName + " IS NULL");
                    else
                        sb.Append(PrimaryKeys[ii].ColumnName + " = " + strValue);
                }
            }

            sb.Append(ToSQLDelimeter());
            sb.Append(Environment.NewLine).Append(Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Counts rows equal to this row on every column of WhereColumnNames, with the same query
        /// wrapping as GenerateSelectionSQLScript. The delimiter and a blank line follow.
        /// </summary>
        public string GenerateSelectionCountSQLScript(string tableName, DataRow row, DataColumnCollection WhereColumnNames)
        {
            StringBuilder sb = new StringBuilder();
            if (tableName.Contains(" "))
                tableName = string.Format("({0}) MyOuterTable", tableName);

            sb.Append("SELECT COUNT(1)");
            sb.Append(" FROM ").Append(tableName);

            if (WhereColumnNames.Count > 0)
            {
                sb.Append(Environment.NewLine).Append("WHERE ");
                for (int ii = 0; ii < WhereColumnNames.Count; ii++)
                {
                    // Binary columns are skipped; rendered with no column name they would become
                    // IS NULL conditions.
                    if (row.Table.Columns[WhereColumnNames[ii].ColumnName].DataType != typeof(byte[]))
                    {
                        if (ii != 0)
                            sb.Append(" AND ");
                        string strValue = this.ToSQLString(row[WhereColumnNames[ii].ColumnName], row.Table.Columns[WhereColumnNames[ii].ColumnName].DataType, null);
                        if (strValue == "NULL")
                            sb.Append(WhereColumnNames[ii].ColumnName + " IS NULL");
                        else
                            sb.Append(WhereColumnNames[ii].ColumnName + " = " + strValue);
                    }
                }
            }

            sb.Append(ToSQLDelimeter());
            sb.Append(Environment.NewLine).Append(Environment.NewLine);

            string value = sb.ToString();
            sb.Clear();
            sb = null;
            return value;
        }

        /// <summary>
        /// Builds a DataView RowFilter expression that matches the row on every non-binary column
        /// in WhereColumnNames, using ToSQLString4DataView literals. IncludeWhere prefixes a new
        /// line and WHERE. Two line breaks always end the text, even when there are no columns.
        /// </summary>
        public string GenerateFilterClause4DataView(DataRow row, DataColumnCollection WhereColumnNames, bool IncludeWhere = false)
        {
            StringBuilder sb = new StringBuilder();
            if (WhereColumnNames.Count > 0)
            {
                if (IncludeWhere)
                    sb.Append(Environment.NewLine).Append("WHERE ");
                for (int ii = 0; ii < WhereColumnNames.Count; ii++)
                {
                    if (row.Table.Columns[WhereColumnNames[ii].ColumnName].DataType != typeof(byte[]))
                    {
                        if (ii != 0)
                            sb.Append(" AND ");
                        string strValue = this.ToSQLString4DataView(row[WhereColumnNames[ii].ColumnName], row.Table.Columns[WhereColumnNames[ii].ColumnName].DataType, null);
                        if (strValue == "NULL")
                        {
                            sb.Append(WhereColumnNames[ii].ColumnName + " IS NULL");
                        }
                        else
                        {
                            sb.Append(WhereColumnNames[ii].ColumnName + " = " + strValue);
                        }
                    }
                }
            }
            sb.Append(Environment.NewLine).Append(Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Reads only the schema of SELECT * from the table and returns a formatted SELECT naming
        /// each column on its own tab-indented line. The result is empty when the schema is null or
        /// has no columns, and no delimiter is appended.
        /// </summary>
        public string GenerateSelectionSQLScript(string tableName, clsGlobal.eDBConnectionType ConnectionType, string ConnectionString)
        {
            DataTable table = clsExecution.getTableDataSchema(ConnectionType, ConnectionString, "SELECT * FROM " + tableName);
            StringBuilder sb = new StringBuilder();

            if (table != null)
            {
                if (table.Columns.Count > 0)
                {
                    sb.Append("SELECT \n");
                    for (int ii = 0; ii < table.Columns.Count; ii++)
                    {
                        string columnName = table.Columns[ii].ToString().Trim();
                        if (ii != 0)
                            sb.Append(", \n");
                        sb.Append("\t" + columnName);
                    }

                    // Columns Id and Name on T give SELECT, tab Id, tab Name and FROM T on
                    // separate lines.
                    sb.Append("\nFROM ").Append(tableName).Append(Environment.NewLine);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Only the binary branch of ToSQLString reads this setting.
        /// </summary>
        public enum SqlOutputType
        {
            Execute,
            GenerateScript
        }
    }
}
