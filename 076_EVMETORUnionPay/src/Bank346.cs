/*
 * Drives a terminal through one native call, mispos: CallMeth builds a single fixed-width request
 * string and slices fields out of the fixed-width reply. Request maps each supported TransType to
 * a one-letter code. CallMeth turns that code into a two-digit trans value and fills the
 * MIS_POS_STR fields, whose concatenation order is the request layout. A three-digit random check
 * value goes out in lrc and must come back at reply byte 203, or the reply is rejected. Successful
 * payments and refunds write a '/'-separated Memo that the cancel and refund branch later splits
 * again.
 */
namespace EVMETOR.UnionPay
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// 邮储银联
    /// </summary>
    public class Bank346 : BankBase
    {
        /// <summary>
        /// The DLL is loaded from this fixed absolute path with ANSI strings, and the
        /// caller-allocated StringBuilder receives the reply.
        /// </summary>
        [DllImport(@"c:\gmc\bankpos.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern UInt32 mispos(string ls_str_in, StringBuilder ls_str_out);


        public Bank346()
        {
            this.BankCode = "346";
            this.BankName = "收银一体化MISPOS(建行版)V1.4.01";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Both print types share "P", which later picks reprint-last or reprint-one depending on
        /// whether ReferenceNo is set; unlisted types return without calling the terminal.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            BankParm bankParm = new BankParm();
            //寻找DLL的入口名，并传递相关参数到DLL中

            switch (input.TransType)//限定类型扩展
            {
                case TransType.Pay: return CallMeth(input, "C");//pay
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
                    bankParm.MessageText = "没有此接口";
                    return bankParm;
            }
        }

        /// <summary>
        /// Every failure leaves Response 0 with the reason in MessageText; exceptions anywhere in
        /// the body, such as a reply too short for an offset read below, end in the outer catch
        /// instead of reaching the caller.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankParm = new BankParm();

            MIS_POS_STR std_misout = new MIS_POS_STR();

            string ls_err;
            string ls_errmsg;
            string ls_recvline;

            string ls_cardno = null;

            string ls_amount;
            string ls_batchno;

            string ls_printfile = @"c:\gmc\Receipt.txt";
            string ls_PayType = "";
            try
            {
                bankParm.Response = 0;
                //出入参中的四个id字段统一为8位
                string ls_NO = input.PosID.Trim().PadLeft(8, ' ');
                string ls_op = input.OperID.Trim().PadLeft(8, ' ');
                // Amount goes out as twelve zero-padded cents: 12.34 becomes 1234 and then
                // "000000001234".
                int ol_amount = Convert.ToInt32(input.Amount * 100);
                string ls_amount1 = ol_amount.ToString().PadLeft(12, '0');

                //校验码规则 三位，按照随机生成方式
                string ls_moncheck = "";
                Random ran = new Random();
                // Each pass appends one digit from ran.Next(9), so 0 to 8, until there are three;
                // the reply must echo this exact value.
                while (ls_moncheck.Length < 3)
                {
                    ls_moncheck += ran.Next(9).ToString();
                }

                //流水唯一性规则 固定20位，自动生成时间戳+随机数
                string ls_order1;
                string ls_ordending = "";
                Random ran1 = new Random();
                while (ls_ordending.Length < 6)
                {
                    ls_ordending += ran1.Next(9).ToString();
                }
                // The order number is yyyyMMddHHmmss (14 characters) plus the six random digits,
                // 20 characters in all, later right-padded to the 30-character order_no field.
                ls_order1 = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                ls_order1 = ls_order1 + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
                ls_order1 = ls_order1 + ls_ordending.Substring(0, 6);

                //为参数结构体赋值
                std_misout.posid = ls_NO;//1
                std_misout.operid = ls_op;//2
                // Unused fields are filled with spaces of their fixed width so later offsets stay
                // correct; with ids of at most eight characters the request totals 123 characters.
                std_misout.shopid = Space(4);//5

                std_misout.amount = ls_amount1;//7
                std_misout.old_date = Space(8);//8
                std_misout.old_reference = Space(12);//9
                std_misout.old_trace = Space(6);//10
                std_misout.order_no = ls_order1.PadRight(30, ' ');//12
                std_misout.pay_no = Space(30);//13
                std_misout.lrc = ls_moncheck.ToString();
                ls_PayType = "银联卡";
                switch (ls_transType.ToString())
                {
                    case "C":
                        std_misout.trans = "01";
                        bankParm.TransType = TransType.Pay;
                        // A payment without PayCode is a card payment with trans "01". With a
                        // code, Util.confirmPayType must name a pay type, the code goes into
                        // pay_no and trans becomes "06".
                        if (string.IsNullOrEmpty(input.PayCode))
                        {
                            ls_PayType = "银联卡";
                            std_misout.trans = "01";
                            break;
                        }

                        ls_PayType = Util.confirmPayType(input.PayCode);
                        if (string.IsNullOrEmpty(ls_PayType) || ls_PayType == "")
                        {
                            bankParm.MessageText = "只支持微信支付宝银联二维码！";
                            return bankParm;
                        }
                        // A code longer than 30 characters after Trim makes the pad count
                        // negative; Space then throws and the outer catch returns the exception
                        // message.
                        std_misout.pay_no = input.PayCode.Trim() + Space(30 - input.PayCode.Trim().Length);

                        std_misout.trans = "06";

                        break;
                    case "D":
                    case "R":
                        // A null Memo throws here and lands in the outer catch, and an empty one
                        // gets the Memo error; day counts whole days from OperDate to today.
                        if (input.Memo.Length > 0)
                        {
                            string[] memos = input.Memo.Split('/');
                            System.TimeSpan d3 = DateTime.Now.Date - input.OperDate.Date;
                            int day = d3.Days;
                            // Same-day card payments use trans "02" with memos[1] as the six-digit
                            // old trace. Older ones, and a future OperDate where day is negative,
                            // use "09" with the original date and memos[2] as the 12-character
                            // reference. For cards the success branch stores the reply's batch
                            // field second and its amount field third, so those are the values
                            // taken here.
                            if (memos[0] == "银联卡")
                            {
                                if (day >= 0 && day < 1)
                                {
                                    std_misout.trans = "02";//当前交易
                                    std_misout.old_trace = memos[1].PadLeft(6, '0'); ;//上一笔交易的凭证号
                                    bankParm.TransType = TransType.Cancel;
                                    break;
                                }
                                std_misout.trans = "09";
                                std_misout.old_date = input.OperDate.Date.ToString("yyyyMMdd");
                                std_misout.old_reference = memos[2].PadLeft(12, ' ');
                                bankParm.TransType = TransType.Return;
                                break;
                            }
                            // Any non-card pay type uses trans "18", naming the original by date
                            // and by the order number stored second in Memo.
                            std_misout.trans = "18";
                            std_misout.old_date = input.OperDate.Date.ToString("yyyyMMdd");
                            std_misout.order_no = memos[1].PadRight(30, ' ');//12
                            bankParm.TransType = TransType.Return;
                            break;
                        }
                        else
                        {
                            bankParm.Response = 0;
                            bankParm.MessageText = "Memo信息有误";
                            return bankParm;
                        }
                    case "I":
                        std_misout.trans = "03";
                        bankParm.TransType = TransType.Query;
                        break;
                    case "S":
                        bankParm.TransType = TransType.Settle;
                        std_misout.trans = "14";
                        break;
                    case "P":
                        std_misout.trans = "12";
                        // A null ReferenceNo throws on Trim and ends in the outer catch.
                        if (!string.IsNullOrEmpty(input.ReferenceNo.Trim()))
                        {
                            bankParm.TransType = TransType.PrintTheTrans;
                            std_misout.old_trace = Util.fun(input.ReferenceNo.Trim(), 6, '0', true);
                            break;
                        }
                        bankParm.TransType = TransType.PrintLast;
                        std_misout.old_trace = "000000";
                        break;
                    case "A":
                        bankParm.TransType = TransType.SignIn;
                        std_misout.trans = "90";
                        break;
                    case "L"://银行可以定义
                        bankParm.TransType = TransType.lookup;
                        std_misout.trans = "15";
                        break;
                    default:
                        bankParm.MessageText = "没有此交易类型";
                        return bankParm;
                }

                //组拼字符串
                string ls_str_in = std_misout.posid +//POSID数字
                    std_misout.operid +
                    std_misout.shopid +
                    std_misout.trans +
                    std_misout.amount +
                    std_misout.old_date +
                    std_misout.old_reference +
                    std_misout.old_trace +
                    std_misout.order_no +
                    std_misout.pay_no +
                    std_misout.lrc;
                //调用接口
                StringBuilder ls_str_out = new StringBuilder(Space(1048));

                // The reply buffer was pre-filled with 1048 spaces to give the native side room;
                // failures to load or call the DLL, such as DllNotFoundException, are caught here
                // and returned as the interface error.
                try
                {
                    GLog.WriteLog("银联接口入参:" + ls_str_in);
                    mispos(ls_str_in, ls_str_out);
                    GLog.WriteLog("银联接口出参:" + ls_str_out.ToString());
                }
                catch (Exception ex)
                {
                    bankParm.MessageText = "银联接口异常，" + ex.Message;
                    GLog.WriteLog("银联接口异常，" + ex.Message);
                    return bankParm;
                }
                
                //处理出参
                Encoding encode = Encoding.GetEncoding("GB2312");
                // Fields are found by byte offset, so the reply is re-encoded to GB2312, where
                // each Chinese character takes two bytes and character positions would not line
                // up.
                byte[] outstr = encode.GetBytes(ls_str_out.ToString());


                // The first two bytes are the result code; only "00" is success, and any other
                // code takes its message from bytes 70 to 109.
                ls_err = encode.GetString(outstr, 0, 2);//错误代码

                //错误信息
                if (ls_err == "00")//00为成功
                {
                    // Bytes 203 to 205 must equal the lrc sent; a reply shorter than 206 bytes
                    // makes GetString throw, which the outer catch handles.
                    ls_recvline = encode.GetString(outstr, 203, 3);
                    if (ls_recvline == ls_moncheck)
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            // The card number is bytes 10 to 39; a blank value or thirty F's is
                            // replaced by nineteen nines, and a value of 20 or more characters is
                            // cut to its first 20.
                            ls_cardno = encode.GetString(outstr, 10, 30).Trim();//CARDNO
                            if (ls_cardno.Trim().Length == 0 || ls_cardno.Trim() == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")//CARDNO为全零或者全非
                            {
                                ls_cardno = "9999999999999999999";
                            }
                            if (ls_cardno.Length >= 20)
                            {
                                ls_cardno = ls_cardno.Substring(0, 20).Trim();
                            }
                            // The batch number is bytes 40 to 45 and the amount bytes 153 to 164;
                            // the amount text is also returned as ReferenceNo.
                            ls_batchno = encode.GetString(outstr, 40, 6);//批次号
                            ls_amount = encode.GetString(outstr, 153, 12);//交易金额
                            string CompoundValue = "";
                            // Card Memo is pay type/batch/amount, while code payments store pay
                            // type/order number, which the cancel branch reads back as memos[1].
                            if (ls_PayType == "银联卡")
                            {
                                CompoundValue = ls_PayType + '/' + ls_batchno+'/'+ls_amount;
                            }
                            else
                            {
                                CompoundValue = ls_PayType + '/' + ls_order1.Trim();
                            }
                            bankParm.Response = 1;
                            bankParm.CardNo = ls_cardno;
                            bankParm.Amount = input.Amount;
                            bankParm.ReferenceNo = ls_amount;
                            bankParm.PrintFile = ls_printfile;
                            bankParm.OperID = input.OperID;
                            bankParm.OperName = input.OperName;
                            bankParm.Memo = CompoundValue;
                            bankParm.MessageText = "";
                        }
                        else
                        {
                            // Query, settle, print, sign-in and lookup only report success: no
                            // card, zero amount and a fixed ReferenceNo of "000000".
                            bankParm.Response = 1;
                            bankParm.CardNo = "";
                            bankParm.Amount = 0m;
                            bankParm.ReferenceNo = "000000";
                            bankParm.PrintFile = ls_printfile;
                            bankParm.OperID = input.OperID;
                            bankParm.OperName = input.OperName;
                            bankParm.Memo = "";
                            bankParm.MessageText = "";
                        }
                    }
                    else
                    {
                        bankParm.Response = 0;
                        bankParm.MessageText = "传入数据和传出数据的校验码不一致";
                    }
                }
                else
                {
                    bankParm.Response = 0;
                    ls_errmsg = encode.GetString(outstr, 70, 40);
                    bankParm.MessageText = ls_errmsg;
                }
            }
            catch(Exception ex)
            {
                bankParm.MessageText = "银联接口异常，" + ex.Message;
                return bankParm;

                
            }

            return bankParm;
        }

        /// <summary>
        /// Returns count spaces; zero gives an empty string and a negative count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string strReturn = string.Empty.PadLeft(count, ' ');
            return strReturn;
        }

        /// <summary>
        /// Returns the last num characters of str, so ("1234567890", 6) gives "567890"; shorter
        /// strings are returned as they are.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int start = 0;
            if (str.Length > num)
            {
                start = str.Length - num;
                str = str.Substring(start, num);
            }
            return str;
        }

        /// <summary>
        /// Each field holds one fixed-width, already padded segment of the request, and CallMeth
        /// joins them in declaration order with no separators.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;
            public string operid;
            public string shopid;
            public string trans;
            public string amount;
            public string old_date;
            public string old_reference;
            public string old_trace;
            public string order_no;
            public string pay_no;
            public string lrc;
        }

    }
}
