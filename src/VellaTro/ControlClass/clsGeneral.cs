using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace VellaTro.ControlClass
{
    /// <summary>
    /// Shared helpers: null-safe conversions (also usable as extensions), SQL text quoting,
    /// schema-qualified name splitting, saving connections and small WinForms helpers.
    /// </summary>
    public static class clsGeneral
    {
        #region "Conversions"

        /// <summary>
        /// True for null and DBNull.
        /// </summary>
        public static bool IsNull(object Value)
        {
            return Value == null || Value == DBNull.Value;
        }

        /// <summary>
        /// True for a null or zero-length string.
        /// </summary>
        public static bool IsEmpty(string Value)
        {
            return string.IsNullOrEmpty(Value);
        }

        /// <summary>
        /// Null and DBNull give string.Empty; anything else its ToString().
        /// </summary>
        public static string ToStringNew(this object Value)
        {
            return IsNull(Value) ? string.Empty : Value.ToString();
        }

        /// <summary>
        /// Null, DBNull and anything that is not a whole number in range give 0. Decimal text such
        /// as "12.0" is accepted.
        /// </summary>
        public static int ToInteger(this object Value)
        {
            if (IsNull(Value)) return 0;
            try
            {
                if (Value is string)
                {
                    decimal d;
                    return decimal.TryParse(((string)Value).Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? Convert.ToInt32(d) : 0;
                }
                return Convert.ToInt32(Value);
            }
            catch { return 0; }
        }

        /// <summary>
        /// Null, DBNull and text that is no number give 0.
        /// </summary>
        public static decimal ToDecimal(object Value)
        {
            if (IsNull(Value)) return 0;
            try
            {
                if (Value is string)
                {
                    decimal d;
                    return decimal.TryParse(((string)Value).Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0;
                }
                return Convert.ToDecimal(Value);
            }
            catch { return 0; }
        }

        /// <summary>
        /// Null and DBNull give false. Text "True"/"False" (any case), "Y"/"YES" and numbers
        /// (non-zero is true) are understood; any other text gives false.
        /// </summary>
        public static bool ToBoolean(this object Value)
        {
            if (IsNull(Value)) return false;
            if (Value is bool) return (bool)Value;
            string s = Value.ToString().Trim();
            bool b;
            if (bool.TryParse(s, out b)) return b;
            if (s.Equals("Y", StringComparison.OrdinalIgnoreCase) || s.Equals("YES", StringComparison.OrdinalIgnoreCase)) return true;
            decimal d;
            return decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d) && d != 0;
        }

        /// <summary>
        /// Returns a sorted copy; the given list is left as it is.
        /// </summary>
        public static List<string> ToSortList(List<string> Items)
        {
            List<string> _Sorted = new List<string>(Items);
            _Sorted.Sort(StringComparer.Ordinal);
            return _Sorted;
        }

        /// <summary>
        /// Copies the rows of a grid (without the new-row line) into a table whose columns are named
        /// after the grid's column headers.
        /// </summary>
        public static DataTable ToDataTable(DataGridView Grid)
        {
            DataTable _Table = new DataTable();
            foreach (DataGridViewColumn _Col in Grid.Columns)
            {
                _Table.Columns.Add(IsEmpty(_Col.HeaderText) ? _Col.Name : _Col.HeaderText);
            }
            foreach (DataGridViewRow _Row in Grid.Rows)
            {
                if (_Row.IsNewRow) continue;
                DataRow _DataRow = _Table.NewRow();
                for (int i = 0; i < Grid.Columns.Count; i++)
                {
                    _DataRow[i] = IsNull(_Row.Cells[i].Value) ? (object)DBNull.Value : _Row.Cells[i].Value.ToString();
                }
                _Table.Rows.Add(_DataRow);
            }
            return _Table;
        }

        #endregion

        #region "SQL Text"

        /// <summary>
        /// Doubles every single quote, so the text can sit inside a SQL literal.
        /// </summary>
        public static string AddSingleQuoteIfAny(string Value)
        {
            return (Value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Makes a SQL string literal: 'O''Neil' from O'Neil.
        /// </summary>
        public static string ToSingleQuote(string Value)
        {
            return "'" + AddSingleQuoteIfAny(Value) + "'";
        }

        /// <summary>
        /// Wraps the text in double quotes, as a command line argument or quoted identifier.
        /// </summary>
        public static string ToDoubleQuote(string Value)
        {
            return "\"" + Value + "\"";
        }

        /// <summary>
        /// Name part of "schema.name" (after the last dot); a name without a dot is returned as it
        /// is.
        /// </summary>
        public static string ToObjectNameNoSchema(this string ObjectName)
        {
            if (ObjectName == null) return string.Empty;
            int _Dot = ObjectName.LastIndexOf('.');
            return _Dot < 0 ? ObjectName : ObjectName.Substring(_Dot + 1);
        }

        /// <summary>
        /// Schema part of "schema.name" (before the last dot); empty when there is no dot.
        /// </summary>
        public static string ToSchemafrmObjectSchema(string ObjectName)
        {
            if (ObjectName == null) return string.Empty;
            int _Dot = ObjectName.LastIndexOf('.');
            return _Dot < 0 ? string.Empty : ObjectName.Substring(0, _Dot);
        }

        /// <summary>
        /// Splits a script on lines that hold only the delimiter (such as GO), ignoring case. With
        /// RemoveEmptyStatements, blank pieces are left out.
        /// </summary>
        public static List<string> SplitSqlStatements(string Script, string Delimeter, bool RemoveEmptyStatements)
        {
            string[] _Parts = Regex.Split(Script ?? string.Empty, @"^[ \t]*" + Regex.Escape(Delimeter) + @"[ \t]*;?[ \t]*\r?$",
                RegexOptions.Multiline | RegexOptions.IgnoreCase);
            List<string> _Statements = new List<string>();
            foreach (string _Part in _Parts)
            {
                if (RemoveEmptyStatements && _Part.Trim().Length == 0) continue;
                _Statements.Add(_Part.Trim());
            }
            return _Statements;
        }

        /// <summary>
        /// Readable singular name of an object type: Procedures gives "Procedure",
        /// Materialized_Views gives "Materialized View".
        /// </summary>
        public static string getObjectTypeName(clsGlobal.eObjectType ObjectType)
        {
            List<string> _Words = new List<string>();
            foreach (string _Word in ObjectType.ToString().Split('_'))
            {
                if (_Word.EndsWith("ies")) _Words.Add(_Word.Substring(0, _Word.Length - 3) + "y");
                else if (_Word.EndsWith("xes")) _Words.Add(_Word.Substring(0, _Word.Length - 2));
                else if (_Word.EndsWith("s") && !_Word.EndsWith("ss") && _Word != "Statistics") _Words.Add(_Word.Substring(0, _Word.Length - 1));
                else _Words.Add(_Word);
            }
            return string.Join(" ", _Words);
        }

        /// <summary>
        /// Product name for a SQL Server compatibility level, e.g. 100 gives "SQL Server 2008 (100)".
        /// </summary>
        public static string GetSQLCompatibilityDesc(int CompatibilityLevel)
        {
            string _Version;
            switch (CompatibilityLevel)
            {
                case 60: _Version = "SQL Server 6.0"; break;
                case 65: _Version = "SQL Server 6.5"; break;
                case 70: _Version = "SQL Server 7.0"; break;
                case 80: _Version = "SQL Server 2000"; break;
                case 90: _Version = "SQL Server 2005"; break;
                case 100: _Version = "SQL Server 2008"; break;
                case 110: _Version = "SQL Server 2012"; break;
                case 120: _Version = "SQL Server 2014"; break;
                case 130: _Version = "SQL Server 2016"; break;
                case 140: _Version = "SQL Server 2017"; break;
                case 150: _Version = "SQL Server 2019"; break;
                case 160: _Version = "SQL Server 2022"; break;
                default: _Version = "SQL Server"; break;
            }
            return string.Format("{0} ({1})", _Version, CompatibilityLevel);
        }

        /// <summary>
        /// Upper-cases the first letter of every word and lower-cases the rest; spaces and
        /// underscores part words: "COLUMN_NAME" gives "Column_Name".
        /// </summary>
        public static string UppercaseFirstEveryWord(string Value)
        {
            if (IsEmpty(Value)) return Value;
            char[] _Chars = Value.ToLower().ToCharArray();
            for (int i = 0; i < _Chars.Length; i++)
            {
                if (i == 0 || _Chars[i - 1] == ' ' || _Chars[i - 1] == '_') _Chars[i] = char.ToUpper(_Chars[i]);
            }
            return new string(_Chars);
        }

        /// <summary>
        /// Date and time as digits (yyyyMMddHHmmss), for names that must differ per call.
        /// </summary>
        public static string GetCurrentDateTimeStringID()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Row index of the first row whose column ColumnIndex equals Value (ignoring case), or -1.
        /// </summary>
        public static int ItemExistInDataTable(DataTable Table, int ColumnIndex, string Value)
        {
            for (int i = 0; i < Table.Rows.Count; i++)
            {
                if (string.Equals(ToStringNew(Table.Rows[i][ColumnIndex]), Value, StringComparison.CurrentCultureIgnoreCase)) return i;
            }
            return -1;
        }

        /// <summary>
        /// Position of the item with this schema and table name in the list, or -1.
        /// </summary>
        public static int IndexOfSchemaTableItem(List<SchemaTableItem> Items, string Schema, string TableName, bool CaseSensitive)
        {
            if (Items == null) return -1;
            StringComparison _Compare = CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            return Items.FindIndex(_Item => string.Equals(_Item.Schema, Schema, _Compare) && string.Equals(_Item.TableName, TableName, _Compare));
        }

        /// <summary>
        /// Writes the text to the file (replacing it). Failures are shown to the user and give false.
        /// </summary>
        public static bool SaveText2File(object Text, string FileName)
        {
            try
            {
                File.WriteAllText(FileName, ToStringNew(Text));
                return true;
            }
            catch (Exception ex)
            {
                DisplayErrorMessage(ex.Message);
                return false;
            }
        }

        #endregion

        #region "Connections"

        /// <summary>
        /// Finds the saved Oracle connection whose server text (GetServerName) and user match, or
        /// null.
        /// </summary>
        public static clsConnections.ORACLEDBConnection GetORACLEConnection(string ServerName, string UserName)
        {
            foreach (clsConnections.ORACLEDBConnection _Con in clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST)
            {
                if (_Con.GetServerName() == ServerName && _Con.UserName == UserName) return _Con;
            }
            return null;
        }

        /// <summary>
        /// Saves the connection into clsGlobal.SQLConnectionsDataSet and writes it to FileName; a
        /// new connection also joins the loaded list.
        /// </summary>
        public static void SaveSQLConnection(clsConnections.SQLDBConnections Connection, string FileName, bool ShowMessage)
        {
            Connection.SaveSQLConnections(ref clsGlobal.SQLConnectionsDataSet, FileName);
            if (clsGlobal._clsConnectionInitializer != null && !clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST.Exists(
                _Con => _Con.ServerName == Connection.ServerName && _Con.Database == Connection.Database && _Con.UserName == Connection.UserName))
            {
                clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST.Add(Connection);
            }
            if (ShowMessage) MessageBox.Show("Connection saved.", "Connection", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Saves the connection into clsGlobal.ORACLEConnectionsDataSet and writes it to FileName;
        /// a new connection also joins the loaded list.
        /// </summary>
        public static void SaveOracleConnection(clsConnections.ORACLEDBConnection Connection, string FileName, bool ShowMessage)
        {
            Connection.SaveORACLEConnections(ref clsGlobal.ORACLEConnectionsDataSet, FileName);
            if (clsGlobal._clsConnectionInitializer != null && !clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST.Exists(
                _Con => _Con.GetServerName() == Connection.GetServerName() && _Con.UserName == Connection.UserName))
            {
                clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST.Add(Connection);
            }
            if (ShowMessage) MessageBox.Show("Connection saved.", "Connection", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region "WinForms"

        public static void DisplayErrorMessage(string Message)
        {
            MessageBox.Show(Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Character index under a screen point (as drag events give it) in the text box.
        /// </summary>
        public static int GetCaretIndexFromPoint(TextBoxBase TextBox, int X, int Y)
        {
            return TextBox.GetCharIndexFromPosition(TextBox.PointToClient(new Point(X, Y)));
        }

        /// <summary>
        /// Turns on the protected DoubleBuffered property, which stops the flicker while nodes are
        /// loaded.
        /// </summary>
        public static void MakeTreeviewDoubleBuffered(TreeView Tree)
        {
            SetDoubleBuffered(Tree);
        }

        public static void MakeListviewDoubleBuffered(ListView List)
        {
            SetDoubleBuffered(List);
        }

        internal static void SetDoubleBuffered(Control _Control)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_Control, true, null);
        }

        /// <summary>
        /// Looks through the whole tree, in display order, for a node whose text contains Text,
        /// going forward (SearchNext) or backward from StartNode and wrapping round. The start node
        /// itself is skipped when it is the selected one. A found node is selected and shown.
        /// </summary>
        public static bool SearchDataInTreeview(TreeNode StartNode, string Text, bool SearchNext, bool MatchCase)
        {
            if (StartNode == null || StartNode.TreeView == null || IsEmpty(Text)) return false;
            List<TreeNode> _Nodes = new List<TreeNode>();
            AddNodes(StartNode.TreeView.Nodes, _Nodes);
            int _Start = _Nodes.IndexOf(StartNode);
            bool _SkipStart = StartNode.TreeView.SelectedNode == StartNode;
            StringComparison _Compare = MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            for (int i = _SkipStart ? 1 : 0; i < _Nodes.Count + (_SkipStart ? 1 : 0); i++)
            {
                int _Index = ((SearchNext ? _Start + i : _Start - i) % _Nodes.Count + _Nodes.Count) % _Nodes.Count;
                if (_Nodes[_Index].Text.IndexOf(Text, _Compare) >= 0)
                {
                    StartNode.TreeView.SelectedNode = _Nodes[_Index];
                    _Nodes[_Index].EnsureVisible();
                    return true;
                }
            }
            return false;
        }

        private static void AddNodes(TreeNodeCollection Nodes, List<TreeNode> List)
        {
            foreach (TreeNode _Node in Nodes)
            {
                List.Add(_Node);
                AddNodes(_Node.Nodes, List);
            }
        }

        #endregion

        #region "Nested Helpers"

        /// <summary>
        /// Size conversions in binary units (1 GB = 1024 MB).
        /// </summary>
        public static class ByteConverter
        {
            public static double ConvertGigabytesToMegabytes(double Gigabytes)
            {
                return Gigabytes * 1024;
            }

            public static double ConvertTerabytesToMegabytes(double Terabytes)
            {
                return Terabytes * 1024 * 1024;
            }
        }

        /// <summary>
        /// Makes a local folder reachable from a database server as \\address\share.
        /// </summary>
        public static class UNCHelper
        {
            /// <summary>
            /// Shares the folder under ShareName (Windows "net share", full access) and returns
            /// \\IPv4-of-this-machine\ShareName. A failed share throws with the tool's message.
            /// </summary>
            public static string ConvertLocalFolderPathToIPBasedUNCPath(string LocalFolderPath, string ShareName, string ShareRemark)
            {
                string _Args = string.Format("share {0}=\"{1}\" /GRANT:Everyone,FULL", ShareName, LocalFolderPath.TrimEnd('\\'));
                if (!IsEmpty(ShareRemark)) _Args += string.Format(" /REMARK:\"{0}\"", ShareRemark);
                ProcessStartInfo _Info = new ProcessStartInfo("net", _Args)
                {
                    UseShellExecute = false, CreateNoWindow = true, RedirectStandardError = true, RedirectStandardOutput = true
                };
                using (Process _Process = Process.Start(_Info))
                {
                    string _Error = _Process.StandardError.ReadToEnd();
                    _Process.WaitForExit();
                    if (_Process.ExitCode != 0) throw new Exception(string.Format("Folder '{0}' could not be shared: {1}", LocalFolderPath, _Error.Trim()));
                }
                IPAddress _Address = Dns.GetHostAddresses(Dns.GetHostName())
                    .FirstOrDefault(_IP => _IP.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(_IP));
                string _Host = _Address != null ? _Address.ToString() : Environment.MachineName;
                return string.Format(@"\\{0}\{1}", _Host, ShareName);
            }
        }

        #endregion
    }
}
