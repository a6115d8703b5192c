/*
 * Drives a card terminal through the native CardTrans entry point of ydDll.dll. Request maps the
 * caller's TransType to a one-letter code, and CallMeth builds a 44-character request by hand for
 * that code. CallMeth passes the request and a reply buffer to the DLL, then reads the reply by
 * byte offsets under GB2312. A successful pay, cancel or return stores four slash-separated reply
 * fields in Memo, which a later cancel or return splits back to fill the original-transaction part
 * of its request. Each call that reaches the DLL first removes the receipt file and then
 * overwrites returnbank.txt with the raw reply.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;//文件处理

namespace EVMETOR.UnionPay
{
    public class Bank090 : BankBase
    {
        /// <summary>
        /// Holds field values only. The MarshalAs widths record the layout, but the struct is never
        /// passed to native code; CallMeth joins the fields it needs into a string itself.
        /// </summary>
        public struct MIS_POS_STR
        {
            /*交易类型
00 ＝ 签到
01 ＝ 消费
02 ＝ 消费冲正
03 ＝ 消费撤销
04 ＝ 余额查询
06 ＝ 结算
*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;

            /*账户类型
账户类型. 默认传入00 即可
*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string card_type;

            /*交易金额
交易金额(输入格式为以分为单位)
如果需要消费100元，请仅输入到“分”的位数 10000 
不足12位数字的交易金额，请使用0左补齐*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;

            /*交易日期
格式为 MMDD*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string txn_date;

            /*MIS系统交易跟踪号
必填，右补空格*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mistrace;

            /*POS系统交易流水号
同  MISTRACE */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string pctrace;

            /*参考号
退货交易时需要输入该字段, 不需要时，右补空格*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;

        }
        /// <summary>
        /// Both arguments are StringBuilders marshalled as ANSI: the first carries the request, and
        /// the second is the buffer the native side writes the reply into.
        /// </summary>
        [DllImport("c:\\00_ydMisDll\\ydDll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint CardTrans(StringBuilder MIS_POS_STR, StringBuilder ls_str_out);
        public Bank090()
        {
            this.BankCode = "090";
            this.BankName = "运达MISPOS(2016-08-25)";
        }
        /// <summary>
        /// Maps each TransType to the letter that CallMeth switches on. Unlisted types get a
        /// BankParm carrying only an error message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:      //消费
                    return CallMeth(input, "C");
                case TransType.Cancel:      //消费撤消
                    return CallMeth(input, "D");
                case TransType.Return:      //退货
                    return CallMeth(input, "R");
                case TransType.Query:      //查询
                    return CallMeth(input, "I");
                case TransType.SignIn:      //签到
                    return CallMeth(input, "A");
                case TransType.PrintLast:   //补打印上一笔POS小票
                case TransType.PrintTheTrans://打印某笔POS小票
                    return CallMeth(input, "P");
                case TransType.Settle:      //签退结算
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// Response starts at 0 and becomes 1 only on reply code "000000", so every earlier return
        /// is a failure.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm return_result = new BankParm();
            MIS_POS_STR MIS_POS_STR = new MIS_POS_STR();
            return_result.Response = 0;
            string ls_amt = string.Empty;

            string ls_file = "c:\\00_ydMisDll\\receipt.txt";

            string ls_str_in = "";
            // 刷卡数据信息, 最后一个双引号之前不能有空格
            string ls_str_out;
            ls_str_out = Util.Space(1024);
            // outstr starts with the text of ls_str_out and is the buffer CardTrans fills. It is
            // read back after the call.
            StringBuilder outstr = new StringBuilder();//初始化要执行的命令变量
            outstr.Append(ls_str_out);
            // card_type is always "00" and follows txn_type in every request except sign-in.
            MIS_POS_STR.card_type = "00"; //账户类型  默认为00
            switch (ls_transType)
            {
                case "C": //消费
                    return_result.TransType = TransType.Pay;
                    ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//把输入的金额转换为12位，不足的左边补0
                    MIS_POS_STR.tr_amount = ls_amt; //交易金额
                    MIS_POS_STR.txn_type = "01";    //交易类型=01
                    // The pay request is 2 + 2 + 12 + 28 = 44 characters, for example "01" + "00"
                    // + "000000001234" for 12.34, followed by 28 spaces.
                    ls_str_in = MIS_POS_STR.txn_type + MIS_POS_STR.card_type + ls_amt + Space(28);
                    break;
                case "D":
                case "R":// 退货  //消费撤消
                    // Cancel and return share one path; the original date chooses which one is
                    // sent.
                    return_result.TransType = TransType.Cancel;
                    DateTime dt2 = DateTime.Now;
                    DateTime inputdate = input.OperDate.Date;
                    //相差时间
                    TimeSpan ts = dt2.Date - inputdate;
                    // testday is the number of whole calendar days from OperDate to today: 0 for
                    // today, 1 for yesterday, negative for a future date.
                    int testday = ts.Days;//相差天数
                    ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//把输入的金额转换为12位，不足的左边补0
                    string[] s = input.Memo.Split('/');
                    // Memo must have at least four '/'-separated segments, as written by the
                    // success path below. Otherwise a message box is shown and the call fails with
                    // an empty MessageText before the DLL is reached.
                    if (s.Length > 3)
                    {
                        string tracenum = s[0].ToString();  //POS终端流水号
                        string batchnum = s[1].ToString();  //批次号
                        string autnum = s[2].ToString();    //授权码
                        string posid = s[3].ToString();    //终端POS编号
                        // Same-day originals send "02" and are reported as Cancel. Older or
                        // future-dated ones send "03" and are reported as Return.
                        if (testday >= 0 && testday < 1)//签退后一天以内可以撤消
                        {
                            return_result.TransType = TransType.Cancel;
                            MIS_POS_STR.txn_type = "02"; //交易类型=02
                        }
                        else
                        {
                            return_result.TransType = TransType.Return;
                            MIS_POS_STR.txn_type = "03"; //交易类型=03
                        }
                        // After the amount come terminal 4, trace 6, batch 6 and authorization 12,
                        // each right-padded with spaces. PadRight never truncates, so longer
                        // segments push the total past 44 characters. A stored memo's 4-byte
                        // terminal, 6-byte trace, 6-byte reference and 12-byte print segments fit
                        // these widths.
                        ls_str_in = MIS_POS_STR.txn_type + MIS_POS_STR.card_type + ls_amt + posid.PadRight(4, ' ') + tracenum.PadRight(6, ' ') + batchnum.PadRight(6, ' ') + autnum.PadRight(12, ' ');
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return return_result;
                    }
                    break;
                case "I":// 查询
                    return_result.TransType = TransType.Query;
                    MIS_POS_STR.txn_type = "04";
                    // Query and settlement send type, account type and 40 spaces, and sign-in
                    // sends type plus 42 spaces, so all three requests are 44 characters.
                    ls_str_in = MIS_POS_STR.txn_type + MIS_POS_STR.card_type + Space(40);
                    break;
                case "0":// 结算
                    return_result.TransType = TransType.Settle;
                    MIS_POS_STR.txn_type = "06";
                    ls_str_in = MIS_POS_STR.txn_type + MIS_POS_STR.card_type + Space(40);
                    break;
                case "A"://签到
                    return_result.TransType = TransType.SignIn;
                    MIS_POS_STR.txn_type = "00";
                    ls_str_in = MIS_POS_STR.txn_type + Space(42);
                    break;
                default:
                    // Unknown letters return before the terminal is touched.
                    return_result.MessageText = "没有此交易类型";
                    return return_result;
            }

            try
            {
                ls_str_out = "";
                // Any receipt file left from a previous call is removed before the DLL runs. The
                // same path is returned as PrintFile on success.
                if (File.Exists(ls_file))
                {
                    File.Delete(ls_file);
                }
                StringBuilder inputstr = new StringBuilder(ls_str_in);//初始化要执行的命令变量
                CardTrans(inputstr, outstr);
            }
            catch (Exception exp)
            {
                // Exceptions are rethrown, so here a failed file delete or DLL call reaches the
                // caller instead of becoming a MessageText.
                throw exp;
            }
            ls_str_out = outstr.ToString();
            GLog.WriteLog(ls_str_out.ToString());
            // An empty or all-whitespace reply is treated as a failure.
            if (ls_str_out.Trim().Length < 1)
            {
                return_result.MessageText = "返回的长度为0";
                return return_result;
            }
            // The encoding is GB2312 despite the variable name. Offsets are in bytes: 0-5 hold the
            // response code and 6-45 the message.
            System.Text.Encoding utf8 = System.Text.Encoding.GetEncoding("GB2312");
            byte[] bytes = utf8.GetBytes(ls_str_out);
            string ls_retu = utf8.GetString(bytes, 0, 6).Trim();
            string ls_msg = utf8.GetString(bytes, 6, 40).Trim();
            // Both branches leave returnbank.txt holding only the latest raw reply followed by a
            // fixed marker text.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out + "运达MISPOS测试日志");//写入TXT文件
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out + "运达MISPOS测试日志");
            }
            // "000000" is the only success code; anything else leaves Response at 0.
            if (ls_retu == "000000")
            {
                // 冲正 退货 取消 要做实体保存
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number is bytes 95-113; a blank one becomes twenty 9s.
                    string ls_cardno = utf8.GetString(bytes, 95, 19).Trim().ToString();//PAN
                    if (ls_cardno.Length <= 0)
                    {
                        ls_cardno = "99999999999999999999";
                    }
                    // The amount is taken from the reply (bytes 114-125, in fen), so
                    // "000000001234" gives 12.34. A blank or non-numeric field makes
                    // Convert.ToDecimal throw.
                    string ls_amount = utf8.GetString(bytes, 114, 12).Trim().ToString();//交易金额
                    // Trace (46-51), reference (52-57), print number (58-69) and terminal
                    // (126-129) are trimmed before being joined into Memo. The cancel and return
                    // branch later splits that Memo.
                    string ls_traceno = utf8.GetString(bytes, 46, 6).Trim().ToString();//MIS交易跟踪号
                    string ls_ReferenceNo = utf8.GetString(bytes, 52, 6).Trim().ToString();//系统流水号
                    string ls_PrintNo = utf8.GetString(bytes, 58, 12).Trim().ToString();//调用参考号
                    string ls_cardaccep = utf8.GetString(bytes, 126, 4).Trim().ToString();//终端POS编号
                    decimal lde_amount = Math.Round(Convert.ToDecimal(ls_amount) / 100, 2);
                    //C:消费交易返回卡号金额系统流水号调用参考号终端编号
                    string ret_memo = ls_traceno + "/" + ls_ReferenceNo + "/" + ls_PrintNo + "/" + ls_cardaccep;
                    return_result.Response = 1;
                    return_result.CardNo = ls_cardno;
                    return_result.Amount = lde_amount;//用返回的金额，防止改价格问题
                    // ReferenceNo receives the trace number, not the reference field.
                    return_result.ReferenceNo = ls_traceno;//参考号
                    return_result.PrintFile = ls_file;
                    return_result.OperID = input.OperID;//操作员
                    return_result.OperName = input.OperName; //操作员姓名
                    return_result.Memo = ret_memo;//备注
                    return_result.MessageText = ""; //成功返回空值
                }
                else
                {
                    // Query, settlement and sign-in succeed with Response 1 but no card, amount or
                    // memo data.
                    return_result.Response = 1;
                    return_result.CardNo = "";
                    return_result.Amount = 0;
                    return_result.ReferenceNo = "";
                    return_result.PrintFile = ls_file;
                    return_result.OperID = input.OperID;
                    return_result.OperName = input.OperName;
                    return_result.Memo = "";
                    return_result.MessageText = "";
                }
            }
            else
            {
                // The failure text carries both the trimmed response code and the trimmed message.
                return_result.MessageText = "交易失败，响应码：" + ls_retu + ",返回信息：" + ls_msg;
            }
            return return_result;
        }
        /// <summary>
        /// 添加空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Padding an empty string yields exactly count spaces. A negative count throws
            // ArgumentOutOfRangeException.
            string tmp = string.Empty;
            tmp = tmp.PadLeft(count, ' ');
            return tmp;
        }
    }
}
