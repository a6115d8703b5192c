/*
 * Drives a payment terminal through a native library for pay, cancel, refund and terminal-side
 * operations. Request maps the caller's transaction type to a one-letter code and hands off to
 * CallMeth. CallMeth builds a fixed-width 196-character request from the padded POS and operator
 * IDs, the amount in cents, a payment-kind code and a generated flow number, then calls
 * CreditTransABC with a 1024-character buffer. The first two characters of the reply decide the
 * outcome: "X0" starts an operator-driven last-transaction query loop, "00" or "OK" fills the
 * result from fixed byte offsets, and anything else becomes a failure message. A successful pay
 * writes a slash-separated Memo that a later cancel or refund reads back by position.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using dotNetPOS;
using misDLL;


namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Summary description for Bank234.
    /// </summary>
    public class Bank234 : BankBase
    {
        /// <summary>
        /// The library is loaded from a fixed path and writes its reply into the StringBuilder.
        /// CallMeth passes one pre-filled with 1024 spaces.
        /// </summary>
        [DllImport(@"c:\gmc\softpos.dll", EntryPoint = "CreditTransABC")]
        private static extern uint CreditTransABC(string ls_str_in, StringBuilder ls_str_out);

        public Bank234()
        {
            BankCode = "234";
            BankName = "SOFTPOS银石(ver:1.12)";
            NeedRefNo = false;
        }
 
        
        public override BankParm Request(BankParm input)
        {
            // Only Pay, Cancel and Return send a letter of their own. Query, SignIn, PrintLast,
            // PrintTheTrans and Settle all send "0", so CallMeth handles them identically and
            // labels their results as Settle.
            switch (input.TransType)
            {
                case TransType.Pay:
                  
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                   
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "0");

                case TransType.SignIn:
                   
                    return this.CallMeth(input, "0");


                case TransType.PrintLast:
                    
                    return this.CallMeth(input, "0");

                case TransType.PrintTheTrans:
                    
                    return this.CallMeth(input, "0");

                case TransType.Settle:
                   
                    return this.CallMeth(input, "0");

                default:
                    // Unknown types return a message without contacting the terminal.
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Each field's SizeConst matches the width it occupies in the request string, and the
        /// widths add up to 196. CallMeth uses the struct only to hold values while concatenating;
        /// the struct itself is never passed to the library.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string pos_client_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string oper_no;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string txn_type;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string mis_zffs;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string mis_disamount;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string mis_paycode;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string mis_flowno;

            /// <summary>
            /// In requests these 80 and 6 positions are written directly: the stored reference
            /// padded to 80 for cancel or refund, otherwise spaces.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string ret_message;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_yl;
        }

        /// <summary>
        /// ls_transType is expected to be "C", "D", "R" or "0". Response starts at 0 and becomes 1
        /// only on a success reply, so every early return reports failure.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            MIS_POS_STR mIS_POS_STR = new MIS_POS_STR();
            result.Response =0;

            string ls_amount = "";
            // Pads the ID to exactly 10 characters. A trimmed ID longer than 10 gives Space a
            // negative count, and PadLeft throws ArgumentOutOfRangeException.
            string ls_card_pos = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);

            string ls_card_oper = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
            mIS_POS_STR.pos_client_no = ls_card_pos;
            mIS_POS_STR.oper_no = ls_card_oper;
            // The print file is deleted before each call, so a file present afterwards belongs to
            // this transaction. On success, its path goes into PrintFile.
            string ls_file_path = "c:\\gmc\\toprint.txt";
            string ls_flowno = "";
            // Produces 14 digits from year to second, with each part after the year zero-padded to
            // two digits.
            string ls_time = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0') + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');

            System.Random rd = new System.Random();
            // Each pass appends one digit from rd.Next(9), stopping once there are 8 characters.
            while (ls_flowno.Length<8)
            {
                ls_flowno=ls_flowno+ rd.Next(9).ToString();
            }


            // 8 zeros plus the 14-digit timestamp plus 8 random digits gives 30 characters,
            // exactly the mis_flowno width.
            mIS_POS_STR.mis_flowno = "00000000" + ls_time + ls_flowno.Substring(0, 8);
            string as_str_in="";
            string ls_str_out="" ;
            string _msg = Util.Space(1024);
            
          
            // The same builder is reused for the "L" query, and its content after each call
            // becomes _msg.
            StringBuilder _msgb = new StringBuilder(Space(1024));

            string ls_pay_type = "";
            // "000" stays in force for terminal-side operations, and for a cancel whose stored
            // kind code matches none of the four handled codes. ls_b is the two-digit kind code
            // that ends up as the last part of Memo.
            mIS_POS_STR.mis_zffs = "000";
            string ls_b = "00";
            string _paycode = "";

            //如果交易类型为支付
            if (ls_transType == "C")
            {
                result.TransType = TransType.Pay;
                // Example: 12.34 becomes 1234, which is padded to "000000001234".
                int li_amount = System.Convert.ToInt32(input.Amount*100);

                ls_amount = li_amount.ToString().PadLeft(12, '0');
                mIS_POS_STR.txn_type = "C";
                mIS_POS_STR.tr_amount = ls_amount;



                // The dialog's bankNo decides the method. "银行卡01" selects a card. A value starting
                // with "POS" carries a scanned code after the first slash. An empty value means
                // nothing was chosen; the method shows a notice and returns the failed result.
                FrmBankchoose064 ofrmSelectBank = new FrmBankchoose064();
                ofrmSelectBank.ShowDialog();
                string str = ofrmSelectBank.bankNo;
                ofrmSelectBank.Dispose();
                if (string.IsNullOrEmpty(str))
                {
                    MessageBox.Show("未选择交易方式！");
                    return result;

                }


                if (str == "银行卡01")
                {
                    ls_b = "01";
                    mIS_POS_STR.mis_zffs = "001";

                    mIS_POS_STR.mis_paycode = Space(32);
                }
                else if (str.Substring(0, 3) == "POS")
                {
                    // The scanned code is padded to 32 characters, and Util.confirmPayType
                    // classifies it. Only the three recognised kinds continue, mapping ls_b to
                    // mis_zffs as 02 to 003, 03 to 004 and 04 to 002.
                    string[] memoArr = str.Split('/');
                    _paycode = memoArr[1];
                    mIS_POS_STR.mis_paycode = _paycode.Trim() + Space(32 - _paycode.Trim().Length);

                    ls_pay_type = Util.confirmPayType(_paycode);
                    if (string.IsNullOrEmpty(ls_pay_type) || ls_pay_type == "")
                    {
                        result.MessageText = "只支持微信支付宝银联二维码！";
                        return result;
                    }


                    if (ls_pay_type == "支付宝")
                    {
                        ls_b = "02";
                        mIS_POS_STR.mis_zffs = "003";
                    }
                    else if (ls_pay_type == "微信")
                    {
                        ls_b = "03";
                        mIS_POS_STR.mis_zffs = "004";
                    }
                    else if (ls_pay_type == "银联码")
                    {
                        ls_b = "04";
                        mIS_POS_STR.mis_zffs = "002";
                    }
                    else
                    {
                        result.MessageText = "只支持微信支付宝银联二维码！";
                        return result;
                    }

                }





                // The widths are 10+10+1+12+3+12+32+30+86 = 196. Space(12) fills the mis_disamount
                // slot, and Space(86) fills the ret_message and mis_yl slots.
                as_str_in = mIS_POS_STR.pos_client_no + mIS_POS_STR.oper_no + mIS_POS_STR.txn_type + mIS_POS_STR.tr_amount + mIS_POS_STR.mis_zffs + Space(12) + mIS_POS_STR.mis_paycode + mIS_POS_STR.mis_flowno + Space(86);



            }

            //取消交易为:银行卡不需要传参数mis_pay也不用返回，三方需要传参数 
            else if(ls_transType == "D" || ls_transType == "R")
            {
                
                // input.Memo is the value written by a successful pay: reference, 12-digit amount,
                // kind name and kind code, separated by slashes. Index 0 is sent back as the
                // reference, index 1 is compared with the new amount, and index 3 gives the kind
                // code.
                result.TransType = TransType.Cancel;

                DateTime dt_now = System.DateTime.Now.Date;

                DateTime dt_old = input.OperDate.Date;
                ls_time = dt_old.Year.ToString() + dt_old.Month.ToString().PadLeft(2, '0') + dt_old.Day.ToString().PadLeft(2, '0');
                ls_time = ls_time + dt_old.Hour.ToString().PadLeft(2, '0') + dt_old.Minute.ToString().PadLeft(2, '0') + dt_old.Second.ToString().PadLeft(2, '0');
                // Both dates are truncated to midnight, so li_days counts calendar days, and 0
                // means the same day.
                int li_days = (dt_now - dt_old).Days;


                int li_amount = System.Convert.ToInt32(input.Amount * 100);

                ls_amount = li_amount.ToString().PadLeft(12, '0');
                string arc = input.Memo;
                string[] memoArr = arc.Split('/');

                ls_b = memoArr[3];
                //类型：
                //银行卡01
                //支付宝2
                //微信3
                //银联码4
                if (ls_b == "01")
                {
                    mIS_POS_STR.mis_zffs = "001";
                }
                else if (ls_b == "02")
                {
                    mIS_POS_STR.mis_zffs = "003";
                }
                else if (ls_b == "03")
                {
                    mIS_POS_STR.mis_zffs = "004";
                }
                else if (ls_b == "04")
                {
                    mIS_POS_STR.mis_zffs = "002";
                }

                // A same-day request with the same 12-digit amount becomes a cancel ("D"). A
                // different amount on the same day, or any other day (including a negative
                // li_days), becomes a refund ("R"). Example: stored "000000001234" and a refund of
                // 5.00 give "000000000500", which differs, so "R" is sent.
                if (li_days >= 0 && li_days < 1)
                {
                    if (memoArr[1] != ls_amount)
                    {
                        result.TransType = TransType.Return;
                        mIS_POS_STR.txn_type = "R";
                        mIS_POS_STR.tr_amount = ls_amount;
                        // This is the same 196-character layout, with the stored reference trimmed
                        // and padded to 80 in the ret_message slot. A reference longer than 80
                        // makes Space throw.
                        as_str_in = mIS_POS_STR.pos_client_no + mIS_POS_STR.oper_no + mIS_POS_STR.txn_type + mIS_POS_STR.tr_amount + mIS_POS_STR.mis_zffs + Space(12) + Space(32) + mIS_POS_STR.mis_flowno + memoArr[0].ToString().Trim() + Space(80 - memoArr[0].Trim().Length) + Space(6);
                    }
                    else
                    {
                        result.TransType = TransType.Cancel;
                        mIS_POS_STR.txn_type = "D";

                        mIS_POS_STR.tr_amount = ls_amount;
                        as_str_in = mIS_POS_STR.pos_client_no + mIS_POS_STR.oper_no + mIS_POS_STR.txn_type + mIS_POS_STR.tr_amount + mIS_POS_STR.mis_zffs + Space(12) + Space(32) + mIS_POS_STR.mis_flowno + memoArr[0].ToString().Trim() + Space(80 - memoArr[0].Trim().Length) + Space(6);
                    }
                }
                else
                {
                    result.TransType = TransType.Return;
                    mIS_POS_STR.txn_type = "R";
                    mIS_POS_STR.tr_amount = ls_amount;
                    as_str_in = mIS_POS_STR.pos_client_no + mIS_POS_STR.oper_no + mIS_POS_STR.txn_type + mIS_POS_STR.tr_amount + mIS_POS_STR.mis_zffs + Space(12) + Space(32) + mIS_POS_STR.mis_flowno + memoArr[0].ToString().Trim() + Space(80 - memoArr[0].Trim().Length) + Space(6);
                }
        }  
            else if (ls_transType == "0")
            {
                // Every terminal-side operation sends txn_type "0" with a zero amount and a blank
                // payment code.
                result.TransType = TransType.Settle;
                mIS_POS_STR.txn_type = "0";
                mIS_POS_STR.tr_amount = "000000000000";
                as_str_in = mIS_POS_STR.pos_client_no + mIS_POS_STR.oper_no + mIS_POS_STR.txn_type + mIS_POS_STR.tr_amount + mIS_POS_STR.mis_zffs + Space(12) + Space(32) + mIS_POS_STR.mis_flowno +Space(86);
               
            }
            else
            {
                result.MessageText = "没有此交易类型";
                return result;
            }
             
            
            // The file deletion sits inside the try, so an IO error is reported the same way as a
            // library failure: a message box, MessageText, and an early return.
            try
            {
                ls_str_out = "";
                if (File.Exists(ls_file_path))
                {
                    File.Delete(ls_file_path);
                }
                
                GLog.WriteLog("传入参数：" + as_str_in.ToString());
                                     uint aa = CreditTransABC(as_str_in, _msgb);
             
            }
            catch (Exception e)
            {
                string retStr = "连接银联pos失败:" + e.Message;
                MessageBox.Show(retStr);
                result.MessageText = retStr;
                return result;
            }
  
            _msg = _msgb.ToString();

              GLog.WriteLog("传出参数：" + _msg.ToString());

            if (_msg.Length <1)
            {
                result.MessageText = "返回的长度为0";
                return result;
            }

            //所有msg头部返回的成功信息
            string retC = _msg.Substring(0, 2);
            bool flag = false;
            // The trimmed check catches a buffer left as nothing but spaces, which the raw-length
            // check cannot catch.
            if (_msg.Trim().Length < 1)
            {
                result.MessageText = "返回的长度为0";
                return result;
            }
            retC = _msg.Substring(0, 2);

            if (_msg.Substring(0, 2) == "X0")
            {
                flag = true;
            }

            // An "X0" reply makes the operator query the last transaction. Each "是" sends an "L"
            // request and repeats while the reply is still "X0". "否" returns the failed result
            // with a note. Any other dialog value reopens the dialog. An empty reply to "L" ends
            // the loop and is caught by the trimmed-length check below.
            if(retC =="X0")
            {
                MessageBox.Show("需进行末笔交易查询结果！");
                while (flag == true)
                {
                    FrmBankSelectquery0981 ofrm = new FrmBankSelectquery0981();
                    ofrm.ShowDialog();
                    string returnstr = ofrm.bankNo;
                    ofrm.Dispose();
                    if (returnstr == "否")
                    {
                        result.MessageText = "操作员人工取消交易查询结果,实际交易结果以机器为准！";

                        GLog.WriteLog(result.MessageText);
                        MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");

                        return result;
                    }
                    else if (returnstr == "是")
                    {
                        // The "L" request keeps the original amount, payment kind and flow number,
                        // in the same 196-character layout as the terminal-side operations.
                        as_str_in = mIS_POS_STR.pos_client_no + mIS_POS_STR.oper_no + "L" + mIS_POS_STR.tr_amount + mIS_POS_STR.mis_zffs + Space(12) + Space(32) + mIS_POS_STR.mis_flowno + Space(86);
                        GLog.WriteLog("【L】末笔交易查询传入:" + as_str_in.ToString());
                        CreditTransABC(as_str_in, _msgb);
                        _msg = _msgb.ToString();
                        GLog.WriteLog("传出参数：" + _msg.ToString());

                        if (_msg.Length <1)
                        {
                            flag = false;
                        }
                        else
                        {
                            retC = _msg.Substring(0, 2);

                            if (_msg.Substring(0, 2) == "X0")
                            {
                                flag = true;
                            }
                            else
                            {
                                flag = false;
                            }

                        }
                    }
                }
            }

            #region
            if (_msg.Trim().Length < 1)
            {
                result.MessageText = "末笔交易查询返回的长度为0";
                return result;
            }
            // The offsets below are byte positions in GB2312. Multi-byte characters earlier in the
            // reply therefore shift every later field. The reply is encoded once and sliced by
            // byte index.
            Encoding gb = System.Text.Encoding.GetEncoding("GB2312");
            byte[] bytes=gb.GetBytes(_msg);
            if (retC == "00" || retC == "OK")
            {


                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ret;
                   
                    // Bytes 101 to 119, with all spaces removed, become CardNo. An empty value is
                    // replaced by twenty 9s.
                    ret = gb.GetString(bytes, 101, 19).Trim().Replace(" ","");
                    if (ret.Length == 0)
                    {
                        ret = "99999999999999999999";
                    }

                    // Bytes 133 to 138 become ReferenceNo. Bytes 321 to 400, trimmed, are the
                    // reference stored first in Memo and sent back by a later cancel or refund.
                    string im_reflund_num = gb.GetString(bytes, 133, 6);
                    string authnum = gb.GetString(bytes, 321, 80).Trim();
                    string recamt = gb.GetString(bytes, 139, 3);
                    string im_zffs = "";
                    if (ls_b == "02")
                    {
                        im_zffs = "支付宝";
                    }
                    else if (ls_b == "03")
                    {
                        im_zffs = "微信";
                    }
                    else if (ls_b == "04")
                    {
                        im_zffs = "银联码";
                    }
                    else if (ls_b == "01")
                    {
                        ls_b = "01";
                        im_zffs = "银联卡";
                    }

                    // Example result: "<reference>/000000001234/<kind name>/02". The cancel branch
                    // reads these parts by index, so their order must not change.
                    string ls_memo = authnum + "/" + ls_amount + "/" + im_zffs + "/" + ls_b;


                    result.Response =1;
                    result.CardNo = ret;                 

                    result.Amount = input.Amount;
                    result.ReferenceNo = im_reflund_num;
                    result.PrintFile = ls_file_path;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = ls_memo;
                    result.MessageText = "";

                }
                else
                {
                    // Terminal-side operations succeed with an empty card number, zero amount and
                    // empty memo, but still point PrintFile at the print file.
                    result.Response = 1;
                    result.CardNo = "";                 

                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = ls_file_path;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";

                }
            }
            else
            {
                // The failure text is the two-character code followed by bytes 2 to 100 of the
                // reply, trimmed.
                result.MessageText = "交易失败，响应码：" + retC + gb.GetString(bytes,2 ,99).Trim();
                return result;
            }
            #endregion

            return result;
        }


        

        /// <summary>
        /// 补空格(参考FoxBasePlus Space）
        /// </summary>
        /// <param name="count">空格数</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // A count of zero gives an empty string, and a negative count makes PadLeft throw
            // ArgumentOutOfRangeException.
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// 取最后多少位
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            int _start = 0;
            // A string no longer than num is returned unchanged. Otherwise, the last num
            // characters are kept; for example, "123456" with 4 gives "3456".
            if (str.Length > num)
            {
                _start = str.Length - num;
                str = str.Substring(_start, num);
            }

            return str;
        }
    }
}
