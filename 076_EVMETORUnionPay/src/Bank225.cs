/*
 * Maps point-of-sale transaction types to one-letter codes and runs them through CallMeth, which
 * keeps its state in bankinfos.ini in the application folder. That state holds the current date, a
 * six-digit daily serial, the sign-in key block "mac", the terminal number and area code, and the
 * last outcome fields (jg, orderno, type, jyno); CallMeth clears the outcome fields on entry and
 * reads them back at the end. Sign-in and refund build ISO 8583 messages, put a binary frame
 * header in front, POST them over HTTPS and drop a 15-byte header from each reply before parsing.
 * Refunds also carry a 3DES-chained MAC. Every code except sign-in is refused until a sign-in on
 * the current date has stored the key block.
 */
using System;
using System.Text;
using dotNetPOS;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using BankUtil;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank adapter registered under code 225; all of its work goes through Request and CallMeth.
    /// </summary>
    public class Bank225 : BankBase
    {
        

        /// <summary>
        /// Win32 INI reader; it copies the value into the caller's buffer and returns the number of
        /// characters copied, using the default string when the key is missing.
        /// </summary>
        [DllImport("kernel32")]//返回取得字符串缓冲区的长度 
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
      
       
        /// <summary> 
        /// 无则创建节点
        /// </summary> 
        /// <param name="section"> INI文件中的节点名稱</param> 
        /// <param name="key">INI文件中的关键字</param> 
        /// <param name="val"></param>
        /// <param name="filePath">INI文件名（包括文件路径）</param> 
        [DllImport("kernel32.dll")] 
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath); 

        public Bank225()
        {
            BankCode = "225";
            BankName = "广电农商行接口";
            NeedRefNo = false;
        }
       /// <summary>
       /// 读取ini文件
       /// </summary>
       /// <param name="Section"></param>
       /// <param name="Key"></param>
       /// <param name="filepath"></param>
       /// <returns></returns>
    
        public static string IniReadValue(string Section, string Key, string filepath)
        {
    
            // With a 255-character buffer, values longer than 254 characters come back truncated,
            // and a missing section or key gives the empty default.
            StringBuilder temp = new StringBuilder(255);
    
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
    
            return temp.ToString();
    
        }


        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Unlike IniReadValue, this always writes to bankinfos.ini in the startup folder;
            // writing an empty value keeps the key with an empty string, which later reads treat
            // as unset.
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath+@"\bankinfos.ini");
        
        }

        /// <summary>
        /// PrintLast and PrintTheTrans share code "P". Query ("I"), print ("P") and settle ("0")
        /// reach CallMeth but fall to its default branch. Types not listed here return a BankParm
        /// with only a message set.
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
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// 统一调用入口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input,  string ls_transType)
        {
            // Response stays 0 (failure) on every early return; only the explicit success branches
            // set it to 1.
            BankParm result=new BankParm ();
            result.Response = 0;
            string ls_posno = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            string ls_operid = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
            string run_dir = "c:\\gmc\\ICBCPRTTKT.txt";
           // Today's date as eight digits, year then zero-padded month and day, in the same form
           // stored under "date" and embedded in the key block.
           string date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft (2,'0') + DateTime.Now.Day.ToString().PadLeft (2,'0');
            // Twelve zeros by default; refund and sign-in replace it with the six-digit serial
            // before it goes into field 11.
            string orderno = ("".PadRight(12, '0'));
            string odate = "";
            string jg = "";
            string oorderno = "";
            string jytype = "";
            string sno = "";
            string termno = "";
            // Clearing jg and orderno at the start means the result tail can only see outcome
            // values written during this call, not a previous one.
            if (File.Exists(Application.StartupPath + @"\bankinfos.ini"))
            {
                odate = IniReadValue("info", "date", Application.StartupPath + @"\bankinfos.ini");
                IniWriteValue("info", "jg", "");
                IniWriteValue("info", "orderno", "");
            }
            else
            {
                MessageBox.Show("无接口配置文件!");
                return result;
            }

            // On the first call of a new day the stored date is replaced and the serial restarts
            // at 000000, so the next transaction of that day gets serial 000001.
            if (string.IsNullOrEmpty(odate) || odate != date)
            {
                IniWriteValue("info", "date", date);
                IniWriteValue("info", "no", "000000");
                sno = "000000";
            }
            string mac = "";
            if (File.Exists(Application.StartupPath + @"\bankinfos.ini"))
            {
                // The date is reread after the possible write above, so from here on odate matches
                // today's date whenever the file exists.
                mac = IniReadValue("info", "mac", Application.StartupPath + @"\bankinfos.ini");
                odate = IniReadValue("info", "date", Application.StartupPath + @"\bankinfos.ini");
                if (string.IsNullOrEmpty(mac))
                {
                    if (ls_transType != "A")
                    {
                        MessageBox.Show("请先签到!");
                        return result;
                    }
                }
                else
                {
                    // Characters 78 to 85 of the key block hold the sign-in date; a block shorter
                    // than 78 characters counts as not signed in.
                    if (mac.Length >= 78)
                    {
                        if (mac.Substring(78, 8) != odate)  //每次签到mac的后面8位写入的是日期，如果不是当天则需要重新签到
                        {
                            if (ls_transType != "A")
                            {
                                MessageBox.Show("请先签到!");
                                return result;
                            }
                        }
                    }
                    else
                    {
                        if (ls_transType != "A")
                        {
                            MessageBox.Show("请先签到!");
                            return result;
                        }
                    }
                }

                // The terminal number is read only in this block and later fills field 41 and the
                // MAC text.
                termno = IniReadValue("info", "TerminalNo", Application.StartupPath + @"\bankinfos.ini");


            }


            string refno = "";
            
            switch (ls_transType)
            {

                case "C":
                    result.TransType = TransType.Pay;
                    // This static switch turns off cross-thread checks for every control in the
                    // process, not only for the dialog opened below.
                    Control.CheckForIllegalCrossThreadCalls = false;
                   
                    int paymoney = Convert.ToInt32(input.Amount * 100);
                    paymoney.ToString().PadLeft(12,'0');
                    // No message is built here; the modal form handles the payment, and the
                    // outcome is taken from the ini values read after the switch.
                    FrmPayFlb225 f = new FrmPayFlb225(input .Amount );
                    f.ShowDialog();
                    break;
                case "D"://退货
                case "R":
                   
                    // Any exception inside the try ends the refund with an error message. Each
                    // pass rereads "no" and takes the next serial. A non-00 reply or a missing
                    // setting also returns.
                    while (true )
                    {
                        IniWriteValue("info", "jg","");
                        result.TransType = TransType.Cancel;
                        DateTime dtnow = DateTime.Now.Date;
                        DateTime dtjy = input.OperDate.Date;
                        date = ( dtjy.Year.ToString() + dtjy.Month.ToString().PadLeft (2,'0')+ dtjy.Day.ToString().PadLeft(2,'0'));
                        TimeSpan ts = dtnow - dtjy;
                        int k = ts.Days;
                        int money = Convert.ToInt32(input.Amount * 100);
                        money.ToString().PadLeft(12, '0');
                        // Memo is expected in the form written by the success branch below,
                        // original order number / payment type / serial, so part 0 goes to field
                        // 48 and part 1 to field 59 and the header.
                        string[] memoParts = input.Memo.Split('/');                      

                        try
                        {
                            byte[] receivebuff = new byte[4096];
                           
                            if (File.Exists(Application.StartupPath + @"\bankinfos.ini"))
                            {
                                mac = IniReadValue("info", "mac", Application.StartupPath + @"\bankinfos.ini");
                                odate = IniReadValue("info", "date", Application.StartupPath + @"\bankinfos.ini");
                                if (string.IsNullOrEmpty(mac))
                                {
                                    MessageBox.Show("请先签到!");
                                    return result;
                                }
                                if (mac.Substring(78, 8) != odate)  //每次签到mac的后面8位写入的是日期，如果不是当天则需要重新签到
                                {
                                    MessageBox.Show("请先签到!");
                                    return result;
                                }
                                if (mac.Substring(78, 8) == odate)  //每次签到mac的后面8位写入的是日期，如果不是当天则需要重新签到
                                {
                                    // The serial is six digits per day. The stored "no" is
                                    // incremented and refused when it would reach 1000000, so
                                    // 999999 is the last allowed. A non-numeric "no" makes
                                    // int.Parse throw, which the catch turns into a failed result.
                                    int iorder = int.Parse(IniReadValue("info", "no", Application.StartupPath + @"\bankinfos.ini")); ;
                                    iorder = iorder + 1;
                                    if (iorder == 1000000)
                                    {
                                        MessageBox.Show("一天只支持999999笔交易!");
                                        return result;
                                    }
                         
                                    sno = iorder.ToString().PadLeft(6, '0');
                                }
                              


                            }
                            else
                            {
                                MessageBox.Show("无接口配置文件!");
                                return result;
                            }
                            // When the first memo part is this fixed value, the cashier must enter
                            // the refund code, which then replaces part 0 for field 48 and for the
                            // reply check.
                            if (memoParts[0] == "8888888888")
                            {

                                MessageBox.Show("人工判断交易需录入退货二维码！");
                                FrmBankchooseretinput092 ff = new FrmBankchooseretinput092();

                                ff.ShowDialog();
                                string retquino = ff.retinfo;
                                if (string.IsNullOrEmpty(retquino))
                                {
                                    MessageBox.Show("二维码信息为空,不能退货！");
                                    return result;
                                }
                                memoParts[0] = retquino;

                            }


                            orderno = sno;
                            // The serial is saved before anything is sent, so a refund that fails
                            // on the network still uses up its number and the next attempt takes
                            // the following one.
                            IniWriteValue("info", "no", sno);
                          

                            BankUtil.Iso8583Package package = new BankUtil.Iso8583Package("fullSchema.xml");  // 格式包当前使用本地 xml 文件。
                            package.SmartBitmap = true;
                          
                            package.MessageType = "0200";
                            package.SetString(3, "500502");              //交易处理码
                            package.SetMoney(4, input.Amount );       //金额
                            package.SetString(11, orderno);               //POS流水号
                            package.SetDateTime(12, DateTime.Now);
                            package.SetDateTime(13, DateTime.Now);
                            package.SetNumber(22, 72); //服务点输入方式码
                          
                            package.SetString(41, termno);           //终端编号
                            package.SetString(48, memoParts[0]);   //原交易请求机构系统流水号
                            package.SetString(53, "0000000000000000");         //安全控制信

                            package.SetString(59, memoParts[1]);  //支付类型

                            // The working key comes from the 32 characters at positions 40 to 71
                            // of the key block, passed with the ini "mainmac" value to
                            // Encrypt3Des; it keys every block of the MAC chain below.
                            string secrectkey = Encrypt3Des.EncryptStringMoreThan16(mac.Substring(40, 32), IniReadValue("info", "mainmac", Application.StartupPath + @"\bankinfos.ini"));

                            string last64bit = "";

                            // //加密计算
                            string macText = "0200 " + money.ToString().PadLeft(12, '0') + " " + orderno + " " + termno ;
                          
                            // Each UTF-8 byte of the MAC text becomes two hex characters. With an
                            // eight-character terminal number the text is 5+12+1+6+1+8 = 33 bytes,
                            // 66 hex characters, and 80 after the 14 zeros below, which is five
                            // 16-character blocks.
                            string hexstring = BitConverter.ToString(Encoding.UTF8.GetBytes(macText)).Replace("-", "");

                            //补足16位的倍数
                            hexstring = hexstring + "00000000000000";
                            //得到的16进制字符串后续还要每两位转换为10进制字节

                            string str = hexstring.Substring(0, 16);

                            // CBC-style chain: encrypt the current block, XOR the result with the
                            // next block, and repeat. For 80 hex characters the loop encrypts
                            // blocks 0 to 4 and stops at i = 4, when 4*16+16 equals the length,
                            // leaving the last ciphertext in last64bit; its first 8 characters,
                            // uppercased, go into field 128.
                            for (int i = 0; i < (hexstring.Length / 8); i++)
                            {

                                last64bit = Encrypt3Des.EncryptString(str, secrectkey);
                                if (((hexstring.Length == ((i * 16) + 16))))
                                {
                                    break;
                                }
                                string encryptedBlock = last64bit;


                                string nextBlock = hexstring.Substring(i * 16 + 16, 16);
                                str = HexStrXor(encryptedBlock, nextBlock);

                              


                            }
                            package.SetString(128, last64bit.Substring(0, 8).Replace("a", "A").Replace("b", "B").Replace("c", "C").Replace("d", "D").Replace("e", "E").Replace("f", "F"));

                            // receivebuff is reused to hold the packed ISO request; the 4096-byte
                            // array made earlier is dropped.
                            receivebuff = package.GetSendBuffer();
                           
                            string header = "";
                            string areano = "";
                            if (File.Exists(Application.StartupPath + @"\bankinfos.ini"))
                            {
                                areano = IniReadValue("info", "bankarea", Application.StartupPath + @"\bankinfos.ini");
                                if (string.IsNullOrEmpty (areano ))
                                {
                                    MessageBox.Show("接口文件未配置bankarea编号!");
                                    return result;
                                }
                            }
                            else
                            {
                                MessageBox.Show("无接口配置文件!");
                                return result;
                            }
                               
                            // Header: "00", then the ISO length plus 13 as hex, then the hex of
                            // the ASCII text area + "0000" + payment type + "06". For a 200-byte
                            // ISO message, 213 gives "D5", so the frame starts 0x00 0xD5.
                            string headerHex = "00" + ((receivebuff.Length + 13).ToString("X2")) + BitConverter.ToString(Encoding.UTF8.GetBytes(areano + "0000" + memoParts[1] + "06")).Replace("-", "");
                            // The hex header is turned into bytes, the array is enlarged, and the
                            // ISO message is copied in right after the header.
                            byte[] SendBufter = strToToHexByte(headerHex);
                            Array.Resize<byte>(ref SendBufter, SendBufter.Length + receivebuff.Length);
                            receivebuff.CopyTo(SendBufter, SendBufter.Length - receivebuff.Length);

                            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create("https://203.0.113.10:30102");
                            // The handler is removed before it is added, so at most one stays
                            // registered for the whole process.
                            ServicePointManager.ServerCertificateValidationCallback -= new RemoteCertificateValidationCallback(RemoteCertificateValidate);
                            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(RemoteCertificateValidate);

                            request.Method = "POST";
                            request.ContentType = "text/xml";
                            request.ContentLength = SendBufter.Length;
                            request.KeepAlive = false;
                            // The whole outgoing frame is logged as a hex dump before sending.
                            GLog.WriteLog("退货发送:\r\n" + GetHexOutput(SendBufter));
                            using (Stream sw = request.GetRequestStream())
                            {
                                sw.Write(SendBufter, 0, SendBufter.Length);
                                sw.Close();
                            }

                            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                            Stream so = response.GetResponseStream();
                            byte[] jsonBytes = null;
                            // The body is read through BaseStream in 512-byte chunks, so the bytes
                            // are kept raw; the StreamReader's UTF-8 setting never decodes them.
                            using (StreamReader sr = new StreamReader(so, Encoding.UTF8))
                            {
                                using (MemoryStream mms = new MemoryStream())
                                {
                                    byte[] buffb = new byte[512];
                                    int bRead = 0;
                                    while ((bRead = sr.BaseStream.Read(buffb, 0, buffb.Length)) > 0)
                                    {
                                        mms.Write(buffb, 0, bRead);
                                    }
                                    jsonBytes = mms.ToArray();
                                }
                            }

                            BankUtil.Iso8583Package receiveIso = new BankUtil.Iso8583Package("fullSchema.xml");  // 格式包当前使用本地 xml 文件。
                            receiveIso.SmartBitmap = true;
                            GLog.WriteLog("退货接收:\r\n" + Bank225.GetHexOutput(jsonBytes));
                            // The first 15 bytes of the reply are a frame header and are dropped
                            // before ISO parsing. A reply shorter than 15 bytes makes the array
                            // size negative and throws, which ends the refund as failed.
                            int buflen = jsonBytes.Length - 15;
                            byte[] datatemp = new byte[buflen];
                            Array.Copy(jsonBytes, 15, datatemp, 0, buflen);
                            receiveIso.ParseBuffer(datatemp,true );

                            //返回码
                            string responseCode = receiveIso.GetString(39);
                            string returnedOrderNo = receiveIso.GetString(48);

                            // A refund counts only when the code is "00" and field 48 echoes the
                            // original order number. Only then are jg, orderno, type and jyno
                            // written, and the result tail turns those into the returned result.
                            if (returnedOrderNo==memoParts[0] &&  responseCode == "00")
                            {
                                IniWriteValue("info", "jg", responseCode);
                                IniWriteValue("info", "orderno", returnedOrderNo);
                                IniWriteValue("info", "type", memoParts[1]);
                                IniWriteValue("info", "jyno", orderno);
                            }
                            else
                            {
                                result.MessageText  = "交易失败，响应码：" + responseCode;
                                return result;
                            }


                        }
                         
                        catch (Exception ex)
                        {
                            GLog.WriteLog("处理数据出错："+ex.Message);
                            result.MessageText = "处理数据出错：" + ex.Message;
                            return result;

                        }

                        // Every other path inside the try returns, so this break ends the loop
                        // after its first pass.
                        break;

                    }
                   
                    
                    break;
                case "A"://签到
                    // Because odate was reread after any date write, this test holds whenever the
                    // ini exists. A stored serial of 000041 becomes 42, sent as 000042.
                    result.TransType = TransType.Query;
                    if (odate == date)
                    {
                        int iorder = int.Parse(IniReadValue("info", "no", Application.StartupPath + @"\bankinfos.ini")); ;
                        iorder = iorder + 1;
                        if (iorder == 1000000)
                        {
                            MessageBox.Show("一天只支持999999笔交易!");
                            return result;
                        }
                        sno = iorder.ToString().PadLeft(6, '0');
                    }
                    orderno = sno;
                    try
                    {
                        byte[] receivebuff = new byte[4096];
                        // The serial is stored before sending, as in the refund path.
                        IniWriteValue("info", "no", sno);
                     
                        BankUtil.Iso8583Package package = new BankUtil.Iso8583Package("fullSchema.xml");  // 格式包当前使用本地 xml 文件。
                        package.SmartBitmap = true;
                        package.MessageType = "0820";
                        package.SetString(11, orderno);
                        package.SetDateTime(12, DateTime.Now);
                        package.SetDateTime(13, DateTime.Now);
                        package.SetString(41, termno);
                        package.SetString(48, "SU20171113131627201711131316273"); //不能为空
                        package.SetString(53, "0000000000000000");
                        package.SetString(57, "000001");
                        package.SetString(70, "001");
                        receivebuff = package.GetSendBuffer();

                        // Fixed 15-byte frame header, the same length as the header stripped from
                        // replies; no length is computed for sign-in.
                        byte[] SendBufter = new byte[] { 00, 0x77, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48 };
                        Array.Resize<byte>(ref SendBufter, SendBufter.Length + receivebuff.Length);
                        receivebuff.CopyTo(SendBufter, SendBufter.Length - receivebuff.Length);

                        HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create("https://203.0.113.10:30102");
                        ServicePointManager.ServerCertificateValidationCallback -= new RemoteCertificateValidationCallback(RemoteCertificateValidate);
                        ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(RemoteCertificateValidate);
                        request.Method = "POST";
                        request.ContentType = "text/xml";
                        request.ContentLength = SendBufter.Length;
                        request.KeepAlive = false;

                        using (Stream sw = request.GetRequestStream())
                        {
                            sw.Write(SendBufter, 0, SendBufter.Length);
                            sw.Close();
                        }
                        // Sign-in logs the frame after sending, while refund logs it before.
                        GLog.WriteLog("签到发送:\r\n" + GetHexOutput(SendBufter));
                        HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                        Stream so = response.GetResponseStream();
                        byte[] jsonBytes = null;
                        using (StreamReader sr = new StreamReader(so, Encoding.UTF8))
                        {
                            using (MemoryStream mms = new MemoryStream())
                            {
                                byte[] buffb = new byte[512];
                                int bRead = 0;
                                while ((bRead = sr.BaseStream.Read(buffb, 0, buffb.Length)) > 0)
                                {
                                    mms.Write(buffb, 0, bRead);
                                }
                                jsonBytes = mms.ToArray();
                            }
                        }

                        BankUtil.Iso8583Package receiveIso = new BankUtil.Iso8583Package("fullSchema.xml");  // 格式包当前使用本地 xml 文件。
                        receiveIso.SmartBitmap = true;
                        GLog.WriteLog("签到接收:\r\n" + Bank225.GetHexOutput(jsonBytes));
                        int buflen = jsonBytes.Length - 15;
                        byte[] datatemp = new byte[buflen];
                        Array.Copy(jsonBytes, 15, datatemp, 0, buflen);
                        receiveIso.ParseBuffer(datatemp, true);

                        //返回码
                        string responseCode = receiveIso.GetString(39);
                        string ResultStr = receiveIso.GetString(48);
          
                        // The key block is stored only with code "00" and at least 78 characters,
                        // and the date is stored beside it so later calls can compare it with
                        // characters 78 to 85.
                        if (File.Exists(Application.StartupPath + @"\bankinfos.ini")  &&  responseCode == "00" && ResultStr.Length>=78)
                        {
                            IniWriteValue("info", "mac", ResultStr);
                            IniWriteValue("info", "date", date);
                            IniWriteValue("info", "jyno", orderno);

                        }
                        // Sign-in success returns here and skips the shared tail, so jg is never
                        // consulted for sign-in.
                        if (responseCode == "00" && (!string.IsNullOrEmpty(ResultStr)))
                        {
                            
                            result.Response = 1;
                            result.CardNo = "";
                            result.Amount = 0;
                            result.ReferenceNo = "";
                            result.PrintFile = run_dir;
                            result.OperID = input.OperID;
                            result.OperName = input.OperName;
                            result.Memo = "";
                            result.MessageText = "";
                                 

                            return result;
                        }

                        else
                        {
                            // With "00" but an empty field 48 neither branch returns; the break
                            // leads to the tail, where jg is still empty, so the call ends with
                            // the generic failure box.
                            if (responseCode != "00")
                            {
                                MessageBox.Show("交易失败!" + responseCode + ResultStr);
                                return result;

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // After the error box, execution falls through to the tail, which reports
                        // failure because jg was cleared at the start.
                        MessageBox.Show("处理数据出错：" + ex.Message);
                        
                    }
                    break;
                default:
                    {
                        // Codes "I", "P" and "0" land here after the sign-in checks have passed.
                        result.MessageText = "没有此交易类型";
                        return result;
                      
                    }

            }

            try
            {
                // The print file path given to sign-in results is deleted before each outcome is
                // evaluated.
                if (File.Exists(run_dir ))
                {
                    File.Delete(run_dir );
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (File.Exists(Application.StartupPath + @"\bankinfos.ini"))
            {
                // Pay and refund results come only from these ini values; a successful refund
                // wrote them above.
                jg= IniReadValue("info", "jg", Application.StartupPath + @"\bankinfos.ini");
                oorderno= IniReadValue("info", "orderno", Application.StartupPath + @"\bankinfos.ini");
                jytype= IniReadValue("info", "type", Application.StartupPath + @"\bankinfos.ini");
                refno= IniReadValue("info", "jyno", Application.StartupPath + @"\bankinfos.ini");

            }
            // A jg shorter than two characters shows a failure box. A jg not starting with "00" is
            // returned as the message text. A "00" jg without an order number also fails, with jg
            // as the message.
            if (jg.Length >= 2)
            {
                if (jg.Substring(0, 2) != "00")
                {
                    result.MessageText = jg;
                    return result;
                }
                else
                {
                    if (string.IsNullOrEmpty(oorderno))
                    {
                        result.MessageText = jg;
                        return result;
                    }
                }
             }
            else
            {
                MessageBox.Show("交易失败!");
                return result;
            }

            if (jg.Substring(0, 2) == "00")
            {
                // Pay and refund success: Memo is built as order number / payment type / serial,
                // the same shape the refund branch splits on, so a later refund of this sale
                // receives the original order number and payment type.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" )
                {
                    result.Response = 1;
                    result.CardNo = "9999999999999999999";
                    result.Amount = input.Amount;
                    result.ReferenceNo = oorderno;
                    result.PrintFile = "BankPrint.txt";
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = oorderno + "/" + jytype + "/"+refno ;
                    result.MessageText = "";
                    // PrintFile is already BankPrint.txt, so the receipt-write result does not
                    // change the outcome.
                    if (WritePrintFiles(input, result.Memo))
                    {
                        result.PrintFile = "BankPrint.txt";
                    }
                }
                else
                {
                    result.Response = 1;
                    result.CardNo ="";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = run_dir;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                    
                }
            }
            else
            {
                result.MessageText = "交易失败，响应码：" + jg;

            }
            return result;
        }



        /// <summary>
        /// Used as the process-wide ServicePointManager callback; a server certificate is accepted
        /// only when the TLS stack reports no policy errors.
        /// </summary>
        private static bool RemoteCertificateValidate(Object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }
     
        
        
        /// <summary>
        /// Returns count spaces; a negative count makes PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
             string s = string.Empty.PadLeft(count, ' ');
                return s;
        }
        /// <summary>
        /// Keeps the last num characters: "ABCDEF" with 4 gives "CDEF". A string of num characters
        /// or fewer comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int startIndex = 0;
            if (str.Length > num)
            {
                startIndex = str.Length - num;
                str = str.Substring(startIndex, num);
            }
            return str;
        }



       

        /// <summary>
        /// Spaces are removed, then each pair of hex digits becomes one byte: "00D5" gives {0x00,
        /// 0xD5}. An odd-length string gets a trailing space to make the last pair.
        /// </summary>
        private static byte[] strToToHexByte(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString += " ";
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }
        /// <summary>
        /// Hex dump with 16 bytes per line, then two spaces and the characters, with control codes
        /// shown as '.'. A null array gives an empty string.
        /// </summary>
        public static string GetHexOutput(Byte[] data)
        {
            if (data == null) return "";
            string output = "";
            for (int offset = 0; offset < data.Length; offset += 16)
            {
                if (output.Equals("") == false) output += "\r\n";
                int count = data.Length - offset;
                if (count > 16) count = 16;

                string hex = BitConverter.ToString(data, offset, count);
                hex = hex.Replace('-', ' ');
                // In a full line's 47-character hex part, index 23 is the space after the eighth
                // byte; replacing it with '-' splits the line into two groups of eight.
                if (count > 8) hex = hex.Substring(0, 23) + '-' + hex.Substring(24);
                // A short last line is padded by three spaces per missing byte, so its character
                // column lines up with the full lines above.
                if (count < 16) hex += new string(' ', (16 - count) * 3);
                hex += "  ";
                for (int i = 0; i < count; i++)
                {
                    Char ch = Convert.ToChar(data[offset + i]);
                    if (Char.IsControl(ch))
                        ch = '.';   // Replace control code.
                    hex += ch;
                }
                output += hex;
            }
            return output;
        }

        /// <summary>
        /// XORs two hex strings one digit at a time and writes uppercase digits: "1F" and "A3" give
        /// "BC" (1^A = B, F^3 = C). When the lengths differ, the extra tail of the longer string is
        /// appended unchanged; in the MAC chain both inputs are 16 characters.
        /// </summary>
        public static string HexStrXor(string HexStr1, string HexStr2)
        {
            int HexStr1Lenth = HexStr1.Length, HexStr2Lenth = HexStr2.Length;
            int minuends = HexStr1Lenth - HexStr2Lenth; //获取被减数和减数的位数差
            string operateResult = string.Empty;

            //获取需要比较的最小长度
            int compMinLength;
            if (HexStr1Lenth < HexStr2Lenth)
                compMinLength = HexStr1Lenth;
            else
                compMinLength = HexStr2Lenth;
            int i = 0;
            try
            {
                for (; i < compMinLength; i++)
                {
                    // Each XOR of two 4-bit digits lies in 0 to 15, so "X" always yields exactly
                    // one character and the result keeps the input length.
                    operateResult += (Convert.ToInt32(HexStr1.Substring(i, 1), 16) ^ Convert.ToInt32(HexStr2.Substring(i, 1), 16)).ToString("X");
                }
            }
            catch (Exception ex)
            {
                // A non-hex character makes Convert.ToInt32 throw; only the message is kept in the
                // new exception.
                throw new Exception(ex.Message);
            }
            //将最小长度后的剩余字符串赋值给operateResult
            operateResult += minuends >= 0 ? HexStr1.Substring(i, minuends) : HexStr2.Substring(i, -minuends);
            return operateResult;
        }

        /// <summary>
        /// Builds the receipt text from the memo parts and the input, and writes it in GB2312 to
        /// BankPrint.txt. Returns false when the file cannot be written.
        /// </summary>
        public bool WritePrintFiles(BankParm input ,string strPrint)
        {
           
            string str = "\r\n\r\n";
           
            string[] ss = strPrint .Split('/');
            string  msg="";
            // Payment-type codes 003, 002 and 004 get names for the receipt, and any other code
            // leaves the note line blank. strPrint needs at least two '/'-separated parts; the
            // memo built in CallMeth has three.
            if (ss[1] == "003")
            {
                msg = "微信";
            }
            else if (ss[1] == "002")
            {
                msg = "支付宝";
            }
            else if (ss[1] == "004")
            {
                msg = "银联云闪付";
            }
                str = str + "          银联签购单           \r\n";
            str = str + "------------------------------\r\n";
            str = str + "终端编号(TERMINAL NAME)：\r\n";
            // The terminal number is read again from the ini instead of being passed in.
            str = str + "　　" + IniReadValue("info", "TerminalNo", Application.StartupPath + @"\bankinfos.ini") + "\r\n";
            str = str + "操作员号(OPERATOR NO)：\r\n";
            str = str + "　　" + input.OperID + "\r\n";
            str = str + "交易类型(TRANS TYPE)：\r\n";
            // Only Pay and Cancel have their own labels; a refund requested as TransType.Return
            // prints the generic label.
            if (input.TransType == TransType.Pay)
            {
                str = str + "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel)
            {
                str = str + "　　取消付款\r\n";
            }
            else
            {
                str = str + "　　其它交易\r\n";
            }
            str = str + "交易流水号(VOUCHER NO)：\r\n";
            str = str + "　　" + ss[0] + "\r\n";
            str = str + "日期时间(DATE/TIME)：\r\n";
            str = str + "　　" + input.OperDate + "\r\n";
            str = str + "金额(AMOUNT)：\r\n";
            str = str + "　　" + input.Amount.ToString("0.00") + "\r\n";
           
                str = str + "备注(REFERENCE)：\r\n";
            str = str + "　　" + msg + "\r\n";
         
            str = str + "\r\n";
            str = str + "------------------------------\r\n";
            try
            {
                // The relative path resolves against the current working directory, not the
                // startup folder used for the ini. FileMode.Create replaces any earlier receipt.
                FileStream stream = File.Open("BankPrint.txt", FileMode.Create);
                byte[] contents = Encoding.GetEncoding("GB2312").GetBytes(str);

                stream.Write(contents, 0, contents.Length);
                stream.Flush();
                stream.Close();
                stream.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }
    }
}
