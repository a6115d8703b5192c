/*
 * Writes a DataTable into one worksheet of an .xlsx file with EPPlus, and defines a header-cell
 * description type. GenerateExcelXLSX opens or creates the file and replaces any sheet with the
 * given name. It then loads the rows either all at once or in 10000-row slices, applies a date
 * format to DateTime columns, autofits column widths for smaller tables, and saves.
 * MultiHeaderColumns describes one header cell and its nested subColumns.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;

namespace EVMETOR.Food.Middleware.Utils
{
    /// <summary>
    /// EPPlus
    /// </summary>
    class EPPlusService : IExcel
    {
        /// <summary>
        /// 将DataTable数据写入Excel(大数据分段写入)
        /// </summary>
        /// <param name="data">要写入的数据</param>
        /// <param name="file">生成文件(完整路径)</param>
        /// <param name="sheetName">新文件的sheetName</param>
        public void GenerateExcelXLSX(DataTable data, string file, string sheetName = "Sheet1")
        {
            FileInfo newFile = new FileInfo(file);
            // If the file already exists, the package opens it, and a sheet whose name is
            // already there is replaced.
            using (ExcelPackage package = new ExcelPackage(newFile))//创建ExcelPackage对象并创建Excel                
            {
                if (package.Workbook.Worksheets[sheetName] != null)
                    package.Workbook.Worksheets.Delete(sheetName);
                ExcelWorksheet worksheet = package.Workbook.Worksheets.Add(sheetName);//添加worksheet                

                // Above 30000 rows, the data is copied out in slices of at most 10000 rows. Each
                // slice is loaded with its own header row, so the sheet ends up with repeated
                // headers.
                if (data.Rows.Count > 30000)//如果数据超过30000，分段导出
                {
                    int count = data.Rows.Count;
                    double allRowsAndSheets = Math.Ceiling(count / 10000f);//共分成了几段导出
                    int j = 1;//行序号
                    int i = 10000;//每段导出1万行
                    int g = 0;//已导出的行数
                    for (int k = 0; k < allRowsAndSheets; k++)
                    {
                        if (count > 10000)
                        {
                            i = 10000;
                        }
                        else
                        {
                            i = count;

                        }
                        DataTable dataByPage = data.AsEnumerable().Skip(g).Take(i).CopyToDataTable();
                        count -= i;
                        g += i;
                        worksheet.Cells["A" + j].LoadFromDataTable(dataByPage, true);
                        // Move past the slice's rows plus its header row. For 35000 rows there are
                        // four slices of 10000, 10000, 10000 and 5000 rows, with headers at rows
                        // 1, 10002, 20003 and 30004.
                        j += i + 1;
                    }
                }
                else
                {
                    worksheet.Cells["A1"].LoadFromDataTable(data, true);
                }

                //自动格式化时间列
                int columnIndex = 0;
                foreach (DataColumn objColumn in data.Columns)
                {
                    columnIndex++;
                    // columnIndex counts from 1 in the table's column order, which matches the
                    // sheet columns because loading always starts at column A.
                    if (objColumn.DataType == typeof(DateTime)) worksheet.Column(columnIndex).Style.Numberformat.Format = "yyyy-MM-dd HH:mm:ss";
                }

                if (data.Rows.Count < 10000)
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();//自动调整列的宽度，数据多的时候十分耗时

                package.Save();
            }
        }

    }
    /// <summary>
    /// 表头多级排序类
    /// </summary>
    public class MultiHeaderColumns
    {
        /// <summary>
        /// Each header cell spans one row and one column unless the caller sets otherwise.
        /// </summary>
        public MultiHeaderColumns()
        {
            rowspan = 1;
            colspan = 1;
        }

        public string field { get; set; }
        public string title { get; set; }
        public int? width { get; set; }
        public int rowspan { get; set; }
        public int colspan { get; set; }
        public string halign { get; set; }
        public int? orderIndex { get; set; }

        public List<MultiHeaderColumns> subColumns { get; set; }
    }
}
