/*
 * Runs card and QR payment requests for one bank code by turning each request type into a
 * one-letter code and passing it through CallMeth. CallMeth may first ask the cashier to pick a
 * payment method or to pick a logged order to recover. It checks the scanned code, then opens a
 * modal FrmManager_in form and reads its Ret result. Success results carry "payType/message" in
 * Memo, and later refunds and cancels split that Memo to get the payment type back.
 * WritePrintFiles separately builds a text receipt from a BankParm and writes it to BankPrint.txt.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;

namespace EVMETOR.UnionPay
{
    public class Bank397 : BankBase
    {

        /// <summary>
        /// Sets the identity fields that the base class exposes and turns off the reference-number
        /// requirement for this bank.
        /// </summary>
        public Bank397()
        {
            BankCode = "397";
            BankName = "徐州农商行聚合支付";
            NeedRefNo = false;

        }

        /// <summary>
        /// Maps each TransType to the code CallMeth switches on: Pay to C, Query to Q, Return to R
        /// and Cancel to D. Any other type gets a "no such interface" message, with Response left
        /// at its default.
        /// </summary>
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
                    return new BankParm() { MessageText = "没有此接口" };
            }
           
           
        }

        /// <summary>
        /// Returns Response 1 with the filled-in transaction fields on success. Otherwise it
        /// returns Response 0 with MessageText set. Q falls through to the default case and is
        /// reported as unsupported.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ls_ret = new BankParm();
            commonRetParam Ret = new commonRetParam();
            ls_ret.Response = 0;
            ls_ret.TransType = input.TransType;
            string payType = "";
            string ls_banktype;
            // A pay request with AutoFlag "2" lets the cashier choose the method first. An empty
            // choice is treated as a cancelled sale.
            if (ls_transType == "C" && input.AutoFlag=="2")
            {
                
                var nf = new FrmBankchoose146(ls_transType == "C");
                
                nf.ShowDialog();
               
                ls_banktype = nf.bankNo;
                if (string.IsNullOrEmpty(ls_banktype))
                {
                    
                    ls_ret.MessageText = "收银员取消交易!";
                    return ls_ret;
                }
                // A bank-card choice clears PayCode. Any other choice uses the QR code captured by
                // the chooser dialog.
                if (ls_banktype == "银行卡")
                {
                    ls_banktype = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = nf.QrCode;
                }
               


            }
            // On a pay request, the special code "11" switches to recovering an earlier order from
            // that day's history log. It only goes ahead when the log file exists.
            if (input.PayCode == "11" && ls_transType == "C")//表示 条码为11 进行异常订单查询;
            {

                var tmpTime = DateTime.UtcNow;
                // Shifts UTC by eight hours so the log name follows that local day. For example,
                // 17:30 UTC becomes 01:30, which selects the next day's file.
                var tmpt = tmpTime.AddHours(8);
                string tmpname = "UnionPayHistoryOrder_" + tmpt.ToString("yyyy-MM-dd") + ".txt";
                string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string filePath = dir + "\\log\\UnionPayHistoryOrder\\" + tmpname;
                if (File.Exists(filePath))
                {
                    FormVerification nf = new FormVerification();
                    nf.ShowDialog();
                    var retstr = nf.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retstr);
                    if (string.IsNullOrEmpty(retstr))
                    {
                        ls_ret.MessageText = "没有选择订单进行相应查询！";
                        return ls_ret;
                    }
                    else
                    {
                        // The chosen line is pipe-separated. Field 0 becomes the order number in
                        // Memo, field 1 is the amount and field 3 becomes PayCode, so the line
                        // needs at least four fields.
                        var ret = retstr.Split('|');
                        // Recovery only proceeds if the sale amount, written with two decimals
                        // (12.5 becomes "12.50"), matches field 1 exactly. The type then switches
                        // to M, which is a query.
                        if (input.Amount.ToString("F2") == ret[1])
                        {
                            ls_transType = "M";
                            input.Memo = ret[0];
                            input.PayCode = ret[3];
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        }
                        else
                        {
                            ls_ret.MessageText = "金额不一样，无需异常订单查询！";
                            return ls_ret;
                        }
                    }
                }
                else
                {
                    ls_ret.MessageText = "输入条码错误！";
                    return ls_ret;
                }
            }
            // Both a pay and a recovery query need a scanned code that Util.confirmPayType can
            // classify. Its result is stored as the payment type in the returned Memo.
            if (ls_transType == "C" || ls_transType=="M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ls_ret.MessageText = "请扫码交易!";
                    return ls_ret;
                }
                else
                {
                    payType = Util.confirmPayType(input.PayCode);
                }

                if (string.IsNullOrEmpty(payType) || payType == "")
                {
                    ls_ret.MessageText = "只支持微信支付宝银联二维码！";
                    return ls_ret;
                }
            }
            switch (ls_transType)
            {
                case "C":
                    // The modal form carries out the call. Its Ret is read only after ShowDialog
                    // returns, and status "02" is the only value treated as success.
                    FrmManager_in api_frm = new FrmManager_in(input);

                    api_frm.ShowDialog();
                    Ret = api_frm.Ret;
                    if (Ret.status == "02")
                    {
                        ls_ret.Response = 1;
                        ls_ret.OperDate = input.OperDate;
                        ls_ret.Amount = input.Amount;
                        // A fixed card number and reference number are returned on success,
                        // because this flow has no real values for them.
                        ls_ret.CardNo = "9999999999999999999";
                        ls_ret.OperID = input.OperID;
                        ls_ret.MerchantNo = input.MerchantNo;
                        ls_ret.ReferenceNo = "123456";
                        // Stores "payType/message" so that a later refund or cancel can split the
                        // payment type back out at the first slash.
                        ls_ret.Memo =payType+"/" + Ret.Msg;
                    }
                    else
                    {
                        ls_ret.Response = 0;
                        ls_ret.MessageText = Ret.Msg;
                    }
                    break;
                case "R":
                // Cancel shares the refund path, and both are sent to the form as
                // TransType.Return.
                case "D":
                    var jr = input.Memo.Split('/');
                    // A Memo with no slash did not come from a successful result of this class, so
                    // the request is rejected and logged.
                    if (jr.Length > 1)
                    {
                        payType = jr[0];
                        ls_ret.TransType = TransType.Return;
                        input.TransType = TransType.Return;
                        FrmManager_in api_retfrm = new FrmManager_in(input);
                        api_retfrm.ShowDialog();
                        Ret = api_retfrm.Ret;
                        if (Ret.status == "02")
                        {
                            var _amt = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                            ls_ret.Response = 1;
                            ls_ret.OperDate = input.OperDate;
                            ls_ret.Amount = input.Amount;

                            ls_ret.CardNo = "9999999999999999999";
                            ls_ret.OperID = input.OperID;
                            ls_ret.MerchantNo = input.MerchantNo;
                            ls_ret.ReferenceNo = "123456";
                            ls_ret.Memo =payType +"/" + Ret.Msg;
                        }
                        else
                        {
                            ls_ret.Response = 0;
                            ls_ret.MessageText = Ret.Msg;
                        }
                    }
                    else
                    {
                        ls_ret.Response = 0;
                        GLog.WriteLog("Memo信息有误:" + input.Memo);
                        ls_ret.MessageText = "Memo信息有误";
                        return ls_ret; 
                    }
                    
                    break;
                case "M":
                    // A recovered order is sent as a query, using the order number and PayCode
                    // taken from the log line.
                    ls_ret.TransType = TransType.Query;
                    input.TransType = TransType.Query;
                    FrmManager_in api_getfrm = new FrmManager_in(input);
                    api_getfrm.ShowDialog();
                    Ret = api_getfrm.Ret;
                    if (Ret.status == "02")
                    {
                        ls_ret.Response = 1;
                        ls_ret.OperDate = input.OperDate;
                        ls_ret.Amount = input.Amount;

                        ls_ret.CardNo = "9999999999999999999";
                        ls_ret.OperID = input.OperID;
                        ls_ret.MerchantNo = input.MerchantNo;
                        ls_ret.ReferenceNo = "123456";
                        ls_ret.Memo =payType +"/" + Ret.Msg;
                    }
                    else
                    {
                        ls_ret.Response = 0;
                        ls_ret.MessageText = Ret.Msg;
                    }
                    break;
               
                default:
                    ls_ret.Response = 0;
                    ls_ret.MessageText = "不支持此交易类型";
                    return ls_ret;
            }
            return ls_ret; 
            
        }
        

        /// <summary>
        /// Builds a fixed-layout receipt from the input's fields and saves it as BankPrint.txt in
        /// the current working directory. It returns false if opening or writing the file throws.
        /// </summary>
        public bool WritePrintFiles(BankParm input)
        {
            // Removes any earlier receipt so that an old file is not left behind if the write
            // fails. This delete sits outside the try block.
            if (System.IO.File.Exists("BankPrint.txt")) System.IO.File.Delete("BankPrint.txt");//删除
            System.Text.StringBuilder sb = new StringBuilder();
            sb.Append("\r\n\r\n");
            sb.Append("          签购单           \r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("商户编号(TERMINAL NAME)：\r\n");
            sb.Append("　　" + input.MerchantNo + "\r\n");
            sb.Append("操作员号(OPERATOR NO)：\r\n");
            sb.Append("　　" + input.OperID + "\r\n");
            sb.Append("交易类型(TRANS TYPE)：\r\n");
            // Types other than the four listed are printed as "other transaction".
            if (input.TransType == TransType.Pay) sb.Append("　　消费付款\r\n");
            else if (input.TransType == TransType.Cancel) sb.Append("　　取消交易\r\n");
            else if (input.TransType == TransType.Return) sb.Append("　　退款交易\r\n");
            else if (input.TransType == TransType.Query) sb.Append("　　交易查询\r\n");
            else sb.Append("　　其它交易\r\n");
            sb.Append("交易流水号(VOUCHER NO)：\r\n");
            sb.Append("　　" + input.ReferenceNo + "\r\n");
            sb.Append("日期时间(DATE/TIME)：\r\n");
            sb.Append("　　" + input.OperDate + "\r\n");
            sb.Append("金额(AMOUNT)：\r\n");
            sb.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            sb.Append("备注(REFERENCE)：\r\n");
            sb.Append(input.Memo + "\r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("\r\n");
            
            try
            {
                System.IO.FileStream aFile = System.IO.File.Open("BankPrint.txt", System.IO.FileMode.Create);
                // The receipt text is encoded as GB2312 before writing, so the Chinese labels come
                // out in that encoding.
                byte[] buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                aFile.Write(buffer, 0, buffer.Length); aFile.Flush(); aFile.Close(); aFile.Dispose();
                
            }
            catch (Exception) { return false; }
            return true;
        }

    }
    


   

}
