/*
 * Handles payments by scanned code only, handing each exchange to the FrmManager_in dialog and
 * recording the outcome in a BankParm. Request maps the host type to a letter. CallMeth may first
 * run the channel dialog or the earlier-order re-query, then checks the code's length and type,
 * then opens the dialog with input.TransType set for the operation. A successful sale, refund or
 * re-query leaves Memo as payType/message, and later refunds read back its first segment.
 * WritePrintFiles separately formats a receipt from a BankParm into a text file.
 */
using System;
using System.Text;
using System.IO;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.UnionPay
{
    public class Bank328 : BankBase
    {
        public Bank328()
        {
            BankCode = "328";
            BankName = "邮政随心付";
            NeedRefNo = false;
        }


        /// <summary>
        /// Query maps to Q, for which CallMeth's final switch has no case, so it returns the
        /// unsupported-type message. Cancel and return both end up as a Return.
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
                    var errr = new BankParm();
                    errr.MessageText = "没有此接口";
                    return errr;
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            //返回结果
            commonRetParam ret = new commonRetParam();
            output.Response = 0;
            // Starts as the caller's type; refund and re-query overwrite it below.
            output.TransType = input.TransType;
            //终端号

            //指定0001传11指定支付方式如下
            string ls_payType = "";
            string bankNo = "银联卡";
            //指定点
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                //选择哪个点：微信、支付宝、银联卡、银联二维码
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C");
                frm.ShowDialog();
                bankNo = frm.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    output.MessageText = "收银员取消交易!";
                    return output;
                }
                else
                {
                    // Choosing the bank card clears PayCode, and the length check further down
                    // then rejects the empty code with the scan prompt, so in this handler that
                    // choice ends the transaction.
                    if (bankNo == "银行卡")
                    {
                        //强制银联
                        bankNo = "银联卡";
                        input.PayCode = "";

                    }
                    else {
                        input.PayCode = frm.QrCode;
                    }
                }
            }
            //异常数据查询
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // Same earlier-order re-query as the card terminal handler. The selection dialog
                // opens only when today's history file, dated at UTC+8, exists, and a row with a
                // matching amount turns the sale into M, with Memo and PayCode taken from it.
                DateTime logTime = DateTime.UtcNow.AddHours(8);
                string logFileName = "UnionPayHistoryOrder_" + logTime.ToString("yyyy-MM-dd") + ".txt";
                string applicationPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string logfilePath = applicationPath + "\\log\\UnionPayHistoryOrder\\" + logFileName;
                //如果历史文件中没有这笔交易直接返回,避免出现订单不是银联接口调用的.
                if (File.Exists(logfilePath))
                {

                    FormVerification form = new FormVerification();
                    form.ShowDialog();
                    string retinfo = form.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);

                    if (string.IsNullOrEmpty(retinfo))
                    {
                        output.MessageText = "没有选择订单进行相应查询！";
                        return output;
                    }
                    else
                    {
                        //查询跳转当前订单
                        string[] arr_retinfo = retinfo.Split('|');
                        //需要判断金额是否一样
                        if (input.Amount.ToString("F2") == arr_retinfo[1])
                        {
                            ls_transType = "M";
                            input.Memo = arr_retinfo[0];
                            input.PayCode = arr_retinfo[3];
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);

                        }
                        else {
                            output.MessageText = "金额不一样，无需异常订单查询！";
                            return output;
                        }
                    }
                }
                else { 
                    output.MessageText = "输入条码错误！";
                    return output;
                }
                

            }
            //判断码走21
            if (ls_transType == "C" || ls_transType == "M")
            {
                // A usable code has 13 to 24 characters, so an 18-digit code passes while a blank
                // or 12-character code is refused. The lower bound is checked on the raw text, the
                // upper one on the trimmed text.
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    output.MessageText = "请扫码交易!";
                    return output;
                }
                //判断码类型 微信 支付宝 银联二维码
                ls_payType = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(ls_payType) || ls_payType == "")
                {
                    output.MessageText = "只支持微信支付宝银联二维码！";
                    return output;
                }
            }
            switch (ls_transType)
            {
                case "C":
                    FrmManager_in frm = new FrmManager_in(input);
                    frm.ShowDialog();
                    ret = frm.Ret;
                    // Status 02 is success. Card and reference numbers get fixed values, and Memo
                    // becomes payType/dialog message for later refunds to split.
                    if (ret.status == "02")
                    {
                        //回传给本地系统库的
                        output.Response = 1;
                        output.OperDate = input.OperDate;
                        output.Amount = input.Amount;
                        output.CardNo = "9999999999999999999";
                        output.OperID = input.OperID;
                        output.MerchantNo = input.MerchantNo;
                        output.ReferenceNo = "123456";
                        output.Memo = ls_payType + "/" + ret.Msg;
                    }
                    else
                    {
                        output.Response = 0;
                        output.MessageText = ret.Msg;
                    }
                    break;

                case "R":
                case "D":
                    // The Memo needs at least one '/' so its first segment can serve as the
                    // original pay type; otherwise the refund stops before any dialog opens.
                    string[] arr = input.Memo.Split('/');
                    //去掉撤销不知原单号导致问题
                    if (arr.Length <= 1)
                    {
                        output.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        output.MessageText = "Memo信息有误";
                        return output;

                    }
                    else
                    {
                        ls_payType = arr[0];
                    }
                    //增加交易类型
                    output.TransType = TransType.Return;
                    // Cancel and return are both sent to the dialog as Return.
                    input.TransType = TransType.Return;
                    FrmManager_in frm1 = new FrmManager_in(input);
                    frm1.ShowDialog();
                    ret = frm1.Ret;
                    if (ret.status == "02")
                    {
                        string amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        //回传给本地系统库的
                        output.Response = 1;
                        output.OperDate = input.OperDate;
                        output.Amount = input.Amount;
                        output.CardNo = "9999999999999999999";
                        output.OperID = input.OperID;
                        output.MerchantNo = input.MerchantNo;
                        output.ReferenceNo = "123456";
                        output.Memo = ls_payType + "/" + ret.Msg;
                    }
                    else
                    {
                        output.Response = 0;
                        output.MessageText = ret.Msg;
                    }
                    break;

                case "M":
                    output.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in frm2 = new FrmManager_in(input);
                    frm2.ShowDialog();
                    ret = frm2.Ret;
                    if (ret.status == "02")
                    {
                        //回传给本地系统库的
                        output.Response = 1;
                        output.OperDate = input.OperDate;
                        output.Amount = input.Amount;
                        output.CardNo = "9999999999999999999";
                        output.OperID = input.OperID;
                        output.MerchantNo = input.MerchantNo;
                        output.ReferenceNo = "123456";
                        output.Memo = ls_payType + "/" + ret.Msg;
                    }
                    else
                    {
                        output.Response = 0;
                        output.MessageText = ret.Msg;
                    }
                    break;
                default:
                    output.Response = 0;
                    output.MessageText = "不支持此交易类型";
                    return output;
            }

            return output;
        }

        /// <summary>
        /// Writes a receipt to BankPrint.txt in the process's current directory, replacing any
        /// earlier file, encoded as GB2312. Returns false only when opening or writing the file
        /// fails; an error while deleting the old file is outside the try and propagates.
        /// </summary>
        public bool WritePrintFiles(BankParm input)
        {
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");//删除文件
            }

            StringBuilder printdoc = new StringBuilder();
            printdoc.Append("\r\n");
            printdoc.Append("\r\n");
            printdoc.Append("          签购单           " + "\r\n");
            printdoc.Append("------------------------------" + "\r\n");
            printdoc.Append("商户编号(TERMINAL NAME)：" + "\r\n");
            printdoc.Append("　　" + input.MerchantNo + "\r\n");
            printdoc.Append("操作员号(OPERATOR NO)：" + "\r\n");
            printdoc.Append("　　" + input.OperID + "\r\n");
            printdoc.Append("交易类型(TRANS TYPE)：" + "\r\n");
            // Types other than pay, cancel, return and query print as the catch-all line.
            if (input.TransType == TransType.Pay)
            {
                printdoc.Append("　　消费付款" + "\r\n");
            }
            else if (input.TransType == TransType.Cancel)
            {
                printdoc.Append("　　取消交易" + "\r\n");
            }
            else if (input.TransType == TransType.Return)
            {
                printdoc.Append("　　退款交易" + "\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                printdoc.Append("　　交易查询" + "\r\n");
            }
            else
            {
                printdoc.Append("　　其它交易" + "\r\n");
            }

            printdoc.Append("交易流水号(VOUCHER NO)：" + "\r\n");
            printdoc.Append("　　" + input.ReferenceNo + "\r\n");
            printdoc.Append("日期时间(DATE/TIME)：" + "\r\n");
            // OperDate prints in the current culture's default date-time format, and the amount
            // always with two decimals.
            printdoc.Append("　　" + input.OperDate + "\r\n");
            printdoc.Append("金额(AMOUNT)：" + "\r\n");
            printdoc.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            printdoc.Append("备注(REFERENCE)：" + "\r\n");
            printdoc.Append(input.Memo + "\r\n");
            printdoc.Append("------------------------------" + "\r\n");
            printdoc.Append("\r\n");
            try
            {
                FileStream fs1 = File.Open("BankPrint.txt", FileMode.Create);
                byte[] buf1 = Encoding.GetEncoding("GB2312").GetBytes(printdoc.ToString());
                fs1.Write(buf1, 0, buf1.Length);
                fs1.Flush();
                fs1.Close();
                fs1.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
