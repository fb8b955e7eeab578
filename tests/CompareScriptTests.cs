/*
 * Tests that index option text, CREATE TABLE text, script text for chosen objects and compare
 * results are built from objects held in memory, with no server needed. Other tests take the paths
 * that open a connection: the index run, script execution, the line-by-line run, the table-data
 * compare and the all-objects compare. Each of these points at a host name written in its
 * connection string and expects a progress message that names it, plus a CompletedWithErrors
 * status. Handlers are attached before the Perform or DatabaseComparison call, because the
 * completed event's arguments are only caught in a local variable by that handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VellaTro;
using VellaTro.ControlClass;
using VellaTro.EntityFrameworkDataLayer;
using Xunit;
using Opt = VellaTro.ControlClass.clsIndexManagement.TableInfo.TableIndexDetails.RebuildSETOption;
using ONOFF = VellaTro.ControlClass.clsIndexManagement.TableInfo.TableIndexDetails.ONOFF;
using GSO = VellaTro.ControlClass.clsGenerateScript.GenerateScriptObject;
using Col = VellaTro.ControlClass.clsImportExportData.TableInfo.TableColumn;

namespace BackEnd.Tests
{
    /// <summary>
    /// Server-less jobs of index management, transfer (CREATE TABLE text), script generation of
    /// selected objects and the compare engine; and the paths where they reach the server.
    /// </summary>
    public class CompareScriptTests
    {
        #region Index option text
        /// <summary>
        /// With every option set, the REBUILD list has a fixed order that does not follow the
        /// initializer: MAXDOP is set second but is printed just before DATA_COMPRESSION.
        /// </summary>
        [Fact]
        public void IndexOptions_GiveRebuildWithAndSetLists()
        {
            var o = new Opt { FILLFACTOR = 80, MAXDOP = 4, IGNORE_DUP_KEY = ONOFF.ON, ONLINE = ONOFF.ON, SORT_IN_TEMPDB = ONOFF.OFF,
                PAD_INDEX = ONOFF.OFF, STATISTICS_NORECOMPUTE = ONOFF.OFF, ALLOW_ROW_LOCKS = ONOFF.ON, ALLOW_PAGE_LOCKS = ONOFF.ON,
                OnPartition = true, OnPartitionValue = "1", DATA_COMPRESSION = Opt.DataCompression.PAGE };
            // The compression clause gains " ON PARTITIONS (1)" because OnPartition is true and
            // OnPartitionValue is "1".
            Assert.Equal("FILLFACTOR = 80, IGNORE_DUP_KEY = ON, ONLINE = ON, SORT_IN_TEMPDB = OFF, PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, "
                + "ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, MAXDOP = 4, DATA_COMPRESSION = PAGE ON PARTITIONS (1)", o.getRebuildIndexOption());
            // The SET list is a subset: only IGNORE_DUP_KEY, STATISTICS_NORECOMPUTE and the two
            // lock options are kept, and FILLFACTOR, ONLINE, SORT_IN_TEMPDB, PAD_INDEX, MAXDOP and
            // compression are dropped.
            Assert.Equal("IGNORE_DUP_KEY = ON, STATISTICS_NORECOMPUTE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON", o.getSETIndexOption());
        }

        [Fact]
        public void IndexOptions_LeaveOutDefaultsAndCompressionWithoutPartition()
        {
            // Zero for FILLFACTOR and MAXDOP, IGNORE_DUP_KEY OFF, and ROW compression without
            // OnPartition each count as "leave out".
            var o = new Opt { FILLFACTOR = 0, MAXDOP = 0, IGNORE_DUP_KEY = ONOFF.OFF, DATA_COMPRESSION = Opt.DataCompression.ROW, OnPartition = false };
            string s = o.getRebuildIndexOption();
            // Once FILLFACTOR and IGNORE_DUP_KEY are gone, ONLINE is the first item. Only its
            // prefix is checked, because its value is left at the default here.
            Assert.StartsWith("ONLINE = ", s);
            Assert.DoesNotContain("FILLFACTOR", s);
            Assert.DoesNotContain("MAXDOP", s);
            Assert.DoesNotContain("IGNORE_DUP_KEY", s);
            Assert.DoesNotContain("DATA_COMPRESSION", s);
        }

        [Fact]
        public void IndexRun_ReachesServer_AndReportsErrors()
        {
            // One selected table holding one selected index is enough to make the run try the
            // server once.
            var table = new clsIndexManagement.TableInfo { TableName = "HR.EMP", IsSelected = true,
                IndexInfo = new List<clsIndexManagement.TableInfo.TableIndexDetails> { new clsIndexManagement.TableInfo.TableIndexDetails { IndexName = "EMP_PK", IsSelected = true } } };
            var mgmt = new clsIndexManagement.IndexManagement(new clsIndexManagement.IndexManagementObjects {
                ConnectionType = clsGlobal.eDBConnectionType.ORACLE, ConnectionString = "Data Source=orahost/XE;User Id=hr;Password=x",
                IndexProcessType = clsIndexManagement.eIndexManagementProcess.RebuildIndexes, TableList = new List<clsIndexManagement.TableInfo> { table } });
            var messages = new List<string>();
            clsIndexManagement.IndexManagement.IndexManagementCompletedEventArgs done = null;
            mgmt.IndexManagementOperation += (s, e) => messages.Add(e.Message);
            mgmt.IndexManagementOperationCompleted += (s, e) => done = e;
            mgmt.PerformIndexManagamentOperation();
            // One failure is counted for the single table and index pair, and the call returns
            // without throwing.
            Assert.Equal(1, mgmt.TotalError);
            // The data source "orahost/XE" from the connection string must show up in some
            // progress message.
            Assert.Contains(messages, m => m.Contains("orahost/XE"));
            Assert.Equal(clsIndexManagement.IndexManagement.IndexManagementCompletedEventArgs.eOverallProgressStatus.CompletedWithErrors, done.Status);
        }

        [Fact]
        public void IndexRun_WithOptionsButNoOptionSet_ReportsTableAsError()
        {
            // RebuildWithOptions is asked for, but the index is given no option object.
            var table = new clsIndexManagement.TableInfo { TableName = "dbo.T", IsSelected = true,
                IndexInfo = new List<clsIndexManagement.TableInfo.TableIndexDetails> { new clsIndexManagement.TableInfo.TableIndexDetails { IndexName = "IX", IsSelected = true } } };
            var mgmt = new clsIndexManagement.IndexManagement(new clsIndexManagement.IndexManagementObjects {
                ConnectionType = clsGlobal.eDBConnectionType.SQL, ConnectionString = string.Empty,
                IndexProcessType = clsIndexManagement.eIndexManagementProcess.RebuildWithOptions, TableList = new List<clsIndexManagement.TableInfo> { table } });
            // The connection string is empty. The assertion below needs only the error count,
            // which is one for the table.
            mgmt.PerformIndexManagamentOperation();
            Assert.Equal(1, mgmt.TotalError);
        }
        #endregion

        #region CREATE TABLE text
        /// <summary>
        /// Three source columns: an int that is not null, an nvarchar(50) that allows null, and an
        /// nvarchar whose size is int.MaxValue. The last one drives the unbounded-type branch in
        /// each dialect.
        /// </summary>
        private static List<Col> Columns()
        {
            return new List<Col> {
                new Col { ColumnName = "ID", DataType = "System.Int32", DataTypeName = "int", ColumnSize = "4", NumericPrecision = "10", NumericScale = "0", AllowDBNull = false },
                new Col { ColumnName = "NAME", DataType = "System.String", DataTypeName = "nvarchar", ColumnSize = "50", NumericPrecision = "255", NumericScale = "255", AllowDBNull = true },
                new Col { ColumnName = "NOTES", DataType = "System.String", DataTypeName = "nvarchar", ColumnSize = "2147483647", NumericPrecision = "255", NumericScale = "255", AllowDBNull = true } };
        }

        [Fact]
        public void CreateTable_ForOracleDestination_MapsTypes()
        {
            var dest = new clsImportExportData.Connection { _ExportType = clsGlobal.eExportType.Database, _ConnectionType = clsGlobal.eDBConnectionType.ORACLE };
            // For an Oracle destination, int with precision 10 and scale 0 becomes NUMBER(10,0),
            // nvarchar of 50 becomes Varchar2(50), and size 2147483647 becomes CLOB. Lines are
            // joined with "\n" and indented by two spaces.
            Assert.Equal("CREATE TABLE HR.T\n(\n  ID NUMBER(10,0) NOT NULL,\n  NAME Varchar2(50) NULL,\n  NOTES CLOB NULL\n)",
                new clsImportExportData.TableInfo().getCreateSQL(dest, Columns(), "HR.T"));
        }

        [Fact]
        public void CreateTable_SqlDestinationKeepsTypeNames_ExcelGivesNothing()
        {
            var dest = new clsImportExportData.Connection { _ExportType = clsGlobal.eExportType.Database, _ConnectionType = clsGlobal.eDBConnectionType.SQL };
            // For a SQL destination, type names are kept. A length suffix is added only to the
            // nvarchar columns, and the size 2147483647 is written as (MAX).
            Assert.Equal("CREATE TABLE dbo.T\n(\n  ID int NOT NULL,\n  NAME nvarchar(50) NULL,\n  NOTES nvarchar(MAX) NULL\n)",
                new clsImportExportData.TableInfo().getCreateSQL(dest, Columns(), "dbo.T"));
            // The Excel export type produces no table text at all, so the result is an empty
            // string.
            dest._ExportType = clsGlobal.eExportType.Excel;
            Assert.Equal(string.Empty, new clsImportExportData.TableInfo().getCreateSQL(dest, Columns(), "dbo.T"));
        }
        #endregion

        #region Script of selected objects
        /// <summary>
        /// Builds a ScriptSpecificObjects request with one altered table and one altered view. Each
        /// object is also its own key in its collection, and ";" is the delimiter.
        /// </summary>
        private static GSO SelectedObjects(GSO.GenerateScriptOptions.eOutputMode mode)
        {
            var g = new GSO { ScriptType = GSO.eScriptType.ScriptSpecificObjects, ConnectionType = clsGlobal.eDBConnectionType.SQL };
            g.Options.OutputMode = mode;
            g.Options.Delimeter = ";";
            var t = new GSO.Table { IsSelected = true, Action = GSO.eObjectAction.AlterObject, TableName = "dbo.T" };
            // ColumnGen is filled before TableGen, but the expected output below puts the TableGen
            // statement first.
            t.GenerateScriptBuilder.ColumnGen = new List<string> { "ALTER TABLE dbo.T ADD B int NULL" };
            t.GenerateScriptBuilder.TableGen = new List<string> { "ALTER TABLE dbo.T ALTER COLUMN A int NOT NULL" };
            g.TableCollection.Add(t, t);
            // The view DDL has leading and trailing spaces, which the expected output shows
            // trimmed away.
            var v = new GSO.OtherObjects { IsSelected = true, Action = GSO.eObjectAction.AlterObject, ObjectName = "dbo.V", ObjectType = clsGlobal.eObjectType.Views, DDL = " ALTER VIEW dbo.V AS SELECT 1 AS X " };
            g.OtherObjectCollection.Add(v, v);
            return g;
        }

        [Fact]
        public void ScriptSelectedObjects_ToFile()
        {
            // A fresh GUID file name in the temp folder keeps parallel runs from sharing a file,
            // and the finally block removes it.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sql");
            var g = SelectedObjects(GSO.GenerateScriptOptions.eOutputMode.ScriptToFile);
            g.Options.FileName = file;
            var p = new clsGenerateScript.GenerateScriptProcess(g);
            clsGenerateScript.GenerateScriptProcess.GenerateScriptCompletedEventArgs done = null;
            p.GenerateScriptOperationCompleted += (s, e) => done = e;
            try
            {
                p.PerformGenerateScript();
                string nl = Environment.NewLine;
                // Each statement is followed by the delimiter and a newline. Order: the table's
                // TableGen, then ColumnGen, then the view.
                string expected = "ALTER TABLE dbo.T ALTER COLUMN A int NOT NULL;" + nl + "ALTER TABLE dbo.T ADD B int NULL;" + nl + "ALTER VIEW dbo.V AS SELECT 1 AS X;" + nl;
                Assert.Equal(expected, p.ScriptBuilder.ToString());
                // The file holds the same text plus one more newline than ScriptBuilder.
                Assert.Equal(expected + nl, File.ReadAllText(file));
                Assert.Equal(clsGenerateScript.GenerateScriptProcess.GenerateScriptCompletedEventArgs.eOverallProgressStatus.CompletedSuccessfully, done.Status);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void ScriptSelectedObjects_ExecutedOnOracle_ReachesServerWithPlainConnection()
        {
            // The same objects are sent to an Oracle execution connection, which is built from
            // separate fields rather than a connection string.
            var g = SelectedObjects(GSO.GenerateScriptOptions.eOutputMode.ExecuteOnDatabase);
            g.Options.ExecutionConnectionType = clsGlobal.eDBConnectionType.ORACLE;
            g.Options.ExecutionOracleConnection = new clsConnections.ORACLEDBConnection { ServerName_SID_Value = "orahost/XE", UserName = "hr", Password = "x", IsSavePassword = true };
            var p = new clsGenerateScript.GenerateScriptProcess(g);
            var messages = new List<string>();
            clsGenerateScript.GenerateScriptProcess.GenerateScriptCompletedEventArgs done = null;
            p.GenerateScriptOperation += (s, e) => messages.Add(e.Message);
            p.GenerateScriptOperationCompleted += (s, e) => done = e;
            p.PerformGenerateScript();
            // The open is refused by the client naming the data source of the plain connection string.
            Assert.Contains(messages, m => m.Contains("orahost/XE"));
            // Only "at least one error" is required, because the number of failed statements is
            // not fixed by this test.
            Assert.True(p.TotalError > 0);
            // In execute mode nothing is gathered as script text, so ScriptBuilder stays empty
            // even though three statements were prepared.
            Assert.Equal(string.Empty, p.ScriptBuilder.ToString());
            Assert.Equal(clsGenerateScript.GenerateScriptProcess.GenerateScriptCompletedEventArgs.eOverallProgressStatus.CompletedWithErrors, done.Status);
        }

        [Fact]
        public void RunScriptLineByLine_FileStartingWithABlankLine_RunsEveryLine()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sql");
            // The file starts with CR LF, so the statement comes after an empty line. That empty
            // line must not end the run.
            File.WriteAllText(file, "\r\nselect 1 from dual\r\n");
            var o = new clsGenerateScript.RunScriptOnDatabase.RunScriptObject { ConnectionType = clsGlobal.eDBConnectionType.ORACLE,
                OracleConnection = new clsConnections.ORACLEDBConnection { ServerName_SID_Value = "orahost/XE", UserName = "hr", Password = "x", IsSavePassword = true } };
            o.scriptFileObjects.Add(new clsGenerateScript.RunScriptOnDatabase.RunScriptObject.ScriptFileObject { FilePath = file, fileName = "a.sql",
                Text_ScriptExecutionType = clsGenerateScript.RunScriptOnDatabase.RunScriptObject.ScriptFileObject.eScriptExecutionType.LineByLine });
            var p = new clsGenerateScript.RunScriptOnDatabase.RunScriptProcess(o);
            var messages = new List<string>();
            p.RunScriptOperation += (s, e) => messages.Add(e.Message);
            // The file is deleted in finally even if the run throws. The assertion uses messages
            // already collected by the handler.
            try { p.PerformRunScript(); }
            finally { File.Delete(file); }
            // Both lines go to the server, which the client refuses here.
            Assert.Contains(messages, m => m != null && m.EndsWith("Scripts Executed with 2 Lines in Error"));
        }
        #endregion

        #region Compare engine
        /// <summary>
        /// Source and target use different data sources ("src/XE" and "tgt/XE"), so a message can
        /// be traced to the side that produced it.
        /// </summary>
        private static clsCompareDatabase.CompareDatabaseObjects Oracle2Oracle(clsCompareDatabase.comparisonType type)
        {
            return new clsCompareDatabase.CompareDatabaseObjects {
                _ComparisonType = type,
                _SourceConnection = new clsCompareDatabase.Connection { _ConnectionType = clsGlobal.eDBConnectionType.ORACLE, _ConnectionString = "Data Source=src/XE;User Id=a;Password=b" },
                _TargetConnection = new clsCompareDatabase.Connection { _ConnectionType = clsGlobal.eDBConnectionType.ORACLE, _ConnectionString = "Data Source=tgt/XE;User Id=a;Password=b" } };
        }

        [Fact]
        public void CompareSelectedObjects_BuildsResultFromGivenPairs()
        {
            var objs = Oracle2Oracle(clsCompareDatabase.comparisonType.CompareSelectiveObjects);
            // An empty name on one side marks a pair as present on the other side only.
            objs._CompareSelectedObjects = new clsCompareDatabase.CompareSelectedObjects { objectType = clsGlobal.eObjectType.Tables,
                compareObjects = new List<clsCompareDatabase.ObjectPair> {
                    new clsCompareDatabase.ObjectPair { SourceObjects = "HR.EMP", TargetObjects = "HR.EMP" },
                    new clsCompareDatabase.ObjectPair { SourceObjects = "HR.OLD", TargetObjects = string.Empty },
                    new clsCompareDatabase.ObjectPair { SourceObjects = string.Empty, TargetObjects = "HR.NEW" } } };
            var p = new clsCompareDatabase.CompareDatabaseProcess(objs);
            clsCompareDatabase.CompareDatabaseProcess.CompareDatabaseCompletedEventArgs done = null;
            p.DatabaseCompareEventCompleted += (s, e) => done = e;
            // This path completes successfully, so the result is built from the pairs alone.
            p.DatabaseComparison();
            // There is one result entry for the one object type that was compared.
            var r = p.ResultBuilder.Single();
            Assert.Equal(new[] { "HR.EMP" }, r.ObjectsExistInBoth);
            Assert.Equal(new[] { "HR.OLD" }, r.ObjectsExistInSourceOnly);
            Assert.Equal(new[] { "HR.NEW" }, r.ObjectsExistInTargetOnly);
            // Totals count the non-empty names on each side. Source has HR.EMP and HR.OLD, target
            // has HR.EMP and HR.NEW, so each total is 2.
            Assert.Equal(2, r.TotalSourceObjects);
            Assert.Equal(2, r.TotalTargetObjects);
            Assert.Equal(clsCompareDatabase.CompareDatabaseProcess.CompareDatabaseCompletedEventArgs.eOverallProgressStatus.CompletedSuccessfully, done.Status);
        }

        [Fact]
        public void CompareColumnDefinition_FromGivenRow()
        {
            var dt = new System.Data.DataTable();
            // Column names follow Oracle's ALL_TAB_COLUMNS, and later the SQL Server
            // INFORMATION_SCHEMA.COLUMNS view, so getColumnDefinition reads each dialect by its
            // own names.
            foreach (var c in new[] { "COLUMN_NAME", "DATA_TYPE", "DATA_LENGTH", "DATA_PRECISION", "DATA_SCALE", "NULLABLE", "DATA_DEFAULT" }) dt.Columns.Add(c);
            dt.Rows.Add("NAME", "VARCHAR2", "30", null, null, "N", "'x'");
            dt.Rows.Add("AMOUNT", "NUMBER", "22", "10", "2", "Y", "0");
            var p = new clsCompareDatabase.CompareDatabaseProcess(Oracle2Oracle(clsCompareDatabase.comparisonType.CompareSelectiveObjects));
            // VARCHAR2 with no precision takes DATA_LENGTH, giving (30). NULLABLE "N" becomes NOT
            // NULL, and the default is appended word for word.
            Assert.Equal("NAME VARCHAR2(30) NOT NULL DEFAULT 'x'", p.getColumnDefinition(dt.Rows[0], clsGlobal.eDBConnectionType.ORACLE));
            // A NUMBER with precision 10 and scale 2 prints as (10, 2), with a space, and its
            // DATA_LENGTH of 22 is ignored. "Y" becomes NULL.
            Assert.Equal("AMOUNT NUMBER(10, 2) NULL DEFAULT 0", p.getColumnDefinition(dt.Rows[1], clsGlobal.eDBConnectionType.ORACLE));

            var sq = new System.Data.DataTable();
            foreach (var c in new[] { "COLUMN_NAME", "DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH", "NUMERIC_PRECISION", "NUMERIC_SCALE", "IS_NULLABLE", "COLUMN_DEFAULT" }) sq.Columns.Add(c);
            sq.Rows.Add("NOTE", "nvarchar", "-1", null, null, "YES", null);
            // A SQL length of -1 becomes (MAX), and "YES" becomes NULL. A null COLUMN_DEFAULT adds
            // no DEFAULT clause.
            Assert.Equal("NOTE nvarchar(MAX) NULL", p.getColumnDefinition(sq.Rows[0], clsGlobal.eDBConnectionType.SQL));
        }

        [Fact]
        public void CompareTableData_ReachesServer_AndKeepsTheFailedPair()
        {
            var objs = Oracle2Oracle(clsCompareDatabase.comparisonType.CompareDataInSingleTable);
            // Table field comparison with csv output is chosen for the single table pair.
            objs._DataOutputOption = new clsCompareDatabase.DataOutputOption { FileExtension = "csv" };
            objs._CompareDataInSingleTableObjects = new clsCompareDatabase.CompareDataInSingleTablePair {
                ComparisonMethods = clsCompareDatabase.CompareDataInSingleTablePair.comparisonMethod.TableFieldsComparison,
                TablePair = new clsCompareDatabase.ObjectPair { SourceObjects = "HR.EMP", TargetObjects = "HR.EMP2" } };
            var p = new clsCompareDatabase.CompareDatabaseProcess(objs);
            var messages = new List<string>();
            clsCompareDatabase.CompareDatabaseProcess.CompareDatabaseCompletedEventArgs done = null;
            p.DatabaseCompareEvent += (s, e) => messages.Add(e.Message);
            p.DatabaseCompareEventCompleted += (s, e) => done = e;
            p.DatabaseComparison();
            Assert.Contains(messages, m => m.Contains("src/XE"));
            // The failed pair is still recorded in ResultData, as a single entry whose target name
            // is kept.
            Assert.Equal("HR.EMP2", p.ResultData.Single().TablePair.TargetObjects);
            Assert.Equal(clsCompareDatabase.CompareDatabaseProcess.CompareDatabaseCompletedEventArgs.eOverallProgressStatus.CompletedWithErrors, done.Status);
        }

        [Fact]
        public void CompareAllObjects_ReportsTheClientsRefusalAsAnError()
        {
            var objs = Oracle2Oracle(clsCompareDatabase.comparisonType.CompareAllObjects);
            // Only the Tables object type is asked for, so the run stops at the first connection
            // attempt for that type.
            objs._CompareAllObjects = new clsCompareDatabase.CompareAllObjects { ObjectTypes = new List<clsGlobal.eObjectType> { clsGlobal.eObjectType.Tables } };
            var p = new clsCompareDatabase.CompareDatabaseProcess(objs);
            var messages = new List<string>();
            clsCompareDatabase.CompareDatabaseProcess.CompareDatabaseCompletedEventArgs done = null;
            p.DatabaseCompareEvent += (s, e) => messages.Add(e.Message);
            p.DatabaseCompareEventCompleted += (s, e) => done = e;
            p.DatabaseComparison();
            // The null check lets the predicate pass over events that carry no message text.
            Assert.Contains(messages, m => m != null && m.Contains("src/XE"));
            Assert.Equal(clsCompareDatabase.CompareDatabaseProcess.CompareDatabaseCompletedEventArgs.eOverallProgressStatus.CompletedWithErrors, done.Status);
        }
        #endregion
    }
}
