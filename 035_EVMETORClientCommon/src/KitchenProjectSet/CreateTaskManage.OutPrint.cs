/*
 * Turns one order's dishes into kitchen dispatch print tasks. It first picks ticket settings and
 * column widths from project.Repno1, then builds one header command list: title, branch, table or
 * pickup number, flow number, bill number, operator, people, time, memos, a separator and column
 * titles. project.Dot then selects the output: one task per dish group of a table ("2" and "3"),
 * one per table ("4", which "0" is rewritten to), or one per dish ("1"); any other value produces
 * no task. Each ticket is the header plus dish, 做法, reason and total lines, after which the table
 * or pickup label is rewritten, GetLastCommand is called and the whole list is repeated
 * project.Outnum times with copy labels before EvmetorFileAccess.CreateTask and KitchenPrintLog
 * receive it. The header command objects are shared by reference with every ticket, and the method
 * writes back into project.Dot, _Setting.FlowNoLen and the order's table names.
 */
using EVMETOR.Client.Common.KitchenPrintClass;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using PirntCommands = EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands;

namespace EVMETOR.Client.Common.KitchenProjectSet
{
    public static partial class CreateTaskManage
    {
        /// <summary>
        /// 出品方案打印任务(小票宽度58、76、80共用)
        /// </summary>
        /// <param name="listDishes">明细菜品</param>
        /// <param name="project">出品方案</param>
        /// <param name="Order">订单信息</param>
        /// <param name="printName">打印类型</param>
        public static void GetCommonOutPrint(List<OrderDishModel> listDishes, CpProjectModel project, OrderMasterModel Order, string printName)
        {
            // Money total for the "4" and "1" paths. It is reset again before the dish loops and
            // at the start of each table, while the "2"/"3" path keeps its own typetotalAmount per
            // ticket instead.
            decimal totalAmount = 0;

            // Dot "0" is rewritten to "4" on the project object itself, so the per-table branch
            // below handles it and the caller's project also holds "4" afterwards.
            if (project.Dot == "0")
            {
                project.Dot = "4";
            }

            // Defaults for a 32-column ticket: name 16, quantity 8, price 8. These, together with
            // the OutSetting58 settings loaded just below, stay in force when Repno1 matches none
            // of "4001", "4002" or "4003".
            int printWidth = 32;
            int colNameWidth = 16;
            int colNumberWidth = 8;
            int colPriceWidth = 8;

            // OutSetting58 is the fallback. The `as` cast yields null when the stored object is
            // not a KitchenPrintSetting, and every later _Setting access assumes a non-null
            // object.
            EVMETOR.Client.Common.SetModels.KitchenPrintSetting _Setting = ClientConfig.Current.GetKitchenPrint("OutSetting58") as EVMETOR.Client.Common.SetModels.KitchenPrintSetting;

            // The operator service is used only to look up a dish's unit name when IsDishUnit is
            // "Y".
            var opser = ServiceProxy.Create<IOperatorService>();

            if (project.Repno1 == "4001")
            {
                _Setting = ClientConfig.Current.GetKitchenPrint("OutSetting58") as EVMETOR.Client.Common.SetModels.KitchenPrintSetting;
                // A Width that TryInt turns into 0 falls back to 32; any other value is used as
                // given.
                printWidth = _Setting.Width.TryInt() == 0 ? 32 : _Setting.Width.TryInt();

                //58mm 标准32字符
                if (printWidth > 20)
                {
                    // Above 20 columns, quantity and price keep 8 each and the name column takes
                    // the rest: 32 gives 16/8/8, and 40 gives 24/8/8.
                    colNameWidth = printWidth - 16;
                    colNumberWidth = 8;
                    colPriceWidth = 8;
                }
                else
                {
                    // At 20 columns or fewer, each column gets half the width, so a width of 20
                    // gives 10, 10 and 10.
                    colNameWidth = printWidth / 2;
                    colNumberWidth = printWidth / 2;
                    colPriceWidth = printWidth / 2;
                }
            }
            else if (project.Repno1 == "4002")//76宽度
            {
                // The 76 branch reads its own settings entry, so every switch checked later comes
                // from OutSetting76 for this project.
                _Setting = ClientConfig.Current.GetKitchenPrint("OutSetting76") as EVMETOR.Client.Common.SetModels.KitchenPrintSetting;
                // A configured width of exactly 32 is read as 40; any other value, including 0, is
                // used unchanged. A width of 48, for example, gives a 32-column name.
                printWidth = _Setting.Width.TryInt() == 32 ? 40 : _Setting.Width.TryInt();
                // The if/else just below sets all three widths again, whichever way it goes.
                colNameWidth = 24;
                colNumberWidth = 8;
                colPriceWidth = 8;
                //76mm 标准40字符
                if (printWidth > 25)
                {
                    // Above 25 columns the name column is width minus 16: 40 gives 24/8/8.
                    colNameWidth = printWidth - 16;
                    colNumberWidth = 8;
                    colPriceWidth = 8;
                }
                else
                {
                    // At 25 columns or fewer each column is half the width, so 24 gives 12, 12 and
                    // 12.
                    colNameWidth = printWidth / 2;
                    colNumberWidth = printWidth / 2;
                    colPriceWidth = printWidth / 2;
                }
            }
            else if (project.Repno1 == "4003")//80宽度
            {
                // The 80 branch reads OutSetting80, and all later switches for this project come
                // from that entry.
                _Setting = ClientConfig.Current.GetKitchenPrint("OutSetting80") as EVMETOR.Client.Common.SetModels.KitchenPrintSetting;
                // As in the 76 branch, a stored 32 is replaced, here by 42, so an unchanged
                // default yields 26/8/8.
                printWidth = _Setting.Width.TryInt() == 32 ? 42 : _Setting.Width.TryInt();
                colNameWidth = 26;
                colNumberWidth = 8;
                colPriceWidth = 8;

                //80mm 标准42字符
                if (printWidth > 25)
                {
                    // Above 25 columns: 42 gives 26/8/8, and 48 gives 32/8/8.
                    colNameWidth = printWidth - 16;
                    colNumberWidth = 8;
                    colPriceWidth = 8;
                }
                else
                {
                    // At 25 columns or fewer, the three columns are each half the width.
                    colNameWidth = printWidth / 2;
                    colNumberWidth = printWidth / 2;
                    colPriceWidth = printWidth / 2;
                }
            }
            // When IsDishPrice is "N", the price column's 8 columns go to the name column, so a
            // 32-wide ticket becomes name 24 and quantity 8; any other value leaves the name width
            // as computed above.
            colNameWidth = _Setting.IsDishPrice == "N" ? colNameWidth += 8 : colNameWidth;
            // The price width becomes 0 for "N" and 8 for every other value, so a halved price
            // width from a narrow ticket (for example 10 at width 20) is replaced by 8 here.
            colPriceWidth = _Setting.IsDishPrice == "N" ? 0 : 8;

            List<PirntCommands> Pc = new List<PirntCommands>();
            #region 生成默认命令
            #region 加载默认格式
            // Base command list from the project. Space defaults to 0 and Font to 1 when null, and
            // Alarmorder to "". The cut flag is Printcut's first character, or 'N' when Printcut
            // is empty. The project name is passed only when PrintName is "Y".
            Pc = GetCommands(project.Space ?? 0, project.Alarmorder ?? "",
                                           string.IsNullOrEmpty(project.Printcut) ? 'N' : project.Printcut.ToCharArray()[0],
                                           (project.PrintName != "" && project.PrintName == "Y") ? project.ProjectName ?? "" : "",
                                           project.Font ?? 1);
            #endregion
            #region 增加联数
            // isMulti tells the copy loops to look for the "第N份" marker. The print-time block also
            // sets it; when only that block does, the marker search finds nothing and the copies
            // print without labels.
            var isMulti = false; //是否增加联次
            if (project.OutPrint == "Y") //设置了打印多联
            {
                // The marker goes in at index 3 of the base list, so GetCommands must return at
                // least three commands or Insert throws ArgumentOutOfRangeException.
                Pc.Insert(3, new PirntCommands { Command = "第N份", CommandDesc = "", IsContent = true });
                isMulti = true;
            }
            #endregion

            #region 打印时间
            if (_Setting.IsPrintCurDateTime == "Y")
            {
                // This is inserted at the same index after the marker, so it lands in front of it:
                // with both enabled, index 3 holds the print time and index 4 the marker. The time
                // is taken once, so every ticket and copy from this call shows the same moment.
                Pc.Insert(3, new PirntCommands { Command = "打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), CommandDesc = "", IsContent = true });
                isMulti = true;
            }
            #endregion
            #endregion
            //第二步：对小票内容进行替换

            var num_total = 1;  //打印联数
            // Outnum is parsed with TryInt, and zero or a negative result becomes 1. For example,
            // Outnum "3" makes each task contain three copies of its ticket.
            num_total = project.Outnum.TryInt(); //项目自带的打印联数
            if (num_total <= 0)
            {
                num_total = 1;
            }

            //重新创建命令集，不影响原来的命令
            List<EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands> resultCommand = new List<EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands>();
            // Each command is copied into a new object, so later edits to resultCommand items,
            // such as the table label rewrite, never reach Pc.
            foreach (var comm in Pc)
            {
                resultCommand.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                {
                    Command = comm.Command,
                    CommandDesc = comm.CommandDesc,
                    IsContent = comm.IsContent,
                    CommandStyle = comm.CommandStyle
                });
            }

            #region  替换命令集中内容
            #region _Setting.IsTitle title
            // The title is printName in large font. It is added first, so it heads the replaced
            // part of the header.
            if (_Setting.IsTitle == "Y")
            {
                CreatePirntCommands(resultCommand, printName, "大号字", printWidth, "2");
            }

            #endregion
            #region  _Setting.IsBranch 门店名称 
            if (_Setting.IsBranch == "Y")
            {
                // The branch line uses the company name of ClientConfig's owner branch and
                // TitleSize.
                CreatePirntCommands(resultCommand, "门店名称:" + ClientConfig.Current.OwnerBranch.VchCompany, _Setting.TitleSize, printWidth);
            }
            #endregion
            #region _Setting.IsTableNo 餐桌/餐牌号
            var strTables = string.Empty; //本单涉及的餐桌位置,用,分隔  
            // Order.Tables must hold at least one table, because FirstOrDefault returns null on an
            // empty list and the property access then throws. code is the first table's name, or
            // its number when the name is empty.
            string code = (string.IsNullOrEmpty(Order.Tables.FirstOrDefault().TableName) ? Order.Tables.FirstOrDefault().TableNo : Order.Tables.FirstOrDefault().TableName);
            // When that code contains "转", it becomes the whole table text as it stands, and no
            // table lookup is done.
            if (!code.Contains("转"))
            {
                // Otherwise each table's name is refreshed from AllTablesInfo and appended with a
                // trailing comma. Tables A01 named "大厅1" and A02 with no name give "大厅1,A02,",
                // which is printed after TrimEnd as "大厅1,A02".
                Order.Tables.ToList().ForEach(x =>
                {
                    DiningTableModel tableInfo = null;
                    if (ClientConfig.Current.AllTablesInfo != null)
                    {
                        // The first entry whose Tableno equals the table number exactly, compared
                        // ordinally and case-sensitively, is taken; with no table list or no
                        // match, the table keeps its current name.
                        tableInfo = ClientConfig.Current.AllTablesInfo.Where(p => p.Tableno.Equals(x.TableNo)).FirstOrDefault();
                    }
                    if (tableInfo != null)
                    {
                        // This writes into the order's own table model, so the per-table label
                        // rewrite further down, which reads table.TableName, sees the refreshed
                        // name.
                        x.TableName = tableInfo.Tablename;
                    }
                    if (string.IsNullOrEmpty(x.TableName))
                    {
                        strTables = strTables + x.TableNo + ",";
                    }
                    else
                    {
                        strTables += x.TableName + ",";
                    }
                });
            }
            else
            {
                strTables = code;
            }

            // A printName containing "#" replaces the whole table, pickup and flow-number block.
            // Only the title is printed, with "[出]" removed, and only when IsTitle did not already
            // print it above.
            if (printName.Contains("#"))
            {
                if (_Setting.IsTitle != "Y")
                {
                    CreatePirntCommands(resultCommand, printName.Replace("[出]", ""), "大号字", printWidth, "2");
                }
            }
            else
            {
                // An empty FlowNoLen is written back onto _Setting as "4". Both int.Parse calls
                // below need a numeric value and throw FormatException otherwise.
                if (string.IsNullOrEmpty(_Setting.FlowNoLen))
                {
                    _Setting.FlowNoLen = "4";
                }
                // The table line needs IsTableNo "Y" and a table text other than "Q000". Otherwise
                // the pickup number may print instead, so a ticket carries at most one of the two.
                if (_Setting.IsTableNo == "Y" && !strTables.TrimEnd(',').Equals("Q000"))
                {
                    // A SaleMode of "table", in any case, gives the "餐桌: " label, and anything
                    // else gives "餐牌号: ". The per-table rewrites further down search for "餐桌: "
                    // and so only touch the first form.
                    var tableText = "";
                    //餐厅模块
                    if (ClientConfig.Current.SaleMode != null && ClientConfig.Current.SaleMode.ToLower() == "table")
                    {
                        tableText = string.Format("餐桌: {0}", strTables.TrimEnd(','));
                    }
                    else
                    {
                        tableText = string.Format("餐牌号: {0}", strTables.TrimEnd(','));
                    }
                    // The table line is added directly, with CommandDesc ";;;" and a large-font
                    // style, rather than through CreatePirntCommands.
                    resultCommand.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                    {
                        Command = tableText,
                        CommandDesc = ";;;",
                        IsContent = true,
                        CommandStyle = GetSizeStyle("大号字", tableText, string.Empty)
                    });
                }
                else
                {
                    if (_Setting.IsGetFoodNo == "Y")//外卖风格
                    {
                        var foodNo = "取餐号:";
                        // When GetFoodNo is blank, the number is "A" plus the last four characters
                        // of Billno, so Billno must then have at least four characters. For
                        // example, Billno "B1230057" gives "A0057".
                        var foodNoall = string.IsNullOrWhiteSpace(Order.GetFoodNo) ? ("A" + Order.Billno.Substring(Order.Billno.Length - 4, 4)) : Order.GetFoodNo.Trim();
                        // A leading "A" or "B" (case-sensitive), or a "Z" in either case, moves
                        // into the label, so only the characters after it are cut to length:
                        // "A0057" becomes "取餐号:A" and "0057".
                        if (foodNoall.StartsWith("A") || foodNoall.StartsWith("B") || foodNoall.StartsWith("Z", StringComparison.CurrentCultureIgnoreCase))
                        {
                            foodNo += foodNoall.Substring(0, 1);
                            foodNoall = foodNoall.Substring(1);
                        }

                        var _FlowNoLen = int.Parse(_Setting.FlowNoLen);
                        // Only the last FlowNoLen characters are kept. With FlowNoLen 3, "0057"
                        // becomes "057" and the line reads "取餐号:A057"; shorter numbers are left
                        // whole.
                        if (foodNoall.Length > _FlowNoLen)
                        {
                            foodNoall = foodNoall.Substring(foodNoall.Length - _FlowNoLen, _FlowNoLen);
                        }
                        //取餐号:XXXX
                        foodNo += foodNoall;
                        resultCommand.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                        {
                            Command = string.Format("{0}", foodNo),
                            CommandDesc = ";;;",
                            IsContent = true,
                            CommandStyle = GetSizeStyle("大号字", string.Format("{0}", foodNo), string.Empty)
                        });
                    }
                }
                #endregion
                #region 流水号_Setting.IsFlowNo
                // The flow-number line lies inside the non-"#" branch, so "#" tickets never show
                // it.
                if (_Setting.IsFlowNo == "Y")
                {
                    var _FlowNoLen = int.Parse(_Setting.FlowNoLen);
                    // The flow number is PosNo plus "-" plus the last FlowNoLen characters of
                    // Billno, or only those characters when IsNotShowPosNo is "Y". A Billno
                    // shorter than FlowNoLen makes Substring throw. For example, PosNo "01" with a
                    // Billno ending "0057" and length 4 gives "流水号: 01-0057".
                    var FlowNo = (_Setting.IsNotShowPosNo.Equals("Y") ? string.Empty : ClientConfig.Current.PosNo + "-") + Order.Billno.Substring(Order.Billno.Length - _FlowNoLen, _FlowNoLen);

                    CreatePirntCommands(resultCommand, string.Format("流水号: {0}", FlowNo), _Setting.FlowNoSize, printWidth);
                }
                #endregion
            }
            #region  _Setting.IsPayNo 单号
            // The full bill number sits outside the "#" check, so it can appear on "#" tickets
            // too.
            if (_Setting.IsPayNo == "Y")
            {
                CreatePirntCommands(resultCommand, string.Format("单号: {0}", Order.Billno), _Setting.TitleSize, printWidth);
            }

            #endregion
            #region  _Setting.IsOrder 点菜员
            if (_Setting.IsOrder == "Y")
            {
                // The operator id comes from the first dish of the first table, or from that
                // table's OperID when it has no dishes, so Tables[0].OrderDishes must not be null
                // here.
                var oper = "";
                //取订单第一个菜品的点菜员
                var operid = Order.Tables[0].OrderDishes.Count > 0 ? Order.Tables[0].OrderDishes[0].VchOperID : Order.Tables[0].OperID;
                if (!string.IsNullOrEmpty(operid) && ClientConfig.Current.AllOperatorInfo != null && ClientConfig.Current.AllOperatorInfo.Count > 0)
                {
                    // The id is trimmed before matching. When the id is empty, the operator list
                    // is missing or empty, or nothing matches, the line prints "点菜员:" with no
                    // name.
                    var operatorInfo = ClientConfig.Current.AllOperatorInfo.Where(o => o.VchOperID.Equals(operid.Trim())).FirstOrDefault();
                    if (operatorInfo != null)
                    {
                        oper = operatorInfo.VchOperator;
                    }
                }
                CreatePirntCommands(resultCommand, "点菜员:" + oper, _Setting.TitleSize, printWidth);
            }

            #endregion
            #region 人数
            if (_Setting.IsSetPeople == "Y")
            {
                // The people count comes from the first table only, even for orders with several
                // tables.
                CreatePirntCommands(resultCommand, "人数设置:" + Order.Tables[0].Person, _Setting.TitleSize, printWidth);
            }

            #endregion
            #region 落单时间(点菜时间)
            if (_Setting.IsDate == "Y")
            {
                // The time starts from the first table's DtOperdate and is replaced by its first
                // dish's DtOperdate when that table has dishes.
                var orderTime = Order.Tables[0].DtOperdate.ToString("yyyy-MM-dd HH:mm:ss");
                if (Order.Tables[0].OrderDishes != null && Order.Tables[0].OrderDishes.Count > 0)
                {
                    orderTime = Order.Tables[0].OrderDishes[0].DtOperdate.ToString("yyyy-MM-dd HH:mm:ss");
                }

                CreatePirntCommands(resultCommand, "落单时间:" + orderTime, _Setting.TitleSize, printWidth);
            }

            #endregion
            #region 整单备注

            // Trim(';') removes only leading and trailing semicolons from the table memo; inner
            // ones stay.
            if (_Setting.IsMemo.IsTrue() && !string.IsNullOrWhiteSpace(Order.Tables[0].Memo))
            {
                CreatePirntCommands(resultCommand, "备注:" + Order.Tables[0].Memo.Trim(';'), _Setting.MemoSize, printWidth);
            }

            // The bill memo prints whenever it is non-blank, and no setting switches it off.
            if (!string.IsNullOrWhiteSpace(Order.Tables[0].BillnoMemo))
            {
                CreatePirntCommands(resultCommand, "订单备注:" + Order.Tables[0].BillnoMemo.Trim(';'), _Setting.MemoSize, printWidth);
            }

            #endregion
            #region 打印分隔线
            // A full-width dash line, printWidth characters long, separates the header from the
            // dish part of every ticket.
            resultCommand.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
            {
                Command = "".PadLeft(printWidth, '-'),
                CommandDesc = "",
                IsContent = true,
                CommandStyle = null
            });
            #endregion
            #region 标题栏
            // ChangeCpPrint 2 adds the column title row, and the same value gates the dish lines
            // and totals in every branch below. With any other value, tickets carry only the
            // header, the group titles in "4" and whatever GetLastCommand adds. At 16/8/8 the row
            // is "品名" padded to 16, "数量" to 8 and "价格" right-aligned in 8; with prices hidden, the
            // price part has width 0.
            if (ClientConfig.Current.ChangeCpPrint == 2)
            {
                resultCommand.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                {
                    Command = PrintStrAlign("品名", colNameWidth, ContentAlignment.MiddleLeft)
                    + PrintStrAlign("数量", colNumberWidth, ContentAlignment.MiddleLeft) + PrintStrAlign("价格", colPriceWidth, ContentAlignment.MiddleRight),
                    CommandDesc = "",
                    IsContent = true,
                    CommandStyle = null
                });
            }
            #endregion
            #endregion

            //总计数量
            decimal sunNum = 0;
            //总计价格
            totalAmount = 0;
            //按桌出品任务
            if (project.Dot == "2" || project.Dot == "3")//按单类型出时，按桌打印 按单大类
            {
                #region 打印按单类型任务
                // "2" and "3" print one ticket per table for each group of that table's dishes:
                // "2" groups by series plus type number, "3" by series number only. For example,
                // if a table's dishes 1 and 3 share series 01 type 1 and dish 2 is series 01 type
                // 2, "2" prints tickets {1,3} and {2}, while "3" prints one ticket {1,2,3}.
                foreach (OrderTableModel table in Order.Tables)
                {
                    sunNum = 0;

                    // Dishes are assigned to a table by exact ChTableno equality with the table
                    // number.
                    List<OrderDishModel> dishes = listDishes.FindAll(x => x.ChTableno == table.TableNo);
                    //排序
                    if (dishes.Count > 0)
                    {
                        // Sorting by IntId means the first dish met for each group decides the
                        // order in which that table's group tickets are generated.
                        dishes = dishes.OrderBy(x => x.IntId).ToList();
                    }
                    // checkList holds the group keys already printed for this table. It is created
                    // per table, so the same group on another table still gets its own ticket.
                    var checkList = new ArrayList();
                    foreach (OrderDishModel dish in dishes)
                    {
                        if (project.Dot == "2")
                        {
                            // For "2" the key is the trimmed series number joined to the trimmed
                            // type number, and the same trimmed key is recorded after the ticket
                            // is written.
                            if (checkList.Contains(dish.Dish.ChSeriesno.Trim() + dish.Dish.ChTypeno.Trim()))
                            {
                                continue;
                            }
                        }
                        else if (project.Dot == "3")
                        {
                            // For "3" the key is the untrimmed series number, matching the
                            // untrimmed value recorded after the ticket, while the filter below
                            // compares trimmed values.
                            if (checkList.Contains(dish.Dish.ChSeriesno))
                            {
                                continue;
                            }
                        }
                        // ToList copies the list but not the commands, so each ticket starts with
                        // the header objects themselves, and a change made through this list also
                        // appears in resultCommand.
                        List<PirntCommands> kitchenPrintFiles = new List<PirntCommands>();
                        kitchenPrintFiles.AddRange(resultCommand.ToList());
                        // dt is filtered from listDishes, not from the sorted dishes, so its lines
                        // follow listDishes order and include every dish of this table in the
                        // group.
                        List<OrderDishModel> dt = listDishes;
                        if (project.Dot == "2")
                        {
                            // For "2", a dish joins the group when its trimmed type, its table and
                            // its trimmed series all match the dish that opened the group.
                            dt = listDishes.ToList().FindAll(x => x.Dish.ChTypeno.Trim() == dish.Dish.ChTypeno.Trim() && x.ChTableno == dish.ChTableno && x.Dish.ChSeriesno.Trim() == dish.Dish.ChSeriesno.Trim());
                        }
                        else if (project.Dot == "3")
                        {
                            // For "3", only the trimmed series and the table have to match.
                            dt = listDishes.ToList().FindAll(x => x.Dish.ChSeriesno.Trim() == dish.Dish.ChSeriesno.Trim() && x.ChTableno == dish.ChTableno);
                        }
                        //本类型总计数量
                        decimal typeSunNum = 0;
                        //本类型总计金额
                        decimal typetotalAmount = 0;
                        // Dish lines and totals are built only when ChangeCpPrint is 2; otherwise
                        // the ticket keeps just the header and its footer.
                        if (ClientConfig.Current.ChangeCpPrint == 2)
                        {
                            // i numbers the lines from 1, and together with count it keeps the
                            // spacer off the last dish of the ticket.
                            var i = 1;
                            var count = dt.Count();
                            foreach (var item in dt)
                            {
                                var isSuit = true; //非主件时标记为FALSE
                                var SuitCtrl = string.Empty;
                                // A "P" row gets "[主]", preceded by "    [属]" when printName
                                // contains "退项". Its isSuit becomes false, which leaves the
                                // quantity column empty and keeps the row out of the quantity
                                // count, though its amount is still added.
                                if ("P".Equals(item.ChSuitflag))
                                {
                                    if (printName.Contains("退项"))
                                    {
                                        SuitCtrl += "    [属]";
                                    }
                                    SuitCtrl += "[主]";
                                    isSuit = false;
                                }
                                // A "Y" row gets "  [套]", with "[退]" in front when printName
                                // contains "退项".
                                if ("Y".Equals(item.ChSuitflag))
                                {
                                    if (printName.Contains("退项"))
                                    {
                                        SuitCtrl += "[退]";
                                    }
                                    SuitCtrl += "  [套]";
                                }
                                // The Contains checks keep a tag from appearing twice when an
                                // earlier step already added it.
                                if ("Y".Equals(item.ChPresentflag))
                                {
                                    if (!SuitCtrl.Contains("[赠]"))
                                    {
                                        SuitCtrl += "[赠]";
                                    }
                                }
                                if ("Y".Equals(item.ChSpecialflag))
                                {
                                    if (!SuitCtrl.Contains("[特]"))
                                    {
                                        SuitCtrl += "[特]";
                                    }
                                }
                                // A row whose returned quantity exceeds its ordered quantity gets
                                // "[退]" unless it already has one. For example, suit flag "Y" plus
                                // gift flag "Y" on a "退项" ticket gives "[退]  [套][赠]".
                                if (item.NumBack > item.NumNum)
                                {
                                    if (!SuitCtrl.Contains("[退]"))
                                    {
                                        SuitCtrl += "[退]";
                                    }
                                }

                                // The line text is the number, "[转]" when printName contains "转",
                                // the tags, the dish name and the spec in brackets, for example
                                // "2. [赠]宫保鸡丁(大份)".
                                var dishName = i + ". " + (printName.Contains("转") ? "[转]" : "") + SuitCtrl + item.ChDishName + (string.IsNullOrEmpty(item.VchSpec) ? "" : "(" + item.VchSpec + ")");
                                // The format string is "0." padded with DishNumLen zeros, with a
                                // bare trailing dot dropped. DishNumLen 2 gives "0.00", so 3
                                // prints "3.00"; DishNumLen 0 gives "0", so 3 prints "3".
                                var dishNum = "0.".PadRight(_Setting.DishNumLen.TryInt() + 2, '0');
                                dishNum = dishNum.TrimEnd('.');
                                var unit = "";

                                // The price format is built the same way from DishPriceLen.
                                var dishPrice = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                                dishPrice = dishPrice.TrimEnd('.');

                                // The amount column shows the unit price NumPrice, or
                                // NumPerPriceAddSuit when NumChangamt is positive. Unlike the
                                // total, it is not multiplied by the quantity.
                                var dishTotalAmount = item.NumPrice.ToString(dishPrice);
                                if (item.NumChangamt > 0)
                                {
                                    dishTotalAmount = item.NumPerPriceAddSuit.ToString(dishPrice);
                                }
                                if (isSuit == true)
                                {
                                    // The quantity is net of returns, and the unit name is
                                    // appended with no space, so 2 with unit "份" prints "2份".
                                    unit = (item.NumNum - item.NumBack).ToString(dishNum);
                                    typeSunNum += (item.NumNum - item.NumBack);
                                    if (_Setting.IsDishUnit == "Y")
                                    {
                                        //菜品单位
                                        var u = opser.GetUnitNameByDishNo(item.Dish.ChDishno.Trim());
                                        unit += u;
                                    }
                                }
                                //总计金额算所有菜品
                                typetotalAmount += (item.NumNum - item.NumBack) * item.NumPrice;
                                // Widths are measured as Encoding.Default byte counts, so on a
                                // double-byte code page each CJK character counts two columns, and
                                // a large-font name counts double again.
                                var dishNameByte = "大号字".Equals(_Setting.DetailSize) ? Encoding.Default.GetByteCount(dishName) * 2 : Encoding.Default.GetByteCount(dishName);
                                var dishNumByte = Encoding.Default.GetByteCount(unit);
                                // With prices hidden, the amount's width counts as 0 in the fit
                                // test below.
                                var dishPriceByte = _Setting.IsDishPrice == "N" ? 0 : Encoding.Default.GetByteCount(dishTotalAmount);

                                // The name shares a row with the quantity and price only if its
                                // width is at most colNameWidth - 1 and colNameWidth plus the
                                // quantity width fits printWidth; with prices hidden, a third
                                // width test is added. At 32/16/8/8, a 15-byte name prints on one
                                // row, while a 16-byte name gets its own line with the quantity
                                // and price below.
                                if (!(dishNameByte <= colNameWidth - 1 && (colNameWidth + dishNumByte) <= printWidth) || (_Setting.IsDishPrice == "N" && (colNameWidth + colNumberWidth + dishPriceByte) > printWidth))
                                {
                                    //菜品名称放不下时数量、金额另起一行输出
                                    if (dishNameByte > printWidth)
                                    {
                                        //菜品名称太长 按照小票宽度进行折行
                                        var dishNameList = SplitDishName(dishName, printWidth, "大号字".Equals(_Setting.DetailSize));
                                        // A name wider than the whole ticket is split by
                                        // SplitDishName, and each part becomes a line styled by
                                        // DetailSize.
                                        foreach (var dishNamePart in dishNameList)
                                        {
                                            // Every small-font or unset DetailSize line gets an
                                            // empty CommandDesc, and other sizes get ";;;".
                                            kitchenPrintFiles.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                            {
                                                Command = dishNamePart,
                                                CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                                IsContent = true,
                                                CommandStyle = GetSizeStyle(_Setting.DetailSize, dishNamePart),
                                            });
                                        }

                                        // The quantity starts at column colNameWidth and the
                                        // amount is padded to end at printWidth. At 32/16/8/8 with
                                        // unit "2" and amount "38.00", this is 16 spaces, "2",
                                        // then "38.00" left-padded to 15: 32 characters in all.
                                        var dishPriceShow = unit.PadLeft(colNameWidth + dishNumByte, ' ') + dishTotalAmount.PadLeft(colPriceWidth + colNumberWidth - dishNumByte, ' ');
                                        // With prices hidden, only the padded quantity remains on
                                        // the line.
                                        if (_Setting.IsDishPrice == "N")
                                            dishPriceShow = unit.PadLeft(colNameWidth + dishNumByte, ' ');//是否打印金额

                                        // The large-font layout works from half the name width,
                                        // because the name width was doubled above. With prices
                                        // hidden, its padding adds unit.Length * 2 instead.
                                        if ("大号字".Equals(_Setting.DetailSize))
                                        {
                                            dishPriceShow = PrintStrAlign(unit.PadLeft(colNameWidth / 2, ' '), colNumberWidth - dishNumByte, ContentAlignment.MiddleRight)
                                                + PrintStrAlign(dishTotalAmount, colPriceWidth, ContentAlignment.MiddleRight);
                                            if (_Setting.IsDishPrice == "N")
                                                dishPriceShow = unit.PadLeft(colNameWidth / 2 - dishNumByte + unit.Length * 2, ' ');
                                        }
                                        kitchenPrintFiles.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                        {
                                            Command = dishPriceShow,
                                            CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                            IsContent = true,
                                            CommandStyle = GetSizeStyle(_Setting.DetailSize, dishPriceShow),
                                        });
                                    }
                                    else
                                    {
                                        // A name that fits the ticket but not its column goes on
                                        // its own line, followed by the same quantity and price
                                        // line as the wrapped case.
                                        kitchenPrintFiles.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                        {
                                            Command = dishName,
                                            CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                            IsContent = true,
                                            CommandStyle = GetSizeStyle(_Setting.DetailSize, dishName),
                                        });
                                        // 打印金额 数量
                                        var dishPriceShow = unit.PadLeft(colNameWidth + dishNumByte, ' ') + dishTotalAmount.PadLeft(colPriceWidth + colNumberWidth - dishNumByte, ' ');
                                        if (_Setting.IsDishPrice == "N")
                                            dishPriceShow = unit.PadLeft(colNameWidth + dishNumByte, ' ');//是否打印金额

                                        if ("大号字".Equals(_Setting.DetailSize))
                                        {
                                            dishPriceShow = PrintStrAlign(unit.PadLeft(colNameWidth / 2, ' '), colNumberWidth - dishNumByte, ContentAlignment.MiddleRight)
                                                + PrintStrAlign(dishTotalAmount, colPriceWidth, ContentAlignment.MiddleRight);
                                            if (_Setting.IsDishPrice == "N")
                                                dishPriceShow = unit.PadLeft(colNameWidth / 2 - dishNumByte + unit.Length * 2, ' ');
                                        }
                                        kitchenPrintFiles.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                        {
                                            Command = dishPriceShow,
                                            CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                            IsContent = true,
                                            CommandStyle = GetSizeStyle(_Setting.DetailSize, dishPriceShow),
                                        });
                                    }
                                }
                                else
                                {
                                    //菜品名称、数量、金额同一行打印
                                    var dishPriceShow = PrintStrAlign(dishName, colNameWidth, ContentAlignment.MiddleLeft)
                                        + PrintStrAlign(unit, colNumberWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishTotalAmount, colPriceWidth, ContentAlignment.MiddleRight);
                                    // On a single row, the name sits left in colNameWidth, the
                                    // quantity left in colNumberWidth and the amount right in
                                    // colPriceWidth; with prices hidden, the amount part is
                                    // dropped.
                                    if (_Setting.IsDishPrice == "N")
                                        dishPriceShow = PrintStrAlign(dishName, colNameWidth, ContentAlignment.MiddleLeft)
                                        + PrintStrAlign(unit, colNumberWidth, ContentAlignment.MiddleLeft);//不打印金额

                                    if ("大号字".Equals(_Setting.DetailSize))
                                    {
                                        // In large font, the name is aligned in half the name
                                        // width minus the quantity width, the quantity follows
                                        // unpadded, and the amount is padded to colNumberWidth and
                                        // then right-aligned in colPriceWidth minus its own width.
                                        dishPriceShow = PrintStrAlign(dishName, colNameWidth / 2 - dishNumByte, ContentAlignment.MiddleLeft)
                                         + unit + PrintStrAlign(dishTotalAmount.PadLeft(colNumberWidth, ' '), colPriceWidth - dishPriceByte, ContentAlignment.MiddleRight);
                                        if (_Setting.IsDishPrice == "N")
                                            dishPriceShow = PrintStrAlign(dishName, colNameWidth / 2, ContentAlignment.MiddleLeft)
                                        + PrintStrAlign(unit, colNumberWidth, ContentAlignment.MiddleLeft);//不打印金额
                                    }

                                    kitchenPrintFiles.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                    {
                                        Command = dishPriceShow,
                                        CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                        IsContent = true,
                                        CommandStyle = GetSizeStyle(_Setting.DetailSize, dishPriceShow),
                                    });
                                }

                                //打印做法
                                if (item.Memo != null && item.Memo.Count > 0)
                                {
                                    // The 做法 items are joined into one comma-separated text and
                                    // printed as a single "做法:" line in DetailSize.
                                    var strMemo = string.Empty;
                                    item.Memo.ToList().ForEach(x =>
                                    {
                                        if (_Setting.IsDishPrice == "Y")
                                        {
                                            // A quantity flag of "Y" or "B" (either case) adds
                                            // "*quantity", and a nonzero NumPriceAdd adds
                                            // "(￥amount)", where amount is the net quantity times
                                            // NumPriceAdd.
                                            if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B" }.Contains(x.ChQtyflag.ToUpper()))
                                            {
                                                if (x.NumPriceAdd != 0)//是否打印金额
                                                {
                                                    // Numbers use "#0.00" with trailing zeros and then
                                                    // the dot trimmed, so 1.50 prints "1.5", 2.00 prints
                                                    // "2" and 10.00 prints "10". For example, "加辣" with
                                                    // net 2 and add 1.5 becomes "加辣*2(￥3)".
                                                    strMemo = strMemo + x.VchPrintMemo + "*" + (x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "(￥" + ((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "),";
                                                }
                                                else
                                                {
                                                    strMemo = strMemo + x.VchPrintMemo + "*" + (x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ",";
                                                }
                                            }
                                            else
                                            {
                                                if (x.NumPriceAdd != 0)
                                                {
                                                    strMemo = strMemo + x.VchPrintMemo + "(￥" + ((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "),";
                                                }
                                                else
                                                {
                                                    strMemo = strMemo + x.VchPrintMemo + ",";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Surcharge amounts show only when IsDishPrice is
                                            // exactly "Y". A value that is neither "Y" nor "N"
                                            // keeps the price column but drops the amounts here.
                                            if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B" }.Contains(x.ChQtyflag.ToUpper()))
                                            {
                                                strMemo = strMemo + x.VchPrintMemo + "*" + (x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ",";
                                            }
                                            else
                                            {
                                                strMemo = strMemo + x.VchPrintMemo + ",";
                                            }
                                        }
                                        //总计金额
                                        typetotalAmount += ((x.NumNum - x.NumBack) * x.NumPriceAdd);
                                    });
                                    // Every memo's surcharge has already gone into the total,
                                    // shown or not, and only the final comma is trimmed off here.
                                    strMemo = strMemo.TrimEnd(",".ToArray());
                                    CreatePirntCommands(kitchenPrintFiles, "做法:" + strMemo.Trim(), _Setting.DetailSize, printWidth);
                                }
                                // The reason line needs IsOtherOperatorReason "Y", in any case,
                                // and a non-blank vch_reason.
                                if (_Setting.IsOtherOperatorReason.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    if (!string.IsNullOrWhiteSpace(item.vch_reason))
                                    {
                                        // It prints only for gift rows or rows tagged "[退]" whose
                                        // suit flag is "P" or "N", ignoring case, so "Y" rows
                                        // never show a reason.
                                        if ((item.ChPresentflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) || SuitCtrl.Contains("[退]")) && ("P".Equals(item.ChSuitflag, StringComparison.CurrentCultureIgnoreCase) || "N".Equals(item.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)))
                                        {
                                            CreatePirntCommands(kitchenPrintFiles, "原因:" + item.vch_reason.Trim(), _Setting.DetailSize, printWidth);
                                        }
                                    }
                                }
                                // A blank spacer line goes between dishes but not after the last.
                                // IsAddVerticalSpacing must not be null, because ToUpper is called
                                // on it.
                                if (_Setting.IsAddVerticalSpacing.ToUpper().Equals("Y") && (i != count))
                                {
                                    CreatePirntCommands(kitchenPrintFiles, " ", _Setting.DetailSize, printWidth);
                                }
                                i = i + 1;
                            }

                            //打印总计
                            var total = string.Empty;
                            // The summary quantity uses SummaryNumLen, and the price follows after
                            // a space using DishPriceLen. A quantity of 3 and an amount of 76 with
                            // lengths 0 and 2 give "合计: 3 76.00"; with the price alone, trimming
                            // gives "合计: 76.00".
                            if (_Setting.IsSummaryNum == "Y")
                            {
                                var dishNum = "0.".PadRight(_Setting.SummaryNumLen.TryInt() + 2, '0');
                                dishNum = dishNum.TrimEnd('.');
                                total = typeSunNum.ToString(dishNum);
                            }
                            if (_Setting.IsSummaryPrice == "Y")
                            {
                                var dishPrice = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                                dishPrice = dishPrice.TrimEnd('.');
                                total += " " + typetotalAmount.ToString(dishPrice);
                            }

                            // With neither summary switch on, the ticket gets no separator and no
                            // total line.
                            if (!string.IsNullOrEmpty(total.Trim()))
                            {
                                kitchenPrintFiles.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                {
                                    Command = "".PadLeft(printWidth, '-'),
                                    CommandDesc = "",
                                    IsContent = true,
                                    CommandStyle = null
                                });
                                CreatePirntCommands(kitchenPrintFiles, "合计: " + total.Trim(), _Setting.LastSize, printWidth);
                            }
                        }
                        #region 餐桌、取餐号后置

                        // The header's table line lists every table of the order, and here it is
                        // rewritten to only this table. find is the shared header object, so
                        // resultCommand changes too, and each later ticket rewrites it again
                        // because the new text still contains "餐桌: ".
                        if (_Setting.IsTableNo == "Y" && !strTables.TrimEnd(',').Equals("Q000"))//餐桌位置
                        {
                            var find = kitchenPrintFiles.Find(x => x.Command.Contains("餐桌: "));

                            if (find != null)
                            {
                                var tableName = string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName;
                                find.Command = string.Format("餐桌: {0}", tableName);
                                find.CommandStyle = GetSizeStyle("大号字", find.Command, string.Empty);
                            }
                        }
                        else
                        {
                            // The pickup rewrite runs only when the table line is not used and
                            // IsGetFoodNo is "Y". It inserts the raw Order.GetFoodNo, without the
                            // prefix and length handling done in the header.
                            if (_Setting.IsGetFoodNo == "Y")//外卖风格
                            {
                                var find = kitchenPrintFiles.Find(x => x.Command.Contains("取餐号: "));

                                if (find != null)
                                {
                                    find.Command = string.Format("取餐号: {0}", Order.GetFoodNo);
                                    find.CommandStyle = GetSizeStyle("大号字", find.Command, string.Empty);
                                }
                            }
                        }
                        #endregion

                        #region 尾部内容
                        // GetLastCommand is called on the finished ticket before copies are made,
                        // so whatever it changes in the list is part of every copy.
                        GetLastCommand(kitchenPrintFiles, project);
                        #endregion

                        #region 按联数生成增加联数       

                        // With Outnum 3, the first pass replaces "第N份" with "[第1份]", the second
                        // replaces "[第1份]" with "[第2份]" and the third gives "[第3份]". Each pass
                        // appends a fresh copy of all commands, so one task holds three labelled
                        // tickets, and when no marker exists the index stays -1 and the copies are
                        // identical.
                        List<PirntCommands> listCommandsCommands = new List<PirntCommands>();

                        for (int m = 1; m < num_total + 1; m++)
                        {
                            if (isMulti) //找到增加的“第N份”命令
                            {
                                string printnumstr = "第N份";//第1份时是第N份
                                if (m > 1)
                                {
                                    printnumstr = "[第" + (m - 1) + "份]";
                                }
                                var numCommand = kitchenPrintFiles.Where(p => p.Command.Equals(printnumstr)).FirstOrDefault();
                                int index = kitchenPrintFiles.IndexOf(numCommand);
                                if (index != -1)
                                {
                                    // The marker is replaced with a new object, so the shared
                                    // header keeps "第N份" for later tickets.
                                    kitchenPrintFiles[index] = new PirntCommands()
                                    {
                                        Command = "[第" + m + "份]",
                                        CommandDesc = numCommand.CommandDesc,
                                        IsContent = numCommand.IsContent,
                                        CommandStyle = numCommand.CommandStyle,
                                    };
                                }
                            }
                            //添加打印命令
                            foreach (var item in kitchenPrintFiles)
                            {
                                listCommandsCommands.Add(new PirntCommands()
                                {
                                    Command = item.Command,
                                    CommandDesc = item.CommandDesc,
                                    IsContent = item.IsContent,
                                    CommandStyle = item.CommandStyle,
                                });
                            }
                        }
                        // The list is filled directly only when the copy loop added nothing, which
                        // needs an empty source list.
                        if (listCommandsCommands.Count == 0)
                        {
                            listCommandsCommands.AddRange(kitchenPrintFiles);
                        }

                        // The group's IntId values are joined with commas for the task name, in dt
                        // order.
                        var strInt = string.Empty;
                        dt.ForEach(x =>
                        {
                            strInt = strInt + x.IntId + ",";
                        });

                        // The task name is Billno, "_", the table number, "-" and the group's ids,
                        // for example "B1_T1-1,3". outPrintLog is passed by ref and shown in the
                        // notice as the file name.
                        string outPrintLog = string.Empty;
                        //出品任务打印文件命名规则 流水号+桌台+菜序号（多个菜序号之间用,分隔）
                        EvmetorFileAccess.CreateTask("O", Order.Billno + "_" + table.TableNo + "-" + strInt.TrimEnd(",".ToArray()).ToString(), project.Id, listCommandsCommands, ref outPrintLog);

                        string notices = "出品任务生成成功:" + string.Format("单号【{0}】,文件名【{1}】", Order.Billno, outPrintLog) + Environment.NewLine +
                                   "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;

                        KitchenPrintLog(project, null, null, notices);
                        #endregion

                        // The group key is recorded after its ticket is written, so the group's
                        // remaining dishes are skipped when the outer loop reaches them.
                        if (project.Dot == "2")
                        {
                            checkList.Add(dish.Dish.ChSeriesno.Trim() + dish.Dish.ChTypeno.Trim());
                        }
                        else if (project.Dot == "3")
                        {
                            checkList.Add(dish.Dish.ChSeriesno);
                        }
                    }
                }
                #endregion
            }
            else if (project.Dot == "4")
            {
                #region 按类型总出
                // "4" prints one ticket per table holding all of that table's dishes, optionally
                // split into titled groups.
                foreach (OrderTableModel table in Order.Tables)
                {
                    //先加入表头内容，再追加菜品明细
                    List<PirntCommands> listKPFCommandsCommands = new List<PirntCommands>();
                    // The header objects are shared with resultCommand here too, so the table
                    // label rewrite below changes them for later tables as well.
                    listKPFCommandsCommands.AddRange(resultCommand);

                    // The count and total restart for every table, so each ticket's "合计" covers
                    // only its own table.
                    sunNum = 0;
                    totalAmount = 0;
                    List<OrderDishModel> dishes = listDishes.FindAll(x => x.ChTableno == table.TableNo);
                    //排序
                    if (dishes.Count > 0)
                    {
                        // IsOrderByDishNo "Y" sorts by ChDishno and then IntId, and otherwise the
                        // sort is by IntId alone. This order sets the line numbers and the first
                        // and last ids in the task name.
                        if ("Y".Equals(_Setting.IsOrderByDishNo))
                        {
                            //按菜品编号排序（升序）
                            dishes = dishes.OrderBy(x => x.ChDishno).ThenBy(y => y.IntId).ToList();
                        }
                        else
                        {
                            dishes = dishes.OrderBy(x => x.IntId).ToList();
                        }
                    }

                    //按大类、小类分组，分组标题打印在该组菜品之后
                    List<List<OrderDishModel>> dishGroups = new List<List<OrderDishModel>>();
                    List<string> groupTitles = new List<string>();
                    // When both flags are "N", the table forms one untitled group. Series "Y"
                    // alone groups by trimmed series under "大类：", and type "Y" alone groups by
                    // series plus type under "小类：". When both are "Y", or either holds another
                    // value, no branch runs, dishGroups stays empty and the ticket has no dish
                    // lines.
                    if (_Setting.IsGroupBySeries.Equals("N") && _Setting.IsGroupByType.Equals("N"))
                    {
                        dishGroups.Add(dishes);
                        groupTitles.Add(null);
                    }
                    else if (_Setting.IsGroupBySeries.Equals("Y") && _Setting.IsGroupByType.Equals("N"))
                    {
                        // Distinct keeps first-appearance order of the sorted list, so groups come
                        // out in the order of their first dish, and each title uses the first
                        // dish's series name.
                        foreach (var seriesNo in dishes.Select(l => l.Dish.ChSeriesno.Trim()).Distinct().ToList())
                        {
                            var seriesDishes = dishes.Where(l => l.Dish.ChSeriesno.Trim().Equals(seriesNo)).ToList();
                            dishGroups.Add(seriesDishes);
                            groupTitles.Add("大类：" + seriesDishes[0].Dish.ChSeriesName);
                        }
                    }
                    else if (_Setting.IsGroupBySeries.Equals("N") && _Setting.IsGroupByType.Equals("Y"))
                    {
                        // The type key joins series and type numbers, so equal type numbers under
                        // different series stay in separate groups.
                        foreach (var typeKey in dishes.Select(l => l.Dish.ChSeriesno.Trim() + l.Dish.ChTypeno.Trim()).Distinct().ToList())
                        {
                            var typeDishes = dishes.Where(l => (l.Dish.ChSeriesno.Trim() + l.Dish.ChTypeno.Trim()).Equals(typeKey)).ToList();
                            dishGroups.Add(typeDishes);
                            groupTitles.Add("小类：" + typeDishes[0].Dish.ChTypeName);
                        }
                    }

                    // printNum numbers the lines across all groups of the table rather than
                    // restarting per group.
                    var printNum = 1;
                    for (int groupIndex = 0; groupIndex < dishGroups.Count; groupIndex++)
                    {
                        foreach (var item in dishGroups[groupIndex])
                        {
                            // Each dish's lines are built in their own list and appended to the
                            // ticket only when ChangeCpPrint is 2.
                            List<PirntCommands> dishCommands = new List<PirntCommands>();

                            var isSuit = true; //非主件时标记为FALSE
                            var SuitCtrl = string.Empty;
                            // The tagging matches the per-group branch: "P" rows are tagged "[主]"
                            // and drop out of the count, and "Y" rows get "  [套]".
                            if ("P".Equals(item.ChSuitflag))
                            {
                                isSuit = false;
                                if (printName.Contains("退项"))
                                {
                                    SuitCtrl += "    [属]";
                                }
                                SuitCtrl += "[主]";
                            }
                            if ("Y".Equals(item.ChSuitflag))
                            {
                                if (printName.Contains("退项"))
                                {
                                    SuitCtrl += "[退]";
                                }
                                SuitCtrl += "  [套]";
                            }
                            if ("Y".Equals(item.ChPresentflag))
                            {
                                if (!SuitCtrl.Contains("[赠]"))
                                {
                                    SuitCtrl += "[赠]";
                                }
                            }
                            if ("Y".Equals(item.ChSpecialflag))
                            {
                                if (!SuitCtrl.Contains("[特]"))
                                {
                                    SuitCtrl += "[特]";
                                }
                            }
                            // "[退]" is added for over-returned rows unless the "退项" handling
                            // already added it.
                            if (item.NumBack > item.NumNum)
                            {
                                if (!SuitCtrl.Contains("[退]"))
                                {
                                    SuitCtrl += "[退]";
                                }
                            }
                            // The line number comes from printNum, so a second group continues
                            // where the first stopped, for example "4. 米饭".
                            var dishName = printNum + ". " + (printName.Contains("转") ? "[转]" : "") + SuitCtrl + item.ChDishName + (string.IsNullOrEmpty(item.VchSpec) ? "" : "(" + item.VchSpec + ")");
                            var dishNum = "0.".PadRight(_Setting.DishNumLen.TryInt() + 2, '0');
                            dishNum = dishNum.TrimEnd('.');
                            var unit = "";

                            var dishPrice = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                            dishPrice = dishPrice.TrimEnd('.');
                            // The amount column shows NumPrice, or NumPerPriceAddSuit when
                            // NumChangamt is positive, formatted with DishPriceLen decimals.
                            var dishTotalAmount = item.NumPrice.ToString(dishPrice);
                            if (item.NumChangamt > 0)
                            {
                                dishTotalAmount = item.NumPerPriceAddSuit.ToString(dishPrice);
                            }

                            // Only rows other than "P" show a quantity and add it to sunNum.
                            if (isSuit == true)//套餐的子项不计入份数
                            {
                                unit = (item.NumNum - item.NumBack).ToString(dishNum);
                                sunNum += (item.NumNum - item.NumBack);
                                if (_Setting.IsDishUnit == "Y")
                                {
                                    //菜品单位
                                    var u = opser.GetUnitNameByDishNo(item.Dish.ChDishno.Trim());
                                    unit += u;
                                }
                            }
                            // Every row's net quantity times NumPrice goes into the table total,
                            // whatever its suit flag.
                            totalAmount += (item.NumNum - item.NumBack) * item.NumPrice;
                            // Column widths are byte counts under Encoding.Default, doubled for a
                            // large-font name.
                            var dishNameByte = "大号字".Equals(_Setting.DetailSize) ? Encoding.Default.GetByteCount(dishName) * 2 : Encoding.Default.GetByteCount(dishName);
                            var dishNumByte = Encoding.Default.GetByteCount(unit);
                            var dishPriceByte = _Setting.IsDishPrice == "N" ? 0 : Encoding.Default.GetByteCount(dishTotalAmount);

                            // The same fit test as the per-group branch decides between one shared
                            // row and a separate quantity and price line.
                            if (!(dishNameByte <= colNameWidth - 1 && (colNameWidth + dishNumByte) <= printWidth) || (_Setting.IsDishPrice == "N" && (colNameWidth + colNumberWidth + dishPriceByte) > printWidth))
                            {
                                //菜品名称放不下时数量、金额另起一行输出
                                if (dishNameByte > printWidth)
                                {
                                    //菜品名称太长 按照小票宽度进行折行
                                    var dishNameList = SplitDishName(dishName, printWidth, "大号字".Equals(_Setting.DetailSize));
                                    // Names wider than the ticket are broken by SplitDishName into
                                    // several styled lines.
                                    foreach (var dishNamePart in dishNameList)
                                    {
                                        dishCommands.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                        {
                                            Command = dishNamePart,
                                            CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                            IsContent = true,
                                            CommandStyle = GetSizeStyle(_Setting.DetailSize, dishNamePart),
                                        });
                                    }

                                    // The quantity is aligned at colNameWidth and the amount is
                                    // padded to end at printWidth; at 32/16/8/8, "2" and "38.00"
                                    // give 16 spaces, "2", then 10 spaces and "38.00".
                                    var dishPriceShow = unit.PadLeft(colNameWidth + dishNumByte, ' ') + dishTotalAmount.PadLeft(colPriceWidth + colNumberWidth - dishNumByte, ' ');
                                    if (_Setting.IsDishPrice == "N")
                                        dishPriceShow = unit.PadLeft(colNameWidth + dishNumByte, ' ');//是否打印金额

                                    // For large font, the line is rebuilt from half the name
                                    // width, with a separate rule when prices are hidden.
                                    if ("大号字".Equals(_Setting.DetailSize))
                                    {
                                        dishPriceShow = PrintStrAlign(unit.PadLeft(colNameWidth / 2, ' '), colNumberWidth - dishNumByte, ContentAlignment.MiddleRight)
                                            + PrintStrAlign(dishTotalAmount, colPriceWidth, ContentAlignment.MiddleRight);
                                        if (_Setting.IsDishPrice == "N")
                                            dishPriceShow = unit.PadLeft(colNameWidth / 2 - dishNumByte + unit.Length * 2, ' ');
                                    }

                                    dishCommands.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                    {
                                        Command = dishPriceShow,
                                        CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                        IsContent = true,
                                        CommandStyle = GetSizeStyle(_Setting.DetailSize, dishPriceShow),
                                    });
                                }
                                else
                                {
                                    // The name fits the ticket but not its column, so it prints
                                    // alone above its quantity and price line.
                                    dishCommands.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                    {
                                        Command = dishName,
                                        CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                        IsContent = true,
                                        CommandStyle = GetSizeStyle(_Setting.DetailSize, dishName),
                                    });

                                    // 打印金额 数量
                                    var dishPriceShow = unit.PadLeft(colNameWidth + dishNumByte, ' ') + dishTotalAmount.PadLeft(colPriceWidth + colNumberWidth - dishNumByte, ' ');
                                    if (_Setting.IsDishPrice == "N")
                                        dishPriceShow = unit.PadLeft(colNameWidth + dishNumByte, ' ');//是否打印金额

                                    if ("大号字".Equals(_Setting.DetailSize))
                                    {
                                        dishPriceShow = PrintStrAlign(unit.PadLeft(colNameWidth / 2, ' '), colNumberWidth - dishNumByte, ContentAlignment.MiddleRight)
                                            + PrintStrAlign(dishTotalAmount, colPriceWidth, ContentAlignment.MiddleRight);
                                        if (_Setting.IsDishPrice == "N")
                                            dishPriceShow = unit.PadLeft(colNameWidth / 2 - dishNumByte + unit.Length * 2, ' ');
                                    }
                                    dishCommands.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                    {
                                        Command = dishPriceShow,
                                        CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                        IsContent = true,
                                        CommandStyle = GetSizeStyle(_Setting.DetailSize, dishPriceShow),
                                    });
                                }
                            }
                            else
                            {
                                //菜品名称、数量、金额同一行打印
                                var dishPriceShow = PrintStrAlign(dishName, colNameWidth, ContentAlignment.MiddleLeft)
                                    + PrintStrAlign(unit, colNumberWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishTotalAmount, colPriceWidth, ContentAlignment.MiddleRight);
                                // In the single-row layout, dropping the amount leaves the name
                                // and quantity columns only.
                                if (_Setting.IsDishPrice == "N")
                                    dishPriceShow = PrintStrAlign(dishName, colNameWidth, ContentAlignment.MiddleLeft)
                                    + PrintStrAlign(unit, colNumberWidth, ContentAlignment.MiddleLeft);//不打印金额

                                if ("大号字".Equals(_Setting.DetailSize))
                                {
                                    // For large font, the quantity is inserted unpadded between a
                                    // narrowed name and the right-aligned amount.
                                    dishPriceShow = PrintStrAlign(dishName, colNameWidth / 2 - dishNumByte, ContentAlignment.MiddleLeft)
                                        + unit + PrintStrAlign(dishTotalAmount.PadLeft(colNumberWidth, ' '), colPriceWidth - dishPriceByte, ContentAlignment.MiddleRight);
                                    if (_Setting.IsDishPrice == "N")
                                        dishPriceShow = PrintStrAlign(dishName, colNameWidth / 2, ContentAlignment.MiddleLeft)
                                        + PrintStrAlign(unit, colNumberWidth, ContentAlignment.MiddleLeft);//不打印金额
                                }

                                dishCommands.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                {
                                    Command = dishPriceShow,
                                    CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                    IsContent = true,
                                    CommandStyle = GetSizeStyle(_Setting.DetailSize, dishPriceShow),
                                });
                            }

                            //打印做法
                            if (item.Memo != null && item.Memo.Count > 0)
                            {
                                // The 做法 text follows the same rules as the per-group branch:
                                // "*quantity" for "Y"/"B" flags, and "(￥amount)" only when
                                // IsDishPrice is "Y" and NumPriceAdd is nonzero.
                                var strMemo = string.Empty;
                                item.Memo.ToList().ForEach(x =>
                                {
                                    if (_Setting.IsDishPrice == "Y")
                                    {
                                        if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B" }.Contains(x.ChQtyflag.ToUpper()))
                                        {
                                            if (x.NumPriceAdd != 0)//是否打印金额
                                            {
                                                // For example, "加蛋" with net 1 and add 2 prints
                                                // "加蛋*1(￥2)".
                                                strMemo = strMemo + x.VchPrintMemo + "*" + (x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "(￥" + ((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "),";
                                            }
                                            else
                                            {
                                                strMemo = strMemo + x.VchPrintMemo + "*" + (x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ",";
                                            }
                                        }
                                        else
                                        {
                                            if (x.NumPriceAdd != 0)
                                            {
                                                strMemo = strMemo + x.VchPrintMemo + "(￥" + ((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "),";
                                            }
                                            else
                                            {
                                                strMemo = strMemo + x.VchPrintMemo + ",";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B" }.Contains(x.ChQtyflag.ToUpper()))
                                        {
                                            strMemo = strMemo + x.VchPrintMemo + "*" + (x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ",";
                                        }
                                        else
                                        {
                                            strMemo = strMemo + x.VchPrintMemo + ",";
                                        }
                                    }
                                    //总计金额
                                    totalAmount += ((x.NumNum - x.NumBack) * x.NumPriceAdd);
                                });
                                // The surcharges were added to totalAmount for every memo, even
                                // those printed without an amount.
                                strMemo = strMemo.TrimEnd(",".ToArray());
                                CreatePirntCommands(dishCommands, "做法:" + strMemo.Trim(), _Setting.DetailSize, printWidth);
                            }
                            if (_Setting.IsOtherOperatorReason.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (!string.IsNullOrWhiteSpace(item.vch_reason))
                                {
                                    // The reason shows only for gift or "[退]" rows whose suit flag
                                    // is "P" or "N".
                                    if ((item.ChPresentflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) || SuitCtrl.Contains("[退]")) && ("P".Equals(item.ChSuitflag, StringComparison.CurrentCultureIgnoreCase) || "N".Equals(item.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)))
                                    {
                                        CreatePirntCommands(dishCommands, "原因:" + item.vch_reason.Trim(), _Setting.DetailSize, printWidth);
                                    }
                                }
                            }
                            // printNum is compared with the table's whole dish count, so the
                            // spacer is left out only after the last dish of the last group.
                            if (_Setting.IsAddVerticalSpacing.ToUpper().Equals("Y") && (printNum != dishes.Count()))
                            {
                                CreatePirntCommands(dishCommands, " ", _Setting.DetailSize, printWidth);
                            }

                            // With another ChangeCpPrint value, the built lines are dropped, but
                            // the group titles below are still added.
                            if (ClientConfig.Current.ChangeCpPrint == 2)
                            {
                                listKPFCommandsCommands.AddRange(dishCommands.ToList());
                            }
                            printNum++;
                        }

                        // The group title follows its group's lines and is left-padded with
                        // dashes. For "大类：热菜" on a double-byte code page, the bytes are 10 and
                        // titleByte is 5, so PadLeft(27) gives 22 dashes before the title, filling
                        // 32 columns.
                        if (groupTitles[groupIndex] != null)
                        {
                            //分组标题
                            var titleByte = Encoding.Default.GetByteCount(groupTitles[groupIndex]) / 2;
                            listKPFCommandsCommands.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                            {
                                Command = groupTitles[groupIndex].PadLeft(printWidth - titleByte, '-'),
                                CommandDesc = "",
                                IsContent = true,
                                CommandStyle = GetSizeStyle(_Setting.DetailSize, groupTitles[groupIndex]),
                            });
                        }
                    }

                    #region 打印总计
                    // The table's total is printed only under ChangeCpPrint 2, with the same
                    // format as the per-group totals, for example "合计: 5 120.00".
                    if (ClientConfig.Current.ChangeCpPrint == 2)
                    {
                        var total = string.Empty;
                        if (_Setting.IsSummaryNum == "Y")
                        {
                            var sumNumFormat = "0.".PadRight(_Setting.SummaryNumLen.TryInt() + 2, '0');
                            sumNumFormat = sumNumFormat.TrimEnd('.');
                            total = sunNum.ToString(sumNumFormat);
                        }
                        if (_Setting.IsSummaryPrice == "Y")
                        {
                            var sumPriceFormat = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                            sumPriceFormat = sumPriceFormat.TrimEnd('.');
                            total += " " + totalAmount.ToString(sumPriceFormat);
                        }
                        if (!string.IsNullOrEmpty(total.Trim()))
                        {
                            listKPFCommandsCommands.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                            {
                                Command = "".PadLeft(printWidth, '-'),
                                CommandDesc = "",
                                IsContent = true,
                                CommandStyle = null
                            });
                            CreatePirntCommands(listKPFCommandsCommands, "合计: " + total.Trim(), _Setting.LastSize, printWidth);
                        }
                    }
                    #endregion

                    #region 餐桌、取餐号后置
                    // The header's table line is narrowed to this table's name or number; the
                    // shared header object keeps that text until the next table rewrites it.
                    if (_Setting.IsTableNo == "Y" && !strTables.TrimEnd(',').Equals("Q000"))//餐桌位置
                    {
                        var find = listKPFCommandsCommands.Find(x => x.Command.Contains("餐桌: "));

                        if (find != null)
                        {
                            var tableName = string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName;
                            find.Command = string.Format("餐桌: {0}", tableName);
                            find.CommandStyle = GetSizeStyle("大号字", find.Command, string.Empty);
                        }
                    }
                    else
                    {
                        // Without a table line, a pickup ticket gets the raw Order.GetFoodNo when
                        // a matching line is found.
                        if (_Setting.IsGetFoodNo == "Y")//外卖风格
                        {
                            var find = listKPFCommandsCommands.Find(x => x.Command.Contains("取餐号: "));

                            if (find != null)
                            {
                                find.Command = string.Format("取餐号: {0}", Order.GetFoodNo);
                                find.CommandStyle = GetSizeStyle("大号字", find.Command, string.Empty);
                            }
                        }
                    }
                    #endregion

                    #region 尾部内容
                    // GetLastCommand runs once per ticket before it is copied, so every copy
                    // contains what it changes.
                    GetLastCommand(listKPFCommandsCommands, project);
                    #endregion

                    #region 按联数生成增加联数
                    // Copies are produced as in the per-group branch: Outnum 2 yields "[第1份]" then
                    // "[第2份]" in one task.
                    List<PirntCommands> listCommandsCommands = new List<PirntCommands>();

                    for (int n = 1; n < num_total + 1; n++)
                    {
                        if (isMulti) //找到增加的“第N份”命令
                        {
                            string printnumstr = "第N份";//第1份时是第N份
                            if (n > 1)
                            {
                                printnumstr = "[第" + (n - 1) + "份]";
                            }
                            var numCommand = listKPFCommandsCommands.Where(p => p.Command.Equals(printnumstr)).FirstOrDefault();
                            int index = listKPFCommandsCommands.IndexOf(numCommand);
                            if (index != -1)
                            {
                                listKPFCommandsCommands[index] = new PirntCommands()
                                {
                                    Command = "[第" + n + "份]",
                                    CommandDesc = numCommand.CommandDesc,
                                    IsContent = numCommand.IsContent,
                                    CommandStyle = numCommand.CommandStyle,
                                };
                            }
                        }
                        //添加打印命令
                        foreach (var item in listKPFCommandsCommands)
                        {
                            listCommandsCommands.Add(new PirntCommands()
                            {
                                Command = item.Command,
                                CommandDesc = item.CommandDesc,
                                IsContent = item.IsContent,
                                CommandStyle = item.CommandStyle,
                            });
                        }
                    }
                    if (listCommandsCommands.Count == 0)
                    {
                        listCommandsCommands.AddRange(listKPFCommandsCommands);
                    }

                    // orderStr is "first~last" of the sorted ids, such as "3~9", just "3" for one
                    // dish, and empty when the table has none. With the dish-number sort, first
                    // and last follow that order rather than the smallest and largest id.
                    string orderStr = string.Empty;
                    if (dishes != null && dishes.Count > 0)
                    {
                        if (dishes.Count == 1)
                        {
                            orderStr = dishes[0].IntId.ToString();
                        }
                        else
                        {
                            orderStr = dishes[0].IntId.ToString() + "~" + dishes[dishes.Count - 1].IntId.ToString();
                        }
                    }
                    // The task name is Billno, "_", the table number, "-" and orderStr, for
                    // example "B1_T1-3~9".
                    string outPrintLog = string.Empty;
                    //出品任务打印文件命名规则 流水号+桌台+首末菜序号
                    EvmetorFileAccess.CreateTask("O", Order.Billno + "_" + table.TableNo + "-" + orderStr, project.Id, listCommandsCommands, ref outPrintLog);

                    string notices = "出品任务生成成功:" + string.Format("单号【{0}】,文件名【{1}】", Order.Billno, outPrintLog) + Environment.NewLine +
                               "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;

                    KitchenPrintLog(project, null, null, notices);
                    #endregion
                }
                #endregion
            }
            else if (project.Dot == "1")
            {
                #region 按桌按菜品明细打印 
                // "1" prints a separate ticket for each dish of each table, each with its own
                // copies and task file.
                foreach (OrderTableModel table in Order.Tables)
                {
                    // sunNum and totalAmount run across the table's dishes, while each ticket's
                    // total uses the dish's own values instead.
                    sunNum = 0;//总计
                    totalAmount = 0;
                    List<OrderDishModel> dishes = listDishes.FindAll(x => x.ChTableno == table.TableNo);
                    //排序
                    if (dishes.Count > 0)
                    {
                        dishes = dishes.OrderBy(x => x.IntId).ToList();
                    }

                    // lstNew stays empty unless split printing is on, in which case it receives
                    // every dish of the table, split or not.
                    List<OrderDishModel> lstNew = new List<OrderDishModel>();
                    //独立出菜：多份菜品按每份拆开出品，第2份起使用新的序号
                    if (!string.IsNullOrWhiteSpace(ClientConfig.Current.IsDishOutSplitPrint) && ClientConfig.Current.IsDishOutSplitPrint == "1")
                    {
                        // New ids for split copies start one above the table's largest IntId, so
                        // they do not collide with the existing dishes of this table.
                        var splitdish = dishes.Count > 0 ? dishes.Max(a => a.IntId) + 1 : 1;
                        foreach (var item in dishes)
                        {
                            Decimal numNum = item.NumNum - item.NumBack;

                            //菜品是否启用独立出菜
                            var bOutSplit = true;
                            //后台设置标识(多菜二维码菜品场景需要)
                            if (ClientConfig.Current.EnableMultCdt)
                            {
                                // When EnableMultCdt is on, only dishes whose FdOutprintFlag is
                                // "1" are split; otherwise every eligible dish is.
                                if (!string.IsNullOrWhiteSpace(item.FdOutprintFlag) && item.FdOutprintFlag == "1")
                                {
                                    bOutSplit = true;
                                }
                                else
                                {
                                    bOutSplit = false;
                                }
                            }

                            // A dish is kept whole when its net quantity is 1 or less, its unit's
                            // NumType is "0", ElectStatus is set or splitting is off for it.
                            // Dish.Unit must not be null here.
                            if (numNum <= 1 || (item.Dish.Unit.NumType == "0") || item.Dish.ElectStatus || bOutSplit == false)
                            {
                                lstNew.Add(item);//称重菜品和单份菜品不拆分
                            }
                            else
                            {
                                // The loop bound is the decimal net quantity, so 3 gives three
                                // copies and 2.5 also gives three.
                                for (int i = 0; i < item.NumNum - item.NumBack; i++)
                                {
                                    // Each copy is a DeepClone of the dish, set to one portion
                                    // with no returns.
                                    OrderDishModel orderDish = item.DeepClone();
                                    orderDish.NumNum = 1;//数量都1份显示
                                    orderDish.NumBack = 0;

                                    if (i > 0)
                                    {
                                        // splitdish advances on every copy, the first included.
                                        // With a largest id of 3 and a dish id 2 of net 3, the
                                        // copies get ids 2, 5 and 6, and the next split dish
                                        // starts at 7.
                                        orderDish.IntId = splitdish;//赋新的序号 
                                    }

                                    if (orderDish.Memo != null && orderDish.Memo.Count > 0)
                                    {
                                        foreach (var memoItem in orderDish.Memo)
                                        {
                                            //计量做法按份数平分
                                            if (!string.IsNullOrWhiteSpace(memoItem.ChQtyflag) && (memoItem.ChQtyflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) || memoItem.ChQtyflag.Equals("B", StringComparison.CurrentCultureIgnoreCase)))
                                            {
                                                // A quantity-flagged memo is divided by the dish's
                                                // net quantity, so a memo net 3 on a dish net 3
                                                // gives 1 on each copy, and its returns are cleared.
                                                memoItem.NumNum = (memoItem.NumNum - memoItem.NumBack) / (numNum);
                                                memoItem.NumBack = 0;
                                            }
                                            else
                                            {
                                                if (i > 0)
                                                {
                                                    //加价做法第2份起数量清零
                                                    if (memoItem.NumPriceAdd > 0)
                                                    {
                                                        // From the second copy on, other memos with a
                                                        // positive NumPriceAdd are zeroed, so their
                                                        // surcharge is counted on the first copy only.
                                                        memoItem.NumNum = 0;
                                                        memoItem.NumBack = 0;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    lstNew.Add(orderDish);
                                    splitdish = splitdish + 1;
                                }
                            }
                        }
                    }

                    //启用独立出菜时按新菜品明细打印
                    if (lstNew.Count > 0)
                    {
                        // The split list is cloned through ClientConfig.Current.Clone and printed
                        // in place of the original dishes; with splitting off or no dishes, the
                        // original sorted list is used.
                        dishes = ClientConfig.Current.Clone(lstNew);
                    }

                    int displayNO = 1;
                    foreach (OrderDishModel dish in dishes)
                    {
                        // This list holds only the dish's own lines; the header is added in front
                        // when the ticket is assembled below.
                        List<PirntCommands> kitchenPrintFiles = new List<PirntCommands>();
                        var isSuit = true; //非主件时标记为FALSE
                        var SuitCtrl = string.Empty;
                        // Tags follow the same rules as the other branches, with "P" rows showing
                        // no quantity.
                        if ("P".Equals(dish.ChSuitflag))
                        {
                            isSuit = false;
                            if (printName.Contains("退项"))
                            {
                                SuitCtrl += "    [属]";
                            }
                            SuitCtrl += "[主]";
                        }
                        if ("Y".Equals(dish.ChSuitflag))
                        {
                            if (printName.Contains("退项"))
                            {
                                SuitCtrl += "[退]";
                            }
                            SuitCtrl += "  [套]";
                        }
                        if ("Y".Equals(dish.ChPresentflag))
                        {
                            if (!SuitCtrl.Contains("[赠]"))
                            {
                                SuitCtrl += "[赠]";
                            }
                        }
                        if ("Y".Equals(dish.ChSpecialflag))
                        {
                            if (!SuitCtrl.Contains("[特]"))
                            {
                                SuitCtrl += "[特]";
                            }
                        }
                        if (dish.NumBack > dish.NumNum)
                        {
                            if (!SuitCtrl.Contains("[退]"))
                            {
                                SuitCtrl += "[退]";
                            }
                        }
                        // No running number is put in front of the name, since each ticket carries
                        // one dish.
                        var dishName = (printName.Contains("转") ? "[转]" : "") + SuitCtrl + dish.ChDishName + (string.IsNullOrEmpty(dish.VchSpec) ? "" : "(" + dish.VchSpec + ")");
                        var dishNum = "0.".PadRight(_Setting.DishNumLen.TryInt() + 2, '0');
                        dishNum = dishNum.TrimEnd('.');

                        var unit = "";

                        var dishPrice = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                        dishPrice = dishPrice.TrimEnd('.');
                        // The amount column shows NumPrice, or NumPerPriceAddSuit when NumChangamt
                        // is positive.
                        var dishTotalAmount = dish.NumPrice.ToString(dishPrice);

                        if (dish.NumChangamt > 0)
                        {
                            dishTotalAmount = dish.NumPerPriceAddSuit.ToString(dishPrice);
                        }

                        if (isSuit == true)
                        {
                            // The quantity is net of returns; after a split it is 1 for every
                            // copy.
                            unit = (dish.NumNum - dish.NumBack).ToString(dishNum);

                            sunNum += (dish.NumNum - dish.NumBack);
                            if (_Setting.IsDishUnit == "Y")
                            {
                                //菜品单位
                                var u = opser.GetUnitNameByDishNo(dish.Dish.ChDishno.Trim());
                                unit += u;
                            }
                        }

                        totalAmount += (dish.NumNum - dish.NumBack) * dish.NumPrice;
                        // itemTs is this dish's net quantity times NumPrice, the amount printed in
                        // its own total line; 做法 surcharges are not part of it.
                        var itemTs = (dish.NumNum - dish.NumBack) * dish.NumPrice;//金额合计
                        // Widths are byte counts under Encoding.Default, doubled for a large-font
                        // name.
                        var dishNameByte = "大号字".Equals(_Setting.DetailSize) ? Encoding.Default.GetByteCount(dishName) * 2 : Encoding.Default.GetByteCount(dishName);
                        var dishNumByte = Encoding.Default.GetByteCount(unit);
                        var dishPriceByte = _Setting.IsDishPrice == "N" ? 0 : Encoding.Default.GetByteCount(dishTotalAmount);

                        // As in the other branches, a name that does not fit its column moves the
                        // quantity and price to a separate line.
                        if (!(dishNameByte <= colNameWidth - 1 && (colNameWidth + dishNumByte) <= printWidth) || (_Setting.IsDishPrice == "N" && (colNameWidth + colNumberWidth + dishPriceByte) > printWidth))
                        {
                            //菜品名称放不下时数量、金额另起一行输出
                            if (dishNameByte > printWidth)
                            {
                                //菜品名称太长 按照小票宽度进行折行
                                var dishNameList = SplitDishName(dishName, printWidth, "大号字".Equals(_Setting.DetailSize));
                                // The split name parts each become a styled line before the
                                // quantity and price line.
                                foreach (var item in dishNameList)
                                {
                                    kitchenPrintFiles.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                    {
                                        Command = item,
                                        CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                        IsContent = true,
                                        CommandStyle = GetSizeStyle(_Setting.DetailSize, item),
                                    });
                                }

                                // At 32/16/8/8, a quantity of "1" and an amount of "12.00" give 16
                                // spaces, "1", then "12.00" right-aligned so that the line ends at
                                // column 32.
                                var dishPriceShow = unit.PadLeft(colNameWidth + dishNumByte, ' ') + dishTotalAmount.PadLeft(colPriceWidth + colNumberWidth - dishNumByte, ' ');
                                if (_Setting.IsDishPrice == "N")
                                    dishPriceShow = unit.PadLeft(colNameWidth + dishNumByte, ' ');//是否打印金额

                                if ("大号字".Equals(_Setting.DetailSize))
                                {
                                    dishPriceShow = PrintStrAlign(unit.PadLeft(colNameWidth / 2, ' '), colNumberWidth - dishNumByte, ContentAlignment.MiddleRight)
                                        + PrintStrAlign(dishTotalAmount, colPriceWidth, ContentAlignment.MiddleRight);
                                    if (_Setting.IsDishPrice == "N")
                                        dishPriceShow = unit.PadLeft(colNameWidth / 2 - dishNumByte + unit.Length * 2, ' ');
                                }

                                kitchenPrintFiles.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                {
                                    Command = dishPriceShow,
                                    CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                    IsContent = true,
                                    CommandStyle = GetSizeStyle(_Setting.DetailSize, dishPriceShow),
                                });
                            }
                            else
                            {
                                // A name that fits the ticket but not its column gets its own line
                                // before the numbers.
                                kitchenPrintFiles.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                {
                                    Command = dishName,
                                    CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                    IsContent = true,
                                    CommandStyle = GetSizeStyle(_Setting.DetailSize, dishName),
                                });

                                // 打印金额 数量
                                var dishPriceShow = unit.PadLeft(colNameWidth + dishNumByte, ' ') + dishTotalAmount.PadLeft(colPriceWidth + colNumberWidth - dishNumByte, ' ');
                                if (_Setting.IsDishPrice == "N")
                                    dishPriceShow = unit.PadLeft(colNameWidth + dishNumByte, ' ');//是否打印金额

                                if ("大号字".Equals(_Setting.DetailSize))
                                {
                                    dishPriceShow = PrintStrAlign(unit.PadLeft(colNameWidth / 2, ' '), colNumberWidth - dishNumByte, ContentAlignment.MiddleRight)
                                        + PrintStrAlign(dishTotalAmount, colPriceWidth, ContentAlignment.MiddleRight);
                                    if (_Setting.IsDishPrice == "N")
                                        dishPriceShow = unit.PadLeft(colNameWidth / 2 - dishNumByte + unit.Length * 2, ' ');
                                }

                                kitchenPrintFiles.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                {
                                    Command = dishPriceShow,
                                    CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                    IsContent = true,
                                    CommandStyle = GetSizeStyle(_Setting.DetailSize, dishPriceShow),
                                });
                            }
                        }
                        else
                        {
                            //菜品名称、数量、金额同一行打印
                            var dishPriceShow = PrintStrAlign(dishName, colNameWidth, ContentAlignment.MiddleLeft)
                                + PrintStrAlign(unit, colNumberWidth, ContentAlignment.MiddleLeft) + PrintStrAlign(dishTotalAmount, colPriceWidth, ContentAlignment.MiddleRight);
                            // With prices hidden, the single row shows only the name and quantity
                            // columns.
                            if (_Setting.IsDishPrice == "N")
                                dishPriceShow = PrintStrAlign(dishName, colNameWidth, ContentAlignment.MiddleLeft)
                                + PrintStrAlign(unit, colNumberWidth, ContentAlignment.MiddleLeft);//不打印金额

                            if ("大号字".Equals(_Setting.DetailSize))
                            {
                                // For large font, the row combines a narrowed name, the raw
                                // quantity and the right-aligned amount.
                                dishPriceShow = PrintStrAlign(dishName, colNameWidth / 2 - dishNumByte, ContentAlignment.MiddleLeft)
                                    + unit + PrintStrAlign(dishTotalAmount.PadLeft(colNumberWidth, ' '), colPriceWidth - dishPriceByte, ContentAlignment.MiddleRight);
                                if (_Setting.IsDishPrice == "N")
                                    dishPriceShow = PrintStrAlign(dishName, colNameWidth / 2, ContentAlignment.MiddleLeft)
                                    + PrintStrAlign(unit, colNumberWidth, ContentAlignment.MiddleLeft);//不打印金额
                            }

                            kitchenPrintFiles.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                            {
                                Command = dishPriceShow,
                                CommandDesc = (string.IsNullOrEmpty(_Setting.DetailSize) || _Setting.DetailSize == "小号字") ? "" : ";;;",
                                IsContent = true,
                                CommandStyle = GetSizeStyle(_Setting.DetailSize, dishPriceShow),
                            });
                        }

                        //打印做法
                        if (dish.Memo != null && dish.Memo.Count > 0)
                        {
                            // 做法 are formatted as elsewhere; after a split, quantity-flagged memos
                            // show the per-copy share, for example "加辣*1".
                            var strMemo = string.Empty;
                            dish.Memo.ToList().ForEach(x =>
                            {
                                if (_Setting.IsDishPrice == "Y")
                                {
                                    if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B" }.Contains(x.ChQtyflag.ToUpper()))
                                    {
                                        if (x.NumPriceAdd != 0)//是否打印金额
                                        {
                                            strMemo = strMemo + x.VchPrintMemo + "*" + (x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "(￥" + ((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "),";
                                        }
                                        else
                                        {
                                            strMemo = strMemo + x.VchPrintMemo + "*" + (x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ",";
                                        }
                                    }
                                    else
                                    {
                                        if (x.NumPriceAdd != 0)
                                        {
                                            strMemo = strMemo + x.VchPrintMemo + "(￥" + ((x.NumNum - x.NumBack) * x.NumPriceAdd).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "),";
                                        }
                                        else
                                        {
                                            strMemo = strMemo + x.VchPrintMemo + ",";
                                        }
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(x.ChQtyflag) && new[] { "Y", "B" }.Contains(x.ChQtyflag.ToUpper()))
                                    {
                                        strMemo = strMemo + x.VchPrintMemo + "*" + (x.NumNum - x.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ",";
                                    }
                                    else
                                    {
                                        strMemo = strMemo + x.VchPrintMemo + ",";
                                    }
                                }
                                //总计金额
                                totalAmount += ((x.NumNum - x.NumBack) * x.NumPriceAdd);
                            });
                            strMemo = strMemo.TrimEnd(",".ToArray());
                            CreatePirntCommands(kitchenPrintFiles, "做法:" + strMemo.Trim(), _Setting.DetailSize, printWidth);
                        }
                        //原因
                        if (_Setting.IsOtherOperatorReason.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (!string.IsNullOrWhiteSpace(dish.vch_reason))
                            {
                                // The reason prints only for gift or "[退]" rows whose suit flag is
                                // "P" or "N".
                                if ((dish.ChPresentflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) || SuitCtrl.Contains("[退]")) && ("P".Equals(dish.ChSuitflag, StringComparison.CurrentCultureIgnoreCase) || "N".Equals(dish.ChSuitflag, StringComparison.CurrentCultureIgnoreCase)))
                                {
                                    CreatePirntCommands(kitchenPrintFiles, "原因:" + dish.vch_reason.Trim(), _Setting.DetailSize, printWidth);
                                }
                            }
                        }

                        #region 打印总计
                        // The ticket is assembled from the shared header objects, followed by the
                        // dish lines only when ChangeCpPrint is 2.
                        List<PirntCommands> listCommands = new List<PirntCommands>();
                        listCommands.AddRange(resultCommand.ToList());

                        if (ClientConfig.Current.ChangeCpPrint == 2)
                        {
                            listCommands.AddRange(kitchenPrintFiles.ToList());

                            var total = string.Empty;
                            if (_Setting.IsSummaryNum == "Y")
                            {
                                var dishNum1 = "0.".PadRight(_Setting.SummaryNumLen.TryInt() + 2, '0');
                                dishNum1 = dishNum1.TrimEnd('.');
                                // The total line uses this dish's net quantity and itemTs: net 2
                                // at price 19 with lengths 0 and 2 gives "合计: 2 38.00".
                                total = (dish.NumNum - dish.NumBack).ToString(dishNum1);
                            }
                            if (_Setting.IsSummaryPrice == "Y")
                            {
                                var dishPrice1 = "0.".PadRight(_Setting.DishPriceLen.TryInt() + 2, '0');
                                dishPrice1 = dishPrice1.TrimEnd('.');
                                total += " " + itemTs.ToString(dishPrice1);
                            }

                            if (!string.IsNullOrEmpty(total.Trim()))
                            {
                                listCommands.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands()
                                {
                                    Command = "".PadLeft(printWidth, '-'),
                                    CommandDesc = "",
                                    IsContent = true,
                                    CommandStyle = null
                                });
                                CreatePirntCommands(listCommands, "合计: " + total.Trim(), _Setting.LastSize, printWidth);
                            }
                        }
                        #endregion

                        #region 餐桌、取餐号后置
                        // Here the table label is looked for in the whole ticket, header included,
                        // and only when Business is "2".
                        if (Order.Business == "2")
                        {
                            var find = listCommands.Find(x => x.Command.Contains("餐桌: "));

                            // When Business is "2", the header's shared table line is found and
                            // set to this dish's table.
                            if (find != null)
                            {
                                var tableName = string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName;
                                find.Command = string.Format("餐桌: {0}", tableName);
                                find.CommandStyle = GetSizeStyle("大号字", find.Command, string.Empty);
                            }
                        }
                        else
                        {
                            if (_Setting.IsGetFoodNo == "Y")//外卖风格
                            {
                                // This search covers only this dish's lines, not the header list.
                                var find = kitchenPrintFiles.Find(x => x.Command.Contains("取餐号: "));

                                if (find != null)
                                {
                                    find.Command = string.Format("取餐号: {0}", Order.GetFoodNo);
                                    find.CommandStyle = GetSizeStyle("大号字", find.Command, string.Empty);
                                }
                            }
                        }
                        #endregion

                        #region 尾部内容
                        // GetLastCommand is called on the dish's complete ticket before the copies
                        // are made.
                        GetLastCommand(listCommands, project);
                        #endregion

                        #region 按联数生成增加联数
                        // Copies follow the same marker chain as the other branches, one labelled
                        // copy per Outnum.
                        List<PirntCommands> listCommandsCommands = new List<PirntCommands>();

                        for (int n = 1; n < num_total + 1; n++)
                        {
                            if (isMulti) //找到增加的“第N份”命令
                            {
                                string printnumstr = "第N份";//第1份时是第N份
                                if (n > 1)
                                {
                                    printnumstr = "[第" + (n - 1) + "份]";
                                }
                                var numCommand = listCommands.Where(p => p.Command.Equals(printnumstr)).FirstOrDefault();
                                int index = listCommands.IndexOf(numCommand);
                                if (index != -1)
                                {
                                    listCommands[index] = new PirntCommands()
                                    {
                                        Command = "[第" + n + "份]",
                                        CommandDesc = numCommand.CommandDesc,
                                        IsContent = numCommand.IsContent,
                                        CommandStyle = numCommand.CommandStyle,
                                    };
                                }
                            }
                            //添加打印命令
                            foreach (var item in listCommands)
                            {
                                listCommandsCommands.Add(new PirntCommands()
                                {
                                    Command = item.Command,
                                    CommandDesc = item.CommandDesc,
                                    IsContent = item.IsContent,
                                    CommandStyle = item.CommandStyle,
                                });
                            }
                        }
                        if (listCommandsCommands.Count == 0)
                        {
                            listCommandsCommands.AddRange(listCommands);
                        }

                        // The task name is Billno, "_", the table number, "-" and the dish's
                        // IntId, for example "B1_T1-5". Split copies carry different ids and so
                        // get separate names, with the first copy keeping the original id.
                        string outPrintLog = string.Empty;
                        //出品任务打印文件命名规则 流水号+桌台+菜序号
                        EvmetorFileAccess.CreateTask("O", Order.Billno + "_" + table.TableNo + "-" + dish.IntId, project.Id, listCommandsCommands, ref outPrintLog);

                        string notices = "出品任务生成成功:" + string.Format("单号【{0}】,文件名【{1}】", Order.Billno, outPrintLog) + Environment.NewLine +
                                   "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;

                        // One success notice is logged per dish ticket, naming the bill and the
                        // file name returned through outPrintLog.
                        KitchenPrintLog(project, null, null, notices);
                        #endregion

                        displayNO++;
                    }
                }
                #endregion
            }
        }
    }
}
