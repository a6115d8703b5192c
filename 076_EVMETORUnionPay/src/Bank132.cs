/*
 * Runs one terminal request for bank code 132: Request maps the caller's TransType to a one-letter
 * code, and CallMeth does the work. For card-style requests, CallMeth pads each MIS_POS_STR field
 * with fun, joins the fields into one fixed-width string for the native BankTrans export, and
 * slices the GB2312 reply at fixed byte offsets. Payments by 聚合支付, 微信 or 支付宝 instead launch an
 * external executable and read its result from bankinfos.ini. Refunds by those methods send an XML
 * message over TCP to a host named in Settings.properties. CallMeth sets Response to 1 only on its
 * success paths.
 */
using System;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.OleDb;
using System.IO;
using System.Xml;
using System.Net.Sockets;


namespace EVMETOR.UnionPay
{
    public class Bank132 : BankBase
    {
        /// <summary>
        /// Request layout for BankTrans. Each field's trailing comment gives its width, and
        /// CallMeth pads every field to exactly that width. It then concatenates the fields in
        /// declaration order, so the widths add up to a 606-character request.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid; //8 终端号
            public string operid; //8 操作员号
            public string trans; //2 交易类型
            public string amount; //12金额
            public string old_date; //8 原交易日期
            public string old_reference; //12退货 原交易参考号
            public string old_trace; //6 原交易流水号
            public string old_batch; //6 原交易批次号
            public string old_auth; //6   原交易授权号
            public string old_terno; //8  原交易终端号
            public string szFenqiNum; //2分期付款期数
            public string szServiceNum; //2服务代码
            public string szGoodsNo;     //12   货号
            public string trk2; //37  TRACK2
            public string trk3; //104 TRACK3
            public string lrc; //3  检验码
            public string szOrderTrace;   //20  订单号  
            public string szPrefer;   //50优惠信息
            public string szRsv;         //预留300
        }

        /// <summary>
        /// Native entry point loaded from a fixed absolute path. The request is marshalled as an
        /// ANSI string, and the reply is written into the StringBuilder buffer supplied by the
        /// caller.
        /// </summary>
        [DllImport(@"C:\landi\ccbdll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]   
        public static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

        public Bank132()
        {
            BankCode = "132";
            BankName = "建行MISPOS(V1.1.0)+互联网被扫支付(V1.5)+外联平台(V5.6)";
            NeedRefNo = false;
        }
        /// <summary>
        /// Cancel and Return get different letters here, but CallMeth handles D and R identically.
        /// PrintLast and PrintTheTrans share P, and CallMeth tells them apart by whether
        /// ReferenceNo is empty. An unlisted type returns a BankParm with only MessageText set.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel://冲正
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

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // BParm is the only result object: the first switch sets TransType and mio.trans, or
            // finishes a scan-code refund itself. The method-selection block then finishes
            // scan-code payments itself, and only the cases left over reach BankTrans.
            BankParm BParm = new BankParm();
            BParm = default(BankParm);
            MIS_POS_STR mio;
            mio = default(MIS_POS_STR);
            BParm.Response = 0;
            string printfile = @"C:\landi\P_TackSingle.txt";
            // Three random digits form a check code, each 0 to 8 because Random.Next(9) excludes
            // 9. The reply must echo it at byte offset 231, which ties the reply to this request.
            string lrcStr = "";  Random rd = new Random();
            while (lrcStr.Length < 3) { lrcStr += rd.Next(9); }
            mio.lrc = lrcStr.ToString();
            // Terminal and operator IDs are left-aligned: with isLeft false, fun keeps the first 8
            // characters or pads with spaces on the right. A null PosID or OperID throws here,
            // before any branching.
            mio.posid = fun(input.PosID.Trim(), 8, ' ', false);
            mio.operid = fun(input.OperID.Trim(), 8, ' ', false);
            // The amount goes out in cents, right-aligned and zero-filled: 12.34 becomes 1234 and
            // then "000000001234". Convert.ToInt32 rounds any fraction of a cent to the nearest
            // integer and throws OverflowException beyond the Int32 range.
            int cents = Convert.ToInt32(input.Amount * 100);
            mio.amount = fun(cents.ToString(), 12, '0');
            // Fields the chosen transaction does not use are still sent at full width, as spaces,
            // because fun pads an empty string with its default space character.
            mio.old_date = fun("", 8);
            mio.old_reference = fun("", 12);
            mio.old_trace = fun("", 6);
            mio.old_batch = fun("", 6);
            mio.old_auth = fun("", 6);
            mio.old_terno = fun("", 8);
            mio.szFenqiNum = fun("", 2);
            mio.szServiceNum = fun("", 2);
            mio.szGoodsNo = fun("", 12);
            mio.trk2 = fun("", 37);
            mio.trk3 = fun("", 104);
            mio.szOrderTrace = fun("", 20);
            mio.szPrefer = fun("", 50);
            mio.szRsv = fun("", 300);
            // Default payment method. Only C overwrites it, from the dialog, and D and R overwrite
            // it from the memo; the other codes never read it.
            string bankNo = "银联卡";
            // Declared outside the switch because the method-selection block reads Prefer and
            // QrCode from the dialog after it has closed.
            FrmBankchoose132 FrmChoose = null;
            #region 解析交易类型
            switch (ls_transType)
            {
                case "C"://消费
                    {
                        BParm.TransType = TransType.Pay;
                        FrmChoose = new FrmBankchoose132();
                        FrmChoose.ShowDialog();
                        // The dialog's bankNo names the payment method. An empty value means the
                        // cashier closed the dialog without choosing, so nothing is sent.
                        bankNo = FrmChoose.bankNo;
                        if (string.IsNullOrEmpty(bankNo))
                        {
                            BParm.MessageText = "收银员取消交易";
                            return BParm;
                        }
                    }
                    break;
                case "D"://冲正
                case "R"://退货
                    {
                        #region 解析Memo 类型、收银机日期、原参考号
                        // Memo is expected in the slash-separated form this method writes on
                        // success, payment method first. Card routes read the original date at
                        // index 2, the reference at index 3 and, for 立减二维码, a reserved value at
                        // index 4. Scan routes read the order number at index 1. A memo with too
                        // few parts throws IndexOutOfRangeException.
                        if (input.Memo.Length > 0)
                        {
                            string[] mmARy = input.Memo.Split('/');
                            bankNo = mmARy[0].Trim();
                            if (bankNo == "银联卡" || bankNo == "银联" || bankNo == "立减银行卡" || bankNo == "立减二维码")
                            {
                                // Cancel and return are both sent as transaction 02 against the
                                // original reference and date.
                                BParm.TransType = TransType.Return;
                                mio.trans = "02";
                                // The reference is right-aligned and zero-filled to 12 characters.
                                // The stored date has 14 characters, and the left-aligned fun
                                // keeps only its first 8.
                                mio.old_reference = fun(mmARy[3].Trim(), 12, '0');
                                mio.old_date = fun(mmARy[2].Trim(), 8, '0', false);
                                if (bankNo == "立减二维码")
                                {
                                    mio.szRsv = fun(mmARy[4].Trim(), 300, ' ', false);
                                }
                            }
                            else 
                            {
                                if (bankNo == "聚合支付" || bankNo == "微信" || bankNo == "支付宝")
                                {
                                    BParm.TransType = TransType.Return;
                                    #region 扫码退款 通过Socket方式调用外联平台进行交易处理
                                    // Created before the try block so that the catch can close the
                                    // client on any failure.
                                    TcpClient client = new TcpClient();
                                    try
                                    {
                                        GLog.WriteLog("----------外联平台扫码退款开始----------------");
                                        Dictionary<string, string> cdit = new Dictionary<string, string>();
                                        string old_id = mmARy[1].ToString().Trim();
                                        // Host, port and login values come from
                                        // Settings.properties through Util.loadCfg. A missing key
                                        // makes the Dictionary indexer throw KeyNotFoundException,
                                        // which lands in the catch below.
                                        cdit = Util.loadCfg("Settings.properties");
                                        client.Connect(cdit["ip"].ToString().Trim(), Convert.ToInt32(cdit["port"].ToString().Trim()));
                                        if (!client.Connected)
                                        {
                                            GLog.WriteLog("建立Socket通信失败！");
                                            BParm.MessageText = "建立Socket通信失败！";
                                            GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                            return BParm;
                                        }
                                        //获得写数据的基础流
                                        NetworkStream netStr = client.GetStream();
                                        //获得读数据的流
                                        NetworkStream readStr = client.GetStream();
                                        //设置要发送的报文
                                        StringBuilder sbsend = new StringBuilder();
                                        // The header declares GB2312 and the bytes below are
                                        // encoded as GB2312, so these two must change together.
                                        sbsend.Append("<?xml version=\"1.0\" encoding=\"GB2312\" standalone=\"yes\" ?>");//报文指定编码
                                        sbsend.Append("<TX>");
                                        // The request serial number is the local time to the
                                        // second, so two refunds started in the same second carry
                                        // the same value.
                                        sbsend.Append("<REQUEST_SN>" + DateTime.Now.ToString("yyyyMMddHHmmss") + "</REQUEST_SN>");
                                        sbsend.Append("<CUST_ID>" + cdit["CUST_ID"].ToString().Trim() + "</CUST_ID>");
                                        sbsend.Append("<USER_ID>" + cdit["USER_ID"].ToString().Trim() + "</USER_ID>");
                                        sbsend.Append("<PASSWORD>" + cdit["PASSWORD"].ToString().Trim() + "</PASSWORD>");
                                        sbsend.Append("<TX_CODE>5W1004</TX_CODE>");//交易代码
                                        sbsend.Append("<LANGUAGE>CN</LANGUAGE>");//语言版本
                                        sbsend.Append("<TX_INFO>");
                                        // The refund amount is sent in yuan with two decimals,
                                        // unlike the card route, which sends cents.
                                        sbsend.Append("<MONEY>" + input.Amount.ToString("F2") + "</MONEY>");
                                        sbsend.Append("<ORDER>" + old_id + "</ORDER>");
                                        sbsend.Append("</TX_INFO>");
                                        sbsend.Append("</TX>");

                                        // The password element is replaced with asterisks before
                                        // the outgoing message is logged.
                                        GLog.WriteLog("向服务发送消息：" + sbsend.ToString().Replace("<PASSWORD>" + cdit["PASSWORD"].ToString().Trim() + "</PASSWORD>", "<PASSWORD>******</PASSWORD>"));
                                        //设置客户端发送的数据
                                        byte[] sendBuff = Encoding.GetEncoding("GB2312").GetBytes(sbsend.ToString());
                                        // Sends time out after 1 second and each read after 10
                                        // seconds. A timed-out Read throws an IOException, which
                                        // ends in the catch.
                                        client.SendTimeout = 1000;
                                        //向输入流发送数据
                                        netStr.Write(sendBuff, 0, sendBuff.Length);
                                        //准备读取服务器的响应
                                        byte[] readBuff = new byte[1024];
                                        //最大等待时间10S
                                        readStr.ReadTimeout = 1000 * 10;
                                        // Reads continue until the closing </TX> tag has arrived
                                        // or the server closes the connection.
                                        MemoryStream readAll = new MemoryStream();
                                        int readLen;
                                        // Reads 1024-byte chunks until the decoded buffer contains
                                        // </TX> or Read returns 0 because the server closed the
                                        // connection. The whole buffer is decoded again after each
                                        // chunk, so a closing tag split across two chunks is still
                                        // found.
                                        while ((readLen = readStr.Read(readBuff, 0, readBuff.Length)) > 0)//读取响应的数据
                                        {
                                            readAll.Write(readBuff, 0, readLen);
                                            if (Encoding.GetEncoding("GB2312").GetString(readAll.ToArray()).Contains("</TX>"))
                                            {
                                                break;
                                            }
                                        }
                                        client.Close();
                                        //得到读取的数据
                                        string read_Mess = Encoding.GetEncoding("GB2312").GetString(readAll.ToArray());
                                        GLog.WriteLog("服务响应数据：" + read_Mess);
                                        XmlDocument docTmp = new XmlDocument();
                                        // With a null resolver, LoadXml fetches no external DTDs
                                        // or entities while parsing the reply.
                                        docTmp.XmlResolver = null;
                                        // LoadXml throws on an empty or truncated reply.
                                        // SelectSingleNode returns null for a missing element, and
                                        // reading InnerText then throws; both cases end in the
                                        // catch.
                                        docTmp.LoadXml(read_Mess);
                                        XmlNode Node_Tmp = docTmp.SelectSingleNode("TX/RETURN_CODE");
                                        // 000000 is the only RETURN_CODE treated as success. Any
                                        // other code returns with RETURN_MSG as the message.
                                        if (Node_Tmp.InnerText != "000000")
                                        {
                                            Node_Tmp = docTmp.SelectSingleNode("TX/RETURN_MSG");
                                            GLog.WriteLog("单笔退款失败，原因："+ Node_Tmp.InnerText);
                                            BParm.MessageText = "单笔退款失败，原因：" + Node_Tmp.InnerText;
                                            GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                            return BParm;
                                        }
                                        // ORDER_NUM from the reply replaces the original order
                                        // number and becomes both ReferenceNo and the second part
                                        // of the memo.
                                        Node_Tmp = docTmp.SelectSingleNode("TX/TX_INFO/ORDER_NUM");
                                        old_id = Node_Tmp.InnerText;
                                        BParm.Response = 1;
                                        // Scan routes have no card, so CardNo is reported as
                                        // twenty 9s.
                                        BParm.CardNo = "99999999999999999999";
                                        BParm.Amount = input.Amount;
                                        BParm.ReferenceNo = old_id;
                                        BParm.PrintFile = "";
                                        BParm.OperID = input.OperID;
                                        BParm.OperName = input.OperName;
                                        BParm.Memo = bankNo + "/" + old_id;
                                        BParm.MessageText = "";
                                        // PrintFile names the slip only if WritePrintFiles managed
                                        // to write it.
                                        if (WritePrintFiles(input, BParm.Memo))
                                        {
                                            BParm.PrintFile = "BankPrint.txt";
                                        }
                                        return BParm;
                                    }
                                    catch (Exception ee)
                                    {
                                        if (client != null)
                                        {
                                            client.Close();
                                        }
                                        GLog.WriteLog("退款异常！" + ee.Message);
                                        BParm.MessageText = "退款异常！" + ee.Message;
                                        GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                        return BParm;
                                    }
                                    #endregion
                                }
                                else
                                {
                                    // A payment method not recognised for cancel or return ends
                                    // here, before anything is contacted.
                                    GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                                    BParm.MessageText = "Memo信息解析有误";
                                    return BParm;
                                }
                            }
                        }
                        else
                        {
                            GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                            BParm.MessageText = "Memo信息解析有误";
                            return BParm;
                        }
                        #endregion
                    }
                    break;
                case "I":
                    {
                        BParm.TransType = TransType.Query;
                        // Balance query is transaction 03, and settlement below is 06. Neither
                        // uses the original-transaction fields.
                        mio.trans = "03";
                    }
                    break;
                case "0":
                    {
                        BParm.TransType = TransType.Settle;
                        mio.trans = "06";
                    }
                    break;
                case "P"://打印最后一笔交易
                    {
                        mio.trans = "04";
                        // With a ReferenceNo, its value, right-aligned and zero-filled to 6,
                        // selects the voucher to reprint: "123" becomes "000123". With none,
                        // 000000 is sent and the result is recorded as PrintLast.
                        if (input.ReferenceNo.Length > 0)
                        {
                            BParm.TransType = TransType.PrintTheTrans;
                            mio.old_trace = fun(input.ReferenceNo, 6, '0');
                        }
                        else
                        {
                            BParm.TransType = TransType.PrintLast;
                            mio.old_trace = "000000";
                        }
                    }
                    break;
                case "A"://签到
                    {
                        BParm.TransType = TransType.SignIn;
                        // Sign-in is transaction 05.
                        mio.trans = "05";
                    }
                    break;
                default:
                    {
                        BParm.MessageText = "没有此交易类型";
                        return BParm;
                    }
            }
            #endregion
            #region 解析交易方式 交易方式不同，修改 mio.trans
            // Only C reaches this block; D and R have already set trans to 02, and the other codes
            // have set their own values.
            if (ls_transType == "C")
            {
                // A plain card sale is 00. 立减银行卡 is 90 and 立减二维码 is 94; both carry the dialog's
                // Prefer in szPrefer, and 94 also puts the QR code into the 300-character reserved
                // field.
                if (bankNo == "银联卡" || bankNo == "银联")
                {
                    mio.trans = "00";
                }
                else
                {
                    if (bankNo == "立减银行卡")
                    {
                        mio.trans = "90";
                        mio.szPrefer = fun(FrmChoose.Prefer, 50, ' ', false);
                    }
                    else
                    {
                        if (bankNo == "立减二维码")
                        {
                            mio.trans = "94";
                            mio.szPrefer = fun(FrmChoose.Prefer, 50, ' ', false);
                            mio.szRsv = fun(FrmChoose.QrCode, 300, ' ', false);
                        }
                        else
                        {
                            if (bankNo == "聚合支付" || bankNo == "微信" || bankNo == "支付宝")
                            {
                                #region 调用建行聚合支付解决应用
                                // The four result keys are blanked before the executable runs, so
                                // values left by an earlier payment cannot be read as this one's
                                // result.
                                BankIniFileHelper.SetLocalSysParam("info", "jg", "", Application.StartupPath + "\\bankinfos.ini");
                                BankIniFileHelper.SetLocalSysParam("info", "orderno", "", Application.StartupPath + "\\bankinfos.ini");
                                BankIniFileHelper.SetLocalSysParam("info", "type", "", Application.StartupPath + "\\bankinfos.ini");
                                BankIniFileHelper.SetLocalSysParam("info", "returnmsg", "", Application.StartupPath + "\\bankinfos.ini");
                                Control.CheckForIllegalCrossThreadCalls = false;
                                string app_path = Application.StartupPath + "\\sissylpay.exe";
                                if (!File.Exists(app_path))
                                {
                                    BParm.MessageText = "缺少sissylpay.exe文件";
                                    return BParm;
                                }
                                ProcessStartInfo startInfo;
                                startInfo = new ProcessStartInfo();
                                startInfo.FileName = app_path;
                                // The amount is passed in yuan with two decimals as the only
                                // argument, and WaitForExit blocks this thread until the
                                // executable ends.
                                startInfo.Arguments = input.Amount.ToString("0.00");
                                Process process = new Process();
                                process.StartInfo = startInfo;
                                process.Start();
                                process.WaitForExit();
                                process.Dispose();
                                string resultcode = BankIniFileHelper.GetLocalSysParam("info", "jg", "", Application.StartupPath + "\\bankinfos.ini");
                                string orderno = BankIniFileHelper.GetLocalSysParam("info", "orderno", "", Application.StartupPath + "\\bankinfos.ini");
                                string ordertype = BankIniFileHelper.GetLocalSysParam("info", "type", "", Application.StartupPath + "\\bankinfos.ini");
                                string returnmsg = BankIniFileHelper.GetLocalSysParam("info", "returnmsg", "", Application.StartupPath + "\\bankinfos.ini");
                                // Success requires jg to start with 00. A shorter or different
                                // value returns returnmsg as the message, which may itself be
                                // empty.
                                if (resultcode.Length < 2 || resultcode.Substring(0, 2) != "00")
                                {
                                    BParm.MessageText = returnmsg;
                                    return BParm;
                                }
                                //交易成功，拼接所需要的返回值
                                if (ls_transType == "C") //消费
                                {
                                    BParm.Response = 1;
                                    BParm.CardNo = "99999999999999999999";
                                    BParm.Amount = input.Amount;
                                    BParm.ReferenceNo = orderno;
                                    BParm.PrintFile = "";
                                    BParm.OperID = input.OperID;
                                    BParm.OperName = input.OperName;
                                    // The memo bankNo/orderno is the form the scan refund branch
                                    // later splits, taking the order number from index 1.
                                    BParm.Memo = bankNo + "/" + orderno;
                                    BParm.MessageText = "";
                                    if (WritePrintFiles(input, BParm.Memo))
                                    {
                                        BParm.PrintFile = "BankPrint.txt";
                                    }
                                }
                                else //非消费直接返回
                                {
                                    BParm.Response = 1;
                                    BParm.CardNo = "99999999999999999999";
                                    BParm.Amount = input.Amount;
                                    BParm.ReferenceNo = "";
                                    BParm.PrintFile = "";
                                    BParm.OperID = input.OperID;
                                    BParm.OperName = input.OperName;
                                    BParm.Memo = "";
                                    BParm.MessageText = "";
                                }
                                return BParm;
                                #endregion
                            }
                            else
                            {
                                GLog.WriteLog("未知交易方式:" + bankNo);
                                BParm.MessageText = "交易方式解析有误";
                                return BParm;
                            }
                        }
                    }

                }
            }
            #endregion

            #region 调用建行接口进行三方接口 消费、退款、查询 、签到等
            // Because every field was padded to its width, each value sits at a fixed position in
            // the request.
            string l_trans = mio.posid +
                                mio.operid +
                                mio.trans +
                                mio.amount +
                                mio.old_date +
                                mio.old_reference +
                                mio.old_trace +
                                mio.old_batch +
                                mio.old_auth +
                                mio.old_terno +
                                mio.szFenqiNum +
                                mio.szServiceNum +
                                mio.szGoodsNo +
                                mio.trk2 +
                                mio.trk3 +
                                mio.lrc +
                                mio.szOrderTrace +
                                mio.szPrefer +
                                mio.szRsv;
            // Starting with 1024 spaces gives the builder a capacity of at least 1024. That
            // capacity sizes the buffer the marshaller passes to BankTrans for its reply.
            StringBuilder lio_trans = new StringBuilder(fun("", 1024));


            try
            {
                // The receipt path reported in PrintFile is cleared first, so whatever exists
                // there after BankTrans was not left by an earlier call.
                if (File.Exists(printfile))
                {
                    File.Delete(printfile);
                }
                GLog.WriteLog("输入数据:" + l_trans.ToString());
                BankTrans(l_trans, lio_trans);
                GLog.WriteLog("输出数据: " + lio_trans.ToString());
            }
            catch (Exception e)
            {
                // Failures here include a missing DLL or entry point, which surface as
                // DllNotFoundException or EntryPointNotFoundException.
                BParm.Response = 0;
                BParm.MessageText = "向银行发送请求异常：" + e.Message;
                GLog.WriteLog("向银行发送请求异常：" + e.Message);
                return BParm;
            }
            #endregion

            #region 处理建行返回的结果
            Encoding GB2312Code = Encoding.GetEncoding("GB2312");
            // The reply is converted back to GB2312 bytes so that the fixed offsets below count
            // bytes, not characters. Double-byte text such as the merchant name would otherwise
            // shift the character positions.
            Byte[] bytresult = GB2312Code.GetBytes(lio_trans.ToString());
            // Bytes 0 to 1 hold the return code and bytes 231 to 233 the echoed check digits.
            // GetString throws ArgumentOutOfRangeException if the reply is shorter than 234 bytes.
            string ls_rCode = GB2312Code.GetString(bytresult, 0, 2).Trim();
            string ls_lrc = GB2312Code.GetString(bytresult, 231, 3).Trim();
            string reference = string.Empty;
            string l_cardno = string.Empty;
            string l_trace = string.Empty;
            string l_date = string.Empty;
            string l_time = string.Empty;
            string l_merName = string.Empty;
            string l_printfile = string.Empty;
            if (ls_rCode == "00")
            {
                // A reply whose check digits differ from the ones sent is rejected, even when its
                // return code is 00.
                if (ls_lrc == lrcStr)
                {
                    try
                    {
                        // Only C, D and R read card and voucher data. The offsets are: card number
                        // at bytes 6 to 35, trace 52 to 57, reference 58 to 69, date 82 to 95,
                        // merchant number 96 to 110, terminal 111 to 118 and merchant name 177 to
                        // 226.
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            l_cardno = GB2312Code.GetString(bytresult, 6, 30);
                            // A blank or all-F card field is reported as nineteen 9s. Otherwise
                            // the 30-byte field is cut to its first 20 characters and trimmed.
                            if (l_cardno.Trim().Length == 0 || l_cardno == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                            {
                                l_cardno = "9999999999999999999";
                            }
                            if (l_cardno.Length >= 20)
                            {
                                l_cardno = l_cardno.Substring(0, 20).Trim();
                            }
                            l_trace = GB2312Code.GetString(bytresult, 52, 6).Trim();
                            reference = GB2312Code.GetString(bytresult, 58, 12).Trim();
                            l_date = GB2312Code.GetString(bytresult, 82, 14).Trim();
                            l_merName = GB2312Code.GetString(bytresult, 177, 50).Trim();
                            // This memo, method/trace/date/reference/merchant name, is what a
                            // later D or R splits: index 2 gives the original date and index 3 the
                            // reference.
                            string memo = bankNo + "/" + l_trace + "/" + l_date + "/" + reference + "/" + l_merName;

                            BParm.Response = 1;
                            BParm.CardNo = l_cardno;
                            BParm.Amount = input.Amount;
                            BParm.ReferenceNo = reference;
                            BParm.PrintFile = printfile;
                            BParm.OperID = input.OperID;
                            BParm.OperName = input.OperName;
                            BParm.TerminalNo = GB2312Code.GetString(bytresult, 111, 8).Trim();
                            BParm.MerchantNo = GB2312Code.GetString(bytresult, 96, 15).Trim();
                            BParm.Memo = memo;
                            BParm.MessageText = "";
                        }
                        else
                        {
                            // Query, settlement, reprint and sign-in succeed without card or
                            // reference data but still report the terminal's receipt path.
                            BParm.Response = 1;
                            BParm.CardNo = "";
                            BParm.Amount = input.Amount;
                            BParm.ReferenceNo = "";
                            BParm.PrintFile = printfile;
                            BParm.OperID = input.OperID;
                            BParm.OperName = input.OperName;
                            BParm.Memo = "";
                            BParm.MessageText = "";
                        }
                    }
                    catch (Exception e)
                    {
                        BParm.Response = 0;
                        BParm.MessageText = "返回数据解析异常：" + e.Message;
                        GLog.WriteLog("返回数据解析异常：" + e.Message);
                    }
                }
                else
                {
                    BParm.Response = 0;
                    BParm.MessageText = "传入数据和传出数据的校验码不一致";
                }
            }
            else
            {
                BParm.Response = 0;
                // The failure text comes from the 50 bytes at offset 127, after the return code.
                BParm.MessageText = "返回码:" + ls_rCode + ",详细信息如下:\r\n" + GB2312Code.GetString(bytresult, 127, 50).Trim();
            }
            #endregion
            return BParm;
        }

        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            // Writes a plain slip to BankPrint.txt in the current working directory. strPrint must
            // be method/number: index 1 is printed as the voucher number and index 0 as the
            // remark, and a string without a slash throws IndexOutOfRangeException. Returns false
            // if the old file cannot be deleted or the new one cannot be written.
            try
            {
                if (File.Exists("BankPrint.txt"))
                {
                    File.Delete("BankPrint.txt");
                }
            }
            catch (Exception)
            {
                return false;
            }
            string toprint = "\r\n\r\n";
            string[] mstrArray = strPrint.Split('/');
            toprint += "          银联签购单           \r\n";
            toprint += "------------------------------\r\n";
            toprint += "商户编号(TERMINAL NAME)：\r\n";
            // The merchant line comes from sysid in bankinfos.ini. Each value is indented with two
            // full-width spaces.
            toprint += "　　" + BankIniFileHelper.GetLocalSysParam("info", "sysid", "", Application.StartupPath + "\\bankinfos.ini") + "\r\n";
            toprint += "操作员号(OPERATOR NO)：\r\n";
            toprint += "　　" + input.OperID + "\r\n";
            toprint += "交易类型(TRANS TYPE)：\r\n";
            // The type label follows input.TransType, so Cancel and Return both print as a refund.
            if (input.TransType == TransType.Pay)
            {
                toprint += "　　消费付款\r\n";
            }
            else if ((input.TransType == TransType.Cancel || input.TransType == TransType.Return))
            {
                toprint += "　　退款\r\n";
            }
            else
            {
                toprint += "　　其它交易\r\n";
            }
            toprint += "交易流水号(VOUCHER NO)：\r\n";
            toprint += "　　" + mstrArray[1] + "\r\n";
            toprint += "日期时间(DATE/TIME)：\r\n";
            toprint += "　　" + input.OperDate + "\r\n";
            toprint += "金额(AMOUNT)：\r\n";
            toprint += "　　" + input.Amount.ToString("0.00") + "\r\n";
            toprint += "备注(REFERENCE)：\r\n";
            toprint += "　　" + mstrArray[0] + "\r\n";
            toprint += "\r\n";
            toprint += "------------------------------\r\n";
            try
            {
                // FileMode.Create truncates any existing file, and the text is encoded as GB2312
                // so the Chinese labels keep their bytes.
                using (FileStream fs = File.Open("BankPrint.txt", FileMode.Create))
                {
                    byte[] buffer = Encoding.GetEncoding("GB2312").GetBytes(toprint);
                    fs.Write(buffer, 0, buffer.Length);
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 格式化信息
        /// </summary>
        private string fun(string str, int len, char ch = ' ', bool isLeft = true)
        {
            // Forces str to exactly len characters. With isLeft true, for right-aligned values, it
            // keeps the last len characters or pads with ch on the left: fun("1234", 6, '0') gives
            // "001234" and fun("1234567", 6) gives "234567". With isLeft false it keeps the first
            // len characters or pads on the right. A null str throws on Length.
            if (isLeft)
            {
                if (str.Length >= len)
                {
                    return str.Substring(str.Length - len, len);
                }
                else
                {
                    return str.PadLeft(len, ch);
                }
            }
            else
            {
                if (str.Length >= len)
                {
                    return str.Substring(0, len);
                }
                else
                {
                    return str.PadRight(len, ch);
                }
            }
        }
    }
}
