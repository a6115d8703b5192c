/*
 * Builds a fixed-width text request for a card terminal, passes it to the native bankall function
 * in posinf.dll, and turns the reply into a BankParm. Request maps each TransType to a one-letter
 * code for CallMeth. CallMeth first gets a two-digit channel code, either from the previous
 * transaction's Memo (for cancel and return) or from a chooser dialog (for everything else). It
 * then assembles the request fields for that transaction, calls the DLL, and reads the result
 * code, card number, reference and trace from fixed byte offsets. A successful card transaction
 * stores the reference, trace and channel in Memo in the form that a later cancel or return reads
 * back.
 */
using System;
using System.Windows.Forms;
using System.IO;

using System.Text;
using dotNetPOS;
using System.Runtime.InteropServices;


namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Adapter for bank code "064", reached through the BankBase.Request override.
    /// </summary>
    public class Bank064 : BankBase
    {
        public Bank064()
        {
            BankCode = "064";
            BankName = "营销联盟MISPOS(ver:20160617)";
        }

        /// <summary>
        /// PrintLast and PrintTheTrans share code "P". Any TransType not listed returns a BankParm
        /// that has only a message and leaves Response at its default.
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
        /// <summary>
        /// The native call reads the request from the first builder and writes its reply into the
        /// second. Its return value is ignored, so success is judged only from the reply text.
        /// </summary>
        [DllImport(@"c:\gmc\posinf.dll")]
        private static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Response stays 0 on every early return and on a non-"00" reply; only a "00" reply sets
        /// it to 1.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR POSStr = new MIS_POS_STR();
            string cardtype = String.Empty;
            output.Response = 0;

            string tr_amount = String.Empty;
            // Pads the trimmed IDs to 8 characters. An ID longer than 8 gives Space a negative
            // count, and PadLeft throws on that.
            string pos_client_no = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string oper_no = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

            POSStr.pos_client_no = pos_client_no;
            POSStr.oper_no = oper_no;

            string PrintFile = @"c:\gmc\bank\receipt.txt";


            string thedatetime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string refno12 = "".PadRight(12, '0');

            string sSendStr = "";
            // The reply builder starts as 1024 spaces so its capacity is large enough for the
            // native side to write into.
            string sRecStr = Util.Space(1024);// 返回字符串
            StringBuilder OutMessage = new StringBuilder();
            OutMessage.Append(sRecStr);

            // A three-character sequence field made of random digits from 0 to 8, such as "507".
            // It fills the 3-wide slot in every request.
            string syssn = "";
            Random rd = new Random();
            while (syssn.Length < 3)
                syssn += rd.Next(9);

            string bankType = "11";
            string tmc = "";
            // Cancel and return reuse the channel of the original sale, taken from the last two
            // characters of its Memo. For a Memo of "123456/000000654321/01", this gives "01".
            if (ls_transType == "D" || ls_transType == "R")
            {
                bankType = GetLastStr(input.Memo, 2);
            }
            else
            {
                // The dialog is modal, so the transaction waits for the operator. Closing it with
                // nothing chosen aborts before the DLL is called.
                FrmBankchoose064 bankFrm = new FrmBankchoose064();
                bankFrm.ShowDialog();
                string bankcard = bankFrm.bankNo;

                if (string.IsNullOrEmpty(bankcard))
                {
                    MessageBox.Show("未选择交易方式！");
                    return output;
                }

                // "00" is for a bank card, "01" is for a POS entry whose text after '/' becomes
                // tmc and whose receipt goes to the pos folder, and any other choice gives "11".
                if (bankcard == "银行卡01")
                {
                    bankType = "00";
                }

                else if (bankcard.Substring(0, 3) == "POS")
                {
                    bankType = "01";
                    PrintFile = @"c:\gmc\pos\receipt.txt";
                    tmc = bankcard.Split(new char[] { '/' })[1];
                }
                else
                {
                    bankType = "11";
                }

            }
            switch (ls_transType)
            {
                case "C":   // 交易
                    output.TransType = TransType.Pay;
                    // Amount in cents, rounded by Convert.ToInt32 and zero-padded to 12, so 12.34
                    // becomes "000000001234".
                    tr_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    POSStr.txn_type = "00";          // 交易类型
                    POSStr.tr_amount = tr_amount;    // 交易金额
                    POSStr.pos_client_no = pos_client_no; // 终端号
                    POSStr.oper_no = oper_no;          // 柜员号
                    // Fields in order with widths 8+8+2+12+8+12+6+3+50, giving 109 characters. The
                    // blank slots are the date, reference and original-trace fields that a sale
                    // does not use.
                    sSendStr = POSStr.pos_client_no
                        + POSStr.oper_no
                        + POSStr.txn_type
                        + POSStr.tr_amount
                        + Space(8)
                        + Space(12)
                    + Space(6)
                    + syssn
                    + Space(50);
                    // For channel "01", the 50-character trailing field carries tmc, space-padded,
                    // instead of blanks.
                    if (bankType == "01")
                    {
                        sSendStr = POSStr.pos_client_no
                           + POSStr.oper_no
                           + POSStr.txn_type
                           + POSStr.tr_amount
                           + Space(8)
                           + Space(12)
                         + Space(6)
                         + syssn
                     + tmc.PadRight(50, ' ');
                    }
                    break;


                case "D":   //撤销
                case "R":   //退货
                    // This is set to Cancel first and then narrowed below to Cancel or Return,
                    // depending on the age of the original transaction.
                    output.TransType = TransType.Cancel;

                    DateTime dateNow = DateTime.Now.Date;
                    DateTime dateOldTrace = input.OperDate.Date;

                    string oldTheDate = dateOldTrace.Year.ToString() + dateOldTrace.Month.ToString().PadLeft(2, '0') + dateOldTrace.Day.ToString().PadLeft(2, '0');

                    thedatetime = dateOldTrace.Year.ToString() + dateOldTrace.Month.ToString().PadLeft(2, '0') + dateOldTrace.Day.ToString().PadLeft(2, '0') + dateOldTrace.Hour.ToString().PadLeft(2, '0') + dateOldTrace.Minute.ToString().PadLeft(2, '0') + dateOldTrace.Second.ToString().PadLeft(2, '0');

                    // Both dates are truncated to midnight, so kk counts whole calendar days. An
                    // original dated today gives 0, and one dated yesterday gives 1.
                    int kk = (dateNow - dateOldTrace).Days;

                    tr_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // Only a same-day original is voided with type "01". Anything older, or dated
                    // in the future, becomes a return with type "02".
                    if (kk >= 0 && kk < 1)
                    {
                        output.TransType = TransType.Cancel;
                        POSStr.txn_type = "01";          // 交易类型

                        // Memo is expected to hold at least two '/'-separated parts, the first
                        // 6-character reference and then the 12-character trace, matching the Memo
                        // built on success below. Fewer parts make the index throw.
                        string[] paramInfo = input.Memo.Split(new char[] { '/' });
                        POSStr.mis_trade_number = paramInfo[0].ToString();   // 原交易参考号
                        POSStr.ref_no = paramInfo[1].ToString();          // 原交易参考号

                        POSStr.tr_amount = tr_amount;    // 交易金额
                        // The void puts the original 6-character reference into the original-trace
                        // slot and leaves the date and reference slots blank.
                        sSendStr = POSStr.pos_client_no
                            + POSStr.oper_no
                            + POSStr.txn_type
                            + POSStr.tr_amount
                            + Space(8)
                            + Space(12)
                            + POSStr.mis_trade_number
                            + syssn
                            + Space(50);
                    }
                    else
                    {
                        output.TransType = TransType.Return;
                        POSStr.txn_type = "02";          // 交易类型

                        string[] paramInfo = input.Memo.Split(new char[] { '/' });
                        POSStr.mis_trade_number = paramInfo[0].ToString();   // 原交易参考号
                        POSStr.ref_no = paramInfo[1].ToString();          // 原交易参考号

                        POSStr.tr_amount = tr_amount;    // 交易金额
                        // The return instead sends the original date as yyyyMMdd in the 8-wide
                        // slot and the 12-character trace in the reference slot, with the 6-wide
                        // slot blank.
                        sSendStr = POSStr.pos_client_no
                            + POSStr.oper_no
                            + POSStr.txn_type
                            + POSStr.tr_amount
                            + oldTheDate
                            + POSStr.ref_no
                            + Space(6)
                            + syssn
                            + Space(50);
                    }
                    break;




                case "I":   // 交易查询
                    output.TransType = TransType.Query;
                    POSStr.txn_type = "03";          // 交易类型

                    // Query, settle and sign-in send only the IDs, the type code and the sequence
                    // digits, with every amount, date and reference slot blank.
                    sSendStr = POSStr.pos_client_no
                        + POSStr.oper_no
                        + POSStr.txn_type
                        + Space(12)
                        + Space(8)
                        + Space(12)
                        + Space(6)
                        + syssn
                        + Space(50);
                    break;
                case "0":   // 结算
                    output.TransType = TransType.Settle;
                    POSStr.txn_type = "06";          // 交易类型

                    sSendStr = POSStr.pos_client_no
                        + POSStr.oper_no
                        + POSStr.txn_type
                        + Space(12)
                        + Space(8)
                        + Space(12)
                        + Space(6)
                        + syssn
                        + Space(50);
                    break;
                case "P":   // 打印上笔
                    output.TransType = TransType.PrintLast;
                    POSStr.txn_type = "04";          // 交易类型
                    // A non-empty ReferenceNo goes into the 6-wide slot so that a specific
                    // transaction is reprinted. Its length is not checked against that width.
                    if (input.ReferenceNo.Length > 0)
                    {
                        POSStr.ref_no = input.ReferenceNo;
                        sSendStr = POSStr.pos_client_no
                            + POSStr.oper_no
                            + POSStr.txn_type
                            + Space(12)
                            + Space(8)
                            + Space(12)
                            + POSStr.ref_no
                            + syssn
                            + Space(50);
                    }
                    else
                    {
                        sSendStr = POSStr.pos_client_no
                            + POSStr.oper_no
                            + POSStr.txn_type
                            + Space(12)
                            + Space(8)
                            + Space(12)
                            + Space(6)
                            + syssn
                            + Space(50);
                    }
                    break;
                case "A":   // 签到
                    output.TransType = TransType.SignIn;
                    POSStr.txn_type = "05";          // 交易类型
                    sSendStr = POSStr.pos_client_no
                        + POSStr.oper_no
                        + POSStr.txn_type
                        + Space(12)
                        + Space(8)
                        + Space(12)
                        + Space(6)
                        + syssn
                        + Space(50);
                    break;
                // The default case cannot be reached from Request, which only passes the codes
                // handled above.
                default:
                    output.MessageText = "没有此交易类型";
                    return output;

            }

            try
            {
                sRecStr = "";
                // PrintFile is set again here for channel "01", and any old receipt at that path
                // is removed before the call, so the file returned in PrintFile is not left over
                // from an earlier transaction.
                if (bankType == "01")
                {
                    PrintFile = @"c:\gmc\pos\receipt.txt";
                }
                if (File.Exists(PrintFile))
                {
                    File.Delete(PrintFile);
                }
                // The channel code is sent as a 2-character prefix ahead of the 109-character
                // body.
                string kk = bankType + sSendStr;
                StringBuilder fred = new StringBuilder(kk);
                bankall(fred, OutMessage);

            }
            catch (Exception ex)
            {
                // Any exception from file handling or the native call passes on to the caller, and
                // no BankParm is returned.
                throw ex;
            }
            sRecStr = OutMessage.ToString();

            // The raw reply is logged before any checks, including replies that fail.
            GLog.WriteLog(sRecStr.ToString());

            // Checks for an empty reply. Because the buffer started as 1024 spaces, this only
            // triggers if the native side shortens it.
            if (sRecStr.Length < 1)
            {
                output.MessageText = "返回的长度为0";
                return output;

            }

            Encoding encoding = System.Text.Encoding.GetEncoding("GB2312");

            // The reply is converted back to GB2312 bytes, so all offsets below count bytes rather
            // than characters. Multi-byte text earlier in the reply would otherwise shift the
            // positions.
            byte[] getByte = encoding.GetBytes(sRecStr);

            // The first two bytes are the result code, and only "00" counts as success.
            string resCode = encoding.GetString(getByte, 0, 2);

            // returnbank.txt in the startup folder holds only the latest reply, followed by a
            // fixed tag text.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", sRecStr + "营销联盟MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", sRecStr + "营销联盟MISPOS测试日志");
            }

            if (resCode == "00")
            {
                // Only sale, cancel and return replies are parsed for card data. Other successful
                // types report success with empty fields.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Bytes 6 to 25 hold the card number. A blank number is replaced by twenty 9s
                    // so that CardNo is never empty.
                    string kkNo = encoding.GetString(getByte, 6, 20).Trim();
                    if (kkNo.Length == 0)
                    {
                        kkNo = "99999999999999999999";
                    }

                    // Bytes 26 to 31 hold the 6-character reference, and bytes 123 to 134 hold the
                    // 12-character trace.
                    string returnRefNo = encoding.GetString(getByte, 26, 6);
                    string returnTrace = encoding.GetString(getByte, 123, 12);

                    // Memo becomes "reference/trace/channel", for example
                    // "123456/000000654321/01". This is the format the cancel and return paths
                    // split on '/' and whose last two characters give the channel.
                    string beizhu = returnRefNo + "/" + returnTrace + "/" + bankType;

                    output.Response = 1;
                    output.CardNo = kkNo;
                    output.Amount = input.Amount;
                    output.ReferenceNo = returnRefNo; //参考号
                    output.PrintFile = PrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = beizhu; //备用流水号
                    output.MessageText = "";
                }
                else
                {
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = PrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";


                }
            }
            else
            {
                // On failure, the whole reply is put in the message so the device's text reaches
                // the operator.
                output.MessageText = "交易失败，响应信息：" + sRecStr;
            }


            return output;
        }
        /// <summary>
        /// Returns count spaces. A count of 0 gives an empty string, and a negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string fred = string.Empty.PadLeft(count, ' ');
            return fred;
        }
        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it is not longer. For
        /// example, GetLastStr("ABCDE", 2) gives "DE". A null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int jj = 0;
            if (str.Length > num)
            {
                jj = str.Length - num;
                str = str.Substring(jj, num);
            }

            return str;
        }
        /// <summary>
        /// 入参
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// Field widths of the request. CallMeth joins the fields as plain strings in the send
            /// order rather than marshaling the struct, so the padding there is what makes each
            /// field its declared width.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public String cardtype;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String pos_client_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String oper_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public String txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String txn_date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String ref_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public String mis_trade_number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String lrcno;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public String reference;
        }

    }
}
