/*
 * Runs scan-code payments, refunds, cancels and order queries for bank code 359 through modal
 * dialog forms and returns the outcome as a BankParm. Request maps Pay, Query, Return and Cancel
 * to the letters C, M, R and D for CallMeth. CallMeth may first let the cashier choose a channel
 * and may turn a pay with code "11" into a query of an order picked from today's history file. On
 * status "02", each branch fills a success result whose Memo joins pay type and returned message
 * with '/', the form that refunds split again. WritePrintFiles writes a slip for a given BankParm
 * to BankPrint.txt.
 */
using System;
using System.Text;
using System.IO;
using GalriNex;
using EVMETOR.UnionPay.SICHUANSCANPAY;
using EVMETOR.UnionPay.SICHUANSCANPAY.Common;
namespace EVMETOR.UnionPay
{
     public class Bank359 : BankBase
    {
        public Bank359()
        {
            this.BankCode = "359";
            BankName = "上海创识扫码付";
            NeedRefNo = false;
        }
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: //交易
                    return CallMeth(input, "C");
                case TransType.Query: //查询
                    return CallMeth(input, "M");

                case TransType.Return://退款
                    return CallMeth(input, "R");
                case TransType.Cancel:
                    return CallMeth(input, "D");

                default:
                    return new BankParm { MessageText = "没有此接口" };

            }
        }
        #region 交易
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response is 1 only when a FrmManager_in dialog returns status "02"; otherwise it
            // stays 0 with MessageText set. Each dialog is disposed after its value is read.
            // CallMeth also writes to input: MerchantNo, PayCode, Memo and TransType may be
            // overwritten.
            BankParm result = new BankParm();
            commonRetParam commmonret = new commonRetParam();
            result.Response = 0;
            result.TransType = input.TransType;
            // An empty MerchantNo falls back to SDKConfig.MerId, and that value is then placed in
            // every success result.
            if (String.IsNullOrEmpty(input.MerchantNo))
            {
                input.MerchantNo = SDKConfig.MerId;
            }
            String payType = "";
            String payChannel = "银联卡";//默认银联
            // With AutoFlag "2" the cashier picks a channel. An empty bankNo cancels, and bank
            // card clears PayCode, so the scan check below stops the pay. Any other choice takes
            // the QR code from the dialog.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C");
                frm.ShowDialog();
                payChannel = frm.bankNo;
                if (String.IsNullOrEmpty(payChannel))
                {
                    result.MessageText = "收银员取消交易!";
                    frm.Dispose();
                    return result;
                }
                if (payChannel == "银行卡")
                { //银行卡名称等同于银联名字，有线支付默认使用银联扫码支付。
                    payChannel = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frm.QrCode;
                }
                frm.Dispose();
            }
            // A pay with PayCode "11" looks for today's history file, dated in UTC plus 8 hours,
            // under the assembly folder's log\UnionPayHistoryOrder. Without that file the code is
            // rejected as a wrong barcode.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                DateTime currUTCDate = DateTime.UtcNow;
                DateTime currDate = currUTCDate.AddHours(8);
                string filename = "UnionPayHistoryOrder_" + currDate.ToString("yyyy-MM-dd") + ".txt";
                string directoryPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string historyOrderPath = directoryPath + "\\log\\UnionPayHistoryOrder\\" + filename;
                if (File.Exists(historyOrderPath))
                {
                    SICHUANSCANPAY.SubForm.FormVerification frmorder = new SICHUANSCANPAY.SubForm.FormVerification();
                    frmorder.ShowDialog();
                    string checkstr = frmorder.retinfo;
                    frmorder.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + checkstr);
                    if (String.IsNullOrEmpty(checkstr))
                    {
                        result.MessageText = "没有选择订单进行相应查询！";
                        return result;
                    }
                    // Part 1 of the '|'-split selection must match the amount in F2 form, for
                    // example 12.5 as "12.50". The pay then becomes query M, with part 0 as Memo
                    // and part 3 as PayCode. A selection with too few parts throws
                    // IndexOutOfRangeException.
                    string[] arrCheck = checkstr.Split('|');
                    if (input.Amount.ToString("F2") == arrCheck[1])
                    {
                        ls_transType = "M";
                        input.Memo = arrCheck[0];
                        input.PayCode = arrCheck[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                       
                    }
                    else
                    {
                        result.MessageText = "金额不一样，无需异常订单查询！";
                        return result;
                    }
                }
                else
                {
                    result.MessageText = "输入条码错误！";
                    return result;
                }

            }
            // Only pay and query need a scanned code that Util.confirmPayType recognizes. Refunds
            // and cancels take the pay type from Memo.
            if (ls_transType == "C"||ls_transType=="M")
            {

                if (String.IsNullOrEmpty(input.PayCode))
                {
                    result.MessageText = "请扫码交易!";
                    return result;
                }
                payType = Util.confirmPayType(input.PayCode);//qrode格式转换成银联:微信、支付宝、银联二维码
                if (String.IsNullOrEmpty(payType) || payType == "")
                {
                    result.MessageText = "只支持微信支付宝银联二维码！";
                    return result;
                }
            }


            switch (ls_transType)
            {

                case "C":
                    result.TransType = TransType.Pay;
                    FrmManager_in fromHScvvip = new FrmManager_in(input);
                    fromHScvvip.ShowDialog();
                    commmonret = fromHScvvip.Ret;
                    fromHScvvip.Dispose();
                    // In every success branch ReferenceNo is the fixed "123456" and CardNo is a
                    // fixed string of nines. The returned message follows the pay type in Memo.
                    if (commmonret.status == "02")
                    {
                        String moneys = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        result.Response = 1;
                        result.OperDate = input.OperDate;
                        result.Amount = input.Amount;
                        result.CardNo = "9999999999999999999";
                        result.OperID = input.OperID;
                        result.MerchantNo = input.MerchantNo;
                        result.ReferenceNo = "123456";
                        result.Memo = payType + "/" + commmonret.Msg;
                    }
                    else
                    {
                        result.Response = 0;
                        result.MessageText = commmonret.Msg;
                    }
                    break;
                case "R":
                case "D":
                    // Memo must split into at least two '/'-separated parts, which a pay result
                    // from this class provides, and part 0 is the pay type. A null Memo throws
                    // here.
                    string[] arrMemos = input.Memo.Split('/');
                    if (arrMemos.Length > 1)
                    {
                        payType = arrMemos[0];
                        DateTime currentday = DateTime.Now.Date;
                        DateTime operday = input.OperDate.Date;

                        int oldDays = (currentday - operday).Days;
                        // Cancel and refund both go to the dialog as Return, and the result also
                        // reports Return.
                        result.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        FrmManager_in fromHScvvip1 = new FrmManager_in(input);
                        fromHScvvip1.ShowDialog();
                        commmonret = fromHScvvip1.Ret;
                        fromHScvvip1.Dispose();

                        if (commmonret.status == "02")
                        {
                            String moneys = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                            result.Response = 1;
                            result.OperDate = input.OperDate;
                            result.Amount = input.Amount;
                            result.CardNo = "9999999999999999999";
                            result.OperID = input.OperID;
                            result.MerchantNo = input.MerchantNo;
                            result.ReferenceNo = "123456";
                            result.Memo = payType + "/" + commmonret.Msg;
                        }
                        else
                        {
                            result.Response = 0;
                            result.MessageText = commmonret.Msg;
                        }
                    }
                    else
                    {
                        result.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        result.MessageText = "Memo信息有误";
                        return result;
                    }


                    break;
                case "M":
                    // The query keeps the payType set by confirmPayType above, so a query started
                    // from code "11" carries the pay type of the stored code.
                    result.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in fromHScvvip2 = new FrmManager_in(input);
                    fromHScvvip2.ShowDialog();
                    commmonret = fromHScvvip2.Ret;
                    fromHScvvip2.Dispose();

                    if (commmonret.status == "02")
                    {
                        String moneys = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        result.Response = 1;
                        result.OperDate = input.OperDate;
                        result.Amount = input.Amount;
                        result.CardNo = "9999999999999999999";
                        result.OperID = input.OperID;
                        result.MerchantNo = input.MerchantNo;
                        result.ReferenceNo = "123456";
                        result.Memo = payType + "/" + commmonret.Msg;
                    }
                    else
                    {
                        result.Response = 0;
                        result.MessageText = commmonret.Msg;
                    }
                    break;
                default:
                    // Letters other than C, R, D and M end here. Request only sends those four, so
                    // this is reached only by a direct call with another letter.
                    result.Response = 0;
                    result.MessageText = "不支持此交易类型";
                    return result;
            }
            return result;

        }
        #endregion

        #region 打印信息
        /// <summary>
        /// Deletes any existing BankPrint.txt in the current directory, then writes a slip from the
        /// given BankParm's fields, with Memo printed whole under the reference heading.
        /// </summary>
        public bool WritePrintFiles(BankParm input)
        {
            //删除原有打印文
            if (File.Exists("BankPrint.txt")) File.Delete("BankPrint.txt");

            StringBuilder printcontent = new StringBuilder();

            printcontent.Append("\r\n" + "\r\n");

            printcontent.Append("          签购单           \r\n");
            printcontent.Append("------------------------------\r\n");
            printcontent.Append("商户编号(TERMINAL NAME)：\r\n");
            printcontent.Append("　　" + input.MerchantNo + "\r\n");
            printcontent.Append("操作员号(OPERATOR NO)：\r\n");
            printcontent.Append("　　" + input.OperID + "\r\n");
            printcontent.Append("交易类型(TRANS TYPE)：\r\n");
            // Pay, Cancel, Return and Query each get their own label. Any other type prints as
            // other transactions.
            if (input.TransType == TransType.Pay)
            {
                printcontent.Append("　　消费付款\r\n");
            }
            else if (input.TransType == TransType.Cancel)
            {
                printcontent.Append("　　取消交易\r\n");
            }
            else if (input.TransType == TransType.Return)
            {
                printcontent.Append("　　退款交易\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                printcontent.Append("　　交易查询\r\n");
            }
            else
            {
                printcontent.Append("　　其它交易\r\n");
            }
            printcontent.Append("交易流水号(VOUCHER NO)：\r\n");
            printcontent.Append("　　" + input.ReferenceNo + "\r\n");
            printcontent.Append("日期时间(DATE/TIME)：\r\n");
            printcontent.Append("　　" + input.OperDate + "\r\n");
            printcontent.Append("金额(AMOUNT)：\r\n");
            printcontent.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            printcontent.Append("备注(REFERENCE)：\r\n");
            printcontent.Append(input.Memo + "\r\n");

            printcontent.Append("------------------------------\r\n");

            printcontent.Append("\r\n");

            try
            {

                // The text is encoded as GB2312 and FileMode.Create starts the file empty. Only
                // errors inside this try return false; a failure in the earlier delete is not
                // caught here and reaches the caller.
                using (FileStream fs = File.Open("BankPrint.txt", FileMode.Create))
                {
                    byte[] b = Encoding.GetEncoding("GB2312").GetBytes(printcontent.ToString());
                    fs.Write(b, 0, b.Length);
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                }

            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
