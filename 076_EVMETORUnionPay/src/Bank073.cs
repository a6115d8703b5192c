/*
 * Drives a payment terminal over a serial port for card and QR-code sales, voids and refunds.
 * Request turns the transaction type into a one-letter code for CallMeth, which reads port
 * settings from bank073.ini, opens the port, asks the cashier for the payment method and builds a
 * fixed-width ASCII request. senddata frames the request, and a receivedata thread unpacks the
 * reply into the shared result field and sets data_1_catched, which CallMeth polls once a second.
 * Timeouts fall back to a second "101" request and then a cashier yes/no loop. Reply fields are
 * read at fixed GB2312 byte offsets and packed into Memo, which a later void or refund splits
 * again on '/'.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using dotNetPOS;



namespace EVMETOR.UnionPay
{
    public class Bank073 : BankBase
    {

        /// <summary>
        /// Win32 INI reader; it writes the value of strKey in strSection into retVal, or strDef
        /// when the key or file is absent.
        /// </summary>
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        /// <summary>
        /// Returns the key's text, or an empty string when it is missing, at most 254 characters
        /// because the 255-slot buffer also holds the terminator.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        /// <summary>
        /// Incremented by receivedata with every batch of bytes it reads.
        /// </summary>
        long received_count = 0;//接收计数
        long send_count = 0;//发送计数
        /// <summary>
        /// Set true at the start of each receivedata pass and reset in its finally block.
        /// </summary>
        bool Listening = false;//是否没有执行完invoke相关操作
        /// <summary>
        /// CallMeth sets this before closing the port; receivedata checks it once on entry and
        /// returns at once if it is true.
        /// </summary>
        bool Closing = false;//是否正在关闭串口，执行Application.DoEvents，并阻止再次invoke
        /// <summary>
        /// Raised by receivedata once a packet passes its checksum, polled by CallMeth's wait
        /// loops, and reset at the start of each CallMeth call.
        /// </summary>
        bool data_1_catched = false;
        /// <summary>
        /// The one port used for all sending and receiving; CallMeth replaces it with a new
        /// unconfigured instance when opening fails.
        /// </summary>
        private SerialPort comm = new SerialPort();
        private SerialPort comm1 = new SerialPort();
        private StringBuilder builder = new StringBuilder();//避免在事件处理方法中反复的创建，定义到外面。
        /// <summary>
        /// Rebuilt by each senddata call to hold the payload as space-separated hex pairs.
        /// </summary>
        private StringBuilder builder1 = new StringBuilder();//避免在事件处理方法中反复的创建，定义到外面。
        private StringBuilder builder2 = new StringBuilder();//避免在事件处理方法中反复的创建，定义到外面。
        /// <summary>
        /// Receive accumulator shared across receivedata passes; parsed packets are removed from
        /// its front and incomplete tail bytes stay for the next read.
        /// </summary>
        private List<byte> buffer = new List<byte>(4096);	//默认分配1页内存，并始终限制不允许超过
        /// <summary>
        /// Scratch copy of the current packet's header and payload, reallocated at the top of every
        /// receive pass.
        /// </summary>
        private byte[] binary_data_1 = new byte[4096];
        /// <summary>
        /// Decoded payload text of the last valid reply, written by the receive thread and read by
        /// CallMeth after its wait loop.
        /// </summary>
        string result = "";


        public Bank073()
        {
            // BankName is also passed to the FrmDR dialog shown for voids and refunds.
            BankCode = "073";
            BankName = "新国都COMPOS";
        }

        /// <summary>
        /// Maps each supported TransType to the one-character code CallMeth switches on; PrintLast
        /// and PrintTheTrans share "P", and anything else gets a BankParm with only MessageText
        /// set.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return this.CallMeth(input, "C");
                case TransType.Cancel: return this.CallMeth(input, "D");
                case TransType.Return: return this.CallMeth(input, "R");
                case TransType.Query: return this.CallMeth(input, "I");
                case TransType.SignIn: return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans: return this.CallMeth(input, "P");
                case TransType.Settle: return this.CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }


        /**
         * 调用比OCX方式可靠性
         * input：输入参数，包括金额PAY
         *  ls_transType:交易类型,详情查看方法内容
         **/
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Cleared first so this call's listener threads are not cut off by a close flagged in
            // an earlier call.
            Closing = false;
            BankParm output = new BankParm();
            if (this.comm.IsOpen)
            {
                Closing = true;
                comm.Close();
            }
            string request_content = string.Empty;
            string inCOMPort = "COM1";
            string inbaudrate = "9600";
            int inTimeOut = 90;
            int inTimeOut2 = 30;
            // All settings come from section COM of bank073.ini in the startup folder; an absent
            // or non-numeric TIMEOUT key makes int.Parse throw out of CallMeth, since these reads
            // sit outside the try block.
            if (System.IO.File.Exists(Application.StartupPath + "\\bank073.ini"))
            {
                inCOMPort = Bank073.IniReadValue("COM", "COMPORT", Application.StartupPath + "\\bank073.ini");
                inbaudrate = Bank073.IniReadValue("COM", "BAUDRATE", Application.StartupPath + "\\bank073.ini");
                // TIMEOUT1 and TIMEOUT2 are counts of one-second polls: the first bounds the wait
                // for the main reply, the second the wait for the "101" follow-up.
                inTimeOut = int.Parse(Bank073.IniReadValue("COM", "TIMEOUT1", Application.StartupPath + "\\bank073.ini"));
                inTimeOut2 = int.Parse(Bank073.IniReadValue("COM", "TIMEOUT2", Application.StartupPath + "\\bank073.ini"));
                int inTimeout3 = int.Parse(Bank073.IniReadValue("COM", "TIMEOUT3", Application.StartupPath + "\\bank073.ini"));
            }
            else
            {
                // Without the file the call ends here with a fresh BankParm and the port left
                // closed.
                MessageBox.Show("无本地银联接口配置端口文件bank073.ini.");
                return output;
            }

            comm.PortName = inCOMPort;
            comm.BaudRate = int.Parse(inbaudrate);
            comm.NewLine = "\r\n";

            // Clears the flag and the reply text so that a reply from an earlier call is not taken
            // as this call's answer.
            data_1_catched = false;
            this.result = "";
            comm.RtsEnable = true;

            if (comm.IsOpen)  //如果串口已打开
            {
                try
                {
                    comm.Close();  //先关闭
                    comm.Open();
                }
                catch (Exception ex)
                {
                    // The failed port object is swapped for a new one so that the next call
                    // configures a clean instance.
                    comm = new SerialPort();
                    MessageBox.Show(ex.Message);
                    return output;
                }
            }
            else
            {
                try
                {
                    comm.Open();//没打开则直接打开,并自动转换为低速等待状态
                }
                catch (Exception ex)
                {
                    comm = new SerialPort();
                    MessageBox.Show(ex.Message);
                    return output;
                }
            }

            // Response stays 0 (failure) unless one of the success paths below sets it to 1.
            output.Response = 0;
            string transMoneyStr = string.Empty;

            request_content = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);  //input.PosID 终端号
            request_content += input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);//input.OperID 操作员
            string thisFlowNo = "";
            // Builds a four-digit random suffix; Next(9) yields 0 to 8, so each digit is in that
            // range.
            Random random = new Random();
            while (thisFlowNo.Length < 4)
            {
                thisFlowNo += random.Next(9);
            }

            // NowDate is always 20 characters: the first 14 of FlowNo, "00" and the four random
            // digits, e.g. FlowNo "ABCDEFGHIJKLMN77" with suffix "5271" gives
            // "ABCDEFGHIJKLMN005271". It is sent again in the "101" request, so both requests
            // carry the same value.
            string NowDate = "00000000000000000001";
            if (input.FlowNo.Length >= 14)
            {
                NowDate = input.FlowNo.Trim().Substring(0, 14) + "00" + thisFlowNo.Substring(0, 4);
            }
            else
            {
                NowDate = "0000000000000001" + thisFlowNo.Substring(0, 4);
            }


            // Relative path, so it resolves against the current directory; it is deleted before
            // sending and handed back in output.PrintFile.
            string PrintFile = "toprint.txt";
            string request_contentString = "";
            string res = Util.Space(1024);
            StringBuilder contentResult = new StringBuilder();
            contentResult.Append(res);

            //input.Memo //1:银联  2:微信  3:支付宝 4:云闪付
            string barCodeType = "0";//0:非扫码   1:银行卡   2:微信     3:支付宝  4.云闪付
            // Fifty spaces trim to empty, so a plain card sale sends 40 spaces in this slot.
            string retrefnumber = Space(50);
            int retCount = 0;

            // Voids and refunds take the method code from the last character of the stored Memo,
            // which both success paths below write as "/"+barCodeType at its end.
            if ((ls_transType == "D") || (ls_transType == "R"))
            {
                barCodeType = GetLastStr(input.Memo, 1);
            }
            else
            {
                // The dialog's bankNo picks the method: "银行卡" gives 1, and prefixes WX, ZF and YL
                // give 2, 3 and 4 with the text after '/' kept as the scanned code; an empty
                // choice ends the call.
                FrmBankchoose073 bankchoose = new FrmBankchoose073();
                bankchoose.ShowDialog();
                string reValue = bankchoose.bankNo;
                if (string.IsNullOrEmpty(reValue))
                {
                    MessageBox.Show("未选择交易方式！");
                    return output;
                }
                if (reValue == "银行卡")
                {
                    barCodeType = "1";
                }
                if (reValue.Substring(0, 2) == "WX")
                {
                    barCodeType = "2";
                    string[] s = reValue.Split('/');
                    retrefnumber = s[1];
                }
                if (reValue.Substring(0, 2) == "ZF")
                {
                    barCodeType = "3";
                    string[] s = reValue.Split('/');
                    retrefnumber = s[1];
                }
                if (reValue.Substring(0, 2) == "YL")
                {
                    barCodeType = "4";
                    string[] s = reValue.Split('/');
                    retrefnumber = s[1];
                }
            }

            // Only C, D and R build a request; other codes, shown the method dialog above, end in
            // the default branch.
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // Amount in hundredths, zero-padded to 12 digits: 12.34 becomes 1234 and then
                    // "000000001234"; Convert.ToInt32 rounds a half to the nearest even number.
                    transMoneyStr = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // Sale layout: "20", method digit, 20-char NowDate, 12-digit amount and the
                    // scanned code padded to 40, 75 characters in all when the code fits in 40.
                    request_contentString =
                          "20"
                          + barCodeType
                          + NowDate
                          + transMoneyStr
                          + retrefnumber.Trim()
                          + Space(40 - retrefnumber.Trim().Length);
                    break;
                case "D":
                case "R":
                    output.TransType = TransType.Cancel;
                    DateTime orgTransDate = input.OperDate.Date;
                    // Original transaction day as MMDD from OperDate, sent in refund requests.
                    string transDay = orgTransDate.Month.ToString().PadLeft(2, '0') + orgTransDate.Day.ToString().PadLeft(2, '0');//交易日期
                    transMoneyStr = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // Memo fields by position: a normal success writes
                    // date/time/code/types/method, so slots 0 to 3 hold the terminal's date, time,
                    // code and type text.
                    string[] retinformations = input.Memo.Split('/');
                    // The dialog's Result decides the request below: TransType.Cancel builds a
                    // void, any other value a refund.
                    FrmDR frm = new FrmDR(this.BankName);
                    frm.ShowDialog();
                    // "222222" is written by the manual-confirmation path, which stores no
                    // terminal data, so the missing slots are filled from dialogs. Resize pads the
                    // array to four entries, with nulls in any new slots.
                    if (retinformations[0].ToString().Trim() == "222222")
                    {
                        if (retinformations.Length < 4) Array.Resize(ref retinformations, 4);
                        if (barCodeType == "2" || barCodeType == "3")
                        {
                            FrmBankchooseretinput057 retinput = new FrmBankchooseretinput057();
                            retinput.ShowDialog();
                            string reValue = retinput.retinfo;
                            if (string.IsNullOrEmpty(reValue))
                            {
                                MessageBox.Show("二维码信息为空,不能退货！");
                                return output;
                            }
                            // QR voids and refunds send the scanned text from slot 3.
                            retinformations[3] = reValue;
                        }
                        else if (barCodeType == "1")
                        {
                            if (frm.Result == TransType.Cancel)
                            {
                                FrmBankchooseretinput073 retinput = new FrmBankchooseretinput073();
                                retinput.ShowDialog();
                                string reValue = retinput.retinfo;
                                if (string.IsNullOrEmpty(reValue))
                                {
                                    MessageBox.Show("退货信息为空,不能退货！");
                                    return output;
                                }
                                // Input "a/b" puts a in slot 1 and b in slot 0, the order the void
                                // request reads them.
                                string[] retinfo = reValue.Split('/');
                                retinformations[1] = retinfo[0];
                                retinformations[0] = retinfo[1];
                            }
                            FrmBankchooseretinput0731 retinput1 = new FrmBankchooseretinput0731();
                            retinput1.ShowDialog();
                            string reValue1 = retinput1.retinfo;
                            if (string.IsNullOrEmpty(reValue1))
                            {
                                MessageBox.Show("退货信息为空,不能退货！");
                                return output;
                            }
                            retinformations[2] = reValue1;
                        }
                    }

                    // Card void: "30" plus slots 1 and 0 and 40 spaces. Card refund: "40" plus
                    // slot 2, the MMDD day and 40 spaces.
                    if (barCodeType == "1")
                    {
                        if (frm.Result == TransType.Cancel)
                        {
                            output.TransType = TransType.Cancel;
                            request_contentString =
                                      "30"
                                      + barCodeType
                                      + NowDate
                                      + transMoneyStr
                                      + retinformations[1].ToString().Trim()//cardno
                                      + retinformations[0].ToString().Trim()//批次号
                                      + Space(40);
                        }
                        else
                        {
                            output.TransType = TransType.Return;
                            request_contentString =
                                     "40"
                                     + barCodeType
                                     + NowDate
                                     + transMoneyStr
                                     + retinformations[2].ToString().Trim()//refnum
                                     + transDay
                                     + Space(40);
                        }

                    }
                    else
                    {
                        // Method 4 builds "30" (void) or "40" (refund) with slots 1 and 0 or slot
                        // 2 and MMDD, followed by slot 3 padded to 40.
                        if (frm.Result == TransType.Cancel)
                        {
                            output.TransType = TransType.Cancel;
                            if (barCodeType == "4")
                            {
                                request_contentString =
                                      "30"
                                      + barCodeType
                                      + NowDate
                                      + transMoneyStr
                                      + retinformations[1].ToString().Trim()//cardno
                                      + retinformations[0].ToString().Trim()//批次号
                                      + retinformations[3].ToString().Trim()
                                      + Space(40 - retinformations[3].ToString().Trim().Length);
                            }
                            else
                            {
                                // For methods 2 and 3, void and refund produce the same string,
                                // "40" with 12 spaces, MMDD and slot 3; only output.TransType
                                // differs.
                                request_contentString =
                                     "40"
                                     + barCodeType
                                     + NowDate
                                     + transMoneyStr
                                     + Space(12)
                                     + transDay
                                     + retinformations[3].ToString().Trim()
                                     + Space(40 - retinformations[3].ToString().Trim().Length);
                            }

                        }
                        else
                        {
                            output.TransType = TransType.Return;
                            if (barCodeType == "4")
                            {
                                request_contentString =
                                        "40"
                                        + barCodeType
                                        + NowDate
                                        + transMoneyStr
                                        + retinformations[2].ToString().Trim()//refnum
                                        + transDay
                                        + retinformations[3].ToString().Trim()
                                        + Space(40 - retinformations[3].ToString().Trim().Length);
                            }
                            else
                            {
                                request_contentString =
                                     "40"
                                     + barCodeType
                                     + NowDate
                                     + transMoneyStr
                                     + Space(12)
                                     + transDay
                                     + retinformations[3].ToString().Trim()
                                     + Space(40 - retinformations[3].ToString().Trim().Length);
                            }
                        }

                    }
                    break;

                default:
                    {
                        output.MessageText = "没有此交易类型";
                        return output;
                    }

            }//end case

            string outresult = "";
            try
            {
                res = "";
                // Removes the previous receipt file so that a stale one is not returned with this
                // result.
                if (System.IO.File.Exists(PrintFile))
                {
                    System.IO.File.Delete(PrintFile);
                }
                // Drops stale bytes in both directions so that leftovers from an earlier exchange
                // are not read as this reply.
                comm.DiscardOutBuffer();
                comm.DiscardInBuffer();
                GLog.WriteLog("请求" + request_contentString);
                senddata(request_contentString);
                // receivedata runs on its own thread so that this method can poll data_1_catched
                // while the reply is collected.
                Thread receiveThread = new Thread(new ThreadStart(receivedata));
                if (receiveThread != null)
                {
                    receiveThread.Start();
                }

                // Waits about one second per pass: TIMEOUT1=90 allows up to 90 seconds. With a
                // value of 0 the loop is skipped and the timeout branch below runs unless the flag
                // is already set.
                while ((!data_1_catched) && (retCount != inTimeOut))
                {
                    Thread.Sleep(1000);
                    retCount++;
                }

                // The listener is stopped before the buffers are discarded, so no read overlaps
                // the discard.
                receiveThread.Abort();
                comm.DiscardOutBuffer();
                comm.DiscardInBuffer();

                string ResultStrBank = "";


                // Timeout path. Card and method-4 payments first send "101" with the original
                // NowDate and amount (35 characters) and wait TIMEOUT2 seconds; QR methods 2 and 3
                // go straight to the cashier prompt.
                if (retCount == inTimeOut && !data_1_catched)
                {
                    //发送人工判断冲正
                    if ((barCodeType == "1") || (barCodeType == "4"))
                    {
                        this.result = "";
                        comm.DiscardOutBuffer();

                        GLog.WriteLog("请求101" + NowDate + transMoneyStr);
                        senddata("101" + NowDate + transMoneyStr);
                        Thread receiveThread1 = new Thread(new ThreadStart(receivedata));

                        if (receiveThread1 != null)
                        {
                            receiveThread1.Start();
                        }
                        int retCount1 = 0;
                        while ((!data_1_catched) && (retCount1 != inTimeOut2))
                        {
                            Thread.Sleep(1000);
                            retCount1++;
                        }
                        // If a reply arrived, result is non-empty and control falls through to
                        // parsing that reply below.
                        if ((retCount1 == inTimeOut2) && (result.Length == 0))
                        {
                            GLog.WriteLog("返回数据失败;");
                            output.MessageText = "串口返回数据失败,请检查硬件或其它原因！";
                            if (comm.IsOpen)
                            {

                                Closing = true;
                                comm.Close();
                            }
                            receiveThread1.Abort();
                            //循环人工判断
                            string reValue = "";
                            // Repeats the yes/no dialog until the cashier answers: "否" ends the
                            // call as failed, "是" marks a manual success, and any other value
                            // shows the dialog again.
                            while (true)
                            {
                                GLog.WriteLog("人工判断");
                                if (data_1_catched) break;
                                FrmBankSelectquery060 frmselectbank = new FrmBankSelectquery060();
                                frmselectbank.ShowDialog();
                                reValue = frmselectbank.bankNo;
                                if (reValue == "否")
                                {
                                    GLog.WriteLog("人工判断取消");
                                    if (comm.IsOpen)
                                    {

                                        Closing = true;
                                        comm.Close();
                                    }
                                    output.MessageText = "银行卡类取消交易";
                                    MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                                    return output;
                                }
                                if (reValue == "是")
                                {
                                    GLog.WriteLog("人工判断成功");
                                    ResultStrBank = "1";
                                    break;
                                }
                            }
                        }
                    }
                    // QR methods get the same cashier loop without a follow-up request.
                    if ((barCodeType == "2") || (barCodeType == "3"))
                    {
                        //循环人工判断
                        string reValue = "";
                        while (true)
                        {
                            GLog.WriteLog("人工判断");
                            if (data_1_catched) break;
                            FrmBankSelectquery060 frmselectbank = new FrmBankSelectquery060();
                            frmselectbank.ShowDialog();
                            reValue = frmselectbank.bankNo;

                            if (reValue == "否")
                            {
                                GLog.WriteLog("人工判断取消");
                                if (comm.IsOpen)
                                {
                                    Closing = true;
                                    comm.Close();
                                }
                                output.MessageText = "扫码取消交易";
                                MessageBox.Show("扫码取消交易,实际交易结果以机器为准！");
                                return output;
                            }
                            if (reValue == "是")
                            {
                                GLog.WriteLog("人工判断成功");
                                ResultStrBank = "1";
                                break;
                            }
                        }
                    }

                }
                if (comm.IsOpen)
                {
                    Closing = true;
                    comm.Close();
                }
                // Manual success carries no terminal data: a placeholder card number, reference
                // "222222" and Memo "222222/"+method, which a later void or refund detects and
                // then asks for the missing fields.
                if (ResultStrBank == "1")
                {
                    output.Response = 1;
                    output.CardNo = "9999999999999999999";
                    output.Amount = input.Amount;
                    output.ReferenceNo = "222222";
                    output.PrintFile = PrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "222222/" + barCodeType;//暂存为回单文本
                    output.MessageText = "";
                    output.OperDate = System.DateTime.Now;
                    return output;
                }

                // The raw reply text is logged and written to returnbank.txt with a suffix;
                // deleting first and then writing gives the same file as a plain overwrite.
                outresult = result.ToString();
                GLog.WriteLog(outresult.ToString());
                if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                    System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", outresult + "mispos测试日志");
                }
                else
                {
                    System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", outresult + "mispos测试日志");
                }

            }
            catch (Exception ex)
            {
                string msg = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(msg);
                output.MessageText = msg;
                return output;
            }

            if (outresult.Length < 1)
            {
                output.MessageText = "返回的长度为0";
                return output;
            }

            // Re-encodes to GB2312 so that the offsets below count bytes rather than characters,
            // since Chinese characters take two bytes each.
            Encoding tempError8 = Encoding.GetEncoding("GB2312");
            //原始的BYTE
            byte[] bytes;
            bytes = tempError8.GetBytes(outresult);
            // Bytes 3 and 4 hold the status; "00" means success, and any other value returns the
            // whole reply in MessageText.
            string returnStates = tempError8.GetString(bytes, 3, 2);
            Closing = true;
            if (returnStates == "00")
            {
                if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R"))
                {
                    string cardNoString = "";//卡号
                    string transMoney = "";//交易金额
                    string transDate = "";//交易日期
                    string transTime = "";//交易时间
                    string transCode = "";//交易附加码
                    string transTypes = "";
                    try
                    {
                        // Fixed byte fields: time at 45 (6), date at 51 (6), code at 57 (12),
                        // amount at 92 (12), card number at 118 (20) and type text at 138 (40). A
                        // reply shorter than 178 bytes or a non-numeric amount throws and is
                        // reported as a slicing failure.
                        cardNoString = tempError8.GetString(bytes, 118, 20).Trim();
                        if (cardNoString.Trim().Length == 0)
                        {
                            // A blank card number is replaced by twenty nines.
                            cardNoString = "99999999999999999999";
                        }
                        transMoney = tempError8.GetString(bytes, 92, 12);
                        transDate = tempError8.GetString(bytes, 51, 6);
                        transTime = tempError8.GetString(bytes, 45, 6);
                        transCode = tempError8.GetString(bytes, 57, 12);
                        transTypes = tempError8.GetString(bytes, 138, 40);
                        decimal tenMoney = Math.Round(Convert.ToDecimal(transMoney) / 100, 2);
                    }
                    catch (Exception ex)
                    {
                        output.MessageText = "转换截取失败：" + ex.Message;
                        return output;
                    }
                    string refno = "";
                    // Builds the Memo that voids and refunds split on '/'; QR methods store
                    // "111111" instead of the date in slot 0, and the method digit always comes
                    // last for GetLastStr.
                    if ((barCodeType == "2") || (barCodeType == "3"))
                    {
                        refno = "111111/" + transTime + "/" + transCode + "/" + transTypes + "/" + barCodeType;
                    }
                    else
                    {
                        refno = transDate + "/" + transTime + "/" + transCode + "/" + transTypes + "/" + barCodeType;
                    }

                    output.Response = 1;
                    output.CardNo = cardNoString;
                    // The amount is echoed from the input, not taken from the reply.
                    output.Amount = input.Amount;
                    output.ReferenceNo = refno;
                    output.PrintFile = PrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = refno;//暂存
                    output.MessageText = "";
                    output.OperDate = System.DateTime.Now;
                    return output;
                }
                else
                {
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = PrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                    return output;
                }
            }
            else
            {
                output.MessageText = "交易失败，响应码：" + outresult;
                return output;
            }
        }


        //以下是串口方式

        //发送数据
        protected void senddata(string ls_strin)
        {
            try
            {
                // Both buffers are emptied before writing so that the reply read afterwards
                // belongs to this request.
                comm.DiscardInBuffer();//丢弃接收缓冲区数据
                comm.DiscardOutBuffer();//清空发送缓冲区数据
                builder1 = new StringBuilder();//避免在事件处理方法中反复的创建，定义到外面。
                List<byte> buffer = new List<byte>();
                // The checksum is the XOR of all payload bytes; an empty payload makes strd[0]
                // throw, which the catch below shows in a message box.
                byte[] strd = System.Text.Encoding.ASCII.GetBytes(ls_strin);
                byte data = (byte)strd[0];
                int j = 0;
                for (j = 1; j < strd.Length; j++)
                {
                    data = (byte)(data ^ strd[j]);
                }
                //直接将发送的字符串转换成16进制的格式，写在data 的后面（只转换数据部分）
                byte[] dataa = System.Text.Encoding.GetEncoding("ASCII").GetBytes(ls_strin);
                foreach (byte b in dataa)
                {
                    builder1.Append(b.ToString("X2") + ' ');// ' '刚好为1个字节空格分隔
                }

                int len = ls_strin.Length;  //要发送数据的长度
                string slen = len.ToString("X2"); //数据长度转化成16进制
                // Frame: 0x02, 0x00, a length byte, the ASCII payload, the XOR byte and 0x03. For
                // payload "AB": 02 00 02 41 42 03 03. The regex reads the hex text back two digits
                // at a time into bytes.
                MatchCollection mc = Regex.Matches("02 00 " + slen + " " + builder1.ToString() + data.ToString("X2") + " 03", @"(?i)[\da-f]{2}");
                foreach (Match m in mc)
                {
                    buffer.Add(byte.Parse(m.Value, System.Globalization.NumberStyles.HexNumber));
                }
                // Exceptions are shown but not rethrown, so CallMeth goes on to wait for a reply
                // even if this write failed.
                comm.Write(buffer.ToArray(), 0, buffer.Count);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "检查点,发送数据异常跳出！");
            }

        }


        /// <summary>
        /// Listener loop for one exchange: it keeps reading and unpacking packets until the port
        /// closes or an exception occurs, and then it returns with no signal to the caller.
        /// </summary>
        protected void receivedata()
        {
            //每次处理后，移除缓存中前面已被分析处理的数据，只保留尚不完整的包
            //使用的一个Buffer是允许反复增减，不用一会就分配一个新的，然后等着被回收，减轻GC的负担
            //限制Buffer在1页内存内（包括Count+剩余空间），避免超出范围
            while (Closing)//如果正在关闭，忽略操作，直接返回，尽快的完成串口监听线程的一次循环
            {
                return;
            }

            while (true)
            {
                try
                {
                    if (!comm.IsOpen)
                        return;
                    // Reset every pass so that the copy below starts from a zeroed array.
                    this.binary_data_1 = new byte[4096];
                    Listening = true;//设置标记，说明我已经开始处理数据，一会儿要使用系统UI的。

                    // BytesToRead may be 0, in which case the pass adds nothing and the loop polls
                    // again.
                    int n = comm.BytesToRead;//待处理的数据长度
                    byte[] buf = new byte[n];
                    received_count += n;//增加接收计数

                    comm.Read(buf, 0, n);//读取缓冲数据
                    //1.缓存数据  
                    buffer.AddRange(buf); //向接收缓冲栈添加数据
                    //2.完整性判断  
                    while (buffer.Count >= 5)//至少是5个字节（起始位 长度高 长度低 校验位 结束位）
                    {

                        //2根据协议进行拆包  
                        //包类型起始码  

                        if (buffer[0] == 0x02)
                        {
                            // The length is two bytes, high then low. A frame from senddata's
                            // format, 02 00 02 30 30 00 03, gives length 2, and the XOR of 30 and
                            // 30 is 00, which matches.
                            int len1 = (int)buffer[1];
                            int len2 = (int)buffer[2];
                            int len = len1 * 256 + len2;                     //计算出包的长度
                            // A partial packet stays in buffer until later reads complete it:
                            // header 3, payload len, checksum 1 and trailer 1 make len+5 bytes.
                            if (buffer.Count < len + 5) break;        //超出了总数据的界限，结束循环，等待数据达到  

                            byte rs = 0;
                            for (int jj = 3; jj < (len + 3); jj++)
                            {
                                rs = (byte)(rs ^ buffer[jj]);
                            }

                            // On a checksum mismatch the whole packet, trailer included, is
                            // dropped and the next one is tried.
                            if (rs != buffer[len + 3])
                            {
                                buffer.RemoveRange(0, len + 5);
                                continue;
                            }

                            buffer.CopyTo(0, binary_data_1, 0, len + 3);//从缓存中复制整包数据出来，准备处理
                            string str2 = "";

                            // The payload goes to hex text and back through HexToStr, so result is
                            // its GB2312 decoding; the example payload 30 30 yields "00".
                            for (int kk = 3; kk < (len + 3); kk++)
                            {
                                str2 += binary_data_1[kk].ToString("X2");
                            }

                            buffer.RemoveRange(0, len + 5);//有了高度可用的整包数据，将数据从缓存中移除

                            comm.DiscardOutBuffer();
                            comm.DiscardInBuffer();


                            this.result = HexToStr(str2);

                            data_1_catched = true;
                        }
                        else
                            buffer.RemoveAt(0);//删除数据  
                          
                    }//end while
                }//end try
                catch (Exception)
                {
                    return;
                }
                finally
                {
                    Listening = false;//我用完了，ui可以关闭串口了。
                }//end finally

            }
        }//end


        //返回固定长度空格字符串
        protected string Space(int count)
        {
            // Returns count spaces; 0 gives an empty string and a negative count makes PadLeft
            // throw ArgumentOutOfRangeException.
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }

        /// <summary>
        /// Returns the last num characters, e.g. "a/b/c/d/2" with 1 gives "2"; a string no longer
        /// than num is returned unchanged, and a null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int start = 0;
            if (str.Length > num)
            {
                start = str.Length - num;
                str = str.Substring(start, num);
            }
            return str;
        }

        /// <summary>
        /// Turns each pair of hex digits into a byte and decodes the bytes as GB2312, e.g. "3030"
        /// gives "00"; a trailing odd digit is ignored, and a non-hex pair throws FormatException.
        /// </summary>
        public static string HexToStr(string Msg)
        {
            byte[] bytes = new byte[Msg.Length / 2];
            string str = "";

            for (int i = 0; i <bytes.Length; i++)
            {
                bytes[i] = byte.Parse(Msg.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
            }

            Encoding tempError8 = System.Text.Encoding.GetEncoding("gb2312");//原始的BYTE
            str = tempError8.GetString(bytes);
            return str;
        }

    }
}
