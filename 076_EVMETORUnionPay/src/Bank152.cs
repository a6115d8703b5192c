/*
 * Handles pay and refund requests for bank code 152 by opening a modal form and turning its result
 * into a BankParm. Request sends Pay to CallMeth with "C" and Return with "R". Any other type gets
 * a reply that carries only "没有此接口". A pay takes its result from FrmShouBeiInit. A refund first
 * checks the Memo saved by the earlier pay, then takes its result from FrmShouBeiManager and
 * copies the saved order fields onto it. A status of "02" counts as success: the reply is filled,
 * WritePrintFiles writes BankPrint.txt, and payway and payname follow Util.confirmPayType on
 * parCode.
 */
using System;
using EVMETOR.UnionPay.ShouBei;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 收呗所联移动支付
    /// </summary>
    class Bank152 : BankBase
    {
        public Bank152()
        {
            this.BankCode = "152";
            this.BankName = "收呗移动支付";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Only Pay and Return are routed here; Cancel, Query and every other type come back with
        /// just MessageText set.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        
        /// <summary>
        /// Response starts at 0 and is set to 1 only when the form result has status "02". Any
        /// exception from the forms or the result handling is caught and reported as "银联接口异常，" plus
        /// its message, with Response reset to 0. A code other than "C" or "R" leaves
        /// payRetInstance as the freshly created ShouBeiRetParam, whose status then decides the
        /// outcome.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            ShouBeiRetParam payRetInstance = new ShouBeiRetParam();
            ret.Response = 0;
            ret.TransType = input.TransType;
            try
            {
                switch (ls_transType)
                {
                    case "C":
                        ret.TransType = TransType.Pay;
                        FrmShouBeiInit frmInit = new FrmShouBeiInit( input );
                        frmInit.ShowDialog();
                        // The form's RetInfo replaces the fresh instance; if it is null, reading
                        // status below throws and the catch turns that into an error reply.
                        payRetInstance = frmInit.RetInfo;
                        break;
                    case "R":
                        ret.TransType = TransType.Return;
                        // Memo must have the five-part layout built on a successful pay below:
                        // parCode/orderNo/orderNo_SX/amount in cents/ShoubeiRetInfo, for example
                        // "X/123/456/1050/ShoubeiRetInfo". Fewer than five parts, or a fifth part
                        // other than "ShoubeiRetInfo", returns "退款信息有误!" before any form opens. A
                        // null Memo makes Split throw, which the catch reports.
                        string[] memo = input.Memo.Split('/');
                        string parCode = string.Empty;
                        string orderNo = string.Empty;
                        string orderNo_SX = string.Empty;
                        string amount = string.Empty;
                        string attach = string.Empty;
                        if (memo.Length >= 5)
                        {
                            parCode = memo[0];
                            orderNo = memo[1];
                            orderNo_SX = memo[2];
                            amount = memo[3];
                            attach = memo[4];
                            if (attach == "ShoubeiRetInfo")
                            {
                                FrmShouBeiManager frmManaer = new FrmShouBeiManager(input, "");
                                frmManaer.ShowDialog();
                                // The identifiers from the stored memo overwrite the manager
                                // form's result, so the reply memo and the receipt keep the
                                // original order numbers.
                                payRetInstance = frmManaer.Ret;
                                payRetInstance.parCode = parCode;
                                payRetInstance.orderNo = orderNo;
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
                // MessageText with Response still 0.
                if (payRetInstance.status == "02")
                {
                    // The amount in cents as text, for example 10.50 becomes "1050", stored as the
                    // fourth memo part.
                    string memo = SISString.TryStr(SISString.TryInt(input.Amount * 100));

                    ret.Response = 1;
                    ret.CardNo = "99999999999999999999";
                    ret.Amount = input.Amount;
                    // Null or empty orderNo_SX becomes an empty reference number rather than null.
                    ret.ReferenceNo = string.IsNullOrEmpty(payRetInstance.orderNo_SX) ? string.Empty : payRetInstance.orderNo_SX;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    // Uses the same five-part layout the refund branch parses, so the Memo of a
                    // successful pay can be passed back in for a Return.
                    ret.Memo = payRetInstance.parCode + "/" + payRetInstance.orderNo + "/" + payRetInstance.orderNo_SX + "/" + memo + "/" + "ShoubeiRetInfo";
                    ret.MessageText = ret.TransType == TransType.Pay ? "付款成功！" : "退款成功！";

                    // A failed receipt write does not fail the transaction; PrintFile is simply
                    // left unset.
                    if (this.WritePrintFiles(input, payRetInstance))
                    {
                        ret.PrintFile = "BankPrint.txt";
                    }

                    // A blank parCode leaves payway and payname unset. Otherwise a result of "支付宝"
                    // maps to YL2, "微信" to YL3, and any other result to YL4.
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

            return ret;
        }

        /// <summary>
        /// Builds the receipt text, encodes it as GB2312 and writes it to BankPrint.txt in the
        /// current working directory, replacing any earlier file. It returns false on any
        /// exception, including a failure while reading the ini file, and true once the file is
        /// written.
        /// </summary>
        private bool WritePrintFiles(BankParm input, ShouBeiRetParam param)
        {
            string merCode = "";//商户编号 
            string operid = input.OperID; //操作员编号 

            try
            {
                // The merchant number comes from key mchno in section info of ShouBeiPay.ini in
                // the application start-up folder.
                merCode = BankIniFileHelper.GetLocalSysParam("info", "mchno", "", System.Windows.Forms.Application.StartupPath + "\\ShouBeiPay.ini");

                string strPrint = "\r\n\r\n";
                string pay = "";
                // This uses the same mapping as payway in CallMeth; a blank parCode prints "银联码".
                if(!string.IsNullOrEmpty(param.parCode.Trim()))
                {
                    string resultType = Util.confirmPayType(param.parCode);
                    if (resultType == "支付宝")
                    {
                        pay = "支付宝";
                    }
                    else if (resultType == "微信")
                    {
                        pay = "微信";
                    }
                    else
                    {
                        pay = "银联码";
                    }
                }
                else
                {
                    pay = "银联码";
                }
                strPrint += "          银联签购单           \r\n";
                strPrint += "------------------------------\r\n";
                strPrint += "商户编号(TERMINAL NAME)：\r\n";
                strPrint += "　　" + merCode.ToString().Trim() + "\r\n";
                strPrint += "操作员号(OPERATOR NO)：\r\n";
                strPrint += "　　" + operid + "\r\n";
                strPrint += "交易类型(TRANS TYPE)：\r\n";
                // Cancel and Return both print as a refund.
                if (input.TransType == TransType.Pay)
                    strPrint += "　　消费付款\r\n";
                else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
                    strPrint += "　　退款\r\n";
                else
                    strPrint += "　　其它交易\r\n";
                strPrint += "交易流水号(VOUCHER NO)：\r\n";
                strPrint += "　　" + param.orderNo_SX + "\r\n";
                strPrint += "日期时间(DATE/TIME)：\r\n";
                // OperDate is concatenated with its default string form, so its layout follows the
                // current culture.
                strPrint += "　　" + input.OperDate + "\r\n";
                strPrint += "金额(AMOUNT)：\r\n";
                strPrint += "　　" + input.Amount.ToString("0.00") + "\r\n";
                strPrint += "备注(REFERENCE)：\r\n";
                strPrint += "　　" + pay + "\r\n";

                strPrint += "\r\n";
                strPrint += "------------------------------\r\n";
                strPrint += "\r\n";
                strPrint += "\r\n";
                strPrint += "\r\n";
                strPrint += "\r\n";
                strPrint += "\r\n";
                strPrint += "\r\n";

                // FileMode.Create truncates an existing file; the relative name resolves against
                // the current directory, which is also where the caller is told to look for it.
                System.IO.FileStream a = System.IO.File.Open("BankPrint.txt", System.IO.FileMode.Create);
                byte[] B = System.Text.Encoding.GetEncoding("GB2312").GetBytes(strPrint);
                a.Write(B, 0, B.Length);
                a.Flush();
                a.Close();
                a.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
