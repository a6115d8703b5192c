/*
 * Drives a bank card terminal through the native CardTrans export of sldll.dll. Request maps each
 * TransType to a one-letter code, and CallMeth turns that code into a fixed-width request string
 * built from the POS id, operator id, flow number and amount in the input. For cancels and
 * returns, CallMeth reads the original voucher, reference and card kind back out of input.Memo,
 * which successful payments fill in the same slash-separated four-part shape. After the native
 * call, the raw response is written to returnbank.txt and appended to a dated file under banklog.
 * It is then cut by byte offset into the returned BankParm, and modal dialogs block the call
 * wherever a payment kind or QR data must be chosen.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    /// <summary>
    ///        139 新利POS-RPC银联接口(Ver2.4.0版本)
    /// </summary>
    public class Bank139 : BankBase
    {
        public Bank139()
        {
            this.BankCode = "139";
            this.BankName = "新利POS-RPC银联接口(Ver2.4.0)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Both print types send the same "P" code, so CallMeth reports either one as PrintLast. An
        /// unmapped type returns a BankParm with only MessageText set and Response left untouched.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: //消费
                    return CallMeth(input, "C");
                case TransType.Cancel: //消费撤销
                    return CallMeth(input, "D");
                case TransType.Return: //退货
                    return CallMeth(input, "R");
                case TransType.Query: //余额查询
                    return CallMeth(input, "I");
                case TransType.SignIn: //签到
                    return CallMeth(input, "A");
                case TransType.PrintLast: //补打上一笔交易
                    return CallMeth(input, "P");
                case TransType.PrintTheTrans: //打印交易
                    return CallMeth(input, "P");
                case TransType.Settle: //结算
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        // DLL libary is using
        [DllImport("sldll.dll")]
        private extern static int CardTrans(string str_input, System.Text.StringBuilder str_output);

        /// <summary>
        /// Returns the last num characters, for example ("ABCDEFGH", 3) gives "FGH". A string no
        /// longer than num comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int i = 0;
            if (str.Length > num)
            {
                //取前几位
                i = str.Length - num;
                str = str.Substring(i, num);
            }

            return str;
        }

        /// <summary>
        /// Each request layout adds up to 402 characters when every field fits its width: a
        /// two-digit code, a 12-digit amount in cents, a six-character voucher, 10-character POS
        /// and operator ids, 29 reserved characters, the "H" marker, the 76-character flow number
        /// and a 256-character tail.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            //Receipt parameter
            BankParm tr = new BankParm();
            int li_status;

            tr.Response = 0;

            string str_Amount = string.Empty;
            // Ids are space-padded to 10 characters. An id longer than 10 after trimming gives
            // Space a negative count, and PadLeft then throws ArgumentOutOfRangeException.
            string LS_Client_ID = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            string LS_User_ID = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);

            string printFile = @"bank\Receipt.txt";
            string ls_DateTime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_DateTime = ls_DateTime + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            
            string ls_SerialNo = "".PadRight(12, '0');
            string str_input = "";
            string str = Util.Space(1024);
            // Pre-sized to 1024 characters so the native CardTrans has a buffer to write its
            // output into.
            System.Text.StringBuilder pInOutData = new System.Text.StringBuilder(Space(1024));

            string ls_trans = "00";
            string ls_banktype = "";
            string ls_tranCode = "";

            switch (ls_transType)
            {
                case "C":       //消费
                    tr.TransType = TransType.Pay;       //消费

                    // The amount is sent in cents as 12 zero-padded digits: 12.34 becomes 1234 and
                    // then "000000001234".
                    int transAmount = Convert.ToInt32(input.Amount * 100);
                    str_Amount = transAmount.ToString().PadLeft(12, '0');

                    FrmBankchoose029 bankForm = new FrmBankchoose029();
                    bankForm.ShowDialog();
                    string banknum = bankForm.bankNo;       //银行卡种

                    // An empty bankNo means the operator closed the dialog without a choice, so tr
                    // comes back with Response 0 and no MessageText.
                    if (string.IsNullOrEmpty(banknum))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return tr;
                    }

                    if (banknum == "普通支付01")
                    {
                        ls_trans = "01";
                        ls_tranCode = "01";            // 交易类型，消费交易
                        str_input = ls_tranCode + str_Amount + Space(6) + LS_Client_ID + LS_User_ID + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    }
                    else
                    {
                        ls_trans = "02";
                        ls_tranCode = "72";            // 交易类型，电子现金
                        // Any choice other than the ordinary one is split on '/' and its second
                        // part is taken as the card kind. A choice without '/' makes sarr[1] throw
                        // IndexOutOfRangeException, and nothing here catches it.
                        string[] sarr = banknum.Split('/');
                        ls_banktype = sarr[1];

                        // Space(37) plus the 219-wide card kind fills the same 256-character tail
                        // that the ordinary layout fills with spaces.
                        str_input = ls_tranCode + str_Amount + Space(6) + LS_Client_ID + LS_User_ID + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(37) + ls_banktype.PadRight(219, ' ');
                    }
                    break;
                case "D":       //消费撤销
                case "R":       //退货
                    // Memo 信息为 凭证号/检索号/卡种/卡类型(01 IC卡 02 二维码) 
                    tr.TransType = TransType.Cancel;

                    // 年月
                    DateTime dtNowDate = DateTime.Now.Date;
                    DateTime trDate = input.OperDate.Date;
                    string[] memol = input.Memo.Split('/');
                    string retQRinfo = string.Empty;        //微信、支付宝 
                    string origVoucherNo;      //原凭证号
                    string refno;              //检索号
                    string origDate;
                    string cardType;           //卡类型    
                    // Memo needs at least four '/'-separated parts, and fewer ends the call with
                    // Response 0. The fourth part picks the IC card path on "01" or the QR path on
                    // "02".
                    if (memol.Length > 3)
                    {
                        origVoucherNo = memol[0].Trim();
                        refno = memol[1].Trim();
                        origDate = memol[2].Trim();
                        cardType = memol[3].Trim();
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return tr;
                    }
                    if (cardType == "02")        //扫码扣请输入二维码数据
                    {
                        FrmBankchooseretinput092 frmretinput = new FrmBankchooseretinput092();
                        frmretinput.ShowDialog();
                        retQRinfo = frmretinput.retinfo;
                        if (string.IsNullOrEmpty(retQRinfo))
                        {
                            MessageBox.Show("二维码信息为空,不能退货！");
                            return tr;
                        }
                    }
                    // PadRight only lengthens, so a voucher longer than six or a reference longer
                    // than 15 characters is sent as is and shifts every later field.
                    origVoucherNo = origVoucherNo.Trim().PadRight(6, '0');
                    refno = refno.Trim().PadRight(15, '0');

                    string chk_date = trDate.Year.ToString() + trDate.Month.ToString().PadLeft(2, '0') + trDate.Day.ToString().PadLeft(2, '0');
                    // day is the number of whole days from the original date to today. A sale from
                    // today gives 0 and is cancelled; one from yesterday gives 1 and goes to the
                    // return branch, and so does a future OperDate with a negative count.
                    int day = (dtNowDate - trDate).Days;
                    //判断，如果是当天交易，做撤销操作；其他情况做退货操作
                    transAmount = Convert.ToInt32(input.Amount * 100);
                    str_Amount = transAmount.ToString().PadLeft(12, '0');

                    if (day >= 0 && day < 1)     //撤销交易
                    {
                        tr.TransType = TransType.Cancel;

                        // Only "01" takes the card layout. Any other card type uses the QR layout
                        // with code 73.
                        if (cardType == "01")        //IC卡方式
                        {
                            ls_tranCode = "02";           // 交易类型，撤销交易
                            str_input = ls_tranCode + str_Amount + origVoucherNo + LS_Client_ID + LS_User_ID + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                        }
                        else    //扫呗扣
                        {
                            ls_tranCode = "73";           // 交易类型，撤销交易
                            // Space(55) covers the voucher, both ids and the 29 reserved
                            // characters (6+10+10+29), which leaves the QR data in the
                            // 256-character tail.
                            str_input = ls_tranCode + str_Amount + Space(55) + "H" + input.FlowNo.PadRight(76, ' ') + retQRinfo.PadRight(256, ' ');

                            // The QR request is written to returnbank_ex.txt, and each call
                            // replaces any earlier copy.
                            if (File.Exists(Application.StartupPath + "\\returnbank_ex.txt"))
                            {
                                File.Delete(Application.StartupPath + "\\returnbank_ex.txt");
                                File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", str_input + "新利测试日志");
                            }
                            else
                            {
                                File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", str_input + "新利测试日志");
                            }

                        }//end IF 扫呗扣
                    }//end IF 退款
                    else        //消费退货
                    {
                        tr.TransType = TransType.Return;

                        if (cardType == "01")        //IC卡方式
                        {
                            ls_tranCode = "09";
                            // A return names the original sale by its 15-character reference, six
                            // spaces and its yyyyMMdd date, which together fill the 29 reserved
                            // characters.
                            str_input = ls_tranCode + str_Amount + Space(6) + LS_Client_ID + LS_User_ID + refno + Space(6) + chk_date + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                        }
                        else    //扫呗扣
                        {
                            ls_tranCode = "73";           // 交易类型，撤销交易
                            str_input = ls_tranCode + str_Amount + Space(55) + "H" + input.FlowNo.PadRight(76, ' ') + retQRinfo.PadRight(256, ' ');

                            if (File.Exists(Application.StartupPath + "\\returnbank_ex.txt"))
                            {
                                File.Delete(Application.StartupPath + "\\returnbank_ex.txt");
                                File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", str_input + "新利测试日志");
                            }
                            else
                            {
                                File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", str_input + "新利测试日志");
                            }

                        }//end IF 扫呗扣
                    }
                    break;
                case "I":       //余额查询
                    tr.TransType = TransType.Query;       //余额查询
                    ls_tranCode = "03";           // 交易类型，余额查询
                    // A balance query sends no amount or voucher, so those 18 characters are
                    // blank.
                    str_input = ls_tranCode + Space(12) + Space(6) + LS_Client_ID + LS_User_ID + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;
                case "0":       //结算
                    tr.TransType = TransType.Settle;       //结算
                    ls_tranCode = "14";           // 交易类型，结算交易
                    str_input = ls_tranCode + Space(12) + Space(6) + LS_Client_ID + LS_User_ID + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;
                case "P":       //打印交易
                    tr.TransType = TransType.PrintLast;       //打印交易
                    ls_tranCode = "12";           // 交易类型，打印交易
                    if (input.ReferenceNo.Length <= 0)
                    {
                        input.ReferenceNo = "000000";
                    }
                    // ReferenceNo is fitted to exactly six characters: "123" becomes "000123", and
                    // "12345678" is cut to "123456".
                    str_input = ls_tranCode + Space(12) + input.ReferenceNo.PadLeft(6, '0').Substring(0, 6) + LS_Client_ID + LS_User_ID + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;
                default:
                    tr.MessageText = "没有此交易类型";
                    return tr;
            }

            try
            {
                str = "";

                //删除上次打印命名失败后，删除上次交易记录
                if (File.Exists(Path.Combine(Application.StartupPath, printFile)))
                {
                    File.Delete(Path.Combine(Application.StartupPath, printFile));
                }
                
                li_status = CardTrans(str_input, pInOutData);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // After the call, the native side's output is read back from the same buffer that was
            // passed in.
            str = pInOutData.ToString();

            //返回码
            string retcode = str.Substring(0, 6);

            System.Text.Encoding gbkcoding = System.Text.Encoding.GetEncoding("GB2312");
            byte[] tempBytes = gbkcoding.GetBytes(str);
            string ls_retInfo = gbkcoding.GetString(tempBytes, 6, 40).Trim();
            // returnbank.txt keeps only the latest raw response, while the banklog file below
            // keeps every response of the day.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", str + "新利测试日志" + "\r\n");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", str + "新利测试日志");
            }

            // 记导银联日志

            FileStream fs = null;
            StreamWriter sw = null;

            if (!Directory.Exists(Application.StartupPath + "\\banklog"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\banklog");
            }

            // One log file per day, named by date and opened for append, so each call adds a
            // START/END block around the raw response.
            fs = new FileStream(Application.StartupPath + "\\banklog\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", FileMode.Append, FileAccess.Write);
            sw = new StreamWriter(fs);
            sw.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " START " + "--------------------------");
            sw.WriteLine(str);
            sw.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " END " + "--------------------------\r\n");
            sw.Close();
            fs.Close();

            // "000000" is the only code treated as success; any other code reports failure with
            // the code and the response message.
            if (retcode == "000000")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // 消费、撤销、退货
                    string str_CardNo = "";
                    string str_Volume = "";
                    string memo_flag = "";
                    string str_RefNo = "";

                    try
                    {
                        //卡号（19）
                        str_CardNo = gbkcoding.GetString(tempBytes, 64, 19).Trim();

                        str_Volume = gbkcoding.GetString(tempBytes, 131, 12); //交易金额   消费或撤消
                        memo_flag = gbkcoding.GetString(tempBytes, 46, 6);  //凭证号
                        str_RefNo = gbkcoding.GetString(tempBytes, 89, 12);  //检索号


                        if (str_CardNo.Trim() == "")
                        {
                            // A blank card number is replaced by 19 nines so callers always get a
                            // value.
                            str_CardNo = "9999999999999999999";
                        }

                        // Parsing the amount field makes a non-numeric amount throw and fail the
                        // transaction through the catch. Only the parse matters here.
                        Math.Round(Convert.ToDecimal(str_Volume) / 100, 2);
                    }
                    catch (Exception ex)
                    {
                        tr.MessageText = "转换截取失败：" + ex.Message;
                        return tr;
                    }

                    // Cancels and returns leave ls_banktype empty and ls_trans at "00". Only
                    // payments write a card kind and a fourth part of "01" or "02" into Memo, and
                    // that Memo is what a later cancel or return reads back.
                    string memo = memo_flag + "/" + str_RefNo + "/" + ls_banktype + "/" + ls_trans;

                    tr.Response = 1;
                    tr.CardNo = str_CardNo;
                    tr.Amount = input.Amount;       //由于可能会使用到打印文件,所以不用DTransAmount也要传入交易金额
                    // The voucher number, not the bank reference, is returned as ReferenceNo.
                    tr.ReferenceNo = memo_flag;
                    tr.PrintFile = printFile;
                    tr.OperID = input.OperID;
                    tr.OperName = input.OperName;
                    tr.Memo = memo;
                    tr.MessageText = "";
                }
                else
                {
                    // 余额查询、结算、补打上一笔
                    tr.Response = 1;
                    tr.CardNo = "";
                    tr.Amount = 0;
                    tr.ReferenceNo = "";
                    tr.PrintFile = printFile;
                    tr.OperID = input.OperID;
                    tr.OperName = input.OperName;
                    tr.Memo = "";
                    // Query, settlement and print pass the whole raw response back as the message.
                    tr.MessageText = str;
                }
            }
            else
            {
                tr.MessageText = "交易失败，响应码：" + retcode + ls_retInfo;
            }

            return tr;
        }

        /// <summary>
        /// Returns count spaces. A negative count throws from PadLeft.
        /// </summary>
        protected string Space(int count)
        {
            string ls_return = string.Empty.PadLeft(count, ' ');

            return ls_return;
        }
    }
}
