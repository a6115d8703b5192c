/*
 * Handles pay, cancel and refund requests for bank code 154 through modal forms and turns their
 * result into a BankParm. Request sends Pay to CallMeth with "C", sends both Cancel and Return to
 * the refund path, and answers every other type with "没有此接口". A pay takes FrmNxPayInit's RetInfo.
 * A refund first checks the four-part Memo from an earlier pay, then takes FrmNxPayManager's Ret
 * and copies parCode and orderNo_SX onto it. Status "02" means success: the reply is filled, a
 * receipt is written to D:\BankPrint.txt and payway follows Util.confirmPayType. The result is
 * logged through GLog.WritePULog except on the early returns for a bad memo.
 */
using System;
using EVMETOR.UnionPay.nxPay;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 聚合支付
    /// </summary>
    class Bank154 : BankBase
    {
        public Bank154()
        {
            this.BankCode = "154";
            this.BankName = "商户支付接口NX_V1.0.6";
            this.NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        
        /// <summary>
        /// Response starts at 0 and becomes 1 only on status "02". Any exception inside the try is
        /// reported as "银联接口异常，" plus its message, with Response 0.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            NxPayRetParam payRetInstance = new NxPayRetParam();
            ret.Response = 0;
            ret.TransType = input.TransType;

            // The receipt path is fixed and is deleted before the forms open, so after a failed
            // write no earlier receipt remains there.
            string ls_desktop = @"D:\BankPrint.txt";
            if (System.IO.File.Exists(ls_desktop) == true)
            {
                System.IO.File.Delete(ls_desktop);
            }
            try
            {
                switch (ls_transType)
                {
                    case "C":
                        ret.TransType = TransType.Pay;
                        FrmNxPayInit frmInit = new FrmNxPayInit(input);
                        frmInit.ShowDialog();
                        payRetInstance = frmInit.RetInfo;
                        break;
                    case "R":
                    case "D":
                        // Cancel and Return both run as Return here, so a successful cancel also
                        // reports "退款成功！".
                        ret.TransType = TransType.Return;
                        // Memo must have the layout parCode/orderNo_SX/amount in cents/NXRetInfo,
                        // for example "X/456/1050/NXRetInfo". Fewer than four parts, or another
                        // fourth part, returns "退款信息有误!" straight away and skips the WritePULog
                        // call at the end.
                        string[] memo = input.Memo.Split('/');
                        string parCode = string.Empty;
                        string orderNo_SX = string.Empty;
                        string amount = string.Empty;
                        string attach = string.Empty;
                        if (memo.Length >= 4)
                        {
                            parCode = memo[0];
                            orderNo_SX = memo[1];
                            amount = memo[2];
                            attach = memo[3];
                            if (attach == "NXRetInfo")
                            {
                                FrmNxPayManager frmManaer = new FrmNxPayManager(input, "");
                                frmManaer.ShowDialog();
                                payRetInstance = frmManaer.Ret;
                                payRetInstance.parCode = parCode;
                                payRetInstance.orderNo_SX = orderNo_SX;
                            }
                            else
                            {
                                ret.MessageText = "退款信息有误!";
                                return ret;
                            }
                        }
                        else
                        {
                            ret.MessageText = "退款信息有误!";
                            return ret;
                        }   
                        break;
                    default:
                        break;
                }

                // Only status "02" is success; any other status passes the result's Msg back as
                // MessageText.
                if (payRetInstance.status == "02")
                {
                    // The amount in cents as text, for example 10.50 becomes "1050", stored as the
                    // third memo part.
                    string memo = SISString.TryStr(SISString.TryInt(input.Amount * 100));

                    ret.Response = 1;
                    ret.CardNo = "99999999999999999999";
                    ret.Amount = input.Amount;
                    ret.ReferenceNo = string.IsNullOrEmpty(payRetInstance.orderNo_SX) ? string.Empty : payRetInstance.orderNo_SX;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    // Uses the same four-part layout the refund branch parses, so the Memo of a
                    // successful pay can be passed back for Cancel or Return.
                    ret.Memo = payRetInstance.parCode + "/" + payRetInstance.orderNo_SX + "/" + memo + "/" + "NXRetInfo";
                    ret.MessageText = ret.TransType == TransType.Pay ? "付款成功！" : "退款成功！";

                    // PrintFile is set only when the receipt was written; a failed write still
                    // leaves the transaction successful.
                    if (this.WritePrintFiles(input, payRetInstance))
                    {
                        ret.PrintFile = ls_desktop;//打印文件处理
                    }

                    // A blank parCode leaves payway and payname unset. Otherwise "支付宝" maps to
                    // YL2, "微信" to YL3, and any other result to YL4.
                    if (!string.IsNullOrEmpty(payRetInstance.parCode.Trim()))
                    {
                        string resultType = Util.confirmPayType(payRetInstance.parCode);
                        if (resultType == "支付宝")
                        {
                            ret.payway = UnionPayType.YL2;
                            ret.payname = "银联|支付宝";
                        }
                        else if (resultType == "微信")
                        {
                            ret.payway = UnionPayType.YL3;
                            ret.payname = "银联|微信";
                        }
                        else
                        {
                            ret.payway = UnionPayType.YL4;
                            ret.payname = "银联|银联码";
                        }
                    }
                }
                else
                {
                    ret.MessageText = payRetInstance.Msg;
                }
            }
            catch (Exception err)
            {
                ret.Response = 0;
                ret.MessageText = "银联接口异常，" + err.Message;
            }
            GLog.WritePULog("154", false, ret);
            return ret;
        }

        /// <summary>
        /// Builds the receipt text, writes it GB2312-encoded to D:\BankPrint.txt (replacing any
        /// earlier file), logs and returns false if the file step throws, and returns true
        /// otherwise. A blank parCode leaves the reference line empty.
        /// </summary>
        public bool WritePrintFiles(BankParm input, NxPayRetParam RetInfo)
        {
            string strPrint = "\r\n\r\n";
            string pay = "";

            if (!string.IsNullOrEmpty(RetInfo.parCode.Trim()))
            {
                string resultType = Util.confirmPayType(RetInfo.parCode);
                if (resultType == "支付宝")
                {
                    pay = "银联|支付宝";
                }
                else if (resultType == "微信")
                {
                    pay = "银联|微信";
                }
                else
                {
                    pay = "银联|银联码";
                }
            }

            strPrint += "          消费单           \r\n";
            strPrint += "------------------------------\r\n";
            strPrint += "操作员号(OPERATOR NO)：\r\n";
            strPrint += "　　" + input.OperID + "\r\n";
            strPrint += "交易类型(TRANS TYPE)：\r\n";
            // Cancel and Return both print "取消付款".
            if (input.TransType == TransType.Pay)
                strPrint += "　　消费付款\r\n";
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
                strPrint += "　　取消付款\r\n";
            else
                strPrint += "　　其它交易\r\n";
            strPrint += "交易流水号(VOUCHER NO)：\r\n";
            strPrint += "　　" + RetInfo.orderNo_SX + "\r\n";
            strPrint += "日期时间(DATE/TIME)：\r\n";
            strPrint += "　　" + input.OperDate + "\r\n";
            strPrint += "金额(AMOUNT)：\r\n";
            strPrint += "　　" + input.Amount.ToString("0.00") + "\r\n";
            strPrint += "备注(REFERENCE)：\r\n";
            strPrint += "　　" + pay + "\r\n";
            strPrint += "------------------------------\r\n";
            strPrint += "\r\n";

            try
            {
                // The using block closes the stream even when a write throws, before the catch
                // logs the failure.
                using (System.IO.FileStream a = System.IO.File.Open(@"D:\BankPrint.txt", System.IO.FileMode.Create))
                {
                    byte[] B = System.Text.Encoding.GetEncoding("GB2312").GetBytes(strPrint);
                    a.Write(B, 0, B.Length);
                    a.Flush();
                    a.Close();
                    a.Dispose();
                }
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
