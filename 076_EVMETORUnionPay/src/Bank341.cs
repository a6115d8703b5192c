/*
 * Runs pay, cancel and return requests for bank code 341, mapping them to the codes "C", "D" and
 * "R" for CallMeth. CallMeth follows the same steps as the 340 handler: an optional QR or card
 * choice, a history-order query when the pay code is "11", a code length check, then the
 * FrmManager_in dialog, whose Ret status "02" marks success. It differs in what fills the middle
 * Memo field. It keeps a signvalue per case: the form's Msg for pay and query, and the original
 * order number from Memo for refunds. Unknown code types are labelled "其它条码".
 */
using System;
using System.Linq;
using EVMETOR.UnionPay;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 农商行富友
    /// </summary>
    public class Bank341 : BankBase
    {
        #region 构造函数

        public Bank341()
        {
            // These identity fields are set once in the constructor, before Request is called.
            BankCode = "341";
            BankName = "农商行富友";
            NeedRefNo = false;
        }
        #endregion

        /// <summary>
        /// Cancel ("D") and Return ("R") take the same refund path in CallMeth.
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
            #region
            // Response stays 0 on every path except a status "02" result.
            BankParm returnInfo = new BankParm();
            returnInfo.Response = 0;
         
            #endregion
            string Paymethod = "银联卡";
            //小票打印标识位
            string PrintTag = "";

            string bankNo = "银联卡";
            // Only a pay with AutoFlag "2" shows the choice dialog. "银行卡" clears PayCode, and any
            // other choice uses the dialog's QrCode.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 choose = new FrmBankchoose146(ls_transType == "C");
                choose.ShowDialog();
                bankNo = choose.bankNo;
                // No selection is treated as the cashier cancelling.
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

            // The pay code "11" is a request to look up an earlier order in today's history log
            // instead of paying.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The date is taken as UTC+8, so the file looked up does not depend on the
                // machine's time zone.
                DateTime time = DateTime.UtcNow.AddHours(8);
                string yyyyMMdd = "UnionPayHistoryOrder_" + time.ToString("yyyy-MM-dd") + ".txt";
                String nextpath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                String fileName = nextpath + "\\log\\UnionPayHistoryOrder\\" + yyyyMMdd;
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
                    // The selected line needs at least four '|' fields; the second is the amount
                    // and the fourth the pay code.
                    string[] aaa = ret.Split('|');
                    // The amounts are compared as two-decimal text: 8 becomes "8.00" and must
                    // match the logged amount exactly.
                    if (input.Amount.ToString("F2") == aaa[1])
                    {
                        // Changing to "M" sends execution down the query case, with the logged
                        // order number in Memo.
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
                // Only codes of 13 to 24 characters pass. The short limit checks the raw length
                // and the long limit the trimmed length.
                if (String.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    Paymethod = "银联卡";
                    returnInfo.MessageText = "只支持微信支付宝银联二维码！";
                    return returnInfo;
                }
                // A code type not recognized by Util.confirmPayType falls back to "其它条码" instead
                // of failing.
                Paymethod = Util.confirmPayType(input.PayCode);
                if (String.IsNullOrEmpty(Paymethod) || Paymethod == "")
                {
                    Paymethod = "其它条码";
                }
            }

            // The PayCode must be non-empty only for "C", because && groups before the || terms.
            if (!string.IsNullOrEmpty(input.PayCode) && ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
            {
                commonRetParam commonRet = new commonRetParam();
                String result = String.Empty;
                returnInfo.Response = 0;

                //卡号
                String cardno = String.Empty;
                //POS号
                String downloadposid = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
                //收银员号
                String cashuserid = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);

                // signvalue becomes the middle part of the success Memo, so each case below sets
                // it.
                String signvalue = String.Empty;
                switch (ls_transType)
                {
                    #region  缴费
                    case "C":
                        returnInfo.TransType = TransType.Pay;
                        FrmManager_in t_frm_in = new FrmManager_in(input);
                        t_frm_in.ShowDialog();
                        commonRet = t_frm_in.Ret;
                        // For pay and query the form's Msg, not orderNo_SX, is stored as the
                        // middle Memo field.
                        signvalue = commonRet.Msg;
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

                        // The form is shown with TransType set to Return, so it performs a refund
                        // for both cancel and return.
                        input.TransType = TransType.Return;
                        FrmManager_in t_frm = new FrmManager_in(input);
                        t_frm.ShowDialog();
                        commonRet = t_frm.Ret;
                        // The original order number from Memo is reused, so the new Memo points to
                        // the same order as the refunded one.
                        signvalue = memoPrice;
                        break;
                    #endregion
                    #region
                    case "M":
                        returnInfo.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in t_frm1 = new FrmManager_in(input);
                        t_frm1.ShowDialog();
                        commonRet = t_frm1.Ret;
                        signvalue = commonRet.Msg;
                        break;
                    #endregion
                    default:
                        returnInfo.MessageText = "没有此交易类型";
                        return returnInfo;
                }

                // Any status other than "02" returns the form's Msg as the failure message, with
                // Response still 0.
                if (commonRet.status == "02")
                {
                    // The cents text comes from scaling the amount by 100; 5.60 becomes 560.
                    string printStr = SISString.TryStr(SISString.TryInt(input.Amount * 100));
                    returnInfo.Response = 1;
                    returnInfo.CardNo = "99999999999999999999";
                    returnInfo.Amount = input.Amount;
                    // ReferenceNo is the form's orderNo_SX, or empty when that is null or empty.
                    returnInfo.ReferenceNo = String.IsNullOrEmpty(commonRet.orderNo_SX) ? String.Empty : commonRet.orderNo_SX;
                    returnInfo.OperID = input.OperID;
                    returnInfo.PrintFile = PrintTag;
                    returnInfo.OperName = input.OperName;
                    // The Memo is written as method/signvalue/cents, matching the three-part split
                    // the refund case expects.
                    returnInfo.Memo = Paymethod + "/" + signvalue + "/" + printStr;
                    returnInfo.MessageText = "交易成功！";
                }
                else
                {
                    returnInfo.MessageText =  commonRet.Msg;
                }
            }
            return returnInfo;
        }

        /// <summary>
        /// Keeps only the trailing num characters. For example, "20240" with 2 gives "40", and a
        /// shorter string is returned as is.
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
        /// A count of zero or less gives an empty string, so IDs of 10 or more characters get no
        /// padding and are not shortened.
        /// </summary>
        protected string Space(int count)
        {
            string sptr = string.Empty.PadLeft(Math.Max(count, 0), ' ');
            return sptr;
        }
    }
}
