/*
 * Handles pay, cancel and return requests for the 邮储优友宝 bank code by passing each to CallMeth as
 * C, D or R. CallMeth may show a channel dialog first, and it can turn a pay with code "11" into a
 * query of an order picked from today's history log. It classifies the QR pay code and falls back
 * on the code's first two digits when confirmPayType gives nothing. The FrmManager_in dialog
 * carries out the transaction, and its Ret status decides the output. On success Output.Memo holds
 * "paymentid/Msg/amount in cents", and a refund reads the payment type back from field 0 of that
 * memo.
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

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// The constructor only sets BankBase's code, name and NeedRefNo; all work happens in Request
    /// and CallMeth.
    /// </summary>
    public class Bank338 : BankBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Bank338()
        {
            this.BankCode = "338";
            this.BankName = "邮储优友宝";
            this.NeedRefNo = false;

        }

        /// <summary>
        /// Cancel becomes D and Return becomes R, and CallMeth handles them in one branch. Query
        /// and every other TransType get a BankParm with only the 不支持此接口 message.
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
            #region 初始化
            // Every early return leaves Response at 0 with a message in MessageText. Only the
            // status 02 branch at the end sets Response to 1.
            BankParm Output = new BankParm();
            Output.Response = 0;
            String paymentid = "银联卡";
            string printfile = "";
            #endregion

            #region 测试
            string bankNo = "银联卡";
            EVMETOR.UnionPay.FrmBankchoose146 FrmBankchoose146;
            // Only a pay with AutoFlag "2" opens the channel dialog, so trans is always true. An
            // empty bankNo counts as a cashier cancel. 银行卡 clears PayCode, which the scan check
            // below then rejects, and any other choice uses the dialog's QrCode.
            if ((ls_transType == "C") && (input.AutoFlag == "2"))
            {
                bool trans = ls_transType == "C" ? true : false;
                FrmBankchoose146 = new EVMETOR.UnionPay.FrmBankchoose146(trans);
                FrmBankchoose146.ShowDialog();
                bankNo = FrmBankchoose146.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    Output.MessageText = "收银员取消交易!";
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


            }
            #endregion

            #region 异常订单查询
            // Pay code "11" on a pay starts an abnormal-order lookup. It requires today's history
            // file, named with the UTC+8 date as yyyy-MM-dd under log\UnionPayHistoryOrder beside
            // the executing assembly. Without that file the code counts as a wrong barcode.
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
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        Output.MessageText = "没有选择订单进行相应查询！";
                        return Output;
                    }
                    // The chosen entry is split on '|' and must have at least four fields. Field 1
                    // must equal the amount with two decimals, for example 8.5 against "8.50".
                    // Field 0 becomes Memo and field 3 the pay code.
                    string[] arrays = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == arrays[1])
                    {
                        // With ls_transType now M, the scan check below still runs on the new pay
                        // code, and the query branch handles the order.
                        ls_transType = "M";
                        input.Memo = arrays[0];
                        input.PayCode = arrays[3];

                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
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
                // An empty code, a raw length of 12 or less, and a trimmed length of 25 or more
                // all give the same message. Only codes of 13 to 24 characters go on.
                if (string.IsNullOrEmpty(input.PayCode) || (input.PayCode.Length <= 12) || (input.PayCode.Trim().Length >= 25))
                {
                    paymentid = "银联卡";
                    Output.MessageText = "只支持微信" + "|" + "支付宝" + "|" + "QQ钱包" + "|" + "优友宝" + " 交易!";
                    return Output;
                }
                else
                {
                    // confirmPayType's result becomes paymentid, the first memo field; null or
                    // empty falls through to the prefix checks.
                    paymentid = EVMETOR.UnionPay.Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(paymentid) || (paymentid == ""))
                    {
                        // A code starting with "91" becomes QQ钱包 and one starting with "20"
                        // becomes 优友宝; any other prefix is rejected. Substring(0, 2) cannot fail
                        // here, because the length check above guarantees at least 13 characters.
                        if (input.PayCode.Substring(0, 2) == "91")
                        {
                            paymentid = "QQ钱包";
                        }
                        else if (input.PayCode.Substring(0, 2) == "20")
                        {
                            paymentid = "优友宝";
                        }
                        else
                        {
                            Output.MessageText = "只支持微信" + "|" + "支付宝" + "|" + "QQ钱包" + "|" + "优友宝" + " 交易!";
                            return Output;
                        }

                    }
                }
            }
            #endregion

            #region 调用动态库的交易处理

            // && binds before ||, so this reads as (PayCode not empty and C) or D or R or M. A
            // query always goes ahead, having already passed the code check above.
            if (!string.IsNullOrEmpty(input.PayCode) && (ls_transType == "C") || (ls_transType == "D" || ls_transType == "R" || ls_transType == "M"))
            {

                commonRetParam jsApiResult = new commonRetParam();
                string strResult = string.Empty;
                Output.Response = 0;
                string strError = string.Empty;

                // IDs longer than 10 characters after trimming get no padding.
                string posid = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                string operid = input.OperID.Trim() + Space(Math.Max(0, 10 - input.OperID.Trim().Length));
                switch (ls_transType)
                {
                    case "C":
                        Output.TransType = TransType.Pay;

                        // FrmManager_in carries out the payment, and its Ret is read once
                        // ShowDialog returns.
                        FrmManager_in mybanks = new FrmManager_in(input);
                        mybanks.ShowDialog();
                        jsApiResult = mybanks.Ret;
                        break;
                    case "D":
                    case "R":
                        Output.TransType = TransType.Return;
                        // A refund memo needs at least three '/' fields, and a null Memo throws;
                        // of these fields only field 0, the payment type, is read here.
                        String[] arraymemo = input.Memo.Split('/');
                        strResult = string.Empty;
                        string orderNo_sx = string.Empty;
                        strError = string.Empty;
                        string amount1 = string.Empty;
                        //退列赋值
                        if (arraymemo.Length >= 3)
                        {
                            paymentid = arraymemo[0];
                        }
                        else
                        {
                            Output.MessageText = "退款信息有误!";
                            return Output;
                        }
                        {
                            // input.TransType is forced to Return, so the dialog runs a return for
                            // both D and R.
                            input.TransType = TransType.Return;

                            FrmManager_in mybanks1 = new FrmManager_in(input);
                            mybanks1.ShowDialog();
                            jsApiResult = mybanks1.Ret;

                            jsApiResult.orderNo_SX = orderNo_sx;
                        }

                        break;
                    case "M":
                        Output.TransType = TransType.Query;

                        // Setting input.TransType to Query makes the dialog look up the order
                        // number that the lookup step stored in Memo.
                        input.TransType = TransType.Query;
                        FrmManager_in mybanks2 = new FrmManager_in(input);
                        mybanks2.ShowDialog();
                        jsApiResult = mybanks2.Ret;
                        break;
                    default:
                        Output.MessageText = "没有此交易类型";
                        return Output;
                }

                // Only status "02" is success; any other status returns Msg as the message with
                // Response 0.
                if (jsApiResult.status == "02")
                {
                    // The memo amount is in cents, not decimal: 12.34 becomes 1234 and is stored
                    // as "1234".
                    int d_Amount = Convert.ToInt32(input.Amount * 100);
                    string formatmount = d_Amount.ToString();
                    Output.Response = 1;
                    // CardNo and ReferenceNo are fixed values here, not read from the dialog's
                    // result.
                    Output.CardNo = "99999999999999999999";
                    Output.Amount = input.Amount;
                    Output.ReferenceNo = "123456";
                    Output.OperID = input.OperID;
                    Output.PrintFile = printfile;
                    Output.OperName = input.OperName;
                    Output.Memo = paymentid + "/" + jsApiResult.Msg + "/" + formatmount;
                    Output.MessageText = "交易成功！";
                }
                else
                {
                    Output.MessageText = jsApiResult.Msg;
                }

            }

            #endregion
            return Output;
        }

        #region 通用方法

        /// <summary>
        /// Keeps the last num characters when str is longer than num, otherwise returns it as is;
        /// ("12345", 2) gives "45". A null str throws.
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
        /// Returns count spaces made with PadLeft; a negative count throws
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
