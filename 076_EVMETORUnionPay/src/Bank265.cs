/*
 * Runs a scan-to-pay transaction through modal forms and turns the outcome into a BankParm.
 * Request maps each supported TransType to a one-letter code, and CallMeth opens the payment form
 * for pays or the management form for returns and cancels. On success the memo records the form
 * message and the amount. A receipt text file is then written, and PrintFile is set only when that
 * write succeeds. The memo written on a pay is the string the refund path later requires.
 */
using System;
using System.Linq;
using System.Text;
using EVMETOR.UnionPay;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using EVMETOR.UnionPay.HENANSCANPAY;
using com.unionpay.acp.sdk;

namespace EVMETOR.UnionPay
{
    public class Bank265:BankBase
    {
        /// <summary>
        /// Sets the code, name and reference-number flag that BankBase exposes for this bank.
        /// </summary>
        public Bank265()
        {
            this.BankCode = "265";
            this.BankName = "河南农信扫码付";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps TransType to a letter for CallMeth. Query maps to "Q", which CallMeth rejects, so
        /// only Pay, Return and Cancel can succeed.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "P");
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Cancel:
                    return CallMeth(input, "C");
            }
            // Any TransType not listed, for example SignIn, gets a "no such interface" message
            // without reaching CallMeth.
            return new BankParm { MessageText = "没有此接口" };
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // The result starts at Response 0, so every path that does not set 1 reports failure.
            BankParm request = new BankParm();
            request.Response = 0;
            request.TransType = input.TransType;

			// Writes the configured merchant id back into the caller's input, so the forms and the
			// result see it.
			if (string.IsNullOrEmpty (input.MerchantNo))
			{
            input.MerchantNo = SDKConfig.MerId;
			}

            switch (ls_transType)
            {
                case "P":
                    // Runs modally; Result and Message are read only after the dialog closes.
                    FrmACPInit acpFrm = new FrmACPInit(input);
                    acpFrm.ShowDialog();
                    bool result = acpFrm.Result;
                    if (result)
                    {
                        // The amount is rounded to two decimal places for the memo text only.
                        // request.Amount keeps the unrounded input value.
                        string ss = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        request.Response = 1;
                        request.OperDate = input.OperDate;
                        request.Amount = input.Amount;
                        // A successful scan has no card or reference number here, so fixed values
                        // fill these fields.
                        request.CardNo = "9999999999999999999";
                        request.OperID = input.OperID;
                        request.MerchantNo = input.MerchantNo;
                        request.ReferenceNo = "123456";
                        // The memo has the form prefix/message/amount. The refund branch needs at
                        // least one '/', which this format always supplies.
                        request.Memo = "扫码|消费/" + acpFrm.Message + "/" + ss;
                    }
                    else
                    {
                        request.Response = 0;
                        request.MessageText = acpFrm.Message;
                    }
                    break;
                case "R":
                case "C":
                    // A memo without '/' is rejected with no form shown.
                    string[] refInfo = input.Memo.Split('/');
                    if (refInfo.Length > 1)
                    {
                        DateTime nowdt = DateTime.Now.Date;
                        DateTime paydt = input.OperDate.Date;

                        int dts = (nowdt - paydt).Days;
                        // Cancel is handled as Return on both objects, so the management form and
                        // the receipt both show a refund.
                        request.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        var frmACPManager = new FrmACPManager(input, "");
                        frmACPManager.ShowDialog();
                        bool result2 = frmACPManager.Result;

                        if (result2)
                        {
                            string ss = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));

                            request.Response = 1;
                            request.OperDate = input.OperDate;
                            request.Amount = input.Amount;
                            request.CardNo = "9999999999999999999";
                            request.OperID = input.OperID;
                            request.MerchantNo = input.MerchantNo;
                            request.ReferenceNo = "123456";
                            // Same three-part memo as a pay, with the refund prefix.
                            request.Memo = "扫码|退款/" + frmACPManager.Message + "/" + ss;
                        }
                        else
                        {
                            request.Response = 0;
                            request.MessageText = frmACPManager.Message;
                        }
                    }
                    else
                    {
                        request.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        request.MessageText = "Memo信息有误";
                        return request;
                    }
                    break;
                // Query is recognised but never succeeds here.
                case "Q":
                    request.Response = 0;
                    request.MessageText = "不支持此交易类型";
                    break;
                default:
                    request.Response = 0;
                    request.MessageText = "不支持此交易类型";
                    break;
            }

            // Only successful results get a receipt. A failed write leaves PrintFile unset while
            // Response stays 1.
            if (request.Response == 1)
            {
                if (WritePrintFiles(request)) request.PrintFile = "BankPrint.txt";
            }
            return request;
        }

        /// <summary>
        /// Builds the receipt text and writes it to BankPrint.txt, relative to the process working
        /// directory. Returns false when opening or writing throws. From CallMeth only Pay and
        /// Return arrive here, because Cancel is rewritten to Return and Query never succeeds.
        /// </summary>
        public bool WritePrintFiles(BankParm input)
        {
            // The old receipt is removed first, so a failed write leaves no stale file behind.
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n\r\n");
            sb.Append("          云闪付签购单           \r\n");
            sb.Append("------------------------------\r\n");

            sb.Append("商户编号(TERMINAL NAME)：\r\n");
            // Two ideographic spaces indent each value under its label.
            sb.Append("\u3000\u3000" + input.MerchantNo + "\r\n");

            sb.Append("操作员号(OPERATOR NO)：\r\n");
            sb.Append("\u3000\u3000" + input.OperID + "\r\n");

            sb.Append("交易类型(TRANS TYPE)：\r\n");
            if (input.TransType == TransType.Pay)
            {
                sb.Append("\u3000\u3000消费付款\r\n");
            }
            else if (input.TransType == TransType.Cancel)
            {
                sb.Append("\u3000\u3000取消交易\r\n");
            }
            else if (input.TransType == TransType.Return)
            {
                sb.Append("\u3000\u3000退款交易\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                sb.Append("\u3000\u3000交易查询\r\n");
            }
            else
            {
                sb.Append("\u3000\u3000其它交易\r\n");
            }

            sb.Append("交易流水号(VOUCHER NO)：\r\n");
            sb.Append("\u3000\u3000" + input.ReferenceNo + "\r\n");

            sb.Append("日期时间(DATE/TIME)：\r\n");
            sb.Append("\u3000\u3000" + input.OperDate + "\r\n");

            sb.Append("金额(AMOUNT)：\r\n");
            // Always shows two decimals, for example 5 becomes "5.00".
            sb.Append("\u3000\u3000" + input.Amount.ToString("0.00") + "\r\n");

            sb.Append("备注(REFERENCE)：\r\n");
            sb.Append(input.Memo + "\r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("\r\n");
            try
            {
                using (FileStream fs = File.Open("BankPrint.txt", FileMode.Create))
                {
                    // GB2312 keeps the Chinese labels readable by whatever reads the receipt file.
                    Byte[] data = Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception) { return false; }

            return true;
        }
    }
}
