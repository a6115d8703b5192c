/*
 * Handles sale, refund, cancel and abnormal-order query for bank code 419 through a modal
 * transaction dialog, building the result from the dialog's status. CallMeth shows the
 * payment-method chooser when AutoFlag is "2" and turns pay code "11" into a query for an order
 * picked from today's history file. For sales and queries it accepts only a code of limited length
 * that Util.confirmPayType recognises. Success is status "02". Sales and queries store the payment
 * type before a '/' in Memo, which refunds and cancels split to recover it.
 */
using System;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 邮储总行
    /// </summary>
    public class Bank419 : BankBase
    {

        public Bank419()
        {
            BankCode = "419";
            BankName = "邮储总行";
            NeedRefNo = false;
        }

        /// <summary>
        /// Query maps to "Q", which CallMeth's switch does not handle, so a query request ends with
        /// the unsupported-type message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {

            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Query: return CallMeth(input, "Q");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Cancel: return CallMeth(input, "D");
                default: return new BankParm { MessageText = "没有此接口" };

            }
        }

        /// <summary>
        /// 15、邮储
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm returnparm = new BankParm();
            commonRetParam ret = new commonRetParam();
            // Response starts at 0, so each early return reports failure. TransType starts as the
            // incoming type and is overwritten for refunds, cancels and queries.
            returnparm.Response = 0;
            returnparm.TransType = input.TransType; //默认设置输入的交易类型，如果交易类型不一致可以重新覆盖  
            string paymentCode = "";
            string bankNo = "银联卡";
            // The chooser depends on AutoFlag "2", not on an empty pay code, so it can replace a
            // code already on input. An empty choice cancels the sale. The bank-card choice clears
            // PayCode, and the scan check below then stops the sale; any other choice takes the
            // chooser's scanned code.
            if (ls_transType == "C"
                && input.AutoFlag == "2"
                )
            {
                FrmBankchoose146 bc = new FrmBankchoose146(ls_transType == "C");
                bc.ShowDialog();
                bankNo = bc.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    returnparm.MessageText = "收银员取消交易!";
                    return returnparm;
                }
                else
                {

                    if (bankNo == "银行卡")
                    {
                        bankNo = "银联卡";
                        input.PayCode = "";
                    }
                    else
                    {
                        input.PayCode = bc.QrCode;
                    }

                }
            }
            // Pay code "11" re-checks an abnormal order. It is tested before the length check,
            // which would otherwise reject a two-character code.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                DateTime dtNow = DateTime.UtcNow;// 当前时间  
                // The history file is named by the UTC+8 date in yyyy-MM-dd form and is looked up
                // under log\UnionPayHistoryOrder next to the executing assembly.
                DateTime dt = dtNow.AddHours(8);//转换为北京时间(北京时间=UTC时间+8小时)  
                string fileName = "UnionPayHistoryOrder_" + dt.ToString("yyyy-MM-dd") + ".txt";
                string txtRoot = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string path = txtRoot + @"\log\UnionPayHistoryOrder\" + fileName;

                if (System.IO.File.Exists(path) == true)
                {
                    FormVerification fv = new FormVerification();
                    fv.ShowDialog();

                    string retinfo = fv.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        returnparm.MessageText = "没有选择订单进行相应查询！";
                        return returnparm;
                    }
                    // The picked order needs at least four '|'-separated fields: 0 is the order
                    // number, 1 the amount and 3 the scanned code. It is taken only when field 1
                    // equals Amount with two decimals, so 15 must appear as "15.00".
                    string[] arrRetCode = retinfo.Split(new char[] { '|' });
                    if (input.Amount.ToString("F2") == arrRetCode[1])
                    {
                        ls_transType = "M";
                        input.Memo = arrRetCode[0];
                        input.PayCode = arrRetCode[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        returnparm.MessageText = "金额不一样，无需异常订单查询！";
                        return returnparm;
                    }
                }
                else
                {
                    returnparm.MessageText = "输入条码错误！";
                    return returnparm;
                }
            }

            if (ls_transType == "C" || ls_transType == "M")
            {
                // The code must be longer than 12 characters as given and shorter than 25 once
                // trimmed. An 18-digit code passes, while a 12-digit or a 25-character code is
                // rejected.
                if (string.IsNullOrEmpty(input.PayCode)
                    || input.PayCode.Length <= 12
                    || input.PayCode.Trim().Length >= 25)
                {
                    returnparm.MessageText = "请扫码交易!"; return returnparm;
                }

                // paymentCode keeps the type that confirmPayType recognised, for the Memo written
                // on success. An empty result stops the call.
                paymentCode = Util.confirmPayType(input.PayCode);

                if (string.IsNullOrEmpty(paymentCode) || paymentCode == "")
                {
                    returnparm.MessageText = "只支持微信支付宝银联二维码！"; return returnparm;
                }




            }

            switch (ls_transType)
            {
                case "C":
                    //消费  
                    {

                        // The modal FrmManager_in runs the transaction from input, and its Ret
                        // status "02" is the only success value.
                        FrmManager_in fm = new FrmManager_in(input);
                        fm.ShowDialog();
                        ret = fm.Ret;

                        if (ret.status == "02")
                        {

                            returnparm.Response = 1;
                            returnparm.OperDate = input.OperDate;
                            returnparm.Amount = input.Amount;
                            // CardNo and ReferenceNo are fixed literals, not values from the
                            // reply. Memo is paymentCode, '/', then the dialog message, which the
                            // refund branch splits later.
                            returnparm.CardNo = "9999999999999999999";
                            returnparm.OperID = input.OperID;
                            returnparm.MerchantNo = input.MerchantNo;
                            returnparm.ReferenceNo = "123456";
                            returnparm.Memo = paymentCode + "/" + ret.Msg;

                        }
                        else
                        {
                            returnparm.Response = 0;
                            returnparm.MessageText = ret.Msg;
                        }
                        break;
                    }

                // Refund and cancel share one path and both run as TransType.Return. Memo must
                // hold at least two '/'-separated parts, and the first is taken as the payment
                // type; "X/abc" gives "X".
                case "R":
                case "D":
                    {

                        string[] memoArr = input.Memo.Split(new char[] { '/' });
                        if (memoArr.Length > 1)
                        {
                            paymentCode = memoArr[0];

                            returnparm.TransType = TransType.Return;
                            input.TransType = TransType.Return;

                            FrmManager_in fm = new FrmManager_in(input);
                            fm.ShowDialog();
                            ret = fm.Ret;

                            if (ret.status == "02")
                            {
                                string returncount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));

                                returnparm.Response = 1;
                                returnparm.OperDate = input.OperDate;
                                returnparm.Amount = input.Amount;
                                returnparm.CardNo = "9999999999999999999";
                                returnparm.OperID = input.OperID;
                                returnparm.MerchantNo = input.MerchantNo;
                                returnparm.ReferenceNo = "123456";
                                returnparm.Memo = paymentCode + "/" + ret.Msg;

                            }
                            else
                            {
                                returnparm.Response = 0;
                                returnparm.MessageText = ret.Msg;
                            }


                        }
                        else
                        {
                            // A Memo with no '/' cannot supply the payment type, so the call stops
                            // and logs the value received.
                            returnparm.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);

                            returnparm.MessageText = "Memo信息有误";
                            return returnparm;
                        }
                        break;
                    }
                case "M":
                    {

                        // Reached only through pay code "11". input becomes a Query, so the dialog
                        // queries the order number and code taken from the picked history entry.
                        returnparm.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in fm = new FrmManager_in(input);
                        fm.ShowDialog();
                        ret = fm.Ret;

                        if (ret.status == "02")
                        {

                            returnparm.Response = 1;
                            returnparm.OperDate = input.OperDate;
                            returnparm.Amount = input.Amount;
                            returnparm.CardNo = "9999999999999999999";
                            returnparm.OperID = input.OperID;
                            returnparm.MerchantNo = input.MerchantNo;
                            returnparm.ReferenceNo = "123456";
                            returnparm.Memo = paymentCode + "/" + ret.Msg;

                        }
                        else
                        {
                            returnparm.Response = 0;
                            returnparm.MessageText = ret.Msg;
                        }

                        break;
                    }
                // Also reached by the "Q" code that Request sends for TransType.Query.
                default:
                    returnparm.Response = 0;
                    returnparm.MessageText = "不支持此交易类型";
                    return returnparm;
            }

            return returnparm;
        }





    }
}
