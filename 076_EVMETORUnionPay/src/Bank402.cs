/*
 * Drives a bank MIS payment library through native calls: Request turns a TransType into a
 * one-letter code, and CallMeth builds an XML request for that code and sends it through
 * CCBMisAPI_BuildPayment. Before each transaction CallMeth checks the session key read from
 * bankinfos402.ini. If the key is missing or close to expiry, DownloadOrUpdateKey fetches a new
 * one through CCBMisAPI_BuildAuth and saves it back to the ini file. Replies are parsed from
 * tran_response and response nodes. A FAIL/RS reply starts a polling loop of POSJHZF07 queries. On
 * success the result is packed into a BankParm whose Memo, "type/order id/amount", is the input
 * that later cancel, refund and order queries split apart.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml;
using BankUtil;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using System.Security.Cryptography;
using System.Reflection;



namespace EVMETOR.UnionPay
{
    public class Bank402 : BankBase
    {
        [DllImport(@"c:\jspaypos\jspaypos.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "CreditTransJson")]
        private static extern uint CreditTransJson(StringBuilder ls_str_in, StringBuilder ls_str_out);


        /// <summary>
        /// Returns key material for the MA0001/MA0002/MA0003 transaction ids. With CharSet.Ansi
        /// each StringBuilder is marshalled as a char buffer, and pOutput must already hold
        /// iOutCapacity characters for the library to write into.
        /// </summary>
        [DllImport(@"C:\CCBMIS\CCBMisdll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "CCBMisAPI_BuildAuth")]
        private static extern int CCBMisAPI_BuildAuth(StringBuilder pTransId, StringBuilder pMchtNo, StringBuilder pTermNo, StringBuilder pPublicKey, StringBuilder pInput, StringBuilder pOutput, int iOutCapacity);


        /// <summary>
        /// Sends one payment-family XML request (POSJHZF01, 05 or 07 in this class) together with
        /// the session key. The reply is written into pOutput. The uint return value is not read by
        /// the callers here.
        /// </summary>
        [DllImport(@"C:\CCBMIS\CCBMisdll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "CCBMisAPI_BuildPayment")]
        private static extern uint CCBMisAPI_BuildPayment(StringBuilder pTransId, StringBuilder pMchtNo, StringBuilder pTermNo, StringBuilder pPublicKey, StringBuilder pInput, StringBuilder pOutput, int iOutCapacity);


        /// <summary>
        /// ini配置部分
        /// </summary>

        private string MERCHANT_CODE = EVMETOR.UnionPay.BankIniFileHelper.GetLocalSysParam("Info", "MERCHANT_CODE", "", Application.StartupPath + "\\bankinfos402.ini");  //商户号
        /// <summary>
        /// Every setting is read once, when the instance is built. Changes to bankinfos402.ini made
        /// while the instance is alive are not picked up, except sKey and key_date, which CallMeth
        /// updates in memory after a key refresh.
        /// </summary>
        private string POSB_TERM_NO = EVMETOR.UnionPay.BankIniFileHelper.GetLocalSysParam("Info", "POSB_TERM_NO", "", Application.StartupPath + "\\bankinfos402.ini");    //终端号
        private string BATCH_NO = EVMETOR.UnionPay.BankIniFileHelper.GetLocalSysParam("Info", "BATCH_NO", "000000", Application.StartupPath + "\\bankinfos402.ini");           //批次号
        private string POS_TRC_NO = EVMETOR.UnionPay.BankIniFileHelper.GetLocalSysParam("Info", "POS_TRC_NO", "000000", Application.StartupPath + "\\bankinfos402.ini");       //流水号
        /// <summary>
        /// Read from the ini file, but no shown method uses it.
        /// </summary>
        private string MISPOS_ID = EVMETOR.UnionPay.BankIniFileHelper.GetLocalSysParam("Info", "MISPOS_ID", "", Application.StartupPath + "\\bankinfos402.ini");
        /// <summary>
        /// Session key passed to every BuildPayment call. An empty value makes CallMeth download a
        /// fresh key with MA0001 before any transaction.
        /// </summary>
        private string sKey = EVMETOR.UnionPay.BankIniFileHelper.GetLocalSysParam("Info", "sKey", "", Application.StartupPath + "\\bankinfos402.ini");             //秘钥
        /// <summary>
        /// Expiry date of sKey in yyyyMMdd form. CallMeth parses it with ParseExact, so any other
        /// format throws before the transaction starts.
        /// </summary>
        private string key_date = EVMETOR.UnionPay.BankIniFileHelper.GetLocalSysParam("Info", "sdate", "20010101", Application.StartupPath + "\\bankinfos402.ini");             //秘钥有效期

        /// <summary>
        /// Base64 public key handed to CCBMisAPI_BuildAuth on every key download or update.
        /// </summary>
        private string PubKey = "MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAheXhkJGAmdTiC9CZHHaoUh285+vUAQ+4DkvKhqHvnnBixSHXJIWNE5EJ8LybyQ/YbQk0GXJaciXWMgNSfYc8ZoxZvKKiPCme8QooaV6704CjitqLBHO3Hm7l7rhgt46kezNzNS+Y31AannJfJpy7jyEK4UCP4gf7DqyehA475kR6OGrbho8EAVb17X4ZwL05NQCO+YD0E91iwg+eIy34I9v//fdHwjLs1pe99ci15t4zLaEDhi9/tSaytO+VyM+WddnH75S+4nbUR35PKGpYtFDa7Wss6Raa4MITCbjrGQHj1f0Dut6wN5nxiReUsOI/B2soDSA8pb/l8mDCSPlQ6wIDAQAB";
        /// <summary>
        /// Converted by RSAPrivateKeyJava2DotNet and used to decrypt the ENC_KEY returned by MA0001
        /// and MA0002.
        /// </summary>
        private string PriKey = "YOUR_RSA_PRIVATE_KEY";

        public Bank402() : base()
        {
            base.BankCode = "402";
            base.BankName = "中国建设银行 MIS接口";
            // Cleared because successful results always return an empty ReferenceNo. Cancels and
            // refunds find the original order through Memo instead.
            NeedRefNo = false;
        }

        /// <summary>
        /// Maps each supported TransType to the one-letter code CallMeth switches on. PrintLast and
        /// PrintTheTrans share "P". QueryLast is passed as "Q", which has no branch in CallMeth, so
        /// it comes back as "没有此交易类型". Any other TransType returns a BankParm whose only field set
        /// is MessageText.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:                  //交易
                    {
                        return CallMeth(input, "C");
                    }
                case TransType.Cancel:               //撤销
                    {
                        return CallMeth(input, "D");
                    }
                case TransType.Return:               //退货
                    {
                        return CallMeth(input, "R");
                    }
                case TransType.Query:                //查询
                    {
                        return CallMeth(input, "I");
                    }
                case TransType.SignIn:               //签到
                    {
                        return CallMeth(input, "A");
                    }
                case TransType.PrintLast:            //查询上一笔
                case TransType.PrintTheTrans:        //查询指定流水
                    {
                        return CallMeth(input, "P");
                    }
                case TransType.Settle:                //结算
                    {
                        return CallMeth(input, "0");
                    }
                case TransType.QueryLast:             //查询上一笔
                    {
                        return CallMeth(input, "Q");
                    }
                default:
                    {
                        return new BankParm() { MessageText = "没有此接口" };
                    }
            }
        }

        /// <summary>
        /// Right-pads str with spaces to len characters. The result is as long as the longer of len
        /// and str, so "AB" with len 4 gives "AB  ", while a six-character str stays six characters
        /// long.
        /// </summary>
        private char[] fun(int len, string str)
        {
            char[] c = new char[len];
            str = str.PadRight(len, ' ');
            c = str.ToCharArray();
            return c;
        }


        /// <summary>
        /// Raises baseNo to index by repeated multiplication, so Pow(10, 3) = 1000. Zero or
        /// negative index returns 1. A fractional index rounds up: 2.5 loops at 2.5, 1.5 and 0.5,
        /// giving baseNo cubed.
        /// </summary>
        private static decimal Pow(decimal baseNo, decimal index)
        {
            decimal temp = 1;
            for (; index > 0; index--)
            {
                temp *= baseNo;
            }
            return temp;
        }

        /// <summary>
        /// Performs one transaction in these stages: key check and refresh, optional choice
        /// dialogs, request XML for the letter code, the BuildPayment call and reply parse,
        /// optional polling, then filling output. Response stays 0 unless retcode ends as "1", and
        /// every early return carries its reason in MessageText. ls_transType may be switched from
        /// "C" to "M" during the run.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            string retstring = Util.Space(1024);
            StringBuilder ls_System = new StringBuilder(Space(2048));
            output.Response = 0;
            string cCB_PARTNERID = EVMETOR.UnionPay.BankIniFileHelper.GetLocalSysParam("PARAMETER ASSIGN", "sxpartnerid", "", "C:\\jspaypos\\trans.ini");
            string cCB_Ver = EVMETOR.UnionPay.BankIniFileHelper.GetLocalSysParam("PARAMETER ASSIGN", "PROINFO", "", "C:\\jspaypos\\trans.ini");
            string transAmt = String.Empty;
            string refileName = "";
            string desc = string.Empty;
            string ls_str_in = "";
            string type = "";
            string cardno = "";
            string guid = string.Empty;
            Random g = new Random();
            string CCSN = "";


            //3秘钥过期检查
            if (sKey == "")
            {
                string ret_down = "";
                string newSkey = "",newDate="";
                // MA0001 sends the Scode ini value, not a key. The decrypted key and expiry date
                // are written to the ini file and to the fields only when the call returns "0".
                // Any other return text becomes the failure message.
                ret_down = DownloadOrUpdateKey("MA0001", "",ref newSkey,ref newDate);
                if (ret_down == "0")
                {
                    BankIniFileHelper.SetLocalSysParam("info", "sKey", newSkey, Application.StartupPath + "\\bankinfos402.ini");
                    BankIniFileHelper.SetLocalSysParam("info", "sdate", newDate, Application.StartupPath + "\\bankinfos402.ini");
                    sKey = newSkey;
                    key_date = newDate;
                }
                else
                {
                    output.MessageText = ret_down;
                    return output;
                }
            }

            // An empty date is replaced by a past date, so dx goes negative and the refresh below
            // runs.
            if (key_date.Length == 0) key_date = "20010101";
            DateTime datea = DateTime.ParseExact(key_date, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
            DateTime dateb = DateTime.Now.Date;
            // dx is the number of days left before the key expires. A key that expires three days
            // from today gives dx = 3 and is refreshed. One that expires in six days gives 6 and
            // is kept. An expired key gives a negative dx and is refreshed.
            int dx = (datea - dateb).Days;
            if (key_date == "" || dx < 5) {
                String ret_down = "";
                String skeyNew="",datee = "";
                // The refresh is two steps. MA0002 sends the current key and gets back a decrypted
                // new key. MA0003 then sends that new key. MA0003 leaves skeyNew unchanged and
                // only overwrites datee, so the saved expiry date is the one MA0003 returned.
                ret_down = DownloadOrUpdateKey("MA0002", sKey,ref skeyNew,ref datee);
                if (ret_down == "0") {
                    ret_down = DownloadOrUpdateKey("MA0003", skeyNew,ref skeyNew,ref datee);
                    if (ret_down == "0")
                    {
                        BankIniFileHelper.SetLocalSysParam("info", "sKey", skeyNew, Application.StartupPath + "\\bankinfos402.ini");
                        BankIniFileHelper.SetLocalSysParam("info", "sdate", datee, Application.StartupPath + "\\bankinfos402.ini");
                        sKey = skeyNew;
                        key_date = datee;
                    }
                }

                // Whichever step returned a non-"0" value stops the transaction with that text.
                // The old key stays in use and in the ini file.
                if (ret_down != "0")
                {
                    output.MessageText = ret_down;
                    return output;
                }
            }


            if (input.AutoFlag == "2") //有美团或则银联会调两次，老接口20个流水肯定重复。
            {
                // The 17-digit timestamp plus a random number from 0 to 9999998 gives a flow
                // number of 18 to 24 digits. The random part is not zero-padded.
                string dt =DateTime.Now.ToString("yyyyMMddHHmmssfff");
                int z = g.Next(9999999);
                input.FlowNo = dt + z.ToString();
            }
            string b_type = "银联卡";
            // For a payment, the chooser dialog supplies either the bank-card choice, which clears
            // PayCode, or a scanned code, which becomes PayCode. An empty choice means the cashier
            // cancelled.
            if (ls_transType == "C" && input.AutoFlag=="2")
            {
                FrmBankchoose146 fm = new FrmBankchoose146(ls_transType == "C"?true:false);
                fm.ShowDialog();
                b_type = fm.bankNo;
                if (string.IsNullOrEmpty(b_type))
                {
                    output.MessageText = "收银员取消交易!";
                    return output;
                }

                if(b_type=="银行卡")
                {
                    b_type = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = fm.QrCode;
                }
            }

            // A pay code of "11" asks to recover an earlier payment rather than start one. This
            // works only if today's history file exists. The file name uses UTC+8 as today's date,
            // whatever the local time zone is.
            if (input.PayCode == "11" && ls_transType == "C")   //（银联 的第二段交易码  后六位）
            {
                DateTime nowtime = DateTime.UtcNow;
                DateTime timeBeijing = nowtime.AddHours(8);
                string UnionPayHistoryOrderPath = "UnionPayHistoryOrder_" + timeBeijing.ToString("yyyy-MM-dd") + ".txt";
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string lpath = path + "\\log\\UnionPayHistoryOrder\\" + UnionPayHistoryOrderPath;
                if (File.Exists(lpath))
                {
                    FormVerification fv = new FormVerification();
                    fv.ShowDialog();
                    string retn = fv.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:"+retn);
                    if (string.IsNullOrEmpty(retn))
                    {
                        output.MessageText = "没有选择订单进行相应查询！";
                        return output;
                    }
                    // The selected row is split on '|'. Field 1 must equal the amount formatted
                    // with two decimals (12.5 compares as "12.50"), field 0 becomes Memo and field
                    // 3 becomes PayCode. Field 0 is later split on '/' by the "M" branch, so it
                    // must hold at least "type/order id".
                    string[] strs = retn.Split('|');
                    if (input.Amount.ToString("F2") == strs[1])
                    {
                        ls_transType = "M";
                        input.Memo = strs[0];
                        input.PayCode = strs[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号"+input.Memo);
                    }
                    else
                    {
                        output.MessageText = "金额不一样，无需异常订单查询！";
                        return output;
                    }
                }
                else
                {
                    output.MessageText = "输入条码错误！";
                    return output;
                }
            }

            switch (ls_transType)
            {
                case "C":                //交易
                    {
                        output.TransType = TransType.Pay;
                        if (string.IsNullOrEmpty(input.PayCode))
                        {
                            output.MessageText = "请扫码交易!";
                            return output;
                        }
                        // After the empty check, PayCode is accepted only if its length is 13 to
                        // 24 characters. The lower bound is tested on the untrimmed string and the
                        // upper bound on the trimmed one.
                        if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                        {
                            output.MessageText = "请扫码交易!";
                            return output;
                        }
                        // Only a non-empty type from confirmPayType lets the payment go ahead. The
                        // same type is later placed at the front of Memo.
                        type = Util.confirmPayType(input.PayCode);
                        if (string.IsNullOrEmpty(type) || type == "")
                        {
                            output.MessageText = "只支持微信支付宝银联二维码！";
                            return output;
                        }
                        guid= DateTime.Now.ToString("MMddHHmmssfff");
                        // The order id is the last eight characters of POSB_TERM_NO followed by
                        // the 13-character MMddHHmmssfff time, 21 characters in all. A terminal
                        // number shorter than eight characters makes Substring throw here, outside
                        // the try block.
                        CCSN += POSB_TERM_NO.Substring(POSB_TERM_NO.Length - 8) + guid;
                        transAmt = input.Amount.ToString("0.00");
                        ls_str_in = "POSJHZF01";

                        desc = "<?xml version='1.0' encoding='GBK'?>" + "<Transaction>"
                                        + "<Transaction_Header>"
                                            + "<transaction_id><![CDATA[" + ls_str_in + "]]></transaction_id>"
                                        + "</Transaction_Header>" + "<Transaction_Body>" + "<request>"
                                    + "<MERCHANT_CODE><![CDATA[" + MERCHANT_CODE + "]]></MERCHANT_CODE>"
                                    + "<POSB_TERM_NO><![CDATA[" + POSB_TERM_NO + "]]></POSB_TERM_NO>"
                                    + "<BATCH_NO><![CDATA[" + BATCH_NO + "]]></BATCH_NO>"
                                    + "<POS_TRC_NO><![CDATA[" + POS_TRC_NO + "]]></POS_TRC_NO>"
                                    + "<Ahn_TxnAmt><![CDATA[" + transAmt + "]]></Ahn_TxnAmt>"
                                    + "<OnLn_Py_Txn_Ordr_ID><![CDATA[" + CCSN + "]]></OnLn_Py_Txn_Ordr_ID>"
                                    + "<S2P_Code><![CDATA[" + input.PayCode + "]]></S2P_Code>"
                                    + "<Tmnl_TpCd><![CDATA[03]]></Tmnl_TpCd>"		// 终端软件类型  03
                                    + "</request>" + "</Transaction_Body>" + "</Transaction>";
                        break;
                    }
                case "D":
                case "R":                 //退货
                    {
                        // Both cancel ("D") and refund ("R") report TransType.Cancel and send the
                        // same POSJHZF05 request.
                        output.TransType = TransType.Cancel;
                        // The amount in cents is padded to 12 digits, so 12.34 becomes
                        // "000000001234". The request below does not use transAmt.
                        string ss = Convert.ToInt32((input.Amount) * 100).ToString().PadLeft(12, '0'); //单位：分
                        transAmt = ss;
                        string memo = input.Memo;
                        // Memo must have the "type/order id/amount" shape written by a successful
                        // payment. Index 2 is that stored amount, which is sent as Ahn_TxnAmt. A
                        // Memo with fewer than three '/'-separated parts throws here, outside the
                        // try block.
                        string[] memos = memo.Split('/');
                        string paycode = "";
                        string sqrorderno = "";
                        type = memos[0];
                        sqrorderno = memos[1].ToString();
                        CCSN = sqrorderno;
                        paycode = memos[2].ToString();
                        // out_request_no is a fresh 17-digit timestamp, so it differs for each
                        // cancel or refund attempt on the same order.
                        guid = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                        ls_str_in = "POSJHZF05";
                        desc = "<?xml version='1.0' encoding='GBK'?>" + "<Transaction>"
                                        + "<Transaction_Header>"
                                            + "<transaction_id><![CDATA[" + ls_str_in + "]]></transaction_id>"
                                        + "</Transaction_Header>" + "<Transaction_Body>" + "<request>"
                                    + "<MERCHANT_CODE><![CDATA[" + MERCHANT_CODE + "]]></MERCHANT_CODE>"
                                    + "<POSB_TERM_NO><![CDATA[" + POSB_TERM_NO + "]]></POSB_TERM_NO>"
                                    + "<BATCH_NO><![CDATA[" + BATCH_NO + "]]></BATCH_NO>"
                                            + "<POS_TRC_NO><![CDATA[" + POS_TRC_NO + "]]></POS_TRC_NO>"
                                    + "<Ahn_TxnAmt><![CDATA[" + paycode + "]]></Ahn_TxnAmt>"
                                    + "<OnLn_Py_Txn_Ordr_ID><![CDATA[" + sqrorderno + "]]></OnLn_Py_Txn_Ordr_ID>"
                                    + "<out_request_no><![CDATA[" + guid + "]]></out_request_no>"
                                    + "</request>" + "</Transaction_Body>" + "</Transaction>";
                        break;
                    }
                // For "I", "0", "P" and "A", only the reported TransType is set. The request id
                // and XML body stay empty strings when BuildPayment is called.
                case "I":
                    {
                        output.TransType = TransType.Query;
                        break;
                    }
                case "0":
                    {
                        output.TransType = TransType.Settle;
                        break;
                    }
                case "P":
                    {
                        output.TransType = TransType.PrintLast;
                        break;
                    }
                case "A":
                    {
                        output.TransType = TransType.SignIn;
                        break;
                    }
                case "M":                //异常订单查询查询
                    {
                        output.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        // Memo here comes from the history dialog, with part 0 the type and part 1
                        // the original order id. That id becomes CCSN and is queried with
                        // POSJHZF07.
                        string[] memos = input.Memo.Split('/');
                        type = memos[0];
                        string orgsqlflow = memos[1].ToString();
                        CCSN = orgsqlflow;
                        ls_str_in = "POSJHZF07";
                        desc = "<?xml version='1.0' encoding='utf-8'?>" + "<Transaction>"
                                        + "<Transaction_Header>"
                                            + "<transaction_id><![CDATA[" + ls_str_in + "]]></transaction_id>"
                                        + "</Transaction_Header>" + "<Transaction_Body>" + "<request>"
                                            + "<MERCHANT_CODE><![CDATA[" + MERCHANT_CODE + "]]></MERCHANT_CODE>"
                                    + "<POSB_TERM_NO><![CDATA[" + POSB_TERM_NO + "]]></POSB_TERM_NO>"
                                    + "<BATCH_NO><![CDATA[" + BATCH_NO + "]]></BATCH_NO>"
                                            + "<POS_TRC_NO><![CDATA[" + POS_TRC_NO + "]]></POS_TRC_NO>"
                                            + "<OnLn_Py_Txn_Ordr_ID><![CDATA[" + orgsqlflow + "]]></OnLn_Py_Txn_Ordr_ID>"
                                    + "</request>" + "</Transaction_Body>" + "</Transaction>";
                        break;
                    }
                default:
                    {
                        output.MessageText = "没有此交易类型";
                        return output;
                    }
            }
            string status = "";
            string rescode = "";
            string retmessage = "";
            string errmsg = "";
            string errcode = "";
            string retcode = "";
            // XPaths of the header and body reply nodes. Both are rewritten with a /root prefix
            // when the reply has to be wrapped.
            string desc1 = "/Transaction/Transaction_Header/tran_response";
            string desc2 = "/Transaction/Transaction_Body/response";
            // needquery is read here but not used anywhere below.
            string needquery = EVMETOR.UnionPay.BankIniFileHelper.GetLocalSysParam("info", "needquery", "0", Application.StartupPath + "\\banksetquery.ini");  //是否轮询

            string paraIn = desc;
            StringBuilder s_sKey = new StringBuilder(sKey);
            // The buffer is pre-filled with 4096 spaces so the native call has room to write,
            // matching iOutCapacity below. Unused padding is removed by the Trim after the call.
            StringBuilder s_pOutput = new StringBuilder(Space(4096));
            StringBuilder bsTransType = new StringBuilder(ls_str_in);
            StringBuilder MCHTNO = new StringBuilder(MERCHANT_CODE);
            StringBuilder MarkNo = new StringBuilder(POSB_TERM_NO);
            StringBuilder fsInput = new StringBuilder(paraIn);

            int iOutCapacity = 4096;

            try
            {
                GLog.WriteLog("银联接口402传入参数：" + desc);

                string strDescXml = "";
                CCBMisAPI_BuildPayment(bsTransType, MCHTNO, MarkNo, s_sKey, fsInput, s_pOutput, iOutCapacity);
                retstring = s_pOutput.ToString().Trim();
                // The returned text is turned into GB2312 bytes and then read back as UTF-8 before
                // it is logged and parsed.
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(retstring);
                strDescXml = System.Text.Encoding.UTF8.GetString(bytes);
                GLog.WriteLog("银联接口402传出参数：" + strDescXml);
                // A reply that carries an AUTH block next to the Transaction element has two
                // top-level elements, which XmlDocument rejects. Wrapping everything in <root>
                // makes it one document, and the XPaths gain the /root prefix to match.
                if (strDescXml.IndexOf("<?xml version=\"1.0\" encoding=\"GBK\"  ?>") != -1 && strDescXml.IndexOf("<AUTH>") != -1)
                {
                    strDescXml = strDescXml.Replace("<?xml version=\"1.0\" encoding=\"GBK\"  ?>", "<?xml version=\"1.0\" encoding=\"GBK\"  ?><root>");
                    strDescXml = strDescXml + "</root>";
                    desc1 = "/root/Transaction/Transaction_Header/tran_response";
                    desc2 = "/root/Transaction/Transaction_Body/response";
                }

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(strDescXml);
                XmlNode node = xmldoc.SelectSingleNode(desc1);
                if (node != null)
                {
                    // A tran_response that lacks status, POS_RSP_CODE or desc makes
                    // SelectSingleNode return null. The InnerText access then throws, and the
                    // catch below turns that into a failure message.
                    status = node.SelectSingleNode("status").InnerText.ToString();
                    rescode = node.SelectSingleNode("POS_RSP_CODE").InnerText.ToString();
                    // An order query counts as successful only when the header status is COMPLETE
                    // and the body Pos_Txn_Status is "SU". Every other outcome returns "交易失败！" at
                    // once, so it never reaches the polling branch.
                    if (ls_transType == "M")
                    {
                        if (status != "COMPLETE")
                        {
                            output.MessageText = "交易失败！";
                            return output;
                        }
                        else
                        {
                            node = xmldoc.SelectSingleNode(desc2);
                            if (node != null)
                            {
                                rescode = node.SelectSingleNode("Pos_Txn_Status").InnerText.ToString();
                            }
                            else
                            {
                                output.MessageText = "银联接口402查询异常";
                                return output;
                            }
                            if (rescode != "SU")
                            {
                                output.MessageText = "交易失败！";
                                return output;
                            }
                        }
                    }
                    else
                    {
                        retmessage = node.SelectSingleNode("desc").InnerText.ToString();
                    }
                }
                else
                {
                    output.MessageText = "银联接口402返回异常";
                    return output;
                }
            }
            catch (Exception e)
            {
                GLog.WriteLog("银联接口402异常，" + e.Message);
                output.MessageText = "银联接口402异常，" + e.Message;
                return output;
            }

            // A payment that did not complete is recorded with its flow number, pay code,
            // "type/order id" and amount, unless the type is the bank-card label. This happens
            // whether or not polling later succeeds.
            if ((status != "COMPLETE")&&(ls_transType == "C") && (type != "银联卡"))
            {
                GLog.WriteLog_error_new(input.FlowNo, input.PayCode, type + "/" + CCSN, input.Amount.ToString("F2"));
            }
            if (status == "COMPLETE")
            {
                retcode = "1";
            }
            else if (status == "FAIL" && rescode == "RS")//需要查询
            {
                string retstringa = "";
                ls_str_in = "POSJHZF07";
                desc = "<?xml version='1.0' encoding='utf-8'?><Transaction><Transaction_Header><transaction_id><![CDATA["
                    + ls_str_in + "]]></transaction_id></Transaction_Header><Transaction_Body><request><MERCHANT_CODE><![CDATA["
                   + MERCHANT_CODE + "]]></MERCHANT_CODE><POSB_TERM_NO><![CDATA["
                           + POSB_TERM_NO + "]]></POSB_TERM_NO><BATCH_NO><![CDATA["
                           + BATCH_NO + "]]></BATCH_NO><POS_TRC_NO><![CDATA["
                           + POS_TRC_NO + "]]></POS_TRC_NO><OnLn_Py_Txn_Ordr_ID><![CDATA["
                          + CCSN + "]]></OnLn_Py_Txn_Ordr_ID></request></Transaction_Body></Transaction>";
                bsTransType = new StringBuilder("POSJHZF07");
                fsInput = new StringBuilder(desc);
                GLog.WriteLog("银联接口402轮询传入：" + desc);
                int jj = 0;
                // Each pass sleeps 2 seconds first, and jj is raised before each call. That gives
                // at most 16 queries (jj from 1 to 16), and the 17th sleep ends the loop with
                // retcode "3", about 34 seconds in all. "UP" means still pending and loops again.
                // "SU" succeeds. Any other body status ends the loop, and that status becomes
                // errmsg.
                while (true)
                {
                    Thread.Sleep(2000);//休眠2秒钟
                    if (jj > 15)
                    {
                        errmsg = "交易超时！";
                        retcode = "3";//冲正
                        break;
                    }
                    try
                    {
                        jj++;

                        s_pOutput = new StringBuilder(Space(4096));
                        retstring = "";

                        CCBMisAPI_BuildPayment(bsTransType, MCHTNO, MarkNo, s_sKey, fsInput, s_pOutput, iOutCapacity);
                        retstring = s_pOutput.ToString().Trim();
                        byte[] bytesa = Encoding.GetEncoding("GB2312").GetBytes(retstring);
                        retstringa = System.Text.Encoding.UTF8.GetString(bytesa);
                        GLog.WriteLog("银联接口400第" + jj.ToString() + "轮询传出：" + retstringa);
                        // Same AUTH wrapping as for the first reply. Because desc1 and desc2 are
                        // overwritten, later passes keep the /root prefix even if their replies
                        // are not wrapped.
                        if (retstringa.IndexOf("<?xml version=\"1.0\" encoding=\"GBK\"  ?>") != -1 && retstringa.IndexOf("<AUTH>") != -1)
                        {
                            retstringa = retstringa.Replace("<?xml version=\"1.0\" encoding=\"GBK\"  ?>", "<?xml version=\"1.0\" encoding=\"GBK\"  ?><root>");
                            retstringa = retstringa + "</root>";
                            desc1 = "/root/Transaction/Transaction_Header/tran_response";
                            desc2 = "/root/Transaction/Transaction_Body/response";
                        }
                        XmlDocument xmldocb = new XmlDocument();
                        xmldocb.LoadXml(retstringa);
                        XmlNode nodeb = xmldocb.SelectSingleNode(desc1);
                        if (nodeb != null)
                        {
                            status = nodeb.SelectSingleNode("status").InnerText.ToString();
                        }
                        else
                        {
                            output.MessageText = "银联接口402返回异常";
                            return output;
                        }
                        if (status == "COMPLETE")
                        {
                            nodeb = xmldocb.SelectSingleNode(desc2);
                            if (nodeb != null)
                            {
                                rescode = nodeb.SelectSingleNode("Pos_Txn_Status").InnerText.ToString();
                            }
                            else
                            {
                                output.MessageText = "银联接口402返回异常";
                                return output;
                            }
                            if (rescode == "UP")
                            {
                                continue;
                            }
                            if (rescode == "SU")//如果是交易成功
                            {
                                retcode = "1";
                                break;
                            }
                            errmsg = rescode;
                            break;
                        }
                        // A poll reply whose header status is not COMPLETE returns at once. The
                        // message uses retmessage from the first reply, not from this poll.
                        errmsg = "交易轮询失败：" + retmessage;
                        output.MessageText = errmsg;
                        return output;
                    }
                    catch (System.Exception e)
                    {
                        errmsg = "连接银联pos失败:" + e.Message;
                        MessageBox.Show(errmsg);
                        GLog.WriteLog("银联接口异常：" + errmsg);
                    }
                }
            }
            else
            {
                // MessageText set here is replaced by the final else below, which uses the same
                // code and message.
                errcode = rescode;
                errmsg = retmessage;
                output.MessageText = "交易失败,错误码：" + errcode + errmsg;
            }
            //转换成公共报文
            if (retcode == "1")
            {
                // Memo is rebuilt as "type/order id/amount", with the amount rounded to two
                // decimals. This is the format that a later cancel or refund splits on '/'. For a
                // cancel or refund the order id is the original one.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
                {
                    // No card number is read from the reply, so a fixed 20-digit value is
                    // returned.
                    cardno = "99999999999999999999";
                    string mark = string.Empty;
                    string amount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    mark = type + "/" + CCSN + "/" + amount;
                    //交易成功后返回的数据
                    output.Response = 1;
                    output.CardNo = cardno;
                    output.Amount = (input.Amount);
                    output.ReferenceNo = "";
                    output.PrintFile = refileName;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = mark;
                    output.MessageText = "";
                }
                else
                {
                    // Successful non-order transactions ("I", "0", "P", "A") report Response 1
                    // with zero amount and empty card number and Memo.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = refileName;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else{
                // Reached for FAIL replies without RS, for a polling timeout (retcode "3") and for
                // a non-SU final poll status. In every case Response stays 0.
                output.MessageText = "交易失败，响应码：" + errcode + errmsg;
            }
            return output;
        }

        /// <summary>
        /// Returns count spaces and is used to pre-size native output buffers. A count of zero
        /// gives an empty string, and a negative count makes PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }

        /// <summary>
        /// Returns the last num characters of str, so "ABCDEFGH" with 3 gives "FGH". A string of
        /// num characters or fewer is returned unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int beginIndex = 0;
            if (str.Length > num)
            {
                beginIndex = str.Length - num;
                str = str.Substring(beginIndex, num);
            }
            return str;
        }

        /// <summary>
        /// Parses a tran_response node into status, POS_RSP_CODE and desc, using the same AUTH
        /// wrapping as CallMeth. Returns "0" when the node is found. Returns "-1" when it is
        /// missing or parsing throws, and in that case retmessage holds the reason.
        /// </summary>
        public string CCB_xmltoString(string xml, ref string status, ref string rescode, ref string retmessage)
        {

            string ret = "";
            string desc1 = "/Transaction/Transaction_Header/tran_response";
            try
            {
                if (xml.IndexOf("<?xml version=\"1.0\" encoding=\"GBK\"  ?>") != -1 && xml.IndexOf("<AUTH>") != -1)
                {
                    xml = xml.Replace("<?xml version=\"1.0\" encoding=\"GBK\"  ?>", "<?xml version=\"1.0\" encoding=\"GBK\"  ?><root>");
                    xml = xml + "</root>";
                    desc1 = "/root/Transaction/Transaction_Header/tran_response";
                }

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xml);
                XmlNode node = xmldoc.SelectSingleNode(desc1);
                if (node != null)
                {
                    status = node.SelectSingleNode("status").InnerText.ToString();
                    rescode = node.SelectSingleNode("POS_RSP_CODE").InnerText.ToString();
                    retmessage = node.SelectSingleNode("desc").InnerText.ToString();
                    ret = "0";
                }
                else
                {
                    retmessage = "银联接口402返回异常";
                    ret = "-1";
                }
            }
            catch (Exception ex)
            {
                GLog.WriteLog("银联接口402异常，" + ex.Message);
                retmessage = "银联接口402解析异常，" + ex.Message;
                ret = "-1";
            }

            return ret;
        }
        /// <summary>
        /// Reads one key from the Info section of bankinfos402.ini, with an empty default, as a
        /// StringBuilder for native calls. DownloadOrUpdateKey uses it to fetch Scode.
        /// </summary>
        public static StringBuilder getCCBbankinfo(string param)
        {
            string str = BankIniFileHelper.GetLocalSysParam("Info", param, "", Application.StartupPath + "\\bankinfos402.ini");
            StringBuilder s = new StringBuilder(str);
            return s;
        }
        /// <summary>
        /// Runs one key transaction and returns "0" on success. Otherwise it returns the reply's
        /// desc text, a fixed message or an exception message. MA0001 sends the Scode ini value and
        /// MA0002/MA0003 send the code argument. sdate is set from EXPIRE_DATE whenever an AUTH
        /// node comes back. skey is set only for MA0001 and MA0002, by RSA-decrypting ENC_KEY, so
        /// for MA0003 it stays as passed in.
        /// </summary>
        public string DownloadOrUpdateKey(string pTransId, string code,ref string skey,ref string sdate) {
            StringBuilder s_pOutput = new StringBuilder(Space(4096));
            StringBuilder s_pPublicKey = new StringBuilder(PubKey);
            StringBuilder fsTransID = new StringBuilder(pTransId);
            StringBuilder fsMchtNo = new StringBuilder(MERCHANT_CODE);
            StringBuilder fsTermNo = new StringBuilder(POSB_TERM_NO);
            StringBuilder fsBankCode = new StringBuilder();
            if (pTransId == "MA0001")
            {
                fsBankCode = getCCBbankinfo("Scode");
            }
            else
            {
                fsBankCode = new StringBuilder(code);
            }
            string EXPIRE_DATE = "";
            string ret = "";
            try
            {
                GLog.WriteLog("银联接口402下载更新类型：" + pTransId);
                CCBMisAPI_BuildAuth(fsTransID, fsMchtNo, fsTermNo, s_pPublicKey, fsBankCode, s_pOutput, 4096);
                string retstringc = s_pOutput.ToString().Trim();
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(retstringc);
                string strDescXml = "";
                strDescXml = System.Text.Encoding.UTF8.GetString(bytes);
                GLog.WriteLog("银联接口402下载更新出参：" + strDescXml);
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(strDescXml);
                if (retstringc != null)
                {
                    // An AUTH root means a key reply. Without one, the reply is read as an
                    // ordinary tran_response error, and its desc becomes the return value.
                    XmlNode node = xmldoc.SelectSingleNode("/AUTH");
                    if (node != null)
                    {
                        sdate = node.SelectSingleNode("EXPIRE_DATE").InnerText.ToString();
                        EXPIRE_DATE = node.SelectSingleNode("ENC_KEY").InnerText.ToString();
                        if (fsTransID.ToString() != "MA0003")
                        {
                            String priKey = AlipaySignature.RSAPrivateKeyJava2DotNet(PriKey);
                            skey = AlipaySignature.RSADecrypt_new(priKey, EXPIRE_DATE);
                        }
                        ret = "0";
                    }
                    else {
                        node = xmldoc.SelectSingleNode("/Transaction/Transaction_Header/tran_response");
                        if (node != null)
                        {
                            ret = node.SelectSingleNode("desc").InnerText.ToString();                           
                        }
                        else
                        {
                            ret = "获取秘钥异常";
                        }                    
                    }
                }
                else { 
                    ret = "下载秘钥异常";
                }
            }
            catch ( Exception e){
                ret = e.Message;
            }
            return ret;
        }
    }
}
