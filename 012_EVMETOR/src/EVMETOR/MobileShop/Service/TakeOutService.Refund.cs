/*
 * Reverses a settled take-out order after checking that it is still eligible. The order is
 * rejected if handover or day end has already covered it, or if the online check fails. For orders
 * whose origin is not BD, MT or EL, up to four payment-reversal steps run in turn. Each step finds
 * at most one checkout detail by its pay-mode code and sends a refund through the matching payment
 * helper. The stored order and checkout are then turned into negative reversal records, and the
 * order status is written back to the queue service for the listed origins. Finally, the reversal
 * is saved, logged and optionally kitchen-printed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.MobileShop.Common;
using EVMETOR.SelviRio;
using EVMETOR.SelviRio.Models;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.MobileShop.Service
{
    public partial class TakeOutService : ITakeOutService, IBaseBusiness
    {
        #region 外卖退单功能
        #region 退单功能
        /// <summary>
        /// Returns State false with a message from the first check or remote step that fails, and
        /// State true only after the local reversal is saved. operId is recorded as the authoriser
        /// on every dish and in the system log.
        /// </summary>
        private APIResult Refund(UTogoModel togoModel, string operId)
        {
            // ChBillno is used as the refund sub-sheet number; when it is empty the method stops
            // before any service is called.
            string strRefundSonSheetNo = togoModel.ChBillno; //退款子单号
            // strOperate is inserted into the handover and day-end messages; strReason stays empty
            // and becomes the Reason of every dish log written below.
            string strOperate = "退单";
            string strReason = string.Empty;
            if (string.IsNullOrEmpty(strRefundSonSheetNo))
            {
                return new APIResult()
                {
                    State = false,
                    Msg = "付款数据获取失败,请退出重新进入！"
                };
            }
            // Read for the current POS number; it is used only at the end, to decide whether a
            // refund kitchen print is sent.
            var generalSetting = SysSettingModel.GeneralSettingModel.GetGeneralSetting(ClientConfig.Current.PosNo);
            // The order is found by trimmed bill number plus pay number, and the checkout master
            // by pay number alone; both must exist to continue.
            var orderModel = _orderMasterService.GetOrderMasterModelByPayNo(strRefundSonSheetNo.Trim(), togoModel.ChPayno.Trim());//结算但未交班订单
            var checkOutMasterModel = _orderMasterService.GetCheckOutMaster(togoModel.ChPayno.Trim()); //结算单
            if (orderModel == null || checkOutMasterModel == null)
            {
                return new APIResult()
                {
                    State = false,
                    Msg = "付款数据获取失败,请退出重新进入！"
                };
            }
            //判断是否指定结算单是否以及交班
            var handoverService = EVMETOR.Middleware.ServiceProxy.Create<IHandoverService>();
            // The handover time is looked up for the order's operator (togoModel.VchOperID), not
            // for operId; null means no handover is recorded, and the check is skipped.
            var tUserHandover = handoverService.GetHandoverTime(togoModel.VchOperID);
            if (tUserHandover != null)
            {
                // Equal times also count as handed over: a checkout at 10:00 with handover at
                // 12:00 is rejected, while a checkout at 13:00 passes.
                if (checkOutMasterModel.DtOperdate <= tUserHandover) //指定结算单已经交班
                {
                    return new APIResult()
                    {
                        State = false,
                        Msg = "指定结算单已经交班，不能" + strOperate + "！"
                    };
                }
            }

            //判断是否已经日结
            ILocalSettlementService localSettlementService = EVMETOR.Middleware.ServiceProxy.Create<ILocalSettlementService>();
            // True means a day-end settlement already covers the checkout's operation date, so the
            // reversal is refused.
            bool isSetTime = localSettlementService.CheckSettime(checkOutMasterModel.DtOperdate);
            if (isSetTime)
            {
                return new APIResult()
                {
                    State = false,
                    Msg = "指定结算单已经日结，不能" + strOperate + "！"
                };
            }
            //退单时检查管家是否在线
            var checkOnline = CheckOnline(checkOutMasterModel, togoModel);
            // The result from CheckOnline is returned unchanged when its State is false, so its
            // own message reaches the caller.
            if (!checkOnline.State)
            {
                return checkOnline;
            }
            //退款后回写状态

            if (!"BD".Equals(togoModel.ChOrigin) && !"MT".Equals(togoModel.ChOrigin) && !"EL".Equals(togoModel.ChOrigin))
            {
                #region 步骤一思迅Pay退相应的现金流水
                // Step one handles pay modes ZU, ZA, ZW and ZN.
                if (checkOutMasterModel.Details != null)
                {
                    // Pay-mode codes are trimmed before comparison; SingleOrDefault gives null
                    // when nothing matches and throws InvalidOperationException when two details
                    // match.
                    var detailModel = checkOutMasterModel.Details.Where(x => "ZU".Equals(x.PayModeNo.Trim())
                    || "ZA".Equals(x.PayModeNo.Trim()) || "ZW".Equals(x.PayModeNo.Trim()) || "ZN".Equals(x.PayModeNo.Trim())).SingleOrDefault();
                    if (detailModel != null)
                    {
                        var softdogId = string.Empty;
                        // The dongle info is split on tabs; its first field is the softdog id sent
                        // with the request.
                        var dongleInfo = EVMETOR.Core.Utils.ServerUtils.ClientGetDongleInfo();
                        var dongleInfos = dongleInfo.Split('\t');
                        if (dongleInfos.Length > 0)
                        {
                            softdogId = dongleInfos[0];
                        }
                        else
                        {
                            softdogId = "00000000";
                        }

                        // A blank or whitespace-only first field is also replaced with the fixed
                        // default id.
                        if (string.IsNullOrEmpty(softdogId) || string.IsNullOrEmpty(softdogId.Trim()))
                        {
                            softdogId = "00000000";
                        }

                        var payAmount = detailModel.Payamount;//金额
                        CommonService commonService = new CommonService();
                        var useNo = string.Empty;
                        var payWay = string.Empty;
                        // A memo such as "WX-ABC123" yields payWay "WX" and useNo "ABC123". A memo
                        // with no '-' or with '-' at index 0 is used whole (trimmed), and payWay
                        // comes from the mode: ZA gives ALI, ZW gives WX, and anything else gives
                        // UNIONPAY.
                        if (detailModel.Memo.IndexOf('-') > 0)
                        {
                            useNo = detailModel.Memo.Substring(detailModel.Memo.IndexOf('-') + 1);
                            payWay = detailModel.Memo.Substring(0, detailModel.Memo.IndexOf('-'));
                        }
                        else
                        {
                            useNo = detailModel.Memo.Trim();
                            if (detailModel.PayModeNo.Trim().ToUpper() == "ZA")
                            {
                                payWay = "ALI";
                            }
                            else if (detailModel.PayModeNo.Trim().ToUpper() == "ZW")
                            {
                                payWay = "WX";
                            }
                            else
                            {
                                payWay = "UNIONPAY";//银联
                            }
                        }
                        // A new number is generated for SheetType.ZalreNoNo with pattern yyMMdd
                        // and length argument 4; the next line drops its first character before it
                        // is used as flow_no.
                        var refundZalrenoFlowNo = commonService.GenerateNewNum(SheetType.ZalreNoNo, "yyMMdd", "", 4, null);//退流水号
                        refundZalrenoFlowNo = refundZalrenoFlowNo.Substring(1, refundZalrenoFlowNo.Length - 1);

                        //向思迅Pay发送退款请求，思迅Pay：该笔流水相对应的原支付宝、微信、银联的流水号。
                        GalriNex.ZalreNoInfo ZalreNoInfo = new GalriNex.ZalreNoInfo();
                        // Total and refund amounts are both set from RealAmount, with zero
                        // discountable and undiscountable parts, so the full paid amount is
                        // requested back.
                        ZalreNoInfo.interface_type = 1;
                        ZalreNoInfo.app_name = "美食家星食客3门店系统";
                        ZalreNoInfo.softdog_id = softdogId;
                        ZalreNoInfo.branch_no = ClientConfig.Current.OwnerBranch.ChBranchno;
                        ZalreNoInfo.flow_no = refundZalrenoFlowNo;
                        ZalreNoInfo.total_amount = detailModel.RealAmount.ToString();
                        ZalreNoInfo.discountable_amount = "0.00";
                        ZalreNoInfo.undiscountable_amount = "0.00";
                        ZalreNoInfo.server_ip = _mobliePaySetting.EvmetorServerip;
                        // A checkout whose Computer text contains "微餐厅3" uses the WCT id, and any
                        // other checkout uses the store id; a missing id ends the refund before
                        // any request is sent.
                        if (checkOutMasterModel.Computer.Contains("微餐厅3"))
                        {
                            if (string.IsNullOrEmpty(_mobliePaySetting.ZalreNo_WCT_ID))
                            {
                                return new APIResult()
                                {
                                    State = false,
                                    Msg = "微餐厅3思迅Pay没有配置，请到【设置--移动支付--微餐厅3思迅Pay设置】界面配置后重试！"
                                };
                            }
                            ZalreNoInfo.zalreno_id = _mobliePaySetting.ZalreNo_WCT_ID;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(_mobliePaySetting.ZalreNo_ID))
                            {
                                return new APIResult()
                                {
                                    State = false,
                                    Msg = "门店思迅Pay没有配置，请到【设置--移动支付--思迅Pay设置】界面配置后重试！"
                                };
                            }
                            ZalreNoInfo.zalreno_id = _mobliePaySetting.ZalreNo_ID;
                        }
                        ZalreNoInfo.order_title = "条码支付-" + ClientConfig.Current.OwnerBranch.VchCompany;
                        ZalreNoInfo.refund_amount = detailModel.RealAmount.ToString();
                        ZalreNoInfo.EnableQueryOrderBtn = 0;
                        ZalreNoInfo.pay_way = payWay;
                        // The original trade time is taken from the detail's DtOperdate, formatted
                        // as yyyy-MM-dd HH:mm:ss.
                        ZalreNoInfo.OrgTradeTime = detailModel.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss");
                        ZalreNoInfo.branch_name = ClientConfig.Current.OwnerBranch.VchCompany;
                        ZalreNoInfo.evmetor_posid = ClientConfig.Current.PosNo;
                        ZalreNoInfo.evmetor_oper_id = Singleton<OperatorModel>.Instance.VchOperID;
                        ZalreNoInfo.evmetor_oper_name = Singleton<OperatorModel>.Instance.VchOperator;
                        ZalreNoInfo.out_trade_no = useNo;
                        string lockSerialNo = "";
                        // The lock serial is filled only when the dongle info has at least six
                        // fields, and then holds the last 8 characters of the second field. For
                        // example, "ABCDEFGHIJ" becomes "CDEFGHIJ", a shorter field is kept whole,
                        // and otherwise the value stays empty.
                        if (dongleInfos.Length >= 6)
                        {
                            if (dongleInfos[1].Length > 8)
                            {
                                lockSerialNo = dongleInfos[1].Substring(dongleInfos[1].Length - 8, 8);
                            }
                            else
                            {
                                lockSerialNo = dongleInfos[1];
                            }
                        }
                        ZalreNoInfo.lock_serial_no = lockSerialNo;
                        // The request is passed through the static
                        // GalriNex.JalvinoPayInput.PayReq, MainS runs it, and the answer is read
                        // from the static JalvinoPayOutput.PayRsp, so these three steps must keep
                        // this order.
                        GalriNex.JalvinoPayInput.PayReq = ZalreNoInfo;
                        GalriNex.PayMain PayMain = new GalriNex.PayMain();
                        PayMain.MainS();
                        var PayRsp = GalriNex.JalvinoPayOutput.PayRsp;
                        var tradeflag = PayRsp.tradeflag.ToString();
                        // A tradeflag of "0" is a failure unless msg contains "订单已全额退款"; an
                        // already fully refunded payment therefore lets the reversal continue.
                        if (tradeflag == "0" && !PayRsp.msg.Contains("订单已全额退款"))
                        {
                            return new APIResult()
                            {
                                State = false,
                                Msg = "取消思迅Pay退款！" + PayRsp.msg
                            };
                        }
                        //判断是否终止退款,true终止退款
                        var IsStopAliRefund = IniFileHelper.GetLocalSysParam("para", "IsStopAliRefund", "false", Application.StartupPath + "\\Data\\HidePara.ini");
                        // The HidePara.ini flag is read after the remote refund has been sent;
                        // when it is "true", the method stops before the local reversal unless the
                        // payment was already fully refunded.
                        if (IsStopAliRefund == "true" && !PayRsp.msg.Contains("订单已全额退款"))
                        {
                            return new APIResult()
                            {
                                State = false,
                                Msg = "终止移动支付退款"
                            };
                        }
                    }
                }
                #endregion
                #region 步骤二微餐饮以微信自身退款
                // Step two handles the WP pay mode, and chooses between the order-queue refund and
                // a direct refund request.
                if (checkOutMasterModel.Details != null)
                {
                    var detailModel = checkOutMasterModel.Details.Where(x => "WP".Equals(x.PayModeNo.Trim())).SingleOrDefault();
                    if (detailModel != null)
                    {
                        var chOrigin = "";
                        UTmpOrderdishQuModel uTmpOrderdishQuModel = null;
                        // The queue record is looked up by old bill number only when online, and
                        // its origin is the first two characters of its Billno. Offline, chOrigin
                        // stays empty and the direct-request branch is taken.
                        if (ClientConfig.Current.IsOnLine)
                        {
                            uTmpOrderdishQuModel = _uTmpOrderdishQuService.GetUTmpOrderdishQuByOldBillNo(checkOutMasterModel.Billno.Trim(), ClientConfig.Current.BranchNo);//get on line
                            chOrigin = uTmpOrderdishQuModel != null ? uTmpOrderdishQuModel.Billno.Substring(0, 2) : "";
                        }
                        // The queue refund is used only for origin WS with a Payflag of "Y"
                        // (case-insensitive); every other case sends its own request.
                        if (chOrigin.Equals("WS") && uTmpOrderdishQuModel != null && !string.IsNullOrEmpty(uTmpOrderdishQuModel.Payflag) && uTmpOrderdishQuModel.Payflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                        {
                            var refundAmount = new decimal(0);
                            var zalrenoAmount = detailModel.Payamount;//金额
                            refundAmount = -zalrenoAmount;
                            // Payamount 12.345 is negated to -12.345, taken absolute as 12.345,
                            // rounded away from zero to 12.35, and multiplied into 1235. Here a
                            // result of 0 skips the call, whereas the other branch rejects 0.
                            var refund_Money = (int)(Math.Round(Math.Abs(refundAmount), 2, MidpointRounding.AwayFromZero) * 100);
                            if (refund_Money != 0)
                            {
                                var result = NORVANIXHelper.WSOrderOper.Invoke(uTmpOrderdishQuModel.Orderno);
                                if (result == null)
                                    return new APIResult() { State = false, Msg = "微订单微信退款失败！" };
                                // Only states "1" and "5" are accepted; any other state fails, and
                                // the message includes state and reason when a reason is present.
                                if (!result.state.Equals("1") && !result.state.Equals("5"))
                                {
                                    if (string.IsNullOrEmpty(result.message))
                                        return new APIResult() { State = false, Msg = "微订单微信退款失败！" };
                                    return new APIResult() { State = false, Msg = $"微订单微信退款失败！状态：{result.state}，原因：{result.message}！" };
                                }
                            }
                        }
                        else
                        {
                            var refundAmount = new decimal(0);
                            var zalrenoAmount = detailModel.Payamount;//金额
                            refundAmount = -zalrenoAmount;
                            var softdogId = string.Empty;
                            var dongleInfo = EVMETOR.Core.Utils.ServerUtils.ClientGetDongleInfo();
                            var dongleInfos = dongleInfo.Split('\t');
                            if (dongleInfos.Length > 0)
                            {
                                softdogId = dongleInfos[0];
                            }
                            else
                            {
                                softdogId = "00000000";
                            }
                            if (string.IsNullOrEmpty(softdogId) || string.IsNullOrEmpty(softdogId.Trim()))
                            {
                                softdogId = "00000000";
                            }
                            CommonService commonService = new CommonService();
                            #region 向思迅Wxpay退款请求
                            // The flow number comes from SheetType.WxPayNo and, unlike step one,
                            // is used without dropping a character.
                            var refundZalrenoFlowNo = commonService.GenerateNewNum(SheetType.WxPayNo, "yyMMdd", "", 4, null);//退流水号
                            var body = "条码支付-" + ClientConfig.Current.OwnerBranch.VchCompany;
                            var refund_Money = (int)(Math.Round(Math.Abs(refundAmount), 2, MidpointRounding.AwayFromZero) * 100);
                            // A refund that rounds to 0 hundredths, such as a Payamount of 0.004,
                            // is refused here with a request to use another payment method.
                            if (refund_Money == 0)
                            {
                                return new APIResult()
                                {
                                    State = false,
                                    Msg = "微信退款金额为0，请使用其它支付方式！"
                                };
                            }
                            DalreVo.WxPayInfo wxPayInfo = new DalreVo.WxPayInfo(); //退款
                            wxPayInfo.app_name = "美食家星食客3门店系统";
                            wxPayInfo.appid = _mobliePaySetting.Appid;
                            wxPayInfo.mch_id = _mobliePaySetting.WXPayMchId;
                            // The sub-merchant id is chosen by the same "微餐厅3" test on the
                            // checkout's Computer text as in step one, and a missing id aborts the
                            // refund.
                            if (checkOutMasterModel.Computer.Contains("微餐厅3"))
                            {
                                var wct3sub_mch_id = CommonService.GetWct3WxSubMchId();
                                if (string.IsNullOrEmpty(wct3sub_mch_id))
                                {
                                    return new APIResult()
                                    {
                                        State = false,
                                        Msg = "微餐厅3微信支付没有配置，请到【设置--移动支付设置--微餐厅3微信支付设置】界面配置后重试！"
                                    };
                                }
                                wxPayInfo.sub_mch_id = wct3sub_mch_id;
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(_mobliePaySetting.wxpay_sub_mch_id))
                                {
                                    return new APIResult()
                                    {
                                        State = false,
                                        Msg = "门店微信支付没有配置，请到【设置--移动支付设置--微信支付设置】界面配置后重试！"
                                    };
                                }
                                wxPayInfo.sub_mch_id = _mobliePaySetting.wxpay_sub_mch_id;
                            }
                            wxPayInfo.key = _mobliePaySetting.WXAppkey;
                            wxPayInfo.wxpay_serverip = _mobliePaySetting.WXServerip;
                            wxPayInfo.body = body;
                            // refund_fee is the integer in hundredths. total_fee_enc is that same
                            // number as a string, encrypted by RsaEncryptStr with "DalreVo" as its
                            // first argument, so total and refund are equal.
                            wxPayInfo.refund_fee = refund_Money;
                            wxPayInfo.sell_way = "B";
                            wxPayInfo.branch_no = ClientConfig.Current.OwnerBranch.ChBranchno;
                            wxPayInfo.appid = _mobliePaySetting.Appid;
                            wxPayInfo.flow_no = refundZalrenoFlowNo;
                            wxPayInfo.total_fee_enc = NORVANIXHelper.RsaEncryptStr.Invoke("DalreVo", refund_Money.ToString());

                            // The whole memo is sent as out_trade_no, with no splitting on '-'.
                            var out_trade_no = detailModel.Memo;
                            wxPayInfo.out_trade_no = out_trade_no;
                            wxPayInfo.softdog_id = softdogId;
                            string lockSerialNo = "";
                            if (dongleInfos.Length >= 6)
                            {
                                if (dongleInfos[1].Length > 8)
                                {
                                    lockSerialNo = dongleInfos[1].Substring(dongleInfos[1].Length - 8, 8);
                                }
                                else
                                {
                                    lockSerialNo = dongleInfos[1];
                                }
                            }
                            wxPayInfo.lock_serial_no = lockSerialNo;
                            var wxpayMain = new DalreVo.EvmetorWxpayMain();

                            //向思迅Pay发送退款请求
                            var WxReturnToProduct = wxpayMain.Main(wxPayInfo);
                            var wxPayStatus = WxReturnToProduct.wxpay_tradeflag.ToString();
                            // Failure is judged from err_code_des containing "订单已全额退款", while the
                            // message shown to the user uses return_msg.
                            if (wxPayStatus == "0" && !WxReturnToProduct.err_code_des.Contains("订单已全额退款"))
                            {
                                //退款失败
                                return new APIResult()
                                {
                                    State = false,
                                    Msg = "取消微信退款!" + WxReturnToProduct.return_msg
                                };
                            }
                            //判断是否终止退款
                            var IsStopAliRefund = IniFileHelper.GetLocalSysParam("para", "IsStopAliRefund", "false", Application.StartupPath + "\\Data\\HidePara.ini");
                            // This is the same HidePara.ini stop flag as in step one, again
                            // checked after the remote refund call.
                            if (IsStopAliRefund == "true" && !WxReturnToProduct.err_code_des.Contains("订单已全额退款"))
                            {
                                return new APIResult()
                                {
                                    State = false,
                                    Msg = "终止移动支付退款"
                                };
                            }
                            #endregion
                        }
                    }
                }
                #endregion
                #region 步骤三支付宝原单退款
                if (checkOutMasterModel.Details != null)
                {
                    // Step three handles the UU pay mode and uses the detail memo as the original
                    // trade number.
                    var detailModel = checkOutMasterModel.Details.Where(x => "UU".Equals(x.PayModeNo.Trim())).SingleOrDefault();
                    if (detailModel != null)
                    {
                        var softdogId = string.Empty;
                        var dongleInfo = EVMETOR.Core.Utils.ServerUtils.ClientGetDongleInfo();
                        var dongleInfos = dongleInfo.Split('\t');
                        if (dongleInfos.Length > 0)
                        {
                            softdogId = dongleInfos[0];
                        }
                        else
                        {
                            softdogId = "00000000";
                        }
                        if (string.IsNullOrEmpty(softdogId) || string.IsNullOrEmpty(softdogId.Trim()))
                        {
                            softdogId = "00000000";
                        }
                        var refundAmount = detailModel.Payamount;//金额
                        CommonService commonService = new CommonService();
                        //生成退款流水号
                        var tradeNo = detailModel.Memo;
                        // The flow number is generated with SheetType.ZFBPayNo and used unchanged.
                        var refundZalrenoFlowNo = commonService.GenerateNewNum(SheetType.ZFBPayNo, "yyMMdd", "", 4, null);//退流水号
                        //先删除AliV2Input.ini
                        var filePath2 = Application.StartupPath + "\\AliV2Input.ini";
                        // Any AliV2Input.ini file in the start-up folder is deleted before the
                        // request object is built.
                        if (File.Exists(filePath2))
                        {
                            File.Delete(filePath2);
                        }
                        #region 向思迅Pay发送退款请求
                        ObneNex.AlipayV2PayInfo aliPayInfo = new ObneNex.AlipayV2PayInfo();
                        // An empty alipay_store_id falls back to the branch number.
                        aliPayInfo.store_id = string.IsNullOrEmpty(_mobliePaySetting.alipay_store_id) ? ClientConfig.Current.OwnerBranch.ChBranchno : _mobliePaySetting.alipay_store_id;
                        aliPayInfo.sell_way = "B";
                        // The total is encrypted with "ObneNex" as the first argument, while
                        // refund_amount at the line further down sends the same RealAmount in
                        // plain text.
                        aliPayInfo.total_amount_enc = NORVANIXHelper.RsaEncryptStr.Invoke("ObneNex", detailModel.RealAmount.ToString());
                        aliPayInfo.app_id = _mobliePaySetting.alipay_appid;
                        aliPayInfo.subject = "条码支付-" + ClientConfig.Current.OwnerBranch.VchCompany;
                        aliPayInfo.app_name = "美食家星食客3门店系统";
                        aliPayInfo.softdog_id = softdogId;
                        aliPayInfo.branch_no = ClientConfig.Current.OwnerBranch.ChBranchno;
                        aliPayInfo.discountable_amount = "0.00";
                        aliPayInfo.undiscountable_amount = "0.00";
                        // int.Parse throws FormatException when IsAliPayAuthorization is empty or
                        // not numeric. With "0", the local private and public keys are attached;
                        // any other value leaves them unset.
                        aliPayInfo.is_isv_auth = int.Parse(_mobliePaySetting.IsAliPayAuthorization);
                        if (_mobliePaySetting.IsAliPayAuthorization == "0")
                        {
                            aliPayInfo.privite_key_str = _mobliePaySetting.alipay_key;
                            aliPayInfo.alipay_publick_key_str = _mobliePaySetting.alipay_public_key;
                        }
                        // The server address reuses WXServerip, not a separate setting.
                        aliPayInfo.server_ip = _mobliePaySetting.WXServerip;
                        aliPayInfo.refund_amount = detailModel.RealAmount.ToString();
                        aliPayInfo.flow_no = refundZalrenoFlowNo;
                        aliPayInfo.trade_no = tradeNo;
                        string lockSerialNo = "";
                        if (dongleInfos.Length >= 6)
                        {
                            if (dongleInfos[1].Length > 8)
                            {
                                lockSerialNo = dongleInfos[1].Substring(dongleInfos[1].Length - 8, 8);
                            }
                            else
                            {
                                lockSerialNo = dongleInfos[1];
                            }
                        }
                        aliPayInfo.lock_serial_no = lockSerialNo;
                        var aliPayMain = new ObneNex.EvmetorAlipay2Main();

                        //向思迅Pay发送退款请求
                        var aliReturnToProduct = aliPayMain.Main(aliPayInfo);
                        var aliPayStatus = aliReturnToProduct.tradeflag.ToString();
                        // A tradeflag of "0" fails unless sub_msg contains "交易已经关闭", which lets a
                        // closed trade continue to the local reversal.
                        if (aliPayStatus == "0" && !aliReturnToProduct.sub_msg.Contains("交易已经关闭"))
                        {
                            //退款失败
                            return new APIResult()
                            {
                                State = false,
                                Msg = "取消支付宝退款!" + aliReturnToProduct.sub_msg
                            };
                        }
                        //判断是否终止退款
                        var IsStopAliRefund = IniFileHelper.GetLocalSysParam("para", "IsStopAliRefund", "false", Application.StartupPath + "\\Data\\HidePara.ini");
                        if (IsStopAliRefund == "true" && !aliReturnToProduct.sub_msg.Contains("交易已经关闭"))
                        {
                            return new APIResult()
                            {
                                State = false,
                                Msg = "终止移动支付退款"
                            };
                        }
                        #endregion
                    }
                }
                #endregion
                #region 步骤四
                //商慧一卡通付款退款
                if (checkOutMasterModel.Details != null)
                {
                    // Step four handles the Z7 card mode, which can only be refunded while the
                    // client is online.
                    var detailModel = checkOutMasterModel.Details.Where(x => "Z7".Equals(x.PayModeNo.Trim())).SingleOrDefault();
                    if (detailModel != null)
                    {
                        if (!ClientConfig.Current.IsOnLine)
                        {
                            return new APIResult()
                            {
                                State = false,
                                Msg = "没有联网不能使用商慧一卡通付款！"
                            };
                        }
                        // The parameter service at ServerAddress supplies the card-system
                        // settings. The first parameters named exactly Z7Key, Z7OperId, Z7Port and
                        // Z7ServerAddress are used, and if any of them is absent the refund
                        // aborts.
                        var sysParameterService = Middleware.ServiceProxy.Create<ISysParameterService>(ClientConfig.Current.ServerAddress);
                        //获取管家中的商惠接口配置
                        var parameters = sysParameterService.GetParameters();
                        var keyParam = parameters.Where(a => a.VchParameter.Equals("Z7Key")).FirstOrDefault();
                        var operIdParam = parameters.Where(a => a.VchParameter.Equals("Z7OperId")).FirstOrDefault();
                        var portParam = parameters.Where(a => a.VchParameter.Equals("Z7Port")).FirstOrDefault();
                        var serverAddressParam = parameters.Where(a => a.VchParameter.Equals("Z7ServerAddress")).FirstOrDefault();
                        if (keyParam == null || operIdParam == null || portParam == null || serverAddressParam == null)
                        {
                            return new APIResult()
                            {
                                State = false,
                                Msg = "门店未配置商慧接口信息！不能使用商慧一卡通付款"
                            };
                        }
                        // The constructor takes address, port, oper id and key, in that order,
                        // from the four parameter values.
                        var manager = new SelviRioManager(serverAddressParam.VchValue, portParam.VchValue, operIdParam.VchValue, keyParam.VchValue);
                        var shResult = new ResponseModel();
                        try
                        {
                            // The card number comes from the detail memo, and both consume and
                            // saving amounts are RealAmount; the fixed type and code strings are
                            // sent as they stand.
                            var uploadVipManager = new RequestModel<VipManageModel>
                            {
                                Data = new VipManageModel
                                {
                                    as_type = "4",
                                    as_vipNo = detailModel.Memo,
                                    oper_id = "0000",
                                    branch_no = "0000",
                                    as_flow_no = string.Empty,
                                    adec_consume_num = 0,
                                    adec_consume_amt = detailModel.RealAmount,
                                    adec_sav_amt = detailModel.RealAmount,
                                    as_card_pass = string.Empty,
                                    memo = Globle.OperId
                                },
                                Timestamp = Globle.GetTimeStamp()
                            };

                            shResult = manager.Business(Globle.VipManage, uploadVipManager);
                            // Code "1" is treated as failure and returns the service's own
                            // message; any other code lets the reversal continue.
                            if (shResult.Code.Equals("1"))
                            {
                                return new APIResult()
                                {
                                    State = false,
                                    Msg = shResult.Message
                                };
                            }

                        }
                        catch (Exception)
                        {
                            // Any exception thrown while building or sending the request is
                            // reported as a connection failure, and the exception details are not
                            // kept.
                            return new APIResult()
                            {
                                State = false,
                                Msg = "商慧服务连接失败!"
                            };
                        }
                    }
                }
                #endregion
            }
            //生成本地退款消费单返回消费单号
            var orderMasterModel = orderModel;
            // Dishes from every table of the order are gathered into one list so that each can be
            // reversed in the same way.
            List<OrderDishModel> lstOrderDish = new List<OrderDishModel>();
            orderMasterModel.Tables.ToList().ForEach(x =>
            {
                lstOrderDish.AddRange(x.OrderDishes);
            });
            foreach (var orderDish in lstOrderDish)
            {
                // A dish with NumNum 3 and NumBack 1 gives num 2, and ends with NumNum 0 and
                // NumBack 2; ChUpflag "N" marks it for upload.
                var num = orderDish.NumNum - orderDish.NumBack;
                var numPriceAdd = orderDish.NumPriceAdd;
                orderDish.ChUpflag = "N";
                orderDish.NumNum = 0;
                orderDish.NumBack = num;
                orderDish.NumPriceAddSuit = -orderDish.NumPriceAddSuit;
                if (orderDish.Memo != null && orderDish.Memo.Count > 0)
                {
                    foreach (var memoModel in orderDish.Memo)
                    {
                        // A memo with NumNum 2 and NumBack 0 becomes NumNum 0 and NumBack 2. A
                        // non-positive net, such as 1 and 2, instead becomes NumBack 0 and NumNum
                        // -1.
                        var nummemo = memoModel.NumNum - memoModel.NumBack;
                        if (nummemo > 0)
                        {
                            memoModel.NumNum = 0;
                            memoModel.NumBack = nummemo;
                        }
                        else
                        {
                            memoModel.NumBack = 0;
                            memoModel.NumNum = nummemo;
                        }
                        memoModel.ChUpflag = "N";
                    }
                }
                // The allowance is always negated, but the member count is negated only when
                // ChMcountflag is "Y" or "C".
                orderDish.NumAllowance = -orderDish.NumAllowance;
                if (orderDish.ChMcountflag == "Y" || orderDish.ChMcountflag == "C")
                {
                    orderDish.NumMcount = -orderDish.NumMcount;
                }
                // operId becomes the authoriser on each dish, while the log below records the
                // current operator singleton for both OperID and Impower.
                orderDish.vch_impower = operId;//记录授权人，便于传单时候获取信息，任传就授权给谁
                // Qty is computed after the reset, so the example dish above logs 0 - 2 = -2.
                orderDish.Logs.Add(new OrderDishLogModel()
                {
                    OrderDishId = orderDish.UUID,
                    Operdate = DateTime.Now,
                    OperID = Singleton<OperatorModel>.Instance.VchOperID,
                    Upflag = "N",
                    Memo = "退单",
                    Qty = orderDish.NumNum - orderDish.NumBack,
                    Type = Convert.ToInt32(OrderDishLogType.退单).ToString(),//返回枚举int类型的string
                    Impower = Singleton<OperatorModel>.Instance.VchOperID,
                    Reason = strReason
                });
            }
            // The checkout becomes the reversal record: Unpayno keeps the original Payno, the
            // totals are negated, State becomes "T", and the operator and date are updated.
            var tcheckOutMaster = checkOutMasterModel;
            tcheckOutMaster.Unpayno = checkOutMasterModel.Payno;
            tcheckOutMaster.Discount = -checkOutMasterModel.Discount;
            tcheckOutMaster.Cost = -checkOutMasterModel.Cost;
            tcheckOutMaster.Present = -checkOutMasterModel.Present;
            tcheckOutMaster.PayDiscount = -checkOutMasterModel.PayDiscount;
            tcheckOutMaster.Allowance = -checkOutMasterModel.Allowance;
            tcheckOutMaster.State = "T";
            tcheckOutMaster.Upflag = "N";
            tcheckOutMaster.OperID = Singleton<OperatorModel>.Instance.VchOperID;
            tcheckOutMaster.DtOperdate = DateTime.Now;
            // Each payment detail is negated field by field, so a Payamount of 50 becomes -50 and
            // the saved reversal cancels the original sums.
            foreach (var checkDetail in tcheckOutMaster.Details)
            {
                checkDetail.Upflag = "N";
                checkDetail.Payamount = -checkDetail.Payamount;
                checkDetail.Change = -checkDetail.Change;
                checkDetail.ChangeRmb = -checkDetail.ChangeRmb;
                checkDetail.RealAmount = -checkDetail.RealAmount;
                checkDetail.Face = -checkDetail.Face;
            }
            var retMsg = string.Empty;
            orderMasterModel.Upflag = "N"; //订单主表同步标志
            // The queue status is written back before saving only when ChOrigin is set and VchMemo
            // lacks "WCT3". For WS, BD, MT or EL, codes "4" and "7" are passed as they stand, and
            // a failure aborts with retMsg or a default message.
            if (!string.IsNullOrEmpty(togoModel.ChOrigin) && !togoModel.VchMemo.Contains("WCT3")) //微商城等
            {
                if (togoModel.ChOrigin.Equals("WS") || togoModel.ChOrigin.Equals("BD") || togoModel.ChOrigin.Equals("MT") || togoModel.ChOrigin.Equals("EL"))
                {
                    //回写单据状态退单中
                    var b = _uTmpOrderdishQuService.UpdateWSReturnOrderStatus(checkOutMasterModel.Billno, ClientConfig.Current.BranchNo, "4", "7", ref retMsg);
                    if (!b)
                    {
                        if (!string.IsNullOrEmpty(retMsg))
                        {
                            return new APIResult()
                            {
                                State = false,
                                Msg = string.Format("已结算：退单失败。原因：{0}", retMsg)
                            };
                        }
                        else
                        {
                            return new APIResult()
                            {
                                State = false,
                                Msg = "已结算：退单失败。原因：回写总部单据状态失败！"
                            };
                        }
                    }
                }
            }

            // The computer label "POS机:" plus the machine name is passed to CutString with limit
            // 30, and set on the master and on every detail.
            var computerName = string.Format("POS机:{0}", Computer.Instance.ComputerName);
            computerName = CommonService.CutString(computerName, 30, true);
            tcheckOutMaster.Computer = computerName;
            foreach (var checkDetail in tcheckOutMaster.Details)
            {
                checkDetail.Computer = computerName;
            }
            // retMsg is cleared so that text left from the status write-back cannot appear as a
            // save error.
            retMsg = "";
            // Order and reversal checkout are saved together with mode "1"; on success the system
            // log records the original pay number and the new checkout Billno.
            if (_orderMasterService.SaveOrderAndCheckout("1", ref orderMasterModel, ref tcheckOutMaster, ref retMsg))
            {
                var billNo = string.Format("原单号：{0}", tcheckOutMaster.Unpayno);
                CommonService.SaveSystemLog("前台营业日志", "外卖已结算退单", billNo, "消费单", tcheckOutMaster.Billno, operId, operId);
                //退单厨打
                if (_generalSetting != null && generalSetting != null && generalSetting.WMReturnOrderKP)
                {
                    var togoModels = new List<UTogoModel>();
                    togoModels.Add(togoModel);
                    KitchenPrintMethod(togoModels, operId, true);   
                }
                return new APIResult()
                {
                    State = true
                };
            }
            else
            {
                // On save failure, the four listed origins get status "3" written back, keyed by
                // togoModel.ChBillno rather than the checkout Billno. If that write also fails,
                // its message is returned instead of the save error.
                if (!string.IsNullOrEmpty(togoModel.ChOrigin))
                {
                    if (togoModel.ChOrigin.Equals("WS") || togoModel.ChOrigin.Equals("BD") || togoModel.ChOrigin.Equals("MT") || togoModel.ChOrigin.Equals("EL"))
                    {
                        var msg = string.Empty;
                        if (!_uTmpOrderdishQuService.UpdateWSReturnOrderStatus(togoModel.ChBillno, ClientConfig.Current.BranchNo, "3", string.Empty, ref msg))
                        {
                            return new APIResult() { State = false, Msg = msg };
                        }
                    }
                }
                return new APIResult()
                {
                    State = false,
                    Msg = retMsg
                };
            }
        }
        #endregion
        #endregion
    }
}
