/*
 * Turns a point-of-sale request into a fixed-width record, sends it through one native call, and
 * maps the reply back to a BankParm. Request picks a one-letter code from the transaction type and
 * passes it to CallMeth. CallMeth fills MIS_POS_STR with space-padded fields built by fun and
 * Space, deletes the previous receipt file, calls BankTrans, and then reads MIS_POS_RESTR. On
 * success for payments, cancels and returns, CallMeth packs pay type, reference, terminal, trade
 * number and 12-digit amount into Memo, separated by '/'. A later cancel or return splits that
 * same Memo to find the original transaction.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 工行MISPOS支付接口
    /// </summary>
    public class Bank312 : BankBase
    {
        /// <summary>
        /// Request record passed by reference to BankTrans. With no layout attribute a C# struct is
        /// laid out sequentially, so the field order here is the order the native side reads. With
        /// the Ansi char set each char goes out as one byte, and SizeConst fixes each field's
        /// width. Fields that CallMeth does not set for a given code are left unassigned.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] posid;        //商户号，ifnull=" "
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] operid;       //操作员,ifnull=" "
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] trans;        //交易类型,"20":二维码消费,"21":支付宝,"10":累计交易查询, "14":结算, "13":打印上一笔交易.."C" "D" "R"
            //"04"：信用卡预授权取消.."A" "09":POS参数下载 "P"打印交易    "04":银联卡撤销(无密码)"F":游戏兑换 "X":发送openID给V1.0.1用户,发送格式："SE",后面的openID或者主扫码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] amount;       //交易金额.15.2,ifnull=" "，在MISPOS中发生错误时调用ErrorShow()的.//V1.0.1//反OpenID时，传入18个字符原openID，取amount值
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipsAmount;   //小费金额,可填充0
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] old_date;     //原交易日期yyyymmdd,ifnull=" "(撤消/退货需要)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] old_reference;//原交易参考号(撤消/退货需要)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] PreAuthNo;    //预授权完成请求(PreAuthFinish)必填  --原授权号用的字段
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerNo;        //原终端号必填
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] PayNo;        //退货交易方式标志:0 磁卡另计;1 磁卡重刷；2 手输卡号；3 用中转密钥加密卡号(银联有部分退货不需卡号在MIS机具内)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;       //磁道2数据(退货交易需要)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;       //磁道3数据(缺省，发送时参加发送)   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] QRCode;    //付款码(条形码)，传ASCII码  发生错误弹出的错误号放在此变量   发送openID紧此放第一个openID，两个OpenID用#/#隔开先
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] QRTradeNo;     //退货交易时的原支付宝交易流水  //V1.0.1//发送openID紧此放第二个openID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] QRCardNo;     //退货交易时的原支付宝卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] Order;        //MIS和后台约定，填GMC单号(MIS机具回传这个字段完成)
        }

        /// <summary>
        /// Reply record filled by BankTrans. CallMeth reads only some of these fields, turning each
        /// into a string and stripping trailing '\0' and spaces so the fixed-width padding does not
        /// reach the caller.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] resp_code;     //Mis返回代码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] bank_code;    //发卡行标识
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] card_no;      //卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] expr;         //有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] reference;    //参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] trace;        //MIS终端自动生成受理方系统跟踪号6位
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] amount;       //交易金额,12为右对齐
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] resp_chin;    //响应码中文(含错误信息)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] QRTradeNo;     //交易流水,退货需要
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] UserNo;       //操作员 号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerNo;      //终端号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;     //交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] szAuthNo;     //授权码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
            public char[] szDateTime;   //交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] realAmount;//反扫真实交易金额(对于扫码反扫)
        }

        /// <summary>
        /// The single native entry point; request and reply both go by reference. The uint it
        /// returns is not read, and CallMeth judges the outcome only from resp_code. An exception
        /// raised while loading the library or marshalling the records is caught in CallMeth.
        /// </summary>
        [DllImport(@"c:\gmc\ICBCMIS.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        private static extern uint BankTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);
        public Bank312()
        {
            this.BankCode = "312";
            this.BankName = "工行MISPOS支付接口V1.0.1";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps each supported TransType to the one-letter code that CallMeth switches on; both
        /// print types share "P". Unlisted types get a reply that carries only a message.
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
                case TransType.lookup:
                    return CallMeth(input, "F");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Right-pads str with spaces to len and returns its characters, e.g. fun(4, "AB") gives
        /// 'A', 'B', ' ', ' '.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, ' ').ToCharArray();
        }

        /// <summary>
        /// Builds the request for one code, calls the native function once and maps the reply.
        /// bp_ret starts with Response 0 and is returned unchanged on every early exit, so the
        /// caller sees a failure with MessageText set, except for the same-day amount mismatch,
        /// which only shows a message box.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bp_ret = new BankParm();
            MIS_POS_STR aa_str_input = new MIS_POS_STR();                    //发送
            MIS_POS_RESTR aa_str_output = new MIS_POS_RESTR();                  //返回
            string ls_printName = string.Empty;                    //客户联打印
            string ls_paytype = "银联卡";
            bp_ret.Response = 0;
            string ls_DealMoney = string.Empty;

            // PosID and OperID must be at most 8 characters after trimming, because a longer one
            // gives Space a negative count and PadLeft throws.
            string str_PosID = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string str_OperID = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

            aa_str_input.posid = new char[8];
            aa_str_input.posid = fun(8, str_PosID);
            aa_str_input.operid = new char[8];
            aa_str_input.operid = fun(8, str_OperID);

            // Receipt file path. It is deleted before each native call and reported as PrintFile
            // after a successful one.
            string ls_filePath = @"c:\gmc\P_TackSingle.txt";

            switch (ls_transType)
            {
                case "C":
                    bp_ret.TransType = TransType.Pay;
                    // The amount is sent as whole cents, zero-padded to 12 digits: 12.34 becomes
                    // 1234 and then "000000001234". The same string stays in ls_DealMoney so it
                    // can be stored in Memo.
                    int intAmt = Convert.ToInt32(input.Amount * 100);
                    ls_DealMoney = intAmt.ToString().PadLeft(12, '0');  //实际交易金额
                    aa_str_input.amount = fun(12, ls_DealMoney);
                    // A pay code means a scanned code payment with transaction code "20", and
                    // Util.confirmPayType must recognise it or the call stops before the native
                    // call. Without a code the request is a card payment with transaction code
                    // "05".
                    if (!string.IsNullOrEmpty(input.PayCode))
                    {
                        ls_paytype = Util.confirmPayType(input.PayCode);
                        if (string.IsNullOrEmpty(ls_paytype) || ls_paytype == "")
                        {
                            bp_ret.MessageText = "只支持微信支付宝银联二维码！";
                            return bp_ret;
                        }
                        aa_str_input.QRCode = fun(100, input.PayCode.Trim() + Space(100 - input.PayCode.Trim().Length));
                        aa_str_input.trans = fun(2, "20");
                    }
                    else
                    {
                        ls_paytype = "银联卡";
                        aa_str_input.trans = fun(2, "05");
                    }

                    break;
                case "D":
                case "R":
                    bp_ret.TransType = TransType.Cancel;
                    // TotalDays counts whole days from the original transaction's date to today;
                    // both sides use Date, so the time of day does not matter. A value of 0
                    // selects a same-day cancel. Any other value, including a negative one from a
                    // future OperDate, selects a return that carries the original date and
                    // terminal.
                    DateTime dt = System.DateTime.Now.Date;
                    DateTime tranDate = input.OperDate.Date;
                    // The date is built as year, then month and day padded to two digits, e.g.
                    // month 3 becomes "03".
                    string tranDateStr = tranDate.Year.ToString() + tranDate.Month.ToString().PadLeft(2, '0') + tranDate.Day.ToString().PadLeft(2, '0');
                    TimeSpan ts = dt - tranDate;
                    int TotalDays = ts.Days;  //交易日后的天数(当天为撤销)
                    ls_DealMoney = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');  //实际交易金额
                    aa_str_input.amount = fun(12, ls_DealMoney);
                    // Memo is the string this method built on success for the original
                    // transaction: pay type, reference, terminal ID, code trade number and
                    // 12-digit amount, in that order. ls_s[1] through ls_s[4] index those parts.
                    string[] ls_s = input.Memo.Split('/');
                    ls_paytype = ls_s[0];
                    if (ls_paytype == "银联卡" || ls_paytype == "银行卡")
                    {
                        aa_str_input.trans = fun(2, "04");
                        if (TotalDays >= 0 && TotalDays < 1)
                        {
                            // The comparison is against the 12-digit amount from the original
                            // Memo, so a same-day cancel must be for the full amount. A mismatch
                            // shows a message box and returns with Response 0 and no MessageText.
                            if (ls_DealMoney != ls_s[4])//ls_s[4]为交易金额 
                            {
                                MessageBox.Show("当天发起退货,只支持全退,请按单全退！");
                                return bp_ret;
                            }
                            bp_ret.TransType = TransType.Cancel;
                            aa_str_input.old_reference = fun(8, ls_s[1].ToString());
                        }
                        else
                        {
                            bp_ret.TransType = TransType.Return;
                            aa_str_input.old_reference = fun(8, ls_s[1].ToString());
                            aa_str_input.old_date = fun(8, tranDateStr);
                            aa_str_input.TerNo = fun(15, ls_s[2].ToString());
                        }
                    }
                    else
                    {
                        // Refunds for any pay type other than the two card labels go out as code
                        // "21", with the original trade number from Memo and a fixed card number
                        // of "0000".
                        aa_str_input.trans = fun(2, "21");
                        aa_str_input.QRTradeNo = fun(100, ls_s[3]);
                        aa_str_input.QRCardNo = fun(4, "0000");
                    }
                    break;
                case "I":
                    bp_ret.TransType = TransType.Query;
                    aa_str_input.trans = fun(2, "10");
                    break;
                case "0":
                    bp_ret.TransType = TransType.Settle;
                    aa_str_input.trans = fun(2, "14");

                    break;
                case "P":
                    bp_ret.TransType = TransType.PrintLast;
                    aa_str_input.trans = fun(2, "13");
                    // ReferenceNo is zero-padded on the left to 8 characters, e.g. "123" becomes
                    // "00000123".
                    aa_str_input.old_reference = fun(8, input.ReferenceNo.ToString().PadLeft(8, '0'));
                    break;
                case "A":
                    bp_ret.TransType = TransType.SignIn;
                    aa_str_input.trans = fun(2, "09");
                    break;
                default:
                    bp_ret.MessageText = "没有此交易类型";
                    return bp_ret;
            }

            try
            {
                // Removing the old receipt first means the path reported on success cannot point
                // to a file left over from an earlier call.
                if (System.IO.File.Exists(ls_filePath))
                {
                    System.IO.File.Delete(ls_filePath);
                }

                // Both records are logged around the call. Any exception from logging, from
                // loading the library or from the call itself becomes "interface exception" text
                // and a failed reply.
                GLog.GetTData(aa_str_input, "传入数据:");
                BankTrans(ref aa_str_input, ref aa_str_output);
                GLog.GetTData(aa_str_output, "传出数据:");
            }
            catch (Exception err)
            {
                bp_ret.MessageText = @"银联接口异常:" + err.Message;
                return bp_ret;
            }
            string ls_respchnn = new string(aa_str_output.resp_chin).TrimEnd('\0').Trim();
            string ls_respCode = new string(aa_str_output.resp_code).TrimEnd('\0').Trim();
            // "00" is the only response code treated as success.
            if (ls_respCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_cardNo = new string(aa_str_output.card_no).TrimEnd('\0').Trim();
                    // An empty card number is replaced by a 19-digit placeholder.
                    if (ls_cardNo.Trim() == "") ls_cardNo = "9999999999999999999";
                    // The reference is right-padded with '0' to 8 characters, e.g. "1234" becomes
                    // "12340000".
                    string ls_ref = new string(aa_str_output.reference).TrimEnd('\0').Trim().PadRight(8, '0');
                    string ls_posid = new string(aa_str_output.TerNo).TrimEnd('\0').Trim();
                    string ls_tradeNo = new string(aa_str_output.QRTradeNo).TrimEnd('\0').Trim();
                    // This is the Memo layout that the D/R branch reads back:
                    // paytype/reference/terminal/tradeNo/amount. For example, a payment of 12.34
                    // ends in "/000000001234".
                    string ls_psam = ls_paytype + "/" + ls_ref + "/" + ls_posid + "/" + ls_tradeNo+"/"+ ls_DealMoney;
    
                    bp_ret.Response = 1;
                    bp_ret.CardNo = ls_cardNo;
                    // Amount echoes the requested amount, not the amount field of the reply.
                    bp_ret.Amount = input.Amount;
                    if (string.IsNullOrEmpty(ls_ref))
                    {
                        bp_ret.ReferenceNo = "123456";
                    }
                    else
                    {
                        bp_ret.ReferenceNo = ls_ref;
                    }
                    bp_ret.PrintFile = ls_filePath;
                    bp_ret.OperID = input.OperID;
                    bp_ret.OperName = input.OperName;
                    bp_ret.Memo = ls_psam;
                    bp_ret.MessageText = "";

                }
                else
                {
                    // Query, settlement, print and sign-in replies report success with an empty
                    // card, reference and Memo and an amount of zero.
                    bp_ret.Response = 1;
                    bp_ret.CardNo = "";
                    bp_ret.Amount = 0;
                    bp_ret.ReferenceNo = "";
                    bp_ret.PrintFile = ls_filePath;
                    bp_ret.OperID = input.OperID;
                    bp_ret.OperName = input.OperName;
                    bp_ret.Memo = "";
                    bp_ret.MessageText = "";

                }
            }
            else
            {
                // The failure text is the response code followed directly by the reply's message
                // text.
                bp_ret.MessageText = @"交易失败，响应码：" + ls_respCode + ls_respchnn;
            }
            return bp_ret;
        }

        /// <summary>
        /// Returns count spaces. count must not be negative, because PadLeft throws on a negative
        /// width.
        /// </summary>
        protected string Space(int count)
        {
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }

        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it is not longer, e.g.
        /// ("ABCDEFG", 3) gives "EFG".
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
