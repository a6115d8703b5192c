/*
 * Runs scan-code wallet payments and refunds for the host. Request turns the host's transaction
 * type into a one-letter code. CallMeth then checks the payment code, fills a ZalreNoInfo request,
 * hands it to GalriNex.PayMain through static input and output slots, and maps the reply into a
 * BankParm. Only the codes C, D and R can reach the payment call; every other code passes each
 * check unmatched and comes back with Response 0. A successful sale stores wallet type, merchant
 * order number, trade time and amount in Memo, separated by '/', and the refund branch reads those
 * four fields back by position.
 */
using AliV2CR;
using RenmeTo;
using Newtonsoft.Json;
using GalriNex;
using System;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 云汇支付
    /// </summary>
    public class Bank339 : BankBase
    {
        public Bank339()
        {
            BankCode = "339";
            BankName = "扫码支付";
            NeedRefNo = false; //是否需要流水号
        }

        /// <summary>
        /// Maps each host transaction type to the letter CallMeth switches on. PrintLast and
        /// PrintTheTrans share P. Any type not listed returns a message that the interface is
        /// absent, without calling CallMeth.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:return CallMeth(input, "C");
                case TransType.Cancel:return CallMeth(input, "D");
                case TransType.Return:return CallMeth(input, "R");
                case TransType.Query:return CallMeth(input, "I");
                case TransType.QueryLast:return CallMeth(input, "Q");
                case TransType.SignIn:return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:return CallMeth(input, "P");
                case TransType.Settle:return CallMeth(input, "0");
                default: return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Drives one transaction: an optional operator choice of payment method, the payment-code
        /// check, request build, external call and reply check. Ret starts at Response 0 and is
        /// returned unchanged on every early exit, so the host sees failure unless the success
        /// branch sets Response to 1.
        /// </summary>
        public BankParm CallMeth(BankParm input,string ls_transType)
        {
            BankParm Ret = new BankParm();
            Ret.Response = 0;
            // Holds the wallet label. For sales it is replaced by Util.confirmPayType, and for
            // refunds by the first memo field. It becomes the first field of the memo written on
            // success.
            string walletType = "银行卡";  //银行卡 微信 支付宝 

            string needCut = "";        //是否需要打印小条

            string showAuthCodeType = "银行卡";


            // With AutoFlag "2" the cashier picks the method in FrmBankchoose146, and an empty
            // bankNo means the dialog was cancelled. Choosing the card option clears PayCode, so
            // the check below then rejects the sale with the QR-only message.
            if ((ls_transType == "C") && input.AutoFlag == "2")
            {
                FrmBankchoose146 frmBank = new FrmBankchoose146((ls_transType == "C"));
                frmBank.ShowDialog();
                showAuthCodeType = frmBank.bankNo;
                string qrCode = frmBank.QrCode;
                frmBank.Dispose();
                if (String.IsNullOrEmpty(showAuthCodeType))
                {
                    Ret.MessageText = "收银员取消交易!";
                    return Ret;
                }

                //赋值交易类型
                if (showAuthCodeType == "银行卡")
                {
                    walletType = "银行卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = qrCode;
                }
            }

            //校验付款方式并赋值交易类型
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    walletType = "银行卡";
                    Ret.MessageText = "只支持微信支付宝银联二维码！";
                    return Ret;
                }

                // Util.confirmPayType classifies the scanned code into a wallet label. An empty
                // result means the code was not recognised, and the sale stops before any request
                // is built.
                walletType = Util.confirmPayType(input.PayCode);

                if (String.IsNullOrEmpty(walletType) || walletType == "")
                {
                    Ret.MessageText = "只支持微信支付宝银联二维码！";
                    return Ret;
                }
            }




            // Gate for the external call. A sale needs a non-empty PayCode, and a cancel or refund
            // passes while walletType differs from the card-refund label. Codes I, Q, A, P and 0
            // fail both halves and drop to the final return.
            if ((!String.IsNullOrEmpty(input.PayCode) && (ls_transType == "C" || ls_transType == "M"))
                || (walletType != "银行卡退货" && (ls_transType == "D" || ls_transType == "R")))
            {

                Ret.Response = 0;
                ZalreNoInfo payinfo = new ZalreNoInfo();

                switch (ls_transType)
                {
                    case "C":
                        Ret.TransType = TransType.Pay;
                        payinfo.interface_type = 0;
                        payinfo.app_name = "云汇支付";
                        // An empty softdog_id is sent as eight zeros.
                        payinfo.softdog_id = String.IsNullOrEmpty(input.softdog_id) ? "00000000" : input.softdog_id;
                        // branch_no and zalreno_id come from SXbankinfos.ini beside the
                        // executable; a missing key yields an empty string.
                        payinfo.branch_no = BankIniFileHelper.GetLocalSysParam("info", "branch_no", "", Application.StartupPath + "\\SXbankinfos.ini");
                        payinfo.flow_no = input.FlowNo;
                        // Amounts go out as two-decimal text, so 12.5 becomes "12.50". The whole
                        // amount is sent as discountable and the undiscountable part is always
                        // "0.00".
                        payinfo.discountable_amount = input.Amount.ToString("0.00");
                        payinfo.undiscountable_amount = "0.00";
                        payinfo.server_ip = "payapi.pos-vendor.example";
                        payinfo.zalreno_id = BankIniFileHelper.GetLocalSysParam("info", "zalreno_id", "", Application.StartupPath + "\\SXbankinfos.ini");
                        payinfo.order_title = "扫码支付-" + input.branch_name;
                        payinfo.total_amount = input.Amount.ToString("0.00");
                        payinfo.EnableQueryOrderBtn = 1;
                        payinfo.branch_name = input.branch_name;
                        payinfo.evmetor_posid = input.PosID;
                        payinfo.evmetor_oper_id = input.OperID;
                        payinfo.evmetor_oper_name = input.OperName;
                        payinfo.auth_code = input.PayCode;
                        payinfo.BarcodeAutoEnter = "1";

                        StringBuilder strTmp = new StringBuilder("输入云汇支付的各参数值：\r\n[");
                        //序列化对象
                        string jsonStr = "";
                        // Serialization only feeds the log. A failure replaces the JSON with a
                        // marker text, so logging cannot stop the payment.
                        try
                        {
                            jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(payinfo, new JsonSerializerSettings() { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat });
                        }
                        catch (Exception ex)
                        {
                            jsonStr = "序列化出错";
                        }
                        strTmp.Append(jsonStr);
                        strTmp.Append("]");
                        GLog.WriteLog("云汇Pay付款-" + strTmp.ToString());
                        //-------------------开始调用云汇Pay------------------

                        GalriNex.JalvinoPayInput.PayReq = payinfo;//设定请求信息对象

                        GalriNex.PayMain pm = new GalriNex.PayMain();
                        // The request and reply pass through the static JalvinoPayInput.PayReq and
                        // JalvinoPayOutput.PayRsp. The request must be set before MainS runs, and
                        // the reply must be read straight after it.
                        pm.MainS();


                        //调用完毕,获取结果
                        PayReturnToProduct retInfo = GalriNex.JalvinoPayOutput.PayRsp;

                        strTmp = new StringBuilder("云汇支付程序返回数据：\r\n[");
                        //序列化对象
                        jsonStr = "";
                        try
                        {
                            jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(retInfo, new JsonSerializerSettings() { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat });
                        }
                        catch (Exception ex)
                        {
                            jsonStr = "序列化出错";
                        }
                        strTmp.Append(jsonStr);
                        strTmp.Append("]");
                        GLog.WriteLog("云汇Pay付款-" + strTmp.ToString());

                        // tradeflag 1 is the only success signal. Any other value returns the
                        // reply's msg text with Response 0.
                        if (retInfo.tradeflag == 1)
                        {

                            // A HeXiao reply skips the order-number check. It is accepted only
                            // when the original trade time is under 48 hours old and its total
                            // equals the sale amount. An unparseable trade time falls back to
                            // 1900-01-01, which always exceeds 48 hours, so such a reply is
                            // rejected.
                            if (retInfo.PayClientOperType == PayClientOperType.HeXiao)
                            {
                                DateTime OrgTradeTime = TryDateTime(retInfo.OrgTradeTime, new DateTime(1900, 1, 1));
                                TimeSpan ts = DateTime.Now - OrgTradeTime;
                                if(ts.TotalHours < 48)
                                {
                                    //验证订单金额
                                    if (input.Amount != TryDec(retInfo.total_amount))
                                    {
                                        GLog.WriteLog("程序判断为云汇支付手工核销失败，金额不正确\r\n");
                                        Ret.MessageText = "程序判断为云汇支付手工核销失败，金额不正确";
                                        return Ret;
                                    }
                                }
                                else
                                {
                                    GLog.WriteLog("程序判断为云汇支付手工核销失败，超过48小时\r\n");
                                    Ret.MessageText = "程序判断为云汇支付手工核销失败，超过48小时";
                                    return Ret;
                                }
                            }
                            else if (!retInfo.out_trade_no.Contains(input.FlowNo))
                            {
                                // For a normal reply the merchant order number must contain the
                                // host flow number. For example, FlowNo "000123" passes for
                                // out_trade_no "A000123B"; otherwise the sale is logged and
                                // rejected.
                                string msg = String.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", retInfo.out_trade_no, input.FlowNo);
                                GLog.WriteLog(msg);
                                Ret.MessageText = msg;
                                return Ret;
                            }

                            Ret.Response = 1;
                            // CardNo and ReferenceNo are fixed literals in this branch; the trade
                            // identity travels only in Memo.
                            Ret.CardNo = "99999999999999999999";
                            Ret.Amount = input.Amount;
                            Ret.ReferenceNo = "123456";
                            Ret.OperID = input.OperID;
                            Ret.PrintFile = needCut;
                            Ret.OperName = input.OperName;

                            // Memo is walletType/out_trade_no/OrgTradeTime/amount, so a 12.5 sale
                            // ends in "12.50". The refund branch splits it on '/' and reads these
                            // four positions, so a '/' inside any part shifts the fields after it.
                            Ret.Memo = walletType + "/" + retInfo.out_trade_no + "/" + retInfo.OrgTradeTime + "/" + input.Amount.ToString("0.00");

                            Ret.MessageText = "交易成功！";
                        }
                        else
                        {
                            Ret.MessageText = retInfo.msg;
                        }

						return Ret;
                    case "D":
                    case "R":
                        // Cancel and refund both run as a refund request with interface_type 1,
                        // built from the memo of the original sale.
                        Ret.TransType = TransType.Return;
                        payinfo.interface_type = 1;
                        payinfo.app_name = "云汇支付";
                        payinfo.softdog_id = String.IsNullOrEmpty(input.softdog_id) ? "00000000" : input.softdog_id;
                        payinfo.branch_no = BankIniFileHelper.GetLocalSysParam("info", "branch_no", "", Application.StartupPath + "\\SXbankinfos.ini");
                        payinfo.flow_no = input.FlowNo;
                        payinfo.server_ip = "payapi.pos-vendor.example";
                        payinfo.zalreno_id = BankIniFileHelper.GetLocalSysParam("info", "zalreno_id", "", Application.StartupPath + "\\SXbankinfos.ini");
                        payinfo.order_title = "扫码支付-" + input.branch_name;
                        // input.Memo must be non-null. Fewer than four fields fails the refund
                        // before any call. The original total is re-parsed with TryDec, so
                        // unreadable text goes out as "0.00".
                        string[] infoArr = input.Memo.Split('/');
                        if (infoArr.Length >= 4)
                        {
                            walletType = infoArr[0];
                            payinfo.out_trade_no = infoArr[1];
                            payinfo.OrgTradeTime = infoArr[2];
                            payinfo.total_amount = TryDec(infoArr[3]).ToString("0.00");
                        }
                        else
                        {
                            Ret.MessageText = "退款信息有误!";
                            return Ret;
                        }
                        // refund_amount comes from the current input and not from the original
                        // total_amount, so the host amount decides how much is refunded.
                        payinfo.refund_amount = input.Amount.ToString("0.00");
                        // When the memo holds no trade time, the local operation date is used
                        // instead.
                        if (String.IsNullOrEmpty(payinfo.OrgTradeTime))
                            payinfo.OrgTradeTime = input.OperDate.ToString("yyyy-MM-dd HH:mm:ss");
                        //支付方式---ALI：支付宝 ，WX：微信 ，UNIONPAY：银联
                        if (walletType == "支付宝")
                        {
                            // The wallet label maps to a pay_way code. The two named wallet labels
                            // get ALI and WX, and any other label, including the card label, gets
                            // UNIONPAY.
                            payinfo.pay_way = "ALI";
                        }
                        else if (walletType == "微信")
                        {
                            payinfo.pay_way = "WX"; 
                        }
                        else
                        {
                            payinfo.pay_way = "UNIONPAY"; 
                        }
                        // EnableQueryOrderBtn is 0 for refunds, against 1 for sales.
                        payinfo.EnableQueryOrderBtn = 0;
                        payinfo.branch_name = input.branch_name;
                        payinfo.evmetor_posid = input.PosID;
                        payinfo.evmetor_oper_id = input.OperID;
                        payinfo.evmetor_oper_name = input.OperName;

                        strTmp = new StringBuilder("输入云汇支付的各参数值：\r\n[");
                        //序列化对象
                        jsonStr = "";
                        try
                        {
                            jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(payinfo, new JsonSerializerSettings() { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat });
                        }
                        catch (Exception ex)
                        {
                            jsonStr = "序列化出错";
                        }
                        strTmp.Append(jsonStr);
                        strTmp.Append("]");
                        GLog.WriteLog("云汇Pay退款-" + strTmp.ToString());
                        //-------------------开始调用云汇Pay------------------

                        GalriNex.JalvinoPayInput.PayReq = payinfo;//设定请求信息对象

                        // A fresh PayMain is created for the refund. The request slot was
                        // reassigned just above, so MainS sees the refund request.
                        pm = new GalriNex.PayMain();
                        pm.MainS();


                        //调用完毕,获取结果
                        retInfo = GalriNex.JalvinoPayOutput.PayRsp;

                        strTmp = new StringBuilder("云汇支付程序返回数据：\r\n[");
                        //序列化对象
                        jsonStr = "";
                        try
                        {
                            jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(retInfo, new JsonSerializerSettings() { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat });
                        }
                        catch (Exception ex)
                        {
                            jsonStr = "序列化出错";
                        }
                        strTmp.Append(jsonStr);
                        strTmp.Append("]");
                        GLog.WriteLog("云汇Pay退款-" + strTmp.ToString());

                        if (retInfo.tradeflag == 1)
                        {
                            Ret.Response = 1;
                            Ret.CardNo = "99999999999999999999";
                            Ret.Amount = input.Amount;
                            Ret.ReferenceNo = "123456";
                            Ret.OperID = input.OperID;
                            Ret.PrintFile = needCut;
                            Ret.OperName = input.OperName;
                            // The refund memo has three fields,
                            // walletType/out_trade_no/OrgTradeTime, with no amount, so it does not
                            // pass the four-field check if fed back into a refund.
                            Ret.Memo = walletType + "/" + retInfo.out_trade_no + "/" + retInfo.OrgTradeTime;
                            Ret.MessageText = "交易成功！";
                        }
                        else
                        {
                            Ret.MessageText = retInfo.msg;
                        }
						
						return Ret;
                    default: Ret.MessageText = "没有此交易类型"; return Ret;
                }

            }

            return Ret;
        }

        /// <summary>
        /// Returns the last num characters, so ("ABCDEFG", 3) gives "EFG". A string of num
        /// characters or fewer comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int idxFrom = 0;
            if (str.Length > num)
            {
                idxFrom = str.Length - num;
                str = str.Substring(idxFrom, num);
            }
            return str;
        }

        /// <summary>
        /// Returns count spaces. A negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string strRet = string.Empty.PadLeft(count, ' ');

            return strRet;
        }

        /// <summary>
        /// 转换时间类型
        /// </summary>
        /// <param name="obj">需要转换的对象</param>
        /// <param name="defDt">默认时间</param>
        /// <returns>转换后的时间</returns>
        public static DateTime TryDateTime(object obj, DateTime defDt)
        {
            // Null, DBNull and the empty string give defDt directly. A value that
            // Convert.ToDateTime cannot parse under the current culture throws, and the catch
            // returns defDt.
            try
            {
                if (Object.Equals(obj, System.DBNull.Value) || obj == null || Object.Equals(obj, string.Empty))
                {
                    return defDt;
                }
                else if (Convert.ToDateTime(obj) < Convert.ToDateTime("1973-01-01"))
                {
                    // Dates before 1973-01-01 count as unset. They return defDt after a round trip
                    // through "yyyy-MM-dd HH:mm:ss", which drops its fractional seconds.
                    return Convert.ToDateTime(defDt.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else
                {
                    return Convert.ToDateTime(obj);
                }

            }
            catch
            {
                return defDt;
            }
        }

        /// <summary>
        /// 转换Decimal型
        /// </summary>
        /// <param name="obj">需要转换的对象</param>
        /// <returns>返回数字</returns>
        public static decimal TryDec(object obj)
        {
            // Uses 0 as the default, so a blank or unparseable amount reads as zero.
            return TryDec(obj, 0);
        }

        /// <summary>
        /// 转换Decimal型
        /// </summary>
        /// <param name="obj">需要转换的对象</param>
        /// <param name="decDef">默认数字</param>
        /// <returns>返回数字</returns>
        public static decimal TryDec(object obj, decimal decDef)
        {
            decimal decRes = 0;
            // Null, DBNull and empty give decDef. Otherwise the value's text is parsed with
            // decimal.TryParse under the current culture, so "12.50" gives 12.50 and "abc" gives
            // decDef.
            if (Object.Equals(obj, System.DBNull.Value) || obj == null || Object.Equals(obj, string.Empty))
            {
                return decDef;
            }
            else if (decimal.TryParse(obj.ToString(), out decRes))
            {
                return decRes;
            }
            else
            {
                return decDef;
            }

        }
    }
}
