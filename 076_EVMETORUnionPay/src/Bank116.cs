/*
 * Drives a card terminal through a native MisTrans call that takes and returns JSON text. Request
 * maps the caller's transaction type to a letter. CallMeth reads the serial port, baud rate,
 * timeout and two merchant name strings from banksetinfos.ini and fills the maininfo classes. It
 * then serializes them with Json.NET, calls the library, deserializes the reply into retinfo and
 * copies the needed fields into a BankParm. A successful payment stores traceNo/referenceNo in
 * Memo, and a later cancel or return reads those two parts back by position.
 */
using dotNetPOS;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 建行惠尔丰MISPOS(V0.0.1)
    /// 2023/10/05
    /// </summary>
    public class Bank116 : BankBase
    {
        /// <summary>
        /// Both buffers pass as StringBuilders marshaled as ANSI text. The output builder starts
        /// with 2048 spaces, which sets the room the library gets for its reply.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("c:\\gmc\\ccbVfiMisDll.dll", EntryPoint = "MisTrans")]
        private static extern int MisTrans(StringBuilder ls_str_in, StringBuilder ls_str_out);
        /// <summary>
        /// Windows API that reads one key from an ini file. It copies at most intSize characters,
        /// counting the terminator, into retVal and falls back to strDef when the key is missing.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// Returns the key's value, or an empty string when the file, section or key is missing.
        /// Values longer than 254 characters are cut.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder sb = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", sb, 255, filepath);//获取ini文件中确定的item值
            return sb.ToString();
        }

        public Bank116()
        {
            this.BankCode = "116";
            this.BankName = "建行惠尔丰MISPOS(V0.0.1)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Unlike Bank115, print requests are not handled here. They fall to the "no such
        /// interface" result, which sets no Response.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            if (input.TransType == TransType.Pay)
            {
                return CallMeth(input, "C");
            }
            if (input.TransType == TransType.Cancel)
            {
                return CallMeth(input, "D");
            }
            if (input.TransType == TransType.Return)
            {
                return CallMeth(input, "R");
            }

            if (input.TransType == TransType.Query)
            {
                return CallMeth(input, "I");
            }

            if (input.TransType == TransType.SignIn)
            {
                return CallMeth(input, "A");
            }

            if (input.TransType == TransType.Settle)
            {
                return CallMeth(input, "0");
            }
            else
            {
                return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Returns a BankParm with Response 1 only when the reply parses and rspCode is "00".
        /// Missing configuration, a listed negative library result, a null reply or any other code
        /// leave Response at 0 with a message.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm pr = new BankParm();
            string ls_clx = string.Empty;
            pr.Response = 0;
            string ls_rec = string.Empty;
            // PadRight(8) fills short IDs out to eight characters and leaves longer ones
            // unchanged.
            string strPosId = input.PosID.Trim().PadRight(8);
            string strOperId = input.OperID.Trim().PadRight(8);
            string _printFile = @"c:\gmc\P_TackSingle.txt";
            string str_tmp = Util.Space(1024);//暂时放在这
            StringBuilder pb_str_out = new StringBuilder(Space(2048));
            int ls_port = 0;
            int ls_baud = 0;
            int ls_timeout = 0;
            string ls_customname_chn = "";//自定义中文
            string ls_customname_eng = "";//自定义英文

            // Port, baud and timeout must be whole numbers in the ini file; a blank or non-numeric
            // value is taken as zero and shows the warning below.
            if (System.IO.File.Exists(Application.StartupPath +"\\"+"banksetinfos.ini"))
            {
                int.TryParse(IniReadValue("COM", "port", Application.StartupPath + "\\" + "banksetinfos.ini"), out ls_port);
                int.TryParse(IniReadValue("COM", "baud", Application.StartupPath + "\\" + "banksetinfos.ini"), out ls_baud);
                int.TryParse(IniReadValue("COM", "timeout", Application.StartupPath + "\\" + "banksetinfos.ini"), out ls_timeout);
                ls_customname_chn = IniReadValue("COM", "customname_chn", Application.StartupPath + "\\" + "banksetinfos.ini");
                ls_customname_eng = IniReadValue("COM", "customname_eng", Application.StartupPath + "\\" + "banksetinfos.ini");
            }
            // All five settings must be present. Any zero number or empty name stops the call with
            // a message box before anything is sent.
            if (ls_port == 0 || ls_baud == 0 || ls_timeout ==0 || ls_customname_chn == "" || ls_customname_eng == "")
            {
                MessageBox.Show("没有配置银联串口等信息!");
                return pr;
            }
            // The JSON sent has the form {"com":{...},"data":{...}}. Under Json.NET's default
            // settings, datainfo properties left unset are serialized as null.
            maininfo loTmp = new maininfo();
            maininfo.datacominfo loCom = new maininfo.datacominfo();
            maininfo.datainfo loData = new maininfo.datainfo();
            loCom.port = ls_port;
            loCom.baud = ls_baud;
            loCom.timeout = ls_timeout;

            loData.kuantaihao = strPosId;
            loData.operatorNo = strOperId;
            loData.customname_chn = ls_customname_chn;
            loData.customname_eng = ls_customname_eng;

            switch (ls_transType)
            {
                case "C":
                    pr.TransType = TransType.Pay;
                    int intAmount = Convert.ToInt32(input.Amount * 100);            //消费
                    string amoutmy = intAmount.ToString().PadLeft(12, '0');
                    // The amount goes as a decimal string with two places, so 12.5 becomes
                    // "12.50".
                    loData.amount= input.Amount.ToString("0.00");
                    loData.type = "01";
                    break;
                case "D":                      //60消费撤消  2023.10.24
                case "R":                     //60消费退货  2023.10.24
                    pr.TransType = TransType.Cancel;
                    DateTime date_selected = DateTime.Now;
                    DateTime dtNow = date_selected.Date;
                    DateTime dtOper = input.OperDate.Date;
                    string ls_trace = dtOper.Date.Year.ToString() + dtOper.Month.ToString().PadLeft(2, '0') + dtOper.Day.ToString().PadLeft(2, '0');
                    ls_trace = ls_trace + dtOper.Hour.ToString().PadLeft(2, '0') + dtOper.Minute.ToString().PadLeft(2, '0') + dtOper.Second.ToString().PadLeft(2, '0');
                    // tmpsz is the original sale's month and day; 3 March gives "0303". It is used
                    // as orgDate for a return.
                    string tmpsz = dtOper.Month.ToString().PadLeft(2, '0') + dtOper.Day.ToString().PadLeft(2, '0');         //tmpsz=0916
                    // Both dates are at midnight. A sale from today gives 0 days and becomes a
                    // type "02" cancel keyed by Memo part 0. Any other value, from yesterday or
                    // earlier or a future date, becomes a type "03" return keyed by Memo part 1
                    // and the date. This choice replaces whichever of Cancel or Return was
                    // requested.
                    int iDays = (dtNow - dtOper).Days;      //交易撤销：消费/消费撤销/消费退货    2023.10.24
                    intAmount = Convert.ToInt32(input.Amount * 100);

                    string ls_amount1 = intAmount.ToString().PadLeft(12, '0');

                    // The Memo was built by a successful payment: part 0 is traceNo and part 1 is
                    // referenceNo. A Memo with no slash makes reading part 1 throw on a return.
                    string[] str_lastNo = input.Memo.Split('/');
                    if ((iDays >= 0) && (iDays < 1))     //撤销
                    {
                        pr.TransType = TransType.Cancel;
                        loData.amount = input.Amount.ToString("0.00");
                        loData.type = "02";
                        loData.orgInvoiceNum = str_lastNo[0].ToString();
                    }
                    else
                    {
                        pr.TransType = TransType.Return;
                        loData.amount = input.Amount.ToString("0.00");
                        loData.type = "03";
                        loData.orgReferNum = str_lastNo[1].ToString();
                        loData.orgDate = tmpsz;
                    }
                    break;
                case "I":
                    pr.TransType = TransType.Query;
                    loData.type = "04";
                    break;
                case "0":
                    pr.TransType = TransType.Settle;
                    loData.type = "52";
                    break;
                case "A":
                    pr.TransType = TransType.SignIn;
                    loData.type = "51";
                    break;
                default:
                    pr.MessageText = "没有此交易类型";
                    return pr;
            }
            try
            {
                // Removes any receipt file at the fixed path before the device call.
                if (System.IO.File.Exists(_printFile))
                {
                    System.IO.File.Delete(_printFile);
                }

                loTmp.com= loCom;
                loTmp.data= loData;
                string str_in = "";
                str_in = JsonConvert.SerializeObject(loTmp);
                
                GLog.WriteLog("请求" + str_in);
                StringBuilder strb = new StringBuilder(str_in);
                long iRet = 100;
                // Results -1 to -6 end the method with a fixed message. Any other nonzero result
                // is only logged, and parsing continues as it does for 0.
                iRet = MisTrans(strb, pb_str_out);

                GLog.WriteLog("返回" + pb_str_out.ToString());
                if (iRet != 0)
                {
                    if (iRet == -1)
                    {
                        pr.MessageText = "交易失败";
                        return pr;
                    }
                    else if (iRet == -2)
                    {
                        pr.MessageText = "入参数据解析错";
                        return pr;
                    }
                    else if (iRet == -3)
                    {
                        pr.MessageText = "打开通讯串口或者连接主机失败";
                        return pr;
                    }
                    else if (iRet == -4)
                    {
                        pr.MessageText = "发送数据失败";
                        return pr;
                    }
                    else if (iRet == -5)
                    {
                        pr.MessageText = "接收数据失败";
                        return pr;
                    }
                    else if (iRet == -6)
                    {
                        pr.MessageText = "握手失败";
                        return pr;
                    }
                    else
                    {
                        GLog.WriteLog("返回状态异常:" + iRet.ToString() + "|" + pr.MessageText);
                    }
                }
            }
            catch (Exception dlle)
            {
                throw dlle;
            }


            //解析结果为json格式
           retinfo tmpret = JsonConvert.DeserializeObject<retinfo>(pb_str_out.ToString());
            // A reply that Json.NET reads as empty gives null, which is reported here. Text that
            // is not valid JSON makes DeserializeObject throw instead.
            if (tmpret == null)
            {
                pr.MessageText = "返回数据异常";
                return pr;
            }
            // On failure rspMsg is appended to the code. A reply without these keys leaves them
            // null.
            string my_rspcd = tmpret.rspCode.Trim();
            string strmy = tmpret.rspMsg.Trim();

            // Each parsed reply, plus a fixed suffix, replaces returnbank.txt in the program
            // folder.
            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", pb_str_out.ToString() + "MISPOS测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", pb_str_out.ToString() + "MISPOS测试日志");
            }

            if (my_rspcd == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")       //添加退货判断条件         2023.10.24
                {
                    // Empty or all-F card numbers become nineteen nines, and values of 20 or more
                    // characters are cut to 20.
                    string cardno =tmpret.cardNo.Trim();
                    if ((cardno.Length == 0) || (cardno == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF"))
                    {
                        cardno = "9999999999999999999";
                    }
                    if (cardno.Length >= 20)
                    {
                        cardno = cardno.Substring(0, 20).Trim();
                    }
                    string oper = tmpret.traceNo.Trim();
                    string refno = tmpret.referenceNo.Trim();
                    // A later cancel or return splits this two-part layout as part 0 and part 1.
                    // ReferenceNo below is set to traceNo, not referenceNo.
                    string memo = oper + "/" + refno;     //交易码查询码

                    pr.Response = 1;
                    pr.CardNo = cardno;
                    pr.Amount = input.Amount;
                    pr.ReferenceNo = tmpret.traceNo.Trim();
                    pr.PrintFile = _printFile;
                    pr.OperID = input.OperID;
                    pr.OperName = input.OperName;
                    pr.Memo = memo;
                    pr.MessageText = "";
                }
                else
                {
                    // Non-money results carry no card data: Response is 1, the amount is 0, and
                    // card, reference and memo are empty.
                    pr.Response = 1;
                    pr.CardNo = "";
                    pr.Amount = 0;
                    pr.ReferenceNo = "";
                    pr.PrintFile = _printFile;
                    pr.OperID = input.OperID;
                    pr.OperName = input.OperName;
                    pr.Memo = "";
                    pr.MessageText = "";
                }
            }
            else
            {
                pr.MessageText = "交易失败，响应码：" + my_rspcd + strmy;
            }

            return pr;
        }
        /// <summary>
        /// Returns count spaces; here it only builds the 2048-character output buffer.
        /// </summary>
        protected string Space(int count)
        {
            string blank = string.Empty.PadLeft(count, ' ');
            return blank;
        }


        #region json转换结构体


        /// <summary>
        /// Root of the request. Json.NET uses the property names as keys, so renaming a property
        /// changes the JSON the library receives.
        /// </summary>
        public class maininfo
        {
            public  datacominfo com { set; get; }
            public datainfo data { set; get; }
 
            /// <summary>
            /// Serial settings, filled from banksetinfos.ini.
            /// </summary>
            public   class datacominfo
            {
                public int port { set; get; }
                public int baud { set; get; }
                public int timeout { set; get; }
             
            }
            /// <summary>
            /// Transaction fields. CallMeth sets type, amount, kuantaihao, operatorNo and the two
            /// name strings, plus orgInvoiceNum for a cancel or orgReferNum with orgDate for a
            /// return. All other fields go as null.
            /// </summary>
            public  class datainfo
            {
                public  string type { set; get; }
                public string amount { set; get; }
                public string cid { set; get; }
                public string tid { set; get; }
                public string customname_chn { set; get; }
                public string customname_eng { set; get; }

                public string track2 { set; get; }
                public string track3 { set; get; }
                public string kuantaihao { set; get; }
                public string operatorNo { set; get; }

                public string cashiertraceNo { set; get; }
                public string longzhifuQRcode { set; get; }
                public string cashierNo { set; get; }
                public string orderNo { set; get; }

                public string installItemNum { set; get; }
                public string installNum { set; get; }
                public string quanyinrenNum { set; get; }

                public string orgAmount { set; get; }
                public string orgInvoiceNum { set; get; }
                public string orgBatchNum { set; get; }
                public string orgReferNum { set; get; }
                public string orgDate { set; get; }
                public string orgAuthNum { set; get; }
            }
        }

        /// <summary>
        /// Shape of the reply. Json.NET matches keys to these property names and leaves any absent
        /// key null. CallMeth reads only rspCode, rspMsg, cardNo, traceNo and referenceNo.
        /// </summary>
        public class retinfo
        {
            public string rspCode { set; get; }
            public string rspMsg { set; get; }
            public string merchantNo { set; get; }
            public string terminalNo { set; get; }
            public string merchantCnName { set; get; }
            public string merchantEngName { set; get; }
            public string accquireBankTag { set; get; }
            public string cardIssuerTag { set; get; }
            public string posCenterTag { set; get; }  
            public string cardNo { set; get; }
            public string operatorNo { set; get; } 
            public string commandCode { set; get; }
            public string cardPeriod { set; get; } 
            public string transBatch { set; get; }
            public string traceNo { set; get; }
            public string transDate { set; get; }
            public string authCode { set; get; }
            public string referenceNo { set; get; }
            public string amount { set; get; }
            public string tipAmt { set; get; }
            public string addAmt { set; get; }
            public string totalAmt { set; get; } 
            public string creditComCode { set; get; } 
            public string icCardTransCert { set; get; } 
            public string tvr { set; get; } 
            public string tsi { set; get; } 
            public string aid { set; get; }
            public string atc { set; get; }
            public string appTag { set; get; }
            public string appFirstName { set; get; }
            public string tac { set; get; }
            public string cardHandlerAmt { set; get; } 
            public string inputMode { set; get; } 
            public string remarkInfo { set; get; } 
            public string specInfo { set; get; } 
            public string cashierNo { set; get; } 
            public string operatorNo_37 { set; get; } 
            public string voucherNo { set; get; }
            public string clearDate { set; get; }
            public string unExpectedNum { set; get; }
            public string appInteract { set; get; }
            public string terminalPerform { set; get; }
            public string cardIssuerData { set; get; }
            public string cardSn { set; get; }
            public string cardHandlerVertifyResult { set; get; }
            public string posSN { set; get; }
            public string appVersion { set; get; }
            public string stageTransSpecInfo { set; get; }
            public string transName { set; get; }
            public string otherPrintInfo { set; get; }
            public string unSignInfo { set; get; } 
            public string signPhotoPressData { set; get; } 
            public string qrCodeInfo { set; get; } 
            public string disCountB1Info { set; get; } 
            public string disCountB2Info { set; get; }
            public string disCountB3Info { set; get; }
            public string disCountB4Info { set; get; }
            public string hdqPublicAccountQrCode { set; get; } 
            public string unionBarCode { set; get; }
        }
        #endregion
    }
}
