/*
 * Builds fixed-width text requests for a native card terminal library, calls its CardTrans export,
 * and turns the fixed-width reply into a BankParm. Request maps each TransType to a one-letter
 * code and hands it to CallMeth. CallMeth asks the operator for a payment method or return details
 * through dialogs, lays out the request string field by field, deletes the old receipt, and calls
 * CardTrans. It then logs the raw reply to returnbank.txt and to a daily file under banklog. The
 * reply's first six characters are the response code, and "000000" means success; for pay, cancel
 * and return, the result's Memo is written in the '/'-separated order that the cancel/return
 * branch splits.
 */
using System;
using System.Text;
using System.Data;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    /// <summary>
    ///  5.1.0	2018/02/10	新增，创建银行接口类，整理银行相关代码。(新增）
    ///  5.2.0	2018/05/05	优化退货流程
    /// </summary>
    class Bank150 : BankBase
    {
        public Bank150()
        {
            this.BankCode = "150";
            this.BankName = "新利POS-RPC银联接口(Ver2.4.1)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Native export that takes the request string and writes its reply into the caller's
        /// StringBuilder; CallMeth sizes that builder to 1024 spaces beforehand.
        /// </summary>
        [DllImport("sldll.dll")]
        private static extern int CardTrans(string str_input, StringBuilder str_output);

        /// <summary>
        /// Each TransType becomes the letter CallMeth switches on, and PrintLast and PrintTheTrans
        /// share "P". SignIn passes "A", which CallMeth has no case for, so it returns through
        /// CallMeth's default with Response 0 and "没有此交易类型".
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
                    return new BankParm()
                    {
                        MessageText = "没有此接口"
                    };
            }
        }
        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer: "ABCDEF"
        /// with 4 gives "CDEF", and "AB" with 4 gives "AB". A null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int lvcount = 0;
            if (str.Length > num)
            {
                lvcount = str.Length - num;
                str = str.Substring(lvcount, num);
            }
            return str;
        }
        /// <summary>
        /// Every early return leaves Response at 0, which marks failure; only a "000000" reply sets
        /// it to 1. Dialog cancellations return with an empty MessageText after showing their own
        /// message box.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            string lsStr = string.Empty;
            result.Response = 0;
            string lsTranCode = string.Empty;
            // Right-pads the trimmed terminal and operator ids to 10 characters. An id longer than
            // 10 makes Space receive a negative count, and PadLeft then throws
            // ArgumentOutOfRangeException.
            string lsPosId = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            string lsOperId = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
            string printFile = @"bank\Receipt.txt";
            string timestamp = String.Format("{0}{1}{2}", DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString().PadLeft(2, '0'), DateTime.Now.Day.ToString().PadLeft(2, '0'));
            timestamp = timestamp + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            // Twelve-digit amount field, left as zeros for transactions that carry no amount.
            string lsTelnum = "".PadRight(12, '0');
            string str_input;
            string res = Util.Space(1024);
            StringBuilder res_packet = new StringBuilder(Space(1024));
            string pay_type = "00";
            string pay_url = "";

            switch (ls_transType)
            {
                case "C":
                    result.TransType = TransType.Pay;
                    // Amount in cents, zero-padded to 12 digits: 12.34 becomes 1234 and then
                    // "000000001234". Convert.ToInt32 rounds to the nearest whole cent and throws
                    // OverflowException beyond the int range.
                    lsTelnum = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0');
                    FrmBankchoose029 fmv = new FrmBankchoose029();
                    fmv.ShowDialog();
                    string bankNo = fmv.bankNo;
                    // An empty choice means the dialog was closed without picking a method.
                    if (string.IsNullOrEmpty(bankNo))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return result;
                    }

                    // The ordinary card choice uses code "01". Any other choice must look like
                    // "name/url", and the part after the first '/' is sent. A choice with no '/'
                    // throws IndexOutOfRangeException.
                    if (bankNo == "普通支付01")
                    {
                        pay_type = "01";
                        lsTranCode = "01";
                        // Layout is 2 code, 12 amount, 6 blank, 10 terminal, 10 operator, 29
                        // blank, "H", 76 flow number, and a 256-blank tail, for 402 characters in
                        // all. PadRight never truncates, so a FlowNo longer than 76 shifts every
                        // later field.
                        str_input = lsTranCode + lsTelnum + Space(6) + lsPosId + lsOperId + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    }
                    else
                    {
                        pay_type = "02";
                        lsTranCode = "72";
                        string[] str = bankNo.Split('/');
                        pay_url = str[1];
                        // The 256-character tail is split here into 37 blanks and the URL padded
                        // to 219. pay_type "02" is what later lets a return recognise this sale as
                        // a code-scan payment.
                        str_input = lsTranCode + lsTelnum + Space(6) + lsPosId + lsOperId + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(37) + pay_url.PadRight(219, ' ');

                    }
                    break;
                case "D":
                case "R":
                    // Both "D" and "R" land here; the branch below decides between cancel and
                    // return by date, not by which letter was passed.
                    result.TransType = TransType.Cancel;
                    DateTime now = DateTime.Now.Date;
                    DateTime operdate = input.OperDate.Date;
                    string oriss = input.Memo;
                    string[] olds = oriss.Split('/');
                    string ori_url = string.Empty;
                    string ori_flowno, ori_orderNo, ori_cardNo, bankTypeno;
                    // Memo needs at least four '/'-separated parts: original trace,
                    // order/reference, a third value and the pay type ("01" card or "02"
                    // code-scan). Fewer parts stop the return with a message.
                    if (olds.Length > 3)
                    {
                        ori_flowno = olds[0].Trim();
                        ori_orderNo = olds[1].Trim();
                        ori_cardNo = olds[2].Trim();
                        bankTypeno = olds[3].Trim();
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return result;
                    }
                    // Code-scan refunds need the operator to supply the code data again, because
                    // it is sent in the request's 256-character tail.
                    if (bankTypeno == "02")
                    {
                        FrmBankchooseretinput092 retInputForm = new FrmBankchooseretinput092();
                        retInputForm.ShowDialog();
                        ori_url = retInputForm.retinfo;
                        if (string.IsNullOrEmpty(ori_url))
                        {
                            MessageBox.Show("二维码信息为空,不能退货！");
                            return result;
                        }
                    }

                    // Right-pads with '0' to 6 and 15 characters; longer values are kept whole and
                    // lengthen the request.
                    ori_flowno = ori_flowno.Trim().PadRight(6, '0');
                    ori_orderNo = ori_orderNo.Trim().PadRight(15, '0');
                    // Original sale date as yyyyMMdd, sent only in the card return request.
                    string moldday = operdate.Year + operdate.Month.ToString().PadLeft(2, '0') + operdate.Day.ToString().PadLeft(2, '0');
                    TimeSpan dd = now - operdate;
                    int dif = dd.Days;
                    lsTelnum = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0');
                    // A sale from today (difference 0 days) is cancelled. Anything older, or dated
                    // in the future so the difference is negative, goes to the return branch. For
                    // example, a sale made yesterday gives dif 1, which leads to code "09" for a
                    // card.
                    if (dif < 1 && dif >= 0)//消费撤销
                    {
                        result.TransType = TransType.Cancel;
                        if (bankTypeno == "01")
                        {
                            lsTranCode = "02";
                            // Card cancel (code 02) places the original trace in the 6-character
                            // slot that a sale leaves blank.
                            str_input = lsTranCode + lsTelnum + ori_flowno + lsPosId + lsOperId + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                        }
                        else
                        {
                            lsTranCode = "73";
                            // The 55 blanks cover the 6 + 10 + 10 + 29 span, so code-scan requests
                            // carry no terminal or operator id. The code data fills the
                            // 256-character tail.
                            str_input = lsTranCode + lsTelnum + Space(55) + "H" + input.FlowNo.PadRight(76, ' ') + ori_url.PadRight(256, ' ');
                            // Writes the outgoing request to returnbank_ex.txt in the startup
                            // folder, replacing any earlier copy.
                            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\returnbank_ex.txt"))
                            {
                                System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + "\\returnbank_ex.txt");
                                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank_ex.txt", str_input + "新利测试日志");
                            }
                            else
                            {
                                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank_ex.txt", str_input + "新利测试日志");
                            }
                        }


                    }
                    else//消费退货
                    {
                        result.TransType = TransType.Return;
                        if (bankTypeno == "01")
                        {
                            lsTranCode = "09";
                            // Card return (code 09) fills the 29-character span with the
                            // 15-character order number, 6 blanks and the 8-character original
                            // date.
                            str_input = lsTranCode + lsTelnum + Space(6) + lsPosId + lsOperId + ori_orderNo + Space(6) + moldday + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                        }
                        else
                        {
                            lsTranCode = "73";
                            str_input = lsTranCode + lsTelnum + Space(55) + "H" + input.FlowNo.PadRight(76, ' ') + ori_url.PadRight(256, ' ');
                            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\returnbank_ex.txt"))
                            {
                                System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + "\\returnbank_ex.txt");
                                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank_ex.txt", str_input + "新利测试日志");
                            }
                            else
                            {
                                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank_ex.txt", str_input + "新利测试日志");
                            }
                        }
                    }
                    break;
                case "I":
                    result.TransType = TransType.Query;
                    lsTranCode = "03";
                    // Query sends blanks where the amount and trace would go.
                    str_input = lsTranCode + Space(12) + Space(6) + lsPosId + lsOperId + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;
                case "0":  //结算
                    result.TransType = TransType.Settle;
                    lsTranCode = "14";
                    str_input = lsTranCode + Space(12) + Space(6) + lsPosId + lsOperId + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;

                case "P": //打印最后交易凭条
                    result.TransType = TransType.PrintLast;
                    lsTranCode = "12";
                    // An empty ReferenceNo becomes "000000". The value is then left-padded and cut
                    // to 6 characters: "123" becomes "000123" and "12345678" becomes "123456".
                    if (input.ReferenceNo.Length <= 0)
                    {
                        input.ReferenceNo = "000000";
                    }
                    str_input = lsTranCode + Space(12) + input.ReferenceNo.PadLeft(6, '0').Substring(0, 6) + lsPosId + lsOperId + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;
                case "F":
                    result.TransType = TransType.Query;
                    lsTelnum = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0');
                    // This dialog yields "kind/value". Kind "支付" sends code 48 without an amount,
                    // and any other kind sends code 63 with the amount. A value with no '/' throws
                    // IndexOutOfRangeException.
                    FrmBankchoose150 chooseForm = new FrmBankchoose150();
                    chooseForm.ShowDialog();
                    string selType = chooseForm.selType;
                    if (string.IsNullOrEmpty(selType))
                    {
                        MessageBox.Show("查询信息为空！");
                        return result;
                    }
                    string[] selTypeParts = selType.Split('/');
                    if (selTypeParts[0] == "支付")
                    {
                        lsTranCode = "48";
                        str_input = lsTranCode + Space(12) + Space(55) + "H" + input.FlowNo.PadRight(76, ' ') + selTypeParts[1].PadRight(256, ' ');
                        break;
                    }
                    else
                    {
                        lsTranCode = "63";
                        str_input = lsTranCode + lsTelnum + Space(55) + "H" + input.FlowNo.PadRight(76, ' ') + selTypeParts[1].PadRight(256, ' ');
                        break;
                    }
                default:
                    result.MessageText = "没有此交易类型";
                    return result;

            }

            try
            {
                res = "";
                // Any receipt from an earlier call at bank\Receipt.txt under the startup folder is
                // deleted first. The same relative path is returned as PrintFile on success.
                if (System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, printFile)))
                {
                    System.IO.File.Delete(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, printFile));
                }
                GLog.WriteLog("输入数据:" + str_input.ToString());
                CardTrans(str_input, res_packet);
                GLog.WriteLog("输出数据: " + res_packet.ToString());
            }
            catch (Exception exc)
            {
                throw exc;
            }

            res = res_packet.ToString();
            // The builder starts as 1024 spaces, so a reply the library never wrote trims to empty
            // and ends up here.
            if (res.Trim().Length < 1)
            {
                result.MessageText = "银行返回的长度为0";
                return result;
            }

            String ls_Res = res.Substring(0, 6);   //返回码
            // The description and result fields are located by byte offsets in GB2312, where a
            // Chinese character takes two bytes, so the reply is re-encoded before slicing.
            Encoding encoding = Encoding.GetEncoding("GB2312");
            byte[] buffer = encoding.GetBytes(res);
            // Bytes 6–45 hold the response description.
            string ls_desc = encoding.GetString(buffer, 6, 40).Trim();

            // The raw reply is kept in returnbank.txt, overwriting the previous call's copy.
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt"))
            {
                System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt");
                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", res + "新利测试日志\r\n");
            }
            else
            {
                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", res + "新利测试日志");
            }
            System.IO.FileStream ls_out_file = null;
            System.IO.StreamWriter ls_out = null;
            if (!System.IO.Directory.Exists(System.Windows.Forms.Application.StartupPath + "\\banklog"))
            {
                System.IO.Directory.CreateDirectory(System.Windows.Forms.Application.StartupPath + "\\banklog");
            }
            // Each reply is also appended to banklog\yyyy-MM-dd.txt between START and END marker
            // lines, creating the folder on first use.
            ls_out_file = new System.IO.FileStream(System.Windows.Forms.Application.StartupPath + "\\banklog\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", System.IO.FileMode.Append, System.IO.FileAccess.Write);
            ls_out = new System.IO.StreamWriter(ls_out_file);
            ls_out.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " START --------------------------");
            ls_out.WriteLine(res);
            ls_out.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " END --------------------------\r\n");
            ls_out.Close();
            ls_out_file.Close();
            if (ls_Res == "000000")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_CardNo = "";
                    string ls_Amount = "";
                    string ls_ReferenceNo = "";
                    string lsTrace = "";
                    try
                    {
                        // Bytes 131–142 hold the paid amount, 46–51 the reference number and
                        // 89–100 the trace. A short buffer or non-numeric amount text is caught
                        // below and returns Response 0 with "转换截取失败".
                        ls_Amount = encoding.GetString(buffer, 131, 12);  //实际付款金额
                        ls_ReferenceNo = encoding.GetString(buffer, 46, 6);  //参考号
                        lsTrace = encoding.GetString(buffer, 89, 12);  //流水号
                        // ls_CardNo is never read from the reply here, so this check always
                        // assigns the all-nines card number.
                        if (ls_CardNo.Trim() == "")
                        {
                            ls_CardNo = "9999999999999999999";
                        }
                        Math.Round(Convert.ToDecimal(ls_Amount) / 100, 2);
                    }
                    catch (Exception ex)
                    {
                        result.MessageText = "转换截取失败：" + ex.Message;
                        return result;
                    }

                    // Memo is reference/trace/URL/pay type, so a later cancel reads the reference
                    // as the original trace and the trace as the order number. It reads pay type
                    // "01" or "02" as the fourth part.
                    string mo = ls_ReferenceNo + "/" + lsTrace + "/" + pay_url + "/" + pay_type;
                    result.Response = 1;
                    result.CardNo = ls_CardNo;
                    // The amount comes from the request, not from the reply's amount field.
                    result.Amount = input.Amount;
                    result.ReferenceNo = ls_ReferenceNo;
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = mo;
                    result.MessageText = "";

                }
                else
                {
                    // Query, settle, print and lookup succeed with no card data, and the raw reply
                    // text is returned in MessageText.
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = res;
                }
            }
            else
            {
                // A failure message joins the six-character code with the trimmed description.
                result.MessageText = "交易失败，响应码：" + ls_Res + ls_desc;
            }

            return result;
        }


        /// <summary>
        /// Returns count spaces; a negative count throws ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string lsStr = string.Empty;
            lsStr = lsStr.PadLeft(count, ' ');
            return lsStr;
        }
    }
}
