/*
 * Runs Oracle administration queries and commands through clsExecution, using statement text built
 * by clsScript.ORACLEScript and the ConnectionString of ManageORACLE. Session and analysis methods
 * return DataTables or strings and pass exceptions on to the caller. The overview methods instead
 * fill out parameters with defaults first and swallow every error, so callers get empty strings
 * and white colors when a query fails. Several overview methods turn percentage metrics into
 * colors with the same bands. CreateAlterOracleDB holds the settings for an Oracle account, along
 * with lists of roles, system privileges and quotas to grant and names to remove, and checks the
 * required fields for the chosen authentication mode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Data.Common;
using System.Drawing;

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {

        #region ManageORACLE Class

        public partial class ManageORACLE
        {
            #region Session Details

            /// <summary>
            /// Runs the statistics query built for the given SID and returns the first table of the
            /// result. It returns null when clsExecution.getData returns null. A data set with no
            /// tables makes Tables[0] throw. The catch rethrows that exception unchanged, so
            /// callers see the original type and stack.
            /// </summary>
            public DataTable getSessionStatistics(String SID)
            {
                DataTable result = null;

                try
                {
                    var ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Sessions.GetStatistics(SID), false);
                    if (ds != null)
                    {
                        result = ds.Tables[0];
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return result;

            }
            /// <summary>
            /// Works the same way as getSessionStatistics, but with the open-cursor query for the
            /// SID. The returned table is the one held by the data set.
            /// </summary>
            public DataTable getSessionOpenCursors(String SID)
            {
                DataTable result = null;

                try
                {
                    var ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Sessions.GetOpenCursors(SID), false);
                    if (ds != null)
                    {
                        result = ds.Tables[0];
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return result;

            }
            /// <summary>
            /// Works the same way for the lock query. Null means getData produced no data set,
            /// while an empty table means the query ran and matched no rows.
            /// </summary>
            public DataTable getSessionLocks(String SID)
            {
                DataTable result = null;

                try
                {
                    var ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Sessions.GetLocks(SID), false);
                    if (ds != null)
                    {
                        result = ds.Tables[0];
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return result;

            }
            /// <summary>
            /// Joins column 0 of every row into one string and puts "\n" after each piece. For
            /// example, rows "SELECT *" and " FROM DUAL" give "SELECT *\n FROM DUAL\n". A null data
            /// set or a table with no rows gives an empty string, not null. Pieces stay in the
            /// order the query returns them, because nothing here sorts.
            /// </summary>
            public String getSessionCurrentSQL(String SID)
            {
                String result = string.Empty;

                try
                {
                    var ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Sessions.GetCurrentSQL(SID), false);
                    if (ds != null)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            result += row[0].ToString() + "\n";
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return result;

            }
            /// <summary>
            /// Executes the statement built from the SID and serial and returns true if it runs. It
            /// never returns false. Any failure is rethrown as a new plain Exception whose message
            /// is the original message plus a permissions hint. The original exception is not
            /// attached as InnerException, so its type and stack are lost.
            /// </summary>
            public bool DisableSessionTrace(String CurrentSID, String CurrentSerial)
            {
                try
                {
                    clsExecution.ExecuteCmd(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Sessions.GetDisableSessionTraceSTMT(CurrentSID, CurrentSerial), null);
                    return true;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message + "\n\nYou must have right permissions on data dictionary views ..");
                }
            }
            /// <summary>
            /// Has the same contract as DisableSessionTrace, but runs the enable-trace statement
            /// for the SID and serial pair.
            /// </summary>
            public bool EnableSessionTrace(String CurrentSID, String CurrentSerial)
            {
                try
                {
                    clsExecution.ExecuteCmd(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Sessions.GetEnableSessionTraceSTMT(CurrentSID, CurrentSerial), null);
                    return true;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message + "\n\nYou must have right permissions on data dictionary views ..");
                }
            }
            /// <summary>
            /// Has the same error contract as the trace methods. The SID and serial are passed to
            /// GetKillSessionSTMT exactly as given, with no check here.
            /// </summary>
            public bool KillSession(String CurrentSID, String CurrentSerial)
            {
                try
                {
                    clsExecution.ExecuteCmd(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Sessions.GetKillSessionSTMT(CurrentSID, CurrentSerial), null);
                    return true;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message + "\n\nYou must have right permissions on data dictionary views ..");
                }
            }

            #endregion

            #region Database OverView


            /// <summary>
            /// Fills the four out values from the first row of the server details query, by column
            /// position: 0 instance name, 1 version, 2 startup time, 3 status. The defaults below
            /// are set first because C# requires out parameters to be assigned. They are also what
            /// callers get on any failure, because the empty catch swallows every exception,
            /// including a failed connection.
            /// </summary>
            public void getServerDetails(out String InstanceName, out String Version, out String StartupTime, out Boolean Restricted)
            {
                InstanceName = String.Empty;
                Version = String.Empty;
                StartupTime = String.Empty;
                Restricted = false;

                try
                {
                    using (var dbRead = clsExecution.getORACLEDataReader(ConnectionString, clsScript.ORACLEScript.ADMIN.GetServerDetails()))
                    if (dbRead != null)
                    {
                        // Checking HasRows before Read means a query that returns no rows leaves
                        // the defaults in place instead of reading a missing row. Only the first
                        // row is ever used.
                        if (dbRead.HasRows)
                        {
                            dbRead.Read();
                            InstanceName = dbRead[0].ToString();
                            Version = dbRead[1].ToString();
                            StartupTime = dbRead[2].ToString();
                            // Restricted is true only when the text exactly matches "RESTRICTED",
                            // case included. "restricted", or an empty string from a DBNull, gives
                            // false.
                            Restricted = dbRead[3].ToString().Equals("RESTRICTED");
                        }
                    }
                }
                catch
                {
                }
            }
            /// <summary>
            /// Has the same shape as getServerDetails for the database details query: column 0
            /// creation time, 1 platform, 2 database role, 3 log mode.
            /// </summary>
            public void getDatabaseDetails(out String created, out String Platform, out String databaseRole, out Boolean Archived)
            {
                created = String.Empty;
                Platform = String.Empty;
                databaseRole = String.Empty;
                Archived = false;

                try
                {
                    using (var dbRead = clsExecution.getORACLEDataReader(ConnectionString, clsScript.ORACLEScript.ADMIN.GetDatabaseDetails()))
                    if (dbRead != null)
                    {
                        if (dbRead.HasRows)
                        {
                            dbRead.Read();
                            created = dbRead[0].ToString();
                            Platform = dbRead[1].ToString();
                            databaseRole = dbRead[2].ToString();
                            // Archived is the negation of an exact match with "NOARCHIVELOG". Any
                            // other text gives true, including "ARCHIVELOG" and the empty string a
                            // DBNull turns into.
                            Archived = !dbRead[3].ToString().Equals("NOARCHIVELOG");
                        }
                    }
                }
                catch
                {
                }
            }
            /// <summary>
            /// Both outputs come from column 0 of the first row. One is the raw string; the other
            /// is that text parsed as a base-10 Int32 and widened to decimal, so "300" gives "300"
            /// and 300. GetString throws on DBNull or a non-string column. Text that is not
            /// numeric, or out of Int32 range, makes Convert throw after MaximumSession is already
            /// set. The empty catch swallows it, leaving MaximumProcesses at 0.
            /// </summary>
            public void CheckLimitOfProcessesInDB(out string MaximumSession, out decimal MaximumProcesses)
            {
                MaximumSession = string.Empty;
                MaximumProcesses = 0;

                try
                {
                    using (var dbRead = clsExecution.getORACLEDataReader(ConnectionString, clsScript.ORACLEScript.ADMIN.GetCheckLimitOfProcessNumberInDB()))
                    if (dbRead != null)
                    {
                        if (dbRead.HasRows)
                        {
                            dbRead.Read();
                            MaximumSession = dbRead.GetString(0);
                            MaximumProcesses = Convert.ToInt32(dbRead.GetString(0), 10);
                        }
                    }
                }
                catch
                {
                }
            }
            /// <summary>
            /// Reads three decimal counts from columns 0 to 2 of the first row and returns them as
            /// strings. GetDecimal throws on DBNull or a non-numeric column. The catch swallows
            /// that, so counters assigned before the failing column keep their text and the later
            /// ones stay empty.
            /// </summary>
            public void GetAlertCounters(out String CriticalAlerts, out String WarningAlerts, out String NotificationAlerts)
            {
                CriticalAlerts = string.Empty;
                WarningAlerts = string.Empty;
                NotificationAlerts = string.Empty;
                try
                {
                    using (var dbRead = clsExecution.getORACLEDataReader(ConnectionString, clsScript.ORACLEScript.ADMIN.GetAlerts()))
                    if (dbRead != null)
                    {
                        if (dbRead.HasRows)
                        {
                            dbRead.Read();
                            CriticalAlerts = dbRead.GetDecimal(0).ToString();
                            WarningAlerts = dbRead.GetDecimal(1).ToString();
                            NotificationAlerts = dbRead.GetDecimal(2).ToString();
                        }
                    }
                }
                catch
                {
                }
            }
            /// <summary>
            /// Reads a multi-row result in which each statistic sits in column 1 of a fixed row
            /// position. The positions are consistent gets, db block gets, executes, hard parses,
            /// soft parses, parse CPU, parse elapsed, physical reads, cursor cache hits, disk
            /// sorts, memory sorts, long-table scans and short-table scans. The query must return
            /// the rows in exactly that order. The result of Read is never checked, so a shorter
            /// result makes GetDecimal throw. That exception is swallowed, and every output after
            /// the failing row keeps its default.
            /// </summary>
            public void GetHitRatio(out String ConsistentGets, out String DBBlockGets, out String Executes,
                                     out String ParseHard, out String ParseSoft, out String ParseCPU, out String ParseElapsed,
                                     out String HardRatio, out String ParseTimeRatio, out Color HardClr, out Color ParseTimeClr, out String PhsicReads, out String CursCacheHits,
                                     out String DHRHitRatio, out String SortDisk, out String SortMem, out String SHRHitRatio, out Color SHRClr,
                                     out String FTSLong, out String FTSShort, out Color FTSClr, out Color DHRClr)
            {
                // These empty strings and white colors are what callers receive for any output the
                // row-by-row reading never reaches.
                ConsistentGets = string.Empty;
                DBBlockGets = string.Empty;
                Executes = string.Empty;
                ParseHard = string.Empty;
                ParseSoft = string.Empty;
                ParseCPU = string.Empty;
                ParseElapsed = string.Empty;
                HardRatio = string.Empty;
                ParseTimeRatio = string.Empty;
                HardClr = Color.White;
                ParseTimeClr = Color.White;
                PhsicReads = string.Empty;
                CursCacheHits = string.Empty;
                DHRHitRatio = string.Empty;
                SortDisk = string.Empty;
                SortMem = string.Empty;
                SHRHitRatio = string.Empty;
                SHRClr = Color.White;
                FTSLong = string.Empty;
                FTSShort = string.Empty;
                FTSClr = Color.White;
                DHRClr = Color.White;
                try
                {
                    using (var dbRead = clsExecution.getORACLEDataReader(ConnectionString, clsScript.ORACLEScript.ADMIN.GetHitRatioDetails()))
                    if (dbRead != null)
                    {
                        if (dbRead.HasRows)
                        {
                            decimal hardRatio, parseRatio;

                            dbRead.Read();
                            ConsistentGets = dbRead.GetDecimal(1).ToString();
                            dbRead.Read();
                            DBBlockGets = dbRead.GetDecimal(1).ToString();
                            dbRead.Read();
                            Executes = dbRead.GetDecimal(1).ToString();
                            dbRead.Read();
                            ParseHard = dbRead.GetDecimal(1).ToString();
                            dbRead.Read();
                            ParseSoft = dbRead.GetDecimal(1).ToString();
                            dbRead.Read();
                            ParseCPU = dbRead.GetDecimal(1).ToString();
                            dbRead.Read();
                            ParseElapsed = dbRead.GetDecimal(1).ToString();
                            // Converts the counters back from their string form through
                            // clsGeneral.ToDecimal and computes the share of executions that were
                            // not hard parses. For example, ParseHard 50 and Executes 10000 give
                            // 100*(1-0.005) = 99.50, which falls in the LimeGreen band. An
                            // Executes of 0 throws DivideByZeroException, which is swallowed. In
                            // that case the seven counters stay set while the ratios and colors
                            // keep their defaults.
                            hardRatio = Math.Round((100 * (1 - (clsGeneral.ToDecimal(ParseHard) / clsGeneral.ToDecimal(Executes)))),2);
                            // Gives ParseCPU as a percentage of ParseElapsed, rounded to two
                            // places. For example, 30 and 40 give 75.00, which is Red. A
                            // ParseElapsed of 0 throws before either ratio string is assigned.
                            parseRatio = Math.Round((100 * clsGeneral.ToDecimal(ParseCPU) / clsGeneral.ToDecimal(ParseElapsed)),2);
                            HardRatio = hardRatio.ToString();
                            ParseTimeRatio = parseRatio.ToString();
                            // Every metric in this class except session load uses the same bands:
                            // 99 or more is LimeGreen, above 95 is GreenYellow, above 90 is
                            // Yellow, and anything else is Red. A value of exactly 95 is therefore
                            // Yellow, and exactly 90 is Red.
                            if (hardRatio >= 99)
                            {
                                HardClr = Color.LimeGreen;
                            }
                            else if (hardRatio > 95)
                            {
                                HardClr = Color.GreenYellow;
                            }
                            else if (hardRatio > 90)
                            {
                                HardClr = Color.Yellow;
                            }
                            else
                            {
                                HardClr = Color.Red;
                            }

                            if (parseRatio >= 99)
                            {
                                ParseTimeClr = Color.LimeGreen;
                            }
                            else if (parseRatio > 95)
                            {
                                ParseTimeClr = Color.GreenYellow;
                            }
                            else if (parseRatio > 90)
                            {
                                ParseTimeClr = Color.Yellow;
                            }
                            else
                            {
                                ParseTimeClr = Color.Red;
                            }

                            dbRead.Read();
                            Decimal physicalreads = dbRead.GetDecimal(1);
                            PhsicReads = physicalreads.ToString();

                            dbRead.Read();
                            Decimal cursorcache = dbRead.GetDecimal(1);
                            CursCacheHits = cursorcache.ToString();

                            // Computes the buffer hit percentage. The +1 keeps the denominator
                            // above zero when both get counters are 0. For example, 2000 physical
                            // reads against 10000 block gets plus 89999 consistent gets gives
                            // 100*(1-2000/100000) = 98.00, which is GreenYellow.
                            Decimal hits = Math.Round((100 * (1 - (physicalreads / (clsGeneral.ToDecimal(DBBlockGets) + clsGeneral.ToDecimal(ConsistentGets) + 1)))),2);
                            DHRHitRatio = hits.ToString();

                            dbRead.Read();
                            Decimal sortdisk = dbRead.GetDecimal(1);
                            SortDisk = sortdisk.ToString();

                            dbRead.Read();
                            Decimal sortmem = dbRead.GetDecimal(1);
                            SortMem = sortmem.ToString();
                            // Gives memory sorts as a percentage of all sorts. For example, 990 in
                            // memory and 10 on disk give 99.00, which is LimeGreen. If both are 0
                            // the division throws, so SHRHitRatio and every later output stay at
                            // default while SortDisk and SortMem are already set.
                            Decimal shr = Math.Round((100 * (sortmem / (sortmem + sortdisk))),2);
                            SHRHitRatio = shr.ToString();
                            if (shr >= 99)
                            {
                                SHRClr = Color.LimeGreen;
                            }
                            else if (shr > 95)
                            {
                                SHRClr = Color.GreenYellow;
                            }
                            else if (shr > 90)
                            {
                                SHRClr = Color.Yellow;
                            }
                            else
                            {
                                SHRClr = Color.Red;
                            }

                            dbRead.Read();
                            // Reads the long-table scan count through ToString and
                            // clsGeneral.ToDecimal instead of GetDecimal, unlike the rows above.
                            Decimal FTSLongTable = clsGeneral.ToDecimal(dbRead[1].ToString());
                            FTSLong = FTSLongTable.ToString();

                            dbRead.Read();
                            String FTSShortTable = dbRead[1].ToString();
                            FTSShort = FTSShortTable.ToString();
                            // Gives short-table scans as a percentage of all table scans. For
                            // example, 960 short and 40 long give 96.00, which is GreenYellow. The
                            // ratio itself is not placed in any out parameter; only FTSClr depends
                            // on it.
                            Decimal ftsratio = Math.Round((100 * ((clsGeneral.ToDecimal(FTSShortTable)) / ((clsGeneral.ToDecimal(FTSShortTable)) + FTSLongTable))),2);

                            if (ftsratio >= 99)
                            {
                                FTSClr = Color.LimeGreen;
                            }
                            else if (ftsratio > 95)
                            {
                                FTSClr = Color.GreenYellow;
                            }
                            else if (ftsratio > 90)
                            {
                                FTSClr = Color.Yellow;
                            }
                            else
                            {
                                FTSClr = Color.Red;
                            }

                            // DHRClr is set last from the hits value computed earlier. A failure
                            // in the sort or table-scan rows therefore leaves DHRClr white even
                            // though DHRHitRatio already has its text.
                            if (hits >= 99)
                            {
                                DHRClr = Color.LimeGreen;
                            }
                            else if (hits > 95)
                            {
                                DHRClr = Color.GreenYellow;
                            }
                            else if (hits > 90)
                            {
                                DHRClr = Color.Yellow;
                            }
                            else
                            {
                                DHRClr = Color.Red;
                            }

                        }
                    }
                }
                catch
                {
                }


            }
            /// <summary>
            /// Reads one row whose eight numeric columns map, in order, to gets, get hits, hit
            /// ratio, pins, reloads, reload ratio, pin hits and pin hit ratio. The three ratios
            /// come from the query as computed there and are not derived here. They are read before
            /// any out value is assigned, so if any one of them fails, all outputs stay at their
            /// defaults.
            /// </summary>
            public void GetLibraryCache(out String LibGets, out String LibGetHits, out String LibHitRatio,
                                            out String LibPinHits, out String Pins, out String Reloads, out String RldRatio, out Color RldClr, out String PinHitRatio, out Color LibClr, out Color PinClr)
            {
                LibGets = string.Empty;
                LibGetHits = string.Empty;
                LibHitRatio = string.Empty;
                Pins = string.Empty;
                Reloads = string.Empty;
                RldRatio = string.Empty;
                RldClr = Color.White;
                PinHitRatio = string.Empty;
                LibClr = Color.White;
                PinClr = Color.White;
                LibPinHits = string.Empty;
                try
                {
                    using (var dbRead = clsExecution.getORACLEDataReader(ConnectionString, clsScript.ORACLEScript.ADMIN.GetLibraryCache()))
                    if (dbRead != null)
                    {
                        if (dbRead.HasRows)
                        {
                            dbRead.Read();
                            decimal libHit = dbRead.GetDecimal(2);
                            Decimal reloadratio = dbRead.GetDecimal(5);
                            Decimal PinHits = dbRead.GetDecimal(7);
                            LibGets = dbRead.GetDecimal(0).ToString();
                            LibGetHits = dbRead.GetDecimal(1).ToString();
                            LibHitRatio = libHit.ToString();
                            Pins = dbRead.GetDecimal(3).ToString();
                            Reloads = dbRead.GetDecimal(4).ToString();
                            RldRatio = reloadratio.ToString();
                            LibPinHits = dbRead.GetDecimal(6).ToString();
                            PinHitRatio = PinHits.ToString();
                            // Uses the same bands as GetHitRatio for the library hit ratio, the
                            // reload ratio and the pin hit ratio. For the reload ratio too, a
                            // higher value gets the greener color.
                            if (libHit >= 99)
                            {
                                LibClr = Color.LimeGreen;
                            }
                            else if (libHit > 95)
                            {
                                LibClr = Color.GreenYellow;
                            }
                            else if (libHit > 90)
                            {
                                LibClr = Color.Yellow;
                            }
                            else
                            {
                                LibClr = Color.Red;
                            }

                            if (reloadratio >= 99)
                            {
                                RldClr = Color.LimeGreen;
                            }
                            else if (reloadratio > 95)
                            {
                                RldClr = Color.GreenYellow;
                            }
                            else if (reloadratio > 90)
                            {
                                RldClr = Color.Yellow;
                            }
                            else
                            {
                                RldClr = Color.Red;
                            }

                            if (PinHits >= 99)
                            {
                                PinClr = Color.LimeGreen;
                            }
                            else if (PinHits > 95)
                            {
                                PinClr = Color.GreenYellow;
                            }
                            else if (PinHits > 90)
                            {
                                PinClr = Color.Yellow;
                            }
                            else
                            {
                                PinClr = Color.Red;
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Reads one row: column 0 gets, column 1 misses, column 2 the hit ratio computed by
            /// the query. The ratio is read first, so a bad value there leaves all four outputs at
            /// their defaults.
            /// </summary>
            public void GetDataDictionaryRatio(out String DDGets, out String DDMiss, out String DDHitRatio, out Color DDClr)
            {
                DDGets = string.Empty;
                DDMiss = string.Empty;
                DDHitRatio = string.Empty;
                DDClr = Color.White;
                try
                {
                    using (var dbRead = clsExecution.getORACLEDataReader(ConnectionString, clsScript.ORACLEScript.ADMIN.GetDataDictionaryRatio()))
                    if (dbRead != null)
                    {
                        if (dbRead.HasRows)
                        {
                            dbRead.Read();
                            Decimal DictionaryHitRatio = dbRead.GetDecimal(2);
                            DDGets = dbRead.GetDecimal(0).ToString();
                            DDMiss = dbRead.GetDecimal(1).ToString();
                            DDHitRatio = DictionaryHitRatio.ToString();

                            // Uses the shared bands. For example, a dictionary hit ratio of 97.5
                            // gives GreenYellow, and exactly 90 gives Red.
                            if (DictionaryHitRatio >= 99)
                            {
                                DDClr = Color.LimeGreen;
                            }
                            else if (DictionaryHitRatio > 95)
                            {
                                DDClr = Color.GreenYellow;
                            }
                            else if (DictionaryHitRatio > 90)
                            {
                                DDClr = Color.Yellow;
                            }
                            else
                            {
                                DDClr = Color.Red;
                            }

                        }
                    }
                }
                catch
                {
                }

            }
            /// <summary>
            /// Takes the current count from column 0 and compares it with the MaxProcesses value
            /// the caller supplies. Here the bands run the other way: 95 percent or more is Red,
            /// above 80 is Yellow, and the rest is LimeGreen. For example, 120 of 150 is exactly
            /// 80, which is LimeGreen, while 143 of 150 is 95.33, which is Red. A MaxProcesses of 0
            /// throws DivideByZeroException before Sessions is assigned, so the swallowed failure
            /// leaves both outputs at their defaults.
            /// </summary>
            public void GetSessionInformation(Decimal MaxProcesses, out String Sessions, out Color SessClr)
            {
                Sessions = string.Empty;
                SessClr = Color.White;
                try
                {
                    using (var dbRead = clsExecution.getORACLEDataReader(ConnectionString, clsScript.ORACLEScript.ADMIN.GetCheckNumberOfProcessInDB()))
                    if (dbRead != null)
                    {
                        if (dbRead.HasRows)
                        {
                            dbRead.Read();
                            Decimal SessionCount = dbRead.GetDecimal(0);
                            // This ratio is not rounded, unlike the others in this class, so band
                            // comparisons use the full decimal value.
                            Decimal sesshitratio = (SessionCount / MaxProcesses) * 100;
                            Sessions = SessionCount.ToString();
                            if (sesshitratio >= 95)
                            {
                                SessClr = Color.Red;
                            }
                            else if (sesshitratio > 80)
                            {
                                SessClr = Color.Yellow;
                            }
                            else
                            {
                                SessClr = Color.LimeGreen;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            /// <summary>
            /// Returns true when the statement runs. Exceptions pass to the caller unchanged, so
            /// the method never returns false.
            /// </summary>
            public bool EnableRestrictedSession()
            {
                try
                {
                    clsExecution.ExecuteCmd(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ADMIN.GetEnableRestrictedSession(), null);
                    return true;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            /// <summary>
            /// Has the same contract as EnableRestrictedSession, but runs the statement that turns
            /// restricted session off.
            /// </summary>
            public bool DisableRestrictedSession()
            {
                try
                {
                    clsExecution.ExecuteCmd(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ADMIN.GetDisableRestrictedSession(), null);
                    return true;
                }
                catch (Exception)
                {
                    throw;
                }
            }

            #endregion

            #region Analysis Information
            /// <summary>
            /// Builds a new four-column string table from the query rows and marks each index name
            /// with "(N)" or "(U)". The flag for row[2] comes from row[4], and the flag for row[3]
            /// comes from row[5]. The method returns null when getData returns null. It returns an
            /// empty table with headers when the data set has no tables. Exceptions are rethrown
            /// unchanged.
            /// </summary>
            public DataTable GetIncludedIndexAnalysis(String OWNER)
            {
                DataTable result = null;
                // The suffix variables are declared outside the loop, but both are reassigned on
                // every row, so no value carries over from one row to the next.
                String IncludedIndexIsUniq = "", IncludingIndexIsUnq = "";
                try
                {
                    var ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Analysis.GetIncludedIndexAnalysis(OWNER), true);
                    if (ds != null)
                    {
                        result = new DataTable("IncludedIndex");
                        result.Columns.Add("OWNER");
                        result.Columns.Add("TABLE NAME");
                        result.Columns.Add("INCLUDED INDEX");
                        result.Columns.Add("INCLUDING INDEX");

                        if (ds.Tables.Count > 0)
                        {
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                // Only the exact text "0" counts as non-unique. Any other value,
                                // including the empty string from a DBNull, is marked "(U)". For
                                // example, "IDX_A" with flag 0 becomes "IDX_A(N)".
                                if (row[4].ToString().Equals("0"))
                                {
                                    IncludedIndexIsUniq = "(N)";
                                }
                                else
                                {
                                    IncludedIndexIsUniq = "(U)";
                                }

                                if (row[5].ToString().Equals("0"))
                                {
                                    IncludingIndexIsUnq = "(N)";
                                }
                                else
                                {
                                    IncludingIndexIsUnq = "(U)";
                                }

                                result.Rows.Add(new String[] { row[0].ToString(), row[1].ToString(), row[2].ToString() + IncludedIndexIsUniq, row[3].ToString() + IncludingIndexIsUnq });
                            }
                        }

                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return result;

            }
            /// <summary>
            /// Reorders the query columns into six labelled columns: row[4] and row[5] become the
            /// non-unique owner and name, row[0] and row[1] the table owner and name, and row[2]
            /// and row[3] the unique owner and name. The null and empty-data-set rules are the same
            /// as in GetIncludedIndexAnalysis.
            /// </summary>
            public DataTable GetMissingIndexUniquenessAnalysis(String OWNER)
            {
                DataTable result = null;
                String IncludedIndexIsUniq = "", IncludingIndexIsUnq = "";
                try
                {
                    var ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Analysis.GetMissingIndexUniquenessAnalysis(OWNER), true);
                    if (ds != null)
                    {
                        result = new DataTable("MissingIndexUniq");
                        result.Columns.Add("NON-UNIQUE INDEX OWNER");
                        result.Columns.Add("NON-UNIQUE INDEX NAME");
                        result.Columns.Add("TABLE OWNER");
                        result.Columns.Add("TABLE NAME");
                        result.Columns.Add("UNIQUE INDEX OWNER");
                        result.Columns.Add("UNIQUE INDEX NAME");

                        if (ds.Tables.Count > 0)
                        {
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                // IncludingIndexIsUnq, taken from row[6], is appended to row[3] in
                                // the last column. IncludedIndexIsUniq, taken from row[7], is
                                // appended to row[5] in the second column. Keep each flag paired
                                // with its name column when editing this mapping.
                                if (row[6].ToString().Equals("0"))
                                {
                                    IncludingIndexIsUnq = "(N)";
                                }
                                else
                                {
                                    IncludingIndexIsUnq = "(U)";
                                }

                                if (row[7].ToString().Equals("0"))
                                {
                                    IncludedIndexIsUniq = "(N)";
                                }
                                else
                                {
                                    IncludedIndexIsUniq = "(U)";
                                }

                                result.Rows.Add(new String[] { row[4].ToString(), row[5].ToString() + IncludedIndexIsUniq, row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString() + IncludingIndexIsUnq });
                            }
                        }

                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return result;

            }

            /// <summary>
            /// Passes IncludedIndexName and TableName to the script builder and returns the first
            /// result table. It returns null when getData returns null, and rethrows any exception.
            /// </summary>
            public DataTable GetIncludedIndexInfo(String IncludedIndexName, String OWNER, String TableName)
            {
                DataTable result = null;
                try
                {
                    var ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Analysis.GetIncludedIndexInfo(IncludedIndexName, TableName), false);
                    if (ds != null)
                    {
                        result = ds.Tables[0];
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return result;

            }
            /// <summary>
            /// Mirrors GetIncludedIndexInfo, using the including index name.
            /// </summary>
            public DataTable GetIncludingIndexInfo(String IncludingIndexName, String OWNER, String TableName)
            {
                DataTable result = null;
                try
                {
                    var ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Analysis.GetIncludingIndexInfo(IncludingIndexName, TableName), false);
                    if (ds != null)
                    {
                        result = ds.Tables[0];
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return result;

            }
            /// <summary>
            /// Renames the first four columns in place and returns that same table. The query must
            /// return at least four columns, or Columns[3] throws and the exception is rethrown.
            /// There is no Tables.Count check, so a data set without tables also throws.
            /// </summary>
            public DataTable GetUnindexedConstraintsAnalysis(String OWNER, String ReferenceTableName)
            {
                DataTable result = null;
                try
                {
                    var ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Analysis.GetUnindexedConstraintsAnalysis(OWNER, ReferenceTableName), true);
                    if (ds != null)
                    {
                        ds.Tables[0].Columns[0].ColumnName = "OWNER";
                        ds.Tables[0].Columns[1].ColumnName = "TABLE NAME";
                        ds.Tables[0].Columns[2].ColumnName = "CONSTRAINT NAME";
                        ds.Tables[0].Columns[3].ColumnName = "NUMBER OF ROWS";
                        result = ds.Tables[0];
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return result;

            }

            /// <summary>
            /// Builds "create index" text but does not run it. For example, owner HR, table EMP,
            /// key EMP_DEPT_FK and columns DEPT_ID and LOC_ID give "create index HR.EMP_DEPT_FK_IDX
            /// on HR.EMP(DEPT_ID,LOC_ID)". When the reader is null, the method returns an empty
            /// string.
            /// </summary>
            public String GetCreateIndexCommand(String OWNER, String TableName, String ForeignKeyName)
            {
                String result = string.Empty;
                try
                {
                    using (var dbRead = clsExecution.getORACLEDataReader(ConnectionString, clsScript.ORACLEScript.Analysis.GetUnindexedConstraintColumns(OWNER, TableName, ForeignKeyName)))
                    if (dbRead != null)
                    {
                        // Reading the first row apart from the loop keeps the joined list from
                        // starting with a comma. Columns appear in the order the reader returns
                        // them.
                        if (dbRead.Read())
                        {
                            result = dbRead.GetString(0);
                        }
                        while (dbRead.Read())
                        {
                            result += "," + dbRead.GetString(0);
                        }
                        // Inserts owner, key and table names as given, without quoting. If no
                        // column rows came back, the text ends with empty parentheses.
                        result = "create index " + OWNER + "." + ForeignKeyName + "_IDX on " + OWNER + "." + TableName + "(" + result + ")";
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return result;

            }

            /// <summary>
            /// Renames the four result columns and returns the table. It returns null when getData
            /// returns null or the data set has no tables.
            /// </summary>
            public DataTable GetTablesWithoutIndexes(String OWNER)
            {
                DataTable result = null;
                try
                {
                    var ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Analysis.GetTablesWithoutIndexes(), true);
                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            ds.Tables[0].Columns[0].ColumnName = "TABLE NAME";
                            ds.Tables[0].Columns[1].ColumnName = "NUMBER OF ROWS";
                            ds.Tables[0].Columns[2].ColumnName = "AVG ROW LENGTH";
                            ds.Tables[0].Columns[3].ColumnName = "NUMBER OF BLOCKS";
                            result = ds.Tables[0];
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return result;

            }

            #endregion

            #region Creation Information
            /// <summary>
            /// Unlike the analysis methods, the empty catch here turns any failure into a null
            /// return. A null means either an error or no data set, so callers must handle null.
            /// </summary>
            public DataTable GetOwners()
            {
                DataTable result = null;

                try
                {
                    var ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Users.GetAllUsers(), false);
                    if (ds != null)
                    {
                        result = ds.Tables[0];
                    }
                }
                catch
                {
                }

                return result;

            }
            /// <summary>
            /// Follows the same null-on-failure rule as GetOwners, but uses the DBA users query.
            /// </summary>
            public DataTable GetDBA_USERS()
            {
                DataTable result = null;

                try
                {
                    var ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Users.GetDBAUsers(), false);
                    if (ds != null)
                    {
                        result = ds.Tables[0];
                    }
                }
                catch
                {
                }

                return result;

            }

            #endregion


        }
        #endregion

        #region manage sql-server class

        public class ManageSQL
        {

        }

        #endregion

        #region CreateAlterOracleDB Class

        public partial class CreateAlterOracleDB
        {

    #region Constructors

            /// <summary>
            /// Creates all five lists, so the list getters return non-null lists right after
            /// construction.
            /// </summary>
            public CreateAlterOracleDB()
            {
                _Roles = new List<OracleRole>();
                _SystemPrivileges = new List<OracleSystemPrivilege>();
                _DBQuotas = new List<OracleDBQuotas>();
                _RolesRemoved = new List<string>();
                _SystemPrivilegesRemoved = new List<string>();
            }

            #endregion

    #region Public Properties

            /// <summary>
            /// Validate requires Name. It also requires Password or GlobalDistinguishedName
            /// depending on Authentication.
            /// </summary>
            public String Name { get; set; }
            public String Profile { get; set; }
            public eAccountType Status { get; set; }
            public eAuthentication Authentication { get; set; }
            public String Password { get; set; }
            public Boolean ExpirePassword { get; set; }
            public String GlobalDistinguishedName { get; set; }
            public String DefaultTablespace { get; set; }
            public String TemporaryTablespace { get; set; }

            /// <summary>
            /// The getters return the same list instances they hold, so callers add and remove
            /// items directly. With no setter, the reference itself cannot be replaced from
            /// outside.
            /// </summary>
            public List<String> RolesRemoved { get { return _RolesRemoved; } }
            public List<String> SystemPrivilegesRemoved { get { return _SystemPrivilegesRemoved; } }

            /// <summary>
            /// These lists hold typed role, privilege and quota objects, while the two removed
            /// lists hold names only, as strings.
            /// </summary>
            public List<OracleRole> Roles { get { return _Roles; } }
            public List<OracleSystemPrivilege> SystemPrivileges { get { return _SystemPrivileges; } }
            public List<OracleDBQuotas> DBQuotas { get { return _DBQuotas; } }


            #endregion

   

    #region Private Methods

            /// <summary>
            /// Throws a plain Exception at the first missing field. Name is checked before any
            /// authentication field, so when several are missing, only the Name message appears.
            /// </summary>
            private void Validate()
            {
                if (String.IsNullOrEmpty(Name))
                {
                    throw new Exception("Database name has not been specified.");
                }
                // Authentication values other than Password and Global fall through the switch
                // with no further check.
                switch (Authentication)
                {
                    case eAuthentication.Password:
                        {
                            if (String.IsNullOrEmpty(Password))
                            {
                                throw new Exception("Password has not been specified.");
                            }
                            break;
                        }
                    case eAuthentication.Global:
                        {
                            if (String.IsNullOrEmpty(GlobalDistinguishedName))
                            {
                                throw new Exception("Global Distinguished name has not been specified.");
                            }
                            break;
                        }

                }

            }

            #endregion

            #region privates


            /// <summary>
            /// Backing storage for the list properties, created in the constructor.
            /// </summary>
            List<String> _RolesRemoved;
            List<String> _SystemPrivilegesRemoved;
            List<OracleRole> _Roles;
            List<OracleSystemPrivilege> _SystemPrivileges;
            List<OracleDBQuotas> _DBQuotas;

            #endregion

        }
          #endregion
    }
}
