/*
 * Checks that saved database connections survive program start-up. The state is initialised in a
 * new temporary folder, and one SQL Server, one Oracle and one Excel connection are saved to the
 * files that clsGlobal names. The state is then initialised again so the files are read back. The
 * test queries the reloaded lists and fills a TreeView through each connection structure, checking
 * the first node's text.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VellaTro;
using VellaTro.ControlClass;
using VellaTro.EntityFrameworkDataLayer;
using Xunit;

// The tests share clsGlobal's program state, environment variables and the registry.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    public class StartupTests
    {
        [Fact]
        public void SavedConnectionsAreReadBackAtStartAndListedInTheExplorer()
        {
            string folder = Path.Combine(Path.GetTempPath(), "start" + Guid.NewGuid().ToString("N"));
            Program.InitialiseProgramState(Program.CreateLicenseInfo(folder), folder);
            // The first initialisation is expected to create the mapped data type file in the
            // given folder.
            Assert.True(File.Exists(clsGlobal.MappedDataTypeFileName));
            // IsSavePassword is set here, which is why the reloaded SQL connection still carries
            // its password below.
            clsGeneral.SaveSQLConnection(new clsConnections.SQLDBConnections { ServerName = "sqlhost", Database = "Sales", IsSQLAuthentication = true, UserName = "sa", Password = "pw", IsSavePassword = true }, clsGlobal.SQL_FileName, false);
            clsGeneral.SaveOracleConnection(new clsConnections.ORACLEDBConnection { ServerName_SID_Value = "orahost/XE", UserName = "scott", Password = "tiger" }, clsGlobal.ORACLE_FileName, false);
            new clsExcel.ExcelConnection { ExcelFilePath = Path.Combine(folder, "book.xlsx"), ExcelFileName = "book.xlsx", ExcelFileDirectory = folder }
                .SaveExcelConnections(ref clsGlobal.EXCELConnectionsDataSet, clsGlobal.EXCEL_FileName);

            // A restart reads the three files again.
            Program.InitialiseProgramState(Program.CreateLicenseInfo(folder), folder);

            clsConnections.SQLDBConnections sql = clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[0];
            Assert.Equal(new[] { "Sales", "sa", "pw" }, new[] { sql.Database, sql.UserName, sql.Password });
            Assert.Equal("scott", clsGeneral.GetORACLEConnection("orahost/XE", "scott").UserName);
            // The Oracle connection was saved without IsSavePassword, so its password is expected
            // back empty while the user name is kept.
            Assert.Equal(string.Empty, clsGeneral.GetORACLEConnection("orahost/XE", "scott").Password);
            TreeView tree = new TreeView();
            // Each populate call passes the same tree and index 0, and only the first node's text
            // is checked after it.
            clsConnectionStructure.SQLConStructure.PopulateConnectionNames(ref tree, 0);
            Assert.Equal("sqlhost", tree.Nodes[0].Text);
            clsConnectionStructure.ORACLEConStructure.PopulateConnectionNames(ref tree, 0);
            Assert.Equal("orahost/XE", tree.Nodes[0].Text);
            clsExcel.ExcelConnectionStructure.PopulateConnectionNames(ref tree, 0);
            // Excel connections are listed by their directory, so the first node reads the folder
            // path rather than the file name.
            Assert.Equal(folder, tree.Nodes[0].Text);
        }
    }
}
