/*
 * Turns one batch of ordered dishes into kitchen print tasks for one print project and returns the
 * last task file name. It derives column widths from the project's paper profile and builds one
 * shared header of print commands from the order and the print setting. It then splits the dishes
 * by project.BillType: per small or big category ("2", "3"), per table ("4"), or otherwise per
 * dish, where only "1" writes tasks and set-meal children go to SuitDishPrint. Each ticket is
 * repeated cpCount times and written with EvmetorFileAccess.CreateTask, and its dishes are flagged
 * through UpdateOrderDishKitchenPrintFlag only when that task was created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using System.Drawing;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Core;
using PirntCommands = EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands;

namespace EVMETOR.Client.Common.KitchenProjectSet
{
    /// <summary>
    /// 创建生产任务
    /// </summary>
    public static partial class CreateTaskManage
    {
        /// <summary>
        /// 厨房打印明细(普通厨房打印)
        /// </summary>
        /// <param name="listDishes"></param>
        /// <param name="project"></param>
        /// <param name="Order"></param>
        /// <param name="printName"></param>
        /// <param name="curOrderAllDishes"></param>
        /// <returns></returns>
        public static string GetKitchenCommonPrint(List<OrderDishModel> listDishes,
            CpProjectModel project, OrderMasterModel Order, string printName,List<OrderDishModel> curOrderAllDishes)
        {
            // Every CreateTask call below receives this variable by ref, and the method returns it
            // at the end. When several tickets are written, only the name left by the last call
            // survives. It stays empty when no CreateTask call is reached.
            string TaskFileName = string.Empty;
            // The numbered step markers go to the kitchen print step log, so a stalled run can be
            // traced to the last step it reached. Step 30 is written only from the catch block.
            EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤9】");
            // Sorting by IntId puts the dishes in ordering sequence, which the category and
            // per-dish tickets rely on for their line order. A null list is skipped here, but the
            // grouping branches below call FindAll on listDishes directly, so callers are expected
            // to pass a non-null list.
            if (listDishes != null && listDishes.Count > 0)
            {
                listDishes = listDishes.OrderBy(d => d.IntId).ToList();
            }

            // cuiOrderAllDishes is filled only for hurry tickets (催菜单) and reprint tickets (重打单).
            // It holds every dish of the bill as read from the order service by bill number. The
            // category branch uses it to find a set-meal parent row that is missing from this
            // batch, and the per-dish branch passes it on to SuitDishPrint.
            List<OrderDishModel> cuiOrderAllDishes = null;
            if (printName.Equals("催菜单", StringComparison.CurrentCultureIgnoreCase) || printName.Equals("重打单", StringComparison.CurrentCultureIgnoreCase))
            {
                IOrderTempService _orderService = Middleware.ServiceProxy.Create<IOrderTempService>();
                cuiOrderAllDishes = _orderService.GetOrderDishesInfoByBillno(Order.Billno);
            }

            // The three service proxies are created once per call and reused inside the loops.
            // They are used for the printed-flag updates, the system parameter read just below,
            // and the per-dish unit-name lookups, which make one call per printed row.
            IKitchenPrintService _kitchenPrintService = Middleware.ServiceProxy.Create<IKitchenPrintService>();
            ISysParameterService _sysPSvr = Middleware.ServiceProxy.Create<ISysParameterService>();
            IOperatorService _operSvr = Middleware.ServiceProxy.Create<IOperatorService>();
            // SuitDishPrintStyle decides which set-meal rows appear, judged by the checks below.
            // With "0" only parent rows (ChSuitflag "P") print; with "1" only child rows ("Y")
            // print; with "2" both print. Any other stored value skips both kinds. A missing or
            // empty parameter falls back to "2".
            string suitDishPrintStyle = _sysPSvr.GetSysParmsValue("SuitDishPrintStyle");
            if (string.IsNullOrEmpty(suitDishPrintStyle))
            {
                suitDishPrintStyle = "2";//主菜+套菜明细打印
            }

            // Any exception inside the block writes the step-30 marker and is rethrown to the
            // caller. Tasks already written and dishes already flagged before the failure stay as
            // they are, because nothing here undoes them.
            try
            {
                // The defaults describe 32 columns split as name 16, quantity 8 and price 8, which
                // add up to the full width. They stay in force when project.Repno matches none of
                // the three codes below, and the 58mm setting read next is then the one used for
                // every option.
                int PaperWidth = 32;
                int DishNameWidth = 16;
                int DishUnitWidth = 8;
                int DishPriceWidth = 8;
                //小票的宽度

                EVMETOR.Client.Common.SetModels.KitchenPrintSetting _Setting = ClientConfig.Current.GetKitchenPrint("Setting58") as EVMETOR.Client.Common.SetModels.KitchenPrintSetting;//打印纸宽
                // Repno picks the paper profile: "3001" reads the 58mm setting, "3002" the 76mm
                // one and "3003" the 80mm one, as the inline comments say. All widths here are
                // counted in printer columns, and the rest of the method compares them with byte
                // counts.
                if (project.Repno == "3001")
                {
                    _Setting = ClientConfig.Current.GetKitchenPrint("Setting58") as EVMETOR.Client.Common.SetModels.KitchenPrintSetting;//打印纸宽
                    // A Width that TryInt turns into 0 becomes 32. For example, Width "40" gives
                    // PaperWidth 40, which is above 20, so the name column is 40 - 16 = 24 and
                    // quantity and price keep 8 each.
                    PaperWidth = _Setting.Width.TryInt() == 0 ? 32 : _Setting.Width.TryInt();
                    if (PaperWidth > 20)
                    {
                        DishNameWidth = PaperWidth - 16;
                        DishUnitWidth = 8;
                        DishPriceWidth = 8;
                    }
                    else
                    {
                        DishNameWidth = PaperWidth / 2;
                        DishUnitWidth = PaperWidth / 2;
                        DishPriceWidth = PaperWidth / 2;

                    }
                }
                else if (project.Repno == "3002")
                {
                    _Setting = ClientConfig.Current.GetKitchenPrint("Setting76") as EVMETOR.Client.Common.SetModels.KitchenPrintSetting;//打印纸宽
                    // For 76mm paper a stored Width of exactly 32, the 58mm default, is read as
                    // 40. Any other value is used as is, so 48 gives a name column of 48 - 16 =
                    // 32. A value TryInt turns into 0 stays 0 and lands in the half-width branch
                    // with every column 0.
                    PaperWidth = _Setting.Width.TryInt() == 32 ? 40 : _Setting.Width.TryInt();//76mm热敏打印机
                    DishNameWidth = 24;
                    DishUnitWidth = 8;
                    DishPriceWidth = 8;

                    if (PaperWidth > 25)
                    {
                        DishNameWidth = PaperWidth - 16;
                        DishUnitWidth = 8;
                        DishPriceWidth = 8;
                    }
                    else
                    {
                        DishNameWidth = PaperWidth / 2;
                        DishUnitWidth = PaperWidth / 2;
                        DishPriceWidth = PaperWidth / 2;

                    }

                }
                else if (project.Repno == "3003")
                {
                    _Setting = ClientConfig.Current.GetKitchenPrint("Setting80") as EVMETOR.Client.Common.SetModels.KitchenPrintSetting;//打印纸宽
                    PaperWidth = _Setting.Width.TryInt() == 32 ? 42 : _Setting.Width.TryInt();//80mm热敏打印机
                    DishNameWidth = 26;
                    DishUnitWidth = 8;
                    DishPriceWidth = 8;

                    if (PaperWidth > 25)
                    {
                        DishNameWidth = PaperWidth - 16;
                        DishUnitWidth = 8;
                        DishPriceWidth = 8;
                    }
                    else
                    {
                        DishNameWidth = PaperWidth / 2;
                        DishUnitWidth = PaperWidth / 2;
                        DishPriceWidth = PaperWidth / 2;

                    }
                }

                // When prices are hidden (IsDishPrice "N"), the price column's 8 columns move to
                // the name and the price width drops to 0. On 32-column paper this gives name 24,
                // quantity 8, price 0. When prices are shown, the price width is forced to 8 here,
                // whatever the profile branch set.
                DishNameWidth = _Setting.IsDishPrice == "N" ? DishNameWidth + 8 : DishNameWidth;
                DishPriceWidth = _Setting.IsDishPrice == "N" ? 0 : 8;

                // GetCommands replaces the empty list with the printer's base command sequence. It
                // receives the line spacing (default 0), the alarm order (default empty), the
                // first character of Printcut as the cut flag (default 'N'), the project name only
                // when PrintName is "Y", and the font (default 1).
                List<PirntCommands> commandList = new List<PirntCommands>();
                //获取打印机打印命令
                commandList = GetCommands(project.Space ?? 0, project.Alarmorder ?? "", string.IsNullOrEmpty(project.Printcut) ? 'N' : project.Printcut.ToCharArray()[0],
                    project.PrintName != "" && project.PrintName == "Y" ? project.ProjectName ?? "" : "",
                    project.Font ?? 1);
                // isSetCPPrint tells the copy loops to look for a copy-number placeholder. It is
                // set for the print-time line as well, and in that case the loops find no
                // placeholder and leave the commands unchanged.
                bool isSetCPPrint = false;
                //追加设置数据
                if (project.CpPrint == "Y")
                {
                    // Both inserts use index 3, so GetCommands must return at least three
                    // commands, or List.Insert throws ArgumentOutOfRangeException. The print-time
                    // insert runs second, so it lands in front of the "第N份" placeholder. The copy
                    // loops later swap that placeholder for the copy number.
                    commandList.Insert(3, new PirntCommands { Command = "第N份", CommandDesc = "", IsContent = true });
                    isSetCPPrint = true;
                }

                if (_Setting.IsPrintCurDateTime == "Y")
                {
                    // The print time is taken once, so every ticket and every copy made in this
                    // call shows the same time stamp.
                    commandList.Insert(3, new PirntCommands { Command = "打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), CommandDesc = "", IsContent = true });
                    isSetCPPrint = true;
                }

                // cpCount is the number of copies of each ticket. A zero, negative or unparsable
                // Cpnum gives one copy.
                int cpCount = project.Cpnum.TryInt();
                if (cpCount <= 0)
                {
                    cpCount = 1;
                }
                
                // The header is rebuilt from fresh PirntCommands objects that carry only Command,
                // CommandDesc, IsContent and CommandStyle. Each later header line goes onto this
                // copy, and commandList is not read again below.
                List<PirntCommands> oldcommandList = new List<PirntCommands>();
                foreach (PirntCommands c in commandList)
                {
                    oldcommandList.Add(new PirntCommands { Command = c.Command, CommandDesc = c.CommandDesc, IsContent = c.IsContent, CommandStyle = c.CommandStyle });
                }
                bool isTitle = false;
                List<string> printLst = new List<string>() {
                    "催菜",
                    "转菜",
                    "退项",
                    "转台",
                    "重打",
                    "挂起",
                    "叫起",
                    "加菜",
                    "补打" };
                // If the ticket name contains any listed keyword (for example 催菜 hurry, 退项 return,
                // 转台 table change or 加菜 added dish), the ticket title is printed even when the
                // IsTitle setting is off. Contains is a substring test, so "催菜单" matches "催菜".
                var btwPrintName = printLst.Where(name => printName.Contains(name));//当工单名称为这些时候，均需要打印菜单类型名
                if (btwPrintName != null && btwPrintName.Count() > 0)
                {
                    isTitle = true;
                }

                // The title is printed in the large size with last argument "2", while every
                // ordinary header line below passes "1".
                if (_Setting.IsTitle == "Y" || isTitle)
                {
                    CreatePirntCommands(oldcommandList, printName, "大号字", PaperWidth, "2");
                }

                if (_Setting.IsBranch == "Y")
                {
                    // The store line takes the company name from ClientConfig.Current.OwnerBranch,
                    // so that must be set whenever IsBranch is "Y".
                    CreatePirntCommands(oldcommandList, "门店名称:" + ClientConfig.Current.OwnerBranch.VchCompany, _Setting.TitleSize, PaperWidth, "1");
                }

                //当前打印餐牌桌
                var strTables = string.Empty;
                // Only the first table decides whether the table list is built. It uses TableName
                // when one is present, otherwise TableNo. FirstOrDefault on an empty Tables
                // collection returns null and the property access then throws, so at least one
                // table is required.
                var firstTableNo = string.IsNullOrEmpty(Order.Tables.FirstOrDefault().TableName) ? Order.Tables.FirstOrDefault().TableNo : Order.Tables.FirstOrDefault().TableName;

                // When the first table's label contains "转", strTables stays empty. A table line,
                // if enabled, then carries no table text until the per-ticket replacement below
                // fills it in.
                if (!firstTableNo.Contains("转"))
                {
                    // ToList copies only the collection, so x is the order's own table model.
                    // Writing TableName here fills the name that the per-ticket table replacement
                    // later reads from the same table object.
                    Order.Tables.ToList().ForEach(x =>
                    {
                        DiningTableModel modle = null;
                        if (ClientConfig.Current.AllTablesInfo != null)
                        {
                            // The lookup is an exact, case-sensitive match on table number and
                            // takes the first hit. Without a match, or without cached table info,
                            // the table keeps the name it arrived with.
                            modle = ClientConfig.Current.AllTablesInfo.Where(p => p.Tableno.Equals(x.TableNo)).FirstOrDefault();
                        }
                        if (modle != null)
                        {
                            x.TableName = modle.Tablename;
                        }

                        // Each table contributes its name, or its number when no name is known,
                        // followed by a comma. Tables "T01" and "T02" give "T01,T02,", and the
                        // comma is trimmed where the text is used.
                        if (string.IsNullOrEmpty(x.TableName))
                        {
                            strTables += x.TableNo + ",";
                        }
                        else
                        {
                            strTables += x.TableName + ",";
                        }

                    });
                }

                // A ticket name containing "#" skips the whole table, pickup-number and
                // flow-number block. It only prints its own title, with the "[厨]" tag removed, and
                // only when the IsTitle setting has not already printed a title.
                if (printName.Contains("#"))
                {
                    if (_Setting.IsTitle != "Y")
                    {
                        CreatePirntCommands(oldcommandList, printName.Replace("[厨]", ""), "大号字", PaperWidth, "2");
                    }
                }
                else
                {
                    // An empty FlowNoLen is set to "4" on the setting object itself, so later
                    // readers of this _Setting see "4" as well. Both the pickup-number and
                    // flow-number code parse it with int.Parse, so a non-numeric value throws and
                    // ends in the catch block.
                    if (string.IsNullOrEmpty(_Setting.FlowNoLen))
                    {
                        _Setting.FlowNoLen = "4";
                    }
                    //流水打印
                    if (_Setting.IsTableNo == "Y" && !strTables.TrimEnd(new char[] { ',' }).Equals("Q000"))
                    {
                        // 打印餐牌桌
                        string printTableText = "";
                        // The label depends on the sale mode: "table" mode, matched
                        // case-insensitively, prints 餐桌 (table) and any other mode prints 餐牌号
                        // (table card). The per-ticket replacement further down searches only for
                        // "餐桌: ", so the card label keeps the full table list.
                        if (ClientConfig.Current.SaleMode != null && ClientConfig.Current.SaleMode.ToLower() == "table")
                        {
                            printTableText = $"餐桌: {strTables.TrimEnd(new char[] { ',' })}";
                        }
                        else
                        {
                            printTableText = $"餐牌号: {strTables.TrimEnd(new char[] { ',' })}";
                        }
                        // The table line always uses the large style, and ";;;" in CommandDesc is
                        // the same marker used for detail lines in any size other than 小号字.
                        oldcommandList.Add(new PirntCommands { Command = $"{printTableText}", CommandDesc = ";;;", IsContent = true, CommandStyle = GetSizeStyle("大号字",  printTableText, string.Empty) });
                    }
                    else
                    {
                        //打印取餐号
                        if (_Setting.IsGetFoodNo == "Y")
                        {
                            string prefix = "取餐号:";
                            // The pickup number is the order's own GetFoodNo, trimmed, or else "A"
                            // plus the last four characters of Billno. Billno "1234567890" gives
                            // "A7890". A Billno shorter than four characters makes Substring
                            // throw.
                            string newGetFoodNo = string.IsNullOrWhiteSpace(Order.GetFoodNo) ? "A" + Order.Billno.Substring(Order.Billno.Length - 4, 4) : Order.GetFoodNo.Trim();

                            // A leading "A" or "B" (case-sensitive) or "Z" (either case) moves
                            // into the label, and the rest is cut to its last FlowNoLen
                            // characters. For example "A00123" with FlowNoLen 4 gives label
                            // "取餐号:A" and digits "00123" cut to "0123", printed as "取餐号:A0123".
                            if (newGetFoodNo.StartsWith("A") || newGetFoodNo.StartsWith("B") || newGetFoodNo.StartsWith("Z", StringComparison.CurrentCultureIgnoreCase))
                            {
                                prefix += newGetFoodNo.Substring(0, 1);
                                newGetFoodNo = newGetFoodNo.Substring(1);
                            }

                            int num = int.Parse(_Setting.FlowNoLen);
                            if (newGetFoodNo.Length > num)
                            {
                                newGetFoodNo = newGetFoodNo.Substring(newGetFoodNo.Length - num , num);
                            }

                            var getFoodNo = prefix + newGetFoodNo;
                            oldcommandList.Add(new PirntCommands { Command = $"{getFoodNo}", CommandDesc = ";;;", IsContent = true, CommandStyle = GetSizeStyle("大号字", $"{getFoodNo}", string.Empty)});
                        }
                    }

                    if (_Setting.IsFlowNo == "Y")
                    {
                        int num = int.Parse(_Setting.FlowNoLen);
                        // The flow number is the POS number, a dash, and the last FlowNoLen
                        // characters of Billno, unless IsNotShowPosNo is "Y". PosNo "01", Billno
                        // ending "56789" and length 4 give "01-6789". A Billno shorter than
                        // FlowNoLen makes Substring throw.
                        var flowNo = (_Setting.IsNotShowPosNo.Equals("Y") ? string.Empty : ClientConfig.Current.PosNo + "-") + Order.Billno.Substring(Order.Billno.Length - num, num);
                        CreatePirntCommands(oldcommandList, $"流水号: {flowNo}", _Setting.FlowNoSize, PaperWidth, "1");
                    }
                }
                //打印单号
                if (_Setting.IsPayNo == "Y")
                {
                    // The full bill number prints on its own line in the title size when IsPayNo
                    // is "Y".
                    CreatePirntCommands(oldcommandList, $"单号: {Order.Billno}", _Setting.TitleSize, PaperWidth, "1");
                }

                // The scheduled time is printed only for pickup orders (fEatModel "2") or takeaway
                // orders (IsWMOrder), and only when the DiningDate option is on. Pickup orders get
                // the 取餐时间 (pickup time) label and takeaway orders get 送达时间 (delivery time).
                if ((Order.fEatModel == "2" || Order.IsWMOrder) && _Setting.DiningDate == "Y" && Order.Diningtime != null)
                {
                    //取餐，外卖订单，要显示预定日期
                    if (Order.Diningtime != Convert.ToDateTime("0001-01-01 00:00:00") && Order.Diningtime.CompareTo(Convert.ToDateTime("2010-01-01 00:00:00")) > 0)
                    {
                        CreatePirntCommands(oldcommandList, $"{(Order.fEatModel == "2" ? "取餐时间" : "送达时间")}: {Order.Diningtime.ToString("yyyy-MM-dd HH:mm:ss")}", _Setting.TitleSize, PaperWidth, "1");
                    }
                    else
                    {
                        var msg = "送达时间:立即送出";
                        if (Order.fEatModel == "2")
                        {
                            msg = "";
                        }

                        if (!string.IsNullOrWhiteSpace(msg))
                        {
                            CreatePirntCommands(oldcommandList, $"{msg}", _Setting.TitleSize, PaperWidth, "1");
                        }
                    }
                }
                if (_Setting.IsOrder == "Y")
                {
                    string cashier = "";
                    // The ordering operator comes from the first dish of the first table, or from
                    // the table's OperID when that table has no dishes. The id is trimmed and
                    // matched against the cached operator list to get a display name. When no name
                    // is found, the raw id is printed.
                    string operid = Order.Tables[0].OrderDishes.Count > 0 ? Order.Tables[0].OrderDishes[0].VchOperID : Order.Tables[0].OperID;
                    if (!string.IsNullOrEmpty(operid) && ClientConfig.Current.AllOperatorInfo != null && ClientConfig.Current.AllOperatorInfo.Count > 0)
                    {
                        OperatorModel curO = ClientConfig.Current.AllOperatorInfo.Where(o => o.VchOperID.Equals(operid.Trim())).FirstOrDefault();
                        if (curO != null)
                        {
                            cashier = curO.VchOperator;
                        }
                    }
                    if (string.IsNullOrWhiteSpace(cashier))
                    {
                        cashier = operid;
                    }
                    CreatePirntCommands(oldcommandList, "点菜员:" + cashier, _Setting.TitleSize, PaperWidth, "1");
                }
                //人数打印
                if (_Setting.IsSetPeople == "Y")
                {
                    // The guest count comes from the first table only, even when the order spans
                    // several tables.
                    CreatePirntCommands(oldcommandList, "人数:" + Order.Tables[0].Person, _Setting.TitleSize, PaperWidth, "1");
                }
                if (_Setting.IsDate == "Y")
                {

                    // Reprint, supplementary and hurry tickets (重打单, 补打单, 催菜单) show the first
                    // ordering time, FristOrderDishDate. They fall back to the first table's
                    // DtOperdate when that value is DateTime.MinValue. Other tickets show the
                    // first table's first dish time, or the table time when the table has no
                    // dishes.
                    if (printName == "重打单" || printName == "补打单" || printName == "催菜单")
                    {
                        CreatePirntCommands(oldcommandList, "落单时间:" + (Order.FristOrderDishDate == DateTime.MinValue ? Order.Tables[0].DtOperdate : Order.FristOrderDishDate).ToString("yyyy-MM-dd HH:mm:ss"), _Setting.TitleSize, PaperWidth, "1");
                    }
                    else
                    {
                        var dtOperdate = Order.Tables[0].DtOperdate.ToString("yyyy-MM-dd HH:mm:ss");
                        if (Order.Tables[0].OrderDishes != null && Order.Tables[0].OrderDishes.Count > 0)
                        {
                            dtOperdate = Order.Tables[0].OrderDishes[0].DtOperdate.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                    
                        CreatePirntCommands(oldcommandList, "落单时间:" + dtOperdate, _Setting.TitleSize, PaperWidth, "1");
                    }
                }
                //备注打印
                if (_Setting.IsMemo.IsTrue() && !string.IsNullOrWhiteSpace(Order.Tables[0].Memo))
                {
                    CreatePirntCommands(oldcommandList, "备注:" + Order.Tables[0].Memo.Trim(';'), _Setting.MemoSize, PaperWidth, "1");
                }
                //订单备注
                if (!string.IsNullOrWhiteSpace(Order.Tables[0].BillnoMemo))
                {
                    CreatePirntCommands(oldcommandList, "订单备注:" + Order.Tables[0].BillnoMemo.Trim(';'), _Setting.MemoSize, PaperWidth, "1");
                }

                // A row of PaperWidth dashes closes the header; every ticket copies the header up
                // to and including this line.
                oldcommandList.Add(new PirntCommands { Command = "".PadLeft(PaperWidth, '-'), CommandDesc = "", IsContent = true, CommandStyle = null });

                // ChangeCpPrint value 2 gates the column heading here and, below, every dish line,
                // total and end-of-bill text. With any other value the tickets carry only the
                // header, yet tasks are still created and the dishes still flagged as printed.
                if (ClientConfig.Current.ChangeCpPrint == 2)
                {
                    // The heading row uses the same column widths as the dish rows: 品名 (name) and
                    // 数量 (quantity) left-aligned, then 价格 (price) right-aligned. The price cell is
                    // left out entirely when prices are hidden.
                    oldcommandList.Add(new PirntCommands { Command = PrintStrAlign("品名", DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign("数量", DishUnitWidth, ContentAlignment.MiddleLeft) + (_Setting.IsDishPrice == "N" ? "" : PrintStrAlign("价格", DishPriceWidth, ContentAlignment.MiddleRight)), CommandDesc = "", IsContent = true, CommandStyle = null });
                }

                
                //单明细 主菜+套菜主菜明细 套菜明细    一小类一打   大类 小类

                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤10】");
                //一小类一打印
                decimal typetotalNum = 0;
                decimal typetotalAmount = 0;
                // kindId numbers the tickets in the log messages only, and isTaskCreated holds the
                // CreateTask result for the current category ticket.
                bool isTaskCreated = false;
                int kindId = 0;
                // BillType "2" makes one ticket per small category (series plus type) and "3" one
                // ticket per big category (series) on each table, matching the 一小类一打 and 一大类一打
                // labels in the logs.
                if (project.BillType == "2" || project.BillType == "3")
                {
                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤11】");
                    foreach (var table in Order.Tables)
                    {
                        typetotalNum = 0;
                        typetotalAmount = 0;
                        // Each table is handled on its own, so a category that appears on two
                        // tables gives two tickets.
                        var tableDishs = listDishes.FindAll(x => x.ChTableno == table.TableNo);
                        if (tableDishs.Count > 0)
                        {
                            tableDishs = tableDishs.OrderBy(x => x.IntId).ToList();
                        }
                        // typeString records the category keys already printed for this table, so
                        // each category is built once, when its first dish is reached. For "2" the
                        // key is the trimmed series and type joined, so series "01" and type "03"
                        // give "0103". For "3" it is the untrimmed series number, added the same
                        // way after the ticket.
                        ArrayList typeString = new ArrayList();
                        foreach (OrderDishModel dish in tableDishs)
                        {
                            if (project.BillType == "2" && typeString.Contains(dish.Dish.ChSeriesno.Trim() + dish.Dish.ChTypeno.Trim()))
                            {
                                continue;
                            }
                            else if (project.BillType == "3" && typeString.Contains(dish.Dish.ChSeriesno))
                            {
                                continue;
                            }

                            var smallDishType = new List<PirntCommands>();
                            // ToList copies the list but not the command objects. A later change
                            // to a command's text, such as the table line, also changes the
                            // header objects that later tickets share.
                            smallDishType.AddRange(oldcommandList.ToList());
                            // The category members are taken from the whole batch, filtered to
                            // this table, in the IntId order set at the top of the method. ToList
                            // gives a separate list, so the parent rows inserted below do not
                            // reach listDishes.
                            List<OrderDishModel> smallSortdishs = listDishes;
                            if (project.BillType == "2")
                            {
                                smallSortdishs = listDishes.ToList().FindAll(x => x.Dish.ChTypeno.Trim() == dish.Dish.ChTypeno.Trim() && x.ChTableno == dish.ChTableno && x.Dish.ChSeriesno.Trim() == dish.Dish.ChSeriesno.Trim());
                            }
                            else if (project.BillType == "3")
                            {
                                smallSortdishs = listDishes.ToList().FindAll(x => x.Dish.ChSeriesno.Trim() == dish.Dish.ChSeriesno.Trim() && x.ChTableno == dish.ChTableno);
                            }
                            decimal smalltotalNum = 0;
                            typetotalNum = 0;
                            // The totals are reset per category, so the 合计 line shows that
                            // ticket's quantity and amount only.
                            typetotalAmount = 0;

                            if (ClientConfig.Current.ChangeCpPrint == 2)
                            {
                                #region 厨打内容
                                kindId++;
                                string logInfo = $"##[{Order.Billno}]打印第{kindId.ToString()}单";

                                if (smallSortdishs != null && smallSortdishs.Count > 0)
                                { 
                                    logInfo += Environment.NewLine + "品项：";
                                    smallSortdishs.ForEach(x => { logInfo += x.ChDishno + ","; });
                                    logInfo = logInfo.Trim(',') + Environment.NewLine;
                                }

                                // The log entry names the ticket number and the dish numbers in
                                // it, for example "##[B100]打印第2单" followed by "品项：D01,D02".
                                KitchenPrintLog(project, null, null, logInfo);

                                int sortNo = 1;
                                // For each set-meal child ("Y"), the parent row ("P") is looked up
                                // by matching the child's ParentFlowid to the parent's IntId and
                                // the child's ChSuitno to the parent's dish number. Only when the
                                // parent is not already in this category is the wider bill list
                                // searched. Count is read again on every pass, so inserted rows
                                // are included in the loop.
                                for (int i = 0; i < smallSortdishs.Count; i++)
                                {
                                    OrderDishModel curModel = smallSortdishs[i];
                                    if ("Y".Equals(curModel.ChSuitflag))
                                    {
                                        OrderDishModel suitDish = smallSortdishs.Where(p =>
                                                p.IntId == curModel.ParentFlowid
                                                && !String.IsNullOrWhiteSpace(curModel.ChSuitno)
                                                && p.ChDishno.Trim().Equals(curModel.ChSuitno.Trim())
                                                && !String.IsNullOrWhiteSpace(p.ChSuitflag)
                                                && p.ChSuitflag.Equals("P", StringComparison.CurrentCultureIgnoreCase))
                                            .FirstOrDefault();
                                        if (suitDish == null)
                                        {
                                            // Hurry and reprint tickets search the bill list
                                            // fetched from the service, and all other tickets
                                            // search curOrderAllDishes from the caller. That
                                            // argument is dereferenced without a null check
                                            // whenever a child's parent is missing.
                                            if (printName.Equals("催菜单", StringComparison.CurrentCultureIgnoreCase) || printName.Equals("重打单", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                if (cuiOrderAllDishes != null && cuiOrderAllDishes.Count > 0)
                                                {
                                                    suitDish = cuiOrderAllDishes.Where(p =>
                                                        p.IntId == curModel.ParentFlowid
                                                        && !String.IsNullOrWhiteSpace(curModel.ChSuitno)
                                                        && p.ChDishno.Trim().Equals(curModel.ChSuitno.Trim())
                                                        && !String.IsNullOrWhiteSpace(p.ChSuitflag)
                                                        && p.ChSuitflag.Equals("P", StringComparison.CurrentCultureIgnoreCase))
                                                    .FirstOrDefault();
                                                }
                                            }
                                            else
                                            {
                                                suitDish = curOrderAllDishes.Where(p =>
                                                    p.IntId == curModel.ParentFlowid
                                                    && !String.IsNullOrWhiteSpace(curModel.ChSuitno)
                                                    && p.ChDishno.Trim().Equals(curModel.ChSuitno.Trim())
                                                    && !String.IsNullOrWhiteSpace(p.ChSuitflag)
                                                    && p.ChSuitflag.Equals("P", StringComparison.CurrentCultureIgnoreCase))
                                                .FirstOrDefault();
                                            }

                                            if (suitDish != null)
                                            {
                                                // The parent is inserted in front of the child. The
                                                // child moves to index i + 1 and is examined again
                                                // on the next pass, and it then finds the parent in
                                                // the list, so each parent is added once per
                                                // category even when it has several children.
                                                smallSortdishs.Insert(i, suitDish);
                                            }
                                        }

                                    }
                                }
                                foreach (var dishRow in smallSortdishs)
                                {
                                    // isMain false means the row prints without a quantity and
                                    // adds nothing to the quantity total, though its amount is
                                    // still added to the price total below.
                                    bool isMain = true;//是否是主菜品标识
                                    string str = string.Empty;
                                    if ("P".Equals(dishRow.ChSuitflag))
                                    {
                                        if (suitDishPrintStyle.Equals("2") || suitDishPrintStyle.Equals("0"))
                                        {
                                            isMain = false;
                                            if (printName.Contains("退项"))
                                            {
                                                // On return tickets (name containing 退项) a parent
                                                // row gets "    [属]" in front of "[主]", and a child
                                                // row gets "[退]" in front of "  [套]". The continue
                                                // skips rows that the set-meal style hides, and it
                                                // also skips the sortNo increment.
                                                str += "    [属]";
                                            }

                                            str += "[主]";
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    if ("Y".Equals(dishRow.ChSuitflag))
                                    {
                                        if (suitDishPrintStyle.Equals("2") || suitDishPrintStyle.Equals("1"))
                                        {
                                            if (printName.Contains("退项"))
                                            {
                                                str += "[退]";
                                            }

                                            str += "  [套]";
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    // A row whose returned quantity exceeds its ordered quantity
                                    // is tagged [退] once. Its printed quantity comes out negative:
                                    // ordered 1, returned 2 prints -1.
                                    if (dishRow.NumBack > dishRow.NumNum)
                                    {
                                        if (!str.Contains("[退]"))
                                        {
                                            str += "[退]";
                                        }
                                    }

                                    // The hold tag [挂] goes in front of the other tags, and only
                                    // on rows that are not marked returned.
                                    if (!str.Contains("[退]") && !string.IsNullOrEmpty(dishRow.ChHungflag) &&
                                        dishRow.ChHungflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        str = "[挂]" + str;
                                    }
                                    // NumberPrint picks the line prefix: the dish's own IntId for
                                    // 打印点菜序号, or this ticket's running sortNo for 打印本单排序号. Any
                                    // other value gives no prefix. sortNo counts only rows
                                    // actually printed.
                                    var numberPrint = _Setting.NumberPrint;
                                    string serialNo = string.Empty;
                                    switch (numberPrint)
                                    {
                                        case "打印点菜序号":
                                            serialNo = dishRow.IntId + ". ";
                                            break;
                                        case "打印本单排序号":
                                            serialNo = sortNo + ". ";
                                            break;
                                    }
                                    // The line text joins the prefix, a [转] tag when the ticket
                                    // name contains 转, the status tags, the dish name, and the
                                    // spec in brackets. For example prefix "3. ", tag "[退]", name
                                    // "Noodles" and spec "Large" give "3. [退]Noodles(Large)".
                                    string curDishName = $"{serialNo}{(printName.Contains("转") ? "[转]" : "")}{str}{dishRow.ChDishName}{(string.IsNullOrEmpty(dishRow.VchSpec) ? "" : "(" + dishRow.VchSpec + ")")}";
                                    //分割线

                                    string format1 = "0.".PadRight(_Setting.DishNumLen.TryInt() + 2, '0');
                                    // The quantity format is "0." padded with DishNumLen zeros,
                                    // with a bare trailing dot removed. Length 2 gives "0.00", so
                                    // 1.5 prints "1.50". Length 0 or an unparsable value gives
                                    // "0", which prints whole numbers.
                                    format1 = format1.TrimEnd('.');
                                    string dishNum = "";
                                    if (isMain)
                                    {
                                        dishNum = (dishRow.NumNum - dishRow.NumBack).ToString(format1);
                                        smalltotalNum = smalltotalNum + (dishRow.NumNum - dishRow.NumBack);
                                        typetotalNum += dishRow.NumNum - dishRow.NumBack;
                                        if (_Setting.IsDishUnit == "Y")
                                        {
                                            // The unit name is fetched from the operator service
                                            // once for each printed main row, and appended
                                            // straight after the digits, as in "2份".
                                            string unitName = _operSvr.GetUnitNameByDishNo(dishRow.Dish.ChDishno.Trim());
                                            dishNum += unitName;
                                        }
                                    }
                                    // The ticket amount always uses NumPrice times the net
                                    // quantity, including for parent rows, even when the price
                                    // column shows NumPerPriceAddSuit instead.
                                    typetotalAmount += (dishRow.NumNum - dishRow.NumBack) * dishRow.NumPrice;
                                    string format = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                                    format = format.TrimEnd('.');
                                    string dishPrice = dishRow.NumPrice.ToString(format);
                                    // A positive NumChangamt switches only the displayed price to
                                    // NumPerPriceAddSuit, formatted with DishPriceLen decimals the
                                    // same way as the quantity.
                                    if (dishRow.NumChangamt > 0)
                                    {
                                        dishPrice = dishRow.NumPerPriceAddSuit.ToString(format);
                                    }
                                    //菜名长度取最大
                                    int dishNameLen = "大号字".Equals(_Setting.DetailSize) ? Encoding.Default.GetByteCount(curDishName) * 2 : Encoding.Default.GetByteCount(curDishName);
                                    // Widths are byte counts under Encoding.Default, so the column
                                    // count of a CJK character depends on the system code page.
                                    // The name's count is doubled for the large detail size,
                                    // because each large character takes two columns.
                                    int dishNumLen = Encoding.Default.GetByteCount(dishNum);
                                    int priceLen = _Setting.IsDishPrice == "N" ? 0 : Encoding.Default.GetByteCount(dishPrice);
                                    //菜品名称过长换行打印
                                    if (!(dishNameLen <= DishNameWidth - 1 && DishNameWidth + dishNumLen <= PaperWidth) || (_Setting.IsDishPrice == "N" && DishNameWidth + DishUnitWidth + priceLen > PaperWidth))
                                    {
                                        // The dish is split over lines when the name does not fit
                                        // in DishNameWidth - 1 columns, or when the name column
                                        // plus the quantity exceeds the paper. On 32 columns with
                                        // prices shown (name 16), a 20-byte name exceeds 15 and
                                        // wraps. It is cut into pieces only when it is wider than
                                        // the whole paper; otherwise it gets a line to itself.
                                        if (dishNameLen > PaperWidth)
                                        {
                                            // SplitDishName cuts the text into paper-width pieces,
                                            // told whether the large size is in use. Each piece
                                            // becomes its own line, and the quantity and price
                                            // follow on one more line.
                                            var listDishNames = SplitDishName(curDishName, PaperWidth, "大号字".Equals(_Setting.DetailSize));
                                            foreach (var name in listDishNames)
                                            {
                                                var nameWidth = "大号字".Equals(_Setting.DetailSize) ? Encoding.Default.GetByteCount(name) * 2 : Encoding.Default.GetByteCount(name);
                                                // Only this category branch stamps IntId on the
                                                // detail commands. CommandDesc gets ";;;" for any
                                                // size other than an empty one or 小号字.
                                                smallDishType.Add(new PirntCommands { Command = name, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, name, ""), IntId = dishRow.IntId });
                                            }
                                            // The quantity line is padded so the digits start
                                            // under the quantity heading. With a name column of 16
                                            // and quantity "2", PadLeft(17) gives 16 spaces and
                                            // "2", aligned in 24 columns. The price follows,
                                            // right-aligned in 8.
                                            var dishString = PrintStrAlign(dishNum.PadLeft(DishNameWidth + dishNumLen, ' '), DishUnitWidth + DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                            if (_Setting.IsDishPrice == "N")
                                            {
                                                dishString = PrintStrAlign(dishNum, PaperWidth, ContentAlignment.MiddleRight);
                                            }
                                            if ("大号字".Equals(_Setting.DetailSize))
                                            {
                                                // In the large size, characters are double width, so
                                                // quantity and price are right-aligned in half the
                                                // paper: 16 columns on 32-column paper.
                                                dishString = PrintStrAlign(dishNum + " " + dishPrice, PaperWidth / 2, ContentAlignment.MiddleRight);
                                                if (_Setting.IsDishPrice == "N")
                                                {
                                                    // The large size without prices pads the quantity to
                                                    // DishNameWidth / 2 - dishNumLen + twice its length.
                                                    // With a name column of 24 and quantity "2", that is
                                                    // 12 - 1 + 2 = 13 characters: 12 spaces and "2".
                                                    dishString = dishNum.PadLeft(DishNameWidth / 2 - dishNumLen + dishNum.Length * 2, ' ');
                                                }
                                            }
                                            smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, ""), IntId = dishRow.IntId });
                                        }
                                        else
                                        {
                                            // A name that fits within the paper but not within its
                                            // column is printed whole on one line. The quantity
                                            // and price line is then built exactly as in the split
                                            // case.
                                            smallDishType.Add(new PirntCommands { Command = curDishName, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, curDishName, ""), IntId = dishRow.IntId });
                                            var dishString = PrintStrAlign(dishNum.PadLeft(DishNameWidth + dishNumLen, ' '), DishUnitWidth + DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                            if (_Setting.IsDishPrice == "N")
                                            {
                                                dishString = PrintStrAlign(dishNum, PaperWidth, ContentAlignment.MiddleRight);
                                            }

                                            if ("大号字".Equals(_Setting.DetailSize))
                                            {
                                                dishString = PrintStrAlign(dishNum + " " + dishPrice, PaperWidth / 2, ContentAlignment.MiddleRight);
                                                if (_Setting.IsDishPrice == "N")
                                                {
                                                    dishString = dishNum.PadLeft(DishNameWidth / 2 - dishNumLen + dishNum.Length * 2, ' ');
                                                }
                                            }
                                            smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, ""), IntId = dishRow.IntId });
                                        }
                                    }
                                    else
                                    {

                                        // A name that fits gives one row in three columns. On
                                        // 32-column paper with prices shown, the columns are name
                                        // 16, quantity 8 and price 8, right-aligned.
                                        string dishString = PrintStrAlign(curDishName, DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, DishUnitWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                        if (_Setting.IsDishPrice == "N")
                                        {
                                            // Without prices, the quantity cell gets the quantity
                                            // and price widths together. With the price width
                                            // already 0, that equals the quantity width alone.
                                            dishString = PrintStrAlign(curDishName, DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, DishUnitWidth + DishPriceWidth, ContentAlignment.MiddleLeft);
                                        }

                                        if ("大号字".Equals(_Setting.DetailSize))
                                        {
                                            // In the large size the name cell shrinks to half the
                                            // name column minus the quantity's bytes, the quantity
                                            // follows unpadded, and the price is padded before
                                            // alignment. A name column of 16 with quantity "1"
                                            // leaves 7 columns for the name.
                                            dishString = PrintStrAlign(curDishName, DishNameWidth / 2 - dishNumLen, ContentAlignment.MiddleLeft) + dishNum + PrintStrAlign(dishPrice.PadLeft(DishUnitWidth, ' '), DishPriceWidth - priceLen, ContentAlignment.MiddleRight);
                                            if (_Setting.IsDishPrice == "N")
                                            {
                                                dishString = PrintStrAlign(curDishName, DishNameWidth / 2, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, (DishUnitWidth + DishPriceWidth) / 2, ContentAlignment.MiddleLeft);
                                            }
                                        }
                                        smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, ""), IntId = dishRow.IntId });
                                    }

                                    // Each preparation item prints its VchPrintMemo, then
                                    // "*quantity" when ChQtyflag is Y or B in either case. When
                                    // prices are shown and NumPriceAdd is not zero, "(￥amount)"
                                    // follows as well. Numbers are written with two decimals and
                                    // then lose trailing zeros and the dot, so 2.50 shows "2.5"
                                    // and 3.00 shows "3".
                                    if (dishRow.Memo != null && dishRow.Memo.Count > 0)
                                    {
                                        string strMemo = string.Empty;
                                        dishRow.Memo.ToList().ForEach(x =>
                                        {
                                            if (_Setting.IsDishPrice == "Y")
                                            {
                                                if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B", }.Contains(x.ChQtyflag.ToUpper()))
                                                {
                                                    if (x.NumPriceAdd != 0m)
                                                    {
                                                        strMemo += $"{x.VchPrintMemo}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')}(￥{((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.')}),";
                                                    }
                                                    else
                                                    {
                                                        strMemo += $"{x.VchPrintMemo}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')},";
                                                    }
                                                }
                                                else
                                                {
                                                    if (x.NumPriceAdd != 0m)
                                                    {
                                                        strMemo += $"{x.VchPrintMemo}(￥{((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.')}),";
                                                    }
                                                    else
                                                    {
                                                        strMemo += $"{x.VchPrintMemo},";
                                                    }

                                                }
                                            }
                                            else
                                            {
                                                if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B" }.Contains(x.ChQtyflag.ToUpper()))
                                                {
                                                    strMemo += $"{x.VchPrintMemo}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')},";
                                                }
                                                else
                                                {
                                                    strMemo += $"{x.VchPrintMemo},";
                                                }
                                            }

                                            // Each item's surcharge, net quantity times
                                            // NumPriceAdd, is added to the ticket amount whether
                                            // or not prices are printed.
                                            typetotalAmount += (x.NumNum - x.NumBack) * x.NumPriceAdd;
                                        });
                                        // The trailing commas are stripped, so items A and B end
                                        // up as "做法:A,B" in the detail size.
                                        strMemo = strMemo.TrimEnd(",".ToArray());
                                        CreatePirntCommands(smallDishType, $"做法:{strMemo.Trim()}", _Setting.DetailSize, PaperWidth, "1");
                                    }

                                    //其他操作原因
                                    if (_Setting.IsOtherOperatorReason.Equals("Y", StringComparison.CurrentCultureIgnoreCase)
                                        && !string.IsNullOrWhiteSpace(dishRow.vch_reason)
                                        && (dishRow.ChPresentflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) || str.Contains("[退]"))
                                        && ("P".Equals(dishRow.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)
                                        || "N".Equals(dishRow.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)))
                                    {
                                        // The reason line needs the IsOtherOperatorReason option
                                        // on and a non-blank reason. The row must also be a gift
                                        // (ChPresentflag "Y") or tagged [退], and be a set parent
                                        // ("P") or a plain row ("N"), never a set child.
                                        CreatePirntCommands(smallDishType, $"原因:{dishRow.vch_reason.Trim()}", _Setting.DetailSize, PaperWidth, "1");
                                    }
                                    // sortNo grows only for rows that reached this point, so rows
                                    // hidden by the set-meal style do not use up a number.
                                    sortNo++;
                                }
                              
                                // The total text holds the quantity total formatted with
                                // SummaryNumLen and/or the amount formatted with DishPriceLen,
                                // joined by a space. Quantity 3 and amount 45.5 with lengths 0 and
                                // 2 give "3 45.50". With only the amount shown, the leading space
                                // is trimmed away.
                                string dishNumdishPrice = string.Empty;
                                if (_Setting.IsSummaryNum == "Y")
                                {
                                    string format = "0.".PadRight(_Setting.SummaryNumLen.TryInt() + 2, '0');
                                    format = format.TrimEnd('.');
                                    dishNumdishPrice = typetotalNum.ToString(format);
                                }

                                if (_Setting.IsSummaryPrice == "Y")
                                {
                                    string format = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                                    format = format.TrimEnd('.');
                                    dishNumdishPrice = dishNumdishPrice + " " + typetotalAmount.ToString(format);
                                }
                                // The divider and the 合计 (total) line appear only when at least
                                // one of the two totals is switched on.
                                if (!string.IsNullOrEmpty(dishNumdishPrice.Trim()))
                                {
                                    smallDishType.Add(new PirntCommands { Command = "".PadLeft(PaperWidth, '-'), CommandDesc = "", IsContent = true, CommandStyle = null });
                                    CreatePirntCommands(smallDishType, "合计: " + dishNumdishPrice.Trim(), _Setting.LastSize, PaperWidth, "1");
                                }

                                // The end-of-bill text is printed in the closing size when
                                // IsPrintEndOfBill is "Y"; the text is trimmed before printing.
                                if (_Setting.IsPrintEndOfBill.Equals("Y"))
                                {
                                    CreatePirntCommands(smallDishType, _Setting.PrintEndDataOfBill.Trim(), _Setting.LastSize, PaperWidth, "1");
                                }

                                #endregion
                            }
                            #region 后厨显示桌台号设置
                            // The header's table line still lists every table, so it is rewritten
                            // to name only this ticket's table, using TableName or else TableNo.
                            // Only a line containing "餐桌: " is matched, which is what the 餐桌 label
                            // produces in table sale mode.
                            if (_Setting.IsTableNo == "Y" && !strTables.TrimEnd(new char[] { ',' }).Equals("Q000"))
                            {
                                var model = smallDishType.Find(x => x.Command.Contains("餐桌: "));
                                if (model != null)
                                {
                                    model.Command =$"餐桌: {(string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName)}";
                                    model.CommandStyle = GetSizeStyle("大号字", model.Command, string.Empty);
                                }
                            }
                            else
                            {
                                // When no table line applies and pickup numbers are on, a command
                                // containing "取餐号: " is rewritten to show the order's GetFoodNo as
                                // stored, without the prefix and length handling done in the
                                // header.
                                if (_Setting.IsGetFoodNo == "Y")
                                {
                                    var model = smallDishType.Find(x => x.Command.Contains("取餐号: "));
                                    if (model != null)
                                    {
                                        model.Command = $"取餐号: {Order.GetFoodNo}";
                                        model.CommandStyle = GetSizeStyle("大号字", model.Command, string.Empty);
                                    }
                                }
                            }
                            #endregion

                            // GetLastCommand gets the finished ticket and the project before the
                            // copies are made, so whatever it does to the list shows up in every
                            // copy.
                            GetLastCommand(smallDishType, project);
                            #region 厨打内容
                            // Each pass makes one copy. The first pass looks for "第N份" and later
                            // passes look for the label written on the pass before. The match is
                            // replaced with "[第k份]", so three copies read [第1份], [第2份] and [第3份].
                            // The replacement is a new object placed only in this ticket's list,
                            // so the shared header keeps "第N份" for the next ticket.
                            List<PirntCommands> smallDishType_temp = new List<PirntCommands>();
                            for (int intCP = 1; intCP < cpCount + 1; intCP++)
                            {
                                if (isSetCPPrint)
                                {
                                    string printnumstr = "第N份";
                                    if (intCP > 1)
                                    {
                                        printnumstr = "[第" + (intCP - 1).ToString() + "份]";
                                    }
                                    var number = smallDishType.Where(p => p.Command.Equals(printnumstr)).FirstOrDefault();
                                    int printnumindex = smallDishType.IndexOf(number);
                                    if (printnumindex != -1)
                                    {
                                        smallDishType[printnumindex] = new PirntCommands { Command = "[第" + intCP.ToString() + "份]", CommandDesc = number.CommandDesc, IsContent = number.IsContent, CommandStyle = number.CommandStyle };
                                    }
                                }
                                foreach (PirntCommands commands in smallDishType)
                                {
                                    // Every copy is appended as fresh command objects, so later
                                    // edits to the ticket list cannot change copies already made.
                                    // IntId is not carried over into them.
                                    smallDishType_temp.Add(new PirntCommands { Command = commands.Command, CommandDesc = commands.CommandDesc, IsContent = commands.IsContent, CommandStyle = commands.CommandStyle });
                                }
                            }
                            if (smallDishType_temp.Count == 0)
                            {
                                smallDishType_temp.AddRange(smallDishType);
                            }
                            // The complete command list, copies included, goes to the project's
                            // kitchen print log with the setting.
                            KitchenPrintLog(project, smallDishType_temp, _Setting, "");
                            string strInt = string.Empty;
                            // The task name joins the bill number, the table number and the dish
                            // IntIds. Bill "B100", table "T1" and dishes 3 and 5 give
                            // "B100_T1-3,5".
                            smallSortdishs.ForEach(x => { strInt += x.IntId + ","; });
                            EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤12】");
                            isTaskCreated = EVMETOR.Client.Common.KitchenPrintClass.EvmetorFileAccess.CreateTask("N", Order.Billno + "_" + table.TableNo + "-" + strInt.TrimEnd(',').ToString(), project.Id, smallDishType_temp, ref TaskFileName);
                            EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤13】");
                            if (isTaskCreated)
                            {
                                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤14】");
                                // Dishes are flagged as printed only after their task file was
                                // created. If the task fails, they stay unflagged; if the flag
                                // update fails, the task still exists and only a log entry records
                                // the failure.
                                if (_kitchenPrintService.UpdateOrderDishKitchenPrintFlag(smallSortdishs, "1"))
                                {
                                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤15】");
                                    string logk = string.Empty;
                                    string infoSucess = "生成任务成功:" + string.Format("单号【{0}】,文件名【{1}】", Order.Billno, TaskFileName);
                                    if (smallSortdishs != null && smallSortdishs.Count > 0)
                                    {
                                        infoSucess += Environment.NewLine + "品项：";
                                        smallSortdishs.ForEach(x =>
                                        {
                                            logk += string.Format("{0}[{1}][{2}] ,", x.ChDishno, x.DishNameAndSpec, x.IntId.ToString());
                                            infoSucess += string.Format("{0}[{1}][{2}] ,", x.ChDishno, x.DishNameAndSpec, x.IntId.ToString());
                                        });
                                        infoSucess = infoSucess.Trim(',');
                                    }

                                    infoSucess += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                                    KitchenPrintLog(project, null, null, infoSucess);
                                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogs($"{ (project.BillType == "2" ? "一小类一打" : "一大类一打")}生成厨打任务：{TaskFileName}  打印菜品：{logk.TrimEnd(',')}");
                                }
                                else
                                {
                                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤16】");
                                    string errorInfo = "厨打失败:" + string.Format("单号【{0}】", Order.Billno);
                                    errorInfo += Environment.NewLine + "原因:KitchenPrintService.UpdateOrderDishKitchenPrintFlag方法执行失败。";
                                    errorInfo += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                                    KitchenPrintLog(project, null, null, errorInfo);
                                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogs($"{(project.BillType == "2" ? "一小类一打" : "一大类一打")}生成厨打任务失败：{TaskFileName} ");
                                }
                            }
                            else
                            {
                                string errorInfo = "生成任务失败:" + string.Format("单号【{0}】,文件名【{1}】", Order.Billno, TaskFileName);
                                errorInfo += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                                KitchenPrintLog(project, null, null, errorInfo);
                            }
                            #endregion

                            // The category key is recorded after the ticket is done, so the
                            // remaining dishes of the same category on this table are skipped by
                            // the checks at the top of the loop.
                            if (project.BillType == "2")
                            {
                                typeString.Add(dish.Dish.ChSeriesno.Trim() + dish.Dish.ChTypeno.Trim());
                            }
                            else if (project.BillType == "3")
                            {
                                typeString.Add(dish.Dish.ChSeriesno);
                            }
                        }
                    }
                }
                else if (project.BillType == "4")
                {
                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤12】");
                    // BillType "4" makes a single ticket per table that holds all of that table's
                    // dishes in this batch, restarting the log ticket counter at 0.
                    kindId = 0;
                    foreach (var table in Order.Tables)
                    {

                        #region 明细出品
                        List<PirntCommands> allSmallDishType = new List<PirntCommands>();
                        allSmallDishType.AddRange(oldcommandList.ToList());
                        typetotalNum = 0;
                        // The quantity and amount totals are reset per table, so each table's 合计
                        // line covers its own dishes only.
                        decimal typetotalAmount2 = 0;

                        List<OrderDishModel> smallSortdishs = listDishes.FindAll(x => x.ChTableno == table.TableNo);

                        if (smallSortdishs.Count > 0)
                        {
                            // With IsOrderByDishNo "Y" the dishes are ordered by dish number and
                            // then by IntId; otherwise they keep ordering sequence.
                            if ("Y".Equals(_Setting.IsOrderByDishNo))
                            {
                                smallSortdishs = smallSortdishs.OrderBy(x => x.ChDishno).ThenBy(y => y.IntId).ToList(); //按菜品编号排序
                            }
                            else
                            {
                                smallSortdishs = smallSortdishs.OrderBy(x => x.IntId).ToList(); //按点菜顺序排序
                            }
                        }
                        int sortNo = 1;
                        // The two grouping options pick the layout: both "N" gives one flat list,
                        // series only gives groups by big category, and type only gives groups by
                        // series plus type, each group closed by a footer. With both "Y" no branch
                        // matches and the ticket gets no dish lines. A null option value throws.
                        if (_Setting.IsGroupBySeries.Equals("N") && _Setting.IsGroupByType.Equals("N"))
                        {
                            foreach (OrderDishModel dishRow in smallSortdishs)
                            {
                                // Each dish's lines are built in their own list and appended to
                                // the table ticket afterwards, and only when ChangeCpPrint is 2.
                                var smallDishType = new List<PirntCommands>();
                                bool isMain = true;
                                string str = string.Empty;

                                if ("P".Equals(dishRow.ChSuitflag))
                                {
                                    if (suitDishPrintStyle.Equals("2") || suitDishPrintStyle.Equals("0"))
                                    {
                                        isMain = false;
                                        if (printName.Contains("退项"))
                                        {
                                            str += "    [属]";
                                        }

                                        str += "[主]";
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                if ("Y".Equals(dishRow.ChSuitflag))
                                {
                                    if (suitDishPrintStyle.Equals("2") || suitDishPrintStyle.Equals("1"))
                                    {
                                        if (printName.Contains("退项"))
                                        {
                                            str += "[退]";
                                        }

                                        str += "  [套]";
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                // This branch and the per-dish branch also tag gifted rows [赠] and
                                // special rows [特], which the category tickets do not.
                                if ("Y".Equals(dishRow.ChPresentflag))
                                {
                                    if (!str.Contains("[赠]"))
                                    {
                                        str += "[赠]";
                                    }
                                }
                                if ("Y".Equals(dishRow.ChSpecialflag))
                                {
                                    if (!str.Contains("[特]"))
                                    {
                                        str += "[特]";
                                    }
                                }
                                if (dishRow.NumBack > dishRow.NumNum)
                                {
                                    if (!str.Contains("[退]"))
                                    {
                                        str += "[退]";
                                    }
                                }
                                if (!str.Contains("[退]") && !string.IsNullOrEmpty(dishRow.ChHungflag) &&
                                        dishRow.ChHungflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    str = "[挂]" + str;
                                }
                                var numberPrint = _Setting.NumberPrint;
                                string serialNo = string.Empty;
                                switch (numberPrint)
                                {
                                    case "打印点菜序号":
                                        serialNo = dishRow.IntId + ". ";
                                        break;
                                    case "打印本单排序号":
                                        serialNo = sortNo + ". ";
                                        break;
                                }
                                string curDishName = $"{serialNo}{(printName.Contains("转") ? "[转]" : "")}{str}{dishRow.ChDishName}{(string.IsNullOrEmpty(dishRow.VchSpec) ? "" : "(" + dishRow.VchSpec + ")")}";

                                string format1 = "0.".PadRight(_Setting.DishNumLen.TryInt() + 2, '0');
                                format1 = format1.TrimEnd('.');
                                string dishNum = "";
                                if (isMain)
                                {
                                    dishNum = (dishRow.NumNum - dishRow.NumBack).ToString(format1);
                                    typetotalNum += dishRow.NumNum - dishRow.NumBack;
                                    if (_Setting.IsDishUnit == "Y")
                                    {
                                        string unitName = _operSvr.GetUnitNameByDishNo(dishRow.Dish.ChDishno.Trim());
                                        dishNum += unitName;
                                    }
                                }
                                typetotalAmount2 += (dishRow.NumNum - dishRow.NumBack) * dishRow.NumPrice;

                                string format = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                                format = format.TrimEnd('.');
                                string dishPrice = dishRow.NumPrice.ToString(format);
                                if (dishRow.NumChangamt > 0)
                                {
                                    dishPrice = dishRow.NumPerPriceAddSuit.ToString(format);
                                }
                                //菜名长度取最大
                                int dishNameLen = "大号字".Equals(_Setting.DetailSize) ? Encoding.Default.GetByteCount(curDishName) * 2 : Encoding.Default.GetByteCount(curDishName);
                                int dishNumLen = Encoding.Default.GetByteCount(dishNum);
                                int priceLen = _Setting.IsDishPrice == "N" ? 0 : Encoding.Default.GetByteCount(dishPrice);

                                //菜品名称过长换行打印
                                if (!(dishNameLen <= DishNameWidth - 1 && DishNameWidth + dishNumLen <= PaperWidth) || (_Setting.IsDishPrice == "N" && DishNameWidth + DishUnitWidth + priceLen > PaperWidth))
                                {
                                    if (dishNameLen > PaperWidth)
                                    {
                                        var listDishNames = SplitDishName(curDishName, PaperWidth, "大号字".Equals(_Setting.DetailSize));
                                        foreach (var name in listDishNames)
                                        {
                                            var nameWidth = "大号字".Equals(_Setting.DetailSize) ? Encoding.Default.GetByteCount(name) * 2 : Encoding.Default.GetByteCount(name);
                                            smallDishType.Add(new PirntCommands { Command = name, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, name, "") });
                                        }
                                        var dishString = PrintStrAlign(dishNum.PadLeft(DishNameWidth + dishNumLen, ' '), DishUnitWidth + DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                        if (_Setting.IsDishPrice == "N")
                                        {
                                            dishString = PrintStrAlign(dishNum, PaperWidth, ContentAlignment.MiddleRight);
                                        }
                                        if ("大号字".Equals(_Setting.DetailSize))
                                        {
                                            dishString = PrintStrAlign(dishNum + " " + dishPrice, PaperWidth / 2, ContentAlignment.MiddleRight);
                                            if (_Setting.IsDishPrice == "N")
                                            {
                                                dishString = dishNum.PadLeft(DishNameWidth / 2 - dishNumLen + dishNum.Length * 2, ' ');
                                            }
                                        }
                                        smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, "") });
                                    }
                                    else
                                    {
                                        smallDishType.Add(new PirntCommands { Command = curDishName, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, curDishName, "") });
                                        var dishString = PrintStrAlign(dishNum.PadLeft(DishNameWidth + dishNumLen, ' '), DishUnitWidth + DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                        if (_Setting.IsDishPrice == "N")
                                        {
                                            dishString = PrintStrAlign(dishNum, PaperWidth, ContentAlignment.MiddleRight);
                                        }
                                        if ("大号字".Equals(_Setting.DetailSize))
                                        {
                                            dishString = PrintStrAlign(dishNum + " " + dishPrice, PaperWidth / 2, ContentAlignment.MiddleRight);
                                            if (_Setting.IsDishPrice == "N")
                                            {
                                                dishString = dishNum.PadLeft(DishNameWidth / 2 - dishNumLen + dishNum.Length * 2, ' ');
                                            }
                                        }
                                        smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, "") });
                                    }

                                }
                                else
                                {
                                    string dishString = PrintStrAlign(curDishName, DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, DishUnitWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                    if (_Setting.IsDishPrice == "N")
                                    {
                                        dishString = PrintStrAlign(curDishName, DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, DishUnitWidth + DishPriceWidth, ContentAlignment.MiddleLeft);
                                    }
                                    if ("大号字".Equals(_Setting.DetailSize))
                                    {
                                        dishString = PrintStrAlign(curDishName, DishNameWidth / 2 - dishNumLen, ContentAlignment.MiddleLeft) + dishNum + PrintStrAlign(dishPrice.PadLeft(DishUnitWidth, ' '), DishPriceWidth - priceLen, ContentAlignment.MiddleRight);
                                        if (_Setting.IsDishPrice == "N")
                                        {
                                            dishString = PrintStrAlign(curDishName, DishNameWidth / 2, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, (DishUnitWidth + DishPriceWidth) / 2, ContentAlignment.MiddleLeft);
                                        }
                                    }
                                    smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, "") });
                                }

                                if (dishRow.Memo != null && dishRow.Memo.Count > 0)
                                {
                                    string strMemo = string.Empty;
                                    dishRow.Memo.ToList().ForEach(x =>
                                    {
                                        if (_Setting.IsDishPrice == "Y")
                                        {
                                            if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B", }.Contains(x.ChQtyflag.ToUpper()))
                                            {
                                                if (x.NumPriceAdd != 0m)
                                                {
                                                    strMemo += $"{x.VchPrintMemo}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')}(￥{((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.')}),";
                                                }
                                                else
                                                {
                                                    strMemo += $"{x.VchPrintMemo}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')},";
                                                }
                                            }
                                            else
                                            {
                                                if (x.NumPriceAdd != 0m)
                                                {
                                                    strMemo += $"{x.VchPrintMemo}(￥{((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.')}),";
                                                }
                                                else
                                                {
                                                    strMemo += $"{x.VchPrintMemo},";
                                                }
                                            }


                                        }
                                        else
                                        {

                                            if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B" }.Contains(x.ChQtyflag.ToUpper()))
                                            {
                                                strMemo += $"{x.VchPrintMemo}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')},";
                                            }
                                            else
                                            {
                                                strMemo += $"{x.VchPrintMemo},";
                                            }
                                        }

                                        typetotalAmount2 += (x.NumNum - x.NumBack) * x.NumPriceAdd;

                                    });
                                    strMemo = strMemo.TrimEnd(",".ToArray());
                                    CreatePirntCommands(smallDishType, $"做法:{strMemo.Trim()}", _Setting.DetailSize, PaperWidth, "1");
                                }
                                if (_Setting.IsOtherOperatorReason.Equals("Y", StringComparison.CurrentCultureIgnoreCase)
                                    && !string.IsNullOrWhiteSpace(dishRow.vch_reason)
                                    && (dishRow.ChPresentflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) || str.Contains("[退]"))
                                    && ("P".Equals(dishRow.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)
                                    || "N".Equals(dishRow.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)))
                                {
                                    CreatePirntCommands(smallDishType, $"原因:{dishRow.vch_reason.Trim()}", _Setting.DetailSize, PaperWidth, "1");
                                }
                                
                                // A blank spacer line follows each dish while sortNo differs from
                                // the table's dish count. With three dishes, blanks follow the
                                // first and second but not the third.
                                if (_Setting.IsAddVerticalSpacing.ToUpper().Equals("Y") &&  sortNo != smallSortdishs.Count())
                                {
                                    //如果启用添加竖向空格并且此次打印的菜品为最后一个，则不会增加空格
                                    CreatePirntCommands(smallDishType, " ", _Setting.DetailSize, PaperWidth, "1");
                                }
                                if (ClientConfig.Current.ChangeCpPrint == 2)
                                {
                                    allSmallDishType.AddRange(smallDishType.ToList());
                                }
                                sortNo++;
                            }
                        }
                        else if (_Setting.IsGroupBySeries.Equals("Y") && _Setting.IsGroupByType.Equals("N"))
                        {
                            List<string> series = new List<string>();
                            // Distinct keeps the first-seen order, so the big categories print in
                            // the order their first dish appears in the sorted list.
                            series.AddRange(smallSortdishs.Select(l => l.Dish.ChSeriesno.Trim()).Distinct());
                            foreach (string ds in series)
                            {
                                var seriesDishes = smallSortdishs.Where(l => l.Dish.ChSeriesno.Trim().Equals(ds)).ToList();
                                foreach (var dishRow in seriesDishes)
                                {
                                    var smallDishType = new List<PirntCommands>();
                                    bool isMain = true;
                                    string str = string.Empty;

                                    if ("P".Equals(dishRow.ChSuitflag))
                                    {
                                        if (suitDishPrintStyle.Equals("2") || suitDishPrintStyle.Equals("0"))
                                        {
                                            isMain = false;
                                            if (printName.Contains("退项"))
                                            {
                                                str += "    [属]";
                                            }

                                            str += "[主]";
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    if ("Y".Equals(dishRow.ChSuitflag))
                                    {
                                        if (suitDishPrintStyle.Equals("2") || suitDishPrintStyle.Equals("1"))
                                        {
                                            if (printName.Contains("退项"))
                                            {
                                                str += "[退]";
                                            }

                                            str += "  [套]";
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    if ("Y".Equals(dishRow.ChPresentflag))
                                    {
                                        if (!str.Contains("[赠]"))
                                        {
                                            str += "[赠]";
                                        }
                                    }
                                    if ("Y".Equals(dishRow.ChSpecialflag))
                                    {
                                        if (!str.Contains("[特]"))
                                        {
                                            str += "[特]";
                                        }
                                    }
                                    if (dishRow.NumBack > dishRow.NumNum)
                                    {
                                        if (!str.Contains("[退]"))
                                        {
                                            str += "[退]";
                                        }
                                    }
                                    // In the grouped layouts the line always starts with the
                                    // running sortNo, whatever NumberPrint says, and the numbering
                                    // runs on across groups. These layouts add no [挂] tag.
                                    string curDishName = $"{sortNo}. {(printName.Contains("转") ? "[转]" : "")}{str}{dishRow.ChDishName}{(string.IsNullOrEmpty(dishRow.VchSpec) ? "" : "(" + dishRow.VchSpec + ")")}";

                                    string format1 = "0.".PadRight(_Setting.DishNumLen.TryInt() + 2, '0');
                                    format1 = format1.TrimEnd('.');
                                    string dishNum = "";
                                    if (isMain)
                                    {
                                        dishNum = (dishRow.NumNum - dishRow.NumBack).ToString(format1);
                                        typetotalNum += dishRow.NumNum - dishRow.NumBack;
                                        if (_Setting.IsDishUnit == "Y")
                                        {
                                            string unitName = _operSvr.GetUnitNameByDishNo(dishRow.Dish.ChDishno.Trim());
                                            dishNum += unitName;
                                        }
                                    }
                                    typetotalAmount2 += (dishRow.NumNum - dishRow.NumBack) * dishRow.NumPrice;

                                    string format = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                                    format = format.TrimEnd('.');
                                    string dishPrice = dishRow.NumPrice.ToString(format);
                                    if (dishRow.NumChangamt > 0)
                                    {
                                        dishPrice = dishRow.NumPerPriceAddSuit.ToString(format);
                                    }
                                    //菜名长度取最大
                                    int dishNameLen = "大号字".Equals(_Setting.DetailSize) ? Encoding.Default.GetByteCount(curDishName) * 2 : Encoding.Default.GetByteCount(curDishName);
                                    int dishNumLen = Encoding.Default.GetByteCount(dishNum);
                                    int priceLen = _Setting.IsDishPrice == "N" ? 0 : Encoding.Default.GetByteCount(dishPrice);

                                    //菜品名称过长换行打印
                                    if (!(dishNameLen <= DishNameWidth - 1 && DishNameWidth + dishNumLen <= PaperWidth) || (_Setting.IsDishPrice == "N" && DishNameWidth + DishUnitWidth + priceLen > PaperWidth))
                                    {
                                        if (dishNameLen > PaperWidth)
                                        {
                                            var listDishNames = SplitDishName(curDishName, PaperWidth, "大号字".Equals(_Setting.DetailSize));
                                            foreach (var name in listDishNames)
                                            {
                                                var nameWidth = "大号字".Equals(_Setting.DetailSize) ? Encoding.Default.GetByteCount(name) * 2 : Encoding.Default.GetByteCount(name);
                                                smallDishType.Add(new PirntCommands { Command = name, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, name, "") });
                                            }
                                            var dishString = PrintStrAlign(dishNum.PadLeft(DishNameWidth + dishNumLen, ' '), DishUnitWidth + DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                            if (_Setting.IsDishPrice == "N")
                                            {
                                                dishString = PrintStrAlign(dishNum, PaperWidth, ContentAlignment.MiddleRight);
                                            }
                                            if ("大号字".Equals(_Setting.DetailSize))
                                            {
                                                dishString = PrintStrAlign(dishNum + " " + dishPrice, PaperWidth / 2, ContentAlignment.MiddleRight);
                                                if (_Setting.IsDishPrice == "N")
                                                {
                                                    dishString = dishNum.PadLeft(DishNameWidth / 2 - dishNumLen + dishNum.Length * 2, ' ');
                                                }
                                            }
                                            smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, "") });
                                        }
                                        else
                                        {
                                            smallDishType.Add(new PirntCommands { Command = curDishName, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, curDishName, "") });
                                            var dishString = PrintStrAlign(dishNum.PadLeft(DishNameWidth + dishNumLen, ' '), DishUnitWidth + DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                            if (_Setting.IsDishPrice == "N")
                                            {
                                                dishString = PrintStrAlign(dishNum, PaperWidth, ContentAlignment.MiddleRight);
                                            }
                                            if ("大号字".Equals(_Setting.DetailSize))
                                            {
                                                dishString = PrintStrAlign(dishNum + " " + dishPrice, PaperWidth / 2, ContentAlignment.MiddleRight);
                                                if (_Setting.IsDishPrice == "N")
                                                {
                                                    dishString = dishNum.PadLeft(DishNameWidth / 2 - dishNumLen + dishNum.Length * 2, ' ');
                                                }
                                            }
                                            smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, "") });
                                        }

                                    }
                                    else
                                    {
                                        string dishString = PrintStrAlign(curDishName, DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, DishUnitWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                        if (_Setting.IsDishPrice == "N")
                                        {
                                            dishString = PrintStrAlign(curDishName, DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, DishUnitWidth + DishPriceWidth, ContentAlignment.MiddleLeft);
                                        }
                                        if ("大号字".Equals(_Setting.DetailSize))
                                        {
                                            dishString = PrintStrAlign(curDishName, DishNameWidth / 2 - dishNumLen, ContentAlignment.MiddleLeft) + dishNum + PrintStrAlign(dishPrice.PadLeft(DishUnitWidth, ' '), DishPriceWidth - priceLen, ContentAlignment.MiddleRight);
                                            if (_Setting.IsDishPrice == "N")
                                            {
                                                dishString = PrintStrAlign(curDishName, DishNameWidth / 2, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, (DishUnitWidth + DishPriceWidth) / 2, ContentAlignment.MiddleLeft);
                                            }
                                        }
                                        smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, "") });
                                    }

                                    if (dishRow.Memo != null && dishRow.Memo.Count > 0)
                                    {
                                        string strMemo = string.Empty;
                                        dishRow.Memo.ToList().ForEach(x =>
                                        {
                                            if (_Setting.IsDishPrice == "Y")
                                            {
                                                if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B", }.Contains(x.ChQtyflag.ToUpper()))
                                                {
                                                    if (x.NumPriceAdd != 0m)
                                                    {
                                                        strMemo += $"{x.VchPrintMemo}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')}(￥{((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.')}),";
                                                    }
                                                    else
                                                    {
                                                        strMemo += $"{x.VchPrintMemo}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')},";
                                                    }
                                                }
                                                else
                                                {
                                                    if (x.NumPriceAdd != 0m)
                                                    {
                                                        strMemo += $"{x.VchPrintMemo}(￥{((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.')}),";
                                                    }
                                                    else
                                                    {
                                                        strMemo += $"{x.VchPrintMemo},";
                                                    }
                                                }


                                            }
                                            else
                                            {

                                                if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B" }.Contains(x.ChQtyflag.ToUpper()))
                                                {
                                                    strMemo += $"{x.VchPrintMemo}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')},";
                                                }
                                                else
                                                {
                                                    strMemo += $"{x.VchPrintMemo},";
                                                }
                                            }

                                            typetotalAmount2 += (x.NumNum - x.NumBack) * x.NumPriceAdd;

                                        });
                                        strMemo = strMemo.TrimEnd(",".ToArray());
                                        CreatePirntCommands(smallDishType, $"做法:{strMemo.Trim()}", _Setting.DetailSize, PaperWidth, "1");
                                    }
                                    if (_Setting.IsOtherOperatorReason.Equals("Y", StringComparison.CurrentCultureIgnoreCase)
                                        && !string.IsNullOrWhiteSpace(dishRow.vch_reason)
                                        && (dishRow.ChPresentflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) || str.Contains("[退]"))
                                        && ("P".Equals(dishRow.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)
                                        || "N".Equals(dishRow.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)))
                                    {
                                        CreatePirntCommands(smallDishType, $"原因:{dishRow.vch_reason.Trim()}", _Setting.DetailSize, PaperWidth, "1");
                                    }
                                    if (_Setting.IsAddVerticalSpacing.ToUpper().Equals("Y") && sortNo != smallSortdishs.Count())
                                    {
                                        //如果启用添加竖向空格并且此次打印的菜品为最后一个，则不会增加空格
                                        CreatePirntCommands(smallDishType, " ", _Setting.DetailSize, PaperWidth, "1");
                                    }
                                    if (ClientConfig.Current.ChangeCpPrint == 2)
                                    {
                                        allSmallDishType.AddRange(smallDishType.ToList());
                                    }
                                    sortNo++;
                                }
                                // The footer names the big category and is padded on the left with
                                // dashes to PaperWidth minus half its byte count. With two bytes
                                // per CJK character, "大类：Hot" is 9 bytes, giving PadLeft(28) on 32
                                // columns: 22 dashes and 6 characters, 31 columns in all.
                                string tailName = "大类：" + seriesDishes[0].Dish.ChSeriesName;//尾单显示大类名称
                                int tailNameLen = Encoding.Default.GetByteCount(tailName)/2;
                                allSmallDishType.Add(new PirntCommands { Command = tailName.PadLeft(PaperWidth - tailNameLen, '-'), CommandDesc = "", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize,  "大类：" + seriesDishes[0].Dish.ChSeriesName, "") });
                            }




                        }
                        else if (_Setting.IsGroupBySeries.Equals("N") && _Setting.IsGroupByType.Equals("Y"))
                        {
                            List<string> dishTypsNo = new List<string>();
                            // Groups here use the series and type numbers joined, so two types
                            // with the same number under different series stay apart. Each footer
                            // shows the type name taken from the group's first dish.
                            dishTypsNo.AddRange(smallSortdishs.Select(l => l.Dish.ChSeriesno.Trim() + l.Dish.ChTypeno.Trim()).Distinct());
                            foreach (string ds in dishTypsNo)
                            {
                                var seriesDishes = smallSortdishs.Where(l => (l.Dish.ChSeriesno.Trim() + l.Dish.ChTypeno.Trim()).Equals(ds)).ToList();
                                foreach (var dishRow in seriesDishes)
                                {
                                    var smallDishType = new List<PirntCommands>();
                                    bool isMain = true;
                                    string str = string.Empty;

                                    if ("P".Equals(dishRow.ChSuitflag))
                                    {
                                        if (suitDishPrintStyle.Equals("2") || suitDishPrintStyle.Equals("0"))
                                        {
                                            isMain = false;
                                            if (printName.Contains("退项"))
                                            {
                                                str += "    [属]";
                                            }

                                            str += "[主]";
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    if ("Y".Equals(dishRow.ChSuitflag))
                                    {
                                        if (suitDishPrintStyle.Equals("2") || suitDishPrintStyle.Equals("1"))
                                        {
                                            if (printName.Contains("退项"))
                                            {
                                                str += "[退]";
                                            }

                                            str += "  [套]";
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    if ("Y".Equals(dishRow.ChPresentflag))
                                    {
                                        if (!str.Contains("[赠]"))
                                        {
                                            str += "[赠]";
                                        }
                                    }
                                    if ("Y".Equals(dishRow.ChSpecialflag))
                                    {
                                        if (!str.Contains("[特]"))
                                        {
                                            str += "[特]";
                                        }
                                    }
                                    if (dishRow.NumBack > dishRow.NumNum)
                                    {
                                        if (!str.Contains("[退]"))
                                        {
                                            str += "[退]";
                                        }
                                    }

                                    string curDishName = $"{sortNo}. {(printName.Contains("转") ? "[转]" : "")}{str}{dishRow.ChDishName}{(string.IsNullOrEmpty(dishRow.VchSpec) ? "" : "(" + dishRow.VchSpec + ")")}";

                                    string format1 = "0.".PadRight(_Setting.DishNumLen.TryInt() + 2, '0');
                                    format1 = format1.TrimEnd('.');
                                    string dishNum = "";
                                    if (isMain)
                                    {
                                        dishNum = (dishRow.NumNum - dishRow.NumBack).ToString(format1);
                                        typetotalNum += dishRow.NumNum - dishRow.NumBack;
                                        if (_Setting.IsDishUnit == "Y")
                                        {
                                            string unitName = _operSvr.GetUnitNameByDishNo(dishRow.Dish.ChDishno.Trim());
                                            dishNum += unitName;
                                        }
                                    }
                                    typetotalAmount2 += (dishRow.NumNum - dishRow.NumBack) * dishRow.NumPrice;

                                    string format = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                                    format = format.TrimEnd('.');
                                    string dishPrice = dishRow.NumPrice.ToString(format);
                                    if (dishRow.NumChangamt > 0)
                                    {
                                        dishPrice = dishRow.NumPerPriceAddSuit.ToString(format);
                                    }
                                    //菜名长度取最大
                                    int dishNameLen = "大号字".Equals(_Setting.DetailSize) ? Encoding.Default.GetByteCount(curDishName) * 2 : Encoding.Default.GetByteCount(curDishName);
                                    int dishNumLen = Encoding.Default.GetByteCount(dishNum);
                                    int priceLen = _Setting.IsDishPrice == "N" ? 0 : Encoding.Default.GetByteCount(dishPrice);

                                    //菜品名称过长换行打印
                                    if (!(dishNameLen <= DishNameWidth - 1 && DishNameWidth + dishNumLen <= PaperWidth) || (_Setting.IsDishPrice == "N" && DishNameWidth + DishUnitWidth + priceLen > PaperWidth))
                                    {
                                        if (dishNameLen > PaperWidth)
                                        {
                                            var listDishNames = SplitDishName(curDishName, PaperWidth, "大号字".Equals(_Setting.DetailSize));
                                            foreach (var name in listDishNames)
                                            {
                                                var nameWidth = "大号字".Equals(_Setting.DetailSize) ? Encoding.Default.GetByteCount(name) * 2 : Encoding.Default.GetByteCount(name);
                                                smallDishType.Add(new PirntCommands { Command = name, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, name, "") });
                                            }
                                            var dishString = PrintStrAlign(dishNum.PadLeft(DishNameWidth + dishNumLen, ' '), DishUnitWidth + DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                            if (_Setting.IsDishPrice == "N")
                                            {
                                                dishString = PrintStrAlign(dishNum, PaperWidth, ContentAlignment.MiddleRight);
                                            }
                                            if ("大号字".Equals(_Setting.DetailSize))
                                            {
                                                dishString = PrintStrAlign(dishNum + " " + dishPrice, PaperWidth / 2, ContentAlignment.MiddleRight);
                                                if (_Setting.IsDishPrice == "N")
                                                {
                                                    dishString = dishNum.PadLeft(DishNameWidth / 2 - dishNumLen + dishNum.Length * 2, ' ');
                                                }
                                            }
                                            smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, "") });
                                        }
                                        else
                                        {
                                            smallDishType.Add(new PirntCommands { Command = curDishName, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, curDishName, "") });
                                            var dishString = PrintStrAlign(dishNum.PadLeft(DishNameWidth + dishNumLen, ' '), DishUnitWidth + DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                            if (_Setting.IsDishPrice == "N")
                                            {
                                                dishString = PrintStrAlign(dishNum, PaperWidth, ContentAlignment.MiddleRight);
                                            }
                                            if ("大号字".Equals(_Setting.DetailSize))
                                            {
                                                dishString = PrintStrAlign(dishNum + " " + dishPrice, PaperWidth / 2, ContentAlignment.MiddleRight);
                                                if (_Setting.IsDishPrice == "N")
                                                {
                                                    dishString = dishNum.PadLeft(DishNameWidth / 2 - dishNumLen + dishNum.Length * 2, ' ');
                                                }
                                            }
                                            smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, "") });
                                        }

                                    }
                                    else
                                    {
                                        string dishString = PrintStrAlign(curDishName, DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, DishUnitWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                        if (_Setting.IsDishPrice == "N")
                                        {
                                            dishString = PrintStrAlign(curDishName, DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, DishUnitWidth + DishPriceWidth, ContentAlignment.MiddleLeft);
                                        }
                                        if ("大号字".Equals(_Setting.DetailSize))
                                        {
                                            dishString = PrintStrAlign(curDishName, DishNameWidth / 2 - dishNumLen, ContentAlignment.MiddleLeft) + dishNum + PrintStrAlign(dishPrice.PadLeft(DishUnitWidth, ' '), DishPriceWidth - priceLen, ContentAlignment.MiddleRight);
                                            if (_Setting.IsDishPrice == "N")
                                            {
                                                dishString = PrintStrAlign(curDishName, DishNameWidth / 2, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, (DishUnitWidth + DishPriceWidth) / 2, ContentAlignment.MiddleLeft);
                                            }
                                        }
                                        smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, "") });
                                    }

                                    if (dishRow.Memo != null && dishRow.Memo.Count > 0)
                                    {
                                        string strMemo = string.Empty;
                                        dishRow.Memo.ToList().ForEach(x =>
                                        {
                                            if (_Setting.IsDishPrice == "Y")
                                            {
                                                if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B", }.Contains(x.ChQtyflag.ToUpper()))
                                                {
                                                    if (x.NumPriceAdd != 0m)
                                                    {
                                                        strMemo += $"{x.VchPrintMemo}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')}(￥{((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.')}),";
                                                    }
                                                    else
                                                    {
                                                        strMemo += $"{x.VchPrintMemo}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')},";
                                                    }
                                                }
                                                else
                                                {
                                                    if (x.NumPriceAdd != 0m)
                                                    {
                                                        strMemo += $"{x.VchPrintMemo}(￥{((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.')}),";
                                                    }
                                                    else
                                                    {
                                                        strMemo += $"{x.VchPrintMemo},";
                                                    }
                                                }


                                            }
                                            else
                                            {

                                                if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B" }.Contains(x.ChQtyflag.ToUpper()))
                                                {
                                                    strMemo += $"{x.VchPrintMemo}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')},";
                                                }
                                                else
                                                {
                                                    strMemo += $"{x.VchPrintMemo},";
                                                }

                                            }


                                            typetotalAmount2 += (x.NumNum - x.NumBack) * x.NumPriceAdd;

                                        });
                                        strMemo = strMemo.TrimEnd(",".ToArray());
                                        CreatePirntCommands(smallDishType, $"做法:{strMemo.Trim()}", _Setting.DetailSize, PaperWidth, "1");
                                    }
                                    if (_Setting.IsOtherOperatorReason.Equals("Y", StringComparison.CurrentCultureIgnoreCase)
                                        && !string.IsNullOrWhiteSpace(dishRow.vch_reason)
                                        && (dishRow.ChPresentflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) || str.Contains("[退]"))
                                        && ("P".Equals(dishRow.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)
                                        || "N".Equals(dishRow.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)))
                                    {
                                        CreatePirntCommands(smallDishType, $"原因:{dishRow.vch_reason.Trim()}", _Setting.DetailSize, PaperWidth, "1");
                                    }
                                    if (_Setting.IsAddVerticalSpacing.ToUpper().Equals("Y") && sortNo != smallSortdishs.Count())
                                    {
                                        //如果启用添加竖向空格并且此次打印的菜品为最后一个，则不会增加空格
                                        CreatePirntCommands(smallDishType, " ", _Setting.DetailSize, PaperWidth, "1");
                                    }
                                    if (ClientConfig.Current.ChangeCpPrint == 2)
                                    {
                                        allSmallDishType.AddRange(smallDishType.ToList());
                                    }
                                    sortNo++;
                                }
                                // The small-category footer is padded the same way as the
                                // big-category one, here using the type name.
                                string tailName = "小类：" + seriesDishes[0].Dish.ChTypeName;//尾单显示小类名称
                                int tailNameLen = Encoding.Default.GetByteCount(tailName) / 2;
                                allSmallDishType.Add(new PirntCommands { Command = tailName.PadLeft(PaperWidth - tailNameLen, '-'), CommandDesc = "", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, "小类：" + seriesDishes[0].Dish.ChTypeName, "") });

                            }
                        }

                        // One log entry per table lists every dish number in the table's batch,
                        // including rows the set-meal style hid.
                        kindId++;
                        string logInfo = $"##[{Order.Billno}]打印第{kindId.ToString()}单";

                        if (smallSortdishs != null && smallSortdishs.Count > 0)
                        {
                            logInfo += Environment.NewLine + "品项：";
                            smallSortdishs.ForEach(x => { logInfo += x.ChDishno + ","; });
                            logInfo = logInfo.Trim(',') + Environment.NewLine;
                        }
                        KitchenPrintLog(project, null, null, logInfo);



                        // The table total reuses the category layout, built from the per-table
                        // totals added up over every group.
                        if (ClientConfig.Current.ChangeCpPrint == 2)
                        {
                            string dishNumdishPrice = string.Empty;
                            if (_Setting.IsSummaryNum == "Y")
                            {
                                string format = "0.".PadRight(_Setting.SummaryNumLen.TryInt() + 2, '0');
                                format = format.TrimEnd('.');
                                dishNumdishPrice = typetotalNum.ToString(format);
                            }

                            if (_Setting.IsSummaryPrice == "Y")
                            {
                                string format = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                                format = format.TrimEnd('.');
                                dishNumdishPrice = dishNumdishPrice + " " + typetotalAmount2.ToString(format);
                            }

                            if (!string.IsNullOrEmpty(dishNumdishPrice.Trim()))
                            {
                                allSmallDishType.Add(new PirntCommands { Command = "".PadLeft(PaperWidth, '-'), CommandDesc = "", IsContent = true, CommandStyle = null });
                                CreatePirntCommands(allSmallDishType, "合计: " + dishNumdishPrice.Trim(), _Setting.LastSize, PaperWidth, "1");
                            }

                            if (_Setting.IsPrintEndOfBill.Equals("Y"))
                            {
                                CreatePirntCommands(allSmallDishType, _Setting.PrintEndDataOfBill.Trim(), _Setting.LastSize, PaperWidth, "1");
                            }
                        }

                        #endregion
                        #region 后厨显示桌台号设置
                        // The table or pickup line is rewritten exactly as for category tickets,
                        // naming only this table.
                        if (_Setting.IsTableNo == "Y" && !strTables.TrimEnd(new char[] { ',' }).Equals("Q000"))
                        {
                            var model = allSmallDishType.Find(x => x.Command.Contains("餐桌: "));
                            if (model != null)
                            {
                                model.Command = $"餐桌: {(string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName)}";
                                model.CommandStyle = GetSizeStyle("大号字", model.Command, string.Empty);
                            }
                        }
                        else
                        {
                            if (_Setting.IsGetFoodNo == "Y")
                            {
                                var model = allSmallDishType.Find(x => x.Command.Contains("取餐号: "));
                                if (model != null)
                                {
                                    model.Command = $"取餐号: {Order.GetFoodNo}";
                                    model.CommandStyle = GetSizeStyle("大号字", model.Command, string.Empty);
                                }
                            }
                        }
                        #endregion

                        // As with category tickets, GetLastCommand runs once and the copy loop
                        // below then makes cpCount numbered copies.
                        GetLastCommand(allSmallDishType, project);
                        #region 厨打内容
                        List<PirntCommands> allSmallDishType_temp = new List<PirntCommands>();
                        for (int intCP = 1; intCP < cpCount + 1; intCP++)
                        {
                            if (isSetCPPrint)
                            {
                                string printnumstr = "第N份";
                                if (intCP > 1)
                                {
                                    printnumstr = "[第" + (intCP - 1).ToString() + "份]";
                                }
                                var number = allSmallDishType.Where(p => p.Command.Equals(printnumstr)).FirstOrDefault();
                                int printnumindex = allSmallDishType.IndexOf(number);
                                if (printnumindex != -1)
                                {
                                    allSmallDishType[printnumindex] = new PirntCommands { Command = "[第" + intCP.ToString() + "份]", CommandDesc = number.CommandDesc, IsContent = number.IsContent, CommandStyle = number.CommandStyle };
                                }
                            }
                            foreach (PirntCommands commands in allSmallDishType)
                            {
                                allSmallDishType_temp.Add(new PirntCommands { Command = commands.Command, CommandDesc = commands.CommandDesc, IsContent = commands.IsContent, CommandStyle = commands.CommandStyle });
                            }
                        }
                        if (allSmallDishType_temp.Count == 0)
                        {
                            allSmallDishType_temp.AddRange(allSmallDishType);
                        }

                        KitchenPrintLog(project, allSmallDishType_temp, _Setting, "");
                        // The task name carries the first and last IntId of the table's list, for
                        // example "3~7" for dishes 3, 4 and 7. With the dish-number ordering these
                        // need not be the lowest and highest ids. A table with no dishes in the
                        // batch still gets a header-only task with an empty range.
                        string smallSortNo = string.Empty;
                        if (smallSortdishs != null && smallSortdishs.Count > 0)
                        {
                            if (smallSortdishs.Count == 1)
                            {
                                smallSortNo = smallSortdishs[0].IntId.ToString();
                            }
                            else
                            {
                                smallSortNo = smallSortdishs[0].IntId.ToString() + "~" + smallSortdishs[smallSortdishs.Count - 1].IntId.ToString();
                            }
                        }
                        if (EVMETOR.Client.Common.KitchenPrintClass.EvmetorFileAccess.CreateTask("N", Order.Billno + "_" + table.TableNo + "-" + smallSortNo, project.Id, allSmallDishType_temp, ref TaskFileName))
                        {
                            // The flag update covers every dish of the table, including rows the
                            // set-meal style kept off the ticket.
                            if (_kitchenPrintService.UpdateOrderDishKitchenPrintFlag(smallSortdishs, "1"))
                            {
                                string infoSucess = "生成任务成功:" + string.Format("单号【{0}】,文件名【{1}】", Order.Billno, TaskFileName);
                                string logk = string.Empty;

                                if (smallSortdishs != null && smallSortdishs.Count > 0)
                                {
                                    infoSucess += Environment.NewLine + "品项：";
                                    smallSortdishs.ForEach(x =>
                                    {
                                        logk += string.Format("{0}[{1}][{2}] ,", x.ChDishno, x.DishNameAndSpec, x.IntId.ToString());
                                        infoSucess += string.Format("{0}[{1}][{2}] ,", x.ChDishno, x.DishNameAndSpec, x.IntId.ToString());
                                    });
                                    infoSucess = infoSucess.Trim(',');
                                }

                                infoSucess += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;

                                KitchenPrintLog(project, null, null, infoSucess);

                                EVMETOR.Middleware.Logger.WriteKitchenPrintLogs($"一桌一打生成厨打任务：{TaskFileName}  打印菜品：{logk.TrimEnd(',')}");
                            }
                            else
                            {
                                // Here the task exists but the dishes were not flagged, which the
                                // log records as success followed by a failed status update.
                                string infoSucess = "生成任务成功，更新状态失败:" + string.Format("单号【{0}】,文件名【{1}】", Order.Billno, TaskFileName);
                                infoSucess += Environment.NewLine + "原因:KitchenPrintService.UpdateOrderDishKitchenPrintFlag方法执行失败。";
                                infoSucess += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;

                                KitchenPrintLog(project, null, null, infoSucess);

                                EVMETOR.Middleware.Logger.WriteKitchenPrintLogs($"一桌一打生成厨打任务失败：{Order.Billno}   {TaskFileName}  ");
                            }
                        }
                        else
                        {
                            string infoSucess = "生成任务失败:" + string.Format("单号【{0}】", Order.Billno);
                            infoSucess += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;

                            KitchenPrintLog(project, null, null, infoSucess);
                        }
                        #endregion
                    }

                    
                }
                else
                {
                    
                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤13】");
                    // The remaining BillTypes share this per-dish branch. Only BillType "1" writes
                    // tasks from it, while SuitDishPrint is still called for any of them.
                    kindId = 0;

                    #region 一菜一打
                    foreach (var table in Order.Tables)
                    {
                        List<PirntCommands> allSmallDishType = new List<PirntCommands>();
                        allSmallDishType.AddRange(oldcommandList.ToList());
                        typetotalNum = 0;
                        decimal typetotalAmount3 = 0;

                        List<OrderDishModel> smallSortdishs = listDishes.FindAll(x => x.ChTableno == table.TableNo);

                        if (smallSortdishs.Count > 0)
                        {
                            smallSortdishs = smallSortdishs.OrderBy(x => x.IntId).ToList();
                        }
                        // Unless the style is "0", the set children ("Y") are handed to
                        // SuitDishPrint together with the header, widths, services and bill lists.
                        // They are then dropped from this list whatever the style, so style "0"
                        // prints no children at all.
                        if (!suitDishPrintStyle.Equals("0"))
                        {
                            var suitDishModels = smallSortdishs.Where(d => !string.IsNullOrWhiteSpace(d.ChSuitflag) && d.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase)).ToList();
                            SuitDishPrint(
                                Order,
                                table,
                                curOrderAllDishes,
                                suitDishModels,
                                oldcommandList,
                                _Setting,
                                project,
                                PaperWidth,
                                DishNameWidth,
                                DishUnitWidth,
                                DishPriceWidth,
                                strTables, 
                                isSetCPPrint,
                                _kitchenPrintService,
                                _operSvr,
                                printName,
                                cuiOrderAllDishes
                                );
                        }
                        // After this filter only plain rows and set parents remain, and with style
                        // "1" the parents are skipped by the continue below.
                        smallSortdishs = smallSortdishs.Where(d => string.IsNullOrWhiteSpace(d.ChSuitflag) || !d.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase)).ToList();
                        int sortNo = 1;
                        foreach (OrderDishModel dishRow in smallSortdishs)
                        {
                            var smallDishType = new List<PirntCommands>();
                            bool isMain = true;
                            string str = string.Empty;

                            if ("P".Equals(dishRow.ChSuitflag))
                            {
                                if (suitDishPrintStyle.Equals("2") || suitDishPrintStyle.Equals("0"))
                                {
                                    isMain = false;
                                    if (printName.Contains("退项"))
                                    {
                                        str += "    [属]";
                                    }

                                    str += "[主]";
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            if ("Y".Equals(dishRow.ChSuitflag))
                            {
                                if (suitDishPrintStyle.Equals("2") || suitDishPrintStyle.Equals("1"))
                                {
                                    if (printName.Contains("退项"))
                                    {
                                        str += "[退]";
                                    }

                                    str += "  [套]";
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            if ("Y".Equals(dishRow.ChPresentflag))
                            {
                                if (!str.Contains("[赠]"))
                                {
                                    str += "[赠]";
                                }
                            }
                            if ("Y".Equals(dishRow.ChSpecialflag))
                            {
                                if (!str.Contains("[特]"))
                                {
                                    str += "[特]";
                                }
                            }
                            if (dishRow.NumBack > dishRow.NumNum)
                            {
                                if (!str.Contains("[退]"))
                                {
                                    str += "[退]";
                                }
                            }
                            if (!str.Contains("[退]") && !string.IsNullOrEmpty(dishRow.ChHungflag) &&
                                        dishRow.ChHungflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                            {
                                str = "[挂]" + str;
                            }
                            // This branch honours only the 打印点菜序号 option; 打印本单排序号 gives no prefix
                            // here.
                            var numberPrint = _Setting.NumberPrint;
                            string serialNo = string.Empty;
                            switch (numberPrint)
                            {
                                case "打印点菜序号":
                                    serialNo = dishRow.IntId + ". ";
                                    break;
                            }
                            string curDishName = $"{serialNo}{(printName.Contains("转") ? "[转]" : "")}{str}{dishRow.ChDishName}{(string.IsNullOrEmpty(dishRow.VchSpec) ? "" : "(" + dishRow.VchSpec + ")")}";

                            string format1 = "0.".PadRight(_Setting.DishNumLen.TryInt() + 2, '0');
                            format1 = format1.TrimEnd('.');
                            string dishNum = "";
                            if (isMain)
                            {
                                dishNum = (dishRow.NumNum - dishRow.NumBack).ToString(format1);
                                typetotalNum += dishRow.NumNum - dishRow.NumBack;
                                if (_Setting.IsDishUnit == "Y")
                                {
                                    string unitName = _operSvr.GetUnitNameByDishNo(dishRow.Dish.ChDishno.Trim());
                                    dishNum += unitName;
                                }
                            }
                            typetotalAmount3 += (dishRow.NumNum - dishRow.NumBack) * dishRow.NumPrice;

                            string format = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                            format = format.TrimEnd('.');
                            string dishPrice = dishRow.NumPrice.ToString(format);
                            if (dishRow.NumChangamt > 0)
                            {
                                dishPrice = dishRow.NumPerPriceAddSuit.ToString(format);
                            }
                            //菜名长度取最大
                            int dishNameLen = "大号字".Equals(_Setting.DetailSize) ? Encoding.Default.GetByteCount(curDishName) * 2 : Encoding.Default.GetByteCount(curDishName);
                            int dishNumLen = Encoding.Default.GetByteCount(dishNum);
                            int priceLen = _Setting.IsDishPrice == "N" ? 0 : Encoding.Default.GetByteCount(dishPrice);

                            //菜品名称过长换行打印
                            if (!(dishNameLen <= DishNameWidth - 1 && DishNameWidth + dishNumLen <= PaperWidth) || (_Setting.IsDishPrice == "N" && DishNameWidth + DishUnitWidth + priceLen > PaperWidth))
                            {
                                if (dishNameLen > PaperWidth)
                                {
                                    var listDishNames = SplitDishName(curDishName, PaperWidth, "大号字".Equals(_Setting.DetailSize));
                                    foreach (var name in listDishNames)
                                    {
                                        var nameWidth = "大号字".Equals(_Setting.DetailSize) ? Encoding.Default.GetByteCount(name) * 2 : Encoding.Default.GetByteCount(name);
                                        smallDishType.Add(new PirntCommands { Command = name, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, name, "") });
                                    }
                                    var dishString = PrintStrAlign(dishNum.PadLeft(DishNameWidth + dishNumLen, ' '), DishUnitWidth + DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                    if (_Setting.IsDishPrice == "N")
                                    {
                                        dishString = PrintStrAlign(dishNum, PaperWidth, ContentAlignment.MiddleRight);
                                    }
                                    if ("大号字".Equals(_Setting.DetailSize))
                                    {
                                        dishString = PrintStrAlign(dishNum + " " + dishPrice, PaperWidth / 2, ContentAlignment.MiddleRight);
                                        if (_Setting.IsDishPrice == "N")
                                        {
                                            dishString = dishNum.PadLeft(DishNameWidth / 2 - dishNumLen + dishNum.Length * 2, ' ');
                                        }
                                    }
                                    smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, "") });
                                }
                                else
                                {
                                    smallDishType.Add(new PirntCommands { Command = curDishName, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, curDishName, "") });
                                    var dishString = PrintStrAlign(dishNum.PadLeft(DishNameWidth + dishNumLen, ' '), DishUnitWidth + DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                    if (_Setting.IsDishPrice == "N")
                                    {
                                        dishString = PrintStrAlign(dishNum, PaperWidth, ContentAlignment.MiddleRight);
                                    }
                                    if ("大号字".Equals(_Setting.DetailSize))
                                    {
                                        dishString = PrintStrAlign(dishNum + " " + dishPrice, PaperWidth / 2, ContentAlignment.MiddleRight);
                                        if (_Setting.IsDishPrice == "N")
                                        {
                                            dishString = dishNum.PadLeft(DishNameWidth / 2 - dishNumLen + dishNum.Length * 2, ' ');
                                        }
                                    }
                                    smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, "") });
                                }

                            }
                            else
                            {
                                string dishString = PrintStrAlign(curDishName, DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, DishUnitWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishPrice, DishPriceWidth, ContentAlignment.MiddleRight);
                                if (_Setting.IsDishPrice == "N")
                                {
                                    dishString = PrintStrAlign(curDishName, DishNameWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, DishUnitWidth + DishPriceWidth, ContentAlignment.MiddleLeft);
                                }
                                if ("大号字".Equals(_Setting.DetailSize))
                                {
                                    dishString = PrintStrAlign(curDishName, DishNameWidth / 2 - dishNumLen, ContentAlignment.MiddleLeft) + dishNum + PrintStrAlign(dishPrice.PadLeft(DishUnitWidth, ' '), DishPriceWidth - priceLen, ContentAlignment.MiddleRight);
                                    if (_Setting.IsDishPrice == "N")
                                    {
                                        dishString = PrintStrAlign(curDishName, DishNameWidth / 2, ContentAlignment.MiddleLeft) + PrintStrAlign(dishNum, (DishUnitWidth + DishPriceWidth) / 2, ContentAlignment.MiddleLeft);
                                    }
                                }
                                smallDishType.Add(new PirntCommands { Command = dishString, CommandDesc = string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字" ? "" : ";;;", IsContent = true, CommandStyle = GetSizeStyle(_Setting.DetailSize, dishString, "") });
                            }

                            // memoAmount keeps this dish's preparation surcharges, so the
                            // single-dish total below can add them to the dish's own amount.
                            decimal memoAmount = 0;
                            if (dishRow.Memo != null && dishRow.Memo.Count > 0)
                            {
                                // A blank line in the small size, PaperWidth - 1 spaces wide,
                                // separates the dish from its preparation line in this branch
                                // only.
                                CreatePirntCommands(smallDishType, "".PadLeft(PaperWidth - 1, ' '), "小号字", PaperWidth, "1");
                                string strMemo = string.Empty;
                                dishRow.Memo.ToList().ForEach(x =>
                                {

                                    if (_Setting.IsDishPrice == "Y")
                                    {
                                        if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B", }.Contains(x.ChQtyflag.ToUpper()))
                                        {
                                            if (x.NumPriceAdd != 0m)
                                            {
                                                // Because ?? binds looser than the member access,
                                                // Trim applies only to the empty fallback. A null
                                                // VchPrintMemo prints as nothing, and a non-null one
                                                // is used untrimmed.
                                                strMemo += $"{x.VchPrintMemo ?? "".Trim()}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')}(￥{((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.')}),";
                                            }
                                            else
                                            {
                                                strMemo += $"{x.VchPrintMemo ?? "".Trim()}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')},";
                                            }
                                        }
                                        else
                                        {
                                            if (x.NumPriceAdd != 0m)
                                            {
                                                strMemo += $"{x.VchPrintMemo ?? "".Trim()}(￥{((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.')}),";
                                            }
                                            else
                                            {
                                                strMemo += $"{x.VchPrintMemo ?? "".Trim()},";
                                            }
                                        }


                                    }
                                    else
                                    {

                                        if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B" }.Contains(x.ChQtyflag.ToUpper()))
                                        {
                                            strMemo += $"{x.VchPrintMemo ?? "".Trim()}*{(x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.')},";
                                        }
                                        else
                                        {
                                            strMemo += $"{x.VchPrintMemo ?? "".Trim()},";
                                        }

                                    }

                                    // Each item is followed by a comma and a space. The final Trim
                                    // removes only the last space, so items A and B give "A, B,".
                                    strMemo += " ";
                                    memoAmount += (x.NumNum - x.NumBack) * x.NumPriceAdd;

                                });
                                strMemo = strMemo.Trim();
                                // The surcharges join the table running amount, while the ticket
                                // total below uses memoAmount directly.
                                typetotalAmount3 += memoAmount;
                                CreatePirntCommands(smallDishType, $"做法:{strMemo.Trim()}", _Setting.DetailSize, PaperWidth, "1");
                            }
                            if (_Setting.IsOtherOperatorReason.Equals("Y", StringComparison.CurrentCultureIgnoreCase)
                                       && !string.IsNullOrWhiteSpace(dishRow.vch_reason)
                                       && (dishRow.ChPresentflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) || str.Contains("[退]"))
                                       && ("P".Equals(dishRow.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)
                                       || "N".Equals(dishRow.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)))
                            {
                                CreatePirntCommands(smallDishType, $"原因:{dishRow.vch_reason.Trim()}", _Setting.DetailSize, PaperWidth, "1");
                            }
                            //一菜一打
                            if (project.BillType == "1")
                            {
                                #region 厨打内容
                                // Only BillType "1" reaches this ticket code. For any other value
                                // in this branch the lines are built but no task is written and no
                                // dish is flagged.
                                kindId++;
                                string logInfo = $"##[{Order.Billno}]打印第{kindId.ToString()}单";
                                logInfo += Environment.NewLine + "品项：" + dishRow.ChDishno + Environment.NewLine;

                                KitchenPrintLog(project, null, null, logInfo);

                                List<PirntCommands> allSmallDishType_temp = new List<PirntCommands>();
                                // Each dish ticket starts from the shared header objects, followed
                                // by the dish lines when ChangeCpPrint is 2.
                                allSmallDishType_temp.AddRange(oldcommandList.ToList());

                                if (ClientConfig.Current.ChangeCpPrint == 2)
                                {
                                    allSmallDishType_temp.AddRange(smallDishType.ToList());
                                    string dishNumdishPrice = string.Empty;
                                    if (_Setting.IsSummaryNum == "Y")
                                    {
                                        string format2 = "0.".PadRight(_Setting.SummaryNumLen.TryInt() + 2, '0');
                                        format2 = format2.TrimEnd('.');
                                        // A single-dish ticket totals just that dish: net
                                        // quantity, and net quantity times NumPrice plus its
                                        // surcharges. Two at 12 with a surcharge of 1 each give "2
                                        // 26" when no decimals are set.
                                        dishNumdishPrice = (dishRow.NumNum - dishRow.NumBack).ToString(format2);
                                    }

                                    if (_Setting.IsSummaryPrice == "Y")
                                    {
                                        string format2 = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                                        format2 = format2.TrimEnd('.');
                                        dishNumdishPrice = dishNumdishPrice + " " + ((dishRow.NumNum - dishRow.NumBack) * dishRow.NumPrice + memoAmount).ToString(format2);
                                    }

                                    if (!string.IsNullOrEmpty(dishNumdishPrice.Trim()))
                                    {
                                        allSmallDishType_temp.Add(new PirntCommands { Command = "".PadLeft(PaperWidth, '-'), CommandDesc = "", IsContent = true, CommandStyle = null });
                                        CreatePirntCommands(allSmallDishType_temp, "合计: " + dishNumdishPrice.Trim(), _Setting.LastSize, PaperWidth, "1");
                                    }
                                    if (_Setting.IsPrintEndOfBill.Equals("Y"))
                                    {
                                        CreatePirntCommands(allSmallDishType_temp, _Setting.PrintEndDataOfBill.Trim(), _Setting.LastSize, PaperWidth, "1");
                                    }
                                }
                                #region 后厨显示桌台号设置
                                // The search runs over the table list, but its header entries are
                                // the same objects as this ticket's header, so rewriting the found
                                // command also changes this ticket.
                                if (_Setting.IsTableNo == "Y" && !strTables.TrimEnd(new char[] { ',' }).Equals("Q000"))
                                {
                                    var model = allSmallDishType.Find(x => x.Command.Contains("餐桌: "));
                                    if (model != null)
                                    {
                                        model.Command = $"餐桌: {(string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName)}";
                                        model.CommandStyle = GetSizeStyle("大号字", model.Command, string.Empty);
                                    }
                                }
                                else
                                {
                                    if (_Setting.IsGetFoodNo == "Y")
                                    {
                                        var model = allSmallDishType.Find(x => x.Command.Contains("取餐号: "));
                                        if (model != null)
                                        {
                                            model.Command = $"取餐号: {Order.GetFoodNo}";
                                            model.CommandStyle = GetSizeStyle("大号字", model.Command, string.Empty);
                                        }
                                    }
                                }
                                // With the barcode option on and a positive IntBarCode, a blank
                                // line and then the code, padded to four digits (7 becomes
                                // "0007"), are added in the 条形码 style with last argument "2".
                                if (_Setting.IsPrintBarCode.IsTrue() && dishRow.IntBarCode > 0)
                                {
                                    allSmallDishType_temp.Add(new PirntCommands() { Command = $"", CommandDesc = "", IsContent = true, CommandStyle = null });
                                    CreatePirntCommands(allSmallDishType_temp, $"{dishRow.IntBarCode.ToString().PadLeft(4, '0')}", "条形码", PaperWidth, "2");
                                }
                                #endregion


                                // The finished single-dish ticket gets GetLastCommand and then
                                // cpCount numbered copies, exactly as the other ticket kinds do.
                                GetLastCommand(allSmallDishType_temp, project);
                                List<PirntCommands> allSmallDishType_copies = new List<PirntCommands>();
                                for (int intCP = 1; intCP < cpCount + 1; intCP++)
                                {
                                    if (isSetCPPrint)
                                    {
                                        string printnumstr = "第N份";
                                        if (intCP > 1)
                                        {
                                            printnumstr = "[第" + (intCP - 1).ToString() + "份]";
                                        }
                                        var number = allSmallDishType_temp.Where(p => p.Command.Equals(printnumstr)).FirstOrDefault();
                                        int printnumindex = allSmallDishType_temp.IndexOf(number);
                                        if (printnumindex != -1)
                                        {
                                            allSmallDishType_temp[printnumindex] = new PirntCommands { Command = "[第" + intCP.ToString() + "份]", CommandDesc = number.CommandDesc, IsContent = number.IsContent, CommandStyle = number.CommandStyle };
                                        }
                                    }
                                    foreach (PirntCommands commands in allSmallDishType_temp)
                                    {
                                        allSmallDishType_copies.Add(new PirntCommands { Command = commands.Command, CommandDesc = commands.CommandDesc, IsContent = commands.IsContent, CommandStyle = commands.CommandStyle });
                                    }
                                }
                                if (allSmallDishType_copies.Count == 0)
                                {
                                    allSmallDishType_copies.AddRange(allSmallDishType_temp);
                                }

                                KitchenPrintLog(project, allSmallDishType_copies, _Setting, "");

                                string ptitype = "N";
                                // The task name is the bill number, the table number and the dish
                                // IntId, for example "B100_T1-12".
                                if (EVMETOR.Client.Common.KitchenPrintClass.EvmetorFileAccess.CreateTask(ptitype, Order.Billno + "_" + table.TableNo + "-" + dishRow.IntId, project.Id, allSmallDishType_copies, ref TaskFileName))
                                {
                                    // This call flags the single dish; the success or failure of
                                    // the update only changes which log entry is written.
                                    if (_kitchenPrintService.UpdateOrderDishKitchenPrintFlag(dishRow, "1"))
                                    {
                                        string infoSucess = "生成任务成功:" + string.Format("单号【{0}】,文件名【{1}】", Order.Billno, TaskFileName);
                                        infoSucess += Environment.NewLine + "品项：" + dishRow.ChDishno;
                                        infoSucess += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;

                                        KitchenPrintLog(project, null, null, infoSucess);
                                    }
                                    else
                                    {
                                        string infoFail = "厨打失败:" + string.Format("单号【{0}】", Order.Billno);
                                        infoFail += Environment.NewLine + "原因:KitchenPrintService.UpdateOrderDishKitchenPrintFlag方法执行失败。";
                                        infoFail += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;

                                        KitchenPrintLog(project, null, null, infoFail);
                                    }
                                    // This line is written whenever the task file was created,
                                    // including when the flag update failed.
                                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogs($"一菜一打生成厨打任务：{TaskFileName}  打印菜品：{dishRow.ChDishno}[{dishRow.DishNameAndSpec}][{dishRow.IntId}]");
                                }
                                else
                                {
                                    string infoFail = "生成任务失败:" + string.Format("单号【{0}】,文件名【{1}】", Order.Billno, TaskFileName);
                                    infoFail += Environment.NewLine + "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;

                                    KitchenPrintLog(project, null, null, infoFail);
                                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogs($"一菜一打生成厨打任务失败：{TaskFileName}  打印菜品：{dishRow.ChDishno}[{dishRow.DishNameAndSpec}][{dishRow.IntId}]");
                                }

                                #endregion

                            }

                            // sortNo also grows for dishes that made no task, and it has no effect
                            // on the text in this branch.
                            sortNo++;
                        }

                        
                    }
                    #endregion
                }
            
            }
            catch (Exception ex)
            {
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep("【步骤30】");
                // The step-30 marker is the only record written here before the exception goes on
                // to the caller.
                throw ex;
            }
            finally
            {

            }

            // When no CreateTask call was reached, for example when no category or table produced
            // a ticket, the empty string is returned.
            return TaskFileName;
        }
    }
}
