/*
 * Handles payment, refund, cancel and recovery-query requests by turning each one into a
 * one-letter code and running the real exchange inside a modal form, then mapping that form's
 * result onto a fresh response object. Request picks the code and CallMeth does the work. A pay
 * can first show a channel chooser, and a pay code of "11" instead looks up an earlier order
 * picked from today's history file and queries it. On success the response gets fixed card and
 * reference values and a slash-separated Memo, the format the refund path checks for.
 * WritePrintFiles separately writes a receipt for a transaction to BankPrint.txt in GB2312.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using Newtonsoft.Json;
using EVMETOR.UnionPay.SICHUANSCANPAY;
using System.Security.Cryptography;

namespace EVMETOR.UnionPay
{
    public class Bank286 : BankBase
    {
        public Bank286()
        {
            BankCode = "286";
            BankName = "四川农信扫码付";
            NeedRefNo = false;
        }
        /// <summary>
        /// Pay, Query, Return and Cancel map to "C", "Q", "R" and "D". Any other type gets a
        /// response carrying only a message, with Response left at its default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// The response starts as a failure (Response 0) with the caller's TransType. The input
        /// object itself is changed along the way (MerchantNo, PayCode, Memo, TransType), so the
        /// caller sees those changes after the call.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm form1RTN;
            form1RTN = new BankParm();
            commonRetParam commonRetParam = new commonRetParam();
            form1RTN.Response = 0;
            form1RTN.TransType = input.TransType;

            // 初始化所有的变量。
            if (string.IsNullOrEmpty(input.MerchantNo))
            {
                // An empty merchant number is filled from configuration before any dialog opens,
                // so every later form sees a merchant.
                input.MerchantNo = SDKConfig.MerId;
            }
            
            string bankNo = "银行卡";
            // The chooser appears only for a pay with AutoFlag "2". It is always built with true,
            // because the condition already requires "C".
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 bank = new FrmBankchoose146(ls_transType == "C");
                bank.ShowDialog();
                bankNo = bank.bankNo;
                // An empty choice means the cashier closed the chooser, so the call returns at
                // once as a cancelled failure.
                if (string.IsNullOrEmpty(bankNo))
                {
                    form1RTN.MessageText = "收银员取消交易!";
                    return form1RTN;
                }
                
                // Choosing the card option clears PayCode. The empty-code check below then returns
                // the "please scan" message, so a card choice never reaches the payment form here.
                if (bankNo == "银行卡")
                {
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = bank.QrCode;
                }
            }
            if (string.IsNullOrEmpty(input.PayCode) && ls_transType == "C")
            {
                form1RTN.MessageText = "请扫码,支持微信支付宝银联二维码！";
                return form1RTN;
            }
            // A pay code of "11" starts recovery of an abnormal order rather than a payment. The
            // history file name uses the UTC+8 date, so at 17:00 UTC the lookup already uses the
            // next day's file.
            if(input.PayCode == "11" && ls_transType == "C")
            {
                DateTime form1_operTime = System.DateTime.UtcNow.AddHours(8);
                string ls_FileName = "UnionPayHistoryOrder_" + form1_operTime.ToString("yyyy-MM-dd") + ".txt";
                string ls_path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                String fileFullName = ls_path + "\\log\\UnionPayHistoryOrder\\" + ls_FileName;
                // With no history file for today, "11" is treated as a mistyped barcode.
                if (File.Exists(fileFullName))
                {
                    FormVerification form = new FormVerification();
                    form.ShowDialog();
                    String ls_Result = form.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + ls_Result);
                    if (string.IsNullOrEmpty(ls_Result))
                    {
                        form1RTN.MessageText = "没有选择订单进行相应查询！";
                        return form1RTN;
                    }
                    else
                    {
                        // The selected entry is a '|'-separated string that needs at least four
                        // fields. Field 0 becomes Memo (the order number), field 1 is the amount,
                        // and field 3 becomes the new PayCode.
                        String[] statusArray = ls_Result.Split('|');
                        // The amounts are compared as text with two decimals. An amount of 12.5
                        // gives "12.50", which must match field 1 exactly; a stored "12.5" would
                        // be rejected.
                        if (input.Amount.ToString("F2") == statusArray[1])
                        {
                            // Switching the code to "M" sends this call into the query case of the
                            // switch below, not into the pay case.
                            ls_transType = "M";
                            input.Memo = statusArray[0];
                            input.PayCode = statusArray[3];
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        }
                        else
                        {
                            form1RTN.MessageText = "金额不一样，无需异常订单查询！";
                            return form1RTN;
                        }
                    }
                }
                else
                {
                    form1RTN.MessageText = "输入条码错误！";
                    return form1RTN;
                }
            }
            // Only "C", "R", "D" and "M" have cases. Any other code gets the unsupported-type
            // message.
            switch (ls_transType)
            {
                case "C":
                    // The form receives the possibly modified input and performs the exchange
                    // while open. Its Ret is read only after the dialog closes, and then the form
                    // is disposed.
                    FrmManager_in form = new FrmManager_in(input);
                    form.ShowDialog();
                    commonRetParam = form.Ret;
                    form.Dispose();
                   
                    // Only status "02" counts as success. Any other status copies Msg into
                    // MessageText and leaves Response at 0.
                    if (commonRetParam.status == "02")
                    {
                        // The amount is rounded to two places through the SISString helpers, so
                        // 8.456 becomes 8.46 and Memo becomes "扫码|消费/<Msg>/8.46".
                        String formatStr = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        form1RTN.Response = 1;
                        form1RTN.OperDate = input.OperDate;
                        form1RTN.Amount = input.Amount;
                        // CardNo and ReferenceNo are fixed constants, not values taken from the
                        // form result.
                        form1RTN.CardNo = "9999999999999999999";
                        form1RTN.OperID = input.OperID;
                        form1RTN.MerchantNo = input.MerchantNo;
                        // 流水号
                        form1RTN.ReferenceNo = "123456";
                        // 备注：订单号
                        form1RTN.Memo = "扫码|" + "消费/" + commonRetParam.Msg + "/" + formatStr;
                    }
                    else
                    {
                        form1RTN.Response = 0;
                        form1RTN.MessageText = commonRetParam.Msg;
                    }
                    break;

                case "R":
                case "D":
                    // Memo must not be null and must contain at least one '/', as the success Memo
                    // format "扫码|消费/Msg/amount" does.
                    String[] memoParams = input.Memo.Split('/');
                    if (memoParams.Length > 1)
                    {
                        // Cancel and Return both go to the form as a Return, and the response
                        // reports Return as well.
                        form1RTN.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        FrmManager_in form1 = new FrmManager_in(input);
                        form1.ShowDialog();
                        commonRetParam = form1.Ret;
                        form1.Dispose();
                        if (commonRetParam.status == "02")
                        {
                            String formatStr = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                            form1RTN.Response = 1;
                            form1RTN.OperDate = input.OperDate;
                            form1RTN.Amount = input.Amount;
                            form1RTN.CardNo = "9999999999999999999";
                            form1RTN.OperID = input.OperID;
                            form1RTN.MerchantNo = input.MerchantNo;
                            // 流水号
                            form1RTN.ReferenceNo = "123456";
                            // 备注：订单号
                            form1RTN.Memo = "扫码|" + "退款/" + commonRetParam.Msg + "/" + formatStr;
                        }
                        else
                        {
                            form1RTN.Response = 0;
                            form1RTN.MessageText = commonRetParam.Msg;
                        }
                    }
                    else
                    {
                        // A Memo without '/' is logged and rejected before any form opens.
                        form1RTN.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        form1RTN.MessageText = "Memo信息有误";
                        return form1RTN;
                    }
                    break;
                case "M":
                    // This case queries the order recovered from the history file. Its success
                    // Memo uses the same consumption label as a normal pay.
                    form1RTN.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in form2 = new FrmManager_in(input);
                    form2.ShowDialog();
                    commonRetParam = form2.Ret;
                    form2.Dispose();
                    if (commonRetParam.status == "02")
                    {
                        String formatStr = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        form1RTN.Response = 1;
                        form1RTN.OperDate = input.OperDate;
                        form1RTN.Amount = input.Amount;
                        form1RTN.CardNo = "9999999999999999999";
                        form1RTN.OperID = input.OperID;
                        form1RTN.MerchantNo = input.MerchantNo;
                        // 流水号
                        form1RTN.ReferenceNo = "123456";
                        // 备注：订单号
                        form1RTN.Memo = "扫码|" + "消费/" + commonRetParam.Msg + "/" + formatStr;
                    }
                    else
                    {
                        form1RTN.Response = 0;
                        form1RTN.MessageText = commonRetParam.Msg;
                    }
                    break;
                default:
                    form1RTN.Response = 0;
                    form1RTN.MessageText = "不支持此交易类型";
                    return form1RTN;
            }
            return form1RTN;
        }

        /// <summary>
        /// BankPrint.txt is a relative path, so it resolves against the current working directory.
        /// The method returns false only when opening or writing fails; an exception from the
        /// delete happens outside the try and propagates to the caller.
        /// </summary>
        public bool WritePrintFiles(BankParm input)
        {
            // 打印文件，签购单
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }
            StringBuilder pb = new StringBuilder();
            pb.Append("\r\n\r\n");
            pb.Append("          签购单           \r\n");
            pb.Append("------------------------------\r\n");
            pb.Append("商户编号(TERMINAL NAME)：\r\n");
            pb.Append("　　" + input.MerchantNo + "\r\n");
            pb.Append("操作员号(OPERATOR NO)：\r\n");
            pb.Append("　　" + input.OperID + "\r\n");
            pb.Append("交易类型(TRANS TYPE)：\r\n");
            // Any TransType not listed here is printed as a generic other-transaction label.
            if (input.TransType == TransType.Pay)
            {
                pb.Append("　　消费付款\r\n");
            }
            else if (input.TransType == TransType.Cancel)
            {
                pb.Append("　　取消交易\r\n");
            }
            else if (input.TransType == TransType.Return)
            {
                pb.Append("　　退款交易\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                pb.Append("　　交易查询\r\n");
            }
            else
            {
                pb.Append("　　其它交易\r\n");
            }
            pb.Append("交易流水号(VOUCHER NO)：\r\n");
            pb.Append("　　" + input.ReferenceNo + "\r\n");
            pb.Append("日期时间(DATE/TIME)：\r\n");
            pb.Append("　　" + input.OperDate + "\r\n");
            pb.Append("金额(AMOUNT)：\r\n");
            pb.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            pb.Append("备注(REFERENCE)：\r\n");
            // The Memo is printed without the full-width indent used for the other values.
            pb.Append(input.Memo + "\r\n");
            pb.Append("------------------------------\r\n");
            pb.Append("\r\n");

            try
            {
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);
                // 默认为GB2312编码
                byte[] data = Encoding.GetEncoding("GB2312").GetBytes(pb.ToString());
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
