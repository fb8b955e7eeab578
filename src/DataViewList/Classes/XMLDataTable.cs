using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Windows.Forms;
using VellaTro.ControlClass;
using System.Linq;

namespace DataViewList.Classes
{
    public class XMLDataTable
    {
        #region "Constants"
        public const int MAX_RECORDS_ON_PAGE = 10000;
        #endregion "Constants"    
        #region "XMLDataTable"
        public class XmlData : IDisposable
        {
            #region "Private Declarations"
            private XmlWriter _Writer;
            private XmlDocument _XmlDoc;
            private string _CurrentFileName;
            private int _CurrentXmlFileIndex = -1;
            #endregion

            #region "Public Properties"
            public enum xmlType
            {
                NoChanges,
                Initialised
            }

            private xmlType _XmlType;

            public DataTable XmlDataTable { get; set; }

            /// <summary>
            /// Gets or Sets the collection of xml filenames.
            /// Note: A collection of xml filenames are stored and will be deleted when this object is disposed
            /// </summary>
            public List<string> XmlFileNames { get; set; }

            /// <summary>
            /// Gets or Sets the folder in which the xmlfiles are stored
            /// </summary>
            public string XmlFileFolder { get; set; }

            /// <summary>
            /// Gets the xml type being used for currently writing to XML.
            /// </summary>
            public xmlType XmlType
            {
                get { return _XmlType; }
            }

            /// <summary>
            /// Gets or sets the total number of records written in the XML so far
            /// </summary>
            public int XmlTotalRecords { get; set; }
            
            /// <summary>
            /// Gets the current XML file index of the collection that is loaded for the DataTable
            /// </summary>
            public int CurrentXmlFileIndex
            {
                get { return _CurrentXmlFileIndex; }
            }
            #endregion

            #region "Public Methods"

            public XmlData()
            {
                XmlFileNames = new List<string>();
            }

            /// <summary>
            /// This will setup the DataTable to a whole new table and hence any data written to this object will be pushed to the specified filename
            /// Note: This will erase any data already added to the DataTable and assumes that the calling program will close us off
            /// </summary>
            /// <param name="FileName">Full path to the XML file.</param>
            public void InitializeDataToXmlFile(string FileName)
            {
                if (!File.Exists(FileName))
                {
                    using (FileStream fs = File.Create(FileName)) { fs.Close(); }
                }
                XmlFileNames.Add(FileName);
                _CurrentFileName = FileName;
                XmlDataTable.WriteXml(FileName);
                _XmlDoc = new XmlDocument();
                _XmlDoc.Load(FileName);
                _XmlType = xmlType.Initialised; //we just need to mark that the xml has been initialized
            }

            /// <summary>
            /// Add the DataRow to this object's DataTable.
            /// Note: To conserve memory, the data will be added to XML but not stored in this object's DataTable.. i.e. This object's DataTable will be Empty.
            /// </summary>
            /// <param name="DRow">The DataRow to Add</param>
            public void AddDataRow(DataRow DRow)
            {
                // The row must belong to XmlDataTable's Rows collection before it is written. The
                // table is serialized in full, and the row is deleted afterwards to keep memory
                // low.
                XmlDataTable.Rows.Add(DRow);
                if (XmlType == xmlType.NoChanges)
                {
                    // The first row after a fresh start or a compressed save opens a new file.
                    // InitializeDataToXmlFile writes the whole table, including this row, so no
                    // separate append is needed.
                    InitializeDataToXmlFile(getfileNameNoExtension(XmlFileFolder));
                }
                else
                {
                    WriteDataRowToXML();
                }
                // Marks the row as deleted so it is not treated as live data in the table. Later
                // whole-table writes depend on the table holding no stale rows.
                DRow.Delete();
            }

            /// <summary>
            /// Write the DataTable's data to the xml file.
            /// Note: We are writing the entire data table, so it is important that the DataTable is clean to begin the write, not containing any stale data
            /// </summary>
            public void WriteDataRowToXML()
            {
                // Appends the table's XML as a new child of the in-memory document root. The file
                // on disk stays unchanged until SaveCompressedDocument runs.
                using (_Writer = _XmlDoc.DocumentElement.CreateNavigator().AppendChild())
                {
                    XmlDataTable.WriteXml(_Writer);
                    _Writer.Close();
                }
            }

            /// <summary>
            /// Finalize the data by compressing the file to conserve drive space.
            /// </summary>
            public void FinaliseDataToXmlFile(bool LastData = false)
            {
                if (!LastData)
                {
                    // Only saves when XmlTotalRecords is an exact positive multiple of the file
                    // size. The caller must keep the count in step with the rows written. For
                    // example, 20000 triggers a save and 20001 does not.
                    if (XmlTotalRecords % MAX_RECORDS_ON_PAGE == 0 && XmlTotalRecords > 0)
                    {
                        SaveCompressedDocument();
                    }
                }
                else
                {
                    //Only do this part is last dataset and records in DataSet is > 0
                    if (XmlTotalRecords > 0)
                    {
                        //Only save when the xml has been initialised and not yet saved
                        if (XmlType == xmlType.Initialised)
                        {
                            SaveCompressedDocument();
                        }
                    }
                }
            }

            private void SaveCompressedDocument()
            {
                // FileMode.Create empties the file first, so none of the uncompressed XML written
                // at initialisation is left behind a shorter gzip output.
                using (FileStream fileStream = File.Open(_CurrentFileName, FileMode.Create))
                {
                    using (GZipStream gZipStr = new GZipStream(fileStream, CompressionMode.Compress))
                    {
                        _XmlDoc.Save(gZipStr);
                    }
                }
                // The next AddDataRow sees NoChanges and starts a new file, so each file holds one
                // page of rows.
                _XmlType = xmlType.NoChanges; //Finalize the XmlData for the time being - until next AddDataRow method is called.
            }

            /// <summary>
            /// Read the Data DataTable with the data from the relevant xml file.
            /// </summary>
            /// <param name="FileName"></param>
            public void ReadDataFromXML(string FileName)
            {
                // IndexOf returns -1 for a name not in the list. CurrentXmlFileIndex then matches
                // no file index.
                _CurrentXmlFileIndex = XmlFileNames.IndexOf(FileName);
                using (FileStream fileStream = new FileStream(FileName, FileMode.Open))
                {
                    using (Stream gZipStr = new GZipStream(fileStream, CompressionMode.Decompress))
                    {
                        using (BufferedStream bufstream = new BufferedStream(gZipStr))
                        {
                            // ReadXml adds to the rows already there, so the previous file's rows
                            // are cleared first.
                            XmlDataTable.Clear();
                            XmlDataTable.ReadXml(bufstream);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the collection of dataRows read from the xml file passed in, but does not affect the Xmldatatable
            /// </summary>
            /// <param name="FileName">Full path name of the xml file</param>
            /// <returns></returns>
            public DataTable GetDataFromXML(string FileName)
            {
                // Clone copies only the schema, so XmlDataTable and its current rows are left
                // untouched.
                DataTable tempTable = XmlDataTable.Clone();
                using (FileStream fileStream = new FileStream(FileName, FileMode.Open))
                {
                    using (Stream gZipStr = new GZipStream(fileStream, CompressionMode.Decompress))
                    {
                        using (BufferedStream bufstream = new BufferedStream(gZipStr))
                        {
                            tempTable.ReadXml(bufstream);
                        }
                    }
                }
                return tempTable;
            }

            /// <summary>
            /// Read the Data DataTable with the data from the specify filename.
            /// Note: FileIndex is a 0 based number . i.e. 0 - (FileCount - 1) as specified in the FileNames property.
            /// </summary>
            /// <param name="FileIndex">A 0 based FileNames collection index.</param>
            public void ReadDataFromXML(int FileIndex)
            {
                // Rejects indexes outside 0 to Count-1 before indexing the list.
                if ((FileIndex >= XmlFileNames.Count) || FileIndex < 0)
                {
                    throw new Exception("The File Index specified should be between 0 and " + (XmlFileNames.Count - 1));
                }
                ReadDataFromXML(XmlFileNames[FileIndex]);
            }

            /// <summary>
            /// Dispose this object, also disposing the DataTable and deletes all associated XMLFiles
            /// </summary>
            public void Dispose()
            {
                XmlDataTable.Dispose();
                XmlDataTable = null;
                DeleteAllXMLFiles();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
            #endregion

            #region "Private Methods"

            /// <summary>
            /// Delete the xml files that have been created
            /// </summary>
            private void DeleteAllXMLFiles()
            {
                try
                {
                    // With no folder set, only the listed files are removed. With a folder set,
                    // the whole folder and everything in it is deleted.
                    if (string.IsNullOrEmpty(XmlFileFolder))
                    {
                        foreach (string f in XmlFileNames)
                        {
                            if (File.Exists(f))
                            {
                                File.Delete(f);
                            }
                        }
                        return;
                    }
                    else
                    {
                        Directory.Delete(XmlFileFolder, true); //close off directory and all files in it.
                    }
                }
                catch
                {
                }
                finally
                {
                    // Runs even when deletion throws. XmlFileNames is null afterwards, so any
                    // later use of this object fails.
                    XmlFileNames.Clear();
                    XmlFileNames = null;
                }


            }

            private string getfileNameNoExtension(string FullDirectoryPath)
            {
                string sFilename = string.Format(@"{0}\{1}.xml", FullDirectoryPath, Guid.NewGuid().ToString());

                // Loops until the generated path does not match an existing directory.
                while (Directory.Exists(sFilename))
                {
                    sFilename = string.Format(@"{0}\{1}.xml", FullDirectoryPath, Guid.NewGuid().ToString());
                }

                using (FileStream fs = File.Create(sFilename)) { } //create an empty file -- we will be wiping this out anyway

                return sFilename;
            }

            #endregion
        }
        #endregion

        #region "XMLDataRetriever"
        /// <summary>
        /// Class that will be used by the advance dataview to update the result set
        /// </summary>
        public class XMLDataRetriever : IXMLDataPageRetriever
        {
            #region "Private Member Variables"
            private XmlData xmlData;
            private int rowCountValue = -1;
            #endregion

            #region "Constructors"
            /// <summary>
            /// Constructor of the XMLDataRetriever class, set the reference of the object to the object passed in
            /// </summary>
            public XMLDataRetriever(XmlData xmlData)
            {
                this.xmlData = xmlData;
            }
            #endregion

            #region "IXMLDataPageRetriever Members"
            /// <summary>
            /// Gets the row count from the total number of records written to the XML
            /// </summary>
            public int RowCount
            {
                get
                {
                    // The count is read once and cached. Records added after the first read are
                    // not reflected.
                    if (rowCountValue != -1)
                    {
                        return rowCountValue;
                    }

                    rowCountValue = xmlData.XmlTotalRecords;
                    return rowCountValue;
                }
            }

            /// <summary>
            /// Used to retrieve data from the XML file
            /// </summary>
            public DataTable SupplyPageOfData(int lowerPageBoundary, int rowsPerPage)
            {
                // Maps a row position to the index of the compressed file holding it. Each file
                // holds MAX_RECORDS_ON_PAGE rows, so boundary 10000 gives (10000 / 10000) = file
                // 1. The integer division happens before the cast, so Math.Truncate has nothing
                // left to drop.
                int FileIndex = clsGeneral.ToInteger(Math.Truncate((decimal)(lowerPageBoundary / XMLDataTable.MAX_RECORDS_ON_PAGE)));

                DataTable table = xmlData.XmlDataTable.Clone();
                // With no records written, or a negative index, an empty table with the right
                // schema is returned and no file is touched.
                if (FileIndex < 0 || xmlData.XmlTotalRecords == 0)
                {
                    return table; //If no records. just return a cloned table
                }

                // The skip is the boundary's offset within its file. A file not yet loaded replaces
                // XmlDataTable's rows.
                int startPageIndex = lowerPageBoundary % XMLDataTable.MAX_RECORDS_ON_PAGE;
                if (FileIndex != xmlData.CurrentXmlFileIndex)
                {
                    xmlData.ReadDataFromXML(FileIndex);
                }

                //now extract the relevant rows from the Enumerable object
                var query = (from r in xmlData.XmlDataTable.AsEnumerable()
                            select r).Skip(startPageIndex).Take(rowsPerPage);
                query.CopyToDataTable<DataRow>(table, LoadOption.OverwriteChanges);
                return table;
            }
            #endregion
        }
        #endregion

        #region "CacheDataFromXML"
        //
        // The CacheDataFromXML class is used to access 
        // and cache data as quickly as possible.
        //
        public class CacheDataFromXML
        {
            #region "Private Member Variables"
            public struct DataPage
            {
                public DataTable table;

                private int lowestIndexValue;
                private int highestIndexValue;

                public DataPage(DataTable table, int rowIndex)
                {
                    this.table = table;
                    lowestIndexValue = MapToLowerBoundary(rowIndex);
                    highestIndexValue = MapToUpperBoundary(rowIndex);
                }

                public int LowestIndex
                {
                    get
                    {
                        return lowestIndexValue;
                    }
                }

                public int HighestIndex
                {
                    get
                    {
                        return highestIndexValue;
                    }
                }

                public static int MapToLowerBoundary(int rowIndex)
                {
                    // Integer division rounds the row down to the start of its page. With
                    // RowsPerPage 100, row 250 maps to 200.
                    return (rowIndex / RowsPerPage) * RowsPerPage;
                }

                private static int MapToUpperBoundary(int rowIndex)
                {
                    // With RowsPerPage 100, row 250 gives the inclusive range 200 to 299.
                    return MapToLowerBoundary(rowIndex) + RowsPerPage - 1;
                }
            }

            private DataPage[] cachePages;
            private IXMLDataPageRetriever dataSupply;
            /// <summary>
            /// This field is static, so every cache instance shares the page size. The most
            /// recently constructed cache decides the size for all of them, including the
            /// boundaries of pages that are already built.
            /// </summary>
            private static int RowsPerPage;
            #endregion
            #region "Constructors"
            /// <summary>
            /// Constructs the CacheDataFromXML class instance by setting its reference to the IXMLDataPageRetriever class object.
            /// </summary>
            /// <remarks>
            /// This constructor fills up the two cache pages with the data that it receives from the IXMLDataPageRetriever class.
            /// It uses its own property values for this purpose.
            /// </remarks>
            public CacheDataFromXML(IXMLDataPageRetriever dataSupplier, int rowsPerPage)
            {
                this.dataSupply = dataSupplier;
                CacheDataFromXML.RowsPerPage = rowsPerPage;
                this.LoadFirstTwoPages();
            }
            #endregion
            #region "Private Methods"
            /// <summary>
            /// To see if the page is cached before and sets the value into the table passed in  
            /// </summary>
            /// <param name="rowIndex"></param>
            /// <param name="columnIndex"></param>
            /// <param name="element"></param>
            private bool IfPageCached_ThenSetElement(int rowIndex, int columnIndex, ref string element)
            {
                // First see if the row is on page 0.
                if (IsRowCachedInPage(0, rowIndex))
                {
                    // The row is found by its position within the page, so the cached table must
                    // start exactly at the page's lower boundary. With RowsPerPage 100, row 250 is
                    // read from position 50.
                    element = cachePages[0].table.Rows[rowIndex % RowsPerPage][columnIndex].ToString();
                    return true;
                }
                // If it's not in page 0, see if it's on page 1.
                else if (IsRowCachedInPage(1, rowIndex))
                {
                    element = cachePages[1].table.Rows[rowIndex % RowsPerPage][columnIndex].ToString();
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Retrieve the value from the datatable page if caching does not exist, go retrieve the data from the relevant xml file
            /// </summary>
            /// <param name="rowIndex"></param>
            /// <param name="columnIndex"></param>
            /// <returns></returns>
            public string RetrieveElement(int rowIndex, int columnIndex)
            {
                string element = null;
                if (IfPageCached_ThenSetElement(rowIndex, columnIndex, ref element))
                {
                    return element;
                }

                //Retrieve the data to the grid view since this data hasn't been cached in the datatable
                return RetrieveData_CacheIt_ThenReturnElement(rowIndex, columnIndex);
            }

            /// <summary>
            /// Loads the first two dataTable pages in the cache at the start of the program
            /// </summary>
            private void LoadFirstTwoPages()
            {
                cachePages = new DataPage[] 
                {
                    new DataPage(dataSupply.SupplyPageOfData(DataPage.MapToLowerBoundary(0), RowsPerPage), 0),
                    new DataPage(dataSupply.SupplyPageOfData(DataPage.MapToLowerBoundary(RowsPerPage), RowsPerPage),
                    RowsPerPage)
                };
            }

            /// <summary>
            /// Retrieve the data from the relevant xml file if the data is not being cached and cache it to the grid
            /// </summary>
            /// <param name="rowIndex"></param>
            /// <param name="columnIndex"></param>
            /// <returns></returns>
            private string RetrieveData_CacheIt_ThenReturnElement(int rowIndex, int columnIndex)
            {
                DataTable table = dataSupply.SupplyPageOfData(DataPage.MapToLowerBoundary(rowIndex), RowsPerPage);
                // Replaces whichever of the two pages is judged farther from the requested row, so
                // the cache never holds more than two pages.
                cachePages[GetIndexToUnusedPage(rowIndex)] = new DataPage(table, rowIndex);

                // The page now covers rowIndex, so the second lookup is served from the cache.
                // This relies on the supplied table holding that row.
                return RetrieveElement(rowIndex, columnIndex);
            }

            /// <summary>
            /// Gets the index of the unused cache page and returns 0 or 1 to be used for caching data
            /// </summary>
            /// <param name="rowIndex"></param>
            /// <returns></returns>
            private int GetIndexToUnusedPage(int rowIndex)
            {
                // If the row is after both pages, return the index
                // of the page farther away from the row.
                if (rowIndex > cachePages[0].HighestIndex && rowIndex > cachePages[1].HighestIndex)
                {
                    // Both pages lie before the row. The page with the smaller gap is the nearer
                    // one and is kept, and the other is returned for replacement.
                    int diff0 = rowIndex - cachePages[0].HighestIndex;
                    int diff1 = rowIndex - cachePages[1].HighestIndex;
                    return (diff0 < diff1) ? 1 : 0;
                }
                // Otherwise compare the distances to the lowest indexes.
                else
                {
                    // The row lies before at least one page. The page whose lowest index is closer
                    // above the row is kept, and the other is returned.
                    int diff0 = cachePages[0].LowestIndex - rowIndex;
                    int diff1 = cachePages[1].LowestIndex - rowIndex;
                    return (diff0 < diff1) ? 1 : 0;
                }
            }

            /// <summary>
            /// Check to see if the row is held in the given cache page and return true if the data is cached and false otherwise
            /// </summary>
            /// <param name="pageNumber"></param>
            /// <param name="rowIndex"></param>
            /// <returns></returns>
            private bool IsRowCachedInPage(int pageNumber, int rowIndex)
            {
                return rowIndex <= cachePages[pageNumber].HighestIndex &&
                    rowIndex >= cachePages[pageNumber].LowestIndex;
            }
            #endregion
        }
        #endregion

        #region "Data Retrieval Interface"

        /// <summary>
        /// Interface that will be implemented by the XMLDataRetriever classes
        /// </summary>
        public interface IXMLDataPageRetriever
        {
            DataTable SupplyPageOfData(int lowerPageBoundary, int rowsPerPage);
        }
        #endregion
    }
}
