/*
 * Handles scan payments through the FrmManager_in dialog. The dialog is given the whole input, and
 * its Ret supplies a status and a message. This class validates the code, picks the transaction
 * kind and maps Ret into a BankParm. Before that, CallMeth may show a payment-kind chooser, or,
 * for PayCode "11", let the cashier pick a logged order to query again, which switches the call to
 * "M". Cancel and return both run as a return, and they need the "kind/message" Memo that a sale
 * leaves. WritePrintFiles renders a BankParm as a GB2312 receipt text file.
 */
using System;
using System.Text;
using System.Windows.Forms;
using GalriNex;


namespace EVMETOR.UnionPay
{
    public class Bank421 : BankBase
    {

        public Bank421()
        {
            BankCode = "421";
            BankName = "招商银行捷派支付";
            NeedRefNo = false;
        }

        /// <summary>
        /// 交易请求
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");

                case TransType.Query:
                    return CallMeth(input, "Q");

                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// 特殊接口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bpOut = new BankParm();
            bpOut.Response = 0;
            // TransType is copied from the input first and is overwritten below for refunds and
            // re-queries.
            bpOut.TransType = input.TransType;

            string bankType = "";
            string moneychoice = "银联卡";

            FrmBankchoose146 chooseBank = null;
            //选择接口
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                // This runs only for a sale with AutoFlag "2". An empty choice cancels. "银行卡"
                // clears PayCode, which the code check below then answers with "请扫码交易!". Any other
                // choice takes the dialog's scanned code.
                chooseBank = new FrmBankchoose146(ls_transType == "C");
                chooseBank.ShowDialog();
                moneychoice = chooseBank.bankNo;
                if (string.IsNullOrEmpty(moneychoice)) { bpOut.MessageText = "收银员取消交易!"; return bpOut; }
                if(moneychoice== "银行卡")
                {
                    
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = chooseBank.QrCode;
                }

            }
            #region//异常查询处理
            //2022-4-18异常订单处理，增加一个异常查询
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The history file path uses the UTC+8 date and this assembly's folder. The chosen
                // '|' entry needs at least four parts, and its amount text must equal Amount
                // formatted to two decimals (12.5 becomes "12.50").
                DateTime nowdt = DateTime.UtcNow;
                DateTime dt = nowdt.AddHours(8);//转换为北京时间
                string filename = "UnionPayHistoryOrder_" + dt.ToString("yyyy-MM-dd") + ".txt";
                string dirPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string filePath = dirPath + @"\log\UnionPayHistoryOrder\" + filename;
                if (System.IO.File.Exists(filePath))
                {
                    FormVerification ver = new FormVerification();
                    ver.ShowDialog();
                    string retinfo = ver.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo)) { bpOut.MessageText = "没有选择订单进行相应查询！"; return bpOut; }
                    string[] arrinfo = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == arrinfo[1])
                    {
                        ls_transType = "M";
                        input.Memo = arrinfo[0];
                        input.PayCode = arrinfo[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else { bpOut.MessageText = "金额不一样，无需异常订单查询！";return bpOut; }
                }
                else
                {
                    bpOut.MessageText = "输入条码错误！"; return bpOut;
                }
            }
            #endregion
            if (ls_transType == "C" || ls_transType == "M")
            {
                // A code is accepted only if it is longer than 12 characters and shorter than 25
                // after trimming, so an 18-digit code passes and a 12-digit one does not.
                // Util.confirmPayType must then classify it.
                if (string.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    bpOut.MessageText = "请扫码交易!";
                    return bpOut;
                }
                else
                {
                    bankType = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(bankType) || bankType == "")
                    {
                        bpOut.MessageText = "只支持微信支付宝银联二维码！";
                        return bpOut;
                    }
                }
            }

            switch (ls_transType)
            {
                case "C":
                    // After the dialog closes, a Ret status of "02" counts as success. Any other
                    // status returns its Msg with Response 0.
                    FrmManager_in fmIn = new FrmManager_in(input);
                    fmIn.ShowDialog();
                    var ret = fmIn.Ret;
                    fmIn.Dispose();

                    if (ret.status == "02")//交易成功
                    {
                        bpOut.Response = 1;
                        bpOut.OperDate = input.OperDate;
                        bpOut.Amount = input.Amount;
                        // The card and reference numbers are fixed placeholders. The dialog's
                        // message follows the kind in Memo, which a later refund splits on '/'.
                        bpOut.CardNo = "9999999999999999999";//捷派没有参考号是知到卡号，给9
                        bpOut.OperID = input.OperID;
                        bpOut.MerchantNo = input.MerchantNo;
                        bpOut.ReferenceNo = "123456";
                        bpOut.Memo = bankType + "/" + ret.Msg;
                    }
                    else
                    {
                        bpOut.Response = 0;
                        bpOut.MessageText = ret.Msg;
                        return bpOut;
                    }
                    break;

                case "R":
                case "D":
                    // The Memo needs at least two '/' parts, and part 0, the kind, is reused for
                    // the new Memo.
                    string[] meminfo = input.Memo.Split('/');
                    if (meminfo.Length <= 1)
                    {
                        bpOut.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        bpOut.MessageText = "Memo信息有误";
                        return bpOut;
                    }
                    bankType = meminfo[0];
                    // Cancel and return are both handled as a return. input.TransType is set as
                    // well, so the dialog is also given a return.
                    bpOut.TransType = TransType.Return;
                    input.TransType = TransType.Return;
                    FrmManager_in fmIn1 = new FrmManager_in(input);
                    fmIn1.ShowDialog();
                    var ret1 = fmIn1.Ret;
                    fmIn1.Dispose();
                    if (ret1.status == "02")//交易成功
                    {
                        string tranamount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        bpOut.Response = 1;
                        bpOut.OperDate = input.OperDate;
                        bpOut.Amount = input.Amount;
                        bpOut.CardNo = "9999999999999999999";
                        bpOut.OperID = input.OperID;
                        bpOut.MerchantNo = input.MerchantNo;
                        bpOut.ReferenceNo = "123456";
                        bpOut.Memo = bankType + "/" + ret1.Msg;
                    }
                    else
                    {
                        bpOut.Response = 0;
                        bpOut.MessageText = ret1.Msg;
                        return bpOut;
                    }
                    break;

                case "M":
                    // In a re-query, input carries the logged order number in Memo and its code in
                    // PayCode, both set in the region above. bankType is that code's
                    // classification.
                    bpOut.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in fmIn2 = new FrmManager_in(input);
                    fmIn2.ShowDialog();
                    var ret2 = fmIn2.Ret;
                    fmIn2.Dispose();
                    if (ret2.status == "02")//交易成功
                    {
                        bpOut.Response = 1;
                        bpOut.OperDate = input.OperDate;
                        bpOut.Amount = input.Amount;
                        bpOut.CardNo = "9999999999999999999";
                        bpOut.OperID = input.OperID;
                        bpOut.MerchantNo = input.MerchantNo;
                        bpOut.ReferenceNo = "123456";
                        bpOut.Memo = bankType + "/" + ret2.Msg;
                    }
                    else
                    {
                        bpOut.Response = 0;
                        bpOut.MessageText = ret2.Msg;
                        return bpOut;
                    }
                    break;

                default:
                    bpOut.Response = 0;
                    bpOut.MessageText = "不支持此交易类型";
                    return bpOut;
            }


            return bpOut;
        }

        /// <summary>
        /// Writes BankPrint.txt in the current working directory, replacing any earlier file, with
        /// the text encoded as GB2312. Returns false only if opening or writing the file throws.
        /// </summary>
        public bool WritePrintFiles(BankParm input)
        {
            if (System.IO.File.Exists("BankPrint.txt")) System.IO.File.Delete("BankPrint.txt");
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n\r\n");
            sb.Append("          签购单           \r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("商户编号(TERMINAL NAME)：\r\n");
            sb.Append("　　" + input.MerchantNo + "\r\n");
            sb.Append("操作员号(OPERATOR NO)：\r\n");
            sb.Append("　　" + input.OperID + "\r\n");
            sb.Append("交易类型(TRANS TYPE)：\r\n");
            // Pay, cancel, return and query each get their own label; any other type prints a
            // generic label.
            if (input.TransType == TransType.Pay)
                sb.Append("　　消费付款\r\n");
            else if (input.TransType == TransType.Cancel)
                sb.Append("　　取消交易\r\n");
            else if (input.TransType == TransType.Return)
                sb.Append("　　退款交易\r\n");
            else if (input.TransType == TransType.Query)
                sb.Append("　　交易查询\r\n");
            else
                sb.Append("　　其它交易\r\n");
            sb.Append("交易流水号(VOUCHER NO)：\r\n");
            sb.Append("　　" + input.ReferenceNo + "\r\n");
            sb.Append("日期时间(DATE/TIME)：\r\n");
            // OperDate is printed in the current culture's default DateTime format.
            sb.Append("　　" + input.OperDate + "\r\n");
            sb.Append("金额(AMOUNT)：\r\n");
            sb.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            sb.Append("备注(REFERENCE)：\r\n");
            sb.Append(input.Memo + "\r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("\r\n");

            try
            {
                System.IO.FileStream fStream = System.IO.File.Open("BankPrint.txt", System.IO.FileMode.Create);
                byte[] info = System.Text.Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                fStream.Write(info, 0, info.Length);
                fStream.Flush();
                fStream.Close();
                fStream.Dispose();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
