/*
 * Runs scan-to-pay transactions for the cashier by turning a BankParm request into a one-letter
 * operation code and driving modal dialogs that carry it out. Request maps the transaction type to
 * a code and hands off to CallMeth. CallMeth first resolves the payment code, either from a
 * chooser dialog or from a recovered order when the code is "11". It then validates that code,
 * opens FrmManager_in with the input and copies the dialog's outcome into a new BankParm. A
 * successful pay stores "payType/message" in Memo, and a later return or cancel splits that Memo
 * to get the pay type back.
 */
using System;
using System.Collections.Generic;             //泛型基础类
using System.Linq;                            //泛型扩展
using System.IO;
using Newtonsoft.Json;
using TrustPayClient;                         //本地封装支付接口
using System.Windows.Forms;
using System.Reflection;
using EVMETOR.DLL;
using BankUtil;
using System.Net.NetworkInformation;

namespace EVMETOR.UnionPay
{
    public class Bank424 : BankBase
    {
        /// <summary>
        /// Fills the identity fields inherited from BankBase: code 424, its display name, and
        /// NeedRefNo switched off.
        /// </summary>
        public Bank424()
        {
            BankCode = "424";
            BankName = "网联客V2";
            NeedRefNo = false;
        }
        /// <summary>
        /// Maps each handled TransType to the letter CallMeth switches on: Pay to C, Query to Q,
        /// Return to R and Cancel to D. Any other type gets a new BankParm that carries only the
        /// no-such-interface message.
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
            }
            return new BankParm { MessageText = "没有此接口" };
        }

        /// <summary>
        /// Always answers with a fresh BankParm, never the input. Along the way it reassigns
        /// input's PayCode, Memo and TransType. It may also rewrite ls_transType from C to M when a
        /// recovered order is picked.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            commonRetParam result = new commonRetParam();

            // Preset to failure, so every early return below reports failure with only MessageText
            // set. Only a dialog status of "02" raises it to 1.
            ret.Response = 0;
            ret.TransType = input.TransType;
            string payType = "";
            // With AutoFlag "2" on a pay, the cashier picks the method in a chooser dialog instead
            // of relying on a code already in input.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                string ls_bankNo = "银联卡";
                FrmBankchoose146 fbc = new FrmBankchoose146(ls_transType == "C");
                fbc.ShowDialog();
                ls_bankNo = fbc.bankNo;
                // An empty choice means the chooser closed without a pick, so it is reported as a
                // cashier cancel.
                if (string.IsNullOrEmpty(ls_bankNo))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                // Picking bank card clears PayCode. For a pay, that empty code then fails the scan
                // check below and returns the scan-to-pay message.
                if (ls_bankNo == "银行卡")
                {
                    ls_bankNo = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = fbc.QrCode;
                }
            }
            // A code of "11" on a pay asks to recover an earlier order instead of charging. It
            // only continues if the order history file for the current day exists; otherwise the
            // barcode is reported as wrong.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The day is taken as UTC plus eight hours, so the file name follows that calendar
                // day whatever the machine's time zone.
                var timenow = DateTime.UtcNow.AddHours(8.0);
                string formatStr = "yyyy-MM-dd";
                string filename = "UnionPayHistoryOrder_" + timenow.ToString(formatStr) + ".txt";
                string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string path = appPath + "\\log\\UnionPayHistoryOrder\\" + filename;
                if (File.Exists(path))
                {
                    FormVerification dialog = new FormVerification();
                    dialog.ShowDialog();
                    string ls_retinfo = dialog.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + ls_retinfo);
                    if (string.IsNullOrEmpty(ls_retinfo))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    // The selected entry is '|' separated: field 0 is the order number, field 1
                    // the amount and field 3 the code used for the query.
                    string[] ls_arrayLine = ls_retinfo.Split('|');
                    // The amount must match as two-decimal text. For example, an Amount of 12.5
                    // becomes "12.50" and must equal field 1 exactly. Only then is the pay turned
                    // into a query (M).
                    if (input.Amount.ToString("F2") == ls_arrayLine[1])
                    {
                        ls_transType = "M";
                        input.Memo = ls_arrayLine[0];
                        input.PayCode = ls_arrayLine[3];  //20230201 增加查询交易方便
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        ret.MessageText = "金额不一样，无需异常订单查询！";
                        return ret;
                    }
                }
                else
                {
                    ret.MessageText = "输入条码错误！";
                    return ret;
                }
            }
            // Both new pays and recovered-order queries need a code longer than 12 characters that
            // is shorter than 25 once trimmed. An 18-digit code passes; a 12-digit one fails.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    ret.MessageText = "请扫码交易!";
                    return ret;
                }
                // An empty result from Util.confirmPayType rejects the code with the message that
                // only WeChat, Alipay and UnionPay QR codes are taken. A non-empty result later
                // becomes the prefix of Memo.
                payType = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(payType) || payType == "")
                {
                    ret.MessageText = "只支持微信支付宝银联二维码！";
                    return ret;
                }
            }

            // Only C, R, D and M reach a dialog; any other code takes the default branch and is
            // reported as unsupported.
            switch (ls_transType)
            {
                case "C":
                    {
                        // FrmManager_in receives the whole input, and its Ret holds the outcome
                        // once the modal dialog closes.
                        FrmManager_in inDlg = new FrmManager_in(input);
                        inDlg.ShowDialog();
                        result = inDlg.Ret;
                        inDlg.Dispose();
                        if (result.status == "02")
                        {
                            ret.Response = 1;
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            // Memo is written as "payType/message" so that a later return or
                            // cancel can split it and recover the pay type.
                            ret.Memo = payType + "/" + result.Msg;
                        }
                        else
                        {
                            ret.Response = 0;
                            ret.MessageText = result.Msg;
                        }
                    }
                    break;
                case "R":
                case "D":
                    {
                        // Return and cancel rely on the Memo of the original pay. A Memo without
                        // '/' yields fewer than two parts, so the request is logged and refused.
                        string[] memoArr = input.Memo.Split('/');
                        if (memoArr.Length > 1)
                        {
                            payType = memoArr[0];
                            ret.TransType = TransType.Return;
                            // A cancel is sent to the dialog as a Return, and the result reports
                            // Return too, so a D request comes back as a return.
                            input.TransType = TransType.Return;
                            FrmManager_in rfDlg = new FrmManager_in(input);
                            rfDlg.ShowDialog();
                            result = rfDlg.Ret;
                            rfDlg.Dispose();
                            if (result.status == "02")
                            {
                                string dotAmt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                                ret.Response = 1;
                                ret.OperDate = input.OperDate;
                                ret.Amount = input.Amount;
                                ret.CardNo = "9999999999999999999";
                                ret.OperID = input.OperID;
                                ret.MerchantNo = input.MerchantNo;
                                ret.ReferenceNo = "123456";
                                ret.Memo = payType + "/" + result.Msg;
                            }
                            else
                            {
                                ret.Response = 0;
                                ret.MessageText = result.Msg;
                            }
                        }
                        else
                        {
                            ret.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);
                            ret.MessageText = "Memo信息有误";
                            return ret;
                        }
                    }
                    break;
                case "M":
                    {
                        // A recovered order runs as a Query, using the order number placed in Memo
                        // and the history code placed in PayCode above.
                        ret.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in refundDlg = new FrmManager_in(input);
                        refundDlg.ShowDialog();
                        result = refundDlg.Ret;
                        refundDlg.Dispose();
                        if (result.status == "02")
                        {
                            ret.Response = 1;
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            ret.Memo = payType + "/" + result.Msg;
                        }
                        else
                        {
                            ret.Response = 0;
                            ret.MessageText = result.Msg;
                        }
                    }
                    break;
                default:
                    ret.Response = 0;
                    ret.MessageText = "不支持此交易类型";
                    return ret;
            }
            return ret;

        }
    }
}
