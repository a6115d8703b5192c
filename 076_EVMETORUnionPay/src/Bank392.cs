/*
 * Runs scan-code payments, refunds and order queries through the native qrcodeTrans function,
 * exchanging fixed-width character structs. Request logs the incoming BankParm as JSON, maps the
 * TransType to a letter and logs the result. CallMeth turns C, D, R and Q into a MIS_POS_STR, pads
 * each text field it sets with spaces to its marshalled width, calls the DLL once and reads
 * MIS_POS_RESTR back. Any other letter gets "没有此交易类型" without a native call. A return code of "00"
 * fills a success BankParm, with amounts converted from fen to yuan; a query also writes a GB2312
 * receipt file.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using EVMETOR.UnionPay;
using Newtonsoft.Json;

namespace EVMETOR.UnionPay
{
    public class Bank392 : BankBase
    {
        /// <summary>
        /// Both structs pass by reference, so the native side reads MIS_POS_STR and writes into
        /// MIS_POS_RESTR in place. The DLL must exist at this fixed path, or the call throws into
        /// CallMeth's catch.
        /// </summary>
        [DllImport("c:\\gmc\\QrcodeClient.dll")]
        static extern UInt32 qrcodeTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);
        public Bank392()
        {
            this.BankCode = "392";
            this.BankName = "galbebex(工行v1.04)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Both print requests share code P. Lookup maps to Q, the only query letter CallMeth
        /// sends, while Query maps to I. The JSON logs record the whole input and output objects.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            GLog.WriteLog(string.Format("调用接口传入信息：{0} ", JsonConvert.SerializeObject(input)));
            BankParm bnp = new BankParm();
            GLog.WriteLog(string.Format("进去BankParm接口，信息：初始化成功"));
            switch (input.TransType)
            {
                case TransType.Pay:
                    bnp = this.CallMeth(input, "C");
                    break;
                case TransType.Cancel:
                    bnp = this.CallMeth(input, "D");
                    break;
                case TransType.Return:
                    bnp = this.CallMeth(input, "R");
                    break;
                case TransType.Query:
                    bnp = this.CallMeth(input, "I");
                    break;
                case TransType.SignIn:
                    bnp = this.CallMeth(input, "A");
                    break;
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    bnp = this.CallMeth(input, "P");
                    break;
                case TransType.Settle:
                    bnp = this.CallMeth(input, "0");
                    break;
                case TransType.lookup:
                    bnp = this.CallMeth(input, "Q");
                    break;
                case TransType.SoftReturn:
                    bnp = this.CallMeth(input, "G");
                    break;
                default:
                    bnp = new BankParm { MessageText = "没有此接口" };
                    break;
            }
            GLog.WriteLog(string.Format("调用接口返回信息：{0} ", JsonConvert.SerializeObject(bnp)));
            return bnp;
        }

        /// <summary>
        /// Right-pads with spaces to len, e.g. fun(3, "01") gives '0','1',' '. A longer str is
        /// returned at its own length, not cut.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, ' ').ToCharArray();
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bp = new BankParm();

            // Fields left unassigned stay null: StoreId, Attach and the fields used only by other
            // transaction types.
            MIS_POS_STR nis_pos_str = new MIS_POS_STR();
            MIS_POS_RESTR mis_pos_restr = new MIS_POS_RESTR();

            bp.Response = 0;

            string ls_amount = "0";
            string ls_pos_id = input.PosID.Trim();
            string ls_oper_id = input.OperID.Trim();

            nis_pos_str.platId = new char[21];
            // Terminal and operator IDs are trimmed and padded to 21 characters, and cust_id is
            // filled with 33 spaces.
            nis_pos_str.platId = fun(21, ls_pos_id);
            nis_pos_str.operId = new char[21];
            nis_pos_str.operId = fun(21, ls_oper_id);
            nis_pos_str.cust_id = fun(33, "");

            // This fixed receipt path is returned as PrintFile on success; a query replaces it
            // with its own file.
            String filePath = @"C:\gmc\QrPay.txt";

            string ls_code = "";
            // ls_code carries the scanned code for payments and the order ID for queries. Refunds
            // set it to the last two Memo characters.
            if (ls_transType == "D" || ls_transType == "R")
            {
                ls_code = GetLastStr(input.Memo, 2);
            }

            else if (ls_transType == "C")
            {
                // The method dialog returns an empty value on cancel, which shows a message box
                // and returns Response 0. "银行卡01" keeps ls_code empty. A value starting with POS
                // is split on '/' and its second part becomes the code, e.g. "POS/abc" gives
                // "abc".
                FrmBankchoose140 frmzf = new FrmBankchoose140();
                frmzf.ShowDialog();
                string bankNo = frmzf.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                    return bp;
                }
                else if (bankNo != "银行卡01")
                {
                    if (bankNo.Substring(0, 3) == "POS")//碰银行卡标识
                    {
                        string[] tmparray = new string[2];
                        tmparray = bankNo.Split('/');
                        ls_code = tmparray[1];
                    }
                }
            }
            else if (ls_transType == "Q")
            {
                ls_code = input.ReferenceNo;
            }

            switch (ls_transType)
            {
                case "C":
                    bp.TransType = TransType.Pay;
                    // The amount is sent in fen as 12 zero-padded digits: 12.34 becomes 1234 and
                    // then "000000001234", which fun pads to 13 characters with a trailing space.
                    int w0 = Convert.ToInt32((input.Amount * 100));
                    ls_amount = w0.ToString().PadLeft(12, '0');
                    nis_pos_str.transType = fun(3, "01");
                    nis_pos_str.qr_code = fun(51, ls_code);
                    nis_pos_str.out_trade_no = fun(51, input.FlowNo);
                    nis_pos_str.order_amt = fun(13, ls_amount);
                    break;
                case "D":
                case "R":
                    // Cancel and refund both send code "03". The voucher goes in out_trade_no, and
                    // the whole Memo goes in orderID; a successful result fills Memo with the
                    // response orderID. FlowNo becomes the refund serial.
                    nis_pos_str.transType = fun(3, "03");
                    nis_pos_str.out_trade_no = fun(51, input.VoucherNo);
                    nis_pos_str.orderID = fun(51, input.Memo);
                    nis_pos_str.rejectNo = fun(51, input.FlowNo);

                    int w3 = Convert.ToInt32((input.Amount * 100));
                    ls_amount = w3.ToString().PadLeft(12, '0');
                    nis_pos_str.order_amt = fun(13, ls_amount);
                    break;
                case "Q":
                    // Code "02" queries one order by orderID; no amount is sent.
                    nis_pos_str.transType = fun(3, "02");
                    nis_pos_str.orderID = fun(51, ls_code);
                    break;
                default:
                    bp.MessageText = "没有此交易类型";
                    return bp;
            }
            try
            {
                // Logs three inputs at full width, padding included, plus the whole struct as
                // JSON.
                GLog.WriteLog("调用接口传入信息：out_trade_no="+GetString(nis_pos_str.out_trade_no) + "|platId=" + GetString(nis_pos_str.platId) + "|qr_code=" + GetString(nis_pos_str.qr_code) +"|"+ JsonConvert.SerializeObject(nis_pos_str));
                // Any exception from the call, including a missing DLL, returns Response 0 with
                // the exception message and skips reading the output struct.
                qrcodeTrans(ref nis_pos_str,ref mis_pos_restr);
                GLog.WriteLog("调用接口输出信息：" + JsonConvert.SerializeObject(mis_pos_restr));

            }
            catch (Exception errr)
            {
                string msg = "连接银联失败，信息:" + errr.Message;
                GLog.WriteLog("连接银联失败，信息：输入信息：" + nis_pos_str + "异常信息：" + errr.Message);

                bp.MessageText = msg;
                return bp;
            }
            // Output arrays may end in NUL characters and spaces, so each is stripped before use.
            // Only "00" means success.
            string Ret = new string(mis_pos_restr.return_code).TrimEnd(char.MinValue).Trim();
            if (Ret == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "Q" || ls_transType == "G")
                { 
                    string ls_cardno = new string(mis_pos_restr.cardno).TrimEnd(char.MinValue).Trim();
                    string ls_amt = new string(mis_pos_restr.total_amt).TrimEnd(char.MinValue).Trim();
                    // An empty total_amt reads as zero.
                    if (ls_amt.Trim() == "")
                        ls_amt = "000000000000";
                    string ls_settle_date = new string(mis_pos_restr.rejectNo).TrimEnd(char.MinValue).Trim();

                    decimal ld_amt = 0.0000m;
                    // total_amt is in fen, so "000000001234" gives 12.34.
                    ld_amt = Math.Round(Convert.ToDecimal(ls_amt) / 100.00m, 2);
                    string ls_ref = new string (mis_pos_restr.orderID).TrimEnd(char.MinValue).Trim();
                    string ls_mer = new string (mis_pos_restr.merID).TrimEnd(char.MinValue).Trim();

                    bp.Response = 1;
                    bp.CardNo = ls_cardno;
                    bp.Amount = ld_amt;
                    // ReferenceNo comes from the response's rejectNo field. Memo takes its
                    // orderID, which a later refund sends back as orderID.
                    bp.ReferenceNo = ls_settle_date;
                    bp.PrintFile = filePath;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = ls_ref;
                    bp.MessageText = "";
                    // A query result is also written as a printable receipt: merchant, order, four
                    // amounts in yuan and the pay time, encoded as GB2312. The file is rewritten
                    // on each query, and PrintFile points to it instead of the fixed path.
                    if (ls_transType == "Q")
                    {
                        StringBuilder tosendstr = new StringBuilder();
                        tosendstr.AppendLine("");
                        tosendstr.AppendFormat("商户编号: {0}\n", ls_mer);
                        tosendstr.AppendLine("--------------------------------");
                        tosendstr.AppendFormat("银行订单号: {0}\n", ls_ref);
                        // The total, points, e-coupon and actual amounts are divided by 100 to give
                        // yuan.
                        tosendstr.AppendFormat("交易金额: RMB {0:F2}\n", ConvertAsStr(mis_pos_restr.total_amt, 0) / 100.00M);
                        tosendstr.AppendFormat("积分抵扣: RMB {0:F2}\n", ConvertAsStr(mis_pos_restr.point_amt, 0) / 100.00M);
                        tosendstr.AppendFormat("电 子 券: RMB {0:F2}\n", ConvertAsStr(mis_pos_restr.ecoupon_amt, 0) / 100.00M);
                        tosendstr.AppendFormat("实际金额: RMB {0:F2}\n", ConvertAsStr(mis_pos_restr.payment_amt, 0) / 100.00M);
                        tosendstr.AppendFormat("日期/时间: {0}\n\r", ConvertAsDatetime(mis_pos_restr.pay_time));
                        tosendstr.AppendLine("* * * * * * * * * * * * * * * *");
                        tosendstr.AppendLine("");
                        tosendstr.AppendLine("CUTPAPER");

                        string filePath_query = @"C:\gmc\QrPayByQuery.txt";
                        if (System.IO.File.Exists(filePath_query))
                        {
                            System.IO.File.Delete(filePath_query);
                            System.IO.File.WriteAllText(filePath_query, tosendstr.ToString(), Encoding.GetEncoding("GB2312"));
                        }
                        else
                        {
                            System.IO.File.WriteAllText(filePath_query, tosendstr.ToString(), Encoding.GetEncoding("GB2312"));
                        }
                        bp.PrintFile = filePath_query;
                    }
                }
                else
                {
                    bp.Response = 1;
                    bp.CardNo = "";
                    bp.Amount = 0;
                    bp.ReferenceNo = "";
                    bp.PrintFile = filePath;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = "";
                    bp.MessageText = "";

                }
            }
            else
            {
                // The failure message combines the trimmed return code with error_msg stripped of
                // its padding.
                string Ret_msg = new string (mis_pos_restr.error_msg).Trim().TrimEnd(char.MinValue);
                bp.MessageText = "交易失败，响应码：" + Ret + string.Format(" 错误信息：{0}",Ret_msg);
            }
            
            return bp;
        }

        /// <summary>
        /// Reads a yyyyMMddHHmmss value part by part, and any missing trailing part keeps its
        /// default. An 8-character value yields its date with time 01:01:01, and fewer than 4
        /// characters yield 1900-01-01 01:01:01.
        /// </summary>
        protected string ConvertAsDatetime(char[] chstr)
        {
            string result = "1900-01-01";
            string dstr = new string(chstr);
            dstr = dstr.TrimEnd(char.MinValue).Trim();
            string yrr = "1900", mon = "01", dd = "01", hh = "01", mm = "01", ss = "01";
            if (dstr.Length >= 4) { yrr = dstr.Substring(0, 4); }
            if (dstr.Length >= 6) { mon = dstr.Substring(4, 2); }
            if (dstr.Length >= 8) { dd = dstr.Substring(6, 2); }
            if (dstr.Length >= 10) { hh = dstr.Substring(8, 2); }
            if (dstr.Length >= 12) { mm = dstr.Substring(10, 2); }
            if (dstr.Length >= 14) { ss = dstr.Substring(12, 2); }

            result = string.Format("{0}-{1}-{2} {3}:{4}:{5}", yrr, mon, dd, hh, mm, ss);
            return result;
        }

        /// <summary>
        /// Strips NUL and space padding and parses a decimal, falling back to def when parsing
        /// fails. "000000001234" gives 1234, and an all-NUL field gives def.
        /// </summary>
        protected decimal ConvertAsStr(char[] chstr, object def)
        {
            object s = new string(chstr).TrimEnd(char.MinValue).Trim();
            decimal value = 0.0M;
            if (s == null) value = Convert.ToDecimal(def);
            if (!decimal.TryParse(s.ToString(), out value))
                value = Convert.ToDecimal(def);
            return value;
        }
        protected string Space(int count)
        {
            string result = string.Empty.PadLeft(count, ' ');
            return result;
        }

        protected string GetLastStr(string str, int num)
        {
            int idx = 0;
            if (str.Length > num)
            {
                idx = str.Length - num;
                str = str.Substring(idx, num);
            }
            return str;
        }

        /// <summary>
        /// Returns the array as it is, padding and NULs included, so logged fields show their full
        /// width.
        /// </summary>
        protected string GetString(char[]  cstr)
        {
            return new string(cstr);
        }
        
        //扫码新加
        //输出参数
        public struct MIS_POS_RESTR
        {                          //交易码
            /// <summary>
            /// Filled by qrcodeTrans. Fields are laid out in declaration order and each SizeConst
            /// fixes an inline length, so order and sizes must match the native definition:
            /// changing one shifts every later field. CallMeth reads return_code, error_msg, merID,
            /// cardno, orderID, pay_time, rejectNo and the total, point, e-coupon and payment
            /// amounts.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] transType;              //返回码  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] return_code;            //错误码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
            public char[] error_code;             //错误信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 101)]
            public char[] error_msg;             //商户编
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] merID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] userID;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] cardno;                //卡号
            /// <summary>
            /// Amount fields hold 13 characters of fen text. They are read by Convert.ToDecimal or
            /// ConvertAsStr and divided by 100.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] total_amt;              //总计支付金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] point_amt;              //积分抵扣金额

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] ecoupon_amt;             //电子券支付金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] mer_disc_amt;             //商户优惠金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] coupon_amt;             //代金券支付金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] bank_disc_amt;             //银联优惠金额 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] payment_amt;             //银行卡实际支付金额  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
            public char[] out_trade_no;             //交易凭证号 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
            public char[] orderID;               // 条码支付序列号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] pay_time;               // 交易时间 yyyyMMddHHmmss

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
            public char[] rejectNo;               // 商户退款交易流水号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
            public char[] cust_id;             // 记忆标签可以不用填

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] total_disc_amt;            //优惠金額 12个字符 1 元是20
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] reject_mer_disc_amt;          //商户优惠退款金额 12个字符 1 元是200
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] reject_bank_disc_amt;         //银行优惠退款金额 12个字符 1 元是200
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] reject_total_disc_amt;        //优惠退款金额 12个字符 1 元是200
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
            public char[] TotalInfo;         //附加信息,用于上送商户或终端自己的一些流水信息

            //V3 新加字段
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] StoreId;                    //门店编码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65)]
            public char[] Attach;                    //支付账号，目前未开放，传空

            [MarshalAs((UnmanagedType.ByValArray), SizeConst = 21)]
            public char[] platId;                    //  终端ID 必填
            [MarshalAs((UnmanagedType.ByValArray), SizeConst = 21)]
            public char[] operId;                    //  操作员ID 必填
        }
        //输入参数
        public struct MIS_POS_STR
        {                             //交易码
            /// <summary>
            /// Input to qrcodeTrans, laid out by the same rules as the output struct. CallMeth sets
            /// transType, platId, operId and cust_id for C, D, R and Q. It adds qr_code,
            /// out_trade_no and order_amt for payments; out_trade_no, orderID, order_amt and
            /// rejectNo for refunds; and orderID for queries. StoreId and Attach are not assigned
            /// here.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] transType;                 //  商户编号 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
            public char[] qr_code;                //  付款码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
            public char[] out_trade_no;              //  交易凭证号


            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
            public char[] orderID;                     //  交易单号 退货用上笔的 交易单 交易单 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] order_amt;                 //  订单金额

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
            public char[] rejectNo;         // 商户退款交易流水号 退货才有

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
            public char[] cust_id;             // 记忆标签可以不用填

            //V3 新加字段
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] StoreId;                    //门店编码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65)]
            public char[] Attach;                    //支付账号，目前未开放，传空

            [MarshalAs((UnmanagedType.ByValArray), SizeConst = 21)]
            public char[] platId;                    //  终端ID 必填
            [MarshalAs((UnmanagedType.ByValArray), SizeConst = 21)]
            public char[] operId;                    //  操作员ID 必填
        }
    }
}
