using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Each CallMeth call reconfigures the port and builds its own request struct, so no request
    /// state is kept on the instance between calls; the constructor only sets the inherited
    /// BankCode and BankName.
    /// </summary>
    public class Bank355 : BankBase
    {
        /// <summary>
        /// Takes the port number, baud rate and timeout read by InitUnionPayByPort; its int result
        /// is only written to the log.
        /// </summary>
        [DllImport(@"C:\gmc\PortComm.dll", EntryPoint = "SetCommParam")]
        static extern int SetCommParam(int nCommPort, int nBps, int nTimeout);

        /// <summary>
        /// Sends the request URI in psInData and fills psResult, which callers size to 1024
        /// characters and read back as the JSON reply; callers treat a negative return as a failure
        /// to reach the terminal.
        /// </summary>
        [DllImport(@"C:\gmc\PortComm.dll", EntryPoint = "POS_Trans")]
        public static extern int POS_Trans(StringBuilder psInData, int nQuertyTimes, StringBuilder psResult, StringBuilder psMsgID);


        /// <summary>
        /// kernel32 INI writer, reached only through SetLocalSysParam.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);

        /// <summary>
        /// kernel32 INI reader, reached only through GetLocalSysParam, which supplies the buffer
        /// and its size.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);

        public Bank355()
        {
            this.BankCode = "355";
            this.BankName = "新大陆MISPOS(ver:2021-03-02)";
        }

        /// <summary>
        /// Reads "port|bps|timeout" from the config file and passes the values to SetCommParam; for
        /// example "2|9600|60" gives SetCommParam(2, 9600, 60). A missing file or fewer than three
        /// fields keeps the defaults 1, 115200 and 120 and logs why. CallMeth runs this before
        /// every transaction.
        /// </summary>
        public void InitUnionPayByPort()
        {
            string com_port = "1";//(1-3)
            string bps = "115200";
            string timeout = "120";

            string confPath = @"C:\gmc\mis.txt";
            if (File.Exists(confPath))
            {
                string interFLowConfInfo = File.ReadAllText(confPath);
                string[] confParms = interFLowConfInfo.Split('|');
                // At least three fields are required, and any fields after the third are ignored.
                if (confParms.Length > 2)
                {
                    com_port = confParms[0];//(1-3)
                    bps = confParms[1];
                    timeout = confParms[2];
                }
                else
                {
                    GLog.WriteLog("初始化接口时银联配置文件参数读取异常，将采取默认参数");
                }
            }
            else
            {
                GLog.WriteLog($"初始化接口时银联配置文件不存在{confPath}");
            }

            // These defaults survive only when a field is empty, because TryParse is then skipped.
            // A non-empty field that fails to parse, such as "abc", sets the value to 0.
            // Surrounding whitespace, including a trailing line break after the timeout, still
            // parses.
            int icom_port = 1;
            int ibps = 115200;
            int itimeout = 120;
            if (!string.IsNullOrEmpty(com_port))
                int.TryParse(com_port, out icom_port);
            if (!string.IsNullOrEmpty(bps))
                int.TryParse(bps, out ibps);
            if (!string.IsNullOrEmpty(timeout))
                int.TryParse(timeout, out itimeout);

            GLog.WriteLog($"初始化接口，传递的参数为有com_port:{icom_port},nBps:{ibps},nTimeout:{itimeout}");
            int ret = SetCommParam(icom_port, ibps, itimeout);
            GLog.WriteLog($"初始化接口结束，返回状态{ret}");
        }

        /// <summary>
        /// Pay, Cancel, Return and SignIn map to C, D, R and A. PrintLast and PrintTheTrans both
        /// map to P, and Settle maps to "0". Any other type returns a message with Response left at
        /// its default. CallMeth can also turn a C into the internal M query code.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");

                case TransType.Cancel:
                    return CallMeth(input, "D");

                case TransType.Return:
                    return CallMeth(input, "R");

                case TransType.SignIn:
                    return CallMeth(input, "A");

                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");

                case TransType.Settle:
                    return CallMeth(input, "0");

                default: return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// The method first handles recovery of an abnormal order, then builds one request URI per
        /// code and sends it. On "CL" it re-queries, then maps the reply to output. Response starts
        /// at 0 and becomes 1 only on the "00" path, so every early return reports failure through
        /// MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();

            MIS_POS_STR packdata = new MIS_POS_STR();
            InitUnionPayByPort();
            string referenceno = string.Empty;//交易参考号

            output.Response = 0;

            string ls_amount = string.Empty;

            #region -----公共输入参数填充-----

            string posid = input.PosID.Trim() + Space(Math.Max(0, 8 - input.PosID.Trim().Length));
            string oper = input.OperID.Trim();

            StringBuilder ls_in_data = new StringBuilder();
            int nresult;
            // Every request is this prefix, followed by the consumeType and then a "?" query
            // string.
            const string uniform_stretegy_part = "payment://com.newland.pospp/";

            // Passed to POS_Trans as its nQuertyTimes argument; the CL follow-up query uses the
            // same value.
            int query_times = 60;

            StringBuilder ls_result = new StringBuilder(1024);
            GLog.WriteLog(string.Format("判断前的 传入参数为：{0}",JsonConvert.SerializeObject(output)));
            //异常退货交易参数构建
            string ls_outOrderNo = System.Guid.NewGuid().ToString("N");
            // A pay with PayCode "11" recovers an abnormal order instead of paying. It needs
            // today's history file and a selection from the dialog, split on '|'. Field 0 becomes
            // Memo (the original order number), field 1 must equal the amount, and field 3 becomes
            // PayCode. The code then switches to "M".
            if (input.PayCode == "11" && ls_transType == "C")
            {
                DateTime dt = DateTime.UtcNow;
                // The file name uses UTC+8 time, so a run at UTC 17:00 already uses the next day's
                // file.
                var beijing = dt.AddHours(8);
                string fileName = "UnionPayHistoryOrder_" + beijing.ToString("yyyy-MM-dd") + ".txt";
                string filePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                // The file lives under log\UnionPayHistoryOrder, next to the executing assembly.
                filePath = filePath + "\\log\\UnionPayHistoryOrder\\" + fileName;
                if (File.Exists(filePath))
                {
                    FormVerification form = new FormVerification();
                    form.ShowDialog();

                    string selectedInfo = form.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + selectedInfo);

                    if (string.IsNullOrEmpty(selectedInfo))
                    {
                        output.MessageText = "没有选择订单进行相应查询！";
                        return output;
                    }

                    string[] buddyInfo = selectedInfo.Split('|');

                    // This is a string comparison against the "F2" form, so an amount of 12.5 only
                    // matches a field written as "12.50".
                    if (input.Amount.ToString("F2") == buddyInfo[1])
                    {
                        // Switching to "M" sends the request down the queryOrder branch below. On
                        // success it is treated like a pay, and its label is re-derived from the
                        // recovered PayCode.
                        ls_transType = "M";
                        input.Memo = buddyInfo[0];
                        input.PayCode = buddyInfo[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        output.MessageText = "金额不一样，无需异常订单查询！";
                        return output;
                    }
                }
                else {
                    output.MessageText = "输入条码错误！";
                    return output;
                }

            }
            
            #endregion

            
            {
                // Each branch builds the request URI and sets output.TransType, and the
                // void/refund branch may change it again depending on the original transaction.
                switch (ls_transType)
                {
                    case "C":
                        output.TransType = TransType.Pay;
                        // The amount is converted to cents and padded to 12 digits, so 12.34
                        // becomes "000000001234". The later ToInt64 drops the zeros, so the URI
                        // carries amount=1234. Amounts above int.MaxValue cents throw before the
                        // try block.
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                       // An empty PayCode means no code was scanned, so the operator picks a
                       // channel in a dialog. Its label is kept in referenceno, which later heads
                       // the Memo.
                       if (string.IsNullOrEmpty(input.PayCode))
                        {//需要选择支付渠道
                            dotNetPOS.FrmBankchoose355 bank355choose = new dotNetPOS.FrmBankchoose355();
                            bank355choose.ShowDialog();
                            string bankNo = bank355choose.bankNo;
                            // Cancelling the dialog shows a message box and returns with
                            // MessageText empty and Response 0.
                            if (string.IsNullOrEmpty(bankNo))
                            {
                                System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                                return output;
                            }
                            else
                            {//银联渠道
                                referenceno = bankNo;
                                // Only the two listed labels get their own channel; any other
                                // label falls through to "wxface".
                                if (referenceno == "银联刷卡")
                                    packdata.channelId = "acquire";
                                else if (referenceno == "银联人脸")
                                    packdata.channelId = "uface";
                                else
                                    packdata.channelId = "wxface";                         
                            }
                        }
                        else {
                            // A scanned code must be longer than 12 characters as entered and
                            // shorter than 25 once trimmed; an 18-digit code passes, while a
                            // 12-digit one is rejected.
                            if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                            {
                                output.MessageText = "请扫码交易!";
                                return output;
                            }
                            else
                            {                              
                                // The label returned by Util.confirmPayType is kept in
                                // referenceno, and an empty label rejects the code.
                                referenceno = Util.confirmPayType(input.PayCode);
                                if (string.IsNullOrEmpty(referenceno) || referenceno == "")
                                {
                                    output.MessageText = "只支持微信支付宝银联二维码！";
                                    return output;
                                }
                                else
                                {
                                    packdata.channelId = "scan";
                                    packdata.payCode = input.PayCode;
                                }
                            }
                        }
                        // An example result is
                        // "...payment?channelId=scan&operatorNo=01&amount=1234&outOrderNo=<guid>&payCode=<code>".
                        // payCode is appended only on the scan path, because the struct is new for
                        // each call and its strings start as null.
                        packdata.consumeType = "payment";
                        packdata.operatorNo = oper;
                        packdata.amount = Convert.ToInt64(ls_amount);
                        packdata.outOrderNo = ls_outOrderNo;
                        ls_in_data.Append(uniform_stretegy_part);
                        ls_in_data.Append(packdata.consumeType);
                        ls_in_data.Append($"?channelId={packdata.channelId}");
                        ls_in_data.Append($"&operatorNo={packdata.operatorNo}");
                        ls_in_data.Append($"&amount={packdata.amount}");
                        ls_in_data.Append($"&outOrderNo={packdata.outOrderNo}");
                        if (packdata.payCode != null)
                            ls_in_data.Append($"&payCode={packdata.payCode}");

                        break;
                    case "D":
                    case "R":
                        // Both void and refund read the Memo written by an earlier successful pay,
                        // split on '/'. The parts are: 0 the channel label, 1 the reference
                        // number, 2 the voucher number, 3 the amount and 4 the time. A Memo with
                        // fewer than five parts, or a time not in yyyyMMddHHmmss form, throws
                        // outside any try block.
                        output.TransType = TransType.Cancel;
                        DateTime now = System.DateTime.Now.Date;
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        string[] inputvoucher = input.Memo.Split('/');
                        string bankcardType = inputvoucher[3].ToString();
                        referenceno = inputvoucher[0].ToString();
                        packdata.oriTransTime = inputvoucher[4].ToString();//原交易时间
                        DateTime refTime = DateTime.ParseExact(packdata.oriTransTime, "yyyyMMddHHmmss",
                          System.Globalization.CultureInfo.CurrentCulture);
                        // Days is counted from the original's calendar date to today's midnight.
                        // For example, an original at 20:00 yesterday gives 1 day, and 10:00
                        // today gives 0. Any value of 0 is voided and all others are
                        // refunded.
                        int dateCount = (now - refTime.Date).Days;

                        // Card-swipe originals must be reversed for their full amount. A same-day
                        // original is voided by voucher number, and an older one is refunded by
                        // reference number and original time. So a Cancel request can become a
                        // Return, and a Return request made on the same day is sent as a void.
                        if (referenceno == "银联刷卡")
                        {
                            // Part 3 of the Memo is the original amount. The decimal comparison
                            // ignores trailing zeros, so "100.00" equals 100, and the parse
                            // follows the current culture.
                            if (input.Amount == Convert.ToDecimal(bankcardType))
                            {
                                if ((0 <= dateCount && dateCount < 1))
                                {
                                    output.TransType = TransType.Cancel;
                                    packdata.consumeType = "paymentVoid";
                                    packdata.operatorNo = oper.Trim();
                                    packdata.outOrderNo = ls_outOrderNo;
                                    packdata.oriVoucherNo = inputvoucher[2].ToString().Trim();
                                    ls_in_data.Append(uniform_stretegy_part);
                                    ls_in_data.Append(packdata.consumeType);
                                    ls_in_data.Append("?operatorNo=" + packdata.operatorNo);
                                    ls_in_data.Append("&outOrderNo=" + packdata.outOrderNo);
                                    ls_in_data.Append("&oriVoucherNo=" + packdata.oriVoucherNo);
                                }
                                else
                                {
                                    output.TransType = TransType.Return;
                                    packdata.consumeType = "refund";
                                    packdata.channelId = "acquire";
                                    packdata.outOrderNo = ls_outOrderNo;
                                    packdata.amount = Convert.ToInt64(ls_amount);
                                    packdata.oriReferenceNo = inputvoucher[1].ToString().Trim();
                                    ls_in_data.Append(uniform_stretegy_part);
                                    ls_in_data.Append(packdata.consumeType);
                                    ls_in_data.Append("?channelId=" + packdata.channelId);
                                    ls_in_data.Append("&outOrderNo=" + packdata.outOrderNo);
                                    ls_in_data.Append($"&amount={packdata.amount}");
                                    ls_in_data.Append("&oriReferenceNo=" + packdata.oriReferenceNo);
                                    ls_in_data.Append("&oriTransTime=" + packdata.oriTransTime);
                                }
                            }
                            else
                            {
                                output.MessageText = "银联刷卡只支持整单退款!";
                                return output;
                            }
                        }
                        else
                        {
                            // Non-card channels are always refunded, whatever the date. A label
                            // not listed here leaves channelId null, so the URI carries
                            // "channelId=" with no value.
                            output.TransType = TransType.Return;
                            packdata.consumeType = "refund";
                            if (referenceno == "支付宝")
                                packdata.channelId = "alipay";
                            else if (referenceno == "微信")
                                packdata.channelId = "wxpay";
                            else if (referenceno == "银联码")
                                packdata.channelId = "unionscan";
                            else if (referenceno == "银联人脸")
                                packdata.channelId = "uface";
                            else if (referenceno == "微信人脸")
                                packdata.channelId = "wxface";
                            packdata.outOrderNo = ls_outOrderNo;
                            packdata.amount = Convert.ToInt64(ls_amount);
                            packdata.oriReferenceNo = inputvoucher[1].ToString().Trim();
                            ls_in_data.Append(uniform_stretegy_part);
                            ls_in_data.Append(packdata.consumeType);
                            ls_in_data.Append("?channelId=" + packdata.channelId);
                            ls_in_data.Append("&outOrderNo=" + packdata.outOrderNo);
                            ls_in_data.Append($"&amount={packdata.amount}");
                            ls_in_data.Append("&oriReferenceNo=" + packdata.oriReferenceNo);
                            ls_in_data.Append("&oriTransTime=" + packdata.oriTransTime);                       
                        }
                        break;
                    // Settlement needs only the channel, so no amount or order number is sent.
                    case "0":
                        {
                            output.TransType = TransType.Settle;
                            packdata.consumeType = "settle";
                            packdata.channelId = "acquire";
                            ls_in_data.Append(uniform_stretegy_part);
                            ls_in_data.Append(packdata.consumeType);
                            ls_in_data.Append("?channelId=" + packdata.channelId);
                            break;
                        }

                    // Reprint identifies the original by the caller's ReferenceNo, which is sent
                    // as the original merchant order number.
                    case "P":
                        {
                            output.TransType = TransType.PrintLast;
                            packdata.consumeType = "reprint";
                            packdata.oriOutOrderNo = input.ReferenceNo.Trim();
                            ls_in_data.Append(uniform_stretegy_part);
                            ls_in_data.Append(packdata.consumeType);
                            ls_in_data.Append("?oriOutOrderNo=" + packdata.oriOutOrderNo);
                            break;
                        }
                    // Reached only from the recovery path above, where Memo holds the original
                    // order number picked in the dialog.
                    case "M":
                        {//异常交易查询
                            output.TransType = TransType.Pay;
                            packdata.consumeType = "queryOrder";
                            ls_in_data.Append(uniform_stretegy_part);
                            ls_in_data.Append(packdata.consumeType);
                            ls_in_data.Append("?oriOutOrderNo=" + input.Memo);//此处传递原交易商户订单号
                            break;
                        }

                    // Sign-in sends the trimmed operator number on the "acquire" channel.
                    case "A":
                        output.TransType = TransType.SignIn;
                        packdata.consumeType = "login";
                        packdata.operatorNo = oper.Trim();
                        packdata.channelId = "acquire";
                        ls_in_data.Append(uniform_stretegy_part);
                        ls_in_data.Append(packdata.consumeType);
                        ls_in_data.Append("?channelId=" + packdata.channelId);
                        ls_in_data.Append("&operatorNo=" + packdata.operatorNo);
                        break;

                    default:
                        output.MessageText = "没有此交易类型";
                        return output;
                }
                // Only the native call and its logging are guarded. An exception here returns its
                // message, and a negative status returns a retry message.
                try
                {
                    GLog.WriteLog("输入数据:" + ls_in_data.ToString());
                    if (string.IsNullOrEmpty(ls_in_data.ToString()))
                    {
                        GLog.WriteLog("银联接口请求参数为空，返回");
                        output.MessageText = "银联接口请求参数为空，返回";

                        return output;
                    }

                    StringBuilder sMsgID = new StringBuilder(64);
                    nresult = POS_Trans(ls_in_data, query_times, ls_result, sMsgID);



                    GLog.WriteLog("交易返回状态码" + nresult + ",输出数据: " + ls_result.ToString());
                    if (nresult < 0)
                    {
                        output.MessageText = "向银行发送请求异常，请重试!";
                        return output;
                    }
                }
                catch (Exception ex)
                {
                    output.Response = 0;
                    output.MessageText = "向银行发送请求异常：" + ex.Message;
                    GLog.WriteLog("向银行发送请求异常：" + ex.Message);
                    return output;
                }

                // An empty reply buffer is treated as a failed request before any parsing is
                // attempted.
                if (ls_result == null || ls_result.Length == 0)
                {
                    output.Response = 0;
                    output.MessageText = "请求异常，银行返回的参数为空";
                    GLog.WriteLog("请求异常，银行返回的参数为空");
                    return output;
                }

                // The reply is trimmed, CR/LF are replaced with spaces, and everything after the
                // last '}' is dropped, so "{...}" followed by trailing bytes parses as "{...}". A
                // reply with no '}' becomes an empty string, which JObject.Parse rejects with an
                // exception outside the try.
                string ls_jsonStr = ls_result.ToString().Trim();
                ls_jsonStr = ls_jsonStr.Replace('\r', ' ').Replace('\n', ' ');

                ls_jsonStr = ls_jsonStr.Substring(0, ls_jsonStr.LastIndexOf("}") + 1);

                GLog.WriteLog("返回的参数,处理过后:" + ls_jsonStr);

                JObject jsonMessage=JObject.Parse(ls_jsonStr);

                // Without responseCode the outcome is unknown, so the call fails without guessing.
                if (jsonMessage.Property("responseCode")==null) {
                    GLog.WriteLog("异常处理：未接受到银联返回的交易状态！");
                    output.MessageText = "异常处理：未接受到银联返回的交易状态！";
                    return output;
                }

                string respcode =jsonMessage["responseCode"].ToString().Trim();
                //判断交易状态查询后返回原先的
                if (respcode == "CL") {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
                    {
                        //异常情况查询记录操作
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, ls_outOrderNo, input.Amount.ToString("F2"));
                        StringBuilder querty_buf1 = new StringBuilder();
                        int query_times1 = 60;

                        // The follow-up query uses its own buffers, so the first reply is not
                        // mixed into it.
                        StringBuilder ls_result1 = new StringBuilder(1024);
                        packdata.consumeType = "queryOrder";
                        packdata.oriOutOrderNo = ls_transType == "M" ? input.Memo : ls_outOrderNo;
                        querty_buf1.Append(uniform_stretegy_part);
                        querty_buf1.Append(packdata.consumeType);
                        querty_buf1.Append("?oriOutOrderNo=" + packdata.oriOutOrderNo);

                        try
                        {
                            GLog.WriteLog("查询输入数据:" + querty_buf1.ToString());
                            if (string.IsNullOrEmpty(querty_buf1.ToString()))
                            {
                                GLog.WriteLog("银联接口请求参数为空，返回");
                                output.MessageText = "银联接口请求参数为空，返回";

                                return output;
                            }
                            StringBuilder sMsgID2 = new StringBuilder(64);
                            nresult = POS_Trans(querty_buf1, query_times1, ls_result1, sMsgID2);
                            GLog.WriteLog("查询交易返回状态码" + nresult + ",输出数据: " + ls_result1.ToString());
                            if (nresult < 0)
                            {
                                output.MessageText = "向银行发送请求异常，请重试!";
                                return output;
                            }
                        }
                        catch (Exception ex)
                        {
                            output.Response = 0;
                            output.MessageText = "向银行发送请求异常：" + ex.Message;
                            GLog.WriteLog("向银行发送请求异常：" + ex.Message);
                            return output;
                        }

                        if (ls_result1 == null || ls_result1.Length == 0)
                        {
                            output.Response = 0;
                            output.MessageText = "查询请求异常，银行返回的参数为空";
                            GLog.WriteLog("查询请求异常，银行返回的参数为空");
                            return output;
                        }

                        // The query reply is cleaned the same way as the first reply before it is
                        // parsed.
                        string ls_jsonStr1 = ls_result1.ToString().Trim();
                        ls_jsonStr1 = ls_jsonStr1.Replace('\r', ' ').Replace('\n', ' ');
                        ls_jsonStr1 = ls_jsonStr1.Substring(0, ls_jsonStr1.LastIndexOf("}") + 1);

                        GLog.WriteLog("查询返回的参数,处理过后:" + ls_jsonStr1);

                        jsonMessage = JObject.Parse(ls_jsonStr1);

                        if (jsonMessage.Property("responseCode") == null)
                        {
                            GLog.WriteLog("异常处理：未接受到银联返回的交易状态！");
                            output.MessageText = "异常处理：未接受到银联返回的交易状态！";
                            return output;
                        }

                        respcode = jsonMessage["responseCode"].ToString().Trim();
                    }
                }

                // Only "00" counts as success; any other code, including a "CL" that the query did
                // not resolve, takes the failure branch.
                if(respcode == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
                    {
                        string referecnceNo = "";
                        string voucherNo = "";
                        string cardNo = "";
                        string transTime = "";
                        try
                        {
                            // Pay and recovered orders read referenceNo, voucherNo and transTime,
                            // and read cardNo only for the card-swipe label. A key missing from
                            // the reply makes ToString throw a NullReferenceException, which is
                            // caught below and reported as a conversion failure.
                            if (ls_transType == "C" || ls_transType == "M")
                            {
                                // For M, the label comes from the PayCode recovered from the
                                // history entry. If that PayCode is empty, referenceno stays empty
                                // and the Memo starts with "/".
                                if (ls_transType == "M" && !string.IsNullOrEmpty(input.PayCode))
                                    referenceno = Util.confirmPayType(input.PayCode);
                                referecnceNo = jsonMessage["referenceNo"].ToString().Trim();
                                voucherNo = jsonMessage["voucherNo"].ToString().Trim();
                                transTime = jsonMessage["transTime"].ToString().Trim();
                                if (referenceno == "银联刷卡")
                                {
                                    cardNo = jsonMessage["cardNo"].ToString().Trim();
                                }
                            }
                            else if (ls_transType == "D")
                            {
                                voucherNo = jsonMessage["voucherNo"].ToString().Trim();
                                referecnceNo = jsonMessage["referenceNo"].ToString().Trim();
                            }
                            else if (ls_transType == "R")
                            {
                                referecnceNo = jsonMessage["referenceNo"].ToString().Trim();
                            }
                            // Without a card number, 20 nines are stored. A number longer than 19
                            // characters keeps its first 19, and one of exactly 19 is kept as it
                            // is.
                            if (cardNo.Length == 0)
                            {
                                cardNo = "99999999999999999999";
                            }
                            else if (cardNo.Length >= 19)
                            {
                                cardNo = cardNo.Substring(0, 19).Trim();
                            }
                        }
                        catch (Exception ex)
                        {
                            output.MessageText = "转换截取失败：" + ex.Message;
                            return output;
                        }
                        // The amount is rounded to two places so that Memo part 3 can be compared
                        // with a later refund amount.
                        string amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        // The layout label/referenceNo/voucherNo/amount/transTime is exactly what
                        // the void/refund branch splits, for example
                        // "<label>/<ref>/<voucher>/12.34/<transTime>". Voids and refunds leave
                        // transTime empty, so their Memo ends in "/".
                        string Memo = referenceno + "/" + referecnceNo + "/" + voucherNo + "/" + amt + "/" + transTime;

                        output.Response = 1;
                        output.CardNo = cardNo;
                        output.Amount = input.Amount;
                        output.ReferenceNo = referecnceNo;
                        output.PrintFile = "";
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = Memo;
                        output.MessageText = "";
                        output.OperDate = System.DateTime.Now;
                    }
                    else
                    {
                        // Sign-in, reprint and settle return success with no amount or card data,
                        // and OperDate is not set here.
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0;
                        output.ReferenceNo = "";
                        output.PrintFile = "";
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }
                   
                }
                else
                {
                    // The message joins the response code with the reply's "message" field, which
                    // is read without a presence check.
                    GLog.WriteLog("交易失败，响应码：" + respcode);
                    output.MessageText = "交易失败，响应码：" + respcode
                        + jsonMessage["message"].ToString(); ;
                }

                return output;
            }
        }

        #region 辅助方法8

        /// <summary>
		/// 追加空格
		/// </summary>
		/// <param name="count"></param>
		/// <returns></returns>
		protected string Space(int count)
        {
            // The count must not be negative, or PadLeft throws; its caller wraps the count in
            // Math.Max(0, ...) to prevent this.
            string rs = string.Empty.PadLeft(count, ' ');
            return rs;
        }

        /// <summary>
        /// 写INI文件
        /// </summary>
        /// <param name="section">块</param>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            // Passes straight through to kernel32 and returns its result unchanged.
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// 读取INI文件
        /// </summary>
        /// <param name="section">块</param>
        /// <param name="key">键</param>
        /// <param name="def">不存在时默认值</param>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            // A missing file returns def without calling kernel32. Otherwise a 32767-character
            // buffer is filled, and kernel32 copies def into it when the key is absent.
            if (!File.Exists(filePath))
            {
                return def;
            }
            StringBuilder builder = new StringBuilder(32767);
            GetPrivateProfileString(section, key, def, builder, 32767, filePath);

            return builder.ToString();
        }

		/// <summary>
		/// 在前面或后面加字符
		/// </summary>
		/// <param name="str"></param>
		/// <param name="len"></param>
		/// <param name="ch"></param>
		/// <param name="isLeft"></param>
		/// <returns></returns>
		private string fun(string str, int len, char ch, bool isLeft = true)
		{
			if (isLeft)
			{
				if (str.Length >= len)
					return str.Substring(str.Length - len, len);
				else
					return str.PadLeft(len, ch);
			}
			else
			{
				if (str.Length >= len)
					return str.Substring(0, len);
				else
					return str.PadRight(len, ch);
			}
		}

		#endregion

		#region 参数类型

		/// <summary>
		/// CallMeth creates one of these for each call and fills only the fields its operation
		/// needs. Fields left unset stay null or 0, and the URI builders check only payCode before
		/// appending.
		/// </summary>
		public struct MIS_POS_STR
		{
			/// <summary>
			/// 渠道编号
			/// </summary>
			public string channelId;
			/// <summary>
			/// 操作员号
			/// </summary>
			public string operatorNo;
			/// <summary>
			/// 商户订单号
			/// </summary>
			public string outOrderNo;
			/// <summary>
			/// 组合订单号
			/// </summary>
			public string combinationNo;
			/// <summary>
			/// 交易金额
			/// </summary>
			public long amount;
			/// <summary>
			/// 订单标题
			/// </summary>
			public string subject;
			/// <summary>
			/// 订单描述
			/// </summary>
			public string body;
			/// <summary>
			/// 币种
			/// </summary>
			public string currencyCode;
			/// <summary>
			/// 限定支付方式
			/// </summary>
			public string limitPay;
			/// <summary>
			/// 业务扩展参数
			/// </summary>
			public string extendParams;
			/// <summary>
			/// 备注
			/// </summary>
			public string remark;
			/// <summary>
			/// 商户订单时间
			/// </summary>
			public string outOrderTime;
			/// <summary>
			/// 二维码原文
			/// </summary>
			public string payCode;
			/// <summary>
			/// 交易类型
			/// </summary>
			public string consumeType;
			/// <summary>
			/// 原交易凭证号
			/// </summary>
			public string oriVoucherNo;
			/// <summary>
			/// 原交易系统参考号
			/// </summary>
			public string oriReferenceNo;
			/// <summary>
			/// 原商户订单号
			/// </summary>
			public string oriOutOrderNo;
			/// <summary>
			/// 原交易时间
			/// </summary>
			public string oriTransTime;
		}	

		#endregion
	}
}
