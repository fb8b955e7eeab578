/*
 * Holds the back-end connection objects for Oracle, SQL Server and Excel: for each provider, one
 * current connection, a second single instance and a list of connections. The constructor calls
 * InitializeConnections, so straight after construction every public property returns a new,
 * non-null object or an empty list. Calling InitializeConnections again replaces all of them with
 * new instances and drops every entry callers had added to the lists. The constraint and trigger
 * manager reaches an instance through clsGlobal._clsConnectionInitializer and picks list entries
 * by index, so an index means a position in SQL_CONNECTIONSLIST or ORACLE_CONNECTIONSLIST.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.XPath;

namespace VellaTro.ControlClass
{
    #region "Provider Class"
    /// <summary>
    /// Each public property reads and writes one private auto-property. Setting a list property
    /// swaps in the whole list, so code that kept the earlier list keeps the old object.
    /// </summary>
    public class clsConnectionInitializer
    {
        #region "Private Class Variables"      
        private clsConnections.ORACLEDBConnection _ORACLECONNECTION { get; set; }
        private clsConnections.SQLDBConnections _SQLCONNECTION { get; set; }
        private clsExcel.ExcelConnection _EXCELCONNECTION { get; set; }
        private clsConnections.SQLDBConnections _SQLDBConnectionClass { get; set; }
        private clsConnections.ORACLEDBConnection _ORACLEDBConnectionClass { get; set; }
        private clsExcel.ExcelConnection _ExcelConnectionClass { get; set; }
        /// <summary>
        /// ORACLE_CONNECTIONSLIST reads and writes this list. It does not use
        /// _ORACLE_CONNECTIONSLIST on the next line.
        /// </summary>
        private List<clsConnections.ORACLEDBConnection> _ORACLECONNECTIONSLIST { get; set; }
        private List<clsConnections.ORACLEDBConnection> _ORACLE_CONNECTIONSLIST { get; set; }
        private List<clsConnections.SQLDBConnections> _SQLCONNECTIONSLIST { get; set; }
        private List<clsExcel.ExcelConnection> _EXCELCONNECTIONSLIST { get; set; }
        #endregion

        #region "Public Class Variables"
        public clsConnections.ORACLEDBConnection ORACLE_CONNECTION
        {
            get { return _ORACLECONNECTION; }
            set { _ORACLECONNECTION = value; }
        }
       
        public clsConnections.SQLDBConnections SQL_CONNECTION
        {
            get { return _SQLCONNECTION; }
            set { _SQLCONNECTION = value; }
        }

        public clsExcel.ExcelConnection EXCEL_CONNECTION
        {
            get { return _EXCELCONNECTION; }
            set { _EXCELCONNECTION = value; }
        }
        public clsConnections.SQLDBConnections SQLDBConnectionClass
        {
            get { return _SQLDBConnectionClass; }
            set { _SQLDBConnectionClass = value; }
        }
        public clsConnections.ORACLEDBConnection ORACLEDBConnectionClass
        {
            get { return _ORACLEDBConnectionClass; }
            set { _ORACLEDBConnectionClass = value; }
        }
        public clsExcel.ExcelConnection ExcelConnectionClass
        {
            get { return _ExcelConnectionClass; }
            set { _ExcelConnectionClass = value; }
        }
        public List<clsConnections.SQLDBConnections> SQL_CONNECTIONSLIST
        {
            get { return _SQLCONNECTIONSLIST; }
            set { _SQLCONNECTIONSLIST = value; }
        }
        /// <summary>
        /// Backed by _ORACLECONNECTIONSLIST. Callers index into it with a connection index, so an
        /// entry's position has to stay stable while that index is in use.
        /// </summary>
        public List<clsConnections.ORACLEDBConnection> ORACLE_CONNECTIONSLIST
        {
            get { return _ORACLECONNECTIONSLIST; }
            set { _ORACLECONNECTIONSLIST = value; }
        }
        public List<clsExcel.ExcelConnection> EXCEL_CONNECTIONSLIST
        {
            get { return _EXCELCONNECTIONSLIST; }
            set { _EXCELCONNECTIONSLIST = value; }
        }
        #endregion

        #region Public Class Functions and Procedures

        /// <summary>
        /// Public Constructor Class to initialize back-end connection providers
        /// </summary>
        public clsConnectionInitializer()
        {
            // Running this here means no property is null until a caller sets one to null.
            InitializeConnections();
        }
      
        /// <summary>
        /// Procedure to initialize back-end connection providers
        /// </summary>
        public void InitializeConnections()
        {
            // Every field gets a new instance, so a second call discards any connections and list
            // entries set up before it.
            _ORACLECONNECTION = new clsConnections.ORACLEDBConnection();
            _ORACLEDBConnectionClass = new clsConnections.ORACLEDBConnection();
            _ORACLECONNECTIONSLIST = new List<clsConnections.ORACLEDBConnection>();
            _ORACLE_CONNECTIONSLIST = new List<clsConnections.ORACLEDBConnection>();
            
            _SQLCONNECTION = new clsConnections.SQLDBConnections();
            _EXCELCONNECTION = new clsExcel.ExcelConnection();
            _SQLDBConnectionClass = new clsConnections.SQLDBConnections();
            _ExcelConnectionClass = new clsExcel.ExcelConnection();
            _SQLCONNECTIONSLIST = new List<clsConnections.SQLDBConnections>();
            _EXCELCONNECTIONSLIST = new List<clsExcel.ExcelConnection>();
            _SQLCONNECTIONSLIST = new List<clsConnections.SQLDBConnections>();
            _EXCELCONNECTIONSLIST = new List<clsExcel.ExcelConnection>();
        }
        #endregion
    }
    #endregion
}
