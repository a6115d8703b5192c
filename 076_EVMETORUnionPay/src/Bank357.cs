/*
 * Turns a cashier's request into a scan-code payment, query or refund. Request maps the
 * transaction type to a one-letter code, and CallMeth runs the flow for that code. CallMeth may
 * show a pay-type chooser, and it lets the special code "11" pick an earlier order from the day's
 * history file and retry it as a query. It then checks the pay code, shows the modal FrmManager_in
 * dialog and copies its Ret into a new BankParm. A success writes "payType/message" into Memo,
 * which refunds later split on '/', and WritePrintFiles separately renders a BankParm as a GB2312
 * text slip.
 */
using com.icbc.api;
using Newtonsoft.Json;
using SisBase;
using SisBase.Model;
using EVMETOR.UnionPay;
using EVMETOR.UnionPay.IcbcCommon;
using EVMETOR.UnionPay.YINLIAN;
using SpdbCommon;
using STL.SpdbScanCode;
using SwiftPass.Utils;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank357 : BankBase
    {
        /// <summary>
        /// Sets the bank code and display name that the BankBase fields expose, with NeedRefNo set
        /// to false.
        /// </summary>
        public Bank357()
        {
            BankCode = "357";
            BankName = "浙江农信动态码被扫聚合支付";
            NeedRefNo = false;
        }

        /// <summary>
        /// Maps Pay, Query, Return and Cancel to "C", "Q", "R" and "D"; any other type gets a
        /// BankParm whose MessageText says the interface is missing.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay://消费
                    {
                        return CallMeth(input, "C");
                    }
                case TransType.Query://查询
                    {
                        return CallMeth(input, "Q");
                    }
                case TransType.Return://退款
                    {
                        return CallMeth(input, "R");
                    }
                case TransType.Cancel://撤销.
                    {
                        return CallMeth(input, "D");
                    }

            }
            return new BankParm() { MessageText = "没有此接口" };
        }

        /// <summary>
        /// bankParm starts with Response 0, so every early return reports failure with only
        /// MessageText set. input is also changed in place (MerchantNo, PayCode, Memo, TransType),
        /// so the caller sees those changes.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankParm = new BankParm();
            commonRetParam result = new commonRetParam();
            bankParm.Response = 0;
            bankParm.TransType = input.TransType;
            if (string.IsNullOrEmpty(input.MerchantNo))
            {
                // An empty merchant number is filled from SICHUANSCANPAY.SDKConfig.MerId before
                // any dialog uses input.
                input.MerchantNo = SICHUANSCANPAY.SDKConfig.MerId;
            }

            // Default pay-type label; on success it becomes the first '/' field of Memo unless a
            // later step replaces it.
            string ls_payq = "银联卡";

            // Only a sale without a scanned code opens the chooser, and an empty bankNo from it
            // means the cashier closed it.
            if (ls_transType == "C" && string.IsNullOrEmpty(input.PayCode))
            {
                FrmBankchoose146 frmBankchoose = new FrmBankchoose146(ls_transType == "C");
                frmBankchoose.ShowDialog();
                ls_payq = frmBankchoose.bankNo;

                if (string.IsNullOrEmpty(ls_payq))
                {
                    bankParm.MessageText = "收银员取消交易!";
                    return bankParm;
                }
                // Choosing 银行卡 clears PayCode, so the empty-code check further down answers with
                // 请扫码交易!; any other choice takes the code scanned in the dialog.
                if (ls_payq == "银行卡")
                {
                    ls_payq = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frmBankchoose.QrCode;
                }
            }

            // The code "11" is not a pay code: it starts recovery of an earlier order from today's
            // history file, and a missing file is reported as a wrong code.
            if (input.PayCode == "11" && ls_transType == "C")//输入11.去异常订单中查询
            {
                // The file date is taken at UTC plus eight hours, not from the machine's local
                // clock, so at 20:00 UTC the name already carries the next day.
                DateTime time = DateTime.UtcNow;
                DateTime dateTime = time.AddHours(8.0);
                string temp_filename = "UnionPayHistoryOrder_" + dateTime.ToString("yyyy-MM-dd") + ".txt";
                string dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);// 获取当期运行路径
                // The history file is looked up under log\UnionPayHistoryOrder beside the running
                // assembly, not in the working directory.
                string temp_filename_path = dir + "\\log\\UnionPayHistoryOrder\\" + temp_filename;
                if (System.IO.File.Exists(temp_filename_path))
                {
                    FormVerification frmdialog = new FormVerification();
                    frmdialog.ShowDialog();
                    string str_retinfo = frmdialog.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + str_retinfo);
                    if (string.IsNullOrEmpty(str_retinfo))
                    {
                        bankParm.MessageText = "没有选择订单进行相应查询！";
                        return bankParm;
                    }
                    // The chosen line is '|' separated and at least four fields are assumed. Field
                    // 0 becomes Memo, field 1 must equal the amount as two-decimal text (12.5 must
                    // match "12.50"), and field 3 becomes PayCode.
                    string[] param = str_retinfo.Split('|');
                    if (input.Amount.ToString("F2") == param[1])//金额验证
                    {
                        // Switching to "M" sends the flow to the query branch below instead of a
                        // new charge.
                        ls_transType = "M";
                        input.Memo = param[0];//扣款订单号与当前查询订单号同步
                        input.PayCode = param[3];//扣款后的单号赋值给 付款码
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        bankParm.MessageText = "金额不一样，无需异常订单查询！";
                        return bankParm;
                    }
                }
                else
                {
                    bankParm.MessageText = "输入条码错误！";
                    return bankParm;
                }
            }

            // Both a sale and a recovered order must carry a code here; for the recovered one it
            // is field 3 of the history line.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))//付款码为空,提示扫码.
                {
                    bankParm.MessageText = "请扫码交易!";
                    return bankParm;
                }
                // The pattern is unanchored, so IsMatch passes when the code holds at least one
                // uppercase letter or digit anywhere.
                String regExpressionCard = "[A-Z0-9]";
                // A code starting with "02" gets a second dialog where the cashier confirms it as
                // a 丰收互联码 payment.
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.StartsWith("02", StringComparison.Ordinal))
                {
                    FrmBankchoose408 frmBankchoose408 = new FrmBankchoose408(true);
                    frmBankchoose408.ShowDialog();
                    String paymode = frmBankchoose408.bankNo;
                    if (string.IsNullOrEmpty(paymode))
                    {
                        bankParm.MessageText = "请扫码交易!";
                        return bankParm;
                    }
                    else
                    {
                        // Only the 丰收互联码支付 choice with a non-empty scanned code continues; every
                        // other outcome of this dialog ends with 请扫码交易!.
                        if (paymode == "丰收互联码支付")
                        {
                            String hlm_code = frmBankchoose408.QrCode;
                            if (string.IsNullOrEmpty(hlm_code))
                            {
                                bankParm.MessageText = "请扫码交易!";
                                return bankParm;
                            }
                            input.PayCode = hlm_code;
                        }
                        else
                        {
                            bankParm.MessageText = "请扫码交易!";
                            return bankParm;
                        }
                    }
                }
                // An empty result from confirmPayType is accepted only for codes starting with
                // "02", which are labelled 丰收互联码; anything else is refused.
                ls_payq = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(ls_payq) || ls_payq == "")
                {
                    if (System.Text.RegularExpressions.Regex.IsMatch(input.PayCode, regExpressionCard) && input.PayCode.StartsWith("02", StringComparison.Ordinal))
                    {
                        ls_payq = "丰收互联码";
                    }
                    else
                    {
                        bankParm.MessageText = "只支持微信支付宝银联丰收互联码二维码！";
                        return bankParm;
                    }
                }
            }

            // A plain Query request arrives as "Q" and lands in default, so queries run only as
            // "M" from the recovery path.
            switch (ls_transType)
            {
                case "C":
                    FrmManager_in frmManagerConsumption = new FrmManager_in(input);
                    frmManagerConsumption.ShowDialog();
                    result = frmManagerConsumption.Ret;
                    // Ret.status "02" counts as success. CardNo and ReferenceNo are fixed values,
                    // and Memo is built as pay type + "/" + Msg, the format the refund branch
                    // splits.
                    if (result.status == "02")
                    {
                        bankParm.Response = 1;
                        bankParm.OperDate = input.OperDate;
                        bankParm.Amount = input.Amount;
                        bankParm.CardNo = "9999999999999999999";
                        bankParm.OperID = input.OperID;
                        bankParm.MerchantNo = input.MerchantNo;
                        bankParm.ReferenceNo = "123456";
                        bankParm.Memo = ls_payq + "/" + result.Msg;
                    }
                    else
                    {
                        bankParm.Response = 0;
                        bankParm.MessageText = result.Msg;
                    }
                    break;
                case "R":
                case "D":
                    // Memo must hold at least one '/' (for example "银联卡/ok"); field 0 is reused as
                    // the pay type in the new Memo.
                    string[] parameters = input.Memo.Split('/');
                    if (parameters.Length <= 1)
                    {
                        bankParm.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        bankParm.MessageText = "Memo信息有误";
                        return bankParm;
                    }
                    ls_payq = parameters[0];
                    // Cancel and refund both go to the dialog as Return; input is changed too
                    // because FrmManager_in is built from it.
                    bankParm.TransType = TransType.Return;
                    input.TransType = TransType.Return;
                    FrmManager_in frmManagerRefund = new FrmManager_in(input);
                    frmManagerRefund.ShowDialog();
                    result = frmManagerRefund.Ret;
                    if (result.status == "02")
                    {
                        bankParm.Response = 1;
                        bankParm.OperDate = input.OperDate;
                        bankParm.Amount = input.Amount;
                        bankParm.CardNo = "9999999999999999999";
                        bankParm.OperID = input.OperID;
                        bankParm.MerchantNo = input.MerchantNo;
                        bankParm.ReferenceNo = "123456";
                        bankParm.Memo = ls_payq + "/" + result.Msg;
                    }
                    else
                    {
                        bankParm.Response = 0;
                        bankParm.MessageText = result.Msg;
                    }
                    break;
                case "M":
                    // The query dialog is likewise built from input, so input.TransType is
                    // switched to Query before it is created.
                    bankParm.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in frmManagerQuery = new FrmManager_in(input);
                    frmManagerQuery.ShowDialog();
                    result = frmManagerQuery.Ret;
                    if (result.status == "02")
                    {
                        bankParm.Response = 1;
                        bankParm.OperDate = input.OperDate;
                        bankParm.Amount = input.Amount;
                        bankParm.CardNo = "9999999999999999999";
                        bankParm.OperID = input.OperID;
                        bankParm.MerchantNo = input.MerchantNo;
                        bankParm.ReferenceNo = "123456";
                        bankParm.Memo = ls_payq + "/" + result.Msg;
                    }
                    else
                    {
                        bankParm.Response = 0;
                        bankParm.MessageText = result.Msg;
                    }
                    break;
                default:
                    bankParm.Response = 0;
                    bankParm.MessageText = "不支持此交易类型";
                    return bankParm;
            }

            return bankParm;
        }
        /// <summary>
        /// 写打印信息
        /// </summary>
        /// <returns>true:成功写入文件,false:写入失败</returns>
        public bool WritePrintFiles(BankParm input)
        {
            // BankPrint.txt is resolved against the current working directory, and any earlier
            // slip there is removed before writing.
            if (File.Exists("BankPrint.txt"))
                File.Delete("BankPrint.txt");

            StringBuilder sb = new StringBuilder();

            sb.Append("\r\n\r\n");
            sb.Append("          签购单           \r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("商户编号(TERMINAL NAME)：\r\n");
            sb.Append("　　" + input.MerchantNo + "\r\n");
            sb.Append("操作员号(OPERATOR NO)：\r\n");
            sb.Append("　　" + input.OperID + "\r\n");
            sb.Append("交易类型(TRANS TYPE)：\r\n");


            // Pay, Cancel, Return and Query each get their own label; any other type prints 其它交易.
            if (input.TransType == TransType.Pay)
                sb.Append("　　消费付款\r\n");
            else if (input.TransType == TransType.Cancel)
                sb.Append("　　取消交易\r\n");
            else if (input.TransType == TransType.Return)
                sb.Append("　　退款交易\r\n");
            else if (input.TransType == TransType.Query)
                sb.Append("　　交易查询\r\n");
            else
                sb.Append("　　其它交易\r\n");

            sb.Append("交易流水号(VOUCHER NO)：\r\n");
            sb.Append("　　" + input.ReferenceNo + "\r\n");
            sb.Append("日期时间(DATE/TIME)：\r\n");
            sb.Append("　　" + input.OperDate + "\r\n");
            sb.Append("金额(AMOUNT)：\r\n");
            // The amount always prints with two decimals, so 8 becomes 8.00.
            sb.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            sb.Append("备注(REFERENCE)：\r\n");
            sb.Append(input.Memo + "\r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("\r\n");


            // Any exception while opening or writing makes the method return false; true means the
            // bytes were written and flushed.
            try
            {
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);
                // The text is encoded as GB2312 bytes rather than UTF-8.
                byte[] b = Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                fs.Write(b, 0, b.Length);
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
