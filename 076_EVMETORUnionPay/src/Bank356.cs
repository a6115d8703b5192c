/*
 * Handles pay, cancel and return by collecting and checking a scanned code, then running a modal
 * FrmManager_in dialog and reading its Ret. A pay may take its code from a chooser dialog. A
 * PayCode of "11" may turn it into an order query, driven by today's history log and an
 * operator-picked record with the same amount. Codes must be 13 to 24 characters and recognised by
 * Util.confirmPayType. Cancel and return need a Memo of at least three '/' parts, whose first two
 * give the channel and the old order number. A Ret.status of "02" yields Response 1 and a Memo of
 * channel/Msg/amount.
 */
using System;
using System.IO;
using System.Windows.Forms;
using dotNetPOS;

namespace EVMETOR.UnionPay {
    public class Bank356 : BankBase {
        public Bank356() {
            BankCode = "356";
            BankName = "甘肃农信";
            NeedRefNo = false;
        }

        /// <summary>
        /// Query and every other type fall to the default branch and get only a message.
        /// </summary>
        public override BankParm Request(BankParm input) {
            switch (input.TransType) {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                default:
                    return new BankParm() { MessageText = "不支持此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType) {
            BankParm output = new BankParm();
            output.Response = 0;
            string pay_chanel = "银联卡";
            string PrintText = "";
            string bank_append = "银行卡";

            // Only a pay with AutoFlag "2" opens the chooser, and an empty bankNo cancels.
            // Choosing the card option clears PayCode, so the pay then ends at the empty-code
            // check with the QR-only message.
            if (ls_transType == "C" && input.AutoFlag == "2") {
                FrmBankchoose146 frmbank = new FrmBankchoose146(ls_transType == "C");
                frmbank.ShowDialog();
                bank_append = frmbank.bankNo;
                if (string.IsNullOrEmpty(bank_append)) {
                    output.MessageText = "收银员取消交易!";
                    return output;
                }
                else if (bank_append == "银行卡") {
                    input.PayCode = "";
                }
                else {
                    input.PayCode = frmbank.QrCode; //扫码付类型
                }
            }

            //如果是APP异常订单则弹出选项供操作员选择
            if (input.PayCode == "11" && ls_transType == "C") {
                // A PayCode of exactly "11" needs today's UnionPayHistoryOrder log beside the
                // assembly, with the date taken as UTC plus 8 hours. Without that file the code is
                // rejected as a wrong barcode.
                DateTime dtime = DateTime.UtcNow.AddHours(8);
                string logFileName = "UnionPayHistoryOrder_" + dtime.ToString("yyyy-MM-dd") + ".txt";
                string pf = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string strPath = pf + @"\log\UnionPayHistoryOrder\" + logFileName;
                if (System.IO.File.Exists(strPath)) {
                    FormVerification frmverify = new FormVerification();
                    frmverify.ShowDialog();
                    string retinfo = frmverify.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo)) {
                        output.MessageText = "没有选择订单进行相应查询！";
                        return output;
                    }
                    //retinfo=recCode+'|'+transData+'|'+cupReserved+'|'+qr_code;
                    string[] retinfo_zfdfx = retinfo.Split('|');
                    // The record's field 1 must equal the amount in F2 form (12.5 gives "12.50").
                    // A match switches the mode to M and replaces Memo and PayCode with fields 0
                    // and 3.
                    if (input.Amount.ToString("F2") == retinfo_zfdfx[1]) {
                        ls_transType = "M";
                        input.Memo = retinfo_zfdfx[0];//这个参数在退货时传给银行接口使用
                        input.PayCode = retinfo_zfdfx[3];//微信AB开头，支付宝二维码开头，银联11二维码,为了异常订单调用异常订单接口
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else {
                        output.MessageText = "金额不一样，无需异常订单查询！";
                        return output;
                    }
                }
                else {
                    output.MessageText = "输入条码错误！";
                    return output;
                }
            }

            if (ls_transType == "C" || ls_transType == "M") {
                if (string.IsNullOrEmpty(input.PayCode)) {
                    pay_chanel = "银联卡";
                    output.MessageText = "只支持微信支付宝银联二维码！";
                    return output;
                }
                else {
                   // A code passes only if its raw length is over 12 and its trimmed length is
                   // under 25. For example, a 12-character code is rejected and an 18-character
                   // one goes on to the channel lookup.
                   if( input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                   {
                       output.MessageText = "请输入正确条码,只支持微信支付宝银联二维码！";
                       return output;
                   }
                    pay_chanel = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(pay_chanel) || "" == pay_chanel) {
                        output.MessageText = "只支持微信支付宝银联二维码！";
                        return output;
                    }
                }
            }
            //银行接口开始
            if ((!string.IsNullOrEmpty(input.PayCode)
                        && (ls_transType == "C" || ls_transType == "M") || (ls_transType == "D" || ls_transType == "R"))) {
                // C and M arrive here only with a non-empty PayCode, because the checks above
                // return earlier otherwise. D and R always enter.
                commonRetParam ret = new commonRetParam();
                output.Response = 0;
                // IDs are right-padded to 10 characters. Math.Max keeps the pad count at zero for
                // IDs of 10 or more, so they pass through unchanged instead of reaching Space with
                // a negative count.
                string tid = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                string oid = input.OperID.Trim() + Space(Math.Max(0, 10 - input.OperID.Trim().Length));
                switch (ls_transType) {
                    case "C":
                        //消费
                        output.TransType = TransType.Pay;
                        FrmManager_in frmmsg = new FrmManager_in(input);
                        frmmsg.ShowDialog();
                        ret = frmmsg.Ret;
                        break;
                    case "D":
                    case "R":
                        //退款
                        output.TransType = TransType.Return;
                        //解释memo并处理退货信息
                        string[] retmemo_ret = input.Memo.Split('/');
                        string retCode = string.Empty;
                        string retOrderno = string.Empty;
                        // A Memo such as "ch/ord/code" splits into three parts. Part 0 becomes the
                        // channel for the success Memo, and part 1 is copied onto Ret.orderNo_SX.
                        // Fewer than three parts stop before any dialog.
                        if (retmemo_ret.Length >= 3) {
                            pay_chanel = retmemo_ret[0];
                            retOrderno = retmemo_ret[1];
                            retCode = retmemo_ret[2];
                        }
                        else {
                            output.MessageText = "退款信息有误!";
                            return output;
                        }
                        input.TransType = TransType.Return;
                        FrmManager_in frmmsgre = new FrmManager_in(input);
                        frmmsgre.ShowDialog();
                        ret = frmmsgre.Ret;
                        // This is set after the dialog closes, so it overwrites whatever order
                        // number Ret carried.
                        ret.orderNo_SX = retOrderno;
                        break;
                    case "M":
                        //异常订单状态查询
                        output.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in frmmsg_ree = new FrmManager_in(input);
                        frmmsg_ree.ShowDialog();
                        ret = frmmsg_ree.Ret;
                        break;
                    default:
                        output.MessageText = "没有此交易类型";
                        return output;
                }

                // Success requires Ret.status "02". The amount is written as "0.00", for example
                // 12.5 becomes "12.50". The Memo then reads channel/Msg/12.50, which has the three
                // parts the D and R branch needs.
                if (ret.status == "02") {
                    string szAmount = input.Amount.ToString("0.00");
                    output.Response = 1;
                    output.CardNo = "99999999999999999999";
                    output.Amount = input.Amount;
                    output.ReferenceNo = "123456";
                    output.OperID = input.OperID;
                    output.PrintFile = PrintText;
                    output.OperName = input.OperName;
                    output.Memo = pay_chanel + "/" + ret.Msg + "/" + szAmount;
                    output.MessageText = "成功！";
                }
                else {
                    output.MessageText = ret.Msg;
                }
            }
            return output;
        }

        /// <summary>
        /// 截取右边字符串
        /// </summary>
        /// <param name="str">需要截取的字符串</param>
        /// <param name="num">右边给定长度</param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num) {

            // Keeps the last num characters. For example, ("ABCDEF", 4) gives "CDEF". A string no
            // longer than num comes back unchanged.
            int length = 0;
            if (str.Length > num) {
                length = str.Length - num;

                str = Convert.ToString(str.Substring(length, num));

            }
            return str;
        }

        /// <summary>
        /// Returns count spaces. A negative count throws, so the padding above keeps it at zero or
        /// more.
        /// </summary>
        protected string Space(int count) {
            string ls_rtn = String.Empty.PadLeft(count, ' ');
            return ls_rtn;
        }
    }
}
