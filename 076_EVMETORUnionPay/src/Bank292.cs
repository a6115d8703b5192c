/*
 * Routes a bank request to one routine that handles payment, cancel/return and a recovery query of
 * an earlier order by showing modal forms and turning their result into a BankParm. Request maps
 * Pay, Cancel and Return to the codes "C", "D" and "R". CallMeth may first ask for a bank choice,
 * may turn a payment into query "M" from a daily order log, and checks the pay code with
 * Util.confirmPayType. It then opens FrmManager_in and maps its Ret status. It changes the
 * caller's input (PayCode, Memo, TransType) before handing it to the forms.
 */
using System;
using TrustPayClient;
using Newtonsoft.Json;
using misDLL;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace EVMETOR.UnionPay
{
    public class Bank292: BankBase
    {
        public Bank292()
        {
            this.BankCode = "292";
            this.BankName = "宁波银行易收宝V1.1.0";
            this.NeedRefNo = false;
        }

        #region  银行处理方法
        /// <summary>
        /// Only three transaction types are handled; any other returns a BankParm whose Response is
        /// left at its default, with an unsupported-interface message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                default: return new BankParm() { MessageText = "不支持此接口" };
            }
        }
        #endregion
        #region 扫码付款
        /// <summary>
        /// The mode code is "C" pay, "D" cancel, "R" return, or "M" query, and "M" is only set
        /// inside this method. Response stays 0 unless the form reports status "02".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm a = new BankParm();
            a.Response = 0;
            string bankNo = "银联卡";
            string chosenBank = "银联卡";

            // The bank-choice dialog appears only for a payment with AutoFlag "2". An empty choice
            // means the cashier cancelled. Choosing the card option clears PayCode, so the later
            // pay-code check rejects it with the QR-only message.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 timerFrom2 = new FrmBankchoose146(ls_transType == "C");
                timerFrom2.ShowDialog();
                chosenBank = timerFrom2.bankNo;
                if (string.IsNullOrEmpty(chosenBank))
                {
                    a.MessageText = "收银员取消交易!";
                    return a;
                }
                if (chosenBank == "银行卡")
                {
                    chosenBank = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = timerFrom2.QrCode;
                }
            }
            // A payment whose pay code equals "11" is not charged. It leads to picking a logged
            // order to query instead.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The log file name carries the date at UTC+8, so it does not depend on the
                // machine's local time zone.
                DateTime mdt = DateTime.UtcNow.AddHours(8);
                string ls_VFile = "UnionPayHistoryOrder_" + mdt.ToString("yyyy-MM-dd") + ".txt";

                // The log folder is resolved beside the executing assembly, under
                // log\UnionPayHistoryOrder.
                string strModPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);

                string FilePath = strModPath + "\\log\\UnionPayHistoryOrder\\" + ls_VFile;
                // Without today's log file, the code "11" is refused as a wrong barcode.
                if (File.Exists(FilePath))
                {

                    FormVerification froOrg = new FormVerification();
                    froOrg.ShowDialog();
                    string ls_result = froOrg.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:"+ ls_result);
                    if (string.IsNullOrEmpty(ls_result))
                    {
                        a.MessageText = "没有选择订单进行相应查询！";
                        return a;
                    }
                    // The selection is pipe-separated: field 0 is the order number, field 1 the
                    // amount and field 3 the pay code, so at least four fields are expected. The
                    // amounts are compared as text, so an Amount of 12.5 becomes "12.50" and must
                    // equal field 1 exactly.
                    string[] ls_result_array = ls_result.Split(new char[] { '|' });
                    if (input.Amount.ToString("F2") == ls_result_array[1])
                    {
                        ls_transType = "M";
                        input.Memo = ls_result_array[0];
                        input.PayCode = ls_result_array[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        a.MessageText = "金额不一样，无需异常订单查询！";
                        return a; 
                    }
                }
                else
                {
                    a.MessageText = "输入条码错误！";
                    return a;
                }
            }

            // Pay and query both need a pay code that Util.confirmPayType can classify. Its label
            // becomes bankNo, which is later stored in the memo.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    bankNo = "银联卡";
                    a.MessageText = "只支持微信支付宝银联二维码！";
                    return a;
                }
                bankNo = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(bankNo) || ( bankNo ==""))
                {
                    a.MessageText = "只支持微信支付宝银联二维码！";
                    return a;
                }
            }
            // A payment reaches the forms only with a non-empty pay code. Cancel, return and query
            // always do.
            if (((!string.IsNullOrEmpty(input.PayCode)) && ls_transType == "C") || (ls_transType == "D" || ls_transType == "R" || ls_transType == "M"))
            {
                commonRetParam commonRetParam2 = new commonRetParam();
                string s = string.Empty;
                a.Response = 0;
                string s1 = string.Empty;

                // Pads the POS and operator IDs to a width of 10. An ID longer than 10 characters
                // after trimming is kept as is, without padding.
                string paddedPosId = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                string paddedOperId = input.OperID.Trim() + Space(Math.Max(0, 10 - input.OperID.Trim().Length));

                switch (ls_transType)
                {
                    case "C":
                        a.TransType = TransType.Pay;
                        FrmManager_in Frm_Choose_1 = new FrmManager_in(input);
                        Frm_Choose_1.ShowDialog();
                        commonRetParam2 = Frm_Choose_1.Ret;
                        break;
                    case "D":
                    case "R":
                        {
                            a.TransType = TransType.Return;
                            //退货逻辑
                            string[] memostr1 = input.Memo.Split('/');
                            s = string.Empty;
                            string memo1 = string.Empty;
                            string text8 = string.Empty;
                            string text9 = string.Empty;
                            if (memostr1.Length >= 3)
                            {
                                bankNo = memostr1[0];
                                memo1 = memostr1[1];
                                text8 = memostr1[2];
                            }
                            else
                            {
                                a.MessageText = "退款信息有误!";
                                return a;
                            }
                            // Cancel and return both reach the form as a return, because
                            // input.TransType is overwritten here.
                            input.TransType = TransType.Return;
                            FrmManager_in Frm_Choose_3 = new FrmManager_in(input);
                            Frm_Choose_3.ShowDialog();
                            commonRetParam2 = Frm_Choose_3.Ret;
                            // The original order number from the memo is put on the result after
                            // the dialog closes.
                            commonRetParam2.orderNo_SX = memo1;
                            break;
                        }
                    case "M":
                        a.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in Frm_Choose_2 = new FrmManager_in(input);
                        Frm_Choose_2.ShowDialog();
                        commonRetParam2 = Frm_Choose_2.Ret;
                        s1 = commonRetParam2.Msg;
                        break;
                    default:
                        a.MessageText = "没有此交易类型";
                        return a;
                }
                // Status "02" means success. The card number and reference number are fixed
                // literals, not taken from the response. Memo is built as label/Msg, the form that
                // a later return parses.
                if (commonRetParam2.status == "02")
                {
                    string amountInCents = SISString.TryStr(SISString.TryInt(input.Amount * 100));
                    a.Response = 1;
                    a.CardNo = "99999999999999999999";
                    a.Amount = input.Amount;
                    a.ReferenceNo = "123456";
                    a.OperID = input.OperID;
                    a.PrintFile = s;
                    a.OperName = input.OperName;
                    a.Memo = bankNo + "/" + commonRetParam2.Msg;
                    a.MessageText = "成功！";
                    
                }
                else
                {
                    // On any other status, the form's message is passed back and Response remains
                    // 0.
                    a.MessageText = commonRetParam2.Msg;
                }
            }
  
            return a;
        }
        #endregion

        #region 私有方法

        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters; shorter or equal strings come back unchanged, e.g.
            // "ABCDEFG" with 3 gives "EFG".
            int startIndex = 0;
            if (str.Length > num)
            {
                startIndex = str.Length - num;
                str = str.Substring(startIndex, num);
            }
            return str;
        }
        /// <summary>
        /// 输入空格数
        /// </summary>
        /// <param name="count">空格数</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // PadLeft on an empty string yields count spaces, e.g. 3 gives "   ". A negative count
            // throws ArgumentOutOfRangeException, which is why callers clamp with Math.Max.
            string result = string.Empty;
            string space = string.Empty;
            result = space.PadLeft(count, ' ');
            return result;
        }
        #endregion
    }
}
