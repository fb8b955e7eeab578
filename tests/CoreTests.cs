/*
 * Tests the helper layer. Covered: SQL text from DataTable rows, filter and sort fragments, type
 * mapping and its XML file, XML export from a data reader, object XML round trips, gzip files,
 * spreadsheet export, encrypted saved connections, and conversion extension methods. xUnit creates
 * a new instance for each test, so each test gets its own temp directory. The constructor creates
 * that directory and Dispose deletes it, keeping files from separate tests apart. Most tests start
 * from People(), a small table whose rows hit the quoting, NULL and date-formatting branches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using VellaTro.ControlClass;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Dispose swallows any delete error, so a failed cleanup never turns a passing test into a
    /// failing one.
    /// </summary>
    public class CoreTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps the directory of each instance separate from the others.
        /// </summary>
        private readonly string _Dir = Path.Combine(Path.GetTempPath(), "CoreTests_" + Guid.NewGuid().ToString("N"));

        public CoreTests() { Directory.CreateDirectory(_Dir); }
        public void Dispose() { try { Directory.Delete(_Dir, true); } catch { } }

        /// <summary>
        /// Row 1 has an apostrophe and a time of day. Row 2 has a NULL name and a date at midnight.
        /// Id is the primary key that UPDATE and DELETE use in their WHERE clauses.
        /// </summary>
        private static DataTable People()
        {
            DataTable dt = new DataTable("People");
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Born", typeof(DateTime));
            dt.PrimaryKey = new[] { dt.Columns["Id"] };
            dt.Rows.Add(1, "O'Neil", new DateTime(2020, 1, 2, 13, 5, 9));
            dt.Rows.Add(2, DBNull.Value, new DateTime(2021, 3, 4));
            return dt;
        }

        // ---- SqlHelperClass: DML script text from rows ----

        [Fact]
        public void SqlHelper_ScriptsInsertUpdateDeleteFromRows()
        {
            SqlHelperClass h = new SqlHelperClass { ConnectionType = clsGlobal.eDBConnectionType.SQL, Delimeter = "GO" };
            string ins = h.GenerateInsertionSQLScriptFromDataTable("dbo.People", People());
            // The apostrophe is doubled. A date with a time is cast from 'yyyy-MM-dd  HH:mm:ss'
            // text, with two spaces between date and time. The "GO" delimiter follows on its own
            // line.
            Assert.Contains("INSERT INTO dbo.People (Id, Name, Born) VALUES (1, 'O''Neil', CAST('2020-01-02  13:05:09' AS datetime))\nGO", ins);
            // A NULL value is left out of both lists unless IncludeAllColumns is set.
            Assert.Contains("INSERT INTO dbo.People (Id, Born) VALUES (2, CAST('2021-03-04' AS datetime))", ins);

            string upd = h.GenerateUpdateSQLScriptFromDataTable("dbo.People", People());
            // UPDATE sets only the non-key columns, and the primary key goes into the WHERE
            // clause.
            Assert.Contains("UPDATE dbo.People SET Name = 'O''Neil', Born = CAST('2020-01-02  13:05:09' AS datetime) WHERE Id = 1", upd);
            string del = h.GenerateDeletionSQLScriptFromDataTable("dbo.People", People());
            // DELETE names only the key column, here for row 2.
            Assert.Contains("DELETE FROM dbo.People WHERE Id = 2", del);
        }

        [Fact]
        public void SqlHelper_OracleDatesBinaryAndUnknownTypes()
        {
            SqlHelperClass h = new SqlHelperClass { ConnectionType = clsGlobal.eDBConnectionType.ORACLE };
            // A date at midnight is written with a date-only mask.
            Assert.Equal("TO_DATE('2021-03-04', 'yyyy-MM-dd')", h.ToSQLString(new DateTime(2021, 3, 4), typeof(DateTime), "D"));
            // A time of day switches to the longer mask. The 123 milliseconds are dropped from the
            // text.
            Assert.Equal("TO_DATE('2024-03-05 13:05:09', 'yyyy-MM-dd  HH24:MI:SS')", h.ToSQLString(new DateTime(2024, 3, 5, 13, 5, 9, 123), typeof(DateTime), "D"));
            // A fraction is written with a point, also where the culture writes a comma.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE writes 1.5 as "1,5", so this culture proves the formatting does not follow the
            // thread culture. The culture is restored in finally.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { Assert.Equal("1.5", h.ToSQLString(1.5m, typeof(decimal), "D")); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            // Binary values become bind parameters when executing, NULL in a script.
            Assert.Equal(":PIC", h.ToSQLString(new byte[] { 1 }, typeof(byte[]), "PIC"));
            // ParameterNames records each bind name it hands out, so the caller can attach the
            // bytes under ":PIC".
            Assert.Equal(new List<string> { "PIC" }, h.ParameterNames);
            h.OutputType = SqlHelperClass.SqlOutputType.GenerateScript;
            Assert.Equal("NULL", h.ToSQLString(new byte[] { 1 }, typeof(byte[]), "PIC"));
            // A type with no mapping throws. Assert.Throws needs that exact Exception type, not a
            // subclass.
            Assert.Throws<Exception>(() => h.ToSQLString(new object(), typeof(object), "X"));
        }

        [Fact]
        public void SqlHelper_DataViewFilterFindsItsOwnRow()
        {
            DataTable dt = People();
            dt.Columns.Add("Level", typeof(byte));
            dt.Columns.Add("Active", typeof(bool));
            dt.Rows[0]["Level"] = (byte)3;
            dt.Rows[0]["Active"] = true;
            // The filter covers every column, including byte, bool, DateTime and the NULL name.
            // Getting exactly this row back from a DataView shows the text is valid in DataView
            // expression syntax.
            string filter = new SqlHelperClass().GenerateFilterClause4DataView(dt.Rows[0], dt.Columns);
            Assert.Same(dt.Rows[0], new DataView(dt, filter, null, DataViewRowState.CurrentRows).Cast<DataRowView>().Single().Row);
        }

        // ---- clsFilter: filter and sort fragments ----

        [Fact]
        public void Filter_BuildsConditionFragmentsAndSortList()
        {
            clsFilter.DataFilterSettings f = new clsFilter.DataFilterSettings();
            // The value is quoted and its apostrophe doubled.
            Assert.Equal(" = 'O''Neil'", f.GetOperatorsSymbolAndData("Equals", "O'Neil", null));
            // Operator names match regardless of case, and a value that is already quoted is kept
            // as it is.
            Assert.Equal(" = 'kept'", f.GetOperatorsSymbolAndData("equals", "'kept'", null));
            Assert.Equal(" NOT LIKE '%a''b%'", f.GetOperatorsSymbolAndData("Not Contain", "a'b", null));
            // Numeric bounds are quoted too.
            Assert.Equal(" BETWEEN '1' AND '9'", f.GetOperatorsSymbolAndData("Between", 1, 9));
            // The list is split at commas and each item is quoted.
            Assert.Equal(" IN ('1','2')", f.GetOperatorsSymbolAndData("In", "1,2", null));

            // "Name DESC" is split into a column and a sort order.
            f.AddSortToList("Name DESC");
            Assert.Equal("DESC", f._DataSortList[0].SortOrder);
            Assert.True(f.IsFilteredORSorted());
            f.ClearFilterSort();
            // ClearFilterSort empties both the filter list and the sort list, so nothing counts as
            // filtered or sorted any more.
            Assert.False(f.IsFilteredORSorted());

            clsFilter.ObjectFilterSettings o = new clsFilter.ObjectFilterSettings();
            // A value that is only spaces counts as missing, so Equals becomes IS NULL.
            Assert.Equal(" IS NULL ", o.GetOperatorsSymbolAndData("Equals", "  "));
            // Unlike the data filter, object filter fragments have no leading space. Start with
            // adds only a trailing %.
            Assert.Equal("LIKE 'x''y%'", o.GetOperatorsSymbolAndData("Start with", "x'y"));
            // Spaces after commas are trimmed, and an item that is already quoted is kept as it
            // is.
            Assert.Equal("IN ('EMP','O''Neil')", o.GetOperatorsSymbolAndData("In", "EMP, 'O''Neil'"));
            // An empty operator gives an empty fragment, whatever the value.
            Assert.Equal(string.Empty, o.GetOperatorsSymbolAndData("", "x"));
        }

        // ---- clsTypeConverter: type mapping and the mapping file ----

        [Fact]
        public void TypeConverter_MapsTypesAndWritesMappingFile()
        {
            // Numeric maps to Decimal.
            Assert.Equal(SqlDbType.Decimal, "SqlDbType.Numeric".ToSqlDbType());
            // An unknown name falls back to VarChar rather than throwing.
            Assert.Equal(SqlDbType.VarChar, "no.such.type".ToSqlDbType());
            Assert.Equal(Oracle.ManagedDataAccess.Client.OracleDbType.Int32, "System.Int32".ConvertTypeToOracleDbType());
            Assert.Equal("NUMBER", Oracle.ManagedDataAccess.Client.OracleDbType.Int64.ConvertOracleDbTypeToORACLEDB());
            // SQL text has two Oracle equivalents, returned in the order CLOB, LONG.
            Assert.Equal(new[] { "CLOB", "LONG" }, clsTypeConverter.getOracleDataTypeEquavalent("text").Select(d => d.DataTypeName));
            // The check matches names regardless of case across the two dialects.
            Assert.True(clsTypeConverter.IsSql_And_Oracle_DataTypeEquivalent("IMAGE", "long raw"));

            string file = Path.Combine(_Dir, "map.xml");
            // The default mapping is written, then read back as a table whose cells are compared
            // as strings.
            clsTypeConverter.SaveDefaultDataTypeMapping(file);
            DataTable map = clsTypeConverter.getDataMapping(file);
            DataRow bigint = map.Select("SQLDataTypes = 'BIGINT'").Single();
            Assert.Equal("NUMBER", bigint["ORACLEDataTypes"]);
            Assert.Equal("19", bigint["ORACLESizeMax"]);
            Assert.Equal("36", map.Select("SQLDataTypes = 'UNIQUEIDENTIFIER'").Single()["ORACLESizeMax"]);
        }

        [Fact]
        public void TypeConverter_KeepsEditedMappingAndReportsUnreadableFile()
        {
            // A missing file gives null rather than an exception.
            Assert.Null(clsTypeConverter.getDataMapping(Path.Combine(_Dir, "missing.xml")));
            string file = Path.Combine(_Dir, "edited.xml");
            // A mapping file that already exists is left as it is. The default does not replace
            // the edited content.
            File.WriteAllText(file, "<DocumentElement><DataTypeMappings><SQLDataTypes>MINE</SQLDataTypes></DataTypeMappings></DocumentElement>");
            clsTypeConverter.SaveDefaultDataTypeMapping(file);
            Assert.Contains("MINE", File.ReadAllText(file));
            Assert.DoesNotContain("BIGINT", File.ReadAllText(file));
        }

        // ---- clsXML.XMLBuilder: rows to XML files ----

        [Fact]
        public void XmlBuilder_WritesRowsOfReaderToFile()
        {
            // InitializeXML must run before Generate.
            clsXML.XMLBuilder b = new clsXML.XMLBuilder { XmlSaveOption = clsImportExportData.Options.eXmlSaveOption.SaveInDirectory };
            b.InitializeXML();
            // The selected "id" differs in case from the column "Id", and "Born" is not selected.
            var info = new clsImportExportData.XMLTableInfo
            {
                _SourceTableName = "dbo.People",
                _ColumnsSelected = new List<string> { "id", "Name" },
                _XMLFormat = new clsXML.XMLFormat()
            };
            string file = Path.Combine(_Dir, "People.xml");
            using (DataTableReader r = People().CreateDataReader())
                b.Generate(r, info, file, 2);

            // With an empty format, the root is "Roots". Each row element takes the table name
            // without its schema, so "dbo.People" gives "People".
            XElement root = XElement.Load(file);
            Assert.Equal("Roots", root.Name.LocalName);
            List<XElement> rows = root.Elements("People").ToList();
            Assert.Equal(2, rows.Count);
            Assert.Equal("O'Neil", rows[0].Element("Name").Value);
            // An unselected column writes no element.
            Assert.Null(rows[0].Element("Born"));
            // XmlData records the file that was written.
            Assert.Equal(file, b.XmlData[0].XMLFile);

            // A layout of one open tag: it holds the rows, which are named after the table.
            info._XMLFormat.XMLElementNodes.Add(new clsXML.XMLElement { LabelText = "Data", XMLType = clsXML.eXMLType.OpenTag });
            // The same builder writes a second file after the format is changed.
            file = Path.Combine(_Dir, "Data.xml");
            using (DataTableReader r = People().CreateDataReader())
                b.Generate(r, info, file, 2);
            root = XElement.Load(file);
            Assert.Equal("Data", root.Name.LocalName);
            Assert.Equal(2, root.Elements("People").Count());
        }

        [Fact]
        public void XmlBuilder_RefusesRowsWithoutSelectedColumns()
        {
            clsXML.XMLBuilder b = new clsXML.XMLBuilder();
            b.InitializeXML();
            var info = new clsImportExportData.XMLTableInfo { _SourceTableName = "T", _ColumnsSelected = new List<string>(), _XMLFormat = new clsXML.XMLFormat() };
            // No selected columns makes Generate throw instead of writing rows with no content.
            using (DataTableReader r = People().CreateDataReader())
                Assert.Throws<Exception>(() => b.Generate(r, info, Path.Combine(_Dir, "T.xml"), 2));
        }

        // ---- object to XML and back ----

        public class Node
        {
            public string Name { get; set; }
            public int Size;
            public DateTime When { get; set; }
            /// <summary>
            /// The list and the dictionary start out empty, so a round trip has something to fill.
            /// </summary>
            public List<Node> Children { get; set; } = new List<Node>();
            public Dictionary<string, double> Values { get; set; } = new Dictionary<string, double>();
            /// <summary>
            /// Parent allows a reference cycle through a single property.
            /// </summary>
            public Node Parent { get; set; }
        }

        /// <summary>
        /// The subclass adds nothing but the attribute, so the plain shape and the graph-enabled
        /// shape can be compared directly.
        /// </summary>
        [CustomXmlSerializationOptions(true, true)]
        public class GraphNode : Node { }

        [Fact]
        public void XmlObject_RoundTripsThroughFileAndString()
        {
            Node n = new Node { Name = "root", Size = 3, When = new DateTime(2020, 5, 6, 7, 8, 9) };
            n.Children.Add(new Node { Name = "child" });
            n.Values["pi"] = 3.5;
            string file = Path.Combine(_Dir, "obj.xml");
            // The public field Size, the DateTime, the nested list and the dictionary all go
            // through the file.
            n.SerializeToXmlFile(file);

            Node back = (Node)file.DeserializeFromXmlFile();
            Assert.Equal("root", back.Name);
            Assert.Equal(3, back.Size);
            Assert.Equal(n.When, back.When);
            Assert.Equal("child", back.Children.Single().Name);
            Assert.Equal(3.5, back.Values["pi"]);
            // Text of only spaces and a CR LF come back as they went in.
            new Node { Name = "   ", Children = { new Node { Name = "\r\n" } } }.SerializeToXmlFile(file);
            Node ws = (Node)file.DeserializeFromXmlFile();
            Assert.Equal("   ", ws.Name);
            Assert.Equal("\r\n", ws.Children[0].Name);

            // A self reference needs graph serialization, which the attribute turns on.
            GraphNode g = new GraphNode { Name = "g" };
            g.Children.Add(g);
            // The round trip goes through a string this time instead of a file.
            GraphNode gBack = (GraphNode)g.SerializeToXmlString().DeserializeFromXmlString();
            // Assert.Same proves the reference comes back as the same object, not as a second
            // copy.
            Assert.Same(gBack, gBack.Children[0]);
            Node loop = new Node();
            loop.Parent = loop;
            // Without the attribute, the cycle through Parent throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => loop.SerializeToXmlString());
            // A newer document than the reader knows is refused.
            Assert.Throws<NotSupportedException>(() => n.SerializeToXmlString(ver: 2).DeserializeFromXmlString(1));
        }

        // ---- GZip ----

        [Fact]
        public void GZip_CompressesAndRestoresFile()
        {
            string src = Path.Combine(_Dir, "a.txt"), gz = src + ".gz", back = Path.Combine(_Dir, "b.txt");
            // Five hundred repeats of the same text give a file that must come out smaller after
            // compression.
            string text = string.Concat(Enumerable.Repeat("VellaTro gzip ", 500));
            File.WriteAllText(src, text);
            // The third argument true removes the source after zipping, which is checked on the
            // next lines.
            GZip zip = new GZip(src, gz, true, GZip.Action.Zip);
            Assert.True(zip._Success);
            Assert.False(File.Exists(src));
            Assert.True(new FileInfo(gz).Length < text.Length);
            // With false, the .gz file is kept and restored to a new file.
            Assert.True(new GZip(gz, back, false, GZip.Action.UnZip)._Success);
            Assert.Equal(text, File.ReadAllText(back));

            File.WriteAllText(src, "not gzip data");
            // Data that is not gzip makes DecompressFile return false rather than throw.
            Assert.False(new GZip { SourceFileName = src, DestinationFileName = back }.DecompressFile());
        }

        // ---- clsExcel.Export: DataTable to a workbook ----

        [Fact]
        public void Excel_ExportsBatchesOneBelowAnotherToSavedWorkbook()
        {
            DataTable dt = People();
            clsExcel.Export e = new clsExcel.Export { SheetName = "Sheet1" };
            e.ExcelColumnList.Add(new clsExcel.ExcelColumns { ColumName = "Id" });
            e.ExcelColumnList.Add(new clsExcel.ExcelColumns { ColumName = "Name" });
            e.InitialiseExcel();
            // Both calls export the same two rows. The second batch goes below the first, and the
            // header appears once.
            e.ExportDataToExcelAfterInit(dt, clsExcel.ExportStyle.RowWise);
            e.ExportDataToExcelAfterInit(dt, clsExcel.ExportStyle.RowWise);
            e.FileName = Path.Combine(_Dir, "people.xls");
            e.SaveExcelSheet = true;
            e.SaveWorkBookAndFinalizeExcel();

            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            // The saved file is read as XML in the spreadsheet namespace.
            List<List<string>> rows = XDocument.Load(e.FileName).Descendants(ss + "Row")
                .Select(r => r.Elements(ss + "Cell").Select(c => c.Value).ToList()).ToList();
            Assert.Equal(new[] { "Id", "Name" }, rows[0]);
            Assert.Equal(new[] { "1", "O'Neil" }, rows[1]);
            // Only the first cell of row 2 is checked, because its Name is NULL.
            Assert.Equal("2", rows[2][0]);
            Assert.Equal(new[] { "1", "O'Neil" }, rows[3]);
            // One header row plus two batches of two rows gives 5 rows.
            Assert.Equal(5, rows.Count);
        }

        [Fact]
        public void Excel2_EachWorkbookGetsItsOwnSheetsAndAppendedRowsGoBelowTheRest()
        {
            // The reader is created through a non-public constructor that wraps a DataTableReader,
            // so the rows come from People().
            Func<DataTable, Oracle.ManagedDataAccess.Client.OracleDataReader> reader = dt => (Oracle.ManagedDataAccess.Client.OracleDataReader)Activator.CreateInstance(
                typeof(Oracle.ManagedDataAccess.Client.OracleDataReader), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { dt.CreateDataReader() }, null);
            clsExcel.Export2 e = new clsExcel.Export2();
            e.CreateNewWorkSheets(Path.Combine(_Dir, "a.xls"), "Source");
            // Header in row 1 and two data rows, so A3 holds Id 2.
            e.ExportDataColumnAndAllRows2Excel("Source", reader(People()), 2);
            Oracle.ManagedDataAccess.Client.OracleDataReader one = reader(People());
            one.Read();
            // A single appended row goes below the existing rows, at row 4.
            e.ExportDataRow2Excel("Source", one, People());
            // The next table pair's workbook has sheets of the same names.
            e.CreateNewWorkSheets(Path.Combine(_Dir, "b.xls"), "Source");
            e.ExportDataColumn2Excel("Source", People());

            // The private workbook list is read so each workbook's sheet can be checked on its
            // own.
            var books = DataViewListTests.Field<List<clsExcel.ExcelWorkBook>>(e, "_ExcelWorkBooks");
            Func<int, string, object> cell = (book, at) => books[book].excelSheets[0].worksheet.get_Range(at, Type.Missing).Value;
            Assert.Equal(2, cell(0, "A3"));
            Assert.Equal("O'Neil", cell(0, "B4"));
            // The second workbook starts its own header at A1, even though its sheet has the same
            // name.
            Assert.Equal("Id", cell(1, "A1"));
        }

        // ---- clsConnections / clsGeneral: saved connections ----

        [Fact]
        public void Connections_KeepPasswordsEncryptedAndOnlyWhenSaved()
        {
            // The global initializer is set before any connection object is built.
            clsGlobal._clsConnectionInitializer = new clsConnectionInitializer();
            var sql = new VellaTro.EntityFrameworkDataLayer.clsConnections.SQLDBConnections
            { ServerName = "srv", Database = "db", IsSQLAuthentication = true, UserName = "sa", Password = "p;w", IsSavePassword = true };
            string file = Path.Combine(_Dir, "sql.xml");
            clsGeneral.SaveSQLConnection(sql, file, false);
            Assert.DoesNotContain("p;w", File.ReadAllText(file));
            // Decrypting and parsing the stored string gives back the exact password.
            Assert.Equal("p;w", new System.Data.SqlClient.SqlConnectionStringBuilder(sql.DecryptData(sql.ConnectionString)).Password);

            var ora = new VellaTro.EntityFrameworkDataLayer.clsConnections.ORACLEDBConnection
            {
                OracleConnectionType = VellaTro.EntityFrameworkDataLayer.clsConnections.ORACLEDBConnection.eOracleConnectionType.TNSAlias,
                ConnectIdentifier = "ORCL", UserName = "scott", Password = "tiger"
            };
            // Without a saved password the stored string has none.
            Assert.DoesNotContain("tiger", ora.DecryptData(ora.ConnectionString));
            Assert.Contains("tiger", ora.GetConnectionString());
        }

        [Fact]
        public void General_ConversionsAndNameSplitting()
        {
            // DBNull becomes 0.
            Assert.Equal(0, DBNull.Value.ToInteger());
            // "12.0" becomes 12.
            Assert.Equal(12, "12.0".ToInteger());
            Assert.Equal(string.Empty, ((object)null).ToStringNew());
            Assert.True("YES".ToBoolean());
            Assert.False("maybe".ToBoolean());
            Assert.Equal("Orders", "dbo.Orders".ToObjectNameNoSchema());
            Assert.Equal("dbo", clsGeneral.ToSchemafrmObjectSchema("dbo.Orders"));
            Assert.Equal(string.Empty, clsGeneral.ToSchemafrmObjectSchema("Orders"));
            // Separator lines match regardless of case, and empty chunks are dropped.
            Assert.Equal(new[] { "select 1", "select 2" }, clsGeneral.SplitSqlStatements("select 1\r\ngo\r\n\r\nGO\r\nselect 2", "GO", true));
            Assert.Equal("Materialized View", clsGeneral.getObjectTypeName(clsGlobal.eObjectType.Materialized_Views));
        }
    }
}
