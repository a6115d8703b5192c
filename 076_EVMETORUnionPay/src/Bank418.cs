/*
 * Handles sale, refund, cancel and abnormal-order query for bank code 418 by passing each request
 * to a modal transaction dialog and building the result from its status. CallMeth may first ask
 * the cashier to choose a payment method. It also turns pay code "11" into a query for an order
 * picked from today's history file, and checks that sales and queries carry a code
 * Util.confirmPayType recognises. A successful sale or query stores that payment type ahead of a
 * '/' in Memo, and refunds and cancels later split that Memo to recover it. WritePrintFiles
 * separately renders a receipt for a BankParm into BankPrint.txt.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using EVMETOR.UnionPay.SICHUANSCANPAY;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 通莞金服银联被扫支付
    /// </summary>
    public class Bank418 : BankBase
    {

        public Bank418()
        {
            BankCode = "418";
            BankName = "通莞金服被扫";
            NeedRefNo = false;
        }

        /// <summary>
        /// Pay, Query, Return and Cancel map to "C", "Q", "R" and "D". CallMeth's switch has no "Q"
        /// case, so a Query request ends with "不支持此交易类型". Inside CallMeth, queries arise only from
        /// pay code "11" becoming "M".
        /// </summary>
        public override BankParm Request(BankParm input)
        {

            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Query: return CallMeth(input, "Q");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Cancel: return CallMeth(input, "D");
                default: return new BankParm { MessageText = "没有此接口" };

            }
        }

        /// <summary>
        /// 通莞金服银联被扫支付
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm returnparm = new BankParm();
            commonRetParam ret = new commonRetParam();
            // Response starts at 0, so every early return below reports failure. TransType starts
            // as the incoming type and is overwritten for refunds, cancels and queries.
            returnparm.Response = 0;
            returnparm.TransType = input.TransType; //默认设置输入的交易类型，如果交易类型不一致可以重新覆盖  

            // An empty merchant number is filled from SDKConfig.MerId on input itself, so the
            // dialogs and the result both see that value.
            if (string.IsNullOrEmpty(input.MerchantNo))
            {
                input.MerchantNo= SDKConfig.MerId;
            }

            string paymentCode = "";
            string bankNo = "银联卡";
            // A sale with no pay code asks the cashier to choose a method. An empty choice cancels
            // the sale, and the bank-card choice clears PayCode, which makes the scan check below
            // stop the sale with "请扫码交易!". Any other choice takes the chooser's scanned code.
            if (ls_transType == "C" 
                && string.IsNullOrEmpty(input.PayCode))
            {
                FrmBankchoose146 bc = new FrmBankchoose146(ls_transType == "C");
                bc.ShowDialog();
                bankNo = bc.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    returnparm.MessageText = "收银员取消交易!";
                    return returnparm;
                }
                else
                {

                    if (bankNo =="银行卡")
                    {
                        bankNo = "银联卡";
                        input.PayCode = "";
                    }else
                    {
                        input.PayCode = bc.QrCode;
                    }
                    
                }
            }
            // Pay code "11" on a sale asks to re-check an abnormal order. This branch either turns
            // the call into query "M" or returns with a message.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                DateTime dtNow = DateTime.UtcNow;// 当前时间  
                // The day's history file name uses the UTC+8 date in yyyy-MM-dd form, independent
                // of the machine's time zone. The file is looked up under log\UnionPayHistoryOrder
                // next to the executing assembly.
                DateTime dt = dtNow.AddHours(8);//转换为北京时间(北京时间=UTC时间+8小时)  
                string fileName = "UnionPayHistoryOrder_" + dt.ToString("yyyy-MM-dd") + ".txt";
                string txtRoot = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string path = txtRoot + @"\log\UnionPayHistoryOrder\" + fileName;

                if (System.IO.File.Exists(path) == true)
                {
                    FormVerification fv = new FormVerification();
                    fv.ShowDialog();

                    string retinfo = fv.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        returnparm.MessageText = "没有选择订单进行相应查询！";
                        return returnparm;
                    }
                    // The picked order needs at least four '|'-separated fields. Field 0 is the
                    // order number, field 1 the amount and field 3 the scanned code reused for the
                    // query; field 2 is not read. The order is taken only when field 1 equals
                    // Amount formatted with two decimals, so an amount of 30 must appear as
                    // "30.00".
                    string[] arrRetCode = retinfo.Split(new char[] { '|' });
                    if (input.Amount.ToString("F2") == arrRetCode[1])
                    {
                        ls_transType = "M";
                        input.Memo = arrRetCode[0];
                        input.PayCode = arrRetCode[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号"+input.Memo);
                    }
                    else
                    {
                        returnparm.MessageText = "金额不一样，无需异常订单查询！";
                        return returnparm;
                    }
                }
                else
                {
                    returnparm.MessageText = "输入条码错误！";
                    return returnparm;
                }
            }

            // Sales and queries need a non-empty code that Util.confirmPayType maps to a payment
            // type. The mapped value is kept in paymentCode for the Memo written on success.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                { returnparm.MessageText = "请扫码交易!"; return returnparm; }

                paymentCode= Util.confirmPayType(input.PayCode);

                if (string.IsNullOrEmpty(paymentCode)|| paymentCode == "")
                {
                    returnparm.MessageText = "只支持微信支付宝银联二维码！"; return returnparm;
                }
            }

            switch (ls_transType)
            {
                case "C":
                    //消费  
                    {


                        // The modal FrmManager_in runs the transaction from input and exposes the
                        // outcome in Ret. Status "02" is the only success value.
                        FrmManager_in fm = new FrmManager_in(input);
                        fm.ShowDialog();
                        ret = fm.Ret;

                            if (ret.status == "02")
                        {
                            string returncount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));

                            returnparm.Response = 1;
                            returnparm.OperDate = input.OperDate;
                            returnparm.Amount = input.Amount;
                            // CardNo and ReferenceNo are fixed literals, not values from the
                            // reply. Memo is paymentCode, then '/', then the dialog message, which
                            // is the layout the refund branch splits later.
                            returnparm.CardNo = "9999999999999999999";
                            returnparm.OperID = input.OperID;
                            returnparm.MerchantNo = input.MerchantNo;
                            returnparm.ReferenceNo = "123456";
                            returnparm.Memo = paymentCode + "/" + ret.Msg;

                        }
                        else
                        {
                            returnparm.Response = 0;
                            returnparm.MessageText = ret.Msg;
                        }
                        break;
                    }

                // Refund and cancel share one path, and both run as TransType.Return. They depend
                // on the Memo written by a successful sale, which needs at least two '/'-separated
                // parts with the payment type first. For example, "X/abc" yields paymentCode "X";
                // that value is not checked again by confirmPayType.
                case "R":  //退款  
                case "D":
                    {

                        string[] memoArr = input.Memo.Split(new char[] { '/' });
                        if (memoArr.Length > 1)
                        {
                            paymentCode = memoArr[0];

                            DateTime date1 = DateTime.Now.Date;//获取当前时间  
                            DateTime date2 = input.OperDate.Date;//与获取数据库时间进行格式化  

                            int i = (date1 - date2).Days;

                            returnparm.TransType = TransType.Return;
                            input.TransType = TransType.Return;

                            FrmManager_in fm = new FrmManager_in(input);
                            fm.ShowDialog();
                            ret = fm.Ret;

                            if (ret.status == "02")
                            {
                                string returncount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                                
                                returnparm.Response = 1;
                                returnparm.OperDate = input.OperDate;
                                returnparm.Amount = input.Amount;
                                returnparm.CardNo = "9999999999999999999";
                                returnparm.OperID = input.OperID;
                                returnparm.MerchantNo = input.MerchantNo;
                                returnparm.ReferenceNo = "123456";
                                // The new Memo keeps the same type-slash-message layout, so this
                                // result can be split the same way again.
                                returnparm.Memo = paymentCode + "/" + ret.Msg;

                            }
                            else
                            {
                                returnparm.Response = 0;
                                returnparm.MessageText = ret.Msg;
                            }


                        }else
                        {
                            // A Memo with no '/' cannot supply the payment type, so the call stops
                            // and logs the value it received.
                            returnparm.Response = 0;
                            GLog.WriteLog("Memo信息有误:" + input.Memo);

                            returnparm.MessageText = "Memo信息有误";
                            return returnparm;
                        }
                        break;
                    }
                case "M":
                    {

                        // Reached only through pay code "11". input is switched to Query, so the
                        // dialog queries the order number and scanned code taken from the picked
                        // history entry.
                        returnparm.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        FrmManager_in fm = new FrmManager_in(input);
                        fm.ShowDialog();
                        ret = fm.Ret;

                        if (ret.status == "02")
                        {
                            string returncount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));

                            returnparm.Response = 1;
                            returnparm.OperDate = input.OperDate;
                            returnparm.Amount = input.Amount;
                            returnparm.CardNo = "9999999999999999999";
                            returnparm.OperID = input.OperID;
                            returnparm.MerchantNo = input.MerchantNo;
                            returnparm.ReferenceNo = "123456";
                            // Here paymentCode comes from confirmPayType applied to the history
                            // entry's code.
                            returnparm.Memo = paymentCode + "/" + ret.Msg;

                        }
                        else
                        {
                            returnparm.Response = 0;
                            returnparm.MessageText = ret.Msg;
                        }

                        break;
                    }
                // Also reached by the "Q" code that Request sends for TransType.Query.
                default:
                    returnparm.Response = 0;
                    returnparm.MessageText = "不支持此交易类型";
                    return returnparm;
            }

            return returnparm;
        }


        
        /// <summary>
        /// 生成后台小票打印文档
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input)
        {

            // Writes a receipt for input to BankPrint.txt in the current working directory and
            // returns true once it is written. The old file is deleted outside the try, so an
            // error there reaches the caller instead of returning false.
            if (System.IO.File.Exists("BankPrint.txt"))
            {
                System.IO.File.Delete("BankPrint.txt");
            }

            StringBuilder sb = new StringBuilder();
            //注意：要想左右对齐应使用半角空格，  
            //以下中文字符均为全角空格，空格取消不了，在屏幕上全角空格要比中文占位要短一些，所以如果直接复制是没有效果的  

            sb.Append("\r\n\r\n");
            sb.Append("          签购单           \r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("商户编号(TERMINAL NAME)：\r\n");
            sb.Append("　　" + input.MerchantNo + "\r\n");
            sb.Append("操作员号(OPERATOR NO)：\r\n");
            sb.Append("　　" + input.OperID + "\r\n");
            sb.Append("交易类型(TRANS TYPE)：\r\n");


            // Each listed TransType prints its own label, and any other type prints the generic
            // "其它交易" label.
            if (input.TransType == TransType.Pay) //消费  
            {
                sb.Append("　　消费付款" + "\r\n");

            }
            else if (input.TransType == TransType.Cancel) //取消  
            {
                sb.Append("　　取消交易" + "\r\n");
            }
            else if (input.TransType == TransType.Return) //退款  
            {
                sb.Append("　　退款交易" + "\r\n");
            }
            else if (input.TransType == TransType.Query) //查询  
            {
                sb.Append("　　交易查询" + "\r\n");
            }
            else
            {
                sb.Append("　　其它交易" + "\r\n");
            }
            sb.Append("交易流水号(VOUCHER NO)：\r\n");
            sb.Append("　　" + input.ReferenceNo + "\r\n");
            sb.Append("日期时间(DATE/TIME)：\r\n");
            sb.Append("　　" + input.OperDate + "\r\n");
            sb.Append("金额(AMOUNT)：\r\n");
            // Amount prints with two decimals, so 8.5 prints as "8.50". OperDate uses DateTime's
            // default formatting for the current culture.
            sb.Append("　　" + input.Amount.ToString("0.00") + "\r\n");
            sb.Append("备注(REFERENCE)：\r\n");
            // Memo is printed without the full-width indent, so the type-slash-message text starts
            // at the left edge.
            sb.Append(input.Memo + "\r\n");
            sb.Append("------------------------------\r\n");
            sb.Append("\r\n");
            try
            {
                // FileMode.Create would also truncate an existing file. Any failure while opening,
                // encoding or writing returns false.
                System.IO.FileStream fs = System.IO.File.Open("BankPrint.txt", System.IO.FileMode.Create);
                // The receipt is stored as GB2312 bytes, so the Chinese labels and full-width
                // spaces are written in that code page.
                byte[] contain = System.Text.Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                fs.Write(contain, 0, contain.Length);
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
