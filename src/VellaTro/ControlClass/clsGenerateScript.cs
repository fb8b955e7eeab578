/*
 * Generates DDL scripts from a SQL Server or Oracle source database, for selected objects or for
 * every object of chosen types, and returns, saves or executes them. It also runs existing text or
 * spreadsheet script files against a database. GenerateScriptObject and RunScriptObject hold the
 * inputs, and each process runs a fixed task list: initialise, set and open the connection, do the
 * work, then finalise by committing or rolling back and closing. Both processes report progress
 * through one reused event-args object that is cleared after every raise. They count steps in
 * TotalOperation, TotalSuccess and TotalError, and raise one completed event per run.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace VellaTro.ControlClass
{
    /// <summary>
    /// Holds the generation model, the generation process and the file-running process as nested
    /// public classes. The outer class has no members of its own, so callers always reach the work
    /// through the nested types.
    /// </summary>
    public class clsGenerateScript
    {
        /// <summary>
        /// Input handed to GenerateScriptProcess. The process reads the collections, options and
        /// source connections from this object by reference. Changes made after construction of the
        /// process but before PerformGenerateScript are therefore seen by the run.
        /// </summary>
        public class GenerateScriptObject
        {
            #region "Public Declarations"

            /// <summary>
            /// Per-object action. AlterObject skips the dependency walk and emits only the object's
            /// own statements. CreateObject on an object marked as existing in the source replays
            /// its live definition. DropObject on an object with no model gets a generated DROP
            /// statement.
            /// </summary>
            public enum eObjectAction { AlterObject, DropObject, CreateObject }

            /// <summary>
            /// ScriptSpecificObjects scripts only the selected entries of the three collections.
            /// The other two values ignore those collections: they load every object of each type
            /// in SelectedObjects and create or drop them in dependency order.
            /// </summary>
            public enum eScriptType { ScriptSpecificObjects, ScriptCreateSelectedObjects, ScriptDropSelectedObjects }

            /// <summary>
            /// Table has no Equals or GetHashCode override, so keys compare by reference. Two
            /// distinct Table objects with the same name are two entries. Selection counting reads
            /// the keys while generation iterates the values.
            /// </summary>
            public Dictionary<Table, Table> TableCollection { get; set; }

            /// <summary>
            /// Views, functions and procedures share this collection. Each Generate*Scripts method
            /// filters it by ObjectType, so an entry of any other type adds to the selected count
            /// in InitializeDataFlowTask but is not scripted.
            /// </summary>
            public Dictionary<OtherObjects, OtherObjects> OtherObjectCollection { get; set; }

            /// <summary>
            /// Synonyms are scripted last in selected-object mode and go through no dependency walk
            /// or duplicate check.
            /// </summary>
            public Dictionary<Synonym, Synonym> SynonymCollection { get; set; }

            /// <summary>
            /// Output mode, delimiter, file name, transaction flag and execution connection. Every
            /// task reads from it, so it must be set before the run starts.
            /// </summary>
            public GenerateScriptOptions Options { get; set; }

            /// <summary>
            /// Chooses between the selected-object path and the two whole-database paths in
            /// GenerateScripts. In whole-database modes it also picks the dependency direction and
            /// whether definitions or DROP statements are produced.
            /// </summary>
            public eScriptType ScriptType { get; set; }

            /// <summary>
            /// Object types to load in the whole-database modes. Their order here becomes the order
            /// objects are loaded and then scripted, before dependency ordering is applied to each
            /// one.
            /// </summary>
            public List<clsGlobal.eObjectType> SelectedObjects { get; set; }

            /// <summary>
            /// Source connection for Oracle. Dependency queries, definition lookups and object
            /// lists are read through it with separate calls. Statements are executed on
            /// Options.ExecutionOracleConnection instead.
            /// </summary>
            public clsConnections.ORACLEDBConnection OracleConnection { get; set; }

            /// <summary>
            /// Source connection for SQL Server, used like OracleConnection. Its Database name is
            /// also used as the single object name when the Database type is selected.
            /// </summary>
            public clsConnections.SQLDBConnections SQLConnection { get; set; }

            /// <summary>
            /// Type of the source database, which picks the query dialect and the dependency
            /// queries. Options.ExecutionConnectionType separately picks where statements run, and
            /// the code never compares the two.
            /// </summary>
            public clsGlobal.eDBConnectionType ConnectionType { get; set; }

            /// <summary>
            /// When true, a create or drop in selected-object mode first recurses through the
            /// objects found by the dependency queries. Those objects are emitted before the
            /// selected one and counted as extra operations.
            /// </summary>
            public bool Create_DropDependentObjects { get; set; }

            #endregion

            #region "Constructor"

            /// <summary>
            /// Every collection and Options start empty rather than null, so the process can
            /// enumerate them and read Options without null checks. The two source connections stay
            /// null until the caller sets the one matching ConnectionType.
            /// </summary>
            public GenerateScriptObject()
            {
                this.TableCollection = new Dictionary<Table, Table>();
                this.OtherObjectCollection = new Dictionary<OtherObjects, OtherObjects>();
                this.SynonymCollection = new Dictionary<Synonym, Synonym>();
                this.Options = new GenerateScriptOptions();
                this.SelectedObjects = new List<clsGlobal.eObjectType>();
            }

            #endregion
            /// <summary>
            /// Compares the dictionary's key and value collections as objects, not their contents.
            /// </summary>
            public bool TableInfoHasChanged
            {
                get
                {
                    // A null collection is reported as unchanged.
                    if (this.TableCollection == null)
                    {
                        return false;
                    }
                    if (this.TableCollection.Keys.Equals(this.TableCollection.Values))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            #region "Tables' Objects"

            /// <summary>
            /// One selected table. Generation reads only TableName, Action, IsSelected,
            /// IsTableExistInDatabase and GenerateScriptBuilder from it. The statements come from
            /// the builder lists, or from the source database when a table that already exists is
            /// created.
            /// </summary>
            [Serializable()]
            public class Table
            {
                #region "Properties"
                
                /// <summary>
                /// Only selected tables are counted in the progress total and passed to
                /// GenerateDependencyScripts.
                /// </summary>
                public bool IsSelected { get; set; }

                /// <summary>
                /// Together with a CreateObject action, true makes generation fetch the table's
                /// definition from the source database and ignore the builder lists.
                /// </summary>
                public bool IsTableExistInDatabase { get; set; }

                /// <summary>
                /// Sent to GenerateDependencyScripts as the action. It decides whether dependencies
                /// are walked and in which direction.
                /// </summary>
                public eObjectAction Action { get; set; }

                public string Schema { get; set; }

                /// <summary>
                /// Passed to the dependency and definition queries. It is compared
                /// case-insensitively with the names those queries return and with names already
                /// scripted.
                /// </summary>
                public string TableName { get; set; }



                #endregion
                #region "Table"

                /// <summary>
                /// None of these structural lists is created by the constructor, so each is null
                /// until assigned.
                /// </summary>
                public List<Column> Columns { get; set; }

                /// <summary>
                /// One key per table, holding its name and its column names in order.
                /// </summary>
                public PrimaryKey primaryKey { get; set; }

                public List<ForeignKey> ForeignKeys { get; set; }

                public List<Constraint> Constraints { get; set; }

                public List<Indexes> IndexKeys { get; set; }

                public List<Trigger> Triggers { get; set; }

                public List<Statistic> Statistics { get; set; }

                public TableProperties TableProperty { get; set; }

                #endregion
                #region "GenerateScriptOptions"

                /// <summary>
                /// The statements emitted for this table when it is not replayed from the source,
                /// grouped by kind. Each statement is one command when executed.
                /// </summary>
                public ScriptBuilder GenerateScriptBuilder { get; set; }

                #endregion
                #region "Constructor"

                /// <summary>
                /// Only the builder is created here. Columns, keys, constraints, indexes, triggers,
                /// statistics and properties stay null until a caller sets them.
                /// </summary>
                public Table()
                {
                    GenerateScriptBuilder = new ScriptBuilder();
                }

                #endregion
                #region "Sub-Objects Collections"

                #region "Column"

                /// <summary>
                /// Column metadata for one table column. Nothing in this file builds statements
                /// from it.
                /// </summary>
                [Serializable()]
                public class Column
                {
                    /// <summary>
                    /// Marks a column that is being added rather than one already in the table.
                    /// </summary>
                    public bool IsNewColumn { get; set; }

                    /// <summary>
                    /// Position of the column within the table.
                    /// </summary>
                    public int ColumnPosition { get; set; }

                    public string ColumnName { get; set; }

                    public string DataType { get; set; }

                    public int Length { get; set; }

                    public int Precision { get; set; }

                    public int Scale { get; set; }

                    public bool AllowNulls { get; set; }

                    public string Collation_Name { get; set; }

                    /// <summary>
                    /// Typed as object so the default can hold a value of any column type.
                    /// </summary>
                    public object DefaultValue { get; set; }

                    public string Description { get; set; }

                    public bool IsPrimaryKey { get; set; }

                    /// <summary>
                    /// Column has no constructor, so this stays null until assigned. The nested
                    /// class's own constructor supplies seed 1 and step 1 once one is created.
                    /// </summary>
                    public IdentitySpecification Identity_Specification { get; set; }

                    /// <summary>
                    /// Identity settings for one column: whether it increments, the first value
                    /// (seed) and the increment (step).
                    /// </summary>
                    [Serializable()]
                    public class IdentitySpecification
                    {
                        public bool IsAutoIncrement { get; set; }

                        public int AutoIncrementStep { get; set; }

                        public int AutoIncrementSeed { get; set; }

                        /// <summary>
                        /// An identity defaults to off with seed 1 and step 1.
                        /// </summary>
                        public IdentitySpecification()
                        {
                            IsAutoIncrement = false;
                            AutoIncrementSeed = 1;
                            AutoIncrementStep = 1;
                        }
                    }
                }

                #endregion

                #region "Supporting PrimaryKeys"

                /// <summary>
                /// Primary key name plus its columns. The constructor starts ColumnName as an empty
                /// list, so a composite key can be filled column by column without a null check.
                /// </summary>
                [Serializable()]
                public class PrimaryKey
                {
                    public string PrimaryKeyName { get; set; }

                    /// <summary>
                    /// Ordered list of key column names; for a composite key the order is kept as
                    /// added.
                    /// </summary>
                    public List<string> ColumnName { get; set; }

                    public PrimaryKey()
                    {
                        ColumnName = new List<string>();
                    }
                }

                #endregion
                #region "Supporting ForeignKeys"

                /// <summary>
                /// One foreign key. Delete and update actions are plain strings rather than enums,
                /// and the related tables and columns sit in the nested specification object.
                /// </summary>
                [Serializable()]
                public class ForeignKey
                {
                    #region "Properties"

                    public string ForeignKeyName { get; set; }

                    /// <summary>
                    /// DeleteAction and UpdateAction hold the referential action as text.
                    /// </summary>
                    public string DeleteAction { get; set; }

                    public string UpdateAction { get; set; }

                    public bool StatusEnabled { get; set; }

                    public bool StatusForReplication { get; set; }

                    /// <summary>
                    /// Not created by default, so it is null until a caller assigns it.
                    /// </summary>
                    public TablesAndColumnSpecification _TablesAndColumnSpecification { get; set; }

                    #endregion

                    #region "Supporting Tables Columns Specification"

                    /// <summary>
                    /// The ComponentModel attributes shape how a property grid shows this object.
                    /// RelationshipName is hidden, the four table and column properties are
                    /// read-only and labelled with the display names, and column lists are single
                    /// strings.
                    /// </summary>
                    [Serializable()]
                    public class TablesAndColumnSpecification
                    {
                        [System.ComponentModel.Browsable(false)]
                        public string RelationshipName { get; set; }

                        [System.ComponentModel.ReadOnly(true),
                        System.ComponentModel.DisplayName("Primary Key Table")]
                        public string PrimaryKeyTableName { get; set; }

                        [System.ComponentModel.ReadOnly(true),
                        System.ComponentModel.DisplayName("Primary Key Columns")]
                        public string PrimaryKeyColumns { get; set; }

                        [System.ComponentModel.ReadOnly(true),
                        System.ComponentModel.DisplayName("Foreign Key Table")]
                        public string ForeignKeyTableName { get; set; }

                        [System.ComponentModel.ReadOnly(true),
                        System.ComponentModel.DisplayName("Foreign Key Columns")]
                        public string ForeignKeyColumns { get; set; }
                    }

                    #endregion
                }

                #endregion
                #region "Supporting Constraint"

                /// <summary>
                /// One constraint of a given type. None of the three sub-objects is created by
                /// default, so each may be null and only the ones a caller sets carry data.
                /// </summary>
                [Serializable()]
                public class Constraint
                {
                    public string ConstraintName { get; set; }

                    public string ConstraintType { get; set; }

                    /// <summary>
                    /// Unique columns held as one string rather than a list.
                    /// </summary>
                    public UniqueConstraints UniqueConstraint { get; set; }

                    public DefaultConstraints DefaultConstraint { get; set; }

                    public CheckConstraints CheckConstraint { get; set; }
                    #region "Unique Constraints"

                    [Serializable()]
                    public class UniqueConstraints
                    {
                        public string UniqueColumns { get; set; }
                    }

                    #endregion
                    #region "Default Constraints"

                    [Serializable()]
                    public class DefaultConstraints
                    {
                        public string Column { get; set; }

                        public string DefaultValue { get; set; }
                    }

                    #endregion
                    #region "Check Constraints"

                    [Serializable()]
                    public class CheckConstraints
                    {
                        public bool Status { get; set; }

                        public bool Replication { get; set; }

                        public string Expression { get; set; }
                    }

                    #endregion
                }

                #endregion
                #region "Supporting Indexes"

                /// <summary>
                /// One index with its key columns and options. IndexKeyColumns is not created by
                /// default and must be set before IsIndexColumnEqual is called, since a foreach
                /// over null throws.
                /// </summary>
                [Serializable()]
                public class Indexes
                {
                    public enum eSortOrder { Ascending, Descending }

                    public string IndexName { get; set; }

                    public string IndexType { get; set; }

                    public bool Unique { get; set; }

                    /// <summary>
                    /// Key columns in key order; each carries its own sort order.
                    /// </summary>
                    public List<IndexKeyColumn> IndexKeyColumns { get; set; }

                    public Option IndexOption { get; set; }

                    /// <summary>
                    /// Counts how many of this index's columns have a match in the given list by
                    /// name, type, size and nullability, ignoring case. It is true when that count
                    /// equals the given list's length. An empty given list matches only an index
                    /// with no matching columns.
                    /// </summary>
                    public bool IsIndexColumnEqual(List<IndexKeyColumn> IndexColumns)
                    {
                        int count = 0;
                        // Each of this index's columns adds at most one to count, because the
                        // inner loop stops at its first match. Example: this index has A, B, C and
                        // the other list has A, B, so count is 2 and equals the other list's
                        // length, giving true. If this index has A, A and the other has A, count
                        // is 2 against 1, giving false.
                        foreach (IndexKeyColumn o in this.IndexKeyColumns)
                        {
                            foreach (IndexKeyColumn n in IndexColumns)
                            {
                                // Names and types compare case-insensitively under the current
                                // culture, while Size uses string ==, which is ordinal. So "10"
                                // and " 10" differ even though "Int" and "INT" match.
                                if (o.AllowNulls == n.AllowNulls
                                    && o.ColumnName.Equals(n.ColumnName, StringComparison.CurrentCultureIgnoreCase)
                                    && o.DataType.Equals(n.DataType, StringComparison.CurrentCultureIgnoreCase)
                                    && o.Size == n.Size)
                                {
                                    // The break keeps one column of this index from being counted
                                    // twice when the other list repeats a name.
                                    count++;
                                    break;
                                }
                            }
                        }

                        // Only the other list's length is compared. A column of this index with no
                        // match simply adds nothing.
                        return (count == IndexColumns.Count);
                    }
                    #region "Suporting IndexKey"

                    /// <summary>
                    /// One key column. SortOrder is the only property a property grid lets the user
                    /// edit; the rest are marked read-only.
                    /// </summary>
                    [Serializable()]
                    public class IndexKeyColumn
                    {
                        [System.ComponentModel.ReadOnly(true),
                        System.ComponentModel.DisplayName("Column Name")]
                        public string ColumnName { get; set; }

                        /// <summary>
                        /// Ascending or descending for this key column, editable in a property
                        /// grid.
                        /// </summary>
                        [System.ComponentModel.DisplayName("Sort Order")]
                        public eSortOrder SortOrder { get; set; }

                        [System.ComponentModel.ReadOnly(true),
                        System.ComponentModel.DisplayName("Data Type")]
                        public string DataType { get; set; }

                        [System.ComponentModel.ReadOnly(true),
                        System.ComponentModel.DisplayName("Size")]
                        public string Size { get; set; }

                        [System.ComponentModel.ReadOnly(true),
                        System.ComponentModel.DisplayName("Allow Nulls")]
                        public bool AllowNulls { get; set; }

                        [System.ComponentModel.ReadOnly(true),
                        System.ComponentModel.DisplayName("Is Primary Key")]
                        public bool IsPrimaryKey { get; set; }
                    }

                    #endregion
                    #region "Suporting Options"

                    /// <summary>
                    /// Index WITH options. Each option is three-valued so that NONE can leave it
                    /// out of the clause altogether.
                    /// </summary>
                    [Serializable()]
                    public class Option
                    {
                        /// <summary>
                        /// ON and OFF are written by their enum names, which match the keywords
                        /// used in the clause.
                        /// </summary>
                        public enum ONOFF { NONE, ON, OFF }

                        public ONOFF IGNORE_DUP_KEY { get; set; }

                        public ONOFF STATISTICS_NORECOMPUTE { get; set; }

                        public ONOFF ALLOW_ROW_LOCKS { get; set; }

                        public ONOFF ALLOW_PAGE_LOCKS { get; set; }

                        /// <summary>
                        /// All options start NONE, so getOptionWithClause returns an empty string
                        /// until at least one is set.
                        /// </summary>
                        public Option()
                        {
                            IGNORE_DUP_KEY = ONOFF.NONE;
                            STATISTICS_NORECOMPUTE = ONOFF.NONE;
                            ALLOW_ROW_LOCKS = ONOFF.NONE;
                            ALLOW_PAGE_LOCKS = ONOFF.NONE;
                        }

                        /// <summary>
                        /// Lists only the options that are not NONE, comma-separated, e.g.
                        /// "IGNORE_DUP_KEY = ON, ALLOW_ROW_LOCKS = OFF". All NONE gives an empty
                        /// string.
                        /// </summary>
                        public string getOptionWithClause()
                        {
                            List<string> retOption = new List<string>();
                            if (IGNORE_DUP_KEY != ONOFF.NONE)
                            {
                                retOption.Add("IGNORE_DUP_KEY = " + IGNORE_DUP_KEY.ToString());
                            }

                            if (STATISTICS_NORECOMPUTE != ONOFF.NONE)
                            {
                                retOption.Add("STATISTICS_NORECOMPUTE = " + STATISTICS_NORECOMPUTE.ToString());
                            }

                            if (ALLOW_ROW_LOCKS != ONOFF.NONE)
                            {
                                retOption.Add("ALLOW_ROW_LOCKS = " + ALLOW_ROW_LOCKS.ToString());
                            }

                            if (ALLOW_PAGE_LOCKS != ONOFF.NONE)
                            {
                                retOption.Add("ALLOW_PAGE_LOCKS = " + ALLOW_PAGE_LOCKS.ToString());
                            }

                            // Options are listed in the fixed order they are checked above, not in
                            // the order they were set.
                            return string.Join(", ", retOption.ToArray());
                        }
                    }

                    #endregion
                }

                #endregion
                #region "Supporting Triggers"

                /// <summary>
                /// Has no members. Trigger statements for a table travel in the builder's
                /// TriggerGen list instead.
                /// </summary>
                [Serializable()]
                public class Trigger
                {
                }

                #endregion
                #region "Supporting Statistics"

                /// <summary>
                /// One statistic with its columns. StatisticColumns is not created by default, so
                /// it must be set before IsStatisticColumnEqual runs.
                /// </summary>
                [Serializable()]
                public class Statistic
                {
                    public string StatisticName { get; set; }

                    /// <summary>
                    /// Columns of the statistic in order, compared by IsStatisticColumnEqual.
                    /// </summary>
                    public List<StatisticColumn> StatisticColumns { get; set; }

                    /// <summary>
                    /// Same matching rule as IsIndexColumnEqual, applied to statistic columns.
                    /// </summary>
                    public bool IsStatisticColumnEqual(List<StatisticColumn> StatisticColumns)
                    {
                        int count = 0;
                        foreach (StatisticColumn o in this.StatisticColumns)
                        {
                            foreach (StatisticColumn n in StatisticColumns)
                            {
                                if (o.AllowNulls == n.AllowNulls
                                    && o.ColumnName.Equals(n.ColumnName, StringComparison.CurrentCultureIgnoreCase)
                                    && o.DataType.Equals(n.DataType, StringComparison.CurrentCultureIgnoreCase)
                                    && o.Size == n.Size)
                                {
                                    count++;
                                    break;
                                }
                            }
                        }

                        return (count == StatisticColumns.Count);
                    }

                    #region "Suporting Statistic Column"

                    /// <summary>
                    /// Unlike IndexKeyColumn, only ColumnName is read-only in a property grid; data
                    /// type, size and nullability can be edited.
                    /// </summary>
                    [Serializable()]
                    public class StatisticColumn
                    {
                        [System.ComponentModel.ReadOnly(true),
                        System.ComponentModel.DisplayName("Column Name")]
                        public string ColumnName { get; set; }

                        [System.ComponentModel.DisplayName("Data Type")]
                        public string DataType { get; set; }

                        [System.ComponentModel.DisplayName("Size")]
                        public string Size { get; set; }

                        [System.ComponentModel.DisplayName("Allow Nulls")]
                        public bool AllowNulls { get; set; }
                    }

                    #endregion
                }

                #endregion
                #region "Supporting Table Properties"

                /// <summary>
                /// Table storage settings whose names follow Oracle's table and storage clause
                /// terms. Nothing in this file turns them into statements; the builder's
                /// TablespaceGen list carries such statements.
                /// </summary>
                [Serializable()]
                public class TableProperties
                {
                    public bool Compress { get; set; }

                    /// <summary>
                    /// Parallel switches parallelism on and ParallelValue holds its degree.
                    /// </summary>
                    public bool Parallel { get; set; }
                    public int ParallelValue { get; set; }

                    /// <summary>
                    /// Tablespace name with PctFree and PctUsed for block space; the trans, extent
                    /// and free-list values follow as plain integers.
                    /// </summary>
                    public string Tablespace { get; set; }

                    public int PctFree { get; set; }
                    public int PctUsed { get; set; }

                    public bool Logging { get; set; }

                    public int InitialTrans { get; set; }
                    public int MaxTrans { get; set; }

                    public int InitialExtent { get; set; }
                    public int NextExtent { get; set; }
                    public int MinExtent { get; set; }
                    public int MaxExtent { get; set; }
                    public bool ExtentUnlimited { get; set; }
                    public int PctIncreaseExtent { get; set; }

                    public string BufferPool { get; set; }

                    public int FreeLists { get; set; }
                    public int FreeListGroups { get; set; }

                    public string Comment { get; set; }
                }

                #endregion
                #region "Supporting Script Builder"

                /// <summary>
                /// Statements for one table grouped by kind. Any list may be null and is then
                /// skipped by both ToString and GenerateDependencyScripts.
                /// </summary>
                [Serializable()]
                public class ScriptBuilder
                {
                    #region "Properties"

                    /// <summary>
                    /// For a dependency-only drop, GenerateDependencyScripts fills only this list,
                    /// with one DROP statement.
                    /// </summary>
                    public List<string> TableGen { get; set; }

                    public List<string> ColumnGen { get; set; }

                    public List<string> PrimaryKeyGen { get; set; }

                    public List<string> ForeignKeyGen { get; set; }

                    public List<string> ConstraintGen { get; set; }

                    public List<string> IndexesGen { get; set; }

                    public List<string> TriggerGen { get; set; }

                    public List<string> StatisticGen { get; set; }

                    public List<string> TablespaceGen { get; set; }

                    #endregion
                    #region "Construct All Scripts"

                    /// <summary>
                    /// Joins every non-null list one statement per line, in the same order the
                    /// generator emits them.
                    /// </summary>
                    public override string ToString()
                    {
                        // Collects the non-null lists in the same order as the generator, with
                        // statistics before triggers.
                        List<List<string>> g = new List<List<string>>();

                        if (TableGen != null)
                        {
                            g.Add(TableGen);
                        }
                        if (ColumnGen != null)
                        {
                            g.Add(ColumnGen);
                        }
                        if (PrimaryKeyGen != null)
                        {
                            g.Add(PrimaryKeyGen);
                        }
                        if (ForeignKeyGen != null)
                        {
                            g.Add(ForeignKeyGen);
                        }
                        if (ConstraintGen != null)
                        {
                            g.Add(ConstraintGen);
                        }
                        if (IndexesGen != null)
                        {
                            g.Add(IndexesGen);
                        }
                        if (StatisticGen != null)
                        {
                            g.Add(StatisticGen);
                        }
                        if (TriggerGen != null)
                        {
                            g.Add(TriggerGen);
                        }
                        if (TablespaceGen != null)
                        {
                            g.Add(TablespaceGen);
                        }
                        // Statements are written as stored, one per line, without the delimiter
                        // the generator appends. This text can therefore differ from what
                        // generation emits.
                        StringBuilder TableEntireScript = new StringBuilder();
                        foreach (List<string> ls in g)
                        {
                            foreach (string s in ls)
                            {
                                TableEntireScript.AppendLine(s);
                            }
                        }
                        return TableEntireScript.ToString();
                    }

                    #endregion
                }

                #endregion

                #endregion
            }

            #endregion

            #region "Other Objects"

            /// <summary>
            /// A view, function or procedure in the selection. DDL is trimmed, given the trimmed
            /// delimiter and sent or appended as one piece.
            /// </summary>
            [Serializable()]
            public class OtherObjects
            {
                #region "Properties"

                public bool IsSelected { get; set; }

                /// <summary>
                /// With CreateObject, true makes generation read the definition from the source
                /// database instead of using DDL.
                /// </summary>
                public bool IsTableExistInDatabase { get; set; }

                public eObjectAction Action { get; set; }

                public string Schema { get; set; }

                public string ObjectName { get; set; }

                /// <summary>
                /// Decides which of the view, function or procedure methods picks the entry up;
                /// other types are passed over.
                /// </summary>
                public clsGlobal.eObjectType ObjectType { get; set; }

                /// <summary>
                /// An empty DDL with an action other than CreateObject makes the entry skipped. A
                /// create with empty DDL relies on the source definition.
                /// </summary>
                public string DDL { get; set; }

                #endregion
            }

            #endregion

            #region "Synonym"

            /// <summary>
            /// A synonym in the selection. Generation emits only DDL or the definition fetched from
            /// the source; the Referenced properties and IsPublic describe the target but are not
            /// read here.
            /// </summary>
            [Serializable()]
            public class Synonym
            {
                #region "Properties"

                public bool IsSelected { get; set; }

                public bool IsTableExistInDatabase { get; set; }

                public eObjectAction Action { get; set; }

                public string Schema { get; set; }

                public string ObjectName { get; set; }

                public clsGlobal.eObjectType ObjectType { get; set; }

                /// <summary>
                /// ReferencedServer, ReferencedDatabase, ReferencedSchema and ReferencedObjectName
                /// name the object the synonym points at.
                /// </summary>
                public string ReferencedServer { get; set; }

                public string ReferencedDatabase { get; set; }

                public string ReferencedSchema { get; set; }

                public string ReferencedObjectName { get; set; }

                public bool IsPublic { get; set; }

                /// <summary>
                /// Trimmed and given the trimmed delimiter when used.
                /// </summary>
                public string DDL { get; set; }

                #endregion
            }

            #endregion

            #region "Generate Script Options"

            /// <summary>
            /// Output and execution settings for one generation run.
            /// </summary>
            public class GenerateScriptOptions
            {
                /// <summary>
                /// Only ExecuteOnDatabase opens a connection and runs statements. ScriptToFile
                /// writes ScriptBuilder at finalise, and the clipboard and query-window modes leave
                /// the text in ScriptBuilder for the caller to read.
                /// </summary>
                public enum eOutputMode { ScriptToFile, ScriptToClipboard, ScriptToQueryEditorWindow, ExecuteOnDatabase }

                /// <summary>
                /// Gets or sets the output mode enum for describing how to preserve generated script.
                /// </summary>
                public eOutputMode OutputMode { get; set; }

                /// <summary>
                /// Gets or sets the FilePath of the filename to persist generated script to.
                /// </summary>
                public string FileName { get; set; }

                /// <summary>
                /// Gets or sets the end delimeter for generated script.
                /// </summary>
                public string Delimeter { get; set; }

                /// <summary>
                /// Gets or sets if script generator should perform DB execution in transaction.
                /// </summary>
                public bool ExecuteInTransaction { get; set; }

                /// <summary>
                /// Gets or sets the oracle connection to execute scripts against.
                /// </summary>
                public clsConnections.ORACLEDBConnection ExecutionOracleConnection { get; set; }

                ///<summary>
                /// Gets or sets the SQL connection to execute scripts against.
                /// </summary>
                public clsConnections.SQLDBConnections ExecutionSQLConnection { get; set; }

                ///<summary>
                /// Gets or sets the DBConnection Type for execution of scripts against.
                /// </summary>
                public clsGlobal.eDBConnectionType ExecutionConnectionType { get; set; }
            }

            #endregion
        }

        /// <summary>
        /// Runs one generation over a GenerateScriptObject. A caller subscribes to the events,
        /// calls PerformGenerateScript and reads ScriptBuilder afterwards. The counters are reset
        /// only by the constructor, so a second run on the same instance starts from the earlier
        /// totals.
        /// </summary>
        public class GenerateScriptProcess
        {
            #region "Events and Delegate Declarations"

            /// <summary>
            /// Handler signature for per-step progress.
            /// </summary>
            public delegate void GenerateScriptHandler(object sender, GenerateScriptEventArgs e);

            /// <summary>
            /// Raised for every step and status change with the shared args object. That object is
            /// cleared as soon as the handlers return.
            /// </summary>
            public event GenerateScriptHandler GenerateScriptOperation;

            /// <summary>
            /// Handler signature for the end of a run.
            /// </summary>
            public delegate void GenerateScriptCompletedHandler(object sender, clsGenerateScript.GenerateScriptProcess.GenerateScriptCompletedEventArgs e);

            /// <summary>
            /// Raised once per PerformGenerateScript call, from its finally block, with a newly
            /// created args object.
            /// </summary>
            public event GenerateScriptCompletedHandler GenerateScriptOperationCompleted;

            #endregion

            #region "Local Variables & Enums"

            //Connection Object and Generate Script Event
            private DatabaseConnections _DbConnection;

            /// <summary>
            /// One instance reused for every progress event. Steps set Action, Status and Message,
            /// raise it, and OnGenerateScript clears it.
            /// </summary>
            private GenerateScriptEventArgs _GenerateScriptEventArgs;

            //Private Enums and List of Enum
            private enum eDataFlowTask { InitializeGenerateScript, SetDatabaseConnection, ValidateConnection, GenerateScript, FinaliseGenerateScriptOperation }

            /// <summary>
            /// Built fresh by InitializeDataFlowTask and walked in order by PerformGenerateScript.
            /// </summary>
            private List<eDataFlowTask> _DataFlowTaskList;

            //Generate Script Object
            private GenerateScriptObject _GenerateScriptObject;

            //ScriptBuilder
            private StringBuilder _ScriptBuilder;

            /// <summary>
            /// Set from Options at initialisation. Builder statements and DDL get it trimmed, while
            /// fetched definitions and drop-all statements get it untrimmed, so any leading line
            /// break survives only in the latter.
            /// </summary>
            private string _Delimeter;

            /// <summary>
            /// Created only for drop-all runs and shared across objects. ScriptDependencies
            /// overwrites ObjectType and ObjectName before each GenerateDropSQL call.
            /// </summary>
            private clsManagement.DropObject _DropDatabaseObject;

            #endregion

            #region "Properties and Collections"

            /// <summary>
            /// Polled between tasks, between objects and inside the dependency walk. Setting it
            /// does not interrupt a statement that is already executing.
            /// </summary>
            public bool CancelOperation { get; set; }

            /// <summary>
            /// Estimated step count for a progress bar. It grows as the walk finds unselected
            /// dependencies, and finalise replaces it with the real count on a normal finish.
            /// </summary>
            public int TotalOperation { get; set; }

            /// <summary>
            /// Steps and objects that completed, including each task and each scripted object.
            /// </summary>
            public int TotalSuccess { get; set; }

            /// <summary>
            /// Failures caught anywhere in the run. With a transaction, any non-zero value at
            /// finalise causes a rollback.
            /// </summary>
            public int TotalError { get; set; }

            /// <summary>
            /// Checked together with TotalError when choosing the final status.
            /// </summary>
            public int TotalWarning { get; set; }

            /// <summary>
            /// Names already emitted in whole-database modes. List.Contains compares with ordinal
            /// case, so the same name in a different case counts as new here.
            /// </summary>
            private List<string> _ObjectScriptCreated = new List<string>();

            /// <summary>
            /// Name and action of each object emitted in selected-object mode with dependency
            /// walking. The dictionary uses the default case-sensitive string comparer for its
            /// keys.
            /// </summary>
            private Dictionary<string, GenerateScriptObject.eObjectAction> _ObjectScriptCreatedDict = new Dictionary<string, GenerateScriptObject.eObjectAction>();

            /// <summary>
            /// Objects loaded by GetDatabaseAllObjects, scripted in this order by
            /// ScriptEntireDatabase.
            /// </summary>
            private List<ScriptAllObjects> _AllObjects = new List<ScriptAllObjects>();

            /// <summary>
            /// Null until InitializeGenerateScript runs. Afterwards it holds the generated text for
            /// the non-execute modes and stays empty when executing.
            /// </summary>
            public StringBuilder ScriptBuilder
            {
                get
                {
                    return _ScriptBuilder;
                }
            }

            #endregion

            #region "Constructor"
            /// <summary>
            /// Constructor for the Script Generator Process, 
            /// which accepts the Generate Script Object as the parameter
            /// </summary>
            /// <param name="_GenerateScriptObjects"></param>
            public GenerateScriptProcess(GenerateScriptObject _GenerateScriptObjects)
            {
                // Kept by reference; the process never copies the caller's object.
                _GenerateScriptObject = _GenerateScriptObjects;
                _GenerateScriptEventArgs = new GenerateScriptEventArgs();
                TotalOperation = 0;
                TotalSuccess = 0;
                TotalError = 0;
                TotalWarning = 0;
            }

            #endregion

            #region "Supporting Generate Script Event"

            /// <summary>
            /// The shared event args are cleared after each raise. Callers must copy any values
            /// they need inside the handler.
            /// </summary>
            protected virtual void OnGenerateScript(GenerateScriptEventArgs GenerateScriptArg)
            {
                //Raise the event
                if (GenerateScriptOperation != null)
                {
                    // Handlers run synchronously on the thread doing the generation, so a slow
                    // handler slows the run.
                    GenerateScriptOperation(this, GenerateScriptArg);
                }

                GenerateScriptArg.Clear();
            }

            /// <summary>
            /// The completion args are not cleared, since each run builds its own.
            /// </summary>
            protected virtual void OnGenerateScriptCompleted(GenerateScriptCompletedEventArgs GenerateScriptCompleteArg)
            {
                // Raise the event
                if (GenerateScriptOperationCompleted != null)
                {
                    // Raised only when a handler is attached; no other side effect.
                    GenerateScriptOperationCompleted(this, GenerateScriptCompleteArg);
                }
            }

            #endregion

            #region "Supporting Data Flow Task"

            /// <summary>
            /// Builds the ordered task list and the first progress total. Connection tasks are
            /// included only when scripts run on the database. In selected-object mode, every
            /// selected table, other object and synonym adds one.
            /// </summary>
            private void InitializeDataFlowTask()
            {
                try
                {
                    //Total Operation
                    this.TotalOperation += 1;

                    _GenerateScriptEventArgs.Action = "Initializing Data flow Task";
                    _GenerateScriptEventArgs.IsNewAction = true;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.InProgress;
                    OnGenerateScript(_GenerateScriptEventArgs);

                    // A new list each call, so tasks never accumulate across runs.
                    _DataFlowTaskList = new List<eDataFlowTask>();

                    _DataFlowTaskList.Add(eDataFlowTask.InitializeGenerateScript);

                    // Worked total for a text-output run with two selected tables and one view:
                    // PerformGenerateScript adds 1, this method adds 1, then 1 here, 1, 1 and the
                    // 3 selected, giving 8. An execute run adds 2 more for the connection tasks.
                    this.TotalOperation += 1;
                    if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                    {
                        _DataFlowTaskList.Add(eDataFlowTask.SetDatabaseConnection);
                        _DataFlowTaskList.Add(eDataFlowTask.ValidateConnection);
                        this.TotalOperation += 2;
                    }

                    _DataFlowTaskList.Add(eDataFlowTask.GenerateScript);
                    this.TotalOperation += 1;
                    _DataFlowTaskList.Add(eDataFlowTask.FinaliseGenerateScriptOperation);

                    this.TotalOperation += 1;
                    // Only selected-object mode knows its object count up front. Whole-database
                    // modes add theirs later in GetDatabaseAllObjects.
                    if (_GenerateScriptObject.ScriptType == GenerateScriptObject.eScriptType.ScriptSpecificObjects)
                    {
                        // Selection is read from the dictionary keys. Generation later iterates
                        // the values, so both are expected to carry the same flags.
                        this.TotalOperation = this.TotalOperation
                            + _GenerateScriptObject.TableCollection.ToList().FindAll(fnd => fnd.Key.IsSelected).Count
                            + _GenerateScriptObject.OtherObjectCollection.ToList().FindAll(fnd => fnd.Key.IsSelected).Count
                            + _GenerateScriptObject.SynonymCollection.ToList().FindAll(fnd => fnd.Key.IsSelected).Count;
                    }

                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Successful;
                    this.TotalSuccess += 1;
                }
                finally
                {
                    // Raised whether or not the setup threw. There is no catch, so an exception
                    // still leaves through PerformGenerateScript after this event.
                    OnGenerateScript(_GenerateScriptEventArgs);
                }
            }

            #endregion

            #region "Execute Delta Migration Process"

            /// <summary>
            /// Runs each task in order and always raises the completed event. Cancellation stops
            /// before the next task and still finalises, so an open transaction is rolled back or
            /// committed and the connection is closed.
            /// </summary>
            public void PerformGenerateScript()
            {
                try
                {
                    //GenerateScriptFunction Process Initialization
                    this.TotalOperation += 1;

                    // The task list and initial total must exist before the loop. An exception
                    // here skips the loop, but the finally still raises the completed event before
                    // the exception reaches the caller.
                    InitializeDataFlowTask();

                    //'Start performing the Task in the list.
                    foreach (eDataFlowTask m_GenerateScriptDataFlowTask in this._DataFlowTaskList)
                    {
                        // Checked before each task, so a cancel set during a task takes effect at
                        // the next one. The return still runs the finally.
                        if (this.CancelOperation == true)
                        {
                            return;
                        }
                        // Starts each task with empty args so nothing left by the previous task
                        // leaks into its first event.
                        _GenerateScriptEventArgs.Clear();
                        ProcessDataFlowTask(m_GenerateScriptDataFlowTask);
                    }
                }
                finally
                {
                    //'Finalize the Application, ensure proper cleanup of all objects.
                    if (this.CancelOperation == true && _DbConnection != null)
                    {
                        // On a normal run finalising was already done as the last task. It is
                        // repeated here only when cancellation skipped it, which leaves
                        // _DbConnection set.
                        FinaliseGenerateScript();
                    }

                    //Done successfully
                    this.TotalSuccess += 1;

                    // A new args object per run; the progress args are not reused for completion.
                    GenerateScriptProcess.GenerateScriptCompletedEventArgs _ScriptCompletedEventArgs = new GenerateScriptProcess.GenerateScriptCompletedEventArgs();

                    if (this.CancelOperation == true)
                    {
                        _ScriptCompletedEventArgs.Action = "Generate Script Cancelled";
                    }
                    else
                    {
                        _ScriptCompletedEventArgs.Action = "Generate Script Completed";
                    }

                    _ScriptCompletedEventArgs.Status = GenerateScriptProcess.GenerateScriptCompletedEventArgs.eOverallProgressStatus.CompletedSuccessfully;
                    // Errors or warnings take precedence over cancellation when choosing the final
                    // status.
                    if (this.TotalError > 0 || this.TotalWarning > 0)
                    {
                        _ScriptCompletedEventArgs.Status = GenerateScriptProcess.GenerateScriptCompletedEventArgs.eOverallProgressStatus.CompletedWithErrors;
                    }
                    else if (this.CancelOperation == true)
                    {
                        _ScriptCompletedEventArgs.Status = GenerateScriptProcess.GenerateScriptCompletedEventArgs.eOverallProgressStatus.OperationCancelled;
                    }
                    // Raised even when an exception is on its way out, since this runs in finally.
                    // Handlers see the counters as they stand, including the success counted just
                    // above.
                    OnGenerateScriptCompleted(_ScriptCompletedEventArgs);
                }
            }

            /// <summary>
            /// Maps each task to its method. The task methods catch exceptions from their own work
            /// and count them, so a failed step does not stop the later tasks from running.
            /// </summary>
            private void ProcessDataFlowTask(eDataFlowTask m_DataFlowTask)
            {
                switch (m_DataFlowTask)
                {
                    case eDataFlowTask.InitializeGenerateScript:
                        InitializeGenerateScript();
                        break;
                    case eDataFlowTask.SetDatabaseConnection:
                        SetDatabaseConnection();
                        break;
                    case eDataFlowTask.ValidateConnection:
                        ValidateConnection();
                        break;
                    case eDataFlowTask.GenerateScript:
                        GenerateScripts();
                        break;
                    case eDataFlowTask.FinaliseGenerateScriptOperation:
                        FinaliseGenerateScript();
                        break;
                }
            }

            #endregion

            #region "Supporting Tasks Functions"

            #region "Task 1: Script Generator Process Initialization"

            /// <summary>
            /// Creates the connection and command objects for the execution target in execute mode
            /// only. A drop run also gets a DropObject that removes referencing constraints and
            /// dependent objects.
            /// </summary>
            private void InitializeGenerateScript()
            {
                try
                {
                    // getAction also sets IsNewAction on the shared args.
                    _GenerateScriptEventArgs.Action = getAction(eDataFlowTask.InitializeGenerateScript);
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.InProgress;
                    OnGenerateScript(_GenerateScriptEventArgs);

                    //Connection objects used to Run Scripts on Database
                    _DbConnection = new DatabaseConnections();
                    // In the non-execute modes _DbConnection stays with both _SQL and _ORACLE
                    // null. Executing and finalising check OutputMode before touching them for
                    // that reason.
                    if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                    {
                        // Any execution type other than SQL takes the Oracle branch.
                        if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            _DbConnection._SQL = new DatabaseConnections.SQL();
                            _DbConnection._SQL._SqlCommand = new SqlCommand();
                            _DbConnection._SQL._SqlConnection = new SqlConnection();
                        }
                        else
                        {
                            _DbConnection._ORACLE = new DatabaseConnections.ORACLE();
                            _DbConnection._ORACLE._OracleCommand = new OracleCommand();
                            _DbConnection._ORACLE._OracleConnection = new OracleConnection();
                        }
                    }
                    // The delimiter is copied once; later changes to Options do not affect this
                    // run.
                    _Delimeter = _GenerateScriptObject.Options.Delimeter;
                    // A new builder for each run, so text from an earlier run on the same instance
                    // is dropped.
                    _ScriptBuilder = new StringBuilder();

                    if (_GenerateScriptObject.ScriptType == GenerateScriptObject.eScriptType.ScriptDropSelectedObjects)
                    {
                        _DropDatabaseObject = new clsManagement.DropObject();
                        _DropDatabaseObject.DropTableAllreferientialConstraint = true;
                        _DropDatabaseObject.DropTypeIfDependenciesExist = true;
                        _DropDatabaseObject.DropViewAllreferentialContraints = true;

                        // Drop statements are built for the source database type, not the
                        // execution type.
                        _DropDatabaseObject.ConnectionType = _GenerateScriptObject.ConnectionType;
                    }

                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Successful;
                    this.TotalSuccess += 1;
                }
                catch (Exception ex)
                {
                    // The failure is reported through the shared args and counted. The later tasks
                    // still run.
                    _GenerateScriptEventArgs.Message = ex.Message;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Error;
                    this.TotalError += 1;
                }
                finally
                {
                    OnGenerateScript(_GenerateScriptEventArgs);
                }
            }

            #endregion
            #region "Task 2: Set DataBase Connection for Operation"

            /// <summary>
            /// Copies the connection string and command settings onto the objects created by
            /// InitializeGenerateScript. If that step failed, the null references here throw and
            /// are counted as a second error.
            /// </summary>
            private void SetDatabaseConnection()
            {
                try
                {
                    _GenerateScriptEventArgs.Action = getAction(eDataFlowTask.SetDatabaseConnection);
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.InProgress;
                    OnGenerateScript(_GenerateScriptEventArgs);

                    // The check repeats the one in the task list, so in another mode this only
                    // reports success.
                    if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                    {
                        if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                        {
                            //Set ORACLE connection String properties and command object
                            _DbConnection._ORACLE._OracleConnection.ConnectionString = _GenerateScriptObject.Options.ExecutionOracleConnection.GetConnectionString();
                            // A timeout of 0 means no limit, so long DDL is not cut off.
                            _DbConnection._ORACLE._OracleCommand.CommandTimeout = 0;
                            // The maximum fetch sizes make LONG and LOB columns come back whole in
                            // one fetch.
                            _DbConnection._ORACLE._OracleCommand.InitialLONGFetchSize = Int32.MaxValue;
                            _DbConnection._ORACLE._OracleCommand.InitialLOBFetchSize = Int32.MaxValue;
                            _DbConnection._ORACLE._OracleCommand.CommandType = CommandType.Text;
                        }
                        else
                        {
                            //Set SQL connection string properties
                            _DbConnection._SQL._SqlConnection.ConnectionString = _GenerateScriptObject.Options.ExecutionSQLConnection.GetConnectionString();
                            // A timeout of 0 also means no limit for SqlCommand.
                            _DbConnection._SQL._SqlCommand.CommandTimeout = 0;
                            _DbConnection._SQL._SqlCommand.CommandType = CommandType.Text;
                        }
                    }

                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Successful;
                    this.TotalSuccess += 1;
                }
                catch (Exception ex)
                {
                    this.TotalError += 1;
                    _GenerateScriptEventArgs.Message = ex.Message;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnGenerateScript(_GenerateScriptEventArgs);
                }
            }

            #endregion
            #region "Task 3: Validates DataBase Connection for Operation"

            /// <summary>
            /// Opens the connection and, when asked, starts one read-committed transaction shared
            /// by every later command. The command must take the transaction, because SqlCommand
            /// refuses to run on a connection that has a pending local transaction it is not given.
            /// </summary>
            private void ValidateConnection()
            {
                try
                {
                    _GenerateScriptEventArgs.Action = getAction(eDataFlowTask.ValidateConnection);
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.InProgress;
                    OnGenerateScript(_GenerateScriptEventArgs);

                    if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                    {
                        if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                        {
                            //Validate ORACLE Open Connection and Begin Transaction (If Needed)
                            _DbConnection._ORACLE._OracleConnection.Open();
                            // The command is bound only after Open succeeds, and every later
                            // statement runs through this one command.
                            _DbConnection._ORACLE._OracleCommand.Connection = _DbConnection._ORACLE._OracleConnection;
                            if (_GenerateScriptObject.Options.ExecuteInTransaction == true)
                            {
                                // The transaction spans every statement of the run, and
                                // FinaliseGenerateScript decides between commit and rollback.
                                _DbConnection._ORACLE._OracleTransaction = _DbConnection._ORACLE._OracleConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                                _DbConnection._ORACLE._OracleCommand.Transaction = _DbConnection._ORACLE._OracleTransaction;
                            }
                        }
                        else
                        {
                            //Validate SQL Open Connection and Begin transaction (if Needed)
                            _DbConnection._SQL._SqlConnection.Open();
                            _DbConnection._SQL._SqlCommand.Connection = _DbConnection._SQL._SqlConnection;
                            if (_GenerateScriptObject.Options.ExecuteInTransaction == true)
                            {
                                _DbConnection._SQL._SqlTransaction = _DbConnection._SQL._SqlConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                                _DbConnection._SQL._SqlCommand.Transaction = _DbConnection._SQL._SqlTransaction;
                            }
                        }
                    }

                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Successful;
                    this.TotalSuccess += 1;
                }
                catch (Exception ex)
                {
                    // An open failure is counted here. Statements later sent to the unopened
                    // connection fail one by one and are counted too.
                    this.TotalError += 1;
                    _GenerateScriptEventArgs.Message = ex.Message;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnGenerateScript(_GenerateScriptEventArgs);
                }
            }

            #endregion
            #region "Task 4: Generate Scripts for All Selected Database Objects"

            /// <summary>
            /// Emits one object and, when enabled, the objects it depends on or that depend on it,
            /// by recursing through the source database's dependency queries. scriptObject is the
            /// selected model and is null for objects reached only by recursion. Each call counts
            /// one success or error, except the early returns for an already scripted name, an
            /// empty definition, a missing table model or an unhandled type.
            /// </summary>
            private void GenerateDependencyScripts(clsGlobal.eObjectType objType, string objectName, GenerateScriptObject.eObjectAction action, bool tableExistInDatabase, object scriptObject = null)
            {
                // The cancel check throws instead of returning. The catch below then counts it as
                // an error and reports it.
                if (this.CancelOperation == true)
                {
                    throw new Exception("Operation Cancelled");
                }

                try
                {
                    // Shared by the branches below for dependency queries, definition queries and
                    // the fetched definition.
                    string _OracleSQLString, _SQLSQLString, CreateTableScript;
                    // Dependency walking happens only for create or drop with
                    // Create_DropDependentObjects set. An alter emits just the object's own
                    // statements.
                    if ((action != GenerateScriptObject.eObjectAction.AlterObject) && _GenerateScriptObject.Create_DropDependentObjects == true)
                    {
                        // The dependency query is chosen by the source type, while execution later
                        // uses the execution type.
                        if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                        {
                            // Create follows the objects this one depends on, so they exist first.
                            // Drop follows the objects that depend on it, so they are removed
                            // first.
                            if (action == GenerateScriptObject.eObjectAction.CreateObject)
                            {
                                _OracleSQLString = clsScript.ORACLEScript.GenericScripts.GetObjectsDependencies_Parent(objectName, objType);
                            }
                            else
                            {
                                _OracleSQLString = clsScript.ORACLEScript.GenericScripts.GetObjectsDependencies_Child(objectName, objType);
                            }

                            // Dependency rows are read through clsExecution on the source
                            // connection string, not on the execution command.
                            foreach (DataRow dr in clsExecution.getTableData(clsGlobal.eDBConnectionType.ORACLE, _GenerateScriptObject.OracleConnection.GetConnectionString(), _OracleSQLString, false).Rows)
                            {
                                // Tables read REFERENCED_TABLE and every other type reads
                                // REFERENCED_NAME. The recursion passes objType unchanged, so
                                // Oracle dependencies of a table are scripted as tables and those
                                // of a view as views.
                                if (objType == clsGlobal.eObjectType.Tables || objType == clsGlobal.eObjectType.Tables)
                                {
                                    if (!objectName.Equals(clsGeneral.ToStringNew(dr["REFERENCED_TABLE"]), StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Recursion passes true for existence and no model, so a
                                        // dependency is either created from its live definition or
                                        // dropped through a generated DROP.
                                        GenerateDependencyScripts(objType, clsGeneral.ToStringNew(dr["REFERENCED_TABLE"]), action, true);
                                    }
                                }
                                else
                                {
                                    if (!objectName.Equals(clsGeneral.ToStringNew(dr["REFERENCED_NAME"]), StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        GenerateDependencyScripts(objType, clsGeneral.ToStringNew(dr["REFERENCED_NAME"]), action, true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (action == GenerateScriptObject.eObjectAction.CreateObject)
                            {
                                _SQLSQLString = clsScript.SQLScript.GenericScripts.GetObjectsDependencies_Parent(objectName);
                            }
                            else
                            {
                                _SQLSQLString = clsScript.SQLScript.GenericScripts.GetObjectsDependencies_Child(objectName);
                            }

                            // getData can return several result sets, and the rows of every set
                            // are walked.
                            foreach (DataTable dt in clsExecution.getData(clsGlobal.eDBConnectionType.SQL, _GenerateScriptObject.SQLConnection.GetConnectionString(), _SQLSQLString, false).Tables)
                            {
                                foreach (DataRow dr in dt.Rows)
                                {
                                    // Column 1 holds the dependent object's name and column 0 its
                                    // numeric type code. The code is mapped by
                                    // GetDependenTypeObjects. A row naming the object itself is
                                    // skipped so the recursion cannot loop on it.
                                    if (!objectName.Equals(clsGeneral.ToStringNew(dr[1]), StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        GenerateDependencyScripts(GetDependenTypeObjects(clsGeneral.ToInteger(dr[0])), clsGeneral.ToStringNew(dr[1]), action, true);
                                    }
                                }
                            }
                        }

                        //Check if Object has already been scripted
                        var SResult = _ObjectScriptCreatedDict.ToList().Find(fnd => clsGeneral.ToStringNew(fnd.Key).Equals(objectName, StringComparison.CurrentCultureIgnoreCase));
                        // A default KeyValuePair has a null Key, so a failed Find returns early
                        // only when a real entry exists for the same action. The same name under a
                        // different action goes on to Add, which throws on the duplicate key; the
                        // catch below counts that as an error.
                        if (SResult.Value == action && SResult.Key != null)
                        {
                            return;
                        }
                        // Recorded only after the recursion above, so in a create every parent
                        // appears in the output before this object, and in a drop every dependent
                        // appears before it.
                        _ObjectScriptCreatedDict.Add(objectName, action);

                        switch (objType)
                        {
                            case clsGlobal.eObjectType.Tables:
                                // Dependencies the caller did not select add to TotalOperation
                                // here, so the progress total grows as the walk finds them.
                                // Selected objects were already counted in InitializeDataFlowTask.
                                if (this._GenerateScriptObject.TableCollection.Values.ToList().Find(fnd => fnd.TableName.Equals(objectName, StringComparison.CurrentCultureIgnoreCase) && fnd.Action == action) == null)
                                {
                                    this.TotalOperation += 1;
                                }
                                break;
                            case clsGlobal.eObjectType.Views:
                            case clsGlobal.eObjectType.Procedures:
                            case clsGlobal.eObjectType.Functions:
                                // The match also needs the same ObjectType, so a same-named object
                                // of another type counts as an extra operation.
                                if (this._GenerateScriptObject.OtherObjectCollection.Values.ToList().Find(fnd => fnd.ObjectName.Equals(objectName, StringComparison.CurrentCultureIgnoreCase) && fnd.ObjectType == objType && fnd.Action == action) == null)
                                {
                                    this.TotalOperation += 1;
                                }
                                break;
                        }
                    }

                    // Each case announces the object, builds a model for an unmodelled drop, then
                    // replays the source definition or emits the model's statements. Types with no
                    // case, such as Triggers or Types found by the walk, return without counting.
                    switch (objType)
                    {
                        case clsGlobal.eObjectType.Tables:
                            // as yields null when scriptObject is null or of another type, which
                            // is the case for every object reached by recursion.
                            GenerateScriptObject.Table m_Table = scriptObject as GenerateScriptObject.Table;
                            List<List<string>> m_TableScripts = new List<List<string>>();

                            _GenerateScriptEventArgs.IsNewAction = true;
                            if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                            {
                                _GenerateScriptEventArgs.Action = String.Format("Executing Script for '{0}'", objectName);
                            }
                            else
                            {
                                _GenerateScriptEventArgs.Action = String.Format("Generating Script for '{0}'", objectName);
                            }

                            // Raised before the work so the object shows even if it then fails.
                            // Because this raise clears the args, the later Generated or Error
                            // event for the object carries no Action, only status and message.
                            OnGenerateScript(_GenerateScriptEventArgs);

                            // A dependency reached only through the walk has no Table object. For
                            // a drop, a one-statement builder holding the generated DROP is made
                            // on the fly.
                            if (m_Table == null && action == GenerateScriptObject.eObjectAction.DropObject)
                            {
                                // A fresh DropObject with only ObjectType and ObjectName set. The
                                // constraint and dependency flags configured on
                                // _DropDatabaseObject are not applied to it.
                                clsManagement.DropObject m_DropObject = new clsManagement.DropObject();
                                m_DropObject.ObjectType = objType;
                                m_DropObject.ObjectName = objectName;

                                // The new Table's constructor supplies the builder, so only
                                // TableGen needs filling.
                                m_Table = new GenerateScriptObject.Table();
                                m_Table.GenerateScriptBuilder.TableGen = new List<string>() { m_DropObject.GenerateDropSQL() };
                            }

                            // For an object that exists in the source database, the live
                            // definition is fetched and replayed instead of the builder's lists.
                            // An empty definition ends the method without counting a success or
                            // error.
                            if (action == GenerateScriptObject.eObjectAction.CreateObject & tableExistInDatabase == true)
                            {
                                //Generate Drop Script and create script
                                if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                                {
                                    // The first cell of the first row holds the definition; no
                                    // rows leaves it empty.
                                    CreateTableScript = string.Empty;
                                    _OracleSQLString = clsScript.ORACLEScript.GenericScripts.GetObjectDefinition(clsGlobal.eObjectType.Tables, objectName);
                                    DataTable dsCreate = clsExecution.getTableData(clsGlobal.eDBConnectionType.ORACLE, _GenerateScriptObject.OracleConnection.GetConnectionString(), _OracleSQLString, false);
                                    if (dsCreate.Rows.Count > 0)
                                    {
                                        CreateTableScript = clsGeneral.ToStringNew(dsCreate.Rows[0][0]);
                                    }

                                    // The untrimmed delimiter is appended only to a non-empty
                                    // definition, so an empty result still reads as empty below.
                                    if (clsGeneral.IsEmpty(CreateTableScript.Trim()) == false)
                                    {
                                        CreateTableScript = CreateTableScript + _Delimeter;
                                    }
                                }
                                else
                                {
                                    // For SQL Server the create script comes from the SMO helper
                                    // with its own batch separators, and no delimiter is appended.
                                    CreateTableScript = clsObjectOperations.SQL_SMO_Operations.GetObjectCreateScripts(_GenerateScriptObject.SQLConnection.GetConnectionString(), _GenerateScriptObject.SQLConnection.Database, objectName, clsGlobal.eObjectType.Tables, false);
                                }

                                if (clsGeneral.IsEmpty(CreateTableScript.Trim()) == true)
                                {
                                    return;
                                }

                                // The whole definition, delimiter included, goes to the server as
                                // one command text.
                                if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                                {
                                    if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                                    {
                                        _DbConnection._SQL._SqlCommand.CommandText = CreateTableScript;
                                        _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        _DbConnection._ORACLE._OracleCommand.CommandText = CreateTableScript;
                                        _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    // Text modes append the definition followed by a newline.
                                    _ScriptBuilder.Append(CreateTableScript).Append(Environment.NewLine);
                                }
                            }
                            else
                            {
                                // The builder lists are emitted in the fixed order table, columns,
                                // primary key, foreign keys, constraints, indexes, statistics,
                                // triggers, tablespace. Keys and constraints need the table and
                                // columns to exist first.
                                if (m_Table == null)
                                {
                                    // A table with no model and no definition to replay has
                                    // nothing to emit, so it returns without counting.
                                    return;
                                }

                                if (m_Table.GenerateScriptBuilder.TableGen != null)
                                {
                                    m_TableScripts.Add(m_Table.GenerateScriptBuilder.TableGen);
                                }
                                if (m_Table.GenerateScriptBuilder.ColumnGen != null)
                                {
                                    m_TableScripts.Add(m_Table.GenerateScriptBuilder.ColumnGen);
                                }
                                if (m_Table.GenerateScriptBuilder.PrimaryKeyGen != null)
                                {
                                    m_TableScripts.Add(m_Table.GenerateScriptBuilder.PrimaryKeyGen);
                                }
                                if (m_Table.GenerateScriptBuilder.ForeignKeyGen != null)
                                {
                                    m_TableScripts.Add(m_Table.GenerateScriptBuilder.ForeignKeyGen);
                                }
                                if (m_Table.GenerateScriptBuilder.ConstraintGen != null)
                                {
                                    m_TableScripts.Add(m_Table.GenerateScriptBuilder.ConstraintGen);
                                }
                                if (m_Table.GenerateScriptBuilder.IndexesGen != null)
                                {
                                    m_TableScripts.Add(m_Table.GenerateScriptBuilder.IndexesGen);
                                }
                                if (m_Table.GenerateScriptBuilder.StatisticGen != null)
                                {
                                    m_TableScripts.Add(m_Table.GenerateScriptBuilder.StatisticGen);
                                }
                                if (m_Table.GenerateScriptBuilder.TriggerGen != null)
                                {
                                    m_TableScripts.Add(m_Table.GenerateScriptBuilder.TriggerGen);
                                }
                                if (m_Table.GenerateScriptBuilder.TablespaceGen != null)
                                {
                                    m_TableScripts.Add(m_Table.GenerateScriptBuilder.TablespaceGen);
                                }

                                // Each list is walked in the order grouped above, statement by
                                // statement, so one list's statements finish before the next list
                                // starts.
                                foreach (List<string> ls in m_TableScripts)
                                {
                                    foreach (string sql in ls)
                                    {
                                        // Each builder statement gets the trimmed delimiter and is
                                        // sent or appended on its own. When executing, one failing
                                        // statement aborts the rest of this object through the
                                        // catch.
                                        string _SQLScript = sql + _Delimeter.Trim();

                                        if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                                        {
                                            if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                                            {
                                                _DbConnection._SQL._SqlCommand.CommandText = _SQLScript;
                                                _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                            }
                                            else
                                            {
                                                _DbConnection._ORACLE._OracleCommand.CommandText = _SQLScript;
                                                _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                            }
                                        }
                                        else
                                        {
                                            _ScriptBuilder.Append(_SQLScript).Append(Environment.NewLine);
                                        }
                                    }
                                }
                            }
                            // Only the local grouping is cleared; the Table's own lists are left
                            // as they were.
                            m_TableScripts.Clear();
                            break;
                        // Views follow the same three paths as tables, with DDL in place of the
                        // builder lists.
                        case clsGlobal.eObjectType.Views:
                            //Views' Script Generation
                            GenerateScriptObject.OtherObjects m_View = scriptObject as GenerateScriptObject.OtherObjects;

                            // Marks the view as a new action before the progress raise below.
                            _GenerateScriptEventArgs.IsNewAction = true;
                            if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                            {
                                _GenerateScriptEventArgs.Action = String.Format("Executing Script for View '{0}'", objectName);
                            }
                            else
                            {
                                _GenerateScriptEventArgs.Action = String.Format("Generating Script for View '{0}'", objectName);
                            }
                            OnGenerateScript(_GenerateScriptEventArgs);

                            // As for tables, a dependency-only view being dropped gets its DROP
                            // statement as DDL.
                            if (m_View == null && action == GenerateScriptObject.eObjectAction.DropObject)
                            {
                                clsManagement.DropObject m_DropObject = new clsManagement.DropObject();
                                m_DropObject.ObjectType = objType;
                                m_DropObject.ObjectName = objectName;

                                m_View = new GenerateScriptObject.OtherObjects();
                                m_View.DDL = m_DropObject.GenerateDropSQL();
                            }
                            
                            // Both operands of & are evaluated, with the same result as && here
                            // since neither has side effects.
                            if (action == GenerateScriptObject.eObjectAction.CreateObject & tableExistInDatabase == true)
                            {
                                CreateTableScript = string.Empty;
                                if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                                {
                                    _OracleSQLString = clsScript.ORACLEScript.GenericScripts.GetObjectDefinition(objType, objectName);
                                    DataTable _dsCreate = clsExecution.getTableData(clsGlobal.eDBConnectionType.ORACLE, _GenerateScriptObject.OracleConnection.GetConnectionString(), _OracleSQLString, false);
                                    if (_dsCreate.Rows.Count > 0)
                                    {
                                        CreateTableScript = clsGeneral.ToStringNew(_dsCreate.Rows[0][0]);
                                    }

                                    if (clsGeneral.IsEmpty(CreateTableScript.Trim()) == false)
                                    {
                                        CreateTableScript = CreateTableScript + _Delimeter;
                                    }
                                }
                                else
                                {
                                    // For SQL Server, views use the definition query through
                                    // getTableData instead of the SMO helper used for tables and
                                    // synonyms, and no delimiter is appended.
                                    _SQLSQLString = clsScript.SQLScript.GenericScripts.GetObjectDefinition(objectName);
                                    DataTable _dsCreate = clsExecution.getTableData(clsGlobal.eDBConnectionType.SQL, _GenerateScriptObject.SQLConnection.GetConnectionString(), _SQLSQLString, false);
                                    if (_dsCreate.Rows.Count > 0)
                                    {
                                        CreateTableScript = clsGeneral.ToStringNew(_dsCreate.Rows[0][0]);
                                    }
                                }

                                // An empty definition returns without counting a success or error;
                                // the finally still raises the cleared args.
                                if (clsGeneral.IsEmpty(CreateTableScript.Trim()) == true)
                                {
                                    return;
                                }

                                if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                                {
                                    if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                                    {
                                        _DbConnection._SQL._SqlCommand.CommandText = CreateTableScript;
                                        _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        _DbConnection._ORACLE._OracleCommand.CommandText = CreateTableScript;
                                        _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    _ScriptBuilder.Append(CreateTableScript).Append(Environment.NewLine);
                                }
                            }
                            else
                            {
                                // DDL and delimiter are both trimmed, so surrounding whitespace in
                                // either does not reach the statement.
                                string _ViewScript = m_View.DDL.Trim() + _Delimeter.Trim();
                                if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                                {
                                    if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                                    {
                                        _DbConnection._SQL._SqlCommand.CommandText = _ViewScript;
                                        _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        _DbConnection._ORACLE._OracleCommand.CommandText = _ViewScript;
                                        _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    _ScriptBuilder.Append(_ViewScript).Append(Environment.NewLine);
                                }
                            }
                            break;
                        // Same three paths as views: a generated drop for an unmodelled
                        // dependency, a replay of the source definition, or the model's DDL.
                        case clsGlobal.eObjectType.Functions:
                            //Functions' Script Generation
                            GenerateScriptObject.OtherObjects m_Function = scriptObject as GenerateScriptObject.OtherObjects;
                            
                            _GenerateScriptEventArgs.IsNewAction = true;
                            if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                            {
                                _GenerateScriptEventArgs.Action = String.Format("Executing Script for Function '{0}'", objectName);
                            }
                            else
                            {
                                _GenerateScriptEventArgs.Action = String.Format("Generating Script for Function '{0}'", objectName);
                            }
                            OnGenerateScript(_GenerateScriptEventArgs);

                            // The generated DROP is put in DDL so the DDL branch below emits it.
                            if (m_Function == null && action == GenerateScriptObject.eObjectAction.DropObject)
                            {
                                clsManagement.DropObject m_DropObject = new clsManagement.DropObject();
                                m_DropObject.ObjectType = objType;
                                m_DropObject.ObjectName = objectName;

                                m_Function = new GenerateScriptObject.OtherObjects();
                                m_Function.DDL = m_DropObject.GenerateDropSQL();
                            }
                            
                            // Replays the source definition only for a create of an existing
                            // function; a drop or alter uses DDL.
                            if (action == GenerateScriptObject.eObjectAction.CreateObject & tableExistInDatabase == true)
                            {
                                CreateTableScript = string.Empty;
                                if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                                {
                                    _OracleSQLString = clsScript.ORACLEScript.GenericScripts.GetObjectDefinition(objType, objectName);
                                    DataTable _dsCreate = clsExecution.getTableData(clsGlobal.eDBConnectionType.ORACLE, _GenerateScriptObject.OracleConnection.GetConnectionString(), _OracleSQLString, false);
                                    if (_dsCreate.Rows.Count > 0)
                                    {
                                        CreateTableScript = clsGeneral.ToStringNew(_dsCreate.Rows[0][0]);
                                    }

                                    if (clsGeneral.IsEmpty(CreateTableScript.Trim()) == false)
                                    {
                                        CreateTableScript = CreateTableScript + _Delimeter;
                                    }
                                }
                                else
                                {
                                    _SQLSQLString = clsScript.SQLScript.GenericScripts.GetObjectDefinition(objectName);
                                    DataTable _dsCreate = clsExecution.getTableData(clsGlobal.eDBConnectionType.SQL, _GenerateScriptObject.SQLConnection.GetConnectionString(), _SQLSQLString, false);
                                    if (_dsCreate.Rows.Count > 0)
                                    {
                                        CreateTableScript = clsGeneral.ToStringNew(_dsCreate.Rows[0][0]);
                                    }
                                }

                                if (clsGeneral.IsEmpty(CreateTableScript.Trim()) == true)
                                {
                                    return;
                                }

                                if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                                {
                                    if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                                    {
                                        _DbConnection._SQL._SqlCommand.CommandText = CreateTableScript;
                                        _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        _DbConnection._ORACLE._OracleCommand.CommandText = CreateTableScript;
                                        _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    _ScriptBuilder.Append(CreateTableScript).Append(Environment.NewLine);
                                }
                            }
                            else
                            {
                                // Trimmed DDL plus the trimmed delimiter, sent as one command or
                                // appended as one line.
                                string _FunctionScript = m_Function.DDL.Trim() + _Delimeter.Trim();
                                if (this._GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                                {
                                    if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                                    {
                                        _DbConnection._SQL._SqlCommand.CommandText = _FunctionScript;
                                        _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        _DbConnection._ORACLE._OracleCommand.CommandText = _FunctionScript;
                                        _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    _ScriptBuilder.Append(_FunctionScript).Append(Environment.NewLine);
                                }
                            }
                            break;
                        // Procedures repeat the function case with their own progress text.
                        case clsGlobal.eObjectType.Procedures:
                            //Stored Procedures' Script Generation
                            GenerateScriptObject.OtherObjects m_StoredProc = scriptObject as GenerateScriptObject.OtherObjects;
                            
                            _GenerateScriptEventArgs.IsNewAction = true;
                            if (this._GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                            {
                                _GenerateScriptEventArgs.Action = String.Format("Executing Script for Stored Procedure '{0}'", objectName);
                            }
                            else
                            {
                                _GenerateScriptEventArgs.Action = String.Format("Generating Script for Stored Procedure '{0}'", objectName);
                            }
                            OnGenerateScript(_GenerateScriptEventArgs);

                            // The generated DROP is put in DDL so the DDL branch below emits it.
                            if (m_StoredProc == null && action == GenerateScriptObject.eObjectAction.DropObject)
                            {
                                clsManagement.DropObject m_DropObject = new clsManagement.DropObject();
                                m_DropObject.ObjectType = objType;
                                m_DropObject.ObjectName = objectName;

                                m_StoredProc = new GenerateScriptObject.OtherObjects();
                                m_StoredProc.DDL = m_DropObject.GenerateDropSQL();
                            }
                            
                            if (action == GenerateScriptObject.eObjectAction.CreateObject & tableExistInDatabase == true)
                            {
                                CreateTableScript = string.Empty;
                                if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                                {
                                    _OracleSQLString = clsScript.ORACLEScript.GenericScripts.GetObjectDefinition(objType, objectName);
                                    DataTable _dsCreate = clsExecution.getTableData(clsGlobal.eDBConnectionType.ORACLE, _GenerateScriptObject.OracleConnection.GetConnectionString(), _OracleSQLString, false);
                                    if (_dsCreate.Rows.Count > 0)
                                    {
                                        CreateTableScript = clsGeneral.ToStringNew(_dsCreate.Rows[0][0]);
                                    }

                                    if (clsGeneral.IsEmpty(CreateTableScript.Trim()) == false)
                                    {
                                        CreateTableScript = CreateTableScript + _Delimeter;
                                    }
                                }
                                else
                                {
                                    _SQLSQLString = clsScript.SQLScript.GenericScripts.GetObjectDefinition(objectName);
                                    DataTable _dsCreate = clsExecution.getTableData(clsGlobal.eDBConnectionType.SQL, _GenerateScriptObject.SQLConnection.GetConnectionString(), _SQLSQLString, false);
                                    if (_dsCreate.Rows.Count > 0)
                                    {
                                        CreateTableScript = clsGeneral.ToStringNew(_dsCreate.Rows[0][0]);
                                    }
                                }

                                if (clsGeneral.IsEmpty(CreateTableScript.Trim()) == true)
                                {
                                    return;
                                }

                                if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                                {
                                    if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                                    {
                                        _DbConnection._SQL._SqlCommand.CommandText = CreateTableScript;
                                        _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        _DbConnection._ORACLE._OracleCommand.CommandText = CreateTableScript;
                                        _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    _ScriptBuilder.Append(CreateTableScript).Append(Environment.NewLine);
                                }
                            }
                            else
                            {
                                // Trimmed DDL plus the trimmed delimiter, sent as one command or
                                // appended as one line.
                                string _ProcScript = m_StoredProc.DDL.Trim() + _Delimeter.Trim();
                                if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                                {
                                    if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                                    {
                                        _DbConnection._SQL._SqlCommand.CommandText = _ProcScript;
                                        _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        _DbConnection._ORACLE._OracleCommand.CommandText = _ProcScript;
                                        _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    _ScriptBuilder.Append(_ProcScript).Append(Environment.NewLine);
                                }
                            }
                            break;
                        default:
                            return;
                    }

                    // On success the status moves to Generated and is raised here. The finally
                    // then raises the same event args again; by then OnGenerateScript has cleared
                    // them.
                    this.TotalSuccess += 1;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Generated;
                    OnGenerateScript(_GenerateScriptEventArgs);
                    // Returning here skips the catch; the finally still raises the args.
                    return;
                }
                catch (Exception ex)
                {
                    // Each recursive call has its own catch, so a failing dependency is counted
                    // there and the parent is still emitted. A rejected statement in execute mode
                    // is counted once per object.
                    this.TotalError += 1;
                    _GenerateScriptEventArgs.Message = ex.Message;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnGenerateScript(_GenerateScriptEventArgs);
                }
            }

            /// <summary>
            /// Walks the selected tables in the dictionary's enumeration order. Errors inside
            /// GenerateDependencyScripts are handled there, so this catch only sees exceptions
            /// thrown before its try, such as its cancel check, and such an exception ends the loop
            /// for the remaining tables.
            /// </summary>
            private void GenerateTableScripts()
            {
                // With no tables or a cancel already set, it returns before any event is raised.
                if (    this._GenerateScriptObject.TableCollection.Count == 0
                    ||  this.CancelOperation == true)
                {
                    return;
                }

                try
                {
                    // Iterates the values, while InitializeDataFlowTask counted selection on the
                    // keys.
                    foreach (GenerateScriptObject.Table m_Table in this._GenerateScriptObject.TableCollection.Values)
                    {
                        if (m_Table.IsSelected == true)
                        {
                            // GenerateScriptBuilder is set in the Table constructor, so this
                            // passes for every selected table unless a caller cleared it.
                            if (m_Table.GenerateScriptBuilder != null || m_Table.Action == GenerateScriptObject.eObjectAction.CreateObject)
                            {
                                GenerateDependencyScripts(clsGlobal.eObjectType.Tables, m_Table.TableName, m_Table.Action, m_Table.IsTableExistInDatabase, m_Table);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.TotalError += 1;
                    _GenerateScriptEventArgs.Message = ex.Message;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    // Raises the args as they stand. After the objects' own events cleared them,
                    // this is an empty event unless the catch filled it.
                    OnGenerateScript(_GenerateScriptEventArgs);
                }
            }

            /// <summary>
            /// Scripts the selected views with their dependencies. Like the table method, its catch
            /// only sees exceptions thrown outside GenerateDependencyScripts' own try.
            /// </summary>
            private void GenerateViewScripts()
            {
                if (    this._GenerateScriptObject.OtherObjectCollection.Count == 0 
                    ||  this.CancelOperation == true)
                {
                    return;
                }
                // Returns early when no views exist, so no extra progress event is raised for this
                // step.
                if (this._GenerateScriptObject.OtherObjectCollection.ToList().FindAll(fnd => fnd.Key.ObjectType == clsGlobal.eObjectType.Views).Count == 0)
                {
                    return;
                }

                try
                {
                    // Every entry of the shared collection is visited and filtered by ObjectType
                    // inside, so one collection serves all three of the view, function and
                    // procedure methods.
                    foreach (GenerateScriptObject.OtherObjects m_View in this._GenerateScriptObject.OtherObjectCollection.Values)
                    {
                        if (m_View.IsSelected == true)
                        {
                            // An object is scripted when it has DDL or is marked for create. A
                            // create with no DDL relies on the object existing in the source
                            // database.
                            if (!String.IsNullOrEmpty(m_View.DDL) || m_View.Action == GenerateScriptObject.eObjectAction.CreateObject)
                            {
                                if (m_View.ObjectType == clsGlobal.eObjectType.Views)
                                {
                                    GenerateDependencyScripts(clsGlobal.eObjectType.Views, m_View.ObjectName, m_View.Action, m_View.IsTableExistInDatabase, m_View);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.TotalError += 1;
                    _GenerateScriptEventArgs.Message = ex.Message;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnGenerateScript(_GenerateScriptEventArgs);
                }
            }

            /// <summary>
            /// Same pattern as views, filtered to functions.
            /// </summary>
            private void GenerateFunctionScripts()
            {
                if (    this._GenerateScriptObject.OtherObjectCollection.Count == 0 
                    ||  this.CancelOperation == true)
                {
                    return;
                }

                if (this._GenerateScriptObject.OtherObjectCollection.ToList().FindAll(fnd => fnd.Key.ObjectType == clsGlobal.eObjectType.Functions).Count == 0)
                {
                    return;
                }

                try
                {
                    // Selection, DDL or create action, and type are checked in that order for each
                    // entry.
                    foreach (GenerateScriptObject.OtherObjects m_Function in this._GenerateScriptObject.OtherObjectCollection.Values)
                    {
                        if (m_Function.IsSelected == true)
                        {
                            if (!String.IsNullOrEmpty(m_Function.DDL) || m_Function.Action == GenerateScriptObject.eObjectAction.CreateObject)
                            {
                                if (m_Function.ObjectType == clsGlobal.eObjectType.Functions)
                                {
                                    GenerateDependencyScripts(clsGlobal.eObjectType.Functions, m_Function.ObjectName, m_Function.Action, m_Function.IsTableExistInDatabase, m_Function);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.TotalError += 1;
                    _GenerateScriptEventArgs.Message = ex.Message;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnGenerateScript(_GenerateScriptEventArgs);
                }
            }

            /// <summary>
            /// Same pattern as views, filtered to procedures.
            /// </summary>
            private void GenerateStoredProcedureScripts()
            {
                if (    this._GenerateScriptObject.OtherObjectCollection.Count == 0 
                    ||  this.CancelOperation == true)
                {
                    return;
                }

                if (this._GenerateScriptObject.OtherObjectCollection.ToList().FindAll(fnd => fnd.Key.ObjectType == clsGlobal.eObjectType.Procedures).Count == 0)
                {
                    return;
                }

                try
                {
                    // Selection, DDL or create action, and type are checked in that order for each
                    // entry.
                    foreach (GenerateScriptObject.OtherObjects m_StoredProc in this._GenerateScriptObject.OtherObjectCollection.Values)
                    {
                        if (m_StoredProc.IsSelected == true)
                        {
                            if (!String.IsNullOrEmpty(m_StoredProc.DDL) || m_StoredProc.Action == GenerateScriptObject.eObjectAction.CreateObject)
                            {
                                if (m_StoredProc.ObjectType == clsGlobal.eObjectType.Procedures)
                                {
                                    GenerateDependencyScripts(clsGlobal.eObjectType.Procedures, m_StoredProc.ObjectName, m_StoredProc.Action, m_StoredProc.IsTableExistInDatabase, m_StoredProc);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.TotalError += 1;
                    _GenerateScriptEventArgs.Message = ex.Message;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnGenerateScript(_GenerateScriptEventArgs);
                }
            }

            /// <summary>
            /// Synonyms are scripted inline without GenerateDependencyScripts, so no dependency
            /// walk or duplicate check by name applies. Every selected synonym with DDL or a create
            /// action is emitted.
            /// </summary>
            private void GenerateSynonymScripts()
            {
                if (    this._GenerateScriptObject.SynonymCollection.Count == 0 
                    ||  this.CancelOperation == true)
                {
                    return;
                }

                try
                {
                    foreach (GenerateScriptObject.Synonym m_Synonym in this._GenerateScriptObject.SynonymCollection.Values)
                    {
                        if (m_Synonym.IsSelected == true)
                        {
                            if (!String.IsNullOrEmpty(m_Synonym.DDL) || m_Synonym.Action == GenerateScriptObject.eObjectAction.CreateObject)
                            {
                                // Here the cancel throw is inside the try, so it ends the loop and
                                // is counted as one error.
                                if (this.CancelOperation == true)
                                {
                                    throw new Exception("Operation Cancelled");
                                }

                                _GenerateScriptEventArgs.IsNewAction = true;
                                if (this._GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                                {
                                    _GenerateScriptEventArgs.Action = String.Format("Executing Script for Synonym '{0}'", m_Synonym.ObjectName);
                                }
                                else
                                {
                                    _GenerateScriptEventArgs.Action = String.Format("Generating Script for Synonym '{0}'", m_Synonym.ObjectName);
                                }
                                OnGenerateScript(_GenerateScriptEventArgs);

                                // An existing synonym marked for create is scripted from the
                                // source database. An empty definition skips it without counting.
                                if (m_Synonym.Action == GenerateScriptObject.eObjectAction.CreateObject && m_Synonym.IsTableExistInDatabase == true)
                                {
                                    // Holds the fetched or built statement for an existing synonym
                                    // being created.
                                    string _CreateSynonymScript;
                                    if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                                    {
                                        _CreateSynonymScript = string.Empty;
                                        string _OracleSQLString = clsScript.ORACLEScript.GenericScripts.GetObjectDefinition(clsGlobal.eObjectType.Synonyms, m_Synonym.ObjectName);
                                        DataTable _dsCreate = clsExecution.getTableData(clsGlobal.eDBConnectionType.ORACLE, _GenerateScriptObject.OracleConnection.GetConnectionString(), _OracleSQLString, false);
                                        if (_dsCreate.Rows.Count > 0)
                                        {
                                            _CreateSynonymScript = clsGeneral.ToStringNew(_dsCreate.Rows[0][0]);
                                        }

                                        if (clsGeneral.IsEmpty(_CreateSynonymScript.Trim()) == false)
                                        {
                                            _CreateSynonymScript = _CreateSynonymScript + _Delimeter;
                                        }
                                    }
                                    else
                                    {
                                        // For SQL Server the SMO helper supplies the script and no
                                        // delimiter is appended.
                                        _CreateSynonymScript = clsObjectOperations.SQL_SMO_Operations.GetObjectCreateScripts(_GenerateScriptObject.SQLConnection.GetConnectionString(), _GenerateScriptObject.SQLConnection.Database, m_Synonym.ObjectName, clsGlobal.eObjectType.Synonyms, false);
                                    }

                                    if (clsGeneral.IsEmpty(_CreateSynonymScript.Trim()) == true)
                                    {
                                        // continue skips the success count and the blank line. The
                                        // InProgress event for this synonym was already raised.
                                        continue;
                                    }

                                    if (this._GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                                    {
                                        if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                                        {
                                            _DbConnection._SQL._SqlCommand.CommandText = _CreateSynonymScript;
                                            _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                        }
                                        else
                                        {
                                            _DbConnection._ORACLE._OracleCommand.CommandText = _CreateSynonymScript;
                                            _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        _ScriptBuilder.Append(_CreateSynonymScript).Append(Environment.NewLine);
                                    }
                                }
                                else
                                {
                                    // DDL and delimiter are both trimmed before use.
                                    string _SynonymScript = m_Synonym.DDL.Trim() + _Delimeter.Trim();
                                    if (this._GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                                    {
                                        if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                                        {
                                            _DbConnection._SQL._SqlCommand.CommandText = _SynonymScript;
                                            _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                        }
                                        else
                                        {
                                            _DbConnection._ORACLE._OracleCommand.CommandText = _SynonymScript;
                                            _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        _ScriptBuilder.Append(_SynonymScript).Append(Environment.NewLine);
                                    }
                                }

                                // Counted after the statement ran or was appended; a failure above
                                // jumps to the catch and ends the loop.
                                this.TotalSuccess += 1;
                                _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Generated;
                                OnGenerateScript(_GenerateScriptEventArgs);

                                // A blank line separates synonyms in the text output.
                                if (this._GenerateScriptObject.Options.OutputMode != GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                                {
                                    _ScriptBuilder.Append(Environment.NewLine);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the synonym loop, so the remaining synonyms are not
                    // scripted.
                    this.TotalError += 1;
                    _GenerateScriptEventArgs.Message = ex.Message;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnGenerateScript(_GenerateScriptEventArgs);
                }
            }

            /// <summary>
            /// These type codes are the numbers returned in column 0 of the SQL Server dependency
            /// query. Any code not listed is treated as Types.
            /// </summary>
            private clsGlobal.eObjectType GetDependenTypeObjects(int typeNo)
            {
                // Example: a row with 4 in column 0 maps to Views and is scripted through the view
                // case. 256 maps to Triggers, which GenerateDependencyScripts has no case for, so
                // such a dependency is walked but not emitted there.
                switch (typeNo)
                {
                    case 1:
                        return clsGlobal.eObjectType.Functions;
                    case 2:
                    case 8:
                        return clsGlobal.eObjectType.Tables;
                    case 4:
                        return clsGlobal.eObjectType.Views;
                    case 16:
                        return clsGlobal.eObjectType.Procedures;
                    case 256:
                        return clsGlobal.eObjectType.Triggers;
                    case 48:
                        return clsGlobal.eObjectType.Types;
                    case 1024:
                        return clsGlobal.eObjectType.Unknown;
                    default:
                        return clsGlobal.eObjectType.Types;
                }
            }

            /// <summary>
            /// Recursive whole-database walk used by the create-all and drop-all modes. It resolves
            /// dependencies first, then emits each object once, tracked by name in
            /// _ObjectScriptCreated. It always returns true except when the name was already
            /// scripted.
            /// </summary>
            private bool ScriptDependencies(clsGlobal.eObjectType ObjType, string ObjectName)
            {
                // Holds the statement for this object, whether a create definition or a DROP.
                string _CreateTableScript;
                string _OracleSQLString, _SQLSQLString;
                try
                {
                    // Here the cancel throw is inside the try, so it counts as an error for this
                    // object and the method returns true. ScriptEntireDatabase checks the flag
                    // again before its next object.
                    if (this.CancelOperation == true)
                    {
                        throw new Exception("Operation Cancelled");
                    }

                    if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                    {
                        // The direction follows ScriptType: create walks the objects this one
                        // depends on, drop walks the objects depending on it.
                        if (this._GenerateScriptObject.ScriptType == GenerateScriptObject.eScriptType.ScriptCreateSelectedObjects)
                        {
                            _OracleSQLString = clsScript.ORACLEScript.GenericScripts.GetObjectsDependencies_Parent(ObjectName, ObjType);
                        }
                        else
                        {
                            _OracleSQLString = clsScript.ORACLEScript.GenericScripts.GetObjectsDependencies_Child(ObjectName, ObjType);
                        }

                        // Rows are read on the source connection string through clsExecution.
                        foreach (DataRow dr in clsExecution.getTableData(clsGlobal.eDBConnectionType.ORACLE, _GenerateScriptObject.OracleConnection.GetConnectionString(), _OracleSQLString, false).Rows)
                        {
                            // Tables read REFERENCED_TABLE and every other type reads
                            // REFERENCED_NAME. The type passed down stays the same as this
                            // object's.
                            if (ObjType == clsGlobal.eObjectType.Tables || ObjType == clsGlobal.eObjectType.Tables)
                            {
                                if (!ObjectName.Equals(clsGeneral.ToStringNew(dr["REFERENCED_TABLE"]), StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // The return value of the recursive call is ignored; it only
                                    // signals a name already scripted.
                                    ScriptDependencies(ObjType, clsGeneral.ToStringNew(dr["REFERENCED_TABLE"]));
                                }
                            }
                            else
                            {
                                if (!ObjectName.Equals(clsGeneral.ToStringNew(dr["REFERENCED_NAME"]), StringComparison.CurrentCultureIgnoreCase))
                                {
                                    ScriptDependencies(ObjType, clsGeneral.ToStringNew(dr["REFERENCED_NAME"]));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (this._GenerateScriptObject.ScriptType == GenerateScriptObject.eScriptType.ScriptCreateSelectedObjects)
                        {
                            _SQLSQLString = clsScript.SQLScript.GenericScripts.GetObjectsDependencies_Parent(ObjectName);
                        }
                        else
                        {
                            _SQLSQLString = clsScript.SQLScript.GenericScripts.GetObjectsDependencies_Child(ObjectName);
                        }

                        // Every result set returned by the query is walked.
                        foreach (DataTable dt1 in clsExecution.getData(clsGlobal.eDBConnectionType.SQL, _GenerateScriptObject.SQLConnection.GetConnectionString(), _SQLSQLString, false).Tables)
                        {
                            foreach (DataRow dr in dt1.Rows)
                            {
                                if (!ObjectName.Equals(clsGeneral.ToStringNew(dr[1]), StringComparison.CurrentCultureIgnoreCase))
                                {
                                    ScriptDependencies(GetDependenTypeObjects(clsGeneral.ToInteger(dr[0])), clsGeneral.ToStringNew(dr[1]));
                                }
                            }
                        }
                    }

                    // The duplicate check comes after the recursion, so each dependency is emitted
                    // before the object that needs it, or in a drop, each dependent before its
                    // referenced object.
                    if (_ObjectScriptCreated.Contains(ObjectName))
                    {
                        return false;
                    }
                    // Added before emitting, so a failure below still marks the name as done and
                    // it is not retried later in the walk.
                    _ObjectScriptCreated.Add(ObjectName);

                    // Objects found only as dependencies, not in the loaded list, extend the
                    // progress total.
                    if (_AllObjects.Find(fnd => fnd._ObjectName.Equals(ObjectName, StringComparison.CurrentCultureIgnoreCase)) == null)
                    {
                        this.TotalOperation += 1;
                    }

                    _GenerateScriptEventArgs.IsNewAction = true;
                    if (this._GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                    {
                        _GenerateScriptEventArgs.Action = String.Format("Executing Script for {0} '{1}'", clsGeneral.getObjectTypeName(ObjType), ObjectName);
                    }
                    else
                    {
                        _GenerateScriptEventArgs.Action = String.Format("Generating Script for {0} '{1}'", clsGeneral.getObjectTypeName(ObjType), ObjectName);
                    }
                    // This raise clears the args, so the later Generated or Error event carries
                    // only status and message.
                    OnGenerateScript(_GenerateScriptEventArgs);

                    //Generate Drop Script and create script
                    _CreateTableScript = string.Empty;
                    // Create mode takes each object's definition from the source database. Drop
                    // mode builds the statement through _DropDatabaseObject, which is set up only
                    // in InitializeGenerateScript for drop runs.
                    if (this._GenerateScriptObject.ScriptType == GenerateScriptObject.eScriptType.ScriptCreateSelectedObjects)
                    {
                        // Oracle definitions come from the definition query on the source
                        // connection.
                        if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                        {
                            _OracleSQLString = clsScript.ORACLEScript.GenericScripts.GetObjectDefinition(ObjType, ObjectName);
                            DataTable _dsCreate = clsExecution.getTableData(clsGlobal.eDBConnectionType.ORACLE, _GenerateScriptObject.OracleConnection.GetConnectionString(), _OracleSQLString, false);
                            if (_dsCreate.Rows.Count > 0)
                            {
                                // The definition is trimmed before the owner is removed.
                                _CreateTableScript = clsGeneral.ToStringNew(_dsCreate.Rows[0][0]).Trim();
                                // The owner is removed so the generated script names objects
                                // without the source schema. It can then be run under another
                                // user, and the loop below tidies what this leaves behind.
                                _CreateTableScript = _CreateTableScript.Replace(String.Format("\"{0}\"", _GenerateScriptObject.OracleConnection.UserName), String.Empty);
                                int _StartIndex = _CreateTableScript.IndexOf(" .\"", 0);
                                // Oracle definitions come back with the owner quoted before each
                                // name. Once the quoted user name is removed, each reference reads
                                // like ` ."NAME"`. Every pass drops the dot and opening quote
                                // after the space, then the next closing quote, so ` ."T1"`
                                // becomes ` T1`. The search restarts from index 0 because every
                                // removal shifts the later offsets.
                                while (_StartIndex >= 0)
                                {
                                    _CreateTableScript = _CreateTableScript.Remove(_StartIndex + 1, " .\"".Length - 1);
                                    // If no closing quote follows, IndexOf returns -1 and Remove
                                    // throws, which the catch counts as an error for this object.
                                    _StartIndex = _CreateTableScript.IndexOf("\"", _StartIndex);
                                    _CreateTableScript = _CreateTableScript.Remove(_StartIndex, 1);
                                    _StartIndex = _CreateTableScript.IndexOf(" .\"", 0);
                                }
                            }

                            //Ensure the Terminating string for query is intact
                            if (clsGeneral.IsEmpty(_CreateTableScript.Trim()) == false)
                            {
                                // Oracle definitions get the untrimmed delimiter plus a newline,
                                // and the append below adds another newline.
                                _CreateTableScript = _CreateTableScript + _Delimeter + Environment.NewLine;
                            }
                        }
                        else
                        {
                            //Script Table Create options
                            if (ObjType == clsGlobal.eObjectType.Database
                                || ObjType == clsGlobal.eObjectType.Tables
                                || ObjType == clsGlobal.eObjectType.Users
                                || ObjType == clsGlobal.eObjectType.Types)
                            {
                                // Database, Tables, Users and Types go through the SMO helper.
                                // Views, procedures, functions and any other type use the
                                // definition query below.
                                _CreateTableScript = clsObjectOperations.SQL_SMO_Operations.GetObjectCreateScripts(_GenerateScriptObject.SQLConnection.GetConnectionString(), _GenerateScriptObject.SQLConnection.Database, ObjectName, ObjType, false);
                                // With GO as the delimiter the SMO script already has the right
                                // batch separators, so it is kept as it is.
                                if (!_Delimeter.Equals("GO", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // SMO output separates batches with GO. When another delimiter
                                    // is chosen, the text is split on GO so each batch can take
                                    // the chosen delimiter instead.
                                    string[] ls = Regex.Split(_CreateTableScript.Trim(), @"\s*^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                                    // Example with ";" as delimiter: "CREATE TABLE T (A int)", a
                                    // line GO, "ALTER TABLE T ADD X int;", a line GO splits into
                                    // the first statement, the second with the line feed before
                                    // it, and an empty tail. Joined, this gives "CREATE TABLE T (A
                                    // int);" then "ALTER TABLE T ADD X int;" on the next line,
                                    // with no second ";" added.
                                    List<string> sToCreate = new List<string>();
                                    foreach (string item in ls)
                                    {
                                        // Empty pieces, such as the tail after a final GO, are
                                        // dropped.
                                        if (item.Trim() != string.Empty)
                                        {
                                            // A piece that already ends in ";" keeps it and gets
                                            // no delimiter added. Any other non-blank piece has
                                            // the delimiter appended.
                                            sToCreate.Add(item + (item.Trim() != string.Empty && !item.Trim().EndsWith(";") ? _Delimeter : ""));
                                        }
                                    }
                                    // Joined with nothing between the pieces, relying on the line
                                    // breaks each piece keeps from the split.
                                    _CreateTableScript = string.Join(string.Empty, sToCreate);
                                }
                            }
                            else
                            {
                                // Other SQL Server types use the definition query and take the
                                // first cell of its first row.
                                _SQLSQLString = clsScript.SQLScript.GenericScripts.GetObjectDefinition(ObjectName);
                                DataTable dsCreate = clsExecution.getTableData(clsGlobal.eDBConnectionType.SQL, _GenerateScriptObject.SQLConnection.GetConnectionString(), _SQLSQLString, false);
                                if (dsCreate.Rows.Count > 0)
                                {
                                    _CreateTableScript = clsGeneral.ToStringNew(dsCreate.Rows[0][0]);
                                }

                                //Ensure the Terminating string for query is intact
                                if (clsGeneral.IsEmpty(_CreateTableScript.Trim()) == false)
                                {
                                    _CreateTableScript = _CreateTableScript + _Delimeter;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The shared DropObject is overwritten for each object before its
                        // statement is built.
                        _DropDatabaseObject.ObjectType = ObjType;
                        _DropDatabaseObject.ObjectName = ObjectName;

                        // The untrimmed delimiter is appended to the generated DROP.
                        _CreateTableScript = _DropDatabaseObject.GenerateDropSQL() + _Delimeter;
                        // In drop mode the statement is executed here. The execute branch below is
                        // limited to create mode, so each drop runs once.
                        if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                        {
                            if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                            {
                                _DbConnection._SQL._SqlCommand.CommandText = _CreateTableScript;
                                _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                            }
                            else
                            {
                                _DbConnection._ORACLE._OracleCommand.CommandText = _CreateTableScript;
                                _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                            }
                        }
                    }

                    // An empty script counts as an error for this object and reports it. The walk
                    // still goes on with the next object.
                    if (_CreateTableScript == String.Empty)
                    {
                        throw new Exception("Script cannot be generated.");
                    }

                    // Create mode executes here. Drop mode already executed above, so only text
                    // output remains for it.
                    if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase
                        && this._GenerateScriptObject.ScriptType == GenerateScriptObject.eScriptType.ScriptCreateSelectedObjects)
                    {
                        if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            _DbConnection._SQL._SqlCommand.CommandText = _CreateTableScript;
                            _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                        }
                        else
                        {
                            _DbConnection._ORACLE._OracleCommand.CommandText = _CreateTableScript;
                            _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                        }
                    }
                    else if (_GenerateScriptObject.Options.OutputMode != GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                    {
                        // Text output for both modes: the statement followed by a newline.
                        _ScriptBuilder.Append(_CreateTableScript).Append(Environment.NewLine);
                    }

                    // Reached only when the statement was executed or appended without an
                    // exception.
                    this.TotalSuccess += 1;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Generated;
                    OnGenerateScript(_GenerateScriptEventArgs);
                }
                catch (Exception ex)
                {
                    // Counted and reported here, so the caller's loop continues with the next
                    // object.
                    this.TotalError += 1;
                    _GenerateScriptEventArgs.Message = ex.Message;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Error;
                    OnGenerateScript(_GenerateScriptEventArgs);
                }

                // Reached after a success or a caught error alike, so true means only that the
                // name was not already scripted.
                return true;
            }

            /// <summary>
            /// Feeds every loaded object into ScriptDependencies in load order. Objects already
            /// emitted as a dependency return false there and are skipped.
            /// </summary>
            private void ScriptEntireDatabase()
            {
                // The scripted-name list is reset so one run does not skip objects from an earlier
                // run of the same instance.
                _ObjectScriptCreated.Clear();
                try
                {
                    // The loaded list is fixed for this run; dependencies found by the walk are
                    // not added to it.
                    foreach (ScriptAllObjects m_Obj in _AllObjects)
                    {
                        if (this.CancelOperation == true)
                        {
                            // This throw is caught below and ends the loop, leaving the remaining
                            // objects unscripted and counting one error.
                            throw new Exception("Operation Cancelled");
                        }

                        // Each object handles its own errors, so a failing object does not stop
                        // the loop.
                        ScriptDependencies(m_Obj._ObjectType, m_Obj._ObjectName);
                    }
                }
                catch (Exception ex)
                {
                    this.TotalError += 1;
                    _GenerateScriptEventArgs.Message = ex.Message;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    // Raises the args as they stand, cleared unless the catch filled them.
                    OnGenerateScript(_GenerateScriptEventArgs);
                }
            }

            /// <summary>
            /// Fills _AllObjects with one entry per object of each selected type, in the order of
            /// SelectedObjects. That order drives the scripting order in ScriptEntireDatabase.
            /// </summary>
            private void GetDatabaseAllObjects()
            {
                // Announced as a new step before any query runs.
                _GenerateScriptEventArgs.Action = "Loading Database Objects to Script";
                _GenerateScriptEventArgs.IsNewAction = true;
                _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.InProgress;
                OnGenerateScript(_GenerateScriptEventArgs);

                // Cleared so a second run reloads from scratch.
                _AllObjects.Clear();

                // Reset only here, so each type case below must assign it before the query runs.
                string sql = "";
                string connectionString;
                // Each selected type runs its own list query, and the rows are added in the order
                // returned.
                foreach (clsGlobal.eObjectType objType in _GenerateScriptObject.SelectedObjects)
                {
                    switch (objType)
                    {
                        case clsGlobal.eObjectType.Tables:
                            if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                            {
                                sql = clsScript.SQLScript.Table_Scripts.GetTables(true, false);
                            }
                            else
                            {
                                sql = clsScript.ORACLEScript.Table_Scripts.GetTables(true, false);
                            }
                            break;
                        case clsGlobal.eObjectType.Views:
                            if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                            {
                                sql = clsScript.SQLScript.Views_Scripts.GetViews(true, false);
                            }
                            else
                            {
                                sql = clsScript.ORACLEScript.Views_Scripts.GetViews(true, false);
                            }
                            break;
                        case clsGlobal.eObjectType.Procedures:
                            if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                            {
                                sql = clsScript.SQLScript.procedure.GetProcedure(true, false);
                            }
                            else
                            {
                                sql = clsScript.ORACLEScript.procedure.GetProcedure(true, false);
                            }
                            break;
                        case clsGlobal.eObjectType.Functions:
                            if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                            {
                                sql = clsScript.SQLScript.Function.GetFunction(true, false);
                            }
                            else
                            {
                                sql = clsScript.ORACLEScript.Function.GetFunction(true, false);
                            }
                            break;
                        case clsGlobal.eObjectType.Users:
                            // The list query differs by source type for Users, chosen inline.
                            sql = _GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.SQL ? clsScript.SQLScript.SecurityTypes.GetDatabaseCurrentSchemas() : clsScript.ORACLEScript.Users.GetUsers(false);
                            break;
                        case clsGlobal.eObjectType.Types:
                            if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                            {
                                sql = clsScript.SQLScript.ServerTypes.GetUserDefinedTypes(true);
                            }
                            else
                            {
                                sql = clsScript.ORACLEScript.ServerTypes.GetUserTypes(true);
                            }
                            break;
                        case clsGlobal.eObjectType.Database:
                            // Database needs no query. Its single entry is the connected database
                            // name, and the row loop is skipped.
                            _AllObjects.Add(new ScriptAllObjects() { _ObjectType = objType, _ObjectName = _GenerateScriptObject.SQLConnection.Database });
                            continue;
                    }

                    // The connection string follows the source type, not the execution type.
                    if (_GenerateScriptObject.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                    {
                        connectionString = _GenerateScriptObject.SQLConnection.GetConnectionString();
                    }
                    else
                    {
                        connectionString = _GenerateScriptObject.OracleConnection.GetConnectionString();
                    }

                    // getTableData returns a filled DataTable, so all rows are loaded before this
                    // loop walks them. The first column holds each object name.
                    foreach (DataRow dr in clsExecution.getTableData(_GenerateScriptObject.ConnectionType, connectionString, sql, false).Rows)
                    {
                        if (this.CancelOperation == true)
                        {
                            // Thrown out of this method; GenerateScripts catches it, reports it
                            // and skips scripting.
                            throw new Exception("Operation Cancelled");
                        }
                        // Names are stored without schema. Later lookups compare them
                        // case-insensitively.
                        _AllObjects.Add(new ScriptAllObjects() { _ObjectType = objType, _ObjectName = clsGeneral.ToObjectNameNoSchema(clsGeneral.ToStringNew(dr[0])) });
                    }
                }
                // One operation per loaded object plus this loading step.
                this.TotalOperation += _AllObjects.Count + 1;
                // The loading step counts as one success once every type has been loaded.
                this.TotalSuccess += 1;
                _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Successful;
                OnGenerateScript(_GenerateScriptEventArgs);
            }

            /// <summary>
            /// Selected-object mode runs tables first, then views, functions, procedures and
            /// synonyms, each with its own dependencies. Whole-database modes load the object list
            /// first and then script it.
            /// </summary>
            private void GenerateScripts()
            {
                // The GenerateScript task reports itself successful before any object is scripted;
                // object failures are reported separately.
                _GenerateScriptEventArgs.Action = "Script Generator Process initialized";
                _GenerateScriptEventArgs.IsNewAction = true;
                _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Successful;
                OnGenerateScript(_GenerateScriptEventArgs);
                this.TotalSuccess += 1;

                // Both whole-database modes share the loading and walking code. ScriptType decides
                // create or drop inside ScriptDependencies.
                if (this._GenerateScriptObject.ScriptType == GenerateScriptObject.eScriptType.ScriptCreateSelectedObjects
                    || this._GenerateScriptObject.ScriptType == GenerateScriptObject.eScriptType.ScriptDropSelectedObjects)
                {
                    //Get Lists of All Objects
                    try
                    {
                        // A load failure ends the task here; no object is scripted and the run
                        // moves on to finalising.
                        GetDatabaseAllObjects();
                    }
                    catch (Exception ex)
                    {
                        this.TotalError += 1;
                        _GenerateScriptEventArgs.Message = ex.Message;
                        _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Error;
                        OnGenerateScript(_GenerateScriptEventArgs);
                        // Returning skips ScriptEntireDatabase; the error was already raised just
                        // above.
                        return;
                    }

                    //Create All Objects
                    ScriptEntireDatabase();
                }
                else if (this._GenerateScriptObject.ScriptType == GenerateScriptObject.eScriptType.ScriptSpecificObjects)
                {
                    //Script all Selected Tables incl. the dependant Objects
                    GenerateTableScripts();

                    //Script all Selected Views incl. the dependant Objects
                    GenerateViewScripts();

                    //Script all Selected Functions incl. the dependant Objects
                    GenerateFunctionScripts();

                    //Script all Selected StoredProc incl. the dependant Objects
                    GenerateStoredProcedureScripts();

                    //Script all Selected Synonym incl. the dependant Objects
                    GenerateSynonymScripts();
                }
            }
            #endregion

            #region "Task 5: Finalise Script Generator Process"

            /// <summary>
            /// Closes the run: settles the transaction, writes the file in ScriptToFile mode,
            /// disposes the execution connection and clears _DbConnection. It runs as the last
            /// task, or from PerformGenerateScript's finally when a cancel skipped that task.
            /// </summary>
            private void FinaliseGenerateScript()
            {
                try
                {
                    // Example: with 6 successes and 1 error recorded, the total becomes 9. This
                    // step's success and PerformGenerateScript's own success then bring the
                    // counted steps to 8 successes plus 1 error, matching 9.
                    if (this.CancelOperation == false)
                    {
                        // On a normal finish the estimated total is replaced by the real count, so
                        // progress ends at full. The +2 covers this step and the final completion
                        // step.
                        this.TotalOperation = this.TotalSuccess + this.TotalError + 2;
                    }

                    // Announced before the transaction is settled, so the listener sees this step
                    // even if commit fails.
                    _GenerateScriptEventArgs.Action = getAction(eDataFlowTask.FinaliseGenerateScriptOperation);
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.InProgress;
                    OnGenerateScript(_GenerateScriptEventArgs);

                    //Check if Execute In Transaction was set and afterwards commit or rollback transaction
                    try
                    {
                        // With a transaction, any error recorded during the run makes the throw
                        // below roll everything back instead of committing.
                        if (this._GenerateScriptObject.Options.ExecuteInTransaction == true)
                        {
                            // The throw jumps to the rollback branch below, and a commit failure
                            // lands there too.
                            if (this.TotalError > 0)
                            {
                                throw new Exception("Error Occurred in the script generator process.");
                            }

                            // The transaction settled is the one on the execution connection,
                            // chosen by ExecutionConnectionType.
                            if (this._GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                            {
                                if (_DbConnection._SQL != null && _DbConnection._SQL._SqlTransaction != null)
                                {
                                    _DbConnection._SQL._SqlTransaction.Commit();
                                }
                            }
                            else
                            {
                                if (_DbConnection._ORACLE != null && _DbConnection._ORACLE._OracleTransaction != null)
                                {
                                    _DbConnection._ORACLE._OracleTransaction.Commit();
                                }
                            }
                        }
                    }
                    catch
                    {
                        // An earlier error keeps its own message. Only a failed commit with no
                        // prior error adds one and sets this message.
                        if (this.TotalError == 0)
                        {
                            this.TotalError += 1;
                            _GenerateScriptEventArgs.Message = "Transaction could not be committed.";
                        }
                        // Rollback runs on the same transaction. A failure there propagates to the
                        // outer catch, which disposes the connection.
                        if (this._GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            if (_DbConnection._SQL != null && _DbConnection._SQL._SqlTransaction != null)
                            {
                                _DbConnection._SQL._SqlTransaction.Rollback();
                            }
                        }
                        else
                        {
                            if (_DbConnection._ORACLE != null && _DbConnection._ORACLE._OracleTransaction != null)
                            {
                                _DbConnection._ORACLE._OracleTransaction.Rollback();
                            }
                        }
                    }

                    //Save File to disk
                    switch (this._GenerateScriptObject.Options.OutputMode)
                    {
                        // Writes the accumulated text to FileName only in this mode.
                        case GenerateScriptObject.GenerateScriptOptions.eOutputMode.ScriptToFile:
                            // The file is written only in ScriptToFile mode. Other non-execute
                            // modes leave the text in ScriptBuilder for the caller.
                            using (System.IO.StreamWriter wr = new System.IO.StreamWriter(this._GenerateScriptObject.Options.FileName))
                            {
                                // WriteLine with a StringBuilder writes its text followed by a
                                // newline; the StreamWriter constructor creates or overwrites the
                                // file.
                                wr.WriteLine(_ScriptBuilder);
                                wr.Close();
                            }
                            break;
                    }

                    // Connection objects exist only in execute mode. Other modes skip straight to
                    // clearing _DbConnection.
                    if (this._GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                    {
                        // Picks the branch by ExecutionConnectionType, matching how the objects
                        // were created.
                        if (_GenerateScriptObject.Options.ExecutionConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            if (_DbConnection._SQL._SqlConnection.State == ConnectionState.Open)
                            {
                                _DbConnection._SQL._SqlConnection.Close();
                            }
                            // Dispose runs whether or not the connection was open; the command
                            // reference is then cleared.
                            _DbConnection._SQL._SqlConnection.Dispose();
                            _DbConnection._SQL._SqlCommand = null;
                            _DbConnection._SQL = null;
                        }
                        else
                        {
                            if (_DbConnection._ORACLE._OracleConnection.State == ConnectionState.Open)
                            {
                                _DbConnection._ORACLE._OracleConnection.Close();
                            }
                            _DbConnection._ORACLE._OracleConnection.Dispose();
                            _DbConnection._ORACLE._OracleCommand = null;
                            _DbConnection._ORACLE = null;
                        }
                    }
                    // Clearing this tells PerformGenerateScript's finally that finalising is done.
                    _DbConnection = null;

                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Successful;
                    this.TotalSuccess += 1;
                }
                catch (Exception ex)
                {
                    this.TotalError += 1;
                    _GenerateScriptEventArgs.Message = ex.Message;
                    _GenerateScriptEventArgs.Status = GenerateScriptEventArgs.ProgressStatus.Error;
                    // A failure part-way still disposes whichever connection exists, while
                    // _DbConnection itself stays set.
                    if (_DbConnection != null && _DbConnection._SQL != null && _DbConnection._SQL._SqlConnection != null)
                    {
                        _DbConnection._SQL._SqlConnection.Dispose();
                    }
                    if (_DbConnection != null && _DbConnection._ORACLE != null && _DbConnection._ORACLE._OracleConnection != null)
                    {
                        _DbConnection._ORACLE._OracleConnection.Dispose();
                    }
                }
                finally
                {
                    // Raises the final step's status and message.
                    OnGenerateScript(_GenerateScriptEventArgs);
                }
            }

            #endregion

            #region "Get Action Description"

            /// <summary>
            /// Besides returning the label, it sets IsNewAction on the shared args, so calling it
            /// marks a step as new.
            /// </summary>
            private string getAction(eDataFlowTask m_DataFlowTask)
            {
                this._GenerateScriptEventArgs.IsNewAction = true;
                switch (m_DataFlowTask)
                {
                    case eDataFlowTask.InitializeGenerateScript:
                        return "Initializing Script Generator Process";
                    case eDataFlowTask.SetDatabaseConnection:
                        return "Setting Database Connection";
                    case eDataFlowTask.ValidateConnection:
                        return "Validating";
                    case eDataFlowTask.GenerateScript:
                        if (_GenerateScriptObject.Options.OutputMode == GenerateScriptObject.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase)
                        {
                            return "Generating and Executing Scripts";
                        }
                        else
                        {
                            return "Generating Scripts";
                        }
                    case eDataFlowTask.FinaliseGenerateScriptOperation:
                        return "Finalizing Database Operation";
                    default:
                        return String.Empty;
                }
            }

            #endregion
            #endregion

            #region "Script Progress Event Class"

            /// <summary>
            /// Progress payload. Status picks the Success label, Message carries errors or counts,
            /// and IsNewAction is set when a step or object starts.
            /// </summary>
            public class GenerateScriptEventArgs : EventArgs
            {
                #region "Local Variables & Enums"

                /// <summary>
                /// Generated marks one object scripted; Computing is set by the run-script side of
                /// this file, not during generation.
                /// </summary>
                public enum ProgressStatus { None, InProgress, Successful, Error, Warning, Computing, Generated }

                /// <summary>
                /// Defaults match what Clear restores.
                /// </summary>
                private bool m_IsNewAction = false;
                private ProgressStatus m_Status = ProgressStatus.None;

                private string m_Action = String.Empty;
                private string m_Success = String.Empty;
                private string m_Message = String.Empty;

                #endregion

                #region "Constructor"
                /// <summary>
                /// Constructor.
                /// </summary>
                public GenerateScriptEventArgs()
                {
                }

                /// <summary>
                /// Constructor.
                /// </summary>
                /// <param name="Action"></param>
                /// <param name="Success"></param>
                /// <param name="Message"></param>
                /// <param name="IsNewaction"></param>
                public GenerateScriptEventArgs(string Action, string Success, string Message, bool IsNewaction, ProgressStatus Status)
                {
                    // Sets the fields directly, so Success is taken as given and not derived from
                    // Status.
                    m_Action = Action;
                    m_Success = Success;
                    m_Message = Message;
                    m_IsNewAction = IsNewaction;
                    m_Status = Status;
                }

                #endregion

                #region "Properties and Clear"
                /// <summary>
                /// Step description shown to the listener; empty after each raise.
                /// </summary>
                public string Action
                {
                    get
                    {
                        return m_Action;
                    }
                    set
                    {
                        m_Action = value;
                    }
                }

                /// <summary>
                /// Can be set directly, but the next Status assignment overwrites it.
                /// </summary>
                public string Success
                {
                    get
                    {
                        return m_Success;
                    }
                    set
                    {
                        m_Success = value;
                    }
                }

                /// <summary>
                /// Error text or progress detail for the current raise.
                /// </summary>
                public string Message
                {
                    get
                    {
                        return m_Message;
                    }
                    set
                    {
                        m_Message = value;
                    }
                }

                /// <summary>
                /// True when a step or object starts, set by getAction or by each object's
                /// announcement.
                /// </summary>
                public bool IsNewAction
                {
                    get
                    {
                        return m_IsNewAction;
                    }
                    set
                    {
                        m_IsNewAction = value;
                    }
                }

                /// <summary>
                /// Setting Status also overwrites Success with its matching label. Computing is
                /// shown as Warning, and None leaves Success unchanged.
                /// </summary>
                public ProgressStatus Status
                {
                    get
                    {
                        return m_Status;
                    }
                    set
                    {
                        m_Status = value;
                        switch (m_Status)
                        {
                            case ProgressStatus.Error:
                                m_Success = "Error";
                                break;
                            case ProgressStatus.InProgress:
                                m_Success = "In progress";
                                break;
                            case ProgressStatus.Successful:
                            case ProgressStatus.Generated:
                                m_Success = "Success";
                                break;
                            case ProgressStatus.Warning:
                            case ProgressStatus.Computing:
                                m_Success = "Warning";
                                break;
                        }
                    }
                }

                /// <summary>
                /// Restores the same defaults as the parameterless constructor.
                /// </summary>
                public void Clear()
                {
                    m_Action = String.Empty;
                    m_Success = String.Empty;
                    m_Message = String.Empty;
                    m_IsNewAction = false;
                    m_Status = ProgressStatus.None;
                }

                #endregion
            }

            /// <summary>
            /// Final result of a generation run, built once in PerformGenerateScript.
            /// </summary>
            public class GenerateScriptCompletedEventArgs : EventArgs
            {
                #region "Local Variables and Enums"

                /// <summary>
                /// CompletedWithErrors covers both errors and warnings.
                /// </summary>
                public enum eOverallProgressStatus { OperationCancelled, CompletedSuccessfully, CompletedWithErrors }

                #endregion

                #region "Constructor"
                /// <summary>
                /// Constructor
                /// </summary>
                public GenerateScriptCompletedEventArgs()
                {
                }

                #endregion

                #region "Properties"
                /// <summary>
                /// Set to the cancelled or completed text.
                /// </summary>
                private string m_Action = String.Empty;
                public string Action
                {
                    get
                    {
                        return m_Action;
                    }
                    set
                    {
                        m_Action = value;
                    }
                }

                /// <summary>
                /// Read-only; only the Status setter fills it.
                /// </summary>
                private string m_Success = String.Empty;
                public string Success
                {
                    get
                    {
                        return m_Success;
                    }
                }

                /// <summary>
                /// The field starts at CompletedSuccessfully without going through the setter, so
                /// Success stays empty until Status is assigned.
                /// </summary>
                private eOverallProgressStatus m_Status = eOverallProgressStatus.CompletedSuccessfully;
                public eOverallProgressStatus Status
                {
                    get
                    {
                        return m_Status;
                    }
                    // Success has no setter and follows Status. A cancelled run leaves it empty.
                    set
                    {
                        m_Status = value;
                        switch (m_Status)
                        {
                            case eOverallProgressStatus.OperationCancelled:
                                m_Success = String.Empty;
                                break;
                            case eOverallProgressStatus.CompletedSuccessfully:
                                m_Success = "Completed Successfully";
                                break;
                            case eOverallProgressStatus.CompletedWithErrors:
                                m_Success = "Completed with Error";
                                break;
                        }
                    }
                }

                #endregion
            }

            #endregion

            #region "DBConnections and Table Type Class"

            /// <summary>
            /// Holder for one execution connection of either kind. Only the member matching the
            /// execution type is created, and the other stays null.
            /// </summary>
            public class DatabaseConnections
            {
                #region "Properties"

                /// <summary>
                /// Set only when executing on SQL Server, and cleared at finalise.
                /// </summary>
                public SQL _SQL { get; set; }
                /// <summary>
                /// Set only when executing on Oracle, and cleared at finalise.
                /// </summary>
                public ORACLE _ORACLE { get; set; }

                #endregion
                #region "DBConnections"

                /// <summary>
                /// Connection, command and transaction for SQL Server. The single command carries
                /// the transaction for every statement.
                /// </summary>
                public class SQL
                {
                    public SqlConnection _SqlConnection { get; set; }

                    public SqlCommand _SqlCommand { get; set; }

                    public SqlDataReader _SqlDataReader { get; set; }

                    public SqlTransaction _SqlTransaction { get; set; }
                }

                /// <summary>
                /// Connection, command and transaction for Oracle, shared the same way.
                /// </summary>
                public class ORACLE
                {
                    public OracleConnection _OracleConnection { get; set; }

                    public OracleCommand _OracleCommand { get; set; }

                    public OracleDataReader _OracleDataReader { get; set; }

                    public OracleTransaction _OracleTransaction { get; set; }
                }

                #endregion
            }

            #endregion

            #region "All Objects Structure"

            /// <summary>
            /// Type and name of one object loaded for a whole-database run; names are stored
            /// without schema.
            /// </summary>
            private class ScriptAllObjects
            {
                public clsGlobal.eObjectType _ObjectType { get; set; }
                public string _ObjectName { get; set; }
            }

            #endregion
        }

        /// <summary>
        /// Groups the input model and the process for running existing script files. The outer
        /// class only nests them.
        /// </summary>
        public class RunScriptOnDatabase
        {
            #region "Constructor"

            /// <summary>
            /// Has no state to set up.
            /// </summary>
            public RunScriptOnDatabase()
            {
            }

            #endregion

            /// <summary>
            /// Input to RunScriptProcess: one target connection, the transaction flag and the files
            /// to run in list order.
            /// </summary>
            public class RunScriptObject
            {
                #region "Properties"

                /// <summary>
                /// The target connection matching ConnectionType must be set. The other one is not
                /// read.
                /// </summary>
                public clsConnections.ORACLEDBConnection OracleConnection { get; set; }
                public clsConnections.SQLDBConnections SQLConnection { get; set; }
                public clsGlobal.eDBConnectionType ConnectionType { get; set; }

                /// <summary>
                /// When true, every statement from every file runs in one transaction, committed
                /// only if the whole run recorded no error.
                /// </summary>
                public bool ExecuteInTransaction { get; set; }

                /// <summary>
                /// Run in list order. Files missing at run time are skipped without an event.
                /// </summary>
                public List<ScriptFileObject> scriptFileObjects { get; set; }
                #endregion

                #region "Constructor"

                /// <summary>
                /// The file list starts empty rather than null.
                /// </summary>
                public RunScriptObject()
                {
                    scriptFileObjects = new List<ScriptFileObject>();
                }

                #endregion

                #region "Script File Object"

                /// <summary>
                /// One file to run. Setting FilePath detects the file type. The Excel_ properties
                /// apply to spreadsheets and the Text_ properties to text files.
                /// </summary>
                public class ScriptFileObject
                {
                    /// <summary>
                    /// Excel files are read through OLE DB, and text files through stream readers.
                    /// </summary>
                    public enum eFileType { Excel, Text }
                    /// <summary>
                    /// LineByLine sends each line as a command, UsingDelimeter splits the file into
                    /// statements, and None sends the whole file as one command.
                    /// </summary>
                    public enum eScriptExecutionType { LineByLine, UsingDelimeter, None }

                    /// <summary>
                    /// Set only by SetFileType, through the FilePath setter.
                    /// </summary>
                    private eFileType _fileType;
                    private string _filePath;
                    private System.IO.FileInfo _fileInfo;

                    /// <summary>
                    /// Setting the path also sets fileType and fileInfo.
                    /// </summary>
                    public string FilePath { get { return _filePath; } set { _filePath = value; SetFileType(_filePath); } }
                    /// <summary>
                    /// Display name used in progress messages. It is not derived from FilePath.
                    /// </summary>
                    public string fileName { get; set; }
                    /// <summary>
                    /// Free text; nothing in this file reads it.
                    /// </summary>
                    public string fileTypeName { get; set; }
                    /// <summary>
                    /// Read-only, changed only by assigning FilePath.
                    /// </summary>
                    public eFileType fileType { get { return _fileType; } }
                    /// <summary>
                    /// Can be replaced without changing FilePath or fileType.
                    /// </summary>
                    public System.IO.FileInfo fileInfo { get { return _fileInfo; } set { _fileInfo = value; } }

                    /// <summary>
                    /// Compared against the reader's visible field count before any row is read.
                    /// </summary>
                    public int Excel_ScriptColumn { get; set; }
                    /// <summary>
                    /// Rows are numbered from 1, and rows before this one are not sent.
                    /// </summary>
                    public int Excel_ScriptStartRow { get; set; }
                    /// <summary>
                    /// Placed inside square brackets as the table name in the OLE DB queries, so it
                    /// must name a sheet as the provider expects.
                    /// </summary>
                    public string Excel_SheetName { get; set; }
                    /// <summary>
                    /// A list of sheet names held alongside the chosen one.
                    /// </summary>
                    public string[] Excel_Sheets { get; set; }

                    /// <summary>
                    /// Only read for text files.
                    /// </summary>
                    public eScriptExecutionType Text_ScriptExecutionType { get; set; }
                    /// <summary>
                    /// Its length decides the split. More than one character goes to
                    /// SplitSqlStatements; otherwise the ";"-and-line-break split is used whatever
                    /// the character is. It must not be null in that mode.
                    /// </summary>
                    public string Text_Delimeter { get; set; }

                    /// <summary>
                    /// Any extension containing XLS, such as .xls or .xlsx, is read as a
                    /// spreadsheet. Anything else, or a path FileInfo rejects, is treated as text.
                    /// </summary>
                    private void SetFileType(string _FileName)
                    {
                        _fileType = eFileType.Text;
                        try
                        {
                            // If the constructor throws, _fileInfo keeps its earlier value and the
                            // type stays Text.
                            _fileInfo = new System.IO.FileInfo(_FileName);
                            if (clsGeneral.ToStringNew(_fileInfo.Extension).ToUpper().Contains("XLS") || clsGeneral.ToStringNew(_fileInfo.Extension).ToUpper().Contains("XLS"))
                            {
                                _fileType = eFileType.Excel;
                            }

                        }
                        catch { }
                    }
                }

                #endregion
            }

            /// <summary>
            /// Runs script files against one database in a fixed task order, reporting per-line
            /// progress through a shared args object. Line counters are reset for each file, while
            /// the success and error counters cover the whole run.
            /// </summary>
            public class RunScriptProcess
            {
                #region "Events and Delegate Declarations"

                /// <summary>
                /// Handler signature for per-step and per-line progress.
                /// </summary>
                public delegate void RunScriptHandler(object sender, RunScriptEventArgs e);

                /// <summary>
                /// Raised for every step and many lines. The shared args are cleared as soon as the
                /// handlers return.
                /// </summary>
                public event RunScriptHandler RunScriptOperation;

                /// <summary>
                /// Handler signature for the end of a run.
                /// </summary>
                public delegate void RunScriptCompletedHandler(object sender, RunScriptCompletedEventArgs e);

                /// <summary>
                /// Raised once per PerformRunScript call, from its finally block.
                /// </summary>
                public event RunScriptCompletedHandler RunScriptOperationCompleted;

                #endregion

                #region "Local Variables & Enums"

                //Connection Object and Generate Script Event
                private DatabaseConnections _DbConnection;

                /// <summary>
                /// One instance reused for every raise, cleared by OnRunScript.
                /// </summary>
                private RunScriptEventArgs _RunScriptEventArgs;

                //Private Enums and List of Enum
                private enum eDataFlowTask { InitializeRunScript, SetDatabaseConnection, ValidateConnection, ExecuteScriptsInFiles, FinaliseRunScriptProcess }

                /// <summary>
                /// Built fresh by InitializeDataFlowTask; all five tasks are always included.
                /// </summary>
                private List<eDataFlowTask> _DataFlowTaskList;

                //Run Script Object
                private RunScriptObject _RunScriptObject;

                /// <summary>
                /// Kept as a field but owned by the using block in ExecuteScriptFromExcel, so it is
                /// disposed when each spreadsheet finishes.
                /// </summary>
                private System.Data.OleDb.OleDbConnection _ExcelConnection;
                /// <summary>
                /// Created from the current spreadsheet connection and reused for the count and the
                /// read.
                /// </summary>
                private System.Data.OleDb.OleDbCommand _ExcelCommand;

                #endregion

                #region "Properties and Collections"

                /// <summary>
                /// Polled between tasks, files, rows and lines. A statement already executing is
                /// not interrupted.
                /// </summary>
                public bool CancelOperation { get; set; }

                /// <summary>
                /// Estimated step count for a progress bar, set up front from the number of files.
                /// </summary>
                public int TotalOperation { get; set; }

                /// <summary>
                /// Steps completed, including two per file when loading and executing both succeed.
                /// </summary>
                public int TotalSuccess { get; set; }

                /// <summary>
                /// Any non-zero value at finalise causes a rollback when a transaction is used.
                /// </summary>
                public int TotalError { get; set; }

                /// <summary>
                /// Checked with TotalError when choosing the final status.
                /// </summary>
                public int TotalWarning { get; set; }

                /// <summary>
                /// Statements found in the current file. It is reset before each file and at
                /// finalise.
                /// </summary>
                public int TotalLines { get; set; }

                /// <summary>
                /// Statements of the current file that ran, or were skipped as blank or before the
                /// start row.
                /// </summary>
                public int LinesExecuted { get; set; }

                /// <summary>
                /// Statements of the current file that failed, plus one when the file as a whole
                /// fails.
                /// </summary>
                public int LinesInError { get; set; }
                #endregion

                #region "Constructor"

                /// <summary>
                /// The line counters start at 0 by default and are reset per file in RunScripts.
                /// </summary>
                public RunScriptProcess(RunScriptObject _RunScriptObject)
                {
                    this._RunScriptObject = _RunScriptObject;
                    _RunScriptEventArgs = new RunScriptEventArgs();
                    TotalOperation = 0;
                    TotalSuccess = 0;
                    TotalError = 0;
                    TotalWarning = 0;
                }

                #endregion

                #region "Supporting Run Script Event"

                /// <summary>
                /// Raises progress and then clears the shared args, so a handler must copy what it
                /// needs.
                /// </summary>
                protected virtual void OnRunScript(RunScriptEventArgs RunScriptArg)
                {
                    //Raise the event
                    if (RunScriptOperation != null)
                    {
                        RunScriptOperation(this, RunScriptArg);
                    }

                    // Cleared even when no handler is attached.
                    RunScriptArg.Clear();
                }

                /// <summary>
                /// The completion args are not cleared, since each run builds its own.
                /// </summary>
                protected virtual void OnRunScriptCompleted(RunScriptCompletedEventArgs RunScriptCompleteArg)
                {
                    // Raise the event
                    if (RunScriptOperationCompleted != null)
                    {
                        RunScriptOperationCompleted(this, RunScriptCompleteArg);
                    }
                }

                #endregion

                #region "Supporting Data Flow Task"

                /// <summary>
                /// Progress total for a run: 1 for this step, 3 for set-up, 2 plus 2 per file for
                /// execution, 1 for finalising.
                /// </summary>
                private void InitializeDataFlowTask()
                {
                    // There is no catch, so an exception leaves through PerformRunScript after the
                    // finally raises this event.
                    try
                    {
                        //Total Operation
                        this.TotalOperation += 1;

                        _RunScriptEventArgs.Action = "Initializing Data flow Task";
                        _RunScriptEventArgs.IsNewAction = true;
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.InProgress;
                        OnRunScript(_RunScriptEventArgs);

                        // A new list each call, so tasks never accumulate across runs.
                        _DataFlowTaskList = new List<eDataFlowTask>();

                        _DataFlowTaskList.Add(eDataFlowTask.InitializeRunScript);
                        _DataFlowTaskList.Add(eDataFlowTask.SetDatabaseConnection);
                        _DataFlowTaskList.Add(eDataFlowTask.ValidateConnection);
                        // Set-up is three steps: initialise, set the connection and validate it.
                        this.TotalOperation += 3;

                        _DataFlowTaskList.Add(eDataFlowTask.ExecuteScriptsInFiles);
                        // Example with 3 files: PerformRunScript adds 1, and this method adds 1,
                        // 3, 2 plus 6, then 1, giving 14.
                        this.TotalOperation += 2 + (_RunScriptObject.scriptFileObjects.Count * 2);

                        _DataFlowTaskList.Add(eDataFlowTask.FinaliseRunScriptProcess);
                        this.TotalOperation += 1;

                        // Counted only if nothing above threw.
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Successful;
                        this.TotalSuccess += 1;
                    }
                    finally
                    {
                        // Raised whether or not the setup threw.
                        OnRunScript(_RunScriptEventArgs);
                    }
                }

                #endregion

                #region "Execute Run Script Process"

                /// <summary>
                /// Runs the task list in order and always raises the completed event. After a
                /// cancel, finalising runs here so the transaction and connection are closed.
                /// </summary>
                public void PerformRunScript()
                {
                    // The finally always raises the completed event, even if a task or handler
                    // throws.
                    try
                    {
                        //RunScript Process Initialization
                        this.TotalOperation += 1;

                        // Builds the task list and initial total before the loop.
                        InitializeDataFlowTask();

                        //'Start performing the Task in the list.
                        foreach (eDataFlowTask m_RunScriptDataFlowTask in this._DataFlowTaskList)
                        {
                            // Checked before each task; the return still runs the finally.
                            if (this.CancelOperation == true)
                            {
                                return;
                            }
                            // Starts each task with empty args.
                            _RunScriptEventArgs.Clear();
                            ProcessDataFlowTask(m_RunScriptDataFlowTask);
                        }
                    }
                    finally
                    {
                        //'Finalize the Application, ensure proper cleanup of all objects.
                        if (this.CancelOperation == true)
                        {
                            // Finalising runs here on any cancel, so the transaction is settled
                            // and the connection closed even when the last task was skipped.
                            FinaliseRunScript();
                        }

                        //Done successfully
                        this.TotalSuccess += 1;

                        // A new args object per run.
                        RunScriptCompletedEventArgs _ScriptCompletedEventArgs = new RunScriptCompletedEventArgs();
                        if (this.CancelOperation == true)
                        {
                            _ScriptCompletedEventArgs.Action = "Run Script Process Cancelled";
                        }
                        else
                        {
                            _ScriptCompletedEventArgs.Action = "Run Script Process Completed";
                        }

                        // Unlike generation, a cancel takes precedence over recorded errors when
                        // choosing the final status.
                        if (this.CancelOperation == true)
                        {
                            _ScriptCompletedEventArgs.Status = RunScriptCompletedEventArgs.eOverallProgressStatus.OperationCancelled;
                        }
                        else
                        {
                            // Errors or warnings give CompletedWithErrors; otherwise
                            // CompletedSuccessfully.
                            _ScriptCompletedEventArgs.Status = (this.TotalError > 0 || this.TotalWarning > 0) ? RunScriptCompletedEventArgs.eOverallProgressStatus.CompletedWithErrors : RunScriptCompletedEventArgs.eOverallProgressStatus.CompletedSuccessfully;
                        }

                        // Raised once, after the status is set.
                        OnRunScriptCompleted(_ScriptCompletedEventArgs);
                    }
                }

                /// <summary>
                /// Maps each task to its method. Each method catches exceptions from its own work,
                /// so the loop continues after a failed step.
                /// </summary>
                private void ProcessDataFlowTask(eDataFlowTask m_DataFlowTask)
                {
                    switch (m_DataFlowTask)
                    {
                        case eDataFlowTask.InitializeRunScript:
                            InitializeRunScript();
                            break;
                        case eDataFlowTask.SetDatabaseConnection:
                            SetDatabaseConnection();
                            break;
                        case eDataFlowTask.ValidateConnection:
                            ValidateConnection();
                            break;
                        case eDataFlowTask.ExecuteScriptsInFiles:
                            RunScripts();
                            break;
                        case eDataFlowTask.FinaliseRunScriptProcess:
                            FinaliseRunScript();
                            break;
                    }
                }

                #endregion

                #region "Supporting Tasks Functions"

                #region "Task 1: Run Script Process Initialization"

                /// <summary>
                /// Creates connection and command objects for the target type. Any type other than
                /// SQL gets Oracle objects.
                /// </summary>
                private void InitializeRunScript()
                {
                    try
                    {
                        _RunScriptEventArgs.Action = getAction(eDataFlowTask.InitializeRunScript);
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.InProgress;
                        OnRunScript(_RunScriptEventArgs);

                        //Connection objects used to Run Scripts on Database
                        _DbConnection = new DatabaseConnections();
                        // Only the member matching ConnectionType is created; the other stays
                        // null.
                        if (_RunScriptObject.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            _DbConnection._SQL = new DatabaseConnections.SQL();
                            _DbConnection._SQL._SqlCommand = new SqlCommand();
                            _DbConnection._SQL._SqlConnection = new SqlConnection();
                        }
                        else
                        {
                            _DbConnection._ORACLE = new DatabaseConnections.ORACLE();
                            _DbConnection._ORACLE._OracleCommand = new OracleCommand();
                            _DbConnection._ORACLE._OracleConnection = new OracleConnection();
                        }

                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Successful;
                        this.TotalSuccess += 1;
                    }
                    catch (Exception ex)
                    {
                        _RunScriptEventArgs.Message = ex.Message;
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Error;
                        this.TotalError += 1;
                    }
                    finally
                    {
                        OnRunScript(_RunScriptEventArgs);
                    }
                }

                #endregion
                #region "Task 2: Set DataBase Connection for Operation"

                /// <summary>
                /// Copies the connection string and an unlimited timeout onto the command. The
                /// maximum Oracle fetch sizes make LONG and LOB values come back whole.
                /// </summary>
                private void SetDatabaseConnection()
                {
                    try
                    {
                        _RunScriptEventArgs.Action = getAction(eDataFlowTask.SetDatabaseConnection);
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.InProgress;
                        OnRunScript(_RunScriptEventArgs);

                        // The branch follows the target connection type set on RunScriptObject.
                        if (_RunScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                        {
                            //Set ORACLE connection String properties and command object
                            _DbConnection._ORACLE._OracleConnection.ConnectionString = _RunScriptObject.OracleConnection.GetConnectionString();
                            // A timeout of 0 means no limit, so long statements are not cut off.
                            _DbConnection._ORACLE._OracleCommand.CommandTimeout = 0;
                            _DbConnection._ORACLE._OracleCommand.InitialLONGFetchSize = Int32.MaxValue;
                            _DbConnection._ORACLE._OracleCommand.InitialLOBFetchSize = Int32.MaxValue;
                            _DbConnection._ORACLE._OracleCommand.CommandType = CommandType.Text;
                        }
                        else
                        {
                            //Set SQL connection string properties
                            _DbConnection._SQL._SqlConnection.ConnectionString = _RunScriptObject.SQLConnection.GetConnectionString();
                            _DbConnection._SQL._SqlCommand.CommandTimeout = 0;
                            _DbConnection._SQL._SqlCommand.CommandType = CommandType.Text;
                        }

                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Successful;
                        this.TotalSuccess += 1;
                    }
                    catch (Exception ex)
                    {
                        this.TotalError += 1;
                        _RunScriptEventArgs.Message = ex.Message;
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Error;
                    }
                    finally
                    {
                        OnRunScript(_RunScriptEventArgs);
                    }
                }

                #endregion
                #region "Task 3: Validates DataBase Connection for Operation"

                /// <summary>
                /// Opens the connection and, if requested, starts the one ReadCommitted transaction
                /// that every file's statements join through the shared command.
                /// </summary>
                private void ValidateConnection()
                {
                    try
                    {
                        _RunScriptEventArgs.Action = getAction(eDataFlowTask.ValidateConnection);
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.InProgress;
                        OnRunScript(_RunScriptEventArgs);

                        // Any type other than ORACLE takes the SQL Server branch, matching how the
                        // objects were created.
                        if (_RunScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                        {
                            //Validate ORACLE Open Connection and Begin Transaction (If Needed)
                            _DbConnection._ORACLE._OracleConnection.Open();
                            _DbConnection._ORACLE._OracleCommand.Connection = _DbConnection._ORACLE._OracleConnection;
                            // The transaction is attached to the command, which every later
                            // statement uses.
                            if (_RunScriptObject.ExecuteInTransaction == true)
                            {
                                _DbConnection._ORACLE._OracleTransaction = _DbConnection._ORACLE._OracleConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                                _DbConnection._ORACLE._OracleCommand.Transaction = _DbConnection._ORACLE._OracleTransaction;
                            }
                        }
                        else
                        {
                            //Validate SQL Open Connection and Begin transaction (if Needed)
                            _DbConnection._SQL._SqlConnection.Open();
                            _DbConnection._SQL._SqlCommand.Connection = _DbConnection._SQL._SqlConnection;
                            if (_RunScriptObject.ExecuteInTransaction == true)
                            {
                                _DbConnection._SQL._SqlTransaction = _DbConnection._SQL._SqlConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                                _DbConnection._SQL._SqlCommand.Transaction = _DbConnection._SQL._SqlTransaction;
                            }
                        }

                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Successful;
                        this.TotalSuccess += 1;
                    }
                    catch (Exception ex)
                    {
                        this.TotalError += 1;
                        _RunScriptEventArgs.Message = ex.Message;
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Error;
                    }
                    finally
                    {
                        OnRunScript(_RunScriptEventArgs);
                    }
                }

                #endregion
                #region "Task 4: Run the Scripts in the different files"

                /// <summary>
                /// Runs one cell per sheet row against the database. Rows before
                /// Excel_ScriptStartRow are skipped but still counted as executed. Row errors are
                /// collected and reported together as one error after the sheet is read.
                /// </summary>
                private void ExecuteScriptFromExcel(RunScriptObject.ScriptFileObject ScriptFile)
                {
                    try
                    {
                        // Row errors collect here and become one exception after the sheet, so a
                        // sheet with bad rows counts once in TotalError.
                        StringBuilder ExceptionMessages = new StringBuilder();
                        _RunScriptEventArgs.IsNewAction = true;
                        _RunScriptEventArgs.Action = String.Format("Loading Scripts in excel File '{0}'", ScriptFile.fileName);
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.InProgress;
                        OnRunScript(_RunScriptEventArgs);

                        // The helper builds the OLE DB connection string for the file path.
                        clsExcel.ExcelConnection m_ExcelConnection = new clsExcel.ExcelConnection();
                        m_ExcelConnection.ExcelFilePath = ScriptFile.FilePath;
                        // With the first row not used as column names, row 1 of the sheet is the
                        // first record read, which CurrentRow starts at.
                        m_ExcelConnection.UsefirstRowAsColumn = false;

                        // The using block disposes the spreadsheet connection even when the count
                        // or a row throws.
                        using (_ExcelConnection = new System.Data.OleDb.OleDbConnection(m_ExcelConnection.GetConnectionString()))
                        {
                            // Opening the spreadsheet is the first step that can fail for a
                            // missing or locked file.
                            _ExcelConnection.Open();
                            _ExcelCommand = _ExcelConnection.CreateCommand();
                            _ExcelCommand.CommandType = CommandType.Text;
                            _ExcelCommand.CommandTimeout = 0;
                            // The count gives the number of rows used for the progress percentage.
                            _ExcelCommand.CommandText = String.Format("SELECT Count(1) FROM [{0}]", ScriptFile.Excel_SheetName);
                            // TotalLines is the sheet's row count, including rows before the start
                            // row.
                            this.TotalLines = clsGeneral.ToInteger(_ExcelCommand.ExecuteScalar());

                            _RunScriptEventArgs.Message = String.Format("{0} Scripts Loaded", TotalLines);
                            _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Successful;
                            this.TotalSuccess += 1;
                            OnRunScript(_RunScriptEventArgs);

                            // Marks execution as a new action, after the loading event was
                            // cleared.
                            _RunScriptEventArgs.IsNewAction = true;
                            _RunScriptEventArgs.Action = String.Format("Executing Scripts in excel File '{0}'", ScriptFile.fileName);
                            // Only the first row's event carries this Action and status, because
                            // each raise clears the args. Later row events carry just Message and
                            // Success.
                            _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Computing;

                            // The same command is reused with a new query for the rows.
                            _ExcelCommand.CommandText = String.Format("SELECT * FROM [{0}]", ScriptFile.Excel_SheetName);
                            // The reader is closed when the connection is disposed at the end of
                            // the using block.
                            System.Data.OleDb.OleDbDataReader rs = _ExcelCommand.ExecuteReader();

                            // CurrentRow counts sheet rows from 1, matching Excel_ScriptStartRow.
                            int CurrentRow = 1;
                            int ScriptColumn = ScriptFile.Excel_ScriptColumn;

                            // Excel_ScriptColumn is a zero-based index into the sheet's columns.
                            if (ScriptColumn >= rs.VisibleFieldCount)
                            {
                                throw new Exception("The Excel Column Index specified is greater than the number of columns in the excel file.");
                            }

                            // Rows are read in sheet order until the end or a cancel.
                            while (rs.Read())
                            {
                                // A cancel ends the loop, and the rows read so far stay executed.
                                if (this.CancelOperation == true)
                                {
                                    break;
                                }

                                try
                                {
                                    if (ScriptFile.Excel_ScriptStartRow <= CurrentRow)
                                    {
                                        if (_RunScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                                        {
                                            // GetString throws for a cell that is not text, such
                                            // as an empty or numeric cell, and that row is
                                            // recorded as an error.
                                            _DbConnection._ORACLE._OracleCommand.CommandText = rs.GetString(ScriptColumn);
                                            _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                        }
                                        else
                                        {
                                            _DbConnection._SQL._SqlCommand.CommandText = rs.GetString(ScriptColumn);
                                            _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                        }
                                    }
                                    // Counted after a sent row or a skipped one alike.
                                    this.LinesExecuted++;
                                }
                                catch (Exception ex)
                                {
                                    this.LinesInError++;
                                    // The row number in the message is CurrentRow before the
                                    // increment in the finally.
                                    ExceptionMessages.Append(String.Format("Error at Exel Row '{0}'. \nDetails: {1}", CurrentRow, ex.Message)).Append(Environment.NewLine).Append(Environment.NewLine);
                                }
                                finally
                                {
                                    _RunScriptEventArgs.Message = String.Format("{0}/{1} Scripts Executed with {2} Lines in Error", this.LinesExecuted, this.TotalLines, this.LinesInError);
                                    // The percentage uses integer division of the next row number
                                    // by the row count, e.g. row 3 of 10 gives 30%.
                                    _RunScriptEventArgs.Success = String.Format("{0}% Complete", (++CurrentRow * 100) / this.TotalLines);
                                    OnRunScript(_RunScriptEventArgs);
                                }
                            }
                            // Gathered row errors become one exception for the file.
                            if (ExceptionMessages.Length > 0)
                            {
                                throw new Exception(ExceptionMessages.ToString());
                            }
                            // Executed counts one success for the file. A row error sends the flow
                            // to the catch, which counts one error instead.
                            _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Executed;
                            this.TotalSuccess += 1;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Also catches the column-index check, the count query and connection
                        // failures.
                        _RunScriptEventArgs.Message = ex.Message;
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Error;
                        this.TotalError += 1;
                    }
                    finally
                    {
                        OnRunScript(_RunScriptEventArgs);
                    }
                }

                /// <summary>
                /// Runs a text file one of three ways: line by line, split on a delimiter, or as a
                /// single command. Failures of single statements are gathered and raised once at
                /// the end, so one file counts at most one error.
                /// </summary>
                private void ExecuteScriptFromTextFile(RunScriptObject.ScriptFileObject ScriptFile)
                {
                    // Declared outside the try so the finally can clear it.
                    StringBuilder ExceptionMessages = new StringBuilder();
                    try
                    {
                        _RunScriptEventArgs.IsNewAction = true;
                        _RunScriptEventArgs.Action = String.Format("Loading Scripts in File '{0}'", ScriptFile.fileName);
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.InProgress;
                        OnRunScript(_RunScriptEventArgs);

                        // An execution type with no case runs nothing, and the file counts as
                        // executed.
                        switch (ScriptFile.Text_ScriptExecutionType)
                        {
                            case RunScriptObject.ScriptFileObject.eScriptExecutionType.LineByLine:
                                // The first pass only counts lines for the progress total.
                                using (System.IO.StreamReader txtFile = System.IO.File.OpenText(ScriptFile.FilePath))
                                {
                                    // Counting stops at the first blank line. The execution pass
                                    // reads to end of file, so lines after a blank one still run
                                    // but are left out of the total.
                                    while (clsGeneral.IsEmpty(clsGeneral.ToStringNew(txtFile.ReadLine()).Trim()) == false)
                                    {
                                        // A cancel during counting stops the count; execution
                                        // below checks the flag again.
                                        if (this.CancelOperation == true)
                                        {
                                            break;
                                        }
                                        this.TotalLines += 1;
                                        _RunScriptEventArgs.Message = String.Format("{0} Scripts Loaded", TotalLines);
                                        // A progress event for each counted line.
                                        OnRunScript(_RunScriptEventArgs);
                                    }
                                }

                                // Loading counts as one success for the file.
                                _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Successful;
                                this.TotalSuccess += 1;
                                OnRunScript(_RunScriptEventArgs);

                                _RunScriptEventArgs.IsNewAction = true;
                                _RunScriptEventArgs.Action = String.Format("Executing Scripts in File '{0}'", ScriptFile.fileName);
                                _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Computing;
                                OnRunScript(_RunScriptEventArgs);

                                // The second pass opens the file with read sharing so other
                                // readers are not blocked.
                                using (System.IO.FileStream _FileStream = System.IO.File.Open(ScriptFile.FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                                {
                                    using (System.IO.StreamReader txtFile = new System.IO.StreamReader(_FileStream))
                                    {
                                        // Counts the lines read, for the error message and the
                                        // percentage.
                                        int CurrentDelimeterCount = 0;
                                        while (txtFile.EndOfStream == false)
                                        {
                                            if (this.CancelOperation == true)
                                            {
                                                break;
                                            }
                                            // Every line is sent as read, blank lines included.
                                            string SQL = txtFile.ReadLine();

                                            try
                                            {
                                                // The statement goes through the shared command, so
                                                // it joins the run's transaction if there is one.
                                                if (_RunScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                                                {
                                                    _DbConnection._ORACLE._OracleCommand.CommandText = SQL;
                                                    _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                                }
                                                else
                                                {
                                                    _DbConnection._SQL._SqlCommand.CommandText = SQL;
                                                    _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                                }
                                                this.LinesExecuted += 1;
                                            }
                                            catch (Exception ex)
                                            {
                                                this.LinesInError += 1;
                                                ExceptionMessages.Append(String.Format("Error at Line '{0}'. \nDetails: {1}", CurrentDelimeterCount, ex.Message)).Append(Environment.NewLine).Append(Environment.NewLine);
                                            }
                                            finally
                                            {
                                                // Math.Max keeps the percentage at or below 100 when
                                                // lines after a blank line push the count past
                                                // TotalLines, and avoids dividing by zero when none
                                                // were counted.
                                                _RunScriptEventArgs.Success = String.Format("{0}% Complete", (++CurrentDelimeterCount * 100) / Math.Max(this.TotalLines, CurrentDelimeterCount));
                                                _RunScriptEventArgs.Message = String.Format("{0}/{1} Scripts Executed with {2} Lines in Error", this.LinesExecuted, this.TotalLines, this.LinesInError);
                                                OnRunScript(_RunScriptEventArgs);
                                            }
                                        }
                                    }
                                }
                                break;
                            case RunScriptObject.ScriptFileObject.eScriptExecutionType.UsingDelimeter:
                                // Opens the file with read sharing, then reads it whole before
                                // splitting.
                                using (System.IO.FileStream _FileStream = System.IO.File.Open(ScriptFile.FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                                {
                                    using (System.IO.StreamReader txtFile = new System.IO.StreamReader(_FileStream))
                                    {
                                        string[] commands;
                                        // A delimiter longer than one character goes to
                                        // SplitSqlStatements. Otherwise statements are split on a
                                        // ";" followed by CRLF, and that ";" is not part of each
                                        // command.
                                        if (ScriptFile.Text_Delimeter.Length > 1)
                                        {
                                            // The whole trimmed file goes to SplitSqlStatements
                                            // with the delimiter.
                                            commands = clsGeneral.SplitSqlStatements(txtFile.ReadToEnd().Trim(), ScriptFile.Text_Delimeter, true).ToArray();
                                        }
                                        else
                                        {
                                            // Regex.Split returns captured groups as pieces.
                                            // Example: "A;", line break, "B;", line break, "C"
                                            // splits into A, a line break, B, a line break and C,
                                            // so TotalLines is 5 for three statements.
                                            commands = Regex.Split(txtFile.ReadToEnd().Trim(), ";(\r\n)", RegexOptions.Multiline);
                                        }

                                        // The count includes the blank pieces produced by the
                                        // split.
                                        this.TotalLines = commands.Count();
                                        _RunScriptEventArgs.Message = String.Format("{0} Scripts Loaded", TotalLines);
                                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Successful;
                                        this.TotalSuccess += 1;
                                        OnRunScript(_RunScriptEventArgs);

                                        _RunScriptEventArgs.IsNewAction = true;
                                        _RunScriptEventArgs.Action = String.Format("Executing Scripts in File '{0}'", ScriptFile.fileName);
                                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Computing;
                                        OnRunScript(_RunScriptEventArgs);

                                        int CurrentDelimeterCount = 0;
                                        // Each piece is tried on its own, so one failure does not
                                        // stop the rest.
                                        foreach (string SQL in commands)
                                        {
                                            try
                                            {
                                                // Blank pieces are not sent but still count as
                                                // executed.
                                                if (!clsGeneral.IsEmpty(SQL.Trim()))
                                                {
                                                    // Breaking from inside the try still runs the
                                                    // finally, so one more progress event is raised.
                                                    if (this.CancelOperation == true)
                                                    {
                                                        break;
                                                    }

                                                    if (_RunScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                                                    {
                                                        _DbConnection._ORACLE._OracleCommand.CommandText = SQL;
                                                        _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                                    }
                                                    else
                                                    {
                                                        _DbConnection._SQL._SqlCommand.CommandText = SQL;
                                                        _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                                    }
                                                }
                                                // Blank pieces reach this line too and count as
                                                // executed.
                                                this.LinesExecuted++;
                                            }
                                            catch (Exception ex)
                                            {
                                                this.LinesInError++;
                                                // The message includes the failing SQL text and the
                                                // zero-based piece number.
                                                ExceptionMessages.Append(String.Format("Error at Delimter Count '{0}'. \nDetails: {1}\nSQL: {2}", CurrentDelimeterCount, ex.Message, SQL)).Append(Environment.NewLine).Append(Environment.NewLine);
                                            }
                                            finally
                                            {
                                                _RunScriptEventArgs.Message = String.Format("{0}/{1} Scripts Executed with {2} Lines in Error", this.LinesExecuted, this.TotalLines, this.LinesInError);
                                                // This runs only inside the loop, so TotalLines is
                                                // at least 1 here.
                                                _RunScriptEventArgs.Success = String.Format("{0}% Complete", (++CurrentDelimeterCount * 100) / this.TotalLines);
                                                OnRunScript(_RunScriptEventArgs);
                                            }
                                        }
                                    }
                                }
                                break;
                            case RunScriptObject.ScriptFileObject.eScriptExecutionType.None:
                                try
                                {
                                    // The whole file is one command, so the Error-at-Line-1
                                    // message always points at the file as a whole.
                                    this.TotalLines = 1;
                                    _RunScriptEventArgs.Message = String.Format("{0} Script Loaded", TotalLines);
                                    _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Successful;
                                    this.TotalSuccess += 1;
                                    OnRunScript(_RunScriptEventArgs);

                                    _RunScriptEventArgs.IsNewAction = true;
                                    _RunScriptEventArgs.Action = String.Format("Executing Script in File '{0}'", ScriptFile.fileName);
                                    _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.InProgress;
                                    OnRunScript(_RunScriptEventArgs);

                                    if (_RunScriptObject.ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                                    {
                                        // The file is read again here as one string and sent as
                                        // one command.
                                        _DbConnection._ORACLE._OracleCommand.CommandText = System.IO.File.ReadAllText(ScriptFile.FilePath);
                                        _DbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        _DbConnection._SQL._SqlCommand.CommandText = System.IO.File.ReadAllText(ScriptFile.FilePath);
                                        _DbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                    }
                                    // At most one statement runs in this mode.
                                    this.LinesExecuted += 1;
                                }
                                catch (Exception ex)
                                {
                                    // Wrapping rethrows to the outer catch, where the error is
                                    // counted.
                                    throw new Exception(String.Format("Error at Line 1. \nDetails: {0}", ex.Message));
                                }
                                finally
                                {
                                    // The finally reports even on failure, with 0 executed.
                                    _RunScriptEventArgs.Message = this.LinesExecuted + " Script Executed";
                                    _RunScriptEventArgs.Success = "100% Complete";
                                    OnRunScript(_RunScriptEventArgs);
                                }
                                break;
                        }

                        // Gathered statement errors become one exception for the file.
                        if (ExceptionMessages.Length > 0)
                        {
                            throw new Exception(ExceptionMessages.ToString());
                        }
                        // Executed counts one success for the file.
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Executed;
                        this.TotalSuccess += 1;
                        return;
                    }
                    catch (Exception ex)
                    {
                        // A failed file counts one more line in error on top of any counted per
                        // statement.
                        this.LinesInError += 1;
                        _RunScriptEventArgs.Message = ex.Message;
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Error;
                        this.TotalError += 1;
                    }
                    finally
                    {
                        // The buffer is cleared and released after the final event.
                        ExceptionMessages.Clear();
                        ExceptionMessages = null;
                        OnRunScript(_RunScriptEventArgs);
                    }
                }

                /// <summary>
                /// Runs each file in order and reports the step's own result. File errors are
                /// counted inside the file methods, so this catch mostly sees the cancel throw.
                /// </summary>
                private void RunScripts()
                {
                    try
                    {
                        // Announces the execution step before any file runs.
                        _RunScriptEventArgs.Action = "Script Execution Process initialized";
                        _RunScriptEventArgs.IsNewAction = true;
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Successful;
                        OnRunScript(_RunScriptEventArgs);
                        this.TotalSuccess += 1;

                        //Loop Through the Collection of File and Execute the Scripts
                        foreach (RunScriptObject.ScriptFileObject _SingleScriptFile in _RunScriptObject.scriptFileObjects)
                        {
                            // A cancel stops before the next file.
                            if (this.CancelOperation == true)
                            {
                                break;
                            }

                            // The line counters are per file, so progress restarts for every file.
                            // Files that no longer exist are skipped silently.
                            this.TotalLines = 0;
                            this.LinesExecuted = 0;
                            this.LinesInError = 0;

                            // Only existing files run. A missing file raises no event and counts
                            // nothing.
                            if (System.IO.File.Exists(_SingleScriptFile.FilePath))
                            {
                                // fileType comes from FilePath's extension, set when FilePath was
                                // assigned.
                                switch (_SingleScriptFile.fileType)
                                {
                                    case RunScriptObject.ScriptFileObject.eFileType.Excel:
                                        ExecuteScriptFromExcel(_SingleScriptFile);
                                        break;
                                    case RunScriptObject.ScriptFileObject.eFileType.Text:
                                        ExecuteScriptFromTextFile(_SingleScriptFile);
                                        break;
                                }
                            }
                        }

                        // Cancelling is reported as an error of this step, which makes the
                        // completed status depend on the cancel flag.
                        if (this.CancelOperation == true)
                        {
                            throw new Exception("Operation Cancelled");
                        }

                        // Reached only without a cancel; reports the step as completed.
                        _RunScriptEventArgs.IsNewAction = true;
                        _RunScriptEventArgs.Action = "Script Execution Process Completed";
                        _RunScriptEventArgs.Message = String.Empty;
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Successful;
                        this.TotalSuccess += 1;
                    }
                    catch (Exception ex)
                    {
                        // The cancel throw lands here and counts one error for this step.
                        this.TotalError += 1;
                        _RunScriptEventArgs.Message = ex.Message;
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Error;
                    }
                    finally
                    {
                        OnRunScript(_RunScriptEventArgs);
                    }
                }

                #endregion
                #region "Task 5: Finalise Script Generator Process"

                /// <summary>
                /// Settles the transaction, disposes the connection and clears _DbConnection. It
                /// runs as the last task, and again from PerformRunScript's finally after a cancel.
                /// </summary>
                private void FinaliseRunScript()
                {
                    try
                    {
                        // Announced before the transaction is settled.
                        _RunScriptEventArgs.Action = getAction(eDataFlowTask.FinaliseRunScriptProcess);
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.InProgress;
                        OnRunScript(_RunScriptEventArgs);

                        //Check if Execute In Transaction was set and afterwards commit or rollback transaction
                        try
                        {
                            // Finalising clears the line counters. Commit happens only when no
                            // error was recorded in the whole run; otherwise the catch rolls back.
                            this.TotalLines = 0;
                            this.LinesExecuted = 0;
                            this.LinesInError = 0;
                            // Without a transaction there is nothing to commit; each statement
                            // already took effect when it ran.
                            if (this._RunScriptObject.ExecuteInTransaction == true)
                            {
                                // Any error recorded in the run sends the flow to the rollback
                                // below.
                                if (this.TotalError > 0)
                                {
                                    throw new Exception("Error Occurred in executing the Scripts.");
                                }

                                if (this._RunScriptObject.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                {
                                    if (_DbConnection._SQL != null && _DbConnection._SQL._SqlTransaction != null)
                                    {
                                        _DbConnection._SQL._SqlTransaction.Commit();
                                    }
                                }
                                else
                                {
                                    if (_DbConnection._ORACLE != null && _DbConnection._ORACLE._OracleTransaction != null)
                                    {
                                        _DbConnection._ORACLE._OracleTransaction.Commit();
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // An earlier error keeps its own message. A failed commit with no
                            // prior error adds one.
                            if (this.TotalError == 0)
                            {
                                this.TotalError += 1;
                                _RunScriptEventArgs.Message = "Transaction could not be committed.";
                            }
                            // A rollback failure propagates to the outer catch, which disposes the
                            // connection.
                            if (this._RunScriptObject.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                            {
                                if (_DbConnection._SQL != null && _DbConnection._SQL._SqlTransaction != null)
                                {
                                    _DbConnection._SQL._SqlTransaction.Rollback();
                                }
                            }
                            else
                            {
                                if (_DbConnection._ORACLE != null && _DbConnection._ORACLE._OracleTransaction != null)
                                {
                                    _DbConnection._ORACLE._OracleTransaction.Rollback();
                                }
                            }
                        }

                        // There is no output-mode check, since a run always creates a connection.
                        // If InitializeRunScript failed, the null members here throw and the catch
                        // counts the error.
                        if (this._RunScriptObject.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            if (_DbConnection._SQL._SqlConnection.State == ConnectionState.Open)
                            {
                                _DbConnection._SQL._SqlConnection.Close();
                            }
                            _DbConnection._SQL._SqlConnection.Dispose();
                            _DbConnection._SQL._SqlCommand = null;
                            _DbConnection._SQL = null;
                        }
                        else
                        {
                            if (_DbConnection._ORACLE._OracleConnection.State == ConnectionState.Open)
                            {
                                _DbConnection._ORACLE._OracleConnection.Close();
                            }
                            _DbConnection._ORACLE._OracleConnection.Dispose();
                            _DbConnection._ORACLE._OracleCommand = null;
                            _DbConnection._ORACLE = null;
                        }
                        // Clearing this ends the run's use of the connection objects.
                        _DbConnection = null;

                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Successful;
                        this.TotalSuccess += 1;
                    }
                    catch (Exception ex)
                    {
                        // A failure part-way still disposes whichever connection exists.
                        this.TotalError += 1;
                        _RunScriptEventArgs.Message = ex.Message;
                        _RunScriptEventArgs.Status = RunScriptEventArgs.ProgressStatus.Error;
                        if (_DbConnection != null && _DbConnection._SQL != null && _DbConnection._SQL._SqlConnection != null)
                        {
                            _DbConnection._SQL._SqlConnection.Dispose();
                        }
                        if (_DbConnection != null && _DbConnection._ORACLE != null && _DbConnection._ORACLE._OracleConnection != null)
                        {
                            _DbConnection._ORACLE._OracleConnection.Dispose();
                        }
                    }
                    finally
                    {
                        // Raises the final step's status and message.
                        OnRunScript(_RunScriptEventArgs);
                    }
                }

                #endregion

                #region "Get Action Description"

                /// <summary>
                /// Besides returning the label, it sets IsNewAction on the shared args.
                /// </summary>
                private string getAction(eDataFlowTask m_DataFlowTask)
                {
                    this._RunScriptEventArgs.IsNewAction = true;
                    switch (m_DataFlowTask)
                    {
                        case eDataFlowTask.InitializeRunScript:
                            return "Initializing Run Script Process";
                        case eDataFlowTask.SetDatabaseConnection:
                            return "Setting Database Connection";
                        case eDataFlowTask.ValidateConnection:
                            return "Validating";
                        case eDataFlowTask.ExecuteScriptsInFiles:
                            return "Executing Scripts in Files";
                        case eDataFlowTask.FinaliseRunScriptProcess:
                            return "Finalizing Run Script Process";
                        default:
                            return String.Empty;
                    }
                }

                #endregion
                #endregion

                #region "RunScript Progress Event Class"

                /// <summary>
                /// Same shape as the generation progress args, with Executed in place of Generated.
                /// </summary>
                public class RunScriptEventArgs : EventArgs
                {
                    #region "Local Variables & Enums"

                    /// <summary>
                    /// Computing marks the start of execution for a file; Executed marks a file
                    /// done.
                    /// </summary>
                    public enum ProgressStatus { None, InProgress, Successful, Error, Warning, Computing, Executed }

                    private bool m_IsNewAction = false;
                    private ProgressStatus m_Status = ProgressStatus.None;

                    private string m_Action = String.Empty;
                    private string m_Success = String.Empty;
                    private string m_Message = String.Empty;

                    #endregion

                    #region "Constructor"
                    /// <summary>
                    /// Constructor.
                    /// </summary>
                    public RunScriptEventArgs()
                    {
                    }

                    /// <summary>
                    /// Constructor.
                    /// </summary>
                    /// <param name="Action"></param>
                    /// <param name="Success"></param>
                    /// <param name="Message"></param>
                    /// <param name="IsNewaction"></param>
                    public RunScriptEventArgs(string Action, string Success, string Message, bool IsNewaction, ProgressStatus Status)
                    {
                        // Sets the fields directly, so Success is taken as given and not derived
                        // from Status.
                        m_Action = Action;
                        m_Success = Success;
                        m_Message = Message;
                        m_IsNewAction = IsNewaction;
                        m_Status = Status;
                    }

                    #endregion

                    #region "Properties and Clear"
                    public string Action
                    {
                        get
                        {
                            return m_Action;
                        }
                        set
                        {
                            m_Action = value;
                        }
                    }

                    /// <summary>
                    /// Carries the percentage text during execution; the next Status assignment
                    /// overwrites it.
                    /// </summary>
                    public string Success
                    {
                        get
                        {
                            return m_Success;
                        }
                        set
                        {
                            m_Success = value;
                        }
                    }

                    public string Message
                    {
                        get
                        {
                            return m_Message;
                        }
                        set
                        {
                            m_Message = value;
                        }
                    }

                    /// <summary>
                    /// True when a step or file phase starts.
                    /// </summary>
                    public bool IsNewAction
                    {
                        get
                        {
                            return m_IsNewAction;
                        }
                        set
                        {
                            m_IsNewAction = value;
                        }
                    }

                    /// <summary>
                    /// Read by listeners to tell errors from progress.
                    /// </summary>
                    public ProgressStatus Status
                    {
                        get
                        {
                            return m_Status;
                        }
                        // Setting Status also overwrites Success with its matching label.
                        // Computing is shown as Warning, and None leaves Success unchanged.
                        set
                        {
                            m_Status = value;
                            switch (m_Status)
                            {
                                case ProgressStatus.Error:
                                    m_Success = "Error";
                                    break;
                                case ProgressStatus.InProgress:
                                    m_Success = "In progress";
                                    break;
                                case ProgressStatus.Successful:
                                case ProgressStatus.Executed:
                                    m_Success = "Success";
                                    break;
                                case ProgressStatus.Warning:
                                case ProgressStatus.Computing:
                                    m_Success = "Warning";
                                    break;
                            }
                        }
                    }

                    /// <summary>
                    /// Restores the same defaults as the parameterless constructor.
                    /// </summary>
                    public void Clear()
                    {
                        m_Action = String.Empty;
                        m_Success = String.Empty;
                        m_Message = String.Empty;
                        m_IsNewAction = false;
                        m_Status = ProgressStatus.None;
                    }

                    #endregion
                }

                /// <summary>
                /// Final result of a run, built once in PerformRunScript.
                /// </summary>
                public class RunScriptCompletedEventArgs : EventArgs
                {
                    #region "Local Variables and Enums"

                    /// <summary>
                    /// CompletedWithErrors covers both errors and warnings.
                    /// </summary>
                    public enum eOverallProgressStatus { OperationCancelled, CompletedSuccessfully, CompletedWithErrors }

                    #endregion

                    #region "Constructor"
                    /// <summary>
                    /// Constructor
                    /// </summary>
                    public RunScriptCompletedEventArgs()
                    {
                    }

                    #endregion

                    #region "Properties"
                    private string m_Action = String.Empty;
                    public string Action
                    {
                        get
                        {
                            return m_Action;
                        }
                        set
                        {
                            m_Action = value;
                        }
                    }

                    /// <summary>
                    /// Read-only; only the Status setter fills it.
                    /// </summary>
                    private string m_Success = String.Empty;
                    public string Success
                    {
                        get
                        {
                            return m_Success;
                        }
                    }

                    /// <summary>
                    /// The field starts at CompletedSuccessfully without going through the setter,
                    /// so Success stays empty until Status is assigned.
                    /// </summary>
                    private eOverallProgressStatus m_Status = eOverallProgressStatus.CompletedSuccessfully;
                    public eOverallProgressStatus Status
                    {
                        get
                        {
                            return m_Status;
                        }
                        set
                        {
                            m_Status = value;
                            switch (m_Status)
                            {
                                case eOverallProgressStatus.OperationCancelled:
                                    m_Success = String.Empty;
                                    break;
                                case eOverallProgressStatus.CompletedSuccessfully:
                                    m_Success = "Completed Successfully";
                                    break;
                                case eOverallProgressStatus.CompletedWithErrors:
                                    m_Success = "Completed with Error";
                                    break;
                            }
                        }
                    }

                    #endregion
                }

                #endregion

                #region "DBConnections and Table Type Class"

                /// <summary>
                /// Connection holder nested in RunScriptProcess. Only the member matching
                /// ConnectionType is created.
                /// </summary>
                public class DatabaseConnections
                {
                    #region "Properties"

                    public SQL _SQL { get; set; }
                    public ORACLE _ORACLE { get; set; }

                    #endregion
                    #region "DBConnections"

                    /// <summary>
                    /// Connection, command and transaction for SQL Server. The single command
                    /// carries the transaction for every statement.
                    /// </summary>
                    public class SQL
                    {
                        public SqlConnection _SqlConnection { get; set; }

                        public SqlCommand _SqlCommand { get; set; }

                        public SqlDataReader _SqlDataReader { get; set; }

                        public SqlTransaction _SqlTransaction { get; set; }
                    }

                    public class ORACLE
                    {
                        public OracleConnection _OracleConnection { get; set; }

                        public OracleCommand _OracleCommand { get; set; }

                        public OracleDataReader _OracleDataReader { get; set; }

                        public OracleTransaction _OracleTransaction { get; set; }
                    }

                    #endregion
                }

                #endregion
            }
        }
    }
}
