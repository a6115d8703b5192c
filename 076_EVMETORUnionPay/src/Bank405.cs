/*
 * Runs sales, refunds, voids and pending-order queries by handing the BankParm to the
 * FrmManager_in dialog and reading its Ret result, rather than calling a native library. CallMeth
 * first applies the same cashier choice dialog and PayCode "11" pending-order recovery as Bank404.
 * Sales and recovered orders must then carry a scanned code. Each handled case shows the dialog
 * once and treats a Ret status of "02" as success. A successful result carries placeholder card
 * and reference numbers and a Memo of payway/Msg, which refunds and voids later split on '/'.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Windows.Forms;
using GalriNex;
using COM.CCB.EnDecryptAlgorithm;


namespace EVMETOR.UnionPay
{
    public class Bank405 : BankBase
    {
        public Bank405()
        {
            this.BankCode = "405";
            this.BankName = "农行TrustPayClient_API";
            this.NeedRefNo = false;
        }
        /// <summary>
        /// Maps four host types to letter codes; any other type returns only a message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Query:
                    return CallMeth(input, "Q");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                default: return new BankParm() { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ls_return = new BankParm();
            commonRetParam retparam = new commonRetParam();
            ls_return.Response = 0;
            // The result starts with the requested type, and the refund and query branches
            // overwrite it.
            ls_return.TransType = input.TransType;
            string payway = "";
            string bank_type = "银联卡";
            // With AutoFlag "2" the cashier picks the method. Choosing bank card clears PayCode,
            // which the scan check below then rejects, because this adapter has no card channel.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 fc = new FrmBankchoose146(ls_transType == "C");
                fc.ShowDialog();
                bank_type = fc.bankNo;
                if (string.IsNullOrEmpty(bank_type))
                {
                    ls_return.MessageText = "收银员取消交易!";
                    return ls_return;
                }
                if (bank_type == "银行卡")
                {
                    bank_type = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = fc.QrCode;
                }
            }
            // PayCode "11" recovers a pending order from today's file, with the date taken from
            // UTC plus 8 hours. The chosen row must match this sale's amount formatted with F2,
            // and the call then continues as a query ("M").
            if (input.PayCode == "11" && ls_transType == "C")
            { //查询异常订单
                DateTime timeStampDateTime = DateTime.UtcNow.AddHours(8);
                //今日的异常订单文件
                string fileName = "UnionPayHistoryOrder_" + timeStampDateTime.ToString("yyyy-MM-dd") + ".txt";
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                //今日的异常订单文件全路径
                string hisOrderPath = path + @"\log\UnionPayHistoryOrder\" + fileName;

                if (System.IO.File.Exists(hisOrderPath))
                {
                    FormVerification fvd = new FormVerification();
                    fvd.ShowDialog();

                    string retinfo = fvd.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        ls_return.MessageText = "没有选择订单进行相应查询！";
                        return ls_return;
                    }

                    string[] errResArray = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == errResArray[1])
                    {
                        ls_transType = "M";
                        input.Memo = errResArray[0];
                        input.PayCode = errResArray[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        ls_return.MessageText = "金额不一样，无需异常订单查询！";
                        return ls_return;
                    }
                }
                else
                {
                    ls_return.MessageText = "输入条码错误！";
                    return ls_return;
                }
            }

            // Sales and recovered orders need a scanned code. Any code the classifier does not
            // recognise is refused with a message box as well as the returned message.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ls_return.MessageText = "请扫码交易!";
                    return ls_return;
                }
                payway = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(payway) || payway == "")
                {
                    MessageBox.Show("仅支持微信和支付宝及农行掌银！");
                    ls_return.MessageText = "仅支持微信和支付宝及农行掌银！";
                    return ls_return;
                }
                // The union code type is relabelled to the bank's own app payway before it goes
                // into Memo.
                if (payway == "银联码")
                {
                    payway = "农行掌银";
                }
            }
            switch (ls_transType)
            {
                case "C":
                    // The dialog does the whole exchange; Ret is read before Dispose so the result
                    // is kept.
                    FrmManager_in webBrowserForm = new FrmManager_in(input);
                    webBrowserForm.ShowDialog();
                    retparam = webBrowserForm.Ret;
                    webBrowserForm.Dispose();
                    // Status "02" is success; the card number and reference number are fixed
                    // placeholders, not values from the reply.
                    if (retparam.status == "02")
                    {
                        ls_return.Response = 1;
                        ls_return.OperDate = input.OperDate;
                        ls_return.Amount = input.Amount;
                        ls_return.CardNo = "9999999999999999999";
                        ls_return.OperID = input.OperID;
                        ls_return.MerchantNo = input.MerchantNo;
                        ls_return.ReferenceNo = "123456";
                        // Memo becomes payway/Msg; refunds and voids later read the payway back
                        // from the first '/' field.
                        ls_return.Memo = payway + "/" + retparam.Msg;
                    }
                    else
                    {
                        ls_return.Response = 0;
                        ls_return.MessageText = retparam.Msg;
                    }
                    break;
                case "R":
                case "D":
                    // Refunds and voids need a Memo with at least two '/' parts. Both codes are
                    // sent to the dialog as Return, with input.TransType rewritten so the dialog
                    // sees Return.
                    string[] ls_arry = input.Memo.Split('/');
                    if (ls_arry.Length <= 1)
                    {
                        ls_return.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        ls_return.MessageText = "Memo信息有误";
                    }
                    else
                    {
                        payway = ls_arry[0];
                        ls_return.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        webBrowserForm = new FrmManager_in(input);
                        webBrowserForm.ShowDialog();
                        retparam = webBrowserForm.Ret;
                        webBrowserForm.Dispose();
                        if (retparam.status == "02")
                        {
                            ls_return.Response = 1;
                            ls_return.OperDate = input.OperDate;
                            ls_return.Amount = input.Amount;
                            ls_return.CardNo = "9999999999999999999";
                            ls_return.OperID = input.OperID;
                            ls_return.MerchantNo = input.MerchantNo;
                            ls_return.ReferenceNo = "123456";
                            ls_return.Memo = payway + "/" + retparam.Msg;
                        }
                        else
                        {
                            ls_return.Response = 0;
                            ls_return.MessageText = retparam.Msg;
                        }
                    }
                    break;
                // A recovered order is shown to the dialog as a Query, with the row's info field
                // already placed in Memo.
                case "M":
                    ls_return.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in webBrowserForm2 = new FrmManager_in(input);
                    webBrowserForm2.ShowDialog();
                    retparam = webBrowserForm2.Ret;
                    webBrowserForm2.Dispose();
                    if (retparam.status == "02")
                    {
                        ls_return.Response = 1;
                        ls_return.OperDate = input.OperDate;
                        ls_return.Amount = input.Amount;
                        ls_return.CardNo = "9999999999999999999";
                        ls_return.OperID = input.OperID;
                        ls_return.MerchantNo = input.MerchantNo;
                        ls_return.ReferenceNo = "123456";
                        ls_return.Memo = payway + "/" + retparam.Msg;
                    }
                    else
                    {
                        ls_return.Response = 0;
                        ls_return.MessageText = retparam.Msg;
                    }
                    break;
                default:
                    ls_return.Response = 0;
                    ls_return.MessageText = "不支持此交易类型";
                    return ls_return;
            }
            return ls_return;
        }
    }
}
