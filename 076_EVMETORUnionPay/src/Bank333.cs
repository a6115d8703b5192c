/*
 * Sends bank card transactions to one native library (BankTrans) and QR wallet transactions to
 * another (tlScanTrans), choosing by a three-digit pay code: 000 for card, 001 and 002 for the two
 * wallet kinds. A payment gets the code from whether a scanned PayCode is present and how
 * Util.confirmPayType classifies it. A cancel or return takes it from the last three characters of
 * the Memo that the original payment returned. Each path builds its own fixed-width request from
 * one of the two structs, passes a space-filled buffer, and reads the reply at fixed positions
 * into a BankParm.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    public class Bank333 : BankBase
    {
        public Bank333()
        {
            this.BankCode = "333";
            this.BankName = "甘肃银行MISPOS(V1.0.2)";
            this.NeedRefNo = false;
        }
        #region 内部方法与属性----------------------------
        #region DLL导入
        /// <summary>
        /// Card library: the request goes in as one string and the reply is written into the
        /// StringBuilder; the uint result is never read.
        /// </summary>
        [DllImport("c:\\gmc\\landi\\MisPos.dll", EntryPoint = "BankTrans")]
        static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);
        /// <summary>
        /// Wallet library with the same calling shape, called only for pay codes 001 and 002.
        /// </summary>
        [DllImport("c:\\gmc\\tlScanDllV1.0.0.4Release\\tlScan.dll", EntryPoint = "tlScanTrans")]
        static extern uint tlScanTrans(string ls_str_in, StringBuilder ls_str_out);
        #endregion
        #region 结构体MIS_POS_STR
        /// <summary>
        /// Card request fields; the request string joins them in its own order, with old_voucher
        /// ahead of trk2 and lrc last, so that concatenation, not this declaration order, fixes the
        /// layout.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;
            public string operid;
            public string trans;
            public string amount;
            public string old_date;
            public string old_time;
            public string old_reference;
            public string old_voucher;
            public string trk2;
            public string trk3;
            public string paycode;
            public string old_trace;
            public string old_auth;
            public string extend;
            public string lrc;
        }
        #endregion

        #region 结构体MIS_POS_STR1
        /// <summary>
        /// Wallet request fields, joined in declaration order: paytype 3, authcode 32, trxamt 15,
        /// oldreqsn 32, oldtrxid 32 and positive 1, or 115 characters in all.
        /// </summary>
        public struct MIS_POS_STR1
        {
            public string paytype;
            public string authcode;
            public string trxamt;
            public string oldreqsn;
            public string oldtrxid;
            public string positive;
        }
        #endregion

        #endregion

        #region 对外方法与属性------------------------

        /// <summary>
        /// Maps the caller's transaction type to CallMeth's letter; PrintLast and PrintTheTrans
        /// share P, and any type without a mapping gets only the no-interface message.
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
                    return CallMeth(input, "0");

                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        //交易处理
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Common fields come first, then the pay code is resolved, then exactly one of the
            // card or wallet blocks builds, sends and parses. Response is 1 only on reply code 00
            // for card or 0000 for wallet, and a pay code other than 000, 001 or 002 reaches the
            // final else.
            BankParm result = new BankParm();

            MIS_POS_STR mStr = new MIS_POS_STR();

            MIS_POS_STR1 mStr1 = new MIS_POS_STR1();


            string ls_ref = string.Empty;

            result.Response = 0;

            string ls_amount = string.Empty;

            // PosID and OperID are trimmed and right-padded with spaces to 8; one longer than 8
            // after trimming gives Space a negative count, and PadLeft throws for that.
            string ls_posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);//8

            string ls_operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);//8

            string ls_lrc = "";
            // lrc is three random digits, each 0 to 8 because Next(9) excludes 9, e.g. 407; a new
            // Random is created on each call.
            Random r = new Random();
            while (ls_lrc.Length < 3)
            {
                ls_lrc += r.Next(9);
            }
            mStr.lrc = ls_lrc.ToString();

            mStr.posid = ls_posid;

            mStr.operid = ls_operid;

            string ls_printfile = @"c:\gmc\landi\P_TackSingle.txt";

            // Today's date as yyyyMMdd; it reaches a request only after the card return branch
            // replaces it with the original transaction date.
            string ls_date = DateTime.Now.Year  + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            
            string ls_in = "";

            string ls_value = "";
            // One 2024-space reply buffer serves whichever library is called, and the wallet
            // follow-up request swaps in a fresh one.
            StringBuilder sb = new StringBuilder(Space(2024));

            // Every card field starts as spaces of its width, so the card request totals 478
            // characters at these widths, and each branch below overwrites only the fields it
            // needs.
            mStr.amount = Space(12).ToString();
            mStr.old_date = Space(8).ToString();
            mStr.old_time = Space(6).ToString();
            mStr.old_reference = Space(12).ToString();
            mStr.old_trace = Space(6).ToString();
            mStr.old_auth = Space(6).ToString();
            mStr.trk2 = Space(37).ToString();
            mStr.trk3 = Space(104).ToString();
            mStr.extend = Space(200).ToString();
            mStr.paycode = Space(60).ToString();
            mStr.old_voucher = Space(6).ToString();
            // 111 is only a starting value that every branch below overwrites: cancel and return
            // read the code from the Memo tail, a payment derives it, and other types use 000.
            string confirmPayType = "111";
            string PayCode = "";
            #region 判断支付方式
            if (ls_transType == "D" || ls_transType == "R")
            {
                // A successful payment's Memo ends with /000, /001 or /002, so its last three
                // characters choose the path; e.g. a Memo ending /001 routes the refund to the
                // wallet block.
                confirmPayType = GetLastStr(input.Memo, 3);
            }
            else if (ls_transType == "C")
            {
                // No scanned code means a card payment; a scanned code must be classified as one
                // of the two wallets, and anything else ends with a message and Response 0.
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    confirmPayType = "000";
                }
                else
                {
                    // The classifier's answer is compared with the two wallet names: the first
                    // name tested maps to 002 and the second to 001, and PayCode keeps the scanned
                    // code for authcode.
                    string payType = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(payType) || payType == "")
                    {
                        result.MessageText = "只支持微信支付宝！";
                        return result;
                    }
                    if (payType == "支付宝")
                    {
                        confirmPayType = "002";
                        PayCode = input.PayCode;
                    }
                    else if (payType == "微信")
                    {
                        confirmPayType = "001";
                        PayCode = input.PayCode;
                    }
                    else
                    {
                        result.MessageText = "只支持微信支付宝！";
                        return result;
                    }
                }
            }
            else
            {
                confirmPayType = "000";
            }
            #endregion
            #region 银行卡
            if (confirmPayType == "000")
            {
                switch (ls_transType)
                {
                    case "C":
                        result.TransType = TransType.Pay;
                        // The card amount is in hundredths padded with zeros to 12, e.g. 12.34
                        // becomes 000000001234.
                        ls_amount = (Convert.ToInt32(input.Amount * 100)).ToString();
                        ls_ref = ls_amount.PadLeft(12, '0');
                        mStr.amount = ls_ref;
                        mStr.trans = "00";
                        break;
                    case "D":
                    case "R":
                        // Cancel here is provisional; the day check below keeps it for a same-day
                        // refund and switches to Return otherwise.
                        result.TransType = TransType.Cancel;

                        DateTime now = DateTime.Now.Date;
                        DateTime dt = input.OperDate.Date;
                        string ls_year = dt.Year.ToString();
                        string ls_month = dt.Month.ToString().PadLeft(2, '0');
                        string ls_day = dt.Day.ToString().PadLeft(2, '0');
                        ls_date = ls_year + ls_month + ls_day;
                        TimeSpan ts = now - dt;
                        int differenceInDays = ts.Days;
                        ls_amount = (Convert.ToInt32(input.Amount * 100)).ToString();
                        ls_ref = ls_amount.PadLeft(12, '0');
                        // A successful card payment stores its Memo as 银联卡/voucher/retrieval
                        // reference/000, so m[1] is the voucher and m[2] the retrieval reference;
                        // the Memo must split into at least three parts.
                        string[] m = input.Memo.Split('/');
                        // The same calendar day sends trans 01 with the original voucher. Any
                        // other day, including a future original date, sends trans 02 with the
                        // retrieval reference and original date; e.g. yesterday's payment refunded
                        // today sends 02 with yesterday's yyyyMMdd in old_date.
                        if (differenceInDays >= 0 && differenceInDays < 1)
                        {
                            result.TransType = TransType.Cancel;
                            ls_amount = (Convert.ToInt32(input.Amount * 100)).ToString();
                            ls_ref = ls_amount.PadLeft(12, '0');
                            mStr.amount = ls_ref;
                            mStr.trans = "01";
                            mStr.old_voucher = m[1].ToString().PadLeft(6, '0');//凭证序号

                        }
                        else 
                        {
                            result.TransType = TransType.Return;
                            ls_amount = (Convert.ToInt32(input.Amount * 100)).ToString();
                            ls_ref = ls_amount.PadLeft(12, '0');
                            mStr.amount = ls_ref;
                            mStr.trans = "02";
                            mStr.old_reference = m[2].ToString().PadLeft(12, '0');//检索参考号

                            mStr.old_date = ls_date;//原交易日期
                        }
                        break;
                    case "I":
                        result.TransType = TransType.Query;
                        mStr.trans = "03";
                        break;
                    case "0":
                        result.TransType = TransType.Settle;
                        mStr.trans = "06";
                        break;
                    case "P":
                        result.TransType = TransType.PrintLast;
                        mStr.trans = "04";
                        // PrintLast selects the receipt by voucher number, which a successful card
                        // payment returned in ReferenceNo.
                        mStr.old_voucher = input.ReferenceNo.ToString().PadLeft(6, '0');//凭证序号
                        break;
                    case "A":
                        result.TransType = TransType.SignIn;
                        mStr.trans = "05";
                        break;
                    default:
                        result.MessageText = "没有此交易类型";
                        return result;
                }
                string requestData = mStr.posid + mStr.operid + mStr.trans + mStr.amount + mStr.old_date + mStr.old_time + mStr.old_reference + mStr.old_voucher + mStr.trk2 + mStr.trk3 + mStr.paycode + mStr.old_trace + mStr.old_auth + mStr.extend + mStr.lrc;
                ls_in = requestData;

                try
                {
                    ls_value = "";

                    // The old receipt is deleted before each call so PrintFile never points at a
                    // file left by an earlier transaction.
                    if (System.IO.File.Exists(ls_printfile))
                    {
                        System.IO.File.Delete(ls_printfile);
                    }
                    GLog.WriteLog("请求" + ls_in); 
                    BankTrans(ls_in, sb);
                }
                catch (Exception ex)
                {
                    string sy = "连接银联pos失败:" + ex.Message;

                    MessageBox.Show(sy);

                    result.MessageText = sy;

                    return result;
                }

                ls_value = sb.ToString();
                GLog.WriteLog("返回" + ls_value.ToString() );
                // The code is the first two characters of the reply string, while the later fields
                // are read at byte offsets of its GB2312 form; the variable named utf8 holds
                // GB2312.
                string resultCode = ls_value.Substring(0, 2);
                Encoding utf8 = Encoding.GetEncoding("GB2312");
                byte[] replyBytes = utf8.GetBytes(ls_value);
                string s5 = utf8.GetString(replyBytes, 243, 40).Trim();
                if (resultCode == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // The card number comes from characters 46 to 65, and a blank one becomes
                        // nineteen 9s.
                        string carNo = ls_value.Substring(46, 20).Trim();
                        if (carNo.Trim() == "")
                        {
                            carNo = "9999999999999999999";
                        }

                        // The voucher at bytes 70 to 75 and the retrieval reference at bytes 126
                        // to 137 go into the Memo that a later cancel or return splits; the
                        // voucher also becomes ReferenceNo for reprints.
                        string voucherNo = utf8.GetString(replyBytes, 70, 6).Trim();
                        string retrievalRefNo = utf8.GetString(replyBytes, 126, 12).Trim();
                        string AuthNo = "银联卡/" + voucherNo + "/" + retrievalRefNo + "/" + confirmPayType;
                        result.Response = 1;
                        result.CardNo = carNo;
                        result.Amount = input.Amount;
                        result.ReferenceNo = voucherNo;
                        result.PrintFile = ls_printfile;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = AuthNo;
                        result.MessageText = "";
                    }
                    else
                    {
                        result.Response = 1;
                        result.CardNo = "";
                        result.Amount = 0;
                        result.ReferenceNo = "";
                        result.PrintFile = ls_printfile;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = "";
                        result.MessageText = "";
                    }
                }
                else
                {
                    // On failure the whole raw reply, not only its code, goes into MessageText.
                    result.MessageText = "交易失败，响应码：" + ls_value;
                    
                }
            }
            #endregion
            #region 微信支付宝
            else if (confirmPayType == "001" || confirmPayType == "002")
            {
                // Wallet transactions use their own receipt file, so PrintFile differs from the
                // card path.
                ls_printfile = @"c:\gmc\tlScanDllV1.0.0.4Release\P_TackSingleScan.txt";
                #region 微信支付宝
                switch (ls_transType)
                {

                    case "C":
                        result.TransType = TransType.Pay;
                        ls_amount = (Convert.ToInt32(input.Amount * 100)).ToString();
                        // The wallet amount uses 15 digits, e.g. 12.34 becomes 000000000001234.
                        ls_ref = ls_amount.PadLeft(15, '0');
                        mStr1.trxamt = ls_ref;
                        // paytype follows the wallet code, W04 for 001 and A04 for 002, and
                        // authcode holds the scanned code right-padded to 32.
                        if (confirmPayType == "001")
                        {
                            mStr1.paytype = "W04";
                        }
                        else
                        {
                            mStr1.paytype = "A04";
                        }
                        mStr1.authcode = PayCode.Trim() + Space(32 - PayCode.Trim().Length);
                        mStr1.oldreqsn = Space(32);//商户原支付请求流水号   
                        mStr1.oldtrxid = Space(32); //银联原支付流水号 
                        // positive is 1 on a payment and 0 on a refund.
                        mStr1.positive = "1";
                        break;

                    case "D":
                    case "R":
                        // A wallet refund always ends as TransType Return, whatever the date; this
                        // path has no same-day cancel.
                        result.TransType = TransType.Cancel;

                        DateTime now = DateTime.Now.Date;
                        DateTime dt = input.OperDate.Date;

                        string ls_year = dt.Year.ToString();
                        string ls_month = dt.Month.ToString().PadLeft(2, '0');
                        string ls_day = dt.Day.ToString().PadLeft(2, '0');
                        ls_date = ls_year + ls_month + ls_day;
                        TimeSpan ts = now - dt;
                        int differenceInDays = ts.Days;

                        ls_amount = (Convert.ToInt32(input.Amount * 100)).ToString();
                        ls_ref = ls_amount.PadLeft(15, '0');
                        // A successful wallet payment stores its Memo as
                        // walletName/resultMsg/trxid/code, so m[1] is the 32-byte field read at
                        // offset 145 of the payment reply and m[2] the trxid read at offset 177.
                        string[] m = input.Memo.Split('/');
                        mStr.old_trace = m[1].ToString();//凭证序号
                        result.TransType = TransType.Return;
                        ls_amount = (Convert.ToInt32(input.Amount * 100)).ToString();
                        ls_ref = ls_amount.PadLeft(15, '0');
                        mStr1.trxamt = ls_ref;
                        // A refund sends request type 002 with a blank authcode, since no code is
                        // scanned.
                        mStr1.paytype = "002";
                        mStr1.authcode = Space(32);
                        // Memo parts m[1] and m[2] are padded to 32 to fill the oldreqsn and
                        // oldtrxid fields.
                        mStr1.oldreqsn = m[1].ToString().Trim() + Space(32 - m[1].ToString().Trim().Length);//商户原支付请求流水号
                        mStr1.oldtrxid = m[2].ToString().Trim() + Space(32 - m[2].ToString().Trim().Length); //银联原支付流水号 
                        mStr1.positive = "0";
                        break;
                    default:
                        result.MessageText = "没有此交易类型";
                        return result;
                }
                string requestData = mStr1.paytype + mStr1.authcode + mStr1.trxamt + mStr1.oldreqsn + mStr1.oldtrxid + mStr1.positive;

                ls_in = requestData;

                try
                {
                    if (System.IO.File.Exists(ls_printfile))
                    {
                        System.IO.File.Delete(ls_printfile);
                    }
                    GLog.WriteLog("请求" + ls_in); 
                    tlScanTrans(ls_in, sb);
                }
                catch (Exception ex)
                {
                    string sy = "连接银联pos失败:" + ex.Message;
                    MessageBox.Show(sy);
                    result.MessageText = sy;
                    return result;
                }

                ls_value = "";

                ls_value = sb.ToString();
                GLog.WriteLog("返回" + ls_value.ToString() );
                Encoding utf8 = Encoding.GetEncoding("GB2312");
                byte[] replyBytes = utf8.GetBytes(ls_value);
                // The reply is read as a 4-byte return code, 100 bytes of host message from offset
                // 4, 32 bytes from offset 145 and the trxid as 32 bytes from offset 177.
                string returnCode = utf8.GetString(replyBytes, 0, 4).Trim();
                string resultMsg = utf8.GetString(replyBytes, 145, 32).Trim();
                string trxid = utf8.GetString(replyBytes, 177, 32).Trim();
                string hostTrxMsg = utf8.GetString(replyBytes, 4, 100).Trim();
                // Return code 3045 triggers exactly one follow-up request; its reply replaces
                // every parsed value, and only 0000 counts as success afterwards.
                if (returnCode == "3045")
                {
                    sb = new StringBuilder(Space(2024));
                    // oldreqsn takes the reply's 32 bytes at offset 145 untrimmed, keeping that
                    // slice whole. Type 003 takes the place of paytype, and authcode, trxamt,
                    // oldtrxid and positive are reused from the first request.
                    mStr1.oldreqsn = utf8.GetString(replyBytes, 145, 32);
                    string queryRequestData = "003" + mStr1.authcode + mStr1.trxamt + mStr1.oldreqsn + mStr1.oldtrxid + mStr1.positive;

                    ls_in = queryRequestData;

                    try
                    {
                        if (System.IO.File.Exists(ls_printfile))
                        {
                            System.IO.File.Delete(ls_printfile);
                        }
                        GLog.WriteLog("查询请求" + ls_in);
                        tlScanTrans(ls_in, sb);
                        GLog.WriteLog("查询返回" + sb.ToString());
                    }
                    catch (Exception ex)
                    {
                        string sy = "连接银联pos失败:" + ex.Message;
                        MessageBox.Show(sy);
                        result.MessageText = sy;
                        return result;
                    }

                    ls_value = "";
                    ls_value = sb.ToString();
                    GLog.WriteLog(ls_value.ToString());
                    byte[] bytes = utf8.GetBytes(ls_value);
                    returnCode = utf8.GetString(bytes, 0, 4).Trim();
                    resultMsg = utf8.GetString(bytes, 145, 32).Trim();
                    trxid = utf8.GetString(bytes, 177, 32).Trim();
                    hostTrxMsg = utf8.GetString(bytes, 4, 100).Trim();
                }
                if (returnCode == "0000")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Both wallet codes end with CardNo set to nineteen 9s, and the Memo ends
                        // with the pay code so that GetLastStr can route a later refund back to
                        // this block.
                        string carNo = "9999999999";
                        string walletName = "";
                        if (confirmPayType == "001")
                        {
                            walletName = "微信";
                            carNo = "9999999999999999999";
                        }
                        if (confirmPayType == "002")
                        {
                            walletName = "支付宝";
                            carNo = "9999999999999999999";
                        }
                        string AuthNo = walletName + "/" + resultMsg + "/" + trxid + "/" + confirmPayType;
                        result.Response = 1;
                        result.CardNo = carNo;
                        result.Amount = input.Amount;
                        result.ReferenceNo = "111111";
                        result.PrintFile = ls_printfile;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = AuthNo;
                        result.MessageText = "";
                    }
                    else
                    {
                        result.Response = 1;
                        result.CardNo = "";
                        result.Amount = 0;
                        result.ReferenceNo = "";
                        result.PrintFile = ls_printfile;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = "";
                        result.MessageText = "";
                    }
                }
                else
                {
                    // The failure text joins the raw reply and the trimmed host message.
                    result.MessageText = "交易失败，响应码：" + ls_value + hostTrxMsg;
                    
                }
                #endregion
            }
            #endregion
            else
            {
                // Reached when a cancel or return Memo ends in none of 000, 001 or 002.
                result.MessageText = "未选择交易！";
                return result;
            }
            return result;
        }
        /// <summary>
        /// Returns count spaces; 0 gives an empty string, and a negative count makes PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string strpace = string.Empty.PadLeft(count, ' ');
            return strpace;
        }
        /// <summary>
        /// Returns the last num characters, or the whole string when it has num or fewer; e.g.
        /// x/y/z/001 with 3 gives 001, which is how refunds find their pay code.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int leftnum = 0;
            if (str.Length > num)
            {
                leftnum = str.Length - num;
                str = str.Substring(leftnum, num);
            }
            return str;
        }
        #endregion
    }

}
