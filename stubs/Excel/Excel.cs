// Stand-in for Microsoft.Office.Interop.Excel, the COM interop assembly of Microsoft Excel, which no
// package registry serves and which needs Excel itself. It holds only the types and members that
// importBll.SetXlsData uses. There is no Excel here: cells keep nothing and SaveAs throws
// NotSupportedException. No job reaches it, since the form's file type list holds only "txt".
namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate { xlWBATWorksheet = -4167 }

    public enum XlFileFormat { xlExcel8 = 56 }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public interface Application
    {
        Workbooks Workbooks { get; }
        void Quit();
    }

    public class ApplicationClass : Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Add(object template) { return new Workbook(); }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();

        public bool Saved { get; set; }

        public void SaveAs(object fileName, object fileFormat, object password, object writeResPassword, object readOnlyRecommended,
            object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution, object addToMru, object textCodepage,
            object textVisualLayout, object local)
        {
            throw new System.NotSupportedException("Microsoft Excel is not available here.");
        }
    }

    public class Sheets
    {
        public object this[object index] { get { return new Worksheet(); } }
    }

    public class Worksheet
    {
        public Range Cells { get; } = new Range();

        public Range Columns { get; } = new Range();

        public Range get_Range(object cell1, object cell2) { return new Range(); }
    }

    public class Range
    {
        public object this[object rowIndex, object columnIndex] { get { return new Range(); } set { } }

        public object NumberFormatLocal { get; set; }

        public Range EntireColumn { get { return this; } }

        public object AutoFit() { return null; }
    }
}
