using System;
using System.Text;

namespace VellaTro.ControlClass
{
    /// <summary>
    /// Catalog of the SQL text the application runs: every method returns the text of one query
    /// or statement, which the callers execute through clsExecution. Names passed in are put into
    /// the text as escaped literals.
    /// </summary>
    public static class clsScript
    {
        #region SQLScript
        /// <summary>
        /// SQL Server (2008 and later) texts. Object names may come as "name" or "schema.name";
        /// lists give the name in column 0 in the "schema.name" form.
        /// </summary>
        public static class SQLScript
        {
            #region Helpers
            /// <summary>
            /// Gives a value as an escaped N'...' literal.
            /// </summary>
            private static string Lit(string Value)
            {
                return "N'" + clsGeneral.AddSingleQuoteIfAny(Value) + "'";
            }

            /// <summary>
            /// Condition matching a "name" or "schema.name" value against a schema and a name column.
            /// </summary>
            private static string NameIs(string SchemaColumn, string NameColumn, string ObjectName)
            {
                string _Value = Lit(ObjectName);
                return "(" + NameColumn + " = PARSENAME(" + _Value + ", 1) AND (PARSENAME(" + _Value + ", 2) IS NULL OR "
                    + SchemaColumn + " = PARSENAME(" + _Value + ", 2)))";
            }

            /// <summary>
            /// Condition for an optional name: nothing when the name is empty.
            /// </summary>
            private static string AndNameIs(string Column, string Name)
            {
                return string.IsNullOrEmpty(Name) ? string.Empty : " AND " + Column + " = " + Lit(Name);
            }

            /// <summary>
            /// Quotes a single name as an identifier, e.g. Order Details gives [Order Details].
            /// </summary>
            private static string Quote(string Name)
            {
                return "[" + Name.Replace("]", "]]") + "]";
            }

            /// <summary>
            /// Quotes a "name" or "schema.name" as an identifier, e.g. dbo.Orders gives [dbo].[Orders].
            /// </summary>
            private static string Ident(string ObjectName)
            {
                string[] _Parts = ObjectName.Split('.');
                for (int i = 0; i < _Parts.Length; i++)
                    _Parts[i] = Quote(_Parts[i].Trim().TrimStart('[').TrimEnd(']'));
                return string.Join(".", _Parts);
            }

            /// <summary>
            /// Object name list from a catalog view aliased o, name in column 0.
            /// </summary>
            private static string ObjectList(string CatalogView, string Condition, bool WithSchema, bool IncludeSystemObjects)
            {
                return "SELECT " + (WithSchema ? "SCHEMA_NAME(o.schema_id) + N'.' + o.name" : "o.name") + " AS OBJECT_NAME FROM " + CatalogView
                    + " o WHERE " + Condition + (IncludeSystemObjects ? string.Empty : " AND o.is_ms_shipped = 0") + " ORDER BY 1";
            }

            /// <summary>
            /// One batch running an ALTER TABLE action on every user table.
            /// </summary>
            private static string ForEachTable(string Action)
            {
                return "DECLARE @sql nvarchar(max); SET @sql = N''; "
                    + "SELECT @sql = @sql + N'ALTER TABLE ' + QUOTENAME(SCHEMA_NAME(t.schema_id)) + N'.' + QUOTENAME(t.name) + N' " + Action + "; ' "
                    + "FROM sys.tables t WHERE t.is_ms_shipped = 0; EXEC (@sql)";
            }
            #endregion

            #region Table_Scripts
            public static class Table_Scripts
            {
                /// <summary>
                /// Table names in column 0.
                /// </summary>
                /// <param name="WithSchema">Names as "schema.name"</param>
                /// <param name="IncludeSystemObjects">Include tables shipped with the server</param>
                public static string GetTables(bool WithSchema, bool IncludeSystemObjects)
                {
                    return ObjectList("sys.tables", "1 = 1", WithSchema, IncludeSystemObjects);
                }

                /// <summary>
                /// Columns of a table or view, one row per column and key type (primary/foreign) it is in.
                /// </summary>
                /// <param name="WithKeys">Fill CONSTRAINT_TYPE and CONSTRAINT_NAME</param>
                /// <param name="OnlyKeyColumns">Only columns that are in a key</param>
                public static string GetTableColumnsDetails(string TableName, bool WithKeys, bool OnlyKeyColumns)
                {
                    return TableColumns(TableName, string.Empty, WithKeys, OnlyKeyColumns);
                }

                /// <summary>
                /// Columns of a table or view with their keys; an empty ColumnName gives every column.
                /// </summary>
                public static string GetTableColumnsDetails(string TableName, string ColumnName)
                {
                    return TableColumns(TableName, ColumnName, true, false);
                }

                private static string TableColumns(string TableName, string ColumnName, bool WithKeys, bool OnlyKeyColumns)
                {
                    return "SELECT CAST(c.ORDINAL_POSITION AS int) AS ORDINAL_POSITION, c.COLUMN_NAME, c.COLUMN_DEFAULT, c.IS_NULLABLE, c.DATA_TYPE, "
                        + "CASE WHEN c.DATA_TYPE IN ('time', 'datetime2', 'datetimeoffset') THEN CAST(c.DATETIME_PRECISION AS int) ELSE c.CHARACTER_MAXIMUM_LENGTH END AS CHARACTER_MAXIMUM_LENGTH, "
                        + "c.NUMERIC_PRECISION, c.NUMERIC_SCALE, "
                        + "CAST(COLUMNPROPERTY(OBJECT_ID(QUOTENAME(c.TABLE_SCHEMA) + N'.' + QUOTENAME(c.TABLE_NAME)), c.COLUMN_NAME, 'IsIdentity') AS bit) AS IS_IDENTITY, "
                        + (WithKeys ? "k.CONSTRAINT_TYPE, k.CONSTRAINT_NAME " : "CAST(NULL AS nvarchar(20)) AS CONSTRAINT_TYPE, CAST(NULL AS sysname) AS CONSTRAINT_NAME ")
                        + "FROM INFORMATION_SCHEMA.COLUMNS c "
                        + (WithKeys ? "LEFT JOIN (SELECT tc.TABLE_SCHEMA, tc.TABLE_NAME, kcu.COLUMN_NAME, tc.CONSTRAINT_TYPE, MAX(tc.CONSTRAINT_NAME) AS CONSTRAINT_NAME "
                            + "FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE kcu "
                            + "ON kcu.CONSTRAINT_SCHEMA = tc.CONSTRAINT_SCHEMA AND kcu.CONSTRAINT_NAME = tc.CONSTRAINT_NAME "
                            + "WHERE tc.CONSTRAINT_TYPE IN ('PRIMARY KEY', 'FOREIGN KEY') GROUP BY tc.TABLE_SCHEMA, tc.TABLE_NAME, kcu.COLUMN_NAME, tc.CONSTRAINT_TYPE) k "
                            + "ON k.TABLE_SCHEMA = c.TABLE_SCHEMA AND k.TABLE_NAME = c.TABLE_NAME AND k.COLUMN_NAME = c.COLUMN_NAME " : string.Empty)
                        + "WHERE " + NameIs("c.TABLE_SCHEMA", "c.TABLE_NAME", TableName) + AndNameIs("c.COLUMN_NAME", ColumnName)
                        + (WithKeys && OnlyKeyColumns ? " AND k.CONSTRAINT_NAME IS NOT NULL" : string.Empty)
                        + " ORDER BY c.ORDINAL_POSITION" + (WithKeys ? ", k.CONSTRAINT_TYPE DESC" : string.Empty);
                }

                /// <summary>
                /// INFORMATION_SCHEMA.COLUMNS rows of a table; an empty ColumnName gives every column.
                /// </summary>
                public static string GetColumnDetails(string TableName, string ColumnName)
                {
                    return "SELECT c.* FROM INFORMATION_SCHEMA.COLUMNS c WHERE " + NameIs("c.TABLE_SCHEMA", "c.TABLE_NAME", TableName)
                        + AndNameIs("c.COLUMN_NAME", ColumnName) + " ORDER BY c.ORDINAL_POSITION";
                }

                /// <summary>
                /// Column names of a table in column 0.
                /// </summary>
                public static string _GetTableColumns(string TableName)
                {
                    return "SELECT c.COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS c WHERE " + NameIs("c.TABLE_SCHEMA", "c.TABLE_NAME", TableName)
                        + " ORDER BY c.ORDINAL_POSITION";
                }

                /// <summary>
                /// Check and default constraint names of a table in column 0.
                /// </summary>
                public static string GetTableConstraints(string TableName)
                {
                    return "SELECT o.name AS CONSTRAINT_NAME, o.type_desc FROM sys.objects o JOIN sys.objects t ON t.object_id = o.parent_object_id "
                        + "WHERE o.type IN ('C', 'D') AND " + NameIs("SCHEMA_NAME(t.schema_id)", "t.name", TableName) + " ORDER BY o.name";
                }

                /// <summary>
                /// Primary and foreign keys of a table: CONSTRAINT_NAME, CONSTRAINT_TYPE.
                /// </summary>
                public static string GetTableKeys(string TableName)
                {
                    return "SELECT tc.CONSTRAINT_NAME, tc.CONSTRAINT_TYPE FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc "
                        + "WHERE tc.CONSTRAINT_TYPE IN ('PRIMARY KEY', 'FOREIGN KEY') AND " + NameIs("tc.TABLE_SCHEMA", "tc.TABLE_NAME", TableName)
                        + " ORDER BY tc.CONSTRAINT_TYPE DESC, tc.CONSTRAINT_NAME";
                }

                /// <summary>
                /// Indexes of a table (INDEX_NAME, TYPE_DESC, ...); an empty IndexName gives all.
                /// </summary>
                public static string GetTableIndexes(string TableName, string IndexName)
                {
                    return "SELECT i.name AS INDEX_NAME, i.type_desc AS TYPE_DESC, i.index_id, i.is_unique, i.is_primary_key, i.is_unique_constraint, i.is_disabled "
                        + "FROM sys.indexes i JOIN sys.objects t ON t.object_id = i.object_id "
                        + "WHERE i.name IS NOT NULL AND i.is_hypothetical = 0 AND " + NameIs("SCHEMA_NAME(t.schema_id)", "t.name", TableName)
                        + AndNameIs("i.name", IndexName) + " ORDER BY i.index_id";
                }

                /// <summary>
                /// Index properties, one row per index column in key order.
                /// </summary>
                public static string GetAllTableIndexDetails(string TableName, string IndexName)
                {
                    return "SELECT i.object_id AS OBJECT_ID, i.name, i.index_id AS Index_id, i.type_desc, i.is_unique, i.ignore_dup_key, i.fill_factor AS Fill_Factor, "
                        + "i.is_padded AS is_Padded, i.is_disabled, i.is_hypothetical, i.allow_row_locks, i.allow_page_locks, c.name AS Column_Name, "
                        + "SCHEMA_NAME(t.schema_id) + N'.' + t.name AS Table_Name "
                        + "FROM sys.indexes i JOIN sys.objects t ON t.object_id = i.object_id "
                        + "JOIN sys.index_columns ic ON ic.object_id = i.object_id AND ic.index_id = i.index_id "
                        + "JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id "
                        + "WHERE " + NameIs("SCHEMA_NAME(t.schema_id)", "t.name", TableName) + AndNameIs("i.name", IndexName)
                        + " ORDER BY i.index_id, ic.is_included_column, ic.key_ordinal, ic.index_column_id";
                }

                /// <summary>
                /// Triggers of a table, name in column 0; an empty TriggerName gives all.
                /// </summary>
                public static string GetTableTriggers(string TableName, string TriggerName)
                {
                    return "SELECT tr.name AS TRIGGER_NAME, tr.object_id, tr.type_desc, tr.is_disabled, tr.is_instead_of_trigger, tr.create_date, tr.modify_date "
                        + "FROM sys.triggers tr JOIN sys.objects t ON t.object_id = tr.parent_id "
                        + "WHERE " + NameIs("SCHEMA_NAME(t.schema_id)", "t.name", TableName) + AndNameIs("tr.name", TriggerName) + " ORDER BY tr.name";
                }

                /// <summary>
                /// Every table trigger of the database as "schema.trigger" in column 0.
                /// </summary>
                public static string GetAllTableTriggers()
                {
                    return "SELECT SCHEMA_NAME(t.schema_id) + N'.' + tr.name AS TRIGGER_NAME, SCHEMA_NAME(t.schema_id) + N'.' + t.name AS TABLE_NAME "
                        + "FROM sys.triggers tr JOIN sys.objects t ON t.object_id = tr.parent_id WHERE tr.parent_class = 1 AND tr.is_ms_shipped = 0 ORDER BY 1";
                }

                /// <summary>
                /// Properties of a table trigger with its text in the Text column.
                /// </summary>
                public static string GetAllTableTriggers(string TableName, string TriggerName)
                {
                    return "SELECT tr.object_id AS OBJECT_ID, tr.name AS Trigger_name, SCHEMA_NAME(t.schema_id) + N'.' + t.name AS Table_Name, tr.type_desc, "
                        + "tr.create_date, tr.modify_date, tr.is_disabled AS is_Disabled, tr.is_not_for_replication, tr.is_instead_of_trigger, "
                        + "OBJECT_DEFINITION(tr.object_id) AS Text "
                        + "FROM sys.triggers tr JOIN sys.objects t ON t.object_id = tr.parent_id "
                        + "WHERE " + NameIs("SCHEMA_NAME(t.schema_id)", "t.name", TableName) + AndNameIs("tr.name", TriggerName);
                }

                /// <summary>
                /// Statistics of a table, name in column 0; an empty StatisticsName gives all.
                /// </summary>
                public static string GetTableStatistics(string TableName, string StatisticsName)
                {
                    return "SELECT s.name AS STATISTICS_NAME, s.stats_id, s.auto_created, s.user_created, s.no_recompute, STATS_DATE(s.object_id, s.stats_id) AS LAST_UPDATED "
                        + "FROM sys.stats s JOIN sys.objects t ON t.object_id = s.object_id "
                        + "WHERE " + NameIs("SCHEMA_NAME(t.schema_id)", "t.name", TableName) + AndNameIs("s.name", StatisticsName) + " ORDER BY s.name";
                }

                /// <summary>
                /// Properties of a statistic, one row per column.
                /// </summary>
                public static string GetAllTableStatistics(string TableName, string StatisticName)
                {
                    return "SELECT s.stats_id AS Stats_id, s.name AS StatName, s.object_id AS Object_ID, SCHEMA_NAME(t.schema_id) + N'.' + t.name AS TABLENAME, "
                        + "sc.stats_column_id AS Stats_column_id, c.name AS ColumnName, s.auto_created AS Auto_created, s.no_recompute, s.user_created, "
                        + "STATS_DATE(s.object_id, s.stats_id) AS LastUpdated "
                        + "FROM sys.stats s JOIN sys.objects t ON t.object_id = s.object_id "
                        + "JOIN sys.stats_columns sc ON sc.object_id = s.object_id AND sc.stats_id = s.stats_id "
                        + "JOIN sys.columns c ON c.object_id = sc.object_id AND c.column_id = sc.column_id "
                        + "WHERE " + NameIs("SCHEMA_NAME(t.schema_id)", "t.name", TableName) + AndNameIs("s.name", StatisticName) + " ORDER BY s.stats_id, sc.stats_column_id";
                }

                /// <summary>
                /// General properties of a table (space usage comes from GetObjectSpaceUsed).
                /// </summary>
                /// <param name="AllTables">Every table instead of TableName</param>
                public static string GetTableDetails(string TableName, bool AllTables)
                {
                    return "SELECT t.object_id AS OBJECT_ID, t.name AS TABLE_NAME, SCHEMA_NAME(t.schema_id) AS [SCHEMA], t.type_desc AS TYPE, "
                        + "t.create_date AS CREATION_DATE, t.modify_date AS MODIFY_DATE, ds.name AS FILE_GROUP_NAME, "
                        + "(SELECT COUNT(*) FROM sys.columns c WHERE c.object_id = t.object_id) AS COLUMN_COUNT, t.is_published AS IS_PUBLISHED, "
                        + "t.is_schema_published AS IS_SCHEMA_PUBLISHED, t.uses_ansi_nulls AS USES_ANSI_NULLS, t.is_replicated AS IS_REPLICATED, "
                        + "t.has_replication_filter AS HAS_REPLICATION_FILTER, t.has_unchecked_assembly_data AS HAS_UNCHECKED_ASSEMBLY_DATA, "
                        + "t.text_in_row_limit AS TEXT_IN_ROW_LIMIT, t.large_value_types_out_of_row AS LARGE_VALUE_TYPES_OUT_OF_ROW "
                        + "FROM sys.tables t LEFT JOIN sys.indexes i ON i.object_id = t.object_id AND i.index_id IN (0, 1) "
                        + "LEFT JOIN sys.data_spaces ds ON ds.data_space_id = i.data_space_id"
                        + (AllTables ? string.Empty : " WHERE " + NameIs("SCHEMA_NAME(t.schema_id)", "t.name", TableName)) + " ORDER BY t.name";
                }

                /// <summary>
                /// Space used by an object: name, rows, reserved, data, index_size, unused ("n KB").
                /// </summary>
                public static string GetObjectSpaceUsed(string ObjectName)
                {
                    return "EXEC sp_spaceused " + Lit(ObjectName);
                }

                /// <summary>
                /// Foreign keys of a table: CONSTRAINT_NAME, TABLE_NAME, REFERENCED_TABLE.
                /// </summary>
                public static string GetTableForeignKeys(string TableName)
                {
                    return "SELECT fk.name AS CONSTRAINT_NAME, SCHEMA_NAME(t.schema_id) + N'.' + t.name AS TABLE_NAME, "
                        + "OBJECT_SCHEMA_NAME(fk.referenced_object_id) + N'.' + OBJECT_NAME(fk.referenced_object_id) AS REFERENCED_TABLE "
                        + "FROM sys.foreign_keys fk JOIN sys.objects t ON t.object_id = fk.parent_object_id "
                        + "WHERE " + NameIs("SCHEMA_NAME(t.schema_id)", "t.name", TableName) + " ORDER BY fk.name";
                }

                /// <summary>
                /// Constraints of a table as sp_helpconstraint gives them: the object name, then one
                /// row per constraint (CONSTRAINT_TYPE, CONSTRAINT_NAME, DELETE_ACTION, UPDATE_ACTION,
                /// STATUS_ENABLED, STATUS_FOR_REPLICATION, CONSTRAINT_KEYS), a foreign key followed by
                /// a nameless row "REFERENCES db.schema.table (columns)".
                /// </summary>
                public static string GetTableKeyConstraintsDetails(string TableName)
                {
                    return "EXEC sp_helpconstraint " + Lit(TableName);
                }

                /// <summary>
                /// Foreign key, check and unique constraints ("schema.constraint" in column 0), with
                /// CONSTRAINT_NAME, TABLE_SCHEMA, TABLE_NAME, CONSTRAINT_TYPE and CONSTRAINT_KEYS (the
                /// check expression or the key columns); an empty ConstraintName gives all.
                /// </summary>
                public static string GetAllTableForeignkeyCheckAndUniqueConstraints(string ConstraintName)
                {
                    return "SELECT SCHEMA_NAME(o.schema_id) + N'.' + o.name AS OBJECT_NAME, o.name AS CONSTRAINT_NAME, SCHEMA_NAME(t.schema_id) AS TABLE_SCHEMA, "
                        + "t.name AS TABLE_NAME, CASE o.type WHEN 'F' THEN 'FOREIGN KEY' WHEN 'C' THEN 'CHECK' ELSE 'UNIQUE' END AS CONSTRAINT_TYPE, "
                        + "CASE o.type WHEN 'C' THEN OBJECT_DEFINITION(o.object_id) "
                        + "WHEN 'F' THEN STUFF((SELECT N', ' + c.name FROM sys.foreign_key_columns fc JOIN sys.columns c ON c.object_id = fc.parent_object_id "
                        + "AND c.column_id = fc.parent_column_id WHERE fc.constraint_object_id = o.object_id ORDER BY fc.constraint_column_id "
                        + "FOR XML PATH(''), TYPE).value('.', 'nvarchar(max)'), 1, 2, N'') "
                        + "ELSE STUFF((SELECT N', ' + c.name FROM sys.indexes i JOIN sys.index_columns ic ON ic.object_id = i.object_id AND ic.index_id = i.index_id "
                        + "JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id WHERE i.object_id = o.parent_object_id "
                        + "AND i.name = o.name ORDER BY ic.key_ordinal FOR XML PATH(''), TYPE).value('.', 'nvarchar(max)'), 1, 2, N'') END AS CONSTRAINT_KEYS "
                        + "FROM sys.objects o JOIN sys.objects t ON t.object_id = o.parent_object_id "
                        + "WHERE o.type IN ('F', 'C', 'UQ') AND o.is_ms_shipped = 0"
                        + (string.IsNullOrEmpty(ConstraintName) ? string.Empty : " AND " + NameIs("SCHEMA_NAME(o.schema_id)", "o.name", ConstraintName))
                        + " ORDER BY 1";
                }
            }
            #endregion

            #region Views_Scripts
            public static class Views_Scripts
            {
                /// <summary>
                /// View names in column 0.
                /// </summary>
                public static string GetViews(bool WithSchema, bool IncludeSystemObjects)
                {
                    return ObjectList("sys.views", "1 = 1", WithSchema, IncludeSystemObjects);
                }

                /// <summary>
                /// sys.views row of a view with Schema_Name.
                /// </summary>
                public static string GetViewDetails(string ViewName)
                {
                    return "SELECT v.*, SCHEMA_NAME(v.schema_id) AS [Schema_Name] FROM sys.views v WHERE " + NameIs("SCHEMA_NAME(v.schema_id)", "v.name", ViewName);
                }
            }
            #endregion

            #region procedure
            public static class procedure
            {
                /// <summary>
                /// Procedure names in column 0.
                /// </summary>
                public static string GetProcedure(bool WithSchema, bool IncludeSystemObjects)
                {
                    return ObjectList("sys.procedures", "1 = 1", WithSchema, IncludeSystemObjects);
                }

                /// <summary>
                /// sys.procedures row of a procedure with Schema_Name.
                /// </summary>
                public static string GetProcedureDetails(string ProcedureName)
                {
                    return "SELECT p.*, SCHEMA_NAME(p.schema_id) AS [Schema_Name] FROM sys.procedures p WHERE " + NameIs("SCHEMA_NAME(p.schema_id)", "p.name", ProcedureName);
                }

                /// <summary>
                /// Parameters of a procedure or function in order; a function's return value is the
                /// row with an empty "PARAMETER NAME".
                /// </summary>
                public static string GetProcedureParemeters(string ProcFuncName)
                {
                    return GetProcedureParemeters(ProcFuncName, string.Empty);
                }

                /// <summary>
                /// Parameters of a procedure or function: "PARAMETER NAME", "DATA TYPE", "MAX LENGTH"
                /// (characters for character and binary types, fractional digits for time types, 0
                /// otherwise), PRECISION, SCALE, "IS OUTPUT", "HAS DEFAULT VALUE", SEQUENCE; an empty
                /// ParameterName gives all.
                /// </summary>
                public static string GetProcedureParemeters(string ProcFuncName, string ParameterName)
                {
                    return "SELECT p.name AS [PARAMETER NAME], TYPE_NAME(p.user_type_id) AS [DATA TYPE], "
                        + "CASE WHEN TYPE_NAME(p.system_type_id) IN ('nchar', 'nvarchar') AND p.max_length > 0 THEN p.max_length / 2 "
                        + "WHEN TYPE_NAME(p.system_type_id) IN ('char', 'varchar', 'binary', 'varbinary', 'nchar', 'nvarchar') THEN p.max_length "
                        + "WHEN TYPE_NAME(p.system_type_id) IN ('time', 'datetime2', 'datetimeoffset') THEN p.scale ELSE 0 END AS [MAX LENGTH], "
                        + "p.precision AS PRECISION, p.scale AS SCALE, p.is_output AS [IS OUTPUT], p.has_default_value AS [HAS DEFAULT VALUE], p.parameter_id AS SEQUENCE "
                        + "FROM sys.parameters p JOIN sys.objects o ON o.object_id = p.object_id "
                        + "WHERE " + NameIs("SCHEMA_NAME(o.schema_id)", "o.name", ProcFuncName) + AndNameIs("p.name", ParameterName) + " ORDER BY p.parameter_id";
                }
            }
            #endregion

            #region Function
            public static class Function
            {
                /// <summary>
                /// Function names in column 0.
                /// </summary>
                public static string GetFunction(bool WithSchema, bool IncludeSystemObjects)
                {
                    return ObjectList("sys.objects", "o.type IN ('FN', 'IF', 'TF', 'FS', 'FT')", WithSchema, IncludeSystemObjects);
                }

                /// <summary>
                /// INFORMATION_SCHEMA.ROUTINES row of a function.
                /// </summary>
                public static string GetFunctionDetails(string FunctionName)
                {
                    return "SELECT r.* FROM INFORMATION_SCHEMA.ROUTINES r WHERE r.ROUTINE_TYPE = 'FUNCTION' AND " + NameIs("r.ROUTINE_SCHEMA", "r.ROUTINE_NAME", FunctionName);
                }
            }
            #endregion

            #region Synonyms
            public static class Synonyms
            {
                /// <summary>
                /// Synonym names in column 0.
                /// </summary>
                public static string GetSynonyms(bool WithSchema)
                {
                    return ObjectList("sys.synonyms", "1 = 1", WithSchema, true);
                }

                /// <summary>
                /// Properties of a synonym.
                /// </summary>
                public static string GetSynonymsDetails(string SynonymName)
                {
                    return "SELECT s.object_id, s.name, SCHEMA_NAME(s.schema_id) AS [SCHEMA_NAME], s.type_desc, s.create_date, s.modify_date, s.base_object_name, "
                        + "s.is_ms_shipped, s.is_published, s.is_schema_published FROM sys.synonyms s WHERE " + NameIs("SCHEMA_NAME(s.schema_id)", "s.name", SynonymName);
                }
            }
            #endregion

            #region Assemblies
            public static class Assemblies
            {
                /// <summary>
                /// Assembly names in column 0.
                /// </summary>
                /// <param name="IncludeSystemAssemblies">Include assemblies shipped with the server</param>
                public static string GetAssembly(bool IncludeSystemAssemblies)
                {
                    return "SELECT a.name AS ASSEMBLY_NAME FROM sys.assemblies a" + (IncludeSystemAssemblies ? string.Empty : " WHERE a.is_user_defined = 1") + " ORDER BY a.name";
                }

                /// <summary>
                /// Files of an assembly: "Assembly ID", "Assembly NAME", "File ID", "Data Length".
                /// </summary>
                public static string GetAssemblyDetails(string AssemblyName)
                {
                    return "SELECT a.assembly_id AS [Assembly ID], a.name AS [Assembly NAME], f.file_id AS [File ID], DATALENGTH(f.content) AS [Data Length] "
                        + "FROM sys.assemblies a JOIN sys.assembly_files f ON f.assembly_id = a.assembly_id WHERE a.name = " + Lit(AssemblyName) + " ORDER BY f.file_id";
                }
            }
            #endregion

            #region ServerTypes
            public static class ServerTypes
            {
                /// <summary>
                /// User-defined type names in column 0.
                /// </summary>
                public static string GetUserDefinedTypes(bool WithSchema)
                {
                    return "SELECT " + (WithSchema ? "SCHEMA_NAME(t.schema_id) + N'.' + t.name" : "t.name") + " AS TYPE_NAME FROM sys.types t WHERE t.is_user_defined = 1 ORDER BY 1";
                }

                /// <summary>
                /// systypes row of a type (Name, Type, Status, Length, Prec, Scale, Tdefault, ...).
                /// </summary>
                public static string GetTypes(string TypeName)
                {
                    return "SELECT * FROM systypes WHERE " + NameIs("SCHEMA_NAME(uid)", "name", TypeName);
                }
            }
            #endregion

            #region SecurityTypes
            public static class SecurityTypes
            {
                /// <summary>
                /// Asymmetric key names in column 0.
                /// </summary>
                public static string GetASymmetricKeys()
                {
                    return "SELECT name FROM sys.asymmetric_keys ORDER BY name";
                }

                /// <summary>
                /// sys.asymmetric_keys row of a key.
                /// </summary>
                public static string GetASymmetricKeyDetails(string KeyName)
                {
                    return "SELECT * FROM sys.asymmetric_keys WHERE name = " + Lit(KeyName);
                }

                /// <summary>
                /// Certificate names in column 0.
                /// </summary>
                public static string GetCertificate()
                {
                    return "SELECT name FROM sys.certificates ORDER BY name";
                }

                /// <summary>
                /// sys.certificates row of a certificate.
                /// </summary>
                public static string GetCertificateDetails(string CertificateName)
                {
                    return "SELECT * FROM sys.certificates WHERE name = " + Lit(CertificateName);
                }

                /// <summary>
                /// Symmetric key names in column 0.
                /// </summary>
                public static string GetSymmetricKeys()
                {
                    return "SELECT name FROM sys.symmetric_keys ORDER BY name";
                }

                /// <summary>
                /// sys.symmetric_keys row of a key.
                /// </summary>
                public static string GetSymmetricKeyDetails(string KeyName)
                {
                    return "SELECT * FROM sys.symmetric_keys WHERE name = " + Lit(KeyName);
                }

                /// <summary>
                /// Database audit specification names in column 0.
                /// </summary>
                public static string GetDatabaseAuditSpec()
                {
                    return "SELECT name FROM sys.database_audit_specifications ORDER BY name";
                }

                /// <summary>
                /// sys.database_audit_specifications row of a specification.
                /// </summary>
                public static string GetDatabaseAuditSpecDetails(string SpecificationName)
                {
                    return "SELECT * FROM sys.database_audit_specifications WHERE name = " + Lit(SpecificationName);
                }

                /// <summary>
                /// Schema names in column 0.
                /// </summary>
                public static string GetSchemas()
                {
                    return "SELECT name FROM sys.schemas ORDER BY name";
                }

                /// <summary>
                /// INFORMATION_SCHEMA.SCHEMATA row of a schema.
                /// </summary>
                public static string GetSchemasDetails(string SchemaName)
                {
                    return "SELECT * FROM INFORMATION_SCHEMA.SCHEMATA WHERE SCHEMA_NAME = " + Lit(SchemaName);
                }

                /// <summary>
                /// Database and application role names in column 0.
                /// </summary>
                public static string GetRoles()
                {
                    return "SELECT name FROM sys.database_principals WHERE type IN ('R', 'A') ORDER BY name";
                }

                /// <summary>
                /// sysusers row of a role.
                /// </summary>
                /// <param name="AllRoles">Every role instead of RoleName</param>
                public static string GetRolesDetails(string RoleName, bool AllRoles)
                {
                    return "SELECT * FROM sysusers WHERE (issqlrole = 1 OR isapprole = 1)" + (AllRoles ? string.Empty : " AND name = " + Lit(RoleName)) + " ORDER BY name";
                }

                /// <summary>
                /// Database user names in column 0.
                /// </summary>
                public static string GetUsers()
                {
                    return "SELECT name FROM sys.database_principals WHERE type IN ('S', 'U', 'G', 'C', 'K') ORDER BY name";
                }

                /// <summary>
                /// sysusers row of a user.
                /// </summary>
                /// <param name="AllUsers">Every user instead of UserName</param>
                public static string GetUsersDetails(string UserName, bool AllUsers)
                {
                    return "SELECT * FROM sysusers WHERE issqlrole = 0 AND isapprole = 0" + (AllUsers ? string.Empty : " AND name = " + Lit(UserName)) + " ORDER BY name";
                }

                /// <summary>
                /// Users of the current database that can be scripted (not dbo, guest,
                /// INFORMATION_SCHEMA or sys), name in column 0.
                /// </summary>
                public static string GetDatabaseCurrentSchemas()
                {
                    return "SELECT name FROM sys.database_principals WHERE type IN ('S', 'U', 'G') AND principal_id > 4 ORDER BY name";
                }
            }
            #endregion

            #region GenericScripts
            public static class GenericScripts
            {
                /// <summary>
                /// sys.objects properties of an object.
                /// </summary>
                public static string GetAllObjectDetails(string ObjectName)
                {
                    return "SELECT o.object_id AS Object_ID, o.name AS Name, SCHEMA_NAME(o.schema_id) AS [Schema_Name], OBJECT_NAME(o.parent_object_id) AS Parent_Object, "
                        + "o.type_desc, o.create_date, o.modify_date FROM sys.objects o WHERE " + NameIs("SCHEMA_NAME(o.schema_id)", "o.name", ObjectName);
                }

                /// <summary>
                /// Source text of a module (view, procedure, function, trigger) in column 0.
                /// </summary>
                public static string GetObjectDefinition(string ObjectName)
                {
                    return "SELECT OBJECT_DEFINITION(OBJECT_ID(" + Lit(ObjectName) + ")) AS DEFINITION";
                }

                /// <summary>
                /// Objects the object depends on (first level): type code in column 0 (1 function,
                /// 4 view, 8 table, 16 procedure, 256 trigger, ...), name in column 1.
                /// </summary>
                public static string GetObjectsDependencies_Parent(string ObjectName)
                {
                    // 0x1011FF: all object types, first level only, parents.
                    return "EXEC sp_MSdependencies " + Lit(ObjectName) + ", NULL, 1053183";
                }

                /// <summary>
                /// Objects that depend on the object (first level), columns as in
                /// GetObjectsDependencies_Parent.
                /// </summary>
                public static string GetObjectsDependencies_Child(string ObjectName)
                {
                    // 0x1411FF: all object types, first level only, children.
                    return "EXEC sp_MSdependencies " + Lit(ObjectName) + ", NULL, 1315327";
                }

                /// <summary>
                /// Tables with a foreign key to themselves, "schema.name" in column 0.
                /// </summary>
                public static string GetSelfReferenceTables()
                {
                    return "SELECT DISTINCT SCHEMA_NAME(t.schema_id) + N'.' + t.name AS TABLE_NAME FROM sys.foreign_keys fk "
                        + "JOIN sys.tables t ON t.object_id = fk.parent_object_id WHERE fk.referenced_object_id = fk.parent_object_id";
                }

                /// <summary>
                /// Every user table in delete order, referencing tables before the tables they
                /// reference: dependency level in column 0, "schema.name" in column 1.
                /// </summary>
                public static string GetTableDepenciesDeleteStatementOrder()
                {
                    return "WITH Deps (object_id, Lvl, Path) AS ("
                        + "SELECT t.object_id, 0, CAST(N'/' + CAST(t.object_id AS nvarchar(20)) + N'/' AS nvarchar(max)) FROM sys.tables t WHERE t.is_ms_shipped = 0 "
                        + "UNION ALL SELECT fk.parent_object_id, d.Lvl + 1, d.Path + CAST(fk.parent_object_id AS nvarchar(20)) + N'/' "
                        + "FROM Deps d JOIN sys.foreign_keys fk ON fk.referenced_object_id = d.object_id "
                        + "WHERE fk.parent_object_id <> fk.referenced_object_id AND d.Path NOT LIKE N'%/' + CAST(fk.parent_object_id AS nvarchar(20)) + N'/%') "
                        + "SELECT MAX(d.Lvl) AS DEPENDENCY_LEVEL, OBJECT_SCHEMA_NAME(d.object_id) + N'.' + OBJECT_NAME(d.object_id) AS TABLE_NAME "
                        + "FROM Deps d GROUP BY d.object_id ORDER BY DEPENDENCY_LEVEL DESC, TABLE_NAME OPTION (MAXRECURSION 0)";
                }
            }
            #endregion

            #region ObjectOperations
            public static class ObjectOperations
            {
                /// <summary>
                /// Disables the constraints of every user table.
                /// </summary>
                public static string DisableAllConstraints()
                {
                    return ForEachTable("NOCHECK CONSTRAINT ALL");
                }

                /// <summary>
                /// Enables the constraints of every user table.
                /// </summary>
                public static string EnableAllConstraints()
                {
                    return ForEachTable("CHECK CONSTRAINT ALL");
                }

                /// <summary>
                /// Disables the triggers of every user table.
                /// </summary>
                public static string DisableAllTriggers()
                {
                    return ForEachTable("DISABLE TRIGGER ALL");
                }

                /// <summary>
                /// Enables the triggers of every user table.
                /// </summary>
                public static string EnableAllTriggers()
                {
                    return ForEachTable("ENABLE TRIGGER ALL");
                }

                /// <summary>
                /// Disables one constraint of a table, or all when ConstraintName is empty.
                /// </summary>
                public static string DisableTableConstraints(string TableName, string ConstraintName)
                {
                    return "ALTER TABLE " + Ident(TableName) + " NOCHECK CONSTRAINT " + (string.IsNullOrEmpty(ConstraintName) ? "ALL" : Quote(ConstraintName));
                }

                /// <summary>
                /// Enables one constraint of a table, or all when ConstraintName is empty.
                /// </summary>
                public static string EnableTableConstraints(string TableName, string ConstraintName)
                {
                    return "ALTER TABLE " + Ident(TableName) + " CHECK CONSTRAINT " + (string.IsNullOrEmpty(ConstraintName) ? "ALL" : Quote(ConstraintName));
                }

                /// <summary>
                /// Disables one trigger of a table, or all when TriggerName is empty.
                /// </summary>
                public static string DisableTableTriggers(string TableName, string TriggerName)
                {
                    return "ALTER TABLE " + Ident(TableName) + " DISABLE TRIGGER " + (string.IsNullOrEmpty(TriggerName) ? "ALL" : Quote(TriggerName));
                }

                /// <summary>
                /// Enables one trigger of a table, or all when TriggerName is empty.
                /// </summary>
                public static string EnableTableTriggers(string TableName, string TriggerName)
                {
                    return "ALTER TABLE " + Ident(TableName) + " ENABLE TRIGGER " + (string.IsNullOrEmpty(TriggerName) ? "ALL" : Quote(TriggerName));
                }

                /// <summary>
                /// Online rebuild; SQL Server raises an error where it cannot rebuild online.
                /// </summary>
                public static string RebuildIndexOnline(string TableName, string IndexName)
                {
                    return "ALTER INDEX " + Quote(IndexName) + " ON " + Ident(TableName) + " REBUILD WITH (ONLINE = ON)";
                }

                /// <summary>
                /// Offline rebuild.
                /// </summary>
                public static string RebuildIndexoffline(string TableName, string IndexName)
                {
                    return "ALTER INDEX " + Quote(IndexName) + " ON " + Ident(TableName) + " REBUILD WITH (ONLINE = OFF)";
                }

                /// <summary>
                /// Rebuild with a WITH option list, e.g. "FILLFACTOR = 80, ONLINE = OFF".
                /// </summary>
                public static string RebuildIndexwthOption(string TableName, string IndexName, string RebuildOption)
                {
                    return "ALTER INDEX " + Quote(IndexName) + " ON " + Ident(TableName) + " REBUILD WITH (" + RebuildOption + ")";
                }

                /// <summary>
                /// Reorganise.
                /// </summary>
                public static string ReorganiseIndex(string TableName, string IndexName)
                {
                    return "ALTER INDEX " + Quote(IndexName) + " ON " + Ident(TableName) + " REORGANIZE";
                }

                /// <summary>
                /// Sets index options, e.g. "ALLOW_ROW_LOCKS = ON".
                /// </summary>
                public static string SetIndexOption(string TableName, string IndexName, string SETOption)
                {
                    return "ALTER INDEX " + Quote(IndexName) + " ON " + Ident(TableName) + " SET (" + SETOption + ")";
                }

                /// <summary>
                /// Disables an index.
                /// </summary>
                public static string DisableIndex(string TableName, string IndexName)
                {
                    return "ALTER INDEX " + Quote(IndexName) + " ON " + Ident(TableName) + " DISABLE";
                }

                /// <summary>
                /// Updates every statistic of a table.
                /// </summary>
                public static string UpdateIndexStatistics(string TableName)
                {
                    return "UPDATE STATISTICS " + Ident(TableName);
                }
            }
            #endregion

            #region ServerDBProperty
            public static class ServerDBProperty
            {
                /// <summary>
                /// Server build details, one row per property (Name, Character_Value).
                /// </summary>
                public static string ServerGeneralDetails()
                {
                    return "EXEC master.dbo.xp_msver";
                }

                /// <summary>
                /// sys.servers row of the local server.
                /// </summary>
                public static string ServerAdvanceDetails()
                {
                    return "SELECT * FROM sys.servers WHERE server_id = 0";
                }

                /// <summary>
                /// Databases with their size in KB (int) in column 1.
                /// </summary>
                public static string ServerDatabasesSizes()
                {
                    return "SELECT d.name AS DATABASE_NAME, CAST(SUM(CAST(mf.size AS bigint) * 8) AS int) AS DATABASE_SIZE, d.create_date, d.state_desc, d.recovery_model_desc "
                        + "FROM sys.databases d JOIN sys.master_files mf ON mf.database_id = d.database_id "
                        + "GROUP BY d.name, d.create_date, d.state_desc, d.recovery_model_desc ORDER BY d.name";
                }

                /// <summary>
                /// Memory manager counters in KB; an empty CounterName gives all.
                /// </summary>
                public static string ServerMemoryUsage(string CounterName)
                {
                    return "SELECT RTRIM(counter_name) AS MEMORY_USAGE, cntr_value AS VALUE_KB FROM sys.dm_os_performance_counters "
                        + "WHERE object_name LIKE N'%Memory Manager%'" + AndNameIs("RTRIM(counter_name)", CounterName) + " ORDER BY counter_name";
                }

                /// <summary>
                /// Total physical memory and available memory in KB, columns 0 and 1.
                /// </summary>
                public static string ServerTotalMemoryUsage()
                {
                    return "SELECT total_physical_memory_kb, available_physical_memory_kb FROM sys.dm_os_sys_memory";
                }

                /// <summary>
                /// Load of each processor scheduler.
                /// </summary>
                public static string ServerPerformance()
                {
                    return "SELECT scheduler_id, cpu_id, status, is_online, current_tasks_count, runnable_tasks_count, current_workers_count, "
                        + "active_workers_count, work_queue_count, pending_disk_io_count, load_factor FROM sys.dm_os_schedulers WHERE scheduler_id < 255";
                }

                /// <summary>
                /// User sessions with their connection.
                /// </summary>
                public static string SQLServerSessions()
                {
                    return "SELECT s.session_id, s.login_name, s.host_name, s.program_name, s.status, c.client_net_address, s.login_time, "
                        + "s.last_request_end_time, s.cpu_time, s.memory_usage, s.reads, s.writes "
                        + "FROM sys.dm_exec_sessions s LEFT JOIN sys.dm_exec_connections c ON c.session_id = s.session_id WHERE s.is_user_process = 1";
                }

                /// <summary>
                /// Connections from one client network address.
                /// </summary>
                public static string ServerConnection(string Client_net_Address)
                {
                    return "SELECT c.*, s.login_name, s.host_name, s.program_name FROM sys.dm_exec_connections c "
                        + "JOIN sys.dm_exec_sessions s ON s.session_id = c.session_id WHERE c.client_net_address = " + Lit(Client_net_Address);
                }

                /// <summary>
                /// Logins and server roles.
                /// </summary>
                public static string ServerPrincipal()
                {
                    return "SELECT name, type_desc, is_disabled, default_database_name, create_date, modify_date FROM sys.server_principals "
                        + "WHERE type IN ('S', 'U', 'G', 'R') ORDER BY name";
                }

                /// <summary>
                /// Every server permission (permission_name, GRANTOR).
                /// </summary>
                public static string ServerUserPermission()
                {
                    return "SELECT DISTINCT permission_name, SUSER_SNAME() AS GRANTOR FROM sys.fn_builtin_permissions(N'SERVER') ORDER BY permission_name";
                }

                /// <summary>
                /// Server permissions of a login or server role (permission_name, state_desc, GRANTOR).
                /// </summary>
                public static string ServerPermission(string PrincipalName)
                {
                    return "SELECT p.permission_name, p.state_desc, SUSER_NAME(p.grantor_principal_id) AS GRANTOR FROM sys.server_permissions p "
                        + "JOIN sys.server_principals sp ON sp.principal_id = p.grantee_principal_id WHERE sp.name = " + Lit(PrincipalName);
                }

                /// <summary>
                /// Server processes (sp_who2: HostName "." for background processes, DBName, ...).
                /// </summary>
                public static string ServerDBUsers()
                {
                    return "EXEC sp_who2";
                }

                /// <summary>
                /// sp_helpdb of a database: its details, then its files.
                /// </summary>
                public static string DatabasesGeneralDetails(string DatabaseName)
                {
                    return "EXEC sp_helpdb " + Lit(DatabaseName);
                }

                /// <summary>
                /// Collation of a database in the Collation column.
                /// </summary>
                public static string DatabaseCollation(string DatabaseName)
                {
                    return "SELECT CONVERT(sysname, DATABASEPROPERTYEX(" + Lit(DatabaseName) + ", 'Collation')) AS Collation";
                }

                /// <summary>
                /// File groups of the current database.
                /// </summary>
                public static string DatabasesFilesGroup()
                {
                    return "SELECT fg.name AS FILEGROUP_NAME, fg.data_space_id, fg.type_desc, fg.is_default, fg.is_read_only, "
                        + "(SELECT COUNT(*) FROM sys.database_files f WHERE f.data_space_id = fg.data_space_id) AS FILES FROM sys.filegroups fg ORDER BY fg.data_space_id";
                }

                /// <summary>
                /// Users and roles of the current database.
                /// </summary>
                public static string DatabasePrincipals()
                {
                    return "SELECT name, type_desc, default_schema_name, create_date, modify_date FROM sys.database_principals "
                        + "WHERE type IN ('S', 'U', 'G', 'R', 'A') ORDER BY name";
                }

                /// <summary>
                /// Every database permission (permission_name, GRANTOR).
                /// </summary>
                public static string DatabaseUserPermissions()
                {
                    return "SELECT DISTINCT permission_name, USER_NAME() AS GRANTOR FROM sys.fn_builtin_permissions(N'DATABASE') ORDER BY permission_name";
                }

                /// <summary>
                /// Database permissions of a user or role (permission_name, state_desc, GRANTOR).
                /// </summary>
                public static string DatabasePermission(string PrincipalName)
                {
                    return "SELECT p.permission_name, p.state_desc, USER_NAME(p.grantor_principal_id) AS GRANTOR FROM sys.database_permissions p "
                        + "WHERE p.class = 0 AND p.grantee_principal_id = DATABASE_PRINCIPAL_ID(" + Lit(PrincipalName) + ")";
                }

                /// <summary>
                /// sys.databases row of a database.
                /// </summary>
                public static string DatabasesOptionDetails(string DatabaseName)
                {
                    return "SELECT * FROM sys.databases WHERE name = " + Lit(DatabaseName);
                }

                /// <summary>
                /// Latest cached queries of the current database.
                /// </summary>
                public static string DatabaseQueryHistory()
                {
                    return "SELECT TOP 1000 qs.last_execution_time, qs.execution_count, st.text AS QUERY_TEXT, qs.total_elapsed_time, qs.total_worker_time, "
                        + "qs.total_logical_reads FROM sys.dm_exec_query_stats qs CROSS APPLY sys.dm_exec_sql_text(qs.sql_handle) st "
                        + "CROSS APPLY sys.dm_exec_plan_attributes(qs.plan_handle) pa WHERE pa.attribute = 'dbid' AND CONVERT(int, pa.value) = DB_ID() "
                        + "ORDER BY qs.last_execution_time DESC";
                }

                /// <summary>
                /// Users and roles holding permissions on an object.
                /// </summary>
                public static string ObjectPrincipals(string ObjectName)
                {
                    return "SELECT DISTINCT dp.name, dp.type_desc FROM sys.database_permissions p JOIN sys.objects o ON o.object_id = p.major_id "
                        + "JOIN sys.database_principals dp ON dp.principal_id = p.grantee_principal_id "
                        + "WHERE p.class = 1 AND " + NameIs("SCHEMA_NAME(o.schema_id)", "o.name", ObjectName) + " ORDER BY dp.name";
                }

                /// <summary>
                /// Every object permission with the state a user or role has on the object
                /// (Permission_Name, GRANTOR, state_desc).
                /// </summary>
                public static string ObjectPermission(string ObjectName, string PrincipalName)
                {
                    return "SELECT bp.permission_name AS Permission_Name, USER_NAME(p.grantor_principal_id) AS GRANTOR, p.state_desc "
                        + "FROM sys.fn_builtin_permissions(N'OBJECT') bp LEFT JOIN (sys.database_permissions p JOIN sys.objects o ON o.object_id = p.major_id) "
                        + "ON p.class = 1 AND p.minor_id = 0 AND p.permission_name COLLATE DATABASE_DEFAULT = bp.permission_name COLLATE DATABASE_DEFAULT "
                        + "AND p.grantee_principal_id = DATABASE_PRINCIPAL_ID(" + Lit(PrincipalName) + ") AND " + NameIs("SCHEMA_NAME(o.schema_id)", "o.name", ObjectName)
                        + " ORDER BY bp.permission_name";
                }
            }
            #endregion
        }
        #endregion

        #region ORACLEScript
        /// <summary>
        /// Oracle text. Lists take "UserObjects": true reads the USER_ views and gives plain names,
        /// false reads the ALL_ (or DBA_) views and gives "OWNER.NAME". "IncludeSystemObjects"
        /// false leaves out generated and secondary objects. Names go in as escaped literals; DDL
        /// on a passed name runs as a PL/SQL block that quotes the name with DBMS_ASSERT.
        /// </summary>
        public static class ORACLEScript
        {
            #region Helpers

            /// <summary>
            /// 'O''Neil' from O'Neil.
            /// </summary>
            private static string L(string Value)
            {
                return "'" + clsGeneral.AddSingleQuoteIfAny(Value) + "'";
            }

            /// <summary>
            /// Expression giving the name as a quoted identifier, case kept.
            /// </summary>
            private static string Q(string Name)
            {
                return "DBMS_ASSERT.ENQUOTE_NAME(" + L(Name) + ", FALSE)";
            }

            /// <summary>
            /// One PL/SQL block that runs the DDL built by the expression.
            /// </summary>
            private static string Exec(string DDLExpression)
            {
                return "BEGIN EXECUTE IMMEDIATE " + DDLExpression + "; END;";
            }

            /// <summary>
            /// Runs the DDL for every row of the query; the expression reads the loop row as r.
            /// </summary>
            private static string ExecEach(string Query, string DDLExpression)
            {
                return "BEGIN FOR r IN (" + Query + ") LOOP EXECUTE IMMEDIATE " + DDLExpression + "; END LOOP; END;";
            }

            /// <summary>
            /// Names of one object type from USER_OBJECTS or ALL_OBJECTS; recycle bin names never.
            /// </summary>
            private static string Objects(string ObjectType, bool UserObjects, bool IncludeSystemObjects)
            {
                string sql = UserObjects ? "SELECT OBJECT_NAME FROM USER_OBJECTS WHERE OBJECT_TYPE = " + L(ObjectType)
                                         : "SELECT OWNER || '.' || OBJECT_NAME AS OBJECT_NAME FROM ALL_OBJECTS WHERE OBJECT_TYPE = " + L(ObjectType);
                sql += " AND OBJECT_NAME NOT LIKE 'BIN$%'";
                if (!IncludeSystemObjects)
                {
                    sql += " AND GENERATED = 'N' AND SECONDARY = 'N'" + (UserObjects ? "" : " AND OWNER NOT IN ('SYS', 'SYSTEM')");
                }
                return sql + " ORDER BY 1";
            }

            /// <summary>
            /// The USER_OBJECTS / ALL_OBJECTS row of one object; in ALL_ the user's own comes first.
            /// </summary>
            private static string ObjectDetails(string ObjectType, string Name, bool UserObjects)
            {
                return UserObjects ? "SELECT * FROM USER_OBJECTS WHERE OBJECT_TYPE = " + L(ObjectType) + " AND OBJECT_NAME = " + L(Name)
                                   : "SELECT * FROM ALL_OBJECTS WHERE OBJECT_TYPE = " + L(ObjectType) + " AND OBJECT_NAME = " + L(Name) + " ORDER BY DECODE(OWNER, USER, 0, 1)";
            }

            /// <summary>
            /// Names from USER_&lt;View&gt; or, qualified with the owner, from &lt;AllPrefix&gt;&lt;View&gt;.
            /// </summary>
            private static string List(string View, string Column, bool UserObjects, string OwnerColumn = "OWNER", string AllPrefix = "ALL_")
            {
                return UserObjects ? "SELECT " + Column + " FROM USER_" + View + " ORDER BY 1"
                                   : "SELECT " + OwnerColumn + " || '.' || " + Column + " AS " + Column + " FROM " + AllPrefix + View + " ORDER BY 1";
            }

            /// <summary>
            /// Rows of one named object from USER_&lt;View&gt; or &lt;AllPrefix&gt;&lt;View&gt;.
            /// </summary>
            private static string Detail(string View, string Column, string Name, bool UserObjects, string OwnerColumn = "OWNER", string AllPrefix = "ALL_", string Columns = "*")
            {
                return UserObjects ? "SELECT " + Columns + " FROM USER_" + View + " WHERE " + Column + " = " + L(Name)
                                   : "SELECT " + Columns + " FROM " + AllPrefix + View + " WHERE " + Column + " = " + L(Name) + " ORDER BY DECODE(" + OwnerColumn + ", USER, 0, 1)";
            }

            /// <summary>
            /// DBMS_METADATA type name of an object type.
            /// </summary>
            private static string MetadataType(clsGlobal.eObjectType ObjectType)
            {
                switch (ObjectType)
                {
                    case clsGlobal.eObjectType.Tables: return "TABLE";
                    case clsGlobal.eObjectType.Views: return "VIEW";
                    case clsGlobal.eObjectType.Procedures: return "PROCEDURE";
                    case clsGlobal.eObjectType.Functions: return "FUNCTION";
                    case clsGlobal.eObjectType.Keys:
                    case clsGlobal.eObjectType.Constraints: return "CONSTRAINT";
                    case clsGlobal.eObjectType.Triggers: return "TRIGGER";
                    case clsGlobal.eObjectType.Indexes: return "INDEX";
                    case clsGlobal.eObjectType.Users:
                    case clsGlobal.eObjectType.Other_Users: return "USER";
                    case clsGlobal.eObjectType.Roles: return "ROLE";
                    case clsGlobal.eObjectType.Packages: return "PACKAGE";
                    case clsGlobal.eObjectType.Queues: return "AQ_QUEUE";
                    case clsGlobal.eObjectType.Queues_Tables: return "AQ_QUEUE_TABLE";
                    case clsGlobal.eObjectType.Types: return "TYPE";
                    case clsGlobal.eObjectType.Sequences: return "SEQUENCE";
                    case clsGlobal.eObjectType.Materialized_Views: return "MATERIALIZED_VIEW";
                    case clsGlobal.eObjectType.Materialized_Views_Logs: return "MATERIALIZED_VIEW_LOG";
                    case clsGlobal.eObjectType.Synonyms: return "SYNONYM";
                    case clsGlobal.eObjectType.Database_Links: return "DB_LINK";
                    case clsGlobal.eObjectType.Directories: return "DIRECTORY";
                    case clsGlobal.eObjectType.XML_Schemas: return "XMLSCHEMA";
                    case clsGlobal.eObjectType.TableSpace: return "TABLESPACE";
                    default: return ObjectType.ToString().ToUpper();
                }
            }

            /// <summary>
            /// USER_OBJECTS type name of an object type (dependencies).
            /// </summary>
            private static string DictionaryType(clsGlobal.eObjectType ObjectType)
            {
                return MetadataType(ObjectType).Replace('_', ' ');
            }

            /// <summary>
            /// Per column of an index: owner, table, index, uniqueness flag (1/0), columns joined
            /// with commas in position order.
            /// </summary>
            private static string IndexColumnsCTE(string Owner)
            {
                return "WITH IC AS (SELECT i.TABLE_OWNER, i.TABLE_NAME, i.OWNER, i.INDEX_NAME, DECODE(i.UNIQUENESS, 'UNIQUE', 1, 0) AS IS_UNIQUE, " +
                       "LISTAGG(c.COLUMN_NAME, ',') WITHIN GROUP (ORDER BY c.COLUMN_POSITION) AS COLS " +
                       "FROM ALL_INDEXES i JOIN ALL_IND_COLUMNS c ON c.INDEX_OWNER = i.OWNER AND c.INDEX_NAME = i.INDEX_NAME " +
                       "WHERE i.TABLE_OWNER = " + L(Owner) + " GROUP BY i.TABLE_OWNER, i.TABLE_NAME, i.OWNER, i.INDEX_NAME, i.UNIQUENESS) ";
            }

            /// <summary>
            /// Foreign keys with parent table: c (child constraint) joined to r (parent constraint).
            /// </summary>
            private const string ForeignKeyJoin = " FROM USER_CONSTRAINTS c JOIN ALL_CONSTRAINTS r ON r.OWNER = c.R_OWNER AND r.CONSTRAINT_NAME = c.R_CONSTRAINT_NAME WHERE c.CONSTRAINT_TYPE = 'R'";

            #endregion

            #region ADMIN

            public static class ADMIN
            {
                /// <summary>
                /// One row: instance name, version, startup time, logins (RESTRICTED / ALLOWED).
                /// </summary>
                public static string GetServerDetails()
                {
                    return "SELECT INSTANCE_NAME, VERSION, TO_CHAR(STARTUP_TIME, 'YYYY-MM-DD HH24:MI:SS') AS STARTUP_TIME, LOGINS FROM V$INSTANCE";
                }

                /// <summary>
                /// One row: created, platform, database role, log mode.
                /// </summary>
                public static string GetDatabaseDetails()
                {
                    return "SELECT TO_CHAR(CREATED, 'YYYY-MM-DD HH24:MI:SS') AS CREATED, PLATFORM_NAME, DATABASE_ROLE, LOG_MODE FROM V$DATABASE";
                }

                /// <summary>
                /// The processes parameter as text.
                /// </summary>
                public static string GetCheckLimitOfProcessNumberInDB()
                {
                    return "SELECT VALUE FROM V$PARAMETER WHERE NAME = 'processes'";
                }

                /// <summary>
                /// Number of server processes now running.
                /// </summary>
                public static string GetCheckNumberOfProcessInDB()
                {
                    return "SELECT COUNT(*) AS PROCESSES FROM V$PROCESS";
                }

                /// <summary>
                /// One row of counts: critical, warning, notification alerts outstanding.
                /// </summary>
                public static string GetAlerts()
                {
                    return "SELECT COUNT(CASE WHEN MESSAGE_TYPE = 'Warning' AND MESSAGE_LEVEL = 1 THEN 1 END) AS CRITICAL, " +
                           "COUNT(CASE WHEN MESSAGE_TYPE = 'Warning' AND MESSAGE_LEVEL <> 1 THEN 1 END) AS WARNING, " +
                           "COUNT(CASE WHEN MESSAGE_TYPE = 'Notification' THEN 1 END) AS NOTIFICATION FROM DBA_OUTSTANDING_ALERTS";
                }

                /// <summary>
                /// 13 rows (NAME, VALUE) in this order: consistent gets, db block gets, execute
                /// count, hard parses, soft parses, parse time cpu, parse time elapsed, physical
                /// reads, session cursor cache hits, sorts (disk), sorts (memory), table scans
                /// (long tables), table scans (short tables).
                /// </summary>
                public static string GetHitRatioDetails()
                {
                    return "SELECT NAME, VALUE FROM (" +
                           "SELECT NAME, VALUE, DECODE(NAME, 'consistent gets', 1, 'db block gets', 2, 'execute count', 3, 'parse count (hard)', 4, " +
                           "'parse time cpu', 6, 'parse time elapsed', 7, 'physical reads', 8, 'session cursor cache hits', 9, 'sorts (disk)', 10, " +
                           "'sorts (memory)', 11, 'table scans (long tables)', 12, 'table scans (short tables)', 13) AS POS FROM V$SYSSTAT " +
                           "UNION ALL SELECT 'parse count (soft)', t.VALUE - h.VALUE, 5 FROM V$SYSSTAT t, V$SYSSTAT h " +
                           "WHERE t.NAME = 'parse count (total)' AND h.NAME = 'parse count (hard)') WHERE POS IS NOT NULL ORDER BY POS";
                }

                /// <summary>
                /// One row: gets, get hits, get hit %, pins, reloads, reload ratio % (100 less
                /// reloads per pin), pin hits, pin hit %.
                /// </summary>
                public static string GetLibraryCache()
                {
                    return "SELECT SUM(GETS) AS GETS, SUM(GETHITS) AS GETHITS, ROUND(SUM(GETHITS) / NULLIF(SUM(GETS), 0) * 100, 2) AS GETHITRATIO, " +
                           "SUM(PINS) AS PINS, SUM(RELOADS) AS RELOADS, ROUND((1 - SUM(RELOADS) / NULLIF(SUM(PINS), 0)) * 100, 2) AS RELOADRATIO, " +
                           "SUM(PINHITS) AS PINHITS, ROUND(SUM(PINHITS) / NULLIF(SUM(PINS), 0) * 100, 2) AS PINHITRATIO FROM V$LIBRARYCACHE";
                }

                /// <summary>
                /// One row: dictionary cache gets, misses, hit %.
                /// </summary>
                public static string GetDataDictionaryRatio()
                {
                    return "SELECT SUM(GETS) AS GETS, SUM(GETMISSES) AS GETMISSES, ROUND((1 - SUM(GETMISSES) / NULLIF(SUM(GETS), 0)) * 100, 2) AS HITRATIO FROM V$ROWCACHE";
                }

                public static string GetEnableRestrictedSession()
                {
                    return "ALTER SYSTEM ENABLE RESTRICTED SESSION";
                }

                public static string GetDisableRestrictedSession()
                {
                    return "ALTER SYSTEM DISABLE RESTRICTED SESSION";
                }
            }

            #endregion

            #region Analysis

            public static class Analysis
            {
                /// <summary>
                /// Indexes whose columns lead another index of the same table: owner, table,
                /// included index, including index, then each one's uniqueness flag (1/0).
                /// </summary>
                public static string GetIncludedIndexAnalysis(string OWNER)
                {
                    return IndexColumnsCTE(OWNER) +
                           "SELECT a.TABLE_OWNER AS OWNER, a.TABLE_NAME, a.INDEX_NAME AS INCLUDED_INDEX, b.INDEX_NAME AS INCLUDING_INDEX, a.IS_UNIQUE AS INCLUDED_UNIQUE, b.IS_UNIQUE AS INCLUDING_UNIQUE " +
                           "FROM IC a JOIN IC b ON b.TABLE_OWNER = a.TABLE_OWNER AND b.TABLE_NAME = a.TABLE_NAME AND NOT (b.OWNER = a.OWNER AND b.INDEX_NAME = a.INDEX_NAME) " +
                           "AND INSTR(b.COLS || ',', a.COLS || ',') = 1 ORDER BY a.TABLE_NAME, a.INDEX_NAME";
                }

                /// <summary>
                /// Non-unique indexes led by a unique index's columns: table owner, table, unique
                /// index owner and name, non-unique index owner and name, unique flag, non-unique flag.
                /// </summary>
                public static string GetMissingIndexUniquenessAnalysis(string OWNER)
                {
                    return IndexColumnsCTE(OWNER) +
                           "SELECT u.TABLE_OWNER, u.TABLE_NAME, u.OWNER AS UNIQUE_INDEX_OWNER, u.INDEX_NAME AS UNIQUE_INDEX_NAME, n.OWNER AS NONUNIQUE_INDEX_OWNER, " +
                           "n.INDEX_NAME AS NONUNIQUE_INDEX_NAME, u.IS_UNIQUE AS UNIQUE_FLAG, n.IS_UNIQUE AS NONUNIQUE_FLAG " +
                           "FROM IC u JOIN IC n ON n.TABLE_OWNER = u.TABLE_OWNER AND n.TABLE_NAME = u.TABLE_NAME AND INSTR(n.COLS || ',', u.COLS || ',') = 1 " +
                           "WHERE u.IS_UNIQUE = 1 AND n.IS_UNIQUE = 0 ORDER BY u.TABLE_NAME, n.INDEX_NAME";
                }

                /// <summary>
                /// Columns of one index of a table, in position order.
                /// </summary>
                public static string GetIncludedIndexInfo(string IndexName, string TableName)
                {
                    return "SELECT c.INDEX_NAME, c.COLUMN_NAME, c.COLUMN_POSITION, c.DESCEND, i.UNIQUENESS FROM ALL_IND_COLUMNS c " +
                           "JOIN ALL_INDEXES i ON i.OWNER = c.INDEX_OWNER AND i.INDEX_NAME = c.INDEX_NAME " +
                           "WHERE c.INDEX_NAME = " + L(IndexName) + " AND c.TABLE_NAME = " + L(TableName) + " ORDER BY c.COLUMN_POSITION";
                }

                public static string GetIncludingIndexInfo(string IndexName, string TableName)
                {
                    return GetIncludedIndexInfo(IndexName, TableName);
                }

                /// <summary>
                /// Foreign keys whose columns lead no index: owner, table, constraint, table rows.
                /// An empty ReferenceTableName takes keys to every parent table.
                /// </summary>
                public static string GetUnindexedConstraintsAnalysis(string OWNER, string ReferenceTableName)
                {
                    return "WITH FK AS (SELECT c.OWNER, c.TABLE_NAME, c.CONSTRAINT_NAME, c.R_OWNER, c.R_CONSTRAINT_NAME, " +
                           "LISTAGG(cc.COLUMN_NAME, ',') WITHIN GROUP (ORDER BY cc.POSITION) AS COLS FROM ALL_CONSTRAINTS c " +
                           "JOIN ALL_CONS_COLUMNS cc ON cc.OWNER = c.OWNER AND cc.CONSTRAINT_NAME = c.CONSTRAINT_NAME " +
                           "WHERE c.CONSTRAINT_TYPE = 'R' AND c.OWNER = " + L(OWNER) + " GROUP BY c.OWNER, c.TABLE_NAME, c.CONSTRAINT_NAME, c.R_OWNER, c.R_CONSTRAINT_NAME), " +
                           "IX AS (SELECT TABLE_OWNER, TABLE_NAME, LISTAGG(COLUMN_NAME, ',') WITHIN GROUP (ORDER BY COLUMN_POSITION) AS COLS FROM ALL_IND_COLUMNS " +
                           "WHERE TABLE_OWNER = " + L(OWNER) + " GROUP BY INDEX_OWNER, INDEX_NAME, TABLE_OWNER, TABLE_NAME) " +
                           "SELECT f.OWNER, f.TABLE_NAME, f.CONSTRAINT_NAME, t.NUM_ROWS FROM FK f " +
                           "JOIN ALL_TABLES t ON t.OWNER = f.OWNER AND t.TABLE_NAME = f.TABLE_NAME " +
                           "JOIN ALL_CONSTRAINTS r ON r.OWNER = f.R_OWNER AND r.CONSTRAINT_NAME = f.R_CONSTRAINT_NAME " +
                           "WHERE NOT EXISTS (SELECT 1 FROM IX i WHERE i.TABLE_OWNER = f.OWNER AND i.TABLE_NAME = f.TABLE_NAME AND INSTR(i.COLS || ',', f.COLS || ',') = 1)" +
                           (string.IsNullOrEmpty(ReferenceTableName) ? "" : " AND r.TABLE_NAME = " + L(ReferenceTableName)) +
                           " ORDER BY f.TABLE_NAME, f.CONSTRAINT_NAME";
                }

                /// <summary>
                /// Column names of one foreign key, in key order.
                /// </summary>
                public static string GetUnindexedConstraintColumns(string OWNER, string TableName, string ForeignKeyName)
                {
                    return "SELECT COLUMN_NAME FROM ALL_CONS_COLUMNS WHERE OWNER = " + L(OWNER) + " AND TABLE_NAME = " + L(TableName) +
                           " AND CONSTRAINT_NAME = " + L(ForeignKeyName) + " ORDER BY POSITION";
                }

                /// <summary>
                /// The user's tables with no index: name, rows, average row length, blocks.
                /// </summary>
                public static string GetTablesWithoutIndexes()
                {
                    return "SELECT t.TABLE_NAME, t.NUM_ROWS, t.AVG_ROW_LEN, t.BLOCKS FROM USER_TABLES t WHERE t.TABLE_NAME NOT LIKE 'BIN$%' " +
                           "AND NOT EXISTS (SELECT 1 FROM USER_INDEXES i WHERE i.TABLE_NAME = t.TABLE_NAME) ORDER BY t.TABLE_NAME";
                }
            }

            #endregion

            #region DatabaseLinks

            public static class DatabaseLinks
            {
                public static string GetDatabaseLinks(bool UserObjects)
                {
                    return List("DB_LINKS", "DB_LINK", UserObjects);
                }

                public static string GetDatabaseLinksDetails(string Name, bool UserObjects)
                {
                    return Detail("DB_LINKS", "DB_LINK", Name, UserObjects);
                }
            }

            #endregion

            #region Dictionaries

            public static class Dictionaries
            {
                /// <summary>
                /// TABLE_NAME, COMMENTS of the data dictionary; only USER_ views when asked.
                /// </summary>
                public static string GetDictionaries(bool UserDictionariesOnly)
                {
                    return "SELECT TABLE_NAME, COMMENTS FROM DICTIONARY" + (UserDictionariesOnly ? " WHERE TABLE_NAME LIKE 'USER_%'" : "") + " ORDER BY TABLE_NAME";
                }

                /// <summary>
                /// Dictionary views starting with the group text ("ALL_", "USER_", "DBA_", "V$_");
                /// the "_" is the LIKE one-character wildcard, so "V$_" takes every V$ view.
                /// </summary>
                public static string GetDictionariesGroups(string Group)
                {
                    return "SELECT TABLE_NAME, COMMENTS FROM DICTIONARY WHERE TABLE_NAME LIKE " + L(Group + "%") + " ORDER BY TABLE_NAME";
                }

                /// <summary>
                /// Dictionary views outside the four groups.
                /// </summary>
                public static string GetDictionariesNonGroups()
                {
                    return "SELECT TABLE_NAME, COMMENTS FROM DICTIONARY WHERE TABLE_NAME NOT LIKE 'ALL_%' AND TABLE_NAME NOT LIKE 'USER_%' " +
                           "AND TABLE_NAME NOT LIKE 'DBA_%' AND TABLE_NAME NOT LIKE 'V$_%' ORDER BY TABLE_NAME";
                }
            }

            #endregion

            #region Directories

            public static class Directories
            {
                /// <summary>
                /// Directory names; GrantedOnly keeps those granted to UserName or PUBLIC.
                /// </summary>
                public static string GetAllDirectories(bool GrantedOnly, string UserName)
                {
                    return "SELECT DIRECTORY_NAME FROM ALL_DIRECTORIES" +
                           (GrantedOnly ? " WHERE DIRECTORY_NAME IN (SELECT TABLE_NAME FROM ALL_TAB_PRIVS WHERE GRANTEE IN (UPPER(" + L(UserName) + "), 'PUBLIC'))" : "") +
                           " ORDER BY 1";
                }

                public static string GetDirectoriesDetail(string Name)
                {
                    return "SELECT * FROM ALL_DIRECTORIES WHERE DIRECTORY_NAME = " + L(Name);
                }
            }

            #endregion

            #region Function

            public static class Function
            {
                public static string GetFunction(bool UserObjects, bool IncludeSystemObjects)
                {
                    return Objects("FUNCTION", UserObjects, IncludeSystemObjects);
                }

                public static string GetFunctionDetails(string Name, bool UserObjects)
                {
                    return ObjectDetails("FUNCTION", Name, UserObjects);
                }
            }

            #endregion

            #region GenericScripts

            public static class GenericScripts
            {
                /// <summary>
                /// One row, one column: the DDL of the object (DBMS_METADATA type name given).
                /// </summary>
                public static string GetObjectDefinition(string ObjectType, string ObjectName)
                {
                    return "SELECT DBMS_METADATA.GET_DDL(" + L(ObjectType.Trim().ToUpper().Replace(' ', '_')) + ", " + L(ObjectName) + ") AS DEFINITION FROM DUAL";
                }

                public static string GetObjectDefinition(clsGlobal.eObjectType ObjectType, string ObjectName)
                {
                    return GetObjectDefinition(MetadataType(ObjectType), ObjectName);
                }

                /// <summary>
                /// Dependencies of one kind. Tables go by foreign key: REFERENCED_TABLE is the
                /// table to visit next (the parent for ParentSide, the child otherwise) with
                /// REFERENCED_OWNER, REFERENCED_BY, REFERENCED_BY_OWNER, FOREIGN_KEY, STATUS,
                /// LAST_CHANGE. Other objects go by USER_DEPENDENCIES between objects of the same
                /// type, REFERENCED_NAME being the one to visit next; views also get the table
                /// columns.
                /// </summary>
                private static string Dependencies(string ParentName, string ChildName, clsGlobal.eObjectType ObjectType, bool ParentSide)
                {
                    if (ObjectType == clsGlobal.eObjectType.Tables)
                    {
                        string sql = ParentSide ? "SELECT r.TABLE_NAME AS REFERENCED_TABLE, r.OWNER AS REFERENCED_OWNER, c.TABLE_NAME AS REFERENCED_BY, c.OWNER AS REFERENCED_BY_OWNER"
                                                : "SELECT c.TABLE_NAME AS REFERENCED_TABLE, c.OWNER AS REFERENCED_OWNER, r.TABLE_NAME AS REFERENCED_BY, r.OWNER AS REFERENCED_BY_OWNER";
                        sql += ", c.CONSTRAINT_NAME AS FOREIGN_KEY, c.STATUS, c.LAST_CHANGE" + ForeignKeyJoin;
                        if (ParentName != null) sql += " AND r.TABLE_NAME = " + L(ParentName);
                        if (ChildName != null) sql += " AND c.TABLE_NAME = " + L(ChildName);
                        return sql + " ORDER BY 1";
                    }
                    string select = ParentSide ? "SELECT d.NAME, d.TYPE, d.REFERENCED_OWNER, d.REFERENCED_NAME, d.REFERENCED_TYPE, d.REFERENCED_LINK_NAME, d.SCHEMAID, d.DEPENDENCY_TYPE"
                                               : "SELECT d.REFERENCED_NAME AS NAME, d.REFERENCED_TYPE AS TYPE, USER AS REFERENCED_OWNER, d.NAME AS REFERENCED_NAME, d.TYPE AS REFERENCED_TYPE, d.REFERENCED_LINK_NAME, d.SCHEMAID, d.DEPENDENCY_TYPE";
                    if (ObjectType == clsGlobal.eObjectType.Views)
                    {
                        select += ParentSide ? ", d.REFERENCED_NAME AS REFERENCED_TABLE, d.NAME AS REFERENCED_BY" : ", d.NAME AS REFERENCED_TABLE, d.REFERENCED_NAME AS REFERENCED_BY";
                        select += ", USER AS REFERENCED_BY_OWNER, CAST(NULL AS VARCHAR2(30)) AS FOREIGN_KEY, CAST(NULL AS VARCHAR2(8)) AS STATUS, CAST(NULL AS DATE) AS LAST_CHANGE";
                    }
                    string where = " FROM USER_DEPENDENCIES d WHERE d.TYPE = " + L(DictionaryType(ObjectType)) + " AND d.REFERENCED_TYPE = d.TYPE AND d.REFERENCED_OWNER = USER";
                    if (ParentName != null) where += " AND d.REFERENCED_NAME = " + L(ParentName);
                    if (ChildName != null) where += " AND d.NAME = " + L(ChildName);
                    return select + where + " ORDER BY 1";
                }

                /// <summary>
                /// What the object depends on (its parents).
                /// </summary>
                public static string GetObjectsDependencies_Parent(string ObjectName, clsGlobal.eObjectType ObjectType)
                {
                    return Dependencies(null, ObjectName, ObjectType, true);
                }

                /// <summary>
                /// What depends on the object (its children).
                /// </summary>
                public static string GetObjectsDependencies_Child(string ObjectName, clsGlobal.eObjectType ObjectType)
                {
                    return Dependencies(ObjectName, null, ObjectType, false);
                }

                /// <summary>
                /// The link between a parent and the child that depends on it.
                /// </summary>
                public static string GetObjectsDependencies(string ParentObjectName, string ChildObjectName, clsGlobal.eObjectType ObjectType)
                {
                    return Dependencies(ParentObjectName, ChildObjectName, ObjectType, true);
                }

                /// <summary>
                /// Tables with a foreign key to themselves (TABLE_NAME).
                /// </summary>
                public static string GetSelfReferenceTables()
                {
                    return "SELECT DISTINCT c.TABLE_NAME" + ForeignKeyJoin + " AND r.OWNER = USER AND r.TABLE_NAME = c.TABLE_NAME";
                }

                /// <summary>
                /// PARENT_TABLE, CHILD_TABLE for every foreign key between two different tables.
                /// </summary>
                public static string GetParentChildrenTables()
                {
                    return "SELECT DISTINCT r.TABLE_NAME AS PARENT_TABLE, c.TABLE_NAME AS CHILD_TABLE" + ForeignKeyJoin + " AND r.OWNER = USER AND r.TABLE_NAME <> c.TABLE_NAME";
                }
            }

            #endregion

            #region MaterializedViews

            public static class MaterializedViews
            {
                public static string GetMaterializedViews(bool UserObjects)
                {
                    return List("MVIEWS", "MVIEW_NAME", UserObjects);
                }

                public static string GetMaterializedViewsDetails(string Name, bool UserObjects)
                {
                    return Detail("MVIEWS", "MVIEW_NAME", Name, UserObjects);
                }

                public static string GetMaterializedViewsLogs(bool UserObjects)
                {
                    return List("MVIEW_LOGS", "LOG_TABLE", UserObjects, "LOG_OWNER");
                }

                public static string GetMaterializedViewsLogsDetails(string Name, bool UserObjects)
                {
                    return Detail("MVIEW_LOGS", "LOG_TABLE", Name, UserObjects, "LOG_OWNER");
                }
            }

            #endregion

            #region ObjectOperations

            public static class ObjectOperations
            {
                /// <summary>
                /// Foreign key and check constraints of the user (of one table when given).
                /// </summary>
                private static string Constraints(string TableName, string Status)
                {
                    return "SELECT TABLE_NAME, CONSTRAINT_NAME FROM USER_CONSTRAINTS WHERE CONSTRAINT_TYPE IN ('R', 'C') AND STATUS = '" + Status + "' AND TABLE_NAME NOT LIKE 'BIN$%'" +
                           (TableName == null ? "" : " AND TABLE_NAME = " + L(TableName));
                }

                private static string SetConstraints(string TableName, string ConstraintName, bool Enable)
                {
                    string action = Enable ? "ENABLE" : "DISABLE";
                    if (!string.IsNullOrEmpty(ConstraintName))
                    {
                        return Exec("'ALTER TABLE ' || " + Q(TableName) + " || ' " + action + " CONSTRAINT ' || " + Q(ConstraintName));
                    }
                    return ExecEach(Constraints(TableName, Enable ? "DISABLED" : "ENABLED"),
                                    "'ALTER TABLE \"' || r.TABLE_NAME || '\" " + action + " CONSTRAINT \"' || r.CONSTRAINT_NAME || '\"'");
                }

                private static string SetAllTriggers(bool Enable)
                {
                    return ExecEach("SELECT TRIGGER_NAME FROM USER_TRIGGERS WHERE STATUS = '" + (Enable ? "DISABLED" : "ENABLED") + "'",
                                    "'ALTER TRIGGER \"' || r.TRIGGER_NAME || '\" " + (Enable ? "ENABLE" : "DISABLE") + "'");
                }

                public static string EnableAllConstraints()
                {
                    return SetConstraints(null, null, true);
                }

                public static string DisableAllConstraints()
                {
                    return SetConstraints(null, null, false);
                }

                public static string EnableAllTriggers()
                {
                    return SetAllTriggers(true);
                }

                public static string DisableAllTriggers()
                {
                    return SetAllTriggers(false);
                }

                /// <summary>
                /// One constraint when named, otherwise the table's foreign key and check constraints.
                /// </summary>
                public static string EnableTableConstraints(string TableName, string ConstraintName = "")
                {
                    return SetConstraints(TableName, ConstraintName, true);
                }

                public static string DisableTableConstraints(string TableName, string ConstraintName = "")
                {
                    return SetConstraints(TableName, ConstraintName, false);
                }

                public static string EnableTableTriggers(string TableName)
                {
                    return Exec("'ALTER TABLE ' || " + Q(TableName) + " || ' ENABLE ALL TRIGGERS'");
                }

                public static string DisableTableTriggers(string TableName)
                {
                    return Exec("'ALTER TABLE ' || " + Q(TableName) + " || ' DISABLE ALL TRIGGERS'");
                }

                public static string EnableTriggers(string TriggerName)
                {
                    return Exec("'ALTER TRIGGER ' || " + Q(TriggerName) + " || ' ENABLE'");
                }

                public static string DisableTriggers(string TriggerName)
                {
                    return Exec("'ALTER TRIGGER ' || " + Q(TriggerName) + " || ' DISABLE'");
                }

                /// <summary>
                /// Fails where the server cannot rebuild online, so the offline rebuild follows.
                /// </summary>
                public static string RebuildIndexOnline(string IndexName)
                {
                    return Exec("'ALTER INDEX ' || " + Q(IndexName) + " || ' REBUILD ONLINE'");
                }

                public static string RebuildIndexoffline(string IndexName)
                {
                    return Exec("'ALTER INDEX ' || " + Q(IndexName) + " || ' REBUILD'");
                }

                public static string CoalesceIndex(string IndexName)
                {
                    return Exec("'ALTER INDEX ' || " + Q(IndexName) + " || ' COALESCE'");
                }
            }

            #endregion

            #region Packages_Scripts

            public static class Packages_Scripts
            {
                public static string GetPackages(bool UserObjects)
                {
                    return Objects("PACKAGE", UserObjects, true);
                }

                public static string GetPackagesDetails(string Name, bool UserObjects)
                {
                    return ObjectDetails("PACKAGE", Name, UserObjects);
                }
            }

            #endregion

            #region Queues_Tables

            public static class Queues_Tables
            {
                public static string GetQueues(bool UserObjects)
                {
                    return List("QUEUES", "NAME", UserObjects);
                }

                public static string GetQueuesDetails(string Name, bool UserObjects)
                {
                    return Detail("QUEUES", "NAME", Name, UserObjects);
                }

                public static string GetQueues_Tables(bool UserObjects)
                {
                    return List("QUEUE_TABLES", "QUEUE_TABLE", UserObjects);
                }

                public static string GetQueues_TablesDetails(string Name, bool UserObjects)
                {
                    return Detail("QUEUE_TABLES", "QUEUE_TABLE", Name, UserObjects);
                }
            }

            #endregion

            #region RecycleBin

            public static class RecycleBin
            {
                public static string GetRecycleBin(bool UserObjects)
                {
                    return List("RECYCLEBIN", "ORIGINAL_NAME", UserObjects, "OWNER", "DBA_");
                }

                public static string GetRecycleBinDetails(string Name, bool UserObjects)
                {
                    return Detail("RECYCLEBIN", "ORIGINAL_NAME", Name, UserObjects, "OWNER", "DBA_");
                }
            }

            #endregion

            #region Roles

            public static class Roles
            {
                /// <summary>
                /// Roles granted to the user, or with false every role (DBA_ROLES).
                /// </summary>
                public static string GetRoles(bool UserObjects)
                {
                    return UserObjects ? "SELECT GRANTED_ROLE FROM USER_ROLE_PRIVS ORDER BY 1" : "SELECT ROLE FROM DBA_ROLES ORDER BY 1";
                }

                /// <summary>
                /// USERNAME, GRANTED_ROLE, ADMIN_OPTION, DEFAULT_ROLE, OS_GRANTED of a role held.
                /// </summary>
                public static string GetRolesDetails(string Role)
                {
                    return "SELECT USERNAME, GRANTED_ROLE, ADMIN_OPTION, DEFAULT_ROLE, OS_GRANTED FROM USER_ROLE_PRIVS WHERE GRANTED_ROLE = " + L(Role);
                }

                public static string GetDBARoles()
                {
                    return "SELECT ROLE, PASSWORD_REQUIRED FROM DBA_ROLES ORDER BY ROLE";
                }

                /// <summary>
                /// Roles of UserName (DBA_ROLE_PRIVS) or of the connected user; GRANTED_ROLE second.
                /// </summary>
                public static string GetUserRoles(bool IsDBA, string UserName)
                {
                    return IsDBA ? "SELECT GRANTEE, GRANTED_ROLE, ADMIN_OPTION, DEFAULT_ROLE FROM DBA_ROLE_PRIVS WHERE GRANTEE = " + L(UserName) + " ORDER BY GRANTED_ROLE"
                                 : "SELECT USERNAME AS GRANTEE, GRANTED_ROLE, ADMIN_OPTION, DEFAULT_ROLE FROM USER_ROLE_PRIVS ORDER BY GRANTED_ROLE";
                }
            }

            #endregion

            #region ServerDBProperty

            public static class ServerDBProperty
            {
                /// <summary>
                /// PROPERTY_NAME, PROPERTY_VALUE rows.
                /// </summary>
                public static string ServerProperties()
                {
                    return "SELECT PROPERTY_NAME, PROPERTY_VALUE FROM DATABASE_PROPERTIES ORDER BY PROPERTY_NAME";
                }

                public static string ServerVersion()
                {
                    return "SELECT BANNER FROM V$VERSION";
                }

                public static string ServerVersion_ProductComponent()
                {
                    return "SELECT PRODUCT, VERSION, STATUS FROM PRODUCT_COMPONENT_VERSION";
                }

                public static string DatabaseCompatibilityLevel()
                {
                    return "SELECT NAME, VALUE FROM V$PARAMETER WHERE NAME = 'compatible'";
                }

                public static string ServerOptionsAndFeatures()
                {
                    return "SELECT PARAMETER, VALUE FROM V$OPTION ORDER BY PARAMETER";
                }

                /// <summary>
                /// One row per schema holding segments, with its size in MBytes.
                /// </summary>
                public static string ServerDatabasesWithSizes()
                {
                    return "SELECT OWNER AS USERNAME, ROUND(SUM(BYTES) / 1048576, 2) AS MBytes FROM DBA_SEGMENTS GROUP BY OWNER ORDER BY OWNER";
                }

                /// <summary>
                /// Roles granted to the connected user.
                /// </summary>
                public static string DatabaseRolePrivileges()
                {
                    return "SELECT USERNAME, GRANTED_ROLE, ADMIN_OPTION, DEFAULT_ROLE, OS_GRANTED FROM USER_ROLE_PRIVS ORDER BY GRANTED_ROLE";
                }

                /// <summary>
                /// System and object privileges held by a role.
                /// </summary>
                public static string DatabaseRolePrivilegesDetails(string Role)
                {
                    return "SELECT ROLE, PRIVILEGE, CAST(NULL AS VARCHAR2(30)) AS OWNER, CAST(NULL AS VARCHAR2(30)) AS TABLE_NAME, ADMIN_OPTION AS GRANTABLE FROM ROLE_SYS_PRIVS WHERE ROLE = " + L(Role) +
                           " UNION ALL SELECT ROLE, PRIVILEGE, OWNER, TABLE_NAME, GRANTABLE FROM ROLE_TAB_PRIVS WHERE ROLE = " + L(Role);
                }

                public static string ServerSuperUsers()
                {
                    return "SELECT USERNAME, SYSDBA, SYSOPER FROM V$PWFILE_USERS";
                }

                /// <summary>
                /// Server alert thresholds (warning and critical levels).
                /// </summary>
                public static string DatabaseWarningSettings()
                {
                    return "SELECT METRICS_NAME, WARNING_OPERATOR, WARNING_VALUE, CRITICAL_OPERATOR, CRITICAL_VALUE, OBJECT_TYPE, OBJECT_NAME, STATUS FROM DBA_THRESHOLDS ORDER BY METRICS_NAME";
                }

                /// <summary>
                /// The user's account row (DatabaseProperties columns); an empty name is the
                /// connected user.
                /// </summary>
                public static string DatabaseGeneralDetails(string UserName)
                {
                    return "SELECT u.USER_ID, u.USERNAME, (SELECT ROUND(SUM(BYTES) / 1048576, 2) FROM USER_SEGMENTS) AS MBytes, u.ACCOUNT_STATUS, u.LOCK_DATE, u.EXPIRY_DATE, " +
                           "u.DEFAULT_TABLESPACE, u.TEMPORARY_TABLESPACE, u.CREATED, u.INITIAL_RSRC_CONSUMER_GROUP, u.EXTERNAL_NAME, CAST(NULL AS VARCHAR2(8)) AS AUTHENTICATION_TYPE, " +
                           "CAST(NULL AS VARCHAR2(30)) AS PASSWORD, CAST(NULL AS VARCHAR2(30)) AS PROFILE FROM USER_USERS u WHERE u.USERNAME = NVL(" + L(UserName) + ", USER)";
                }

                /// <summary>
                /// The same columns for any user, from DBA_USERS.
                /// </summary>
                public static string DatabaseGeneralDetailsDBA(string UserName)
                {
                    return "SELECT u.USER_ID, u.USERNAME, (SELECT ROUND(SUM(s.BYTES) / 1048576, 2) FROM DBA_SEGMENTS s WHERE s.OWNER = u.USERNAME) AS MBytes, u.ACCOUNT_STATUS, " +
                           "u.LOCK_DATE, u.EXPIRY_DATE, u.DEFAULT_TABLESPACE, u.TEMPORARY_TABLESPACE, u.CREATED, u.INITIAL_RSRC_CONSUMER_GROUP, u.EXTERNAL_NAME, u.AUTHENTICATION_TYPE, " +
                           "u.PASSWORD, u.PROFILE FROM DBA_USERS u WHERE u.USERNAME = " + L(UserName);
                }

                /// <summary>
                /// Every system privilege there is (PRIVILEGE).
                /// </summary>
                public static string DBASysPrivileges()
                {
                    return "SELECT NAME AS PRIVILEGE FROM SYSTEM_PRIVILEGE_MAP ORDER BY NAME";
                }

                /// <summary>
                /// System privileges of the connected user (PRIVILEGE, ADMIN_OPTION).
                /// </summary>
                public static string DatabaseSystemPrivileges()
                {
                    return "SELECT PRIVILEGE, ADMIN_OPTION FROM USER_SYS_PRIVS ORDER BY PRIVILEGE";
                }

                /// <summary>
                /// Scalar 1 when the session holds the DBA role, else 0.
                /// </summary>
                public static string IsDBARole()
                {
                    return "SELECT COUNT(*) FROM SESSION_ROLES WHERE ROLE = 'DBA'";
                }

                /// <summary>
                /// Grants made on or of the object.
                /// </summary>
                public static string ObjectPrivileges(string ObjectName)
                {
                    return "SELECT GRANTEE, OWNER, TABLE_NAME, GRANTOR, PRIVILEGE, GRANTABLE FROM USER_TAB_PRIVS WHERE TABLE_NAME = " + L(ObjectName) + " ORDER BY GRANTEE, PRIVILEGE";
                }
            }

            #endregion

            #region ServerTypes

            public static class ServerTypes
            {
                public static string GetUserTypes(bool UserObjects)
                {
                    return List("TYPES", "TYPE_NAME", UserObjects);
                }

                public static string GetTypeDetails(string Name)
                {
                    return Detail("TYPES", "TYPE_NAME", Name, true);
                }
            }

            #endregion

            #region Sessions

            public static class Sessions
            {
                /// <summary>
                /// User sessions, SID and SERIAL# first; only those of UserName when given.
                /// </summary>
                public static string GetSessions(string UserName = "")
                {
                    return "SELECT SID, SERIAL#, USERNAME, STATUS, OSUSER, MACHINE, PROGRAM, MODULE, LOGON_TIME FROM V$SESSION WHERE TYPE = 'USER'" +
                           (string.IsNullOrEmpty(UserName) ? "" : " AND USERNAME = " + L(UserName)) + " ORDER BY SID";
                }

                public static string GetStatistics(string SID)
                {
                    return "SELECT n.NAME, s.VALUE FROM V$SESSTAT s JOIN V$STATNAME n ON n.STATISTIC# = s.STATISTIC# WHERE s.SID = TO_NUMBER(" + L(SID) + ") ORDER BY n.NAME";
                }

                public static string GetOpenCursors(string SID)
                {
                    return "SELECT USER_NAME, SQL_ID, SQL_TEXT FROM V$OPEN_CURSOR WHERE SID = TO_NUMBER(" + L(SID) + ")";
                }

                public static string GetLocks(string SID)
                {
                    return "SELECT l.TYPE, DECODE(l.LMODE, 0, 'None', 1, 'Null', 2, 'Row-S (SS)', 3, 'Row-X (SX)', 4, 'Share', 5, 'S/Row-X (SSX)', 6, 'Exclusive', TO_CHAR(l.LMODE)) AS LOCK_MODE, " +
                           "l.REQUEST, l.CTIME, l.BLOCK, o.OWNER, o.OBJECT_NAME FROM V$LOCK l LEFT JOIN ALL_OBJECTS o ON l.TYPE = 'TM' AND o.OBJECT_ID = l.ID1 " +
                           "WHERE l.SID = TO_NUMBER(" + L(SID) + ")";
                }

                /// <summary>
                /// The statement the session is running, whole, in one row.
                /// </summary>
                public static string GetCurrentSQL(string SID)
                {
                    return "SELECT q.SQL_FULLTEXT FROM V$SESSION s JOIN V$SQL q ON q.SQL_ID = s.SQL_ID AND q.CHILD_NUMBER = s.SQL_CHILD_NUMBER WHERE s.SID = TO_NUMBER(" + L(SID) + ")";
                }

                public static string GetEnableSessionTraceSTMT(string SID, string Serial)
                {
                    return "BEGIN DBMS_MONITOR.SESSION_TRACE_ENABLE(session_id => TO_NUMBER(" + L(SID) + "), serial_num => TO_NUMBER(" + L(Serial) + "), waits => TRUE, binds => FALSE); END;";
                }

                public static string GetDisableSessionTraceSTMT(string SID, string Serial)
                {
                    return "BEGIN DBMS_MONITOR.SESSION_TRACE_DISABLE(session_id => TO_NUMBER(" + L(SID) + "), serial_num => TO_NUMBER(" + L(Serial) + ")); END;";
                }

                public static string GetKillSessionSTMT(string SID, string Serial)
                {
                    return "ALTER SYSTEM KILL SESSION '" + clsGeneral.AddSingleQuoteIfAny(SID + "," + Serial) + "' IMMEDIATE";
                }
            }

            #endregion

            #region SQLArea

            public static class SQLArea
            {
                /// <summary>
                /// Nine columns from V$SQLAREA: SQL_ID, schema, module, executions, disk reads,
                /// buffer gets, rows, elapsed time, text. WHERECondition names a column kept at or
                /// above WHEREConditionValue; SQL and module filters match anywhere, ignoring case.
                /// </summary>
                public static string getQSLArea(bool ShowActiveSessions, string WHERECondition, string WHEREConditionValue, string SQLFilter, string ModuleFilter, string SchemaName)
                {
                    string sql = "SELECT a.SQL_ID, a.PARSING_SCHEMA_NAME, a.MODULE, a.EXECUTIONS, a.DISK_READS, a.BUFFER_GETS, a.ROWS_PROCESSED, a.ELAPSED_TIME, a.SQL_TEXT FROM V$SQLAREA a WHERE 1 = 1";
                    if (ShowActiveSessions) sql += " AND a.SQL_ID IN (SELECT SQL_ID FROM V$SESSION WHERE STATUS = 'ACTIVE')";
                    if (!string.IsNullOrEmpty(WHERECondition) && !string.IsNullOrEmpty(WHEREConditionValue)) sql += " AND a." + WHERECondition + " >= TO_NUMBER(" + L(WHEREConditionValue) + ")";
                    if (!string.IsNullOrEmpty(SQLFilter)) sql += " AND UPPER(a.SQL_TEXT) LIKE " + L("%" + SQLFilter.ToUpper() + "%");
                    if (!string.IsNullOrEmpty(ModuleFilter)) sql += " AND UPPER(a.MODULE) LIKE " + L("%" + ModuleFilter.ToUpper() + "%");
                    if (!string.IsNullOrEmpty(SchemaName)) sql += " AND a.PARSING_SCHEMA_NAME = " + L(SchemaName);
                    return sql + " ORDER BY a.ELAPSED_TIME DESC";
                }
            }

            #endregion

            #region Synonyms

            public static class Synonyms
            {
                public static string GetSynonyms(bool UserObjects)
                {
                    return List("SYNONYMS", "SYNONYM_NAME", UserObjects);
                }

                public static string GetSynonymsDetails(string Name, bool UserObjects)
                {
                    return Detail("SYNONYMS", "SYNONYM_NAME", Name, UserObjects);
                }
            }

            #endregion

            #region Table_Scripts

            public static class Table_Scripts
            {
                /// <summary>
                /// Column rows: COLUMN_NAME, DATA_TYPE, DATA_LENGTH, DATA_PRECISION, DATA_SCALE,
                /// NULLABLE, COLUMN_ID, DATA_DEFAULT, CONSTRAINT_TYPE ('P', 'R' or null),
                /// CONSTRAINT_NAME. A column in both a primary and a foreign key gives two adjacent
                /// rows, P first; several foreign keys give one R row.
                /// </summary>
                private static string ColumnsWithKeys(string ColumnsView, string TableName, string ColumnName)
                {
                    return "SELECT c.COLUMN_NAME, c.DATA_TYPE, c.DATA_LENGTH, c.DATA_PRECISION, c.DATA_SCALE, c.NULLABLE, c.COLUMN_ID, c.DATA_DEFAULT, k.CONSTRAINT_TYPE, k.CONSTRAINT_NAME " +
                           "FROM " + ColumnsView + " c LEFT JOIN (SELECT cc.TABLE_NAME, cc.COLUMN_NAME, con.CONSTRAINT_TYPE, MAX(con.CONSTRAINT_NAME) AS CONSTRAINT_NAME " +
                           "FROM USER_CONS_COLUMNS cc JOIN USER_CONSTRAINTS con ON con.CONSTRAINT_NAME = cc.CONSTRAINT_NAME WHERE con.CONSTRAINT_TYPE IN ('P', 'R') " +
                           "GROUP BY cc.TABLE_NAME, cc.COLUMN_NAME, con.CONSTRAINT_TYPE) k ON k.TABLE_NAME = c.TABLE_NAME AND k.COLUMN_NAME = c.COLUMN_NAME " +
                           "WHERE c.TABLE_NAME = " + L(TableName) + (string.IsNullOrEmpty(ColumnName) ? "" : " AND c.COLUMN_NAME = " + L(ColumnName)) +
                           " ORDER BY c.COLUMN_ID, k.CONSTRAINT_TYPE";
                }

                public static string GetTables(bool UserObjects, bool IncludeSystemObjects)
                {
                    return Objects("TABLE", UserObjects, IncludeSystemObjects);
                }

                /// <summary>
                /// USER_TABLES row of the table with its USER_OBJECTS facts.
                /// </summary>
                public static string GetTableDetails(string TableName)
                {
                    return "SELECT o.OBJECT_ID, o.OBJECT_TYPE, o.CREATED, o.TIMESTAMP, o.GENERATED, t.* FROM USER_TABLES t " +
                           "JOIN USER_OBJECTS o ON o.OBJECT_NAME = t.TABLE_NAME AND o.OBJECT_TYPE = 'TABLE' WHERE t.TABLE_NAME = " + L(TableName);
                }

                /// <summary>
                /// Columns with key rows; IncludeSystemObjects also takes hidden columns.
                /// </summary>
                public static string GetTableColumnsDetails(string TableName, bool UserObjects, bool IncludeSystemObjects)
                {
                    return ColumnsWithKeys(IncludeSystemObjects ? "USER_TAB_COLS" : "USER_TAB_COLUMNS", TableName, null);
                }

                /// <summary>
                /// Columns with key rows; an empty ColumnName takes every column.
                /// </summary>
                public static string GetTableColumnsDetails(string TableName, string ColumnName)
                {
                    return ColumnsWithKeys("USER_TAB_COLUMNS", TableName, ColumnName);
                }

                /// <summary>
                /// USER_TAB_COLS rows of visible columns; an empty ColumnName takes every column.
                /// </summary>
                public static string GetColumnDetails(string TableName, string ColumnName)
                {
                    return "SELECT * FROM USER_TAB_COLS WHERE TABLE_NAME = " + L(TableName) + " AND HIDDEN_COLUMN = 'NO'" +
                           (string.IsNullOrEmpty(ColumnName) ? "" : " AND COLUMN_NAME = " + L(ColumnName)) + " ORDER BY COLUMN_ID";
                }

                /// <summary>
                /// COLUMN_NAME of every column, in order.
                /// </summary>
                public static string _GetTableColumns(string TableName)
                {
                    return "SELECT COLUMN_NAME FROM USER_TAB_COLUMNS WHERE TABLE_NAME = " + L(TableName) + " ORDER BY COLUMN_ID";
                }

                /// <summary>
                /// Constraints other than keys: CONSTRAINT_NAME, CONSTRAINT_TYPE, STATUS.
                /// </summary>
                public static string GetTableConstraints(string TableName)
                {
                    return "SELECT CONSTRAINT_NAME, CONSTRAINT_TYPE, STATUS FROM USER_CONSTRAINTS WHERE TABLE_NAME = " + L(TableName) +
                           " AND CONSTRAINT_TYPE NOT IN ('P', 'R') ORDER BY CONSTRAINT_NAME";
                }

                /// <summary>
                /// One row per column of the constraint (TableOtherConstraintDetails columns).
                /// </summary>
                public static string GetTableConstraintsDetails(string TableName, string ConstraintName)
                {
                    return "SELECT c.OWNER, c.CONSTRAINT_NAME, c.CONSTRAINT_TYPE, c.TABLE_NAME, cc.COLUMN_NAME, c.SEARCH_CONDITION, c.DELETE_RULE, c.STATUS, c.DEFERRABLE, " +
                           "c.DEFERRED, c.VALIDATED, c.GENERATED, c.BAD, c.RELY, c.LAST_CHANGE, c.INVALID, c.VIEW_RELATED FROM USER_CONSTRAINTS c " +
                           "LEFT JOIN USER_CONS_COLUMNS cc ON cc.CONSTRAINT_NAME = c.CONSTRAINT_NAME WHERE c.TABLE_NAME = " + L(TableName) +
                           " AND c.CONSTRAINT_NAME = " + L(ConstraintName) + " ORDER BY cc.POSITION";
                }

                /// <summary>
                /// Foreign key, check and unique constraints, CONSTRAINT_NAME first, with TABLE_NAME,
                /// CONSTRAINT_TYPE and SEARCH_CONDITION; an empty name takes them all.
                /// </summary>
                public static string GetAllTableForeignkeyCheckAndUniqueConstraints(string ConstraintName)
                {
                    return "SELECT CONSTRAINT_NAME, TABLE_NAME, CONSTRAINT_TYPE, SEARCH_CONDITION FROM USER_CONSTRAINTS WHERE CONSTRAINT_TYPE IN ('R', 'C', 'U') AND TABLE_NAME NOT LIKE 'BIN$%'" +
                           (string.IsNullOrEmpty(ConstraintName) ? "" : " AND CONSTRAINT_NAME = " + L(ConstraintName)) + " ORDER BY CONSTRAINT_NAME";
                }

                /// <summary>
                /// Primary and foreign keys, one row per key column; one key when named.
                /// </summary>
                public static string GetTableKeys(string TableName, string ConstraintName = "")
                {
                    return "SELECT c.CONSTRAINT_NAME, c.CONSTRAINT_TYPE, cc.COLUMN_NAME, cc.POSITION, c.R_CONSTRAINT_NAME, c.STATUS FROM USER_CONSTRAINTS c " +
                           "JOIN USER_CONS_COLUMNS cc ON cc.CONSTRAINT_NAME = c.CONSTRAINT_NAME WHERE c.TABLE_NAME = " + L(TableName) + " AND c.CONSTRAINT_TYPE IN ('P', 'R')" +
                           (string.IsNullOrEmpty(ConstraintName) ? "" : " AND c.CONSTRAINT_NAME = " + L(ConstraintName)) + " ORDER BY c.CONSTRAINT_TYPE, c.CONSTRAINT_NAME, cc.POSITION";
                }

                /// <summary>
                /// One row per key column (TablePrimaryKeyDetails columns).
                /// </summary>
                public static string GetPrimaryKeyDetails(string TableName, string ConstraintName)
                {
                    return "SELECT c.OWNER, c.CONSTRAINT_NAME, c.CONSTRAINT_TYPE, c.TABLE_NAME, cc.COLUMN_NAME, c.DELETE_RULE, c.STATUS, c.DEFERRABLE, c.DEFERRED, c.VALIDATED, " +
                           "c.GENERATED, c.BAD, c.RELY, c.LAST_CHANGE, c.INDEX_OWNER, c.INDEX_NAME, c.INVALID, c.VIEW_RELATED FROM USER_CONSTRAINTS c " +
                           "JOIN USER_CONS_COLUMNS cc ON cc.CONSTRAINT_NAME = c.CONSTRAINT_NAME WHERE c.CONSTRAINT_TYPE = 'P' AND c.TABLE_NAME = " + L(TableName) +
                           " AND c.CONSTRAINT_NAME = " + L(ConstraintName) + " ORDER BY cc.POSITION";
                }

                /// <summary>
                /// One row per foreign key column (TableForeignKeysDetails columns, SOURCE_ and
                /// REFERENCE_ table and column). An empty table or constraint name is no filter.
                /// </summary>
                public static string GetForeignKeyDetails(string TableName, string ConstraintName)
                {
                    return "SELECT c.OWNER, c.CONSTRAINT_NAME, c.CONSTRAINT_TYPE, c.DELETE_RULE, c.STATUS, c.DEFERRABLE, c.DEFERRED, c.VALIDATED, c.GENERATED, c.BAD, c.RELY, " +
                           "c.LAST_CHANGE, c.INVALID, c.VIEW_RELATED, c.TABLE_NAME AS SOURCE_TABLE, cc.COLUMN_NAME AS SOURCE_COLUMN, r.TABLE_NAME AS REFERENCE_TABLE, rc.COLUMN_NAME AS REFERENCE_COLUMN " +
                           "FROM USER_CONSTRAINTS c JOIN USER_CONS_COLUMNS cc ON cc.CONSTRAINT_NAME = c.CONSTRAINT_NAME " +
                           "JOIN ALL_CONSTRAINTS r ON r.OWNER = c.R_OWNER AND r.CONSTRAINT_NAME = c.R_CONSTRAINT_NAME " +
                           "JOIN ALL_CONS_COLUMNS rc ON rc.OWNER = r.OWNER AND rc.CONSTRAINT_NAME = r.CONSTRAINT_NAME AND rc.POSITION = cc.POSITION WHERE c.CONSTRAINT_TYPE = 'R'" +
                           (string.IsNullOrEmpty(TableName) ? "" : " AND c.TABLE_NAME = " + L(TableName)) +
                           (string.IsNullOrEmpty(ConstraintName) ? "" : " AND c.CONSTRAINT_NAME = " + L(ConstraintName)) + " ORDER BY c.CONSTRAINT_NAME, cc.POSITION";
                }

                /// <summary>
                /// CONSTRAINT_NAME of the table's foreign keys.
                /// </summary>
                public static string GetTableForeignKeys(string TableName)
                {
                    return "SELECT CONSTRAINT_NAME FROM USER_CONSTRAINTS WHERE CONSTRAINT_TYPE = 'R' AND TABLE_NAME = " + L(TableName) + " ORDER BY CONSTRAINT_NAME";
                }

                /// <summary>
                /// COLUMN_NAME of the table's primary key columns, in key order.
                /// </summary>
                public static string GetTablePrimaryKeys(string TableName)
                {
                    return "SELECT cc.COLUMN_NAME FROM USER_CONSTRAINTS c JOIN USER_CONS_COLUMNS cc ON cc.CONSTRAINT_NAME = c.CONSTRAINT_NAME " +
                           "WHERE c.CONSTRAINT_TYPE = 'P' AND c.TABLE_NAME = " + L(TableName) + " ORDER BY cc.POSITION";
                }

                /// <summary>
                /// Index rows (INDEX_NAME, INDEX_TYPE, UNIQUENESS, STATUS), one per index; one index when named.
                /// </summary>
                public static string GetTableIndexes(string TableName, string IndexName = "")
                {
                    return "SELECT i.INDEX_NAME, i.INDEX_TYPE, i.UNIQUENESS, i.STATUS FROM USER_INDEXES i WHERE i.TABLE_NAME = " + L(TableName) +
                           (string.IsNullOrEmpty(IndexName) ? "" : " AND i.INDEX_NAME = " + L(IndexName)) + " ORDER BY i.INDEX_NAME";
                }

                /// <summary>
                /// The USER_INDEXES row of one index.
                /// </summary>
                public static string GetTableIndexesDetails(string TableName, string IndexName)
                {
                    return "SELECT * FROM USER_INDEXES WHERE TABLE_NAME = " + L(TableName) + " AND INDEX_NAME = " + L(IndexName);
                }

                /// <summary>
                /// Triggers of a table or view, TRIGGER_NAME first with the TableTriggerDetails
                /// columns and DESCRIPTION; an empty trigger name takes them all.
                /// </summary>
                public static string GetTableTriggers(string TableName, string TriggerName)
                {
                    return "SELECT t.TRIGGER_NAME, o.OBJECT_ID, t.TRIGGER_TYPE, t.TRIGGERING_EVENT, t.TABLE_OWNER, t.TABLE_NAME, t.COLUMN_NAME, t.REFERENCING_NAMES, t.WHEN_CLAUSE, " +
                           "t.STATUS, t.DESCRIPTION, t.ACTION_TYPE, t.TRIGGER_BODY, t.CROSSEDITION, t.BEFORE_STATEMENT, t.BEFORE_ROW, t.AFTER_ROW, t.AFTER_STATEMENT, t.INSTEAD_OF_ROW, " +
                           "t.FIRE_ONCE, t.APPLY_SERVER_ONLY, o.OBJECT_TYPE, o.CREATED, o.LAST_DDL_TIME, o.TEMPORARY, o.GENERATED, o.SECONDARY, o.NAMESPACE, o.EDITION_NAME " +
                           "FROM USER_TRIGGERS t JOIN USER_OBJECTS o ON o.OBJECT_NAME = t.TRIGGER_NAME AND o.OBJECT_TYPE = 'TRIGGER' WHERE t.TABLE_NAME = " + L(TableName) +
                           (string.IsNullOrEmpty(TriggerName) ? "" : " AND t.TRIGGER_NAME = " + L(TriggerName)) + " ORDER BY t.TRIGGER_NAME";
                }

                /// <summary>
                /// TRIGGER_NAME, TABLE_NAME of every trigger.
                /// </summary>
                public static string GetAllTableTriggers()
                {
                    return "SELECT TRIGGER_NAME, TABLE_NAME FROM USER_TRIGGERS ORDER BY TRIGGER_NAME";
                }

                /// <summary>
                /// TABLESPACE_NAME of the table.
                /// </summary>
                public static string GetTableSpace(string TableName)
                {
                    return "SELECT TABLESPACE_NAME FROM USER_TABLES WHERE TABLE_NAME = " + L(TableName);
                }
            }

            #endregion

            #region TableSpace

            public static class TableSpace
            {
                /// <summary>
                /// Per data tablespace (MB): tablespace_name, Used_space, Total_Space, free_space,
                /// pct_free, DATA_FILES.
                /// </summary>
                public static string GetTablespaceDetails()
                {
                    return "SELECT d.TABLESPACE_NAME, ROUND((d.BYTES - NVL(f.BYTES, 0)) / 1048576, 2) AS USED_SPACE, ROUND(d.BYTES / 1048576, 2) AS TOTAL_SPACE, " +
                           "ROUND(NVL(f.BYTES, 0) / 1048576, 2) AS FREE_SPACE, ROUND(NVL(f.BYTES, 0) / d.BYTES * 100, 2) AS PCT_FREE, d.DATA_FILES " +
                           "FROM (SELECT TABLESPACE_NAME, SUM(BYTES) AS BYTES, COUNT(*) AS DATA_FILES FROM DBA_DATA_FILES GROUP BY TABLESPACE_NAME) d " +
                           "LEFT JOIN (SELECT TABLESPACE_NAME, SUM(BYTES) AS BYTES FROM DBA_FREE_SPACE GROUP BY TABLESPACE_NAME) f ON f.TABLESPACE_NAME = d.TABLESPACE_NAME " +
                           "ORDER BY d.TABLESPACE_NAME";
                }

                /// <summary>
                /// Tablespace names: those open to the user, or with false all (DBA_).
                /// </summary>
                public static string GetTableSpace(bool UserObjects)
                {
                    return "SELECT TABLESPACE_NAME FROM " + (UserObjects ? "USER_" : "DBA_") + "TABLESPACES ORDER BY 1";
                }

                /// <summary>
                /// The tablespace row (TablespaceDetails columns).
                /// </summary>
                public static string GetTablespace(string TablespaceName, bool UserObjects)
                {
                    return "SELECT * FROM " + (UserObjects ? "USER_" : "DBA_") + "TABLESPACES WHERE TABLESPACE_NAME = " + L(TablespaceName);
                }

                /// <summary>
                /// The row of the tablespace holding the table.
                /// </summary>
                public static string GetTable_TableSpace(string TableName)
                {
                    return "SELECT * FROM USER_TABLESPACES WHERE TABLESPACE_NAME = (SELECT TABLESPACE_NAME FROM USER_TABLES WHERE TABLE_NAME = " + L(TableName) + ")";
                }

                public static string GetUserTablespaces()
                {
                    return "SELECT TABLESPACE_NAME FROM USER_TABLESPACES ORDER BY 1";
                }

                /// <summary>
                /// TABLESPACE_NAME, BYTES, MAX_BYTES quotas of UserName (DBA) or of the user.
                /// </summary>
                public static string GetUserTablespaceQuotas(bool IsDBA, string UserName)
                {
                    return IsDBA ? "SELECT TABLESPACE_NAME, BYTES, MAX_BYTES FROM DBA_TS_QUOTAS WHERE USERNAME = " + L(UserName) + " ORDER BY 1"
                                 : "SELECT TABLESPACE_NAME, BYTES, MAX_BYTES FROM USER_TS_QUOTAS ORDER BY 1";
                }

                public static string GetPermanentTablespaces(bool IsDBA)
                {
                    return "SELECT TABLESPACE_NAME FROM " + (IsDBA ? "DBA_" : "USER_") + "TABLESPACES WHERE CONTENTS = 'PERMANENT' ORDER BY 1";
                }

                public static string GetTemporaryTablespaces(bool IsDBA)
                {
                    return "SELECT TABLESPACE_NAME FROM " + (IsDBA ? "DBA_" : "USER_") + "TABLESPACES WHERE CONTENTS = 'TEMPORARY' ORDER BY 1";
                }

                public static string GetDefaultPermanentTablespace()
                {
                    return "SELECT PROPERTY_VALUE FROM DATABASE_PROPERTIES WHERE PROPERTY_NAME = 'DEFAULT_PERMANENT_TABLESPACE'";
                }

                public static string GetDefaultTemporaryTablespace()
                {
                    return "SELECT PROPERTY_VALUE FROM DATABASE_PROPERTIES WHERE PROPERTY_NAME = 'DEFAULT_TEMP_TABLESPACE'";
                }
            }

            #endregion

            #region User_Sequences

            public static class User_Sequences
            {
                public static string GetSequence(bool UserObjects)
                {
                    return List("SEQUENCES", "SEQUENCE_NAME", UserObjects, "SEQUENCE_OWNER");
                }

                public static string GetSequenceDetails(string Name, bool UserObjects)
                {
                    return Detail("SEQUENCES", "SEQUENCE_NAME", Name, UserObjects, "SEQUENCE_OWNER");
                }
            }

            #endregion

            #region Users

            public static class Users
            {
                /// <summary>
                /// The connected user, or with false every user.
                /// </summary>
                public static string GetUsers(bool UserObjects)
                {
                    return UserObjects ? "SELECT USERNAME FROM USER_USERS" : "SELECT USERNAME FROM ALL_USERS ORDER BY USERNAME";
                }

                /// <summary>
                /// Users other than UserName: owners of objects the user can see, or with false
                /// every user.
                /// </summary>
                public static string GetOtherUsers(bool UserObjects, string UserName)
                {
                    return UserObjects ? "SELECT DISTINCT OWNER FROM ALL_OBJECTS WHERE OWNER <> UPPER(" + L(UserName) + ") ORDER BY 1"
                                       : "SELECT USERNAME FROM ALL_USERS WHERE USERNAME <> UPPER(" + L(UserName) + ") ORDER BY 1";
                }

                public static string GetOtherUserDetails(string UserName)
                {
                    return "SELECT * FROM ALL_USERS WHERE USERNAME = " + L(UserName);
                }

                public static string GetAllUsers()
                {
                    return "SELECT USERNAME FROM ALL_USERS ORDER BY USERNAME";
                }

                public static string GetDBAUsers()
                {
                    return "SELECT USERNAME, USER_ID, ACCOUNT_STATUS, DEFAULT_TABLESPACE, TEMPORARY_TABLESPACE, PROFILE, CREATED FROM DBA_USERS ORDER BY USERNAME";
                }

                /// <summary>
                /// The name is taken as an unquoted identifier would be (upper case).
                /// </summary>
                public static string CreateUser(string UserName, string Password)
                {
                    return Exec("'CREATE USER ' || DBMS_ASSERT.ENQUOTE_NAME(" + L(UserName) + ") || ' IDENTIFIED BY ' || " + Q(Password));
                }

                public static string DropUser(string UserName, bool Cascade)
                {
                    return Exec("'DROP USER ' || DBMS_ASSERT.ENQUOTE_NAME(" + L(UserName) + ")" + (Cascade ? " || ' CASCADE'" : ""));
                }

                public static string GrantDefaultRightToUser(string UserName)
                {
                    return Exec("'GRANT CONNECT, RESOURCE, UNLIMITED TABLESPACE TO ' || DBMS_ASSERT.ENQUOTE_NAME(" + L(UserName) + ")");
                }
            }

            #endregion

            #region Views_Scripts

            public static class Views_Scripts
            {
                public static string GetViews(bool UserObjects, bool IncludeSystemObjects)
                {
                    return Objects("VIEW", UserObjects, IncludeSystemObjects);
                }

                /// <summary>
                /// USER_VIEWS row with its USER_OBJECTS facts (ViewDetails columns).
                /// </summary>
                public static string GetViewDetails(string ViewName)
                {
                    return "SELECT v.VIEW_NAME, v.TEXT_LENGTH, v.TEXT, v.TYPE_TEXT_LENGTH, v.TYPE_TEXT, v.OID_TEXT_LENGTH, v.OID_TEXT, v.VIEW_TYPE_OWNER, v.VIEW_TYPE, v.SUPERVIEW_NAME, " +
                           "v.EDITIONING_VIEW, v.READ_ONLY, o.OBJECT_ID, o.OBJECT_TYPE, o.CREATED, o.LAST_DDL_TIME, o.TIMESTAMP, o.STATUS, o.TEMPORARY, o.GENERATED " +
                           "FROM USER_VIEWS v JOIN USER_OBJECTS o ON o.OBJECT_NAME = v.VIEW_NAME AND o.OBJECT_TYPE = 'VIEW' WHERE v.VIEW_NAME = " + L(ViewName);
                }
            }

            #endregion

            #region XMLSchemas

            public static class XMLSchemas
            {
                public static string GetXMLSchemas(bool UserObjects)
                {
                    return List("XML_SCHEMAS", "SCHEMA_URL", UserObjects);
                }

                public static string GetXMLSchemasDetails(string SchemaURL, bool UserObjects)
                {
                    return Detail("XML_SCHEMAS", "SCHEMA_URL", SchemaURL, UserObjects, "OWNER", "ALL_", "SCHEMA_URL, LOCAL, HIER_TYPE, BINARY, QUAL_SCHEMA_URL");
                }
            }

            #endregion

            #region procedure

            public static class procedure
            {
                public static string GetProcedure(bool UserObjects, bool IncludeSystemObjects)
                {
                    return Objects("PROCEDURE", UserObjects, IncludeSystemObjects);
                }

                public static string GetProcedureDetails(string Name, bool UserObjects)
                {
                    return ObjectDetails("PROCEDURE", Name, UserObjects);
                }

                /// <summary>
                /// Arguments of a stand-alone procedure or function in order: PARAMETER_NAME (null
                /// for a function's return), DATATYPE, MAX_LENGTH, PRECISION, SCALE, ISOUTPUT (IN,
                /// OUT, IN/OUT), DEFAULT_VALUE ('Y' or null), SEQUENCE; one argument when named.
                /// </summary>
                public static string GetProcedureParemeters(string ProcedureName, string ParameterName = "")
                {
                    return "SELECT ARGUMENT_NAME AS PARAMETER_NAME, DATA_TYPE AS DATATYPE, DATA_LENGTH AS MAX_LENGTH, DATA_PRECISION AS PRECISION, DATA_SCALE AS SCALE, " +
                           "IN_OUT AS ISOUTPUT, DECODE(DEFAULTED, 'Y', 'Y') AS DEFAULT_VALUE, POSITION AS SEQUENCE FROM USER_ARGUMENTS " +
                           "WHERE OBJECT_NAME = " + L(ProcedureName) + " AND PACKAGE_NAME IS NULL AND DATA_LEVEL = 0 AND DATA_TYPE IS NOT NULL" +
                           (string.IsNullOrEmpty(ParameterName) ? "" : " AND ARGUMENT_NAME = " + L(ParameterName)) + " ORDER BY POSITION";
                }
            }

            #endregion
        }
        #endregion
    }
}
