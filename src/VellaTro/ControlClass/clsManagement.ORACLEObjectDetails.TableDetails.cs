/*
 * Holds Oracle table metadata as display objects for a property grid: table-wide settings,
 * per-column details, primary key, foreign key and other constraints, and index settings. Each
 * class is a flat set of string properties tagged with ReadOnly, Category, DisplayName and
 * sometimes Description. The grid uses these tags to list the values read-only, grouped and
 * labelled, while code fills them through the public setters. The classes share no state and do
 * not call each other, so each instance stands alone. Four setters reshape their input as it is
 * assigned: three turn a one-letter constraint code into a word, and one appends a byte unit. What
 * is read back can therefore differ from what was written.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Security;
using System.Windows.Forms;
using System.ComponentModel;
using Oracle.ManagedDataAccess.Client;

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        public partial class DBObjectDetails
        {
            public partial class ORACLEObjectDetails
            {
                public partial class TableDetails
                {
                    /// <summary>
                    /// Table-level metadata shown in a property grid. ReadOnly(true) stops the grid
                    /// from editing a value, and Category decides the group each entry appears
                    /// under. The setters stay public so the values can be filled in from code.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("Row Count"), Description("The number of rows in the table")]
                    public String NUM_ROWS { get; set; }

                    /// <summary>
                    /// Kept as a string like every value here, so the grid shows whatever text the
                    /// caller wrote. The label is singular even though the value is a count.
                    /// </summary>
                    [ReadOnly(true), Category("Storage"), DisplayName("Used Block"), Description("The number of used blocks in the table")]
                    public String BLOCKS { get; set; }

                    /// <summary>
                    /// Sits in the Storage group next to the used block count. Both are strings, so
                    /// the grid cannot add or compare them.
                    /// </summary>
                    [ReadOnly(true), Category("Storage"), DisplayName("Empty Blocks"), Description("The number of empty (never used) blocks in the table")]
                    public String EMPTY_BLOCKS { get; set; }

                    /// <summary>
                    /// The value carries no unit of its own, so any unit must be part of the text
                    /// the caller assigns.
                    /// </summary>
                    [ReadOnly(true), Category("Storage"), DisplayName("Average Free Space"), Description("The average available free space in the table")]
                    public String AVG_SPACE { get; set; }

                    /// <summary>
                    /// The on-screen label is Row Chained Count, so searching the code for that
                    /// text finds the attribute, not the property name.
                    /// </summary>
                    [ReadOnly(true), Category("Storage"), DisplayName("Row Chained Count"), Description("The number of chained rows in the table")]
                    public String CHAIN_CNT { get; set; }

                    /// <summary>
                    /// Like the other storage figures, this is plain text shown exactly as
                    /// assigned.
                    /// </summary>
                    [ReadOnly(true), Category("Storage"), DisplayName("Average Row Length"), Description("The average row length,including row overhead")]
                    public String AVG_ROW_LEN { get; set; }
                    
                    /// <summary>
                    /// The label is shortened, and the Description attribute supplies the longer
                    /// help text.
                    /// </summary>
                    [ReadOnly(true), Category("Storage"), DisplayName("Avg Space Freelist Blocks"), Description("The average freespace of all blocks on a freelist")]
                    public String AVG_SPACE_FREELIST_BLOCKS { get; set; }
                    
                    /// <summary>
                    /// Paired with the average freelist space above, but the two are filled
                    /// separately and nothing in this class relates them.
                    /// </summary>
                    [ReadOnly(true), Category("Storage"), DisplayName("Freelist Blocks"), Description("The number of blocks on the freelist")]
                    public String NUM_FREELIST_BLOCKS { get; set; }

                    /// <summary>
                    /// Opens the General group. Entries are grouped by their Category text, so a
                    /// spelling change here moves the entry into a group of its own.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Degree"), Description("The number of threads per instance for scanning the table")]
                    public String DEGREE { get; set; }

                    /// <summary>
                    /// Stored as text, so a number and a word both fit, since the auto-property
                    /// does no parsing.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Instances"), Description("The number of instances across which the table is to be scanned")]
                    public String INSTANCES { get; set; }

                    /// <summary>
                    /// The description asks a yes-or-no question, but the type allows any text and
                    /// the grid shows it as given.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Cache"), Description("Whether the table is to be cached in the buffer cache")]
                    public String CACHE { get; set; }

                    /// <summary>
                    /// Enabled or disabled arrives as text and is shown unchanged; the property
                    /// does not turn it into a flag.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Table Lock"), Description("Whether table locking is enabled or disabled")]
                    public String TABLE_LOCK { get; set; }

                    /// <summary>
                    /// Shares the Description group with the row count. As a string, the date keeps
                    /// whatever format the caller used.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("Last Analyzed"), Description("The date of the most recent time this table was analyzed")]
                    public String LAST_ANALYZED { get; set; }

                    /// <summary>
                    /// Placed under Storage even though it is a yes-or-no question. Moving it to
                    /// another group means changing only the Category text.
                    /// </summary>
                    [ReadOnly(true), Category("Storage"), DisplayName("Partitioned"), Description("Is this table partitioned?")]
                    public String PARTITIONED { get; set; }

                    /// <summary>
                    /// The Misc group collects this flag together with the duration entry further
                    /// down.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Temporary"), Description("Can the current session only see data that it place in this object itself?")]
                    public String TEMPORARY { get; set; }

                    /// <summary>
                    /// Shown under Misc, and its Description text becomes the help text in the grid
                    /// exactly as written.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Secondary"), Description("Is this table object created as part of icreate for domain indexes?")]
                    public String SECONDARY { get; set; }

                    /// <summary>
                    /// A General entry that, like the other flags, is a plain string with no fixed
                    /// set of values.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Nested table"), Description("Is the table a nested table?")]
                    public String NESTED { get; set; }

                    /// <summary>
                    /// Holds the buffer pool name as text, with no check against a list of pools.
                    /// </summary>
                    [ReadOnly(true), Category("Storage"), DisplayName("Buffer Pool"), Description("The default buffer pool to be used for table blocks")]
                    public String BUFFER_POOL { get; set; }
                    
                    /// <summary>
                    /// Sits in Storage alongside the partitioned flag, which it relates to per its
                    /// description.
                    /// </summary>
                    [ReadOnly(true), Category("Storage"), DisplayName("Row Movement"), Description("Whether partitioned row movement is enabled or disabled")]
                    public String ROW_MOVEMENT { get; set; }

                    /// <summary>
                    /// Opens the Statistics group of this class, which holds only this entry and
                    /// the user statistics entry.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("Global Statistics"), Description("Are the statistics calculated without merging underlying partitions?")]
                    public String GLOBAL_STATS { get; set; }

                    /// <summary>
                    /// Second and last member of the Statistics group in this class.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("User Statistics"), Description("Were the statistics entered directly by the user?")]
                    public String USER_STATS { get; set; }

                    /// <summary>
                    /// An unset property is null until a caller assigns it, so a non-temporary
                    /// table can be left with no value here.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Duration"), Description("If temporary table,then duration is sys$session or sys$transaction else NULL")]
                    public String DURATION { get; set; }

                    /// <summary>
                    /// Another enabled-or-disabled setting kept as free text in the Storage group.
                    /// </summary>
                    [ReadOnly(true), Category("Storage"), DisplayName("Skip Corrupt"), Description("Whether skip corrupt blocks is enabled or disabled")]
                    public String SKIP_CORRUPT { get; set; }

                    /// <summary>
                    /// Carried as text only; this class displays the setting and never acts on it.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Monitoring"), Description("Should we keep track of the amount of modification?")]
                    public String MONITORING { get; set; }

                    /// <summary>
                    /// Accepts null or empty alike when there is no cluster to name.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Cluster Owner"), Description("Owner of the cluster,if any,to which the table belongs")]
                    public String CLUSTER_OWNER { get; set; }

                    /// <summary>
                    /// Despite the yes-or-no wording of its description, it holds any string.
                    /// </summary>
                    [ReadOnly(true), Category("Storage"), DisplayName("Dependencies"), Description("Should we keep track of row level dependencies?")]
                    public String DEPENDENCIES { get; set; }

                    /// <summary>
                    /// No Description is given, so the help pane of the grid stays empty for this
                    /// entry.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Generated")]
                    public String GENERATED { get; set; }

                    /// <summary>
                    /// Like the Generated entry above, it has no Description, and its label matches
                    /// the property name apart from case.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Timestamp")]
                    public String TIMESTAMP { get; set; }
                }

                /// <summary>
                /// Column metadata for one table column, shown in a property grid. Every value is
                /// held as a string, so numbers and dates appear exactly as they were written into
                /// the property.
                /// </summary>
                public class ColumnDetails
                {
                    /// <summary>
                    /// Strings keep the column order as text, so sorting by this value in the grid
                    /// is lexical and "10" comes before "2".
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Column ID")]
                    public String COLUMN_ID { get; set; }

                    /// <summary>
                    /// The name shown for the column. Nothing in this class ties it to the Table
                    /// Name entry below.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Column Name")]
                    public String COLUMN_NAME { get; set; }

                    /// <summary>
                    /// Repeats the owning table's name on each column object, so a column can be
                    /// shown without its table object.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Table Name")]
                    public String TABLE_NAME { get; set; }

                    /// <summary>
                    /// Default Length sits beside Data Default in General. Both are strings, so the
                    /// length is not treated as a number.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Default Length")]
                    public String DEFAULT_LENGTH { get; set; }

                    /// <summary>
                    /// Holds the default expression as plain text, shown read-only exactly as
                    /// stored.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Data Default")]
                    public String DATA_DEFAULT { get; set; }

                    /// <summary>
                    /// Opens the Statistics group. Counts stay as strings, so the grid applies no
                    /// numeric formatting to them.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("Number of Distinct Values")]
                    public String NUM_DISTINCT { get; set; }

                    /// <summary>
                    /// Low and high values are shown as whatever text the caller supplies; this
                    /// class does not convert them.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("Low Value")]
                    public String LOW_VALUE { get; set; }

                    /// <summary>
                    /// Paired with Low Value. Nothing here checks that the high value is not below
                    /// the low one.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("High Value")]
                    public String HIGH_VALUE { get; set; }

                    /// <summary>
                    /// The density is text, so its decimal format is set by whoever assigns it.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("Column Density")]
                    public String DENSITY { get; set; }

                    /// <summary>
                    /// A count of nulls held as a string, like the distinct count.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("Number of NULLS")]
                    public String NUM_NULLS { get; set; }

                    /// <summary>
                    /// Filed under General here, whereas the table-level entry of the same name is
                    /// in the Description group.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Last Analyzed")]
                    public String LAST_ANALYZED { get; set; }

                    /// <summary>
                    /// A Misc entry that stays null when the caller supplies nothing.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Characterset Name")]
                    public String CHARACTER_SET_NAME { get; set; }

                    /// <summary>
                    /// The declared length is text. The Max Length of Characters entry in
                    /// Statistics is a separate value.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Declaration Character Length")]
                    public String CHAR_COL_DECL_LENGTH { get; set; }

                    /// <summary>
                    /// Same label as the table-level entry, but grouped with the column statistics.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("Global Statistics")]
                    public String GLOBAL_STATS { get; set; }

                    /// <summary>
                    /// Last of the plain statistics entries before the average length, which is the
                    /// only column entry with its own setter logic.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("User Statistics")]
                    public String USER_STATS { get; set; }

                    /// <summary>
                    /// The getter returns the value with the unit already attached. For example,
                    /// setting "12" stores "12 Bytes", and assigning that result back stores "12
                    /// Bytes Bytes".
                    /// </summary>
                    String _AVG_COL_LEN;
                    /// <summary>
                    /// The attributes apply to the property, not the field, so the grid reads the
                    /// suffixed text through the getter.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("Average Column Length")]
                    public String AVG_COL_LEN
                    {
                        // Returns the stored text with no further change, because the suffix was
                        // added at set time.
                        get
                        {
                            // Null before any assignment, because the field has no initialiser.
                            return _AVG_COL_LEN;
                        }
                        // Runs the suffix logic on every assignment, including any made by code
                        // that copies values between objects.
                        set
                        {
                            // The raw value is stored first, so the empty check below looks at the
                            // input as given.
                            _AVG_COL_LEN = value;

                            // An empty string is kept as it is, so a column with no statistics
                            // shows a blank cell rather than a bare " Bytes".
                            if (_AVG_COL_LEN != String.Empty)
                            {
                                // A null input also reaches this line, since null differs from
                                // String.Empty, and concatenating null with the suffix yields "
                                // Bytes". Whitespace passes too, so " " becomes "  Bytes".
                                _AVG_COL_LEN += " Bytes";
                            }
                        }
                    }

                    /// <summary>
                    /// Held in Statistics with no unit suffix, unlike the average length above.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("Max Length of Characters")]
                    public String CHAR_LENGTH { get; set; }

                    /// <summary>
                    /// The label starts in lowercase and is shown as written, because DisplayName
                    /// text is used verbatim.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("column data in 8.0 image format")]
                    public String V80_FMT_IMAGE { get; set; }

                    /// <summary>
                    /// A Misc flag kept as text.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Column Data Upgraded")]
                    public String DATA_UPGRADED { get; set; }

                    /// <summary>
                    /// The hidden and virtual flags sit in General next to the column name.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Hidden Column")]
                    public String HIDDEN_COLUMN { get; set; }

                    /// <summary>
                    /// A plain string, so whatever text marks a virtual column is shown unchanged.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Virtual Column")]
                    public String VIRTUAL_COLUMN { get; set; }

                    /// <summary>
                    /// Segment and internal IDs are strings, like Column ID, so they sort as text.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Segment Column ID")]
                    public String SEGMENT_COLUMN_ID { get; set; }

                    /// <summary>
                    /// Last entry of the Misc group for columns.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Internal Column ID")]
                    public String INTERNAL_COLUMN_ID { get; set; }
                }

                /// <summary>
                /// Foreign key constraint metadata. The source and reference tables and columns are
                /// grouped under one category, so the grid shows both sides of the relationship
                /// together.
                /// </summary>
                public class TableForeignKeysDetails
                {
                    /// <summary>
                    /// The owner, name, type and last-change entries together form the Identity
                    /// group.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Owner")]
                    public String OWNER { get; set; }

                    /// <summary>
                    /// The grid shows the DisplayName text, not the property name, as the label.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Constraint Name")]
                    public String CONSTRAINT_NAME { get; set; }

                    /// <summary>
                    /// The backing field holds the translated name, not the raw code.
                    /// </summary>
                    string _Constraint_Type;
                    /// <summary>
                    /// The grid reads through this getter, so it shows the translated word. The raw
                    /// code cannot be recovered from the object once it has been set.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Constraint Type")]
                    public String CONSTRAINT_TYPE 
                    {
                        // No translation happens here; the getter only reads the field.
                        get
                        {
                            // Null until the setter has run.
                            return _Constraint_Type;
                        }
                        // Assigning null leaves the field null, since null never equals "R".
                        set
                        {
                            // Stored before the comparison, so the value is already in place if
                            // the check does not match.
                            _Constraint_Type = value;

                            // The code is mapped to a readable name when it is set, so the getter
                            // never returns the raw "R". The comparison is exact and
                            // case-sensitive. Any other value, including one that was already
                            // translated, is stored unchanged.
                            if (_Constraint_Type == "R")
                                _Constraint_Type =  "FOREIGN KEY";
                        }
                    }

                    /// <summary>
                    /// Has its own DELETE Specifications group, a category name shared with the
                    /// primary key class.
                    /// </summary>
                    [ReadOnly(true), Category("DELETE Specifications"), DisplayName("Delete Rule")]
                    public String DELETE_RULE { get; set; }

                    /// <summary>
                    /// Status text shown as given, in General with the other constraint flags.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Status")]
                    public String STATUS { get; set; }

                    /// <summary>
                    /// Deferrable and Deferred are separate strings, and this class does not check
                    /// that they agree.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Deferrable")]
                    public String DEFERRABLE { get; set; }

                    /// <summary>
                    /// Shown next to Deferrable in General.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Deferred")]
                    public String DEFERRED { get; set; }

                    /// <summary>
                    /// The validated state as free text.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Validated")]
                    public String VALIDATED { get; set; }

                    /// <summary>
                    /// Same label as the table-level Generated, but here grouped in General.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Generated")]
                    public String GENERATED { get; set; }

                    /// <summary>
                    /// A flag held as text only.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Bad")]
                    public String BAD { get; set; }

                    /// <summary>
                    /// A flag held as text only.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Rely")]
                    public String RELY { get; set; }

                    /// <summary>
                    /// The property is LAST_CHANGE but the label reads Last Changed. It belongs to
                    /// Identity, not General.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Last Changed")]
                    public String LAST_CHANGE { get; set; }

                    /// <summary>
                    /// An invalid flag shown in General.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Invalid")]
                    public String INVALID { get; set; }

                    /// <summary>
                    /// Closes the General group. The next four entries describe the two sides of
                    /// the key.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("View Related")]
                    public String VIEW_RELATED { get; set; }

                    /// <summary>
                    /// The source side: the table that holds the foreign key.
                    /// </summary>
                    [ReadOnly(true), Category("Tables and Columns Specifications"), DisplayName("Foreign Key Base Table")]
                    public String SOURCE_TABLE { get; set; }

                    /// <summary>
                    /// A single string holds the foreign key columns, so a multi-column key must be
                    /// joined into it by whoever sets it.
                    /// </summary>
                    [ReadOnly(true), Category("Tables and Columns Specifications"), DisplayName("Foreign Key Columns")]
                    public String SOURCE_COLUMN { get; set; }

                    /// <summary>
                    /// The reference side, shown in the same group as the source table.
                    /// </summary>
                    [ReadOnly(true), Category("Tables and Columns Specifications"), DisplayName("Primary Key Base Table")]
                    public String REFERENCE_TABLE { get; set; }

                    /// <summary>
                    /// The grid label comes from DisplayName, so this entry is labelled by that
                    /// text rather than by the property name.
                    /// </summary>
                    [ReadOnly(true), Category("Tables and Columns Specifications"), DisplayName("Primary Key Columns")]
                    public String REFERENCE_COLUMN { get; set; }
                }

                /// <summary>
                /// Primary key constraint metadata, including the index that enforces it. Every
                /// entry is marked read-only, so the grid never offers editing even though the
                /// setters are public.
                /// </summary>
                public class TablePrimaryKeyDetails
                {
                    /// <summary>
                    /// In this class the Identity group also takes the table, columns and
                    /// last-change entries.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Owner")]
                    public String OWNER { get; set; }

                    /// <summary>
                    /// The grid shows the DisplayName text, not the property name, as the label.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Constraint Name")]
                    public String CONSTRAINT_NAME { get; set; }

                    /// <summary>
                    /// The backing field holds the translated name, not the raw code.
                    /// </summary>
                    string _Constraint_Type;
                    /// <summary>
                    /// As in the foreign key class, the grid shows the word the setter produced,
                    /// not the code passed in.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Constraint Type")]
                    public String CONSTRAINT_TYPE 
                    {
                        // A plain read of the already translated field.
                        get
                        {
                            // Null until set.
                            return _Constraint_Type;
                        }
                        // A null input stays null, because only the exact code is rewritten.
                        set
                        {
                            // Stored first, then possibly overwritten by the check below.
                            _Constraint_Type = value;

                            // The code is mapped when it is set, so the getter returns "PRIMARY
                            // KEY" instead of "P". Only an exact uppercase "P" is mapped. Other
                            // values are kept as given, so a second assignment of the translated
                            // text does not change it again.
                            if (_Constraint_Type == "P")
                                _Constraint_Type = "PRIMARY KEY";
                        }
                    }
                    
                    /// <summary>
                    /// The table name sits in Identity here, while the index class below puts it in
                    /// General.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Table Name")]
                    public String TABLE_NAME { get; set; }

                    /// <summary>
                    /// Labelled Columns though the property is COLUMN_NAME. A key over several
                    /// columns fits only as one joined string.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Columns")]
                    public String COLUMN_NAME { get; set; }

                    /// <summary>
                    /// Shares the DELETE Specifications group name with the foreign key class.
                    /// </summary>
                    [ReadOnly(true), Category("DELETE Specifications"), DisplayName("Delete Rule")]
                    public String DELETE_RULE { get; set; }

                    /// <summary>
                    /// Status text, shown as given.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Status")]
                    public String STATUS { get; set; }

                    /// <summary>
                    /// The deferrable flag as text.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Deferrable")]
                    public String DEFERRABLE { get; set; }

                    /// <summary>
                    /// The deferred flag as text.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Deferred")]
                    public String DEFERRED { get; set; }

                    /// <summary>
                    /// The validated flag as text.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Validated")]
                    public String VALIDATED { get; set; }

                    /// <summary>
                    /// The generated flag as text.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Generated")]
                    public String GENERATED { get; set; }

                    /// <summary>
                    /// A flag held as text only.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Bad")]
                    public String BAD { get; set; }

                    /// <summary>
                    /// A flag held as text only.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Rely")]
                    public String RELY { get; set; }

                    /// <summary>
                    /// Labelled Last Changed and grouped in Identity.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Last Changed")]
                    public String LAST_CHANGE { get; set; }

                    /// <summary>
                    /// The Index group appears only in this class. It holds the owner and name of
                    /// the index that backs the key.
                    /// </summary>
                    [ReadOnly(true), Category("Index"), DisplayName("Index Owner")]
                    public String INDEX_OWNER { get; set; }

                    /// <summary>
                    /// The index name is kept as text, and nothing here links it to a
                    /// TableIndexDetails object.
                    /// </summary>
                    [ReadOnly(true), Category("Index"), DisplayName("Index Name")]
                    public String INDEX_NAME { get; set; }

                    /// <summary>
                    /// An invalid flag in General.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Invalid")]
                    public String INVALID { get; set; }

                    /// <summary>
                    /// Last entry. This class has no source or reference entries, unlike the
                    /// foreign key class.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("View Related")]
                    public String VIEW_RELATED { get; set; }
                }

                /// <summary>
                /// Metadata for constraints that are neither primary nor foreign keys. The search
                /// condition property carries the check expression when there is one.
                /// </summary>
                public class TableOtherConstraintDetails
                {
                    /// <summary>
                    /// The Identity group here holds the owner, name, type, table, columns, search
                    /// condition and last change.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Owner")]
                    public String OWNER { get; set; }

                    /// <summary>
                    /// The constraint name shown as given.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Constraint Name")]
                    public String CONSTRAINT_NAME { get; set; }

                    /// <summary>
                    /// The backing field holds the translated name whenever the code was
                    /// recognised, and the raw code otherwise.
                    /// </summary>
                    string _Constraint_Type;
                    /// <summary>
                    /// Reading returns the mapped word. For example, setting "U" reads back
                    /// "UNIQUE", while setting "X" reads back "X".
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Constraint Type")]
                    public String CONSTRAINT_TYPE 
                    {
                        // A plain read of the stored field.
                        get
                        {
                            // Null until set.
                            return _Constraint_Type;
                        }
                        // A null input matches none of the branches and stays null.
                        set
                        {
                            // Stored first, so an unknown code survives the chain of checks
                            // unchanged.
                            _Constraint_Type = value;

                            // Each single-letter code is mapped to its readable name when it is
                            // set. Codes outside C, U, V and O, such as "P" or "R", and lowercase
                            // letters pass through untouched, because the primary and foreign key
                            // classes each map their own code.
                            if (_Constraint_Type == "C")
                                _Constraint_Type = "CHECK";
                            else if (_Constraint_Type == "U")
                                _Constraint_Type = "UNIQUE";
                            else if (_Constraint_Type == "V")
                                _Constraint_Type = "WITH CHECK OPTION";
                            else if (_Constraint_Type == "O")
                                _Constraint_Type = "WITH READ ONLY";
                        }
                    }
                    
                    /// <summary>
                    /// The table name in Identity.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Table Name")]
                    public String TABLE_NAME { get; set; }

                    /// <summary>
                    /// The columns as one string, as in the primary key class.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Columns")]
                    public String COLUMN_NAME { get; set; }

                    /// <summary>
                    /// Kept as raw text, with no parsing or reformatting of the expression.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Search Condition")]
                    public String SEARCH_CONDITION { get; set; }

                    /// <summary>
                    /// The delete rule is in Misc here, not in a DELETE Specifications group as in
                    /// the key classes.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Delete Rule")]
                    public String DELETE_RULE { get; set; }

                    /// <summary>
                    /// Status text in General.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Status")]
                    public String STATUS { get; set; }

                    /// <summary>
                    /// The deferrable flag in General.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Deferrable")]
                    public String DEFERRABLE { get; set; }

                    /// <summary>
                    /// The deferred flag in General.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Deferred")]
                    public String DEFERRED { get; set; }

                    /// <summary>
                    /// From Validated on, the flags sit in Misc, whereas the key classes keep them
                    /// in General.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Validated")]
                    public String VALIDATED { get; set; }

                    /// <summary>
                    /// The generated flag in Misc.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Generated")]
                    public String GENERATED { get; set; }

                    /// <summary>
                    /// A flag in Misc.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Bad")]
                    public String BAD { get; set; }

                    /// <summary>
                    /// A flag in Misc.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Rely")]
                    public String RELY { get; set; }

                    /// <summary>
                    /// Labelled Last Changed and grouped in Identity.
                    /// </summary>
                    [ReadOnly(true), Category("Identity"), DisplayName("Last Changed")]
                    public String LAST_CHANGE { get; set; }

                    /// <summary>
                    /// The invalid flag in Misc.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Invalid")]
                    public String INVALID { get; set; }

                    /// <summary>
                    /// The last Misc entry of this class.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("View Related")]
                    public String VIEW_RELATED { get; set; }
                }

                public partial class TableIndexDetails
                {
                    /// <summary>
                    /// Opens the General group, which also holds the index type, table owner, table
                    /// name, table type, uniqueness and tablespace.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Index Name")]
                    public String INDEX_NAME { get; set; }

                    /// <summary>
                    /// The index type shown as given.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Index Type")]
                    public String INDEX_TYPE { get; set; }

                    /// <summary>
                    /// The table owner and table name identify the indexed table by text only.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Table Owner")]
                    public String TABLE_OWNER { get; set; }

                    /// <summary>
                    /// The name of the indexed table in General.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Table Name")]
                    public String TABLE_NAME { get; set; }

                    /// <summary>
                    /// The table type as text.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Table Type")]
                    public String TABLE_TYPE { get; set; }

                    /// <summary>
                    /// Uniqueness is a string, not a flag, so any wording the caller uses is shown.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Uniqueness")]
                    public String UNIQUENESS { get; set; }

                    /// <summary>
                    /// Compression and prefix length together form the Misc group.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Compression")]
                    public String COMPRESSION { get; set; }

                    /// <summary>
                    /// The prefix length as text, shown with no unit.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("Prefix Length")]
                    public String PREFIX_LENGTH { get; set; }

                    /// <summary>
                    /// The tablespace name, in the General group.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Tablespace Name")]
                    public String TABLESPACE_NAME { get; set; }

                    /// <summary>
                    /// The initial and maximum transaction values together form the Transactions
                    /// group.
                    /// </summary>
                    [ReadOnly(true), Category("Transactions"), DisplayName("Initial Transactions")]
                    public String INI_TRANS { get; set; }

                    /// <summary>
                    /// Text only, and nothing in this class compares it with the initial value.
                    /// </summary>
                    [ReadOnly(true), Category("Transactions"), DisplayName("Maximum Transactions")]
                    public String MAX_TRANS { get; set; }

                    /// <summary>
                    /// The unit is given in the label and not appended to the value, unlike the
                    /// average column length.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("Initial Extent Size (Bytes)")]
                    public String INITIAL_EXTENT { get; set; }

                    /// <summary>
                    /// The next extent size. As with the initial extent, the bytes unit lives only
                    /// in the label.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("Secondary Extents Size (Bytes)")]
                    public String NEXT_EXTENT { get; set; }

                    /// <summary>
                    /// A count, so its label carries no unit.
                    /// </summary>
                    [ReadOnly(true), Category("Statistics"), DisplayName("Minimum Extents Allowed")]
                    public String MIN_EXTENTS { get; set; }
                }
            }
        }
    }
}
