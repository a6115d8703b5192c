/*
 * Handles Pay, Cancel and Return for a QR-code payment interface. A Pay first asks the cashier,
 * through dialogs, for a payment method and a code. A code of "11" looks up a saved order file and
 * turns the sale into a query. The actual exchange goes through a FrmManager_in dialog. Request
 * turns each TransType into a one-letter mode, and CallMeth may change that mode to "M" partway
 * through, so later branches test the rewritten letter. The result starts with Response 0 and
 * becomes 1 only when the dialog's status is "02".
 */
using System;
using System.IO;
using System.Windows.Forms;
using EVMETOR.Web;
using Newtonsoft.Json;
using LakalaPaySDK;

namespace EVMETOR.UnionPay
{
    public class Bank277 : BankBase
    {
        public Bank277() : base()
        {
            this.BankCode = "277";
            this.BankName = "邮政银行线上接口";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// TransTypes other than Pay, Cancel and Return get a fresh BankParm with only MessageText
        /// set, so Response keeps its default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                default:
                    return new BankParm() { MessageText = "不支持此接口" };

            }
        }

        /// <summary>
        /// The steps run in order: choose the method (Pay only), redirect "11" to a query, check
        /// the code and name the wallet, then run one dialog and map its status. Any early return
        /// leaves Response at 0 with a message.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();

            result.Response = 0;
            string bankName = "银联卡";
            string retInfo = "";
            string newBankName = "银联卡";
            if (ls_transType == "C")
            {
                // Inside this branch the mode is always "C", so the form is always built with
                // true.
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C" ? true : false);
                frm.ShowDialog();
                newBankName = frm.bankNo;
                // An empty bankNo means the dialog closed without a choice.
                if (string.IsNullOrEmpty(newBankName))
                {
                    result.MessageText = "收银员取消交易!";
                    return result;
                }
                // Picking a bank card clears PayCode. The length test further down then rejects
                // the sale, so this interface only completes code-based payments.
                if (newBankName == "银行卡")
                {
                    newBankName = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frm.QrCode;
                }
            }
            // Code "11" on a sale reads the file named after FlowNo, for example flow 1001 reads
            // 1001.txt, in log\UnionPayHistoryOrder beside the executing assembly.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                String dir = "";
                dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                String filename = input.FlowNo + ".txt";
                String fullDir = dir + "\\log\\UnionPayHistoryOrder\\" + filename;
                if (System.IO.File.Exists(fullDir))
                {
                    GLog.WriteLog("银联接口查询结果,小票号:" +  input.FlowNo );
                    string retStr = BankIniFileHelper.Read(fullDir).ToString();
                    // The record must have at least four '|' fields, or the indexing throws. Field
                    // [0] is the order number, [1] the amount and [3] the pay code.
                    string[] retArray = retStr.Split('|');
                    
                    // Both sides are compared as two-decimal text, so an Amount of 12.5 matches a
                    // stored "12.50".
                    if (input.Amount.ToString("F2") == retArray[1])
                    {
                        
                        // Switching to "M" sends the flow through the query dialog instead of a
                        // new payment.
                        ls_transType = "M";
                        input.Memo = retArray[0];
                        input.PayCode = retArray[3];
                   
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
            if (ls_transType == "C" || ls_transType == "M")
            {
                // A valid code has more than 12 characters and fewer than 25 once trimmed. For
                // example, an 18-digit code passes, while a 12-digit code is rejected.
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    bankName = "银联卡";
                    result.MessageText = "只支持微信支付宝银联二维码！";
                    return result;
                }
                else
                {
                    //条码在方法中识别类型，未识别交易方式赋值为“其它”。
                    bankName = Util.confirmPayType(input.PayCode);
                    // Util.confirmPayType names the wallet from the code. A null or empty answer
                    // falls back to "其它".
                    if(string.IsNullOrEmpty(bankName) || bankName == "")
                    {
                        bankName = "其它";
                    }
                }
            }

            // On the sale path, PayCode is already known to be non-empty here, because empty codes
            // returned earlier.
            if (
               (!string.IsNullOrEmpty(input.PayCode) && ls_transType == "C")   ||
                ls_transType == "D" ||  ls_transType == "R" ||ls_transType == "M"
                )
                {
                commonRetParam tmpRet = new commonRetParam();
                string mchID = string.Empty;
                result.Response = 0;
                // Pads to 10 characters. Math.Max keeps Space from receiving a negative count when
                // the ID is longer, and such an ID passes through unchanged.
                string PosID = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                string OperID = input.OperID.Trim() + Space(Math.Max(0, 10 - input.OperID.Trim().Length));
                switch (ls_transType)
                {
                    
                    case "C":
                        result.TransType = TransType.Pay;
                        FrmManager_in dlg_SHQrPay = new FrmManager_in(input);
                        dlg_SHQrPay.ShowDialog();
                        tmpRet = dlg_SHQrPay.Ret;
                        break;
                    case "D":
                    case "R":
                        result.TransType = TransType.Return;
                        var memoArr = input.Memo.Split('/');
                        string payType = string.Empty;
                        string origTransNo = string.Empty;
                        string origRefNo = string.Empty;
                        // The memo needs at least three '/' segments: bank name, original order
                        // number and original reference number.
                        if (memoArr.Length >= 3)
                        {
                            bankName = memoArr[0];
                            origTransNo = memoArr[1];
                            origRefNo = memoArr[2];
                        }
                        else
                        {
                            result.MessageText = "退款信息有误!";
                            return result;
                        }

                        // Cancel and Return both reach the dialog as a Return.
                        input.TransType = TransType.Return;
                        FrmManager_in dlg_SHQrReturn = new FrmManager_in(input);
                        dlg_SHQrReturn.ShowDialog();
                        tmpRet = dlg_SHQrReturn.Ret;
                        // Overwriting orderNo_SX makes both ReferenceNo and the new Memo carry the
                        // original order number.
                        tmpRet.orderNo_SX = origTransNo;
                        break;
                    case "M":
                        result.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in dlg_SHQrQuery = new FrmManager_in(input);
                        dlg_SHQrQuery.ShowDialog();
                        tmpRet = dlg_SHQrQuery.Ret;
                        break;
                    default:
                        result.MessageText = "没有此交易类型";
                        return result;
                }

                if (tmpRet.status == "02")
                {
                    // Amount is scaled by 100 before the integer conversion, so 12.50 becomes
                    // 1250.00. The third memo segment therefore holds hundredths, not a value with
                    // a decimal point.
                    string amtAdd2DecimalPoint = SISString.TryStr(SISString.TryInt(input.Amount * 100));
                    result.Response = 1;
                    result.CardNo = "99999999999999999999";
                    result.Amount = input.Amount;
                    result.ReferenceNo = string.IsNullOrEmpty(tmpRet.orderNo_SX) ? string.Empty : tmpRet.orderNo_SX;
                    result.OperID = input.OperID;
                    result.PrintFile = retInfo;
                    result.OperName = input.OperName;
                    // Layout is bank/order/amount. The refund branch above reads the first two
                    // segments back from a stored memo.
                    result.Memo = bankName + "/" + tmpRet.orderNo_SX + "/" + amtAdd2DecimalPoint;
                    
                    result.MessageText = "交易成功！";
                }
                else
                {
                    // Any status other than "02" reports the dialog's own message and leaves
                    // Response at 0.
                    result.MessageText = tmpRet.Msg;
                }

            }
            
            return result;
        }
        #region 通用功能
        /// <summary>
        /// 获取字符串右边指定长度字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, and shorter strings come back unchanged:
            // ("ABCDEFG", 3) gives "EFG".
            int str_index = 0;
            if (str.Length > num)
            {
                str_index = str.Length - num;
                str = str.Substring(str_index, num);
            }
            return str;
        }

        /// <summary>
        /// 空格字符串
        /// </summary>
        /// <param name="count">长度</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // PadLeft throws for a negative count, so callers must pass zero or more.
            String s = String.Empty.PadLeft(count, ' ');
            return s;
        }
        #endregion
    }
}
