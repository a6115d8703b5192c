/*
 * Runs a generic payment request through this bank's modal forms and hands back a BankParm that
 * callers read through Response and MessageText. Request turns TransType into a one-letter
 * operation code. CallMeth may first ask the cashier to pick a bank or QR code. It may turn a pay
 * with PayCode "11" into a query of an order picked from today's history log, and it checks the
 * scanned code's buyer type. It then hands input to FrmManager_in and copies that form's Ret into
 * the result. WritePrintFiles separately renders a BankParm as a GB2312 slip file.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Web;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 农行
    /// </summary>
    public class Bank376 : BankBase
    {
        public Bank376()
        {
            BankCode = "376";
            BankName = "云南农行";
            NeedRefNo = false;
        }

        /// <summary>
        /// Cancel maps to "D", which CallMeth later runs as a return. Any other type that is not
        /// listed gets a new BankParm whose only set field is the message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Query: return CallMeth(input, "Q");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Cancel: return CallMeth(input, "D");
                default: return new BankParm() { MessageText = "没有此接口" };
            }
        }

        #region 操作方法
        /// <summary>
        /// The operation code can change midway: "C" may become "M". R and D both become
        /// TransType.Return on both input and res before the form runs. Every failure path leaves
        /// Response at 0 and explains itself in MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {

            BankParm res = new BankParm();
            commonRetParam ret = new commonRetParam();

            // Response starts at 0, so every early return below reports failure without resetting
            // it.
            res.Response = 0;
            res.TransType = input.TransType;

            string buyerType = "";
            string bankNo = "银联卡";
            // Only a pay with AutoFlag "2" shows the bank chooser. Choosing "银行卡" clears PayCode,
            // so such a pay later stops at the empty-code check. Any other choice takes the form's
            // QrCode as the pay code.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 frmbank = new FrmBankchoose146(ls_transType == "C");
                frmbank.ShowDialog();
                bankNo = frmbank.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    res.MessageText = "收银员取消交易!";
                    return res;
                }
                if (bankNo == "银行卡")
                {
                    bankNo = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frmbank.QrCode;
                }
            }

            // A pay whose code is exactly "11" does not charge anything. Instead it queries an
            // earlier order that the cashier picks from today's history file.
            if (input.PayCode == "11" && ls_transType == "C")
            {

                // The date is UTC shifted by eight hours, not the machine's local time. For
                // example, 20:00 UTC already names the next calendar day's file.
                DateTime currentTime = DateTime.UtcNow.AddHours(8);
                string yesterday = "UnionPayHistoryOrder_" + currentTime.ToString("yyyy-MM-dd") + ".txt";

                //获取项目运行路径
                string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                //选择当天的日志,若没有当天文件则提示
                string fileName = exePath + @"\log\UnionPayHistoryOrder\" + yesterday;

                // If today's history file is absent, the pay fails with a bad-barcode message
                // instead of offering a picker.
                if (File.Exists(fileName))
                {
                    FormVerification query = new FormVerification();
                    query.ShowDialog();
                    string retinfo = query.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        res.MessageText = "没有选择订单进行相应查询！";
                        return res;
                    }
                    else
                    {
                        // The selected line needs at least four '|'-separated fields. Field 0 is
                        // the order number, field 1 the amount and field 3 the pay code.
                        string[] lineArr = retinfo.Split('|');
                        // The comparison is between text values. An Amount of 12.5 formats as
                        // "12.50" and matches only a field written exactly as "12.50".
                        if (input.Amount.ToString("F2") == lineArr[1])
                        {
                            // The operation becomes "M", so the code check below and the query
                            // case of the switch both apply to the recovered order.
                            ls_transType = "M";
                            input.Memo = lineArr[0];
                            input.PayCode = lineArr[3];
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        }
                        else
                        {
                            res.MessageText = "金额不一样，无需异常订单查询！";
                            return res;
                        }
                    }
                }
                else
                {
                    res.MessageText = "输入条码错误！";
                    return res;
                }
            }

            // Pays and recovered orders must carry a code that Util.confirmPayType can classify.
            // An empty result rejects the request before any form opens.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    res.MessageText = "请扫码交易!";
                    return res;
                }
                buyerType = Util.confirmPayType(input.PayCode);
                if (string.IsNullOrEmpty(buyerType) || buyerType == "") { res.MessageText = "只支持微信支付宝银联二维码！"; return res; }
            }

            // Request can pass "Q", but no case handles it, so a query request ends in the default
            // branch.
            switch (ls_transType)
            {
                case "C":
                    FrmManager_in frmcp = new FrmManager_in(input);
                    frmcp.ShowDialog();
                    ret = frmcp.Ret;
                    // Only status "02" counts as success. Any other status is returned as a
                    // failure carrying the form's message.
                    if (ret.status == "02")
                    {
                        res.Response = 1;
                        res.OperDate = input.OperDate;
                        res.Amount = input.Amount;
                        res.CardNo = "9999999999999999999";
                        res.OperID = input.OperID;
                        res.MerchantNo = input.MerchantNo;
                        res.ReferenceNo = "123456";
                        // The Memo is written as buyer type, a slash, then the form's message. The
                        // return branch below splits on '/' to recover the buyer type from this
                        // same format.
                        res.Memo = buyerType + "/" + ret.Msg;
                    }
                    else
                    {
                        res.Response = 0;
                        res.MessageText = ret.Msg;
                    }
                    break;

                case "R":
                case "D"://撤销或者退货
                    // A Memo without a '/' yields one element and is rejected. Otherwise element 0
                    // is taken as the buyer type saved by the original pay.
                    string[] refArr = input.Memo.Split('/');
                    if (refArr.Length > 1)
                    {
                        buyerType = refArr[0];
                        // Cancels ("D") are run as returns, so the form and the result both see
                        // TransType.Return.
                        res.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        FrmManager_in frmzf = new FrmManager_in(input);
                        frmzf.ShowDialog();
                        ret = frmzf.Ret;

                        if (ret.status == "02")
                        {
                            string returnPaySum = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2)); 
                            res.Response = 1;
                            res.OperDate = input.OperDate;
                            res.Amount = input.Amount;
                            res.CardNo = "9999999999999999999";
                            res.OperID = input.OperID;
                            res.MerchantNo = input.MerchantNo;
                            res.ReferenceNo = "123456";
                            res.Memo = buyerType + "/" + ret.Msg;
                        }
                        else
                        {
                            res.Response = 0;
                            res.MessageText = ret.Msg;
                        }
                    }
                    else
                    {
                        res.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        res.MessageText = "Memo信息有误";
                        return res;
                    }

                    break;

                // This branch serves the recovered order from the "11" path. Input.Memo already
                // holds the chosen order number, and the type is switched to Query before
                // FrmManager_in runs.
                case "M": //父账单查询交易
                    res.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in frmManager_In = new FrmManager_in(input);
                    frmManager_In.ShowDialog();
                    ret = frmManager_In.Ret;
                    if (ret.status == "02")
                    {
                        res.Response = 1;
                        res.OperDate = input.OperDate;
                        res.Amount = input.Amount;
                        res.CardNo = "9999999999999999999";
                        res.OperID = input.OperID;
                        res.MerchantNo = input.MerchantNo;
                        res.ReferenceNo = "123456";
                        res.Memo = buyerType + "/" + ret.Msg;
                    }
                    else
                    {
                        res.Response = 0;
                        res.MessageText = ret.Msg;
                    }
                    break;

                // Besides unknown codes, this branch also catches "Q" from Request.
                default:
                    res.Response = 0;
                    res.MessageText = "不支持此交易类型";
                    return res;
            }
            return res;
        }

        /// <summary>
        /// 获取POS端返回的信息写进银行打印
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input)
        {
            // The relative file name resolves against the current working directory, not the
            // executable's folder used for the history log.
            if (File.Exists("BankPrint.txt"))
                File.Delete("BankPrint.txt");

            StringBuilder tmpText = new StringBuilder();
            tmpText.Append("\r\n\r\n");
            tmpText.Append("          签购单           \r\n");
            tmpText.Append("------------------------------\r\n");
            tmpText.Append("商户编号(TERMINAL NAME)：\r\n");
            tmpText.Append("　　" + input.MerchantNo + "\r\n");
            tmpText.Append("操作员号(OPERATOR NO)：\r\n");
            tmpText.Append("　　" + input.OperID + "\r\n");
            tmpText.Append("交易类型(TRANS TYPE)：\r\n");

            // Types outside the four listed print as a generic "other" line, so the slip is still
            // produced.
            if (input.TransType == TransType.Pay) { tmpText.Append("　　消费付款\r\n"); }
            else if (input.TransType == TransType.Cancel) { tmpText.Append("　　取消交易\r\n"); }
            else if (input.TransType == TransType.Return) { tmpText.Append("　　退款交易\r\n"); }
            else if (input.TransType == TransType.Query) { tmpText.Append("　　交易查询\r\n"); }
            else { tmpText.Append("　　其它交易\r\n"); }

            tmpText.Append("交易流水号(VOUCHER NO)：\r\n");
            tmpText.Append("　　" + input.ReferenceNo + "\r\n");
            tmpText.Append("日期时间(DATE/TIME)：\r\n");
            tmpText.Append("　　" + input.OperDate + "\r\n");
            tmpText.Append("金额(AMOUNT)：\r\n");
            // The amount always shows two decimals, so 12.5 prints as "12.50".
            tmpText.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            tmpText.Append("备注(REFERENCE)：\r\n");
            tmpText.Append(input.Memo + "\r\n");
            tmpText.Append("------------------------------\r\n");
            tmpText.Append("\r\n");

            try
            {
                // FileMode.Create truncates any file that appeared after the delete above. The
                // text is encoded as GB2312 so the Chinese labels come out as bytes in that code
                // page. Any exception while opening, encoding or writing makes the method return
                // false.
                FileStream fsread = File.Open("BankPrint.txt", FileMode.Create);
                byte[] filecontext = System.Text.Encoding.GetEncoding("GB2312").GetBytes(tmpText.ToString());
                fsread.Write(filecontext, 0, filecontext.Length);
                fsread.Flush();
                fsread.Close();
                fsread.Dispose();
            }
            catch (Exception) { return false; }
            return true;
        }
        #endregion        
    }

}
