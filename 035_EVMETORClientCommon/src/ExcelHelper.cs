/*
 * Reads the first sheet of an Excel workbook into a DataTable, and writes a DataTable out as an
 * .xls file. The public ReadData clears ErrorMessages, opens the workbook and matches header
 * captions to the caller's mappings to find each column's Index. The private ReadData overload
 * then walks the data rows, using the _sheet and _data fields the public method just set, and
 * calls GetCellValue for each mapped cell. On any failure a message goes into ErrorMessages and
 * null is returned. ExportExcel uses none of the shared fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// Excel导出导入类
    /// Excel列对应关系
    /// </summary>
    public class ExcelColumnMapping
    {
        /// <summary>
        /// Excel列标题
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// Excel列索引
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// DataTable列名称
        /// </summary>
        public string ColumnName { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExcelColumnMapping()
        {
            // Minus one means the caption was not found in the header row; ReadData rejects any
            // mapping still negative after the header scan.
            this.Index = -1;
        }
    }
    /// <summary>
    /// Excel的读写帮助
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// 错误消息
        /// </summary>
        public IList<string> ErrorMessages { get; private set; }
        /// <summary>
        /// Excel工作簿
        /// </summary>
        private IWorkbook _workbook = null;
        /// <summary>
        /// Excel工作表
        /// </summary>
        private ISheet _sheet = null;
        /// <summary>
        /// 导入的Excel标题行
        /// </summary>
        private int _headerRowIndex = 0;
        /// <summary>
        /// 读取的数据
        /// </summary>
        private DataTable _data = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExcelHelper()
        {
            ErrorMessages = new List<string>();
        }
        #region 读取Excel
        /// <summary>
        /// 读取Excel文件内容
        /// </summary>
        /// <param name="fileName">Excel文件路径</param>
        /// <param name="excelColumns">Excel和DataTable的列对应信息</param>
        /// <returns></returns>
        public DataTable ReadData(string fileName, IList<ExcelColumnMapping> excelColumns)
        {
            // Clearing here means ErrorMessages only ever describes the latest read.
            ErrorMessages.Clear();
            if (!File.Exists(fileName))
            {
                this.ErrorMessages.Add(string.Format("文件：{0}不存在！", fileName));
                return null;
            }
            // NPOI's WorkbookFactory detects the .xls or .xlsx format from the file content.
            _workbook = WorkbookFactory.Create(fileName);
            // Only the first sheet is read; any later sheets are ignored.
            _sheet = _workbook.GetSheetAt(0);
            if (_sheet == null)
            {
                this.ErrorMessages.Add(string.Format("文件：{0}没有任何数据！", fileName));
                return null;
            }
            _data = new DataTable();
            // Every column is string-typed with a MaxLength of 1000, so DataTable rejects a longer
            // value when it is assigned.
            DataColumn[] columns = excelColumns.Select(c => new DataColumn(c.ColumnName, typeof(string)) { MaxLength = 1000 }).ToArray();
            _data.Columns.AddRange(columns);
            string columnNames = excelColumns.Select(c => c.ColumnName).Aggregate((s1, s2) => { return s1 + "," + s2; });

            // _headerRowIndex stays 0, so the captions come from the first row and data starts at
            // row index 1.
            IRow headerRow = _sheet.GetRow(_headerRowIndex);
            if (headerRow == null)
            {
                this.ErrorMessages.Add(string.Format("文件：{0}中不存在列标题！", fileName));
                return null;
            }
            // LastCellNum is one past the last cell index, so the loop uses "<". For captions in A
            // to D, FirstCellNum is 0, LastCellNum is 4, and cells 0 to 3 are checked.
            short columnCount = headerRow.LastCellNum;
            foreach (var mapping in excelColumns) mapping.Index = -1;
            for (int cell = headerRow.FirstCellNum; cell < columnCount; cell++)
            {
                ICell iexcelCell = headerRow.GetCell(cell);
                // Only text captions count, including formulas whose cached result is text;
                // numeric or blank header cells are skipped.
                if (iexcelCell == null || (iexcelCell.CellType == CellType.Formula ? iexcelCell.CachedFormulaResultType : iexcelCell.CellType) != CellType.String || iexcelCell.StringCellValue == null) continue;
                // Trimming lets " Name " match the caption "Name"; the comparison is otherwise
                // exact and case-sensitive.
                string caption = iexcelCell.StringCellValue.Trim();
                // 计算列定义信息中的索引
                var columnIndex = excelColumns.Where(c => c.Caption.Equals(caption)).SingleOrDefault();
                // SingleOrDefault throws if two mappings share a caption. If the sheet repeats a
                // caption, the later column's index wins.
                if (columnIndex == null) continue;
                // Index is written onto the caller's mapping objects, which were reset to -1 above.
                columnIndex.Index = cell;
            }
            // 验证列必须存在
            var nullColumnIndex = excelColumns.Where(x => x.Index < 0).FirstOrDefault();
            if (nullColumnIndex != null)
            {
                // Only the first missing caption is reported, even if several are absent.
                this.ErrorMessages.Add(string.Format("导入的文件缺少: \"{0}\"", nullColumnIndex.Caption));
                return null;
            }
            // 数据行
            ReadData(excelColumns);
            // Each call builds a new table in _data, so tables returned earlier are left as they
            // are.
            return _data;
        }
        /// <summary>
        /// 数据行
        /// </summary>
        /// <param name="excelColumns"></param>
        private void ReadData(IList<ExcelColumnMapping> excelColumns)
        {
            //数据记录行从第 1+1 行开始
            int startRowIndex = _headerRowIndex + 1;
            //处理数据记录行
            int totalCount = _sheet.LastRowNum;
            //循环数据记录行
            for (int i = startRowIndex; i <= totalCount; i++)
            {
                //忽略空行,直接继续下一行
                IRow rowData = _sheet.GetRow(i);
                var newRow = _data.NewRow();
                // A row that was never created in the sheet is skipped and adds no DataRow. A row
                // that exists but has no mapped cells still adds a row of DBNull values.
                if (rowData == null) continue;
                // 循环数据记录的一行，获取每列的数据
                foreach (var column in excelColumns)
                {
                    // For cells missing in this row, GetCell returns null rather than creating
                    // them.
                    ICell iexcelCell = rowData.GetCell(column.Index);
                    if (iexcelCell == null) { newRow[column.ColumnName] = DBNull.Value; continue; }
                    // 获得数据（不做数据类型验证，最大长度验证）
                    object value = GetCellValue(iexcelCell, column);
                    newRow[column.ColumnName] = value;
                }
                // 添加数据行
                _data.Rows.Add(newRow);
            }
        }
        /// <summary>
        /// 单元格中的数据类型转换
        /// </summary>
        /// <param name="cell">单元格</param>
        /// <param name="column">列映射</param>
        /// <returns>单元格的数据</returns>
        private object GetCellValue(ICell cell, ExcelColumnMapping column)
        {
            // The looked-up column is used only by the default branch.
            var dataColumn = _data.Columns[column.ColumnName];
            switch (cell.CellType)
            {
                case CellType.Blank: // NULL的数据
                    // A blank cell is read through its string value rather than stored as DBNull.
                    return cell.StringCellValue;
                case CellType.Boolean: // 布尔型
                    return cell.BooleanCellValue;
                case CellType.Numeric: // 数值型
                    double d = cell.NumericCellValue;
                    string f = cell.CellStyle.GetDataFormatString();
                    // "General" numbers become culture-formatted strings, e.g. 12.5 becomes
                    // "12.5". Text ("@") and "0.00"-style formats keep the raw double. Any other
                    // format is checked for a date, so a "yyyy-mm-dd" cell comes back as a
                    // DateTime.
                    if (f.StartsWith("General", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // General 格式，直接转为字符串
                        return d.ToString();
                    }
                    else if (f.StartsWith("@") || f.StartsWith("0.00"))
                    {
                        return d;
                    }
                    else
                    {
                        return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : d;
                    }
                case CellType.String: // 字符串型
                    return cell.StringCellValue;
                case CellType.Formula: // 公式，取计算结果
                    // The cached result stored in the file is used; nothing is recalculated. An
                    // error or blank cached result falls through to DBNull.
                    switch (cell.CachedFormulaResultType)
                    {
                        case CellType.String:
                            return cell.StringCellValue;
                        case CellType.Numeric:
                            return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                        case CellType.Boolean:
                            return cell.BooleanCellValue;
                    }
                    return DBNull.Value;
                default:
                    // Error and other leftover cell types land here. With the string columns made
                    // in ReadData, this yields DBNull.Value.
                    if (dataColumn.DataType == typeof(DateTime))
                    {
                        return cell.DateCellValue;
                    }
                    else
                    {
                        return DBNull.Value;
                    }
            }
        }
        #endregion 读取Excel
        #region 导出Excel
        /// <summary>
        /// 简单地导出一个DataTable到一个Excel，不做任何格式处理，但是会自动调整列宽
        /// </summary>
        /// <param name="fileName">文件路径</param>
        /// <param name="data">要导出的数据</param>
        /// <returns>是否有错误</returns>
        public bool ExportExcel(string fileName, DataTable data)
        {
            // HSSFWorkbook writes the binary .xls format, whatever extension fileName has.
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("数据");

            #region 生成Title

            int rowIndex = 0;
            int cellIndex = 0;
            // 创建Title行
            IRow titleRow = sheet.CreateRow(rowIndex);
            // 设置每一列的值
            foreach (DataColumn column in data.Columns)
            {
                ICell cell = titleRow.CreateCell(cellIndex, CellType.String);
                // Column names become the captions, so a file written here can be read back with
                // mappings whose Caption equals ColumnName.
                cell.SetCellValue(column.ColumnName);
                cellIndex++;
            }
            rowIndex++;
            #endregion

            #region 数据填充
            // 填充行的数据
            foreach (DataRow rowData in data.Rows)
            {
                cellIndex = 0;
                IRow dataRow = sheet.CreateRow(rowIndex);
                foreach (DataColumn column in data.Columns)
                {
                    ICell cell = dataRow.CreateCell(cellIndex, CellType.String);
                    // Every value is written as text through ToString, so DBNull becomes an empty
                    // cell and numbers lose their numeric type in Excel.
                    cell.SetCellValue(rowData[column].ToString());
                    cellIndex++;
                }
                rowIndex++;
            }
            #endregion

            #region 自动调整列宽
            // Auto-sizing runs after the data is filled, so widths fit both the captions and the
            // values; the indices match the title loop.
            cellIndex = 0;
            foreach (DataColumn column in data.Columns)
            {
                sheet.AutoSizeColumn(cellIndex);
                cellIndex++;
            }
            #endregion

            // File.Create replaces any existing file, and the using block closes the stream after
            // the workbook is written.
            using (FileStream output = File.Create(fileName))
                workbook.Write(output);

            // The result is always true; a write failure surfaces as an exception instead.
            return true;
        }
        #endregion
    }
}
