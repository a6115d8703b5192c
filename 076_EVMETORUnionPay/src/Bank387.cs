using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;//DllImport使用包
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 新疆农信 聚合支付
    /// </summary>
    public  class Bank387 : BankBase
    {
        public Bank387()
        {
            this.BankCode = "387";
            this.BankName = "新疆农信 聚合支付";
            this.NeedRefNo = false;    
        }
         /// <summary>
        ///  连接付款码主板程序
        /// </summary>
        [DllImport(@"c:\gmc\MisPos.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);
        /// <summary>
        /// 连接串口/网口01程序 ---串口
        /// </summary>
        /// <param name="nCommPort">com口</param>
        /// <param name="nBps">收发波特率，推荐设置为115200的整数倍，使用其他波特率可能会导致速度缓慢</param>
        /// <param name="nTimeout">超时时间，单位为毫秒</param>
        /// <returns></returns>
        [DllImport(@"C:\gmc\PortComm.dll")]
        static extern int SetCommParam(int nCommPort, int nBps, int nTimeout);
        /// 连接串口/网口程序 --- 串口
        /// <param name="psInData">发送字符串</param>
        /// <param name="nQuertyTimes">接收超时时间，单位0.5s；推荐不小于120</param>
        /// <param name="psResult">接收字符</param>
        /// <param name="psMsgID">读取响应码</param>
        /// <returns></returns>
        [DllImport(@"C:\gmc\PortComm.dll")]
        public static extern int POS_Trans(StringBuilder psInData, int nQuertyTimes, StringBuilder psResult, StringBuilder psMsgID);

        /// <summary>
        ///  初始化串口参数
        /// </summary>
        public void InitUnionPayByPort()
        {
            // Port, baud rate and timeout start as COM1, 115200 and 120, and a readable mis.txt
            // replaces them. The DLL's parameter notes give the timeout in milliseconds.
            string com_port = "1";
            string nBps = "115200";
            string nTimeout = "120";
            string path = @"C:\gmc\mis.txt";
            if(File.Exists(path))
            {
                string info = File.ReadAllText(path);
                // mis.txt is expected to hold "port|baud|timeout", for example "3|9600|60". Fields
                // beyond the third are ignored.
                string[] arr = info.Split('|');

                // Three fields are needed because indexes 0 to 2 are read. A shorter file keeps
                // all three defaults and is only logged.
                if(arr.Length>2)
                {
                    com_port = arr[0];
                    nBps = arr[1];
                    nTimeout = arr[2];
                }
                else
                {
                    GLog.WriteLog("初始化接口时银联配置文件参数读取异常，将采取默认参数");
                }
            }
            
            else
            {
                GLog.WriteLog(string.Format("初始化接口时银联配置文件不存在{0}", path));
            }

            // The text values are converted here. When int.TryParse fails it writes 0 into the out
            // variable, so a field such as "abc" ends up as 0, not as the default.
            int _com_port = 1;
            int _nBps = 115200;
            int _nTimeout = 120;
            
            if (!string.IsNullOrEmpty(com_port))
            {
                int.TryParse(com_port, out _com_port);
            }
            if (!string.IsNullOrEmpty(nBps))
            {
                int.TryParse(nBps, out _nBps);
            }
            if (!string.IsNullOrEmpty(nTimeout))
            {
                int.TryParse(nTimeout, out _nTimeout);
            }
            GLog.WriteLog(string.Format("初始化接口，传递的参数为有com_port:{0},nBps:{1},nTimeout:{2}", _com_port, _nBps, _nTimeout));
            // The status code from SetCommParam is only logged. CallMeth goes on to POS_Trans
            // whatever the value is. This method runs before every card request, so edits to
            // mis.txt take effect on the next transaction.
            int JLjieguo = SetCommParam(_com_port, _nBps, _nTimeout);
            GLog.WriteLog(string.Format("初始化接口结束，返回状态{0}", JLjieguo));
        }


        #region 请求入口
        /// <summary>
        /// 按交易类型调用接口
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                case TransType.PrintLast:
                // Both print types share "P", so the card terminal gets a reprint request in
                // either case.
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
            }
            return new BankParm() { MessageText = "不支持此接口" };
        }
        #endregion
        #region 调用接口方法
        /// <param name="input"></param>
        /// <param name="ls_transType">支付类型</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // ret is a fresh object, not the input. Response 0 marks failure until a success path
            // sets it to 1.
            BankParm ret = new BankParm();
            ret.Response = 0;
            string Display = "银联卡";
            string BizType = "01"; //业务处理类型 银联卡01，微信支付宝02  
            // Only the card route assigns "toprint.txt" here, and that route then returns an empty
            // PrintFile. On the wallet route this value stays empty.
            string PrintFile = "";//打印文件
            // （1）选择扫码收款 或银行卡支付；
            // 选择支付方式
            #region 扫码处理
            string wxtype = "银行卡";

            // 如果是面对面支付,弹出窗口供收银员选择支付方式
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                //面对面交易是支付类型  ls_transType == "C"
                FrmBankchoose146 frmBankchoose = new FrmBankchoose146(ls_transType == "C");
                // The chooser is modal. bankNo and QrCode are read before Dispose because the form
                // is unusable after that.
                frmBankchoose.ShowDialog();
                wxtype = frmBankchoose.bankNo;
                var qrCode = frmBankchoose.QrCode;
                frmBankchoose.Dispose();
                // An empty selection means the cashier closed the chooser, so nothing is sent.
                if (string.IsNullOrEmpty(wxtype))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                else
                {
                    // Choosing a bank card clears PayCode so the barcode step below takes the card
                    // route. Any other choice carries the scanned QR code forward as PayCode.
                    if (wxtype == "银行卡")
                    {
                        input.PayCode = "";
                        wxtype = "银联卡";
                        BizType = "01";
                    }
                    else
                    {
                        input.PayCode = qrCode;
                    }
                }
            }
            #endregion

            #region 银联异常单银行定单号查询
            // The PayCode "11" on a pay starts a lookup of an earlier order, not a payment.
            // BizType is set to "02" here so the lookup runs in the wallet branch.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                BizType = "02";
                // The current time is shifted from UTC by eight hours. The history file name
                // therefore follows that clock, whatever the machine's time zone is.
                DateTime bt= DateTime.UtcNow;
                DateTime startt = bt.AddHours(8);
                string CurrentDate = startt.ToString("yyyy-MM-dd");
                string path = "UnionPayHistoryOrder_" + CurrentDate + ".txt";
                // The history folder sits under log\UnionPayHistoryOrder next to the executing
                // assembly, and one file is named per day.
                string m_exePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string newfile = m_exePath + "\\log\\UnionPayHistoryOrder\\" + path;

                // The lookup is offered only when today's history file exists. Otherwise the "11"
                // code is rejected as a wrong barcode.
                if (File.Exists(newfile))
                {
                    FormVerification frmchange = new FormVerification();
                    frmchange.ShowDialog();
                    string retstr = frmchange.retinfo;
                    frmchange.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + retstr);
                    if (string.IsNullOrEmpty(retstr))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;

                    }
                    // The picked entry is '|'-separated and needs at least four fields. Field 1
                    // must equal the amount written with two decimals (12.5 gives "12.50"). Field
                    // 0 becomes Memo and field 3 becomes the new PayCode.
                    string[] retstrarr = retstr.Split('|');
                    if (input.Amount.ToString("F2") == retstrarr[1])
                    {
                        // Switching the code to "M" sends the flow through the barcode check and
                        // then into the wallet query case.
                        ls_transType = "M";
                        input.Memo = retstrarr[0];
                        input.PayCode = retstrarr[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        ret.MessageText = "金额不一样，无需异常订单查询！";
                        return ret;
                    }


                }
                else
                {
                    ret.MessageText = "输入条码错误！";
                    return ret;
                }
            }
            #endregion

            #region 条码处理
            // Only pay and lookup carry a barcode. An empty PayCode means card payment on the
            // terminal.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    Display = "银联卡";
                    BizType = "01"; //银联卡
                }
                else
                {
                    // The first test uses the untrimmed length and the second the trimmed one. An
                    // accepted code is 13 to 24 characters long, so an 18-digit wallet code
                    // passes.
                    if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                    {
                        ret.MessageText = "请输入正确条码,只支持微信支付宝银联二维码！";
                        return ret;
                    }

                    BizType = "02";//微信支付宝
                    // Display takes the label that Util.confirmPayType gives for the code. An
                    // empty label means the code is not one of the supported kinds.
                    Display = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(Display) || Display == "")
                    {
                        ret.MessageText = "只支持微信支付宝银联二维码！";
                        return ret;
                    }
                }
            }
            #endregion

            #region 退款字符串处理
            if (ls_transType == "D" || ls_transType == "R")
            {
                // A two-part Memo ("referenceNo/voucherNo") or the labels "银联卡" or "银联卡退货" in
                // field 0 take the card path and any other value goes to the wallet path. A Memo
                // without '/' still yields field 0.
                string[] retmemo = input.Memo.Split('/');
                // Field 0 is kept as Display. On the wallet route it leads the memo again if the
                // refund succeeds.
                Display = retmemo[0];
                if (retmemo.Length == 2 || retmemo[0] == "银联卡" || retmemo[0] == "银联卡退货")
                {
                    BizType = "01";
                }
                else
                {
                    BizType = "02";
                }
            }
            #endregion
            // Card route: the request is built as a URI with query parameters and sent over the
            // serial link.
            if (BizType == "01")
            {

                MIS_POS_STR mis_pos_str = new MIS_POS_STR();

                // The port is configured again before each card transaction, from the current
                // mis.txt.
                InitUnionPayByPort();
                ret.Response = 0;
                string Ramt = string.Empty;
                // The POS ID is right-padded to 8 characters. An ID longer than 8 is kept as it
                // is.
                string posID = input.PosID.Trim() + Space(Math.Max(0, 8 - input.PosID.Trim().Length));
                string operid = input.OperID.Trim();
                PrintFile = "toprint.txt";
                string amount = "";
                string ordername = "";
                //请求交易信息
                StringBuilder requestBuilder = new StringBuilder();
                // Each case appends its consumeType as the path after this base, then its
                // parameters as a query string. Values are appended as they are, without URL
                // encoding.
                var url = "payment://com.newland.pospp/";

                // By the DLL's note the receive wait is counted in 0.5 s units, so 300 allows
                // about 150 seconds for a reply.
                int querTimes = 300;
                // The reply buffer starts with a capacity of 1024 characters and is filled by
                // POS_Trans.
                StringBuilder psResult = new StringBuilder(1024);

                GLog.WriteLog(string.Format("判断前的 传入参数为：{0}", JsonConvert.SerializeObject(ret)));

                #region 判断业务走通方式
                switch (ls_transType)
                {

                    case "C":
                        {
                            ret.TransType = TransType.Pay;  // pay
                            // Amounts are sent in fen. Convert.ToInt32 on a decimal rounds to the
                            // nearest whole number, so 12.34 gives 1234, then "000000001234", then
                            // 1234 again as a long.
                            int muny = Convert.ToInt32(input.Amount * 100);
                            Ramt = muny.ToString().PadLeft(12, '0');
                            amount = "00";
                            ordername = Ramt;
                            mis_pos_str.consumeType = "payment";//业务类型
                            mis_pos_str.channelId = "acquire";//支付通道
                            mis_pos_str.operatorNo = operid;
                            mis_pos_str.amount = Convert.ToInt64(Ramt);//单位是分
                            // With no FlowNo, twelve zeros are sent as the outside order number.
                            mis_pos_str.outOrderNo = string.IsNullOrEmpty(input.FlowNo) ? "000000000000" : input.FlowNo;
                            requestBuilder.Append(url);
                            requestBuilder.Append(mis_pos_str.consumeType);
                            requestBuilder.Append("?" + "channelId=" + mis_pos_str.channelId);
                            requestBuilder.Append("&" + "operatorNo=" + mis_pos_str.operatorNo);
                            requestBuilder.Append("&" + "amount=" + mis_pos_str.amount);
                            requestBuilder.Append("&" + "outOrderNo=" + mis_pos_str.outOrderNo);
                        }
                        break;
                    case "D":
                    case "R":
                        {
                            ret.TransType = TransType.Cancel;
                            // Today's local date is compared with the original operation date to
                            // choose between void and refund.
                            DateTime dt = DateTime.Now.Date;
                            // These strings come from OperDate.Date, which has its time set to
                            // midnight, so hour, minute and second are always "00". fulldate is
                            // month and day, for example "0305" for the fifth of March.
                            String year = input.OperDate.Date.Year.ToString();
                            String month = input.OperDate.Date.Month.ToString().PadLeft(2, '0');
                            string day = input.OperDate.Date.Day.ToString().PadLeft(2, '0');
                            string BreakDate = year + month + day;
                            month = input.OperDate.Date.Month.ToString().PadLeft(2, '0');
                            day = input.OperDate.Date.Day.ToString().PadLeft(2, '0');
                            string fulldate = month + day;
                            String DealDate = BreakDate;
                            string hour = input.OperDate.Date.Hour.ToString().PadLeft(2, '0');
                            string minute = input.OperDate.Date.Minute.ToString().PadLeft(2, '0');
                            string second = input.OperDate.Date.Second.ToString().PadLeft(2, '0');
                            BreakDate = DealDate + hour + minute + second;

                            //判断是银联退款还是银联消费撤销
                            int DateDiv = (dt - input.OperDate.Date).Days;
                            int muny = Convert.ToInt32(input.Amount * 100);
                            Ramt = muny.ToString().PadLeft(12, '0');
                            // A difference of zero days means the sale was made today, so it is
                            // voided by voucher number. Any other difference, including a future
                            // date, takes the refund case.
                            if (DateDiv >= 0 && DateDiv < 1)
                            {
                                ret.TransType = TransType.Cancel;  // 消费撤销
                                amount = "01";
                                string[] frmnovoice = input.Memo.Split('/');
                                ordername = frmnovoice[0].ToString();
                                // This message box blocks until the cashier dismisses it, and only
                                // then is the request sent.
                                MessageBox.Show(amount + " " + ordername);
                                mis_pos_str.consumeType = "paymentVoid";//业务类型
                                mis_pos_str.operatorNo = operid.Trim();
                                mis_pos_str.outOrderNo = string.IsNullOrEmpty(input.FlowNo) ? "000000000000" : input.FlowNo;
                                // Void needs a Memo of the form "referenceNo/voucherNo", which is
                                // the shape a card success writes. Here field 1, the voucher
                                // number, is sent, and no amount is passed.
                                mis_pos_str.oriVoucherNo = input.Memo.Split('/')[1].ToString().Trim();        //原交易返回的凭证号
                                requestBuilder.Append(url);
                                requestBuilder.Append(mis_pos_str.consumeType);
                                requestBuilder.Append("?" + "operatorNo=" + mis_pos_str.operatorNo);
                                requestBuilder.Append("&" + "outOrderNo=" + mis_pos_str.outOrderNo);
                                requestBuilder.Append("&" + "oriVoucherNo=" + mis_pos_str.oriVoucherNo);

                            }
                            else
                            {
                                // The refund sends the amount and field 0, the reference number,
                                // but no operator number.
                                ret.TransType = TransType.Return;  //退款
                                amount = "02";
                                string[] resfrmnoivice = input.Memo.Split('/');
                                string rremorderno = resfrmnoivice[1].ToString();
                                // ordername joins the voucher number, month-day and the padded
                                // amount. It is built but does not go into the request.
                                ordername = rremorderno + fulldate + Ramt;
                                mis_pos_str.consumeType = "refund";//业务类型
                                mis_pos_str.channelId = "";
                                mis_pos_str.outOrderNo = string.IsNullOrEmpty(input.FlowNo) ? "000000000000" : input.FlowNo;
                                mis_pos_str.amount = Convert.ToInt64(Ramt);//单位是分
                                mis_pos_str.oriReferenceNo = input.Memo.Split('/')[0].ToString().Trim();    //支付成功时返回的交易参考号
                                requestBuilder.Append(url);
                                requestBuilder.Append(mis_pos_str.consumeType);
                                requestBuilder.Append("?" + "channelId=" + mis_pos_str.channelId);
                                requestBuilder.Append("&" + "outOrderNo=" + mis_pos_str.outOrderNo);
                                requestBuilder.Append("&" + "amount=" + mis_pos_str.amount);
                                requestBuilder.Append("&" + "oriReferenceNo=" + mis_pos_str.oriReferenceNo);
                            }
                        }
                        break;
                    case "0":
                        {
                            ret.TransType = TransType.Settle;  //结算
                            mis_pos_str.consumeType = "settle";//业务类型
                            mis_pos_str.channelId = "acquire";//支付通道
                            requestBuilder.Append(url);
                            requestBuilder.Append(mis_pos_str.consumeType);
                            requestBuilder.Append("?" + "channelId=" + mis_pos_str.channelId);

                        }
                        break;
                    // The reprint identifies the earlier order through input.ReferenceNo, sent as
                    // the original outside order number.
                    case "P":
                        {
                            ret.TransType = TransType.PrintLast;  //打印签购单
                            mis_pos_str.consumeType = "reprint";//补打印
                            mis_pos_str.oriOutOrderNo = input.ReferenceNo.Trim();
                            requestBuilder.Append(url);
                            requestBuilder.Append(mis_pos_str.consumeType);
                            requestBuilder.Append("?" + "oriOutOrderNo=" + mis_pos_str.oriOutOrderNo);
                        }
                        break;
                    case "A":
                        {
                            ret.TransType = TransType.SignIn;  //签到
                            mis_pos_str.consumeType = "login";//业务类型
                            // channelId is never assigned in this case. Concatenating its null
                            // value adds nothing, so the URI carries an empty "channelId=".
                            mis_pos_str.operatorNo = operid.Trim();
                            requestBuilder.Append(url);
                            requestBuilder.Append(mis_pos_str.consumeType);
                            requestBuilder.Append("?" + "channelId=" + mis_pos_str.channelId);
                            requestBuilder.Append("&" + "operatorNo=" + mis_pos_str.operatorNo);
                        }
                        break;
                    // Codes with no case here end at default, for example the query code "I".
                    default:
                        ret.MessageText = "没有此交易类型";
                        return ret;
                }
                #endregion

                try
                {
                    GLog.WriteLog("输入数据:" + requestBuilder.ToString());

                    if (string.IsNullOrEmpty(requestBuilder.ToString()))
                    {
                        GLog.WriteLog("银联接口请求参数为空，返回");
                        ret.MessageText = "银联接口请求参数为空，返回";
                        return ret;
                    }
                    StringBuilder msgId = new StringBuilder(64);
                    
                    // A negative return from POS_Trans is treated as a failed send. Other values
                    // fall through, and the reply buffer is checked next.
                    int lOutLength = POS_Trans(requestBuilder, querTimes, psResult, msgId);
                    GLog.WriteLog(string.Format("交易返回状态码{0},输出数据: ", lOutLength) + psResult.ToString());
                    if (lOutLength < 0)
                    {
                        ret.MessageText = "向银行发送请求异常，请重试!";

                        return ret;
                    }

                }
                catch (Exception ex)
                {
                    ret.Response = 0;
                    ret.MessageText = "向银行发送请求异常：" + ex.Message;
                    GLog.WriteLog("向银行发送请求异常：" + ex.Message);
                    return ret;

                }
                if (psResult == null || psResult.Length == 0)
                {
                    ret.Response = 0;
                    ret.MessageText = "请求异常，银行返回的参数为空";
                    GLog.WriteLog("请求异常，银行返回的参数为空");
                    return ret;

                }
                // Line breaks are turned into spaces, and everything after the last '}' is cut off
                // so that only the JSON object is parsed. The reply must contain a closing brace.
                string retstr = psResult.ToString().Trim();
                retstr = retstr.Replace('\r', ' ').Replace('\n', ' ');
                retstr = retstr.Substring(0, retstr.LastIndexOf("}") + 1);
                GLog.WriteLog("返回的参数,处理过后:" + retstr);
                JObject jsonObject = JObject.Parse(retstr);

                // Without responseCode the outcome is unknown, so the call is reported as failed
                // with Response still 0.
                if (jsonObject.Property("responseCode") == null)
                {
                    GLog.WriteLog("异常处理：未接受到银联返回的交易状态！");
                    ret.MessageText = "异常处理：未接受到银联返回的交易状态！";
                    return ret;
                }

                string Result = jsonObject["responseCode"].ToString().Trim();

                // "00" is the only code treated as success. Any other code is reported together
                // with the reply's message text.
                if (Result == "00")
                {
                    // Pay, void and refund return transaction details. Settle, sign-in and reprint
                    // return success with empty fields.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {

                        string respcod = "";//0
                        string outOrderNo = "";//1
                        string ys_refno = "";//2
                        string ys_traceno = "";//3
                        string m_monyer;
                        var transAmount = "";//5
                        m_monyer = "";
                        var transTime = "";
                        var cardNo = "";
                        var batchNo = "";
                        var merchantId = "";
                        var terminalId = "";


                        // The fields read differ by type. A missing string field throws when
                        // ToString is called on it, and the catch below turns that into a failure.
                        try
                        {
                            #region

                            if (ls_transType == "C")
                            {
                                respcod = jsonObject["responseCode"].ToString().Trim();
                                outOrderNo = jsonObject["outOrderNo"].ToString().Trim();
                                ys_refno = jsonObject["referenceNo"].ToString().Trim();//
                                ys_traceno = jsonObject["voucherNo"].ToString().Trim();
                                // The amounts from the reply are read but not returned, because
                                // ret.Amount repeats the input amount.
                                m_monyer = Convert.ToInt64(jsonObject["amount"]).ToString();
                                transAmount = Convert.ToInt64(jsonObject["transAmount"]).ToString();
                                transTime = jsonObject["transTime"].ToString().Trim();
                                cardNo = jsonObject["cardNo"].ToString().Trim();
                                batchNo = jsonObject["batchNo"].ToString().Trim();
                                merchantId = jsonObject["merchantId"].ToString().Trim();
                                terminalId = jsonObject["terminalId"].ToString().Trim();
                            }
                            else if (ls_transType == "D")
                            {
                                respcod = jsonObject["responseCode"].ToString().Trim();
                                outOrderNo = jsonObject["outOrderNo"].ToString().Trim();
                                ys_traceno = jsonObject["voucherNo"].ToString().Trim();
                                transAmount = Convert.ToInt64(jsonObject["transAmount"]).ToString();
                                transTime = jsonObject["transTime"].ToString().Trim();
                                ys_refno = jsonObject["referenceNo"].ToString().Trim();//20
                                m_monyer = Convert.ToInt64(jsonObject["amount"]).ToString();
                            }
                            else if (ls_transType == "R")
                            {
                                respcod = jsonObject["responseCode"].ToString().Trim();
                                outOrderNo = jsonObject["outOrderNo"].ToString().Trim();
                                transAmount = Convert.ToInt64(jsonObject["transAmount"]).ToString();
                                transTime = jsonObject["transTime"].ToString().Trim();
                                ys_refno = jsonObject["referenceNo"].ToString().Trim();//20
                                m_monyer = Convert.ToInt64(jsonObject["amount"]).ToString();
                            }
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            ret.MessageText = "转换截取失败：" + ex.Message;
                            return ret;
                        }

                        // The memo is written as "referenceNo/voucherNo", the form that a later
                        // void or refund splits on '/'. For a refund the voucher part is empty,
                        // which gives "ref/".
                        string peasefranshno = ys_refno + "/" + ys_traceno;
                        ret.Response = 1;
                        ret.CardNo = cardNo;
                        ret.Amount = input.Amount;
                        ret.ReferenceNo = ys_refno;
                        ret.PrintFile = "";
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = peasefranshno;
                        ret.MessageText = "";
                        // OperDate is set to now, and a later cancel uses it for the same-day test
                        // that chooses void over refund.
                        ret.OperDate = DateTime.Now;
                        return ret;
                    }
                    else
                    {
                        ret.Response = 1;
                        ret.CardNo = "";
                        ret.Amount = 0M;
                        ret.ReferenceNo = "";
                        ret.PrintFile = "";
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = "";
                        ret.MessageText = "";
                        return ret;
                    }

                }
                else
                {
                    GLog.WriteLog("交易失败，响应码：" + Result);
                    ret.MessageText = "交易失败，响应码：" + Result + jsonObject["message"].ToString();
                    return ret;
                }
            }
            else if (BizType == "02")
            {

                ret.Response = 0;
                // The wallet route runs for a pay with a code, a lookup ("M"), a void or a refund.
                // Anything else returns with Response 0.
                if ((!string.IsNullOrEmpty(input.PayCode) && (ls_transType == "C" || ls_transType == "M")) || ls_transType == "D" || ls_transType == "R")
                {
                    commonRetParam retParam = new commonRetParam();
                    ret.Response = 0;
                    // Both IDs are padded to 10 characters. An ID longer than 10 makes the count
                    // negative, and PadLeft inside Space throws.
                    string posID = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
                    string operid = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
                    switch (ls_transType)
                    {
                        case "C":
                            ret.TransType = TransType.Pay;  // 支付
                            // The FrmManager_in dialog runs the wallet transaction. Its Ret is
                            // read before Dispose.
                            FrmManager_in frmPay = new FrmManager_in(input);
                            frmPay.ShowDialog();
                            retParam = frmPay.Ret;
                            frmPay.Dispose();
                            break;
                        case "D":
                        case "R":
                            ret.TransType = TransType.Return;   //退款
                            string[] brtsrr = input.Memo.Split('/');
                            string reoptn = string.Empty;
                            string oriemeoorderno = string.Empty;
                            // A wallet memo needs at least three parts: display/channel order
                            // number/generated order number. A success below writes
                            // display/Msg/amount, so field 1 is whatever Msg held when the
                            // original sale succeeded.
                            if (brtsrr.Length >= 3)
                            {
                                Display = brtsrr[0];
                                reoptn = brtsrr[1]; //原有通道订单号
                                oriemeoorderno = brtsrr[2];//原有通道生成订单号
                                // input.TransType is changed before the dialog is built so that
                                // the dialog runs as a return. The same happens for the query case
                                // below.
                                input.TransType = TransType.Return;
                                FrmManager_in frmReturn = new FrmManager_in(input);
                                frmReturn.ShowDialog();
                                retParam = frmReturn.Ret;
                                frmReturn.Dispose();
                                // orderNo_SX is set on the result only after the dialog has
                                // closed, so the dialog itself never receives it.
                                retParam.orderNo_SX = reoptn;
                            }
                            else
                            {
                                ret.MessageText = "退款信息有误!";
                                return ret;
                            }
                            break;
                        case "M":
                            {
                                ret.TransType = TransType.Query;
                                input.TransType = TransType.Query;
                                FrmManager_in frmquery = new FrmManager_in(input);
                                frmquery.ShowDialog();
                                retParam = frmquery.Ret;
                                frmquery.Dispose();
                            }
                            break;
                        default:
                            ret.MessageText = "没有此交易类型";
                            return ret;
                    }
                    // Status "02" is the only one taken as success. Otherwise the dialog's Msg
                    // becomes the error text.
                    if (retParam.status == "02")
                    {
                        // For example, 12.5 becomes "12.50", which is the third part of the wallet
                        // memo.
                        string muny = input.Amount.ToString("0.00");
                        ret.Response = 1;
                        // The card number and reference number are fixed values on this route.
                        ret.CardNo = "99999999999999999999";
                        ret.Amount = input.Amount;
                        ret.ReferenceNo = "123456";
                        ret.OperID = input.OperID;
                        ret.PrintFile = PrintFile;
                        ret.OperName = input.OperName;
                        ret.Memo = Display + "/" + retParam.Msg + "/" + muny.ToString();
                        ret.MessageText = "成功！";
                    }
                    else
                    {
                        ret.MessageText = retParam.Msg;
                    }
                }
                return ret;
            }
            else
            {
                return ret;
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 截取字符串末尾指定位数
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>

        protected string GetLastStr(string str, int num)
        {
            // Keeps the last num characters. For example, ("123456", 4) gives "3456", and a string
            // no longer than num comes back unchanged.
            int twoPartStartIndex = 0;
            if (str.Length > num)
            {
                twoPartStartIndex = str.Length - num;
                str = str.Substring(twoPartStartIndex, num);
            }
            return str;
        }
        /// <summary>
        /// 添加字符串空格拼接
        /// </summary>
        /// <param name="count">添加位数</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces. A count of zero gives an empty string, and a negative count
            // makes PadLeft throw.
            string SpaceStr = string.Empty.PadLeft(count, ' ');
            return SpaceStr;
        }
        ///  将信息写入文件
        /// <param name="strSection"> 节点名称[如[TypeName]]</param>
        /// <param name="strKey"> 键 </param>
        /// <param name="strVal">值 </param>
        /// <param name="strFilePath"> 文件路径 </param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);
        /// <summary>
        /// 往指定节点写入键值对信息
        /// </summary>
        /// <param name="section"> 节点名称 </param>
        /// <param name="key"> 键 </param>
        /// <param name="value"> 值 </param>
        /// <param name="filePath"> 文件路径 </param>
        /// <returns></returns>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            // Writes key=value under [section] in the INI file through the Win32 API and returns
            // the API's result as it is.
            return Bank387.WritePrivateProfileString(section, key, value, filePath);
        }
        /// <summary>
        /// 获取信息
        /// </summary>
        /// <param name="strSection"> 节点名称 </param>
        /// <param name="strKey"> 键 </param>
        /// <param name="strDef"> 默认为空的字符串 </param>
        /// <param name="retVal"></param>
        /// <param name="iSize"></param>
        /// <param name="strfilePath"> 文件路径 </param>
        /// <returns> 长整形 </returns>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);
        /// <summary>
        /// 从指定节点获取键值对信息 
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <param name="filePath"></param>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            // A missing file returns the default without calling the API.
            if (!File.Exists(filePath))
            {
                return def;
            }
            // The buffer holds up to 32767 characters, and the API cuts longer values to fit.
            StringBuilder stringBuilder = new StringBuilder(32767);
            Bank387.GetPrivateProfileString(section, key, def, stringBuilder, 32767, filePath);
            return stringBuilder.ToString();


        }



        /// <summary>
        /// 将空格的地方填补交互格式
        /// </summary>
        /// <param name="str">要填充的字段</param>
        /// <param name="len">填充的字段长度</param>
        /// <param name="ch">填充的字符</param>
        /// <param name="isLeft">左边还是右边填充ch</param>
        /// <returns></returns>
        private string fun(string str, int len, char ch, bool isLeft = true)
        {
            // Left mode keeps the rightmost len characters or pads on the left. For example,
            // ("123", 5, '0') gives "00123" and ("1234567", 5, '0') gives "34567". Right mode
            // keeps the leftmost characters or pads on the right.
            if (isLeft)
            {
                if (str.Length >= (len))
                    return str.Substring(str.Length - len, len);
                else
                    return str.PadLeft(len, ch);
            }
            else
            {
                if (str.Length >= (len))
                    return str.Substring(0, len);
                else
                    return str.PadRight(len, ch);
            }
        }


        #endregion



        #region 结构体
        /// <summary>
        /// This struct holds the values that the card cases append as URI query parameters. Each
        /// case sets only the fields it sends. Strings left unset are null and add nothing when
        /// concatenated.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string channelId;//支付通道
            public string operatorNo;//操作员
            public string outOrderNo;//订单号
            public string combinationNo;//组合号
            public Int64 amount;//交易金额
            public string subject;//商品名称
            public string body;//商品描述
            public string currencyCode;//货币类型
            public string limitPay;//受限支付方式
            public string extendParams;//扩展字段
            public string remark;//备注
            public string outOrderTime;//订单时间
            public string consumeType;//业务类型
            public string oriVoucherNo;//原凭证号
            public string oriReferenceNo;//原交易参考号
            public string oriOutOrderNo;//补打印-原外部订单号
        }
        #endregion




    }

 
}
