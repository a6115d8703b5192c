/*
 * Drives a payment-terminal library through one native export, turning each BankParm request into
 * a byte request of 0x1C-separated fields and turning the terminal's reply back into a BankParm.
 * Request maps the transaction kind to a one-letter code and passes it to CallMeth. For payments,
 * CallMeth first asks the operator to pick a payment channel in a modal dialog, then fills a
 * zeroed 2048-byte request buffer field by field at fixed offsets. If the native call returns
 * zero, the reply bytes are split on 0x1C and field 0 is checked for "00". For payments, cancels
 * and returns, the card, voucher and reference fields are then copied out and also written to a
 * text file beside the executable; the Memo returned on success has the same five slash-separated
 * parts that cancel and return read from their input Memo.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using dotNetPOS;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 建行MISPOS百富新系统(2016-04-07)
    /// </summary>
    public class Bank266 : BankBase
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public Bank266()
        {
            // Sets the handler's code and display name on the base class and turns NeedRefNo off;
            // the print path in CallMeth copes with an empty ReferenceNo by sending "000000" as
            // the trace.
            BankCode = "266";
            BankName = "建行MISPOS(2016-04-07)";
            NeedRefNo = false;
        }
        /// <summary>
        /// The native entry point is loaded from a fixed path, and all three arguments are
        /// marshalled as byte arrays. CallMeth passes a NUL-terminated ANSI config path, the filled
        /// request buffer and a preallocated 2048-byte buffer that the library fills with the
        /// reply. An int result of 0 means the call went through; CallMeth maps the other values it
        /// knows to messages.
        /// </summary>
        [DllImport(@"c:\gmc\Proxydll.DLL", EntryPoint = "ccbDoTradeSingle", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern int ccbDoTradeSingle(byte[] configfile, byte[] str_input, byte[] str_output);
        //补空格函数
        protected string Space(int count)
        {
            // Builds a string of count spaces by padding an empty string, so 0 gives an empty
            // string and a negative count makes PadLeft throw.
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }
        //把不能用asc ii码显示的二进制，打印出来图标下表
        private string fun_tran(byte str)
        {
            // Decodes one byte as ASCII into a one-character string; CallMeth calls it for each
            // reply byte except the separator. With .NET's ASCII decoder, bytes above 127 come out
            // as '?'.
            byte[] bytes = new byte[1];
            bytes[0] = Convert.ToByte(str);
            return Convert.ToString(System.Text.Encoding.ASCII.GetString(bytes));
        }
		/// <summary>
		/// Copies the UTF-16 code units of str into a byte array, two bytes per character in memory
		/// order, so "abc" yields six bytes.
		/// </summary>
		private static byte[] GetBytes(string str) {
			byte[] bytes = new byte[str.Length * sizeof(char)];
			System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
			return bytes;
		}
        /// <summary>
        ///交易请求
        /// </summary>
        /// <param name="input">请求参数</param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Each supported kind becomes a one-letter code for CallMeth: Pay "C", Cancel "D",
            // Return "R", SignIn "A", Settle "0", Query "Q", and both print kinds share "P".
            switch (input.TransType)
            {
                case TransType.Pay: //消费
                    return CallMeth(input, "C");
                case TransType.Cancel://撤销
                    return CallMeth(input, "D");
                case TransType.Return://退货
                    return CallMeth(input, "R");
                case TransType.SignIn://签到交易
                    return CallMeth(input, "A");
                case TransType.Settle: //结算交易
                    return CallMeth(input, "0");
                case TransType.Query://交易查询
                    return CallMeth(input, "Q");
                case TransType.PrintLast://重复打印
                case TransType.PrintTheTrans://打印凭条
                    return CallMeth(input, "P");            
                default:
                    // An unsupported kind returns a new BankParm that carries only a message and
                    // never reaches CallMeth or the native library.
                    BankParm retInput = new BankParm();
                    retInput.MessageText = "没有此接口";
                    return retInput;
            }
        }
        /// <summary>
        /// 调用建行接口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
			// ReturnParm starts with Response 0, so every early return below reports failure; only
			// a reply whose first field is "00" sets Response to 1.
			BankParm ReturnParm = new BankParm();
			string errInfo = string.Empty;
			ReturnParm.Response = 0;
			
            string _strAmt = string.Empty;
            //配置文件
            string ls_dir = @"c:\gmc\config.ini";
            //打印文件
            string ls_PrintFile = @"c:\gmc\template_print.txt";
            // The trimmed flow number is left-padded with zeros to 20 characters, so "123" becomes
            // seventeen zeros followed by "123"; a null FlowNo makes Trim throw.
            string ls_FlowNo = input.FlowNo.Trim().PadLeft(20, '0');

            //"交易日期时间,14"
            string _strDate = DateTime.Now.Year.ToString()
              + DateTime.Now.Month.ToString().PadLeft(2, '0')
              + DateTime.Now.Day.ToString().PadLeft(2, '0');
            // Appends hour, minute and second to the date part, giving a 14-digit yyyyMMddHHmmss
            // value; each component is read from a separate DateTime.Now call.
            _strDate = _strDate
              + DateTime.Now.Hour.ToString().PadLeft(2, '0')
              + DateTime.Now.Minute.ToString().PadLeft(2, '0')
              + DateTime.Now.Second.ToString().PadLeft(2, '0');
            //"回显金额,12"
            string _strReMoney = "".PadRight(12, '0');
            //"返回参数,222"
            string _strResVar = string.Empty;
            //"请求参数,100"
            byte[] _strReqVar = new byte[2048];
            // Both buffers start as 2048 zero bytes. Each branch below overwrites only the leading
            // bytes its layout needs, so everything after the last separator it writes stays zero.
            byte[] str_Output = new byte[2048];

            //分隔符
            byte[] _strSp = new byte[]{0x1C};
            //交易类别
            string ls_type = string.Empty;
            //按键模式
            string ls_Key = "00";
            //脚本模式
            string ls_Print = string.Empty;
            //交易金额
            string ls_trans_amt = string.Empty;
            // These defaults are six, twelve and eight spaces, the widths later copied from Memo
            // for the original trace, batch or reference, and date. Cancel and return always
            // replace them from Memo, because a Memo with too few parts returns before they are
            // used.
            string ls_cancel_type_trace = Space(6);
            string ls_cancel_type_batch = Space(12);
            string ls_cancel_date = Space(8);
            string ls_Others = string.Empty;
            string ls_cancelNo = string.Empty;
            string PayType = string.Empty;
            string ls_PastTrace =  string.Empty;

            // Only payments ask for a channel. The modal dialog's bankNo is read after it closes,
            // and an empty value shows a prompt and returns the unsuccessful ReturnParm.
            if (ls_transType == "C")
            {
                FrmBankchoose236 frmCmb236 = new FrmBankchoose236();
                frmCmb236.ShowDialog();



                string ls_banktype = frmCmb236.bankNo;
                if (String.IsNullOrEmpty(ls_banktype))
                {
                    MessageBox.Show("未选择交易方式！", "提示");
                    return ReturnParm;
                }

                string[] bankcodes;

                // The first two characters of bankNo pick the channel key that later fills the
                // request's type field, so bankNo needs at least two characters or Substring
                // throws. "01" stands alone, while for "86", "74", "83" and "82" the text after
                // the first '/' becomes PayType: "74/xyz" gives key "74" and PayType "xyz", and a
                // missing slash makes the index throw. Any other prefix shows the prompt and
                // returns.
                switch (ls_banktype.Substring(0, 2))
                {
                    case "01":
                        ls_Key = "01";
                        break;

                    case "86":
                        ls_Key = "86";
                        bankcodes = ls_banktype.Split('/');
                        PayType = bankcodes[1];
                        break;

                    case "74":
                        ls_Key = "74";
                        bankcodes = ls_banktype.Split('/');
                        PayType = bankcodes[1];
                        break;

                    case "83":
                        ls_Key = "83";
                        bankcodes = ls_banktype.Split('/');
                        PayType = bankcodes[1];
                        break;

					case "82":
						ls_Key = "82";
						bankcodes = ls_banktype.Split('/');
						PayType = bankcodes[1];
						break;
                    default:
                        ls_Key = "00";
                        MessageBox.Show("未选择交易方式！");
                        return ReturnParm;
                }

            }
            
            // Each case sets ReturnParm.TransType and writes one fixed layout into the request
            // buffer. The two-character type code always fills bytes 0–1, the print flag byte 3
            // and the second flag byte 5, with separators at 2, 4 and 6.
            switch (ls_transType)
            {
                case "C":
                    {
                        ReturnParm.TransType = TransType.Pay;
                        //消费
                        _strAmt = Convert.ToInt32(input.Amount * 100).ToString();
                        ls_trans_amt = _strAmt.PadLeft(12, '0');

                        // PayType and the empty ls_PastTrace are left-padded with zeros to 37
                        // characters, so "xyz" becomes thirty-four zeros followed by "xyz".
                        PayType = PayType.PadLeft(37, '0');
                        ls_PastTrace = ls_PastTrace.PadLeft(37, '0');

                        // The dialog's channel key becomes the type code, so payment requests
                        // carry "01", "86", "74", "83" or "82" in bytes 0–1.
                        ls_type = ls_Key;
                        ls_Print = "1";
                        ls_Others = "1";
                        byte[] buf_type = System.Text.Encoding.ASCII.GetBytes(ls_type);
                        byte[] buf_Print = System.Text.Encoding.ASCII.GetBytes(ls_Print);
                        byte[] buf_Others = System.Text.Encoding.ASCII.GetBytes(ls_Others);
                        byte[] buf_Key = System.Text.Encoding.ASCII.GetBytes(ls_trans_amt);
                        byte[] buf_cancelNo = System.Text.Encoding.ASCII.GetBytes(PayType);
                        byte[] buf_cancelNo_trace = System.Text.Encoding.ASCII.GetBytes(ls_PastTrace);
                        //交易类别
                        Array.Copy(buf_type, 0, _strReqVar, 0, buf_type.Length);//设置交易类型
                        // The separator byte is 0x1C, the ASCII file separator. Two separators in
                        // a row mark an empty field, as at bytes 7 and 8 here.
                        Array.Copy(_strSp, 0, _strReqVar, 2, _strSp.Length);//设置分隔符
                        //打印类型
                        Array.Copy(buf_Print, 0, _strReqVar, 3, buf_Print.Length);//设置交易类型
                        Array.Copy(_strSp, 0, _strReqVar, 4, _strSp.Length);//设置分隔符
                        //对签模式
                        Array.Copy(buf_Others, 0, _strReqVar, 5, buf_Others.Length);//设置对账类型
                        Array.Copy(_strSp, 0, _strReqVar, 6, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 7, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 8, _strSp.Length);//设置分隔符
                        //20140331 修改：增加输入金额
                        Array.Copy(buf_Key, 0, _strReqVar, 9, 12);//设置输入方式
                        Array.Copy(_strSp, 0, _strReqVar, 21, _strSp.Length);//设置分隔符                        
                        // Bytes 21–31 are all separators in a payment request, so the fields named
                        // in these trailing comments (trace, batch, date, reconciliation number)
                        // travel empty.
                        Array.Copy(_strSp, 0, _strReqVar, 22, _strSp.Length);//设置交易POS流水号
                        Array.Copy(_strSp, 0, _strReqVar, 23, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 24, _strSp.Length);//设置交易批号
                        Array.Copy(_strSp, 0, _strReqVar, 25, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 26, _strSp.Length);//设置交易日期
                        Array.Copy(_strSp, 0, _strReqVar, 27, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 28, _strSp.Length);//设置对账POS流水号
                        Array.Copy(_strSp, 0, _strReqVar, 29, _strSp.Length);//设置分隔符
                        // Both arms write the same separators at 30 and 31, so every channel ends
                        // with the same payment layout.
                        switch (ls_type)
                        {
                            case "01"://银行卡
                                Array.Copy(_strSp, 0, _strReqVar, 30, _strSp.Length);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 31, _strSp.Length);//设置分隔符
                                break;
                            case "86":
                            case "74":
                            case "83":
                            case "82":
                                Array.Copy(_strSp, 0, _strReqVar, 30, _strSp.Length);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 31, _strSp.Length);//设置分隔符

                                break;
                        }
                        break;
                    }
                case "D"://撤销
                case "R"://退货
                    {
                        // Cancel is only provisional here; it is set again below once the age of
                        // the original transaction is known.
                        ReturnParm.TransType = TransType.Cancel;
                        //撤销
                        //撤销基于的日期时间格式：MMddyyhhmmss
                        string strDate;
                        // Both dates are truncated to midnight, so ts_Days counts whole calendar
                        // days since OperDate. The same day gives 0, an earlier day gives a
                        // positive count and a later day gives a negative one.
                        DateTime dateTimePos = DateTime.Now.Date;
                        DateTime inputTime = input.OperDate.Date;
                        //20150617 修改为现在年改为预期日期时间
                        strDate = inputTime.Year.ToString()
                            + inputTime.Month.ToString().PadLeft(2, '0')
                            + inputTime.Day.ToString().PadLeft(2, '0');
                        // inputTime is already truncated to its date, so the hour, minute and
                        // second digits appended here are always zeros.
                        strDate = strDate
                          + inputTime.Hour.ToString().PadLeft(2, '0')
                          + inputTime.Minute.ToString().PadLeft(2, '0')
                          + inputTime.Second.ToString().PadLeft(2, '0');
                        DateTime dateTimeIn = inputTime.Date;
                        TimeSpan tspDays = dateTimePos - dateTimeIn;
                        int ts_Days = tspDays.Days;
                        //交易金额
                        _strAmt = Convert.ToInt32(input.Amount * 100).ToString();
                        ls_trans_amt = _strAmt.PadLeft(12, '0');
                        string[] strs_Memo;
                        char[] separator = { '/' };
                        // Memo must split on '/' into at least five parts: original trace, batch
                        // or reference, date, channel key and label, with any further parts
                        // ignored. A successful payment's ReturnParm.Memo has this shape
                        // (voucher/reference/date/key/label). A null Memo makes Split throw.
                        strs_Memo = input.Memo.Split(separator);
                        if (strs_Memo.Length >= 5)
                        {
                            ls_cancel_type_trace 
                                = strs_Memo[0].ToString();
                            ls_cancel_type_batch =
                                    strs_Memo[1].ToString();
                            ls_cancel_date 
                                = strs_Memo[2].ToString();
                            ls_cancelNo 
                                = strs_Memo[3].ToString();

                            PayType =
                                strs_Memo[4].ToString();
                        }
                        else
                        {
                            // A Memo with fewer than five parts shows a message and returns with
                            // Response 0 and no MessageText.
                            MessageBox.Show("退货失败,请确认单号!");
                            return ReturnParm;
                        }

                        // Channel key "82" is refused for both cancel and return; the reason is
                        // shown in a message box and also set in MessageText.
                        if (ls_cancelNo == "82")
                        {
                            MessageBox.Show("丰收付交易不支持撤销或退货！");
                            ReturnParm.MessageText = "丰收付交易不支持撤销或退货！";
                            return ReturnParm;
                        }

                        // Only an original from the same day (ts_Days 0) builds a cancel. Earlier
                        // and future dates both build a return.
                        if (ts_Days >= 0 && ts_Days < 1)
                        {
                            //撤销
                            ReturnParm.TransType = TransType.Cancel;
                            //银行卡
                            if (ls_cancelNo == "01")
                            {
                                // A card cancel uses type code "02". It sends the amount and the
                                // original trace, which is the first six bytes of Memo part 0
                                // copied to bytes 22–27, so part 0 needs at least six ASCII
                                // characters or Array.Copy throws.
                                ls_type = "02";
                                //打印类型
                                ls_Print = "1";
                                //对账类型
                                ls_Others = "1";
                                byte[] buf_ls_type = System.Text.Encoding.ASCII.GetBytes(ls_type);
                                byte[] buf_ls_Print = System.Text.Encoding.ASCII.GetBytes(ls_Print);
                                byte[] buf_ls_Others = System.Text.Encoding.ASCII.GetBytes(ls_Others);
                                byte[] buf_ls_Amt = System.Text.Encoding.ASCII.GetBytes(ls_trans_amt);
                                byte[] buf_ls_cancel_type_trace = System.Text.Encoding.ASCII.GetBytes(ls_cancel_type_trace);
                                //交易类别
                                Array.Copy(buf_ls_type, 0, _strReqVar, 0, buf_ls_type.Length);//设置交易类型
                                Array.Copy(_strSp, 0, _strReqVar, 2, _strSp.Length);//设置分隔符
                                //打印类型
                                Array.Copy(buf_ls_Print, 0, _strReqVar, 3, buf_ls_Print.Length);//设置交易类型
                                Array.Copy(_strSp, 0, _strReqVar, 4, _strSp.Length);//设置分隔符
                                //对签模式
                                Array.Copy(buf_ls_Others, 0, _strReqVar, 5, buf_ls_Others.Length);//设置对账类型
                                Array.Copy(_strSp, 0, _strReqVar, 6, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 7, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 8, _strSp.Length);//设置分隔符
                                //20140331 修改：增加输入金额
                                Array.Copy(buf_ls_Amt, 0, _strReqVar, 9, 12);//设置输入方式
                                Array.Copy(_strSp, 0, _strReqVar, 21, _strSp.Length);//设置分隔符
                                Array.Copy(buf_ls_cancel_type_trace, 0, _strReqVar, 22, 6);//设置输入方式                        
                                Array.Copy(_strSp, 0, _strReqVar, 28, _strSp.Length);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 29, _strSp.Length);//设置分隔符
                                // Bytes 28–37 are separators, so the remaining fields of the card
                                // cancel travel empty.
                                Array.Copy(_strSp, 0, _strReqVar, 30, _strSp.Length);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 31, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 32, _strSp.Length);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 33, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 34, _strSp.Length);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 35, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 36, _strSp.Length);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 37, _strSp.Length);//设置分隔符
                             
                            }
                            else if (ls_cancelNo == "86" || ls_cancelNo == "74" || ls_cancelNo == "83")
                            {
                                // For the other channel keys, "86" maps to type code "75", and
                                // "74" and "83" both map to "76". A key other than "01", "86",
                                // "74" or "83" matches neither branch, so nothing is written into
                                // the request buffer before the call.
                                switch (ls_cancelNo)
                                {
                                    case "86":
                                        ls_type = "75";
                                        break;
                                    case "74":
                                        ls_type = "76";
                                        break;
                                    case "83":
                                        ls_type = "76";
                                        break;
                                }

                                ls_Print = "1";
                                ls_Others = "1";
                                byte[] buf_type = System.Text.Encoding.ASCII.GetBytes(ls_type);
                                byte[] buf_Print = System.Text.Encoding.ASCII.GetBytes(ls_Print);
                                byte[] buf_Others = System.Text.Encoding.ASCII.GetBytes(ls_Others);
                                byte[] buf_Amt = System.Text.Encoding.ASCII.GetBytes(ls_trans_amt);
                                // Twelve zero digits fill bytes 24–35 in place of a reference. The
                                // eight-byte date from Memo part 2 goes to 38–45, so that part
                                // needs at least eight characters.
                                byte[] buf_BankLocalCode_new = System.Text.Encoding.ASCII.GetBytes("000000000000");
                                byte[] buf_batchCode = System.Text.Encoding.ASCII.GetBytes(ls_cancel_date);
                                //交易类别
                                Array.Copy(buf_type, 0, _strReqVar, 0, buf_type.Length);//设置交易类型
                                Array.Copy(_strSp, 0, _strReqVar, 2, _strSp.Length);//设置分隔符
                                //打印类型
                                Array.Copy(buf_Print, 0, _strReqVar, 3, buf_Print.Length);//设置交易类型
                                Array.Copy(_strSp, 0, _strReqVar, 4, _strSp.Length);//设置分隔符
                                //对签模式
                                Array.Copy(buf_Others, 0, _strReqVar, 5, buf_Others.Length);//设置对账类型
                                Array.Copy(_strSp, 0, _strReqVar, 6, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 7, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 8, _strSp.Length);//设置分隔符
                                //20140331 修改：增加输入金额
                                Array.Copy(buf_Amt, 0, _strReqVar, 9, 12);//设置输入方式
                                Array.Copy(_strSp, 0, _strReqVar, 21, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 22, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 23, _strSp.Length);//设置分隔符
                                Array.Copy(buf_BankLocalCode_new, 0, _strReqVar, 24, 12);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 36, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 37, _strSp.Length);//设置分隔符
                                Array.Copy(buf_batchCode, 0, _strReqVar, 38, 8);//设置交易POS流水号
                                // Bytes 46–50 end the layout with five separators, one for each
                                // trailing empty field.
                                Array.Copy(_strSp, 0, _strReqVar, 46, _strSp.Length);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 47, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 48, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 49, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 50, _strSp.Length);//设置分隔符
                            }
                        }
                        else
                        {
                            //退货
                            ReturnParm.TransType = TransType.Return;
                            //银行卡
                            if (ls_cancelNo == "01")
                            {
                                // A card return uses type code "03". Memo part 1 supplies twelve
                                // bytes at 24–35 and part 2 supplies eight bytes at 38–45, so each
                                // part needs at least that many characters; the trace from part 0
                                // is not sent in this layout.
                                ls_type = "03";
                                ls_Print = "1";
                                ls_Others = "1";
                                byte[] buf_type = System.Text.Encoding.ASCII.GetBytes(ls_type);
                                byte[] buf_Print = System.Text.Encoding.ASCII.GetBytes(ls_Print);
                                byte[] buf_Others = System.Text.Encoding.ASCII.GetBytes(ls_Others);
                                byte[] buf_Amt = System.Text.Encoding.ASCII.GetBytes(ls_trans_amt);
                                byte[] buf_Pasttrace = System.Text.Encoding.ASCII.GetBytes(ls_cancel_type_batch);
                                byte[] buf_batchCode = System.Text.Encoding.ASCII.GetBytes(ls_cancel_date);
                                //交易类别
                                Array.Copy(buf_type, 0, _strReqVar, 0, buf_type.Length);//设置交易类型
                                Array.Copy(_strSp, 0, _strReqVar, 2, _strSp.Length);//设置分隔符
                                //打印类型
                                Array.Copy(buf_Print, 0, _strReqVar, 3, buf_Print.Length);//设置交易类型
                                Array.Copy(_strSp, 0, _strReqVar, 4, _strSp.Length);//设置分隔符
                                //对签模式
                                Array.Copy(buf_Others, 0, _strReqVar, 5, buf_Others.Length);//设置对账类型
                                Array.Copy(_strSp, 0, _strReqVar, 6, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 7, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 8, _strSp.Length);//设置分隔符
                                //20140331 修改：增加输入金额
                                Array.Copy(buf_Amt, 0, _strReqVar, 9, 12);//设置输入方式
                                Array.Copy(_strSp, 0, _strReqVar, 21, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 22, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 23, _strSp.Length);//设置分隔符
                                Array.Copy(buf_Pasttrace, 0, _strReqVar, 24, 12);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 36, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 37, _strSp.Length);//设置分隔符
                                Array.Copy(buf_batchCode, 0, _strReqVar, 38, 8);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 46, _strSp.Length);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 47, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 48, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 49, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 50, _strSp.Length);//设置分隔符
                            }
                            else if (ls_cancelNo == "86" || ls_cancelNo == "74" || ls_cancelNo == "83")
                            {
                                // This uses the same code mapping and byte layout as the same-day
                                // cancel for these keys; only ReturnParm.TransType differs.
                                switch (ls_cancelNo)
                                {
                                    case "86":
                                        ls_type = "75";
                                        break;
                                    case "74":
                                        ls_type = "76";
                                        break;
                                    case "83":
                                        ls_type = "76";
                                        break;
                                }

                                ls_Print = "1";
                                ls_Others = "1";
                                byte[] buf_type = System.Text.Encoding.ASCII.GetBytes(ls_type);
                                byte[] buf_Print = System.Text.Encoding.ASCII.GetBytes(ls_Print);
                                byte[] buf_Others = System.Text.Encoding.ASCII.GetBytes(ls_Others);
                                byte[] buf_Amt = System.Text.Encoding.ASCII.GetBytes(ls_trans_amt);
                                byte[] buf_BankLocalCode_new = System.Text.Encoding.ASCII.GetBytes("000000000000");
                                byte[] buf_batchCode = System.Text.Encoding.ASCII.GetBytes(ls_cancel_date);
                                //交易类别
                                Array.Copy(buf_type, 0, _strReqVar, 0, buf_type.Length);//设置交易类型
                                Array.Copy(_strSp, 0, _strReqVar, 2, _strSp.Length);//设置分隔符
                                //打印类型
                                Array.Copy(buf_Print, 0, _strReqVar, 3, buf_Print.Length);//设置交易类型
                                Array.Copy(_strSp, 0, _strReqVar, 4, _strSp.Length);//设置分隔符
                                //对签模式
                                Array.Copy(buf_Others, 0, _strReqVar, 5, buf_Others.Length);//设置对账类型
                                Array.Copy(_strSp, 0, _strReqVar, 6, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 7, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 8, _strSp.Length);//设置分隔符
                                //20140331 修改：增加输入金额
                                Array.Copy(buf_Amt, 0, _strReqVar, 9, 12);//设置输入方式
                                Array.Copy(_strSp, 0, _strReqVar, 21, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 22, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 23, _strSp.Length);//设置分隔符
                                Array.Copy(buf_BankLocalCode_new, 0, _strReqVar, 24, 12);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 36, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 37, _strSp.Length);//设置分隔符
                                Array.Copy(buf_batchCode, 0, _strReqVar, 38, 8);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 46, _strSp.Length);//设置交易POS流水号
                                Array.Copy(_strSp, 0, _strReqVar, 47, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 48, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 49, _strSp.Length);//设置分隔符
                                Array.Copy(_strSp, 0, _strReqVar, 50, _strSp.Length);//设置分隔符
                            } 
                        }
                        break;
                    }
                case "P":
                    {
                        // Both print kinds are reported back as PrintLast, whichever one Request
                        // received.
                        ReturnParm.TransType = TransType.PrintLast;
                        //重打印
                        if (input.ReferenceNo.Length > 0)
                        {
                            ls_cancel_type_trace = input.ReferenceNo.Substring(0, 6);
                        }
                        else
                        {
                            ls_cancel_type_trace = "000000";
                        }
                        // Print uses type code "61" with the same flag bytes as the other layouts.
                        ls_type = "61";
                        //打印类型
                        ls_Print = "1";
                        ls_Others = "1";
                        byte[] buf_type = System.Text.Encoding.ASCII.GetBytes(ls_type);
                        byte[] buf_Print = System.Text.Encoding.ASCII.GetBytes(ls_Print);
                        byte[] buf_Others = System.Text.Encoding.ASCII.GetBytes(ls_Others);
                        byte[] buf_trace = System.Text.Encoding.ASCII.GetBytes(ls_cancel_type_trace);
                        //交易类别
                        Array.Copy(buf_type, 0, _strReqVar, 0, buf_type.Length);//设置交易类型
                        Array.Copy(_strSp, 0, _strReqVar, 2, _strSp.Length);//设置分隔符
                        //打印类型
                        Array.Copy(buf_Print, 0, _strReqVar, 3, buf_Print.Length);//设置打印类型
                        Array.Copy(_strSp, 0, _strReqVar, 4, _strSp.Length);//设置分隔符
                        //对签模式
                        Array.Copy(buf_Others, 0, _strReqVar, 5, buf_Others.Length);//设置对账类型
                        Array.Copy(_strSp, 0, _strReqVar, 6, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 7, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 8, _strSp.Length);//设置分隔符
                        // Unlike the amount-carrying layouts, byte 9 is a separator here and the
                        // six-byte trace fills 10–15, followed by separators at 16–23.
                        Array.Copy(_strSp, 0, _strReqVar, 9, _strSp.Length);//设置分隔符
                        //原交易POS流水号
                        Array.Copy(buf_trace, 0, _strReqVar, 10, 6);//设置交易POS流水号
                        Array.Copy(_strSp, 0, _strReqVar, 16, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 17, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 18, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 19, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 20, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 21, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 22, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 23, _strSp.Length);//设置分隔符

                        break;
                    }
                case "A":
                    {
                        ReturnParm.TransType = TransType.SignIn;
                        //签到
                        ls_type = "51";
                        //打印类型
                        ls_Print = "1";
                        ls_Others = "1";
                        byte[] buf_type = System.Text.Encoding.ASCII.GetBytes(ls_type);
                        byte[] buf_Print = System.Text.Encoding.ASCII.GetBytes(ls_Print);
                        byte[] buf_Others = System.Text.Encoding.ASCII.GetBytes(ls_Others);
                        //交易类别
                        Array.Copy(buf_type, 0, _strReqVar, 0, buf_type.Length);//设置交易类型
                        Array.Copy(_strSp, 0, _strReqVar, 2, _strSp.Length);//设置分隔符
                        //打印类型
                        Array.Copy(buf_Print, 0, _strReqVar, 3, buf_Print.Length);//设置交易类型
                        Array.Copy(_strSp, 0, _strReqVar, 4, _strSp.Length);//设置分隔符
                        //对签模式
                        Array.Copy(buf_Others, 0, _strReqVar, 5, buf_Others.Length);//设置对账类型
                        Array.Copy(_strSp, 0, _strReqVar, 6, _strSp.Length);//设置分隔符
                        //刷卡方式
                        Array.Copy(_strSp, 0, _strReqVar, 7, _strSp.Length);//设置刷卡方式
                        Array.Copy(_strSp, 0, _strReqVar, 8, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 9, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 10, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 11, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 12, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 13, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 14, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 15, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 16, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 17, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 18, _strSp.Length);//设置分隔符
                                                    
                    
                        break;
                    }
                case "0":
                    {
                        ReturnParm.TransType = TransType.Settle;
                        //结算
                        ls_type = "52";
                        //打印类型
                        ls_Print = "1";
                        ls_Others = "1";
                        byte[] buf_type = System.Text.Encoding.ASCII.GetBytes(ls_type);
                        byte[] buf_Print = System.Text.Encoding.ASCII.GetBytes(ls_Print);
                        byte[] buf_Others = System.Text.Encoding.ASCII.GetBytes(ls_Others);
                        //交易类别
                        Array.Copy(buf_type, 0, _strReqVar, 0, buf_type.Length);//设置交易类型
                        Array.Copy(_strSp, 0, _strReqVar, 2, _strSp.Length);//设置分隔符
                        //打印类型
                        Array.Copy(buf_Print, 0, _strReqVar, 3, buf_Print.Length);//设置交易类型
                        Array.Copy(_strSp, 0, _strReqVar, 4, _strSp.Length);//设置分隔符
                        //对签模式
                        Array.Copy(buf_Others, 0, _strReqVar, 5, buf_Others.Length);//设置对账类型
                        Array.Copy(_strSp, 0, _strReqVar, 6, _strSp.Length);//设置分隔符
                        //输入方式
                        Array.Copy(_strSp, 0, _strReqVar, 7, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 8, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 9, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 10, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 11, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 12, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 13, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 14, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 15, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 16, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 17, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 18, _strSp.Length);//设置分隔符
                        
                        break;
                    }
                case "Q":
                    {
                        ReturnParm.TransType = TransType.Query;
                        //批次查询
                        ls_type = "04";
                        //打印类型
                        ls_Print = "1";
                        ls_Others = "1";
                        byte[] buf_type = System.Text.Encoding.ASCII.GetBytes(ls_type);
                        byte[] buf_Print = System.Text.Encoding.ASCII.GetBytes(ls_Print);
                        byte[] buf_Others = System.Text.Encoding.ASCII.GetBytes(ls_Others);
                        //交易类别
                        Array.Copy(buf_type, 0, _strReqVar, 0, buf_type.Length);//设置交易类型
                        Array.Copy(_strSp, 0, _strReqVar, 2, _strSp.Length);//设置分隔符
                        //打印类型
                        Array.Copy(buf_Print, 0, _strReqVar, 3, buf_Print.Length);//设置交易类型
                        Array.Copy(_strSp, 0, _strReqVar, 4, _strSp.Length);//设置分隔符
                        //对签模式
                        Array.Copy(buf_Others, 0, _strReqVar, 5, buf_Others.Length);//设置对账类型
                        Array.Copy(_strSp, 0, _strReqVar, 6, _strSp.Length);//设置分隔符
                        //查询方式
                        Array.Copy(_strSp, 0, _strReqVar, 7, _strSp.Length);//设置查询方式
                        Array.Copy(_strSp, 0, _strReqVar, 8, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 9, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 10, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 11, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 12, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 13, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 14, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 15, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 16, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 17, _strSp.Length);//设置分隔符
                        Array.Copy(_strSp, 0, _strReqVar, 18, _strSp.Length);//设置分隔符
                        
                        
                        break;
                    }
                default:
                    {
						// An unknown letter code returns before any file or native call; Request
						// only passes the letters handled above.
						ReturnParm.MessageText = "没有此交易类型";
						return ReturnParm;
                    }
            }

			try
			{
				// Removes any earlier receipt at the path that is handed back in PrintFile.
				if (File.Exists(ls_PrintFile))
				{
					File.Delete(ls_PrintFile);
				}
				// Logs the request buffer in hex before it is sent.
				GLog.WriteLog("请求信息：" + Util.ToHexString(_strReqVar));
				// The config path gets an explicit NUL terminator, because a managed byte array
				// carries no terminator of its own for the native side.
				byte[] configFileBytes = Encoding.ASCII.GetBytes(ls_dir + "\0");
				int ls_port = ccbDoTradeSingle(configFileBytes, _strReqVar, str_Output);
				// A nonzero status skips reply parsing entirely. MessageText combines the numeric
				// status with its mapped text, and Response stays 0.
				if (ls_port != 0)
				{
					string backMessAge;
					switch (ls_port)
					{
						case 1:
							backMessAge = "入参问题，参数解析失败，检查参数格式";
							break;
						case 3:
							backMessAge = "入参问题，参数为NULL";
							break;
						case 5:
							backMessAge = "初始化失败，检查文件路径或串口配置";
							break;
						case -5:
							backMessAge = "当笔交易未完成，不能进行下一笔交易";
							break;
						case -201:
							backMessAge = "串口初始化失败，检查串口配置";
							break;
						case -901:
							backMessAge = "握手失败";
							break;
						case -999:
							backMessAge = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";
							break;
						default:
							// Any status not listed above gets this generic system-error text.
							backMessAge = "系统错误，保存comf.log日志文件，联系相关人员";
							break;
					}
					//错误信息显示
					ReturnParm.MessageText = string.Concat(new string[]
					{
						"交易失败，响应码：",
						ls_port.ToString(),
						": ",
						backMessAge
					});
					return ReturnParm;
				}
			}
			catch (Exception Ex)
			{
				// Exceptions from deleting the file, logging or the native call are rethrown to
				// the caller.
				throw Ex;
			}

			// Rebuilds the reply as text: every byte of the 2048-byte buffer goes through fun_tran
			// except byte 28 (0x1C), which becomes '|' so the text can be split into fields. The
			// zero bytes after the reply become '\0' characters at the end of the last field.
			StringBuilder transData = new StringBuilder();
			byte[] pbuffs = str_Output;
			Encoding gbk = Encoding.GetEncoding("GB2312");
			for (int i = 0; i < pbuffs.Length; i++)
			{
				byte b = pbuffs[i];
				if (b != 28)
				{
					transData.Append(fun_tran(b));
				}
				else
				{
					transData.Append('|');
				}
			}
			GLog.WriteLog("返回信息：" + Util.ToHexString(pbuffs));
			// Decodes the whole buffer a second time as GB2312, only for the log line; field
			// parsing uses the ASCII text built above.
			_strResVar = gbk.GetString(str_Output, 0, str_Output.Length);
			GLog.WriteLog("返回信息(转换)：" + _strResVar);
			string[] replyFields = transData.ToString().Split(new char[]
			{
				'|'
			});
			if (replyFields.Length == 0)
			{
				ReturnParm.MessageText = "交易失败，返回参数有问题!";
				return ReturnParm;
			}
			// Field 0 is the response code. "00" counts as success, and any other value becomes a
			// failure message that carries the code, with Response still 0.
			string ls_RespCode = replyFields[0];
			if (ls_RespCode == "00")
			{
				// Only payment, cancel and return read transaction details. They index up to field
				// 18, so the reply must contain at least nineteen fields.
				if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
				{
					// Field 10 is the card number. A blank value becomes twenty 9s, and a value of
					// 19 or more characters is cut to its first 19 and trimmed.
					string _strCardNo = replyFields[10].Trim();
					if (_strCardNo.Length == 0)
					{
						_strCardNo = "99999999999999999999";
					}
					else
					{
						if (_strCardNo.Length >= 19)
						{
							_strCardNo = _strCardNo.Substring(0, 19).Trim();
						}
					}
					GLog.WriteLog(string.Concat(new string[]
					{
						"凭证号：",
						replyFields[15],
						"参考号：",
						replyFields[18],
						"交易日期：",
						replyFields[16]
					}));
					string pzh = replyFields[15];
					string ckh = replyFields[18];
					// The date is the first eight characters of field 16, so that field must be at
					// least eight characters long.
					string date = replyFields[16].Substring(0, 8);
					string BankType = "";
					// ls_Key is set only by the payment dialog, so cancels and returns still hold
					// "00" here. They get the label "其他", and "00" is the key placed in the Memo
					// they return.
					switch (ls_Key)
					{
						case "01":
							BankType = "银行卡";
							break;
						case "74":
							BankType = "微信";
							break;
						case "83":
							BankType = "支付宝";
							break;
						case "86":
							BankType = "银联二维码";
							break;
						case "82":
							BankType = "丰收付";
							break;
						default:
							BankType = "其他";
							break;
					}
					// Ver_info joins voucher, reference, date, key and label with '/'. This is the
					// same five-part shape that cancel and return parse from Memo, where the
					// voucher becomes the trace and the reference fills the batch field.
					string Ver_info = pzh + "/" + ckh + "/" + date + "/" + ls_Key + "/" + BankType.ToString();
					// Both branches leave returnbank_ex.txt in the application folder holding only
					// Ver_info plus a fixed suffix, replacing any earlier content.
					if (File.Exists(Application.StartupPath + "\\returnbank_ex.txt"))
					{
						File.Delete(Application.StartupPath + "\\returnbank_ex.txt");
						File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", Ver_info + "----建行百富MISPOS测试日志");
					}
					else
					{
						File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", Ver_info + "----建行百富MISPOS测试日志");
					}
					// On success the amount is echoed from the input rather than read from the
					// reply. The voucher number becomes ReferenceNo, and Ver_info becomes Memo.
					ReturnParm.Response = 1;
					ReturnParm.CardNo = _strCardNo;
					ReturnParm.Amount = input.Amount;
					ReturnParm.ReferenceNo = pzh;
					ReturnParm.PrintFile = ls_PrintFile;
					ReturnParm.OperID = input.OperID;
					ReturnParm.OperName = input.OperName;
					ReturnParm.Memo = Ver_info;
					ReturnParm.MessageText = "";
				}
				else
				{
					// Sign-in, settlement, query and print report success with no card, a zero
					// amount and empty reference and memo, but still hand back the receipt path.
					ReturnParm.Response = 1;
					ReturnParm.CardNo = "";
					ReturnParm.Amount = 0m;
					ReturnParm.ReferenceNo = "";
					ReturnParm.PrintFile = ls_PrintFile;
					ReturnParm.OperID = input.OperID;
					ReturnParm.OperName = input.OperName;
					ReturnParm.Memo = "";
					ReturnParm.MessageText = "";
				}
			}
			else
			{
				// A non-"00" response code reports the raw code only; the mapped texts above apply
				// just to the native call's return status.
				ReturnParm.MessageText = "交易失败，响应码：" + ls_RespCode;
			}
			return ReturnParm;
        }
    }
}
