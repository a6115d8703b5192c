/*
 * Runs payment, cancel, refund, query, sign-in, print and settlement requests through a native
 * terminal library that takes and returns JSON text. Request maps the caller's TransType to a
 * one-letter code. CallMeth turns that code and the input into a PUSIPayPosData, serializes it,
 * calls PosTransCmd and reads back a PUSIPayRetData whose rspCode "00" means success. For money
 * transactions, a success packs reply fields into a slash-separated Memo, which later cancels,
 * refunds and order queries split apart again. Failed QR payments and refunds are queried once
 * more before the failure is reported.
 */
using EVMETOR.UnionPay.SICHUANSCANPAY;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank407 : BankBase
    {
        public Bank407()
        {
            this.BankCode = "407";
            this.BankName = "浦思接口V1.0.7";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Native entry point at a fixed path. The input holds the serialized request, and the
        /// library writes its reply into output, which must already have room for it; that is why
        /// the callers pass builders filled with 4096 spaces. The callers here do not read the int
        /// result.
        /// </summary>
        [DllImport(@"c:\PUSI\PSMIS.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        extern static private int PosTransCmd(StringBuilder str_input, StringBuilder str_output);


        /// <summary>
        /// Maps TransType to the letter codes that CallMeth switches on: PrintLast and
        /// PrintTheTrans both become "P", and Settle becomes "0". Any other type skips CallMeth and
        /// returns a new BankParm that carries only the unsupported message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            BankParm parm = new BankParm();
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");

                case TransType.PrintLast:
                    return this.CallMeth(input, "P");

                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");

                case TransType.Settle:
                    return this.CallMeth(input, "0");




            }
            parm.MessageText = "不支持此接口";
            return parm;
        }

        /// <summary>
        /// Builds and sends one terminal request for ls_transType, which becomes "M" when the
        /// cashier recovers an earlier order. The result comes back in a fresh BankParm whose
        /// Response starts at 0 and is set to 1 only after a "00" reply.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm parm = new BankParm();
            parm.Response = 0;

 
  

            // Filled with 4096 spaces so the native call gets a writable buffer of that length;
            // Trim later removes the unused padding.
            StringBuilder outStr = new StringBuilder(Space(4096));
            string bankType = "01";
            // Receipt file path. The file is deleted before each call, and the path is returned in
            // PrintFile on success.
            string printFile = @"c:\PUSI\receipt.txt";
            string ret_ln_card_way = "银行卡";
            string amt = string.Empty;

            Random ran = new Random();
            // Local order number: a millisecond timestamp followed by a random number from 0 to
            // 999998 with no padding, so its length varies; a suffix of 42, for example, adds only
            // two digits. It is sent for payments and QR cancels and returns, and it is reused for
            // the follow-up query.
            string orderNo = DateTime.Now.ToString("yyyyMMddHHmmssfff") + ran.Next(999999).ToString();
            PUSIPayPosData pos = new PUSIPayPosData();
            // Only payments with AutoFlag "2" ask the cashier to pick card or QR. An empty pick
            // cancels, the card pick clears PayCode so the card path is taken below, and any other
            // pick takes the scanned code from the dialog.
            if (ls_transType == "C"&&input.AutoFlag== "2")
            {
 
 
                FrmBankchoose146 choose = new FrmBankchoose146(ls_transType == "C");
                choose.ShowDialog();
                ret_ln_card_way = choose.bankNo;
                if (string.IsNullOrEmpty(ret_ln_card_way))
                {
                    parm.MessageText = "收银员取消交易!";
                    return parm;
                }
                if (ret_ln_card_way == "银行卡")
                {
                    input.PayCode = "";
                    ret_ln_card_way = "银联卡";
                    bankType = "01";
                }
                else
                {
                    input.PayCode = choose.QrCode;
                            

                }

            }
            // PayCode "11" opens recovery of an earlier order from today's history log instead of
            // being read as a barcode. If that file does not exist, the request fails as a wrong
            // barcode.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                bankType = "02";
                // The file date uses UTC plus eight hours, not the machine clock, so at 20:00 UTC
                // the name already carries the next day's date.
                DateTime nowLocalTime = DateTime.UtcNow;
                DateTime newLocalTime = nowLocalTime.AddHours(8);
                string fileName = @"UnionPayHistoryOrder_" + newLocalTime.ToString("yyyy-MM-dd") + ".txt";
                string str = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string fullPath = str + "\\log\\UnionPayHistoryOrder\\" + fileName;
                if (System.IO.File.Exists(fullPath))
                {
                    FormVerification fv = new FormVerification();
                    fv.ShowDialog();
                    var retinfo = fv.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        parm.MessageText = "没有选择订单进行相应查询！";
                        return parm;
                    }

                    // The selection is '|'-separated and needs at least four fields: [0] the old
                    // Memo, [1] the amount and [3] the pay code. The amount match compares text,
                    // so an amount of 12.5 must be stored as "12.50".
                    string[] oldinfo = retinfo.Split('|');
                    if (input.Amount.ToString("F2") == oldinfo[1])
                    {
                        // Switching to "M" turns the payment into a query by the old Memo instead
                        // of a new charge.
                        ls_transType = "M";
                        input.Memo = oldinfo[0];
                        input.PayCode = oldinfo[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        parm.MessageText = "金额不一样，无需异常订单查询！";
                        return parm;
                    }
                }
                else
                {
                    parm.MessageText = "输入条码错误！";
                    return parm;
                }
            }
            // Decides card or QR for payments and recoveries. An empty PayCode means card.
            // Otherwise the code must be 13 to 24 characters (the upper bound checks the trimmed
            // length), and Util.confirmPayType must return a label, which becomes the first Memo
            // field on success.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ret_ln_card_way = "银联卡";
                    bankType = "01";
                }

                else
                {
                    if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                    {
                        parm.MessageText = "请输入正确条码,只支持微信支付宝银联二维码！";
                        return parm;
                    }
                    else
                    {
                        bankType = "02";
                        ret_ln_card_way = Util.confirmPayType(input.PayCode);
                        if (string.IsNullOrEmpty(ret_ln_card_way) || ret_ln_card_way == "")
                        {
                            parm.MessageText = "只支持微信支付宝银联二维码！";
                            return parm;
                        }
                    }


                }

            }

            // Cancels and refunds read card or QR from the first field of the Memo written on
            // success; only the two card labels select "01".
            if (ls_transType == "D" || ls_transType == "R")
            {
                string[] old33 = input.Memo.Split('/');
                ret_ln_card_way = old33[0];
                if (old33[0] == "银联卡" || old33[0]=="银联卡退货")
                {
                    bankType = "01";
                }
                else
                {
                    bankType = "02";
                }
            }

            switch (ls_transType)
            {
                case "C":
                    parm.TransType = TransType.Pay;
                    // The amount goes to the terminal in cents, padded to 12 digits: 12.34 becomes
                    // 1234 and then "000000001234".
                    int inn = Convert.ToInt32(input.Amount * 100);
                    amt = inn.ToString().PadLeft(12, '0');
                    pos.amt = amt;
                    pos.orderNo = orderNo;
                    if (bankType == "02")
                    {
                        pos.pstransid = "92";
                        pos.qrCode = input.PayCode;
                    }
                    else if (bankType == "01")
                    {
                        pos.pstransid = "01";
                    }
                    break;

                case "D":
                case "R":
                    {
                        parm.TransType = TransType.Cancel;
                        DateTime time56 = DateTime.Now;
                        DateTime time57 = time56.Date;
                        DateTime time58 = input.OperDate.Date;
                        // Whole calendar days between today and input.OperDate; 0 means the sale
                        // was made today.
                        int dtc = (time57 - time58).Days;
                        int inn1 = Convert.ToInt32(input.Amount * 100);
                        amt = inn1.ToString().PadLeft(12, '0');
                        GLog.WriteLog("银联接口407退货memo：" + input.Memo);
                        // The Memo must have all seven fields that the success path below writes.
                        string[] old33 = input.Memo.Split('/');
                        //old33 = [0] 银联卡 [1] 银联交易订单号 [2]报文参考号 [3] 原交易时间 [4]原消费金额 [5]原实际支付金额 [6]系统优惠流水号
                        string pos_ln_syspost_no = old33[1].ToString();//系统订单号 银联右边
                        string orgRefNo = old33[2].ToString();
                        string orgTransDate = old33[3].ToString();//原交易时间
                        string orgAmt = old33[4].ToString();//原消费金额
                        string payAmt = old33[5].ToString();//原实际支付金额
                        string orgVoucherNo = old33[6].ToString();
                        if (bankType == "01")
                        {
                            // Same-day card transactions use "02" with the voucher number and must
                            // be for the full amount. The stored amount uses the same 12-digit
                            // padded form, so comparing the strings is enough. Older card
                            // transactions use "03" with the reference number, the order number
                            // and the MMdd part of the original date.
                            if (dtc >= 0 && dtc < 1)
                            {
                                if (amt != orgAmt)
                                {
                                    parm.Response = 0;
                                    parm.MessageText = "银行卡支付不支持部分撤销";
                                    return parm;
                                }
                                pos.pstransid = "02";
                                pos.orgVoucherNo = orgVoucherNo;
                            }
                            else
                            {
                                pos.pstransid = "03";
                                pos.orgRefNo = orgRefNo;
                                // Characters 4 to 7 of a yyyyMMdd-leading date give its MMdd part.
                                pos.orgTransDate= orgTransDate.Substring(4, 4);
                                pos.orderNo= pos_ln_syspost_no;
                            }
                            
                        }
                        else
                        {
                            // QR cancels and returns use "94". They carry a new local order number
                            // and put the original one in orgOrderNo.
                            pos.pstransid = "94";
                            pos.orderNo = orderNo;
                            pos.orgRefNo = orgRefNo;
                            pos.orgTransDate = orgTransDate.Substring(4, 4);
                            pos.orgOrderNo = pos_ln_syspost_no;

                           
                        }
                        // The amount sent is capped at the original paid amount. A request for
                        // 1000 cents against a stored 800 sends the stored value; the zero-padded
                        // strings parse as plain integers.
                        if (Convert.ToInt32(amt) > Convert.ToInt32(payAmt))
                        {
                            pos.amt = payAmt;

                        }
                        else
                        {
                            pos.amt = amt;
                        }
                        GLog.WriteLog("银联接口407退货参数完成");

                        break;

                    }

                case "I":
                    parm.TransType = TransType.Query;
                    pos.pstransid = "04";

                    break;
                case "0":
                    parm.TransType = TransType.Settle;
                    pos.pstransid = "52";
                    break;
                case "P":
                    parm.TransType = TransType.PrintLast;
                    pos.pstransid = "61";
                    // Trim is called before the empty check, so ReferenceNo must not be null. A
                    // blank one is sent as "000000".
                    if (!string.IsNullOrEmpty(input.ReferenceNo.Trim()))
                    {
                        pos.orgVoucherNo = input.ReferenceNo.Trim();
                    }
                    else {
                        pos.orgVoucherNo = "000000";
                    }
                        
                    pos.printFlag = "2";
                    break;

                case "A":
                    parm.TransType = TransType.SignIn;
                    pos.pstransid = "51";

                    break;
                // Recovery query: the order number is the second '/' field of the old Memo. If
                // that field is empty for a QR order, the cashier types the number in. Card orders
                // cannot be queried this way.
                case "M":
                    {
                        parm.TransType = TransType.Query;
                        input.TransType = TransType.Query;
                        string[] oldorder = input.Memo.Split('/');
                        string oldorderno = oldorder[1].ToString();
                        if (string.IsNullOrEmpty(oldorderno) && bankType == "02")
                        {
                            dotNetPOS.FrmBankchooseretinput367 frmBankchooseretinput = new dotNetPOS.FrmBankchooseretinput367();
                            frmBankchooseretinput.ShowDialog();
                            var retinfo = frmBankchooseretinput.retinfo;
                            oldorderno = retinfo;
                        }
                        if (bankType == "02")
                        {
                            pos.pstransid = "95";
                            pos.orgOrderNo = oldorderno;
                        }
                        else
                        {
                            parm.MessageText = "银联接口没有此交易类型";
                            return parm;
                        }
                        break;
                    }
                default:

                    parm.MessageText = "银联接口没有此交易类型";
                    return parm;
            }
            string ret_ln_appr_code = "";//返回码
            string code = "";
            string msg = "";

            // Flag read from banksetquery.ini beside the executable, with default "0". When it is
            // "1", failed non-card payments are written to the error log at the end.
            string isOpenSysLog = BankIniFileHelper.GetLocalSysParam("info", "needquery", "0", Application.StartupPath + "\\banksetquery.ini");

            try
            {
                // Removing the old receipt first keeps an earlier transaction's receipt from being
                // taken for this one.
                if (System.IO.File.Exists(printFile))
                {
                    System.IO.File.Delete(printFile);
                }

                string str_return = "";
                string ss = HttpClient.SerializeObject_check(pos);
                GLog.WriteLog("银联接口407传入参数：" + ss.ToString());

                StringBuilder input1 = new StringBuilder(ss);
                PosTransCmd(input1, outStr);
                string tret = outStr.ToString().Trim();
                byte[] tempArrys = Encoding.GetEncoding("GB2312").GetBytes(tret);
               
                string returnMsg = Encoding.UTF8.GetString(tempArrys);
                str_return = Unicode2String(returnMsg).ToString();
                
 

                 
                GLog.WriteLog("银联接口407传出参数：" + str_return);


            }
            catch (Exception ex)
            {
                GLog.WriteLog("银联接口407异常：" + ex.Message);
                parm.MessageText = "银联接口407异常：" + ex.Message;
                return parm;
            }

            // Parsing starts again from the raw output buffer, not from the decoded text logged
            // above.
            string orig = outStr.ToString().Trim();
            PUSIPayRetData ret = HttpClient.DeserializeObject<PUSIPayRetData>(orig);
            code = ret.rspCode;
            if (code == "00")
            {
                 ret_ln_appr_code = "1";
            }
            else
            {
                ret_ln_appr_code = "0";
                msg = ret.rspMsg;
            }
          
            // A failed QR payment or refund is checked again with a "95" query by the local order
            // number after 2 seconds, because the terminal may have finished it anyway. For a
            // refund, that number is newly generated and sent with the refund request.
            if (ret_ln_appr_code == "0")   //如果交易失败再重新查询
            {
                // Only payments and refunds try again. "D" cancels and "M" queries report the
                // first failure directly, and card transactions never try again.
                if (ls_transType == "C" || ls_transType == "R")
                {
                    if (bankType == "02")
                    {
                        Thread.Sleep(2000);
                        pos = new PUSIPayPosData();
                        pos.pstransid = "95";
                        pos.orgOrderNo = orderNo;
                        string ss2 = HttpClient.SerializeObject_check(pos);
                        GLog.WriteLog("银联接口407查询参数：" + ss2.ToString());
                        StringBuilder input2 = new StringBuilder(ss2);
                        string str_return2 = "";
                        // A new space-filled buffer keeps the query reply from mixing with the
                        // first reply's text.
                        outStr = new StringBuilder(Space(4096));
                        try
                        {
                             PosTransCmd(input2, outStr);
                            str_return2 = outStr.ToString().Trim();
                            GLog.WriteLog("银联接口407查询返回：" +str_return2);
                        }
                        catch (Exception exx)
                        {
                            GLog.WriteLog("银联接口407查询异常：" + exx.Message);
                            parm.MessageText = "银联接口407查询异常：" + exx.Message;
                            return parm;
                        }
                        // ret is replaced, so after a successful retry the result fields come from
                        // the query reply.
                        ret = HttpClient.DeserializeObject<PUSIPayRetData>(str_return2);
                        code = ret.rspCode;
                        if (code == "00")
                        {
                             ret_ln_appr_code = "1";
                        }
                        else
                        {
                            ret_ln_appr_code = "0";
                            msg = ret.rspMsg;
                        }
                    }
                }
            }
            if (ret_ln_appr_code == "1")
            {

                // Money transactions return the seven-field Memo that cancel, refund and recovery
                // split later: card label / order number / reference number / transaction date /
                // requested amount as 12 digits / reply amount / voucher number. Sign-in, print,
                // settle and card query return empty fields with Amount 0.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
                {

                    string au_id_no = ret.refNo;
                    string ln_mercht_id = "99999999999999999999";
                    int ret_tx_amt11 = Convert.ToInt32(input.Amount * 100);
                    string ret_tx_amt = ret_tx_amt11.ToString().PadLeft(12, '0');
                    string transAmt = ret.transAmt;
                    string orderNo1 = ret.orderNo;
                    string transDate = ret.transDate;
                    string voucherNo = ret.voucherNo;
                    string chk_value = ret_ln_card_way + "/" + orderNo1 + "/" + au_id_no + "/" + transDate + "/" + ret_tx_amt + "/" + transAmt + "/" + voucherNo;
                    parm.Response = 1;
                    parm.CardNo = ln_mercht_id;
                    parm.Amount = input.Amount;
                                                                   
                    parm.ReferenceNo = au_id_no;//写系统跟踪号,后续撤销使用
                    parm.PrintFile = printFile;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = chk_value;
                    parm.MessageText = "";
                }
                else
                {
                    parm.Response = 1;

                    parm.CardNo = "";
                    parm.Amount = 0;
                     
                    parm.ReferenceNo = "";
                    parm.PrintFile = printFile;
                    parm.OperID = input.OperID;
                    parm.OperName = input.OperName;
                    parm.Memo = "";
                    parm.MessageText = "";
                }
            }
            else
            {
                // Writes an error-log entry only for failed non-card payments when the ini flag is
                // "1". The entry holds the flow number, the pay code, the label with the reply's
                // order number, and the amount.
                if (ls_transType == "C" && ret_ln_card_way != "银联卡" && isOpenSysLog == "1")
                {
                    GLog.WriteLog_error_new(input.FlowNo, input.PayCode,ret_ln_card_way+"/"+ret.orderNo,input.Amount.ToString("F2"));
                }


                parm.Response = 0;
                parm.MessageText = "银联接口交易失败，返回码:" + code+" "+msg;
            }
            return parm;
        }

        /// <summary>
        /// Returns the last num characters, so ("123456789", 4) gives "6789". A string no longer
        /// than num comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int idx = 0;
            if (str.Length > num)
            {
                idx = str.Length - num;
                str = str.Substring(idx, num);
            }

            return str;
        }
        /// <summary>
        /// A string of count spaces, used to give the output buffers their size.
        /// </summary>
        protected string Space(int count)
        {
            string Str = String.Empty.PadLeft(count, ' ');
            return Str;
        }

        public string UnicodeToString(string unicode)
        {
            string str = "";
            Regex reg = new Regex(@"(?i)\\u([0-9a-f]{4})");
            str = reg.Replace(unicode, delegate (Match m1)
            {
                return ((char)Convert.ToInt32(m1.Groups[1].Value, 16)).ToString();
            });

            return str;
        }

        /// <summary>
        /// unicode转字符串
        /// </summary>
        /// <param name="source">经过unicode编码的字符串</param>
        /// <returns>正常字符串</returns>
        public static string Unicode2String(string source)
        {
            // Does the same replacement with a compiled case-insensitive pattern; the reply
            // logging uses this one.
            return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled).Replace(
                source, x => string.Empty + Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)));
        }
    }
}
