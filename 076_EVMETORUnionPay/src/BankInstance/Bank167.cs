/*
 * Builds fixed-width request messages for a payment terminal library, sends them through the
 * native CardTrans call and turns the reply into a BankParm. Request maps each TransType to a
 * one-letter code. CallMeth chooses the two-digit wire code and field layout from that letter,
 * sometimes from a dialog choice or from the slash-separated Memo of an earlier sale. After the
 * call, the first six reply characters are the response code, and later fields are read at fixed
 * GB2312 byte offsets. On a successful sale, cancel or return, CallMeth builds a new Memo in the
 * shape that a later cancel or return splits back out.
 */
using System;
using System.Text;
using System.Data;
using dotNetPOS;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    ///<Summary>
    ///农行MISPOS,POS机厂家：3公司
    ///接口文件：c:/dll/sldll.dll
    ///接口函数: int CardTrans(char *str_input ,char *str_output )
    ///功能：输入报文内容，输出相应报文
    ///</Summary>
    /// </summary>
    public class Bank167 : BankBase
    {
        #region 声明农行439  Mispos for Windows55指令集
        /// <summary>
        /// The reply is written into the StringBuilder that CallMeth creates from 1024 spaces, so
        /// the library has at least that much room. The int result is not read anywhere; success is
        /// judged from the reply text.
        /// </summary>
        [DllImport("sldll.dll", EntryPoint = "CardTrans")]
        private static extern int CardTrans(string str_input, StringBuilder str_output);

        #endregion 声明农行467指令集

        public Bank167()
        {
            this.BankCode = "167";
            this.BankName = "农行MISPOS（Ver:2.41）";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// PrintLast and PrintTheTrans both map to "P", and Settle maps to the digit "0". Any other
        /// type returns a fresh BankParm with only a message set, so Response keeps its default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            BankParm bp = new BankParm();
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");

                case TransType.Settle:

                    return this.CallMeth(input, "0");
                default:
                    bp.MessageText = "没有此接口";
                    return bp;
            }

        }

        /// <summary>
        /// Keeps the last num characters when str is longer, and otherwise returns str unchanged.
        /// For example, "123456789" with num 4 gives "6789".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int a = 0;
            if (str.Length > num)
            {
                a = str.Length - num;
                str = str.Substring(a, num);
            }
            return str;
        }


        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankParm = new BankParm();
            bankParm.Response = 0;
            // ls_transType is overwritten below with the two-digit wire code, so the original
            // letter is kept here. The success branch tests this copy to decide whether to return
            // card details.
            string ls_reqType = ls_transType;
            string ls_num = string.Empty;
            // The trimmed IDs are padded with spaces to the 10-character device and operator
            // fields. For example, "P01" becomes "P01" plus 7 spaces. A trimmed ID longer than 10
            // characters gives Space a negative count, which throws.
            string ls_Posid = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            string ls_OperId = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
            string ls_print = @"bank\Receipt.txt";

            // This twelve-zero placeholder is replaced on cancel and return by the first Memo
            // value or by the original date.
            string ls_OperDate = "".PadRight(12, '0');
            string ls_in = "";
            string str_out = Util.Space(1024);

            StringBuilder ls_receiptInfo = new StringBuilder(Space(1024));
            // TxnCode records the payment kind of a sale: "01" for card and "02" for the other
            // choice. It becomes the fourth Memo element, which a later cancel or return reads
            // back as paytype.
            string TxnCode = "00";
            string SwipeType = "";

            switch (ls_transType)
            {
                case "C":     //消费
                    bankParm.TransType = TransType.Pay;
                    // The amount is converted to whole cents and zero-padded to 12 digits. For
                    // example, 12.34 becomes 1234, which becomes "000000001234".
                    string ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    dotNetPOS.FrmBankchoose029 inputDlg = new FrmBankchoose029();
                    inputDlg.ShowDialog();
                    // An empty choice means the dialog was closed without a selection, so the
                    // result keeps Response 0.
                    if (string.IsNullOrEmpty(inputDlg.bankNo))
                    {
                        System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                        return bankParm;
                    }
                    else
                    {
                        // The exact label "普通支付01" selects a card sale with code "01". Any other
                        // choice is sent as code "46".
                        if (inputDlg.bankNo == "普通支付01")
                        {
                            TxnCode = "01";
                            ls_transType = "01";
                            ls_in = ls_transType    // 交易类型
                                                    + ls_amt        // 交易金额 12
                                                    + Space(6)      // 原受卡方系统流水号 6
                                                    + ls_Posid      // 设备编号 10
                                                    + ls_OperId    // 操作员号 10
                                                    + Space(29)     // 原电话号码 12 ; 原POS凭证号 6 ; 原交易日期 12  ； 原批次号 3
                                                    + "H"           // 终端类型 1
                                                    + input.FlowNo.PadRight(76, ' ')    // 终端交换信息 76
                                                    + Space(256);

                        }
                        else
                        {
                            TxnCode = "02";
                            ls_transType = "46";

                            // A non-card choice must contain a '/'; otherwise medNo[1] throws. The
                            // part after the first '/' fills the trailing area: 37 spaces plus the
                            // value padded to 219 characters, for 256 in total.
                            string[] medNo = inputDlg.bankNo.Split('/');
                            SwipeType = medNo[1];
                            ls_in = ls_transType    // 交易类型
                       + ls_amt        // 交易金额 12
                       + Space(6)      // 原受卡方系统流水号 6
                       + ls_Posid      // 设备编号 10
                       + ls_OperId    // 操作员号 10
                       + Space(29)     // 原电话号码 12 ; 原POS凭证号 6 ; 原交易日期 12  ； 原批次号 3
                       + "H"           // 终端类型 1
                       + input.FlowNo.PadRight(76, ' ')    // 终端交换信息 76
                       + Space(37)
                       + SwipeType.PadRight(219, ' ');

                        }
                    }
                    break;
                case "D":     //撤销
                case "R":     //退货
                    bankParm.TransType = TransType.Cancel;
                    DateTime dt1 = DateTime.Now.Date;
                    DateTime dt2 = input.OperDate.Date;
                    // The Memo comes from an earlier successful sale. Element 0 becomes the
                    // original trace field, element 1 becomes the voucher field, and element 3 is
                    // the payment kind. At least four parts are required; otherwise a message box
                    // is shown and Response stays 0.
                    string[] sms = input.Memo.Split('/');
                    string ls_money = string.Empty;
                    string retinfo = string.Empty;
                    string paytype = string.Empty;

                    if (sms.Length > 3)
                    {
                        ls_OperDate = sms[0].Trim();
                        ls_num = sms[1].Trim();
                        paytype = sms[3].Trim();
                        
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("退货失败,请确认单号!");
                        return bankParm;
                    }

                   

                    // A QR payment ("02") cannot be reversed without the operator typing the QR
                    // information, so an empty entry aborts.
                    if (paytype == "02")
                    {
                        FrmBankchooseretinput092 inputDlg1 = new FrmBankchooseretinput092();
                        inputDlg1.ShowDialog();
                        retinfo = inputDlg1.retinfo;
                        if (string.IsNullOrEmpty(retinfo))
                        {
                            System.Windows.Forms.MessageBox.Show("二维码信息为空,不能退货！");
                            return bankParm;
                        }
                    }
                    // Both values are padded on the right with '0' and never cut. For example,
                    // "1234" becomes "123400" and "12" becomes "120000000000000". Longer values
                    // are kept whole, which shifts the later fields.
                    ls_OperDate = ls_OperDate.Trim().PadRight(6, '0');
                    ls_num = ls_num.Trim().PadRight(15, '0');

                    string dt2Date = dt2.Year.ToString() + dt2.Month.ToString().PadLeft(2, '0') + dt2.Day.ToString().PadLeft(2, '0');
                    // Both dates are taken at midnight, so this is the count of whole calendar
                    // days. The same day gives 0 and is handled as a cancel. Any other value,
                    // including a future original date, is handled as a return.
                    int intervalDays = (int)(dt1 - dt2).Days;
                    ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    if (intervalDays >= 0 && intervalDays < 1)
                    {
                        bankParm.TransType = TransType.Cancel;
                        if (paytype == "01")
                        {
                            ls_transType = "02";
                            ls_in = ls_transType    // 交易类型
                                 + ls_amt       // 交易金额 12
                                 + ls_OperDate  // 原受卡方系统流水号 6
                                 + ls_Posid     // 设备编号 10
                                 + ls_OperId     // 操作员号 10
                                 + Space(29)    // 原电话号码 12 ; 原POS凭证号 6 ; 原交易日期 12  ； 原批次号 3
                                 + "H"          // 终端类型 1
                                 + input.FlowNo.PadRight(76, ' ')    // 终端交换信息 76
                                 + Space(256);
                        }
                        else
                        {
                            // 55 spaces take the place of trace 6, device 10, operator 10 and the
                            // 29-character block, because 6+10+10+29 = 55. The QR text fills the
                            // final 256 characters.
                            ls_transType = "47";//原付款方式为二维码，则撤销用47表示
                            ls_in = ls_transType    // 交易类型
                                 + ls_amt       // 交易金额 12
                                 + Space(55)    // 原受卡方系统流水号、设备编号、操作员号及原交易信息 55
                                 + "H"          // 终端类型 1
                                 + input.FlowNo.PadRight(76, ' ')    // 终端交换信息 76
                                 + retinfo.PadRight(256, ' ');

                            //退货日志信息
                            if (File.Exists(Application.StartupPath + @"\returnbank_ex.txt"))
                            {
                                File.Delete(Application.StartupPath + @"\returnbank_ex.txt");
                                File.WriteAllText(Application.StartupPath + @"\returnbank_ex.txt", ls_in + "示例测试日志");
                            }
                            // The request message plus a fixed marker is written to
                            // returnbank_ex.txt in the startup folder, replacing any earlier
                            // content.
                            File.WriteAllText(Application.StartupPath + @"\returnbank_ex.txt", ls_in + "示例测试日志");
                        }
                    }
                    else
                    {
                        // The return layout sends the original date as yyyyMMdd, built from the
                        // input's OperDate.
                        ls_OperDate = dt2Date; //yyyyMMdd
                        bankParm.TransType = TransType.Return;
                        if (paytype == "01")
                        {
                            // The voucher (15), spaces (6) and date (8) add up to 29 characters,
                            // the same width as the block of spaces used in the other layouts.
                            // This holds while the voucher is at most 15 characters long.
                            ls_transType = "09";
                            ls_in = ls_transType		// 交易类型
                            + ls_amt	// 交易金额 	12
                            + Space(6)	// 原受卡方系统流水号 6	
                            + ls_Posid	// 设备编号 10
                            + ls_OperId		// 操作员号 10
                            + ls_num		// ; 原POS凭证号 6 ;
                            + Space(6)		// ; 原批次号 3
                            + ls_OperDate	//原交易日期 12
                            + "H"	// 终端类型 1
                            + input.FlowNo.PadRight(76, ' ')    // 终端交换信息 76
                            + Space(256);
                        }
                        else
                        {
                            // A QR return uses the same code "47" and the same layout as a
                            // same-day QR cancel. Only the TransType reported back differs.
                            ls_transType = "47";//原付款方式为二维码，则撤销用47表示
                            ls_in = ls_transType    // 交易类型
                                 + ls_amt       // 交易金额 12
                                 + Space(55)    // 原受卡方系统流水号、设备编号、操作员号及原交易信息 55
                                 + "H"          // 终端类型 1
                                 + input.FlowNo.PadRight(76, ' ')    // 终端交换信息 76
                                 + retinfo.PadRight(256, ' ');
                            //退货日志信息
                            if (File.Exists(Application.StartupPath + @"\returnbank_ex.txt"))
                            {
                                File.Delete(Application.StartupPath + @"\returnbank_ex.txt");
                                File.WriteAllText(Application.StartupPath + @"\returnbank_ex.txt", ls_in + "示例测试日志");
                            }
                            File.WriteAllText(Application.StartupPath + @"\returnbank_ex.txt", ls_in + "示例测试日志");
                        }

                    }

                    break;
                case "I":     //查询
                    bankParm.TransType = TransType.Query;
                    // A query sends no amount: 12 spaces fill the amount field.
                    ls_transType = "03";
                    ls_in = ls_transType		// 交易类型
                    + Space(12)	// 交易金额 		12
                    + Space(6)	// 原受卡方系统流水号 6	
                    + ls_Posid	// 设备编号 10
                    + ls_OperId	// 操作员号 10
                    + Space(29)	// 原电话号码 12 ; 原POS凭证号 6 ; 原交易日期 12  ； 原批次号 3
                    + "H"	// 终端类型 1
                    + input.FlowNo.PadRight(76, ' ')    // 终端交换信息 76
                    + Space(256);
                    break;
                case "A":     //签到
                    // Sign-in is never sent to the library. Only a notice is returned, with
                    // Response 0.
                    bankParm.MessageText = "每日首次交易，客户端会产生自动签到!";
                    return bankParm;
                case "0":      //结算
                    bankParm.TransType = TransType.Settle;
                    ls_transType = "14";

                    ls_in = ls_transType    // 交易类型
                            + Space(12)     // 交易金额 12
                            + Space(6)      // 原受卡方系统流水号 6
                            + ls_Posid      // 设备编号 10
                            + ls_OperId     // 操作员号 10
                            + Space(29)     // 原电话号码 12 ; 原POS凭证号 6 ; 原交易日期 12  ； 原批次号 3
                            + "H"           // 终端类型 1
                            + input.FlowNo.PadRight(76, ' ')    // 终端交换信息 76
                            + Space(256);
                    break;
                case "P":     //重新打印
                    bankParm.TransType = TransType.PrintLast;
                    // The reprint request places the reference number in the 6-character trace
                    // slot.
                    ls_transType = "12";
                    // An empty reference is replaced with "000000"; the field below takes at most
                    // the first 6 characters and left-pads shorter values with '0'.
                    if (input.ReferenceNo.Length <= 0)
                    {
                        input.ReferenceNo = "000000";
                    }

                    // For example, "1234567" is sent as "123456", and "42" is sent as "000042".
                    ls_in = ls_transType    // 交易类型
                            + Space(12)     // 交易金额 		12
                            + input.ReferenceNo.Substring(0, Math.Min(6, input.ReferenceNo.Length)).PadLeft(6, '0') //原受卡方系统流水号 6	
                            + ls_Posid      // 设备编号 10
                            + ls_OperId     // 操作员号 10
                            + Space(29)     // 原电话号码 12 ; 原POS凭证号 6 ; 原交易日期 12  ； 原批次号 3
                            + "H"           // 终端类型 1
                            + input.FlowNo.PadRight(76, ' ')    // 终端交换信息 76
                            + Space(256);
                    break;
                default:
                    bankParm.MessageText = "没有此交易类型";
                    return bankParm;
            }

            // The receipt file under startup\bank is deleted before the call, so a receipt from an
            // earlier transaction is not left at the path returned in PrintFile.
            try
            {
                str_out = "";
                if (File.Exists(Path.Combine(Application.StartupPath, ls_print)))
                {
                    File.Delete(Path.Combine(Application.StartupPath, ls_print));
                }
                CardTrans(ls_in, ls_receiptInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            str_out = ls_receiptInfo.ToString();
            // "000000" in the first six characters means success. The reply is then re-encoded as
            // GB2312, so the fields after it are located by byte offset, not by character index.
            // For example, the message text is bytes 6 to 45.
            string Response = str_out.Substring(0, 6);//响应码
            Encoding myCode = Encoding.GetEncoding("GB2312");
            byte[] bytesqsr = myCode.GetBytes(str_out);
            string ResponseInfo = myCode.GetString(bytesqsr, 6, 40).Trim(); //响应信息

            // Each call replaces returnbank.txt with the raw reply plus a marker.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", str_out + "示例测试日志\r\n");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", str_out + "示例测试日志");
            }


            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                if (!System.IO.Directory.Exists(Application.StartupPath + "\\banklog"))
                {
                    System.IO.Directory.CreateDirectory(Application.StartupPath + "\\banklog");
                }

                // Replies are appended to one file per day under banklog, each wrapped in START
                // and END lines. Any logging failure is swallowed, so it never changes the result.
                fs = new FileStream(Application.StartupPath + "\\banklog\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);

                // Start a session.
                sw.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " START --------------------------");
                sw.WriteLine(str_out);
                // End the session.
                sw.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " END --------------------------\r\n");
                sw.Close();
                fs.Close();
            }
            catch (Exception)
            {
            }


            if (Response == "000000")           //响应吗
            {
                #region 响应码成功
                if (ls_reqType == "C" || ls_reqType == "D" || ls_reqType == "R")
                {
                    string ls_retcode = string.Empty;   //响应码
                    string ls_retcode1 = string.Empty;   //响应码
                    string ls_retcode2 = string.Empty;   //退款单系统参考号
                    string ls_retcode3 = string.Empty;   //退款单系统参考号

                    try
                    {
                        // The card number is read from bytes 64 to 82, and a blank number becomes
                        // nineteen 9s. The field at bytes 131 to 142 is converted only as a check:
                        // a non-numeric value or a short reply throws, which ends in the failure
                        // message with Response 0. The returned Amount always comes from the
                        // input.
                        ls_retcode = myCode.GetString(bytesqsr, 64, 19).Trim();
                        ls_retcode1 = myCode.GetString(bytesqsr, 131, 12);
                        ls_retcode2 = myCode.GetString(bytesqsr, 46, 6);
                        ls_retcode3 = myCode.GetString(bytesqsr, 89, 12);
                        if (ls_retcode.Trim() == "")
                        {
                            ls_retcode = "9999999999999999999";
                        }
                        decimal ls_amt1 = Math.Round(Convert.ToDecimal(ls_retcode1) / 100, 2);
                    }
                    catch (Exception ex)
                    {
                        bankParm.MessageText = "转换截取失败：" + ex.Message;
                        return bankParm;
                    }

                    // The Memo is built as reference/second reference/swipe value/TxnCode. A later
                    // cancel or return reads parts 0, 1 and 3 of it. SwipeType stays empty unless
                    // a non-card sale was chosen.
                    string memo = ls_retcode2 + "/" + ls_retcode3 + "/" + SwipeType + "/" + TxnCode;
                    bankParm.Response = 1;
                    bankParm.CardNo = ls_retcode;
                    bankParm.Amount = input.Amount;
                    bankParm.ReferenceNo = ls_retcode2;
                    bankParm.PrintFile = ls_print;
                    bankParm.OperID = input.OperID;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = memo;
                    bankParm.MessageText = "";
                }
                else
                {
                    // Successful query, settle and reprint calls carry no card data. The raw reply
                    // is passed back as MessageText.
                    bankParm.Response = 1;
                    bankParm.CardNo = "";
                    bankParm.Amount = 0;
                    bankParm.ReferenceNo = "";
                    bankParm.PrintFile = ls_print;
                    bankParm.OperID = input.OperID;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = "";
                    bankParm.MessageText = str_out;
                }
                #endregion
            }
            else
            {
                // On failure, the result keeps Response 0 and reports the six-character code
                // followed by the 40-byte message text.
                bankParm.MessageText = "交易失败，响应码：" + Response + ResponseInfo;
            }


            return bankParm;
        }

        /// <summary>
        /// Returns count spaces. A negative count makes the String constructor throw.
        /// </summary>
        protected string Space(int count)
        {
            string outString = new String(' ', count);
            return outString;
        }
    }
}
