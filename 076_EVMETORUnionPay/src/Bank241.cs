/*
 * Bank241 turns a cashier request into one call to a native MIS payment library that exchanges
 * GB2312-declared XML strings. Request maps each transaction type to a one-letter code. CallMeth
 * then works out the payment channel: it can show selection dialogs, read the refund Memo, or look
 * up an order-history file. It fills an MIS_POS_STR and serializes it with SetXML before calling
 * softpay. It parses the SPOS reply into a BankParm. For pay and refund, the Memo it returns uses
 * a slash-separated layout that the refund branch later splits back into original-transaction
 * fields.
 */
using System;
using System.Text;
using System.Xml;
using EVMETOR.UnionPay;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    public class Bank241 : BankBase
    {
        public Bank241()
        {
            // BankCode and BankName identify this implementation to the BankBase machinery.
            // NeedRefNo false means no reference number is asked for before a request.
            BankCode = "241";
            BankName = "北京亚大MIS接口XMLV1.3";
            NeedRefNo = false; //是否需要输入交易参考号
        }
        //DLL
        [DllImport("C:\\bmp\\libmpos.dll")]
        static extern int softpay(StringBuilder ls_str_in, StringBuilder ls_str_out);
        /// <summary>
        /// Each field has an XML element of the same name in SetXML. A field left null or empty is
        /// omitted from the request, so a new struct only sends what a branch sets.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string TranType;   //交易类型            "C"
            public string Amount;     //交易金额            "12"
            public string DctAmount;  //减免金额            "0"
            public string CardNo;     //主帐号              ""
            public string Expire;     //卡有效期            ""
            public string CardName;   //持卡人姓名           ""
            public string CardType;   //卡类型              ""
            public string RetCode;    //应答码              ""
            public string RetMsg;     //应答信息            ""
            public string MerchantNo; //商户号              ""
            public string TerminalNo; //终端号              ""
            public string BatchNo;    //批次号              ""
            public string TraceNo;    //凭证号              ""
            public string SysRRN;     //系统参考号          ""
            public string AuthNo;     //授权号              ""
            public string InvoiceNo;  //票据/交易流水号      ""
            public string TranDate;   //交易日期           ""
            public string TranTime;   //交易时间           ""
            public string TableNo;    //餐台号            ""
            public string OperNo;     //操作员号           ""
            public string PayCh;      //通道上送           1：银联 0：用户终端
            public string Append1;    //保留付字段         ""
            public string Append2;    //保留付字段         ""
            public string Append3;    //保留付字段         ""
            public string OrderNo;    //微支付接口订单号   ""
            public string QrCode;     //条码                  ""
            public string OutTradeNo; //微支付接口商户订单号   ""
            public string TranNum;    //微支付交易业务码       ""

            /// <summary>
            /// The Og fields carry data from the original transaction. Only the refund, reprint and
            /// wallet query/confirm branches fill them.
            /// </summary>
            public string OgInvoiceNo;//(原)票据_报文域39      ""
            public string OgTraceNo;  //(原)凭证流水号/MIS流水 ""
            public string OgAuthNo;   //(原)授权号              ""
            public string OgPayNo;    //(原)扫码付款流水号      ""
            public string OgTranDate; //(原)交易日期            ""
            public string OgTranTime; //(原)交易时间            ""
            public string OgOrderNo;  //(原)微支付订单号        ""
            public string OgTranNum;  //(原)微支付订单交易码     ""
        }

        private bool isQRInfo = false;
        /// <summary>
        /// POS请求
        /// </summary>
        /// <param name="input">输入参数的实体类</param>
        /// <returns>BankParm</returns>
        public override BankParm Request(BankParm input)
        {
            // Reprint-last and reprint-this-transaction share the same code. Any type not listed
            // here returns a BankParm with Response left at its default and only a message set.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
               
                case TransType.Query: //金额查询
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.lookup:
                    return CallMeth(input, "F");
                case TransType.Reset:
                    return CallMeth(input, "J");
                case TransType.Comfirm:
                    return CallMeth(input, "H");
                case TransType.QueryLast:
                    return CallMeth(input, "T");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// ls_transType 交易类型
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {

            // Response starts at 0 and is set to 1 only when the reply RetCode is "00". Every
            // early return therefore reports failure.
            BankParm output = new BankParm();
            output.Response = 0;
            MIS_POS_STR MISPOSStr = new MIS_POS_STR();
            string requestXml = "";
            string ls_qr_in = "";
            // This builder is the output buffer handed to softpay, created with an initial
            // capacity of 2000 characters.
            StringBuilder lsMsgrec= new StringBuilder(2000) ;
            // payType and ls_qr_in hold the payment-method label. ls_qr_in is set only on the pay
            // path and is later written as the first Memo segment. outStr "02" marks a
            // scanned-code payment and "01" a card or administrative request.
            string payType = "";
            string outStr = "";
            #region "获取支付类型"
            string bankNo = string.Empty;

            // AutoFlag "2" on a payment lets the cashier pick card or code in a dialog. An empty
            // choice cancels the transaction. Picking the card clears PayCode, so the next block
            // classifies the payment as a card.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 choose = new FrmBankchoose146(ls_transType == "C");
                choose.ShowDialog();
                bankNo = choose.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    output.MessageText = "收银员取消交易!";
                    return output;
                }
                if (bankNo == "银行卡")
                {
                    input.PayCode = "";
                    outStr = "01";
                }
                else
                {
                    input.PayCode = choose.QrCode;
                    outStr = "02";
                }

            }

            // An empty PayCode means a bank card. Otherwise Util.confirmPayType classifies the
            // scanned code. Only the Alipay, WeChat and UnionPay-code labels are accepted, and any
            // other result returns an error before anything is sent.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    payType = "银联卡";
                    ls_qr_in = "银联卡";
                    outStr = "01";
                }
                else
                {
                    outStr = "02";
                    payType = Util.confirmPayType(input.PayCode);

                    if (string.IsNullOrEmpty(payType) || payType=="")
                    {
                        output.MessageText = "只支持微信支付宝银联二维码！";
                        return output;
                    }
                    if (payType == "支付宝")
                    {
                        ls_qr_in = "支付宝";
                    }
                    else if (payType == "微信")
                    {
                        ls_qr_in = "微信";
                    }
                    else if (payType == "银联码")
                    {
                        ls_qr_in = "银联二维码";
                    }
                    else
                    {
                        output.MessageText = "只支持微信支付宝银联二维码！";
                        return output;
                    }
                }
            }
            #endregion
            #region "退货判断付款类型"
            // For cancel and refund, the payment label is the first slash segment of the Memo
            // produced by a successful payment. Memo must be non-null here, because this split
            // runs before the try block.
            if (ls_transType == "D" || ls_transType == "R")
            {
                string[] arrRes = input.Memo.Split('/');//支付类型/授权号/流水号/金额

                payType = arrRes[0];
                if (payType == "银联卡")
                {
                    outStr = "01";
                }
                else
                {
                    outStr = "02";
                }
            }
            #endregion
            // Query, print, sign-in, settlement and wallet query/confirm requests always go out as
            // the non-code kind.
            if (ls_transType == "I" || ls_transType == "0"
                || ls_transType == "P" || ls_transType == "A"
                || ls_transType == "F" || ls_transType == "J" || ls_transType == "H"
                || ls_transType == "T")
            {
                outStr = "01";
            }

            // PayCode "11" on a payment does not pay. It looks for today's order-history file
            // under log\UnionPayHistoryOrder next to the assembly.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The file date is taken from UTC plus eight hours. The name depends on that
                // offset and not on the machine's time zone.
                DateTime time = DateTime.UtcNow.AddHours(8);
                String fileName = "UnionPayHistoryOrder_" + time.ToString("yyyy-MM-dd") + ".txt";
                String logPath = System.IO.Path.GetDirectoryName((Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName));
                String filepath = logPath + "\\log\\UnionPayHistoryOrder\\" + fileName;
                bool isExists = System.IO.File.Exists(filepath);
                if (isExists)
                {
                    FormVerification frmv = new FormVerification();
                    frmv.ShowDialog();
                    String resinfoo = frmv.retinfo;
                    GLog.WriteLog($"银联接口查询结果,选中:{resinfoo}");
                    if (String.IsNullOrEmpty(resinfoo))
                    {
                        output.MessageText = "没有选择订单进行相应查询！";
                        return output;
                    }
                    // The chosen entry is pipe-separated. Element 0 becomes the Memo, element 1
                    // must equal the amount with two decimals (12.5 gives "12.50"), and element 3
                    // becomes the PayCode. An empty element 3 means a card entry, which is
                    // rejected.
                    string[] resInfoArray = resinfoo.Split('|');
                    if (input.Amount.ToString("F2") == resInfoArray[1])
                    {
                        // The type is switched to "M" here. No branch of the switch below handles
                        // "M".
                        ls_transType = "M";
                        input.Memo = resInfoArray[0];
                        input.PayCode = resInfoArray[3];
                        GLog.WriteLog($"银联接口查询结果,接口订单号{input.Memo}");
                        if (string.IsNullOrEmpty(resInfoArray[3]))
                        {
                            outStr = "01";
                            output.MessageText = "刷卡不支持核销！";
                            return output;
                        }
                        else
                        {
                            outStr = "02";
                        }




                    }
                    else
                    {
                        output.MessageText = "金额不一样，无需异常订单查询！";
                        return output;
                    }
                }
                else
                {
                    output.MessageText = "输入条码错误！";
                    return output;
                }





            }


            // Table number and operator number are set for every request type, so both always
            // appear in the XML when non-empty.
            MISPOSStr.TableNo = input.PosID;
            MISPOSStr.OperNo = input.OperID;
            // The native library produces this receipt file. On success its path is returned as
            // PrintFile.
            String printFile = @"C:\bmp\PRINT.txt";
            try
            {
                switch (ls_transType)
                {
                    
                    case "C":
                        {
                            output.TransType = TransType.Pay;
                            // The amount is converted to integer cents and left-padded to 12
                            // digits. For example, 12.34 becomes 1234, then "000000001234".
                            // Convert.ToInt32 rounds any fraction of a cent.
                            int i = Convert.ToInt32(input.Amount * 100);
                            MISPOSStr.Amount = i.ToString().PadLeft(12, '0');
                            MISPOSStr.TranType = "00";
                            // Only a scanned-code payment sends the code itself. A card payment
                            // sends just type, amount, table and operator.
                            if (outStr == "02")
                            {
                                MISPOSStr.QrCode = input.PayCode;// 记录扫描金额码
                            }

                            break;
                        }
                    case "D":
                    case "R":
                        {
                            // Cancel and refund are handled identically and both report
                            // TransType.Cancel.
                            output.TransType = TransType.Cancel;

                            DateTime NowDate = DateTime.Now;
                            DateTime DateTimeNowDate = NowDate.Date;
                            DateTime DateTimeArray = input.OperDate.Date;
                            string TimeArray = DateTimeArray.ToString("yyyyMMdd");

                            int i = Convert.ToInt32(input.Amount * 100);
                            string fee = i.ToString().PadLeft(12, '0');
                            // The indices follow the Memo built on payment success. Segments 1 to
                            // 6 are read unconditionally, so a Memo with fewer than seven segments
                            // throws. The outer catch then turns that into an interface error
                            // message.
                            string[] arrRes = input.Memo.Split('/');//支付类型/授权号/流水号/票据号/支付流水号/交易日期/交易时间/金额
                            string ls_payType = arrRes[0].ToString().Trim();
                            string ls_authNo = arrRes[1].ToString().Trim();
                            string ls_traceNo = arrRes[2].ToString().Trim();
                            string ls_invoiceNo = arrRes[3].ToString().Trim();
                            string ls_PayNo = arrRes[4].ToString().Trim();
                            string ls_date = arrRes[5].ToString().Trim();
                            string ls_time = arrRes[6].ToString().Trim();
                            LogWriter.WriteLog("交易方式："+ ls_payType+" |授权号："+ ls_authNo+" |流水号："+ ls_traceNo +" |票据号："+ ls_invoiceNo+ " |付款凭证号" + ls_PayNo + " |交易日期" + ls_date, false);


                            MISPOSStr.TranType = "01";//退货
                            int feeAmo = Convert.ToInt32(input.Amount * 100);
                            MISPOSStr.Amount = feeAmo.ToString().PadLeft(12, '0');
                            // The day count is today's date minus the date of the original
                            // operation. Both dates are truncated to midnight, so the difference
                            // is a whole number of days.
                            int ls_DTypeJL = 0;
                            //判断退货类型
                            switch (ls_payType)
                            {
                                case "银联卡":
                                    {
                                        // A sale made today gives 0 and takes the same-day path. A
                                        // sale from yesterday gives 1, and a future OperDate gives
                                        // a negative number. Both of those use the "05" path with
                                        // the original trace, authorization, date and time.
                                        ls_DTypeJL =Convert.ToInt32( (DateTimeNowDate - DateTimeArray).TotalDays);
                                        if (ls_DTypeJL >= 0 && ls_DTypeJL < 1)
                                        {
                                            // A same-day card refund must be for the whole
                                            // original amount. Segment 7 holds the 12-digit padded
                                            // amount from the payment, so refunding 5.00 of a
                                            // 12.34 sale ("000000000500" against "000000001234")
                                            // is refused.
                                            if (arrRes[7] != MISPOSStr.Amount)
                                            {
                                                GLog.WriteLog("当天非整单,无法退货！");
                                                output.MessageText = "当天非整单,无法退货！";
                                                return output;
                                            }
                                            MISPOSStr.TranType = "01";
                                            // The same-day request identifies the original by
                                            // invoice number only.
                                            MISPOSStr.OgInvoiceNo = ls_invoiceNo;//原票据号
                                        }
                                        else
                                        {
                                            MISPOSStr.TranType = "05";
                                            MISPOSStr.OgTraceNo = ls_traceNo;//原凭证号
                                            MISPOSStr.OgAuthNo = ls_authNo;  //原授权号
                                            MISPOSStr.OgTranDate = ls_date;  //原交易日期
                                            MISPOSStr.OgTranTime = ls_time;  //原交易时间
                                        }
                                        break;
                                    }
                                case "支付宝":
                                // WeChat and Alipay refunds always use "05" with the original
                                // order number from Memo segment 4, whatever the day count.
                                case "微信":
                                    {
                                        //当天/以前的天数通过原微支付订单号退货
                                        ls_DTypeJL = Convert.ToInt32((DateTimeNowDate - DateTimeArray).TotalDays);

                                        MISPOSStr.TranType = "05";               //退货
                                        MISPOSStr.OgOrderNo = ls_PayNo;  //原订单号
                                        break;
                                    }
                                case "银联二维码":
                                    {
                                        // UnionPay QR refunds follow the card rule. The later-day
                                        // request also sends the original scan payment number.
                                        ls_DTypeJL = Convert.ToInt32((DateTimeNowDate - DateTimeArray).TotalDays);
                                        if (ls_DTypeJL >= 0 && ls_DTypeJL < 1)
                                        {
                                            if (arrRes[7] != MISPOSStr.Amount)
                                            {
                                                GLog.WriteLog("当天非整单,无法退货！");
                                                output.MessageText = "当天非整单,无法退货！";
                                                return output;
                                            }

                                            MISPOSStr.TranType = "01";//银联报文类型
                                            MISPOSStr.OgInvoiceNo = ls_invoiceNo;//原票据号
                                        }
                                        else
                                        {
                                            MISPOSStr.TranType = "05";//银联报文类型
                                            MISPOSStr.OgTraceNo = ls_traceNo;//原凭证号
                                            MISPOSStr.OgAuthNo = ls_authNo;  //原授权号
                                            MISPOSStr.OgTranDate = ls_date;  //原交易日期
                                            MISPOSStr.OgTranTime = ls_time;  //原交易时间
                                            MISPOSStr.OgPayNo = ls_PayNo;    //原扫码付款流水号
                                        }
                                        break;
                                    }
                                default:
                                    // Any other payment label in the Memo, including an empty one,
                                    // stops the refund before the library is called.
                                    output.MessageText = "交易类型不正确！";
                                    return output;
                            }
                            break;
                        }
                    case "I"://查询,输入参数为空
                        {
                            output.TransType = TransType.Query;
                            MISPOSStr.TranType = "02";
                            // Requests without an amount still send twelve zeros, so the Amount
                            // element is always present.
                            MISPOSStr.Amount = "000000000000";

                            break;
                        }
                    case "P":
                        {
                            output.TransType = TransType.PrintLast;
                            MISPOSStr.TranType = "15";
                            MISPOSStr.Amount = "000000000000";
                            // Reprint takes the first 6 characters of the reference number as the
                            // original invoice. A reference shorter than 6 characters is left-padded
                            // with zeros, and an empty one sends "000000".
                            if (input.ReferenceNo.Length > 0)
                            {
                                MISPOSStr.OgInvoiceNo = input.ReferenceNo.PadLeft(6, '0').Substring(0, 6); 
                            }
                            else
                            {
                                MISPOSStr.OgInvoiceNo = "000000";
                            }
                            break;
                        }
                    case "F":
                        {
                            output.TransType = TransType.Settle;
                            MISPOSStr.TranType = "17";
                            MISPOSStr.Amount = "000000000000";
                            // The dialog's "01" is sent as PayCh "0" and "02" as PayCh "1". Any
                            // other non-empty value leaves PayCh unset, so the element is omitted.
                            FrmBankchoose241 choose = new FrmBankchoose241();
                            choose.ShowDialog();
                            var select = choose.bankNo;
                            if (string.IsNullOrEmpty(select))
                            {
                                // Closing the dialog without a choice shows a message box and
                                // returns a failed result without calling the library.
                                MessageBox.Show("未选择交易方式！");
                                return output;
                            } 
                            if (select == "01")
                            {
                                MISPOSStr.PayCh = "0";
                            }
                            else if (select == "02")
                            {
                                MISPOSStr.PayCh = "1";
                            }

                            break;
                        }

                    case "T":
                        {
                            output.TransType = TransType.Settle;
                            MISPOSStr.TranType = "16";
                            MISPOSStr.Amount = "000000000000";
                            FrmBankchoose241 choose = new FrmBankchoose241();
                            choose.ShowDialog();
                            var select = choose.bankNo;
                            if (string.IsNullOrEmpty(select))
                            {
                                MessageBox.Show("未选择交易方式！");
                                return output;
                            }
                            if (select == "01")
                            {
                                MISPOSStr.PayCh = "0";
                            }
                            else if (select == "02")
                            {
                                MISPOSStr.PayCh = "1";
                            }
                            break;
                        }

                    case "J":
                        {
                            output.TransType = TransType.Settle;
                            MISPOSStr.TranType = "74";
                            MISPOSStr.Amount = "000000000000";
                            // The wallet query number typed into this dialog is sent as OgTranNum.
                            FrmBankchoose241query choose = new FrmBankchoose241query();
                            choose.ShowDialog();
                            var select = choose.bankNo;
                            if (string.IsNullOrEmpty(select))
                            {
                                MessageBox.Show("未录入相关微支查询信息！");
                                return output;
                            }
                            MISPOSStr.OgTranNum = select;
                            break;
                        }
                    case "H":
                        {
                            output.TransType = TransType.Settle;
                            MISPOSStr.TranType = "75";
                            MISPOSStr.Amount = "000000000000";
                            // The order number typed into this dialog is sent as OgOrderNo.
                            FrmBankchoose241query2 choose = new FrmBankchoose241query2();
                            choose.ShowDialog();
                            var select = choose.bankNo;
                            if (string.IsNullOrEmpty(select))
                            {
                                MessageBox.Show("未录入相关微支补登信息！");
                                return output;
                            }
                            MISPOSStr.OgOrderNo = select;
                            break;
                        }
                    case "0":
                        {
                            output.TransType = TransType.Settle;
                            MISPOSStr.TranType = "18";
                            MISPOSStr.Amount = "000000000000";

                            break;
                        }
                    default:
                        output.MessageText = "没有此交易类型";
                        return output;
                }
                // The old receipt is removed before each call so that a file left by an earlier
                // transaction is not reported as this one's receipt.
                if (File.Exists(printFile))
                {
                    File.Delete(printFile);
                }
                string retInfo = "";
                // Failures while building the XML or calling into the library, such as the DLL or
                // entry point not being found, are reported here with their message.
                try
                {
                     requestXml = SetXML(MISPOSStr);
                    LogWriter.WriteLog("银联接口请求参数:" + requestXml, false);

                    StringBuilder lsMsgin = new StringBuilder(requestXml, 1500);
                    
                    softpay(lsMsgin, lsMsgrec);
                     retInfo = lsMsgrec.ToString();
                }
                catch (Exception ex)
                {
                    GLog.WriteLog($"银联接口异常，{ex.Message}");
                    output.MessageText = "银联接口异常，" + ex.Message;
                    return output;
                }

                LogWriter.WriteLog("银联接口返回参数:" + retInfo, false);
                // An empty reply buffer is treated as a failure before any parsing is tried.
                if (retInfo.Length < 1)
                {
                    output.MessageText = "银联接口返回信息为空！";
                    return output;
                }
                //解析返回的xml 
                XmlDocument xmlDoc = new XmlDocument();
                // A reply that is not well-formed XML throws, and the outer catch reports it.
                xmlDoc.LoadXml(retInfo);
                XmlNode node = xmlDoc.SelectSingleNode("SPOS/RetCode");
                string RetCode;
                if (node != null)
                {
                    RetCode = node.InnerText;
                }
                else { RetCode = string.Empty; }
                // Only RetCode "00" counts as success. A missing RetCode element gives an empty
                // code and falls into the failure branch.
                if (RetCode == "00")
                {
                    // Only pay, cancel and refund extract transaction details. Each missing
                    // element becomes an empty string.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        node = xmlDoc.SelectSingleNode("SPOS/CardNo");
                        string CardNo = "";
                        if (node != null)
                        {
                            CardNo = node.InnerText.Trim();
                        }
                        else { CardNo = string.Empty; }
                        if (CardNo.Length == 0)
                        {
                            // When no card number comes back, as with code payments, this fixed
                            // placeholder is used instead.
                            CardNo = "9999999999999999999";
                        }
                        node = xmlDoc.SelectSingleNode("SPOS/InvoiceNo");
                        string InvoiceNo = "";
                        if (node != null)
                        {
                            InvoiceNo =node.InnerText.Trim();
                        }
                        else { InvoiceNo = string.Empty; }

                        node = xmlDoc.SelectSingleNode("SPOS/AuthNo");
                        string AuthNo = "";
                        if (node != null)
                        {
                            AuthNo =node.InnerText.Trim();
                        }
                        else { AuthNo = string.Empty; }

                        node = xmlDoc.SelectSingleNode("SPOS/TraceNo");
                        string TraceNo = "";
                        if (node != null)
                        {
                            TraceNo =node.InnerText.Trim();
                        }
                        else { TraceNo = string.Empty; }

                        node = xmlDoc.SelectSingleNode("SPOS/TranDate");
                        string etc_Day = "";
                        if (node != null)
                        {
                            etc_Day =node.InnerText.Trim();
                        }
                        else { etc_Day = string.Empty;}

                        node = xmlDoc.SelectSingleNode("SPOS/TranTime");
                        string etc_Time = "";
                        if (node != null)
                        {
                            etc_Time =node.InnerText.Trim();
                        }
                        else { etc_Time = string.Empty; }
                        string WXAliPayNO = "";

                        // ls_qr_in is filled only on the pay path, so on cancel and refund neither
                        // branch runs and the payment number stays empty. UnionPay QR takes PayNo,
                        // while WeChat and Alipay take OrderNo.
                        if (ls_qr_in== "银联二维码")
                        {
                            //银联二维码：取PayNo（扫码付款流水号）作为付款流水号
                            //退货用：WXAliPayNO  
                            node = xmlDoc.SelectSingleNode("SPOS/PayNo");
                            if (node != null)
                            {
                                WXAliPayNO = node.InnerText.Trim();
                            }
                            else { WXAliPayNO = string.Empty; }
                        }
                        else if(ls_qr_in == "微信" || ls_qr_in == "支付宝")
                        {
                            node = xmlDoc.SelectSingleNode("SPOS/OrderNo");
                            if (node != null)
                            {
                                WXAliPayNO = node.InnerText.Trim();
                            }
                            else { WXAliPayNO = string.Empty; }
                            //使用微支付订单号
                        }

                        output.Response = 1;
                        output.CardNo = CardNo;
                        output.Amount = input.Amount;
                        output.ReferenceNo = "123456";
                        //作为归档文件
                        output.PrintFile = printFile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        // The layout is label/auth/trace/invoice/payment number/date/time/padded
                        // amount, the same order the refund branch splits. For example, a card
                        // sale of 12.34 yields "银联卡/A/T/I//D/H/000000001234", with an empty fifth
                        // segment.
                        output.Memo = ls_qr_in + "/" + AuthNo + "/" + TraceNo + "/" + InvoiceNo + "/" + WXAliPayNO + "/" + etc_Day + "/" + etc_Time + "/" + MISPOSStr.Amount;
                        output.MessageText = "";
                    }
                    else
                    {
                        // Successful non-payment requests also report Response 1, but with zero
                        // amount and an empty Memo.
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0;
                        output.ReferenceNo = "";
                        //作为归档文件
                        output.PrintFile = printFile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }
                }
                else
                {
                    // The failure message is the raw RetCode followed directly by RetMsg, with no
                    // separator.
                    node = xmlDoc.SelectSingleNode("SPOS/RetMsg");
                    string RetMsg = "";
                    if (node != null)
                    {
                        RetMsg=node.InnerText;
                    }
                    else { RetMsg = string.Empty; }
                    output.MessageText = "交易失败，响应信息：" + RetCode + RetMsg;
                }
            }
            catch (Exception e)
            {
                // This catches anything thrown after the channel checks, such as bad Memo segments
                // or XML parsing errors, and returns with Response still 0.
                output.MessageText = "银联接口异常:" + e.Message; return output;
            }
            return output;
        }
        /// <summary>
        /// Builds the request by string concatenation in a fixed element order inside one SPOS
        /// root. The order is type and amount, then Og fields, wallet fields, the remaining card
        /// fields and finally the Append fields. Values are inserted as they are. A card payment of
        /// 12.34 becomes TranType 00, Amount 000000001234, then TableNo and OperNo.
        /// </summary>
        public string SetXML(MIS_POS_STR strin)
        {
            string _retstrin = String.Empty;
            _retstrin = @"<?xml version=""1.0"" encoding=""GB2312""?>";
            _retstrin += @"<SPOS>";
            if (!String.IsNullOrEmpty(strin.TranType))
                _retstrin += @"<TranType>" + strin.TranType + @"</TranType>";
            if (!String.IsNullOrEmpty(strin.Amount))
                _retstrin += @"<Amount>" + strin.Amount + @"</Amount>";

            if (!String.IsNullOrEmpty(strin.OgTranNum))
                _retstrin += @"<OgTranNum>" + strin.OgTranNum + @"</OgTranNum>";

            if (!String.IsNullOrEmpty(strin.OgInvoiceNo))
                _retstrin += @"<OgInvoiceNo>" + strin.OgInvoiceNo + @"</OgInvoiceNo>";
            if (!String.IsNullOrEmpty(strin.OgTraceNo))
                _retstrin += @"<OgTraceNo>" + strin.OgTraceNo + @"</OgTraceNo>";
            if (!String.IsNullOrEmpty(strin.OgAuthNo))
                _retstrin += @"<OgAuthNo>" + strin.OgAuthNo + @"</OgAuthNo>";
            if (!String.IsNullOrEmpty(strin.OgPayNo))
                _retstrin += @"<OgPayNo>" + strin.OgPayNo + @"</OgPayNo>";
            if (!String.IsNullOrEmpty(strin.OgOrderNo))
                _retstrin += @"<OgOrderNo>" + strin.OgOrderNo + @"</OgOrderNo>";
            if (!String.IsNullOrEmpty(strin.OgTranDate))
                _retstrin += @"<OgTranDate>" + strin.OgTranDate + @"</OgTranDate>";
            if (!String.IsNullOrEmpty(strin.OgTranTime))
                _retstrin += @"<OgTranTime>" + strin.OgTranTime + @"</OgTranTime>";

            if (!String.IsNullOrEmpty(strin.OrderNo))
                _retstrin += @"<OrderNo>" + strin.OrderNo + @"</OrderNo>";
            if (!String.IsNullOrEmpty(strin.QrCode))
                _retstrin += @"<QrCode>" + strin.QrCode + @"</QrCode>";
            if (!String.IsNullOrEmpty(strin.OutTradeNo))
                _retstrin += @"<OutTradeNo>" + strin.OutTradeNo + @"</OutTradeNo>";
            if (!String.IsNullOrEmpty(strin.TranNum))
                _retstrin += @"<TranNum>" + strin.TranNum + @"</TranNum>";


            if (!String.IsNullOrEmpty(strin.DctAmount))
                _retstrin += @"<DctAmount>" + strin.DctAmount + @"</DctAmount>";
            if (!String.IsNullOrEmpty(strin.CardNo))
                _retstrin += @"<CardNo>" + strin.CardNo + @"</CardNo>";
            if (!String.IsNullOrEmpty(strin.Expire))
                _retstrin += @"<Expire>" + strin.Expire + @"</Expire>";
            if (!String.IsNullOrEmpty(strin.CardName))
                _retstrin += @"<CardName>" + strin.CardName + @"</CardName>";
            if (!String.IsNullOrEmpty(strin.CardType))
                _retstrin += @"<CardType>" + strin.CardType + @"</CardType>";
            if (!String.IsNullOrEmpty(strin.RetCode))
                _retstrin += @"<RetCode>" + strin.RetCode + @"</RetCode>";
            if (!String.IsNullOrEmpty(strin.RetMsg))
                _retstrin += @"<RetMsg>" + strin.RetMsg + @"</RetMsg>";
            if (!String.IsNullOrEmpty(strin.MerchantNo))
                _retstrin += @"<MerchantNo>" + strin.MerchantNo + @"</MerchantNo>";
            if (!String.IsNullOrEmpty(strin.TerminalNo))
                _retstrin += @"<TerminalNo>" + strin.TerminalNo + @"</TerminalNo>";
            if (!String.IsNullOrEmpty(strin.BatchNo))
                _retstrin += @"<BatchNo>" + strin.BatchNo + @"</BatchNo>";
            if (!String.IsNullOrEmpty(strin.TraceNo))
                _retstrin += @"<TraceNo>" + strin.TraceNo + @"</TraceNo>";
            if (!String.IsNullOrEmpty(strin.SysRRN))
                _retstrin += @"<SysRRN>" + strin.SysRRN + @"</SysRRN>";
            if (!String.IsNullOrEmpty(strin.AuthNo))
                _retstrin += @"<AuthNo>" + strin.AuthNo + @"</AuthNo>";
            if (!String.IsNullOrEmpty(strin.InvoiceNo))
                _retstrin += @"<InvoiceNo>" + strin.InvoiceNo + @"</InvoiceNo>";
            if (!String.IsNullOrEmpty(strin.TranDate))
                _retstrin += @"<TranDate>" + strin.TranDate + @"</TranDate>";
            if (!String.IsNullOrEmpty(strin.TranTime))
                _retstrin += @"<TranTime>" + strin.TranTime + @"</TranTime>";
            if (!String.IsNullOrEmpty(strin.TableNo))
                _retstrin += @"<TableNo>" + strin.TableNo + @"</TableNo>";
            if (!String.IsNullOrEmpty(strin.OperNo))
                _retstrin += @"<OperNo>" + strin.OperNo + @"</OperNo>";
            if (!String.IsNullOrEmpty(strin.PayCh))
                _retstrin += @"<PayCh>" + strin.PayCh + @"</PayCh>";
            if (!String.IsNullOrEmpty(strin.Append1))
                _retstrin += @"<Append1>" + strin.Append1 + @"</Append1>";
            if (!String.IsNullOrEmpty(strin.Append2))
                _retstrin += @"<Append2>" + strin.Append2 + @"</Append2>";
            if (!String.IsNullOrEmpty(strin.Append3))
                _retstrin += @"<Append3>" + strin.Append3 + @"</Append3>";
            _retstrin += @"</SPOS>";
            return _retstrin;
        }
    }
}
