/*
 * Sends an order's kitchen tickets either to a main POS over HTTP or to local kitchen printers. In
 * main-POS client modes the order is serialized to JSON, posted with retries, and any returned
 * message is saved as a print failure. Otherwise the ticket title is settled first, then the
 * dishes to print are collected, matched to kitchen print plans through the plan service, and
 * dishes without a plan are flagged as not printed. Set-meal items are then remapped to their main
 * dish's plans. Finally the plans are grouped by printer mode and each group goes to
 * CommonKitchenPrintNew.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Win;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using EVMETOR.Balance;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Pos;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Security.Policy;
using System.ServiceModel;
using EVMETOR.Middleware;

namespace EVMETOR.Client.Common
{
    public static partial class GKitchenLabelPrinter
    {
         

        /// <summary>
        /// 厨打
        /// </summary>
        /// <param name="Order"></param>
        public static void KitchenPrintNew(OrderMasterModel Order, string printName)
        {
            // Any exception from the steps below is caught at the end, saved as an abnormal print
            // reason with code -999 and logged with its full stack text, so the caller never sees
            // it.
            try
            {
                // A blank or whitespace-only title falls back to the default kitchen ticket label.
                if (string.IsNullOrEmpty(printName.Trim()))
                {
                    printName = "厨打单";
                }

                // The same plan service is used for the failure report on the main-POS path, the
                // title lookup and the plan matching below.
                var cpProjectService = ServiceProxy.Create<ICpProjectService>();

                // Client types "2" and "3" never print locally: the whole order, with the title
                // stored on it, is forwarded to the main POS and the method returns.
                if (ClientConfig.Current.ClientType == "2" || ClientConfig.Current.ClientType == "3")
                {
                    //使用主POS模式时 
                    Order.PrintName = printName;

                    // Dates are written in a fixed 24-hour "yyyy-MM-dd HH:mm:ss" form so the
                    // receiving service gets one date format.
                    var timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };

                    var json = JsonConvert.SerializeObject(Order, Newtonsoft.Json.Formatting.Indented, timeConverter);

                    var addr = string.Format("http://{0}:{1}/MainPosService/TransferKitchenData", ClientConfig.Current.MainPosIp, ClientConfig.Current.MainPosPort.ToString());


                    var returnMessage = string.Empty;

                    // The call is given the bill number, the JSON body, the POST verb and an
                    // attempt count of 3; returnMessage comes back by ref.
                    RetrySendKitchenData("1", Order.Billno, json, addr, "post", ref returnMessage, 3);

                    //检查是否返回了打印结果
                    if (!string.IsNullOrWhiteSpace(returnMessage))
                    {
                        // A non-empty return message is treated as a failure and stored against
                        // the order with code -999; an empty one means nothing is recorded.
                        cpProjectService.SavePrintAbnormalReason(Order, null, returnMessage, 0 - 999);
                    }

                    return;
                }

                // The flag stays true only when the title contains none of the keywords below;
                // when it is true the title may be replaced by a configured or derived kitchen
                // name.
                bool hasTuiAmountVal = true;//是否退菜
                {
                    List<string> tuiCaiList = new List<string> { "催菜", "转菜", "退项", "转台", "重打", "挂起", "叫起", "加菜", "补打", "#" };
                    // Where is lazy and never returns null, so the Count() call is what actually
                    // tests the keywords; for example "加菜单" contains "加菜" and keeps its own title.
                    var result = tuiCaiList.Where(name => printName.Contains(name));
                    if (result != null && result.Count() > 0)
                    {
                        hasTuiAmountVal = false;//是退菜的情况
                    }
                }

                //退菜的；其他程序如果打印厨打全部走这个打印服务；KZ全部修改打印标记；标准KZ和标准的厨打兼容
                if (hasTuiAmountVal)
                {
                    {
                        // A non-empty name configured on the plan service for key "1" overrides
                        // the title and skips the per-dish derivation below.
                        var cpNewName = cpProjectService.GetBtCpNewName("1");

                        if (!string.IsNullOrEmpty(cpNewName))
                        {
                            printName = cpNewName;
                        }
                        else
                        {
                            // Without a configured name, the title comes from the first dish of
                            // the first table: the text before the first ":" in its VchComputer,
                            // prefixed with "[厨]". For example "Hot kitchen:1" gives "[厨]Hot
                            // kitchen"; a first part of "POS机", or one already containing "[厨]",
                            // leaves the title unchanged.
                            if (Order.Tables != null) //加1个判断只是为了更加好的打印效果
                            {
                                if (Order.Tables.Count > 0)
                                {
                                    if (Order.Tables[0].OrderDishes != null)
                                    {
                                        if (Order.Tables[0].OrderDishes.Count > 0)
                                        {
                                            var firstDish = Order.Tables[0].OrderDishes[0];
                                            if (!string.IsNullOrWhiteSpace(firstDish.VchComputer))
                                            {
                                                if (firstDish.VchComputer.Contains(":"))
                                                {
                                                    var firstDishComputers = firstDish.VchComputer.Split(':');
                                                    // Split always returns at least one element, so the
                                                    // first-part checks below decide the outcome.
                                                    if (firstDishComputers != null && firstDishComputers.Length > 0)
                                                    {
                                                        if (!string.IsNullOrWhiteSpace(firstDishComputers[0]))
                                                        {
                                                            if (!firstDishComputers[0].Equals("POS机"))
                                                            {
                                                                if (!firstDishComputers[0].Contains("[厨]"))
                                                                {
                                                                    printName = string.Format("[厨]{0}", firstDishComputers[0]);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Titles with "#" skip the renaming above because "#" is one of the keywords, so
                // this is where they get the "[厨]" prefix; for example "#3" becomes "[厨]#3".
                if (printName.Contains("#"))
                {
                    if (!printName.Contains("[厨]"))
                    {
                        printName = string.Format("[厨]{0}", printName);
                    }
                }


                Logger.WriteKitchenPrintLogsStep("【步骤0】");


                //------------------------

                //step 0：处理挂菜逻辑：如果【厨打明细】的菜品是挂菜， 则这些挂菜不厨打，而且挂菜数量要留下来再并入【下次厨打】的时候
                var _ListOrderDishes = new List<OrderDishModel>();
                _ListOrderDishes.Clear();
                var _ParameterService = ServiceProxy.Create<ISysParameterService>();
                // The dish settings for this POS decide whether hung dishes are printed.
                var dishSettingModel = _ParameterService.GetOrderdishesSetting(ClientConfig.Current.PosNo);
                // With HangUpKP on, every dish of every table is printed, hung ones included;
                // otherwise dishes whose ChHungflag is exactly "Y" are left out.
                if (dishSettingModel != null && dishSettingModel.HangUpKP)
                {
                    Order.Tables.ToList().ForEach(x => _ListOrderDishes.AddRange(x.OrderDishes));
                }
                else
                {
                    Order.Tables.ToList().ForEach(x => _ListOrderDishes.AddRange(x.OrderDishes.Where(p => string.IsNullOrEmpty(p.ChHungflag) || !p.ChHungflag.Equals("Y")).ToList()));
                }



                //step 1：获取本次厨打的明细对应的 厨打发方案-并将无厨打方案设置的菜品厨打标识设定为： "0"
                List<string> tableNos = new List<string>();
                Order.Tables.ToList().ForEach(x => tableNos.Add(x.TableNo));

                // SaleMode is compared case-insensitively: "table" gives "2", "pos" gives "1", and
                // any other value keeps "3". Plans whose KPrintSaleMode is "3" match every mode in
                // the filters below.
                string kpSaleMode = "3";
                if (ClientConfig.Current.SaleMode.ToLower().Equals("table")) //3桌台，2轻餐饮，1快餐
                {
                    kpSaleMode = "2";
                }
                else if (ClientConfig.Current.SaleMode.ToLower().Equals("pos"))
                {
                    kpSaleMode = "1";
                }

                //_ListOrderDishes:本次打印涉及的所有明细记录
                List<OrderDishModel> unPrintDishList = null;

                // The service returns the matching plans for these dishes and fills
                // unPrintDishList, by ref, with the dishes that have no plan.
                var result1 = cpProjectService.GetCurrentOrderCp(_ListOrderDishes, ref unPrintDishList);


                Logger.WriteKitchenPrintLogs(string.Format("拆分当前待打单据，需打{0}条明细，不打{1}条明细", result1.Count, unPrintDishList.Count));

                var logD = string.Empty;
                // Each plan is logged on its own line with its plan Id, dish number and detail
                // IntId.
                result1.ForEach(x => { logD += string.Format("方案:{0} 菜品：{1}[{2}]\r\n", x.Id, x.DishNo, x.IntId); });
                Logger.WriteKitchenPrintLogs(string.Format("当前需要打印明细：{0}", logD));

                if (unPrintDishList != null && unPrintDishList.Count > 0)
                {
                    var dishlog = "";
                    unPrintDishList.ForEach(p =>
                    {
                        dishlog += string.Format(" {0}[{1},]", p.DishNoAndSpec, p.IntId);
                    });

                    dishlog = dishlog.TrimEnd(',');

                    // Dishes without a plan get their kitchen print flag set to "0". A failed
                    // update is only logged and printing goes on.
                    var result2 = ServiceProxy.Create<IKitchenPrintService>().UpdateOrderDishKitchenPrintFlag(unPrintDishList.ToList(), "0");



                    {
                        if (!result2)
                        {
                            Logger.WriteKitchenPrintLogs(string.Format("单号：【{0}】，将未设置厨打方案的品项:[{1}]的【厨打标识：ch_kitchenPrintFlag】更新为【0：不厨打】失败！", Order.Billno, dishlog.Trim(',')));
                        }
                        else
                        {
                            Logger.WriteKitchenPrintLogs(string.Format("单号：【{0}】，将未设置厨打方案的品项:[{1}]的【厨打标识：ch_kitchenPrintFlag】更新为【0：不厨打】成功！", Order.Billno, dishlog.Trim(',')));
                        }
                    }

                }

                Logger.WriteKitchenPrintLogsStep("【步骤1】");


                //stete 2:过滤单品套餐  (此步其实是处理本次厨打的明细进行处理【套餐的厨打方案匹配处理】)
                //(此时result1是【本次打印单据中需要厨打的明细】对应的厨打方案)

                //获取系统参数值 
                ISysParameterService iParameterService = ServiceProxy.Create<ISysParameterService>();
                IOperatorService operatorService = ServiceProxy.Create<IOperatorService>();
                // SuitDishPrintStyle defaults to "2" when unset. With "2", set-meal detail items
                // (ChSuitflag "Y") are printed by their main dish's plans instead of their own.
                var paraValue = iParameterService.GetSysParmsValue("SuitDishPrintStyle");
                if (string.IsNullOrEmpty(paraValue))
                {
                    paraValue = "2";
                }

                //套餐被过滤的 厨打方案商品
                List<CpProjectModel> suitResolveDishList = new List<CpProjectModel>();


                // The foreach keeps enumerating the list it started with even though
                // _ListOrderDishes is reassigned to a sorted copy inside the loop; the sorted list
                // is what later goes to the printers.
                foreach (var o in _ListOrderDishes)
                {
                    // With no plan list at all, the method returns here without printing, provided
                    // there is at least one dish.
                    if (null == result1)
                    {
                        Logger.WriteKitchenPrintLogsStep("【步骤1.2】");
                        return;//不用打印，这是小概率。 除非KZ传一个不存在的菜品进来
                    }

                    if (paraValue == "2" && !string.IsNullOrWhiteSpace(o.ChSuitflag) && o.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //如果是套餐 此套餐的厨打方案按照主菜的方案打印

                        //取出对应的主菜
                        OrderDishModel mainOrderDish = null;
                        // The scan runs backwards, so the last entry with ChSuitflag "P" whose
                        // dish number equals this detail's trimmed ChSuitno is taken as the main
                        // dish.
                        for (int i = _ListOrderDishes.Count - 1; i >= 0; i--)
                        {
                            var d = _ListOrderDishes[i];
                            if (d.ChDishno.Trim().Equals(string.IsNullOrWhiteSpace(o.ChSuitno) ? "" : o.ChSuitno.Trim()) && d.ChSuitflag.Equals("P", StringComparison.CurrentCultureIgnoreCase))
                            {
                                mainOrderDish = d;
                                break;
                            }
                        }

                        // A detail whose main dish is not among the dishes gets no plans and is
                        // only logged.
                        if (mainOrderDish == null)
                        {
                            Logger.WriteKitchenPrintLogsStep(string.Format("【步骤1.3 套餐处理:主套菜和明细打印在一起】 套菜【{0}】找不到对应的主菜，无法进行厨打!", o.DishNameAndSpec));
                        }
                        else
                        {
                            // When the main dish is the single-item set "88888", the plans come
                            // from the first detail item by IntId whose ChSuitno is "88888", not
                            // from the main dish.
                            if (mainOrderDish.ChDishno == "88888")
                            {
                                OrderDishModel firstSuitDetailOrderDish = null;

                                // Sorting by IntId is what makes "first" in the next scan mean the
                                // earliest-ordered detail.
                                _ListOrderDishes = _ListOrderDishes.OrderBy(d => d.IntId).ToList(); ;

                                for (int i = 0; i < _ListOrderDishes.Count; i++)
                                {
                                    var d = _ListOrderDishes[i];
                                    if (!string.IsNullOrWhiteSpace(d.ChSuitflag) && d.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (!string.IsNullOrWhiteSpace(d.ChSuitno) && d.ChSuitno.Trim() == "88888")
                                        {
                                            firstSuitDetailOrderDish = d;
                                            break;
                                        }
                                    }
                                }

                                // Only plans for the current sale mode (or mode "3") whose dish
                                // number matches the chosen detail are used.
                                var suitResolveL = result1.Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode)).Where(p => p.DishNo.Trim().Equals(firstSuitDetailOrderDish.ChDishno.Trim()));
                                if (suitResolveL != null && suitResolveL.Count() > 0)
                                {
                                    foreach (var a in suitResolveL)
                                    {
                                        var newOne = ClientConfig.Current.CloneSingle<CpProjectModel>(a);
                                        // Each matching plan is relabelled with this detail's dish
                                        // number and its dish spec, so the ticket shows the detail
                                        // while printing at the plan's printer.
                                        newOne.DishNo = o.ChDishno;
                                        newOne.Spec = o.Dish.VchSpec;
                                        suitResolveDishList.Add(newOne);
                                    }
                                }
                            }
                            else
                            {
                                // For an ordinary set meal, the detail is printed by the plans of
                                // its main dish.
                                var suitResolveL = result1.Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode)).Where(p => p.DishNo.Trim().Equals(mainOrderDish.ChDishno.Trim()));
                                if (suitResolveL != null && suitResolveL.Count() > 0)
                                {
                                    foreach (var a in suitResolveL)
                                    {
                                        var newOne = ClientConfig.Current.CloneSingle<CpProjectModel>(a);
                                        newOne.DishNo = o.ChDishno;
                                        newOne.Spec = o.Dish.VchSpec;
                                        suitResolveDishList.Add(newOne);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // 就算选择“主菜和明细打印在一起”，如果存在单品套餐 需要拆开顺序打印，让单品套餐在特殊的地方打印。（单品套餐必须是第一个明细才能这么做）
                        if (o.ChDishno.Trim().Equals("88888"))
                        {
                            // A non-detail dish "88888" borrows the plans of the first set detail,
                            // by IntId, whose ChSuitno is "88888", and keeps "88888" as its dish
                            // number on them.
                            OrderDishModel firstSuitDetailOrderDish = null;

                            _ListOrderDishes = _ListOrderDishes.OrderBy(d => d.IntId).ToList(); ;

                            for (int i = 0; i < _ListOrderDishes.Count; i++)
                            {
                                var d = _ListOrderDishes[i];
                                if (!string.IsNullOrWhiteSpace(d.ChSuitflag) && d.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    if (!string.IsNullOrWhiteSpace(d.ChSuitno) && d.ChSuitno.Trim() == "88888")
                                    {
                                        firstSuitDetailOrderDish = d;
                                        break;
                                    }
                                }
                            }
                            if (firstSuitDetailOrderDish == null)
                            {
                                // With no such detail the dish adds no plans.
                                continue;
                            }

                            var suitResolveL = result1.Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode)).Where(p => p.DishNo.Trim().Equals(firstSuitDetailOrderDish.ChDishno.Trim()));
                            if (suitResolveL != null && suitResolveL.Count() > 0)
                            {
                                foreach (var a in suitResolveL)
                                {
                                    var newOne = ClientConfig.Current.CloneSingle<CpProjectModel>(a);
                                    newOne.DishNo = "88888";
                                    newOne.Spec = o.Dish.VchSpec;
                                    suitResolveDishList.Add(newOne);
                                }
                            }

                        }
                        else
                        {
                            // Any other dish, including set details when the style is not "2",
                            // uses the plans matching its own dish number unchanged.
                            Logger.WriteKitchenPrintLogsStep("【步骤1.4】");
                            var suitResolveL = result1.Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode)).Where(p => p.DishNo.Trim().Equals(o.ChDishno.Trim()));
                            if (suitResolveL != null && suitResolveL.Count() > 0)
                            {
                                foreach (var a in suitResolveL)
                                {
                                    suitResolveDishList.Add(a);
                                }
                            }

                        }
                    }
                }//处理完毕: 生成了一批经过处理最终可打印的记录集合suitResolveDishList

                // Null entries are removed before grouping by printer.
                var finalResultData = suitResolveDishList.ToList().Where(p => p != null).ToList();


                // Leading and trailing ";" are stripped from each dish memo and print memo in
                // place, so every printer group sees the cleaned text, for example ";no onion;"
                // becomes "no onion".
                _ListOrderDishes.ForEach(d =>
                {
                    if (!string.IsNullOrWhiteSpace(d.DishMemo))
                    {
                        d.DishMemo = d.DishMemo.Trim(';');
                    }

                    if (d.Memo != null && d.Memo.Count > 0)
                    {
                        d.Memo.ToList().ForEach(m =>
                        {
                            if (!string.IsNullOrWhiteSpace(m.VchPrintMemo))
                            {
                                m.VchPrintMemo = m.VchPrintMemo.Trim(';');
                            }
                        });
                    }
                });

                //step 3:获取到满足打印条件的记录之后
                Logger.WriteKitchenPrintLogsStep("【步骤3】");

                //驱动打印
                var cpProjectModel1 = finalResultData.ToList().FindAll(x => x.PrinterMode == "3");
                // Plans are split by PrinterMode and printed in the fixed order driver ("3"),
                // serial ("1"), network ("2"), parallel ("4"); plans with any other mode are not
                // printed. Each group gets the same order, title and full dish list.
                if (cpProjectModel1 != null && cpProjectModel1.Count > 0)
                {
                    Logger.WriteKitchenPrintLogs(string.Format("厨打驱动打印：{0}", cpProjectModel1.Count));
                    CommonKitchenPrintNew(cpProjectModel1, Order, "3", printName, _ListOrderDishes);
                }
                //串口打印
                var cpProjectModel2 = finalResultData.ToList().FindAll(x => x.PrinterMode == "1");
                // FindAll never returns null, so only the count check decides whether a group
                // prints.
                if (cpProjectModel2 != null && cpProjectModel2.Count > 0)
                {
                    Logger.WriteKitchenPrintLogs(string.Format("厨打串口打印：{0}", cpProjectModel2.Count));
                    CommonKitchenPrintNew(cpProjectModel2, Order, "1", printName, _ListOrderDishes);

                }
                //网口打印
                var cpProjectModel3 = finalResultData.ToList().FindAll(x => x.PrinterMode == "2");
                if (cpProjectModel3 != null && cpProjectModel3.Count > 0)
                {
                    Logger.WriteKitchenPrintLogs(string.Format("厨打网口打印：{0}", cpProjectModel3.Count));
                    CommonKitchenPrintNew(cpProjectModel3, Order, "2", printName, _ListOrderDishes);
                }
                //并口打印
                var cpProjectModel4 = finalResultData.ToList().FindAll(x => x.PrinterMode == "4");
                if (cpProjectModel4 != null && cpProjectModel4.Count > 0)
                {
                    Logger.WriteKitchenPrintLogs(string.Format("厨打并口打印：{0}", cpProjectModel4.Count));
                    CommonKitchenPrintNew(cpProjectModel4, Order, "4", printName, _ListOrderDishes);
                }
            }
            catch (Exception ex)
            {
                // A new service proxy is created because the one from the try block is out of
                // scope here.
                var cpProjectService = ServiceProxy.Create<ICpProjectService>();
                cpProjectService.SavePrintAbnormalReason(Order, null, "厨打异常，单号：" + Order.Billno + "，原因：" + ex.Message, 0 - 999);
                Logger.WriteKitchenPrintLogs("厨打异常，单号：" + Order.Billno + "，原因：" + ex.ToString());
            }
        }
    }
}
