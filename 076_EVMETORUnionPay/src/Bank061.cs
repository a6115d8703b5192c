/*
 * Runs card transactions through a native exchange call. Request maps each TransType to a
 * one-letter code. CallMeth turns that code and the BankParm input into a fixed-layout Pos_Str,
 * calls Bank_Pos_Exch once with separate input and output structs, and converts the output back
 * into a BankParm. Cancel and Return share one branch, where an FrmDR dialog picks which of the
 * two is sent. On response code "00" for a payment, cancel or return, Memo is set to
 * "systrace/ref_no", the form the return branch later splits to find the original reference
 * number.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using EVMETOR.UnionPay;

namespace EVMETOR.UnionPay
{
    public class Bank061:BankBase
    {
        /// <summary>
        /// Used both as the request and as the response of Bank_Pos_Exch. Each ByValTStr field is a
        /// fixed ANSI buffer whose SizeConst counts the terminating null, so a field holds at most
        /// SizeConst minus one characters.
        /// </summary>
        public struct Pos_Str
        {
            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 38)]
            public string track2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 105)]
            public string track3;
            /// <summary>
            /// Amount in cents as 12 zero-padded digits, for example 12.00 becomes 000000001200;
            /// the 13th slot is the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]

            public string tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]

            public string pos_client_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]

            public string oper_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]

            public string mis_trade_number;
            /// <summary>
            /// Two characters; CallMeth treats "00" as success and reports any other value in
            /// MessageText.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]

            public string retcode; //银联响应码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]

            public string pan;
            /// <summary>
            /// CallMeth sends only the four-character MMdd of the original transaction date, and
            /// only for a return.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]

            public string txn_date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]

            public string txn_time;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]

            public string card_bank_code;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]

            public string trade_bank_code;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]

            public string bank_name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]

            public string batch_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]

            public string systrace;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]

            public string voucher_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]

            public string ref_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]

            public string auth_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]

            public string pid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]

            public string reference;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 120)]

            public string retInfo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]

            public string PrintInfoLen;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]

            public string PrintInfo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]

            public string PrintFilePath;
        }

        /// <summary>
        /// Both arguments are passed by ref. The native side reads in_str and fills out_str, from
        /// which CallMeth takes retcode, retInfo, PrintFilePath, pan, systrace and ref_no.
        /// </summary>
        [DllImport("MisPosClient.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        static extern int Bank_Pos_Exch(ref Pos_Str str_input, ref Pos_Str str_output);

        public Bank061()
        {
            base.BankCode = "061";
            base.BankName = "zallavex";
        }

        /// <summary>
        /// Cancel and Return both map to the shared D/R branch, and PrintLast and PrintTheTrans
        /// both send "P". Any other TransType returns a BankParm carrying only a message, without
        /// calling the terminal.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: //消费
                    return CallMeth(input, "C");
                case TransType.Cancel: //取消
                    return CallMeth(input, "D");
                case TransType.Return: //退款
                    return CallMeth(input, "R");
                case TransType.Query: //查询
                    return CallMeth(input, "I");
                case TransType.SignIn://签到
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P"); //打印最近最后一笔
                case TransType.Settle: //签退
                    return CallMeth(input, "0");
                default:    //没有此类
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        //将str补全len位，不够的以'\0'补充
        private Char[] fun(int len, String str)
        {
            // PadRight never shortens, so a str of len characters or more comes back at its full
            // length with no '\0' added.
            return str.PadRight(len, '\0').ToCharArray();
        }

        /// <summary>
        /// Works in three phases: it fills in_str according to ls_transType, makes one exchange,
        /// and then maps out_str into result. Response stays 0 unless the terminal answers "00".
        /// Early returns for bad memo input or an unknown code happen before any native call.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            Pos_Str in_str = new Pos_Str();
            Pos_Str out_str = new Pos_Str();
            string ls_tr_amount = string.Empty;
            result.Response = 0;

            ls_tr_amount = "";

            string ls_platid = string.Empty;
            string ls_operid = string.Empty;
            // Both IDs are padded with spaces to 15 characters. A trimmed ID longer than 15 gives
            // Space a negative count, which makes PadLeft throw ArgumentOutOfRangeException.
            ls_platid = input.PosID.Trim() + Space(15 - input.PosID.Trim().Length);
            ls_operid = input.OperID.Trim() + Space(15 - input.OperID.Trim().Length);
            in_str.pos_client_no = ls_platid;
            in_str.oper_no = ls_operid;
            //傳入数据信息a)交易金额：tr_amount；TradeAmount=12“0” +金额+“0”，例：TradeAmount=000000001200  （12数字；交易金额含小数点）
            in_str.tr_amount = "000000000000";

            string timestamp = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            //过滤"-" ":"
            timestamp = timestamp + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            string filledString = "".PadRight(12, '0');

            switch (ls_transType)
            {
                case "C":
                    result.TransType = TransType.Pay;
                    // Converts the amount to whole cents rounded to the nearest unit, for example
                    // 12.34 gives 1234 and then "000000001234".
                    string centsText = Convert.ToInt32(input.Amount * 100).ToString();
                    ls_tr_amount = centsText.PadLeft(12, '0');
                    // txn_type codes used here: 1 sign-in, 2 payment, 3 cancel, 4 return, 5 query,
                    // 6 settle, 7 reprint.
                    in_str.txn_type = "2";
                    in_str.tr_amount = ls_tr_amount;

                    in_str.mis_trade_number = "";

                    break;
                case "D":
                case "R":
                    result.TransType = TransType.Cancel;
                    //撤销需要把原交易信息传进去
                    DateTime today = DateTime.Now.Date;
                    DateTime operDate = input.OperDate.Date;
                    //过滤"-" ":"
                    timestamp = operDate.Year + operDate.Month.ToString().PadLeft(2, '0') + operDate.Day.ToString().PadLeft(2, '0');
                    string txn_date = operDate.Month.ToString().PadLeft(2, '0') + operDate.Day.ToString().PadLeft(2, '0');
                    //过滤"-" ":"
                    timestamp = timestamp + operDate.Hour.ToString().PadLeft(2, '0') + operDate.Minute.ToString().PadLeft(2, '0') + operDate.Second.ToString().PadLeft(2, '0');
                   
                    int days = (today - operDate).Days;

                    //  tr_amount//  TradeAmount=12“0” +金额+“0”，例：TradeAmount=000000001200  （12数字；交易金额含小数点）

                    ls_tr_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // The operator's choice in this dialog, not ls_transType, decides between
                    // cancel and return. Any result other than Cancel is sent as a return.
                    FrmDR frm = new FrmDR(BankName);
                    frm.ShowDialog();
                    TransType frmResult = frm.Result;
                    frm.Dispose();

                    // Cancel identifies the original by trace number: ReferenceNo is left-padded
                    // to six characters and cut to six, so "37" becomes "000037".
                    if (frmResult == TransType.Cancel)
                    {
                        result.TransType = TransType.Cancel;
                        //"撤销"/:" +  TradeNO + ","+ ProcessCode+ "," +TradeAmount  
                        //  sTR = “000037”+“000000000005” 格式，例：TradeNO=000037，ProcessCode=-000000000005（12数字；交易金额含小数点）
                        in_str.systrace = input.ReferenceNo.PadLeft(6, '0').Substring(0, 6);
                       
                        in_str.txn_type = "3";
                        in_str.tr_amount = ls_tr_amount;
                    }
                    else
                    {
                        // A return needs Memo. A null Memo makes Split throw
                        // NullReferenceException before the length check runs.
                        result.TransType = TransType.Return;
                        //退货需要原交易日期和参考号
                        in_str.txn_type = "4";
                        in_str.tr_amount = ls_tr_amount;
                        // A refund needs Memo in the "systrace/ref_no" form that this method
                        // writes on success. The checks reject obviously short values and values
                        // without a '/'.
                        string[] lsMemo = input.Memo.Split('/');
                        if (input.Memo.Length > 13 && lsMemo.Length > 1)
                        {
                            // Example: Memo "000045/123456789012" is 19 characters, so ref_no
                            // becomes "123456789012". txn_date is MMdd of OperDate, such as
                            // "0315".
                            in_str.txn_date = txn_date;
                            in_str.ref_no = lsMemo[1].ToString();
                        }
                        else
                        {
                            result.MessageText = "请确认您是否输入有误!";
                            return result;
                        }
                    }
                    break;
                case "I":
                    result.TransType = TransType.Query;
                    in_str.txn_type = "5";

                    break;
                case "0":
                    result.TransType = TransType.Settle; //签退
                    in_str.txn_type = "6";
                    break;
                case "P":
                    result.TransType = TransType.PrintLast;
                    in_str.txn_type = "7";
                    // Reprint uses the first 6 characters of ReferenceNo, or "000000" when it is
                    // empty. A value of 1 to 5 characters is padded with leading zeros.
                    if (input.ReferenceNo.Length > 0)
                        in_str.systrace = input.ReferenceNo.PadLeft(6, '0').Substring(0, 6);
                    else
                        in_str.systrace = "000000";
                    break;
                case "A": //签到
                    result.TransType = TransType.Query;
                    in_str.txn_type = "1";
                    break;
                // Request never passes any code not handled above, so this only runs on a direct
                // CallMeth call with another code.
                default:
                    result.MessageText = "没有此交易类型";
                    result.Response = 0;
                    return result;
            }

            try
            {
                Bank_Pos_Exch(ref in_str, ref out_str);
            }
            catch (Exception e)
            {
                throw e;
            }

            // The fields are read straight from out_str after the call, which relies on the native
            // side having filled them.
            string retCode = out_str.retcode;
            string printInfo = out_str.retInfo;
            string printFile = out_str.PrintFilePath;
            // Replaces returnbank.txt in the startup folder with this exchange's retInfo plus a
            // fixed suffix, whatever the response code.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", printInfo + "----金谷广场测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", printInfo + "----金谷广场测试日志");
            }

            if (retCode == "00")
            {
                // Only money-moving transactions copy card, amount and trace data into the result.
                // Sign-in, query, settle and reprint succeed with empty values.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The amount reported back is the one sent, not one read from the response.
                    // "000000001234" divided by 100 gives 12.34.
                    String strTr_amount = in_str.tr_amount;
                    if (strTr_amount.Trim() == "")
                        strTr_amount = "000000000000";

                    String strPan = out_str.pan;                //对应响应文件的银行卡号	
                    // A missing card number is replaced by twenty nines, so CardNo is never empty
                    // on a successful payment, cancel or return.
                    if (strPan.Length == 0)
                        strPan = "99999999999999999999";
                    
                    
                    String strSystrace = out_str.systrace;    //对应响应文件的流水号      
                    String strRef_No = out_str.ref_no;   //对应响应文件的参考号      
                 
                    Decimal decAmount = 0;
                    
                    decAmount = Math.Round(Convert.ToDecimal(strTr_amount) / 100, 2);
                    
                    // This "systrace/ref_no" memo is what a later return splits on '/', taking the
                    // part after the slash as ref_no.
                    String strMemo = strSystrace + "/" + strRef_No;
                    result.Response = 1;
                    result.CardNo = strPan;
                    result.Amount = decAmount;
                    result.ReferenceNo = strSystrace;
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = strMemo;
                    result.MessageText = "";
                }
                else
                {
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                }
            }
            else
            {
                // Failure keeps Response at 0 and reports the raw response code.
                result.MessageText = "交易失败，响应码：" + retCode;
            }
            return result;
        }

        //补空格
        protected String Space(int count)
        {
            // Returns count spaces; a negative count throws ArgumentOutOfRangeException from
            // PadLeft.
            string lsTemp = string.Empty;
            lsTemp = string.Empty.PadLeft(count, ' ');
            return lsTemp;
        }
    }
}
