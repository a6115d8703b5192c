/*
 * Drives a card payment terminal through the native bankall entry point of posinf.dll. Request
 * turns a TransType into a one-letter code. CallMeth turns that code into a 110-character
 * fixed-width request laid out in MIS_POS_STR slot order, calls bankall with an output buffer,
 * writes the raw reply to returnbank.txt, and slices the reply by GB2312 byte offsets into a
 * BankParm. A successful pay, cancel or return stores "refno/field" in Memo, and a later cancel or
 * return expects input.Memo in that form so its two parts can fill the request slots.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 湖南银联
    /// </summary>
    public class Bank058 : BankBase
    {
        /// <summary>
        /// Takes the request text in the first buffer and writes the reply into the second.
        /// CallMeth ignores the uint result and judges success only from the first two reply
        /// characters.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll", EntryPoint = "bankall")]
        private static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        public Bank058()
        {
            this.BankCode = "058"; 
            this.BankName = "TComPos-ERP(ver1.3:20160707)";
        }

        /// <summary>
        /// Both print types share "P". Cancel and Return map to different letters, but CallMeth
        /// treats D and R alike and picks cancel or return from the date. Unmapped types get only a
        /// message, with no native call.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            BankParm bank;

            switch (input.TransType)
            {
                case TransType.Pay:
                    bank = this.CallMeth(input, "C");
                    break;

                case TransType.Cancel:
                    bank = this.CallMeth(input, "D");
                    break;

                case TransType.Return:
                    bank = this.CallMeth(input, "R");
                    break;

                case TransType.Query:
                    bank = this.CallMeth(input, "I");
                    break;

                case TransType.SignIn:
                    bank = this.CallMeth(input, "A");
                    break;

                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    bank = this.CallMeth(input, "P");
                    break;

                case TransType.Settle:
                    bank = this.CallMeth(input, "0");
                    break;

                default:
                    bank = new BankParm() { MessageText = "没有此接口" };
                    break;
            }
            return bank;
        }

        #region 调用银联

        /// <summary>
        /// 调用
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0 and is set to 1 only when the reply code is "00" and slicing
            // succeeds. Every other exit leaves a reason in MessageText.
            BankParm bank = new BankParm();
            Bank058.MIS_POS_STR headstr = new Bank058.MIS_POS_STR();
        
            string RetStr = string.Empty;// 返回信息
            string ls_reqstr = string.Empty;//请求参数
            //初始化结构体
            bank.Response = 0;
            // Right-pads the trimmed ID to the 8-character slot, so "12" becomes "12" plus six
            // spaces. An ID longer than 8 gives Space a negative count, which throws before the
            // try block, so the exception reaches the caller.
            string pos_client_no = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);//pos客户端号
            string oper_no = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);//操作员号
            headstr.pos_client_no = pos_client_no;
            headstr.oper_no = oper_no;

            #region 基本赋值
            // Relative to the current directory. It is deleted before each native call and
            // returned as PrintFile on success.
            string preservePath = "toprint.txt";//打印路径
            string txn_date;//日期
            string request;//请求连接商户
            txn_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string amount = "".PadRight(12, '0');
            request = "";
            // sb3 is the output buffer handed to bankall. It is pre-filled so it already has
            // length and capacity when the native code writes the reply into it.
            StringBuilder ssss = new StringBuilder(Util.Space(1024));
            System.Text.StringBuilder sb3 = new System.Text.StringBuilder();
            sb3.Append(ssss);
            string lrcnum = "";
            Random ran = new Random();
            // Builds the three-character value for the lrcno slot. Next(9) yields 0 to 8, so no
            // digit is ever 9; a typical value is "407".
            while (lrcnum.Length < 3)
            {
                lrcnum += ran.Next(9);
            }
            
            #endregion

            #region 软银联交易类型
            // Each branch writes the same nine slots in MIS_POS_STR order, with widths
            // 8+8+3+12+8+12+6+3+50 = 110, using spaces for slots a type does not send. Values
            // placed in a slot are not re-padded, so a value of the wrong length shifts every
            // later slot.
            switch (ls_transType)
            {
                case "C"://消费
                    bank.TransType = TransType.Pay;//交易类型
                    // An Amount of 12.5 becomes 1250 and then "000000001250". The trade number
                    // slot is sent as six spaces even though the field is set to zeros.
                    amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//交易金额

                    headstr.txn_type = "000";
                    headstr.tr_amount = amount;
                    headstr.pos_client_no = pos_client_no;
                    headstr.oper_no = oper_no;
                    headstr.mis_trade_number = "000000";
                    ls_reqstr = headstr.pos_client_no + headstr.oper_no + headstr.txn_type + headstr.tr_amount +
                      Space(8) + Space(12) + Space(6) + lrcnum + Space(50);
                    break;
                case "D":// 银联撤销消费
                case "R"://银联退货
                    bank.TransType = TransType.Cancel;//交易类型

                    DateTime dttime = DateTime.Now.Date;//当前系统时间
                    DateTime inDate = input.OperDate.Date;//输入的时间
                    string retdate = inDate.Year.ToString() + inDate.Month.ToString().PadLeft(2, '0') + inDate.Day.ToString().PadLeft(2, '0');//原交易日期
                    TimeSpan value = dttime - inDate;//时间比较
                    amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//交易金额

                    #region 比较日期
                    // Days counts whole days between today's date and OperDate's date, so only 0
                    // (same day) takes the cancel path "001". Earlier dates, and a future OperDate
                    // giving a negative count, take the return path "002", whether D or R was
                    // requested.
                    int dtnum = value.Days;
                    if (dtnum >= 0 && dtnum < 1)
                    {
                        bank.TransType = TransType.Cancel;
                        headstr.txn_type = "001";
                        // Memo is split on '/' into trade number and reference, as written by a
                        // successful pay. Without a '/', reading vs[1] throws outside any catch.
                        // Cancel sends only the trade number; ref_no is set but not placed in the
                        // string.
                        string[] vs = input.Memo.Split('/');
                        headstr.mis_trade_number = vs[0];//交易订单号
                        headstr.ref_no = vs[1];
                        headstr.tr_amount = amount;
                        ls_reqstr = headstr.pos_client_no + headstr.oper_no + headstr.txn_type + headstr.tr_amount + Space(8) +
                            Space(12) + headstr.mis_trade_number + lrcnum + Space(50);
                    }
                    else
                    {
                        bank.TransType = TransType.Return;
                        headstr.txn_type = "002";
                        string[] vs = input.Memo.Split('/');
                        headstr.mis_trade_number = vs[0];//交易订单号
                        headstr.ref_no = vs[1];
                        headstr.tr_amount = amount;
                        // Return sends the original date as yyyyMMdd in the 8-character date slot
                        // and the second Memo part in the 12-character reference slot. The trade
                        // number slot is left blank.
                        ls_reqstr = headstr.pos_client_no + headstr.oper_no + headstr.txn_type + headstr.tr_amount + retdate +
                            headstr.ref_no + Space(6) + lrcnum + Space(50);
                    }
                    #endregion
                    break;
                case "I"://签到查询
                    bank.TransType = TransType.Query;//交易类型

                    // Query, like settle (006) and sign-in (005), sends only the header slots and
                    // the check digits. The amount, date, reference and trade number slots are
                    // blank.
                    headstr.txn_type = "003";
                    ls_reqstr = headstr.pos_client_no + headstr.oper_no + headstr.txn_type + Space(12) + Space(8) +
                        Space(12) + Space(6) + lrcnum + Space(50);
                    break;
                case "0"://交易结算
                    bank.TransType = TransType.Settle;//交易类型

                    headstr.txn_type = "006";
                    ls_reqstr = headstr.pos_client_no + headstr.oper_no + headstr.txn_type + Space(12) + Space(8) +
                        Space(12) + Space(6) + lrcnum + Space(50);
                    break;
                case "P"://打印交易
                    bank.TransType = TransType.PrintLast;//交易类型

                    headstr.txn_type = "004";
                    // A non-empty ReferenceNo goes into the 6-character trade number slot;
                    // otherwise that slot is blank. A null ReferenceNo throws here, before the
                    // try.
                    if (input.ReferenceNo.Length > 0)
                    {
                        headstr.mis_trade_number = input.ReferenceNo;
                        ls_reqstr = headstr.pos_client_no + headstr.oper_no + headstr.txn_type + Space(12) + Space(8) +
                        Space(12) + headstr.mis_trade_number + lrcnum + Space(50);
                    }
                    else
                        ls_reqstr = headstr.pos_client_no + headstr.oper_no + headstr.txn_type + Space(12) + Space(8) +
                        Space(12) + Space(6) + lrcnum + Space(50);
                    break;
                case "A"://签到
                    bank.TransType = TransType.SignIn;//交易类型

                    headstr.txn_type = "005";
                    ls_reqstr = headstr.pos_client_no + headstr.oper_no + headstr.txn_type + Space(12) + Space(8) +
                        Space(12) + Space(6) + lrcnum + Space(50);
                    break;
                default:
                    bank.MessageText = "没有此交易类型";
                    return bank;
            }
            #endregion

            #region 调用银联产生交易
            try
            {
                request = "";
                // A file left from an earlier transaction does not remain at the path later
                // returned as PrintFile.
                if (File.Exists(preservePath)) //检查文件是否存在,存在则删除//
                {
                    File.Delete(preservePath);
                }
                System.Text.StringBuilder sb = new System.Text.StringBuilder(ls_reqstr);
                // The uint result is discarded. A missing DLL or entry point throws here, and the
                // catch turns it into a failure message.
                bankall(sb,sb3);
                request = (sb3).ToString();
                // Both branches write the same text, and WriteAllText replaces an existing file
                // anyway. returnbank.txt therefore holds only the latest reply plus the marker
                // suffix.
                if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    File.Delete(Application.StartupPath + "\\returnbank.txt");
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", request + "TComPos-ERP测试日志");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", request + "TComPos-ERP测试日志");
                }    
            }
            catch (Exception ex)
            {
                RetStr = "连接银联pos失败:" + ex.Message;
                bank.MessageText = RetStr;
                return bank;
            }
            #endregion
            if (request.Length < 1)
            {
                bank.MessageText = "返回的长度为0";
                return bank;
            }
            // Offsets below count GB2312 bytes, not characters, so double-byte characters earlier
            // in the reply change which bytes later fields start at. The first two bytes are the
            // response code, and only "00" counts as success. A one-byte reply makes this read
            // throw outside any catch.
            Encoding encodign = Encoding.GetEncoding("GB2312");
            Byte[] vByte = encodign.GetBytes(request);
            string strPart = encodign.GetString(vByte, 0, 2);//响应值
            if (strPart == "00")//交易成功
            {
                #region 交易成功
                try
                {
                    #region 交易类型判断
                    if ("C" == ls_transType || "D" == ls_transType || "R" == ls_transType)
                    {
                        #region 交易类型=消费/撤销/退货
                        // Reply bytes 6 to 25 hold the card number; if they are blank, twenty 9s
                        // are used, so CardNo is not empty. Bytes 26 to 31 and 123 to 134 are
                        // joined as "ref/field" into Memo, which a later cancel or return splits
                        // on '/'. A reply shorter than 135 bytes throws here and is reported by
                        // the catch.
                        RetStr = encodign.GetString(vByte, 6, 20).Trim();
                        if (RetStr.Length == 0)
                        {
                            RetStr = "99999999999999999999";
                        }
                        string ReferceNo = encodign.GetString(vByte, 26, 6);
                        string ReferceDate = encodign.GetString(vByte, 123, 12);
                        string RetStr2 = ReferceNo + "/" + ReferceDate;

                        bank.Response = 1;
                        bank.CardNo = RetStr;
                        bank.Amount = input.Amount;
                        bank.ReferenceNo = ReferceNo;
                        bank.PrintFile = preservePath;
                        bank.OperID = input.OperID;
                        bank.OperName = input.OperName;
                        bank.Memo = RetStr2;
                        bank.MessageText = "";
                        bank.OperDate = DateTime.Now;
                        #endregion
                    }
                    else
                    {
                        #region 没有上送的交易类型
                        // Query, settle, sign-in and print report success with empty card data and
                        // Amount 0. OperDate is not set on this path.
                        bank.Response = 1;
                        bank.CardNo = "";
                        bank.Amount = 0;
                        bank.ReferenceNo = "" ;
                        bank.PrintFile = preservePath;
                        bank.OperID = input.OperID; 
                        bank.OperName = input.OperName;
                        bank.Memo = "";
                        bank.MessageText = "";
                        #endregion
                    }
                    #endregion
                }
                catch(Exception ex)
                {
                    bank.MessageText= "转换截取失败：" + ex.Message;
                    return bank;
                }
                #endregion
            }
            else
            {
                // Response stays 0, and the two-byte code is put into MessageText.
                bank.MessageText = "交易失败，响应码："+strPart;
            }
            return bank;
        }
        #endregion


        /// <summary>
        /// Records the request slot widths. CallMeth fills these fields and concatenates them into
        /// a string rather than passing the struct to bankall. The SizeConst values match the
        /// widths it pads to, 110 characters in total.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no; //pos客户端号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no; //操作员号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string txn_type; //交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount; //交易金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;//交易日期

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no; //交易参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number; //商户自己的订单号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;//校验

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference; //保留域
        }

        /// <summary>
        /// 取得几个空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // PadLeft on an empty string yields count spaces, and "" for 0. A negative count
            // throws ArgumentOutOfRangeException.
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }
    }
}
