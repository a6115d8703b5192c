/*
 * Reads Excel sheets into DataTables, and writes DataTables, entity lists and template-filled
 * documents out as Excel files through NPOI, using HSSF for binary .xls and XSSF for .xlsx.
 * Readers open a workbook from a path or a stream, pick one sheet and convert it row by row
 * through GetCellValue. Writers build a workbook in a private GenerateExcelData* method, and a
 * public wrapper writes it to a file or a byte array. Template writers load a file from a Template
 * folder beside the output path, replace cells whose text matches a dataMaster key, then append
 * rows below the template's last row. The *Zip methods split large inputs into numbered part
 * files, compress them with FileOper and delete the parts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.Util;
using Newtonsoft.Json;
using EVMETOR.Food.Branch.Core;
using EVMETOR.Core;

namespace EVMETOR.Food.Middleware.Utils
{
    /// <summary>
    /// Only static methods and no fields, so calls share nothing except the files they read and
    /// write. Reading and writing paths are independent; the style, value-conversion and merge
    /// helpers further down are shared by several writers.
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// Builds the list by passing each DataRow to the caller's func in table order, so the
        /// result has exactly one item per row. All mapping logic lives in func; this method only
        /// iterates.
        /// </summary>
        public static IList<T> DataTableToList<T>(DataTable dt, Func<DataRow, T> func) where T : class, new()
        {
            // A null table and a table with zero rows both return null rather than an empty list,
            // so callers must null-check the result before enumerating it.
            if (dt == null || dt.Rows.Count == 0)
                return null;
            // Capacity is set to the row count because exactly one item is added per row.
            IList<T> ts = new List<T>(dt.Rows.Count);
            foreach (DataRow dr in dt.Rows)
            {
                ts.Add(func(dr));
            }
            return ts;
        }

        /// <summary>
        /// 从Excel文件中获取DataTable
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="hasColumnHeader">是否包含列标题，默认为true</param>
        /// <param name="sheetName">工作表名称，null则为第一个工作表</param>
        /// <param name="isU8">是否为U8系统</param>
        /// <returns>DataTable</returns>
        public static DataTable GetDataTable(string path, bool hasColumnHeader = true, string sheetName = null, bool isU8=false)
        {
            // dt stays null on every early exit, so a path without an extension, or with an
            // extension other than .xls or .xlsx, returns null instead of throwing.
            DataTable dt = null;
            string fileExt = Path.GetExtension(path);
            // This extension check runs before any file is opened; CreateWorkBookByFilePath
            // repeats it.
            if (string.IsNullOrEmpty(fileExt)) return dt;
            IWorkbook wk = null;
            wk = CreateWorkBookByFilePath(path);
            if (wk == null) return dt;
            // An empty or null sheetName selects the first sheet by index. A named sheet that does
            // not exist gives null, which becomes the exception below with the sheet name in its
            // message.
            ISheet sheet = string.IsNullOrEmpty(sheetName) ? wk.GetSheetAt(0) : wk.GetSheet(sheetName);
            if (sheet != null)
                dt = GetDataTable(sheet, hasColumnHeader,isU8);
            else
                throw new Exception(string.Format("工作表{0}不存在!", sheetName??""));
            return dt;
        }

        /// <summary>
        /// Chooses the NPOI model from the file extension, compared case-insensitively: .xlsx gives
        /// an XSSFWorkbook, .xls an HSSFWorkbook, and any other extension or none gives null. The
        /// file stream is disposed as soon as the constructor returns, and the workbook is used
        /// afterwards without it.
        /// </summary>
        protected static IWorkbook CreateWorkBookByFilePath(string filePath)
        {
            IWorkbook wk = null;
            string fileExt = Path.GetExtension(filePath);
            if (string.IsNullOrEmpty(fileExt)) return wk;
            // ToLower makes ".XLSX" and ".Xls" select the same branches as their lower-case forms.
            switch (fileExt.ToLower())
            {
                case ".xlsx":
                    // Opened read-only, so the source workbook file is never modified by the
                    // readers.
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        wk = new XSSFWorkbook(fs);
                    }
                    break;
                case ".xls":
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        wk = new HSSFWorkbook(fs);
                    }
                    break;
            }
            return wk;
        }


        /// <summary>
        /// Converts one NPOI cell into the object stored in a DataRow field. The result depends on
        /// the cell's own type; colType does not influence the branch chosen. Possible results are
        /// DBNull, bool, string, decimal, the error code, or "=" plus the formula text.
        /// </summary>
        private static object GetCellValue(ICell cell,Type colType)
        {
            // Null cells, Blank cells and cells whose text equals "NULL" in any letter case all
            // become DBNull, so a literal NULL typed in the sheet reads as an empty field.
            if (cell == null || cell.ToString().ToUpper().Equals("NULL") || cell.CellType == NPOI.SS.UserModel.CellType.Blank)
                return DBNull.Value;
            object val = null;
            switch (cell.CellType)
            {
                case NPOI.SS.UserModel.CellType.Boolean:
                    val = cell.BooleanCellValue;
                    break;
                case NPOI.SS.UserModel.CellType.Numeric:
                    // Numeric cells are judged by their displayed text. When it contains '-' or
                    // '/' and parses as a DateTime, the text itself is kept as a string rather
                    // than converted to a DateTime; e.g. a date cell shown as 2021/3/5 stays the
                    // string "2021/3/5".
                    string valstr = cell.ToString().Trim();
                    // A negative number such as -12.5 also contains '-'; it fails date parsing
                    // here, val stays null and it falls through to the decimal branch.
                    if (valstr.IndexOf('-') >= 0 || valstr.IndexOf('/') >=0)
                    {//日期类型
                        DateTime dt = DateTime.MinValue;
                        DateTime.TryParse(valstr, out dt);
                        if (!dt.Equals(DateTime.MinValue))
                            val = valstr;
                    }
                    // Any numeric text not taken as a date becomes a decimal. Text that fails
                    // decimal parsing yields 0 instead of an error, because TryParse leaves dval
                    // at 0.
                    if (val == null)
                    {
                        decimal dval=0;
                        decimal.TryParse(valstr,out dval);
                        val = dval;
                    }
                    break;
                // Text cells are trimmed, so leading and trailing spaces in the sheet never reach
                // the DataTable.
                case NPOI.SS.UserModel.CellType.String:
                    val = cell.StringCellValue.Trim();
                    break;
                // Error cells store NPOI's error code byte, not the error text shown in Excel.
                case NPOI.SS.UserModel.CellType.Error:
                    val = cell.ErrorCellValue;
                    break;
                // Formula cells, and any other type not listed, store "=" plus the formula source
                // instead of the computed result; e.g. a cell with SUM(A1:A3) becomes the string
                // "=SUM(A1:A3)".
                default:
                    val = "=" + cell.CellFormula;
                    break;
            }

            return val;
        }

        /// <summary>
        /// Returns true when each of the first colCount fields is null or DBNull, stopping at the
        /// first field that holds anything. colCount must not exceed the row's column count or the
        /// indexer throws.
        /// </summary>
        private static bool IsEmptyRow(DataRow dr,int colCount)
        {
            bool isempty = true;
            for (int i = 0; i < colCount; i++)
            {
                if (dr[i] != null && !dr[i].Equals(DBNull.Value))
                {
                    isempty = false;
                    break;
                }
            }
            return isempty;
        }

        /// <summary>
        /// Tests only whether any cell object exists in indices 0 to LastCellNum-1, not whether the
        /// content is blank; a row holding one cell with empty text counts as non-empty.
        /// </summary>
        private static bool IsEmptyRow(IRow row)
        {
            bool isEmpty = true;
            // LastCellNum is one past the last cell index, so the loop covers every possible cell
            // of the row.
            for (int j = 0; j < row.LastCellNum; j++)
            {
                if (row.GetCell(j) != null)
                {
                    isEmpty = false;
                    break;
                }
            }
            return isEmpty;
        }

        /// <summary>
        /// 将指定Excel工作表转换为DataTable对象
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="hasColumnHeader"></param>
        /// <returns></returns>
        private static DataTable GetDataTable(ISheet sheet, bool hasColumnHeader = true, bool isU8=false)
        {
            // Builds the table in two passes over the sheet: columns from row 0, then data rows
            // until the first row without cells. Columns are added by name only, so they keep
            // DataTable's default string type and each stored value is converted to it by the
            // DataRow.
            DataTable data = new DataTable();
            int cols = 0, start = 0;
            // Row 0 is read even when hasColumnHeader is false, because its LastCellNum fixes how
            // many columns the table gets in both branches.
            IRow header = sheet.GetRow(0);
            cols = header.LastCellNum;
            if (hasColumnHeader)
            {
                // The loop bound is inclusive, so the table gets LastCellNum+1 columns; e.g.
                // header cells in A, B and C give LastCellNum 3, columns for indices 0 to 3, and
                // the fourth is named "4" because GetCell(3) is null.
                for (int i = 0; i <= cols; i++)
                {
                    if (header.GetCell(i) != null)
                    {
                        // Header cells are read with StringCellValue and trimmed. Column names
                        // must be unique within a DataTable (case-insensitively), so two equal
                        // header texts make Columns.Add throw, and that exception leaves this
                        // method.
                        string sStrInfor = header.GetCell(i).StringCellValue.ToString().Trim();
                        // Caption keeps the full header text even when the U8 branch below
                        // shortens ColumnName.
                        DataColumn dc = data.Columns.Add(sStrInfor);
                        dc.Caption = sStrInfor;
                        //以下处理导入模板并中单元格前缀出现"[* ]+"特殊字符的情况 U8会出现这种情况。
                        if (isU8)
                        {
                            // For U8 headers containing '[', ']' and '*', the column is renamed to
                            // the text after the last '*'; e.g. "[A]*Name" becomes "Name" while
                            // Caption stays "[A]*Name".
                            if(sStrInfor.IndexOf('[') > -1 && sStrInfor.IndexOf(']') > -1 && sStrInfor.IndexOf('*') > -1)
                            {
                                int nIndexStr = sStrInfor.LastIndexOf('*');
                                if (nIndexStr > -1)
                                {//截取末尾的*字符特殊字符
                                    // The substring is taken from the cell's raw StringCellValue,
                                    // using the position found in the trimmed text.
                                    sStrInfor = header.GetCell(i).StringCellValue.Substring(nIndexStr + 1);
                                }
                            }
                        }
                        // Renaming can clash with an existing column name, in which case the
                        // DataTable throws here.
                        dc.ColumnName = sStrInfor;
                    }
                    else
                    {
                        // A missing header cell gets its 1-based position as name and caption;
                        // e.g. an empty cell at index 4 gives column "5".
                        DataColumn dc = data.Columns.Add((i + 1).ToString());
                        dc.Caption = (i + 1).ToString();
                        dc.ColumnName = (i + 1).ToString();
                    }
                }
                // With a header, data reading starts at row 1.
                start = 1;
            }
            else
            {
                // Without a header every column is named by its 1-based position, "1" up to
                // LastCellNum+1, so callers address fields by these numeric names.
                for (int i = 0; i <= cols; i++)
                {
                    DataColumn dc = data.Columns.Add((i + 1).ToString());
                    dc.Caption=(i + 1).ToString();
                    dc.ColumnName = (i + 1).ToString();
                }
            }
            if (sheet.LastRowNum >= 0)
            {
                if (hasColumnHeader == false)
                {
                    IRow row0 = sheet.GetRow(0);
                    // Even without a header, a row 0 holding exactly one cell in column A whose
                    // text is "TotalMapFields" (with or without a trailing carriage return) is
                    // treated as a marker and skipped by starting at row 1.
                    if ((row0.Cells.Count == 1) && (row0.Cells[0].ColumnIndex == 0) && (((string)row0.Cells[0].StringCellValue == "TotalMapFields") || ((string)row0.Cells[0].StringCellValue == "TotalMapFields\r")))
                    {
                        start = 1;
                    }
                }
                // Rows are read in order up to LastRowNum, but the first row with no cell objects
                // ends the loop, so rows after a gap are not imported even if they hold data.
                for (int i = start; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    // The empty-row test uses IsEmptyRow(IRow), which counts cell objects rather
                    // than content.
                    if (IsEmptyRow(row)) break;
                    // Rows.Add() appends a row whose fields start as DBNull; values are then
                    // written into it in place, so unfilled positions stay DBNull.
                    DataRow dr = data.Rows.Add();
                    if (row.LastCellNum > 0)
                    {
                        for (int j = 0; j < row.LastCellNum; j++)
                        {
                            if (row.GetCell(j) != null)
                            {
                                try
                                {
                                    // Cell index j doubles as the column index. A cell beyond the
                                    // last column, or any value the column rejects, throws inside
                                    // the try and is discarded, leaving that field DBNull while
                                    // the rest of the row is still filled.
                                    dr[j] = GetCellValue(row.GetCell(j),data.Columns[j].DataType);
                                }
                                catch (Exception ex)
                                {

                                }
                            }
                        }
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// 从流中获取DataTable
        /// </summary>
        /// <param name="file"></param>
        /// <param name="contentType"></param>
        /// <param name="sheetName"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(Stream file, string contentType,string sheetName=null)
        {
            // Reads a workbook from an open stream, choosing the model from the MIME type: the
            // .xls type uses HSSF, the .xlsx type uses XSSF. The sheet is converted with a header
            // row and without U8 handling; neither can be changed through this overload.
            DataTable dt = null;
            IWorkbook wk = null;
            // Exact string comparison, so a content type with extra parameters or different case
            // goes to the guessing branch below.
            if (contentType == "application/vnd.ms-excel")
            {
                wk = new HSSFWorkbook(file);
            }
            else if (contentType == "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")
            {
                wk = new XSSFWorkbook(file);
            }
            else
            {
                // Unknown content types try the binary .xls format first; if HSSF throws, the
                // stream is tried as .xlsx, and if that fails as well a single "format not
                // supported" exception replaces both errors.
                try
                {
                    wk = new HSSFWorkbook(file);
                }
                catch
                {
                    try
                    {
                        // The failed HSSF attempt has consumed part of the stream, so a seekable
                        // stream is rewound to 0 before XSSF reads it from the start.
                        if (file.CanSeek) file.Position = 0;
                        wk = new XSSFWorkbook(file);
                    }
                    catch
                    {
                        throw new Exception("文件格式不被支持!");
                    }
                }
            }
            // Empty sheetName selects the first sheet; a named sheet that is missing gives null
            // and triggers the exception below.
            ISheet sheet = string.IsNullOrEmpty(sheetName) ? wk.GetSheetAt(0) : wk.GetSheet(sheetName);
            // The DataTable is built with the defaults hasColumnHeader = true and isU8 = false.
            if (sheet != null)
                dt = GetDataTable(sheet);
            else
                throw new Exception(string.Format("工作表{0}不存在!", sheetName ?? ""));
            return dt;
        }

        /// <summary>
        /// 生成带格式的Excel文件
        /// </summary>
        /// <param name="data"></param>
        /// <param name="path"></param>
        public static void GenerateExcel(DataTable data, string path)
        {
            // Builds the workbook with the DataTable layout of GenerateExcelData and writes it
            // through File.OpenWrite. The content is binary .xls (HSSF) whatever extension path
            // has.
            IWorkbook wk = GenerateExcelData(data);
            using (FileStream fs = File.OpenWrite(path))
                wk.Write(fs);
        }

        /// <summary>
        /// 生成可合并单元格的EXCEL
        /// </summary>
        /// <param name="data"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static void GenerateExcelMerge(DataTable data, string path, int startCol, int endCol)
        {
            // Writes the DataTable as .xls and merges cells vertically for each run of consecutive
            // rows sharing the same comb_item_no value, in every column from startCol to endCol
            // inclusive. The table needs a comb_item_no column and at least one row, since row 0
            // is read before the loop. Sheet row r holds data row r-1 because row 0 holds the
            // header, so a run from data rows a to b merges sheet rows a+1 to b+1.
            IWorkbook wk = GenerateExcelData(data);
            ISheet sheet = wk.GetSheetAt(0);

            //合并开始位置
            int startRow = 1;

            //合并结束位置
            int endRow = 1;

            //起始编码
            string startItemNo = Convert.ToString(data.Rows[0]["comb_item_no"]);

            //结束编码
            string endItemNo = "";

            //执行单元格合并
            for (int i = 1; i < data.Rows.Count; i++)
            {
                //查询结束编码
                endItemNo = Convert.ToString(data.Rows[i]["comb_item_no"]);

                //比较起始编码和结束编码是否一样，不一样继续走
                if (startItemNo != endItemNo)
                {
                    //将结束点设置为前一位
                    endRow = i;

                    // Closes the run that just ended. For values A, A, B the change is seen at i =
                    // 2, endRow becomes 2 and sheet rows 1 to 2 merge; startRow then moves to 3,
                    // the sheet row of the first B.
                    for (int j = startCol; j <= endCol; j++)
                    {
                        //进行单元格合并操作
                        SetCellRangeAddress(sheet, startRow, endRow, j, j);
                    }

                    //重新设置编码
                    startItemNo = Convert.ToString(data.Rows[i]["comb_item_no"]);

                    //将开始点设置为下一位
                    startRow = i + 1;
                }
            }

            //最后一条数据的合并
            endRow = data.Rows.Count;

            // The loop only closes a run when the value changes, so the last run, from startRow to
            // the sheet row of the last data row, is merged here; in the A, A, B example that is
            // rows 3 to 3.
            for (int j = startCol; j <= endCol; j++)
            {
                //进行单元格合并操作
                SetCellRangeAddress(sheet, startRow, endRow, j, j);
            }

            // Merging happens on the in-memory workbook; nothing reaches the file until this
            // write.
            using (FileStream fs = File.OpenWrite(path))
                wk.Write(fs);
        }

        /// <summary>
        /// 生成带格式的Excel文件
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="data"></param>
        /// <param name="columns"></param>
        /// <param name="formatters"></param>
        /// <param name="path"></param>
        public static void GenerateExcel<TEntity>(List<TEntity> data,
            List<ExcelColumn> columns,
            Dictionary<string, ExcelColumnFormatter> formatters,
            Dictionary<string, string> styles,
            string path)
        {
            // Entity rows are converted by GenerateExcelData<TEntity>; the file content is .xls
            // whatever the extension of path.
            IWorkbook wk = GenerateExcelData<TEntity>(data, columns, formatters, styles);
            using (FileStream fs = File.OpenWrite(path))
                wk.Write(fs);
        }

        /// <summary>
        /// 生成带格式的Excel文件
        /// </summary>
        /// <param name="dataMaster">主单</param>
        /// <param name="dateDetails">明细</param>
        /// <param name="columns">列</param>
        /// <param name="styles"></param>
        /// <param name="path">路径</param>
        public static void GenerateExcel(Dictionary<string, string> dataMaster, DataTable dateDetails, List<ExcelColumn> columns,
            Dictionary<string, string> styles,
            string path)
        {
            // path is passed on as well because the template is looked up in a Template folder
            // beside the output file.
            IWorkbook wk = GenerateExcelData(dataMaster, dateDetails, columns, styles, path);
            using (FileStream fs = File.OpenWrite(path))
                wk.Write(fs);
        }

        /// <summary>
        /// 生成带格式的Excel文件
        /// </summary>
        /// <param name="dataMaster">主单数据</param>
        /// <param name="dataDetail">明细数据</param>
        /// <param name="columns">列</param>
        /// <param name="path">模板路径</param>
        /// <returns></returns>
        private static IWorkbook GenerateExcelData(Dictionary<string, string> dataMaster, DataTable dataDetail, List<ExcelColumn> columns, Dictionary<string, string> styles,
            string path)
        {
            // sheet_no must be present and at least two characters long; its first two characters
            // name the template file.
            string sheetNo = dataMaster["sheet_no"].ToString();
            //如果是2位的向下类开头生成的销货单 下载模板需使用销货单
            string sheetNoType = sheetNo.Substring(0, 2);
            // order_status "3" or "5" appends "ByStop" to the template name; e.g. sheet_no "PO123"
            // with status "5" loads Template\POByStop.xls next to the output file.
            if (dataMaster.ContainsKey("order_status") && (dataMaster["order_status"].ToString() == "3" || dataMaster["order_status"].ToString() == "5")) sheetNoType += "ByStop";

            // The template path is built from the output file's directory with backslash
            // separators.
            var templeFile = Path.GetDirectoryName(path) + "\\Template\\" + sheetNoType + ".xls";
            string ex_template = "";
            if(dataMaster.ContainsKey("ex_template")) ex_template = dataMaster["ex_template"];
            // A non-blank ex_template replaces the whole template name, including any ByStop
            // suffix, while sheetNoType keeps driving the PO layout below.
            if (!string.IsNullOrWhiteSpace(ex_template))
            {//附加模板，兼容以前生成的
                templeFile = Path.GetDirectoryName(path) + "\\Template\\" + ex_template + ".xls";
            }
            // These four values are filled during the placeholder scan, for PO templates only:
            // remarkIndex is two columns left of the first remark label, sheetIndex three columns
            // right of the first sheet-number label. They fix where the detail block starts.
            bool isStart = false;
            int remarkIndex = 0;
            bool isSheetNo = false;
            int sheetIndex = 0;
            using (FileStream fs = File.OpenRead(templeFile))
            {
                // The template is loaded into memory and edited there; the template file itself is
                // only read.
                HSSFWorkbook workbook = new HSSFWorkbook(fs);
                // Document properties are replaced on the loaded template before it is filled.
                GenerateSummaryInformation(workbook);
                ISheet sheet = workbook.GetSheetAt(0);

                // Scans every used row and cell of the first sheet; a cell whose text equals a
                // dataMaster key is a placeholder and receives that key's value, and a few fixed
                // texts trigger special handling.
                for (int j = 0; j <= sheet.LastRowNum; j++)
                {
                    IRow row = sheet.GetRow(j);
                    if (row != null)
                    {
                        short num = row.LastCellNum;
                        for (int k = 0; k < num; k++)
                        {
                            var cell = row.GetCell(k);
                            // A cell reading "已审核" is a status slot rather than a placeholder; the
                            // checks below run in priority order and only the first that applies
                            // writes the cell.
                            if (cell != null && cell.ToString() == "已审核")
                            {
                                Trace.WriteLine("rowIndex:" + j + ",cellIndex:" + k);
                                // isStop "True" takes priority and writes "已终止".
                                if (dataMaster.ContainsKey("isStop") && dataMaster["isStop"] == "True")
                                {
                                    row.GetCell(k).SetCellValue("已终止");
                                }//工作流审核 插入"同意"或"不同意"字符串
                                else
                                if (dataMaster.ContainsKey("other_appr_flag") && !string.IsNullOrEmpty(dataMaster["other_appr_flag"]) && ("1".Equals(dataMaster["other_appr_flag"]) || "4".Equals(dataMaster["other_appr_flag"])))
                                {
                                    // Only flags "1" and "4" reach this branch: "1" writes "同意"
                                    // and "4" writes "不同意".
                                    if (dataMaster["other_appr_flag"] == "1")
                                        row.GetCell(k).SetCellValue("同意");
                                    else if (dataMaster["other_appr_flag"] == "4")
                                        row.GetCell(k).SetCellValue("不同意");
                                }
                                else
                                if (dataMaster.ContainsKey("isApproved") && !string.IsNullOrEmpty(dataMaster["isApproved"]))
                                {
                                    // When no stop or flag applies, a non-empty isApproved writes
                                    // "已审核" for "True" (after trimming) and "未审核" for any other
                                    // text; with none of these keys the cell keeps its text.
                                    row.GetCell(k).SetCellValue(dataMaster["isApproved"] .Trim().Equals("True") ? "已审核" : "未审核");
                                }
                            }
                            else if (dataMaster.ContainsKey(cell == null ? "" : cell.ToString()))
                            {
                                Trace.WriteLine("rowIndex:" + j + ",cellIndex:" + k);
                                // The cell's text is used as the key, so a template cell reading
                                // "order_date" is replaced by dataMaster["order_date"].
                                row.GetCell(k).SetCellValue(dataMaster[row.GetCell(k).ToString()].ToString());
                            }
                            else if (cell != null && cell.ToString() == "备　　注:" && !isStart && sheetNoType.Trim()=="PO")
                            {
                                // The isStart flag keeps only the first remark label found in the
                                // template.
                                remarkIndex = k-2;
                                isStart = true;
                            }
                            else if (cell != null && cell.ToString() == "单　　号:" && !isSheetNo && sheetNoType.Trim() == "PO")
                            {

                                // The isSheetNo flag keeps only the first sheet-number label
                                // found.
                                sheetIndex = k+3;
                                isSheetNo = true;
                            }
                        }
                    }
                }

                // The detail header is created at the index of the template's last used row, so it
                // takes the place of that row.
                int rowIndex = sheet.LastRowNum;
                int cellIndex = 0;
                // For PO templates the detail block is shifted right so that it sits around the
                // span between the remark and sheet-number labels; other templates start the
                // details at column A.
                if (sheetNoType.Trim() == "PO")
                {
                    // halfWidth is half the label span and rptHalfWidth half the detail column
                    // count, both rounded down. Example: remarkIndex 1, sheetIndex 9 and 12 detail
                    // columns give halfWidth 4, rptHalfWidth 6, and cellIndex 1 + (6 - 4) = 3.
                    int halfWidth = (int)Math.Floor(((sheetIndex-remarkIndex)/2.0));//表头宽度的一半
                    int rptHalfWidth = dataDetail.Columns.Count/2;
                    if (rptHalfWidth > halfWidth)
                    { cellIndex = remarkIndex + (rptHalfWidth - halfWidth); }
                    else {
                        cellIndex = remarkIndex - (rptHalfWidth - halfWidth);
                    }
                    // An offset below 0, or one that puts half the detail width past sheetIndex,
                    // resets to column A. When neither label is found both indices stay 0, so with
                    // 6 columns cellIndex is 3, 3 + 3 > 0, and the offset falls back to 0.
                    if (cellIndex < 0 || rptHalfWidth+cellIndex>sheetIndex) { cellIndex = 0; }
                }
                // The detail header repeats the DataTable column names starting at the computed
                // offset column.
                if (dataDetail != null && dataDetail.Columns.Count > 0)
                {
                    // CreateRow at an existing index replaces the template row held there.
                    IRow row = sheet.CreateRow(rowIndex);
                    for (int colIndex = 0; colIndex < dataDetail.Columns.Count; colIndex++)
                    {
                        // The width is set on column colIndex, not on the offset column; the
                        // auto-fit pass at the end sets widths again for the first row's column
                        // range.
                        sheet.SetColumnWidth(colIndex, 2500);
                          ICell cell = row.CreateCell(colIndex + cellIndex);
                        cell.SetCellValue(dataDetail.Columns[colIndex].ColumnName);
                        // Each header cell gets its own thin-bordered style object.
                        ICellStyle style = workbook.CreateCellStyle();
                        style.BorderLeft = BorderStyle.Thin;
                        style.BorderRight = BorderStyle.Thin;
                        style.BorderTop = BorderStyle.Thin;
                        style.BorderBottom = BorderStyle.Thin;
                        cell.CellStyle = style;
                    }
                }

                // Named number formats built from styles; a detail cell uses one when its matching
                // ExcelColumn has a formatter key found here.
                Dictionary<string, ICellStyle> styleDic = CreateStyleDic(workbook, styles);
                // One style object shared by every detail cell that has a matching column but no
                // named format; setting its borders inside the loop repeats the same values on the
                // same object.
                ICellStyle style2 = workbook.CreateCellStyle();

                if (dataDetail != null && dataDetail.Rows.Count > 0)
                {
                    // Data row n goes to sheet row rowIndex + n, directly below the detail header.
                    for (int rowIndex2 = 1; rowIndex2 <= dataDetail.Rows.Count; rowIndex2++)
                    {
                        // Each detail row is written at the same column offset as the header so
                        // values line up under their titles.
                        IRow row2 = sheet.CreateRow(rowIndex + rowIndex2);
                        for (int colIndex = 0; colIndex < dataDetail.Columns.Count; colIndex++)
                        {
                            ICell cell = row2.CreateCell(colIndex + cellIndex);
                            object val = dataDetail.Rows[rowIndex2 - 1][colIndex];
                            // Numeric column types are written as doubles parsed from the value's
                            // text, DateTime columns as Excel dates, and all other types as text.
                            // DBNull leaves the cell empty, and a DateTime that fails to parse
                            // back is skipped as well.
                            switch (dataDetail.Columns[colIndex].DataType.Name)
                            {
                                case "Byte":
                                case "Int16":
                                case "Int32":
                                case "Int64":
                                case "Decimal":
                                case "Single":
                                case "Double":
                                    double val2 = 0;
                                    if (val != null && !val.Equals(DBNull.Value))
                                    {
                                        double.TryParse(val.ToString(), out val2);
                                        cell.SetCellValue(val2);
                                    }
                                    break;
                                case "DateTime":
                                    DateTime val3 = DateTime.MinValue;
                                    if (val != null && !val.Equals(DBNull.Value))
                                    {
                                        DateTime.TryParse(val.ToString(), out val3);
                                        if (val3 != DateTime.MinValue)
                                        {
                                            cell.SetCellValue(val3);
                                        }
                                    }
                                    break;
                                default:
                                    if (val != null && !val.Equals(DBNull.Value))
                                    {
                                        cell.SetCellValue(val.ToString());
                                    }
                                    break;
                            }
                            // The ExcelColumn is found by comparing its lower-cased title with the
                            // exact column name, so a match needs a lower-case column name; e.g.
                            // title "Qty" matches column "qty" but not "Qty". No match leaves the
                            // cell without a border or format.
                            ExcelColumn col = columns.Where(t => t.title.ToLower() == dataDetail.Columns[colIndex].ColumnName).FirstOrDefault();
                            if (col != null)
                            {
                                // A formatter key that is empty or missing from the style
                                // dictionary falls back to the plain bordered style.
                                if (!string.IsNullOrEmpty(col.formatter) && styleDic.ContainsKey(col.formatter))
                                {
                                    ICellStyle rsStyle = styleDic[col.formatter];
                                    cell.CellStyle = rsStyle;
                                }
                                else
                                {
                                    style2.BorderLeft = BorderStyle.Thin;
                                    style2.BorderRight = BorderStyle.Thin;
                                    style2.BorderTop = BorderStyle.Thin;
                                    style2.BorderBottom = BorderStyle.Thin;
                                    cell.CellStyle = style2;
                                }
                            }
                        }
                    }
                }

                // Auto-fits columns 0 through row 0's LastCellNum. Each starts from its current
                // width in characters (width units / 256) and grows to the longest trimmed cell
                // text plus one, capped at 200. E.g. a column 8 wide holding a 10-byte text
                // becomes 11 characters, set as 11 * 256 units.
                IRow firstRow = sheet.GetRow(0);
                for (int i = 0; i <= firstRow.LastCellNum; i++)
                {
                    // Widths are kept in 1/256 of a character in NPOI, so dividing by 256 gives
                    // whole characters, rounded down.
                    int newWidth =sheet.GetColumnWidth(i) / 256;
                    //循环行数
                    for (int j = 1; j <= sheet.LastRowNum; j++)
                    {
                        IRow curRow;
                        // Missing rows below row 0 are created empty while measuring, so after
                        // this pass every index up to LastRowNum has a row object.
                        if (sheet.GetRow(j) == null)
                        {
                            curRow = sheet.CreateRow(j);
                        }
                        else
                        {
                            curRow = sheet.GetRow(j);
                        }

                        //判断当前行的这一列的长度，如果大于newWidth，则更改newWidth的值
                        if (curRow.GetCell(i) != null)
                        {
                            ICell currentCell = curRow.GetCell(i);
                            // Length is the byte count in Encoding.Default, so a character taking
                            // two bytes in that encoding counts as two characters of width.
                            int length = Encoding.Default.GetBytes(currentCell.ToString().Trim()).Length;
                            if (newWidth < length)
                            {
                                // Grows to the text length plus one; a later cell only changes the
                                // width if it is longer than the current width.
                                newWidth = length + 1;
                            }

                            //最大长度只设置200
                            if (newWidth > 200)
                            {
                                // The cap applies after each measured cell, so no column ends
                                // wider than 200 characters.
                                newWidth = 200;
                            }
                        }
                    }

                    //根据newWidth的值设置某列合适的宽度
                    sheet.SetColumnWidth(i, newWidth * 256);
                }
                // The workbook is returned from inside the using; the template stream closes on
                // return, after the workbook has been loaded from it.
                return workbook;
            }
        }

        /// <summary>
        /// 生成带格式的Excel数据流
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] GenerateExcel(DataTable data)
        {
            // Same sheet as GenerateExcel(DataTable, path), returned as the bytes of an .xls file
            // instead of written to disk.
            IWorkbook wk = GenerateExcelData(data);
            // ToArray copies the written bytes out, so the returned array stays valid after the
            // stream is disposed.
            using (MemoryStream fs = new MemoryStream())
            {
                wk.Write(fs);
                return fs.ToArray();
            }

        }

        /// <summary>
        /// 生成带格式的Excel数据流
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static IWorkbook GenerateExcelData(DataTable data)
        {
            // Builds a single-sheet .xls workbook: captions in row 0, one sheet row per DataRow
            // below, then the same width auto-fit as the template writer.
            HSSFWorkbook workbook = new HSSFWorkbook();
            GenerateSummaryInformation(workbook);
            ISheet sheet = workbook.CreateSheet("Sheet1");
            // A null table or one without columns writes no header row.
            if (data != null && data.Columns.Count > 0)
            {
                IRow row = sheet.CreateRow(0);
                for (int i = 0; i < data.Columns.Count; i++)
                {
                    ICell cell = row.CreateCell(i);
                    // A DataColumn's Caption defaults to its ColumnName, so the fallback only
                    // matters when a caption was explicitly set to empty.
                    string colTitle = data.Columns[i].Caption;
                    if (string.IsNullOrEmpty(colTitle)) colTitle = data.Columns[i].ColumnName;
                    cell.SetCellValue(colTitle);
                }
            }
            if (data != null && data.Rows.Count > 0)
            {
                // Sheet row n holds DataRow n-1, leaving row 0 for the header.
                for (int rowIndex = 1; rowIndex <= data.Rows.Count; rowIndex++)
                {
                    IRow row = sheet.CreateRow(rowIndex);
                    for (int colIndex = 0; colIndex < data.Columns.Count; colIndex++)
                    {
                        ICell cell = row.CreateCell(colIndex);
                        object val = data.Rows[rowIndex - 1][colIndex];
                        // Dispatch is on the column's declared type name: the seven numeric names
                        // become doubles, DateTime becomes an Excel date when it parses back, and
                        // other types become text; DBNull leaves the cell blank.
                        switch (data.Columns[colIndex].DataType.Name)
                        {
                            case "Byte":
                            case "Int16":
                            case "Int32":
                            case "Int64":
                            case "Decimal":
                            case "Single":
                            case "Double":
                                double val2 = 0;
                                if (val != null && !val.Equals(DBNull.Value))
                                {
                                    double.TryParse(val.ToString(), out val2);
                                    cell.SetCellValue(val2);
                                }
                                break;
                            case "DateTime":
                                DateTime val3 = DateTime.MinValue;
                                if (val != null && !val.Equals(DBNull.Value))
                                {
                                    DateTime.TryParse(val.ToString(), out val3);
                                    if (val3 != DateTime.MinValue)
                                    {
                                        cell.SetCellValue(val3);
                                    }
                                }
                                break;
                            default:
                                if (val != null && !val.Equals(DBNull.Value))
                                {
                                    cell.SetCellValue(val.ToString());
                                }
                                break;
                        }
                    }
                }
            }
            // Same auto-fit as the template writer: row 0 fixes the column range, each width grows
            // to the longest text plus one, in Encoding.Default bytes, capped at 200 characters.
            IRow firstRow = sheet.GetRow(0);
            for (int i = 0; i <= firstRow.LastCellNum; i++)
            {
                // Dividing by 256 converts NPOI width units to whole characters.
                int newWidth = sheet.GetColumnWidth(i)/256;
                //循环行数
                for (int j = 1; j <= sheet.LastRowNum; j++)
                {
                    IRow curRow;
                    if (sheet.GetRow(j) == null)
                    {
                        curRow = sheet.CreateRow(j);
                    }
                    else
                    {
                        curRow = sheet.GetRow(j);
                    }

                    //判断当前行的这一列的长度，如果大于newWidth，则更改newWidth的值
                    if (curRow.GetCell(i) != null)
                    {
                        ICell currentCell = curRow.GetCell(i);
                        int length = Encoding.Default.GetBytes(currentCell.ToString().Trim()).Length;
                        if (newWidth < length)
                        {
                            newWidth = length + 1;
                        }

                        //最大长度只设置200
                        if (newWidth > 200)
                        {
                            newWidth = 200;
                        }
                    }
                }

                //根据newWidth的值设置某列合适的宽度
                sheet.SetColumnWidth(i, newWidth * 256);
            }
            return workbook;
        }


        /// <summary>
        /// 生成带格式的Excel数据流
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="data"></param>
        /// <param name="columns"></param>
        /// <param name="formatters"></param>
        /// <returns></returns>
        private static IWorkbook GenerateExcelData<TEntity>(List<TEntity> data,
            List<ExcelColumn> columns,
            Dictionary<string, ExcelColumnFormatter> formatters,
            Dictionary<string, string> styles)
        {
            // Builds a single-sheet .xls from entities and column definitions. For each entity and
            // column, the property named by field is read through reflection and normalised,
            // optionally passed through the formatter delegate stored under the column's formatter
            // key, and written with the cell style stored under the same key.
            HSSFWorkbook workbook = new HSSFWorkbook();
            GenerateSummaryInformation(workbook);
            ISheet sheet = workbook.CreateSheet("Sheet1");
            if (data != null && columns != null && columns.Count > 0)
            {
                // Columns are sorted by orderIndex, so sheet column i is the i-th column in that
                // order rather than in list order.
                var cols = columns.OrderBy(e => e.orderIndex).ToList();
                IRow row = sheet.CreateRow(0);
                for (int i = 0; i < cols.Count; i++)
                {
                    var col = cols[i];
                    // Configured widths are scaled by 256 * 10 / 75 in integer arithmetic: the
                    // default 75 gives 2560 units (ten characters), and 150 gives 5120 (twenty).
                    int width = 75;
                    if (col.width.HasValue) width = col.width.Value;
                    // The header row uses the column titles as given, without auto-fit afterwards.
                    sheet.SetColumnWidth(i, width * 256*10/75);
                    ICell cell = row.CreateCell(i);
                    cell.SetCellValue(col.title);
                }

                // Style keys match formatter keys, so one key can both reformat a value and give
                // its cell a number format.
                Dictionary<string, ICellStyle> styleDic = CreateStyleDic(workbook, styles);

                if (data != null && data.Count > 0)
                {
                    for (int rowIndex = 1; rowIndex <= data.Count; rowIndex++)
                    {
                        row = sheet.CreateRow(rowIndex);
                        var entity = data[rowIndex - 1];
                        for (int colIndex = 0; colIndex < cols.Count; colIndex++)
                        {
                            var col = cols[colIndex];
                            ICell cell = row.CreateCell(colIndex);
                            // GetPropertyValue returns a double, DateTime, string or null, and val
                            // is dynamic, so the SetCellValue overload below is picked at run time
                            // from that type. A formatter's return value chooses the overload the
                            // same way.
                            dynamic val = GetPropertyValue(col.field, entity);
                            if (val != null)
                            {
                                dynamic val2 = val;
                                // Dictionary.ContainsKey throws on a null key, so each column
                                // needs a non-null formatter string and formatters must not be
                                // null; an empty string simply finds no formatter.
                                if (formatters.ContainsKey(col.formatter))
                                {
                                    var formatter = formatters[col.formatter];
                                    if (formatter != null)
                                    {
                                        // A key registered with a null delegate leaves the value
                                        // unformatted.
                                        val2 = formatter(val);
                                    }
                                }
                                // A null property value writes nothing, leaving a blank cell that
                                // can still receive a style below.
                                cell.SetCellValue(val2);
                            }
                            // Named styles apply even when the value was null, so empty cells keep
                            // borders and number format.
                            if (!string.IsNullOrEmpty(col.formatter) && styleDic.ContainsKey(col.formatter))
                            {
                                ICellStyle style = styleDic[col.formatter];
                                cell.CellStyle = style;
                            }
                            // Alignment text is compared case-insensitively; anything other than
                            // center, left or right, or no alignment at all, sets General.
                            if (!string.IsNullOrEmpty(col.align))
                            {
                                if (col.align.ToLower() == "center")
                                {
                                    cell.CellStyle.Alignment = HorizontalAlignment.Center;
                                }
                                else if (col.align.ToLower() == "left")
                                {
                                    cell.CellStyle.Alignment = HorizontalAlignment.Left;
                                }
                                else if (col.align.ToLower() == "right")
                                {
                                    cell.CellStyle.Alignment = HorizontalAlignment.Right;
                                }
                                else
                                    cell.CellStyle.Alignment = HorizontalAlignment.General;
                            }
                            else cell.CellStyle.Alignment = HorizontalAlignment.General;
                        }
                    }
                }
            }
            return workbook;
        }

        /// <summary>
        /// Creates one thin-bordered style per entry of styles, whose value is an Excel number
        /// format string registered through the workbook's data format table; e.g. an entry
        /// "amount" with "#,##0.00" shows 1234.5 as 1,234.50. Keys are copied unchanged, so lookups
        /// elsewhere are case-sensitive. styles must not be null or the foreach throws.
        /// </summary>
        private static Dictionary<string, ICellStyle> CreateStyleDic(IWorkbook wk, Dictionary<string, string> styles)
        {
            Dictionary<string, ICellStyle> styleDic = new Dictionary<string, ICellStyle>();
            // One data format table per workbook; GetFormat returns the index of an existing
            // format string or registers a new one.
            IDataFormat dataFormat = wk.CreateDataFormat();
            ICellStyle style = null;
            foreach (var sr in styles)
            {
                style = wk.CreateCellStyle();
                // Indexing styles by the current key returns the same value as sr.Value.
                style.DataFormat = dataFormat.GetFormat(styles[sr.Key]);
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                style.BorderBottom = BorderStyle.Thin;
                // Keys come from a dictionary and are therefore distinct, so Add cannot fail on a
                // duplicate here.
                styleDic.Add(sr.Key, style);
            }
            return styleDic;
        }

        /// <summary>
        /// DataRow counterpart of GetPropertyValue: finds the column by name, returns null when the
        /// row, collection or column is missing, and otherwise normalises the field with
        /// ConvertObjectToDynamic using the column's type.
        /// </summary>
        private static object GetDataCellValue(string fieldName, DataRow row, DataColumnCollection cols)
        {
            if (row == null || cols == null) return null;

            // Looking up a DataColumnCollection by a name that is not present returns null rather
            // than throwing, which the next line relies on.
            DataColumn col = cols[fieldName];

            if (col == null) return null;

            Type pType = col.DataType;

            // A DBNull field is not null, so it still reaches the conversion: numeric columns then
            // give 0, DateTime columns give null, and other types give DBNull's text.
            object val = row[fieldName];

            return ConvertObjectToDynamic(val, pType);
        }

        /// <summary>
        /// Reads a public instance property by exact name through reflection; a null object or an
        /// unknown name gives null, so a mistyped field name yields an empty cell instead of an
        /// error.
        /// </summary>
        private static object GetPropertyValue(string propertyName, object obj)
        {
            if (obj == null) return null;
            // GetProperty is case-sensitive by default, so the field name must match the property
            // name's case.
            var pInfo = obj.GetType().GetProperty(propertyName);
            if (pInfo == null) return null;

            Type pType = pInfo.PropertyType;

            // Nullable<T> is unwrapped so that e.g. an int? property is treated as Int32 and
            // converted to double.
            if (pType.IsGenericType && pType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                pType = Nullable.GetUnderlyingType(pType);
            }

            // A Nullable property without a value comes back as null here and stays null after
            // conversion.
            object val = pInfo.GetValue(obj);

            return ConvertObjectToDynamic(val, pType);
        }

        /// <summary>
        /// Normalises a value by its type name. The seven numeric type names become a double parsed
        /// from ToString, with unparseable text giving 0; DateTime is parsed back from its own
        /// text; any other type becomes its ToString. Null stays null. E.g. decimal 12.50 becomes
        /// double 12.5.
        /// </summary>
        private static object ConvertObjectToDynamic(object v, Type pType)
        {
            switch (pType.Name)
            {
                case "Byte":
                case "Int16":
                case "Int32":
                case "Int64":
                case "Decimal":
                case "Single":
                case "Double":
                    double val2 = 0;
                    if (v != null)
                    {
                        // Both ToString and TryParse use the current culture, so the round trip
                        // keeps decimal separators consistent.
                        double.TryParse(v.ToString(), out val2);
                        return val2;
                    }
                    else
                        return null;

                // DateTime values that fail to parse, and DateTime.MinValue itself, both return
                // null because MinValue is used as the failure marker.
                case "DateTime":
                    DateTime val3 = DateTime.MinValue;
                    if (v != null)
                    {
                        DateTime.TryParse(v.ToString(), out val3);
                        if (val3 != DateTime.MinValue)
                        {
                            return val3;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                        return null;
                // Strings, bools, Guids and every other type end up as text.
                default:
                    if (v != null)
                        return v.ToString();
                    else
                        return null;

            }
        }

        /// <summary>
        /// Attaches document properties (company, an empty subject and an author) to an .xls
        /// workbook. The values are fixed literals, and any properties already present, for
        /// instance on a loaded template, are replaced.
        /// </summary>
        private static void GenerateSummaryInformation(HSSFWorkbook workBook)
        {
            // writing DocumentSummaryInformation
            DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
            dsi.Company = "示例商户";
            // Write the summary information SummaryInformation si 
            SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
            si.Subject = "";
            si.Author = "tdSystem";
            workBook.DocumentSummaryInformation = dsi;
            workBook.SummaryInformation = si;
        }


        /// <summary>
        /// 从数据生成excel表格
        /// </summary>
        /// <param name="lstInvalidItemNo">无效单品列表</param>
        /// <param name="lstInvalidNum">无效行号列表(对应数据第一行为1)</param>
        /// <returns></returns>
        private static IWorkbook GenerateExcelData(List<string> lstInvalidItemNo, List<int> lstInvalidNum)
        {
            //创建工作簿对象
            HSSFWorkbook workbook = new HSSFWorkbook();
            // Builds a one-sheet list of item codes, with a row-number column in front when
            // lstInvalidNum has entries. Both lists are read at the same index, so a non-empty
            // lstInvalidNum needs at least as many entries as lstInvalidItemNo; an empty code list
            // gives a sheet without rows.
            GenerateSummaryInformation(workbook);
            //创建工作表对象
            ISheet sheet = workbook.CreateSheet("Sheet1");

            // The header row is written only when there are codes to list.
            if (lstInvalidItemNo.Count() > 0)
            {
                IRow row = sheet.CreateRow(0);
                //指定了行号，生成两列
                if (lstInvalidNum.Count() > 0)
                {
                    // Two-column layout: row numbers in column A and item codes in column B.
                    ICell cell = row.CreateCell(0);
                    string strCell = "行号";
                    cell.SetCellValue(strCell);

                    ICell cell1 = row.CreateCell(1);
                    string strCell1 = "货号";
                    cell1.SetCellValue(strCell1);
                }//只提供编码，生成一列
                else
                {
                    ICell cell = row.CreateCell(0);
                    string strCell = "货号";
                    cell.SetCellValue(strCell);
                }
            }

            // Sheet row n holds the n-th code, directly under the header.
            if (lstInvalidItemNo.Count() > 0)
            {
                //循环行数，输出数据
                for (int rowIndex = 1; rowIndex <= lstInvalidItemNo.Count(); rowIndex++)
                {
                    //创建行
                    IRow row = sheet.CreateRow(rowIndex);
                    //行号和编码两列
                    if (lstInvalidNum.Count() > 0)
                    {
                        // Row numbers go in column A, paired by position with the code in column
                        // B.
                        ICell cell = row.CreateCell(0);
                        // Positions pair up: the n-th code is shown with the n-th row number.
                        int value = lstInvalidNum[rowIndex - 1];
                        // Row numbers are written as text, not as numeric cells.
                        cell.SetCellValue(value.ToString());

                        ICell cell1 = row.CreateCell(1);
                        string str = lstInvalidItemNo[rowIndex - 1];
                        cell1.SetCellValue(str.ToString());
                    }
                    else//仅编码列
                    {
                        ICell cell1 = row.CreateCell(0);
                        string str = lstInvalidItemNo[rowIndex - 1];
                        cell1.SetCellValue(str.ToString());
                    }
                }
            }

            return workbook;
        }

        /// <summary>
        /// 生成带格式的Excel文件7/10
        /// </summary>
        /// <param name="data"></param>
        /// <param name="path"></param>
        public static void GenerateExcelXLSX(DataTable data, string path)
        {
            // Same DataTable layout as the .xls writer, built with XSSF and without width
            // auto-fit.
            IWorkbook wk = GenerateExcelDataXLSX(data);
            using (FileStream fs = File.OpenWrite(path))
                wk.Write(fs);
        }

        /// <summary>
        /// 生成带格式的Excel文件
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="data"></param>
        /// <param name="columns"></param>
        /// <param name="formatters"></param>
        /// <param name="path"></param>
        public static void GenerateExcelXLSX<TEntity>(List<TEntity> data,
            List<ExcelColumn> columns,
            Dictionary<string, ExcelColumnFormatter> formatters,
            Dictionary<string, string> styles,
            string path)
        {
            // Entity rows are converted by GenerateExcelDataXLSX<TEntity>, the .xlsx copy of the
            // .xls entity writer.
            IWorkbook wk = GenerateExcelDataXLSX<TEntity>(data, columns, formatters, styles);
            using (FileStream fs = File.OpenWrite(path))
                wk.Write(fs);
        }

        /// <summary>
        /// 生成带格式的Excel文件
        /// </summary>
        /// <param name="dataMaster">主单</param>
        /// <param name="dateDetails">明细</param>
        /// <param name="path">路径</param>
        public static void GenerateExcelXLSX(Dictionary<string, string> dataMaster, DataTable dateDetails,
            string path)
        {
            // This overload takes no column definitions or styles, so detail cells get no number
            // formats.
            IWorkbook wk = GenerateExcelDataXLSX(dataMaster, dateDetails,  path);
            using (FileStream fs = File.OpenWrite(path))
                wk.Write(fs);
        }

        /// <summary>
        /// 生成带格式的Excel文件
        /// </summary>
        /// <param name="dataMaster">主单数据</param>
        /// <param name="dataDetail">明细数据</param>
        /// <param name="path">模板路径</param>
        /// <returns></returns>
        private static IWorkbook GenerateExcelDataXLSX(Dictionary<string, string> dataMaster, DataTable dataDetail,
            string path)
        {
            // .xlsx variant of the template fill: the same sheet_no prefix and ByStop rule select
            // the template, but there is no ex_template override, no PO centering, no named styles
            // or borders on the details, and no auto-fit.
            string sheetNo = dataMaster["sheet_no"].ToString();
            //如果是2位的向下类开头生成的销货单 下载模板需使用销货单
            string sheetNoType = sheetNo.Substring(0, 2);
            if (dataMaster.ContainsKey("order_status") && (dataMaster["order_status"].ToString() == "3" || dataMaster["order_status"].ToString() == "5")) sheetNoType += "ByStop";

            // The template has the same name as in the .xls variant with an .xlsx extension, in
            // the same Template folder beside the output path.
            var templeFile = Path.GetDirectoryName(path) + "\\Template\\" + sheetNoType + ".xlsx";
            // The template is only read; all edits happen on the in-memory workbook.
            using (FileStream fs = File.OpenRead(templeFile))
            {
                // XSSF reads the .xlsx template; document properties are handled by the XLSX
                // helper.
                XSSFWorkbook workbook = new XSSFWorkbook(fs);
                GenerateSummaryInformationXLSX(workbook);
                ISheet sheet = workbook.GetSheetAt(0);

                for (int j = 0; j <= sheet.LastRowNum; j++)
                {
                    IRow row = sheet.GetRow(j);
                    if (row != null)
                    {
                        short num = row.LastCellNum;
                        for (int k = 0; k < num; k++)
                        {
                            var cell = row.GetCell(k);
                            if (cell != null && cell.ToString() == "已审核")
                            {
                                Trace.WriteLine("rowIndex:" + j + ",cellIndex:" + k);
                                // Here the isStop and other_appr_flag checks are independent, and
                                // isApproved is not consulted. With isStop "True" and flag "1" the
                                // cell is written twice and ends as "同意".
                                if (dataMaster.ContainsKey("isStop") && dataMaster["isStop"] == "True")
                                {
                                    row.GetCell(k).SetCellValue("已终止");
                                }//工作流审核 插入"同意"或"不同意"字符串
                                // Any non-empty flag enters this block, but only "1" and "4"
                                // change the cell text.
                                if (dataMaster.ContainsKey("other_appr_flag") && !string.IsNullOrEmpty(dataMaster["other_appr_flag"]))
                                {
                                    if (dataMaster["other_appr_flag"] == "1")
                                        row.GetCell(k).SetCellValue("同意");
                                    else if (dataMaster["other_appr_flag"] == "4")
                                        row.GetCell(k).SetCellValue("不同意");
                                }
                            }
                            else if (dataMaster.ContainsKey(cell == null ? "" : cell.ToString()))
                            {
                                Trace.WriteLine("rowIndex:" + j + ",cellIndex:" + k);
                                // Placeholder replacement works as in the .xls variant: cell text
                                // names the dataMaster key.
                                row.GetCell(k).SetCellValue(dataMaster[row.GetCell(k).ToString()].ToString());
                            }
                        }
                    }
                }

                // The detail header takes the index of the template's last used row, starting at
                // column A.
                int rowIndex = sheet.LastRowNum;
                if (dataDetail != null && dataDetail.Columns.Count > 0)
                {
                    // CreateRow at that existing index replaces the template row held there.
                    IRow row = sheet.CreateRow(rowIndex);
                    for (int colIndex = 0; colIndex < dataDetail.Columns.Count; colIndex++)
                    {
                        // Each detail column gets the fixed width of 2500 units; there is no
                        // auto-fit afterwards in this variant.
                        sheet.SetColumnWidth(colIndex, 2500);
                        // Cells have no offset here; the PO centering exists only in the .xls
                        // variant.
                        ICell cell = row.CreateCell(colIndex);
                        cell.SetCellValue(dataDetail.Columns[colIndex].ColumnName);
                    }
                }

                if (dataDetail != null && dataDetail.Rows.Count > 0)
                {
                    for (int rowIndex2 = 1; rowIndex2 <= dataDetail.Rows.Count; rowIndex2++)
                    {
                        // Data row n goes directly below the detail header at rowIndex + n.
                        IRow row = sheet.CreateRow(rowIndex + rowIndex2);
                        for (int colIndex = 0; colIndex < dataDetail.Columns.Count; colIndex++)
                        {
                            ICell cell = row.CreateCell(colIndex);
                            object val = dataDetail.Rows[rowIndex2 - 1][colIndex];
                            // Same value dispatch as the .xls writers: numbers as doubles,
                            // parseable dates as Excel dates, everything else as text, with DBNull
                            // left blank.
                            switch (dataDetail.Columns[colIndex].DataType.Name)
                            {
                                case "Byte":
                                case "Int16":
                                case "Int32":
                                case "Int64":
                                case "Decimal":
                                case "Single":
                                case "Double":
                                    double val2 = 0;
                                    if (val != null && !val.Equals(DBNull.Value))
                                    {
                                        double.TryParse(val.ToString(), out val2);
                                        cell.SetCellValue(val2);
                                    }
                                    break;
                                case "DateTime":
                                    DateTime val3 = DateTime.MinValue;
                                    if (val != null && !val.Equals(DBNull.Value))
                                    {
                                        DateTime.TryParse(val.ToString(), out val3);
                                        if (val3 != DateTime.MinValue)
                                        {
                                            cell.SetCellValue(val3);
                                        }
                                    }
                                    break;
                                default:
                                    if (val != null && !val.Equals(DBNull.Value))
                                    {
                                        cell.SetCellValue(val.ToString());
                                    }
                                    break;
                            }
                        }
                    }
                }

                return workbook;
            }
        }

        /// <summary>
        /// 生成带格式的Excel数据流
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] GenerateExcelXLSX(DataTable data)
        {
            // Returns the .xlsx bytes of the DataTable sheet; ToArray copies them before the
            // memory stream is disposed.
            IWorkbook wk = GenerateExcelDataXLSX(data);
            using (MemoryStream fs = new MemoryStream())
            {
                wk.Write(fs);
                return fs.ToArray();
            }

        }

        /// <summary>
        /// 生成带格式的Excel数据流
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static IWorkbook GenerateExcelDataXLSX(DataTable data)
        {
            // Same layout as GenerateExcelData(DataTable), written with XSSF; unlike the .xls
            // version there is no width auto-fit, so columns keep their default widths.
            XSSFWorkbook workbook = new XSSFWorkbook();
            GenerateSummaryInformationXLSX(workbook);
            ISheet sheet = workbook.CreateSheet("Sheet1");
            if (data != null && data.Columns.Count > 0)
            {
                IRow row = sheet.CreateRow(0);
                for (int i = 0; i < data.Columns.Count; i++)
                {
                    ICell cell = row.CreateCell(i);
                    string colTitle = data.Columns[i].Caption;
                    if (string.IsNullOrEmpty(colTitle)) colTitle = data.Columns[i].ColumnName;
                    cell.SetCellValue(colTitle);
                }
            }
            if (data != null && data.Rows.Count > 0)
            {
                for (int rowIndex = 1; rowIndex <= data.Rows.Count; rowIndex++)
                {
                    IRow row = sheet.CreateRow(rowIndex);
                    for (int colIndex = 0; colIndex < data.Columns.Count; colIndex++)
                    {
                        ICell cell = row.CreateCell(colIndex);
                        object val = data.Rows[rowIndex - 1][colIndex];
                        switch (data.Columns[colIndex].DataType.Name)
                        {
                            case "Byte":
                            case "Int16":
                            case "Int32":
                            case "Int64":
                            case "Decimal":
                            case "Single":
                            case "Double":
                                double val2 = 0;
                                if (val != null && !val.Equals(DBNull.Value))
                                {
                                    double.TryParse(val.ToString(), out val2);
                                    cell.SetCellValue(val2);
                                }
                                break;
                            case "DateTime":
                                DateTime val3 = DateTime.MinValue;
                                if (val != null && !val.Equals(DBNull.Value))
                                {
                                    DateTime.TryParse(val.ToString(), out val3);
                                    if (val3 != DateTime.MinValue)
                                    {
                                        cell.SetCellValue(val3);
                                    }
                                }
                                break;
                            default:
                                if (val != null && !val.Equals(DBNull.Value))
                                {
                                    cell.SetCellValue(val.ToString());
                                }
                                break;
                        }
                    }
                }
            }

            return workbook;
        }

        /// <summary>
        /// 生成带格式的Excel数据流
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="data"></param>
        /// <param name="columns"></param>
        /// <param name="formatters"></param>
        /// <returns></returns>
        private static IWorkbook GenerateExcelDataXLSX<TEntity>(List<TEntity> data,
            List<ExcelColumn> columns,
            Dictionary<string, ExcelColumnFormatter> formatters,
            Dictionary<string, string> styles)
        {
            // .xlsx copy of the entity writer: columns sorted by orderIndex, widths scaled by 256
            // * 10 / 75, values read by reflection, optionally formatted, and styled by formatter
            // key.
            XSSFWorkbook workbook = new XSSFWorkbook();
            GenerateSummaryInformationXLSX(workbook);
            ISheet sheet = workbook.CreateSheet("Sheet1");
            if (data != null && columns != null && columns.Count > 0)
            {
                var cols = columns.OrderBy(e => e.orderIndex).ToList();
                IRow row = sheet.CreateRow(0);
                for (int i = 0; i < cols.Count; i++)
                {
                    var col = cols[i];
                    int width = 75;
                    if (col.width.HasValue) width = col.width.Value;
                    sheet.SetColumnWidth(i, width * 256 * 10 / 75);
                    ICell cell = row.CreateCell(i);
                    cell.SetCellValue(col.title);
                }

                Dictionary<string, ICellStyle> styleDic = CreateStyleDic(workbook, styles);

                if (data != null && data.Count > 0)
                {
                    for (int rowIndex = 1; rowIndex <= data.Count; rowIndex++)
                    {
                        row = sheet.CreateRow(rowIndex);
                        var entity = data[rowIndex - 1];
                        for (int colIndex = 0; colIndex < cols.Count; colIndex++)
                        {
                            var col = cols[colIndex];
                            ICell cell = row.CreateCell(colIndex);
                            dynamic val = GetPropertyValue(col.field, entity);
                            if (val != null)
                            {
                                dynamic val2 = val;
                                if (formatters.ContainsKey(col.formatter))
                                {
                                    var formatter = formatters[col.formatter];
                                    if (formatter != null)
                                    {
                                        val2 = formatter(val);
                                    }
                                }
                                cell.SetCellValue(val2);
                            }
                            if (!string.IsNullOrEmpty(col.formatter) && styleDic.ContainsKey(col.formatter))
                            {
                                ICellStyle style = styleDic[col.formatter];
                                cell.CellStyle = style;
                            }
                            if (!string.IsNullOrEmpty(col.align))
                            {
                                if (col.align.ToLower() == "center")
                                {
                                    cell.CellStyle.Alignment = HorizontalAlignment.Center;
                                }
                                else if (col.align.ToLower() == "left")
                                {
                                    cell.CellStyle.Alignment = HorizontalAlignment.Left;
                                }
                                else if (col.align.ToLower() == "right")
                                {
                                    cell.CellStyle.Alignment = HorizontalAlignment.Right;
                                }
                                else
                                    cell.CellStyle.Alignment = HorizontalAlignment.General;
                            }
                            else cell.CellStyle.Alignment = HorizontalAlignment.General;
                        }
                    }
                }
            }
            return workbook;
        }
        private static void GenerateSummaryInformationXLSX(XSSFWorkbook workBook)
        {
        }


        /// <summary>
        /// 从数据生成excel表格
        /// </summary>
        /// <param name="lstInvalidItemNo">无效单品列表</param>
        /// <param name="lstInvalidNum">无效行号列表(对应数据第一行为1)</param>
        /// <returns></returns>
        private static IWorkbook GenerateExcelDataXLSX(List<string> lstInvalidItemNo, List<int> lstInvalidNum)
        {
            //创建工作簿对象
            XSSFWorkbook workbook = new XSSFWorkbook();
            // Same invalid-item layout as the .xls version: codes with an optional leading
            // row-number column, built with XSSF.
            GenerateSummaryInformationXLSX(workbook);
            //创建工作表对象
            ISheet sheet = workbook.CreateSheet("Sheet1");

            if (lstInvalidItemNo.Count() > 0)
            {
                IRow row = sheet.CreateRow(0);
                //指定了行号，生成两列
                if (lstInvalidNum.Count() > 0)
                {
                    ICell cell = row.CreateCell(0);
                    string strCell = "行号";
                    cell.SetCellValue(strCell);

                    ICell cell1 = row.CreateCell(1);
                    string strCell1 = "货号";
                    cell1.SetCellValue(strCell1);
                }//只提供编码，生成一列
                else
                {
                    ICell cell = row.CreateCell(0);
                    string strCell = "货号";
                    cell.SetCellValue(strCell);
                }
            }

            if (lstInvalidItemNo.Count() > 0)
            {
                //循环行数，输出数据
                for (int rowIndex = 1; rowIndex <= lstInvalidItemNo.Count(); rowIndex++)
                {
                    //创建行
                    IRow row = sheet.CreateRow(rowIndex);
                    //行号和编码两列
                    if (lstInvalidNum.Count() > 0)
                    {
                        ICell cell = row.CreateCell(0);
                        int value = lstInvalidNum[rowIndex - 1];
                        cell.SetCellValue(value.ToString());

                        ICell cell1 = row.CreateCell(1);
                        string str = lstInvalidItemNo[rowIndex - 1];
                        cell1.SetCellValue(str.ToString());
                    }
                    else//仅编码列
                    {
                        ICell cell1 = row.CreateCell(0);
                        string str = lstInvalidItemNo[rowIndex - 1];
                        cell1.SetCellValue(str.ToString());
                    }
                }
            }

            return workbook;
        }

        /// <summary>
        /// Writes the invalid-item list as .xls; lstInvalidNum may be empty but must not be shorter
        /// than the code list when it has entries.
        /// </summary>
        public static void GenerateExcel(List<string> lstInvalidItemNo, List<int> lstInvalidNum, string path)
        {
            IWorkbook wk = GenerateExcelData(lstInvalidItemNo, lstInvalidNum);
            using (FileStream fs = File.OpenWrite(path))
                wk.Write(fs);
        }

        /// <summary>
        /// 列表生成excel
        /// </summary>
        /// <param name="lstInvalidItemNo">集合或列表</param>
        /// <param name="path">生成地址</param>
        public static void GenerateExcel<T>(List<T> lstInvalidItemNo, string path)
        {
            
            // Writes any list of objects whose columns are declared with ColumnNameAttribute, as
            // an .xls file.
            IWorkbook wk = GenerateExcelData<T>(lstInvalidItemNo);
            using (FileStream fs = File.OpenWrite(path))
                wk.Write(fs);
           

        }



        private static IWorkbook GenerateExcelData<T>(List<T> lstInvalidItemNo)
        {
            //创建工作簿对象
            HSSFWorkbook workbook = new HSSFWorkbook();
            // Builds one .xls sheet from the properties of T that carry ColumnNameAttribute: the
            // attribute's Name is the header text and the property value becomes the cell text. A
            // ColumnOrderAttribute places the column at its OrderNum; otherwise the property's
            // position among the marked properties is used.
            GenerateSummaryInformation(workbook);
            //创建工作表对象
            ISheet sheet = workbook.CreateSheet("Sheet1");
            // Columns are taken from the declared type T, not from each item's run-time type.
            Type type = typeof(T);
            // The reflection API does not guarantee an order for GetProperties, so only
            // ColumnOrderAttribute gives a column a fixed position.
            List<PropertyInfo> listProperty = type.GetProperties().Where(pi => Attribute.IsDefined(pi, typeof(ColumnNameAttribute))).ToList();


            if (lstInvalidItemNo.Count() > 0&&listProperty.Count()>0)
            {
                IRow row = sheet.CreateRow(0);

                int index = 0;
                int colIndex = 0;//重置，按类里面的属性排序

                foreach (PropertyInfo pi in listProperty)
                {
                    ColumnNameAttribute nameAttr = (ColumnNameAttribute)Attribute.GetCustomAttribute(pi, typeof(ColumnNameAttribute));
                    ColumnOrderAttribute orderAttr = (ColumnOrderAttribute)Attribute.GetCustomAttribute(pi, typeof(ColumnOrderAttribute));
                    if (nameAttr != null)
                    {
                        // Unordered columns take the running count of marked properties seen so
                        // far, starting at 0.
                        colIndex = index;
                        if (orderAttr != null)
                        {
                            // Positions are not checked against each other; if two properties map
                            // to the same index, both write to the same column of the row.
                            colIndex = orderAttr.OrderNum;
                        }

                        // The header cell uses the same index rule as the data cells below, which
                        // keeps titles and values aligned.
                        ICell cell = row.CreateCell(colIndex);
                        string strCell = nameAttr.Name;
                        cell.SetCellValue(strCell);
                        index++;
                    }
                }

                int startRow = 1;
                // Each item gets one row, starting at row 1 under the header.
                foreach (T model in lstInvalidItemNo)
                {
                    IRow dataRow = sheet.CreateRow(startRow);
                    int dataRowIndex = 0;
                    int dataColIndex = 0;
                    foreach (PropertyInfo pi in listProperty)
                    {
                        ColumnNameAttribute nameAttr = (ColumnNameAttribute)Attribute.GetCustomAttribute(pi, typeof(ColumnNameAttribute));
                        ColumnOrderAttribute orderAttr = (ColumnOrderAttribute)Attribute.GetCustomAttribute(pi, typeof(ColumnOrderAttribute));
                        if (nameAttr != null)
                        {
                            dataColIndex = dataRowIndex;
                            if (orderAttr != null)
                            {
                                dataColIndex = orderAttr.OrderNum;
                            }

                            ICell cell = dataRow.CreateCell(dataColIndex);
                            // The value is read from the property and written as trimmed text
                            // through TryString, so numbers and dates also appear as text cells.
                            var value = new object();
                            value = pi.GetValue(model, null);
                            string cellVal = EVMETOR.Core.Extensions.TryString(value, false).Trim();
                            cell.SetCellValue(cellVal);
                            dataRowIndex++;
                        }
                    }
                    // startRow advances once per item, so item n is on sheet row n.
                    startRow++;
                }
            }

            return workbook;
        }


        /// <summary>
        /// 生成带格式的Excel文件
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="data"></param>
        /// <param name="columns"></param>
        /// <param name="formatters"></param>
        /// <param name="path"></param>
        public static void GenerateExcelXLSXZip<TEntity>(List<TEntity> data,
            List<ExcelColumn> columns,
            Dictionary<string, ExcelColumnFormatter> formatters,
            Dictionary<string, string> styles,
            string path,
            ref string zipFileName)
        {
            // Splits the list into parts of 10,000 items, writes each as .xlsx with
            // GenerateExcelXLSX<TEntity>, zips them into the output path's base name plus ".zip",
            // then deletes the parts. Parts are named by 1-based item range; e.g. "out.xlsx" with
            // 25,000 items gives out_1_10000.xlsx, out_10001_20000.xlsx and out_20001_25000.xlsx.
            int PageSize = 10000;
            // pages counts only full parts; the leftover items are written after the loop.
            int pages = data.Count / PageSize;
            int start = 0;
            int count = 0;
            int TotalCount = data.Count;
            int remainder = data.Count % PageSize;
            List<string> files = new List<string>();
            // path must contain a '.'; everything from the last dot on is reused as the extension
            // of every part file.
            int np = path.LastIndexOf(".");
            string path2 = path.Substring(0, np);
            string path3 = path.Substring(np, path.Length - np);
            for (int i = 0; i < pages; i++)
            {
                if (i == 0)
                {
                    start = 0;
                    count = PageSize;
                }
                else
                {
                    start = start + PageSize;
                    count = PageSize;
                }
                // GetRange returns a new list holding the same item references for this part.
                var listData = data.GetRange(start, count);
                // The name carries the 1-based first and last item numbers of the part.
                var file = path2 + "_" + (start + 1) + "_" + (start + count) + path3;
                GenerateExcelXLSX<TEntity>(listData, columns, formatters,styles, file);
                files.Add(file);
            }
            if (remainder > 0)
            {
                // The tail part starts after the last full part; with no full parts count is still
                // 0, so start stays 0 and e.g. 3,500 items give a single out_1_3500.xlsx.
                start = start + count;
                count = remainder;
                var listData = data.GetRange(start, count);
                var file = path2 + "_" + (start + 1) + "_" + (start + count) + path3;
                GenerateExcelXLSX<TEntity>(listData, columns, formatters, styles, file);
                files.Add(file);
            }
            // Only the caller's zipFileName text gets its extension swapped for ".zip"; the
            // archive itself is written to tofile, derived from path, so the two names are set
            // independently.
            zipFileName = zipFileName.Substring(0, zipFileName.LastIndexOf("."))+".zip";
            var tofile = path2 + ".zip";
            // The parts are deleted after compression, leaving only the zip archive next to path.
            if (files != null && files.Count > 0) FileOper.Compress(files, tofile);
            FileOper.DeleteFiles(files);
        }

        /// <summary>
        /// 生成带格式的Excel文件7/10
        /// </summary>
        /// <param name="data"></param>
        /// <param name="file"></param>
        public static void GenerateExcelXLSXZip(DataTable data, string file, int? limitSize, ref string zipFileName)
        {
            // DataTable version of the split-and-zip flow: each part is written by an IExcel
            // implementation to an .xlsx file with sheet "Sheet1". The default part size is
            // 100,000 rows, and limitSize overrides it through TryInt.
            IExcel excelService = new EPPlusService();
            int limitRows = 100000;//单个EXCEL含标题行的行数，以最后生成的文件的Excel打开的警告弹框中提示的行数
            // limitSize is the total row count per part; no header row is subtracted here.
            if (limitSize != null) limitRows = limitSize.TryInt();
            int total = data.Rows.Count;//总行数
            // Integer division gives the number of full parts; e.g. 250,000 rows at 100,000 give 2
            // full parts plus a remainder of 50,000.
            int pages = (total / limitRows);//页数
            int start = 0;//两个循环内用于跳过的行数控制
            int count = 0;//两个循环内用于创建新的DataTable

            int remainder = data.Rows.Count % limitRows;//剩余行数
            List<string> files = new List<string>();

            int np = file.LastIndexOf(".");
            string path2 = file.Substring(0, np);
            string path3 = file.Substring(np, file.Length - np);
            for (int i = 0; i < pages; i++)
            {
                if (i == 0)
                {
                    start = 0;
                    count = limitRows;
                }
                else
                {
                    start = start + limitRows;
                    count = limitRows;
                }

                // Skip/Take walks the table from its start for each part, and CopyToDataTable
                // builds a new table with the source's column schema holding those rows.
                var table = data.AsEnumerable().Skip(start).Take(count).CopyToDataTable();
                // Part names use the 1-based first and last row numbers of the part.
                var tempFile = path2 + "_" + (start + 1) + "_" + (start + count) + path3;
                excelService.GenerateExcelXLSX(table, tempFile, "Sheet1");
                files.Add(tempFile);
            }
            if (remainder > 0)
            {
                start = start + count;
                count = remainder;
                var table = data.AsEnumerable().Skip(start).Take(count).CopyToDataTable();
                var tempFile = path2 + "_" + (start + 1) + "_" + (start + count) + path3;
                excelService.GenerateExcelXLSX(table, tempFile, "Sheet1");
                files.Add(tempFile);
            }
            // Same zip naming as the entity version: zipFileName changes only its extension, and
            // the archive goes to the base name of file plus ".zip".
            zipFileName = zipFileName.Substring(0, zipFileName.LastIndexOf(".")) + ".zip";
            var tofile = path2 + ".zip";
            if (files != null && files.Count > 0) FileOper.Compress(files, tofile);
            FileOper.DeleteFiles(files);
        }

        /// <summary>
        /// 生成带格式的Excel文件 结合基础报表使用
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="data">数据</param>
        /// <param name="columns">列</param>
        /// <param name="formatters">格式器</param>
        /// <param name="path">报表生成路径</param>
        public static void GenerateExcelXLSXByParams<TEntity>(Dictionary<string, string> dataMaster,
            List<TEntity> data,
            List<ExcelColumn> columns,
            Dictionary<string, ExcelColumnFormatter> formatters,
            Dictionary<string, string> styles,
            string path)
        {
            // Writes an entity report into a template: print_title "工艺配方" selects
            // PeiFangbaseReport and turns off placeholder filling and title merges. A missing
            // print_title becomes an empty string, because TryGetValue sets the out value before
            // the ternary reads it.
            string tsTempPath = dataMaster.TryGetValue("print_title", out tsTempPath) ? tsTempPath : "";
            if (string.IsNullOrEmpty(tsTempPath)) tsTempPath = "";
            // Report templates live in the Template folder beside the output path; baseReport.xlt
            // is the default.
            var templeFile = Path.GetDirectoryName(path) + "\\Template\\baseReport.xlt";
            if (tsTempPath == "工艺配方")
            {
                templeFile = Path.GetDirectoryName(path) + "\\Template\\PeiFangbaseReport.xlt";
            }
            //添加xlsx支持
            var subfileName = Path.GetExtension(path);
            // Exact, case-sensitive test: only ".xlsx" switches to the .xlsx template and XSSF, so
            // a path ending in ".XLSX" loads the .xlt template with HSSF.
            if (subfileName == ".xlsx")
            {
                templeFile = Path.ChangeExtension(templeFile, ".xlsx");
            }
            // OperName is the printer name shown in the footer; sys_var_value "0" hides the footer
            // text.
            string operName = dataMaster.ContainsKey("OperName") ? dataMaster["OperName"] : "";//系统设置打印人参数值
            string sys_var_value = dataMaster.ContainsKey("sys_var_value") ? dataMaster["sys_var_value"] : "";//打印 系统设置 页眉 显示与否 
            using (FileStream fs = File.OpenRead(templeFile))
            {
                // HSSF reads the .xlt template as a binary workbook, and the output takes the same
                // binary format even though its path may have another extension.
                IWorkbook wk;
                if (subfileName == ".xlsx")
                {
                    wk = new XSSFWorkbook(fs);
                }
                else
                {
                    wk = new HSSFWorkbook(fs);
                    // Document properties are set only on the HSSF branch.
                    GenerateSummaryInformation(wk as HSSFWorkbook);
                }
                ISheet sheet = wk.GetSheetAt(0);
                #region 页眉打印人
                //NPOI实现打印页眉页脚
                string tsPrintIner = string.Format("&L&'宋体'&10 &B打印时间:&B {0} &R&'宋体'&10 &B打印人:&B {1}", DateTime.Now.ToString(), operName);
                // The footer string uses Excel header/footer codes (&L and &R section markers, a
                // font name, &10 for size and &B to toggle bold) around the current time and the
                // printer name, and is assigned to the footer's right part.
                IFooter tsFoot = sheet.Footer;
                tsFoot.Right = tsPrintIner;
                #endregion

                // sys_var_value "0" clears both the left and right footer parts, so the printout
                // carries no time or printer line.
                if (sys_var_value.ToString() == "0")
                {
                    tsFoot.Left = "";
                    tsFoot.Right = "";
                }

                #region 查询条件
                // For every other template, cells whose text matches a dataMaster key are
                // replaced, as in the document templates.
                if (tsTempPath != "工艺配方")
                {
                    for (int j = 0; j <= sheet.LastRowNum; j++)
                    {
                        IRow row = sheet.GetRow(j);
                        if (row != null)
                        {
                            for (int ii = 0; ii < row.Cells.Count; ii++)
                            {
                                // The loop uses the count of defined cells as column indexes 0 to
                                // Count-1, so template rows are expected to have contiguous cells
                                // starting in column A.
                                if (dataMaster.ContainsKey(row.GetCell(ii).ToString()))
                                {
                                    row.GetCell(ii).SetCellValue(dataMaster[row.GetCell(ii).ToString()].ToString());
                                }
                            }
                        }
                    }
                }
                #endregion

                // The report table starts one row below the template's last used row.
                int rowIndex = sheet.LastRowNum + 1;

                // columns.Count is read before the null check below, so columns must not be null;
                // the count also sets the width of the title merges at the end.
                int rows_count = columns.Count;
                if (data != null && columns != null && columns.Count > 0)
                {
                    // Column order, width scaling and the per-cell formatter/style logic match the
                    // plain entity writer; only the starting row differs.
                    var cols = columns.OrderBy(e => e.orderIndex).ToList();
                    IRow row = sheet.CreateRow(rowIndex);
                    for (int i = 0; i < cols.Count; i++)
                    {
                        var col = cols[i];
                        int width = 75;
                        if (col.width.HasValue) width = col.width.Value;                        
                        // The same integer scaling as the plain writer: width 75 gives 2560 units,
                        // ten characters.
                        sheet.SetColumnWidth(i, width * 256 * 10 / 75);
                        ICell cell = row.CreateCell(i);
                        cell.SetCellValue(col.title);                        
                    }
                    // Named number-format styles come from styles, keyed like the column
                    // formatters.
                    Dictionary<string, ICellStyle> styleDic = CreateStyleDic(wk, styles);

                    if (data != null && data.Count > 0)
                    {
                        for (int rowIndex2 = 1; rowIndex2 <= data.Count; rowIndex2++)
                        {
                            // Data row n goes to sheet row rowIndex + n, directly below the report
                            // header.
                            row = sheet.CreateRow(rowIndex + rowIndex2);
                            var entity = data[rowIndex2 - 1];
                            for (int colIndex = 0; colIndex < cols.Count; colIndex++)
                            {
                                var col = cols[colIndex];
                                ICell cell = row.CreateCell(colIndex);
                                // Values are read by property name and normalised to double,
                                // DateTime, string or null before formatting.
                                dynamic val = GetPropertyValue(col.field, entity);
                                if (val != null)
                                {
                                    dynamic val2 = val;
                                    // formatters must be non-null and each column's formatter key
                                    // non-null, because ContainsKey rejects null.
                                    if (formatters.ContainsKey(col.formatter))
                                    {
                                        var formatter = formatters[col.formatter];
                                        if (formatter != null)
                                        {
                                            val2 = formatter(val);
                                        }
                                    }
                                    cell.SetCellValue(val2);
                                }
                                if (!string.IsNullOrEmpty(col.formatter) && styleDic.ContainsKey(col.formatter))
                                {
                                    ICellStyle style = styleDic[col.formatter];
                                    cell.CellStyle = style;
                                }
                                if (!string.IsNullOrEmpty(col.align))
                                {
                                    if (col.align.ToLower() == "center")
                                    {
                                        cell.CellStyle.Alignment = HorizontalAlignment.Center;
                                    }
                                    else if (col.align.ToLower() == "left")
                                    {
                                        cell.CellStyle.Alignment = HorizontalAlignment.Left;
                                    }
                                    else if (col.align.ToLower() == "right")
                                    {
                                        cell.CellStyle.Alignment = HorizontalAlignment.Right;
                                    }
                                    else
                                        cell.CellStyle.Alignment = HorizontalAlignment.General;
                                }
                                else cell.CellStyle.Alignment = HorizontalAlignment.General;
                            }
                        }
                    }
                }
                // Title merges apply only to the base report template.
                if (tsTempPath != "工艺配方")
                {
                    // Merges template rows 1 and 2 (Excel rows 2 and 3) from column B to the
                    // report's last column; e.g. 8 columns merge B2:H2 and B3:H3.
                    SetCellRangeAddress(sheet, 1, 1, 1, rows_count - 1);
                    SetCellRangeAddress(sheet, 2, 2, 1, rows_count - 1);
                }

                // The output file is written while the template stream is still open; the template
                // itself is not written.
                using (FileStream fsw = File.OpenWrite(path))
                    wk.Write(fsw);
            }
        }

        /// <summary>
        /// Merges a rectangle given by zero-based, inclusive row and column bounds; e.g. (sheet, 1,
        /// 3, 0, 0) merges A2:A4.
        /// </summary>
        public static void SetCellRangeAddress(ISheet sheet, int rowstart, int rowend, int colstart, int colend)
        {
            // CellRangeAddress takes first row, last row, first column, last column in that order.
            CellRangeAddress range = new CellRangeAddress(rowstart, rowend, colstart, colend);
            sheet.AddMergedRegion(range);
        }

        /// <summary>
        /// 生成带格式的Excel文件 结合基础报表使用
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="columns">列</param>
        /// <param name="formatters">格式器</param>
        /// <param name="path">报表生成路径</param>
        public static void GenerateExcelXLSXByParams(Dictionary<string, string> dataMaster,
            DataTable data,
            List<ExcelColumn> columns,
            Dictionary<string, ExcelColumnFormatter> formatters,
            Dictionary<string, string> styles,
            string path)
        {
            // DataTable version of the report writer: always uses baseReport, fills placeholders
            // and the footer the same way, reads cell values by column name through
            // GetDataCellValue, and does no title merges. The header and rows are written only
            // when the table has rows, so an empty table produces the filled template alone.
            var templeFile = Path.GetDirectoryName(path) + "\\Template\\baseReport.xlt";
            //添加xlsx支持
            var subfileName = Path.GetExtension(path);
            if (subfileName == ".xlsx")
            {
                templeFile = Path.ChangeExtension(templeFile, ".xlsx");
            }
            string operName = dataMaster.ContainsKey("OperName") ? dataMaster["OperName"] : "";//系统设置打印人参数值
            string sys_var_value = dataMaster.ContainsKey("sys_var_value") ? dataMaster["sys_var_value"] : "";//打印 系统设置 页眉 显示与否 
            using (FileStream fs = File.OpenRead(templeFile))
            {
                IWorkbook wk;
                // Same case-sensitive ".xlsx" test decides between XSSF and HSSF.
                if (subfileName == ".xlsx")
                {
                    wk = new XSSFWorkbook(fs);
                }
                else
                {
                    wk = new HSSFWorkbook(fs);
                    GenerateSummaryInformation(wk as HSSFWorkbook);
                }
                ISheet sheet = wk.GetSheetAt(0);
                #region 页眉打印人
                //NPOI实现打印页眉页脚
                string tsPrintIner = string.Format("&L&'宋体'&10 &B打印时间:&B {0} &R&'宋体'&10 &B打印人:&B {1}", DateTime.Now.ToString(), operName);
                IFooter tsFoot = sheet.Footer;
                tsFoot.Right = tsPrintIner;
                #endregion

                if (sys_var_value.ToString() == "0")
                {
                    tsFoot.Left = "";
                    tsFoot.Right = "";
                }

                #region 查询条件
                // Placeholder fill: template cells whose text is a dataMaster key receive its
                // value; rows are expected to have contiguous cells from column A.
                for (int j = 0; j <= sheet.LastRowNum; j++)
                {
                    IRow row = sheet.GetRow(j);
                    if (row != null)
                    {
                        for (int ii = 0; ii < row.Cells.Count; ii++)
                        {
                            if (dataMaster.ContainsKey(row.GetCell(ii).ToString()))
                            {
                                row.GetCell(ii).SetCellValue(dataMaster[row.GetCell(ii).ToString()].ToString());
                            }
                        }
                    }
                }
                #endregion

                // The report header goes one row below the template's last used row.
                int rowIndex = sheet.LastRowNum + 1;
                // Without rows the header is not written either, unlike the entity version, which
                // writes the header for an empty list.
                if (data != null && data.Rows!=null && data.Rows.Count > 0 && columns != null && columns.Count > 0)
                {
                    var cols = columns.OrderBy(e => e.orderIndex).ToList();
                    IRow row = sheet.CreateRow(rowIndex);
                    for (int i = 0; i < cols.Count; i++)
                    {
                        var col = cols[i];
                        int width = 75;
                        if (col.width.HasValue) width = col.width.Value;
                        sheet.SetColumnWidth(i, width*256*10/75);
                        ICell cell = row.CreateCell(i);
                        cell.SetCellValue(col.title);
                    }
                    Dictionary<string, ICellStyle> styleDic = CreateStyleDic(wk, styles);

                    if (data != null && data.Rows != null && data.Rows.Count > 0)
                    {
                        // The column collection is passed on so each lookup can read the column's
                        // data type.
                        DataColumnCollection cs = data.Columns;
                        for (int rowIndex2 = 1; rowIndex2 <= data.Rows.Count; rowIndex2++)
                        {
                            row = sheet.CreateRow(rowIndex + rowIndex2);
                            var entity = data.Rows[rowIndex2 - 1];
                            for (int colIndex = 0; colIndex < cols.Count; colIndex++)
                            {
                                var col = cols[colIndex];
                                ICell cell = row.CreateCell(colIndex);
                                // col.field names a DataTable column; an unknown name gives null
                                // and the cell stays blank, though it can still receive a style.
                                dynamic val = GetDataCellValue(col.field, entity, cs);
                                if (val != null)
                                {
                                    dynamic val2 = val;
                                    if (formatters.ContainsKey(col.formatter))
                                    {
                                        var formatter = formatters[col.formatter];
                                        if (formatter != null)
                                        {
                                            val2 = formatter(val);
                                        }
                                    }
                                    cell.SetCellValue(val2);
                                }
                                if (!string.IsNullOrEmpty(col.formatter) && styleDic.ContainsKey(col.formatter))
                                {
                                    ICellStyle style = styleDic[col.formatter];
                                    cell.CellStyle = style;
                                }
                                if (!string.IsNullOrEmpty(col.align))
                                {
                                    if (col.align.ToLower() == "center")
                                    {
                                        cell.CellStyle.Alignment = HorizontalAlignment.Center;
                                    }
                                    else if (col.align.ToLower() == "left")
                                    {
                                        cell.CellStyle.Alignment = HorizontalAlignment.Left;
                                    }
                                    else if (col.align.ToLower() == "right")
                                    {
                                        cell.CellStyle.Alignment = HorizontalAlignment.Right;
                                    }
                                    else
                                        cell.CellStyle.Alignment = HorizontalAlignment.General;
                                }
                                else cell.CellStyle.Alignment = HorizontalAlignment.General;
                            }
                        }
                    }

                }

                // Written through File.OpenWrite to the report path after all edits are done.
                using (FileStream fsw = File.OpenWrite(path))
                    wk.Write(fsw);
            }
        }

        /// <summary>
        /// 生成带格式的Excel文件 结合基础报表使用
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="data">数据</param>
        /// <param name="columns">列</param>
        /// <param name="formatters">格式器</param>
        /// <param name="path">报表生成路径</param>
        public static void GenerateExcelXLSXZipByParams<TEntity>(Dictionary<string, string> dataMaster,
            List<TEntity> data,
            List<ExcelColumn> columns,
            Dictionary<string, ExcelColumnFormatter> formatters,
            Dictionary<string, string> styles,
            int limit,
            string path,
            ref string zipFileName)
        {
            // A limit of 0 or less falls back to 10,000 items per file; each part is a full report
            // written into the template with GenerateExcelXLSXByParams<TEntity>.
            limit = limit <= 0 ? 10000 : limit;//小于等于0 则默认为每10000行生成一个EXCEL
            int PageSize = limit;
            // pages counts full parts only; leftover items form one more part after the loop.
            int pages = data.Count / PageSize;
            int start = 0;
            int count = 0;
            int TotalCount = data.Count;
            int remainder = data.Count % PageSize;
            List<string> files = new List<string>();
            int np = path.LastIndexOf(".");
            string path2 = path.Substring(0, np);//前半文件名 不带后缀
            string path3 = path.Substring(np, path.Length - np);//后缀
            for (int i = 0; i < pages; i++)
            {
                if (i == 0)
                {
                    start = 0;
                    count = PageSize;
                }
                else
                {
                    start = start + PageSize;
                    count = PageSize;
                }
                // GetRange takes this part's items; each part repeats the same dataMaster fields,
                // footer and header.
                var listData = data.GetRange(start, count);
                // Names carry the 1-based item range; e.g. 15,000 items at the default limit give
                // rpt_1_10000 and rpt_10001_15000 with the original extension.
                var file = path2 + "_" + (start + 1) + "_" + (start + count) + path3;
                GenerateExcelXLSXByParams<TEntity>(dataMaster, listData, columns, formatters, styles, file);
                files.Add(file);
            }
            if (remainder > 0)
            {
                // The tail starts after the last full part; with no full parts it starts at 0.
                start = start + count;
                count = remainder;
                var listData = data.GetRange(start, count);
                var file = path2 + "_" + (start + 1) + "_" + (start + count) + path3;
                GenerateExcelXLSXByParams<TEntity>(dataMaster, listData, columns, formatters, styles, file);
                files.Add(file);
            }
            // zipFileName only changes its extension; the archive is written to path's base name
            // plus ".zip".
            zipFileName = zipFileName.Substring(0, zipFileName.LastIndexOf("."))+".zip";
            var tofile = path2 + ".zip";
            if (files != null && files.Count > 0) FileOper.Compress(files, tofile);
            FileOper.DeleteFiles(files);
        }

        /// <summary>
        /// 生成带格式的Excel文件 结合基础报表使用
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="columns">列</param>
        /// <param name="formatters">格式器</param>
        /// <param name="path">报表生成路径</param>
        public static void GenerateExcelXLSXZipByParams(Dictionary<string, string> dataMaster,
            DataTable data,
            List<ExcelColumn> columns,
            Dictionary<string, ExcelColumnFormatter> formatters,
            Dictionary<string, string> styles,
            int limit,
            string path,
            ref string zipFileName)
        {
            // Same chunking for a DataTable: limit of 0 or less becomes 10,000, and each part is
            // copied into its own table before being written as a report.
            limit = limit <= 0 ? 10000 : limit;//小于等于0 则默认为每10000行生成一个EXCEL
            int PageSize = limit;
            // Integer division gives full parts; the remainder is handled after the loop.
            int pages = data.Rows.Count / PageSize;
            int start = 0;
            int count = 0;
            int TotalCount = data.Rows.Count;
            int remainder = data.Rows.Count % PageSize;
            List<string> files = new List<string>();
            int np = path.LastIndexOf(".");
            string path2 = path.Substring(0, np);//前半文件名 不带后缀
            string path3 = path.Substring(np, path.Length - np);//后缀
            for (int i = 0; i < pages; i++)
            {
                if (i == 0)
                {
                    start = 0;
                    count = PageSize;
                }
                else
                {
                    start = start + PageSize;
                    count = PageSize;
                }
                // CopyToDataTable builds a new table with the source's columns holding this part's
                // rows; the report reads them by column name.
                DataTable listData = data.AsEnumerable().Skip(start).Take(count).CopyToDataTable();
                var file = path2 + "_" + (start + 1) + "_" + (start + count) + path3;
                GenerateExcelXLSXByParams(dataMaster, listData, columns, formatters, styles, file);
                files.Add(file);
            }
            if (remainder > 0)
            {
                start = start + count;
                count = remainder;
                // The tail part holds the remainder rows, starting after the last full part.
                DataTable listData = data.AsEnumerable().Skip(start).Take(count).CopyToDataTable();
                var file = path2 + "_" + (start + 1) + "_" + (start + count) + path3;
                GenerateExcelXLSXByParams(dataMaster, listData, columns, formatters, styles, file);
                files.Add(file);
            }
            zipFileName = zipFileName.Substring(0, zipFileName.LastIndexOf(".")) + ".zip";
            var tofile = path2 + ".zip";
            if (files != null && files.Count > 0) FileOper.Compress(files, tofile);
            FileOper.DeleteFiles(files);
        }


        /// <summary>
        /// 生成带格式的Excel文件6/28
        /// </summary>
        /// <param name="dataMaster">主表参数(含多级表头参数JSON，如果未传则默认单级表头)</param>
        /// <param name="data">多级表头列数据</param>
        /// <param name="formatters">格式器</param>
        /// <param name="styles">样式器</param>
        /// <param name="path">生成的路径</param>
        public static void GenerateExcelXLSXByParams(Dictionary<string, string> dataMaster,
            DataTable data,
            Dictionary<string, ExcelColumnFormatter> formatters,
            Dictionary<string, string> styles,
            string path)
        {
            // Writes a report whose layout comes from the DataTable itself: each column's
            // ExtendedProperties supply width, orderIndex, title, style and align, optional
            // multi-level headers come from the JSON in dataMaster["multiColumns"], and cells are
            // filled through SetCellValue and SetCellStyle. Query condition lines are inserted
            // between the template and the table.
            var templeFile = Path.GetDirectoryName(path) + "\\Template\\baseReport.xlt";
            //添加xlsx支持
            var subfileName = Path.GetExtension(path);
            // Case-sensitive ".xlsx" test, as in the other report writers, decides the template
            // extension and the NPOI model.
            if (subfileName == ".xlsx")
            {
                templeFile = Path.ChangeExtension(templeFile, ".xlsx");
            }
            string operName = dataMaster.ContainsKey("OperName") ? dataMaster["OperName"] : "";//系统设置打印人参数值

            using (FileStream fs = File.OpenRead(templeFile))
            {
                IWorkbook wk;
                if (subfileName == ".xlsx")
                {
                    wk = new XSSFWorkbook(fs);
                }
                else
                {
                    wk = new HSSFWorkbook(fs);
                    GenerateSummaryInformation(wk as HSSFWorkbook);
                }
                ISheet sheet = wk.GetSheetAt(0);

                #region 查询条件
                // Placeholder fill over the template's used rows; cell text names the dataMaster
                // key.
                for (int j = 0; j <= sheet.LastRowNum; j++)
                {
                    IRow row = sheet.GetRow(j);
                    if (row != null)
                    {
                        for (int ii = 0; ii < row.Cells.Count; ii++)
                        {
                            if (dataMaster.ContainsKey(row.GetCell(ii).ToString()))
                            {
                                row.GetCell(ii).SetCellValue(dataMaster[row.GetCell(ii).ToString()].ToString());
                            }
                        }
                    }
                }

                #region 生成查询条件
                // Condition rows start at the template's last used row index, replacing that row.
                int idxRow = sheet.LastRowNum;

                string queryConditions = dataMaster.ContainsKey("queryConditions") ? dataMaster["queryConditions"] : "";
                // Conditions are separated by the three-character delimiter ",|,"; empty pieces
                // are dropped, so "A,|,B" gives two rows and "" gives none.
                List<string> conditionList = queryConditions.Split(new string[] { ",|," }, StringSplitOptions.RemoveEmptyEntries).ToList();

                if (conditionList.Count > 0)
                {
                    //循环行数，输出数据
                    foreach (string title in conditionList)
                    {
                        IRow row = sheet.CreateRow(idxRow);
                        // Each condition row merges columns B to J (indexes 1 to 9), and the text
                        // is placed in column B.
                        sheet.AddMergedRegion(new CellRangeAddress(idxRow, idxRow,1,9));
                        ICell cell = row.CreateCell(1); 
                        cell.SetCellValue(title);
                        // Condition text uses the bold bordered header style, left aligned.
                        SetHeaderCellStyle(cell, wk,"left");
                        idxRow++;
                    }
                }
                #endregion
                #endregion

                // One blank row separates the last condition from the table header.
                int rowIndex = idxRow + 1;

                #region 处理表格列数据
                // index gives the default column order; it advances once per column in both
                // branches, because index++ is also the argument passed in the first, so a column
                // without orderIndex gets its position in the Columns collection.
                int index = 0;
                // Projection of each column's settings with defaults: width 75, title the column
                // name, empty formatter and alignment, and style "default".
                var lstColumns = data.Columns.OfType<DataColumn>().Select(c => new
                {
                    width = c.ExtendedProperties.Contains("width") ? c.ExtendedProperties["width"].TryInt(75) : 75,
                    orderIndex = c.ExtendedProperties.Contains("orderIndex") ? c.ExtendedProperties["orderIndex"].TryInt(index++) : index++,
                    title = c.ExtendedProperties.Contains("title") ? c.ExtendedProperties["title"].TryStr(c.ColumnName) : c.ColumnName,
                    field = c.ColumnName,
                    formatter = c.ExtendedProperties.Contains("formatter") ? c.ExtendedProperties["formatter"].TryStr(string.Empty) : string.Empty,
                    style = c.ExtendedProperties.Contains("style") ? c.ExtendedProperties["style"].TryStr("default") : "default",
                    align = c.ExtendedProperties.Contains("align") ? c.ExtendedProperties["align"].TryStr(string.Empty) : string.Empty
                }).ToList();
                #endregion

                #region 处理多级表头配置数据
                // multiColumns holds JSON for a list of MultiHeaderColumns; when it is present,
                // Newtonsoft.Json throws on malformed JSON and the report is not written.
                string multiColums = dataMaster.ContainsKey("multiColumns") ? dataMaster["multiColumns"] : "";
                List<MultiHeaderColumns> multiHeaders = null;
                if (!string.IsNullOrWhiteSpace(multiColums))
                {
                    // With no JSON, multiHeaders stays null and the single-row header branch below
                    // is used.
                    multiHeaders = JsonConvert.DeserializeObject<List<MultiHeaderColumns>>(multiColums);
                }
                #endregion

                // Style entries are keyed by name; SetCellStyle falls back to the "default" key.
                Dictionary<string, ICellStyle> styleDic = CreateStyleDic(wk, styles);

                #region 生成表头
                if (multiHeaders != null)
                {
                    // Two header rows: top-level titles on the first, sub-titles on the second.
                    // idx adds the extra columns spanned by earlier groups, so header i sits at
                    // column i + idx. E.g. [A with colspan 2 and two subcolumns, B with rowspan 2]
                    // puts A over columns 0 to 1 with its subs below, then idx is 1 and B lands at
                    // column 2, merged over both rows.
                    var headers = multiHeaders.OrderBy(e => e.orderIndex).ToList();
                    // The top header row is created at rowIndex, which is then advanced so that
                    // rowIndex names the sub-header row.
                    IRow row = sheet.CreateRow(rowIndex);
                    rowIndex++;
                    // The sub-header row is created even when no header has subcolumns.
                    IRow subRow = sheet.CreateRow(rowIndex);
                    for (int idx = 0, i = 0; i < headers.Count; i++)
                    {
                        var header = headers[i];
                        // A header gets a merged region unless it has subcolumns and a colspan of
                        // 1.
                        bool IsCreateNextRow = true;
                        if (header.subColumns != null)
                        {
                            if (header.subColumns.Count > 0)
                            {
                                // With a colspan of 1 and subcolumns, the header occupies a single
                                // cell and its sub-title goes directly below it.
                                if (header.colspan == 1) IsCreateNextRow = false;
                            }
                        }

                        // Header widths come from the JSON through TryInt with a default of 75.
                        int width = header.width.TryInt(75);
                        // Widths above 1912 are clamped to 1912, zero or negative widths become
                        // 75, then the usual 256 * 10 / 75 scaling applies.
                        width = (width > 1912) ? 1912 : (width <= 0) ? 75 : width;
                        // The width is keyed by the header ordinal i rather than its sheet column
                        // i + idx; within a group each sub-header width is applied to that same
                        // column i in turn, and the last one remains.
                        sheet.SetColumnWidth(i, width * 256 * 10 / 75);
                        // The top cell's position includes the extra columns of earlier groups.
                        ICell cell = row.CreateCell(i + idx);
                        if (IsCreateNextRow)
                        {
                            // The merge spans rows rowIndex-1 to rowIndex-2+rowspan and columns
                            // i+idx to i+idx+colspan-1; e.g. rowspan 2 and colspan 1 merge the top
                            // and sub-header cells of one column.
                            sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rowIndex-1, rowIndex-2+header.rowspan, i+idx, i + idx + header.colspan-1));
                        }
                        cell.SetCellValue(header.title);
                        SetHeaderCellStyle(cell, wk, header.halign);
                        if (header.subColumns != null)
                        {
                            for (int j = 0; j < header.subColumns.Count; j++)
                            {
                                MultiHeaderColumns subHeader = header.subColumns[j];
                                #region 表头列样式
                                width = subHeader.width.TryInt(75);
                                width = (width > 1912) ? 1912 : (width <= 0) ? 75 : width;
                                sheet.SetColumnWidth(i, width * 256 * 10 / 75);
                                #endregion
                                // Sub-titles go into consecutive columns starting below their
                                // parent header.
                                ICell subCell = subRow.CreateCell(i + idx + j);
                                subCell.SetCellValue(subHeader.title);
                                SetHeaderCellStyle(cell, wk, header.halign);
                            }
                            // After a group, idx grows by colspan-1 so the next header starts
                            // right after the group's last column.
                            idx += header.colspan - 1;

                        }
                    }
                }
                else
                {
                    // Single-row header from the DataTable columns, sorted by orderIndex, each
                    // styled with its column's align setting.
                    var cols = lstColumns.OrderBy(e => e.orderIndex).ToList();
                    IRow row = sheet.CreateRow(rowIndex);

                    for (int i = 0; i < cols.Count; i++)
                    {
                        var col = cols[i];

                        int width = 75;
                        // The projected width already defaults to 75; it is then clamped to 1912,
                        // with zero or negative values becoming 75.
                        width = col.width;
                        width = (width > 1912) ? 1912 : (width <= 0) ? 75 : width;
                        sheet.SetColumnWidth(i, width * 256 * 10 / 75);
                        ICell cell = row.CreateCell(i);
                        cell.SetCellValue(col.title);
                        // Header alignment comes from the column's align property; an empty value
                        // gives General.
                        SetHeaderCellStyle(cell, wk, col.align);
                    }
                }
                #endregion

                // Data rows use the flat column list ordered by orderIndex in both header modes;
                // data row n lands on sheet row rowIndex + n, where rowIndex is the last header
                // row.
                if (data != null && data.Rows != null && data.Rows.Count > 0 && lstColumns != null && lstColumns.Count > 0)
                {
                    var cols = lstColumns.OrderBy(e => e.orderIndex).ToList();

                    #region 生成单元格
                    if (data != null && data.Rows != null && data.Rows.Count > 0)
                    {
                        DataColumnCollection cs = data.Columns;
                        // Row n of the table is written to sheet row rowIndex + n.
                        for (int rowIndex2 = 1; rowIndex2 <= data.Rows.Count; rowIndex2++)
                        {
                            IRow row = sheet.CreateRow(rowIndex + rowIndex2);
                            var entity = data.Rows[rowIndex2 - 1];
                            for (int colIndex = 0; colIndex < cols.Count; colIndex++)
                            {
                                var col = cols[colIndex];
                                ICell cell = row.CreateCell(colIndex);
                                // Values are written according to the column's data type and
                                // ExtendedProperties, e.g. zero suppression and date formats.
                                SetCellValue(cell, entity[col.field], data.Columns[col.field]);
                                // Cell styles come from each column's "style" property, falling
                                // back to "default".
                                SetCellStyle(cell, data.Columns[col.field], styleDic, col.align);
                            }
                        }
                    }
                    #endregion

                }

                // Written after all header and data rows; the template stream is still open and
                // only read.
                using (FileStream fsw = File.OpenWrite(path))
                    wk.Write(fsw);
            }
        }

        /// <summary>
        /// 生成带格式的Excel文件 结合基础报表使用
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="formatters">格式器</param>
        /// <param name="path">报表生成路径</param>
        public static void GenerateExcelXLSXZipByParams(Dictionary<string, string> dataMaster,
         DataTable data,
         Dictionary<string, ExcelColumnFormatter> formatters,
         Dictionary<string, string> styles,
         int limit,
         string path,
         ref string zipFileName)
        {
            // A limit of 0 or less becomes 10,000 rows per file. Each part is a copied table
            // written with the column-driven report writer, then all parts are zipped and deleted.
            limit = limit <= 0 ? 10000 : limit;//小于等于0 则默认为每10000行生成一个EXCEL
            // pages is rounded up here, so the tail is handled inside the loop; e.g. 25,000 rows
            // at 10,000 give 3 pages, the last Take returns 5,000 rows, and the name uses
            // listData.Rows.Count, giving _20001_25000. Zero rows give no pages and no part files.
            int pages = data.Rows.Count % limit == 0 ? data.Rows.Count / limit : data.Rows.Count / limit + 1;
            int start = 0;
            int count = 0;
            int TotalCount = data.Rows.Count;
            int remainder = data.Rows.Count % limit;
            List<string> files = new List<string>();
            int np = path.LastIndexOf(".");
            string path2 = path.Substring(0, np);//前半文件名 不带后缀
            string path3 = path.Substring(np, path.Length - np);//后缀
            for (int i = 0; i < pages; i++)
            {
                if (i == 0)
                {
                    start = 0;
                    count = limit;
                }
                else
                {
                    start = start + limit;
                    count = limit;
                }
                // CopyToDataTable builds the part table from this page's rows; the column settings
                // the report writer reads are then copied from the source below.
                DataTable listData = data.Rows.OfType<DataRow>().Skip(start).Take(count).CopyToDataTable();
                //生成新的列 避免影响原来的 列
                string[] extendKeys = { "formatter", "width", "align", "style", "formatterValue", "zeroNotPrint" };
                // For each part column, the listed ExtendedProperties keys are copied from the
                // same-named source column; title and orderIndex are not in the list, so part
                // files use column names as titles and the collection order.
                foreach (DataColumn dc in listData.Columns)
                {
                    var xdc = data.Columns[dc.ColumnName];
                    if (xdc != null)
                    {
                        foreach (string key in extendKeys)
                        {
                            if (xdc.ExtendedProperties.Contains(key))
                            {
                                var objVal = xdc.ExtendedProperties[key];
                                dc.ExtendedProperties.Add(key, objVal);
                            }
                        }
                    }
                }
                // The end of the range comes from the actual rows in this part, so the last,
                // shorter part is named correctly.
                var file = path2 + "_" + (start + 1) + "_" + (start + listData.Rows.Count) + path3;
                // Each part repeats the template, placeholders, conditions and header from
                // dataMaster.
                GenerateExcelXLSXByParams(dataMaster, listData, formatters, styles, file);
                files.Add(file);
            }
            zipFileName = zipFileName.Substring(0, zipFileName.LastIndexOf(".")) + ".zip";
            var tofile = path2 + ".zip";
            if (files != null && files.Count > 0) FileOper.Compress(files, tofile);
            FileOper.DeleteFiles(files);
        }


        /// <summary>
        /// Fills a fixed-layout .xls template: cells at fixed positions hold placeholder text that
        /// is replaced by dic[text], then each tables entry is appended from row 22 as a lettered
        /// title row plus its grid, and templates whose path contains "PS_new.xls" also get an
        /// options section.
        /// </summary>
        public static void GenerateExcel(string tempPath,string filePath, Dictionary<string, string> dic, Dictionary<string, bool> options,
            Dictionary<string, List<List<string>>> tables)
        {
            // The template is read from tempPath; output goes to filePath, so the template file
            // stays unchanged.
            using (FileStream fileStream = File.OpenRead(tempPath))
            {
                // HSSF only: the template must be a binary .xls workbook.
                HSSFWorkbook workbook = new HSSFWorkbook(fileStream);
                ISheet sheet = workbook.GetSheetAt(0);
                // Rows are addressed by zero-based index, so GetRow(4) is Excel row 5.
                var rows = sheet.GetRow(4);
                // Each listed cell must exist and its text must be a key in dic; a missing key
                // throws KeyNotFoundException and nothing is written.
                Action<IRow, int> action = delegate(IRow rowItem, int num)
                {
                    // The cell's current text is the lookup key, and the cell is overwritten with
                    // the mapped value.
                    rowItem.GetCell(num).SetCellValue(dic[rowItem.GetCell(num).StringCellValue]);
                };
                // Zero-based positions: (4, 5) is F5, (7, 1) is B8 and (7, 4) is E8; the list
                // below mirrors the template's placeholder layout.
                action(rows, 5);
                rows = sheet.GetRow(7);
                action(rows, 1);
                action(rows, 4);
                rows = sheet.GetRow(8);
                action(rows, 1);
                action(rows, 4);
                rows = sheet.GetRow(9);
                action(rows, 1);
                action(rows, 4);
                rows = sheet.GetRow(10);
                action(rows, 1);
                action(rows, 4);
                rows = sheet.GetRow(11);
                action(rows, 1);
                rows = sheet.GetRow(12);
                action(rows, 1);
                action(rows, 4);
                rows = sheet.GetRow(13);
                action(rows, 1);
                action(rows, 4);
                rows = sheet.GetRow(14);
                action(rows, 1);
                rows = sheet.GetRow(17);
                action(rows, 1);
                rows = sheet.GetRow(18);
                action(rows, 1);
                rows = sheet.GetRow(19);
                action(rows, 1);
                rows = sheet.GetRow(20);
                action(rows, 1);

                // Appended sections start at zero-based row 22, i.e. Excel row 23.
                int startIndex = 22;
                // Title style: thin borders, bold font, left aligned; content cells use a separate
                // plain bordered style.
                var csTitle = GetBroderCellStyle(workbook);
                var font = workbook.CreateFont();
                font.IsBold = true;
                font.FontName = "微软雅黑";
                csTitle.SetFont(font);
                // Only the title style carries the bold font; the content style keeps the default
                // font.
                csTitle.Alignment = HorizontalAlignment.Left;
                // A second style object, so changes to the title style do not affect content
                // cells.
                var csContent = GetBroderCellStyle(workbook);

                // Section letters come from A to Z, starting at index 2, so the first appended
                // section is labelled "C." followed by its title and a full-width colon.
                string[] arrPrefix =
                    "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToList().Select(s => s.ToString()).ToArray();
                // prefixIndex is shared by the table sections and the options section, so
                // lettering continues across both.
                int prefixIndex = 2;
                // Each section writes its title at startIndex, its table directly below, and
                // leaves one blank row; e.g. a 3-row table starting at row 22 puts the title on
                // 22, data on 23 to 25, leaves 26 empty and the next section starts at 27.
                Action<string, List<List<string>>> a = (title, array) =>
                {
                    RenderTitle(workbook, sheet, string.Format("{0}.{1}：", arrPrefix[prefixIndex], title), ref startIndex,
                        csTitle);
                    prefixIndex++;
                    startIndex++;
                    RenderTable(workbook, sheet, array, ref startIndex, csContent);
                    startIndex++;
                };
                // Sections follow the enumeration order of the tables dictionary.
                if (tables != null && tables.Count > 0)
                {
                    foreach (var kvp in tables)
                    {
                        a(kvp.Key, kvp.Value);
                    }
                }
                // Options are rendered only when the template path contains "PS_new.xls"; the test
                // is case-sensitive.
                if (tempPath.Contains("PS_new.xls"))
                {
                    if (options != null)
                    {
                        // The options section gets the next letter after the table sections.
                        RenderTitle(workbook, sheet, string.Format("{0}.{1}：", arrPrefix[prefixIndex], "相关选项"), ref startIndex,
                            csTitle);
                        prefixIndex++;
                        startIndex++;
                        for (int i = 0; i < options.Count; i++)
                        {
                            IRow tableRow = sheet.CreateRow(startIndex);
                            // ElementAt walks the dictionary from its start for each index, giving
                            // entries in enumeration order.
                            var option = options.ElementAt(i);
                            string key = option.Key;
                            // By default the value column shows "是" for true and "否" for false.
                            string val = option.Value ? "是" : "否";
                            // A key containing '|' is split: the text before it is the label and
                            // the text after it replaces the yes/no value, e.g. "Mode|Fast" writes
                            // "Mode" and "Fast".
                            if (key.Split(new [] {'|'}).Length>1)
                            {
                                val = key.Split(new[] {'|'})[1];
                                key = key.Split(new[] {'|'})[0];
                            }
                            // Option rows use the bold title style for both the label and the
                            // value.
                            ICell cell = tableRow.CreateCell(0);
                            cell.SetCellValue(key);
                            cell.CellStyle = csTitle;
                            ICell cell2 = tableRow.CreateCell(1);
                            cell2.SetCellValue(val);
                            cell2.CellStyle = csTitle;
                            startIndex++;
                        }
                    }
                }
                // The workbook is written to filePath while the template stream is still open; the
                // template file is only read.
                using (FileStream fs = File.OpenWrite(filePath))
                    workbook.Write(fs);
            }

        }

        /// <summary>
        /// Writes a section title across columns A to F: all six cells get the style so the merged
        /// block has borders all round, then the region is merged and the text placed in A.
        /// startIndex is passed by ref but is not moved here; the caller advances it.
        /// </summary>
        private static void RenderTitle(HSSFWorkbook workbook, ISheet sheet, string title, ref int startIndex, HSSFCellStyle cellStyle)
        {
            IRow tableRow = sheet.CreateRow(startIndex);
            // Styling each of the six cells before merging keeps the border visible along the
            // whole merged title.
            tableRow.CreateCell(0).CellStyle = cellStyle;
            tableRow.CreateCell(1).CellStyle = cellStyle;
            tableRow.CreateCell(2).CellStyle = cellStyle;
            tableRow.CreateCell(3).CellStyle = cellStyle;
            tableRow.CreateCell(4).CellStyle = cellStyle;
            tableRow.CreateCell(5).CellStyle = cellStyle;
            // The merge covers exactly one row and columns 0 to 5.
            var region = new NPOI.SS.Util.CellRangeAddress(startIndex,startIndex, 0, 5);
            sheet.AddMergedRegion(region);
            ICell cellTitle = tableRow.GetCell(0);
            cellTitle.SetCellValue(title);
            cellTitle.CellStyle = cellStyle;
        }

        /// <summary>
        /// Writes each inner list as one row from column A with the shared bordered style,
        /// advancing startIndex once per row so the caller continues below the table. An empty list
        /// writes nothing and leaves startIndex unchanged; inner lists may have different lengths.
        /// </summary>
        private static void RenderTable(HSSFWorkbook workbook, ISheet sheet, List<List<string>> items, ref int startIndex, HSSFCellStyle cellStyle)
        {
            for (int j = 0; j < items.Count; j++)
            {
                List<string> curItem = items[j];
                // CreateRow at startIndex replaces any row already there.
                IRow tableRow = sheet.CreateRow(startIndex);
                for (int k = 0; k < curItem.Count; k++)
                {
                    string tableCell = curItem[k];
                    ICell cell = tableRow.CreateCell(k);
                    cell.SetCellValue(tableCell);
                    cell.CellStyle = cellStyle;
                }
                startIndex++;
            }
        }

        /// <summary>
        /// Returns a new thin-bordered style on each call; the cast requires the workbook to be
        /// HSSF.
        /// </summary>
        private static HSSFCellStyle GetBroderCellStyle(IWorkbook workbook)
        {
            var retObj = (HSSFCellStyle)workbook.CreateCellStyle();
            retObj.BorderLeft = BorderStyle.Thin;
            retObj.BorderTop = BorderStyle.Thin;
            retObj.BorderRight = BorderStyle.Thin;
            retObj.BorderBottom = BorderStyle.Thin;
            return retObj;
        }

        /// <summary>
        /// 优化生成EXCEL文件效率方法
        /// </summary>
        /// <param name="data">要生成的数据</param>
        /// <param name="file">要保存的数据 ：D:\Excel\YYYYMMDD_HHMMSS_RAND.XLSX</param>
        /// <param name="limitSize">行数</param>
        /// <param name="startno">文件保存 起始编号</param>
        /// <returns></returns>
        public static List<string> CreateExcelXLSX(DataTable data, string file, int? limitSize,int startno)
        {
            // Splits a DataTable into .xlsx part files like GenerateExcelXLSXZip but returns their
            // paths instead of zipping, so several calls can be collected and zipped later with
            // CreateZipFile.
            IExcel excelService = new EPPlusService();

            int limitRows = 100000;//单个EXCEL含标题行的行数，以最后生成的文件的Excel打开的警告弹框中提示的行数
            // limitSize, when given, replaces the 100,000-row default through TryInt.
            if (limitSize != null) limitRows = limitSize.TryInt();
            int total = data.Rows.Count;//总行数
            // Integer division gives the number of full parts; leftover rows form one more part
            // after the loop.
            int pages = (total / limitRows);//页数
            int start = 0;//两个循环内用于跳过的行数控制
            int count = 0;//两个循环内用于创建新的DataTable

            int remainder = data.Rows.Count % limitRows;//剩余行数
            List<string> files = new List<string>();

            int np = file.LastIndexOf(".");
            string path2 = file.Substring(0, np);
            string path3 = file.Substring(np, file.Length - np);
            for (int i = 0; i < pages; i++)
            {
                if (i == 0)
                {
                    start = 0;
                    count = limitRows;
                }
                else
                {
                    start = start + limitRows;
                    count = limitRows;
                }

                // Each part copies its rows into a new table with the source's columns.
                var table = data.AsEnumerable().Skip(start).Take(count).CopyToDataTable();
                var tempFile = path2 + "_" + (start + 1) + "_" + (start + count) + path3;
                excelService.GenerateExcelXLSX(table, tempFile, "Sheet1");
                files.Add(tempFile);
            }
            // The tail part is written only when the row count is not a multiple of the part size.
            if (remainder > 0)
            {
                start = start + count;
                count = remainder;
                var table = data.AsEnumerable().Skip(start).Take(count).CopyToDataTable();
                // startno shifts only the tail part's name; full parts are named from row 1 of
                // this call. E.g. startno 200000, limit 100000 and 150,000 rows give out_1_100000
                // and out_300001_350000.
                var tempFile = path2 + "_" + (start + startno + 1) + "_" + (start + startno + count) + path3;
                excelService.GenerateExcelXLSX(table, tempFile, "Sheet1");
                files.Add(tempFile);
            }

            // The caller owns the returned files; nothing is deleted here.
            return files;
        }

        /// <summary>
        ///生成转存后的压缩包文件名称
        /// </summary>
        /// <param name="files">要转存的文件</param>
        /// <param name="file">要保存的数据 ：D:\Excel\YYYYMMDD_HHMMSS_RAND.XLSX</param>
        /// <returns></returns>
        public static string CreateZipFile(List<string> files, string file)
        {
            // The zip goes next to file with the same base name and ".zip"; file must contain a
            // '.'.
            int np = file.LastIndexOf(".");
            string path2 = file.Substring(0, np);
            var tofile = path2 + ".zip";
            if (files != null && files.Count > 0) FileOper.Compress(files, tofile);
            // The input files are deleted after compression, and the zip path is returned.
            FileOper.DeleteFiles(files);

            return tofile;
        }


        /// <summary>
        /// 生成报表
        /// </summary>
        /// <param name="cell">要生成格式的单元格</param>
        /// <param name="workBook">当前工作簿</param>
        /// <param name="alignment">对齐方式</param>
        private static void SetHeaderCellStyle(ICell cell, IWorkbook workBook, string alignment = "")
        {
            // Builds a bold, thin-bordered style for a header cell; each call creates a new style
            // and a new font. Alignment text is matched case-insensitively, and an empty value is
            // turned into "default", which falls to General.
            if (string.IsNullOrEmpty(alignment))
            {
                alignment = "default";
            }
            //生成单元格样式
            NPOI.SS.UserModel.ICellStyle cellStyle = workBook.CreateCellStyle();
            // Thin borders on all four sides match the bordered data styles.
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.BorderBottom = BorderStyle.Thin;
            //字体
            IFont font = workBook.CreateFont();
            // The bold font belongs to this style only.
            font.IsBold = true;
            cellStyle.SetFont(font);

            //对齐
            switch (alignment.ToLower())
            {
                
                // Only center, left and right map to explicit alignments; any other text gives
                // General.
                case "center":
                    cellStyle.Alignment = HorizontalAlignment.Center;
                    break;
                case "left":
                    cellStyle.Alignment = HorizontalAlignment.Left;                    
                    break;
                case "right":
                    cellStyle.Alignment = HorizontalAlignment.Right;
                    break;
                default:
                    cellStyle.Alignment = HorizontalAlignment.General;
                    break;
            }
            // The style replaces whatever style the cell had before.
            cell.CellStyle = cellStyle;
        }

        /// <summary>
        /// 设置单元格的样式
        /// </summary>
        /// <param name="cell">单元格</param>
        /// <param name="dc">数据列</param>
        /// <param name="styleDic">样式器</param>
        /// <param name="alignment">对齐方式</param>
        private static void SetCellStyle(ICell cell, DataColumn dc, IDictionary<string, ICellStyle> styleDic, string alignment="") {
            // The style key comes from the column's "style" extended property; an empty or unknown
            // key falls back to "default". When styleDic has no "default" entry either, the cell
            // keeps its current style and no alignment is applied.
            string key = dc.ExtendedProperties.Contains("style") ? dc.ExtendedProperties["style"].ToString() : string.Empty;
            if (string.IsNullOrEmpty(key))
            {
                key = "default";
            }
            // Unknown keys are redirected to "default" rather than left unstyled.
            if (!styleDic.ContainsKey(key)) {
                key = "default";
            }
            // Only a key present in styleDic leads to a style and alignment being applied.
            if (styleDic.ContainsKey(key))
            {
                ICellStyle style = styleDic[key];
                cell.CellStyle = style;
                // Alignment text is matched case-insensitively; anything else gives General.
                switch (alignment.ToLower())
                {
                    case "center":
                        cell.CellStyle.Alignment = HorizontalAlignment.Center;
                        break;
                    case "left":
                        cell.CellStyle.Alignment = HorizontalAlignment.Left;
                        break;
                    case "right":
                        cell.CellStyle.Alignment = HorizontalAlignment.Right;
                        break;
                    default:
                        cell.CellStyle.Alignment = HorizontalAlignment.General;
                        break;
                }
            }
        }

        /// <summary>
        /// 设置某个单元格的值
        /// </summary>
        /// <param name="cell">单元格</param>
        /// <param name="value">单元格的值</param>
        /// <param name="dc">数据列</param>
        private static void SetCellValue(ICell cell, object value, DataColumn dc)
        {
            // Writes a value according to the column's data type and ExtendedProperties: numbers
            // as doubles (optionally hiding zeros), dates as formatted text, and everything else
            // as trimmed text. DBNull or null leaves the cell untouched.
            switch (dc.DataType.Name)
            {
                case "Byte":
                case "Int16":
                case "Int32":
                case "Int64":
                case "Decimal":
                case "Single":
                case "Double":
                    // Unparseable numeric text leaves result at 0, which is then written or hidden
                    // like a real zero.
                    double result = 0;
                    if (value != null && !value.Equals(DBNull.Value))
                    {
                        // The value is parsed from its text in the current culture, so a decimal
                        // 12.50 becomes 12.5.
                        double.TryParse(value.ToString(), out result);
                        bool isZeroNotPrint = false;
                        // zeroNotPrint "1" asks for zeros to be written as empty text, but only
                        // for the number styles listed below.
                        string zeroNotPrint = dc.ExtendedProperties.ContainsKey("zeroNotPrint") ? dc.ExtendedProperties["zeroNotPrint"].ToString() : string.Empty;
                        if (zeroNotPrint == "1")
                        {
                            string styleKey = dc.ExtendedProperties.ContainsKey("style") ? dc.ExtendedProperties["style"].ToString() : string.Empty;
                            // The style key must appear in this comma-separated list of number
                            // styles for zeros to be hidden.
                            string zeroStyles = "qty,amount,price,rate,percent,numberFormattere4,numberFormattereW";
                            // The test is a substring search in the list; e.g. style "amount" with
                            // zeroNotPrint "1" writes empty text for 0.00 and writes 0.5 as a
                            // number.
                            if (!string.IsNullOrWhiteSpace(styleKey) && zeroStyles.IndexOf(styleKey) > -1)
                            {
                                if (result == 0)
                                {
                                    isZeroNotPrint = true;
                                }
                            }
                        }
                        // A hidden zero is written as an empty string, so the cell becomes a text
                        // cell.
                        if (isZeroNotPrint)
                        {
                            cell.SetCellValue("");
                        }
                        else
                        {
                            cell.SetCellValue(result);
                        }
                    }
                    break;
                // Dates are written as text, not Excel date values, so a sheet sorted or filtered
                // by them compares strings.
                case "DateTime":
                    DateTime dtResult = DateTime.MinValue;
                    if (value != null && !value.Equals(DBNull.Value))
                    {
                        // Parsing uses the current culture; values that fail to parse leave the
                        // cell empty.
                        if (DateTime.TryParse(value.ToString(), out dtResult))
                        {
                            // formatterValue, when present, is a .NET DateTime format string; e.g.
                            // "yyyy-MM-dd" writes 2021-03-05.
                            string format = dc.ExtendedProperties.ContainsKey("formatterValue") ? dc.ExtendedProperties["formatterValue"].ToString() : string.Empty;
                            if (string.IsNullOrEmpty(format))
                            {
                                // Without formatterValue the date and 24-hour time are written as
                                // "yyyy-MM-dd HH:mm:ss".
                                cell.SetCellValue(dtResult.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            else
                            {
                                cell.SetCellValue(dtResult.ToString(format));
                            }
                        }
                    }
                    break;
                // Strings and every other type are written as trimmed text.
                default:
                    if (value != null && !value.Equals(DBNull.Value))
                    {
                        cell.SetCellValue(value.ToString().Trim());
                    }
                    break;
            }
        }
    }
}
