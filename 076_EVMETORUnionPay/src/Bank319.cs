/*
 * Drives a payment terminal through a native library that takes one GBK-encoded JSON request and
 * returns a JSON reply, for card and QR-code sales, voids, refunds, balance queries, receipt
 * printing and settlement. Request turns the shared transaction type into a one-letter code, and
 * CallMeth does the work: it restarts the native session, builds the request from the input and
 * dialog choices, sends it, and reads the two-level result. Scan payments and scan refunds are
 * then polled with status queries until the terminal reports a final state or the operator gives
 * up. On success CallMeth packs the reply's identifiers into Memo, and a later void or refund
 * splits that same Memo to rebuild its request.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Newtonsoft.Json;


namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Adapter that maps the shared BankParm request onto the terminal's JSON protocol; all
    /// transaction work happens in CallMeth, which Request selects by transaction type.
    /// </summary>
    public class Bank319:BankBase
    {
        /// <summary>
        /// Win32 INI reader; with the arguments used below, a missing section or key yields the
        /// empty default, and a value longer than the buffer is cut to fit.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        //初始化sdk
        [DllImport("LandiPos.dll")]
        private static extern int PosProxyInit();
        //释放sdk资源
        [DllImport("LandiPos.dll")]
        private static extern int PosProxyUninit();
        //*进程交易数据*
        [DllImport("LandiPos.dll",CallingConvention = CallingConvention.Cdecl)]
        private static extern int PosProxyDoTrade(byte[] jsonIn, byte[] jsonOut);

        /// <summary>
        /// 读ini
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static string IniReadValue(string Section, string Key, string filepath)
        { 
            // The 255-character buffer caps the value that can be read back.
            StringBuilder temp = new StringBuilder(255);
           
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }


        /// <summary>
        /// 写ini
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Writes always go to bankinfos319.ini beside the executable, whereas IniReadValue
            // takes its path from the caller.
            string filepath = Application.StartupPath + "\\bankinfos319.ini";
            WritePrivateProfileString(Section, Key, Value, filepath);
        }


        public Bank319()
        {
            this.BankCode = "319";
            this.BankName = "中信银行V0.2";

            // Reference numbers are switched off for this adapter in the shared base settings.
            this.NeedRefNo = false;
          

        }

        public override BankParm Request(BankParm input)
        {
            // Each supported type maps to a one-letter code for CallMeth: Pay C, Cancel D, Return
            // R, Query I, both print types P, Settle 0, SignIn A. Any other type gets a fresh
            // BankParm with only a message set and never touches the terminal.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Query://查询卡余额 
                    return CallMeth(input, "I");
                case TransType.PrintLast:
                case TransType.PrintTheTrans://打印交易
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                default:
                    BankParm p1 = new BankParm();
                    p1.MessageText = "没有此接口";
                    return p1;
            }

        }

        /// <summary>
        /// Builds one request for the code chosen in Request, sends it, and turns the reply into a
        /// BankParm. Response stays 0 on every failure path and is set to 1 only in the success
        /// block at the end, so callers can rely on it rather than on MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {

            BankParm bp_out;
            bp_out = new BankParm();
            commonRetParam CommonRetParam = new commonRetParam();
     


  
            string returnmsg = string.Empty;
            bp_out.Response = 0;
            returnmsg = string.Empty;

            string ls_Posid = "", ls_operid = "";
            ls_Posid = input.PosID.Trim();
            ls_operid = input.OperID.Trim();
            string buffer = "c:\\gmc\\print.txt";
            string xmlStrin = Util.Space(1024);
            StringBuilder cfdData = new StringBuilder(Space(1024));
            string j = "";
            string ls_transcode = "";

            int ret;
            ret = 999;
          

            // Releasing first clears any session left from an earlier call before initialising
            // again.
            PosProxyUninit();//释放sdk资源
            ret = PosProxyInit();

            if (ret != 0)
            {
                bp_out.MessageText = "银联接口初始化失败|" + getmsginfo(ret);
                return bp_out;
            }



            string ls_datetime = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            Random random = new Random();
            // Merchant transaction number: a 17-digit local timestamp down to milliseconds
            // followed by Random.Next(99999999), a value from 0 to 99999998 appended without
            // padding, so the total runs from 18 to 25 digits. It is new on each call, so refunds
            // and status queries send this call's number, not the original sale's.
            string outTradeNo = string.Format("{0}{1}", DateTime.Now.ToString("yyyyMMddHHmmssfff"), random.Next(99999999));
            // Filled only for a scan refund, from the saved memo; the scan status query later
            // sends it as orgTxnNo.
            string orderNo = string.Empty;
            switch (ls_transType)
            {
                case "C":
                    // 支付
                    bp_out.TransType = TransType.Pay;
                    // A modal dialog picks the payment method; an empty choice shows a message box
                    // and returns with Response 0 and no message text set.
                    FrmBankchoose159 f43 = new FrmBankchoose159();

                    f43.ShowDialog();
                    string bankType = f43.bankNo;

                    if (string.IsNullOrEmpty(bankType))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return bp_out;
                    }
                    // Only the exact choice string 01银联消费 selects card payment; any other
                    // non-empty choice is sent as a scan payment.
                    if (bankType == "01银联消费"){
                        //刷卡
                        json319saleinfo m = new json319saleinfo(); m.data = new datainfo();m.data.transData = new pay319Info();
                        m.data.transData.isSpecialMerch = "0";
                        // Amount is sent as two-decimal text, e.g. 12.5 becomes 12.50.
                        m.data.transData.amount = input.Amount.ToString("F2"); 
                        m.data.transData.merchantTxnNo = outTradeNo;
                        m.packageName = "com.citicbank.pos"; m.entranceName = "com.citicbank.pos.expose.ExposedActivity"; m.data.transName = "刷卡消费";
                        // ls_transcode records which operation ran; it becomes the first field of
                        // the returned Memo and decides whether the reply is handled as a scan
                        // payment.
                        ls_transcode = "刷卡消费";
                        j = HttpClient.SerializeObject(m);
                    
                    }
                    else{
                        //扫码
                        json319saleinfo m = new json319saleinfo(); m.data = new datainfo();m.data.transData = new pay319Info();
                        m.data.transData.isSpecialMerch = "0";
                        m.data.transData.amount = input.Amount.ToString("F2"); 
                        m.data.transData.merchantTxnNo = outTradeNo;
                        m.packageName = "com.citicbank.pos"; m.entranceName = "com.citicbank.pos.expose.ExposedActivity"; m.data.transName = "扫码支付";
                        ls_transcode = "扫码支付";
                        j = HttpClient.SerializeObject(m);
                      
                    
                    }
                  
                    
                    break;
                case "D":
                case "R":
                    // 撤销 退货
                    bp_out.TransType = TransType.Cancel;
                    // Whole days from the original operation date to today: 0 for the same day, 1
                    // or more for earlier dates, negative when the stored date lies in the future.
                    TimeSpan ts = DateTime.Now.Date - input.OperDate.Date;
                    int dif_day = ts.Days;//两个时间相差天数
                    // The memo is the one this class returns after a successful sale:
                    // transcode/trace-or-order/amount, plus reference, expiry and card number for
                    // card sales, so card reversals need six fields and scan refunds three. For
                    // example 刷卡消费/T/100.00/REF/EXP/CARD gives tnInfos[0] 刷卡消费, [2] 100.00, [3]
                    // REF, [4] EXP and [5] CARD.
                    string[] tnInfos = input.Memo.Split(new char[] { '/' });
                    ls_transcode = tnInfos[0];
                    string yesamout = string.Empty;
                    yesamout = (tnInfos[2]);
                    // A scan original is refunded by its order number whatever its date; card
                    // originals go through the date and amount tests below.
                    if (ls_transcode == "扫码支付")
                    { 
                    
                        orderNo = tnInfos[1];
                        json319saleinfo m = new json319saleinfo(); m.data = new datainfo();m.data.transData = new pay319Info();
                        m.data.transData.isSpecialMerch = "0";
                        m.data.transData.amount = input.Amount.ToString("F2"); m.data.transData.merchantTxnNo = outTradeNo; m.data.transData.isCheckPwd = "0";
                        m.data.transData.orderNo = orderNo;
                        m.packageName = "com.citicbank.pos"; m.entranceName = "com.citicbank.pos.expose.ExposedActivity"; m.data.transName = "扫码退款";
                    
                        j = HttpClient.SerializeObject(m);
                       
                    }
                    else if ((dif_day >= 0) && (dif_day < 1))
                    {
                       
                        // Compares the requested amount with the original amount from the memo;
                        // with an original of 100.00, a request of 100 matches and is voided,
                        // while a request of 40 is refunded.
                        if (input.Amount == Convert.ToDecimal(yesamout))
                        {
                           
                            GLog.WriteLog("当天整单，刷卡撤销：");
                            //撤销
                            json319saleinfo m = new json319saleinfo(); m.data = new datainfo();m.data.transData = new pay319Info();
                            m.data.transData.isSpecialMerch = "0";
                            m.data.transData.amount = input.Amount.ToString("F2"); m.data.transData.merchantTxnNo = outTradeNo; m.data.transData.isCheckPwd = "0";
                            m.data.transData.referenceNo = tnInfos[3];
                            m.data.transData.expDate = tnInfos[4];
                            m.data.transData.cardNo = tnInfos[5];
                            // The original date is sent as four digits, month then day.
                            m.data.transData.txnDate = input.OperDate.ToString("MMdd");
                            m.packageName = "com.citicbank.pos"; m.entranceName = "com.citicbank.pos.expose.ExposedActivity"; m.data.transName = "刷卡撤销";
                           
                            j = HttpClient.SerializeObject(m);
                         
                        }
                        else {
                        
                            GLog.WriteLog("当天整单，刷卡退款：");
                            json319saleinfo m = new json319saleinfo(); m.data = new datainfo();m.data.transData = new pay319Info();
                            m.data.transData.isSpecialMerch = "0";
                            m.data.transData.amount = input.Amount.ToString("F2"); m.data.transData.merchantTxnNo = outTradeNo; m.data.transData.isCheckPwd = "0";
                            m.data.transData.referenceNo = tnInfos[3];
                            m.data.transData.expDate = tnInfos[4];
                            m.data.transData.cardNo = tnInfos[5];
                            m.data.transData.txnDate = input.OperDate.ToString("MMdd");
                            m.packageName = "com.citicbank.pos"; m.entranceName = "com.citicbank.pos.expose.ExposedActivity"; m.data.transName = "刷卡退款";
                       
                            j = HttpClient.SerializeObject(m);
                        }
                        
                        
                    
                    }
                    else {

                        GLog.WriteLog("隔天，刷卡退款：");
                        json319saleinfo m = new json319saleinfo(); m.data = new datainfo();m.data.transData = new pay319Info();
                        m.data.transData.isSpecialMerch = "0";
                        m.data.transData.amount = input.Amount.ToString("F2"); m.data.transData.merchantTxnNo = outTradeNo; m.data.transData.isCheckPwd = "0";
                        m.data.transData.referenceNo = tnInfos[3];
                        m.data.transData.expDate = tnInfos[4];
                        m.data.transData.cardNo = tnInfos[5];
                        m.data.transData.txnDate = input.OperDate.ToString("MMdd");
                        m.packageName = "com.citicbank.pos"; m.entranceName = "com.citicbank.pos.expose.ExposedActivity"; m.data.transName = "刷卡退款";
                       
                        j = HttpClient.SerializeObject(m);
                    }
                  
                    break;
                case "I":
                    // 查询
                    bp_out.TransType = TransType.Query;

                    // The balance query carries no transData, only the operation name.
                    json319saleinfo m1 = new json319saleinfo(); m1.data = new datainfo();
                    m1.packageName = "com.citicbank.pos"; m1.entranceName = "com.citicbank.pos.expose.ExposedActivity"; m1.data.transName = "刷卡信息查询";
                    j = HttpClient.SerializeObject_new(m1);
                    break;
                case "P":
                    {
                        // 查询上笔交易流水或按流水号打印
                        bp_out.TransType = TransType.PrintTheTrans;
                        // An empty reference number asks for the last transaction; otherwise the
                        // number is sent as the original trace, left-padded with zeros to six
                        // digits, e.g. 123 becomes 000123.
                        if (input.ReferenceNo.Trim().Length == 0)
                        { 
                            json319saleinfo m = new json319saleinfo(); m.data = new datainfo();
                            m.packageName = "com.citicbank.pos"; m.entranceName = "com.citicbank.pos.expose.ExposedActivity"; m.data.transName = "刷卡末笔查询";
                            j = HttpClient.SerializeObject(m);
                         
                        }
                        else
                        { 
                            json319saleinfo m = new json319saleinfo(); m.data = new datainfo();  m.data.transData = new pay319Info();
                            m.data.transData.oldTrace = input.ReferenceNo.PadLeft(6, '0');
                            m.packageName = "com.citicbank.pos"; m.entranceName = "com.citicbank.pos.expose.ExposedActivity"; m.data.transName = "刷卡任意打印";
                       
                            j = HttpClient.SerializeObject(m);
                        }
                    }
                    break;
                case "0":
                    // 结算
                    bp_out.TransType = TransType.Settle;

                    json319saleinfo m3 = new json319saleinfo(); m3.data = new datainfo();
                    m3.packageName = "com.citicbank.pos"; m3.entranceName = "com.citicbank.pos.expose.ExposedActivity"; m3.data.transName = "结算";
                    j = HttpClient.SerializeObject(m3);
                    break;

                // SignIn arrives here as A and, like any unknown code, ends the call with the
                // no-such-type message before any request is sent.
                case "A":
                default:
                    bp_out.MessageText = "没有此交易类型";
                    return bp_out;
            }
          

            try
            {
                // The print file path is cleared before the trade and handed back as PrintFile on
                // success.
                if (File.Exists(buffer))
                {

                    File.Delete(buffer);
                }

         
                GLog.WriteLog("请求" + j);
                // The request is GBK-encoded, and the reply is decoded the same way from the whole
                // 1024-byte buffer.
                byte[] byteIn = System.Text.Encoding.GetEncoding("GBK").GetBytes(j);
                byte[] byteOut = new byte[1024];
                // A nonzero return releases the session and returns the translated code text;
                // exceptions from encoding or the native call are caught below and reported as a
                // connection failure.
                ret = PosProxyDoTrade(byteIn, byteOut);
                if (ret != 0)
                { 
                   PosProxyUninit();
                    bp_out.MessageText=getmsginfo(ret);
                    GLog.WriteLog("接口返回" + bp_out.MessageText);


                    return bp_out;
                }
                xmlStrin = System.Text.Encoding.GetEncoding("GBK").GetString(byteOut, 0, byteOut.Length);
                GLog.WriteLog("返回" + xmlStrin.ToString());



            }
            catch (Exception ex)
            {
                string s_msg = "连接银联pos失败:" + ex.Message;
                bp_out.MessageText = s_msg;
                return bp_out;
            }

            // A null parse result ends the call with a data-error message; otherwise the outer
            // resultCode must be 0 and the inner data.resultCode must be AAAAAAA.
            json319retinfo rec = JsonConvert.DeserializeObject<json319retinfo>(xmlStrin.ToString());
            if (rec == null)
            {
                bp_out.MessageText = "返回数据异常";
                return bp_out;
            }

            int resultCode = rec.resultCode;
            string resultCode_1 = "";
            bool tpresult = false;
            bool trs = false;
            TransData trndt = new TransData();
            string s_msg1 = "";
                    #region  返回处理
            // resultCode = 0 时，data.resultCode 为 AAAAAAA 表示成功，其它失败。
            if (resultCode == 0)
            {
                // 交易成功 上送 响应码， 交易状态  STT 
               resultCode_1=  rec.data.resultCode;
               // For a scan payment, AAAAAAA only means the order was accepted; the STT field of
               // the inner transData, itself a JSON string, decides between still in progress (01,
               // or 04, handled the same way), done (02), and failure for any other value.
               if (resultCode_1 == "AAAAAAA" && ls_transcode == "扫码支付")
               {
              
                   trndt = JsonConvert.DeserializeObject<TransData>(rec.data.transData);
                   if (trndt.STT == "01" || trndt.STT == "04")//01 交易中
                   {
                       // tpresult means keep polling; trs means final success, and both are read
                       // again after the polling loop.
                       tpresult = true;
                   }
                   else if (trndt.STT == "02")//02成功 
                   {
                       tpresult = false;
                       trs = true;
                   }
               
                   else{
                       s_msg1 = (rec.data.resultMsg ?? "").Trim();

                       bp_out.MessageText = "交易失败，响应码：" + resultCode_1 + s_msg1;
                       return bp_out;
                     
                   }

               }
               else if (resultCode_1 == "AAAAAAA" && ls_transcode != "扫码支付")
               {
                   trndt = JsonConvert.DeserializeObject<TransData>(rec.data.transData);
                   trs = true;
               }
               else
               {
                   s_msg1 = (rec.data.resultMsg ?? "").Trim();

                   bp_out.MessageText = "交易失败，响应码：" + resultCode_1 + s_msg1;
                   return bp_out;
                  
               }
               
            }
            else
            {
                 // The outer failure message uses only the outer resultMsg, since data is not
                 // inspected here.
                 s_msg1 = (rec.resultMsg ?? "").Trim();

                bp_out.MessageText = "交易失败，响应码：" + s_msg1;
                return bp_out;
            }

            // Polling covers scan payments and scan refunds, because a refund keeps the original's
            // 扫码支付 transcode from the memo.
            if (ls_transcode == "扫码支付")
            {
                if (ls_transType=="C" ||ls_transType=="D"|| ls_transType=="R")
                {
                    // Each round waits 500 ms and then asks the operator in a modal dialog; 否
                    // stops with a cancel message and Response 0, and the message box tells the
                    // operator the terminal's own result prevails. Otherwise a status query by
                    // merchantTxnNo, plus orgTxnNo for refunds, is sent and its STT judged as
                    // before; the loop ends only on 02 or by returning.
                    while (tpresult)
                    {
                        System.Threading.Thread.Sleep(500);

                        dotNetPOS.FrmBankSelectquery305 f43 = new dotNetPOS.FrmBankSelectquery305();

                        f43.ShowDialog();
                      
                        string bankType = f43.bankNo;
                        if (bankType == "否")
                        {
                            bp_out.MessageText = "银行卡类取消交易";
                            GLog.WriteLog(bp_out.MessageText );
                            MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                          
                            return bp_out;
                        }

                            json319saleinfo m = new json319saleinfo(); m.data = new datainfo(); m.data.transData = new pay319Info();
                            if (ls_transType == "C")
                            {
                                m.data.transData.merchantTxnNo = outTradeNo;
                            }else{
                                m.data.transData.merchantTxnNo = outTradeNo;
                                m.data.transData.orgTxnNo = orderNo;
                            }
                            m.packageName = "com.citicbank.pos"; m.entranceName = "com.citicbank.pos.expose.ExposedActivity"; m.data.transName = "扫码流水查询";
                            j = HttpClient.SerializeObject(m);

                            GLog.WriteLog("扫码流水查询请求" + j);
                            byte[] byteIn2 = System.Text.Encoding.GetEncoding("GBK").GetBytes(j);
                            byte[] byteOut2 = new byte[1024];
                            ret = PosProxyDoTrade(byteIn2, byteOut2);
                            if (ret != 0)
                            {
                                PosProxyUninit();
                                bp_out.MessageText = getmsginfo(ret);
                                GLog.WriteLog("接口返回" + bp_out.MessageText);


                                return bp_out;
                            }
                            xmlStrin = System.Text.Encoding.GetEncoding("GBK").GetString(byteOut2, 0, byteOut2.Length);
                            GLog.WriteLog("扫码流水查询返回" + xmlStrin);

                            rec = JsonConvert.DeserializeObject<json319retinfo>(xmlStrin.ToString());
                            // An unparsable status reply keeps the loop going rather than failing
                            // the call.
                            if (rec == null)
                            {
                               tpresult = true;
                            }
                            else
                            {
                            resultCode = rec.resultCode;
                            if (resultCode == 0)
                            {
                                // 交易成功 上送 响应码， 交易状态  STT 
                                resultCode_1 = rec.data.resultCode;
                                if (resultCode_1 == "AAAAAAA")
                                {

                                    trndt = JsonConvert.DeserializeObject<TransData>(rec.data.transData);
                                    if (trndt.STT == "01" || trndt.STT == "04")//01 交易中
                                    {
                                        tpresult = true;
                                    }
                                    else if (trndt.STT == "02")//02成功 
                                    {
                                        tpresult = false;
                                        trs = true;

                                    }else{
                                        tpresult = false;
                                        s_msg1 = (rec.data.resultMsg ?? "").Trim();

                                        bp_out.MessageText = "交易失败，响应码：" + s_msg1;
                                        return bp_out;
                                    }
                                    


                                }
                                else
                                {
                                    tpresult = false;
                                    s_msg1 = (rec.data.resultMsg ?? "").Trim();

                                    bp_out.MessageText = "交易失败，响应码：" + s_msg1;
                                    return bp_out;

                                }

                            }
                            else
                            {
                                tpresult = false;
                                s_msg1 = (rec.resultMsg ?? "").Trim();

                                bp_out.MessageText = "交易失败，响应码：" + s_msg1;
                                return bp_out;
                            }
                            }
                    }

                }
            }
            #endregion
           

          

            // Response 1 marks success; the fields filled depend on whether money moved.
            if (resultCode_1 == "AAAAAAA" && trs != false)
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_card = "";
                    // The amount rounded to two decimals becomes the memo's third field, which a
                    // later void or refund compares with its requested amount.
                    string ls_settle_key = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                    string ls_cardno = "";
             
                    if (ls_transcode == "刷卡消费")
                    {
                        // Only a card sale takes the card number from the reply; every other
                        // operation, and a reply without one, gets the fixed all-nines value.
                        ls_cardno = trndt.cardNo ?? "";
                    }
                    if (ls_cardno.Length == 0) { ls_cardno = "9999999999999999999"; }
                    // Card numbers of 20 or more characters are cut to their first 20 and trimmed.
                    if (ls_cardno.Length >= 20)
                    {
                        ls_cardno = ls_cardno.Substring(0, 20).Trim();
                    }
                    string pszTraceno = "";
                    string pszReferno = "";
                    string pszexpdata = "";
                    string pszcardno = "";
                    // Memo layout read back by the void and refund branch: scan gives
                    // transcode/order/amount, card gives
                    // transcode/trace/amount/reference/expiry/card, each reply field trimmed and
                    // null turned into empty.
                    if (ls_transcode == "扫码支付")
                    {
                        pszTraceno = trndt.ORDERNO ?? "";
                        ls_card = ls_transcode + "/" + pszTraceno + "/" + ls_settle_key;
                    }
                    else
                    {

                        pszTraceno = (trndt.traceNo ?? "").Trim();
                        pszReferno = (trndt.referenceNo ?? "").Trim();
                        pszexpdata = (trndt.expDate ?? "").Trim();
                        pszcardno = (trndt.cardNo ?? "").Trim();
                        ls_card = ls_transcode + "/" + pszTraceno + "/" + ls_settle_key + "/" + pszReferno + "/" + pszexpdata + "/" + pszcardno;

                    }
                    bp_out.Response = 1;
                    bp_out.CardNo = ls_cardno;
                    bp_out.Amount = input.Amount;
                    bp_out.ReferenceNo = "123456";
                    bp_out.PrintFile = buffer;
                    bp_out.OperID = input.OperID;
                    bp_out.OperName = input.OperName;
                    bp_out.Memo = ls_card;
                    bp_out.MessageText = "";
                }
                else
                {
        
                    // Query, print and settlement succeed with no card, amount or memo.
                    bp_out.Response = 1;
                    bp_out.CardNo = "";
                    bp_out.Amount = 0;
                    bp_out.ReferenceNo = "";
                    bp_out.PrintFile = buffer;
                    bp_out.OperID = input.OperID;
                    bp_out.OperName = input.OperName;
                    bp_out.Memo = "";
                    bp_out.MessageText ="";
                

                }

            }
            else
            {
                s_msg1 = (rec.resultMsg ?? "").Trim();
                string s_msg2 = (rec.data.resultMsg ?? "").Trim();
                bp_out.MessageText = "交易失败，响应码：" + resultCode_1 + s_msg1 + s_msg2;

            }

            return bp_out;
        }
        /// <summary>
        /// Returns count spaces, e.g. 3 gives three blanks and 0 the empty string; a negative count
        /// makes PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }
        /// <summary>
        /// Keeps the last num characters, e.g. 123456789 with 4 gives 6789; a string no longer than
        /// num comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int begin = 0;
            if (str.Length > num)
            {
                begin = str.Length - num;
                str = str.Substring(begin, num);
            }
            return str;
        }


        /// <summary>
        /// Maps the native library's negative return codes to text; -13 and -14 extend the list
        /// above, and every other code, positive ones included, falls back to 其它错误, the same text
        /// as -11.
        /// </summary>
        public static string getmsginfo(int li_ret)
        {
            //-1	传入参数错误
            //-2	打开串口错误
            //-3	进程未启动
            //-4	进程忙
            //-5	超时
            //-6	串口发送错误
            //-7	串口接收错误
            //-8	网络发送错误
            //-9	网络接收错误
            //-10	序号错误
            //-11	其它错误
            //-12	数据包错误，不够长等
            string ls_msgdate = "";
			int ret = li_ret;
            switch (ret)
            {
                case -1:
                    ls_msgdate="传入参数错误";
                    break;
                case -2:
                    ls_msgdate="打开串口错误";
                    break;
                case -3:
                    ls_msgdate = "进程未启动";
                    break;
                case -4:
                    ls_msgdate = "进程忙";
                    break;
                case -5:
                    ls_msgdate = "超时";
                    break;
                case -6:
                    ls_msgdate = "串口发送错误";
                    break;
                case -7:
                    ls_msgdate = "串口接收错误";
                    break;
                case -8:
                    ls_msgdate = "网络发送错误";
                    break;
                case -9:
                    ls_msgdate = "网络接收错误";
                    break;
                case -10:
                    ls_msgdate = "序号错误";
                    break;
                case -11:
                    ls_msgdate = "其它错误";
                    break;
                case -12:
                    ls_msgdate = "数据包错误,不够长等";
                    break;
                case -13:
                    ls_msgdate = "配置文件读取错误";
                    break;
                case -14:
                    ls_msgdate = "POS未就绪";
                    break;
                default:
                    ls_msgdate = "其它错误";
                    break;
            }
            return ls_msgdate;

        }

        /// <summary>
        /// Request envelope: the two name fields address the terminal application's entry point,
        /// and data carries the operation.
        /// </summary>
        public class json319saleinfo
        {

            public string packageName { get; set; }
            public string entranceName { get; set; }
            public datainfo data { get; set; }
        }

    
        /// <summary>
        /// transName selects the terminal operation, e.g. 刷卡消费 or 扫码流水查询; transData stays null for
        /// the balance, last-transaction and settlement requests.
        /// </summary>
        public class datainfo
        {

            public pay319Info transData { get; set; }
            public string transName { get; set; }
    
        }


        /// <summary>
        /// Parameters for every operation in one class; each request fills only the fields it
        /// needs, such as oldTrace for printing or orderNo and orgTxnNo for scan refunds and status
        /// queries.
        /// </summary>
        public class pay319Info
        {
            public string isSpecialMerch { get; set; }
            public string amount { get; set; }
            public string merchantTxnNo { get; set; }

            public string isCheckPwd { get; set; }
            public string oldTrace { get; set; }
            public string referenceNo { get; set; }

            public string cardNo { get; set; }

            public string expDate { get; set; }

            public string txnDate { get; set; }
            public string orderNo { get; set; }
            public string orgTxnNo { get; set; }
        }

        /// <summary>
        /// Parsed from the reply's inner transData string; CallMeth reads STT and ORDERNO for scan
        /// payments and traceNo, referenceNo, expDate and cardNo for card operations.
        /// </summary>
        public class TransData
        {     
            public string transName { get; set; }
            
            public string merchantId { get; set; }
            public string merchantName { get; set; }
            public string amount { get; set; }
            public string traceNo { get; set; }
            public string referenceNo { get; set; }
            public string cardNo { get; set; }
            public string type { get; set; }
            public string issue { get; set; }
            public string batchNo { get; set; }
            
            public string terminalId { get; set; }
           
            public string txnDate { get; set; }
            public string txnTime { get; set; }
            public string authCode { get; set; }
            public string expDate { get; set; }
            public string cardType { get; set; }
            public string mchno { get; set; }
            public string STT { get; set; }
            public string ORDERNO { get; set; }
        }

        /// <summary>
        /// Inner reply: resultCode AAAAAAA marks success, resultMsg explains a failure, and
        /// transData is a JSON string rather than an object, so it is parsed a second time into
        /// TransData.
        /// </summary>
        public class Data
        {
            public string resultMsg { get; set; }
            public string resultCode { get; set; }
         
            public string transData { get; set; }          
            public string transName { get; set; }
            public int tranResultCode { get; set; }
    
        }

        /// <summary>
        /// Outer reply; resultCode 0 lets CallMeth go on to inspect data, while any other value
        /// fails the call with resultMsg.
        /// </summary>
        public class json319retinfo
        {
            public int resultCode { get; set; }
            public string resultMsg { get; set; }

            public Data data { get; set; }
        }

    }
}
