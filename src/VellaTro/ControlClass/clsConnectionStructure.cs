/*
 * Builds and lazily fills a WinForms TreeView that browses saved Oracle and SQL connections, with
 * one nested static class for each kind of database. PopulateConnectionNames fills the root level
 * with one node per server, and each later expand goes through PopulateConnectionObjects. That
 * method decides what the node is from its depth, swaps the empty placeholder child for real
 * children and, from depth 2 on, runs a generated script through clsExecution.getData and turns
 * the rows into nodes. Both classes read the saved connection lists and login state from
 * clsGlobal._clsConnectionInitializer. They also write clsGlobal.DBConnection, the selected filter
 * settings and the current connection that the login form reads. Node texts double as lookup keys,
 * so the texts of ancestors at fixed depths identify the server, the user or database, the
 * category and the object for every query.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace VellaTro.ControlClass
{
    /// <summary>
    /// This clsConnectionStructure used to craete structure for connection objects
    /// </summary>
    public static class clsConnectionStructure
    {
        /// <summary>
        /// ORACLEConStructure 
        /// </summary>
        public static class ORACLEConStructure
        {
            #region "Enum"
            /// <summary>
            /// Dictionary group labels are resolved to these members by GetDictionaryTypes, which
            /// matches member names while ignoring case. None is the result when nothing matches,
            /// so it must stay a member. Code at level 3 tests only for Other and sends every other
            /// result down the grouped-script path.
            /// </summary>
            enum eDictionaryGroups
            {
                ALL,
                USER,
                DBA,
                VSign,//V$
                Other,
                None
            };
            /// <summary>
            /// Detail headers under a table or view are resolved to these members by name, ignoring
            /// case, so the "Tablespace" text in the Tables array reaches TableSpace. A header with
            /// no matching member gives None. No level-4 case handles None, so such a node is
            /// cleared and left empty.
            /// </summary>
            enum eTablesTypes
            {
                Columns,
                Keys,
                Constraints,
                Triggers,
                Indexes,
                TableSpace,
                None
            }; 

            /// <summary>
            /// Database Objects Type
            /// </summary>
            public enum eDatabaseObjectsType
            {
                /// <summary>
                /// Each member name serves two lookups. GetDatabaseObjectTypes matches category
                /// node texts against it, and GetImageIndex matches image keys against it, so
                /// renaming a member changes both which loader runs and which icon shows. Members
                /// such as Database_Connect, Primary_Key, Trigger and OtherObjects are passed to
                /// GetImageIndex to pick icons for nodes that are not categories.
                /// </summary>
                Tables,
                Views,
                Packages,
                Procedures,
                Functions,
                Queues,
                Queues_Tables,
                Types,
                Sequences,
                Materialized_Views,
                Materialized_Views_Logs,
                Synonyms,
                Database_Links,
                Directories,
                XML_Schemas,
                Recycle_Bin,
                TableSpace,
                Users,
                Other_Users,
                Dictionaries,
                DatabaseObject,
                Database_Disconnect,
                Database_Connect,
                Columns,
                Primary_Key,
                Foreign_Key,
                Constraint,
                Index,
                Trigger,
                Roles,
                OtherObjects,
                None
            }; 
            #endregion

            #region "Declaration"
            /// <summary>
            /// These texts become the level-2 node texts and are mapped back to
            /// eDatabaseObjectsType through GetDatabaseObjectTypes. Each entry must therefore equal
            /// an enum name once spaces are turned into underscores.
            /// </summary>
            static string[] DatabaseObjects = { 
                                              "Tables", 
                                              "Views", 
                                              "Packages", 
                                              "Procedures", 
                                              "Functions", 
                                              "Queues",
                                              "Queues Tables",
                                              "Types",
                                              "Sequences", 
                                              "Materialized Views",
                                              "Materialized Views Logs",
                                              "Synonyms", 
                                              "Database Links", 
                                              "Roles",
                                              "Directories",
                                              "XML Schemas", 
                                              "Recycle Bin", 
                                              "TableSpace",
                                              "Users", 
                                              "Other Users"  };

            /// <summary>
            /// These detail headers are shown under each table at level 3, in this order. Each must
            /// match an eTablesTypes name, ignoring case, or its node expands to nothing. At level
            /// 4, Columns and Keys run dedicated loaders, and Constraints, Triggers, Indexes and
            /// Tablespace run a script through the generic loader.
            /// </summary>
            static string[] Tables = { "Columns", "Keys", "Constraints", "Triggers", "Indexes","Tablespace" };

            /// <summary>
            /// These headers appear under each view. The level-4 switch for views handles only
            /// Columns, Triggers and Indexes, so any other header added here would produce a node
            /// that expands to nothing.
            /// </summary>
            static string[] Views = { "Columns", "Triggers", "Indexes" };

            /// <summary>
            /// This single header is placed under each procedure and function. At level 4 the
            /// header text is not examined for these object types, so whatever text appears here
            /// loads the parameter list.
            /// </summary>
            static string[] Procedure_Functions = { "Parameters" };

            /// <summary>
            /// These texts are matched against eDictionaryGroups names at level 3. "ALL_", "USER_",
            /// "DBA_" and "V$_" never equal an enum name, so only "Other" maps to a group. The rest
            /// fall to None, and the raw text is passed to the script builder.
            /// </summary>
            static string[] DictionaryGroup = { "ALL_", "USER_", "DBA_", "V$_", "Other" }; 
            #endregion

            #region "Private Methods"

            /// <summary>
            /// Find Dictionary Group
            /// </summary>
            /// <param name="DBDictionaryTypes">Dictionary Value</param>
            /// <returns>Dictionary Type</returns>
            private static eDictionaryGroups GetDictionaryTypes(string DBDictionaryTypes)
            {
                // The method scans every enum member and compares upper-cased names, so "other"
                // and "OTHER" both give Other. Text that matches no member gives None. A null
                // argument throws from ToUpper, and inside PopulateConnectionObjects the catch
                // would report that as an error.
                eDictionaryGroups DBTypes = eDictionaryGroups.None;
                foreach (eDictionaryGroups eType in Enum.GetValues(typeof(eDictionaryGroups)))
                {
                    if (eType.ToString().ToUpper() == DBDictionaryTypes.ToUpper())
                    {
                        DBTypes = eType;
                        break;
                    }
                }
                return DBTypes;
            }

            /// <summary>
            /// Find Key Group
            /// </summary>
            /// <param name="DBTablesTypes">Key Value</param>
            /// <returns>Key Type</returns>
            private static eTablesTypes GetTablesTypes(string DBTablesTypes)
            {
                // This is the same case-insensitive name scan as GetDictionaryTypes, but over
                // eTablesTypes. Both "Tablespace" and "TableSpace" resolve to TableSpace. The
                // result starts as None and stays None when nothing matches.
                eTablesTypes DBTableType = eTablesTypes.None;
                foreach (eTablesTypes eType in Enum.GetValues(typeof(eTablesTypes)))
                {
                    if (eType.ToString().ToUpper() == DBTablesTypes.ToUpper())
                    {
                        DBTableType = eType;
                        break;
                    }
                }
                return DBTableType;
            }

            /// <summary>
            /// Find Database Objects Group
            /// </summary>
            /// <param name="DBObject">Objects Value</param>
            /// <returns>Objects Type</returns>
            private static eDatabaseObjectsType GetDatabaseObjectTypes(string DBObject)
            {
                // The result starts at None, which callers treat as an unknown category. Trim also
                // removes leading and trailing spaces, so " Recycle Bin " becomes "Recycle_Bin"
                // and resolves to Recycle_Bin.
                eDatabaseObjectsType objDBType = eDatabaseObjectsType.None;
                // The spaces in node texts such as "Queues Tables" become underscores so they
                // match enum names like Queues_Tables. The comparison ignores case.
                DBObject = DBObject.Trim().Replace(" ", "_");
                foreach (eDatabaseObjectsType eType in Enum.GetValues(typeof(eDatabaseObjectsType)))
                {
                    if (eType.ToString().ToUpper() == DBObject.ToUpper())
                    {
                        objDBType = eType;
                        break;
                    }
                }
                return objDBType;
            }

            /// <summary>
            /// Get Parent Node
            /// </summary>
            /// <param name="cTView">TreeView</param>
            /// <param name="NodeText">Parent_Node Name</param>
            /// <returns>Parent TreeNode</returns>
            private static TreeNode GetTreeNode(TreeView cTView, string NodeText)
            {
                // Only the root nodes are searched, not their children. Names are compared
                // ignoring case, and the first hit or null is returned. PopulateConnectionNames
                // uses the null result to decide whether a server still needs its own node.
                TreeNode PNode = null;
                for (int i = 0; i < cTView.Nodes.Count; i++)
                {
                    if (cTView.Nodes[i].Text.ToUpper() == NodeText.ToUpper())
                    {
                        PNode = cTView.Nodes[i];
                        break;
                    }
                }
                return PNode;
            }

            /// <summary>
            /// Populate Connection Name
            /// </summary>
            /// <param name="pTView">TreeView</param>
            /// <param name="ImageIndex">Image Index</param>
            public static void PopulateConnectionNames(ref TreeView pTView, int ImageIndex)
            {
                // The tree is rebuilt from scratch on each call, so expanded state, tags and
                // loaded children are all lost. The ref parameter is never reassigned here; only
                // its node collection changes.
                pTView.Nodes.Clear();
                String ServerName = string.Empty;
                // Entries are visited in list order. The first entry for a server therefore fixes
                // the spelling of that server's node and its position among the roots.
                for (int i = 0; i < clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST.Count; i++)
                {
                    // The node text comes from GetServerName. PopulateConnectionObjects and
                    // ConnectDatabase instead compare against the field chosen by
                    // OracleConnectionType. Both must yield the same text, or the server node
                    // lists no users and the connect step finds no matching entry.
                    ServerName = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].GetServerName();
                    if (GetTreeNode(pTView, ServerName) == null)
                    {
                        // One node is added per distinct server name, compared without regard to
                        // case. The empty child makes the node expandable before anything is
                        // loaded.
                        pTView.Nodes.Add(ServerName, ServerName, ImageIndex, ImageIndex).Nodes.Add(string.Empty, string.Empty, -1, -1);
                    }
                }
            }

            /// <summary>
            /// Get Image Index
            /// </summary>
            /// <param name="ImageIndexList">Image List</param>
            /// <param name="DBObjects">DB Objects Structure</param>
            /// <returns>Index Number</returns>
            private static int GetImageIndex(ImageList ImageIndexList, eDatabaseObjectsType DBObjects)
            {
                // The key is cut at its first dot, so a key such as "a.b.png" is compared as "a".
                // The list is scanned from the start on every call, and each batch of nodes pays
                // for one scan per icon lookup.
                int iPos = -1;
                for (int i = 0; i < ImageIndexList.Images.Count; i++)
                {
                    // Image keys are compared without their extension and ignoring case, so
                    // "Tables.png" matches Tables. A missing image gives -1.
                    if (ImageIndexList.Images.Keys[i].Split('.')[0].ToUpper() == DBObjects.ToString().ToUpper())
                    {
                        iPos = i;
                        break;
                    }
                }
                return iPos;
            }

            /// <summary>
            /// Try to Connect Oracle DB
            /// </summary>
            /// <param name="DataSource">Corresponding ServerName</param>
            /// <param name="UserNameSchema">Corresponding UserName</param>
            /// <returns>Connection Open Success - > return TRUE, Connection NOT Open - > return False</returns>
            private static bool ConnectDatabase(String DataSource, String UserNameSchema)
            {
                // This walks every saved connection to find the one whose data source and user
                // match the tree node. The text compared depends on the connection type.
                try
                {
                    string DataSource_ = string.Empty;
                    for (int i = 0; i < clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST.Count; i++)
                    {
                        // The data source compared for each entry depends on its connection type:
                        // ServerName_SID_Value for Direct, LDAP_Descriptor for LDAP and
                        // ConnectIdentifier for TNSAlias. The same choice is made when users are
                        // listed under a server at level 0, so a listed user is matched through
                        // the same field.
                        switch (clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].OracleConnectionType)
                        {
                            case clsConnections.ORACLEDBConnection.eOracleConnectionType.Direct:
                                DataSource_ = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].ServerName_SID_Value;
                                break;
                            case clsConnections.ORACLEDBConnection.eOracleConnectionType.LDAP:
                                DataSource_ = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].LDAP_Descriptor;
                                break;
                            case clsConnections.ORACLEDBConnection.eOracleConnectionType.TNSAlias:
                                DataSource_ = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].ConnectIdentifier;
                                break;
                        }

                        // The comparison is exact and case-sensitive. If nothing matches, the loop
                        // ends and the method returns true without opening anything.
                        if (DataSource_ == DataSource && clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].UserName == UserNameSchema)
                        {
                            // A password kept from an earlier prompt in this session is reused
                            // without a new test. An empty one opens the login dialog for this
                            // connection.
                            if (!clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].IsSavePassword)
                            {
                                if (!string.IsNullOrEmpty(clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].Password))
                                {
                                    break;
                                }
                                else
                                {
                                    // The form is checked first, so a missing form becomes a
                                    // thrown exception. The catch below turns that exception into
                                    // an error box and a false result, which leaves the schema
                                    // node unexpanded.
                                    if (clsGlobal.ConnectionLoginForm == null)
                                    {
                                        throw new Exception("ORACLE Connection login form has not been set.");
                                    }
                                    clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].Password = string.Empty;
                                    // The login form reads the connection to authenticate from
                                    // ORACLE_CONNECTION, so it must be set before ShowDialog.
                                    clsGlobal._clsConnectionInitializer.ORACLE_CONNECTION = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i];
                                    // Only the dialog result is checked, and no connection is
                                    // opened in this branch. OK stops the search and the method
                                    // returns true. Any other result returns false, and the caller
                                    // then puts the placeholder back.
                                    if (clsGlobal.ConnectionLoginForm.ShowDialog() == DialogResult.OK)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                // With a saved password the stored string is decrypted into the
                                // connection and opened and closed once, only to prove that login
                                // works. Any failure reaches the catch block and shows a message.
                                clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].ORACLECon.ConnectionString = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].DecryptData(clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].ConnectionString);
                                // If Open fails, the exception skips the Close, skips the
                                // remaining entries and lands in the catch. The caller then sees
                                // false and the user sees the connection error message.
                                clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].ORACLECon.Open();
                                clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].ORACLECon.Close();
                                break;
                            }
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    // Errors are shown here instead of being rethrown, so callers only ever see
                    // true or false. A false result makes PopulateConnectionObjects reset the
                    // schema node to a single placeholder.
                    MessageBox.Show(ex.Message, "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            /// <summary>
            /// Populate DataBase SubTree In TreeView
            /// </summary>
            /// <param name="pNode">Parent TreeNode</param>
            /// <param name="ImgList">Image List</param>
            /// <param name="ActiveDatabase">Databasename</param>
            public static void PopulateConnectionObjects(TreeNode pNode, ImageList ImgList, string ActiveDatabase)
            {
                // The variable is declared outside the try so the finally block can read it. It is
                // filled from pNode.Text before the suffix is added, so finally puts back the
                // exact original text.
                string ParentNodeText = string.Empty;
                try
                {
                    // This records in shared state that the most recent expand was in the Oracle
                    // tree. It is set before any work, even when the expand turns out to do
                    // nothing because the node is already loaded.
                    clsGlobal.DBConnection = clsGlobal.eDBConnectionType.ORACLE;
                    int iIndex;
                    eDatabaseObjectsType eObject = eDatabaseObjectsType.None;
                    ParentNodeText = pNode.Text;
                    // The suffix shows progress while the query blocks the UI thread. DoEvents
                    // lets the new text paint. The finally block always restores the text, so the
                    // node hierarchy lookups, which read Parent.Text, must use the saved
                    // ParentNodeText or ancestor texts, never pNode.Text.
                    pNode.Text = ParentNodeText + " (expanding...)";
                    Application.DoEvents();
                    // The depth fixes what each node is. Level 0 is the server, 1 is the user
                    // schema (Oracle) or database (SQL), 2 is an object category, 3 is a single
                    // object or a dictionary or security group, and 4 is a detail group under a
                    // table, view or routine. Code above level 0 reads ancestor texts at fixed
                    // depths.
                    switch (pNode.Level)
                    {
                        // This is a server node, and its children are user schemas. When the node
                        // is already filled, the placeholder test fails and nothing changes, so
                        // expanding it again repeats no work.
                        case 0:
                            {
                                if (NodeHasChildrenAndEmpty(pNode))
                                {
                                    string ServerName_ = string.Empty;
                                    pNode.Nodes.Clear();
                                    // Schema nodes start with the Database_Disconnect icon. The
                                    // connect step at level 1 replaces it with Database_Connect
                                    // once the login succeeds.
                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Database_Disconnect);
                                    // With no active database, every saved user for this server is
                                    // listed. Otherwise only the given one is listed.
                                    if (ActiveDatabase.Trim().Equals(string.Empty))
                                    {
                                        //Add DataBase Into Tree
                                        for (int i = 0; i < clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST.Count; i++)
                                        {
                                            // The compared server text is chosen by connection
                                            // type, exactly as in ConnectDatabase. The same field
                                            // therefore decides both which users appear here and
                                            // which entry later matches when a user is expanded.
                                            switch (clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].OracleConnectionType)
                                            {
                                                case clsConnections.ORACLEDBConnection.eOracleConnectionType.Direct:
                                                    ServerName_ = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].ServerName_SID_Value;
                                                    break;
                                                case clsConnections.ORACLEDBConnection.eOracleConnectionType.LDAP:
                                                    ServerName_ = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].LDAP_Descriptor;
                                                    break;
                                                case clsConnections.ORACLEDBConnection.eOracleConnectionType.TNSAlias:
                                                    ServerName_ = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].ConnectIdentifier;
                                                    break;
                                            }

                                            // This comparison is case-sensitive, but
                                            // PopulateConnectionNames deduplicates server nodes
                                            // without regard to case. Names that differ only in
                                            // case list users under the first node only.
                                            if (ServerName_ == ParentNodeText)
                                            {
                                                // Each matching entry adds a node with no key, with
                                                // the user name as its text and with its own
                                                // placeholder. Two saved entries with the same
                                                // server and user produce two identical nodes.
                                                // Expanding either node matches the first of those
                                                // entries in the list.
                                                pNode.Nodes.Add(string.Empty, clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[i].UserName,
                                                                       iIndex, iIndex).Nodes.Add(string.Empty);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The single node uses the given name as both key and
                                        // text. At level 1 that text is then treated as the user
                                        // name when a saved entry is matched, so it must equal a
                                        // stored UserName for the login steps to run.
                                        pNode.Nodes.Add(ActiveDatabase, ActiveDatabase,
                                                              iIndex, iIndex).Nodes.Add(string.Empty);
                                    }
                                }
                                break;
                            }
                        // This is a schema node, and the connection is tested here. Expanding a
                        // schema can therefore show a login dialog or an error box before any
                        // category appears.
                        case 1:
                            {
                                if (NodeHasChildrenAndEmpty(pNode))
                                {
                                    // The first argument is the server node text and the second is
                                    // this node's text before the suffix was added. Both must
                                    // equal a saved connection's data source and user exactly, or
                                    // no entry matches and the method still returns true without
                                    // testing anything.
                                    if (ConnectDatabase(pNode.Parent.Text, ParentNodeText)) //If the List is already then jump here //Connect Method - To Database
                                    {
                                        pNode.Nodes.Clear();
                                        // This marks the schema node as connected. The tag is set
                                        // only when the connect step succeeds.
                                        pNode.Tag = "Open";
                                        // The icon change shows in the tree that the schema is
                                        // connected. A later expand of the same node finds real
                                        // children, fails the placeholder test and does not
                                        // connect again.
                                        iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Database_Connect);
                                        pNode.ImageIndex = iIndex;
                                        pNode.SelectedImageIndex = iIndex;
                                        // Every category node shares the DatabaseObject icon and
                                        // gets a placeholder, so it runs its own query the first
                                        // time it is expanded. The category text is also the node
                                        // key.
                                        iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.DatabaseObject);
                                        //Load Objects
                                        for (int i = 0; i < DatabaseObjects.Length; i++)
                                        {
                                            pNode.Nodes.Add(DatabaseObjects[i], DatabaseObjects[i],
                                                           iIndex, iIndex).Nodes.Add(string.Empty);
                                        }
                                    }
                                    else
                                    {
                                        // A failed or cancelled login restores a single empty
                                        // placeholder, so the node can be expanded again to retry.
                                        pNode.Nodes.Clear();
                                        pNode.Nodes.Add(string.Empty, string.Empty);
                                    }
                                }
                                break;
                            }
                        // This is a category node. A Dictionaries category lists fixed group
                        // labels. Any other category runs its listing script against the stored
                        // connection found from the server and schema texts.
                        case 2:
                            {
                                // Category nodes may carry filter settings in Tag. The cast throws
                                // if Tag holds any other type, and the outer catch would then
                                // abandon the expand.
                                if (pNode.Tag != null)
                                {
                                    // Filter settings are stored globally before the placeholder
                                    // check. Expanding a category that is already loaded therefore
                                    // still makes its settings current. A node without a tag
                                    // leaves the previous settings unchanged.
                                    clsGlobal.SelectedObjectFilterSettings = (clsFilter.ObjectFilterSettings)pNode.Tag;
                                }
                                if (NodeHasChildrenAndEmpty(pNode))
                                {
                                    pNode.Nodes.Clear();
                                    // The saved text is mapped, so "Materialized Views Logs"
                                    // yields Materialized_Views_Logs. The same text with the
                                    // expanding suffix would yield None.
                                    eObject = GetDatabaseObjectTypes(ParentNodeText);
                                    if (eObject == eDatabaseObjectsType.Dictionaries)
                                    {
                                        iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.DatabaseObject);
                                        for (int i = 0; i < DictionaryGroup.Length; i++)
                                        {
                                            // Each group label gets a placeholder. On expand at
                                            // level 3 it becomes a query that lists dictionary
                                            // views, each with its comment as a tooltip.
                                            pNode.Nodes.Add(DictionaryGroup[i], DictionaryGroup[i],
                                                          iIndex, iIndex).Nodes.Add(string.Empty);
                                        }
                                    }
                                    else
                                    {
                                        // The grandparent holds the server text and the parent
                                        // holds the user text. They are used to find the stored
                                        // connection.
                                        LoadORACLEDataIntoNode(clsGeneral.GetORACLEConnection(pNode.Parent.Parent.Text, pNode.Parent.Text),
                                        pNode, eObject, ImgList);
                                    }
                                }
                                break;
                            }
                        // This is a single object or a dictionary group. Tables, views, procedures
                        // and functions get fixed detail headers, and dictionary groups run a
                        // query. Categories with no case here are cleared and stay empty.
                        case 3:
                            {
                                if (NodeHasChildrenAndEmpty(pNode))
                                {
                                    pNode.Nodes.Clear();
                                    // The parent is the category node. Its text carries no suffix,
                                    // because only the node being expanded is relabelled, so it
                                    // can be read directly.
                                    eObject = GetDatabaseObjectTypes(pNode.Parent.Text);
                                    // Detail headers share the DatabaseObject icon. The dictionary
                                    // case replaces that icon with OtherObjects before it runs its
                                    // query.
                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.DatabaseObject);
                                    switch (eObject)
                                    {
                                        // Package nodes get no children. The break still follows
                                        // the Clear above, so the placeholder is removed and
                                        // nothing replaces it.
                                        case eDatabaseObjectsType.Packages:
                                            break;
                                        case eDatabaseObjectsType.Tables:
                                            //Add Table Details
                                            for (int i = 0; i < Tables.Length; i++)
                                            {
                                                pNode.Nodes.Add(Tables[i], Tables[i],
                                                              iIndex, iIndex).Nodes.Add(string.Empty);
                                            }
                                            break;
                                        case eDatabaseObjectsType.Views:
                                            for (int i = 0; i < Views.Length; i++)
                                            {
                                                pNode.Nodes.Add(Views[i], Views[i],
                                                              iIndex, iIndex).Nodes.Add(string.Empty);
                                            }
                                            break;
                                        // Functions and procedures share one header list. Both
                                        // reach AddProcedureFunctionParam at level 4, with the
                                        // object type deciding whether Input and Output are
                                        // marked.
                                        case eDatabaseObjectsType.Functions:
                                            for (int i = 0; i < Procedure_Functions.Length; i++)
                                            {
                                                pNode.Nodes.Add(Procedure_Functions[i], Procedure_Functions[i],
                                                              iIndex, iIndex).Nodes.Add(string.Empty);
                                            }
                                            break;
                                        case eDatabaseObjectsType.Procedures:
                                            for (int i = 0; i < Procedure_Functions.Length; i++)
                                            {
                                                pNode.Nodes.Add(Procedure_Functions[i], Procedure_Functions[i],
                                                              iIndex, iIndex).Nodes.Add(string.Empty);
                                            }
                                            break;
                                        case eDatabaseObjectsType.Dictionaries:
                                            // ParentNodeText is the group label (for example
                                            // "Other"). Only exact enum names are recognised.
                                            eDictionaryGroups eDict = GetDictionaryTypes(ParentNodeText);
                                            // Three levels up is the server node and two levels up
                                            // is the schema node. Both texts are needed to find
                                            // the stored connection that the dictionary query runs
                                            // on.
                                            string ConnectionName = pNode.Parent.Parent.Parent.Text;
                                            string UserName = pNode.Parent.Parent.Text;
                                            iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.OtherObjects);
                                            string sScript = string.Empty;
                                            if (eDict == eDictionaryGroups.Other)
                                            {
                                                sScript = clsScript.ORACLEScript.Dictionaries.GetDictionariesNonGroups();
                                            }
                                            else
                                            {
                                                sScript = clsScript.ORACLEScript.Dictionaries.GetDictionariesGroups(ParentNodeText);
                                            }
                                            // Results are added through
                                            // AddDictionariesObjectsNodes, which swallows query
                                            // errors. A failing dictionary query therefore leaves
                                            // the group empty, with no message and no placeholder
                                            // to retry.
                                            AddDictionariesObjectsNodes(clsGeneral.GetORACLEConnection(ConnectionName, UserName), pNode,
                                                iIndex, sScript);
                                            break;
                                    }
                                }
                                break;
                            }
                        // This is a detail header under a table, view or routine. The header text,
                        // the object name one level up and the category two levels up together
                        // pick the loader.
                        case 4:
                            {
                                if (NodeHasChildrenAndEmpty(pNode))
                                {
                                    pNode.Nodes.Clear();
                                    // Four levels up is the server and three levels up is the
                                    // schema. The object node is the parent, and its category is
                                    // the grandparent.
                                    string ConnectionName = pNode.Parent.Parent.Parent.Parent.Text;
                                    string UserName = pNode.Parent.Parent.Parent.Text;
                                    string sScript = string.Empty;
                                    string TableObjectName = string.Empty;
                                    // Object names may be qualified as "owner.name". Only the part
                                    // after the last dot is passed to the scripts, so "HR.EMP"
                                    // becomes "EMP".
                                    string[] TableName = (pNode.Parent.Text).Split('.');
                                    if (TableName.Length > 1)
                                    {
                                        TableObjectName = TableName[TableName.Length - 1];
                                    }
                                    else
                                    {
                                        TableObjectName = pNode.Parent.Text;
                                    }

                                    // The grandparent is the category node, so a header under a
                                    // table resolves to Tables. The header text itself then picks
                                    // one of the table loaders.
                                    eObject = GetDatabaseObjectTypes(pNode.Parent.Parent.Text);
                                    switch (eObject)
                                    {
                                        case eDatabaseObjectsType.Tables:
                                            // ParentNodeText is the header text without the
                                            // suffix, so "Tablespace" reaches the TableSpace case
                                            // and "Keys" reaches Keys.
                                            switch (GetTablesTypes(ParentNodeText))
                                            {
                                                case eTablesTypes.Columns:
                                                    // Columns and Keys build their own scripts from the
                                                    // bare table name. The other headers build a script
                                                    // here and pass it to a generic loader along with an
                                                    // icon.
                                                    AddTableColumnsNode(clsGeneral.GetORACLEConnection(ConnectionName, UserName), pNode, ImgList, TableObjectName);
                                                    break;
                                                case eTablesTypes.Keys:
                                                    AddTableKeysNode(clsGeneral.GetORACLEConnection(ConnectionName, UserName),
                                                        pNode, ImgList, TableObjectName);
                                                    break;
                                                case eTablesTypes.Constraints:
                                                    sScript = clsScript.ORACLEScript.Table_Scripts.GetTableConstraints(TableObjectName);
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Constraint);
                                                    // The empty last argument makes the loader take the
                                                    // first result column. Each distinct constraint name
                                                    // is added once, with the Constraint icon.
                                                    AddOtherTableObjectsNodes(clsGeneral.GetORACLEConnection(ConnectionName, UserName),
                                                        pNode, iIndex, sScript, string.Empty);
                                                    break;
                                                case eTablesTypes.Indexes:
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Index);
                                                    sScript = clsScript.ORACLEScript.Table_Scripts.GetTableIndexes(TableObjectName);
                                                    AddTableIndexNodes(clsGeneral.GetORACLEConnection(ConnectionName, UserName),
                                                        pNode, iIndex, sScript);
                                                    break;
                                                case eTablesTypes.Triggers:
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Trigger);
                                                    sScript = clsScript.ORACLEScript.Table_Scripts.GetTableTriggers(TableObjectName, "");
                                                    AddOtherTableObjectsNodes(clsGeneral.GetORACLEConnection(ConnectionName, UserName),
                                                        pNode, iIndex, sScript, string.Empty);
                                                    break;
                                                case eTablesTypes.TableSpace:
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.TableSpace);
                                                    // The tablespace script takes the bare table name.
                                                    // Each distinct value in the first result column
                                                    // becomes one node with the TableSpace icon.
                                                    sScript = clsScript.ORACLEScript.Table_Scripts.GetTableSpace(TableObjectName);
                                                    AddOtherTableObjectsNodes(clsGeneral.GetORACLEConnection(ConnectionName, UserName),
                                                        pNode, iIndex, sScript, string.Empty);
                                                    break;
                                            }
                                            break;
                                        case eDatabaseObjectsType.Views:
                                            switch (GetTablesTypes(ParentNodeText))
                                            {
                                                case eTablesTypes.Columns:
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Columns);
                                                    // This script is built but never passed on.
                                                    // AddTableColumnsNode builds its own column query.
                                                    sScript = clsScript.ORACLEScript.Table_Scripts.GetTableColumnsDetails(TableObjectName, true, false);
                                                    AddTableColumnsNode(clsGeneral.GetORACLEConnection(ConnectionName, UserName), pNode, ImgList, TableObjectName);
                                                    break;
                                                case eTablesTypes.Indexes:
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Index);
                                                    sScript = clsScript.ORACLEScript.Table_Scripts.GetTableIndexes(TableObjectName);
                                                    AddTableIndexNodes(clsGeneral.GetORACLEConnection(ConnectionName, UserName),
                                                           pNode, iIndex, sScript);
                                                    break;
                                                case eTablesTypes.Triggers:
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Trigger);
                                                    sScript = clsScript.ORACLEScript.Table_Scripts.GetTableTriggers(TableObjectName, "");
                                                    AddOtherTableObjectsNodes(clsGeneral.GetORACLEConnection(ConnectionName, UserName),
                                                        pNode, iIndex, sScript, string.Empty);
                                                    break;
                                            }
                                            break;
                                        // For routines the header text is not checked. The object
                                        // name, stripped of any owner prefix, selects the
                                        // parameters to list.
                                        case eDatabaseObjectsType.Procedures:
                                            AddProcedureFunctionParam(clsGeneral.GetORACLEConnection(ConnectionName, UserName),
                                                                                pNode, ImgList, TableObjectName, eDatabaseObjectsType.Procedures);
                                            break;
                                        case eDatabaseObjectsType.Functions:
                                            AddProcedureFunctionParam(clsGeneral.GetORACLEConnection(ConnectionName, UserName),
                                                                                pNode, ImgList, TableObjectName, eDatabaseObjectsType.Functions);
                                            break;
                                    }
                                }
                                break;
                            }
                    }//End Switch
                    // An explicit return still runs the finally block, which takes the expanding
                    // suffix off the node text.
                    return;
                }//Try
                catch (Exception ex)
                {
                    // On any error the node is reset to a single placeholder with no name, so it
                    // reads as unloaded and the next expand retries the whole step. Any children
                    // added before the failure are thrown away.
                    pNode.Nodes.Clear();
                    pNode.Nodes.Add(string.Empty, string.Empty);
                    // The message box appears before the finally block restores the text, so the
                    // node still shows the expanding suffix while the box is open.
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                finally
                {
                    pNode.Text = ParentNodeText;
                    Application.DoEvents();
                }
            }

            /// <summary>
            /// Check the node has childs
            /// </summary>
            /// <param name="childNode">Node</param>
            /// <returns>True - Childs further , False - No Childs</returns>
            private static bool NodeHasChildrenAndEmpty(TreeNode childNode)
            {
                // The lazy-load marker. A node still waiting for its children holds exactly one
                // placeholder child with empty text. Loaded nodes fail this test, so a second
                // expand does not query again, and a placeholder put back after a failure lets the
                // user try again.
                return childNode.Nodes.Count > 0 && childNode.Nodes[0].Text == string.Empty;
            }

            /// <summary>
            /// Check the child node is Exist/Not
            /// </summary>
            /// <param name="childNode">Parent Node</param>
            /// <param name="ChildNodeText">Child Node Text</param>
            /// <returns>True - Exist , False - Not</returns>
            private static bool IsNodeExit(TreeNode childNode, string ChildNodeText)
            {
                // The comparison is exact and case-sensitive, over direct children only. Every
                // call scans all of them, so adding n rows with this check costs on the order of n
                // squared comparisons.
                bool bIs = false;
                for (int i = 0; i < childNode.Nodes.Count; i++)
                {
                    if (ChildNodeText == childNode.Nodes[i].Text)
                    {
                        bIs = true;
                        break;
                    }
                }
                return bIs;
            }

            /// <summary>
            /// Get Node
            /// </summary>
            /// <param name="childNode">TreeNode</param>
            /// <param name="ChildNodeText">Nodes Text</param>
            /// <param name="PartialSearch">Match on text start</param>
            /// <returns>TreeNode</returns>
            private static TreeNode GetTreeNode(TreeNode childNode, string ChildNodeText, bool PartialSearch)
            {
                // Returns the first direct child, in list order, that matches, or null if none
                // does. The partial mode uses String.StartsWith, which compares with the current
                // culture. The exact mode uses ordinal string equality.
                TreeNode sRNode = null;
                for (int i = 0; i < childNode.Nodes.Count; i++)
                {
                    if (PartialSearch)
                    {
                        if (childNode.Nodes[i].Text.StartsWith(ChildNodeText))
                        {
                            sRNode = childNode.Nodes[i];
                            break;
                        }
                    }
                    else
                    {
                        if (ChildNodeText == childNode.Nodes[i].Text)
                        {
                            sRNode = childNode.Nodes[i];
                            break;
                        }
                    }
                }
                return sRNode;
            }

            #region "Data Load Functions"

            /// <summary>
            /// Load Data Into Tree Node to Display
            /// </summary>
            /// <param name="pNode">Parent TreeNode</param>
            /// <param name="DBObjectType">DataBase Object</param>
            /// <param name="imgList">ImageList</param>
            public static void LoadORACLEDataIntoNode(clsConnections.ORACLEDBConnection ORACLEConnections,
                TreeNode pNode, eDatabaseObjectsType DBObjectType, ImageList imgList)
            {
                // The method builds one listing script for the category, runs it on the given
                // connection and appends one node per row. Errors from getData or AddNode are not
                // caught here, so they reach the caller's catch and are shown as a message.
                string Script = string.Empty;
                // pNode is the category node, so its parent is the schema node. The schema text is
                // passed to the Directories and Other Users scripts.
                string UserName = pNode.Parent.Text;
                DataSet myDataSet = new DataSet();
                // The default icon is the one named after the category. Several cases below
                // replace it; for example, Views borrow the Tables icon and Queues use
                // OtherObjects.
                int iIndex = GetImageIndex(imgList, DBObjectType);
                switch (DBObjectType)
                {
                    case eDatabaseObjectsType.Tables:
                        Script = clsScript.ORACLEScript.Table_Scripts.GetTables(true, true);
                        break;
                    case eDatabaseObjectsType.Views:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.Tables);
                        Script = clsScript.ORACLEScript.Views_Scripts.GetViews(true, true);
                        break;
                    case eDatabaseObjectsType.Packages:
                        Script = clsScript.ORACLEScript.Packages_Scripts.GetPackages(true);
                        break;
                    case eDatabaseObjectsType.Procedures:
                        Script = clsScript.ORACLEScript.procedure.GetProcedure(true, true);
                        break;
                    case eDatabaseObjectsType.Functions:
                        Script = clsScript.ORACLEScript.Function.GetFunction(true, true);
                        break;
                    case eDatabaseObjectsType.Queues:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.OtherObjects);
                        Script = clsScript.ORACLEScript.Queues_Tables.GetQueues(true);
                        break;
                    case eDatabaseObjectsType.Queues_Tables:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.OtherObjects);
                        Script = clsScript.ORACLEScript.Queues_Tables.GetQueues_Tables(true);
                        break;
                    case eDatabaseObjectsType.Types:
                        Script = clsScript.ORACLEScript.ServerTypes.GetUserTypes(true);
                        break;
                    case eDatabaseObjectsType.Sequences:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.OtherObjects);
                        Script = clsScript.ORACLEScript.User_Sequences.GetSequence(true);
                        break;
                    case eDatabaseObjectsType.Materialized_Views:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.OtherObjects);
                        Script = clsScript.ORACLEScript.MaterializedViews.GetMaterializedViews(true);
                        break;
                    case eDatabaseObjectsType.Materialized_Views_Logs:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.OtherObjects);
                        Script = clsScript.ORACLEScript.MaterializedViews.GetMaterializedViewsLogs(true);
                        break;
                    case eDatabaseObjectsType.Synonyms:
                        Script = clsScript.ORACLEScript.Synonyms.GetSynonyms(true);
                        break;
                    case eDatabaseObjectsType.Database_Links:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.OtherObjects);
                        Script = clsScript.ORACLEScript.DatabaseLinks.GetDatabaseLinks(true);
                        break;
                    case eDatabaseObjectsType.Directories:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.OtherObjects);
                        Script = clsScript.ORACLEScript.Directories.GetAllDirectories(true, UserName);
                        break;
                    case eDatabaseObjectsType.XML_Schemas:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.OtherObjects);
                        Script = clsScript.ORACLEScript.XMLSchemas.GetXMLSchemas(true);
                        break;
                    case eDatabaseObjectsType.Recycle_Bin:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.OtherObjects);
                        Script = clsScript.ORACLEScript.RecycleBin.GetRecycleBin(true);
                        break;
                    case eDatabaseObjectsType.TableSpace:
                        Script = clsScript.ORACLEScript.TableSpace.GetTableSpace(true);
                        break;
                    case eDatabaseObjectsType.Other_Users:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.OtherObjects);
                        Script = clsScript.ORACLEScript.Users.GetOtherUsers(true, UserName);
                        break;
                    case eDatabaseObjectsType.Roles:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.OtherObjects);
                        // Roles and Users pass false to their script builders, while the other
                        // categories pass true.
                        Script = clsScript.ORACLEScript.Roles.GetRoles(false);
                        break;
                    case eDatabaseObjectsType.Users:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.Users);
                        Script = clsScript.ORACLEScript.Users.GetUsers(false);
                        break;
                }//End Switch
                // If ORACLEConnections is null, GetConnectionString throws a
                // NullReferenceException here, and the caller reports it in an error box.
                myDataSet = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ORACLEConnections.GetConnectionString(), Script, false);
                AddNode(myDataSet, pNode, iIndex, DBObjectType);
            }

            /// <summary>
            /// AddNode to TreeView
            /// </summary>
            /// <param name="myDataSet">DataSet</param>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImageIndex">Image Index</param>
            /// <param name="DBObjectType">Database Object Type</param>
            private static void AddNode(DataSet myDataSet, TreeNode pNode, int ImageIndex, eDatabaseObjectsType DBObjectType)
            {
                // Rows are added in the order the script returns them. A DBNull first column
                // becomes an empty text. If that node is first in the list, the category looks
                // unloaded to the placeholder test and is queried again on the next expand.
                TreeNode ChildNodeText;
                // Only the first column of the first result table is shown. Tables, views and
                // routines get a placeholder child so they can be expanded further.
                foreach (DataRow drw in myDataSet.Tables[0].Rows)
                {
                    // Nodes get no key, so they can only be found again by text or by position.
                    ChildNodeText = pNode.Nodes.Add(string.Empty, drw[0].ToString(), ImageIndex, ImageIndex);
                    if (DBObjectType == eDatabaseObjectsType.Tables || DBObjectType == eDatabaseObjectsType.Views ||
                        DBObjectType == eDatabaseObjectsType.Procedures || DBObjectType == eDatabaseObjectsType.Functions)
                    {
                        ChildNodeText.Nodes.Add(string.Empty);
                    }
                }
            }

            /// <summary>
            /// Add Table Column Node
            /// </summary>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImgLst">ImageList</param>
            /// <param name="TableName">Table Name</param>
            private static void AddTableColumnsNode(clsConnections.ORACLEDBConnection ORACLEConnections, TreeNode pNode, ImageList ImgLst, string TableName)
            {
                string UserName = pNode.Parent.Parent.Parent.Text;
                DataSet myDataSet = new DataSet();
                try
                {
                    // The script is built from the bare table name, so any owner prefix from the
                    // tree is not part of the query text.
                    string sScript = clsScript.ORACLEScript.Table_Scripts.GetTableColumnsDetails(TableName, true, false);
                    int iIndex;
                    string ColumnName;
                    // Each row must carry COLUMN_NAME, DATA_TYPE, DATA_PRECISION, DATA_SCALE,
                    // DATA_LENGTH, NULLABLE and CONSTRAINT_TYPE. A missing column throws, and the
                    // empty catch then ends the list silently, keeping the nodes already added.
                    foreach (DataRow drw in clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ORACLEConnections.GetConnectionString(), sScript, false).Tables[0].Rows)
                    {
                        // The opening parenthesis here is closed by the nullability suffix below,
                        // so every column text takes the form "NAME (TYPE..., null)" or "NAME
                        // (TYPE..., not null)".
                        ColumnName = drw["COLUMN_NAME"].ToString() + " (" + drw["DATA_TYPE"].ToString();

                        // Oracle reports precision and scale for numeric columns. The pair is
                        // shown only when the scale is above zero, so NUMBER(10,2) shows "(10,2)"
                        // while NUMBER(10,0) shows no size.
                        if (!string.IsNullOrEmpty(drw["DATA_PRECISION"].ToString()) && !string.IsNullOrEmpty(drw["DATA_SCALE"].ToString()))
                        {
                            // If the scale text is not an integer, Convert.ToInt32 throws. The
                            // empty catch then ends the loop silently, and the nodes already added
                            // stay.
                            if (Convert.ToInt32(drw["DATA_SCALE"].ToString()) > 0)
                            {
                                ColumnName += "(" + drw["DATA_PRECISION"].ToString() + "," + drw["DATA_SCALE"].ToString() + ")";
                            }
                        }
                        else if (drw["DATA_TYPE"].ToString().ToUpper().Contains("CHAR") ||
                      clsGeneral.ToStringNew(drw["DATA_TYPE"]).ToUpper().Equals("TIME") ||
                      clsGeneral.ToStringNew(drw["DATA_TYPE"]).ToUpper().Equals("BINARY") ||
                      clsGeneral.ToStringNew(drw["DATA_TYPE"]).ToUpper().Equals("DATETIME2") ||
                      clsGeneral.ToStringNew(drw["DATA_TYPE"]).ToUpper().Equals("RAW"))
                        {
                            // This branch is reached only when precision or scale is empty and the
                            // type contains CHAR or is TIME, BINARY, DATETIME2 or RAW. A VARCHAR2
                            // column of length 50 gives "NAME (VARCHAR2(50)", while DATE gets no
                            // size.
                            ColumnName += "(" + drw["DATA_LENGTH"].ToString() + ")";
                        }

                        // A NULLABLE value of "N" gives not null. Any other value, including an
                        // empty one, gives null. For example, "ID (NUMBER" becomes "ID (NUMBER,
                        // not null)".
                        ColumnName += drw["NULLABLE"].ToString().ToUpper() == "N" ? ", not null)" : ", null)";

                        // A column appears once for each constraint row it belongs to. Later rows
                        // for the same column update the existing node through a prefix search
                        // instead of adding a duplicate.
                        if (string.IsNullOrEmpty(drw["CONSTRAINT_TYPE"].ToString()))
                        {
                            iIndex = GetImageIndex(ImgLst, eDatabaseObjectsType.Columns);
                            // Rows without a constraint always add a new node, so a column
                            // reported twice without a constraint appears twice.
                            pNode.Nodes.Add(string.Empty, ColumnName, iIndex, iIndex);
                        }
                        else
                        {
                            // The search is by prefix, using "COLUMN_NAME (". A column whose name
                            // plus " (" begins another column's text could match the wrong node.
                            TreeNode PkNode = GetTreeNode(pNode, drw["COLUMN_NAME"].ToString() + " (", true);
                            // Only the letter P counts as a primary key. Any other non-empty
                            // constraint letter takes the foreign-key path and gets the FK marker.
                            if (drw["CONSTRAINT_TYPE"].ToString().ToUpper() == "P")
                            {
                                iIndex = GetImageIndex(ImgLst, eDatabaseObjectsType.Primary_Key);
                                if (PkNode != null)
                                {
                                    // "ID (NUMBER, not null)" becomes "ID (PK, NUMBER, not null)".
                                    PkNode.Text = PkNode.Text.Replace(drw["COLUMN_NAME"].ToString() + " (", drw["COLUMN_NAME"].ToString() + " (PK, ");
                                    PkNode.ImageIndex = iIndex;
                                    PkNode.SelectedImageIndex = iIndex;
                                }
                                else
                                {
                                    // With no earlier node for the column, the PK marker goes into
                                    // the new text. For example, "CODE (VARCHAR2(10), not null)"
                                    // becomes "CODE (PK, VARCHAR2(10), not null)".
                                    ColumnName = ColumnName.Replace(drw["COLUMN_NAME"].ToString() + " (", drw["COLUMN_NAME"].ToString() + " (PK, ");
                                    pNode.Nodes.Add(string.Empty, ColumnName, iIndex, iIndex);
                                }
                            }
                            else
                            {
                                iIndex = GetImageIndex(ImgLst, eDatabaseObjectsType.Foreign_Key);
                                if (PkNode != null)
                                {
                                    // A column that is already marked PK gets "PK, FK, ".
                                    // Otherwise "FK, " goes before the data type, for example
                                    // "DEPT_ID (FK, NUMBER, null)".
                                    if (PkNode.Text.Contains("PK, "))
                                    {
                                        PkNode.Text = PkNode.Text.Replace("PK, ", "PK, FK, ");
                                    }
                                    else
                                    {
                                        // String.Replace puts the marker before every occurrence
                                        // of the type text in the node text.
                                        PkNode.Text = PkNode.Text.Replace(drw["DATA_TYPE"].ToString(),
                                                                         "FK, " + drw["DATA_TYPE"].ToString());
                                    }
                                }
                                else
                                {
                                    if (ColumnName.Contains("PK, "))
                                    {
                                        ColumnName = ColumnName.Replace("PK, ", "PK, FK, ");
                                        // This branch adds the node without an image index, unlike
                                        // the other branches.
                                        pNode.Nodes.Add(string.Empty, ColumnName);
                                    }
                                    else
                                    {
                                        ColumnName = ColumnName.Replace(drw["DATA_TYPE"].ToString(),
                                                                        "FK, " + drw["DATA_TYPE"].ToString());
                                        pNode.Nodes.Add(string.Empty, ColumnName, iIndex, iIndex);
                                    }
                                }
                            }
                        }
                    }//End For
                }//End Try
                catch { }
            }

            /// <summary>
            /// Add Procedure/Function Parameter Node
            /// </summary>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImgLst">Image List</param>
            /// <param name="ProcFuncName">Procedure/Function Name</param>
            /// <param name="DBOjectType">Procedure/Function Type</param>
            private static void AddProcedureFunctionParam(clsConnections.ORACLEDBConnection ORACLEConnections, TreeNode pNode, ImageList ImgLst, string ProcFuncName, eDatabaseObjectsType DBOjectType)
            {
                string UserName = pNode.Parent.Parent.Parent.Text;

                DataSet myDataSet = new DataSet();
                try
                {
                    // Procedures and functions share this parameter script, which is built from
                    // the routine name without any owner prefix.
                    string sScript = clsScript.ORACLEScript.procedure.GetProcedureParemeters(ProcFuncName);
                    int iIndex;
                    string ColumnName;
                    string sReturn = string.Empty;

                    myDataSet = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ORACLEConnections.GetConnectionString(), sScript, false);
                    // Every parameter line and every return line uses the Columns icon.
                    iIndex = GetImageIndex(ImgLst, eDatabaseObjectsType.Columns);
                    foreach (DataRow drw in myDataSet.Tables[0].Rows)
                    {
                        // A row with an empty parameter name describes a function's return value,
                        // not an argument.
                        if (drw["PARAMETER_NAME"].ToString() == string.Empty)
                        {
                            // The return type is lower-cased, so a NUMBER return shows "Returns
                            // number". If several such rows arrive, the last one wins.
                            sReturn = "Returns " + drw["DATATYPE"].ToString().ToLower();
                        }
                        else
                        {
                            // An "@" is put before the displayed name, so a parameter named P_ID
                            // starts as "@P_ID (NUMBER".
                            ColumnName = "@" + drw["PARAMETER_NAME"].ToString() + " (" + drw["DATATYPE"].ToString();
                            if (!string.IsNullOrEmpty(drw["PRECISION"].ToString()) && !string.IsNullOrEmpty(drw["SCALE"].ToString()))
                            {
                                // As with columns, the size pair appears only when the scale is
                                // above zero, so precision 10 with scale 2 shows "NUMBER(10,2)". A
                                // value that is not numeric throws, and the empty catch ends the
                                // list.
                                if (Convert.ToInt32(drw["SCALE"]) > 0)
                                {
                                    ColumnName += "(" + drw["PRECISION"].ToString() + "," + drw["SCALE"].ToString() + ")";
                                }
                            }
                            else if (drw["DATATYPE"].ToString().ToUpper().Contains("CHAR") ||
                                        clsGeneral.ToStringNew(drw["DATATYPE"]).ToUpper().Equals("TIME") ||
                                        clsGeneral.ToStringNew(drw["DATATYPE"]).ToUpper().Equals("BINARY") ||
                                        clsGeneral.ToStringNew(drw["DATATYPE"]).ToUpper().Equals("DATETIME2") ||
                                        clsGeneral.ToStringNew(drw["DATATYPE"]).ToUpper().Equals("RAW"))
                            {
                                // The length is shown only when it is present and positive. A CHAR
                                // parameter whose MAX_LENGTH is empty or 0 shows just the type
                                // name.
                                if (!string.IsNullOrEmpty(drw["MAX_LENGTH"].ToString()) && Convert.ToInt32(drw["MAX_LENGTH"]) > 0)
                                {
                                    ColumnName += "(" + drw["MAX_LENGTH"].ToString() + ")";
                                }
                            }
                            if (DBOjectType == eDatabaseObjectsType.Procedures)
                            {
                                // The last OUT parameter becomes the shown return line. A
                                // procedure with no OUT parameter gets "Return integer" below.
                                if (drw["ISOUTPUT"].ToString() == "OUT")
                                {
                                    // The procedure return type is not lower-cased, unlike the
                                    // function return line. Only the exact text "OUT" counts as
                                    // output, so any other value, such as "IN/OUT", is labelled
                                    // Input.
                                    sReturn = "Return " + drw["DATATYPE"].ToString();
                                    ColumnName += ", Output";
                                }
                                else
                                {
                                    ColumnName += ", Input";
                                }
                            }
                            // This closes the parenthesis opened with the type. For example,
                            // "@P_ID (NUMBER" becomes "@P_ID (NUMBER, Input, No Default)" for an
                            // input parameter without a default.
                            ColumnName += string.IsNullOrEmpty(drw["DEFAULT_VALUE"].ToString()) == true ? ", No Default)" : ", Default)";
                            pNode.Nodes.Add(string.Empty, ColumnName, iIndex, iIndex);
                        }
                    }//End For
                    // The return line is drawn in blue and placed after every parameter node. For
                    // functions with no return row, no return line is added.
                    if (!string.IsNullOrEmpty(sReturn))
                    {
                        pNode.Nodes.Add(string.Empty, sReturn, iIndex, iIndex).ForeColor = Color.Blue;
                    }
                    else if (DBOjectType == eDatabaseObjectsType.Procedures)
                    {
                        if (sReturn == string.Empty)
                        {
                            // The fallback text is fixed and does not come from the database.
                            sReturn = "Return integer";
                        }
                        pNode.Nodes.Add(string.Empty, sReturn, iIndex, iIndex).ForeColor = Color.Blue;
                    }
                }
                catch { }
            }

            /// <summary>
            /// Add Table Key Node
            /// </summary>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImgLst">ImageList</param>
            /// <param name="TableName">Table Name</param>
            private static void AddTableKeysNode(clsConnections.ORACLEDBConnection ORACLEConnections, TreeNode pNode, ImageList ImgLst, string TableName)
            {
                string UserName = pNode.Parent.Parent.Parent.Text;
                DataSet myDataSet = new DataSet();
                try
                {
                    // Keys come from their own script, keyed by the bare table name. The nodes
                    // show constraint names only, not the columns they cover.
                    string sScript = clsScript.ORACLEScript.Table_Scripts.GetTableKeys(TableName);
                    int iIndex;
                    foreach (DataRow drw in clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ORACLEConnections.GetConnectionString(), sScript, false).Tables[0].Rows)
                    {
                        // The icon is chosen for each row, but a name that repeats keeps the icon
                        // picked for its first row.
                        if (drw["CONSTRAINT_TYPE"].ToString().ToUpper() == "P")
                        {
                            iIndex = GetImageIndex(ImgLst, eDatabaseObjectsType.Primary_Key);
                        }
                        else
                        {
                            iIndex = GetImageIndex(ImgLst, eDatabaseObjectsType.Foreign_Key);
                        }

                        // Key rows can repeat a constraint name once per column. Only the first
                        // one is added.
                        if (!IsNodeExit(pNode, drw["CONSTRAINT_NAME"].ToString()))
                        {
                            pNode.Nodes.Add(string.Empty, drw["CONSTRAINT_NAME"].ToString(), iIndex, iIndex);
                        }
                    }
                }//End Try
                catch { }
            }

            /// <summary>
            /// Add Table Index Node
            /// </summary>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImageIndex">Image Index</param>
            /// <param name="Script">SQL Code</param>
            private static void AddTableIndexNodes(clsConnections.ORACLEDBConnection ORACLEConnections, TreeNode pNode, int ImageIndex, string Script)
            {
                DataSet myDataSet = new DataSet();
                try
                {
                    // Any failure in getData or in reading a row ends the loop silently. The node
                    // keeps whatever was added so far, possibly nothing.
                    foreach (DataRow drw in clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ORACLEConnections.GetConnectionString(), Script, false).Tables[0].Rows)
                    {
                        if (!IsNodeExit(pNode, drw["INDEX_NAME"].ToString()))
                        {
                            // The index name is followed directly by its lower-cased type, so an
                            // index EMP_IDX of type NORMAL shows as "EMP_IDX(normal)".
                            pNode.Nodes.Add(string.Empty, drw["INDEX_NAME"].ToString() + "(" + drw["INDEX_TYPE"].ToString().ToLower() + ")", ImageIndex, ImageIndex);
                        }
                    }
                }
                catch { }
            }

            /// <summary>
            /// AddOtherTableObjectsNodes
            /// </summary>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImageIndex">Image Index</param>
            /// <param name="Script">SQL Code</param>
            private static void AddOtherTableObjectsNodes(clsConnections.ORACLEDBConnection ORACLEConnections, TreeNode pNode, int ImageIndex, string Script, string DefaultOutColumn)
            {
                DataSet myDataSet = new DataSet();
                try
                {
                    // A failure in getData or a missing column ends the loop silently, and the
                    // node keeps whatever was added so far.
                    foreach (DataRow drw in clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ORACLEConnections.GetConnectionString(), Script, false).Tables[0].Rows)
                    {
                        // Every caller in this class passes string.Empty, so the first result
                        // column is used. A non-empty value would pick the named column instead.
                        if (string.IsNullOrEmpty(DefaultOutColumn))
                        {
                            if (!IsNodeExit(pNode, drw[0].ToString()))
                            {
                                pNode.Nodes.Add(string.Empty, drw[0].ToString(), ImageIndex, ImageIndex);
                            }
                        }
                        else
                        {
                            if (!IsNodeExit(pNode, drw[DefaultOutColumn].ToString()))
                            {
                                pNode.Nodes.Add(string.Empty, drw[DefaultOutColumn].ToString(), ImageIndex, ImageIndex);
                            }
                        }
                    }
                }
                catch { }
            }

            /// <summary>
            /// AddOtherDictionariesObjectsNodes
            /// </summary>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImageIndex">Image Index</param>
            /// <param name="Script">SQL Code</param>
            private static void AddDictionariesObjectsNodes(clsConnections.ORACLEDBConnection ORACLEConnections, TreeNode pNode, int ImageIndex, string Script)
            {
                DataSet myDataSet = new DataSet();
                try
                {
                    // Each row must carry TABLE_NAME and COMMENTS, and repeated names are skipped.
                    // The tooltip shows only when the TreeView has ShowNodeToolTips enabled.
                    foreach (DataRow drw in clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ORACLEConnections.GetConnectionString(), Script, false).Tables[0].Rows)
                    {
                        if (!IsNodeExit(pNode, drw["TABLE_NAME"].ToString()))
                        {
                            // The dictionary comment becomes the node's tooltip.
                            pNode.Nodes.Add(string.Empty, drw["TABLE_NAME"].ToString(), ImageIndex, ImageIndex).ToolTipText
                                  = drw["COMMENTS"].ToString();
                        }
                    }
                }
                catch { }
            }

            #endregion
            #endregion
        }

        /// <summary>
        /// SQLConStructure
        /// </summary>
        public static class SQLConStructure
        {
            #region "Enum"
            /// <summary>
            /// None sits after the six header members and is the result when nothing matches.
            /// Because GetTablesTypes casts array indexes to this enum, inserting a member anywhere
            /// before None shifts every cast after it.
            /// </summary>
            enum eTablesTypes
            {
                Columns,
                Keys,
                Constraints,
                Triggers,
                Indexes,
                Statistics,
                None
            };
            /// <summary>
            /// The order must follow the Security array, because GetSecurityType casts the array
            /// index. "Users" at index 0 becomes Users, and "Database Audit Specifications" at
            /// index 6 becomes Database_Audit_Specifications.
            /// </summary>
            enum eSecurityType
            {
                Users,
                Roles,
                Schemas,
                ASymmetric,
                Certificates,
                Symmetric,
                Database_Audit_Specifications,
                None
            };

            /// <summary>
            /// Database Objects Type
            /// </summary>
            public enum eDatabaseObjectsType
            {
                /// <summary>
                /// The first eight members pair up by position with DatabaseObjects. The later
                /// members name icons for GetImageIndex. Security is special-cased there, and None
                /// is the no-match result of GetDatabaseObjectTypes.
                /// </summary>
                Tables,
                Views,
                Synonyms,
                Procedures,
                Functions,
                Assembly,
                Types,
                Security,
                DatabaseObject,
                Database_Disconnect,
                Database_Connect,
                Columns,
                Primary_Key,
                Foreign_Key,
                Constraint,
                Index,
                Statistics,
                Trigger,
                SymmetricKey,
                Certificates,
                Schemas,
				Roles,
                Users,
                None
            };

            #endregion

            #region "Declaration"
            /// <summary>
            /// These category texts are shown under each database node in this order. They are
            /// mapped by index, not by name, so a display text may differ from its enum name.
            /// </summary>
            static string[] DatabaseObjects = { 
                                              "Tables", 
                                              "Views", 
                                              "Synonyms", 
                                              "Procedures", 
                                              "Functions", 
                                              "Assemblies", 
                                              "Types",
                                              "Security" ,
                                              };

            /// <summary>
            /// These are the headers under each table. GetTablesTypes also resolves view headers
            /// through this array, so every entry of Views must appear here too.
            /// </summary>
            static string[] Tables = { "Columns" ,"Keys", "Constraints", "Triggers", "Indexes", "Statistics" };
            /// <summary>
            /// Each view header resolves through Tables, not through this array. "Statistics" at
            /// index 3 here therefore still maps to Statistics through index 5 of Tables.
            /// </summary>
            static string[] Views = { "Columns", "Triggers", "Indexes", "Statistics" };

            /// <summary>
            /// This single header is placed under each procedure and function. The level-4 code
            /// does not check it and always loads parameters.
            /// </summary>
            static string[] Procedure_Functions = { "Parameters" };

            /// <summary>
            /// These group labels are listed under the Security category at level 2 and mapped back
            /// by position through GetSecurityType when a group is expanded.
            /// </summary>
            static string[] Security = { "Users", "Roles", "Schemas", "Assymetric keys", "Certificates", "Symetric keys", "Database Audit Specifications" }; 
            #endregion

            #region "Private Methods"
            /// <summary>
            /// Find Objects Group
            /// </summary>
            /// <param name="DBTablesTypes">Tables/Views Value</param>
            /// <returns>Objects Type</returns>
            private static eTablesTypes GetTablesTypes(string DBTablesTypes)
            {
                eTablesTypes objTableType = eTablesTypes.None;
                // A header text with no match leaves None, and no case handles None, so the node
                // stays empty after its placeholder is cleared.
                for (int i = 0; i < clsConnectionStructure.SQLConStructure.Tables.Length; i++)
                {
                    if (Tables[i].ToUpper() == DBTablesTypes.ToUpper())
                    {
                        // The cast relies on Tables and eTablesTypes listing the same names in the
                        // same order, so index 0 "Columns" becomes eTablesTypes.Columns and index
                        // 5 "Statistics" becomes eTablesTypes.Statistics. Reordering either one
                        // silently changes which loader runs.
                        objTableType = (eTablesTypes)i;
                        break;
                    }
                }
                return objTableType;
            }

            /// <summary>
            /// Find Objects Group
            /// </summary>
            /// <param name="DBSecurityType">Security Value</param>
            /// <returns>Objects Type</returns>
            private static eSecurityType GetSecurityType(string DBSecurityType)
            {
                // The result stays None when nothing matches. AddSecurityObjectsNodes has no case
                // for None, so its Script stays empty and its icon index stays -1.
                eSecurityType objType = eSecurityType.None;
                for (int i = 0; i < Security.Length; i++)
                {
                    if (Security[i].ToUpper() == DBSecurityType.ToUpper())
                    {
                        // The cast relies on Security and eSecurityType sharing one order. The
                        // display strings are spelled differently ("Assymetric keys", "Symetric
                        // keys"), so only the position links them. The text is never compared with
                        // the enum names.
                        objType = (eSecurityType)i;
                        break;
                    }
                }
                return objType;
            }

            /// <summary>
            /// Find Database Objects Group
            /// </summary>
            /// <param name="DBObject">Objects Value</param>
            /// <returns>Objects Type</returns>
            private static eDatabaseObjectsType GetDatabaseObjectTypes(string DBObject)
            {
                // The comparison ignores case but, unlike the Oracle version, does not trim or
                // replace spaces. The text must therefore equal an entry apart from case.
                eDatabaseObjectsType objDBType = eDatabaseObjectsType.None;
                for (int i = 0; i < DatabaseObjects.Length; i++)
                {
                    if (DatabaseObjects[i].ToUpper() == DBObject.ToUpper())
                    {
                        // The cast is positional. DatabaseObjects must keep the first eight
                        // members of eDatabaseObjectsType in the same order. "Assemblies" maps to
                        // Assembly only through index 5, and "Security" maps to Security only
                        // through index 7.
                        objDBType = (eDatabaseObjectsType)i;
                        break;
                    }
                }
                return objDBType;
            }

            /// <summary>
            /// Get Parent Node
            /// </summary>
            /// <param name="cTView">TreeView</param>
            /// <param name="NodeText">Parent_Node Name</param>
            /// <returns>Parent TreeNode</returns>
            private static TreeNode GetTreeNode(TreeView cTView, string NodeText)
            {
                // This is the same root-only, case-insensitive search as in the Oracle tree, here
                // keyed on the saved server name.
                TreeNode PNode = null;
                for (int i = 0; i < cTView.Nodes.Count; i++)
                {
                    if (cTView.Nodes[i].Text.ToUpper() == NodeText.ToUpper())
                    {
                        PNode = cTView.Nodes[i];
                        break;
                    }
                }
                return PNode;
            }

            /// <summary>
            /// Populate Connection Name
            /// </summary>
            /// <param name="pTView">TreeView</param>
            /// <param name="ImageIndex">Image Index</param>
            public static void PopulateConnectionNames(ref TreeView pTView, int ImageIndex)
            {
                // Server names are deduplicated while ignoring case. Entries that differ only in
                // case share the first node, whose text keeps the first entry's spelling.
                pTView.Nodes.Clear();
                for (int i = 0; i < clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST.Count; i++)
                {
                    if (GetTreeNode(pTView, clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].ServerName) == null)
                    {
                        pTView.Nodes.Add(clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].ServerName,
                                     clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].ServerName,
                                     ImageIndex, ImageIndex).Nodes.Add(string.Empty, string.Empty, -1, -1);
                    }
                }
            }

            /// <summary>
            /// Get Image Index
            /// </summary>
            /// <param name="ImageIndexList">Image List</param>
            /// <param name="DBObjects">DB Objects Structure</param>
            /// <returns>Index Number</returns>
            private static int GetImageIndex(ImageList ImageIndexList, eDatabaseObjectsType DBObjects)
            {
                // Security categories take the DatabaseObject icon instead of an icon named
                // Security. Every other member is matched by name, ignoring case and extension.
                int iPos = -1;
                if (DBObjects == eDatabaseObjectsType.Security)
                {
                    //Since this is another set of Objects type we get the specified Image
                    for (int i = 0; i < ImageIndexList.Images.Count; i++)
                    {
                        // Security nodes use the image named "DatabaseObject". This match is
                        // case-sensitive, unlike the general lookup below.
                        if (ImageIndexList.Images.Keys[i].Split('.')[0] == "DatabaseObject")
                        {
                            iPos = i;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < ImageIndexList.Images.Count; i++)
                    {
                        if (ImageIndexList.Images.Keys[i].Split('.')[0].ToUpper() == DBObjects.ToString().ToUpper())
                        {
                            iPos = i;
                            break;
                        }
                    }
                }
                return iPos;
            }

            /// <summary>
            /// Try to Connect Database
            /// </summary>
            /// <param name="ServerName">Corresponding ServerName</param>
            /// <param name="DatabaseName">Corresponding DatabaseName</param>
            /// <returns>Connection Open Success - > return TRUE, Connection NOT Open - > return False</returns>
            private static bool ConnectDatabase(String ServerName, String DatabaseName)
            {
                try
                {
                    // Entries are matched on exact, case-sensitive server and database names. The
                    // first match decides the outcome, and the rest are ignored.
                    for (int i = 0; i < clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST.Count; i++)
                    {
                        if (clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].ServerName == ServerName
                            && clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].Database == DatabaseName)
                        {
                            // A prompt happens only for SQL authentication without a saved
                            // password. Windows-authentication entries always take the test-open
                            // path.
                            if (!clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].IsSavePassword && 
                                clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].IsSQLAuthentication)
                            {
                                if (!string.IsNullOrEmpty(clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].Password))
                                {
                                    break;
                                }
                                else
                                {
                                    // The password is emptied and the entry made current before
                                    // the login dialog opens. This happens before the form check,
                                    // so the current connection changes even when the form is
                                    // missing.
                                    clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].Password = string.Empty;
                                    clsGlobal._clsConnectionInitializer.SQL_CONNECTION = clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i];
                                    if (clsGlobal.ConnectionLoginForm == null)
                                    {
                                        throw new Exception("SQL Connection login form has not been set.");
                                    }
                                    // Only the dialog result is checked. OK counts as connected,
                                    // and any other result returns false so the caller puts the
                                    // placeholder back.
                                    if (clsGlobal.ConnectionLoginForm.ShowDialog() == DialogResult.OK)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                // Windows-authentication entries and entries with a saved password
                                // reach this branch. The stored string is decrypted into the live
                                // connection, then the connection is opened and closed once as a
                                // check.
                                clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].SQLCon.ConnectionString = clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].DecryptData(clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].ConnectionString);
                                clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].SQLCon.Open();
                                clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].SQLCon.Close();
                                break;
                            }
                        }
                    }
                    // This line is also reached when no entry matched. An unmatched database
                    // therefore still counts as connected, and its categories are listed.
                    return true;
                }
                catch (Exception ex)
                {
                    // Errors, including a missing login form, surface only as this box and a false
                    // result.
                    MessageBox.Show(ex.Message, "Connection Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            /// <summary>
            /// GetSQLConnection clsConnections.SQLDBConnections class
            /// </summary>
            /// <param name="ServerName">ServerName</param>
            /// <param name="DatabaseName">DatabaseName</param>
            /// <returns>clsConnections.SQLDBConnections class</returns>
            private static clsConnections.SQLDBConnections GetSQLConnection(String ServerName, String DatabaseName)
            {
                // This is the same exact match as ConnectDatabase, and it returns the first entry
                // with that server and database.
                for (int i = 0; i < clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST.Count; i++)
                {
                    if (clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].ServerName == ServerName
                        && clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].Database == DatabaseName)
                    {
                        return clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i];
                    }
                }
                // The result is null when no saved entry matches. The callers then dereference it,
                // which throws inside their try blocks.
                return null;
            }

            /// <summary>
            /// Populate DataBase SubTree In TreeView
            /// </summary>
            /// <param name="pNode">Parent TreeNode</param>
            /// <param name="ImgList">Image List</param>
            /// <param name="ActiveDatabase">Databasename</param>
            public static void PopulateConnectionObjects(TreeNode pNode, ImageList ImgList, string ActiveDatabase)
            {
                // The original text is kept for the finally block, as in the Oracle tree.
                string ParentNodeText = string.Empty;
                try
                {
                    int iIndex;
                    eDatabaseObjectsType eObject = eDatabaseObjectsType.None;
                    // This marks the most recent expand as SQL in shared state, before any work is
                    // done.
                    clsGlobal.DBConnection = clsGlobal.eDBConnectionType.SQL;
                    ParentNodeText = pNode.Text;
                    pNode.Text = ParentNodeText + " (expanding...)";
                    Application.DoEvents();
                    switch (pNode.Level)
                    {
                        case 0:
                            {
                                // This is a server node, and its children are databases, one node
                                // for each saved entry on this server.
                                if (NodeHasChildrenAndEmpty(pNode))
                                {
                                    pNode.Nodes.Clear();
                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Database_Disconnect);
                                    if (ActiveDatabase.Trim().Equals(string.Empty))
                                    {
                                        //Add DataBase Into Tree
                                        for (int i = 0; i < clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST.Count; i++)
                                        {
                                            // Servers are matched here without regard to case, but
                                            // ConnectDatabase and GetSQLConnection compare
                                            // exactly.
                                            if (clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].ServerName.ToUpper()
                                                == ParentNodeText.ToUpper())
                                            {
                                                // The database name serves as both key and text.
                                                // Level 1 later treats that text as the database
                                                // name for the connect match. Duplicate saved
                                                // entries give duplicate nodes.
                                                pNode.Nodes.Add(clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].Database,
                                                               clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[i].Database,
                                                               iIndex, iIndex).Nodes.Add(string.Empty);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The single node uses the given name as key and text, so
                                        // it must equal a saved Database value for the login step
                                        // to find an entry.
                                        pNode.Nodes.Add(ActiveDatabase, ActiveDatabase, 
                                                              iIndex, iIndex).Nodes.Add(string.Empty);
                                    }
                                }
                                break;
                            }
                        case 1:
                            {
                                // This is a database node: the connect step runs first, then the
                                // fixed category list is added. No Tag marker is set here, unlike
                                // in the Oracle tree.
                                if (NodeHasChildrenAndEmpty(pNode))
                                {
                                    // The parent is the server node, and ParentNodeText is the
                                    // database name without the suffix.
                                    if (ConnectDatabase(pNode.Parent.Text, ParentNodeText)) //If the List is already then jump here //Connect Method - To Database
                                    {
                                        pNode.Nodes.Clear();
                                        iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Database_Connect);
                                        pNode.ImageIndex = iIndex;
                                        pNode.SelectedImageIndex = iIndex;
                                        // Every category, including Security, gets the
                                        // DatabaseObject icon and a placeholder.
                                        iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.DatabaseObject);
                                        //Load Objects
                                        for (int i = 0; i < DatabaseObjects.Length; i++)
                                        {
                                            pNode.Nodes.Add(DatabaseObjects[i], DatabaseObjects[i],
                                                           iIndex, iIndex).Nodes.Add(string.Empty);
                                        }
                                    }
                                    else
                                    {
                                        // A failed or cancelled connect puts the placeholder back,
                                        // so the node can be expanded again to retry.
                                        pNode.Nodes.Clear();
                                        pNode.Nodes.Add(string.Empty, string.Empty);
                                    }
                                }
                                break;
                            }
                        case 2:
                            {
                                if (pNode.Tag != null)
                                {
                                    // Filter settings from the tag become current even when the
                                    // category is already loaded. The cast throws for any other
                                    // tag type, and the catch then resets the node.
                                    clsGlobal.SelectedObjectFilterSettings = (clsFilter.ObjectFilterSettings)pNode.Tag;
                                }
                                if (NodeHasChildrenAndEmpty(pNode))
                                {
                                    pNode.Nodes.Clear();
                                    // The saved text is used, so "Assemblies" maps to Assembly
                                    // through its position in DatabaseObjects.
                                    eObject = GetDatabaseObjectTypes(ParentNodeText);
                                    if (eObject == eDatabaseObjectsType.Security)
                                    {
                                        // The group labels under Security use the DatabaseObject
                                        // icon, chosen through the special case in GetImageIndex,
                                        // and each label gets a placeholder.
                                        iIndex = GetImageIndex(ImgList, eObject);
                                        for (int i = 0; i < Security.Length; i++)
                                        {
                                            pNode.Nodes.Add(Security[i], Security[i],
                                                          iIndex, iIndex).Nodes.Add(string.Empty);
                                        }
                                    }
                                    else
                                    {
                                        // The grandparent text is the server and the parent text
                                        // is the database. Both select the saved entry whose
                                        // connection string runs the listing.
                                        LoadSQLDataIntoNode(GetSQLConnection(pNode.Parent.Parent.Text, pNode.Parent.Text),
                                        pNode, eObject, ImgList);
                                    }
                                }
                                break;
                            }
                        case 3:
                            {
                                // This is an object node or a security group. Tables, views and
                                // routines get fixed headers, and a security group queries its
                                // members. Synonyms, assemblies and types add nothing.
                                if (NodeHasChildrenAndEmpty(pNode))
                                {
                                    pNode.Nodes.Clear();
                                    eObject = GetDatabaseObjectTypes(pNode.Parent.Text);
                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.DatabaseObject);
                                    switch (eObject)
                                    {
                                        case eDatabaseObjectsType.Tables:
                                            //Add Table Details
                                            for (int i = 0; i < Tables.Length; i++)
                                            {
                                                pNode.Nodes.Add(Tables[i], Tables[i],
                                                              iIndex, iIndex).Nodes.Add(string.Empty);
                                            }
                                            break;
                                        case eDatabaseObjectsType.Views:
                                            for (int i = 0; i < Views.Length; i++)
                                            {
                                                pNode.Nodes.Add(Views[i], Views[i],
                                                              iIndex, iIndex).Nodes.Add(string.Empty);
                                            }
                                            break;
                                        case eDatabaseObjectsType.Functions:
                                            for (int i = 0; i < Procedure_Functions.Length; i++)
                                            {
                                                pNode.Nodes.Add(Procedure_Functions[i], Procedure_Functions[i],
                                                              iIndex, iIndex).Nodes.Add(string.Empty);
                                            }
                                            break;
                                        case eDatabaseObjectsType.Procedures:
                                            for (int i = 0; i < Procedure_Functions.Length; i++)
                                            {
                                                pNode.Nodes.Add(Procedure_Functions[i], Procedure_Functions[i],
                                                              iIndex, iIndex).Nodes.Add(string.Empty);
                                            }
                                            break;
                                        case eDatabaseObjectsType.Security:
                                            // Three levels up is the server and two levels up is
                                            // the database. The group label picks the script
                                            // through GetSecurityType.
                                            string ConnectionName = pNode.Parent.Parent.Parent.Text;
                                            string UserName = pNode.Parent.Parent.Text;
                                            AddSecurityObjectsNodes(GetSQLConnection(ConnectionName, UserName), pNode,
                                                              ImgList, GetSecurityType(ParentNodeText));
                                            break;
                                    }
                                }
                                break;
                            }
                        case 4:
                            {
                                if (NodeHasChildrenAndEmpty(pNode))
                                {
                                    pNode.Nodes.Clear();
                                    // The ancestor layout matches the Oracle tree: the server is
                                    // four levels up, the database three levels up and the object
                                    // name one level up.
                                    string ConnectionName = pNode.Parent.Parent.Parent.Parent.Text;
                                    string UserName = pNode.Parent.Parent.Parent.Text;
                                    string sScript = string.Empty;
                                    string TableObjectName = string.Empty;
                                    // A name such as "dbo.Orders" becomes "Orders", so the schema
                                    // prefix is dropped before the scripts are built.
                                    string[] TableName = (pNode.Parent.Text).Split('.');
                                    if (TableName.Length > 1)
                                    {
                                        TableObjectName = TableName[TableName.Length - 1];
                                    }
                                    else
                                    {
                                        TableObjectName = pNode.Parent.Text;
                                    }

                                    eObject = GetDatabaseObjectTypes(pNode.Parent.Parent.Text);
                                    switch (eObject)
                                    {
                                        case eDatabaseObjectsType.Tables:
                                            // The header text resolves by its position in Tables,
                                            // so "Statistics" is index 5 and "Keys" is index 1.
                                            switch (GetTablesTypes(ParentNodeText))
                                            {
                                                case eTablesTypes.Columns:
                                                    AddTableColumnsNode(GetSQLConnection(ConnectionName, UserName), pNode, ImgList, TableObjectName);
                                                    break;
                                                case eTablesTypes.Keys:
                                                    AddTableKeysNode(GetSQLConnection(ConnectionName, UserName),
                                                        pNode, ImgList, TableObjectName);
                                                    break;
                                                case eTablesTypes.Constraints:
                                                    sScript = clsScript.SQLScript.Table_Scripts.GetTableConstraints(TableObjectName);
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Constraint);
                                                    AddOtherTableObjectsNodes(GetSQLConnection(ConnectionName, UserName),
                                                        pNode, iIndex, sScript, string.Empty);
                                                    break;
                                                case eTablesTypes.Indexes:
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Index);
                                                    // The index, trigger and statistics scripts take a
                                                    // second argument, which is always passed empty
                                                    // here.
                                                    sScript = clsScript.SQLScript.Table_Scripts.GetTableIndexes(TableObjectName,string.Empty);
                                                    AddTableIndexNodes(GetSQLConnection(ConnectionName, UserName),
                                                        pNode, iIndex, sScript);
                                                    break;
                                                case eTablesTypes.Triggers:
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Trigger);
                                                    sScript = clsScript.SQLScript.Table_Scripts.GetTableTriggers(TableObjectName,string.Empty);
                                                    AddOtherTableObjectsNodes(GetSQLConnection(ConnectionName, UserName),
                                                        pNode, iIndex, sScript, string.Empty);
                                                    break;
                                                case eTablesTypes.Statistics:
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Statistics);
                                                    // Statistics names come from the first result
                                                    // column. Each distinct name is added once, with the
                                                    // Statistics icon.
                                                    sScript = clsScript.SQLScript.Table_Scripts.GetTableStatistics(TableObjectName,string.Empty);
                                                    AddOtherTableObjectsNodes(GetSQLConnection(ConnectionName, UserName),
                                                        pNode, iIndex, sScript, string.Empty);
                                                    break;
                                            }
                                            break;
                                        case eDatabaseObjectsType.Views:
                                            switch (GetTablesTypes(ParentNodeText))
                                            {
                                                case eTablesTypes.Columns:
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Columns);
                                                    sScript = clsScript.SQLScript.Table_Scripts.GetTableColumnsDetails(TableObjectName, true, false);
                                                    AddTableColumnsNode(GetSQLConnection(ConnectionName, UserName), pNode, ImgList, TableObjectName);
                                                    break;
                                                case eTablesTypes.Indexes:
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Index);
                                                    sScript = clsScript.SQLScript.Table_Scripts.GetTableIndexes(TableObjectName,string.Empty);
                                                    AddTableIndexNodes(GetSQLConnection(ConnectionName, UserName),
                                                           pNode, iIndex, sScript);
                                                    break;
                                                case eTablesTypes.Triggers:
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Trigger);
                                                    sScript = clsScript.SQLScript.Table_Scripts.GetTableTriggers(TableObjectName,string.Empty);
                                                    AddOtherTableObjectsNodes(GetSQLConnection(ConnectionName, UserName),
                                                        pNode, iIndex, sScript, string.Empty);
                                                    break;
                                                case eTablesTypes.Statistics:
                                                    iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Statistics);
                                                    sScript = clsScript.SQLScript.Table_Scripts.GetTableStatistics(TableObjectName,string.Empty);
                                                    AddOtherTableObjectsNodes(GetSQLConnection(ConnectionName, UserName),
                                                        pNode, iIndex, sScript, string.Empty);
                                                    break;
                                            }
                                            break;
                                        case eDatabaseObjectsType.Procedures:
                                            // For routines the header is not checked, so the
                                            // parameter loader runs for any header under a
                                            // procedure or function.
                                            AddProcedureFunctionParam(GetSQLConnection(ConnectionName, UserName),
                                                                                pNode, ImgList, TableObjectName, eDatabaseObjectsType.Procedures);
                                            break;
                                        case eDatabaseObjectsType.Functions:
                                            AddProcedureFunctionParam(GetSQLConnection(ConnectionName, UserName),
                                                                               pNode, ImgList, TableObjectName, eDatabaseObjectsType.Functions);
                                            break;
                                    }
                                }
                                break;
                            }
                    }//End Switch
                    return;
                }//Try
                catch (Exception ex)
                {
                    // Errors reset the node to a single placeholder so the next expand retries.
                    // The box appears while the suffix is still on the node text.
                    pNode.Nodes.Clear();
                    pNode.Nodes.Add(string.Empty, string.Empty);
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                finally
                {
                    pNode.Text = ParentNodeText;
                    Application.DoEvents();
                }
            }

            /// <summary>
            /// Check the node has childs
            /// </summary>
            /// <param name="childNode">Node</param>
            /// <returns>True - Childs further , False - No Childs</returns>
            private static bool NodeHasChildrenAndEmpty(TreeNode childNode)
            {
                // This is the same placeholder test as in the Oracle tree. Only the first child is
                // inspected, so a loaded list whose first item has empty text also counts as
                // unloaded.
                return childNode.Nodes.Count > 0 && childNode.Nodes[0].Text == string.Empty;
            }

            /// <summary>
            /// Check the child node is Exist/Not
            /// </summary>
            /// <param name="childNode">Parent Node</param>
            /// <param name="ChildNodeText">Child Node Text</param>
            /// <returns>True - Exist , False - Not</returns>
            private static bool IsNodeExit(TreeNode childNode, string ChildNodeText)
            {
                // An exact, case-sensitive test against direct children, used to drop repeated
                // names in result rows.
                bool bIs = false;
                for (int i = 0; i < childNode.Nodes.Count; i++)
                {
                    if (ChildNodeText == childNode.Nodes[i].Text)
                    {
                        bIs = true;
                        break;
                    }
                }
                return bIs;
            }

            /// <summary>
            /// Get Node
            /// </summary>
            /// <param name="childNode">TreeNode</param>
            /// <param name="ChildNodeText">Nodes Text</param>
            /// <param name="PartialSearch">Match on text start</param>
            /// <returns>TreeNode</returns>
            private static TreeNode GetTreeNode(TreeNode childNode, string ChildNodeText, bool PartialSearch)
            {
                // Returns the first match in child order, or null. With PartialSearch the prefix
                // test uses the culture-sensitive StartsWith, and without it the test is ordinal
                // equality.
                TreeNode sRNode = null;
                for (int i = 0; i < childNode.Nodes.Count; i++)
                {
                    if (PartialSearch)
                    {
                        if (childNode.Nodes[i].Text.StartsWith(ChildNodeText))
                        {
                            sRNode = childNode.Nodes[i];
                            break;
                        }
                    }
                    else
                    {
                        if (ChildNodeText == childNode.Nodes[i].Text)
                        {
                            sRNode = childNode.Nodes[i];
                            break;
                        }
                    }
                }
                return sRNode;
            }

            #region "Data Load Functions"

            /// <summary>
            /// Load Data Into Tree Node to Display
            /// </summary>
            /// <param name="pNode">Parent TreeNode</param>
            /// <param name="DBObjectType">DataBase Object</param>
            /// <param name="imgList">ImageList</param>
            public static void LoadSQLDataIntoNode(clsConnections.SQLDBConnections SQLConnections, TreeNode pNode, eDatabaseObjectsType DBObjectType, ImageList imgList)
            {
                // The category is mapped to its listing script, which runs with the SQL engine
                // type, and one node is added per row. Exceptions reach the caller's catch, unlike
                // in the detail loaders below. Security is handled at level 2 and never reaches
                // this method.
                string Script = string.Empty;
                DataSet myDataSet = new DataSet();
                // The default icon is the one named after the category. Views again borrow the
                // Tables icon, and Assembly looks for an image named Assembly.
                int iIndex = GetImageIndex(imgList, DBObjectType);
                switch (DBObjectType)
                {
                    case eDatabaseObjectsType.Tables:
                        Script = clsScript.SQLScript.Table_Scripts.GetTables(true, true);
                        break;
                    case eDatabaseObjectsType.Views:
                        iIndex = GetImageIndex(imgList, eDatabaseObjectsType.Tables);
                        Script = clsScript.SQLScript.Views_Scripts.GetViews(true, true);
                        break;
                    case eDatabaseObjectsType.Synonyms:
                        Script = clsScript.SQLScript.Synonyms.GetSynonyms(true);
                        break;
                    case eDatabaseObjectsType.Procedures:
                        Script = clsScript.SQLScript.procedure.GetProcedure(true, true);
                        break;
                    case eDatabaseObjectsType.Functions:
                        Script = clsScript.SQLScript.Function.GetFunction(true, true);
                        break;
                    case eDatabaseObjectsType.Assembly:
                        Script = clsScript.SQLScript.Assemblies.GetAssembly(true);
                        break;
                    case eDatabaseObjectsType.Types:
                        Script = clsScript.SQLScript.ServerTypes.GetUserDefinedTypes(true);
                        break;
                }//End Switch
                myDataSet = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, SQLConnections.GetConnectionString(), Script, false);
                AddNode(myDataSet, pNode, iIndex, DBObjectType);
            }

            /// <summary>
            /// AddNode to TreeView
            /// </summary>
            /// <param name="myDataSet">DataSet</param>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImageIndex">Image Index</param>
            /// <param name="DBObjectType">Database Object Type</param>
            private static void AddNode(DataSet myDataSet, TreeNode pNode, int ImageIndex, eDatabaseObjectsType DBObjectType)
            {
                // Only tables, views, procedures and functions get a placeholder, so only they can
                // be expanded further. Synonyms, assemblies and types are leaves.
                TreeNode ChildNodeText;
                foreach (DataRow drw in myDataSet.Tables[0].Rows)
                {
                    ChildNodeText = pNode.Nodes.Add(string.Empty, drw[0].ToString(), ImageIndex, ImageIndex);
                    if (DBObjectType == eDatabaseObjectsType.Tables || DBObjectType == eDatabaseObjectsType.Views ||
                        DBObjectType == eDatabaseObjectsType.Procedures || DBObjectType == eDatabaseObjectsType.Functions)
                    {
                        ChildNodeText.Nodes.Add(string.Empty);
                    }
                }
            }

            /// <summary>
            /// Add Table Column Node
            /// </summary>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImgLst">ImageList</param>
            /// <param name="TableName">Table Name</param>
            private static void AddTableColumnsNode(clsConnections.SQLDBConnections SQLConnections, TreeNode pNode, ImageList ImgLst, string TableName)
            {
                DataSet myDataSet = new DataSet();
                try
                {
                    // The query must return COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH,
                    // NUMERIC_PRECISION, NUMERIC_SCALE, IS_NULLABLE and CONSTRAINT_TYPE. Any
                    // missing column ends the list silently in the empty catch.
                    string sScript = clsScript.SQLScript.Table_Scripts.GetTableColumnsDetails(TableName, true, false);
                    int iIndex;
                    string ColumnName;
                    foreach (DataRow drw in clsExecution.getData(clsGlobal.eDBConnectionType.SQL, SQLConnections.GetConnectionString(), sScript, false).Tables[0].Rows)
                    {
                        ColumnName = drw["COLUMN_NAME"].ToString() + " (" + drw["DATA_TYPE"].ToString();

                        // A length value means a character or binary type. Without one, precision
                        // and scale are shown except for integer types, so "decimal(18,2)" shows
                        // its size and "int" does not.
                        if (string.IsNullOrEmpty(drw["CHARACTER_MAXIMUM_LENGTH"].ToString()))
                        {
                            // A decimal with precision 18 and scale 2 gives "Price
                            // (decimal(18,2)". Any type containing INT, such as int or bigint, is
                            // skipped even when precision and scale are present.
                            if (!string.IsNullOrEmpty(drw["NUMERIC_PRECISION"].ToString()) && !string.IsNullOrEmpty(drw["NUMERIC_SCALE"].ToString())
                                && !drw["DATA_TYPE"].ToString().ToUpper().Contains("INT"))
                            {
                                ColumnName += "(" + drw["NUMERIC_PRECISION"].ToString() + "," + drw["NUMERIC_SCALE"].ToString() + ")";
                            }
                        }
                        else
                        {
                            // When a length is present, only types containing CHAR or named TIME,
                            // BINARY, DATETIME2 or RAW show it. An nvarchar of length 50 gives
                            // "Name (nvarchar(50)"; other types with a length show none.
                            if (drw["DATA_TYPE"].ToString().ToUpper().Contains("CHAR") ||
                                                        clsGeneral.ToStringNew(drw["DATA_TYPE"]).ToUpper().Equals("TIME") ||
                                                        clsGeneral.ToStringNew(drw["DATA_TYPE"]).ToUpper().Equals("BINARY") ||
                                                        clsGeneral.ToStringNew(drw["DATA_TYPE"]).ToUpper().Equals("DATETIME2") ||
                                                        clsGeneral.ToStringNew(drw["DATA_TYPE"]).ToUpper().Equals("RAW"))
                            {
                                ColumnName += "(" + drw["CHARACTER_MAXIMUM_LENGTH"].ToString() + ")";
                            }
                        }
                        // An IS_NULLABLE value of "NO" gives not null; "YES" or any other value
                        // gives null.
                        ColumnName += drw["IS_NULLABLE"].ToString().ToUpper() == "NO" ? ", not null)" : ", null)";

                        if (string.IsNullOrEmpty(drw["CONSTRAINT_TYPE"].ToString()))
                        {
                            iIndex = GetImageIndex(ImgLst, eDatabaseObjectsType.Columns);
                            pNode.Nodes.Add(string.Empty, ColumnName, iIndex, iIndex);
                        }
                        else
                        {
                            // A prefix search on "NAME (" finds a node added by an earlier row for
                            // the same column, so the constraint marker updates that node instead
                            // of adding another.
                            TreeNode PkNode = GetTreeNode(pNode, drw["COLUMN_NAME"].ToString() + " (", true);
                            // SQL Server reports the full constraint type text here, unlike the
                            // single letter "P" on the Oracle side.
                            if (drw["CONSTRAINT_TYPE"].ToString().ToUpper() == "PRIMARY KEY")
                            {
                                iIndex = GetImageIndex(ImgLst, eDatabaseObjectsType.Primary_Key);
                                if (PkNode != null)
                                {
                                    PkNode.Text = PkNode.Text.Replace(drw["COLUMN_NAME"].ToString() + " (", drw["COLUMN_NAME"].ToString() + " (PK, ");
                                    PkNode.ImageIndex = iIndex;
                                    PkNode.SelectedImageIndex = iIndex;
                                }
                                else
                                {
                                    ColumnName = ColumnName.Replace(drw["COLUMN_NAME"].ToString() + " (", drw["COLUMN_NAME"].ToString() + " (PK, ");
                                    pNode.Nodes.Add(string.Empty, ColumnName, iIndex, iIndex);
                                }
                            }
                            else
                            {
                                // Any constraint text other than "PRIMARY KEY" takes the
                                // foreign-key path and gets the FK marker.
                                iIndex = GetImageIndex(ImgLst, eDatabaseObjectsType.Foreign_Key);
                                if (PkNode != null)
                                {
                                    if (PkNode.Text.Contains("PK, "))
                                    {
                                        PkNode.Text = PkNode.Text.Replace("PK, ", "PK, FK, ");
                                    }
                                    else
                                    {
                                        PkNode.Text = PkNode.Text.Replace(drw["DATA_TYPE"].ToString(),
                                                                         "FK, " + drw["DATA_TYPE"].ToString());
                                    }
                                }
                                else
                                {
                                    if (ColumnName.Contains("PK, "))
                                    {
                                        ColumnName = ColumnName.Replace("PK, ", "PK, FK, ");
                                        pNode.Nodes.Add(string.Empty, ColumnName);
                                    }
                                    else
                                    {
                                        ColumnName = ColumnName.Replace(drw["DATA_TYPE"].ToString(),
                                                                        "FK, " + drw["DATA_TYPE"].ToString());
                                        pNode.Nodes.Add(string.Empty, ColumnName, iIndex, iIndex);
                                    }
                                }
                            }
                        }
                    }//End For
                }//End Try
                catch { }
            }

            /// <summary>
            /// Add Procedure/Function Parameter Node
            /// </summary>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImgLst">Image List</param>
            /// <param name="ProcFuncName">Procedure/Function Name</param>
            /// <param name="DBOjectType">Procedure/Function Type</param>
            private static void AddProcedureFunctionParam(clsConnections.SQLDBConnections SQLConnections, TreeNode pNode, ImageList ImgLst, string ProcFuncName, eDatabaseObjectsType DBOjectType)
            {
                DataSet myDataSet = new DataSet();
                try
                {
                    string sScript = clsScript.SQLScript.procedure.GetProcedureParemeters(ProcFuncName);
                    int iIndex;
                    string ColumnName;
                    string sReturn = string.Empty;

                    myDataSet = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, SQLConnections.GetConnectionString(), sScript, false);
                    iIndex = GetImageIndex(ImgLst, eDatabaseObjectsType.Columns);
                    foreach (DataRow drw in myDataSet.Tables[0].Rows)
                    {
                        // An empty PARAMETER NAME marks the return row. Its type is lower-cased
                        // into "Returns ...", and the last such row wins.
                        if (drw["PARAMETER NAME"].ToString() == string.Empty)
                        {
                            sReturn = "Returns " + drw["DATA TYPE"].ToString().ToLower();
                        }
                        else
                        {
                            // No "@" is added here, unlike in the Oracle tree, so the name is
                            // shown exactly as the query returns it.
                            ColumnName = drw["PARAMETER NAME"].ToString() + " (" + drw["DATA TYPE"].ToString();
                            // The SQL parameter query uses column names with spaces ("PARAMETER
                            // NAME", "MAX LENGTH"), unlike the Oracle one.
                            if (string.IsNullOrEmpty(drw["MAX LENGTH"].ToString()))
                            {
                                // Without a max length, precision and scale are shown whenever
                                // both are present, even with scale 0. Precision 10 and scale 0
                                // gives "(10,0)", with no INT exception as there is for columns.
                                if (!string.IsNullOrEmpty(drw["PRECISION"].ToString()) && !string.IsNullOrEmpty(drw["SCALE"].ToString()))
                                {
                                    ColumnName += "(" + drw["PRECISION"].ToString() + "," + drw["SCALE"].ToString() + ")";
                                }
                            }
                            else
                            {
                                if (drw["DATA TYPE"].ToString().ToUpper().Contains("CHAR") ||
                                        clsGeneral.ToStringNew(drw["DATA TYPE"]).ToUpper().Equals("TIME") ||
                                        clsGeneral.ToStringNew(drw["DATA TYPE"]).ToUpper().Equals("BINARY") ||
                                        clsGeneral.ToStringNew(drw["DATA TYPE"]).ToUpper().Equals("DATETIME2") ||
                                        clsGeneral.ToStringNew(drw["DATA TYPE"]).ToUpper().Equals("RAW"))
                                {
                                    // With a max length, only character-like types and the listed
                                    // types show it. Other types with a length show just the type
                                    // name.
                                    ColumnName += "(" + drw["MAX LENGTH"].ToString() + ")";
                                }
                            }
                            if (DBOjectType == eDatabaseObjectsType.Procedures)
                            {
                                // Convert.ToBoolean throws on DBNull, which would end the whole
                                // list through the empty catch.
                                if (Convert.ToBoolean(drw["IS OUTPUT"]))
                                {
                                    sReturn = "Return " + drw["DATA TYPE"].ToString();
                                    ColumnName += ", Output";
                                }
                                else
                                {
                                    ColumnName += ", Input";
                                }
                            }
                            // HAS DEFAULT VALUE is read as a boolean, so a DBNull here also throws
                            // into the empty catch and ends the list.
                            ColumnName += Convert.ToBoolean(drw["HAS DEFAULT VALUE"]) == true ? ", Default)" : ", No Default)";
                            pNode.Nodes.Add(string.Empty, ColumnName, iIndex, iIndex);
                        }
                    }//End For
                    if (!string.IsNullOrEmpty(sReturn))
                    {
                        pNode.Nodes.Add(string.Empty, sReturn, iIndex, iIndex).ForeColor = Color.Blue;
                    }
                    else if (DBOjectType == eDatabaseObjectsType.Procedures)
                    {
                        if (sReturn == string.Empty)
                        {
                            // Procedures with no output parameter get the fixed line "Return
                            // integer".
                            sReturn = "Return integer";
                        }
                        pNode.Nodes.Add(string.Empty, sReturn, iIndex, iIndex).ForeColor = Color.Blue;
                    }
                }
                catch { }
            }

            /// <summary>
            /// Add Table Key Node
            /// </summary>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImgLst">ImageList</param>
            /// <param name="TableName">Table Name</param>
            private static void AddTableKeysNode(clsConnections.SQLDBConnections SQLConnections, TreeNode pNode, ImageList ImgLst, string TableName)
            {
                DataSet myDataSet = new DataSet();
                try
                {
                    // Keys come from their own script, keyed by table name. Rows whose type is
                    // "PRIMARY KEY" get the primary-key icon; all others get the foreign-key icon.
                    string sScript = clsScript.SQLScript.Table_Scripts.GetTableKeys(TableName);
                    int iIndex;
                    foreach (DataRow drw in clsExecution.getData(clsGlobal.eDBConnectionType.SQL, SQLConnections.GetConnectionString(), sScript, false).Tables[0].Rows)
                    {
                        if (drw["CONSTRAINT_TYPE"].ToString().ToUpper() == "PRIMARY KEY")
                        {
                            iIndex = GetImageIndex(ImgLst, eDatabaseObjectsType.Primary_Key);
                        }
                        else
                        {
                            iIndex = GetImageIndex(ImgLst, eDatabaseObjectsType.Foreign_Key);
                        }

                        // Repeated constraint names, one per key column, collapse into the first
                        // node, which keeps the icon picked for its first row.
                        if (!IsNodeExit(pNode, drw["CONSTRAINT_NAME"].ToString()))
                        {
                            pNode.Nodes.Add(string.Empty, drw["CONSTRAINT_NAME"].ToString(), iIndex, iIndex);
                        }
                    }
                }//End Try
                catch { }
            }

            /// <summary>
            /// Add Table Index Node
            /// </summary>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImageIndex">Image Index</param>
            /// <param name="Script">SQL Code</param>
            private static void AddTableIndexNodes(clsConnections.SQLDBConnections SQLConnections, TreeNode pNode, int ImageIndex, string Script)
            {
                DataSet myDataSet = new DataSet();
                try
                {
                    foreach (DataRow drw in clsExecution.getData(clsGlobal.eDBConnectionType.SQL, SQLConnections.GetConnectionString(), Script, false).Tables[0].Rows)
                    {
                        if (!IsNodeExit(pNode, drw["INDEX_NAME"].ToString()))
                        {
                            // The index name is followed directly by the lower-cased TYPE_DESC, so
                            // a TYPE_DESC of NONCLUSTERED on IX_Orders shows
                            // "IX_Orders(nonclustered)".
                            pNode.Nodes.Add(string.Empty, drw["INDEX_NAME"].ToString() + "(" + drw["TYPE_DESC"].ToString().ToLower() + ")", ImageIndex, ImageIndex);
                        }
                    }
                }
                catch { }
            }

            /// <summary>
            /// AddOtherTableObjectsNodes
            /// </summary>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImageIndex">Image Index</param>
            /// <param name="Script">SQL Code</param>
            private static void AddOtherTableObjectsNodes(clsConnections.SQLDBConnections SQLConnections, TreeNode pNode, int ImageIndex, string Script, string DefaultOutColumn)
            {
                DataSet myDataSet = new DataSet();
                try
                {
                    // Only the first result column, or the named one, is shown. An error leaves
                    // the node with whatever was added so far.
                    foreach (DataRow drw in clsExecution.getData(clsGlobal.eDBConnectionType.SQL, SQLConnections.GetConnectionString(), Script, false).Tables[0].Rows)
                    {
                        if (string.IsNullOrEmpty(DefaultOutColumn))
                        {
                            if (!IsNodeExit(pNode, drw[0].ToString()))
                            {
                                pNode.Nodes.Add(string.Empty, drw[0].ToString(), ImageIndex, ImageIndex);
                            }
                        }
                        else
                        {
                            if (!IsNodeExit(pNode, drw[DefaultOutColumn].ToString()))
                            {
                                pNode.Nodes.Add(string.Empty, drw[DefaultOutColumn].ToString(), ImageIndex, ImageIndex);
                            }
                        }
                    }
                }
                catch { }
            }

            /// <summary>
            /// AddSecurityObjectsNodes
            /// </summary>
            /// <param name="pNode">Parent Node</param>
            /// <param name="ImgList">Image List</param>
            /// <param name="SecType">Security Type</param>
            private static void AddSecurityObjectsNodes(clsConnections.SQLDBConnections SQLConnections, TreeNode pNode, ImageList ImgList, eSecurityType SecType)
            {
                // One script and one icon are picked per security group. The script is run, and
                // the first column of each row is listed once for each distinct text.
                DataSet myDataSet = new DataSet();
                string Script = string.Empty;
                int iIndex = -1;
                try
                {
                    // None has no case here, so Script stays empty and iIndex stays -1 when the
                    // query below runs.
                    switch (SecType)
                    {
                        // Asymmetric keys reuse the SymmetricKey image. Users, which maps to None,
                        // loads nothing because Script stays empty.
                        case eSecurityType.ASymmetric:
                            Script = clsScript.SQLScript.SecurityTypes.GetASymmetricKeys();
                            iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.SymmetricKey);
                            break;
                        case eSecurityType.Certificates:
                            Script = clsScript.SQLScript.SecurityTypes.GetCertificate();
                            iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Certificates);
                            break;
                        case eSecurityType.Symmetric:
                            Script = clsScript.SQLScript.SecurityTypes.GetSymmetricKeys();
                            iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.SymmetricKey);
                            break;
                        case eSecurityType.Schemas:
                            Script = clsScript.SQLScript.SecurityTypes.GetSchemas();
                            iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Schemas);
                            break;
                        case eSecurityType.Roles:
                            Script = clsScript.SQLScript.SecurityTypes.GetRoles();
                            iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Roles);
                            break;
                        // "Users" at index 0 of Security reaches this case and loads with the
                        // Users icon.
                        case eSecurityType.Users:
                            Script = clsScript.SQLScript.SecurityTypes.GetUsers();
                            iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Users);
                            break;
                        case eSecurityType.Database_Audit_Specifications:
                            Script = clsScript.SQLScript.SecurityTypes.GetDatabaseAuditSpec();
                            // Audit specifications reuse the Columns image.
                            iIndex = GetImageIndex(ImgList, eDatabaseObjectsType.Columns);
                            break;
                    }

                    // Any failure in getData or in reading rows is swallowed, which leaves the
                    // group empty with no message and no placeholder to retry.
                    foreach (DataRow drw in clsExecution.getData(clsGlobal.eDBConnectionType.SQL,
                                        SQLConnections.GetConnectionString(), Script, false).Tables[0].Rows)
                    {
                        if (!IsNodeExit(pNode, drw[0].ToString()))
                        {
                            pNode.Nodes.Add(string.Empty, drw[0].ToString(), iIndex, iIndex);
                        }
                    }
                }
                catch { }
            } 
            #endregion
            #endregion
        }
    }//End Class clsConnectionStructure
}//End Namespace
