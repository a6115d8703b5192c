// Stand-in for the Excel automation interop. Excel is a host program that is not installed here:
// creating the application fails as COM automation does on a machine without Excel, so the
// callers' own "Excel is not installed" path runs. The other types carry only the members the
// callers name.
using System.Runtime.InteropServices;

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
        public ApplicationClass()
        {
            throw new COMException("Excel is not installed on this machine.");
        }

        public Workbooks Workbooks { get { return null; } }

        public void Quit() { }
    }

    public interface Workbooks
    {
        Workbook Add(object template);
    }

    public interface Workbook
    {
        Sheets Worksheets { get; }

        bool Saved { get; set; }

        void SaveAs(object fileName, object fileFormat, object password, object writeResPassword,
            object readOnlyRecommended, object createBackup, XlSaveAsAccessMode accessMode,
            object conflictResolution, object addToMru, object textCodepage, object textVisualLayout,
            object local);
    }

    public interface Sheets
    {
        object this[object index] { get; }
    }

    public interface _Worksheet
    {
        Range Cells { get; }

        Range get_Range(object cell1, object cell2);
    }

    public interface Worksheet : _Worksheet
    {
        Range Columns { get; }
    }

    public interface Range
    {
        object this[object rowIndex, object columnIndex] { get; set; }

        object NumberFormatLocal { get; set; }

        Range EntireColumn { get; }

        object AutoFit();
    }
}
