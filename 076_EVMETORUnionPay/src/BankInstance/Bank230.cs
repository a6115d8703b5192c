/*
 * Sends payment, refund, query, sign-in, settlement, reprint and last-transaction requests to one
 * of three places: the native bankall function in posinf.dll, an external scan-pay program, or,
 * for scan-pay refunds, a TCP server that exchanges XML. Request maps each transaction kind to a
 * code letter for CallMeth. For a payment, CallMeth first asks the cashier to choose a method in a
 * dialog. A card choice builds a fixed-width DLL request, while a scan choice runs sissylpay.exe
 * and reads its result back from bankinfos.ini. Refunds are routed by the Memo saved with the
 * original sale: one ending in "999" goes to the TCP server, and any other is split into
 * slash-separated parts for a card cancel or return.
 */
namespace EVMETOR.UnionPay.BankInstance
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Bank230 的摘要说明。
    /// </summary>
    public class Bank230 : BankBase
    {
        /// <summary>
        /// Both request and reply are passed as StringBuilder. CallMeth gives the reply buffer a
        /// capacity of 1024, and the returned number is never examined.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll")]
        private static extern int bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// This state is shared by every call on the same object. It is cleared on a payment, set
        /// from Memo part 0 on a card refund, and written back as the first Memo part when a card
        /// transaction succeeds.
        /// </summary>
        private string payWay = string.Empty;
        public Bank230()
        {
            BankCode = "230";
            BankName = "银联商务接口V3.3.0&&建行接口"; //这里是xml中的某一节点
            NeedRefNo = false; //建行更换刷卡后是否需要再输入参考号
        }


        /// <summary>
        /// The MarshalAs sizes record each field's width, but the struct is never passed to native
        /// code. CallMeth concatenates the fields it needs into a string, so the widths hold only
        /// through the padding at each use.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string cardtype; //应用类型

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no; //终端号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no; //操作员号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type; //交易类型

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount; //交易金额

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date; //交易日期  YYYYMMDD

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no; //原参考号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number; //票据号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno; //校验码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference; //备注
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference1; //备注1
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference2; //备注2
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string reference3; //备注3
        }

        /// <summary>
        /// Settle maps to the digit "0" and QueryLast to "Q", and both print kinds share "P". An
        /// unmapped kind returns only a message and never reaches the DLL.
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
                case TransType.QueryLast:
                    return CallMeth(input, "Q");
                default:
                    BankParm bank230Out = new BankParm();
                    bank230Out.MessageText = "没有此接口";
                    return bank230Out;
            }
        }

        /// <summary>
        /// Response starts at 0 and is set to 1 only on the success paths. Each error returns early
        /// with its reason in MessageText, and exceptions are turned into "银联接口异常:" messages by the
        /// outer catch.
        /// </summary>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            MIS_POS_STR bank230 = new MIS_POS_STR();

            BankParm bank230Out = new BankParm();

            bank230Out.Response = 0;

            string filePath = "c:\\gmc\\receipt.txt";
            bank230.pos_client_no = input.PosID.Trim() + Util.Space2(8 - input.PosID.Trim().Length);
            bank230.oper_no = input.OperID.Trim() + Util.Space2(8 - input.OperID.Trim().Length);
            string str_in = "";
            StringBuilder str_out = new StringBuilder(1024);
            string bankno = string.Empty;
            // "00" is the card application type. It changes only for "Q" ("01") or, on a card
            // refund, to the value saved in Memo part 4.
            bank230.cardtype = "00";
            try
            {
                switch (ls_transType)
                {
                    case "C":
                        bank230Out.TransType = TransType.Pay;
                        payWay = string.Empty;
                        bank230.txn_type = "00";
                        bank230.tr_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                        // The cashier picks a method here, and an empty choice ends the call. For
                        // "银行卡" the request string is built after the switch, once the amount and
                        // choice are both known.
                        FrmBankchoose141 bankchoose = new FrmBankchoose141();
                        bankchoose.ShowDialog();
                        bankno = bankchoose.bankNo;
                        bankchoose.Dispose();
                        if (String.IsNullOrEmpty(bankno))
                        {
                            bank230Out.MessageText = "收银员取消交易!";
                            return bank230Out;
                        }
                        break;

                    case "D":
                    case "R":
                        // A Memo ending in "999" is one the scan-pay paths produce as order +
                        // "/999", so that refund goes to the XML server instead of the DLL.
                        if (GetLastStr(input.Memo.Trim(), 3) == "999")
                        {
                            bank230Out.TransType = TransType.Return;
                            #region 扫码退款
                            System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient();
                            try
                            {
                                GLog.WriteLog("----------外联平台扫码退款开始----------------");
                                // Memo part 0 is the order number to refund. The server address,
                                // port and credentials come from Settings.properties.
                                string[] memos = input.Memo.Split(new char[] { '/' });
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                string order = memos[0].ToString().Trim();
                                dic = Util.loadCfg("Settings.properties");
                                client.Connect(dic["ip"].ToString().Trim(), Convert.ToInt32(dic["port"].ToString().Trim()));
                                if (!client.Connected)
                                {
                                    GLog.WriteLog("建立Socket通信失败！");
                                    bank230Out.MessageText = "建立Socket通信失败！";
                                    GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                    return bank230Out;
                                }
                                // Both variables come from the same client, so writes and reads
                                // share one connection.
                                System.Net.Sockets.NetworkStream w_nets = client.GetStream();
                                System.Net.Sockets.NetworkStream r_nets = client.GetStream();

                                #region 构建请求xml
                                // Builds a GB2312 XML request with transaction code 5W1004, the
                                // amount with two decimals (12.3 becomes "12.30") and the original
                                // order number.
                                StringBuilder sb = new StringBuilder();
                                sb.Append("<?xml version=\"1.0\" encoding=\"GB2312\" standalone=\"yes\" ?>");
                                sb.Append("<TX>");
                                sb.Append("<REQUEST_SN>" + DateTime.Now.ToString("yyyyMMddHHmmss") + "</REQUEST_SN>");
                                sb.Append("<CUST_ID>" + dic["CUST_ID"].ToString().Trim() + "</CUST_ID>");
                                sb.Append("<USER_ID>" + dic["USER_ID"].ToString().Trim() + "</USER_ID>");
                                sb.Append("<PASSWORD>" + dic["PASSWORD"].ToString().Trim() + "</PASSWORD>");
                                sb.Append("<TX_CODE>5W1004</TX_CODE>");
                                sb.Append("<LANGUAGE>CN</LANGUAGE>");
                                sb.Append("<TX_INFO>");
                                sb.Append("<MONEY>" + input.Amount.ToString("F2") + "</MONEY>");
                                sb.Append("<ORDER>" + order + "</ORDER>");
                                sb.Append("</TX_INFO>");
                                sb.Append("</TX>");
                                #endregion

                                // The non-greedy pattern masks only the password element's
                                // content, so the log keeps the rest of the request.
                                GLog.WriteLog("向服务发送消息：" + Regex.Replace(sb.ToString(), "<PASSWORD>.*?</PASSWORD>", "<PASSWORD>******</PASSWORD>"));
                                byte[] msg = Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                                client.SendTimeout = 1000;
                                w_nets.Write(msg, 0, msg.Length);

                                Byte[] bytes = new Byte[1024];
                                // Each read may wait up to 10 seconds; a timeout throws and ends
                                // in the catch below.
                                r_nets.ReadTimeout = 10000;
                                // Reads are repeated until the closing </TX> tag has arrived or
                                // the server closes the connection.
                                MemoryStream received = new MemoryStream();
                                string strmsg = "";
                                int recv;
                                while ((recv = r_nets.Read(bytes, 0, bytes.Length)) > 0)
                                {
                                    received.Write(bytes, 0, recv);
                                    // Decoding the whole buffer again after every chunk means a
                                    // two-byte GB2312 character split across two reads is decoded
                                    // correctly once both halves arrive.
                                    strmsg = Encoding.GetEncoding("GB2312").GetString(received.ToArray());
                                    if (strmsg.Contains("</TX>"))
                                    {
                                        break;
                                    }
                                }
                                client.Close();

                                GLog.WriteLog("服务响应数据：" + strmsg);
                                XmlDocument doc = new XmlDocument();
                                // With no resolver, the document cannot fetch external resources
                                // while loading the server's reply.
                                doc.XmlResolver = null;
                                doc.LoadXml(strmsg);
                                // RETURN_CODE "000000" means success; otherwise RETURN_MSG gives
                                // the reason. A missing node makes InnerText throw, and the catch
                                // reports it.
                                XmlNode xn = doc.SelectSingleNode("TX/RETURN_CODE");
                                if (xn.InnerText != "000000")
                                {
                                    xn = doc.SelectSingleNode("TX/RETURN_MSG");
                                    GLog.WriteLog("单笔退款失败，原因：" + xn.InnerText);
                                    bank230Out.MessageText = "单笔退款失败，原因：" + xn.InnerText;
                                    GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                    return bank230Out;
                                }
                                // The server's ORDER_NUM becomes the reference. Saving the Memo as
                                // ORDER_NUM/999 keeps any further refund of this record on the
                                // same route.
                                xn = doc.SelectSingleNode("TX/TX_INFO/ORDER_NUM");
                                order = xn.InnerText;
                                bank230Out.Response = 1;
                                bank230Out.CardNo = "9999999999999999999";
                                bank230Out.Amount = input.Amount;
                                bank230Out.ReferenceNo = order;
                                bank230Out.PrintFile = "";
                                bank230Out.OperID = input.OperID;
                                bank230Out.OperName = input.OperName;
                                bank230Out.Memo = order + "/" + "999";
                                bank230Out.MessageText = "";
                                // PrintFile is set only when the slip was written; otherwise it
                                // stays empty.
                                if (this.WritePrintFiles(input, bank230Out.Memo))
                                {
                                    bank230Out.PrintFile = "BankPrint.txt";
                                }
                                return bank230Out;
                            }
                            catch (Exception ex)
                            {
                                // On any failure the connection is closed if still open before the
                                // error is returned.
                                if (client.Connected)
                                {
                                    client.Close();
                                }
                                GLog.WriteLog("退款异常！" + ex.Message);
                                bank230Out.MessageText = "退款异常！" + ex.Message;
                                GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                return bank230Out;
                            }
                            #endregion   
                        }

                        // Card refund: the Memo saved with the original card sale supplies the
                        // original voucher, reference, order and application type.
                        bank230Out.TransType = TransType.Cancel;

                        System.DateTime curTime = System.DateTime.Now;
                        DateTime opDate = curTime.Date;
                        DateTime posOptime = input.OperDate.Date;
                        string orgDate = posOptime.ToString("yyyyMMdd");
                        string strAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        //获取memo信息

                        String[] StrMemos = input.Memo.Split(new char[] { '/' });
                        //StrMemos[0] 支付方式
                        //StrMemos[1] 原银商凭证号
                        //StrMemos[2] 原银商流水号
                        //StrMemos[3] 银商订单号
                        //StrMemos[4] 应用类型
                        payWay = StrMemos[0].ToString();
                        // The parts line up with the card success Memo built below: part 1 is the
                        // 6-byte value from reply bytes 26–31, part 2 the 12-byte value from bytes
                        // 123–134, part 3 the 50-byte memo from bytes 412–461, and part 4 the
                        // application type. A Memo with fewer than five parts throws and is
                        // reported by the outer catch.
                        bank230.mis_trade_number = StrMemos[1].ToString();
                        bank230.ref_no = StrMemos[2].ToString();
                        // Pads the saved order to the 50-character width of that field.
                        bank230.reference1 = StrMemos[3].ToString().Trim() + Util.Space2(50 - StrMemos[3].ToString().Trim().Length);
                        bank230.cardtype = StrMemos[4].ToString();
                        LogWriter.WriteLog("凭证号：" + bank230.mis_trade_number + " |参考号：" + bank230.ref_no
                            + " |银商订单号：" + bank230.reference1 + " |应用类型：" + bank230.cardtype, false);
                        // A whole-day difference of 0 sends a same-day cancel ("01") that
                        // identifies the sale by voucher. Any other difference, including a
                        // negative one, sends a return ("02") that identifies it by original date
                        // and reference.
                        int DIfferenceDays = opDate.Subtract(posOptime).Days;
                        if (DIfferenceDays >= 0 && DIfferenceDays < 1)
                        {
                            bank230Out.TransType = TransType.Cancel;
                            bank230.txn_type = "01";
                            // With a 6-character voucher, the request has 2 + 16 + 2 + 12 + 20 + 6
                            // + 185 = 243 characters. Every request here reaches that total when
                            // its variable parts have their nominal widths.
                            bank230.tr_amount = strAmount;
                            //银退---退款
                            //银联退退交易 掌游宝消费退款

                            /* 1 应用类型   N 2
                             * 2 终端号     C 8
                             * 3 操作员号   C 8
                             * 4 交易类型   C 2 01
                             * 5 退款金额   C 12 
                             * 6 原银商流水凭证号    C 12 
                             * 7 机构号(备用)        C 8 *
                            */
                            str_in = bank230.cardtype + Util.Space2(16) +
                                bank230.txn_type + bank230.tr_amount + Util.Space2(20) +

                                //原银商流水凭证号
                                bank230.mis_trade_number + Util.Space2(185);
                        }
                        else
                        {
                            bank230Out.TransType = TransType.Return;
                            bank230.txn_type = "02";
                            // With a 12-character reference, the request has 2 + 16 + 2 + 12 + 8 +
                            // 12 + 191 = 243 characters.
                            bank230.tr_amount = strAmount;
                            //建行退退交易
                            /* 1 应用类型   N 2 
                             * 2 终端号     C 8
                             * 3 操作员号   C 8
                             * 4 交易类型   C 2 02
                             * 5 退款金额   C 12 
                             * 6 原交易日期 C 8 YYYYMMDD  
                             * 7 原参考号                   ref_no  C 12
                             * 8 机构号(备用)         C 8 *
                            */
                            str_in = bank230.cardtype + Util.Space2(16) +
                                bank230.txn_type + bank230.tr_amount + orgDate +
                                //原参考号
                                bank230.ref_no + Util.Space2(191);
                        }
                        break;

                    case "I":   //查余
                        bank230Out.TransType = TransType.Query;
                        bank230.txn_type = "03";
                        if (bank230.cardtype != "00")
                        {
                            bank230Out.MessageText = "查余接口仅供银行卡使用！";
                            return bank230Out;
                        }
                        /* D3001E无需要卡片或交易信息
                            1 应用类型   N 2     D3001H的16个空格的字符换
                            2 终端号     C 8
                            3 操作员号   C 8
                            4 交易类型   C 2 03
                            9 机构号(备用)         C 8 
                             */
                        str_in = bank230.cardtype + Util.Space2(16) + bank230.txn_type + Util.Space2(223);
                        break;

                    case "A":
                        bank230Out.TransType = TransType.SignIn;
                        bank230.txn_type = "05";
                        // Balance query, sign-in and settlement send only the application type and
                        // transaction type: 2 + 16 + 2 + 223 = 243 characters.
                        str_in = bank230.cardtype + Util.Space2(16) + bank230.txn_type + Util.Space2(223);
                        break;

                    case "0":
                        bank230Out.TransType = TransType.Settle;
                        bank230.txn_type = "06";
                        str_in = bank230.cardtype + Util.Space2(16) + bank230.txn_type + Util.Space2(223);
                        break;

                    case "P":
                        bank230Out.TransType = TransType.PrintLast;
                        bank230.txn_type = "04";
                        // A non-empty ReferenceNo puts its first six characters at character 52 (2
                        // + 16 + 2 + 32) to pick a specific voucher. A ReferenceNo shorter than
                        // six throws and is reported by the outer catch.
                        if (input.ReferenceNo.Length > 0)
                        {
                            bank230.mis_trade_number = input.ReferenceNo.Substring(0, 6);
                            str_in = bank230.cardtype + Util.Space2(16) + bank230.txn_type + Util.Space2(32) + bank230.mis_trade_number + Util.Space2(185);
                        }
                        else
                        {
                            str_in = bank230.cardtype + Util.Space2(16) + bank230.txn_type + Util.Space2(223);
                        }
                        break;

                    case "Q":
                        bank230Out.TransType = TransType.QueryLast;
                        // Uses the same transaction code as the balance query, told apart only by
                        // application type "01".
                        bank230.cardtype = "01";
                        bank230.txn_type = "03";
                        if (input.ReferenceNo.Length > 0)
                        {
                            bank230.mis_trade_number = input.ReferenceNo.Substring(0, 6);
                            str_in = bank230.cardtype + Util.Space2(16) + bank230.txn_type + Util.Space2(32) + bank230.mis_trade_number + Util.Space2(185);
                        }
                        else
                        {
                            str_in = bank230.cardtype + Util.Space2(16) + bank230.txn_type + Util.Space2(223);
                        }
                        break;

                    default:
                        bank230Out.MessageText = "没有此交易类型";
                        return bank230Out;
                }
                // Card payment puts the 12-digit amount at character 20: 2 + 16 + 2 + 12 + 211 =
                // 243 characters.
                if (bankno == "银行卡")
                {
                    bank230.cardtype = "00";
                    str_in = bank230.cardtype + Util.Space2(16) + bank230.txn_type + bank230.tr_amount + Util.Space2(211);
                }

                // Scan pay first clears the four result keys so values left by an earlier run
                // cannot be read as this run's outcome. It then runs sissylpay.exe with the amount
                // formatted as "0.00" (12.3 becomes "12.30"), waits for it to exit and reads the
                // keys back.
                if (bankno == "扫码支付")
                {
                    BankIniFileHelper.SetLocalSysParam("info", "jg", "", Application.StartupPath + "\\bankinfos.ini");
                    BankIniFileHelper.SetLocalSysParam("info", "orderno", "", Application.StartupPath + "\\bankinfos.ini");
                    BankIniFileHelper.SetLocalSysParam("info", "type", "", Application.StartupPath + "\\bankinfos.ini");
                    BankIniFileHelper.SetLocalSysParam("info", "returnmsg", "", Application.StartupPath + "\\bankinfos.ini");

                    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                    string sysscanpay = Application.StartupPath + "\\sissylpay.exe";
                    if (!System.IO.File.Exists(sysscanpay))
                    {
                        bank230Out.MessageText = "缺少sissylpay.exe文件";
                        return bank230Out;
                    }
                    System.Diagnostics.ProcessStartInfo processstrinfo = new System.Diagnostics.ProcessStartInfo();
                    processstrinfo.FileName = sysscanpay;
                    processstrinfo.Arguments = input.Amount.ToString("0.00");
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo = processstrinfo;
                    process.Start();
                    process.WaitForExit();
                    process.Dispose();

                    string code = BankIniFileHelper.GetLocalSysParam("info", "jg", "", Application.StartupPath + "\\bankinfos.ini");
                    string orderno = BankIniFileHelper.GetLocalSysParam("info", "orderno", "", Application.StartupPath + "\\bankinfos.ini");
                    string type = BankIniFileHelper.GetLocalSysParam("info", "type", "", Application.StartupPath + "\\bankinfos.ini");
                    string returnmsg = BankIniFileHelper.GetLocalSysParam("info", "returnmsg", "", Application.StartupPath + "\\bankinfos.ini");

                    // Success requires jg to start with "00". An empty or one-character jg, such
                    // as after the program exits without writing, counts as failure with returnmsg
                    // as the message.
                    if (code.Length < 2 || code.Substring(0, 2) != "00")
                    {
                        bank230Out.MessageText = returnmsg;
                        return bank230Out;
                    }
                    else
                    {
                        //退款和支付返回卡号，备注需要保存到数据库...
                        if (ls_transType == "C")
                        {
                            bank230Out.Response = 1;
                            bank230Out.CardNo = "9999999999999999999";
                            bank230Out.Amount = input.Amount;
                            bank230Out.ReferenceNo = orderno; //取响应参考号信息
                            bank230Out.PrintFile = "";
                            bank230Out.OperID = input.OperID;
                            bank230Out.OperName = input.OperName;
                            bank230Out.Memo = orderno + "/" + "999"; //取响应流水信息,响应返回卡类型
                            bank230Out.MessageText = "";
                            if (this.WritePrintFiles(input, bank230Out.Memo))
                            {
                                bank230Out.PrintFile = "BankPrint.txt";
                            }                        
                        }
                        else
                        {
                            bank230Out.Response = 1;
                            bank230Out.CardNo = "9999999999999999999";
                            bank230Out.Amount = input.Amount;
                            bank230Out.ReferenceNo = "";
                            bank230Out.PrintFile = "";
                            bank230Out.OperID = input.OperID;
                            bank230Out.OperName = input.OperName;
                            bank230Out.Memo = ""; //取响应流水信息,响应返回卡类型
                            bank230Out.MessageText = "";
                        }
                        return bank230Out;
                    }
                }
                // The old receipt is removed first, so a file at this path after the call was
                // created during this call.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                LogWriter.WriteLog(str_in, false);
                StringBuilder pointerin = new StringBuilder(str_in);
                bankall(pointerin, str_out);
                string str_retuen = str_out.ToString();
                LogWriter.WriteLog("银联接口返回参数:" + str_retuen, false);
                // An empty reply stops here before the substring reads below.
                if (str_retuen.Length < 1)
                {
                    bank230Out.MessageText = "银联接口返回信息为空！";
                    return bank230Out;
                }
                string responseCode = str_retuen.Substring(0, 2);

                string voucherNo = string.Empty;  // 凭证号 获取
                string referenceNo = string.Empty;  // 参考号 获取
                string tradeType = string.Empty;  // 交易类型  获取
                string bankmemo = string.Empty;
                string lrcno = string.Empty;
                string orderNum = string.Empty;
                //银行卡有备注，校验码
                Encoding ascii = System.Text.Encoding.GetEncoding("GB2312");
                byte[] by_return = ascii.GetBytes(str_retuen);
                // The error text at bytes 44–83 is read before the code is checked, so the reply
                // must hold at least 84 bytes. Card transactions read up to byte 461. A shorter
                // reply throws, and the outer catch reports it.
                string errmsg = ascii.GetString(by_return, 44, 40).Trim();
                if (responseCode == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Bytes 6–25 hold the card number, and a blank one becomes nineteen 9s.
                        // Bytes 26–31, 123–134 and 412–461 are saved into the Memo for later
                        // refunds.
                        voucherNo = ascii.GetString(by_return, 6, 20).Trim();
                        if (voucherNo.Length == 0)
                        {
                            voucherNo = "9999999999999999999";
                        }
                        referenceNo = ascii.GetString(by_return, 26, 6);
                        lrcno = ascii.GetString(by_return, 123, 12);
                        bankmemo = ascii.GetString(by_return, 412, 50);
                        bank230Out.Response = 1;
                        bank230Out.CardNo = voucherNo;
                        bank230Out.Amount = input.Amount;
                        bank230Out.ReferenceNo = referenceNo; //取响应参考号信息
                        bank230Out.PrintFile = filePath;
                        bank230Out.OperID = input.OperID;
                        bank230Out.OperName = input.OperName;
                        // Stores five slash-separated parts in the order the refund path splits
                        // them. On a payment payWay is empty, so this Memo starts with "/".
                        bank230Out.Memo = payWay + "/" + referenceNo + "/" + lrcno + "/" + bankmemo + "/" + bank230.cardtype; //取响应流水信息,响应返回卡类型
                        bank230Out.MessageText = "";
                    }
                    else
                    {
                        // Non-card transactions return success without card, amount or reference
                        // data.
                        bank230Out.Response = 1;
                        bank230Out.CardNo = "";
                        bank230Out.Amount = 0;
                        bank230Out.ReferenceNo = "";
                        bank230Out.PrintFile = filePath;
                        bank230Out.OperID = input.OperID;
                        bank230Out.OperName = input.OperName;
                        bank230Out.Memo = "";
                        bank230Out.MessageText = "";
                    }
                }
                else
                {
                    // On a non-"00" code the failure text comes from bytes 44–83 of the reply.
                    bank230Out.MessageText = "交易失败，响应信息：" + errmsg;
                }
            }
            catch (Exception e)
            {
                bank230Out.MessageText = "银联接口异常:" + e.Message;
                return bank230Out;
            }
            return bank230Out;
        }

        /// <summary>
        /// Writes a plain slip to BankPrint.txt in the current directory and returns false only if
        /// writing it throws. strPrint must have at least two slash parts. For "ORD123/999", "999"
        /// is printed under VOUCHER NO and "ORD123" under REFERENCE.
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }
            string strHead = "\r\n\r\n";
            string[] StrMemos = strPrint.Split(new char[] { '/' });
            strHead += "          银联签购单           \r\n";
            strHead += "------------------------------\r\n";
            strHead += "商户编号(TERMINAL NAME)：\r\n";
            // The merchant number is read from the sysid key in bankinfos.ini beside the
            // executable.
            strHead += "　　" + BankIniFileHelper.GetLocalSysParam("info", "sysid", "", Application.StartupPath + "\\bankinfos.ini") + "\r\n";            
            strHead += "操作员号(OPERATOR NO)：\r\n";
            strHead += "　　" + input.OperID + "\r\n";
            strHead += "交易类型(TRANS TYPE)：\r\n";
            if (input.TransType == TransType.Pay)
            {
                strHead += "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                strHead += "　　退款\r\n";
            }
            else
            {
                strHead += "　　其它交易\r\n";
            }
            strHead += "交易流水号(VOUCHER NO)：\r\n";
            strHead += "　　" + StrMemos[1] + "\r\n";
            strHead += "日期时间(DATE/TIME)：\r\n";
            strHead += "　　" + input.OperDate + "\r\n";
            strHead += "金额(AMOUNT)：\r\n";
            strHead += "　　" + input.Amount.ToString("0.00") + "\r\n";
            strHead += "备注(REFERENCE)：\r\n";
            strHead += "　　" + StrMemos[0] + "\r\n";
            strHead += "\r\n";
            strHead += "------------------------------\r\n";
            //打印
            try
            {
                // FileMode.Create replaces any existing content, and the using block disposes the
                // stream even if the write throws.
                using (FileStream fs = File.Open("BankPrint.txt", FileMode.Create))//创建文件 
                {
                    byte[] data = System.Text.Encoding.GetEncoding("GB2312").GetBytes(strHead);
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                    fs.Close();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the last num characters, e.g. ("ORD123/999", 3) gives "999"; a string no longer
        /// than num is returned unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int index = 0;
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);
            }
            return str;
        }

    }
}
