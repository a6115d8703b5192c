/*
 * Static helpers shared by the client forms. GetComboTableData holds fixed code-to-name lists,
 * chosen by a table name and a column name. The lookup methods and GetTabelName build on it to
 * turn stored codes into display text. Other methods move a DataTable to and from tab-separated
 * text or an Excel workbook, where the import side fills a table whose columns the caller defines.
 * The rest build item query settings from the current operator's grants, resolve a typed item code
 * (through a choose dialog when several items match) and load a menu entry with its permission
 * flags.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.OleDb;
using System.Collections;
using System.Reflection;

using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client
{
    public static class GPubClass
    {
        /// <summary>
        /// Backing field of IsSingle. When it is true, CheckInput accepts the typed text as the
        /// item number without any database lookup.
        /// </summary>
        private static bool _isSingle;
        /// <summary>
        /// 是否是单店版 true:单店版 false 非单店版
        /// </summary>
        public static bool IsSingle
        {
            get { return GPubClass._isSingle; }
            set { GPubClass._isSingle = value; }
        }

        #region 数据转换

        /// <summary>
        /// 获得下拉框的数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        public static DataTable GetComboTableData(string tableName, string colName)
        {
            // The result always has these two columns, the code column named colName and the text
            // column named colName plus "_name". For an unknown table or column it comes back with
            // no rows, so callers get an empty list rather than null.
            DataTable _dt = new DataTable();
            _dt.Columns.Add(colName);
            _dt.Columns.Add(colName + "_name");

            // A table name picks the group, then independent if blocks pick the column. A column
            // name that is not listed under that table adds nothing.
            switch (tableName)
            {
                case "t_bd_item_info":

                    #region 商品信息

                    if (colName == "status") //状态(0 新品 1 正常 2 淘汰)
                    {
                        _dt.Rows.Add(new object[] { "0", "新品" });
                        _dt.Rows.Add(new object[] { "1", "正常" });
                        _dt.Rows.Add(new object[] { "2", "淘汰" });
                    }

                    if (colName == "combine_sta") //混合类型(0 普通, 1 捆绑商品, 2 制单拆分, 3 制单组合)
                    {
                        _dt.Rows.Add(new object[] { "0", "普通商品" });
                        _dt.Rows.Add(new object[] { "1", "捆绑商品" });
                        _dt.Rows.Add(new object[] { "2", "制单拆分" });
                        _dt.Rows.Add(new object[] { "3", "制单组合" });
                    }

                    if (colName == "code_order") //条码编排方式 (0 款号+花色+尺码 1 款号+尺码+花色 2 款号+尺码)
                    {
                        _dt.Rows.Add(new object[] { "0", "款号+花色+尺码" });
                        _dt.Rows.Add(new object[] { "1", "款号+尺码+花色" });
                        _dt.Rows.Add(new object[] { "2", "款号+尺码" });
                    }

                    if (colName == "season_no") //季节
                    {
                        _dt.Rows.Add(new object[] { "0", "春" });
                        _dt.Rows.Add(new object[] { "1", "夏" });
                        _dt.Rows.Add(new object[] { "2", "秋" });
                        _dt.Rows.Add(new object[] { "3", "冬" });
                    }

                    if (colName == "unit_no") //计量单位
                    {
                        _dt.Rows.Add(new object[] { "0", "件" });
                        _dt.Rows.Add(new object[] { "1", "双" });
                        _dt.Rows.Add(new object[] { "2", "套" });
                        _dt.Rows.Add(new object[] { "3", "条" });
                        _dt.Rows.Add(new object[] { "4", "顶" });
                    }

                    // 配码方案方式   // 0 按比率 1 按金额

                    if (colName == "dpfm_type")
                    {
                        _dt.Rows.Add(new object[] { "0", "按比率" });
                        _dt.Rows.Add(new object[] { "1", "按金额" });

                    }

                    if (colName == "item_stock")//是否参与库存统计
                    {
                        _dt.Rows.Add(new object[] { "0", "是" });
                        _dt.Rows.Add(new object[] { "1", "否" });
                    }

                    #endregion

                    break;
                case "t_bd_supcust_info":

                    #region 往来单位

                    if (colName == "sale_way")//销售方式
                    {
                        _dt.Rows.Add(new object[] { "A", "购销" });
                        _dt.Rows.Add(new object[] { "B", "代销" });
                        _dt.Rows.Add(new object[] { "C", "联营" });
                        _dt.Rows.Add(new object[] { "D", "租赁" });
                    }

                    #endregion

                    break;
                case "t_pm_sheet_master":

                    #region 采购 订货单

                    if (colName == "order_status")
                    {
                        _dt.Rows.Add(new object[] { "0", "未处理" });
                        _dt.Rows.Add(new object[] { "1", "部分处理" });
                        _dt.Rows.Add(new object[] { "2", "已处理" });
                    }

                    #endregion

                    break;
                case "t_im_sheet_master":

                    #region 进销存 计划单

                    if (colName == "order_status")
                    {
                        // The literal text "NULL" and a single space are listed as codes too. The
                        // lookups trim both sides before comparing, so the space row matches an
                        // empty value. For example, GetComboDisplayValue("t_im_sheet_master",
                        // "order_status", "") returns 未处理, and so do "0" and "1".
                        _dt.Rows.Add(new object[] { "NULL", "未处理" });
                        _dt.Rows.Add(new object[] { " ", "未处理" });
                        _dt.Rows.Add(new object[] { "0", "未处理" });
                        _dt.Rows.Add(new object[] { "1", "未处理" });
                        _dt.Rows.Add(new object[] { "2", "已处理" });
                        _dt.Rows.Add(new object[] { "3", "已终止" });
                    }

                    if (colName == "other_appr_flag")
                    {
                        // Codes 2 and 3 are not listed here, so a lookup of either one returns an
                        // empty string.
                        _dt.Rows.Add(new object[] { "NULL", "未处理" });
                        _dt.Rows.Add(new object[] { "0", "未处理" });
                        _dt.Rows.Add(new object[] { "1", "已同意" });
                        _dt.Rows.Add(new object[] { "4", "不同意" });
                    }

                    #endregion

                    break;
                case "t_im_check_init":

                    #region 进销存 库存盘点单
                    if (colName == "oper_range")
                    {
                        _dt.Rows.Add(new object[] { "0", "全场盘点" });
                        _dt.Rows.Add(new object[] { "1", "单品盘点" });
                        _dt.Rows.Add(new object[] { "2", "类别盘点" });
                        _dt.Rows.Add(new object[] { "3", "品牌盘点" });
                    }
                    #endregion

                    break;
                case "t_im_sheet_detail"://进销存明细单
                    #region 
                    if (colName == "db_no")
                    {
                        _dt.Rows.Add(new object[] { "+", "入库" });
                        _dt.Rows.Add(new object[] { "-", "出库" });
                    }
                    // This search variant adds a leading "%" row labelled 全部 in front of the same
                    // in and out codes that db_no offers.
                    if (colName == "db_no_search")
                    {
                        _dt.Rows.Add(new object[] { "%", "全部" });
                        _dt.Rows.Add(new object[] { "+", "入库" });
                        _dt.Rows.Add(new object[] { "-", "出库" });
                    }
                    #endregion
                    break;
                case "t_rm_saleflow":

                    #region 零售 销售流水
                    if (colName == "sell_way")
                    {
                        _dt.Rows.Add(new object[] { "A", "销售" });
                        _dt.Rows.Add(new object[] { "B", "退货" });
                        _dt.Rows.Add(new object[] { "C", "赠送" });
                    }

                    #endregion

                    break;

                case "t_rm_payflow":

                    #region 零售 销售付款流水
                    if (colName == "pay_flag")
                    {
                        _dt.Rows.Add(new object[] { "0", "交易收款" });
                        _dt.Rows.Add(new object[] { "1", "非交易收款" });
                    }

                    #endregion

                    break;
                case "t_rm_vip_type":

                    #region 会员 卡类型信息

                    if (colName == "sale_way") // 折扣方式 0 折扣 1 会员价
                    {
                        _dt.Rows.Add(new object[] { "0", "折扣" });
                        _dt.Rows.Add(new object[] { "1", "会员价" });
                    }

                    if (colName == "ralvibex_flag") // 0 是 1 否
                    {
                        _dt.Rows.Add(new object[] { "0", "是" });
                        _dt.Rows.Add(new object[] { "1", "否" });
                    }

                    // The order here is reversed: 1 means 是 and 0 means 否, unlike ralvibex_flag and
                    // item_stock, where 0 means 是.
                    if (colName == "saving_flag")// 1 是 0 否
                    {
                        _dt.Rows.Add(new object[] { "1", "是" });
                        _dt.Rows.Add(new object[] { "0", "否" });
                    }

                    #endregion

                    break;
                case "t_rm_vip_info":

                    #region 会员 卡档案信息

                    if (colName == "card_status")
                    {
                        _dt.Rows.Add(new object[] { "0", "正常" });
                        _dt.Rows.Add(new object[] { "1", "无效" });
                        _dt.Rows.Add(new object[] { "2", "挂失" });
                        _dt.Rows.Add(new object[] { "3", "作废" });
                        _dt.Rows.Add(new object[] { "4", "黑名单" });
                    }

                    if (colName =="bth_flag")
                    {
                        _dt.Rows.Add(new object[] { "0", "公历" });
                        _dt.Rows.Add(new object[] { "1", "农历" });                        
                    }
                    if (colName == "marriage")
                    {
                        _dt.Rows.Add(new object[] { "0", "未婚" });
                        _dt.Rows.Add(new object[] { "1", "已婚" });                        
                    }
                    if (colName == "salary_level")
                    {
                        _dt.Rows.Add(new object[] { "0", "保密" });
                        _dt.Rows.Add(new object[] { "1", "1000以下" });
                        _dt.Rows.Add(new object[] { "2", "1000-3000" });
                        _dt.Rows.Add(new object[] { "3", "3000-5000"});
                        _dt.Rows.Add(new object[] { "4", "5000-8000" });
                        _dt.Rows.Add(new object[] { "5", "8000-10000" });
                        _dt.Rows.Add(new object[] { "6", "10000-20000" });
                        _dt.Rows.Add(new object[] { "7", "20000以上" });
                    }
                    if (colName == "blood_type")
                    {
                        _dt.Rows.Add(new object[] { "0", "A型" });
                        _dt.Rows.Add(new object[] { "1", "B型" });
                        _dt.Rows.Add(new object[] { "2", "AB型" });
                        _dt.Rows.Add(new object[] { "3", "O型" });
                    }

                    #endregion

                    break;
                case "t_sys_operator":

                    #region 系统 操作员
                    if (colName == "oper_status")
                    {
                        _dt.Rows.Add(new object[] { "0", "无效" });
                        _dt.Rows.Add(new object[] { "1", "正常" });
                        // The "?" code is a placeholder row labelled 其他 in the operator status
                        // list.
                        _dt.Rows.Add(new object[] { "?", "其他" });
                    }


                    #endregion

                    break;
                case "system":

                    #region 系统

                    if (colName == "approve_flag")
                    {
                        _dt.Rows.Add(new object[] { "0", "未审核" });
                        _dt.Rows.Add(new object[] { "1", "已审核" });
                    }
                    if (colName == "pos_dct_max")
                    {
                        // The codes are compared as strings by the lookups, not as numbers. A
                        // stored "1.0" finds 抹掉元以下的金额, while "1" or "1.00" finds nothing and
                        // yields an empty string.
                        _dt.Rows.Add(new object[] { "0", "实款实收(默认)" });
                        _dt.Rows.Add(new object[] { "0.1", "抹掉角以下的金额" });
                        _dt.Rows.Add(new object[] { "1.0", "抹掉元以下的金额" });
                        _dt.Rows.Add(new object[] { "0.05", "角以下的金额四舍五入 " });
                        _dt.Rows.Add(new object[] { "0.5", "元以下的金额四舍五入" });
                    }

                    #endregion

                    break;

                case "t_rm_plan_master":

                    #region 活动 审批

                    if (colName == "approve_flag")
                    {
                        _dt.Rows.Add(new object[] { "0", "未审核" });
                        _dt.Rows.Add(new object[] { "1", "已审核" });
                        // Plan approval has a third state, 2 (已终止), beyond the 0 and 1 that the
                        // general "system" approve_flag list offers.
                        _dt.Rows.Add(new object[] { "2", "已终止" });
                    }

                    break;

                    #endregion

                // This table adds no rows for any column, so callers get the empty two-column
                // table.
                case "t_bd_payment_info":

                    break;

                case "t_bd_supcust_cls":

                    #region 类别化

                    if (colName == "use_way")
                    {
                        _dt.Rows.Add(new object[] { "0", "类别" });
                        _dt.Rows.Add(new object[] { "1", "品牌" });
                    }

                    #endregion

                    break;

                default:
                    break;
            }

            return _dt;
        }

        /// <summary>
        /// 根据卡状态返回其汉字
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        public static string GetCardStatusByFlag(string flag)
        {
            // Card status text is fixed here rather than taken from GetComboTableData. Only "0" to
            // "3" have their own text, and every other value falls to 其他, including "4" and null.
            string RtnValue = "";
            switch (flag)
            {
                case "0":
                    RtnValue = "正常";
                    break;

                case "1":
                    RtnValue = "失效";
                    break;

                case "2":
                    RtnValue = "挂失";
                    break;

                case "3":
                    RtnValue = "作废";
                    break;

                default:
                    RtnValue = "其他";
                    break;
            }

            return RtnValue;
        }

        /// <summary>
        /// 返回编码对应的名称
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="colName"></param>
        /// <param name="colValue"></param>
        /// <returns></returns>
        public static String GetComboDisplayValue(string tableName, string colName, string colValue)
        {
            // The combo table is rebuilt on every call, and its rows are scanned in order until
            // the first code equals colValue after both are trimmed. With no match the result is
            // string.Empty. A null colValue throws when it is trimmed.
            DataTable _dt = GetComboTableData(tableName, colName);
            string displayValue = string.Empty;
            foreach (DataRow dr in _dt.Rows)
            {
                if (dr[0].ToString().Trim() == colValue.Trim())
                {
                    displayValue = dr[1].ToString().Trim();
                    break;
                }
            }
            return displayValue;
        }

        /// <summary>
        /// 传入DataTable实体（节约内存）
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="colValue">字段值</param>
        /// <returns>名称</returns>
        public static String GetComboDisplayValue(DataTable dt, string colValue)
        {
            // Same first-match scan, run on a table the caller already holds, with the code in
            // column 0 and the text in column 1. Building the table once with GetComboTableData
            // and passing it here avoids rebuilding it for each value.
            string displayValue = string.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr[0].ToString().Trim() == colValue.Trim())
                {
                    displayValue = dr[1].ToString().Trim();
                    break;
                }
            }
            return displayValue;
        }

        /// <summary>
        /// 返回编码与名称的对应表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        public static Hashtable GetComboHashTable(string tableName, string colName)
        {
            // Hashtable.Add throws on a key that is already present. Every code in one list must
            // therefore stay distinct after trimming, as " " and "NULL" do in the order_status
            // list, which trim to "" and "NULL".
            Hashtable ht = new Hashtable();
            DataTable _dt = GetComboTableData(tableName, colName);

            foreach (DataRow dr in _dt.Rows)
            {
                ht.Add(dr[0].ToString().Trim(), dr[1].ToString().Trim());
            }
            return ht;
        }

        #region  excel 导出导出

        /// <summary>
        /// 导出第三方文件（通用）
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="fileName"></param>
        public static void DataTableExport(String fileName, DataTable dt)
        {
            // The export always writes tab-separated text through SetTxtData, despite the
            // surrounding Excel region.
            String saveFileName = "";
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.DefaultExt = "txt";
            saveDialog.Filter = "文本文件|*.txt";
            saveDialog.FileName = fileName;
            saveDialog.ShowDialog();
            // The dialog result is not checked. A path the user picks contains a drive colon,
            // while the preset bare name does not, so the colon test is what ends the method when
            // nothing was chosen.
            saveFileName = saveDialog.FileName;
            if (saveFileName.IndexOf(":") < 0) return;

            SetTxtData(dt, saveFileName);

            MsgBox.Show("导出成功!");
        }

        /// <summary>
        /// 按格式导出excel
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="saveFileName"></param>
        public static Boolean SetXlsData(DataTable dt, String saveFileName)
        {
            // Each call starts its own Excel instance through COM interop and closes it in the
            // finally block below.
            Microsoft.Office.Interop.Excel.Application m_objExcel = new Microsoft.Office.Interop.Excel.ApplicationClass();
            if (m_objExcel == null)
            {
                MessageBox.Show("无法创建Excel对象，可能您的机子未安装Excel", AppInfo.AppName);
                return false;
            }

            try
            {
            Microsoft.Office.Interop.Excel.Workbooks m_objBooks = m_objExcel.Workbooks;

            Microsoft.Office.Interop.Excel.Workbook m_objBook = m_objBooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);
            Microsoft.Office.Interop.Excel.Worksheet m_objSheet = (Microsoft.Office.Interop.Excel.Worksheet)m_objBook.Worksheets[1];

            //生成表头
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // Excel cells are 1-based. Row 1 holds the column names, so data row j goes to
                // sheet row j + 2 and column i to i + 1.
                m_objSheet.Cells[1, i + 1] = dt.Columns[i].ColumnName;

            }

            //填充数据
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // String columns get the "@" text number format before the value is written.
                    // Excel then keeps the value as typed, for example a code such as "007" keeps
                    // its leading zeros instead of becoming the number 7.
                    if (dt.Columns[i].DataType == typeof(string))
                    {
                        Microsoft.Office.Interop.Excel._Worksheet temp = m_objSheet;
                        temp.get_Range(temp.Cells[j + 2, i + 1], temp.Cells[j + 2, i + 1]).NumberFormatLocal = "@";
                    }
                    m_objSheet.Cells[j + 2, i + 1] = dt.Rows[j][i].ToString();
                }
                // Processing pending window messages once per row keeps the form responsive while
                // a large table is filled cell by cell.
                System.Windows.Forms.Application.DoEvents();
            }

            m_objSheet.Columns.EntireColumn.AutoFit();

            // With an empty path the workbook is never saved, and it is discarded when Excel
            // quits.
            if (saveFileName != "")
            {
                try
                {
                    m_objBook.Saved = true;
                    // Saved is set first so that Excel does not stop for a save prompt. xlExcel8
                    // writes the Excel 97–2003 .xls format.
                    m_objBook.SaveAs(saveFileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlExcel8, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                }
                catch (Exception e)
                {
                    // A save failure is only shown to the user. The method still goes on to return
                    // true.
                    MessageBox.Show("导出文件时出错,文件可能正被打开！\n" + e.Message, AppInfo.AppName);

                }
            }
            }
            finally
            {
                // Quit runs even if filling the sheet throws. The forced collection that follows
                // lets the runtime wrappers of the COM objects be released.
                m_objExcel.Quit();
                GC.Collect();
            }

            // The result is true after every run that did not throw.
            return true;
        }
        /// <summary>
        /// 按格式导出txt
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="saveFileName"></param>
        public static Boolean SetTxtData(DataTable dt, String saveFileName)
        {
            // The file is first opened with OpenOrCreate so that it exists, because
            // FileMode.Truncate on the next line requires an existing file. Truncate then empties
            // any old content before writing.
            FileStream filestream = new FileStream(saveFileName, FileMode.OpenOrCreate, FileAccess.Write);
            filestream.Close();//创建现有文件
            FileStream outputFileStream = new FileStream(saveFileName, FileMode.Truncate, FileAccess.Write);//清除旧文件
            StreamWriter streamwriter = new StreamWriter(outputFileStream);
            string text_line = string.Empty;//单行备用字段

            //填充数据
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                text_line = string.Empty;
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Every value, including the last one, is followed by a tab, and no header
                    // line is written. A row ("A01", 5) becomes "A01\t5\t".
                    text_line += dt.Rows[j][i].ToString() + "\t";

                }

                // Because each value adds a tab, the line is only empty when the table has no
                // columns. In that case no lines are written at all.
                if (!string.IsNullOrEmpty(text_line))
                {
                    streamwriter.WriteLine(text_line);  //写入区分

                }
            }

            streamwriter.Flush();//刷新缓冲区
            streamwriter.Close();//关闭Streanwriter
            outputFileStream.Close();//关闭FileStream
            return true;
        }

        #endregion

        /// <summary>
        /// 导入文本文件
        /// </summary> 
        public static DataTable DataTableImport(DataTable importDt)
        {
            // The caller supplies a table whose columns give the expected field order and types.
            // Cancelling the dialog returns null, and otherwise the same table instance comes back
            // with the read rows appended.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "文本文件|*.txt";
            fileDialog.FilterIndex = 0;
            fileDialog.RestoreDirectory = true;
            fileDialog.Title = "请选择要导入的文件";

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                return GetTextData(importDt, fileDialog.FileName);
            }

            return null;
        }

        /// <summary>
        /// 读取文本文件数据
        /// </summary>
        /// <param name="importDt"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static DataTable GetTextData(DataTable importDt, String fileName)
        {
            // Rows are appended to importDt, and rows it already held are kept.
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            StreamReader stream = new StreamReader(fileStream);
            string task;//读取一行

            try
            {
            while ((task = stream.ReadLine()) != null)
            {
                object[] colStrs = task.Split('\t');//将一行分成多列
                // A line with fewer fields than the table has columns is skipped, and extra fields
                // are ignored. A line written by SetTxtData for n columns splits into n + 1
                // fields, the last one empty after the trailing tab, so it reads back.
                if (importDt.Columns.Count <= colStrs.Length)
                {
                    object[] objs = new object[importDt.Columns.Count];
                    for (int i = 0; i < importDt.Columns.Count; i++)
                    {
                        //根据导入数据格式进行类型的转换，转换不成功则为相应类型的默认值
                        if (importDt.Columns[i].DataType == typeof(DateTime))
                        {
                            // Only the date field is trimmed before conversion. The numeric fields
                            // go to their converters untrimmed.
                            objs[i] = colStrs[i].ToString().Trim().TryDateTime();
                        }
                        else if (importDt.Columns[i].DataType == typeof(decimal))
                        {
                            objs[i] = colStrs[i].TryDec();
                        }
                        else if (importDt.Columns[i].DataType == typeof(int))
                        {
                            objs[i] = colStrs[i].TryInt();
                        }
                        else if (importDt.Columns[i].DataType == typeof(short))
                        {
                            objs[i] = colStrs[i].TryShort();
                        }
                        else if (importDt.Columns[i].DataType == typeof(long))
                        {
                            objs[i] = colStrs[i].TryLong();
                        }
                        else
                        {
                            // Fields of any other column type are passed as the raw string, and
                            // DataRowCollection.Add converts them to the column type when the row
                            // is added.
                            objs[i] = colStrs[i];
                        }
                    }
                    importDt.Rows.Add(objs);
                }
            }
            }
            finally
            {
                stream.Close();
                fileStream.Close();
            }
            return importDt;
        }

        /// <summary>
        /// 读取excel文件数据
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static DataTable GetXlsData(String filepath)
        {
            // The Jet 4.0 provider reads .xls workbooks. HDR=YES takes the first sheet row as
            // column names, and IMEX=1 reads columns with mixed content as text.
            String connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filepath + ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1;\"";
            OleDbConnection myConn = new OleDbConnection(connString);

            //使用Excel做为数据源时，不能直接指定表名，可以访问第一个表
            String strCom = "SELECT * FROM [Sheet1$]";
            myConn.Open();
            OleDbDataAdapter myCommand = new OleDbDataAdapter(strCom, myConn);
            DataSet myDataSet = new DataSet();
            try
            {
                // Only the sheet named Sheet1 is read, and a workbook without it fails here. The
                // connection is closed even on failure.
                myCommand.Fill(myDataSet, "[Sheet1$]");
            }
            finally
            {
                myConn.Close();
            }
            return myDataSet.Tables[0];
        }

        #endregion

        #region 模块功能相关

        /// <summary> 
        /// 商品选择条件
        /// </summary>
        /// <returns></returns>
        public static t_bd_item_info_select GetItemWhereModel()
        {
            // Default settings for a full item query with no filter and no row limit. They carry
            // the current operator's data grants from GOper, so item lists can be limited by brand
            // and class.
            t_bd_item_info_select itemWhere = new t_bd_item_info_select();
            itemWhere.SelectType = ItemSelectType.Full; //查询类型
            itemWhere.StrSelect = string.Empty; //输出字段
            itemWhere.IsSelectWhere = false; //是否需要查询条件
            itemWhere.StrWhere = string.Empty; //sql查询条件
            itemWhere.IsSelectTop = false; //是否查询前N条
            itemWhere.DataGrantType = GOper.DataGrantType;//操作员的数据权限  是否根据大类进行控制
            itemWhere.ItemBrandDataGrant = GOper.ItemBrandDataGrant;
            itemWhere.ItemClsDataGrant = GOper.ItemClsDataGrant;
            return itemWhere;
        }

        /// <summary>
        /// 模糊查询检查商品
        /// </summary>
        /// <param name="input_data"></param>
        /// <param name="item_no"></param>
        /// <returns></returns>
        public static Boolean CheckInput(String input_data, string trans_no, out String item_no)
        {
            //单店版直接为商品
            if (IsSingle)
            {
                // In the single-store edition the text is taken as the item number as it stands.
                item_no = input_data;
                return true;
            }

            item_no = "";
            BDItemInfoBll bll = new BDItemInfoBll();

            // The count of items matching the input comes back, and for a single match the out
            // parameter already holds that item's number.
            int rtn_num = bll.GetItemNumByLike(input_data, trans_no, out item_no);
            if (rtn_num <= 0)
            {
                MessageBox.Show("商品[" + input_data + "]，不存在，请重新输入！", AppInfo.AppName);
                item_no = "";
                return false;
            }
            else if (rtn_num > GVar.MaxQueryNum)
            {
                MessageBox.Show("匹配的商品记录数大于[" + GVar.MaxQueryNum.ToString() + "]条，请输入更多内容以减少匹配范围。", AppInfo.AppName);
                item_no = "";
                return false;
            }
            else if (rtn_num == 1)
            {
                //包含当前店的商品只有一条
                return true;
            }

            //多于一个 弹出商品选择提示界面
            FormCommon.FrmItemChoose frm_itemchoose = new FormCommon.FrmItemChoose(input_data, trans_no);
            frm_itemchoose.ShowDialog();
            item_no = frm_itemchoose.Item_No;
            if (string.IsNullOrEmpty(item_no))
            {
                item_no = "";
                return false;
            }

            return true;
        }

        /// <summary>
        /// 根据用户取得item_no
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public static string GetItemNo(string itemNo)
        {
            // Each call creates a new business object and passes the value straight to its
            // GetItemNo.
            BDItemInfoBll bll = new BDItemInfoBll();
            return bll.GetItemNo(itemNo);
        }

        /// <summary>
        /// 获取功能的相关配置信息
        /// </summary>
        /// <param name="strFormName">组合名称(*.menu)</param>
        /// <returns></returns>
        public static FuncMode GetFuncMode(string strFormName)
        {
            // When no menu row matches, the new FuncMode comes back without any field being set.
            FuncMode fm = new FuncMode();

            SYSMenuBll bll = new SYSMenuBll();
            ListParams lpars = new ListParams();
            lpars.Add("net_flag", ComparOperators.Equal, ParamDataType.String, "1");
            lpars.Add("net_menu_code", ComparOperators.Equal, ParamDataType.String, strFormName);
            // The menu is looked up by its net_menu_code, and only rows with net_flag "1" are
            // considered. When several rows match, the first one is used.
            DataTable dt = bll.Select(lpars);
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                fm.FuncName = dr["menu_name"].ToString();
                fm.FuncId = dr["menu_id"].ToString();
                fm.FuncType = "";
                fm.FuncFrm = dr["net_menu_code"].ToString();
                fm.OpenType = dr["open_type"].ToString();
                fm.FuncParam = dr["net_open_parameter"].ToString();
                fm.SuperFunc = dr["net_parent_mode"].ToString(); //上一级菜单

                // The grant string holds one flag per right at a fixed position, where "1" means
                // granted. Positions 0 to 7 are open, edit, delete, print, setting, approve,
                // change price and Excel. "11010001" grants open, edit, print and Excel. A string
                // shorter than eight characters makes Substring throw.
                string strFuncGrant = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, fm.FuncId);
                fm.GrantOpen = strFuncGrant.Substring(0, 1) == "1";
                fm.GrantEdit = strFuncGrant.Substring(1, 1) == "1";
                fm.GrantDelete = strFuncGrant.Substring(2, 1) == "1";
                fm.GrantPrint = strFuncGrant.Substring(3, 1) == "1";
                fm.GrantSetting = strFuncGrant.Substring(4, 1) == "1";
                fm.GrantApprove = strFuncGrant.Substring(5, 1) == "1";
                fm.GrantChangePrice = strFuncGrant.Substring(6, 1) == "1";
                fm.GrantExcel = strFuncGrant.Substring(7, 1) == "1";
            }
            return fm;
        }

        /// <summary>
        /// 根据字段名获取数据来源
        /// </summary>
        /// <param name="colName"></param>
        /// <returns></returns>
        public static string GetTabelName(string colName)
        {
            // Maps a column name to the table key that GetComboTableData expects, so that a code
            // list can be found from the column alone. The name is trimmed first, and an unknown
            // name returns "", which GetComboTableData answers with an empty table.
            switch (colName.Trim())
            {
                case "item_stock":
                case "combine_sta":
                case "dpfm_type":
                    return "t_bd_item_info";
                case "card_status":
                    return "t_rm_vip_info";
                default:
                    return "";
            }
        }

        #endregion
    }
}
