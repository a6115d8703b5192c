/*
 * Reads the first worksheet of an Excel file into a DataTable of string columns laid out by a list
 * of column mappings, and writes a DataTable out as an .xls sheet. The public ReadData matches the
 * header captions in row 0 to the mappings and records each matched cell index on its mapping. The
 * private ReadData then copies every later row using those indexes. Read failures return null and
 * leave a message in ErrorMessages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Data;

namespace EVMETOR.DataImport.Utils
{
    public class ExcelHelper
    {
        private IWorkbook _workbook = null;                         //WorkBook   
        private ISheet _sheet = null;                               //WorkSheet  
        /// <summary>
        /// Fixed at zero, so captions come from the first row and data starts on the second.
        /// </summary>
        private int _headerRowIndex = 0;                            //表格Header所在行的序号        
        /// <summary>
        /// 解析出来的数据
        /// </summary>
        private DataTable _data = null;

        public IList<string> ErrorMessages { get; private set; }

        public ExcelHelper()
        {
            ErrorMessages = new List<string>();
        }
        /// <summary>
        /// 将Excel工作簿中的数据读取到读取到DataTable中
        /// </summary>
        /// <param name="fileName">Excel文件名</param>
        /// <returns></returns>
        public DataTable ReadData(string fileName, IList<ExcelColumnMapping> excelColumns)
        {
            ErrorMessages.Clear();

            //检查文件是否存在
            if (!File.Exists(fileName))
            {
                ErrorMessages.Add(string.Format("文件：{0}不存在！", fileName));
                return null;
            }

            _workbook = WorkbookFactory.Create(fileName);
            _sheet = _workbook.GetSheetAt(0);

            if (_sheet == null)
            {
                ErrorMessages.Add(string.Format("文件：{0}没有任何数据！", fileName));
                return null;
            }

            _data = new DataTable();

            //设置DataTable的列的顺序与Excel列顺序要一致           
            DataColumn[] dcList = excelColumns.Select(c => new DataColumn(c.ColumnName, typeof(string)) { MaxLength = 1000 }).ToArray();
            _data.Columns.AddRange(dcList);

            // An empty mapping list makes Aggregate throw InvalidOperationException here.
            string columns = excelColumns.Select(c => c.ColumnName).Aggregate((s1, s2) => s1 + "," + s2);

            IRow row = _sheet.GetRow(_headerRowIndex);

            if (row == null)
            {
                ErrorMessages.Add(string.Format("文件：{0}中不存在列标题！", fileName));
                return null;
            }

            //获得Excel 列标题名 与映射的DataColumn索引 对应
            var cellCount = row.LastCellNum;
            // LastCellNum is one past the index of the last cell. Header cells in columns A to D
            // give FirstCellNum 0 and LastCellNum 4, so j runs from 0 to 3.
            for (int j = row.FirstCellNum; j < cellCount; j++)
            {
                //获取第一行列的名称，用于匹配ExcelMapping所对应的ExcelColumn的Index属性
                ICell cell = row.GetCell(j);
                // Only text captions count. A formula cell counts when its cached result is text;
                // numeric or blank header cells are skipped.
                if (cell == null || (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType) != CellType.String || cell.StringCellValue == null)
                    continue;

                string columnCaption = cell.StringCellValue.Trim();

                // The sheet text is trimmed and then compared exactly. If two mappings share a
                // caption, SingleOrDefault throws; if the sheet repeats a caption, the later
                // column wins.
                var col = excelColumns.Where(c => c.Caption.Equals(columnCaption)).SingleOrDefault();
                if (col == null)
                    continue;

                // The index is written onto the caller's mapping objects. A reused list therefore
                // keeps indexes from an earlier file for any caption this file lacks.
                col.Index = j;
            }

            // A negative Index marks a mapping that no header matched. Only the first such caption
            // is reported.
            var notExistsColumn = excelColumns.Where(x => x.Index < 0).FirstOrDefault();
            if (notExistsColumn != null)
            {
                ErrorMessages.Add(string.Format("导入的文件缺少: \"{0}\"", notExistsColumn.Caption));
                return null;
            }

            this.ReadData(excelColumns);

            return _data;
        }

        /// <summary>
        /// 读取Excel表格中的数据表，存储到DataTable中
        /// </summary>
        /// <param name="excelColumns"></param>
        private void ReadData(IList<ExcelColumnMapping> excelColumns)
        {
            // LastRowNum is the zero-based index of the last row, so the bound is inclusive: data
            // in rows 1 to 5 gives LastRowNum 5, and i runs from 1 to 5.
            for (int i = _headerRowIndex + 1, l = _sheet.LastRowNum; i <= l; i++)
            {
                IRow row = _sheet.GetRow(i);
                DataRow dataRow = _data.NewRow();
                // Rows that were never created in the sheet, such as fully empty lines, add
                // nothing to the table.
                if (row == null)
                    continue;

                foreach (var col in excelColumns)
                {
                    ICell cell = row.GetCell(col.Index);

                    // A missing cell in an existing row stores DBNull, not an empty string.
                    if (cell == null)
                    {
                        dataRow[col.ColumnName] = DBNull.Value;
                        continue;
                    }

                    object cellValue = this.GetCellValue(cell, col);
                    dataRow[col.ColumnName] = cellValue;
                }
                _data.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// 根据单元格类型取值
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private object GetCellValue(ICell cell, ExcelColumnMapping column)
        {
            DataColumn dc = _data.Columns[column.ColumnName];

            switch (cell.CellType)
            {
                case CellType.String:
                case CellType.Blank:
                    return cell.StringCellValue;

                case CellType.Numeric:
                    {
                        double x = cell.NumericCellValue;

                        var formatString = cell.CellStyle.GetDataFormatString();
                        if (null == formatString)
                        {
                            return x.ToString();
                        }

                        // For the General format, and when there is no format string at all, the
                        // number comes back as current-culture text, so 100.0 becomes "100".
                        if (formatString.StartsWith("General", StringComparison.CurrentCultureIgnoreCase))
                        {
                            return x.ToString();
                        }

                        // Formats that start with @ or 0.00 return the raw double, so 3.456
                        // formatted as 0.00 comes back as 3.456, not 3.46.
                        if (formatString.StartsWith("@") || formatString.StartsWith("0.00"))
                        {
                            //数据单元格格式为文本类型
                            return x;
                        }

                        // Any other format returns a DateTime if NPOI judges the format to be a
                        // date; otherwise it returns the raw double.
                        return DateUtil.IsCellDateFormatted(cell) ? cell.DateCellValue : (object)x;
                    }

                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Formula:
                    // Formula cells use their cached result and are not recalculated. Error or
                    // blank results fall through to DBNull.
                    switch (cell.CachedFormulaResultType)
                    {
                        case CellType.String:
                            return cell.StringCellValue;
                        case CellType.Numeric:
                            return DateUtil.IsCellDateFormatted(cell) ? cell.DateCellValue : (object)cell.NumericCellValue;
                        case CellType.Boolean:
                            return cell.BooleanCellValue;
                    }
                    return DBNull.Value;
                default:
                    if (dc.DataType == typeof(DateTime))
                    {
                        return cell.DateCellValue;
                    }
                    //第一行没有单元格时，采用默认getGetStringCellValue出错
                    return DBNull.Value;
            }
        }

        /// <summary>
        /// 将DataTable数据导出到Excel
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="data">DataTable数据</param>
        /// <returns>成功返回True</returns>
        public bool ExportExcel(string fileName, DataTable data)
        {
            //创建Excel文件的对象
            HSSFWorkbook book = new HSSFWorkbook();
            //添加一个Sheet
            ISheet sheet = book.CreateSheet("异常数据");

            int row_index = 0, col_index = 0;

            //创建一行
            var firtRow = sheet.CreateRow(row_index);

            // Row 0 gets one text cell per DataColumn, holding its ColumnName, in table column
            // order.
            foreach (DataColumn dc in data.Columns)
            {
                var cell = firtRow.CreateCell(col_index, CellType.String);
                //给表头第一行一次创建单元格
                cell.SetCellValue(dc.ColumnName);
                col_index++;
            }
            row_index++;

            //给表中数据赋值
            foreach (DataRow row in data.Rows)
            {
                col_index = 0;
                var cRow = sheet.CreateRow(row_index);
                foreach (DataColumn dc in data.Columns)
                {
                    var cell = cRow.CreateCell(col_index, CellType.String);
                    // Every value is written as text through ToString, so DBNull becomes an empty
                    // string and numbers lose their type.
                    cell.SetCellValue(row[dc].ToString());
                    col_index++;
                }
                row_index++;
            }

            col_index = 0;
            foreach (DataColumn dc in data.Columns)
            {
                // Widths are sized after all rows exist, so each fits the longest text in its
                // column.
                sheet.AutoSizeColumn(col_index);
                col_index++;
            }
            //生成Excel文件

            using (var fs = File.Create(fileName))
            {
                // File.Create overwrites any existing file. I/O exceptions propagate, so true is
                // returned only after the write has finished.
                book.Write(fs);
            }
            return true;
        }
    }
}
