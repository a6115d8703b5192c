/*
 * Runs MISPOS transactions through the native Bank_Pos_Exch call, which exchanges two fixed-layout
 * structures rather than text. Request maps each TransType to a letter code. CallMeth fills
 * Pos_Str with NUL-padded character fields: a trade-type digit, the amount in cents, client and
 * operator numbers, and a trace, date or reference for reversals. It then calls the library and
 * strips NULs from Pos_reStr to read the response code, card number, host trace and reference
 * number. For a reversal the operator picks cancel or return in a dialog. A cancel sends the start
 * of ReferenceNo as the original trace, and a return sends the reference stored in Memo; a
 * successful sale writes both.
 */
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank072 : BankBase
    {
        /// <summary>
        /// 初始化一个Bank072类的新实例
        /// </summary>
        public Bank072()
        {
            this.BankCode = "072";
            this.BankName = "银信博荣MISPOS";
        }

        /// <summary>
        /// 调用银联通讯组件
        /// </summary>
        /// <param name="input">输入数据</param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Same mapping as Bank071 except that there is no lookup code. Any other type returns
            // a new BankParm that carries only a message.
            switch (input.TransType)
            {
                case TransType.Pay:  // 消费
                    return this.CallMeth(input, "C");
                case TransType.Cancel: // 当天交易撤销
                    return this.CallMeth(input, "D");

                case TransType.Return: // 历史交易撤销
                    return this.CallMeth(input, "R");

                case TransType.Query: // 查询
                    return this.CallMeth(input, "I");

                case TransType.SignIn:  // 签到
                    return this.CallMeth(input, "A");

                case TransType.PrintLast: // 打印最后一笔
                case TransType.PrintTheTrans: // 打印指定交易
                    return this.CallMeth(input, "P");

                case TransType.Settle:
                    return CallMeth(input, "0"); // 批结


                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        #region 银信博荣接口

        //交易调用处理
        [DllImport("MisPosClient.dll", EntryPoint = "Bank_Pos_Exch", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        extern static int Bank_Pos_Exch(ref Pos_Str str_input, ref Pos_reStr str_output);


        /// <summary>
        /// 输入
        /// </summary>
        public struct Pos_Str
        {
            /// <summary>
            /// Each field is an inline block of SizeConst ANSI characters. CallMeth fills them
            /// through fun, so a value shorter than its block ends in NULs.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] szTradeType;              //交易类型 2位 不可空，输入 1：签到	 2：消费 3：撤销
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szTradeAmt;               //交易金额 13位 不可空,整数，金额单位为分	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public char[] szClientNo;				//客户端机具号 10位 可空 为空时，取银联版初始化中获取的MisPosNO	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public char[] szOperNo;                 //收款员编号 10位 可空
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] szMisTradeNo;				//客户端交易流水号（小于等于 15位） 可空 只对消费交易有效，由客户端管理，便于在撤销时或查询其它交易的流水号。		
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] szTradeDate;				//原交易日期（格式为MMDD） 5位 可空 撤销时有效	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szTraceNo;				//原交易主机流水号（如果与原参考号同时存在时取原参考号） 6位 可空 撤销时有效
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szRefNo;					//原交易参考号 12位 可空 撤销时有效
        }

        /// <summary>
        /// 输出
        /// </summary>
        public struct Pos_reStr
        {
            /// <summary>
            /// Reply layout. CallMeth reads only the return code, return info, card number, host
            /// trace and reference number, each with NULs removed and spaces trimmed.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] szTradeType;              //交易类型  不可空，输入 1：签到	 2：消费 3：撤销
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szTradeAmt;               //交易金额 13位 不可空，整数，金额单位为分
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szRetCode;				//返回码 3，交易响应码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 120)]
            public char[] szRetInfo;				//交易返回信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] szPan;					//交易卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] szTradeDate;				//交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szTradeTime;				//交易时间
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] szClearDate;				//清算日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] szTermNo;					//终端　号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] szCardBankCode;			//发卡行代码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] szTradeBankCode;			//收单行代码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
            public char[] szBankName;				//收单行名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szBatchNo;				//批次号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] szTraceNo;				//主机流水
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] szRefNo;					//参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
            public char[] szReference;              //商户标识码号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] szPrintInfoLen;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2048)]
            public char[] szPrintInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] szPrintFilePath;
        }

        private char[] fun(int len, string str)
        {
            // Right-pads with NUL to len characters; for example, fun(7, "123") gives "123" plus
            // four NULs. A longer string keeps its full length, because PadRight never shortens.
            string tmp = str.PadRight(len, '\0'); //右边补\0
            return tmp.ToCharArray();
        }

        /// <summary>
        /// 调用银联组件通讯函数，依据交易类型发送不同内容，并获取响应返回结果
        /// </summary>
        /// <param name="input">输入数据</param>
        /// <param name="ls_transType">交易类型</param>
        /// <returns>输出数据</returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm OutData = new BankParm();
            // Response stays 0 unless the reply code is "00". Both early returns and the rethrown
            // exception leave it unset to success.
            OutData.Response = 0;
            string strToCReadUrl = string.Empty;

            string handleAmt = input.Amount.ToString("f2");

            #region 调用银信博荣MISPOS DLL

            //入参
            Pos_Str str_input = new Pos_Str();
            Pos_reStr str_output = new Pos_reStr();

            // Client and operator numbers are space-padded to 10 characters and then NUL-padded to
            // the 11-character blocks.
            string posid = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            string operid = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);

            str_input.szClientNo = new char[11];
            str_input.szClientNo = fun(11, posid);
            str_input.szOperNo = new char[11];
            str_input.szOperNo = fun(11, operid);
            // The amount defaults to twelve zeros, so non-money transactions still send a filled
            // amount field.
            str_input.szTradeAmt = fun(13, "000000000000");

            // The print file is expected in the YXBR_CONFIG\print folder under the application
            // directory. It is deleted before the call and polled for afterwards.
            string fileName = Application.StartupPath + "\\YXBR_CONFIG\\print\\print.txt";
            
            string sequenceverify = DateTime.Now.Year.ToString()
                        + DateTime.Now.Month.ToString().PadLeft(2, '0')
                        + DateTime.Now.Day.ToString().PadLeft(2, '0');
            sequenceverify = sequenceverify + DateTime.Now.Hour.ToString().PadLeft(2, '0')
                + DateTime.Now.Minute.ToString().PadLeft(2, '0')
                + DateTime.Now.Second.ToString().PadLeft(2, '0');

            // The merchant flow number is zero-padded on the left to 15 digits and is sent only
            // with sales; for example, "42" becomes thirteen zeros followed by 42.
            string merchanttraceno = input.FlowNo.Trim().PadLeft(15, '0');
            
            string handleAm = "000000000000";

            switch (ls_transType)
            {
                case "C": // 消费
                    OutData.TransType = TransType.Pay;
                    // Trade type "2" is a sale. The amount goes in cents: 12.34 becomes
                    // "000000001234".
                    string consumptionAmt = Convert.ToInt32(input.Amount * 100).ToString();
                    handleAmt = consumptionAmt.PadLeft(12, '0'); //为了动态库的整型，进行浮点型转换
                    str_input.szTradeType = fun(2, "2");
                    str_input.szTradeAmt = fun(13, handleAmt);
                    str_input.szMisTradeNo = fun(16, merchanttraceno);
                    break;
                case "D":
                case "R":
                    OutData.TransType = TransType.Cancel;
                    DateTime postDate = System.DateTime.Now.Date;
                    DateTime date = input.OperDate.Date;
                    
                    sequenceverify = date.Year.ToString() + date.Month.ToString().PadLeft(2, '0') + date.Day.ToString().PadLeft(2, '0');
                    
                    // billdate is the original sale's month and day as MMDD, for example "0309"
                    // for 9 March. It is sent with returns as the original trade date.
                    string billdate = date.Month.ToString().PadLeft(2, '0') + date.Day.ToString().PadLeft(2, '0');

                    sequenceverify += date.Hour.ToString().PadLeft(2, '0') + date.Minute.ToString().PadLeft(2, '0') + date.Second.ToString().PadLeft(2, '0');

                    

                    TimeSpan span = postDate - date;
                    int t = span.Days;
                    handleAm = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    
                    //选择撤销或退货
                    FrmDR dlg1 =new FrmDR(BankName);
                    dlg1.ShowDialog();
                    TransType dlgResult = dlg1.Result;
                    dlg1.Dispose();
                    if (dlgResult == TransType.Cancel)
                    {
                        OutData.TransType = TransType.Cancel;
                        // Its first 6 characters, or all of a shorter ReferenceNo, are the host
                        // trace saved as ReferenceNo on the original sale.
                        str_input.szTraceNo = fun(7, input.ReferenceNo.Substring(0, Math.Min(6, input.ReferenceNo.Length)));
                        // Trade type "3" is a cancel, sent with the amount in cents and the
                        // original host trace.
                        str_input.szTradeType = fun(50, "3");
                        str_input.szTradeAmt = fun(13, handleAm);
                    }
                    else
                    {
                        OutData.TransType = TransType.Return;
                        // Trade type "4" is a return, which also sends the original date and
                        // reference number.
                        str_input.szTradeType = fun(50, "4");
                        str_input.szTradeAmt = fun(13, handleAm);
                
                        // Memo from a successful sale is trace/refNo, so element 1 is the
                        // reference number. A Memo of 13 characters or fewer, or one without '/',
                        // returns an input error before any call.
                        string[] payTyp = input.Memo.Split('/');
                        if(input.Memo.Length > 13 && payTyp.Length > 1)
                        {
                            str_input.szTradeDate = fun(5, billdate);
                            str_input.szRefNo = fun(13, payTyp[1].ToString());
                        }
                        else
                        {
                            OutData.MessageText = "请确认您是否输入有误!";
                            return OutData;
                        }
                    }
                    break;

                case "I":
                    OutData.TransType = TransType.Query;
                    // Trade type "5" is a query and sends no amount beyond the zero default.
                    str_input.szTradeType = fun(2, "5");

                    break;

                case "0":
                    OutData.TransType = TransType.Settle;
                    // Trade type "6" is a settle; its printout is waited for like the other
                    // print-producing types.
                    str_input.szTradeType = fun(2, "6");

                    break;

                case "P":
                    OutData.TransType = TransType.PrintLast;
                    // Trade type "7" prints. It sends the first six characters of ReferenceNo as
                    // the trace, or "000000" when ReferenceNo is empty.
                    str_input.szTradeType = fun(2, "7");
                    if (input.ReferenceNo.Length > 0)
                    {
                        str_input.szTraceNo = fun(7, input.ReferenceNo.Substring(0, Math.Min(6, input.ReferenceNo.Length)));
                    }
                    else
                    {
                        str_input.szTraceNo = fun(7, "000000");
                    }
                    break;

                case "A":
                    OutData.TransType = TransType.Query;
                    // Trade type "1" is sign-in.
                    str_input.szTradeType = fun(2, "1");

                    break;

                default:
                    OutData.MessageText = "没有此交易类型";
                    return OutData;
            }
            
            try
            {
                // The old print file is removed first so that only a file produced after this call
                // is picked up.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                // The input and output structures are logged around the call.
                GLog.GetTData(str_input, "传入数据:");

                Bank_Pos_Exch(ref str_input, ref str_output);

                GLog.GetTData(str_output, "传出数据:");
            }
            catch (Exception ex)
            {
                // Exceptions are logged and rethrown, so unlike the other failures they reach the
                // caller instead of becoming a MessageText.
                GLog.WriteLog($"交易异常{ex.Message}");
                throw ex;
            }

            // Reply fields are NUL-padded character arrays; NULs are removed and the result is
            // trimmed.
            string respCode = new string(str_output.szRetCode).Replace("\0", "").Trim();
            string respMsg = new string(str_output.szRetInfo).Replace("\0", "").Trim();
            
            GLog.WriteLog(respCode + "|" + respMsg + "|" + fileName);

            //通常消费打印
            if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R") || ls_transType == "0" || ls_transType == "P")
            {
                int i;
                for (i = 0; i <= 10; i++)
                {
                    if (File.Exists(fileName))
                    {
                        OutData.PrintFile = fileName;
                        break;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                }

                // If the file never appears, the operator is warned that the terminal's own result
                // decides the outcome. The response code is still evaluated below.
                if (i >= 10 && !File.Exists(fileName))
                {
                    MessageBox.Show("10秒内银联打印文件未生成，交易结果以机器为准，如机器实际交易成功，前台请用其它付款方式交易此付款金额并备注！");
                }
            }

            if (respCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The amount text comes from the request's amount field, not the reply, and
                    // all-blank input falls back to twelve zeros.
                    string amount = (new string(str_input.szTradeAmt)).Replace("\0", "").Trim();
                    if (amount.Trim() == "")
                    {
                        amount = "000000000000";
                    }
                    string pan = new string(str_output.szPan).Replace("\0", "").Trim();
                    if (pan.Length == 0)
                    {
                        // A blank card number is replaced by twenty 9s, so CardNo is never empty
                        // on success.
                        pan = "99999999999999999999";
                    }
                    string merchantseriasNO = new string(str_output.szTraceNo).Replace("\0", "").Trim(); //主机流水号
                    string refNo = new string(str_output.szRefNo).Replace("\0", "").Trim();

                    decimal handleAmount = Math.Round(Convert.ToDecimal(amount) / 100, 2);
                    // Memo becomes hostTrace/refNo and ReferenceNo is set to the host trace. A
                    // later cancel reads its trace from the first six characters of ReferenceNo,
                    // and a return reads its reference from Memo element 1.
                    string memo = merchantseriasNO + "/" + refNo; // 主机流水/参考号

                    OutData.Response = 1;
                    OutData.CardNo = pan;
                    OutData.Amount = input.Amount;
                    OutData.ReferenceNo = merchantseriasNO;
                    OutData.PrintFile = fileName;
                    OutData.OperID = input.OperID;
                    OutData.OperName = input.OperName;
                    OutData.Memo = memo;
                    OutData.MessageText = "";

                }
                else
                {
                    // Non-money transactions succeed without a card, amount or reference, but
                    // PrintFile still names the expected print file.
                    OutData.Response = 1;
                    OutData.CardNo = "";
                    OutData.Amount = 0;
                    OutData.ReferenceNo = "";
                    OutData.PrintFile = fileName;
                    OutData.OperID = input.OperID;
                    OutData.OperName = input.OperName;
                    OutData.Memo = "";
                    OutData.MessageText = "";
                }
            }
            else
            {
                // On any code other than "00", both the code and the reply text go into
                // MessageText.
                OutData.MessageText = $"交易失败，响应码：{respCode}" + $"错误信息：{respMsg}";
            }
            return OutData;
            #endregion
        }
     
        /// <summary>
        /// 空格
        /// </summary>
        /// <param name="count">出入长度</param>
        /// <returns>string</returns>
        protected string Space(int count)
        {
            // Pads an empty string to count spaces, so a count of 0 gives an empty string.
            string space = string.Empty.PadLeft(count, ' ');

            return space;
        }

        #endregion
    }
}
