/*
 * Runs scanned-code payments, refunds and history-order queries through the modal FrmManager_in
 * dialog. Request turns the transaction type into a letter, and CallMeth checks the payment code
 * and opens the dialog with the input. A Ret status of 02 is taken as success. Entering 11 as the
 * payment code shows the orders in today's history file; if the chosen order's amount matches,
 * that order is queried instead of paid. A successful result carries the app type and dialog
 * message in Memo as type/message, which a later refund or cancel splits to recover the type.
 * WritePrintFiles writes a GB2312 slip file for a BankParm.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank413 : BankBase
    {
        public Bank413()
        {
            BankCode = "413";
            BankName = "兰州银行被扫支付";
            NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// 执行相关请求
        /// </summary>
        /// <param name="input">请求参数</param>
        /// <param name="ls_transType">交易类型</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {

            BankParm output = new BankParm();
            commonRetParam ret = new commonRetParam();
            // Because Response starts at 0, every early return reports failure. TransType copies
            // the input until the R, D or M branch replaces it.
            output.Response = 0;
            output.TransType = input.TransType;
            string ls_appType = string.Empty;
            string ls_cardType = "银联卡";
            // AutoFlag 2 first asks the cashier for the method. An empty choice cancels, the bank
            // card choice empties PayCode, and any other choice takes the dialog's QR code.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 Payfrm = new FrmBankchoose146(ls_transType == "C");

                Payfrm.ShowDialog();
                ls_cardType = Payfrm.bankNo;
                if (string.IsNullOrEmpty(ls_cardType))
                {
                    output.MessageText = "收银员取消交易!";
                    return output;
                }
                if (ls_cardType == "银行卡")
                {
                    ls_cardType = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = Payfrm.QrCode;

                }
            }
            // A payment code of 11 switches to a history lookup. If today's history file is absent
            // from the log\UnionPayHistoryOrder folder, the call fails as a wrong code.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                //历史订单查询
                DateTime reqDate = DateTime.UtcNow.AddHours(8);
                // The date in the file name is computed at UTC+8, independent of the local time
                // zone.
                string fileName = "UnionPayHistoryOrder_" + reqDate.ToString("yyyy-MM-dd") + ".txt";
                // The base folder is where the executing assembly lives, not the process's working
                // directory.
                string filePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                var fullFileName = filePath + "\\log\\UnionPayHistoryOrder\\" + fileName;
                if (System.IO.File.Exists(fullFileName))
                {
                    FormVerification form = new FormVerification();
                    form.ShowDialog();
                    string retinfo = form.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        output.MessageText = "没有选择订单进行相应查询！";
                        return output;
                    }
                    // Fields of the chosen entry split on '|': 0 is the order number placed in
                    // Memo, 1 is the amount, and 3 is the payment code. Fewer than four fields
                    // throws.
                    string[] tmpretinfo = retinfo.Split('|');
                    // Matching is exact text: an amount of 8 becomes 8.00 and must equal field 1
                    // character for character.
                    string amt = input.Amount.ToString("F2");
                    if (amt == tmpretinfo[1])
                    {
                        // The call continues as a query (M) of the chosen order, still passing the
                        // length and type check on its stored code.
                        ls_transType = "M";
                        input.Memo = tmpretinfo[0];
                        input.PayCode = tmpretinfo[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);

                    }
                    else
                    {
                        output.MessageText = "金额不一样，无需异常订单查询！";
                        return output;
                    }
                }
                else
                {
                    output.MessageText = "输入条码错误！";
                    return output;
                }

            }



            // A payment or query code must have raw length above 12 and trimmed length below 25;
            // empty codes are refused, so card payment ends here.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    output.MessageText = "请扫码交易!";
                    return output;
                }

                // Util.confirmPayType's result is kept as the app type written into Memo on
                // success.
                ls_appType = Util.confirmPayType(input.PayCode);

                if (string.IsNullOrEmpty(ls_appType) || ls_appType == "")
                {
                    output.MessageText = "只支持微信支付宝银联二维码！";
                    return output;
                }

            }
            switch (ls_transType)
            {
                case "C":
                    FrmManager_in fm = new FrmManager_in(input);
                    fm.ShowDialog();
                    // Ret is read once the modal dialog has closed, and only a status of 02 counts
                    // as success.
                    ret = fm.Ret;
                    if (ret.status == "02")
                    {
                        output.Response = 1;
                        output.OperDate = input.OperDate;
                        output.Amount = input.Amount;
                        // Success always returns the same fixed CardNo and ReferenceNo here; Memo
                        // is the part that identifies the transaction.
                        output.CardNo = "9999999999999999999";
                        output.OperID = input.OperID;
                        output.MerchantNo = input.MerchantNo;
                        output.ReferenceNo = "123456";
                        output.Memo = ls_appType + "/" + ret.Msg;
                    }
                    else
                    {
                        output.Response = 0;
                        output.MessageText = ret.Msg;
                    }
                    break;

                case "R":
                case "D":
                    // A Memo without a slash is refused. Otherwise segment 0 gives back the app
                    // type stored at payment time.
                    string[] txtMemo = input.Memo.Split('/');
                    if (txtMemo.Length > 1)
                    {
                        ls_appType = txtMemo[0];

                        output.TransType = TransType.Return;
                        // Both R and D set input.TransType to Return before the dialog opens, so
                        // the caller sees Return on its own object too.
                        input.TransType = TransType.Return;
                        FrmManager_in fm1 = new FrmManager_in(input);
                        fm1.ShowDialog();
                        ret = fm1.Ret;
                        if (ret.status == "02")
                        {
                            decimal newamt = Math.Round(input.Amount.TryDec(), 2);
                            string am2 = newamt.TryStr();
                            output.Response = 1;
                            output.OperDate = input.OperDate;
                            output.Amount = input.Amount;
                            output.CardNo = "9999999999999999999";
                            output.OperID = input.OperID;
                            output.MerchantNo = input.MerchantNo;
                            output.ReferenceNo = "123456";
                            output.Memo = ls_appType + "/" + ret.Msg;
                        }
                        else
                        {
                            output.Response = 0;
                            output.MessageText = ret.Msg;
                        }
                    }
                    else
                    {
                        output.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        output.MessageText = "Memo信息有误";
                        return output;
                    }
                    break;
                case "M":
                    output.TransType = TransType.Query;
                    // The query also changes input.TransType before the dialog sees it, and it
                    // uses the app type found by the code check.
                    input.TransType = TransType.Query;
                    FrmManager_in fm2 = new FrmManager_in(input);
                    fm2.ShowDialog();
                    ret = fm2.Ret;
                    if (ret.status == "02")
                    {
                        output.Response = 1;
                        output.OperDate = input.OperDate;
                        output.Amount = input.Amount;
                        output.CardNo = "9999999999999999999";
                        output.OperID = input.OperID;
                        output.MerchantNo = input.MerchantNo;
                        output.ReferenceNo = "123456";
                        output.Memo = ls_appType + "/" + ret.Msg;
                    }
                    else
                    {
                        output.Response = 0;
                        output.MessageText = ret.Msg;
                    }
                    break;
                // Codes other than C, R, D and M end here, Q among them, which Request sends for
                // TransType.Query.
                default:
                    output.Response = 0;
                    output.MessageText = "不支持此交易类型";
                    return output;
            }
            return output;
        }

        /// <summary>
        /// 写打印文件
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input)
        {
            // Replaces BankPrint.txt in the current working directory with a CRLF-separated slip
            // and returns false when creating or writing the file fails.
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n" + "\r\n");
            sb.Append("          签购单           " + "\r\n");
            sb.Append("------------------------------" + "\r\n");
            sb.Append("商户编号(TERMINAL NAME)：" + "\r\n");
            // Values sit under their labels, indented by two ideographic spaces.
            sb.Append("　　" + input.MerchantNo + "\r\n");
            sb.Append("操作员号(OPERATOR NO)：" + "\r\n");
            sb.Append("　　" + input.OperID + "\r\n");
            sb.Append("交易类型(TRANS TYPE)：" + "\r\n");
            // Only Pay, Cancel, Return and Query have specific labels; every other type shares
            // one.
            if (input.TransType == TransType.Pay)
            {
                sb.Append("　　消费付款" + "\r\n");
            }
            else if (input.TransType == TransType.Cancel)
            {
                sb.Append("　　取消交易" + "\r\n");
            }
            else if (input.TransType == TransType.Return)
            {
                sb.Append("　　退款交易" + "\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                sb.Append("　　交易查询" + "\r\n");
            }
            else
            {
                sb.Append("　　其它交易" + "\r\n");
            }
            sb.Append("交易流水号(VOUCHER NO)：" + "\r\n");
            sb.Append("　　" + input.ReferenceNo + "\r\n");
            sb.Append("日期时间(DATE/TIME)：" + "\r\n");
            sb.Append("　　" + input.OperDate + "\r\n");
            sb.Append("金额(AMOUNT)：" + "\r\n");
            sb.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            sb.Append("备注(REFERENCE)：" + "\r\n");
            sb.Append(input.Memo + "\r\n");
            sb.Append("------------------------------" + "\r\n");
            sb.Append("\r\n");
             
            try
            {
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);
                Byte[] info1 = Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                //开始写入
                fs.Write(info1, 0, info1.Length);
                //清空缓冲区、关闭流
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                // Failures from opening the file, getting the GB2312 encoding or writing all
                // return false.
                return false;
            }
            return true;
        }
    }
}
