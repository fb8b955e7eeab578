/*
 * Starts the Windows Forms program. It sets visual styles, builds the licence object with its
 * files under the user's application-data folder and shows the registration dialog, and it stops
 * if the licence comes back expired or unknown. Otherwise it fills clsGlobal's shared state (file
 * paths, configuration, and the saved SQL Server, Oracle and Excel connections) before the main
 * window opens. InitialiseProgramState and CreateLicenseInfo take the folder as a parameter
 * instead of reading the field themselves.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SoftwareProtection;
using VellaTro.ControlClass;

namespace VellaTro
{
    static class Program
    {
        /// <summary>
        /// The program's folder in the user's application data.
        /// </summary>
        private static readonly string ApplicationDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VellaTro");

        /// <summary>
        /// The key the licence, free-edition and trial files are encrypted with.
        /// </summary>
        private static readonly byte[] _LicenseFileKey = { 0x05, 0x13, 0x79, 0x0B, 0x50, 0x6C, 0x2D, 0x70, 0x43, 0x17, 0x6D, 0x02, 0x49, 0x3A, 0x6F, 0x44, 0x70, 0x10, 0x34, 0x31, 0x32, 0x3E, 0x17, 0x30 };

        /// <summary>
        /// The support contact and the free and trial edition markers.
        /// </summary>
        internal static readonly SupportInfo SupportInfo = new SupportInfo
        {
            CompanyName = "VellaTro Technologies",
            ContactNumber = string.Empty,
            EmailAddress = string.Empty,
            WebAddress = string.Empty,
            FreeEditionKey = "VellaTro Back End Free Edition",
            TrialEditionKey = "VellaTro Back End Trial Edition"
        };

        /// <summary>
        /// Visual styles, then the licence gate, then the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window or control is created, or Windows Forms throws an
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);

            LicenseInfo licenseInfo = CreateLicenseInfo(ApplicationDataPath);
            licenseInfo.ShowRegistrationDialog();
            // Every other licence type goes on to the main window.
            if (licenseInfo.LicenseType == LicenseType.Expired || licenseInfo.LicenseType == LicenseType.UnKnown)
                return;

            InitialiseProgramState(licenseInfo, ApplicationDataPath);
            Application.Run(new frmMain());
        }

        /// <summary>
        /// Assigns clsGlobal's program state: the licence, the program's files in the given folder,
        /// the configuration, the saved connections and the login dialog.
        /// </summary>
        internal static void InitialiseProgramState(LicenseInfo licenseInfo, string folder)
        {
            clsGlobal.LicenseInfo = licenseInfo;
            clsGlobal.ApplicationDataPath = folder;
            clsGlobal.SQL_FileName = Path.Combine(folder, "SQLConnections.xml");
            clsGlobal.ORACLE_FileName = Path.Combine(folder, "ORACLEConnections.xml");
            clsGlobal.EXCEL_FileName = Path.Combine(folder, "EXCELConnections.xml");
            clsGlobal.MappedDataTypeFileName = Path.Combine(folder, "MappedDataTypes.xml");
            // The default mapping is written only when the file is missing, so an existing mapping
            // file is left as it is.
            if (!File.Exists(clsGlobal.MappedDataTypeFileName))
                clsTypeConverter.SaveDefaultDataTypeMapping(clsGlobal.MappedDataTypeFileName);

            clsGlobal.Configuration = new SystemConfiguration();
            // The configuration is created first when it is missing, so ReadConfiguration always
            // has something to read.
            if (!clsGlobal.Configuration.IsConfigurationCreated())
                clsGlobal.Configuration.CreateConfiguration();
            clsGlobal.Configuration.ReadConfiguration();

            clsGlobal._clsConnectionInitializer = new clsConnectionInitializer();
            foreach (DataRow row in ReadConnectionFile(clsGlobal.SQLConnectionsDataSet, clsGlobal.SQL_FileName))
            {
                clsConnections.SQLDBConnections connection = new clsConnections.SQLDBConnections();
                // A saved password that was encrypted for another Windows user makes DecryptText
                // throw here. Nothing in this method catches it, so the exception leaves start-up.
                connection.ReadSQLConnections(row);
                clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST.Add(connection);
            }
            foreach (DataRow row in ReadConnectionFile(clsGlobal.ORACLEConnectionsDataSet, clsGlobal.ORACLE_FileName))
            {
                clsConnections.ORACLEDBConnection connection = new clsConnections.ORACLEDBConnection();
                // Enum.Parse throws when the stored connection type or role text is not one of the
                // enum's names.
                connection.ReadORACLEConnections(row);
                clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST.Add(connection);
            }
            foreach (DataRow row in ReadConnectionFile(clsGlobal.EXCELConnectionsDataSet, clsGlobal.EXCEL_FileName))
            {
                clsExcel.ExcelConnection connection = new clsExcel.ExcelConnection();
                connection.ReadExcelConnections(row);
                clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST.Add(connection);
            }
            // The login dialog is created last, after all three connection lists are filled.
            clsGlobal.ConnectionLoginForm = new frmConnection();
        }

        /// <summary>
        /// Reads a saved-connection file into its (shared) DataSet and returns the rows.
        /// </summary>
        private static DataRowCollection ReadConnectionFile(DataSet connections, string fileName)
        {
            // Reset drops the tables and schema of any earlier read, so ReadXml builds the table
            // from the file alone instead of merging into old rows.
            connections.Reset();
            if (File.Exists(fileName))
                connections.ReadXml(fileName);
            // When the file is missing or holds no table, the rows of a new empty table are
            // returned. The caller's loop then runs zero times, and the shared DataSet stays
            // without tables.
            return connections.Tables.Count > 0 ? connections.Tables[0].Rows : new DataTable().Rows;
        }

        /// <summary>
        /// The licence object with its files in the given folder.
        /// </summary>
        internal static LicenseInfo CreateLicenseInfo(string folder)
        {
            // The folder is created when it is missing; if it already exists this does nothing.
            Directory.CreateDirectory(folder);
            LicenseInfo licenseInfo = new LicenseInfo("VellaTro Back End", Path.Combine(folder, "license.lic"), Path.Combine(folder, "software.lic"), SoftwareProtection.Properties.Settings.Default.TrialInfo, SupportInfo);
            // The key is assigned after construction but before Main calls ShowRegistrationDialog.
            licenseInfo.TripleDESKey = _LicenseFileKey;
            return licenseInfo;
        }
    }
}
