/*
 * Runs a scan-code flow for another merchant. Request maps ten transaction types to one-letter
 * codes, and CallMeth acts on sale "C", cancel "D", refund "R" and query "M". A sale may open the
 * pay-type chooser when AutoFlag is "2", the code "11" recovers an order from the day's history
 * file as a query, and the pay code must pass a length check and Util.confirmPayType. Refunds and
 * cancels parse Memo as "order/amount/payType" and refuse partial or later-day refunds. All four
 * codes then run through the modal FrmManager_in and its Ret, and a success rewrites Memo in that
 * same three-part form.
 */
using SisBase;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank366 : BankBase
    {
        public Bank366()
        {
            BankCode = "366";
            BankName = "示例超市-聚合支付";
            NeedRefNo = false;
        }

        /// <summary>
        /// Codes "Q", "A", "L", "T", "S" and "P" reach CallMeth, but none of its branches act on
        /// them, so they come back with Response 0 and no message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay://消费
                    {
                        return CallMeth(input, "C");
                    }
                case TransType.Cancel://撤销
                    {
                        return CallMeth(input, "D");
                    }
                case TransType.Return://退款
                    {
                        return CallMeth(input, "R");
                    }
                case TransType.Query://查询
                    {
                        return CallMeth(input, "Q");
                    }
                case TransType.SignIn://签到
                    {
                        return CallMeth(input, "A");
                    }
                case TransType.PrintLast://打印最后一笔签购单
                    {
                        return CallMeth(input, "L");
                    }
                case TransType.PrintTheTrans://打印任意一笔签购单
                    {
                        return CallMeth(input, "T");
                    }
                case TransType.Settle://结算
                    {
                        return CallMeth(input, "S");
                    }
                case TransType.SettlePrint://结算打印
                    {
                        return CallMeth(input, "P");
                    }
                case TransType.QueryLast://查询最后交易
                    {
                        return CallMeth(input, "M");
                    }
            }
            return new BankParm() { MessageText = "不支持此接口" };
        }



        /// <summary>
        /// bankParm starts with Response 0, so any return before a successful dialog reports
        /// failure; input is modified in place along the way.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankParm = new BankParm();
            bankParm.Response = 0;

            string filename = "";
            string ls_payq = "银联卡";
            // The chooser opens only when AutoFlag is "2"; for any other value the caller's
            // PayCode is used as it is.
            if (ls_transType == "C" && input.AutoFlag == "2")//如果不是整体集成,则先提示是哪种扫码支付.
            {
                FrmBankchoose146 frmBankchoose = new FrmBankchoose146(ls_transType == "C");
                frmBankchoose.ShowDialog();
                ls_payq = frmBankchoose.bankNo;
                if (string.IsNullOrEmpty(ls_payq))
                {
                    bankParm.MessageText = "收银员取消交易!";
                    return bankParm;
                }
                if (ls_payq == "银行卡")
                {
                    ls_payq = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frmBankchoose.QrCode;
                }
            }
            // "11" picks an order from today's history file, dated at UTC plus eight hours. Its
            // amount must match the sale as two-decimal text, and the flow then turns into query
            // "M".
            if (input.PayCode == "11" && ls_transType == "C")//输入11.去异常订单中查询
            {
                DateTime time = DateTime.UtcNow;
                DateTime dateTime = time.AddHours(8.0);
                string temp_filename = "UnionPayHistoryOrder_" + dateTime.ToString("yyyy-MM-dd") + ".txt";
                string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);// 获取当期运行路径
                string temp_filename_path = dir + "\\log\\UnionPayHistoryOrder\\" + temp_filename;
                if (File.Exists(temp_filename_path))
                {
                    FormVerification frmdialog = new FormVerification();
                    frmdialog.ShowDialog();
                    string str_retinfo = frmdialog.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + str_retinfo);
                    if (string.IsNullOrEmpty(str_retinfo))
                    {
                        bankParm.MessageText = "没有选择订单进行相应查询！";
                        return bankParm;
                    }
                    // Fields 0, 1 and 3 of the '|' separated line are used, so at least four
                    // fields are assumed.
                    string[] param = str_retinfo.Split('|');
                    if (input.Amount.ToString("F2") == param[1])//金额验证
                    {
                        ls_transType = "M";
                        input.Memo = param[0];//扣款订单号与当前查询订单号同步
                        input.PayCode = param[3];//扣款后的单号赋值给 付款码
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

            // Memo is read here for every transaction type, so it must not be null even for a
            // sale.
            if (input.Memo.Contains("银联卡"))//退款交易,如果上送标示自动识别,则需要判断是否为银联卡退款交易
            {
                if (ls_transType == "D" || ls_transType == "R")
                {
                    ls_payq = "银联卡退货";
                }
            }

            if (ls_transType == "C" || ls_transType == "M")
            {
                // An empty code in a sale is labelled 银联卡, but the gate below needs a non-empty
                // code for "C", so such a sale returns Response 0 without a message.
                if (string.IsNullOrEmpty(input.PayCode))//付款码为空,按银联卡交易处理.
                {
                    ls_payq = "银联卡";
                }
                else
                {
                    // Codes of 12 characters or fewer, or of 25 or more after trimming, are
                    // refused; an 18-digit code passes on to confirmPayType.
                    if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                    {
                        bankParm.MessageText = "请扫码交易!";
                        return bankParm;
                    }
                    ls_payq = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(ls_payq) || ls_payq == "")
                    {
                        bankParm.MessageText = "只支持微信支付宝银联二维码！";
                        return bankParm;
                    }
                }
            }

            // && binds tighter than ||, so this reads as (non-empty code and "C") or "D" or "R" or
            // "M".
            if (!string.IsNullOrEmpty(input.PayCode) && ls_transType == "C" || (ls_transType == "D" ||
                    ls_transType == "R" || ls_transType == "M"))
            {
                commonRetParam result = new commonRetParam();
                bankParm.Response = 0;
                string memo = string.Empty;//交易返回信息或原订单号
                switch (ls_transType)
                {
                    case "C":
                        bankParm.TransType = TransType.Pay;
                        FrmManager_in frmManagerConsumption = new FrmManager_in(input);
                        frmManagerConsumption.ShowDialog();
                        result = frmManagerConsumption.Ret;
                        memo = result.Msg;
                        break;
                    case "R":
                    case "D":
                        bankParm.TransType = TransType.Return;
                        // Both sides are cut to dates, so Days counts calendar days: a sale at
                        // 23:50 refunded at 00:10 gives 1.
                        DateTime sysNowTime = DateTime.Now.Date;
                        DateTime operTime = input.OperDate.Date;

                        var date = sysNowTime - operTime;
                        string[] parameterss = input.Memo.Split('/');
                        string frs_amount = string.Empty;
                        // Memo from an earlier success has the form "order/amount/payType" written
                        // below, and fewer than three fields is refused. The amount field must
                        // parse as a number for the comparison that follows.
                        if (parameterss.Length >= 3)
                        {
                            memo = parameterss[0];
                            frs_amount = parameterss[1];
                            ls_payq = parameterss[2];
                        }
                        else
                        {
                            bankParm.MessageText = "退款信息有误!";
                            return bankParm;
                        }

                        // Partial refunds are refused on the sale day itself (Days == 0). A
                        // later-day refund is refused by the check below.
                        if (Convert.ToDouble(input.Amount) != Convert.ToDouble(frs_amount) && date.Days >= 0 && date.Days < 1)
                        {
                            bankParm.MessageText = "不支持部分退款";
                            return bankParm;
                        }
                        // A refund one or more calendar days after the sale (Days >= 1) is refused
                        // here.
                        if (date.Days >= 1)
                        {
                            bankParm.MessageText = "不支持跨天退款";
                            return bankParm;
                        }
                        // input itself is switched to Return because the refund dialog is built
                        // from it.
                        input.TransType = TransType.Return;
                        FrmManager_in frmManagerRefund = new FrmManager_in(input);
                        frmManagerRefund.ShowDialog();
                        result = frmManagerRefund.Ret;
                        break;
                    case "M":
                        bankParm.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in frmManagerQuery = new FrmManager_in(input);
                        frmManagerQuery.ShowDialog();
                        result = frmManagerQuery.Ret;
                        // For a recovered query, the dialog message becomes the first Memo field,
                        // the same as for a sale.
                        memo = result.Msg;
                        break;
                    default:
                        bankParm.MessageText = "没有此交易类型";
                        return bankParm;
                }
                // Status "02" means success. The Memo written here is the three-field form that a
                // later refund splits; its field 0 is the dialog message for sales and queries and
                // the original field 0 for refunds.
                if (result.status == "02")
                {
                    // The amount is rounded to two decimals with Math.Round before it goes into
                    // Memo as the middle field.
                    string amount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    bankParm.Response = 1;
                    bankParm.CardNo = "99999999999999999999";
                    bankParm.Amount = input.Amount;
                    // ReferenceNo comes from Ret.orderNo_SX, or is empty when that is null or
                    // empty.
                    bankParm.ReferenceNo = String.IsNullOrEmpty(result.orderNo_SX) ? String.Empty : result.orderNo_SX;
                    bankParm.OperID = input.OperID;
                    bankParm.PrintFile = filename;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = memo + "/" + amount + "/" + ls_payq;
                    bankParm.MessageText = "成功！";
                }
                else
                {
                    bankParm.MessageText = result.Msg;
                }
            }
            return bankParm;
        }

        /// <summary>
        /// 取得右侧的字符串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="num">需要截取字符串长度</param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, so ("ABCDEFG", 3) gives "EFG"; a string no longer
            // than num comes back unchanged.
            int len = 0;
            if (str.Length > num)
            {
                len = str.Length - num;
                str = str.Substring(len, num);
            }
            return str;
        }

        /// <summary>
        /// 加空格
        /// </summary>
        /// <param name="count">个数</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Builds a string of count spaces; PadLeft throws ArgumentOutOfRangeException for a
            // negative count.
            string retStr = String.Empty.PadLeft(count, ' ');
            return retStr;
        }
    }
}
