/*
 * Runs single bank-card transactions (sale, cancel, refund, sign-in, settlement, balance query,
 * receipt reprint) through the external `ccbDoTradeSingle` routine in `c:\gmc\Proxydll.DLL`.
 * `Request` maps the caller's `TransType` to a one-letter code, and `CallMeth` turns that code
 * into a request message. The message is a series of ASCII fields separated by 0x1C bytes, written
 * at fixed offsets into a 2048-byte buffer. After the call, the 2048-byte reply is split on 0x1C
 * into fields, and selected fields are copied into the returned `BankParm`. A successful sale
 * stores its trace number, reference number, date and payment mode in `Memo`, and a later cancel
 * or refund parses that same `Memo` to build its request.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 建行MIS DLL接口
    /// </summary>
    public class Bank270 : BankBase
    {

        /// <summary>
        /// 建行DLL创新命令
        /// </summary>
        /// <param name="configfile"></param>
        /// <param name="str_input"></param>
        /// <param name="str_output"></param>
        /// <returns></returns>
        [DllImport(@"c:\gmc\Proxydll.DLL", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int ccbDoTradeSingle(Byte[] configfile, Byte[] str_input,
                  Byte[] str_output);

        /// <summary>
        /// Sets the base-class identity for this bank. `NeedRefNo` is false, and the print branch
        /// of `CallMeth` falls back to "000000" when `ReferenceNo` is empty.
        /// </summary>
        public Bank270()
        {
            BankCode = "270";
            BankName = "建行MISPOS(2016-04-07)";
            NeedRefNo = false;
        }
        /// <summary>
        /// 生成指定长度的空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Pads an empty string, so `count` 0 gives "" and a negative `count` makes `PadLeft`
            // throw `ArgumentOutOfRangeException`.
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
        private string fun_tran(byte str)  //字符串类型转换
        {
            // Decodes a single byte as ASCII into a one-character string. `ASCIIEncoding` turns
            // bytes 0x80 and above into '?', so non-ASCII reply bytes lose their value in the
            // field split that uses this.
            byte[] byStr = new byte[1];
            byStr[0] = Convert.ToByte(Convert.ToInt32(str));
            return Convert.ToString(System.Text.ASCIIEncoding.ASCII.GetString(byStr));
        }
        private static Byte[] GetBytes(string str)
        {
            // Copies the raw UTF-16 code units two bytes per char in the machine's memory order,
            // for example "A" becomes 41 00 on little-endian hardware. It is not an ASCII encoding
            // like the one used for the request fields.
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }
        public override BankParm Request(BankParm input)
        {
            // Translates the caller's transaction type into the one-letter code that `CallMeth`
            // switches on. Cancel ("D") and refund ("R") are later sent through the same code
            // path, and both print types share "P".
            switch (input.TransType)
            {
                case TransType.Pay:    //消费
                    return CallMeth(input, "C");
                case TransType.Cancel: //消费撤销
                    return CallMeth(input, "D");
                case TransType.Return:  //销货退款
                    return CallMeth(input, "R");
                case TransType.SignIn:  //签到
                    return CallMeth(input, "A");
                case TransType.Settle:  //结算
                    return CallMeth(input, "0");
                case TransType.Query:  //查询余额
                    return CallMeth(input, "Q");
                case TransType.PrintLast:   //打印最近一笔交易
                case TransType.PrintTheTrans:  //打印指定交易
                    return CallMeth(input, "P");
                default:
                    // Unsupported types return a fresh `BankParm` without calling the DLL.
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// 系统调用方法
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Builds the request for `ls_transType`, calls the DLL once, then parses the reply.
            // Early returns for a cancelled dialog, a bad `Memo` or a nonzero DLL result leave
            // `bp.Response` at 0.
            BankParm bp = new BankParm();

            string result = string.Empty;
            // Response 0 means failure. It is only set to 1 on the success paths after the reply
            // code "00" is read.
            bp.Response = 0;

            #region 变量定义
            // 系统时间
            DateTime date1 = DateTime.Now;
            // Produces yyyyMMdd with zero-padded month and day, and `ls_time` below appends
            // zero-padded HHmmss for a 14-character timestamp.
            string ls_cur_date = date1.Year.ToString() +
                                 date1.Month.ToString().PadLeft(2, '0') +
                                 date1.Day.ToString().PadLeft(2, '0');
            string ls_time = ls_cur_date;
            ls_time = ls_time + date1.Hour.ToString().PadLeft(2, '0') +
                      date1.Minute.ToString().PadLeft(2, '0') +
                      date1.Second.ToString().PadLeft(2, '0');//系统日期和时间
            // Twelve '0' characters, the width of the amount field at offsets 9–20 in sale, cancel
            // and refund requests.
            string ls_amount = "".PadRight(12, '0');    //金额
            string m_cardno = string.Empty;  //卡号
            string receive_string = string.Empty; //返回数据
            // New byte arrays start zero-filled, so every byte after the last written field stays
            // 0x00.
            byte[] input_data = new byte[2048];   //请求
            byte[] output_data = new byte[2048];	 //返回
            // The 0x1C byte written between request fields and used to split reply fields. Two
            // separators in a row mark an empty field.
            byte[] gs = new byte[1] { 0x1c };
            string m_head = string.Empty;
            string m_bankno = string.Empty;
            string m_free = string.Empty;
            // Blank defaults for the original trace number (6), reference number (12) and date
            // (8). Cancel/refund overwrite them from `Memo`, and print overwrites `m_output`.
            string m_output = Space(6);          //原凭证号
            string ls_batch = Space(12);       //原参考号
            string m_datetime = Space(8);  //原交易日期
            string m_memo = string.Empty;
            string ls_transMode = string.Empty;
            // "00" stays in place for every type except a sale, where the dialog sets "01" or
            // "92". That value ends up as the fourth part of the success `Memo`.
            string ls_transno = "00";
            string ls_flow_seq = string.Empty;
            // Path handed to the DLL as its configuration file, as a zero-terminated ASCII string.
            const string env_file = @"c:\gmc\config.ini";
            // Receipt path returned in `bp.PrintFile` on success. It is deleted before each DLL
            // call.
            const string printfile = @"c:\gmc\template_print.txt";
            input.FlowNo.Trim().PadLeft(20, '0');
            // Only a sale asks the operator to choose the payment method, and closing the dialog
            // without a choice returns `bp` with `Response` still 0.
            if (ls_transType == "C")
            {
                dotNetPOS.FrmBankchoose029 dl = new dotNetPOS.FrmBankchoose029();
                dl.ShowDialog();
                string str1 = dl.bankNo;
                if (String.IsNullOrEmpty(str1))
                {
                    MessageBox.Show("未选择交易方式！");
                    return bp;
                }
                // The exact label "普通支付01" selects mode "01". Any other non-empty label selects
                // "92", and its text after the first '/' becomes `ls_transMode`, which is written
                // into the request at offset 30.
                if (str1 == "普通支付01")
                {
                    ls_transno = "01";
                }
                else
                {
                    ls_transno = "92";
                    string[] str = str1.Split('/');
                    ls_transMode = str[1];
                }
            }
            #endregion
            switch (ls_transType)
            {
                case "C"://消费
                    bp.TransType = TransType.Pay;
                    // Amount in cents, rounded by `Convert.ToInt32` and zero-padded to 12 digits.
                    // For example, 12.34 becomes 1234, which becomes "000000001234".
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    ls_flow_seq = ls_flow_seq.PadLeft(37, '0');
                    m_head = ls_transno;
                    m_bankno = "1";
                    m_free = "1";
                    byte[] bHead = System.Text.Encoding.ASCII.GetBytes(m_head);
                    byte[] bBankNo = System.Text.Encoding.ASCII.GetBytes(m_bankno);
                    byte[] bFree = System.Text.Encoding.ASCII.GetBytes(m_free);
                    byte[] bAmount = System.Text.Encoding.ASCII.GetBytes(ls_amount);
                    byte[] bTransMode = System.Text.Encoding.ASCII.GetBytes(ls_transMode);
                    // Layout shared by every request type: 2-byte head code at 0, separator at 2,
                    // "1" at 3, separator at 4, "1" at 5, separator at 6.
                    Array.Copy(bHead, 0, input_data, 0, 2);
                    Array.Copy(gs, 0, input_data, 2, 1);
                    Array.Copy(bBankNo, 0, input_data, 3, 1);
                    Array.Copy(gs, 0, input_data, 4, 1);
                    Array.Copy(bFree, 0, input_data, 5, 1);
                    Array.Copy(gs, 0, input_data, 6, 1);
                    // Offsets 6–8 are three separators, which leave two empty fields before the
                    // amount at 9.
                    Array.Copy(gs, 0, input_data, 7, 1);
                    Array.Copy(gs, 0, input_data, 8, 1);
                    Array.Copy(bAmount, 0, input_data, 9, 12);
                    Array.Copy(gs, 0, input_data, 21, 1);
                    Array.Copy(gs, 0, input_data, 22, 1);
                    Array.Copy(gs, 0, input_data, 23, 1);

                    Array.Copy(gs, 0, input_data, 24, 1);
                    Array.Copy(gs, 0, input_data, 25, 1);
                    Array.Copy(gs, 0, input_data, 26, 1);
                    Array.Copy(gs, 0, input_data, 27, 1);
                    Array.Copy(gs, 0, input_data, 28, 1);
                    Array.Copy(gs, 0, input_data, 29, 1);

                    // Mode "01" ends the sale with two more separators at 30 and 31, after the run
                    // of separators at 21–29.
                    if (m_head == "01")
                    {
                        Array.Copy(gs, 0, input_data, 30, 1);

                        Array.Copy(gs, 0, input_data, 31, 1);
                    }

                    if (m_head == "92")
                    {
                        // For mode "92" the mode text is variable length, so the two closing
                        // separators shift right by its length. For example, a 2-byte mode puts
                        // the separators at 32 and 33.
                        Array.Copy(bTransMode, 0, input_data, 30, bTransMode.Length);
                        Array.Copy(gs, 0, input_data, 30 + bTransMode.Length, 1);
                        Array.Copy(gs, 0, input_data, 31 + bTransMode.Length, 1);
                    }

                    break;
                case "D"://消费撤销
                case "R"://销货退款
                    // Cancel and refund start as Cancel, and the day check below decides whether
                    // the type stays Cancel or becomes Return.
                    bp.TransType = TransType.Cancel;
                    DateTime date2 = input.OperDate.Date;
                    DateTime date3 = DateTime.Now.Date;
                    ls_cur_date = date2.Year.ToString() +
                                         date2.Month.ToString().PadLeft(2, '0') +
                                         date2.Day.ToString().PadLeft(2, '0');
                    ls_time = ls_cur_date;
                    // `date2` is `OperDate.Date`, so its time part is midnight and this timestamp
                    // always ends in "000000".
                    ls_time = ls_time + date2.Hour.ToString().PadLeft(2, '0') +
                              date2.Minute.ToString().PadLeft(2, '0') +
                              date2.Second.ToString().PadLeft(2, '0');//系统日期和时间
                    // Whole days from the original transaction date to today, with both dates
                    // truncated. A sale made earlier today gives 0, and yesterday gives 1.
                    int numofDay = date3.Subtract(date2).Days;
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // Expects `Memo` in the form written on a successful sale:
                    // trace/reference/date/mode. Fewer than four parts stops with a message box
                    // and `Response` 0.
                    string[] res = input.Memo.Split('/');
                    if (res.Length > 3)
                    {
                        m_output = res[0].ToString();
                        ls_batch = res[1].ToString();
                        m_datetime = res[2].ToString();
                        ls_transMode = res[3].ToString();
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return bp;
                    }

                    // Only a same-day original (0 days) is sent as a cancel. Any other difference
                    // is sent as a refund, including a negative one when `OperDate` is later than
                    // today.
                    if (numofDay >= 0 && numofDay < 1)
                    {
                        bp.TransType = TransType.Cancel;
                        if (ls_transMode == "01")
                        {
                            // A same-day cancel of a mode "01" sale uses head "02" and sends the
                            // 6-character original trace number at offsets 22–27.
                            m_head = "02";
                            m_bankno = "1";
                            m_free = "1";
                            byte[] bty = System.Text.Encoding.ASCII.GetBytes(m_head);
                            byte[] b_bankno = System.Text.Encoding.ASCII.GetBytes(m_bankno);
                            byte[] b_free = System.Text.Encoding.ASCII.GetBytes(m_free);
                            byte[] b_amt = System.Text.Encoding.ASCII.GetBytes(ls_amount);
                            byte[] b_err = System.Text.Encoding.ASCII.GetBytes(m_output);
                            Array.Copy(bty, 0, input_data, 0, 2);
                            Array.Copy(gs, 0, input_data, 2, 1);
                            Array.Copy(b_bankno, 0, input_data, 3, 1);
                            Array.Copy(gs, 0, input_data, 4, 1);
                            Array.Copy(b_free, 0, input_data, 5, 1);
                            Array.Copy(gs, 0, input_data, 6, 1);
                            Array.Copy(gs, 0, input_data, 7, 1);
                            Array.Copy(gs, 0, input_data, 8, 1);
                            Array.Copy(b_amt, 0, input_data, 9, 12);
                            Array.Copy(gs, 0, input_data, 21, 1);
                            // Copies exactly 6 bytes, so `m_output` from `Memo` must be at least 6
                            // ASCII characters long.
                            Array.Copy(b_err, 0, input_data, 22, 6);
                            Array.Copy(gs, 0, input_data, 28, 1);
                            Array.Copy(gs, 0, input_data, 29, 1);
                            Array.Copy(gs, 0, input_data, 30, 1);
                            Array.Copy(gs, 0, input_data, 31, 1);
                            Array.Copy(gs, 0, input_data, 32, 1);
                            Array.Copy(gs, 0, input_data, 33, 1);
                            Array.Copy(gs, 0, input_data, 34, 1);
                            Array.Copy(gs, 0, input_data, 35, 1);
                            Array.Copy(gs, 0, input_data, 36, 1);
                            Array.Copy(gs, 0, input_data, 37, 1);
                        }
                        if (ls_transMode == "92")
                        {
                            // A mode "92" original uses head "94" for both same-day cancel and
                            // later refund, and the two request bodies are byte-for-byte the same.
                            m_head = "94";
                            m_bankno = "1";
                            m_free = "1";
                            byte[] bty = System.Text.Encoding.ASCII.GetBytes(m_head);
                            byte[] b_bankno = System.Text.Encoding.ASCII.GetBytes(m_bankno);
                            byte[] b_free = System.Text.Encoding.ASCII.GetBytes(m_free);
                            byte[] b_amt = System.Text.Encoding.ASCII.GetBytes(ls_amount);
                            // Twelve '0' characters fill the 12-byte field at offsets 24–35, where
                            // the mode "01" refund puts the original reference number.
                            byte[] bzero = System.Text.Encoding.ASCII.GetBytes("000000000000");
                            byte[] bdate = System.Text.Encoding.ASCII.GetBytes(m_datetime);

                            Array.Copy(bty, 0, input_data, 0, 2);
                            Array.Copy(gs, 0, input_data, 2, 1);
                            Array.Copy(b_bankno, 0, input_data, 3, 1);
                            Array.Copy(gs, 0, input_data, 4, 1);
                            Array.Copy(b_free, 0, input_data, 5, 1);
                            Array.Copy(gs, 0, input_data, 6, 1);
                            Array.Copy(gs, 0, input_data, 7, 1);
                            Array.Copy(gs, 0, input_data, 8, 1);
                            Array.Copy(b_amt, 0, input_data, 9, 12);
                            Array.Copy(gs, 0, input_data, 21, 1);
                            Array.Copy(gs, 0, input_data, 22, 1);
                            Array.Copy(gs, 0, input_data, 23, 1);
                            Array.Copy(bzero, 0, input_data, 24, 12);
                            Array.Copy(gs, 0, input_data, 36, 1);
                            Array.Copy(gs, 0, input_data, 37, 1);
                            // The first 8 bytes of the original date from `Memo` go at offsets
                            // 38–45, followed by five closing separators up to offset 50.
                            Array.Copy(bdate, 0, input_data, 38, 8);
                            Array.Copy(gs, 0, input_data, 46, 1);
                            Array.Copy(gs, 0, input_data, 47, 1);
                            Array.Copy(gs, 0, input_data, 48, 1);
                            Array.Copy(gs, 0, input_data, 49, 1);
                            Array.Copy(gs, 0, input_data, 50, 1);
                        }
                    }
                    else
                    {
                        // A refund on a day after the original sale becomes `TransType.Return`.
                        bp.TransType = TransType.Return;
                        if (ls_transMode == "01")
                        {
                            // A mode "01" refund uses head "03" and sends both the 12-byte
                            // original reference number and the 8-byte original date.
                            m_head = "03";
                            m_bankno = "1";
                            m_free = "1";
                            byte[] bty = System.Text.Encoding.ASCII.GetBytes(m_head);
                            byte[] b_bankno = System.Text.Encoding.ASCII.GetBytes(m_bankno);
                            byte[] b_free = System.Text.Encoding.ASCII.GetBytes(m_free);
                            byte[] b_amt = System.Text.Encoding.ASCII.GetBytes(ls_amount);
                            // `ls_batch` holds the second `Memo` part, the reference number saved
                            // from reply field 18 of the sale.
                            byte[] b_refno = System.Text.Encoding.ASCII.GetBytes(ls_batch);
                            byte[] bdate = System.Text.Encoding.ASCII.GetBytes(m_datetime);
                            Array.Copy(bty, 0, input_data, 0, 2);

                            Array.Copy(gs, 0, input_data, 2, 1);

                            Array.Copy(b_bankno, 0, input_data, 3, 1);

                            Array.Copy(gs, 0, input_data, 4, 1);

                            Array.Copy(b_free, 0, input_data, 5, 1);

                            Array.Copy(gs, 0, input_data, 6, 1);

                            Array.Copy(gs, 0, input_data, 7, 1);

                            Array.Copy(gs, 0, input_data, 8, 1);

                            Array.Copy(b_amt, 0, input_data, 9, 12);

                            Array.Copy(gs, 0, input_data, 21, 1);

                            Array.Copy(gs, 0, input_data, 22, 1);

                            Array.Copy(gs, 0, input_data, 23, 1);

                            Array.Copy(b_refno, 0, input_data, 24, 12);

                            Array.Copy(gs, 0, input_data, 36, 1);

                            Array.Copy(gs, 0, input_data, 37, 1);

                            Array.Copy(bdate, 0, input_data, 38, 8);

                            Array.Copy(gs, 0, input_data, 46, 1);

                            Array.Copy(gs, 0, input_data, 47, 1);

                            Array.Copy(gs, 0, input_data, 48, 1);

                            Array.Copy(gs, 0, input_data, 49, 1);

                            Array.Copy(gs, 0, input_data, 50, 1);

                        }
                        if (ls_transMode == "92")
                        {
                            // Same "94" message as the same-day mode "92" cancel, with
                            // `bp.TransType` set to Return instead.
                            m_head = "94";
                            m_bankno = "1";
                            m_free = "1";
                            byte[] bty = System.Text.Encoding.ASCII.GetBytes(m_head);
                            byte[] b_bankno = System.Text.Encoding.ASCII.GetBytes(m_bankno);
                            byte[] b_free = System.Text.Encoding.ASCII.GetBytes(m_free);
                            byte[] b_amt = System.Text.Encoding.ASCII.GetBytes(ls_amount);
                            byte[] bzero = System.Text.Encoding.ASCII.GetBytes("000000000000");
                            byte[] bdate = System.Text.Encoding.ASCII.GetBytes(m_datetime);

                            Array.Copy(bty, 0, input_data, 0, 2);
                            Array.Copy(gs, 0, input_data, 2, 1);
                            Array.Copy(b_bankno, 0, input_data, 3, 1);
                            Array.Copy(gs, 0, input_data, 4, 1);
                            Array.Copy(b_free, 0, input_data, 5, 1);
                            Array.Copy(gs, 0, input_data, 6, 1);
                            Array.Copy(gs, 0, input_data, 7, 1);
                            Array.Copy(gs, 0, input_data, 8, 1);
                            Array.Copy(b_amt, 0, input_data, 9, 12);
                            Array.Copy(gs, 0, input_data, 21, 1);
                            Array.Copy(gs, 0, input_data, 22, 1);
                            Array.Copy(gs, 0, input_data, 23, 1);
                            Array.Copy(bzero, 0, input_data, 24, 12);
                            Array.Copy(gs, 0, input_data, 36, 1);
                            Array.Copy(gs, 0, input_data, 37, 1);
                            Array.Copy(bdate, 0, input_data, 38, 8);
                            Array.Copy(gs, 0, input_data, 46, 1);
                            Array.Copy(gs, 0, input_data, 47, 1);
                            Array.Copy(gs, 0, input_data, 48, 1);
                            Array.Copy(gs, 0, input_data, 49, 1);
                            Array.Copy(gs, 0, input_data, 50, 1);


                        }
                    }
                    break;
                case "P"://打印最近一笔交易
                    bp.TransType = TransType.PrintLast;
                    // `ReferenceNo` holds the trace number from a previous success reply, and its
                    // first 6 characters identify the receipt to reprint. When it is empty,
                    // "000000" is sent.
                    if (input.ReferenceNo.Length > 0)
                    {
                        m_output = input.ReferenceNo.Substring(0, 6);
                    }
                    else
                    {
                        m_output = "000000";
                    }
                    // Both print types send head "61". The 6-byte receipt number sits at offsets
                    // 10–15, followed by separators up to offset 23.
                    m_head = "61";
                    m_bankno = "1";
                    m_free = "1";
                    byte[] bPtyp = System.Text.Encoding.ASCII.GetBytes(m_head);
                    byte[] bBnkType = System.Text.Encoding.ASCII.GetBytes(m_bankno);
                    byte[] bFreeData = System.Text.Encoding.ASCII.GetBytes(m_free);
                    byte[] bOutput = System.Text.Encoding.ASCII.GetBytes(m_output);
                    Array.Copy(bPtyp, 0, input_data, 0, 2);
                    Array.Copy(gs, 0, input_data, 2, 1);
                    Array.Copy(bBnkType, 0, input_data, 3, 1);
                    Array.Copy(gs, 0, input_data, 4, 1);
                    Array.Copy(bFreeData, 0, input_data, 5, 1);
                    Array.Copy(gs, 0, input_data, 6, 1);
                    Array.Copy(gs, 0, input_data, 7, 1);
                    Array.Copy(gs, 0, input_data, 8, 1);
                    Array.Copy(gs, 0, input_data, 9, 1);

                    Array.Copy(bOutput, 0, input_data, 10, 6);
                    Array.Copy(gs, 0, input_data, 16, 1);

                    Array.Copy(gs, 0, input_data, 17, 1);

                    Array.Copy(gs, 0, input_data, 18, 1);

                    Array.Copy(gs, 0, input_data, 19, 1);
                    Array.Copy(gs, 0, input_data, 20, 1);
                    Array.Copy(gs, 0, input_data, 21, 1);
                    Array.Copy(gs, 0, input_data, 22, 1);
                    Array.Copy(gs, 0, input_data, 23, 1);

                    break;
                case "A"://签到
                    bp.TransType = TransType.SignIn;
                    // Sign-in sends head "51" followed only by the fixed prefix and separators up
                    // to offset 18, with no amount.
                    m_head = "51";
                    m_bankno = "1";
                    m_free = "1";
                    byte[] bHead1 = System.Text.Encoding.ASCII.GetBytes(m_head);
                    byte[] bBankNo1 = System.Text.Encoding.ASCII.GetBytes(m_bankno);
                    byte[] bFree1 = System.Text.Encoding.ASCII.GetBytes(m_free);
                    Array.Copy(bHead1, 0, input_data, 0, 2);
                    Array.Copy(gs, 0, input_data, 2, 1);
                    Array.Copy(bBankNo1, 0, input_data, 3, 1);
                    Array.Copy(gs, 0, input_data, 4, 1);
                    Array.Copy(bFree1, 0, input_data, 5, 1);
                    Array.Copy(gs, 0, input_data, 6, 1);

                    Array.Copy(gs, 0, input_data, 7, 1);

                    Array.Copy(gs, 0, input_data, 8, 1);

                    Array.Copy(gs, 0, input_data, 9, 1);

                    Array.Copy(gs, 0, input_data, 10, 1);

                    Array.Copy(gs, 0, input_data, 11, 1);

                    Array.Copy(gs, 0, input_data, 12, 1);

                    Array.Copy(gs, 0, input_data, 13, 1);

                    Array.Copy(gs, 0, input_data, 14, 1);

                    Array.Copy(gs, 0, input_data, 15, 1);

                    Array.Copy(gs, 0, input_data, 16, 1);

                    Array.Copy(gs, 0, input_data, 17, 1);

                    Array.Copy(gs, 0, input_data, 18, 1);
                    break;
                case "0"://结算
                    bp.TransType = TransType.Settle;
                    // Settlement uses head "52" with the same separator-only body as sign-in.
                    m_head = "52";
                    m_bankno = "1";
                    m_free = "1";
                    byte[] bHead2 = System.Text.Encoding.ASCII.GetBytes(m_head);
                    byte[] bBankNo2 = System.Text.Encoding.ASCII.GetBytes(m_bankno);
                    byte[] bFree2 = System.Text.Encoding.ASCII.GetBytes(m_free);
                    Array.Copy(bHead2, 0, input_data, 0, 2);

                    Array.Copy(gs, 0, input_data, 2, 1);

                    Array.Copy(bBankNo2, 0, input_data, 3, 1);

                    Array.Copy(gs, 0, input_data, 4, 1);

                    Array.Copy(bFree2, 0, input_data, 5, 1);

                    Array.Copy(gs, 0, input_data, 6, 1);

                    Array.Copy(gs, 0, input_data, 7, 1);

                    Array.Copy(gs, 0, input_data, 8, 1);

                    Array.Copy(gs, 0, input_data, 9, 1);

                    Array.Copy(gs, 0, input_data, 10, 1);

                    Array.Copy(gs, 0, input_data, 11, 1);

                    Array.Copy(gs, 0, input_data, 12, 1);

                    Array.Copy(gs, 0, input_data, 13, 1);

                    Array.Copy(gs, 0, input_data, 14, 1);

                    Array.Copy(gs, 0, input_data, 15, 1);

                    Array.Copy(gs, 0, input_data, 16, 1);

                    Array.Copy(gs, 0, input_data, 17, 1);

                    Array.Copy(gs, 0, input_data, 18, 1);
                    break;
                case "Q"://查余额,由POS弹出选择帐户，不传帐户信息
                    bp.TransType = TransType.Query;
                    // The balance query sends head "04" with no account or amount data, and the
                    // comment on its case line says the terminal itself asks for the account.
                    m_head = "04";
                    m_bankno = "1";
                    m_free = "1";
                    byte[] bHead3 = System.Text.Encoding.ASCII.GetBytes(m_head);
                    byte[] bBankNo3 = System.Text.Encoding.ASCII.GetBytes(m_bankno);
                    byte[] bFree3 = System.Text.Encoding.ASCII.GetBytes(m_free);
                    Array.Copy(bHead3, 0, input_data, 0, 2);

                    Array.Copy(gs, 0, input_data, 2, 1);

                    Array.Copy(bBankNo3, 0, input_data, 3, 1);

                    Array.Copy(gs, 0, input_data, 4, 1);

                    Array.Copy(bFree3, 0, input_data, 5, 1);

                    Array.Copy(gs, 0, input_data, 6, 1);

                    Array.Copy(gs, 0, input_data, 7, 1);

                    Array.Copy(gs, 0, input_data, 8, 1);

                    Array.Copy(gs, 0, input_data, 9, 1);

                    Array.Copy(gs, 0, input_data, 10, 1);

                    Array.Copy(gs, 0, input_data, 11, 1);

                    Array.Copy(gs, 0, input_data, 12, 1);

                    Array.Copy(gs, 0, input_data, 13, 1);

                    Array.Copy(gs, 0, input_data, 14, 1);

                    Array.Copy(gs, 0, input_data, 15, 1);

                    Array.Copy(gs, 0, input_data, 16, 1);

                    Array.Copy(gs, 0, input_data, 17, 1);

                    Array.Copy(gs, 0, input_data, 18, 1);
                    break;
                default:
                    // Reached only when `CallMeth` is called directly with a code outside the set
                    // `Request` passes, and the DLL is not called.
                    bp.MessageText = "没有此交易类型";
                    return bp;
            }

            try
            {
                // Removing any earlier receipt keeps an old file at `printfile` from being
                // returned with this transaction.
                if (File.Exists(printfile))
                {
                    File.Delete(printfile);
                }
                // Logs the whole 2048-byte request buffer as hex, including the trailing zero
                // bytes.
                GLog.WriteLog("请求信息：" + Util.ToHexString(input_data));
                // The trailing "\0" zero-terminates the path, because the DLL receives a raw byte
                // array with no length.
                byte[] byEnv = Encoding.ASCII.GetBytes(env_file + "\0");
                // Passes the zero-terminated request and a 2048-byte output buffer. A nonzero
                // return means the call failed before a reply could be read, and 0 means
                // `output_data` holds a reply.
                int ret = ccbDoTradeSingle(byEnv, input_data, output_data);
                if (ret != 0)
                {
                    string msg;
                    // Converts each return value the routine may give into a readable message, and
                    // any value not listed gets the generic system-error text.
                    switch (ret)
                    {
                        case 1:
                            msg = "入参问题，参数解析失败，检查参数格式";
                            break;
                        case 3:
                            msg = "入参问题，参数为NULL";
                            break;
                        case 5:
                            msg = "初始化失败，检查文件路径或串口配置";
                            break;
                        case -5:
                            msg = "当笔交易未完成，不能进行下一笔交易";
                            break;
                        case -201:
                            msg = "串口初始化失败，检查串口配置";
                            break;
                        case -901:
                            msg = "握手失败";
                            break;
                        case -999:
                            msg = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";
                            break;
                        default:
                            msg = "系统错误，保存comf.log日志文件，联系相关人员";
                            break;
                    }
                    // The failure text includes both the numeric return value and its message.
                    // `Response` stays 0.
                    bp.MessageText = "交易失败，响应码：" + ret + ": " + msg;
                    return bp;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            StringBuilder sb = new StringBuilder();
            byte[] bytes = output_data;
            Encoding enc = System.Text.Encoding.GetEncoding("GB2312");
            // Walks all 2048 reply bytes, replacing each 0x1C with '|' so the reply can be split
            // into fields. The trailing 0x00 bytes become '\0' characters in the last field.
            foreach (byte iByte in bytes)
            {
                if (iByte == gs[0])
                    sb.Append('|');
                else
                    sb.Append(fun_tran(iByte));
            }
            GLog.WriteLog("返回信息：" + Util.ToHexString(bytes));

            // Decodes the whole reply as GB2312. This text is used for logging and for the failure
            // message, while field parsing uses the ASCII-built string.
            receive_string = enc.GetString(output_data, 0, output_data.Length);
            GLog.WriteLog("返回信息(转换)：" + receive_string);

            // The field index follows separator count. For example, "00" 0x1C "text" 0x1C … gives
            // `arr[0]` "00" and `arr[1]` "text".
            string[] arr = sb.ToString().Split('|');
            if (arr.Length == 0)
            {
                bp.MessageText = "交易失败，返回参数有问题!";
                return bp;
            }
            string retCode = arr[0];
            string retMsg = arr[1];

            // "00" in the first reply field means success. Any other code returns the decoded
            // reply as the message, with `Response` 0.
            if (retCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Reply field 10 is taken as the card number. Empty becomes twenty '9'
                    // characters, and 19 or more characters are cut to the first 19.
                    string temp1 = arr[10].Trim();
                    if (temp1.Length == 0)
                    {
                        temp1 = "99999999999999999999";
                    }
                    else if (temp1.Length >= 19)
                    {
                        temp1 = temp1.Substring(0, 19).Trim();
                    }
                    GLog.WriteLog("凭证号：" + arr[15] + "参考号：" + arr[18] + "交易日期：" + arr[16]);
                    string trace_no = arr[15];
                    string ls_referenceno = arr[18];
                    // Only the first 8 characters of reply field 16 are kept as the transaction
                    // date, so that field must be at least 8 characters long.
                    string ls_datetime = arr[16].Substring(0, 8);
                    // Stores trace/reference/date/mode for the later cancel or refund that reads
                    // `Memo` at the "D"/"R" branch. The fourth part is "01" or "92" only for
                    // sales, and it is "00" when the memo comes from a cancel or refund.
                    m_memo = trace_no + '/' + ls_referenceno + '/' + ls_datetime + '/' + ls_transno;
                    bp.Response = 1;
                    bp.CardNo = temp1;
                    bp.Amount = input.Amount;
                    // `ReferenceNo` receives the trace number, not the reference number. The print
                    // branch reads its first 6 characters.
                    bp.ReferenceNo = trace_no;
                    bp.PrintFile = printfile;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = m_memo;
                    // An empty `MessageText` together with `Response` 1 marks success for sale,
                    // cancel and refund.
                    bp.MessageText = ""; //以此判断是否交易成功

                }
                else
                {
                    // Sign-in, settlement, query and print succeed with empty card, amount,
                    // reference and memo. Only the print file path and operator fields are filled.
                    bp.Response = 1;
                    bp.CardNo = "";
                    bp.Amount = 0;
                    bp.ReferenceNo = "";
                    bp.PrintFile = printfile;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = "";
                    bp.MessageText = "";
                }

            }
            else
            {
                // The message carries the full GB2312-decoded reply, not just the code in field 0.
                bp.MessageText = "交易失败，响应码：" + receive_string;
            }
            // `bp` always carries the `TransType` set by the switch, even when the reply reports
            // failure.
            return bp;
        }
    }
}
