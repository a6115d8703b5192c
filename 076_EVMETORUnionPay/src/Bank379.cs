/*
 * Runs QR-code payments, refunds and a recovery query through the FrmManager_in dialog, and writes
 * a GB2312 text receipt after each success. CallMeth may first ask the cashier to choose between
 * card and QR when AutoFlag is "2". A pay code of "11" can switch a sale to query mode "M" if that
 * day's history file exists. Sales and queries then need a pay code that Util.confirmPayType can
 * classify before the dialog opens. A dialog status of "02" is treated as success, which builds a
 * Memo of QR type plus dialog message and calls WritePrintFiles, whose result decides whether
 * PrintFile is set.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 河南农信
    /// </summary>
    public class Bank379 : BankBase
    {
        public Bank379()
        {
            this.BankCode = "379";
            this.BankName = "河南农信";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps four TransTypes to letters; Cancel and Return both reach the same branch in
        /// CallMeth. Any other type returns only a message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay://消费
                    return CallMeth(input, "C");
                case TransType.Query://查询
                    return CallMeth(input, "Q");
                case TransType.Return://退货
                    return CallMeth(input, "R");
                case TransType.Cancel://撤销
                    return CallMeth(input, "D");
                default:
                    BankParm p = new BankParm();
                    p.MessageText = "没有此接口";
                    return p;
            }
        }

        /// <summary>
        /// 调用银行方法	金额传整数1=1分；
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // ret is replaced by the Ret of whichever dialog runs; this instance is used only if
            // no branch assigns it.
            BankParm rspJson = new BankParm();
            commonRetParam ret = new commonRetParam();
            rspJson.Response = 0;
            // The reported type echoes the input; the refund and query branches overwrite it.
            rspJson.TransType = input.TransType;

            String payCode_type = "";
            string bankType = "银联卡";

            // With AutoFlag "2" the cashier picks the method. An empty bankNo means the dialog was
            // cancelled. The card choice clears PayCode, so the pay-code check below rejects it
            // with "请扫码交易!". Any other choice takes the dialog's QrCode.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 payForDialog = new FrmBankchoose146(ls_transType == "C");
                payForDialog.ShowDialog();

                bankType = payForDialog.bankNo;
                if (String.IsNullOrEmpty(bankType))
                {
                    rspJson.MessageText = "收银员取消交易!";
                    return rspJson;
                }
                if (bankType == "银行卡")
                {
                    bankType = "银联卡";
                    input.PayCode = "";
                }
                else { input.PayCode = payForDialog.QrCode; }
            }

            #region 异常交易金额测试
            // Pay code "11" looks for a history file named by the date at UTC plus eight hours, so
            // 17:00 UTC counts as the next day. The file sits in log\UnionPayHistoryOrder beside
            // the executing assembly.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                DateTime date = DateTime.UtcNow;
                DateTime baSi = date.AddHours(8);
                string fileName = "UnionPayHistoryOrder_" + baSi.ToString("yyyy-MM-dd") + ".txt";
                string str = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string inFile = str + "\\log\\UnionPayHistoryOrder\\" + fileName;

                if (File.Exists(inFile))
                {
                    FormVerification fv = new FormVerification();
                    fv.ShowDialog();

                    // An empty selection, including a closed dialog, ends the request with
                    // Response 0.
                    string theLineTxt = fv.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + theLineTxt);
                    if (String.IsNullOrEmpty(theLineTxt))
                    {
                        rspJson.MessageText = "没有选择订单进行相应查询！";
                        return rspJson;
                    }
                    //订单号|金额|结果码|方式
                    String[] fifterArr = theLineTxt.Split(new char[] { '|' });
                    // The amount is compared as text with two decimals, so 25.5 must match the
                    // field "25.50" exactly. On a match the sale becomes query "M", Memo takes the
                    // order number and PayCode takes the method field.
                    if (input.Amount.ToString("F2") == fifterArr[1])
                    {
                        ls_transType = "M";
                        input.Memo = fifterArr[0];
                        input.PayCode = fifterArr[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        rspJson.MessageText = "金额不一样，无需异常订单查询！";
                        return rspJson;
                    }
                }
                else
                {
                    rspJson.MessageText = "输入条码错误！";
                    return rspJson;
                }
            }
            #endregion

            // Sales and queries need a pay code that Util.confirmPayType turns into a non-empty
            // type; that type becomes the first part of the Memo.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (String.IsNullOrEmpty(input.PayCode))
                {
                    rspJson.MessageText = "请扫码交易!";
                    return rspJson;
                }
                payCode_type = Util.confirmPayType(input.PayCode);
                if (String.IsNullOrEmpty(payCode_type) || payCode_type == "")
                {
                    rspJson.MessageText = "只支持微信支付宝银联二维码！";
                    return rspJson;
                }
            }

            switch (ls_transType)
            {
                case "C":
                    // The dialog gets the input unchanged and reports through Ret. A fixed
                    // "123456" ReferenceNo and the placeholder card number are returned on
                    // success.
                    FrmManager_in mgr = new FrmManager_in(input);
                    mgr.ShowDialog();
                    ret = mgr.Ret;
                    if (ret.status == "02")
                    {
                        rspJson.Response = 1;
                        rspJson.OperDate = input.OperDate;
                        rspJson.Amount = input.Amount;
                        rspJson.CardNo = "9999999999999999999";
                        rspJson.OperID = input.OperID;
                        rspJson.MerchantNo = input.MerchantNo;
                        rspJson.ReferenceNo = "123456";
                        rspJson.Memo = payCode_type + "/" + ret.Msg;
                        break;
                    }
                    else
                    {
                        rspJson.Response = 0;
                        rspJson.MessageText = ret.Msg;
                        break;
                    }
                case "R":
                case "D":
                    // The Memo must contain at least one '/'. Its first part is the QR type from
                    // the original sale, which is reused as the first part of the new Memo.
                    String[] payInfos = input.Memo.Split(new char[] { '/' });
                    if (payInfos.Length == 1) { rspJson.Response = 0; GLog.WriteLog("Memo信息有误:" + input.Memo); rspJson.MessageText = "Memo信息有误"; return rspJson; }
                    payCode_type = payInfos[0];
                    // Both R and D are sent as Return. input is changed as well, so the dialog
                    // sees Return.
                    rspJson.TransType = TransType.Return;
                    input.TransType = TransType.Return;
                    FrmManager_in mgr1 = new FrmManager_in(input);
                    mgr1.ShowDialog();
                    ret = mgr1.Ret;
                    if (ret.status == "02")
                    {
                        String amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        rspJson.Response = 1;
                        rspJson.OperDate = input.OperDate;
                        rspJson.Amount = input.Amount;
                        rspJson.CardNo = "9999999999999999999";
                        rspJson.OperID = input.OperID;
                        rspJson.MerchantNo = input.MerchantNo;
                        rspJson.ReferenceNo = "123456";
                        rspJson.Memo = payCode_type + "/" + ret.Msg;
                        break;
                    }
                    else
                    {
                        rspJson.Response = 0;
                        rspJson.MessageText = ret.Msg;
                        break;
                    }
                case "M":
                    // Query mode runs the same dialog with input marked as Query, using the order
                    // number placed in Memo above.
                    rspJson.TransType = TransType.Query;
                    input.TransType = TransType.Query;

                    FrmManager_in mgr2 = new FrmManager_in(input);
                    mgr2.ShowDialog();
                    ret = mgr2.Ret;
                    if (ret.status == "02")
                    {
                        rspJson.Response = 1;
                        rspJson.OperDate = input.OperDate;
                        rspJson.Amount = input.Amount;
                        rspJson.CardNo = "9999999999999999999";
                        rspJson.OperID = input.OperID;
                        rspJson.MerchantNo = input.MerchantNo;
                        rspJson.ReferenceNo = "123456";
                        rspJson.Memo = payCode_type + "/" + ret.Msg;
                        break;
                    }
                    else
                    {
                        rspJson.Response = 0;
                        rspJson.MessageText = ret.Msg;
                        break;
                    }
                default:
                    rspJson.Response = 0;
                    rspJson.MessageText = "不支持此交易类型";
                    return rspJson;
            }
            // A receipt is written only on success, and PrintFile is set only if writing it
            // succeeded.
            if (rspJson.Response == 1)
            {
                if (WritePrintFiles(rspJson))
                {
                    rspJson.PrintFile = "BankPrint.txt";
                }
            }
            return rspJson;
        }

        /// <summary>
        /// Works on BankPrint.txt in the current working directory. The delete sits outside the
        /// try, so a failure there propagates instead of returning false.
        /// </summary>
        public bool WritePrintFiles(BankParm input)
        {
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n\r\n");
            sb.Append("          云闪付签购单           \r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("商户编号(TERMINAL NAME)：\r\n");
            sb.Append("　　" + input.MerchantNo + "\r\n");
            sb.Append("操作员号(OPERATOR NO)：\r\n");
            sb.Append("　　" + input.OperID + "\r\n");
            sb.Append("交易类型(TRANS TYPE)：\r\n");
            // CallMeth turns Cancel into Return before this runs, so only the Pay, Return and
            // Query labels come from it.
            if (input.TransType == TransType.Pay)
            {
                sb.Append("　　消费付款\r\n");
            }
            else if (input.TransType == TransType.Cancel)
            {
                sb.Append("　　取消交易\r\n");
            }
            else if (input.TransType == TransType.Return)
            {
                sb.Append("　　退款交易\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                sb.Append("　　交易查询\r\n");
            }
            else
            {
                sb.Append("　　其它交易\r\n");
            }
            sb.Append("交易流水号(VOUCHER NO)：\r\n");
            sb.Append("　　" + input.ReferenceNo + "\r\n");
            sb.Append("日期时间(DATE/TIME)：\r\n");
            // OperDate is printed with its default ToString, which follows the current culture.
            sb.Append("　　" + input.OperDate + "\r\n");
            sb.Append("金额(AMOUNT)：\r\n");
            sb.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            sb.Append("备注(REFERENCE)：\r\n");
            sb.Append(input.Memo + "\r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("\r\n");
            try
            {
                FileStream fileSv = File.Open("BankPrint.txt", FileMode.Create);
                // The receipt is encoded as GB2312 bytes; any exception while opening or writing
                // the file returns false.
                byte[] fsByte = System.Text.Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                fileSv.Write(fsByte, 0, fsByte.Length);
                fileSv.Flush();
                fileSv.Close();
                fileSv.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

    }
}
