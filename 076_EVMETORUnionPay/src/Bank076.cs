/*
 * Sends card and QR-code payment requests to a native library through two fixed-layout character
 * structures and turns the reply into a BankParm. Request maps each TransType to a one-letter code
 * and hands off to CallMeth. CallMeth fills every input field with padded defaults, asks the
 * operator for a payment method on sales, and sets the fields for that transaction. It then calls
 * Yada_Mpos once and reads the reply fields. A successful sale or reversal packs reply fields into
 * a slash-joined Memo, and later reversals split such a Memo back into input fields, so both
 * layouts must stay in step.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank076 : BankBase
    {
        /// <summary>
        /// 3	交易类型3个字节，例如00 表示消费交易
        /// 13	金额12个字节，右对齐，左补空格
        /// 20	卡号，顾客主帐号
        /// 5	卡片有效期
        /// 7	交易批次号6个字节，右对齐，左补0
        /// 7	授权码，六个字节，右对齐，左补0
        /// 13	系统参考号，12个字节，右对齐，左补0
        /// 9	交易日期
        /// 7	交易日期时间（hhmmss）
        /// 9	桌台或窗口号
        /// 10	操作员号
        /// 34	二维码支付订单号
        /// 65	二维码信息(二维码图片的URL)
        /// 2	交易方式
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MIS_POS_STR
        {
            /// <summary>
            /// With Sequential layout, Pack = 1 and Ansi charset, each char array marshals as that
            /// many single-byte characters back to back, 204 bytes in all. Field order and every
            /// SizeConst must therefore match the native structure. Any array assigned here must be
            /// exactly its SizeConst long, or marshalling throws ArgumentException.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szPackType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] szCardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] szExpr;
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
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] szTranMode;
  
        }

        /// <summary>
        /// 3	交易类型3个字节，例如00 表示消费交易
        /// 3	应答码
        /// 41	中文响应信息
        /// 20	卡号
        /// 5	有效期
        /// 41	商户名称
        /// 16	商户号
        /// 9	终端号
        /// 11	发卡行名称
        /// 3	卡类型
        /// 15	交易日期时间YYMMDDHHMMSS
        /// 13	系统参考号
        /// 7	授权码
        /// 7	交易批次号
        /// 7	系统跟踪号（pos）
        /// 7	系统跟踪号（银行）
        /// 13	交易金额，已打*
        /// 9	桌台或窗口号
        /// 10	操作员号
        /// 2	流程完成标志Flag
        /// 49	应用标记ApplicationLabel
        /// 49	数据源47域
        /// 49	菜品信息 55域
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MIS_POS_RESTR
        {
            /// <summary>
            /// Reply layout of 389 single-byte characters, filled by the native call. CallMeth
            /// reads each field as a string with trailing NULs removed.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szPackType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szResult;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] szCHNResult;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] szCardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] szExpr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[] szMerchantName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] szMerchant;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] szTermId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public char[] szBankName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szCardType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] szChargeDateTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szRefNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szAuthId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szTraceNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szSeqNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szBatchNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] szDesktopNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] szOperator;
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
        /// Both structures go by ref so the native side can write into the output. The uint result
        /// is never read; success is judged only from szResult.
        /// </summary>
        [DllImport(@"D:\bmp\libmpos.dll", CharSet = CharSet.Ansi)]
        private static extern uint Yada_Mpos(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);
        /// <summary>
        /// Sets the inherited identity values for this bank type.
        /// </summary>
        public Bank076()
        {
            BankCode = "076";
            BankName = "北京亚大MIS接口1.68(结构体)";
        }
        /// <summary>
        /// Maps each supported TransType to the one-letter code CallMeth switches on. PrintLast and
        /// PrintTheTrans share "P". Any other type returns a fresh BankParm carrying only a
        /// message, without calling the library.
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
                case TransType.lookup:
                    return CallMeth(input, "F");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm()
                    {
                        MessageText = "没有此接口"
                    };
            }
        }
       
      

        /// <summary>
        /// Pads str on the right with NUL characters up to len, e.g. fun(9, "1234") gives
        /// '1','2','3','4' and five '\0'. It never truncates, so str must be at most len characters
        /// long to keep the array length equal to SizeConst.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, '\0').ToCharArray();
        }  
        /// <summary>
        /// Builds the request, calls the native library, and maps the reply. Response stays 0 on
        /// every early return and on failure, and is set to 1 only when the reply code is "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bret = new BankParm();
            MIS_POS_STR str_input = new MIS_POS_STR();
            MIS_POS_RESTR str_output = new MIS_POS_RESTR();

            // 初始化回未响应
            bret.Response = 0;
            string ls_amt = string.Empty;
            // Pads PosID with '0' to 8 characters, and fun then adds one NUL to fill 9; "12"
            // becomes "12000000" plus '\0'. The operator number is handled the same way, with 9
            // characters plus NUL.
            string ls_desktopNo = input.PosID.PadRight(8, '0');
            string ls_operator = input.OperID.PadRight(9, '0');
            str_input.szDesktopNo = new char[9];
            str_input.szDesktopNo = fun(9, ls_desktopNo);
            str_input.szOperator = new char[10];
            str_input.szOperator = fun(10, ls_operator);
            string ls_file = @"D:\bmp\PRINT.txt";
            // Fresh arrays are zero-filled, so any field the switch below does not overwrite is
            // sent as NULs. szPackType and szAmount stay all NUL unless a case sets them.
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
            str_input.szTranMode = new char[2];
            //初始化数值
            str_input.szCardNo = fun(20, "                   ");
            str_input.szExpr = fun(5, "    ");
            str_input.szTraceNo = fun(7, "      ");
            str_input.szAuthId = fun(7, "      ");
            str_input.szRefNo = fun(13, "            ");
            str_input.szDateDate = fun(9, "        ");
            str_input.szDateTime = fun(7, "      ");
            str_input.szPayNo = fun(34, Space(33));
            str_input.szQRInfo = fun(65, Space(64));
            str_input.szTranMode = fun(2, " ");
            // 交易类型
            string ls_paytype = "0";
            // Stays 64 spaces unless a QR method supplies text after its '/'.
            string qrinfo = Space(64);

            if (ls_transType == "D" || ls_transType == "R")
            {
                // Takes the last character of Memo. In a Memo built by a successful sale here,
                // that character is the reply flag, so the original reply decides which reversal
                // branch runs. If it is not 1 to 4, no branch sets the pack type or amount.
                ls_paytype = GetLastStr(input.Memo, 1);
            }
            else if (ls_transType == "C")
            {
                // Modal dialog. bankNo is read after it closes and before Dispose.
                dotNetPOS.FrmBankchoose073 x_frm = new dotNetPOS.FrmBankchoose073();
                x_frm.ShowDialog();
                string Pay_mode = x_frm.bankNo;
                x_frm.Dispose();
                // With no choice, only a message box is shown; the result has no MessageText and
                // Response 0.
                if (string.IsNullOrEmpty(Pay_mode))
                {
                    System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                    return bret;
                }
                // Exactly "银行卡" gives "1". Otherwise the first two characters WX, ZF or YL give
                // "2", "3" or "4", and the text after the first '/' becomes qrinfo, e.g. "WX/abc"
                // gives "2" and "abc". Substring(0, 2) needs a choice of at least two characters.
                if (Pay_mode == "银行卡")
                {
                    ls_paytype = "1";
                }
                if (Pay_mode.Substring(0, 2) == "WX")
                {
                    ls_paytype = "2"; qrinfo = Pay_mode.Split('/')[1];
                }
                if (Pay_mode.Substring(0, 2) == "ZF")
                {
                    ls_paytype = "3"; qrinfo = Pay_mode.Split('/')[1];
                }
                if (Pay_mode.Substring(0, 2) == "YL")
                {
                    ls_paytype = "4"; qrinfo = Pay_mode.Split('/')[1];
                }
            }
            switch (ls_transType)
            {
                case "C":  //支付,销售
                    bret.TransType = TransType.Pay;
                    // Converts to whole cents and pads to 12 digits: 12.34 becomes 1234 and then
                    // "000000001234", and fun adds a NUL for 13. Amounts beyond int range make
                    // Convert.ToInt32 throw OverflowException, which is not caught here.
                    int amt = Convert.ToInt32(input.Amount * 100);
                    ls_amt = amt.ToString().PadLeft(12, '0'); // 金额
                    str_input.szPackType = fun(3, "00");
                    str_input.szAmount = fun(13, ls_amt);
                    // Only QR methods send qrinfo. Bank card and "0" keep the 64-space default.
                    if (ls_paytype == "2" || ls_paytype == "3")
                    {
                        str_input.szQRInfo = fun(65, qrinfo);
                    }
                    if (ls_paytype == "4")
                    {
                        str_input.szQRInfo = fun(65, qrinfo); //银联扫码QR code 链接
                    }
                    break;
                // D and R share one path. The request actually sent depends on the age of the
                // original transaction, not on which code arrived.
                case "D":  //撤销
                case "R": // 退货   
                    bret.TransType = TransType.Cancel;
                    DateTime dt_now = System.DateTime.Now.Date;
                    DateTime dt_trans = input.OperDate.Date;
                    // Counts whole calendar days from OperDate to today. Only 0 days, a same-day
                    // transaction, sends pack type "01" with the trace taken from the first six
                    // characters of ReferenceNo. Any other value, including a negative one, sends
                    // refund type "05" using fields from Memo. A ReferenceNo shorter than six
                    // characters throws.
                    int days = (dt_now - dt_trans).Days;
                    amt = Convert.ToInt32(input.Amount * 100);
                    ls_amt = amt.ToString().PadLeft(12, '0'); // 金额
                    if (ls_paytype == "2" || ls_paytype == "3")
                    {
                        if (days >= 0 && days < 1)
                        {
                            bret.TransType = TransType.Cancel;
                            str_input.szTraceNo = fun(7, input.ReferenceNo.Substring(0, 6));
                            str_input.szPackType = fun(3, "01");
                            str_input.szAmount = fun(13, ls_amt);
                        }
                        else
                        {
                            bret.TransType = TransType.Return;
                            str_input.szPackType = fun(3, "05");
                            str_input.szAmount = fun(13, ls_amt);
                            // The Memo must be longer than 22 characters and split into at least
                            // five '/' segments. Segment 1 is the trace and segment 4 the pay
                            // number; branches 4 and 1 also read auth from segment 2 and date-time
                            // from segment 3.
                            if (input.Memo.Length > (22))
                            {
                                string[] sit = new string[10];
                                sit = input.Memo.Split('/');
                                str_input.szTraceNo = fun(7, sit[1].ToString());
                                str_input.szPayNo = fun(34, sit[4].ToString());
                            }
                            else
                            {
                                // A short Memo ends the call with a message before the native
                                // library is reached.
                                bret.MessageText = "请确认您是否输入有误!";
                                return bret;
                            }
                        }
                    }
                    if (ls_paytype == "4")
                    {
                        if (days >= 0 && days < 1)
                        {
                            bret.TransType = TransType.Cancel;
                            str_input.szTraceNo = fun(7, input.ReferenceNo.Substring(0, 6));
                            str_input.szPackType = fun(3, "01");
                            str_input.szAmount = fun(13, ls_amt);
                        }
                        else
                        {
                            bret.TransType = TransType.Return;
                            str_input.szPackType = fun(3, "05");
                            str_input.szAmount = fun(13, ls_amt);
                            if (input.Memo.Length > (22))
                            {
                                string[] sit = new string[10];
                                sit = input.Memo.Split('/');
                                str_input.szTraceNo = fun(7, sit[1].ToString());
                                str_input.szAuthId = fun(7, sit[2].ToString());
                                // The first 8 characters of segment 3 fill the date and the next 6
                                // the time, so the segment needs at least 14 characters. Only this
                                // branch also sets the transaction mode "4".
                                str_input.szDateDate = fun(9, sit[3].ToString().Substring(0, 8));
                                str_input.szDateTime = fun(7, sit[3].ToString().Substring(8, 6));
                                str_input.szPayNo = fun(34, sit[4].ToString());
                                str_input.szTranMode = fun(2, "4");
                            }
                            else
                            {
                                bret.MessageText = "请确认您是否输入有误!";
                                return bret;
                            }
                        }
                    }
                    if (ls_paytype == "1")
                    {
                        if (days >= 0 && days < 1)
                        {
                            bret.TransType = TransType.Cancel;
                            str_input.szTraceNo = fun(7, input.ReferenceNo.Substring(0, 6));
                            str_input.szPackType = fun(3, "01");
                            str_input.szAmount = fun(13, ls_amt);
                        }
                        else
                        {
                            bret.TransType = TransType.Return;
                            str_input.szPackType = fun(3, "05");
                            str_input.szAmount = fun(13, ls_amt);
                            if (input.Memo.Length > (22))
                            {
                                string[] sit = new string[10];
                                sit = input.Memo.Split('/');
                                str_input.szTraceNo = fun(7, sit[1].ToString());
                                str_input.szAuthId = fun(7, sit[2].ToString());
                                str_input.szDateDate = fun(9, sit[3].ToString().Substring(0, 8));
                                // The bank card refund sends no pay number, leaving szPayNo at its
                                // space default.
                                str_input.szDateTime = fun(7, sit[3].ToString().Substring(8, 6));
                            }
                            else
                            {
                                bret.MessageText = "请确认您是否输入有误!";
                                return bret;
                            }
                        }
                    }
                    break;
                // Queries, settlement and printing send a zero amount of twelve '0' plus NUL.
                case "I": // 查询
                    bret.TransType = TransType.Query;
                    str_input.szPackType = fun(3, "02");
                    str_input.szAmount = fun(13, "000000000000");
                    break;
                case "0"://结算
                    bret.TransType = TransType.Settle;
                    str_input.szPackType = fun(3, "18");
                    str_input.szAmount = fun(13, "000000000000");
                    break;
                case "P":  // 打印       
                    bret.TransType = TransType.PrintLast;
                    str_input.szPackType = fun(3, "15");
                    str_input.szAmount = fun(13, "000000000000");
                    // Up to the first six characters of ReferenceNo choose the receipt to reprint.
                    // An empty ReferenceNo sends "000000".
                    if (input.ReferenceNo.Length > 0)
                    {
                        str_input.szTraceNo = fun(7, input.ReferenceNo.Substring(0, Math.Min(6, input.ReferenceNo.Length)));
                    }
                    else
                        str_input.szTraceNo = fun(7, "000000");
                    break;
                // Sends pack type "17" but records the result as a Query.
                case "F": //查询
                    bret.TransType = TransType.Query;
                    str_input.szPackType = fun(3, "17");
                    str_input.szAmount = fun(13, "000000000000");
                    break;
                // Returns only a message and never calls the library.
                case "A":// 签到 ,银联会自己签到
                    bret.MessageText = "每日首次交易，客户端会产生自动签到!";
                    return bret;
                // Reached only when CallMeth is called directly with a code that Request never
                // passes.
                default:
                    bret.MessageText = "没有此交易类型";
                    return bret;
            }

            // 处理返回值
            try
            {
                // Removes any leftover receipt before the call; the same path is returned as
                // PrintFile.
                if (File.Exists(ls_file))
                {
                    File.Delete(ls_file);
                }
                // Any exception, such as a missing DLL or entry point, or an array length mismatch
                // during marshalling, is reported in MessageText with Response 0.
                Yada_Mpos(ref str_input, ref str_output);
            }
            catch (Exception ex)
            {
                string ls_mess = "连接银联pos失败:" + ex.Message;
                bret.MessageText = ls_mess;
                return bret;
            }

            // ls_message and msexInfo both hold the text message. ls_cardNo first holds the reply
            // code from szResult and is reused for the card number on success.
            string ls_message = new string(str_output.szCHNResult).TrimEnd('\0');
            string ls_cardNo = new string(str_output.szResult).TrimEnd('\0');
            string msexInfo = new string(str_output.szCHNResult).TrimEnd('\0');
            // If returnbank.txt exists it is replaced with the message; otherwise the message goes
            // to returnbankgh.txt.
            if (File.Exists(Application.StartupPath + @"\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + @"\returnbank.txt");
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", ls_message + "----北京亚大测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + @"\returnbankgh.txt", ls_message + "----北京亚大测试日志");
            }
            // Only the exact code "00" after trimming NULs counts as success.
            if (ls_cardNo == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    ls_cardNo = new string(str_output.szCardNo).TrimEnd('\0');
                    // The amount is read back from the request, not the reply. An all-NUL amount
                    // trims to "" and becomes twelve zeros.
                    string ls_amount = new string(str_input.szAmount).TrimEnd('\0');
                    if (ls_amount.Trim() == "")
                    {
                        ls_amount = "000000000000";
                    }
                    if (ls_cardNo.Trim().Length == 0)
                    {
                        // An empty card number is replaced by twenty '9' characters.
                        ls_cardNo = new string('9', 20);
                    }

                    string ls_refno = new string(str_output.szSeqNo).TrimEnd('\0');
                    string ls_trace = new string(str_output.szTraceNo).TrimEnd('\0');

                    string ls_authID = new string(str_output.szAuthId).TrimEnd('\0');
                    string ls_chargeDate = new string(str_output.szChargeDateTime).TrimEnd('\0');
                    string ls_append1 = new string(str_output.szAppend1).TrimEnd('\0');
                    string ls_tranflag = new string(str_output.szTranFlag).TrimEnd('\0');
                    // Rewriting flag "0" to "1" means a later reversal reading this Memo's last
                    // character takes the bank card branch.
                    if (ls_tranflag == "0")
                    {
                        ls_tranflag = "1";
                    }

                    decimal ldc_amt = 0;
                    // Converts cents back to currency: "000000001234" becomes 1234 / 100 = 12.34.
                    ldc_amt = Math.Round((Convert.ToDecimal(ls_amount) / 100), 2);
                    // Memo layout is seq/trace/auth/chargeDate/append1/flag. The reversal code
                    // reads segments 1 to 4 as trace, auth, date-time and pay number, and
                    // GetLastStr reads the flag.
                    string result = ls_refno + "/" + ls_trace + "/" + ls_authID + "/" + ls_chargeDate + "/" + ls_append1 + "/" + ls_tranflag;
                    bret.Response = 1;
                    bret.CardNo = ls_cardNo;
                    bret.Amount = ldc_amt;
                    // Stores the trace here; a same-day cancel later takes its first six
                    // characters as szTraceNo.
                    bret.ReferenceNo = ls_trace;
                    bret.PrintFile = ls_file;
                    bret.OperID = input.OperID;
                    bret.OperName = input.OperName;
                    bret.Memo = result;
                    bret.MessageText = "";
                }
                else
                {
                    // Success for query, settle, print and "F" carries no card data but still
                    // points PrintFile at the receipt path.
                    bret.Response = 1;
                    bret.CardNo = "";
                    bret.Amount = 0;
                    bret.ReferenceNo = "";
                    bret.PrintFile = ls_file;
                    bret.OperID = input.OperID;
                    bret.OperName = input.OperName;
                    bret.Memo = "";
                    bret.MessageText = "";
                }

            }
            else
            {
                // On failure the message carries the text and the reply code, and Response stays
                // 0.
                bret.MessageText = msexInfo + "|响应码:" + ls_cardNo;
            }
            return bret;
        }
        /// <summary>
        /// Returns count spaces; 0 gives an empty string.
        /// </summary>
        protected string Space(int count)
        {
            string ls = string.Empty.PadLeft(count, ' ');
            return ls;
        }
        /// <summary>
        /// Returns the last num characters, e.g. ("ab/1", 1) gives "1". A string of num characters
        /// or fewer comes back unchanged, so "" stays "".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int i = 0;
            if (str.Length > num)
            {
                i = str.Length - num;
                str = str.Substring(i, num);
            }
            return str;
        }
    }
}
