/*
 * Runs pay, cancel and return requests for bank code 340. Request maps each transaction type to a
 * one-letter code ("C", "D" or "R") and hands off to CallMeth. CallMeth may let the cashier pick a
 * QR code or bank card, and may turn a pay with the code "11" into a query ("M") of an order
 * chosen from the day's history log. It then checks the code length and shows FrmManager_in, whose
 * Ret result decides the outcome. Only status "02" gives Response 1; every other exit returns
 * Response 0 with a message.
 */
using System;
using System.Linq;
using EVMETOR.UnionPay;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Runtime.Remoting.Messaging;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 兴业银行通过UnionPay
    /// </summary>
    public class Bank340 : BankBase
    {
        #region 构造函数

        public Bank340()
        {
            // BankCode and BankName identify this handler; the constructor sets them before any
            // call to Request.
            BankCode = "340";
            BankName = "兴业银行线上接口";
            NeedRefNo = false;
        }
        #endregion

        /// <summary>
        /// Cancel and Return both reach the refund branch of CallMeth, because "D" and "R" share
        /// one case there.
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
                default:
                    // Any other transaction type gets a fresh BankParm with only a message set, so
                    // Response keeps its default.
                    return new BankParm { MessageText = "不支持此接口" };
            }
        }
        /// <summary>
        /// 接口核心处理 
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0, so every early return below reports failure unless the success
            // block sets it to 1.
            BankParm returnInfo = new BankParm();
            returnInfo.Response = 0;
            // Paymethod ends up in the success Memo; pay and query replace it with the detected
            // code type, and refunds replace it with the first Memo field.
            string Paymethod = "银联卡";
            //小票打印标识位
            string PrintTag = "";

            string bankNo = "银联卡";
            // The choice dialog appears only for a pay with AutoFlag "2". Choosing "银行卡" clears
            // PayCode; any other choice uses the scanned QrCode.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 choose = new FrmBankchoose146(ls_transType == "C");
                choose.ShowDialog();
                bankNo = choose.bankNo;
                // An empty bankNo means the dialog was closed without a choice, which is treated
                // as the cashier cancelling.
                if (string.IsNullOrEmpty(bankNo))
                {
                    returnInfo.MessageText = "收银员取消交易!";
                    return returnInfo;
                }
                else
                {
                    if (bankNo == "银行卡")
                        input.PayCode = "";
                    else
                        input.PayCode = choose.QrCode;
                }
            }

            // Entering the code "11" on a pay starts a lookup of an earlier order instead of a new
            // payment.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The file name uses UTC+8 rather than machine local time, so at 23:30 UTC it
                // already carries the next day's date.
                DateTime time = DateTime.UtcNow.AddHours(8);
                string yyyyMMdd = "UnionPayHistoryOrder_" + time.ToString("yyyy-MM-dd") + ".txt";
                String nextpath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                String fileName = nextpath + "\\log\\UnionPayHistoryOrder\\" + yyyyMMdd;
                // If no history file exists for today, "11" is rejected as a wrong barcode.
                if (File.Exists(fileName))
                {
                    FormVerification verification = new FormVerification();
                    verification.ShowDialog();
                    String ret = verification.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + ret);
                    if (string.IsNullOrEmpty(ret))
                    {
                        returnInfo.MessageText = "没有选择订单进行相应查询！";
                        return returnInfo;
                    }
                    // The picked line must hold at least four '|' fields: order number, amount,
                    // and the pay code in the fourth.
                    string[] aaa = ret.Split('|');
                    // The amount must match to two decimals. For example, an input of 12.5 formats
                    // as "12.50" and must equal the second field exactly.
                    if (input.Amount.ToString("F2") == aaa[1])
                    {
                        // Switching to "M" sends the rest of the method down the query path, using
                        // the logged order number (Memo) and code (PayCode).
                        ls_transType = "M";
                        input.Memo = aaa[0];
                        input.PayCode = aaa[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        returnInfo.MessageText = "金额不一样，无需异常订单查询！";
                        return returnInfo;
                    }
                }
                else
                {
                    returnInfo.MessageText = "输入条码错误！";
                    return returnInfo;
                }
            }
            if (ls_transType == "C" || ls_transType == "M")
            {
                // Accepts codes of 13 to 24 characters. The lower bound checks the untrimmed
                // length and the upper bound the trimmed one, so an 18-digit code passes.
                if (String.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    Paymethod = "银联卡";
                    returnInfo.MessageText = "只支持微信支付宝银联二维码！";
                    return returnInfo;
                }
                // An unrecognized code type is labelled "其它" rather than rejected.
                Paymethod = Util.confirmPayType(input.PayCode);
                if (String.IsNullOrEmpty(Paymethod) || Paymethod == "")
                {
                    Paymethod = "其它";
                }
            }

            // && binds tighter than ||, so a non-empty PayCode is required only for "C", while
            // "D", "R" and "M" always enter.
            if (!string.IsNullOrEmpty(input.PayCode) && ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
            {
                String result = String.Empty;
                returnInfo.Response = 0;

                commonRetParam commonRet = new commonRetParam();

                //卡号
                String cardno = String.Empty;
                //POS号
                String downloadposid = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
                //收银员号
                String cashuserid = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);

                // Each case shows FrmManager_in modally and takes its Ret afterwards, so the form
                // performs the transaction before the status check.
                switch (ls_transType)
                {
                    #region  缴费
                    case "C":
                        returnInfo.TransType = TransType.Pay;
                        FrmManager_in t_frm_in = new FrmManager_in(input);
                        t_frm_in.ShowDialog();

                        commonRet = t_frm_in.Ret;
                        break;
                    #endregion
                    #region 退费
                    case "D":
                    case "R":
                        returnInfo.TransType = TransType.Return;
                        //输入退款的订单号和金额
                        string[] returnInfos = input.Memo.Split('/');
                        string memoTempStr;
                        string memoPrice = string.Empty;
                        string memoDate = string.Empty;
                        String memoOldTraceNo = string.Empty;
                        String memoStr = string.Empty;

                        if (returnInfos.Length < 3)
                        {
                            returnInfo.MessageText = "退款信息有误!";
                            return returnInfo;
                        }
                        Paymethod = returnInfos[0];
                        memoPrice = returnInfos[1];
                        memoTempStr = returnInfos[2];

                        input.TransType = TransType.Return;
                        FrmManager_in t_frm = new FrmManager_in(input);
                        t_frm.ShowDialog();
                        commonRet = t_frm.Ret;
                        // For refunds the order number from Memo replaces the form's orderNo_SX,
                        // so ReferenceNo and Memo carry the original order.
                        commonRet.orderNo_SX = memoPrice;
                        break;
                    #endregion
                    #region
                    case "M":
                        returnInfo.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in t_frm1 = new FrmManager_in(input);
                        t_frm1.ShowDialog();
                        commonRet = t_frm1.Ret;
                        break;
                    #endregion
                    default:
                        returnInfo.MessageText = "没有此交易类型";
                        return returnInfo;
                }

                // Only status "02" counts as success; any other status passes the form's Msg
                // through as the error text.
                if (commonRet.status == "02")
                {
                    // The amount goes into cents as text; 12.34 is scaled to 1234 before
                    // conversion.
                    string printStr = SISString.TryStr(SISString.TryInt(input.Amount * 100));
                    returnInfo.Response = 1;
                    returnInfo.CardNo = "99999999999999999999";
                    returnInfo.Amount = input.Amount;
                    returnInfo.ReferenceNo = String.IsNullOrEmpty(commonRet.orderNo_SX) ? String.Empty : commonRet.orderNo_SX;
                    returnInfo.OperID = input.OperID;
                    returnInfo.PrintFile = PrintTag;
                    returnInfo.OperName = input.OperName;
                    // The Memo is written as method/order/cents, the form a later refund splits on
                    // '/'.
                    returnInfo.Memo = Paymethod + "/" + commonRet.orderNo_SX + "/" + printStr;
                    returnInfo.MessageText = "交易成功！";
                }
                else
                {
                    returnInfo.MessageText = commonRet.Msg;
                }
            }
            return returnInfo;
        }

        /// <summary>
        /// Returns the last num characters, or str unchanged if it is not longer. For example,
        /// "abcdef" with 3 gives "def".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int start = 0;
            if (str.Length > num)
            {
                start = str.Length - num;
                str = str.Substring(start, num);
            }
            return str;
        }
        /// <summary>
        /// A count of zero or less gives an empty string. A PosID of "1234" gets 6 spaces, making
        /// 10 characters, while an ID longer than 10 is not cut.
        /// </summary>
        protected string Space(int count)
        {
            string sptr = string.Empty.PadLeft(Math.Max(count, 0), ' ');
            return sptr;
        }
    }
}
