// Stand-in for FarPoint.Web.Spread (not served by NuGet): FpSpread and SheetView with only the members the page calls.
// It keeps the first sheet's cells across postbacks (ViewState), renders the header and cells as an HTML table and
// writes them as a spreadsheet file (SpreadsheetML) for Export. Column merge policies are kept, every cell is shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace FarPoint.Web.Spread.Model
{
    public enum MergePolicy { None, Restricted, Always }
}

namespace FarPoint.Web.Spread
{
    public class Cell
    {
        Hashtable cells; string key;
        internal Cell(Hashtable cells, string key) { this.cells = cells; this.key = key; }
        public string Text
        {
            get { return cells[key] as string ?? string.Empty; }
            set { cells[key] = value; }
        }
    }

    public class CellCollection
    {
        Hashtable cells; string prefix;
        internal CellCollection(Hashtable cells, string prefix) { this.cells = cells; this.prefix = prefix; }
        public Cell this[int row, int column] { get { return new Cell(cells, prefix + row + "," + column); } }
    }

    public class Column
    {
        Hashtable widths; int index;
        internal Column(Hashtable widths, int index) { this.widths = widths; this.index = index; }
        /// <summary>
        /// A width is kept across postbacks but is never used when rendering or exporting, unlike
        /// Spread, which sizes the column to it.
        /// </summary>
        public int Width
        {
            get { return widths[index] == null ? 0 : (int)widths[index]; }
            set { widths[index] = value; }
        }
    }

    public class ColumnCollection
    {
        Hashtable widths;
        internal ColumnCollection(Hashtable widths) { this.widths = widths; }
        public Column this[int index] { get { return new Column(widths, index); } }
    }

    public class ColumnHeader
    {
        internal ColumnHeader(Hashtable cells, Hashtable widths) { Cells = new CellCollection(cells, "h"); Columns = new ColumnCollection(widths); }
        public CellCollection Cells { get; private set; }
        public ColumnCollection Columns { get; private set; }
    }

    public class SheetView
    {
        internal Hashtable cells = new Hashtable();
        internal Hashtable widths = new Hashtable();
        internal Hashtable spans = new Hashtable();
        internal Hashtable merges = new Hashtable();
        int rowCount, columnCount;

        public string SheetName { get; set; }
        /// <summary>
        /// AllowPage and PageSize are only stored, and Render writes every row on one page, unlike
        /// Spread, which splits the rows into pages when AllowPage is set.
        /// </summary>
        public bool AllowPage { get; set; }
        public int PageSize { get; set; }
        public int RowCount
        {
            get { return rowCount; }
            set { rowCount = value; if (value == 0) { Clear("c"); spans.Clear(); } }
        }
        public int ColumnCount
        {
            get { return columnCount; }
            set { columnCount = value; if (value == 0) { Clear("h"); widths.Clear(); merges.Clear(); } }
        }
        public CellCollection Cells { get { return new CellCollection(cells, "c"); } }
        public ColumnCollection Columns { get { return new ColumnCollection(widths); } }
        public ColumnHeader ColumnHeader { get { return new ColumnHeader(cells, widths); } }

        public void SetColumnMerge(int column, Model.MergePolicy policy)
        {
            merges[column] = (int)policy;
        }

        /// <summary>
        /// The rowCount argument is ignored, so a span here only joins cells across columns within
        /// one row, unlike Spread, which also spans the given number of rows.
        /// </summary>
        public void AddSpanCell(int row, int column, int rowCount, int columnCount)
        {
            spans[row + "," + column] = columnCount;
        }

        void Clear(string prefix)
        {
            foreach (string key in new ArrayList(cells.Keys))
                if (key.StartsWith(prefix)) cells.Remove(key);
        }

        internal List<string[]> Rows(bool header)
        {
            List<string[]> rows = new List<string[]>();
            for (int row = 0; row < (header ? 1 : rowCount); row++)
            {
                string[] values = new string[columnCount];
                for (int column = 0; column < columnCount; column++)
                    values[column] = cells[(header ? "h" : "c") + row + "," + column] as string ?? string.Empty;
                rows.Add(values);
            }
            return rows;
        }

        internal int Span(int row, int column)
        {
            object span = spans[row + "," + column];
            return span == null ? 1 : Math.Max(1, Math.Min((int)span, columnCount - column));
        }

        internal object Save() { return new object[] { rowCount, columnCount, cells, widths, spans, merges }; }

        internal void Load(object state)
        {
            object[] values = (object[])state;
            rowCount = (int)values[0]; columnCount = (int)values[1];
            cells = (Hashtable)values[2]; widths = (Hashtable)values[3]; spans = (Hashtable)values[4]; merges = (Hashtable)values[5];
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class FpSpread : WebControl
    {
        List<SheetView> sheets = new List<SheetView>();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<SheetView> Sheets { get { return sheets; } }
        /// <summary>
        /// Stored only; a click on a cell raises no postback here, unlike Spread with AutoPostBack
        /// set.
        /// </summary>
        public bool AutoPostBack { get; set; }
        public bool ShowHeaderSelection { get; set; }

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), sheets.Count > 0 ? sheets[0].Save() : null);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = (Pair)savedState;
            base.LoadViewState(state.First);
            if (state.Second != null && sheets.Count > 0)
                sheets[0].Load(state.Second);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            SheetView sheet = sheets[0];
            writer.Write("<table id=\"" + ClientID + "\" class=\"" + CssClass + "\" border=\"1\" cellspacing=\"0\">");
            writer.Write("<tr>");
            foreach (string text in sheet.Rows(true)[0])
                writer.Write("<th>" + HttpUtility.HtmlEncode(text) + "</th>");
            writer.Write("</tr>");
            List<string[]> rows = sheet.Rows(false);
            for (int row = 0; row < rows.Count; row++)
            {
                writer.Write("<tr>");
                for (int column = 0; column < sheet.ColumnCount; column += sheet.Span(row, column))
                {
                    int span = sheet.Span(row, column);
                    writer.Write((span > 1 ? "<td colspan=\"" + span + "\">" : "<td>") + HttpUtility.HtmlEncode(rows[row][column]) + "</td>");
                }
                writer.Write("</tr>");
            }
            writer.Write("</table>");
        }

        /// <summary>Writes the first sheet's header and rows as a SpreadsheetML workbook.</summary>
        public void SaveExcel(Stream stream)
        {
            SheetView sheet = sheets[0];
            XmlWriter xml = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true });
            string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            xml.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
            xml.WriteStartElement("Workbook", ss);
            xml.WriteAttributeString("xmlns", "ss", null, ss);
            xml.WriteStartElement("Worksheet", ss);
            xml.WriteAttributeString("ss", "Name", ss, string.IsNullOrEmpty(sheet.SheetName) ? "Sheet1" : sheet.SheetName);
            xml.WriteStartElement("Table", ss);
            List<string[]> rows = sheet.Rows(true);
            rows.AddRange(sheet.Rows(false));
            foreach (string[] row in rows)
            {
                xml.WriteStartElement("Row", ss);
                foreach (string text in row)
                {
                    xml.WriteStartElement("Cell", ss);
                    xml.WriteStartElement("Data", ss);
                    xml.WriteAttributeString("ss", "Type", ss, "String");
                    xml.WriteString(text);
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
            }
            xml.WriteEndDocument();
            xml.Flush();
        }
    }
}
