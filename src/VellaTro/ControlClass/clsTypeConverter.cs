/*
 * Translates data type descriptions between .NET CLR types, SqlDbType, OracleDbType and OleDbType,
 * and supplies type-name lists for SQL Server and Oracle. A fixed table of SQL Server to Oracle
 * type pairs, each side a DataTypeDetails record of name, size, precision and scale, is rebuilt on
 * every call and then filtered by name in either direction. SaveDefaultDataTypeMapping writes that
 * table to an XML file as a DataTable of paired SQL and ORACLE columns, unless the file already
 * holds rows. getDataMapping reads such a file back as a DataTable. IntegerTypeConverter catches
 * failed integer conversions, shows a message and keeps the property's current value.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml;

namespace VellaTro.ControlClass
{
    /// <summary>
    /// Static so the string and OracleDbType conversions below can be called as extension methods,
    /// e.g. "Int".ToSqlDbType().
    /// </summary>
    public static class clsTypeConverter
    {
        /// <summary>
        /// Builds the list by walking every member of SqlDbType, so it follows whatever the enum
        /// defines. A new list is returned on each call, so callers may change it freely.
        /// </summary>
        public static List<string> GetSqlDbTypes()
        {
            List<string> lList = new List<string>();
            // Each name goes through clsGeneral.ToStringNew and is then upper-cased, so the
            // entries come out like "BIGINT" or "VARCHAR" rather than in the enum's mixed case.
            foreach (SqlDbType sqlDbType in Enum.GetValues(typeof(SqlDbType)))
                lList.Add(clsGeneral.ToStringNew(sqlDbType).ToUpper());
            return lList;
        }

        /// <summary>
        /// Returns a fixed, hand-written set of Oracle type names, sorted before return. "LONG" and
        /// "MLSLABEL" appear twice in the initializer, so each shows up twice, side by side, after
        /// sorting.
        /// </summary>
        public static List<string> GetOracleDbType()
        {
            List<string> lList = new List<string>()
                                    {
                                        "VARCHAR2"  ,
                                        "NVARCHAR2" ,
                                        "VARCHAR"   ,
                                        "CHAR"	    ,
                                        "NCHAR"     ,
                                        "NUMBER"    ,
                                        "PLS_INTEGER",
                                        "BINARY_INTEGER"    ,
                                        "LONG"      ,
                                        "DATE"      ,
                                        "TIMESTAMP" ,
                                        "INTERVAL YEAR",
                                        "INTERVAL DAY"  ,
                                        "RAW"           ,
                                        "LONG RAW"      ,
                                        "ROWID"         ,
                                        "UROWID"        ,
                                        "MLSLABEL"      ,
                                        "CLOB"          ,
                                        "NCLOB"         ,
                                        "BLOB"          ,
                                        "BFILE"         ,
                                        "XMLType"       ,
                                        "LONG"          ,
                                        "INTEGER"       ,
                                        "FLOAT"         ,
                                        "MLSLABEL"
                                    };
            // List.Sort with no comparer uses the default culture-aware string comparison, so the
            // mixed-case "XMLType" sorts among the upper-case names and is not pushed to the end.
            lList.Sort();
            return lList;
        }


        /// <summary>
        /// Parses text such as "SqlDbType.Int" or "Int" into a SqlDbType by a case-insensitive
        /// match on the enum member names. VarChar is the result whenever nothing matches,
        /// including for an empty string. A null argument throws on Split.
        /// </summary>
        public static System.Data.SqlDbType ToSqlDbType(this String StringDataType)
        {
            SqlDbType sDbtype = SqlDbType.VarChar;
            // Splitting on '.' lets a qualified form be given. With exactly one dot only the part
            // after it is compared. With no dot, or with more than one, the whole string is
            // compared, and since enum names contain no dots, text such as "a.b.c" ends on
            // VarChar.
            string[] arrStringDataType = StringDataType.Split(new char[] { '.' });
            foreach (SqlDbType sqlDbType in Enum.GetValues(typeof(SqlDbType)))
            {
                // The enum loop only gives one name to compare against per pass; the part count is
                // checked again each time, but its result cannot change between passes.
                if (arrStringDataType.Length == 2)
                {
                    // Example: "SqlDbType.money" splits into ["SqlDbType", "money"]; "MONEY"
                    // equals the upper-cased name of SqlDbType.Money, so that member is taken.
                    if (sqlDbType.ToString().ToUpper() == arrStringDataType[1].ToUpper())
                    {
                        sDbtype = sqlDbType;
                        break;
                    }
                    else if (arrStringDataType[1].ToUpper() == "NUMERIC")
                    {
                        // SqlDbType has no Numeric member, so "NUMERIC" after the dot is mapped to
                        // Decimal. This test sits in the same pass as the name test, so it fires
                        // on the first enum member that fails to match.
                        sDbtype = SqlDbType.Decimal;
                        break;
                    }
                }
                else if (sqlDbType.ToString().ToUpper() == StringDataType.ToUpper())
                {
                    // Unqualified form: "datetime" matches SqlDbType.DateTime regardless of case.
                    sDbtype = sqlDbType;
                    break;
                }
                else if (StringDataType.ToUpper() == "NUMERIC")
                {
                    sDbtype = SqlDbType.Decimal;
                    break;
                }
            }

            // Result is VarChar unless a break above replaced it.
            return sDbtype;
        }

        /// <summary>
        /// Same parsing rules as ToSqlDbType, applied to OracleDbType: an optional single
        /// dot-qualified prefix is ignored, matching is case-insensitive, and Varchar2 is the
        /// result when nothing matches. Unlike the SQL Server version there is no special word
        /// handled here, so "NUMBER" falls back to Varchar2, because OracleDbType has no member
        /// with that name.
        /// </summary>
        public static OracleDbType ToOracleDbType(this String StringDataType)
        {
            OracleDbType ODbtype = OracleDbType.Varchar2;
            string[] arrStringDataType = StringDataType.Split(new char[] { '.' });
            // Example: "OracleDbType.clob" compares "CLOB" against each member's upper-cased name
            // and stops at OracleDbType.Clob.
            foreach (OracleDbType oracleDbType in Enum.GetValues(typeof(OracleDbType)))
            {
                // Text with two or more dots goes to the whole-string comparison below and so
                // cannot match any member.
                if (arrStringDataType.Length == 2)
                {
                    if (oracleDbType.ToString().ToUpper() == arrStringDataType[1].ToUpper())
                    {
                        ODbtype = oracleDbType;
                        break;
                    }
                }
                else if (oracleDbType.ToString().ToUpper() == StringDataType.ToUpper())
                {
                    ODbtype = oracleDbType;
                    break;
                }
            }

            // Varchar2 unless a match replaced it.
            return ODbtype;
        }

        /// <summary>
        /// Maps a CLR type name, such as "System.Int32", to an OracleDbType by resolving it with
        /// Type.GetType and comparing it against a fixed chain of types. The first matching branch
        /// wins. Any type not listed, and any name that does not resolve, returns Varchar2.
        /// </summary>
        public static OracleDbType ConvertTypeToOracleDbType(this String dbType)
        {
            // Type.GetType resolves a namespace-qualified name only for types in the calling
            // assembly or the core library; the Oracle.ManagedDataAccess.Types branches therefore
            // need an assembly-qualified name, or the lookup yields null and the result is
            // Varchar2. A null argument throws ArgumentNullException.
            Type currenttype = Type.GetType(dbType);
            // Worked example: "System.Int64" resolves to long and gives Int64. "System.Char" and
            // "System.Char[]" both give Varchar2, as does "System.Boolean", which has no branch.
            if (currenttype == typeof(string))
                return OracleDbType.Varchar2;
            else if (currenttype == typeof(DateTime))
                return OracleDbType.Date;
            else if (currenttype == typeof(long))
                return OracleDbType.Int64;
            else if (currenttype == typeof(int))
                return OracleDbType.Int32;
            else if (currenttype == typeof(short))
                return OracleDbType.Int16;
            else if (currenttype == typeof(byte))
                return OracleDbType.Byte;
            else if (currenttype == typeof(byte[]))
                return OracleDbType.Raw;
            else if (currenttype == typeof(decimal))
                return OracleDbType.Decimal;
            else if (currenttype == typeof(float))
                return OracleDbType.Single;
            else if (currenttype == typeof(double))
                return OracleDbType.Double;
            else if (currenttype == typeof(char))
                return OracleDbType.Varchar2;
            else if (currenttype == typeof(char[]))
                return OracleDbType.Varchar2;
            else if (currenttype == typeof(float))
                return OracleDbType.Single;
            else if (currenttype == typeof(TimeSpan))
                return OracleDbType.IntervalDS;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleBFile))
                return OracleDbType.BFile;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleBinary))
                return OracleDbType.Raw;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleBlob))
                return OracleDbType.Blob;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleClob))
                return OracleDbType.Clob;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleDate))
                return OracleDbType.Date;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleDecimal))
                return OracleDbType.Decimal;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleIntervalDS))
                return OracleDbType.IntervalDS;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleIntervalYM))
                return OracleDbType.IntervalYM;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleRefCursor))
                return OracleDbType.RefCursor;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleString))
                return OracleDbType.Varchar2;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleTimeStamp))
                return OracleDbType.TimeStamp;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleTimeStampLTZ))
                return OracleDbType.TimeStampLTZ;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleTimeStampTZ))
                return OracleDbType.TimeStampTZ;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleXmlType))
                return OracleDbType.XmlType;
            else if (currenttype == typeof(Oracle.ManagedDataAccess.Types.OracleRefCursor))
                return OracleDbType.RefCursor;
            else
                return OracleDbType.Varchar2;
        }
        /// <summary>
        /// Turns an OracleDbType into the type word used in Oracle DDL. All integer, decimal and
        /// floating members give "NUMBER". Varchar2, Date, Byte, Raw and NVarchar2 give the enum
        /// member's own name, in its mixed case. Every other member, for example Clob, gives
        /// "Varchar2".
        /// </summary>
        public static String ConvertOracleDbTypeToORACLEDB(this OracleDbType dbType)
        {
            // Worked example: Int32 returns "NUMBER"; NVarchar2 returns "NVarchar2"; Blob matches
            // no branch and returns "Varchar2".
            if (dbType == OracleDbType.Varchar2)
                return OracleDbType.Varchar2.ToString();
            else if (dbType == OracleDbType.Date)
                return OracleDbType.Date.ToString();
            else if (dbType == OracleDbType.Int64)
                return "NUMBER";
            else if (dbType == OracleDbType.Int32)
                return "NUMBER";
            else if (dbType == OracleDbType.Int16)
                return "NUMBER";
            else if (dbType == OracleDbType.Byte)
                return OracleDbType.Byte.ToString();
            else if (dbType == OracleDbType.Raw)
                return OracleDbType.Raw.ToString();
            else if (dbType == OracleDbType.Decimal)
                return "NUMBER";
            else if (dbType == OracleDbType.Single)
                return "NUMBER";
            else if (dbType == OracleDbType.Double)
                return "NUMBER";
            else if (dbType == OracleDbType.NVarchar2)
                return OracleDbType.NVarchar2.ToString();
            else if (dbType == OracleDbType.Single)
                return "NUMBER";
            else
                return OracleDbType.Varchar2.ToString();
        }


        /// <summary>
        /// Maps a CLR type name to an OleDbType in the same way as ConvertTypeToOracleDbType:
        /// resolve with Type.GetType, then test against a fixed chain of types. Unlisted or
        /// unresolved names give Char. A null argument throws ArgumentNullException.
        /// </summary>
        public static OleDbType ConvertTypeToOleDbType(this String dbType)
        {
            // Only types that Type.GetType can find from a namespace-qualified name are matched
            // here, e.g. "System.Guid" gives Guid and "System.Object" gives Variant.
            Type currenttype = Type.GetType(dbType);
            // The signed types map to the signed OLE DB integers, with sbyte giving TinyInt. The
            // unsigned types map to the Unsigned* members, so byte gives UnsignedTinyInt, not
            // TinyInt.
            if (currenttype == typeof(long))
                return OleDbType.BigInt;
            else if (currenttype == typeof(byte[]))
                return OleDbType.Binary;
            else if (currenttype == typeof(bool))
                return OleDbType.Boolean;
            else if (currenttype == typeof(string))
                return OleDbType.Char;
            else if (currenttype == typeof(DateTime))
                return OleDbType.Date;
            else if (currenttype == typeof(TimeSpan))
                return OleDbType.DBTime;
            else if (currenttype == typeof(decimal))
                return OleDbType.Decimal;
            else if (currenttype == typeof(double))
                return OleDbType.Double;
            else if (currenttype == typeof(Exception))
                return OleDbType.Error;
            else if (currenttype == typeof(Guid))
                return OleDbType.Guid;
            else if (currenttype == typeof(int))
                return OleDbType.Integer;
            else if (currenttype == typeof(float))
                return OleDbType.Single;
            else if (currenttype == typeof(short))
                return OleDbType.SmallInt;
            else if (currenttype == typeof(sbyte))
                return OleDbType.TinyInt;
            else if (currenttype == typeof(ulong))
                return OleDbType.UnsignedBigInt;
            else if (currenttype == typeof(uint))
                return OleDbType.UnsignedInt;
            else if (currenttype == typeof(ushort))
                return OleDbType.UnsignedSmallInt;
            else if (currenttype == typeof(byte))
                return OleDbType.UnsignedTinyInt;
            else if (currenttype == typeof(object))
                return OleDbType.Variant;
            else
                return OleDbType.Char;
        }

        /// <summary>
        /// Builds the default SQL Server to Oracle type table, with SQL Server types as keys and
        /// their Oracle counterparts as values. A fresh dictionary is created on every call, so
        /// changes a caller makes to it never reach later callers.
        /// </summary>
        public static Dictionary<DataTypeDetails, DataTypeDetails> SqlKey_OracleValue_PairDataTypeConversionDictionary()
        {
            // DataTypeDetails does not override Equals or GetHashCode, so each new key is a
            // distinct object. That is why names such as TEXT, BINARY, IMAGE, VARBINARY and
            // TIMESTAMP can appear twice without Add throwing, and why every lookup below filters
            // on DataTypeName instead of indexing by key. On the Oracle side, Size holds the digit
            // count for numeric targets, e.g. BIGINT to NUMBER with Size 19, while MONEY uses
            // Precision 19 and Scale 4 instead.
            return new Dictionary<DataTypeDetails, DataTypeDetails>()
            {
                {new DataTypeDetails(){DataTypeName="BIGINT",            Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NUMBER",    Precision=0,    Scale=0,    Size=19     }},
                {new DataTypeDetails(){DataTypeName="INT",               Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NUMBER",    Precision=0,    Scale=0,    Size=10     }},
                {new DataTypeDetails(){DataTypeName="INTEGER",           Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NUMBER",    Precision=0,    Scale=0,    Size=10     }},
                {new DataTypeDetails(){DataTypeName="SMALLINT",          Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NUMBER",    Precision=0,    Scale=0,    Size=6      }},
                {new DataTypeDetails(){DataTypeName="TINYINT",           Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NUMBER",    Precision=0,    Scale=0,    Size=3      }},
                {new DataTypeDetails(){DataTypeName="REAL",              Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="FLOAT",     Precision=0,    Scale=0,    Size=23     }},
                {new DataTypeDetails(){DataTypeName="FLOAT",             Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="FLOAT",     Precision=0,    Scale=0,    Size=49     }},
                {new DataTypeDetails(){DataTypeName="BIT",               Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NUMBER",    Precision=0,    Scale=0,    Size=1      }},
                {new DataTypeDetails(){DataTypeName="CHAR",              Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="CHAR",      Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="VARCHAR",           Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="VARCHAR2",  Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="TEXT",              Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="CLOB",      Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="TEXT",              Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="LONG",      Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="BINARY",            Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="BLOB",      Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="IMAGE",             Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="BLOB",      Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="IMAGE",             Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="LONG RAW",  Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="BINARY",            Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="RAW",       Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="VARBINARY",         Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="BLOB",      Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="VARBINARY",         Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="RAW",       Precision=0,    Scale=0,    Size=0      }},                
                {new DataTypeDetails(){DataTypeName="DATETIME",          Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="DATE",      Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="SMALLDATETIME",     Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="DATE",      Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="DATETIME2",         Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="DATE",      Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="DATETIMEOFFSET",    Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="DATE",      Precision=0,    Scale=0,    Size=0      }},                
                {new DataTypeDetails(){DataTypeName="DATE",              Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="DATE",      Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="TIME",              Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="DATE",      Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="MONEY",             Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NUMBER",    Precision=19,   Scale=4,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="NCHAR",             Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NCHAR",     Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="VARCHAR(MAX)",      Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="CLOB",      Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="NVARCHAR",          Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NVARCHAR2", Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="SMALLMONEY",        Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NUMBER",    Precision=10,   Scale=4,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="TIMESTAMP",         Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NUMBER",    Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="TIMESTAMP",         Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="RAW",       Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="DECIMAL",           Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NUMBER",    Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="NUMERIC",           Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NUMBER",    Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="NVARCHAR(MAX)",     Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NCLOB",     Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="NTEXT",             Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="NCLOB",     Precision=0,    Scale=0,    Size=0      }},
                {new DataTypeDetails(){DataTypeName="UNIQUEIDENTIFIER",  Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="CHAR",      Precision=0,    Scale=0,    Size=36     }},
                {new DataTypeDetails(){DataTypeName="XML",               Precision=0,  Scale=0,  Size=0  }, new DataTypeDetails() {DataTypeName="XMLTYPE",   Precision=0,    Scale=0,    Size=0      }},
            };
        }

        /// <summary>
        /// Describes one side of a type mapping. A zero in Size, Precision or Scale means no value
        /// was given, and SaveDefaultDataTypeMapping writes such a zero as an empty string.
        /// </summary>
        public class DataTypeDetails
        {
            /// <summary>
            /// Type word compared case-insensitively by the lookup methods, e.g. "NVARCHAR" or
            /// "NUMBER".
            /// </summary>
            public String DataTypeName { get; set; }
            public Int32 Size { get; set; }
            /// <summary>
            /// Not set by any entry in the default table, so it stays false there.
            /// </summary>
            public Boolean SizeIsMax { get; set; }
            public Int32 Precision { get; set; }
            public Int32 Scale { get; set; }
        }

        /// <summary>
        /// True when the default table has at least one pair whose names match both arguments,
        /// ignoring case. Example: ("text", "long") is true, while ("TEXT", "VARCHAR2") is false.
        /// </summary>
        public static bool IsSql_And_Oracle_DataTypeEquivalent(string SqlDataType, string OracleDataType)
        {
            return getSql_And_Oracle_DataTypeEquivalent(SqlDataType, OracleDataType).Count > 0;
        }
        /// <summary>
        /// Returns every pair whose SQL Server name equals SqlDataType and whose Oracle name equals
        /// OracleDataType. The list is empty, never null, when none match.
        /// </summary>
        public static List<KeyValuePair<DataTypeDetails, DataTypeDetails>> getSql_And_Oracle_DataTypeEquivalent(string SqlDataType, string OracleDataType)
        {
            // ToList copies the freshly built dictionary into a list so FindAll can be used on it;
            // the table is rebuilt each time this runs.
            return SqlKey_OracleValue_PairDataTypeConversionDictionary().ToList().FindAll(
                    delegate(KeyValuePair<DataTypeDetails, DataTypeDetails> fnd)
                        {
                            // The comparison uses the current culture, ignoring case, so results
                            // depend on the thread culture for letters whose case mapping differs
                            // between cultures. A null name in the table would throw here, though
                            // every default entry sets one.
                            return fnd.Key.DataTypeName.Equals(SqlDataType, StringComparison.CurrentCultureIgnoreCase) && fnd.Value.DataTypeName.Equals(OracleDataType, StringComparison.CurrentCultureIgnoreCase);
                        }
                );
        }


        /// <summary>
        /// Reverse lookup: returns the SQL Server side of every pair whose Oracle name matches, in
        /// the dictionary's enumeration order. Example: "DATE" gives DATETIME, SMALLDATETIME,
        /// DATETIME2, DATETIMEOFFSET, DATE and TIME. An unknown name gives an empty list.
        /// </summary>
        public static List<DataTypeDetails> getSqlDataTypeEquavalent(string OracleDataType)
        {
            List<DataTypeDetails> DataLst = new List<DataTypeDetails>();
            // Matches on the Oracle value only; the SQL Server key name plays no part in the
            // filter.
            List<KeyValuePair<DataTypeDetails, DataTypeDetails>> SqlKeyLst = SqlKey_OracleValue_PairDataTypeConversionDictionary().ToList().FindAll(
                    delegate(KeyValuePair<DataTypeDetails, DataTypeDetails> fnd)
                    {
                        return fnd.Value.DataTypeName.Equals(OracleDataType, StringComparison.CurrentCultureIgnoreCase);
                    }
                );
            // Keeps only the key half of each matching pair, which drops the Oracle size,
            // precision and scale.
            foreach (KeyValuePair<DataTypeDetails, DataTypeDetails> keyval in SqlKeyLst)
                DataLst.Add(keyval.Key);
            return DataLst;
        }

        /// <summary>
        /// Same filter as getSqlDataTypeEquavalent, but returns the whole pairs, so the Oracle
        /// side's size, precision and scale stay available to the caller.
        /// </summary>
        public static List<KeyValuePair<DataTypeDetails, DataTypeDetails>> getSqlDataTypeEquavalentList(string OracleDataType)
        {
            List<DataTypeDetails> DataLst = new List<DataTypeDetails>();
            // Matches on the Oracle name, case-insensitively in the current culture. The result is
            // empty when nothing matches.
            return SqlKey_OracleValue_PairDataTypeConversionDictionary().ToList().FindAll(
                    delegate(KeyValuePair<DataTypeDetails, DataTypeDetails> fnd)
                    {
                        return fnd.Value.DataTypeName.Equals(OracleDataType, StringComparison.CurrentCultureIgnoreCase);
                    }
                );
        }

        /// <summary>
        /// Forward lookup: returns the Oracle side of every pair whose SQL Server name matches.
        /// Example: "IMAGE" gives BLOB and LONG RAW; "MONEY" gives one NUMBER entry with Precision
        /// 19 and Scale 4. An unknown name gives an empty list, not null.
        /// </summary>
        public static List<DataTypeDetails> getOracleDataTypeEquavalent(string SqlDataType)
        {
            List<DataTypeDetails> DataLst = new List<DataTypeDetails>();
            // Matches on the SQL Server key name only.
            List<KeyValuePair<DataTypeDetails, DataTypeDetails>> SqlKeyLst = SqlKey_OracleValue_PairDataTypeConversionDictionary().ToList().FindAll(
                    delegate(KeyValuePair<DataTypeDetails, DataTypeDetails> fnd)
                    {
                        return fnd.Key.DataTypeName.Equals(SqlDataType, StringComparison.CurrentCultureIgnoreCase);
                    }
                );
            // The count test only skips an empty loop; the result is the same without it.
            if (SqlKeyLst.Count > 0)
            {
                foreach (KeyValuePair<DataTypeDetails, DataTypeDetails> keyval in SqlKeyLst)
                    DataLst.Add(keyval.Value);
            }
            return DataLst;
        }

        /// <summary>
        /// Same filter as getOracleDataTypeEquavalent, but keeps the full pairs so that both sides'
        /// details reach the caller.
        /// </summary>
        public static List<KeyValuePair<DataTypeDetails, DataTypeDetails>> getOracleDataTypeEquavalentList(string SqlDataType)
        {
            List<DataTypeDetails> DataLst = new List<DataTypeDetails>();
            // Case-insensitive, current-culture match on the key's DataTypeName; an empty list
            // when nothing matches.
            return SqlKey_OracleValue_PairDataTypeConversionDictionary().ToList().FindAll(
                    delegate(KeyValuePair<DataTypeDetails, DataTypeDetails> fnd)
                    {
                        return fnd.Key.DataTypeName.Equals(SqlDataType, StringComparison.CurrentCultureIgnoreCase);
                    }
                );
        }


        #region DataTypeMappings for Import
        /// <summary>
        /// An Int32Converter for property editing: when the text cannot be converted, it shows the
        /// error in a message box and keeps the property's existing value instead of passing the
        /// exception on.
        /// </summary>
        public class IntegerTypeConverter : Int32Converter
        {
            /// <summary>
            /// Instance flag set while the message box is open, so a conversion that fails again
            /// during that time does not stack a second box.
            /// </summary>
            private bool bMsgboxIsVisible;
            /// <summary>
            /// Requires a context whose PropertyDescriptor and Instance are set, because the
            /// failure path reads the current value through them.
            /// </summary>
            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                try
                {
                    // Successful conversions are returned unchanged from Int32Converter, e.g. "42"
                    // becomes 42.
                    return base.ConvertFrom(context, culture, value);
                }
                catch (Exception ex)
                {
                    // The box is shown only when no box from this converter is already open.
                    if (!bMsgboxIsVisible)
                    {
                        // Set before the call because MsgBox blocks until the user closes it.
                        bMsgboxIsVisible = true;
                        Microsoft.VisualBasic.Interaction.MsgBox(ex.Message, Microsoft.VisualBasic.MsgBoxStyle.Exclamation, "Invalid Data");
                    }
                    // Cleared after the box closes, so the next failed edit shows a message again.
                    bMsgboxIsVisible = false;
                    // Returning the property's current value makes the failed edit a no-op: the
                    // value before the edit is written back.
                    return context.PropertyDescriptor.GetValue(context.Instance);
                }
            }
        }
        /// <summary>
        /// True only when the XML file can be read into a DataSet and its first table has at least
        /// one row. A missing file, unreadable XML, or a file with no tables all land in the catch
        /// and give false.
        /// </summary>
        private static bool DataMappingExist(string xmlFileName)
        {
            XmlTextReader reader = null;
            DataSet ds = null;
            try
            {
                ds = new DataSet();
                reader = new XmlTextReader(xmlFileName);
                // Reading the file with DTD processing prohibited makes any DTD in it fail the
                // read, and so the method returns false.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                ds.ReadXml(reader);

                // Tables[0] throws when the XML produced no table; the catch turns that into
                // false.
                return ds.Tables[0].Rows.Count > 0;
            }
            catch
            {
                // Every exception type is treated the same as "no mapping", so the caller then
                // writes the defaults.
                return false;
            }
            finally
            {
                reader.Close();
                reader = null;

                ds.Clear();
                ds = null;
            }
        }
        /// <summary>
        /// Loads the first table from the XML file, for example one written by
        /// SaveDefaultDataTypeMapping. Returns null on any read failure or when the file yields no
        /// table, so callers must check for null.
        /// </summary>
        public static DataTable getDataMapping(string xmlFileName)
        {
            XmlTextReader reader = null;
            try
            {
                DataSet ds = new DataSet();
                reader = new XmlTextReader(xmlFileName);
                reader.DtdProcessing = DtdProcessing.Prohibit;
                ds.ReadXml(reader);

                // The DataTable holds its rows in memory, so it stays usable after the reader is
                // closed in the finally block.
                return ds.Tables[0];
            }
            catch
            {
                // Every exception is reduced to null; the cause is not passed on.
                return null;
            }
            finally
            {
                reader.Close();
                reader = null;
            }
        }
        /// <summary>
        /// Writes the default type table to xmlFileName as a "DataTypeMappings" table, but only
        /// when the file does not already hold mapping rows. An existing mapping file is therefore
        /// never overwritten. Any failure is swallowed, so the caller cannot tell whether a file
        /// was written.
        /// </summary>
        public static void SaveDefaultDataTypeMapping(string xmlFileName)
        {
            // A fresh copy of the default table; clearing it in the finally block affects no other
            // caller.
            Dictionary<DataTypeDetails, DataTypeDetails> sqlKeyOracleValueHashSet = clsTypeConverter.SqlKey_OracleValue_PairDataTypeConversionDictionary();
            DataTypeDetails dataTypeDetailsLeft;

            DataTable dtDataTypeMappings = new DataTable("DataTypeMappings");
            try
            {
                // Checked first, so a mapping file that already has rows keeps its contents.
                if (DataMappingExist(xmlFileName))
                    return;

                //DataTypeMappings   =   LeftDataTypes  +   RightDataTypes
                //LeftDataTypes =   DataTypes   +   Size    +   Precision +   Scale
                //RightDataTypes=   DataTypes   +   Size    +   Precision + Scale

                dtDataTypeMappings.Columns.Add("SQLDataTypes", typeof(String));
                // Each of size, precision and scale gets a Max and a Min column per side; the
                // defaults fill both with the same value, so each default describes one exact
                // value rather than a range.
                dtDataTypeMappings.Columns.Add("SQLSizeMax", typeof(String));
                dtDataTypeMappings.Columns.Add("SQLSizeMin", typeof(String));
                dtDataTypeMappings.Columns.Add("SQLPrecMax", typeof(String));
                dtDataTypeMappings.Columns.Add("SQLPrecMin", typeof(String));
                dtDataTypeMappings.Columns.Add("SQLScaleMax", typeof(String));
                dtDataTypeMappings.Columns.Add("SQLScaleMin", typeof(String));

                // The Oracle columns mirror the SQL columns one for one, so each row holds one
                // complete pair.
                dtDataTypeMappings.Columns.Add("ORACLEDataTypes",   typeof(String));
                dtDataTypeMappings.Columns.Add("ORACLESizeMax",     typeof(String));
                dtDataTypeMappings.Columns.Add("ORACLESizeMin",     typeof(String));
                dtDataTypeMappings.Columns.Add("ORACLEPrecMax",     typeof(String));
                dtDataTypeMappings.Columns.Add("ORACLEPrecMin",     typeof(String));
                dtDataTypeMappings.Columns.Add("ORACLEScaleMax",    typeof(String));
                dtDataTypeMappings.Columns.Add("ORACLEScaleMin",    typeof(String));

                // Walks every key, including keys whose type name appears twice, because the keys
                // are distinct objects. For that reason both TEXT rows, CLOB and LONG, are
                // written.
                foreach (DataTypeDetails dataTypedetailsKey in sqlKeyOracleValueHashSet.Keys)
                {
                    // Despite its name, this variable holds the Oracle side, the dictionary value,
                    // for the current SQL Server key.
                    dataTypeDetailsLeft = sqlKeyOracleValueHashSet[dataTypedetailsKey];
                    if (dataTypeDetailsLeft != null)
                    {
                        DataRow newRow = dtDataTypeMappings.NewRow();

                        newRow["SQLDataTypes"]      = dataTypedetailsKey.DataTypeName;
                        // Zero is written as an empty string, not "0". Example: the MONEY row gets
                        // empty SQL size, precision and scale, and on the Oracle side NUMBER with
                        // PrecMax and PrecMin "19", ScaleMax and ScaleMin "4", and empty sizes.
                        newRow["SQLSizeMax"]        = dataTypedetailsKey.Size > 0 ? dataTypedetailsKey.Size.ToString()        : string.Empty;
                        newRow["SQLSizeMin"]        = dataTypedetailsKey.Size > 0 ? dataTypedetailsKey.Size.ToString()        : string.Empty;
                        newRow["SQLPrecMax"]        = dataTypedetailsKey.Precision > 0 ? dataTypedetailsKey.Precision.ToString()    : string.Empty;
                        newRow["SQLPrecMin"]        = dataTypedetailsKey.Precision > 0 ? dataTypedetailsKey.Precision.ToString()    : string.Empty;
                        newRow["SQLScaleMax"]       = dataTypedetailsKey.Scale > 0 ? dataTypedetailsKey.Scale.ToString()      : string.Empty;
                        newRow["SQLScaleMin"]       = dataTypedetailsKey.Scale > 0 ? dataTypedetailsKey.Scale.ToString()      : string.Empty;
                        // BIGINT's row, for instance, gets ORACLEDataTypes "NUMBER" and
                        // ORACLESizeMax and ORACLESizeMin "19".
                        newRow["ORACLEDataTypes"]   = dataTypeDetailsLeft.DataTypeName;
                        newRow["ORACLESizeMax"]     = dataTypeDetailsLeft.Size > 0 ? dataTypeDetailsLeft.Size.ToString()      : string.Empty;
                        newRow["ORACLESizeMin"]     = dataTypeDetailsLeft.Size > 0 ? dataTypeDetailsLeft.Size.ToString()      : string.Empty;
                        newRow["ORACLEPrecMax"]     = dataTypeDetailsLeft.Precision > 0 ? dataTypeDetailsLeft.Precision.ToString()  : string.Empty;
                        newRow["ORACLEPrecMin"]     = dataTypeDetailsLeft.Precision > 0 ? dataTypeDetailsLeft.Precision.ToString()  : string.Empty;
                        newRow["ORACLEScaleMax"]    = dataTypeDetailsLeft.Scale > 0 ? dataTypeDetailsLeft.Scale.ToString()    : string.Empty;
                        newRow["ORACLEScaleMin"]    = dataTypeDetailsLeft.Scale > 0 ? dataTypeDetailsLeft.Scale.ToString()    : string.Empty;

                        dtDataTypeMappings.Rows.Add(newRow);
                        newRow = null;
                    }
                }
                // WriteXml uses the table name "DataTypeMappings" as the element name for each
                // row; getDataMapping and DataMappingExist read the file back as its first table.
                dtDataTypeMappings.WriteXml(xmlFileName);
            }
            catch
            { return; }
            finally
            {
                // Clears only this method's private copy of the default table.
                sqlKeyOracleValueHashSet.Clear();
                sqlKeyOracleValueHashSet = null;

                dtDataTypeMappings.Clear();
                dtDataTypeMappings = null;

                dataTypeDetailsLeft = null;
            }
        }

        /// <summary>
        /// A typed holder for one mapping row, with properties named the same as the columns
        /// SaveDefaultDataTypeMapping writes. Every value is text, as in the table, so an empty
        /// string marks a missing size, precision or scale.
        /// </summary>
        public class DataTypeMappings
        {
            /// <summary>
            /// Sets every property to an empty string, so a new instance never carries a null; this
            /// matches how zero values are stored in the XML table.
            /// </summary>
            public DataTypeMappings()
            {
                SQLDataTypes = String.Empty;
                SQLSizeMin = String.Empty;
                SQLSizeMax = String.Empty;
                SQLPrecMin = String.Empty;
                SQLPrecMax = String.Empty;
                SQLScaleMin = String.Empty;
                SQLScaleMax = String.Empty;
                ORACLEDataTypes = String.Empty;
                ORACLESizeMin = String.Empty;
                ORACLESizeMax = String.Empty;
                ORACLEPrecMin = String.Empty;
                ORACLEPrecMax = String.Empty;
                ORACLEScaleMin = String.Empty;
                ORACLEScaleMax = String.Empty;
            }

            /// <summary>
            /// SQL Server type name, paired with ORACLEDataTypes, which holds the Oracle type name
            /// of the same row.
            /// </summary>
            public String SQLDataTypes { get; set; }
            public String SQLSizeMin { get; set; }
            public String SQLSizeMax { get; set; }
            public String SQLPrecMin { get; set; }
            public String SQLPrecMax { get; set; }
            public String SQLScaleMin { get; set; }
            public String SQLScaleMax { get; set; }
            public String ORACLEDataTypes { get; set; }
            public String ORACLESizeMin { get; set; }
            public String ORACLESizeMax { get; set; }
            public String ORACLEPrecMin { get; set; }
            public String ORACLEPrecMax { get; set; }
            public String ORACLEScaleMin { get; set; }
            public String ORACLEScaleMax { get; set; }
        }
        #endregion
    }
}
