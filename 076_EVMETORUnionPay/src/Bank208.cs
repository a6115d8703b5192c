/*
 * Handles overseas Alipay payments and refunds by opening one of two modal forms and reading the
 * AlipayRetParam they leave behind. Request sends Pay to CallMeth as "C" and Cancel or Return as
 * "D" or "R". A sale shows Alipayinfo; a refund first parses the original sale's Memo and then
 * shows Alipayinfostatus. On status "02", CallMeth fills the BankParm and stores
 * "barCode/orderNo/amount/ALIPAYINFO" in Memo for later refunds. It also writes a GB2312 receipt
 * through WritePrintFiles and sets payway from the pay-code type that Util.confirmPayType reports.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using EVMETOR.UnionPay.globalalipay;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 境外支付宝接口
    /// </summary>
    public class Bank208 : BankBase
    {
        public Bank208()
        {
            BankCode = "208";
            BankName = "境外支付宝";
            NeedRefNo = false;
        }

        /// <summary>
        /// Only Pay, Cancel and Return are handled; any other type gets a BankParm carrying only a
        /// message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:         // 消费
                    return CallMeth(input, "C");
                case TransType.Cancel:        // 撤销
                    return CallMeth(input, "D");
                case TransType.Return:      // 退货
                    return CallMeth(input, "R");
            }
            return new BankParm() { MessageText = "没有此接口" };
        }

        /// <summary>
        /// Both forms and all result handling run inside one try, so any exception becomes Response
        /// 0 with the exception text.
        /// </summary>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            BankParm returnData = new BankParm();
            AlipayRetParam retParam = new AlipayRetParam();

            returnData.Response = 0;

            string ls_pos_id, ls_oper_id;

            ls_pos_id = input.PosID.Trim() + Util.Space2(20 - input.PosID.Trim().Length);
            ls_oper_id = input.OperID.Trim() + Util.Space2(20 - input.OperID.Trim().Length);

            try
            {
                switch (ls_transType)               // 判断类型
                {
                    case "C":                       // 消费
                        returnData.TransType = TransType.Pay;
                        Alipayinfo frmInfo = new Alipayinfo(input);
                        frmInfo.ShowDialog();
                        retParam = frmInfo.RetInfo;
                        break;
                    case "D":                                           // 退款
                    case "R":                                           // 退款
                        // Cancel and return are both sent as refunds, and both report
                        // TransType.Return.
                        returnData.TransType = TransType.Return;

                        #region 判断过去的退款参数

                        // The memo must be the four-part string the success path writes, e.g.
                        // "code/order/12.50/ALIPAYINFO". Fewer parts or a different fourth part
                        // stops the refund before the form opens.
                        string[] oldstr = input.Memo.Split('/');        // 按/截取过去的参数
                        string payCode = String.Empty;                  // 支付码
                        string orderno = String.Empty;                  // 支付宝单号
                        string memo = String.Empty;                     // 备注
                        string amt = String.Empty;                      // 金额
                        if (oldstr.Length >= 4)
                        {
                            payCode = oldstr[0];
                            orderno = oldstr[1];
                            amt = oldstr[2];
                            memo = oldstr[3];
                            if (memo != "ALIPAYINFO")
                            {
                                returnData.MessageText = "退款信息有误!";
                                return returnData;
                            }
                        }
                        else
                        {
                            returnData.MessageText = "退款信息有误!";
                            return returnData;
                        }

                        #endregion

                        Alipayinfostatus frmStatus = new Alipayinfostatus(input, "");
                        frmStatus.ShowDialog();
                        retParam = frmStatus.Ret;
                        // The refund form's status and message are kept, but barCode and
                        // orderNo_SX are replaced with the memo's values, so the new memo and
                        // receipt refer to the original payment.
                        retParam.barCode = payCode;
                        retParam.orderNo_SX = orderno;

                        break;
                    default:
                        returnData.MessageText = "没有此交易类型";
                        return returnData;
                }
                // "02" is the only status treated as success; anything else returns the form's Msg
                // with Response 0.
                if (retParam.status == "02")                               // 交易成功
                {
                    // The amount is rounded to two decimals before being stored as the memo's
                    // third part.
                    string str_amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));

                    returnData.Response = 1;
                    returnData.CardNo = "99999999999999999999";
                    returnData.Amount = input.Amount;
                    returnData.ReferenceNo = string.IsNullOrEmpty(retParam.orderNo_SX) ? string.Empty : retParam.orderNo_SX;
                    returnData.OperID = input.OperID;
                    returnData.OperName = input.OperName;
                    // Same four-part layout that the refund branch parses, so a refund's memo can
                    // be refunded against again.
                    returnData.Memo = retParam.barCode + "/" + retParam.orderNo_SX + "/" + str_amt + "/" + "ALIPAYINFO";
                    returnData.MessageText = returnData.TransType == TransType.Pay ? "付款成功！" : "退款成功！";
                    // PrintFile is set only when the receipt was written; a failed write leaves it
                    // unset, but the result still counts as a success.
                    if (WritePrintFiles(input, retParam))
                    {
                        returnData.PrintFile = "BankPrint.txt";
                    }

                    // payway and payname are set only when a pay code is present; the receipt
                    // labels its pay type from the same confirmPayType result.
                    if (!string.IsNullOrEmpty(retParam.barCode.Trim()))
                    {
                        string br = Util.confirmPayType(retParam.barCode);
                        if (br == "支付宝")
                        {
                            returnData.payway = UnionPayType.YL2;
                            returnData.payname = "Globalalipay";
                        }
                        else if (br == "微信")
                        {
                            returnData.payway = UnionPayType.YL3;
                            returnData.payname = "银联|微信";
                        }
                        else
                        {
                            returnData.payway = UnionPayType.YL4;
                            returnData.payname = "银联|银联码";
                        }
                    }
                }
                else
                {
                    returnData.MessageText = retParam.Msg;
                }
            }
            catch (Exception exp)
            {
                returnData.Response = 0;
                returnData.MessageText = "支付接口异常，" + exp.Message;
            }
            return returnData;
        }

        /// <summary>
        /// 写打印文件
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool WritePrintFiles(BankParm input,AlipayRetParam param)
        {
            // Builds the receipt text in memory and writes it to BankPrint.txt in the current
            // directory, replacing any earlier file. Any exception makes it return false, which
            // tells CallMeth to leave PrintFile unset.
            try
            {
                Dictionary<string, string> d_re = new Dictionary<string, string>();
                string str_content = "\r\n\r\n";
                string payType = "";
                if (!string.IsNullOrEmpty(param.barCode.Trim()))
                {
                    string br = Util.confirmPayType(param.barCode);
                    if (br == "支付宝")
                    {
                        payType = "支付宝";
                    }
                    else if (br == "微信")
                    {
                        payType = "微信";
                    }
                    else
                    {
                        payType = "银联码";
                    }
                }
                else
                {
                    // A blank pay code is labelled 银联码, the same label used when confirmPayType
                    // returns neither 支付宝 nor 微信.
                    payType = "银联码";
                }

                str_content += "          银联签购单           \r\n";
                str_content += "------------------------------\r\n";
                str_content += "商户编号(TERMINAL NAME)：\r\n";
                str_content += "\u3000\u3000" + (d_re.ContainsKey("mch_id") ? d_re["mch_id"].ToString().Trim() : string.Empty) + "\r\n";
                str_content += "操作员号(OPERATOR NO)：\r\n";
                str_content += "\u3000\u3000" + input.OperID + "\r\n";
                str_content += "交易类型(TRANS TYPE)：\r\n";
                // Cancel and Return both print as 退款, matching CallMeth, which treats both as
                // refunds.
                if (input.TransType == TransType.Pay)
                {
                    str_content += "\u3000\u3000消费付款\r\n";
                }
                else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
                {
                    str_content += "\u3000\u3000退款\r\n";
                }
                else
                {
                    str_content += "\u3000\u3000其它交易\r\n";
                }
                str_content += "交易流水号(VOUCHER NO)：\r\n";
                str_content += "\u3000\u3000" + param.orderNo_SX + "\r\n";
                str_content += "日期时间(DATE/TIME)：\r\n";
                str_content += "\u3000\u3000" + input.OperDate + "\r\n";
                str_content += "金额(AMOUNT)：\r\n";
                str_content += "\u3000\u3000" + input.Amount.ToString("0.00") + "\r\n";
                str_content += "备注(REFERENCE)：\r\n";
                str_content += "\u3000\u3000" + payType + "\r\n";
                str_content += "\r\n";
                str_content += "------------------------------\r\n";

                System.IO.FileStream sw = System.IO.File.Open("BankPrint.txt", System.IO.FileMode.Create);
                // GB2312 bytes keep the Chinese labels and full-width U+3000 indent spaces
                // printable on the receipt.
                byte[] _DataByte = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str_content);
                sw.Write(_DataByte, 0, _DataByte.Length);
                sw.Flush();
                sw.Close();
                sw.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
