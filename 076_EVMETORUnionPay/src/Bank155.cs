/*
 * Runs pay, cancel and return transactions for a point-of-sale client against an HTTP form-post
 * service whose settings live in bankinfos.ini beside the executable. Request turns the
 * transaction type into a one-letter code and hands it to CallMeth. CallMeth loads keys and URLs
 * from the ini file, reuses a token saved for the current day or fetches and saves a new one, then
 * posts one transaction form to the second URL. A sale reads its pay code from a dialog, while a
 * cancel or return reuses the order number kept in the earlier sale's Memo and sends the amount
 * negated. Both resend the same order while the service reports status "300", and on success fill
 * the output BankParm and call WritePrintFiles to write BankPrint.txt. The nested classes are the
 * JSON shapes Newtonsoft.Json deserializes the replies into.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net.Cache;
using System.Web;
using Newtonsoft.Json;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Reports bank code "155" and sets NeedRefNo to false, so callers supply no reference number;
    /// a whole transaction runs inside one synchronous CallMeth call that blocks the calling thread
    /// on HTTP calls, modal dialogs and sleeps.
    /// </summary>
    public class Bank155 : BankBase
    {
        /// <summary>
        /// Win32 ini access from kernel32; bankinfos.ini in the startup folder holds every setting
        /// this class reads and also the cached token and its day.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        public Bank155()
        {
            BankCode = "155";
            BankName = "第三方支付接口";
            NeedRefNo = false;
        }

        /// <summary>
        /// Reads one key into a 255-character buffer; a missing file, section or key yields the
        /// empty default, and a longer value comes back cut to the buffer size. The count the API
        /// returns is dropped, so an empty value and a missing key look the same to callers.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        /// <summary>
        /// Always targets bankinfos.ini under the startup path, unlike IniReadValue, which takes
        /// the path as an argument; the API adds the section or key if absent, and its result is
        /// ignored.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value,System.Windows.Forms.Application.StartupPath + "\\" + "bankinfos.ini");
        }

        /// <summary>
        /// Property names match the ini keys appKey and appSecret that are sent as the token
        /// request form.
        /// </summary>
        public class info
        {
            public string appKey
            {
                get;
                set;
            }
            public string appSecret
            {
                get;
                set;
            }
         
        }

        /// <summary>
        /// Token reply: statustype is compared with the integer 200, and data carries the token
        /// string on success; returnparams maps to an empty class, so Newtonsoft.Json drops
        /// whatever the server sends there.
        /// </summary>
        public class retinfo
        {
            public dataretinfo returnparams
            {
                get;
                set;
            }
            public string data
            {
                get;
                set;
            }
            public int statustype
            {
                get;
                set;
            }
            public string errormsg
            {
                get;
                set;
            }

        }

        public class dataretinfo
        {
        }

        /// <summary>
        /// Pay maps to "C", Cancel to "D" and Return to "R"; CallMeth handles "D" and "R" on one
        /// shared path. Any other type gets a fresh BankParm carrying only a message, without
        /// reading config or touching the network.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            BankParm bpIn;
            switch (input.TransType)
            {
                case TransType.Pay:
                    {
                        return CallMeth(input, "C");
                    }
                case TransType.Cancel:
                    {
                        return CallMeth(input, "D");
                    }
                case TransType.Return:
                    {
                        return CallMeth(input, "R");
                    }
                default:
                    {
                        bpIn = new BankParm();
                        bpIn.MessageText = "没有此接口";
                        break;
                    }
            }
            return bpIn;
        }

        public class cardinfo
        {
            public string number
            {
                get;
                set;
            }
            public string macId
            {
                get;
                set;
            }
            public string orgId
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Transaction reply with two status levels: the outer integer statustype says whether the
        /// call was accepted, and data holds a nested result whose string statustype gives the
        /// payment outcome. CallMeth needs outer 200 and inner "200" for success.
        /// </summary>
        public class retcardinfo
        {
            public dataretcardinfo returnparams
            {
                get;
                set;
            }
            public dataretcardinfo1 data
            {
                get;
                set;
            }

            public int statustype
            {
                get;
                set;
            }
            public string errormsg
            {
                get;
                set;
            }

        }

        public class dataretcardinfo
        {
        }

        /// <summary>
        /// Nested result: the string statustype is compared with "200" for success and "300" for
        /// keep polling, and errormsg is appended to failure messages.
        /// </summary>
        public class dataretcardinfo1
        {
            public dataretcardinfo11 data
            {
                get;
                set;
            }
           
            public string errormsg
            {
                get;
                set;
            }
            public string statustype
            {
                get;
                set;
            }

        }

        /// <summary>
        /// CallMeth does not read paytype; the pay type it prints comes from the pay code prefix
        /// instead.
        /// </summary>
        public class dataretcardinfo11
        {
            public string paytype
            {
                get;
                set;
            }
           

        }
        /// <summary>
        /// Runs one transaction end to end. Response starts at 0 and only the two success paths set
        /// it to 1; every other exit leaves 0, with the reason in a message box or MessageText.
        /// Exceptions from file, HTTP and JSON calls are rethrown to the caller.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bpOut = new BankParm();
            bpOut.Response = 0;

            // Pads terminal and operator IDs to 20 characters with Space; an ID longer than 20
            // after trimming gives Space a negative count and PadLeft throws
            // ArgumentOutOfRangeException, before the try block.
            string ls_posno = string.Concat(input.PosID.Trim(), Space(20 - input.PosID.Trim().Length));
            string ls_OperID = string.Concat(input.OperID.Trim(), Space(20 - input.OperID.Trim().Length));

            //默认的文件名:BankPrint.txt
            string ls_batchno = "";     //批次号.需要批次号联查  
            // Relative name, resolved against the current working directory, whereas bankinfos.ini
            // is looked up under the startup path; WritePrintFiles writes to the same relative
            // name.
            string PrintFileName = "BankPrint.txt";
            string ls_FilePath = "";

            // ls_host_url1 receives the appKey value, not a URL: it is sent as the appKey form
            // field, starts every order number and is printed as the merchant number.
            string ls_host_url1 = "";
            string ls_appsecret = "";
            string ls_host_url2 = "";
            string ls_host_url3 = "";
            string ls_token = "";
            string ls_tokentime = "";//设置有效期
            string ls_posno2 = "";
            string ls_operid = "";
            string ls_opername = "";
            string ls_vd = "";
            #region 删除打印文件.如果存在的时候
            // Removes any receipt left by an earlier transaction, so a run that ends without
            // success leaves no BankPrint.txt behind.
            if (System.IO.File.Exists(PrintFileName))
            {
                System.IO.File.Delete(PrintFileName);
            }
            #endregion
            try
            {
                ls_FilePath = System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini";
                // Without the ini file the method returns at once with Response 0; nothing is
                // fetched or posted.
                if (System.IO.File.Exists(ls_FilePath))
                {
                    ls_host_url1 = IniReadValue("info", "appKey", ls_FilePath);
                    ls_appsecret = IniReadValue("info", "appSecret", ls_FilePath);

                    // URL1 is the token endpoint and URL2 the transaction endpoint for sales and
                    // refunds alike.
                    ls_host_url2 = IniReadValue("info", "URL1", ls_FilePath);
                    ls_host_url3 = IniReadValue("info", "URL2", ls_FilePath);

                    // The cached token and the yyyyMMdd day on which it was saved.
                    ls_token = IniReadValue("info", "token", ls_FilePath);
                    ls_tokentime = IniReadValue("info", "tokentime", ls_FilePath);

                    // posno, operid and opername from the ini file fill every transaction form,
                    // rather than the caller's PosID and OperID.
                    ls_posno2 = IniReadValue("info", "posno", ls_FilePath);
                    ls_operid = IniReadValue("info", "operid", ls_FilePath);
                    ls_opername = IniReadValue("info", "opername", ls_FilePath);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("无接口配置文件bankinfos.ini!");
                    return bpOut;
                }

                // Today as yyyyMMdd with month and day padded to two digits, e.g. month 5 becomes
                // "05".
                ls_vd = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');

                // A saved token is reused only if both values are present and the saved day equals
                // today, so the first transaction of each calendar day fetches a new one; the
                // token is not otherwise checked before use.
                if (string.IsNullOrEmpty(ls_token) || string.IsNullOrEmpty(ls_tokentime) || ls_tokentime!=ls_vd)
                {
                    // Cleared first so that a token reply without a usable token leaves it empty
                    // and the check after the try block stops the transaction.
                    ls_token = "";
                    HttpWebRequest request2 = WebRequest.Create(ls_host_url2) as HttpWebRequest;
                    request2.Method = "POST";
                    request2.KeepAlive = true;
                    request2.ContentType = "application/x-www-form-urlencoded";
                    StringBuilder reqContent2 = new StringBuilder();
                    int count2 = 0;
                    Dictionary<String, String> prop2 = new Dictionary<String, String>();
                    // Pairs are joined as key=value with '&', and each value is URL encoded.
                    prop2.Add("appKey", ls_host_url1);
                    prop2.Add("appSecret", ls_appsecret);
                    
                    foreach (KeyValuePair<String, String> pair in prop2)
                    {
                        if (count2 > 0)
                        {
                            reqContent2.Append("&");
                        }
                        reqContent2.AppendFormat("{0}={1}", pair.Key, Uri.EscapeDataString(pair.Value ?? ""));
                        count2++;
                    }
                    // The escaped form is pure ASCII, so its UTF-8 bytes match its characters one
                    // for one.
                    byte[] requestBytes2 = System.Text.Encoding.UTF8.GetBytes(reqContent2.ToString());
                    using (Stream requestStream2 = request2.GetRequestStream())
                    {
                        requestStream2.Write(requestBytes2, 0, requestBytes2.Length);
                        requestStream2.Close();
                    }
                    GLog.WriteLog("appKey=" + ls_host_url1);
                    // GetResponse throws WebException for an HTTP error status or a failed
                    // connection; the catch rethrows it, so the caller gets an exception rather
                    // than a BankParm.
                    HttpWebResponse response2 = request2.GetResponse() as HttpWebResponse;
                    Stream responseStream2 = response2.GetResponseStream();
                    string responseStr2 = "";
                    using (StreamReader responseReader = new StreamReader(responseStream2))
                    {
                        responseStr2 = responseReader.ReadToEnd();
                    }

                    GLog.WriteLog(responseStr2.ToString());
                    
                    // DeserializeObject returns null for an empty body and throws for text that is
                    // not valid JSON.
                    Bank155.retinfo square = JsonConvert.DeserializeObject<Bank155.retinfo>(responseStr2.ToString());
                    if (square != null)
                    {
                        // Saves the token with today's day so later calls on the same day skip
                        // this request; a non-null reply with any other status, or with empty
                        // data, leaves ls_token empty and falls through to the failure check
                        // below.
                        if (square.statustype == 200 && !string.IsNullOrEmpty(square.data))
                        {
                            //保存access_token
                            IniWriteValue("info", "token", square.data);
                            IniWriteValue("info", "tokentime", ls_vd);
                            ls_token = square.data;
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("获取token失败!");
                        return bpOut;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Reached with an empty token when the token reply had a status other than 200 or
            // carried no data.
            if (string.IsNullOrEmpty(ls_token))
            {
                System.Windows.Forms.MessageBox.Show("获取token失败!");
                return bpOut;
            }
            switch (ls_transType)
            {
                case "C":
                    {
                        bpOut.TransType = TransType.Pay;
                        try
                        {

                            // Counts status "300" replies; the polling loop uses it to decide
                            // between a plain wait and asking the user.
                            int icnt = 0;
                            //确认交易码
                            dotNetPOS.FrmBankchoose155 frm = new dotNetPOS.FrmBankchoose155();
                            // Modal dialog; bankNo is read after it closes, and an empty value
                            // means the user cancelled, so nothing is posted.
                            frm.ShowDialog();
                            string bankno = frm.bankNo;
                            frm.Dispose();
                            if (string.IsNullOrEmpty(bankno))
                            {
                                System.Windows.Forms.MessageBox.Show("已取消交易！");
                                return bpOut;
                            }
                            string str_paycode = "";
                            // Only input starting with "POS" is split on '/', and its second field
                            // becomes the pay code. For any other input, or a pay code shorter
                            // than two characters, the sale ends with a message.
                            if (bankno.StartsWith("POS", StringComparison.Ordinal))
                            {
                                string[] strvalue = bankno.Split('/');
                                str_paycode = strvalue[1];
                            }
                            if (str_paycode.Length < 2)
                            {
                                System.Windows.Forms.MessageBox.Show("付款码无效！");
                                return bpOut;
                            }
                            string str_paytype = "";
                            // Picks a type from the first two digits: "10" to "15" give "wxpay",
                            // "28" gives "alipay", "62" gives "cloudpay", e.g. "134…" gives
                            // "wxpay". Any other prefix leaves the type empty and the request is
                            // still sent.
                            if (str_paycode.Substring(0, 2) == "10" || str_paycode.Substring(0, 2) == "11" || str_paycode.Substring(0, 2) == "12" || str_paycode.Substring(0, 2) == "13" || str_paycode.Substring(0, 2) == "14" || str_paycode.Substring(0, 2) == "15")
                            {
                                str_paytype = "wxpay";
                            }
                            else if (str_paycode.Substring(0, 2) == "28")
                            {
                                str_paytype = "alipay";
                            }
                            else if (str_paycode.Substring(0, 2) == "62")
                            {
                                str_paytype = "cloudpay";
                            }
                            // Date as yyyyMMdd and the seconds since midnight padded to five
                            // digits, e.g. 09:05:07 gives 9*3600+5*60+7 = 32707 and 00:01:40 gives
                            // 100, written "00100"; the largest value, 86399, still fits five
                            // digits.
                            string v_d = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
                            int v_t = 0;
                            v_t = v_t + System.DateTime.Now.Hour * 3600;
                            v_t = v_t + System.DateTime.Now.Minute * 60;
                            v_t = v_t + System.DateTime.Now.Second;

                            // Order number = appKey + ini posno + day + seconds, unique per
                            // terminal only to the second. It is built once, outside the loop, so
                            // every poll resends the same ordercode.
                            string ls_orderno = ls_host_url1 + ls_posno2 + v_d + v_t.ToString("00000");


                            // Each pass posts the whole sale form again; the loop is left only
                            // through a return: success, a failure status, a null reply, the user
                            // stopping the query, or an exception.
                            while (true)
                            {
                                // A new HttpWebRequest is made on each pass because one request
                                // object cannot be sent twice.
                                HttpWebRequest request3 = WebRequest.Create(ls_host_url3) as HttpWebRequest;
                                request3.Method = "POST";
                                request3.KeepAlive = true;
                                request3.ContentType = "application/x-www-form-urlencoded";
                                // The token travels in the YD_TOKEN header, not in the form.
                                request3.Headers.Add("YD_TOKEN", ls_token);
                                //参数
                                StringBuilder reqContent = new StringBuilder();
                                int count = 0;
                                Dictionary<String, String> prop = new Dictionary<String, String>();
                                prop.Add("orgId", "0");
                                prop.Add("scalesCode", ls_posno2);
                                prop.Add("opeId", ls_operid);
                                prop.Add("opeName",ls_opername);
                                prop.Add("opeCode",ls_operid);
                                prop.Add("paycode", str_paycode);
                                // Amount with two decimals, e.g. 12.5 is sent as "12.50".
                                prop.Add("amount", input.Amount.ToString("0.00"));
                                prop.Add("ordercode", ls_orderno);
                                // timestamp carries the order number, not a separate time value.
                                prop.Add("timestamp", ls_orderno);

                                foreach (KeyValuePair<String, String> pair in prop)
                                {
                                    if (count > 0)
                                    {
                                        reqContent.Append("&");
                                    }
                                    reqContent.AppendFormat("{0}={1}", pair.Key, Uri.EscapeDataString(pair.Value ?? ""));
                                    count++;
                                }
                                byte[] requestBytes = System.Text.Encoding.UTF8.GetBytes(reqContent.ToString());
                                GLog.WriteLog("消费请求:" + reqContent.ToString());
                                request3.ContentLength = requestBytes.Length;
                                using (Stream requestStream = request3.GetRequestStream())
                                {
                                    requestStream.Write(requestBytes, 0, requestBytes.Length);
                                    requestStream.Close();
                                }
                                // An HTTP error status throws WebException here and leaves the
                                // loop through the catch.
                                HttpWebResponse response3 = request3.GetResponse() as HttpWebResponse;
                                Stream responseStream = response3.GetResponseStream();
                                string responseStr3 = "";
                                using (StreamReader responseReader = new StreamReader(responseStream))
                                {
                                    responseStr3 = responseReader.ReadToEnd();
                                    GLog.WriteLog("消费返回:" + responseStr3.ToString());
                                }

                                Bank155.retcardinfo des = JsonConvert.DeserializeObject<Bank155.retcardinfo>(responseStr3.ToString());

                                if (des != null)
                                {
                                    // The outer status must be the integer 200 before the nested
                                    // result is read; any other value ends the sale with that
                                    // status and errormsg in MessageText.
                                    if (des.statustype == 200)
                                    {
                                        if (des.data.statustype == "200")
                                        {
                                            // Only success path of the sale: Response 1, a fixed
                                            // card number of twenty nines, and ReferenceNo from
                                            // ls_batchno, which stays empty in this method.
                                            bpOut.Response = 1;
                                            bpOut.CardNo = "99999999999999999999";
                                            bpOut.Amount = input.Amount;
                                            bpOut.ReferenceNo = ls_batchno;
                                            bpOut.PrintFile = PrintFileName;
                                            bpOut.OperID = input.OperID;
                                            bpOut.OperName = input.OperName;

                                            // Replaces the type code with its display label; an
                                            // empty type stays empty.
                                            if (str_paytype == "wxpay")
                                            {
                                                str_paytype = "微信";
                                            }
                                            else if (str_paytype == "alipay")
                                            {
                                                str_paytype = "支付宝";
                                            }
                                            else if (str_paytype == "cloudpay")
                                            {
                                                str_paytype = "云闪付";
                                            }

                                            // Memo becomes "order/label/"; a later cancel or
                                            // return splits it on '/' to find the order, and
                                            // WritePrintFiles splits it for the receipt.
                                            bpOut.Memo = ls_orderno + "/" + str_paytype+"/";
                                            bpOut.MessageText = "";
                                            // Response stays 1 even when the receipt write fails;
                                            // PrintFile was already set above.
                                            if (WritePrintFiles(input, bpOut.Memo)) { bpOut.PrintFile = "BankPrint.txt"; }

                                            return bpOut;

                                        }
                                        else
                                        {
                                            // Status "300" keeps polling: the first ten such
                                            // replies wait 2.5 s each, about 25 s in all, and from
                                            // the eleventh on a query dialog is shown before each
                                            // further 1 s wait.
                                            if (des.data.statustype == "300")
                                            {
                                                if (icnt >= 10)
                                                {
                                                    dotNetPOS.FrmBankSelectquery0981 query = new dotNetPOS.FrmBankSelectquery0981();
                                                    query.ShowDialog();
                                                    string str_bankno = query.bankNo;

                                                    // "否" from the dialog stops polling and returns
                                                    // Response 0 with a message that the actual result
                                                    // prevails, since the order was already sent.
                                                    if (str_bankno == "否")
                                                    {
                                                        bpOut.MessageText = "交易失败,响应码(交易过程中取消查询),交易结果以实际为准.";
                                                        GLog.WriteLog(bpOut.MessageText);
                                                        return bpOut;
                                                    }
                                                    else
                                                    {
                                                        icnt += 1;
                                                        System.Threading.Thread.Sleep(1000);
                                                    }
                                                }
                                                else
                                                {
                                                    icnt += 1;
                                                    System.Threading.Thread.Sleep(2500);
                                                }
                                            }
                                            else
                                            {
                                                // Any other inner status fails at once, with the
                                                // inner code and errormsg appended to the message.
                                                bpOut.MessageText = "交易失败,响应码：" + des.data.statustype.ToString() + des.data.errormsg;
                                                return bpOut;
                                            }
                                        }
                                    }
                                    else
                                    {

                                        bpOut.MessageText = "交易失败,响应码：" + des.statustype + des.errormsg;
                                        return bpOut;
                                    }
                                }
                                else
                                {
                                    // A null deserializer result, e.g. from an empty body, ends
                                    // the sale.
                                    bpOut.MessageText = "交易失败,响应码：" + "无数据返回.";
                                    return bpOut;
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }

                    }
                // Cancel and return share one path and both report TransType.Cancel; they depend
                // on the Memo written by a successful sale.
                case "R":
                case "D":
                    {
                        bpOut.TransType = TransType.Cancel;

                        DateTime dtNow = DateTime.Now.Date;
                        DateTime dtPay = input.OperDate.Date;

                        string odate = dtPay.Year.ToString() + dtPay.Month.ToString().PadLeft(2, '0') + dtPay.Day.ToString().PadLeft(2, '0');

                        TimeSpan ts = dtNow - dtPay;
                        int ldays = ts.Days;
                        bpOut.TransType = TransType.Cancel;
                        // Turns off the cross-thread check for every Windows Forms control in the
                        // process, not just for this call, and it stays off afterwards.
                        System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                        int porgno;
                        porgno = Convert.ToInt32(input.Amount * 100);
                        porgno.ToString().PadLeft(12, '0');

                        // Splits a Memo of the form "order/label/": field 0, the sale's order
                        // number, is sent as paycode, and field 1 is taken as the pay type.
                        string[] strdel = input.Memo.Split('/');
                        string str_paytype = strdel[1].Trim();
                        string str_paycode = strdel[0].Trim();

                        // Stops before any request when field 0 is empty, e.g. for a Memo starting
                        // with '/'.
                        if (string.IsNullOrEmpty(str_paycode))
                        {
                            System.Windows.Forms.MessageBox.Show("二维码信息为空,不能退货！");
                            return bpOut;
                        }
                        try
                        {

                            int icnt = 0;
                            string v_d = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
                            int v_t = 0;
                            v_t = v_t + System.DateTime.Now.Hour * 3600;
                            v_t = v_t + System.DateTime.Now.Minute * 60;
                            v_t = v_t + System.DateTime.Now.Second;

                            // The refund gets its own order number, built exactly like a sale's;
                            // the original order number travels as paycode.
                            string ls_orderno = ls_host_url1 + ls_posno2 + v_d + v_t.ToString("00000");

                            // Same exits as the sale loop: success, a failure status, a null
                            // reply, the user stopping the query, or an exception.
                            while (true)
                            {
                                HttpWebRequest request3 = WebRequest.Create(ls_host_url3) as HttpWebRequest;
                                request3.Method = "POST";
                                request3.KeepAlive = true;
                                request3.ContentType = "application/x-www-form-urlencoded";
                                request3.Headers.Add("YD_TOKEN", ls_token);
                                //参数
                                StringBuilder reqContent = new StringBuilder();
                                int count = 0;
                                Dictionary<String, String> prop = new Dictionary<String, String>();
                                prop.Add("orgId", "0");
                                prop.Add("scalesCode", ls_posno2);
                                prop.Add("opeId", ls_operid);
                                prop.Add("opeName", ls_opername);
                                prop.Add("opeCode", ls_operid);
                                prop.Add("paycode", str_paycode);
                                // Negated amount, e.g. 12.5 is sent as "-12.50"; together with
                                // paycode it is the only field that differs from a sale form.
                                prop.Add("amount", (-1*input.Amount).ToString("0.00"));
                                prop.Add("ordercode", ls_orderno);
                                prop.Add("timestamp", ls_orderno);

                                foreach (KeyValuePair<String, String> pair in prop)
                                {
                                    if (count > 0)
                                    {
                                        reqContent.Append("&");
                                    }
                                    reqContent.AppendFormat("{0}={1}", pair.Key, Uri.EscapeDataString(pair.Value ?? ""));
                                    count++;
                                }
                                byte[] requestBytes = System.Text.Encoding.UTF8.GetBytes(reqContent.ToString());
                                GLog.WriteLog("退款请求:" + reqContent.ToString());
                                request3.ContentLength = requestBytes.Length;
                                using (Stream requestStream = request3.GetRequestStream())
                                {
                                    requestStream.Write(requestBytes, 0, requestBytes.Length);
                                    requestStream.Close();
                                }
                                HttpWebResponse response3 = request3.GetResponse() as HttpWebResponse;
                                Stream responseStream = response3.GetResponseStream();
                                string responseStr3 = "";
                                using (StreamReader responseReader = new StreamReader(responseStream))
                                {
                                    responseStr3 = responseReader.ReadToEnd();
                                    GLog.WriteLog("退款返回:" + responseStr3.ToString());
                                }

                                Bank155.retcardinfo des = JsonConvert.DeserializeObject<Bank155.retcardinfo>(responseStr3.ToString());

                                if (des != null)
                                {
                                    if (des.statustype == 200)
                                    {
                                        // Success fills the output as a sale does, but Memo now
                                        // holds the refund's own order number.
                                        if (des.data.statustype == "200")
                                        {
                                            bpOut.Response = 1;
                                            bpOut.CardNo = "99999999999999999999";
                                            bpOut.Amount = input.Amount;
                                            bpOut.ReferenceNo = ls_batchno;
                                            bpOut.PrintFile = PrintFileName;
                                            bpOut.OperID = input.OperID;
                                            bpOut.OperName = input.OperName;
                                            // Field 1 of a Memo written by a sale already holds a
                                            // display label, so these comparisons match only when
                                            // the Memo carries a type code.
                                            if (str_paytype == "wxpay")
                                            {
                                                str_paytype = "微信";
                                            }
                                            else if (str_paytype == "alipay")
                                            {
                                                str_paytype = "支付宝";
                                            }
                                            else if (str_paytype == "cloudpay")
                                            {
                                                str_paytype = "云闪付";
                                            }
                                            bpOut.Memo = ls_orderno + "/" + str_paytype + "/";
                                            bpOut.MessageText = "";
                                            if (WritePrintFiles(input, bpOut.Memo)) { bpOut.PrintFile = "BankPrint.txt"; }

                                            return bpOut;

                                        }
                                        else
                                        {
                                            // Same wait schedule as the sale: 2.5 s for the first
                                            // ten "300" replies, then a dialog before each 1 s
                                            // wait.
                                            if (des.data.statustype == "300")
                                            {
                                                if (icnt >= 10)
                                                {
                                                    dotNetPOS.FrmBankSelectquery0981 query = new dotNetPOS.FrmBankSelectquery0981();
                                                    query.ShowDialog();
                                                    string str_bankno = query.bankNo;

                                                    if (str_bankno == "否")
                                                    {
                                                        bpOut.MessageText = "交易失败,响应码(交易过程中取消查询),交易结果以实际为准．";
                                                        GLog.WriteLog(bpOut.MessageText);
                                                        return bpOut;
                                                    }
                                                    else
                                                    {
                                                        icnt += 1;
                                                        System.Threading.Thread.Sleep(1000);
                                                    }
                                                }
                                                else
                                                {
                                                    icnt += 1;
                                                    System.Threading.Thread.Sleep(2500);
                                                }
                                            }
                                            else
                                            {
                                                bpOut.MessageText = "交易失败,响应码：" + des.data.statustype.ToString() + des.data.errormsg;
                                                return bpOut;
                                            }
                                        }
                                    }
                                    else
                                    {

                                        bpOut.MessageText = "交易失败,响应码：" + des.statustype + des.errormsg;
                                        return bpOut;
                                    }
                                }
                                else
                                {
                                    bpOut.MessageText = "交易失败,响应码：" + "无数据返回.";
                                    return bpOut;
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }

                    }
                // Reached only when CallMeth is called directly with a code other than "C", "D" or
                // "R"; Request never passes one.
                default:
                    {
                        bpOut.MessageText = "没有此交易类型";
                        return bpOut;
                    }
            }
        }
        /// <summary>
        /// Https请求时Server方对Client方证书的验证
        /// 返回值为true则通过服务器的验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cert"></param>
        /// <param name="chain"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {

            // Accepts a server certificate only when SslPolicyErrors reports no error, the same
            // rule the framework applies by default; it has an effect only when assigned as a
            // validation callback.
            return error == SslPolicyErrors.None;
        }
        /// <summary>
        /// 指定长度左对齐
        /// </summary>
        /// <param name="count">指定长度</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces, e.g. 5 gives five spaces and 0 gives an empty string; a
            // negative count makes PadLeft throw ArgumentOutOfRangeException.
            string ls_space = "";
            ls_space = string.Empty.PadLeft(count, ' ');
            return ls_space;
        }
        /// <summary>
        /// 获取末尾的N位字符
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Keeps the last num characters, e.g. ("123456", 4) gives "3456"; a string no longer
            // than num comes back unchanged, and a null str throws.
            int offnum = 0;

            if (str.Length > num)
            {
                offnum = str.Length - num;
                str = str.Substring(offnum, num);
            }

            return str;

        }
        /// <summary>
        /// 写打印文件
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            // Builds the receipt text; strPrint needs at least one '/', since fields 0 and 1 are
            // printed as voucher number and reference.
            string passYlTrans = "\r\n\r\n";
            string[] strvalue = strPrint.Split('/');
            passYlTrans += "         支付签购单        　 \r\n";
            passYlTrans += "------------------------------\r\n";
            passYlTrans += "商户编号(TERMINAL NAME)：" + "\r\n";
            // The merchant number printed is the appKey, read again from bankinfos.ini under the
            // startup path.
            passYlTrans += "　　" + IniReadValue("info", "appKey", System.Windows.Forms.Application.StartupPath + "\\" + "bankinfos.ini")  + "\r\n";
            passYlTrans += "操作员号(OPERATOR NO)：" + "\r\n";
            passYlTrans += "　　" + input.OperID + "\r\n";
            passYlTrans += "交易类型(TRANS TYPE)：" + "\r\n";
            // Cancel and Return print the same label, matching CallMeth, which handles both alike.
            if (input.TransType == TransType.Pay)
            {
                passYlTrans += "　　消费付款" + "\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                passYlTrans += "　　取消付款" + "\r\n";
            }
            else
            {
                passYlTrans += "　　其它交易" + "\r\n";
            }
            passYlTrans += "交易流水号(VOUCHER NO)：" + "\r\n";
            passYlTrans += "　　" + strvalue[0] + "\r\n";
            passYlTrans += "日期时间(DATE/TIME)：" + "\r\n";
            // Prints input.OperDate in the current culture's default DateTime format, not the time
            // this transaction ran.
            passYlTrans += "　　" + input.OperDate + "\r\n";
            passYlTrans += "金额(AMOUNT)：" + "\r\n";
            passYlTrans += "　　" + input.Amount.ToString("0.00") + "\r\n";

            passYlTrans += "备注(REFERENCE)：" + "\r\n";
            passYlTrans += "　　" + strvalue[1] + "\r\n";
            passYlTrans += "------------------------------" + "\r\n";
            passYlTrans += "\r\n";




            try
            {
                FileStream fs;
                byte[] data;
                // FileMode.Create overwrites any existing file; the relative name lands in the
                // working directory, where CallMeth deletes it from.
                fs = System.IO.File.Open("BankPrint.txt", FileMode.Create);
                // The receipt is encoded as GB2312, not UTF-8.
                data = Encoding.GetEncoding("GB2312").GetBytes(passYlTrans);
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                // Any exception from opening, encoding or writing is turned into false rather than
                // passed to the caller.
                return false;
            }
            return true;
        }


    }
}
