/*
 * Handles payments and status queries through PayecoRequest and converts each RetParam reply into
 * a BankParm. Request maps the transaction type to a one-letter code for CallMeth. CallMeth calls
 * the matching PayecoRequest method and judges the reply. When a payment comes back with status
 * "02", WritePrintFiles writes a receipt to BankPrint.txt in the working directory, and CallMeth
 * puts that file name in the result. CallMeth deletes the receipt file on every call before it
 * checks the outcome, so a result never points at a receipt from an earlier transaction.
 */
using System;
using System.Linq;
using System.Text;
using MDLPLUS;
using EVMETOR.UnionPay.Payeco;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class OtherBank001 : BankBase_Ex
    {
        public OtherBank001()
        {
            this.BankName = "万科钱包";
        }

        /// <summary>
        /// 银行接入类
        /// </summary>
        /// <param name="input">输入结构</param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Pay becomes "C" and Query becomes "Q". Every other type, including Cancel and
            // Return, gets a fresh BankParm that carries only the no-interface message.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Query:
                    return CallMeth(input, "Q");
                default:
                    BankParm result = new BankParm();
                    result.MessageText = "没有此接口";                            
                    return result;
            }

        }
        /// <summary>
        /// 底层接口实现
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            PayecoRequest payecourl;
            BankParm result = new BankParm();
            RetParam outrtn = new RetParam();
            // Response starts at 0 and is raised to 1 only when the service reply passes the
            // success test below.
            result.Response = 0;

            // PosID and OperID are trimmed here, so both must be non-null, or this line throws
            // before any request is sent.
            string mypos = input.PosID.Trim() + Util.Space2(20 - input.PosID.Trim().Length);
            string myop = input.OperID.Trim() + Util.Space2(20 - input.OperID.Trim().Length);

            string myprinttxt = "BankPrint.txt";
            // The default branch is reached only when CallMeth is called directly with a code
            // other than "C" or "Q"; Request never passes one.
            switch (ls_transType)
            {
                case "C":
                    result.TransType = TransType.Pay;

                    payecourl = new PayecoRequest();
                    outrtn = payecourl.PayecoReq1(input);
                    break;
                case "Q":
                    result.TransType = TransType.Query;

                    payecourl = new PayecoRequest();
                    outrtn = payecourl.PayecoReq2(input); //支付状态查询接口
                    break;
                default:
                    result.MessageText = "没有此接口";
                    return result;
            }


            // The delete runs before the outcome test, whatever the outcome is. PrintFile can
            // therefore only name a receipt written during this call.
            if (File.Exists(myprinttxt))
                File.Delete(myprinttxt);

            // Success needs retCode "0000" and a status other than "03". A "0000" reply with
            // status "03" is handled like any error and reports outrtn.Msg.
            if (outrtn.retCode == "0000" && outrtn.status != "03")
            {
                result.Response = 1;
                result.CardNo = "99999999999999999999";
                result.Amount = input.Amount;
                // A null orderNo_SX becomes an empty reference number rather than null.
                result.ReferenceNo = ((outrtn.orderNo_SX == null) ? "" : outrtn.orderNo_SX);
                result.OperID = input.OperID;
                result.OperName = input.OperName;
                // Memo is built as type/orderNo/999, for example "alipay/ORDER1/999".
                // WritePrintFiles splits it on '/', reading the first part as the wallet type and
                // the second as the voucher number.
                result.Memo = outrtn.type+ "/" + outrtn.orderNo + "/" + 999;
                result.MessageText = "";
                result.AutoParam = outrtn.status;
                result.AutoType = outrtn.type + "";

                // A receipt is written only for status "02". If writing fails, PrintFile stays
                // unset but Response remains 1, so the payment still counts as successful.
                if (outrtn.status == "02" && WritePrintFiles(input, result.Memo) == true)
                {
                    result.PrintFile = myprinttxt;
                }
            }
            else
                result.MessageText = outrtn.Msg;

            return result;
        }
        /// <summary>
        /// 写条码打印内容
        /// </summary>
        /// <param name="input">获取输入的参数用于POS打印</param>
        /// <param name="strPrint">货道规则或自定义打印名称串</param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            // The receipt text is built in memory first and only then written to disk, so a failed
            // write leaves no partial layout in the builder to clean up.
            StringBuilder buf = new StringBuilder();
            string paytype = string.Empty;
            string[] code;
            // strPrint must have at least two '/'-separated parts, because code[1] is read below
            // outside the try block; CallMeth always supplies three. A type not in this list
            // leaves paytype empty, so the remark line prints blank.
            code = strPrint.Split('/');
            if (code[0] == "mcpay")
                paytype = "微信";
            else if (code[0] == "alipay")
                paytype = "支付宝";
            else if (code[0] == "qqpay")
                paytype = "qq钱包";
            else if (code[0] == "bestpay")
                paytype = "翼支付";
            else if (code[0] == "unionpay")
                paytype = "银联钱包";
            else if (code[0] == "jdpay")
                paytype = "京东钱包";
            else if (code[0] == "wkpay")
                paytype = "万科钱包";
            buf.Append("\r\n\r\n");
            buf.Append("          银联签购单           \r\n");
            buf.Append("------------------------------\r\n");
            buf.Append("商户编号(TERMINAL NAME)：\r\n");
            buf.Append("　　" + input.MerchantNo + "\r\n");
            buf.Append("操作员号(OPERATOR NO)：\r\n");
            buf.Append("　　" + input.OperID + "\r\n");
            buf.Append("交易类型(TRANS TYPE)：\r\n");
            if (input.TransType == TransType.Pay)
                buf.Append("　　消费付款\r\n");
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
                buf.Append("　　取消付款\r\n");
            else
                buf.Append("　　其它交易\r\n");
            buf.Append("交易流水号(VOUCHER NO)：\r\n");
            buf.Append("　　" + code[1] + "\r\n");
            buf.Append("日期时间(DATE/TIME)：\r\n");
            buf.Append("　　" + input.OperDate + "\r\n");
            buf.Append("金额(AMOUNT)：\r\n");
            // The amount is printed with two decimals; for example, 5 becomes "5.00".
            buf.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            buf.Append("备注(REFERENCE)：\r\n");
            buf.Append("　　" + paytype + "\r\n"); ;
            buf.Append("------------------------------\r\n");
            buf.Append("\r\n");

            try
            {
                // FileMode.Create truncates any existing BankPrint.txt. The text is encoded as
                // GB2312, so Chinese characters are written as double-byte codes.
                using (FileStream fs = System.IO.File.Open("BankPrint.txt", FileMode.Create))
                {
                    byte[] bs = Encoding.GetEncoding("GB2312").GetBytes(buf.ToString());
                    fs.Write(bs, 0, bs.Length);
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception)
            {
                // Any file or encoding failure is swallowed and reported only as false.
                return false;
            }
            return true;
        }

    }
}
