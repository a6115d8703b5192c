/*
 * Acts as a payment-terminal adapter: it turns a generic BankParm request into one call of a
 * native proxy DLL and turns the reply back into a BankParm. Request maps the transaction kind to
 * a one-letter code and passes it to CallMeth. For a sale, CallMeth first shows a chooser dialog
 * and classifies the payment kind into the payType field. It then lays out a fixed request of
 * 0x1C-separated fields in puc_pa and calls ccbDoTradeSingle with the config path. It writes log
 * files under the startup folder and, when the reply's first field is "00", fills the result,
 * including a five-part slash-separated Memo that a later cancel or return reads back.
 */
using System;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using dotNetPOS;
using System.IO.Ports;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 建行MISPOS慧兜圈
    /// </summary>
    public class Bank100 : BankBase
    {
        /// <summary>
        /// The native entry point is loaded from a fixed absolute path with stdcall and ANSI
        /// marshalling. It takes three byte buffers: the config file path, the request, and a reply
        /// buffer that the DLL fills in place. CallMeth treats a return value of 0 as success and
        /// maps some nonzero values to messages.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("c:\\gmc\\Proxydll.DLL", EntryPoint = "ccbDoTradeSingle", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]

        private static extern int ccbDoTradeSingle(byte[] configfile,byte[] str_input,byte[] str_output);
        /// <summary>
        /// This instance state outlives a single call. A sale sets it from the payment-kind
        /// classification, and cancel and return restore it from the fifth Memo part. Every card,
        /// sale, cancel or return that succeeds writes its enum name into the returned Memo.
        /// Sign-in, settle, query and print do not touch it, so they keep whatever value the last
        /// call left.
        /// </summary>
        private UnionPayType payType = UnionPayType.YL1;
        /// <summary>
        /// Sets the code "100" and the display name that identify this adapter, and sets NeedRefNo
        /// to false.
        /// </summary>
        public Bank100()
        {
            this.BankCode = "100";
            this.BankName = "建行MISPOS慧兜圈(2016-04-07)";
            this.NeedRefNo = false;

        }
        /// <summary>
        /// 生成空格
        /// </summary>
        protected string Space(int count)
        {
            string temp;
                // PadLeft on an empty string yields exactly count spaces, so Space(6) gives "
                // " and Space(0) gives "". A negative count makes PadLeft throw
                // ArgumentOutOfRangeException.
                temp = string.Empty.PadLeft(count, ' ');

            return temp;
        }

        /// <summary>
        /// 截取
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string fun_tran(byte str)
        {
            // Wraps the single byte in a one-element array so the ASCII decoder can turn it into a
            // one-character string.
            byte[] byts = new byte[1];
            byts[0] = Convert.ToByte(str);
            // The ASCII decoder maps bytes above 0x7F to '?', so multibyte GB2312 text in the
            // reply does not survive this per-byte conversion. A zero byte becomes the "\0"
            // character.
            return Convert.ToString(Encoding.ASCII.GetString(byts));
        }

        /// <summary>
        /// 获取字节数组
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>字节数组</returns>
        static byte[] GetBytes(string str)
        {
            // Allocates two bytes per char because the copy below takes the raw UTF-16 code units
            // rather than encoding the text.
            byte[] temp = new byte[str.Length * sizeof(char)];
            // BlockCopy copies memory as laid out, so "AB" becomes 41 00 42 00 on a little-endian
            // machine. An empty string yields an empty array.
            System.Buffer.BlockCopy(str.ToCharArray(), 0, temp, 0, temp.Length);
            return temp;
        }

        /// <summary>
        /// 调用交易
        /// </summary>
        public override BankParm Request(BankParm input)
        {

            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input,"C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.Settle:
                    return CallMeth(input, "0");
                case TransType.Query:
                    return CallMeth(input, "Q");
                // No statements here, so PrintLast falls through and shares the "P" path with
                // PrintTheTrans.
                case TransType.PrintLast:

                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                default:
                    // Response is left at its default here, so the caller sees a failure that
                    // carries only this message.
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// Builds the request bytes for ls_transType, makes one native call and parses the reply.
        /// Every early exit returns rs with Response 0, sometimes with MessageText set and
        /// sometimes with only a message box shown. Response becomes 1 only when the reply code is
        /// "00". Malformed input can still throw, for example a null Memo, a short ReferenceNo, or
        /// too few reply fields.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm rs = new BankParm();
            string ls_respCode = string.Empty;
            // Starting at 0 makes every early return report failure; only the success branch near
            // the end sets 1.
            rs.Response = 0;
            string ls_amount = string.Empty;
            // Passed to the native DLL as a zero-terminated ASCII path on every call.
            string lscfg_cfgpath = "c:\\gmc\\config.ini";
            // A relative name, so it resolves against the process working directory. It is deleted
            // before each call and returned as PrintFile on success.
            string detailfileName = "xyprint.txt";
            // Trims the flow number and left-pads it with zeros to 20 characters, so "123" becomes
            // seventeen zeros followed by "123". A null FlowNo throws NullReferenceException.
            string ls_flowno = input.FlowNo.Trim().PadLeft(20, '0');
            // Builds yyyyMMddHHmmss from the current clock; each part after the year is padded, so
            // month 3 and second 7 become "03" and "07". DateTime.Now is read six times, so a
            // change of second between reads can mix values.
            string dateNow = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0')+DateTime.Now.Hour.ToString().PadLeft(2,'0')+DateTime.Now.Minute.ToString().PadLeft(2,'0')+DateTime.Now.Second.ToString().PadLeft(2,'0');
            string cardStr = "".PadRight(12, '0');
            string sn = String.Empty;
            string ls_pswd = string.Empty;

            // Each request and reply buffer holds 2048 bytes. Request bytes past the last written
            // separator stay zero, and the whole reply buffer is parsed later regardless of how
            // much the DLL filled.
            byte[] puc_pa = new byte[2048];
            byte[] puc_pse = new byte[2048];
            // The field separator written between request fields; the reply parser splits on the
            // same byte.
            byte[] split = new byte[] { 0X1C };
            string strInTransType = string.Empty;           //交易类型
            string strTran_Flag = string.Empty;             //交易标志
            string binarymap_flag = string.Empty;           //位图标志
            string hujuanquan_amount = Space(6);            //惠兜圈优惠金额

            string ls_cardno = Space(12);                   //卡号
            string ls_macarray = Space(8);                  //MAC地址
            string ls_appsc = string.Empty;                 //应用程序类别
            string ls_hjq_ordernum = String.Empty;          //惠兜圈交易单号
            // Stays "00" for every path except a sale, where it takes the chooser's two-digit
            // prefix. It becomes the fourth part of the returned Memo, which a later cancel or
            // return reads back as the original transaction type.
            string ls_hjq_transtype_cancel = "00";          //惠兜圈针对撤销交易交易类型  针对二维码交易  01,86,74退货和撤销都要用，渣打是02撤销
            string ls_hjq_transtype_return = "";            //惠兜圈针对二维码退交易类型
            string ls_hjq_booknum = "";                     //惠兜圈交易单号
            string ls_hjq_bankname = "";                    //惠兜圈交易银行
            string ls_hjq_returnpaytype = "";                //惠兜圈交易付款方式
            #region 交易处理
            // Only a sale asks the operator to pick a payment method; all other codes skip
            // straight to building the request.
            if (ls_transType == "C")
            {                
                // ShowDialog blocks until the form closes. bankNo is read afterwards and the form
                // is then disposed, so an empty or null value means nothing was chosen.
                FrmBankchoose100 ti = new FrmBankchoose100();
                ti.ShowDialog();
                string ls_trantype=ti.bankNo;
                ti.Dispose();
                if(string.IsNullOrEmpty(ls_trantype))
                {
                    // Returns with Response 0 and no MessageText; the operator only sees the
                    // message box.
                    MessageBox.Show("未选择交易方式！", "提示");
                    return rs;
                }
                else
                {

                    //银联-01/银联二维码-86/支付宝二维码-74
                    switch (ls_trantype.ToCharArray()[0] + "" + ls_trantype.ToCharArray()[1])
                    {
                        case "01":
                            ls_hjq_transtype_cancel = "01";
                            break;
                        case "86":
                            ls_hjq_transtype_cancel = "86";
                            ls_hjq_bankname = ls_trantype.Split('/')[1];
                            break;
                        case "74":
                            ls_hjq_transtype_cancel = "74";
                            ls_hjq_bankname = ls_trantype.Split('/')[1];
                            break;
                        case "77":
                            ls_hjq_transtype_cancel = "77";
                            break;
                        case "78":
                            ls_hjq_transtype_cancel = "78";
                            break;
                        case "81":
                            ls_hjq_transtype_cancel = "81";
                            ls_hjq_returnpaytype = ls_trantype.Split('/')[1];
                            break;
                        case "83":
                            ls_hjq_transtype_cancel = "83";
                            ls_hjq_returnpaytype = ls_trantype.Split('/')[1];
                            break;
                        case "84":
                            ls_hjq_transtype_cancel = "84";
                            ls_hjq_returnpaytype = ls_trantype.Split('/')[1];
                            break;
                        case "87":
                            ls_hjq_transtype_cancel = "87";
                            ls_hjq_returnpaytype = ls_trantype.Split('/')[1];
                            break;
                        // An unknown prefix aborts the sale with Response 0 and no MessageText.
                        default:
                            ls_hjq_transtype_cancel = "00";
                            MessageBox.Show("未选择交易方式！");
                            return rs;
                    }
                    // The classification below uses ls_hjq_bankname, which only the 86 and 74
                    // cases fill; for the other non-01 codes it is still empty when passed to
                    // confirmPayType.
                    try
                    {
                    // Card sales (type "01") skip classification and keep YL1.
                    payType = UnionPayType.YL1;
                    if (ls_hjq_transtype_cancel != "01")
                    {
                        string types= Util.confirmPayType(ls_hjq_bankname);
                        // An empty or null classification ends the sale with this message and
                        // Response 0, and the device is never called.
                        if (string.IsNullOrEmpty(types)||types=="")
                        {
                            rs.MessageText ="只支持微信支付宝银联二维码！";
                            return rs;
                        }
                        else
                        {
                            // The first literal gives YL2, the second gives YL3, and any other
                            // non-empty result gives YL4.
                            if (types == "支付宝")
                            {
                                payType = UnionPayType.YL2;
                            }
                            else
                            {
                                if (types == "微信")
                                {
                                    payType = UnionPayType.YL3;
                                }
                                else
                                {
                                    payType = UnionPayType.YL4;
                                }
                            }
                        }
                    }
                }
                    catch(Exception ex)
                    {
                        payType = UnionPayType.YL1;
                    }
                }
            }
            // Each case writes its request layout into puc_pa and sets rs.TransType. Cases that
            // finish with break go on to the native call; cases that return stop here.
            switch (ls_transType)
            {
                case "C":                           //消费
                    {
                        #region ---------------消费
                        rs.TransType = TransType.Pay;
                        // The amount becomes whole cents padded to 12 digits: 12.34 becomes 1234,
                        // then "000000001234". Convert.ToInt32 rounds halves to even and throws
                        // OverflowException above int range. A negative amount keeps its '-'
                        // inside the padded text.
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        hujuanquan_amount = ls_hjq_bankname.PadLeft(37, '0');
                        ls_hjq_returnpaytype = ls_hjq_returnpaytype.PadLeft(37, '0');
                        // The two-digit type sent to the device is the chooser's prefix itself,
                        // for example "86".
                        strInTransType = ls_hjq_transtype_cancel;
                        strTran_Flag = "1";
                        binarymap_flag = "1";

                        byte[] b_inTransType = Encoding.ASCII.GetBytes(strInTransType);
                        byte[] b_Tran_Flag = Encoding.ASCII.GetBytes(strTran_Flag);
                        byte[] b_binarymap_flag = Encoding.ASCII.GetBytes(binarymap_flag);
                        byte[] b_amount = Encoding.ASCII.GetBytes(ls_amount);
                        byte[] b_hujuanquan_amount = Encoding.ASCII.GetBytes(hujuanquan_amount);
                        byte[] b_ls_hjq_returnpaytype = Encoding.ASCII.GetBytes(ls_hjq_returnpaytype);

                        // Sale layout: bytes 0-1 type, 2 separator, 3 flag, 4 separator, 5 bitmap
                        // flag, separators at 6-8 for empty fields, the 12-digit amount at 9-20,
                        // then separators. Each copy length must not exceed its source, which
                        // holds because the type is always two characters and a non-negative
                        // amount always twelve.
                        Array.Copy(b_inTransType, 0, puc_pa, 0, 2);
                        Array.Copy(split, 0, puc_pa, 2, 1);
                        Array.Copy(b_Tran_Flag, 0, puc_pa, 3, 1);
                        Array.Copy(split, 0, puc_pa, 4, 1);
                        Array.Copy(b_binarymap_flag, 0, puc_pa, 5, 1);
                        Array.Copy(split, 0, puc_pa, 6, 1);
                        Array.Copy(split, 0, puc_pa, 7, 1);
                        Array.Copy(split, 0, puc_pa, 8, 1);
                        Array.Copy(b_amount, 0, puc_pa, 9, 12);
                        Array.Copy(split, 0, puc_pa, 21, 1);
                        Array.Copy(split, 0, puc_pa, 22, 1);
                        Array.Copy(split, 0, puc_pa, 23, 1);
                        Array.Copy(split, 0, puc_pa, 24, 1);
                        Array.Copy(split, 0, puc_pa, 25, 1);
                        Array.Copy(split, 0, puc_pa, 26, 1);
                        Array.Copy(split, 0, puc_pa, 27, 1);
                        Array.Copy(split, 0, puc_pa, 28, 1);
                        Array.Copy(split, 0, puc_pa, 29, 1);
                        // All three branches add the same two separators at 30-31. Any code not
                        // listed was already rejected by the chooser switch, so every sale request
                        // ends at byte 31.
                        if (strInTransType == "01" || strInTransType == "77" || strInTransType == "78")
                        {
                            Array.Copy(split, 0, puc_pa, 30, 1);
                            Array.Copy(split, 0, puc_pa, 31, 1);
                        }
                        else if (strInTransType == "86" || strInTransType == "74" || strInTransType == "78")
                        {
                            Array.Copy(split, 0, puc_pa, 30, 1);
                            Array.Copy(split, 0, puc_pa, 31, 1);
                        }
                        else if (strInTransType == "81" || strInTransType == "83" || strInTransType == "84" || strInTransType == "87")
                        {
                            Array.Copy(split, 0, puc_pa, 30, 1);
                            Array.Copy(split, 0, puc_pa, 31, 1);
                        }
                            break;
                        #endregion


                    }
                case "D":                          //撤销
                case "R":                          //退货
                    {
                        #region -------------撤销
                        // D and R share this path. The provisional Cancel is replaced below
                        // depending on how old the original transaction is.
                        rs.TransType = TransType.Cancel;
                        DateTime datenow = DateTime.Now.Date;
                        DateTime date = input.OperDate.Date;
                        // OperDate.Date is midnight, so the last six characters of this
                        // yyyyMMddHHmmss string are always "000000".
                        dateNow = date.Year.ToString()+date.Month.ToString().PadLeft(2, '0')+date.Day.ToString().PadLeft(2, '0')+date.Hour.ToString().PadLeft(2, '0')+date.Minute.ToString().PadLeft(2, '0')+date.Second.ToString().PadLeft(2, '0');
                        // Both operands are midnight, so countday counts whole calendar days. It
                        // is 0 for the same day, 1 for yesterday, and negative for a future
                        // OperDate.
                        int countday = (datenow - date).Days;
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');     //金额
                        // A null Memo throws NullReferenceException. A successful sale writes a
                        // five-part Memo here, so part 4 is that sale's two-digit type and part 5
                        // its payType name. Fewer than five parts aborts with only a message box.
                        string[] memo = input.Memo.Split('/');           //撤销索引
                        if (memo.Length >= 5)
                        {
                            ls_hjq_ordernum= memo[0].ToString();                          //原送购单号
                            ls_cardno = memo[1].ToString();                          //原卡号
                            ls_macarray = memo[2].ToString();                          //原mac地址
                            ls_hjq_transtype_return = memo[3].ToString();             //原交易类型
                            
                            try
                            {
                                // Parses case-insensitively, so "yl2" also gives YL2; any name
                                // that is not an enum member falls back to YL1.
                                payType = (UnionPayType)Enum.Parse(typeof(UnionPayType), memo[4].ToString(), true);     //原快捷支付方式
                            }
                            catch
                            {
                                payType = UnionPayType.YL1;
                            }
                        }
                        else
                        {
                            MessageBox.Show("退货失败,请确认单号!");
                            return rs;
                        }
                        // These original types end here with Response 0 and a message before any
                        // request is built.
                        if (ls_hjq_transtype_return == "77" || ls_hjq_transtype_return == "78" || ls_hjq_transtype_return=="81" || ls_hjq_transtype_return=="83" || ls_hjq_transtype_return=="84" || ls_hjq_transtype_return=="87")
                        {
                            MessageBox.Show("惠兜圈类交易不支持撤销或退货！");
                            rs.MessageText = "惠兜圈类交易不支持撤销或退货！";
                            return rs;
                        }
                        // Only countday 0, meaning the same calendar day, becomes a cancel. A
                        // positive or negative count goes to the return branch.
                        if (countday < 1 && countday >= 0)
                        {
                            rs.TransType = TransType.Cancel;
                            #region --------------撤销
                            if (ls_hjq_transtype_return == "01")
                            {
                                // A card cancel sends "02". It copies exactly six bytes of the
                                // first Memo part at offset 22, so a longer value is cut to six
                                // bytes and a shorter one makes Array.Copy throw
                                // ArgumentException.
                                strInTransType = "02";
                                strTran_Flag = "1";
                                binarymap_flag = "1";

                                byte[] b_inTransType = Encoding.ASCII.GetBytes(strInTransType);
                                byte[] b_Tran_Flag = Encoding.ASCII.GetBytes(strTran_Flag);
                                byte[] b_binarymap_flag = Encoding.ASCII.GetBytes(binarymap_flag);
                                byte[] b_amount = Encoding.ASCII.GetBytes(ls_amount);
                                byte[] b_pass = Encoding.ASCII.GetBytes(ls_hjq_ordernum);

                                Array.Copy(b_inTransType, 0, puc_pa, 0, 2);
                                Array.Copy(split, 0, puc_pa, 2, 1);
                                Array.Copy(b_Tran_Flag, 0, puc_pa, 3, 1);
                                Array.Copy(split, 0, puc_pa, 4, 1);
                                Array.Copy(b_binarymap_flag, 0, puc_pa, 5, 1);
                                Array.Copy(split, 0, puc_pa, 6, 1);
                                Array.Copy(split, 0, puc_pa, 7, 1);
                                Array.Copy(split, 0, puc_pa, 8, 1);
                                Array.Copy(b_amount, 0, puc_pa, 9, 12);
                                Array.Copy(split, 0, puc_pa, 21, 1);
                                Array.Copy(b_pass, 0, puc_pa, 22, 6);
                                Array.Copy(split, 0, puc_pa, 28, 1);
                                Array.Copy(split, 0, puc_pa, 29, 1);
                                Array.Copy(split, 0, puc_pa, 30, 1);
                                Array.Copy(split, 0, puc_pa, 31, 1);
                                Array.Copy(split, 0, puc_pa, 32, 1);
                                Array.Copy(split, 0, puc_pa, 33, 1);
                                Array.Copy(split, 0, puc_pa, 34, 1);
                                Array.Copy(split, 0, puc_pa, 35, 1);
                                Array.Copy(split, 0, puc_pa, 36, 1);
                                Array.Copy(split, 0, puc_pa, 37, 1);

                            }
                            else
                            {
                                // A QR cancel sends "75" for an original "86" and "76" for "74".
                                // Twelve '0' characters go at 24-35 and the third Memo part at
                                // 38-45, which must be at least eight ASCII bytes or Array.Copy
                                // throws.
                                if (ls_hjq_transtype_return == "86" || ls_hjq_transtype_return == "74")                      //yl2  或者  支付宝
                                {
                                    switch (ls_hjq_transtype_return)
                                    {
                                        case "86":
                                            strInTransType = "75";
                                            break;
                                        case "74":
                                            strInTransType = "76";
                                            break;
                                    }
                                    strTran_Flag = "1";
                                    binarymap_flag = "1";

                                    byte[] b_inTransType = Encoding.ASCII.GetBytes(strInTransType);
                                    byte[] b_Tran_Flag = Encoding.ASCII.GetBytes(strTran_Flag);
                                    byte[] b_binarymap_flag = Encoding.ASCII.GetBytes(binarymap_flag);
                                    byte[] b_amount = Encoding.ASCII.GetBytes(ls_amount);
                                    byte[] b_hujuanquan_amount = Encoding.ASCII.GetBytes("000000000000"); ;
                                    byte[] b_ls_macarray = Encoding.ASCII.GetBytes(ls_macarray);

                                    Array.Copy(b_inTransType, 0, puc_pa, 0, 2);
                                    Array.Copy(split, 0, puc_pa, 2, 1);
                                    Array.Copy(b_Tran_Flag, 0, puc_pa, 3, 1);
                                    Array.Copy(split, 0, puc_pa, 4, 1);
                                    Array.Copy(b_binarymap_flag, 0, puc_pa, 5, 1);
                                    Array.Copy(split, 0, puc_pa, 6, 1);
                                    Array.Copy(split, 0, puc_pa, 7, 1);
                                    Array.Copy(split, 0, puc_pa, 8, 1);
                                    Array.Copy(b_amount, 0, puc_pa, 9, 12);
                                    Array.Copy(split, 0, puc_pa, 21, 1);
                                    Array.Copy(split, 0, puc_pa, 22, 1);
                                    Array.Copy(split, 0, puc_pa, 23, 1);
                                    Array.Copy(b_hujuanquan_amount, 0, puc_pa, 24, 12);
                                    Array.Copy(split, 0, puc_pa, 36, 1);
                                    Array.Copy(split, 0, puc_pa, 37, 1);
                                    Array.Copy(b_ls_macarray, 0, puc_pa, 38, 8);
                                    Array.Copy(split, 0, puc_pa, 46, 1);
                                    Array.Copy(split, 0, puc_pa, 47, 1);
                                    Array.Copy(split, 0, puc_pa, 48, 1);
                                    Array.Copy(split, 0, puc_pa, 49, 1);
                                    Array.Copy(split, 0, puc_pa, 50, 1);
                                }
                                else
                                {
                                    // Reached for types such as "00" that are neither refused
                                    // above nor handled here; the box and MessageText carry
                                    // different texts.
                                    MessageBox.Show("慧兜圈类交易["+ls_hjq_transtype_return+"]暂不支持退货!", "提示");
                                    rs.MessageText = "出现未知的交易类型";
                                    return rs;
                                }
                                // This break leaves the outer switch directly, with the same
                                // effect as the break at the end of the D/R case.
                                break;
                            }
                            #endregion
                        }
                        else                              //退货
                        {
                            // Any original from another day, or dated in the future, is sent as a
                            // return.
                            rs.TransType = TransType.Return;
                            #region -----------退货
                            if (ls_hjq_transtype_return == "01")
                            {
                                // A card return sends "03". The second Memo part goes at 24-35 as
                                // twelve bytes and the third at 38-45 as eight bytes; shorter
                                // values make Array.Copy throw.
                                strInTransType = "03";      //退货
                                strTran_Flag = "1";
                                binarymap_flag = "1";

                                byte[] b_inTransType = Encoding.ASCII.GetBytes(strInTransType);
                                byte[] b_Tran_Flag = Encoding.ASCII.GetBytes(strTran_Flag);
                                byte[] b_binarymap_flag = Encoding.ASCII.GetBytes(binarymap_flag);
                                byte[] b_amount = Encoding.ASCII.GetBytes(ls_amount);
                                byte[] b_ls_cardno = Encoding.ASCII.GetBytes(ls_cardno);
                                byte[] b_ls_macarray = Encoding.ASCII.GetBytes(ls_macarray);
                                Array.Copy(b_inTransType, 0, puc_pa, 0, 2);
                                Array.Copy(split, 0, puc_pa, 2, 1);
                                Array.Copy(b_Tran_Flag, 0, puc_pa, 3, 1);
                                Array.Copy(split, 0, puc_pa, 4, 1);
                                Array.Copy(b_binarymap_flag, 0, puc_pa, 5, 1);
                                Array.Copy(split, 0, puc_pa, 6, 1);
                                Array.Copy(split, 0, puc_pa, 7, 1);
                                Array.Copy(split, 0, puc_pa, 8, 1);
                                Array.Copy(b_amount, 0, puc_pa, 9, 12);
                                Array.Copy(split, 0, puc_pa, 21, 1);
                                Array.Copy(split, 0, puc_pa, 22, 1);
                                Array.Copy(split, 0, puc_pa, 23, 1);
                                Array.Copy(b_ls_cardno, 0, puc_pa, 24, 12);
                                Array.Copy(split, 0, puc_pa, 36, 1);
                                Array.Copy(split, 0, puc_pa, 37, 1);
                                Array.Copy(b_ls_macarray, 0, puc_pa, 38, 8);
                                Array.Copy(split, 0, puc_pa, 46, 1);
                                Array.Copy(split, 0, puc_pa, 47, 1);
                                Array.Copy(split, 0, puc_pa, 48, 1);
                                Array.Copy(split, 0, puc_pa, 49, 1);
                                Array.Copy(split, 0, puc_pa, 50, 1);

                            }
                            else
                            {
                                // A QR return uses the same 75/76 codes and the same byte layout
                                // as a QR cancel; only rs.TransType differs.
                                if (ls_hjq_transtype_return == "86" || ls_hjq_transtype_return == "74")                      //yl2  或者  支付宝
                                {
                                    switch (ls_hjq_transtype_return)
                                    {
                                        case "86":
                                            strInTransType = "75";
                                            break;
                                        case "74":
                                            strInTransType = "76";
                                            break;
                                    }
                                    strTran_Flag = "1";
                                    binarymap_flag = "1";

                                    byte[] b_inTransType = Encoding.ASCII.GetBytes(strInTransType);
                                    byte[] b_Tran_Flag = Encoding.ASCII.GetBytes(strTran_Flag);
                                    byte[] b_binarymap_flag = Encoding.ASCII.GetBytes(binarymap_flag);
                                    byte[] b_amount = Encoding.ASCII.GetBytes(ls_amount);
                                    byte[] b_hujuanquan_amount = Encoding.ASCII.GetBytes("000000000000"); ;
                                    byte[] b_ls_macarray = Encoding.ASCII.GetBytes(ls_macarray);

                                    Array.Copy(b_inTransType, 0, puc_pa, 0, 2);
                                    Array.Copy(split, 0, puc_pa, 2, 1);
                                    Array.Copy(b_Tran_Flag, 0, puc_pa, 3, 1);
                                    Array.Copy(split, 0, puc_pa, 4, 1);
                                    Array.Copy(b_binarymap_flag, 0, puc_pa, 5, 1);
                                    Array.Copy(split, 0, puc_pa, 6, 1);
                                    Array.Copy(split, 0, puc_pa, 7, 1);
                                    Array.Copy(split, 0, puc_pa, 8, 1);
                                    Array.Copy(b_amount, 0, puc_pa, 9, 12);
                                    Array.Copy(split, 0, puc_pa, 21, 1);
                                    Array.Copy(split, 0, puc_pa, 22, 1);
                                    Array.Copy(split, 0, puc_pa, 23, 1);
                                    Array.Copy(b_hujuanquan_amount, 0, puc_pa, 24, 12);
                                    Array.Copy(split, 0, puc_pa, 36, 1);
                                    Array.Copy(split, 0, puc_pa, 37, 1);
                                    Array.Copy(b_ls_macarray, 0, puc_pa, 38, 8);
                                    Array.Copy(split, 0, puc_pa, 46, 1);
                                    Array.Copy(split, 0, puc_pa, 47, 1);
                                    Array.Copy(split, 0, puc_pa, 48, 1);
                                    Array.Copy(split, 0, puc_pa, 49, 1);
                                    Array.Copy(split, 0, puc_pa, 50, 1);
                                }
                                else
                                {
                                    MessageBox.Show("慧兜圈类交易[" + ls_hjq_transtype_return + "]暂不支持退货!", "提示");
                                    rs.MessageText = "出现未知的交易类型";
                                    return rs;
                                }
                                break;
                            }
                            #endregion

                        }
                        break;
                        #endregion
                    }
                case "P":                          //打印
                    {
                        #region ---------------打印
                        rs.TransType = TransType.PrintLast;
                        // A null ReferenceNo throws NullReferenceException. A non-empty value
                        // shorter than six characters makes Substring throw, and longer values
                        // keep only the first six.
                        if (input.ReferenceNo.Length > 0)
                        {
                            ls_hjq_booknum = input.ReferenceNo.Substring(0, 6);
                        }
                        else
                        {
                            // An empty reference sends six zeros in the six-byte field at offset
                            // 10.
                            ls_hjq_booknum = "000000";
                        }

                        // Print layout: type "61", header fields, an empty field at 6-9, the
                        // six-byte value at 10-15, and separators through byte 23.
                        strInTransType = "61";
                        strTran_Flag = "1";
                        binarymap_flag = "1";

                        byte[] b_inTransType = Encoding.ASCII.GetBytes(strInTransType);
                        byte[] b_Tran_Flag = Encoding.ASCII.GetBytes(strTran_Flag);
                        byte[] b_binarymap_flag = Encoding.ASCII.GetBytes(binarymap_flag);
                        byte[] b_booknum = Encoding.ASCII.GetBytes(ls_hjq_booknum);

                        Array.Copy(b_inTransType, 0, puc_pa, 0, 2);
                        Array.Copy(split, 0, puc_pa, 2, 1);
                        Array.Copy(b_Tran_Flag, 0, puc_pa, 3, 1);
                        Array.Copy(split, 0, puc_pa, 4, 1);
                        Array.Copy(b_binarymap_flag, 0, puc_pa, 5, 1);
                        Array.Copy(split, 0, puc_pa, 6, 1);
                        Array.Copy(split, 0, puc_pa, 7, 1);
                        Array.Copy(split, 0, puc_pa, 8, 1);
                        Array.Copy(split, 0, puc_pa, 9, 1);
                        Array.Copy(b_booknum, 0, puc_pa, 10, 6);
                        Array.Copy(split, 0, puc_pa, 16, 1);
                        Array.Copy(split, 0, puc_pa, 17, 1);
                        Array.Copy(split, 0, puc_pa, 18, 1);
                        Array.Copy(split, 0, puc_pa, 19, 1);
                        Array.Copy(split, 0, puc_pa, 20, 1);
                        Array.Copy(split, 0, puc_pa, 21, 1);
                        Array.Copy(split, 0, puc_pa, 22, 1);
                        Array.Copy(split, 0, puc_pa, 23, 1);
                        break;
                        #endregion
                    }
                case "A":                          //签到
                    {
                        #region ------------------签到
                        rs.TransType = TransType.SignIn;
                        // Sign-in sends only the header (type, flag, bitmap flag) followed by
                        // separators at 6-18.
                        strInTransType = "51";
                        strTran_Flag = "1";
                        binarymap_flag = "1";

                        byte[] b_inTransType = Encoding.ASCII.GetBytes(strInTransType);
                        byte[] b_Tran_Flag = Encoding.ASCII.GetBytes(strTran_Flag);
                        byte[] b_binarymap_flag = Encoding.ASCII.GetBytes(binarymap_flag);

                        Array.Copy(b_inTransType, 0, puc_pa, 0, 2);
                        Array.Copy(split, 0, puc_pa, 2, 1);
                        Array.Copy(b_Tran_Flag, 0, puc_pa, 3, 1);
                        Array.Copy(split, 0, puc_pa, 4, 1);
                        Array.Copy(b_binarymap_flag, 0, puc_pa, 5, 1);
                        Array.Copy(split, 0, puc_pa, 6, 1);
                        Array.Copy(split, 0, puc_pa, 7, 1);
                        Array.Copy(split, 0, puc_pa, 8, 1);
                        Array.Copy(split, 0, puc_pa, 9, 1);
                        Array.Copy(split, 0, puc_pa, 10, 1);
                        Array.Copy(split, 0, puc_pa, 11, 1);
                        Array.Copy(split, 0, puc_pa, 12, 1);
                        Array.Copy(split, 0, puc_pa, 13, 1);
                        Array.Copy(split, 0, puc_pa, 14, 1);

                        Array.Copy(split, 0, puc_pa, 15, 1);
                        Array.Copy(split, 0, puc_pa, 16, 1);
                        Array.Copy(split, 0, puc_pa, 17, 1);
                        Array.Copy(split, 0, puc_pa, 18, 1);
                        break;
                        #endregion
                    }
                case "0":                    //扎帐结算
                    {
                        #region ----------------0.扎帐
                        rs.TransType = TransType.Settle;
                        // Settle uses the same header-plus-separators layout as sign-in, differing
                        // only in the type "52".
                        strInTransType = "52";
                        strTran_Flag = "1";
                        binarymap_flag = "1";

                        byte[] b_inTransType = Encoding.ASCII.GetBytes(strInTransType);
                        byte[] b_Tran_Flag = Encoding.ASCII.GetBytes(strTran_Flag);
                        byte[] b_binarymap_flag = Encoding.ASCII.GetBytes(binarymap_flag);

                        Array.Copy(b_inTransType, 0, puc_pa, 0, 2);
                        Array.Copy(split, 0, puc_pa, 2, 1);
                        Array.Copy(b_Tran_Flag, 0, puc_pa, 3, 1);
                        Array.Copy(split, 0, puc_pa, 4, 1);
                        Array.Copy(b_binarymap_flag, 0, puc_pa, 5, 1);
                        Array.Copy(split, 0, puc_pa, 6, 1);
                        Array.Copy(split, 0, puc_pa, 7, 1);
                        Array.Copy(split, 0, puc_pa, 8, 1);
                        Array.Copy(split, 0, puc_pa, 9, 1);
                        Array.Copy(split, 0, puc_pa, 10, 1);
                        Array.Copy(split, 0, puc_pa, 11, 1);
                        Array.Copy(split, 0, puc_pa, 12, 1);
                        Array.Copy(split, 0, puc_pa, 13, 1);
                        Array.Copy(split, 0, puc_pa, 14, 1);

                        Array.Copy(split, 0, puc_pa, 15, 1);
                        Array.Copy(split, 0, puc_pa, 16, 1);
                        Array.Copy(split, 0, puc_pa, 17, 1);
                        Array.Copy(split, 0, puc_pa, 18, 1);
                        break;

                        #endregion
                    }
                case "Q":                     //查询
                    {

                        #region ---------------查询
                        rs.TransType = TransType.Query;
                        // Query uses the same header-plus-separators layout as sign-in, with type
                        // "04".
                        strInTransType = "04";
                        strTran_Flag = "1";
                        binarymap_flag = "1";

                        byte[] b_inTransType = Encoding.ASCII.GetBytes(strInTransType);
                        byte[] b_Tran_Flag = Encoding.ASCII.GetBytes(strTran_Flag);
                        byte[] b_binarymap_flag = Encoding.ASCII.GetBytes(binarymap_flag);

                        Array.Copy(b_inTransType, 0, puc_pa, 0, 2);
                        Array.Copy(split, 0, puc_pa, 2, 1);
                        Array.Copy(b_Tran_Flag, 0, puc_pa, 3, 1);
                        Array.Copy(split, 0, puc_pa, 4, 1);
                        Array.Copy(b_binarymap_flag, 0, puc_pa, 5, 1);
                        Array.Copy(split, 0, puc_pa, 6, 1);
                        Array.Copy(split, 0, puc_pa, 7, 1);
                        Array.Copy(split, 0, puc_pa, 8, 1);
                        Array.Copy(split, 0, puc_pa, 9, 1);
                        Array.Copy(split, 0, puc_pa, 10, 1);
                        Array.Copy(split, 0, puc_pa, 11, 1);
                        Array.Copy(split, 0, puc_pa, 12, 1);
                        Array.Copy(split, 0, puc_pa, 13, 1);
                        Array.Copy(split, 0, puc_pa, 14, 1);

                        Array.Copy(split, 0, puc_pa, 15, 1);
                        Array.Copy(split, 0, puc_pa, 16, 1);
                        Array.Copy(split, 0, puc_pa, 17, 1);
                        Array.Copy(split, 0, puc_pa, 18, 1);
                        break;
                        #endregion

                    }
                // Only reached when CallMeth is called directly with a code other than the seven
                // that Request passes.
                default:
                    rs.MessageText = "没有此交易类型";
                    return rs;
            }
            #endregion
            #region 接收处理

            #region-------------------CCB PROXY规范要求

            try
            {
                #region 如果存在文件则删除旧文件
                // Removes the print file left by an earlier call before the new transaction runs,
                // so PrintFile never points to an old receipt from a previous call.
                if (File.Exists(detailfileName))
                {
                    File.Delete(detailfileName);
                }
                #endregion
                #region 发送交易
                // The trailing "\0" makes the path zero-terminated, as the ANSI char-array
                // parameter expects.
                byte[] lscfg_configfile = Encoding.ASCII.GetBytes(lscfg_cfgpath + "\0");
                // The config path is passed as ASCII bytes ending in a zero terminator.
                // puc_pse must stay large enough for the proxy's whole
                // reply, because the proxy writes into it directly.
                int li_ret = ccbDoTradeSingle(lscfg_configfile, puc_pa, puc_pse);

                // Any nonzero status stops processing with Response 0. The known values get
                // specific texts and the rest get a generic one; the numeric code is included in
                // MessageText either way.
                if (li_ret != 0)
                {
                    string l_errMsg;
                    if (li_ret == 1)
                    {
                        l_errMsg = "入参问题，参数解析失败，检查参数格式";
                    }
                    else if (li_ret == 3)
                    {
                        l_errMsg = "入参问题，参数为NULL";
                    }
                    else if (li_ret == 5)
                    {
                        l_errMsg = "初始化失败，检查文件路径或串口配置";
                    }
                    else if (li_ret == -5)
                    {
                        l_errMsg = "当笔交易未完成，不能进行下一笔交易";
                    }
                    else if (li_ret == -201)
                    {
                        l_errMsg = "串口初始化失败，检查串口配置";
                    }
                    else if (li_ret == -901)
                    {
                        l_errMsg = "握手失败";
                    }
                    else if (li_ret == -999)
                    {
                        l_errMsg = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";
                    }
                    else
                    {
                        l_errMsg = "系统错误，保存comf.log日志文件，联系相关人员";
                    }
                    rs.MessageText = "交易失败，响应码：" + li_ret + ": " + l_errMsg;

                    return rs;
                }
                #endregion
            }
            catch (Exception e)
            {
                throw e;
            }
            #endregion
        
            #region 处理返回结果
            // Rebuilds the reply as text, replacing each 0x1C byte with '|' and every other byte
            // with its ASCII character. All 2048 bytes are walked, so trailing zero bytes end up
            // as "\0" characters in the last field. A literal '|' byte in the reply would also
            // split a field. For example, "00" FS "A" becomes "00|A".
            StringBuilder pInPutData = new StringBuilder();
            byte[] puc_pse_temp = puc_pse;
            System.Text.Encoding encoder = Encoding.GetEncoding("GB2312");
            foreach (byte b in puc_pse_temp)
            {
                if (b == split[0])
                {
                    pInPutData.Append("|");
                }
                else
                {
                    pInPutData.Append(fun_tran(b));
                }
            }
            string line = "";
            // Decodes the same buffer as GB2312 for the log file only, so Chinese text keeps its
            // characters here even though the per-byte text above loses them.
            line = encoder.GetString(puc_pse, 0, puc_pse.Length);
            string[] p_out = pInPutData.ToString().Split('|');
            if (p_out.Length == 0)
            {
                rs.MessageText = "交易失败，返回参数有问题!";
                return rs;
            }
            #region 添加记录文件returnbank，second 

            // Both branches leave returnbank.txt with the GB2312 text and returnbank1.txt with the
            // '|'-separated text, each followed by a fixed suffix. WriteAllText overwrites
            // existing files, and File.Delete does not fail when a file is absent.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", line + "----建行百富MISPOS测试日志");
                File.Delete(Application.StartupPath + "\\returnbank1.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", pInPutData.ToString() + "----建行百富MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", line + "----建行百富MISPOS测试日志");
                File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", pInPutData.ToString() + "----建行百富MISPOS测试日志");
            }

            #endregion
            // The first reply field is the response code; only "00" counts as success.
            ls_respCode = p_out[0];
            if (ls_respCode == "00")
            {
                string refno;
                string batchno;
                string card;
                string sDate;
                switch (ls_transType)
                {
                    case "C":
                    case "D":
                    case "R":
                        #region ---------消费,撤销，退货

                        #region ----------
                        //惠兜圈类型

                        card = p_out[10].Trim();
                        // An empty card field is replaced by twenty nines. A field of 19 or more
                        // characters keeps its first 19, so a 21-character value is cut to 19.
                        // Shorter values pass unchanged.
                        if (card.Length == 0)
                        {
                            card = "99999999999999999999";
                        }
                        else
                        {
                            if (card.Length >= 19)
                            {
                                card = card.Substring(0, 19).Trim();
                            }
                        }

                        #endregion

                        // Fields are picked by fixed position: 15, 18 and 16. A reply with fewer
                        // than 19 fields throws IndexOutOfRangeException here, before anything is
                        // assigned.
                        GLog.WriteLog("凭证号：" + p_out[15] + "参考号：" + p_out[18] + "交易日期：" + p_out[16]);
                        refno = p_out[15];                      //凭证号
                        batchno = p_out[18];                    //交易参考号
                        // Keeps the first eight characters of field 16. A shorter field makes
                        // Substring throw ArgumentOutOfRangeException.
                        sDate = p_out[16].Substring(0, 8);      //交易日期
                        // Produces the five-part Memo that a later cancel or return splits on '/',
                        // ending with the enum name such as "YL2". For cancel and return the
                        // fourth part is "00", because only the sale path changes
                        // ls_hjq_transtype_cancel.
                        string returnStr = refno + "/" + batchno + "/" + sDate + "/" + ls_hjq_transtype_cancel + "/" + payType;

                        // returnbank_ex.txt is overwritten on every successful sale, cancel or
                        // return with the Memo text plus the fixed suffix.
                        if (File.Exists(Application.StartupPath + "\\returnbank_ex.txt"))
                        {
                            File.Delete(Application.StartupPath + "\\returnbank_ex.txt");
                            File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", returnStr + "----建行百富MISPOS测试日志");
                        }
                        else
                        {
                            File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", returnStr + "----建行百富MISPOS测试日志");
                        }


                        // Marks success. The amount is echoed from the input rather than read from
                        // the reply.
                        rs.Response = 1;  //0 标识非crecod，1标识crecod
                        rs.CardNo = card;
                        rs.Amount = input.Amount;
                        rs.ReferenceNo = refno;
                        // The relative file name deleted before the call is returned, so the
                        // caller resolves it against the same working directory.
                        rs.PrintFile = detailfileName;
                        rs.OperID = input.OperID;
                        rs.OperName = input.OperName;
                        rs.Memo = returnStr;                    
                        rs.MessageText = "";

                        #endregion
                        break;
                    // Sign-in, settle, query and print report success with zero amount and empty
                    // card, reference and Memo.
                    default:
                        #region ---------------------其它
                        rs.Response = 1;  //0 标识非crecod，1标识crecod
                        rs.CardNo = "";
                        rs.Amount = 0;
                        rs.ReferenceNo = "";
                        rs.PrintFile = detailfileName;
                        rs.OperID = input.OperID;
                        rs.OperName = input.OperName;
                        rs.Memo = "";
                        rs.MessageText = "";
                        #endregion
                        break;
                }
            }
            else
            {

                // A non-"00" code fails with Response 0 and only the raw code in the message.
                rs.MessageText = "交易失败，响应码：" + ls_respCode;
            }
            // Success and failure share this exit; callers must check Response rather than
            // MessageText, which is also empty for some failures.
            return rs;

            #endregion
            #endregion
        }
    }
}
