/*
 * Drives a card and QR payment terminal through the native CreditTransABC export. Request turns a
 * transaction type into a one-letter code. CallMeth then gets the payment method from the operator
 * or from the stored memo, packs a 118-character fixed-width record, calls the DLL and parses its
 * reply into a BankParm. Only pay, cancel/return and settlement reach the DLL. A successful sale
 * stores the payment method as the last three characters of Memo and a reply text as its third
 * slash-separated field; a later cancel or return reads both back, so those memos must keep that
 * shape.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using System.IO;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    public class Bank097 : BankBase
    {
        /// <summary>
        /// The native call reads the request record from ls_str_in and writes its reply into
        /// ls_str_out, whose capacity sets the buffer handed to native code; the uint result is not
        /// looked at.
        /// </summary>
        [DllImport("c:\\gmc\\softpos.dll")]
        static extern uint CreditTransABC(string ls_str_in, StringBuilder ls_str_out);
        public Bank097()
        {
            BankCode = "097";
            BankName = "SOFTPOS银石(ver:1.07)";
            NeedRefNo = false;

        }
        /// <summary>
        /// Maps each transaction type to a terminal code for CallMeth: Pay to C, Cancel to D,
        /// Return to R, Settle to 0; every other type gets a BankParm with only MessageText set.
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
                    // Query, sign-in and both print requests have no terminal code; only settlement
                    // goes to the terminal as "0".
                    return new BankParm() { MessageText = "没有此接口" };
                case TransType.SignIn:
                    return new BankParm() { MessageText = "没有此接口" };
                case TransType.PrintLast:
                    return new BankParm() { MessageText = "没有此接口" };
                case TransType.PrintTheTrans:
                    return new BankParm() { MessageText = "没有此接口" };
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }




        #region- 结构体定义-连接手机pos
        /// <summary>
        /// Holds the request fields with their widths (10, 10, 1, 12, 3, 12, 64, 6). CallMeth fills
        /// it and concatenates the strings itself, so the struct is never marshalled and the
        /// padding in CallMeth is what fixes each width.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public String pos_client_no;//10		POS终端号					 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public String oper_no;//10		操作员号					 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public String txn_type;//1		交易类型					C:消费 D:撤销 R:退货 0:结算
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String tr_amount;//12		交易金额					
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String mis_zffs;//3		支付方式					001:银联卡 002:银联码 003:支付宝 004:微信
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String zk_amount;//12		折扣率					
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public String ret_message;//64		小票附言					
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public String mis_yl;//6		预留					
        }
        #endregion


        /// <summary>
        /// 调用Dll接口方法
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response stays 0 on every early return and becomes 1 only when the terminal answers
            // 00.
            BankParm bp = new BankParm();
            MIS_POS_STR misPost = new MIS_POS_STR();
            string amount = string.Empty;
            bp.Response = 0;
            string nlsJyje = string.Empty;


            // Each field is right-padded with spaces to its fixed width; a trimmed PosID or OperID
            // longer than 10 characters makes the count negative, and Space throws.
            misPost.pos_client_no = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            misPost.oper_no = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);

            string ls_printfile = "c:\\gmc\\gmc_bank\\toprint.txt";
            string nlsCurDateTime = DateTime.Now.Year.ToString()
                                + DateTime.Now.Month.ToString().PadLeft(2, '0')
                                + DateTime.Now.Day.ToString().PadLeft(2, '0');

            nlsCurDateTime = nlsCurDateTime + DateTime.Now.Hour.ToString().PadLeft(2, '0')
                                      + DateTime.Now.Minute.ToString().PadLeft(2, '0')
                                      + DateTime.Now.Second.ToString().PadLeft(2, '0');

            // The 1024 spaces give the StringBuilder content and capacity for the DLL to overwrite
            // with its reply.
            string ssqq = Util.Space(1024);
            StringBuilder s = new StringBuilder();//输入输出数据区，至少为1024字节长度
            s.Append(ssqq);

            string tmpPay = "00/";

            string paytype = "";
            // Cancel and return take the payment method from the trailing 0X/ that a successful
            // sale stored in Memo; a memo ending in 03/ sends 003, and any other tail leaves
            // mis_zffs unset.
            if ((ls_transType == "D") || (ls_transType == "R"))
            {//小票中获取支付方式
                tmpPay = GetLastStr(input.Memo, 3);
                if (tmpPay == "01/")
                {
                    misPost.mis_zffs = "001";
                }
                else if (tmpPay == "02/")
                {
                    misPost.mis_zffs = "002";
                }
                else if (tmpPay == "03/")
                {
                    misPost.mis_zffs = "003";
                }
                else if (tmpPay == "04/")
                {
                    misPost.mis_zffs = "004";
                }
            }
            else if (ls_transType == "C")
            {
                // For a sale the operator picks in a dialog either the bank-card entry or a POS/
                // entry whose second slash-separated part is classified by Util.confirmPayType;
                // closing without a choice returns bp unchanged.
                FrmBankchoose064 frmBankchoose = new FrmBankchoose064();
                frmBankchoose.ShowDialog();
                string paychoose = frmBankchoose.bankNo;
                if (string.IsNullOrEmpty(paychoose))
                {
                    MessageBox.Show("未选择交易方式！");
                    return bp;
                }
                else if (paychoose == "银行卡01")
                {
                    tmpPay = "01/";
                    misPost.mis_zffs = "001";
                    misPost.ret_message = Space(64);
                }
                else if (paychoose.Substring(0, 3) == "POS")//说明是POS/银联
                {
                    var posno = paychoose.Split(new char[] { '/' });
                    paytype = posno[1];
                    misPost.ret_message = paytype.Trim() + Space(64 - paytype.Trim().Length);

                    // Only the three classifications tested below set a method; an empty result
                    // stops the sale with a message before the terminal is called.
                    var payy = Util.confirmPayType(paytype);
                    if (string.IsNullOrEmpty(payy) || payy == "")
                    {
                        bp.MessageText = "只支持微信支付宝银联二维码！";
                        return bp;
                    }
                    if (payy == "支付宝")
                    {//支付宝
                        tmpPay = "03/";
                        misPost.mis_zffs = "003";
                    }
                    if (payy == "微信")
                    {//微信
                        tmpPay = "04/";
                        misPost.mis_zffs = "004";
                    }
                    if (payy == "银联码")
                    {//银联码
                        tmpPay = "02/";
                        misPost.mis_zffs = "002";
                    }
                }

            }
            else
            {
                // Only settlement reaches this branch from Request. The choice sets tmpPay, which
                // later picks the receipt folder, while the settle case below blanks mis_zffs
                // again.
                FrmBankchoose097 frmBankchoose = new FrmBankchoose097();
                frmBankchoose.ShowDialog();
                string paychoose = frmBankchoose.bankNo;
                if (string.IsNullOrEmpty(paychoose))
                {
                    MessageBox.Show("未选择银联接口！");
                    return bp;
                }
                if (paychoose == "01")
                {
                    tmpPay = "01/";
                    misPost.mis_zffs = "001";
                }
                if (paychoose == "02")
                {
                    tmpPay = "02/";
                    misPost.mis_zffs = "002";
                }
                if (paychoose == "03")
                {
                    tmpPay = "03/";
                    misPost.mis_zffs = "003";
                }
                if (paychoose == "04")
                {
                    tmpPay = "04/";
                    misPost.mis_zffs = "004";
                }
            }



            switch (ls_transType)
            {
                case ("C"):
                    //银联消费
                    bp.TransType = TransType.Pay;
                    // Amount goes in as whole cents, zero-padded to 12 digits: 12.34 becomes 1234
                    // and then 000000001234.
                    int aa = Convert.ToInt32(input.Amount * 100);
                    nlsJyje = aa.ToString().PadLeft(12, '0');
                    misPost.txn_type = "C";//交易类型为消费
                    misPost.tr_amount = nlsJyje;//交易金额

                    // The record is 10+10+1+12+3+12+64+6 = 118 characters; the 12 spaces fill the
                    // discount field and the last 6 the reserved field.
                    amount = misPost.pos_client_no +
                          misPost.oper_no +
                          misPost.txn_type +
                          misPost.tr_amount +
                          misPost.mis_zffs +
                          Space(12) +
                          misPost.ret_message +
                          Space(6);
                    break;
                case ("D"):
                case ("R"):
                    //银联撤销
                    bp.TransType = TransType.Cancel;
                    DateTime nldtNow1 = DateTime.Now.Date;
                    DateTime nldtNow2 = input.OperDate.Date;
                    nlsCurDateTime = nldtNow2.Year.ToString()
                                                 + nldtNow2.Month.ToString().PadLeft(2, '0')
                                                 + nldtNow2.Day.ToString().PadLeft(2, '0');

                    nlsCurDateTime = nlsCurDateTime + nldtNow2.Hour.ToString().PadLeft(2, '0')
                                                  + nldtNow2.Minute.ToString().PadLeft(2, '0')
                                                  + nldtNow2.Second.ToString().PadLeft(2, '0');

                    // Counts whole days since the original sale. A value of 0 means the same day
                    // and sends a cancel (D); any other value, including a negative one from a
                    // future OperDate, sends a return (R), whatever code Request passed in.
                    int nliCzts = (int)(nldtNow1 - nldtNow2).Days;
                    nlsJyje = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // Memo has the layout built below as ref/status/merchant/method/0X/, so sqr[2]
                    // is the 64-byte text from the original reply and is sent back in the message
                    // field; a memo with fewer than three parts throws when sqr[2] is read.
                    var sqr = input.Memo.Split(new char[] { '/' });
                    //当天交易撤销，否则退货
                    if ((nliCzts >= 0) && (nliCzts < 1))
                    {
                        bp.TransType = TransType.Cancel;
                        misPost.txn_type = "D";
                        misPost.tr_amount = nlsJyje;//交易金额
                        amount = misPost.pos_client_no + misPost.oper_no + misPost.txn_type + misPost.tr_amount + misPost.mis_zffs + Space(12)
                            + sqr[2].ToString().Trim() + Space(64 - sqr[2].Trim().Length) + Space(6);
                        break;
                    }
                    //退货
                    bp.TransType = TransType.Return;
                    misPost.txn_type = "R";
                    misPost.tr_amount = nlsJyje;//交易金额
                    amount = misPost.pos_client_no + misPost.oper_no + misPost.txn_type + misPost.tr_amount + misPost.mis_zffs + Space(12)
                                     + sqr[2].ToString().Trim() + Space(64 - sqr[2].Trim().Length) + Space(6);
                    break;
                case ("0"):
                    //银联结算
                    bp.TransType = TransType.Settle;
                    misPost.txn_type = "0";//交易类型为结算
                    misPost.tr_amount = "000000000000";//交易金额
                    misPost.mis_zffs = Space(3);
                    // 82 spaces replace the discount, message and reserved fields (12+64+6), which
                    // keeps the settlement record at 118 characters as well.
                    amount = misPost.pos_client_no + misPost.oper_no + misPost.txn_type + misPost.tr_amount + misPost.mis_zffs + Space(82);
                    break;
                default:
                    bp.MessageText = "没有此交易类型";
                    return bp;
            }
            try
            {
                // Alipay and WeChat receipts go to their own folders; every other method,
                // including a settlement with no method chosen, keeps the bank folder.
                if (tmpPay == "03/")
                {
                    ls_printfile = "c:\\gmc\\gmc_ali\\toprint.txt";
                }
                else if (tmpPay == "04/")
                {
                    ls_printfile = "c:\\gmc\\gmc_wx\\toprint.txt";
                }

                // Cleared now; it takes the reply from s once the call returns.
                ssqq = "";//置空
                // The old receipt is removed before the call so that the path later returned in
                // PrintFile does not point at an earlier transaction's file.
                if (System.IO.File.Exists(ls_printfile))
                {//有旧文件，删除
                    System.IO.File.Delete(ls_printfile);
                }

                GLog.WriteLog(amount.ToString());
                CreditTransABC(amount, s);

            }
            catch (Exception ex)
            {
                string message = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(message);
                bp.MessageText = message;
                return bp;
            }

            // The reply is read from the buffer the DLL filled; if the call threw, the method has
            // already returned above.
            ssqq = s.ToString();
            // returnbank.txt in the program folder is replaced on each call with the raw reply
            // followed by a fixed marker text.
            if (System.IO.File.Exists((System.Windows.Forms.Application.StartupPath + @"\" + "returnbank.txt")) == true)
            {
                System.IO.File.Delete((System.Windows.Forms.Application.StartupPath + @"\" + "returnbank.txt"));
                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + @"\" + "returnbank.txt", ssqq + "SOFTPOS测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + @"\" + "returnbank.txt", ssqq + "SOFTPOS测试日志");
            }

            GLog.WriteLog(ssqq.ToString());




            // An empty buffer after the call means no reply, which is reported without reading a
            // response code.
            if (ssqq.Length < 1)
            {
                bp.MessageText = "返回的长度为0";
                return bp;
            }

            //返回数据
            byte[] nlsData = System.Text.Encoding.GetEncoding("GB2312").GetBytes(ssqq);//必须是GB2312转码


            //获取响应码试务成功失败  
            String nlsVal = ssqq.Substring(0, 2);
            // Any code other than 00 is reported as a failure with that code. A success reply for
            // C, D or R must be at least 286 bytes long, or GetString throws on the merchant field
            // at bytes 222 to 285.
            if (nlsVal.Equals("00"))
            {
                if (ls_transType == "C" ||
                        ls_transType == "D" ||
                        ls_transType == "R")
                {//消费撤销退货

                    // The card number is bytes 2 to 20 with all spaces removed; an all-blank field
                    // becomes twenty 9s.
                    string jkkh = System.Text.Encoding.GetEncoding("GB2312").GetString(nlsData, 2, 19).Trim().Replace(" ", "");
                    if (jkkh.Length == 0)
                    {
                        jkkh = "99999999999999999999";
                    }
                    // The reference number is bytes 34 to 39 and also becomes ReferenceNo; bytes
                    // 44 to 55 go into the second memo field.
                    string cankaohao = System.Text.Encoding.GetEncoding("GB2312").GetString(nlsData, 34, 6);
                    string status = System.Text.Encoding.GetEncoding("GB2312").GetString(nlsData, 44, 12);
                    string paymch = System.Text.Encoding.GetEncoding("GB2312").GetString(nlsData, 222, 64).Trim();
                    string memo = "";
                    if (tmpPay == "01/")
                    {
                        memo = "银联卡";
                    }
                    else if (tmpPay == "02/")
                    {
                        memo = "银联码";
                    }
                    else if (tmpPay == "03/")
                    {
                        memo = "支付宝";
                    }
                    else if (tmpPay == "04/")
                    {
                        memo = "微信";
                    }
                    // Builds the memo that cancel and return read back later, for example
                    // 123456/…/merchant/微信/04/. GetLastStr takes 04/ from its end, and split on
                    // slash puts the merchant text at index 2.
                    string paymemo = cankaohao + "/" + status + "/" + paymch + "/" + memo + "/" + tmpPay;
                    //组装数据
                    bp.Response = 1;
                    bp.CardNo = jkkh;
                    bp.Amount = input.Amount;
                    bp.ReferenceNo = cankaohao;
                    bp.PrintFile = ls_printfile;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = paymemo;
                    bp.MessageText = "";
                }
                else
                {//无返回数据
                    // Settlement returns no card data, so the result carries only success, the
                    // receipt path and the operator.
                    bp.Response = 1;
                    bp.CardNo = "";
                    bp.Amount = 0;
                    bp.ReferenceNo = "";
                    bp.PrintFile = ls_printfile;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = "";
                    bp.MessageText = "";
                }
            }
            else
            {
                bp.MessageText = "交易失败，响应码：" + nlsVal;
                return bp;
            }

            return bp;
        }

        /// <summary>
        /// Returns count spaces: zero gives an empty string, and a negative count throws
        /// ArgumentOutOfRangeException from PadLeft.
        /// </summary>
        protected string Space(int count)
        {
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }

        /// <summary>
        /// 获取字符串后面的
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, or the whole string when it is not longer than num.
            // With num 3, the memo x/y/z/pay/02/ gives 02/, and 02/ itself comes back unchanged; a
            // null str throws.
            int need = 0;
            if (str.Length > num)//如果小票原长度大于所需的
            {
                need = str.Length - num;//小票倒数num位起始位置
                str = str.Substring(need, num);//截取小票倒数num位
            }
            return str;
        }
    }
}
