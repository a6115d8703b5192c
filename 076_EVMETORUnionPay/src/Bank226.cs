/*
 * Drives a card and QR payment terminal through one native function that takes a fixed-layout
 * request struct and fills a reply struct. Request maps the caller's transaction type to a
 * one-letter code and passes it to CallMeth. CallMeth picks a payment method: from a dialog for
 * sales, or from the last character of the stored Memo for voids and refunds. It then fills the
 * request fields with NUL-padded char arrays, calls the native function and converts the reply
 * into a BankParm. For sales, voids and refunds the reply fields are packed into a slash-separated
 * Memo that later voids and refunds parse back, so that format and the parsing must change
 * together.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    public class Bank226 : BankBase
    {
        /// <summary>
        /// BankCode also prefixes the labels passed to GLog.GetTData around the native call.
        /// </summary>
        public Bank226()
        {
            this.BankCode = "226";
            this.BankName = "北京亚大MIS接口(结构体)";
        }
        /// <summary>
        /// Request layout passed by reference to the native function. ByValArray fields are laid
        /// out inline in declaration order, so the field order and every SizeConst must match the
        /// native struct. Each size leaves one slot past the text; for example, szAmount holds 12
        /// digits plus a NUL in 13.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szPackType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szAmount;		// 金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] szCardNo; // 卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] szExpr;  // 有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szTraceNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szAuthId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szRefNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] szDateDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szDateTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] szDesktopNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] szOperator;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] szPayNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65)]
            public char[] szQRInfo;
        }

        /// <summary>
        /// Reply layout filled by the native function, and CallMeth reads each field as a string
        /// with trailing NULs removed. szResult "00" means success. szSeqNo, szTraceNo, szAuthId,
        /// szChargeDateTime, szAppend1 and szTranFlag become the slash-separated Memo.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szPackType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szResult;		// 成功
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] szCHNResult;		// 成功
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] szCardNo; // 卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] szExpr; // 有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] szMerchantName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] szMerchant;// 商家
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] szTermId;// 终端编号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public char[] szBankName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szCardType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] szChargeDateTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szRefNo; //检索参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szAuthId;	// 授权
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szTraceNo;	// 凭证号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szSeqNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szBatchNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szAmount;		// 金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] yhAmount;	// 优惠
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] szDesktopNo;		// 桌台号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] szOperator;		// 操作员
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] szTranFlag;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 49)]
            public char[] szAppend1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 49)]
            public char[] szAppend2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 49)]
            public char[] szAppend3;
        }

        /// <summary>
        /// Single native entry point, with both structs passed by ref so the reply comes back in
        /// str_output. The uint return value is not read; success is judged only from szResult.
        /// </summary>
        [ DllImport(@"D:\bmp\libmpos.dll", EntryPoint = "Yada_Mpos", CallingConvention = CallingConvention.StdCall, 
            CharSet = CharSet.Ansi)]
        private static extern uint Yada_Mpos(ref MIS_POS_STR str_input,ref MIS_POS_RESTR str_output);
        /// <summary>
        /// Translates the caller's TransType into the one-letter code CallMeth switches on, and
        /// PrintLast and PrintTheTrans both send "P". An unmapped type returns a fresh BankParm
        /// with only a message set and Response left at its default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            
           
            BankParm bp = new BankParm();
            switch (input.TransType)
            {
                case TransType.Pay:
                    //消费交易
                    bp = this.CallMeth(input,"C");
                    break;
                case TransType.Cancel:
                    //撤销交易
                    bp = this.CallMeth(input, "D");
                    break;
                case TransType.Return:
                    //退货交易
                    bp = this.CallMeth(input, "R");
                    break;
                case TransType.Query:
                   
                    bp = this.CallMeth(input, "I");
                    break;
                case TransType.SignIn:
                    //签到交易
                    bp = this.CallMeth(input, "A");
                    break;
                case TransType.PrintLast:
                    //重打印上一笔
                    bp = this.CallMeth(input, "P");
                    break;
                case TransType.lookup:
                    //打印查询
                    bp = this.CallMeth(input, "F");
                    break;
                case TransType.PrintTheTrans:
                    //重打印
                    bp = this.CallMeth(input, "P");
                    break;
                case TransType.Settle:
                    //结算交易
                    bp = this.CallMeth(input, "0");
                    break;
                default:
                    bp.MessageText="没有此接口";
                    return bp;
            }
            return bp;
        }
        /// <summary>
        /// Pads str with NULs to len characters, giving the NUL-terminated fixed-size arrays the
        /// structs expect; for example, fun(9, "12300000") yields 8 digits and one '\0'. A string
        /// already len characters or longer comes back at its own length, unpadded.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, '\0').ToCharArray();
        }
      
        /// <summary>
        /// Builds the request for one letter code, calls the terminal and turns the reply into a
        /// BankParm. Response stays 0 on every early exit (dialog left empty, short Memo, unknown
        /// code, exception around the native call, non-"00" result). It is set to 1 only after a
        /// "00" reply.
        /// </summary>
        public BankParm CallMeth(BankParm input,string ls_transType)
        {
            BankParm bp = new BankParm();
            MIS_POS_STR str_input = new MIS_POS_STR();
            MIS_POS_RESTR str_output = new MIS_POS_RESTR();
            string s = string.Empty;
            bp.Response = 0;
            s = string.Empty;
            string ls_Amount = string.Empty;
            // Desk and operator IDs are right-padded with '0' to 8 and 9 characters, leaving a
            // slot for the NUL in the 9- and 10-char fields; for example, PosID "12" becomes
            // "12000000".
            string ls_desktopNo = input.PosID.PadRight(8, '0');
            string ls_operator = input.OperID.PadRight(9, '0');
            str_input.szDesktopNo = new char[9];
            str_input.szDesktopNo = this.fun(9, ls_desktopNo);
            str_input.szOperator = new char[10];
            str_input.szOperator = this.fun(10, ls_operator);
            // The terminal's print output is expected at this path. It is deleted before the call
            // and returned as PrintFile on success.
            string fileName = @"D:\bmp\PRINT.txt";
            string ls_time, ls_bank_method, ls_qr_info;
            ls_time = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_time =ls_time+DateTime.Now.Hour.ToString().PadLeft(2,'0')+DateTime.Now.Minute.ToString().PadLeft(2,'0')+
                DateTime.Now.Second.ToString().PadLeft(2,'0');
            string s_t = "".PadRight(12, '0');

            // Every remaining request array gets its full size and is then set to spaces plus a
            // closing NUL, so fields a transaction does not set reach the native side as blanks.
            str_input.szPackType = new char[3];
            str_input.szAmount = new char[13];
            str_input.szCardNo = new char[20];
            str_input.szExpr = new char[5];
            str_input.szTraceNo = new char[7];
            str_input.szAuthId = new char[7];
            str_input.szRefNo = new char[13];
            str_input.szDateDate = new char[9];
            str_input.szDateTime = new char[7];
            str_input.szPayNo = new char[34];
            str_input.szQRInfo = new char[65];
            str_input.szCardNo = fun(20, "                   ");
            str_input.szExpr = fun(5, "    ");
            str_input.szTraceNo = fun(7, "      ");
            str_input.szAuthId = fun(7, "      ");
            str_input.szRefNo = fun(13, "            ");
            str_input.szDateDate = fun(9, "        ");
            str_input.szDateTime = fun(7, "      ");
            str_input.szPayNo = fun(34, Space(33));
            str_input.szQRInfo = fun(65, Space(64));
            // Payment method code: "0" unless chosen below, "1" for card and "2" to "4" for the
            // three QR kinds. The QR text defaults to 64 spaces.
            ls_bank_method="0";//银行类型
            ls_qr_info=Space(64);
            // Voids and refunds reuse the method from the original sale: the last character of the
            // Memo, which in a Memo built by this method is the TranFlag field.
            if (ls_transType == "D" || ls_transType == "R" )
            {
                ls_bank_method = GetLastStr(input.Memo,1);//银行类型
            }
            else if (ls_transType == "C")
            {
                //支付消费交易
                dotNetPOS.FrmBankchoose073 f = new dotNetPOS.FrmBankchoose073();
                // The dialog blocks until closed. Its bankNo is either the card option text or a
                // two-letter prefix, a '/' and the scanned code; for example, "WX/123" gives
                // method "2" and QR info "123". A value matching neither form leaves the method at
                // "0".
                f.ShowDialog();
                string bankNo = f.bankNo;//返回交易类型
                f.Dispose();
                // Closing the dialog without a choice returns with Response 0 and no message in
                // bp; only the message box reports it.
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    return bp;
                }
                if (bankNo == "银行卡")
                {
                    ls_bank_method = "1";//刷卡方式
                }
                if (bankNo.Substring(0,2)=="WX")
                {
                    ls_bank_method = "2";//扫码方式
                    string[] aa = bankNo.Split('/');
                    ls_qr_info = aa[1];
                }
                if (bankNo.Substring(0,2)=="ZF")
                {
                    ls_bank_method = "3";//扫码方式
                    string[] aa = bankNo.Split('/');
                    ls_qr_info = aa[1];
                }
                if (bankNo.Substring(0,2)=="YL")
                {
                    ls_bank_method = "4";//扫码方式
                    string[] aa = bankNo.Split('/');
                    ls_qr_info = aa[1];
                }
            }
            switch (ls_transType)
            {
                case "C":
                    bp.TransType = TransType.Pay;
                    // The amount is sent in cents, zero-padded to 12 digits: 12.34 becomes 1234
                    // and then "000000001234".
                    int transMoney = Convert.ToInt32(input.Amount*100);
                    ls_Amount = transMoney.ToString().PadLeft(12, '0');
                    str_input.szPackType = fun(3, "00");
                    str_input.szAmount = fun(13, ls_Amount);
                    // Only the QR methods send the scanned code; card sales keep the 64-space
                    // default.
                    if (ls_bank_method == "2" || ls_bank_method == "3")
                    {
                        str_input.szQRInfo = fun(65, ls_qr_info);
                    }
                    if (ls_bank_method == "4")
                    {
                        str_input.szQRInfo = fun(65, ls_qr_info);
                    }
                    break;
                case "D":
                case "R":
                    // Set first so a branch that returns early still reports a Cancel type; the
                    // branches below then choose Cancel or Return.
                    bp.TransType = TransType.Cancel;
                    //撤销或退货交易
                    DateTime date = System.DateTime.Now.Date;
                    DateTime pay_date = input.OperDate.Date;
                    ls_time = pay_date.Year.ToString() + pay_date.Month.ToString().PadLeft(2, '0') + pay_date.Day.ToString().PadLeft(2, '0');
                    ls_time = ls_time + pay_date.Hour.ToString().PadLeft(2, '0') + pay_date.Minute.ToString().PadLeft(2, '0') + pay_date.Second.ToString().PadLeft(2, '0');
                    // Both dates are truncated to midnight, so days is a whole count. A sale from
                    // today gives 0 and takes the void path with pack "01"; an earlier day gives a
                    // positive count and takes the refund path with pack "05". A future OperDate
                    // gives a negative count and also takes the refund path.
                    int days = (date - pay_date).Days;//判断撤销、还是退货
                    //如果支付时间和当前时间相同，就是撤销，否则是退货
                    transMoney = Convert.ToInt32(input.Amount * 100);
                    ls_Amount = transMoney.ToString().PadLeft(12, '0');
                    if (ls_bank_method == "2" || ls_bank_method == "3")
                    {
                        if (days >= 0 && days < 1)//如果在有效期内，就是撤销交易,0天之后就是退货交易
                        {
                            bp.TransType = TransType.Cancel;
                            // A same-day void identifies the sale by the first 6 characters of
                            // ReferenceNo, which on success is set to the trace number.
                            // ReferenceNo must therefore be at least 6 characters long.
                            str_input.szTraceNo = fun(7,input.ReferenceNo.Substring(0, 6));
                            str_input.szPackType = fun(3, "01");
                            str_input.szAmount = fun(13, ls_Amount);
                            
                        }
                        else//退货，调用支付退货交易需要的支付单号,需要几个参数
                        {
                            bp.TransType = TransType.Return;
                            str_input.szPackType = fun(3, "05");
                            str_input.szAmount = fun(13, ls_Amount);
                            // The refund path parses the Memo built on the original sale: a[1] is
                            // the trace number, and a[4] is the extra reply text, whose first
                            // three characters are dropped to form the pay number. A Memo of 22
                            // characters or fewer is rejected with a message.
                            if (input.Memo.Length > 22)
                            {
                                string[] a = input.Memo.Split('/');
                                str_input.szTraceNo = fun(7, a[1].ToString());
                                str_input.szPayNo = fun(34, a[4].Trim().ToString().Substring(3,a[4].Trim().Length-3));
                            }
                            else
                            {
                                bp.MessageText = "请确认您是否输入有误!";
                                return bp;
                            }
                        }
                    }
                    // Method "4" refunds also send the auth ID from a[2] and the original date and
                    // time from a[3]. Its first 8 characters go to szDateDate and the next 6 to
                    // szDateTime, so a[3] must hold at least 14 characters.
                    if (ls_bank_method == "4")
                    {
                        if (days >= 0 && days < 1)
                        {
                           bp.TransType = TransType.Cancel;
                           str_input.szTraceNo = fun(7, input.ReferenceNo.Substring(0, 6));
                           str_input.szPackType = fun(3, "01");
                           str_input.szAmount = fun(13, ls_Amount);
                        }
                        else//退货，调用支付退货交易需要的支付宝单号,49/000006/989912921098/93639574/20180524183911/1 
                        {
                           bp.TransType = TransType.Return;
                           str_input.szPackType = fun(3, "05");
                           str_input.szAmount = fun(13, ls_Amount);
                            if (input.Memo.Length > 22)
                            {
                                string[] a = input.Memo.Split('/');
                                str_input.szTraceNo = fun(7, a[1].ToString());
                                str_input.szAuthId = fun(7, a[2].ToString());
                                str_input.szDateDate = fun(9, a[3].ToString().Substring(0,8));
                                str_input.szDateTime = fun(7, a[3].ToString().Substring(8,6));
                                str_input.szPayNo = fun(34, a[4].Trim().ToString().Substring(3, a[4].Trim().Length - 3));
                            }
                            else
                            {
                                bp.MessageText = "请确认您是否输入有误!";
                                return bp;
                            }
                        }
                    }
                    // Card refunds send the trace number, auth ID and original date and time, but
                    // no pay number.
                    if (ls_bank_method== "1" )
                    {
                        if (days >= 0 && days < 1)
                        {
                            bp.TransType = TransType.Cancel;
                            str_input.szTraceNo = fun(7, input.ReferenceNo.Substring(0, 6));
                            str_input.szPackType = fun(3, "01");
                            str_input.szAmount = fun(13, ls_Amount);
                        }
                        else//退货
                        {
                            bp.TransType = TransType.Return;
                            str_input.szPackType = fun(3, "05");
                            str_input.szAmount = fun(13, ls_Amount);
                            if (input.Memo.Length > 22)
                            {
                                string[] a = input.Memo.Split('/');
                                str_input.szTraceNo = fun(7, a[1].ToString());
                                str_input.szAuthId = fun(7, a[2].ToString());
                                str_input.szDateDate = fun(9, a[3].ToString().Substring(0, 8));
                                str_input.szDateTime = fun(7, a[3].ToString().Substring(8, 6));
                            }
                            else
                            {
                                bp.MessageText = "请确认您是否输入有误!";
                                return bp;
                            }
                        }
                    }
                    break;
                // Query, settle and the two print codes send a zero amount and differ only in pack
                // type: "02" for query, "18" for settle, "15" for reprint and "17" for the F code.
                case "I":
                    //查询交易
                    bp.TransType = TransType.Query;
                    str_input.szPackType = fun(3, "02");
                    str_input.szAmount = fun(13, "000000000000");
                    break;
                case "0":
                    //结算交易
                    bp.TransType = TransType.Settle;
                    str_input.szPackType = fun(3, "18");
                    str_input.szAmount = fun(13, "000000000000");
                    break;
                case "P":
                    //重新打印交易
                    bp.TransType = TransType.PrintLast;
                    str_input.szPackType = fun(3, "15");
                    str_input.szAmount = fun(13, "000000000000");
                    // Reprint sends up to the first 6 characters of ReferenceNo as the trace
                    // number, or "000000" when ReferenceNo is empty; for example, "123" is sent as
                    // "123" and then NUL-padded.
                    if (input.ReferenceNo.Length > 0)
                    {
                        str_input.szTraceNo = fun(7, input.ReferenceNo.Substring(0, Math.Min(6, input.ReferenceNo.Length)));
                    }
                    else
                    {

                        str_input.szTraceNo = fun(7, "000000");
                    }
                    break;
                case "F":
                    //查询上一笔交易
                    bp.TransType = TransType.Query;
                    str_input.szPackType = fun(3, "17");
                    str_input.szAmount = fun(13, "000000000000");
                    break;
                // Sign-in never reaches the terminal and returns only a message, with Response 0.
                case "A":
                    bp.MessageText = "每日首次交易，客户端会产生自动签到!";
                    return bp;
                default:
                    bp.MessageText = "没有此交易类型";
                    return bp;
            }
            

            try
            {
                // Removing the old print file first means any file at that path afterwards came
                // from this call.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                 // GLog.GetTData receives the request before the native call and the reply after
                 // it, each labelled with BankCode.
                 GLog.GetTData(str_input, BankCode + "输入参数:");
                Yada_Mpos(ref str_input, ref str_output);
                 GLog.GetTData(str_output, BankCode + "输出参数:");
            }
            catch (Exception ex)
            {
                // An exception from the file delete or the native call, such as a missing DLL or
                // entry point, returns Response 0 with the exception text appended to the message.
                string msg = "连接银联pos失败:" + ex.Message;
                bp.MessageText = msg;
                return bp;
            }
            // TrimEnd('\0') strips only the NUL run at the end of each array, so a value shorter
            // than its field comes out without its padding.
            string szResult = new string(str_output.szResult);
            string return_code = szResult.TrimEnd('\0');
            string chn_msg = new string(str_output.szCHNResult);
            string return_msg = chn_msg.TrimEnd('\0');//返回中文错误信息
            // The result text overwrites returnbank.txt when that file already exists, and is
            // otherwise written to returnbankgh.txt. This happens for success and failure alike.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", return_msg+"----北京亚大测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbankgh.txt", return_msg + "----北京亚大测试日志");
            }
            if (return_code == "00")//交易成功
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")//消费、撤销或者退货
                {
                    string cardno = new string(str_output.szCardNo);
                    string card_no = cardno.TrimEnd('\0');
                    // The amount reported back is read from the request's szAmount, not from the
                    // reply. An all-blank value becomes twelve zeros before conversion.
                    string rawAmount = new string(str_input.szAmount);
                    string s_app1 = rawAmount.TrimEnd('\0');
                    if (s_app1.Trim() == "")
                    {
                        s_app1 = "000000000000";
                    }
                    // An empty card number from the reply is replaced by twenty 9s.
                    if (card_no.Length == 0)
                    {
                        card_no = "99999999999999999999";
                    }
                    //流水号
                    string rawSeqNo = new string(str_output.szSeqNo);
                    string trans_seqno = rawSeqNo.TrimEnd('\0');
                    string rawTraceNo = new string(str_output.szTraceNo);
                    string trace_no = rawTraceNo.TrimEnd('\0');
                    //授权
                    string rawAuthId = new string(str_output.szAuthId);
                    string auth_id = rawAuthId.TrimEnd('\0');
                    //交易期和日期
                    string rawChargeDateTime = new string(str_output.szChargeDateTime);
                    string trans_date_time = rawChargeDateTime.TrimEnd('\0');
                    //额外返回信息
                    string rawAppend1 = new string(str_output.szAppend1);
                    string app_append1 = rawAppend1.TrimEnd('\0');
                    //0 拒绝 1 成功 2 疑问 3 支付宝交易号
                    string rawTranFlag = new string(str_output.szTranFlag);
                    string app_tran_flag = rawTranFlag.TrimEnd('\0');
                    // A TranFlag of "0" is stored as "1".
                    if (app_tran_flag == "0")
                    {
                        app_tran_flag = "1";
                    }
                    decimal  z_je= 0.00M;
                    // Converts the 12-digit cent string back to currency: "000000001234" gives
                    // 12.34.
                    z_je = Math.Round(Convert.ToDecimal(s_app1) / 100, 2);//后面的参数是保留几位小数
                    //格式化撤销索引
                    string app1 = ((trans_seqno + "/" + trace_no + "/" + auth_id + "/" + trans_date_time + "/" + app_append1 + "/" + app_tran_flag));

                    bp.Response = 1;
                    bp.CardNo = card_no;
                    bp.Amount = z_je;
                    bp.ReferenceNo = trace_no;
                    bp.PrintFile = fileName;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = app1;
                    bp.MessageText = "";

                }
                else
                {
                    // Other successful codes return Response 1 with blank card, amount, reference
                    // and Memo, but still include the print file path.
                    bp.Response = 1;
                    bp.CardNo = "";
                    bp.Amount = 0.00M;
                    bp.ReferenceNo = "";
                    bp.PrintFile = fileName;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = "";
                    bp.MessageText = "";
                }
             }
            else//表示交易失败，处理错误信息
            {   
                    // Failure keeps Response 0 and reports the reply's text together with the
                    // result code.
                    bp.MessageText = return_msg + "|响应码:" + return_code;
            }
            return bp;
        }
        /// <summary>
        /// Returns count spaces; Space(33) plus the NUL added by fun fills the 34-char szPayNo.
        /// </summary>
        protected string Space(int count)
        {
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }

        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it is num characters or
        /// shorter; for example, GetLastStr("a/b/1", 1) gives "1".
        /// </summary>
        protected string GetLastStr(string str,int num)
        {
            int subPos = 0;
            if (str.Length > num)
            {
                subPos = (str.Length - num);
                str = str.Substring(subPos, num);
            }
            return str;
        }
    }
}
