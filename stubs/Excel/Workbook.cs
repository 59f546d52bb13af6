// Stand-in for the Microsoft.Office.Interop.Excel assembly (there is no Excel/COM here), written from
// its callers in this repository (contents.CltExcelReport.cs, calc.RunProgressAndGradeReport.cs,
// contents.BeamDeflectionAndExcelCells.cs, calc.StaticStateAndExcelPictures.cs) and backed by
// ClosedXML. This file: application, workbooks, sheets and the enums the callers use.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign { xlHAlignCenter = -4108 }
    public enum XlVAlign { xlVAlignCenter = -4108 }
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlPaperSize { xlPaperA4 = 9 }
    public enum XlFixedFormatType { xlTypePDF = 0 }
    public enum XlFixedFormatQuality { xlQualityStandard = 0 }

    public class Application
    {
        public bool DisplayAlerts { get; set; } = true;
        public Workbooks Workbooks { get; } = new Workbooks();

        public double CentimetersToPoints(double centimeters) => centimeters * 72.0 / 2.54;

        public void Quit() => Workbooks.Close();
    }

    public class Workbooks
    {
        readonly List<Workbook> open = new List<Workbook>();

        public Workbook Open(string fileName)
        {
            var book = new Workbook(this, new XLWorkbook(fileName), fileName);
            open.Add(book);
            return book;
        }

        public void Close()
        {
            foreach (var book in open.ToArray())
                book.Close();
        }

        internal void Forget(_Workbook book) => open.Remove((Workbook)book);
    }

    public class _Workbook
    {
        internal readonly XLWorkbook xl;
        readonly Workbooks owner;
        readonly string path;
        readonly Dictionary<IXLWorksheet, Worksheet> sheets = new Dictionary<IXLWorksheet, Worksheet>();

        internal _Workbook(Workbooks owner, XLWorkbook xl, string path)
        {
            this.owner = owner;
            this.xl = xl;
            this.path = path;
            Worksheets = new Sheets(this);
        }

        public Sheets Worksheets { get; }

        internal Worksheet Wrap(IXLWorksheet ws)
        {
            if (!sheets.TryGetValue(ws, out var sheet))
                sheets[ws] = sheet = new Worksheet(ws);
            return sheet;
        }

        void FitRows()
        {
            foreach (var sheet in sheets.Values)
                sheet.FitRows();
        }

        // Saves a copy of the book to a scratch folder and has LibreOffice print it to PDF; the
        // print areas, page breaks, paper size and margins set on the sheets carry over.
        public void ExportAsFixedFormat(XlFixedFormatType type, string fileName, XlFixedFormatQuality quality = XlFixedFormatQuality.xlQualityStandard)
        {
            string dir = Path.Combine(Path.GetTempPath(), "xlpdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string xlsx = Path.Combine(dir, "book.xlsx");
                // ClosedXML keeps the stream it last saved to as the source of later saves, so it is
                // a MemoryStream left open rather than a file that is deleted below.
                var saved = new MemoryStream();
                FitRows();
                xl.SaveAs(saved);
                File.WriteAllBytes(xlsx, saved.ToArray());
                // A private profile keeps the conversion from handing off to a LibreOffice already open.
                string profile = new Uri(Path.Combine(dir, "profile")).AbsoluteUri;
                var info = new ProcessStartInfo("libreoffice",
                    $"-env:UserInstallation={profile} --headless --convert-to pdf --outdir \"{dir}\" \"{xlsx}\"")
                { UseShellExecute = false };
                using (var process = Process.Start(info))
                    process.WaitForExit();
                string pdf = Path.Combine(dir, "book.pdf");
                if (!File.Exists(pdf))
                    throw new COMException("LibreOffice did not convert the workbook to PDF.");
                File.Copy(pdf, fileName, true);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // Close(true) saves back into the file that was opened; without it changes are dropped.
        public void Close(object SaveChanges = null)
        {
            if (SaveChanges is bool save && save)
            {
                FitRows();
                xl.SaveAs(path);
            }
            xl.Dispose();
            owner.Forget(this);
        }
    }

    public class Workbook : _Workbook
    {
        internal Workbook(Workbooks owner, XLWorkbook xl, string path) : base(owner, xl, path) { }
    }

    public class Sheets
    {
        readonly _Workbook book;

        internal Sheets(_Workbook book) => this.book = book;

        public int Count => book.xl.Worksheets.Count;

        // Typed object as in the embedded interop types, so callers write `Sheets[i] as Worksheet`.
        public object this[object index] => book.Wrap(book.xl.Worksheet(Convert.ToInt32(index)));
    }
}
