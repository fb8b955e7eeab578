global using VellaTro.EntityFrameworkDataLayer;

using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using Oracle.ManagedDataAccess.Client;

namespace VellaTro.EntityFrameworkDataLayer
{
    /// <summary>
    /// Saved database connections. Each class keeps its own fields, builds its connection string
    /// from them, and saves and reads itself to and from one row of its connection file, the way
    /// clsExcel.ExcelConnection does. The stored connection string and password are encrypted for
    /// the current Windows user (DPAPI); DecryptData turns them back into plain text.
    /// </summary>
    public class clsConnections
    {
        #region "Encryption"

        private static readonly byte[] _Entropy = Encoding.UTF8.GetBytes("VellaTro.ControlClass.Connections");

        /// <summary>
        /// Plain text to Base64 of the protected bytes; empty stays empty.
        /// </summary>
        public static string EncryptData(string PlainText)
        {
            if (string.IsNullOrEmpty(PlainText)) return string.Empty;
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(PlainText), _Entropy, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Reverses EncryptData. Text that was not made by EncryptData for this user throws a
        /// CryptographicException or FormatException.
        /// </summary>
        public static string DecryptText(string EncryptedText)
        {
            if (string.IsNullOrEmpty(EncryptedText)) return string.Empty;
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(EncryptedText), _Entropy, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Same ID scheme as clsExcel.ExcelConnection.GetConnectionID: day, hour, minute and second
        /// joined.
        /// </summary>
        private static int GetConnectionID()
        {
            return Convert.ToInt32(DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString());
        }

        /// <summary>
        /// Makes sure Tables[0] exists with the given columns; a null DataSet is created.
        /// </summary>
        private static void EnsureTable(ref DataSet ds, string TableName, params string[] Columns)
        {
            if (ds == null) ds = new DataSet();
            if (ds.Tables.Count == 0)
            {
                DataTable dt = ds.Tables.Add(TableName);
                foreach (string _Column in Columns)
                {
                    dt.Columns.Add(_Column, _Column == "ConnectionID" ? typeof(int) : _Column.StartsWith("Is") ? typeof(bool) : typeof(string));
                }
            }
        }

        #endregion

        #region "SQL Server"

        public class SQLDBConnections : ICloneable
        {
            private SqlConnection objConn = new SqlConnection();
            private string _ConnectionString;

            private int ConnectionID { set; get; }

            [DisplayName("Server Name")]
            public string ServerName { set; get; }
            public string Database { set; get; }
            [DisplayName("SQL Authentication")]
            public bool IsSQLAuthentication { set; get; }
            [Browsable(false)]
            public bool IsSavePassword { set; get; }
            [DisplayName("User Name")]
            public string UserName { set; get; }
            [Browsable(false)]
            public string Password { set; get; }

            [Browsable(false)]
            public SqlConnection SQLCon
            {
                get { return objConn; }
                set { objConn = value; }
            }

            /// <summary>
            /// Encrypted connection string. Once a server name is set it is rebuilt from the fields
            /// (with the password only when it is saved or Windows authentication is used);
            /// otherwise the value last set (as read from the file) is returned.
            /// </summary>
            [Browsable(false)]
            public string ConnectionString
            {
                get
                {
                    if (string.IsNullOrEmpty(ServerName)) return _ConnectionString;
                    return EncryptData(BuildConnectionString(Database, IsSavePassword));
                }
                set { _ConnectionString = value; }
            }

            public string DecryptData(string EncryptedText)
            {
                return DecryptText(EncryptedText);
            }

            private string BuildConnectionString(string DatabaseName, bool WithPassword)
            {
                SqlConnectionStringBuilder _Builder = new SqlConnectionStringBuilder();
                _Builder.DataSource = ServerName ?? string.Empty;
                if (!string.IsNullOrEmpty(DatabaseName)) _Builder.InitialCatalog = DatabaseName;
                if (IsSQLAuthentication)
                {
                    _Builder.UserID = UserName ?? string.Empty;
                    if (WithPassword) _Builder.Password = Password ?? string.Empty;
                }
                else
                {
                    _Builder.IntegratedSecurity = true;
                }
                return _Builder.ConnectionString;
            }

            /// <summary>
            /// Plain connection string to the database, with the password held in memory.
            /// </summary>
            public string GetConnectionString()
            {
                return BuildConnectionString(Database, true);
            }

            /// <summary>
            /// Plain connection string to the server's master database, for work that must not hold
            /// the connection's own database open (restore, create).
            /// </summary>
            public string GetServerConnectionString()
            {
                return BuildConnectionString("master", true);
            }

            /// <summary>
            /// Copy of the fields with a new, unopened SqlConnection.
            /// </summary>
            public object Clone()
            {
                SQLDBConnections _Clone = (SQLDBConnections)MemberwiseClone();
                _Clone.objConn = new SqlConnection();
                return _Clone;
            }

            /// <summary>
            /// Updates the row of the same server, database and user in Tables[0], or adds one, and
            /// writes the whole DataSet to FileName. The password is stored only when IsSavePassword.
            /// </summary>
            public void SaveSQLConnections(ref DataSet dsSQLConnection, string FileName)
            {
                EnsureTable(ref dsSQLConnection, "SQLConnection", "ConnectionID", "ServerName", "Database", "IsSQLAuthentication",
                    "IsSavePassword", "UserName", "Password", "ConnectionString");
                DataTable dt = dsSQLConnection.Tables[0];
                string _Password = IsSavePassword ? EncryptData(Password) : string.Empty;
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["ServerName"].ToString() == ServerName && dr["Database"].ToString() == Database && dr["UserName"].ToString() == (UserName ?? string.Empty))
                    {
                        dr["IsSQLAuthentication"] = IsSQLAuthentication;
                        dr["IsSavePassword"] = IsSavePassword;
                        dr["Password"] = _Password;
                        dr["ConnectionString"] = ConnectionString;
                        dsSQLConnection.WriteXml(FileName);
                        return;
                    }
                }
                dt.Rows.Add(GetConnectionID(), ServerName, Database, IsSQLAuthentication, IsSavePassword, UserName ?? string.Empty, _Password, ConnectionString);
                dsSQLConnection.WriteXml(FileName);
            }

            /// <summary>
            /// Fills the fields from a row written by SaveSQLConnections; a null row changes nothing.
            /// </summary>
            public void ReadSQLConnections(DataRow row)
            {
                if (row == null) return;
                ConnectionID = Convert.ToInt32(row["ConnectionID"]);
                ServerName = row["ServerName"].ToString();
                Database = row["Database"].ToString();
                IsSQLAuthentication = Convert.ToBoolean(row["IsSQLAuthentication"]);
                IsSavePassword = Convert.ToBoolean(row["IsSavePassword"]);
                UserName = row["UserName"].ToString();
                Password = DecryptText(row["Password"].ToString());
                ConnectionString = row["ConnectionString"].ToString();
            }
        }

        #endregion

        #region "Oracle"

        public class ORACLEDBConnection : ICloneable
        {
            public enum eOracleConnectionType { Direct, LDAP, TNSAlias }
            public enum eOracleRoles { Normal, SYSDBA }

            private OracleConnection objConn = new OracleConnection();
            private string _ConnectionString;

            private int ConnectionID { set; get; }

            [DisplayName("Connection Type")]
            public eOracleConnectionType OracleConnectionType { set; get; }
            /// <summary>
            /// Direct connections: host[:port]/service or SID (EZConnect text).
            /// </summary>
            [DisplayName("Server/SID")]
            public string ServerName_SID_Value { set; get; }
            /// <summary>
            /// LDAP connections: the connect descriptor name looked up in the directory.
            /// </summary>
            [DisplayName("LDAP Descriptor")]
            public string LDAP_Descriptor { set; get; }
            /// <summary>
            /// TNS alias connections: the alias from tnsnames.ora.
            /// </summary>
            [DisplayName("Connect Identifier")]
            public string ConnectIdentifier { set; get; }
            [DisplayName("User Name")]
            public string UserName { set; get; }
            [Browsable(false)]
            public string Password { set; get; }
            [Browsable(false)]
            public bool IsSavePassword { set; get; }
            [DisplayName("Role")]
            public eOracleRoles RolesORA { set; get; }

            [Browsable(false)]
            public OracleConnection ORACLECon
            {
                get { return objConn; }
                set { objConn = value; }
            }

            /// <summary>
            /// Encrypted connection string; rebuilt from the fields once a server text is set (with
            /// the password only when it is saved), else the value last set.
            /// </summary>
            [Browsable(false)]
            public string ConnectionString
            {
                get
                {
                    if (string.IsNullOrEmpty(GetServerName())) return _ConnectionString;
                    return EncryptData(BuildConnectionString(IsSavePassword));
                }
                set { _ConnectionString = value; }
            }

            public string DecryptData(string EncryptedText)
            {
                return DecryptText(EncryptedText);
            }

            /// <summary>
            /// The data source text of the connection type in use. The connection tree shows it as
            /// the server node and matches saved connections against it.
            /// </summary>
            public string GetServerName()
            {
                switch (OracleConnectionType)
                {
                    case eOracleConnectionType.LDAP: return LDAP_Descriptor;
                    case eOracleConnectionType.TNSAlias: return ConnectIdentifier;
                    default: return ServerName_SID_Value;
                }
            }

            private string BuildConnectionString(bool WithPassword)
            {
                DbConnectionStringBuilder _Builder = new DbConnectionStringBuilder();
                _Builder["Data Source"] = GetServerName() ?? string.Empty;
                _Builder["User Id"] = UserName ?? string.Empty;
                if (WithPassword) _Builder["Password"] = Password ?? string.Empty;
                if (RolesORA != eOracleRoles.Normal) _Builder["DBA Privilege"] = RolesORA.ToString();
                return _Builder.ConnectionString;
            }

            /// <summary>
            /// Plain connection string with the password held in memory.
            /// </summary>
            public string GetConnectionString()
            {
                return BuildConnectionString(true);
            }

            public object Clone()
            {
                ORACLEDBConnection _Clone = (ORACLEDBConnection)MemberwiseClone();
                _Clone.objConn = new OracleConnection();
                return _Clone;
            }

            /// <summary>
            /// Updates the row of the same server text and user in Tables[0], or adds one, and
            /// writes the whole DataSet to FileName. The password is stored only when IsSavePassword.
            /// </summary>
            public void SaveORACLEConnections(ref DataSet dsORACLEConnection, string FileName)
            {
                EnsureTable(ref dsORACLEConnection, "ORACLEConnection", "ConnectionID", "OracleConnectionType", "ServerName_SID_Value",
                    "LDAP_Descriptor", "ConnectIdentifier", "UserName", "Password", "IsSavePassword", "RolesORA", "ConnectionString");
                DataTable dt = dsORACLEConnection.Tables[0];
                string _Password = IsSavePassword ? EncryptData(Password) : string.Empty;
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["OracleConnectionType"].ToString() == OracleConnectionType.ToString() && GetServerName() ==
                        dr[OracleConnectionType == eOracleConnectionType.LDAP ? "LDAP_Descriptor" : OracleConnectionType == eOracleConnectionType.TNSAlias ? "ConnectIdentifier" : "ServerName_SID_Value"].ToString()
                        && dr["UserName"].ToString() == UserName)
                    {
                        dr["Password"] = _Password;
                        dr["IsSavePassword"] = IsSavePassword;
                        dr["RolesORA"] = RolesORA.ToString();
                        dr["ConnectionString"] = ConnectionString;
                        dsORACLEConnection.WriteXml(FileName);
                        return;
                    }
                }
                dt.Rows.Add(GetConnectionID(), OracleConnectionType.ToString(), ServerName_SID_Value ?? string.Empty, LDAP_Descriptor ?? string.Empty,
                    ConnectIdentifier ?? string.Empty, UserName, _Password, IsSavePassword, RolesORA.ToString(), ConnectionString);
                dsORACLEConnection.WriteXml(FileName);
            }

            /// <summary>
            /// Fills the fields from a row written by SaveORACLEConnections; a null row changes
            /// nothing.
            /// </summary>
            public void ReadORACLEConnections(DataRow row)
            {
                if (row == null) return;
                ConnectionID = Convert.ToInt32(row["ConnectionID"]);
                OracleConnectionType = (eOracleConnectionType)Enum.Parse(typeof(eOracleConnectionType), row["OracleConnectionType"].ToString());
                ServerName_SID_Value = row["ServerName_SID_Value"].ToString();
                LDAP_Descriptor = row["LDAP_Descriptor"].ToString();
                ConnectIdentifier = row["ConnectIdentifier"].ToString();
                UserName = row["UserName"].ToString();
                Password = DecryptText(row["Password"].ToString());
                IsSavePassword = Convert.ToBoolean(row["IsSavePassword"]);
                RolesORA = (eOracleRoles)Enum.Parse(typeof(eOracleRoles), row["RolesORA"].ToString());
                ConnectionString = row["ConnectionString"].ToString();
            }
        }

        #endregion
    }
}
