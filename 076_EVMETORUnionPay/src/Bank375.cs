/*
 * Runs one card or scan-code transaction through a native trade function and turns its JSON reply
 * into a result record. Request maps each transaction kind to a one-letter code and passes it to
 * CallMeth. CallMeth picks the card ("01") or scan-code ("02") path and fills a Pay375info for it.
 * It serializes that object, calls PosDoTrade with a preallocated output buffer, and reads
 * StatusCode and Msg from the reply. When a payment fails or its outcome is unknown, it keeps
 * asking the cashier whether to query the same order number again. On success it builds a
 * slash-separated Memo, and later cancel and return requests split that Memo to get back the
 * original reference and date.
 */
using BankUtil;
using dotNetPOS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.UnionPay;
using GalriNex;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank adapter whose only entry point is Request. All transaction state lives in locals of
    /// CallMeth, so calls share nothing beyond the identity fields set in the constructor.
    /// </summary>
    public class Bank375 : BankBase
    {

        /// <summary>
        /// The native library is bound by absolute path with ANSI strings and stdcall. The first
        /// builder carries the request JSON and the second receives the reply. Callers give the
        /// second builder 2048 spaces of content first, because a marshalled StringBuilder offers
        /// the native side only its capacity. Callers read only that buffer and do not check the
        /// returned UInt32.
        /// </summary>
        [DllImport("C:\\gmc\\XgdTrade.dll", CharSet = CharSet.Ansi, EntryPoint = "PosDoTrade", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 PosDoTrade(StringBuilder ls_str_in, StringBuilder ls_str_out);
        /// <summary>
        /// Sets the identity that BankBase exposes. NeedRefNo is false, so this bank is flagged as
        /// not needing a reference number supplied with the request.
        /// </summary>
        public Bank375()
        {
            base.BankCode = "375";
            base.BankName = "广西农信COMPOS(V2.2)";
            base.NeedRefNo = false;
        }

        /// <summary>
        /// Turns the public TransType into the one-letter code that CallMeth branches on. Pay
        /// becomes "C", Cancel "D", Return "R", Query "I", SignIn "A", both print kinds "P" and
        /// Settle "0". The internal code "M", a re-query of an earlier order, is never produced
        /// here; CallMeth creates it itself.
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

                //交易总计
                case TransType.Settle:
                    return CallMeth(input, "0");
                

                // Any other kind gets a BankParm with only a message set, so Response keeps its
                // default value.
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
            
        }
        /// <summary>
        /// JSON request body sent to PosDoTrade. Its property names match the keys read back from
        /// the reply (StatusCode, Msg, SysRefNo, TraceNo, TranDateTime, CardNo, PymtTp). Each
        /// transaction sets only the fields it needs and leaves the rest null.
        /// </summary>
        public class Pay375info
        {
            ///业务码(接入层业务代码，必填)
            public int TransCode { get; set; }
            /// <summary>
            ///响应码（必填）
            /// </summary>
            public string StatusCode { get; set; }
            /// <summary>
            /// 返回信息（必填）
            /// </summary>
            public string Msg { get; set; }

            /// <summary>
            /// 交易金额
            /// </summary>
            public string TranAmt { get; set; }
            
            /// <summary>
            /// 代理平台订单号
            /// </summary>
            public string AppOrderNo { get; set; }
            /// <summary>
            /// pos订单号
            /// </summary>
            public string TraceNo { get; set; }
            /// <summary>
            /// 批次号
            /// </summary>
            public string BatchNo { get; set; }
            /// <summary>
            /// 终端号
            /// </summary>
            public string TerminalId { get; set; }
            /// <summary>
            /// 商户号
            /// </summary>
            public string MerchantId { get; set; }
            /// <summary>
            /// 交易时间 yyyyMMddHHmmss
            /// </summary>
            public string TranDateTime { get; set; }
            /// <summary>
            /// 系统参考号
            /// </summary>
            public string SysRefNo { get; set; }
            /// <summary>
            /// 授权码
            /// </summary>
            public string SysAuthCode { get; set; }
            /// <summary>
            /// 卡号  
            /// </summary>
            public string CardNo { get; set; }

            /// <summary>
            /// 支付方式
            /// </summary>
            public string PymtTp { get; set; }
            /// <summary>
            /// 退货时传入，原交易日期
            /// </summary>
            public string OrgTranDate { get; set; }
            /// <summary>
            /// 扫码时候的二维码信息
            /// </summary>
            public string ScanCode { get; set; }

        }
        /// <summary>
        /// Decides the payment path, builds and sends the request, handles the re-query loop and
        /// fills the result. Response starts at 0 and is set to 1 only when a reply carries
        /// StatusCode "00". Each early return leaves a MessageText that explains why.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            ret.Response = 0;
            string ls_tempfile = "";
            string ls_payType = "";
            string ls_payName = "";
            string bankNo = string.Empty;

            // The order number is the 17-character millisecond timestamp plus a number from
            // Random.Next(100, 999). The upper bound is exclusive, so that number is 100 to 998
            // and always has three digits, which gives a 20-character appOrderNo.
            DateTime d = DateTime.Now;	// 创建当前日期
            string strDate = d.ToString("yyyyMMddHHmmssfff");// 依据pattern字符串格式化当前日期
            string refno = string.Empty;

            //取出3位随机数
            Random rd = new Random();
            refno = rd.Next(100, 999).ToString();
            string appOrderNo = strDate + refno;


            Pay375info pay_info = new Pay375info();
            // Unless the history lookup below replaces it, the request carries this number, and
            // the re-query loop sends it again. Every WriteLog_error_new failure entry logs the
            // local appOrderNo, even after AppOrderNo has been changed.
            pay_info.AppOrderNo = appOrderNo;


            #region 根据选择支付接口过滤交易
            // On a payment with AutoFlag "2" the cashier picks the method in a dialog. An empty
            // bankNo means the dialog was cancelled. "银行卡" clears PayCode so the card path is
            // taken. Any other choice takes the QR code from the dialog as PayCode.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 frmb = new FrmBankchoose146(ls_transType == "C" ? true : false);
                frmb.ShowDialog();
                bankNo = frmb.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                if (bankNo == "银行卡")
                {
                    input.PayCode = "";
                    ls_payType = "01";
                }
                else
                {
                    input.PayCode = frmb.QrCode;
                    ls_payType = "02";
                }
            }

            #endregion

            #region 确认支付方式
           
            // For a payment or re-query, an empty PayCode means card. Otherwise
            // Util.confirmPayType must give back a non-empty name for the scanned code, and that
            // name becomes ls_payName, which the scan success path writes into the Memo's first
            // field.
            if (ls_transType == "C" || ls_transType == "M")
            {
                
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ls_payName = "银联卡";
                    ls_payType = "01";
                }
                else
                {
                    ls_payType = "02";
                    ls_payName = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(ls_payName) || ls_payName == "")
                    { ret.MessageText = "只支持微信支付宝银联二维码！"; return ret; }
                }
            }
            // Cancel and return read the method from the first field of the Memo that an earlier
            // success wrote. Either card label selects the card path, and any other label, such as
            // a scan payment name, selects the scan path.
            if (ls_transType == "D" || ls_transType == "R")
            {
                string[] ls_data = input.Memo.Split('/');
                ls_payName = ls_data[0];
                if (ls_payName == "银联卡" || ls_payName == "银行卡")
                {
                    ls_payType = "01";
                }
                else
                    ls_payType = "02";
            }
            // Sign-in, settle, print and balance query have no scan form, so they always take the
            // card path.
            if (ls_transType == "A" || ls_transType == "0" || ls_transType == "P"|| ls_transType == "I")
            {
                ls_payType = "01";
            }
            #endregion



            //查询异常订单 使用
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The date used in the file name comes from UTC plus eight hours, not from the
                // machine's local time zone. A recovery lookup therefore finds the same day's file
                // wherever the clock is set.
                d = DateTime.UtcNow;
                DateTime nowBeiJing = d.AddHours(8);
                string fileName = "UnionPayHistoryOrder_" + nowBeiJing.ToString("yyyy-MM-dd") + ".txt";
                string rootEarth = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);//获取应用程序路径
                string filePath = rootEarth + @"\log\UnionPayHistoryOrder\" + fileName;
                // The recovery lookup needs only that today's history file exists. If it is
                // missing, the special PayCode is rejected as a bad code.
                if (File.Exists(filePath))
                {
                    //读取文件中字符串，选择需要查询的订单

                    FormVerification yzm = new FormVerification();
                    yzm.ShowDialog();
                    string retInfo = yzm.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retInfo);
                    
                    
                    if (string.IsNullOrEmpty(retInfo)) { ret.MessageText = "没有选择订单进行相应查询！"; return ret; }

                    // The selected line is split on '|'. Field 0 is the old order number, field 1
                    // the amount, and field 3 the scan code, which is empty for card. The line
                    // needs at least four fields. For an input of 12.5, field 1 must read "12.50"
                    // exactly, because the comparison is against Amount.ToString("F2").
                    string[] retinfo = retInfo.Split('|');
                    if (input.Amount.ToString("F2") == retinfo[1])
                    {
                        // The request now becomes an "M" re-query. Field 3 decides the card or
                        // scan path: an empty field means card.
                        ls_transType = "M";
                        input.Memo = retinfo[0];
                        input.PayCode = retinfo[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        if (string.IsNullOrEmpty(retinfo[3]))
                        {
                            ls_payType = "01";
                        }
                        else
                        {
                            ls_payType = "02";
                        }
                        // The outgoing order number becomes the historical one. The local
                        // appOrderNo stays unchanged, and the re-query loop resends that local
                        // value.
                        pay_info.AppOrderNo = retinfo[0];

                    }
                    else
                    {
                        ret.MessageText = "金额不一样，无需异常订单查询！";
                        return ret;
                    }

                }
                else
                {
                    ret.MessageText = "输入条码错误！"; return ret;
                }

            }

            // Card path. The switch sets TransCode and fields for each code, and codes this path
            // does not support return before any native call.
            if (ls_payType == "01")
            {

                ls_tempfile = "";
                switch (ls_transType)
                {
                    case "C":
                        ret.TransType = TransType.Pay;
                        // The amount is converted to cents and left-padded to 12 digits. For
                        // example, 12.34 gives 1234, which becomes "000000001234". Convert.ToInt32
                        // rounds the product and does not truncate it.
                        pay_info.TranAmt = fun(Convert.ToInt32(input.Amount * 100).ToString(), 12, '0');
                        // With no scan code the card TransCode is used. A scan code reaching this
                        // path is still checked by confirmPayType and gets the scan TransCode.
                        if (string.IsNullOrEmpty(input.PayCode))//不输入条码则是银行卡方式
                        {
                            bankNo = "银行卡";
                            pay_info.TransCode = 120; }
                        else {
                            string ls_scanType = Util.confirmPayType(input.PayCode);
                            if (string.IsNullOrEmpty(ls_scanType) || ls_scanType == "")
                            { ret.MessageText = "只支持微信支付宝银联二维码！"; return ret; }
                            bankNo = ls_scanType;
                            pay_info.TransCode = 131;}
                        break;

                    // Cancel and return are both sent as one card refund TransCode, and the result
                    // reports TransType.Return. The Memo needs at least five fields: field 0 is
                    // the method, field 1 the system reference and field 4 the original month and
                    // day.
                    case "D"://撤销
                    case "R"://退货
                        if (input.Memo.Length <= 0)
                        {
                            GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                            ret.MessageText = "Memo信息解析有误";
                            return ret;
                        }
                        string[] data = input.Memo.Split('/');
                        bankNo = data[0].Trim();
                        if (bankNo == "银联卡" || bankNo == "银行卡")
                        {
                            ret.TransType = TransType.Return;
                            pay_info.TransCode = 122;
                            pay_info.TranAmt = fun(Convert.ToInt32(input.Amount * 100).ToString(), 12, '0');
                            // Field 4 is the SaleDate that the success path cut from TranDateTime:
                            // characters 4 to 7 of yyyyMMddHHmmss, which are MMdd.
                            pay_info.OrgTranDate = data[4].Trim();
                            pay_info.SysRefNo = data[1].Trim();
                        }
                        else
                        {
                            GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                            ret.MessageText = "Memo信息解析有误";
                            return ret;
                        }
                        break;
                    // Balance query is rejected before any native call, and Response stays 0.
                    case "I":
                        ret.TransType = TransType.Query;
                        ret.MessageText = "不支持查询余额交易";
                        return ret;
                    case "0":
                        ret.TransType = TransType.Settle;
                        pay_info.TransCode = 127;
                        break;
                    case "P":
                        ret.MessageText = "不支持重打印票据";
                        return ret;
                    case "A":
                        ret.TransType = TransType.SignIn;
                        pay_info.TransCode = 190;
                        break;
                    // The re-query also rewrites input.TransType, so the caller's object reflects
                    // the change as well as ret.
                    case "M":
                        ret.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        pay_info.TransCode = 128;
                        break;
                    default:
                        ret.MessageText = "不支持此交易类型";
                        return ret;
                }

                // The output builder starts as 2048 spaces, which gives the native call room to
                // write. The reply is trimmed afterwards, so the unused padding disappears.
                string rspMsg = Util.Space(1024);
                StringBuilder jpar = new StringBuilder(Space(2048));
                try
                {
                    if (File.Exists(ls_tempfile))
                    {
                        File.Delete(ls_tempfile);
                    }

                    // The request JSON is logged before the call and the raw buffer after it, so
                    // both sides of each exchange appear in the log.
                    string jsonpar = HttpClient.SerializeObject(pay_info);
                    GLog.WriteLog("传入参数：" + jsonpar.ToString());
                    StringBuilder parm = new StringBuilder(jsonpar);
                    PosDoTrade(parm, jpar);
                    GLog.WriteLog("输出数据: " + jpar.ToString());
                }
                catch (Exception ex)
                {
                    // A failed call is logged with flow number, pay code, order number and amount,
                    // and the method returns Response 0 without retrying.
                    GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                    ret.Response = 0;
                    GLog.WriteLog("银联接口异常：" + ex.Message);
                    ret.MessageText = "银联接口异常：" + ex.Message;
                    return ret;
                }
                // bContinue records that the payment outcome is unknown or failed, so the cashier
                // should be offered a re-query. An empty reply sets it, and so does a parsed reply
                // whose StatusCode is not "00".
                bool bContinue = false;
                rspMsg = jpar.ToString().Trim();
                if (rspMsg.Length < 1)
                {
                    bContinue = true;
                    if (ls_transType == "C" && ls_payType == "01")//不是撤销和退货交易
                    {
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                    }
                }
                else
                {
                    JObject retObj = (JObject)JsonConvert.DeserializeObject(rspMsg.ToString());
                    if (retObj == null)
                    {
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                        ret.MessageText = "返回数据异常";
                        return ret;
                    }
                    // StatusCode "00" is the only success value on either path. Msg is shown to
                    // the cashier or added to the failure text.
                    string rsp_Code = retObj["StatusCode"].ToString().Trim();// 响应代码
                    string rsp_Param = retObj["Msg"].ToString().Trim();// 响应中文信息
                    if (rsp_Code != "00" && ls_payType=="01")
                    {

                        bContinue = true;
                        MessageBox.Show("银联接口返回:" + rsp_Param);
                        if (ls_transType == "C" && ls_payType == "01")//不是撤销和退货交易
                        {
                            GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                        }
                    }
                }

                //当响应结果是失败，而且交易是支付交易，弹出补录选择框
                if (ls_transType == "C" && ls_payType == "01")
                {
                    // Only card payments loop here. Each pass waits 500 ms and asks the cashier
                    // whether to query again. "否" or an empty answer ends the loop with Response 0
                    // and a warning that the terminal's own result decides. Any other answer
                    // resends the request as a query. The loop ends only on a "00" reply or a
                    // cashier cancel.
                    while (bContinue == true)
                    {
                        System.Threading.Thread.Sleep(500);
                        FrmBankSelectquery0981 frmbank = new FrmBankSelectquery0981();
                        frmbank.ShowDialog();
                        string isQuery = frmbank.bankNo;
                        frmbank.Dispose();
                        if (isQuery == "否" || isQuery == "")
                        {
                            GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                            ret.MessageText = "刷卡类取消交易";
                            GLog.WriteLog(ret.MessageText);
                            System.Windows.Forms.MessageBox.Show("刷卡类取消交易,实际交易结果以机器为准！");
                            return ret;
                        }
                        try
                        {

                            // The same Pay375info is reused with the query TransCode. Amount and
                            // other fields set earlier go along unchanged.
                            pay_info.TransCode = 128;
                            // AppOrderNo is reset to the number generated for this call, so the
                            // query targets the order just attempted. After a history lookup, this
                            // replaces the historical number.
                            pay_info.AppOrderNo = appOrderNo;
                            string jsonpar = HttpClient.SerializeObject_new(pay_info);
                            GLog.WriteLog("补录传入参数为：" + jsonpar);
                            StringBuilder parm = new StringBuilder(jsonpar);
                            Util.Space(1024);
                            // Each attempt gets a fresh 2048-space buffer, so no text from an
                            // earlier reply can be left in it.
                            StringBuilder jpar_new = new StringBuilder(Space(2048));
                            PosDoTrade(parm, jpar_new);
                            rspMsg = jpar_new.ToString().Trim();
                            GLog.WriteLog("补录传出参数为：" + rspMsg.ToString());

                            if (rspMsg.Length < 1)
                            {
                                bContinue = true;
                            }
                            else
                            {

                                JObject retObj = (JObject)JsonConvert.DeserializeObject(rspMsg.ToString());
                                if (retObj == null)
                                {
                                    bContinue = true;
                                }
                                else
                                {
                                    string rsp_Code = retObj["StatusCode"].ToString().Trim();// 响应代码
                                    // Only "00" ends the loop. Any other code is shown, and the
                                    // cashier is asked again.
                                    if (rsp_Code == "00")
                                    {
                                        bContinue = false;
                                    }
                                    else
                                    {
                                        bContinue = true;
                                        string rsp_Param = retObj["Msg"].ToString().Trim();// 响应中文信息
                                        MessageBox.Show("银联接口返回:" + rsp_Param);
                                    }
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            // On this path a failure during the query is logged and shown, but
                            // bContinue stays true, so the loop asks the cashier again and does
                            // not return.
                            GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                            string errmeg = "连接银联pos失败:" + ex.Message;
                            MessageBox.Show(errmeg);
                            GLog.WriteLog("银联接口异常：" + errmeg);
                        }
                    }
                }
                //解析响应报文
                rspMsg = rspMsg.Trim();
                // rspMsg now holds the last reply received, either the first call's or the latest
                // query's. An empty value means no usable reply ever arrived.
                if (rspMsg.Length < 1)
                {
                    GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                    ret.Response = 0;
                    ret.MessageText = "交易失败，响应数据为空";
                }
                else
                {
                    JObject retObj = (JObject)JsonConvert.DeserializeObject(rspMsg.ToString());
                    string rsp_Code = retObj["StatusCode"].ToString().Trim();// 响应代码
                    string rsp_Param = retObj["Msg"].ToString().Trim();// 响应中文信息
                    string traceNo = "";
                    string trandate = "";
                    string tranDateTime = "";
                    string SaleDate = "";
                    //成功
                    if (rsp_Code == "00")
                    {
                        // Payment, cancel, return and re-query produce a Memo and a reference.
                        // Sign-in and settle succeed with empty fields and Amount 0.
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R"||ls_transType=="M")
                        {
                            // The card number starts as twenty nines and is replaced with the
                            // reply's CardNo on the card path.
                            string CardNo = "99999999999999999999";
                            if (ls_transType == "C"||ls_transType=="M")
                            {

                                // traceNo holds the reply's SysRefNo and trandate holds its
                                // TraceNo. They go into Memo fields 1 and 2, which is why cancel
                                // and return read field 1 as the system reference. SaleDate takes
                                // characters 4 to 7 of TranDateTime, so that value needs at least
                                // eight characters.
                                traceNo = retObj["SysRefNo"].ToString().Trim();
                                trandate = retObj["TraceNo"].ToString().Trim();
                                tranDateTime = retObj["TranDateTime"].ToString().Trim();
                                SaleDate = tranDateTime.Substring(4, 4);
                            }
                            string Memo = string.Empty;
                            // The amount goes into the Memo rounded to two decimals, through the
                            // TryDec and TryStr extensions.
                            string amountStr = Math.Round(input.Amount.TryDec(), 2).TryStr();
                            if (ls_payType == "01")
                            {
                                CardNo = retObj["CardNo"].ToString().Trim();
                                // Card Memo layout: label/SysRefNo/TraceNo/amount/MMdd, which is
                                // five fields. That is the count the card cancel and return path
                                // reads.
                                Memo = "银联卡/" + traceNo + "/" + trandate + "/" + amountStr + "/" + SaleDate;
                            }
                            else
                            {

                                Memo = ls_payName + "/" + traceNo + "/" + trandate + "/" + amountStr + "/" + SaleDate;
                            }

                            ret.Response = 1;
                            ret.CardNo = CardNo;
                            ret.Amount = input.Amount;
                            // Cancel and return never read SysRefNo from the reply, so traceNo is
                            // empty for them. In that case, and whenever the reply leaves SysRefNo
                            // empty, ReferenceNo gets the fixed "123456".
                            if (string.IsNullOrEmpty(traceNo))
                            {
                                ret.ReferenceNo = "123456";
                            }
                            else
                            {
                                ret.ReferenceNo = traceNo;
                            }
                            ret.PrintFile = ls_tempfile;
                            ret.OperID = input.OperID;
                            ret.OperName = input.OperName;
                            ret.Memo = Memo;
                            ret.MessageText = "";
                        }
                        else
                        {
                            ret.Response = 1;
                            ret.CardNo = "";
                            ret.Amount = 0;
                            ret.ReferenceNo = "";
                            ret.PrintFile = ls_tempfile;
                            ret.OperID = input.OperID;
                            ret.OperName = input.OperName;
                            ret.Memo = "";
                            ret.MessageText = "";
                        }

                    }
                    else
                    {
                        // Non-"00" final reply: the result carries the code and the reply message,
                        // and Response stays 0.
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                        ret.Response = 0;
                        ret.MessageText = "交易失败，响应码：" + rsp_Code + rsp_Param;
                    }

                }
            }
            else
            {
            // Scan-code path. It follows the card path's structure, but it sends the scan code
            // itself, re-queries only on code "09", and reads PymtTp into a sixth Memo field.
            if (ls_payType == "02")
            {
                
                ls_tempfile = "";
                switch (ls_transType)
                {
                    case "C":
                        ret.TransType = TransType.Pay;
                            // A payment without a scan code cannot use this path and is rejected.
                            if (string.IsNullOrEmpty(input.PayCode))
                            {
                                bankNo = "银行卡";
                                ret.MessageText = "只支持微信支付宝银联二维码！"; return ret;
                            }
                            else
                            {
                                string ls_scanType = Util.confirmPayType(input.PayCode);
                                if (string.IsNullOrEmpty(ls_scanType) || ls_scanType == "")
                                { ret.MessageText = "只支持微信支付宝银联二维码！"; return ret; }
                                bankNo = ls_scanType;

                                pay_info.TransCode = 131;
                                // The scanned code travels in ScanCode, and the amount is padded
                                // to 12 digits as on the card path.
                                pay_info.ScanCode = input.PayCode;
                                pay_info.TranAmt = fun(Convert.ToInt32(input.Amount * 100).ToString(), 12, '0');
                                
                            }

                            break;
                        case "M":
                        ret.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        pay_info.TransCode = 128;
                            break;
                    // On this path the Memo must not carry a card label. The scan refund TransCode
                    // needs Memo field 5, PymtTp, so the Memo must have at least six fields. The
                    // scan success path below writes exactly six.
                    case "D":
                    case "R":   //退货交易memo中的内容先解析
                        if (input.Memo.Length <= 0)
                        {
                            GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                            ret.MessageText = "Memo信息解析有误";
                            return ret;
                        }
                        string[] data = input.Memo.Split('/');
                        bankNo = data[0].Trim();
                        if (bankNo == "银联卡" || bankNo == "银行卡")
                        {
                                GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                                ret.MessageText = "Memo信息解析有误";
                                return ret;
                        }
                        else
                        {
                            ret.TransType = TransType.Return;
                            pay_info.TransCode = 132;
                            pay_info.TranAmt = fun(Convert.ToInt32(input.Amount * 100).ToString(), 12, '0');
                            pay_info.OrgTranDate = data[4].Trim();
                            pay_info.SysRefNo = data[1].Trim();
                            pay_info.PymtTp = data[5].Trim();
                        }
                        break;
                    default:
                        ret.MessageText = "不支持此交易类型";
                        return ret;
                }

                string rspMsg = Util.Space(1024);
                StringBuilder jpar = new StringBuilder(Space(2048));
                try
                {
                    if (File.Exists(ls_tempfile))
                    {
                        File.Delete(ls_tempfile);
                    }

                    string jsonpar = HttpClient.SerializeObject(pay_info);
                    GLog.WriteLog("传入参数：" + jsonpar.ToString());
                    StringBuilder parm = new StringBuilder(jsonpar);
                    PosDoTrade(parm, jpar);//调用第二代收单系统接口
                    GLog.WriteLog("输出数据: " + jpar.ToString());
                }
                catch (Exception ex)
                {
                    GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                    ret.Response = 0;
                    GLog.WriteLog("银联接口异常：" + ex.Message);
                    ret.MessageText = "银联接口异常：" + ex.Message;
                    return ret;
                }
                bool bContinue = false;
                rspMsg = jpar.ToString().Trim();
                // An empty reply from a scan payment is treated like a "09" reply, and the cashier
                // is offered a re-query.
                if (rspMsg.Length < 1)
                {
                    bContinue = true;
                    if (ls_transType == "C" && ls_payType  != "01")
                    {
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                    }
                }
                else
                {
                    JObject retObj = (JObject)JsonConvert.DeserializeObject(rspMsg.ToString());
                    if (retObj == null)
                    {
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                        ret.MessageText = "返回数据异常";
                        return ret;
                    }
                    string rsp_Code = retObj["StatusCode"].ToString().Trim();// 响应代码
                    string rsp_Param = retObj["Msg"].ToString().Trim();// 响应中文信息
                    //扫码交易失败，且是返回09
                    if (rsp_Code == "09" && ls_payType != "01")
                    {
                        bContinue = true;
                        MessageBox.Show("银联接口返回:" + rsp_Param);
                        if (ls_transType == "C" && ls_payType != "01")
                        {
                            GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                        }
                    }
                }

                //当响应结果是失败，而且交易是支付交易，而且响应码为09，弹出补录选择框
                if (ls_transType == "C" && ls_payType != "01")
                {
                    // Same cashier-driven query loop as the card path. It differs in one way: an
                    // exception during a query returns a failure at once instead of asking again.
                    while (bContinue == true)
                    {
                        System.Threading.Thread.Sleep(500);
                        FrmBankSelectquery0981 frmbank = new FrmBankSelectquery0981();
                        frmbank.ShowDialog();
                        string isQuery = frmbank.bankNo;
                        frmbank.Dispose();
                        if (isQuery == "否" || isQuery == "")
                        {
                            GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                            ret.MessageText = "扫码类取消交易";
                            GLog.WriteLog(ret.MessageText);
                            System.Windows.Forms.MessageBox.Show("扫码类类取消交易,实际交易结果以机器为准！");
                            return ret;
                        }
                        try
                        {

                            pay_info.TransCode = 128;
                            pay_info.AppOrderNo = appOrderNo;
                            string jsonpar = HttpClient.SerializeObject_new(pay_info);
                            GLog.WriteLog("补录传入参数为：" + jsonpar);
                            StringBuilder parm = new StringBuilder(jsonpar);
                            Util.Space(1024);
                            StringBuilder jpar_new = new StringBuilder(Space(2048));
                            PosDoTrade(parm, jpar_new);
                            rspMsg = jpar_new.ToString().Trim();
                            GLog.WriteLog("补录传出参数为：" + rspMsg.ToString());

                            if (rspMsg.Length < 1)
                            {
                                bContinue = true;
                            }
                            else
                            {

                                JObject retObj = (JObject)JsonConvert.DeserializeObject(rspMsg.ToString());
                                if (retObj == null)
                                {
                                    bContinue = true;
                                }
                                else
                                {
                                    string rsp_Code = retObj["StatusCode"].ToString().Trim();// 响应代码
                                    if (rsp_Code == "00")
                                    {
                                        bContinue = false;
                                    }
                                    else
                                    {
                                        bContinue = true;
                                        string rsp_Param = retObj["Msg"].ToString().Trim();// 响应中文信息
                                        MessageBox.Show("银联接口返回:" + rsp_Param);
                                    }
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                            string errmeg = "连接银联pos失败:" + ex.Message;
                            MessageBox.Show(errmeg);
                            GLog.WriteLog("银联接口异常：" + errmeg);
                            ret.Response = 0;
                            ret.MessageText = "交易失败，银联接口异常：" + errmeg;
                            return ret;
                        }
                    }
                }
               
                    //解析响应报文
                    if (rspMsg.Length < 1)
                    {
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                        ret.Response = 0;
                        ret.MessageText = "交易失败，响应数据为空";
                        return ret;
                    }
                    // Parses the last reply received, from the first call or the latest query, and
                    // turns it into the result.
                    JObject retObj_new = (JObject)JsonConvert.DeserializeObject(rspMsg.ToString());
                    string rsp_Code_new = retObj_new["StatusCode"].ToString().Trim();// 响应代码
                    string rsp_Param_new = retObj_new["Msg"].ToString().Trim();// 响应中文信息
                    string traceNo = "";
                    string trandate = "";
                    string SaleDate = "";
                    string tranDateTime = "";
                    string PymtTp = "";
                    //成功
                    if (rsp_Code_new == "00")
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R"||ls_transType=="M")
                        {
                            string CardNo = "99999999999999999999";
                            if (ls_transType == "C"||ls_transType=="M")
                            {

                                traceNo = retObj_new["SysRefNo"].ToString().Trim();
                                trandate = retObj_new["TraceNo"].ToString().Trim();
                                tranDateTime = retObj_new["TranDateTime"].ToString().Trim();
                                // SaleDate comes from characters 4 to 7 of TranDateTime, and
                                // PymtTp is read from the reply so a later scan refund can send it
                                // back.
                                SaleDate = tranDateTime.Substring(4, 4);
                                PymtTp = retObj_new["PymtTp"].ToString().Trim();
                            }
                            string Memo = string.Empty;
                            string amountStr = Math.Round(input.Amount.TryDec(), 2).TryStr();
                            if (ls_payType == "01")
                            {
                                CardNo = retObj_new["CardNo"].ToString().Trim();
                                Memo = "银联卡/" + traceNo + "/" + trandate + "/" + amountStr + "/" + SaleDate + "/" + PymtTp;
                            }
                            else
                            {
                                // Scan Memo layout: payment
                                // name/SysRefNo/TraceNo/amount/MMdd/PymtTp. Field 0 is never a
                                // card label, and that is the check the scan cancel and return
                                // path relies on.
                                Memo = ls_payName + "/" + traceNo + "/" + trandate + "/" + amountStr + "/" + SaleDate + "/" + PymtTp;
                            }

                            ret.Response = 1;
                            ret.CardNo = CardNo;
                            ret.Amount = input.Amount;
                            // As on the card path, an empty SysRefNo, which is always the case for
                            // cancel and return, gives the fixed reference "123456".
                            if (string.IsNullOrEmpty(traceNo))
                            {
                                ret.ReferenceNo = "123456";
                            }
                            else
                            {
                                ret.ReferenceNo = traceNo;
                            }
                            ret.PrintFile = ls_tempfile;
                            ret.OperID = input.OperID;
                            ret.OperName = input.OperName;
                            ret.Memo = Memo;
                            ret.MessageText = "";
                        }
                        else
                        {
                            ret.Response = 1;
                            ret.CardNo = "";
                            ret.Amount = 0;
                            ret.ReferenceNo = "";
                            ret.PrintFile = ls_tempfile;
                            ret.OperID = input.OperID;
                            ret.OperName = input.OperName;
                            ret.Memo = "";
                            ret.MessageText = "";
                        }

                    }
                    else
                    {
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, appOrderNo, input.Amount.ToString("F2"));
                        ret.Response = 0;
                        ret.MessageText = "交易失败，响应码：" + rsp_Code_new + rsp_Param_new;
                    }
            }
            // Every branch of the scan path ends here, so ret holds either the success fields or
            // the failure text.
            return ret;
            }


            // Reached only when no pay type was chosen, for example for a code no branch
            // recognizes. ret then has Response 0 and no message.
            return ret;
        }

        /// <summary>
        /// Returns count spaces. It fills the output StringBuilder so the native call gets a buffer
        /// with that much capacity.
        /// </summary>
        protected string Space(int count)
        {
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }
        /// <summary>
        /// Makes a string exactly len characters long. Left mode keeps the rightmost characters or
        /// pads on the left: "1234" with 12 and '0' gives "000000001234", and a 13-digit string
        /// loses its first digit. Right mode keeps the leftmost characters or pads on the right.
        /// </summary>
        private string fun(string str, int len, char ch, bool isLeft = true)
        {
            if (isLeft)
            {            //左补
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
            {                //右补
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
