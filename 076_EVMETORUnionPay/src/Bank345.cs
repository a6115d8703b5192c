/*
 * Handles scanned-code payments, cancellations and refunds. Request maps the TransType to a
 * one-letter code, and CallMeth then drives a series of dialogs. CallMeth may first ask the
 * cashier to choose card or code, and for the pay code "11" it picks an order from today's history
 * log and turns the payment into a query ("M"). The exchange itself happens inside FrmManager_in,
 * and its Ret decides success when status is "02". A successful result stores pay type, order
 * number and amount in cents in Memo, which the cancel and refund path later splits on '/' to
 * recover them.
 */
using System;
using System.IO;
using System.Reflection;
using EVMETOR.DimSerial;
using GalriNex;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 微信支付宝
    /// </summary>
    public class Bank345 : BankBase
    {
        public Bank345()
        {
            this.BankCode = "345";
            this.BankName = "创识扫码支付";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Only Pay, Cancel and Return reach CallMeth, as "C", "D" and "R"; any other TransType
        /// returns a fresh BankParm carrying only the unsupported message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            BankParm bankParm = new BankParm();
            //寻找DLL的入口名，并传递相关参数到DLL中

            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
            }
            bankParm.MessageText = "不支持此接口";
            return bankParm;
        }

        /// <summary>
        /// Response becomes 1 only when FrmManager_in reports status "02"; every early exit leaves
        /// Response 0 and explains itself in MessageText. ls_transType can change from "C" to "M"
        /// partway through, so later branches test the updated value.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankParm = new BankParm();

            bankParm.Response = 0;
            string payType = "银联卡";
            string ls_printfile = "";

            // With AutoFlag "2" on a payment the cashier picks a method; closing the dialog
            // without a choice leaves bankNo empty and cancels. Picking the bank-card entry clears
            // PayCode, and any other choice takes the QR code the dialog read.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 chooseFrom = new FrmBankchoose146(ls_transType == "C");
                chooseFrom.ShowDialog();
                string chooseType = chooseFrom.bankNo;
                if (string.IsNullOrEmpty(chooseType))
                {
                    bankParm.MessageText = "收银员取消交易!";
                    return bankParm;
                }
                if (chooseType == "银行卡")
                {
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = chooseFrom.QrCode;
                }
            }

            // Pay code "11" is a recovery path that works only if today's history file exists,
            // where today is taken as UTC plus eight hours, so the file name follows that clock
            // rather than the machine's local time.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                DateTime currentDateTime = DateTime.UtcNow.AddHours(8);
                string fileName = "UnionPayHistoryOrder_" + currentDateTime.ToString("yyyy-MM-dd") + ".txt";
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string fullPath = path + "\\log\\UnionPayHistoryOrder\\" + fileName;
                if (File.Exists(fullPath))
                {

                    FormVerification formObj = new FormVerification();
                    formObj.ShowDialog();
                    string retinfo = formObj.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        bankParm.MessageText = "没有选择订单进行相应查询！";
                        return bankParm;
                    }
                    // The selected entry is '|'-separated: field 0 is the order number moved into
                    // Memo, field 1 the amount compared as two-decimal text (12.5 becomes
                    // "12.50"), field 3 the pay code; fewer than four fields throws
                    // IndexOutOfRangeException, and nothing in this method catches it.
                    string[] orderInfo = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == orderInfo[1])
                    {
                        // Switching to "M" sends this through the query branch below instead of a
                        // new payment.
                        ls_transType = "M";
                        input.Memo = orderInfo[0];
                        input.PayCode = orderInfo[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        bankParm.MessageText = "金额不一样，无需异常订单查询！";
                        return bankParm;
                    }
                }
                else
                {
                    bankParm.MessageText = "输入条码错误！";
                    return bankParm;
                }
            }

            if (ls_transType == "C" || ls_transType == "M")
            {
                // For C and M the code must be 13 to 24 characters long (Length over 12 untrimmed,
                // under 25 after Trim); an empty PayCode, including the one cleared by the
                // bank-card choice, stops here.
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    payType = "银联卡";
                    bankParm.MessageText = "只支持微信支付宝银联二维码！";
                    return bankParm;
                }
                // If Util.confirmPayType gives an empty answer, the code still goes through,
                // labelled with the generic other-code type.
                payType = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(payType) || payType == "")
                {
                    payType = "其它条码";
                }
            }

            if ((!string.IsNullOrEmpty(input.PayCode) && ls_transType == "C") || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
            {
                var response = new commonRetParam();

                string desMAC = string.Empty;

                bankParm.Response = 0;
                string ls_response = string.Empty;

                // PosID and OperID are right-padded to 10 characters; Math.Max keeps the pad count
                // from going negative, because PadLeft throws on a negative width. So "P1" becomes
                // "P1" plus eight spaces, and longer ids pass unchanged.
                string ls_NO = string.Concat(input.PosID.Trim(), Space(Math.Max(0, 10 - input.PosID.Trim().Length)));
                string ls_op = string.Concat(input.OperID.Trim(), Space(Math.Max(0, 10 - input.OperID.Trim().Length)));

                string orderNo = string.Empty;

                switch (ls_transType)
                {
                    case "C":
                        bankParm.TransType = TransType.Pay;

                        FrmManager_in frm = new FrmManager_in(input);
                        frm.ShowDialog();
                        response = frm.Ret;
                        orderNo = response.Msg;
                        break;
                    case "D":
                    case "R":
                        bankParm.TransType = TransType.Return;
                        // Memo needs at least three '/'-separated parts, in the order the success
                        // branch below writes them: pay type, order number, then the amount part.
                        // D and R are both sent to the dialog as Return.
                        string[] memos = input.Memo.Split('/');
                        var refe = string.Empty;
                        orderNo = string.Empty;
                        var orgData = string.Empty;
                        if (memos.Length >= 3)
                        {
                            payType = memos[0];
                            orderNo = memos[1];
                            refe = memos[2];
                            input.TransType = TransType.Return;
                            FrmManager_in frm1 = new FrmManager_in(input);
                            frm1.ShowDialog();
                            response = frm1.Ret;
                        }
                        else
                        {
                            bankParm.MessageText = "退款信息有误!";
                            return bankParm;
                        }
                        break;
                    case "M":
                        bankParm.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in frm2 = new FrmManager_in(input);
                        frm2.ShowDialog();
                        response = frm2.Ret;
                        orderNo = response.Msg;
                        break;
                    default:
                        bankParm.MessageText = "没有此交易类型";
                        return bankParm;
                }
                // Only status "02" counts as success; any other status hands the dialog's Msg text
                // back as the error.
                if (response.status == "02")
                {
                    // Amount is scaled to cents, so 12.34 yields "1234", which ends the Memo.
                    var sb = SISString.TryInt(input.Amount * 100);
                    string ls_amount = SISString.TryStr(sb);
                    bankParm.Response = 1;
                    // No card number is read on this path, so a fixed run of twenty nines is
                    // reported instead.
                    bankParm.CardNo = "99999999999999999999";
                    bankParm.Amount = input.Amount;
                    bankParm.ReferenceNo = string.IsNullOrEmpty(response.orderNo_SX) ? string.Empty : response.orderNo_SX;
                    bankParm.OperID = input.OperID;
                    bankParm.PrintFile = ls_printfile;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = payType + "/" + orderNo + "/" + ls_amount;
                    bankParm.MessageText = "交易成功！";
                }
                else
                {
                    bankParm.MessageText = response.Msg;
                }
            }
            return bankParm;
        }

        /// <summary>
        /// Returns the last num characters, so ("ABCDEFGH", 4) gives "EFGH"; a string no longer
        /// than num comes back unchanged, and a null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int start = 0;
            if (str.Length > num)
            {
                start = str.Length - num;
                str = str.Substring(start, num);
            }
            return str;
        }

        /// <summary>
        /// Builds count spaces; zero gives an empty string and a negative count throws
        /// ArgumentOutOfRangeException from PadLeft.
        /// </summary>
        protected string Space(int count)
        {
            string strReturn = string.Empty.PadLeft(count, ' ');
            return strReturn;
        }

    }
}
