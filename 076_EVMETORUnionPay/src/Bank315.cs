/*
 * Handles code-scan payments, refunds and recovery of an earlier payment through dialog forms
 * instead of a native call. Request maps the transaction type to a letter for CallMeth. CallMeth
 * may first ask the cashier for a pay type and code, and may switch a payment to query mode "M"
 * when a saved local order with the same receipt number and amount exists. It accepts only the two
 * pay types it names from Util.confirmPayType. It then runs FrmManager_in with the request, and a
 * form result with status "02" becomes a successful BankParm. The Memo of that result (pay type,
 * form message, amount in cents) is what a later refund splits apart.
 */
using System;
using EVMETOR.UnionPay;
using UPOP.AppModule.MobileClient.UPMPAPI_DISCOUNT;
using System.Web;
using System.IO;


namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 微信支付宝支付接口
    /// </summary>
    public class Bank315 : BankBase
    {

        public Bank315()
        {
            this.BankCode = "315";
            this.BankName = "微信支付宝";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Only pay, cancel and return are handled; every other type returns a reply that carries
        /// only a message.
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

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bp_ret = new BankParm();
            bp_ret.Response = 0;
            string ls_printName = string.Empty;                    //客户联打印
            string ls_paytype = "银联卡";
            string ls_path = "";
            // AutoFlag "2" on a payment opens FrmBankchoose146 for the cashier, and an empty
            // choice means the cashier cancelled. Choosing bank card clears PayCode, which makes
            // the check further down reject the payment, so only code payments get through.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C");
                frm.ShowDialog();
                ls_paytype = frm.bankNo;           
                if (string.IsNullOrEmpty(ls_paytype))
                {
                    bp_ret.MessageText = "收银员取消交易!";
                    return bp_ret;
                }
                if (ls_paytype == "银行卡")
                {
                    input.PayCode = "";
                }else {
                    input.PayCode = frm.QrCode;
                }
            }

            // PayCode "11" on a payment asks to recover a previous order: a saved text file named
            // after the receipt number, under log\UnionPayHistoryOrder next to the assembly, is
            // read if present. When no such file exists, processing goes on as an ordinary payment
            // with the code "11".
            if (input.PayCode == "11"&& ls_transType=="C")
            {
                //查看是否有本地数据
                string userDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                userDir += "\\log\\UnionPayHistoryOrder\\" + input.FlowNo + ".txt";
                if (File.Exists(userDir))
                {
                    GLog.WriteLog("银联接口查询结果,小票号:" + input.FlowNo);
                    var query = BankIniFileHelper.Read(userDir).ToString();
                    // The saved record is split on '|', and field 1 must equal the amount
                    // formatted with two decimals (12.5 becomes "12.50"). On a match the call
                    // switches to query mode "M" with field 0 as Memo and field 3 as the pay code.
                    // Otherwise it stops with a message.
                    string[] arr = query.Split('|');
                    if (input.Amount.ToString("F2")==arr[1])
                    {
                        ls_transType = "M";
                        input.Memo = arr[0];
                        input.PayCode = arr[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        bp_ret.MessageText = "金额不一样，无需异常订单查询！";
                        return bp_ret;
                    }
                }
            }

            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ls_paytype = "银联卡";
                    bp_ret.MessageText = "只支持微信支付宝！";
                    return bp_ret;
                }
                // Payment and query both need a code that confirmPayType maps to one of the two
                // accepted pay types. An empty or different result stops the call before any form
                // opens.
                ls_paytype = Util.confirmPayType(input.PayCode);//扫码前两位判断
                if ( string.IsNullOrEmpty(ls_paytype) || ls_paytype == "") {
                    bp_ret.MessageText = "只支持微信支付宝！";
                    return bp_ret;
                }
                if (ls_paytype != "支付宝" && ls_paytype != "微信")
                {
                    bp_ret.MessageText = "只支持微信支付宝！";
                    return bp_ret;
                }
               
            }

            // && binds tighter than ||, so the condition reads as (code present and "C") or "D" or
            // "R" or "M". By this point a "C" request has already passed the code checks above.
            if (!string.IsNullOrEmpty(input.PayCode) && ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
            {
                commonRetParam Ret = new commonRetParam();
                string ls_filePath = string.Empty;                    //客户联打印
                bp_ret.Response = 0;
                string ls_DealMoney = string.Empty;

                // IDs longer than 10 characters after trimming get no padding.
                string str_PosID = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                string str_OperID = input.OperID.Trim() + Space(Math.Max(0, 10 - input.OperID.Trim().Length));

                switch (ls_transType)
                {
                    case "C":
                        bp_ret.TransType = TransType.Pay;
                        // The form receives the whole request, and its Ret holds the outcome after
                        // it closes. The same pattern serves all three modes, with input.TransType
                        // changed first for refund and query so the form sees the right kind of
                        // request.
                        FrmManager_in frm1 = new FrmManager_in(input);
                        frm1.ShowDialog();
                        Ret = frm1.Ret;
                        break;
                    case "D":
                    case "R":
                        bp_ret.TransType = TransType.Return;
                        // Memo is expected to be the one built on success below: pay type, the
                        // form's message text, and amount in cents. Fewer than three parts stops
                        // the refund, and the original order number is set on Ret only after the
                        // dialog has closed.
                        string[] ls_s = input.Memo.Split('/');
                        string ls_OrderNo = string.Empty;
                        string ls_Amt = string.Empty;

                        string ls_password = string.Empty;
                        if (ls_s.Length < 3)
                        {
                            bp_ret.MessageText = "退款信息有误!";
                            return bp_ret;
                        }
                        ls_paytype = ls_s[0];
                        ls_OrderNo = ls_s[1];
                        ls_Amt = ls_s[2];
                        input.TransType = TransType.Return;
                        FrmManager_in frm2 = new FrmManager_in(input);
                        frm2.ShowDialog();
                        Ret = frm2.Ret;
                        Ret.orderNo_SX = ls_OrderNo;
                        break;
                    case "M":
                        bp_ret.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in frm3 = new FrmManager_in(input);
                        frm3.ShowDialog();
                        Ret = frm3.Ret;
                        break;
                    default:
                        bp_ret.MessageText = "没有此交易类型";
                        return bp_ret;
                }

                // "02" is the only status treated as success. The amount goes into Memo as
                // unpadded cents (12.50 becomes "1250"), the card number and reference are fixed
                // placeholders, and PrintFile stays empty.
                if (Ret.status == "02")
                {
                    int intAmt = Convert.ToInt32(input.Amount * 100);
                    ls_DealMoney = intAmt.ToString();  //实际交易金额

                    bp_ret.Response = 1;
                    bp_ret.CardNo = "99999999999999999999";
                    bp_ret.Amount = input.Amount;
                    bp_ret.ReferenceNo = "123456";
                    bp_ret.OperID = input.OperID;
                    bp_ret.PrintFile = ls_filePath;
                    bp_ret.OperName = input.OperName;
                    bp_ret.Memo = ls_paytype + "/" + Ret.Msg + "/" + ls_DealMoney;
                    bp_ret.MessageText = "交易成功！";
                    return bp_ret;

                }
                else
                {
                    // Any other status reports the form's message text with Response still 0.
                    bp_ret.MessageText = Ret.Msg;
                    return bp_ret;
                }
            }


            return bp_ret;

        }

        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it is not longer.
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
        /// Returns count spaces. The ID padding above clamps the count at 0, because PadLeft throws
        /// on a negative width.
        /// </summary>
        protected string Space(int count)
        {
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }
    }

}
