using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net.NetworkInformation;




namespace EVMETOR.UnionPay
{
    public class Bank300 : BankBase
    {
        #region  引用dll文件
        /// <summary>
        /// Both imports bind to a fixed absolute path, so the DLL must sit in C:\gmc. SetCommParam
        /// takes the port number, baud rate and timeout that InitUnionPayByPort resolves.
        /// </summary>
        [DllImport("C:\\gmc\\PortComm.dll")]//指向dll存在的路径
        private static extern int SetCommParam(int nCommPort, int nBps, int nTimeOut);

        /// <summary>
        /// POS_Trans gets the request string and a repeat count, and fills psResult and psMsgID as
        /// output buffers. CallMeth treats a negative return as a failed send and any other value
        /// as a reply to parse.
        /// </summary>
        [DllImport(@"C:\gmc\PortComm.dll")]
        //指向dll存在的路径        
        public static extern int POS_Trans(StringBuilder psInData, int nQuertyTimes, StringBuilder psResult, StringBuilder psMsgID);

        #endregion

        #region  联POS结构
        /// <summary>
        /// Holds the request fields for one call. CallMeth fills only the fields its transaction
        /// type needs and copies them into the query string, so unset fields stay null.
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// 渠道标识
            /// 默认acquire
            /// </summary>
            public string channelId;
            /// <summary>
            /// 操作员号
            /// </summary>
            public string operatorNo;
            /// <summary>
            /// 系统参考号,POS平台交易流水
            /// </summary>
            public string outOrderNo;
            /// <summary>
            /// 组合支付号
            /// </summary>
            public string combinationNo;
            /// <summary>
            /// 金额，单位（分）
            /// </summary>
            public Int64 amount;
            /// <summary>
            /// 商户订单名称
            /// </summary>
            public string subject;
            /// <summary>
            /// 商品描述信息
            /// </summary>
            public string body;
            /// <summary>
            /// 货币类型 非必填
            /// </summary>
            public string currencyCode; // 货币类型
            /// <summary>
            /// 支付方式  非必填
            /// </summary>
            public string limitPay;
            /// <summary>
            /// 渠道扩展参数非必填
            /// </summary>
            public string extendParams;
            /// <summary>
            /// 备注消息
            /// </summary>
            public string remark;
            /// <summary>
            /// 商户订单时间
            /// </summary>
            public string outOrderTime;
            /// <summary>
            /// 消费类型
            /// 支付=payment
            /// 撤销=paymentVoid
            /// 退货=refund
            /// 对账=settle
            /// 补印=reprint
            /// 操作员登录=login
            /// </summary>
            public string consumeType;
            /// <summary>
            /// 原凭证号，撤销、退货时使用
            /// </summary>
            public string oriVoucherNo;
            /// <summary>
            /// 原交易参考号，退货时使用
            /// </summary>
            public string oriReferenceNo; // 原交易参考号
            /// <summary>
            /// 原交易订单号，补印时使用 
            /// </summary>
            public string oriOutOrderNo; // 原交易订单号
        } 
        #endregion


        public Bank300()
        {
            this.BankCode = "300";
            this.BankName = "新大陆MISPOS(ver:2019-07-09)";
        }

        /// <summary>
        /// 初始化银联pos机连接设置
        /// </summary>
        public void InitUnionPayByPort()
        {

            // These defaults apply when the file is missing or has fewer than three '|'-separated
            // fields. With three or more fields, the first three are taken and any extra are
            // ignored, e.g. "3|9600|60" gives port 3, 9600 bps and timeout 60.
            String com_port = "1";
            String nBps = "115200";
            String nTimeout = "120";
            String configPath = @"C:\gmc\mis.txt";
            if (File.Exists(configPath))
            {
                // The file is read again on every call, so edits to mis.txt take effect on the
                // next transaction.
                String configContent = File.ReadAllText(configPath);
                String[] config_values = configContent.Split(new char[] { '|' });
                if (config_values.Length > 2)
                {
                    com_port = config_values[0];
                    nBps = config_values[1];
                    nTimeout = config_values[2];
                }
                else
                {
                    GLog.WriteLog("初始化接口时银联配置文件参数读取异常，将采取默认参数");
                }
            }
            else
            {
                GLog.WriteLog(String.Format("初始化接口时银联配置文件不存在{0}", configPath));
            }
            // int.TryParse sets its out value to 0 when parsing fails. An unparsable field
            // therefore falls back to its default before reaching SetCommParam.
            int port = 1;
            int bps = 115200;
            int timeout = 120;
            //将参数从字符串转为整形
            if (!String.IsNullOrEmpty(com_port))
            {
                // An empty field keeps its default because the TryParse is skipped. int.TryParse
                // accepts surrounding whitespace, so a last field of "60\r\n" still parses as 60.
                if (!int.TryParse(com_port, out port)) port = 1;
            }
            if (!String.IsNullOrEmpty(nBps))
            {
                if (!int.TryParse(nBps, out bps)) bps = 115200;
            }
            if (!String.IsNullOrEmpty(nTimeout))
            {
                if (!int.TryParse(nTimeout, out timeout)) timeout = 120;
            }
            GLog.WriteLog(String.Format("初始化接口，传递的参数为有com_port:{0},nBps:{1},nTimeout:{2}", port, bps, timeout));
            // The return code is only logged, and CallMeth goes on to POS_Trans whatever
            // SetCommParam reports.
            int nRet = SetCommParam(port, bps, timeout);
            GLog.WriteLog(String.Format("初始化接口结束，返回状态{0}", nRet));
        }

        /************************************************************************
        * 联机交易请求
        * **********************************************************************/
        public override BankParm Request(BankParm input)
        {
            // Both reprint types share "P". Any other type returns a BankParm whose only set field
            // is the message.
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
                default:
                    BankParm aa = new BankParm();
                    aa.MessageText = "没有此接口";
                    return aa;
            }
        }

     


        /// <summary>
        /// 调用pos驱动的交易处理
        /// </summary>
        /// <param name="input">拼接资料</param>
        /// <param name="ls_transType">交易请求</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {

            BankParm temp = new BankParm();
            MIS_POS_STR UnionPayBit = new MIS_POS_STR();//默认初始 
            // Runs before any request is built, so the port settings are reapplied on each call,
            // including settle, reprint and login.
            InitUnionPayByPort();
            temp.Response = 0;
            string str_amt = "";
            // The POS ID is right-padded to 8 characters. An ID longer than 8 is kept as it is.
            string ut_posid = string.Concat(input.PosID.Trim(), Space(Math.Max(0, 8 - input.PosID.Trim().Length)));

            string ut_rsvdtxt = input.OperID.Trim();
            string ut_memMsg = "";
            string ut_memoinfo = "";
            string Wverification = Util.Space(1024);
            StringBuilder psInData = new StringBuilder();
            psInData.Append(Wverification);    //添加数据到StringBuilder类中 
            int nRet;               //返回值  
            string prefix = "payment://com.newland.pospp/";
            StringBuilder postr = new StringBuilder();
            int nQuertyTimes = 300;
            // The 1024-character capacity sets the size of the buffer marshalled to POS_Trans for
            // the reply.
            StringBuilder psResult = new StringBuilder(1024);//返回结果
            StringBuilder psMsgID = new StringBuilder(64);
            // Logs the result object before any branch runs, so only its defaults and Response = 0
            // appear.
            GLog.WriteLog(string.Format("判断前的 传入参数为：{0}", Newtonsoft.Json.JsonConvert.SerializeObject(temp)));
            switch (ls_transType)
            {
                case "C":

                    temp.TransType = TransType.Pay;
                    // Amount is scaled to cents. For example, 12.34 becomes 1234, is padded to
                    // "000000001234", and Convert.ToInt64 turns it back into 1234, so the query
                    // carries the unpadded cent value. This runs outside the try block, so an
                    // amount beyond Int32 range in cents throws to the caller.
                    Int32 ms_amt = Convert.ToInt32(input.Amount * 100);
                    str_amt = ms_amt.ToString().PadLeft(12, '0');
                    ut_memMsg = "00";
                    ut_memoinfo = str_amt;
                    UnionPayBit.consumeType = "payment";

                    UnionPayBit.channelId = "acquire";
                    UnionPayBit.operatorNo = ut_rsvdtxt;    //"001";
                    UnionPayBit.amount = Convert.ToInt64(str_amt);
                    // An empty FlowNo is replaced by twelve zeros, so outOrderNo is never blank.
                    UnionPayBit.outOrderNo = !String.IsNullOrEmpty(input.FlowNo) ? input.FlowNo : "000000000000";

                    postr.Append(prefix);
                    postr.Append(UnionPayBit.consumeType);
                    postr.Append("?channelId=" + UnionPayBit.channelId);
                    postr.Append("&operatorNo=" + UnionPayBit.operatorNo);
                    postr.Append("&amount=" + UnionPayBit.amount);
                    postr.Append("&outOrderNo=" + UnionPayBit.outOrderNo);
                    break;

                case "D":
                case "R":
                    // D and R share this branch: the date decides which request is sent, not the
                    // code.
                    temp.TransType = TransType.Cancel;
                    DateTime time = DateTime.Now;
                    DateTime resultCTime = time.Date;

                    DateTime resultOTime = input.OperDate.Date;
                    string strDate = resultOTime.Year.ToString() + resultOTime.Month.ToString().PadLeft(2, '0') + resultOTime.Day.ToString().PadLeft(2, '0');

                    string oriVoucherNo = strDate;
                    string oriReferenceNo = resultOTime.Month.ToString().PadLeft(2, '0') + resultOTime.Day.ToString().PadLeft(2, '0');
                    strDate = oriVoucherNo + resultOTime.Hour.ToString().PadLeft(2, '0') + resultOTime.Minute.ToString().PadLeft(2, '0') + resultOTime.Second.ToString().PadLeft(2, '0');   //格式化年月日时分秒
                    // Days counts whole days from OperDate's date to today's date. A value of 0
                    // (same calendar day) sends a void, while yesterday (1) or any future date
                    // (negative) sends a refund, whichever of D or R was requested.
                    TimeSpan transDate = resultCTime - resultOTime;
                    int ms_day = transDate.Days;
                    Int32 ms_amt2 = Convert.ToInt32(input.Amount * 100);
                    str_amt = ms_amt2.ToString().PadLeft(12, '0');
                    if (ms_day >= 0 && ms_day < 1)
                    {
                        temp.TransType = TransType.Cancel;
                        ut_memMsg = "01";

                        // Memo is expected as "referenceNo/voucherNo", the format a successful
                        // result writes, and the void uses the second part as oriVoucherNo. A null
                        // Memo or one without '/' throws here, before the try block, so the
                        // exception reaches the caller.
                        var memo = input.Memo;
                        var mems = memo.Split('/');
                        ut_memoinfo = mems[0].ToString();

                        GLog.WriteLog(ut_memMsg + " " + ut_memoinfo);

                        UnionPayBit.consumeType = "paymentVoid";
                        UnionPayBit.operatorNo = ut_rsvdtxt.Trim();
                        UnionPayBit.outOrderNo = !String.IsNullOrEmpty(input.FlowNo) ? input.FlowNo : "000000000000";
                        UnionPayBit.oriVoucherNo = input.Memo.Split('/')[1].ToString().Trim();
                        postr.Append(prefix);
                        postr.Append(UnionPayBit.consumeType);
                        postr.Append("?operatorNo=" + UnionPayBit.operatorNo);
                        postr.Append("&outOrderNo=" + UnionPayBit.outOrderNo);
                        postr.Append("&oriVoucherNo=" + UnionPayBit.oriVoucherNo);
                    }
                    else
                    {
                        temp.TransType = TransType.Return;
                        ut_memMsg = "02";                        
                        // The refund uses the first Memo part as oriReferenceNo, but fy[1] is
                        // still read, so Memo must contain a '/' here too.
                        var fy = input.Memo.Split('/');  //参考号/凭证号
                        var fyoriVoucherNo = fy[1].ToString();                        
                        ut_memoinfo = fyoriVoucherNo + oriReferenceNo + str_amt;
                        UnionPayBit.consumeType = "refund";
                        // With channelId set to empty, the query carries "channelId=" with no
                        // value.
                        UnionPayBit.channelId = "";
                        UnionPayBit.outOrderNo = !String.IsNullOrEmpty(input.FlowNo) ? input.FlowNo : "000000000000";
                        // The refund is always the full input.Amount in cents, e.g. 5.00 gives
                        // 500.
                        UnionPayBit.amount = Convert.ToInt64(str_amt);
                        UnionPayBit.oriReferenceNo = input.Memo.Split('/')[0].ToString().Trim();
                        postr.Append(prefix);
                        postr.Append(UnionPayBit.consumeType);
                        postr.Append("?channelId=" + UnionPayBit.channelId);
                        postr.Append("&outOrderNo=" + UnionPayBit.outOrderNo);
                        postr.Append("&amount=" + UnionPayBit.amount);
                        postr.Append("&oriReferenceNo=" + UnionPayBit.oriReferenceNo);
                    }
                    break;
                case "0":
                    // Settlement sends only the channel, with no operator, amount or order number.
                    temp.TransType = TransType.Settle;
                    UnionPayBit.consumeType = "settle";
                    UnionPayBit.channelId = "acquire";
                    postr.Append(prefix);
                    postr.Append(UnionPayBit.consumeType);
                    postr.Append("?channelId=" + UnionPayBit.channelId);
                    break;

                case "P":
                    temp.TransType = TransType.PrintLast;
                    UnionPayBit.consumeType = "reprint";
                    // Reprint targets the order named by input.ReferenceNo, trimmed.
                    UnionPayBit.oriOutOrderNo = input.ReferenceNo.Trim();
                    postr.Append(prefix);
                    postr.Append(UnionPayBit.consumeType);
                    postr.Append("?oriOutOrderNo=" + UnionPayBit.oriOutOrderNo);
                    break;
                case "A":
                    // channelId is never set on this path, so it is appended with an empty value.
                    temp.TransType = TransType.SignIn;
                    UnionPayBit.consumeType = "login";
                    UnionPayBit.operatorNo = ut_rsvdtxt.Trim();
                    postr.Append(prefix);
                    postr.Append(UnionPayBit.consumeType);
                    postr.Append("?channelId=" + UnionPayBit.channelId);
                    postr.Append("&operatorNo=" + UnionPayBit.operatorNo);
                    break;
                // Reachable only when CallMeth is called directly with a code that Request never
                // produces.
                default:
                    temp.MessageText = "没有此交易类型";
                    return temp;
            }

            // Only the logging and the native call are inside this try; exceptions from building
            // the request above propagate to the caller.
            try
            {
                GLog.WriteLog("输入数据:" + postr.ToString());
                if (String.IsNullOrEmpty(postr.ToString()))
                {
                    GLog.WriteLog("银联接口请求参数为空，返回");
                    temp.MessageText = "银联接口请求参数为空，返回";
                    return temp;
                }
                psMsgID = new System.Text.StringBuilder(64);
                // The call is synchronous: it returns once the DLL has filled psResult with the
                // reply.
                nRet = POS_Trans(postr, nQuertyTimes, psResult, psMsgID);//posid
                GLog.WriteLog("交易返回状态码" + nRet + ",输出数据: " + psResult.ToString());
                // Only negative codes count as a send failure; zero and positive values go on to
                // parsing.
                if (nRet < 0)
                {
                    temp.MessageText = "向银行发送请求异常，请重试!";
                    return temp;
                }
            }
            catch (Exception e)
            {
                temp.Response = 0;
                temp.MessageText = "向银行发送请求异常：" + e.Message;
                GLog.WriteLog("向银行发送请求异常：" + e.Message);
                return temp;
            }

            //收到返回信息处理
            if (psResult == null || psResult.Length == 0)
            {
                // Reached when the reply buffer is empty, even though nRet was non-negative.
                temp.Response = 0;
                temp.MessageText = "请求异常，银行返回的参数为空";
                GLog.WriteLog("请求异常，银行返回的参数为空");
                return temp;
            }

            //处理银联返回
            var output = psResult.ToString().Trim();
            //对Json格式进行小处理，去除首位空格、换行等
            output = output.Replace('\r', ' ').Replace('\n', ' ');

            // Keeps text up to the last '}' so trailing bytes after the JSON are dropped. If there
            // is no '}', LastIndexOf gives -1 and Substring(0, 0) yields "", and JObject.Parse of
            // that throws, which is returned as an error result.
            output = output.Substring(0, output.LastIndexOf("}") + 1);
            GLog.WriteLog("返回的参数,处理过后:" + output);
            Newtonsoft.Json.Linq.JObject json;
            try
            {
                // Only a JSON object is accepted; a reply that is valid JSON but an array or a
                // bare value still fails JObject.Parse and is returned as a parse error.
                json = Newtonsoft.Json.Linq.JObject.Parse(output);
            }
            catch (Exception e)
            {
                GLog.WriteLog("银行返回数据解析异常：" + e.Message);
                temp.MessageText = "银行返回数据解析异常：" + e.Message;
                return temp;
            }
            // A reply without responseCode is reported as a failure, since there is no code to
            // check.
            if (json.Property("responseCode") == null)
            {
                GLog.WriteLog("异常处理：未接受到银联返回的交易状态！");
                temp.MessageText = "异常处理：未接受到银联返回的交易状态！";
                return temp;
            }
            string rspCode = json["responseCode"].ToString().Trim();
            // Only the exact string "00", after trimming, counts as success; any other code goes
            // to the failure branch.
            if (rspCode == "00")
            {
                // The branch follows the requested code, not the request actually sent, so a D
                // that went out as a refund still reads the void fields.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {

                    string referenceNo = "";
                    string voucherNo = "";

                    string CardNo = string.Empty;       //卡号
                    string batch_no = string.Empty;  //批次号
                    try
                    {
                        // Every key read here must be present: a missing key gives a null token,
                        // ToString throws, and the catch returns a failure result. Pay also
                        // requires cardNo, batchNo, merchantId and terminalId. Of the values read,
                        // only referenceNo, voucherNo and CardNo are kept.
                        if (ls_transType == "C")
                        {
                            //交易成功处理数据     
                            var RspCode = json["responseCode"].ToString().Trim();
                            var outOrderNo = json["outOrderNo"].ToString().Trim();
                            referenceNo = json["referenceNo"].ToString().Trim();  //不为空
                            voucherNo = json["voucherNo"].ToString().Trim();//不为空
                            var Amount = Convert.ToInt64(json["amount"]);
                            var OrgAmount = Convert.ToInt64(json["transAmount"]);
                            var TransTime = json["transTime"].ToString().Trim();

                            CardNo = json["cardNo"].ToString().Trim().Trim();

                            batch_no = json["batchNo"].ToString().Trim();
                            //商户号
                            var mer_id = json["merchantId"].ToString().Trim();
                            //终端号
                            var ter_id = json["terminalId"].ToString().Trim();

                        }
                        else if (ls_transType == "D")
                        {
                            var RspCode = json["responseCode"].ToString().Trim();
                            var outOrderNo = json["outOrderNo"].ToString().Trim();
                            voucherNo = json["voucherNo"].ToString().Trim();  //凭证号
                            var OrgAmount = Convert.ToInt64(json["transAmount"]);
                            var TransTime = json["transTime"].ToString().Trim();
                            referenceNo = json["referenceNo"].ToString().Trim();
                            var Amount = Convert.ToInt64(json["amount"]);
                        }
                        else if (ls_transType == "R")
                        {
                            var RspCode = json["responseCode"].ToString().Trim();
                            var outOrderNo = json["outOrderNo"].ToString().Trim();
                            var OrgAmount = Convert.ToInt64(json["transAmount"]);
                            var TransTime = json["transTime"].ToString().Trim();
                            referenceNo = json["referenceNo"].ToString().Trim();
                            var Amount = Convert.ToInt64(json["amount"]);

                        }
                    }
                    catch (Exception e)
                    {
                        temp.MessageText = "转换截取失败：" + e.Message;
                        return temp;
                    }
                    //返回相应处理结果  
                    temp.Response = 1;
                    temp.CardNo = CardNo;
                    temp.Amount = input.Amount;
                    temp.ReferenceNo = referenceNo;
                    temp.PrintFile = "";
                    temp.OperID = input.OperID;
                    temp.OperName = input.OperName;
                    // This is the pair a later void or refund splits on '/'.
                    temp.Memo = String.Format("{0}/{1}", referenceNo, voucherNo);//参考号/凭证号
                    temp.MessageText = "";
                    // A later D or R given this OperDate sends a void on the same calendar day and
                    // a refund on any later day.
                    temp.OperDate = DateTime.Now;
                }
                else
                {
                    // Settle, reprint and login return success with empty card and reference data
                    // and a zero amount.
                    temp.Response = 1;
                    temp.CardNo = "";
                    temp.Amount = 0;
                    temp.ReferenceNo = "";
                    temp.PrintFile = "";
                    temp.OperID = input.OperID;
                    temp.OperName = input.OperName;
                    temp.Memo = "";
                    temp.MessageText = "";
                }
            }
            else
            {
                //交易失败，无返回码处理数据
                GLog.WriteLog("交易失败，响应码：" + rspCode);
                // A declined reply must carry message; without it the indexer gives null, and
                // ToString throws outside any try, so the exception reaches the caller.
                temp.MessageText = "交易失败，响应码：" + rspCode + json["message"].ToString();
            }
            return temp;

        }

   



        /// <summary>
        /// Pads an empty string to count spaces. A negative count throws
        /// ArgumentOutOfRangeException, which the caller avoids with Math.Max.
        /// </summary>
        protected string Space(int count)
        {
            string temp = string.Empty;
            temp = temp.PadLeft(count, ' ');
            return temp;
        }

        #region  调用外部类接口


        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);
        [DllImport("kernel32")]

        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);

        /// <summary>
        /// Writes key=value under section in the ini file at filePath through the Win32 profile API
        /// and returns that call's result unchanged.
        /// </summary>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)                       //写配置文件，段落-值名
        {
            return WritePrivateProfileString(section, key, value, filePath);
        }

        //读配置文件，段落-值名 
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            // A missing file returns def directly. For an existing file, a missing key still
            // yields def because GetPrivateProfileString copies the default into the buffer.
            if (!File.Exists(filePath)) return def;
            StringBuilder rev = new StringBuilder(32767);
            // The returned character count is not used; the value is read from the 32767-character
            // buffer, which caps the length a key's value can have.
            uint ii = (uint)GetPrivateProfileString(section, key, def, rev, 32767, filePath);
            return rev.ToString();
        }
        #endregion

        private string fun(string str, int len, char ch, bool isLeft = true)
        {
            if (isLeft)
            {
                if (str.Length >= len)
                {
                    return str.Substring(str.Length - len, len);
                }
                else
                {
                    return str.PadLeft(len, ch);
                }
            }
            else
            {
                if (str.Length >= len)
                {
                    return str.Substring(0, len);
                }
                else
                {
                    return str.PadRight(len, ch);
                }
            }
        }



    }



}
