/*
 * Connects the register's generic BankParm requests to the native PosTransCmd function in
 * PosMain.dll. Request turns the transaction kind into a one-letter code. CallMeth then fills a
 * fixed-layout request struct, shows dialogs when it needs a payment type or refund details, calls
 * the native function once, and copies the response struct into a new BankParm. When a payment,
 * cancel or return succeeds, it packs the reference fields into a '/'-separated Memo, and that
 * same layout is parsed back when the sale is later cancelled or returned. Every early exit from
 * CallMeth leaves Response at 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 浦思接口V1.0.0
    /// </summary>
    public class Bank213 : BankBase
    {
        /// <summary>
        /// Request block passed by reference to PosTransCmd. Each field is an inline fixed-length
        /// char array whose length is set by SizeConst, so each array has to be built to exactly
        /// that length before the call. CallMeth does this through Util.funEOC with the matching
        /// width.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] gTransType;

            /// <summary>
            /// Holds the amount in minor units. CallMeth writes it as 12 zero-padded digits and
            /// passes width 13, so 12.34 becomes "000000001234".
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] gAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] gOrgDate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] gOrgTrace;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] gOrgRrn;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] gOrgAuthCode;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] gOperTid;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] gOperCode;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] gOrgBatchNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] gOrgTranDate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] gOrgTranTime;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
            public char[] gOrgOrderNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
            public char[] gTransReserved;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] g_num;
        }

        /// <summary>
        /// Response block filled by PosTransCmd. CallMeth reads only gRspCode and gRspMsg, plus the
        /// card, order, date, time, RRN and trace fields. Each one is turned into a string by
        /// dropping trailing '\0' characters and surrounding whitespace.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] gRspCode;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] gRspMsg;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] gAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] gCardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] gEntryMode;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] gExpDate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] gBatchNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] gTraceNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] gOrgTraceNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] gMerchName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] gMerchId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] gTermId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] gTransDate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] gTransTime;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] gAuthCode;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] gRRN;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] gIssurId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] gCardName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] gCardIdx;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] gOfflineMode;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
            public char[] gOrderNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
            public char[] gOldOrderNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
            public char[] gRefundId;
        }

        /// <summary>
        /// Fixed absolute path with Cdecl and ANSI strings. The uint return value is never read;
        /// success is decided only by gRspCode.
        /// </summary>
        [DllImport(@"c:\gmc\PosMain.dll", EntryPoint = "PosTransCmd", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern uint PosTransCmd(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output, string dllfilename);

        public Bank213()
        {
            BankCode = "213";
            BankName = "浦思接口V1.0.0";
            NeedRefNo = false;
        }

        /// <summary>
        /// Picks one code per supported kind and hands it to CallMeth, which does all the work. Any
        /// other kind gets a new BankParm with only a message set.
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
                    return CallMeth(input, "O");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                // This is the digit zero, which is separate from the letter "O" used for PrintLast
                // above.
                case TransType.Settle:
                    return CallMeth(input, "0");
                // In CallMeth, "Q" reports its result as TransType.Settle and sends gTransType
                // "80".
                case TransType.QueryLast:
                    return CallMeth(input, "Q");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Pads str on the right with spaces to at least len characters. A longer string comes back
        /// whole, not cut.
        /// </summary>
        char[] fun(int len, string str)
        {
            return str.PadRight(len, ' ').ToCharArray();
        }

        /// <summary>
        /// Builds the request in three stages: common operator fields, then fields chosen by
        /// ls_transType, then (for "C" only) the transaction code chosen from the payment type. It
        /// then makes one native call and maps the result. ls_Cmcht carries the payment type from
        /// building the request to building the Memo.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm parm = new BankParm();
            MIS_POS_STR mis_pos_str = new MIS_POS_STR();
            MIS_POS_RESTR mis_pos_restr = new MIS_POS_RESTR();
            string ls_transdate = string.Empty; //交易日期;
            string ls_transtim = string.Empty; //交易时间;
            string ls_jylsh = string.Empty; //交易流水号;
            string ls_ckzh = string.Empty;	//参考号;
            // Set before any early return, so every path that bails out reports failure.
            parm.Response = 0;
            string PrintFilePath = string.Empty;
            string ls_je = string.Empty;
            // PosID and OperID are trimmed and right-padded to 8 characters. A trimmed value
            // longer than 8 makes Space receive a negative count, which throws
            // ArgumentOutOfRangeException outside the try below.
            mis_pos_str.gOperTid = Util.funEOC(input.PosID.Trim() + Space(8 - input.PosID.Trim().Length), 9, '\0');
            mis_pos_str.gOperCode = Util.funEOC(input.OperID.Trim() + Space(8 - input.OperID.Trim().Length), 9, '\0');
            // The file path handed back as PrintFile for every successful transaction.
            string Tips = @"c:\gmc\pusiTips.txt";  //用于打印小票
            // Local timestamp in yyyyMMddHHmmss form, 14 characters. It is replaced on success by
            // the response RRN.
            ls_jylsh = (DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0'));
            ls_jylsh += (DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0'));
            // Twelve zeros. It is replaced by gTraceNo on a successful payment, cancel or return.
            string l_refno = "".PadRight(12, '0');
            // The payment-type marker written as the last Memo field. "00" is the card path, and
            // "01", "02" and "03" are set by the QR-code branch after the switch.
            string ls_Cmcht = "00";
            string bankNo = "";
            switch (ls_transType)
            {
                case "C": //有卡支付；需选择支付的类型
                    parm.TransType = TransType.Pay;
                    // Convert.ToInt32 rounds a fractional result to the nearest integer, with ties
                    // going to even. A value above int.MaxValue minor units throws
                    // OverflowException outside the try.
                    int l_amt = Convert.ToInt32(input.Amount * 100);
                    ls_je = l_amt.ToString().PadLeft(12, '0');
                    mis_pos_str.gAmount = Util.funEOC(ls_je, 13, '\0');
                    // The dialog's bankNo is either the exact card marker or a '/'-separated
                    // string whose second field is the scanned code. An empty value means the
                    // operator backed out.
                    dotNetPOS.FrmBankchoose064 frmbank = new dotNetPOS.FrmBankchoose064();
                    frmbank.ShowDialog();
                    bankNo = frmbank.bankNo;
                    if (string.IsNullOrEmpty(bankNo))
                    {
                        MessageBox.Show("未选择交易方式！");
                        parm.MessageText = "收银员取消交易!";
                        return parm;
                    }
                    break;
                // Cancel and return are built the same way. Whether the terminal gets a void-style
                // or refund-style code depends on the sale date and the amount, not on which of
                // the two was asked for.
                case "D": //撤销// 退货
                case "R":
                    parm.TransType = TransType.Cancel;
                    // dtX is date-only, so the time part of the ls_jylsh built from it is always
                    // 000000.
                    DateTime dtN = DateTime.Now.Date;
                    DateTime dtX = input.OperDate.Date;
                    ls_jylsh = dtX.Year.ToString() + dtX.Month.ToString().PadLeft(2, '0') + dtX.Day.ToString().PadLeft(2, '0');
                    ls_jylsh += (dtX.Hour.ToString().PadLeft(2, '0') + dtX.Minute.ToString().PadLeft(2, '0') + dtX.Second.ToString().PadLeft(2, '0'));
                    // Whole days between today and the original operation date. Only 0 counts as
                    // same day; 1 or more, or a negative value from a future date, takes the
                    // later-day branch.
                    int l_day = (dtN - dtX).Days;
                    l_amt = Convert.ToInt32(input.Amount * 100);
                    ls_je = l_amt.ToString().PadLeft(12, '0');
                    // Memo must have at least seven '/'-separated fields in the layout built at
                    // the end of this method: 0 order or trace reference, 1 date, 2 time, 3 RRN, 4
                    // trace, 5 12-digit amount, 6 payment type. Fewer fields throw
                    // IndexOutOfRangeException here or below.
                    string[] splhh = input.Memo.Split('/');
                    ls_Cmcht = splhh[6].Trim(); // 支付方式；
                    string retinfo = "";
                    // For types "01" and "02" the operator has to enter the original QR details,
                    // which go into gOrgOrderNo. For card ("00") and "03", the stored Memo fields
                    // are used instead.
                    if ((ls_Cmcht != "00") && (ls_Cmcht != "03"))
                    {
                        dotNetPOS.FrmBankchooseretinput092 frmretinput = new dotNetPOS.FrmBankchooseretinput092();
                        frmretinput.ShowDialog();
                        retinfo = frmretinput.retinfo;
                        if (string.IsNullOrEmpty(retinfo))
                        {
                            MessageBox.Show("二维码信息为空,不能退货！");
                            // Returns with Response 0 and no MessageText set on parm.
                            return parm;
                        }
                    }
                    // Same-day refunds for the full original amount get the first set of codes.
                    // Same-day refunds for part of the amount are sent exactly like later-day
                    // returns.
                    if (l_day >= 0 && l_day < 1)
                    {
                        parm.TransType = TransType.Cancel;

                        // Both sides are 12-digit zero-padded strings, so for example 12.34
                        // against 12.34 matches only if both were formatted from 1234.
                        if (splhh[5] != ls_je)
                        {
                            GLog.WriteLog("当天非整单,调用退货!");
                            parm.TransType = TransType.Return;
                            // Partial same day: "01" sends W3, "02" sends A3, "03" sends 92, and
                            // any other type, including card "00", sends 03.
                            if (ls_Cmcht == "01")
                            {
                                mis_pos_str.gTransType = Util.funEOC("W3", 3, '\0');
                                mis_pos_str.gOrgTranDate = Util.funEOC((splhh[1]).Trim(), 9, '\0');
                                mis_pos_str.gOrgTranTime = Util.funEOC((splhh[2]).Trim(), 7, '\0');
                                mis_pos_str.gAmount = Util.funEOC(ls_je, 13, '\0');
                                mis_pos_str.gOrgOrderNo = Util.funEOC(retinfo.Trim(), 33, '\0');
                            }
                            else if (ls_Cmcht == "02")
                            {
                                mis_pos_str.gTransType = Util.funEOC("A3", 3, '\0');
                                mis_pos_str.gOrgTranDate = Util.funEOC((splhh[1]).Trim(), 9, '\0');
                                mis_pos_str.gOrgTranTime = Util.funEOC((splhh[2]).Trim(), 7, '\0');
                                mis_pos_str.gAmount = Util.funEOC(ls_je, 13, '\0');
                                mis_pos_str.gOrgOrderNo = Util.funEOC(retinfo.Trim(), 33, '\0');
                            }
                            else if (ls_Cmcht == "03")
                            {
                                mis_pos_str.gTransType = Util.funEOC("92", 3, '\0');
                                mis_pos_str.gOrgTranDate = Util.funEOC((splhh[1]).Trim(), 9, '\0');
                                mis_pos_str.gOrgTranTime = Util.funEOC((splhh[2]).Trim(), 7, '\0');
                                mis_pos_str.gOrgOrderNo = Util.funEOC((splhh[4]).Trim(), 33, '\0');
                                mis_pos_str.gOrgRrn = Util.funEOC((splhh[3]).Trim(), 13, '\0');
                                mis_pos_str.gTransReserved = Util.funEOC((splhh[0]).Trim(), 51, '\0');
                                mis_pos_str.gAmount = Util.funEOC(ls_je, 13, '\0');
                            }
                            else
                            {
                                mis_pos_str.gTransType = Util.funEOC("03", 3, '\0');
                                mis_pos_str.gOrgTranDate = Util.funEOC((splhh[1]).Trim(), 9, '\0');
                                mis_pos_str.gOrgTranTime = Util.funEOC((splhh[2]).Trim(), 7, '\0');
                                mis_pos_str.gAmount = Util.funEOC(ls_je, 13, '\0');
                                mis_pos_str.gOrgRrn = Util.funEOC((splhh[3]).Trim(), 13, '\0');
                                mis_pos_str.gOrgOrderNo = Util.funEOC((splhh[0]).Trim(), 33, '\0');
                            }
                        }
                        else
                        {
                            // Full amount same day: "01" sends W2, "02" sends A2, "03" sends 21,
                            // and any other type sends 02. parm.TransType stays Cancel.
                            if (ls_Cmcht == "01")
                            {
                                mis_pos_str.gTransType = Util.funEOC("W2", 3, '\0');
                                mis_pos_str.gOrgTranDate = Util.funEOC((splhh[1]).Trim(), 9, '\0');
                                mis_pos_str.gOrgTranTime = Util.funEOC((splhh[2]).Trim(), 7, '\0');
                                mis_pos_str.gOrgOrderNo = Util.funEOC(retinfo.Trim(), 33, '\0');
                                mis_pos_str.gAmount = Util.funEOC(ls_je, 13, '\0');
                            }
                            else if (ls_Cmcht == "02")
                            {
                                mis_pos_str.gTransType = Util.funEOC("A2", 3, '\0');
                                mis_pos_str.gOrgTranDate = Util.funEOC((splhh[1]).Trim(), 9, '\0');
                                mis_pos_str.gOrgTranTime = Util.funEOC((splhh[2]).Trim(), 7, '\0');
                                mis_pos_str.gOrgOrderNo = Util.funEOC(retinfo.Trim(), 33, '\0');
                                mis_pos_str.gAmount = Util.funEOC(ls_je, 13, '\0');
                            }
                            else if (ls_Cmcht == "03")
                            {
                                // For type "03", Memo field 4 goes into gOrgOrderNo, field 3 into
                                // gOrgRrn, and field 0 into gTransReserved.
                                mis_pos_str.gTransType = Util.funEOC("21", 3, '\0');
                                mis_pos_str.gOrgTranDate = Util.funEOC((splhh[1]).Trim(), 9, '\0');
                                mis_pos_str.gOrgTranTime = Util.funEOC((splhh[2]).Trim(), 7, '\0');
                                mis_pos_str.gOrgOrderNo = Util.funEOC((splhh[4]).Trim(), 33, '\0');
                                mis_pos_str.gOrgRrn = Util.funEOC((splhh[3]).Trim(), 13, '\0');
                                mis_pos_str.gTransReserved = Util.funEOC((splhh[0]).Trim(), 51, '\0');
                                mis_pos_str.gAmount = Util.funEOC(ls_je, 13, '\0');
                            }
                            else
                            {
                                // The card path sends the stored RRN (field 3) and the reference
                                // (field 0) as the original order number.
                                mis_pos_str.gTransType = Util.funEOC("02", 3, '\0');
                                mis_pos_str.gOrgTranDate = Util.funEOC((splhh[1]).Trim(), 9, '\0');
                                mis_pos_str.gOrgTranTime = Util.funEOC((splhh[2]).Trim(), 7, '\0');
                                mis_pos_str.gAmount = Util.funEOC(ls_je, 13, '\0');
                                mis_pos_str.gOrgRrn = Util.funEOC((splhh[3]).Trim(), 13, '\0');
                                mis_pos_str.gOrgOrderNo = Util.funEOC((splhh[0]).Trim(), 33, '\0');
                            }
                        }


                    }
                    else
                    {
                        // Later-day refunds are always reported as Return and use the same code
                        // table as the partial same-day case.
                        parm.TransType = TransType.Return;
                        if (ls_Cmcht == "01")
                        {
                            mis_pos_str.gTransType = Util.funEOC("W3", 3, '\0');
                            mis_pos_str.gOrgTranDate = Util.funEOC((splhh[1]).Trim(), 9, '\0');
                            mis_pos_str.gOrgTranTime = Util.funEOC((splhh[2]).Trim(), 7, '\0');
                            mis_pos_str.gAmount = Util.funEOC(ls_je, 13, '\0');
                            mis_pos_str.gOrgOrderNo = Util.funEOC(retinfo.Trim(), 33, '\0');
                        }
                        else if (ls_Cmcht == "02")
                        {
                            mis_pos_str.gTransType = Util.funEOC("A3", 3, '\0');
                            mis_pos_str.gOrgTranDate = Util.funEOC((splhh[1]).Trim(), 9, '\0');
                            mis_pos_str.gOrgTranTime = Util.funEOC((splhh[2]).Trim(), 7, '\0');
                            mis_pos_str.gAmount = Util.funEOC(ls_je, 13, '\0');
                            mis_pos_str.gOrgOrderNo = Util.funEOC(retinfo.Trim(), 33, '\0');
                        }
                        else if (ls_Cmcht == "03")
                        {
                            mis_pos_str.gTransType = Util.funEOC("92", 3, '\0');
                            mis_pos_str.gOrgTranDate = Util.funEOC((splhh[1]).Trim(), 9, '\0');
                            mis_pos_str.gOrgTranTime = Util.funEOC((splhh[2]).Trim(), 7, '\0');
                            mis_pos_str.gOrgOrderNo = Util.funEOC((splhh[4]).Trim(), 33, '\0');
                            mis_pos_str.gOrgRrn = Util.funEOC((splhh[3]).Trim(), 13, '\0');
                            mis_pos_str.gTransReserved = Util.funEOC((splhh[0]).Trim(), 51, '\0');
                            mis_pos_str.gAmount = Util.funEOC(ls_je, 13, '\0');
                        }
                        else
                        {
                            mis_pos_str.gTransType = Util.funEOC("03", 3, '\0');
                            mis_pos_str.gOrgTranDate = Util.funEOC((splhh[1]).Trim(), 9, '\0');
                            mis_pos_str.gOrgTranTime = Util.funEOC((splhh[2]).Trim(), 7, '\0');
                            mis_pos_str.gAmount = Util.funEOC(ls_je, 13, '\0');
                            mis_pos_str.gOrgRrn = Util.funEOC((splhh[3]).Trim(), 13, '\0');
                            mis_pos_str.gOrgOrderNo = Util.funEOC((splhh[0]).Trim(), 33, '\0');
                        }
                    }


                    break;
                case "I":  //查询
                    parm.TransType = TransType.Query;
                    mis_pos_str.gTransType = Util.funEOC("04", 3, '\0');
                    break;
                case "0": //结算
                    parm.TransType = TransType.Settle;
                    mis_pos_str.gTransType = Util.funEOC("52", 3, '\0');
                    break;
                case "P":   //按凭证号打印
                    parm.TransType = TransType.PrintLast;
                    mis_pos_str.gTransType = Util.funEOC("61", 3, '\0');
                    // The reference number is required. When it is empty, the method stops before
                    // any native call.
                    if (input.ReferenceNo.Length > 0)
                    {
                        mis_pos_str.gOrgOrderNo = Util.funEOC(input.ReferenceNo, 33, '\0');
                    }
                    else
                    {
                        MessageBox.Show("请录入交易凭证号!");
                        parm.MessageText = "请录入交易凭证号!";
                        return parm;
                    }
                    break;
                case "O":   //打印最后一笔
                    parm.TransType = TransType.PrintLast;
                    mis_pos_str.gTransType = Util.funEOC("66", 3, '\0');
                    break;
                case "A":   //签到
                    parm.TransType = TransType.SignIn;
                    mis_pos_str.gTransType = Util.funEOC("51", 3, '\0');
                    break;
                case "Q":
                    parm.TransType = TransType.Settle;
                    mis_pos_str.gTransType = Util.funEOC("80", 3, '\0');
                    break;
                default:
                    parm.MessageText = "没有此交易类型";
                    return parm;
            }
            string[] split;
            // For payments, the transaction code is chosen only now, after the dialog has supplied
            // bankNo.
            if (ls_transType == "C")
            {
                // Exact match against the card marker string. Any other text takes the QR-code
                // branch.
                if (bankNo == "银行卡01")
                {
                    ls_Cmcht = "00";
                    mis_pos_str.gTransType = Util.funEOC("10", 3, '\0');
                }
                else
                {
                    // bankNo must contain a '/'. Without one, split[1] throws
                    // IndexOutOfRangeException outside the try.
                    string refInfo = bankNo;
                    split = refInfo.Split('/');
                    PrintFilePath = split[1];
                    mis_pos_str.gOrgOrderNo = Util.funEOC(PrintFilePath.Trim(), 33, '\0');
                    // An empty result rejects the scan. The two named wallet results map to
                    // "02"/A1 and "01"/W1, and any other non-empty result maps to "03"/94.
                    refInfo = Util.confirmPayType(PrintFilePath);
                    if (string.IsNullOrEmpty(refInfo) || refInfo == "")
                    {
                        parm.MessageText = "只支持微信支付宝银联二维码！";
                        return parm;
                    }

                    if (refInfo == "支付宝")
                    {
                        ls_Cmcht = "02";
                        mis_pos_str.gTransType = Util.funEOC("A1", 3, '\0');
                    }
                    else if (refInfo == "微信")
                    {
                        ls_Cmcht = "01";
                        mis_pos_str.gTransType = Util.funEOC("W1", 3, '\0');
                    }
                    else
                    {
                        ls_Cmcht = "03";
                        mis_pos_str.gTransType = Util.funEOC("94", 3, '\0');
                    }
                }
            }

            try
            {
                // Removing any existing file first means the file at Tips, which is returned as
                // PrintFile, cannot be left over from an earlier transaction.
                if (System.IO.File.Exists(Tips))
                {
                    System.IO.File.Delete(Tips);
                }

                // The request and response structs are each handed to GLog.GetTData with the bank
                // code and a label around the single native call.
                GLog.GetTData<MIS_POS_STR>(mis_pos_str, BankCode + "输入参数:");
                PosTransCmd(ref mis_pos_str, ref mis_pos_restr, "");
                GLog.GetTData<MIS_POS_RESTR>(mis_pos_restr, BankCode + "输出参数:");
            }
            catch (Exception ex)
            {
                // Any exception from the native call, for example a missing library, is turned
                // into a failure message with Response 0.
                GLog.WriteLog("银联接口异常，" + ex.Message);
                parm.MessageText = "银联接口异常，" + ex.Message;
                return parm;
            }

            //银行接口标准化返回信息
            string s_message = new string(mis_pos_restr.gRspMsg).TrimEnd('\0').Trim();
            // "00" in gRspCode is the only success code. Any other value, including empty, reports
            // the code and message text.
            string s_x = new string(mis_pos_restr.gRspCode).TrimEnd('\0').Trim();

            if (s_x == "00")
            {
                // Only payment, cancel and return produce card, reference and Memo data.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_cardno = new string(mis_pos_restr.gCardNo).TrimEnd('\0').Trim();
                    if (ls_cardno.Trim() == "")
                    {
                        // A 19-nine placeholder is used when the terminal returns no card number.
                        ls_cardno = "9999999999999999999";
                    }

                    ls_ckzh = new string(mis_pos_restr.gOrderNo).TrimEnd('\0').Trim();
                    ls_transdate = new string(mis_pos_restr.gTransDate).TrimEnd('\0').Trim();
                    ls_transtim = new string(mis_pos_restr.gTransTime).TrimEnd('\0').Trim();
                    ls_jylsh = new string(mis_pos_restr.gRRN).TrimEnd('\0').Trim();
                    l_refno = new string(mis_pos_restr.gTraceNo).TrimEnd('\0').Trim();

                    // For card payments, the trace number replaces the order number as the
                    // reference. That value becomes Memo field 0 and ReferenceNo.
                    if ((ls_Cmcht == "00"))
                    {
                        ls_ckzh = new string(mis_pos_restr.gTraceNo).TrimEnd('\0').Trim();
                    }
                    // This is the exact layout parsed in the refund branch above, for example
                    // "ref/date/time/rrn/trace/000000001234/01". Changing the field order or
                    // separator breaks later cancels and returns of the stored sale.
                    string d_data = ls_ckzh + "/" + ls_transdate + "/" + ls_transtim + "/" + ls_jylsh + "/" + l_refno + "/" + ls_je + "/" + ls_Cmcht;
                    parm.Response = 1;
                    parm.CardNo = ls_cardno;
                    parm.Amount = input.Amount;
                    parm.ReferenceNo = ls_ckzh;
                    parm.PrintFile = Tips;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = d_data;
                    parm.MessageText = "";
                }
                else
                {
                    // Sign-in, query, settle and print report success with zero amount and empty
                    // card, reference and Memo, but still point PrintFile at Tips.
                    parm.Response = 1;
                    parm.CardNo = "";
                    parm.Amount = 0;
                    parm.ReferenceNo = "";
                    parm.PrintFile = Tips;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = "";
                    parm.MessageText = "";
                }
            }
            else
            {
                // Response stays 0, and the message joins the response code and the text directly.
                parm.MessageText = "交易失败，响应码：" + s_x + s_message;
            }

            return parm;
        }

        #region 公共方法

        /// <summary>
        /// 左起补空格
        /// </summary>
        protected string Space(int count)
        {
            // Returns count spaces. Zero gives an empty string, and a negative count throws
            // ArgumentOutOfRangeException.
            string sResult = string.Empty.PadLeft(count, ' ');
            return sResult;
        }

        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it is not longer than num.
        /// For example, "ABCDEFG" with 3 gives sj 4 and "EFG".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int sj = 0;
            // With num 0, a non-empty string gives an empty result. A negative num passes this
            // test and makes Substring throw.
            if (str.Length > num)
            {
                sj = str.Length - num;
                str = str.Substring(sj, num);
            }

            return str;
        }
        #endregion

    }
}
