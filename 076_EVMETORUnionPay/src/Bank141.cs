/*
 * Sends payment, refund, confirmation and settlement requests to a terminal through the native
 * CARD_COMM call, using one fixed-width text record for each exchange. Request maps the POS
 * transaction type to a one-letter code. CallMeth fills a MIS_POS record, joins its fields in a
 * set order, sends it, and reads the reply at byte offsets that follow the same field widths. A
 * successful payment stores its identifiers in Memo as slash-separated parts, which a later refund
 * splits and reads back by position. WritePrintFiles then writes the slip to BankPrint.txt.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    public class Bank141 : BankBase
    {
        /// <summary>
        /// The native routine writes its reply into the caller's StringBuilder. CallMeth never
        /// reads the uint return value and judges the outcome only from the reply text.
        /// </summary>
        [DllImport("c:\\landi\\PCComm.dll", EntryPoint = "CARD_COMM")]
        static extern uint CARD_COMM(string pFilePath, string pUpdata, StringBuilder pDownData);

        //定义交易相关结构体
        public struct MIS_POS
        {
            //交易命令
            public string TransCode;
            /*交易类型		0－普通交易  1-二维码*/
            public string TransType;
            //票据号(6)	仅用于退货交易和撤销交易
            public string ReceiptNo;
            //交易金额(12)
            public string TransAmount;
            //交易日期(8)，由终端返回
            public string TransDate;
            //交易时间(6)，由终端返回
            public string TransTime;
            //交易授权号(6)	用于预授权
            public string ApprovalCode;
            //ECR应答码(2)	由ECR赋值
            public string ECRResponseCode;
            //终端号(8)	原样返回
            public string TerminalID;
            //商户号(15)	原样返回
            public string MerchantID;
            //参考号(8)	银行返回
            public string ReferenceNo;
            //卡号(40)	由终端返回
            public string Card_no;
            //保留域	发卡行/收单行返回
            public string Reserve;
            //刷卡机流水号(6)
            public string Mis_Trace;
        }

        public Bank141()
        {
            BankCode = "141";
            BankName = "联迪工行接口";
            NeedRefNo = false;
        }

        /// <summary>
        /// Each supported type becomes the letter that CallMeth switches on. Any other type, such
        /// as a query, returns a BankParm with only MessageText set and never reaches the terminal.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Comfirm:
                    return CallMeth(input, "M");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Every early return leaves Response at 0 with an explanatory MessageText. Response
        /// becomes 1 only when the reply's response-code field reads 00.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            output.Response = 0;

            // This is a relative name, so it resolves against the process working directory. It is
            // deleted before the native call and rewritten by WritePrintFiles after a successful
            // reply.
            string lstrFile = "BankPrint.txt";
            string strMIS = "";
            MIS_POS mis = new MIS_POS();
            //票据号 ,置空
            mis.ReceiptNo = Util.fun("", 6, ' ', true);

            // The amount is converted to cents. Convert.ToInt32 on a decimal rounds halves to the
            // nearest even integer, so 12.345 becomes 1234 (as does 12.34). The result goes to
            // Util.fun with width 12 and pad '0'.
            int lAmount = Convert.ToInt32(input.Amount * 100);
            mis.TransAmount = Util.fun(lAmount.ToString(),12,'0',true);
            // Every field starts blank at its own width, so the joined record keeps its positions
            // even when a transaction sets only a few fields.
            mis.TransDate = Util.fun("",8,' ',true);
            mis.TransTime = Util.fun("",6,' ',true);
            mis.ApprovalCode = Util.fun("",6,' ',true);
            mis.ECRResponseCode = Util.fun("",2,' ',true);
            mis.TerminalID = Util.fun("",8,' ',true);
            mis.MerchantID = Util.fun("",15,' ',true);
            mis.ReferenceNo = Util.fun("",12,' ',true);
            mis.Card_no = Util.fun("",40,' ',true);
            mis.Reserve = Util.fun("",32,' ',true);
            mis.Mis_Trace = Util.fun("", 6, ' ', true);

            // For a payment this is the method label the cashier picks. For a refund it is the
            // first Memo part. After a successful reply it decides how Memo is built.
            string ls_bankNo = string.Empty;
            switch (ls_transType)
            {
                //---支付
                case "C":
					output.TransType = TransType.Pay;
					// When the modal dialog closes and bankNo is empty, the transaction is treated
					// as cancelled by the cashier.
					FrmBankchoose141 cho = new FrmBankchoose141();
                    cho.ShowDialog();
                    ls_bankNo = cho.bankNo;
                    if (string.IsNullOrEmpty(ls_bankNo))
                    {
                        output.MessageText = "收银员取消交易!";
                        return output;
                    }
                    // The bank-card label sends code 01 as an ordinary transaction, and the scan
                    // label sends A0 with type 1. Both take the trace from the clock, so 14:05:09
                    // gives 140509.
                    if (ls_bankNo == "银行卡")
                    {
                        mis.TransCode = "01";
                        mis.TransType = "0";//普通交易
                        //刷卡机流水
                        mis.Mis_Trace = Util.fun(DateTime.Now.ToString("HHmmss"), 6, '0', true);
                    }
                    else if (ls_bankNo == "扫码支付")
                    {
                        mis.TransCode = "A0";
                        mis.TransType = "1";//扫码支付
                        //刷卡机流水
                        mis.Mis_Trace = Util.fun(DateTime.Now.ToString("HHmmss"), 6, '0', true);
                    }
                    else
                    {
                        output.MessageText = string.Format("[{0}]未知交易类型!", ls_bankNo);
                        return output;
                    }
                    break;
                case "D":
                case "R":
                    // Memo must hold the string this method wrote on the original payment:
                    // label/receipt/reference/trace for a bank card, or label/card field/trace for
                    // a scan. The length check rejects only very short values; the split parts are
                    // then read by position.
                    if (input.Memo.Length > 4)
                    {
                        string[] ls_parm = input.Memo.Split('/');
                        ls_bankNo = ls_parm[0];
                        if (ls_bankNo == "银行卡")
                        {
                            //退款交易，长度需要19
                            int days = (DateTime.Now.Date - input.OperDate.Date).Days;
                            // days is the whole-day gap between today and the original operation
                            // date. A gap of 0 sends void code 02 and reports Cancel. A gap of 1
                            // or more, or a negative gap from a future date, sends refund code 03
                            // and reports Return. Both read receipt, reference and trace from Memo
                            // parts 1 to 3.
                            if (days >= 0 && days < 1)
                            {
                                output.TransType = TransType.Cancel;
                                mis.TransCode = "02";
                                mis.TransType = "0";//普通交易
                                //票据号
                                mis.ReceiptNo = Util.fun(ls_parm[1], 6, ' ', false);
                                //参考号
                                mis.ReferenceNo = Util.fun(ls_parm[2], 12, ' ', false);
                                //刷卡机流水
                                mis.Mis_Trace = Util.fun(ls_parm[3], 6, '0', true);
                            }
                            else
                            {
                                output.TransType = TransType.Return;
                                mis.TransCode = "03";
                                mis.TransType = "0";//普通交易
                                //票据号
                                mis.ReceiptNo = Util.fun(ls_parm[1], 6, ' ', false);
                                //参考号
                                mis.ReferenceNo = Util.fun(ls_parm[2], 12, ' ', false);
                                //刷卡机流水
                                mis.Mis_Trace = Util.fun(ls_parm[3], 6, '0', true);
                            }
                        }
                        else if (ls_bankNo == "扫码支付")
                        {
                            // Scan refunds send A1 for both void and refund, so only the reported
                            // TransType differs. The trace comes from Memo part 2, which is where
                            // the payment path stored misTrace.
                            output.TransType = ls_transType == "D" ? TransType.Cancel : TransType.Return;
                            mis.TransCode = "A1";
                            mis.TransType = "1";//扫码支付
                            mis.Mis_Trace = Util.fun(ls_parm[2], 6, '0', true);
                        }
                        else
                        {
                            output.MessageText = "未知交易类型";
                            return output;
                        }
                    }
                    else
                    {
                        output.MessageText = "退货信息异常";
                        return output;
                    }
                    break;
                // Confirmation sends ReferenceNo as the trace value. TransCode 16 is set only when
                // ReferenceNo is non-empty.
                case "M":// 预授权确认消息
                    if (input.ReferenceNo.Length > 0)
                    {
                        mis.TransCode = "16";
                        mis.TransType = "0";//普通交易

                        mis.Mis_Trace = Util.fun(input.ReferenceNo, 6, '0', true);
                    }
                    break;
                // Batch settlement sends code 50 with a blank trace and the amount field still
                // carrying input.Amount.
                case "0":	//--批结算
                    //	继续加送EOD
                    mis.TransCode = "50";
                    mis.TransType = "0";//普通交易

                    //刷卡机流水
                    mis.Mis_Trace = Util.fun("", 6, ' ', true);
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            // Fields are joined in declaration order with no separators, so each position depends
            // on every width before it. Every TransCode used here has 2 characters and TransType
            // has 1, so the receipt number starts at offset 3, the response code at 41 and the
            // card number at 78.
            strMIS = mis.TransCode + mis.TransType + mis.ReceiptNo + mis.TransAmount + mis.TransDate + mis.TransTime +
                mis.ApprovalCode + mis.ECRResponseCode + mis.TerminalID + mis.MerchantID + mis.ReferenceNo + mis.Card_no +
                mis.Reserve + mis.Mis_Trace;

            // The builder starts with the text of Util.Space(1024), which gives the native call a
            // preallocated buffer to write into.
            StringBuilder DownString = new StringBuilder(Util.Space(1024));
            try
            {
                // Removing the old slip first ensures that any print file found afterwards belongs
                // to this exchange.
                if (File.Exists(lstrFile)) { File.Delete(lstrFile); }
                GLog.WriteLog("传入参数:" + strMIS);
                CARD_COMM("c:\\landi\\", strMIS, DownString);
                string ls_down = DownString.ToString();
                // The card-number field is masked before logging, replacing characters 78 to 117
                // with '*'. For a 200-character reply the log shows 78 characters, 40 stars, then
                // everything from offset 118. For a 100-character reply it shows 78 characters and
                // 22 stars.
                if (ls_down.Length > 78)
                {
                    ls_down = ls_down.Substring(0, 78) + new string('*', Math.Min(40, ls_down.Length - 78)) + (ls_down.Length > 118 ? ls_down.Substring(118) : "");
                }
                GLog.WriteLog("传出参数:" + ls_down.Trim());

            }
            catch (Exception ex)
            {
                GLog.WriteLog("银联接口异常：" + ex.Message);
                output.MessageText = "银联接口异常：" + ex.Message;
                return output;
            }
            if (DownString.ToString().Length > 0)
            {
                // The reply is re-encoded as GB2312, so the offsets below count bytes and each
                // Chinese character takes two. The offsets match the request layout: code 41 (2),
                // terminal 43 (8), merchant 51 (15), reference 66 (12), card 78 (40), trace 150
                // (6).
                Encoding isoEncoding = Encoding.GetEncoding("GB2312");

                byte[] isobyte = isoEncoding.GetBytes(DownString.ToString());
                string responseCode = isoEncoding.GetString(isobyte, 41, 2).Trim();
                if (responseCode == "00")
                {
                    string lstrReceiptNo = isoEncoding.GetString(isobyte, 3, 6).Trim();	//票据号
                    // Payments and refunds copy card, reference and terminal data into the result.
                    // Confirmation and settlement fall to the else branch, which sets a zero
                    // amount and a placeholder card number.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        string cardNo = isoEncoding.GetString(isobyte, 78, 40).Trim();		//卡号
						string referenceNo = isoEncoding.GetString(isobyte, 66, 12).Trim();	//参考号
						string misTrace = isoEncoding.GetString(isobyte, 150, 6).Trim();	//刷卡机流水
						string lstrMemo = "";									//备注
						// For a bank card, an empty card number becomes nineteen 9s and a longer
						// one is cut to 19 characters. Memo becomes label/receipt/reference/trace,
						// for example label/000123/123456789012/140509, which is the order the
						// refund branch reads back as parts 1, 2 and 3.
						if (ls_bankNo == "银行卡")
                        {
                            if (cardNo.Length == 0)	//卡号为空
                            {
                                cardNo = "9999999999999999999";
                            }
                            if (cardNo.Length > 19)
                            {
                                cardNo = cardNo.Substring(0, 19);
                            }
                            lstrMemo = ls_bankNo + "/" + lstrReceiptNo + "/" + referenceNo + "/" + misTrace;
                        }
                        else
                        {
                            // For a scan payment, the content of the card field becomes Memo part
                            // 1 and the trace part 2, and CardNo is replaced by the placeholder.
                            lstrMemo = ls_bankNo + "/" + cardNo + "/" + misTrace;
                            cardNo = "9999999999999999999"; //卡号为空
                        }
                        output.Response = 1;
                        output.CardNo = cardNo;
                        // The amount echoes the request rather than being parsed from the reply.
                        output.Amount = input.Amount;
						output.ReferenceNo = referenceNo;
						output.MerchantNo = isoEncoding.GetString(isobyte, 51, 15).Trim();
                        output.TerminalNo = isoEncoding.GetString(isobyte, 43, 8).Trim();
                        output.PrintFile = lstrFile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = lstrMemo;
                        output.MessageText = "";
                    }
                    else
                    {
                        output.Response = 1;
                        output.CardNo = "9999999999999999999";
                        output.Amount = 0; 
                        output.ReferenceNo = "";
                        output.PrintFile = lstrFile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }

                    // OperDate must be set before the slip is written, because WritePrintFiles
                    // prints it.
                    output.OperDate = DateTime.Now;
                    //判断打印小票文件是否生成，若未生成，则由银行POS写打印文件
                    if (WritePrintFiles(output, lstrReceiptNo, input.FlowNo))
                    {
                        // WritePrintFiles is attempted on every 00 reply. If writing fails,
                        // PrintFile keeps lstrFile, which names the same file.
                        output.PrintFile = "BankPrint.txt";
                    }
                }
                else
                {
                    // The failure message carries only the two-character response code.
                    output.Response = 0;
                    output.MessageText = "返回码:" + responseCode + ",详细信息如下:\r\n" + "交易失败";
                }
            }
            else
            {
                output.MessageText = "刷卡机返回信息为空,请核对顾客的付款信息";
                return output;
            }
            return output;
        }

        /// <summary>
        /// Builds a fixed-layout slip from the already filled result: merchant number, operator, a
        /// type line, the receipt number parsed from the reply, and the flow number passed to
        /// Util.fun with width 6 and pad '0'. It also includes OperDate, the amount with two
        /// decimals, and Memo. The method returns true only when the file write completes.
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint, string flowNo)
        {
            //打印区
            string strPrintMemo = "\r\n\r\n";
            strPrintMemo = strPrintMemo + "          工行签购单           \r\n";
            strPrintMemo = strPrintMemo + "------------------------------" + "\r\n";
            strPrintMemo = strPrintMemo + "商户编号(TERMINAL NAME)：" + "\r\n";
            strPrintMemo = strPrintMemo + "　　" + input.MerchantNo + "\r\n";
            strPrintMemo = strPrintMemo + "操作员号(OPERATOR NO)：" + "\r\n";
            strPrintMemo = strPrintMemo + "　　" + input.OperID + "\r\n";
            strPrintMemo = strPrintMemo + "交易类型(TRANS TYPE)：" + "\r\n";
            // Cancel and Return both print the refund wording. Any other type, such as a
            // confirmation, prints the generic line.
            if(input.TransType == TransType.Pay) { strPrintMemo = strPrintMemo + "　　消费付款" + "\r\n"; }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return) { strPrintMemo = strPrintMemo + "　　退款" + "\r\n"; }
            else { strPrintMemo = strPrintMemo + "　　其它交易" + "\r\n"; }
            strPrintMemo = strPrintMemo + "票据号(VOUCHER NO)：" + "\r\n";
            strPrintMemo = strPrintMemo + "　　" + strPrint + "\r\n";
            strPrintMemo = strPrintMemo + "收银流水号：" + "\r\n";
            strPrintMemo = strPrintMemo + "　　" + Util.fun(flowNo,6,'0',true) + "\r\n";
            strPrintMemo = strPrintMemo + "日期时间(DATE/TIME)：" + "\r\n";
            // OperDate uses the default DateTime text form, so its layout follows the current
            // culture.
            strPrintMemo = strPrintMemo + "　　" + input.OperDate + "\r\n";
            strPrintMemo = strPrintMemo + "金额(AMOUNT)：" + "\r\n";
            strPrintMemo = strPrintMemo + "　　" + input.Amount.ToString("0.00") + "\r\n";
            strPrintMemo = strPrintMemo + "备注：" + "\r\n";
            strPrintMemo = strPrintMemo + "　　" + input.Memo + "\r\n";
            strPrintMemo = strPrintMemo + "\r\n";
            strPrintMemo = strPrintMemo + "------------------------------" + "\r\n";
            strPrintMemo = strPrintMemo + "\r\n";
            strPrintMemo = strPrintMemo + "\r\n";
            strPrintMemo = strPrintMemo + "\r\n";
            strPrintMemo = strPrintMemo + "\r\n";
            strPrintMemo = strPrintMemo + "\r\n";
            strPrintMemo = strPrintMemo + "\r\n";

            //写文件
            try
            {
                // FileMode.Create truncates an existing BankPrint.txt or creates a new one. The
                // text is encoded as GB2312, the same encoding used to decode the terminal reply.
                // Any exception makes the method return false.
                FileStream mystream = File.Open("BankPrint.txt", FileMode.Create);
                byte[] buf = Encoding.GetEncoding("GB2312").GetBytes(strPrintMemo);
                mystream.Write(buf, 0, buf.Length);
                mystream.Flush();
                mystream.Close();
                mystream.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
