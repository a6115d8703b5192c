/*
 * Handles pay, cancel and return requests for the 福建农信 bank code by passing each to CallMeth with
 * a one-letter code: C, D or R. CallMeth may first show a channel dialog. It can also turn a pay
 * with pay code "11" into a query of an order picked from today's history log, and it only goes on
 * with QR pay codes that it can classify. The FrmManager_in dialog carries out the transaction,
 * and the status in its Ret decides the output. A successful pay writes "paymentid/Msg/amount" to
 * Output.Memo, and a later cancel or return splits that same memo on '/' to find the original
 * order.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BankUtil;
using EvmetorServerLib;
using SISSDBAccess;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json.Linq;
using Com.Unionpay.Upop.Sdk;
using EVMETOR.UnionPay.SwiftPass;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


/// <summary>
/// 福建农信银联商务POS数据类
/// </summary>
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// BankCode, BankName and NeedRefNo are set once in the constructor and belong to BankBase.
    /// </summary>
    public class Bank335 : BankBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Bank335()
        {
            this.BankCode = "335";
            this.BankName = "福建农信";
            this.NeedRefNo = false;

        }

        /// <summary>
        /// Cancel maps to D and Return to R, but CallMeth treats both alike. Any other TransType,
        /// Query included, gets a new BankParm carrying only the 不支持此接口 message.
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
        /// 线程调用
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType) //交易调用
        {
            // Steps run in a fixed order: channel dialog, abnormal-order lookup, pay code check,
            // then the FrmManager_in call. Each step can return early with a message. The lookup
            // step may change ls_transType to M, so every later test sees a query rather than a
            // pay.
            BankParm Output = new BankParm();
            // Response stays 0 on every early return; only the status 02 branch below sets it to
            // 1.
            Output.Response = 0;
            #region 初始化
            String paymentid = "银联卡";
            string printfile = "";
            #endregion

            #region 测试
            string bankNo = "";
            EVMETOR.UnionPay.FrmBankchoose146 FrmBankchoose146;
            // Only a pay with AutoFlag "2" shows the channel dialog, so trans is always true here.
            // Choosing 银行卡 clears PayCode, which the scan check below then rejects. Any other
            // choice uses the dialog's QrCode as the pay code.
            if ((ls_transType == "C") && (input.AutoFlag == "2"))
            {
                bool trans = ls_transType == "C" ? true : false;
                FrmBankchoose146 = new EVMETOR.UnionPay.FrmBankchoose146(trans);
                FrmBankchoose146.ShowDialog();
                bankNo = FrmBankchoose146.bankNo;
                // An empty bankNo is treated as the cashier cancelling, and the dialog is disposed
                // before returning.
                if (string.IsNullOrEmpty(bankNo))
                {
                    Output.MessageText = "收银员取消交易!";
                    FrmBankchoose146.Dispose();
                    return Output;
                }
                if (bankNo == "银行卡")
                {
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = FrmBankchoose146.QrCode;
                }
                FrmBankchoose146.Dispose();


            }
            #endregion

            #region 异常订单查询
            // Pay code "11" on a pay asks for an abnormal-order lookup instead of a payment. It
            // needs today's history file, named by the UTC+8 date in yyyy-MM-dd form, under
            // log\UnionPayHistoryOrder beside the executing assembly. Without that file the code
            // is rejected as a wrong barcode.
            if ((input.PayCode == "11") && (ls_transType == "C"))//异常订单查询
            {
                DateTime time = DateTime.UtcNow.AddHours(8); // 转换为北京标准时间（UTC+08:00）
                string filename = "UnionPayHistoryOrder_" + time.ToString("yyyy-MM-dd") + ".txt";
                string strPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string strPrintPath = strPath + "\\log\\UnionPayHistoryOrder\\" + filename;

                if (File.Exists(strPrintPath))
                {
                    EVMETOR.UnionPay.FormVerification FormVerification = new FormVerification();
                    FormVerification.ShowDialog();

                    string retinfo = FormVerification.retinfo;//选中的order号
                    FormVerification.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo); ;
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        Output.MessageText = "没有选择订单进行相应查询！";
                        return Output;
                    }
                    // The selected entry is split on '|'. Field 1 must equal the amount with two
                    // decimals, for example 12.5 must match "12.50". Field 0 becomes Memo and
                    // field 3 the pay code, so an entry with fewer than four fields throws
                    // IndexOutOfRangeException.
                    string[] arrays = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == arrays[1])
                    {
                        // Switching to M sends the rest of the method down the query branch
                        // through FrmManager_in instead of starting a new payment.
                        ls_transType = "M";
                        input.Memo = arrays[0];
                        input.PayCode = arrays[3];

                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo); ;
                    }
                    else
                    {
                        Output.MessageText = "金额不一样，无需异常订单查询！";
                        return Output;
                    }
                }
                else
                {
                    Output.MessageText = "输入条码错误！";
                    return Output;
                }
            }
            #endregion


            #region 扫码支付
            //扫码支付
            if ((ls_transType == "C") || (ls_transType == "M"))
            {
                // An empty PayCode on a pay or query is rejected, because this class has no bank
                // card path.
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    paymentid = "银联卡";
                    Output.MessageText = "只支持微信支付宝银联二维码！";
                    return Output;
                }
                else
                {
                    // Accepted codes are 13 to 24 characters long. The lower bound is checked on
                    // the raw string and the upper bound on the trimmed one. For example, an
                    // 18-digit code passes and a 12-digit code fails.
                    if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                    {
                        Output.MessageText = "请输入正确条码,只支持微信支付宝银联二维码！";
                        return Output;
                    }

                    // confirmPayType's result becomes paymentid, the first field of the success
                    // memo; a null or empty result rejects the code.
                    paymentid = EVMETOR.UnionPay.Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(paymentid) || paymentid == "")
                    {
                        Output.MessageText = "只支持微信支付宝银联二维码！";
                        return Output;
                    }

                }
            }
            #endregion

            #region 调用动态库的交易处理

            // && binds tighter than ||, so this reads as (PayCode not empty and C or M) or D or R.
            // Cancels and returns go ahead even when PayCode is empty.
            if (!string.IsNullOrEmpty(input.PayCode) && (ls_transType == "C" || ls_transType == "M") || (ls_transType == "D" || ls_transType == "R"))
            {

                commonRetParam FinincRet = new commonRetParam();
                string strResult = string.Empty;
                Output.Response = 0;
                string strError = string.Empty;

                // The padding count is kept at zero or above, so a trimmed PosID or OperID longer
                // than 10 characters is used without padding.
                string posid = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                string operid = input.OperID.Trim() + Space(Math.Max(0, 10 - input.OperID.Trim().Length));
                switch (ls_transType)
                {
                    case "C":
                        Output.TransType = TransType.Pay;

                        // The dialog carries out the payment; Ret is read after ShowDialog returns
                        // and before Dispose.
                        FrmManager_in mybanks = new FrmManager_in(input);
                        mybanks.ShowDialog();
                        FinincRet = mybanks.Ret;
                        mybanks.Dispose();
                        break;
                    case "D":
                    case "R":
                        Output.TransType = TransType.Return;
                        // The memo from a successful pay is "paymentid/Msg/amount". A memo with
                        // fewer than three '/' fields stops the refund, and a null Memo throws.
                        // Field 1 is copied into the result's orderNo_SX once the dialog closes.
                        string[] arraymemo = input.Memo.Split('/');
                        strResult = string.Empty;
                        string orderNo_sx = string.Empty;
                        strError = string.Empty;
                        string amount1 = string.Empty;
                        if (arraymemo.Length >= 3)
                        {
                            paymentid = arraymemo[0];
                            orderNo_sx = arraymemo[1];
                            amount1 = arraymemo[2];
                        }
                        else
                        {
                            Output.MessageText = "退款信息有误!";
                            return Output;
                        }
                        {
                            // input.TransType is set to Return before the dialog opens, so
                            // FrmManager_in receives a return for both D and R.
                            input.TransType = TransType.Return;

                            FrmManager_in mybanks1 = new FrmManager_in(input);
                            mybanks1.ShowDialog();
                            FinincRet = mybanks1.Ret;
                            mybanks1.Dispose();

                            // orderNo_SX is overwritten after the dialog, so the result carries
                            // the order number from the memo.
                            FinincRet.orderNo_SX = orderNo_sx;
                        }

                        break;
                    case "M":
                        Output.TransType = TransType.Query;

                        // Setting input.TransType to Query makes the dialog run a query for the
                        // order number that the lookup step put in Memo.
                        input.TransType = TransType.Query;
                        FrmManager_in mybanks2 = new FrmManager_in(input);
                        mybanks2.ShowDialog();
                        FinincRet = mybanks2.Ret;
                        mybanks2.Dispose();
                        break;
                    default:
                        Output.MessageText = "没有此交易类型";
                        return Output;
                }

                // Only status "02" counts as success. Any other status passes Msg back as the
                // message text, with Response still 0.
                if (FinincRet.status == "02")
                {
                    // The memo amount has two decimals, for example 12.5 becomes "12.50". This
                    // memo is what the D and R branch splits on a later refund.
                    string formatmount = input.Amount.ToString("0.00");
                    Output.Response = 1;
                    // CardNo and ReferenceNo are fixed values here, not taken from the transaction
                    // result.
                    Output.CardNo = "99999999999999999999";
                    Output.Amount = input.Amount;
                    Output.ReferenceNo = "123456";
                    Output.OperID = input.OperID;
                    Output.PrintFile = printfile;
                    Output.OperName = input.OperName;
                    Output.Memo = paymentid + "/" + FinincRet.Msg + "/" + formatmount;
                    Output.MessageText = "成功！";
                }
                else
                {
                    Output.MessageText = FinincRet.Msg;
                }

            }

            #endregion
            return Output;
        }

        #region 通用方法

        /// <summary>
        /// Returns the last num characters when str is longer than num, and otherwise returns str
        /// unchanged. For example, ("ABCDEFG", 3) gives "EFG". A null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int index = 0;
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);
            }
            return str;
        }
        /// <summary>
        /// Builds count spaces by padding an empty string. A negative count makes PadLeft throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string temps = string.Empty.PadLeft(count, ' ');
            return temps;
        }
        #endregion



    }
}
