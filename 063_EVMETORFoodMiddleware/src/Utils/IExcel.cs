/*
 * Contract for writing a DataTable to an .xlsx file, sheet name defaulting to Sheet1.
 */
using System.Data;

namespace EVMETOR.Food.Middleware.Utils
{
    interface IExcel
    {
        void GenerateExcelXLSX(DataTable data, string file, string sheetName = "Sheet1");
    }
}
