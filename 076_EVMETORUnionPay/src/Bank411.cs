/*
 * Bank411 is a BankBase implementation that drives a card payment terminal through a native DLL
 * and routes QR-code payments through a separate dialog. Request maps each TransType to a
 * one-letter code. CallMeth uses that code to pick a channel: "01" for card, "02" for QR code.
 * Card requests are built as MisRequest or MisManRequest, serialized, passed to doTransaction, and
 * the JSON reply is read back, where RESULT "0" means success. QR requests are handed to
 * FrmManager_in, whose commonRetParam status "02" means success. Either way a new BankParm is
 * returned, with Response 1 on success and 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using System.Web.Util;
using ICSharpCode.SharpZipLib.Zip;
using EVMETOR.BasicInfoM;

namespace EVMETOR.UnionPay
{
    public class Bank411 : BankBase
    {
        /// <summary>
        /// Loaded from a fixed absolute path. Both buffers are ANSI StringBuilders: the first
        /// carries the serialized request text and the second receives the terminal's JSON reply.
        /// </summary>
        [DllImport(@"c:\gmc\vfiicbcmisdll.dll", EntryPoint = "doTransaction", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int doTransaction(StringBuilder str_input, StringBuilder str_output);

        public Bank411()
        {
            this.BankCode = "411";//银行编码,4位长度
            this.BankName = "惠尔丰工行MIS刷卡V2.0.0.3+扫码V0.0.3";
            this.NeedRefNo = false;//无需输入参考号
        }

        /// <summary>
        /// 银行接口请求
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // CallMeth switches on these codes. PrintLast and PrintTheTrans share "P", and
            // CallMeth later tells them apart by whether ReferenceNo is empty. Settle uses the
            // digit zero, not the letter O.
            switch (input.TransType)
            {
                case TransType.Pay://支付
                    return CallMeth(input, "C");
                case TransType.Cancel://撤销
                    return CallMeth(input, "D");
                case TransType.Return://退货
                    return CallMeth(input, "R");
                case TransType.Query://查询
                    return CallMeth(input, "I");
                case TransType.SignIn://签到
                    return CallMeth(input, "A");
                case TransType.PrintLast://打印最后一笔
                case TransType.PrintTheTrans://打印指定银行的交易
                    return CallMeth(input, "P");
                case TransType.Settle://结算
                    return CallMeth(input, "0");

            }

            // Any other TransType gets a BankParm with only MessageText set, so Response keeps its
            // default value.
            return new BankParm() { MessageText = "没有此接口" };
        }

        /// <summary>
        /// Works in stages: choose transCode from the code and the input, possibly turn a pay into
        /// an "M" history query, generate an order serial, then run the card or QR branch. It may
        /// rewrite input.PayCode, input.Memo and input.TransType, so the caller's object can change
        /// after the call.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Every early return below therefore reports Response 0.
            BankParm ret = new BankParm();
            //返回标示 = 1,应答(POS会发消息给后台)(注意：上送AB平台前，该状态不更新BLL表)   0，未应答   2,取消交易 
            ret.Response = 0;


            String fileName = string.Empty;
            String ls_payCode = string.Empty;
            String transCode = string.Empty;
            string bankNo = string.Empty;
            // The chooser dialog appears only for a pay with AutoFlag "2". An empty bankNo means
            // the cashier closed it without choosing. Picking "银行卡" clears PayCode so that the
            // next block treats the pay as a card payment.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 ffrm = new FrmBankchoose146(ls_transType == "C");
                ffrm.ShowDialog();
                bankNo = ffrm.bankNo; //付款类型
                var qrCode = ffrm.QrCode;
                ffrm.Dispose();
                if (String.IsNullOrEmpty(bankNo))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                else
                {
                    if (bankNo == "银行卡")
                    {
                        input.PayCode = "";
                        transCode = "01";
                    }
                    else
                    {
                        input.PayCode = qrCode;
                        transCode = "02"; //扫码交易
                    }
                }
            }
            // Recomputes transCode from PayCode, overriding any value set by the dialog block. An
            // empty PayCode means card; otherwise Util.confirmPayType must return a non-empty
            // label, which becomes the first field of a QR Memo. "M" only matches here if a caller
            // passes it directly, because the history branch below assigns it later.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ls_payCode = "银联卡";
                    transCode = "01";
                }
                else
                {
                    transCode = "02"; //扫码交易
                    ls_payCode = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(ls_payCode) || ls_payCode == "")
                    {
                        ret.MessageText = "只支持微信支付宝银联二维码！";
                        return ret;
                    }
                }
            }
            // Memo comes from the original sale. Its first slash-separated field is the payment
            // label: "银联卡" for card sales made here, or the confirmPayType label for QR sales. The
            // three QR labels select "02" and everything else selects card. Memo must not be null.
            if (ls_transType == "D" || ls_transType == "R")
            {
                string[] memo = input.Memo.Split('/');
                if (memo[0] == "微信" || memo[0] == "支付宝" || memo[0] == "银联码")
                {
                    transCode = "02";
                }
                else {
                    transCode = "01";
                }
            }
            // Sign-in, settlement, reprint and query always use the card channel.
            if (ls_transType == "A")
            {
                transCode = "01";
            }
            if (ls_transType == "0")
            {
                transCode = "01";
            }
            if (ls_transType == "P")
            {
                transCode = "01";
            }
            if (ls_transType == "I")
            {
                transCode = "01";
            }
            // This branch is reached only if Util.confirmPayType accepted "11" above, since an
            // empty label returns earlier. It looks for today's history file in
            // log\UnionPayHistoryOrder beside the executing assembly. A missing file is reported
            // as a barcode error.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                #region "历史订单查询"
                DateTime now = DateTime.UtcNow;
                // Adding eight hours to UTC fixes the file date regardless of the machine's time
                // zone. For example, 20:00 UTC already falls on the next calendar day.
                DateTime localTime = now.AddHours(8);

                string fileDate = localTime.ToString("yyyy-MM-dd");
                string historyFileName = "UnionPayHistoryOrder_" + fileDate + ".txt";
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string txtLog = path + "\\log\\UnionPayHistoryOrder\\" + historyFileName;
                //判断文件是否存在
                if (System.IO.File.Exists(txtLog))
                {
                    //金额类订单查询
                    FormVerification f3 = new FormVerification();
                    f3.ShowDialog();
                    string lastanswer = f3.retinfo;
                    f3.Dispose();

                    GLog.WriteLog("银联接口查询结果,选中:" + lastanswer);

                    if (string.IsNullOrEmpty(lastanswer))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }

                    // The picked line is pipe-separated and must have at least four fields: field
                    // 0 is the order number, field 1 is the amount, and field 3 is the payment
                    // code. The amount must match input.Amount formatted with "F2" exactly. For
                    // example, 12.5 becomes "12.50".
                    string[] separator = lastanswer.Split(new[] { '|' });

                    if (input.Amount.ToString("F2") == separator[1])
                    {
                        // A match turns the pay into an "M" query on the QR channel using the
                        // stored order number. An empty field 3 marks a card order, which is
                        // refused.
                        ls_transType = "M";
                        input.Memo = separator[0];
                        input.PayCode = separator[3];//设置下查询交易是刷卡还是扫码
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        //刷卡交易核销，是misPos下发的，不能取消
                        if (string.IsNullOrEmpty(separator[3]))
                        {
                            transCode = "01";
                            ret.MessageText = "刷卡不支持核销！";
                            return ret;
                        }
                        else
                        {
                            transCode = "02";
                        }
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
                #endregion
            }
            #region "自动生成参数"
            // T_Code is today's local date as yyyyMMdd and is stored in the card Memo as the
            // transaction date. serialNumber is a 14-digit local timestamp plus 10 digits from
            // ro.Next(9), appended one per loop, giving 24 characters in total. It is sent as
            // EXT_ORDER_NO.
            string T_Code = DateTime.Now.ToString("yyyyMMdd");

            string RandomRes = String.Empty;
            Random ro = new Random();
            while (RandomRes.Length < 10)
            {
                RandomRes = RandomRes + ro.Next(9);
            }

            string serialNumber = DateTime.Now.ToString("yyyyMMddHHmmss");

            serialNumber = serialNumber + RandomRes;
            #endregion

            if (transCode == "01") //刷卡交易
            {

                #region "刷卡交易"
                MisRequest req = new MisRequest();
                MisManRequest reqman = new MisManRequest();
                StringBuilder str_output = new StringBuilder();
                string fn = "";
                string printStr = string.Empty;
                // amount starts as a whole number of cents. For example, 12.50 gives "1250". The
                // pay, cancel and return cases replace it with a two-decimal string such as
                // "12.50".
                int amt = Convert.ToInt32(input.Amount * 100);
                String amount = amt.ToString();
                switch (ls_transType)
                {
                    // A card pay is sent as MULTI_PURCHASE with a one-entry TRANS_LIST of
                    // PURCHASE. A non-empty PayCode at this point is rejected.
                    case "C": //消费，撤销，冲正，脱机退货(TC上送),退货，充值
                        ret.TransType = TransType.Pay;
                        decimal m_aomt = input.Amount.TryDec();
                        amount = m_aomt.ToString("#0.00");
                        if (string.IsNullOrEmpty(input.PayCode))
                        {
                            List<String> listString = new List<String> { };
                            listString.Add("PURCHASE");
                            req.TRANSTYPE = "MULTI_PURCHASE";
                            req.TRANS_LIST = listString;
                            req.EXT_ORDER_NO = serialNumber;
                            req.AMOUNT = amount;
                            req.CARDINFO_CONFIRM = true;
                        }
                        else
                        {
                            ret.MessageText = "刷卡通道不支持扫码类型";
                            return ret;
                        }
                        break;
                    case "R":
                    case "D": //消费，撤销，冲正，脱机退货(TC上送),退货，充值
                        ret.TransType = TransType.Cancel;

                        // Compares calendar dates only. A result of 0 days, meaning a same-day
                        // sale, sends POS_VOID with just the old reference number. Any other
                        // result, including a later or future OperDate, sends REFUND with the
                        // reference, terminal and date from Memo fields 1 to 3. Those fields match
                        // the card Memo layout "银联卡/ref/term/date/serial" written on success. For
                        // example, a sale made yesterday gives 1 day and is sent as REFUND.
                        DateTime nowTime = DateTime.Now.Date;
                        DateTime operTime = input.OperDate.Date;
                        int days = (nowTime - operTime).Days;
                        amount = input.Amount.TryDec().ToString("#0.00");

                        String[] inputInfo = input.Memo.Split(new[] { '/' });

                        if (days >= 0 && days < 1)
                        {
                            ret.TransType = TransType.Cancel;
                            req.TRANSTYPE = "POS_VOID";
                            req.EXT_ORDER_NO = serialNumber;
                            req.AMOUNT = amount;
                            req.CARDINFO_CONFIRM = true;
                            req.OLD_REF_NO = inputInfo[1].ToString();
                        }
                        else
                        {
                            ret.TransType = TransType.Return;
                            req.TRANSTYPE = "REFUND";
                            req.EXT_ORDER_NO = serialNumber;
                            req.AMOUNT = amount;
                            req.CARDINFO_CONFIRM = true;
                            req.OLD_REF_NO = inputInfo[1].ToString();
                            req.OLD_TERM_NO = inputInfo[2].ToString();
                            req.OLD_TRANS_DATE = inputInfo[3].ToString();
                        }
                        break;



                    case "I": //查
                        ret.TransType = TransType.Query;
                        req.TRANSTYPE = "INTEGRAL_QUERY";
                        req.EXT_ORDER_NO = serialNumber;
                        break;

                    case "0": //结算
                        ret.TransType = TransType.Settle;
                        req.TRANSTYPE = "SETTLEMENT";
                        break;


                    case "P": //打印最后一笔,打印特定的单据
                        ret.TransType = TransType.PrintLast;
                        // Both print modes send REPRINT with FOR_SUCCESS true. Only a non-empty
                        // ReferenceNo adds OLD_REF_NO and reports PrintTheTrans. ReferenceNo must
                        // not be null.
                        if (input.ReferenceNo.Length > 0)
                        {
                            ret.TransType = TransType.PrintTheTrans;
                            reqman.CMD = "REPRINT";
                            reqman.OLD_REF_NO = input.ReferenceNo;
                            reqman.FOR_SUCCESS = true;
                        }
                        else
                        {
                            reqman.CMD = "REPRINT";
                            reqman.FOR_SUCCESS = true;
                        }
                        break;
                    // Sign-in sends LOGON and carries the generated serial as its order number.
                    case "A":
                        ret.TransType = TransType.SignIn;
                        reqman.CMD = "LOGON";
                        reqman.EXT_ORDER_NO = serialNumber;
                        break;


                    default:
                        ret.MessageText = "不支持此交易类型";
                        return ret;
                }
                JObject retJson;
                string responseString = "";
                try
                {
                    string utf8_text = "";
                    if (File.Exists(fn))
                    {
                        File.Delete(fn);
                    }
                    string parms = "";
                    // Print and sign-in use the CMD-style MisManRequest. Every other card request
                    // uses MisRequest.
                    if (ls_transType == "P" || ls_transType == "A")
                    {
                        parms = HttpClient.SerializeObject_check(reqman);
                    }
                    else
                    {
                        parms = HttpClient.SerializeObject_check(req);
                    }

                    GLog.WriteLog("刷卡传入参数：" + parms.ToString());

                    StringBuilder str_input = new StringBuilder(parms);
                    doTransaction(str_input, str_output);

                    responseString = str_output.ToString().Trim();

                    byte[] bb = Encoding.GetEncoding("GB2312").GetBytes(responseString);
                    string b2utf8 = Encoding.UTF8.GetString(bb); ;

                    utf8_text = Unicode2String(b2utf8).ToString();
                    GLog.WriteLog("刷卡传出参数：" + utf8_text);
                }
                catch (Exception ex)
                {
                    // Config.IsCancelPay is set true here and again in finally, so it is true
                    // after this block whether the native call succeeded or threw.
                    Config.IsCancelPay = true;
                    GLog.WriteLog("连接银联pos失败:" + ex.Message);
                    ret.MessageText = "连接银联pos失败:" + ex.Message;
                    return ret;
                }
                finally
                {
                    Config.IsCancelPay = true;
                }
                try
                {
                    // A parse error, including a reply that is not a JSON object, is logged and
                    // becomes a null retJson. That leads to the invalid-data message with Response
                    // 0.
                    retJson = (JObject)JsonConvert.DeserializeObject(responseString.ToString());
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("银联pos返回数据解析失败:" + ex.Message);
                    retJson = null;
                }
                if (retJson == null)
                {
                    ret.MessageText = "银联pos返回数据无效";
                    return ret;
                }
                // RESULT must be present in the reply. The value is compared as a string, and only
                // "0" counts as success.
                var result = retJson["RESULT"].ToString();
                if (result == "0")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // An empty PAN is replaced by a 19-digit placeholder. Memo is built as
                        // label/ref/term/date/serial so that a later cancel or return can split it
                        // and read fields 1 to 3.
                        string CardNo = retJson["PAN"].ToString();
                        if (CardNo.Length == 0)
                        {
                            CardNo = "9999999999999999999";
                        }
                        string ref_no = retJson["REF_NO"].ToString();
                        string term_no = retJson["TERM_NO"].ToString();
                        ret.Response = 1;
                        ret.CardNo = CardNo;
                        ret.Amount = input.Amount; //交易金额
                        ret.ReferenceNo = ref_no;
                        ret.TerminalNo = term_no;
                        ret.PrintFile = fileName;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = "银联卡/" + ref_no + "/" + term_no + "/" + T_Code + "/" + serialNumber;
                        ret.MessageText = "";
                    }
                    else if (ls_transType == "P" || ls_transType == "0")//打印钱数填写
                    {
                        ret.Response = 1;
                        ret.CardNo = "9999999999999999999";
                        ret.Amount = input.Amount; //交易金额
                        ret.ReferenceNo = "";
                        ret.PrintFile = fileName;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = "";
                        ret.MessageText = "";
                    }
                    else
                    {

                        ret.Response = 1;
                        ret.CardNo = "9999999999999999999";
                        ret.Amount = input.Amount; //交易金额
                        ret.ReferenceNo = "";
                        ret.PrintFile = "";
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = "";
                        ret.MessageText = "";
                    }

                }
                else
                {
                    // On failure the terminal's RESULT code and DESCRIPTION text are shown
                    // together to the cashier.
                    string DESCRIPTION = retJson["DESCRIPTION"].ToString();
                    ret.Response = 0;
                    ret.MessageText = "返回码:" + result + ",详细信息如下:\r\n" + DESCRIPTION;
                }
                #endregion
            }
            else //扫码交易
            {

                #region "扫码交易,单笔扫码交易返回码是00成功，需要核实再做取消"
                // Every QR case opens FrmManager_in with input, whose TransType tells the dialog
                // which operation to run. Only status "02" counts as success. A successful result
                // gets the fixed ReferenceNo "123456" and a Memo of label/Ret.Msg, which a later
                // cancel or return splits on '/'.
                commonRetParam Ret = new commonRetParam();//解析返回
                switch (ls_transType)
                {
                    case "C": //消费，撤销，冲正，脱机退货(TC上送),退货，充值
                        FrmManager_in fm = new FrmManager_in(input); fm.ShowDialog();
                        Ret = fm.Ret;
                        fm.Dispose();
                        if (Ret.status == "02")
                        {
                            ret.Response = 1;
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            ret.Memo = ls_payCode + "/" + Ret.Msg;
                        }
                        else
                        {
                            ret.Response = 0;
                            ret.MessageText = Ret.Msg;
                        }
                        break;
                    case "R":
                    case "D": //消费，撤销，冲正，脱机退货(TC上送),退货，充值
                        // Memo needs at least two slash fields, and the first field supplies the
                        // label for the new Memo. Both cancel and return set TransType to Return
                        // before opening the dialog, so a same-day QR cancel is also sent as a
                        // return.
                        String[] input_memo = input.Memo.Split('/');
                        if (input_memo.Length > 1)
                        {
                            ls_payCode = input_memo[0];
                            ret.TransType = TransType.Return;
                            input.TransType = TransType.Return;
                            FrmManager_in fmm = new FrmManager_in(input);
                            fmm.ShowDialog();
                            Ret = fmm.Ret;
                            fmm.Dispose();
                            if (Ret.status == "02")
                            {
                                ret.Response = 1;
                                ret.OperDate = input.OperDate;
                                ret.Amount = input.Amount;
                                ret.CardNo = "9999999999999999999";
                                ret.OperID = input.OperID;
                                ret.MerchantNo = input.MerchantNo;
                                ret.ReferenceNo = "123456";
                                ret.Memo = ls_payCode + "/" + Ret.Msg;
                            }
                            else
                            {
                                ret.Response = 0;
                                ret.MessageText = Ret.Msg;
                            }
                        }
                        else
                        {
                            ret.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);
                            ret.MessageText = "Memo信息有误";
                            return ret;
                        }
                        break;
                    case "M": //异常订单查询
                        // input.Memo and input.PayCode here hold the order number and payment code
                        // taken from the picked history line.
                        ret.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in fmmm = new FrmManager_in(input); fmmm.ShowDialog();
                        Ret = fmmm.Ret;
                        fmmm.Dispose();
                        if (Ret.status == "02")
                        {
                            ret.Response = 1;
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            ret.Memo = ls_payCode + "/" + Ret.Msg;
                        }
                        else
                        {
                            ret.Response = 0;
                            ret.MessageText = Ret.Msg;
                        }
                        break;
                    default:
                        ret.Response = 0;
                        ret.MessageText = "不支持此交易类型";
                        return ret;
                }
                #endregion
            }
            return ret;
        }
        public static string Unicode2String(string source)
        {
            return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled).Replace(
                source, x => string.Empty + Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)));
        }

        /// <summary>
        /// Returns count spaces. A count of 0 gives an empty string, and a negative count makes
        /// PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// Passes all arguments to Util.fun and returns that string's characters as an array.
        /// </summary>
        private char[] fun(string str, int len, char ch, bool isLeft = true)
        {

            return Util.fun(str, len, ch, isLeft).ToCharArray();
        }

        #region 批处理请求
        /// <summary>
        /// Card-channel request for pay, void, refund and query. Its property names are serialized
        /// into the request text, and CallMeth fills only the properties each transaction type
        /// needs.
        /// </summary>
        public class MisRequest
        {
            /// <summary>
            /// 交易类型/银行卡消费类型
            /// </summary>
            public string TRANSTYPE { get; set; }
            /// <summary>
            /// 前置订单号
            /// </summary>
            public string EXT_ORDER_NO { get; set; }
            /// <summary>
            /// 交易组合
            /// </summary>
            public List<string> TRANS_LIST { get; set; }
            /// <summary>
            /// 交易金额
            /// </summary>
            public string AMOUNT { get; set; }
            /// <summary>
            /// 是否确认卡信息
            /// </summary>
            public bool CARDINFO_CONFIRM { get; set; }
            /// <summary>
            /// 账户信息
            /// </summary>
            public string BILL_INFO { get; set; }
            /// <summary>
            /// 原参考号
            /// </summary>
            public string OLD_REF_NO { get; set; }
            /// <summary>
            /// 原终端号
            /// </summary>
            public string OLD_TERM_NO { get; set; }
            /// <summary>
            /// 原交易日期
            /// </summary>
            public string OLD_TRANS_DATE { get; set; }
            /// <summary>
            /// 银行卡号
            /// </summary>
            public string PAN { get; set; }
            /// <summary>
            /// 卡有效期
            /// </summary>
            public string EXP_DATE { get; set; }


        }

        

        /// <summary>
        /// Card-channel command request, used only for REPRINT and LOGON. CallMeth picks this type
        /// when the code is "P" or "A".
        /// </summary>
        public class MisManRequest
        {
            /// <summary>
            /// 交易类型
            /// </summary>
            public string CMD { get; set; }
            /// <summary>
            /// 前置订单号
            /// </summary>
            public string EXT_ORDER_NO { get; set; }
            /// <summary>
            /// 原参考号
            /// </summary>
            public string OLD_REF_NO { get; set; }
            /// <summary>
            /// 是否进行二次交易 2.0.0.2 增加
            /// </summary>
            public bool FOR_SUCCESS { get; set; }

        }
        #endregion




    }
}
