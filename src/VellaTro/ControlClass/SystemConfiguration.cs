/*
 * Keeps the user's query, script and grid options with built-in defaults, and stores them in the
 * current-user registry under a fixed key in the 32-bit view. SaveConfiguration uses reflection to
 * write every public property that has a setter as a string value named after that property, and
 * ReadConfiguration reads the same names back and converts each one by property type. Many string
 * setters ignore null or empty values, so a value missing from the registry leaves the default in
 * place for those properties. CreateConfiguration must come before the first save, because saving
 * opens the key without creating it. Every registry method swallows its exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Drawing;
using System.Reflection;
using Microsoft.Win32.SafeHandles;
using System.Security.AccessControl;
using System.Security.Permissions;

namespace VellaTro.ControlClass
{
    public class SystemConfiguration
    {
        //Object Configuration
        private List<String> _ActiveConnectionTypes;
        
        //Query Configuration
        private String _Delimter = ";";
        /// <summary>
        /// Combined with either time format in the date-time properties below.
        /// </summary>
        private String _DateFormat = "yyyy-MM-dd";
        private String _OracleTimeFormat = "HH24:MI:SS";
        private String _SQLTimeFormat = "HH:mm:ss";
        /// <summary>
        /// Compared as exact strings by the IsOutputScript properties.
        /// </summary>
        private String _ScriptDefaultLocation = "ScriptToQueryWindow"; /* Definition for three enums are ScriptToFile,ScriptToClipboard,ScriptToQueryWindow */

        private Boolean _AllowPagination = true;
        private int _MaximumRecordsPerPage = 1000;
        private Color _GridBackgroundColor = Color.LightGray;
        private Color _GridLineColor = Color.Gray;
        /// <summary>
        /// Has no public property, so it is never saved or read.
        /// </summary>
        private Color _GridCellColor4NullValues = Color.Beige;
        private Color _GridAlternateRowColor = Color.White;
        private Boolean _EnableGridHeaderVisualStyle = true;

        private int _InitialLONGFetchSize = 1000;
        private int _InitialLOBFetchSize = 1000;
        private string _DefaultDestinationforQueryResults = "ScriptToQueryWindow"; /* Recognised values are ResultsToGrids, ResultsToExcel, ResultsToFile */

        /// <summary>
        /// Empty values are ignored, so the empty string that ReadConfiguration gets for a missing
        /// value keeps the current delimiter.
        /// </summary>
        public string Delimter { set {if (!string.IsNullOrEmpty(value)) _Delimter  = value; } get { return _Delimter; } }
        public string DateFormat { set { if (!string.IsNullOrEmpty(value)) _DateFormat = value; } get { return _DateFormat; } }
        public string TimeFormatSQL { set { if (!string.IsNullOrEmpty(value)) _SQLTimeFormat = value; } get { return _SQLTimeFormat; } }
        public string TimeFormatORACLE { set { if (!string.IsNullOrEmpty(value)) _OracleTimeFormat = value; } get { return _OracleTimeFormat; } }
        /// <summary>
        /// With the defaults this gives "yyyy-MM-dd HH24:MI:SS", and DateTimeFormatSQL gives
        /// "yyyy-MM-dd HH:mm:ss".
        /// </summary>
        public string DateTimeFormatORACLE { get { return string.Format("{0} {1}", _DateFormat, _OracleTimeFormat); } }
        public string DateTimeFormatSQL { get { return string.Format("{0} {1}", _DateFormat, _SQLTimeFormat); } }

        public string ScriptDefaultLocation { set { if (!string.IsNullOrEmpty(value)) _ScriptDefaultLocation = value; } get { return _ScriptDefaultLocation; } }
        public string ScriptFileName { set; get; }
        public Boolean AllowPagination { set { _AllowPagination = value; } get { return _AllowPagination; } }
        /// <summary>
        /// Values of zero or less are ignored, so the page size stays positive.
        /// </summary>
        public int MaximumRecordsPerPage { set { if (value > 0) _MaximumRecordsPerPage = value; } get { return _MaximumRecordsPerPage; } }
        public Color GridBackgroundColor { set { _GridBackgroundColor = value; } get { return _GridBackgroundColor; } }
        public Color GridLineColor { set { _GridLineColor = value; } get { return _GridLineColor; } }
        public Color GridAlternateRowColor { set { _GridAlternateRowColor = value; } get { return _GridAlternateRowColor; } }
        public Boolean EnableGridHeaderVisualStyle { set { _EnableGridHeaderVisualStyle = value; } get { return _EnableGridHeaderVisualStyle; } }


        public bool PrepareQueryForExecution { set; get; }
        public int QueryExecutionTimeOut { set; get; }
        public int InitialLONGFetchSize { set { _InitialLONGFetchSize = value; } get { return _InitialLONGFetchSize; } }
        public int InitialLOBFetchSize { set { _InitialLOBFetchSize = value; } get { return _InitialLOBFetchSize; } }
        public string DefaultDestinationforQueryResults { set { if (!string.IsNullOrEmpty(value)) _DefaultDestinationforQueryResults = value; } get { return _DefaultDestinationforQueryResults; } }
        public string ExcelFormat { set; get; }
        public string FileFormat { set; get; }
        public string DefaultLocationforSavingQueryResults { set; get; }

 
        /// <summary>
        /// Saved as one string joined with ", " and split back on commas when read.
        /// </summary>
        public List<string> ActiveConnectionTypes { set { _ActiveConnectionTypes = value; } get { return _ActiveConnectionTypes; } }
        public string DefaultConnectionType { set; get; }        
        
        /// <summary>
        /// An entry matches only when its text is exactly the same, trademark sign included.
        /// </summary>
        public Boolean IsOracleActivated{ get{ return _ActiveConnectionTypes.Contains("ORACLE™"); }}
        public Boolean IsSQLServerActivated { get { return _ActiveConnectionTypes.Contains("SQL Server"); } }
        public Boolean IsDefaultConnectionOracle { get { return DefaultConnectionType == "ORACLE™"; } }
        public Boolean IsDefaultConnectionSQL { get { return DefaultConnectionType == "SQL Server"; } }
        

        public Boolean IsOutputScriptToFile { get { return ScriptDefaultLocation == "ScriptToFile"; } }
        public Boolean IsOutputScriptToClipboard { get { return ScriptDefaultLocation == "ScriptToClipboard"; } }
        public Boolean IsOutputScriptToNewQueryWindow { get { return ScriptDefaultLocation == "ScriptToQueryWindow"; } }
        /// <summary>
        /// Also true whenever no saving location is set. With the defaults the destination is
        /// ScriptToQueryWindow, but the location is null, so this returns true.
        /// </summary>
        public Boolean IsResultToGrid { get { return DefaultDestinationforQueryResults == "ResultsToGrids" || string.IsNullOrEmpty(DefaultLocationforSavingQueryResults); } }
        public Boolean IsResultToExcel { get { return DefaultDestinationforQueryResults == "ResultsToExcel"; } }
        public Boolean IsResultToFile { get { return DefaultDestinationforQueryResults == "ResultsToFile"; } }


        public string ConnectAsConnectionType { set; get; }
        public string ConnectAsConnectionServer { set; get; }
        public string ConnectAsConnectionDatabase { set; get; }


        /// <summary>
        /// Both connection types start as active, so both IsActivated checks return true before any
        /// configuration is read.
        /// </summary>
        public SystemConfiguration()
        {
            _ActiveConnectionTypes = new List<String>();
            _ActiveConnectionTypes.Add("SQL Server");
            _ActiveConnectionTypes.Add("ORACLE™");
        }

        /// <summary>
        /// Returns false if the key is missing and also when opening it throws.
        /// </summary>
        public bool IsConfigurationCreated()
        {
            try
            {
                RegistryKey _baseRegistryKey = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, RegistryView.Registry32);
                RegistryKey _SubKey = _baseRegistryKey.OpenSubKey(@"SOFTWARE\\VellaTro Technologies\\WelreTo Tool\\Options");
                return (_SubKey != null);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// CreateSubKey opens the key if it already exists, and the following save writes every
        /// current value, which are the defaults on first creation.
        /// </summary>
        public bool CreateConfiguration()
        {
            try
            {
                RegistryKey _baseRegistryKey = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, RegistryView.Registry32);
                RegistryKey _SubKey = _baseRegistryKey.CreateSubKey(@"SOFTWARE\\VellaTro Technologies\\WelreTo Tool\\Options");
                if(_SubKey != null)
                {
                    SaveConfiguration();
                    return true;
                }
            }
            catch { }
            return false;
        }

        public void SaveConfiguration()
        {
            try
            {
                RegistryKey _baseRegistryKey = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, RegistryView.Registry32);
                // Opened writable. If the key is missing, the first SetValue fails inside the try
                // and nothing is saved.
                RegistryKey _SubKey = _baseRegistryKey.OpenSubKey(@"SOFTWARE\\VellaTro Technologies\\WelreTo Tool\\Options", true);

                // Only properties with a setter are stored, so computed ones such as
                // DateTimeFormatSQL and IsResultToGrid are skipped.
                PropertyInfo[] properties = this.GetType().GetProperties();
                foreach (PropertyInfo _CurProp in properties)
                {
                    if (_CurProp.CanWrite)
                    {
                        object _CurPropVal = this.GetType().GetProperty(_CurProp.Name).GetValue(this, null);
                        if (_CurProp.PropertyType == typeof(List<string>))
                        {
                            // For example, the default list becomes "SQL Server, ORACLE™".
                            _CurPropVal = string.Join(", ", (_CurPropVal as List<string>).ToArray());
                        }

                        // A Color is stored as whatever text ToStringNew gives, and getColor
                        // expects the bracketed Color text shape when reading it back.
                        _SubKey.SetValue(_CurProp.Name, clsGeneral.ToStringNew(_CurPropVal));
                    }
                }
            }
            catch { }
        }

        public void ReadConfiguration()
        {
            try
            {
                RegistryKey _baseRegistryKey = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, RegistryView.Registry32);
                RegistryKey _SubKey = _baseRegistryKey.OpenSubKey(@"SOFTWARE\\VellaTro Technologies\\WelreTo Tool\\Options");

                PropertyInfo[] properties = this.GetType().GetProperties();
                foreach (PropertyInfo _CurProp in properties)
                {
                    if (_CurProp.CanWrite)
                    {
                        // A missing value reads as an empty string. A missing key makes _SubKey
                        // null, so the first access throws and no property is changed.
                        object _CurPropVal = _SubKey.GetValue(_CurProp.Name, string.Empty);
                        if (_CurProp.PropertyType == typeof(System.Drawing.Color))
                        {
                            _CurPropVal = getColor(clsGeneral.ToStringNew(_CurPropVal));
                        }
                        else if (_CurProp.PropertyType == typeof(List<string>))
                        {
                            // "SQL Server, ORACLE™" becomes "SQL Server,ORACLE™" and then the two
                            // entries. An empty value gives a list with a single empty entry.
                            _CurPropVal = clsGeneral.ToStringNew(_CurPropVal).Replace(", ",",").Split(',').ToList();
                        }
                        else if (_CurProp.PropertyType == typeof(bool))
                        {
                            _CurPropVal = clsGeneral.ToBoolean(clsGeneral.ToStringNew(_CurPropVal));
                        }
                        else if (_CurProp.PropertyType == typeof(int))
                        {
                            _CurPropVal = clsGeneral.ToInteger(clsGeneral.ToStringNew(_CurPropVal));
                        }
                        
                        // The catch is outside the loop, so one failing property stops the reading
                        // of every property after it.
                        this.GetType().GetProperty(_CurProp.Name).SetValue(this, _CurPropVal, null);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Parses text such as "Color [LightGray]" by name, or "Color [A=255, R=211, G=211, B=211]"
        /// by its components. Any failure returns White.
        /// </summary>
        private Color getColor(string RegValue)
        {
            Color _newColor = Color.White;
            try
            {
                string _color = RegValue.Substring(RegValue.IndexOf('[') + 1);
                // From "Color [LightGray]", the text after '[' is "LightGray]", and cutting at ']'
                // leaves "LightGray". Empty input fails here, so the result is White.
                _color = _color.Trim().Substring(0, _color.IndexOf(']'));
                if (_color.Contains("="))
                {
                    try
                    {
                        int A, R, G, B;
                        string[] _data = _color.Split(new char[]{','});

                        // Each part, such as "A=255", is split at '=', and the number after it is
                        // used.
                        A = clsGeneral.ToInteger(_data[0].Split(new char[] { '=' })[1].Trim());
                        R = clsGeneral.ToInteger(_data[1].Split(new char[] { '=' })[1].Trim());
                        G = clsGeneral.ToInteger(_data[2].Split(new char[] { '=' })[1].Trim());
                        B = clsGeneral.ToInteger(_data[3].Split(new char[] { '=' })[1].Trim());
                        
                        _newColor = Color.FromArgb(A, R, G, B);
                    }
                    catch
                    {
                        // If the component form does not parse, the whole raw text is tried as a
                        // color name.
                        _newColor = Color.FromName(RegValue);
                    }
                }
                else
                {
                    _newColor = Color.FromName(_color);
                }
            }
            catch { }
            return _newColor;
        }
    }
}
