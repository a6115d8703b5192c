/*
 * Handles QR payments, refunds and order lookups by opening a transaction dialog. Request maps the
 * transaction type to a letter code, and CallMeth validates the payment code and hands the input
 * to FrmManager_in. The dialog's Ret decides the result, with status 02 treated as success. A
 * payment code of 11 instead opens a list of earlier orders from today's history file and turns
 * the payment into a query of the chosen order. On success Memo holds the app type and the
 * dialog's message separated by a slash, and a later refund or cancel reads the app type back from
 * its first segment. WritePrintFiles separately writes a slip text for a BankParm.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;

namespace EVMETOR.UnionPay
{
    public class Bank412 : BankBase
    {
        public Bank412()
        {
            BankCode = "412";
            BankName = "嗨客支付";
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
            // Response starts at 0 and TransType mirrors the input, so each early return is a
            // failure of the requested type. The R, D and M branches overwrite TransType.
            output.Response = 0;
            output.TransType = input.TransType;
            string ls_appType = string.Empty;
            string ls_cardType = "银联卡";
            // With AutoFlag 2 a dialog picks the method first. An empty choice cancels. The bank
            // card choice clears PayCode, which the scan check below then refuses. Any other
            // choice uses the dialog's QR code.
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
            // Code 11 on a payment looks up an earlier order instead of charging. Without today's
            // history file under the log\UnionPayHistoryOrder folder, the code is rejected as
            // wrong.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                //历史订单查询
                DateTime reqDate = DateTime.UtcNow.AddHours(8);
                // The file date is taken at UTC+8 regardless of the machine's time zone.
                string fileName = "UnionPayHistoryOrder_" + reqDate.ToString("yyyy-MM-dd") + ".txt";
                // Uses the directory of the executing assembly, not the current working directory.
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
                    // The selected entry is pipe-separated: field 0 becomes Memo (the order
                    // number), field 1 is compared with the amount and field 3 becomes PayCode. An
                    // entry with fewer than four fields throws.
                    string[] tmpretinfo = retinfo.Split('|');
                    // The amount formatted with two decimals must equal field 1 exactly: 12.5
                    // gives 12.50, so an entry holding 12.5 would not match.
                    string amt = input.Amount.ToString("F2");
                    if (amt == tmpretinfo[1])
                    {
                        // From here the call runs as a query (M), so the payment-code check below
                        // applies to the stored code and the M branch handles it.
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



            // Payments and queries need a code with raw length over 12 and trimmed length under
            // 25, so an empty code is refused here as well.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    output.MessageText = "请扫码交易!";
                    return output;
                }

                // The recognised type becomes ls_appType, the first Memo segment on success.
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
                    // The modal FrmManager_in receives the input. Its Ret is read after the dialog
                    // closes, and the dialog is disposed right after.
                    ret = fm.Ret;
                    fm.Dispose();
                    if (ret.status == "02")
                    {
                        output.Response = 1;
                        output.OperDate = input.OperDate;
                        output.Amount = input.Amount;
                        // CardNo and ReferenceNo are the same fixed values on every success in
                        // this class; the transaction-specific data returned is in Memo.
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
                    // Memo must contain at least one slash, as the Memo built on success does, and
                    // its first segment restores the app type of the original payment.
                    string[] txtMemo = input.Memo.Split('/');
                    if (txtMemo.Length > 1)
                    {
                        ls_appType = txtMemo[0];

                        output.TransType = TransType.Return;
                        // Cancel and refund both reach the dialog as Return by changing
                        // input.TransType itself, so the caller's object also reports Return
                        // afterwards.
                        input.TransType = TransType.Return;
                        FrmManager_in fm1 = new FrmManager_in(input);
                        fm1.ShowDialog();
                        ret = fm1.Ret;
                        fm1.Dispose();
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
                    // The query is marked on the input as well before the dialog opens. ls_appType
                    // here comes from the code check above.
                    input.TransType = TransType.Query;
                    FrmManager_in fm2 = new FrmManager_in(input);
                    fm2.ShowDialog();
                    ret = fm2.Ret;
                    fm2.Dispose();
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
                // Any other code ends here, including Q, which Request passes for TransType.Query;
                // queries run only through the code-11 path above.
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
            // Writes the slip to BankPrint.txt in the current working directory after deleting any
            // old copy. Lines end in CRLF, and the text is encoded as GB2312 before writing.
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n" + "\r\n");
            sb.Append("          签购单           " + "\r\n");
            sb.Append("------------------------------" + "\r\n");
            sb.Append("商户编号(TERMINAL NAME)：" + "\r\n");
            // Two ideographic spaces indent each value under its label.
            sb.Append("　　" + input.MerchantNo + "\r\n");
            sb.Append("操作员号(OPERATOR NO)：" + "\r\n");
            sb.Append("　　" + input.OperID + "\r\n");
            sb.Append("交易类型(TRANS TYPE)：" + "\r\n");
            // Pay, Cancel, Return and Query each get their own label, and any other type prints a
            // generic one.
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
                // Any exception while opening, encoding or writing makes the method report false.
                return false;
            }
            return true;
        }
    }
}
