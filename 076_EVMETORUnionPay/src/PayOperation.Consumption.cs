/*
 * Runs three payment flows, each on a background delegate that reports back only through the Act
 * callback, with code 0 for an interim status, 1 for success and 2 for failure. PUSIPayrefund
 * builds a JSON refund request from a slash-separated memo, passes it to a native library and, if
 * the reply code is not "00", sends one follow-up query through the same library. MIS256PAY passes
 * seven string arguments to a second native library and reads the ANSI reply string it returns.
 * Consumption signs and posts a scan-pay order over HTTP, then polls the order state every three
 * seconds until a final state is reached or Config.IsCancelPay is set. Consumptionquery runs the
 * same polling loop alone, and both methods restart it after a matching exception.
 */
using COM.CCB.EnDecryptAlgorithm;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.UnionPay.SICHUANSCANPAY;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        #region 惠然支付接口
        /// <summary>
        /// Every argument is a StringBuilder marshaled as an ANSI C string. The return value is a
        /// pointer, and MIS256PAY reads it with Marshal.PtrToStringAnsi. Callers must keep the
        /// argument order shown here, because the native side receives the arguments by position.
        /// </summary>
        [DllImport("MisPos.dll", EntryPoint = "MyMisPos", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr MyMisPos(
        [MarshalAs(UnmanagedType.LPStr)] StringBuilder sappname,    //应用名字，免密password支付，填写password即可，扫码支付填写“扫一扫”
        [MarshalAs(UnmanagedType.LPStr)] StringBuilder stransid,    //交易类型：消费 填D，打印最期交易填P，只允许消费交易
        [MarshalAs(UnmanagedType.LPStr)] StringBuilder samt,        //交易金额（单位分，如付2.00填200）
        [MarshalAs(UnmanagedType.LPStr)] StringBuilder sorgtraceno,   //支付账号信息（0001000001支付宝,用户扫支付码，商家扫用户支付码0008000002微信）
        [MarshalAs(UnmanagedType.LPStr)] StringBuilder sdt,//支付方式（delay正扫支付consum反扫支付manual手输支付）
        [MarshalAs(UnmanagedType.LPStr)] StringBuilder srefno, //允许为空
        [MarshalAs(UnmanagedType.LPStr)] StringBuilder merorderno //交易单号
        );
        #endregion

        #region 浦发支付接口
        /// <summary>
        /// The request JSON goes in through str_input and the native side writes its reply into
        /// str_output. Callers never check the uint return value; they judge the result only by the
        /// text left in the output buffer. The reply can be no longer than the buffer capacity the
        /// caller gives.
        /// </summary>
        [DllImport("c:\\PUSI\\PSMIS.dll", EntryPoint = "PosTransCmd", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]

        private static extern uint PosTransCmd([MarshalAs(UnmanagedType.LPStr)] StringBuilder str_input, [MarshalAs(UnmanagedType.LPStr)] StringBuilder str_output);

        /// <summary>
        /// Starts a refund in the background and returns at once. The result, or any exception
        /// raised inside the task, arrives only through callBackAction with code 1 or 2. On success
        /// the callback message is the converted reply text.
        /// </summary>
        public static void PUSIPayrefund(string payCode, BankParm input, Act callBackAction)
        {
            // This is the only error thrown to the caller directly, because it happens before the
            // background task starts.
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");
            // The body runs on a thread-pool thread (see the BeginInvoke at the end), so
            // callBackAction is invoked off the caller's thread. A UI caller must marshal the
            // callback back to its own thread.
            Action<string> task = (str) =>
            {
                try
                {

                    // A null Memo throws here, and the outer catch turns it into a code-2
                    // callback.
                    string[] Memoarr = input.Memo.Split('/');
                    string IsOn = string.Empty;
                    string refno = string.Empty;
                    string orderno = string.Empty;
                    string ordertime = string.Empty;
                    string merorderno = string.Empty;

                    // At least five fields are required, and fields after the fifth are ignored.
                    // For example, "1/A/B/C/D" gives IsOn "1", merorderno "A", refno "B", orderno
                    // "C" and ordertime "D".
                    if (Memoarr.Length >= 5)
                    {
                        IsOn = Memoarr[0];
                        merorderno = Memoarr[1];
                        refno = Memoarr[2];
                        orderno = Memoarr[3];
                        ordertime = Memoarr[4];
                    }
                    else
                    {
                        GLog.WriteLog("退款失败,退款信息有误!" + input.Memo);
                        callBackAction.Invoke(2, "退款失败,退款信息有误!");
                        return;
                    }

                    GLog.WriteLog("开始组装退款接口数据！");
                    PUSIPayPosData mPUSIPayPosData = new PUSIPayPosData();

                    // Only the exact text "1" in the first memo field selects the CV/CR logic
                    // below. Any other value, including an empty field, takes the QR branch.
                    if (IsOn == "1")
                    {
                        // Both sides are cut to midnight, so only the calendar day counts. A sale
                        // at 23:59 that is refunded at 00:01 counts as one day old.
                        DateTime currentDate = DateTime.Now.Date; // 获取当前日期，不包含时间部分
                        DateTime inputDate = input.OperDate.Date; // 获取输入日期，不包含时间部分

                        // 计算日期差
                        TimeSpan difference = currentDate - inputDate;

                        // 获取日期差
                        int daysDifference = difference.Days;

                        // Because Days is a whole number, this test holds only when the difference
                        // is exactly 0, that is, the sale was made today. A future OperDate gives
                        // a negative value and falls to the else branch.
                        if (daysDifference >= 0 && daysDifference < 1)
                        {
                            // The amount is converted to an integer number of cents and padded to
                            // 12 digits. For example, 12.50 becomes 1250 and then "000000001250".
                            string amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            // The CV request is chosen only when the padded refund amount equals
                            // the second memo field. It then carries just the original voucher
                            // number and no amount. Any mismatch sends a CR request with the
                            // amount, reference number and date.
                            if (amt == merorderno)
                            {
                                mPUSIPayPosData.pstransid = "CV";
                                mPUSIPayPosData.orgVoucherNo = orderno;
                            }
                            else
                            {
                                mPUSIPayPosData.pstransid = "CR";
                                mPUSIPayPosData.amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                                mPUSIPayPosData.orgRefNo = refno;
                                mPUSIPayPosData.orgTransDate = ordertime;
                            }
                        }
                        else
                        {
                            // A sale from an earlier day always takes the CR request, whatever the
                            // amount.
                            mPUSIPayPosData.pstransid = "CR";
                            mPUSIPayPosData.amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            mPUSIPayPosData.orgRefNo = refno;
                            mPUSIPayPosData.orgTransDate = ordertime;
                        }
                    }
                    else
                    {
                        // The QR request is the only one that also sends the original order number
                        // as orgOrderNo.
                        mPUSIPayPosData.pstransid = "QR";
                        mPUSIPayPosData.amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        mPUSIPayPosData.orgRefNo = refno;
                        mPUSIPayPosData.orgOrderNo = orderno;
                        mPUSIPayPosData.orgTransDate = ordertime;
                    }

                    // The serialized object carries only the fields set for the chosen request
                    // type above, and the same text is also logged.
                    string datastr = HttpClient.SerializeObject_new(mPUSIPayPosData);
                    StringBuilder str_input = new StringBuilder();
                    str_input.Append(datastr);
                    // This initial value is replaced by the reply after the native call. It is
                    // kept only if the call throws, and that path returns before ret is read.
                    string ret = Util.Space(4096);
                    // The builder's initial contents set its capacity, which is how much room the
                    // marshaler gives the native side to write its reply.
                    StringBuilder str_output = new StringBuilder(Util.Space(4096));

                    GLog.WriteLog("退款接口传入数据:\n" + datastr);
                    // An exception from the native call, such as a missing library, is reported as
                    // a failure before any parsing, so no follow-up query is attempted in that
                    // case.
                    try
                    {
                        PosTransCmd(str_input, str_output);
                        ret = str_output.ToString();

                    }
                    catch (Exception ex)
                    {
                        callBackAction.Invoke(2, "退款失败！" + ex.Message);
                        GLog.WriteLog("执行[PayOperation.PUSIPay]时出错," + ex.Message);
                        return;
                    }
                    GLog.WriteLog("接口返回" + ret);
                    // A reply made only of whitespace counts as empty, which also covers the
                    // padded buffer coming back untouched.
                    if (ret.Trim().Length < 1)
                    {
                        callBackAction.Invoke(2, "付款失败！返回的数据为空");
                        return;
                    }



                    ret = HttpClient.Unicode2String(ret);

                    GLog.WriteLog("接口返回转换" + ret);
                    // Both rspCode and rspMsg are trimmed before use, so padding in the reply does
                    // not affect the "00" test.
                    PUSIPayRetData ret1 = HttpClient.DeserializeObject<PUSIPayRetData>(ret);
                    string rspCode = ret1.rspCode.Trim();
                    string rspMsg = ret1.rspMsg.Trim();

                    // Only "00" counts as success. The full converted reply goes to the caller, so
                    // that it can pick out the fields it needs.
                    if (rspCode == "00")
                    {
                        callBackAction.Invoke(1, ret);
                        return;
                    }
                    else
                    {
                        //异常查询
                        try
                        {
                            // The follow-up request sets only pstransid "72". It carries no
                            // reference to the refund just attempted, so the native side decides
                            // which transaction it reports on.
                            PUSIPayPosData mPUSIPayPosData1 = new PUSIPayPosData();
                            mPUSIPayPosData1.pstransid = "72";

                            string datastr1 = HttpClient.SerializeObject_new(mPUSIPayPosData1);
                            GLog.WriteLog("退款异常查询传入数据:\n" + datastr1);
                            StringBuilder str_input1 = new StringBuilder();
                            str_input1.Append(datastr1);

                            // The same output builder is passed again, so the reply is read from
                            // the buffer the first call used.
                            PosTransCmd(str_input1, str_output);
                            ret = str_output.ToString();

                        }
                        catch (Exception ex)
                        {
                            callBackAction.Invoke(2, "退款失败！" + ex.Message);
                            GLog.WriteLog("执行[PayOperation.PUSIPay]异常查询时出错," + ex.Message);
                            return;
                        }
                        GLog.WriteLog("退款异常查询返回" + ret);
                        if (ret.Trim().Length < 1)
                        {
                            callBackAction.Invoke(2, "付款失败！返回的数据为空");
                            return;
                        }

                        // The follow-up reply goes through the same conversion and deserialization
                        // as the first one, and again only "00" counts as success.
                        ret = HttpClient.Unicode2String(ret);

                        GLog.WriteLog("退款异常查询返回转换" + ret);
                        PUSIPayRetData ret2 = HttpClient.DeserializeObject<PUSIPayRetData>(ret);
                        rspCode = ret2.rspCode.Trim();
                        rspMsg = ret2.rspMsg.Trim();
                        if (rspCode == "00")
                        {
                            callBackAction.Invoke(1, ret);
                        }
                        else
                        {
                            // The code and message are joined with no separator. For example, code
                            // "05" and message "X" give "...05X".
                            callBackAction.Invoke(2, "退款异常！错误信息：" + rspCode + rspMsg);
                        }
                    }
                }
                catch (Exception e)
                {
                    // This catch covers everything outside the inner try blocks, such as a bad
                    // memo, a serializer error, or a reply without rspCode.
                    callBackAction.Invoke(2, "退款失败！" + e.Message);
                    GLog.WriteLog("执行[PayOperation.PUSIPay]时出错," + e.Message);
                    return;
                }
            };
            // BeginInvoke returns at once and EndInvoke is never called. The method therefore
            // depends on the try/catch inside the task to turn every exception into a callback.
            task.BeginInvoke("", null, null);
        }
        #endregion
        /// <summary>
        /// Sends a scan payment for input.Amount, using payCode as the payment account argument, to
        /// the native function imported above. It reports code 1 with a fixed message when the
        /// first '|' field of the reply is "00", and code 2 otherwise.
        /// </summary>
        public static void MIS256PAY(string payCode, BankParm input, Act callBackAction)
        {
            // Thrown to the caller directly. Every later error is reported through callBackAction
            // on the background thread.
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");
            Action<string> task = (str) =>
            {
                try
                {
                    GLog.WriteLog("开始组装支付接口数据！");

                    string datastr1 = "";
                    // This buffer is replaced by a new builder that holds the native reply, so its
                    // contents never reach the native side.
                    string ret = Util.Space(1024);
                    StringBuilder str_output = new StringBuilder();
                    str_output.Append(ret);
                    //应用名消费，免密password支付，填写password即可，扫码支付填写“扫一扫”
                    string sappname = "POS 通";
                    //交易类型：消费 填D，打印最期交易填P，只允许消费交易
                    string stransid = "扫一扫";
                    //交易金额（单位分，如付2.00填200）
                    string samt = Convert.ToInt32(input.Amount * 100).ToString();
                    //支付账号信息（0001000001支付宝,用户扫支付码，商家扫用户支付码0008000002微信）
                    string sorgtraceno = payCode;
                    //支付方式（delay正扫支付consum反扫支付manual手输支付）
                    string sdt = "manual";
                    //允许为空
                    string srefno = "";
                    //交易单号
                    string merorderno = "M" + System.DateTime.Now.ToString("yyyyMMddHHmmssffff");
                    // This joined string is only written to the log. The native function receives
                    // each value as a separate argument.
                    datastr1 = sappname + "|" + stransid + "|" + samt + "|" + sorgtraceno + "|" + sdt + "|" + srefno + "|" + merorderno;

                    GLog.WriteLog("支付接口传入数据：" + datastr1);
                    try
                    {
                        // Each value gets its own StringBuilder to match the import signature. An
                        // empty builder is passed for srefno, which the import comments allow.
                        StringBuilder sstr1 = new StringBuilder();
                        sstr1.Append(sappname);
                        StringBuilder sstr2 = new StringBuilder();
                        sstr2.Append(stransid);
                        StringBuilder sstr3 = new StringBuilder();
                        sstr3.Append(samt);
                        StringBuilder sstr4 = new StringBuilder();
                        sstr4.Append(sorgtraceno);
                        StringBuilder sstr5 = new StringBuilder();
                        sstr5.Append(sdt);
                        StringBuilder sstr6 = new StringBuilder();
                        sstr6.Append(srefno);
                        StringBuilder sstr7 = new StringBuilder();
                        sstr7.Append(merorderno);
                        // The reply is the string returned by the native function, and it
                        // replaces the preallocated buffer.
                        str_output = new StringBuilder(Marshal.PtrToStringAnsi(MyMisPos(sstr1, sstr2, sstr3, sstr4, sstr5, sstr6, sstr7)) ?? string.Empty);
                        ret = str_output.ToString();

                    }
                    catch (Exception ex)
                    {
                        callBackAction.Invoke(2, "付款失败！" + ex.Message);
                        GLog.WriteLog("执行[PayOperation.MIS256PAY]时出错," + ex.Message);
                        return;
                    }
                    GLog.WriteLog("支付接口返回结果" + ret);
                    // A null return pointer becomes an empty string through the ?? above and is
                    // reported here as a zero-length reply.
                    if (ret.Length < 1)
                    {
                        callBackAction.Invoke(2, "支付异常！返回的长度为0");
                        return;
                    }
                    // Encoding the text to GB2312 bytes and decoding them again returns the same
                    // text for characters GB2312 can represent. Any other character comes back as
                    // the encoding's replacement character.
                    System.Text.Encoding gb = System.Text.Encoding.GetEncoding("GB2312");
                    byte[] bytes = gb.GetBytes(ret);
                    var result = gb.GetString(bytes, 0, bytes.Length);
                    GLog.WriteLog("出参GB2312：" + result.ToString());


                    // The reply needs at least one '|'. Without one, results[1] throws, and the
                    // outer catch reports a code-2 failure.
                    string[] results = result.Split('|');
                    string main = results[0];
                    string _paydesc = results[1];

                    // Only a first field of exactly "00" counts as success, and the success
                    // message does not include the reply details.
                    if (main == "00")
                    {
                        callBackAction.Invoke(1, "付款成功！");
                    }
                    else
                    {
                        // The error text is the first field followed directly by the second, with
                        // no separator.
                        callBackAction.Invoke(2, "支付异常！错误信息：" + main + _paydesc);
                    }


                    return;
                }
                catch (Exception e)
                {
                    // Covers failures outside the native call, such as an encoding lookup error or
                    // a reply with too few fields.
                    callBackAction.Invoke(2, "付款失败！" + e.Message);
                    GLog.WriteLog("执行[PayOperation.MIS256PAY]时出错," + e.Message);
                    return;
                }
            };
            task.BeginInvoke("", null, null);
        }


        #region 四川银行扬州扫码支付接口
        /*
         * 消费扫一扫
         */
        public static void Consumption(ACPParam para, Act callBackAction)
        {
            // Consumption sends one payment request and then polls its state. The callback
            // receives interim code-0 messages, a final code 1 with "orderId/txnTime", or a final
            // code 2. A matching exception hands the work to Consumptionquery instead.
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");

            // Runs on a thread-pool thread, so every callback, including the many interim ones,
            // arrives off the caller's thread.
            Action<string> task = (str) =>
            {
                try
                {
                    Dictionary<string, string> service = new Dictionary<string, string>();//请求数据
                    Dictionary<string, string> TRE = new Dictionary<string, string>();//交易轮询请求数据
                    string clientId = "";
                    string secret = "";
                    string url = "";
                    string errstr = "";
                    string mchtNo = "";
                    string mchtTermId = "";
                    string validTime = "";
                    string OrderTitle = "";
                    // All settings come from the [info] section of the file in the application
                    // folder. A missing file stops the flow with code 2 before any request.
                    // Missing keys fall back to the defaults given here, and payurl, clientId,
                    // secret and mchtNo fall back to empty strings.
                    if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                    {
                        url = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos.ini");
                        clientId = BankIniFileHelper.GetLocalSysParam("info", "clientId", "", Application.StartupPath + "\\bankinfos.ini");
                        secret = BankIniFileHelper.GetLocalSysParam("info", "secret", "", Application.StartupPath + "\\bankinfos.ini");
                        mchtNo = BankIniFileHelper.GetLocalSysParam("info", "mchtNo", "", Application.StartupPath + "\\bankinfos.ini");
                        mchtTermId = BankIniFileHelper.GetLocalSysParam("info", "mchtTermId", "11111111", Application.StartupPath + "\\bankinfos.ini");
                        validTime = BankIniFileHelper.GetLocalSysParam("info", "validTime", "300", Application.StartupPath + "\\bankinfos.ini");
                        OrderTitle = BankIniFileHelper.GetLocalSysParam("info", "OrderTitle", "示例订单", Application.StartupPath + "\\bankinfos.ini");
                    }
                    else
                    {
                        // On this path the failure is reported through the callback.
                        errstr = "无接口配置文件bankinfos.ini!";
                        callBackAction.Invoke(2, errstr);
                        return;
                    }

                    // These two values identify the order for the whole flow. Every state query
                    // sends them as origReqSsn and origReqTime, and the success message returns
                    // them joined by '/'.
                    string reqSsn = para.orderId;
                    string reqTime = para.txnTime;

                    #region 请求数据
                    ///请求数据
                    service["service"] = "ebapOrdPay0007";
                    service["clientId"] = clientId;
                    service["secret"] = secret;
                    service["signAlgorithm"] = "SHA256WithRSA";
                    service["reqSsn"] = reqSsn;
                    service["reqTime"] = reqTime;
                    service["mchtNo"] = mchtNo;
                    service["token"] = para.qrcode;
                    service["mchtTermId"] = mchtTermId;
                    service["validTime"] = validTime;
                    // The amount is sent as a decimal string with two places. For example, 12.5
                    // becomes "12.50".
                    service["orderAmt"] = (para.txnAmt).ToString("0.00");
                    service["orderDesc"] = OrderTitle;
                    #endregion

                    GLog.WriteLog("开始交易：");


                    // Sign is called once every field is set and before Post, and it receives the
                    // same dictionary that is then posted.
                    AcpService.Sign(service, Encoding.UTF8);

                    #region 消费上送服务端
                    ///消费数据上送
                    string stringResult = AcpService.Post(service, service, url + "/oper?", Encoding.UTF8, 10);

                    // The outer envelope is checked first. Only "0000000000" there leads to
                    // decoding the base64 payload; any other code ends the flow with the
                    // envelope's respMsg.
                    RETResult1 jsonbody = HttpClient.DeserializeObject<RETResult1>(stringResult.ToString());
                    #endregion
                    if (jsonbody.respCode == "0000000000")
                    {

                        #region base64解码
                        stringResult = SDKUtil.DecodeBase64(jsonbody.encryptData);
                        GLog.WriteLog("base64解码" + stringResult);
                        payloadinfo1 paystruct = HttpClient.DeserializeObject<payloadinfo1>(stringResult);
                        #endregion
                        // Polling starts when the inner code is "0000000000" or starts with "EBAP"
                        // and has one of the listed four-character values at index 6. For example,
                        // a code with "0010" at index 6 to 9 is treated as still pending, not as a
                        // failure.
                        if (paystruct.respCode == "0000000000" || paystruct.respCode.Substring(0, 4) == "EBAP" && (paystruct.respCode.Substring(6, 4) == "0002" || paystruct.respCode.Substring(6, 4) == "0010" || paystruct.respCode.Substring(6, 4) == "0011" || paystruct.respCode.Substring(6, 4) == "0012" || paystruct.respCode.Substring(6, 4) == "0020" || paystruct.respCode.Substring(6, 4) == "0021" || paystruct.respCode.Substring(6, 4) == "0022" || paystruct.respCode.Substring(6, 4) == "0045"))
                        {
                            #region 交易循环体
                            // Counts query rounds for the log only. The loop itself is bounded
                            // only by the final states and the cancel flag.
                            long circlecount = 1;
                            do
                            {
                                // The first query is sent straight after the pay request, and each
                                // later one waits 3000 ms first.
                                if (circlecount != 1)
                                {
                                    System.Threading.Thread.Sleep(3000);
                                }
                                // An interim code-0 message is sent at the start of every round,
                                // before the query, so the UI sees activity even if the query then
                                // fails.
                                callBackAction.Invoke(0, "发起交易状态查询");
                                GLog.WriteLog("第" + circlecount.ToString() + "次轮询请求数据：");
                                circlecount = circlecount + 1;

                                #region 交易状态查询接口
                                /// 交易状态查询接口
                                TRE = new Dictionary<string, string>();

                                // A new request serial is built for every query from mchtNo, "QR"
                                // and a 15-digit timestamp down to milliseconds. The 3-second
                                // sleep keeps the timestamps of later rounds apart.
                                string reqTime1 = System.DateTime.Now.ToString("yyMMddHHmmssfff");
                                string reqTime2 = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                                string mchtSsn = mchtNo + "QR" + reqTime1;

                                //公共参数
                                TRE["service"] = "ebapOrdQry0005";
                                TRE["clientId"] = clientId;
                                TRE["secret"] = secret;
                                TRE["signAlgorithm"] = "SHA256WithRSA";
                                TRE["reqSsn"] = mchtSsn;
                                TRE["reqTime"] = reqTime2;
                                TRE["mchtNo"] = mchtNo;
                                //业务参数
                                TRE["origReqSsn"] = reqSsn;
                                TRE["origReqTime"] = reqTime;
                                AcpService.Sign(TRE, Encoding.UTF8);

                                // Each query is signed and posted to the /info endpoint,
                                // separately from the /oper endpoint used for payment.
                                stringResult = AcpService.Post(TRE, TRE, url + "/info?", Encoding.UTF8, 20);

                                jsonbody = HttpClient.DeserializeObject<RETResult1>(stringResult.ToString());

                                #endregion

                                // An envelope failure on any query ends the whole flow with code
                                // 2, even if earlier rounds reported the order as pending.
                                if (jsonbody.respCode == "0000000000")
                                {
                                    #region base64解码
                                    /// 交易状态查询应答码判断
                                    stringResult = SDKUtil.DecodeBase64(jsonbody.encryptData);
                                    GLog.WriteLog("base64解码" + stringResult);
                                    querypayloadinfo1 paystruct1 = HttpClient.DeserializeObject<querypayloadinfo1>(stringResult);
                                    #endregion

                                    if (paystruct1.respCode == "0000000000")
                                    {
                                        // Only state "00" is success, and it returns the original
                                        // serial and time, not the query's own serial.
                                        if (paystruct1.orderState == "00")
                                        {
                                            callBackAction.Invoke(1, reqSsn + "/" + reqTime);
                                            return;
                                        }
                                        else if (paystruct1.orderState == "10")
                                        {
                                            // States 10 to 13 report code 0 and fall through to
                                            // the next round. This includes state 13, so a timeout
                                            // state does not end polling.
                                            callBackAction.Invoke(0, "订单已受理,查询结果...");
                                        }
                                        else if (paystruct1.orderState == "11")
                                        {
                                            callBackAction.Invoke(0, "订单处理中,查询结果...");
                                        }
                                        else if (paystruct1.orderState == "12")
                                        {
                                            callBackAction.Invoke(0, "用户输密中,查询结果...");
                                        }
                                        else if (paystruct1.orderState == "13")
                                        {
                                            callBackAction.Invoke(0, "订单处理超时,查询结果...");
                                        }
                                        else if (paystruct1.orderState == "01")
                                        {
                                            // States 01, 02, 03 and 09 are final and end the flow
                                            // with code 2.
                                            callBackAction.Invoke(2, "已撤销");
                                            return;
                                        }
                                        else if (paystruct1.orderState == "02")
                                        {
                                            callBackAction.Invoke(2, "已发生退款");
                                            return;
                                        }
                                        else if (paystruct1.orderState == "03")
                                        {
                                            callBackAction.Invoke(2, "订单已关闭");
                                            return;
                                        }
                                        else if (paystruct1.orderState == "09")
                                        {
                                            callBackAction.Invoke(2, "订单失败");
                                            return;
                                        }
                                        else
                                        {
                                            // Any state not listed above is treated as final and
                                            // reported with the payload's respMsg.
                                            callBackAction.Invoke(2, paystruct1.respMsg);
                                            return;
                                        }
                                    }
                                    else if (paystruct1.respCode.Substring(0, 4) == "EBAP")
                                    {
                                        // This is the same pending list used for the first pay
                                        // reply. A matching code keeps polling with code 0, and
                                        // any other EBAP code ends the flow.
                                        if (paystruct1.respCode.Substring(6, 4) == "0002" || paystruct1.respCode.Substring(6, 4) == "0010" || paystruct1.respCode.Substring(6, 4) == "0011" || paystruct1.respCode.Substring(6, 4) == "0012" || paystruct1.respCode.Substring(6, 4) == "0020" || paystruct1.respCode.Substring(6, 4) == "0021" || paystruct1.respCode.Substring(6, 4) == "0022" || paystruct1.respCode.Substring(6, 4) == "0045")
                                        {
                                            callBackAction.Invoke(0, paystruct1.respMsg);
                                        }
                                        else
                                        {
                                            callBackAction.Invoke(2, paystruct1.respMsg);
                                            return;
                                        }
                                    }
                                    else if (paystruct1.respCode.Substring(0, 4) == "OPEN")
                                    {
                                        // Codes starting with "OPEN" use their own pending list at
                                        // index 6 to 9, and any other OPEN code ends the flow.
                                        if (paystruct1.respCode.Substring(6, 4) == "0013" || paystruct1.respCode.Substring(6, 4) == "0014" || paystruct1.respCode.Substring(6, 4) == "0015" || paystruct1.respCode.Substring(6, 4) == "0016" || paystruct1.respCode.Substring(6, 4) == "0017" || paystruct1.respCode.Substring(6, 4) == "0018")
                                        {
                                            callBackAction.Invoke(0, paystruct1.respMsg);
                                        }
                                        else
                                        {
                                            callBackAction.Invoke(2, paystruct1.respMsg);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // An inner code that is neither success nor one of the two
                                        // prefixes always ends the flow.
                                        callBackAction.Invoke(2, paystruct1.respMsg);
                                        return;
                                    }
                                }
                                else
                                {
                                    callBackAction.Invoke(2, jsonbody.respMsg);
                                    return;
                                }
                            } while (!Config.IsCancelPay);
                            #endregion

                            GLog.WriteLog("操作员关闭了查询界面,请让用户取消付款");
                            // Cancel is reported as code 2. The order may still complete on the
                            // server side, so the message asks the operator to have the user
                            // cancel.
                            callBackAction.Invoke(2, "操作员关闭了查询界面,请让用户取消付款");
                            return;
                        }
                        else
                        {
                            // An inner code outside the accepted list ends the flow without any
                            // state query.
                            callBackAction.Invoke(2, paystruct.respMsg);
                        }
                    }
                    else
                    {
                        callBackAction.Invoke(2, jsonbody.respMsg);
                    }

                }
                catch (Exception e)
                {
                    GLog.WriteLog("消费交易失败：" + e.Message);
                    // Only exceptions whose message matches HttpClient.ContainsSpecMsg switch to
                    // polling. This applies to a failure in the pay request and to a failure in
                    // any query round. All other exceptions end with code 2.
                    if (HttpClient.ContainsSpecMsg(e.Message))
                    {
                        GLog.WriteLog("执行[FrmWaitFlb286.Pay]时出错!" + e.Message + "转入异常查询！");
                        System.Threading.Thread.Sleep(2000);
                        // Consumptionquery starts its own background task and returns. This task
                        // then ends, and Consumptionquery takes over the callback for the same
                        // order.
                        Consumptionquery(para, callBackAction);
                    }
                    else
                    {
                        callBackAction.Invoke(2, "付款失败！" + e.Message);
                        GLog.WriteLog("执行[FrmWaitFlb286.Pay]时出错" + e.Message);
                    }
                }
            };
            task.BeginInvoke("", null, null);
        }

        /*
        * 消费异常查询
        */

        public static void Consumptionquery(ACPParam para, Act callBackAction)
        {
            // Consumptionquery polls the state of the order given by para.orderId and para.txnTime
            // without sending a new payment. Its callback protocol and final states match the loop
            // in Consumption.
            if (callBackAction == null)
                throw new ArgumentNullException("callBackAction");
            // Runs on a thread-pool thread, like the other flows, so callbacks arrive off the
            // caller's thread.
            Action<string> task = (str) =>
            {
                try
                {
                    Dictionary<string, string> TRE = new Dictionary<string, string>();//交易轮询请求数据

                    string url = "";
                    string errstr = "";
                    string clientId = "";
                    string secret = "";
                    string mchtNo = "";
                    string mchtTermId = "";
                    string validTime = "";
                    string OrderTitle = "";
                    // The same file and keys as in Consumption are read. A missing file ends the
                    // query flow with code 2 before any request is sent.
                    if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                    {
                        url = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", Application.StartupPath + "\\bankinfos.ini");
                        clientId = BankIniFileHelper.GetLocalSysParam("info", "clientId", "", Application.StartupPath + "\\bankinfos.ini");
                        secret = BankIniFileHelper.GetLocalSysParam("info", "secret", "", Application.StartupPath + "\\bankinfos.ini");
                        mchtNo = BankIniFileHelper.GetLocalSysParam("info", "mchtNo", "", Application.StartupPath + "\\bankinfos.ini");
                        mchtTermId = BankIniFileHelper.GetLocalSysParam("info", "mchtTermId", "11111111", Application.StartupPath + "\\bankinfos.ini");
                        validTime = BankIniFileHelper.GetLocalSysParam("info", "validTime", "300", Application.StartupPath + "\\bankinfos.ini");
                        OrderTitle = BankIniFileHelper.GetLocalSysParam("info", "OrderTitle", "示例订单", Application.StartupPath + "\\bankinfos.ini");
                    }
                    else
                    {
                        errstr = "无接口配置文件bankinfos.ini!";
                        callBackAction.Invoke(2, errstr);
                        return;
                    }

                    string stringResult = "";

                    #region 交易循环体
                    long circlecount = 1;
                    // Unlike the do-while in Consumption, the cancel flag is checked at the top of
                    // each round. If it is already set, the method reports cancellation without
                    // sending a query.
                    while (true)
                    {
                        if (Config.IsCancelPay)
                        {
                            GLog.WriteLog("操作员关闭了查询界面,请让用户取消付款");
                            callBackAction.Invoke(2, "操作员关闭了查询界面,请让用户取消付款");
                            return;
                        }
                        // The first round queries at once, and later rounds wait 3000 ms, as in
                        // Consumption.
                        if (circlecount != 1)
                        {
                            System.Threading.Thread.Sleep(3000);
                        }
                        callBackAction.Invoke(0, "发起交易状态查询");
                        GLog.WriteLog("第" + circlecount.ToString() + "次轮询请求数据(异常)：");
                        circlecount = circlecount + 1;

                        #region 交易状态查询接口
                        /// 交易状态查询接口
                        TRE = new Dictionary<string, string>();

                        // Each round gets a fresh query serial of mchtNo, "QR" and a 15-digit
                        // millisecond timestamp, built the same way as in Consumption.
                        string reqTime1 = System.DateTime.Now.ToString("yyMMddHHmmssfff");
                        string reqTime2 = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                        string mchtSsn = mchtNo + "QR" + reqTime1;

                        //公共参数
                        TRE["service"] = "ebapOrdQry0005";
                        TRE["clientId"] = clientId;
                        TRE["secret"] = secret;
                        TRE["signAlgorithm"] = "SHA256WithRSA";
                        TRE["reqSsn"] = mchtSsn;
                        TRE["reqTime"] = reqTime2;
                        TRE["mchtNo"] = mchtNo;
                        //业务参数
                        TRE["origReqSsn"] = para.orderId;
                        TRE["origReqTime"] = para.txnTime;
                        AcpService.Sign(TRE, Encoding.UTF8);

                        stringResult = AcpService.Post(TRE, TRE, url + "/info?", Encoding.UTF8, 20);

                        RETResult1 jsonbody1 = HttpClient.DeserializeObject<RETResult1>(stringResult.ToString());

                        #endregion

                        // An envelope failure ends the query flow with code 2 and the envelope's
                        // respMsg.
                        if (jsonbody1.respCode == "0000000000")
                        {
                            #region base64解码
                            /// 交易状态查询应答码判断
                            stringResult = SDKUtil.DecodeBase64(jsonbody1.encryptData);
                            GLog.WriteLog("base64解码" + stringResult);
                            querypayloadinfo1 paystruct1 = HttpClient.DeserializeObject<querypayloadinfo1>(stringResult);

                            #endregion
                            if (paystruct1.respCode == "0000000000")
                            {
                                if (paystruct1.orderState == "00")
                                {
                                    // The success message has the same "orderId/txnTime" form as
                                    // in Consumption, so a caller can handle both flows alike.
                                    callBackAction.Invoke(1, para.orderId + "/" + para.txnTime);
                                    return;
                                }
                                else if (paystruct1.orderState == "10")
                                {
                                    // States 10 to 13 keep polling with interim code-0 messages.
                                    callBackAction.Invoke(0, "订单已受理,查询结果...");
                                }
                                else if (paystruct1.orderState == "11")
                                {
                                    callBackAction.Invoke(0, "订单处理中,查询结果...");
                                }
                                else if (paystruct1.orderState == "12")
                                {
                                    callBackAction.Invoke(0, "用户输密中,查询结果...");
                                }
                                else if (paystruct1.orderState == "13")
                                {
                                    callBackAction.Invoke(0, "订单处理超时,查询结果...");
                                }
                                else if (paystruct1.orderState == "01")
                                {
                                    // States 01, 02, 03 and 09, and any unknown state, end the
                                    // flow with code 2.
                                    callBackAction.Invoke(2, "已撤销");
                                    return;
                                }
                                else if (paystruct1.orderState == "02")
                                {
                                    callBackAction.Invoke(2, "已发生退款");
                                    return;
                                }
                                else if (paystruct1.orderState == "03")
                                {
                                    callBackAction.Invoke(2, "订单已关闭");
                                    return;
                                }
                                else if (paystruct1.orderState == "09")
                                {
                                    callBackAction.Invoke(2, "订单失败");
                                    return;
                                }
                                else
                                {
                                    callBackAction.Invoke(2, paystruct1.respMsg);
                                    return;
                                }
                            }
                            else if (paystruct1.respCode.Substring(0, 4) == "EBAP")
                            {
                                // This uses the same EBAP pending list as Consumption. Matching
                                // codes keep polling and others end the flow.
                                if (paystruct1.respCode.Substring(6, 4) == "0002" || paystruct1.respCode.Substring(6, 4) == "0010" || paystruct1.respCode.Substring(6, 4) == "0011" || paystruct1.respCode.Substring(6, 4) == "0012" || paystruct1.respCode.Substring(6, 4) == "0020" || paystruct1.respCode.Substring(6, 4) == "0021" || paystruct1.respCode.Substring(6, 4) == "0022" || paystruct1.respCode.Substring(6, 4) == "0045")
                                {
                                    callBackAction.Invoke(0, paystruct1.respMsg);
                                }
                                else
                                {
                                    callBackAction.Invoke(2, paystruct1.respMsg);
                                    return;
                                }
                            }
                            else if (paystruct1.respCode.Substring(0, 4) == "OPEN")
                            {
                                // This uses the same OPEN pending list as Consumption.
                                if (paystruct1.respCode.Substring(6, 4) == "0013" || paystruct1.respCode.Substring(6, 4) == "0014" || paystruct1.respCode.Substring(6, 4) == "0015" || paystruct1.respCode.Substring(6, 4) == "0016" || paystruct1.respCode.Substring(6, 4) == "0017" || paystruct1.respCode.Substring(6, 4) == "0018")
                                {
                                    callBackAction.Invoke(0, paystruct1.respMsg);
                                }
                                else
                                {
                                    callBackAction.Invoke(2, paystruct1.respMsg);
                                    return;
                                }
                            }
                            else
                            {
                                callBackAction.Invoke(2, paystruct1.respMsg);
                                return;
                            }
                        }
                        else
                        {
                            callBackAction.Invoke(2, jsonbody1.respMsg);
                            return;
                        }
                    }

                    #endregion
                }
                catch (Exception e)
                {
                    GLog.WriteLog("消费交易失败：" + e.Message);
                    // A matching exception waits 2000 ms and starts a new Consumptionquery, whose
                    // round counter starts again at 1. Repeated matching errors keep restarting
                    // the query until a final state, another kind of error, or the cancel flag set
                    // before a round stops it.
                    if (HttpClient.ContainsSpecMsg(e.Message))
                    {
                        GLog.WriteLog("执行[FrmWaitFlb286.QPay]时出错!" + e.Message + "转入异常查询！");
                        System.Threading.Thread.Sleep(2000);
                        Consumptionquery(para, callBackAction);
                    }
                    else
                    {
                        // Any other exception ends the query flow with code 2.
                        callBackAction.Invoke(2, "付款失败！" + e.Message);
                        GLog.WriteLog("执行[FrmWaitFlb286.QPay]时出错" + e.Message);
                    }
                }
            };
            // Returns at once, and the result arrives only through callBackAction.
            task.BeginInvoke("", null, null);
        }


        #endregion







    }
}
