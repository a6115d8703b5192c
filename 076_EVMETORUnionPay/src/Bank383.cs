/*
 * Routes bank code 383 requests to a scan-payment flow run through modal dialogs and turns each
 * dialog's result into a BankParm. Request maps each TransType to a one-letter code for CallMeth.
 * CallMeth may first show a payment-method chooser, and may turn a payment whose PayCode is "11"
 * into a query on an order picked from today's history file. It then checks the scanned code and
 * runs FrmManager_in for a payment, refund or query. Status "02" from that dialog means success,
 * and the Memo stored as "batch/amount/paytype" is what later refunds split back apart.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using MyPayAct.Client;
using System.Windows.Forms;
using ZhyUtils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace EVMETOR.UnionPay
{
    public class Bank383 : BankBase
    {
        public Bank383() {
            BankCode = "383";
            BankName = "新利-聚合支付";
            NeedRefNo = false;
        }


        /// <summary>
        /// Every supported TransType becomes a single-letter code for CallMeth. Only C, D, R and M
        /// reach a dialog there, so the other codes come back with Response 0 and no dialog shown.
        /// </summary>
        public override BankParm Request(BankParm input) {
            switch (input.TransType) {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Query: return CallMeth(input, "Q");
                case TransType.SignIn: return CallMeth(input, "A");
                case TransType.PrintLast: return CallMeth(input, "L");
                case TransType.PrintTheTrans: return CallMeth(input, "T");
                case TransType.Settle: return CallMeth(input, "S");
                case TransType.SettlePrint: return CallMeth(input, "P");
                case TransType.QueryLast: return CallMeth(input, "M");                  //查询上笔

                // Any unlisted type gets a new BankParm that carries only the
                // unsupported-interface message.
                default: return new BankParm() { MessageText = "不支持此接口" };
            }
        }


        /// <summary>
        /// 请求callmeth
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            BankParm ret = new BankParm();
            // Response stays 0 on every early return; only the status "02" branch sets it to 1.
            ret.Response = 0;

            String ls_trackNo = "";
            String ls_paytype = "银联卡";

            // With AutoFlag "2", a payment lets the cashier pick a method first. An empty choice
            // cancels. The bank-card choice clears PayCode, so the scan check below rejects it.
            // Any other choice takes the QR code read by the chooser.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C");
                frm.ShowDialog();
                ls_paytype = frm.bankNo;
                if (String.IsNullOrEmpty(ls_paytype))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                else if (ls_paytype == "银行卡")
                {
                    ls_paytype = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frm.QrCode;
                }
            }

            //用户选择回订单
            if (input.PayCode == "11" && ls_transType == "C")
            {
                DateTime date = DateTime.UtcNow;
                // UTC plus eight hours fixes the date in the file name, whatever the machine's
                // time zone is.
                DateTime date1 = date.AddHours(8);
                String ls_fileName = "UnionPayHistoryOrder_" + date1.ToString("yyyy-MM-dd") + ".txt";
                String ls_path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                String ls_filePath = ls_path + @"\log\UnionPayHistoryOrder\" + ls_fileName;
                if (System.IO.File.Exists(ls_filePath))
                {
                    FormVerification frm = new FormVerification();
                    frm.ShowDialog();
                    string ls_retinfo = frm.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + ls_retinfo);
                    if (String.IsNullOrEmpty(ls_retinfo))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    string[] ls_temp = ls_retinfo.Split('|');
                    // The amounts are compared as text, so 12.5 only matches a stored "12.50".
                    if (input.Amount.ToString("F2") == ls_temp[1])
                    {
                        ls_transType = "M";
                        input.Memo = ls_temp[0];
                        input.PayCode= ls_temp[3];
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

            if (input.Memo.Contains("银联卡"))
            {
                if (ls_transType == "D" || ls_transType == "R")
                {
                    ls_paytype = "银联卡退货";
                }
            }

            if (ls_transType == "C" || ls_transType == "M")
            {
                // A code must be longer than 12 characters and, once trimmed, shorter than 25. For
                // example, an 18-digit code passes and a 12-digit one is rejected.
                if (String.IsNullOrEmpty(input.PayCode) || input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                {
                    ret.MessageText = "请扫码交易!";
                    return ret;
                }

                //需要确定支付方式
                ls_paytype = Util.confirmPayType(input.PayCode);
                // An empty lookup result falls back to the generic other-barcode label.
                if (String.IsNullOrEmpty(ls_paytype) || ls_paytype == "")
                {
                    ls_paytype = "其它条码";
                }
            }

            // Only payments with a code, refunds, cancels and queries reach a dialog. For C,
            // PayCode can't be empty here, since the check above has already returned in that
            // case.
            if ((!String.IsNullOrEmpty(input.PayCode) && ls_transType == "C") || ls_transType == "D" || ls_transType == "R" || ls_transType== "M")
            {
                //设置初值

                commonRetParam commRet = new commonRetParam();
                ret.Response = 0;

                string ls_batchNo = string.Empty;
                
                switch (ls_transType)
                {
                    case "C":           //扫码消费
                        ret.TransType = EVMETOR.UnionPay.TransType.Pay;
                        FrmManager_in pay = new FrmManager_in(input);
                        pay.ShowDialog();
                        commRet = pay.Ret;
                        pay.Dispose();
                        // For payments and queries, the dialog's Msg becomes the batch part of the
                        // stored Memo.
                        ls_batchNo = commRet.Msg;
                        break;


                    case "D":       //撤销
                    case "R":       //退货
                        ret.TransType = EVMETOR.UnionPay.TransType.Return;
                        // Refunds read the Memo this class writes on success: field 0 is the batch
                        // number and field 2 the pay type. A Memo with fewer than three
                        // '/'-separated parts stops the refund.
                        string[] ls_cz = input.Memo.Split('/');
                        if (ls_cz.Length >= 3)
                        {
                            ls_batchNo = ls_cz[0];
                            ls_paytype = ls_cz[2];
                        }
                        else
                        {
                            ret.MessageText = "退款信息有误!";
                            return ret;
                        }
                        
                        // Cancel and refund both go to the dialog as Return, so the dialog gets no
                        // sign of which one it was.
                        input.TransType = EVMETOR.UnionPay.TransType.Return;
                        FrmManager_in tui = new FrmManager_in(input);
                        tui.ShowDialog();
                        commRet = tui.Ret;
                        tui.Dispose();
                        break;

                    case "M":           //扫一扫查询
                        ret.TransType = EVMETOR.UnionPay.TransType.Query;
                        input.TransType = EVMETOR.UnionPay.TransType.Query;
                        FrmManager_in pye = new FrmManager_in(input);
                        pye.ShowDialog();
                        commRet=pye.Ret;
                        pye.Dispose();
                        ls_batchNo = commRet.Msg;
                        break;
                    default:
                        ret.MessageText = "没有此交易类型";
                        return ret; 
                }



                // "02" is the only success status. Any other status passes the dialog's Msg
                // through as the error text.
                if (commRet.status == "02")
                {
                    // The amount is rounded to two places with Math.Round's default to-even
                    // midpoint rule, so 12.345 becomes 12.34.
                    String ls_amount1 = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    ret.Response = 1;
                    ret.CardNo = "99999999999999999999";
                    ret.Amount = input.Amount;
                    // A null or empty order number from the dialog gives an empty ReferenceNo
                    // instead of null.
                    ret.ReferenceNo = string.IsNullOrEmpty(commRet.orderNo_SX) ? string.Empty : commRet.orderNo_SX;
                    ret.OperID = input.OperID;
                    ret.PrintFile= ls_trackNo;
                    ret.OperName = input.OperName;
                    
                    // This batch/amount/paytype layout is the one the D and R branch splits on
                    // '/'.
                    ret.Memo = ls_batchNo + "/" + ls_amount1 + "/" +ls_paytype;
                    ret.MessageText = "成功！";
                }
                else
                {
                    ret.MessageText = commRet.Msg;
                }
            }
            return ret;
        }


        // 取末尾指定位数的字符
        protected string GetLastStr(String str, int num)
        {
            // Returns the last num characters, or the whole string when it is no longer than num.
            // For example, "1234567" with num 4 gives "4567".
            int dIndex = 0;
            if (str.Length > num)
            {
                dIndex = str.Length - num;
                str = str.Substring(dIndex, num);
            }
            return str;
        }

        // 指定个数的空格
        protected string Space(int count)
        {
            // Pads an empty string to count spaces, so a count of 0 gives an empty string.
            string s_temp = String.Empty.PadLeft(count, ' ');
            return s_temp;
        }
    }
}
