/*
 * Handles aggregated QR payments through FrmManager_in, a dialog that receives the BankParm input
 * and leaves its result in a commonRetParam. Request maps the host type to a letter. CallMeth acts
 * on C (sale), D and R (refund) and M (query), and every other letter returns Response 0. A
 * payment code of "11" on a sale turns it into a query for an order picked from today's history
 * file. Success is status "02", and the memo written then (transaction number/amount/wallet type)
 * is what a later refund splits on '/'.
 */
using System;
using System.Windows.Forms;

using System.IO;
using System.Reflection;
using AliV2CR;
using AliV2CRUI;
using AliV2Model;
namespace EVMETOR.UnionPay
{
    public class Bank342 : BankBase
    {

        public Bank342()
        {
            BankCode = "342";
            BankName = "承德银行-聚合支付";
            NeedRefNo = false; //是否需要流水号
        }

        /// <summary>
        /// QueryLast maps to M, the same query path the "11" lookup switches to. Types not listed
        /// return a not-supported message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Query: return CallMeth(input, "Q");
                case TransType.SignIn: return CallMeth(input, "A");
                case TransType.PrintLast: return CallMeth(input, "L");
                case TransType.PrintTheTrans: return CallMeth(input, "T");
                case TransType.Settle: return CallMeth(input, "S");
                case TransType.SettlePrint: return CallMeth(input, "P");
                case TransType.QueryLast: return CallMeth(input, "M");
                default: return new BankParm() { MessageText = "不支持此接口" };
            }
        }

        /// <summary>
        /// Ret stays at Response 0 on every exit except a status "02" reply, so early returns
        /// always report failure.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {

            BankParm Ret = new BankParm();
            Ret.Response = 0;
            string walletType = "";  //银联卡 微信 支付宝 
            string needCut = "";        //是否需要打印小条
            commonRetParam myretInfo = null;

            string showAuthCodeType = "银联卡";

            // The chooser's card option clears PayCode. A sale with an empty PayCode later skips
            // the FrmManager_in call and returns Response 0 with no message.
            if ((ls_transType == "C") && input.AutoFlag == "2")
            {
                FrmBankchoose146 frmBank = new FrmBankchoose146((ls_transType == "C"));
                frmBank.ShowDialog();
                showAuthCodeType = frmBank.bankNo;
                if (String.IsNullOrEmpty(showAuthCodeType))
                {
                    Ret.MessageText = "收银员取消交易!";
                    return Ret;
                }

                //赋值交易类型
                if (showAuthCodeType == "银行卡")
                {
                    showAuthCodeType = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frmBank.QrCode;
                }
            }

            //异常订单查询
            if (input.PayCode == "11" && ls_transType == "C")
            {

                // The history file name uses the date at UTC+8, not local time, and lives under
                // log\UnionPayHistoryOrder beside the assembly. Without today's file the "11" code
                // is treated as a bad barcode.
                DateTime dtNow = DateTime.UtcNow.AddHours(8);
                string fileName = "UnionPayHistoryOrder_" + dtNow.ToString("yyyy-MM-dd") + ".txt";
                string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string filePath_and_fileName = filePath + "\\log\\UnionPayHistoryOrder\\" + fileName;
                if (File.Exists(filePath_and_fileName))
                {
                    FormVerification form = new FormVerification();
                    form.ShowDialog();
                    string retinfo = form.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        Ret.MessageText = "没有选择订单进行相应查询！";
                        return Ret;
                    }

                    // The chosen record must have at least four '|' fields. Field 1 is compared
                    // with the amount in F2 form, so 12.5 must read "12.50". Field 0 becomes Memo,
                    // field 3 becomes PayCode, and the sale is rerouted to the query path M.
                    string[] arr = retinfo.Split('|');

                    if (input.Amount.ToString("F2") == arr[1])
                    {
                        ls_transType = "M";
                        input.Memo = arr[0];//注意，这里是本交易系统的流水号
                        input.PayCode = arr[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        Ret.MessageText = "金额不一样，无需异常订单查询！";
                        return Ret;
                    }
                }
                else
                {
                    Ret.MessageText = "输入条码错误！";
                    return Ret;
                }
            }

            // input.Memo must be non-null here, since Contains is called on it for every
            // transaction type.
            if (input.Memo.Contains("银联卡"))
            {
                if (ls_transType == "D" || ls_transType == "R")//退货
                {
                    walletType = "银联卡退货";
                }
            }

            //校验付款方式并赋值交易类型
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    walletType = "银联卡";
                }
                else
                {
                    // Scanned codes must be 13 to 24 characters: an 18-digit code passes, while a
                    // 12-character or 25-character one is rejected. The lower bound counts the
                    // untrimmed length, the upper bound the trimmed one.
                    if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                    {
                        Ret.MessageText = "请扫码交易!";
                        return Ret;
                    }
                    walletType = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(walletType) || walletType == "")
                    {
                        Ret.MessageText = "只支持微信支付宝银联二维码！";
                        return Ret;
                    }
                }
            }


            if ((!String.IsNullOrEmpty(input.PayCode) && (ls_transType == "C"))
                || (ls_transType == "D" || ls_transType == "R" || ls_transType == "M"))
            {
                myretInfo = new commonRetParam();
                
                Ret.Response = 0;

                string newTransNo = string.Empty;

                switch (ls_transType)
                {
                    case "C":
                        Ret.TransType = TransType.Pay;
                        // FrmManager_in performs the transaction from input. For sales and queries
                        // its Msg is kept as the new transaction number.
                        FrmManager_in frm = new FrmManager_in(input);
                        frm.ShowDialog();
                        myretInfo = frm.Ret;
                        newTransNo = myretInfo.Msg;
                        break;
                    case "D":
                    case "R":
                        Ret.TransType = TransType.Return;
                        // A refund needs a memo of at least three '/' fields, matching the memo
                        // written on success. Field 0 is the transaction number and field 2 the
                        // wallet type.
                        string[] arrStrkey = input.Memo.Split('/');
                        if (arrStrkey.Length >= 3)
                        {
                            newTransNo = arrStrkey[0];  //交易流水
                            walletType = arrStrkey[2];  //交易类型
                        }
                        else
                        {
                            Ret.MessageText = "退款信息有误!";
                            return Ret;
                        }

                        // input.TransType is set before the form is built, so FrmManager_in
                        // receives the refund type rather than the host's cancel type; the query
                        // branch does the same.
                        input.TransType = TransType.Return;
                        FrmManager_in frmret = new FrmManager_in(input);
                        frmret.ShowDialog();
                        myretInfo = frmret.Ret;

                        break;
                    case "M":
                        Ret.TransType = TransType.Query;
                        input.TransType = TransType.Query;

                        FrmManager_in frmin = new FrmManager_in(input);
                        frmin.ShowDialog();
                        myretInfo = frmin.Ret;
                        newTransNo = myretInfo.Msg;

                        break;
                    default: Ret.MessageText = "没有此交易类型"; return Ret;
                }

                // Status "02" is the only success. Otherwise Msg, the same field that holds the
                // transaction number on success, becomes the failure text.
                if (myretInfo.status == "02")
                {
                    string myamount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));

                    Ret.Response = 1;
                    Ret.CardNo = "99999999999999999999";
                    Ret.Amount = input.Amount;
                    Ret.ReferenceNo = string.IsNullOrEmpty(myretInfo.orderNo_SX) ? string.Empty : myretInfo.orderNo_SX;
                    Ret.OperID = input.OperID;
                    Ret.PrintFile = needCut;
                    Ret.OperName = input.OperName;
                    // Memo is number/amount/wallet, with the amount rounded to two places. The
                    // refund branch reads fields 0 and 2 of it.
                    Ret.Memo = newTransNo + "/" + myamount + "/" + walletType;
                    Ret.MessageText = "成功！";
                }
                else
                {
                    Ret.MessageText = myretInfo.Msg;
                }
            }

            return Ret;
        }

        /// <summary>
        /// Returns the last num characters, or the whole string when it is num characters or
        /// shorter.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int idxFrom = 0;
            if (str.Length > num)
            {
                idxFrom = str.Length - num;
                str = str.Substring(idxFrom, num);
            }
            return str;
        }

        /// <summary>
        /// Returns count spaces; a negative count makes PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string strRet = string.Empty.PadLeft(count, ' ');

            return strRet;
        }
    }
}
