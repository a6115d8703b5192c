/*
 * Runs one payment-terminal transaction through a native library and turns the reply into a
 * BankParm. Request maps each TransType to a one-letter code, and CallMeth reads settings from
 * ApiAggrPay.ini, may ask the cashier to choose a card or a scanned code, or to pick a saved
 * pending order, then fills a requestPara/Pay404para pair. CallMeth serialises that pair to JSON
 * and passes it to callTrans, then deserialises the JSON reply into responsePara. A pending status
 * starts a loop that queries the order by number until it settles or times out. On success the
 * result's Memo holds payway/orderNo/amount, and later refunds and voids take that Memo apart on
 * '/'.
 */
using System;
using System.Windows.Forms;
using GalriNex;

using System.IO;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Adapter registered under bank code 404; its nested classes mirror the JSON request and reply
    /// bodies exchanged through callTrans.
    /// </summary>
    public class Bank404 : BankBase
    {
        /// <summary>
        /// Request envelope: CallMeth sets tradetype to 1 for pay, 2 for refund or void and 3 for
        /// query, and sets v to 6 on the card channel (auth code "01") or 3 on the scanned-code
        /// channel.
        /// </summary>
        public class requestPara
        {
            public Pay404para data
            { get; set; }
            public string tradetype
            { get; set; }
            public string v
            { get; set; }

        }
        /// <summary>
        /// Request body; CallMeth fills only the fields the chosen transaction needs and leaves the
        /// others unset.
        /// </summary>
        public class Pay404para
        {
            public string amount
            { get; set; }
            public string out_no
            { get; set; }
            /// <summary>
            /// Channel tag read from ApiAggrPay.ini for the detected wallet type; set only on
            /// scanned-code payments.
            /// </summary>
            public string pmt_tag
            { get; set; }
            public string auth_code
            { get; set; }
            /// <summary>
            /// Set to "1" on card-channel payments and on every card-channel refund or void.
            /// </summary>
            public string call_pos
            { get; set; }
            public string open_id
            { get; set; }
            public string open_key
            { get; set; }
            /// <summary>
            /// Fresh order number for the refund or void itself, while out_no carries the original
            /// payment's order number.
            /// </summary>
            public string refund_out_no
            { get; set; }
        }
        /// <summary>
        /// Reply envelope: errcode "0" means the call was accepted, and data.status then decides
        /// between success ("1"), pending ("2" or "9") and failure (any other value).
        /// </summary>
        public class responsePara
        {
            public Res404para data
            { get; set; }
            public string msg
            { get; set; }
            public string errcode
            { get; set; }
        }
        /// <summary>
        /// Order details in the reply; CallMeth reads only status from it.
        /// </summary>
        public class Res404para
        {
            public string pmt_name
            { get; set; }
            public string pmt_tag
            { get; set; }
            public string ord_mct_id
            { get; set; }
            public string ord_shop_id
            { get; set; }
            public string ord_no
            { get; set; }
            public string ord_type
            { get; set; }
            public string original_amount
            { get; set; }
            public string discount_amount
            { get; set; }
            public string ignore_amount
            { get; set; }
            public string trade_account
            { get; set; }
            public string trade_no
            { get; set; }
            public string trade_amount
            { get; set; }
            public string trade_pay_time
            { get; set; }
            public string status
            { get; set; }
            public string out_no
            { get; set; }
            public string trade_result
            { get; set; }
        }

        /// <summary>
        /// NeedRefNo is false, matching the results below, which leave ReferenceNo empty and
        /// identify the order through Memo.
        /// </summary>
        public Bank404()
        {
            this.BankCode = "404";
            this.BankName = "农信联 商户支付v1.0.4";
            this.NeedRefNo = false;
        }
        /// <summary>
        /// Translates the host TransType into the letter code that CallMeth switches on; both print
        /// types share "P" and Settle uses "0". Any other type returns a message without calling
        /// the library.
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
                case TransType.Query:
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");/////termTransQuery/day

                default: return new BankParm() { MessageText = "不支持此接口" };
            }
        }

        /// <summary>
        /// Native entry point: the JSON goes in as an ANSI-marshalled string and the reply is
        /// written into the caller's byte array. CallMeth treats the return value as the number of
        /// reply bytes.
        /// </summary>
        [DllImport("bankPayDLL.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int callTrans(StringBuilder ls_str_in, byte[] ls_str_out);

        /// <summary>
        /// Builds, sends and interprets one request for the letter code. The code can change from
        /// "C" to "M" when a pending order is recovered, and every later branch tests the updated
        /// code.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ls_return = new BankParm();
            // Response starts at 0 and only the success branch sets it to 1, so every early return
            // reports failure through MessageText alone.
            ls_return.Response = 0;

            StringBuilder sbBuffer = new StringBuilder(Space(2048));
            // Each setting is read from the ini file in bankpaydllpack under the startup folder,
            // with an empty string passed as the default.
            string pmt_tag = BankIniFileHelper.GetLocalSysParam("config", "wxPmtTag", "", Application.StartupPath + "\\bankpaydllpack\\ApiAggrPay.ini");
            string payway_ali = BankIniFileHelper.GetLocalSysParam("config", "alipayPmtTag", "", Application.StartupPath + "\\bankpaydllpack\\ApiAggrPay.ini");
            string payway_yin = BankIniFileHelper.GetLocalSysParam("config", "unionCodePmtTag", "", Application.StartupPath + "\\bankpaydllpack\\ApiAggrPay.ini");//银联渠道号有 小写的 U
            string open_id = BankIniFileHelper.GetLocalSysParam("config", "open_id", "", Application.StartupPath + "\\bankpaydllpack\\ApiAggrPay.ini");
            string open_key = BankIniFileHelper.GetLocalSysParam("config", "open_key", "", Application.StartupPath + "\\bankpaydllpack\\ApiAggrPay.ini");

            // Defaults describe a card-channel transaction (auth code "01"); the scanned-code
            // branch below changes the auth code to "02".
            string payway = "银联卡";
            string this_auth_code = "01";
            string printfile = "";
            string bank_type = "银行卡";
            string this_temp_tag = "";
            string amt = string.Empty;

            Random ran = new Random();
            //订单号
            string transid = DateTime.Now.ToString("yyyyMMddHHmmssfff")
                         + ran.Next(9999999).ToString();

            requestPara Prequestpara = new requestPara();
            Pay404para Ppay404para = new Pay404para();

            // With AutoFlag "2" the cashier picks the method in a dialog. An empty choice cancels,
            // the bank-card choice clears PayCode so the card channel is used, and any other
            // choice takes the dialog's QrCode as PayCode.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 fc = new FrmBankchoose146(ls_transType == "C");
                fc.ShowDialog();
                bank_type = fc.bankNo;
                if (string.IsNullOrEmpty(bank_type))
                {
                    ls_return.MessageText = "收银员取消交易!";
                    return ls_return;
                }
                if (bank_type == "银行卡")
                {
                    input.PayCode = "";
                    bank_type = "银联卡";//扫银联
                    this_auth_code = "01";
                }
                else
                {
                    input.PayCode = fc.QrCode;
                }
            }

            // PayCode "11" on a sale opens today's pending-order list instead of paying. It is
            // tested after the dialog, so a code chosen there can also trigger it.
            if (input.PayCode == "11" && ls_transType == "C")
            { //查询异常订单
                this_auth_code = "02";

                // The file name takes its date from UTC plus 8 hours, so it rolls over at the same
                // moment on every machine whatever the local time zone.
                DateTime timeStampDateTime = DateTime.UtcNow.AddHours(8);
                //今日的异常订单文件
                string fileName = "UnionPayHistoryOrder_" + timeStampDateTime.ToString("yyyy-MM-dd") + ".txt";
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                //今日的异常订单文件全路径
                string hisOrderPath = path + @"\log\UnionPayHistoryOrder\" + fileName;

                if (System.IO.File.Exists(hisOrderPath))
                {
                    FormVerification fvd = new FormVerification();
                    fvd.ShowDialog();

                    string retinfo = fvd.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        ls_return.MessageText = "没有选择订单进行相应查询！";
                        return ls_return;
                    }

                    // The chosen row is info|amount|time|code. The call proceeds only if this
                    // sale's amount formatted with F2 matches the row (12.5 gives "12.50"). It
                    // then becomes a query ("M"): Memo takes the info field, whose second '/' part
                    // the M case sends as the order number.
                    string[] errResArray = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == errResArray[1])
                    {
                        ls_transType = "M";
                        input.Memo = errResArray[0];
                        input.PayCode = errResArray[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        ls_return.MessageText = "金额不一样，无需异常订单查询！";
                        return ls_return;
                    }
                }
                else
                {
                    ls_return.MessageText = "输入条码错误！";
                    return ls_return;
                }
            }


            #region ///判断支付方式和验证条码
            //判断支付方式和验证条码
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    payway = "银联卡";//扫银联
                    this_auth_code = "01";
                }
                else
                {
                    // Codes are accepted only when the untrimmed length is over 12 and the trimmed
                    // length is under 25, for example 18 digits.
                    if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                    {
                        ls_return.MessageText = "请输入正确条码,只支持微信支付宝银联二维码！";
                        return ls_return;
                    }
                    this_auth_code = "02";
                    // An empty classification rejects the code. Each recognised wallet type takes
                    // its channel tag from the ini, and any other type leaves the tag empty.
                    payway = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(payway) || payway == "")
                    {
                        ls_return.MessageText = "只支持微信支付宝银联二维码！";
                        return ls_return;
                    }
                    if (payway == "支付宝")
                        this_temp_tag = payway_ali;
                    else if (payway == "微信")
                        this_temp_tag = pmt_tag;
                    else if (payway == "银联码" || payway == "数字人民币")//数字人民币是特定的银联商户
                        this_temp_tag = payway_yin;
                }
            }
            // Refunds and voids recover the payway from the first '/' field of the original Memo;
            // the two card payway values select the card channel and any other value selects the
            // code channel.
            if (ls_transType == "D" || ls_transType == "R")//退货和撤销
            {
                string[] ls_arry = input.Memo.Split('/');
                payway = ls_arry[0];
                if (ls_arry[0] == "银联卡" || ls_arry[0] == "银联卡退货")
                    this_auth_code = "01";
                else
                    this_auth_code = "02";
            }
            #endregion
            // v depends only on the auth code, so every branch above must have settled the auth
            // code by this point.
            if (this_auth_code == "01")
                Prequestpara.v = "6";////4.3.1 交易类-扫码支付
            else
                Prequestpara.v = "3";////4.1.1 商户主扫交易

            #region//交易方法；
            switch (ls_transType)
            {
                case "C":///消费
                    ls_return.TransType = TransType.Pay;
                    // Amount goes out in cents as a 9-digit zero-padded string: 12.34 becomes 1234
                    // and then "000001234". Convert.ToInt32 rounds a half cent to the nearest even
                    // value and throws above the Int32 range, outside the try below.
                    amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(9, '0');
                    Prequestpara.tradetype = "1";//交易类型 1支付 2退款 3查询
                    Ppay404para.amount = amt;
                    Ppay404para.out_no = transid;
                    Ppay404para.open_id = open_id;
                    Ppay404para.open_key = open_key;
                    if (this_auth_code == "02")
                    {
                        Ppay404para.auth_code = input.PayCode;////用户付款码
                        Ppay404para.pmt_tag = this_temp_tag;////商户优惠渠道
                    }
                    else
                    {
                        // Card-channel payments send no auth_code or pmt_tag, only call_pos.
                        Ppay404para.call_pos = "1";
                    }
                    break;
                case "D":
                case "R":///退货
                    // Voids and refunds both report TransType.Cancel and send tradetype 2; Memo's
                    // second field is the original order number and its third field the paid
                    // amount.
                    ls_return.TransType = TransType.Cancel;
                    DateTime curDateimestr = DateTime.Now;
                    DateTime curDate = curDateimestr.Date;
                    DateTime opDate = input.OperDate.Date;
                    string opDateStr = opDate.Year.ToString()
                        + opDate.Month.ToString().PadLeft(2, '0')
                        + opDate.Day.ToString().PadLeft(2, '0');
                    // Whole calendar days from the operation date to today; 0 means the same day,
                    // which on the card channel is handled as a void.
                    int datediff = (curDate - opDate).Days;
                    amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(9, '0');
                    string[] array_info = input.Memo.Split('/');
                    Prequestpara.tradetype = "2";//交易类型 1支付 2退款 3查询
                    Ppay404para.refund_out_no = transid;
                    Ppay404para.out_no = array_info[1].ToString();
                    if (this_auth_code == "01")
                    {
                        //银行卡退货和撤销都用客户支付金额+流水号，当小于时交易失败。
                        Ppay404para.call_pos = "1";
                        // A same-day card void must cover the full amount and sends no amount
                        // field. The amount is compared as text, and the Memo amount was written
                        // on success by the same SISString.TryStr(Math.Round(...,2)) expression,
                        // so equal amounts give equal text.
                        if (datediff >= 0 && datediff < 1)//撤销
                        {
                            if (SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2)) != array_info[2].ToString())
                            {
                                ls_return.Response = 0;
                                ls_return.MessageText = "银行卡支付不支持部分撤销";
                                return ls_return;
                            }
                            else
                            {
                                Ppay404para.out_no = array_info[1].ToString();
                            }
                        }
                        else//退款
                            Ppay404para.amount = amt;////金额
                    }
                    else
                    {
                        // Code-channel refunds and voids always send the amount, whatever the
                        // date.
                        Ppay404para.out_no = array_info[1].ToString();
                        Ppay404para.amount = amt;////金额
                    }

                    break;
                // Query, settle, print-last and sign-in only set the result type, so their request
                // carries v but no tradetype and an empty data body.
                case "I":////查询
                    ls_return.TransType = TransType.Query;
                    break;
                case "0"://termTransQuery/day 
                    ls_return.TransType = TransType.Settle;
                    break;
                case "P":///上笔交易辅助打印
                    ls_return.TransType = TransType.PrintLast;
                    break;
                case "A":///签到
                    ls_return.TransType = TransType.SignIn;
                    break;
                // Query of a recovered pending order. input.TransType is also rewritten to Query,
                // and out_no is the second '/' part of the Memo taken from the chosen row.
                case "M":///主动查询
                    ls_return.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    string[] wxArr = input.Memo.Split('/');
                    Prequestpara.tradetype = "3";
                    Ppay404para.out_no = wxArr[1].ToString();
                    break;
                default:
                    ls_return.MessageText = "银联接口没有此交易类型";
                    return ls_return;
            }
            #endregion

            string errcode = "";
            string vsp_result = "";
            string vsp_msg = "";
            string vsp_dft3 = "";
            // Read from banksetquery.ini with default "0"; only "1" makes a failed scanned-code
            // sale be written to the error log below.
            string needquery = BankIniFileHelper.GetLocalSysParam("info", "needquery", "0", Application.StartupPath + "\\banksetquery.ini");

            // Reply buffer of 3000 bytes; the library writes its JSON reply here.
            byte[] resultvalue = new byte[3000];
            int lreturn = -1;
            string jsonStr = "";

            try
            {
                Prequestpara.data = Ppay404para;
                string paraJson = HttpClient.SerializeObject_check(Prequestpara);

                // The log copy masks open_key when it is set; the unmasked JSON is what gets sent.
                GLog.WriteLog("银联接口404传入参数：" + (string.IsNullOrEmpty(open_key) ? paraJson : paraJson.Replace(open_key, "******")));
                StringBuilder inbuffer = new StringBuilder(paraJson);
                lreturn = callTrans(inbuffer, resultvalue);
                // lreturn is used as the byte count, so a negative value or one over 3000 makes
                // GetString throw, and the catch turns that into a failure message.
                jsonStr = Encoding.UTF8.GetString(resultvalue, 0, lreturn);
                vsp_dft3 = Unicode2String(jsonStr).ToString();
                GLog.WriteLog("银联接口404传出参数：" + vsp_dft3);
            }
            catch (Exception exx)
            {
                GLog.WriteLog("银联接口404异常：" + exx.Message);
                ls_return.MessageText = "银联接口404异常：" + exx.Message;
                return ls_return;
            }

            string responseStr = jsonStr;
            responsePara resp = HttpClient.DeserializeObject<responsePara>(responseStr);

            errcode = resp.errcode;
            // Refunds and voids count as successful on errcode "0" alone; other types also need
            // status "1", and status "2" or "9" sends them to polling.
            if (errcode == "0")
            {
                if (ls_transType == "D" || ls_transType == "R")
                {
                    vsp_result = "1";
                }
                else if (resp.data.status == "1")
                {
                    vsp_result = "1";
                }
                else if (resp.data.status == "2" || resp.data.status == "9")
                {
                    vsp_result = "2";
                }
                else
                {
                    vsp_result = "0";
                    vsp_msg = "交易取消或失败";
                }
            }
            else
            {
                vsp_result = "0";
                vsp_msg = resp.msg;
            }

            #region//响应码是200 需要订单查询
            int i = 0;
            if (vsp_result == "2")//响应码是200需要订单查询
            {
                ////2.5 订单查询
                requestPara requestPara2 = new requestPara();
                Pay404para pay404para2 = new Pay404para();
                // The poll request uses the same v rule as the first request.
                if (this_auth_code == "01")
                    requestPara2.v = "6";////4.3.1 交易类-扫码支付
                else
                    requestPara2.v = "3";////4.1.1 商户主扫交易
                requestPara2.tradetype = "3";////交易类型 1支付 2退款 3查询
                // The poll queries the order number of the first request: the new transid for a
                // sale, or the stored number for a recovered order.
                pay404para2.out_no = Ppay404para.out_no;///订单号
                requestPara2.data = pay404para2;

                string paraJson2 = HttpClient.SerializeObject_check(requestPara2);

                GLog.WriteLog("银联接口404传入参数：" + paraJson2.ToString());
                StringBuilder inbuffer = new StringBuilder(paraJson2);

                // Pending orders are polled by order number every 2 seconds. The sleep comes before
                // each try, and the 16th pass gives up, so there are at most 15 queries, about 30
                // seconds.
                while (true)
                {
                    i++;
                    System.Threading.Thread.Sleep(2000);
                    if (i > 15)
                    {
                        vsp_msg = "交易超时！";
                        vsp_result = "0";
                        break;
                    }
                    try
                    {
                        sbBuffer = new StringBuilder(Space(2048));
                        resultvalue = new byte[3000];
                        // The same inbuffer is reused on every pass, and each pass gets a fresh
                        // reply buffer.
                        lreturn = callTrans(inbuffer, resultvalue);
                        jsonStr = Encoding.UTF8.GetString(resultvalue, 0, lreturn);
                        vsp_dft3 = Unicode2String(jsonStr).ToString();
                        GLog.WriteLog("银联接口404第" + i.ToString() + "次轮询出参：" + vsp_dft3);
                    }
                    catch (Exception exx2)
                    {
                        GLog.WriteLog("银联接口404异常：" + exx2.Message);
                        ls_return.MessageText = "银联接口404异常：" + exx2.Message;
                        return ls_return;
                    }

                    responseStr = vsp_dft3;
                    responsePara resp2 = HttpClient.DeserializeObject<responsePara>(responseStr);
                    errcode = resp2.errcode;
                    if (errcode == "0")
                    {
                        // Status "1" ends the loop as success; "2" or "9" keeps polling; any other
                        // status with errcode "0" ends the loop as a failure.
                        if (resp2.data.status == "1")
                        {
                            vsp_result = "1";
                            break;
                        }
                        else if (resp2.data.status == "2" || resp2.data.status == "9")
                        {
                            vsp_result = "2";
                            continue;
                        }
                        vsp_result = "0";
                        vsp_msg = "交易失败";
                        break;
                    }
                    vsp_result = "0";
                    vsp_msg = resp2.msg;

                    vsp_msg = Unicode2String(vsp_msg).ToString();
                    break;
                }
            }
            #endregion

            #region///返回
            if (vsp_result == "1")//200
            {
                // Memo built here is what a later refund or void splits on '/', so its field order
                // must stay payway/orderNo/amount.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")//消费
                {
                    string suuid = "";
                    // Placeholder card number of 20 nines; this interface returns no card number.
                    string this_card = "99999999999999999999";
                    string this_amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    // For a recovered order the stored order number is kept, and otherwise the new
                    // transid is used, which for refunds and voids is the refund's own number.
                    // Payway P and order 123 give "P/123/" followed by the amount text.
                    string this_memo = payway + "/" + (ls_transType == "M" ? Ppay404para.out_no : transid) + "/" + this_amt;
                    ls_return.Response = 1;
                    ls_return.CardNo = this_card;
                    ls_return.Amount = input.Amount;
                    ls_return.ReferenceNo = suuid;
                    ls_return.PrintFile = printfile;
                    ls_return.OperID = input.OperID;
                    ls_return.OperName = input.OperName;
                    ls_return.Memo = this_memo;
                    ls_return.MessageText = "";
                }
                else
                {
                    // Query, settle, print and sign-in successes return empty card, reference and
                    // Memo fields and zero amount.
                    ls_return.Response = 1;
                    ls_return.CardNo = "";
                    ls_return.Amount = 0;
                    ls_return.ReferenceNo = "";
                    ls_return.PrintFile = printfile;
                    ls_return.OperID = input.OperID;
                    ls_return.OperName = input.OperName;
                    ls_return.Memo = "";
                    ls_return.MessageText = "";
                }
            }
            else
            {
                // Only failed scanned-code sales are logged, and only when needquery is "1". The
                // entry records flow number, code, payway/transid and the amount with two
                // decimals.
                if (ls_transType == "C" && payway != "银联卡" && needquery == "1")
                {
                    //写本地错误列表
                    GLog.WriteLog_error_new(input.FlowNo, input.PayCode, payway + "/" + transid, input.Amount.ToString("F2"));
                }
                vsp_msg = Unicode2String(vsp_msg).ToString();
                ls_return.Response = 0;
                ls_return.MessageText = "银联接口交易失败，返回码:" + errcode + ":" + vsp_msg;
            }

            return ls_return;
            #endregion
        }

        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer: ("abcdef",
        /// 2) gives "ef" and ("ab", 5) gives "ab".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int index = 0;
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);
            }
            return str;
        }
        /// <summary>
        /// Returns a string of count spaces.
        /// </summary>
        protected string Space(int count)
        {
            string tempstr = string.Empty.PadLeft(count, ' ');
            return tempstr;
        }

        public static string Unicode2String(string source)
        {
            return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled).Replace(
                source, x => string.Empty + Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)));
        }
    }
}
