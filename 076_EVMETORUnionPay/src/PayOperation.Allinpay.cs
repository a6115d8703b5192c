/*
 * Sends payment, refund and order-status requests to two payment gateways and reports each outcome
 * to the caller through a two-argument callback of a status code and a message. Every public
 * method checks the callback, then does all of its work in a delegate started with BeginInvoke, so
 * it returns at once and the callback is invoked from a background thread. The code reads settings
 * from bankinfos.ini under the application folder, builds a signed request, posts it, and, if the
 * reply says the transaction is still pending, queries again every three seconds until a final
 * status arrives or the static Config.IsCancelPay flag is set. Callback code 1 carries a success
 * result, 2 a failure message, and 0 a progress message sent while waiting. When a caught
 * exception message matches HttpClient.ContainsSpecMsg, the pay and query methods wait two seconds
 * and start a query run, so one operation may go through several background runs.
 */
using EVMETOR.UnionPay.SwiftPass;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;


namespace EVMETOR.UnionPay
{
	public partial class PayOperation
	{
        /// <summary>
        /// Polls the order-status query for ls_orderno until the reply gives a final status, the
        /// operator cancels, or an exception ends the run. On success the callback gets
        /// "orderno/out_trade_id".
        /// </summary>
        public static void NBConsumptionquery(string ls_orderno, Act callBackAction)
        {
            // The null check runs on the caller's thread, so a missing callback throws here rather
            // than being lost inside the background delegate.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // The string parameter of the delegate is not used; BeginInvoke passes an empty string
            // only to fit the Action<string> signature.
            new Action<string>(delegate (string str)
            {
                try
                {
                    string dSA_PRIVATE_KEY = string.Empty;
                    string msg = string.Empty;
                    string mchtNo = string.Empty;
                    string payUrl = string.Empty;
                    string shopId = string.Empty;
                    string remark = string.Empty;
                    string staffId = string.Empty;
                    // All settings come from the [info] section of the ini file; keys that are
                    // absent fall back to the given defaults, mostly empty strings.
                    if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                    {
                        payUrl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos.ini");
                        dSA_PRIVATE_KEY = BankIniFileHelper.GetLocalSysParam("info", "secret", "", Application.StartupPath + "\\bankinfos.ini");
                        mchtNo = BankIniFileHelper.GetLocalSysParam("info", "mchtNo", "", Application.StartupPath + "\\bankinfos.ini");
                        shopId = BankIniFileHelper.GetLocalSysParam("info", "shop_id", "", Application.StartupPath + "\\bankinfos.ini");
                        remark = BankIniFileHelper.GetLocalSysParam("info", "remark", "云桥订单", Application.StartupPath + "\\bankinfos.ini");
                        staffId = BankIniFileHelper.GetLocalSysParam("info", "staff_id", "", Application.StartupPath + "\\bankinfos.ini");
                    }
                    else
                    {
                        // Without the ini file the method reports the message to the callback as
                        // a failure (code 2) and returns.
                        msg = "无接口配置文件bankinfos.ini!";
                        callBackAction(2, msg);
                        return;
                    }
                    // The counter starts at 1 and is used both to skip the delay on the first pass
                    // and to number the log lines.
                    long pollCount = 1L;
                    while (true)
                    {
                        // Config.IsCancelPay is shared static state set outside this method; it is
                        // read only between polls, so a request already in flight still finishes
                        // before the cancel is seen.
                        if (Config.IsCancelPay)
                        {
                            GLog.WriteLog("操作员关闭了查询界面,请让用户取消付款");
                            callBackAction(2, "操作员关闭了查询界面,请让用户取消付款");
                            return;
                        }
                        // The first query goes out at once; every later one waits three seconds,
                        // so pass n starts about 3·(n−1) seconds after the loop begins, plus
                        // request time.
                        if (pollCount != 1L)
                        {
                            Thread.Sleep(3000);
                        }
                        callBackAction(0, "发起异常交易状态查询");
                        GLog.WriteLog("第" + pollCount.ToString() + "次异常轮询请求数据：\r\n");
                        pollCount += 1L;
                        // A fresh dictionary each pass keeps the sign from the previous pass out
                        // of the new link string.
                        Dictionary<string, string> queryParams = new Dictionary<string, string>();
                        queryParams["tran_code"] = "queryOrderStatus";
                        queryParams["mchnt_cd"] = mchtNo;
                        queryParams["trace_no"] = ls_orderno;
                        queryParams["out_trade_id"] = "";
                        // The link string is built before "sign" is added, so the signature covers
                        // only tran_code, mchnt_cd, trace_no and out_trade_id.
                        string linkString = AlipaySignature.CreateLinkString_new(queryParams, true, false, Encoding.UTF8);
                        queryParams["sign"] = EVMETOR.UnionPay.ICBCPay.IcbcSignature.sign(linkString, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(dSA_PRIVATE_KEY), "utf-8", "");
                        string requestBody = HttpClient.SerializeObject(queryParams);
                        GLog.WriteLog("异常查询接口传入数据：" + requestBody);
                        // Both timeouts are 20000, so each poll can block up to that long per
                        // phase before an exception reaches the catch below.
                        string response = HttpClient.SendData_Ex(payUrl + "?Content-Type=application/json", requestBody, null, "application/json", "application/json", true, 20000, 20000);
                        GLog.WriteLog("异常查询接口返回结果" + response);
                        NBretinforeject queryresult = HttpClient.DeserializeObject<NBretinforeject>(response.ToString());
                        // Any return_code other than "00" ends polling with the gateway's message,
                        // before trans_status is looked at.
                        if (queryresult.return_code != "00")
                        {
                            callBackAction(2, queryresult.return_msg);
                            return;
                        }
                        // Status "02" is the only success; the result joins the local order number
                        // and the gateway's out_trade_id with a slash.
                        if (queryresult.trans_status == "02")
                        {
                            callBackAction(1, ls_orderno + "/" + queryresult.out_trade_id);
                            return;
                        }
                        // Only "00" and "01" keep the loop going; any other value, including null,
                        // ends it as a failure showing the status code followed by its
                        // description.
                        if (queryresult.trans_status != "00" && queryresult.trans_status != "01")
                        {
                            callBackAction(2, queryresult.trans_status + queryresult.trans_status_desc);
                            return;
                        }
                        // The loop has no pass limit; it runs until one of the returns above or an
                        // exception.
                        callBackAction(0, "交易支付中...");
                    }
                }
                catch (Exception ex)
                {
                    // Only exceptions whose message HttpClient.ContainsSpecMsg accepts lead to a
                    // retry; every other exception ends the run with a failure callback.
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        GLog.WriteLog("执行[FrmWaitFlb292.query]时出错!" + ex.Message + "转入异常查询！");
                        Thread.Sleep(2000);
                        // The call starts a new background run with the same order number and
                        // returns here; the retry count is limited only by how often the exception
                        // repeats.
                        PayOperation.NBConsumptionquery(ls_orderno, callBackAction);
                    }
                    else
                    {
                        callBackAction(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[FrmWaitFlb292.query]时出错" + ex.Message);
                    }
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// Sends a refund for an earlier transaction described in input.Memo, then polls the
        /// refund-status query until it settles. On success the callback gets "refund trace
        /// number/out_trade_id".
        /// </summary>
        public static void NBRefund(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>(delegate (string str)
            {
                try
                {
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    string dSA_PRIVATE_KEY = string.Empty;
                    string url = string.Empty;
                    string msg = string.Empty;
                    string remark = string.Empty;
                    // staff_id has no initial value; the compiler accepts its later use because
                    // the only branch that skips assigning it returns.
                    string staff_id;
                    string mchtNo = string.Empty;
                    string shopId = string.Empty;

                    if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                    {
                        url = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos.ini");
                        dSA_PRIVATE_KEY = BankIniFileHelper.GetLocalSysParam("info", "secret", "", Application.StartupPath + "\\bankinfos.ini");
                        mchtNo = BankIniFileHelper.GetLocalSysParam("info", "mchtNo", "", Application.StartupPath + "\\bankinfos.ini");

                        shopId = BankIniFileHelper.GetLocalSysParam("info", "shop_id", "", Application.StartupPath + "\\bankinfos.ini");
                        remark = BankIniFileHelper.GetLocalSysParam("info", "remark", "云桥订单", Application.StartupPath + "\\bankinfos.ini");
                        staff_id = BankIniFileHelper.GetLocalSysParam("info", "staff_id", "", Application.StartupPath + "\\bankinfos.ini");
                    }
                    else
                    {
                        msg = "无接口配置文件bankinfos.ini!";
                        callBackAction(2, msg);
                        return;
                    }
                    // Memo must split on '/' into at least three parts; element 0 is ignored. For
                    // "A/T100/O200", trace_no2 is "T100" and out_trade_id2 is "O200"; "A/T100"
                    // gives the failure callback.
                    String[] ls = input.Memo.Split('/');
                    String trace_no2 = String.Empty; //退款流水号
                    String out_trade_id2 = String.Empty; //农行单号
                    if (ls.Length >= 3)
                    {
                        trace_no2 = ls[1]; 
                        out_trade_id2 = ls[2];
                    }
                    else {
                        callBackAction(2, "退款信息有误！");
                        return;
                    }
                    // The 17-digit timestamp to the millisecond is appended to the merchant
                    // number, so each refund gets its own trace number, for example mchtNo "M1"
                    // gives "M1" followed by those 17 digits.
                    string bb = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    string trace_no = "";
                    trace_no = mchtNo + bb;
                    dictionary["tran_code"] = "refund";
                    dictionary["mchnt_cd"] = mchtNo;
                    dictionary["staff_id"] = staff_id;//操作员
                    dictionary["trace_no"] = trace_no; //新订单
                    dictionary["orig_trace_no"] = trace_no2;//原机构自定义交易流水号
                    dictionary["orig_out_trade_id"] = out_trade_id2; //原农行交易单号
                    // The amount is sent in hundredths: an Amount of 12.34 becomes 1234.00 before
                    // SISString.TryInt turns it into the integer text.
                    dictionary["refund_fee"] = SISString.TryInt(input.Amount * 100).ToString();//退款金额
                    dictionary["remark"] = remark;
                    GLog.WriteLog("开始交易：");
                    // As in the status query, the signature is computed before "sign" is added, so
                    // it covers every other field of the refund request.
                    string linkString = AlipaySignature.CreateLinkString_new(dictionary, true, false, Encoding.UTF8);
                    dictionary["sign"] = EVMETOR.UnionPay.ICBCPay.IcbcSignature.sign(linkString, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(dSA_PRIVATE_KEY), "utf-8", "");

                    string requestBody = HttpClient.SerializeObject(dictionary);
                    GLog.WriteLog("退款接口传入数据：" + requestBody);
                    string response = HttpClient.SendData_Ex(url + "?Content-Type=application/json", requestBody, null, "application/json", "application/json", true, 20000, 20000);
                    GLog.WriteLog("退款接口返回结果" + response);
                    NBretinforeject nBretinforeject = HttpClient.DeserializeObject<NBretinforeject>(response.ToString());
                    // A return_code other than "00" skips polling entirely and falls through to
                    // the failure callback after this block.
                    if (nBretinforeject.return_code == "00")
                    {
                        // A refund already at "02" in the first reply is reported at once without
                        // any query.
                        if (nBretinforeject.trans_status == "02")
                        {
                            callBackAction(1, trace_no + "/" + nBretinforeject.out_trade_id);
                            return;
                        }
                        // Unlike the other loops, the cancel check sits at the bottom, so at least
                        // one status query is always sent even if Config.IsCancelPay is already
                        // set.
                        long pollCount = 1L;
                        do
                        {
                            if (pollCount != 1L)
                            {
                                Thread.Sleep(3000);
                            }
                            callBackAction(0, "发起交易状态查询");

                            GLog.WriteLog("第" + pollCount.ToString() + "次轮询请求数据：\r\n");
                            Dictionary<string, string> queryParams = new Dictionary<string, string>();
                            // The query uses the new trace_no and the out_trade_id from the refund
                            // reply, not the original transaction's identifiers.
                            queryParams["tran_code"] = "queryRefund";
                            queryParams["mchnt_cd"] = mchtNo;
                            queryParams["trace_no"] = trace_no;
                            queryParams["out_trade_id"] = nBretinforeject.out_trade_id;
                            string queryLinkString = AlipaySignature.CreateLinkString_new(queryParams, true, false, Encoding.UTF8);
                            queryParams["sign"] = EVMETOR.UnionPay.ICBCPay.IcbcSignature.sign(queryLinkString, "RSA2", AlipaySignature.RSAPrivateKeyJava2DotNet(dSA_PRIVATE_KEY), "utf-8", "");
                            string queryBody = HttpClient.SerializeObject(queryParams);
                            GLog.WriteLog("查询接口传入数据：" + queryBody);
                            string queryResponse = HttpClient.SendData_Ex(url + "?Content-Type=application/json", queryBody, null, "application/json", "application/json", true, 20000, 20000);
                            GLog.WriteLog("查询接口返回结果" + queryResponse);
                            NBretinforeject queryresult = HttpClient.DeserializeObject<NBretinforeject>(queryResponse.ToString());
                            // A failed return_code on any query ends the refund run with the
                            // gateway's return_msg.
                            if (queryresult.return_code == "00")
                            {
                                // Status "02" means the refund completed; the result uses the
                                // refund's own trace_no, not the original one.
                                if (queryresult.trans_status == "02")
                                {
                                    callBackAction(1, trace_no + "/" + queryresult.out_trade_id);
                                    return;
                                }
                                // "00" and "01" report progress and let the loop continue;
                                // anything else is a final failure.
                                if (queryresult.trans_status == "00" || queryresult.trans_status == "01")
                                {
                                    callBackAction(0, "交易退款中...");
                                }
                                else
                                {
                                    callBackAction(2, queryresult.trans_status + queryresult.trans_status_desc);
                                    return;
                                }
                            }
                            else
                            {
                                callBackAction(2, queryresult.return_msg);
                                return;
                            }
                            // The counter is raised only after a pass that keeps polling, so the
                            // first three passes log 1, 2 and 3.
                            pollCount += 1L;
                        }
                        while (!Config.IsCancelPay);
                        // Reached only when the do-while condition sees Config.IsCancelPay set
                        // after a pass that reported progress.
                        GLog.WriteLog("操作员关闭了查询界面,请让用户取消付款");
                        callBackAction(2, "操作员关闭了查询界面,请让用户取消付款");
                        return;
                    }
                    // Reached only when the first refund reply had a return_code other than "00".
                    callBackAction(2, nBretinforeject.return_msg);
                }
                catch (Exception ex)
                {
                    // Every exception here becomes a failure callback; this method has no retry
                    // through ContainsSpecMsg.
                    GLog.WriteLog("消费交易失败：" + ex.Message);
                    callBackAction(2, "消费交易失败：" + ex.Message);
                }
            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// Sends a pay request for the scanned payCode, optionally with goods detail and terminal
        /// info, and polls until the payment is final. On success the callback gets the gateway's
        /// trxid.
        /// </summary>
        public static void allinpayPay_NEW(string payCode, BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>(delegate (string str)
            {
                try
                {
                    // url has a built-in default; payurl and queryurl, when set, replace the
                    // endpoints derived from it.
                    string bankUrl = BankIniFileHelper.GetLocalSysParam("info", "url", "https://vsp.allinpay.com/apiweb/unitorder", Application.StartupPath + "\\bankinfos.ini");
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos.ini");
                    string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\bankinfos.ini");
                    string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", Application.StartupPath + "\\bankinfos.ini");
                    string payKey = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos.ini");
                    string signType = BankIniFileHelper.GetLocalSysParam("info", "signtype", "", Application.StartupPath + "\\bankinfos.ini");
                    string appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", Application.StartupPath + "\\bankinfos.ini");
                    string cusid = BankIniFileHelper.GetLocalSysParam("info", "cusid", "", Application.StartupPath + "\\bankinfos.ini");
                    string device = BankIniFileHelper.GetLocalSysParam("info", "device", "", Application.StartupPath + "\\bankinfos.ini");
                    string subbranch = BankIniFileHelper.GetLocalSysParam("info", "subbranch", "", Application.StartupPath + "\\bankinfos.ini");
                    string orgid = BankIniFileHelper.GetLocalSysParam("info", "orgid", "", Application.StartupPath + "\\bankinfos.ini");
                    string termno = BankIniFileHelper.GetLocalSysParam("info", "termno", "", Application.StartupPath + "\\bankinfos.ini");
                    // devicetype is the only terminal field with a non-empty default, "11".
                    string devicetype = BankIniFileHelper.GetLocalSysParam("info", "devicetype", "11", Application.StartupPath + "\\bankinfos.ini");
                    string deviceip = BankIniFileHelper.GetLocalSysParam("info", "deviceip", "", Application.StartupPath + "\\bankinfos.ini");
                    string longitude = BankIniFileHelper.GetLocalSysParam("info", "longitude", "", Application.StartupPath + "\\bankinfos.ini");
                    string latitude = BankIniFileHelper.GetLocalSysParam("info", "latitude", "", Application.StartupPath + "\\bankinfos.ini");


                    // The terminal info is serialized as JSON text and sent as one form field, but
                    // only when termno is configured.
                    TerminfoParam tonk = new TerminfoParam() { termno = termno, devicetype = devicetype, deviceip = deviceip, longitude = longitude, latitude = latitude };
                    string terminfo = HttpClient.SerializeObject(tonk);

                    bank293PayParam bank = new bank293PayParam();
                    bank.appid = appid;
                    bank.authcode = payCode;
                    bank.cusid = cusid;
                    bank.device = device;
                    bank.reqsn = input.FlowNo;
                    // Amount is decimal, so Convert.ToInt32 rounds half to even: 12.345 gives
                    // 1234.5 and then 1234. A cent value beyond the Int32 range throws and ends in
                    // the catch.
                    bank.trxamt = Convert.ToInt32(input.Amount * 100).ToString();
                    // The first two characters choose the paytype: "10" to "15" give W04, "25" to
                    // "30" give A04, anything else U04. A payCode shorter than two characters
                    // throws here and ends in the catch.
                    if (payCode.Substring(0, 2) == "10" || payCode.Substring(0, 2) == "11" || payCode.Substring(0, 2) == "12" ||
                    payCode.Substring(0, 2) == "13" || payCode.Substring(0, 2) == "14" || payCode.Substring(0, 2) == "15")
                    {
                        // paytype is used only to decide whether goods detail is attached; it is
                        // not added to the signed fields or the request body.
                        bank.paytype = "W04";
                    }
                    else if (payCode.Substring(0, 2) == "25" || payCode.Substring(0, 2) == "26" || payCode.Substring(0, 2) == "27" ||
                    payCode.Substring(0, 2) == "28" || payCode.Substring(0, 2) == "29" || payCode.Substring(0, 2) == "30")
                    {
                        bank.paytype = "A04";
                    }
                    else
                    {
                        bank.paytype = "U04";
                    }
                    // The flow number serves both as reqsn and as randomstr, so both fields are
                    // identical in the pay and query requests.
                    bank.randomstr = input.FlowNo;
                    if (!string.IsNullOrEmpty(termno))
                    {
                        bank.terminfo = terminfo;
                    }
                    string benefitDetail = "";
                    // Goods detail is built only when a goods list is given and the paytype is
                    // U04; the same condition must hold for the sign dictionary and the body
                    // below.
                    if (!string.IsNullOrEmpty(input.goodlist) && bank.paytype == "U04")
                    {
                        detailinfo_293 vm_yuangong = new detailinfo_293();
                        OrderInfo_293 orderinfo = new OrderInfo_293();
                        List<GoodsInfoItem_293> goods = new List<GoodsInfoItem_293>();

                        // goodlist holds items separated by '|', each being
                        // id^name^quantity^price.
                        string[] goodslists = input.goodlist.Split('|');
                        foreach (var data in goodslists)
                        {
                            // For "001^Tea<1>^2^350" this gives id "001", name "Tea1" after the
                            // removals, quantity "2" and price "350"; an item with fewer than four
                            // fields throws IndexOutOfRangeException.
                            string[] goodsstrs = data.Split('^');

                            goods.Add(new GoodsInfoItem_293
                            {
                                id = goodsstrs[0],
                                name = goodsstrs[1].Replace("&", "").Replace(">", "").Replace("<", "").Replace("\"", "").Replace("'", "").Replace("*", ""),
                                quantity = goodsstrs[2],
                                price = goodsstrs[3]
                            });
                        }
                        orderinfo.title = "商品汇总";
                        orderinfo.addnInfo = "云桥软件订单";

                        vm_yuangong.goodsInfo = goods;
                        vm_yuangong.orderInfo = orderinfo;

                        benefitDetail = HttpClient.SerializeObject(vm_yuangong);

                    }

                    // The fields and optional fields here must match those appended to the body
                    // below; a field in one but not the other gives a signature over different
                    // data than was sent.
                    Dictionary<string, string> signDic = new Dictionary<string, string>();
                    signDic.Add("appid", bank.appid);
                    signDic.Add("cusid", bank.cusid);
                    if (!string.IsNullOrEmpty(input.goodlist) && bank.paytype == "U04")
                    {
                        signDic.Add("benefitdetail", benefitDetail);
                    }
                    signDic.Add("body", "商品内容");
                    signDic.Add("remark", input.PosID + "|" + input.OperID);
                    signDic.Add("version", "11");
                    signDic.Add("trxamt", bank.trxamt);
                    signDic.Add("reqsn", bank.reqsn);
                    signDic.Add("randomstr", bank.randomstr);
                    signDic.Add("authcode", bank.authcode);
                    signDic.Add("subbranch", subbranch);

                    if (!string.IsNullOrEmpty(orgid))
                    {
                        signDic.Add("orgid", orgid);
                    }
                    // With no configured signtype the request is signed as MD5 and the key joins
                    // the signed fields; with a signtype, no key is added.
                    if (!string.IsNullOrEmpty(signType))
                    {
                        signDic.Add("signtype", signType);
                    }
                    else
                    {
                        signDic.Add("signtype", "MD5");
                        signDic.Add("key", payKey);
                    }
                    if (!string.IsNullOrEmpty(termno))
                    {
                        signDic.Add("terminfo", bank.terminfo);
                    }

                    // The sign covers every entry in signDic, including the key when MD5 is used,
                    // but is not stored in signDic itself.
                    bank.sign = MD5Util.createSignbyrsa(signDic);
                    // Values are appended as they are, without URL encoding, so the JSON in
                    // benefitdetail and terminfo is sent raw.
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.Append("appid=").Append(bank.appid);
                    stringBuilder.Append("&cusid=").Append(bank.cusid);
                    if (!string.IsNullOrEmpty(input.goodlist) && bank.paytype == "U04")
                    {
                        stringBuilder.Append("&benefitdetail=").Append(benefitDetail);
                    }
                    stringBuilder.Append("&body=").Append("商品内容");
                    stringBuilder.Append("&remark=").Append(input.PosID + "|" + input.OperID);
                    stringBuilder.Append("&version=").Append("11");
                    stringBuilder.Append("&trxamt=").Append(bank.trxamt);
                    stringBuilder.Append("&reqsn=").Append(bank.reqsn);
                    stringBuilder.Append("&randomstr=").Append(bank.randomstr);
                    stringBuilder.Append("&authcode=").Append(bank.authcode);
                    stringBuilder.Append("&subbranch=").Append(subbranch);
                    if (!string.IsNullOrEmpty(orgid))
                    {
                        stringBuilder.Append("&orgid=").Append(orgid);
                    }
                    if (!string.IsNullOrEmpty(signType))
                    {
                        stringBuilder.Append("&signtype=").Append(signType);
                    }
                    else
                    {
                        stringBuilder.Append("&signtype=").Append("MD5");
                    }
                    // sign is appended before terminfo, so the body's field order differs from
                    // signDic's after signtype.
                    stringBuilder.Append("&sign=").Append(bank.sign);
                    if (!string.IsNullOrEmpty(termno))
                    {
                        stringBuilder.Append("&terminfo=").Append(bank.terminfo);
                    }

                    // The pay endpoint is url plus "/scanqrpay" unless payurl is set, in which
                    // case payurl is used unchanged.
                    string urlstr = bankUrl + "/scanqrpay";
                    if (!string.IsNullOrEmpty(payurl))
                    {
                        urlstr = payurl;
                    }
                    GLog.WriteLog("调用的接口地址：" + urlstr);
                    GLog.WriteLog("传入参数：" + stringBuilder.ToString());
                    // The reply is deserialized before it is logged, so a reply that fails to
                    // deserialize reaches the catch without being written to the log.
                    string result = HttpClient.Post(urlstr, stringBuilder.ToString());
                    bank284RetInfo retBank = HttpClient.DeserializeObject<bank284RetInfo>(result);
                    GLog.WriteLog("传出参数" + result);
                    // retcode SUCCESS only means the request was accepted; the payment state is in
                    // trxstatus.
                    if (retBank.retcode == "SUCCESS")
                    {
                        // "2000" and "2008" in the first reply start polling; "0000" succeeds at
                        // once; any other value fails.
                        if (retBank.trxstatus == "2000" || retBank.trxstatus == "2008")
                        {
                            // c counts completed polls: it is 0 only on the first pass, which
                            // therefore skips the three-second wait.
                            int c = 0;
                            while (true)
                            {
                                // On cancel the same message is sent first as progress and then as
                                // the final failure.
                                if (Config.IsCancelPay)
                                {
                                    callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                                    GLog.WriteLog("操作员取消交易.");
                                    callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                                    return;
                                }
                                if (c != 0)
                                {
                                    Thread.Sleep(3000);
                                }

                                GLog.WriteLog("需要进行第" + (c + 1).ToString() + "次轮询，开始组装查询接口数据");
                                c++;

                                #region 查询接口
                                callBackAction(0, "正在等待用户支付...");
                                // The query endpoint is rebuilt on every pass from url plus
                                // "/query", or queryurl when it is set.
                                urlstr = bankUrl + "/query";
                                if (!string.IsNullOrEmpty(queryurl))
                                {
                                    urlstr = queryurl;
                                }
                                // The query is signed over appid, cusid, reqsn, randomstr,
                                // signtype, the key when MD5 is used, and orgid, in that order.
                                signDic = new Dictionary<string, string>();
                                signDic.Add("appid", bank.appid);
                                signDic.Add("cusid", bank.cusid);
                                signDic.Add("reqsn", bank.reqsn);
                                signDic.Add("randomstr", bank.randomstr);

                                if (!string.IsNullOrEmpty(signType))
                                {
                                    signDic.Add("signtype", signType);
                                }
                                else
                                {
                                    signDic.Add("signtype", "MD5");
                                    signDic.Add("key", payKey);
                                }
                                if (!string.IsNullOrEmpty(orgid))
                                {
                                    signDic.Add("orgid", orgid);
                                }

                                // The new sign replaces bank.sign; the pay request's sign is no
                                // longer needed once polling starts.
                                bank.sign = MD5Util.createSignbyrsa(signDic);
                                stringBuilder = new StringBuilder();
                                stringBuilder.Append("appid=").Append(bank.appid);
                                stringBuilder.Append("&cusid=").Append(bank.cusid);
                                stringBuilder.Append("&reqsn=").Append(bank.reqsn);
                                stringBuilder.Append("&randomstr=").Append(bank.randomstr);

                                if (!string.IsNullOrEmpty(signType))
                                {
                                    stringBuilder.Append("&signtype=").Append(signType);
                                }
                                else
                                {
                                    stringBuilder.Append("&signtype=").Append("MD5");
                                }

                                if (!string.IsNullOrEmpty(orgid))
                                {
                                    stringBuilder.Append("&orgid=").Append(orgid);
                                }
                                // Here sign comes last, after orgid, while in signDic orgid was
                                // last.
                                stringBuilder.Append("&sign=").Append(bank.sign);
                                GLog.WriteLog("调用的接口地址：" + urlstr);
                                GLog.WriteLog("传入参数：" + stringBuilder.ToString());
                                // The query is identified only by reqsn, the flow number, so it
                                // finds the payment started above.
                                result = HttpClient.Post(urlstr, stringBuilder.ToString());

                                retBank = HttpClient.DeserializeObject<bank284RetInfo>(result);
                                GLog.WriteLog("传出参数" + result);
                                if (retBank.retcode == "SUCCESS")
                                {
                                    string tradeStatus = retBank.trxstatus;
                                    if (tradeStatus != null)
                                    {
                                        switch (tradeStatus)
                                        {
                                            // "0000" is the only success status during polling and
                                            // ends the run with trxid.
                                            case "0000":
                                                callBackAction(1, retBank.trxid);
                                                return;
                                            // break leaves only the switch, so the while loop runs
                                            // another pass after the next three-second wait.
                                            case "2000"://明确表示，支付中
                                            case "2008"://不明状态，但意图还是支付中
                                                callBackAction(0, "待支付!" + retBank.errmsg);
                                                break;
                                            // Any other status ends polling as a failure with the
                                            // gateway's errmsg.
                                            default:
                                                callBackAction(2, "支付失败！" + retBank.errmsg);
                                                return;
                                        }
                                    }
                                    else
                                    {
                                        // A null trxstatus with retcode SUCCESS is treated as a
                                        // failure, not as still pending.
                                        callBackAction(2, "支付失败！" + retBank.errmsg);
                                        return;
                                    }
                                }
                                else
                                {
                                    callBackAction(2, "支付失败！" + retBank.errmsg);
                                    return;
                                }
                                #endregion
                            }
                        }
                        else if (retBank.trxstatus == "0000")
                        {
                            // A first reply of "0000" means the payment completed without any
                            // query.
                            callBackAction(1, retBank.trxid);
                            return;
                        }
                        else
                        {
                            callBackAction(2, "支付失败！" + retBank.errmsg);
                            return;
                        }
                    }
                    else
                    {
                        // A non-SUCCESS retcode reports retmsg; the other failure paths report
                        // errmsg.
                        callBackAction(2, "付款失败！" + retBank.retmsg);
                        GLog.WriteLog("付款失败！" + retBank.retmsg);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    // The error is logged before the check, so both branches write it at least
                    // once.
                    if (HttpClient.ContainsSpecMsg(ex.Message))
                    {
                        GLog.WriteLog("执行[FrmWaitFlb293.Pay]时出错!" + ex.Message + "转入异常查询！");
                        // Memo is set to the flow number before allinpayquery is called, so the
                        // query run gets the same reqsn that the pay request used.
                        input.Memo = input.FlowNo;
                        Thread.Sleep(2000);
                        PayOperation.allinpayquery(input, callBackAction);
                    }
                    else
                    {
                        callBackAction(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[FrmWaitFlb293.Pay]时出错" + ex.Message);
                    }
                }
            }).BeginInvoke("", null, null);
        }

        
        /// <summary>
        /// Sends the pay request to url plus "/pay" with MD5 signing over a fixed field set and
        /// polls the query endpoint until the payment is final. On success the callback gets the
        /// gateway's trxid.
        /// </summary>
        public static void allinpayPay(string payCode, BankParm input, Act callBackAction)
		{
			if (callBackAction == null)
			{
				throw new ArgumentNullException("callBackAction");
			}
			new Action<string>(delegate(string str)
			{
				try
				{
					// Only url, key, appid, cusid, device and subbranch are read; there are no
					// endpoint overrides, goods detail, terminal info or orgid.
					string baseUrl = BankIniFileHelper.GetLocalSysParam("info", "url", "https://vsp.allinpay.com/apiweb/unitorder", Application.StartupPath + "\\bankinfos.ini");
					string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos.ini");
					string appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", Application.StartupPath + "\\bankinfos.ini");
					string cusid = BankIniFileHelper.GetLocalSysParam("info", "cusid", "", Application.StartupPath + "\\bankinfos.ini");
					string device = BankIniFileHelper.GetLocalSysParam("info", "device", "", Application.StartupPath + "\\bankinfos.ini");
					string subbranch = BankIniFileHelper.GetLocalSysParam("info", "subbranch", "", Application.StartupPath + "\\bankinfos.ini");
					bank284PayParam bank284Param = new bank284PayParam();
					bank284Param.appid = appid;
					bank284Param.authcode = payCode;
					bank284Param.cusid = cusid;
					bank284Param.device = device;
					bank284Param.reqsn = input.FlowNo;
					bank284Param.trxamt = Convert.ToInt32(input.Amount * 100m).ToString();
					// Here only prefix "28" gives A04, so payCodes starting "25" to "27", "29" or
					// "30" get U04, unlike in allinpayPay_NEW.
					if ((payCode.Substring(0, 2) == "10" || payCode.Substring(0, 2) == "11") || (payCode.Substring(0, 2) == "12" || payCode.Substring(0, 2) == "13" || payCode.Substring(0, 2) == "14" || payCode.Substring(0, 2) == "15"))
					{
						bank284Param.paytype = "W04";
					}
					else if (payCode.Substring(0, 2) == "28")
					{
						bank284Param.paytype = "A04";
					}
					else
					{
						bank284Param.paytype = "U04";
					}
					bank284Param.randomstr = input.FlowNo;
					
					Dictionary<string, string> dictionary = new Dictionary<string, string>();
					dictionary.Add("appid", bank284Param.appid);
					dictionary.Add("cusid", bank284Param.cusid);
					dictionary.Add("body", "商品内容");
					dictionary.Add("remark", input.PosID + "|" + input.OperID);
					dictionary.Add("version", "11");
					// paytype is both signed and sent here, matching the body field appended
					// below.
					dictionary.Add("paytype", bank284Param.paytype);
					dictionary.Add("trxamt", bank284Param.trxamt);
					dictionary.Add("reqsn", bank284Param.reqsn);
					dictionary.Add("randomstr", bank284Param.randomstr);
					dictionary.Add("authcode", bank284Param.authcode);
					dictionary.Add("subbranch", subbranch);
					// notify_url is a fixed value that appears in both the signed fields and the
					// body.
					dictionary.Add("notify_url", "http://baidu.com");
					// The key is added before signing so that it is covered by the MD5 sign. It is
					// not sent in the body.
					dictionary.Add("key", key);
					// The sign is computed by MD5Util.createSign over all entries added so far,
					// including the key.
					bank284Param.sign = MD5Util.createSign(dictionary);
					// Adding sign to the dictionary has no effect on the request, which is built
					// from the StringBuilder.
					dictionary.Add("sign", bank284Param.sign);
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append("appid=").Append(bank284Param.appid);
					stringBuilder.Append("&cusid=").Append(bank284Param.cusid);
					stringBuilder.Append("&body=").Append("商品内容");
					stringBuilder.Append("&remark=").Append(input.PosID + "|" + input.OperID);
					stringBuilder.Append("&version=").Append("11");
					stringBuilder.Append("&paytype=").Append(bank284Param.paytype);
					stringBuilder.Append("&trxamt=").Append(bank284Param.trxamt);
					stringBuilder.Append("&reqsn=").Append(bank284Param.reqsn);
					stringBuilder.Append("&randomstr=").Append(bank284Param.randomstr);
					stringBuilder.Append("&authcode=").Append(bank284Param.authcode);
					stringBuilder.Append("&subbranch=").Append(subbranch);
					stringBuilder.Append("&notify_url=").Append("http://baidu.com");
					stringBuilder.Append("&sign=").Append(bank284Param.sign);
					// The pay endpoint is always the base url plus "/pay".
					string requestUrl = baseUrl + "/pay";
					GLog.WriteLog("调用的接口地址：" + requestUrl);
					GLog.WriteLog("传入参数：" + stringBuilder.ToString().Replace("&key=" + key, "&key=***"));
					string result = HttpClient.Post(requestUrl, stringBuilder.ToString());
					bank284RetInfo bank284RetInfo = HttpClient.DeserializeObject<bank284RetInfo>(result);
					GLog.WriteLog("传出参数" + result);
					if (bank284RetInfo.retcode == "SUCCESS")
					{
						// A pending first reply enters the loop below, which is left only through
						// a return.
						if (bank284RetInfo.trxstatus == "2000" || bank284RetInfo.trxstatus == "2008")
						{
							// This counter starts at 0, so the log numbers passes as pollCount + 1
							// before raising it.
							long pollCount = 0L;
							while (true)
							{
								if (Config.IsCancelPay)
								{
									callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
									GLog.WriteLog("操作员取消交易.");
									callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
									return;
								}
								if (pollCount != 0L)
								{
									Thread.Sleep(3000);
								}
								GLog.WriteLog("需要进行第" + (pollCount + 1L).ToString() + "次轮询，开始组装查询接口数据");
								pollCount += 1L;
								callBackAction(0, "正在等待用户支付...");
								// Each pass rebuilds both the dictionary and the body, so signs
								// from earlier passes are never reused.
								requestUrl = baseUrl + "/query";
								dictionary = new Dictionary<string, string>();
								dictionary.Add("appid", bank284Param.appid);
								dictionary.Add("cusid", bank284Param.cusid);
								dictionary.Add("reqsn", bank284Param.reqsn);
								dictionary.Add("randomstr", bank284Param.randomstr);
								// The query sign covers appid, cusid, reqsn, randomstr and the
								// key; the key is not sent in the body.
								dictionary.Add("key", key);
								bank284Param.sign = MD5Util.createSign(dictionary);
								dictionary.Add("sign", bank284Param.sign);
								stringBuilder = new StringBuilder();
								stringBuilder.Append("appid=").Append(bank284Param.appid);
								stringBuilder.Append("&cusid=").Append(bank284Param.cusid);
								stringBuilder.Append("&reqsn=").Append(bank284Param.reqsn);
								stringBuilder.Append("&randomstr=").Append(bank284Param.randomstr);
								stringBuilder.Append("&sign=").Append(bank284Param.sign);
								GLog.WriteLog("调用的接口地址：" + requestUrl);
								GLog.WriteLog("传入参数：" + stringBuilder.ToString());
								result = HttpClient.Post(requestUrl, stringBuilder.ToString());
								bank284RetInfo = HttpClient.DeserializeObject<bank284RetInfo>(result);
								GLog.WriteLog("传出参数" + result);
								// A non-SUCCESS retcode during polling fails with errmsg rather
								// than retmsg.
								if (bank284RetInfo.retcode == "SUCCESS")
								{
									string tradeStatus = bank284RetInfo.trxstatus;
									if (tradeStatus != null)
									{
										switch (tradeStatus)
										{
										case "0000":
											callBackAction(1, bank284RetInfo.trxid);
											return;
										case "2000":
										case "2008":
											// After this progress message break leaves the switch
											// and the while loop runs again.
											callBackAction(0, "待支付!" + bank284RetInfo.errmsg);
											break;
										default:
											callBackAction(2, "支付失败！" + bank284RetInfo.errmsg);
											return;
										}
									}
									else
									{
										callBackAction(2, "支付失败！" + bank284RetInfo.errmsg);
										return;
									}
								}
								else
								{
									callBackAction(2, "支付失败！" + bank284RetInfo.errmsg);
									return;
								}
							}
						}
						// Reached only when the first reply's trxstatus was neither "2000" nor
						// "2008".
						if (bank284RetInfo.trxstatus == "0000")
						{
							callBackAction(1, bank284RetInfo.trxid);
							return;
						}
						// Any status other than "0000", "2000" or "2008" in the first reply,
						// including null, is a failure.
						callBackAction(2, "支付失败！" + bank284RetInfo.errmsg);
						return;
					}
					else
					{
						// There is no return here, but nothing follows, so the background run ends
						// after logging.
						callBackAction(2, "付款失败！" + bank284RetInfo.retmsg);
						GLog.WriteLog("付款失败！" + bank284RetInfo.retmsg);
					}
				}
				catch (Exception ex)
				{
					GLog.WriteLog("付款失败！" + ex.Message);
					// As in allinpayPay_NEW, a matching exception sets Memo to the flow number and
					// hands the payment to allinpayquery after two seconds.
					if (HttpClient.ContainsSpecMsg(ex.Message))
					{
						GLog.WriteLog("执行[FrmWaitFlb293.Pay]时出错!" + ex.Message + "转入异常查询！");
						input.Memo = input.FlowNo;
						Thread.Sleep(2000);
                        allinpayquery(input, callBackAction);
					}
					else
					{
						callBackAction(2, "付款失败！" + ex.Message);
						GLog.WriteLog("执行[FrmWaitFlb293.Pay]时出错" + ex.Message);
					}
				}
			}).BeginInvoke("", null, null);
		}
	}
}
