/*
 * Handles scan-to-pay sales, refunds and order lookups through dialog forms rather than direct
 * native calls. Request maps Pay, Query, Return and Cancel to the codes C, Q, R and D. CallMeth
 * checks the scanned code, then opens FrmManager_in, which runs the trade and exposes a
 * commonRetParam whose status "02" means success. Every success stores a Memo of the form
 * scanType/message, and the refund path splits that Memo to recover the scan type. A pay code of
 * "11" turns a sale into the lookup code M for an order chosen from the day's history file.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using EVMETOR.UnionPay;
using System.Web.Security;
using EVMETOR.UnionPay.PUSIPay;
using System.Drawing.Printing;
using System.Drawing.Imaging;


namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 云商（铠甲）
    /// </summary>
    public class Bank420:BankBase
    {
        /// <summary>
        /// Sets the identity values BankBase exposes for this bank, and clears NeedRefNo.
        /// </summary>
        public Bank420()
        {
            BankCode = "420";
            BankName = "云商通";
            NeedRefNo = false;
        }


        /// <summary>
        /// 请求接口对象
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");//消费  pay  


                case TransType.Query:
                    // CallMeth has no case for "Q", so this path reaches its default branch and
                    // returns Response 0 with the unsupported-type message.
                    return CallMeth(input, "Q");  //swip card   wangpos_query
                case TransType.Return:
                    return CallMeth(input, "R"); //退款   wangpos_vmpurchase  markcancel

                case TransType.Cancel:
                    return CallMeth(input, "D");


                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// 调用云商通扫码接口进行交易
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            commonRetParam retPayParam = new commonRetParam();
            ret.Response = 0;
            ret.TransType = input.TransType;
            string bankType="";
            string scanType="";

            // Only a sale with AutoFlag "2" shows the method chooser. Choosing "银行卡" clears
            // PayCode, so the length check further down then stops the sale with "请扫码交易!". Any
            // other choice takes the dialog's scanned QR code.
            if(ls_transType == "C"&&input.AutoFlag=="2" )
            {
                FrmBankchoose146 f = new FrmBankchoose146(ls_transType == "C");
                f.ShowDialog();
                scanType = f.bankNo;
                if (string.IsNullOrEmpty(scanType))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                if (scanType=="银行卡")
                {
                    scanType = "银联卡";
                    input.PayCode = "";                    
                }
                else
                {
                    input.PayCode=f.QrCode;
                }
            }
           
            // The history file name uses the date at UTC+8 in yyyy-MM-dd form and lives under
            // log\UnionPayHistoryOrder next to the running assembly. If the file is missing, the
            // "11" code is rejected as a bad barcode.
            if (input.PayCode == "11" && ls_transType == "C")//输入11异常查询，
            {
                DateTime dtNow = DateTime.UtcNow;
                DateTime dt = dtNow.AddHours(8);
                string fileName = "UnionPayHistoryOrder_" + dt.ToString("yyyy-MM-dd") + ".txt";
                string programDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string filePath = programDirectory + "\\log\\UnionPayHistoryOrder\\" + fileName;
                if (File.Exists(filePath))
                {
                    //输入/选择记录记录查询，设置银联接口查询流水
                    FormVerification T_FormVerification = new FormVerification();

                    T_FormVerification.ShowDialog();
                    string res_retrieval_ref_num =T_FormVerification.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + res_retrieval_ref_num);
                    if (string.IsNullOrEmpty(res_retrieval_ref_num))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    //retrieval_ref_num|amount|isScanSuccess|StoreNo|bankName;
                    string[] CashierInfo = res_retrieval_ref_num.Split('|');
                    // The chosen record must match the sale amount as formatted by "F2", e.g. 12.5
                    // compares as "12.50". A line with fewer than four '|' fields makes the
                    // indexing throw.
                    if (input.Amount.ToString("F2") == CashierInfo[1])
                    {
                        // Switches to lookup mode. The order's reference number goes into Memo,
                        // and its fourth field replaces PayCode, so that field must also pass the
                        // length check below.
                        ls_transType = "M";
                        input.Memo = CashierInfo[0];
                        input.PayCode = CashierInfo[3];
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

            if (ls_transType == "C" || ls_transType == "M" )
            {
                // A pay code is accepted only if its raw length is above 12 and its trimmed length
                // is below 25, i.e. 13 to 24 characters. Util.confirmPayType must then recognise
                // it as a QR type.
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    ret.MessageText = "请扫码交易!";
                    return ret;
                }
                scanType = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(scanType) || scanType == "")
                {
                    ret.MessageText = "只支持微信支付宝银联二维码！";
                    return ret;
                }
            }
            switch (ls_transType)
            {
                case "C":
                    // FrmManager_in performs the sale itself. CardNo and ReferenceNo are fixed
                    // values on success, and Memo records the scan type for later refunds.
                    FrmManager_in frmmanPay = new FrmManager_in(input);
                    frmmanPay.ShowDialog();
                    retPayParam = frmmanPay.Ret;
                    if (retPayParam.status == "02")
                    {
                        ret.Response = 1; //交易成功
                        ret.OperDate = input.OperDate;
                        ret.Amount = input.Amount;
                        ret.CardNo = "9999999999999999999";
                        ret.OperID = input.OperID;
                        ret.MerchantNo = input.MerchantNo;
                        ret.ReferenceNo = "123456";
                        ret.Memo = scanType + "/" + retPayParam.Msg;
                    }
                    else
                    {
                        ret.Response = 0; //交易失败
                        ret.MessageText = retPayParam.Msg;
                    }
                    break;
                case "R":
                case "D":
                    // Cancel and Return are handled the same way. Memo must contain at least one
                    // '/', and its first part becomes the scan type. Both ret and input are
                    // switched to Return before the form opens, so the form always runs a return.
                    string[] memoType = input.Memo.Split('/');
                    if (memoType.Length > 1)
                    {
                        scanType = memoType[0];
                        ret.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        FrmManager_in regretFrm = new FrmManager_in(input);
                        regretFrm.ShowDialog();
                        retPayParam = regretFrm.Ret;
                        if (retPayParam.status == "02")
                        {
                            string amount = Convert.ToString(Math.Round(Convert.ToDecimal(input.Amount), 2));
                            ret.Response = 1; //交易成功
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            ret.Memo = scanType + "/" + retPayParam.Msg;
                        }
                        else
                        {
                            ret.Response = 0; //交易失败
                            ret.MessageText = retPayParam.Msg;
                        }
                        return ret;
                    }
                    ret.Response = 0;
                    GLog.WriteLog("Memo信息有误:" + input.Memo);
                    ret.MessageText = "Memo信息有误";
                    return ret;
                case "M":
                    // Lookup mode reuses FrmManager_in with TransType set to Query. The Memo now
                    // holds the order reference taken from the history record.
                    ret.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in frmmanQuery = new FrmManager_in(input);
                    frmmanQuery.ShowDialog();
                    retPayParam = frmmanQuery.Ret;
                    if (retPayParam.status == "02")
                    {
                        ret.Response = 1; //交易成功
                        ret.OperDate = input.OperDate;
                        ret.Amount = input.Amount;
                        ret.CardNo = "9999999999999999999";
                        ret.OperID = input.OperID;
                        ret.MerchantNo = input.MerchantNo;
                        ret.ReferenceNo = "123456";
                        ret.Memo = scanType + "/" + retPayParam.Msg;
                    }
                    else
                    {
                        ret.Response = 0;
                        ret.MessageText = retPayParam.Msg;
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
