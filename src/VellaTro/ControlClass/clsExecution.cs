/*
 * Runs SQL text, stored procedures and schema-only queries against SQL Server or Oracle through
 * ADO.NET, and OLE DB queries such as SELECTs over Excel sheets. It hands back DataSets,
 * DataTables, scalars, row counts or open readers. All methods are static and keep no shared
 * state; each call builds its own connection from the string passed in, except the overloads that
 * take an existing SqlConnection or OracleConnection. The clsGlobal.eDBConnectionType value picks
 * the provider, but the test differs. Schema and data methods compare against SQL and send every
 * other type to Oracle, while the Execute methods compare against ORACLE and send every other type
 * to SQL Server. Error handling also differs per method: some return an empty or null result on
 * failure, some rethrow only when ShowError is true, and the rest always throw.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
 

namespace VellaTro.ControlClass
{
    /// <summary>
    /// Has no fields, so methods can be called in any order. Callers choose by the shape of the
    /// result they need (schema, data, scalar, row count or reader) and by how failures should
    /// surface.
    /// </summary>
    public static class clsExecution
    {
        /// <summary>
        /// Reads only the column metadata of an OLE DB query into a new DataSet, without fetching
        /// rows. FillSchema opens and closes the connection itself. SchemaType.Source keeps the
        /// names the source reports and ignores adapter mappings. Any failure is caught, and the
        /// DataSet comes back with no tables rather than null, so callers should test Tables.Count.
        /// </summary>
        public static DataSet getExcelTableSchema(string myConnection, string SelectCmdString)
        {
            DataSet myDataSet = null;

            try
            {
                myDataSet = new DataSet();

                OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(SelectCmdString, myConnection);

                if (myDataAdapter.SelectCommand != null)
                {
                    // A timeout of zero removes the command time limit, so a slow source blocks
                    // the caller instead of raising a timeout error.
                    myDataAdapter.SelectCommand.CommandTimeout = 0;
                }

                myDataAdapter.FillSchema(myDataSet, SchemaType.Source);
            }
            catch
            {
            }              

            return myDataSet;
        }

        /// <summary>
        /// Returns a schema table instead of data: one row per result column, with columns such as
        /// ColumnName and DataType describing it. The empty DataTable created first is what comes
        /// back when opening or executing fails, so the result is not null.
        /// </summary>
        public static DataTable getExcelTableSchemafromReader(string myConnection, string SelectCmdString)
        {
            DataTable myDataTable = null;

            try
            {
                myDataTable = new DataTable();

                OleDbCommand myCommand= new OleDbCommand(SelectCmdString)
                {
                    Connection=new OleDbConnection(myConnection)
                };

                myCommand.Connection.Open();
                myCommand.CommandTimeout = 0;

 
                // GetSchemaTable describes the columns the query yields; no rows are read from the
                // reader.
                myDataTable = myCommand.ExecuteReader().GetSchemaTable();
                myCommand.Connection.Close();

                 

            }
            catch
            {
            }

            return myDataTable;
        }

        /// <summary>
        /// This method returns the result schema only, for SQL Server or Oracle. Any connection
        /// type other than SQL takes the Oracle path.
        /// </summary>
        public static DataSet getTableSchema(clsGlobal.eDBConnectionType ConnectionType, string myConnection, string SelectCmdString)
        {
            DataSet myDataSet = null;

            try
            {
                myDataSet = new DataSet();
              
                if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    SqlDataAdapter myDataAdapter = new SqlDataAdapter(SelectCmdString, myConnection);              

                    if (myDataAdapter.SelectCommand != null)
                    {
                        myDataAdapter.SelectCommand.CommandTimeout = 0;
                    }

                    // Mapped applies the adapter's table mappings. With none configured, result
                    // tables get default names such as Table and Table1.
                    myDataAdapter.FillSchema(myDataSet, SchemaType.Mapped);
                }
                else
                {
                    OracleDataAdapter myDataAdapter = new OracleDataAdapter(SelectCmdString, myConnection);

                    if (myDataAdapter.SelectCommand != null)
                    {
                        myDataAdapter.SelectCommand.CommandTimeout = 0;
                        myDataAdapter.SelectCommand.InitialLONGFetchSize = int.MaxValue;
                        myDataAdapter.SelectCommand.InitialLOBFetchSize = int.MaxValue;
                    }

                    myDataAdapter.FillSchema(myDataSet, SchemaType.Mapped);
                }
            }
            catch
            {
            }

            // The DataSet is created before anything that can fail, so it is never null here. A
            // failed query yields a set with no tables, which QueryReturnsDataSchema relies on.
            return myDataSet;
        }


        /// <summary>
        /// Picks the first schema table from getTableSchema. When the query has no result set or
        /// the schema read failed, Tables[0] throws IndexOutOfRangeException, which is caught, so
        /// null comes back; unlike getTableSchema, callers must test for null.
        /// </summary>
        public static DataTable getTableDataSchema(clsGlobal.eDBConnectionType ConnectionType, string myConnection, string SelectCmdString)
        {
            DataTable dTable = null;

            try
            {               
                dTable = getTableSchema(ConnectionType, myConnection, SelectCmdString).Tables[0];
            }
            catch
            {
            }

            return dTable;
        }

        /// <summary>
        /// Gives the reader-based schema table for SQL Server or, for any other connection type,
        /// Oracle: one descriptive row per result column. getTableSchema instead gives an empty
        /// table shaped like the result. On failure the empty DataTable created first is returned.
        /// </summary>
        public static DataTable getTableSchemafromReader(clsGlobal.eDBConnectionType ConnectionType, string myConnection, string SelectCmdString)
        {
            DataTable myDataTable = null;

            try
            {
                myDataTable = new DataTable();

                if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    SqlCommand myCommand = new SqlCommand(SelectCmdString)
                    {
                        Connection =new SqlConnection(myConnection)
                    };

                    myCommand.Connection.Open();
                    // Setting the timeout after Open still works, because the value is read only
                    // when ExecuteReader runs.
                    myCommand.CommandTimeout = 0;

                    SqlDataReader myReader = myCommand.ExecuteReader();

                    // The reader is closed, and then the connection it uses.
                    myDataTable = myReader.GetSchemaTable();                   
                    myReader.Close();
                    myCommand.Connection.Close();
                              
                }
                else
                {
                    OracleCommand myCommand = new OracleCommand(SelectCmdString)
                    {
                     Connection=new OracleConnection(myConnection),
                     InitialLOBFetchSize=int.MaxValue,
                     InitialLONGFetchSize=int.MaxValue,
                     CommandTimeout=0
                    };

                    myCommand.Connection.Open();

                    DbDataReader myReader = myCommand.ExecuteReader();

                    myDataTable = myReader.GetSchemaTable();
                    myReader.Close();
                    myCommand.Connection.Close();
                                   
                }
            }
            catch
            {
            }

            return myDataTable;
        }



        /// <summary>
        /// True when FillSchema produced at least one table, meaning the query has a result set. A
        /// statement with no result set, or any failure, gives false, since getTableSchema never
        /// returns null and catches its own errors.
        /// </summary>
        public static bool QueryReturnsDataSchema(clsGlobal.eDBConnectionType ConnectionType, string myConnection, string SelectCmdString)
        {
            DataSet ds = getTableSchema(ConnectionType, myConnection, SelectCmdString);
            return ds.Tables.Count > 0 ? true : false;
        }

        /// <summary>
        /// Runs the query and loads every result set into one DataSet, one table per result set.
        /// With ShowError false, the default, any exception is caught and the DataSet is returned
        /// as it stands, possibly empty. With ShowError true, the original exception propagates.
        /// </summary>
        public static DataSet getData(clsGlobal.eDBConnectionType ConnectionType, string myConnection, string SelectCmdString,Boolean ShowError=false)
        {
            DataSet myDataSet = null;

            try
            {
                myDataSet = new DataSet();

                // SQL selects SqlClient; every other connection type falls through to the Oracle
                // branch.
                if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    SqlDataAdapter myDataAdapter = new SqlDataAdapter(SelectCmdString, myConnection);

                    if (myDataAdapter.SelectCommand != null)
                    {
                        myDataAdapter.SelectCommand.CommandTimeout = 0;
                    }

                    // Fill opens the connection built from the string and closes it again when
                    // done, so no connection outlives the call on success.
                    myDataAdapter.Fill(myDataSet);
                }
                else
                {
                    OracleDataAdapter myDataAdapter = new OracleDataAdapter(SelectCmdString, myConnection);

                    if (myDataAdapter.SelectCommand != null)
                    {
                        myDataAdapter.SelectCommand.CommandTimeout = 0;
                        myDataAdapter.SelectCommand.InitialLONGFetchSize = int.MaxValue;
                        myDataAdapter.SelectCommand.InitialLOBFetchSize = int.MaxValue;
                    }

                    myDataAdapter.Fill(myDataSet);
                }                
            }
            catch
            {
                // A bare throw keeps the original exception type and stack trace, which lets a
                // caller that passes ShowError true see why the query failed.
                if (ShowError) throw;
            }

            return myDataSet;
        }

        /// <summary>
        /// Same as getData, but fills a single DataTable. The table is never null; with ShowError
        /// false a failure leaves it empty or partly filled.
        /// </summary>
        public static DataTable getTableData(clsGlobal.eDBConnectionType ConnectionType, string myConnection, string SelectCmdString, Boolean ShowError = false)
        {
            DataTable myDataTable = null;

            try
            {
                myDataTable = new DataTable();

                if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    SqlDataAdapter myDataAdapter = new SqlDataAdapter(SelectCmdString, myConnection);

                    if (myDataAdapter.SelectCommand != null)
                    {
                        myDataAdapter.SelectCommand.CommandTimeout = 0;
                    }

                    myDataAdapter.Fill(myDataTable);
                }
                else
                {
                    OracleDataAdapter myDataAdapter = new OracleDataAdapter(SelectCmdString, myConnection);

                    if (myDataAdapter.SelectCommand != null)
                    {
                        myDataAdapter.SelectCommand.CommandTimeout = 0;
                        myDataAdapter.SelectCommand.InitialLONGFetchSize = int.MaxValue;
                        myDataAdapter.SelectCommand.InitialLOBFetchSize = int.MaxValue;
                    }

                    myDataAdapter.Fill(myDataTable);
                }
            }
            catch(Exception ex)
            {
                if (ShowError) throw ;
            }

            return myDataTable;
        }

       

        /// <summary>
        /// Loads every sheet named by GetExcelSheetNames into its own DataTable, in the order the
        /// names come back, and names each table after its sheet. A sheet that cannot be read still
        /// adds an entry, an empty table with the sheet's name, so the list keeps one table per
        /// sheet name.
        /// </summary>
        public static List<DataTable> getExcelData(string excelFileName)
        {
            List<DataTable> result = new List<DataTable>();

            clsExcel.ExcelConnection _excelConnection = new clsExcel.ExcelConnection
            {
                ExcelFileDirectory=Path.GetDirectoryName(excelFileName),
                ExcelFileName=Path.GetFileName(excelFileName),
                ExcelFilePath=excelFileName,
                UsefirstRowAsColumn=true
            };
           
            var sheetnames = _excelConnection.GetExcelSheetNames();
            
            foreach (string sheetname in sheetnames)
            {
                // The sheet name is wrapped in square brackets so names with spaces still form a
                // valid query: a sheet called My Data gives Select * from [My Data]. Every sheet
                // query reuses the same connection string.
                DataSet dts = getExcelData(_excelConnection.GetConnectionString(), string.Format("Select * from [{0}]", sheetname));
                // The overload below returns an empty DataSet rather than null on failure; this
                // check still covers null before Tables is read.
                if (dts == null) dts = new DataSet();
                // Zero tables means the sheet query failed, so an empty table named after the
                // sheet is added in its place. Otherwise only the first table is kept, renamed
                // from the adapter's default name Table to the sheet name.
                if (dts.Tables.Count == 0)
                {
                    dts.Tables.Add(sheetname);
                }
                else
                {
                    dts.Tables[0].TableName = sheetname;
                }
                result.Add(dts.Tables[0]);
            }
            _excelConnection = null;

            return result;

        }

        /// <summary>
        /// Returns the reader schema table, one row per result column. This is the one command
        /// method here that sets no CommandTimeout, so the provider default applies; for SqlCommand
        /// that is 30 seconds. With ShowError false, failures return the empty DataTable created
        /// first; with true, the original exception propagates.
        /// </summary>
        public static DataTable getReaderSchema(clsGlobal.eDBConnectionType ConnectionType, string myConnection, string SelectCmdString, Boolean ShowError = false)
        {
            DataTable myDataTable = null;
          
            try
            {
                myDataTable = new DataTable();
                
                if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    SqlConnection myConnection1 = new SqlConnection(myConnection);

                    myConnection1.Open();
                    SqlCommand myCommand = myConnection1.CreateCommand();
                    myCommand.CommandText = SelectCmdString;
                    // CloseConnection makes disposing the reader also close the connection; the
                    // connection and command are then disposed explicitly as well.
                    SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
                    myDataTable = myReader.GetSchemaTable();

                    myReader.Dispose();
                    myConnection1.Dispose();
                    myCommand.Dispose();
                  

                }
                else
                {
                    new OracleDataAdapter(SelectCmdString, myConnection);

                    // The using block disposes the Oracle connection even if Open or ExecuteReader
                    // throws; on success, the reader's CloseConnection behavior has already closed
                    // it.
                    using (OracleConnection myConnection1 = new OracleConnection(myConnection))
                    {
                        myConnection1.Open();
                        OracleCommand myCommand = new OracleCommand(SelectCmdString, myConnection1);
                        OracleDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
                        myDataTable = myReader.GetSchemaTable();
                        myReader.Dispose();
                        myConnection1.Dispose();
                        myCommand.Dispose();

                    }
                }
            }
            catch (Exception ex)
            {
                if (ShowError) throw ;
            }

            return myDataTable;
        }
 

        /// <summary>
        /// Fills a table over a SqlConnection that the caller supplies and keeps. Fill opens the
        /// connection if it is closed and closes it afterwards. An already open connection is left
        /// open, so its lifetime stays with the caller.
        /// </summary>
        public  static DataTable getTableData(SqlConnection myConnection, string SelectCmdString, Boolean ShowError = false)
        {
            DataTable myDataTable = null;

            try
            {
                myDataTable = new DataTable();

                        SqlDataAdapter myDataAdapter = new SqlDataAdapter(SelectCmdString, myConnection);

                        if (myDataAdapter.SelectCommand != null)
                        {
                            myDataAdapter.SelectCommand.CommandTimeout = 0;
                        }

                        myDataAdapter.Fill(myDataTable);
            }
            catch (Exception ex)
            {
                if (ShowError) throw ;
            }

            return myDataTable;
        }


        /// <summary>
        /// Oracle counterpart of the overload above. The caller's connection keeps the state it had
        /// before the call, and Fill opens and closes it only when it started closed.
        /// </summary>
        public static DataTable getTableData(OracleConnection myConnection, string SelectCmdString, Boolean ShowError = false)
        {
            DataTable myDataTable = null;

            try
            {
                myDataTable = new DataTable();
                
                        OracleDataAdapter myDataAdapter = new OracleDataAdapter(SelectCmdString, myConnection);

                        if (myDataAdapter.SelectCommand != null)
                        {
                            myDataAdapter.SelectCommand.CommandTimeout = 0;
                            myDataAdapter.SelectCommand.InitialLONGFetchSize = int.MaxValue;
                            myDataAdapter.SelectCommand.InitialLOBFetchSize = int.MaxValue;
                        }

                        myDataAdapter.Fill(myDataTable);
            }
            catch (Exception ex)
            {
                if (ShowError) throw;
            }

            return myDataTable;
        }

       

        /// <summary>
        /// Runs an OLE DB query, such as a SELECT over one Excel sheet, and returns all result sets
        /// in a DataSet. Failures are caught and an empty DataSet is returned instead of null.
        /// getExcelData(string) uses Tables.Count on that result to detect unreadable sheets.
        /// </summary>
        public static DataSet getExcelData(string myConnection, string SelectCmdString)
        {
            DataSet myDataSet = null;

            try
            {
                myDataSet = new DataSet();

                OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(SelectCmdString, myConnection);

                if (myDataAdapter.SelectCommand != null)
                {
                    myDataAdapter.SelectCommand.CommandTimeout = 0;
                }

                myDataAdapter.Fill(myDataSet);
            }
            catch
            {
            }
            return myDataSet;
        }

        

        /// <summary>
        /// Calls a stored procedure with typed parameters and returns its result sets; any
        /// connection type other than SQL goes to Oracle. Nothing is caught here, so failures
        /// propagate to the caller, from opening the connection through running the procedure.
        /// </summary>
        public static DataSet getStoredProcedureData(clsGlobal.eDBConnectionType ConnectionType, string myConnection, string StoredProcedureName, List<StoredProcedureParameters> ParameterValues, out int RowsAffected)
        {
            DataSet ds = new DataSet();

            if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
            {
                SqlParameter parameter;

                SqlConnection Connection = new SqlConnection(myConnection);
                Connection.Open();
                SqlCommand mySqlCommand = new SqlCommand(StoredProcedureName, Connection);

                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandTimeout = 0;

                foreach (var item in ParameterValues)
                {
                    // clsTypeConverter maps each parameter's DataType to a SqlDbType, and the
                    // mapped type decides whether the value is converted below.
                    SqlDbType sqlType = clsTypeConverter.ToSqlDbType(item.DataType);
                    parameter = new SqlParameter(item.ParameterName, sqlType);

                  
                    // For Date and DateTime parameters, the value goes through Convert.ToDateTime,
                    // so a string value is parsed with the current culture before binding. Null,
                    // DBNull and values of all other types are bound unchanged.
                    if ((sqlType == SqlDbType.Date || sqlType == SqlDbType.DateTime) && item.Value != null && item.Value != DBNull.Value)
                    {
                        parameter.Value = Convert.ToDateTime(item.Value);
                    }
                    else
                    {
                        parameter.Value = item.Value;
                    }

                    // Only Output is ever set; every other parameter keeps the SqlParameter
                    // default direction, Input.
                    if (item.IsOutput) 
                      parameter.Direction = ParameterDirection.Output;

                    mySqlCommand.Parameters.Add(parameter);
                }

                // RowsAffected is the number of rows that Fill added to the data set.
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);
                // The adapter reuses the same command, including its parameters and open
                // connection. The procedure runs once, during Fill.
                RowsAffected = myDataAdapter.Fill(ds);
                Connection.Close();
                
            }
            else
            {
                OracleParameter parameter;

                OracleConnection Connection = new OracleConnection(myConnection);
                Connection.Open();
                OracleCommand mySqlCommand = new OracleCommand(StoredProcedureName, Connection);

                mySqlCommand.CommandType = CommandType.StoredProcedure;
                mySqlCommand.CommandTimeout = 0;
                mySqlCommand.InitialLONGFetchSize = int.MaxValue;
                mySqlCommand.InitialLOBFetchSize = int.MaxValue;

                // OracleCommand binds parameters by position unless BindByName is set, so
                // ParameterValues must follow the procedure's declared parameter order.
                foreach (var item in ParameterValues)
                {
                    // On this path only OracleDbType.Date triggers the DateTime conversion; any
                    // other mapped type keeps its value exactly as given.
                    OracleDbType sqlType = clsTypeConverter.ToOracleDbType(item.DataType);
                    parameter = new OracleParameter(item.ParameterName, sqlType);


                    if (sqlType == OracleDbType.Date && item.Value != null && item.Value != DBNull.Value)
                    {
                        parameter.Value = Convert.ToDateTime(item.Value);
                    }
                    else
                    {
                        parameter.Value = item.Value;
                    }

                    if (item.IsOutput) parameter.Direction = ParameterDirection.Output;

                    mySqlCommand.Parameters.Add(parameter);

                }

                 OracleDataAdapter myDataAdapter = new OracleDataAdapter(mySqlCommand);
                 RowsAffected = myDataAdapter.Fill(ds);
                 Connection.Close();

               
            }

            return ds;

        }

        /// <summary>
        /// Runs one statement, optionally with parameters, and returns the provider's
        /// ExecuteNonQuery count. ORACLE is the tested value, so every other connection type,
        /// including SQL, takes the SqlClient path. Failures come back as a new System.Exception
        /// carrying only the original message, without its type, inner exception or stack trace.
        /// </summary>
        public static int ExecuteCmd(clsGlobal.eDBConnectionType ConnectionType, string myConnection, string strCmd,DbParameter[] parameters=null)
        {
            int result = -1;

            try
            {
                if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                {

                    OracleConnection mycon = new OracleConnection(myConnection);
                    mycon.Open();
                    OracleCommand myCommand = new OracleCommand(strCmd, mycon);
                    myCommand.CommandTimeout = 0;

                    myCommand.InitialLONGFetchSize = int.MaxValue;
                    myCommand.InitialLOBFetchSize = int.MaxValue;


                    myCommand.CommandType = CommandType.Text;
                    
                    // Each generic DbParameter is copied into a provider parameter field by field:
                    // DbType, Direction, ParameterName, Size and Value. Precision, scale and other
                    // properties are not carried over. Because OracleCommand binds by position by
                    // default, the array order must match the placeholders in strCmd.
                    if (parameters != null)
                    {
                        foreach (var p in parameters)
                        {
                            OracleParameter oparam = myCommand.CreateParameter();
                            oparam.DbType = p.DbType;
                            oparam.Direction = p.Direction;
                            oparam.ParameterName = p.ParameterName;
                            oparam.Size = p.Size;
                            oparam.Value = p.Value;

                            myCommand.Parameters.Add(oparam);

                        }
                    }


                    // The statement runs once; the connection is then closed and both objects
                    // disposed before the count is returned.
                    result = myCommand.ExecuteNonQuery();
                    mycon.Close();
                    myCommand.Dispose();
                    mycon.Dispose();

                }
                else
                {

                    SqlConnection mycon = new SqlConnection(myConnection);
                    mycon.Open();
                    SqlCommand myCommand = new SqlCommand(strCmd, mycon);
                    myCommand.CommandTimeout = 0;
                    myCommand.CommandType = CommandType.Text;

                    if (parameters != null)
                    {
                        foreach (var p in parameters)
                        {
                            // Same field-by-field copy as the Oracle branch. SqlClient binds by
                            // name, so each ParameterName must match its @ placeholder in strCmd.
                            SqlParameter oparam = myCommand.CreateParameter();
                            oparam.DbType = p.DbType;
                            oparam.Direction = p.Direction;
                            oparam.ParameterName = p.ParameterName;
                            oparam.Size = p.Size;
                            oparam.Value = p.Value;

                            myCommand.Parameters.Add(oparam);

                        }
                    }

                    result = myCommand.ExecuteNonQuery();
                    mycon.Close();
                    myCommand.Dispose();
                    mycon.Dispose();
                }

                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
           
        }


       
        /// <summary>
        /// Runs a script of statements. On Oracle, the text is split on every semicolon and each
        /// piece runs as its own command. When there is more than one piece, all pieces share a
        /// transaction, so either all of them commit or a failure rolls them all back. On SQL
        /// Server, the whole text goes as one batch, with no split and no transaction opened here.
        /// </summary>
        public static void ExecuteMultipleCommands(clsGlobal.eDBConnectionType ConnectionType, string myConnection, string strCmd)
        {
            try
            {
                if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                {
                    using (OracleConnection mycon = new OracleConnection(myConnection))
                    {
                        mycon.Open();
                        OracleTransaction oTran = null;

                        // Example: "DELETE FROM a; DELETE FROM b;" splits into "DELETE FROM a" and
                        // " DELETE FROM b". RemoveEmptyEntries drops the empty piece after the
                        // final semicolon, which leaves two statements and therefore a
                        // transaction. Every semicolon splits, including one inside a quoted
                        // literal or a PL/SQL block, so such text must not be passed to this path.
                        var Statements = strCmd.Trim().Split(new string[] { ";"},StringSplitOptions.RemoveEmptyEntries);

                        // A single statement runs with no explicit transaction, so the
                        // connection's own autocommit applies.
                        if (Statements.Length > 1)
                        {
                           oTran = mycon.BeginTransaction();                            
                        }

                        try
                        {
                            using (OracleCommand mySqlCommand = new OracleCommand())
                            {
                                mySqlCommand.Connection = mycon;
                                mySqlCommand.CommandType = CommandType.Text;
                                mySqlCommand.InitialLONGFetchSize = int.MaxValue;
                                mySqlCommand.InitialLOBFetchSize = int.MaxValue;
                                mySqlCommand.CommandTimeout = 0;
                                mySqlCommand.Transaction = oTran;

                                foreach (var cmd in Statements)
                                {
                                    // One command object is reused and only CommandText changes,
                                    // so every statement shares the connection, zero timeout and
                                    // transaction.
                                    mySqlCommand.CommandText = cmd;
                                    mySqlCommand.ExecuteNonQuery();
                                }

                                if (oTran != null) oTran.Commit();
                                mycon.Close();

                                
                            }
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes the statements that already ran before the failing
                            // one; then the original exception is rethrown.
                            if (oTran != null)  oTran.Rollback();
                            throw;                            
                        }
                       
                    }
                }
                else
                {

                    using (SqlConnection mycon = new SqlConnection(myConnection))
                    {
                        mycon.Open();
                        

                        // SqlClient accepts multi-statement text as one batch, so semicolons are
                        // left alone on this path.
                        using (SqlCommand myCommand = new SqlCommand(strCmd, mycon))
                        {
                            myCommand.CommandTimeout = 0;
                            myCommand.CommandType = CommandType.Text;

                            myCommand.ExecuteNonQuery();

                            mycon.Close();
                        }
                    }
                    
                }

               
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the original exception with its stack trace.
                throw;
            }

        }

        /// <summary>
        /// Checks that a query is accepted by the target database by asking only for its schema
        /// through FillSchema, so no rows are fetched. It returns true or lets the provider's
        /// exception propagate; false is never returned, because the catch rethrows.
        /// </summary>
        public static bool VerifySyntax(clsGlobal.eDBConnectionType ConnectionType, string myConnection, string SelectCmdString)
        {
            bool result = false;
            DataSet myDataSet = new DataSet();
            try
            {
                if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    SqlDataAdapter myDataAdapter = new SqlDataAdapter(SelectCmdString, myConnection);

                    if (myDataAdapter.SelectCommand != null)
                    {
                        myDataAdapter.SelectCommand.CommandTimeout = 0;
                    }

                    myDataAdapter.FillSchema(myDataSet, SchemaType.Mapped);
                }
                else
                {
                    OracleDataAdapter myDataAdapter = new OracleDataAdapter(SelectCmdString, myConnection);

                    if (myDataAdapter.SelectCommand != null)
                    {
                        myDataAdapter.SelectCommand.CommandTimeout = 0;
                        myDataAdapter.SelectCommand.InitialLONGFetchSize = int.MaxValue;
                        myDataAdapter.SelectCommand.InitialLOBFetchSize = int.MaxValue;
                    }

                    myDataAdapter.FillSchema(myDataSet, SchemaType.Mapped);
                }
               
                result = true;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                myDataSet = null;
            }

            return result;
        }

        /// <summary>
        /// Returns the first column of the first row, as ExecuteScalar defines it: null when there
        /// are no rows, DBNull.Value when that cell is NULL. ShowError defaults to true here,
        /// unlike getData. With ShowError false, a failure returns the boxed int 0 that result
        /// started with, the same value a query yielding 0 gives.
        /// </summary>
        public static object ExecuteCmdScalar(clsGlobal.eDBConnectionType ConnectionType, string myConnection, string strCmd, bool ShowError = true)
        {
            object result = 0;

            try
            {

                if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                {

                    OracleConnection mycon = new OracleConnection(myConnection);
                    mycon.Open();
                    OracleCommand myCommand = new OracleCommand(strCmd, mycon)
                    {
                        CommandTimeout = 0,
                        InitialLONGFetchSize = int.MaxValue,
                        InitialLOBFetchSize = int.MaxValue,
                        CommandType = CommandType.Text
                    };

                    result = myCommand.ExecuteScalar();
                    mycon.Close();
                    myCommand.Dispose();
                    mycon.Dispose();

                }
                else
                {

                    SqlConnection mycon = new SqlConnection(myConnection);
                    mycon.Open();
                    SqlCommand myCommand = new SqlCommand(strCmd, mycon)
                    {
                        CommandTimeout = 0,
                        CommandType = CommandType.Text
                    };

                    result = myCommand.ExecuteScalar();
                    mycon.Close();
                    myCommand.Dispose();
                    mycon.Dispose();
                }

                

                return result;
            }
            catch (Exception ex)
            {
                if (ShowError) throw;
                
            }
            
            return result;
        }

        /// <summary>
        /// OLE DB counterpart of ExecuteCmdScalar with no ShowError switch: failures always
        /// propagate, and success returns what ExecuteScalar returned.
        /// </summary>
        public static object ExecuteCmdScalarOledb(string myConnection, string strCmd)
        {
            
                object result = 0;
                try
                {

                    OleDbConnection mycon = new OleDbConnection(myConnection);
                    mycon.Open();
                    OleDbCommand myCommand = new OleDbCommand(strCmd, mycon)
                    {
                        CommandTimeout = 0,
                        CommandType = CommandType.Text
                    };

                    result = myCommand.ExecuteScalar();
                    mycon.Close();
                    myCommand.Dispose();
                    mycon.Dispose();

                    return result;
                }
                catch (Exception ex)
                {
                    throw;
                }

            
        }

        /// <summary>
        /// Executes a statement and discards its row count. Success returns true and any failure is
        /// rethrown, so false never comes back and callers must catch exceptions rather than test
        /// the value.
        /// </summary>
        public static bool ExecuteCmdBool(clsGlobal.eDBConnectionType ConnectionType, string myConnection, string strCmd)
        {

            try
            {

                if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                {

                    OracleConnection mycon = new OracleConnection(myConnection);
                    mycon.Open();
                    OracleCommand myCommand = new OracleCommand(strCmd, mycon)
                    {
                        CommandTimeout = 0,
                        InitialLONGFetchSize = int.MaxValue,
                        InitialLOBFetchSize = int.MaxValue,
                        CommandType = CommandType.Text,
                        
                    };

                   
                    myCommand.ExecuteNonQuery();
                    mycon.Close();
                    myCommand.Dispose();
                    mycon.Dispose();

                }
                else
                {

                    SqlConnection mycon = new SqlConnection(myConnection);
                    mycon.Open();
                    SqlCommand myCommand = new SqlCommand(strCmd, mycon)
                    {
                        CommandTimeout = 0,
                        CommandType = CommandType.Text
                    };

                  
                    myCommand.ExecuteNonQuery();
                    mycon.Close();
                    myCommand.Dispose();
                    mycon.Dispose();
                }


                return true;
            }
            catch (Exception ex)
            {
                throw;
            }
            
        }

    

        /// <summary>
        /// Runs a statement on a SqlConnection the caller passes in, opening it only when its State
        /// is Closed. Afterwards, the method closes and disposes that connection, so the caller
        /// cannot reuse it. Failures come back as a new Exception holding only the original
        /// message.
        /// </summary>
        public static int ExecuteCmd(SqlConnection con,string myConnection, string strCmd)
        {
            int result=-1;

            try
            {
                if(con.State==ConnectionState.Closed)
                    con.Open();

                SqlCommand myCommand = new SqlCommand(strCmd, con)
                {
                    CommandTimeout = 0,
                    CommandType = CommandType.Text
                };

                result = myCommand.ExecuteNonQuery();
                con.Close();
                myCommand.Dispose();
                con.Dispose();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }



        /// <summary>
        /// Oracle counterpart of the overload above, with the same rules. The caller's connection
        /// is opened if closed, then closed and disposed once the statement runs, so any later call
        /// needs a fresh connection.
        /// </summary>
        public static int ExecuteCmd(OracleConnection con, string myConnection, string strCmd)
        {
            int result = -1;

            try
            {
                if(con.State == ConnectionState.Closed)
                    con.Open();

                OracleCommand myCommand = new OracleCommand(strCmd, con)
                {
                    CommandTimeout = 0,
                    InitialLONGFetchSize = int.MaxValue,
                    InitialLOBFetchSize = int.MaxValue,
                    CommandType = CommandType.Text
                };

                result = myCommand.ExecuteNonQuery();
                con.Close();
                myCommand.Dispose();
                con.Dispose();
                return result;
            }
            catch (Exception ex)
            {
                 throw new Exception(ex.Message);
            }

        }

       
        /// <summary>
        /// Opens a forward-only reader over an Oracle query and returns it; the caller owns the
        /// reader and must close it. If opening the connection or executing the query fails, null
        /// comes back and the exception is not passed on.
        /// </summary>
        public static OracleDataReader getORACLEDataReader(string myConnection, string SelectCmdString)
        {
            OracleDataReader myreader = null;          

            try
            {
                OracleConnection mycon = new OracleConnection(myConnection);
                mycon.Open();
                OracleCommand myCommand = new OracleCommand(SelectCmdString,mycon)
                {
                    CommandTimeout = 0,
                    InitialLONGFetchSize = int.MaxValue,
                    InitialLOBFetchSize = int.MaxValue,
                    CommandType = CommandType.Text
                };


                // CloseConnection ties the connection's lifetime to the reader. Closing the
                // returned reader also closes its connection.
                myreader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);


            }
            catch
            {
            }

            return myreader;
        }


        /// <summary>
        /// SqlClient counterpart of getORACLEDataReader. The reader is opened with CloseConnection,
        /// so closing the reader releases the connection; null means the open or the query failed.
        /// </summary>
        public static SqlDataReader getSQLDataReader(string myConnection, string SelectCmdString)
        {
            SqlDataReader myreader = null;

            try
            {
                SqlConnection mycon = new SqlConnection(myConnection);
                mycon.Open();

                SqlCommand myCommand = new SqlCommand(SelectCmdString, mycon)
                {
                    CommandTimeout = 0,
                    CommandType = CommandType.Text
                };

                myreader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);



            }
            catch
            {
            }

            return myreader;
        }


        /// <summary>
        /// OLE DB counterpart of the reader methods above, with the same rules: the caller closes
        /// the returned reader, which also closes its connection, and null means the open or the
        /// query failed.
        /// </summary>
        public  static OleDbDataReader getOleDbDataReader(string myConnection, string SelectCmdString)
        {
            OleDbDataReader myreader = null;
            try
            {
                OleDbConnection mycon = new OleDbConnection(myConnection);
                mycon.Open();

                OleDbCommand myCommand = new OleDbCommand(SelectCmdString, mycon)
                {
                    CommandTimeout = 0,
                    CommandType = CommandType.Text
                };
               
                myreader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);



            }
            catch
            {
            }

            return myreader;
        }

      
    }
}
