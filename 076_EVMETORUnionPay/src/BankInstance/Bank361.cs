/*
 * Handles card and QR-code payments at a point of sale. Request turns the till's transaction type
 * into a one-letter code and passes it to CallMeth. CallMeth picks the card path or the QR path
 * from the pay code, or for refunds from the first memo field of the original sale. The card path
 * builds a fixed-width 243-character text request, calls the native bankall routine and cuts its
 * GB2312 reply apart by byte offset. The QR path shows FrmManager_in for payments and order
 * queries, and sends refunds either as raw XML over TCP or as JSON over HTTP, chosen by the tktype
 * key in bankinfos310.ini. Successful results pack their details into a '/'-separated Memo that
 * refunds later split again, and WritePrintFiles can turn that memo into BankPrint.txt.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;
using BankerUtils;
using System.Security;
using MGCrypto;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using System.Reflection;
namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank361 : BankBase
    {
        private string payWay = string.Empty;
        public Bank361()
        {
            BankCode = "361";
            BankName = "银联商务+建行聚合支付+外联平台";
            //2019改造后建行聚合支付应该是不会能获取到流水号了
            NeedRefNo = false;
        }

        #region//读取ini配置信息
        /// <summary>
        /// Reads one key through the Win32 profile call with an empty default, so a missing file,
        /// section or key returns "". Values longer than the 255-character buffer (terminator
        /// included) come back cut short.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            int i = Bank361.GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        #endregion

        #region

        /// <summary>
        /// Has the same three fields as CcbRefundRsp (result code, message text, embedded XML), but
        /// as plain fields instead of properties.
        /// </summary>
        private class DataRsp
        {
            public string code;
            public string msg;
            public string org_xml;
        }
        #endregion

        /// <summary>
        /// Gives the width of each field in the native terminal record through the SizeConst
        /// values. CallMeth uses an instance only to hold field values while it concatenates the
        /// text request by hand, so these widths matter when that string is assembled.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential)]
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)] public string cardtype;	//00 借记卡 01贷记卡 其他 卡类型代码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)] public string pos_client_no;	//pos终端号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)] public string oper_no;	//操作柜台

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)] public string txn_type;	//交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)] public string tr_amount;	//金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)] public string txn_date;	//退款原交易日期 用于退款交易时
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)] public string ref_no;	//参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)] public string mis_trade_number;	//凭证号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)] public string lrcno;	//交易状态
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)] public string reference;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)] public string reference1;	//银商订单号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)] public string reference2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string reference3;
        }

        /// <summary>
        /// Native terminal entry point loaded from a fixed path. It reads the request text from the
        /// first builder and writes its reply into the second, which CallMeth creates with a
        /// capacity of 1024.
        /// </summary>
        [DllImport(@"c:\gmc\posinf.dll", EntryPoint = "bankall")]
        private static extern int bankall(StringBuilder ls_str_in,
    StringBuilder ls_str_out);
        /// <summary>
        /// Win32 INI reader behind IniReadValue. It copies at most intSize characters, terminator
        /// included, into retVal.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef,
            StringBuilder retVal, int intSize, string strfilePath);
        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Return and Cancel both map to "R", so CallMeth, not the caller, chooses between same-day
        /// cancel and later return by comparing dates. PrintLast and PrintTheTrans both map to "P".
        /// Any other type gets a message and a BankParm with Response left at its default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                //付款
                case TransType.Pay:
                    return CallMeth(input, "C");
                //退款
                case TransType.Return:
                case TransType.Cancel:
                    return CallMeth(input, "R");
                //查余
                case TransType.Query:
                    return CallMeth(input, "I");
                //签到
                case TransType.SignIn:
                    return CallMeth(input, "A");
                //打印最后一笔
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                //结算
                case TransType.Settle:
                    return CallMeth(input, "0");
                //不是此项
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// 调用接口方法
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Every early return hands back this object with only MessageText set, so callers
            // treat a non-1 Response as failure.
            BankParm ret = new BankParm();
            // "01" selects the card terminal path and "02" the QR-code path. Card is the default
            // until a pay code or memo says otherwise.
            string payType = "01";
            string payTypeDes = "";
            string bankType = "银联卡";
            // Only a payment with AutoFlag "2" lets the cashier choose the method in a dialog.
            // Every other call relies on the PayCode already supplied.
            if (ls_transType == "C" && input.AutoFlag=="2") {
                FrmBankchoose146 fbank = new FrmBankchoose146(ls_transType == "C");
                fbank.ShowDialog();
                bankType = fbank.bankNo;
                // An empty bankNo means the dialog closed without a choice, which is treated as
                // the cashier cancelling.
                if (string.IsNullOrEmpty(bankType)) {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }else if(bankType == "银行卡") {
                    bankType = "银联卡";
                    input.PayCode = "";
                    payType = "01";
                }
                else
                {
                    // Any other choice takes the code scanned in the dialog as the pay code, which
                    // sends the sale down the QR path.
                    input.PayCode = fbank.QrCode;
                }
            }

            // For a payment, an empty pay code means card. A non-empty code means QR, and
            // Util.confirmPayType must name a wallet for it. An empty name rejects the code before
            // anything is sent.
            if (ls_transType == "C")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    payTypeDes = "银联卡";
                    payType = "01";
                }
                else
                {
                    payType = "02";
                        payTypeDes = Util.confirmPayType(input.PayCode);
                        if (string.IsNullOrEmpty(payTypeDes) || payTypeDes == "")
                        {
                            ret.MessageText = "只支持微信支付宝银联二维码！";
                            return ret;
                        }
                }
                    

            }
            else if (ls_transType == "D" || ls_transType=="R")
            {
                // For refunds, the first memo field written by the successful sale names the
                // method: "银联卡" goes to the card path and any other value to the QR path. Memo
                // must not be null here, because Split is called outside any try.
                string[] memoRefund = input.Memo.Split('/');
                payTypeDes = memoRefund[0];
                if (memoRefund[0] == "银联卡")
                {
                    payType = "01";
                }
                else
                {
                    payType = "02";

                }

            }

            if (payType == "01")
            {
                #region 01乐收银
                MIS_POS_STR misPosStr = new MIS_POS_STR();
                //cardtype = "0 " 代表借记卡
                //cardtype = "01" 代表贷记卡
                ret.Response = 0;
                // The receipt file is deleted before each terminal call. On success PrintFile
                // points at this path, so a stale receipt from an earlier transaction is never
                // handed back.
                string StrPrinterFile = @"c:\gmc\receipt.txt";

                misPosStr.pos_client_no = input.PosID.Trim() + Util.Space2(8 - input.PosID.Trim().Length);
                misPosStr.oper_no = input.OperID.Trim() + Util.Space2(8 - input.OperID.Trim().Length);

                string intvar = "";
                // Buffer that bankall fills with its reply. Every offset read below falls inside
                // its 1024-character capacity.
                StringBuilder outvar = new StringBuilder(1024);
                misPosStr.cardtype = "00";

                switch (ls_transType)
                {

                    case "C":
                        ret.TransType = TransType.Pay;
                        misPosStr.txn_type = "00";
                        // Amount in yuan is converted to fen and zero-padded to 12 digits. For
                        // example, 12.34 becomes 1234 and then "000000001234". Convert.ToInt32
                        // rounds to the nearest whole fen and throws OverflowException above int
                        // range.
                        int tempLsJe = Convert.ToInt32(input.Amount * 100);
                        misPosStr.tr_amount = tempLsJe.ToString().PadLeft(12, '0');
                        misPosStr.cardtype = "00";
                        // Sale layout: card type (2) + 16 spaces + txn type (2) + amount (12) +
                        // 211 spaces = 243 characters. Every branch below pads to the same total
                        // length.
                        intvar = misPosStr.cardtype + Util.Space2(16) + misPosStr.txn_type + misPosStr.tr_amount + Util.Space2(211);
                        break;
                    case "D":
                    case "R":
                        ret.TransType = TransType.Cancel;
                        // Both dates are cut to midnight, so the comparison below counts calendar
                        // days, not 24-hour periods.
                        DateTime nDate = System.DateTime.Now.Date;
                        //input.OperDate为流水产生的时间
                        DateTime lDate = input.OperDate.Date;
                        string txn_date_gmc = lDate.ToString("yyyyMMdd");
                        tempLsJe = Convert.ToInt32(input.Amount * 100);
                        string transMoney = tempLsJe.ToString().PadLeft(12, '0');
                        // Card refunds expect the memo in the order kind/voucher number/reference
                        // number/order number/card type. A memo with fewer than five fields throws
                        // IndexOutOfRangeException here.
                        string[] str = input.Memo.Split('/');
                        payWay = str[0].ToString();
                        misPosStr.mis_trade_number = str[1].ToString();
                        misPosStr.ref_no = str[2].ToString();
                        misPosStr.reference1 = str[3].ToString().Trim() + Util.Space2(50 - str[3].ToString().Trim().Length);
                        misPosStr.cardtype = str[4].ToString();
                        GLog.WriteLog("凭证号：" + misPosStr.mis_trade_number+
                            " |参考号：" + misPosStr.ref_no + " |银商订单号：" + misPosStr.reference1+ " |应用类型：" + misPosStr.cardtype);
                        // A sale on the same calendar day gives 0 and is cancelled with type "01".
                        // A sale yesterday gives 1 and becomes a return with type "02". An
                        // OperDate in the future gives a negative count and also takes the return
                        // branch.
                        int nLsJe = (nDate - lDate).Days;
                        if (nLsJe >= 0 && nLsJe < 1)
                        {
                            ret.TransType = TransType.Cancel;
                            misPosStr.txn_type = "01";
                            misPosStr.tr_amount = transMoney;
                            // Cancel layout: 2 + 16 + 2 + 12 + 20 spaces puts the 6-character
                            // voucher number at offset 52, followed by 185 spaces, for 243
                            // characters in total.
                            intvar = misPosStr.cardtype + Util.Space2(16) + misPosStr.txn_type + misPosStr.tr_amount + Util.Space2(20) + misPosStr.mis_trade_number + Util.Space2(185);
                        }
                        else
                        {
                            ret.TransType = TransType.Return;
                            misPosStr.txn_type = "02";
                            misPosStr.tr_amount = transMoney;
                            // Return layout: the original date (8) sits at offset 32 and the
                            // reference number at offset 40. With a 12-character reference number,
                            // the 191 trailing spaces bring the total to 243.
                            intvar = misPosStr.cardtype + Util.Space2(16) + misPosStr.txn_type + misPosStr.tr_amount + txn_date_gmc + misPosStr.ref_no + Util.Space2(191);
                        }
                        break;
                    case "I":
                        ret.TransType = TransType.Query;
                        misPosStr.txn_type = "03";
                        if (misPosStr.cardtype != "00")
                        {
                            ret.MessageText = "查余接口仅供银行卡使用！";
                            return ret;
                        }
                        intvar = misPosStr.cardtype + Util.Space2(16) + misPosStr.txn_type + Util.Space2(223);
                        break;
                    case "A":
                        ret.TransType = TransType.SignIn;
                        misPosStr.txn_type = "05";
                        intvar = misPosStr.cardtype + Util.Space2(16) + misPosStr.txn_type + Util.Space2(223);
                        break;
                    case "0":
                        ret.TransType = TransType.Settle;
                        misPosStr.txn_type = "06";
                        intvar = misPosStr.cardtype + Util.Space2(16) + misPosStr.txn_type + Util.Space2(223);
                        break;
                    case "P":
                        ret.TransType = TransType.PrintLast;
                        misPosStr.txn_type = "04";
                        // A non-empty ReferenceNo reprints a specific receipt. Its first six
                        // characters go to offset 52, the same voucher slot used by cancels, so
                        // ReferenceNo must then be at least six characters or Substring throws. An
                        // empty ReferenceNo asks for the last receipt.
                        if (input.ReferenceNo.Length > 0)
                        {
                            misPosStr.mis_trade_number = input.ReferenceNo.Substring(0, 6);
                            intvar = misPosStr.cardtype + Util.Space2(16) + misPosStr.txn_type + Util.Space2(32) + misPosStr.mis_trade_number + Util.Space2(185);
                        }
                        else
                        {
                            intvar = misPosStr.cardtype + Util.Space2(16) + misPosStr.txn_type + Util.Space2(223);
                        }
                        break;
                    // Uses the same type code "03" as the balance query but sets card type "01",
                    // and can carry a voucher number at offset 52 like the reprint request.
                    case "Q":
                        ret.TransType = TransType.QueryLast;
                        misPosStr.cardtype = "01";
                        misPosStr.txn_type = "03";
                        if (input.ReferenceNo.Length > 0)
                        {
                            misPosStr.mis_trade_number = input.ReferenceNo.Substring(0, 6);
                            intvar = misPosStr.cardtype + Util.Space2(16) + misPosStr.txn_type + Util.Space2(32) + misPosStr.mis_trade_number + Util.Space2(185);
                        }
                        else
                        {
                            intvar = misPosStr.cardtype + Util.Space2(16) + misPosStr.txn_type + Util.Space2(223);
                        }
                        break;
                    default:
                        ret.MessageText = "没有此交易类型";
                        return ret;
                }
                if (File.Exists(StrPrinterFile))
                {
                    File.Delete(StrPrinterFile);
                }
                GLog.WriteLog(intvar);
                StringBuilder str_bankin = new StringBuilder(intvar);
                // The call blocks until the terminal finishes. The reply text is then taken from
                // outvar.
                int i = bankall(str_bankin, outvar);
                string str_bankout = outvar.ToString();
                GLog.WriteLog("银联接口返回参数:" + str_bankout);
                // An empty reply is reported as a failure without parsing anything.
                if (str_bankout.Length < 1)
                {
                    ret.MessageText = "银联接口返回信息为空！";
                    return ret;
                }
                // The first two characters are the terminal's response code, and "00" means
                // success.
                string retResult = str_bankout.Substring(0, 2);

                string ret_CardNo = string.Empty;
                string ret_refno = string.Empty;
                string ret_sxf = string.Empty;
                string ret_cardname = string.Empty;
                //银行应答码、商户订单号、商户流水、交易流水号通过 mis站点返回
                byte[] avar = Encoding.GetEncoding("GB2312").GetBytes(str_bankout);
                // The response text sits in bytes 44–83, so the reply must be at least 84 bytes
                // long. A shorter reply makes GetString throw out of this method, since no try
                // surrounds it.
                string yhRet = Encoding.GetEncoding("GB2312").GetString(avar, 44, 40).Trim();
                #region 付款成功
                if (retResult == "00")
                {
                    // Only transactions that move money carry card details. Sign-in, settlement,
                    // balance query and reprint report success alone.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Card number is read from bytes 6–25. A blank value is replaced by a run
                        // of nines so the result never has an empty card number.
                        ret_CardNo = Encoding.GetEncoding("GB2312").GetString(avar, 6, 20).Trim();
                        if (ret_CardNo.Length == 0)
                        {
                            ret_CardNo = "9999999999999999999";
                        }
                        // Voucher number from bytes 26–31, fee from 123–134 and card name from
                        // 412–461. These reads need a reply of at least 462 bytes.
                        ret_refno = Encoding.GetEncoding("GB2312").GetString(avar, 26, 6);
                        ret_sxf = Encoding.GetEncoding("GB2312").GetString(avar, 123, 12);
                        ret_cardname = Encoding.GetEncoding("GB2312").GetString(avar, 412, 50);
                        ret.Response = 1;
                        ret.CardNo = ret_CardNo;
                        ret.Amount = input.Amount;
                        ret.ReferenceNo = ret_refno;
                        ret.PrintFile = StrPrinterFile;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        // Card sale memo layout: kind/voucher/fee/card name/card type. A later
                        // refund splits this same string on '/' to find the method in the first
                        // field.
                        ret.Memo = "银联卡" + "/" + ret_refno + "/" + ret_sxf + "/" + ret_cardname + "/" + misPosStr.cardtype;
                        ret.MessageText = "";
                    }
                    else
                    {
                        // Non-monetary transactions return a zero amount and empty card, reference
                        // and memo, but still hand back the receipt path.
                        ret.Response = 1;
                        ret.CardNo = "";
                        ret.Amount = 0;
                        ret.ReferenceNo = "";
                        ret.PrintFile = StrPrinterFile;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = "";
                        ret.MessageText = "";
                    }
                }
                #endregion
                else
                {
                    // The failure message carries the terminal's own text from bytes 44–83.
                    ret.MessageText = "交易失败，响应信息：" + yhRet;
                }
                return ret;
                #endregion
            }
            else if (payType == "02")
            {
                //二维码付款
                ret.Response = 0;
                string filestyle = string.Empty;
                string dstr = string.Concat(input.PosID.Trim(), Space(20 - input.PosID.Trim().Length));
                string dstr2 = string.Concat(input.OperID.Trim(), Space(20 - input.OperID.Trim().Length));

                commonRetParam retParam = new commonRetParam();
                //打印
                string printX = "0";
                string origOrder = string.Empty, payMsg = string.Empty;
                #region 聚合收银调试
                // Pay code "11" on a sale starts recovery of an earlier order instead of a new
                // payment. It needs today's history file, dated in UTC+8, under
                // log\UnionPayHistoryOrder next to the assembly. Without that file the code is
                // rejected as a bad barcode.
                if (input.PayCode == "11" && ls_transType == "C")
                {
                    DateTime dtime = DateTime.UtcNow.AddHours(8);
                    string strTmpDate = "UnionPayHistoryOrder_" + dtime.ToString("yyyy-MM-dd") + ".txt";
                    string logpath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                    string strLogFile = logpath + "\\log\\UnionPayHistoryOrder\\" + strTmpDate;
                    if (File.Exists(strLogFile))
                    {
                        FormVerification newfrm = new FormVerification();
                        newfrm.ShowDialog();
                        string kkk = newfrm.retinfo;
                        GLog.WriteLog("银联接口查询结果,选中:" + kkk);
                        if (string.IsNullOrEmpty(kkk))
                        {
                            ret.MessageText = "没有选择订单进行相应查询！";
                            return ret;
                        }

                        // The selected entry is '|'-separated. Field 0 is the order number and
                        // becomes Memo, field 1 is the amount, and field 3 is the pay code, so the
                        // entry needs at least four fields.
                        string[] listinfo = kkk.Split('|');
                        //订单金额对比
                        if (input.Amount.ToString("F2") == listinfo[1])
                        {
                            ls_transType = "M";
                            input.Memo = listinfo[0];
                            input.PayCode = listinfo[3];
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
                //按理最后一并打印
                try
                {
                    // Wraps all QR work so that any exception not caught inside comes back as
                    // MessageText with Response 0 instead of escaping to the till.
                    switch (ls_transType)
                    {
                        case "C":
                            ret.TransType = TransType.Pay;
                            Control.CheckForIllegalCrossThreadCalls = false;
                            int tempLsJe = Convert.ToInt32(input.Amount * 100);
                            string trans_amt = tempLsJe.ToString().PadLeft(12, '0');
                            // The form carries out the QR payment and leaves its result in Ret.
                            // Status "02" means paid, and Msg is used as the order reference on
                            // success or as the error text otherwise.
                            FrmManager_in fmana = new FrmManager_in(input);
                            fmana.ShowDialog();
                            retParam = fmana.Ret;
                            payMsg = retParam.Msg;
                            break;
                        case "D":
                        case "R":
                            GLog.WriteLog("退款开始-----------------------------------------------------------------------------------------------------------------------------------");
                            ret.TransType = TransType.Return;
                            // The second memo field is the original order number, which a
                            // successful QR sale writes as kind/order/amount.
                            string[] refstr = input.Memo.Split('/');
                            origOrder = refstr[1].ToString().Trim();
                            // tktype "1" sends the refund over the TCP XML platform. Any other
                            // value, including a missing key, uses the HTTP JSON service.
                            string isWzDc = Bank361.IniReadValue("info", "tktype", Application.StartupPath + "\\bankinfos310.ini");
                            if (isWzDc == "1")
                            {
                                ret.TransType = TransType.Return;
                                TcpClient client = new TcpClient();
                                try
                                {
                                    GLog.WriteLog("----------外联平台扫码退款开始----------------");
                                    Dictionary<string, string> map = new Dictionary<string, string>();
                                    // Settings.properties must supply ip, port, CUST_ID, USER_ID
                                    // and PASSWORD. A missing key throws KeyNotFoundException,
                                    // which the catch below turns into a refund error.
                                    map = Util.loadCfg("Settings.properties");
                                    client.Connect(map["ip"].ToString().Trim(), Convert.ToInt32(map["port"].ToString().Trim()));
                                    if (!client.Connected)
                                    {
                                        GLog.WriteLog("建立Socket通信失败！");
                                        ret.MessageText = "建立Socket通信失败！";
                                        GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                        return ret;
                                    }
                                    NetworkStream s1 = client.GetStream();
                                    NetworkStream s2 = client.GetStream();


                                    StringBuilder sb1 = new StringBuilder();
                                    // Request is a GB2312 XML envelope with fixed TX_CODE and
                                    // LANGUAGE. REQUEST_SN is the local time to the second, MONEY
                                    // has two decimals and ORDER is the original order number.
                                    sb1.Append("<?xml version=\"1.0\" encoding=\"GB2312\" standalone=\"yes\" ?>");
                                    sb1.Append("<TX>");
                                    sb1.Append("<REQUEST_SN>" + DateTime.Now.ToString("yyyyMMddHHmmss") + "</REQUEST_SN>");
                                    sb1.Append("<CUST_ID>" + map["CUST_ID"].ToString().Trim() + "</CUST_ID>");
                                    sb1.Append("<USER_ID>" + map["USER_ID"].ToString().Trim() + "</USER_ID>");
                                    sb1.Append("<PASSWORD>" + map["PASSWORD"].ToString().Trim() + "</PASSWORD>");
                                    sb1.Append("<TX_CODE>5W1004</TX_CODE>");
                                    sb1.Append("<LANGUAGE>CN</LANGUAGE>");
                                    sb1.Append("<TX_INFO>");
                                    sb1.Append("<MONEY>" + input.Amount.ToString("F2") + "</MONEY>");
                                    sb1.Append("<ORDER>" + origOrder + "</ORDER>");
                                    sb1.Append("</TX_INFO>");
                                    sb1.Append("</TX>");
                                    // The non-greedy pattern replaces only the text between the
                                    // PASSWORD tags, so the logged request never contains the
                                    // password.
                                    GLog.WriteLog("向服务发送消息：" + Regex.Replace(sb1.ToString(), "<PASSWORD>.*?</PASSWORD>", "<PASSWORD>***</PASSWORD>"));

                                    Byte[] wBuff1 = Encoding.GetEncoding("GB2312").GetBytes(sb1.ToString());
                                    // The send times out after 1 s and each read after 10 s. The
                                    // reply is read until the closing </TX> arrives or the
                                    // connection closes, so a long or split reply is read whole.
                                    client.SendTimeout = 1000;
                                    s1.Write(wBuff1, 0, wBuff1.Length);

                                    Byte[] rBuff = new Byte[1024];
                                    s2.ReadTimeout = 10000;
                                    MemoryStream msReply = new MemoryStream();
                                    int nBytesRead;
                                    while ((nBytesRead = s2.Read(rBuff, 0, 1024)) > 0)
                                    {
                                        msReply.Write(rBuff, 0, nBytesRead);
                                        // The whole buffer is decoded each time, not just the
                                        // latest chunk, so a two-byte character split across reads
                                        // does not spoil the end-of-reply check.
                                        if (Encoding.GetEncoding("GB2312").GetString(msReply.ToArray()).TrimEnd().EndsWith("</TX>"))
                                            break;
                                    }
                                    client.Close();
                                    string sReadMsg = Encoding.GetEncoding("GB2312").GetString(msReply.ToArray());
                                    GLog.WriteLog("服务响应数据：" + sReadMsg);

                                    XmlDocument xml = new XmlDocument();
                                    // A malformed or partial reply makes LoadXml throw, which
                                    // falls into the catch and is reported as a refund error.
                                    xml.LoadXml(sReadMsg);
                                    XmlNode typeNodexx = xml.SelectSingleNode("TX/RETURN_CODE");
                                    // "000000" is the only success code. A reply without
                                    // RETURN_CODE makes InnerText throw a NullReferenceException,
                                    // which the catch reports as an error.
                                    if (typeNodexx.InnerText != "000000")
                                    {
                                        typeNodexx = xml.SelectSingleNode("TX/RETURN_MSG");
                                        GLog.WriteLog("单笔退款失败，原因：" + typeNodexx.InnerText);
                                        ret.MessageText = "单笔退款失败，原因：" + typeNodexx.InnerText;
                                        GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                        return ret;
                                    }

                                    // The platform's ORDER_NUM replaces the original order number,
                                    // so the refund result and its memo carry the number from the
                                    // reply.
                                    typeNodexx = xml.SelectSingleNode("TX/TX_INFO/ORDER_NUM");
                                    origOrder = typeNodexx.InnerText;

                                }
                                catch (Exception e)
                                {
                                    // Closes the socket before returning if the exception came
                                    // after the connection opened.
                                    if (client.Connected)
                                    {
                                        client.Close();
                                    }
                                    GLog.WriteLog("退款异常！" + e.Message);
                                    ret.MessageText = "退款异常！" + e.Message;
                                    GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                    return ret;
                                }
                        
                            }
                            else
                            {
                                try
                                {
                                    string mch_id = "";
                                    string sPath = "";
                                    string sCertPassword = "";
                                    string hashKey = "";
                                    string tkurl = "";

                                    // Without the ini file every field stays empty, and the
                                    // request is still built and sent with those empty values.
                                    if (File.Exists(Application.StartupPath + "\\bankinfos310.ini"))
                                    {
                                        printX = Bank361.IniReadValue("info", "print", Application.StartupPath + "\\bankinfos310.ini");
                                        mch_id = Bank361.IniReadValue("info", "sysid", Application.StartupPath + "\\bankinfos310.ini");
                                        sPath = Bank361.IniReadValue("info", "operId", Application.StartupPath + "\\bankinfos310.ini");
                                        sCertPassword = Bank361.IniReadValue("info", "sCertPassword", Application.StartupPath + "\\bankinfos310.ini");
                                        hashKey = Bank361.IniReadValue("info", "trade_pwd", Application.StartupPath + "\\bankinfos310.ini");
                                        tkurl = Bank361.IniReadValue("info", "tkurl", Application.StartupPath + "\\bankinfos310.ini");
                                    }
                                    CcbRefundReq ccbReq = new CcbRefundReq();
                                    ccbReq.mch_id = mch_id;
                                    ccbReq.out_trade_no = origOrder;
                                    // The original order number serves both as the order being
                                    // refunded and as the refund request number.
                                    ccbReq.out_request_no = origOrder;
                                    ccbReq.refund_amount = input.Amount.ToString("F2");
                                    ccbReq.oper_id = sPath; //操作员号
                                    ccbReq.cert_pwd = sCertPassword;//证书密码
                                    ccbReq.trade_pwd = hashKey;//交易密码

                                    string jsonData2 = HttpClient.SerializeObject(ccbReq);
                                    // The pattern blanks the values of cert_pwd and trade_pwd in
                                    // the logged JSON, whatever whitespace surrounds the colon.
                                    GLog.WriteLog("请求报文：" + Regex.Replace(jsonData2, "\"(cert_pwd|trade_pwd)\"\\s*:\\s*\"[^\"]*\"", "\"$1\":\"***\""));

                                    string httpRet = HttpClient.HttpReqJson(tkurl, jsonData2, 20);
                                    GLog.WriteLog("响应报文：" + httpRet);

                                    CcbRefundRsp rspRet = HttpClient.DeserializeObject<CcbRefundRsp>(httpRet);
                                    // Success needs both an outer code of "1" and an inner XML
                                    // RETURN_CODE of "000000". A missing node leaves the code
                                    // empty, which counts as failure.
                                    if (rspRet != null && (!string.IsNullOrWhiteSpace(rspRet.code) && rspRet.code == "1"))
                                    {

                                        string org_xml = rspRet.org_xml;
                                        GLog.WriteLog("org_xml：" + org_xml);

                                        XmlDocument xmlMsg = new XmlDocument();
                                        // A null or malformed org_xml makes LoadXml throw, which
                                        // the catch below reports as a refund error.
                                        xmlMsg.LoadXml(org_xml);
                                        string RETURN_CODE = "";
                                        string RETURN_MSG = "";
                                        XmlNode tmpXml = xmlMsg.SelectSingleNode("TX/RETURN_CODE");
                                        if (tmpXml != null)
                                        {
                                            RETURN_CODE = tmpXml.InnerText;
                                        }
                                        tmpXml = xmlMsg.SelectSingleNode("TX/RETURN_MSG");
                                        if (tmpXml != null)
                                        {
                                            RETURN_MSG = tmpXml.InnerText;
                                        }
                                        //2.2、退款结果的判断
                                        if (RETURN_CODE != "000000")
                                        {
                                            ret.MessageText = "退款失败:" + (RETURN_MSG ?? "");
                                            GLog.WriteLog(ret.MessageText);
                                            return ret;
                                        }

                                    }
                                    else if (rspRet != null && (!string.IsNullOrWhiteSpace(rspRet.msg)))
                                    {
                                        ret.MessageText = "退款失败:" + (rspRet.msg ?? "");
                                        GLog.WriteLog(ret.MessageText);
                                        return ret;
                                    }
                                    else
                                    {
                                        ret.MessageText = "退款失败:无效的响应报文";
                                        GLog.WriteLog(ret.MessageText);
                                        return ret;
                                    }

                                }
                                catch (Exception e1)
                                {

                                    GLog.WriteLog("退款异常！" + e1.Message);
                                    ret.MessageText = "退款异常！" + e1.Message;
                                    GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                                    return ret;

                                }

                            }

                            // Control reaches here only after one of the two refund channels
                            // reported success.
                            GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                            break;
                        case "M":
                            ret.TransType = TransType.Query;
                            input.TransType = TransType.Query;
                            FrmManager_in fmg = new FrmManager_in(input);
                            fmg.ShowDialog();
                            retParam = fmg.Ret;
                            payMsg = retParam.Msg;
                            break;
                        default:
                            ret.MessageText = "没有此交易类型";
                            return ret;
                    }
                    try
                    {
                        // filestyle is never given a value, so File.Exists("") is false and
                        // nothing is deleted. PrintFile therefore stays empty unless BankPrint.txt
                        // is written below.
                        if (File.Exists(filestyle))
                        {
                            File.Delete(filestyle);
                        }
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    // The print flag is read again after either branch, so it holds the ini value
                    // even when the TCP branch never read it.
                    if (File.Exists(Application.StartupPath + "\\bankinfos310.ini"))
                    {
                        printX = Bank361.IniReadValue("info", "print", Application.StartupPath + "\\bankinfos310.ini");
                    }
                    //退款
                    if (ls_transType == "D" || ls_transType == "R")
                    {
                        ret.Response = 1;
                        ret.CardNo = "99999999999999999999";
                        ret.Amount = input.Amount;
                        ret.ReferenceNo = origOrder;
                        ret.PrintFile = filestyle;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = payTypeDes + "/" + origOrder;
                        ret.MessageText = "退款成功！";
                        // The receipt file is always written first. It is handed back only if
                        // writing succeeded and the print flag is "1".
                        if (WritePrintFiles(input, ret.Memo) && printX == "1")
                        {
                            ret.PrintFile = "BankPrint.txt";

                        }
                        return ret;

                    }
                    // For payments and the "M" recovery query, status "02" counts as paid. The
                    // memo becomes kind/order/amount rounded to two decimals, with the order in
                    // the second field where a refund looks for it.
                    if (retParam.status == "02")
                    {
                        string jine = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        ret.Response = 1;
                        ret.CardNo = "99999999999999999999";
                        ret.Amount = input.Amount;
                        ret.ReferenceNo = payMsg;
                        ret.OperID = input.OperID;
                        ret.PrintFile = filestyle;
                        ret.OperName = input.OperName;
                        ret.Memo = payTypeDes + "/" + payMsg + "/" + jine;
                        ret.MessageText = "付款成功！";
                        if (WritePrintFiles(input, ret.Memo) && printX == "1")
                        {
                            ret.PrintFile = "BankPrint.txt";
                        }
                    }
                    else
                    {
                        ret.MessageText = retParam.Msg;
                    }

                    return ret;
                }
                catch (Exception ex)
                {
                    ret.MessageText = ex.Message;
                    return ret;
                }
            }
            return ret;

        }

        /// <summary>
        /// TLS certificate callback that accepts a server certificate only when the platform
        /// reports no policy errors of any kind.
        /// </summary>
        private static bool RemoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            return error == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Returns count spaces. A negative count, such as a till or operator ID longer than 20
        /// characters in the QR path, makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string ret = string.Empty.PadLeft(count, ' ');
            return ret;
        }

        /// <summary>
        /// Keeps the last num characters. For example, "123456789" with 4 gives "6789", and a
        /// string no longer than num is returned unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int start = 0;
            if (str.Length > num)
            {
                start = str.Length - num;
                str = str.Substring(start, num);
            }
            return str;
        }

        /// <summary>
        /// 生成相关打印格式文件
        /// </summary>
        /// <param name="input"></param>
        /// <param name="strPrint"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            // Builds a plain-text receipt from the input and the memo produced by a QR result. The
            // merchant number comes from the ini sysid key and the date from OperDate.
            string remark = "\r\n\r\n";
            // The memo must have at least two '/' fields. The receipt prints field 1 as the
            // voucher number and field 0, the payment kind, as the remark.
            string[] bankPrintRet = strPrint.Split('/');
            remark = remark + "          银联签购单           " + "\r\n";
            remark = remark + "------------------------------" + "\r\n";

            remark = remark + "商户编号(TERMINAL NAME)：" + "\r\n";
            remark = remark + "　　" + Bank361.IniReadValue("info", "sysid", Application.StartupPath + "\\bankinfos310.ini") + "\r\n";

            remark = remark + "操作员号(OPERATOR NO)：" + "\r\n";
            remark = remark + "　　" + input.OperID + "\r\n";

            remark = remark + "交易类型(TRANS TYPE)：" + "\r\n";
            // Only Pay, Cancel and Return get their own label. Every other type, including the
            // Query type set by order recovery, prints as another transaction.
            if (input.TransType == TransType.Pay)
            {
                remark = remark + "　　消费付款" + "\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                remark = remark + "　　退款" + "\r\n";
            }
            else
            {
                remark = remark + "　　其它交易" + "\r\n";
            }

            remark = remark + "交易流水号(VOUCHER NO)：" + "\r\n";
            remark = remark + "　　" + bankPrintRet[1] + "\r\n";

            remark = remark + "日期时间(DATE/TIME)：" + "\r\n";
            // OperDate uses its default ToString, so the printed format follows the machine's
            // current culture.
            remark = remark + "　　" + input.OperDate + "\r\n";

            remark = remark + "金额(AMOUNT)：" + "\r\n";
            remark = remark + "　　" + input.Amount.ToString("0.00") + "\r\n";

            remark = remark + "备注(REFERENCE)：" + "\r\n";
            remark = remark + "　　" + bankPrintRet[0] + "\r\n";

            remark = remark + "\r\n";
            remark = remark + "------------------------------" + "\r\n";
            try
            {
                // The relative path resolves against the working directory, and FileMode.Create
                // overwrites any earlier receipt.
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);

                // Encoded in GB2312 to match the rest of the terminal data, so the Chinese labels
                // keep the two-byte form the reply parsing assumes.
                byte[] bt = Encoding.GetEncoding("GB2312").GetBytes(remark.ToString());
                fs.Write(bt, 0, bt.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception e)
            {
                // Any I/O error returns false, so callers leave PrintFile as it was instead of
                // pointing at a missing file.
                return false;

            }
            return true;
        }

        /// <summary>
        /// 拼接请求报文json数据
        /// </summary>
        /// <returns></returns>
        private class CcbRefundReq
        {
            /// <summary>
            /// 商户号
            /// </summary>
            public String mch_id { get; set; }

            /// <summary>
            /// 操作员号
            /// </summary>
            public String oper_id { get; set; }

            /// <summary>
            /// 交易密码
            /// </summary>
            public String trade_pwd { get; set; }

            /// <summary>
            /// 证书密码
            /// </summary>
            public String cert_pwd { get; set; }

            /// <summary>
            /// 退款请求号
            /// </summary>
            public String out_request_no { get; set; }

            /// <summary>
            /// 原交易订单号
            /// </summary>
            public String out_trade_no { get; set; }

            /// <summary>
            /// 退款金额
            /// </summary>
            public String refund_amount { get; set; }
        }

        /// <summary>
        /// Counterpart to IniReadValue, but fixed to bankinfos310.ini in the startup folder. The
        /// platform call creates the file or section if it is missing.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos310.ini");
        }

        /// <summary>
        /// 解析响应结果
        /// </summary>
        private class CcbRefundRsp
        {
            /// <summary>
            /// 响应码 1表示成功
            /// </summary>
            public string code { get; set; }

            /// <summary>
            /// 响应描述信息
            /// </summary>
            public string msg { get; set; }

            /// <summary>
            /// 响应报文 xml格式
            /// </summary>
            public string org_xml { get; set; }
        }
    }
}
