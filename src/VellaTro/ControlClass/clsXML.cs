/*
 * Turns database query results into XML. A table's tag layout (an XMLFormat list of XMLElement
 * tags) becomes a chain of nested XElements. Each row from a DbDataReader becomes a record
 * element, and XMLBuilder either saves the document to a file or keeps it as a string in its
 * XmlData list. InitializeXML must run before Generate, because Generate appends to the list that
 * InitializeXML creates. Progress goes out through XMLGeneratorProgress, and CancelProcess ends
 * the row loop early. The file also declares serialization marker attributes and extension methods
 * that forward to XmlObjectSerializer and XmlObjectDeserializer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.IO;

namespace VellaTro.ControlClass
{
    public class clsXML
    {
        public class XMLElement
        {
            public System.Windows.Forms.TreeNode _xmlNode;
            [System.ComponentModel.Browsable(false)]
            public System.Windows.Forms.TreeNode XmlNode
            {
                get { return _xmlNode; }
                // Storing this element in the tree node's Tag lets code that holds only the
                // TreeNode get back to its XMLElement.
                set
                {
                    _xmlNode = value;
                    _xmlNode.Tag = this;
                }
            }

            [System.ComponentModel.ReadOnly(true)]
            public string LabelName { get; private set; }

            private string _labelText;
            [System.ComponentModel.ReadOnly(true)]
            public string LabelText
            {
                get { return _labelText; }
                // Angle brackets are stripped and then re-added for LabelName. For example,
                // "<Orders>" or "Orders" gives LabelText "Orders" and LabelName "<Orders>". On
                // null or empty, LabelName becomes "" while LabelText keeps its earlier value.
                set
                {
                    LabelName = "";
                    if (!string.IsNullOrEmpty(value))
                    {
                        LabelName = value.Replace("<", "").Replace(">", "");
                        _labelText = LabelName;
                        LabelName = string.Format("<{0}>", LabelName);
                    }
                }
            }

            [System.ComponentModel.ReadOnly(true)]
            public eXMLType XMLType { get; set; }
            /// <summary>
            /// When true, Generate names this tag after the source table instead of using
            /// LabelText.
            /// </summary>
            [System.ComponentModel.DefaultValue(false)]
            public bool UseAsTableName { get; set; }
        }
        public class XMLFormat
        {
            public XMLFormat()
            {
                XMLElementNodes = new List<XMLElement>();
            }
            public List<XMLElement> XMLElementNodes { get; set; }
        }

        /// <summary>
        /// Generate builds elements only from OpenTag entries and skips CloseTag entries.
        /// </summary>
        public enum eXMLType
        {
            OpenTag,
            CloseTag,
        }

        public enum eXMLDataType
        {
            File,
            New
        }

        public class XMLExplorerPath
        {
            public string XMLName { get; set; }
            public string XML { get; set; }
            public string XMLFile { get; set; }

            public List<string> XmlDataColumns { get; set; }
        }

        public class XMLBuilder
        {
            public delegate void XMLGeneratorProgressHandler(int iCurrentItem, int iTotalItems);
            public event XMLGeneratorProgressHandler XMLGeneratorProgress;

            public bool CreateNoRecordXmlEntry { get; set; }
            public bool XmlInlcudeSchemaName { get; set; }

            List<XMLExplorerPath> _xmlData;
            XMLExplorerPath _xPath;

            /// <summary>
            /// Generate reads this to decide between writing xmlFilePath and keeping the XML text.
            /// </summary>
            clsImportExportData.Options.eXmlSaveOption _xmlSaveOption;

            public clsImportExportData.Options.eXmlSaveOption XmlSaveOption
            {
                get { return _xmlSaveOption; }
                set { _xmlSaveOption = value; }
            }

            public List<XMLExplorerPath> XmlData { get { return _xmlData; } }

            /// <summary>
            /// Generate checks this between columns and after each row.
            /// </summary>
            public bool CancelProcess { get; set; }
            public void InitializeXML()
            {
                _xmlData = new List<XMLExplorerPath>();
            }
            public void Generate(System.Data.Common.DbDataReader dbReader,clsImportExportData.XMLTableInfo xTableInfo, string xmlFilePath, int TotalRecords)
            {
                string colName;
                int i = 0;
                List<XElement> xmlElement = new List<XElement>();
                XElement rootElement, currentElement, xmlNode;
                string strXmlName;

                //Generate the XML Style Element     
                foreach (var node in xTableInfo._XMLFormat.XMLElementNodes)
                {
                    if (node.XMLType == eXMLType.OpenTag)
                    {

                        if (node.UseAsTableName)
                        {
                            strXmlName = xTableInfo._SourceTableName;
                            if (!XmlInlcudeSchemaName)
                            {
                                strXmlName = clsGeneral.ToObjectNameNoSchema(strXmlName);
                            }
                            
                        }
                        else
                        {
                            strXmlName = node.LabelText;
                        }
                        xmlElement.Add(new XElement(strXmlName));

                        if (xmlElement.Count > 1)
                        {
                            xmlElement[xmlElement.Count - 2].Add(xmlElement[xmlElement.Count - 1]);
                        }
                    }
                }

                //If you don't have any element use "Roots" as the first node.
                if (xmlElement.Count == 0)
                {
                    // With no open tags, the chain becomes "Roots" holding an element named after
                    // the table.
                    xmlElement.Add(new XElement("Roots"));
                    if (XmlInlcudeSchemaName)
                    {
                        xmlElement.Add(new XElement(xTableInfo._SourceTableName));
                    }
                    else
                    {
                        xmlElement.Add(new XElement(clsGeneral.ToObjectNameNoSchema(xTableInfo._SourceTableName)));
                    }
                    xmlElement[0].Add(xmlElement[1]);
                }

                // A single open tag gets the table name appended as a child, so the chain always
                // has at least two levels.
                if (xmlElement.Count == 1)
                {
                    xmlElement.Add(new XElement(xTableInfo._SourceTableName));
                    xmlElement[0].Add(xmlElement[1]);
                }

                // The deepest element is the record template, the first is the document root, and
                // the one above the template receives the records. For Root, Orders, Order, each
                // record is an <Order> added to <Orders>.
                rootElement = xmlElement[xmlElement.Count - 1];
                currentElement = xmlElement[0];
                xmlNode = xmlElement[xmlElement.Count - 2];
                if (!XmlInlcudeSchemaName)
                {
                    // This also strips the schema from names taken from labels or added by the
                    // single-tag case.
                    rootElement.Name = clsGeneral.ToObjectNameNoSchema(clsGeneral.ToStringNew(rootElement.Name));
                }

                // Selected columns are required whenever an entry will be written, including the
                // empty entry for zero rows.
                if (CreateNoRecordXmlEntry || TotalRecords>0)
                {
                    if (xTableInfo._ColumnsSelected.Count == 0)
                    {
                        throw new Exception(string.Format("No Columns have been selected to generate xml entries for table '{0}'", xTableInfo._SourceTableName));
                    }
                }
            

                // With no rows, the total becomes 1 so progress reads 1 of 1. If
                // CreateNoRecordXmlEntry is set, the template stays in the tree and gets one empty
                // child per selected column, giving a single blank record.
                if (TotalRecords == 0)
                {
                    TotalRecords = TotalRecords + 1;
                    i++;
                    if (CreateNoRecordXmlEntry)
                    {

                        foreach (var col in xTableInfo._ColumnsSelected)
                        {
                            XElement xEl = new XElement(col, string.Empty);
                            rootElement.Add(xEl);
                        }

                        if (XMLGeneratorProgress != null)  XMLGeneratorProgress(i, TotalRecords);

                    }
                    else
                    {
                        if (XMLGeneratorProgress != null) XMLGeneratorProgress(1, 1);
                    }

                    
                }
                else
                {
                    // Each row gets a fresh element named like the template. Only reader columns
                    // whose names match a selected column, ignoring case, are added, in reader
                    // order. If cancelled mid-row, the partial record is still appended before the
                    // outer loop stops.
                    while (dbReader.Read())
                    {
                        XElement node = new XElement(rootElement.Name);
                        for (int col = 0; col < dbReader.FieldCount; col++)
                        {
                            if (CancelProcess) break;

                            colName = dbReader.GetName(col);
                            if (xTableInfo._ColumnsSelected.Find(_col => _col.Equals(colName, StringComparison.CurrentCultureIgnoreCase)) != null)
                            {
                                XElement xEl = new XElement(colName, dbReader.GetValue(col));
                                node.Add(xEl);
                            }

                           
                        }
                        xmlNode.Add(node);
                        i++;
                        if (XMLGeneratorProgress != null)
                        {
                            XMLGeneratorProgress(i, TotalRecords);
                        }
                        if (CancelProcess) break;
                    }

                    // The template is removed so only real records remain. On the zero-row path it
                    // stays in the document.
                    rootElement.Remove();
                }

               
                
                //Export the XML Data
                _xPath = new XMLExplorerPath();
                _xPath.XMLName = xTableInfo._SourceTableName;

                // Saving from the first element writes the whole chain. Save options other than
                // these two record only the table name.
                switch (XmlSaveOption)
                {
                    case clsImportExportData.Options.eXmlSaveOption.SaveInDirectory:
                        currentElement.Save(xmlFilePath);
                        _xPath.XMLFile = xmlFilePath;
                        break;
                    case clsImportExportData.Options.eXmlSaveOption.OpenInXMLViewer:
                        _xPath.XML = currentElement.ToString();
                        break;
                }

                // One entry is added per Generate call. This throws if InitializeXML has not
                // created the list.
                XmlData.Add(_xPath);
            }
        }
    }

    /// <summary>
    /// Marker attribute with no members; its presence on a type is the only information it carries.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class|AttributeTargets.Struct)]
    public class XmlIgnoreBaseTypeAttribute : Attribute
    {

    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class CustomXmlSerializationOptionsAttribute : Attribute
    {

        /// <summary>
        /// Each attribute instance builds its own options object, and the constructor flags fill it
        /// in.
        /// </summary>
        public XmlObjectSerializer.SerializationOptions SerializationOptions = 
            new XmlObjectSerializer.SerializationOptions();
        public CustomXmlSerializationOptionsAttribute(bool useTypeCache, bool useGraphSerialization)
        {
            SerializationOptions.UseTypeCache = useTypeCache;
            SerializationOptions.UseGraphSerialization = useGraphSerialization;
        }

    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class XmlSerializeAsCustomTypeAttribute : Attribute
    {

    }

    public static class Extensions
    {

        /// <summary>
        /// The serializer's result for the given version and root name is saved straight to the
        /// file.
        /// </summary>
        public static void SerializeToXmlFile(this object obj,string fileName,string root = "Data", int ver = 1)
        {
            XmlObjectSerializer.Serialize(obj, ver, root).Save(fileName);
        }

        public static string SerializeToXmlString(this object obj, string root = "Data", int ver = 1)
        {
            // The same serialization as the file variant, written into an in-memory writer and
            // returned as text.
            TextWriter stringWriter = new StringWriter();
            XmlObjectSerializer.Serialize(obj, ver, root).Save(stringWriter);
            return stringWriter.ToString();
        }


        public static object DeserializeFromXmlFile(this string fileName, int ver = 1, XmlObjectDeserializer.ITypeConverter typeConverter =null)
        {
            XmlDocument xmldoc = new XmlDocument();
            // Clearing the resolver stops the load from fetching external resources the file
            // refers to. The loaded document is then passed on as its OuterXml text.
            xmldoc.XmlResolver = null;
            xmldoc.Load(fileName);
           return XmlObjectDeserializer.Deserialize(xmldoc.OuterXml, ver, typeConverter);
        }

        public static object DeserializeFromXmlString(this string xmlString, int ver = 1, XmlObjectDeserializer.ITypeConverter typeConverter = null)
        {
            // Matches the file variant without the load step, so the string goes to the
            // deserializer as given.
            return XmlObjectDeserializer.Deserialize(xmlString, ver, typeConverter);
        }
    }
}
