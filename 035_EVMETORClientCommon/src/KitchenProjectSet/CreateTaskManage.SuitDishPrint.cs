/*
 * Turns set-meal order lines into kitchen print tasks, one ticket for each line flagged Y, and
 * logs each step. SuitDishPrint copies the set lines and pairs each Y line with its matching
 * P-flagged line, taken from the reprint list or the full dish list. It then lays out each pair
 * under the shared header commands and adds totals, the table or pickup number, a barcode and
 * numbered copies. It writes the result as a task file and, once that succeeds, marks the pair's
 * items with kitchen flag "1". KitchenPrintLog writes the progress and failure messages, keyed by
 * the project Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Security.Cryptography;
using EVMETOR.Client.Common.KitchenPrintClass;
using PirntCommands = EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands;
using EVMETOR.Client.Common.SetModels;
using Newtonsoft.Json;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Pos;
using System.Text;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware;
using EVMETOR.Core;

namespace EVMETOR.Client.Common.KitchenProjectSet
{
    /// <summary>
    /// 创建厨打任务管理类
    /// </summary>
    public static partial class CreateTaskManage
    {
        /// <summary>
        /// 日志记录
        /// </summary>

        private static void KitchenPrintLog(CpProjectModel project = null, List<PirntCommands> TableListComm = null, KitchenPrintSetting setting = null, string info = "")
        {
            // The log text is built one of two ways: the project Id followed by every content
            // command, or the plain info text. Every call in this file passes null commands, so
            // those calls log only info.
            string reult = string.Empty;

            // Both the command list and the project are needed for the command dump; if either is
            // null, the info text is logged instead.
            if (TableListComm != null && project != null)
            {
                reult = "方案编号:" + project.Id.ToString() + Environment.NewLine;

                foreach (PirntCommands comm in TableListComm)
                {
                    // Only commands marked IsContent are written, so style or control commands are
                    // left out of the log.
                    if (comm.IsContent)
                    {
                        reult = reult + comm.Command + Environment.NewLine;
                    }
                }
            }
            else
            {
                reult = info;
            }
            // With no project, an empty string is passed as the log key.
            EvmetorFileAccess.WriteLogs(reult, project == null ? "" : project.Id.ToString());
        }

         


        /// <summary>
        /// 每张明细生成一张厨打小票（套餐使用）
        /// </summary>
        private static void SuitDishPrint(OrderMasterModel Order, OrderTableModel curTable, List<OrderDishModel> allDishList, List<OrderDishModel> suitList, List<PirntCommands> order, KitchenPrintSetting _Setting, CpProjectModel project, int maxByteCount, int nameByteCount, int qtyByteCount, int priceByteCount, string strTables, bool mcount, IKitchenPrintService kitchenPrintService, IOperatorService operatorService, string printName, List<OrderDishModel> rePrintList)
        {
            // Any exception thrown while building or writing the tickets stops all remaining
            // tickets and is only logged in the catch below. Task files already created and flags
            // already updated stay as they are.
            try
            {
                // m serves only as a holder that collects one OrderTableModel per Y-flagged line;
                // only Billno is set on it.
                OrderMasterModel m = new OrderMasterModel() { Billno = Order.Billno };

                // The JSON round trip builds new OrderDishModel objects, so the per-ticket lists
                // hold copies of the set lines rather than the caller's suitList items.
                string Json = JsonConvert.SerializeObject(suitList);

                List<OrderDishModel> tableList = JsonConvert.DeserializeObject<List<OrderDishModel>>(Json);

                for (int i = 0; i < tableList.Count; i++)
                {
                    var curModel = tableList[i];
                    // Only lines flagged Y open a ticket. The table copy takes its MarkId from
                    // that line's IntId, which later makes each task name unique within the bill.
                    if ("Y".Equals(curModel.ChSuitflag))
                    {
                        // Each ticket gets a new table object that carries over only Billno,
                        // TableNo and TableName from curTable, so dishes added here never reach
                        // curTable.OrderDishes.
                        OrderTableModel table = new OrderTableModel() { Billno = curTable.Billno, TableNo = curTable.TableNo, TableName = curTable.TableName, MarkId = curModel.IntId.TryStr() };

                        // For these two print names the matching P line is looked up only in
                        // rePrintList. If that list is null or empty, the ticket holds just the Y
                        // line.
                        if (printName.Equals("催菜单", StringComparison.CurrentCultureIgnoreCase) || printName.Equals("重打单", StringComparison.CurrentCultureIgnoreCase))
                        {
                            //如果是重打单那么从传进来的数据里取单品

                            if (rePrintList != null && rePrintList.Count > 0)
                            {
                                // A match needs three things: IntId equal to this line's
                                // ParentFlowid, a dish number equal to this line's trimmed
                                // ChSuitno, and flag P (case-insensitive). Only the first match is
                                // taken.
                                var detailP = rePrintList.Where(p => p.IntId == curModel.ParentFlowid && !string.IsNullOrWhiteSpace(curModel.ChSuitno) && p.ChDishno.Trim().Equals(curModel.ChSuitno.Trim())
                                    && !string.IsNullOrWhiteSpace(p.ChSuitflag) && p.ChSuitflag.Equals("P", StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                                if (detailP != null)
                                {
                                    table.OrderDishes.Add(detailP);
                                }
                            }
                        }
                        else
                        {
                            // Same match rule as the reprint branch, but searched in allDishList.
                            // Unlike the Y line, this object is not a JSON copy.
                            var detailP = allDishList.Where(p => p.IntId == curModel.ParentFlowid && !string.IsNullOrWhiteSpace(curModel.ChSuitno) && p.ChDishno.Trim().Equals(curModel.ChSuitno.Trim())
                                && !string.IsNullOrWhiteSpace(p.ChSuitflag) && p.ChSuitflag.Equals("P", StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                            if (detailP != null)
                            {
                                table.OrderDishes.Add(detailP);
                            }
                        }

                        // The Y line is added after its match, but the lines are reordered by
                        // IntId below, so insertion order does not decide print order.
                        table.OrderDishes.Add(curModel);

                        m.Tables.Add(table);
                    }

                }

                // j counts tickets only for the log text.
                int j = 0;

                foreach (OrderTableModel mo in m.Tables)
                {
                    //每张单生成一份小票
                    List<PirntCommands> userOrder_new = new List<PirntCommands>();
                    // The ticket starts with the header commands from order. AddRange adds the
                    // same command objects, so later in-place edits to a header command also
                    // change the caller's order list.
                    userOrder_new.AddRange(order);

                    //合计
                    decimal totalNum = 0;
                    decimal totalAmount = 0;

                    List<OrderDishModel> list = mo.OrderDishes.ToList();
                    if (list != null && list.Count > 0)
                    {
                        // Lines print in descending IntId order. For example, a Y line with IntId
                        // 12 prints before a P line with IntId 10.
                        list = list.OrderByDescending(x => x.IntId).ToList();
                    }

                    // i is the 1-based position in the ticket; only position 1 gets the "1. "
                    // prefix.
                    int i = 1;

                    // barCode is reset for each ticket and filled only from the ticket's Y line.
                    string barCode = "";

                    foreach (OrderDishModel od in list)
                    {
                        decimal memoAmount;
                         
                        //菜品明细
                        List<PirntCommands> userOrder_dish = new List<PirntCommands>();
                        // P-flagged lines get no quantity text and are left out of totalNum, but
                        // their net amount still goes into totalAmount.
                        bool is_OnlyNum = true;

                        string blank = string.Empty;

                        //套菜标记
                        if ("P".Equals(od.ChSuitflag))
                        {
                            is_OnlyNum = false;

                            if (printName.Contains("退项"))
                            {
                                blank += "    [属]";
                            }
                            else
                            {
                                blank += "    [属]";
                            }
                        }
                        //菜名
                        if ("Y".Equals(od.ChSuitflag))
                        {
                            // The barcode is the Y line's IntBarCode padded to at least four
                            // digits, so 7 becomes "0007".
                            barCode = od.IntBarCode.ToString().PadLeft(4, '0');

                            if (printName.Contains("退项"))
                            {
                                blank += "[退]";
                            }
                            blank += "[套]";
                        }
                        //赠菜标记
                        if ("Y".Equals(od.ChPresentflag))
                        {
                            if (!blank.Contains("[赠]"))
                            {
                                blank += "[赠]";
                            }
                        }
                        //特价菜标记
                        if ("Y".Equals(od.ChSpecialflag))
                        {
                            if (!blank.Contains("[特]"))
                            {
                                blank += "[特]";
                            }
                        }
                        //称重超差量退菜标记
                        if (od.NumBack > od.NumNum)  //认为是超差
                        {
                            if (!blank.Contains("[退]"))
                            {
                                blank += "[退]";
                            }
                        }
                        // The hang mark is put in front of the other marks, and only when no
                        // return mark is present.
                        if (!blank.Contains("[退]") && !string.IsNullOrEmpty(od.ChHungflag) && od.ChHungflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                        {
                            blank = "[挂]" + blank;
                        }
                        // For example, at position 1 with a print name containing "转", marks
                        // "[套]", name "X" and spec "大", the result is "1. [转][套]X(大)". Later
                        // positions start with three spaces instead.
                        string dishName = (i == 1 ? string.Format("{0}. ", i) : "   ") + (printName.Contains("转") ? "[转]" : "") + blank + od.ChDishName + (string.IsNullOrEmpty(od.VchSpec) ? "" : "(" + od.VchSpec + ")");
                        // This builds a numeric format with DishNumLen decimals. A length of 2
                        // gives "0." padded to "0.00". A length of 0 gives "0.", and the TrimEnd
                        // turns it into "0".
                        string s = "0.".PadRight(_Setting.DishNumLen.TryInt() + 2, '0');
                        s = s.TrimEnd('.');
                        //用于称重，或菜名行数超过一行时计算
                        string qty_Str = "";

                        //合计
                        if (is_OnlyNum)
                        {
                            // The quantity is net of returns. With NumNum 3, NumBack 1 and format
                            // "0.0", qty_Str is "2.0".
                            qty_Str = (od.NumNum - od.NumBack).ToString(s);
                            //套品份数合计
                            totalNum += od.NumNum - od.NumBack;
                           
                            if (_Setting.IsDishUnit == "Y")
                            {
                                //取单位字典
                                var unitValue =  operatorService.GetUnitNameByDishNo(od.Dish.ChDishno.Trim());
                                qty_Str += unitValue;
                            }
                        }
                        // The amount uses NumPrice even when the printed price comes from
                        // NumPerPriceAddSuit below.
                        totalAmount += (od.NumNum - od.NumBack) * od.NumPrice;

                        //单价
                        string g = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                        g = g.TrimEnd('.');
                        string amt = od.NumPrice.ToString(g);

                        // A positive NumChangamt switches only the printed price text to
                        // NumPerPriceAddSuit.
                        if (od.NumChangamt > 0)
                        {
                            amt = od.NumPerPriceAddSuit.ToString(g);
                        }

                        // Byte counts under Encoding.Default serve as print column widths. In
                        // large font the name counts double, because each character takes two
                        // columns.
                        int p = _Setting.DetailSize == "大号字" ? Encoding.Default.GetByteCount(dishName) * 2 : Encoding.Default.GetByteCount(dishName);
                        //数量长度
                        int a = Encoding.Default.GetByteCount(qty_Str);
                        // With prices hidden, b is 0, so the price column adds nothing to the
                        // width checks.
                        int b = _Setting.IsDishPrice == "N" ? 0 : Encoding.Default.GetByteCount(amt);
                        //菜名行数
                        if (p <= nameByteCount - 1 && (nameByteCount + a) <= maxByteCount && !(_Setting.IsDishPrice == "N" && (nameByteCount + qtyByteCount + b) > maxByteCount))
                        {
                            //在一行
                            string dishLine = PrintStrAlign(dishName, nameByteCount, ContentAlignment.MiddleLeft) + PrintStrAlign(qty_Str, qtyByteCount, ContentAlignment.MiddleLeft) + PrintStrAlign(amt, priceByteCount, ContentAlignment.MiddleRight);

                            if (_Setting.IsDishPrice == "N")
                            {
                                dishLine = PrintStrAlign(dishName, nameByteCount, ContentAlignment.MiddleLeft) + PrintStrAlign(qty_Str, qtyByteCount + priceByteCount, ContentAlignment.MiddleLeft);
                            }

                            if (_Setting.DetailSize == "大号字")
                            {
                                // In large font each byte takes two columns, so the name column is
                                // halved. The quantity's byte length is also taken from it, so the
                                // quantity and price still end within the row.
                                dishLine = PrintStrAlign(dishName, nameByteCount / 2 - a, ContentAlignment.MiddleLeft) + qty_Str + PrintStrAlign(amt.PadLeft(qtyByteCount, ' '), priceByteCount - b, ContentAlignment.MiddleRight);

                                if (_Setting.IsDishPrice == "N")
                                {
                                    dishLine = PrintStrAlign(dishName, nameByteCount / 2, ContentAlignment.MiddleLeft) + PrintStrAlign(qty_Str, (qtyByteCount + priceByteCount) / 2, ContentAlignment.MiddleLeft);
                                }
                            }
                            // ";;;" is set as CommandDesc for every font size except an empty one
                            // or small font. The same rule repeats on every dish line below.
                            userOrder_dish.Add(new PirntCommands { Command = dishLine, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishLine, "") });
                        }
                        else
                        {
                            // Names wider than the whole row are split across lines. A shorter
                            // name that failed only the column checks is printed alone, with the
                            // quantity and price on the next line.
                            if (p > maxByteCount)
                            {
                                //需要换行
                                List<string> cmbAll = SplitDishName(dishName, maxByteCount, _Setting.DetailSize == "大号字");
                                //菜名
                                foreach (string str in cmbAll)
                                {
                                    int pr = _Setting.DetailSize == "大号字" ? Encoding.Default.GetByteCount(str) * 2 : Encoding.Default.GetByteCount(str);
                                    userOrder_dish.Add(new PirntCommands { Command = str, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, str, "") });
                                }

                                //后两列
                                string qtyPriceLine = PrintStrAlign(qty_Str.PadLeft((nameByteCount + a), ' '), qtyByteCount + nameByteCount, ContentAlignment.MiddleLeft) + PrintStrAlign(amt, priceByteCount, ContentAlignment.MiddleRight);

                                if (_Setting.IsDishPrice == "N")
                                {
                                    // With prices hidden, the quantity is right-aligned across the
                                    // full row.
                                    qtyPriceLine = PrintStrAlign(qty_Str, maxByteCount, ContentAlignment.MiddleRight);
                                }

                                if (_Setting.DetailSize == "大号字")
                                {
                                    // In large font the quantity and price share one right-aligned
                                    // field of half the row width.
                                    qtyPriceLine =  PrintStrAlign(qty_Str + " " + amt, maxByteCount / 2, ContentAlignment.MiddleRight);

                                    if (_Setting.IsDishPrice == "N")
                                    {
                                        qtyPriceLine =    qty_Str.PadLeft(nameByteCount/2 - a  + qty_Str.Length*2,' '); }
                                }
                                userOrder_dish.Add(new PirntCommands { Command = qtyPriceLine, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, qtyPriceLine, "") });
                            }
                            else
                            {
                                //没有超过,但是 数量超过了
                                userOrder_dish.Add(new PirntCommands { Command = dishName, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishName, "") });

                                // Same quantity and price line as in the split-name case above,
                                // used when the name fits the row but not the column layout.
                                string qtyPriceLine = PrintStrAlign(qty_Str.PadLeft((nameByteCount + a), ' '), qtyByteCount + nameByteCount, ContentAlignment.MiddleLeft) + PrintStrAlign(amt, priceByteCount, ContentAlignment.MiddleRight);

                                if (_Setting.IsDishPrice == "N")
                                {
                                    qtyPriceLine = PrintStrAlign(qty_Str, maxByteCount, ContentAlignment.MiddleRight);
                                }

                                if (_Setting.DetailSize == "大号字")
                                {
                                    qtyPriceLine = PrintStrAlign(qty_Str + " " + amt, maxByteCount / 2, ContentAlignment.MiddleRight);

                                    if (_Setting.IsDishPrice == "N")
                                    {
                                        qtyPriceLine =
                                    qty_Str.PadLeft(nameByteCount/2 - a  + qty_Str.Length*2,' ');
                                    
                                    
                                    }
                                }
                                userOrder_dish.Add(new PirntCommands { Command = qtyPriceLine, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, qtyPriceLine, "") });
                            }
                        }

                        //菜品做法-多做法
                        memoAmount = 0;
                        if (od.Memo != null && od.Memo.Count > 0)
                        { 
                            //多做法
                            var flavor_str = string.Empty;
                            // Each preparation adds a text part ending in a comma. "*quantity"
                            // appears when ChQtyflag is Y or B (any case). "(￥amount)" appears
                            // only when prices are shown and NumPriceAdd is not 0.
                            od.Memo.ToList().ForEach(x =>
                            {
                                if (_Setting.IsDishPrice == "Y")
                                {
                                    if (!string.IsNullOrEmpty(x.ChQtyflag) && new string[] { "Y", "B" }.Contains(x.ChQtyflag.ToUpper()))
                                    {
                                        if (x.NumPriceAdd != 0)
                                        {
                                            // The "#0.00" format followed by trimming zeros and
                                            // then the point drops empty decimals. 2.50 becomes
                                            // "2.5", 2.00 becomes "2" and 10.00 becomes "10". For
                                            // example, "加辣" with net quantity 2 and NumPriceAdd
                                            // 1.5 gives "加辣*2(￥3),".
                                            flavor_str = flavor_str + x.VchPrintMemo + "*" + (x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "(￥" + ((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "),";
                                        }
                                        else
                                        {
                                            flavor_str = flavor_str + x.VchPrintMemo + "*" + (x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ",";
                                        }
                                    }
                                    else
                                    {
                                        if (x.NumPriceAdd != 0)
                                        {
                                            flavor_str = flavor_str + x.VchPrintMemo + "(￥" + ((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "),";
                                        }
                                        else
                                        {
                                            flavor_str = flavor_str + x.VchPrintMemo + ",";
                                        }
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(x.ChQtyflag) && new string[] { "Y", "B" }.Contains(x.ChQtyflag.ToUpper()))
                                    {
                                        flavor_str = flavor_str + x.VchPrintMemo + "*" + (x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ",";
                                    }
                                    else
                                    {
                                        flavor_str = flavor_str + x.VchPrintMemo + ",";
                                    }
                                }
                                    // The surcharge is counted even when prices are hidden, so it
                                    // still reaches the total line.
                                    memoAmount += (x.NumNum - x.NumBack) * x.NumPriceAdd;
                            });

                            //做法
                            flavor_str = flavor_str.TrimEnd(",".ToArray());
                            totalAmount += memoAmount;
                            // CreatePirntCommands receives the preparation text with the detail
                            // font size and row width, and adds its output to this line's
                            // commands.
                            CreatePirntCommands(userOrder_dish, "做法:" + flavor_str.Trim(), _Setting.DetailSize, maxByteCount, "1");

                        }

                        //特价菜原因、退菜原因
                        if (_Setting.IsOtherOperatorReason.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (!string.IsNullOrWhiteSpace(od.vch_reason))
                            {
                                // A reason prints only for lines that are presented or marked
                                // returned, and only when the suit flag is P or N. Y lines never
                                // print a reason here.
                                if ((od.ChPresentflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) || blank.Contains("[退]")) && ("P".Equals(od.ChSuitflag, StringComparison.CurrentCultureIgnoreCase) || "N".Equals(od.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)))
                                {
                                    CreatePirntCommands(userOrder_dish, "原因:" + od.vch_reason.Trim(), _Setting.DetailSize, maxByteCount, "1");
                                }
                            }
                        }

                        //打印一空行
                        if (_Setting.IsAddVerticalSpacing.ToUpper().Equals("Y") && i != list.Count())
                        {
                            CreatePirntCommands(userOrder_dish, " ", _Setting.DetailSize, maxByteCount, "1");
                        }

                        // Dish lines reach the ticket only when ChangeCpPrint is 2. Otherwise the
                        // ticket keeps only the header, the table or pickup edits, the barcode and
                        // whatever GetLastCommand adds.
                        if (ClientConfig.Current.ChangeCpPrint == 2)
                        {
                            userOrder_new.AddRange(userOrder_dish.ToList());
                        }
                        i++;
                    }

                    j++;
                    // The log line names the bill, the running ticket number and, below, the
                    // ticket's dish numbers.
                    string logInfo = string.Format("##[{0}]打印第{1}单", Order.Billno, j.ToString());
                    if (list != null && list.Count > 0)
                    {
                        logInfo = logInfo + Environment.NewLine + "品项：";
                        list.ForEach(x =>
                        {
                            logInfo = logInfo + x.ChDishno + ","; ;
                        });
                        // Trim(',') removes only commas at either end, so the newline added after
                        // the dish list is never trimmed.
                        logInfo = logInfo.Trim(',') + Environment.NewLine;
                    }
                    KitchenPrintLog(project, null, null, logInfo);

                    //合计金额
                    if (ClientConfig.Current.ChangeCpPrint == 2)
                    {
                        string str_indent = string.Empty;

                        if (_Setting.IsSummaryNum == "Y")
                        {
                            // The summary quantity uses SummaryNumLen for its decimals, the same
                            // way as the dish format above.
                            string s = "0.".PadRight(_Setting.SummaryNumLen.TryInt() + 2, '0');
                            s = s.TrimEnd('.');
                            str_indent = totalNum.ToString(s);
                        }

                        if (_Setting.IsSummaryPrice == "Y")
                        {
                            // The summary amount uses DishPriceLen, the same decimal count as the
                            // unit price.
                            string g = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                            g = g.TrimEnd('.');
                            // If only the price summary is on, str_indent begins with a space,
                            // which the Trim below removes.
                            str_indent = str_indent + " " + totalAmount.ToString(g);
                        }

                        if (!string.IsNullOrEmpty(str_indent))
                        {
                            // A divider of maxByteCount dashes is added just before the total, and
                            // only when there is a total to print.
                            userOrder_new.Add(new PirntCommands { Command = "".PadLeft(maxByteCount, '-'), CommandDesc = "", IsContent = true, CommandStyle = null });
                            CreatePirntCommands(userOrder_new, "合计: " + str_indent.Trim() 
                                , _Setting.LastSize, maxByteCount, "1");
                        }

                        if (_Setting.IsPrintEndOfBill.Equals("Y"))
                        {
                            CreatePirntCommands(userOrder_new, _Setting.PrintEndDataOfBill.Trim(), _Setting.LastSize, maxByteCount, "1");
                        }
                    }





                    //桌号：要根据设置来确定是取桌号还是餐桌名称
                    if (_Setting.IsTableNo == "Y" && !strTables.TrimEnd(',').Equals("Q000"))
                    {
                        // Only the first command containing "餐桌: " is changed, and it is the
                        // shared header object. The next ticket finds it again because the new
                        // text still contains the search text, and writes its own table over it.
                        PirntCommands comm = userOrder_new.Find(x => x.Command.Contains("餐桌: "));

                        if (comm != null)
                        {
                            // TableName is used if set, otherwise TableNo.
                            comm.Command = string.Format("餐桌: {0}", string.IsNullOrEmpty(mo.TableName) ? mo.TableNo : mo.TableName);
                            comm.CommandStyle = GetSizeStyle("大号字", comm.Command, string.Empty);
                        }
                    }
                    else
                    {
                        //取餐号替换
                        if (_Setting.IsGetFoodNo == "Y")
                        {
                            // Same in-place edit as the table line, filled with the order's
                            // GetFoodNo.
                            PirntCommands comm = userOrder_new.Find(x => x.Command.Contains("取餐号: "));

                            if (comm != null)
                            {
                                comm.Command = string.Format("取餐号: {0}", Order.GetFoodNo);
                                comm.CommandStyle = GetSizeStyle("大号字", comm.Command, string.Empty);
                            }
                        }
                    }

                    //条码打印
                    if (_Setting.IsPrintBarCode.IsTrue() && !string.IsNullOrWhiteSpace(barCode))
                    {
                        // An empty content command is added before the barcode, which is passed
                        // with style "条形码" and type "2".
                        userOrder_new.Add(new PirntCommands { Command = "", CommandDesc = "", IsContent = true, CommandStyle = null });
                        CreatePirntCommands(userOrder_new, barCode, "条形码", maxByteCount,"2");

                    }

                    // This runs before copies are made, so anything it adds to userOrder_new is
                    // repeated in every copy.
                    GetLastCommand(userOrder_new, project);

                    //份数打印
                    var cpNum = project.Cpnum.TryInt();
                    // A missing, zero or negative copy count still gives one copy.
                    if (cpNum <= 0)
                    {
                        cpNum = 1;
                    }
                    List<PirntCommands> userOrder = new List<PirntCommands>();
                    //检查第几份替换
                    for (int i_1 = 1; i_1 < cpNum + 1; i_1++)
                    {
                        // Copy numbering finds the placeholder "第N份" on the first copy and the
                        // previous copy's label on later copies, then replaces it with a new object,
                        // so the shared header keeps "第N份" for the next table; each copy is copied
                        // out at once, so it keeps its own number.
                        if (mcount)
                        {
                            // On the first copy the placeholder "第N份" is searched for. From the
                            // second copy on, the label left by the previous copy is searched for.
                            string printnumstr = "第N份";

                            if (i_1 > 1)
                            {
                                printnumstr = "[第" + (i_1 - 1).ToString() + "份]";
                            }

                            var info = userOrder_new.Where(p => p.Command.Equals(printnumstr)).FirstOrDefault();
                            int index = userOrder_new.IndexOf(info);

                            // If no label is found, the copy is written without numbering.
                            if (index != -1)
                            {
                                userOrder_new[index] = new PirntCommands() { Command = "[第" + i_1.ToString() + "份]", CommandDesc = info.CommandDesc, IsContent = info.IsContent, CommandStyle = info.CommandStyle };
                            }
                        }
                        foreach (var item in userOrder_new)
                        {
                            // Each copy gets new command objects, so renumbering userOrder_new for
                            // the next copy leaves earlier copies as they were. For example, Cpnum
                            // 3 gives three full copies in sequence, labelled [第1份] to [第3份].
                            userOrder.Add(new PirntCommands() { Command = item.Command, CommandDesc = item.CommandDesc, IsContent = item.IsContent, CommandStyle = item.CommandStyle });
                        }
                    }

                    if (userOrder.Count == 0)
                    {
                        userOrder.AddRange(userOrder_new);
                    }

                    string strInt = string.Empty;
                    list.ForEach(x =>
                    {
                        strInt = strInt + x.IntId.ToString() + ",";
                    });

                    // finename receives the created file's name through ref and is used only in
                    // the log.
                    string finename = string.Empty;
                    //生成厨打任务

                    bool isCreateSucess = EvmetorFileAccess.CreateTask("N", Order.Billno + "_" + mo.TableNo + "-" + mo.MarkId, project.Id, userOrder, ref finename);


                    // Kitchen flags change only after the task file exists. A failed creation
                    // leaves the lines unflagged and is only logged.
                    if (isCreateSucess)
                    {
                        //生成成功后修改厨打标识
                        bool isUpdateSucess = kitchenPrintService.UpdateOrderDishKitchenPrintFlag(list, "1");

                        if (isUpdateSucess)
                        {
                            string infoSucess = "生成任务成功:" + string.Format("单号【{0}】,文件名【{1}】", Order.Billno, finename);
                            if (list != null && list.Count > 0)
                            {
                                infoSucess = infoSucess + Environment.NewLine + "品项：";
                                list.ForEach(x =>
                                {
                                    infoSucess = infoSucess + x.ChDishno + ","; ;
                                });
                                infoSucess = infoSucess.Trim(',');
                            }
                            infoSucess = infoSucess + Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                            KitchenPrintLog(project, null, null, infoSucess);
                        }
                        else
                        {
                            // A failed flag update does not undo the created task; it is only
                            // logged.
                            string infoSucess = "生成任务成功，更新状态失败:" + string.Format("单号【{0}】,文件名【{1}】", Order.Billno, finename);
                            infoSucess = infoSucess + Environment.NewLine + "原因:KitchenPrintService.UpdateOrderDishKitchenPrintFlag方法执行失败。";
                            infoSucess = infoSucess + Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                            KitchenPrintLog(project, null, null, infoSucess);
                        }

                    }
                    else
                    {
                        string infoSucess = "生成任务失败:" + string.Format("单号【{0}】", Order.Billno);
                        infoSucess = infoSucess + Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                        KitchenPrintLog(project, null, null, infoSucess);
                    }
                }
            }


            catch (Exception result)
            {
                // The full exception text, including the stack trace from ToString, goes to the
                // kitchen print log.
                Logger.WriteKitchenPrintLogs(string.Format("套餐明细厨打异常（一菜一单），原因：{0}", result.ToString()));
            }

        }
    }
}
