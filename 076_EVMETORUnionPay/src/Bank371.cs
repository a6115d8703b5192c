/*
 * Runs purchase, query, refund and cancel requests through a form that carries out each
 * transaction, and can write a text receipt file. Request turns the TransType into a letter code,
 * and CallMeth branches on that code. On the way, CallMeth may show a payment-method dialog. It
 * may also switch a purchase into a query by picking an order from today's history log. It then
 * checks the scanned pay code, opens FrmManager_in with the input, and copies the form's result
 * into a new BankParm. A successful purchase stores "payType/message" in Memo, and a later refund
 * or cancel reads that Memo back by splitting on '/'. WritePrintFiles works on its own from any
 * BankParm.
 */
using System;
using System.Text;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 邮政 
    /// V1.1.2 20181120 版本
    /// </summary>
    public class Bank371 : BankBase
    {
        /// <summary>
        /// Sets the code and display name this handler reports and clears NeedRefNo; what BankBase
        /// does with these fields is decided outside this class.
        /// </summary>
        public Bank371()
        {
            BankCode = "371";
            BankName = "邮政邮驿付";
            NeedRefNo = false;
        }

        /// <summary>
        /// Maps Pay to C, Query to Q, Return to R and Cancel to D; any other type gets a BankParm
        /// carrying only a message. Q has no case in CallMeth's final switch, so a query reaches
        /// its default branch and comes back with the unsupported-type message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:                        //消费  
                    return CallMeth(input, "C");
                case TransType.Query:                      //查询
                    return CallMeth(input, "Q");
                case TransType.Return:                     //退款
                    return CallMeth(input, "R");
                case TransType.Cancel:                     //撤销
                    return CallMeth(input, "D");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// ret starts as a failure (Response 0) with the caller's TransType, and each early return
        /// sends it back with only MessageText set. The method also writes to input.PayCode,
        /// input.Memo and input.TransType, and the caller sees those changes.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            commonRetParam Ret = new commonRetParam();
            ret.Response = 0;
            ret.TransType = input.TransType;

            string payType = "";
            string bankNo = "银联卡";
            // With AutoFlag "2" on a purchase, the cashier picks a method in a dialog, and an
            // empty choice cancels. Picking the card option clears PayCode, so the scan check
            // further down then returns the "please scan" message.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose bankForm = new FrmBankchoose(ls_transType == "C");
                bankForm.ShowDialog();
                bankNo = bankForm.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                if (bankNo == "银行卡")
                {
                    bankNo = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = bankForm.QrCode;
                }
            }
            // Pay code "11" on a purchase starts recovery of an earlier order. The log name uses
            // UTC plus eight hours, so at 17:00 UTC the file name already carries the next day's
            // date. The file sits in log\UnionPayHistoryOrder beside the executing assembly.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                DateTime Time = System.DateTime.UtcNow;
                DateTime dt = Time.AddHours(8);
                string fileName01 = "UnionPayHistoryOrder_" + dt.ToString("yyyy-MM-dd") + ".txt";
                string cabartPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string cabartFilePath = cabartPath + "\\log\\UnionPayHistoryOrder\\" + fileName01;
                if (System.IO.File.Exists(cabartFilePath))
                {
                    FormVerification UnionPayHistoryOrder = new FormVerification();
                    UnionPayHistoryOrder.ShowDialog();
                    string UnionPayRetInfo = UnionPayHistoryOrder.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + UnionPayRetInfo);
                    if (string.IsNullOrEmpty(UnionPayRetInfo))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    else
                    {
                        // The chosen record is split on '|': [0] is the interface order number,
                        // [1] the amount and [3] the merchant order number, so it needs at least
                        // four parts. The amount must match the two-decimal text exactly; for
                        // example, 25.5 must appear as "25.50".
                        string[] retinfotemp = UnionPayRetInfo.Split('|');
                        if (input.Amount.ToString("F2") == retinfotemp[1])
                        {
                            // Switching to M sends the call to the query branch. The pay-code
                            // check below then runs on the recovered merchant order number.
                            ls_transType = "M";
                            input.Memo = retinfotemp[0];//接口订单号
                            input.PayCode = retinfotemp[3];//商户单号
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        }
                        else
                        {
                            ret.MessageText = "金额不一样，无需异常订单查询！";
                            return ret;
                        }
                    }
                }
                else
                {
                    // If today's history file is missing, code "11" is rejected as a bad barcode.
                    ret.MessageText = "输入条码错误！";
                    return ret;
                }
            }

            // Only C and M need a recognisable code. An empty result from confirmPayType means the
            // code is not accepted, and a non-empty result becomes the prefix of Memo.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ret.MessageText = "请扫码交易!";
                    return ret;
                }
                else
                {
                    payType = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(payType) || payType == "")
                    {
                        ret.MessageText = "只支持微信支付宝银联二维码！";
                        return ret;
                    }
                }
            }
            switch (ls_transType)
            {
                case "C":            //消费
                    FrmManager_in frm_in1 = new FrmManager_in(input);
                    frm_in1.ShowDialog();
                    Ret = frm_in1.Ret;
                    // Status "02" counts as success. Msg must hold at least two '/'-separated
                    // parts, voucher then reference; otherwise qs[1] throws, and no try catches it
                    // here. If payType is "X" and Msg is "A/B", Memo becomes "X/A/B".
                    if (Ret.status == "02")
                    {
                        ret.Response = 1;
                        ret.OperDate = input.OperDate;
                        ret.Amount = input.Amount;
                        // The form result supplies no card number, so a fixed nineteen-nine value
                        // fills CardNo.
                        ret.CardNo = "9999999999999999999";
                        ret.OperID = input.OperID;
                        ret.MerchantNo = input.MerchantNo;
                        string[] qs = Ret.Msg.Split('/');
                        ret.VoucherNo = qs[0];
                        ret.ReferenceNo = qs[1];
                        ret.Memo = payType + "/" + Ret.Msg;
                    }
                    else
                    {
                        ret.Response = 0;
                        ret.MessageText = Ret.Msg;
                    }
                    break;
                case "R":             //退款   R 普通退款 D 撤销
                case "D":
                    // Memo comes from an earlier purchase, needs at least one '/', and its first
                    // segment is reused as payType. R and D both go to the form as Return.
                    // input.TransType is overwritten, and ReferenceNo is always "123456".
                    string[] vs = input.Memo.Split('/');
                    if (vs.Length > 1)
                    {
                        payType = vs[0];
                        ret.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        FrmManager_in frm_in2 = new FrmManager_in(input);
                        frm_in2.ShowDialog();
                        Ret = frm_in2.Ret;
                        if (Ret.status == "02")
                        {
                            ret.Response = 1;
                            ret.OperDate = input.OperDate;
                            ret.Amount = input.Amount;
                            ret.CardNo = "9999999999999999999";
                            ret.OperID = input.OperID;
                            ret.MerchantNo = input.MerchantNo;
                            ret.ReferenceNo = "123456";
                            ret.Memo = payType + "/" + Ret.Msg;
                        }
                        else
                        {
                            ret.Response = 0;
                            ret.MessageText = Ret.Msg;
                        }
                    }
                    else
                    {
                        ret.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        ret.MessageText = "Memo信息有误";
                        return ret;
                    }
                    break;
                case "M":
                    // The query is parsed the same way as a purchase. Here payType came from
                    // confirmPayType on the recovered merchant order number.
                    ret.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in frm_in = new FrmManager_in(input);
                    frm_in.ShowDialog();
                    Ret = frm_in.Ret;
                    if (Ret.status == "02")
                    {
                        ret.Response = 1;
                        ret.OperDate = input.OperDate;
                        ret.Amount = input.Amount;
                        ret.CardNo = "9999999999999999999";
                        ret.OperID = input.OperID;
                        ret.MerchantNo = input.MerchantNo;
                        string[] qs = Ret.Msg.Split('/');
                        ret.VoucherNo = qs[0];
                        ret.ReferenceNo = qs[1];
                        ret.Memo = payType + "/" + Ret.Msg;
                    }
                    else
                    {
                        ret.Response = 0;
                        ret.MessageText = Ret.Msg;
                    }
                    break;
                default:
                    ret.Response = 0;
                    ret.MessageText = "不支持此交易类型";
                    return ret;
            }
            return ret;
        }
        /// <summary>
        /// Builds a receipt and writes it to BankPrint.txt in the current working directory,
        /// encoded as GB2312. Values are indented with two ideographic spaces (U+3000). Any
        /// TransType without its own label gets a generic one. The delete sits outside the try, so
        /// a failure there reaches the caller instead of returning false.
        /// </summary>
        public bool WritePrintFiles(BankParm input)
        {
            if (System.IO.File.Exists("BankPrint.txt"))
            {
                System.IO.File.Delete("BankPrint.txt");
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n\r\n");
            sb.Append("          签购单           \r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("商户编号(TERMINAL NAME)：\r\n");
            sb.Append("\u3000\u3000" + input.MerchantNo + "\r\n");
            sb.Append("操作员号(OPERATOR NO)：\r\n");
            sb.Append("\u3000\u3000" + input.OperID + "\r\n");
            sb.Append("交易类型(TRANS TYPE)：\r\n");
            if (input.TransType == TransType.Pay)
            {
                sb.Append("\u3000\u3000消费付款\r\n");
            }
            else if (input.TransType == TransType.Cancel)
            {
                sb.Append("\u3000\u3000取消交易\r\n");
            }
            else if (input.TransType == TransType.Return)
            {
                sb.Append("\u3000\u3000退款交易\r\n");
            }
            else if (input.TransType == TransType.Query)
            {
                sb.Append("\u3000\u3000交易查询\r\n");
            }
            else
            {
                sb.Append("\u3000\u3000其它交易\r\n");
            }
            sb.Append("交易流水号(VOUCHER NO)：\r\n");
            sb.Append("\u3000\u3000" + input.ReferenceNo + "\r\n");
            sb.Append("日期时间(DATE/TIME)：\r\n");
            sb.Append("\u3000\u3000" + input.OperDate + "\r\n");
            sb.Append("金额(AMOUNT)：\r\n");
            sb.Append("\u3000\u3000" + input.Amount.ToString("0.00") + "\r\n");
            sb.Append("备注(REFERENCE)：\r\n");
            sb.Append(input.Memo + "\r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("\r\n");
            try
            {
                // Create truncates any existing file. An exception from opening, encoding or
                // writing makes the method return false.
                System.IO.FileStream fs = System.IO.File.Open("BankPrint.txt", System.IO.FileMode.Create);

                byte[] contentbytes = System.Text.Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                fs.Write(contentbytes, 0, contentbytes.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
