/*
 * Turns a BankParm request into a fixed-width text message for the native bankall function and
 * turns the text reply back into a BankParm. Request maps the transaction type to a one-letter
 * code for CallMeth. CallMeth pads the terminal and operator IDs and chooses the access mode,
 * asking the cashier through a dialog for payments. It then concatenates the fields for that code,
 * deletes the old receipt file and calls the library. For QR payments whose reply is not "00" it
 * keeps sending make-up queries until one succeeds or the cashier gives up. The reply is decoded
 * as GB2312 and cut at fixed byte offsets, and on a successful pay, void or return the fields are
 * packed into Memo so a later void or return can rebuild the original reference.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using dotNetPOS;

//之前的老POS断卡99999999
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Holds no per-call state: each CallMeth builds its message only from the input and the
    /// current clock.
    /// </summary>
    public class Bank107 : BankBase
    {
        /// <summary>
        /// Field widths of the request message, 8+8+3+12+8+15+6+18+50+60 = 188 characters. CallMeth
        /// only reads these fields while concatenating strings, so the widths passed to Space and
        /// the padding in those concatenations decide what is sent.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string  pos_client_no; //POS机客户端编号8 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no; //操作员编号8
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string txn_type; //交易类型 3
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount; //交易金额 12
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date; // 撤消交易日期（YYYYMMDD）8
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string ref_no; //参考号（撤消时填写)或（打印上笔时传15个空格）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;  //撤消时为原交易7位流水号，打印上笔时为1位打印联数，是否不打印平台商户和收银员信息
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string lrcno;  //6数字+12空格
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;  //50
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
            public string ylzd;  //能否不打印平台商户和收银员信息
        }

        /// <summary>
        /// The request goes in the first buffer and the reply is read back from the second, so the
        /// second must already have room; CallMeth fills it with 1024 spaces before the call.
        /// </summary>
        [DllImport(@"c:\gmc\posinf.dll")]
        static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);
        
        public Bank107()
        {
            BankCode = "107";
            BankName = "银联商务MISPOS(ver:20170508)";
            NeedRefNo = false;
        }

        /// <summary>
        /// Maps each supported TransType to the code CallMeth switches on; PrintLast and
        /// PrintTheTrans both become "P", and any other type returns a new result carrying only a
        /// message.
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

        //ls_transType    C:消费    D:撤消   R:退货   I:余额查询   A:签到   P:打印   0:日结
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0 and becomes 1 only when the final reply code is "00", so every
            // early return below reports failure.
            BankParm output = new BankParm();
            MIS_POS_STR stru_mis_pos = new MIS_POS_STR();
            string input_data = string.Empty;
            string amt = string.Empty;
            output.Response = 0;
            string ls_txn_amt = string.Empty;
            // Trims and right-pads PosID and OperID to 8 characters each; an ID longer than 8
            // after trimming gives Space a negative count, and PadLeft then throws
            // ArgumentOutOfRangeException.
            string v_clientno = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string v_operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

            stru_mis_pos.pos_client_no = v_clientno;
            stru_mis_pos.oper_no = v_operid;

            // The same receipt path is deleted before the library call and returned as PrintFile
            // on success.
            string filePath = @"c:\gmc\receipt.txt";

            // operdate holds today as YYYYMMDD and nowtime appends HHMMSS; a void or return
            // replaces both with the values of the sale's date.
            string nowtime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string operdate = nowtime;
            nowtime += DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            "".PadRight(12, '0');
            string inputdata = "";
            // The reply buffer is pre-filled with 1024 spaces so the native call has room to
            // write, and rcvBuffer is read back after the call.
            string outputdata = Util.Space(1024);
            StringBuilder rcvBuffer = new StringBuilder();
            rcvBuffer.Append(outputdata);

            //201401081633 更新，更换ID唯一标识 
            string tranID = "";
            // Six random digits followed by 12 spaces fill the 18-character ID slot, e.g. "482031"
            // plus 12 spaces; a new value is drawn on every call.
            System.Random random = new System.Random();
            while (tranID.Length < 6)
            {
                tranID += random.Next(9).ToString();
            }
            //长度补齐18位
            tranID = tranID + Space(18 - tranID.Length);


            //交易发送方式【通讯方式】，默认11磁条卡方式
            string accessway = "11";
            // cpymsg keeps the scanned code for QR payments. accessway, set to "11" just above, is
            // taken from the Memo for a void or return and from the cashier's choice for a
            // payment, and "01", "02" and "03" mark the QR channels throughout the method.
            string cpymsg = "";

            // For a void or return, Memo is the approval/reference/accessway/999 string this
            // method builds on success, so part 2 restores the original access mode and with it
            // the QR type codes chosen below; a Memo with fewer than three parts throws
            // IndexOutOfRangeException.
            if (ls_transType == "D" || ls_transType == "R")
            {
                string[] ss = input.Memo.Split('/');
                accessway = ss[2];

            }
            else if (ls_transType == "C")
            {
                // The cashier picks the payment method in a modal dialog, and an empty choice ends
                // the call with Response 0 after a message box, before any request is sent.
                FrmBankchoose064 cc = new FrmBankchoose064();
                cc.ShowDialog();
                string dd = cc.bankNo;
                if (String.IsNullOrEmpty(dd))
                {
                    System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                    return output;
                }
                if (dd == "银行卡01")
                {
                    accessway = "00";
                }
                else if (dd.Substring(0, 3) == "POS")
                {
                    filePath = @"c:\gmc\receipt.txt";
                    // A choice starting with "POS" carries the scanned code after the slash;
                    // Util.confirmPayType maps it to a wallet name, and an empty result stops the
                    // call with a message before the library is reached.
                    string[] s = dd.Split('/');
                    cpymsg = s[1];
                    string bank = Util.confirmPayType(cpymsg);
                    if (String.IsNullOrEmpty(bank) || bank == "")
                    {
                        output.MessageText = "只支持微信支付宝银联二维码！";
                        return output;
                    }
                    else
                    {
                        // Each recognised name sets its own QR access code; any of the three
                        // switches the payment to type "012" and enables the make-up loop after
                        // the call.
                        if (bank == "支付宝") { accessway = "02"; }
                        if (bank == "微信") { accessway = "03"; }
                        if (bank == "银联码") { accessway = "01"; }
                    }
                }
                else
                {
                    accessway = "11";
                }
            }//非撤销交易后退时才用获取通道

            switch (ls_transType)
            {
                case "C":
                    {
                        output.TransType = TransType.Pay;

                        // Amount is converted to cents and zero-padded to 12 digits: 12.34 becomes
                        // 1234 and then "000000001234". Convert.ToInt32 on a decimal rounds a
                        // fractional cent to the nearest even value.
                        int intAmount = Convert.ToInt32(input.Amount * 100);
                        ls_txn_amt = intAmount.ToString().PadLeft(12, '0');

                        stru_mis_pos.txn_type = "000";                // 消费交易类型
                        stru_mis_pos.tr_amount = ls_txn_amt;  // 交易金额 八位+两位小数
                        stru_mis_pos.pos_client_no = v_clientno;  // pos客户端号
                        stru_mis_pos.oper_no = v_operid;      // 柜员号

                        // Card payment layout: the 8-, 15- and 6-character blanks are the date,
                        // reference and original trace slots, followed by the ID and 110 trailing
                        // blanks, 188 characters in total.
                        input_data = stru_mis_pos.pos_client_no +
                        stru_mis_pos.oper_no +
                        stru_mis_pos.txn_type +
                        stru_mis_pos.tr_amount +
                        Space(8) +                // 参考号
                        Space(15) +                // pos 流水号
                        Space(6) +               // 原pos 流水号
                        tranID +       //ID号+空格
                        Space(50) +              // 
                        Space(60);               //

                        if (accessway == "01" || accessway == "02" || accessway == "03")
                        {
                            // A QR payment uses the same layout with type "012" and puts the
                            // scanned code, padded to 50, where the card request has blanks.
                            input_data = stru_mis_pos.pos_client_no +
                            stru_mis_pos.oper_no +
                            "012" +
                            stru_mis_pos.tr_amount +
                            Space(8) +                // 参考号
                            Space(15) +                // pos 流水号
                            Space(6) +               // 原pos 流水号
                            tranID +       //ID号+空格
                            cpymsg.PadRight(50, ' ') +              // 
                            Space(60);  //
                        }


                        break;
                    }
                case "D": //撤消交易
                case "R":   // 退货交易
                    {
                        output.TransType = TransType.Cancel;

                        // step is the number of whole days since the sale: 0 selects the same-day
                        // void, while 1 or more, and also a sale date later than today, fall
                        // through to the return branch.
                        DateTime today = DateTime.Now.Date;
                        DateTime saleDate = input.OperDate.Date;
                        // The sale's date replaces today's in operdate, which only the return
                        // request sends.
                        operdate = saleDate.Year.ToString() + saleDate.Month.ToString().PadLeft(2, '0') + saleDate.Day.ToString().PadLeft(2, '0');
                        nowtime = saleDate.Year.ToString() + saleDate.Month.ToString().PadLeft(2, '0') + saleDate.Day.ToString().PadLeft(2, '0');

                        nowtime += saleDate.Hour.ToString().PadLeft(2, '0') + saleDate.Minute.ToString().PadLeft(2, '0') + saleDate.Second.ToString().PadLeft(2, '0');
                        int step = (today - saleDate).Days;

                        int intAmount = Convert.ToInt32(input.Amount * 100);
                        ls_txn_amt = intAmount.ToString().PadLeft(12, '0');
                        if (step >= 0 && step < 1)
                        {
                            output.TransType = TransType.Cancel;

                            // A same-day void sends type "001", or "013" when the original was a
                            // QR payment.
                            stru_mis_pos.txn_type = "001"; // 当日消费交易类型

                            if (accessway == "01" || accessway == "02" || accessway == "03")
                            {
                                stru_mis_pos.txn_type = "013";
                            } //撤销交易，接口规定

                            // Memo part 0, the 6-byte approval field saved on success, goes into
                            // the original trace slot unpadded, so the ID after it stays at its
                            // offset only while that part is 6 characters.
                            string[] ss = input.Memo.Split('/');
                            stru_mis_pos.mis_trade_number = ss[0].ToString();
                            stru_mis_pos.ref_no = ss[1].ToString();

                            stru_mis_pos.tr_amount = ls_txn_amt;  //交易金额 八位+两位小数 退货增加

                            input_data = stru_mis_pos.pos_client_no +    //pos客户端号
                            stru_mis_pos.oper_no +    // 柜员号
                            stru_mis_pos.txn_type +   // 交易类型 退货当日撤消用商户,前日退货退消用extend
                            stru_mis_pos.tr_amount +  // 交易金额 八位+两位小数
                            Space(8) +                // 
                            Space(15) +               // 参考号
                            stru_mis_pos.mis_trade_number +  //原pos 流水号
                            tranID +       //ID号+空格
                            Space(110);  //
                        }
                        else//前一日后退
                        {
                            // A return on a later day sends type "002", or "014" for QR. It puts
                            // the sale date and Memo part 1, the 15-byte field saved from the
                            // original reply, in the date and reference slots, and leaves the
                            // original trace blank.
                            output.TransType = TransType.Return;

                            stru_mis_pos.txn_type = "002";//退货交易类型
                            if (accessway == "01" || accessway == "02" || accessway == "03")
                            {
                                stru_mis_pos.txn_type = "014";
                            }//退货交易
                            string[] ss = input.Memo.Split('/');
                            stru_mis_pos.mis_trade_number = ss[0].ToString();
                            stru_mis_pos.ref_no = ss[1].ToString();
                            stru_mis_pos.tr_amount = ls_txn_amt;  //交易金额 八位+两位小数 退货增加

                            input_data = stru_mis_pos.pos_client_no +    //pos客户端号
                            stru_mis_pos.oper_no +    // 柜员号  测试柜员号
                            stru_mis_pos.txn_type +   // 交易类型 退货当日撤消用商户,后日退货退消用extend
                            stru_mis_pos.tr_amount +  // 交易金额 八位+两位小数            退货增加
                            operdate +                // 
                            stru_mis_pos.ref_no +               // 参考号
                            Space(6) +  //原pos 流水号
                            tranID +       //ID号+空格
                            Space(110);  //
                        }
                        break;
                    }

                    // Query, settle, sign-in and last-slip print share one layout that differs
                    // only in the type code: IDs, type, 41 blanks for amount, date, reference and
                    // trace, the ID, and 110 blanks.
                    case "I": //  余额查询
                        {
                            output.TransType = TransType.Query;

                            stru_mis_pos.txn_type = "003";  //查询

                            input_data = stru_mis_pos.pos_client_no +    //pos客户端号
                                          stru_mis_pos.oper_no +    // 柜员号
                                          stru_mis_pos.txn_type +   // 交易类型
                                          Space(12) +                // 交易金额
                                          Space(8) +                // 系统日期
                                          Space(15) +               //系统参考号
                                          Space(6) +  //原pos 流水号
                                          tranID +       //ID号+空格
                                          Space(110);  //
                            break;
                        }
                    case "0":      //   日结
                        {
                            output.TransType = TransType.Settle;

                            stru_mis_pos.txn_type = "006";   //日结

                            input_data = stru_mis_pos.pos_client_no +    //pos客户端号
                                          stru_mis_pos.oper_no +    // 柜员号
                                          stru_mis_pos.txn_type +   // 交易类型
                                          Space(12) +                // 交易金额
                                          Space(8) +                // 系统日期
                                          Space(15) +               // 参考号
                                          Space(6) +  //原pos 流水号
                                          tranID +       //ID号+空格
                                          Space(110);  //
                            break;
                        }
                    case "P": // 打印
                        {
                            // Both print requests are reported back as PrintLast. A non-empty
                            // ReferenceNo is inserted unpadded in the 6-character original trace
                            // slot to reprint that transaction; otherwise the slot is blank.
                            output.TransType = TransType.PrintLast;

                            stru_mis_pos.txn_type = "004";
                            if (input.ReferenceNo.Length > 0)
                            {
                                //打印指定交易
                                stru_mis_pos.ref_no = input.ReferenceNo;

                                input_data = stru_mis_pos.pos_client_no +    //pos客户端号
                                              stru_mis_pos.oper_no +    // 柜员号
                                              stru_mis_pos.txn_type +   // 交易类型
                                              Space(12) +                // 交易金额
                                              Space(8) +                // 系统日期
                                              Space(15) +               // 参考号
                                              stru_mis_pos.ref_no +  //原pos 流水号
                                              tranID +       //ID号+空格
                                              Space(110);
                            }
                            else
                            {
                                //打印上笔交易
                                input_data = stru_mis_pos.pos_client_no +    //pos客户端号
                                              stru_mis_pos.oper_no +    // 柜员号
                                              stru_mis_pos.txn_type +   // 交易类型
                                              Space(12) +                // 交易金额
                                              Space(8) +                // 系统日期
                                              Space(15) +               // 参考号
                                              Space(6) +  //原pos 流水号
                                              tranID +       //ID号+空格
                                              Space(110);  //
                            }
                            break;
                        }
                    case "A": //签到
                        {
                            output.TransType = TransType.SignIn;

                            stru_mis_pos.txn_type = "005";   //签到

                            input_data = stru_mis_pos.pos_client_no +    //pos客户端号
                                          stru_mis_pos.oper_no +    // 柜员号
                                          stru_mis_pos.txn_type +   // 交易类型
                                          Space(12) +                // 交易金额
                                          Space(8) +                // 系统日期
                                          Space(15) +               //系统参考号
                                          Space(6) +  //原pos 流水号
                                          tranID +       //ID号+空格
                                          Space(110);  //
                            break;
                        }
                    // Request only passes codes handled above, so this is reached only when
                    // CallMeth is called directly with another code.
                    default:
                        {
                            output.MessageText = "没有此交易类型";
                            return output;
                        }
                }
            try
            {
                outputdata = "";
                if (accessway == "01" || accessway == "02" || accessway == "03")
                {
                    filePath = @"c:\gmc\receipt.txt";
                }

                // Deleting any existing receipt first means a file found at filePath after the
                // call was not left over from an earlier transaction.
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }

                GLog.WriteLog("请求信息" + input_data);
                System.Text.StringBuilder sb = new StringBuilder(input_data);
                // The value bankall returns is not read; the outcome is taken from the first two
                // characters written to rcvBuffer.
                bankall(sb, rcvBuffer);
            }
            catch (Exception e)
            { throw e; }
            outputdata = rcvBuffer.ToString();
            GLog.WriteLog("返回信息" + outputdata.ToString());

            bool bol = false;
            string ResponseCode = "";//响应码
            // An empty or all-space reply counts as failed, as does any code other than "00"; bol
            // carries that result into the QR make-up loop.
            if (outputdata.Trim().Length < 1)
            {
                bol = true;
            }
            else
            {
                ResponseCode = outputdata.Substring(0, 2);
                if (ResponseCode != "00")
                {
                    bol = true;
                }
            }


            // For QR payments a failed or unknown result is not final. The cashier is asked for a
            // code and a "050" make-up query is sent, repeating until it succeeds or the cashier
            // escapes. A void or refund is not re-entered.
            if (ls_transType == "C" && (accessway == "01" || accessway == "02" || accessway == "03"))
            {
                // Each pass with bol set asks the cashier for a code. ESC or an empty entry
                // returns with Response 0 and a warning that the terminal holds the real result,
                // and a "00" reply clears bol so the next pass breaks out.
                while (true)
                {
                    if (bol == true)
                    {

                        FrmBankSelectquery107 cc = new FrmBankSelectquery107();

                        cc.ShowDialog();
                        string dd = cc.bankNo;
                        if (dd == "ESC" || String.IsNullOrEmpty(dd))
                        {
                            output.MessageText = "扫码类取消交易查询";
                            GLog.WriteLog(output.MessageText);
                            System.Windows.Forms.MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                            return output;
                        }


                        //补录
                        //201401081633 更新，更换ID唯一标识 
                        string tranID2 = "";
                        // A fresh 18-character ID is drawn for each make-up request.
                        System.Random random2 = new System.Random();
                        while (tranID2.Length < 6)
                        {
                            tranID2 += random2.Next(9).ToString();
                        }
                        //长度补齐18位
                        tranID2 = tranID2 + Space(18 - tranID2.Length);
                        // The make-up request keeps the payment's IDs and amount, uses type "050"
                        // and puts the cashier's entry, padded to 50, in the code slot.
                        input_data = stru_mis_pos.pos_client_no +    //pos客户端号    
                                       stru_mis_pos.oper_no +    // 柜员号 
                                       "050" +   // 交易类型
                                       stru_mis_pos.tr_amount +                // 交易金额
                                       Space(8) +                // 系统日期
                                       Space(15) +               // 参考号
                                       Space(6) +  //原pos 流水号
                                       tranID2 +       //ID号+空格
                                       dd.PadRight(50, ' ') +
                                       Space(60);  //
                        GLog.WriteLog("补录信息" + input_data.ToString());

                        System.Text.StringBuilder sb = new StringBuilder(input_data);
                        // Each attempt uses a new 1024-space buffer, and outputdata is replaced
                        // with its reply, so the decoding below reads only the last attempt.
                        string patch = Util.Space(1024);
                        System.Text.StringBuilder rcvBuffer2 = new StringBuilder();
                        rcvBuffer2.Append(patch);
                        bankall(sb, rcvBuffer2);
                        outputdata = rcvBuffer2.ToString();
                        GLog.WriteLog("补录结果：" + outputdata.ToString());
                        if (outputdata.Length < 1)
                        {
                            bol = true;
                        }
                        else
                        {
                            ResponseCode = outputdata.Substring(0, 2);
                            if (ResponseCode == "00")
                            {
                                bol = false;
                            }
                            else
                            {
                                bol = true;
                            }
                        }
                    }
                    else { break; }

                }

            }

            // Offsets are GB2312 byte positions, where a Chinese character takes two bytes: code
            // 0–1, card number 6–25, approval 26–31, message 44–83 and a 15-byte field at 123–137.
            // A reply shorter than 84 bytes makes the message read throw
            // ArgumentOutOfRangeException.
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("GB2312");//取出的中文转出来
            byte[] bytes = encoding.GetBytes(outputdata);
            ResponseCode = encoding.GetString(bytes, 0, 2);
            string Message = encoding.GetString(bytes, 44, 40).Trim();
            if (ResponseCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // 取消支付结果编码的前两位，得到的才是交易结果，其余的是结果描述信息
                    string ls_cardno = encoding.GetString(bytes, 6, 20).Trim();
                    // A blank card-number field is replaced by twenty 9s.
                    if (ls_cardno.Length == 0)
                    {
                        ls_cardno = "99999999999999999999";
                    }
                    string ls_apprno = encoding.GetString(bytes, 26, 6);
                    string ls_out_nbr = encoding.GetString(bytes, 123, 15);

                    // Memo packs approval/15-byte field/access mode/999; a later void or return
                    // splits it on '/' and reads parts 0, 1 and 2.
                    string memoinfo = ls_apprno + "/" + ls_out_nbr + "/" + accessway + "/" + "999";
                    output.Response = 1;
                    output.CardNo = ls_cardno;
                    output.Amount = input.Amount;
                    output.ReferenceNo = ls_apprno;
                    output.PrintFile = filePath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = memoinfo;
                    output.MessageText = "";
                }
                else
                {
                    // Query, sign-in, print and settle succeed with no card data: empty card,
                    // reference and memo and an amount of 0.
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

                // On failure the whole raw reply and the 40-byte message field are joined into
                // MessageText, and Response stays 0.
                output.MessageText = "交易失败，响应信息：" + outputdata + Message;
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

        /// <summary>
        /// Keeps the last num characters when str is longer, e.g. ("ABCDEFGH", 3) gives "FGH"; a
        /// string of num characters or fewer is returned unchanged.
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
