/*
 * Handles scan-code payments and refunds by handing each to a modal form and turning the form's
 * result into a BankParm. Request maps Pay to "C" and Return to "R". CallMeth shows the matching
 * dialog, treats status "02" as success and builds a Memo of barcode, order number, amount in
 * cents and the marker SwiftPassInfo, the exact layout a later refund must supply. On success
 * WritePrintFiles writes a GB2312 text receipt to BankPrint.txt, and when jalvinoPayType is 3 the
 * barcode is classified with Util.confirmPayType to choose the payway. Any exception inside
 * CallMeth becomes a failure result with Response 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;
using EVMETOR.UnionPay.SwiftPass;

namespace EVMETOR.UnionPay
{
    public class Bank120 : BankBase
    {
        public Bank120()
        {
            this.BankCode = "120";
            this.BankName = "兴业银行统一刷卡支付";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// 公共入口
        /// </summary>
        /// <param name="input"></param>
        /// <returns>string 成功 错误</returns>
        public override BankParm Request(BankParm input)
        {
            // Only payment and refund are supported; every other kind gets the "no such interface"
            // result.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Return:
                    return this.CallMeth(input, "R");

            }
            return new BankParm() { MessageText = "没有此接口" };
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            SwiftPassRetParam mSwiftPassRetParam = new SwiftPassRetParam();

            result.Response = 0;

            string ls_PosID = input.PosID.Trim() + Util.Space2(20 - input.PosID.Trim().Length);
            string ls_OperID = input.OperID.Trim() + Util.Space2(20 - input.OperID.Trim().Length);
            try
            {
                switch (ls_transType)
                {
                    //交易
                    case "C":
                        result.TransType = TransType.Pay;
                        // ShowDialog blocks until the form closes, and its RetInfo then carries
                        // the status, barcode and order number.
                        FrmSwiftPassInit_Ex frm1 = new FrmSwiftPassInit_Ex(input);
                        frm1.ShowDialog();
                        mSwiftPassRetParam = frm1.RetInfo;
                        break;
                    //退货
                    case "R":
                        result.TransType = TransType.Return;

                        // The refund Memo must split into at least four '/' parts with the fourth
                        // equal to "SwiftPassInfo", e.g. "code/order/1234/SwiftPassInfo".
                        // Otherwise CallMeth returns before any form is shown.
                        string[] ss = input.Memo.Split('/');
                        string barCode = string.Empty;
                        string orderNo_SX = string.Empty;
                        string amount = string.Empty;
                        string memo = string.Empty;
                        if (!(ss.Length < 4))
                        {
                            barCode = ss[0];
                            orderNo_SX = ss[1];//单号
                            memo = ss[3];
                            amount = ss[2];
                            if (memo != "SwiftPassInfo")
                            {
                                result.MessageText = "退款信息有误!";
                                return result;
                            }
                        }
                        else
                        {
                            result.MessageText = "退款信息有误!";
                            return result;
                        }

                        FrmSwiftPassManager sw = new FrmSwiftPassManager(input, "");
                        sw.ShowDialog();
                        // The barcode and order number from Memo overwrite those returned by the
                        // form, so a successful refund result carries the original payment's
                        // identifiers.
                        mSwiftPassRetParam = sw.Ret;
                        mSwiftPassRetParam.barCode = barCode;
                        mSwiftPassRetParam.orderNo_SX = orderNo_SX;
                        break;
                    default:
                        result.MessageText = "没有此交易类型";
                        return result;

                }
                // Status "02" is the only success value; any other status passes the form's Msg
                // back with Response 0.
                if (mSwiftPassRetParam.status == "02")
                {
                    // Amount in cents as text, e.g. 12.34 becomes "1234", the third Memo part.
                    string str_Jin = SISString.TryStr(SISString.TryInt((input.Amount * 100)));
                    result.Response = 1;
                    // Fixed placeholder card number, since scan-code payments carry no card.
                    result.CardNo = "99999999999999999999";
                    result.Amount = input.Amount;
                    result.ReferenceNo = mSwiftPassRetParam.barCode;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    // Same four-part layout the refund branch checks, so this Memo can be fed back
                    // for a refund.
                    result.Memo = mSwiftPassRetParam.barCode + "/" + mSwiftPassRetParam.orderNo_SX + "/" + str_Jin + "/SwiftPassInfo";
                    result.MessageText = result.TransType == TransType.Pay ? "付款成功！" : "退款成功！";
                    // PrintFile is set only when the receipt was written; the payment is reported
                    // as successful either way.
                    if (WritePrintFiles(input, mSwiftPassRetParam))
                    {
                        result.PrintFile = "BankPrint.txt";
                    }
                    //支持微信支付宝银联 多渠道支付
                    if (!string.IsNullOrEmpty(mSwiftPassRetParam.barCode.Trim()) && input.jalvinoPayType == 3)
                    {
                        string payTypes = Util.confirmPayType(mSwiftPassRetParam.barCode);
                        if (string.IsNullOrEmpty(payTypes) || payTypes == "")
                        {
                            result.MessageText = "只支持微信支付宝银联二维码！";
                            return result;
                        }
                        else
                        {
                            if (payTypes == "支付宝")
                            {
                                result.payway = UnionPayType.YL2;
                                result.payname = "银联|支付宝";
                            }
                            else if (payTypes == "微信")
                            {
                                result.payway = UnionPayType.YL3;
                                result.payname = "银联|微信";
                            }
                            else
                            {
                                result.payway = UnionPayType.YL4;
                                result.payname = "银联|银联码";
                            }
                        }
                    }
                }
                else
                {
                    result.MessageText = mSwiftPassRetParam.Msg;
                }
            }
            catch (Exception ex)
            {
                result.Response = 0;
                result.MessageText = "银联接口异常，" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Returns false on any exception, such as a missing config file or mch_id key or an I/O
        /// error, and true once the receipt is written.
        /// </summary>
        private bool WritePrintFiles(BankParm input, SwiftPassRetParam param)
        {
            try
            {
                Dictionary<string, string> dic_cofing = new Dictionary<string, string>();
                // The config is re-read on every call; its mch_id entry fills the merchant line of
                // the receipt.
                dic_cofing = Util.loadCfg("SPconfig.properties");
                string ls_data = "\r\n\r\n";
                string type = "";
                // The remark line shows the channel found from the barcode. An empty barcode or an
                // unrecognised classification is labelled as a bank QR code.
                if (!string.IsNullOrEmpty(param.barCode.Trim()))
                {
                    string payTypes = Util.confirmPayType(param.barCode);
                    if (payTypes == "支付宝")
                    {
                        type = "支付宝";
                    }
                    else if (payTypes == "微信")
                    {
                        type = "微信";
                    }
                    else
                    {
                        type = "银联码";
                    }
                }
                else
                {
                    type = "银联码";
                }


                //抬头
                ls_data += "          银联签购单           \r\n";

                ls_data += "------------------------------\r\n";

                ls_data += "商户编号(TERMINAL NAME)：\r\n";
                ls_data += "　　" + dic_cofing["mch_id"].ToString().Trim() + "\r\n";

                ls_data += "操作员号(OPERATOR NO)：\r\n";
                ls_data += "　　" + input.OperID + "\r\n";


                ls_data += "交易类型(TRANS TYPE)：\r\n";
                // Cancel and Return share the refund label; any other kind gets a generic label.
                if (input.TransType == TransType.Pay)
                {
                    ls_data += "　　消费付款\r\n";
                }
                else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
                {
                    ls_data += "　　退款\r\n";
                }
                else
                {

                    ls_data += "　　其它交易\r\n";
                }

                ls_data += "交易流水号(VOUCHER NO)：\r\n";
                ls_data += "　　" + param.orderNo_SX + "\r\n";

                ls_data += "日期时间(DATE/TIME)：\r\n";
                // Printed with the default DateTime text form for the current culture.
                ls_data += "　　" + input.OperDate + "\r\n";

                ls_data += "金额(AMOUNT)：\r\n";
                ls_data += "　　" + input.Amount.ToString("0.00") + "\r\n";

                ls_data += "备注(REFERENCE)：\r\n";
                ls_data += "　　" + type + "\r\n";


                ls_data += "\r\n";
                ls_data += "------------------------------\r\n";

                ls_data += "\r\n";

                // FileMode.Create truncates any earlier receipt. The relative path resolves
                // against the process's current directory.
                var ls_stream3 = System.IO.File.Open("BankPrint.txt", System.IO.FileMode.Create);
                // Encoded as GB2312 so the Chinese text prints correctly on the receipt.
                var ls_tmp3 = System.Text.Encoding.GetEncoding("GB2312").GetBytes(ls_data);
                ls_stream3.Write(ls_tmp3, 0, ls_tmp3.Length);
                ls_stream3.Flush();
                ls_stream3.Close();
                ls_stream3.Dispose();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
