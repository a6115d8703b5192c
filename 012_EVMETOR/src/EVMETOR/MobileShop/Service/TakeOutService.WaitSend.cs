/*
 * Cancels, lists, sends and prints takeout orders that are waiting to be sent in the mobile shop,
 * returning each outcome as an APIResult with a state and a message. Each public method reloads a
 * list of orders from the services (the order-dish queue for online cancels, the togo list
 * otherwise), filters it by the given bill number, and runs checks that can stop with a failed
 * result before anything is changed. Sending and printing of IfWS orders go through
 * CheckBeforeSendOrPrint first; other orders are checked for an earlier send and handed to
 * SendWMOrder, which prints each sent order on a background task. The cancel methods choose a
 * route from IfWS, a memo prefix and the origin code of the first matching order.
 */
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Util;
using MobileShopApplictionContext = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core.Utils;
using EVMETOR.Hardware.Printer;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.MobileShop.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EVMETOR.MobileShop.Service
{
    public partial class TakeOutService : ITakeOutService, IBaseBusiness
    {
        /// <summary>
        /// 取消线上订单
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult CancelTakeOurOrder(string uuid, string billno, string orderNo, string operId)
        {
            // Saves the logger's connect-error flag and turns it off for the whole cancel; the
            // finally block puts the saved value back, so every return path and any exception
            // leave the flag as it was.
            bool showConnectError = Logger.IsShowConnectError;
            Logger.IsShowConnectError = false;
            try
            {
            /**
             * 获取取消状态为否的数据 
             * 判断所选者数据状态是否全部为取消状态
             */
            var objDetail = _uTmpOrderdishQuService.SourceFilterUTmpOrderdishQuList(ClientConfig.Current.BranchNo, false, "", "", true, false, -1);
            // Keeps the queue rows for this branch whose Billno equals billno exactly; the result
            // is a list, and every later step works on all of the matching rows.
            List<UTmpOrderdishQuModel> checkingOrderList = objDetail.Where(x => x.Billno.Equals(billno)).ToList();

            //未取消的线上订单
            List<UTmpOrderdishQuModel> notCancelOrder = checkingOrderList.Where(x => !x.CheckFlag).ToList();
            // Of the rows that are not cancelled yet (CheckFlag false), only those with State "0"
            // count as cancellable; if there are none, the method fails before any remote call is
            // made.
            List<UTmpOrderdishQuModel> dealingOrder = notCancelOrder.Where(x => "0".Equals(x.State)).ToList();

            if (dealingOrder == null || dealingOrder.Count < 1)
            {
                return new APIResult
                {
                    State = false,
                    Msg = "所选订单的状态全部都是取消状态！"
                };
            }

            //获得单号
            string billNoArray = string.Empty;
            // Joins the bill numbers with a trailing comma, e.g. rows A1 and A2 give "A1,A2,",
            // which each later call receives as "A1,A2" after Trim(','); the list is built from
            // all not-cancelled rows, not only the State "0" rows.
            notCancelOrder.ForEach(x =>
            {
                billNoArray = billNoArray + x.Billno + ",";
            });

            // Looks for cancelled orders among these bills in the local queue first; the
            // CommonService call below repeats the same check on the KB side, and either hit stops
            // the cancel.
            bool isExistsCancelOrder = _uTmpOrderdishQuService.IsExistsCancelOrder(ClientConfig.Current.BranchNo, billNoArray.Trim(','), true);
            if (isExistsCancelOrder)
            {
                return new APIResult
                {
                    State = false,
                    Msg = "所选订单中存在取消订单，请刷新后重新选择单据！"
                };
            }

            CommonService commonService = new CommonService();
            isExistsCancelOrder = commonService.IsExistsCancelKbOrder(billNoArray.Trim(','));
            if (isExistsCancelOrder)
            {
                return new APIResult
                {
                    State = false,
                    Msg = "所选订单中存在取消订单，请刷新后重新选择单据！"
                };
            }

            // Filled through the out argument of QueryApprovedOrder below.
            int approveOrderCount = 0;
            // The return value counts orders a platform has already taken, and the out argument
            // counts orders approved by another client; both the local and the KB queries add to
            // each count.
            int approvingOrderCount = _uTmpOrderdishQuService.QueryApprovedOrder(ClientConfig.Current.BranchNo, billNoArray.Trim(','), out approveOrderCount);

            //口碑已审核订单
            int approveKbOrderCount = 0;
            approvingOrderCount += commonService.QueryApprovedKbOrder(billNoArray.Trim(','), out approveKbOrderCount);
            approveOrderCount += approveKbOrderCount;

            // Approval by another client is tested before acceptance by a platform, so when both
            // counts are positive the caller sees the approval message.
            if (approveOrderCount > 0)
            {
                return new APIResult
                {
                    State = false,
                    Msg = "所选订单中存在已被其它客户端审核的单据，请刷新后重新选择单据！"
                };
            }
            if (approvingOrderCount > 0)
            {
                return new APIResult
                {
                    State = false,
                    Msg = "所选订单中存在已被线上平台接单的单据，其由后台线程处理中，请刷新后重新选择单据！"
                };
            }

            //过滤出“未取消的线上订单”和“状态为“新订单”的线上订单
            foreach (UTmpOrderdishQuModel model in dealingOrder)
            {
                // The first two characters of Billno choose the cancel route, so Billno needs at
                // least two characters or Substring throws; prefixes outside the five tested here
                // need no remote call.
                string soucePrefix = model.Billno.Substring(0, 2);
                if (soucePrefix.Equals("EL") || soucePrefix.Equals("BD") || soucePrefix.Equals("MT") || soucePrefix.Equals("KB"))
                {
                    // Starting with ErrorCode "Sucess" lets KB-prefixed orders skip the remote
                    // call and pass the success test below without one.
                    WMResultDataModel resultModel = new WMResultDataModel() { ErrorCode = "Sucess" };
                    if (!soucePrefix.Equals("KB"))
                    {
                        // For EL, BD and MT prefixes, NORVANIXHelper.TakeOutOper is asked to run
                        // "CancelOrder" on the full order number for this branch and prefix.
                        resultModel = NORVANIXHelper.TakeOutOper(model.FullOrderno, ClientConfig.Current.BranchNo, soucePrefix, "CancelOrder", string.Empty);
                    }
                    if (resultModel == null)
                    {
                        return new APIResult { State = false, Msg = "新订单：" + model.Billno + "取消失败！" };
                    }
                    // "Sucess" and "AlreadyCancelOrder" both count as cancelled and move on to the
                    // next order; any other code ends the loop with a failure, carrying the remote
                    // ErrorMessage when there is one. Orders earlier in the loop have already been
                    // cancelled remotely by then.
                    if (resultModel.ErrorCode != null && (resultModel.ErrorCode.Equals("Sucess") || resultModel.ErrorCode.Equals("AlreadyCancelOrder")))
                    {
                        continue;
                    }
                    if (string.IsNullOrEmpty(resultModel.ErrorMessage))
                    {
                        return new APIResult { State = false, Msg = "新订单：" + model.Billno + "取消失败！" };
                    }
                    return new APIResult { State = false, Msg = string.Format("新订单：{0}取消失败，原因：{1}！", model.Billno, resultModel.ErrorMessage) };
                }
                else if (soucePrefix.Equals("WS"))
                {
                    // For WS-prefixed orders, WSOrderOper is called only when the order is paid,
                    // Paymode is "2" and the amount is above zero; other WS orders go on to the
                    // local cancel with no remote call.
                    if (model.IfPay && model.Paymode == "2" && model.NumAmount > 0)
                    {
                        WSResultDataModel wsResult = NORVANIXHelper.WSOrderOper(model.FullOrderno);
                        if (wsResult == null)
                        {
                            return new APIResult { State = false, Msg = "外送微订单微信付款失败！" };
                        }
                        // A remote state of "1" or "5" is accepted; any other state stops the
                        // cancel.
                        if (!wsResult.state.Equals("1") && !wsResult.state.Equals("5"))
                        {
                            if (string.IsNullOrEmpty(wsResult.message))
                            {
                                return new APIResult { State = false, Msg = "外送微订单微信付款失败！" };
                            }
                            // The format puts the message at index 0 and the state at index 1,
                            // e.g. message "x" with state "3" shows state 3 and then reason x.
                            return new APIResult { State = false, Msg = string.Format("微订单微信退款失败！状态：{1}，原因：{0}！", wsResult.message, wsResult.state) };
                        }
                    }
                }
            }


            string msg = string.Empty;
            bool rslt = false;
            // The local cancel runs only after every remote step has passed, and covers all
            // not-cancelled rows; on success one system log entry is written for each order.
            rslt = _uTmpOrderdishQuService.CancleOrderDishQu(notCancelOrder, ClientConfig.Current.BranchNo, operId, ref msg);
            if (rslt)
            {
                foreach (UTmpOrderdishQuModel item in notCancelOrder)
                {
                    CommonService.SaveSystemLog("系统前台日志", "取消", "外送微订单：" + item.Billno, "外送微订单", item.Billno, operId, operId);
                }
            }
            else
            {
                return new APIResult { State = false, Msg = "订单取消失败" + msg };
            }
            string msg1 = string.Empty;
            bool rsltOline = false;
            // Next the same rows are cancelled on the KB side; on success the local cancel is
            // called again and a second log entry per order is written under the KB order label.
            rsltOline = commonService.CancleKbOrderDishQu(notCancelOrder);
            if (rsltOline)
            {
                _uTmpOrderdishQuService.CancleOrderDishQu(notCancelOrder, ClientConfig.Current.BranchNo, operId, ref msg1);
                foreach (UTmpOrderdishQuModel item in notCancelOrder)
                {
                    CommonService.SaveSystemLog("系统前台日志", "取消", "口碑订单：" + item.Billno, "口碑订单", item.Billno, operId, operId);
                }
            }
            else
            {
                return new APIResult { State = false, Msg = "订单取消失败" + msg };
            }
            // Success is reported only when both the local cancel and the KB cancel have returned
            // true.
            return new APIResult { State = true, Msg = "操作成功" };
            }
            finally
            {
                Logger.IsShowConnectError = showConnectError;
            }
        }

        /// <summary>
        /// post 
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public APIResult GetWaitSendOrderData(string uuid)
        {
            // Loads the togo list with arguments "1", "", "", true and 24; OutsideToSend,
            // WaitSendCancelOrder and WaitSendPrint load their list with the same arguments, while
            // ZqCancelOrder passes "4".
            IList<UTogoModel> toGoList = _togoService.FilterSourceListTogo("1", "", "", true, 24);
            List<object> resultList = new List<object>();
            if (toGoList != null)
            {
                toGoList.ToList().ForEach(x =>
                {
                    // Maps each togo row to an anonymous object: CheckState turns ConfirmFlag into
                    // the approved or unapproved label, AppointmentTime is taken from VchMemo,
                    // PlaceOrder from VchSendtype, and the amount is sent as a string.
                    resultList.Add(new
                    {
                        OrderNo = x.ChBillno,
                        Name = x.VchMemberName,
                        State = x.ChState,
                        CheckState = x.ConfirmFlag ? "已审核" : "未审核",
                        OrderTime = x.DateCreate,
                        AppointmentTime = x.VchMemo,
                        PlaceOrder = x.VchSendtype,
                        TotalAmount = x.NumAmount.ToString()
                    });
                });
            }
            // A null list from the service still yields a success with an empty Data list.
            return new APIResult() { State = true, Data = resultList };
        }

        /// <summary>
        /// 外送
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult OutsideToSend(string uuid, string billno, string orderNo, string operId)
        {
            IList<UTogoModel> objDetail = _togoService.FilterSourceListTogo("1", "", "", true, 24);
            // Matches ChBillno exactly, with no trimming, and splits the matches into IfWS and
            // non-IfWS rows.
            List<UTogoModel> checkingOrderList = objDetail.Where(x => x.ChBillno.Equals(billno)).ToList();
            List<UTogoModel> normalOrderList = checkingOrderList.Where(x => !x.IfWS).ToList();
            List<UTogoModel> wsOrderList = checkingOrderList.Where(x => x.IfWS).ToList();

            #region 发送或者打印微订单

            // When any IfWS row matches, only the IfWS rows are handled and normalOrderList is not
            // sent; the else branch runs only when no IfWS row matches. The #endregion directive
            // between the if block and its else does not change this pairing.
            if (wsOrderList.Count > 0)
            {
                string erroMsg = "";
                if (CheckBeforeSendOrPrint(wsOrderList, out erroMsg))
                {
                    string deliverMsg = "";
                    // The empty success branch falls through to the final success result.
                    if (SendWSOrder(wsOrderList, operId, out deliverMsg))
                    {

                    }
                    else
                    {
                        return new APIResult { State = false, Msg = deliverMsg };
                    }
                }
                else
                {
                    return new APIResult { State = false, Msg = erroMsg };
                }
            }
            #endregion
            else
            {
                // Same comma-joined bill list as elsewhere; it is empty when no row matched.
                string batchNoArray = string.Empty;
                normalOrderList.ForEach(x =>
                {
                    batchNoArray = batchNoArray + x.ChBillno + ",";
                });

                // Refuses to send if any of these bills has already been sent, which matches the
                // refresh-and-reselect message.
                bool isExistSendedOder = _togoService.IsExistSendedOder(batchNoArray.Trim(','));
                if (isExistSendedOder)
                {
                    return new APIResult
                    {
                        State = false,
                        Msg = "所选订单中存在已送出单据，请刷新后重新选择单据！"
                    };
                }
                // SendWMOrder returns false when the togo send fails or when an order has no
                // dishes.
                if (!SendWMOrder(normalOrderList, operId))
                {
                    return new APIResult
                    {
                        State = false,
                        Msg = "外送失败"
                    };
                }
            }

            return new APIResult { State = true, Msg = "操作成功" };
        }

        /// <summary>
        /// 等待发送->取消
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult WaitSendCancelOrder(string uuid, string billno, string orderNo, string operId)
        {
            IList<UTogoModel> objDetail = _togoService.FilterSourceListTogo("1", "", "", true, 24);

            // Both sides are trimmed before the comparison, so bill numbers with padding still
            // match; billno must not be null.
            List<UTogoModel> checkingOrderList = objDetail.Where(o => o.ChBillno.Trim() == billno.Trim()).ToList();
            var detailList = checkingOrderList;
            // The bill number must be in the wait-send list; with no match, a failed result is
            // returned.
            if (detailList.Count == 0)
            {
                return new APIResult { State = false, Msg = "所选订单不存在，请刷新后重新选择单据！" };
            }
            // Only the first match chooses the route, but the whole matching list is passed to the
            // WS and WM cancel calls.
            var detailModel = detailList[0];

            if (detailModel.IfWS)
            {
                // Route order for IfWS orders: a memo starting with "WCT3" goes to
                // ReturnOrderForAlreadyPayed; otherwise origin "KZ" goes to ReturnOrder; otherwise
                // CheckBeforeCancel must pass before CancelWSOrder. Non-IfWS orders go straight to
                // CancelWMOrder.
                if (!string.IsNullOrWhiteSpace(detailModel.VchMemo) && detailModel.VchMemo.StartsWith("WCT3"))
                {
                    //预约通知待派送
                    var result = ReturnOrderForAlreadyPayed(detailList, operId);
                    return result;
                }
                else if (detailModel.ChOrigin == "KZ")
                {
                    // Builds a queue model from the togo row: Billno and Billnoold both take
                    // ChBillno, and Operid is the order's own operator, while operId goes in
                    // separately as the acting operator.
                    var model = new UTmpOrderdishQuModel();
                    model.Billno = detailModel.ChBillno;
                    model.Payno = detailModel.ChPayno;
                    model.Operid = detailModel.VchOperID;
                    model.Billnoold = detailModel.ChBillno;
                    var result = ReturnOrder(model, operId);
                    return result;
                }
                var resultPrint = CheckBeforeCancel(detailModel);
                if (!resultPrint.State)
                {
                    return resultPrint;
                }
                return CancelWSOrder(detailList, operId);
            }
            else
            {
                return CancelWMOrder(detailList, operId);
            }
        }

        /// <summary>
        /// 等待发送->打印
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult WaitSendPrint(string uuid, string billno, string orderNo, string operId)
        {
            /**
             * 打印 
             * 遍历定单全部菜品进行打印
             */
            try
            {
                // Collects the print lines of all matched orders; they are returned as Data for
                // the caller to print.
                ArrayList printStrList = new ArrayList();
                IList<UTogoModel> objDetail = _togoService.FilterSourceListTogo("1", "", "", true, 24);
                List<UTogoModel> checkingOrderList = objDetail.Where(x => x.ChBillno.Equals(billno)).ToList();
                var printOrderList = checkingOrderList;
                string erroMsg = "";
                // Printing runs the same online, already-sent and user-cancel checks as sending,
                // including the step that cancels user-cancelled orders in the togo service.
                if (!CheckBeforeSendOrPrint(printOrderList, out erroMsg))
                {
                    return new APIResult { State = false, Msg = erroMsg };
                }

                foreach (UTogoModel togoModel in printOrderList)
                {
                    // An order with no dishes stops the whole print with a failure, even if
                    // earlier orders have already added lines.
                    IList<OrderDishModel> dishList = _dishService.GetOrderDishByBillNo(togoModel.ChBillno);
                    if (dishList == null || dishList.Count < 1)
                    {
                        return new APIResult { State = false, Msg = "未能找到订单品相打印失败" };
                    }

                    // The operation date is taken from the first dish, which the check above
                    // guarantees exists.
                    OrderMasterModel orderModel = new OrderMasterModel()
                    {
                        Billno = togoModel.ChBillno,
                        OperDate = dishList[0].DtOperdate,
                        OperID = operId
                    };


                    CheckoutMasterModel checkModel = new CheckoutMasterModel
                    {
                        OperID = operId,
                        DtOperdate = DateTime.Now,
                        Discount = 0.0M,
                        Present = 0.0M,
                        PayDiscount = 0.0M,
                        State = "Y",
                        Computer = Core.Utils.Computer.Instance.ComputerName, //客户端工作站
                        PosNo = ClientConfig.Current.PosNo,
                        Gift = 0.0M,
                        Giftflag = "N",
                        Upflag = "N",
                        DtDate = ClientConfig.Current.CurrentSettime
                    };

                    orderModel.ChBillnoOnLine = togoModel.ChBillnoOnLine;
                    orderModel.DiscountMemo = togoModel.DiscountMemo;
                    orderModel.Tables.Add(new OrderTableModel { OperID = operId, DtOperdate = dishList[0].DtOperdate, OrderDishes = dishList });
                    // Paid orders carry their pay number and are calculated with a null cash
                    // setting; unpaid orders are calculated with _cashSetting.
                    if (togoModel.PayFlag)
                    {
                        checkModel.Payno = togoModel.ChPayno;
                        checkModel.Calcuate(orderModel, null);
                    }
                    else
                    {
                        checkModel.Calcuate(orderModel, _cashSetting);
                    }
                    if (togoModel.ChOrigin != null)
                    {
                        // For origins MT, BD and EL, a non-zero NumDiscount is subtracted from Due
                        // as a positive amount; e.g. Due 50 with NumDiscount -8 gives WMDiscount 8
                        // and Due 42.
                        if (togoModel.ChOrigin.Equals("MT") || togoModel.ChOrigin.Equals("BD") || togoModel.ChOrigin.Equals("EL"))
                        {
                            if (togoModel.NumDiscount != 0)
                            {
                                checkModel.WMDiscount = Math.Abs(togoModel.NumDiscount);
                                checkModel.Due = checkModel.Due - checkModel.WMDiscount;
                            }
                        }
                    }
                    _parameterService.GetOrderdishesSetting(ClientConfig.Current.PosNo);
                    // The printer is initialised once per order; if that fails, the method returns
                    // a failed result with no message.
                    Func<bool> initPrinter = () =>
                    {
                        return GPosDevice.InitPrinter(false, false, true, "", "", "");
                    };

                    if (initPrinter())
                    {
                        // Builds the ticket header from "#" and DaySeq when DaySeq is set, then a
                        // space and ConvertSource of the origin; e.g. DaySeq "12" gives "#12 "
                        // followed by the converted origin, and with no DaySeq the header starts
                        // with the space.
                        string daySeq = (string.IsNullOrWhiteSpace(togoModel.DaySeq) ? string.Empty : ("#" + togoModel.DaySeq)) + " " + ConvertSource(togoModel.ChOrigin == null ? string.Empty : togoModel.ChOrigin);
                        // With IsOfflineCheckPrint off, the device's print lines are copied field
                        // by field into PopPrintStrSingle_YMDW items and returned; with it on, the
                        // order is printed on the device directly and adds nothing to Data.
                        if (!MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflineCheckPrint)
                        {
                            var printRslt = GPosDevice.MobileShopPrintData(orderModel, checkModel, daySeq, "", null, togoModel);
                            if (printRslt != null)
                            {
                                printRslt.ForEach(printString =>
                                {
                                    printStrList.Add(new PopPrintStrSingle_YMDW() { Text = printString.Text, Wait = printString.Wait, IsBelowCut = printString.IsBelowCut, IsCut = printString.IsCut, IsPrintBarcode = printString.IsPrintBarcode, IsUserBmp = printString.IsUserBmp, Left = printString.Left, Pos = printString.Pos, PourOut = printString.PourOut, Size = printString.Size, Width = printString.Width, Row = printString.Row, PrintCount = printString.PrintCount, IsAlwaysPrint = printString.IsAlwaysPrint, Bmp = printString.Bmp, BarcodeContent = printString.BarcodeContent, DeminLine = printString.DeminLine, DeminRight = printString.DeminRight, BarcodeType = printString.BarcodeType, BarcodeWidth = printString.BarcodeWidth, BarcodeHeight = printString.BarcodeHeight });
                                });
                            }
                        }
                        else
                        {
                            //离线结账补打
                            GPosDevice.PrintData(orderModel, checkModel,daySeq, null, togoModel);
                        }
                    }
                    else
                    {
                        return new APIResult { State = false };
                    }
                }
                return new APIResult { State = true, Data = printStrList };
            }
            catch (Exception ex)
            {
                // Any exception becomes a failed result that carries the exception message.
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 外送订单取消
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="orderNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult ZqCancelOrder(string uuid, string billno, string orderNo, string operId)
        {

            // Follows the same routing as WaitSendCancelOrder, but over the list loaded with "4";
            // detailList[0] is read without a count check, so a bill number with no match throws
            // here.
            IList<UTogoModel> objDetail = _togoService.FilterSourceListTogo("4", "", "", true, 24);

            List<UTogoModel> checkingOrderList = objDetail.Where(o => o.ChBillno.Trim() == billno.Trim()).ToList();
            var detailList = checkingOrderList;
            var detailModel = detailList[0];

            if (detailModel.IfWS)
            {
                if (!string.IsNullOrWhiteSpace(detailModel.VchMemo) && detailModel.VchMemo.StartsWith("WCT3"))
                {
                    //预约通知待派送
                    var result = ReturnOrderForAlreadyPayed(detailList, operId);
                    return result;
                }
                else if (detailModel.ChOrigin == "KZ")
                {
                    var model = new UTmpOrderdishQuModel();
                    model.Billno = detailModel.ChBillno;
                    model.Payno = detailModel.ChPayno;
                    model.Operid = detailModel.VchOperID;
                    model.Billnoold = detailModel.ChBillno;
                    var result = ReturnOrder(model, operId);
                    return result;
                }
                var resultPrint = CheckBeforeCancel(detailModel);
                if (!resultPrint.State)
                {
                    return resultPrint;
                }
                return CancelWSOrder(detailList, operId);
            }
            else
            {
                return CancelWMOrder(detailList, operId);
            }
        }

        /// <summary>
        /// 送出前检查条件
        /// </summary>
        /// <param name="sendWSList"></param>
        /// <param name="erroMsg"></param>
        /// <returns></returns>
        private bool CheckBeforeSendOrPrint(List<UTogoModel> sendWSList, out string erroMsg)
        {
            // Fails at once when the client is offline, before any query is made.
            if (!ClientConfig.Current.IsOnLine)
            {
                erroMsg = "微订单操作必须联网处理！";
                return false;
            }
            string batchNoArray = string.Empty;
            sendWSList.ForEach(x =>
            {
                batchNoArray = batchNoArray + x.ChBillno + ",";
            });

            // Any already-sent bill among the selected ones stops the send or print.
            bool isExistSendedOder = _togoService.IsExistSendedOder(batchNoArray.Trim(','));
            if (isExistSendedOder)
            {
                erroMsg = "所选订单中存在已送出单据，请刷新后重新选择单据！";
                return false;
            }
            // Checks the local queue for cancelled orders, passing false as the last flag where
            // CancelTakeOurOrder passes true.
            bool isExistsCancelOrder = _uTmpOrderdishQuService.IsExistsCancelOrder(ClientConfig.Current.BranchNo, batchNoArray.Trim(','), false);
            if (isExistsCancelOrder)
            {
                // Quotes and joins the user-cancelled bill numbers, e.g. "'A1','A2',", then
                // cancels in the togo service each selected row whose ChBillno occurs in that text
                // before failing.
                var cancelOrderDetail = _uTmpOrderdishQuService.GetUserCancelOrders(ClientConfig.Current.BranchNo, batchNoArray.Trim(','));
                string cancelBillNos = string.Empty;
                if (cancelOrderDetail != null)
                {
                    cancelOrderDetail.ToList().ForEach(x =>
                    {
                        cancelBillNos += "'" + x.Billno + "',";
                    });
                }
                var filterWSList = sendWSList.Where(x => cancelBillNos.TrimEnd(',').Contains(x.ChBillno)).ToList();
                _togoService.Cancel(filterWSList);
                erroMsg = "所选订单中存在用户取消订单，请刷新后重新选择单据！";
                return false;
            }
            erroMsg = "";
            return true;
        }

        /// <summary>
        /// 送出统租通订单
        /// </summary>
        /// <param name="sendList"></param>
        /// <param name="emp"></param>
        /// <returns></returns>
        private bool SendWMOrder(IList<UTogoModel> sendList, string emp)
        {
            // This bill list is used only in the log lines.
            string batchNoArray = string.Empty;

            var result = sendList.ToList();
            result.ForEach(x =>
            {
                batchNoArray = batchNoArray + x.ChBillno + ",";
            });

            // The out value of Send is discarded; on success the bills are logged and each order
            // is printed.
            if (_togoService.Send(sendList, emp, out _))
            {
                Logger.Info(string.Format("【5】门店外卖手动送出：外送成功！[Pos机号：{0}, 单号：{1}]", ClientConfig.Current.PosNo, batchNoArray.Trim(',')));
                //打印结果
                var printerResult = GPosDevice.InitPrinter(false, false, true, "", "", "");

                // The printer is initialised once before the loop, and its result decides whether
                // each background print runs.
                foreach (var model in sendList)
                {
                    CommonService.SaveSystemLog("系统前台日志", "外送", "外送单：" + model.ChBillno, "外送单", model.ChBillno, emp, emp);

                    OrderMasterModel orderModel = new OrderMasterModel()
                    {
                        Billno = model.ChBillno,
                        OperDate = DateTime.Now,
                        OperID = emp
                    };


                    CheckoutMasterModel checkModel = new CheckoutMasterModel
                    {
                        OperID = emp,
                        DtOperdate = DateTime.Now,
                        Discount = 0.0M,
                        Present = 0.0M,
                        PayDiscount = 0.0M,
                        State = "Y",
                        Computer = Core.Utils.Computer.Instance.ComputerName, //客户端工作站
                        PosNo = ClientConfig.Current.PosNo,
                        Gift = 0.0M,
                        Giftflag = "N",
                        Upflag = "N",
                        DtDate = ClientConfig.Current.CurrentSettime
                    };

                    // Calcuate runs before the dish check; returning false here stops the loop
                    // after the send has already succeeded, so OutsideToSend reports a failure
                    // even though the orders were sent.
                    IList<OrderDishModel> dishList = _dishService.GetOrderDishByBillNo(model.ChBillno);
                    orderModel.Tables.Add(new OrderTableModel { OperID = emp, DtOperdate = DateTime.Now, OrderDishes = dishList });
                    checkModel.Calcuate(orderModel, _cashSetting);
                    if (dishList == null || dishList.Count < 1)
                    {
                        return false;
                    }

                    //打印外送单据
                    var setting = _parameterService.GetOrderdishesSetting(ClientConfig.Current.PosNo);
                    bool checkDaDaOrCDDeliver = false;   //检测是否达达或传奇配送
                    if (model.IsDaDaSend == "1" || model.IsCanDaoSend == "1")
                    {
                        checkDaDaOrCDDeliver = true;
                    }

                    var orderData = Core.Utils.SerializationHelper.SerializeObjectToBytes(orderModel);
                    var checkOutData = Core.Utils.SerializationHelper.SerializeObjectToBytes(checkModel);
                    var togoData = Core.Utils.SerializationHelper.SerializeObjectToBytes(model);

                    // Printing runs on a background task, so this method returns without waiting;
                    // it prints only if the printer initialised and lines were produced, and
                    // failures written to faild are not reported back.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        MyPosService myPosService = new MyPosService();
                        string faild = string.Empty;
                        var rtnStr = GPosDevice.MobileShopPrintData(orderModel, checkModel, "", "");
                        if (printerResult && rtnStr != null && rtnStr.Count != 0) myPosService.TakeOutPrint(rtnStr, model, setting, out faild, false);
                    });
                }
            }
            else
            {
                // A failed send is logged with the POS number and the bill list, and returns false
                // without printing.
                Logger.Info(string.Format("【6】门店外卖手动送出：外送失败！[Pos机号：{0}, 单号：{1}]", ClientConfig.Current.PosNo, batchNoArray.Trim(',')));
                return false;
            }
            return true;
        }
    }
}
