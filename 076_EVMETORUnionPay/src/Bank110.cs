/*
 * Drives a terminal library in PosInf.dll through 260-character text messages, converting BankParm
 * requests and replies. Request maps each TransType to a one-letter code, and CallMeth pads the
 * counter and cashier IDs, builds the message for that code and deletes the old receipt. It then
 * calls RePrintLastzh for the last slip, RePrintReportzh for a given trace and bankposzh for the
 * rest. Request and reply share one StringBuilder, and the reply is decoded as GB2312 at byte
 * offsets that follow the MIS_POS_STR layout. On a successful pay, void or return, Memo and
 * OperDate are filled so a later cancel can choose between a same-day void and a return and resend
 * the original fields.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using BankUtil;
//同时支持MIS和银灰银行卡
namespace EVMETOR.UnionPay
{
    public class Bank110 : BankBase
    {
        /// <summary>
        /// Order and widths of the message fields: 1+1+2+3+3+37+104 = 151 characters before the
        /// amount, then amount 12, cashier 6 and counter 8 up to character 176, and 83 characters
        /// from orgno through bankname, 260 in all.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string tratype; // 交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string pinflag; // pin标志
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string rspcode; // 响应码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string trk2len; // 2磁道长
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string trk3len; // 3磁道长
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 37)]
            public string trk2; // 二磁道数据
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 104)]
            public string trk3; // 三磁道数据
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string amount; // 交易金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string casher; // 收银员
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string counter; // 柜台编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string orgno; // 原交易流水
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string balance; // 卡余额
            //
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string old_reference;    // 系统参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string old_date;     // 系统日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string old_batch;    // 批次号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string old_trace;    // 流水号
            //
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]
            public string cardno; // 银灰卡号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string seq; // 卡序列号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string bankcode; // 银行代码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string bankname; // 银行名称
        }

        /// <summary>
        /// All entry points load the same library from a fixed path; bankposzh and RePrintReportzh
        /// get the request in their buffer, and CallMeth reads the reply back from that same
        /// buffer.
        /// </summary>
        [DllImport(@"c:\Program Files\gmczh\PosInf.dll")]
        static extern uint bankposzh(StringBuilder ls_str_in);

        [DllImport(@"c:\Program Files\gmczh\PosInf.dll")]
        static extern uint PPwellcomezh();

        [DllImport(@"c:\Program Files\gmczh\PosInf.dll")]
        static extern int RePrintLastzh();

        [DllImport(@"c:\Program Files\gmczh\PosInf.dll")]
        static extern uint RePrintReportzh(StringBuilder ls_str_in);


        public Bank110()
        {
            BankCode = "110";
            BankName = "银石SOFTPOS(2008-3-24)";
            NeedRefNo = false;
        }

        /// <summary>
        /// PrintLast and PrintTheTrans map to separate codes, "L" and "P", because CallMeth sends
        /// them to different library functions.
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
                    return CallMeth(input, "L");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        //
        //ls_transType    
        //C:消费    
        //D:撤消   
        //R:退货   
        //I:余额查询  
        //A:签到   
        //P:打印指定交易   
        //0:日结   
        //L 打印最后一笔
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0 and becomes 1 only on a "00" reply or a zero result from
            // RePrintLastzh, so every early return reports failure.
            BankParm output = new BankParm();
            MIS_POS_STR stru_mis_pos = new MIS_POS_STR();
            string inputdata = string.Empty;
            string amt = string.Empty;
            output.Response = 0;
            string ls_txn_amt = string.Empty;
            // PosID is padded to 8 characters and OperID to 6; a longer value gives Space a
            // negative count and PadLeft throws ArgumentOutOfRangeException.
            string posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string operid = input.OperID.Trim() + Space(6 - input.OperID.Trim().Length);
            stru_mis_pos.counter = posid;
            stru_mis_pos.casher = operid;

            string filePath = @"c:\Program Files\gmczh\receipt.txt";

            string nowtime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string operdate = nowtime;
            nowtime += DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            "".PadRight(12, '0');
            inputdata = "";
            string outputdata = Util.Space(2048);
            // rcvBuffer starts empty and later receives the request text, which the library
            // overwrites with its reply.
            System.Text.StringBuilder rcvBuffer = new StringBuilder();


            switch (ls_transType)
            {
                #region
                case "C":
                    {
                        output.TransType = TransType.Pay;
                        // Amount in cents, zero-padded to 12 digits: 56.70 becomes 5670 and then
                        // "000000005670". The 149 blanks fill the response code, track lengths and
                        // track data, and the 83 blanks fill everything from the original trace to
                        // the bank name.
                        int intAmount = Convert.ToInt32(input.Amount * 100);
                        ls_txn_amt = intAmount.ToString().PadLeft(12, '0');
                        stru_mis_pos.tratype = "1";
                        stru_mis_pos.pinflag = "1";
                        stru_mis_pos.amount = ls_txn_amt;
                        inputdata = stru_mis_pos.tratype + stru_mis_pos.pinflag +
                                    Space(149) +
                                   stru_mis_pos.amount + stru_mis_pos.counter + stru_mis_pos.casher +
                                    Space(83);
                        break;
                    }
                #endregion

                #region
                case "D": //撤消交易 2
                case "R":   // 退货交易
                    {
                        output.TransType = TransType.Cancel;
                        // step counts whole days from the original date: 0 sends a same-day void
                        // with type "2", and any other value, including a future date, sends a
                        // return with type "5".
                        DateTime today = DateTime.Now.Date;
                        DateTime originalDate = input.OperDate.Date;
                        operdate = originalDate.Month.ToString().PadLeft(2, '0') + originalDate.Day.ToString().PadLeft(2, '0');
                        int step = (today - originalDate).Days;

                        int intAmount = Convert.ToInt32(input.Amount * 100);
                        ls_txn_amt = intAmount.ToString().PadLeft(12, '0');

                        // Memo is the approval/date-field/time-field string written on success;
                        // the void reads only part 0, and the return also reads parts 1 and 2,
                        // throwing IndexOutOfRangeException if Memo has fewer parts.
                        string[] memoParts = input.Memo.Split('/');

                        if (step >= 0 && step < 1)
                        {
                            output.TransType = TransType.Cancel;
                            stru_mis_pos.tratype = "2";
                            stru_mis_pos.pinflag = "1";
                            stru_mis_pos.amount = ls_txn_amt;
                            // The void puts Memo part 0 in the 6-character original trace slot,
                            // followed by 77 blanks.
                            inputdata = stru_mis_pos.tratype + stru_mis_pos.pinflag +
                                        Space(149) +
                                        stru_mis_pos.amount + stru_mis_pos.counter + stru_mis_pos.casher +
                           memoParts[0] +
                                        Space(77);
                        }
                        else//前一日后退
                        {
                            output.TransType = TransType.Return;
                            stru_mis_pos.tratype = "5";
                            stru_mis_pos.pinflag = "1";
                            stru_mis_pos.amount = ls_txn_amt;
                            // The return adds a blank 12-character balance and puts Memo parts 1
                            // and 2 in the 12- and 4-character old_reference and old_date slots.
                            // Then come 49 blanks for batch, trace, card number, sequence, bank
                            // code and bank name; the null operands add nothing to the string.
                            inputdata = stru_mis_pos.tratype + stru_mis_pos.pinflag +
                                       Space(149) +
                                       stru_mis_pos.amount + stru_mis_pos.counter + stru_mis_pos.casher +
                          memoParts[0] +
                                       Space(12) +
                          memoParts[1] +
                          memoParts[2] +
                          null +
                                    Space(49);
                        }
                        break;
                    }
                #endregion

                #region
                case "I": //  余额查询
                    {
                        output.TransType = TransType.Query;
                        // Query, settle and sign-in send only the IDs between blank fields and
                        // differ only in type and PIN flag.
                        stru_mis_pos.tratype = "3";
                        stru_mis_pos.pinflag = "1";
                        inputdata = stru_mis_pos.tratype + stru_mis_pos.pinflag +
                        Space(149) +
                        Space(12) +
                        stru_mis_pos.counter + stru_mis_pos.casher +
                        null +
                        null +
                        null +
                        null +
                        Space(83);


                        break;
                    }
                #endregion

                #region
                case "0":      //   日结
                    {
                        output.TransType = TransType.Settle;
                        stru_mis_pos.tratype = "4";
                        stru_mis_pos.pinflag = "0";

                        inputdata = stru_mis_pos.tratype + stru_mis_pos.pinflag +
                        Space(149) +
                        Space(12) +
                        stru_mis_pos.counter + stru_mis_pos.casher +
                        null +
                        null +
                        null +
                        null +
                        Space(83);
                        break;
                    }
                #endregion

                #region
                case "P": // 打印交易单不平账
                    {
                        output.TransType = TransType.PrintTheTrans;
                        // This report reprint uses the same type and PIN flag as the last-slip
                        // reprint; the library function chosen below is what tells the two apart.
                        stru_mis_pos.tratype = "2";
                        stru_mis_pos.pinflag = "2";

                        // Without a ReferenceNo of at least 6 characters no request is built,
                        // and a failure message is returned.
                        if (input.ReferenceNo.Length >= 6)
                        {

                            // Only the first 6 characters of the reference are used as the
                            // original trace.
                            stru_mis_pos.orgno = input.ReferenceNo.Substring(0, 6);
                            inputdata = stru_mis_pos.tratype + stru_mis_pos.pinflag +
                            Space(149) +
                            Space(12) +
                            stru_mis_pos.counter + stru_mis_pos.casher +
                            stru_mis_pos.orgno +
                            null +
                            null +
                            null +
                            null +
                            Space(77);
                        }
                        else
                        {
                            output.MessageText = "参考号无效";
                            return output;
                        }
                        break;
                    }
                #endregion

                #region
                case "L": // 打印交易单
                    {
                        output.TransType = TransType.PrintLast;
                        stru_mis_pos.tratype = "2";
                        stru_mis_pos.pinflag = "2";

                        // This string is only appended to the buffer and logged, because
                        // RePrintLastzh takes no arguments.
                        inputdata = stru_mis_pos.tratype + stru_mis_pos.pinflag +
                        Space(149) +
                        Space(12) +
                        stru_mis_pos.counter + stru_mis_pos.casher +
                        Space(83);
                        break;
                    }
                #endregion

                #region
                case "A": //签到
                    {
                        output.TransType = TransType.SignIn;
                        stru_mis_pos.tratype = "0";
                        stru_mis_pos.pinflag = "0";

                        inputdata = stru_mis_pos.tratype + stru_mis_pos.pinflag +
                        Space(149) +
                        Space(12) +
                        stru_mis_pos.counter + stru_mis_pos.casher +
                        null +
                        null +
                        null +
                        null +
                        null +
                        null +
                        null + Space(83);
                        break;
                    }
                #endregion

                default:
                    {
                        output.MessageText = "没有此交易类型";
                        return output;
                    }
            }

            try
            {
                outputdata = "";
                // Removing any receipt first means a file at filePath after the call was not left
                // from an earlier transaction.
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }
                GLog.WriteLog(inputdata.ToString());


                rcvBuffer.Append(inputdata);

                int ls_return = 1;

                // Reprinting the last slip returns here: a zero result from RePrintLastzh counts
                // as success, and no reply text is read.
                if (ls_transType == "L")
                {
                    ls_return = RePrintLastzh();

                    if (ls_return == 0)
                    {
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0M;
                        output.ReferenceNo = "";
                        output.PrintFile = filePath;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }
                    else
                    {
                        output.MessageText = "响应失败!";
                    }
                    return output;
                }
                else if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" ||
                         ls_transType == "I")
                {
                    // For these codes success is judged from the response code the library leaves
                    // in rcvBuffer.
                    ls_return = (int)bankposzh(rcvBuffer);
                }

                else if (ls_transType == "0")
                {
                    ls_return = (int)bankposzh(rcvBuffer);
                }
                else if (ls_transType == "A")
                {
                    ls_return = (int)bankposzh(rcvBuffer);
                }
                else if (ls_transType == "P")
                {
                    ls_return = (int)RePrintReportzh(rcvBuffer);
                }


                outputdata = rcvBuffer.ToString();

                GLog.WriteLog(outputdata.ToString());
            }
            catch (Exception e)
            {
                // A failure to load or call the library, or any other exception in this block,
                // becomes a failed result carrying the exception message instead of propagating.
                string errmsg = "连接银联pos失败:" + e.Message;
                output.MessageText = errmsg;
                return output;
            }

           
            // An empty buffer after the call is reported as a zero-length reply.
            if (outputdata.Length < 1)
            {
                output.MessageText = "返回的长度为0";
                return output;
            }

            // Offsets are GB2312 byte positions matching the struct layout: response code at 2–3,
            // old_reference at 195–206, old_date at 207–210 and seq from 242. A reply shorter than
            // 4 bytes makes the code read throw outside any handler.
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("GB2312");//取出的中文转出来
            byte[] bytes = encoding.GetBytes(outputdata);
            string ResponseCode = encoding.GetString(bytes, 2, 2);

            if (ResponseCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_cardno = "";
                    string ls_apprno = "";
                    string ls_date = "";
                    string ls_time = "";
                    try
                    {
                        // ls_cardno is never read from the reply, so this check always fills it
                        // with twenty 9s.
                        if (ls_cardno.Length == 0)
                        {
                            ls_cardno = "99999999999999999999";
                        }
                        // A reply shorter than 248 bytes makes these reads throw, and the call
                        // ends with the conversion failure message.
                        ls_apprno = encoding.GetString(bytes, 242, 6);
                        ls_date = encoding.GetString(bytes, 195, 12);
                        ls_time = encoding.GetString(bytes, 207, 4);
                    }
                    catch (System.Exception emg)
                    {
                        output.MessageText = "转换截取失败：" + emg.Message;
                        return output;
                    }
                    // A later return sends Memo parts 1 and 2 back in the old_reference and
                    // old_date slots. OperDate set to now lets the next Cancel compare it with
                    // today to choose between void and return.
                    string memoinfo = ls_apprno + "/" + ls_date + "/" + ls_time;
                    output.Response = 1;
                    output.CardNo = ls_cardno;
                    output.Amount = input.Amount;
                    output.ReferenceNo = ls_apprno;
                    output.PrintFile = filePath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = memoinfo;
                    output.MessageText = "";
                    output.OperDate = DateTime.Now;
                }
                else
                {
                    // Query, settle, sign-in and report print succeed with no card data: empty
                    // card, reference and memo and an amount of 0.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0M;
                    output.ReferenceNo = "";
                    output.PrintFile = filePath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {

                // Only the two-character response code is reported on failure.
                output.MessageText = "交易失败，响应码：" + ResponseCode;
            }

            return output;
        }

        /// <summary>
        /// Returns count spaces, an empty string for zero; a negative count throws
        /// ArgumentOutOfRangeException from PadLeft.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
    }
}
