/*
 * Handles scan-to-pay transactions for the cashier by turning a BankParm request into a one-letter
 * operation code and driving modal dialogs that execute it. Request selects the code and calls
 * CallMeth. CallMeth fixes the payment code, from a chooser dialog or from a recovered order when
 * the code is "11". It checks the code, opens FrmManager_in with the input and copies its result
 * into a new BankParm. Each dialog is disposed once its value has been read. A successful pay
 * stores "payType/message" in Memo, which a later return or cancel splits to regain the pay type.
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
    public class Bank428 : BankBase
    {
        /// <summary>
        /// Assigns the identity fields inherited from BankBase: code 428, its display name, and
        /// NeedRefNo set to false.
        /// </summary>
        public Bank428()
        {
            BankCode = "428";
            BankName = "云景支付";
            NeedRefNo = false;
        }
        /// <summary>
        /// Converts each handled TransType into the letter CallMeth switches on: Pay to C, Query to
        /// Q, Return to R and Cancel to D. Other types get a new BankParm with only the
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
        /// Builds and returns a new BankParm rather than the input. It reassigns input's PayCode,
        /// Memo and TransType on the way. It may also switch ls_transType from C to M when a
        /// recovered order is chosen.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            commonRetParam result = new commonRetParam();

            // Starts as failure, so each early return below reports 0 with only a message. Only
            // dialog status "02" changes it to 1.
            ret.Response = 0;
            ret.TransType = input.TransType;
            string payType = "";
            // With AutoFlag "2" on a pay, the cashier chooses the method in a chooser dialog
            // instead of using a code already in input.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                string ls_bankNo = "银联卡";
                FrmBankchoose146 fbc = new FrmBankchoose146(ls_transType == "C");
                fbc.ShowDialog();
                ls_bankNo = fbc.bankNo;
                // An empty choice means the chooser closed without a pick. It is disposed here
                // because this path returns before the disposal further down.
                if (string.IsNullOrEmpty(ls_bankNo))
                {
                    fbc.Dispose();
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                // Choosing bank card empties PayCode. For a pay, that empty code then fails the
                // scan check below with the scan-to-pay message.
                if (ls_bankNo == "银行卡")
                {
                    ls_bankNo = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = fbc.QrCode;
                }
                fbc.Dispose();
            }
            // A code of "11" on a pay asks for recovery of an earlier order instead of a charge.
            // It proceeds only if the order history file for the current day exists; otherwise the
            // barcode is reported as wrong.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The day is UTC plus eight hours, so the file name follows that calendar day
                // whatever the machine's time zone.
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
                    // The verification dialog is disposed right after its selection is read, ahead
                    // of the early returns that follow.
                    dialog.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + ls_retinfo);
                    if (string.IsNullOrEmpty(ls_retinfo))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    // The selected entry is '|' separated: field 0 the order number, field 1 the
                    // amount, field 3 the code used for the query.
                    string[] ls_arrayLine = ls_retinfo.Split('|');
                    // Amounts must agree as two-decimal text. For example, an Amount of 12.5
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
            // Pays and recovered-order queries need a code longer than 12 characters that is
            // shorter than 25 after trimming. An 18-digit code passes; a 12-digit one fails.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    ret.MessageText = "请扫码交易!";
                    return ret;
                }
                // An empty answer from Util.confirmPayType refuses the code with the message that
                // only WeChat, Alipay and UnionPay QR codes are accepted. Otherwise the value
                // later leads the Memo.
                payType = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(payType) || payType == "")
                {
                    ret.MessageText = "只支持微信支付宝银联二维码！";
                    return ret;
                }
            }

            // Only C, R, D and M reach a dialog; anything else hits the default branch and is
            // reported as unsupported.
            switch (ls_transType)
            {
                case "C":
                    {
                        // FrmManager_in gets the whole input, and its Ret carries the result once
                        // the modal dialog closes.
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
                            // Memo is stored as "payType/message" so a later return or cancel can
                            // split it to recover the pay type.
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
                        // Return and cancel need the original pay's Memo. A Memo lacking '/'
                        // splits into fewer than two parts, so the request is logged and refused.
                        string[] memoArr = input.Memo.Split('/');
                        if (memoArr.Length > 1)
                        {
                            payType = memoArr[0];
                            ret.TransType = TransType.Return;
                            // A cancel reaches the dialog as a Return, and the result also says
                            // Return, so a D request comes back as a return.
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
                        // A recovered order runs as a Query, using the order number put into Memo
                        // and the history code put into PayCode above.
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
