/*
 * Runs barcode payments against two payment back ends: one through the WxPayApi micropay and
 * order-query calls, the other through form posts signed with MD5, plus a refund on the second.
 * Each public method throws at once on a null callback, then starts a delegate with BeginInvoke
 * and returns, so every later result arrives through the callback: 0 carries a progress message, 1
 * success with a trade reference, 2 failure with a message. When a pay method ends in an exception
 * whose message HttpClient.ContainsSpecMsg accepts, it waits two seconds and hands over to the
 * matching query method, which polls by order number. Polling reads the shared
 * WinHelper.Config.IsCancelPay flag every round, and the second back end's methods clear that flag
 * before they poll. The second back end's URLs, merchant number, key and remark are read from
 * bankinfos338.ini in the application folder.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Ocsp;
using EVMETOR.UnionPay.SwiftPass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WxPayAPI;
namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        #region 微信扫码支付
        /// <summary>
        /// Starts a barcode payment through WxPayApi.Micropay_S and, while the payer is still
        /// confirming (err_code USERPAYING), polls the order up to 30 times. payCode is the scanned
        /// code. input.FlowNo becomes out_trade_no, and the second '^'-separated part of input.Memo
        /// becomes nonce_str, so a Memo without '^' throws inside the worker and is handled by the
        /// catch. A null callback throws here on the caller's thread, before any work starts.
        /// </summary>
        public static void ZLWXPAY_S(string payCode, BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException(nameof(callBackAction));
            }
            Action<string> worker = delegate (string str)
            {
                // Stays false in this method, so the catch below is decided by ContainsSpecMsg
                // alone.
                bool isOperAbnormal = false;
                // Declared outside the try and filled once out_trade_no is set; it is the
                // reference passed back on success.
                string flowNo = "";
                try
                {

                    string amt = Convert.ToInt32(input.Amount * 100).ToString();
                    GLog.WriteLog("支付开始...");
                    // Index 1 is the nonce here, while ZLWXqueryPAY_S reads index 0 as the order
                    // number.
                    string[] splitstr = input.Memo.Split('^');
                    WxPayData data = new WxPayData();
                    data.SetValue("auth_code", payCode);
                    data.SetValue("body", "商品信息");
                    // The amount is formatted with two decimals, e.g. 12.5 becomes "12.50".
                    data.SetValue("total_fee", input.Amount.ToString("0.00"));
                    data.SetValue("out_trade_no", input.FlowNo);//商户订单号
                    data.SetValue("nonce_str", splitstr[1]);
                    // Read back from the request data, so the success callback reports exactly the
                    // value sent as out_trade_no.
                    flowNo = data.GetValue("out_trade_no").ToString();
                    WxPayData wxPayData = WxPayApi.Micropay_S(data, 20);
                    // A missing return_code counts as FAIL. Each of the three detail fields falls
                    // back to an empty string when absent, so the message can be built even when
                    // the reply lacks them.
                    if (!wxPayData.IsSet("return_code") || wxPayData.GetValue("return_code").ToString() == "FAIL")
                    {
                        string err_code = wxPayData.IsSet("err_code") ? wxPayData.GetValue("err_code").ToString() : "";
                        string return_msg = wxPayData.IsSet("return_msg") ? wxPayData.GetValue("return_msg").ToString() : "";
                        string err_code_des = wxPayData.IsSet("err_code_des") ? wxPayData.GetValue("err_code_des").ToString() : "";
                        GLog.WriteLog("支付失败: " + wxPayData.ToXml());
                        callBackAction(2, "支付失败: " + err_code + err_code_des + return_msg);
                        return;
                    }
                    // Only a reply with both return_code and result_code set to SUCCESS counts as
                    // paid at once; the reference reported is flowNo, not a field of the reply.
                    if (wxPayData.GetValue("return_code").ToString() == "SUCCESS" && wxPayData.GetValue("result_code").ToString() == "SUCCESS")
                    {
                        GLog.WriteLog("支付成功: " + wxPayData.ToXml());
                        callBackAction(1, flowNo);
                        return;
                    }
                    // Any error code other than USERPAYING is final. USERPAYING means the payment
                    // is still pending, so control falls through to polling.
                    if (wxPayData.GetValue("err_code").ToString() != "USERPAYING")
                    {
                        string err_code = wxPayData.IsSet("err_code") ? wxPayData.GetValue("err_code").ToString() : "";
                        string return_msg = wxPayData.IsSet("return_msg") ? wxPayData.GetValue("return_msg").ToString() : "";
                        string err_code_des = wxPayData.IsSet("err_code_des") ? wxPayData.GetValue("err_code_des").ToString() : "";
                        GLog.WriteLog("支付失败: " + wxPayData.ToXml());
                        callBackAction(2, "支付失败: " + err_code + err_code_des + return_msg);
                        return;
                    }
                    // num-- > 0 tests the value before decrementing it, so a start of 30 gives
                    // exactly 30 rounds. With 3 s sleeps between USERPAYING answers, the wait is
                    // roughly 90 s plus query time.
                    int num = 30;
                    while (num-- > 0)
                    {
                        // The flag is checked at the top of each round, so a cancel set from
                        // another thread takes effect after the current sleep, before the next
                        // query.
                        if (WinHelper.Config.IsCancelPay)
                        {
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                            return;
                        }
                        // The request data from the micropay call is reused, so out_trade_no and
                        // nonce_str match the original order.
                        WxPayData wxPayData2 = WxPayApi.OrderQuery_S(data, 20);
                        if (wxPayData2.GetValue("return_code").ToString() == "SUCCESS")
                        {
                            if (wxPayData2.GetValue("result_code").ToString() == "SUCCESS")
                            {
                                GLog.WriteLog("支付成功: " + wxPayData2.ToXml());
                                callBackAction(1, flowNo);
                                return;
                            }
                            // Still pending: wait 3 s and query again. This is the only path that
                            // continues the loop.
                            if (wxPayData2.GetValue("err_code").ToString() == "USERPAYING")
                            {
                                Thread.Sleep(3000);
                            }
                            else
                            {
                                // Unlike the first failure branch, this message leaves out
                                // return_msg.
                                string err_code = wxPayData2.IsSet("err_code") ? wxPayData2.GetValue("err_code").ToString() : "";
                                string err_code_des = wxPayData2.IsSet("err_code_des") ? wxPayData2.GetValue("err_code_des").ToString() : "";
                                GLog.WriteLog("支付失败: " + wxPayData2.ToXml());
                                callBackAction(2, "支付失败: " + err_code + err_code_des);
                                return;
                            }
                        }
                        else
                        {
                            // A query whose return_code is not SUCCESS ends polling at once
                            // instead of retrying.
                            GLog.WriteLog("支付失败: " + wxPayData2.ToXml());
                            callBackAction(2, "支付失败: " + wxPayData2.GetValue("return_msg").ToString());
                            return;
                        }
                    }
                    // Reached only when all 30 rounds returned USERPAYING.
                    callBackAction(2, "多次查询无结果！");
                }
                catch (Exception ex)
                {
                    // Exceptions thrown by the callback also land here, because every callback
                    // call sits inside the try. When ContainsSpecMsg accepts the message, the
                    // order is queried instead of failed. ZLWXqueryPAY_S starts its own worker, so
                    // this one ends after the call.
                    if (EVMETOR.UnionPay.SwiftPass.HttpClient.ContainsSpecMsg(ex.Message) && !isOperAbnormal)//特定字词不异常查询
                    {
                        GLog.WriteLog("执行[FrmWaitFlb337.Pay]时出错!" + ex.Message + "转入异常查询！");
                        Thread.Sleep(2000);
                        // ZLWXqueryPAY_S takes the order number from Memo's first '^' part and the
                        // code from input.PayCode. It looks up this payment only when that first
                        // part equals input.FlowNo.
                        ZLWXqueryPAY_S(input, callBackAction);
                    }
                    else
                    {
                        // Any other exception is reported as a failure with its message.
                        callBackAction(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[FrmWaitFlb337.Pay]时出错" + ex.Message);
                        return;
                    }
                }
            };
            worker.BeginInvoke("", null, null);
        }

        /// <summary>
        /// Polls an existing order with WxPayApi.OrderQuery_S without starting a payment, using the
        /// same 30-round rules as the polling in ZLWXPAY_S. The order number and nonce come from
        /// the first and second '^' parts of input.Memo, so Memo needs at least one '^'.
        /// </summary>
        public static void ZLWXqueryPAY_S(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException(nameof(callBackAction));
            }
            Action<string> worker = delegate (string str)
            {
                bool isOperAbnormal = false;
                string flowNo = "";
                try
                {
                    string amt = Convert.ToInt32(input.Amount * 100).ToString();
                    GLog.WriteLog("异常查询开始...");
                    string[] splitstr = input.Memo.Split('^');
                    WxPayData data = new WxPayData();
                    data.SetValue("auth_code", input.PayCode);
                    data.SetValue("body", "商品信息");
                    data.SetValue("total_fee", input.Amount.ToString("0.00"));
                    data.SetValue("out_trade_no", splitstr[0]);//商户订单号
                    data.SetValue("nonce_str", splitstr[1]);
                    flowNo = data.GetValue("out_trade_no").ToString();


                    // Unlike the pay path, this request also carries the client IP, app id and
                    // merchant id from WxPayConfig.
                    data.SetValue("spbill_create_ip", WxPayConfig.GetConfig().GetIp());
                    data.SetValue("appid", WxPayConfig.GetConfig().GetAppID());
                    data.SetValue("mch_id", WxPayConfig.GetConfig().GetMchID());
                    // The sign is computed last, after every other field is set, so it covers them
                    // all. A field added after this line would not be covered by the signature.
                    data.SetValue("sign", data.MakeSign());

                    // Same budget as the pay path: 30 rounds, 3 s apart while the answer stays
                    // USERPAYING.
                    int num = 30;
                    while (num-- > 0)
                    {
                        if (WinHelper.Config.IsCancelPay)
                        {
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                            return;
                        }
                        WxPayData wxPayData2 = WxPayApi.OrderQuery_S(data, 20);
                        if (wxPayData2.GetValue("return_code").ToString() == "SUCCESS")
                        {
                            if (wxPayData2.GetValue("result_code").ToString() == "SUCCESS")
                            {
                                GLog.WriteLog("支付成功: " + wxPayData2.ToXml());
                                callBackAction(1, flowNo);
                                return;
                            }
                            // USERPAYING is the only answer that keeps the loop going; any other
                            // error code ends it with a failure.
                            if (wxPayData2.GetValue("err_code").ToString() == "USERPAYING")
                            {
                                Thread.Sleep(3000);
                            }
                            else
                            {
                                string err_code = wxPayData2.IsSet("err_code") ? wxPayData2.GetValue("err_code").ToString() : "";
                                string err_code_des = wxPayData2.IsSet("err_code_des") ? wxPayData2.GetValue("err_code_des").ToString() : "";
                                GLog.WriteLog("支付失败: " + wxPayData2.ToXml());
                                callBackAction(2, "支付失败: " + err_code + err_code_des);
                                return;
                            }
                        }
                        else
                        {
                            GLog.WriteLog("支付失败: " + wxPayData2.ToXml());
                            callBackAction(2, "支付失败: " + wxPayData2.GetValue("return_msg").ToString());
                            return;
                        }
                    }
                    // Reached only after 30 USERPAYING answers.
                    callBackAction(2, "多次查询无结果！");
                }
                catch (Exception ex)
                {
                    // Retries by calling itself. Each call starts a new worker with a fresh
                    // 30-round budget after a 2 s pause. The chain goes on while exceptions keep
                    // matching ContainsSpecMsg, and a set cancel flag ends it at the next worker's
                    // first round.
                    if (EVMETOR.UnionPay.SwiftPass.HttpClient.ContainsSpecMsg(ex.Message) && !isOperAbnormal)//特定字词不异常查询
                    {
                        GLog.WriteLog("执行[FrmWaitFlb337.QPay]时出错!" + ex.Message + "转入异常查询！");
                        Thread.Sleep(2000);
                        ZLWXqueryPAY_S(input, callBackAction);
                    }
                    else
                    {
                        callBackAction(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[FrmWaitFlb337.QPay]时出错" + ex.Message);
                        return;
                    }
                }
            };
            worker.BeginInvoke("", null, null);
        }
        #endregion

        #region 优友金融
        #region 优友宝支付
        /// <summary>
        /// Posts one barcode payment to the configured payurl and acts on the JSON code in the
        /// reply. Code 200 means paid. Code 500, or any code other than 200 and 201, is a failure.
        /// Code 201 means pending and starts a query loop with no round limit. The barcode sent is
        /// input.PayCode.
        /// </summary>
        public static void YOUYOUPay(string payCode, BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException(nameof(callBackAction));
            }
            Action<string> worker = delegate (string str)
            {
                try
                {
                    string Paytype = "";
                    // Marks codes whose first two characters are "20". Only for these does the
                    // loop below keep polling when a query reply's code is not 200. A PayCode
                    // shorter than two characters throws here and goes to the catch.
                    if (input.PayCode.Substring(0, 2) == "20")
                    {
                        Paytype = "yypay";
                    }
                    // Every setting is read from section info of bankinfos338.ini beside the
                    // executable. All default to empty except remark, which has a default text.
                    string payurl = EVMETOR.UnionPay.SwiftPass.BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos338.ini");
                    string queryurl = EVMETOR.UnionPay.SwiftPass.BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\bankinfos338.ini");
                    // The close URL is read from key closeurl, while the refund method reads key
                    // cancelurl.
                    string cancelurl = EVMETOR.UnionPay.SwiftPass.BankIniFileHelper.GetLocalSysParam("info", "closeurl", "", Application.StartupPath + "\\bankinfos338.ini");
                    string key = EVMETOR.UnionPay.SwiftPass.BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos338.ini");
                    string merno = EVMETOR.UnionPay.SwiftPass.BankIniFileHelper.GetLocalSysParam("info", "merno", "", Application.StartupPath + "\\bankinfos338.ini");
                    string remark = EVMETOR.UnionPay.SwiftPass.BankIniFileHelper.GetLocalSysParam("info", "remark", "门店收银", Application.StartupPath + "\\bankinfos338.ini");
                    // The signed text lists the parameters with lowercase names in alphabetical
                    // order, joined by '&', and appends the key with no separator. E.g. amount
                    // 12.5, barcode B, merchant M, order O, remark R and key K give
                    // amt=12.50&barcode=B&merno=M&orderno=O&remark=RK. Changing the order or the
                    // spelling changes the MD5 digest.
                    StringBuilder sbsign = new StringBuilder();
                    sbsign.Append("amt=").Append(input.Amount.ToString("0.00"));
                    sbsign.Append("&barcode=").Append(input.PayCode);
                    sbsign.Append("&merno=").Append(merno);
                    sbsign.Append("&orderno=").Append(input.FlowNo);
                    sbsign.Append("&remark=").Append(remark);
                    sbsign.Append(key);
                    string sign = EVMETOR.UnionPay.SwiftPass.MD5Util.GetMD5new(sbsign.ToString());
                    StringBuilder sb = new StringBuilder();
                    int i = 0;
                    // The posted body uses camelCase names (orderNo, barCode), unlike the signed
                    // text, and puts sign first. Pairs are joined as name=value with '&' in the
                    // dictionary's enumeration order, and values are appended exactly as they are.
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("sign", sign);
                    dic.Add("merno", merno);
                    dic.Add("orderNo", input.FlowNo);
                    dic.Add("amt", input.Amount.ToString("0.00"));
                    dic.Add("barCode", input.PayCode);
                    dic.Add("remark", remark);
                    foreach (KeyValuePair<string, string> dicO in dic)
                    {
                        // i counts the pairs already written, so '&' goes only between pairs and
                        // never before the first.
                        if (i > 0)
                        {
                            sb.Append("&");
                        }
                        sb.AppendFormat("{0}={1}", dicO.Key, dicO.Value);
                        i = i + 1;
                    }
                    //参数拼接结束
                    GLog.WriteLog("调用的支付接口地址：" + payurl);
                    GLog.WriteLog("支付传入参数：" + sb.ToString());
                    string lo_returndata = EVMETOR.UnionPay.SwiftPass.HttpClient.Post(payurl, sb.ToString());

                    GLog.WriteLog("支付传出参数" + lo_returndata);

                    // A null result, or one with a null code, is reported as a reply with no
                    // information.
                    EVMETOR.UnionPay.SwiftPass.ReturnPayInfo obj = EVMETOR.UnionPay.SwiftPass.HttpClient.DeserializeObject<EVMETOR.UnionPay.SwiftPass.ReturnPayInfo>(lo_returndata.ToString());
                    // The flag is cleared only after the pay call returns. A cancel set before
                    // this point is discarded, and only one set during polling counts.
                    WinHelper.Config.IsCancelPay = false;
                    if (obj != null && obj.code != null)
                    {
                        if (obj.code != "200")
                        {
                            if (obj.code == "500")
                            {
                                callBackAction(2, "支付失败," + obj.msg);
                                return;
                            }
                            else if (obj.code == "201")
                            {
                                // Counts query rounds. It only decides whether to sleep and feeds
                                // the log.
                                long number = 0;
                                EVMETOR.UnionPay.SwiftPass.queryPayInfo queryObj;
                                // There is no round limit. The loop ends on a final query status,
                                // a cancel, an exception, or a non-200 query reply for a code not
                                // starting with "20".
                                while (true)
                                {
                                    // On cancel, code 0 is sent first, then a close request for
                                    // the same order, then code 2. The close reply is logged but
                                    // does not change the outcome.
                                    if (WinHelper.Config.IsCancelPay)
                                    {
                                        callBackAction(0, "操作员取消了付款,进行订单关闭！");
                                        GLog.WriteLog("操作员取消交易.进行订单关闭！");
                                        #region 取消支付订单
                                        // The close request is signed like the query below, over
                                        // merno=...&orderno=... followed by the key.
                                        StringBuilder cancelsigndata = new StringBuilder();
                                        cancelsigndata.Append("merno=").Append(merno);
                                        cancelsigndata.Append("&orderno=").Append(input.FlowNo);
                                        cancelsigndata.Append(key);
                                        string cancelsign = EVMETOR.UnionPay.SwiftPass.MD5Util.GetMD5new(cancelsigndata.ToString());
                                        StringBuilder cancelsb = new StringBuilder();
                                        int cancel_i = 0;
                                        Dictionary<string, string> canceldic = new Dictionary<string, string>();
                                        canceldic.Add("merno", merno);
                                        canceldic.Add("orderNo", input.FlowNo);
                                        canceldic.Add("sign", cancelsign);
                                        foreach (KeyValuePair<string, string> dicO in canceldic)
                                        {
                                            if (cancel_i > 0)
                                            {
                                                cancelsb.Append("&");
                                            }
                                            cancelsb.AppendFormat("{0}={1}", dicO.Key, dicO.Value);
                                            cancel_i = cancel_i + 1;
                                        }
                                        //参数拼接结束
                                        GLog.WriteLog("调用的关闭接口地址：" + cancelurl);
                                        GLog.WriteLog("关闭传入参数：" + cancelsb.ToString());
                                        string lo_returncancelData = EVMETOR.UnionPay.SwiftPass.HttpClient.Post(cancelurl, cancelsb.ToString());
                                        GLog.WriteLog("关闭传出参数" + lo_returncancelData);
                                        #endregion

                                        callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                                        return;
                                    }
                                    // There is no sleep before the first query, so the first check
                                    // happens right after the 201 reply; later rounds wait 3 s.
                                    if (number != 0)
                                    {
                                        Thread.Sleep(3000);
                                    }
                                    GLog.WriteLog("需要进行第" + (number+1).ToString() + "次轮询，开始组装查询接口数据");
                                    number = number + 1;
                                    // Progress is reported every round, so the callback receives
                                    // code 0 repeatedly while the payer confirms.
                                    callBackAction(0, "正在等待用户支付...");
                                    // The query signs only merchant and order, e.g.
                                    // merno=M&orderno=O followed by the key, and posts merno,
                                    // orderNo and sign.
                                    StringBuilder sbsigndata = new StringBuilder();
                                    sbsigndata.Append("merno=").Append(merno);
                                    sbsigndata.Append("&orderno=").Append(input.FlowNo);
                                    sbsigndata.Append(key);
                                    string signdata = EVMETOR.UnionPay.SwiftPass.MD5Util.GetMD5new(sbsigndata.ToString());
                                    StringBuilder sbdata = new StringBuilder();
                                    int int_i = 0;
                                    Dictionary<string, string> dicdata = new Dictionary<string, string>();
                                    dicdata.Add("merno", merno);
                                    dicdata.Add("orderNo", input.FlowNo);
                                    dicdata.Add("sign", signdata);
                                    foreach (KeyValuePair<string, string> dicO in dicdata)
                                    {
                                        if (int_i > 0)
                                        {
                                            sbdata.Append("&");
                                        }
                                        sbdata.AppendFormat("{0}={1}", dicO.Key, dicO.Value);
                                        int_i = int_i + 1;
                                    }
                                    //参数拼接结束
                                    GLog.WriteLog("调用的查询接口地址：" + queryurl);
                                    GLog.WriteLog("查询传入参数：" + sbdata.ToString());
                                    string lo_returndataquery = EVMETOR.UnionPay.SwiftPass.HttpClient.Post(queryurl, sbdata.ToString());
                                    GLog.WriteLog("查询传出参数" + lo_returndataquery);
                                    // A null queryObj, or null data on a 200 reply, throws here or
                                    // just below and goes to the catch.
                                    queryObj = EVMETOR.UnionPay.SwiftPass.HttpClient.DeserializeObject<EVMETOR.UnionPay.SwiftPass.queryPayInfo>(lo_returndataquery.ToString());

                                    // Because of the && short-circuit, status is read only when
                                    // the code is 200. Status 01 is paid, 02 and 04 are final
                                    // failures, and any other status keeps polling.
                                    if (queryObj.code == "200" && queryObj.data.status != "01")
                                    {
                                        if (queryObj.data.status == "02" || queryObj.data.status == "04")
                                        {
                                            callBackAction(2, "支付失败," + queryObj.msg);
                                            return;
                                        }
                                        else
                                        {
                                            callBackAction(0, "正在等待用户支付...");
                                        }
                                    }
                                    else if (queryObj.code == "200" && queryObj.data.status == "01")
                                    {
                                        // The success reference is the back end's prdOrdNo, a
                                        // slash, then the local order number.
                                        callBackAction(1, queryObj.data.prdOrdNo + "/" + input.FlowNo);
                                        return;
                                    }
                                    else if (Paytype == "yypay")
                                    {
                                        GLog.WriteLog("优友宝支付未查明结果,(等待支付后自动查询)!");
                                    }
                                    else
                                    {
                                        break;
                                    }


                                }
                                // Reached only through break, so queryObj holds the last non-200
                                // reply.
                                callBackAction(2, "支付失败," + queryObj.msg);
                                return;
                            }
                            else
                            {
                                callBackAction(2, "支付失败," + obj.msg);
                                return;
                            }
                        }
                        else if (obj.code == "200")
                        {
                            // Paid at once: the reference is tradeNo from the pay reply plus the
                            // local order number, while a polled success uses prdOrdNo instead.
                            callBackAction(1, obj.data.tradeNo + "/" + input.FlowNo);
                            return;
                        }
                    }
                    else
                    {
                        callBackAction(2, "支付失败,无返回信息!");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    // A matching exception message switches to YOUYOUQPay, which reads the order
                    // number from input.Memo. Memo is therefore overwritten with FlowNo first, and
                    // this change stays on the caller's BankParm object.
                    if (EVMETOR.UnionPay.SwiftPass.HttpClient.ContainsSpecMsg(ex.Message))//特定字词不异常查询
                    {
                        GLog.WriteLog("执行[FrmWaitFlb338.Pay]时出错!" + ex.Message + "转入异常查询！"); 
                        input.Memo = input.FlowNo;
                        Thread.Sleep(2000);
                        YOUYOUQPay(input, callBackAction);//超时异常查询
                    }
                    else
                    {
                        // Any other exception ends the payment as a failure with no query.
                        callBackAction(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[FrmWaitFlb338.Pay]时出错" + ex.Message);
                    }
                }
            };
            worker.BeginInvoke("", null, null);
        }
        #endregion
        //优友异常查询
        public static void YOUYOUQPay(BankParm input, Act callBackAction)
        {
            // Polls an order by the number in input.Memo, with the same status rules as the loop
            // in YOUYOUPay and no round limit. A null callback throws here before any worker
            // starts.
            if (callBackAction == null)
            {
                throw new ArgumentNullException(nameof(callBackAction));
            }
            Action<string> worker = delegate (string str)
            {
                try
                {
                    string Paytype = "";
                    // The same two-character check as in YOUYOUPay decides whether non-200 query
                    // replies keep the loop running.
                    if (input.PayCode.Substring(0, 2) == "20")
                    {
                        Paytype = "yypay";
                    }
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos338.ini");
                    string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\bankinfos338.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos338.ini");
                    string merno = BankIniFileHelper.GetLocalSysParam("info", "merno", "", Application.StartupPath + "\\bankinfos338.ini");
                    string remark = BankIniFileHelper.GetLocalSysParam("info", "remark", "门店收银", Application.StartupPath + "\\bankinfos338.ini");

                    // Cleared at the start, so a cancel set earlier is discarded, including one
                    // set during the 2 s wait in YOUYOUPay's catch.
                    WinHelper.Config.IsCancelPay = false;

                    long number = 0;
                    EVMETOR.UnionPay.SwiftPass.queryPayInfo queryObj;
                    while (true)
                    {
                        // Cancelling here sends no close request, unlike YOUYOUPay. The callback
                        // receives code 0 and then code 2 with the same message.
                        if (WinHelper.Config.IsCancelPay)
                        {
                            callBackAction(0, "操作员取消了付款,请让顾客取消付款！");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                            return;
                        }
                        // No sleep before the first round; after that, queries run about 3 s
                        // apart.
                        if (number != 0)
                        {
                            Thread.Sleep(3000);
                        }
                        GLog.WriteLog("需要进行第" + (number + 1).ToString() + "次异常轮询，开始组装查询接口数据");
                        number = number + 1;
                        callBackAction(0, "正在等待用户支付...");
                        StringBuilder sbsigndata = new StringBuilder();
                        sbsigndata.Append("merno=").Append(merno);
                        // The order number comes from input.Memo, not FlowNo, both in the signed
                        // text and in the body.
                        sbsigndata.Append("&orderno=").Append(input.Memo);
                        sbsigndata.Append(key);
                        string signdata = EVMETOR.UnionPay.SwiftPass.MD5Util.GetMD5new(sbsigndata.ToString());
                        StringBuilder sbdata = new StringBuilder();
                        int int_i = 0;
                        Dictionary<string, string> dicdata = new Dictionary<string, string>();
                        dicdata.Add("merno", merno);
                        dicdata.Add("orderNo", input.Memo);
                        dicdata.Add("sign", signdata);
                        foreach (KeyValuePair<string, string> dicO in dicdata)
                        {
                            if (int_i > 0)
                            {
                                sbdata.Append("&");
                            }
                            sbdata.AppendFormat("{0}={1}", dicO.Key, dicO.Value);
                            int_i = int_i + 1;
                        }
                        //参数拼接结束
                        GLog.WriteLog("调用的查询接口地址：" + queryurl);
                        GLog.WriteLog("查询传入参数：" + sbdata.ToString());
                        string lo_returndataquery = EVMETOR.UnionPay.SwiftPass.HttpClient.Post(queryurl, sbdata.ToString());
                        GLog.WriteLog("查询传出参数" + lo_returndataquery);
                        queryObj = EVMETOR.UnionPay.SwiftPass.HttpClient.DeserializeObject<EVMETOR.UnionPay.SwiftPass.queryPayInfo>(lo_returndataquery.ToString());

                        // Same rules as YOUYOUPay: status 01 is paid, 02 and 04 fail, and other
                        // statuses keep polling.
                        if (queryObj.code == "200" && queryObj.data.status != "01")
                        {
                            if (queryObj.data.status == "02" || queryObj.data.status == "04")
                            {
                                callBackAction(2, "支付失败," + queryObj.msg);
                                return;
                            }
                            else
                            {
                                callBackAction(0, "正在等待用户支付...");
                            }
                        }
                        else if (queryObj.code == "200" && queryObj.data.status == "01")
                        {
                            // The reference is prdOrdNo, a slash, then the order number from Memo.
                            callBackAction(1, queryObj.data.prdOrdNo + "/" + input.Memo);
                            return;
                        }
                        else if (Paytype == "yypay")
                        {
                            GLog.WriteLog("优友宝支付未查明结果,(等待支付后自动查询)!");
                        }
                        else
                        {
                            break;
                        }

                    }

                    // Reached only through break, after a non-200 reply for a code not starting
                    // with "20".
                    callBackAction(2, "支付失败," + queryObj.msg);
                    return;
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    // Memo is reset to FlowNo, so a retry queries FlowNo even when the first call
                    // used a different Memo. The cancel flag is checked after the 2 s wait,
                    // because the next call clears it at its start.
                    if (EVMETOR.UnionPay.SwiftPass.HttpClient.ContainsSpecMsg(ex.Message))//特定字词不异常查询
                    {
                        GLog.WriteLog("执行[FrmWaitFlb338.QPay]时出错!" + ex.Message + "转入异常查询！");
                        input.Memo = input.FlowNo;
                        Thread.Sleep(2000);
                        if (WinHelper.Config.IsCancelPay)
                        {
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction(2, "操作员取消了付款,请让顾客取消付款！");
                            return;
                        }
                        // Each retry starts a new worker with its own unbounded loop; this worker
                        // ends after the call.
                        YOUYOUQPay(input, callBackAction);
                    }
                    else
                    {
                        callBackAction(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[FrmWaitFlb338.QPay]时出错" + ex.Message);
                    }
                }
            };
            worker.BeginInvoke("", null, null);
        }

        #region 优友宝退款
        /// <summary>
        /// Posts a refund for the order number in the third '/'-separated part of input.Memo. It
        /// reports code 1 with the back end's prdOrdNo and that order number, or code 2. There is
        /// no query or retry, and any exception ends as a failure.
        /// </summary>
        public static void YOUYOURPay(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException(nameof(callBackAction));
            }
            Action<string> worker = delegate (string str)
            {
                try
                {
                    string payurl = EVMETOR.UnionPay.SwiftPass.BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos338.ini");
                    string queryurl = EVMETOR.UnionPay.SwiftPass.BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", Application.StartupPath + "\\bankinfos338.ini");
                    string cancelurl = EVMETOR.UnionPay.SwiftPass.BankIniFileHelper.GetLocalSysParam("info", "cancelurl", "", Application.StartupPath + "\\bankinfos338.ini");
                    string refundurl = EVMETOR.UnionPay.SwiftPass.BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", Application.StartupPath + "\\bankinfos338.ini");
                    string key = EVMETOR.UnionPay.SwiftPass.BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos338.ini");
                    string merno = EVMETOR.UnionPay.SwiftPass.BankIniFileHelper.GetLocalSysParam("info", "merno", "", Application.StartupPath + "\\bankinfos338.ini");
                    string remark = EVMETOR.UnionPay.SwiftPass.BankIniFileHelper.GetLocalSysParam("info", "remark", "门店收银", Application.StartupPath + "\\bankinfos338.ini");

                    // Progress code 0 is sent before any network call.
                    callBackAction(0, "正在进行退款...");

                    DateTime currentDate = DateTime.Now.Date;
                    DateTime refundDate = input.OperDate.Date;
                    string refunddatestring = refundDate.Year.ToString() + refundDate.Month.ToString().PadLeft(2, '0') + refundDate.Day.ToString().PadLeft(2, '0');
                    int difference = (currentDate - refundDate).Days;
                    // Memo needs at least three '/'-separated parts, and index 2 is the order
                    // number, e.g. "A/B/O" gives O. Fewer parts throw into the catch.
                    string[] arrayList1 = input.Memo.Split('/');
                    #region 密钥方式验证
                    StringBuilder sbsign = new StringBuilder();
                    // Math.Abs makes the amount positive whatever its sign, e.g. -12.5 becomes
                    // 12.50. The signed text is amt, merno and orderno in alphabetical order, with
                    // the key appended directly.
                    sbsign.Append("amt=").Append(Math.Abs(input.Amount).ToString("0.00"));
                    sbsign.Append("&merno=").Append(merno);
                    sbsign.Append("&orderno=").Append(arrayList1[2]);
                    sbsign.Append(key);
                    string sign = EVMETOR.UnionPay.SwiftPass.MD5Util.GetMD5new(sbsign.ToString());
                    StringBuilder sb = new StringBuilder();
                    int i = 0;
                    // The body lists merno, orderNo, amt and sign in its own order. Only the
                    // values must match those in the signed text.
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("merno", merno);
                    dic.Add("orderNo", arrayList1[2]);
                    dic.Add("amt", Math.Abs(input.Amount).ToString("0.00"));
                    dic.Add("sign", sign);
                    foreach (KeyValuePair<string, string> dicO in dic)
                    {
                        if (i > 0)
                        {
                            sb.Append("&");
                        }
                        sb.AppendFormat("{0}={1}", dicO.Key, dicO.Value);
                        i = i + 1;
                    }
                    #endregion

                    //参数拼接结束
                    GLog.WriteLog("调用的退款接口地址：" + refundurl);
                    GLog.WriteLog("退款传入参数：" + sb.ToString());
                    string lo_returndata = EVMETOR.UnionPay.SwiftPass.HttpClient.Post(refundurl, sb.ToString());
                    GLog.WriteLog("退款传出参数" + lo_returndata);
                    EVMETOR.UnionPay.SwiftPass.cancelPayInfo obj = EVMETOR.UnionPay.SwiftPass.HttpClient.DeserializeObject<EVMETOR.UnionPay.SwiftPass.cancelPayInfo>(lo_returndata.ToString());
                    // A null reply is a failure; a non-200 code fails with the back end's msg.
                    if (obj != null)
                    {
                        if (obj.code != "200")
                        {
                            callBackAction(2, "退款失败," + obj.msg);
                            return;
                        }
                        else
                        {
                            // data is read without a null check, so a 200 reply without data
                            // throws into the catch and is reported as a failure.
                            callBackAction(1, obj.data.prdOrdNo + "/" + arrayList1[2]);
                            return;
                        }
                    }
                    else
                    {
                        callBackAction(2, "退款失败,无数据返回!");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Every exception ends in failure code 2, including ones thrown by the
                    // callback calls above. Unlike the pay methods, there is no switch to a query.
                    GLog.WriteLog("退款失败！" + ex.Message);
                    callBackAction(2, "退款失败！" + ex.Message);
                }
            };
            worker.BeginInvoke("", null, null);
        }
        #endregion
        #endregion

    }
}
