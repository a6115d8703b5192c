/*
 * Lists pending self-pickup takeout orders, takes one bill's orders as picked up, and sends their
 * kitchen, receipt and label print jobs. NewSelfPickMeal and PickMealNoVerify both load the local
 * list with FilterSourceListTogo("4", "", "", true, 24), narrow it to the requested bill, require
 * a live connection, and hand the chosen orders to TakeMeal. NewSelfPickMeal first normalises the
 * scanned code through CheckTakeNo, which sends codes longer than 10 characters to WsVildMember
 * for a member-number lookup. TakeMeal receipts each order, marks the accepted ones with
 * TakeMealNew, then builds order and checkout models per order and prints them on background
 * tasks. KitchenPrintMethod prints per-order kitchen and dish-out tickets the same way, and both
 * print paths read the shared diningTables and setting fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using EVMETOR.Client.Common.Business;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Utils;
using System.Windows.Forms;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.MobileShop.Service
{
    /// <summary> 外卖服务类</summary>
    public partial class TakeOutService : ITakeOutService, IBaseBusiness
    {
        /// <summary>执行外卖厨打</summary>
        /// <param name="sendList">需要厨打的明细</param>
        /// <param name="operId">操作人员</param>
        /// <param name="isCancel">是否为退菜或者单据取消动作</param>
        private void KitchenPrintMethod(List<UTogoModel> sendList, string operId, bool isCancel = false)
        {
            // Each order has its own try, so an error while building one order's data is logged
            // and the loop goes on to the next. Exceptions thrown inside the background print task
            // are not caught by this try.
            foreach (UTogoModel item in sendList)
            {
                try
                {
                    // The printers read dish lines from Tables[0], so the master gets exactly one
                    // table that holds the bill's dish lines.
                    OrderMasterModel orderMaster = new OrderMasterModel
                    {
                        Billno = item.ChBillno,
                        OperDate = DateTime.Now,
                        OperID = operId,
                        Business = "3"
                    };
                    OrderTableModel table = new OrderTableModel();
                    table.OperID = operId;
                    table.DtOperdate = DateTime.Now;
                    // In cancel mode the loop below changes these dish line objects in place, and
                    // they are the same objects held by orderMaster.Tables[0].
                    var odList = _dishService.GetOrderDishByBillNo(item.ChBillno);
                    
                    table.OrderDishes = odList;
                    orderMaster.Tables.Add(table);
                    // An order with no dish lines gets no tickets; the orders after it in sendList
                    // still do.
                    if (odList == null || odList.Count < 1)
                    {
                        continue;
                    }

                    // The fee is quantity times unit price of the first line numbered "DIS0000".
                    // For example, 2 × 3.5 gives Fee 7. Without such a line, item.Fee keeps
                    // whatever value it already had.
                    var feePerson = odList.FirstOrDefault(p => p.ChDishno == "DIS0000");
                    if (feePerson != null)
                    {
                        item.Fee = feePerson.NumNum * feePerson.NumPrice;
                    }
                    // A return or cancel becomes a full return. The remaining quantity NumNum −
                    // NumBack moves into NumBack and NumNum becomes 0, so NumNum 3 and NumBack 1
                    // become NumNum 0 and NumBack 2. The add-suit price and the allowance are
                    // negated so the ticket shows reversed amounts.
                    if (isCancel) //退菜
                    {
                        item.IsReturnOrCancel = true;
                        // ToList builds a new list that holds the same line objects, so the
                        // changes reach the lines already attached to the order table.
                        odList.ToList().ForEach(x =>
                        {
                            decimal tmpNumNum = x.NumNum - x.NumBack;
                            x.NumNum = 0;
                            x.NumBack = tmpNumNum;
                            x.NumPriceAddSuit = -x.NumPriceAddSuit;
                            x.NumAllowance = -x.NumAllowance;
                            if (x.Memo != null && x.Memo.Count > 0)
                            {
                                foreach (var o in x.Memo)
                                {
                                    // For memo lines, a positive remainder moves into NumBack. A
                                    // zero or negative remainder stays in NumNum and NumBack is
                                    // cleared, so NumNum 1 and NumBack 2 become NumNum −1 and
                                    // NumBack 0. Each memo's ChUpflag is set to "N".
                                    var tmpmemoNum = o.NumNum - o.NumBack;
                                    if (tmpmemoNum > 0)
                                    {
                                        o.NumNum = 0;
                                        o.NumBack = tmpmemoNum;
                                    }
                                    else
                                    {
                                        o.NumBack = 0;
                                        o.NumNum = tmpmemoNum;
                                    }
                                    o.ChUpflag = "N";
                                }
                            }

                            // Only lines whose ChMcountflag is "Y" or "C" have NumMcount negated;
                            // the others keep its sign.
                            if (x.ChMcountflag == "Y" || x.ChMcountflag == "C")
                            {
                                x.NumMcount = -x.NumMcount;
                            }
                        });
                    }

                    // The task rebuilds its own objects from bytes taken at this point. Later
                    // changes on this thread, including the next loop iteration's work, therefore
                    // don't alter what this job prints.
                    var orderData = SerializationHelper.SerializeObjectToBytes(orderMaster);
                    var togoData = SerializationHelper.SerializeObjectToBytes(item);
                    // The print task is started and not awaited, so this method returns before
                    // printing finishes.
                    Task.Factory.StartNew(() =>
                    {
                        var printOrderData = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(orderData);
                        var togo = SerializationHelper.DeserializeObjectFromBytes<UTogoModel>(togoData);

                        #region 厨打备注说明

                        // Customer, phone, address, memo, fee and return state are copied from the
                        // takeout record to the print model. A blank or whitespace origin prints
                        // as "XX".
                        printOrderData.WmOrderPerson = togo.VchPerson;
                        printOrderData.GuestTel = togo.VchTel;
                        printOrderData.GuestAddress = togo.VchAddress;
                        printOrderData.WmMemo = togo.VchMemo;
                        printOrderData.DeliveryAmt = togo.Fee;
                        printOrderData.WmType = string.IsNullOrWhiteSpace(togo.ChOrigin) ? "XX" : togo.ChOrigin;
                        printOrderData.IsWmReturn = togo.IsReturnOrCancel;

                        #endregion

                        #region 补充餐桌信息

                        // The table name is filled from diningTables when TableNo matches
                        // Tables[0]. If several entries match, the last one wins.
                        if (diningTables != null)
                        {
                            diningTables.ToList().ForEach(x =>
                            {
                                if (printOrderData.Tables[0].TableNo == x.Tableno)
                                {
                                    printOrderData.Tables[0].TableName = x.Tablename;
                                }
                            });
                        }

                        #endregion

                        // When TogoKitchenPrint is false, tickets are printed. When it is true, no
                        // tickets print; instead each table's dish lines are passed to
                        // UpdateOrderDishKitchenPrintFlag with "0", and a failed update is logged
                        // with the bill number.
                        if (!_orderSetting.TogoKitchenPrint)
                        {
                            string daySeq = string.Empty;
                            // The caption's sequence part is "#" plus DaySeq, so DaySeq "12" gives
                            // "#12". A missing DaySeq is logged and the caption goes without it.
                            if (!string.IsNullOrEmpty(togo.DaySeq))
                            {
                                daySeq = "#" + togo.DaySeq;
                            }
                            else
                            {
                                Logger.RecordString(string.Format("外卖管理界面：KitchenPrintMethod, 单号[{0}]对应单据的DaySeq获取失败！", togo.ChBillno));
                            }

                            // The kitchen label prints only when _generalSetting exists and
                            // WMReturnOrderKP is on. Its caption is an optional "[退]", then "[厨]",
                            // the sequence, a space and the origin text, e.g. "[厨]#12 " followed
                            // by ChOriginTxt.
                            if (_generalSetting != null && _generalSetting.WMReturnOrderKP) //是否退单厨打
                            {
                                var oriName = ((togo.IsReturnOrCancel ? "[退]" : "") + "[厨]" + daySeq) + " " + togo.ChOriginTxt;
                                //打印厨房标签
                                GKitchenLabelPrinter.KitchenPrint(printOrderData, oriName, togo);
                            }

                            // The dish-out ticket prints whenever TogoKitchenPrint is off,
                            // whatever WMReturnOrderKP says. It uses "[出]" where the kitchen label
                            // has "[厨]".
                            GKitchenLabelPrinter.DishOutPrint(printOrderData, (togo.IsReturnOrCancel ? "[退]" : "") + "[出]" + daySeq + " " + togo.ChOriginTxt);
                        }
                        else
                        {
                            printOrderData.Tables.ToList().ForEach(p =>
                            {
                                bool result = _kitchenPrintService.UpdateOrderDishKitchenPrintFlag(p.OrderDishes.ToList(), "0");
                                if (!result)
                                {
                                    Logger.Error(new Exception(string.Format("当前设置为【外送单不执行厨打】勾选，对应单据：{0} 更新为不厨打状态失败！", printOrderData.Billno)), true);
                                }
                            });
                        }

                        // DishOutCommand runs in both branches, after the tickets or after the
                        // flag update.
                        GKitchenLabelPrinter.DishOutCommand(printOrderData, false);
                    });
                }
                catch (Exception ex)
                {
                    Logger.RecordString(string.Format("单号：{0} 厨打失败， 原因：{1}", string.IsNullOrEmpty(item.ChBillno) ? "" : item.ChBillno, ex.ToString()));
                }
            }
        }

        /// <summary>我要取餐服务(我要自取)/// </summary>
        public APIResult GetTakeMealOrderData(string uuid)
        {
            // resultList is typed as object but holds a List<object>, and each entry is added
            // through TryConvert to that list type.
            object resultList = new List<object>();
            // This is the same filter call the pick methods use, so the list shown to the client
            // is the set they search.
            var todoList = _togoService.FilterSourceListTogo("4", "", "", true, 24);
            if (todoList != null)
            {
                todoList.ToList().ForEach(p =>
                {
                    // The display label is origin text + "#" + DaySeq. If the memo equals that
                    // label and DaySeq starts with neither "0" nor "1", the label gets an extra
                    // leading "#" and the memo is emptied. The memo then becomes label + "】" +
                    // memo: origin "MT", DaySeq "25" and memo "MT#25" give "#MT#25】", while memo
                    // "x" gives "MT#25】x". This rewrites VchMemo on the records the service
                    // returned.
                    var daySeq = p.ChOriginTxt + "#" + p.DaySeq;
                    if (daySeq != "" && daySeq == p.VchMemo && (!p.DaySeq.StartsWith("0") && !p.DaySeq.StartsWith("1")))
                    {
                        daySeq = "#" + daySeq;
                        p.VchMemo = "";
                    }
                    p.VchMemo = string.Concat(daySeq, "】", p.VchMemo);

                    // Each record becomes an anonymous object sent as-is to the client.
                    // p.TimeRange is read directly, so every record must have one. OrderItems is
                    // null when there are no items. SuitMemoInfo joins memo names with "/ " and
                    // then trims: names "A" and "B" give "A/ B/ ", then "A/ B/", then "A/ B".
                    resultList.TryConvert<List<object>>().Add(new
                    {
                        p.ChBillno,
                        p.ChBillnoOnLine,
                        OriginTxt = p.ChOriginTxt + "#" + p.DaySeq,
                        OperDate = p.DtOperTime,
                        p.VchPerson,
                        p.VchTel,
                        p.NumAmount,
                        p.VchAddress,
                        p.ChPayno,
                        p.VchMemo,
                        p.IsCancel,
                        p.OrderState,
                        p.PayFlag,
                        p.DaySeq,
                        p.VchMemberno,
                        p.Getfoodno,
                        p.ChOrigin,
                        TimeRange = new
                        {
                            p.TimeRange.SendOutTime,
                            p.TimeRange.MakeDishTime,
                            p.TimeRange.AddingDishTime,
                            p.TimeRange.FinishTime
                        },
                        p.IsPlanBackOff,
                        p.Fee,
                        p.WmOrderType,
                        OverTime = p.FinishTime,
                        OrderItems = p.OrderItems != null && p.OrderItems.Count > 0 ? p.OrderItems.Select(item => new
                        {
                            item.DishNo,
                            item.DishName,
                            item.Count,
                            item.Price,
                            item.IsReturnOrCanceled,
                            item.Suitnostr,
                            SuitMemoInfo = item.Memos != null && item.Memos.Count > 0 ? item.Memos.Aggregate("", (s, s1) => s + s1.MemoName + "/ ").Trim().TrimEnd('/') : "",
                        }) : null
                    });
                });
            }

            // State is true even when the service returned null; Data is then an empty list.
            return new APIResult() { State = true, Data = resultList };
        }

        /// <summary>我要取餐</summary>
        public APIResult NewSelfPickMeal(string uuid, string billno, string orderNo, string takeFood, string operId)
        {
            //先查询本地，筛查出本餐厅我要取餐的数据
            var todoList = _togoService.FilterSourceListTogo("4", "", "", true, 24);
            // The pickup code is matched only among this bill's records, never across the whole
            // list.
            var varifyList = todoList.Where(o => o.ChBillno == billno).ToList();
            if (varifyList == null || varifyList.Count < 1)
            {
                return new APIResult() { State = false, Msg = "未查询到单据,请刷新列表后再试!" };
            }
            // Connection errors are not shown while the probe runs, and showing them is switched
            // back on right after.
            Logger.IsShowConnectError = false;
            bool isConnSuccess = CommonService.CheckConnection();
            Logger.IsShowConnectError = true;
            if (!isConnSuccess)
            {
                return new APIResult() { State = false, Msg = "扫码取餐操作必须联网处理!" };
            }

            bool isWsSelfPickOrder = false;
            // CheckTakeNo may rewrite the code. A long code becomes a member number and sets
            // isWsSelfPickOrder; a short code without 'B' gains a leading "B".
            var takeNoResult = CheckTakeNo(takeFood, ref isWsSelfPickOrder);
            if (!takeNoResult.State)
            {
                return takeNoResult;
            }
            takeFood = takeNoResult.Data as string;
            List<UTogoModel> pickList = new List<UTogoModel>();
            if (isWsSelfPickOrder)
            {
                var newVarifyList = varifyList.ToList();
                // On the member path, records match when their VchMemberno equals the resolved
                // member number.
                pickList = newVarifyList.FindAll(x => x.VchMemberno.Equals(takeFood));
            }
            else
            {
                // On the short-code path, takeFood contains a 'B'. EL and MT records match when
                // DaySeq equals the code minus its first character, so "B25" gives "25". KB
                // records match when Getfoodno equals the code with every 'B' turned into 'K', so
                // "B123" gives "K123". WS records match when their memo starts with "WCT3" (any
                // case) and Getfoodno equals the code unchanged. A memo equal to the code matches
                // for any origin.
                var newVarifyList = varifyList.ToList();
                // 萌迷单: MT+DaySeq, 微生活单: EL+DaySeq, 网报单: KB+Getfoodno, 微店单：WCT3+Getfoodno
                pickList = newVarifyList.FindAll(x => x.VchMemo == takeFood ||
                                                     ((new string[] { "EL", "MT" }).Contains(x.ChOrigin) && !string.IsNullOrWhiteSpace(x.DaySeq) && x.DaySeq.Equals(takeFood.Substring(1))) ||
                                                     ((new string[] { "KB" }).Contains(x.ChOrigin) && !string.IsNullOrWhiteSpace(x.Getfoodno) && x.Getfoodno.Equals(takeFood.Replace('B', 'K'))) ||
                                                     ((x.ChOrigin.Equals("WS")) && x.VchMemo.StartsWith("WCT3", StringComparison.CurrentCultureIgnoreCase) && !string.IsNullOrWhiteSpace(x.Getfoodno) && x.Getfoodno.Equals(takeFood))
                                                    );

                // A second pass adds KB records whose trimmed Getfoodno equals "K" plus the code,
                // so "B123" looks for "KB123". These are appended to the first pass's matches.
                var goodsNo = "K" + takeFood;
                //网报的取单号判断，一定要有K
                List<UTogoModel> temp = newVarifyList.FindAll(x => x.ChOrigin == "KB" && !string.IsNullOrWhiteSpace(x.Getfoodno)
                                                              && x.Getfoodno.Trim().Equals(goodsNo.Trim())).ToList();
                temp.ForEach(item =>
                {
                    pickList.Add(item);
                });
            }

            // pickList is never null at this point. An empty list returns an error that names the
            // normalised code.
            if (pickList == null || pickList.Count <= 0)
            {
                return new APIResult() { State = false, Msg = string.Format("取餐号:{0} 不存在或者已经被领取！", takeFood) };
            }
            return TakeMeal(pickList, operId);
        }

        /// <summary>自定义取餐-不验证微店/// </summary>
        public APIResult PickMealNoVerify(string uuid, string billno, string orderNo, string takeFood, string operId)
        {
            // This uses the same preamble as NewSelfPickMeal but takes no pickup code. Every
            // record of the bill whose CheckFlag is false is taken.
            var todoList = _togoService.FilterSourceListTogo("4", "", "", true, 24);
            var varifyList = todoList.Where(o => o.ChBillno == billno).ToList();
            if (varifyList == null || varifyList.Count < 1)
                return new APIResult() { State = false, Msg = "未查询到单据,请刷新列表后再试!" };

            Logger.IsShowConnectError = false;
            bool isConnSuccess = CommonService.CheckConnection();
            Logger.IsShowConnectError = true;
            if (!isConnSuccess)
            {
                return new APIResult() { State = false, Msg = "扫码取餐操作必须联网处理!" };
            }
            // Records with CheckFlag set are left out. If all of them are set, the call fails
            // before TakeMeal runs.
            var pickList = varifyList.ToList().FindAll(x => !x.CheckFlag);
            if (pickList == null || pickList.Count < 1)
                return new APIResult() { State = false, Msg = "请选择需要自取的单据!" };

            return TakeMeal(pickList, operId);
        }

        /// <summary>取餐(更新外卖已取餐标记、更新订单已取餐标记、推送微店业务单更新API）/// </summary>
        /// <param name="takeMealList">待取餐的外送单列表</param>
        /// <param name="emp">发生取餐动作的操作员</param>
        /// <returns></returns>
        private APIResult TakeMeal(IList<UTogoModel> takeMealList, string emp)
        {
            // The connection is checked again here because both pick paths go through this method.
            Logger.IsShowConnectError = false;
            bool isConnSuccess = CommonService.CheckConnection();
            Logger.IsShowConnectError = true;
            if (!isConnSuccess)
            {
                return new APIResult() { State = false, Msg = "扫码取餐操作必须联网处理！" };
            }
            // sendBillno and _removePostTakeMealList gather the same orders: the list goes to
            // TakeMealNew, and the bill numbers later drive logging and printing.
            ArrayList sendBillno = new ArrayList();
            var _removePostTakeMealList = new List<UTogoModel>();
            string odCheckMsg = "";
            foreach (var item in takeMealList)
            {
                //添加订单
                var odList = _dishService.GetOrderDishByBillNo(item.ChBillno);
                // If any dish line has no Dish record, that order is skipped and a message is
                // appended. Any such message fails the whole call after the loop. By then, orders
                // earlier in the loop have already been passed to ReceiptOrderDishQu.
                var falseDish = odList.ToList().Find(x => x.Dish == null);
                if (falseDish != null)
                {
                    odCheckMsg += ("品项：" + falseDish.ChDishno + "在本地未找到相关记录，请检查是否分配下载范围！");
                    continue;
                }
                // An empty pay number is taken from the first dish line, when there is one.
                if (item != null && string.IsNullOrEmpty(item.ChPayno))
                {
                    if (odList != null && odList.Count > 0)
                    {
                        item.ChPayno = odList[0].ChPayno;
                    }
                }
                //添加订单
                var receiptFlag = _uTmpOrderdishQuService.ReceiptOrderDishQu(item.ChBillno, ClientConfig.Current.BranchNo, item.ChPayno);
                if (receiptFlag)
                {
                    sendBillno.Add(item.ChBillno);
                    _removePostTakeMealList.Add(item);
                }
            }
            if (!string.IsNullOrEmpty(odCheckMsg))
            {
                return new APIResult() { State = false, Msg = odCheckMsg };
            }
            bool result = false;
            // If no order was receipted, the call fails before TakeMealNew. Printing starts only
            // once TakeMealNew has succeeded.
            if (_removePostTakeMealList != null && _removePostTakeMealList.Count > 0)
            {
                result = _togoService.TakeMealNew(_removePostTakeMealList, emp);
            }
            else
            {
                return new APIResult() { State = false, Msg = "取餐订单验证失败!" };
            }

            if (!result)
            {
                return new APIResult() { State = false, Msg = "扫码取餐失败" };
            }
            // The printer is set up once for all orders. Its result gates only the PrintData
            // receipt; label printing runs whatever it returns.
            bool printerResult = GPosDevice.InitPrinter(false, false, true, "", "", "");

            foreach (var item in sendBillno)
            {
                // The takeout record is found again by bill number. If the bill number appears
                // twice, the first record is used.
                var togo = takeMealList.FirstOrDefault(x => x.ChBillno == (string)item);
                if (togo != null)
                {
                    CommonService.SaveSystemLog("系统前台日志", "扫码取餐", "外送单：" + togo.ChBillno,
                        "外送单", togo.ChBillno, emp, emp);

                    OrderMasterModel orderMaster = new OrderMasterModel
                    {
                        Billno = togo.ChBillno,
                        OperDate = DateTime.Now,
                        OperID = emp
                    };
                    // The default checkout has zero discounts and gifts, state "Y", flags "N", and
                    // this computer and POS. KB orders may replace it below.
                    CheckoutMasterModel checkout = new CheckoutMasterModel
                    {
                        OperID = emp,
                        DtOperdate = DateTime.Now,
                        Discount = 0,
                        Present = 0,
                        PayDiscount = 0,
                        State = "Y",
                        Computer = Computer.Instance.ComputerName,
                        PosNo = ClientConfig.Current.PosNo,
                        Gift = 0,                                       // 现金赠送
                        Giftflag = "N",
                        Upflag = "N",
                        DtDate = ClientConfig.Current.CurrentSettime  // 厨打和利润报表一致时间措施
                    };
                    IList<OrderDishModel> odList = _dishService.GetOrderDishByBillNo(togo.ChBillno);
                    // For KB orders, the checkout and order are replaced by records read from the
                    // order master service. A payment whose name contains "免单" sets WMDiscount.
                    // Any failure there is logged and the locally built objects stay in use.
                    bool isCloudOrder = false;
                    if (togo.ChOrigin.Trim().ToUpper().Equals("KB"))
                    {
                        try
                        {// KB订单的订单信息在云平台上，需要从云平台上拉取数据
                            // If the service returns no checkout, the locally built one is kept,
                            // but orderMaster is replaced with whatever the service returns.
                            checkout = _orderMasterService.GetAllCheckOutMaster(togo.ChBillno).FirstOrDefault() ?? checkout;
                            orderMaster = _orderMasterService.GetOrderMasterModelByBillNo(togo.ChBillno);
                            isCloudOrder = true;
                            if (checkout != null && checkout.Details != null)
                            {
                                foreach (var cd in checkout.Details)
                                {
                                    if (cd.PayName.Contains("免单"))
                                    {
                                        checkout.WMDiscount = cd.Payamount;
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.RecordString(string.Format("单号：{0} 云平台订单获取失败， 原因：{1}", togo.ChBillno, ex.ToString()));
                        }
                    }
                    // KB订单不且需要这段更新了
                    if (!isCloudOrder)
                    {
                        orderMaster.Tables.Add(new OrderTableModel
                        {
                            OperID = emp,
                            DtOperdate = DateTime.Now,
                            OrderDishes = odList
                        });
                    }
                    // 取餐不需要生成“结账记录”、“调单完成记录”
                    if (togo.PayFlag && togo.NumBlotout == 0)
                    {
                        checkout.Calcuate(orderMaster, null);
                    }
                    else
                    {
                        checkout.Calcuate(orderMaster, _cashSetting);
                    }

                    // A pickup number already on the checkout is kept. Otherwise togo.Getfoodno is
                    // used, or failing that "A" plus the bill number's last four characters, so
                    // bill "T0012345" gives "A2345". That fallback needs a bill number of at least
                    // four characters.
                    if (string.IsNullOrEmpty(checkout.GetFoodNo))
                    {
                        if (!string.IsNullOrEmpty(togo.Getfoodno))
                        {
                            checkout.GetFoodNo = togo.Getfoodno;
                        }
                        else
                        {
                            checkout.GetFoodNo = "A" + orderMaster.Billno.Substring(orderMaster.Billno.Length - 4, 4);
                        }
                    }
                    orderMaster.GetFoodNo = checkout.GetFoodNo;
                    // This check runs after the meal has been marked and returns at once. Orders
                    // later in sendBillno get no log or print, while earlier orders have already
                    // queued their print tasks.
                    if (odList == null || odList.Count < 1)
                    {
                        return new APIResult()
                        {
                            State = false,
                            Msg = "订单中菜品缺失,取餐失败"
                        };
                    }

                    // 每次打印单据如果不正常问题很大，有些商户通过厨打机来打印结账单， 故此添加是否打印打印两份
                    var setting = _parameterService.GetOrderdishesSetting(ClientConfig.Current.PosNo);

                    // As in KitchenPrintMethod, the task works on copies rebuilt from bytes taken
                    // here, one set for each order.
                    var orderData = SerializationHelper.SerializeObjectToBytes(orderMaster);
                    var checkOutData = SerializationHelper.SerializeObjectToBytes(checkout);
                    var togoData = SerializationHelper.SerializeObjectToBytes(togo);
                    Task.Factory.StartNew(() =>
                    {
                        var printOrderData = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(orderData);
                        var checkOut = SerializationHelper.DeserializeObjectFromBytes<CheckoutMasterModel>(checkOutData);
                        var togo1 = SerializationHelper.DeserializeObjectFromBytes<UTogoModel>(togoData);

                        //打印归属外卖平台订单号
                        printOrderData.ChBillnoOnLine = togo1.ChBillnoOnLine;

                        // Each copy prints a receipt when the printer set up correctly, then a
                        // label with business code "3".
                        for (int i = 0; i < setting.PrintNum; i++)
                        {
                            if (printerResult)
                            {
                                //付款前厨打机打印

                                if (diningTables != null)
                                {
                                    diningTables.ToList().ForEach(x =>
                                    {
                                        if (printOrderData.Tables[0].TableNo == x.Tableno)
                                        {
                                            printOrderData.Tables[0].TableName = x.Tablename;
                                        }
                                    });
                                }
                                // The caption is "#" plus DaySeq when DaySeq is present, then a
                                // space and ConvertSource of the origin. For example, DaySeq "7"
                                // gives "#7 " followed by the converted source.
                                string daySeq = (string.IsNullOrWhiteSpace(togo1.DaySeq) ? string.Empty : "#" + togo1.DaySeq)
                                               + " " + ConvertSource(togo1.ChOrigin == null ? string.Empty : togo1.ChOrigin);
                                GPosDevice.PrintData(printOrderData, checkOut, daySeq, (ProceedModel)null, togo1);
                            }

                            // 小票打印
                            //打印外带小票和厨打小票
                            GKitchenLabelPrinter.LabelPrint(printOrderData, "3", togo1);
                        }
                    });
                }
            }
            return new APIResult() { State = true };
        }

        /// <summary>验证取餐号是否有效</summary>
        /// <param name="TakeNo">The take no.</param>
        /// <param name="IsWsSelfPickOrder">返回：是否微生活取餐</param>
        /// <returns>current</returns>
        private APIResult CheckTakeNo(string TakeNo, ref bool IsWsSelfPickOrder)
        {
            // The result is returned in Data, and the caller replaces its code with it.
            string result = TakeNo;
            try
            {
                if (string.IsNullOrEmpty(result))
                {
                    return new APIResult() { State = false, Msg = "扫码出现异常，请重新扫码！" };
                }

                // A code longer than 10 characters goes to the member lookup. A shorter code is
                // prefixed with "B" only when it has no 'B' anywhere, so "123" becomes "B123" and
                // "12B3" stays as it is.
                if (result.Length > 10)//取餐号为微生活付款码
                {
                    // The ref flag is set before the lookup, so it stays true even when the lookup
                    // fails.
                    IsWsSelfPickOrder = true;
                    var memberResult = WsVildMember(result);
                    if (!memberResult.State)
                    {
                        result = string.Empty;
                        return memberResult;
                    }
                    result = memberResult.Data as string;
                }
                else
                {
                    IsWsSelfPickOrder = false;
                    if (result.IndexOf('B') < 0)
                    {
                        result = "B" + result;
                    }
                }

                // An empty or null member number from the lookup fails here with a general
                // message.
                if (string.IsNullOrEmpty(result))
                {
                    return new APIResult() { State = false, Msg = "取餐号验证失败" };
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged, and its message is appended to the returned failure
                // text.
                Logger.Error(ex, true);
                return new APIResult() { State = false, Msg = "取餐号验证失败" + ex.Message };
            }
            return new APIResult() { State = true, Data = result };
        }

        /// <summary> 根据微生活付款码反查出用户卡号（新接口）/// </summary>
        /// <param name="_memberNo">The _member no.</param>
        private APIResult WsVildMember(string _memberNo)
        {
            try
            {
                // If para/WSTestTel in Data\HidePara.ini under the startup path is non-empty, that
                // value is returned as the member number and no web lookup happens.
                var wsTestKH = IniFileHelper.GetLocalSysParam("para", "WSTestTel", "",
                    Application.StartupPath + @"\Data\HidePara.ini");
                if (!string.IsNullOrEmpty(wsTestKH))
                {
                    _memberNo = wsTestKH;
                    return new APIResult() { State = true, Data = _memberNo };
                }

                //根据取餐号反查用户卡号
                string result = GetWebInfo(_memberNo);
                if (result.ToLower() == "error")
                {
                    return new APIResult() { State = false, Msg = "扫码获取会员卡号失败，付款码无效或者过期，请在微会员上重新生成付款码进行扫码！" };
                }
                _memberNo = result;
            }
            catch (Exception ex)
            {
                // A failure in the ini read or the web lookup returns the exception message as
                // Msg, with State false.
                return new APIResult() { State = false, Msg = ex.Message };
            }
            return new APIResult() { State = true, Data = _memberNo };
        }

    }
}
