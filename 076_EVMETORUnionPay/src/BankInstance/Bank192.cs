/*
 * Drives a payment library through bankall, sending a 243-character fixed-width request and
 * reading a reply at fixed byte offsets. Request maps the caller's type to a letter. For every
 * type except void and refund, CallMeth first asks the operator, through a modal dialog, to choose
 * a bank card or a scanned code. It then lays out the request for that card type, calls the
 * library and builds a BankParm. A successful sale stores wallet/reference/date-time/order
 * number/card type in Memo, and voids and refunds split that memo back into request fields, so
 * both layouts must change together.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using dotNetPOS;

namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank192:BankBase
    {
        /// <summary>
        /// Kept on the instance between calls. A sale with cardtype "00" clears it, so the memo
        /// does not carry the previous wallet name.
        /// </summary>
        string payWay = string.Empty;
        public Bank192()
            : base()
        {
            this.BankCode = "192";
            this.BankName = "银联商务接口V3.3.0";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Field widths add up to 243 characters: 2+8+8+2+12+8+12+6+3+50+50+50+32. The struct only
        /// holds values: each request string below is concatenated by hand, with the 16 blanks
        /// after cardtype standing in the pos_client_no and oper_no positions.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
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

        /// <summary>
        /// Both arguments are StringBuilders. The reply is read from the second, whose capacity
        /// sets the output buffer size, and the int result is not checked.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll")]
        private static extern int bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
	    /// 处理接口
	    /// </summary>
	    /// <param name="input">
	    /// input.PosID : Pos机终端编号
	    /// input.OperID : 操作员号
	    /// input.TransType : 交易类型
	    /// input.ReferenceNo : 原交易处理中心流水号（消费撤销、签购单重打印适用）
	    /// input.CardNo : 银行卡号（手工输入时适用）
	    /// input.Amount : 交易金额(RMB)
	    /// input.PrintFile : 签购单存放文件名
	    /// input.PosNotes : Pos机自定义数据，返回时将按原样返回
	    /// input.Memo : 备用
	    /// </param>
	    /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // PrintLast and PrintTheTrans both send the reprint code "P"; SignIn and Settle each
            // get a code of their own here.
            switch (input.TransType)
            {
                case TransType.Pay :         //消费交易
                    return CallMeth(input, "C");

                case TransType.Cancel :      //消费撤销
                    return CallMeth(input, "D");

                case TransType.Return:      //退货
                    return CallMeth(input, "R");

                case TransType.Query :       //余额查询
                    return CallMeth(input, "I");

                case TransType.SignIn :          //签到
                    return CallMeth(input, "A");

                case TransType.PrintLast :
                case TransType.PrintTheTrans :   //重打印签购单
                    return CallMeth(input, "P");

                case TransType.Settle :          //POS业务日结
                    return CallMeth(input, "0");

                default :
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            MIS_POS_STR req = new MIS_POS_STR();
            BankParm vrs = new BankParm();
            vrs.Response = 0;
            string printfileStr = "c:\\gmc\\bank\\receipt.txt";
            req.pos_client_no = input.PosID.Trim() + Util.Space2(8 - input.PosID.Trim().Length);
            req.oper_no = input.OperID.Trim() + Util.Space2(8 - input.OperID.Trim().Length);
            string ls_pos_req = "";
            // Capacity 1024 is the buffer the library writes its reply into.
            System.Text.StringBuilder ls_str_out = new StringBuilder(1024);
            try
            {


                // Voids and refunds skip the dialog because their card type and wallet come from
                // the original memo; every other type needs a choice first.
                if (ls_transType != "D" && ls_transType != "R")
                {
                    // The dialog is modal: its bankNo is read after it closes and before it is
                    // disposed. An empty or null choice ends the call before the library is
                    // called.
                    dotNetPOS.FrmBankchoose064 frmbank = new FrmBankchoose064();
                    frmbank.ShowDialog();
                    string mis_bankno = frmbank.bankNo;
                    frmbank.Dispose();
                    if (string.IsNullOrEmpty(mis_bankno))
                    {
                        vrs.MessageText = "未选择交易方式！";
                        return vrs ;
                    }
                    else
                    {
                        // A bank card choice sets cardtype "00" and clears payWay. A choice
                        // starting with "POS" is a scanned code: the text after its first '/'
                        // becomes the payment code in reference, and cardtype becomes "02".
                        // Util.confirmPayType's answer then picks the wallet name, with "银联钱包" for
                        // anything it does not name. Any other choice leaves cardtype null and
                        // payWay as it was. A choice shorter than three characters, or a POS
                        // choice with no '/', throws, and the catch below reports it.
                        if (mis_bankno == "银行卡01")
                        {
                            req.cardtype = "00";
                            payWay = string.Empty;
                        }
                        else if (mis_bankno.Substring(0, 3) == "POS")
                        {
                            // Code payments use a receipt file in a different folder; it is
                            // deleted before the call and returned as PrintFile.
                            printfileStr = "c:\\gmc\\nopos\\receipt.txt";
                            string[] refreceid = mis_bankno.Split('/');
                            req.reference = refreceid[1];
                            req.cardtype = "02";
                            string pwytype = Util.confirmPayType(req.reference);
                            if (pwytype == "支付宝")
                            {
                                payWay = "支付宝";
                            }
                            else if (pwytype == "微信")
                            {
                                payWay = "微信";
                            }
                            else
                            {
                                payWay = "银联钱包";
                            }

                        }
                    }
                }
                switch (ls_transType)
                {
                    case "C":                  //消费交易
                        vrs.TransType = TransType.Pay;
                        req.txn_type = "00";
                        // Converts yuan to fen as 12 digits: 0.5 gives 50 and then "000000000050".
                        int fenT = Convert.ToInt32(input.Amount * 100);
                        req.tr_amount = fenT.ToString().PadLeft(12, '0');
                        if (req.cardtype == "00")
                        {
                            // Card sale: 2 + 16 + 2 + 12 + 211 blanks = 243.
                            ls_pos_req = req.cardtype + Util.Space2(16) + req.txn_type + req.tr_amount +
                                    Util.Space2(211);
                        }
                        else
                        {
                            // Code sale: after the amount, 29 blanks cover txn_date, ref_no,
                            // mis_trade_number and lrcno (8+12+6+3). The payment code then fills
                            // the 50-character reference slot, and 132 blanks cover reference1 to
                            // reference3 (50+50+32). A null reference throws here and is caught
                            // below.
                            ls_pos_req = req.cardtype + Util.Space2(16) + req.txn_type + req.tr_amount +
                                    Util.Space2(29) + req.reference.PadRight(50, ' ') + Util.Space2(132);
                        }

                        break;

                    case "D":                  //消费撤销
                    case "R":
                        vrs.TransType = TransType.Cancel;
                        DateTime now = DateTime.Now;
                        DateTime today = now.Date;
                        DateTime operDay = input.OperDate.Date;
                        // The original day in yyyyMMdd form; only card refunds send it.
                        string ls_date = operDay.ToString("yyyyMMdd");
                        int fenDe = Convert.ToInt32(input.Amount * 100);
                        string ls_str_trade_date = fenDe.ToString().PadLeft(12, '0');
                        // Memo parts, as built on success below: [0] the wallet name, [1] the
                        // 6-character reference, placed in the 6-wide trace slot, [2] the
                        // 12-character date-time, placed in the 12-wide ref_no slot, [3] the
                        // 50-character order number and [4] the card type. Fewer than five parts
                        // throws IndexOutOfRangeException, which the catch reports.
                        string[] str = input.Memo.Split('/');
                        // payWay is taken from the memo, so the memo built for this void or refund
                        // repeats the original wallet name.
                        payWay = str[0].ToString();
                        req.mis_trade_number = str[1].ToString();
                        req.ref_no = str[2].ToString();
                        // Pads part [3] to the 50-character width of the order number field.
                        req.reference1 = str[3].ToString().Trim() + Util.Space2(50 - str[3].ToString().Trim().Length);
                        req.cardtype = str[4].ToString();
                        LogWriter.WriteLog("凭证号：" + req.mis_trade_number + " |参考号：" + req.ref_no + " |银商订单号：" + req.reference1 + " |应用类型：" + req.cardtype, false);
                        // Card type "00" uses the trace number (void) or the date plus reference
                        // (refund). Every other type sends the order number in both cases; only
                        // the transaction code differs.
                        if (req.cardtype == "00")
                        {
                            // A whole-day difference of 0 sends void "01". Any other count,
                            // including a negative one from a future OperDate, sends refund "02".
                            TimeSpan span = (TimeSpan)(today - operDay);
                            int dayDiff = span.Days;
                            if (dayDiff >= 0 && dayDiff < 1)
                            {
                                vrs.TransType = TransType.Cancel;
                                req.txn_type = "01";
                                req.tr_amount = ls_str_trade_date;
                                // Card void: 2+16+2+12, then 20 blanks for the date and ref_no
                                // slots, the 6-character trace number and 185 blanks, 243 in all.
                                ls_pos_req = req.cardtype + Util.Space2(16) + req.txn_type + req.tr_amount +
                                      Util.Space2(20) + req.mis_trade_number + Util.Space2(185);
                            }
                            else
                            {
                                vrs.TransType = TransType.Return;
                                req.txn_type = "02";
                                req.tr_amount = ls_str_trade_date;
                                // Card refund: the date (8) and ref_no (12) follow the amount,
                                // then 191 blanks (6+185). The total is 243 only when that memo
                                // part holds exactly 12 characters.
                                ls_pos_req = req.cardtype + Util.Space2(16) + req.txn_type + req.tr_amount +
                                    ls_date + req.ref_no + Util.Space2(191);
                            }
                        }
                        else
                        {
                            TimeSpan span = (TimeSpan)(today - operDay);
                            int dayDiff = span.Days;
                            if (dayDiff >= 0 && dayDiff < 1)
                            {
                                vrs.TransType = TransType.Cancel;
                                req.txn_type = "01";
                                req.tr_amount = ls_str_trade_date;
                                // Code void or refund: 79 blanks skip past the reference slot
                                // (29+50), then come the padded order number in reference1 and 82
                                // blanks (50+32).
                                ls_pos_req = req.cardtype + Util.Space2(16) + req.txn_type + req.tr_amount +
                                      Util.Space2(79) + req.reference1 + Util.Space2(82);
                                LogWriter.WriteLog(ls_pos_req, false);

                            }
                            else
                            {
                                vrs.TransType = TransType.Return;
                                req.txn_type = "02";
                                req.tr_amount = ls_str_trade_date;
                                ls_pos_req = req.cardtype + Util.Space2(16) + req.txn_type + req.tr_amount +
                                      Util.Space2(79) + req.reference1 + Util.Space2(82);
                                LogWriter.WriteLog(ls_pos_req, false);
                            }
                        }



                        break;

                    case "I":                   //余额查询
                        vrs.TransType = TransType.Query;
                        req.txn_type = "03";
                        // cardtype is set only by the dialog, so a balance query made with a code
                        // choice is refused before the library is called.
                        if (req.cardtype != "00")
                        {
                            vrs.MessageText = "查余接口仅供银行卡使用！";
                            return vrs;
                        }
                        ls_pos_req = req.cardtype + Util.Space2(16) + req.txn_type + Util.Space2(223);
                        break;

                    case "A":                  //签到
                        vrs.TransType = TransType.SignIn;
                        req.txn_type = "05";
                        // Sign-in and settlement use the same 2+16+2+223 layout as the query, with
                        // whichever card type the dialog produced.
                        ls_pos_req = req.cardtype + Util.Space2(16) + req.txn_type + Util.Space2(223);
                        break;
                    case "0":                  //签退

                        vrs.TransType = TransType.Settle;
                        req.txn_type = "06";
                        ls_pos_req = req.cardtype + Util.Space2(16) + req.txn_type + Util.Space2(223);
                        break;

                    case "P":                    //重打印签购单
                        vrs.TransType = TransType.PrintLast;
                        req.txn_type = "04";
                        if (req.cardtype == "00")
                        {
                            // A ReferenceNo supplies the trace number: its first 6 characters go
                            // at offset 52 (2+16+2+32). A ReferenceNo of 1 to 5 characters makes
                            // Substring throw, which is caught below. With no ReferenceNo, the
                            // request asks for a reprint without a trace number.
                            if (input.ReferenceNo.Length > 0)
                            {
                                req.mis_trade_number = input.ReferenceNo.Substring(0, 6);
                                ls_pos_req = req.cardtype + Util.Space2(16) + req.txn_type + Util.Space2(32) + req.mis_trade_number + Util.Space2(185); ;
                                break;
                            }
                            else
                            {
                                ls_pos_req = req.cardtype + Util.Space2(16) + req.txn_type
                                                                  + Util.Space2(223);
                            }
                        }
                        else
                        {
                            vrs.MessageText = "重打印接口仅供银行卡使用！";
                            return vrs;
                        }

                        break;

                    default:
                        vrs.MessageText = "没有此交易类型";
                        return vrs;
                }



                // Deleting the receipt file first keeps an earlier transaction's receipt from
                // being returned as this one's PrintFile.
                if (System.IO.File.Exists(printfileStr))
                    System.IO.File.Delete(printfileStr);
                LogWriter.WriteLog("银联接口请求参数:" + ls_pos_req, false);
                System.Text.StringBuilder asci_req = new StringBuilder(ls_pos_req);
                bankall(asci_req, ls_str_out);
                string ls_str_in = ls_str_out.ToString();
                LogWriter.WriteLog("银联接口返回参数:" + ls_str_in, false);
                // An empty reply stops here. A one-character reply passes, but Substring(0, 2)
                // then throws into the catch.
                if (ls_str_in.Length < 1)
                {
                    vrs.MessageText = "银联接口返回信息为空！";
                    return vrs;
                }

                string ls_ret_code = ls_str_in.Substring(0, 2);
                string ls_str_trade_no = string.Empty;
                string ls_str_ref_no = string.Empty;
                string ls_str_mis_trade_number = string.Empty;
                string memo = string.Empty;
                string ls_str_trade_datetime = string.Empty;

                // The offsets are GB2312 byte positions, where a Chinese character takes two
                // bytes. error_info (40 bytes from offset 44) is read before the code is checked,
                // so every reply, even a successful one, must reach 84 bytes or GetString throws
                // into the catch.
                var encoding = Encoding.GetEncoding("GB2312");
                var iskyBytes = encoding.GetBytes(ls_str_in);
                string error_info = encoding.GetString(iskyBytes, 44, 40).Trim();
                if (ls_ret_code == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {

                        // Reads the card number (20 bytes at 6, with blank becoming twenty 9s),
                        // the reference (6 at 26), the date-time (12 at 123) and the order number
                        // (50 at 412). A money reply therefore needs at least 462 bytes.
                        ls_str_trade_no = encoding.GetString(iskyBytes, 6, 20).Trim().ToString();

                        if (ls_str_trade_no.Length == 0)
                            ls_str_trade_no = "99999999999999999999";
                        ls_str_ref_no = encoding.GetString(iskyBytes, 26, 6);
                        ls_str_trade_datetime = encoding.GetString(iskyBytes, 123, 12);
                        ls_str_mis_trade_number = encoding.GetString(iskyBytes, 412, 50);                     
                        vrs.Response = 1;
                        vrs.CardNo = ls_str_trade_no.ToString();
                        vrs.Amount = input.Amount;
                        vrs.ReferenceNo = ls_str_ref_no;
                        vrs.PrintFile = printfileStr;
                        vrs.OperID = input.OperID;
                        vrs.OperName = input.OperName;
                        // Shape: wallet + "/" + 6-character reference + "/" + 12-character
                        // date-time + "/" + 50-character order number + "/" + card type. For a
                        // card payWay is empty, so the memo starts with '/'. The void branch reads
                        // these parts back by index, so a '/' inside any of them would shift them.
                        memo = payWay + "/" + ls_str_ref_no + "/" + ls_str_trade_datetime + "/" + ls_str_mis_trade_number + "/" + req.cardtype ;
                        vrs.Memo = memo;
                        vrs.MessageText = "";
                    }
                    else
                    {
                        // Non-money transactions report success with empty fields; only the
                        // receipt path is returned.
                        vrs.Response = 1;
                        vrs.CardNo = "";
                        vrs.Amount = 0;
                        vrs.ReferenceNo = "";
                        vrs.PrintFile = printfileStr;
                        vrs.OperID = input.OperID;
                        vrs.OperName = input.OperName;
                        vrs.Memo = "";
                        vrs.MessageText = "";
                    }
                }
                else
                {
                    // Failures carry the reply's 40-byte message text rather than the return code.
                    vrs.MessageText = "交易失败，响应信息：" + error_info;
                }

            }
            catch (Exception e)
            {
                // Any exception, from parsing the dialog choice, splitting the memo, a short reply
                // or loading the DLL, is returned as a message with Response left at 0.
                vrs.MessageText = "银联接口异常:" + e.Message;
                return vrs;
            }
            return vrs;
        }


    }
}
