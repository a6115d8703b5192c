/*
 * Routes one point-of-sale bank request for this bank code to one of two back ends and turns the
 * result into a BankParm. Request maps the transaction type to a one-letter code and calls
 * CallMeth, which works out a card type: "02" goes through the FrmManager_in dialog, "01" goes
 * through the native softpay call in libmpos.dll with an XML request built by SetXML from an
 * MIS_POS_STR. A successful pay stores a slash-separated Memo, and refunds and cancels later split
 * that same Memo to find the original transaction. Output starts with Response 0, so every early
 * return reports failure.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Text;
using System.Runtime.InteropServices;
using System.Net.Security;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 中国银行聚合扫码支付+北京亚大MPOS接口XML版1.6
    /// </summary>
	public class Bank385 : BankBase {
		/// <summary>
		/// Sets the identity the base class exposes for this bank; NeedRefNo is false because
		/// refunds find the original transaction through the Memo, not through a reference number.
		/// </summary>
		public Bank385(){
			this.BankCode = "385";
			this.BankName = "中国银行聚合扫码支付+北京亚大MPOS接口XMLV1.6" ; 
			this.NeedRefNo = false;
		}
		/// <summary>
		/// 通讯
		/// </summary>
        [DllImport("C:\\bmp\\libmpos.dll", EntryPoint = "softpay")]
        private static extern int softpay(StringBuilder ls_str_in, StringBuilder ls_str_out);
		/// <summary>
		/// Translates the caller's TransType into the single-letter code CallMeth branches on; the
		/// object built here is only returned for a type with no mapping.
		/// </summary>
		public override  BankParm Request(BankParm input) {
			BankParm output = new BankParm();
			// Mapping used by CallMeth: Pay C, Query Q, Return R, Cancel D, SignIn A, lookup F,
			// QueryLast T, Settle O, and both print types P.
			switch(input.TransType){
				case TransType.Pay:
						return CallMeth(input, "C");
				case TransType.Query:
						return CallMeth(input, "Q");
				case TransType.Return:
						return CallMeth(input, "R");
				case TransType.Cancel:
						return CallMeth(input, "D");
				case TransType.SignIn:
						return CallMeth(input, "A");
				case TransType.lookup:
						return CallMeth(input, "F");
				case TransType.QueryLast:
						return CallMeth(input, "T");
				case TransType.Settle:
						return CallMeth(input, "O");
				case TransType.PrintLast:
				case TransType.PrintTheTrans:
						return CallMeth(input, "P");

				// Unmapped types return an output whose only set field is the message, so the
				// caller sees the message text and no transaction is attempted.
				default: 
						output.MessageText = "没有此接口";
						break;
			}
			return output;
		}
        /// <summary>
        /// Does the whole transaction in one pass: it picks the card type from the letter code,
        /// PayCode and Memo, may show dialogs, then runs either the "02" dialog branch or the "01"
        /// softpay branch and returns; the letter code can change to "M" on the way.
        /// </summary>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            BankParm output = new BankParm();
            // Holds the result of the FrmManager_in dialog; only its status and Msg are read, and
            // status "02" is treated as success.
            commonRetParam ret = new commonRetParam();

            output.Response = 0;
            output.TransType = input.TransType;

            // ls_payCode becomes the first Memo segment on success, and ls_cardType chooses the
            // branch further down; if it stays empty neither branch runs and the failed output is
            // returned.
            String ls_payCode = "";
            String ls_cardType = "";
            String bankNo = String.Empty;

            //扫码下选择银行卡还是二维码
            if (ls_transType == "C" && input.AutoFlag == "2" )
            {
                // Only reached for a pay with AutoFlag "2": the cashier picks bank card or QR
                // code, and an empty bankNo means the dialog was closed without a choice.
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C");
                frm.ShowDialog();
                bankNo = frm.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    output.MessageText = "收银员取消交易!";
                    return output;
                }
                // Choosing "银行卡" clears PayCode, so the pay block below classifies the sale as
                // "银联卡" with card type "01".
                if (bankNo == "银行卡")
                
                {
                    input.PayCode = "";
                    ls_cardType = "01";
                }
                else {
                    // For a QR choice the code scanned in the dialog replaces PayCode and is
                    // classified again by the pay block below.
                    input.PayCode = frm.QrCode;
                    ls_cardType = "02";
                }
            }
            //支付
            if (ls_transType == "C" || ls_transType == "M")
            {
                // Empty PayCode means a card swipe on the terminal; otherwise the scanned code is
                // classified by Util.confirmPayType.
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ls_payCode = "银联卡";
                    ls_cardType = "01";
                }
                else
                {
                    ls_cardType = "02";
                    // An empty classification stops the sale with a message before anything is
                    // sent.
                    ls_payCode = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(ls_payCode) || ls_payCode == "")
                    {
                        output.MessageText = "只支持微信支付宝银联数字人民币二维码！";
                        return output;
                    }
                    // A code classified as "银联码" is still sent through softpay (card type "01")
                    // instead of the dialog.
                    if (ls_payCode == "银联码")
                    {
                        ls_cardType = "01";
                    }
                }                
            }
            //撤销和退货
            if (ls_transType == "D" || ls_transType == "R")
            {
                // The first Memo segment is the pay type saved by the earlier pay, so it decides
                // which branch handles the refund or cancel.
                string[] arrData = input.Memo.Split('/'); ;
                ls_payCode = arrData[0];
                // Only the two softpay pay types written as PageCode below route to "01"; any
                // other saved type, such as a wallet type from the dialog branch, routes to "02".
                if (ls_payCode == "银联卡" || ls_payCode == "银联二维码")
                {
                    ls_cardType = "01";
                }
                else {
                    ls_cardType = "02";
                }
            }
            //银行卡类型
            if (ls_transType == "Q" || ls_transType == "O" || ls_transType == "P" || ls_transType == "A" || ls_transType == "F" || ls_transType == "J" || ls_transType == "H" || ls_transType == "T")
            {
                // Query, settle, print, sign-in and similar requests carry no payment code and
                // always go to the terminal.
                ls_cardType = "01";
            }            
            // PayCode "11" on a pay asks to look up an earlier order in today's history log; it is
            // reached only when the classification above did not already return.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The file name uses the date at UTC+8, so at 17:00 UTC the name already carries
                // the next day's date.
                String files = "UnionPayHistoryOrder_" + DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd") + ".txt";
                String FilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                String CurPath = FilePath + "\\log\\UnionPayHistoryOrder\\" + files;
                // Without today's log there is nothing to look up, and the barcode is treated as a
                // wrong input.
                if (File.Exists(CurPath))
                {
                    FormVerification frm = new FormVerification();
                    frm.ShowDialog();
                    String retinfo = frm.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        output.MessageText = "没有选择订单进行相应查询！";
                        return output;
                    }
                    // retinfo is pipe-separated: index 0 is stored as Memo, index 1 is the amount,
                    // index 3 the payment code.
                    string[] arrInfo = retinfo.Split('|');
                    // The amount is compared as text with two decimals, so an input of 12.5 gives
                    // "12.50" and must equal arrInfo[1] exactly.
                    if (input.Amount.ToString("F2") == arrInfo[1])
                    {
                        // Switching to "M" sends this sale into the "M" case of the "02" branch,
                        // which runs a query instead of a new payment.
                        ls_transType = "M";
                        input.Memo = arrInfo[0];
                        input.PayCode = arrInfo[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        // An entry with an empty payment code was a card swipe, which this look-up
                        // cannot settle, so it stops here.
                        if (string.IsNullOrEmpty(arrInfo[3]))
                        {
                            ls_cardType = "01";
                            output.MessageText = "刷卡不支持核销！";
                            return output;
                        }
                        else {
                            ls_cardType = "02";
                        }
                        //call 核销的方法
                    }
                    else {
                        output.MessageText = "金额不一样，无需异常订单查询！";
                        return output;
                    }
                }
                else {
                    output.MessageText = "输入条码错误！";
                    return output;
                }
            }

            // Dialog branch: FrmManager_in performs the request with the input it is given, and
            // each case copies its outcome onto output in the same way.
            if (ls_cardType == "02")
            {
                switch (ls_transType)
                {
                    case "C":
                        //支付
                        FrmManager_in frmP = new FrmManager_in(input);
                        // ShowDialog blocks until the form closes; Ret must be read before
                        // Dispose.
                        frmP.ShowDialog();
                        ret = frmP.Ret;
                        frmP.Dispose();
                        if (ret.status == "02")
                        {
                            output.Response = 1;
                            output.OperDate = input.OperDate;
                            output.Amount = input.Amount;
                            // Fixed card and reference numbers stand in for the fields this branch
                            // does not get back; the Memo carries the real details as payCode plus
                            // ret.Msg.
                            output.CardNo = "9999999999999999999";
                            output.OperID = input.OperID;
                            output.MerchantNo = input.MerchantNo;
                            output.ReferenceNo = "123456";
                            output.Memo = ls_payCode + "/" + ret.Msg;
                        }
                        else
                        {
                            output.Response = 0;
                            output.MessageText = ret.Msg;
                        }
                        break;
                    case "R":
                    case "D":
                        // A Memo with no "/" has only one segment and cannot name the original
                        // payment, so the refund is refused before any dialog opens.
                        string[] arrData = input.Memo.Split('/');
                        if (arrData.Length <= 1)
                        {
                            output.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);
                            output.MessageText = "Memo信息有误";
                            return output;
                        }
                        else
                        {
                            ls_payCode = arrData[0];
                          }
                        //退货
                        output.TransType = TransType.Return;
                        // Both cancel and return are sent to the dialog as a Return, and output
                        // reports Return for both.
                        input.TransType = TransType.Return;
                        FrmManager_in frmR = new FrmManager_in(input);
                        frmR.ShowDialog();
                        ret = frmR.Ret;
                        frmR.Dispose();
                        if (ret.status == "02")
                        {
                            output.Response = 1;
                            output.OperDate = input.OperDate;
                            output.Amount = input.Amount;
                            output.CardNo = "9999999999999999999";
                            output.OperID = input.OperID;
                            output.MerchantNo = input.MerchantNo;
                            output.ReferenceNo = "123456";
                            output.Memo = ls_payCode + "/" + ret.Msg;
                        }
                        else
                        {
                            output.Response = 0;
                            output.MessageText = ret.Msg;
                        }
                        break;
                    case "M":
                        //核销
                        output.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in frmQ = new FrmManager_in(input);
                        frmQ.ShowDialog();
                        ret = frmQ.Ret;
                        frmQ.Dispose();
                        if (ret.status == "02")
                        {
                            output.Response = 1;
                            output.OperDate = input.OperDate;
                            output.Amount = input.Amount;
                            output.CardNo = "9999999999999999999";
                            output.OperID = input.OperID;
                            output.MerchantNo = input.MerchantNo;
                            output.ReferenceNo = "123456";
                            output.Memo = ls_payCode + "/" + ret.Msg;
                        }
                        else
                        {
                            output.Response = 0;
                            output.MessageText = ret.Msg;
                        }
                    break;
                    // Only C, R, D and M are handled here; anything else reaching this branch is
                    // refused without opening a dialog.
                    default:
                        output.Response = 0;
                        output.MessageText = "不支持此交易类型";
                        return output;
                }
                return output;
            }
            // Terminal branch: fills an MIS_POS_STR, turns it into XML with SetXML, calls softpay,
            // and parses the XML it returns; any exception in here becomes "银联接口异常:" plus its
            // message.
            if (ls_cardType == "01")
            {
                //刷卡或二维码
                try
                {
                    // strin is declared without new, so each field is set to an empty string
                    // before use; SetXML then skips empty fields, leaving only those a case fills
                    // in.
                    MIS_POS_STR strin;
                    strin.TranType = "";
                    strin.Amount = "";
                    strin.DctAmount = "";
                    strin.CardNo = "";
                    strin.Expire = "";
                    strin.CardName = "";
                    strin.CardType = "";
                    strin.RetCode = "";
                    strin.RetMsg = "";
                    strin.MerchantNo = "";
                    strin.TerminalNo = "";
                    strin.BatchNo = "";
                    strin.TraceNo = "";
                    strin.SysRRN = "";
                    strin.AuthNo = "";
                    strin.InvoiceNo = "";
                    strin.TranDate = "";
                    strin.TranTime = "";
                    strin.TableNo = "";
                    strin.OperNo = "";
                    strin.PayCh = "";
                    strin.Append1 = "";
                    strin.Append2 = "";
                    strin.Append3 = "";
                    strin.OrderNo = "";
                    strin.QrCode = "";
                    strin.OutTradeNo = "";
                    strin.TranNum = "";
                    strin.OgInvoiceNo = "";
                    strin.OgTraceNo = "";
                    strin.OgAuthNo = "";
                    strin.OgPayNo = "";
                    strin.OgTranDate = "";
                    strin.OgTranTime = "";
                    strin.OgOrderNo = "";
                    strin.OgTranNum = "";
                    String RetXmlStr = "";
                    // PageCode starts as a card swipe, becomes the first Memo segment on success,
                    // and decides whether PayNo is read from the reply.
                    String PageCode = "银联卡";
                    // Receives the library's reply; 2000 characters is the buffer size given to
                    // the native call.
                    StringBuilder RetStr = new StringBuilder(2000);

                    strin.TableNo = input.PosID;
                    strin.OperNo = input.OperID;
                    //入参字段
                    //文件位置
                    String tempfilename = @"C:\bmp\PRINT.txt";

                    switch (ls_transType)
                    {
                        case "C": //刷卡支付
                            output.TransType = TransType.Pay;
                            // Amount goes out as whole cents, padded to 12 digits: 12.34 gives
                            // 1234 and "000000001234". Convert.ToInt32 rounds to the nearest
                            // integer and throws past the int range.
                            int iamount = Convert.ToInt32(input.Amount * 100);
                            strin.Amount = iamount.ToString().PadLeft(12, '0');
                            strin.TranType = "00";
                            // A non-empty PayCode here is a code classified as "银联码", so it goes
                            // out as QrCode and the sale is recorded as "银联二维码".
                            if (!string.IsNullOrEmpty(input.PayCode))
                            {
                                strin.QrCode = input.PayCode;
                                PageCode = "银联二维码";
                            }
                            break;
                        case "R": //退款
                        case "D":
                            output.TransType = TransType.Cancel;
                            // Compares calendar days only, so a payment made any time yesterday
                            // gives 1 and one made today gives 0.
                            DateTime now = DateTime.Now;
                            DateTime now1 = now.Date;
                            DateTime optime = input.OperDate.Date;
                            // Reads the Memo written by a successful softpay pay: type, AuthNo,
                            // TraceNo, InvoiceNo, PayNo, date, time, padded amount; a Memo with
                            // fewer segments makes the indexing throw, which the outer catch
                            // reports.
                            String[] arrData = input.Memo.Split('/');
                            String toPayType = arrData[0].ToString().Trim();
                            String torrn = arrData[1].ToString().Trim();
                            String traceno = arrData[2].ToString().Trim();
                            String invNo = arrData[3].ToString().Trim();
                            String payNo = arrData[4].ToString().Trim();
                            String tranDate = arrData[5].ToString().Trim();
                            String tranTime = arrData[6].ToString().Trim();
                            LogWriter.WriteLog("交易方式：" + toPayType + " |授权号：" + torrn + " |流水号：" + traceno + " |票据号：" + invNo + " |付款凭证号" + payNo + " |交易日期" + tranDate, false);
                            GLog.WriteLog("交易方式：" + toPayType + " |授权号：" + torrn + " |流水号：" + traceno + " |票据号：" + invNo + " |付款凭证号" + payNo + " |交易日期" + tranDate);

                            strin.TranType = "01";
                            int iiamount = Convert.ToInt32(input.Amount * 100);
                            strin.Amount = iiamount.ToString().PadLeft(12, '0');
                            #region 订单号处理
                            // Same-day returns (0 days) use TranType "01" with the original
                            // invoice number; any other day count, including a negative one, uses
                            // "05" with trace, auth, date and time.
                            int date = 0;
                            switch (toPayType)
                            {
                                case "银联卡":
                                    date = (now1 - optime).Days;
                                    if (date >= 0 && date < 1)
                                    {
                                        // arrData[7] is the padded amount of the original sale, so
                                        // a same-day return must be for the full amount:
                                        // "000000001234" only matches an input of 12.34.
                                        if (arrData[7] != strin.Amount)
                                        {
                                            GLog.WriteLog("当天非整单,无法退货！");
                                            output.MessageText = "当天非整单,无法退货！";
                                            return output;
                                        }
                                        else
                                        {
                                            strin.TranType = "01";
                                            strin.OgInvoiceNo = invNo;
                                        }
                                    }
                                    else
                                    {
                                        strin.TranType = "05";//银联撤销消费
                                        strin.OgTraceNo = traceno;
                                        strin.OgAuthNo = torrn;
                                        strin.OgTranDate = tranDate;
                                        strin.OgTranTime = tranTime;
                                    }
                                    break;
                                // Same rules as the card case, and the original PayNo is sent in
                                // both sub-cases.
                                case "银联二维码":
                                    date = (now1 - optime).Days;
                                    if (date >= 0 && date < 1)
                                    {
                                        if (arrData[7] != strin.Amount)
                                        {
                                            GLog.WriteLog("当天非整单,无法退货！");
                                            output.MessageText = "当天非整单,无法退货！";
                                            return output;
                                        }
                                        else
                                        {
                                            strin.TranType = "01";//银联退款
                                            strin.OgInvoiceNo = invNo;
                                            strin.OgPayNo = payNo;
                                        }
                                    }
                                    else
                                    {
                                        strin.TranType = "05";//银联撤销消费
                                        strin.OgTraceNo = traceno;
                                        strin.OgAuthNo = torrn;
                                        strin.OgTranDate = tranDate;
                                        strin.OgTranTime = tranTime;
                                        strin.OgPayNo = payNo;
                                    }
                                    break;
                                // A Memo whose first segment names neither softpay type cannot be
                                // matched to an original transaction.
                                default:
                                    output.MessageText = "交易类型不正确！";
                                    return output;
                            }
                            #endregion
                            break;
                        case "Q": //查询
                            output.TransType = TransType.Query;
                            strin.TranType = "02";
                            break;
                        case "A": //签到
                            output.TransType = TransType.SignIn;
                            strin.TranType = "10";
                            break;
                        case "P":
                            output.TransType = TransType.PrintLast;
                            strin.TranType = "15";
                            // Reprint takes the first six characters of ReferenceNo as the invoice
                            // number, and "000000" when it is empty; a reference of one to five
                            // characters makes Substring throw, which the outer catch reports.
                            if (input.ReferenceNo.Length > 0)
                            {
                                strin.OgInvoiceNo = input.ReferenceNo.Substring(0, 6);
                            }
                            else
                            {
                                strin.OgInvoiceNo = "000000";
                            }
                            break;
                        case "F":
                            output.TransType = TransType.Settle;
                            // F, T and O all report Settle and differ only in the TranType sent; F
                            // also sends PayCh "0".
                            strin.TranType = "17";
                            strin.PayCh = "0";
                            break;
                        case "T":
                            output.TransType = TransType.Settle;
                            strin.TranType = "16";
                            break;
                        case "O":
                            output.TransType = TransType.Settle;
                            strin.TranType = "18";
                            break;
                        default:
                            output.MessageText = "没有此交易类型";
                            return output;
                    }
                
                // Removes any earlier print file before the call, so an old file is not handed
                // back as PrintFile for this transaction.
                if (File.Exists(tempfilename))
                {
                    File.Delete(tempfilename);
                }
                try
                {                    
                    // The inner catch covers building the request and the native call; its message
                    // differs from the outer catch by using a comma.
                    RetXmlStr = SetXML(strin);
                    LogWriter.WriteLog("银联接口请求参数:" + RetXmlStr, false);
                    GLog.WriteLog("银联接口请求参数:" + RetXmlStr);
                    StringBuilder intbSend = new StringBuilder(RetXmlStr, 1500);
                    // The native return value is not read; success is judged only from the RetCode
                    // in the reply XML.
                    softpay(intbSend, RetStr);
                    RetXmlStr = RetStr.ToString();


                }
                catch (Exception ex)
                {
                    GLog.WriteLog("银联接口异常，" + ex.Message);
                    output.MessageText = "银联接口异常，" + ex.Message;
                    return output;
                }

                LogWriter.WriteLog("银联接口返回参数:" + RetXmlStr, false);
                GLog.WriteLog("银联接口返回参数:" + RetXmlStr);
                // An empty reply is reported before parsing, because LoadXml would throw on it.
                if (RetXmlStr.Length < 1)
                {
                    output.MessageText = "银联接口返回信息为空！";
                    return output;
                }
                String InvoiceNo = "";
                XmlDocument doc = new XmlDocument();
                // Malformed XML throws here and is reported through the outer catch.
                doc.LoadXml(RetXmlStr);
                XmlNode node1 = doc.SelectSingleNode("SPOS/RetCode");
                String retcoderesult;
                if (node1 != null)
                    retcoderesult =  node1.InnerText;
                else retcoderesult= string.Empty;
                // Only RetCode "00" counts as success; a missing RetCode node gives an empty
                // string and is treated as a failure.
                if (retcoderesult == "00")
                {
                     
                        // Only money-moving requests read back the transaction details; the others
                        // succeed with empty fields.
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        node1 = doc.SelectSingleNode("SPOS/CardNo");
                        String cardNo = "";
                        if (node1 != null)
                            cardNo =  node1.InnerText.Trim();
                        else cardNo= string.Empty;
                        // A reply without a card number, as with a QR payment, gets the same
                        // placeholder number the dialog branch uses.
                        if (cardNo.Length == 0)
                        {
                            cardNo = "9999999999999999999";
                        }
                        node1 = doc.SelectSingleNode("SPOS/InvoiceNo");
                        
                        if (node1 != null)
                            InvoiceNo =  node1.InnerText.Trim();
                        else InvoiceNo= string.Empty;
                        node1 = doc.SelectSingleNode("SPOS/AuthNo");
                       String authNo = "";
                        if (node1 != null)
                            authNo =  node1.InnerText.Trim();
                        else authNo= string.Empty;
                        node1 = doc.SelectSingleNode("SPOS/TraceNo");
                        String traceNo = "";
                        if (node1 != null)
                            traceNo =  node1.InnerText.Trim();
                        else traceNo= string.Empty;
                        node1 = doc.SelectSingleNode("SPOS/TranDate");
                        String tranDate = "";
                        if (node1 != null)
                            tranDate =  node1.InnerText.Trim();
                        else tranDate= string.Empty;
                        node1 = doc.SelectSingleNode("SPOS/TranTime");
                       String tranTime = "";
                        if (node1 != null)
                            tranTime =  node1.InnerText.Trim();
                        else tranTime= string.Empty;
                        String payNo = "";
                        // Only a pay that sent a QR code reads PayNo; for refunds PageCode stays
                        // "银联卡", so payNo stays empty.
                        if (PageCode == "银联二维码") //扫码增加一个返回订单号
                        {
                            node1 = doc.SelectSingleNode("SPOS/PayNo");
                            if (node1 != null)
                                payNo = node1.InnerText.Trim();
                            else
                                payNo  = string.Empty;
                        }
                        // On success Memo is written as
                        // PageCode/AuthNo/TraceNo/InvoiceNo/PayNo/TranDate/TranTime/Amount, the
                        // eight segments a later refund splits by index 0 to 7.
                        output.Response = 1;
                        output.CardNo = cardNo;
                        output.Amount = input.Amount;
                        output.ReferenceNo = "123456";
                        output.PrintFile = tempfilename; //文件名
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        //note -1交易类型 0交易参考号 1交易凭证号 2交易票据号 3内部交易号 4交易日期 5交易时间 6退款原金额
                        output.Memo = PageCode + "/" + authNo + "/" + traceNo + "/" + InvoiceNo + "/" + payNo + "/" + tranDate + "/" + tranTime + "/" + strin.Amount;
                        output.MessageText = "";

                    }
                    else
                    {
                        // Non-payment requests still report Response 1 with zero amount and blank
                        // fields, and the print file path is returned for them too.
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0;
                        output.ReferenceNo = "";
                        output.PrintFile = tempfilename;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }
                }
                else
                {
                    node1 = doc.SelectSingleNode("SPOS/RetMsg");
                    String retmsg = "";
                    if (node1 != null)
                        retmsg =  node1.InnerText;
                    else retmsg= string.Empty;
                    // Failure leaves Response at 0 and joins the return code and message without a
                    // separator.
                    output.MessageText = "交易失败，响应信息：" + retcoderesult + retmsg;

                }
                }
                catch (Exception ex)
                {
                    // Catches anything thrown while building the request or parsing the reply,
                    // including a short Memo or ReferenceNo, and reports it as a failed
                    // transaction.
                    output.MessageText = "银联接口异常:" + ex.Message;
                    return output;
                }
                return output;
            }
            return output;
        }
		

        /// <summary>
        /// Builds the request XML by string concatenation in a fixed element order, adding an
        /// element only for a non-empty field; a pay of 12.34 gives TranType 00, Amount
        /// 000000001234, then TableNo and OperNo if set.
        /// </summary>
        public string SetXML(MIS_POS_STR strin)
        {
            string sout = string.Empty;
            // The header declares GB2312, which the receiving library reads as the request
            // encoding.
            sout = "<?xml version=\"1.0\" encoding=\"GB2312\"?>";
            sout += "<SPOS>";
            if (!string.IsNullOrEmpty(strin.TranType)) { sout += "<TranType>" + strin.TranType + "</TranType>"; }
            if (!string.IsNullOrEmpty(strin.Amount)) { sout += "<Amount>" + strin.Amount + "</Amount>"; }
            if (!string.IsNullOrEmpty(strin.OgTranNum)) { sout += "<OgTranNum>" + strin.OgTranNum + "</OgTranNum>"; }
            if (!string.IsNullOrEmpty(strin.OgInvoiceNo)) { sout += "<OgInvoiceNo>" + strin.OgInvoiceNo + "</OgInvoiceNo>"; }
            if (!string.IsNullOrEmpty(strin.OgTraceNo)) { sout += "<OgTraceNo>" + strin.OgTraceNo + "</OgTraceNo>"; }
            if (!string.IsNullOrEmpty(strin.OgAuthNo)) { sout += "<OgAuthNo>" + strin.OgAuthNo + "</OgAuthNo>"; }
            if (!string.IsNullOrEmpty(strin.OgPayNo)) { sout += "<OgPayNo>" + strin.OgPayNo + "</OgPayNo>"; }
            if (!string.IsNullOrEmpty(strin.OgOrderNo)) { sout += "<OgOrderNo>" + strin.OgOrderNo + "</OgOrderNo>"; }
            if (!string.IsNullOrEmpty(strin.OgTranDate)) { sout += "<OgTranDate>" + strin.OgTranDate + "</OgTranDate>"; }
            if (!string.IsNullOrEmpty(strin.OgTranTime)) { sout += "<OgTranTime>" + strin.OgTranTime + "</OgTranTime>"; }
            if (!string.IsNullOrEmpty(strin.OrderNo)) { sout += "<OrderNo>" + strin.OrderNo + "</OrderNo>"; }
            if (!string.IsNullOrEmpty(strin.QrCode)) { sout += "<QrCode>" + strin.QrCode + "</QrCode>"; }
            if (!string.IsNullOrEmpty(strin.OutTradeNo)) { sout += "<OutTradeNo>" + strin.OutTradeNo + "</OutTradeNo>"; }
            if (!string.IsNullOrEmpty(strin.TranNum)) { sout += "<TranNum>" + strin.TranNum + "</TranNum>"; }
            if (!string.IsNullOrEmpty(strin.DctAmount)) { sout += "<DctAmount>" + strin.DctAmount + "</DctAmount>"; }
            if (!string.IsNullOrEmpty(strin.CardNo)) { sout += "<CardNo>" + strin.CardNo + "</CardNo>"; }
            if (!string.IsNullOrEmpty(strin.Expire)) { sout += "<Expire>" + strin.Expire + "</Expire>"; }
            if (!string.IsNullOrEmpty(strin.CardName)) { sout += "<CardName>" + strin.CardName + "</CardName>"; }
            if (!string.IsNullOrEmpty(strin.CardType)) { sout += "<CardType>" + strin.CardType + "</CardType>"; }
            if (!string.IsNullOrEmpty(strin.RetCode)) { sout += "<RetCode>" + strin.RetCode + "</RetCode>"; }
            if (!string.IsNullOrEmpty(strin.RetMsg)) { sout += "<RetMsg>" + strin.RetMsg + "</RetMsg>"; }
            if (!string.IsNullOrEmpty(strin.MerchantNo)) { sout += "<MerchantNo>" + strin.MerchantNo + "</MerchantNo>"; }
            if (!string.IsNullOrEmpty(strin.TerminalNo)) { sout += "<TerminalNo>" + strin.TerminalNo + "</TerminalNo>"; }
            if (!string.IsNullOrEmpty(strin.BatchNo)) { sout += "<BatchNo>" + strin.BatchNo + "</BatchNo>"; }
            if (!string.IsNullOrEmpty(strin.TraceNo)) { sout += "<TraceNo>" + strin.TraceNo + "</TraceNo>"; }
            if (!string.IsNullOrEmpty(strin.SysRRN)) { sout += "<SysRRN>" + strin.SysRRN + "</SysRRN>"; }
            if (!string.IsNullOrEmpty(strin.AuthNo)) { sout += "<AuthNo>" + strin.AuthNo + "</AuthNo>"; }
            if (!string.IsNullOrEmpty(strin.InvoiceNo)) { sout += "<InvoiceNo>" + strin.InvoiceNo + "</InvoiceNo>"; }
            if (!string.IsNullOrEmpty(strin.TranDate)) { sout += "<TranDate>" + strin.TranDate + "</TranDate>"; }
            if (!string.IsNullOrEmpty(strin.TranTime)) { sout += "<TranTime>" + strin.TranTime + "</TranTime>"; }
            if (!string.IsNullOrEmpty(strin.TableNo)) { sout += "<TableNo>" + strin.TableNo + "</TableNo>"; }
            if (!string.IsNullOrEmpty(strin.OperNo)) { sout += "<OperNo>" + strin.OperNo + "</OperNo>"; }
            if (!string.IsNullOrEmpty(strin.PayCh)) { sout += "<PayCh>" + strin.PayCh + "</PayCh>"; }
            if (!string.IsNullOrEmpty(strin.Append1)) { sout += "<Append1>" + strin.Append1 + "</Append1>"; }
            if (!string.IsNullOrEmpty(strin.Append2)) { sout += "<Append2>" + strin.Append2 + "</Append2>"; }
            if (!string.IsNullOrEmpty(strin.Append3)) { sout += "<Append3>" + strin.Append3 + "</Append3>"; }
            // With every field empty the result is just the declaration and an empty SPOS element.
            sout += "</SPOS>";
            return sout;
        }

        /// <summary>
        /// Value type holding the XML request fields as strings; it is passed to SetXML by value,
        /// and the reply is read from the returned XML by element name instead of into this struct.
        /// </summary>
        public struct MIS_POS_STR
        {
            public String TranType;
            public String Amount;
            public String DctAmount;
            public String CardNo;
            public String Expire;
            public String CardName;
            public String CardType;

            public String RetCode;
            public String RetMsg;
            public String MerchantNo;
            public String TerminalNo;
            public String BatchNo;
            public String TraceNo;
            public String SysRRN;
            public String AuthNo;
            public String InvoiceNo;

            public String TranDate;
            public String TranTime;
            public String TableNo;
            public String OperNo;
            public String PayCh;
            public String Append1;
            public String Append2;
            public String Append3;
            public String OrderNo;
            public String QrCode;

            public String OutTradeNo;
            public String TranNum;
            /// <summary>
            /// The Og fields name the original transaction for refunds, cancels and reprints,
            /// filled from the saved Memo or from ReferenceNo.
            /// </summary>
            public String OgInvoiceNo;
            public String OgTraceNo;
            public String OgAuthNo;
            public String OgPayNo;
            public String OgTranDate;
            public String OgTranTime;
            public String OgOrderNo;
            public String OgTranNum;
        }
    }
}
