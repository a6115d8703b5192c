/*
 * Builds and reverses checkout records for online takeout orders, lists takeout orders for a
 * client, names an order's source from its bill-number prefix and checks dish sold-out limits.
 * GenerateCheckoutInfoOne fills caller-supplied togo, order and checkout models for a paid online
 * order: one payment detail, plus discount and gift-dish details for platform orders.
 * ReturnOrderOnline loads the original order and checkout, refuses checkouts that are already
 * returned, handed over or day-settled, and may pass the return to the KZ service first. It then
 * negates quantities and amounts and saves order and checkout together through
 * SaveOrderAndCheckout, then logs and may kitchen-print. The methods share the class fields
 * _orderMasterService, _togoService, _generalSetting, _orderSetting and AllDishes.
 */
using Castle.Core;
using Newtonsoft.Json;
using GalriNex;
using JalviNo.Dinner.MobileShop.ClientHost;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Hardware;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.PGSQLServer;
using DalreVo;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.MobileShop.Service
{
    public partial class TakeOutService : ITakeOutService, IBaseBusiness
    {
        /// <summary>
        /// Works only on Tables[0] of the order and changes all three passed models in place; the
        /// caller owns them and must save them afterwards.
        /// </summary>
        private void GenerateCheckoutInfoOne(UTmpOrderdishQuModel item, CheckoutMasterModel checkoutMasterModel,
            UTogoModel togoModel, OrderMasterModel orderMasterModel, string operId)
        {
            // The item's pay number is the key that ties the togo record, the first table, its
            // dishes and every checkout detail built below to one payment.
            string payNo = item.Payno;
            //付款编号设置
            togoModel.ChPayflag = "Y";
            togoModel.ChPayno = payNo;
            orderMasterModel.Tables[0].PayNo = payNo;
            orderMasterModel.Tables[0].OrderDishes.ToList().ForEach(x => { x.ChPayno = payNo; });
            //添加结账明细
            string payMode = string.Empty;
            // The full pay-mode list is loaded once and searched three times: for the main mode,
            // for "YY" and for "ZP".
            var list = ServiceProxy.Create<IPayModeService>().GetAllPayMode();
            if (item == null)
            {
                return;
            }
            // The first match wins: bill prefixes EL, MT, BD and KB beat Paymode; Paymode "1"
            // gives "02", "2" gives "WP", and anything else, null or empty included, gives "00".
            // Example: Billno "MT123" with Paymode "2" gives "MT".
            if (item.Billno.StartsWith("EL"))
            {
                payMode = "EL";
            }
            else if (item.Billno.StartsWith("MT"))
            {
                payMode = "MT";
            }
            else if (item.Billno.StartsWith("BD"))//百度
            {
                payMode = "BD";
            }else if (item.Billno.StartsWith("KB"))//口碑
            {
                payMode = "KB";
            }
            else if (!string.IsNullOrEmpty(item.Paymode) && item.Paymode.Trim().Equals("1"))
            {
                payMode = "02";
            }
            else if (!string.IsNullOrEmpty(item.Paymode) && item.Paymode.Trim().Equals("2"))
            {
                payMode = "WP";
            }
            else
            {
                payMode = "00";
            }

            // ReceivableAmt is used when it has a value, otherwise NumCost. Example: ReceivableAmt
            // 35.5 gives 35.5; null with NumCost 40 gives 40.
            decimal tmpFace = togoModel.ReceivableAmt != null ? decimal.Parse(togoModel.ReceivableAmt.ToString()) : togoModel.NumCost;

            // Find returns null when the code is not set up in the pay-mode table; the detail then
            // has a null PayMode and an empty PayName.
            var mo = list.ToList().Find(x => { return x.Paymodeno == payMode; });
            // The main detail pays the whole amount at rate 1 with no change, so Face, Payamount
            // and RealAmount are all equal. Hqflag is Y only when a member number is present, and
            // Memo holds Wxpayno only for mode WP.
            CheckoutDetailModel tmp = new CheckoutDetailModel()
            {
                Payno = payNo,
                PayMode = mo,
                PayName = mo == null ? "" : mo.Paymode,
                Computer = Computer.Instance.ComputerName,
                PosNo = ClientConfig.Current.PosNo,
                DtOperdate = DateTime.Now,
                Face = tmpFace,
                FlowID = 1,
                Hqflag = item != null && !string.IsNullOrEmpty(item.ChMemberno) ? "Y" : "N",
                OperID = operId,
                Payamount = tmpFace,
                RealAmount = tmpFace,
                PayModeNo = payMode,
                Rate = 1,
                Kind = "U",
                Upflag = "N",
                ChangeRmb = 0,
                CardRemain = item != null && item.Cardremain.HasValue ? item.Cardremain.Value : 0,
                CardPoint = item != null && item.Cardpoint.HasValue ? item.Cardpoint.Value : 0,
                Point = item != null && item.Point.HasValue ? item.Point.Value : 0,
                Memo = payMode.Equals("WP") ? item.Wxpayno : string.Empty,
                Cardno = item != null ? item.ChMemberno : string.Empty,
                MemberNo = item != null ? item.ChMemberno : string.Empty
            };
            // Details is replaced, not appended to, so any detail already on the checkout is
            // dropped and the main payment is always first.
            checkoutMasterModel.Details = new List<CheckoutDetailModel>();
            checkoutMasterModel.Details.Add(tmp);

            OrderDishModel orderDishModel = null;
            // Discount and gift-dish details are added only for the four platform prefixes; orders
            // paid through modes 02, WP or 00 get the single detail.
            if (payMode.Equals("MT") || payMode.Equals("EL") || payMode.Equals("BD") || payMode.Equals("KB"))
            {
                // A nonzero discount adds a "YY" detail for its absolute value, so -5 and 5 both
                // give 5; a zero discount adds nothing.
                if (togoModel.NumDiscount != 0)
                {
                    //优惠
                    var yhmo = list.ToList().Find(x => { return x.Paymodeno == "YY"; });
                    var mask = new CheckoutDetailModel()
                    {
                        Payno = payNo,
                        PayMode = yhmo,
                        PayName = yhmo == null ? "" : yhmo.Paymode,
                        Computer = Computer.Instance.ComputerName,
                        PosNo = ClientConfig.Current.PosNo,
                        DtOperdate = DateTime.Now,
                        Face = Math.Abs(togoModel.NumDiscount),
                        FlowID = 1,
                        OperID = operId,
                        Payamount = Math.Abs(togoModel.NumDiscount),
                        RealAmount = Math.Abs(togoModel.NumDiscount),
                        PayModeNo = "YY",
                        Rate = 1,
                        Kind = "U",
                        Upflag = "N",
                        ChangeRmb = 0,
                        CardRemain = item != null && item.Cardremain.HasValue ? item.Cardremain.Value : 0,
                        CardPoint = item != null && item.Cardpoint.HasValue ? item.Cardpoint.Value : 0,
                        Point = item != null && item.Point.HasValue ? item.Point.Value : 0,
                        Memo = "线上优惠免单",
                        Cardno = item != null ? item.ChMemberno : string.Empty,
                        MemberNo = item != null ? item.ChMemberno : string.Empty
                    };
                    checkoutMasterModel.Details.Add(mask);
                }
                //赠菜,外卖推送上线之后就不应该再扣销售了，赠菜付款移到线下
                if (_generalSetting.SendCheckout)
                {
                    //赠菜
                    var yhmo = list.ToList().Find(x => { return x.Paymodeno == "ZP"; });
                    // With SendCheckout on, the first order line with dish number DIS0000 supplies
                    // the gift amount.
                    orderDishModel = orderMasterModel.Tables[0].OrderDishes.ToList().Find(x => { return "DIS0000".Equals(x.ChDishno); });
                    if (orderDishModel != null)
                    {
                        // Every DIS0000 line is taken out of the first table, so it is not kept as
                        // a dish line in the saved order.
                        orderMasterModel.Tables[0].OrderDishes = orderMasterModel.Tables[0].OrderDishes.Where(X => !X.ChDishno.Equals("DIS0000")).ToList();
                        // A zero price still removes the DIS0000 lines but adds no "ZP" detail.
                        decimal face = orderDishModel.NumPrice;
                        if (face != 0)
                        {
                            // Amounts are stored negated, e.g. price 8 gives -8. The sign flip of
                            // all details in ReturnOrderOnline then turns them back to positive,
                            // as the inline note says.
                            var madish = new CheckoutDetailModel()
                            {
                                Payno = payNo,
                                PayMode = yhmo,
                                PayName = yhmo == null ? "" : yhmo.Paymode,
                                Computer = Computer.Instance.ComputerName,
                                PosNo = ClientConfig.Current.PosNo,
                                DtOperdate = DateTime.Now,
                                Face = face == 0 ? face : -face,//因为反结账的时候都会成反，所以此处，要反反，
                                FlowID = 1,
                                OperID = operId,
                                Payamount = -face,
                                RealAmount = -face,
                                PayModeNo = "ZP",
                                Rate = 1,
                                Kind = "U",
                                Upflag = "N",
                                ChangeRmb = 0,
                                CardRemain = item != null && item.Cardremain.HasValue ? item.Cardremain.Value : 0,
                                CardPoint = item != null && item.Cardpoint.HasValue ? item.Cardpoint.Value : 0,
                                Point = item != null && item.Point.HasValue ? item.Point.Value : 0,
                                Memo = string.Empty,
                                Cardno = item != null ? item.ChMemberno : string.Empty,
                                MemberNo = item != null ? item.ChMemberno : string.Empty
                            };
                            // After this the detail order is: main payment, then the optional
                            // "YY", then the optional "ZP".
                            checkoutMasterModel.Details.Add(madish);
                        }
                    }
                }
            }

            //添加结账信息
            CommonService cs = new CommonService();
            // The master gets the same pay number as its details; Hq and MemberNo follow the
            // item's member number as the main detail does.
            checkoutMasterModel.Payno = payNo;
            checkoutMasterModel.Bustype = cs.DetermineBusyType();
            checkoutMasterModel.Hq = item != null ? (!string.IsNullOrEmpty(item.ChMemberno) ? "Y" : "N") : "N";
            checkoutMasterModel.MemberNo = item != null ? item.ChMemberno : string.Empty;
        }

        /// <summary>
        /// Reverses a paid order. The checks run in this order: the records exist, no return has
        /// been done yet, no handover, no day settlement, then KZ handling. Only after they pass
        /// are the loaded models changed and saved.
        /// </summary>
        public APIResult ReturnOrderOnline(UTmpOrderdishQuModel operModel, string operId)
        {
            string billno = operModel.Billnoold;
            string operStr = "退单";
            string normalLinkMemo = string.Empty;
            SysSettingModel.GeneralSettingModel.GetGeneralSetting(ClientConfig.Current.PosNo);
            // Billnoold picks the order and the trimmed Payno picks both the order and the
            // checkout; an empty Billnoold leaves om null, which the next check rejects.
            OrderMasterModel om = string.IsNullOrEmpty(billno) ? null : _orderMasterService.GetOrderMasterModelByPayNo(billno.Trim(),operModel.Payno.Trim());
            CheckoutMasterModel originalCheckout = _orderMasterService.GetCheckOutMaster(operModel.Payno.Trim());
            // A missing order and a missing checkout get the same message.
            if (om == null || originalCheckout == null)
            {
                return new APIResult() { State = false, Msg = "付款数据获取失败,请退出重新进入！" };
            }
            // A repeated return is logged and answered with State true, so retrying the request
            // succeeds without touching store data a second time.
            bool result = _orderMasterService.HasReturnOrder(originalCheckout.Payno);
            if (result)
            {
                string failString = $"原单号：{originalCheckout.Payno}已执行过退单，不再处理门店数据";
                CommonService.SaveSystemLog("前台营业日志", "手动同意退单", failString, "消费单", originalCheckout.Billno, operId, operId);
                return new APIResult() { State = true, Msg = failString };
            }

            IHandoverService _handoverService = ServiceProxy.Create<IHandoverService>();
            // A checkout made at or before the operator's last handover is refused. Example:
            // handover at 18:00 rejects a checkout from 17:59; a null handover time lets every
            // checkout pass.
            DateTime? dt = _handoverService.GetHandoverTime(operModel.Operid);
            if (dt != null && originalCheckout.DtOperdate <= dt.Value)
            {
                return new APIResult() { State = false, Msg = "指定结算单已经交班，不能" + operStr + "！" };
            }
            //检测结账日
            ILocalSettlementService s = ServiceProxy.Create<ILocalSettlementService>();
            // CheckSettime returning true means the checkout's business day is closed, so it is
            // refused.
            bool checkSettime = s.CheckSettime(originalCheckout.DtOperdate);
            if (checkSettime)
            {
                return new APIResult() { State = false, Msg = "指定结算单已经日结，不能" + operStr + "！" };
            }
            if (string.IsNullOrEmpty(billno))
            {
                return new APIResult() { State = false, Msg = "付款数据获取失败,请退出重新进入！" };
            }
            //是否关联客至，如果关联客至，则组合处理数据信息
            if (ClientConfig.Current.IsOpenKZ)
            {
                KzBusinessService kzBus = new KzBusinessService();
                // An empty KZ order number means the checkout has no link to KZ, and processing
                // goes on locally as if KZ were off.
                string kzOrderNo = kzBus.GetKZCheckoutOrderno(originalCheckout.Billno, originalCheckout.Payno);
                if (!string.IsNullOrEmpty(kzOrderNo))
                {
                    Logger.KZLog($"查询到本单[{originalCheckout.Billno}]关联了客至[{kzOrderNo}]，进行线上处理{operStr}");
                    var unPayNo = originalCheckout.Billno;
                    // operStr is fixed to "退单" here, so this always gives "7"; "5" goes with an
                    // operStr that contains "反结账".
                    var kzOperType = operStr.Contains("反结账") ? "5" : "7";
                    var stateMsg = string.Empty;
                    // "1" when any payment detail's Computer contains "餐易". This test must run
                    // before the Computer fields are overwritten further down.
                    string onlyOnlineStr = originalCheckout.Details.ToList().Exists(x => x.Computer != null && x.Computer.Contains("餐易")) ? "1" : "0";
                    var taskResult = kzBus.KzReturn(kzOrderNo, unPayNo, kzOperType, onlyOnlineStr, out stateMsg);
                    Logger.KZLog($"客至订单{kzOrderNo} 反结账/退单：{stateMsg}");
                    if (!taskResult)
                    {
                        return new APIResult() { State = false, Msg = "订单处理失败：" + stateMsg };
                    }
                    // For such orders the KZ call does the whole return and local data is not
                    // changed; otherwise processing goes on to the local reversal.
                    if (onlyOnlineStr == "1")
                    {
                        return new APIResult() { State = true, Msg = "订单处理完成！" };
                    }
                }
            }
            else
            {
                // Without KZ, checkouts paid through "餐易" cannot be returned at the store at all.
                if (originalCheckout.Details.ToList().Exists(x => x.Computer != null && x.Computer.Contains("餐易")))
                {
                    return new APIResult() { State = false, Msg = "该单使用了餐易付款，必须开启客至之后才能进行线下退单/反结账！" };
                }
            }

            #region 处理反结账线下后续
            // Dishes from every table are collected, so the whole order is reversed, not just
            // Tables[0].
            List<OrderDishModel> lstOrderDish = new List<OrderDishModel>();
            om.Tables.ToList().ForEach(x => { lstOrderDish.AddRange(x.OrderDishes); });
            foreach (OrderDishModel item in lstOrderDish)
            {
                //单品退货，套菜退货明细同步修改主单 //套菜只处理件数和总费用
                decimal qty = item.NumNum - item.NumBack;
                item.ChUpflag = "N";
                item.NumNum = 0;
                item.NumBack = qty;
                item.NumPriceAddSuit = -item.NumPriceAddSuit;

                // Memo lines follow the same idea, but a remaining quantity of zero or less is
                // kept in NumNum with NumBack 0. Example: 2 and 0 give 0 and 2; 0 and 1 give -1
                // and 0.
                if (item.Memo != null && item.Memo.Count > 0)
                {
                    foreach (OrderDishMemoModel itemmemo in item.Memo)
                    {
                        decimal memoqty = itemmemo.NumNum - itemmemo.NumBack;
                        if (memoqty > 0)
                        {
                            itemmemo.NumNum = 0;
                            itemmemo.NumBack = memoqty;
                        }
                        else
                        {
                            itemmemo.NumBack = 0;
                            itemmemo.NumNum = memoqty;
                        }
                        itemmemo.ChUpflag = "N";
                    }
                }
                item.NumAllowance = -item.NumAllowance;

                // NumMcount is negated only for flags Y and C; for any other flag it stays as it
                // is.
                if (item.ChMcountflag == "Y" || item.ChMcountflag == "C")
                {
                    item.NumMcount = -item.NumMcount;
                }
                item.vch_impower = operId;
                // Qty is computed after the reset above, so it is the negative of the returned
                // quantity, -2 in the earlier example. OperID and Impower come from the current
                // operator singleton, while vch_impower takes the operId parameter.
                item.Logs.Add(new OrderDishLogModel()
                {
                    OrderDishId = item.UUID,
                    Operdate = DateTime.Now,
                    OperID = Singleton<OperatorModel>.Instance.VchOperID,
                    Upflag = "N",
                    Memo = "退单",
                    Qty = item.NumNum - item.NumBack,
                    Impower = Singleton<OperatorModel>.Instance.VchOperID,
                    Reason = normalLinkMemo,
                    Type = Convert.ToInt32(OrderDishLogType.退单).ToString()
                });
            }
            #endregion

            #region 处理结算主信息
            //处理结账主表
            CheckoutMasterModel cm = originalCheckout;
            // Unpayno links the reversal to the original pay number. State T and the negated
            // totals mark the record as a return, and HasReturnOrder looks for it on later calls.
            cm.Unpayno = originalCheckout.Payno;
            cm.Discount = -originalCheckout.Discount;
            cm.Cost = -originalCheckout.Cost;
            cm.Present = -originalCheckout.Present;
            cm.PayDiscount = -originalCheckout.PayDiscount;
            cm.Allowance = -originalCheckout.Allowance;
            cm.State = "T";
            cm.Upflag = "N";
            cm.OperID = Singleton<OperatorModel>.Instance.VchOperID;
            cm.DtOperdate = DateTime.Now;
            // Every detail's amounts are negated, e.g. Payamount 30 becomes -30, and Upflag N
            // marks each one for upload again.
            foreach (CheckoutDetailModel item in cm.Details)
            {
                item.Upflag = "N";
                item.Payamount = -item.Payamount;
                item.Change = -item.Change;
                item.ChangeRmb = -item.ChangeRmb;
                item.RealAmount = -item.RealAmount;
                item.Face = -item.Face;
            }
            #endregion

            #region 门店打印IP
            string strOriginComputer = operModel.OriginComputerName;
            // The origin computer name is cut with CutString(…, 30, true) and then written into
            // every detail, replacing the original values.
            strOriginComputer = CommonService.CutString(strOriginComputer, 30, true);
            foreach (CheckoutDetailModel item in cm.Details)
            {
                item.Computer = strOriginComputer;
            }
            #endregion

            string resultMsg = string.Empty;
            #region 退单
            om.Upflag = "N";
            // Order and checkout are saved in one call; on failure its message goes back to the
            // caller, and the log and kitchen print are skipped.
            if (!_orderMasterService.SaveOrderAndCheckout("1", ref om, ref cm, ref resultMsg))
            {
                return new APIResult { State = false, Msg = resultMsg };
            }
            #endregion
            #region 记录营业日志
            string operLogMemo = $"原单号：{originalCheckout.Payno}";
            // The business log is written only after a successful save and records the original
            // pay number.
            CommonService.SaveSystemLog("前台营业日志", operStr, operLogMemo, "消费单", originalCheckout.Billno, operId, operId);
            #endregion

            //外卖退单厨打
            if (_orderSetting != null && !_orderSetting.TogoKitchenPrint && _generalSetting != null && _generalSetting.WMReturnOrderKP)
            {
                // The return is kitchen-printed only when TogoKitchenPrint is off and
                // WMReturnOrderKP is on. With a togo record it goes through KitchenPrintMethod
                // with true; without one, the failure is logged and the order itself is printed.
                var togoItem = _togoService.GetTogoModel(billno);
                if (togoItem == null)
                {
                    Logger.RecordString($@"外卖管理界面：ReturnOrder, 单号[{billno}]获取外卖记录失败！");
                    GKitchenLabelPrinter.KitchenPrint(om, $@"[退]厨打单", null);
                }
                else
                {
                    List<UTogoModel> uTogoList = new List<UTogoModel>();
                    uTogoList.Add(togoItem);
                    KitchenPrintMethod(uTogoList, operId, true);
                }
            }
            return new APIResult { State = true };
        }

        /// <summary>
        /// Builds one anonymous object for each takeout order that FilterSourceListTogo returns for
        /// the given states.
        /// </summary>
        public APIResult GetOtherOrderData(string uuid, string states)
        {
            List<object> resultList = new List<object>();
            var data = _togoService.FilterSourceListTogo(states, "", "", true);
            if (data != null)
            {
                data.ToList().ForEach(togo =>
                {
                    decimal tmpFace = togo.ReceivableAmt != null ? togo.ReceivableAmt.Value : togo.NumCost;
                    String bankurl = string.Empty;
                    bool alipayBalance = false;
                    // A bank pay URL is built only for BD orders paid with WP: the configured
                    // web3ZfbPayUrl with a timestamp query appended; other orders get an empty
                    // string.
                    if (togo.ChBillno.StartsWith("BD") && togo.Chpaymodeno == "WP")
                    {
                        bankurl = Evmetor.Client.WinApps.POS.Common.SysConfig.GetKeyValue("web3ZfbPayUrl") + "?timestamp=" + EVMETOR.SelviRio.Globle.GetTimeStamp();
                    }
                    var resultData = new
                    {
                        CostMoney = togo.NumCost,
                        payno = togo.ChBillno.Trim(),
                        IsOrderVoucher = false,
                        Chpaymodeno = togo.Chpaymodeno,
                        ReceivableAmt = togo.ReceivableAmt,
                        BankpayUrl = bankurl,
                        IsDispatchMoney = togo.IsDispatchMoney,
                        Alipaybalance = alipayBalance
                    };
                    resultList.Add(resultData);
                });
            }
            // State is true even when no data comes back; the list is then empty.
            return new APIResult() { State = true, Data = resultList };
        }

        /// <summary>
        /// 获取外卖来源名称
        /// </summary>
        /// <param name="billno">订单编</param>
        /// <returns>来源名称</returns>
        private string GetTakeOutSourceText(string billno)
        {
            // The default name applies when no prefix matches. billno must have at least two
            // characters or Substring throws, and the prefix test is case-sensitive.
            string strDishType = "门店订单";
            if (billno.Substring(0, 2).Equals("EL"))
            {
                strDishType = "饿了么";
            }
            else if (billno.Substring(0, 2).Equals("MT"))
            {
                strDishType = "美团";
            }
            else if (billno.Substring(0, 2).Equals("WS"))
            {
                strDishType = "微餐厅";
            }
            else if (billno.Substring(0, 2).Equals("WO"))
            {
                strDishType = "扫码订单";
            }else if (billno.Substring(0, 2).Equals("BD"))
            {
                strDishType = "百度";
            }
            else if (billno.Substring(0, 2).Equals("KB"))
            {
                strDishType = "口碑";
            }
            return strDishType;
        }

        //检测估清
        //true == 通过
        //false == 不通过,已经报错
        private bool CheckWarnDish(IList<OrderDishModel> listOrderDish)
        {
            // AllDishes is reloaded on every call, and the class field is overwritten with the
            // fresh list.
            AllDishes = _dishService.GetAllDishes(false, true);

            bool r = true;
            foreach (var dishModel in listOrderDish)
            {
                // Returns false at the first dish or suit component that fails its check, and true
                // when all pass or when the list is empty.
                decimal orderCount = decimal.Parse("0.00");
                DishWarnModel w = null;
                w = _dishWarnService.GetDishWarn(dishModel.ChDishno, (string.IsNullOrEmpty(dishModel.VchSpec) ? "" : dishModel.VchSpec.Trim()));
                //检测估清，检测单品退货库存
                if (listOrderDish != null && listOrderDish.Count > 0)
                {
                    // The count is the remaining quantity summed over every line with the same
                    // trimmed dish number and spec, with null specs treated as empty. Example: two
                    // lines of one dish with 2 and 1 left are both checked against 3.
                    orderCount = listOrderDish.Where(x => x.ChDishno.Trim().Equals(dishModel.ChDishno.Trim())
                    && (x.VchSpec == null ? "" : x.VchSpec.Trim()).Equals(dishModel.VchSpec == null ? "" : dishModel.VchSpec.Trim())).Sum(x => x.NumNum - x.NumBack);
                }
                else
                {
                    orderCount = dishModel.NumNum - dishModel.NumBack;
                }
                // Each line is checked against its own warn record and Dish; per the method's
                // header comments, a false result has already reported its error.
                r = CheckOrderDishDishWarn(w, dishModel.Dish, orderCount);
                if (r == false)
                {
                    return false;

                }
                //套菜组件检测估清
                if (dishModel.SuitDetails != null && dishModel.SuitDetails.Count > 0)
                {
                    foreach (var item in dishModel.SuitDetails)
                    {
                        string strSpec = item.Spec == null ? "" : item.Spec.Trim();
                        w = _dishWarnService.GetDishWarn(item.Dishno, strSpec);
                        // SingleOrDefault gives null when the component dish is not in AllDishes
                        // and throws when the number matches more than one dish.
                        var dish = AllDishes.Where(x => x.ChDishno.Trim().Equals(item.Dishno.Trim())).SingleOrDefault();
                        //检测估清，检测单品退货库存
                        if (listOrderDish != null && listOrderDish.Count > 0)
                        {
                            // The component count is summed from order lines whose dish number and
                            // spec equal the component's, not from the component's own Num.
                            orderCount = listOrderDish.Where(x => x.ChDishno.Trim().Equals(item.Dishno.Trim())
                            && (x.VchSpec == null ? "" : x.VchSpec.Trim()).Equals(strSpec)).Sum(x => x.NumNum - x.NumBack);
                        }
                        else
                        {
                            orderCount = item.Num;
                        }
                        var result = CheckOrderDishDishWarn(w, dish, orderCount);
                        if (!result)
                        {
                            r = false;
                            return r;
                        }
                        r = true;
                    }
                }
            }
            // Reached only when every dish and component passed.
            return r;
        }
    }
}
