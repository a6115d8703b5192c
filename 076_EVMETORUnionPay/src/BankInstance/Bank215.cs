/*
 * Runs one payment-terminal transaction through posinf.dll's bankall, using a fixed-width request
 * and a reply read at fixed byte offsets. Request maps each TransType to a one-letter code.
 * CallMeth chooses the card type and payment label from a dialog, from the original sale's Memo,
 * or fixed for Q, fills an MIS_POS_STR, concatenates its fields into the request, then reads the
 * return code, message and transaction data at GB2312 byte offsets of the reply. A successful pay,
 * cancel or return stores five '/'-separated values in Memo, which a later cancel or return splits
 * to rebuild its request. Errors inside the main try block are reported in MessageText with
 * Response left at 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;
using dotNetPOS;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// payWay is the only state this class keeps on the instance between calls.
    /// </summary>
    public class Bank215 : BankBase
    {
        /// <summary>
        /// The request is passed as the text of a StringBuilder, and the reply is written into
        /// sbOut, whose capacity of 1024 bounds it.
        /// </summary>
        [DllImport(@"c:\gmc\posinf.dll")]
        private static extern int bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Payment label that becomes the first part of the success Memo: empty for card, "支付宝",
        /// "微信" or "银联钱包" for scanned codes, or copied from the original Memo for cancels and
        /// returns. Pay and cancel/return set it in the same call before it is read.
        /// </summary>
        private string payWay = string.Empty;

        /// <summary>
        /// Field holder for building the request; CallMeth concatenates its strings itself and
        /// never marshals the struct, so the SizeConst values only record widths such as 50 for
        /// reference.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string cardtype;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference1;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference2;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string reference3;
        }

        public Bank215()
        {
            this.BankCode = "215";
            this.BankName = "银联商务接口V3.3.0";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// PrintLast and PrintTheTrans share "P" and QueryLast maps to "Q"; any other TransType
        /// returns a message-only BankParm without reaching the device.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay://消费
                    return CallMeth(input, "C");

                case TransType.Cancel://消费撤销
                    return CallMeth(input, "D");

                case TransType.Return://隔日退货
                    return CallMeth(input, "R");

                case TransType.Query://查询余额
                    return CallMeth(input, "I");

                case TransType.SignIn://签到
                    return CallMeth(input, "A");

                case TransType.PrintLast://打印上笔
                case TransType.PrintTheTrans://打印交易
                    return CallMeth(input, "P");

                case TransType.Settle://终端结算
                    return CallMeth(input, "0");
                case TransType.QueryLast:
                    return CallMeth(input, "Q");

                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }

        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            MIS_POS_STR misPos = new MIS_POS_STR();
            BankParm output = new BankParm();

            output.Response = 0;
            String ls_POS_str;
            // Receipt path, deleted before the device call and returned in PrintFile on success.
            String ls_printFile = @"c:\gmc\receipt.txt";

            // These run before the try block, so a null PosID or OperID throws out of the method
            // instead of into MessageText.
            misPos.pos_client_no = input.PosID.Trim() + Util.Space2(8 - input.PosID.Trim().Length);
            misPos.oper_no = input.OperID.Trim() + Util.Space2(8 - input.OperID.Trim().Length);
            string ls_in_str = "";
            StringBuilder sbOut = new StringBuilder(1024);
            try
            {
                // Query, sign-in, settle and print use FrmBankchoose181: "01" gives card type
                // "00", "02" gives "01", and any other non-empty value leaves cardtype null. Pay
                // uses FrmBankchoose064 instead, and cancel, return and Q skip the dialog.
                if (ls_transType != "D" && ls_transType != "R" && ls_transType != "C" && ls_transType != "Q")
                {
                    FrmBankchoose181 choose = new FrmBankchoose181();
                    choose.ShowDialog();
                    string payType = choose.bankNo;
                    choose.Dispose();
                    if (string.IsNullOrEmpty(payType))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return output;
                    }
                    if (payType == "01")
                    {
                        misPos.cardtype = "00";
                    }
                    else if (payType == "02")
                    {
                        misPos.cardtype = "01";
                    }
                }
                else if (ls_transType != "D" && ls_transType != "R" && ls_transType != "Q")
                {
                    FrmBankchoose064 choose = new FrmBankchoose064();
                    choose.ShowDialog();
                    string payType = choose.bankNo;
                    choose.Dispose();
                    if (string.IsNullOrEmpty(payType))
                    {
                        output.MessageText = "未选择交易方式！";
                        return output;
                    }
                    // For pay, "银行卡01" is a card sale, and a "POS/..." value is a scanned-code
                    // sale whose code after the first '/' becomes reference. Any other value
                    // leaves cardtype and reference null, and the pay request then throws on
                    // reference.PadRight, reported as "银联接口异常".
                    if (payType == "银行卡01")
                    {
                        misPos.cardtype = "00";
                        this.payWay = string.Empty;
                    }
                    else if (payType.Substring(0, 3) == "POS")
                    {
                        string[] vals = payType.Split('/');
                        misPos.reference = vals[1];
                        misPos.cardtype = "01";
                        string str = Util.confirmPayType(misPos.reference);
                        if (str == "支付宝")
                        {
                            this.payWay = "支付宝";
                        }
                        else if (str == "微信")
                        {
                            this.payWay = "微信";
                        }
                        else
                        {
                            this.payWay = "银联钱包";
                        }
                    }
                }

                switch (ls_transType)
                {
                    case "C":
                        output.TransType = TransType.Pay;
                        misPos.txn_type = "00";
                        int intAmout = Convert.ToInt32(input.Amount * 100);
                        misPos.tr_amount = intAmout.ToString().PadLeft(12, '0');
                        if (misPos.cardtype == "00")
                        {
                            // Counting each Util.Space2(n) as n characters, each request here is
                            // 243 characters: card pay is 2 + 16 + 2 + 12 + 211, and the
                            // scanned-code form replaces 211 with 29 + 50 + 132.
                            ls_in_str = misPos.cardtype + Util.Space2(16) + misPos.txn_type + misPos.tr_amount + Util.Space2(211);
                        }
                        else
                        {
                            ls_in_str = misPos.cardtype + Util.Space2(16) + misPos.txn_type + misPos.tr_amount + Util.Space2(29) + misPos.reference.PadRight(50, ' ') + Util.Space2(132);
                        }
                        break;
                    case "D":
                    case "R":
                        output.TransType = TransType.Cancel;
                        {
                            DateTime dtNow = DateTime.Now.Date;
                            DateTime dtOperDate = input.OperDate.Date;
                            string ls_oldDate = dtOperDate.ToString("yyyyMMdd");
                            int intAmout1 = Convert.ToInt32(input.Amount * 100);
                            string str_amount = intAmout1.ToString().PadLeft(12, '0');
                            // The original Memo is
                            // "payWay/mis_trade_number/ref_no/reference1/cardtype" as built on
                            // success; fewer than five parts throws IndexOutOfRangeException,
                            // caught and reported as "银联接口异常".
                            string[] arrayTemp = input.Memo.Split('/');
                            this.payWay = arrayTemp[0].ToString();
                            misPos.mis_trade_number = arrayTemp[1].ToString();
                            misPos.ref_no = arrayTemp[2].ToString();
                            // Part 3 is padded to the 50-character width of the order number field.
                            misPos.reference1 = arrayTemp[3].ToString().Trim() + Util.Space2(50 - arrayTemp[3].ToString().Trim().Length);
                            misPos.cardtype = arrayTemp[4].ToString();
                            LogWriter.WriteLog("凭证号：" + misPos.mis_trade_number + " |参考号：" + misPos.ref_no + " |银商订单号：" + misPos.reference1 + " |应用类型：" + misPos.cardtype, false);
                            // Both card-type branches build the same requests. A whole-day
                            // difference of 0 sends txn 01 with mis_trade_number after 20 filler
                            // (2+16+2+12+20+6+185 = 243); any other difference, negative included,
                            // sends txn 02 with the original date as yyyyMMdd and ref_no
                            // (2+16+2+12+8+12+191 = 243).
                            if (misPos.cardtype == "00")
                            {
                                TimeSpan ts = dtNow - dtOperDate;
                                int intDay = ts.Days;
                                if (intDay >= 0 && intDay < 1)
                                {
                                    output.TransType = TransType.Cancel;
                                    misPos.txn_type = "01";
                                    misPos.tr_amount = str_amount;
                                    ls_in_str = misPos.cardtype + Util.Space2(16) + misPos.txn_type + misPos.tr_amount + Util.Space2(20) + misPos.mis_trade_number + Util.Space2(185);
                                }
                                else
                                {
                                    output.TransType = TransType.Return;
                                    misPos.txn_type = "02";
                                    misPos.tr_amount = str_amount;
                                    ls_in_str = misPos.cardtype + Util.Space2(16) + misPos.txn_type + misPos.tr_amount + ls_oldDate + misPos.ref_no + Util.Space2(191);
                                }
                            }
                            else
                            {
                                TimeSpan ts = dtNow - dtOperDate;
                                int intDay = ts.Days;
                                if (intDay >= 0 && intDay < 1)
                                {
                                    output.TransType = TransType.Cancel;
                                    misPos.txn_type = "01";
                                    misPos.tr_amount = str_amount;
                                    ls_in_str = misPos.cardtype + Util.Space2(16) + misPos.txn_type + misPos.tr_amount + Util.Space2(20) + misPos.mis_trade_number + Util.Space2(185);
                                }
                                else
                                {
                                    output.TransType = TransType.Return;
                                    misPos.txn_type = "02";
                                    misPos.tr_amount = str_amount;
                                    ls_in_str = misPos.cardtype + Util.Space2(16) + misPos.txn_type + misPos.tr_amount + ls_oldDate + misPos.ref_no + Util.Space2(191);
                                }
                            }
                            break;
                        }
                    case "I":
                        output.TransType = TransType.Query;
                        misPos.txn_type = "03";
                        // Balance query is sent only for card type "00"; anything else, including
                        // a null cardtype from the dialog, returns the message without calling the
                        // library.
                        if (misPos.cardtype == "00")
                        {
                            ls_in_str = misPos.cardtype + Util.Space2(16) + misPos.txn_type + Util.Space2(223);
                        }
                        else
                        {
                            output.MessageText = "查余接口仅供银行卡使用！";
                            return output;

                        }
                        break;
                    case "A":
                        output.TransType = TransType.SignIn;
                        misPos.txn_type = "05";
                        ls_in_str = misPos.cardtype + Util.Space2(16) + misPos.txn_type + Util.Space2(223);
                        break;
                    case "0":
                        output.TransType = TransType.Settle;
                        misPos.txn_type = "06";
                        ls_in_str = misPos.cardtype + Util.Space2(16) + misPos.txn_type + Util.Space2(223);
                        break;
                    case "P":
                        output.TransType = TransType.PrintLast;
                        misPos.txn_type = "04";
                        // A non-empty ReferenceNo prints that transaction: its first six
                        // characters sit at offset 52, the same place as mis_trade_number in the
                        // cancel request. A ReferenceNo shorter than six throws and is reported as
                        // "银联接口异常".
                        if (input.ReferenceNo.Length > 0)
                        {
                            misPos.mis_trade_number = input.ReferenceNo.Substring(0, 6);
                            ls_in_str = misPos.cardtype + Util.Space2(16) + misPos.txn_type + Util.Space2(32) + misPos.mis_trade_number + Util.Space2(185);
                        }
                        else
                        {
                            ls_in_str = misPos.cardtype + Util.Space2(16) + misPos.txn_type + Util.Space2(223);
                        }
                        break;
                    case "Q":
                        output.TransType = TransType.QueryLast;
                        // Q always uses card type "01" and txn 03, the same code as balance query,
                        // with the optional six-character reference placed as in print.
                        misPos.cardtype = "01";
                        misPos.txn_type = "03";
                        if (input.ReferenceNo.Length > 0)
                        {
                            misPos.mis_trade_number = input.ReferenceNo.Substring(0, 6);
                            ls_in_str = misPos.cardtype + Util.Space2(16) + misPos.txn_type + Util.Space2(32) + misPos.mis_trade_number + Util.Space2(185);
                        }
                        else
                        {
                            ls_in_str = misPos.cardtype + Util.Space2(16) + misPos.txn_type + Util.Space2(223);
                        }
                        break;
                    default:
                        output.MessageText = "没有此交易类型";
                        return output;
                }
                //---------POS调用---------------
                if (File.Exists(ls_printFile))
                    File.Delete(ls_printFile);
                // The request is logged before the call and the raw reply after it.
                LogWriter.WriteLog(ls_in_str, false);
                StringBuilder sb = new StringBuilder(ls_in_str);
                bankall(sb, sbOut);
                ls_POS_str = sbOut.ToString();
                LogWriter.WriteLog("银联接口返回参数:" + ls_POS_str, false);
                if (ls_POS_str.Length < 1)
                {
                    output.MessageText = "银联接口返回信息为空！";
                    return output;
                }
                // The return code is the first two characters of the reply; empty replies are
                // already stopped just above.
                string returnCode = ls_POS_str.Substring(0, 2);
                string cardNo = string.Empty;
                string operTime = string.Empty;
                string accountingDate = string.Empty;
                string respMsg = string.Empty;
                string referenceNo1 = string.Empty;
                System.Text.Encoding ec = System.Text.Encoding.GetEncoding("GB2312");
                // Fields are cut by GB2312 byte offset rather than character index, since Chinese
                // text in the reply takes two bytes per character. The message is always read from
                // bytes 44-83, so a reply under 84 bytes throws before the return code is checked
                // and ends as "银联接口异常".
                byte[] bytes = ec.GetBytes(ls_POS_str);
                respMsg = ec.GetString(bytes, 44, 40).Trim();
                if (returnCode == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // The card number is bytes 6-25, and blank is replaced by twenty nines.
                        // Then come 6 bytes at 26 (kept as operTime, later sent back as
                        // mis_trade_number), 12 at 123 (later ref_no) and 50 at 412 (later
                        // reference1), so a successful pay, cancel or return needs a reply of at
                        // least 462 bytes.
                        cardNo = ec.GetString(bytes, 6, 20).Trim();
                        if (cardNo.Length == 0)
                        {
                            cardNo = "99999999999999999999";
                        }
                        operTime = ec.GetString(bytes, 26, 6);
                        accountingDate = ec.GetString(bytes, 123, 12);
                        referenceNo1 = ec.GetString(bytes, 412, 50);
                        output.Response = 1;
                        output.CardNo = cardNo;
                        output.Amount = input.Amount;
                        if (string.IsNullOrEmpty(operTime))
                        {
                            output.ReferenceNo = "123456";
                        }
                        else
                        {
                            output.ReferenceNo = operTime;
                        }
                        output.PrintFile = ls_printFile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        // Memo joins five parts with '/': payWay, the six-byte number, the 12-byte
                        // and 50-byte values, and cardtype. The cancel/return branch reads them
                        // back by position.
                        output.Memo = this.payWay + "/" + operTime + "/" + accountingDate + "/" + referenceNo1 + "/" + misPos.cardtype;
                        output.MessageText = "";
                    }
                    else
                    {
                        // Other successful calls return amount 0 and empty card, reference and
                        // memo.
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0;
                        output.ReferenceNo = "";
                        output.PrintFile = ls_printFile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }
                }
                else
                {
                    // Failures report only the device message from bytes 44-83, not the return
                    // code.
                    output.MessageText = "交易失败，响应信息：" + respMsg;
                }
            }
            catch (Exception ex)
            {
                output.MessageText = "银联接口异常:" + ex.Message;
                return output;
            }
            return output;
        }
    }
}
