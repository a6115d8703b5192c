/*
 * Runs bank code 427 transactions as scanned-code payments through the FrmManager_in dialog.
 * Request turns the TransType into a one-letter code, and CallMeth runs the whole flow on that
 * code. A sale may first go through the FrmBankchoose146 chooser. The pay code "11" turns a sale
 * into a query of an order picked through FormVerification, which is offered only when today's
 * history file exists. A successful sale stores "payType/message" in Memo, and a later cancel or
 * refund splits that Memo to recover the pay type. WritePrintFiles separately writes a GB2312 slip
 * to BankPrint.txt.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 河南建信POS接口
    /// </summary>
    public class Bank427 : BankBase
    {
        public Bank427()
        {
            BankCode = "427";
            BankName = "河南建设银行 DLL接口";
            NeedRefNo = false;//不需要参考号
        }

        /// <summary>
        /// Maps each supported TransType to the letter CallMeth switches on. Any other type returns
        /// a fresh BankParm with only MessageText set.
        /// </summary>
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
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Response becomes 1 only when FrmManager_in reports status "02"; every early exit keeps
        /// the 0 set below and adds a message. The input object is edited along the way (PayCode,
        /// Memo, TransType), so the caller sees those changes afterwards.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            commonRetParam res = new commonRetParam();

            result.Response = 0;
            result.TransType = input.TransType;
            string ls_payCode = "";

            string bankNo = "银联卡";

            // Only a sale with AutoFlag "2" asks the cashier to choose. An empty choice cancels,
            // the bank-card choice clears PayCode, and any other choice takes the QrCode scanned
            // in the dialog.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 BankChoose = new FrmBankchoose146(ls_transType == "C");
                BankChoose.ShowDialog();
                bankNo = BankChoose.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    result.MessageText = "收银员取消交易!";
                    return result;
                }

                else if (bankNo == "银行卡")
                {
                    bankNo = "银联卡";
                    // With PayCode cleared, the length check further down rejects the sale with
                    // the scan prompt, so a bank-card choice cannot complete a sale here.
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = BankChoose.QrCode;
                }

            }


            if (input.PayCode == "11" && ls_transType == "C")//11条码暂时主要用于银联核销或者查询，这儿就不抽象
            {
                // The history file is named by the date at UTC plus eight hours, so the day
                // changes at that midnight whatever the machine's time zone.
                DateTime nowDate = DateTime.UtcNow.AddHours(8);

                #region 默认推荐逻辑
                string fileName = $"UnionPayHistoryOrder_{nowDate.ToString("yyyy-MM-dd")}.txt";
                //文件路径
                string Folder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                // The folder is log\UnionPayHistoryOrder next to the executing assembly, not the
                // working directory. Only the file's existence is checked here; the selected order
                // comes back from FormVerification.
                string log = Folder + "\\log\\UnionPayHistoryOrder\\" + fileName;

                //如果文件存在，读取内容
                if (File.Exists(log))
                {
                    FormVerification formVerification = new FormVerification();
                    formVerification.ShowDialog();
                    string retinfo = formVerification.retinfo;

                    GLog.WriteLog($"银联接口查询结果,选中:{retinfo}");
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        result.MessageText = "没有选择订单进行相应查询！";
                        return result;
                    }

                    // The selection is pipe-separated: field 0 is the order number, field 1 the
                    // amount and field 3 the pay code. For an amount of 25.5, field 1 must read
                    // "25.50" to continue. Fewer than two fields throws on the amount check, and
                    // fewer than four throws once the amounts match.
                    string[] retinfoTemp = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == retinfoTemp[1])//金额对应的话，查询接口订单
                    {

                        // Switching to "M" turns the sale into a query of the chosen order. The
                        // stored pay code then passes through the same scan checks as a sale's
                        // code.
                        ls_transType = "M";
                        input.Memo = retinfoTemp[0];
                        input.PayCode = retinfoTemp[3];
                        GLog.WriteLog($"银联接口查询结果,接口订单号{input.Memo}");
                    }
                    else
                    {
                        result.MessageText = "金额不一样，无需异常订单查询！";
                        return result;

                    }
                }
                else
                {
                    result.MessageText = "不存在当日支付记录，不能核销！";
                    return result;
                }
                #endregion
            }

            if ((ls_transType == "C" || ls_transType == "M"))
            {
                // A usable code must be longer than 12 characters and shorter than 25 once
                // trimmed. For example, an 18-digit code passes, while a 12-digit or empty code
                // gets the scan prompt.
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    result.MessageText = "请扫码交易!";
                    return result;
                }
                // The result of confirmPayType becomes the first Memo field on success. An empty
                // result stops the transaction with the supported-codes message.
                ls_payCode = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(ls_payCode) || ls_payCode == "")
                {
                    result.MessageText = "只支持微信支付宝银联二维码！";
                    return result;
                }
            }
            //支付
            switch (ls_transType)
            {
                case "C":
                    {
                        FrmManager_in manager_in = new FrmManager_in(input);
                        manager_in.ShowDialog();
                        res = manager_in.Ret;
                        // "02" is the only status treated as success. On success, Memo is written
                        // as payType/message, the format that cancel and refund later split on
                        // '/'.
                        if (res.status == "02")
                        {
                            result.Response = 1;
                            result.OperDate = input.OperDate;
                            result.Amount = input.Amount;
                            result.CardNo = "9999999999999999999";
                            result.OperID = input.OperID;
                            result.MerchantNo = input.MerchantNo;
                            result.ReferenceNo = "123456";
                            result.Memo = ls_payCode + "/" + res.Msg;
                        }
                        else
                        {
                            result.Response = 0;
                            result.MessageText = res.Msg;
                        }
                        break;
                    }
                case "R":
                case "D":
                    {
                        // At least two '/'-separated parts are needed, as a successful sale writes
                        // them; for "code/msg", part 0 gives "code". Cancel and refund are both
                        // sent to the dialog as TransType.Return.
                        string[] memoArr = input.Memo.Split('/');
                        if (memoArr.Length > 1)
                        {
                            ls_payCode = memoArr[0];
                            result.TransType = TransType.Return;
                            input.TransType = TransType.Return;

                            FrmManager_in manager_in = new FrmManager_in(input);
                            manager_in.ShowDialog();
                            res = manager_in.Ret;
                            if (res.status == "02")
                            {
                                result.Response = 1;
                                result.OperDate = input.OperDate;
                                result.Amount = input.Amount;
                                result.CardNo = "9999999999999999999";
                                result.OperID = input.OperID;
                                result.MerchantNo = input.MerchantNo;
                                result.ReferenceNo = "123456";
                                result.Memo = ls_payCode + "/" + res.Msg;
                            }
                            else
                            {
                                result.Response = 0;
                                result.MessageText = res.Msg;
                            }
                        }
                        else
                        {
                            result.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);
                            result.MessageText = "Memo信息有误";
                            return result;
                        }

                        break;
                    }
                case "M":
                    {
                        // The query reuses the same dialog with TransType.Query set on input, and
                        // its result is filled in the same shape as a sale's.
                        result.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in manager_in = new FrmManager_in(input);
                        manager_in.ShowDialog();
                        res = manager_in.Ret;
                        if (res.status == "02")
                        {
                            result.Response = 1;
                            result.OperDate = input.OperDate;
                            result.Amount = input.Amount;
                            result.CardNo = "9999999999999999999";
                            result.OperID = input.OperID;
                            result.MerchantNo = input.MerchantNo;
                            result.ReferenceNo = "123456";
                            result.Memo = ls_payCode + "/" + res.Msg;
                        }
                        else
                        {
                            result.Response = 0;
                            result.MessageText = res.Msg;
                        }
                        break;
                    }
                // A query from Request arrives as "Q", which no case here handles, so it ends at
                // this branch with Response 0. Queries only run through the "M" path above.
                default:
                    {
                        result.Response = 0;
                        result.MessageText = "不支持此交易类型";
                        return result;
                    }
            }

            return result;
        }

        /// <summary>
        /// 生成BankPrint.txt文件
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public Boolean WritePrintFiles(BankParm input)
        {
            // BankPrint.txt is a relative path, so it is deleted and recreated in the process's
            // current working directory.
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }

            // The slip is built line by line with CRLF endings. Each value goes on the line after
            // its label, indented with full-width spaces, and a TransType not listed below prints
            // as "其它交易".
            StringBuilder rStr = new StringBuilder();
            rStr.Append("\r\n\r\n");
            rStr.Append("          签购单           \r\n");
            rStr.Append("------------------------------\r\n");
            rStr.Append("商户编号(TERMINAL NAME)：\r\n");
            rStr.Append("　　" + input.MerchantNo + "\r\n");
            rStr.Append("操作员号(OPERATOR NO)：\r\n");
            rStr.Append("　　" + input.OperID + "\r\n");
            rStr.Append("交易类型(TRANS TYPE)：\r\n");
            if (input.TransType == TransType.Pay)
            {
                rStr.Append("　　消费付款\r\n");
            }
            else if (input.TransType == TransType.Cancel)
            {
                rStr.Append("　　取消交易\r\n");
            }
            else if (input.TransType == TransType.Return)
            {
                rStr.Append("　　退款交易\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                rStr.Append("　　交易查询\r\n");
            }
            else
            {
                rStr.Append("　　其它交易\r\n");
            }
            rStr.Append("交易流水号(VOUCHER NO)：\r\n");
            rStr.Append("　　" + input.ReferenceNo + "\r\n");
            rStr.Append("日期时间(DATE/TIME)：\r\n");
            rStr.Append("　　" + input.OperDate + "\r\n");
            rStr.Append("金额(AMOUNT)：\r\n");
            // The amount always prints with two decimals, so 8 becomes 8.00.
            rStr.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            rStr.Append("备注(REFERENCE)：\r\n");
            rStr.Append(input.Memo + "\r\n");
            rStr.Append("------------------------------\r\n");
            rStr.Append("\r\n");
            try
            {
                // FileMode.Create truncates any file still present, and the text is stored as
                // GB2312 bytes. A failure while opening or writing returns false instead of
                // throwing.
                using (FileStream fs = File.Open("BankPrint.txt", FileMode.Create))
                {
                    byte[] rBytes = Encoding.GetEncoding("GB2312").GetBytes(rStr.ToString());
                    fs.Write(rBytes, 0, rBytes.Length);
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

    }

}
