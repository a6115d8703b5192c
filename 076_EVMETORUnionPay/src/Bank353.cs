/*
 * Bank353 handles pay, cancel and return for a scan-payment channel by handing the actual terminal
 * exchange to the FrmManager_in dialog. The dialog's commonRetParam result supplies a status and a
 * message. CallMeth first settles the payment source: a chooser dialog when AutoFlag is "2", and
 * history-file recovery when the code is "11". It then classifies the scanned code and opens the
 * dialog in pay, refund or query mode. A status of "02" counts as success and produces a Memo of
 * method, dialog message and amount, which a later refund splits again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CommonUtils;



namespace EVMETOR.UnionPay
{
    public class Bank353 : BankBase
    {
        public Bank353()
        {
            BankCode = "353";
            BankName = "创识扫码支付";
            NeedRefNo = false;
        }
       
        /// <summary>
        /// Only pay, cancel and return are mapped. Every other type gets a BankParm with only a
        /// message and Response at its default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                default: return new BankParm { MessageText = "不支持此接口" };
            }

        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            ret.Response = 0;

            string retPrint = "";
            // The default marker stands for card payments. A scanned code replaces it, and on the
            // refund path it is replaced by Memo segment 0.
            string paymethod = "银联卡";

            if (ls_transType == "C")
            {
                // The chooser dialog is disposed right after its result is read, on both the
                // cancel and the normal path.
                if (input.AutoFlag == "2")
                {
                    FrmBankchoose146 f = new FrmBankchoose146(ls_transType == "C");
                    f.ShowDialog();
                    string bankChoose = f.bankNo;
                    if (string.IsNullOrEmpty(bankChoose))
                    {
                        ret.MessageText = "收银员取消交易!";
                        f.Dispose();
                        return ret;
                    }
                    else if (bankChoose == "银行卡")
                    {
                        input.PayCode = "";
                    }
                    else
                    {
                        input.PayCode = f.QrCode;
                    }
                    f.Dispose();

                }
            }


            // A code of "11" recovers an order from today's history file, with the date taken as
            // UTC plus eight hours. The record's field 1 must equal the amount formatted with two
            // decimals. Field 0 then becomes the order number in Memo, field 3 becomes the pay
            // code, and the type turns into the query "M".
            if (input.PayCode == "11" && ls_transType == "C")
            {
                DateTime dt = DateTime.UtcNow.AddHours(8);
                var filename = "UnionPayHistoryOrder_" + dt.ToString("yyyy-MM-dd") + ".txt";
                string Localpath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                var filenewpath = Localpath + "\\log\\UnionPayHistoryOrder\\" + filename;
                if (File.Exists(filenewpath))
                {
                    FormVerification fv = new FormVerification();
                    fv.ShowDialog();
                    string retinfo = fv.retinfo;
                    fv.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    string[] wantinfo = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == wantinfo[1])
                    {
                        ls_transType = "M";
                        input.Memo = wantinfo[0];
                        input.PayCode = wantinfo[3];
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
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    paymethod = "银联卡";
                
                }
                else
                {
                    // Codes must be longer than 12 characters and under 25 once trimmed. A code
                    // that confirmPayType cannot classify is still accepted under the method "其它".
                    if (input.PayCode.Length > 12 && input.PayCode.Trim().Length < 25)
                    {
                        paymethod = Util.confirmPayType(input.PayCode);
                        if (string.IsNullOrEmpty(paymethod) || paymethod == "")
                            paymethod = "其它";
                    }
                    else
                    {
                        ret.MessageText = "请输入正确条码,只支持微信支付宝银联二维码！";
                        return ret;
                    }
                }
            }
            if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R") || (ls_transType == "M"))
            {
                commonRetParam Ret = new commonRetParam();

                ret.Response = 0;

                // Pads to 10 characters. An ID longer than 10 characters after trimming gets
                // no padding.
                string posID_old = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                string posOperID_old = input.OperID.Trim() + Space(Math.Max(0, 10 - input.OperID.Trim().Length));
                string pos_returnString = string.Empty;

                switch (ls_transType)
                {

                    case "C":
                        //收款,消费
                        ret.TransType = TransType.Pay;
                        // The dialog receives the whole BankParm and performs the exchange. Its
                        // Ret is read only after ShowDialog returns.
                        FrmManager_in fP = new FrmManager_in(input);
                        fP.ShowDialog();
                        Ret = fP.Ret;
                        fP.Dispose();
                        pos_returnString = Ret.Msg;
                        break;
                    case "D":
                    case "R":
                        // Cancel and return are handled identically. input.TransType is forced to
                        // Return before the dialog opens, so the dialog always runs a refund.
                        ret.TransType = TransType.Return;
                        string[] inputmemo = input.Memo.Split('/');
                        pos_returnString = string.Empty;
                        // The Memo must split into at least three '/' segments, matching the
                        // method/message/amount format written on success. Anything shorter is
                        // rejected before any dialog opens.
                        if (inputmemo.Length >= 3)
                        {

                            paymethod = inputmemo[0];
                            input.TransType = TransType.Return;
                            FrmManager_in Frm_input = new FrmManager_in(input);
                            Frm_input.ShowDialog();
                            Ret = Frm_input.Ret;
                            Frm_input.Dispose();
                            pos_returnString = Ret.Msg;
                        }
                        else
                        {
                            ret.MessageText = "退款信息有误!";
                            return ret;
                        }
                        break;
                    case "M":
                        ret.TransType = TransType.Query;
                        // Changing input.TransType to Query makes the dialog query the recovered
                        // order instead of charging again.
                        input.TransType = TransType.Query;
                        FrmManager_in Frm_input_query = new FrmManager_in(input);
                        Frm_input_query.ShowDialog();
                        Ret = Frm_input_query.Ret;
                        Frm_input_query.Dispose();
                        pos_returnString = Ret.Msg;
                        break;
                    default: ret.MessageText = "没有此交易类型"; return ret;
                }
                // Only status "02" is success. Any other status returns Response 0 with the
                // dialog's message.
                if (Ret.status == "02")
                {
                    string resString_SX = SISString.TryStr(System.Math.Round(SISString.TryDec(input.Amount), 2));
                    ret.Response = 1;
                    ret.CardNo = "99999999999999999999";
                    ret.Amount = input.Amount;

                    // The reference number is the dialog's orderNo_SX, or an empty string when
                    // that is null or empty.
                    ret.ReferenceNo = string.IsNullOrEmpty(Ret.orderNo_SX) ? string.Empty : Ret.orderNo_SX;
                    ret.OperID = input.OperID;
                    ret.PrintFile = retPrint;
                    ret.OperName = input.OperName;
                    // The amount is rounded to two decimals. For example, a 10.5 payment paid by a
                    // code classified as a given method produces "method/message/10.5" with the
                    // rounded amount text from SISString.
                    ret.Memo = paymethod + "/" + pos_returnString + "/" + resString_SX;
                    ret.MessageText = "交易成功！";
                }
                else
                {
                    ret.MessageText = Ret.Msg;
                }

            }
            return ret;

        }


        /// <summary>
        /// Returns the last num characters, or the whole string when it is no longer than num.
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
        /// Returns a string of count spaces; a negative count throws from PadLeft.
        /// </summary>
        protected string Space(int count)
        {
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }
    }
}
