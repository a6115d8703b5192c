/*
 * Sends each POS transaction type to CallMeth as a one-letter mode. CallMeth may take the payment
 * code from a chooser dialog. It may also turn a pay into an order query, when today's history log
 * exists and the operator picks a record with the same amount. It then checks the scanned code,
 * shows a FrmManager_in dialog built from the input, and reads its Ret. A Ret.status of "02" gives
 * Response 1 and a Memo of "channel/Msg". For modes R and D, CallMeth instead expects input.Memo
 * in that slash-separated form and takes its first part as the channel. WritePrintFiles is
 * independent of this flow: it renders a slip for a BankParm into BankPrint.txt as GB2312 bytes.
 */
using System;
using System.Linq;
using System.Text;
using dotNetPOS;
using System.Windows.Forms;

namespace EVMETOR.UnionPay {
    public class Bank329 : BankBase {

        public Bank329() {
            BankCode = "329";
            BankName = "微邮付";
            NeedRefNo = false;
        }

        /// <summary>
        /// Each supported TransType becomes a mode letter for CallMeth. Any other type returns a
        /// fresh BankParm carrying only a message, so its Response stays at the type's default.
        /// </summary>
        public override BankParm Request(BankParm input) {
            switch (input.TransType) {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType) {
            // Response starts at 0, so every early return below reports failure. Only a Ret.status
            // of "02" sets it to 1.
            BankParm output = new BankParm();

            output.Response = 0;
            output.TransType = input.TransType;
            string pay_chanel = "";
            commonRetParam ret = new commonRetParam();
            string bank_append = "银联卡";

            // The operator is asked only for a pay with AutoFlag "2". An empty bankNo means the
            // chooser was dismissed, so the pay stops. Picking the card option clears PayCode, and
            // the empty code is then rejected by the length check further down.
            if (ls_transType == "C" && input.AutoFlag == "2") {
                FrmBankchoose146 frmbank = new FrmBankchoose146(ls_transType == "C");
                frmbank.ShowDialog();
                bank_append = frmbank.bankNo;
                if (string.IsNullOrEmpty(bank_append)) {
                    output.MessageText = "收银员取消交易!";
                    return output;
                }
                else if (bank_append == "银行卡") {
                    bank_append = "银联卡";
                    input.PayCode = "";
                }
                else {
                    input.PayCode = frmbank.QrCode; //扫码付类型
                }
            }

            //如果是APP异常订单则弹出选项供操作员选择
            if (input.PayCode == "11" && ls_transType == "C") {
                // A PayCode of exactly "11" on a pay is treated as a trigger, not a scan. The code
                // looks for today's file, UnionPayHistoryOrder_yyyy-MM-dd.txt, under
                // log\UnionPayHistoryOrder beside the running assembly. Today's date is taken as
                // UTC plus 8 hours, so just after local midnight in that zone the new day's file
                // is already expected.
                DateTime dtime = DateTime.UtcNow.AddHours(8);
                string logFileName = "UnionPayHistoryOrder_" + dtime.ToString("yyyy-MM-dd") + ".txt";
                string pf = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string strPath = pf + @"\log\UnionPayHistoryOrder\" + logFileName;
                // If no history file exists for today, the "11" code is rejected as a wrong
                // barcode.
                if (System.IO.File.Exists(strPath)) {
                    FormVerification frmverify = new FormVerification();
                    frmverify.ShowDialog();
                    string retinfo = frmverify.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo)) {
                        output.MessageText = "没有选择订单进行相应查询！";
                        return output;
                    }
                    // The chosen record is split on '|'. Field 1 must equal the amount formatted
                    // F2 (12.5 gives "12.50"). On a match, field 0 becomes Memo, field 3 replaces
                    // PayCode, and the mode becomes M, so the order is queried rather than paid
                    // again.
                    string[] retinfo_zfdfx = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == retinfo_zfdfx[1]) {
                        ls_transType = "M";
                        input.Memo = retinfo_zfdfx[0];//这个参数在退货时传给银行接口使用
                        input.PayCode = retinfo_zfdfx[3];//微信AB开头，支付宝二维码开头，银联11二维码,为了异常订单调用异常订单接口
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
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
            if (ls_transType == "C" || ls_transType == "M") {
                // Codes must be 13 to 24 characters long. The raw length must exceed 12 and the
                // trimmed length must stay below 25, so a 12-digit code fails and an 18-digit one
                // passes.
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25) {
                    output.MessageText = "请扫码交易!";
                    return output;
                }
                // An empty channel from Util.confirmPayType means the code is not one of the
                // accepted QR types. The channel label is later the first part of the success
                // Memo.
                pay_chanel = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(pay_chanel) || "" == pay_chanel) {
                    output.MessageText = "只支持微信支付宝银联二维码！";
                    return output;
                }
            }

            //银行接口开始
            switch (ls_transType) {
                case "C":
                    // The dialog gets the unchanged input and is modal. Its Ret is read only after
                    // it closes. CardNo and ReferenceNo are fixed values, since no card data comes
                    // back on this path.
                    FrmManager_in frmmsg = new FrmManager_in(input);
                    frmmsg.ShowDialog();
                    ret = frmmsg.Ret;
                    if (ret.status == "02") {
                        output.Response = 1;
                        output.OperDate = input.OperDate;
                        output.Amount = input.Amount;
                        output.CardNo = "9999999999999999999";
                        output.OperID = input.OperID;
                        output.MerchantNo = input.MerchantNo;
                        output.ReferenceNo = "123456";
                        output.Memo = pay_chanel + "/" + ret.Msg;
                    }
                    else {
                        output.Response = 0;
                        output.MessageText = ret.Msg;
                    }
                    break;
                case "R":
                case "D":
                    //解释memo并处理退货信息
                    string[] retmemo_ret = input.Memo.Split('/');
                    // Memo needs at least one '/'. For example, "X/abc" yields channel "X".
                    // Without a '/', the refund stops before any dialog is shown.
                    if (retmemo_ret.Length <= 1) {
                        output.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        output.MessageText = "Memo信息有误";
                        return output;
                    }
                    pay_chanel = retmemo_ret[0];
                    // Both D and R are switched to Return on input and output before the dialog is
                    // built. The dialog therefore sees a refund for either mode, and the caller
                    // gets Return back.
                    output.TransType = TransType.Return;
                    input.TransType = TransType.Return;
                    FrmManager_in frmmsg_ret = new FrmManager_in(input);
                    frmmsg_ret.ShowDialog();
                    ret = frmmsg_ret.Ret;

                    if (ret.status == "02") {
                        string szAmount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        output.Response = 1;
                        output.OperDate = input.OperDate;
                        output.Amount = input.Amount;
                        output.CardNo = "9999999999999999999";
                        output.OperID = input.OperID;
                        output.MerchantNo = input.MerchantNo;
                        output.ReferenceNo = "123456";
                        output.Memo = pay_chanel + "/" + ret.Msg;
                    }
                    else {
                        output.Response = 0;
                        output.MessageText = ret.Msg;
                    }
                    break;
                case "M":
                    // M is reached only through the history-order path above. It is sent as a
                    // Query carrying the Memo and PayCode taken from the chosen record.
                    output.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in frmmsg_ree = new FrmManager_in(input);
                    frmmsg_ree.ShowDialog();
                    ret = frmmsg_ree.Ret;

                    if (ret.status == "02") {
                        output.Response = 1;
                        output.OperDate = input.OperDate;
                        output.Amount = input.Amount;
                        output.CardNo = "9999999999999999999";
                        output.OperID = input.OperID;
                        output.MerchantNo = input.MerchantNo;
                        output.ReferenceNo = "123456";
                        output.Memo = pay_chanel + "/" + ret.Msg;
                    }
                    else {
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
        /// 打印函数
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input) {
            //创建打印文件
            if (System.IO.File.Exists("BankPrint.txt")) {
                // The slip file is resolved against the current working directory. It is removed
                // first, and FileMode.Create below would also truncate any leftover file.
                System.IO.File.Delete("BankPrint.txt");
            }

            System.Text.StringBuilder strPrint = new StringBuilder();

            strPrint.Append("\r\n\r\n");
            strPrint.Append("          签购单           \r\n");
            strPrint.Append("------------------------------\r\n");
            strPrint.Append("商户编号(TERMINAL NAME)：\r\n");
            strPrint.Append("　　" + input.MerchantNo + "\r\n");
            strPrint.Append("操作员号(OPERATOR NO)：\r\n");
            strPrint.Append("　　" + input.OperID + "\r\n");
            strPrint.Append("交易类型(TRANS TYPE)：\r\n");
            // The slip shows a fixed label per known TransType. Any other type prints a generic
            // label.
            if (input.TransType == TransType.Pay)
                strPrint.Append("　　消费付款\r\n");
            else if (input.TransType == TransType.Cancel)
                strPrint.Append("　　取消交易\r\n");
            else if (input.TransType == TransType.Return)
                strPrint.Append("　　退款交易\r\n");
            else if (input.TransType == TransType.Query)
                strPrint.Append("　　交易查询\r\n");
            else
                strPrint.Append("　　其它交易\r\n");
            strPrint.Append("交易流水号(VOUCHER NO)：\r\n");
            strPrint.Append("　　" + input.ReferenceNo + "\r\n");
            strPrint.Append("日期时间(DATE/TIME)：\r\n");
            strPrint.Append("　　" + input.OperDate + "\r\n");
            strPrint.Append("金额(AMOUNT)：\r\n");
            strPrint.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            strPrint.Append("备注(REFERENCE)：\r\n");
            strPrint.Append(input.Memo + "\r\n");
            strPrint.Append("------------------------------\r\n");
            strPrint.Append("\r\n");
            try {
                System.IO.FileStream BankPrintStream = System.IO.File.Open("BankPrint.txt", System.IO.FileMode.Create);
                // The text is encoded as GB2312 bytes for the Chinese labels. Any exception from
                // encoding or file IO returns false, so true means the bytes were written and the
                // stream closed.
                byte[] printlog = System.Text.Encoding.GetEncoding("GB2312").GetBytes(strPrint.ToString());
                BankPrintStream.Write(printlog, 0, printlog.Length);
                BankPrintStream.Flush();
                BankPrintStream.Close();
                BankPrintStream.Dispose();
            }
            catch (Exception) {
                return false;
            }
            return true;
        }
    }
}
