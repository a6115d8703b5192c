/*
 * Handles bank code 389 requests by mapping Pay, Query, Return and Cancel to one-letter codes and
 * running each through a modal FrmManager_in dialog, whose commonRetParam result is turned into a
 * BankParm. CallMeth starts with the same front steps as Bank383: an optional method chooser when
 * AutoFlag is "2", and a PayCode of "11" that turns a payment into a query on an order picked from
 * today's history file. Success is marked by status "02" and saved with a Memo of "paytype/Msg".
 * Refunds later split that Memo to get the pay type back.
 */
using System;
using System.Windows.Forms;
using ZhyUtils;
using System.IO;
using System.Reflection;

namespace EVMETOR.UnionPay
{
    public class Bank389 : BankBase
    {
        public Bank389() {
            BankCode = "389";
            BankName = "拉卡拉线上支付";
            NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Query: return CallMeth(input, "Q");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Cancel: return CallMeth(input, "D");
                
                // Any unlisted transaction type gets a new BankParm with only an error message
                // set.
                default: return new BankParm() { MessageText = "没有此接口" };
            }
        }


        /// <summary>
        /// 请求callmeth
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            BankParm ret = new BankParm();
            commonRetParam commret = new commonRetParam();
            ret.Response = 0;
            // TransType starts as the caller's value; the refund and query branches replace it
            // with Return or Query.
            ret.TransType = input.TransType;

            String ls_paytype = "银联卡";

            // With AutoFlag "2", an empty choice in the chooser cancels. The bank-card choice
            // clears PayCode, which the empty-code check below then rejects. Any other choice
            // takes the chooser's QR code.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C");
                frm.ShowDialog();
                ls_paytype = frm.bankNo;
                if (String.IsNullOrEmpty(ls_paytype))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                else if (ls_paytype == "银行卡")
                {
                    ls_paytype = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frm.QrCode; 
                }
            }
           

            // PayCode "11" recovers an earlier order from today's history file, and the file only
            // has to exist here. A record with a matching amount gives field 0 as the order number
            // and field 3 as the pay code, and the call switches to query "M".
            if (input.PayCode == "11" && ls_transType == "C" )
            {
                DateTime date = DateTime.UtcNow;
                // UTC plus eight hours fixes the date in the file name, whatever the local time
                // zone is.
                DateTime date1 = date.AddHours(8);
                String ls_fileName = "UnionPayHistoryOrder_" + date1.ToString("yyyy-MM-dd") + ".txt";
                String ls_path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                String ls_filePath = ls_path + @"\log\UnionPayHistoryOrder\" + ls_fileName;
                if (System.IO.File.Exists(ls_filePath))
                {
                    FormVerification frm = new FormVerification();
                    frm.ShowDialog();
                    string ls_retinfo = frm.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + ls_retinfo);
                    if (String.IsNullOrEmpty(ls_retinfo))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    string[] ls_temp = ls_retinfo.Split('|');
                    // The amounts are compared as two-decimal text, so 8 only matches a stored
                    // "8.00".
                    if (input.Amount.ToString("F2") == ls_temp[1])
                    {
                        ls_transType = "M";
                        input.Memo = ls_temp[0];
                        input.PayCode = ls_temp[3];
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

            if (ls_transType == "C" || ls_transType == "M")
            {
                // Unlike Bank383, this check rejects only an empty code; a code of any length is
                // accepted.
                if (String.IsNullOrEmpty(input.PayCode))
                {
                    ret.MessageText = "请扫码交易!";
                    return ret;
                }

                //需要确定支付方式
                ls_paytype = Util.confirmPayType(input.PayCode);
                // An empty pay-type lookup falls back to the generic other-barcode label.
                if (String.IsNullOrEmpty(ls_paytype)|| ls_paytype=="")
                {
                    ls_paytype = "其它条码";
                }
            }


            // Each case shows its dialog, copies the result into ret and returns, so nothing after
            // the switch runs.
            switch (ls_transType)
            {
                case "C":
                    FrmManager_in pay = new FrmManager_in(input);
                    pay.ShowDialog();
                    commret = pay.Ret;
                    pay.Dispose();
                    // On status "02", ret gets the caller's date, amount, operator and merchant,
                    // plus a constant CardNo and ReferenceNo. The Memo puts the pay type first so
                    // a refund can read it back as field 0.
                    if (commret.status=="02")
                    {
                        ret.Response = 1;
                        ret.OperDate = input.OperDate;
                        ret.Amount = input.Amount;
                        ret.CardNo = "9999999999999999999";
                        ret.OperID = input.OperID;
                        ret.MerchantNo = input.MerchantNo;
                        ret.ReferenceNo = "123456";
                        ret.Memo = ls_paytype + "/" + commret.Msg;
                    }
                    else
                    {
                        ret.Response = 0;
                        ret.MessageText = commret.Msg;
                    }
                    
                    return ret;
                case "R":
                case "D":
                    // Refund and cancel need a Memo with at least two '/'-separated parts, as the
                    // success branches write it. Field 0 gives back the pay type, so "X/abc"
                    // yields X. A shorter Memo is logged and rejected before any dialog opens.
                    String[] TmpMemo = input.Memo.Split('/');
                    if (TmpMemo.Length > 1)
                    {
                        ls_paytype = TmpMemo[0];
                    }
                    else
                    {
                        ret.Response = 0;
                        GLog.WriteLog("Memo信息有误:"+input.Memo);
                        ret.MessageText = "Memo信息有误";
                        return ret;
                    }

                    // Cancel and refund both go to the dialog as Return.
                    ret.TransType = TransType.Return;
                    input.TransType = TransType.Return;
                    FrmManager_in tui = new FrmManager_in(input);
                    tui.ShowDialog();
                    commret = tui.Ret;
                    tui.Dispose();
                    // A successful refund fills ret the same way as a payment; any other status
                    // returns the dialog's Msg as the error.
                    if (commret.status == "02")
                    {
                        ret.Response = 1;
                        ret.OperDate = input.OperDate;
                        ret.Amount = input.Amount;
                        ret.CardNo = "9999999999999999999";
                        ret.OperID = input.OperID;
                        ret.MerchantNo = input.MerchantNo;
                        ret.ReferenceNo = "123456";
                        ret.Memo = ls_paytype + "/" + commret.Msg;
                    }
                    else
                    {
                        ret.Response = 0;
                        ret.MessageText = commret.Msg;
                    }
                    return ret;
                // Q from Request and M from the history path both run as a query. Q never passes
                // through the PayCode check above, so a query can run without a scanned code.
                case "Q":
                case "M":
                    ret.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in pye = new FrmManager_in(input);
                    pye.ShowDialog();
                    commret = pye.Ret;
                    pye.Dispose();
                    // A successful query is reported with the same fields and Memo layout as a
                    // payment.
                    if (commret.status == "02")
                    {
                        ret.Response = 1;
                        ret.OperDate = input.OperDate;
                        ret.Amount = input.Amount;
                        ret.CardNo = "9999999999999999999";
                        ret.OperID = input.OperID;
                        ret.MerchantNo = input.MerchantNo;
                        ret.ReferenceNo = "123456";
                        ret.Memo = ls_paytype + "/" + commret.Msg;
                    }
                    else
                    {
                        ret.Response = 0;
                        ret.MessageText = commret.Msg;
                    }
                    return ret;
                // Only reached when CallMeth is called directly with a code other than C, R, D, Q
                // or M.
                default:
                    ret.Response = 0;
                    ret.MessageText = "不支持此交易类型";
                    return ret;
            }

        }



    }
}
