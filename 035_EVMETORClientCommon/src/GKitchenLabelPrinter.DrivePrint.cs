/*
 * Builds and sends kitchen tickets and price labels for an order. DrivePrint gathers the order's
 * dishes for each kitchen-print printer and builds text tickets of a fixed byte width: a header, a
 * table or pickup number, and dish lines with their notes. It hands each ticket to winPrint, which
 * converts the lines to output rows and repeats them for split copies; SerialPortPrint instead
 * passes the matching dishes for each port printer to PrinterClient.
 * CombineStringAndSplitWithMaxByteCount and PrintStrAlign lay text out by byte count in
 * Encoding.Default, so a character that encodes to two bytes takes two columns.
 * RetrySendKitchenData posts kitchen data with retries, and PriceTagPrint builds a 17-digit
 * barcode plus a check digit for each matching dish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Win;
using EVMETOR.Core;
using EVMETOR.Hardware;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Collections;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Client.Common.Business;
using EVMETOR.Client.Common.KitchenPrintClass;
using EVMETOR.Hardware.Printer;

namespace EVMETOR.Client.Common
{
    public static partial class GKitchenLabelPrinter
    {
        private static int LablePrint_DefaultRowHeight = 25;
        private static decimal LablePrint_DefaultPrintHeight = 3.5m;


        /// <summary>
        /// 按厨打方案进行驱动打印
        /// </summary>
        /// <param name="listproject"></param>
        private static void DrivePrint(List<CpProjectModel> listproject, OrderMasterModel Order, string printName, List<OrderDishModel> _ListOrderDishes)
        {
            ArrayList arrPrinter1 = new ArrayList();

            foreach (EVMETOR.Middleware.Models.Sys.CpProjectModel project in listproject)
            {
                if (arrPrinter1.Contains(project.Printer1)) continue;
                KitchenPrintSetting selected = null;
                IEnumerable<string> lstStr = new List<string>();
                string printerName = project.Printer1;
                if (string.IsNullOrEmpty(printerName)) continue;
                // intMaxByteCount is the line width in bytes. intProName and intProNum split a
                // dish line into a left-aligned name column and a right-aligned quantity column,
                // 24 + 8 for the default width of 32.
                int intMaxByteCount = 0;
                int intProName = 24;
                int intProNum = 8;
                if (project.Repno == "3001")//58打印机
                {
                    selected = ClientConfig.Current.GetKitchenPrint("setting_58") as KitchenPrintSetting;
                    intMaxByteCount = 32;
                    lstStr = lstStr.Concat(GKitchenLabelPrinter.CombineStringAndSplitWithMaxByteCount("".PadLeft(13, ' ') + printName, "", intMaxByteCount));
                }
                else if (project.Repno == "3002")//76打印机
                {
                    selected = ClientConfig.Current.GetKitchenPrint("setting_76") as KitchenPrintSetting;
                    intMaxByteCount = 40;
                    intProName = 32;
                    intProNum = 8;
                    lstStr = lstStr.Concat(GKitchenLabelPrinter.CombineStringAndSplitWithMaxByteCount("".PadLeft(17, ' ') + printName, "", intMaxByteCount));
                }
                else if (project.Repno == "3003")//82打印机
                {
                    selected = ClientConfig.Current.GetKitchenPrint("setting_80") as KitchenPrintSetting;
                    intMaxByteCount = 42;
                    intProName = 34;
                    intProNum = 8;
                    lstStr = lstStr.Concat(CombineStringAndSplitWithMaxByteCount("".PadLeft(18, ' ') + printName, "", intMaxByteCount));
                }
                else
                {
                    intMaxByteCount = 32;
                    lstStr = lstStr.Concat(CombineStringAndSplitWithMaxByteCount("".PadLeft(13, ' ') + printName, "", intMaxByteCount));
                }

                //厨打名称
                if (project.PrintName == "Y")
                {
                    lstStr = lstStr.Concat(CombineStringAndSplitWithMaxByteCount("厨打方案: ", project.ProjectName, intMaxByteCount));
                }

                // The label goes left and the value right. For example, with width 32, "门店名称: " is
                // 10 bytes when each CJK character is two bytes, and a 3-byte company name makes
                // 13, so 19 spaces are put between them.
                lstStr = lstStr.Concat(CombineStringAndSplitWithMaxByteCount("门店名称: ", ClientConfig.Current.OwnerBranch.VchCompany, intMaxByteCount));
                lstStr = lstStr.Concat(CombineStringAndSplitWithMaxByteCount(string.Format("单号: {0}", Order.Billno), "", intMaxByteCount));

                #region 餐桌
                // Joins the table names, using the table number when a name is empty; the trailing
                // comma is trimmed later, and an order with no tables gives an empty string.
                string strTables = string.Empty;
                Order.Tables.ToList().ForEach(x =>
                {
                    if (string.IsNullOrEmpty(x.TableName))
                    {
                        strTables = strTables + x.TableNo + ",";
                    }
                    else
                    {
                        strTables = strTables + x.TableName + ",";
                    }
                });
                // When the setting's IsTableNo is "Y" and the table is not Q000, the ticket shows
                // a pickup number instead of the tables. That number is GetFoodNo when it is set,
                // otherwise "A" plus the last four characters of Billno, so Billno needs at least
                // four characters here.
                if (selected != null && selected.IsTableNo == "Y" && !strTables.TrimEnd(',').Equals("Q000"))
                {
                    lstStr = lstStr.Concat(CombineStringAndSplitWithMaxByteCount(string.Format("取餐号: {0}", Order.GetFoodNo != null && Order.GetFoodNo != "" ?
                        Order.GetFoodNo : "A" + Order.Billno.Substring(Order.Billno.Length - 4, 4)), "", intMaxByteCount));
                }
                else
                {
                    lstStr = lstStr.Concat(CombineStringAndSplitWithMaxByteCount(string.Format("餐桌: {0}", strTables.TrimEnd(',')), "", intMaxByteCount));
                }
                #endregion


                // The time is read once here, so every ticket cut from this header for this
                // printer carries the same print time.
                lstStr = lstStr.Concat(CombineStringAndSplitWithMaxByteCount("打印时间: ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), intMaxByteCount));
                lstStr = lstStr.Concat(new string[] { "".PadLeft(intMaxByteCount, '-') });
                // Column header laid out with the same widths as the dish lines, so names and
                // quantities line up under it.
                lstStr = lstStr.Concat(new string[] { (GKitchenLabelPrinter.PrintStrAlign("品名", intProName, ContentAlignment.MiddleLeft) + GKitchenLabelPrinter.PrintStrAlign("数量", intProNum, ContentAlignment.MiddleRight)) });

                // Each PrinterMode "3" project on this printer contributes its DishNo, and the
                // join keeps the order dishes whose trimmed ChDishno matches. Distinct drops a
                // dish matched by more than one project row, using OrderDishModel's equality.
                List<CpProjectModel> defined = listproject.FindAll(x => x.PrinterMode == "3" && x.Printer1 == project.Printer1);
                var query = from a in defined join b in _ListOrderDishes on a.DishNo.Trim() equals b.ChDishno.Trim() select b;//根据厨打方案获取菜
                query = query.Distinct<OrderDishModel>();
                if (project.BillType == "2" || project.BillType == "3")
                {
                    //按类型打印
                    ArrayList arrayLst = new ArrayList();

                    foreach (OrderDishModel dish in query)
                    {
                        if (project.BillType == "2")//按类型打印
                        {
                            // arrayLst holds the group keys already printed, so only the first
                            // dish of each group produces a ticket and later dishes of the same
                            // group are skipped.
                            if (arrayLst.Contains(dish.Dish.ChTypeno)) continue;
                        }
                        else if (project.BillType == "3")//按大类打印
                        {
                            if (arrayLst.Contains(dish.Dish.ChSeriesno)) continue;
                        }
                        else continue;

                        IEnumerable<OrderDishModel> both = query;
                        if (project.BillType == "2")//按类型打印
                        {
                            // Group membership compares trimmed keys, so every dish of the group
                            // lands on the one ticket.
                            both = query.ToList().FindAll(x => x.Dish.ChTypeno.Trim() == dish.Dish.ChTypeno.Trim());//查找具有请相同类型
                        }
                        else if (project.BillType == "3")//按大类打印
                        {
                            both = query.ToList().FindAll(x => x.Dish.ChSeriesno.Trim() == dish.Dish.ChSeriesno.Trim());//查找具有请相同大类
                        }

                        // pro holds only this ticket's body; the shared header lstStr stays
                        // unchanged, so the next group starts from the same header.
                        IEnumerable<string> pro = new List<string>();

                        #region 菜明细
                        foreach (OrderDishModel d in both)
                        {
                            //菜名
                            string strSuit = string.Empty;
                            // Suit flag "P" prefixes [主] and "Y" prefixes [套]; any other flag adds
                            // no prefix.
                            if ("P".Equals(d.ChSuitflag))
                            {
                                strSuit = "[主]";
                            }
                            if ("Y".Equals(d.ChSuitflag))
                            {
                                strSuit = "[套]";
                            }
                            string dishName = strSuit + d.ChDishName + (string.IsNullOrEmpty(d.VchSpec) ? "" : "(" + d.VchSpec + ")");
                            // Net quantity is ordered minus returned, with two decimals: 3 ordered
                            // and 1 returned prints 2.00.
                            string dishNum = (d.NumNum - d.NumBack).ToString("0.00");
                            string dishPrint = GKitchenLabelPrinter.PrintStrAlign(dishName, intProName, ContentAlignment.MiddleLeft) + GKitchenLabelPrinter.PrintStrAlign(dishNum, intProNum, ContentAlignment.MiddleRight);
                            pro = pro.Concat(new string[] { dishPrint });
                            // Each note renders as VchPrintMemo*count, where the net count is cast
                            // to int and loses any fraction. Notes A×2 and B×1 give "A*2,B*1",
                            // wrapped to the line width after "做法: ".
                            if (d.Memo != null && d.Memo.Count > 0)
                            {
                                var strMemo = string.Empty;
                                d.Memo.ToList().ForEach(x =>
                                {
                                    strMemo = strMemo + x.VchPrintMemo + "*" + ((int)(x.NumNum - x.NumBack)).ToString() + ",";
                                });
                                strMemo = strMemo.TrimEnd(',');

                                pro = pro.Concat(CombineStringAndSplitWithMaxByteCount("做法: ", strMemo.Trim(), intMaxByteCount));
                            }
                        }
                        #endregion

                        // Header plus this group's body make one ticket.
                        IEnumerable<string> lstAll = lstStr.Concat(pro);

                        List<EVMETOR.Hardware.Printer.PrintString> printString = new List<EVMETOR.Hardware.Printer.PrintString>();
                        foreach (string str in lstAll)
                        {
                            printString.Add(new EVMETOR.Hardware.Printer.PrintString(str));
                        }
                        winPrint(printString, project);
                        if (project.BillType == "2")//按类型打印
                        {
                            arrayLst.Add(dish.Dish.ChTypeno);
                        }
                        else if (project.BillType == "3")//按大类打印
                        {
                            arrayLst.Add(dish.Dish.ChSeriesno);
                        }
                    }
                }
                else//按菜和整单打印
                {
                    #region 菜明细
                    foreach (OrderDishModel d in query)
                    {
                        // Body lines for this one dish, built the same way as in the grouped path.
                        IEnumerable<string> pro = new List<string>();

                        //菜名
                        string strSuit = string.Empty;
                        if ("P".Equals(d.ChSuitflag))
                        {
                            strSuit = "[主]";
                        }
                        if ("Y".Equals(d.ChSuitflag))
                        {
                            strSuit = "[套]";
                        }
                        string dishName = strSuit + d.ChDishName + (string.IsNullOrEmpty(d.VchSpec) ? "" : "(" + d.VchSpec + ")");
                        string dishNum = (d.NumNum - d.NumBack).ToString("0.00");
                        string dishPrint = GKitchenLabelPrinter.PrintStrAlign(dishName, intProName, ContentAlignment.MiddleLeft) + GKitchenLabelPrinter.PrintStrAlign(dishNum, intProNum, ContentAlignment.MiddleRight);
                        pro = pro.Concat(new string[] { dishPrint });
                        if (d.Memo != null && d.Memo.Count > 0)
                        {
                            var strMemo = string.Empty;
                            d.Memo.ToList().ForEach(x =>
                            {
                                strMemo = strMemo + x.VchPrintMemo + "*" + ((int)(x.NumNum - x.NumBack)).ToString() + ",";
                            });
                            strMemo = strMemo.TrimEnd(',');

                            pro = pro.Concat(CombineStringAndSplitWithMaxByteCount("做法: ", strMemo.Trim(), intMaxByteCount));
                        }

                        // BillType "1" prints the header plus this single dish at once. Other
                        // values append the dish to lstStr, which for "4" becomes one ticket for
                        // the whole order after the loop.
                        if (project.BillType == "1")//一单一菜打印
                        {
                            IEnumerable<string> lstAll = lstStr.Concat(pro);

                            List<EVMETOR.Hardware.Printer.PrintString> printString = new List<EVMETOR.Hardware.Printer.PrintString>();
                            foreach (string str in lstAll)
                            {
                                printString.Add(new EVMETOR.Hardware.Printer.PrintString(str));
                            }
                            winPrint(printString, project);
                        }
                        else//正常方案
                        {
                            // Each Concat wraps the previous sequence, so lstStr grows by this
                            // dish's lines.
                            lstStr = lstStr.Concat(pro);
                        }
                    }
                    #endregion

                    // Only "4" sends the accumulated ticket here; a BillType outside "1" to "4"
                    // builds the lines without sending them.
                    if (project.BillType == "4")//按整单打印
                    {
                        List<EVMETOR.Hardware.Printer.PrintString> printString = new List<EVMETOR.Hardware.Printer.PrintString>();
                        foreach (string str in lstStr)
                        {
                            printString.Add(new EVMETOR.Hardware.Printer.PrintString(str));
                        }
                        winPrint(printString, project);
                    }
                }
                arrPrinter1.Add(printerName);
            }

        }

        /// <summary>
        /// Turns ticket lines into output rows for Printer1 and sends them once, or once per copy
        /// when split printing is on.
        /// </summary>
        private static void winPrint(IList<PrintString> printData, CpProjectModel project)
        {
            WinPrinter printer = new WinPrinter();
            List<t_pos_printer_out> outputlist = new List<t_pos_printer_out>();
            int index = 0;
            foreach (var print in printData)
            {
                // The first line, the title, is flagged big before its StrSize is read. A row gets
                // nType 1 when StrSize is 3, otherwise 0.
                if (index == 0)
                {
                    //第一个output大字体
                    print.IsBigSize = true;
                }
                outputlist.Add(new t_pos_printer_out() { nType = print.StrSize == 3 ? 1 : 0, Text = print.PrtSrt });
                index++;
            }

            // Split printing sends Cpnum copies, and a Cpnum that parses to zero or less counts as
            // 1. Each copy gets a "[第n份]" row inserted at the top and removed after sending so the
            // list can be reused; Cpnum 2 prints [第1份] then [第2份].
            if (project.CpPrint == "Y")//分单打印
            {
                int nCpnum = project.Cpnum.TryInt();
                if (nCpnum <= 0) nCpnum = 1;
                for (int k = 0; k < nCpnum; k++)
                {
                    outputlist.Insert(0, new t_pos_printer_out() { nType = 0, Text = "[第" + (k + 1) + "份]" });
                    printer.PrintOut(project.Printer1, outputlist);
                    outputlist.RemoveAt(0);
                }
            }
            else
            {
                printer.PrintOut(project.Printer1, outputlist);
            }
        }

        /// <summary>
        /// 串口打印
        /// </summary>
        private static void SerialPortPrint(List<CpProjectModel> listproject, OrderMasterModel Order, string strType, string printName, List<OrderDishModel> _ListOrderDishes)
        {
            // Printers already used. The key is PortPrinter plus Ipaddress when strType is "2",
            // otherwise PortPrinter plus Port.
            ArrayList arrPrinter = new ArrayList();

            foreach (var project in listproject)
            {
                if (arrPrinter.Contains(strType == "2" ? project.PortPrinter + project.Ipaddress : project.PortPrinter + project.Port)) continue;
                // Takes every project of this mode on the same PortPrinter, so one printer
                // receives all of its dishes in one call.
                List<CpProjectModel> defined = listproject.FindAll(x => x.PrinterMode == strType && x.PortPrinter == project.PortPrinter);

                var query = from a in defined join b in _ListOrderDishes on a.DishNo.Trim() equals b.ChDishno.Trim() select b;//根据厨打方案获取菜
                query = query.Distinct<OrderDishModel>();

                // The client is built from this first project's settings and used for every dish
                // matched on that printer.
                PrinterClient printer = new PrinterClient(ConfigerPrinter.CreatePrinterConfig(project), project.PortPrinter, project);

                try
                {
                    // The key is added before printing, so a printer that throws is not tried
                    // again for later projects.
                    arrPrinter.Add(strType == "2" ? project.PortPrinter + project.Ipaddress : project.PortPrinter + project.Port);//打印过的打印机
                    if (project.CpPrint == "Y")//分单打印
                    {
                        // Copies are numbered from 1; 0 is passed when split printing is off.
                        int nCpnum = project.Cpnum.TryInt();
                        if (nCpnum <= 0) nCpnum = 1;
                        for (int k = 0; k < nCpnum; k++)
                        {
                            printer.ExcetAssignPrint(query.ToList(), project, Order, k + 1, printName);
                        }
                    }
                    else
                    {
                        printer.ExcetAssignPrint(query.ToList(), project, Order, 0, printName);
                    }
                }
                catch (Exception err)
                {
                    // The error is shown to the user and the loop continues with the next printer.
                    MsgBox.Information("打印机：" + project.PortPrinter + "出错:" + err.Message, "");
                }
            }

        }
        /// <summary>
        /// 并口打印
        /// </summary>
        private static void ParallelPortPrint(List<CpProjectModel> listproject, OrderMasterModel Order)
        {
        }
        #region 工具方法
        /// <summary>
        /// 合并字符串并限制最大字符数量
        /// </summary>
        /// <param name="partFirst">第一个字符</param>
        /// <param name="partSecond">第二个字符</param>
        /// <param name="maxByteCount">允许的最大字符数量</param>
        /// <returns>拆分后的字符串</returns>
        private static IList<string> CombineStringAndSplitWithMaxByteCount(string partFirst, string partSecond, int maxByteCount, bool padWhiteSpace = true)
        {
            // Returns the text split into lines that each fit maxByteCount bytes. Short text gets
            // spaces between the two parts to fill the width, text that fits exactly is kept as
            // one line, and longer text is wrapped.
            IList<string> rs = new List<string>();
            string combinedStr = partFirst + partSecond;//合并连个字符串
            // If both parts are empty, no line is returned, so the caller adds nothing to the
            // ticket.
            if (string.IsNullOrEmpty(combinedStr)) return rs;
            int combinedStrByteCount = Encoding.Default.GetByteCount(combinedStr);
            string whiteSpace = string.Empty;
            if (combinedStrByteCount == maxByteCount)
            {
                rs.Add(combinedStr);
                return rs;
            }
            else if (combinedStrByteCount < maxByteCount)
            {
                // With padWhiteSpace false, short text is returned without padding.
                if (padWhiteSpace)
                {
                    whiteSpace = "".PadLeft(maxByteCount - combinedStrByteCount, ' ');
                    combinedStr = partFirst + whiteSpace + partSecond;
                }
                rs.Add(combinedStr);
                return rs;
            }
            else
            {

                int count = combinedStrByteCount % maxByteCount > 0 ? combinedStrByteCount / maxByteCount + 1 : combinedStrByteCount / maxByteCount;
                for (int i = 0; i < count; i++)
                {
                    if (string.IsNullOrEmpty(combinedStr))
                    {
                        break;
                    }
                    // Each line starts with maxByteCount/2 characters, which fits when a character
                    // is at most two bytes. Characters are then added one at a time.
                    int tempLen = maxByteCount / 2 < combinedStr.Length ? maxByteCount / 2 : combinedStr.Length;
                    string tempStr = combinedStr.Substring(0, tempLen);
                    combinedStr = combinedStr.Substring(tempLen);
                    int tempStrByteCount = Encoding.Default.GetByteCount(tempStr);

                    if (combinedStr.Length < 1)
                    {
                        rs.Add(tempStr);
                        break;
                    }

                    int leftStrFirstCharByteCount = Encoding.Default.GetByteCount(combinedStr.Substring(0, 1));

                    // Adds the next character while the line's bytes plus that character's bytes
                    // stay within maxByteCount. Example with 40 ASCII characters at width 32: the
                    // first line grows from 16 to 32 characters and stops at 32 > 31, and the
                    // second line takes the remaining 8.
                    while (!(tempStrByteCount > (maxByteCount - leftStrFirstCharByteCount)))
                    {
                        if (combinedStr.Length < 1)
                        {
                            break;
                        }
                        tempStr += combinedStr.Substring(0, 1);
                        combinedStr = combinedStr.Substring(1, combinedStr.Length - 1);
                        tempStrByteCount = Encoding.Default.GetByteCount(tempStr);
                        if (combinedStr.Length < 1)
                        {
                            break;
                        }
                        leftStrFirstCharByteCount = Encoding.Default.GetByteCount(combinedStr.Substring(0, 1));
                    }

                    rs.Add(tempStr);
                }
                // Characters left after count lines become one more line, which is not
                // width-checked.
                if (!string.IsNullOrEmpty(combinedStr))
                {
                    rs.Add(combinedStr);
                }
                return rs;
            }
        }


        /// <summary>
        /// 字符串右导空格对齐,可用中英文混合情况，但不支持tab制表符
        /// </summary>
        /// <param name="str"></param>
        /// <param name="intLen">要格式化的长度</param>
        /// <param name="align">对齐方式,不足部分补空格</param>
        /// <returns></returns>
        public static string PrintStrAlign(string str, int intLen, ContentAlignment align)
        {
            // Pads text to intLen bytes. It counts bytes in Encoding.Default but pads by character
            // count, so the padding length is intLen minus bytes plus characters.
            int _p_left = 0;//左边偏离量
            int _p_num = System.Text.Encoding.Default.GetByteCount(str);
            int _p_length = str.Length;
            // intLen 0 gives an empty string. Text whose character length is at least intLen is
            // returned unchanged, and text whose byte count already fills intLen gets no padding,
            // so over-long text is never cut.
            if (intLen == 0) str = "";
            else if (str.Length < intLen)
            {
                switch (align)
                {
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.BottomCenter:
                        if (_p_num + 1 < intLen)
                        {
                            // Centering puts half of the missing bytes on the left, then adds
                            // spaces on the right up to intLen; for example, 4 bytes in 10 gets 3
                            // spaces on each side.
                            _p_left = ((intLen - _p_num) / 2) + _p_length;
                            str = str.PadLeft(_p_left < 0 ? 0 : _p_left, ' ');
                            _p_num = System.Text.Encoding.Default.GetByteCount(str);
                            if (_p_num < intLen)
                                str = str + GetEmptyChar(intLen - _p_num);
                        }
                        break;
                    case ContentAlignment.TopRight:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.BottomRight:
                        if (_p_num < intLen)
                        {
                            // Right alignment example: "数量" is 4 bytes and 2 characters, so in
                            // width 8 it is padded to 6 characters, which is 4 spaces plus 4
                            // bytes, making 8.
                            _p_left = (intLen - _p_num) + _p_length;
                            str = str.PadLeft(_p_left < 0 ? 0 : _p_left, ' '); ;
                        }
                        break;
                    default:
                        if (_p_num < intLen)
                        {
                            // Left alignment example: "品名" in width 24 is padded on the right to
                            // 22 characters, which is 24 bytes.
                            _p_left = (intLen - _p_num) + _p_length;
                            str = str.PadRight(_p_left < 0 ? 0 : _p_left, ' ');
                        }
                        break;
                }
            }
            return str;
        }
        public static string GetEmptyChar(int count)
        {
            // Returns count spaces, or an empty string when count is zero or less.
            string strText = string.Empty;
            for (int i = 0; i < count; i++)
            {
                strText = strText + " ";
            }
            return strText;
        }
        public static void RetrySendKitchenData(string type, string billno, string json, string url, string method, ref string errorMsg, int cnt = 3)
        {
            // A count of zero or less falls back to three attempts.
            if (cnt <= 0) cnt = 3;
            bool flag = false; int count = 0;
            while (count < cnt)
            {
                try
                {
                    // When the client is offline, the loop stops at once without sleeping and the
                    // send counts as failed.
                    if (!ClientConfig.Current.IsOnLine)
                    {
                        flag = false;
                        break;
                    }
                    Logger.Log("发送地址：" + url + "\r\n发送厨打数据：" + json);
                    string response = WebHelper.InovkeQuery(json, url, "post");
                    Logger.Log("发送结果：" + response);
                    // Success means the response text contains "成功"; any other response leads to
                    // another attempt.
                    if (response.Contains("成功"))
                    {
                        flag = true;
                        break;
                    }
                    flag = false;
                }
                catch (Exception ex)
                {
                    // The attempt number in the message starts at 0. The message is added to
                    // errorMsg only for type "1", but it is always logged.
                    string msg = string.Format("厨打发送失败 url {0} 第{1}次调用 出错 {3} \r\n参数({2}) ", url, count, json, ex.ToString());
                    if (type == "1")//只有厨打模式才会提示
                    {
                        errorMsg = errorMsg + msg;
                    }
                    Logger.WriteKitchenPrintLogs(msg);
                    flag = false;
                }
                // Each failed attempt waits 2 seconds, so three failures block the calling thread
                // for about 6 seconds.
                Thread.Sleep(2000);
                count++;
            }
            // For type "1", a send that ended without success, including when offline, marks the
            // bill's kitchen print error.
            if (!flag && type == "1")//只有厨打模式
            {
                CommonService.UpdateKichenPrintError(billno);
            }
        }
        #endregion

        /// <summary>
        /// 标签打印（价格标签）
        /// </summary>
        /// <param name="isBY"></param>
        /// <param name="labelPrinter"></param>
        /// <param name="dishList"></param>
        /// <param name="lablePrintDishTypeList"></param>
        public static void PriceTagPrint(bool isBY, string printBranchNo, LabelPrinter labelPrinter, LabelPrintSetting labelPrintSetting, List<OrderDishModel> dishList, List<DishSeriesModel> lablePrintDishTypeList)
        {
            try
            {
                // An empty dish list or empty type list prints nothing.
                if (dishList == null || dishList.Count <= 0)
                {
                    return;
                }
                if (lablePrintDishTypeList == null || lablePrintDishTypeList.Count <= 0)
                {
                    return;
                }

                // Keeps only dishes whose trimmed Dish.ChTypeno is among the trimmed ChSeriesno
                // values of the given list.
                List<string> typeNoList = new List<string>();
                lablePrintDishTypeList.ForEach(t =>
                {
                    typeNoList.Add(t.ChSeriesno.Trim());
                });
                dishList = dishList.Where(d => typeNoList.Contains(d.Dish.ChTypeno.Trim())).ToList();
                if (dishList == null || dishList.Count <= 0)
                {
                    return;
                }

                foreach (OrderDishModel dish in dishList)
                {
                    // The shop name is the company name, or BranchNo when there is no OwnerBranch
                    // or when printBranchNo is "true".
                    string shopName = ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany;
                    if (!string.IsNullOrWhiteSpace(printBranchNo) && printBranchNo.Equals("true"))
                    {
                        shopName = ClientConfig.Current.BranchNo;
                    }
                    string dishno = "";
                    // The dish code is padded to four digits and cut to its last four, so "7"
                    // becomes "0007" and "12345" becomes "2345".
                    if (dish.Dish != null && !string.IsNullOrWhiteSpace(dish.Dish.VchSubno)) dishno = dish.Dish.VchSubno.Trim().PadLeft(4, '0');
                    else dishno = dish.ChDishno.Trim().PadLeft(4, '0');

                    if (dishno.Length > 4) dishno = dishno.Substring(dishno.Length - 4, 4);

                    // The amount includes NumPriceAdd; the format "0000.00" with the point removed
                    // gives six digits, so 12.50 becomes "001250". The weight 0.5 becomes "00500".
                    string totalAmount = (((dish.NumNum - dish.NumBack) * dish.NumPrice) + dish.NumPriceAdd).ToString("0000.00").Replace(".", "");//含加价
                    string totalWeight = (dish.NumNum - dish.NumBack).ToString("00.000").Replace(".", "");
                    // The barcode is the prefix ("23" when BarCodeScaleID is empty), 4 code
                    // digits, 6 amount digits and 5 weight digits, which is 17 with a two-digit
                    // prefix; shorter codes are skipped.
                    string barCode = string.Format("{0}{1}{2}{3}", string.IsNullOrEmpty(labelPrintSetting.BarCodeScaleID) ? "23" : labelPrintSetting.BarCodeScaleID, dishno, totalAmount, totalWeight);
                    if (barCode.Length < 17)
                    {
                        continue;
                    }
                    char[] chars = barCode.ToCharArray();
                    int shiBit = 0;
                    if (chars.Length >= 17)
                    {
                        int a = Convert.ToInt16(chars[1].ToString()) + Convert.ToInt16(chars[3].ToString()) + Convert.ToInt16(chars[5].ToString()) + Convert.ToInt16(chars[7].ToString())
                        + Convert.ToInt16(chars[9].ToString()) + Convert.ToInt16(chars[11].ToString()) + Convert.ToInt16(chars[12].ToString()) + Convert.ToInt16(chars[14].ToString()) + Convert.ToInt16(chars[16].ToString());

                        int b = Convert.ToInt16(chars[0].ToString()) + Convert.ToInt16(chars[2].ToString()) + Convert.ToInt16(chars[4].ToString()) + Convert.ToInt16(chars[6].ToString())
                        + Convert.ToInt16(chars[8].ToString()) + Convert.ToInt16(chars[10].ToString()) + Convert.ToInt16(chars[13].ToString()) + Convert.ToInt16(chars[15].ToString());

                        // Example barcode 23000100125000500: a is 3+0+1+0+2+0+0+5+0=11 and b is
                        // 2+0+0+0+1+5+0+0=8. So c is (33+2)%10=5, and the check digit is c+1=6.
                        int c = (a * 3 + (10 - b % 10)) % 10;

                        if (c > 9)
                        {
                            Random ra = new Random();
                            shiBit = ra.Next(10);
                        }
                        else
                        {
                            // A c of 9 gives 0; otherwise the check digit is c+1.
                            if (c == 9)
                            {
                                shiBit = 0;
                            }
                            else
                            {
                                shiBit = c + 1;
                            }
                        }
                    }
                    // Label fields use the invariant culture for dates. The appended check digit
                    // gives an 18-character barcode.
                    PriceTagData priceTag = new PriceTagData
                    {
                        CommodityName = dish.DishNameAndSpec,
                        PackageDate = DateTime.Now.ToString("yy-MM-dd", DateTimeFormatInfo.InvariantInfo),
                        PackageTime = DateTime.Now.ToString("HH:mm", DateTimeFormatInfo.InvariantInfo),
                        ValidDate = DateTime.Now.AddDays(labelPrintSetting.DishValidDays).ToString("yy-MM-dd", DateTimeFormatInfo.InvariantInfo),
                        Price = string.Format("{0}元", dish.NumPrice.ToString("0.00")),
                        Weight = string.Format("{0}{1}", (dish.NumNum - dish.NumBack).ToString("0.000"), dish.Dish.UnitName),
                        BarCode = barCode + shiBit.ToString(),
                        SaleAmt = string.Format("{0}元", (((dish.NumNum - dish.NumBack) * dish.NumPrice) + dish.NumPriceAdd).ToString("0.00")),//含加价
                        ShopName = shopName
                        ,
                        Note = labelPrintSetting.LablePrintCustomRemarks
                    };
                    labelPrinter.PrintPriceTagLabel(priceTag, false);
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and ends the whole batch, with no message to the user.
                Logger.ErrorLog("PriceTagPrint 发生异常！", e);
            }
        }

    }
}
