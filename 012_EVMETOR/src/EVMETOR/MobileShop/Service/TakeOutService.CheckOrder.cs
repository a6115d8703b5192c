/*
 * Manually approves one pending takeout order for the current branch and turns it into a local
 * order, a checkout and a takeout record. CheckTakeOurOrder finds the order by bill number among
 * the branch's pending queue rows. It rejects the order if it was cancelled, was already approved
 * elsewhere, already has an offline number, or holds sold-out dishes, and for the EL, BD and MT
 * prefixes it first asks the platform to accept the order. It then assigns new numbers, updates
 * the queue row, builds the three models and saves them together through _togoService.CheckWS.
 * After a successful save it logs the approval and starts background tasks that print the kitchen
 * tickets and, for paid orders, the checkout receipt.
 */
using Castle.Core;
using ObneNex;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using GalriNex;
using DalreVo;
using JalviNo.Dinner.MobileShop.ClientHost;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientService;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using EVMETOR.Client.Common;
using EVMETOR.Hardware;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.MobileShop;
using EVMETOR.MobileShop.Common;
using EVMETOR.MobileShop.Service;
using EVMETOR.PGSQLServer;
using EVMETOR.WCTQueuingNumServices;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;
using ProductCodes = EVMETOR.Mobile.Common.ProductCodes;
using ProductFlagAttribute = EVMETOR.Mobile.Common.ProductFlagAttribute;

namespace EVMETOR.MobileShop.Service
{
    //所有外卖相关的在此类里面写
    [ProductFlag(ProductCodes.WCT)]
    public partial class TakeOutService : ITakeOutService
    {
        //14.审核外卖订单
        public APIResult CheckTakeOurOrder(string uuid, string billno, string orderNo, string operId)
        {
            // Every early exit below builds its own result, so this instance is returned only by
            // the branch that finds an existing offline number.
            APIResult result = new APIResult();
            //审核到的条数，用于单据审核不是失败就是成功但单主要给移动消费者App使用
            int authNum = 0;

            // Loads the branch's pending takeout queue rows; a null list means nothing can be
            // matched, so it fails with the same "order not found" message as a missing bill
            // number.
            var list = _uTmpOrderdishQuService.SourceFilterUTmpOrderdishQuList(ClientConfig.Current.BranchNo, false, "", "", true, false, -1);
            if (list == null)
            {
                result.State = false;
                result.Msg = "未找到此订单";
                return result;
            }

            // Wraps the bill number in single quotes and doubles any embedded quote, giving the
            // quoted list form that the cancel and approval checks take as their order argument.
            string orderStr = "'" + (billno ?? string.Empty).Replace("'", "''") + "'";
            //获取线上平台外卖消息
            var checkOrderModel = list.FirstOrDefault(o => o.Billno.Trim() == billno.Trim());

            //查询待审核的外卖订单
            if (checkOrderModel == null)
            {
                result.State = false;
                result.Msg = "未找到此订单";
                return result;
            }

            #region 在手工审核前查询选择单据中是否有已取消的
            // A cancelled order must not be approved, so this check runs before any numbering or
            // writes.
            bool isFlag = _uTmpOrderdishQuService.IsExistsCancelOrder(ClientConfig.Current.BranchNo, orderStr.Trim(','), true);
            if (isFlag)
            {
                result.State = false;
                result.Msg = "所选订单已取消，请刷新后重新选择单据！";
                return result;
            }
            #endregion 在手工审核前查询选择单据中是否有已取消的例如：MT16040220004001中的16040220004

            #region 在手工审核前查询选择单据中是否有已被其它操作审核如：其它客户端做了审核，微信接单等

            int isExists = 0; //是否已存在
            // QueryApprovedOrder returns one count through its result and sets another through
            // isExists; the two are checked separately below so that each can show its own
            // message.
            var flag = _uTmpOrderdishQuService.QueryApprovedOrder(ClientConfig.Current.BranchNo, orderStr.Trim(','), out isExists);

            int dtExists = 0;
            // dtExists is always 0 here, so isExists keeps the value from QueryApprovedOrder.
            isExists = isExists + dtExists;

            // A positive isExists is reported as approval by another client; this check comes
            // before the flag check, so that message wins when both counts are positive.
            if (isExists > 0)
            {
                result.State = false;
                result.Msg = "所选订单中存在已被其它客户端审核的单据，请刷新后重新选择单据！";
                return result;
            }
            // A positive flag means the platform has already accepted the order and a background
            // thread owns it, so manual approval stops here.
            if (flag > 0)
            {
                result.State = false;
                result.Msg = "所选订单中存在已被线上平台接单的单据，其由后台线程处理中，请刷新后重新选择单据！";
                return result;
            }

            #endregion 在手工审核前查询选择单据中是否有已被其它操作审核如：其它客户端做了审核，微信接单等

            //自动获取系统的单号
            var service = new EVMETOR.Client.Common.Business.CommonService();
            //执行成功的消息
            string strSuccMsg = string.Empty;

            //如果审核过（即是已生成线上订单并生成消费账单的）直接回写结账状态
            if (checkOrderModel.Billnoold != null && checkOrderModel.Billnoold.Length != 0)
            {
                //直接审核，更新订单的状态
                _uTmpOrderdishQuService.CheckOrderDishQu(checkOrderModel, ClientConfig.Current.BranchNo);
                result.State = true;
                result.Msg = "审核成功";
                return result;
            }
            else
            {
                // Second duplicate guard: the queue header may lack Billnoold while its detail
                // rows already carry one, for example after a partial earlier approval. Only the
                // first detail row is checked.
                var orderlist = _uTmpOrderdishQuService.GetUTmpOrderdishDetailQuListByBillNo(checkOrderModel.Billno, ClientConfig.Current.BranchNo);
                if (orderlist != null && orderlist.Count > 0 && !string.IsNullOrWhiteSpace(orderlist[0].Billnoold))
                {
                    result.State = false;
                    result.Msg = string.Format("手动审核: qu表单号[{0}],线下单号[{1}]被重复审核", checkOrderModel.Billno, orderlist[0].Billnoold);
                    return result;
                }

                #region 判断订单是否有沽清菜品
                // CheckWarnDish returning false means at least one dish is sold out; the order is
                // refused before the platform is contacted.
                if (!CheckWarnDish(checkOrderModel.OrderDishList))
                {
                    result.State = false;
                    result.Msg = "订单中存在已沽清菜品";
                    return result;
                }
                #endregion

                //获取订单类型登记表单
                var orginType = checkOrderModel.Billno.Substring(0, 2);
                #region 如果是微信饭点订单，先在饿了么或者百度登记订单审核
                // Only the EL, BD and MT prefixes are sent to the platform with the ReceiveOrder
                // operation. KB orders skip this step, although they get the online-number
                // handling further down. The prefix check is case-sensitive here but uses ToUpper
                // later.
                if (orginType.Equals("EL") || orginType.Equals("BD") || orginType.Equals("MT"))
                {
                    WMResultDataModel wmResult = NORVANIXHelper.TakeOutOper.Invoke(checkOrderModel.FullOrderno, ClientConfig.Current.BranchNo, orginType, "ReceiveOrder", string.Empty);
                    if (wmResult == null)
                        return new APIResult() { State = false, Msg = strSuccMsg };
                    // A response counts as accepted only when ErrorCode is exactly "Sucess" or
                    // "AlreadyOrder", so an order the platform already holds can still be approved
                    // locally.
                    if (wmResult.ErrorCode == null || (wmResult.ErrorCode.Equals("Sucess") == false && wmResult.ErrorCode.Equals("AlreadyOrder") == false))
                    {
                        if (string.IsNullOrEmpty(wmResult.ErrorMessage))
                            return new APIResult() { State = false, Msg = strSuccMsg };
                        strSuccMsg += string.Format("新订单：{0}审核失败，原因：{1}！", checkOrderModel.Billno, wmResult.ErrorMessage) + System.Environment.NewLine;
                        return new APIResult() { State = false, Msg = strSuccMsg };
                    }
                }
                #endregion
                // The order number is generated only after every check and the platform call have
                // passed, so a rejected order never consumes a sequence number.
                string singleOrderNo = service.GenerateNewNum(EVMETOR.Middleware.Models.SheetType.Order, "yyMMdd", "", 4);


                // The offline number is stored on the queue model before CheckOrderDishQu, so the
                // queue row is written with its link to the new local order.
                checkOrderModel.Billnoold = singleOrderNo;
                // Only orders with Payflag set get a checkout number now; for the rest Payno keeps
                // whatever value the queue model already holds.
                if (checkOrderModel.Payflag.IsTrue())
                {
                    string payNo = service.GenerateNewNum(EVMETOR.Middleware.Models.SheetType.Checkout, "yyMMdd", "", 4);
                    checkOrderModel.Payno = payNo;
                }

                bool res = false;
                //更新Qu表的状态
                res = _uTmpOrderdishQuService.CheckOrderDishQu(checkOrderModel, ClientConfig.Current.BranchNo);

                if (res)
                {
                    //更新到总店的缓存Togo表, UtmpOrderdishQu表及相关表,UorderDish表和UcheckMaster表及明细
                    OrderMasterModel orderModel = new OrderMasterModel()
                    {
                        Billno = singleOrderNo,
                        Busmode = "3",// 1.清台2.堂食3.外卖
                        Business = "3",//营业类型：堂食 3.外卖
                        OperDate = DateTime.Now,
                        OperID = operId,
                        Bustype = service.DetermineBusyType(null, null),
                        Upflag = "N",

                        GetFoodNo = checkOrderModel.Getfoodno
                    };
                    // For the four platform prefixes the order keeps the platform order number. KB
                    // keeps only its first 16 characters, so FullOrderno must be at least that
                    // long; the others keep the full number plus the discount memo.
                    if (checkOrderModel.Billno.ToUpper().Substring(0, 2) == "MT" || checkOrderModel.Billno.ToUpper().Substring(0, 2) == "BD" || checkOrderModel.Billno.ToUpper().Substring(0, 2) == "EL" || checkOrderModel.Billno.ToUpper().Substring(0, 2) == "KB")
                    {
                        if (checkOrderModel.Billno.ToUpper().Substring(0, 2) == "KB")
                        {
                            orderModel.ChBillnoOnLine = checkOrderModel.FullOrderno.Substring(0, 16);
                        }
                        else
                        {
                            orderModel.ChBillnoOnLine = checkOrderModel.FullOrderno;
                            orderModel.DiscountMemo = checkOrderModel.DiscountMemo;
                        }
                    }

                    // Stamps the approving operator on every dish, because these same dish objects
                    // become the table's OrderDishes just below.
                    checkOrderModel.OrderDishList.ToList().ForEach(x => { x.VchOperID = operId; });
                    orderModel.Tables.Add(new OrderTableModel()
                    {
                        Billno = singleOrderNo,
                        TableNo = checkOrderModel.Tableno.Trim(),
                        Person = checkOrderModel.People.HasValue ? checkOrderModel.People.Value : 1,
                        OperID = operId,
                        DtOperdate = DateTime.Now,
                        OrderDishes = checkOrderModel.OrderDishList,  //NORVANIXHelper的桌面服务端 为 OrderDishList  
                        PayNo = "",
                        Upflag = "N",
                        ChOrigin = checkOrderModel.Billno.ToUpper().Substring(0, 2),
                        Cost = (checkOrderModel.Price.HasValue ? checkOrderModel.Price.Value : 0) * (checkOrderModel.Num.HasValue ? checkOrderModel.Num.Value : 0)
                    });//必须要给OrderTableModel的Cost字段赋值;
                    // Only one table is added, so the main table is that order's own table number.
                    orderModel.MainTableno = orderModel.Tables.First().TableNo.Trim();

                    // Discount starts as the negated order discount: num_disamt 5 gives -5. The
                    // TogoModel later adds num_disamt back to whatever Calcuate leaves.
                    CheckoutMasterModel _checkout = new CheckoutMasterModel()
                    {
                        Billno = singleOrderNo,
                        Tableno = checkOrderModel.Tableno,
                        OperID = operId,
                        DtOperdate = DateTime.Now,
                        Discount = -checkOrderModel.num_disamt,
                        Present = 0,
                        MemberNo = checkOrderModel.Memberno,
                        PayDiscount = 0,
                        State = "Y",
                        Computer = Computer.Instance.ComputerName,
                        PosNo = ClientConfig.Current.PosNo,
                        Gift = 0,
                        Giftflag = "N",
                        Upflag = "N",
                        DtDate = ClientConfig.Current.CurrentSettime,
                        GetFoodNo = checkOrderModel.Getfoodno
                    };
                    // Paid orders are calculated without the cashier setting and unpaid ones with
                    // _cashSetting; either way Cost, Discount, Present, Wipe and Allowance are
                    // read from _checkout below, so this must run first.
                    if (checkOrderModel.Payflag.IsTrue())
                    {
                        _checkout.Calcuate(orderModel, null);
                    }
                    else
                    {
                        _checkout.Calcuate(orderModel, _cashSetting);
                    }

                    // NumDiscount is _checkout.Discount plus num_disamt: if Calcuate leaves
                    // Discount at -5 and num_disamt is 5, the value is 0, and any extra discount
                    // Calcuate applied remains in the sum.
                    UTogoModel togoModel = new UTogoModel()
                    {
                        ChBillno = singleOrderNo,
                        NumCost = _checkout.Cost,
                        NumDiscount = _checkout.Discount + checkOrderModel.num_disamt,
                        NumPresent = _checkout.Present,
                        NumBlotout = _checkout.Wipe,
                        NumIntend = 0,
                        VchTogoOperID = string.Empty,
                        VchAddress = checkOrderModel.Address,
                        VchPerson = checkOrderModel.Contact,
                        VchTel = checkOrderModel.Mobile,
                        VchOperID = operId,
                        DtOperdate = checkOrderModel.Operdate,
                        DtOrderDate = DateTime.Now,
                        Diningtime = checkOrderModel.Diningtime,
                        ChPayflag = checkOrderModel.Payflag,
                        ChUpflag = "N",
                        VchMemo = checkOrderModel.Note,
                        VchMemberno = checkOrderModel.Memberno,
                        ChWxpayno = checkOrderModel.FullOrderno,
                        Allowance = _checkout.Allowance,

                        WsFlag = "Y",

                        DaySeq = checkOrderModel.DaySeq,
                        Getfoodno = checkOrderModel.Getfoodno,
                        IsTakeOut = checkOrderModel.IsTakeOut
                    };

                    if (checkOrderModel.Billno.ToUpper().Substring(0, 2) == "MT" || checkOrderModel.Billno.ToUpper().Substring(0, 2) == "BD" || checkOrderModel.Billno.ToUpper().Substring(0, 2) == "EL" || checkOrderModel.Billno.ToUpper().Substring(0, 2) == "KB")
                    {
                        if (checkOrderModel.Billno.ToUpper().Substring(0, 2) == "KB")
                        {
                            togoModel.ChBillnoOnLine = checkOrderModel.FullOrderno.Substring(0, 16);
                        }
                        else
                        {
                            togoModel.ChBillnoOnLine = checkOrderModel.FullOrderno;
                            //转MT的时候需要备注回写统一聚合运单号
                            togoModel.DiscountMemo = checkOrderModel.DiscountMemo;
                        }
                    }
                    // ChOrigin is set for every order, not only the four platform prefixes, so
                    // both printing paths can tell sources apart by the first two letters of the
                    // bill number.
                    togoModel.ChOrigin = checkOrderModel.Billno.ToUpper().Substring(0, 2);

                    //外卖同MT生成取餐号，orderModel.GetFoodNo，_checkout.GetFoodNo赋值
                    if (string.IsNullOrEmpty(_checkout.GetFoodNo))
                        _checkout.GetFoodNo = "A" + _checkout.Billno.Substring(_checkout.Billno.Length - 4, 4);
                    orderModel.GetFoodNo = _checkout.GetFoodNo;


                    //如果是在线支付的，拼接选择了支付方式后才拼接
                    //增加在线支付的优惠券和折扣金额写入结账表中
                    if (checkOrderModel.Payflag.IsTrue()) GenerateCheckoutInfo(checkOrderModel, _checkout, togoModel, orderModel, operId);

                    //总部备注字段长度为20
                    orderModel.Tables[0].Memo = togoModel.VchMemo;
                    // Only ClientType "0" truncates: the table memo to 20 characters and the
                    // address to 30. Other client types keep the full text, while the table memo
                    // always starts as a copy of the takeout memo.
                    if(ClientConfig.Current.ClientType == "0")
                    {
                        if (togoModel.VchMemo != null && togoModel.VchMemo.Length > 20)
                        {
                            orderModel.Tables[0].Memo = togoModel.VchMemo.Substring(0, 20);
                        }

                        if (togoModel.VchAddress != null && togoModel.VchAddress.Length > 30)
                        {
                            togoModel.VchAddress = togoModel.VchAddress.Substring(0, 30);
                        }
                    }

                    #region MyRegion 协同升级后先执行这个

                    // CheckWS saves the order, takeout and checkout models in one call; authNum,
                    // the log and all printing depend on its result.
                    bool isSaved = _togoService.CheckWS(orderModel, togoModel, _checkout);

                    #endregion

                   //先执行CheckWS()方法，能保证生成orderModel、togoModel、_checkout信息
                    if (isSaved)
                    {
                        // authNum rises at most once per call, so it only records whether this
                        // single save succeeded.
                        authNum++;
                        //记录审核人
                        EVMETOR.Client.Common.Business.CommonService.SaveSystemLog("系统前台日志", "客户端审核", "外送微订单：" + checkOrderModel.Billno, "外送微订单", checkOrderModel.Billno, operId, operId);

                        #region 打印外卖小票
                        // The models are serialized to bytes here, so each background print task
                        // deserializes its own copies and later changes to orderModel and
                        // togoModel in this method do not reach the prints.
                        byte[] orderData = SerializationHelper.SerializeObjectToBytes(orderModel);
                        byte[] togoData = SerializationHelper.SerializeObjectToBytes(togoModel);
                        Task.Factory.StartNew(() =>
                        {
                            OrderMasterModel printOrderData = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(orderData);
                            var togo = SerializationHelper.DeserializeObjectFromBytes<UTogoModel>(togoData);
                            printOrderData.Tables[0].Memo = togo.VchMemo;
                            // The dining time on the print copy comes from the takeout record and
                            // is parsed with Convert.ToDateTime.
                            printOrderData.Diningtime = Convert.ToDateTime(togo.Diningtime);
                            // When diningTables is loaded, the table name is filled in by matching
                            // table numbers; with no match the name is left unchanged.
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
                            string strPrintDaySeq = string.Empty;
                            if (!string.IsNullOrEmpty(togo.DaySeq))
                            {
                                strPrintDaySeq = "#" + togo.DaySeq;
                            }
                            // The label is always printed. Kitchen and dish-out tickets print only
                            // when TogoKitchenPrint is off; when it is on, the dishes are instead
                            // flagged "0" for kitchen printing and a failed update is only logged.
                            GKitchenLabelPrinter.LabelPrint(printOrderData, "2", togo);
                            if (!_orderSetting.TogoKitchenPrint)
                            {
                                GKitchenLabelPrinter.KitchenPrint(printOrderData, "[厨]" + strPrintDaySeq + " " + togo.ChOriginTxt, togo);
                                GKitchenLabelPrinter.DishOutPrint(printOrderData, "[出]" + strPrintDaySeq + " " + togo.ChOriginTxt);
                            }
                            else
                            {
                                printOrderData.Tables.ToList().ForEach(p =>
                                {
                                    bool isUpdated = _kitchenPrintService.UpdateOrderDishKitchenPrintFlag(p.OrderDishes.ToList(), "0");
                                    if (!isUpdated)
                                    {
                                        Logger.Error(new Exception(string.Format("当前设置为【外送单不执行厨打】勾选，对应单据：{0} 更新为不厨打状态失败！", printOrderData.Billno)), true);
                                    }
                                });

                            }

                            // The dish-out command is sent in both cases, after the kitchen branch
                            // has finished.
                            GKitchenLabelPrinter.DishOutCommand(printOrderData, false);
                        });
                        #endregion

                        #region 打印结账小票
                        // The receipt is printed only when bill printing is on in the cashier
                        // setting, the order is paid, the hidden IsAutoPrintWs parameter is on,
                        // the printer initializes and PrintBillNum is positive.
                        var setting = CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
                        if (setting.BillPrint)
                        {
                            bool isAutoPrint = _parameterService.GetSysHideParmsValue("IsAutoPrintWs");
                            if (togoModel.PayFlag)
                            {
                                if (isAutoPrint && GPosDevice.InitPrinter(false, false, true, "", "", "") && setting.PrintBillNum > 0)
                                {
                                    //这里需要重新计算一次，否则在会员抵扣外卖时结账小票显示与结算提示框不一致
                                    _checkout.Calcuate(orderModel, null);
                                    //解绑会员后外卖单结账小票需要打印“剩余点数” "会员卡折"；
                                    if (!string.IsNullOrEmpty(togoModel.ChOrigin) && togoModel.ChOrigin.Equals("WS", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        //判断如果是会员卡，则将卡折和剩余积分打印出来
                                        _checkout.Details.ToList().ForEach(x =>
                                        {
                                            if (x.PayModeNo.Equals("02"))
                                            {
                                                // Adds the paid amount back to the current balance:
                                                // Num_Amount 80 and RealAmount 20 give 100.
                                                x.CardRemain = _checkout.VipMember.Num_Amount + x.RealAmount; //x.CardRemain 在未抵扣之前的余额
                                                x.CardPoint = _checkout.VipMember.Point - _checkout.TotalPoint;//x.CardPoint 在未抵扣之前的积分
                                            }
                                        });
                                    }

                                    // For platform orders with a nonzero takeout discount, the
                                    // absolute discount goes into WMDiscount and is taken off Due:
                                    // NumDiscount -15 with Due 100 gives WMDiscount 15 and Due 85.
                                    // This happens after the recalculation above, so Calcuate does
                                    // not overwrite it.
                                    if (togoModel.ChOrigin != null && togoModel.ChOrigin.Equals("MT") || togoModel.ChOrigin != null && togoModel.ChOrigin.Equals("BD") || togoModel.ChOrigin != null && togoModel.ChOrigin.Equals("EL") || togoModel.ChOrigin != null && togoModel.ChOrigin.Equals("KB"))
                                    {
                                        if (togoModel.NumDiscount != 0)
                                        {
                                            //计算完结账模型重新赋值WMDiscount，不然结账小票优惠总额取的Preferential在协同里面为null
                                            _checkout.WMDiscount = Math.Abs(togoModel.NumDiscount);
                                            _checkout.Due -= _checkout.WMDiscount;
                                        }
                                    }

                                    // The checkout is serialized after the WMDiscount adjustment,
                                    // so the receipt shows the reduced Due.
                                    byte[] checkOutData = SerializationHelper.SerializeObjectToBytes(_checkout);
                                    Task.Factory.StartNew(() =>
                                    {
                                        OrderMasterModel printOrderData = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(orderData);
                                        UTogoModel togo = SerializationHelper.DeserializeObjectFromBytes<UTogoModel>(togoData);
                                        CheckoutMasterModel checkout = SerializationHelper.DeserializeObjectFromBytes<CheckoutMasterModel>(checkOutData);
                                        printOrderData.ChBillnoOnLine = togo.ChBillnoOnLine;
                                        //2022-8-12  结账小票发票标题
                                        if (setting.IsPrintTakeAwayInvoice && checkOrderModel.TakeAwayInvoice != null)
                                        {
                                            printOrderData.TakeAwayInvoice = checkOrderModel.TakeAwayInvoice;
                                        }

                                        // One receipt per PrintBillNum; the table name lookup is
                                        // repeated on each pass.
                                        for (int p = 0; p < setting.PrintBillNum; p++)
                                        {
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
                                            // The source label is "#" plus DaySeq when present,
                                            // then a space and the converted origin: DaySeq 12
                                            // with origin MT gives "#12 " followed by
                                            // ConvertSource("MT").
                                            string originTxt = (string.IsNullOrWhiteSpace(togo.DaySeq) ? string.Empty : "#" + togo.DaySeq) + " " + ConvertSource(togo.ChOrigin == null ? string.Empty : togo.ChOrigin);
                                            GPosDevice.PrintData(printOrderData, checkout, originTxt, null, togo);
                                        }
                                    });
                                }
                            }
                        }


                        #endregion
                    }
                    else
                    {
                        Logger.RecordString("手动审核, 审核方法：TogoService.CheckWS，执行失败");
                        // When CheckWS fails, the queue row is written back with state "4";
                        // authNum stays 0, so the method ends with the generic failure message.
                        _uTmpOrderdishQuService.BackWriteOrderDishQuState(checkOrderModel, ClientConfig.Current.BranchNo, "4");
                    }

                }
                else
                {
                    // Reached only when the queue update fails; no numbers are written back and
                    // nothing is printed.
                    return new APIResult() { State = false, Msg = "手动审核, 回写总部订单状态失败" };
                }
            }
            // authNum is positive only after a successful CheckWS; otherwise strSuccMsg, which is
            // empty on every path that reaches here, leads to "新订单审核失败！".
            if (authNum > 0)
                return new APIResult() { State = true, Msg = "新订单审核成功" };
            else
            {
                if (!string.IsNullOrEmpty(strSuccMsg))
                    return new APIResult() { State = false, Msg = strSuccMsg };
                return new APIResult() { State = false, Msg = "新订单审核失败！" };
            }

        }
    }
}
