/*
 * Bank242 handles payment and refund through dialogs that run the payment and return an
 * NxPayRetParam, whose status "02" means success. On success it builds a slash-separated Memo
 * ending in the marker NXRetInfo. The refund path requires that marker and reuses the original
 * code and order number from it. It also writes a GB2312 receipt to D:\BankPrint.txt, which is
 * deleted before each call and reported as PrintFile only when writing succeeds.
 */
using System;
using System.IO;
using System.Text;
using EVMETOR.UnionPay.nxPay;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 商户支付接口NX_V1.0.7
    /// </summary>
    class Bank242 : BankBase
    {


        public Bank242()
        {
            BankCode = "242";
            BankName = "商户支付接口NX_V1.0.7";
            NeedRefNo = false; //是否需要输入交易参考号
        }

        public override BankParm Request(BankParm input)
        {
            // Only pay, cancel and refund are supported. Every other type returns a failure
            // message without showing any dialog.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            NxPayRetParam RetInfo = new NxPayRetParam();
            output.Response = 0;
            // This initial copy is overwritten in the pay and refund branches.
            output.TransType = input.TransType;//交易类型                       
            string fileName = "D:\\BankPrint.txt";
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            try
            {
                switch (ls_transType)
                {
                    case "C":
                        {
                            output.TransType = TransType.Pay;
                            FrmNxPayInit frmpayinit = new FrmNxPayInit(input);
                            frmpayinit.ShowDialog();
                            RetInfo = frmpayinit.RetInfo;
                            break;
                        }
                    case "D":
                    case "R":
                        {
                            output.TransType = TransType.Return;
                            // The Memo must have at least four segments, with the fourth equal to
                            // NXRetInfo, for example "P/O/1234/NXRetInfo". The amount segment is
                            // read but not used.
                            var strList = input.Memo.Split('/');
                            string parCode = string.Empty;
                            string orderNo_SX = string.Empty;
                            string memoMarker = string.Empty;
                            if (strList.Length >= 4)
                            {
                                parCode = strList[0];
                                orderNo_SX = strList[1];
                                var amt = strList[2];
                                memoMarker = strList[3];
                                if (memoMarker != "NXRetInfo")
                                {
                                    output.MessageText = "退款信息有误!";
                                    return output;
                                }
                                FrmNxPayManager frmNxPayManager = new FrmNxPayManager(input, "");
                                frmNxPayManager.ShowDialog();
                                RetInfo = frmNxPayManager.Ret;
                                // The dialog's result gets the original code and order number from
                                // the Memo, so the receipt and the new Memo refer to the original
                                // payment.
                                RetInfo.parCode = parCode;
                                RetInfo.orderNo_SX = orderNo_SX;
                            }
                            else
                            {
                                output.MessageText = "退款信息有误!";
                                return output;
                            }
                            break;
                        }
                }
                // Anything other than status "02" fails with the dialog's message, and Response
                // stays 0.
                if (RetInfo.status == "02")
                {
                    //设置成功项
                    var _amt = SISString.TryStr(SISString.TryInt(input.Amount * 100));
                    output.Response = 1;
                    // A fixed placeholder card number is reported for every successful
                    // transaction.
                    output.CardNo = "99999999999999999999";
                    output.Amount = input.Amount;
                    output.ReferenceNo = string.IsNullOrEmpty(RetInfo.orderNo_SX) ? string.Empty : RetInfo.orderNo_SX;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = RetInfo.parCode + "/" + RetInfo.orderNo_SX + "/" + _amt + "/NXRetInfo";
                    output.MessageText = output.TransType == TransType.Pay ? "付款成功！" : "退款成功！";
                    // PrintFile stays unset if writing the receipt fails, while the transaction
                    // itself still counts as successful.
                    if (WritePrintFiles(input, RetInfo))
                    {
                        output.PrintFile = fileName;
                    }
                }
                else
                {
                    output.MessageText = RetInfo.Msg;
                }
            }
            catch (Exception e)
            {
                output.Response = 0;
                output.MessageText = "银联接口异常，" + e.Message;
            }
            // The result is logged on every path except the two Memo checks, which return earlier.
            GLog.WritePULog("242",false,output);
            return output;
        }

        /// <summary>
        /// The receipt text is assembled in memory, encoded as GB2312 and written over any existing
        /// D:\BankPrint.txt. It returns false if any exception occurs while writing.
        /// RetInfo.parCode must be non-null because it is trimmed before the try block.
        /// </summary>
        public bool WritePrintFiles(BankParm input, NxPayRetParam RetInfo)
        {
            var innerContent = "\r\n\r\n";
            var result = innerContent;
            string container = "";
            // An empty code leaves the remark line blank. Any code that Util.confirmPayType does
            // not label as Alipay or WeChat is printed as a UnionPay code.
            if (!string.IsNullOrEmpty(RetInfo.parCode.Trim())) {
                string payType = Util.confirmPayType(RetInfo.parCode);

                if (payType == "支付宝")
                {
                    container = "银联|支付宝";
                }
                else if (payType == "微信")
                {
                    container = "银联|微信";
                }
                else
                {
                    container = "银联|银联码";
                }
            }

            result += "          消费单           \r\n"
                + "------------------------------\r\n"
                + "操作员号(OPERATOR NO)：\r\n"
                + "\u3000\u3000" + input.OperID + "\r\n"
                + "交易类型(TRANS TYPE)：\r\n";
            // The transaction-type line follows the caller's request type, not the type set on the
            // output.
            if (input.TransType == TransType.Pay)
            {
                result += "\u3000\u3000消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                result += "\u3000\u3000取消付款\r\n";
            }
            else
            {
                result += "\u3000\u3000其它交易\r\n";
            }
            result += "交易流水号(VOUCHER NO)：\r\n"
                + "\u3000\u3000" + RetInfo.orderNo_SX + "\r\n"
                + "日期时间(DATE/TIME)：\r\n"
                + "\u3000\u3000" + input.OperDate + "\r\n"
                + "金额(AMOUNT)：\r\n"
                + "\u3000\u3000" + input.Amount.ToString("0.00") + "\r\n"
                + "备注(REFERENCE)：\r\n"
                + "\u3000\u3000" + container + "\r\n"
                + "------------------------------\r\n";
            result +="\r\n";
            try
            {
                FileStream fs = File.Open("D:\\BankPrint.txt", FileMode.Create);
                byte[] lineBreakArray = Encoding.GetEncoding("GB2312").GetBytes(result);
                fs.Write(lineBreakArray, 0, lineBreakArray.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                GLog.WriteLog("生成打印文件异常.");
                return false;
            }
            return true;
        }



    }
}
