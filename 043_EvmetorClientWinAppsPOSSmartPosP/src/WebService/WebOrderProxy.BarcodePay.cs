/*
 * Takes a scanned customer payment barcode and charges it through one of three gateways: WeChat
 * Pay under pay mode "WX", Alipay under "ZFB", or a gateway under "SXP". Each method looks up its
 * entry in SystemParmProxy.payModeDataList, validates input, reads settings from the shared
 * SysEnvironment.PayParms dictionary, and gets a flow number from GenerateAuthorizePayTradeNo. It
 * then fills a gateway request with the logged-in operator's tenant and branch data and sends it
 * once. A "buyer still paying" reply leads to up to six repeat queries on the same request, five
 * seconds apart. A paid reply becomes a CheckoutDetailModel inside an SQLResult, and every
 * failure, including any exception, is reported through ErrMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using DalreVo;
using ObneNex;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using GalriNex;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 订单相关WebService操作
    /// </summary>
    public partial class WebOrderProxy : WebBaseMobileShopProxy
    {
        #region 微信支付条码付款
        /// <summary>
        /// 微信支付条码付款
        /// </summary>
        /// <param name="dCurAmt">付款金额</param>
        /// <param name="payCode">付款条码</param>
        /// <returns></returns>
        public SQLResult<CheckoutDetailModel> WPCheckout(decimal dCurAmt, string payCode)
        {
            // Every exit returns this object, and an empty ErrMessage marks success. The early
            // validation returns leave Data unassigned, so callers should read ErrMessage before
            // Data.
            SQLResult<CheckoutDetailModel> retResult = new SQLResult<CheckoutDetailModel>();
            try
            {
                // FirstOrDefault gives null when no "WX" entry exists and takes the first one when
                // several share the code. This entry later supplies the name, code and rate
                // written into the detail record.
                PayModeData payModeDataT = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == "WX").FirstOrDefault();
                // Rejects both a missing entry and an entry whose ToString() yields an empty
                // string.
                if (payModeDataT == null || string.IsNullOrEmpty(payModeDataT.ToString()))
                {
                    retResult.ErrMessage = "微信支付未启用!";
                    return retResult;
                }

                if (string.IsNullOrEmpty(payCode))
                {
                    retResult.ErrMessage = "手机条码不能为空!";
                    return retResult;
                }

                // Zero and negative amounts stop here, so the Math.Abs in the cent conversion
                // below only ever sees a positive value.
                if (dCurAmt <= 0)
                {
                    retResult.ErrMessage = "销售付款金额不能小于等于0!";
                    return retResult;
                }

                // All three methods share this dictionary. A null or empty dictionary stops the
                // payment before any gateway call is made.
                Dictionary<string, string> dict_wxpayparam = SysEnvironment.PayParms;

                if (dict_wxpayparam == null || dict_wxpayparam.Count == 0)
                {
                    retResult.ErrMessage = @"提示：可能是未【开通】该支付方式，或者数据下传出现丢失!";
                    return retResult;
                }

                // All four settings are looked up with the "WX" code as the first argument. They
                // become appid, mch_id, sub_mch_id and key in the request.
                string Wx_appid = this.GetParamValue(payModeDataT.PayModeCode, "wx_app_id", dict_wxpayparam);
                string Wx_mchid = this.GetParamValue(payModeDataT.PayModeCode, "wx_mch_id", dict_wxpayparam);
                string Sub_mchid = this.GetParamValue(payModeDataT.PayModeCode, "wx_sub_mch_id", dict_wxpayparam);
                string Wx_Key = this.GetParamValue(payModeDataT.PayModeCode, "WxPayMd5Key", dict_wxpayparam);

                // The flow number must exist before the request is built because it becomes
                // payInfo.flow_no, which every repeat query reuses unchanged. Any error text
                // aborts before money is requested.
                SQLResult<string> tradeNoCreateResult = GenerateAuthorizePayTradeNo();
                if (!string.IsNullOrEmpty(tradeNoCreateResult.ErrMessage))
                {
                    retResult.ErrMessage = "生成订单号异常";
                    return retResult;
                }

                GLog.Instance.WriteLog(string.Format("开始进行线上微信付款", dCurAmt), GLogEnum.Log);

                string wx_flow_no = string.Empty;

                DalreVo.WxPayInfo payInfo = new DalreVo.WxPayInfo();
                //必须有前台传入参数
                payInfo.app_name = "美食家3";
                payInfo.appid = Wx_appid;
                payInfo.mch_id = Wx_mchid;
                payInfo.sub_mch_id = Sub_mchid;
                payInfo.key = Wx_Key;
                payInfo.wxpay_serverip = "pay.example";

                string softdog_id = string.Empty;
                // softdog_id is the tenant code followed directly by the branch code. For example,
                // tenant "T01" and branch "B02" give "T01B02".
                payInfo.softdog_id = string.Format("{0}{1}", SysEnvironment.LoginData.OperatorData.TenantCode, SysEnvironment.LoginData.OperatorData.BranchCode);
                payInfo.flow_no = tradeNoCreateResult.Data;
                payInfo.body = "条码支付-" + SysEnvironment.LoginData.OperatorData.TenantName + @"-" + SysEnvironment.LoginData.OperatorData.BranchName;
                // The amount goes to the gateway in cents and encrypted. The value is made
                // absolute, rounded to two places with halves away from zero, multiplied by 100
                // and converted to int. For example, 12.345 becomes 12.35, then 1235.00, then
                // "1235" before RsaEncryptStr. An amount beyond int range makes Convert.ToInt32
                // throw, and the catch reports that as a failed payment.
                payInfo.total_fee_enc = RsaEncryptStr("DalreVo", System.Convert.ToInt32(decimal.Round(System.Math.Abs(dCurAmt), 2, MidpointRounding.AwayFromZero) * 100).ToString());
                string out_trade_no = string.Empty;
                payInfo.out_trade_no = string.Empty;
                payInfo.refund_fee = 0;
                payInfo.sell_way = "A";
                payInfo.branch_no = SysEnvironment.LoginData.OperatorData.BranchId.ToString();

                payInfo.EnableQueryOrderBtn = 1;

                // interface_type 6 goes with the first barcode charge, and the polling loop
                // switches this same object to 3. auth_code carries the scanned barcode.
                payInfo.interface_type = 6;
                payInfo.auth_code = payCode;

                string Lock_serial_no = "00000000";

                payInfo.lock_serial_no = Lock_serial_no;

                string tradeNo = "";
                CheckoutDetailModel detail = new CheckoutDetailModel();

                string open_id = string.Empty;
                // out_trade_no is sent as an empty string. The out_trade_no from the gateway's
                // reply is what ends up in the record's Memo.
                payInfo.out_trade_no = open_id;
                DalreVo.EvmetorWxpayMain wxpayMain = new EvmetorWxpayMain();
                // One blocking call sends the charge and returns the reply. Its wxpay_tradeflag
                // decides which branch runs below.
                DalreVo.WxReturnToProduct retProduct = wxpayMain.Main(payInfo);

                // A tradeflag of "0" is handled as not paid on this call. Every other value falls
                // to the else branch and is recorded as paid.
                if (retProduct.wxpay_tradeflag.ToString() == "0")
                {
                    // Only err_code "USERPAYING" leads to polling. Any other code with tradeflag
                    // "0" returns a failure at once.
                    if (retProduct.err_code == "USERPAYING")
                    {
                        // The failure message is set before polling and cleared only by a paid
                        // query. If all six queries fail, the method still returns this message,
                        // with an unfilled detail in Data.
                        retResult.ErrMessage = "付款失败!";
                        int iTradeQuery = 6;
                        // Each of the six rounds first sleeps 5000 ms on the calling thread, so
                        // this loop can block for about 30 seconds before giving up.
                        for (int i = 1; i <= iTradeQuery; i++)
                        {
                            System.Threading.Thread.Sleep(5000);
                            // The same payInfo, still carrying its flow_no and auth_code, is
                            // resent with interface_type 3. It stays 3 for the remaining rounds.
                            payInfo.interface_type = 3;
                            DalreVo.WxReturnToProduct retProductQuery = wxpayMain.Main(payInfo);
                            // Only tradeflag "1" ends polling as paid. Any other reply just waits
                            // for the next round.
                            if (retProductQuery.wxpay_tradeflag.ToString() == "1")
                            {
                                tradeNo = retProductQuery.out_trade_no;
                                detail.DtOperdate = DateTime.Now;
                                // WeChat records the requested dCurAmt as face, paid and real
                                // amount, not an amount from the reply. Change is 0 in both WeChat
                                // success branches.
                                detail.Face = dCurAmt;
                                detail.FlowID = 1;

                                detail.OperID = SysEnvironment.LoginData.OperatorData.UserId.ToString();
                                detail.PayMode = new PayModeModel()
                                {
                                    Paymode = payModeDataT.PayModeName,
                                    Paymodeno = payModeDataT.PayModeCode,
                                    Rate = payModeDataT.CurrencyRate
                                };
                                detail.Payamount = dCurAmt;
                                detail.RealAmount = dCurAmt;
                                detail.ChangeRmb = 0;
                                detail.PayModeNo = payModeDataT.PayModeCode;
                                detail.Rate = payModeDataT.CurrencyRate;

                                // Upflag "N", Kind "D", PosNo "00" and FlowID 1 are fixed values
                                // written the same way in every success branch of this file.
                                // Computer takes the local machine name.
                                detail.Upflag = "N";
                                detail.Kind = "D";
                                detail.Computer = Environment.MachineName;
                                detail.PosNo = "00";
                                // Memo keeps the out_trade_no from the paid query, and
                                // WX_sub_openid takes sub_openid from that same reply.
                                detail.Memo = tradeNo;
                                detail.WX_sub_openid = retProductQuery.sub_openid;
                                // Clearing the message is what marks success, and break stops
                                // further queries for an order that is already paid.
                                retResult.ErrMessage = "";
                                break;
                            }

                        }
                    }
                    else
                    {
                        retResult.ErrMessage = "付款失败!";
                        return retResult;
                    }
                }
                else
                {
                    // On immediate success the record is filled from the first reply, with the
                    // same values the polling branch writes.
                    tradeNo = retProduct.out_trade_no;
                    detail.DtOperdate = DateTime.Now;
                    detail.Face = dCurAmt;
                    detail.FlowID = 1;

                    detail.OperID = SysEnvironment.LoginData.OperatorData.UserId.ToString();
                    detail.PayMode = new PayModeModel()
                    {
                        Paymode = payModeDataT.PayModeName,
                        Paymodeno = payModeDataT.PayModeCode,
                        Rate = payModeDataT.CurrencyRate
                    };
                    detail.Payamount = dCurAmt;
                    detail.RealAmount = dCurAmt;
                    detail.ChangeRmb = 0;
                    detail.PayModeNo = payModeDataT.PayModeCode;
                    detail.Rate = payModeDataT.CurrencyRate;

                    detail.Upflag = "N";
                    detail.Kind = "D";
                    detail.Computer = Environment.MachineName;
                    detail.PosNo = "00";
                    detail.Memo = tradeNo;
                    detail.WX_sub_openid = retProduct.sub_openid;
                }

                // Data is assigned on the success paths and also after polling runs out. A
                // non-empty ErrMessage, not a null Data, is what signals failure from here.
                retResult.Data = detail;
                return retResult;
            }
            catch (Exception ex)
            {
                // Any exception ends here, including an overflow in the cent conversion or a
                // failure inside the gateway call. The message is prefixed, and Data is not
                // assigned on this path.
                retResult.ErrMessage = "付款失败:" + ex.Message;
                return retResult;
            }
        }
        #endregion

        #region ZalreNo付款码付款
        #region 支付宝付款码付款
        /// <summary>
        /// 支付宝付款码付款
        /// </summary>
        /// <param name="dCurAmt">付款金额</param>
        /// <param name="payCode">付款条码</param>
        /// <returns></returns>
        public SQLResult<CheckoutDetailModel> AliPayCheckout(decimal dCurAmt, string payCode)
        {
            SQLResult<CheckoutDetailModel> retResult = new SQLResult<CheckoutDetailModel>();
            try
            {
                // Alipay uses the "ZFB" entry. A missing entry or an empty ToString() is reported
                // as a configuration error.
                PayModeData payModeDataT = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == "ZFB").FirstOrDefault();
                if (payModeDataT == null || string.IsNullOrEmpty(payModeDataT.ToString()))
                {
                    retResult.ErrMessage = "支付宝参数配置不正确!";
                    return retResult;
                }
                if (string.IsNullOrEmpty(payCode))
                {
                    retResult.ErrMessage = "手机条码不能为空!";
                    return retResult;
                }

                if (dCurAmt <= 0)
                {
                    retResult.ErrMessage = "销售付款金额不能小于等于0!";
                    return retResult;
                }

                // ZalreNo是用的密钥+AppID，Alidecl是应用密钥【备注格式：是否授权|appid|门店号|开放平台client_secret|支付宝公钥|私钥地址】

                Dictionary<string, string> dict_alipayparam = SysEnvironment.PayParms;
                if (dict_alipayparam == null || dict_alipayparam.Count == 0)
                {
                    retResult.ErrMessage = @"提示：可能是未【开通】该支付方式，或者数据下传出现丢失!";
                    return retResult;
                }

                // All Alipay settings come as one '|'-separated string stored under "AlipayConfig"
                // for the "ZFB" code. A null or empty value stops here.
                string alipayConfig = this.GetParamValue(payModeDataT.PayModeCode, "AlipayConfig", dict_alipayparam);

                if (string.IsNullOrEmpty(alipayConfig))
                {
                    retResult.ErrMessage = @"提示：可能是未【开通】该支付方式，或者数据下传出现丢失!";
                    return retResult;
                }

                // At least six fields are required because indexes 0, 1, 2, 4 and 5 are read
                // below. For example, "Y|app|store|s|pub|key" splits into six fields and passes,
                // while "Y|app" gives two and is refused.
                string[] alipayArr = alipayConfig.Split('|');
                if (alipayArr.Length < 6)
                {
                    retResult.ErrMessage = "支付宝参数配置不正确!";
                    return retResult;
                }
                SQLResult<string> tradeNoCreateResult = GenerateAuthorizePayTradeNo();
                if (!string.IsNullOrEmpty(tradeNoCreateResult.ErrMessage))
                {
                    retResult.ErrMessage = "生成订单号异常";
                    return retResult;
                }

                //调用支付宝付款
                string softdog_id = string.Empty;
                // Alipay sends the fixed value "00000000" as softdog_id, whereas WeChat sends the
                // tenant code plus the branch code.
                softdog_id = "00000000";

                GLog.Instance.WriteLog(string.Format("开始进行支付宝付款", dCurAmt), GLogEnum.Log);
                string xxx_serial_no = string.Empty;

                ObneNex.AlipayV2PayInfo payInfo = new ObneNex.AlipayV2PayInfo();
                // store_id falls back to the logged-in tenant's code when field 2 is empty. For
                // example, "Y|app||s|pub|key" uses the tenant code.
                payInfo.store_id = string.IsNullOrEmpty(alipayArr[2]) ? SysEnvironment.LoginData.OperatorData.TenantCode : alipayArr[2]; ;
                payInfo.sell_way = "A";
                // Amounts go as two-decimal strings, so 12.3 becomes "12.30". total_amount is sent
                // both plain and encrypted under the "ObneNex" label, and the whole amount is
                // marked undiscountable.
                payInfo.total_amount = dCurAmt.ToString("0.00");
                payInfo.total_amount_enc = RsaEncryptStr("ObneNex", dCurAmt.ToString("0.00"));
                payInfo.app_id = alipayArr[1];
                payInfo.subject = "条码支付-" + SysEnvironment.LoginData.OperatorData.TenantName + @"-" + SysEnvironment.LoginData.OperatorData.BranchName;
                payInfo.app_name = "美食家星食客3门店系统";
                payInfo.softdog_id = softdog_id;
                payInfo.branch_no = SysEnvironment.LoginData.OperatorData.BranchId.ToString();
                payInfo.discountable_amount = "0";
                payInfo.undiscountable_amount = dCurAmt.ToString("0.00");
                // Only field 0 equal to "Y" sets is_isv_auth to 1 and sends no keys. Any other
                // value, including "y" or an empty string, sets 0 and sends the private key from
                // field 5 and the public key from field 4.
                payInfo.is_isv_auth = int.Parse(alipayArr[0] == "Y" ? "1" : "0");
                if (alipayArr[0] != "Y")
                {
                    payInfo.privite_key_str = alipayArr[5];
                    payInfo.alipay_publick_key_str = alipayArr[4];
                }
                payInfo.server_ip = "pay.example";
                // A single placeholder goods line carries the full amount with quantity "1.00", so
                // price times quantity equals total_amount.
                payInfo.goods_detail = new List<ObneNex.goods_detail>();
                payInfo.goods_detail.Add(new ObneNex.goods_detail()
                {
                    goods_id = "DIS0001",
                    goods_name = "DIS0001",
                    price = dCurAmt.ToString("0.00"),
                    quantity = 1.ToString("0.00")
                });
                payInfo.flow_no = tradeNoCreateResult.Data;
                payInfo.EnableQueryOrderBtn = 1;

                // As with WeChat, interface_type 6 is sent on the first charge and 3 on every
                // repeat query of the same object.
                payInfo.interface_type = 6;
                payInfo.auth_code = payCode;

                string Lock_serial_no = "00000000";

                payInfo.lock_serial_no = Lock_serial_no;
                // ReceiptAmount stays 0 until a paid reply supplies receipt_amount.
                decimal ReceiptAmount = 0;

                ObneNex.EvmetorAlipay2Main ali2Main = new ObneNex.EvmetorAlipay2Main();

                ObneNex.Ali2ReturnToProduct retProduct = ali2Main.Main(payInfo);

                CheckoutDetailModel detail = new CheckoutDetailModel();
                // The first reply is read once into locals. On immediate success, Memo stores
                // tradeNo from this reply.
                string trade_flag = retProduct.tradeflag.ToString();
                string trade_no = retProduct.trade_no;
                string tradeNo = retProduct.out_trade_no;
                // tradeflag "0" with msg "USERPAYING" leads to polling, and "0" with any other msg
                // fails at once. Every other tradeflag is recorded as paid. Alipay tests msg where
                // WeChat tests err_code.
                if (trade_flag == "0")
                {
                    if (retProduct.msg == "USERPAYING")
                    {
                        retResult.ErrMessage = "付款失败!";
                        int iTradeQuery = 6;
                        // Up to six queries, each after a 5000 ms sleep on the calling thread, so
                        // the call can block for about 30 seconds.
                        for (int i = 1; i <= iTradeQuery; i++)
                        {
                            System.Threading.Thread.Sleep(5000);
                            payInfo.interface_type = 3;
                            ObneNex.Ali2ReturnToProduct retProductQuery = ali2Main.Main(payInfo);
                            if (retProductQuery.tradeflag.ToString() == "1")
                            {
                                tradeNo = retProductQuery.out_trade_no;
                                // Alipay records the gateway's receipt_amount instead of dCurAmt,
                                // so Face, Payamount and RealAmount follow the amount the gateway
                                // reports.
                                ReceiptAmount = retProductQuery.receipt_amount;
                                detail.DtOperdate = DateTime.Now;
                                detail.Face = ReceiptAmount;
                                detail.FlowID = 1;

                                // OperID is the fixed "0000" in both Alipay success branches,
                                // while the WeChat and SXP methods use the logged-in user's id. No
                                // sub_openid is recorded for Alipay.
                                detail.OperID = "0000";
                                detail.PayMode = new PayModeModel()
                                {
                                    Paymode = payModeDataT.PayModeName,
                                    Paymodeno = payModeDataT.PayModeCode,
                                    Rate = payModeDataT.CurrencyRate
                                };
                                detail.Payamount = ReceiptAmount;
                                detail.RealAmount = ReceiptAmount;
                                detail.ChangeRmb = 0;
                                detail.PayModeNo = payModeDataT.PayModeCode;
                                detail.Rate = payModeDataT.CurrencyRate;

                                detail.Upflag = "N";
                                detail.Kind = "D";
                                detail.Computer = Environment.MachineName;
                                detail.PosNo = "00";
                                detail.Memo = tradeNo;

                                // An empty message marks this poll as paid, and break stops
                                // further queries.
                                retResult.ErrMessage = "";
                                break;
                            }

                        }
                    }
                    else
                    {
                        retResult.ErrMessage = "付款失败!";
                        return retResult;
                    }
                }
                else
                {
                    // On immediate success, receipt_amount from the first reply fills all amount
                    // fields, and Memo gets that reply's out_trade_no.
                    ReceiptAmount = retProduct.receipt_amount;
                    detail.DtOperdate = DateTime.Now;
                    detail.Face = ReceiptAmount;
                    detail.FlowID = 1;

                    detail.OperID = "0000";
                    detail.PayMode = new PayModeModel()
                    {
                        Paymode = payModeDataT.PayModeName,
                        Paymodeno = payModeDataT.PayModeCode,
                        Rate = payModeDataT.CurrencyRate
                    };
                    detail.Payamount = ReceiptAmount;
                    detail.RealAmount = ReceiptAmount;
                    detail.ChangeRmb = 0;
                    detail.PayModeNo = payModeDataT.PayModeCode;
                    detail.Rate = payModeDataT.CurrencyRate;

                    detail.Upflag = "N";
                    detail.Kind = "D";
                    detail.Computer = Environment.MachineName;
                    detail.PosNo = "00";
                    detail.Memo = tradeNo;
                }

                // As with WeChat, Data is set even when polling ran out, so ErrMessage is the
                // signal callers must check.
                retResult.Data = detail;
                return retResult;
            }
            catch (Exception ex)
            {
                // Exceptions from the gateway call or from missing login data become a prefixed
                // message, and Data is not assigned on this path.
                retResult.ErrMessage = "付款失败:" + ex.Message;
                return retResult;
            }
        }
        #endregion
        /// <summary>
        /// 思迅Pay付款码付款
        /// </summary>
        /// <param name="dCurAmt">付款金额</param>
        /// <param name="payCode">付款条码</param>
        /// <returns></returns>
        public SQLResult<CheckoutDetailModel> ZalreNoCheckout(decimal dCurAmt, string payCode)
        {
            SQLResult<CheckoutDetailModel> retResult = new SQLResult<CheckoutDetailModel>();
            try
            {
                // The list is kept in a local because it is searched again after the reply to pick
                // a wallet-specific entry.
                List<PayModeData> payModeList = SystemParmProxy.payModeDataList;
                PayModeData payModeDataT = payModeList.Where(x => x.PayModeCode == "SXP").FirstOrDefault();

                //思迅Pay是用的密钥+AppID
                Dictionary<string, string> dict_sissponpayparam = SysEnvironment.PayParms;
                // Checks run in the order settings dictionary, authorization value, then pay mode
                // entry. A store with no settings sees the settings message even when the "SXP"
                // entry is also missing.
                if (dict_sissponpayparam == null || dict_sissponpayparam.Count == 0)
                {
                    retResult.ErrMessage = @"提示：可能是未【开通】该支付方式，或者数据下传出现丢失!";
                    return retResult;
                }
                // The key comes out as "AUTHPAY_SXP_ZalreNoCodeCommon". A missing key and an
                // empty value are both treated as not enabled.
                string authKey = string.Format("{0}{1}_{2}", "AUTHPAY_", "SXP", "ZalreNoCodeCommon");
                string strZalreNoId = dict_sissponpayparam.ContainsKey(authKey) ? dict_sissponpayparam[authKey] : "";

                if (string.IsNullOrEmpty(strZalreNoId))
                {
                    retResult.ErrMessage = "门店移动支付未开通请开通此功能!";
                    return retResult;
                }

                // The entry is only checked after both settings checks have passed.
                if (payModeDataT == null || string.IsNullOrEmpty(payModeDataT.ToString()))
                {
                    retResult.ErrMessage = "思迅Pay付款方式残缺!";
                    return retResult;
                }

                SQLResult<string> tradeNoCreateResult = GenerateAuthorizePayTradeNo();
                if (!string.IsNullOrEmpty(tradeNoCreateResult.ErrMessage))
                {
                    retResult.ErrMessage = "生成订单号异常";
                    return retResult;
                }

                GLog.Instance.WriteLog("开始思迅pay付款", GLogEnum.Log);

                // dtNow is taken once before the request. It is sent as OrgTradeTime in
                // "yyyy-MM-dd HH:mm:ss" form and reused as DtOperdate in every success branch, so
                // the recorded time is when the request started, not when payment finished.
                DateTime dtNow = DateTime.Now;
                GalriNex.ZalreNoInfo payInfo = new GalriNex.ZalreNoInfo();
                payInfo.app_name = "美食家3";
                payInfo.softdog_id = string.Format("{0}{1}", SysEnvironment.LoginData.OperatorData.TenantCode, SysEnvironment.LoginData.OperatorData.BranchCode);
                // branch_no here is the branch code, while the WeChat and Alipay requests send
                // BranchId.
                payInfo.branch_no = SysEnvironment.LoginData.OperatorData.BranchCode;
                payInfo.flow_no = tradeNoCreateResult.Data;
                payInfo.discountable_amount = "0";
                // undiscountable_amount uses the default decimal format, while total_amount uses
                // "0.00". For example, 12.3m gives "12.3" and "12.30", while 12.30m keeps its
                // scale and gives "12.30" for both.
                payInfo.undiscountable_amount = dCurAmt.ToString();
                payInfo.server_ip = "payapi.example";
                // zalreno_id carries the non-empty value read under the AUTHPAY key above.
                payInfo.zalreno_id = strZalreNoId;
                payInfo.order_title = "条码支付-pos-" + SysEnvironment.LoginData.OperatorData.TenantName + @"-" + SysEnvironment.LoginData.OperatorData.BranchName;
                payInfo.total_amount = dCurAmt.ToString("0.00");
                payInfo.OrgTradeTime = dtNow.ToString("yyyy-MM-dd HH:mm:ss");
                // pay_way starts as "ALI". Before each poll it is replaced by the wallet that the
                // first reply reports.
                payInfo.pay_way = "ALI";
                payInfo.goods_detail = new List<GalriNex.goods_detail>();
                payInfo.goods_detail.Add(new GalriNex.goods_detail()
                {
                    goods_id = "DIS0001",
                    goods_name = "DIS0001",
                    price = dCurAmt.ToString("0.00"),
                    quantity = 1.ToString("0.00")
                });

                payInfo.branch_name = SysEnvironment.LoginData.OperatorData.BranchName;
                payInfo.evmetor_posid = Environment.MachineName;
                payInfo.evmetor_oper_id = SysEnvironment.LoginData.OperatorData.UserId.ToString(); ;
                payInfo.evmetor_oper_name = SysEnvironment.LoginData.OperatorData.UserName;
                payInfo.EnableQueryOrderBtn = 1;
                payInfo.interface_type = 6;
                payInfo.auth_code = payCode;
                // lock_serial_no is sent empty here, while the other two methods send "00000000".
                string Lock_serial_no = "";

                payInfo.lock_serial_no = Lock_serial_no;
                string out_trade_no = "";
                string softdog_id = "00000000";
                decimal total_amount = 0;
                CheckoutDetailModel detail = new CheckoutDetailModel();

                // BarcodePay fills the supplied retProduct rather than returning a reply.
                // OrderQuery below works the same way, with a fresh result object each round.
                GalriNex.PayMain payMain = new GalriNex.PayMain();
                GalriNex.PayReturnToProduct retProduct = new GalriNex.PayReturnToProduct();
                payMain.BarcodePay(payInfo, retProduct);

                // The recorded pay mode follows the wallet the gateway reports, not the "SXP"
                // entry. Each branch uses SingleOrDefault, so two entries with the same code
                // throw, and the catch below reports that as a failed payment. Any other wallet
                // value, or a wallet with no entry of its own, keeps the "SXP" entry.
                if (retProduct.mobile_pay_way == "WX")
                {
                    payModeDataT = payModeList.Where(p => p.PayModeCode.Equals("SXP_WX")).SingleOrDefault() ?? payModeDataT;
                }
                else if (retProduct.mobile_pay_way == "ALI")
                {
                    payModeDataT = payModeList.Where(p => p.PayModeCode.Equals("SXP_ALI")).SingleOrDefault() ?? payModeDataT;
                }
                else if (retProduct.mobile_pay_way == "UNIONPAY")
                {
                    payModeDataT = payModeList.Where(p => p.PayModeCode.Equals("SXP_UNIONPAY")).SingleOrDefault() ?? payModeDataT;
                }
                // tradeflag "0" has three outcomes: "WAIT_BUYER_PAY" polls, "SUCCESS" is recorded
                // as paid at once, and any other code fails. Every other tradeflag is recorded as
                // paid.
                if (retProduct.tradeflag.ToString() == "0")
                {
                    if (retProduct.code == "WAIT_BUYER_PAY")
                    {
                        // Set before polling and cleared only by a paid query. If all six rounds
                        // fail, this message is returned along with an unfilled detail.
                        retResult.ErrMessage = "付款失败!";
                        int iTradeQuery = 6;
                        // Six rounds, each after a 5000 ms sleep on the calling thread, for about
                        // 30 seconds at most.
                        for (int i = 1; i <= iTradeQuery; i++)
                        {
                            System.Threading.Thread.Sleep(5000);
                            payInfo.interface_type = 3;
                            // The query is sent for the wallet the first reply reported, so a
                            // WeChat payment is not queried as "ALI".
                            payInfo.pay_way = retProduct.mobile_pay_way;
                            GalriNex.PayReturnToProduct retProductQuery = new GalriNex.PayReturnToProduct();
                            payMain.OrderQuery(payInfo, retProductQuery);
                            if (retProductQuery.tradeflag.ToString() == "1")
                            {
                                string trade_no = retProductQuery.trade_no;
                                out_trade_no = retProductQuery.out_trade_no;
                                // SXP records total_amount from the reply, not dCurAmt. PayMode
                                // also gets Paymodeid here, which the other two methods do not
                                // set.
                                total_amount = retProductQuery.total_amount;
                                detail.DtOperdate = dtNow;
                                detail.Face = total_amount;
                                detail.FlowID = 1;

                                detail.OperID = SysEnvironment.LoginData.OperatorData.UserId.ToString();
                                detail.PayMode = new PayModeModel()
                                {
                                    Paymodeid = payModeDataT.PayModeId,
                                    Paymode = payModeDataT.PayModeName,
                                    Paymodeno = payModeDataT.PayModeCode,
                                    Rate = payModeDataT.CurrencyRate
                                };
                                detail.Payamount = total_amount;
                                detail.RealAmount = total_amount;
                                detail.ChangeRmb = 0;
                                detail.PayModeNo = payModeDataT.PayModeCode;
                                detail.Rate = payModeDataT.CurrencyRate;

                                detail.Upflag = "N";
                                detail.Kind = "D";
                                detail.Computer = Environment.MachineName;
                                detail.PosNo = "00";
                                detail.Memo = out_trade_no;

                                detail.WX_sub_openid = retProductQuery.sub_openid;
                                // Clearing the message marks success, and break ends polling.
                                retResult.ErrMessage = "";
                                break;
                            }

                        }
                    }
                    else if (retProduct.code == "SUCCESS")
                    {
                        // A "SUCCESS" code with tradeflag "0" is recorded from the first reply, in
                        // the same way as a nonzero tradeflag below.
                        string trade_no = retProduct.trade_no;
                        out_trade_no = retProduct.out_trade_no;
                        total_amount = retProduct.total_amount;
                        detail.DtOperdate = dtNow;
                        detail.Face = total_amount;
                        detail.FlowID = 1;

                        detail.OperID = SysEnvironment.LoginData.OperatorData.UserId.ToString();
                        detail.PayMode = new PayModeModel()
                        {
                            Paymodeid = payModeDataT.PayModeId,
                            Paymode = payModeDataT.PayModeName,
                            Paymodeno = payModeDataT.PayModeCode,
                            Rate = payModeDataT.CurrencyRate
                        };
                        detail.Payamount = total_amount;
                        detail.RealAmount = total_amount;
                        detail.ChangeRmb = 0;
                        detail.PayModeNo = payModeDataT.PayModeCode;
                        detail.Rate = payModeDataT.CurrencyRate;

                        detail.Upflag = "N";
                        detail.Kind = "D";
                        detail.Computer = Environment.MachineName;
                        detail.PosNo = "00";
                        detail.Memo = out_trade_no;

                        detail.WX_sub_openid = retProduct.sub_openid;
                    }
                    else
                    {
                        retResult.ErrMessage = "付款失败!";
                        return retResult;
                    }
                }
                else
                {
                    // Any tradeflag other than "0" is recorded as paid, using trade data from the
                    // first reply.
                    string trade_no = retProduct.trade_no;
                    out_trade_no = retProduct.out_trade_no;
                    total_amount = retProduct.total_amount;
                    detail.DtOperdate = dtNow;
                    detail.Face = total_amount;
                    detail.FlowID = 1;

                    detail.OperID = SysEnvironment.LoginData.OperatorData.UserId.ToString();
                    detail.PayMode = new PayModeModel()
                    {
                        Paymodeid = payModeDataT.PayModeId,
                        Paymode = payModeDataT.PayModeName,
                        Paymodeno = payModeDataT.PayModeCode,
                        Rate = payModeDataT.CurrencyRate
                    };
                    detail.Payamount = total_amount;
                    detail.RealAmount = total_amount;
                    detail.ChangeRmb = 0;
                    detail.PayModeNo = payModeDataT.PayModeCode;
                    detail.Rate = payModeDataT.CurrencyRate;

                    detail.Upflag = "N";
                    detail.Kind = "D";
                    detail.Computer = Environment.MachineName;
                    detail.PosNo = "00";
                    detail.Memo = out_trade_no;

                    detail.WX_sub_openid = retProduct.sub_openid;
                }

                // Data is set on both success paths and after polling runs out, so callers must
                // rely on ErrMessage.
                retResult.Data = detail;
                return retResult;
            }
            catch (Exception ex)
            {
                // A null payModeDataList makes the first Where call throw and also ends here. Data
                // is not assigned on this path.
                retResult.ErrMessage = "付款失败:" + ex.Message;
                return retResult;
            }
        }
        #endregion
    }
}
