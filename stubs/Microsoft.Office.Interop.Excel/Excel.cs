// Stand-in for Excel automation (assembly Microsoft.Office.Interop.Excel): there is no Excel and no
// COM on these machines. It holds only the types and members this project calls. Workbooks, sheets
// and cells (values and formatting) are kept in memory; Workbook.SaveAs / SaveCopyAs write them to
// the named file as SpreadsheetML 2003 XML, which Excel and LibreOffice open, so an export's result
// can be read back. Nothing is shown on screen: Visible and UserControl are only remembered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public enum XlHAlign { xlHAlignLeft = -4131 }

    /// <summary>The Excel application: its open workbooks, and the active workbook and sheet.</summary>
    public class ApplicationClass
    {
        internal Workbook ActiveWorkbook;

        public ApplicationClass() { Workbooks = new Workbooks(this); }

        public Workbooks Workbooks { get; }
        public bool Visible { get; set; }
        public bool UserControl { get; set; }
        public bool DisplayAlerts { get; set; } = true;
        public object ActiveSheet => ActiveWorkbook?.ActiveSheet;
        public Sheets Worksheets => Book().Worksheets;
        public Range Cells => Book().ActiveSheet.Cells;

        /// <summary>Closes every workbook without saving.</summary>
        public void Quit() { Workbooks.List.Clear(); ActiveWorkbook = null; }

        private Workbook Book() => ActiveWorkbook ?? throw new InvalidOperationException("No workbook is open.");
    }

    public sealed class Workbooks
    {
        internal readonly List<Workbook> List = new List<Workbook>();
        private readonly ApplicationClass _App;

        internal Workbooks(ApplicationClass app) { _App = app; }

        /// <summary>Opens a new workbook with one empty sheet and makes it the active one.</summary>
        public Workbook Add(object Template)
        {
            // Template is ignored and the book always starts with one sheet; Excel builds the book
            // from a template file or type when one is passed.
            var book = new Workbook(_App);
            List.Add(book);
            book.Activate();
            return book;
        }
    }

    public sealed class Workbook
    {
        internal readonly ApplicationClass App;
        internal Worksheet ActiveSheet;
        internal int SheetCounter;

        internal Workbook(ApplicationClass app)
        {
            App = app;
            Worksheets = new Sheets(this);
            ActiveSheet = Worksheets.Insert(0);
        }

        public Sheets Worksheets { get; }

        public void Activate() { App.ActiveWorkbook = this; }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            // Only Filename is used: the format, passwords and access mode are ignored, and XML is
            // written whatever the file's extension, whereas Excel writes the requested format.
            Write(Convert.ToString(Filename));
        }

        public void SaveCopyAs(object Filename) { Write(Convert.ToString(Filename)); }

        #region SpreadsheetML 2003
        private static readonly XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";

        private void Write(string path)
        {
            var styles = new Dictionary<string, XElement>();
            var sheets = new List<XElement>();
            foreach (Worksheet sheet in Worksheets.List)
            {
                var table = new XElement(ss + "Table");
                foreach (var row in sheet.Data.OrderBy(c => c.Key.Item1).ThenBy(c => c.Key.Item2).GroupBy(c => c.Key.Item1))
                {
                    var xrow = new XElement(ss + "Row", new XAttribute(ss + "Index", row.Key));
                    foreach (var cell in row)
                    {
                        Style style = cell.Value.Style.Over(sheet.DefaultStyle);
                        if (cell.Value.Value is DateTime && style.NumberFormat == null) style.NumberFormat = "General Date";
                        var xcell = new XElement(ss + "Cell", new XAttribute(ss + "Index", cell.Key.Item2));
                        string styleId = StyleId(styles, style);
                        if (styleId != null) xcell.Add(new XAttribute(ss + "StyleID", styleId));
                        xcell.Add(DataXml(cell.Value.Value, style.NumberFormat == "@"));
                        xrow.Add(xcell);
                    }
                    table.Add(xrow);
                }
                sheets.Add(new XElement(ss + "Worksheet", new XAttribute(ss + "Name", sheet.Name), table));
            }
            var doc = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""),
                new XElement(ss + "Workbook", new XAttribute(XNamespace.Xmlns + "ss", ss.NamespaceName), new XAttribute("xmlns", ss.NamespaceName),
                    new XElement(ss + "Styles", styles.Values), sheets));
            doc.Save(path);
        }

        private static string StyleId(Dictionary<string, XElement> styles, Style s)
        {
            var e = new XElement(ss + "Style");
            if (s.HAlign != null) e.Add(new XElement(ss + "Alignment", new XAttribute(ss + "Horizontal", s.HAlign.Value.ToString().Substring("xlHAlign".Length))));
            var font = new XElement(ss + "Font");
            if (s.FontName != null) font.Add(new XAttribute(ss + "FontName", s.FontName));
            if (s.Size != null) font.Add(new XAttribute(ss + "Size", s.Size.Value.ToString(CultureInfo.InvariantCulture)));
            if (s.Bold != null) font.Add(new XAttribute(ss + "Bold", s.Bold.Value ? 1 : 0));
            if (s.Italic != null) font.Add(new XAttribute(ss + "Italic", s.Italic.Value ? 1 : 0));
            if (s.FontColor != null) font.Add(new XAttribute(ss + "Color", Rgb(s.FontColor.Value)));
            if (font.HasAttributes) e.Add(font);
            if (s.Fill != null) e.Add(new XElement(ss + "Interior", new XAttribute(ss + "Color", Rgb(s.Fill.Value)), new XAttribute(ss + "Pattern", "Solid")));
            if (s.NumberFormat != null) e.Add(new XElement(ss + "NumberFormat", new XAttribute(ss + "Format", s.NumberFormat)));
            if (!e.HasElements) return null;
            string key = e.ToString();
            if (!styles.TryGetValue(key, out XElement known))
            {
                e.Add(new XAttribute(ss + "ID", "s" + (styles.Count + 1)));
                styles.Add(key, known = e);
            }
            return (string)known.Attribute(ss + "ID");
        }

        /// <summary>An OLE colour (0x00BBGGRR, as ColorTranslator.ToOle gives) as #RRGGBB.</summary>
        private static string Rgb(int ole) => string.Format("#{0:X2}{1:X2}{2:X2}", ole & 0xFF, (ole >> 8) & 0xFF, (ole >> 16) & 0xFF);

        private static XElement DataXml(object v, bool asText)
        {
            if (v == null || v is DBNull) return null;
            string type = "String", text;
            TypeCode code = Type.GetTypeCode(v.GetType());
            if (asText) text = Convert.ToString(v, CultureInfo.CurrentCulture);
            else if (code == TypeCode.Boolean) { type = "Boolean"; text = (bool)v ? "1" : "0"; }
            else if (code == TypeCode.DateTime) { type = "DateTime"; text = ((DateTime)v).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture); }
            else if (code >= TypeCode.SByte && code <= TypeCode.Decimal) { type = "Number"; text = Convert.ToString(v, CultureInfo.InvariantCulture); }
            else text = Convert.ToString(v, CultureInfo.CurrentCulture);
            return new XElement(ss + "Data", new XAttribute(ss + "Type", type), new string(text.Where(XmlConvert.IsXmlChar).ToArray()));
        }
        #endregion
    }

    public sealed class Sheets
    {
        internal readonly List<Worksheet> List = new List<Worksheet>();
        private readonly Workbook _Book;

        internal Sheets(Workbook book) { _Book = book; }

        public int Count => List.Count;

        /// <summary>A sheet by 1-based position or by name.</summary>
        public object this[object Index] => Index is string name
            ? List.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)) ?? throw new ArgumentException("No sheet named " + name)
            : List[Convert.ToInt32(Index) - 1];

        /// <summary>Adds one sheet before the active sheet and activates it (the placement Excel uses
        /// when every argument is missing, the only form this stand-in offers).</summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            if (new[] { Before, After, Count, Type }.Any(a => a != null && !(a is System.Reflection.Missing)))
                throw new NotSupportedException("Only Sheets.Add with every argument missing is supported.");
            Worksheet sheet = Insert(Math.Max(0, List.IndexOf(_Book.ActiveSheet)));
            sheet.Activate();
            return sheet;
        }

        internal Worksheet Insert(int index)
        {
            var sheet = new Worksheet(_Book, "Sheet" + ++_Book.SheetCounter);
            List.Insert(index, sheet);
            return sheet;
        }
    }

    public sealed class Worksheet
    {
        internal const int MaxRows = 1048576, MaxColumns = 16384;
        internal readonly Workbook Book;
        internal readonly Dictionary<(int, int), Cell> Data = new Dictionary<(int, int), Cell>();
        /// <summary>Formatting given to whole columns of the sheet.</summary>
        internal readonly Style DefaultStyle = new Style();
        private string _Name;

        internal Worksheet(Workbook book, string name) { Book = book; _Name = name; }

        /// <summary>
        /// Any name is accepted here, even a duplicate, an empty one or one over 31 characters;
        /// Excel rejects those.
        /// </summary>
        public string Name { get => _Name; set => _Name = value; }

        public Range Cells => new Range(this, 1, 1, MaxRows, MaxColumns);
        public Range Columns => Cells;

        public void Activate() { Book.ActiveSheet = this; Book.Activate(); }

        /// <summary>A range from an A1 reference ("B3" or "A1:C4"), or spanning two such cells.</summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            // Only cell references parse: whole columns or rows such as "A:A", defined names and a
            // Range object given as Cell1 throw ArgumentException here, and a non-string Cell2 is
            // ignored, while Excel accepts all of them.
            string[] refs = Convert.ToString(Cell1).Split(':');
            (int r1, int c1) = Parse(refs[0]);
            (int r2, int c2) = Cell2 is string other ? Parse(other) : Parse(refs[refs.Length - 1]);
            return new Range(this, Math.Min(r1, r2), Math.Min(c1, c2), Math.Abs(r2 - r1) + 1, Math.Abs(c2 - c1) + 1);
        }

        private static (int, int) Parse(string a1)
        {
            string s = a1.Trim().Replace("$", "").ToUpperInvariant();
            int i = 0, col = 0;
            for (; i < s.Length && s[i] >= 'A' && s[i] <= 'Z'; i++) col = col * 26 + (s[i] - 'A' + 1);
            if (i == 0 || !int.TryParse(s.Substring(i), NumberStyles.None, CultureInfo.InvariantCulture, out int row))
                throw new ArgumentException("Not a cell reference: " + a1);
            return (row, col);
        }

        internal Cell CellAt(int row, int col)
        {
            if (!Data.TryGetValue((row, col), out Cell cell)) Data[(row, col)] = cell = new Cell();
            return cell;
        }
    }

    /// <summary>A rectangle of cells of one sheet (1-based row and column of its top-left cell).</summary>
    public sealed class Range
    {
        private readonly Worksheet _Sheet;
        private readonly int _Row, _Col, _Rows, _Cols;

        internal Range(Worksheet sheet, int row, int col, int rows, int cols)
        {
            if (row < 1 || col < 1 || rows < 1 || cols < 1 || row + rows - 1 > Worksheet.MaxRows || col + cols - 1 > Worksheet.MaxColumns)
                throw new ArgumentOutOfRangeException(null, "The range lies outside the sheet.");
            _Sheet = sheet; _Row = row; _Col = col; _Rows = rows; _Cols = cols;
        }

        /// <summary>The cell at a 1-based position within this range; setting it sets that cell's value.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get => new Range(_Sheet, _Row + Convert.ToInt32(RowIndex) - 1, _Col + Convert.ToInt32(ColumnIndex) - 1, 1, 1);
            set => ((Range)this[RowIndex, ColumnIndex]).Value = value;
        }

        public Range get_Resize(object RowSize, object ColumnSize) => new Range(_Sheet, _Row, _Col,
            RowSize is System.Reflection.Missing ? _Rows : Convert.ToInt32(RowSize), ColumnSize is System.Reflection.Missing ? _Cols : Convert.ToInt32(ColumnSize));

        /// <summary>The top-left cell's value. Setting a two-dimensional array fills the range from it,
        /// a one-dimensional array fills each row of the range, any other value fills every cell;
        /// cells outside the array are emptied.</summary>
        public object Value
        {
            // Excel returns an object[,] holding every cell's value for a range of several cells;
            // this gives the top-left one alone.
            get => _Sheet.Data.TryGetValue((_Row, _Col), out Cell c) ? c.Value : null;
            set
            {
                var array = value as Array;
                for (int r = 0; r < _Rows; r++)
                    for (int c = 0; c < _Cols; c++)
                    {
                        object v = value;
                        // Excel fills cells beyond the array's bounds with #N/A instead of
                        // emptying them.
                        if (array != null && array.Rank == 2)
                            v = r < array.GetLength(0) && c < array.GetLength(1) ? array.GetValue(r + array.GetLowerBound(0), c + array.GetLowerBound(1)) : null;
                        else if (array != null)
                            v = c < array.Length ? array.GetValue(c + array.GetLowerBound(0)) : null;
                        _Sheet.CellAt(_Row + r, _Col + c).Value = v;
                    }
            }
        }

        public object NumberFormat { get => First.NumberFormat; set => Apply(s => s.NumberFormat = Convert.ToString(value)); }
        public object HorizontalAlignment { get => First.HAlign; set => Apply(s => s.HAlign = (XlHAlign)value); }
        public Font Font => new Font(this);
        public Interior Interior => new Interior(this);

        /// <summary>
        /// Every format getter reads the top-left cell only; Excel returns null when the cells of
        /// the range differ.
        /// </summary>
        internal Style First => (_Sheet.Data.TryGetValue((_Row, _Col), out Cell c) ? c.Style : new Style()).Over(_Sheet.DefaultStyle);

        /// <summary>Sets a format on every cell of the range; on whole columns it goes to the sheet.</summary>
        internal void Apply(Action<Style> set)
        {
            // Any range spanning all rows, even a single column, sets the sheet-wide default here
            // and so formats every column; Excel formats only the range's own columns.
            if (_Row == 1 && _Rows == Worksheet.MaxRows) { set(_Sheet.DefaultStyle); return; }
            for (int r = 0; r < _Rows; r++)
                for (int c = 0; c < _Cols; c++)
                    set(_Sheet.CellAt(_Row + r, _Col + c).Style);
        }
    }

    public sealed class Font
    {
        private readonly Range _Range;
        internal Font(Range range) { _Range = range; }

        public object Name { get => _Range.First.FontName; set => _Range.Apply(s => s.FontName = Convert.ToString(value)); }
        public object Size { get => _Range.First.Size; set => _Range.Apply(s => s.Size = Convert.ToDouble(value)); }
        public object Bold { get => _Range.First.Bold; set => _Range.Apply(s => s.Bold = Convert.ToBoolean(value)); }
        public object Italic { get => _Range.First.Italic; set => _Range.Apply(s => s.Italic = Convert.ToBoolean(value)); }
        /// <summary>OLE colour, 0x00BBGGRR.</summary>
        public object Color { get => _Range.First.FontColor; set => _Range.Apply(s => s.FontColor = Convert.ToInt32(value)); }
    }

    public sealed class Interior
    {
        private readonly Range _Range;
        internal Interior(Range range) { _Range = range; }

        /// <summary>OLE colour, 0x00BBGGRR.</summary>
        public object Color { get => _Range.First.Fill; set => _Range.Apply(s => s.Fill = Convert.ToInt32(value)); }
    }

    internal sealed class Cell
    {
        public object Value;
        public readonly Style Style = new Style();
    }

    internal sealed class Style
    {
        public string FontName, NumberFormat;
        public double? Size;
        public bool? Bold, Italic;
        public int? FontColor, Fill;
        public XlHAlign? HAlign;

        /// <summary>This style with the formats it does not set taken from another.</summary>
        public Style Over(Style under) => new Style
        {
            FontName = FontName ?? under.FontName, NumberFormat = NumberFormat ?? under.NumberFormat, Size = Size ?? under.Size,
            Bold = Bold ?? under.Bold, Italic = Italic ?? under.Italic, FontColor = FontColor ?? under.FontColor,
            Fill = Fill ?? under.Fill, HAlign = HAlign ?? under.HAlign
        };
    }
}
