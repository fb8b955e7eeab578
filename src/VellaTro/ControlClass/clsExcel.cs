/*
 * Reads Excel workbooks through OLE DB and writes data into Excel through COM interop.
 * ExcelConnection holds one workbook entry. It builds a Jet or ACE connection string from the file
 * extension, lists sheets and column types, and saves entries as rows of a DataSet written to XML.
 * ExcelConnectionStructure fills a TreeView of directories, files and sheets from the shared
 * EXCEL_CONNECTIONSLIST and loads each level only when a node is expanded. BulkExport, Export and
 * Export2 each own an Excel application object. They write DataTables, DataSets or SQL Server and
 * Oracle data readers into worksheets, format the cells from an ExcelStyle, and must be finalized
 * or disposed so their COM references are released.
 */
using System;
using System.Collections.Generic;

using System.Data.OleDb;
using System.Data;

using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design; 

using System.Drawing;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

namespace VellaTro.ControlClass
{
    /// <summary>
    /// Container for the Excel helper types; it has no state of its own, and its constructor does
    /// nothing.
    /// </summary>
    public class clsExcel
    {
        public clsExcel()
        {
        }

        /// <summary>
        /// Releases an Excel object only when it is a COM object; without Excel the objects are
        /// plain .NET ones, which System.Runtime.InteropServices.Marshal refuses.
        /// </summary>
        private static class Marshal
        {
            /// <summary>
            /// Nested classes of clsExcel find this Marshal before the one in
            /// System.Runtime.InteropServices, so every release call below goes through this check.
            /// It returns 0 for a plain object, and otherwise the reference count that the interop
            /// release returns.
            /// </summary>
            public static int ReleaseComObject(object o)
            {
                return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(o) : 0;
            }
        }


        /// <summary>
        /// One saved workbook entry: where the file is, whether its first row holds column names,
        /// and the OLE DB connection used to test it and read its sheets. Each method that uses the
        /// connection opens and closes it within the same call.
        /// </summary>
        public class ExcelConnection
        {
            /// <summary>
            /// {0} and {1} select the provider (Jet 4.0 or Ace 12.0), {2} is the file path, {3} is
            /// the version written after "Excel " in Extended Properties, and {4} is the HDR
            /// setting. IMEX=1 is part of every string built from this template.
            /// </summary>
            string excelObject = "Provider=Microsoft.{0}.OLEDB.{1};Data Source={2};Extended Properties=\"Excel {3};{4};IMEX=1\"";
            private string _ConnectionString;
            // Made on first use, so a connection entry can exist where no OLE DB provider does.
            private OleDbConnection _objConn;
            private OleDbConnection objConn { get { return _objConn ?? (_objConn = new OleDbConnection()); } set { _objConn = value; } }
           
            /// <summary>
            /// Set to -1 by ClearContent and loaded by ReadExcelConnections. SaveExcelConnections
            /// does not write it back; a new row gets a fresh value from GetConnectionID instead.
            /// </summary>
            private int ConnectionID { set; get; }
           
            /// <summary>
            /// ReadOnly and DisplayName apply only when the object is shown in a PropertyGrid; code
            /// can still assign the property freely.
            /// </summary>
            [ReadOnly(true)]
            [DisplayName("File Name")]
            public string ExcelFileName { set; get; }

            /// <summary>
            /// Browsable(false) hides the property from a PropertyGrid. The tree view groups file
            /// nodes by this value.
            /// </summary>
            [Browsable(false)]
            public string ExcelFileDirectory { set; get; }

            [ReadOnly(true)]
            [DisplayName("Data Source")]
            public string ExcelFilePath { set; get; }

            /// <summary>
            /// DefaultValue only tells a designer or PropertyGrid which value to treat as the
            /// default. The auto-property itself still starts as false.
            /// </summary>
            [DefaultValue(true)]
            public bool UsefirstRowAsColumn { set; get; }

            /// <summary>
            /// File.Exists returns false instead of throwing for a null, empty or malformed path.
            /// </summary>
            public bool FileExist
            {
                get { return System.IO.File.Exists(ExcelFilePath); }
            }


            /// <summary>
            /// Exposes the shared connection so that ExcelConnectionStructure can open it with the
            /// entry's stored connection string.
            /// </summary>
            [Browsable(false)]
            public OleDbConnection EXCELCon
            {
                get
                {
                    return objConn;
                }
                set
                {
                    objConn = value;
                }
            }

            [Browsable(false)]
            public string ConnectionString
            {
                get
                {
                    // With an empty path the result is always string.Empty. The provider is chosen
                    // by the extension, which Equals compares case-sensitively, so ".XLS" matches
                    // neither branch. Any other extension returns the stored value unchanged, such
                    // as one set through the setter or by ReadExcelConnections.
                    if (ExcelFilePath != string.Empty)
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(this.ExcelFilePath);
                        if (fi.Extension.Equals(".xls"))
                        {
                            if (this.UsefirstRowAsColumn)
                                _ConnectionString = string.Format(excelObject, "Jet", "4.0", this.ExcelFilePath, "8.0", "HDR=YES");
                            else
                                _ConnectionString = string.Format(excelObject, "Jet", "4.0", this.ExcelFilePath, "8.0", "HDR=NO");
                        }
                        else if (fi.Extension.Equals(".xlsx"))
                        {
                            // For example, book.xlsx with the first row as column names gives
                            // Provider=Microsoft.Ace.OLEDB.12.0;Data Source=book.xlsx;Extended
                            // Properties="Excel 12.0;HDR=YES;IMEX=1".
                            if (this.UsefirstRowAsColumn)
                                _ConnectionString = string.Format(excelObject, "Ace", "12.0", this.ExcelFilePath, "12.0", "HDR=YES");
                            else
                                _ConnectionString = string.Format(excelObject, "Ace", "12.0", this.ExcelFilePath, "12.0", "HDR=NO");
                        }
                    }
                    else
                        return string.Empty;

                    return _ConnectionString;
                }

                set
                {
                    _ConnectionString = value;
                }
            }

            /// <summary>
            /// Resets the entry so it can describe a new file. _ConnectionString is not cleared,
            /// but with ExcelFilePath empty the getter returns string.Empty anyway.
            /// </summary>
            public void ClearContent()
            {
                this.ConnectionID = -1;
                this.ExcelFileName = string.Empty;
                this.ExcelFileDirectory = string.Empty;
                this.ExcelFilePath = string.Empty;
                this.UsefirstRowAsColumn = false;
            }

            /// <summary>
            /// Opens and closes the connection with the derived string. If the first attempt fails,
            /// the same open is tried once more. A second failure is rethrown as a plain Exception
            /// that carries only the message, so the original exception type is lost to callers.
            /// </summary>
            public bool TestConnection()
            {
                try
                {
                    objConn.ConnectionString = this.ConnectionString;
                    objConn.Open();
                    objConn.Close();
                    return true;
                }
                catch
                {
                    try
                    {
                        objConn.ConnectionString = this.ConnectionString;
                        objConn.Open();
                        objConn.Close();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }
                }
            }

            /// <summary>
            /// Returns the derived connection string whether or not the open succeeds. Every
            /// failure of the two open attempts is swallowed, so the result does not show that the
            /// file could be reached.
            /// </summary>
            public string GetConnectionString()
            {
                try
                {
                    objConn.ConnectionString = this.ConnectionString;
                    objConn.Open();
                    objConn.Close();
                }
                catch
                {
                    try
                    {
                        objConn.ConnectionString = this.ConnectionString;
                        objConn.Open();
                        objConn.Close();
                    }
                    catch { }
                }
                return this.ConnectionString;
            }

            /// <summary>
            /// Works only from the ConnectionString argument, which lets a caller list sheets
            /// without filling in this entry's path. Any failure, including an empty connection
            /// string, returns null instead of throwing, so callers must check for null.
            /// </summary>
            public string[] GetExcelSheetNames(string excelFile, string ConnectionString)
            {
                DataTable objTable = null;
                try
                {
                    objConn.ConnectionString = ConnectionString;
                    
                    objConn.Open();

                    // Get the data table containg the schema
                    objTable = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });

                    if (objTable == null)
                    {
                        return null;
                    }
                    // Add the sheet name to the string array.
                    String[] excelSheets = new String[objTable.Rows.Count];
                    int i = 0;
                    foreach (DataRow row in objTable.Rows)
                    {
                        excelSheets[i] = row["TABLE_NAME"].ToString();
                        i++;
                    }
                    return excelSheets;
                }
                catch
                {
                   return null;
                }
                finally
                {
                    // Runs after either return, so the connection is closed on success, on a null
                    // schema table and after an exception.
                    objConn.Close();
                }
            }

            /// <summary>
            /// Same as the overload above, but builds the connection from this entry's derived
            /// ConnectionString property.
            /// </summary>
            public string[] GetExcelSheetNames()
            {
                DataTable objTable = null;
                try
                {
                    objConn.ConnectionString = ConnectionString;
                    objConn.Open();

                    // Get the data table containg the schema
                    objTable = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
                    
                    if (objTable == null)
                    {
                        return null;
                    }
                    // Add the sheet name to the string array.
                    String[] excelSheets = new String[objTable.Rows.Count];
                    int i = 0;
                    foreach (DataRow row in objTable.Rows)
                    {
                        excelSheets[i] = row["TABLE_NAME"].ToString();
                        i++;
                    }
                    return excelSheets;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    objConn.Close();
                }
            }

            /// <summary>
            /// Returns a two-column table with one row per sheet column: the column name and the
            /// .NET type name that the provider maps it to. With IMEX=1, mixed columns come back as
            /// String. A given ConnectionString is used; when it is null, the derived string is.
            /// </summary>
            public DataTable GetExcelSchemas(string ExcelSheetName, string ConnectionString = null)
            {
                DataTable SchemaTable;
                // The result table is built first, so a failure later still surfaces as an
                // exception and never as a half-filled table.
                DataTable dt = new DataTable();
                try
                {
                    dt.Columns.Add("ColumnName", System.Type.GetType("System.String"));
                    dt.Columns.Add("DataType", System.Type.GetType("System.String"));

                    SchemaTable = new DataTable();
                    objConn.ConnectionString = ConnectionString ?? this.ConnectionString;

                    objConn.Open();
                    // Closing brackets are stripped so a sheet name cannot end the bracketed
                    // identifier early. A null name becomes an empty one, which the provider then
                    // rejects.
                    OleDbCommand cmdExcel = new OleDbCommand("SELECT * FROM [" + (ExcelSheetName ?? string.Empty).Replace("]", string.Empty) + "]", objConn);
                    OleDbDataAdapter dapterExcel = new OleDbDataAdapter(cmdExcel);
                    SchemaTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    // FillSchema with SchemaType.Mapped reads only the column definitions through
                    // the adapter, so no sheet rows are loaded into SchemaTable.
                    dapterExcel.FillSchema(SchemaTable, SchemaType.Mapped);
                    if (SchemaTable != null)
                    {
                        foreach (DataColumn dr in SchemaTable.Columns)
                        {
                            dt.Rows.Add(new object[] { dr.ColumnName, dr.DataType.Name });
                        }
                    }
                    return dt;
                }
                catch (Exception ex)
                {
                    // Rethrows as a plain Exception with the message only; the finally block still
                    // closes the connection.
                    throw new Exception(ex.Message);
                }
                finally
                {
                    objConn.Close();
                }
            }

            /// <summary>
            /// Joins day, hour, minute and second without zero padding and parses the result. For
            /// example, day 5 at 14:03:09 gives "51439", which is 51439. The largest possible text,
            /// "31235959", still fits in an int.
            /// </summary>
            public int GetConnectionID()
            {
                return Convert.ToInt32((System.DateTime.Now.Day.ToString() + System.DateTime.Now.Hour.ToString() + System.DateTime.Now.Minute.ToString() + System.DateTime.Now.Second.ToString()));
            }

            /// <summary>
            /// Upserts this entry into the first table of the DataSet, matched on ExcelFilePath.
            /// Each call writes the whole DataSet to FileName as XML. The ref parameter lets a
            /// caller pass null and get back the DataSet created here.
            /// </summary>
            public void SaveExcelConnections(ref DataSet dsExcelConnection, string FileName)
            {
                int index = 0;
                // A null DataSet, or one with no tables, gets the ExcelConnection table with the
                // six columns that ReadExcelConnections expects.
                if (dsExcelConnection == null || dsExcelConnection.Tables.Count == 0)
                {
                    if (dsExcelConnection == null)
                        dsExcelConnection = new DataSet();
                    System.Data.DataTable dt = new DataTable("ExcelConnection");
                    dsExcelConnection.Tables.Add(dt);
                    dt.Columns.Add("ConnectionID", System.Type.GetType("System.Int32"));
                    dt.Columns.Add("ExcelFileName", System.Type.GetType("System.String"));
                    dt.Columns.Add("ExcelFileDirectory", System.Type.GetType("System.String"));
                    dt.Columns.Add("ExcelFilePath", System.Type.GetType("System.String"));
                    dt.Columns.Add("UsefirstRowAsColumn", System.Type.GetType("System.Boolean"));
                    dt.Columns.Add("ConnectionString", System.Type.GetType("System.String"));
                }

                foreach (System.Data.DataRow dr in dsExcelConnection.Tables[0].Rows)
                {
                    // The path comparison is exact and case-sensitive. On a match, every column
                    // except ConnectionID is overwritten, the file is written, and the method
                    // returns.
                    if (dr["ExcelFilePath"].ToString() == this.ExcelFilePath)
                    {
                        dsExcelConnection.Tables[0].Rows[index]["ExcelFileName"] = this.ExcelFileName;
                        dsExcelConnection.Tables[0].Rows[index]["ExcelFileDirectory"] = this.ExcelFileDirectory;
                        dsExcelConnection.Tables[0].Rows[index]["ExcelFilePath"] = this.ExcelFilePath;
                        dsExcelConnection.Tables[0].Rows[index]["UsefirstRowAsColumn"] = this.UsefirstRowAsColumn;
                        dsExcelConnection.Tables[0].Rows[index]["ConnectionString"] = this.ConnectionString;
                        dsExcelConnection.WriteXml(FileName);
                        return;
                    }
                    index++;
                }

                // No row matched, so a new row is appended with a time-based ConnectionID, in the
                // same column order as the table built above.
                dsExcelConnection.Tables[0].Rows.Add(GetConnectionID(), this.ExcelFileName, this.ExcelFileDirectory, this.ExcelFilePath, this.UsefirstRowAsColumn, this.ConnectionString);
                dsExcelConnection.WriteXml(FileName);
            }

            /// <summary>
            /// A null row is ignored. The stored ConnectionString is passed through the setter, but
            /// for .xls and .xlsx paths the getter rebuilds the string from the path and the header
            /// flag. The stored text only matters for other extensions.
            /// </summary>
            public void ReadExcelConnections(DataRow row)
            {
                if (row != null)
                {
                    this.ConnectionID = Convert.ToInt32(row["ConnectionID"]);
                    this.ExcelFileName = row["ExcelFileName"].ToString();
                    this.ExcelFileDirectory = row["ExcelFileDirectory"].ToString();
                    this.ExcelFilePath = row["ExcelFilePath"].ToString();
                    this.ConnectionString = row["ConnectionString"].ToString();
                    this.UsefirstRowAsColumn = Convert.ToBoolean(row["UsefirstRowAsColumn"]);
                }
            }

        }

        /// <summary>
        /// Fills WinForms views from the shared connection list. The tree has directories at level
        /// 0, files at level 1 (each with its full path in Tag) and sheets at level 2. Each
        /// directory or file node starts with one child whose text is empty, so the node shows an
        /// expand glyph until it is loaded.
        /// </summary>
        public static class ExcelConnectionStructure
        {
            /// <summary>
            /// Compares top-level node text with ToUpper on both sides, so directory names
            /// differing only in case match the same node. Returns null when none matches.
            /// </summary>
            static TreeNode GetTreeNode(TreeView cTView, string NodeText)
            {
                TreeNode objDBTree = null;
                for (int i = 0; i < cTView.Nodes.Count; i++)
                {
                    if (cTView.Nodes[i].Text.ToUpper() == NodeText.ToUpper())
                    {
                        objDBTree = cTView.Nodes[i];
                        break;
                    }
                }
                return objDBTree;
            }

            /// <summary>
            /// Rebuilds the tree with one node per distinct directory, ignoring case, in list
            /// order. Each node gets a single empty placeholder child; PopulateExcelSheetNames
            /// replaces it with the directory's files on expansion.
            /// </summary>
            public static void PopulateConnectionNames(ref TreeView pTView,int  ImageIndex)
            {
                pTView.Nodes.Clear();
                string DirectoryNameExp = string.Empty;
                for (int i = 0; i < clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST.Count; i++)
                {
                    if (GetTreeNode(pTView, clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST[i].ExcelFileDirectory) == null)
                    {
                        DirectoryNameExp = clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST[i].ExcelFileDirectory;
                        // Nodes.Add(key, text, imageIndex, selectedImageIndex) returns the new
                        // directory node, so the placeholder is added beneath it. The
                        // placeholder's -1 images mean it shows no icon.
                        pTView.Nodes.Add(string.Empty, DirectoryNameExp, ImageIndex, ImageIndex).Nodes.Add(string.Empty, string.Empty, -1, -1);
                    }
                }
            }

            /// <summary>
            /// Lists every entry as file name plus a path sub-item. Duplicates are not filtered,
            /// unlike the directory nodes in the tree.
            /// </summary>
            public static void PopulateConnectionNames(ref ListView pLView)
            {
                pLView.Items.Clear();
                for (int i = 0; i < clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST.Count; i++)
                {
                    pLView.Items.Add(clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST[i].ExcelFileName).SubItems.Add(clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST[i].ExcelFilePath);
                }
            }

            /// <summary>
            /// Matches the part of each image key before its first dot, ignoring case; for example
            /// the key "Sheet.png" matches "SHEET". Returns -1 when nothing matches.
            /// </summary>
            static int GetImageIndex(ImageList ImageIndexList, string DBObjects)
            {
                int index = -1;
                for (int i = 0; i < ImageIndexList.Images.Count; i++)
                {
                    if (ImageIndexList.Images.Keys[i].Split('.')[0].ToUpper() == DBObjects.ToUpper())
                    {
                        index = i;
                        break;
                    }
                }
                return index;
            }

            /// <summary>
            /// Finds the first list entry whose ExcelFilePath equals the given path exactly. It
            /// copies that entry's ConnectionString out through the ref parameter and opens and
            /// closes the entry's own connection to test it. When no entry matches, it still
            /// returns true, with ConnectionString left empty.
            /// </summary>
            static bool ConnectDatabase(string ExcelFileLocation, ref string ConnectionString)
            {
                try
                {
                    string Excelfileloaction = string.Empty;
                    ConnectionString = string.Empty;
                    for (int i = 0; i < clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST.Count; i++)
                    {
                        Excelfileloaction = clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST[i].ExcelFilePath;
                        if (ExcelFileLocation == Excelfileloaction)
                        {
                                ConnectionString = clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST[i].ConnectionString;
                                clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST[i].EXCELCon.ConnectionString = ConnectionString;
                                clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST[i].EXCELCon.Open();
                                clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST[i].EXCELCon.Close();
                                break;
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {

                    // A failed open is reported to the user in a message box and turned into
                    // false. PopulateExcelSheetNames then adds no sheets.
                    MessageBox.Show(ex.Message, "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

            }

            /// <summary>
            /// Clearing first removes the placeholder. Each file in the exact same directory
            /// becomes a child node with its own placeholder, so it can later be expanded into
            /// sheets. Matching here is exact, whereas PopulateConnectionNames groups directories
            /// ignoring case.
            /// </summary>
            static void getFileNames(TreeNode pNode, string ExcelFileDirectory, int ImageIndex)
            {
                pNode.Nodes.Clear();
                for (int i = 0; i < clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST.Count; i++)
                {
                    if (ExcelFileDirectory == clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST[i].ExcelFileDirectory)
                    {
                        TreeNode cNode = pNode.Nodes.Add(string.Empty, clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST[i].ExcelFileName, ImageIndex, ImageIndex);
                        cNode.Tag = clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST[i].ExcelFilePath;
                        cNode.Nodes.Add(string.Empty, string.Empty, -1, -1);
                    }
                }
            }

            
            
            
            /// <summary>
            /// Handles the expansion of a tree node. Level 0 is a directory and lists its files;
            /// level 1 is a file and lists its sheets. A directory is filled only while it still
            /// holds the empty placeholder; a file reads its sheets on every expansion.
            /// </summary>
            public static void PopulateExcelSheetNames(TreeNode pNode, int ImageIndex)
            {
                string NodeName = string.Empty;
                string FileName;
                string ConnectionString = string.Empty;

                try
                {
                 
                    NodeName = pNode.Text;
                    // The original text is saved before the suffix is added, so the finally block
                    // can restore it on every path, including the catch that swallows errors.
                    pNode.Text = NodeName + " (expanding...)";
                    // DoEvents repaints the node with the suffix before the slow file or OLE DB
                    // work starts. It also processes any other pending UI messages.
                    Application.DoEvents();

                    switch (pNode.Level) 
                    { 
                        case 0:

                            // A directory is filled once. After that, its first child is a named
                            // file node, so later expansions leave it as it is.
                            if (NodeHasChildrenAndEmpty(pNode) == true) 
                            { 
                                 FileName = NodeName;
                                 getFileNames(pNode, FileName, ImageIndex); 
                            } 
                            break; 
                        case 1:
                            if (NodeHasChildrenAndEmpty(pNode) == true)
                            {
                                // The placeholder is removed before connecting. If ConnectDatabase
                                // fails, the node stays empty, and the next expansion takes the
                                // reload branch instead.
                                pNode.Nodes.Clear();
                                FileName = pNode.Tag.ToString();
                                bool flg = ConnectDatabase(FileName, ref ConnectionString); 
                                if (flg == true)
                                {
                                    pNode.Nodes.Clear();
                                    AddSheetNames(pNode, ImageIndex, FileName, ConnectionString);
                                }
                            }
                            else if (ConnectDatabase(pNode.Tag.ToString(), ref ConnectionString))
                            {
                                // An already loaded file node reads its sheets again.
                                pNode.Nodes.Clear();
                                AddSheetNames(pNode, ImageIndex, pNode.Tag.ToString(), ConnectionString);
                            }
                            break;
                    }
                    return;
                }
                catch
                {
                    return;
                }
                finally
                {
                    pNode.Text = NodeName;
                    Application.DoEvents();
                }
            }

            /// <summary>
            /// The convention for an unloaded node: it has children, and the first one has empty
            /// text.
            /// </summary>
            static bool NodeHasChildrenAndEmpty(TreeNode childNode)
            {
                if (childNode.Nodes.Count > 0 && childNode.Nodes[0].Text == string.Empty) return true;
                return false;
            }

            /// <summary>
            /// Exact, case-sensitive search of direct children by text; returns whether any child
            /// matches.
            /// </summary>
            static bool IsNodeExit(TreeNode childNode, string ChildNodeText)
            {
                bool flg = false;
                for (int i = 0; i < childNode.Nodes.Count; i++)
                {
                    if (ChildNodeText == childNode.Nodes[i].Text)
                    {
                        flg = true;
                        break;
                    }
                }
                return flg;
            }

            /// <summary>
            /// Returns the first direct child whose text starts with ChildNodeText (StartsWith is
            /// case-sensitive and culture-aware) or equals it exactly, depending on PartialSearch.
            /// Returns null when none does.
            /// </summary>
            static TreeNode GetTreeNode(TreeNode childNode, string ChildNodeText, bool PartialSearch)
            {
                TreeNode objDBTree = null;
                for (int i = 0; i < childNode.Nodes.Count; i++)
                {
                    if (PartialSearch == true)
                    {
                        if (childNode.Nodes[i].Text.StartsWith(ChildNodeText))
                        {
                            objDBTree = childNode.Nodes[i];
                            break;
                        }

                    }
                    else
                    {
                        if (ChildNodeText == childNode.Nodes[i].Text)
                        {
                            objDBTree = childNode.Nodes[i];
                            break;
                        }
                    }
                }
                return objDBTree;
            }

            /// <summary>
            /// Uses a new ExcelConnection, so its connection is separate from the list entry's. If
            /// GetExcelSheetNames returns null, the foreach throws and the empty catch ends the
            /// method, leaving the node without children. Each sheet name is used as both the node
            /// key and its text.
            /// </summary>
            static void AddSheetNames(TreeNode pNode, int imageIndex, string FileName, string ConnectionString)
            {
                ExcelConnection EXCON = new ExcelConnection();
                try
                {
                    string[] Excelsheets = EXCON.GetExcelSheetNames(FileName, ConnectionString);
                    foreach (string name in Excelsheets)
                    {
                        pNode.Nodes.Add(name, name, imageIndex, imageIndex);
                    }
                }
                catch
                {
                }
            }
         }

        /// <summary>
        /// Writes several DataSets into one Excel instance cell by cell, one BindDataToExcel call
        /// per item. The row and column cursors persist between calls, so ExportStyle decides where
        /// each table and each later call lands. ExcelFormattingStyle must be set before the first
        /// bind, because excelStyle starts null and its fields are read while writing.
        /// </summary>
        public class BulkExport : IDisposable
        {
            /// <summary>
            /// Maps a table's row count to the last Excel row written for it. SortedList orders the
            /// keys ascending, so GetByIndex(Count - 1) gives the row stored for the largest row
            /// count seen so far. A second table with an already-recorded row count adds no entry.
            /// </summary>
            private SortedList _listrow;
            private int _totalItems = 1;
            /// <summary>
            /// rowIndex is the 1-based Excel row of the next header. colIndex sits just left of the
            /// next table, because each column is first advanced by ColumnSpace and then written.
            /// newrow is the row where ColumnWise tables of the current call start.
            /// </summary>
            private int _bindCount, rowIndex = 1, colIndex, startCol, newrow = 1;
            private int _tablesBound;
            ExportStyle _style = ExportStyle.ColumnWise;
            Microsoft.Office.Interop.Excel.ApplicationClass excel;
            Microsoft.Office.Interop.Excel.Workbooks workbooks;
            Microsoft.Office.Interop.Excel.Workbook workbook;
            Microsoft.Office.Interop.Excel.Worksheet worksheet;
            Microsoft.Office.Interop.Excel.Sheets worksheets;
            ExcelStyle excelStyle;


           #region Bulk Export Event
            public event BulkExportProgressDelegete BulkExportProgress;
            public event BulkExportProgressDelegete BulkExportRowProgress;
            #endregion 

            /// <summary>
            /// Whether AddDataTableToExcel writes header cells. It is true for the first call;
            /// after each ColumnWise call it takes RepeatColumnHeader.
            /// </summary>
            bool _header = true;

            public ExcelStyle ExcelFormattingStyle
            {
                get
                {
                    return excelStyle;
                }
                set
                {
                    excelStyle = value;
                }
            }

            /// <summary>
            /// Starts Excel and adds a workbook straight away, so every instance must be disposed
            /// to release the COM objects. totalItems is compared with the call counter _bindCount
            /// to decide when SheetWise stops adding sheets.
            /// </summary>
            public BulkExport(ExportStyle style, int totalItems)
            {
                excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                workbooks = excel.Workbooks;
                workbook = workbooks.Add(true);
                worksheets = excel.Worksheets;
                _totalItems = totalItems;
                _listrow = new System.Collections.SortedList();
                _style = style;
            }

            /// <summary>
            /// Keeps the active sheet in the worksheet field, so Dispose also releases it. Excel is
            /// then shown to the user, and disposing afterwards does not close it.
            /// </summary>
            public void ShowExcel()
            {
                this.worksheet = (Microsoft.Office.Interop.Excel.Worksheet)excel.ActiveSheet;
                this.worksheet.Activate();
                excel.Visible = true;
            }

            /// <summary>
            /// Releases children before parents and nulls every field, so a second call does
            /// nothing. GC.Collect lets the released wrappers be collected at once. Excel itself is
            /// not told to quit here; ExitAndDispose does that.
            /// </summary>
            public void Dispose()
            {
                if (this.worksheet != null)
                    Marshal.ReleaseComObject(this.worksheet);
                if (this.worksheets != null)
                    Marshal.ReleaseComObject(this.worksheets);
                if (this.workbook != null)
                    Marshal.ReleaseComObject(this.workbook);
                if (this.workbooks != null)
                    Marshal.ReleaseComObject(this.workbooks);
                if (this.excel != null)
                    Marshal.ReleaseComObject(this.excel);
                this.worksheet = null;
                this.worksheets = null;
                this.workbook = null;
                this.workbooks = null;
                this.excel = null;
                GC.Collect();
            }

            /// <summary>
            /// Quit is sent while the application reference is still valid; the references are
            /// released after it.
            /// </summary>
            public void ExitAndDispose()
            {
                if (excel != null)
                {
                    excel.Quit();
                }
                Dispose();
            }

            /// <summary>
            /// Writes every table of the DataSet at the current cursors and moves them per style
            /// after each table. It then positions them for the next call. For example, with the
            /// default style and ColumnWise, a 3-column table of 4 rows takes row 1 (header) and
            /// rows 2 to 5 in columns 1 to 3. The next table then starts at column 6 on row 1.
            /// </summary>
            public void BindDataToExcel(DataSet ds)
            {
                foreach (DataTable table in ds.Tables)
                {
                    startCol = colIndex;
                    AddDataTableToExcel(excel, table, ref rowIndex, ref colIndex);                
                        switch (_style)
                        {
                            case ExportStyle.RowWise:
                                // RowWise stacks tables downward. The fixed 2 rows leave a one-row
                                // gap after a table's last row; the header row comes next.
                                colIndex = 0;
                                rowIndex += 2;
                                break;
                            case ExportStyle.ColumnWise:
                                // Every table of a ColumnWise call starts on the same row.
                                // ColumnSpaceBetweenTables blank-column steps separate it from the
                                // previous table.
                                rowIndex = newrow;
                                colIndex += this.excelStyle.ColumnSpaceBetweenTables;
                                break;
                            case ExportStyle.SheetWise:
                                colIndex = 0;
                                rowIndex += excelStyle.RowSpaceBetweenTables;
                                                                 
                                break;
                        }

                    _tablesBound++;
                }
                    switch (_style)
                    {
                        case ExportStyle.RowWise:                  
                            colIndex = 0;
                            rowIndex += excelStyle.RowSpaceBetweenTables - 1;
                            break;
                        case ExportStyle.ColumnWise:
                            // Continuing the example, with row counts 4 and 2 recorded, the last
                            // row for key 4 is 5. The next call starts at 5 + 2 = 7, plus 1 when
                            // headers repeat, so at 8. newrow keeps that row for every table of
                            // the call.
                            _header = excelStyle.RepeatColumnHeader;                          
                            if (_listrow.Count > 0)
                            {
                                rowIndex = (int)_listrow.GetByIndex(_listrow.Count - 1) + excelStyle.RowSpaceBetweenTables;
                                if (_header == true)
                                    rowIndex += 1;
                                newrow = rowIndex;
                            }
                            colIndex = 0;                          
                            break;
                        case ExportStyle.SheetWise:
                            // SheetWise starts each call at the top left of a sheet. The previous
                            // worksheet references are released before a new sheet is requested.
                            colIndex = 0;
                            rowIndex = 1;

                            if (this.worksheet != null)
                            {
                                Marshal.ReleaseComObject(this.worksheet);
                                Marshal.ReleaseComObject(this.worksheets);
                                this.worksheet = null;
                                this.worksheets = null;
                            }

                            // No new sheet is added after the final item, where _bindCount equals
                            // totalItems - 1, so the workbook does not end with an empty sheet.
                            if (_bindCount != _totalItems - 1)
                            {
                                this.worksheets = excel.Worksheets;
                                // Worksheets.Add with every argument missing inserts a sheet
                                // before the active one and makes it active. Excel.Cells in
                                // AddDataTableToExcel refers to the active sheet, so the next call
                                // writes there.
                                this.worksheet = (Microsoft.Office.Interop.Excel.Worksheet)worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            }              
                            break;
                    }
                    
                    _bindCount++;
                    // _bindCount counts completed BindDataToExcel calls and is reported as progress
                    // out of _totalItems.
                    if (this.BulkExportProgress != null)
                        this.BulkExportProgress(_bindCount, _totalItems);
            }

            /// <summary>
            /// Writes one table with per-cell formatting. columnIndex leaves the method at the
            /// table's right edge, and rowIndex at its last data row. Both are passed by ref, so
            /// BindDataToExcel can place the next table from them.
            /// </summary>
            void AddDataTableToExcel(Microsoft.Office.Interop.Excel.ApplicationClass excel, DataTable table, ref int rowIndex, ref int columnIndex)
            {
                // tmpcolIndex keeps the table's left edge, and tempcolIndex walks across each data
                // row from there. The header loop instead advances columnIndex itself.
                int tmpcolIndex = columnIndex;
                int tempcolIndex = tmpcolIndex;     
                     
                #region Insert Headder
                if (_header == true)
                {
                    foreach (System.Data.DataColumn dc in table.Columns)
                    {
                        // The cursor is advanced before writing, so with colIndex 0 and
                        // ColumnSpace 1 the first header goes to column 1, the first column in
                        // Excel's 1-based indexing.
                        columnIndex = columnIndex + excelStyle.ColumnSpace;
                        Microsoft.Office.Interop.Excel.Range cell = (Microsoft.Office.Interop.Excel.Range)excel.Cells[rowIndex, columnIndex];
                        cell.Font.Bold = true;
                        cell.Interior.Color = System.Drawing.ColorTranslator.ToOle(excelStyle.HeaderBackColor);
                        cell.Font.Color = System.Drawing.ColorTranslator.ToOle(excelStyle.HeaderForeColor);
                        cell.Font.Name = excelStyle.FontName;
                        cell.Font.Size = excelStyle.FontSize;
                        cell.Font.Italic = excelStyle.HeaderItalic;
                        // This Bold assignment replaces the one above, so HeaderFontBold decides
                        // the final weight.
                        cell.Font.Bold = excelStyle.HeaderFontBold;
                        excel.Cells[rowIndex, columnIndex] = dc.ColumnName;
                    }
                }
                else
                {
                    // Without headers, the cursor still moves across the table's width.
                    // Side-by-side tables then keep the same spacing as with headers.
                    columnIndex = columnIndex + (table.Columns.Count*excelStyle.ColumnSpace);
                }
                #endregion

                int count = 0;
                foreach (System.Data.DataRow dr in table.Rows)
                {
                    // Each data row is RowSpace below the previous one. The first data row is
                    // below the header row, or below the starting row when no header is written.
                    rowIndex = rowIndex + excelStyle.RowSpace;                  
                    foreach (System.Data.DataColumn dc in table.Columns)
                    {
                        tempcolIndex = tempcolIndex + excelStyle.ColumnSpace;
                        Microsoft.Office.Interop.Excel.Range cell = (Microsoft.Office.Interop.Excel.Range)excel.Cells[rowIndex, tempcolIndex];
                        
                         // Shading follows the Excel row number, not the position within the
                         // table: even rows take ItemAlternateBackColor and odd rows
                         // ItemBackColor. White in either means the fill is left unchanged.
                         if (rowIndex != 0 && rowIndex % 2 == 0)
                         {
                            if(excelStyle.ItemAlternateBackColor !=System.Drawing.Color.White)
                                cell.Interior.Color = System.Drawing.ColorTranslator.ToOle(excelStyle.ItemAlternateBackColor);
                         }
                         else if (excelStyle.ItemBackColor != System.Drawing.Color.White)                        
                          cell.Interior.Color = System.Drawing.ColorTranslator.ToOle(excelStyle.ItemBackColor);
                         

                        cell.Font.Color = System.Drawing.ColorTranslator.ToOle(excelStyle.ItemForeColor);
                        cell.Font.Name = excelStyle.FontName;
                        cell.Font.Size = excelStyle.FontSize;
                        cell.Font.Italic = excelStyle.ItemItalic;
                        cell.Font.Bold = excelStyle.ItemFontBold;


                        // Every value is written as text from ToString, so DBNull becomes an empty
                        // cell and numbers keep their .NET string form.
                        excel.Cells[rowIndex, tempcolIndex] = dr[dc.ColumnName].ToString();
                    }
                    tempcolIndex = tmpcolIndex;
                    if (this.BulkExportRowProgress != null)
                        this.BulkExportRowProgress(count++, table.Rows.Count);
                }

                // Store the last row index
                if (_listrow.ContainsKey(table.Rows.Count) == false)
                    _listrow.Add(table.Rows.Count, rowIndex);
            }

            /// <summary>
            /// Receives the current item and the total; BulkExport uses it for both table-level and
            /// row-level progress.
            /// </summary>
            public delegate void BulkExportProgressDelegete(int iCurrentItem, int iTotalItems);
        }

        /// <summary>
        /// Formatting and spacing settings read by the export classes. ColumnSpace and RowSpace are
        /// the step between cells, so 1 writes adjacent cells and 2 leaves one blank between them.
        /// Both White colors mean the fill is left as it is.
        /// </summary>
        public class ExcelStyle
        {
            public System.Drawing.Color HeaderBackColor = System.Drawing.Color.LightGray;
            public System.Drawing.Color HeaderForeColor = System.Drawing.Color.Black;
            public System.Drawing.Color ItemForeColor = System.Drawing.Color.Black;
            public System.Drawing.Color ItemBackColor = System.Drawing.Color.White;
            public System.Drawing.Color ItemAlternateBackColor = System.Drawing.Color.White;
            public string FontName = "Verdana";
            public bool ItemFontBold = false;
            public bool HeaderFontBold = true;
            /// <summary>
            /// Font size in points, applied to header and item cells.
            /// </summary>
            public UInt16 FontSize = 9;
            public int ColumnSpace = 1;
            public int RowSpace = 1;
            public int ColumnSpaceBetweenTables = 2;
            /// <summary>
            /// Used by BulkExport for the gap between tables in RowWise, SheetWise and the row
            /// start of a new ColumnWise call.
            /// </summary>
            public int RowSpaceBetweenTables = 2;
            public bool RepeatColumnHeader = true;
            public bool ItemItalic = false;
            public bool HeaderItalic = false;
        }

        /// <summary>
        /// One selected column. Export compares it with data column names through ToUpper on both
        /// sides, so selection ignores case.
        /// </summary>
        public class ExcelColumns
        {
            public string ColumName;
        }

        /// <summary>
        /// Exports to Excel in two modes. ExportDataToExcel writes a DataTable or DataSet in one
        /// call and leaves Excel visible. The staged mode runs InitialiseExcel, one or more
        /// ExportDataToExcelAfterInit calls, then SaveWorkBookAndFinalizeExcel or FinalizeExcel.
        /// ExcelColumnList selects the columns; when it is empty, the first source fills it with
        /// all its columns.
        /// </summary>
        public class Export
        {
            #region ExportRow Progress
            public event ExportProgressDelegete ExportRowProgress;
            #endregion 
         

          

            Microsoft.Office.Interop.Excel.ApplicationClass excel;
            Microsoft.Office.Interop.Excel.Workbooks workbooks;
            Microsoft.Office.Interop.Excel.Workbook workbook;
            /// <summary>
            /// Cursors of the staged mode. The one-shot DataTable path uses its own local row
            /// cursor instead, although AddExcelColumns still increments this field.
            /// </summary>
            int rowIndex;
            int colIndex;
            int startCol;

            /// <summary>
            /// Set after the first staged DataTable, so later tables skip the header and are
            /// appended below the earlier rows.
            /// </summary>
            private bool ExportByInit;

            List<ExcelColumns> _ExcelColumn;
           
            private SortedList _listrow;

            ExcelStyle excelStyle;
            bool _AddCellStyle = false;
            /// <summary>
            /// False until the first sheet is requested: that request renames the workbook's first
            /// sheet, and later ones add new sheets. InitialiseExcel resets it.
            /// </summary>
            bool IsNewSheet = false;
          

            public ExcelStyle ExcelFormattingStyle
            {
                get 
                {
                    return excelStyle;
                }
                set
                {
                    excelStyle = value;
                }

            }

            #region SheetName
          
            /// <summary>
            /// When true, header cells also get FontName, FontSize, HeaderItalic and
            /// HeaderFontBold. Otherwise only the header colours are set.
            /// </summary>
            public bool AddCellStyle
            {
                get
                {
                    return _AddCellStyle;
                }
                set
                {
                    _AddCellStyle = value;
                }
            }
             /// <summary>
             /// Name given to each sheet that CreateWorkSheet or CreateWorkSheet2 creates or
             /// renames.
             /// </summary>
             public string SheetName { get; set; }

            #endregion 

              #region FileName
            /// <summary>
            /// Target path for SaveWorkBookAndFinalizeExcel. When it is empty, FinalizeExcel shows
            /// Excel instead.
            /// </summary>
            public string FileName { get; set; }
            #endregion

              #region SaveExcelSheet
            public bool SaveExcelSheet { get; set; }
            #endregion
        
              #region CancelProcess
            /// <summary>
            /// Checked after each row is buffered and stops reading. The block written afterwards
            /// keeps its full precomputed size, so rows not read stay blank; for example,
            /// cancelling after 10 of 100 records leaves 90 empty rows.
            /// </summary>
            public bool CancelProcess { get; set; }
            #endregion
             
    
            #region ExcelColumnList

            /// <summary>
            /// The columns to export, in any case. Each one-shot export, each reader export and
            /// FinalizeExcel empties it, so the next export starts from all columns unless a caller
            /// fills it again.
            /// </summary>
            public List<ExcelColumns> ExcelColumnList
            {
                set
                {
                    _ExcelColumn = value;
                }
                get
                {
                    return _ExcelColumn;
                }
            }
            #endregion
        

            /// <summary>
            /// A fresh ExcelStyle and an empty column list mean all columns are exported with the
            /// default look until changed.
            /// </summary>
            public Export()
            {
                excelStyle = new ExcelStyle();
                ExcelColumnList = new List<ExcelColumns>();
            }

            #region Export Data to excel simple straight export
            /// <summary>
            /// Exports each table of the DataSet to its own sheet, because ExportCurrentData always
            /// passes SheetWise for DataSet tables whatever style is given. Excel is left visible
            /// for the user. The finally block releases only the references, not the process, and
            /// clears the column selection for the next export.
            /// </summary>
            public void ExportDataToExcel(DataSet dsData, ExportStyle style)
            {
                try
                {
                    // AddDataTableToExcel records each table's last row in _listrow, so it must
                    // exist before writing.
                    _listrow = new SortedList();
                    excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                    workbooks = excel.Workbooks;
                    workbook = workbooks.Add(true);
                    Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)excel.ActiveSheet;

                    // The active sheet is passed in, but SheetWise replaces it with the sheet from
                    // CreateWorkSheet2 for each table.
                    ExportCurrentData(ActiveWorkSheet, dsData, style);

                    _listrow = null;
                    ActiveWorkSheet.Activate();
                    excel.Visible = true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Only the references are released; the visible Excel process stays under the
                    // user. Clearing the column list makes the next export default to all columns.
                    if (workbook != null)
                        Marshal.ReleaseComObject(workbook);
                    if (workbooks != null)
                        Marshal.ReleaseComObject(workbooks);
                    if (excel != null)
                        Marshal.ReleaseComObject(excel);
                    workbook = null;
                    workbooks = null;
                    excel = null;
                    ExcelColumnList.Clear();
                }
            }
            #endregion
    
                #region Export Data to excel with datatable
                /// <summary>
                /// Same flow as the DataSet overload, but style is passed through. SheetWise writes
                /// to the sheet from CreateWorkSheet2; any other style writes to the workbook's
                /// active sheet. The header goes to row 1 and data starts at row 2.
                /// </summary>
                public void ExportDataToExcel(System.Data.DataTable _TableData, ExportStyle style)
                {
                    try
                    {
                        _listrow = new SortedList();
                        excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                        workbooks = excel.Workbooks;
                        workbook = workbooks.Add(true);
                        Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)excel.ActiveSheet;

                        ExportCurrentData(ActiveWorkSheet, _TableData, style);

                        _listrow = null;
                        ActiveWorkSheet.Activate();
                        excel.Visible = true;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        if (workbook != null)
                            Marshal.ReleaseComObject(workbook);
                        if (workbooks != null)
                            Marshal.ReleaseComObject(workbooks);
                        if (excel != null)
                            Marshal.ReleaseComObject(excel);
                        workbook = null;
                        workbooks = null;
                        excel = null;
                        ExcelColumnList.Clear();
                    }
                }
                #endregion


            #region Export Excel in Memory

            #region  Initialise Excel
                /// <summary>
                /// Must run before any ExportDataToExcelAfterInit call, which writes through excel
                /// and workbook. Cursors restart at 0, and IsNewSheet is cleared so the first sheet
                /// is the workbook's own first sheet.
                /// </summary>
                public void InitialiseExcel()
                {
                    excel = null;
                    workbooks = null;
                    workbook = null;
                    _listrow = new SortedList();
                    excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                    workbooks = excel.Workbooks;
                    workbook = workbooks.Add(true);
                    rowIndex = 0; 
                    colIndex = 0; 
                    startCol = 0;
                    IsNewSheet = false;
                }
            #endregion


            #region Save WorkBook and Finalize Excel
                /// <summary>
                /// SaveCopyAs writes the workbook to FileName without changing the workbook's own
                /// file name. Hiding Excel and clearing UserControl marks the instance as driven by
                /// code before the references are released, even when the save throws.
                /// </summary>
                public void SaveWorkBookAndFinalizeExcel()
                {
                    try
                    {
                        if (workbook != null)
                            workbook.SaveCopyAs(FileName);
                        if (excel != null)
                        {
                            excel.Visible = false;
                            excel.UserControl = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        if (workbook != null)
                            Marshal.ReleaseComObject(workbook);
                        if (workbooks != null)
                            Marshal.ReleaseComObject(workbooks);
                        if (excel != null)
                            Marshal.ReleaseComObject(excel);
                        workbook = null;
                        workbooks = null;
                        excel = null;
                    }
                }
            #endregion

            #region Export Datarow to Excel file
          
            /// <summary>
            /// Appends a table to the active sheet using the field cursors. For example, after
            /// InitialiseExcel the first table of 5 rows writes its header at row 1 and data at
            /// rows 2 to 6, and the next table of 3 rows goes to rows 7 to 9. Data always starts in
            /// column A, whatever colIndex holds.
            /// </summary>
            public void ExportDataToExcelAfterInit(System.Data.DataTable _TableData, ExportStyle style)
            {
                startCol = 0;
                colIndex = 0;

                AddDataTableToExcel((Microsoft.Office.Interop.Excel.Worksheet)excel.ActiveSheet, _TableData, style, ref rowIndex, ref colIndex);
                ExportByInit = true;
            }
            #endregion

            #region Export Data to excel after Intitalize with SQL Data Reader
                /// <summary>
                /// Every call writes into the sheet returned by CreateWorkSheet2: the renamed first
                /// sheet the first time and a newly added one later. The header goes to row 1 and
                /// the records start at row 2. TotalRecords must be at least the number of rows the
                /// reader returns, because it sizes the buffer.
                /// </summary>
                public void ExportDataToExcelAfterInit(System.Data.SqlClient.SqlDataReader Reader, ExportStyle style, int TotalRecords)
                {
                    startCol = 0;
                    rowIndex = 1;
                    colIndex = 0;                
                    AddDataReaderToExcel(Reader, TotalRecords);                    
                }
            #endregion


            #region Export Data to excel after Intitalize with Oracle Data Reader
                /// <summary>
                /// Same as the SqlDataReader overload, for an Oracle managed data reader.
                /// </summary>
                public void ExportDataToExcelAfterInit(Oracle.ManagedDataAccess.Client.OracleDataReader Reader, ExportStyle style, int TotalRecords)
                {
                    startCol = 0;
                    rowIndex = 1;
                    colIndex = 0;
                    AddDataReaderToExcel(Reader, TotalRecords);   
                }
            #endregion

             #region Export Excel fianlize
            /// <summary>
            /// Excel is shown only when nothing is to be saved, that is when FileName is empty or
            /// SaveExcelSheet is false. This method saves nothing itself. It resets the staged-mode
            /// header flag and the column list, and then releases the references.
            /// </summary>
            public void FinalizeExcel()
            {
                _listrow = null;
                Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet = null;
                if (excel != null)
                {
                    ActiveWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)excel.ActiveSheet;
                    if (string.IsNullOrEmpty(FileName) || this.SaveExcelSheet==false)
                    {
                        ActiveWorkSheet.Activate();
                        excel.Visible = true;
                    }
                }

                ExportByInit = false;
                ExcelColumnList.Clear();
                if (workbook != null)
                    Marshal.ReleaseComObject(workbook);
                if (workbooks != null)
                    Marshal.ReleaseComObject(workbooks);
                if (excel != null)
                    Marshal.ReleaseComObject(excel);
                workbook = null;
                workbooks = null;
                excel = null;

            }
            #endregion

            #endregion


            #region Export Current Data supported also only for data Set and datatable
                /// <summary>
                /// Each table goes through the DataTable overload with SheetWise and a row cursor
                /// of 1, so each table gets a sheet from CreateWorkSheet2.
                /// </summary>
                void ExportCurrentData(Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet, DataSet dsData, ExportStyle style)
                {
                    // A column list that a table filled is emptied before the next table, so each
                    // sheet gets its own table's columns.
                    bool AllColumns = ExcelColumnList.Count == 0;
                    foreach (System.Data.DataTable dt in dsData.Tables)
                    {
                        if (AllColumns) ExcelColumnList.Clear();
                        ExportCurrentData( ActiveWorkSheet, dt, ExportStyle.SheetWise);
                    }
                }

                /// <summary>
                /// The row cursor here is local and starts at 1, which also makes SheetWise request
                /// a sheet. The header goes to row 1 and data starts at newRowIdx = 1 + 1 = 2.
                /// </summary>
                void ExportCurrentData(Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet, DataTable dtData, ExportStyle style)
                {
                   
                    int rowIndex = 1, colIndex = 0;
                    AddDataTableToExcel( ActiveWorkSheet, dtData, style, ref rowIndex, ref colIndex);
                  
                }

            #endregion

            #region Data Adding Methods

            #region DataTable Data Adding
            /// <summary>
            /// Writes one table as a single block. In SheetWise, a cursor of 1 or less means the
            /// table starts a sheet. Columns are kept where ExcelColumnList names them (ignoring
            /// case), in the table's column order, and the whole block is set through one range.
            /// </summary>
            void AddDataTableToExcel(Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet, System.Data.DataTable table, ExportStyle style, ref int rowIndex, ref int columnIndex)
            {
                int rowLp = 0;


                if (style == ExportStyle.SheetWise)
                {
                    // In the staged mode only the first table sees a cursor of 0, so later
                    // SheetWise tables continue on the same sheet below it.
                    if (rowIndex <= 1)
                    {
                        ActiveWorkSheet = CreateWorkSheet2();
                    }
                }

                int  newRowIdx;
                
                //Write Columns if require 
                if (!ExportByInit)
                {
                    // Must run before the buffer is sized, because with an empty selection this
                    // call fills ExcelColumnList with every column of the table.
                    AddExcelColumns(ActiveWorkSheet, table.Columns, ref columnIndex);
                    newRowIdx = rowIndex+1;
                }
                else
                {
                    // A further table starts on the row below the last one written.
                    newRowIdx = rowIndex + 1;
                }


                if (table.Rows.Count > 0)
                {
                    int excelrow = 0;
                    int excelcol;
                    // One buffer row per table row and one column per selected column. The block
                    // is then set through a single COM call instead of one per cell.
                    object[,] AllValues = new object[table.Rows.Count, ExcelColumnList.Count];

                    foreach (System.Data.DataRow dr in table.Rows)
                    {
                        rowIndex = rowIndex + excelStyle.RowSpace;
                        excelcol = 0;
                        for (int col = 0; col < table.Columns.Count; col++)
                        {
                            // Values follow the table's column order. With the list [Name, ID] and
                            // table columns ID, Age, Name, each row holds ID then Name, matching
                            // the header written by AddExcelColumns.
                            if (ExcelColumnList.Find(_col => _col.ColumName.ToUpper() == table.Columns[col].ColumnName.ToUpper()) != null)
                            {

                                AllValues[excelrow, excelcol] = dr[col];
                                excelcol++;
                            }
                        }
                        excelrow++;
                        if (ExportRowProgress != null)
                            ExportRowProgress(rowLp++, table.Rows.Count);

                        if (CancelProcess)
                            break;
                    }


                    // The block starts in column A at newRowIdx, spanning every table row and
                    // every selected column, whether or not the loop ran to the end.
                    Microsoft.Office.Interop.Excel.Range _FillValues = ActiveWorkSheet.get_Range("A" + newRowIdx.ToString(), Type.Missing).get_Resize(table.Rows.Count, ExcelColumnList.Count);  ;
                    // "@" is Excel's Text format. Set before the values, it keeps them stored as
                    // text, so for example "007" keeps its leading zeros.
                    _FillValues.NumberFormat = "@";
                    _FillValues.Value = AllValues;
                    AllValues = null;
                }
               
                // Store the last row index
                if (!_listrow.ContainsKey(table.Rows.Count))
                    _listrow.Add(table.Rows.Count, rowIndex);
            }
            #endregion

              #region DataReader Data Adding
            
               /// <summary>
               /// Writes the header from the reader's field names at A1 and buffers every record
               /// for one block write from A2. It uses a new or renamed sheet from CreateWorkSheet2
               /// on each call. With an empty selection, every field is exported and
               /// ExcelColumnList is filled from the names as they are read.
               /// </summary>
               void AddDataReaderToExcel(System.Data.SqlClient.SqlDataReader Reader, int TotalRecords)
               {
                   string ColName;
                   Microsoft.Office.Interop.Excel.Range _Range;
                   int excelcol;
                   int rowLp = 0;
                   int rexcelcol = 0;
                   int columnsCount = ExcelColumnList.Count;
                   object[] values = null;
                   Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet = CreateWorkSheet2();

                   excelcol = Reader.FieldCount;
                   for (int i = 0; i < excelcol; i++)
                   {
                       ColName = Reader.GetName(i);
                       if (columnsCount == 0)
                       {
                           if (i == 0)
                               values = new object[excelcol];

                           // With fields A, B, C and no selection, the header becomes [A, B, C]
                           // and the list gets the same three names.
                           values[i] = ColName;
                           ExcelColumnList.Add(new ExcelColumns() { ColumName = ColName });
                       }
                       else
                       {
                          
                            if (i == 0)
                               values = new object[ExcelColumnList.Count];

                           // With a selection, only matching names enter the header, packed from
                           // the left in reader order; a selection of [c] over fields A, B, C
                           // gives the header [C].
                           if (ExcelColumnList.Find(_xcol => _xcol.ColumName.ToUpper() == ColName.ToUpper()) != null)
                           {                              
                               values[rexcelcol] = ColName;
                               rexcelcol++;
                           }
                           
                       }

                   }

                   excelcol = ExcelColumnList.Count;
                   _Range = ActiveWorkSheet.get_Range("A1", Type.Missing);
                   _Range = _Range.get_Resize(1, excelcol);
                   _Range.Value = values;
                   _Range.Interior.Color = System.Drawing.ColorTranslator.ToOle(excelStyle.HeaderBackColor);
                   // Bold is always set here. When AddCellStyle is on, HeaderFontBold replaces it
                   // below.
                   _Range.Font.Bold = true;
                   _Range.Font.Color = System.Drawing.ColorTranslator.ToOle(excelStyle.HeaderForeColor);

                   if (_AddCellStyle)
                   {
                       _Range.Font.Name = excelStyle.FontName;
                       _Range.Font.Size = excelStyle.FontSize;
                       _Range.Font.Italic = excelStyle.HeaderItalic;
                       _Range.Font.Bold = excelStyle.HeaderFontBold;
                   }
                   values = null;

                   // Reports 0 of TotalRecords once the header is written and before any record is
                   // read.
                   if (ExportRowProgress != null)
                       ExportRowProgress(rowLp, TotalRecords);


                   // When TotalRecords is 0, the reader is never read, so only the header row is
                   // written.
                   if (TotalRecords > 0)
                   {
                       int iList = 0; int cList;
                       object[,] AllValues = new object[TotalRecords, excelcol];

                       while (Reader.Read())
                       {
                           // rowIndex counts the records read, but the block position is fixed at
                           // A2 and does not use it.
                           rowIndex = rowIndex + excelStyle.RowSpace;
                           cList = 0;
                           for (int i = 0; i < Reader.FieldCount; i++)
                           {
                               ColName = Reader.GetName(i);
                               if (ExcelColumnList.Find(_col => _col.ColumName.ToUpper() == ColName.ToUpper()) != null)
                               {
                                   AllValues[iList, cList] = Reader.GetValue(i);
                                   cList++;
                               }
                           }

                           iList++;
                           
                               if (ExportRowProgress != null)
                                   ExportRowProgress(rowLp++, TotalRecords);


                               if (CancelProcess)
                                   break;                              
                       }

                       //start from the row after header
                       _Range = ActiveWorkSheet.get_Range("A2", Type.Missing);
                       // The block always spans TotalRecords rows, so after a cancel the rows not
                       // read stay blank.
                       _Range = _Range.get_Resize(TotalRecords, excelcol);
                       _Range.NumberFormat = "@";
                       _Range.Value = AllValues;
                       AllValues = null;
                   }
                   // Cleared so the next reader export starts with no selection, which means all
                   // of its fields.
                   ExcelColumnList.Clear();
             }
                   
               #endregion

             #region Export Data to excel after Intitalize with Oracle Data Reader
                   /// <summary>
                   /// Mirrors the SqlDataReader version step for step; only the reader type
                   /// differs. The same TotalRecords rule holds for the buffer size.
                   /// </summary>
                   void AddDataReaderToExcel(Oracle.ManagedDataAccess.Client.OracleDataReader Reader, int TotalRecords)
                   {
                       string ColName;
                       Microsoft.Office.Interop.Excel.Range _Range;
                       int excelcol;
                       int rowLp = 0;
                       int rexcelcol = 0;
                       int columnsCount = ExcelColumnList.Count;
                       object[] values = null;
                       Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet = CreateWorkSheet2();
                       excelcol = Reader.FieldCount;
                       for (int i = 0; i < excelcol; i++)
                       {
                           ColName = Reader.GetName(i);
                           // columnsCount is read once, before the loop. Names added during the
                           // loop therefore do not switch later fields into the filtered branch.
                           if (columnsCount == 0)
                           {
                               if (i == 0)
                                   values = new object[excelcol];

                               values[i] = ColName;
                               ExcelColumnList.Add(new ExcelColumns() { ColumName = ColName });
                           }
                           else
                           {

                           

                               if (i == 0)
                                   values = new object[ExcelColumnList.Count];

                               if (ExcelColumnList.Find(_xcol => _xcol.ColumName.ToUpper() == ColName.ToUpper()) != null)
                               {
                                   values[rexcelcol] = ColName;
                                   rexcelcol++;
                               }

                           }

                       }

                       excelcol = ExcelColumnList.Count;
                       _Range = ActiveWorkSheet.get_Range("A1", Type.Missing);
                       _Range = _Range.get_Resize(1, excelcol);
                       _Range.Value = values;
                       _Range.Interior.Color = System.Drawing.ColorTranslator.ToOle(excelStyle.HeaderBackColor);
                       _Range.Font.Bold = true;
                       _Range.Font.Color = System.Drawing.ColorTranslator.ToOle(excelStyle.HeaderForeColor);

                       if (_AddCellStyle)
                       {
                           _Range.Font.Name = excelStyle.FontName;
                           _Range.Font.Size = excelStyle.FontSize;
                           _Range.Font.Italic = excelStyle.HeaderItalic;
                           _Range.Font.Bold = excelStyle.HeaderFontBold;
                       }
                       values = null;

                       if (ExportRowProgress != null)
                           ExportRowProgress(rowLp, TotalRecords);


                       if (TotalRecords > 0)
                       {
                           int iList = 0; int cList;
                           object[,] AllValues = new object[TotalRecords, excelcol];
                           
                           while (Reader.Read())
                           {
                               // Each record moves rowIndex by RowSpace, but the block is still
                               // written from A2, as the comment above the range says.
                               rowIndex = rowIndex + excelStyle.RowSpace;
                               cList = 0;
                               for (int i = 0; i < Reader.FieldCount; i++)
                               {
                                   ColName = Reader.GetName(i);
                                   if (ExcelColumnList.Find(_col => _col.ColumName.ToUpper() == ColName.ToUpper()) != null)
                                   {
                                       AllValues[iList, cList] = Reader.GetValue(i);
                                       cList++;
                                   }
                               }

                               iList++;

                             

                               if (ExportRowProgress != null)
                                   ExportRowProgress(rowLp++, TotalRecords);

                               if (CancelProcess)
                                   break;
                            
                           }

                           //start from the row after header
                           _Range = ActiveWorkSheet.get_Range("A2", Type.Missing);
                           _Range = _Range.get_Resize(TotalRecords, excelcol);
                           _Range.NumberFormat = "@";
                           _Range.Value = AllValues;
                           AllValues = null;

                       }
                       // Leaves the selection empty for the next export, as the SqlDataReader
                       // version does.
                       ExcelColumnList.Clear();
                      
                   }


             #endregion

            #region Creating WorkSheet and Add Edxcel Columns

              /// <summary>
              /// Same sheet choice as CreateWorkSheet2, but the sheet is not returned to the
              /// caller.
              /// </summary>
              void CreateWorkSheet()
             {
                 if (IsNewSheet)
                 {
                     Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                     ActiveWorkSheet.Name = SheetName;
                 }
                 else
                 {
                     Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];
                     ActiveWorkSheet.Name = SheetName;
                     IsNewSheet = true;
                 }
             }


             /// <summary>
             /// The first call after InitialiseExcel renames and returns the workbook's first
             /// sheet. Later calls add a sheet and name it SheetName. Worksheets.Add with every
             /// argument missing inserts it before the active sheet and activates it, so sheets
             /// exported later appear further left.
             /// </summary>
             Microsoft.Office.Interop.Excel.Worksheet CreateWorkSheet2()
             {

                 Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet;
                 if (IsNewSheet)
                 {
                     ActiveWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                     ActiveWorkSheet.Name = SheetName;
                 }
                 else
                 {
                     ActiveWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];
                     ActiveWorkSheet.Name = SheetName;
                     IsNewSheet = true;
                 }
                 return ActiveWorkSheet;

             }


              /// <summary>
              /// Writes the header row at A1 and advances the field rowIndex by one for it.
              /// columnIndex moves one ColumnSpace per written column. With an empty selection,
              /// every column name is written and added to ExcelColumnList. Otherwise only the
              /// selected names are written, in the table's column order.
              /// </summary>
              void AddExcelColumns(Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet, System.Data.DataColumnCollection _DataColumns, ref int columnIndex)
              {
                  int columnsCount = ExcelColumnList.Count;
                  Microsoft.Office.Interop.Excel.Font  _Font;
                  object[] values = null;
                  rowIndex++;

                  int iCol = _DataColumns.Count;

                  int excelcol = 0;
                  for (int i = 0; i < iCol; i++)
                  {
                      if (columnsCount == 0)
                      {
                          if (i == 0)
                              values = new object[iCol];

                          columnIndex = columnIndex + excelStyle.ColumnSpace;
                          values[i] = _DataColumns[i].ColumnName;
                          ExcelColumnList.Add(new ExcelColumns() { ColumName = _DataColumns[i].ColumnName});
                      }
                      else
                      {
                          if (i == 0)
                              values = new object[ExcelColumnList.Count];

                          if (ExcelColumnList.Find(_xcol => _xcol.ColumName.ToUpper() == _DataColumns[i].ColumnName.ToUpper()) != null)
                          {
                              columnIndex = columnIndex + excelStyle.ColumnSpace;
                              values[excelcol] = _DataColumns[i].ColumnName;
                              excelcol++;
                          }
                      }
                  }

                  iCol = ExcelColumnList.Count;
                  // The range width comes from the column list after the loop, so it equals the
                  // number of header values, whichever branch filled them.
                  Microsoft.Office.Interop.Excel.Range _Range = ActiveWorkSheet.get_Range("A1", Type.Missing).get_Resize(1, iCol);
                  _Range.Value = values;
                  _Range.Interior.Color = System.Drawing.ColorTranslator.ToOle(excelStyle.HeaderBackColor);
                      
                  _Font= _Range.Font;
                 
                  // Only the header colours are always applied here; font name, size, italics and
                  // weight need AddCellStyle.
                  _Font.Color = System.Drawing.ColorTranslator.ToOle(excelStyle.HeaderForeColor);
                  if (_AddCellStyle)
                  {
                      _Font.Name = excelStyle.FontName;
                      _Font.Size = excelStyle.FontSize;
                      _Font.Italic = excelStyle.HeaderItalic ;
                      _Font.Bold = excelStyle.HeaderFontBold;
                  }
                  values = null;
              }


            #endregion
          #endregion

        /// <summary>
        /// Receives the zero-based index of the row just buffered and the total row count.
        /// </summary>
        public delegate void ExportProgressDelegete(int iCurrentItem, int iTotalItems);
        }



        /// <summary>
        /// Drives one Excel instance across any number of workbooks. CreateNewWorkSheets creates a
        /// workbook, saves it at once and names its sheets. The export methods then address those
        /// sheets by name, always in the most recently created workbook. Each sheet keeps its own
        /// row cursor between calls.
        /// </summary>
        public class Export2
        {
            #region Export Event 
            /// <summary>
            /// Same shape as the Export delegate, with the Export2 instance passed as sender.
            /// </summary>
            public delegate void ExportProgressDelegete(object sender, int iCurrentItem, int iTotalItems);
            public event ExportProgressDelegete ExportRowProgress;
            #endregion

            public bool CancelProcess { get; set; }
            Microsoft.Office.Interop.Excel.ApplicationClass _excel;
            Microsoft.Office.Interop.Excel.Workbooks _workbooks;
            List<ExcelWorkBook> _ExcelWorkBooks;
            ExcelStyle _excelStyle;

            /// <summary>
            /// The sheet found by the last name lookup; CurrentSheetName is the name it was found
            /// under, so repeated calls for one sheet skip the search.
            /// </summary>
            ExcelWorkBook.ExcelSheets _ActivateSheet;

            string CurrentSheetName=string.Empty;            

            public Export2()
            {
                _excelStyle = new ExcelStyle();
                _excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                // With DisplayAlerts off, Excel shows no confirmation prompts for this instance,
                // for example when SaveAs replaces a file.
                _excel.DisplayAlerts = false;
                _workbooks = _excel.Workbooks;
                _ExcelWorkBooks = new List<ExcelWorkBook>();
            }

            //Purpose to create and export data to specified sheets in same excel file
            public void CreateNewWorkSheets(string WorkBookFileName, params string[] SheetNames)
            {

                // workBookName keeps the name as requested; the file actually written may get a
                // different name from getFileNameNotInUse.
                ExcelWorkBook added = new ExcelWorkBook();
                added.workBookName = WorkBookFileName;

                WorkBookFileName = getFileNameNotInUse(WorkBookFileName);
                
                added.workbook = _workbooks.Add(true);
                // The workbook is written to disk right after it is created. Export2 calls no
                // other save, so rows exported later stay in the open workbook until saved in
                // Excel.
                added.workbook.SaveAs(WorkBookFileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                added.excelSheets = new List<ExcelWorkBook.ExcelSheets>();
                int i = 0;
                foreach (string sheetName in SheetNames)
                {
                    // Null or empty names are skipped and do not advance i, so the first real name
                    // takes the new workbook's first sheet and each later one gets an added sheet.
                    if (!string.IsNullOrEmpty(sheetName))
                    {
                        added.excelSheets.Add(new ExcelWorkBook.ExcelSheets()
                     {
                         CurrentRowIndex = 0,
                         SheetName = sheetName,

                         worksheet = i == 0 && _excel.Worksheets.Count > 0 ? (Microsoft.Office.Interop.Excel.Worksheet)_excel.Worksheets[1] :
                         (Microsoft.Office.Interop.Excel.Worksheet)_excel.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing)

                     });
                        added.excelSheets[added.excelSheets.Count - 1].worksheet.Name = sheetName;
                        // Left-aligns every column of the sheet; the header and the values written
                        // later all use this alignment.
                        added.excelSheets[added.excelSheets.Count - 1].worksheet.Columns.HorizontalAlignment =Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                       
                        i++;
                    }
                }
                added.workbook.Activate();
                _ExcelWorkBooks.Add(added);
                // The next export looks its sheet up in this new workbook, even under a name
                // used before.
                CurrentSheetName = string.Empty;
            }

            /// <summary>
            /// Returns the name unchanged when no file exists there or the existing file can be
            /// deleted. If the delete fails, for example because the file is open, "1" is appended
            /// before the extension and the check repeats: "Report.xlsx" becomes "Report1.xlsx",
            /// then "Report11.xlsx".
            /// </summary>
            string getFileNameNotInUse(string FileName)
            {
                if (File.Exists(FileName))
                {
                    try
                    {
                        File.Delete(FileName);

                    }
                    catch
                    {
                        string Dir = Path.GetDirectoryName(FileName);
                        string fName = Path.GetFileNameWithoutExtension(FileName);
                        string Ext = Path.GetExtension(FileName);
                        FileName = getFileNameNotInUse(string.Format(@"{0}\{1}1{2}", Dir, fName, Ext));
                    }
                }

                return FileName;
            }
            /// <summary>
            /// The sheet name must be one given to CreateNewWorkSheets for the latest workbook
            /// (compared ignoring case); Find returns null for any other name, and the Activate
            /// call then throws. The header from the DataTable goes to A1, and the sheet's row
            /// cursor moves down one.
            /// </summary>
            public void ExportDataColumn2Excel(string SheetName, DataTable dtColumn)
            {
                if (CurrentSheetName != SheetName)
                {
                    _ActivateSheet = _ExcelWorkBooks[_ExcelWorkBooks.Count - 1].excelSheets.Find(fnd => fnd.SheetName.Equals(SheetName, StringComparison.CurrentCultureIgnoreCase));
                    _ActivateSheet.worksheet.Activate();
                    CurrentSheetName = SheetName;
                }
                int rowIndex = _ActivateSheet.CurrentRowIndex;
                AddExcelColumns(_ActivateSheet.worksheet, dtColumn.Columns, 0, ref rowIndex);
                _ActivateSheet.CurrentRowIndex = rowIndex;
            }

            /// <summary>
            /// Writes the header at A1 and every reader row from A2. The stored row index advances
            /// past the last row written, so a row appended later goes below them.
            /// </summary>
            public void ExportDataColumnAndAllRows2Excel(string SheetName, object DataReader, int TotalRecords)
            {
                if (CurrentSheetName != SheetName)
                {
                    _ActivateSheet = _ExcelWorkBooks[_ExcelWorkBooks.Count - 1].excelSheets.Find(fnd => fnd.SheetName.Equals(SheetName, StringComparison.CurrentCultureIgnoreCase));
                    _ActivateSheet.worksheet.Activate();
                    CurrentSheetName = SheetName;
                }
                int rowIndex = _ActivateSheet.CurrentRowIndex;               
                // The header step moves the row cursor from 0 to 1, and the row step then moves it
                // once per record read.
                AddExcelColumns(_ActivateSheet.worksheet, DataReader, 0, ref rowIndex);
                ExportAllDataRows2Excel(_ActivateSheet.worksheet, DataReader, ref rowIndex, TotalRecords);
                _ActivateSheet.CurrentRowIndex = rowIndex;
            }

            /// <summary>
            /// Appends the reader's current record as one row, below the last row written to that
            /// sheet. The caller must already have called Read. For example, after a header the
            /// cursor is 1, so the record lands on row 2 and the cursor becomes 2.
            /// </summary>
            public void ExportDataRow2Excel(string SheetName, object DataReader, DataTable MaindataTable)
            {
                if (CurrentSheetName != SheetName)
                {
                    _ActivateSheet = _ExcelWorkBooks[_ExcelWorkBooks.Count - 1].excelSheets.Find(fnd => fnd.SheetName.Equals(SheetName, StringComparison.CurrentCultureIgnoreCase));
                    _ActivateSheet.worksheet.Activate();
                    CurrentSheetName = SheetName;
                }
                int rowIndex = _ActivateSheet.CurrentRowIndex;              
                ExportDataRow2Excel(_ActivateSheet.worksheet, DataReader, MaindataTable, ref rowIndex);
                _ActivateSheet.CurrentRowIndex = rowIndex;
            }

            /// <summary>
            /// DataReader must be an OracleDataReader or a SqlDataReader; any other object becomes
            /// null in the else branch and the first member access throws. Every field is exported,
            /// with no column selection, and the block always starts at A2 whatever rowIndex holds.
            /// </summary>
            void ExportAllDataRows2Excel(Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet, object DataReader, ref int rowIndex, int TotalRecords)
            {
                int rows = 0, arrColCol;
                object[,] AllValues;

                if (DataReader is Oracle.ManagedDataAccess.Client.OracleDataReader)
                {
                    Oracle.ManagedDataAccess.Client.OracleDataReader objReader = DataReader as Oracle.ManagedDataAccess.Client.OracleDataReader;
                    arrColCol = objReader.FieldCount;
                    AllValues = new object[TotalRecords, arrColCol];

                    while (objReader.Read())
                    {
                        rowIndex = rowIndex + _excelStyle.RowSpace;
                        for (int colCol = 0; colCol < arrColCol; colCol++)
                        {
                            AllValues[rows, colCol] = objReader.GetValue(colCol);
                        }

                        if (ExportRowProgress != null)
                            ExportRowProgress(this, rows, TotalRecords);

                        // The cancel check comes after the current record is buffered and
                        // reported, so that record is kept, and rows++ is skipped for it.
                        if (CancelProcess)
                            break;

                        rows++;
        
                    }
                }
                else
                {
                    System.Data.SqlClient.SqlDataReader objReader = DataReader as System.Data.SqlClient.SqlDataReader;
                    arrColCol = objReader.FieldCount;
                    AllValues = new object[TotalRecords, arrColCol];

                    while (objReader.Read())
                    {
                        rowIndex = rowIndex + _excelStyle.RowSpace;
                        for (int colCol = 0; colCol < objReader.FieldCount; colCol++)
                        {
                            AllValues[rows, colCol] = objReader.GetValue(colCol);
                        }   
                          
                        if (ExportRowProgress != null)
                            ExportRowProgress(this, rows, TotalRecords);
                          
                        if (CancelProcess)
                            break;
                          
                        rows++;
                    }
                } 

                // The block spans TotalRecords rows. For example, 3 records with RowSpace 1 fill
                // A2 to A4 and leave the cursor at 4, so a later single row goes to row 5.
                Microsoft.Office.Interop.Excel.Range _Range = ActiveWorkSheet.get_Range("A2", Type.Missing).get_Resize(TotalRecords, arrColCol);
                _Range.NumberFormat = "@";
                _Range.Value = AllValues;
                AllValues = null;
            }
            /// <summary>
            /// Shows Excel and hands it to the user, so the workbooks stay open after the
            /// references here are released. _ExcelWorkBooks becomes null, so the instance cannot
            /// create or export to further workbooks afterwards.
            /// </summary>
            public void FinalizeExcel()
            {
                //Finalize excel
                _excel.Visible = true;
                _excel.UserControl = true;

                foreach (ExcelWorkBook excelWorkBook in _ExcelWorkBooks)
                {
                    if (excelWorkBook.workbook != null)
                        Marshal.ReleaseComObject(excelWorkBook.workbook);
                    excelWorkBook.workbook = null;
                }
                _ExcelWorkBooks.Clear();
              
                if (_workbooks != null)
                    Marshal.ReleaseComObject(_workbooks);
                if (_excel != null)
                    Marshal.ReleaseComObject(_excel);

                _workbooks = null;
                _excel = null;
                _ExcelWorkBooks = null;
            }




            #region Export single row to each cell of active sheet
          

            /// <summary>
            /// Picks each value by MaindataTable's column names through GetOrdinal, so the cells
            /// follow the table's column order whatever the reader's order is. GetOrdinal throws
            /// when a name is missing from the reader. The row is written from column A.
            /// </summary>
            void ExportDataRow2Excel(Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet, object DataReader, DataTable MaindataTable, ref int rowIndex)
            {
                rowIndex = rowIndex + _excelStyle.RowSpace;

                int arrColCol = MaindataTable.Columns.Count;
                object[] AllValues = new object[arrColCol];

                if (DataReader is Oracle.ManagedDataAccess.Client.OracleDataReader)
                {
                    Oracle.ManagedDataAccess.Client.OracleDataReader objReader = DataReader as Oracle.ManagedDataAccess.Client.OracleDataReader;
                    for (int j = 0; j < arrColCol; j++)
                    {
                        AllValues[j] = objReader.GetValue(objReader.GetOrdinal(MaindataTable.Columns[j].ColumnName));
                    }
                }
                else
                {
                    System.Data.SqlClient.SqlDataReader objReader = DataReader as System.Data.SqlClient.SqlDataReader;
                    for (int j = 0; j < arrColCol; j++)
                    {
                        AllValues[j] = objReader.GetValue(objReader.GetOrdinal(MaindataTable.Columns[j].ColumnName));
                    }
                }

                //start from the row after header
                Microsoft.Office.Interop.Excel.Range _Range = ActiveWorkSheet.get_Range("A" + rowIndex.ToString(), Type.Missing).get_Resize(1, arrColCol);
                _Range.NumberFormat = "@";
                _Range.Value = AllValues;
                AllValues = null;
            }

            #endregion


             #region Show multiple columns
            /// <summary>
            /// The header always goes to A1, whatever rowIndex holds; the cursor only moves down
            /// one for it. Unlike Export, the full header font from the style is always applied
            /// here.
            /// </summary>
            void AddExcelColumns(Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet, System.Data.DataColumnCollection _DataColumns, int columnIndex, ref int rowIndex)
            {
                rowIndex = rowIndex + 1;
                int arrColCol = _DataColumns.Count;

                object[] AllValues = new object[arrColCol];
                for (int j = 0; j < arrColCol; j++)
                {
                    AllValues[j] = _DataColumns[j].ColumnName;
                }

                Microsoft.Office.Interop.Excel.Range _Range = ActiveWorkSheet.get_Range("A1", Type.Missing).get_Resize(1, arrColCol);
                _Range.Value = AllValues;
                _Range.Interior.Color = System.Drawing.ColorTranslator.ToOle(_excelStyle.HeaderBackColor);
                Microsoft.Office.Interop.Excel.Font _Font = _Range.Font; 
                _Font.Bold = true;
                _Font.Color = System.Drawing.ColorTranslator.ToOle(_excelStyle.HeaderForeColor);
                _Font.Name = _excelStyle.FontName;
                _Font.Size = _excelStyle.FontSize;
                _Font.Italic = _excelStyle.HeaderItalic;
                _Font.Bold = _excelStyle.HeaderFontBold;
                AllValues = null;
            }

            #endregion

            #region #### Change Write column and only header

            /// <summary>
            /// Takes the names from a SqlDataReader, and from an OracleDataReader otherwise, in
            /// field order. They are written to A1 with the style's fill and font, and the row
            /// cursor moves down one.
            /// </summary>
            void AddExcelColumns(Microsoft.Office.Interop.Excel.Worksheet ActiveWorkSheet, object DataReader, int columnIndex, ref int rowIndex)
            {
                rowIndex = rowIndex + 1;
                int arrColCol;
                object[] AllValues;

                if (DataReader is System.Data.SqlClient.SqlDataReader)
                {
                    System.Data.SqlClient.SqlDataReader objReader = DataReader as System.Data.SqlClient.SqlDataReader;
                    arrColCol = objReader.FieldCount;
                    AllValues = new object[arrColCol];
                    for (int j = 0; j < arrColCol; j++)
                    {
                        AllValues[j] = objReader.GetName(j);
                    }
                }
                else
                {
                    Oracle.ManagedDataAccess.Client.OracleDataReader objReader = DataReader as Oracle.ManagedDataAccess.Client.OracleDataReader;
                    arrColCol = objReader.FieldCount;
                    AllValues = new object[arrColCol];
                    for (int j = 0; j < arrColCol; j++)
                    {
                        AllValues[j] = objReader.GetName(j);
                    }
                }

                Microsoft.Office.Interop.Excel.Range _Range = ActiveWorkSheet.get_Range("A1", Type.Missing).get_Resize(1, arrColCol);
                _Range.Value = AllValues;
                _Range.Interior.Color = System.Drawing.ColorTranslator.ToOle(_excelStyle.HeaderBackColor);
                Microsoft.Office.Interop.Excel.Font _Font = _Range.Font;
                _Font.Bold = true;
                _Font.Name = _excelStyle.FontName;
                _Font.Size = _excelStyle.FontSize;
                _Font.Italic = _excelStyle.HeaderItalic;
                _Font.Bold = _excelStyle.HeaderFontBold; 
                AllValues = null;               
            }

            #endregion
        }

        /// <summary>
        /// One workbook made by CreateNewWorkSheets: the requested file name, the sheets in
        /// creation order, and the workbook's COM reference, which FinalizeExcel releases.
        /// </summary>
        public class ExcelWorkBook
        {
            /// <summary>
            /// One named sheet. SheetName is the key for the export lookups, and CurrentRowIndex is
            /// the last row written: 0 before the header, 1 after it.
            /// </summary>
            public class ExcelSheets
            {

                public string SheetName { get; set; }
                public int CurrentRowIndex { get; set; }
                public Microsoft.Office.Interop.Excel.Worksheet worksheet { get; set; }
            }

            public string  workBookName { get; set; }
            public List<ExcelSheets> excelSheets { get; set; }
            public Microsoft.Office.Interop.Excel.Workbook workbook { get; set; }
        }
        /// <summary>
        /// BulkExport uses all three values. RowWise stacks tables downward, ColumnWise sets them
        /// side by side and starts each call on a new band of rows, and SheetWise gives each call
        /// its own sheet. In Export, only SheetWise changes the outcome, by choosing the sheet for
        /// a table.
        /// </summary>
        public enum ExportStyle
        {

            RowWise = 0,
            ColumnWise = 1,
            SheetWise = 2,
        }




    }
}
