/*
 * Produces the T-SQL script for one SQL Server object through SMO: it connects, finds the
 * database, then finds the object by name in the collection that matches the requested type, and
 * scripts it. A schema prefix on the name is split off first, and the bare name drives every
 * lookup. Each call builds its own Server and ScriptingOptions, so calls share no connection or
 * option state. The SMO batches are joined into one string with a GO line after each, and a
 * failure at any step is rethrown to the caller.
 */
using System;
using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.Collections.Specialized;


namespace VellaTro.ControlClass
{
    /// <summary>
    /// Scripts SQL Server objects through SMO.
    /// </summary>
    public static class clsObjectOperations
    {
        /// <summary>
        /// Shared static value. Inside GetObjectCreateScripts the parameter of the same name hides
        /// it.
        /// </summary>
        public static clsGlobal.eObjectType ObjectType { get; set; }

        /// <summary>
        /// Holds no fields of its own, so each call to the method below is independent of earlier
        /// calls.
        /// </summary>
        public static class SQL_SMO_Operations
        {
            /// <summary>
            /// Joins SMO script batches, each followed by a GO line. Returns an empty string when
            /// the server lists no databases, the database is not found, a non-type object is not
            /// found or the type is not handled. Any failure reaches the caller as a plain
            /// Exception carrying only the original message.
            /// </summary>
            public static string GetObjectCreateScripts(string ConnectionString, string DatabaseName, string ObjectName, clsGlobal.eObjectType ObjectType, Boolean IncludeOptions = true)
            {
                // Stays empty unless a case below fills the collection, so every not-found path
                // ends in an empty result without extra code.
                string FinalScript = string.Empty;
                try
                {
                    // SMO opens the connection when it first needs it.
                    Server server = new Server(new ServerConnection(new SqlConnection(ConnectionString)));
                    // Reading this collection needs the server, so a bad connection string or an
                    // unreachable server fails here and goes to the catch at the end.
                    if (server.Databases.Count == 0) { return string.Empty; }
                    // The name indexer gives null when no database has that name, which the next
                    // check turns into an empty result.
                    Database database = server.Databases[DatabaseName];

                    if (database == null) { return string.Empty; }
                    // A schema prefix on the name becomes the database's default schema, so the
                    // bare-name collection lookups below look in that schema.
                    if (!string.IsNullOrEmpty(clsGeneral.ToSchemafrmObjectSchema(ObjectName)))
                    {
                        database.DefaultSchema = clsGeneral.ToSchemafrmObjectSchema(ObjectName);
                    }

                    // Lookups from here on use the name without its schema.
                    ObjectName = clsGeneral.ToObjectNameNoSchema(ObjectName);

                    // Starts empty so that a missed lookup or an object type with no case leaves
                    // nothing for the join loop.
                    StringCollection sc = new StringCollection();
                    // One fresh options object per call; each case sets only the flags it needs
                    // and the rest keep their SMO defaults.
                    ScriptingOptions so = new ScriptingOptions();

                    // An object type with no case here skips the switch and leaves the collection
                    // empty, so the caller gets "".
                    switch (ObjectType)
                    {
                        // IncludeOptions controls only the headers and the database context. The
                        // key and constraint options below always apply.
                        case clsGlobal.eObjectType.Database:
                            if (IncludeOptions)
                            {
                                so.IncludeHeaders = true;
                                so.IncludeDatabaseContext = true;
                            }
                            so.DriAllKeys = true;
                            so.DriChecks = true;
                            so.DriForeignKeys = true;
                            so.DriPrimaryKey = true;
                            so.DriUniqueKeys = true;
                            // False means keys and checks are scripted so that they validate
                            // existing rows, not WITH NOCHECK.
                            so.DriWithNoCheck = false;
                            so.DriAllConstraints = true;
                            // The database script keeps collation, while the table script sets
                            // NoCollation.
                            so.NoCollation = false;
                            // Scripts the database object itself, not the tables or other objects
                            // inside it.
                            sc = database.Script(so);
                            break;

                        case clsGlobal.eObjectType.Tables:
                            // A table not found leaves the collection empty, so the method returns
                            // "" here instead of throwing as the Types case does.
                            Table table = database.Tables[ObjectName];
                            if (table != null)
                            {
                                if (IncludeOptions)
                                {
                                    so.IncludeHeaders = true;
                                    so.IncludeDatabaseContext = true;
                                }
                                so.DriAllKeys = true;
                                so.DriChecks = true;
                                so.DriForeignKeys = true;
                                so.DriPrimaryKey = true;
                                so.DriUniqueKeys = true;
                                so.DriWithNoCheck = false;
                                so.DriAllConstraints = true;
                                // Drops COLLATE clauses from the column definitions.
                                so.NoCollation = true;
                                sc = table.Script(so);
                            } break;

                        case clsGlobal.eObjectType.Types:

                            // Tries a CLR type first, then an alias data type, then a table type.
                            // Each miss throws to reach the next catch. A name found in none of
                            // the three lets the last throw escape, so the caller gets an
                            // exception, not an empty string.
                            try
                            {
                                UserDefinedType type = database.UserDefinedTypes[ObjectName];
                                if (type != null)
                                {
                                    if (IncludeOptions)
                                    {
                                        so.IncludeDatabaseContext = true; so.IncludeHeaders = true;
                                        // With IncludeOptions false this flag keeps its SMO
                                        // default as well.
                                        so.NoAssemblies = false;
                                    }
                                    // On success control leaves the try, skips both catches and
                                    // reaches the break after them.
                                    sc = type.Script(so);

                                }
                                else { throw new NotImplementedException(); }
                            }
                            catch
                            {
                                // This step is also reached when the lookup or scripting above
                                // throws for any other reason.
                                try
                                {
                                    // This variable is local to this block, so the name can be
                                    // reused in each step with a different SMO type.
                                    UserDefinedDataType type = database.UserDefinedDataTypes[ObjectName];
                                    if (type != null)
                                    {
                                        if (IncludeOptions)
                                        {
                                            so.IncludeDatabaseContext = true; so.IncludeHeaders = true;
                                            so.NoAssemblies = false;
                                        }
                                        sc = type.Script(so);

                                    }
                                    else { throw new NotImplementedException(); }
                                }
                                catch (Exception)
                                {
                                    // The last step: a null here throws a NotImplementedException
                                    // out of the Types case, and the outer catch turns it into a
                                    // plain Exception with that exception's standard message.
                                    UserDefinedTableType type = database.UserDefinedTableTypes[ObjectName];
                                    if (type != null)
                                    {
                                        if (IncludeOptions)
                                        {
                                            so.IncludeDatabaseContext = true; so.IncludeHeaders = true;
                                            so.NoAssemblies = false;
                                        }
                                        sc = type.Script(so);

                                    }
                                    else { throw new NotImplementedException(); }
                                }
                            }
                            break;

                        case clsGlobal.eObjectType.Views:
                            View view = database.Views[ObjectName];
                            if (view != null)
                            {
                                if (IncludeOptions)
                                {
                                    // Unlike tables, views get no DRI flags when IncludeOptions is
                                    // false, and never get the key flags at all.
                                    so.DriChecks = true;
                                    so.DriWithNoCheck = false; so.IncludeHeaders = true; so.IncludeDatabaseContext = true;
                                }
                                // A view not found leaves the collection empty and the method
                                // returns "".
                                sc = view.Script(so);

                            } break;

                        case clsGlobal.eObjectType.Procedures:
                            // Same shape as the cases below: bare-name lookup, headers and
                            // database context only with IncludeOptions, empty result when not
                            // found.
                            StoredProcedure procedure = database.StoredProcedures[ObjectName];
                            if (procedure != null)
                            {
                                if (IncludeOptions)
                                {
                                    so.IncludeHeaders = true;
                                    so.IncludeDatabaseContext = true;
                                }
                                sc = procedure.Script(so);
                            } break;

                        case clsGlobal.eObjectType.Functions:
                            // Lookup covers all user-defined functions by name, with no split by
                            // function kind.
                            UserDefinedFunction Function = database.UserDefinedFunctions[ObjectName];
                            if (Function != null)
                            {
                                if (IncludeOptions)
                                {
                                    so.IncludeHeaders = true;
                                    so.IncludeDatabaseContext = true;
                                }
                                sc = Function.Script(so);

                            } break;

                        case clsGlobal.eObjectType.Synonyms:
                            // A synonym is scripted as its own definition, with the same two
                            // optional flags as the other objects.
                            Synonym Synonym = database.Synonyms[ObjectName];
                            if (Synonym != null)
                            {
                                if (IncludeOptions)
                                {
                                    so.IncludeHeaders = true;
                                    so.IncludeDatabaseContext = true;
                                }
                                sc = Synonym.Script(so);
                            } break;

                        case clsGlobal.eObjectType.Roles:

                            // Database roles are not schema-scoped, so the default schema set
                            // earlier does not change which role is found.
                            DatabaseRole Role = database.Roles[ObjectName];
                            if (Role != null)
                            {
                                if (IncludeOptions)
                                {
                                    so.IncludeHeaders = true;
                                    so.IncludeDatabaseContext = true;
                                }
                                sc = Role.Script(so);
                            } break;

                        case clsGlobal.eObjectType.Users:

                            // Like roles, users are not schema-scoped, so only the bare name
                            // matters for this lookup.
                            User User = database.Users[ObjectName];
                            if (User != null)
                            {
                                if (IncludeOptions)
                                {
                                    so.IncludeHeaders = true;
                                    so.IncludeDatabaseContext = true;
                                }
                                sc = User.Script(so);
                            } break;

                        case clsGlobal.eObjectType.Schemas:

                            // Here the bare name is the schema's own name, so a prefixed name such
                            // as one with a dot would lose its first part before this lookup.
                            Schema Schema = database.Schemas[ObjectName];
                            if (Schema != null)
                            {
                                if (IncludeOptions)
                                {
                                    so.IncludeHeaders = true;
                                    so.IncludeDatabaseContext = true;
                                }
                                sc = Schema.Script(so);
                            } break;
                    }

                    // Two batches A and B give "A\nGO\n\nB\nGO\n\n", and an empty collection gives
                    // "".
                    foreach (string txt in sc)
                    {
                        // StringCollection keeps insertion order, so the batches appear in the
                        // order SMO produced them.
                        FinalScript = FinalScript + txt + "\nGO\n\n";
                    }
                }

                catch (Exception Ex)
                {
                    throw new Exception(Ex.Message);
                }
                // Reached after every case, including those that found nothing, in which case the
                // value is still "".
                return FinalScript;
            }
        }

    }
}
