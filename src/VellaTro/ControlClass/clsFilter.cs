/*
 * Turns an operator name picked from a list plus one or two values into a SQL condition fragment,
 * such as "LIKE 'ab%'", to be written after a column name. ObjectFilterSettings serves filters on
 * database objects: its FilterObjectsList holds one FilterObjects entry per condition, and
 * GetFilterObjectTypes maps a display label to the eFilterObject kind. DataFilterSettings serves
 * filters and sorts on data, keeping query, filter and sort text plus a list of DataSort entries.
 * Each settings class offers an operator table whose row texts match, ignoring case, the names its
 * GetOperatorsSymbolAndData recognises. DataFilterSettings borrows QuoteList from
 * ObjectFilterSettings for its In and Not In lists.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

namespace VellaTro.ControlClass
{
    public class clsFilter
    {
        public clsFilter()
        { }

        //==============================[OBJECT FILTER SETTINGS]===========================================

        public class ObjectFilterSettings
        {
            public string ServerName { get; set; }
            public string DatabaseName { get; set; }

            public string ObjectSelected { get; set; }

            /// <summary>
            /// Builds a one-column "Operators" table. The first row is an empty string, and
            /// GetOperatorsSymbolAndData returns an empty string for it, as it does for any name it
            /// does not recognise.
            /// </summary>
            public DataTable FilterOperatorsData()
            {
                DataTable dtd = new DataTable("Operators");
                dtd.Columns.Add("Operators", System.Type.GetType("System.String"));
                dtd.Rows.Add(new object[] { "" });
                dtd.Rows.Add(new object[] { "Equals" });
                dtd.Rows.Add(new object[] { "Contain" });
                dtd.Rows.Add(new object[] { "In" });
                dtd.Rows.Add(new object[] { "Start with" });
                dtd.Rows.Add(new object[] { "End with" });
                dtd.Rows.Add(new object[] { "Not Equals" });
                dtd.Rows.Add(new object[] { "Not Contain" });
                dtd.Rows.Add(new object[] { "Not In" });
                dtd.Rows.Add(new object[] { "Does not Start with" });
                dtd.Rows.Add(new object[] { "Does not End with" });
                return dtd;
            }

            /// <summary>
            /// Doubles each single quote so the value stays inside one SQL literal, e.g. O'Brien
            /// becomes O''Brien. Convert.ToString turns null into an empty string.
            /// </summary>
            private static string EscapeQuotes(object DataValue)
            {
                return Convert.ToString(DataValue).Replace("'", "''");
            }

            /// <summary>
            /// Splits a comma separated list and quotes each item as its own SQL literal. An item
            /// already wrapped in single quotes is unwrapped first.
            /// </summary>
            internal static string QuoteList(object DataValue)
            {
                // Worked example: "a, 'b', c'd" is split on commas and each piece trimmed, giving
                // 'a', 'b' (unwrapped, then quoted again) and 'c''d', so the result is
                // "'a','b','c''d'". Every comma splits, even one typed inside quotes. Empty or
                // null input gives a single empty literal "''".
                return string.Join(",", Convert.ToString(DataValue).Split(',').Select(v =>
                {
                    string s = v.Trim();
                    // Length > 1 stops a lone "'" from being cut to a negative length. Doubled
                    // quotes inside an unwrapped item are undone first so EscapeQuotes does not
                    // double them twice: "'it''s'" becomes it's and then 'it''s'.
                    if (s.Length > 1 && s.StartsWith("'") && s.EndsWith("'")) { s = s.Substring(1, s.Length - 2).Replace("''", "'"); }
                    return "'" + EscapeQuotes(s) + "'";
                }).ToArray());
            }

            /// <summary>
            /// Operator is lower-cased, so "Equals" and "EQUALS" match the same branch. A null
            /// Operator throws. DataValue must not be null in the equals and not equals branches,
            /// which call ToString on it. Most results carry no leading space, e.g. ("Contain",
            /// "ab") gives "LIKE '%ab%'".
            /// </summary>
            public string GetOperatorsSymbolAndData(string Operator, object DataValue)
            {


                string FinalString = string.Empty;
                Operator = Operator.ToLower();
                if (Operator == "equals")
                {
                    // A blank or whitespace-only value gives " IS NULL " instead of a comparison
                    // with an empty literal, e.g. "  " turns into " IS NULL ".
                    if (DataValue.ToString().Trim() == string.Empty)
                    {
                        FinalString = " IS NULL ";
                    }
                    else
                    {
                        FinalString = "= '" + EscapeQuotes(DataValue) + "'";
                    }
                }
                else if (Operator == "in") { FinalString = "IN (" + QuoteList(DataValue) + ")"; }
                else if (Operator == "start with") { FinalString = "LIKE '" + EscapeQuotes(DataValue) + "%'"; }
                else if (Operator == "end with") { FinalString = "LIKE '%" + EscapeQuotes(DataValue) + "'"; }
                else if (Operator == "contain") { FinalString = "LIKE '%" + EscapeQuotes(DataValue) + "%'"; }

                else if(Operator=="not equals") 
                {
                    // Same blank test as in the equals branch, giving " IS NOT NULL " for a blank
                    // value.
                    if (DataValue.ToString().Trim() == string.Empty)
                    {
                        FinalString = " IS NOT NULL ";
                    }
                    else
                    {
                        FinalString = "<> '" + EscapeQuotes(DataValue) + "'";
                    }
                }
                else if (Operator == "not in") { FinalString = "NOT IN (" + QuoteList(DataValue) + ")"; }
                else if (Operator == "does not start with") { FinalString = "NOT LIKE '" + EscapeQuotes(DataValue) + "%'"; }
                else if (Operator == "does not end with") { FinalString = "NOT LIKE '%" + EscapeQuotes(DataValue) + "'"; }
                else if (Operator == "not contain") { FinalString = "NOT LIKE '%" + EscapeQuotes(DataValue) + "%'"; }
                // Stays empty when no branch matched, which includes the blank first row of the
                // operator table.
                return FinalString;
            }

            /// <summary>
            /// Starts empty and is filled only by callers. Nothing in this class reads it.
            /// </summary>
            public List<FilterObjects> FilterObjectsList = new List<FilterObjects>();
            public class FilterObjects
            {
                public enum eFilterObject { Owner, TableName, ObjectName, ColumnName, Tablespace, CreationDate, None }
                public eFilterObject _eFilterObject { get; set; }
                public string _Operator { get; set; }

                public string _OperatorSymbolAndData { get; set; }
                public string Value { get; set; }

                /// <summary>
                /// A label containing "VIEW " (any case, trailing space needed) maps to TableName.
                /// Otherwise spaces are removed and the label is compared, ignoring case, to each
                /// enum name: "Column Name" gives ColumnName and "creation date" gives
                /// CreationDate. Any other label, including "View" with no space after it, gives
                /// None. A null label throws.
                /// </summary>
                public eFilterObject GetFilterObjectTypes(string DBFilterObject)
                {
                    if (DBFilterObject.ToUpper().Contains("VIEW ")) { return eFilterObject.TableName; }
                    eFilterObject TypeOfFilterObject = eFilterObject.None;
                    foreach (eFilterObject type in Enum.GetValues(typeof(eFilterObject)))
                    {
                        // Only the first pass finds spaces to remove, because DBFilterObject keeps
                        // the stripped text for the passes after it.
                        if (DBFilterObject.Contains(" ")) { DBFilterObject = DBFilterObject.Replace(" ", string.Empty); }
                        if (type.ToString().ToUpper() == DBFilterObject.ToUpper())
                        {
                            TypeOfFilterObject = type;
                            break;
                        }
                       
                    }
                    return TypeOfFilterObject;
                }

            }
        }
        //==============================[OBJECT FILTER SETTINGS]===========================================

        //==============================[DATA FILTER SETTINGS]===========================================
        public class DataFilterSettings
        {
            /// <summary>
            /// AddSortToList gives this field a new DataSort on each call, so every list entry is a
            /// separate object.
            /// </summary>
            private DataSort _SortD;
            public string _Query { get; set; }
            public string _DataFilter { get; set; }
            public string _DataSort { get; set; }

            /// <summary>
            /// Filled by AddSortToList and emptied by ClearFilterSort. IsFilteredORSorted treats
            /// any entry as an active sort.
            /// </summary>
            public List<DataSort> _DataSortList = new List<DataSort>();
            public class DataSort
            {
                public string ColumnName { get; set; }
                public string SortOrder { get; set; }
            }

            /// <summary>
            /// Unlike the object operator table there is no blank row, and Between plus four
            /// comparison operators are added. Each name matches a branch of
            /// GetOperatorsSymbolAndData below.
            /// </summary>
            public DataTable FilterOperatorsData()
            {
                DataTable dtd = new DataTable("Operators");
                dtd.Columns.Add("Operators", System.Type.GetType("System.String"));

                dtd.Rows.Add(new object[] { "Equals" });
                dtd.Rows.Add(new object[] { "Contain" });
                dtd.Rows.Add(new object[] { "In" });
                dtd.Rows.Add(new object[] { "Start with" });
                dtd.Rows.Add(new object[] { "End with" });
                dtd.Rows.Add(new object[] { "Between" });
                dtd.Rows.Add(new object[] { "Not Equals" });
                dtd.Rows.Add(new object[] { "Not Contain" });
                dtd.Rows.Add(new object[] { "Not In" });
                dtd.Rows.Add(new object[] { "Does not Start with" });
                dtd.Rows.Add(new object[] { "Does not End with" });

                dtd.Rows.Add(new object[] { "Greater than" });
                dtd.Rows.Add(new object[] { "Greater or Equal" });
                dtd.Rows.Add(new object[] { "Smaller than" });
                dtd.Rows.Add(new object[] { "Smaller or Equal" });
                return dtd;
            }

            /// <summary>
            /// Splits on single spaces and keeps only the first two pieces: "Name DESC" gives
            /// ColumnName "Name" and SortOrder "DESC", while "Name" alone leaves SortOrder null.
            /// With "Name  DESC" (two spaces) the second piece is empty, so SortOrder is "". Null
            /// or empty input adds nothing, and the same column added twice gives two entries.
            /// </summary>
            public void AddSortToList(string ColumnAndSortOrder)
            {
                if (string.IsNullOrEmpty(ColumnAndSortOrder)) { return; }
                string[] Split = ColumnAndSortOrder.Split(new char[] { ' ' });
                _SortD = new DataSort();
                if (Split.Length > 1)
                {
                    _SortD.ColumnName = Split[0];
                    _SortD.SortOrder = Split[1];
                }
                else { _SortD.ColumnName = Split[0]; }

                _DataSortList.Add(_SortD);

            }

            /// <summary>
            /// Returns true as soon as the filter text, the sort text or the sort list holds
            /// anything. After ClearFilterSort it returns false.
            /// </summary>
            public bool IsFilteredORSorted()
            {
                if(!string.IsNullOrEmpty(_DataFilter)){return true;}
                if(!string.IsNullOrEmpty(_DataSort)){return true;}
                if (_DataSortList.Count() > 0) { return true; }

                return false;
            }

            /// <summary>
            /// Names are compared ignoring case under the current culture. The starting value,
            /// Operator + " " + quoted value, is what comes back for an unknown name, e.g. "Like"
            /// returns "Like " followed by the quoted value. Matched results begin with a space,
            /// and DataValue2 is read only by Between.
            /// </summary>
            public string GetOperatorsSymbolAndData(string Operator, object DataValue1, object DataValue2)
            {
                // [Column Name] [Operator symbol] [Data]

                string FinalString = Operator + " " + clsGeneral.ToSingleQuote(clsGeneral.ToStringNew(DataValue1));

                if (Operator.Equals("Equals", StringComparison.CurrentCultureIgnoreCase))
                {
                    // A value already wrapped in single quotes is used as it is, so "'abc'" gives
                    // " = 'abc'". Any other value goes through ToSingleQuote. DataValue1 must not
                    // be null here because ToString is called on it.
                    if (DataValue1.ToString().StartsWith("'") && DataValue1.ToString().EndsWith("'"))
                    {
                        FinalString =" = " + DataValue1;
                    }
                    else
                    {
                        FinalString = " = " + clsGeneral.ToSingleQuote(clsGeneral.ToStringNew(DataValue1)); 
                    }
                }
                else if (Operator.Equals("In", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Uses the same comma splitting and quoting as the object filters, e.g. "1,2"
                    // gives " IN ('1','2')".
                    FinalString = " IN (" + ObjectFilterSettings.QuoteList(DataValue1) + ")";
                }
                else if (Operator.Equals("Start with", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The LIKE branches place the % wildcard after the value for Start with,
                    // before it for End with and on both sides for Contain, inside literal quotes
                    // added here.
                    FinalString = " LIKE '" + clsGeneral.AddSingleQuoteIfAny(clsGeneral.ToStringNew(DataValue1)) + "%'";
                }
                else if (Operator.Equals("End with", StringComparison.CurrentCultureIgnoreCase))
                {
                    FinalString = " LIKE '%" + clsGeneral.AddSingleQuoteIfAny(clsGeneral.ToStringNew(DataValue1)) + "'";
                }

                else if (Operator.Equals("Contain", StringComparison.CurrentCultureIgnoreCase)) { FinalString = " LIKE '%" + clsGeneral.AddSingleQuoteIfAny(clsGeneral.ToStringNew(DataValue1)) + "%'"; }

                else if (Operator.Equals("Not Equals", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Unlike the object filter, a blank value does not become IS NOT NULL here and
                    // still goes through ToSingleQuote.
                    FinalString = " <> " + clsGeneral.ToSingleQuote(clsGeneral.ToStringNew(DataValue1)); 
                }
                else if (Operator.Equals("Not In", StringComparison.CurrentCultureIgnoreCase)) { FinalString = " NOT IN (" + ObjectFilterSettings.QuoteList(DataValue1) + ")"; }
                else if (Operator.Equals("Does not Start with", StringComparison.CurrentCultureIgnoreCase)) { FinalString = " NOT LIKE '" + clsGeneral.AddSingleQuoteIfAny(clsGeneral.ToStringNew(DataValue1)) + "%'"; }
                else if (Operator.Equals("Does not End with", StringComparison.CurrentCultureIgnoreCase)) { FinalString = " NOT LIKE '%" + clsGeneral.AddSingleQuoteIfAny(clsGeneral.ToStringNew(DataValue1)) + "'"; }
                else if (Operator.Equals("Not Contain", StringComparison.CurrentCultureIgnoreCase)) { FinalString = " NOT LIKE '%" + clsGeneral.AddSingleQuoteIfAny(clsGeneral.ToStringNew(DataValue1)) + "%'"; }

                else if (Operator.Equals("Between", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Only this branch uses DataValue2, as the upper bound. SQL BETWEEN includes
                    // both ends.
                    FinalString = " BETWEEN " + clsGeneral.ToSingleQuote(clsGeneral.ToStringNew(DataValue1)) + " AND " + clsGeneral.ToSingleQuote(clsGeneral.ToStringNew(DataValue2));
                }

                else if (Operator.Equals("Greater than", StringComparison.CurrentCultureIgnoreCase))
                {
                    FinalString = " > " + clsGeneral.ToSingleQuote(clsGeneral.ToStringNew(DataValue1));
                }
                else if (Operator.Equals("Greater or Equal", StringComparison.CurrentCultureIgnoreCase))
                {
                    FinalString = " >= " + clsGeneral.ToSingleQuote(clsGeneral.ToStringNew(DataValue1));
                }
                else if (Operator.Equals("Smaller than", StringComparison.CurrentCultureIgnoreCase))
                {
                    FinalString = " < " + clsGeneral.ToSingleQuote(clsGeneral.ToStringNew(DataValue1));
                }
                else if (Operator.Equals("Smaller or Equal", StringComparison.CurrentCultureIgnoreCase))
                {
                    FinalString = " <= " + clsGeneral.ToSingleQuote(clsGeneral.ToStringNew(DataValue1));
                }
                return FinalString;
            }

            /// <summary>
            /// Sets the strings to empty rather than null and empties the sort list, which leaves
            /// IsFilteredORSorted false.
            /// </summary>
            public void ClearFilterSort()
            {
                _DataSortList.Clear();
                _Query = string.Empty;
                _DataFilter = string.Empty;
                _DataSort = string.Empty;
            }
        }
    }
}
