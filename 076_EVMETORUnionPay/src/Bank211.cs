/*
 * Maps each requested transaction kind to a letter code and builds a fixed-width plain-text
 * request from a set of slots. The slots are a four-digit transaction code, a 12-digit zero-padded
 * cent amount, date, reference, trace and two six-character slots, then three random digits and
 * 100 spaces; unused slots are filled with spaces. The request goes to the native bankall export,
 * and the reply is read back from a 1024-character buffer and copied to returnbank.txt. The reply
 * is converted to GB2312 bytes, whose first two characters are the response code. On "00" a
 * purchase, cancel or return is sliced at fixed byte offsets into card number, check number and
 * trace, and the last two are stored in Memo for a later cancel or return.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Web;
namespace EVMETOR.UnionPay
{
    public class Bank211 : BankBase
    {
        /// <summary>
        /// With no CallingConvention given, the import uses the platform default, which is stdcall
        /// on 32-bit Windows.
        /// </summary>
        [DllImport(@"c:\gmc\posinf.dll", EntryPoint = "bankall")]
        private static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);


        public Bank211()
        {
            BankCode = "211";
            BankName = "智能终端MISPOSV1.2";
        }

        /// <summary>
        /// 接收终端返回的响应报文数据
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>  
            /// 交易类型代码
            /// </summary>  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string txn_type;
            /// <summary>  
            /// 交易金额
            /// </summary>  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;
            /// <summary>  
            /// 交易日期 
            /// </summary>  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;
            /// <summary>  
            /// 系统参考号 
            /// </summary>  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;
            /// <summary>  
            /// 交易流水号
            /// </summary>  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;
            /// <summary>  
            /// 商户信息
            /// </summary>  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number1;
            /// <summary>  
            /// 保存接收POS数据LRC验证结果
            /// </summary>  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;
            /// <summary>  
            /// 保存响应码
            /// </summary>  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;

            /// <summary>  
            /// 503未使用区，保留
            /// </summary>  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string mis_no;
        }
        /// <summary>
        /// Uses the same mapping as the other bank classes: PrintLast and PrintTheTrans share "P",
        /// and Settle uses the digit zero. Unknown kinds get a BankParm carrying only a message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    #region 消费
                    return CallMeth(input, "C");
                #endregion
                case TransType.Cancel:
                    #region 撤销
                    return CallMeth(input, "D");
                #endregion
                case TransType.Return:
                    #region 退货
                    return CallMeth(input, "R");
                #endregion
                case TransType.Query:
                    #region 查询
                    return CallMeth(input, "I");
                #endregion
                case TransType.SignIn:
                    #region 签到
                    return CallMeth(input, "A");
                #endregion
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    #region 打印交易
                    return CallMeth(input, "P");
                #endregion
                case TransType.Settle:
                    #region 结算
                    return CallMeth(input, "0");
                default:
                    BankParm bankParm = new BankParm();
                    bankParm.MessageText = "没有此接口";
                    return bankParm;
                    #endregion
            }
        }


        /// <summary>
        /// Builds the fixed-width request, calls the DLL and decodes the reply. Unlike the Base64
        /// variant, exceptions from the receipt deletion or the native call are rethrown, so the
        /// caller gets an exception instead of a BankParm.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm res = new BankParm();
            MIS_POS_STR pos_to_mis = new MIS_POS_STR();
            string obj_in_str = string.Empty;
            res.Response = 0;
            string amt = string.Empty;
            //流水号：三位系统跟踪号（000-999）
            string traceno = string.Empty;
            // An ID longer than 8 characters after trimming gives Space a negative count, which
            // throws before any request is sent.
            string pos_id = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string ope_code = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            // The receipt file at this fixed path is deleted before each call, and its path is
            // returned in PrintFile on success.
            string PrintPath = @"c:\gmc\bank\receipt.txt";
          
            #region 设置请求相关变量
            DateTime now = DateTime.Now;
            string requestTime = now.Year.ToString() +
                        now.Month.ToString().PadLeft(2, '0') +
                        now.Day.ToString().PadLeft(2, '0');
            requestTime += now.Hour.ToString().PadLeft(2, '0') + now.Minute.ToString().PadLeft(2, '0') +
                            now.Second.ToString().PadLeft(2, '0');
            // Twelve zeros by default; the return branch replaces this with the eight-digit date
            // of the original sale.
            string STAN = "".PadRight(12, '0');
            string field_62 = Util.Space(1024);
            StringBuilder o_field_62 = new StringBuilder();
            o_field_62.Append(field_62);
            string fChar = "";//静默文
            Random rd = new Random();
            // Produces three digits, each from 0 to 8 because Random.Next(9) excludes 9; "407" is
            // one possible result.
            while (fChar.Length < 3)
            {
                fChar = fChar + rd.Next(9);
            }
            #endregion
            switch (ls_transType)
            {
                #region 消费
                case "C":
                    res.TransType = TransType.Pay;
                    amt = Convert.ToInt32(input.Amount * 100).ToString();
                    // The amount becomes cents and is padded to 12 digits, so 12.34 becomes
                    // "000000001234". Rounding is to nearest with ties to even, and values beyond
                    // Int32 throw.
                    amt = amt.PadLeft(12, '0');

                    pos_to_mis.txn_type = "0100";
                    pos_to_mis.tr_amount = amt;
                    //交易类型代码|交易金额|交易日期|系统参考号4|交易流水号|商户信息|静默文|条码
                    field_62 = string.Concat(pos_to_mis.txn_type, pos_to_mis.tr_amount, Space(8), Space(12), Space(6), Space(6), fChar, Space(100));
                    break;
                #endregion
                #region 撤销和退货
                case "D":
                case "R":
                    res.TransType = TransType.Cancel;
                    DateTime currentTime = DateTime.Now;
                    DateTime date1 = currentTime.Date;
                    DateTime date2 = input.OperDate.Date;
                    requestTime = date2.Year.ToString() +
                            date2.Month.ToString().PadLeft(2, '0') +
                            date2.Day.ToString().PadLeft(2, '0');
                    STAN = date2.Year.ToString() +
                          date2.Month.ToString().PadLeft(2, '0') +
                          date2.Day.ToString().PadLeft(2, '0');
                    requestTime += date2.Hour.ToString().PadLeft(2, '0') + date2.Minute.ToString().PadLeft(2, '0') +
                            date2.Second.ToString().PadLeft(2, '0');
                    // The gap is in whole days: 0 cancels a sale from today; 1 or more, or a
                    // negative gap for a future date, takes the return branch.
                    TimeSpan span = date1 - date2;
                    Int32 daySpan = span.Days;

                    amt = Convert.ToInt32(input.Amount * 100).ToString();
                    amt = amt.PadLeft(12, '0');

                    if (daySpan >= 0 && daySpan < 1)
                    {
                        res.TransType = TransType.Cancel;

                        pos_to_mis.txn_type = "0001";
                        // Memo is expected as "checkNo/Trace" from an earlier success. [0] fills
                        // the trade number and [1] the reference, and a Memo without '/' throws
                        // outside any try block.
                        String[] retrieveData = input.Memo.Split('/');
                        pos_to_mis.mis_trade_number = retrieveData[0].ToString();
                        pos_to_mis.ref_no = retrieveData[1].ToString();
                        pos_to_mis.tr_amount = amt;
                        //消费类型	交易金额	交易日期	系统参考号	原流水号	终端编号	商户编号	静默文	各种条码
                        field_62 = pos_to_mis.txn_type + pos_to_mis.tr_amount + Space(8) + Space(12) + pos_to_mis.mis_trade_number + Space(6) + fChar + Space(100);
                    }
                    else
                    { // 跨天的 退货
                        res.TransType = TransType.Return;

                        pos_to_mis.txn_type = "0002";
                        String[] retrieveData = input.Memo.Split('/');
                        pos_to_mis.mis_trade_number = retrieveData[0].ToString();
                        pos_to_mis.ref_no = retrieveData[1].ToString();
                        pos_to_mis.tr_amount = amt;
                        // A return sends the original sale date and reference number where the
                        // cancel request leaves blanks.
                        field_62 = pos_to_mis.txn_type + pos_to_mis.tr_amount + STAN + pos_to_mis.ref_no + Space(6) + Space(6) + fChar + Space(100);
                    }
                    break;

                #endregion
                #region 查询
                case "I":
                    res.TransType = TransType.Query;
                    pos_to_mis.txn_type = "0003";
                    field_62 = pos_to_mis.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + Space(6) + fChar + Space(100);
                    break;
                #endregion
                case "0":
                    res.TransType = TransType.Settle;
                    pos_to_mis.txn_type = "0008";
                    field_62 = pos_to_mis.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + Space(6) + fChar + Space(100);
                    break;
                #region 打印
                case "P":
                    res.TransType = TransType.PrintLast;
                    pos_to_mis.txn_type = "0004";
                    #region 打印交易明细
                    // A null ReferenceNo throws here. When one is given, it takes the
                    // six-character slot after the reference slot; otherwise all slots are blank.
                    if (input.ReferenceNo.Length > 0)
                    {
                        pos_to_mis.ref_no = input.ReferenceNo;

                        field_62 = pos_to_mis.txn_type + Space(12) + Space(8) + Space(12) + pos_to_mis.ref_no + Space(6) + fChar + Space(100);
                    }
                    else
                    {
                        field_62 = pos_to_mis.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + Space(6) + fChar + Space(100);
                    }
                    #endregion
                    break;
                #endregion
                case "A":
                    res.TransType = TransType.SignIn;
                    pos_to_mis.txn_type = "0005";
                    #region 签到
                    field_62 = string.Concat(pos_to_mis.txn_type, Space(12), Space(8), Space(12), Space(6), Space(6), fChar, Space(100));
                    #endregion
                    break;
                default:
                    res.MessageText = "没有此交易类型";
                    return res;
            }
            try
            {

                if (File.Exists(PrintPath))
                {
                    File.Delete(PrintPath);
                }
                GLog.WriteLog("请求" + field_62.ToString());
                StringBuilder sf = new StringBuilder(field_62);
                // The numeric result is ignored; only the text written into o_field_62 decides the
                // outcome.
                uint a = bankall(sf, o_field_62);
            }
            catch (Exception ex)
            {
                // Rethrowing lets the exception leave CallMeth, so no BankParm is returned for
                // this call.
                throw ex;
            }
            field_62 = o_field_62.ToString();
            GLog.WriteLog("返回" + field_62.ToString());
            if (field_62.Length < 1)
            {
                res.MessageText = "返回的长度为0";
                return res;
            }
            // Offsets below count GB2312 bytes, so each Chinese character in the reply takes two
            // positions.
            Encoding encoder = Encoding.GetEncoding("GB2312");

            byte[] aftergb = encoder.GetBytes(field_62);
            // A reply of a single byte makes this two-byte read throw ArgumentOutOfRangeException
            // to the caller.
            string aftergbstr = encoder.GetString(aftergb, 0, 2);
            if (File.Exists(System.Windows.Forms.Application.StartupPath + @"\returnbank.txt"))
            {
                File.Delete(System.Windows.Forms.Application.StartupPath + @"\returnbank.txt");
                File.WriteAllText(System.Windows.Forms.Application.StartupPath + @"\returnbank.txt", field_62 + "智能终端MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(System.Windows.Forms.Application.StartupPath + @"\returnbank.txt", field_62 + "智能终端MISPOS测试日志");
            }
          
            if (aftergbstr == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Bytes 6 to 25 hold the card number. A blank slot falls back to twenty nines,
                    // and replies shorter than 135 bytes throw at these slices.
                    string REFER_NO = encoder.GetString(aftergb, 6, 20).Trim();
                    if (REFER_NO.Length == 0)
                    {
                        REFER_NO = "99999999999999999999";
                    }

                    // Bytes 30 to 35 give the check number and bytes 123 to 134 the trace.
                    // Together they form the Memo that a cancel or return splits on '/'.
                    string checkNo = encoder.GetString(aftergb, 30, 6);
                    string Trace = encoder.GetString(aftergb, 123, 12);
                    string memo = checkNo + "/" + Trace;

                    res.Response = 1;
                    res.CardNo = REFER_NO;
                    res.Amount = input.Amount;
                    res.ReferenceNo = checkNo;
                    res.PrintFile = PrintPath;

                    res.OperID = input.OperID;
                    res.OperName = input.OperName;
                    res.Memo = memo;
                    res.MessageText = "";
                }
                else
                {
                    // Query, settle, print and sign-in succeed with empty card and reference
                    // fields and a zero amount.
                    res.Response = 1;
                    res.CardNo = "";
                    res.Amount = 0;
                    res.ReferenceNo = "";
                    res.PrintFile = PrintPath;

                    res.OperID = input.OperID;
                    res.OperName = input.OperName;
                    res.Memo = "";
                    res.MessageText = "";
                }
            }
            else
            {
                // On failure the whole raw reply is shown, since this format has no table of
                // response texts.
                res.MessageText = "交易失败，响应信息：" + field_62;
            }
           

            return res;

        }
        #region 10045

        /// <summary>
        /// 生成指定数量的空格符
        /// </summary>
        /// <param name="count">空格数量</param>
        /// <returns>生成的空格符</returns>
        protected string Space(int count)
        {
            // A negative count makes PadLeft throw; zero returns an empty string.
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// 获取字符串后N位（如果字符串长度小于N，则返回整个字符串）
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="num">要截取的字符位置</param>
        /// <returns>截取后的字符串</returns>
        protected string GetLastStr(string str, int num)
        {
            // For example, ("123456", 4) returns "3456", while ("12", 4) returns "12" unchanged; a
            // null str throws.
            int index = 0;
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);
            }
            return str;
        }
        #endregion       
    }
}
