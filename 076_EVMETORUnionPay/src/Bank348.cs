/*
 * Runs card and QR-code payments for this bank by mapping the till's transaction type to a
 * one-letter code and handing the work to dialog forms. Request converts Pay, Cancel and Return
 * into "C", "D" and "R" for CallMeth. CallMeth may first let the cashier pick a payment method, or
 * turn a sale with pay code "11" into a query ("M") on an order chosen from today's history file.
 * It then checks the code, runs the FrmManager_in dialog and builds the result from the dialog's
 * status. Space pads fixed-width fields, and GetLastStr trims a string to its tail.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank348 : BankBase
    {
        public Bank348()
        {
            BankCode = "348";
            BankName = "网联支付";
            NeedRefNo = false;
        }

        #region "请求处理"
        /// <summary>
        /// Any other transaction type falls through to a reply carrying only the "unsupported"
        /// message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: //支付（Consume）
                    return CallMeth(input, "C");
                case TransType.Cancel: //撤销（VoidTrans）
                    return CallMeth(input, "D");
                case TransType.Return: //退货（ConsumeUndo）
                    return CallMeth(input, "R");
            }
            return new BankParm() { MessageText = "不支持此接口" };
        }

        /// <summary>
        /// ls_transType is "C", "D" or "R" on entry and may become "M" below; input's PayCode, Memo
        /// and TransType are overwritten along the way.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm parm = new BankParm();
            parm.Response = 0;
            string payType = "银联卡";
            string cmdFile = "";

            var fbank = "银联卡";
            //是微信号  选择支付方式
            if (ls_transType == "C" && input.AutoFlag == "2") //移动POS/手机支付
            {
                FrmBankchoose146 ls_bankNo = new FrmBankchoose146(ls_transType == "C");
                ls_bankNo.ShowDialog();
                fbank = ls_bankNo.bankNo;
                if (string.IsNullOrEmpty(fbank))
                {
                    parm.MessageText = "收银员取消交易!";
                    ls_bankNo.Dispose();
                    return parm;
                }
                //选择银行卡 将赛网的payCode置空 
                if (fbank == "银行卡")
                {
                    // A cleared PayCode fails the length check further down, so a sale made this
                    // way stops with the QR-only message.
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = ls_bankNo.QrCode;
                }
                ls_bankNo.Dispose();
            }

            //异常订单查询
            if (input.PayCode == "11" && ls_transType == "C")
            {
                DateTime dtNow = DateTime.UtcNow.AddHours(8);
                var fileName = "UnionPayHistoryOrder_" + dtNow.ToString("yyyy-MM-dd") + ".txt";
                string strPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string fullPath = strPath + "\\log\\UnionPayHistoryOrder\\" + fileName;
                if (File.Exists(fullPath))
                {
                    FormVerification fv = new FormVerification();
                    fv.ShowDialog();
                    var res = fv.retinfo;
                    fv.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + res);
                    if (string.IsNullOrEmpty(res))
                    {
                        parm.MessageText = "没有选择订单进行相应查询！";
                        return parm;
                    }
                    else
                    {
                        // The selection is '|'-separated: field 0 is the order number, field 1 the
                        // amount and field 3 the pay code. Field 1 must equal the sale amount in
                        // F2 form, e.g. 12.5 must read "12.50", before the sale becomes a query.
                        var retString = res.Split('|');
                        if (retString[1] == input.Amount.ToString("F2"))
                        {
                            ls_transType = "M";
                            input.Memo = retString[0];//银联订单号
                            input.PayCode = retString[3];//条码id为交易id
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        }
                        else
                        {
                            parm.MessageText = "金额不一样，无需异常订单查询！";
                            return parm;
                        }
                    }
                }
                else
                {
                    parm.MessageText = "输入条码错误！";
                    return parm;
                }

            }

            if (ls_transType == "C" || ls_transType == "M")
            {
                // Only codes longer than 12 characters and under 25 once trimmed go on; for
                // example, an 18-character code passes and a 12-character one is rejected.
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    payType = "银联卡";
                    parm.MessageText = "只支持微信支付宝银联二维码！";
                    return parm;
                }
                else
                {
                    payType = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(payType) || payType == "")
                    {
                        payType = "其它";
                    }
                }
            }

            // Since && binds tighter than ||, this runs for a sale with a pay code, or for any
            // "D", "R" or "M".
            if (!string.IsNullOrEmpty(input.PayCode) && ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
            {
                commonRetParam retVal = new commonRetParam();
                parm.Response = 0;
                string msginfo = string.Empty;
                // Pads the till id to 10 characters; an id longer than 10 gets no padding.
                string manual = input.PosID.Trim() + Space(Math.Max(0, 10 - input.PosID.Trim().Length));
                string autoflag = input.OperID.Trim() + Space(Math.Max(0, 10 - input.OperID.Trim().Length));
                switch (ls_transType)
                {
                    case "C": //支付 
                        parm.TransType = TransType.Pay;
                        FrmManager_in f = new FrmManager_in(input);
                        f.ShowDialog();
                        retVal = f.Ret;
                        f.Dispose();
                        msginfo = retVal.Msg;
                        break;
                    case "R"://退款
                    case "D"://撤销
                        parm.TransType = TransType.Return;
                        // Refund and void need Memo laid out as payType/billNo/traceNo; fewer than
                        // three parts ends the call, and extra parts are ignored.
                        var arr = input.Memo.Split('/');
                        string billNo = string.Empty;
                        string traceNo = string.Empty;
                        if (arr.Length >= 3)
                        {
                            payType = arr[0];
                            billNo = arr[1];
                            msginfo = billNo;
                            traceNo = arr[2];
                            // Void is sent to the dialog as Return, so both go through the same
                            // refund path.
                            input.TransType = TransType.Return;
                            FrmManager_in frm = new FrmManager_in(input);
                            frm.ShowDialog();
                            retVal = frm.Ret;
                            frm.Dispose();
                        }
                        else
                        {
                            parm.MessageText = "退款信息有误!";
                            return parm;
                        }
                        break;
                    case "M":
                        parm.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in frm_i = new FrmManager_in(input);
                        frm_i.ShowDialog();
                        retVal = frm_i.Ret;
                        frm_i.Dispose();
                        msginfo = retVal.Msg;
                        break;
                    default:
                        parm.MessageText = "没有此交易类型";
                        return parm;
                }

                // Only status "02" counts as success; anything else leaves Response at 0 and
                // passes the dialog's message back.
                if (retVal.status == "02")
                {
                    parm.Response = 1;
                    parm.CardNo = "99999999999999999999";
                    parm.Amount = input.Amount;
                    parm.ReferenceNo = string.IsNullOrEmpty(retVal.orderNo_SX) ? string.Empty : retVal.orderNo_SX;
                    parm.OperID = input.OperID;
                    parm.PrintFile = cmdFile;
                    parm.OperName = input.OperName;
                    // The amount goes into Memo in whole cents, e.g. 12.34 becomes 1234.
                    var AmountInt = SISString.TryInt(input.Amount * 100);
                    var AmountStr = SISString.TryStr(AmountInt);
                    // Memo is three slash-separated parts, the same layout the refund branch
                    // splits. The middle part is the bill number for refund and void, and the
                    // dialog's message for pay and query.
                    parm.Memo = payType + "/" + msginfo + "/" + AmountStr;
                    parm.MessageText = "交易成功！";
                }
                else
                {
                    parm.MessageText = retVal.Msg;
                }
            }
            return parm;
        }

        /// <summary>
        /// 获取字符串后几位 由实际位数决定
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            int a = 0;
            // When str is longer than num, the last num characters are kept, e.g. "123456" with 4
            // gives "3456"; shorter strings come back as they are.
            if (str.Length > num)
            {
                a = str.Length - num;
                str = str.Substring(a, num);
            }
            return str;
        }
        protected string Space(int count)
        {
            // count must not be negative, because PadLeft throws on a negative width; the callers
            // above clamp it with Math.Max.
            string left = string.Empty.PadLeft(count, ' ');
            return left;
        }
        #endregion
    }
}
