/*
 * Drives a bank terminal through sxxhBankPay for a POS: Request maps each TransType to a
 * one-letter code and hands it to CallMeth, which does all the work. CallMeth picks card mode "01"
 * or QR mode "02" from the pay code or the stored Memo, fills the argument buffers and a numeric
 * terminal code, and calls BankMis_Call. For pay, cancel and return it then keeps calling
 * BankMis_Check while the code is "03". A final code "02" becomes a filled BankParm with Response
 * 1, and any other code gives Response 0 with the code and message. The slash-separated Memo
 * written on success is what later cancel, return and reprint calls split and index, so its field
 * order must be kept.
 */
using dotNetPOS;
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 陕信银联--陕信差错
    /// </summary>
    public class Bank299 : BankBase
    {
        /// <summary>
        /// Fixes the bank code and display name this handler reports, and sets NeedRefNo to false.
        /// </summary>
        public Bank299()
        {
            BankCode = "299";
            BankName = "陕西信合V1.0.2";
            NeedRefNo = false;                                  // 设置回写参考号
        }

        /// <summary>
        /// 接口请求通用方法
        /// </summary>
        /// <param name="input">入参交易对象</param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Each supported TransType becomes the letter CallMeth branches on. Both print kinds
            // share "P", and Query "I" and Settle "0" later send the same terminal code. Any other
            // type returns a BankParm carrying only a message, so Response keeps whatever default
            // BankParm gives it.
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
                    return CallMeth(input, "P");                //  打印
                case TransType.Settle:
                    return CallMeth(input, "0");                // 结算
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Runs one terminal transaction for the letter in ls_transType and returns the filled
        /// result, blocking the caller through modal dialogs and the terminal call. input.Memo must
        /// hold at least three '/'-separated fields for "D" and "R" and four for "P", otherwise the
        /// indexing throws before any try block is reached.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // 结果集声明
            BankParm ret = new BankParm();
            // Starts as failure, so every early return reports Response 0 with only MessageText
            // set.
            ret.Response = 0;
            string file = "";
            //场景类型
            string locationtype = "01";
            string bankStr = string.Empty;
            string strCode = string.Empty;
            Random ro = new Random();
            // Next(9) yields one digit from 0 to 8 per pass, so the loop ends with exactly ten
            // digits.
            while (strCode.Length < 10)
            {
                strCode += ro.Next(9);
            }
            //构造商户订单号，引用流水号
            DateTime da = DateTime.Now;
            string sgCod = da.ToString("yyyyMMddHHmmssfff");
            // The 17-character timestamp plus the ten random digits gives a 27-character order
            // number. It is sent as szOrderID for pay and stored as the second Memo field.
            string ptrace = sgCod + strCode;
            int transType = 1;
            // These buffers carry the string arguments of BankMis_Call. Each branch appends only
            // the fields its code needs, and the rest go out empty.
            StringBuilder authcode = new StringBuilder(24);
            StringBuilder opcode = new StringBuilder(8);
            StringBuilder amount = new StringBuilder(9);
            StringBuilder szOrderID = new StringBuilder(32);

            string repCode = string.Empty;
            string repMsg = string.Empty;

            // With AutoFlag "2" the cashier picks the method in a dialog. An empty choice cancels,
            // "银行卡" clears PayCode, and any other choice takes the dialog's QR code. The
            // locationtype set here is recomputed from PayCode by the next block.
            if ((ls_transType == "C") && input.AutoFlag == "2")
            {
                //有微信支付宝，银行卡....
                FrmBankchoose146 bankFrm = new FrmBankchoose146(ls_transType == "C");
                bankFrm.ShowDialog();
                bankStr = bankFrm.bankNo;
                if (string.IsNullOrEmpty(bankStr))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                if (bankStr == "银行卡")
                {
                    input.PayCode = "";
                    locationtype = "01";
                }
                else
                {
                    input.PayCode = bankFrm.QrCode;
                    locationtype = "02";
                }
            }

            //01刷卡模式、02扫码模式
            if (ls_transType == "C" || ls_transType == "M")
            {
                // An empty PayCode means a card swipe. Otherwise confirmPayType must recognise the
                // code, and its result becomes the first Memo field.
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    bankStr = "银联卡";
                    locationtype = "01";
                }
                else
                {
                    locationtype = "02";
                    bankStr = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(bankStr) || bankStr == "")
                    {
                        ret.MessageText = "只支持微信支付宝银联二维码！";
                        return ret;
                    }

                }
                
            }
            if (ls_transType == "D" || ls_transType == "R")
            {
                // The third field of a stored Memo decides the mode. A 12-character value, such as
                // the 12-character transRefer cut out on a card payment, goes to the card branch;
                // anything else goes to QR.
                string[] arr = input.Memo.Split(new char[] { '/' });
                bankStr = arr[2];
                if (bankStr.Length == 12)
                {
                    locationtype = "01";
                }
                else
                {
                    locationtype = "02";
                }

            }

            if (locationtype == "01")
            {
                // This is the receipt path returned as PrintFile. It is deleted before the
                // terminal call so that an old receipt is not handed back.
                file = Application.StartupPath + @"\P_TackSingle.txt";
                switch (ls_transType)
                {
                    case "C":
                        ret.TransType = TransType.Pay;
                        // In card mode "C" only arrives here with an empty PayCode, which selects
                        // terminal code 4 with an empty authcode. The other branch repeats the QR
                        // checks with code 1.
                        if (string.IsNullOrEmpty(input.PayCode))
                        {
                            bankStr = "银行卡";
                            transType = 4;
                            authcode.Append(input.PayCode);
                            opcode.Append(input.OperID);
                            amount.Append(input.Amount.ToString("F2"));
                            szOrderID.Append(ptrace);
                        }
                        else
                        {
                            string codeType = Util.confirmPayType(input.PayCode);
                            if (string.IsNullOrEmpty(codeType) || codeType == "")
                            {
                                ret.MessageText = "只支持微信支付宝银联二维码！";
                                return ret;
                            }
                            bankStr = codeType;
                            transType = 1;
                            authcode.Append(input.PayCode);
                            opcode.Append(input.OperID);
                            amount.Append(input.Amount.ToString("F2"));
                            szOrderID.Append(ptrace);
                        }
                        break;
                    case "D":
                    case "R":
                        ret.TransType = TransType.Return;

                        // Card cancel and return both send terminal code 7. The third Memo field
                        // goes as authcode and today's date in yyyy-MM-dd form as szOrderID, while
                        // the first field is kept as bankStr for the new Memo.
                        string[] arrD = input.Memo.Split(new char[] { '/' });
                        bankStr = arrD[0];

                        string refNo = arrD[2];

                        transType = 7;
                        authcode.Append(refNo);

                        opcode.Append(input.OperID);
                        amount.Append(input.Amount.ToString("F2"));

                        DateTime dt = DateTime.Now;
                        szOrderID.Append(dt.ToString("yyyy-MM-dd"));

                        break;
                    // Query and settle send code 8 with every buffer empty, and both report
                    // TransType Settle.
                    case "I":
                    case "0":
                        ret.TransType = TransType.Settle;
                        transType = 8;
                        break;
                    case "P":
                        ret.TransType = TransType.PrintLast;
                        transType = 5;
                        // Reprint indexes four Memo fields, so the Memo needs at least four.
                        // szOrderID is the input ReferenceNo, or "000000" when that is empty;
                        // ReferenceNo must not be null.
                        string[] arrP = input.Memo.Split(new char[] { '/' });
                        bankStr = arrP[0];
                        string refmemo = arrP[2];
                        string lastMemo = arrP[3];
                        //szOrderID文本4 固定000000
                        if (input.ReferenceNo.Length > 0)
                        {
                            szOrderID.Append(input.ReferenceNo);
                        }
                        else
                        {
                            szOrderID.Append("000000");
                        }
                        break;
                    case "A":
                        ret.TransType = TransType.SignIn;
                        transType = 9;
                        break;
                    default:
                        ret.MessageText = "不支持此交易类型";
                        return ret;
                }
                try
                {
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                    // IsCancelPay stays false for the length of the blocking call and is set back
                    // to true on success, in the catch and in finally.
                    Config.IsCancelPay = false;
                    // For a QR payment, FrmManager is shown modally on a thread-pool thread
                    // through BeginInvoke, so it is open while BankMis_Call blocks this thread.
                    // Nothing here waits for it.
                    if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode))
                    {
                        Action act = new Action(pprint);
                        act.BeginInvoke(null, null);
                    }
                    GLog.WriteLog("银联接口传入：transType:" + transType + "authcode:" + authcode.ToString() + "szOrderID:" + szOrderID.ToString());

                    // This is a blocking call. repCode and repMsg come back by ref and drive
                    // everything below. An exception ends the method with the exception text and
                    // Response 0.
                    sxxhBankPay.BankMis_Call(transType, authcode.ToString(), opcode.ToString(), amount.ToString(), szOrderID.ToString(), ref repCode, ref repMsg);
                    GLog.WriteLog("银联接口返回：" + repCode.ToString() + repMsg.ToString());

                    Config.IsCancelPay = true;
                }
                catch (Exception ex)
                {
                    Config.IsCancelPay = true;
                    GLog.WriteLog("银联接口异常：" + ex.Message);
                    ret.MessageText = "银联接口异常：" + ex.Message;
                    return ret;
                }
                finally
                {
                    Config.IsCancelPay = true;
                }

                bool check = false;
                String repCd = repCode.ToString().Trim();
                string hostMsg = "";
                // Code "03" starts the re-query loop. The first repMsg is saved as hostMsg and
                // passed unchanged to every BankMis_Check call.
                if (repCd == "03")
                {
                    check = true;
                    hostMsg = repMsg.ToString().Trim();
                }

                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") //支付 撤消 退货
                {
                    // Only pay, cancel and refund wait for an uncertain result. Each round waits
                    // one second and then asks the cashier. "否" stops with Response 0 even though
                    // the terminal may have completed the transaction. Any other reply re-queries,
                    // and the loop runs while the code stays "03".
                    while (check)
                    {
                        Thread.Sleep(500);
                        Thread.Sleep(500);
                        dotNetPOS.FrmBankSelectquery305 frmBc = new dotNetPOS.FrmBankSelectquery305();
                        frmBc.ShowDialog();
                        String sB = frmBc.bankNo;
                        if (sB == "否")
                        {
                            ret.MessageText = "银行卡类取消交易";
                            GLog.WriteLog(ret.MessageText);
                            MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                            return ret;
                        }
                        GLog.WriteLog("补录信息" + hostMsg.ToString());
                        sxxhBankPay.BankMis_Check(hostMsg, ref repCode, ref repMsg);
                        GLog.WriteLog("补录结果：" + repCode.ToString() + repMsg.ToString());
                        repCd = repCode.ToString().Trim();
                        // Only "02" and "03" keep their meaning here. Any other code ends the loop
                        // and falls through to the failure branch with that code.
                        if (repCd == "02") check = false;
                        else check = (repCd == "03");
                    }
                }

                string refNum = "";
                // Only "02" counts as success. For example, a final "05" gives Response 0 and a
                // message holding 05 and the trimmed repMsg.
                if (repCd == "02")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") //支付 撤消 退货
                    {
                        // A fixed 19-digit card number is reported for every successful card pay,
                        // cancel or return.
                        string cardno = "9999999999999999999";
                        refNum = repMsg.ToString().Trim();
                        string memo;
                        // The default Memo is bankStr/ptrace/repMsg. The pay branch always
                        // replaces it with a four-field form.
                        memo = bankStr + "/" + ptrace + "/"
                        + refNum;
                        string transRefer = "";
                        string refer = "";
                        if (ls_transType == "C")
                        {
                            // A repMsg containing transRefer is split on '='. The first 12
                            // characters of the second part become transRefer and the third part
                            // becomes the reference, so at least three parts and 12 characters are
                            // needed. For example, "transRefer=123456789012&ref=7788" gives
                            // 123456789012 and 7788.
                            if (refNum.Contains("transRefer") || refNum.Contains("transrefer"))
                            {
                                string[] arrRef = refNum.Split(new char[] { '=' });
                                transRefer = arrRef[1].Substring(0, 12);
                                refer = arrRef[2];
                                memo = bankStr + "/" + ptrace + "/" + transRefer + "/" + refer;
                                ret.ReferenceNo = refer;
                            }
                            else
                            {
                                // Without transRefer the Memo ends with an empty fourth field, as
                                // in bankStr/ptrace/refNum/, which still gives reprint the four
                                // fields it indexes.
                                memo = bankStr + "/" + ptrace + "/" + refNum + "/" + refer;
                                ret.ReferenceNo = refNum;
                            }
                        }
                        else if (string.IsNullOrEmpty(refNum))
                        {
                            // A cancel or return with an empty repMsg reports "000000" and keeps
                            // the three-field Memo.
                            ret.ReferenceNo = "000000";
                        }
                        else if (refNum.Contains("transRefer") || refNum.Contains("transrefer"))
                        {
                            // This uses the same transRefer parsing as pay, so the Memo becomes
                            // four fields and the reference is the part after the second '='.
                            string[] arrRef = refNum.Split(new char[] { '=' });
                            transRefer = arrRef[1].Substring(0, 12);
                            refer = arrRef[2];
                            memo = bankStr + "/" + ptrace + "/" + transRefer + "/" + refer;
                            ret.ReferenceNo = refer;
                        }
                        else
                        {
                            ret.ReferenceNo = refNum;
                        }

                        ret.Response = 1;
                        ret.CardNo = cardno;
                        ret.Amount = input.Amount;
                        ret.PrintFile = file;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = memo;
                        ret.MessageText = "";
                    }
                    else if (ls_transType == "P" || ls_transType == "0") // 重打小票/结算
                    {
                        // Reprint and settle succeed with the receipt path and the fixed card
                        // number, but no reference or Memo.
                        ret.Response = 1;
                        ret.CardNo = "9999999999999999999";
                        ret.Amount = input.Amount;
                        ret.ReferenceNo = "";
                        ret.PrintFile = file;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = "";
                        ret.MessageText = "";
                    }

                    else
                    {
                        // The remaining letters that can reach success here, "I" and "A", report
                        // Response 1 with empty data and no PrintFile.
                        ret.Response = 1;
                        ret.CardNo = "";
                        ret.Amount = 0;
                        ret.ReferenceNo = "";

                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = "";
                        ret.MessageText = "";
                    }
                }
                else
                {
                    ret.Response = 0;
                    // The failure text holds the final code and message, including those returned
                    // after the re-query loop.
                    ret.MessageText = "交易失败，响应码：" + repCd + ",详细信息如下:\r\n" + repMsg.ToString().Trim();
                }
            }
            else if (locationtype == "02")
            {
                // QR mode handles only pay, cancel and return. Any other letter that gets here
                // returns "不支持此交易类型".
                switch (ls_transType)
                {
                    case "C":

                        ret.TransType = TransType.Pay;
                        // An empty PayCode is rejected, because QR mode needs a code to send as
                        // authcode.
                        if (string.IsNullOrEmpty(input.PayCode))
                        {
                            bankStr = "银行卡";
                            ret.MessageText = "只支持微信支付宝银联二维码！";
                            return ret;
                        }
                        else
                        {
                            string codeType = Util.confirmPayType(input.PayCode);
                            if (string.IsNullOrEmpty(codeType) || codeType == "")
                            {
                                ret.MessageText = "只支持微信支付宝银联二维码！";
                                return ret;
                            }
                            bankStr = codeType;
                            transType = 1;
                            authcode.Append(input.PayCode);
                            opcode.Append(input.OperID);
                            amount.Append(input.Amount.ToString("F2"));
                            szOrderID.Append(ptrace);
                        }
                        break;
                    case "D":
                    case "R":
                        ret.TransType = TransType.Return;

                        // QR cancel and return send terminal code 2 with an empty authcode, and
                        // send the third Memo field as szOrderID instead of today's date.
                        string[] arrD = input.Memo.Split(new char[] { '/' });
                        bankStr = arrD[0];

                        string refNo = arrD[2];

                        transType = 2;

                        opcode.Append(input.OperID);
                        amount.Append(input.Amount.ToString("F2"));

                        szOrderID.Append(refNo);
                        break;
                    default:
                        ret.MessageText = "不支持此交易类型";
                        return ret;
                }
                try
                {
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                    Config.IsCancelPay = false;
                    if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode))
                    {
                        Action act = new Action(pprint);
                        act.BeginInvoke(null, null);
                    }
 
                    GLog.WriteLog("银联接口传入：transType:"+ transType+ "authcode:" + authcode.ToString() + "szOrderID:" + szOrderID.ToString());

                    sxxhBankPay.BankMis_Call(transType, authcode.ToString(), opcode.ToString(), amount.ToString(), szOrderID.ToString(), ref repCode, ref repMsg);
                    GLog.WriteLog("银联接口返回：" + repCode.ToString() + repMsg.ToString());

                    Config.IsCancelPay = true;
                }
                catch (Exception ex)
                {
                    Config.IsCancelPay = true;
                    GLog.WriteLog("银联接口异常：" + ex.Message);
                    ret.MessageText = "银联接口异常：" + ex.Message;
                    return ret;
                }
                finally
                {
                    Config.IsCancelPay = true;
                }

                bool check = false;
                String repCd = repCode.ToString().Trim();
                string hostMsg = "";
                if (repCd == "03")
                {
                    check = true;
                    hostMsg = repMsg.ToString().Trim();
                }

                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") //支付 撤消 退货
                {
                    // This is the same re-query loop as in the card branch: a one-second wait, a
                    // cashier prompt, then BankMis_Check with the first hostMsg.
                    while (check)
                    {
                        Thread.Sleep(500);
                        Thread.Sleep(500);
                        dotNetPOS.FrmBankSelectquery305 frmBc = new dotNetPOS.FrmBankSelectquery305();
                        frmBc.ShowDialog();
                        String sB = frmBc.bankNo;
                        if (sB == "否")
                        {
                            ret.MessageText = "银行卡类取消交易";
                            GLog.WriteLog(ret.MessageText);
                            MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                            return ret;
                        }
                        GLog.WriteLog("补录信息" + hostMsg.ToString());
                        sxxhBankPay.BankMis_Check(hostMsg, ref repCode, ref repMsg);
                        GLog.WriteLog("补录结果：" + repCode.ToString() + repMsg.ToString());
                        repCd = repCode.ToString().Trim();
                        if (repCd == "02") check = false;
                        else check = (repCd == "03");
                    }
                }

                string refNum = "";
                if (repCd == "02")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") //支付 撤消 退货
                    {
                        // Unlike card mode, the QR Memo always keeps three fields,
                        // bankStr/ptrace/repMsg, and no transRefer parsing is done.
                        string cardno = "9999999999999999999";
                        refNum = repMsg.ToString().Trim();
                        string memo;
                        memo = bankStr + "/" + ptrace + "/"
                        + refNum;

                        ret.Response = 1;
                        ret.CardNo = cardno;
                        ret.Amount = input.Amount;

                        if (string.IsNullOrEmpty(refNum))
                        {
                            // An empty repMsg reports "123456" as the reference here, while the
                            // card branch reports "000000" for cancel and return.
                            ret.ReferenceNo = "123456";
                        }
                        else
                        {
                            ret.ReferenceNo = refNum;
                        }
                        ret.PrintFile = file;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = memo;
                        ret.MessageText = "";
                    }
                    
                    else
                    {
                        ret.Response = 1;
                        ret.CardNo = "";
                        ret.Amount = 0;
                        ret.ReferenceNo = "";
                        //打印
                        ret.PrintFile = file;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = "";
                        ret.MessageText = "";
                    }
                }
                else
                {
                    ret.Response = 0;
                    ret.MessageText = "交易失败，响应码：" + repCd + ",详细信息如下:\r\n" + repMsg.ToString().Trim();
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns a string of count spaces. PadLeft throws for a negative count.
        /// </summary>
        protected string Space(int count)
        {
            string str = String.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// Runs on a thread-pool thread during a QR payment and returns only when the form is
        /// closed.
        /// </summary>
        private void pprint()
        {
            FrmManager cgfk = new FrmManager();
            cgfk.ShowDialog();
            
        }

    }
}
