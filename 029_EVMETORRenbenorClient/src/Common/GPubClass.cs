/*
 * Turns coded column values into display text and back, moves DataTable contents to and from
 * files, and runs a few item and menu lookups for the WinForms client. GetComboTableData is the
 * single source of the code-to-text lists: GetComboDisplayValue and GetComboHashTable rebuild a
 * list from it on every call, and GetTabelName supplies its table key for some column names.
 * Exports write tab-separated text or drive Excel through COM, and imports parse tab-separated
 * text into a caller-supplied template table or read a workbook through Jet OLE DB. The static
 * IsSingle flag is shared process-wide state that makes CheckInput skip all database checks while
 * it is set.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using Microsoft.Office.Interop.Excel;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using Application = System.Windows.Forms.Application;
using DataTable = System.Data.DataTable;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// 程序共用的方法、函数、变量
    /// </summary>
    public static class GPubClass
    {
        /// <summary>
        /// 是否单品查找：单品条码、单品助记码、单品名称查找
        /// </summary>
        private static bool _isSingle = false;

        /// <summary>
        /// Static, so one value is shared by every caller in the process; while it is true,
        /// CheckInput accepts whatever the user typed as the item code without querying the
        /// database.
        /// </summary>
        public static bool IsSingle
        {
            set{ _isSingle=value;}
            get { return _isSingle; }
        }

        #region Combo显示绑定表数据源

        /// <summary>
        /// 获取Combo显示绑定表数据源
        /// </summary>
        /// <param name="tableName" >表名</param>
        /// <param name="colName">控件名</param>
        /// <returns>返回表对象数据集</returns>
        public static DataTable GetComboTableData(string tableName, string colName)
        {
            // Every result has exactly these two columns, code first and display text second, and
            // both are typeless and so hold strings. An unknown table key or column name leaves
            // the table empty but still shaped, so callers can always bind it.
            DataTable dt = new DataTable();
            dt.Columns.Add(colName);
            dt.Columns.Add(colName + "_name");

            // Each case tests several column names with separate ifs; because the names within a
            // case differ, at most one block adds rows. The same column name can carry different
            // codes under different keys, so the table key decides which list is returned.
            switch (tableName)
            {
                #region 商品资料 t_bd_item_info
                // Example: ("t_bd_item_info", "status") returns three rows with the codes "0", "1"
                // and "2", and "unit_no" under the same key returns five rows with the codes "0"
                // to "4".
                case "t_bd_item_info":
                    //商品状态
                    if (colName == "status")
                    {
                        dt.Rows.Add(new object[] {"0", "新品"});
                        dt.Rows.Add(new object[] {"1", "正常"});
                        dt.Rows.Add(new object[] {"2", "淘汰"});
                    }

                    //组合商品状态
                    if (colName == "combine_sta")
                    {
                        dt.Rows.Add(new object[] {"0", "普通商品"});
                        dt.Rows.Add(new object[] {"1", "捆绑商品"});
                        dt.Rows.Add(new object[] {"2", "制单拆分"});
                        dt.Rows.Add(new object[] {"3", "制单组合"});                        
                    }

                    //商品码排序方式
                    if (colName == "code_order")
                    {
                        dt.Rows.Add(new object[] {"0", "款号+花色+尺码"});
                        dt.Rows.Add(new object[] {"1", "款号+尺码+花色"});
                        dt.Rows.Add(new object[] {"2", "款号+尺码"});

                    }

                    //服装性质
                    if (colName == "season_no")
                    {
                        dt.Rows.Add(new object[] {"0", "春"});
                        dt.Rows.Add(new object[] {"1", "夏"});
                        dt.Rows.Add(new object[] {"2", "秋"});
                        dt.Rows.Add(new object[] {"3", "冬"});
                    }

                    //计量单位
                    if (colName == "unit_no")
                    {
                        dt.Rows.Add(new object[] {"0", "件"});
                        dt.Rows.Add(new object[] {"1", "双"});
                        dt.Rows.Add(new object[] {"2", "套"});
                        dt.Rows.Add(new object[] {"3", "条"});
                        dt.Rows.Add(new object[] {"4", "顶"});
                    }

                    //多品多系方案类型
                    if (colName == "dpfm_type")
                    {
                        dt.Rows.Add(new object[] {"0", "按比率"});
                        dt.Rows.Add(new object[] {"1", "按金额"});
                    }

                    //是否管理库存
                    if (colName == "item_stock")
                    {
                        dt.Rows.Add(new object[] {"0", "是"});
                        dt.Rows.Add(new object[] {"1", "否"});
                    }

                    break;
                #endregion

                #region 往来单位 t_bd_supcust_info
                // The codes here are letters, not digits, and sale_way under t_rm_vip_type below
                // uses a separate list of digit codes, so a lookup must pass the right table key.
                case "t_bd_supcust_info":
                    if (colName == "sale_way")
                    {
                        dt.Rows.Add(new object[] {"A", "购销"});
                        dt.Rows.Add(new object[] {"B", "代销"});
                        dt.Rows.Add(new object[] {"C", "联营"});
                        dt.Rows.Add(new object[] {"D", "租赁"});
                    }
                    break;
                #endregion

                #region 采购订单 t_pm_sheet_master
                case "t_pm_sheet_master":
                    //订单状态
                    if (colName == "order_status")
                    {
                        dt.Rows.Add(new object[] {"0", "未处理"});
                        dt.Rows.Add(new object[] {"1", "部分处理"});
                        dt.Rows.Add(new object[] {"2", "已处理"});
                        dt.Rows.Add(new object[] {"5", "已终止"});
                    }
                    break;
                #endregion

                #region 采购入库t_im_sheet_master
                case "t_im_sheet_master":
                    //订单状态
                    if (colName == "order_status")
                    {
                        // The literal text "NULL" and a single space are codes of their own here.
                        // GetComboDisplayValue trims both sides, so the space code matches an
                        // empty or blank stored value; several codes share one display text, so
                        // looking up a code from its text is not unique.
                        dt.Rows.Add(new object[] {"NULL", "未处理"});
                        dt.Rows.Add(new object[] {" ", "未处理"});
                        dt.Rows.Add(new object[] {"0", "未处理"});
                        dt.Rows.Add(new object[] {"1", "未处理"});
                        dt.Rows.Add(new object[] {"2", "已处理"});
                        dt.Rows.Add(new object[] {"3", "已终止"});
                    }

                    //其他审核标志
                    if (colName == "other_appr_flag")
                    {
                        dt.Rows.Add(new object[] {"NULL", "未处理"});
                        dt.Rows.Add(new object[] {"0", "未处理"});
                        dt.Rows.Add(new object[] {"1", "已同意"});
                        dt.Rows.Add(new object[] {"4", "不同意"});
                    }
                    break;
                #endregion

                #region 采购订单到货t_pm_sheet_master_dy
                // This list differs from the t_im_sheet_master one above: it uses "5" instead of
                // "3" for the last status and adds "6".
                case "t_pm_sheet_master_dy":
                    //订单状态
                    if (colName == "order_status")
                    {
                        dt.Rows.Add(new object[] {"NULL", "未处理"});
                        dt.Rows.Add(new object[] {" ", "未处理"});
                        dt.Rows.Add(new object[] {"0", "未处理"});
                        dt.Rows.Add(new object[] {"1", "未处理"});
                        dt.Rows.Add(new object[] {"2", "已处理"});
                        dt.Rows.Add(new object[] {"5", "已终止"});
                        dt.Rows.Add(new object[] {"6", "正在处理"});
                    }

                    //其他审核标志
                    if (colName == "other_appr_flag")
                    {
                        dt.Rows.Add(new object[] {"NULL", "未处理"});
                        dt.Rows.Add(new object[] {"0", "未处理"});
                        dt.Rows.Add(new object[] {"1", "已同意"});
                        dt.Rows.Add(new object[] {"4", "不同意"});
                    }

                    break;
                #endregion

                #region 盘点单初始化 t_im_check_init
                case "t_im_check_init":
                    //盘点范围
                    if (colName == "oper_range")
                    {
                        dt.Rows.Add(new object[] {"0", "全场盘点"});
                        dt.Rows.Add(new object[] {"1", "单品盘点"});
                        dt.Rows.Add(new object[] {"2", "类别盘点"});
                        dt.Rows.Add(new object[] {"3", "品牌盘点"});
                    }
                    break;
                #endregion

                #region 出入库明细 t_im_sheet_detail
                case "t_im_sheet_detail":
                    //出入库标志
                    if (colName == "db_no")
                    {
                        dt.Rows.Add(new object[] {"+", "入库"});
                        dt.Rows.Add(new object[] {"-", "出库"});
                    }

                    //出入库查询
                    if (colName == "db_no_search")
                    {
                        // The search variant is the db_no list with an extra "%" code in front, so
                        // a combo bound to it offers one more choice than one bound to db_no.
                        dt.Rows.Add(new object[] {"%", "全部"});
                        dt.Rows.Add(new object[] {"+", "入库"});
                        dt.Rows.Add(new object[] {"-", "出库"});
                    }
                    break;
                #endregion

                #region 销售流水帐 t_rm_saleflow
                case "t_rm_saleflow":
                    //销售流水帐销售方式
                    if (colName == "sell_way")
                    {
                        dt.Rows.Add(new object[] { "A", "销售" });
                        dt.Rows.Add(new object[] { "B", "退货" });
                        dt.Rows.Add(new object[] { "C", "赠送" });
                    }
                    break;
                #endregion

                #region 收银流水帐 t_rm_payflow
                case "t_rm_payflow":
                    if (colName == "pay_flag")
                    {
                        dt.Rows.Add(new object[] { "0", "交易收款" });
                        dt.Rows.Add(new object[] { "1", "非交易收款" });
                    }
                    break;
                #endregion

                #region 会员类型 t_rm_vip_type
                case "t_rm_vip_type":
                    // The same column name as under t_bd_supcust_info, but with digit codes "0"
                    // and "1"; which list is returned depends only on tableName.
                    if (colName == "sale_way")
                    {
                        dt.Rows.Add(new object[] { "0", "折扣" });
                        dt.Rows.Add(new object[] { "1", "会员价" });
                    }

                    if (colName == "ralvibex_flag")
                    {
                        dt.Rows.Add(new object[] { "0", "是" });
                        dt.Rows.Add(new object[] { "1", "否" });
                    }

                    if (colName == "saving_flag")
                    {
                        // The codes here are inverted compared with ralvibex_flag just above: 1 is 是
                        // and 0 is 否.
                        dt.Rows.Add(new object[] { "1", "是" });
                        dt.Rows.Add(new object[] { "0", "否" });
                    }

                    break;
                #endregion

                #region 会员信息 t_rm_vip_info
                case "t_rm_vip_info":
                    // GetCardStatusByFlag below holds its own switch for these same codes, and its
                    // text for "1" differs from the text here; editing one list does not change
                    // the other.
                    if (colName == "card_status")
                    {
                        dt.Rows.Add(new object[] { "0", "正常" });
                        dt.Rows.Add(new object[] { "1", "无效" });
                        dt.Rows.Add(new object[] { "2", "挂失" });
                        dt.Rows.Add(new object[] { "3", "作废" });
                        dt.Rows.Add(new object[] { "4", "黑名单" });
                    }

                    if (colName == "bth_flag")
                    {
                        dt.Rows.Add(new object[] { "0", "公历" });
                        dt.Rows.Add(new object[] { "1", "农历" });
                    }

                    if (colName == "marriage")
                    {
                        dt.Rows.Add(new object[] { "0", "未婚" });
                        dt.Rows.Add(new object[] { "1", "已婚" });
                    }

                    // Codes run from "0" to "7"; the display text carries the salary ranges, and
                    // the codes are only their order.
                    if (colName == "salary_level")
                    {
                        dt.Rows.Add(new object[] { "0", "保密" });
                        dt.Rows.Add(new object[] { "1", "1000以下" });
                        dt.Rows.Add(new object[] { "2", "1000-3000" });
                        dt.Rows.Add(new object[] { "3", "3000-5000" });
                        dt.Rows.Add(new object[] { "4", "5000-8000" });
                        dt.Rows.Add(new object[] { "5", "8000-10000" });
                        dt.Rows.Add(new object[] { "6", "10000-20000" });
                        dt.Rows.Add(new object[] { "7", "20000以上" });
                        
                    }

                    if (colName == "blood_type")
                    {
                        dt.Rows.Add(new object[] { "0", "A型" });
                        dt.Rows.Add(new object[] { "1", "B型" });
                        dt.Rows.Add(new object[] { "2", "AB型" });
                        dt.Rows.Add(new object[] { "3", "O型" });
                    }
                    break;
                #endregion

                #region 操作员 t_sys_operator
                case "t_sys_operator":
                    if (colName == "oper_status")
                    {
                        dt.Rows.Add(new object[] { "0", "无效" });
                        dt.Rows.Add(new object[] { "1", "正常" });
                        // "?" is a literal code, matched as plain text by the display lookups, not
                        // as a pattern.
                        dt.Rows.Add(new object[] { "?", "其他" });
                    }
                    break;
                #endregion

                #region 系统参数
                // This key matches but adds no rows for any column, so it always yields the empty
                // two-column table.
                case "system":

                    break;
                #endregion

                #region 收付款方式

                case "t_bd_payment_info":
                    if (colName == "approve_flag")
                    {
                        dt.Rows.Add(new object[] { "0", "未审核" });
                        dt.Rows.Add(new object[] { "1", "已审核" });
                        dt.Rows.Add(new object[] { "2", "已终止" });
                    }

                    if (colName == "pos_dct_max")
                    {
                        // These codes are decimal amounts kept as strings and are compared as text
                        // after trimming. A stored "1" does not match "1.0", and "0.10" does not
                        // match "0.1", so values must be written exactly as listed here.
                        dt.Rows.Add(new object[] { "0", "实款实收(默认)" });
                        dt.Rows.Add(new object[] { "0.1", "抹掉角以下的金额" });
                        dt.Rows.Add(new object[] { "1.0", "抹掉元以下的金额" });
                        dt.Rows.Add(new object[] { "0.05", "角以下的金额四舍五入 " });
                        dt.Rows.Add(new object[] { "0.5", "元以下的金额四舍五入" });
                    }
                    break;
                #endregion
                #region 往来分类
                case "t_bd_supcust_cls":
                    if (colName == "use_way")
                    {
                        dt.Rows.Add(new object[] { "0", "类别" });
                        dt.Rows.Add(new object[] { "1", "品牌" });
                    }
                    break;
                #endregion
                #region 配送单
                // Keys need not be database table names; GetTabelName returns this key for the
                // del_* column names.
                case "about_sh":
                    if (colName == "del_time")
                    {
                        dt.Rows.Add(new object[] { "m", "早" });
                        dt.Rows.Add(new object[] { "a", "中" });
                        dt.Rows.Add(new object[] { "n", "晚" });
                    }
                    if (colName == "del_subno_flag")
                    {
                        dt.Rows.Add(new object[] { "0", "否" });
                        dt.Rows.Add(new object[] { "1", "是" });
                    }
                    if (colName == "delivery_flag")
                    {
                        dt.Rows.Add(new object[] {"1", "待上户"});
                        dt.Rows.Add(new object[] {"2", "已上户"});
                        dt.Rows.Add(new object[] {"3", "已退空瓶"});
                        dt.Rows.Add(new object[] {"4", "取消"});
                        dt.Rows.Add(new object[] {"5", "暂停"});
                    }
                    if (colName == "del_flag")
                    {
                        dt.Rows.Add(new object[] { "1", "按星期配送" });
                        dt.Rows.Add(new object[] { "2", "按单双日配送" });
                    }
                    if (colName == "del_day_one")
                    {
                        dt.Rows.Add(new object[] { "1", "单日" });
                        dt.Rows.Add(new object[] { "2", "双日" });
                    }
                    if (colName == "order_status")
                    {
                        // Under this key order_status has only the codes "0" and "2", unlike the
                        // longer order_status lists of the sheet tables.
                        dt.Rows.Add(new object[] { "0", "正常" });
                        dt.Rows.Add(new object[] { "2", "终止" });
                    }
                    break;
                #endregion
            }

            return dt;
        }
        /// <summary>
        /// Works without any table data. A null flag or any code outside "0" to "4" falls to the
        /// default branch and returns the fallback text, so the result is never empty.
        /// </summary>
        public static string GetCardStatusByFlag(string flag)
        {
            string status = "";
            switch (flag)
            {
                case "0":
                    status = "正常";
                    break;
                case "1":
                    status = "失效";
                    break;
                case "2":
                    status = "挂失";
                    break;
                case "3":
                    status = "作废";
                    break;
                case "4":
                    status = "黑名单";
                    break;
                default:
                    status = "其他";
                    break;
            }
            return status;
        }
        /// <summary>
        /// 根据表名和列名获取绑定的显示值
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="colName">控件名</param>
        /// <param name="colValue">绑定数据库字段值</param>
        /// <returns>返回绑定控件的显示值</returns>
        public static string GetComboDisplayValue(string tableName, string colName, string colValue)
        {
            // A new table is built on every call, then the rows are scanned in order and the first
            // match wins. Example: ("t_rm_vip_info", "card_status", " 2 ") trims to "2", matches
            // the third row and returns its text. No match returns string.Empty, and a null
            // colValue throws at Trim.
            DataTable dt = GetComboTableData(tableName,colName);
            string strDisplay = string.Empty;
            foreach (DataRow r in dt.Rows)
            {
                if (r[0].ToString().Trim() == colValue.Trim())
                {
                    strDisplay = r[1].ToString().Trim();
                    break;
                }
            }
            return strDisplay;

        }

        /// <summary>
        /// 根据表数据源和绑定的列数据来获取需要转换的显示值
        /// </summary>
        /// <param name="dt">表数据</param>
        /// <param name="colValue">绑定值</param>
        /// <returns>返回转换后的显示值</returns>
        public static string GetComboDisplayValue(DataTable dt, string colValue)
        {
            string strDisplay = string.Empty;
            foreach (DataRow r in dt.Rows)
            {
                if (r[0].ToString().Trim() == colValue.Trim())
                {
                    strDisplay = r[1].ToString().Trim();
                    break;
                }
            }
            return strDisplay;
        }
        #endregion

        #region 获取绑定显示的Combox的HashTable值

        /// <summary>
        /// 获取绑定表的HashTable集合
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="colName">控件名</param>
        /// <returns>返回HashTable类型的</returns>
        public static System.Collections.Hashtable GetComboHashTable(string tableName, string colName)
        {
            // Keys and values are the trimmed code and display text, so lookups must use trimmed
            // codes; " " from the sheet lists becomes the key "".
            System.Collections.Hashtable hash = new System.Collections.Hashtable();

            DataTable dt = GetComboTableData(tableName, colName);

            foreach (DataRow r in dt.Rows)
            {
                // Hashtable.Add throws ArgumentException on a duplicate key, so the codes in each
                // list must stay distinct after trimming. For example, adding a second code that
                // trims to "0" would make this method throw for that list.
                hash.Add(r[0].ToString().Trim(), r[1].ToString().Trim());
            }

            return hash;
        }

        #endregion

        #region 导出数据到Excell 文本格式
        /// <summary>
        /// 根据参数导出相应的表数据
        /// </summary>
        /// <param name="fileName">默认导出的文件名</param>
        /// <param name="dt">datatable 表格数据</param>
        public static void DataTableExport(string fileName, DataTable dt)
        {
            // Lets the user pick a target with a save dialog, then writes the rows as
            // tab-separated text through SetTxtData.
            string strFilePath = "";

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "txt";
            saveFileDialog.Filter = "文本文件|*.txt";
            saveFileDialog.FileName = fileName;
            // The dialog result is not read. The chosen path is accepted only if it contains a
            // colon, as a drive-qualified path like "C:\out.txt" does; a bare default name such as
            // "items" has none, so the method returns without writing or showing a message.
            saveFileDialog.ShowDialog();

            strFilePath = saveFileDialog.FileName;

            if (strFilePath.IndexOf(":") < 0)
            { 
                return;
            }
            SetTxtData(dt, strFilePath);
            MsgBox.Show("导出成功!");
        }


        /// <summary>
        /// 导出成Excell 格式
        /// </summary>
        /// <param name="dt">表格数据</param>
        /// <param name="saveFileName">保存文件名</param>
        /// <returns></returns>
        public static bool SetXlsData(DataTable dt, string saveFileName)
        {
            //创建Excel对象
            Microsoft.Office.Interop.Excel.Application xApp = new ApplicationClass();
            // Row 1 receives the column names and data row r goes to sheet row r + 2, because
            // Excel cells are 1-based. Example: dt.Rows[0][0] lands in cell [2,1].
            if (xApp == null)
            {
                MessageBox.Show("无法创建Excel对象，可能您的机子未安装Excel", AppInfo.AppName);
                return false;
            }

            try
            {
            Workbooks wbs = xApp.Workbooks;
            // The xlWBATWorksheet template creates a workbook with one worksheet, which the next
            // line takes as sheet 1.
            Workbook wb = wbs.Add(XlWBATemplate.xlWBATWorksheet);

            Microsoft.Office.Interop.Excel.Worksheet ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.Worksheets[1]; //取得sheet1

            //写入标题
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                ws.Cells[1, i + 1] = dt.Columns[i].ColumnName;
            }

            //写入数值
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    //如果数据列为条码等数值型数据,则把单元格转成文本类型(***非常重要***)

                    if (dt.Columns[i].DataType == typeof (string))
                    {
                        // The text format is set on the single cell before its value is written,
                        // so Excel stores the string as text instead of converting it. Columns of
                        // other types get no format, and Excel may parse their values as numbers
                        // or dates.
                        Range r1 = ws.get_Range(ws.Cells[r + 2, i + 1], ws.Cells[r + 2, i + 1]);
                        r1.NumberFormatLocal = "@";
                    }

                    // Every value, whatever its column type, is written as its ToString text;
                    // DBNull becomes an empty cell.
                    ws.Cells[r + 2, i + 1] = dt.Rows[r][i].ToString();
                }
                // Pumps the message loop once per row so the window keeps repainting during long
                // exports.
                Application.DoEvents();
            }

            // Column widths are fitted once, after all rows are written, so the fit covers the
            // widest value in each column.
            ws.Columns.EntireColumn.AutoFit(); //列宽自适应

            //保存工作簿
            // Marking the workbook as saved before SaveAs keeps Quit from showing a save
            // prompt. This matters when saveFileName is empty or SaveAs fails.
            wb.Saved = true;
            // An empty saveFileName skips the save, and the workbook is discarded when Excel
            // quits.
            if (saveFileName != "")
            {
                try
                {
                    // xlExcel8 writes the Excel 97-2003 .xls format, whatever extension
                    // saveFileName has. A failure is caught here and reported to the user, so it
                    // does not reach the caller.
                    wb.SaveAs(saveFileName, XlFileFormat.xlExcel8, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, XlSaveAsAccessMode.xlNoChange, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导出文件时出错,文件可能正被打开！\n" + ex.Message, AppInfo.AppName);
                }
            }

            }
            finally
            {
                // Quit plus a forced collection releases the Excel process, also when the export
                // throws. This method returns true even when SaveAs failed and the error was only
                // shown in a message box.
                xApp.Quit();
                GC.Collect();
            }

            return true;
        }

        /// <summary>
        /// 输出成TxT文本格式
        /// </summary>
        /// <param name="dt">httable 表格数据</param>
        /// <param name="saveFileName">保存文件名</param>
        /// <returns></returns>
        public static bool SetTxtData(DataTable dt, string saveFileName)
        {
            // The first open only makes sure the file exists, because FileMode.Truncate on the
            // second open throws if it does not. Truncate then empties an existing file, so
            // shorter output leaves no old bytes behind.
            FileStream fs = new FileStream(saveFileName, FileMode.OpenOrCreate, FileAccess.Write);
            fs.Close();
            fs = new FileStream(saveFileName, FileMode.Truncate, FileAccess.Write);
            StreamWriter m_streamWriter = new StreamWriter(fs);

            // Unlike SetXlsData, no header line is written, so the file holds data rows only.
            string strInfo = string.Empty;
            //写入数值
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                strInfo = string.Empty;
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Each field is followed by a tab, including the last one. Example: a row
                    // ("A", 1) is written as "A\t1\t", which splits into three fields on import.
                    // DBNull becomes an empty field.
                    strInfo += dt.Rows[r][i].ToString()+"\t";
                }

                // strInfo is empty only when the table has no columns, so in practice every row is
                // written.
                if (!string.IsNullOrEmpty(strInfo))
                {
                    m_streamWriter.WriteLine(strInfo);
                }
                
            }

            m_streamWriter.Flush();
            m_streamWriter.Close();
            fs.Close();
            return true;
        }
        #endregion

        #region 从文本中导入数据
        /// <summary>
        /// 导入文本文件数据到dt中
        /// </summary>
        /// <param name="importDt">模板数据</param>
        /// <returns>原始数据集</returns>
        public static DataTable DataTableImport(DataTable importDt)
        {
            // Returns null when the dialog is cancelled; otherwise it returns the same template
            // table with the file's rows added to it.
            OpenFileDialog op = new OpenFileDialog();

            op.Filter = "文本文件|*.txt";
            op.FilterIndex = 0;
            op.RestoreDirectory = true;
            op.Title = "请选择要导入的文件";

            if (op.ShowDialog() != DialogResult.OK)
            {
                return null;
            }

            return GetTextData(importDt, op.FileName);
        }

        /// <summary>
        /// 获取文本数据
        /// </summary>
        /// <param name="importDt">模板数据</param>
        /// <param name="fileName">文件名</param>
        /// <returns>返回原始数据集</returns>
        public static DataTable GetTextData(DataTable importDt, string fileName)
        {
            // The text is read with the StreamReader default encoding and the file is opened
            // read-only; the finally block closes both reader and stream even if a conversion or
            // Rows.Add throws.
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(fs);
            string strInfo = string.Empty;

            try
            {
            while ((strInfo = reader.ReadLine()) != null)
            {
                // Fields map to template columns by position. A line with fewer fields than the
                // template has columns is skipped without notice, and extra fields are ignored.
                // Example: with 3 columns, "A\t2\t" splits into ["A", "2", ""] and is added, while
                // "A\t2" gives 2 fields and is skipped. A file from SetTxtData has one extra field
                // per line because of its trailing tab, so it passes this check.
                object[] strArray = strInfo.Split('\t');
                if (importDt.Columns.Count <= strArray.Length)
                {
                    object[] dataArray = new object[importDt.Columns.Count];
                    for (int i = 0; i < importDt.Columns.Count; i++)
                    {
                        // Only DateTime, Decimal, Int32, Int16 and Int64 columns are converted
                        // here, through the Try* extension helpers. Any other column type gets the
                        // raw field text and depends on Rows.Add converting it.
                        if (importDt.Columns[i].DataType == typeof(DateTime))
                        {
                            dataArray[i] = strArray[i].ToString().Trim().TryDateTime();
                        }
                        else if (importDt.Columns[i].DataType == typeof(Decimal))
                        {
                            dataArray[i] = strArray[i].TryDec();
                        }
                        else if (importDt.Columns[i].DataType == typeof(int))
                        {
                            dataArray[i] = strArray[i].TryInt();
                        }
                        else if (importDt.Columns[i].DataType == typeof(Int16))
                        {
                            dataArray[i] = strArray[i].TryShort();
                        }
                        else if (importDt.Columns[i].DataType == typeof(Int64))
                        {
                            dataArray[i] = strArray[i].TryLong();
                        }
                        else
                        {
                            dataArray[i] = strArray[i];
                        }
                    }
                    // Rows are appended to importDt itself, so rows already in the template are
                    // kept ahead of the imported ones.
                    importDt.Rows.Add(dataArray);
                }
            }
            }
            finally
            {
                reader.Close();
                fs.Close();
            }

            return importDt;
        }

        /// <summary>
        /// 获取表格数据
        /// </summary>
        /// <param name="filepath">文件路径</param>
        /// <returns>返回原始数据集</returns>
        public static DataTable GetXlsData(string filepath)
        {
            // Jet 4.0 with "Excel 8.0" reads .xls workbooks. HDR=YES takes the first sheet row as
            // column names, and IMEX=1 reads mixed-type columns as text.
            string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filepath + ";" +
                            "Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1;\""; 
            OleDbConnection myConn = new OleDbConnection(strCon);

            // Only the sheet named Sheet1 is read; a workbook whose first sheet has another name
            // makes Fill throw.
            string strCom = "SELECT * FROM [Sheet1$]";
            // The connection is opened before the try block, so if Open throws there is nothing to
            // close; once it is open, the finally block closes it even if Fill fails.
            myConn.Open();
            OleDbDataAdapter myCommand = new OleDbDataAdapter(strCom, myConn);
            DataSet ds = new DataSet();
            try
            {
                myCommand.Fill(ds, "[Sheet1$]");
            }
            finally
            {
                myConn.Close();
            }

            return ds.Tables[0];
        }
        #endregion

        #region 零散无规则的公用方法

        /// <summary>
        ///  获取商品资料的选择查询变量
        /// </summary>
        /// <returns></returns>
        public static t_bd_item_info_select GetItemWhereModel()
        {
            // Creates a fresh query model with no WHERE text, no top limit and the select type
            // All, carrying the current operator's data-grant settings so item queries stay within
            // what that operator may see.
            t_bd_item_info_select m_select = new t_bd_item_info_select
                                                 {
                                                     SelectType = ItemSelectType.All,
                                                     StrSelect = string.Empty,
                                                     IsSelectWhere = false,
                                                     StrWhere = string.Empty,
                                                     IsSelectTop = false,
                                                     DataGrantType = GOper.DataGrantType,
                                                     ItemBrandDataGrant = GOper.ItemBrandDataGrant,
                                                     ItemClsDataGrant = GOper.ItemClsDataGrant
                                                 };
            return m_select;
        }

        /// <summary>
        /// 输入条件验证单品信息
        /// </summary>
        /// <param name="input_data">输入的条件</param>
        /// <param name="trans_no">业务类型 1=全部；2=管理库存；3=不管理库存</param>
        /// <param name="item_no">输出单品条码</param>
        /// <returns>返回验证结果</returns>
        public static bool CheckInput(string input_data, string trans_no, out string item_no)
        {
            // The lookup order is: the IsSingle shortcut, then an exact code match, then a like
            // search. Only a result count of exactly one counts as success.
            if(IsSingle)
            {
                item_no = input_data;
                return true;
            }
            item_no = "";
            BDItemInfoBll item = new BDItemInfoBll();
            // 完整条码查找
            int item_num = 0;
            // Example: for input "690", an exact count of 1 returns true with item_no "690". A
            // count of 0 or of more than one falls through to the like search.
            item_num = item.GetItemNoAccurate(input_data);
            if(item_num == 1)
            {
                item_no = input_data;
                return true;
            }
            // 条码精确不存在,模糊查找
            int wirte_off_num = 0; // 条码核销
            // trans_no is used only by this like search. The variable starts at 0, so += works as
            // a plain assignment here; a count of 1 keeps the item_no the search returned.
            wirte_off_num += item.GetItemNumByLike(input_data, trans_no, out item_no);
            // 仅一条数据时可进行核销
            if (wirte_off_num == 1)
            {
                return true;
            }
            else
            {
                // On failure any code set by the like search is replaced by the raw input, so
                // callers always receive the input back with false.
                item_no = input_data;
                return false;
            }
        }

        /// <summary>
        /// 获取单品条码
        /// <para>通过账码获得单品条码</para>
        /// <para>不是账码返回原信息</para>
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns>成功为单品条码;不成功为空字符串
        /// </returns>
        public static string GetItemNo(string itemNo)
        {
            BDItemInfoBll bll = new BDItemInfoBll();
            return bll.GetItemNo(itemNo);
        }

        /// <summary>
        /// 获取窗体属性
        /// </summary>
        /// <param name="strFormName">窗体代码</param>
        /// <returns></returns>
        public static FuncMode GetFuncMode(string strFormName)
        {
            // If no menu row matches, the FuncMode is returned just as constructed, with none of
            // the fields below assigned and no permission lookup made.
            FuncMode func = new FuncMode();
            SYSMenuBll menu = new SYSMenuBll();

            ListParams listParams = new ListParams();
            // Both conditions must hold: the menu row must have net_flag "1" and its net_menu_code
            // must equal the form code. Only the first matching row is used.
            listParams.Add("net_flag", ComparOperators.Equal, ParamDataType.String, "1");
            listParams.Add("net_menu_code", ComparOperators.Equal, ParamDataType.String, strFormName);

            DataTable dtApp = menu.Select(listParams);
            if (dtApp != null && dtApp.Rows.Count > 0)
            {
                DataRow row = dtApp.Rows[0];
                func.FuncName = row["menu_name"].ToString();
                func.FuncId = row["menu_id"].ToString();
                // FuncType is always set to an empty string, whatever the menu row holds.
                func.FuncType = "";
                func.FuncFrm = row["net_menu_code"].ToString();
                func.OpenType = row["open_type"].ToString();
                func.FuncParam = row["net_open_parameter"].ToString();
                func.SuperFunc = row["net_parent_mode"].ToString();
                // Each of the first eight characters of the grant string is one permission, and
                // "1" means granted. Example: "11010001" grants open, edit, print and Excel and
                // denies the other four. A string shorter than eight characters makes Substring
                // throw ArgumentOutOfRangeException.
                string strGrant = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, func.FuncId);

                func.GrantOpen = (strGrant.Substring(0, 1) == "1");
                func.GrantEdit = (strGrant.Substring(1, 1) == "1");
                func.GrantDelete = (strGrant.Substring(2, 1) == "1");
                func.GrantPrint = (strGrant.Substring(3, 1) == "1");
                func.GrantSetting = (strGrant.Substring(4, 1) == "1");
                func.GrantApprove = (strGrant.Substring(5, 1) == "1");
                func.GrantChangePrice = (strGrant.Substring(6, 1) == "1");
                func.GrantExcel = (strGrant.Substring(7, 1) == "1");
            }
            return func;
        }

        /// <summary>
        /// 获取但表名和列名
        /// </summary>
        /// <param name="colName">列名</param>
        /// <returns>返回表名称</returns>
        public static string GetTabelName(string colName)
        {
            string strTableName = string.Empty;

            // Returns the table key GetComboTableData expects for a column name. Only the listed
            // names are mapped; order_status, which appears under several keys, and every other
            // name yield "", which GetComboTableData turns into an empty list. A null colName
            // throws at Trim, and the "" case gives the same result as the default branch.
            switch (colName.Trim())
            {
                case "item_stock":
                case "combine_sta":
                case "dpfm_type":
                    strTableName = "t_bd_item_info";
                    break;
                case "card_status":
                    strTableName = "t_rm_vip_info";
                    break;
                case "del_time":
                case "del_flag":
                case "del_day_one":
                case "del_subno_flag":
                    strTableName = "about_sh";
                    break;
                case "":
                    strTableName = "";
                    break;
                default:
                    strTableName = "";
                    break;
            }
            return strTableName;
        }
        #endregion 
    }
}
