/*
 * Handles code-scanning payments by passing each transaction to the FrmManager_in dialog and
 * turning its commonRetParam result into a BankParm. A purchase may first have the cashier pick a
 * method and scan a code. A PayCode of "11" instead looks up a logged order for today; if its
 * amount matches, the purchase becomes a query ("M"). Dialog status "02" counts as success for
 * purchase, return and query. Each sets the same fixed card and reference numbers and a Memo of
 * code type and dialog message.
 */
using System;
using dotNetPOS;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    using Geomerics.Stamps.PhoneVoucher;
    using EVMETOR.UnionPay.utils;

    /// <summary>
    /// 嘉联
    /// </summary>
    public class Bank396 : BankBase
    {
        public Bank396()
        {
            this.BankCode = "396";
            this.BankName = "嘉联支付";
            this.NeedRefNo = false;
        }
        /// <summary>
        /// Query maps to "Q", which CallMeth has no case for, so it returns 不支持此交易类型.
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
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            commonRetParam m_comret = new commonRetParam();

            //初始化
            ret.Response = 0;
            // Copying the requested type means early returns carry it. The return and query
            // branches overwrite it later.
            ret.TransType = input.TransType;
            string codeType = "";
            string paycode = "银联卡";
            // Only purchases with AutoFlag "2" show the method dialog. Choosing "银行卡" clears
            // PayCode, so the scan check below returns 请扫码交易!.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 chooseFrm = new FrmBankchoose146(("C" == ls_transType));
                chooseFrm.ShowDialog();
                paycode = chooseFrm.bankNo;
                string qrCode = chooseFrm.QrCode;
                chooseFrm.Dispose();
                if (string.IsNullOrEmpty(paycode)) { ret.MessageText = "收银员取消交易!"; return ret; }
                if (paycode == "银行卡")
                {
                    paycode = "银联卡";
                    input.PayCode = "";
                }
                else {
                    input.PayCode = qrCode;
                }                
            }
            //交易分类 
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The log file name holds today's date as yyyy-MM-dd in UTC+8, whatever the
                // machine's time zone.
                DateTime dtEndTime = DateTime.UtcNow.AddHours(8);//结束日期
                string fileName = "UnionPayHistoryOrder_" + dtEndTime.ToString("yyyy-MM-dd") + ".txt";
                var exePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                // The log file sits under the executing assembly's folder, in
                // log\UnionPayHistoryOrder. If today's file is missing, the "11" path ends with
                // 输入条码错误！.
                var fileAndPath = exePath + @"\log\UnionPayHistoryOrder\" + fileName;
                if (System.IO.File.Exists(fileAndPath))
                {
                    var verificationFrm = new FormVerification();
                    verificationFrm.ShowDialog();
                    var tmpString = verificationFrm.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + tmpString);
                    if (string.IsNullOrEmpty(tmpString))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    else
                    {
                        // The chosen entry is split on '|'. Field 1 must equal the amount
                        // formatted with two decimals, so 12.3 compares as "12.30". Field 0
                        // becomes Memo, logged as the order number, and field 3 becomes PayCode.
                        var orderString = tmpString.Split('|');
                        if (input.Amount.ToString("F2") == orderString[1])
                        {
                            ls_transType = "M";
                            input.Memo = orderString[0];
                            input.PayCode = orderString[3];
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        }
                        else
                        {
                            ret.MessageText = "金额不一样，无需异常订单查询！";
                            return ret;
                        }
                    }

                }
                else
                {
                    ret.MessageText = "输入条码错误！";
                    return ret;
                }
            }

            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ret.MessageText = "请扫码交易!";
                    return ret;
                }
                // codeType comes from Util.confirmPayType. An empty result falls back to 其它条码.
                codeType = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(codeType) || codeType == "") {
                    codeType = "其它条码";
                }
            }
            switch (ls_transType)
            {
                //消费
                case "C":
                    // The dialog receives the whole input and exposes its outcome through Ret.
                    // Status "02" is the only value treated as success.
                    FrmManager_in frmManager_in = new FrmManager_in(input);
                    frmManager_in.ShowDialog();
                    m_comret = frmManager_in.Ret;
                    frmManager_in.Dispose();
                    if (m_comret.status == "02")
                    {
                        ret.Response = 1;
                        ret.OperDate = input.OperDate;
                        ret.Amount = input.Amount;
                        ret.CardNo = "9999999999999999999";
                        ret.OperID = input.OperID;
                        ret.MerchantNo = input.MerchantNo;
                        // The reference number is a fixed value, not one taken from the dialog.
                        ret.ReferenceNo = "123456";
                        // The "codeType/message" Memo is what the return branch later splits,
                        // reusing segment 0.
                        ret.Memo = codeType + "/" + m_comret.Msg;
                    }
                    else
                    {
                        ret.Response = 0;
                        ret.MessageText = m_comret.Msg;
                    }
                    break;
                //撤销
                case "R":
                case "D":
                    // Memo needs at least two '/'-separated parts. Both "D" and "R" set
                    // input.TransType to Return before opening the dialog, so the dialog always
                    // sees a return.
                    string[] tmpStr = input.Memo.Split('/');
                    if (tmpStr.Length>1)
                    {
                        codeType = tmpStr[0];
                        ret.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        FrmManager_in frmReturn = new FrmManager_in(input);
                        frmReturn.ShowDialog();
                        m_comret = frmReturn.Ret;
                        frmReturn.Dispose();
                        if (m_comret.status == "02")
                        {
                            ret.Response = 1;
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            ret.Memo = codeType + "/" + m_comret.Msg;
                        }
                        else
                        {
                            ret.Response = 0;
                            ret.MessageText = m_comret.Msg;
                        }
                    }
                    else
                    {
                        ret.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        ret.MessageText = "Memo信息有误";
                        return ret;
                    }
                    break;
                //查询
                case "M":
                    // Both the result and the input are switched to Query, so the dialog runs a
                    // query for the order number now held in Memo.
                    ret.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in frmReQuery = new FrmManager_in(input);
                    frmReQuery.ShowDialog();
                    m_comret = frmReQuery.Ret;
                    if (m_comret.status == "02")
                    {
                        ret.Response = 1;
                        ret.OperDate = input.OperDate;
                        ret.Amount = input.Amount;
                        ret.CardNo = "9999999999999999999";
                        ret.OperID = input.OperID;
                        ret.MerchantNo = input.MerchantNo;
                        ret.ReferenceNo = "123456";
                        ret.Memo = codeType + "/" + m_comret.Msg;
                    }
                    else
                    {
                        ret.Response = 0;
                        ret.MessageText = m_comret.Msg;
                    }
                    break;
                default:
                    // This default is reached for "Q", and for any letter other than "C", "R", "D"
                    // or "M".
                    ret.Response = 0;
                    ret.MessageText = "不支持此交易类型";
                    return ret;
            }

            return ret;
        }
    }
}
