/*
 * Holds read-only descriptive records for database objects grouped under an Oracle heading: index
 * statistics, triggers, tablespaces, views, procedures, functions, role grants and a general named
 * object. Each type is a plain bag of string auto-properties with no logic, and carries the
 * System.ComponentModel attributes that TypeDescriptor-based views such as a WinForms PropertyGrid
 * read. In such a view, ReadOnly blocks editing, Category picks the group heading and DisplayName
 * supplies the label shown in place of the identifier. Instances share no state and need no call
 * order beyond assigning values before they are displayed.
 */
using System;

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        public partial class DBObjectDetails
        {
            public partial class ORACLEObjectDetails
            {
                public partial class TableIndexDetails
                {
                    /// <summary>
                    /// Every property below follows one pattern. ReadOnly(true) only stops editing
                    /// inside an attribute-reading view; the public setter still lets code assign
                    /// any value. Category groups entries by its exact text, so a misspelt category
                    /// such as "statistics" would open a separate group. DisplayName swaps the
                    /// column-style identifier for a readable label. All values are strings and
                    /// stay null until assigned.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Statistics"),
                    System.ComponentModel.DisplayName("Maximum Extents Allowed")
                    ]
                    public string MAX_EXTENTS { get; set; }
                    /// <summary>
                    /// Sits under General while the neighbouring extent figures use Statistics.
                    /// Only the Category text decides the group, so moving an entry changes nothing
                    /// for code that reads or writes the property.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Percentage Increase in Extent Size")
                    ]
                    public string PCT_INCREASE { get; set; }
                    /// <summary>
                    /// Percentages are kept as text, so "10" is shown exactly as assigned, with no
                    /// percent sign and no range check. Code that needs the number has to parse it
                    /// first and handle null or non-numeric text itself.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Statistics"),
                    System.ComponentModel.DisplayName("Block Space Threshold Percentage")
                    ]
                    public string PCT_THRESHOLD { get; set; }
                    /// <summary>
                    /// Placed under Statistics even though the label names a column rather than a
                    /// figure. The view groups purely by the Category string, not by what the value
                    /// holds.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Statistics"),
                    System.ComponentModel.DisplayName("Include Column")
                    ]
                    public string INCLUDE_COLUMN { get; set; }
                    /// <summary>
                    /// Shown under Misc next to FREELIST_GROUPS. In a categorized alphabetical
                    /// view, entries within a group are ordered by label, so declaration order here
                    /// does not fix the order on screen.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Process Freelist Allocated")
                    ]
                    public string FREELISTS { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Freelist Groups Allocated")
                    ]
                    public string FREELIST_GROUPS { get; set; }
                    /// <summary>
                    /// PCT_FREE is the one Storage entry among the properties declared here, so in
                    /// a categorized view it forms a group of its own.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Storage"),
                    System.ComponentModel.DisplayName("Minimum Percentage of Free Space")
                    ]
                    public string PCT_FREE { get; set; }
                    /// <summary>
                    /// Flag-like values such as this are strings, not bool. The view therefore
                    /// shows whatever text was assigned and offers no True/False drop-down, and
                    /// nothing restricts the value to a fixed set.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Logging Attribute")
                    ]
                    public string LOGGING { get; set; }
                    /// <summary>
                    /// BLEVEL and LEAF_BLOCKS are counts filed under Misc, while the per-key
                    /// averages further down sit under Statistics. Anyone looking for all numeric
                    /// statistics has to check both groups.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("B-Tree level")
                    ]
                    public string BLEVEL { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Leaf Blocks")
                    ]
                    public string LEAF_BLOCKS { get; set; }
                    /// <summary>
                    /// Counts held as strings compare as text, not as numbers. For example, an
                    /// ordinal comparison of "10" and "9" looks at the first characters '1' and
                    /// '9', so "10" sorts first. Parse the values before ordering or summing them.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Distinct Keys")
                    ]
                    public string DISTINCT_KEYS { get; set; }
                    /// <summary>
                    /// Averages are stored as already formatted text. Any decimal separator or
                    /// rounding is whatever the assigning code produced, and nothing here reformats
                    /// it for the viewer's culture.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Statistics"),
                    System.ComponentModel.DisplayName("Average Leaf Blocks per Key")
                    ]
                    public string AVG_LEAF_BLOCKS_PER_KEY { get; set; }
                    /// <summary>
                    /// Kept beside AVG_LEAF_BLOCKS_PER_KEY under the same category and with a
                    /// parallel label. The two values are independent strings, so nothing checks
                    /// them against each other.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Statistics"),
                    System.ComponentModel.DisplayName("Average Data Blocks per Key")
                    ]
                    public string AVG_DATA_BLOCKS_PER_KEY { get; set; }
                    /// <summary>
                    /// Another Statistics figure held as text. A null value leaves the row blank in
                    /// the view, whereas an empty string or "0" is shown as given, so a missing
                    /// value and a zero only stay distinguishable if callers leave missing values
                    /// null.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Statistics"),
                    System.ComponentModel.DisplayName("Clustering Factor")
                    ]
                    public string CLUSTERING_FACTOR { get; set; }
                    /// <summary>
                    /// The label "Status" also appears on the other types here. DisplayName only
                    /// has to make sense within one object's property list, so the same label on
                    /// different types never conflicts.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Status")
                    ]
                    public string STATUS { get; set; }
                    /// <summary>
                    /// The row count is text, so it is shown without thousands separators unless
                    /// the assigning code added them.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Rows Count")
                    ]
                    public string NUM_ROWS { get; set; }
                    /// <summary>
                    /// SAMPLE_SIZE sits under Misc while NUM_ROWS, a related count, is under
                    /// General. Placing them in one group takes only a change to the Category text.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Sample Size")
                    ]
                    public string SAMPLE_SIZE { get; set; }
                    /// <summary>
                    /// A date held as a string keeps whatever format it had when assigned. The view
                    /// cannot sort or reformat it as a date, and two differently formatted dates
                    /// compare only as text.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Last Analyzed")
                    ]
                    public string LAST_ANALYZED { get; set; }
                    /// <summary>
                    /// DEGREE and INSTANCES are adjacent Misc entries holding plain text. Any
                    /// numeric meaning has to be recovered by parsing.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Degree")
                    ]
                    public string DEGREE { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Instances")
                    ]
                    public string INSTANCES { get; set; }
                    /// <summary>
                    /// PARTITIONED, TEMPORARY, GENERATED and SECONDARY here are General entries.
                    /// The trigger type files properties with the same labels under Misc. Placement
                    /// is chosen per type, and the like-named properties on different classes are
                    /// unrelated members.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Partitioned")
                    ]
                    public string PARTITIONED { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Temporary")
                    ]
                    public string TEMPORARY { get; set; }
                    /// <summary>
                    /// Same identifier and label as GENERATED on ViewDetails, ProcedureDetails and
                    /// FunctionDetails, but each class declares its own auto-property. Assigning
                    /// one never affects another.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Generated")
                    ]
                    public string GENERATED { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Secondary")
                    ]
                    public string SECONDARY { get; set; }
                    /// <summary>
                    /// Shown as free text under General. No list of allowed values is attached, so
                    /// the view offers no picker.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Buffer Pool")
                    ]
                    public string BUFFER_POOL { get; set; }
                    /// <summary>
                    /// USER_STATS and GLOBAL_STATS further down are both General flags kept as
                    /// strings. Their relative position on screen follows the view's label sorting,
                    /// not their distance in the source.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("User Statistics")
                    ]
                    public string USER_STATS { get; set; }
                    /// <summary>
                    /// DURATION is a plain string like the rest. No TimeSpan parsing or unit is
                    /// implied by the type.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Duration")
                    ]
                    public string DURATION { get; set; }
                    /// <summary>
                    /// Another percentage held as text, under General rather than Statistics. As
                    /// with PCT_THRESHOLD, parse before any arithmetic.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Percentage Direct Access")
                    ]
                    public string PCT_DIRECT_ACCESS { get; set; }
                    /// <summary>
                    /// PARAMETERS may hold a longer free-text value. It is still a single string
                    /// shown in one row, with no special editor attached by these attributes.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Parameters")
                    ]
                    public string PARAMETERS { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Global Statistics")
                    ]
                    public string GLOBAL_STATS { get; set; }
                    /// <summary>
                    /// DOMIDX_STATUS, DOMIDX_OPSTATUS and FUNCIDX_STATUS form a run of General
                    /// status strings. Their labels are distinct, so each gets its own row even
                    /// though the identifiers share prefixes.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Domain Index Status")
                    ]
                    public string DOMIDX_STATUS { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Domain Index operation Status")
                    ]
                    public string DOMIDX_OPSTATUS { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Function Index Status")
                    ]
                    public string FUNCIDX_STATUS { get; set; }
                    /// <summary>
                    /// JOIN_INDEX closes the list of index properties declared here. A new property
                    /// added after it follows the same attribute pattern to appear read-only,
                    /// grouped and labelled.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Join Index")
                    ]
                    public string JOIN_INDEX { get; set; }
                }
                /// <summary>
                /// Describes one trigger with 28 string properties in three groups: 12 General, 8
                /// Description and 8 Misc. Unlike the upper-case identifiers elsewhere, these use
                /// mixed case such as Trigger_name. C# names are case-sensitive, so code that
                /// refers to them by string, for example through reflection with default options,
                /// must match this exact spelling.
                /// </summary>
                public class TableTriggerDetails
                {
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Object ID")
                    ]
                    public string OBJECT_ID { get; set; }
                    /// <summary>
                    /// The label starts with a parenthesis. Punctuation sorts ahead of letters when
                    /// entries are ordered alphabetically, so this row comes before the other
                    /// General entries in a sorted view.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("(Name)")
                    ]
                    public string Trigger_name { get; set; }
                    /// <summary>
                    /// Trigger_Type and Triggering_Event are separate strings under General.
                    /// Nothing here links or validates them against each other.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Trigger Type")
                    ]
                    public string Trigger_Type { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Triggering Event")
                    ]
                    public string Triggering_Event { get; set; }
                    /// <summary>
                    /// Table_Owner and Table_Name are independent strings, so a full qualified name
                    /// has to be assembled by the caller. If either is null, plain concatenation
                    /// treats it as empty.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Table Owner")
                    ]
                    public string Table_Owner { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Table Name")
                    ]
                    public string Table_Name { get; set; }
                    /// <summary>
                    /// Column_Name is a single string even if more than one column is involved. Any
                    /// list format inside it is whatever the assigning code used.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Column Name")
                    ]
                    public string Column_Name { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Referencing Names")
                    ]
                    public string Referencing_Names { get; set; }
                    /// <summary>
                    /// When_Clause is filed under Description, apart from the General entries
                    /// around it. The categorized view gathers it with the other Description rows
                    /// regardless of where it is declared.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("When Clause")
                    ]
                    public string When_Clause { get; set; }
                    /// <summary>
                    /// Mixed-case Status here, while the view, procedure and function types use
                    /// STATUS. Both show the same "Status" label, but code handling several types
                    /// by property name has to allow for the different spellings.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Status")
                    ]
                    public string Status { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Action Type")
                    ]
                    public string Action_Type { get; set; }
                    /// <summary>
                    /// The body is kept in one string under General. Multi-line or long text gets
                    /// no dedicated editor from these attributes and appears as the value of a
                    /// single row.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Trigger Body")
                    ]
                    public string Trigger_Body { get; set; }
                    /// <summary>
                    /// Crossedition is spelt as one word in the identifier but shown as two in the
                    /// label. Searches in code must use the identifier, not the label.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Cross Edition")
                    ]
                    public string Crossedition { get; set; }
                    /// <summary>
                    /// Before_Statement, Before_Row, After_Row, After_Statement, Instead_Of_Row and
                    /// Fire_Once form a block of Description flags held as strings. Each is
                    /// independent, and nothing enforces any combination among them.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Before Statement")
                    ]
                    public string Before_Statement { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Before Row")
                    ]
                    public string Before_Row { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("After Row")
                    ]
                    public string After_Row { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("After Statement")
                    ]
                    public string After_Statement { get; set; }
                    /// <summary>
                    /// Same Description block as the before/after flags. Changing one to bool would
                    /// change how the view presents it, since bool values get a True/False
                    /// drop-down, and any code assigning string text to it would no longer compile.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Instead of Row")
                    ]
                    public string Instead_Of_Row { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Fire Once")
                    ]
                    public string Fire_Once { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Apply Server Only")
                    ]
                    public string Apply_Server_Only { get; set; }
                    /// <summary>
                    /// Object_Type and Created are General here, while ViewDetails files
                    /// OBJECT_TYPE and CREATED under Description. Each type decides its own
                    /// grouping.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Object Type")
                    ]
                    public string Object_Type { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Creation Date")
                    ]
                    public string Created { get; set; }
                    /// <summary>
                    /// Last_ddl_time is Misc, matching the LAST_DDL_TIME entries on the view,
                    /// procedure and function types. Like Created, it is text whose format comes
                    /// from the assigner.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Last DDL time")
                    ]
                    public string Last_ddl_time { get; set; }
                    /// <summary>
                    /// Temporary, Generated and Secondary are Misc here, whereas TableIndexDetails
                    /// puts properties with the same labels under General.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Temporary")
                    ]
                    public string Temporary { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Generated")
                    ]
                    public string Generated { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Secondary")
                    ]
                    public string Secondary { get; set; }
                    /// <summary>
                    /// The property is named Namespace, which is a C# keyword only in declaration
                    /// position and is allowed as a member name. References to it compile without
                    /// an @ prefix.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Namespace")
                    ]
                    public string Namespace { get; set; }
                    /// <summary>
                    /// Edition_Name ends the trigger properties. Its label matches EDITION_NAME on
                    /// ProcedureDetails and FunctionDetails, although the identifiers differ in
                    /// case.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Edition Name")
                    ]
                    public string Edition_Name { get; set; }
                }
                /// <summary>
                /// Describes one tablespace with 22 string properties: 3 under General, 5 under
                /// Extent, 3 under Storage and 11 under Misc. The Extent group exists only on this
                /// type, so its rows appear together under their own heading.
                /// </summary>
                public class TablespaceDetails
                {
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Tablespace Name")
                    ]
                    public string TABLESPACE_NAME { get; set; }
                    /// <summary>
                    /// Sizes are text, so no unit conversion or byte formatting happens here.
                    /// "8192" is shown exactly as assigned.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Block Size")
                    ]
                    public string BLOCK_SIZE { get; set; }
                    /// <summary>
                    /// INITIAL_EXTENT, NEXT_EXTENT, MIN_EXTENTS and MAX_EXTENTS are grouped under
                    /// Extent. They are separate strings, and nothing checks that a minimum is
                    /// below a maximum.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Extent"),
                    System.ComponentModel.DisplayName("Initial Extent")
                    ]
                    public string INITIAL_EXTENT { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Extent"),
                    System.ComponentModel.DisplayName("Next Extent")
                    ]
                    public string NEXT_EXTENT { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Extent"),
                    System.ComponentModel.DisplayName("Minimum Extents")
                    ]
                    public string MIN_EXTENTS { get; set; }
                    /// <summary>
                    /// The label here is "Maximum Extent", while the index type labels its
                    /// MAX_EXTENTS "Maximum Extents Allowed". Labels are set per class and never
                    /// shared.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Extent"),
                    System.ComponentModel.DisplayName("Maximum Extent")
                    ]
                    public string MAX_EXTENTS { get; set; }
                    /// <summary>
                    /// MAX_SIZE, PCT_INCREASE and MIN_EXTLEN make up the Storage group. Like every
                    /// value here, they need parsing before any comparison with the extent figures.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Storage"),
                    System.ComponentModel.DisplayName("Maximum Size")
                    ]
                    public string MAX_SIZE { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Storage"),
                    System.ComponentModel.DisplayName("Percentage Increase")
                    ]
                    public string PCT_INCREASE { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Storage"),
                    System.ComponentModel.DisplayName("Minimum Extlen")
                    ]
                    public string MIN_EXTLEN { get; set; }
                    /// <summary>
                    /// Status is the one mixed-case identifier among this type's upper-case
                    /// properties. Code that sets values by matching names has to use this
                    /// spelling.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Status")
                    ]
                    public string Status { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Contents")
                    ]
                    public string CONTENTS { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Logging")
                    ]
                    public string LOGGING { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Force Logging")
                    ]
                    public string FORCE_LOGGING { get; set; }
                    /// <summary>
                    /// Declared among the Misc entries but tagged Extent. In categorized view it
                    /// joins the four extent sizes above, whatever its position in the source.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Extent"),
                    System.ComponentModel.DisplayName("Extent Management")
                    ]
                    public string EXTENT_MANAGEMENT { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Allocation Type")
                    ]
                    public string ALLOCATION_TYPE { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Segment Space Management")
                    ]
                    public string SEGMENT_SPACE_MANAGEMENT { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Def Table Compression")
                    ]
                    public string DEF_TAB_COMPRESSION { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Retention")
                    ]
                    public string RETENTION { get; set; }
                    /// <summary>
                    /// BIGFILE and ENCRYPTED are flag-like values kept as strings. The view shows
                    /// them as plain text, not as a True/False choice.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Bigfile")
                    ]
                    public string BIGFILE { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Predicate Evaluation")
                    ]
                    public string PREDICATE_EVALUATION { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Encrypted")
                    ]
                    public string ENCRYPTED { get; set; }
                    /// <summary>
                    /// COMPRESS_FOR sits next to DEF_TAB_COMPRESSION under Misc. The two are
                    /// independent strings with no consistency check.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Compress For")
                    ]
                    public string COMPRESS_FOR { get; set; }
                }
                /// <summary>
                /// Describes one view with 20 string properties: 16 under Description and 4 under
                /// Misc. Compared with the other types, almost everything sits in one group, so in
                /// categorized view the Description section holds most rows.
                /// </summary>
                public class ViewDetails
                {
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("View Name")
                    ]
                    public string VIEW_NAME { get; set; }
                    /// <summary>
                    /// TEXT_LENGTH and TEXT are assigned independently, and nothing keeps the
                    /// length in step with the text. For example, setting TEXT to "abc" leaves
                    /// TEXT_LENGTH at whatever string it already held, so it does not become "3".
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Text Length")
                    ]
                    public string TEXT_LENGTH { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Text")
                    ]
                    public string TEXT { get; set; }
                    /// <summary>
                    /// TYPE_TEXT_LENGTH and TYPE_TEXT follow the same pattern, and so do
                    /// OID_TEXT_LENGTH and OID_TEXT below it: each length is its own string and is
                    /// never derived from the matching text.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Type Text Length")
                    ]
                    public string TYPE_TEXT_LENGTH { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Type Text")
                    ]
                    public string TYPE_TEXT { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("OID Text Length")
                    ]
                    public string OID_TEXT_LENGTH { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("OID Text")
                    ]
                    public string OID_TEXT { get; set; }
                    /// <summary>
                    /// VIEW_TYPE_OWNER and VIEW_TYPE are separate strings. Joining them into a
                    /// qualified name is left to the caller.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("View Type Owner")
                    ]
                    public string VIEW_TYPE_OWNER { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("View Type")
                    ]
                    public string VIEW_TYPE { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Superview Name")
                    ]
                    public string SUPERVIEW_NAME { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Editioning View")
                    ]
                    public string EDITIONING_VIEW { get; set; }
                    /// <summary>
                    /// This property's value is just text. Editability in the view comes from the
                    /// ReadOnly(true) attribute, which applies here as on every other property,
                    /// whatever READ_ONLY contains.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Read Only")
                    ]
                    public string READ_ONLY { get; set; }
                    /// <summary>
                    /// OBJECT_ID is a string, not a number. Leading zeros or spacing in the
                    /// assigned value are kept as given.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Object ID")
                    ]
                    public string OBJECT_ID { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Object Type")
                    ]
                    public string OBJECT_TYPE { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Creation Date")
                    ]
                    public string CREATED { get; set; }
                    /// <summary>
                    /// LAST_DDL_TIME and TIMESTAMP are Misc while CREATED is Description. All three
                    /// are text dates whose format depends on the assigning code.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Last DDL Time")
                    ]
                    public string LAST_DDL_TIME { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Timestamp")
                    ]
                    public string TIMESTAMP { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Status")
                    ]
                    public string STATUS { get; set; }
                    /// <summary>
                    /// TEMPORARY and GENERATED end the view properties under Misc. They are
                    /// independent of the like-named properties on the other types.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Temporary")
                    ]
                    public string TEMPORARY { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Generated")
                    ]
                    public string GENERATED { get; set; }
                }
                /// <summary>
                /// Describes one procedure with 11 string properties: 5 under Description and 6
                /// under Misc. FunctionDetails declares the same names, categories and labels, but
                /// the two are unrelated classes. One cannot be assigned to the other, and a change
                /// to either set of attributes has to be repeated by hand.
                /// </summary>
                public class ProcedureDetails
                {
                    /// <summary>
                    /// OBJECT_ID, OBJECT_NAME and OBJECT_TYPE lead the Description group. Like the
                    /// others, they are null until assigned and show as blank rows until then.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Object ID")
                    ]
                    public string OBJECT_ID { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Object Name")
                    ]
                    public string OBJECT_NAME { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Object Type")
                    ]
                    public string OBJECT_TYPE { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Creation Date")
                    ]
                    public string CREATED { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Last DDL Time")
                    ]
                    public string LAST_DDL_TIME { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Timestamp")
                    ]
                    public string TIMESTAMP { get; set; }
                    /// <summary>
                    /// STATUS sits under Description beside CREATED, while LAST_DDL_TIME and
                    /// TIMESTAMP above are Misc. The same split is repeated on FunctionDetails and
                    /// ViewDetails.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Status")
                    ]
                    public string STATUS { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Temporary")
                    ]
                    public string TEMPORARY { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Generated")
                    ]
                    public string GENERATED { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Secondary")
                    ]
                    public string SECONDARY { get; set; }
                    /// <summary>
                    /// EDITION_NAME closes the procedure properties. Its upper-case identifier
                    /// differs from Edition_Name on the trigger type, although the label is the
                    /// same.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Edition Name")
                    ]
                    public string EDITION_NAME { get; set; }
                }
                /// <summary>
                /// Mirrors ProcedureDetails member for member, with 11 string properties in the
                /// same Description and Misc split. Keep the two in step if either is extended.
                /// </summary>
                public class FunctionDetails
                {
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Object ID")
                    ]
                    public string OBJECT_ID { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Object Name")
                    ]
                    public string OBJECT_NAME { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Object Type")
                    ]
                    public string OBJECT_TYPE { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Creation Date")
                    ]
                    public string CREATED { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Last DDL Time")
                    ]
                    public string LAST_DDL_TIME { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Timestamp")
                    ]
                    public string TIMESTAMP { get; set; }
                    /// <summary>
                    /// Same Description placement as STATUS on ProcedureDetails, so both types show
                    /// their status in the same group.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Description"),
                    System.ComponentModel.DisplayName("Status")
                    ]
                    public string STATUS { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Temporary")
                    ]
                    public string TEMPORARY { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Generated")
                    ]
                    public string GENERATED { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Secondary")
                    ]
                    public string SECONDARY { get; set; }
                    /// <summary>
                    /// Last function property, matching the closing entry of ProcedureDetails in
                    /// name, category and label.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("Misc"),
                    System.ComponentModel.DisplayName("Edition Name")
                    ]
                    public string EDITION_NAME { get; set; }
                }
                /// <summary>
                /// Holds one user-to-role grant as 5 General strings. A single USERNAME and a
                /// single GRANTED_ROLE fit in one instance, so listing several grants takes one
                /// instance per pair.
                /// </summary>
                public class RoleDetails
                {
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("User Name")
                    ]
                    public string USERNAME { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Granted Role")
                    ]
                    public string GRANTED_ROLE { get; set; }
                    /// <summary>
                    /// ADMIN_OPTION, DEFAULT_ROLE and OS_GRANTED are flag-like values kept as text.
                    /// The view shows them verbatim, and they can be compared only as strings.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Admin Option")
                    ]
                    public string ADMIN_OPTION { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Default Role")
                    ]
                    public string DEFAULT_ROLE { get; set; }
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("OS Granted")
                    ]
                    public string OS_GRANTED { get; set; }
                }
                public partial class AllOtherObjectDetails : IObjectDetails
                {
                    /// <summary>
                    /// Labelled "Reference Name" in the view while code uses Name. It is read-only
                    /// only inside the view and can be assigned through the public setter like
                    /// every other property here.
                    /// </summary>
                    [
                    System.ComponentModel.ReadOnly(true),
                    System.ComponentModel.Category("General"),
                    System.ComponentModel.DisplayName("Reference Name")
                    ]
                    public string Name { get; set; }
                }
            }
        }
    }
}
