/*
 * Implements an aggregated scan-to-pay bank (code 394's sibling with code 395) by mapping the
 * transaction type to a letter code and routing it through CallMeth. CallMeth may show a channel
 * picker, checks the scanned code, and runs the transaction in a modal FrmManager_in; only
 * Ret.status "02" produces a successful BankParm. Successful results keep "kind/message" in Memo,
 * and a later refund or cancel recovers the kind by splitting that Memo. On a payment, pay code
 * "11" becomes a query for an order chosen in FormVerification when today's history file exists
 * and the amount agrees. WritePrintFiles renders a BankParm as a GB2312 text slip.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.Data;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// The only BankBase member overridden here is Request; CallMeth and WritePrintFiles are this
    /// class's own public methods.
    /// </summary>
    public class Bank395 : BankBase
    {
        /// <summary>
        /// The constructor fills the BankBase settings for bank code 395, and this class never
        /// reads them back.
        /// </summary>
        public Bank395()
        {
            BankCode = "395";
            BankName = "重庆农商行聚合支付";
            NeedRefNo = false;
        }


        /// <summary>
        /// Pay, Query, Return and Cancel are forwarded as "C", "Q", "R" and "D". Unknown types
        /// return a fresh BankParm that carries only a message.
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
                    return new BankParm() { MessageText = @"没有此接口" };
            }
        }
        #region 大部分银行通用
        /// <summary>
        /// "C" pays, "R" refunds, "D" cancels, and "M" queries the order chosen on the "11" path.
        /// The result object serverInput starts with Response 0 and the caller's TransType. All
        /// early exits keep Response at 0 and set only MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm serverInput = new BankParm();
            commonRetParam RET = new commonRetParam();
            serverInput.Response = 0;
            serverInput.TransType = input.TransType;
            String ls_BankKind = "";
            string bankType = "银联卡";
            // The picker is shown only when paying with AutoFlag "2"; otherwise PayCode must
            // already contain the scanned code.
            if (ls_transType == "C" && input.AutoFlag == "2")//对账功能，交易用扫码
            {
                //选择不同支付渠道（银行卡、微信、支付宝、QQ）
                FrmBankchoose146 frmBankchoose146 = new FrmBankchoose146(ls_transType == "C");
                // The picker is modal, so its bankNo and QrCode are read after it closes.
                frmBankchoose146.ShowDialog();
                bankType = frmBankchoose146.bankNo;
                // An empty bankNo means no channel was chosen, so no transaction is attempted.
                if (string.IsNullOrEmpty(bankType))
                {
                    serverInput.MessageText = @"收银员取消交易!";
                    return serverInput;
                }
                // The bank card choice clears PayCode; any other choice sets PayCode to the
                // picker's QR code.
                if (bankType == "银行卡")
                {
                    bankType = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frmBankchoose146.QrCode;
                }
            }

            //合约银行新增异常订单验证
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The file date uses UTC plus eight hours, so 23:30 UTC already maps to the next
                // day's file.
                DateTime time = DateTime.UtcNow.AddHours(8);
                //每日交易订单
                string file_name = "UnionPayHistoryOrder_" + time.ToString("yyyy-MM-dd") + ".txt";
                // The file is looked up beside the executing assembly, at <assembly
                // dir>\log\UnionPayHistoryOrder\UnionPayHistoryOrder_yyyy-MM-dd.txt, whatever the
                // working directory is.
                string startupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string DzOrderPath = startupPath + @"\log\UnionPayHistoryOrder\" + file_name;
                //判断获取的信息是否存在
                if (File.Exists(DzOrderPath))
                {
                    //判断是否有选择订单
                    FormVerification formVerification = new FormVerification();
                    // The history file is only checked for existence; the order itself is chosen
                    // in FormVerification and returned in retinfo.
                    formVerification.ShowDialog();
                    string retinfo = formVerification.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    // With no order chosen, the payment is dropped instead of being charged
                    // normally.
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        serverInput.MessageText = @"没有选择订单进行相应查询！";
                        return serverInput;
                    }
                    // The '|' fields are positional: 1 is the amount to match, 0 becomes Memo and
                    // 3 becomes PayCode, so four or more fields are needed.
                    string[] retinfos = retinfo.Split('|');
                    //判断金额金额是否一致
                    if (input.Amount.ToString("F2") == retinfos[1])
                    {
                        // Because of the F2 format, an amount of 12.5 matches "12.50" and not
                        // "12.5". A match converts the call into the "M" query for that order.
                        ls_transType = "M";
                        input.Memo = retinfos[0];
                        input.PayCode = retinfos[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        // When the amounts differ, the call returns before any transaction dialog.
                        serverInput.MessageText = @"金额不一样，无需异常订单查询！";
                        return serverInput;
                    }
                }
                else
                {
                    // Pay code "11" with no history file for today is reported as an incorrect
                    // barcode.
                    serverInput.MessageText = @"输入条码错误！";
                    return serverInput;
                }
            }

            // A payment or the redirected query needs a PayCode that is non-empty and that
            // Util.confirmPayType maps to a kind. That kind becomes the Memo prefix. Refunds and
            // cancels instead read the kind from the existing Memo.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (String.IsNullOrEmpty(input.PayCode))
                {
                    serverInput.MessageText = @"请扫码交易!";
                    return serverInput;
                }
                else
                {
                    ls_BankKind = Util.confirmPayType(input.PayCode);
                }
                // Codes that confirmPayType cannot classify are rejected before any transaction
                // dialog.
                if (string.IsNullOrEmpty(ls_BankKind) || ls_BankKind == "")
                {
                    serverInput.MessageText = @"只支持微信支付宝银联二维码！";
                    return serverInput;
                }
            }

            // Each branch that opens FrmManager_in succeeds only when Ret.status is "02".
            // Otherwise, Ret.Msg is copied to MessageText with Response 0.
            switch (ls_transType)
            {
                case "C"://交易
                    FrmManager_in localFrmManager_inA = new FrmManager_in(input);
                    localFrmManager_inA.ShowDialog();
                    RET = localFrmManager_inA.Ret;
                    localFrmManager_inA.Dispose();
                    if (RET.status == "02")
                    {
                        serverInput.Response = 1;
                        serverInput.OperDate = input.OperDate;
                        serverInput.Amount = input.Amount;
                        // Successful results get fixed CardNo and ReferenceNo constants rather
                        // than values from Ret.
                        serverInput.CardNo = "9999999999999999999";
                        serverInput.OperID = input.OperID;
                        serverInput.MerchantNo = input.MerchantNo;
                        serverInput.ReferenceNo = @"123456";
                        // The stored Memo has the form kind/message, such as "K/abc", which the
                        // refund and cancel branch parses later.
                        serverInput.Memo = ls_BankKind + "/" + RET.Msg;
                    }
                    else
                    {
                        serverInput.Response = 0;
                        serverInput.MessageText = RET.Msg;
                    }
                    break;
                case "R"://退款
                case "D"://取消
                    // A Memo such as "K/abc" splits into two parts and yields kind K; a Memo with
                    // no '/' yields one part and is logged and rejected.
                    String[] arr_cancel = input.Memo.Split('/');
                    if (arr_cancel.Length <= 1)
                    {
                        serverInput.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        serverInput.MessageText = @"Memo信息有误";
                        return serverInput;
                    }
                    else
                    {
                        ls_BankKind = arr_cancel[0];
                        // A cancel follows the refund path, since both the result and input are
                        // relabelled Return before the dialog is opened.
                        serverInput.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        FrmManager_in localFrmManager_inB = new FrmManager_in(input);
                        localFrmManager_inB.ShowDialog();
                        RET = localFrmManager_inB.Ret;
                        localFrmManager_inB.Dispose();
                        if (RET.status == "02")
                        {
                            SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                            serverInput.Response = 1;
                            serverInput.OperDate = input.OperDate;
                            serverInput.Amount = input.Amount;
                            serverInput.CardNo = "9999999999999999999";
                            serverInput.OperID = input.OperID;
                            serverInput.MerchantNo = input.MerchantNo;
                            serverInput.ReferenceNo = @"123456";
                            serverInput.Memo = ls_BankKind + "/" + RET.Msg;
                        }
                        else
                        {
                            serverInput.Response = 0;
                            serverInput.MessageText = RET.Msg;
                        }
                    }
                    break;
                case "M"://查询
                    // The query is labelled Query on both objects and sends the order number from
                    // Memo with the selected order's PayCode.
                    serverInput.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in localFrmManager_in = new FrmManager_in(input);
                    localFrmManager_in.ShowDialog();
                    RET = localFrmManager_in.Ret;
                    localFrmManager_in.Dispose();
                    if (RET.status == "02")
                    {
                        serverInput.Response = 1;
                        serverInput.OperDate = input.OperDate;
                        serverInput.Amount = input.Amount;
                        serverInput.CardNo = "9999999999999999999";
                        serverInput.OperID = input.OperID;
                        serverInput.MerchantNo = input.MerchantNo;
                        serverInput.ReferenceNo = @"123456";
                        // ls_BankKind here was derived by confirmPayType from the selected order's
                        // PayCode.
                        serverInput.Memo = ls_BankKind + "/" + RET.Msg;
                    }
                    else
                    {
                        serverInput.Response = 0;
                        serverInput.MessageText = RET.Msg;
                    }
                    break;
                default:
                    // Any code not matched above ends with this message and Response 0.
                    serverInput.Response = 0;
                    serverInput.MessageText = "不支持此交易类型";
                    return serverInput;
            }
            return serverInput;
        }

        #endregion
        #region 大部分银行通用
        /// <summary>
        /// Rewrites BankPrint.txt in the working directory as a fixed-layout slip and returns true
        /// once the write succeeds. The delete step runs before the try, so an error there surfaces
        /// as an exception rather than false.
        /// </summary>
        public bool WritePrintFiles(BankParm input)
        {
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }

            StringBuilder prtstrb = new StringBuilder();
            prtstrb.Append("\r\n\r\n");
            prtstrb.Append("          签购单           " + "\r\n");
            prtstrb.Append("------------------------------" + "\r\n");

            prtstrb.Append("商户编号(TERMINAL NAME)：" + "\r\n");
            // Field values are indented by two full-width spaces, except Memo, which starts at the
            // left margin.
            prtstrb.Append("　　" + input.MerchantNo + "\r\n");

            prtstrb.Append("操作员号(OPERATOR NO)：" + "\r\n");
            prtstrb.Append("　　" + input.OperID + "\r\n");
            prtstrb.Append("交易类型(TRANS TYPE)：" + "\r\n");
            if (input.TransType == TransType.Pay)
                prtstrb.Append("　　消费付款" + "\r\n");
            else if (input.TransType == TransType.Cancel)
                prtstrb.Append("　　取消交易" + "\r\n");
            else if (input.TransType == TransType.Return)
                prtstrb.Append("　　退款交易" + "\r\n");
            else if (input.TransType == TransType.Query)
                prtstrb.Append("　　交易查询" + "\r\n");
            else
                prtstrb.Append("　　其它交易" + "\r\n");

            prtstrb.Append("交易流水号(VOUCHER NO)：" + "\r\n");
            prtstrb.Append("　　" + input.ReferenceNo + "\r\n");
            prtstrb.Append("日期时间(DATE/TIME)：" + "\r\n");
            prtstrb.Append("　　" + input.OperDate + "\r\n");
            prtstrb.Append("金额(AMOUNT)：" + "\r\n");
            // Two decimals are always printed, so 12.5 prints as 12.50.
            prtstrb.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            prtstrb.Append("备注(REFERENCE)：" + "\r\n");
            prtstrb.Append(input.Memo + "\r\n");
            prtstrb.Append("------------------------------" + "\r\n");
            prtstrb.Append("\r\n");
            try
            {
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);
                // The slip is encoded as GB2312, so anything that reads the file must decode it
                // the same way.
                byte[] data = Encoding.GetEncoding("GB2312").GetBytes(prtstrb.ToString());
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                // Errors while opening or writing the file are swallowed and reported only as
                // false.
                return false;
            }
            return true;

        }
        #endregion
    }
}
