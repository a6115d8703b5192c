/*
 * Handles pay, cancel, return and recovery-query requests for a scan-pay channel. The transaction
 * itself runs inside the FrmManager_in dialog; CallMeth only picks and checks the pay code, then
 * maps the dialog's result into a BankParm. Request turns TransType into a letter code, and that
 * code, the cashier's choices and PayCode decide which path CallMeth takes. A success stores the
 * pay-type label and the dialog's message as a '/'-separated Memo, which cancels and returns read
 * back. WritePrintFiles separately writes a receipt text file from a BankParm.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank408 : BankBase
    {
        public Bank408()
        {
            this.BankCode = "408";
            this.BankName = "浙江农信全渠道收单被扫";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Query maps to "Q". CallMeth has no case for "Q", so such a request ends in its default
        /// branch with the unsupported-type message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            BankParm parm = new BankParm();
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");

                case TransType.Cancel:
                    return this.CallMeth(input, "D");

                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "Q");
            }
            parm.MessageText = "没有此接口";
            return parm;
        }
        /// <summary>
        /// Response starts at 0 and TransType copies the input. Each path either returns early with
        /// a message or fills parm from the FrmManager_in result.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm parm = new BankParm();
            EVMETOR.UnionPay.ICBC.commonRetParam param = new UnionPay.ICBC.commonRetParam();
            parm.Response = 0;
            parm.TransType = input.TransType;
            // A missing merchant number is set from SDKConfig.MerId on the input itself, so the
            // dialog and the result both see it.
            if (string.IsNullOrEmpty(input.MerchantNo))
            {
                input.MerchantNo = EVMETOR.UnionPay.SICHUANSCANPAY.SDKConfig.MerId;
            }
            string payTypeimg = "";
            string bankNo = "银联卡";
            // A payment with no pay code first asks for card or QR. An empty choice cancels, and
            // the card choice leaves PayCode empty, which leads into the second dialog below.
            if (ls_transType == "C" && string.IsNullOrEmpty(input.PayCode))
            {

                FrmBankchoose146 choose = new FrmBankchoose146(ls_transType == "C");
                choose.ShowDialog();
                bankNo = choose.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    parm.MessageText = "收银员取消交易!";
                    return parm;
                }
                if (bankNo == "银行卡")
                {
                    bankNo = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = choose.QrCode;
                }
            }
            // PayCode "11" recovers an earlier order from today's history log, with the file date
            // taken at UTC plus eight hours. If the chosen order's amount, formatted with two
            // decimals, matches, the payment becomes an "M" query.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                DateTime nowLocalTime = DateTime.UtcNow;
                DateTime newLocalTime = nowLocalTime.AddHours(8);
                string fileName = @"UnionPayHistoryOrder_" + newLocalTime.ToString("yyyy-MM-dd") + ".txt";
                string str = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string fullPath = str + "\\log\\UnionPayHistoryOrder\\" + fileName;
                if (System.IO.File.Exists(fullPath))
                {
                    FormVerification fv = new FormVerification();
                    fv.ShowDialog();
                    var retinfo = fv.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        parm.MessageText = "没有选择订单进行相应查询！";
                        return parm;
                    }

                    string[] oldinfo = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == oldinfo[1])
                    {
                        ls_transType = "M";
                        input.Memo = oldinfo[0];
                        input.PayCode = oldinfo[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        parm.MessageText = "金额不一样，无需异常订单查询！";
                        return parm;
                    }
                }
                else
                {
                    parm.MessageText = "输入条码错误！";
                    return parm;
                }
            }
            if (ls_transType == "C" || ls_transType == "M")
            {
                // A pay code shorter than two characters does not start with "02" and goes on to
                // the type check below. A code that is empty or starts with "02" opens the
                // 408 dialog, and only the "丰收互联码支付" choice with a scanned code goes on.
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.StartsWith("02", StringComparison.Ordinal))
                {
                    FrmBankchoose408 choose = new FrmBankchoose408(true);
                    choose.ShowDialog();
                    bankNo = choose.bankNo;
                    if (string.IsNullOrEmpty(bankNo))
                    {
                        parm.MessageText = "请扫码交易!";
                        return parm;
                    }
                    else if (bankNo == "丰收互联码支付")
                    {
                        string QrCode = choose.QrCode;
                        if (string.IsNullOrEmpty(QrCode))
                        {
                            parm.MessageText = "请扫码交易!";
                            return parm;
                        }
                        input.PayCode = QrCode;
                    }
                    else {
                        parm.MessageText = "请扫码交易!";
                        return parm;
                    }
                }
                 
                // This pattern matches any string that holds one uppercase letter or digit
                // anywhere, so "02ab" passes; the "02" prefix is what really decides here.
                string regstr = "[A-Z0-9]";
                // A label from Util.confirmPayType is used first. Otherwise only a code starting
                // with "02" gets the fixed label in the next branch, and everything else is
                // refused.
                payTypeimg = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(payTypeimg) || payTypeimg == "")
                {
                    
                    if (System.Text.RegularExpressions.Regex.IsMatch(input.PayCode, regstr) && input.PayCode.StartsWith("02", StringComparison.Ordinal))
                    {
                        payTypeimg = "丰收互联码";
                    }
                    else
                    {
                        parm.MessageText = "只支持微信支付宝银联丰收互联码二维码！";
                        return parm;
                    }
                }

            }

            switch (ls_transType)
            {
                case "C":
                    // The dialog carries out the payment with the input, and status "02" counts as
                    // success. CardNo and ReferenceNo are fixed values, and the first Memo field
                    // is the label that returns later read back.
                    FrmManager_in frm002 = new FrmManager_in(input);
                    frm002.ShowDialog();
                    param = frm002.Ret;
                    if (param.status == "02")
                    {
                        parm.Response = 1;
                        parm.OperDate = input.OperDate;
                        parm.Amount = input.Amount;
                        parm.CardNo = "9999999999999999999";
                        parm.OperID = input.OperID;
                        parm.MerchantNo = input.MerchantNo;
                        parm.ReferenceNo = "123456";
                        parm.Memo = payTypeimg + "/" + param.Msg;
                        break;
                    }
                    parm.Response = 0;
                    parm.MessageText = param.Msg;
                    break;

                case "D":
                case "R":
                    {
                        string oldorder = input.Memo;
                        string[] array = oldorder.Split('/');
                        // The Memo needs at least one '/', so a bare label with no message is
                        // refused. Only its first field, the pay-type label, is used here.
                        if (array.Length <= 1)
                        {
                            parm.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);
                            parm.MessageText = "Memo信息有误";
                            return parm;
                        }
                        payTypeimg = array[0];
                        // Cancel and return both go to the dialog as Return. The input is changed
                        // too, so the dialog sees the new type.
                        parm.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        FrmManager_in frm004 = new FrmManager_in(input);
                        frm004.ShowDialog();
                        param = frm004.Ret;
                        if (param.status == "02")
                        {
                            parm.Response = 1;
                            parm.OperDate = input.OperDate;
                            parm.Amount = input.Amount;
                            parm.CardNo = "9999999999999999999";
                            parm.OperID = input.OperID;
                            parm.MerchantNo = input.MerchantNo;
                            parm.ReferenceNo = "123456";
                            parm.Memo = payTypeimg + "/" + param.Msg;
                            break;
                        }
                        parm.Response = 0;
                        parm.MessageText = param.Msg;
                        break;
                    }
                case "M":
                    {
                        // Recovery runs the same dialog as a Query, with input.Memo already
                        // replaced by the stored order data.
                        parm.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in frm004 = new FrmManager_in(input);
                        frm004.ShowDialog();
                        param = frm004.Ret;
                        if (param.status == "02")
                        {
                            parm.Response = 1;
                            parm.OperDate = input.OperDate;
                            parm.Amount = input.Amount;
                            parm.CardNo = "9999999999999999999";
                            parm.OperID = input.OperID;
                            parm.MerchantNo = input.MerchantNo;
                            parm.ReferenceNo = "123456";
                            parm.Memo =  payTypeimg + "/" + param.Msg;
                            break;
                        }
                        parm.Response = 0;
                        parm.MessageText = param.Msg;
                        break;
                    }
                // Reached by "Q" from Request and by any other code.
                default:
                    {
                        parm.Response = 0;
                        parm.MessageText = "不支持此交易类型";
                        return parm;
                    }
            }

            return parm;
        }

        /// <summary>
        /// 浙江农商的打印方式
        /// </summary>
        /// <param name="input">打印参数</param>
        /// <returns>是否成功</returns>
        public bool WritePrintFiles(BankParm input)
        {
            // Writes BankPrint.txt in the current working directory and replaces any earlier one.
            // The delete runs outside the try, so an error there is thrown rather than returned as
            // false.
            if (System.IO.File.Exists("BankPrint.txt"))
            {
                System.IO.File.Delete("BankPrint.txt");
            }

            // Lines end in CRLF, and values are indented with two full-width spaces. The amount
            // prints with two decimals, so 5 becomes "5.00", and OperDate uses its default text
            // form.
            System.Text.StringBuilder str_rt_s = new System.Text.StringBuilder();
            str_rt_s.Append("\r\n\r\n");
            str_rt_s.Append("          签购单           \r\n");
            str_rt_s.Append("------------------------------\r\n");
            str_rt_s.Append("商户编号(TERMINAL NAME)：\r\n");
            str_rt_s.Append("　　" + input.MerchantNo + "\r\n");
            str_rt_s.Append("操作员号(OPERATOR NO)：\r\n");
            str_rt_s.Append("　　" + input.OperID + "\r\n");
            str_rt_s.Append("交易类型(TRANS TYPE)：\r\n");
            // Transaction types other than the four listed print a general label.
            if (input.TransType == TransType.Pay)
            {
                str_rt_s.Append("　　消费付款\r\n");
            }
            else if (input.TransType == TransType.Cancel)
            {
                str_rt_s.Append("　　取消交易\r\n");
            }
            else if (input.TransType == TransType.Return)
            {
                str_rt_s.Append("　　退款交易\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                str_rt_s.Append("　　交易查询\r\n");
            }
            else
            {
                str_rt_s.Append("　　其它交易\r\n");
            }
            str_rt_s.Append("交易流水号(VOUCHER NO)：\r\n");
            str_rt_s.Append("　　" + input.ReferenceNo + "\r\n");
            str_rt_s.Append("日期时间(DATE/TIME)：\r\n");
            str_rt_s.Append("　　" + input.OperDate + "\r\n");
            str_rt_s.Append("金额(AMOUNT)：\r\n");
            str_rt_s.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            str_rt_s.Append("备注(REFERENCE)：\r\n");
            str_rt_s.Append(input.Memo + "\r\n");
            str_rt_s.Append("------------------------------\r\n");
            str_rt_s.Append("\r\n");

            try
            {
                // Encoded as GB2312 for the Chinese labels; any exception while opening or writing
                // the file returns false.
                System.IO.FileStream fs = System.IO.File.Open("BankPrint.txt", System.IO.FileMode.Create);
                byte[] buf = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str_rt_s.ToString());
                fs.Write(buf, 0, buf.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

    }

}
