/*
 * Holds process-wide state in one static class: enumerations for database object kinds, server
 * versions, statement kinds and import or export kinds, plus connection data sets, file names,
 * filter settings and configuration references. It has no logic of its own. Every member is public
 * and static, so any assignment is seen by all code in the process for its whole lifetime.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace VellaTro.ControlClass
{
    public static class clsGlobal
    {
        /// <summary>
        /// Unknown is the first member and so has the value 0, which makes it the value of any
        /// eObjectType field that was never assigned.
        /// </summary>
        public enum eObjectType
        {
            Unknown,
            Tables,
            Views,
            Procedures,
            Functions,
            Columns,
            Keys,
            Constraints,
            Triggers,
            Indexes,
            Parameters,
            Users,
            Roles,
            Schemas,
            Packages,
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
            Assemblies,
            Statistics,
            Assymetric_keys,
            Certificates,
            Symetric_keys,
            Database_Audit_Specifications,
            Other_Users,
            Database
        }

        /// <summary>
        /// Members get increasing values in declaration order, so relational comparisons between
        /// versions follow the listed order, with Unknown lowest.
        /// </summary>
        public enum eORACLEServerVersions
        {
            Unknown,	
            ORALowerThan9i,
            ORA9i,
            ORA10g,
            ORA11g,
            ORA12c,
            ORAHigherThan12c
        }

        /// <summary>
        /// As with the Oracle versions, values rise in the listed order, so a version can be tested
        /// with comparisons such as &gt;= SQL2005.
        /// </summary>
        public enum eSQLServerVersions
        {
            Unknown,
            SQLLowerThan7dot0,
            SQL7dot0,
            SQL2000,
            SQL2005,
            SQL2008,
            SQL2008R2,
            SQL2012,
            SQLHigherThan2012
        }

        public enum eSQLStatementType
        {
            TABLE,
            QUERY,
            EXCELDATA,
            INSERT
        }

        public static string DefaultPassword = "0000000000";

        public enum eImportExportType
        { Export, Import }

        public enum eExportType
        {
            Database,
            Excel,
            Xml
        }

        /// <summary>
        /// The three data sets are created once, when the class is first used, so they are never
        /// null unless something reassigns them.
        /// </summary>
        public static DataSet ORACLEConnectionsDataSet = new DataSet("ORACLEConnections");
        public static DataSet SQLConnectionsDataSet = new DataSet("SQLConnections");
        public static DataSet EXCELConnectionsDataSet = new DataSet("EXCELConnections");

        public enum eDBConnectionType
        { SQL, ORACLE }

        /// <summary>
        /// Until assigned, this holds SQL, the first member of eDBConnectionType.
        /// </summary>
        public static eDBConnectionType DBConnection{ get; set; }

        public static string SQL_FileName { get; set; }
        public static string ORACLE_FileName { get; set; }
        public static string EXCEL_FileName { get; set; }


        public static Form ConnectionLoginForm { get; set; }
        public static bool IsOracleInstalled { get; set; }
        public static int QueryNumberCount = 1;

        public static string MappedDataTypeFileName{get;set;} 

        public static SoftwareProtection.LicenseInfo LicenseInfo;
        /// <summary>
        /// Starts as an empty list, while SelectedObjectFilterSettings starts as null until
        /// something sets it.
        /// </summary>
        public static List<clsFilter.ObjectFilterSettings> ObjectFilterList = new List<clsFilter.ObjectFilterSettings>();
        public static clsFilter.ObjectFilterSettings SelectedObjectFilterSettings { get; set; }

        public static string ApplicationDataPath { get; set; }

        /// <summary>
        /// Like LicenseInfo, these reference fields are null until assigned.
        /// </summary>
        public static clsConnectionInitializer _clsConnectionInitializer;
        public static SystemConfiguration Configuration;


    }
}
