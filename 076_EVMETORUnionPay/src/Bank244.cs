/*
 * Handles payment and full refund for bank code 244 by handing the actual exchange to two dialog
 * forms and turning their result into a BankParm. Request maps Pay to C and Return to R. For C,
 * CallMeth shows the payment dialog. For R, it first checks the stored Memo and then shows the
 * management dialog; both paths end in a gznxqnyRetParam. A status of 02 counts as success: the
 * Memo is rebuilt as barcode/order number/cents/label, the same four-part form a later refund
 * parses, and WritePrintFiles puts a receipt in BankPrint.txt.
 */
using Newtonsoft.Json;
using EVMETOR.UnionPay.gznxqny;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using gznxqnyRetParam = EVMETOR.UnionPay.gznxqny.gznxqnyRetParam;

namespace EVMETOR.UnionPay
{
    public class Bank244 : BankBase
    {
        public Bank244()
        {
            BankCode = "244";
            BankName = "农信黔农云支付";
            NeedRefNo = false;
        }

        /// <summary>
        /// Only Pay and Return are handled; any other type gets a BankParm holding just an error
        /// message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                //1付款 退货 撤销
                case TransType.Pay://聚合支付
                    return CallMeth(input, "C");
                case TransType.Return:
                    return CallMeth(input, "R");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }

        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            // Ret starts empty and is replaced by whichever dialog runs; its status alone decides
            // success below.
            gznxqnyRetParam Ret = new gznxqnyRetParam();

            output.Response = 0;
            string ls_id = input.PosID.Trim() + Util.Space2(20 - input.PosID.Trim().Length);//8位终端编号
            string OperId = input.OperID.Trim() + Util.Space2(20 - input.OperID.Trim().Length);//8位操作员编号
            try
            {
                switch (ls_transType)
                {
                    case "C"://付款
                        {
                            output.TransType = TransType.Pay;
                            // The payment dialog receives the whole input and exposes its outcome
                            // in RetInfo after it closes.
                            FrmgznxqnyInit_Ex fPay = new FrmgznxqnyInit_Ex(input);
                            fPay.ShowDialog();
                            Ret = fPay.RetInfo;
                        }
                        break;


                    case "R"://退货

                        {
                            output.TransType = TransType.Return;

                            // A refundable Memo has the four parts a successful payment writes:
                            // barcode/order number/amount in cents/label, e.g. "X/Y/1500/黔农云支付".
                            string[] bpoperateWay = input.Memo.Split('/');

                            string bpbarcode = string.Empty;
                            string bporderno_sx = string.Empty;
                            string bpbthmethod = string.Empty;
                            string bpbank = string.Empty;
                            if (bpoperateWay.Length >= 4)
                            {
                                bpbarcode = bpoperateWay[0];
                                bporderno_sx = bpoperateWay[1];
                                bpbank = bpoperateWay[3];
                                string origintotal = bpoperateWay[2];

                                if (bpbank != "黔农云支付")
                                {
                                    output.MessageText = "退款信息有误!";
                                    return output;
                                }
                                // Only full refunds pass: an amount of 15.00 becomes "1500"
                                // through TryInt and TryStr and must equal the stored total
                                // exactly.
                                if (origintotal != (input.Amount * 100).TryInt().TryStr())
                                {
                                    output.MessageText = "该接口不支持部份退款!";
                                    return output;
                                }

                            }
                            else
                            {
                                output.MessageText = "退款信息有误!";
                                return output;
                            }

                            // The refund runs inside this dialog; afterwards the barcode and order
                            // number from Memo are copied into Ret, so the receipt and the new
                            // Memo carry the original values.
                            FrmgznxqnyManager frm59 = new FrmgznxqnyManager(input, "");
                            frm59.ShowDialog();
                            Ret = frm59.Ret;

                            Ret.barCode = bpbarcode;
                            Ret.orderNo_SX = bporderno_sx;
                        }
                        break;

                    default:
                        output.MessageText = "没有此交易类型";
                        return output;
                }

                // Status 02 is success; any other status returns the dialog's Msg with Response
                // still 0.
                if (Ret.status == "02")
                {
                    string tmount = (input.Amount * 100).TryInt().TryStr();

                    output.Response = 1;//成功还是失败
                    // Fixed placeholder card number for this payment method.
                    output.CardNo = "88888888";//银行卡号
                    output.Amount = input.Amount;//实际交易金额
                    output.ReferenceNo = string.IsNullOrEmpty(Ret.orderNo_SX) ? string.Empty : Ret.orderNo_SX;//参考号
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    // Uses the same four-part layout the refund branch checks, so this payment can
                    // later be refunded.
                    output.Memo = Ret.barCode + "/" + Ret.orderNo_SX + "/" + tmount + "/" + "黔农云支付";
                    output.MessageText = output.TransType == TransType.Pay ? "付款成功！" : "退款成功！";

                    // PrintFile is set only when the receipt was written; a failed write still
                    // leaves the transaction successful.
                    if (WritePrintFiles(input, Ret))
                    {
                        output.PrintFile = "BankPrint.txt";
                    }
                }
                else
                {
                    output.MessageText = Ret.Msg;
                }
            }
            catch (Exception e)
            {
                // Exceptions from either dialog or from the steps after it end here with Response
                // 0 and the exception message.
                output.Response = 0;
                output.MessageText = "银联接口异常，" + e.Message;
            }

            return output;

        }

        /// <summary>
        /// Writes a text receipt to BankPrint.txt in the current directory, replacing any earlier
        /// one, and returns false instead of throwing on any error, including a null barcode
        /// reaching Trim.
        /// </summary>
        private bool WritePrintFiles(BankParm input, gznxqnyRetParam param)
        {

            try
            {
                Dictionary<string, string> PrintParam = new Dictionary<string, string>();

                string PrintWords = "\r\n\r\n";
                string strpaytype = "";
                if (!string.IsNullOrEmpty(param.barCode.Trim()))
                {
                    // Util.confirmPayType classifies the barcode; any result other than 支付宝 or 微信,
                    // and also a blank barcode, is labelled 银联码.
                    string paytype = Util.confirmPayType(param.barCode);
                    if (paytype == "支付宝") { strpaytype = "支付宝"; }
                    else if (paytype == "微信")
                    {
                        strpaytype = "微信";
                    }
                    else
                    {
                        strpaytype = "银联码";
                    }
                }
                else
                {
                    strpaytype = "银联码";
                }

                PrintWords += "          银联签购单           \r\n";
                PrintWords += "------------------------------\r\n";
                PrintWords += "操作员号(OPERATOR NO)：\r\n";
                PrintWords += "　　" + input.OperID + "\r\n";
                PrintWords += "交易类型(TRANS TYPE)：\r\n";
                // Cancel and Return both print as a refund; this handler only produces Pay and
                // Return.
                if (input.TransType == TransType.Pay)
                {
                    PrintWords += "　　消费付款\r\n";
                }
                else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
                {
                    PrintWords += "　　退款\r\n";
                }
                else
                {
                    PrintWords += "　　其它交易\r\n";
                }
                PrintWords += "交易流水号(VOUCHER NO)：\r\n";
                PrintWords += "　　" + param.orderNo_SX + "\r\n";

                PrintWords += "日期时间(DATE/TIME)：\r\n";
                // OperDate is printed in its default string form.
                PrintWords += "　　" + input.OperDate + "\r\n";

                PrintWords += "金额(AMOUNT)：\r\n";
                PrintWords += "　　" + input.Amount.ToString("0.00") + "\r\n";
                PrintWords += "备注(REFERENCE)：\r\n";
                PrintWords += "　　" + strpaytype + "\r\n";
                PrintWords += "\r\n";
                PrintWords += "------------------------------\r\n";
                PrintWords += "\r\n";
                //打印
                FileStream pOverwriteStream;
                pOverwriteStream = System.IO.File.Open("BankPrint.txt", FileMode.Create);
                using (pOverwriteStream)
                {
                    // The receipt text is stored as GB2312 bytes rather than in the default
                    // encoding.
                    byte[] pOverwriteBytes = Encoding.GetEncoding("GB2312").GetBytes(PrintWords);
                    pOverwriteStream.Write(pOverwriteBytes, 0, pOverwriteBytes.Length);
                    pOverwriteStream.Flush();
                    pOverwriteStream.Close();
                    pOverwriteStream.Dispose();
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
    }
}
