/*
 * Sends an order's dishes to kitchen printing. KitchenPrint first marks takeaway orders and gives
 * barcodes to dishes that lack one, then takes one of three routes. When EnableMultCdt is set it
 * hands the order to KitchenPrintNew. On client types "2" and "3" it posts the order to the main
 * POS. Otherwise it settles the print name, picks the dishes to print, sets the print flag to "0"
 * on dishes with no scheme, maps each dish to a CpProjectModel and calls CommonKitchenPrint once
 * per printer mode. It also writes the shared ClientConfig.Current.ChangeCpPrint value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Management;

using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware;
using Newtonsoft.Json;
using EVMETOR.Core;
using Newtonsoft.Json.Converters;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml;
using System.Xml.Linq;

using EVMETOR.Client.Common.Business;


namespace EVMETOR.Client.Common
{
    public static partial class GKitchenLabelPrinter
    {
        /// <summary>
        /// Changes the caller's Order in place: IsWMOrder, Diningtime, IntBarCode, PrintName and
        /// the memo texts can all be rewritten. printName is only changed locally. Any exception is
        /// caught at the end, so callers never see a failure. They only see the log entry and the
        /// abnormal-print record.
        /// </summary>
        public static void KitchenPrint(OrderMasterModel Order, string printName, UTogoModel togoModel = null)
        {
            try
            {
                // A non-null togoModel marks the order with IsWMOrder. A null Diningtime on the
                // togo model becomes DateTime.MinValue rather than leaving the order's previous
                // value.
                if (togoModel != null)
                {
                    Order.IsWMOrder = true;
                    Order.Diningtime = togoModel.Diningtime ?? DateTime.MinValue;
                }
                Logger.WriteKitchenPrintLogsStep("【步骤0.00】" + JsonConvert.SerializeObject(Order));

                // 为未分配条码的品项生成条码
                int dishCnt = 0;
                // Counts every dish, across all tables, whose IntBarCode is zero or negative. Only
                // this count is sent to the number service, so dishes that already have a code
                // keep it and use up no numbers.
                Order.Tables.ToList().ForEach(t =>
                {
                    dishCnt += t.OrderDishes.Where(d => d.IntBarCode <= 0).Count();
                });
                if (dishCnt > 0)
                {
                    CommonService commonService = new CommonService();
                    // Asks the service for dishCnt numbers under the "BC" key. A reply that TryInt
                    // can't parse becomes 0, and 0 then fails the indexMax >= dishCnt check below.
                    int indexMax = EVMETOR.Core.Extensions.TryInt(commonService.GenerateWCT3GetFoodNo("BC", dishCnt), 0);
                    // index starts at 1, so the first unassigned dish gets indexMax - dishCnt + 1
                    // and the last one gets exactly indexMax.
                    int index = 1;
                    Order.Tables.ToList().ForEach(t =>
                    {
                        foreach (OrderDishModel dish in t.OrderDishes)
                        {
                            if (dish.IntBarCode <= 0 && indexMax >= dishCnt)
                            {
                                // Numbers the unassigned dishes from the top of the block the
                                // service returned, in table and dish order. With indexMax 105 and
                                // dishCnt 5 they get 101 to 105. A returned value below dishCnt
                                // leaves the dishes without a code.
                                dish.IntBarCode = indexMax - dishCnt + index;
                                index++;
                            }
                        }
                    });
                }

                // On this route the only name change is the "[预]" suffix. The blank-name default,
                // the ChangeCpPrint check and all scheme matching below are skipped. The barcodes
                // assigned above are already on the order passed in.
                if (ClientConfig.Current.EnableMultCdt)
                {
                    // Takeout type "2" appends "[预]" to the name, except for names containing "退"
                    // or names that already carry the marker. The same rule appears again on the
                    // local print route.
                    if (togoModel != null && !string.IsNullOrWhiteSpace(togoModel.IsTakeOut) && togoModel.IsTakeOut.Equals("2"))
                    {
                        if (!printName.Contains("退") && !printName.Contains("[预]"))
                        {
                            printName += "[预]";
                        }
                    }
                    KitchenPrintNew(Order, printName);
                    return;
                }

                // Created before the branches but used only on the local route, for the cashier
                // setting and the order-dish setting.
                var _service = ServiceProxy.Create<ISysParameterService>();
                // A blank or whitespace-only name falls back to the default name. This happens
                // before forwarding, so the main POS also receives the default.
                if (string.IsNullOrEmpty(printName.Trim()))
                {
                    printName = "厨打单";
                }

                // Secondary client types print nothing locally. The name sent to the main POS is
                // the default-filled one, without the "[预]" suffix or the keyword-based renaming
                // done on the local route.
                if (ClientConfig.Current.ClientType == "2" || ClientConfig.Current.ClientType == "3")//分控机向主控发送厨打指令
                {
                    Order.PrintName = printName;

                    // Dates in both the togo model and the order are written as "yyyy-MM-dd
                    // HH:mm:ss". The whole CommonTransferModel becomes the request body.
                    IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
                    timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
                    CommonTransferModel transferModel = new CommonTransferModel();
                    transferModel.TogoModel = togoModel;
                    transferModel.MasterModel = Order;
                    string kitchenData = JsonConvert.SerializeObject(transferModel, Newtonsoft.Json.Formatting.Indented, new JsonConverter[] { timeConverter });

                    // The target address comes from MainPosIp and MainPosPort in the client
                    // config.
                    string url = string.Format("http://{0}:{1}/MainPosService/TransferKitchenData", ClientConfig.Current.MainPosIp, ClientConfig.Current.MainPosPort.ToString());
                    string errorString = string.Empty;
                    // Failure is reported only through errorString. A non-blank value after the
                    // call is saved as an abnormal print reason with code -999, and the method
                    // returns either way.
                    RetrySendKitchenData("1", Order.Billno, kitchenData, url, "post", ref errorString, 3);
                    if (!string.IsNullOrWhiteSpace(errorString))
                    {
                        var cpservice = ServiceProxy.Create<ICpProjectService>();
                        cpservice.SavePrintAbnormalReason(Order, null, errorString, -999);
                    }
                    return;
                }
                else
                {
                    // Reset to 2 on each local print, so an earlier 0 from a "转" name doesn't
                    // carry over. Only names containing "转" read Changed_CPrint from the cashier
                    // setting. A value of 0 there ends the method without printing, and other
                    // readers of the shared config then see 0.
                    ClientConfig.Current.ChangeCpPrint = 2;
                    if (printName.Contains("转"))
                    {
                        var cashierSetting = _service.GetCashierSetting(ClientConfig.Current.PosNo);
                        if (cashierSetting != null)
                        {
                            ClientConfig.Current.ChangeCpPrint = cashierSetting.Changed_CPrint;
                        }
                    }
                    if (ClientConfig.Current.ChangeCpPrint == 0)
                        return;

                    // Names containing any of these keywords are kept as given. Every other name
                    // is replaced, first by the service's new name and, failing that, by a name
                    // taken from the first dish. For example, "加菜单" matches "加菜" and is kept.
                    bool isBtCp = true;
                    List<string> btCpKey = new List<string> { "催菜", "转菜", "退项", "转台", "重打", "挂起", "叫起", "加菜", "补打", "#" };
                    var findbtCpKey = btCpKey.Where(name => printName.Contains(name));
                    if (findbtCpKey != null && findbtCpKey.Count() > 0)
                    {
                        isBtCp = false;
                    }

                    if (isBtCp == true)
                    {
                        var cpProjectService = ServiceProxy.Create<ICpProjectService>();
                        // A non-empty name from GetBtCpNewName("1") wins. Otherwise the text
                        // before the first ':' in the first dish's VchComputer becomes "[厨]" plus
                        // that text. For example, "Bar1:03" gives "[厨]Bar1". The name is unchanged
                        // if the text is blank, equals "POS机", or already contains "[厨]".
                        string cpName = cpProjectService.GetBtCpNewName("1");
                        if (!string.IsNullOrEmpty(cpName))
                        {
                            printName = cpName;
                        }
                        else
                        {
                            if (Order.Tables != null && Order.Tables.Count > 0 &&
                            Order.Tables[0].OrderDishes != null && Order.Tables[0].OrderDishes.Count > 0)
                            {
                                OrderDishModel orderDishModel = Order.Tables[0].OrderDishes[0];
                                if (!string.IsNullOrWhiteSpace(orderDishModel.VchComputer)
                                    && orderDishModel.VchComputer.Contains(":"))
                                {
                                    string[] buf = orderDishModel.VchComputer.Split(':');
                                    if (buf != null && buf.Length > 0)
                                    {
                                        if (!string.IsNullOrWhiteSpace(buf[0]) && !buf[0].Equals("POS机"))
                                        {
                                            if (!buf[0].Contains("[厨]"))
                                            {
                                                printName = string.Format("[厨]{0}", buf[0]);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    // "#" is one of the keywords above, so such names skip the renaming. They
                    // still get the "[厨]" prefix here if it is missing.
                    if (printName.Contains("#"))
                    {
                        if (!printName.Contains("[厨]"))
                        {
                            printName = string.Format("[厨]{0}", printName);
                        }
                    }

                    // This applies the same "[预]" rule as the EnableMultCdt route, but only after
                    // renaming, so the suffix survives a replaced name.
                    if (togoModel != null && !string.IsNullOrWhiteSpace(togoModel.IsTakeOut) && togoModel.IsTakeOut.Equals("2"))
                    {
                        if (!printName.Contains("退") && !printName.Contains("[预]"))
                        {
                            printName += "[预]";
                        }
                    }

                    Logger.WriteKitchenPrintLogsStep("【步骤0】");

                    List<OrderDishModel> _ListOrderDishes = new List<OrderDishModel>();
                    _ListOrderDishes.Clear();
                    // With HangUpKP set, dishes on hold are printed too. Otherwise dishes whose
                    // ChHungflag is exactly "Y" are left out, while a null or empty flag counts as
                    // not on hold.
                    var orderDishSetting = _service.GetOrderdishesSetting(ClientConfig.Current.PosNo);

                    if (orderDishSetting != null && orderDishSetting.HangUpKP)
                    {
                        Order.Tables.ToList().ForEach(x => _ListOrderDishes.AddRange(x.OrderDishes));
                    }
                    else
                    {
                        Order.Tables.ToList().ForEach(x => _ListOrderDishes.AddRange(x.OrderDishes.Where(p => string.IsNullOrEmpty(p.ChHungflag) || !p.ChHungflag.Equals("Y")).ToList()));
                    }

                    // 厨打方式 
                    string kpSaleMode = "3";
                    // "table" maps to mode "2", "pos" maps to "1", and any other SaleMode maps to
                    // "3" (case-insensitive). Schemes with KPrintSaleMode "3" match every mode, so
                    // a scheme applies when its mode is "3" or equal to kpSaleMode.
                    if (ClientConfig.Current.SaleMode.ToLower().Equals("table"))
                    {
                        kpSaleMode = "2";
                    }
                    else if (ClientConfig.Current.SaleMode.ToLower().Equals("pos"))
                    {
                        kpSaleMode = "1";
                    }

                    Logger.WriteKitchenPrintLogs(string.Format("####3.ClientConfig.Current.AllDishCpProject数量：{0}", ClientConfig.Current.AllDishCpProject == null ? 0 : ClientConfig.Current.AllDishCpProject.Count));

                    // 查找没设置厨打方案的菜，将其厨打标识设置为不厨打
                    List<OrderDishModel> noCpProjectDishs = null;
                    // A dish has no scheme when no scheme valid for this sale mode has the same
                    // dish number after trimming (case-sensitive). With no scheme list at all,
                    // every selected dish counts. The match is by the dish's own number only, so
                    // suit details, "88888" dishes and "lsc99" dishes resolved differently below
                    // are flagged here too, unless a scheme lists their own number.
                    if (ClientConfig.Current.AllDishCpProject != null)
                    {
                        noCpProjectDishs = _ListOrderDishes
                            .Where(x => ClientConfig.Current.AllDishCpProject
                                .Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode))
                                .FirstOrDefault(p => p.DishNo.Trim().Equals(x.ChDishno.Trim())) == null).ToList();
                    }
                    else
                    {
                        noCpProjectDishs = _ListOrderDishes;
                    }
                    if (noCpProjectDishs != null && noCpProjectDishs.Count > 0)
                    {
                        string dishlog = "";
                        // Builds a comma-separated list of DishNoAndSpec for the log only. The
                        // trailing comma is trimmed when the message is written.
                        noCpProjectDishs.ForEach(p => { dishlog = dishlog + p.DishNoAndSpec + ","; });
                        var kitchenPrintService = ServiceProxy.Create<IKitchenPrintService>();
                        // The result is only logged. The flagged dishes stay in _ListOrderDishes,
                        // and printing goes on whether the update succeeded or not.
                        bool result = kitchenPrintService.UpdateOrderDishKitchenPrintFlag(noCpProjectDishs.ToList(), "0");
                        if (!result)
                        {
                            Logger.WriteKitchenPrintLogs(string.Format("单号：【{0}】，将未设置厨打方案的品项:[{1}]的【厨打标识：ch_kitchenPrintFlag】更新为【0：不厨打】失败！", Order.Billno, dishlog.Trim(',')));
                        }
                        else
                        {
                            Logger.WriteKitchenPrintLogs(string.Format("单号：【{0}】，将未设置厨打方案的品项:[{1}]的【厨打标识：ch_kitchenPrintFlag】更新为【0：不厨打】成功！", Order.Billno, dishlog.Trim(',')));
                        }
                    }

                    Logger.WriteKitchenPrintLogsStep("【步骤1】");
                    List<CpProjectModel> allDishCpProject = ClientConfig.Current.Clone<CpProjectModel>(ClientConfig.Current.AllDishCpProject);
                    Logger.WriteKitchenPrintLogsStep(string.Format("【步骤1.1】allDishCpProject:{0},{1}", allDishCpProject == null ? 0 : allDishCpProject.Count, JsonConvert.SerializeObject(allDishCpProject)));
                    Logger.WriteKitchenPrintLogsStep("【步骤1.1.1】");
                    if (_ListOrderDishes == null)
                    {
                        Logger.WriteKitchenPrintLogsStep("【步骤1.1.1.1】");
                    }
                    else
                    {
                        Logger.WriteKitchenPrintLogsStep(string.Format("【步骤1.1.1.2】_ListOrderDishes:{0},{1}", _ListOrderDishes == null ? 0 : _ListOrderDishes.Count, JsonConvert.SerializeObject(_ListOrderDishes)));
                    }

                    var sysParameterService = ServiceProxy.Create<ISysParameterService>();
                    var operatorService = ServiceProxy.Create<IOperatorService>();
                    // An empty SuitDishPrintStyle parameter counts as "2". Only "2" sends suit
                    // detail dishes (ChSuitflag "Y") through the main-dish lookup below.
                    string suitDishPrintStyle = sysParameterService.GetSysParmsValue("SuitDishPrintStyle"); //套菜厨打方式

                    if (string.IsNullOrEmpty(suitDishPrintStyle))
                    {
                        suitDishPrintStyle = "2";
                    }

                    // Maps each selected dish to one scheme or null, in dish order. The nulls are
                    // dropped afterwards. When the lambda reassigns _ListOrderDishes to a list
                    // sorted by IntId, this Select keeps walking the original list. Every later
                    // use, including the list passed to CommonKitchenPrint, sees the sorted one.
                    List<CpProjectModel> cpProjectList = _ListOrderDishes.Select(o =>
                    {
                        Logger.WriteKitchenPrintLogsStep("【步骤1.1.2】");
                        if (allDishCpProject == null)
                        {
                            Logger.WriteKitchenPrintLogsStep("【步骤1.1.2.1】");
                            return null;
                        }

                        Logger.WriteKitchenPrintLogsStep("【步骤1.1.3】");
                        // A dish with a blank number gets no scheme and is not printed.
                        if (string.IsNullOrWhiteSpace(o.ChDishno))
                        {
                            Logger.WriteKitchenPrintLogsStep("【步骤1.1.3.1】");
                            return null;
                        }

                        // 套餐子菜打印方式为【主套菜和明细打印在一起】
                        else if (suitDishPrintStyle == "2" && !string.IsNullOrWhiteSpace(o.ChSuitflag) && o.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Scans from the end of the whole list, so the last dish whose number
                            // equals this detail's trimmed ChSuitno and whose ChSuitflag is "P"
                            // counts as its main dish. A blank ChSuitno is compared as "".
                            OrderDishModel mainOrderDish = null;
                            for (int i = _ListOrderDishes.Count - 1; i >= 0; i--)
                            {
                                OrderDishModel item = _ListOrderDishes[i];
                                if (item.ChDishno.Trim().Equals(string.IsNullOrWhiteSpace(o.ChSuitno) ? "" : o.ChSuitno.Trim()) && item.ChSuitflag.Equals("P", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    mainOrderDish = item;
                                    break;
                                }
                            }
                            // A detail with no main dish in the list is logged and left out of
                            // printing.
                            if (mainOrderDish == null)
                            {
                                Logger.WriteKitchenPrintLogsStep(string.Format("【步骤1.3 套餐处理:主套菜和明细打印在一起】 套菜【{0}】找不到对应的主菜，无法进行厨打!", o.DishNameAndSpec));
                                return null;
                            }

                            // 套单菜品被手动选进来的情况
                            if (mainOrderDish.ChDishno == "88888")
                            {
                                // When the main dish number is "88888", the scheme comes from the
                                // first detail, by IntId, whose ChSuitno is "88888". The
                                // comparison here is on the untrimmed ChDishno, while the search
                                // above trimmed it.
                                OrderDishModel firstSuitDetailOrderDish = null;
                                _ListOrderDishes = _ListOrderDishes.OrderBy(d => d.IntId).ToList();
                                for (int i = 0; i < _ListOrderDishes.Count; i++)
                                {
                                    OrderDishModel item = _ListOrderDishes[i];
                                    if (!string.IsNullOrWhiteSpace(item.ChSuitflag)
                                        && item.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase)
                                        && !string.IsNullOrWhiteSpace(item.ChSuitno)
                                        && item.ChSuitno.Trim() == "88888")
                                    {
                                        firstSuitDetailOrderDish = item;
                                        break;
                                    }
                                }

                                // 厨打菜品是临时套菜大类的包装盒
                                CpProjectModel commonSuitCpProjectModel = allDishCpProject
                                                                     .Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode))
                                                                     .FirstOrDefault(p => p.DishNo.Trim().Equals(firstSuitDetailOrderDish.ChDishno.Trim()));
                                // If that first detail has no scheme for this sale mode, this
                                // detail is not printed.
                                if (commonSuitCpProjectModel == null)
                                {
                                    return null;
                                }
                                // The matched scheme is cloned and given this dish's number and
                                // spec. Each detail then gets its own entry that carries the other
                                // dish's printer settings.
                                CpProjectModel cpProjectModel = ClientConfig.Current.CloneSingle<CpProjectModel>(commonSuitCpProjectModel);
                                cpProjectModel.DishNo = o.ChDishno;
                                cpProjectModel.Spec = o.Dish.VchSpec;
                                return cpProjectModel;
                            }
                            else // 套单菜品是从菜单里选进来的情况
                            {
                                // For an ordinary suit, each detail is printed with the main
                                // dish's scheme, retagged with the detail's own number and spec.
                                CpProjectModel cpProjectModel = allDishCpProject
                                                                     .Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode))
                                                                     .FirstOrDefault(p => p.DishNo.Trim().Equals(mainOrderDish.ChDishno.Trim()));

                                if (cpProjectModel == null)
                                {
                                    return null;
                                }
                                CpProjectModel _cpProjectModel = ClientConfig.Current.CloneSingle<CpProjectModel>(cpProjectModel);
                                _cpProjectModel.DishNo = o.ChDishno;
                                _cpProjectModel.Spec = o.Dish.VchSpec;
                                return _cpProjectModel;
                            }
                        }
                        else
                        {
                            // 临时套单包装品项厨打方式
                            if (o.ChDishno.Trim().Equals("88888"))
                            {
                                // The "88888" dish itself, reached here when it isn't a style-"2"
                                // suit detail, uses the scheme of the first detail by IntId whose
                                // ChSuitno is "88888". It returns null when no such detail exists.
                                OrderDishModel firstSuitDetailOrderDish = null;
                                _ListOrderDishes = _ListOrderDishes.OrderBy(d => d.IntId).ToList();
                                for (int i = 0; i < _ListOrderDishes.Count; i++)
                                {
                                    OrderDishModel item = _ListOrderDishes[i];
                                    if (!string.IsNullOrWhiteSpace(item.ChSuitflag)
                                        && item.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase)
                                        && !string.IsNullOrWhiteSpace(item.ChSuitno)
                                        && item.ChSuitno.Trim() == "88888")
                                    {
                                        firstSuitDetailOrderDish = item;
                                        break;
                                    }
                                }
                                if (firstSuitDetailOrderDish == null)
                                {
                                    return null;
                                }

                                //厨打菜品是临时套菜大类的包装盒
                                CpProjectModel commonSuitCpProjectModel = allDishCpProject
                                                                     .Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode))
                                                                     .FirstOrDefault(p => p.DishNo.Trim().Equals(firstSuitDetailOrderDish.ChDishno.Trim()));
                                if (commonSuitCpProjectModel == null)
                                {
                                    return null;
                                }
                                // The number on the clone is set to the literal "88888", not the
                                // dish's own untrimmed ChDishno.
                                CpProjectModel cpProjectModel = ClientConfig.Current.CloneSingle<CpProjectModel>(commonSuitCpProjectModel);
                                cpProjectModel.DishNo = "88888";
                                cpProjectModel.Spec = o.Dish.VchSpec;
                                return cpProjectModel;
                            }
                            // 超时菜处理
                            else if (o.ChDishno.Trim().ToLower().Equals("lsc99"))
                            {
                                // Matches "lsc99" in any case. The scheme is the one whose
                                // SeriesNo equals the dish's LscSeriesNo after trimming, with null
                                // treated as "". When several match, the smallest DishNo in string
                                // order wins. For example, "1002" beats "1010".
                                CpProjectModel cpProjectModel = allDishCpProject
                                                    .Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode))
                                                    .Where(p => (p.SeriesNo == null ? "" : p.SeriesNo.Trim()).Equals(o.LscSeriesNo == null ? "" : o.LscSeriesNo.Trim()))
                                                    .OrderBy(p => p.DishNo)
                                                    .FirstOrDefault();
                                if (cpProjectModel != null && !string.IsNullOrEmpty(cpProjectModel.DishNo))
                                {
                                    // The clone always carries "LSC99" in upper case, whatever
                                    // case the dish number had.
                                    CpProjectModel _cpProjectModel = ClientConfig.Current.CloneSingle<CpProjectModel>(cpProjectModel);
                                    _cpProjectModel.DishNo = "LSC99";
                                    _cpProjectModel.Spec = o.Dish.VchSpec;
                                    return _cpProjectModel;
                                }
                                else
                                {
                                    Logger.WriteKitchenPrintLogsStep("【步骤1.3】");
                                    return null;
                                }
                            }
                            else
                            {
                                Logger.WriteKitchenPrintLogsStep("【步骤1.4】");

                                // A plain dish uses the first scheme with its trimmed number. The
                                // scheme object is returned as found in allDishCpProject, without
                                // CloneSingle.
                                return allDishCpProject
                                                    .Where(p => p.KPrintSaleMode.Equals("3") || p.KPrintSaleMode.Equals(kpSaleMode))
                                                    .FirstOrDefault(p => p.DishNo.Trim().Equals(o.ChDishno.Trim()));
                            }
                        }


                    }).ToList();

                    Logger.WriteKitchenPrintLogsStep("【步骤2】");
                    // Removes the dishes that got no scheme. From here on, cpProjectList holds one
                    // entry per dish that can be printed.
                    cpProjectList = cpProjectList.Where(p => p != null).ToList();
                    if (cpProjectList == null)
                    {
                        Logger.WriteKitchenPrintLogsStep("【步骤2.1111】");
                        return;
                    }
                    if (_ListOrderDishes == null)
                    {
                        Logger.WriteKitchenPrintLogsStep("【步骤2.2222】");
                        return;
                    }

                    // Trims leading and trailing ';' from DishMemo and from each memo's
                    // VchPrintMemo on the dishes about to be printed. For example, ";no ice;"
                    // becomes "no ice".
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

                    Logger.WriteKitchenPrintLogsStep("【步骤3】");
                    // Schemes are grouped by PrinterMode and printed in the order "3", "1", "2",
                    // "4". Schemes with any other mode value are never printed. Each call gets the
                    // full dish list and the final print name.
                    List<CpProjectModel> modeProjects = cpProjectList.Where(x => x.PrinterMode == "3").ToList();
                    if (modeProjects != null && modeProjects.Count > 0)
                    {
                        CommonKitchenPrint(modeProjects, Order, "3", printName, _ListOrderDishes);
                    }
                    modeProjects = cpProjectList.FindAll(x => x.PrinterMode == "1").ToList();
                    if (modeProjects != null && modeProjects.Count > 0)
                    {
                        CommonKitchenPrint(modeProjects, Order, "1", printName, _ListOrderDishes);
                    }
                    modeProjects = cpProjectList.FindAll(x => x.PrinterMode == "2").ToList();
                    if (modeProjects != null && modeProjects.Count > 0)
                    {
                        CommonKitchenPrint(modeProjects, Order, "2", printName, _ListOrderDishes);
                    }
                    modeProjects = cpProjectList.FindAll(x => x.PrinterMode == "4").ToList();
                    if (modeProjects != null && modeProjects.Count > 0)
                    {
                        CommonKitchenPrint(modeProjects, Order, "4", printName, _ListOrderDishes);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception on any route, including ones thrown by the service calls, ends
                // here. The log gets the full exception text, and the abnormal-print record gets
                // only the message, with code -999.
                Logger.WriteKitchenPrintLogs("厨打异常，单号：" + Order.Billno + "，原因：" + ex.ToString());

                var cpservice = ServiceProxy.Create<ICpProjectService>();
                cpservice.SavePrintAbnormalReason(Order, null, "厨打异常，单号：" + Order.Billno + "，原因：" + ex.Message, -999);
            }
        }
    }
}
