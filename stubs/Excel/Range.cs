// Stand-in for the Microsoft.Office.Interop.Excel assembly (there is no Excel/COM here), written from
// its callers in this repository and backed by ClosedXML. This file: Range, Font and Borders.
using System;
using System.Globalization;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        readonly Worksheet sheet;
        internal readonly IXLRange xr;
        readonly bool rows;

        internal Range(Worksheet sheet, IXLRange xr, bool rows = false)
        {
            this.sheet = sheet;
            this.xr = xr;
            this.rows = rows;
        }

        internal int FirstRow => xr.RangeAddress.FirstAddress.RowNumber;
        int FirstColumn => xr.RangeAddress.FirstAddress.ColumnNumber;
        int LastRow => xr.RangeAddress.LastAddress.RowNumber;
        int LastColumn => xr.RangeAddress.LastAddress.ColumnNumber;

        // Typed dynamic as in the embedded interop types. (row, column) is a cell counted from this
        // range's top-left; a lone number is that whole row (Rows[n]); strings are A1 addresses, and
        // two Ranges give the block spanning both. Assigning a Range copies its value; assigning a
        // 2-D array fills the block that starts at the cell.
        public dynamic this[object index, object column = null]
        {
            get => At(index, column);
            set => At(index, column).Put(value);
        }

        internal Range At(object index, object column)
        {
            var ws = sheet.xs;
            if (index is Range first)
                return new Range(sheet, ws.Range(first.xr.FirstCell(), ((Range)column).xr.LastCell()));
            if (index is string address)
                return new Range(sheet, column is string last ? ws.Range(address, last) : ws.Range(address));
            int row = FirstRow + Convert.ToInt32(index) - 1;
            if (column == null)
                return new Range(sheet, ws.Range(row, FirstColumn, row, LastColumn));
            return new Range(sheet, ws.Cell(row, FirstColumn + Convert.ToInt32(column) - 1).AsRange());
        }

        void Put(object value)
        {
            if (value is Range other)
                value = other.Value;
            if (value is Array block && block.Rank == 2)
            {
                for (int i = 0; i < block.GetLength(0); i++)
                    for (int j = 0; j < block.GetLength(1); j++)
                        sheet.xs.Cell(FirstRow + i, FirstColumn + j).Value = ToCell(block.GetValue(i, j));
                sheet.Written(FirstRow, FirstRow + block.GetLength(0) - 1);
                return;
            }
            Value = value;
        }

        // Reads the top-left cell as Excel does (double, string, bool, DateTime, null when empty);
        // a write goes to every cell of the range.
        public object Value
        {
            get
            {
                var v = xr.FirstCell().Value;
                switch (v.Type)
                {
                    case XLDataType.Blank: return null;
                    case XLDataType.Number: return v.GetNumber();
                    case XLDataType.Boolean: return v.GetBoolean();
                    case XLDataType.DateTime: return v.GetDateTime();
                    default: return v.ToString();
                }
            }
            set
            {
                xr.Value = ToCell(value);
                sheet.Written(FirstRow, LastRow);
            }
        }

        public void set_Value(object RangeValueDataType, object value) => Value = value;

        // Text is taken as Excel takes typed input: a leading apostrophe keeps the rest as text, and
        // text that reads as a finite number is stored as that number.
        static XLCellValue ToCell(object value)
        {
            if (!(value is string s))
                return XLCellValue.FromObject(value);
            if (s.StartsWith("'"))
                return s.Substring(1);
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out double d) && !double.IsNaN(d) && !double.IsInfinity(d))
                return d;
            return s;
        }

        public override string ToString() => Convert.ToString(Value);

        public bool WrapText
        {
            set => xr.Style.Alignment.WrapText = value;
        }

        public Font Font => new Font(xr.Style.Font);

        public Borders Borders => new Borders(xr.Style.Border);

        public XlHAlign HorizontalAlignment
        {
            set => xr.Style.Alignment.Horizontal = value == XlHAlign.xlHAlignCenter ? XLAlignmentHorizontalValues.Center : XLAlignmentHorizontalValues.General;
        }

        public XlVAlign VerticalAlignment
        {
            set => xr.Style.Alignment.Vertical = value == XlVAlign.xlVAlignCenter ? XLAlignmentVerticalValues.Center : XLAlignmentVerticalValues.Bottom;
        }

        // Callers pass Type.Missing: the whole block becomes one merged cell.
        public void Merge(object Across = null) => xr.Merge();

        public double ColumnWidth
        {
            set => sheet.xs.Columns(FirstColumn, LastColumn).Width = value;
        }

        // Distance in points from the sheet's top-left corner, from the column widths and row heights.
        public double Left
        {
            get
            {
                double left = 0;
                for (int c = 1; c < FirstColumn; c++)
                    left += sheet.ColumnPoints(c);
                return left;
            }
        }

        public double Top
        {
            get
            {
                double top = 0;
                for (int r = 1; r < FirstRow; r++)
                    top += sheet.RowPoints(r);
                return top;
            }
        }

        public Range Rows => new Range(sheet, xr, true);

        // Rows.Count is the number of rows; otherwise the number of cells.
        public int Count => rows ? xr.RowCount() : xr.RowCount() * xr.ColumnCount();
    }

    public class Font
    {
        readonly IXLFont font;

        internal Font(IXLFont font) => this.font = font;

        public bool Bold
        {
            set => font.Bold = value;
        }

        public double Size
        {
            set => font.FontSize = value;
        }
    }

    public class Borders
    {
        readonly IXLBorder border;

        internal Borders(IXLBorder border) => this.border = border;

        // Every edge of every cell in the range, as Excel does for Range.Borders.
        public XlLineStyle LineStyle
        {
            set
            {
                border.OutsideBorder = XLBorderStyleValues.Thin;
                border.InsideBorder = XLBorderStyleValues.Thin;
            }
        }
    }
}
