/*
 * Drives the data-view Windows Forms screens from xUnit tests by reading and setting their private
 * fields through reflection. Each test instance gets its own temporary folder, created in the
 * constructor and deleted in Dispose, for workbooks, spool files and scripts. Click presses a
 * private button while a 50 ms timer closes modal forms, so a dialog raised by the handler cannot
 * block the test. The tests cover export to a SpreadsheetML workbook, the page-list check,
 * spooling rows to compressed files and reading them back through a page cache, and script
 * generation from grid rows mapped onto a target table schema that the test fills in itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using DataViewList.Classes;
using VellaTro.ControlClass;
using VellaTro.DataViewList.Classes;
using VellaTro.DataViewList.GUI.Forms;
using VellaTro.EntityFrameworkDataLayer;
using Xunit;

namespace BackEnd.Tests
{
    public class DataViewListTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives the Guid as 32 hex digits with no hyphens. xUnit builds a new
        /// instance for every test, so each test gets a separate folder.
        /// </summary>
        private readonly string _Dir = Path.Combine(Path.GetTempPath(), "dvl" + Guid.NewGuid().ToString("N"));

        public DataViewListTests() { Directory.CreateDirectory(_Dir); }

        public void Dispose() { Directory.Delete(_Dir, true); }

        internal static T Field<T>(object form, string name)
        {
            // GetField only sees non-public instance fields declared on the runtime type. A wrong
            // name gives null, and GetValue then throws; a field of another type makes the cast
            // throw.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Clicks the button; message boxes it opens are closed by a UI timer, as a user would.
        /// </summary>
        internal static void Click(object form, string button)
        {
            // This is the Windows Forms timer, so Tick runs on the UI message loop. That loop
            // keeps pumping while a modal dialog is open, so Tick still fires while PerformClick
            // is waiting. The using block disposes the timer, and ends its ticks, once the click
            // returns.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot first, because closing a form changes OpenForms.
                    // Only forms with Modal set are closed; the screen under test was opened with
                    // Show, so it stays open.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close();
                };
                timer.Start();
                // PerformClick runs the Click handlers synchronously, so the asserts after Click
                // see the state left by the handler.
                Field<Button>(form, button).PerformClick();
            }
        }

        /// <summary>
        /// The second row's name contains an apostrophe, so the generated SQL must double it, as in
        /// 'O''Brien'. AGE has no column in the target table used below.
        /// </summary>
        private static DataTable People()
        {
            DataTable dt = new DataTable("PEOPLE");
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("NAME", typeof(string));
            dt.Columns.Add("AGE", typeof(int));
            dt.Rows.Add(1, "Ann", 30);
            dt.Rows.Add(2, "O'Brien", 41);
            return dt;
        }

        /// <summary>
        /// Rows of the first sheet of a saved SpreadsheetML workbook, as text.
        /// </summary>
        private static List<string[]> ReadSheet(string file)
        {
            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            // Each Row becomes an array of its Cell Data texts, in order. A cell with no Data
            // element gives null, because the explicit string cast of a null XElement is null.
            return XDocument.Load(file).Descendants(ss + "Worksheet").First().Descendants(ss + "Row")
                .Select(r => r.Elements(ss + "Cell").Select(c => (string)c.Element(ss + "Data")).ToArray()).ToList();
        }

        [Fact]
        public void ExportWritesTheChosenAndRenamedColumnsToTheWorkbook()
        {
            string file = Path.Combine(_Dir, "out.xml");
            ExportData form = new ExportData { _DataSource = People(), _SQLStatementType = clsGlobal.eSQLStatementType.EXCELDATA };
            form.Show();
            // The grid lists the source columns in table order: row 0 is ID, row 1 is NAME and row
            // 2 is AGE. Cell 1 holds the exported header and cell 2 the include flag as text, here
            // "False" for AGE.
            DataGridView columns = Field<DataGridView>(form, "dgvColumnNames");
            columns.Rows[1].Cells[1].Value = "FULL NAME";
            columns.Rows[2].Cells[2].Value = false.ToString();
            Field<TextBox>(form, "txtFileName").Text = file;

            Click(form, "btnExport");
            form.Close();

            List<string[]> rows = ReadSheet(file);
            // The NAME header comes out renamed and AGE is left out. Three rows means one header
            // row and two data rows.
            Assert.Equal(new[] { "ID", "FULL NAME" }, rows[0]);
            Assert.Equal(new[] { "1", "Ann" }, rows[1]);
            Assert.Equal(new[] { "2", "O'Brien" }, rows[2]);
            Assert.Equal(3, rows.Count);
        }

        [Fact]
        public void PageListIsCheckedBeforeItIsReadAndEachRangeIsOneBatch()
        {
            // The data source names no reachable server. Five batches of ten records are set up,
            // so the page list can be checked before any connection is tried.
            ExportData form = new ExportData { _ConnectionType = clsGlobal.eDBConnectionType.ORACLE, _ConnectionString = "Data Source=nowhere", _TableQuery = "T", _AllowPagination = true, _NoOfBatches = 5, _MaximumRecordsPerPage = 10 };
            form.Show();
            // Choosing pages while the page box is empty must stop the export with an error before
            // anything is read.
            Field<RadioButton>(form, "rdbPages").Checked = true;
            Click(form, "btnExport");
            Assert.Contains("Error: Selected Data Page is empty.", Field<RichTextBox>(form, "rtbError").Text);

            // The list "1, 3, 4-5" counts as three batches, "1", "3" and "4-5", not four pages, as
            // the label checked below shows.
            Field<TextBox>(form, "txtPages").Text = "1, 3, 4-5";
            Click(form, "btnExport");
            form.Close();

            // The pages were accepted; the export then stops at the client's refusal, as no server is here.
            Assert.Equal("3", Field<Label>(form, "lblNoOfBatches").Text);
            Assert.Contains("Error: No Oracle server is reachable (data source 'nowhere')", Field<RichTextBox>(form, "rtbError").Text);
        }

        /// <summary>
        /// Spools the rows to compressed files as the grid does, one file per MAX_RECORDS_ON_PAGE rows.
        /// </summary>
        private XMLDataTable.XmlData Spool(IEnumerable<object[]> rows)
        {
            // Clone copies the PEOPLE columns but no rows, so the spool table has the same schema
            // as the grid.
            XMLDataTable.XmlData spool = new XMLDataTable.XmlData { XmlDataTable = People().Clone(), XmlFileFolder = Path.Combine(_Dir, "spool") };
            Directory.CreateDirectory(spool.XmlFileFolder);
            foreach (object[] values in rows)
            {
                DataRow row = spool.XmlDataTable.NewRow();
                row.ItemArray = values;
                spool.AddDataRow(row);
                spool.XmlTotalRecords++;
                // This is called after every row so that a file is written whenever a page's worth
                // of rows has built up.
                spool.FinaliseDataToXmlFile();
            }
            // The call with true writes out the last, partly filled batch; with only two rows, it
            // is the only file written.
            spool.FinaliseDataToXmlFile(true);
            return spool;
        }

        [Fact]
        public void XmlSpoolRoundTripsRowsAndDisposeDeletesItsFiles()
        {
            XMLDataTable.XmlData spool = Spool(People().Rows.Cast<DataRow>().Select(r => r.ItemArray));

            // Single also asserts that the two rows produced exactly one file.
            string file = spool.XmlFileNames.Single();
            DataTable back = spool.GetDataFromXML(file);
            // The expected values are typed ints, so reading the file back restores the column
            // types, not just their text.
            Assert.Equal(new object[] { 2, "O'Brien", 41 }, back.Rows[1].ItemArray);
            Assert.Equal(2, back.Rows.Count);

            spool.Dispose();
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void XmlPagesReturnTheRowsTheyNameFromTheFileHoldingThem()
        {
            // Column 0 holds each row's own index. Here file 0 holds rows 0 to 9999 and file 1
            // holds rows 10000 to 10249.
            XMLDataTable.XmlData spool = Spool(Enumerable.Range(0, 10250).Select(i => new object[] { i, "n", 0 }));
            // The cache is built over the spool's files with a page size of 100 rows.
            XMLDataTable.CacheDataFromXML cache = new XMLDataTable.CacheDataFromXML(new XMLDataTable.XMLDataRetriever(spool), 100);

            // File 0 is loaded first; then rows of file 1, one page twice over, and back to file 0.
            foreach (int row in new[] { 10000, 10150, 10249, 250 })
            {
                // RetrieveElement returns column 0 as text, which equals the row index only if the
                // right file and offset were used.
                Assert.Equal(row.ToString(), cache.RetrieveElement(row, 0));
            }
            spool.Dispose();
        }

        /// <summary>
        /// Opens the generate-script screen on grid rows, with a saved Oracle connection
        /// whose target table TGT (key ID) is put where the server's answer would go.
        /// </summary>
        private static TransferDataScriptGen OpenScriptGen(out Form owner)
        {
            // These static globals are replaced for each call. xUnit runs the tests of one class
            // one at a time, so the two tests here do not race on them.
            clsGlobal.Configuration = new SystemConfiguration();
            clsGlobal._clsConnectionInitializer = new clsConnectionInitializer();
            clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST.Add(new clsConnections.ORACLEDBConnection { ServerName_SID_Value = "nowhere/XE", UserName = "HR" });

            owner = new Form();
            // With AllowUserToAddRows off, the grid holds just the two data rows and no empty
            // new-row line to script.
            DataGridView grid = new DataGridView { DataSource = People(), AllowUserToAddRows = false };
            owner.Controls.Add(grid);
            // The owner form is shown so that the grid is created and binds its rows before the
            // script screen reads them.
            owner.Show();

            TransferDataScriptGen form = new TransferDataScriptGen
            {
                dataGridView = grid, ExecutionType = TransferDataScriptGen.eExecutionType.GenerateScript, TableType = TransferDataScriptGen.eTableType.Actual_Table,
                TableName = "HR.PEOPLE", ConnectionIndex = 0, ConnectionType = clsGlobal.eDBConnectionType.ORACLE, ViewType = TransferDataScriptGen.eViewType.Page
            };
            form.Show();

            VellaTro.Components.MultiColumnComboBox table = Field<VellaTro.Components.MultiColumnComboBox>(form, "cboTableName");
            // The table's Schema value matches the saved connection's server value, and TGT
            // becomes the selected target table.
            table.DataSource = new List<SchemaTableItem> { new SchemaTableItem("nowhere/XE", "TGT") };
            table.DisplayMember = "TableName";
            table.ValueMember = "Schema";
            table.SelectedIndex = 0;

            // The target schema is filled in here in place of a server query. It has ID and NAME,
            // with ID as the primary key, so ID is what goes into WHERE clauses and AGE has no
            // target.
            DataTable schema = Field<DataRetriever>(form, "retriever").TableSchema;
            schema.Columns.Add("ID", typeof(int));
            schema.Columns.Add("NAME", typeof(string));
            schema.PrimaryKey = new[] { schema.Columns["ID"] };
            DataGridView mapping = Field<DataGridView>(form, "dgvTransferDataColumns");
            ((DataGridViewComboBoxColumn)mapping.Columns["colTargetColumns"]).Items.AddRange("ID", "NAME");
            return form;
        }

        [Fact]
        public void GeneratedScriptsFromGridRowsUseTheKeyColumnsInWhere()
        {
            TransferDataScriptGen form = OpenScriptGen(out Form owner);
            General.TableQueryRecordsConfig config = Field<General.TableQueryRecordsConfig>(form, "_TableQueryConfiguration");
            config.OutputScript = General.TableQueryRecordsConfig.eOutputScript.ScriptToFile;
            Dictionary<string, string> scripts = new Dictionary<string, string>();

            foreach (string statement in new[] { "INSERT", "UPDATE", "DELETE" })
            {
                config.OutputScriptFileName = Path.Combine(_Dir, statement + ".sql");
                Field<ComboBox>(form, "cboStatementType").SelectedItem = statement + " STATEMENT";
                // Auto-mapping by column names pairs ID and NAME with the same-named target
                // columns.
                Field<ToolStripMenuItem>(form, "tsmAutoMapByColumnsOnly").PerformClick();
                Click(form, "btnGenerateScript");
                // Runs of whitespace are collapsed to one space so the asserts do not depend on
                // line breaks or indentation.
                scripts[statement] = Regex.Replace(File.ReadAllText(config.OutputScriptFileName), @"\s+", " ");
            }
            form.Close();
            owner.Close();

            Assert.StartsWith("----INSERT SCRIPTS FOR [TGT]", scripts["INSERT"]);
            Assert.Contains("INSERT INTO TGT (ID, NAME) VALUES (2, 'O''Brien')", scripts["INSERT"]);
            Assert.DoesNotContain("AGE", scripts["INSERT"]);
            // The key column ID appears only in the WHERE clause, and the non-key NAME goes into
            // SET.
            Assert.Contains("UPDATE TGT SET NAME = 'Ann' WHERE ID = 1", scripts["UPDATE"]);
            Assert.Contains("DELETE FROM TGT WHERE ID = 2", scripts["DELETE"]);
        }

        [Fact]
        public void ScriptValuesGoToTheTargetColumnsTheyAreMappedTo()
        {
            TransferDataScriptGen form = OpenScriptGen(out Form owner);
            General.TableQueryRecordsConfig config = Field<General.TableQueryRecordsConfig>(form, "_TableQueryConfiguration");
            config.OutputScript = General.TableQueryRecordsConfig.eOutputScript.ScriptToFile;
            config.OutputScriptFileName = Path.Combine(_Dir, "UPDATE.sql");
            // Putting NAME first makes the target's column order differ from the grid's, so a
            // value placed by position would land in the wrong column.
            Field<DataRetriever>(form, "retriever").TableSchema.Columns["NAME"].SetOrdinal(0);
            Field<ComboBox>(form, "cboStatementType").SelectedItem = "UPDATE STATEMENT";
            Field<ToolStripMenuItem>(form, "tsmAutoMapByColumnsOnly").PerformClick();

            // The leading empty target item, as the grid stores it, unmaps the AGE row.
            DataGridView mapping = Field<DataGridView>(form, "dgvTransferDataColumns");
            // Row 2 of the mapping grid is AGE.
            mapping.Rows[2].Cells["colTargetColumns"].Value = DBNull.Value;
            // Setting a cell's Value in code does not raise CellEndEdit, so the handler is invoked
            // directly with the same column and row.
            typeof(TransferDataScriptGen).GetMethod("dgExcelColumns_CellEndEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { mapping, new DataGridViewCellEventArgs(3, 2) });
            Click(form, "btnGenerateScript");
            form.Close();
            owner.Close();

            Assert.Contains("UPDATE TGT SET NAME = 'O''Brien' WHERE ID = 2", Regex.Replace(File.ReadAllText(config.OutputScriptFileName), @"\s+", " "));
        }
    }
}
