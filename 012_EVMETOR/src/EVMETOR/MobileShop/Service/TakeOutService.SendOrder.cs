/*
 * Sends selected take-out orders and prints them, and checks a paid take-out order before
 * refunding it. SendWSOrder works in two passes: first it checks the connection, skips orders with
 * unknown dishes and sends the rest, keeping the sent bill numbers. Then, for each sent order, it
 * writes a system log entry, sends a WCT message, builds the order and checkout models, and queues
 * receipt and kitchen-label printing on a background task. ReturnOrderForAlreadyPayed checks only
 * the first selected order: connection and origin, pending return requests, and full or partial
 * refunds, in that order, before calling Refund. Both methods use the shared _orderMasterService
 * field, and SendWSOrder replaces it while printing a paid order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NetworkMiddleware = JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;


namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// 外卖服务
    /// </summary>
    public partial class TakeOutService : ITakeOutService
    {
        /// <summary>
        /// 外卖单手动送出并异步打印
        /// </summary>
        private bool SendWSOrder(IList<UTogoModel> sendList, string emp, out string errorMsg)
        {
            //检测联网时不提示连接错误
            Logger.IsShowConnectError = false;
            // The error display is turned off only for the check, so a failed check shows no
            // connection error, and it is turned back on before the result is used.
            var online = CommonService.CheckConnection();
            Logger.IsShowConnectError = true;
            if (!online)
            {
                errorMsg = "新订单操作必须联网处理！";
                return false;
            }

            // n counts the orders sent, s joins their bill numbers for the log, and arrayList
            // keeps them in send order for the printing pass.
            var n = 0;
            var s = "";
            var arrayList = new ArrayList();
            errorMsg = "";
            foreach (var togoModel in sendList)
            {
                var list = _dishService.GetOrderDishByBillNo(togoModel.ChBillno);
                // An order is skipped if any of its dishes has no local dish record. Its message
                // is collected, and after the loop any such message makes the whole call return
                // false when no order was sent.
                var model = list.ToList().Find(x => x.Dish == null);
                if (model != null)
                {
                    // Messages from several orders are joined together, and each order reports
                    // only the first dish that Find returns with no record.
                    errorMsg = errorMsg + "品项：" + model.ChDishno + "在本地未找到相关记录，请检查是否分配下载范围！";
                    continue;
                }

                // Because of the short-circuit, SendWS runs only when the dish receipt succeeds.
                // An order that fails here adds no message, so if every order fails this way
                // errorMsg stays empty and the method returns "外送失败" below.
                var flag = _uTmpOrderdishQuService.ReceiptOrderDishQu(togoModel.ChBillno, ClientConfig.Current.BranchNo, string.Empty);
                if (flag && _togoService.SendWS(togoModel, emp, out _))
                {
                    s = s + togoModel.ChBillno + ",";
                    arrayList.Add(togoModel.ChBillno);
                    n++;
                }
            }
            // This stops before any logging or printing when an order was skipped for missing
            // dishes and no order was sent.
            if ((!string.IsNullOrEmpty(errorMsg) || errorMsg != "") && n == 0)
            {
                // errorMsg is returned as the joined missing-dish messages.
                return false;
            }
            if (n > 0)
            {
                // When at least one order was sent, any missing-dish messages are cleared. For
                // example, with three orders where one lacks a dish record and two are sent, n is
                // 2, the log lists "B1,B2" and errorMsg is empty.
                Logger.Info($"【7】外卖手动送出：外送成功！[Pos机号：{ClientConfig.Current.PosNo}, 单号：{s.Trim(',')}]");
                errorMsg = "";
            }
            else
            {
                Logger.Info($"【8】外卖手动送出：外送失败！[Pos机号：{ClientConfig.Current.PosNo}, 单号：{s.Trim(',')}]");
                errorMsg = "外送失败";
                return false;
            }

            //多线程执行打印
            var printerResult = GPosDevice.InitPrinter(false, false, true, "", "", "");

            // The printer was set up once before this loop. Its result is read inside every print
            // task, so a failed setup only logs a failure for each copy and does not stop the
            // kitchen labels.
            foreach (String s1 in arrayList)
            {
                var model = sendList.ToList().Find(x => x.ChBillno == s1);
                //发送成功接收WCT
                //写入操作日志
                if (model != null)
                {
                    CommonService.SaveSystemLog("系统前台日志", "外送", "外送单：" + model.ChBillno, "外送单",
                    model.ChBillno, emp, emp);

                    // The checkout built from the take-out amounts is used only for unpaid orders.
                    // For paid orders it is replaced by the stored checkout found by ChPayno.
                    var printOrderData = new OrderMasterModel { Billno = model.ChBillno, OperDate = DateTime.Now, OperID = emp };
                    var checkOut = new CheckoutMasterModel
                    {
                        OperID = emp,
                        DtOperdate = DateTime.Now,
                        Discount = model.NumDiscount,
                        Present = model.NumPresent,
                        PayDiscount = model.NumBlotout,// 折让金额
                        State = "Y",
                        Computer = Computer.Instance.ComputerName,
                        PosNo = ClientConfig.Current.PosNo,
                        Gift = 0,// 抹零
                        Giftflag = "N",// 摸零方式 加还是减
                        Upflag = "N",// 尚未上传
                        DtDate = ClientConfig.Current.CurrentSettime,
                        Cost = model.NumCost// 金额
                    };

                    var orderDishs = _dishService.GetOrderDishByBillNo(model.ChBillno);
                    printOrderData.Tables.Add(new OrderTableModel()
                    {
                        OperID = emp,
                        DtOperdate = DateTime.Now,
                        OrderDishes = orderDishs
                    });

                    _uTmpOrderdishQuService.SendWCTTogoMessage(model, orderDishs, ClientConfig.Current.BranchNo, emp);

                    if (model.PayFlag)
                    {
                        // A new proxy is created here and stored in the shared field, so later
                        // calls, including refund checks, use this instance.
                        _orderMasterService = ServiceProxy.Create<IOrderMasterService>();
                        checkOut = _orderMasterService.GetCheckOutMaster(model.ChPayno);
                        checkOut.Calcuate(printOrderData, null);

                        //手机的继续支付，要把付款模式的卡余额写到付款信息中
                        if (!string.IsNullOrEmpty(model.ChOrigin) && model.ChOrigin.Equals("WS", StringComparison.CurrentCultureIgnoreCase))
                        {
                            checkOut.Details.ToList().ForEach(x =>
                            {
                                // For detail lines whose PayModeNo is "02", the card balance is
                                // the member amount plus the line's real amount. For example,
                                // Num_Amount 50 and RealAmount 20 give CardRemain 70. The points
                                // are the member's points minus TotalPoint.
                                if (x.PayModeNo.Equals("02"))
                                {
                                    x.CardRemain = checkOut.VipMember.Num_Amount + x.RealAmount;
                                    //做外卖需要返回支付后卡的积分
                                    x.CardPoint = checkOut.VipMember.Point - checkOut.TotalPoint;
                                }
                            });
                        }

                    }
                    else
                    {
                        //小票打印的样式需要
                        checkOut.Calcuate(printOrderData, _cashSetting);
                    }

                    // The pickup number is chosen in this order: the value already on the
                    // checkout, then the order's Getfoodno, then "A" plus the last four characters
                    // of the bill number. For example, bill "WS000123" gives "A0123", and a bill
                    // number shorter than four characters makes Substring throw.
                    if (string.IsNullOrEmpty(checkOut.GetFoodNo))
                    {
                        if (!string.IsNullOrEmpty(model.Getfoodno))
                        {
                            checkOut.GetFoodNo = model.Getfoodno;
                        }
                        else
                        {
                            checkOut.GetFoodNo = "A" + printOrderData.Billno.Substring(printOrderData.Billno.Length - 4, 4);
                        }
                    }

                    //把取餐单嵌到收银主表里面
                    printOrderData.GetFoodNo = checkOut.GetFoodNo;

                    //单据来源为美团/饿了么/百度外卖时小票显示实付金额
                    if (model.ChOrigin != null)
                        if ((model.ChOrigin.Equals("MT") || model.ChOrigin.Equals("BD") || model.ChOrigin.Equals("EL")))
                        {
                            // Unlike the origin checks elsewhere, this comparison is
                            // case-sensitive. For example, Cost 100 and NumDiscount -15 give
                            // WMDiscount 15 and Due 85, and a zero discount leaves Due unchanged.
                            if (model.NumDiscount != 0)
                            {
                                checkOut.WMDiscount = Math.Abs(model.NumDiscount); //优惠
                                checkOut.Due = checkOut.Cost - checkOut.WMDiscount; //实付金额
                            }
                        }
                    // An order with no dishes is not printed, and the loop goes on to the next
                    // order. Orders already queued for printing earlier in the loop still print.
                    if (orderDishs == null || orderDishs.Count < 1)
                    {
                        // The system log entry and WCT message for this order were already written
                        // before this check, so only printing is skipped.
                        errorMsg = "外送失败";
                        continue;
                    }

                    //外卖单异步打印
                    //发送成功打印外卖单
                    var setting = _parameterService.GetOrderdishesSetting(ClientConfig.Current.PosNo);
                    // Each task deserializes these bytes into its own objects, so the changes it
                    // makes (online bill number, discount memo, table name, invoice) do not touch
                    // the models used on the calling thread.
                    var orderData = SerializationHelper.SerializeObjectToBytes(printOrderData);
                    var checkOutData = SerializationHelper.SerializeObjectToBytes(checkOut);
                    var togoData = SerializationHelper.SerializeObjectToBytes(model);

                    //外卖的订单打印

                    Task.Factory.StartNew(() =>
                    {
                        var _printOrderData = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(orderData);
                        var _checkout = SerializationHelper.DeserializeObjectFromBytes<CheckoutMasterModel>(checkOutData);
                        var _model = SerializationHelper.DeserializeObjectFromBytes<UTogoModel>(togoData);

                        _printOrderData.ChBillnoOnLine = _model.ChBillnoOnLine;
                        _printOrderData.DiscountMemo = _model.DiscountMemo;

                        // PrintNum sets how many copies print. Receipts print only when setup
                        // succeeded and TogoSendPrint is on, but a kitchen label prints on every
                        // pass, so PrintNum 2 gives two labels. PrintNum 0 prints nothing.
                        for (int i = 0; i < setting.PrintNum; i++)
                        {

                            if (printerResult)
                            {
                                if (setting.TogoSendPrint)
                                {
                                    // The cashier setting and the online state are read again for
                                    // each copy, so the invoice is fetched once per copy.
                                    var cashierSetting = CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
                                    if (cashierSetting.IsPrintTakeAwayInvoice && ClientConfig.Current.ChecekOnline())
                                    {
                                        _printOrderData.TakeAwayInvoice = _uTmpOrderdishQuService.GetTakeAwayInvoice(ClientConfig.Current.BranchNo, _printOrderData.Billno);
                                    }

                                    //小票餐台显示
                                    if (diningTables != null)
                                    {
                                        // Only the single table added above is matched. If several
                                        // dining tables share its TableNo, the last match sets the
                                        // name.
                                        diningTables.ToList().ForEach(x =>
                                        {
                                            if (_printOrderData.Tables[0].TableNo == x.Tableno)
                                            {
                                                _printOrderData.Tables[0].TableName = x.Tablename;
                                            }
                                        });
                                    }

                                    // For example, DaySeq "12" and origin "MT" give "#12 "
                                    // followed by ConvertSource("MT"). An empty DaySeq leaves a
                                    // leading space before the source.
                                    string sourstr = (string.IsNullOrWhiteSpace(_model.DaySeq) ? string.Empty : "#" + _model.DaySeq) + " " + ConvertSource(_model.ChOrigin == null ? string.Empty : _model.ChOrigin);
                                    GPosDevice.PrintData(_printOrderData, _checkout, sourstr, null, _model);


                                }
                            }
                            else
                            {
                                Logger.RecordString("外送单打印失败：" + _model.ChBillno + "，原因:小票打印机初始化失败。");
                            }

                            //只要发送了，就打厨房标签
                            GKitchenLabelPrinter.LabelPrint(_printOrderData, "3", _model);

                        }

                    });
                }
            }

            // True means at least one order was sent.
            return true;
        }

        //成单退单
        private APIResult ReturnOrderForAlreadyPayed(IList<UTogoModel> _togoList, string operId)
        {
            // Only the first order in the list is checked and refunded; any others are ignored.
            if (_togoList == null || _togoList.Count < 1)
                return new APIResult() { State = false, Msg = "请选择需要退单的外卖单据！" };

            UTogoModel _tokModel = _togoList[0];
            if (_tokModel == null || string.IsNullOrEmpty(_tokModel.ChPayno) || string.IsNullOrEmpty(_tokModel.ChBillno))
                return new APIResult() { State = false, Msg = "所选单据数据异常，无法退单！" };

            if (!ClientConfig.Current.IsOnLine)
            {
                // When offline, only MT and EL orders (matched case-insensitively) are refused.
                // Other origins skip the pending-return check and go on to the local refund
                // checks.
                if (String.Compare("MT", _tokModel.ChOrigin, true) == 0 ||
                String.Compare("EL", _tokModel.ChOrigin, true) == 0)
                    return new APIResult() { State = false, Msg = "断网状态无法退单！" };
            }

            if (ClientConfig.Current.IsOnLine)
            {
                bool result = false;
                // KB orders are checked through CommonService, and all other origins through the
                // take-out dish queue service for this branch.
                if (String.Compare("KB", _tokModel.ChOrigin, true) == 0)
                {
                    result = new CommonService().IsWaitReturnForOnlineKb(_tokModel.ChBillno);
                }
                else
                {
                    result = this._uTmpOrderdishQuService.IsWaitReturnForOnlineWM(ClientConfig.Current.BranchNo, _tokModel.ChBillno);
                }
                if (result)
                    return new APIResult() { State = false, Msg = "所选单据已被申请退单，请至待退单中处理！" };
            }

            // A full refund is looked up by the trimmed pay number, and a partial refund by the
            // bill number.
            var hasRefund = _orderMasterService.HasReturnOrder(_tokModel.ChPayno.Trim());
            if (hasRefund)
                return new APIResult() { State = false, Msg = "所选订单已被退单，请刷新后重新选择单据！" };

            hasRefund = _orderMasterService.HasPartReturnOrder(_tokModel.ChBillno);
            if (hasRefund)
                return new APIResult() { State = false, Msg = "所选订单已被部分退单，无法再次退单，请刷新后重新选择单据！" };

            // Refund is reached only after every check passes, and its result is returned
            // unchanged.
            return Refund(_tokModel, operId);
        }

    }
}
