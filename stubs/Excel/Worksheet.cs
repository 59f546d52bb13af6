// Stand-in for the Microsoft.Office.Interop.Excel assembly (there is no Excel/COM here), written from
// its callers in this repository and backed by ClosedXML. This file: Worksheet, page setup, pictures
// and hyperlinks.
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        internal readonly IXLWorksheet xs;
        readonly HashSet<int> fixedRows, writtenRows = new HashSet<int>();

        internal Worksheet(IXLWorksheet xs)
        {
            this.xs = xs;
            fixedRows = new HashSet<int>(xs.Rows().Where(r => r.Height != xs.RowHeight).Select(r => r.RowNumber()));
            Cells = new Range(this, xs.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber));
            Rows = new Range(this, Cells.xr, true);
            PageSetup = new PageSetup(xs.PageSetup);
            HPageBreaks = new HPageBreaks(xs.PageSetup);
            Shapes = new Shapes(this);
            Hyperlinks = new Hyperlinks();
        }

        public Range Cells { get; }
        public Range Rows { get; }
        public Range Columns => Cells;
        public Range Range => Cells;
        public Range get_Range(object Cell1, object Cell2 = null) => Cells.At(Cell1, Cell2);

        // Excel's used range on an empty sheet is A1.
        public Range UsedRange => new Range(this, xs.RangeUsed(XLCellsUsedOptions.All) ?? xs.Range("A1"));

        public double StandardHeight => xs.RowHeight;
        public PageSetup PageSetup { get; }
        public HPageBreaks HPageBreaks { get; }
        public Shapes Shapes { get; }
        public Hyperlinks Hyperlinks { get; }

        public void ResetAllPageBreaks()
        {
            xs.PageSetup.RowBreaks.Clear();
            xs.PageSetup.ColumnBreaks.Clear();
        }

        // Excel fits the height of a row written to (wrapped lines, font size) unless the row has a
        // height of its own, here one the opened file set; LibreOffice prints rows as saved.
        internal void Written(int first, int last)
        {
            for (int r = first; r <= last; r++)
                writtenRows.Add(r);
        }

        internal void FitRows()
        {
            foreach (int r in writtenRows.Where(r => !fixedRows.Contains(r)))
                xs.Row(r).AdjustToContents();
        }

        // Column widths count characters of the default font: 7 px each plus 5 px padding at 96 dpi.
        internal double ColumnPoints(int column) => (xs.Column(column).Width * 7 + 5) * 0.75;
        internal double RowPoints(int row) => xs.Row(row).Height;
        internal static int Pixels(double points) => (int)Math.Round(points * 96 / 72);

        // The cell holding the point (left, top), given in points, and the point's offset in it. The
        // callers pass a cell's Left/Top as float, hence the allowance of 0.01 pt at a cell's edge.
        internal IXLCell CellAt(double left, double top, out int dx, out int dy)
        {
            int c = 1, r = 1;
            for (; left + 0.01 >= ColumnPoints(c); c++)
                left -= ColumnPoints(c);
            for (; top + 0.01 >= RowPoints(r); r++)
                top -= RowPoints(r);
            dx = Pixels(left);
            dy = Pixels(top);
            return xs.Cell(r, c);
        }
    }

    public class PageSetup
    {
        readonly IXLPageSetup ps;
        object zoom = 100, pagesWide = 1, pagesTall = 1;

        internal PageSetup(IXLPageSetup ps) => this.ps = ps;

        public string PrintArea
        {
            set
            {
                ps.PrintAreas.Clear();
                ps.PrintAreas.Add(value);
            }
        }

        // As in Excel: the FitToPages counts apply only while Zoom is False, and False as a count
        // means no limit in that direction.
        public object Zoom { set { zoom = value; Apply(); } }
        public object FitToPagesWide { set { pagesWide = value; Apply(); } }
        public object FitToPagesTall { set { pagesTall = value; Apply(); } }

        void Apply()
        {
            if (zoom is bool)
                ps.FitToPages(Pages(pagesWide), Pages(pagesTall));
            else
                ps.Scale = Convert.ToInt32(zoom);
        }

        static int Pages(object count) => count is bool ? 0 : Convert.ToInt32(count);

        // XlPaperSize and ClosedXML's XLPaperSize both follow the printer paper codes.
        public XlPaperSize PaperSize { set => ps.PaperSize = (XLPaperSize)(int)value; }

        // Points here, inches in ClosedXML.
        public double TopMargin { set => ps.Margins.Top = value / 72; }
        public double BottomMargin { set => ps.Margins.Bottom = value / 72; }
        public double LeftMargin { set => ps.Margins.Left = value / 72; }
        public double RightMargin { set => ps.Margins.Right = value / 72; }
    }

    public class HPageBreaks
    {
        readonly IXLPageSetup ps;

        internal HPageBreaks(IXLPageSetup ps) => this.ps = ps;

        // Excel breaks above the given row, ClosedXML after a row; above row 1 there is nothing to break.
        public void Add(object Before)
        {
            int row = ((Range)Before).FirstRow;
            if (row > 1)
                ps.AddHorizontalPageBreak(row - 1);
        }
    }

    public class Shapes
    {
        readonly Worksheet sheet;

        internal Shapes(Worksheet sheet) => this.sheet = sheet;

        // The picture is always embedded (the callers pass LinkToFile false); position and size in points.
        public Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            var cell = sheet.CellAt(Left, Top, out int dx, out int dy);
            var picture = sheet.xs.AddPicture(Filename).MoveTo(cell, dx, dy).WithSize(Worksheet.Pixels(Width), Worksheet.Pixels(Height));
            return new Shape(picture);
        }
    }

    public class Shape
    {
        internal readonly IXLPicture picture;

        internal Shape(IXLPicture picture) => this.picture = picture;
    }

    public class Hyperlinks
    {
        // ClosedXML links cells, not pictures: the link goes on the cell under the picture's top-left
        // corner. The callers anchor on a Shape and pass Type.Missing for SubAddress and TextToDisplay.
        public object Add(object Anchor, string Address, object SubAddress = null, object ScreenTip = null, object TextToDisplay = null)
        {
            var cell = ((Shape)Anchor).picture.TopLeftCell;
            var link = new XLHyperlink(new Uri(Address, UriKind.RelativeOrAbsolute));
            cell.SetHyperlink(link);
            var hyperlink = new Hyperlink(link);
            if (ScreenTip is string tip)
                hyperlink.ScreenTip = tip;
            return hyperlink;
        }
    }

    public class Hyperlink
    {
        readonly XLHyperlink link;

        internal Hyperlink(XLHyperlink link) => this.link = link;

        public string ScreenTip
        {
            set => link.Tooltip = value;
        }
    }
}
