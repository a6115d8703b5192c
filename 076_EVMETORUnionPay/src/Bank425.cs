/*
 * Carries out scan-to-pay transactions for the cashier by turning a BankParm request into a
 * one-letter operation code and driving modal dialogs that perform it. Request picks the code and
 * passes control to CallMeth. CallMeth settles the payment code, either from a chooser dialog or
 * from a recovered order when the code is "11". It validates the code, opens FrmManager_in with
 * the input and copies the dialog's result into a new BankParm. A successful pay leaves
 * "payType/message" in Memo, which a later return or cancel splits to find the pay type again.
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
    public class Bank425 : BankBase
    {
        /// <summary>
        /// Sets the identity fields inherited from BankBase: code 425, its display name, and
        /// NeedRefNo turned off.
        /// </summary>
        public Bank425()
        {
            BankCode = "425";
            BankName = "江南收银通v2.2";
            NeedRefNo = false;
        }
        /// <summary>
        /// Translates each handled TransType into the letter CallMeth switches on: Pay to C, Query
        /// to Q, Return to R and Cancel to D. Other types receive a new BankParm holding just the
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
        /// Returns a newly built BankParm, never the input. It reassigns input's PayCode, Memo and
        /// TransType as it goes. It can also change ls_transType from C to M when a recovered order
        /// is picked.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            commonRetParam result = new commonRetParam();

            // Failure by default, so every early return below leaves Response at 0 with just a
            // message. Only dialog status "02" sets it to 1.
            ret.Response = 0;
            ret.TransType = input.TransType;
            string payType = "";
            // When AutoFlag is "2" on a pay, the cashier chooses the method in a chooser dialog
            // rather than using a code already in input.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                string ls_bankNo = "银联卡";
                FrmBankchoose146 fbc = new FrmBankchoose146(ls_transType == "C");
                fbc.ShowDialog();
                ls_bankNo = fbc.bankNo;
                // An empty choice means the chooser was closed without a pick, reported as a
                // cashier cancel.
                if (string.IsNullOrEmpty(ls_bankNo))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                // Choosing bank card empties PayCode. That empty code then fails the scan check
                // below for a pay, returning the scan-to-pay message.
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
            // A code of "11" on a pay requests recovery of an earlier order rather than a charge.
            // It only continues if the order history file for the current day exists; otherwise
            // the barcode is reported as wrong.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The day is computed as UTC plus eight hours, so the file name tracks that
                // calendar day on any machine time zone.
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
                    // The selected entry is '|' separated: field 0 the order number, field 1 the
                    // amount, field 3 the code used for the query.
                    string[] ls_arrayLine = ls_retinfo.Split('|');
                    // Amounts are compared as two-decimal text. For example, an Amount of 12.5
                    // formats as "12.50" and must equal field 1 exactly before the pay becomes a
                    // query (M).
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
            // New pays and recovered-order queries both need a code longer than 12 characters that
            // is shorter than 25 after trimming. An 18-digit code passes; a 12-digit code fails.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    ret.MessageText = "请扫码交易!";
                    return ret;
                }
                // If Util.confirmPayType returns empty, the code is refused with the message that
                // only WeChat, Alipay and UnionPay QR codes are accepted. Otherwise its value
                // later heads the Memo.
                payType = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(payType) || payType == "")
                {
                    ret.MessageText = "只支持微信支付宝银联二维码！";
                    return ret;
                }
            }

            // Only C, R, D and M open a dialog; every other code falls to the default branch as
            // unsupported.
            switch (ls_transType)
            {
                case "C":
                    {
                        // FrmManager_in is given the whole input, and its Ret holds the result
                        // after the modal dialog closes.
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
                            // Memo takes the form "payType/message" so a later return or cancel
                            // can split it and recover the pay type.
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
                        // Return and cancel depend on the original pay's Memo. Without a '/' it
                        // splits into fewer than two parts, and the request is logged and refused.
                        string[] memoArr = input.Memo.Split('/');
                        if (memoArr.Length > 1)
                        {
                            payType = memoArr[0];
                            ret.TransType = TransType.Return;
                            // A cancel goes to the dialog as a Return, and the result is marked
                            // Return as well, so a D request comes back as a return.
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
                        // A recovered order runs as a Query, using the order number set into Memo
                        // and the history code set into PayCode above.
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
