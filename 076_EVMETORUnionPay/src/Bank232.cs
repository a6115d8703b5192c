/*
 * Drives a card terminal through the native mispos function in bankpos.dll. Request maps the
 * caller's transaction kind to a one-letter code and passes it to CallMeth. CallMeth builds one
 * fixed-width request string from the MIS_POS_STR fields, calls the DLL, and decodes the reply by
 * byte offset in GB2312. A reply counts as successful only when its first two bytes are "00" and
 * the three-digit check code it echoes matches the one generated for this request. The Memo
 * returned on a successful payment, "银联/voucher/reference", has the slash-separated layout that a
 * later cancel or return splits apart.
 */
namespace EVMETOR.UnionPay
{
    using System;
    using System.Data;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Bank232 的摘要说明。
    /// </summary>
    public class Bank232 : BankBase
    {
        /// <summary>
        /// Takes the request as an ANSI string and writes the reply into the StringBuilder; the
        /// returned number is never examined.
        /// </summary>
        [DllImport("c:\\gmc\\bankpos.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint mispos(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Each field is a fixed-width text slice of the request. The struct is not marshalled:
        /// CallMeth concatenates the fields in a fixed order, so each width comes only from the
        /// padding applied when the field is set.
        /// </summary>
        public struct MIS_POS_STR
        {
            //终端号
            public string posid;
            //操作员号
            public string operid;
            //商户号
            public string shopid;
            //交易类型
            public string trans;
            //交易金额
            public string amount;
            //原交易日期
            public string old_date;
            //原参考号
            public string old_reference;
            //原POS终端交易凭证号
            public string old_trace;
            //订单号
            public string order_no;
            //收款方编码
            public string pay_code;
            //校验码
            public string lrc;
        }

        public Bank232()
        {
            BankCode = "232";
            BankName = "收银一体化MISPOS(建行版)V1.4.01"; //这里是xml中的某一节点
            NeedRefNo = false; //建行更换刷卡后是否需要再输入参考号
        }

        /// <summary>
        /// Both print kinds share code "P"; CallMeth tells them apart by whether ReferenceNo is
        /// blank. An unmapped kind returns a BankParm with only MessageText set, without reaching
        /// the DLL.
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
                    return CallMeth(input, "S");
                case TransType.lookup:
                    return CallMeth(input, "L");
                default:
                    BankParm bank232Out = new BankParm();
                    bank232Out.MessageText = "没有此接口";
                    return bank232Out;
            }
        }

        /// <summary>
        /// Response is set to 1 only on the two success paths, so any other result is a failure
        /// with its reason in MessageText. ls_transType must be one of the letters Request sends;
        /// any other letter returns "没有此交易类型".
        /// </summary>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            //Struct结构初始化
            BankParm bank232Out = new BankParm();
            MIS_POS_STR bank232 = new MIS_POS_STR();

            string filePath = "c:\\gmc\\Receipt.txt";
            try
            {
                bank232Out.Response = 0;
                //终端号
                bank232.posid = input.PosID.Trim().PadLeft(8, ' ');
                //操作员号
                bank232.operid = input.OperID.Trim().PadLeft(8, ' ');
                //交易金额
                string strAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                #region  trans共占有40Byte的信息
                //校验位
                string strLRC = "";
                // Builds the three-character check code. Next(9) yields 0 to 8, so each digit lies
                // in that range. The reply must echo these same three characters at bytes 203–205
                // or the transaction is rejected.
                Random ramLRC = new Random();
                while (strLRC.Length < 3)
                {
                    strLRC += ramLRC.Next(9).ToString();
                }
                #endregion
                #region trans成交凭证号

                // The order number is the local time as yyyyMMddHHmmss (14 characters) followed by
                // six random digits, 20 characters in all, padded later to the 30-character
                // order_no field.
                string newTrans;
                newTrans = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') +
                    DateTime.Now.Day.ToString().PadLeft(2, '0');
                newTrans = newTrans + DateTime.Now.Hour.ToString().PadLeft(2, '0') +
                    DateTime.Now.Minute.ToString().PadLeft(2, '0') +
                    DateTime.Now.Second.ToString().PadLeft(2, '0');
                string str100 = "";
                Random ram = new Random();
                while (str100.Length < 6)
                {
                    str100 += ram.Next(9).ToString();
                }
                newTrans = newTrans + str100.Substring(0, 6);
                #endregion
                #region 各业务字段的赋值
                // Widths are posid 8, operid 8, shopid 4, trans 2, amount 12, old_date 8,
                // old_reference 12, old_trace 6, order_no 30, pay_code 30 and lrc 3, for 123
                // characters in all. PadLeft and PadRight only pad, so a PosID or OperID longer
                // than 8 characters would lengthen the string and shift every later field.
                bank232.posid = input.PosID.Trim().PadLeft(8, ' ');
                bank232.operid = input.OperID.Trim().PadLeft(8, ' ');
                bank232.shopid = Space(4);
                // The amount is in cents, zero-padded to 12 digits: 12.34 becomes 1234 and then
                // "000000001234".
                bank232.amount = strAmount;
                // The original-transaction fields start blank and are filled only by the
                // cancel/return branch below.
                bank232.old_date = Space(8);
                bank232.old_reference = Space(12);
                bank232.old_trace = Space(6);
                bank232.order_no = newTrans.PadRight(30, ' ');
                bank232.pay_code = Space(30);
                bank232.lrc = strLRC.ToString();
                #endregion
                // Maps the code letter to the terminal's two-digit trans value and records the
                // kind on the result: C→01, same-day D/R→02, later D/R→09, I→03, S→14, P→12, A→90,
                // L→15.
                switch (ls_transType)
                {
                    case "C":   //消费
                        bank232.trans = "01";
                        bank232Out.TransType = TransType.Pay;
                        break;
                    case "D":   //退货 或者 撤销
                    case "R":
                        // Memo must follow the layout this class returns on success,
                        // "银联/voucher/reference". Part 1 is used for a same-day cancel and part 2
                        // for a later return. A Memo with too few parts throws, and the outer
                        // catch reports it.
                        if (input.Memo.Length > 0)
                        {
                            String[] StrMemos = input.Memo.Split(new char[] { '/' });

                            DateTime curTime = System.DateTime.Now;
                            DateTime opDate = curTime.Date;
                            DateTime posOptime = input.OperDate.Date;
                            // Counts whole days between today and the original operation date. A
                            // count of 0 means the same calendar day and sends a cancel ("02")
                            // with the original voucher zero-padded to 6. Any other count,
                            // including a negative one from a future OperDate, sends a return
                            // ("09") with the original date and reference.
                            int DIfferenceDays = opDate.Subtract(posOptime).Days;
                            if (DIfferenceDays >= 0 && DIfferenceDays < 1)
                            {
                                bank232.trans = "02";
                                bank232.old_trace = StrMemos[1].PadLeft(6, '0');
                                bank232Out.TransType = TransType.Cancel;
                            }
                            else
                            {
                                bank232.trans = "09";
                                bank232.old_date = posOptime.ToString("yyyyMMdd");
                                bank232.old_reference = StrMemos[2].PadLeft(12, ' ');
                                bank232Out.TransType = TransType.Return;
                            }
                        }
                        else
                        {
                            // An empty Memo ends the call here, before anything is sent to the
                            // terminal.
                            bank232Out.Response = 0;
                            bank232Out.MessageText = "Memo信息有误";
                            return bank232Out;
                        }
                        break;
                    case "I": //查余
                        bank232.trans = "03";
                        bank232Out.TransType = TransType.Query;
                        break;
                    case "S":   //结算
                        bank232Out.TransType = TransType.Settle;
                        bank232.trans = "14";
                        break;
                    case "P":
                        bank232.trans = "12";
                        // A non-blank ReferenceNo reprints that transaction, its number passed
                        // through Util.fun with width 6 and fill '0'. A blank one sends "000000"
                        // and records PrintLast.
                        if (!(String.IsNullOrEmpty(input.ReferenceNo.Trim())))
                        {
                            bank232Out.TransType = TransType.PrintTheTrans;

                            bank232.old_trace = Util.fun(input.ReferenceNo.Trim(), 6, '0', true);
                        }
                        else
                        {
                            bank232Out.TransType = TransType.PrintLast;
                            bank232.old_trace = "000000";
                        }

                        break;
                    case "A":   //签到
                        bank232Out.TransType = TransType.SignIn;
                        bank232.trans = "90";
                        break;
                    case "L":   //查询
                        bank232Out.TransType = TransType.lookup;
                        bank232.trans = "15";
                        break;
                    default:
                        bank232Out.MessageText = "没有此交易类型";
                        return bank232Out;
                }
                //建行版多了一个参考号冲正使用的订单号，15+15=30
                String byteStr = bank232.posid + bank232.operid + bank232.shopid +
                bank232.trans + bank232.amount + bank232.old_date + bank232.old_reference +
                bank232.old_trace + bank232.order_no + bank232.pay_code + bank232.lrc;
                // The reply buffer starts as 1048 spaces to give the native side room to write
                // into. The offsets below need a reply of at least 206 bytes; a shorter one throws
                // and is reported by the outer catch.
                StringBuilder pointerout = new StringBuilder(Space(1048));
                // Only the native call is guarded here, so a load or call failure returns "银联接口异常"
                // without parsing a reply, and Response stays 0.
                try
                {
                    GLog.WriteLog("银联接口入参:" + byteStr);
                    mispos(byteStr, pointerout);
                    GLog.WriteLog("银联接口出参:" + pointerout.ToString());
                }
                catch (Exception e)
                {

                    bank232Out.MessageText = "银联接口异常，" + e.Message;
                    GLog.WriteLog("银联接口异常，" + e.Message);
                    return bank232Out;
                }
                // Re-encoding to GB2312 bytes makes the offsets count bytes, not characters: each
                // Chinese character in the reply takes two positions.
                Encoding ascii = System.Text.Encoding.GetEncoding("GB2312");
                byte[] by_return = ascii.GetBytes(pointerout.ToString());

                string return_flag = ascii.GetString(by_return, 0, 2);
                if (return_flag == "00")
                {	///交易成功		
                    // Bytes 203–205 hold the echoed check code. A mismatch means the reply does
                    // not belong to this request, so it is refused even though the terminal
                    // reported "00".
                    string return_lrc = ascii.GetString(by_return, 203, 3);
                    if (return_lrc == strLRC)//对传入参数，和传出参数的校验码进行比较
                    {
                        // Only payment, cancel and return read card data: bytes 10–39 hold the
                        // card number, 40–45 the voucher number and 153–164 the reference number.
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            string returnV = ascii.GetString(by_return, 10, 30).Trim();
                            // A blank card number, or thirty F's, becomes nineteen 9s. Anything of
                            // 20 or more characters is then cut to its first 20, which leaves the
                            // nineteen 9s unchanged.
                            if (returnV.Trim().Length == 0 || returnV.Trim() == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                            {
                                returnV = "9999999999999999999";
                            }
                            if (returnV.Length >= 20)
                            {
                                returnV = returnV.Substring(0, 20).Trim();
                            }
                            string voucher_no = ascii.GetString(by_return, 40, 6);
                            string refrence_no = ascii.GetString(by_return, 153, 12);
                            String delemo = "";
                            // Builds the Memo as "银联/voucher/reference". Cancel and return later
                            // split it on '/' and read parts 1 and 2.
                            delemo = "银联" + "/" + voucher_no + "/" + refrence_no;
                            bank232Out.Response = 1;
                            bank232Out.CardNo = returnV;
                            bank232Out.Amount = input.Amount;
                            bank232Out.ReferenceNo = refrence_no;
                            bank232Out.PrintFile = filePath;
                            bank232Out.OperID = input.OperID;
                            bank232Out.OperName = input.OperName;
                            bank232Out.Memo = delemo;
                            bank232Out.MessageText = "";
                            return bank232Out;
                        }
                        else
                        {
                            // For query, sign-in, settle, print and lookup there is no card data,
                            // so the result carries amount 0 and reference "000000".
                            bank232Out.Response = 1;
                            bank232Out.CardNo = "";
                            bank232Out.Amount = 0;
                            bank232Out.ReferenceNo = "000000";
                            bank232Out.PrintFile = filePath;
                            bank232Out.OperID = input.OperID;
                            bank232Out.OperName = input.OperName;
                            bank232Out.Memo = "";
                            bank232Out.MessageText = "";
                            return bank232Out;
                        }
                    }
                    else
                    {
                        bank232Out.Response = 0;
                        bank232Out.MessageText = "传入数据和传出数据的校验码不一致";
                        return bank232Out;
                    }
                }
                else
                {
                    // On a non-"00" reply, bytes 70–109 hold the terminal's error text; Response
                    // stays 0 and control reaches the final return.
                    bank232Out.Response = 0;
                    bank232Out.MessageText = ascii.GetString(by_return, 70, 40);
                }
            }
            catch (Exception ep)
            {
                bank232Out.MessageText = "银联接口异常，" + ep.Message;
                return bank232Out;
            }
            return bank232Out;
        }

        /// <summary>
        /// Builds a run of count spaces, e.g. Space(4) gives "    " and Space(0) gives an empty
        /// string.
        /// </summary>
        protected string Space(int count)
        {
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }

        /// <summary>
        /// Returns the last num characters, e.g. ("abc/999", 3) gives "999". A string no longer
        /// than num comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int index = 0;
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);
            }
            return str;
        }
    }
}
