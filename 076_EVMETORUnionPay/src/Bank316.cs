/*
 * Adapts the point-of-sale's generic bank requests to a native terminal library that takes a JSON
 * request and returns a JSON reply. Request maps each TransType to a one-letter code. CallMeth
 * fills a Pay316info for that code, serializes it, passes it to BankTrans and reads the reply into
 * ret316info, where resp_code "00" means success. For scanned-code payments that do not succeed,
 * CallMeth keeps asking the operator for a trade number and resubmits until a reply succeeds or
 * the operator gives up. Successful payments, cancels and returns pack type, reference, terminal,
 * amount and a token or trade number into Memo with '/' separators, which later cancels and
 * returns split apart again.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    //工行智能终端
    public class Bank316 : BankBase
    {
        public Bank316()
        {
            BankCode = "316";
            BankName = "工行智能 POS";
            NeedRefNo = false;
        }

        /// <summary>
        /// Request body for the native call. Each trans code fills only the fields it needs, and
        /// the rest stay null when HttpClient.SerializeObject_new serializes the object.
        /// </summary>
        public class Pay316info
        {
            public string posid { get; set; }
            public string operid { get; set; }
            public string trans { get; set; }
            public string amount { get; set; }
            public string old_date { get; set; }
            public string old_reference { get; set; }
            public string PreAuthNo { get; set; }
            public string TerNo { get; set; }
            public string PayNo { get; set; }
            public string QRCode { get; set; }
            public string QRTradeN { get; set; }
            public string transSequence { get; set; }
            public string extOrderNo { get; set; }
            public string lastCardNo { get; set; }
            public string cardNo { get; set; }
            public string expr { get; set; }
            public string token { get; set; }
           
        }

        /// <summary>
        /// Reply parsed with Newtonsoft.Json, which matches JSON keys to these property names, so
        /// renaming a property stops that field from being read.
        /// </summary>
        public class ret316info 
        {
            public string resp_code { get; set; }
            public string bank_code { get; set; }
            public string card_no { get; set; }
            public string expr { get; set; }
            
            public string reference { get; set; }
            public string trace { get; set; }
            public string amount { get; set; }
            public string resp_chin { get; set; }
            public string QRTradeNo { get; set; }
            
            public string UserNo { get; set; }
            public string TerNo { get; set; }
            
            public string transDate { get; set; }
            public string transTime { get; set; }
            public string transSequence { get; set; }
            public string qrType { get; set; }
            public string transType { get; set; }
            public string extOrderNo { get; set; }
            public string token { get; set; }
        }

        /// <summary>
        /// The library is loaded from a fixed path with ANSI strings. The caller must size the
        /// output buffer in advance, and every call here passes 1024 spaces. A return value of 0 is
        /// the only one CallMeth treats as success.
        /// </summary>
        [DllImport("c:\\gmc\\BlueComClient.dll", EntryPoint = "BankTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint BankTrans(StringBuilder ls_str_in, StringBuilder ls_str_out);


        /// <summary>
        /// PrintLast and PrintTheTrans both map to "P". Any unmapped type gets a BankParm with a
        /// message and the default Response.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");

                case TransType.Cancel:
                    return CallMeth(input, "D");

                case TransType.Return:
                    return CallMeth(input, "R");

                case TransType.Query:
                    return CallMeth(input, "I");

                case TransType.SignIn:
                    return CallMeth(input, "A");

                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");

                case TransType.Settle:
                    return CallMeth(input, "0");

                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }


        private static Action lk;

        /// <summary>
        /// Returns rt with Response 0 on every failure path. Response 1 is set only when the final
        /// reply's resp_code is "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm rt = new BankParm();
            rt.Response = 0;
            string amt = string.Empty;
            // Pads the POS and operator IDs to 8 characters. A trimmed ID longer than 8 makes the
            // count negative, and PadLeft then throws ArgumentOutOfRangeException.
            string id = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            // This print file is deleted before each native call and returned as PrintFile on
            // success.
            string objpath = @"c:\gmc\P_TackSingle.txt";
            Pay316info pay = new Pay316info();
            pay.posid = id;
            pay.operid = operid;
            string type = "银联卡";
            String mydata = string.Empty;
            string s = Util.Space(1024);
            // The pre-filled spaces give the native side a 1024-character buffer to write the
            // reply into.
            StringBuilder str_out = new StringBuilder(Space(1024));
            switch (ls_transType)
            {
                case "C":
                    rt.TransType = TransType.Pay;
                    // The amount is sent in cents as 12 digits, so 12.34 becomes 1234 and then
                    // "000000001234". Convert.ToInt32 rounds a half cent to the nearest even
                    // value, so 1234.5 becomes 1234.
                    int amtTemp = Convert.ToInt32(input.Amount * 100);
                    amt = amtTemp.ToString().PadLeft(12, '0');

                    // With no scanned code, the operator picks a method in a dialog. Card selects
                    // trans 05 and face selects 50. Any other non-empty choice falls through to
                    // device scanning with trans 20.
                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        //调用的话弹出选择页面：
                        dotNetPOS.FrmBankchoose316 form = new dotNetPOS.FrmBankchoose316();
                        form.ShowDialog();
                        string choose = form.bankNo;
                        if (string.IsNullOrEmpty(choose))
                        {
                            MessageBox.Show("未选择交易方式！");
                            // Closing the dialog without a choice returns Response 0 with no
                            // MessageText.
                            return rt;
                        }

                        if (choose == "03银联消费")
                        {
                            type = "银联卡";
                            pay.trans = "05";
                            pay.amount = amt;
                            mydata = HttpClient.SerializeObject_new(pay);
                        }
                        else if (choose == "02刷脸支付")
                        {
                            type = "刷脸支付";
                            pay.trans = "50";
                            pay.amount = amt;
                            mydata = HttpClient.SerializeObject_new(pay);
                        }
                        else
                        {
                            type = "设备扫码";
                            pay.trans = "20";
                            pay.amount = amt;
                            mydata = HttpClient.SerializeObject_new(pay);
                        }
                    }
                    else
                    {
                        // A scanned code is classified by Util.confirmPayType, and an empty result
                        // rejects it. The classification is kept in type, which later decides
                        // whether the retry loop runs and how Memo is laid out.
                        type = Util.confirmPayType(input.PayCode);
                        if (string.IsNullOrEmpty(type) || type == "")
                        {
                            rt.MessageText = "只支持微信支付宝银联二维码！";
                            return rt;
                        }
                        pay.trans = "20";
                        pay.amount = amt;
                        pay.QRCode = input.PayCode.Trim();
                        mydata = HttpClient.SerializeObject_new(pay);
                    }

                    break;

                case "D":
                case "R"://退货和撤销前端一样
                    // Cancel and return are handled alike here. Which one is actually sent depends
                    // on the original date and amount.
                    rt.TransType = TransType.Cancel;
                    DateTime dtNow = DateTime.Now.Date;
                    DateTime dtOld = input.OperDate.Date;
                    // Builds the original date as an 8-digit year, month, day string. It is sent
                    // as old_date only for returns.
                    string old_date = dtOld.Year.ToString() + dtOld.Month.ToString().PadLeft(2, '0') + dtOld.Day.ToString().PadLeft(2, '0');
                    // Counts whole days between today and the original transaction, so 0 means the
                    // same day.
                    int day = (dtNow - dtOld).Days;
                    amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // Memo must have the layout written on success:
                    // type/reference/terminal/amount, plus a fifth field holding the token or
                    // trade number. Despite its name, trade_date holds field 3, the original
                    // amount.
                    string[] arrData = input.Memo.Split('/');
                    type = arrData[0];
                    string trade_date = arrData[3].ToString();
                    if (type == "银联卡")
                    {
                        // A same-day request for the full original amount becomes a cancel (03).
                        // Anything else becomes a return (04) with terminal and date. For a 50.00
                        // payment made today, refunding 50.00 cancels and refunding 20.00 returns.
                        if (day >= 0 && day < 1 && input.Amount == Convert.ToDecimal(trade_date))
                        {
                            GLog.WriteLog("调用银联卡撤销接口");
                            rt.TransType = TransType.Cancel;
                            pay.trans = "03";
                            pay.amount = amt;
                            pay.old_reference = arrData[1].ToString();
                            mydata = HttpClient.SerializeObject_new(pay);
                        }
                        else
                        {
                            GLog.WriteLog("调用银联卡退货接口");
                            rt.TransType = TransType.Return;
                            pay.trans = "04";
                            pay.amount = amt;
                            pay.old_reference = arrData[1].ToString();
                            pay.TerNo = arrData[2].ToString();
                            pay.old_date = old_date;
                            mydata = HttpClient.SerializeObject_new(pay);
                        }
                    }
                    else if (type == "刷脸支付")
                    {
                        // Face payments follow the same same-day, full-amount test: cancel is 51
                        // and return is 52. Both carry the token from Memo field 4.
                        if (day >= 0 && day < 1 && input.Amount == Convert.ToDecimal(trade_date))
                        {
                            GLog.WriteLog("调用刷脸支付撤销接口");
                            rt.TransType = TransType.Cancel;
                            pay.trans = "51";
                            pay.amount = amt;
                            pay.old_reference = arrData[1].ToString();
                            pay.token= arrData[4].ToString();
                            mydata = HttpClient.SerializeObject_new(pay);
                        }
                        else
                        {
                            GLog.WriteLog("调用刷脸支付退货接口");
                            rt.TransType = TransType.Return;
                            pay.trans = "52";
                            pay.amount = amt;
                            pay.old_reference = arrData[1].ToString();
                            pay.TerNo = arrData[2].ToString();
                            pay.old_date = old_date;
                            pay.token = arrData[4].ToString();
                            mydata = HttpClient.SerializeObject_new(pay);
                        }
                    }
                    else
                    {
                        // Scanned-code transactions always send trans 21 with the stored trade
                        // number, whatever the date or amount.
                        rt.TransType = TransType.Cancel;
                        pay.trans = "21";
                        pay.amount = amt;
                        pay.QRTradeN = arrData[4].ToString();
                        mydata = HttpClient.SerializeObject_new(pay);
                    }
                    break;
                // Query, print last, sign-in and settle send only posid, operid and their trans
                // code: 10, 13, 09 and 15.
                case "Q":
                case "I":
                    rt.TransType = TransType.Query;
                    pay.trans = "10";
                    mydata = HttpClient.SerializeObject_new(pay);

                    break;
                case "P":
                    rt.TransType = TransType.PrintLast;
                    pay.trans = "13";
                    mydata = HttpClient.SerializeObject_new(pay);

                    break;
                case "A":
                    rt.TransType = TransType.SignIn;
                    pay.trans = "09";
                    mydata = HttpClient.SerializeObject_new(pay);

                    break;
                case "0":
                    rt.TransType = TransType.Settle;
                    pay.trans = "15";
                    mydata = HttpClient.SerializeObject_new(pay);

                    break;
                default:
                    rt.MessageText = "没有此交易类型";
                    return rt;
            }
            long i = 100;
            try
            {
                // Removes the previous print file so that a leftover file is not returned for this
                // transaction.
                if (System.IO.File.Exists(objpath))
                    System.IO.File.Delete(objpath);
                // IsCancelPay stays false only while the native call runs. The normal path, the
                // catch block and the finally block all set it back to true.
                Config.IsCancelPay = false;
                // For scanned-code payments, the status dialog is started on a thread-pool thread
                // through BeginInvoke, so its ShowDialog does not block the native call below.
                if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode))
                {                    
                    System.Action fx = () =>
                    {
                        FrmManager frmStatus = new FrmManager();
                        frmStatus.ShowDialog();
                    };
                    fx.BeginInvoke(null, null);
                }
                GLog.WriteLog("传入参数为：" + mydata);
                StringBuilder str_in = new StringBuilder(mydata);                
                // Blocks until the terminal replies. A non-zero result returns at once with the
                // raw output in the message.
                i = BankTrans(str_in, str_out);
                
                Config.IsCancelPay = true;
                GLog.WriteLog("输出参数为：" + str_out.ToString());
                if (i != 0)
                {
                    rt.MessageText = "银联动态库BankTrans方法调用异常! 返回值" + i.ToString() + str_out.ToString();
                    return rt;
                }

            }
            catch (Exception ex)
            {
                string fgg = "连接银联pos失败:" + ex.Message;
                
                rt.MessageText = fgg;
                GLog.WriteLog("银联接口异常："+ ex.Message );
                Config.IsCancelPay = true;
                return rt;
            }
            finally
            {
                Config.IsCancelPay = true;
            }
            string is_code = "";
            string result = "";
            bool reTrans = false;
            // An empty reply or a non-"00" code marks the transaction for the retry loop below. A
            // failure code is also shown to the operator.
            s = str_out.ToString();
            if (s.Trim().Length < 1)
            {
                reTrans = true;
            }
            else
            {
                ret316info bast = Newtonsoft.Json.JsonConvert.DeserializeObject<ret316info>(s.ToString());
                if (bast == null)
                {
                    rt.MessageText = "返回数据异常";
                    return rt;
                }
                is_code = bast.resp_code.Trim();
                if (is_code != "00")
                {
                    reTrans = true;
                    result = bast.resp_chin.Trim();
                    MessageBox.Show("银联接口返回:" + result);
                }                
            }
           
            // The retry loop runs only for scanned-code payments. For card and face payments, a
            // failed first reply goes straight to the final parse and produces a failure message.
            if (type != "银联卡" && type != "刷脸支付" && ls_transType == "C")
            {
                // Each pass waits 500 ms and then asks the operator for a trade number. ESC or an
                // empty entry ends with Response 0. Otherwise trans 22 is sent with that number.
                // The loop ends only on resp_code "00", and an exception leaves reTrans true, so
                // the operator is asked again.
                while (reTrans)
                {
                    System.Threading.Thread.Sleep(500);
                    dotNetPOS.FrmBankSelectquery107 frm = new dotNetPOS.FrmBankSelectquery107(); 
                    
                    frm.ShowDialog();
                    string fwda = frm.bankNo;
                    if (fwda == "ESC" || string.IsNullOrEmpty(fwda))
                    {
                        rt.MessageText = "扫码类取消交易";
                        GLog.WriteLog(rt.MessageText);
                        MessageBox.Show("扫码类类取消交易,实际交易结果以机器为准！");
                        return rt;
                    }
                    try
                    {
                        pay.trans = "22";
                        pay.amount = amt;
                        pay.QRTradeN = fwda.Trim();
                        mydata = HttpClient.SerializeObject_new(pay);
                        
                        GLog.WriteLog("补录传入参数为：" + mydata);
                        StringBuilder str_in2 = new StringBuilder(mydata);
                        StringBuilder str_out2 = new StringBuilder(Space(1024));
                        // Each attempt uses fresh buffers. Only the reply content, not the native
                        // return value, decides whether to retry.
                        i = BankTrans(str_in2, str_out2);

                        s = str_out2.ToString();
                        GLog.WriteLog("补录传出参数为：" + s.ToString());
                        if (s.Length < 1)
                        {
                            reTrans = true;
                            continue;
                        }
                        ret316info bast = Newtonsoft.Json.JsonConvert.DeserializeObject<ret316info>(s);
                        if (bast == null)
                        {
                            reTrans = true;
                            continue;
                        }
                        is_code = bast.resp_code.Trim();
                        if (is_code == "00")
                        {
                            reTrans = false;
                        }
                        else
                        {
                            reTrans = true;
                            result = bast.resp_chin.Trim();
                            MessageBox.Show("银联接口返回:" + result);
                        }

                    }
                    catch (Exception ex)
                    {

                        string message = "连接银联pos失败:" + ex.Message;
                        MessageBox.Show(message);
                        GLog.WriteLog("银联接口异常：" + message);
                    }
                   
                }
            }

            // s holds either the first reply or the last retry reply, and only a "00" reply lets
            // the loop end.
            ret316info retP = Newtonsoft.Json.JsonConvert.DeserializeObject<ret316info>(s.ToString());
            if (retP == null)
            {
                rt.MessageText = "返回数据异常";
                return rt;
            }
            is_code = retP.resp_code.Trim();
            if (is_code == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Card number defaults to 20 nines. Only card payments replace it with the
                    // card number from the reply.
                    string fgh = "99999999999999999999";
                    string fghj = string.Empty;
                    string fghjk = string.Empty;
                    string fghjkl = string.Empty;
                    string fghjkv = string.Empty;
                    // The amount rounded to 2 decimals becomes Memo field 3, which later cancels
                    // compare against the refund amount.
                    string colrefer = SISString.TryStr(System.Math.Round(SISString.TryDec(input.Amount), 2));
                    // Card Memo has four fields. Face Memo adds a fifth field with the token,
                    // which only payments fill. Scanned-code Memo leaves reference and terminal
                    // empty and puts the trade number fifth, as in "type///50.00/tradeNo".
                    if (type == "银联卡")
                    {
                        fghj = retP.reference.Trim();
                        fghjk = retP.TerNo.Trim();
                        fgh = retP.card_no.Trim();
                        fghjkv = type + "/" + fghj + "/" + fghjk + "/" + colrefer;
                    }
                    else if (type == "刷脸支付")
                    {
                        //刷脸支付：无卡部分
                        fghj = retP.reference.Trim();
                        fghjk = retP.TerNo.Trim();  //刷脸支付是有这个字段的
                        if (ls_transType == "C")
                        {
                            fghjkl = retP.token.Trim();
                        }
                        fghjkv = type + "/" + fghj + "/" + fghjk + "/" + colrefer + "/" + fghjkl;
                    }
                    else
                    {
                       
                        fghjkl = retP.QRTradeNo.Trim();
                        fghjkv = type + "/" + fghj + "/" + fghjk + "/" + colrefer + "/" + fghjkl;
                    }

                    rt.Response = 1;
                    rt.CardNo = fgh;
                    rt.Amount = input.Amount;
                    // "123456" stands in as the reference number when the reply has none.
                    if (string.IsNullOrEmpty(fghj))
                    {
                        rt.ReferenceNo = "123456";
                    }
                    else
                    {
                        rt.ReferenceNo = fghj;
                    }
                    rt.PrintFile = objpath;

                    rt.OperID = input.OperID;
                    rt.OperName = input.OperName;
                    rt.Memo = fghjkv;
                    rt.MessageText = "";
                    // OperDate is set to now, and the day difference for a later cancel versus
                    // return is computed from it.
                    rt.OperDate = DateTime.Now;
                }
                else
                {
                    // Successful non-money operations report Response 1 with empty card, amount,
                    // reference and memo.
                    rt.Response = 1;
                    rt.CardNo = "";
                    rt.Amount = 0;
                    rt.ReferenceNo = "";
                    rt.PrintFile = objpath;

                    rt.OperID = input.OperID;
                    rt.OperName = input.OperName;
                    rt.Memo = "";
                    rt.MessageText = "";
                }
            }
            else
            {
                // A failed final reply gives the code followed by the reply's text.
                result = retP.resp_chin.Trim();
                rt.MessageText = "交易失败，响应信息：" + is_code + result;
            }
            return rt;
        }

        /// <summary>
        /// 生成指定数量的空格，用于 C++ 交互操作
        /// </summary>
        /// <param name="count">空格数量</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces. A negative count throws ArgumentOutOfRangeException.
            string result = string.Empty.PadLeft(count, ' ');
            return result;
        }
    }
}
