/*
 * Drives a no-card payment flow by showing dialogs. Request maps each TransType to a one-letter
 * code, and CallMeth acts only on C (pay), D and R (refund) and M (query); every other code
 * returns a BankParm with Response 0 and no message. Before the transaction dialog runs, CallMeth
 * may rewrite the input: a payment-method dialog sets PayCode, the code "11" turns a payment into
 * a query of a saved order, and scanned codes are length-checked and classified. A result status
 * of "02" becomes a success BankParm whose Memo packs the order data into '/'-separated parts.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.IO.Ports;
using TrustPay;


namespace EVMETOR.UnionPay
{
    public class Bank391 : BankBase
    {

        public Bank391()
        {
            this.BankCode = "391";
            this.BankName = "浦发银行(浦汇云)前置无卡";
            this.NeedRefNo = false;
        }


        /// <summary>
        /// Unsupported TransType values return a new BankParm with only MessageText set here,
        /// without calling CallMeth.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "Q");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                    return this.CallMeth(input, "L");
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "T");
                case TransType.Settle:
                    return this.CallMeth(input, "S");
                case TransType.SettlePrint:
                    return this.CallMeth(input, "P");
                case TransType.QueryLast:
                    return this.CallMeth(input, "M");
                default:
                    return new BankParm { MessageText = "不支持此接口" };
            }
        }

        /// <summary>
        /// Response starts at 0 and becomes 1 only when the transaction dialog reports status "02".
        /// Every early return carries 0 with a MessageText giving the reason.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bp = new BankParm();
            bp.Response = 0;
            string filePath_receipt = "";
            string cardType = "银联卡";
            // With AutoFlag "2", a payment first asks the cashier for the method. An empty choice
            // cancels. The bank-card choice clears PayCode, so the check further down treats it as
            // a card payment. Any other choice takes the scanned code from the dialog's QrCode.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 bnp = new FrmBankchoose146(ls_transType == "C" ? true : false);
                bnp.ShowDialog();
                cardType = bnp.bankNo;
                if (string.IsNullOrEmpty(cardType))
                {
                    bp.MessageText = "收银员取消交易!";
                    return bp;
                }
                if (cardType == "银行卡")
                {
                    cardType = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = bnp.QrCode;
                }
            }
            // Today's date in UTC+8 names the history file, as UnionPayHistoryOrder_yyyy-MM-dd.txt
            // under the assembly folder's log\UnionPayHistoryOrder. Without that file the code
            // "11" is rejected as a wrong barcode.
            if (input.PayCode == "11" && ls_transType == "C")//输入11获取以前的订单号查询
            {
                var S = DateTime.UtcNow.AddHours(8);
                var fileName1 = "UnionPayHistoryOrder_" + S.ToString("yyyy-MM-dd")+ ".txt";
                var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                var _fileName = path + "\\log\\UnionPayHistoryOrder\\" + fileName1;
                if (File.Exists(_fileName))
                {
                    FormVerification VF = new FormVerification();
                    VF.ShowDialog();
                    var retinfo = VF.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        bp.MessageText = "没有选择订单进行相应查询！";
                        return bp;
                    }
                    else
                    {
                        // The chosen record is '|'-separated: field 0 is the order number, field 1
                        // the amount and field 3 the payment code. Field 1 must equal input.Amount
                        // in two-decimal form (12.5 gives "12.50"). On a match the payment turns
                        // into query M for that order; otherwise it stops with a message.
                        var retinfochar = retinfo.Split('|');
                        if (input.Amount.ToString("F2") == retinfochar[1])
                        {
                            ls_transType = "M";
                            input.Memo = retinfochar[0];
                            input.PayCode = retinfochar[3];
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        }
                        else
                        {
                            bp.MessageText = "金额不一样，无需异常订单查询！";
                            return bp;
                        }
                    }
                }
                else
                {
                    bp.MessageText = "输入条码错误！";
                    return bp;
                }
            }
            // A Memo naming the union card marks cancels and refunds as card refunds. For D and R
            // the Memo is split again further down, and cardType is replaced by its third part.
            if (input.Memo.Contains("银联卡"))
            {
                if (ls_transType =="D" || ls_transType == "R")
                {
                    cardType = "银联卡退货";
                }
            }
            // Payments and queries with no PayCode are treated as card transactions. Otherwise the
            // code must be longer than 12 characters and shorter than 25 once trimmed, so 18
            // digits pass while 12 or 25 fail. Util.confirmPayType must also return a non-empty
            // type.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    cardType = "银联卡";
                }
                else
                {
                    if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                    {
                        bp.MessageText = "请扫码交易!";
                        return bp;
                    }
                    else
                    {
                        cardType = Util.confirmPayType(input.PayCode);
                        if(string.IsNullOrEmpty(cardType) || cardType == "")
                        {
                            bp.MessageText = "只支持微信支付宝银联二维码！";
                            return bp;
                        }
                    }
                }

            }

            //非signin 都要轉外卡

            if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType== "M")
            {
                commonRetParam ret = new commonRetParam();
                string ls_amount = string.Empty;
                bp.Response = 0;

                string ls_orgNo = string.Empty;
                // Terminal and operator IDs are right-padded with spaces to 10 characters. IDs
                // longer than 10 characters are kept as they are, without padding.
                string ls_pos_id =  input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);//终端号 80系统8位终端号 8583报文用  不满补空格 
                string ls_oper_id = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);//操作员号 非签到要 10位不满补 空格
                string ls_flowNo = string.Empty;

                // Each branch opens FrmManager_in with the possibly rewritten input, waits for it
                // to close, keeps its Ret and disposes it. Ret is the only result read afterwards,
                // and input.TransType must be set before the dialog is built.
                switch (ls_transType)
                {
                    case "C":
                        bp.TransType = TransType.Pay;
                        FrmManager_in frm_zf = new FrmManager_in(input);
                        frm_zf.ShowDialog();
                        ret = frm_zf.Ret;
                        frm_zf.Dispose();
                        var info = ret.Msg;
                        break;
                    case "D":
                    case "R":
                        bp.TransType = TransType.Return;
                        // Refunds need a Memo with at least three '/'-separated parts: part 0 is
                        // the order number and part 2 the card type. With fewer parts the refund
                        // stops before any dialog opens.
                        string[] infoarray = input.Memo.Split('/');
                        string orderNo = string.Empty;
                        string date = string.Empty;
                        if (infoarray.Length >= 3)
                        {
                            orderNo = infoarray[0];
                            cardType = infoarray[2];
                        }
                        else
                        {
                            bp.MessageText = "退款信息有误!";
                            return bp;
                        }

                        // Cancel (D) and refund (R) both run as Return inside the dialog.
                        input.TransType = TransType.Return;
                        FrmManager_in frm_tk = new FrmManager_in(input);
                        frm_tk.ShowDialog();
                        ret = frm_tk.Ret;
                        frm_tk.Dispose();
                        break;

                    case "M":
                        bp.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in frm_cx = new FrmManager_in(input);
                        frm_cx.ShowDialog();
                        ret = frm_cx.Ret;
                        frm_cx.Dispose();
                        var info1 = ret.Msg;
                        break;

                    default:
                        bp.MessageText = "没有此交易类型";
                        return bp;
                }
                // Only status "02" counts as success. Any other status passes ret.Msg through as
                // the message, with Response left at 0. CardNo is a fixed run of twenty 9s.
                if (ret.status == "02")
                {
                    string price = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    bp.Response = 1;
                    bp.CardNo = "99999999999999999999";//当成扫码处理
                    bp.Amount = input.Amount;
                    bp.ReferenceNo = string.IsNullOrEmpty(ret.orderNo_SX) ? string.Empty : ret.orderNo_SX;
                    bp.OperID = input.OperID;
                    bp.PrintFile = filePath_receipt;
                    bp.OperName = input.OperName;
                    // The Memo layout is parCode/orderNo_SX/price/Msg/NOCARDPay, where price is
                    // input.Amount rounded to two decimals. PrintFile stays empty because no
                    // receipt path is assigned.
                    bp.Memo = ret.parCode + "/" + ret.orderNo_SX + "/" + price + "/" + ret.Msg + "/NOCARDPay";
                    bp.MessageText = "成功！";
                }
                else
                {
                    bp.MessageText = ret.Msg;
                }
            }
            return bp;
        }




        /// <summary>
        /// Returns the last num characters, e.g. ("ABCDEF", 2) gives "EF". Strings of num
        /// characters or fewer come back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int idx = 0;
            if (str.Length > num)
            {
                idx = str.Length - num;
                str = str.Substring(idx, num);
            }
            return str;
        }


        /// <summary>
        /// Negative counts are clamped to zero, so an ID longer than 10 characters gets no padding
        /// instead of making PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string result = string.Empty.PadLeft(Math.Max(count, 0), ' ');
            return result;
        }
    }
}
