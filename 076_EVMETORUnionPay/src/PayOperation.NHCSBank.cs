/*
 * Runs card-terminal and scanned-code payments and refunds against one HTTP gateway. The base
 * address, merchant ids and RSA private key are read from an ini file beside the executable. Every
 * public method checks its callback on the caller's thread, then does its work on a thread-pool
 * thread and reports outcomes only through the callback: 1 for success, 0 for progress, 2 for
 * failure. Pay and Refund sign and send a request, then poll a query endpoint while the gateway
 * reports PROCESSING or NOPAY. A payment's success string is the slash-separated Memo that Refund
 * later parses, and errors matched by ContainsSpecMsg hand over to the query methods.
 */
namespace EVMETOR.UnionPay
{
    using Newtonsoft.Json;
    using EVMETOR.UnionPay.CCB;
    using EVMETOR.UnionPay.CCBpay;
    using EVMETOR.UnionPay.ICBCPay;
    using EVMETOR.UnionPay.ICBCPay.Common;
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class PayOperation
    {
        /// <summary>
        /// Starts a payment for input.Amount under order number input.FlowNo and returns at once.
        /// An empty or null payCode selects channel POS, where the terminal reads the card; any
        /// other value is sent as auth_code on channel BMP. On success the callback gets
        /// out_trade_no/transaction_id/total_fee/channel_no/rrn, the layout NHCSbank_Refund expects
        /// in Memo.
        /// </summary>
        public static void NHCSbank_Pay(string payCode, BankParm input, Act callBackAction)
        {
            // Checked before the background work starts, so the caller gets the
            // ArgumentNullException directly; inside the worker every failure goes to the callback
            // instead.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // BeginInvoke queues this anonymous delegate on the thread pool. Its string argument
            // is unused and no AsyncCallback is passed, so only callBackAction reports what
            // happened. EndInvoke is never called, so an exception escaping the body would go
            // unobserved; the whole body therefore sits in try/catch.
            new Action<string>(delegate(string str)
            {
                try
                {
                    // Settings are reread from section info on every call, so edits to the ini
                    // take effect on the next payment. Only url and channel_no have non-empty
                    // defaults; the other settings fall back to empty strings.
                    string url = BankIniFileHelper.GetLocalSysParam("info","url", "https://gz.echase.cn/gzdev/api/gateway/echasePay", Application.StartupPath + @"\bankinfos374.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + @"\bankinfos374.ini");
                    string mch_store_no = BankIniFileHelper.GetLocalSysParam("info", "mch_store_no", "", Application.StartupPath + @"\bankinfos374.ini");
                    string mch_id = BankIniFileHelper.GetLocalSysParam("info", "mch_id", "", Application.StartupPath + @"\bankinfos374.ini");
                    string pos_mch_id = BankIniFileHelper.GetLocalSysParam("info", "pos_mch_id", "", Application.StartupPath + @"\bankinfos374.ini");
                    string device_info = BankIniFileHelper.GetLocalSysParam("info", "device_info", "", Application.StartupPath + @"\bankinfos374.ini");
                    string mch_project_no = BankIniFileHelper.GetLocalSysParam("info", "mch_project_no", "", Application.StartupPath + @"\bankinfos374.ini");
                    // The ini value is overwritten just below, so for payments the channel depends
                    // only on whether payCode is empty.
                    string channel_no = BankIniFileHelper.GetLocalSysParam("info", "channel_no", "BMP", Application.StartupPath + @"\bankinfos374.ini");
                    string good_name = BankIniFileHelper.GetLocalSysParam("info", "good_name", "", Application.StartupPath + @"\bankinfos374.ini");

                    // A six-character nonce_str is built by appending one rad.Next(9) result, a
                    // digit from 0 to 8, per pass until the length reaches six. Each pass adds
                    // exactly one character, so the loop runs six times.
                    string random = "";
                    if (String.IsNullOrEmpty(payCode))
                    {
                        channel_no = "POS";
                    }
                    else
                    {
                        channel_no = "BMP";
                    }
                    Random rad = new Random();
                    while (random.Length < 6)
                    {
                        random += rad.Next(9);
                    }
                    // tempInput becomes the JSON body. The signature is computed over tempDic, not
                    // over this object, so any field set here must also be added to tempDic under
                    // its wire name.
                    bank374Parm tempInput = new bank374Parm();
                    //必填字段类型赋值
                    tempInput.mch_id = mch_id;
                    tempInput.channel_no = channel_no;
                    tempInput.mch_project_no = mch_project_no;
                    tempInput.out_trade_no = input.FlowNo;
                    // Amount is scaled by 100 to whole cents: 12.34 gives 1234. Convert.ToInt32
                    // rounds half to even, so 12.5 becomes 12. NHCSbank_Refund later compares
                    // input.Amount * 100 with the total_fee echoed into Memo.
                    tempInput.total_fee = Convert.ToInt32(input.Amount * 100).ToString();
                    tempInput.nonce_str = random;
                    tempInput.pay_active_time = "3";

                    // POS requests carry the operator and, when configured, the store and device
                    // ids. BMP requests carry the scanned code and the goods name instead.
                    if (channel_no == "POS")
                    {
                        tempInput.trans_id = "消费";
                        if (!String.IsNullOrEmpty(mch_store_no))
                        {
                            tempInput.mch_store_no = mch_store_no;
                        }
                        if (!String.IsNullOrEmpty(device_info))
                        {
                            tempInput.device_info = device_info;
                        }
                        // OperID must be non-null here. A null throws NullReferenceException,
                        // which the catch reports with status 2 unless ContainsSpecMsg matches its
                        // message.
                        tempInput.operatorid = input.OperID.Trim();
                    }
                    else
                    {
                        tempInput.trans_id = "收款扫码";
                        tempInput.auth_code = payCode;
                        tempInput.good_name = good_name;
                    }

                    // Keys are the wire names that get signed. auth_code is added on both
                    // channels, so on POS it goes in with whatever tempInput.auth_code holds,
                    // which this method never sets. Dictionary.Add throws on a repeated key, so
                    // each name can appear only once.
                    Dictionary<string, string> tempDic = new Dictionary<string, string>();
                    tempDic.Add("mch_id", tempInput.mch_id);
                    tempDic.Add("channel_no", tempInput.channel_no);
                    tempDic.Add("mch_project_no", tempInput.mch_project_no);
                    tempDic.Add("out_trade_no", tempInput.out_trade_no);
                    tempDic.Add("total_fee", tempInput.total_fee);
                    tempDic.Add("trans_id", tempInput.trans_id);
                    tempDic.Add("auth_code", tempInput.auth_code);
                    tempDic.Add("nonce_str", tempInput.nonce_str);
                    tempDic.Add("pay_active_time", tempInput.pay_active_time);
                    // Optional POS fields are added under the same emptiness tests used on
                    // tempInput, which keeps tempDic and the serialized object aligned. The
                    // operator entry uses the wire name operator while the object property is
                    // operatorid.
                    if (channel_no == "POS")
                    {
                        if (!String.IsNullOrEmpty(mch_store_no))
                        {
                            tempDic.Add("mch_store_no", tempInput.mch_store_no);
                        }
                        if (!String.IsNullOrEmpty(device_info))
                        {
                            tempDic.Add("device_info", tempInput.device_info);
                        }
                        tempDic.Add("operator", tempInput.operatorid);
                    }
                    else
                    {
                        tempDic.Add("good_name", tempInput.good_name);
                    }
                    // The fields are joined into one string by CreateLinkString_new, and the key
                    // is converted by RSAPrivateKeyJava2DotNet. The string is then signed with
                    // RSA2 over UTF-8. The same sequence (dictionary, link string, signature) runs
                    // before every request in this file.
                    string data = AlipaySignature.CreateLinkString_new(tempDic, true, false, Encoding.UTF8);
                    GLog.WriteLog("价签数据：" + data);
                    String icbc_ResSign = IcbcSignature.sign(data, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(key), "utf-8", "");
                    tempInput.sign = icbc_ResSign;
                    // Serialization comes after sign is set so that the signature travels in the
                    // body.
                    string reqjsonstr = HttpClient.SerializeObject_check(tempInput);
                    // The property is named operatorid, while the signed field is operator, a C#
                    // keyword. The JSON text is therefore rewritten so the body carries the key
                    // the signature covers.
                    if (channel_no == "POS")
                    {
                        reqjsonstr = reqjsonstr.Replace("operatorid", "operator");
                    }
                    GLog.WriteLog("支付接口传入数据：" + reqjsonstr);
                    // Each endpoint is the configured base url plus a fixed suffix: /pay here, and
                    // /tradeQuery, /refund, /revoke or /refundQuery elsewhere in this file.
                    string reqUrl = url + "/pay";
                    GLog.WriteLog("调用的接口地址：" + reqUrl);
                    // A timeout argument of 20 is passed. Exceptions from the request go to the
                    // catch, where ContainsSpecMsg decides whether the flow falls back to a status
                    // query.
                    string payresDic = HttpClient.HttpReqJson(reqUrl, reqjsonstr, 20);
                    bank374ret ret = HttpClient.DeserializeObject<bank374ret>(payresDic);
                    GLog.WriteLog("传出参数" + payresDic);
                    // code is checked first, and trade_state only when code is SUCCESS. SUCCESS
                    // for both is the only final success; PROCESSING or NOPAY starts polling;
                    // every other combination ends with status 2.
                    if (ret.code == "SUCCESS")
                    {
                        if(ret.trade_state == "SUCCESS")
                        {
                            // Matches the Memo layout NHCSbank_Refund parses: index 0 order
                            // number, 1 channel transaction, 2 amount in cents, 3 channel, 4 rrn.
                            // For example order A1, transaction T9, fee 1234 on POS with rrn R5
                            // gives A1/T9/1234/POS/R5.
                            callBackAction(1, ret.out_trade_no + "/" + ret.transaction_id + "/" + ret.total_fee + "/" + channel_no + "/" + ret.rrn);
                        }
                        else if (ret.trade_state == "PROCESSING" || ret.trade_state == "NOPAY")
                        {
                            // The query request is built once, outside the loop, and resent
                            // unchanged on every poll, so its signature is computed only once. POS
                            // queries add pay_amount, device_info and operator; BMP queries send
                            // only the four common fields.
                            reqUrl = url + "/tradeQuery";
                            int num = 0;
                            tempInput = new bank374Parm();
                            tempDic = new Dictionary<string, string>();
                            //必填字段类型赋值
                            tempInput.mch_id = mch_id;
                            tempInput.channel_no = channel_no;
                            tempInput.mch_project_no = mch_project_no;
                            tempInput.out_trade_no = input.FlowNo;
                            if (channel_no == "POS")
                            {
                                tempInput.pay_amount = Convert.ToInt32(input.Amount * 100).ToString();
                                tempInput.device_info = device_info;
                                tempInput.operatorid = input.OperID.Trim();
                            }
                            tempDic.Add("mch_id", tempInput.mch_id);
                            tempDic.Add("channel_no", tempInput.channel_no);
                            tempDic.Add("mch_project_no", tempInput.mch_project_no);
                            tempDic.Add("out_trade_no", tempInput.out_trade_no);
                            if (channel_no == "POS")
                            {
                                tempDic.Add("pay_amount", tempInput.pay_amount);
                                tempDic.Add("device_info", tempInput.device_info);
                                tempDic.Add("operator", tempInput.operatorid);
                            }

                            data = AlipaySignature.CreateLinkString_new(tempDic, true, false, Encoding.UTF8);
                            icbc_ResSign = IcbcSignature.sign(data, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(key), "utf-8", "");
                            tempInput.sign = icbc_ResSign;
                            reqjsonstr = HttpClient.SerializeObject_check(tempInput);
                            if (channel_no == "POS")
                            {
                                reqjsonstr = reqjsonstr.Replace("operatorid", "operator");
                            }
                            GLog.WriteLog("查询请求地址" + reqUrl);
                            GLog.WriteLog("查询请求参数" + reqjsonstr);
                            // No attempt limit. The loop exits only on Config.IsCancelPay, a
                            // SUCCESS trade_state, a trade_state other than PROCESSING or NOPAY, a
                            // non-SUCCESS code, or an exception from the request, which jumps to
                            // the catch.
                            while (true)
                            {
                                // The flag is tested before each sleep, so a cancel is noticed
                                // within about one interval. The callback receives status 0 and
                                // then status 2 with the same text, and no cancel request is sent
                                // to the gateway. This code only reads the flag; while it stays
                                // true, every poll loop in this file stops at its first check.
                                if (Config.IsCancelPay)
                                {
                                    callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                                    GLog.WriteLog("操作员取消交易.");
                                    callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                                    return;
                                }
                                // Three seconds between payment queries; the first query goes out
                                // only after this first wait.
                                Thread.Sleep(3000);
                                // num only numbers the log lines.
                                GLog.WriteLog("需要进行第" + (num + 1).ToString() + "次轮询");
                                num++;
                                payresDic = HttpClient.HttpReqJson(reqUrl, reqjsonstr, 20);
                                GLog.WriteLog("查询传出参数" + payresDic);
                                ret = HttpClient.DeserializeObject<bank374ret>(payresDic);
                                if(ret.code == "SUCCESS")
                                {
                                    if (ret.trade_state == "SUCCESS")
                                    {
                                        callBackAction(1, ret.out_trade_no + "/" + ret.transaction_id + "/" + ret.total_fee + "/" + channel_no + "/" + ret.rrn);
                                        break;
                                    }
                                    else if (ret.trade_state == "PROCESSING" || ret.trade_state == "NOPAY")
                                    {
                                        // Each pending answer is forwarded with status 0 so the
                                        // caller can show progress, and then the loop continues.
                                        callBackAction(0, "付款中," + ret.message);
                                    }
                                    else
                                    {
                                        // Every other trade_state, FAIL included, ends the loop
                                        // with status 2 and the gateway message.
                                        if(ret.trade_state == "FAIL")
                                        {
                                            callBackAction(2, "支付失败," + ret.message);
                                        }
                                        else
                                            callBackAction(2, "支付失败," + ret.message);
                                        break;
                                    }
                                }
                                else
                                {
                                    // A non-SUCCESS code while polling ends the whole flow with
                                    // status 2; nothing runs after the loop, so return and break
                                    // lead to the same end.
                                    callBackAction(2, "支付失败," + ret.message);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Reached when the first answer had code SUCCESS but a trade_state
                            // that is neither SUCCESS nor pending.
                            GLog.WriteLog("付款失败！" + ret.message);
                            callBackAction(2, "付款失败！" + ret.message);
                        }
                    }
                    else
                    {
                        GLog.WriteLog("付款失败！" + ret.message);
                        callBackAction(2, "付款失败！" + ret.message);
                    }
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    // When ContainsSpecMsg matches the exception text, the payment is checked
                    // through NHCSbank_query instead of being failed outright. Any other error is
                    // final.
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        GLog.WriteLog("执行[FrmWaitFlb342.Pay]时出错!" + ex.Message + "转入异常查询！");
                        // NHCSbank_query sends input.Memo as out_trade_no, so Memo is overwritten
                        // with this order number before the call. After a 2-second wait the query
                        // starts on its own thread-pool thread and this worker returns, leaving
                        // all further callbacks to it. The query picks its channel from
                        // input.PayCode, not from the payCode argument, so the two must agree.
                        input.Memo = input.FlowNo;
                        Thread.Sleep(2000);
                        NHCSbank_query(input, callBackAction);
                        return;
                    }
                    else
                    {
                        GLog.WriteLog("执行[FrmWaitFlb374.Pay]时出错" + ex.Message);
                        callBackAction(2, "付款失败！" + ex.Message);
                    }
                }
            }).BeginInvoke("", (AsyncCallback)null, null);
        }
        /// <summary>
        /// Looks up order input.Memo on /tradeQuery and keeps polling every 3 seconds while it is
        /// PROCESSING or NOPAY. Callers other than the payment fallback must put the order number
        /// in Memo. An empty input.PayCode means POS, which adds pay_amount, device_info and
        /// operator to the request.
        /// </summary>
        public static void NHCSbank_query(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>(delegate(string str)
            {
                try
                {
                    string url = BankIniFileHelper.GetLocalSysParam("info", "url", "https://gz.echase.cn/gzdev/api/gateway/echasePay", Application.StartupPath + @"\bankinfos374.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + @"\bankinfos374.ini");
                    string mch_store_no = BankIniFileHelper.GetLocalSysParam("info", "mch_store_no", "", Application.StartupPath + @"\bankinfos374.ini");
                    string mch_id = BankIniFileHelper.GetLocalSysParam("info", "mch_id", "", Application.StartupPath + @"\bankinfos374.ini");
                    string device_info = BankIniFileHelper.GetLocalSysParam("info", "device_info", "", Application.StartupPath + @"\bankinfos374.ini");
                    string mch_project_no = BankIniFileHelper.GetLocalSysParam("info", "mch_project_no", "", Application.StartupPath + @"\bankinfos374.ini");
                    
                    string channel_no = "";
                    string random = "";
                    Random rad = new Random();
                    while (random.Length < 6)
                    {
                        random += rad.Next(9);
                    }
                    bank374Parm tempInput = new bank374Parm();
                    //必填字段类型赋值
                    if (String.IsNullOrEmpty(input.PayCode))
                    {
                        channel_no = "POS";
                    }
                    else
                    {
                        channel_no = "BMP";
                    }
                    tempInput.mch_id = mch_id;
                    tempInput.channel_no = channel_no;
                    tempInput.mch_project_no = mch_project_no;
                    // The order number is taken from Memo, not FlowNo; the fallback in
                    // NHCSbank_Pay copies FlowNo into Memo for this.
                    tempInput.out_trade_no = input.Memo;
                    tempInput.nonce_str = random;
                    if (channel_no == "POS")
                    {
                        tempInput.pay_amount = Convert.ToInt32(input.Amount * 100).ToString();
                        tempInput.device_info = device_info;
                        tempInput.operatorid = input.OperID.Trim();
                    }
                    Dictionary<string, string> tempDic = new Dictionary<string, string>();
                    tempDic.Add("mch_id", tempInput.mch_id);
                    tempDic.Add("channel_no", tempInput.channel_no);
                    tempDic.Add("mch_project_no", tempInput.mch_project_no);
                    tempDic.Add("out_trade_no", tempInput.out_trade_no);
                    // This query includes nonce_str, while the query built inside NHCSbank_Pay
                    // does not, so the two paths sign different field sets.
                    tempDic.Add("nonce_str", tempInput.nonce_str);
                    if(channel_no == "POS")
                    {
                        tempDic.Add("pay_amount", tempInput.pay_amount);
                        tempDic.Add("device_info", tempInput.device_info);
                        tempDic.Add("operator", tempInput.operatorid);
                    }
                    string data = AlipaySignature.CreateLinkString_new(tempDic, true, false, Encoding.UTF8);
                    String icbc_ResSign = IcbcSignature.sign(data, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(key), "utf-8", "");
                    tempInput.sign = icbc_ResSign;
                    string reqjsonstr = HttpClient.SerializeObject_check(tempInput);
                    if (channel_no == "POS")
                    {
                        reqjsonstr = reqjsonstr.Replace("operatorid", "operator");
                    }
                    GLog.WriteLog("查询接口传入数据：" + reqjsonstr);
                    string reqUrl = url + "/tradeQuery";
                    GLog.WriteLog("调用查询接口地址：" + reqUrl);
                    // The first query goes out immediately; only the polls that follow wait.
                    string payresDic = HttpClient.HttpReqJson(reqUrl, reqjsonstr, 20);
                    bank374ret ret = HttpClient.DeserializeObject<bank374ret>(payresDic);
                    GLog.WriteLog("传出参数" + payresDic);
                    if (ret.code == "SUCCESS")
                    {
                        if(ret.trade_state == "SUCCESS")
                        {
                            callBackAction(1, ret.out_trade_no + "/" + ret.transaction_id + "/" + ret.total_fee + "/" + channel_no + "/" + ret.rrn);
                        }
                        else if (ret.trade_state == "PROCESSING" || ret.trade_state == "NOPAY")
                        {
                            // Same exit rules as the loop in NHCSbank_Pay. The log uses num + 2
                            // because the request above counts as the first query.
                            int num = 0;
                            while (true)
                            {
                                if (Config.IsCancelPay)
                                {
                                    callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                                    GLog.WriteLog("操作员取消交易.");
                                    callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                                    return;
                                }
                                Thread.Sleep(3000);
                                GLog.WriteLog("需要进行第" + (num + 2).ToString() + "次查询");
                                num++;
                                payresDic = HttpClient.HttpReqJson(reqUrl, reqjsonstr, 20);
                                GLog.WriteLog("查询传出参数" + payresDic);
                                ret = HttpClient.DeserializeObject<bank374ret>(payresDic);
                                if (ret.code == "SUCCESS")
                                {
                                    if (ret.trade_state == "SUCCESS")
                                    {
                                        callBackAction(1, ret.out_trade_no + "/" + ret.transaction_id + "/" + ret.total_fee + "/" + channel_no + "/" + ret.rrn);
                                        break;
                                    }
                                    else if (ret.trade_state == "PROCESSING" || ret.trade_state == "NOPAY")
                                    {
                                        callBackAction(0, "付款中," + ret.message);
                                    }
                                    else
                                    {
                                        if (ret.trade_state == "FAIL")
                                        {
                                            callBackAction(2, "支付失败," + ret.message);
                                        }
                                        else
                                            callBackAction(2, "支付失败," + ret.message);
                                        break;
                                    }
                                }
                                else
                                {
                                    callBackAction(2, "支付失败," + ret.message);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            GLog.WriteLog("付款失败！" + ret.message);
                            callBackAction(2, "付款失败！" + ret.message);
                        }
                    }
                    else
                    {
                        GLog.WriteLog("付款失败！" + ret.message);
                        callBackAction(2, "付款失败！" + ret.message);
                    }
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    // A matching error here does not start another query: both branches end with
                    // status 2, so one payment fallback leads to at most one NHCSbank_query run.
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        GLog.WriteLog("执行[FrmWaitFlb374.Pay]时出错!" + ex.Message + "转入异常查询！");
                        callBackAction(2, "付款失败！" + ex.Message);
                        return;
                    }
                    else
                    {
                        GLog.WriteLog("执行[FrmWaitFlb374.Pay]时出错" + ex.Message);
                        callBackAction(2, "付款失败！" + ex.Message);
                    }
                }
            }).BeginInvoke("", (AsyncCallback)null, null);
        }

        /// <summary>
        /// Refunds or reverses the payment described by input.Memo, using input.FlowNo as the new
        /// refund number and input.Amount as the amount. POS payments whose input.OperDate is today
        /// go to /revoke and must be for the full amount. Other POS refunds and all BMP refunds go
        /// to /refund. Success reports ret.out_reefund_no/refund_id/refund_fee joined by slashes.
        /// </summary>
        public static void NHCSbank_Refund(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // Declared outside the delegate so the catch can pass the channel parsed from Memo to
            // NHCSbank_refundQuery. It is still empty if the exception happened before Memo was
            // parsed.
            string channel_type = "";
            new Action<string>(delegate (string str)
            {
                try
                {
                    string url = BankIniFileHelper.GetLocalSysParam("info", "url", "https://gz.echase.cn/gzdev/api/gateway/echasePay", Application.StartupPath + @"\bankinfos374.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + @"\bankinfos374.ini");
                    string mch_store_no = BankIniFileHelper.GetLocalSysParam("info", "mch_store_no", "", Application.StartupPath + @"\bankinfos374.ini");
                    string mch_id = BankIniFileHelper.GetLocalSysParam("info", "mch_id", "", Application.StartupPath + @"\bankinfos374.ini");
                    string device_info = BankIniFileHelper.GetLocalSysParam("info", "device_info", "", Application.StartupPath + @"\bankinfos374.ini");
                    string mch_project_no = BankIniFileHelper.GetLocalSysParam("info", "mch_project_no", "", Application.StartupPath + @"\bankinfos374.ini");
                    // Whenever the method gets past the Memo check, this ini value has been
                    // replaced by the channel recorded in Memo at payment time.
                    string channel_no = BankIniFileHelper.GetLocalSysParam("info", "channel_no", "POS", Application.StartupPath + @"\bankinfos374.ini");

                    string random = "";
                    Random rad = new Random();
                    while (random.Length < 6)
                    {
                        random += rad.Next(9);
                    }
                    //Rspcd= out_refund_no/?refund_id/?refund_fee
                    //Memo = partner_order_no(原交易订单号)/transaction_no(渠道订单号)/orderAmount/channel_type/orgRrn

                    string[] sArray = input.Memo.Split('/');
                    string partner_order_no = string.Empty;//原交易订单号 
                    string transaction_no = string.Empty;//渠道订单号   
                    string orderAmount = string.Empty;
                    string org_rrn = string.Empty;//原始交易检索号
                    // Fewer than five parts ends with status 2 before anything is sent, and parts
                    // beyond the fifth are ignored. A null Memo throws in Split and is handled by
                    // the catch.
                    if (sArray.Length >= 5)
                    {
                        partner_order_no = sArray[0];
                        transaction_no = sArray[1];
                        channel_no = sArray[3];
                        channel_type = channel_no;
                        org_rrn = sArray[4];
                    }
                    else
                    {
                        callBackAction(2, "退款信息有误！");
                        return;
                    }
                    string reqtype = "";
                    reqtype = "refund";
                    // Only POS payments can be reversed; for BMP, reqtype stays refund.
                    if (channel_no == "POS")
                    {
                        DateTime servdate = DateTime.Now.Date;
                        DateTime paydate = input.OperDate.Date;
                        // Both dates are truncated to midnight, so cal is 0 for the same calendar
                        // day, 1 for yesterday and negative for a future OperDate. Only cal = 0
                        // selects reversal; a negative value falls through to refund.
                        int cal = (servdate - paydate).Days;
                        if (cal >= 0 && cal < 1)//判断是否是在1天之内.即可以调退划
                        {
                            // sArray[2] holds the paid amount in cents. With 1234 stored and
                            // input.Amount 12.34, 1234 equals 1234 and reqtype becomes revoke;
                            // with input.Amount 10.00 the result is 1000 and the flow ends with
                            // status 2. Convert.ToDecimal throws on a non-numeric part, which the
                            // catch reports.
                            if (input.Amount * 100 == Convert.ToDecimal(sArray[2]))
                            {
                                reqtype = "revoke";
                                GLog.WriteLog("银行卡撤销");
                            }
                            else
                            {
                                callBackAction(2, "银行卡当天只支持整单退款！");
                                return;
                            }
                        }
                        else
                        {
                            reqtype = "refund";
                            GLog.WriteLog("银行卡退款");
                        }
                    }
                    bank374Parm tempInput = new bank374Parm();
                    //必填字段类型赋值
                    tempInput.mch_id = mch_id;
                    tempInput.channel_no = channel_no;
                    tempInput.mch_project_no = mch_project_no;
                    tempInput.out_trade_no = partner_order_no; //传递订单号
                    // A refund carries out_refund_no and refund_fee; a reversal carries
                    // out_reverse_no and no amount.
                    if (reqtype == "refund")
                    {
                        tempInput.out_refund_no = input.FlowNo;
                        tempInput.refund_fee = Convert.ToInt32(input.Amount * 100).ToString();
                    }
                    else
                    {
                        tempInput.out_reverse_no = input.FlowNo;
                    }
                    tempInput.nonce_str = random;
                    // POS requests identify the original sale by org_rrn, and a POS refund sends
                    // an empty transaction_no. BMP refunds send the channel transaction taken from
                    // Memo.
                    if (channel_no == "POS")
                    {
                        if (reqtype == "refund")
                        {
                            tempInput.transaction_no = "";
                        }
                        tempInput.org_rrn = org_rrn;
                        tempInput.device_info = device_info;
                        tempInput.operatorid = input.OperID.Trim();
                    }
                    else
                    {
                        tempInput.transaction_no = transaction_no;
                    }

                    // transaction_no is signed only for refunds, and for a POS refund it is the
                    // empty string set above. The key order here does not have to match
                    // tempInput's field order; only the set of names and values matters to the
                    // dictionary.
                    Dictionary<string, string> tempDic = new Dictionary<string, string>();
                    tempDic.Add("mch_id", tempInput.mch_id);
                    tempDic.Add("channel_no", tempInput.channel_no);
                    tempDic.Add("mch_project_no", tempInput.mch_project_no);
                    if (reqtype == "refund")
                    {
                        tempDic.Add("out_refund_no", tempInput.out_refund_no);
                    }
                    else
                    {
                        tempDic.Add("out_reverse_no", tempInput.out_reverse_no);
                    }
                    tempDic.Add("out_trade_no", tempInput.out_trade_no);
                    if (reqtype == "refund")
                    {
                        tempDic.Add("refund_fee", tempInput.refund_fee);
                    }
                    tempDic.Add("nonce_str", tempInput.nonce_str);
                    if (reqtype == "refund")
                    {
                        tempDic.Add("transaction_no", tempInput.transaction_no);
                    }
                    if (channel_no == "POS")
                    {
                        tempDic.Add("org_rrn", tempInput.org_rrn);
                        tempDic.Add("device_info", tempInput.device_info);
                        tempDic.Add("operator", tempInput.operatorid);
                    }
                    string data = AlipaySignature.CreateLinkString_new(tempDic, true, false, Encoding.UTF8);
                    GLog.WriteLog("退款加签串：" + data);
                    String icbc_ResSign = IcbcSignature.sign(data, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(key), "utf-8", "");
                    tempInput.sign = icbc_ResSign;
                    string reqjsonstr = HttpClient.SerializeObject_check(tempInput);
                    if(channel_no == "POS")
                    {
                        reqjsonstr = reqjsonstr.Replace("operatorid", "operator");
                    }
                    GLog.WriteLog("退款接口传入数据：" + reqjsonstr);
                    // reqtype doubles as the endpoint suffix, so refund and revoke share all the
                    // request and response handling below.
                    string reqUrl = url + "/" + reqtype;
                    GLog.WriteLog("调用退款接口地址：" + reqUrl);
                    string payresDic = HttpClient.HttpReqJson(reqUrl, reqjsonstr, 20);
                    bank374ret ret = HttpClient.DeserializeObject<bank374ret>(payresDic);
                    GLog.WriteLog("传出参数" + payresDic);
                    // For BMP, code SUCCESS is reported as success at once without reading
                    // trade_state. POS answers follow the same trade_state rules as a payment.
                    if (ret.code == "SUCCESS")
                    {
                        if (channel_no == "BMP")
                        {
                            callBackAction(1, ret.out_reefund_no + "/" + ret.refund_id + "/" + ret.refund_fee);
                        }
                        else
                        {
                            if (ret.trade_state == "SUCCESS")
                            {
                                callBackAction(1, ret.out_reefund_no + "/" + ret.refund_id + "/" + ret.refund_fee);
                            }
                            else if (ret.trade_state == "PROCESSING" || ret.trade_state == "NOPAY")
                            {
                                // The refund query is keyed by input.FlowNo sent as out_refund_no,
                                // built once and resent unchanged. It has no operator field, so
                                // the JSON needs no rename.
                                reqUrl = url + "/refundQuery";
                                int num = 0;
                                tempInput = new bank374Parm();
                                tempDic = new Dictionary<string, string>();
                                //必填字段类型赋值
                                tempInput.mch_id = mch_id;
                                tempInput.channel_no = channel_no;
                                tempInput.mch_project_no = mch_project_no;
                                tempInput.out_refund_no = input.FlowNo;
                                if (channel_no == "POS")
                                {
                                    tempInput.device_info = device_info;
                                }
                                tempDic.Add("mch_id", tempInput.mch_id);
                                tempDic.Add("channel_no", tempInput.channel_no);
                                tempDic.Add("mch_project_no", tempInput.mch_project_no);
                                tempDic.Add("out_refund_no", tempInput.out_refund_no);
                                if (channel_no == "POS")
                                {
                                    tempDic.Add("device_info", tempInput.device_info);
                                }
                                data = AlipaySignature.CreateLinkString_new(tempDic, true, false, Encoding.UTF8);
                                icbc_ResSign = IcbcSignature.sign(data, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(key), "utf-8", "");
                                tempInput.sign = icbc_ResSign;
                                reqjsonstr = HttpClient.SerializeObject_check(tempInput);
                                GLog.WriteLog("退款查询请求地址" + reqUrl);
                                GLog.WriteLog("退款查询请求参数" + reqjsonstr);
                                // Polls every five seconds with no attempt limit, and exits on
                                // cancel, a final trade_state, a non-SUCCESS code or an exception.
                                while (true)
                                {
                                    // As in the payment loop, cancel sends status 0 and then
                                    // status 2, and the gateway is not asked to stop the refund.
                                    if (Config.IsCancelPay)
                                    {
                                        callBackAction(0, "操作员取消了退款,请取消pos机上的操作！");
                                        GLog.WriteLog("操作员取消交易.");
                                        callBackAction(2, "作员取消了退款,请取消pos机上的操作！");
                                        return;
                                    }
                                    Thread.Sleep(5000);
                                    GLog.WriteLog("需要进行第" + (num + 1).ToString() + "次轮询");
                                    num++;
                                    payresDic = HttpClient.HttpReqJson(reqUrl, reqjsonstr, 20);
                                    GLog.WriteLog("退款查询传出参数" + payresDic);
                                    bank374ret queryRet = HttpClient.DeserializeObject<bank374ret>(payresDic);
                                    // A non-SUCCESS code is treated as final and ends the flow
                                    // with status 2. A SUCCESS code is handled below.
                                    if (queryRet.code != "SUCCESS")
                                    {
                                        callBackAction(2, "退款失败," + queryRet.message);
                                        return;
                                    }
                                    if (queryRet.code == "SUCCESS")
                                    {
                                        if (queryRet.trade_state == "SUCCESS")
                                        {
                                            callBackAction(1, ret.out_refund_no + "/" + ret.refund_id + "/" + ret.refund_fee);
                                            break;
                                        }
                                        else if (queryRet.trade_state == "PROCESSING" || queryRet.trade_state == "NOPAY")
                                        {
                                            // A pending refund is reported with status 0 and
                                            // polling continues.
                                            callBackAction(0, "退款中," + queryRet.message);
                                        }
                                        else
                                        {
                                            // Any trade_state other than SUCCESS, PROCESSING or
                                            // NOPAY ends with status 2 and the gateway message.
                                            if (queryRet.trade_state == "FAIL")
                                            {
                                                callBackAction(2, "退款失败," + queryRet.message);
                                            }
                                            else
                                                callBackAction(2, "退款失败," + queryRet.message);
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                GLog.WriteLog("退款失败！" + ret.message);
                                callBackAction(2, "退款失败！" + ret.message);
                            }
                        }
                    }
                    else
                    {
                        GLog.WriteLog("退款失败！" + ret.message);
                        callBackAction(2, "退款失败！" + ret.message);
                    }
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("退款失败！" + ex.Message);
                    // A matching error switches to NHCSbank_refundQuery after a 2-second wait.
                    // That method identifies the refund by input.FlowNo. channel_type supplies the
                    // channel parsed from Memo, or an empty string if parsing had not happened
                    // yet.
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        GLog.WriteLog("执行[FrmWaitFlb374.Pay]时出错!" + ex.Message + "转入异常查询！");
                        input.Memo = input.FlowNo;
                        Thread.Sleep(2000);
                        NHCSbank_refundQuery(input, channel_type, callBackAction);
                        return;
                    }
                    else
                    {
                        GLog.WriteLog("执行[FrmWaitFlb374.Pay]时出错" + ex.Message);
                        callBackAction(2, "退款失败！" + ex.Message);
                    }
                }
            }).BeginInvoke("", (AsyncCallback)null, null);
        }
        /// <summary>
        /// Checks refund input.FlowNo on /refundQuery and polls every five seconds while it is
        /// PROCESSING or NOPAY. The channel comes from channel_type rather than the ini value. With
        /// BMP any SUCCESS code counts as success. POS and every other value, including an empty
        /// string, are judged by trade_state, and only POS adds device_info.
        /// </summary>
        public static void NHCSbank_refundQuery(BankParm input,string channel_type,Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>(delegate (string str)
            {
                try
                {
                    string url = BankIniFileHelper.GetLocalSysParam("info", "url", "https://gz.echase.cn/gzdev/api/gateway/echasePay", Application.StartupPath + @"\bankinfos374.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + @"\bankinfos374.ini");
                    string mch_store_no = BankIniFileHelper.GetLocalSysParam("info", "mch_store_no", "", Application.StartupPath + @"\bankinfos374.ini");
                    string mch_id = BankIniFileHelper.GetLocalSysParam("info", "mch_id", "", Application.StartupPath + @"\bankinfos374.ini");
                    string device_info = BankIniFileHelper.GetLocalSysParam("info", "device_info", "", Application.StartupPath + @"\bankinfos374.ini");
                    string mch_project_no = BankIniFileHelper.GetLocalSysParam("info", "mch_project_no", "", Application.StartupPath + @"\bankinfos374.ini");
                    string channel_no = BankIniFileHelper.GetLocalSysParam("info", "channel_no", "POS", Application.StartupPath + @"\bankinfos374.ini");

                    string random = "";
                    // channel_type overrides the ini value read just above.
                    channel_no = channel_type;
                    Random rad = new Random();
                    while (random.Length < 6)
                    {
                        random += rad.Next(9);
                    }
                    bank374Parm tempInput = new bank374Parm();
                    //必填字段类型赋值
                    tempInput.mch_id = mch_id;
                    tempInput.channel_no = channel_no;
                    tempInput.mch_project_no = mch_project_no;
                    tempInput.out_refund_no = input.FlowNo; //传递退单号
                    tempInput.nonce_str = random;
                    if (channel_no == "POS")
                    {
                        tempInput.device_info = device_info;
                    }
                    Dictionary<string, string> tempDic = new Dictionary<string, string>();
                    tempDic.Add("mch_id", tempInput.mch_id);
                    tempDic.Add("channel_no", tempInput.channel_no);
                    tempDic.Add("mch_project_no", tempInput.mch_project_no);
                    tempDic.Add("out_refund_no", tempInput.out_refund_no);
                    tempDic.Add("nonce_str", tempInput.nonce_str);
                    if (channel_no == "POS")
                    {
                        tempDic.Add("device_info", tempInput.device_info);
                    }
                    string data = AlipaySignature.CreateLinkString_new(tempDic, true, false, Encoding.UTF8);
                    String icbc_ResSign = IcbcSignature.sign(data, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(key), "utf-8", "");
                    tempInput.sign = icbc_ResSign;
                    string reqjsonstr = HttpClient.SerializeObject_check(tempInput);
                    GLog.WriteLog("退款查询接口传入数据：" + reqjsonstr);
                    string reqUrl = url + "/refundQuery";
                    GLog.WriteLog("调用退款查询接口地址：" + reqUrl);
                    // The first query goes out immediately; later polls come after five-second
                    // waits.
                    string payresDic = HttpClient.HttpReqJson(reqUrl, reqjsonstr, 20);
                    bank374ret ret = HttpClient.DeserializeObject<bank374ret>(payresDic);
                    GLog.WriteLog("退款查询传出参数" + payresDic);
                    if (ret.code == "SUCCESS")
                    {
                        if (channel_no == "BMP")
                        {
                            callBackAction(1, ret.out_reefund_no + "/" + ret.refund_id + "/" + ret.refund_fee);
                        }
                        else
                        {
                            if (ret.trade_state == "SUCCESS")
                            {
                                callBackAction(1, ret.out_reefund_no + "/" + ret.refund_id + "/" + ret.refund_fee);
                            }
                            else if (ret.trade_state == "PROCESSING" || ret.trade_state == "NOPAY")
                            {
                                int num = 0;
                                while (true)
                                {
                                    if (Config.IsCancelPay)
                                    {
                                        callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                                        GLog.WriteLog("操作员取消交易.");
                                        callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                                        return;
                                    }
                                    Thread.Sleep(5000);
                                    // Numbering starts at two because the request above was the
                                    // first query.
                                    GLog.WriteLog("需要进行第" + (num + 2).ToString() + "次查询");
                                    num++;
                                    payresDic = HttpClient.HttpReqJson(reqUrl, reqjsonstr, 20);
                                    GLog.WriteLog("退款查询传出参数" + payresDic);
                                    bank374ret queryRet = HttpClient.DeserializeObject<bank374ret>(payresDic);
                                    if (queryRet.code != "SUCCESS")
                                    {
                                        callBackAction(2, "退款失败," + queryRet.message);
                                        return;
                                    }
                                    if (queryRet.code == "SUCCESS")
                                    {
                                        if (queryRet.trade_state == "SUCCESS")
                                        {
                                            callBackAction(1, ret.out_refund_no + "/" + ret.refund_id + "/" + ret.refund_fee);
                                            break;
                                        }
                                        else if (queryRet.trade_state == "PROCESSING" || queryRet.trade_state == "NOPAY")
                                        {
                                            callBackAction(0, "退款中," + queryRet.message);
                                        }
                                        else
                                        {
                                            if (queryRet.trade_state == "FAIL")
                                            {
                                                callBackAction(2, "退款失败," + queryRet.message);
                                            }
                                            else
                                                callBackAction(2, "退款失败," + queryRet.message);
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                GLog.WriteLog("退款失败！" + ret.message);
                                callBackAction(2, "退款失败！" + ret.message);
                            }
                        }
                    }
                    else
                    {
                        GLog.WriteLog("退款失败！" + ret.message);
                        callBackAction(2, "退款失败！" + ret.message);
                    }
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("退款失败！" + ex.Message);
                    // A matching error here ends with status 2 after a 2-second pause instead of
                    // querying again, so the fallback chain stops in this method.
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        GLog.WriteLog("执行[FrmWaitFlb374.Pay]时出错!" + ex.Message + "转入异常查询！");
                        Thread.Sleep(2000);
                        callBackAction(2, "退款失败！" + ex.Message);
                        return;
                    }
                    else
                    {
                        GLog.WriteLog("执行[FrmWaitFlb374.Pay]时出错" + ex.Message);
                        callBackAction(2, "退款失败！" + ex.Message);
                    }
                }
            }).BeginInvoke("", (AsyncCallback)null, null);
        }
    }
}
