/*
 * Starts payment, status-query and refund calls against two bank gateways and WeChat Pay for the
 * partial PayOperation class. Each call runs on a background delegate, so the caller returns at
 * once and learns the outcome only through the Act callback: 0 for progress, 1 for success with a
 * reference string, 2 for failure with a message. The bank methods read merchant settings from an
 * ini file under the application start-up folder, build a request, encrypt or sign it, post it and
 * poll while the result is pending. Some polling loops check Config.IsCancelPay, which lets the
 * operator abort from another thread. When HttpClient.ContainsSpecMsg accepts an exception
 * message, YLJHQPay and the WeChat methods restart the query path instead of failing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using WxPayAPI;
using COM.CCB.EnDecryptAlgorithm;
using EVMETOR.UnionPay.ICBCPay;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        /// <summary>
        /// 建行银联聚合扫码支付
        /// </summary>
        /// <param name="payCode"></param>
        /// <param name="input"></param>
        public static void YLJHQPay(string payCode, BankParm input,Act callBackAction)
        {
            // The null check runs on the calling thread, so a missing callback throws here instead
            // of being lost inside the background delegate that reports every later outcome.
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            // The whole query runs inside this delegate. Exceptions raised anywhere in it reach
            // the catch at the bottom, which either restarts the query or reports status 2.
            Action<string> action = new Action<string>((str) =>
            {
                try
                {
                    GLog.WriteLog("开始进行异常查询：");
                    string sysid = "", key = "", payurl = "", bankcode="", posid = "", Msg = "", memo = "";
                    // All five settings come from section info of bankinfos310.ini. A missing file
                    // or any empty value ends the call with status 2 before any network request is
                    // made.
                    if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos310.ini"))
                    {
                        sysid = BankIniFileHelper.GetLocalSysParam("info", "sysid", "", Application.StartupPath + "\\bankinfos310.ini");
                        key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos310.ini");
                        payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos310.ini");
                        bankcode = BankIniFileHelper.GetLocalSysParam("info", "bankcode", "", Application.StartupPath + "\\bankinfos310.ini");
                        posid = BankIniFileHelper.GetLocalSysParam("info", "posid", "", Application.StartupPath + "\\bankinfos310.ini");
                        if (string.IsNullOrEmpty(sysid))
                        {
                            Msg = "接口配置文件bankinfos310.ini未配置商户编号sysid!";
                            GLog.WriteLog("消费交易失败：" + Msg);
                            callBackAction.Invoke(2, "消费交易失败：" + Msg);
                            return;
                        }
                        if (string.IsNullOrEmpty(key))
                        {
                            Msg = "接口配置文件bankinfos310.ini未配置商户密钥key!";
                            GLog.WriteLog("消费交易失败：" + Msg);
                            callBackAction.Invoke(2, "消费交易失败：" + Msg);
                            return;
                        }

                        if (string.IsNullOrEmpty(payurl))
                        {
                            Msg = "接口配置文件bankinfos310.ini未配置支付网络地址payurl!";
                            GLog.WriteLog("消费交易失败：" + Msg);
                            callBackAction.Invoke(2, "消费交易失败：" + Msg);
                            return;
                        }

                        if (string.IsNullOrEmpty(posid))
                        {
                            Msg = "接口配置文件bankinfos310.ini未配置支付柜台代码posid!";
                            GLog.WriteLog("消费交易失败：" + Msg);
                            callBackAction.Invoke(2, "消费交易失败：" + Msg);
                            return;
                        }

                        if (string.IsNullOrEmpty(bankcode))
                        {
                            Msg = "接口配置文件bankinfos310.ini未配置支付分行代码bankcode!";
                            GLog.WriteLog("消费交易失败：" + Msg);
                            callBackAction.Invoke(2, "消费交易失败：" + Msg);
                            return;
                        }
                    }
                    else
                    {
                        Msg = "无接口配置文件bankinfos310.ini!";
                        GLog.WriteLog("消费交易失败：" + Msg);
                        callBackAction.Invoke(2, "消费交易失败：" + Msg);
                        return;
                    }

                    string date_start = DateTime.Now.Year.ToString().Substring(2, 2) + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                    date_start += DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

                    StringBuilder sBuilder = new StringBuilder();

                    memo = input.Memo;

                    // Status 0 only tells the caller that polling has started; it is not a final
                    // result.
                    callBackAction.Invoke(0, ("发起交易状态查询"));
                    int timeIndex = 1;

                    // The loop has no round limit. It ends only on a Y or N result, an HTML
                    // response, operator cancellation or an exception.
                    while (true)
                    {
                        // Config.IsCancelPay is read at the top of each round. A cancel set by
                        // another thread therefore takes effect only after the current request and
                        // pause finish.
                        if (Config.IsCancelPay)
                        {
                            GLog.WriteLog("操作员关闭了查询界面,请让用户取消付款");
                            callBackAction.Invoke(2, ("操作员关闭了查询界面,请让用户取消付款"));
                            return;
                        }

                        #region 接口组织数据
                        GLog.WriteLog("第" + timeIndex.ToString() + "次轮询请求数据：\r");

                        // date_start is rebuilt each round as 12 digits: two-digit year, then
                        // month, day, hour, minute and second, each padded to two places.
                        date_start = DateTime.Now.Year.ToString().Substring(2, 2) + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                        date_start += DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

                        sBuilder = new StringBuilder();

                        // randomNo always ends up exactly six characters long, because each
                        // r1.Next(9) call appends a single digit.
                        string randomNo = "";
                        Random r1 = new Random();
                        while (randomNo.Length < 6)
                        {
                            randomNo += r1.Next(9).ToString();
                        }
                        // FlowNo joins a fixed prefix, the first six characters of sysid,
                        // date_start and randomNo. Substring(0, 6) throws when sysid is shorter
                        // than six characters, and that exception lands in the catch.
                        string FlowNo = "JALVINO" + sysid.Substring(0, 6) + date_start + randomNo;

                        sBuilder.Append("MERFLAG=").Append("1");//商户标识, [1]单商户（目前） [9]多商户（暂不开放使用）
                        sBuilder.Append("&MERCHANTID=").Append(sysid);//商户编号
                        sBuilder.Append("&POSID=").Append(posid);//柜台代码
                        sBuilder.Append("&BRANCHID=").Append(bankcode);//分行代码
                        sBuilder.Append("&ORDERID=").Append(memo);//原订单号, 线下[原订单号=流水号]
                        sBuilder.Append("&QRYTIME=").Append(1);//查询时间类型, [1]原交易时间的日期（注意：收银系统和建行主机时间差20秒以上时，原交易日期按当前日期取值） [2]当前日期 [3]交易日期查询范围, 确认交易结果时固定为[1]
                        sBuilder.Append("&QRCODE=").Append(input.PayCode);//支付二维码
                        sBuilder.Append("&TXCODE=").Append("PAY101");//交易代码
                        timeIndex += 1;
                        // The plain query string is encrypted with KB_CCB_DES using only the first
                        // eight characters of key. A key shorter than eight characters makes
                        // Substring throw.
                        string ccbParamIn = KB_CCB_DES.EncryptString(sBuilder.ToString(), key.Substring(0, 8));
                        GLog.WriteLog("查询请求内容:" + sBuilder.ToString());

                        StringBuilder stringBuilder = new StringBuilder();
                        int count = 0;
                        // The outer form body carries MERCHANTID, POSID and BRANCHID in clear,
                        // plus the encrypted ccbParam. count ensures '&' is written only between
                        // pairs, giving MERCHANTID=..&POSID=..&BRANCHID=..&ccbParam=..
                        Dictionary<string, string> dictionary = new Dictionary<string, string>();
                        dictionary.Add("MERCHANTID", sysid);
                        dictionary.Add("POSID", posid);
                        dictionary.Add("BRANCHID", bankcode);
                        dictionary.Add("ccbParam", ccbParamIn);
                        foreach (var item in dictionary)
                        {
                            if (count > 0)
                            {
                                stringBuilder.Append("&");
                            }

                            stringBuilder.AppendFormat("{0}={1}", item.Key, item.Value);
                            count++;
                        }
                        #endregion

                        string netbackstring = HttpClient.Post(payurl, stringBuilder.ToString());

                        if (payurl.Contains("postdata/postpay"))//如果是线上环境，需使用商户6789端口封装后的xml，因为CDATA内的特殊字符会引起报错
                        {
                            //商户返回结果xml中增加非法字符的异常处理，返回数据中一系列操作后，会自动增加一对CDATA标签括号
                            //需要将CDATA内的所有内容都视为一个字符串，所以不能直接序列化，需先反序列化为string类型，再返回一个string类型，外面在对这个string类型序列化
                            netbackstring = HttpClient.DeserializeObject<string>(netbackstring);
                        }

                        GLog.WriteLog("查询返回内容:" + netbackstring.ToString());

                        // A response whose first non-blank text is <!DOCTYPE is an HTML page, not
                        // query data. It is reported as a failure instead of being handed to the
                        // deserializer.
                        if (netbackstring.TrimStart().StartsWith("<!DOCTYPE", StringComparison.Ordinal))
                        {
                            Msg = "交易失败：验签失败,请联系星辰研发!";
                            GLog.WriteLog(Msg);
                            callBackAction.Invoke(2, Msg);
                            return;
                        }

                        #region 接口解析数据
                        // If deserialization yields null, or RESULT is null, none of the branches
                        // below runs and the loop goes on to the next round.
                        YLJHqueryPayInfo queryInfo = HttpClient.DeserializeObject<YLJHqueryPayInfo>(netbackstring.ToString());

                        if (queryInfo != null)
                        {
                            if (queryInfo.RESULT != null)
                            {
                                // RESULT Y ends with status 1 and the gateway's ORDERID as the
                                // reference. N ends with status 2, carrying ERRCODE and ERRMSG.
                                if (queryInfo.RESULT == "Y")
                                {
                                    callBackAction.Invoke(1, queryInfo.ORDERID);
                                    return;
                                }
                                else if (queryInfo.RESULT == "N")
                                {
                                    Msg = "交易失败" + queryInfo.ERRCODE + queryInfo.ERRMSG;
                                    GLog.WriteLog(Msg);
                                    callBackAction.Invoke(2, Msg);
                                    return;
                                }
                                else
                                {
                                    // Any other RESULT means still pending. WAITTIME is read as
                                    // seconds, so "5" pauses 5000 ms, and without it the pause is
                                    // 3 seconds. A non-numeric WAITTIME makes Int32.Parse throw
                                    // into the catch.
                                    if (!string.IsNullOrEmpty(queryInfo.WAITTIME))
                                    {
                                        Thread.Sleep(Int32.Parse(queryInfo.WAITTIME) * 1000);
                                    }
                                    else
                                    {
                                        Thread.Sleep(3000);
                                    }

                                }
                            }
                        }
                        #endregion
                    }
                }
                catch (Exception e)
                {
                    // When ContainsSpecMsg accepts the message, the method waits 2 seconds and
                    // calls itself with the same arguments, which starts a new background
                    // delegate; this thread then ends. Otherwise the error goes to the caller as
                    // status 2.
                    if (HttpClient.ContainsSpecMsg(e.Message))
                    {
                        GLog.WriteLog("执行[FrmWaitFlb310.QPay]时出错!" + e.Message + "转入异常查询！");
                        Thread.Sleep(2000);
                        YLJHQPay(payCode, input, callBackAction);
                    }
                    else
                    {
                        callBackAction.Invoke(2, "付款失败！" + e.Message);
                        GLog.WriteLog("执行[FrmWaitFlb310.QPay]时出错" + e.Message);
                    }
                }
            });

            // No EndInvoke is called and no handle is kept, so the caller cannot wait on the work.
            // callBackAction therefore runs on a worker thread, not the caller's.
            action.BeginInvoke("", null, null);
        }

        /// <summary>
        /// 九江银行聚合支付（公司版）
        /// </summary>
        /// <param name="payCode"></param>
        /// <param name="input"></param>
        public static void jiujiangYHPay(string payCode, BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            Action<string> action = new Action<string>((str) =>
            {
                try
                {
                    // Settings come from section info of payinfos.ini. url has a built-in default,
                    // while key, mchtNo and termNo fall back to empty strings.
                    string url = BankIniFileHelper.GetLocalSysParam("info", "url", "http://pospJson.eqianjin.com.cn/", Application.StartupPath + "\\payinfos.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\payinfos.ini");
                    string mchtNo = BankIniFileHelper.GetLocalSysParam("info", "mchtNo", "", Application.StartupPath + "\\payinfos.ini");
                    string termNo = BankIniFileHelper.GetLocalSysParam("info", "termNo", "", Application.StartupPath + "\\payinfos.ini");

                    // dtNow is taken once, so the order time, the order date and the later query's
                    // oriTxnDate all describe the same moment, even when polling runs past
                    // midnight.
                    DateTime dtNow = DateTime.Now;

                    jiujiangYHPayData parameter = new jiujiangYHPayData();
                    parameter.requestBranchCode = "0200000000032";
                    parameter.mchtNo = mchtNo;
                    parameter.termNo = termNo;
                    parameter.secMchtNo = mchtNo;
                    parameter.signType = "RSA";
                    parameter.outOrderNo = input.FlowNo;
                    parameter.orderName = "星辰商品";
                    parameter.orderTime = dtNow.ToString("HHmmss");
                    parameter.orderDate = dtNow.ToString("MMdd");
                    // Amount is scaled by 100, converted to an int and left-padded to 12 digits;
                    // for example 12.34 becomes 1234 and then 000000001234.
                    parameter.txnAmt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // codeNo is the tag A3, then the payment code's length padded to three digits,
                    // then the code itself. An 18-character code gives A3018 followed by the code.
                    parameter.codeNo = "A3" + payCode.Length.ToString().PadLeft(3, '0') + payCode;


                    // dic holds exactly the fields covered by the signature. signType and sign are
                    // set on parameter but left out of dic, and secMchtNo is signed with the same
                    // mchtNo value it was given.
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("requestBranchCode", parameter.requestBranchCode);
                    dic.Add("mchtNo", parameter.mchtNo);
                    dic.Add("termNo", parameter.termNo);
                    dic.Add("secMchtNo", parameter.mchtNo);
                    dic.Add("outOrderNo", parameter.outOrderNo);
                    dic.Add("orderName", parameter.orderName);
                    dic.Add("orderTime", parameter.orderTime);
                    dic.Add("orderDate", parameter.orderDate);
                    dic.Add("txnAmt", parameter.txnAmt);
                    dic.Add("codeNo", parameter.codeNo);

                    // The signature is computed after every signed field is set and before
                    // serialization. Changing a signed field after this line would send a value
                    // that no longer matches sign.
                    parameter.sign = IcbcSignature.getSignData(dic, key);  //签名

                    string jsonData = HttpClient.SerializeObject(parameter);

                    GLog.WriteLog("支付接口传入数据：" + jsonData);

                    // A fresh timestamp from IcbcSignature.UnixStamp is appended to the URL on
                    // every request, and the body is the serialized parameter including sign.
                    string strResult = HttpClient.SendData_Ex(url + "?Content-Type=application/json?t=" + IcbcSignature.UnixStamp(), jsonData, null, "application/json", "application/json", true, 30000, 60000);

                    // A null deserialization result makes the payRet.code read below throw, which
                    // reaches the outer catch and reports status 2.
                    jiujiangYHRetDate payRet = HttpClient.DeserializeObject<jiujiangYHRetDate>(strResult);
                    GLog.WriteLog("支付接口传出参数" + strResult);
                    GLog.WriteLog("返回码：" + payRet.code + ",返回码说明：" + payRet.msg);

                    // Code 00 means immediate success. The reference passed back is payNumber and
                    // the local FlowNo joined by a slash.
                    if (payRet.code == "00")
                    {
                        jiujiangYHPosRetData retData = payRet.data;
                        callBackAction.Invoke(1, (retData.payNumber + "/" + input.FlowNo));
                        return;
                    }

                    // Code A2 means the payment is still being processed. The result is polled up
                    // to 12 times with a 5-second pause before each round, about one minute plus
                    // request time. Any other code skips this block and is reported as a failure
                    // below.
                    if (payRet.code == "A2")//付款中&&处理中
                    {
                        for (int i = 0; i < 12; i++)//轮询查询结果
                        {
                            Thread.Sleep(5000);
                            // Each query uses a new object with its own branch code and
                            // oriTxnDate, and no orderTime, orderDate or codeNo. dic is rebuilt to
                            // match, so the signature covers only the query fields.
                            parameter = new jiujiangYHPayData();
                            parameter.requestBranchCode = "0200410000032";
                            parameter.mchtNo = mchtNo;
                            parameter.termNo = termNo;
                            parameter.secMchtNo = mchtNo;
                            parameter.signType = "RSA";
                            parameter.outOrderNo = input.FlowNo;
                            parameter.orderName = "星辰商品";
                            // oriTxnDate reuses dtNow from the payment request, in yyyyMMdd form.
                            parameter.oriTxnDate = dtNow.ToString("yyyyMMdd");//商品订单日期
                            parameter.txnAmt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                            dic = new Dictionary<string, string>();
                            dic.Add("requestBranchCode", parameter.requestBranchCode);
                            dic.Add("mchtNo", parameter.mchtNo);
                            dic.Add("termNo", parameter.termNo);
                            dic.Add("secMchtNo", parameter.mchtNo);
                            dic.Add("outOrderNo", parameter.outOrderNo);
                            dic.Add("orderName", parameter.orderName);
                            dic.Add("oriTxnDate", parameter.oriTxnDate);
                            dic.Add("txnAmt", parameter.txnAmt);

                            parameter.sign = IcbcSignature.getSignData(dic, key);  //签名

                            jsonData = HttpClient.SerializeObject(parameter);

                            GLog.WriteLog("查询接口传入数据：" + jsonData);

                            // A network or parse error in one round is logged and skipped with
                            // continue. A failed query therefore uses up one of the 12 rounds
                            // instead of aborting the payment.
                            try
                            {
                                strResult = HttpClient.SendData_Ex(url + "?Content-Type=application/json?t=" + IcbcSignature.UnixStamp(), jsonData, null, "application/json", "application/json", true, 30000, 60000);

                                payRet = HttpClient.DeserializeObject<jiujiangYHRetDate>(strResult);
                            }
                            catch (Exception qex)
                            {
                                GLog.WriteLog("查询接口异常：" + qex.Message);
                                continue;
                            }
                            GLog.WriteLog("查询接口传出参数" + strResult);
                            GLog.WriteLog("返回码：" + payRet.code + ",返回码说明：" + payRet.msg);

                            // Only code 00 carries a tradeState. Any other code, or a state other
                            // than the four handled, simply waits for the next round. State 04
                            // reports status 0 and keeps polling.
                            if (payRet.code == "00")
                            {
                                jiujiangYHPosRetData retData = payRet.data;
                                if (retData.tradeState == "00")
                                {
                                    callBackAction.Invoke(1, (retData.payNumber + "/" + input.FlowNo));
                                    return;
                                }
                                else if (retData.tradeState == "04")//支付中
                                {
                                    callBackAction.Invoke(0, ("支付中"));
                                }
                                else if (retData.tradeState == "01")//失败
                                {
                                    callBackAction.Invoke(2, ("交易失败"));
                                    return;
                                }
                                else if (retData.tradeState == "14")//关闭
                                {
                                    callBackAction.Invoke(2, ("支交易已撤销或已关闭付中"));
                                    return;
                                }
                            }
                        }
                        // Reached after 12 rounds without a final state; the payment is reported
                        // as failed with status 2.
                        GLog.WriteLog("查询多次异常无结果,取消交易!");
                        callBackAction.Invoke(2, ("查询多次异常无结果,取消交易!"));
                        return;
                    }
                    // Any first-response code other than 00 or A2 ends here, with the server's
                    // msg.
                    callBackAction.Invoke(2, "付款失败！" + payRet.msg);
                    GLog.WriteLog("付款失败！" + payRet.msg);
                }
                catch (Exception e)
                {
                    GLog.WriteLog("执行[311.Pay]时出错," + e.Message);
                    callBackAction.Invoke(2, "付款失败！" + e.Message);
                }
            });

            action.BeginInvoke("", null, null);
        }

        /// <summary>
        /// 九江银行聚合支付查询（公司版）
        /// </summary>
        /// <param name="payCode"></param>
        /// <param name="input"></param>
        public static void jiujiangYHQPay(string payCode, BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            Action<string> action = new Action<string>((str) =>
            {
                try
                {
                    GLog.WriteLog("开始组装查询接口数据！");
                    string url = BankIniFileHelper.GetLocalSysParam("info", "url", "http://pospJson.eqianjin.com.cn/", Application.StartupPath + "\\payinfos.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\payinfos.ini");
                    string mchtNo = BankIniFileHelper.GetLocalSysParam("info", "mchtNo", "", Application.StartupPath + "\\payinfos.ini");
                    string termNo = BankIniFileHelper.GetLocalSysParam("info", "termNo", "", Application.StartupPath + "\\payinfos.ini");

                    //单号/日期
                    string flowno_xj = string.Empty;//原单号
                    string date_xj = string.Empty;//原时间

                    // input.Memo must hold at least two slash-separated parts: the original order
                    // number, then the original date. For Memo "X/Y" the query uses outOrderNo X
                    // and oriTxnDate Y, and any extra parts are ignored. A null Memo throws into
                    // the catch.
                    string[] ggxx = input.Memo.Split('/');
                    if (ggxx.Length >= 2)
                    {
                        flowno_xj = ggxx[0];
                        date_xj = ggxx[1];
                    }
                    else
                    {
                        GLog.WriteLog("原支付订单信息有误！" + input.Memo);
                        callBackAction.Invoke(2, "原支付订单信息有误！");
                        return;
                    }

                    // Up to 12 query rounds. No pause is taken before the first two rounds (i = 0
                    // and 1); each later round waits 5 seconds first.
                    for (int i = 0; i < 12; i++)
                    {
                        GLog.WriteLog("需要进行第" + (i + 1).ToString() + "次轮询，开始组装查询接口数据");
                        if (i > 1)
                        {
                            Thread.Sleep(5000);
                        }


                        jiujiangYHPayData parameter = new jiujiangYHPayData();
                        parameter.requestBranchCode = "0200410000032";
                        parameter.mchtNo = mchtNo;
                        parameter.termNo = termNo;
                        parameter.secMchtNo = mchtNo;
                        parameter.signType = "RSA";
                        parameter.outOrderNo = flowno_xj;
                        parameter.orderName = "星辰商品";
                        parameter.oriTxnDate = date_xj;
                        parameter.txnAmt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add("requestBranchCode", parameter.requestBranchCode);
                        dic.Add("mchtNo", parameter.mchtNo);
                        dic.Add("termNo", parameter.termNo);
                        dic.Add("secMchtNo", parameter.mchtNo);
                        dic.Add("outOrderNo", parameter.outOrderNo);
                        dic.Add("orderName", parameter.orderName);
                        dic.Add("oriTxnDate", parameter.oriTxnDate);
                        dic.Add("txnAmt", parameter.txnAmt);

                        parameter.sign = IcbcSignature.getSignData(dic, key);  //签名

                        string jsonData = HttpClient.SerializeObject(parameter);

                        GLog.WriteLog("查询接口传入数据：" + jsonData);

                        string strResult = HttpClient.SendData_Ex(url + "?Content-Type=application/json?t=" + IcbcSignature.UnixStamp(), jsonData, null, "application/json", "application/json", true, 30000, 60000);

                        // Unlike the polling inside jiujiangYHPay, a failed request or null reply
                        // here is not caught per round. It ends the whole query through the outer
                        // catch.
                        jiujiangYHRetDate payRet = HttpClient.DeserializeObject<jiujiangYHRetDate>(strResult);
                        GLog.WriteLog("查询接口传出参数" + strResult);
                        GLog.WriteLog("返回码：" + payRet.code + ",返回码说明：" + payRet.msg);

                        // The state mapping matches the payment's polling: 00 is success, 04
                        // reports progress and retries, and 01 and 14 are failures. Any other code
                        // or state retries.
                        if (payRet.code == "00")
                        {
                            jiujiangYHPosRetData retData = payRet.data;
                            if (retData.tradeState == "00")
                            {
                                // The reference returned joins payNumber with input.FlowNo, not
                                // with the order number parsed from Memo.
                                callBackAction.Invoke(1, (retData.payNumber + "/" + input.FlowNo));
                                return;
                            }
                            else if (retData.tradeState == "04")//支付中
                            {
                                callBackAction.Invoke(0, ("支付中"));
                            }
                            else if (retData.tradeState == "01")//失败
                            {
                                callBackAction.Invoke(2, ("交易失败"));
                                return;
                            }
                            else if (retData.tradeState == "14")//关闭
                            {
                                callBackAction.Invoke(2, ("支交易已撤销或已关闭付中"));
                                return;
                            }
                        }
                    }
                    GLog.WriteLog("查询多次异常无结果,取消交易!");
                    callBackAction.Invoke(2, ("查询多次异常无结果,取消交易!"));
                    return;
                }
                catch (Exception e)
                {
                    GLog.WriteLog("执行[311.QPay]时出错," + e.Message);
                    callBackAction.Invoke(2, "付款查询失败！" + e.Message);
                }
            });

            action.BeginInvoke("", null, null);
        }

        /// <summary>
        /// Refunds a jiujiangYH payment. Memo supplies the authorization code and original order
        /// number, input.OperDate supplies the original transaction date, and a single signed
        /// request decides the outcome with no polling.
        /// </summary>
        public static void jiujiangYHRefund(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            Action<string> action = new Action<string>((str) =>
            {
                try
                {
                    // Memo needs at least three slash-separated parts. Part 0 is not used, part 1
                    // becomes AuthCode and part 2 becomes queryNum, so "a/b/c" gives AuthCode b
                    // and queryNum c.
                    string[] ggxx = input.Memo.Split('/');//判断退款指定支付平台
                    string AuthCode = string.Empty;
                    string queryNum = string.Empty;
                    string voucherDate = string.Empty;
                    if (ggxx.Length >= 3)
                    {
                        AuthCode = ggxx[1];
                        queryNum = ggxx[2];
                    }
                    else
                    {
                        callBackAction.Invoke(2, "退款信息有误！");
                        return;
                    }
                    // Status 0 is sent only after the Memo check passes.
                    callBackAction.Invoke(0, "正在进行退款操作...");

                    string url = BankIniFileHelper.GetLocalSysParam("info", "url", "http://pospJson.eqianjin.com.cn/", Application.StartupPath + "\\payinfos.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\payinfos.ini");
                    string mchtNo = BankIniFileHelper.GetLocalSysParam("info", "mchtNo", "", Application.StartupPath + "\\payinfos.ini");
                    string termNo = BankIniFileHelper.GetLocalSysParam("info", "termNo", "", Application.StartupPath + "\\payinfos.ini");
                    DateTime dtNow = DateTime.Now;

                    // outOrderNo reuses input.FlowNo, while orderTime and orderDate describe the
                    // moment the refund request is built.
                    jiujiangYHPayData parameter = new jiujiangYHPayData();
                    parameter.requestBranchCode = "0220200000032";   //聚合支付退款0220200000032  聚合支付退款查询0220610000032  退款查询0220410000032
                    parameter.mchtNo = mchtNo;
                    parameter.termNo = termNo;
                    parameter.secMchtNo = mchtNo;
                    parameter.signType = "RSA";
                    parameter.outOrderNo = input.FlowNo;
                    parameter.orderName = "星辰商品";
                    parameter.orderTime = dtNow.ToString("HHmmss");
                    parameter.orderDate = dtNow.ToString("MMdd");
                    parameter.txnAmt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    //退款时，oriTxnDate=原交易的订单日期
                    DateTime pdate = input.OperDate.Date;
                    // oriTxnDate is the date part of input.OperDate written as yyyyMMdd; the time
                    // of day is dropped.
                    voucherDate = pdate.Year.ToString() + pdate.Month.ToString().PadLeft(2, '0') + pdate.Day.ToString().PadLeft(2, '0');
                    parameter.oriTxnDate = voucherDate;

                    // codeNo has the same layout as in the payment but uses tag A4: the AuthCode
                    // length padded to three digits comes before the code.
                    parameter.codeNo = "A4" + AuthCode.Length.ToString().PadLeft(3, '0') + AuthCode;
                    parameter.oriOrderNo = queryNum;

                    // The signed fields are the payment request's fields plus oriTxnDate and
                    // oriOrderNo, twelve entries in all.
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("requestBranchCode", parameter.requestBranchCode);
                    dic.Add("mchtNo", parameter.mchtNo);
                    dic.Add("termNo", parameter.termNo);
                    dic.Add("secMchtNo", parameter.mchtNo);
                    dic.Add("outOrderNo", parameter.outOrderNo);
                    dic.Add("orderName", parameter.orderName);
                    dic.Add("orderTime", parameter.orderTime);
                    dic.Add("orderDate", parameter.orderDate);
                    dic.Add("txnAmt", parameter.txnAmt);
                    dic.Add("oriTxnDate", parameter.oriTxnDate);
                    dic.Add("codeNo", parameter.codeNo);
                    dic.Add("oriOrderNo", parameter.oriOrderNo);
                    
                    parameter.sign = IcbcSignature.getSignData(dic, key);  //签名

                    string jsonData = HttpClient.SerializeObject(parameter);

                    GLog.WriteLog("支付接口传入数据：" + jsonData);

                    string strResult = HttpClient.SendData_Ex(url + "?Content-Type=application/json?t=" + IcbcSignature.UnixStamp(), jsonData, null, "application/json", "application/json", true, 30000, 60000);

                    jiujiangYHRetDate payRet = HttpClient.DeserializeObject<jiujiangYHRetDate>(strResult);
                    GLog.WriteLog("传出参数" + strResult);
                    GLog.WriteLog("返回码：" + payRet.code + ",返回码说明：" + payRet.msg);

                    // Code 00 is the only success and there is no pending state. Every other code
                    // is reported as status 2 with the server's msg.
                    if (payRet.code == "00")
                    {
                        callBackAction.Invoke(1, ("付款成功！"));
                        return;
                    }

                    callBackAction.Invoke(2, "失败！" + payRet.msg);
                    GLog.WriteLog("付款失败！" + payRet.msg);
                }
                catch (Exception e)
                {
                    GLog.WriteLog("执行[311.Refund]时出错," + e.Message);
                    callBackAction.Invoke(2, "失败！" + e.Message);
                }
            });

            action.BeginInvoke("", null, null);
        }

        /// <summary>
        /// 资联微信支付
        /// </summary>
        /// <param name="payCode"></param>
        /// <param name="input"></param>
        public static void ZLWXPAY(string payCode, BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            Action<string> action = new Action<string>((str) =>
            {
                // closePro records that CloseOrder was attempted, so an exception thrown while
                // closing cannot send the catch into a fresh status query. out_trade_no is
                // declared outside the try so that the catch can pass it on.
                bool closePro = false;
                string out_trade_no = "";

                try
                {
                    //转换金额
                    string price = Convert.ToInt32(input.Amount * 100).ToString();

                    // price is Amount scaled by 100 and converted to an int, so 12.34 gives
                    // "1234". It is parsed back to int for total_fee.
                    GLog.WriteLog("支付开始...");
                    WxPayData data = new WxPayData();
                    data.SetValue("auth_code", payCode);//付款码
                    data.SetValue("body", "商品信息");//商品描述
                    data.SetValue("total_fee", int.Parse(price));//总金额
                    data.SetValue("out_trade_no", (input.FlowNo));
                    out_trade_no = data.GetValue("out_trade_no").ToString();
                    // Micropay submits the scanned code with a timeout argument of 20. Its reply
                    // decides between immediate success, polling and failure.
                    WxPayData result = WxPayApi.Micropay(data, 20);

                    // A missing return_code, or FAIL, means the request itself was not accepted.
                    // Each optional error field is read only when set, so an absent one becomes
                    // empty text in the message.
                    if (!result.IsSet("return_code") || result.GetValue("return_code").ToString() == "FAIL")
                    {
                        string err_code = result.IsSet("err_code") ? result.GetValue("err_code").ToString() : "";
                        string return_msg = result.IsSet("return_msg") ? result.GetValue("return_msg").ToString() : "";
                        string err_des = result.IsSet("err_code_des") ? result.GetValue("err_code_des").ToString() : "";
                        GLog.WriteLog("微信支付失败: " + result.ToXml());
                        callBackAction.Invoke(2, "微信支付失败: " + err_code + err_des + return_msg);
                        return;
                    }
                    // The result of CheckSign is not examined here; any exception it raises goes
                    // to the catch.
                    result.CheckSign();
                    GLog.WriteLog("验签成功");
                    // Immediate success needs both return_code and result_code to be SUCCESS. The
                    // reference returned is out_trade_no and transaction_id joined by a slash.
                    if (result.GetValue("return_code").ToString() == "SUCCESS" && result.GetValue("result_code").ToString() == "SUCCESS")
                    {
                        GLog.WriteLog("微信支付成功: " + result.ToXml());
                        callBackAction.Invoke(1, out_trade_no + "/" + result.GetValue("transaction_id").ToString());
                        return;
                    }
                    else if (result.GetValue("err_code").ToString() == "USERPAYING" || result.GetValue("err_code").ToString() == "SYSTEMERROR")
                    {
                        //循环查询支付结果
                        string out_trade_no2 = data.GetValue("out_trade_no").ToString();
                        // USERPAYING or SYSTEMERROR leaves the result open. The order is then
                        // queried up to 30 times with a 3-second pause per round, roughly 90
                        // seconds plus request time.
                        int count = 30;

                        while (count-- > 0)
                        {
                            // A cancel set through Config.IsCancelPay closes the order before
                            // reporting. closePro is set before CloseOrder, so a failure there is
                            // reported instead of retried.
                            if (Config.IsCancelPay)
                            {
                                WxPayData closeOrderdata = new WxPayData();
                                closeOrderdata.SetValue("out_trade_no", out_trade_no2);

                                closePro = true;
                                WxPayApi.CloseOrder(closeOrderdata, 20);
                                GLog.WriteLog("操作员取消交易.");
                                callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");

                                return;
                            }
                            WxPayData queryData = new WxPayData();
                            queryData.SetValue("out_trade_no", out_trade_no2);
                            WxPayData queryResult = WxPayApi.OrderQuery(queryData, 20);
                            // A SUCCESS trade_state ends with status 1, and USERPAYING sleeps and
                            // continues. Any other state, or an unsuccessful query, falls through
                            // to the ORDERNOTEXIST check and then the shared 3-second pause.
                            if (queryResult.GetValue("return_code").ToString() == "SUCCESS" && queryResult.GetValue("result_code").ToString() == "SUCCESS")
                            {
                                if (queryResult.GetValue("trade_state").ToString() == "SUCCESS")
                                {
                                    GLog.WriteLog("微信支付成功: " + queryResult.ToXml());
                                    callBackAction.Invoke(1, out_trade_no + "/" + queryResult.GetValue("transaction_id").ToString());
                                    return;
                                }
                                else if (queryResult.GetValue("trade_state").ToString() == "USERPAYING")
                                {
                                    //等待3S继续查询
                                    System.Threading.Thread.Sleep(3000);
                                    continue;
                                }
                            }
                            if (queryResult.IsSet("err_code") && queryResult.GetValue("err_code").ToString() == "ORDERNOTEXIST")
                            {
                                GLog.WriteLog("微信支付失败: " + queryResult.ToXml());
                                callBackAction.Invoke(2, "支付失败,此交易订单号不存在ORDERNOTEXIST");
                                return;
                            }
                            System.Threading.Thread.Sleep(3000);
                        }

                        // Reached when all 30 rounds pass without a final state.
                        callBackAction.Invoke(2, ("多次查询无结果！"));
                        return;
                    }
                    else
                    {
                        // Any other err_code is a final failure, reported with whichever optional
                        // error fields are set.
                        string err_code = result.IsSet("err_code") ? result.GetValue("err_code").ToString() : "";
                        string return_msg = result.IsSet("return_msg") ? result.GetValue("return_msg").ToString() : "";
                        string err_des = result.IsSet("err_code_des") ? result.GetValue("err_code_des").ToString() : "";
                        GLog.WriteLog("微信支付失败: " + result.ToXml());
                        callBackAction.Invoke(2, "支付失败: " + err_code + err_des + return_msg);
                        return;
                    }
                }
                catch (Exception e)
                {
                    GLog.WriteLog("付款失败！" + e.Message);
                    //流水可能查询成功
                    if (HttpClient.ContainsSpecMsg(e.Message) && !closePro)
                    {
                        GLog.WriteLog("执行[FrmWaitFlb315.WXPay]时出错!" + e.Message + "转入异常查询！");
                        input.Memo = out_trade_no;
                        Thread.Sleep(2000);
                        ZLWXqueryPAY(input, callBackAction, out_trade_no);
                    }
                    else
                    {
                        callBackAction.Invoke(2, "付款失败！" + e.Message);
                        GLog.WriteLog("执行[FrmWaitFlb315.WXPay]时出错" + e.Message);
                    }
                }
            });

            action.BeginInvoke("", null, null);
        }

        /// <summary>
        /// 资联微信支付查询
        /// </summary>
        /// <param name="input"></param>
        /// <param name="callBackAction"></param>
        /// <param name="out_trade_no"></param>
        public static void ZLWXqueryPAY(BankParm input, Act callBackAction, string out_trade_no)
        {
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            Action<object> action = new Action<object>((obj) =>
            {
                bool closePro = false;
                // The order number is always taken from input.Memo, which overrides the
                // out_trade_no argument, so callers must put the order number in Memo.
                out_trade_no = input.Memo;

                try
                {
                    // Polling and cancel handling work the same way as in ZLWXPAY: up to 30 rounds
                    // with 3-second pauses. Each restart from the catch begins a new budget of 30
                    // rounds.
                    int count = 30;

                    while (count-- > 0)
                    {
                        if (Config.IsCancelPay)
                        {
                            WxPayData closeOrderdata = new WxPayData();
                            closeOrderdata.SetValue("out_trade_no", out_trade_no);

                            closePro = true;
                            WxPayApi.CloseOrder(closeOrderdata, 20);
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");

                            return;
                        }
                        WxPayData queryData = new WxPayData();
                        queryData.SetValue("out_trade_no", out_trade_no);
                        WxPayData queryResult = WxPayApi.OrderQuery(queryData, 20);
                        if (queryResult.GetValue("return_code").ToString() == "SUCCESS" && queryResult.GetValue("result_code").ToString() == "SUCCESS")
                        {
                            if (queryResult.GetValue("trade_state").ToString() == "SUCCESS")
                            {
                                GLog.WriteLog("微信支付成功：" + queryResult.ToXml());
                                callBackAction.Invoke(1, (out_trade_no + "/" + queryResult.GetValue("transaction_id").ToString()));
                                return;
                            }
                            else if (queryResult.GetValue("trade_state").ToString() == "USERPAYING")
                            {
                                //等待3S继续查询
                                System.Threading.Thread.Sleep(3000);
                                continue;
                            }
                        }
                        if (queryResult.IsSet("err_code") && queryResult.GetValue("err_code").ToString() == "ORDERNOTEXIST")
                        {
                            GLog.WriteLog("微信支付失败：" + queryResult.ToXml());
                            callBackAction.Invoke(2, "支付失败,此交易订单号不存在ORDERNOTEXIST");
                            return;
                        }
                        System.Threading.Thread.Sleep(3000);
                    }

                    callBackAction.Invoke(2, "多次查询无结果！");
                    return;
                }
                catch (Exception e)
                {
                    GLog.WriteLog("微信异常查询失败！" + e.Message);
                    //流水可能查询成功
                    if (HttpClient.ContainsSpecMsg(e.Message) && !closePro)
                    {
                        GLog.WriteLog("执行[FrmWaitFlb315.WXquery]时出错!" + e.Message + "转入异常查询！");
                        Thread.Sleep(2000);
                        ZLWXqueryPAY(input, callBackAction, out_trade_no);
                    }
                    else
                    {
                        callBackAction.Invoke(2, "付款失败！" + e.Message);
                        GLog.WriteLog("执行[FrmWaitFlb315.WXquery]时出错" + e.Message);
                    }
                }
            });

            // The callback is passed as the delegate's state argument, but the lambda does not use
            // obj.
            action.BeginInvoke(callBackAction, null, null);
        }
    }
}
