/*
 * Runs card transactions through a native POS library, handles wallet and aggregated QR payments
 * through an external program, and refunds those payments with an XML request over TCP. Request
 * turns each transaction type into a one-letter code for CallMeth. CallMeth first fills every
 * fixed-width request field. For sales it asks the cashier for a payment kind, and for refunds it
 * reads the stored Memo. Paths that use the external program or the TCP service return early;
 * every other path calls BankTrans with a 606-character request. A three-digit random tag sent in
 * the request must come back at a fixed reply offset before the reply is parsed, and
 * WritePrintFiles writes a plain receipt for the non-card paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;  
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Xml;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace EVMETOR.UnionPay
{
    public class Bank224 : BankBase
    {
        //BankTrans(char *ls_str_in,char *ls_str_out )
        [DllImport("C:\\gmc\\MisPos.dll", EntryPoint = "BankTrans", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = false, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public extern static uint BankTrans(string ls_str_in, StringBuilder ls_str_out);
        /// <summary>
        /// Holds the request fields, which are joined in declaration order. Each is padded by fun
        /// to the width in its comment, except lrc, which CallMeth builds as exactly three
        /// characters. The total is 8+8+2+12+8+12+6+6+6+8+2+2+12+37+104+3+20+50+300 = 606
        /// characters.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;                            //终端号(8)      
            public string operid;                           //操作员，默认00(8)
            public string trans;                            //交易类型  默认00(2)
            public string amount;                           //交易金额     (12)
            //----------------退货、撤单需要用的参数------------------
            public string old_date;                         //原交易日期      (8)
            public string old_reference;                    //原交易参考号(12)
            public string old_trace;                        //原交易流水号(6)，只能加12位
            public string old_batch;                        //原交易批次号  默认不填(6)
            public string old_auth;                         //原授权码  默认不填(6)
            public string old_terno;                        //原终端号  默认不填(8)
            public string szFenqiNum;                       //分期付款期数，默认不填(2)
            public string szServiceNum;                     //服务费代码，默认不填(2)
            public string szGoodsNo;                        //积分商品代码，默认不填(12)
            //------------扫卡模式才需要传以下参数，其它情况默认为空-----
            public string trk2;                             //2磁道信息，默认为空(37)
            public string trk3;                             //3磁道信息，默认为空(104)
            public string lrc;                              //唯一标识，该唯一标识值的上下行报文必须一致，是现金收银系统用来匹配的唯一单据号(2-16)
            public string szOrderTrace;                     //订单流水号：YYYYMMDDHHMMSS+nnnnnn，6位单据号(重开收银台需保持6位原值).默认为空(20)
            public string szPrefer;                         //扩展字段，上送应用标识 默认为空(50)
            public string szRsv;                            //支付宝/微信时键值对 -商户通过Openid支付宝/微信金融插件获取(300)
            //			Trans=00 szRsv=交易凭据  立减时键值对
            //			Trans=32 szRsv = “PP|手机号” 其中PP表示电话支付，后面跟用户手机号
            //			                szRsv = “POINT|手机号”  其中POINT表示积分支付，后面跟用户手机号
            //			Trans=12对账时 Amount=00000000000 TerNo、MerNo、SysId对比，TerNo为空，MerNo、SysId入库时保持原值，否则报“核对：商银信签到报文与建行数据库不符”错误
        }
        
        public Bank224()
        {
            BankCode = "224";
            BankName = "建行MISPOS(V1.0.9)+互联网被扫支付(V1.8)+外联平台(V5.6)";
            NeedRefNo = false;

        }

        public override BankParm Request(BankParm input)
        {
            // Both print requests share code "P"; CallMeth tells them apart by whether
            // input.ReferenceNo is empty.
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
        /// Response stays 0 unless one of three paths sets it to 1: a successful DLL reply with a
        /// matching tag, a successful external-program payment, or a successful TCP refund.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm outParm = new BankParm();
            MIS_POS_STR pos = new MIS_POS_STR();

            outParm.Response = 0;
            string filename = @"c:\gmc\P_TackSingle.txt";
            string lrc = "";
            // The tag is three random digits, each 0 to 8 because Random.Next(9) excludes 9, e.g.
            // "507". The DLL must echo them at reply bytes 231..233.
            Random r = new Random();
            while (lrc.Length < 3)
            {
                lrc = lrc + r.Next(9).ToString();
            }
            pos.lrc  = lrc.ToString();
            // IDs are left-aligned: trimmed, then space-padded or cut to 8 characters.
            pos.posid = fun(input.PosID.Trim(), 8, ' ', false);
            pos.operid = fun(input.OperID.Trim(), 8, ' ', false);
            
            // The amount is sent in cents, zero-padded and kept to its rightmost 12 digits: 12.34
            // gives 1234 and then "000000001234".
            int intamount = Convert.ToInt32(input.Amount * 100);

            pos.amount = fun(intamount.ToString(), 12, '0', true);
            // Every optional field starts as blanks of its fixed width, so the joined request
            // always has the same length. The branches below overwrite only the fields they need.
            pos.old_date = fun("", 8, ' ', true);
            pos.old_reference = fun("", 12, ' ', true);
            pos.old_trace = fun("", 6, ' ', true);
            pos.old_batch = fun("", 6, ' ', true);
            pos.old_auth = fun("", 6, ' ', true);
            pos.old_terno = fun("", 8, ' ', true);
            pos.szFenqiNum = fun("", 2, ' ', true);
            pos.szServiceNum = fun("", 2, ' ', true);
            pos.szGoodsNo = fun("", 12, ' ', true);
            pos.trk2 = fun("", 37, ' ', true);
            pos.trk3 = fun("", 104, ' ', true);
            pos.szOrderTrace = fun("", 20, ' ', true);
            pos.szPrefer = fun("", 50, ' ', true);
            pos.szRsv = fun("", 300, ' ', true);

            string paytype = "银联卡";
            FrmBankchoose132 frm132 = null;
            switch (ls_transType)
            {
                case "C":           //银行卡消费

                    outParm.TransType = TransType.Pay;

                    // The modal dialog picks the payment kind. An empty or null bankNo means the
                    // cashier closed it without choosing.
                    frm132 = new FrmBankchoose132();
                    frm132.ShowDialog();

                    paytype = frm132.bankNo;
                    if (string.IsNullOrEmpty(paytype))
                    {
                        outParm.MessageText = "收银员取消交易";
                        return outParm;
                    }
                    break;
                case "D":             //消费撤消
                    outParm.TransType = TransType.Cancel;
                    pos.trans = "02";
                    break;
                case "R":            
                    outParm.TransType = TransType.Return;
                    pos.trans = "02";
                    break;
                case "I":
                    outParm.TransType = TransType.Query;
                    pos.trans = "03";
                    break;
                case "P":
                    // A non-empty ReferenceNo reprints that transaction, sending its last 6
                    // characters (zero-padded on the left) as the old trace number. An empty
                    // ReferenceNo reprints the last transaction with trace 000000.
                    pos.trans = "04";
                    if (input.ReferenceNo.Length > 0)
                    {
                        outParm.TransType = TransType.PrintTheTrans;
                        pos.old_trace = fun(input.ReferenceNo, 6, '0', true);
                    }
                    else
                    {
                        outParm.TransType = TransType.PrintLast;
                        pos.old_trace = "000000";
                    }
                    break;
                case "A":
                    outParm.TransType = TransType.SignIn;
                    pos.trans = "05";
                    break;
                case "0":
                    outParm.TransType = TransType.Settle;
                    pos.trans = "06";
                    break;
                default:
                    outParm.MessageText = "没有此交易类型";
                    return outParm;
            }
            // For a sale, pos.trans is still unset at this point; each payment kind below either
            // sets it or returns.
            if (ls_transType == "C")
            {
                if (paytype == "银联卡" || paytype=="银联")
                {
                    pos.trans = "00";
                }
                else if (paytype == "立减银行卡")
                {
                    // Discount-card (90) and discount-QR (94) sales also send the dialog's Prefer
                    // value, left-aligned in 50 characters; the QR sale also sends QrCode in the
                    // 300-character field.
                    pos.trans = "90";
                    pos.szPrefer = fun(frm132.Prefer, 50, ' ', false);
                }
                else if (paytype == "立减二维码")
                {
                    pos.trans = "94";
                    pos.szPrefer = fun(frm132.Prefer, 50, ' ', false);
                    pos.szRsv = fun(frm132.QrCode, 300, ' ', false);
                }
                else if(paytype == "聚合支付"|| paytype == "微信"|| paytype == "支付宝")
                {
                    //清空之前的ini信息
                    BankIniFileHelper.SetLocalSysParam("info", "jg", "", Application.StartupPath+ "\\bankinfos.ini");
                    // Because the result keys are blanked before the program starts, values read
                    // back after it exits cannot be left over from an earlier run.
                    BankIniFileHelper.SetLocalSysParam("info", "orderno", "", Application.StartupPath + "\\bankinfos.ini");
                    BankIniFileHelper.SetLocalSysParam("info", "type", "", Application.StartupPath + "\\bankinfos.ini");
                    BankIniFileHelper.SetLocalSysParam("info", "returnmsg", "", Application.StartupPath + "\\bankinfos.ini");

                    Control.CheckForIllegalCrossThreadCalls = false;
                    string appfile = Application.StartupPath + "\\sissylpay.exe";
                    if (!File.Exists(appfile))
                    {
                        outParm.MessageText = "缺少sissylpay.exe文件";
                        return outParm;
                    }
                    ProcessStartInfo p_start = new ProcessStartInfo();
                    p_start.FileName = appfile;
                    // The amount is the only argument, with two decimals: 12.5 becomes "12.50".
                    // WaitForExit then blocks this thread until the program closes.
                    p_start.Arguments = input.Amount.ToString("0.00");
                    Process aProcess = new Process();
                    aProcess.StartInfo = p_start;
                    aProcess.Start();// 调用外部应用程序
                    aProcess.WaitForExit();// 等待外部应用程序退出

                    // The external program reports through the same ini keys: jg holds the result
                    // code, orderno the order number and returnmsg the text shown on failure. A
                    // program that writes nothing leaves jg empty, which fails the check below.
                    string retrunmsg = BankIniFileHelper.GetLocalSysParam("info", "jg", "", Application.StartupPath + "\\bankinfos.ini");
                    string orderno = BankIniFileHelper.GetLocalSysParam("info", "orderno", "", Application.StartupPath + "\\bankinfos.ini");
                    string payway = BankIniFileHelper.GetLocalSysParam("info", "type", "", Application.StartupPath + "\\bankinfos.ini");
                    string returnmsg = BankIniFileHelper.GetLocalSysParam("info", "returnmsg", "", Application.StartupPath + "\\bankinfos.ini");

                        // Success needs jg to begin with "00"; a value shorter than two characters
                        // also counts as failure.
                        if (retrunmsg.Length < 2 || retrunmsg.Substring(0,2)!="00")
                        {
                            outParm.MessageText = returnmsg;
                            return outParm;
                        }

                    if (ls_transType == "C")
                        {
                            outParm.Response = 1;
                            // No card is read, so CardNo gets a placeholder of twenty 9s. The
                            // paytype/orderno Memo is what a later refund splits, with index 1
                            // sent as the order to the refund service.
                            outParm.CardNo = "99999999999999999999";
                            outParm.Amount = input.Amount;
                            outParm.ReferenceNo = orderno;
                            outParm.PrintFile = "";
                            outParm.OperID = input.OperID;
                            outParm.OperName = input.OperName;
                            outParm.Memo = paytype + "/" + orderno;
                            outParm.MessageText = "";

                            // PrintFile stays empty unless the receipt file was written.
                            if (WritePrintFiles(input, outParm.Memo))
                            {
                                outParm.PrintFile = "BankPrint.txt";
                            }
                        }
                        else
                        {
                            outParm.Response = 1;
                            outParm.CardNo = "9999999999999999999";
                            outParm.Amount = input.Amount;
                            outParm.ReferenceNo = "";
                            outParm.PrintFile = "";
                            outParm.OperID = input.OperID;
                            outParm.OperName = input.OperName;
                            outParm.Memo = "";
                            outParm.MessageText = "";
                        }
                    return outParm;
                }
                else
                {
                    GLog.WriteLog("未知交易方式:" + paytype);
                    outParm.MessageText = "交易方式解析有误";
                    return outParm;
                }
            }
            //处理退货等信息
            if (ls_transType == "D" || ls_transType == "R")
            {
                // A refund needs the Memo saved by the original sale; its first field decides
                // between the DLL and the TCP service.
                if (input.Memo.Length <= 0)
                {
                    GLog.WriteLog("Memo信息解析有误:"+input.Memo);
                    outParm.MessageText = "Memo信息解析有误";
                    return outParm;
                }
                else
                {

                    string[] memoArry = input.Memo.Split('/');
                    paytype = memoArry[0].Trim();
                    // A card-type Memo from the DLL path holds [0] kind, [1] batch, [2] the
                    // 14-byte date-time field, [3] reference and [4] the returned extra data. The
                    // reference is zero-padded on the left to 12 characters, and only the first 8
                    // characters of [2] are kept.
                    if (paytype == "银联卡" || paytype == "银联" || paytype== "立减银行卡"|| paytype == "立减二维码")
                    {
                        outParm.TransType = TransType.Return;
                        pos.trans = "02";
                        pos.old_reference = fun(memoArry[3].Trim(), 12, '0', true);
                        pos.old_date = fun(memoArry[2].Trim(), 8, '0', false);
                        // A discount-QR refund also sends the stored [4] field back in the
                        // 300-character field.
                        if (paytype == "立减二维码")
                        {
                            pos.szRsv = fun(memoArry[4].Trim(), 300, ' ', false);
                        }
                    }
                    else if (paytype == "聚合支付"|| paytype =="微信"|| paytype == "支付宝"){
                        // Wallet and aggregated refunds go to the TCP service and return from here
                        // without calling the DLL.
                        outParm.TransType = TransType.Return;
                        //开启外联退款
                        TcpClient eclient = new TcpClient(); //创建TcpClient来连接服务端  
                        try
                        {
                            GLog.WriteLog("----------外联平台扫码退款开始----------------");
                            // Util.loadCfg supplies the keys ip, port, CUST_ID, USER_ID and
                            // PASSWORD. A missing key makes the dictionary indexer throw, which
                            // ends in the catch below.
                            Dictionary<string, string> settings = new Dictionary<string, string>();
                            string orderid = memoArry[1].ToString().Trim();
                            settings = Util.loadCfg("Settings.properties");
                            // Connect throws when the host cannot be reached, and the catch below
                            // reports that as a refund exception.
                            eclient.Connect(settings["ip"].ToString().Trim(), Convert.ToInt32(settings["port"].ToString().Trim()));
                            if (eclient.Connected == false)
                            {
                                GLog.WriteLog("建立Socket通信失败！");
                                outParm.MessageText = "建立Socket通信失败！" ;
                                GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                return outParm;
                            }
                            //通过客户端连接中取得网络流
                            NetworkStream stream = eclient.GetStream();
                            NetworkStream outStream = eclient.GetStream();
                            //写入数据
                            StringBuilder sb = new StringBuilder();
                            // The request is a GB2312 XML message with transaction code 5W1004. It
                            // carries the refund amount with two decimals and the original order
                            // number, and REQUEST_SN is the current time to the second.
                            sb.Append("<?xml version=\"1.0\" encoding=\"GB2312\" standalone=\"yes\" ?>");
                            sb.Append("<TX>");
                            sb.Append("<REQUEST_SN>" + DateTime.Now.ToString("yyyyMMddHHmmss") + "</REQUEST_SN>");
                            sb.Append("<CUST_ID>" + settings["CUST_ID"].ToString().Trim() + "</CUST_ID>");
                            sb.Append("<USER_ID>" + settings["USER_ID"].ToString().Trim() + "</USER_ID>");
                            sb.Append("<PASSWORD>" + settings["PASSWORD"].ToString().Trim() + "</PASSWORD>");
                            sb.Append("<TX_CODE>5W1004</TX_CODE>");
                            sb.Append("<LANGUAGE>CN</LANGUAGE>");
                            sb.Append("<TX_INFO>");
                            sb.Append("<MONEY>" + input.Amount.ToString("F2")+ "</MONEY>");
                            sb.Append("<ORDER>" + orderid + "</ORDER>");
                            sb.Append("</TX_INFO>");
                            sb.Append("</TX>");
                            // The logged copy replaces the password element's content with
                            // asterisks; the bytes that are sent still contain the password.
                            GLog.WriteLog("向服务发送消息：" + Regex.Replace(sb.ToString(), "<PASSWORD>.*?</PASSWORD>", "<PASSWORD>******</PASSWORD>"));
                            byte[] data = Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                            // SendTimeout is 1000 ms and ReadTimeout 10000 ms. When either
                            // expires, the stream throws an IOException, which ends in the catch.
                            eclient.SendTimeout = 1000;   //如果客户端在一定时间内不能将所有字节发送到网络流则引发异常
                            outStream.Write(data, 0, data.Length);
                            //获取服务端返回的数据
                            Byte[] bytes = new Byte[1024];
                            //从网络流中读取数据
                            stream.ReadTimeout = 10000;
                            // Reads 1024-byte chunks with a 10 s timeout until the closing </TX>
                            // arrives or the server closes the connection.
                            MemoryStream ms = new MemoryStream();
                            int num = stream.Read(bytes, 0, 1024);
                            while (num > 0)
                            {
                                ms.Write(bytes, 0, num);
                                if (Encoding.GetEncoding("GB2312").GetString(ms.ToArray()).Contains("</TX>"))
                                {
                                    break;
                                }
                                num = stream.Read(bytes, 0, 1024);
                            }
                            // The connection is closed once the reply is buffered, before any
                            // parsing.
                            eclient.Close();
                            //将收到的字节数据转换成String格式
                            string returnmsg = Encoding.GetEncoding("GB2312").GetString(ms.ToArray());
                            GLog.WriteLog("服务响应数据：" + returnmsg);
                            //解析响应信息
                            XmlDocument doc = new XmlDocument();
                            // With no resolver set, LoadXml does not fetch external DTDs or
                            // entities that the reply refers to.
                            doc.XmlResolver = null;
                            doc.LoadXml(returnmsg);
                            XmlNode node = doc.SelectSingleNode("TX/RETURN_CODE");
                            // RETURN_CODE "000000" means success; any other code makes RETURN_MSG
                            // the message. A reply missing either node makes InnerText throw a
                            // NullReferenceException, which the catch handles.
                            if (node.InnerText != "000000")
                            {
                                node = doc.SelectSingleNode("TX/RETURN_MSG");
                                GLog.WriteLog("单笔退款失败，原因：" + node.InnerText);
                                outParm.MessageText = "单笔退款失败，原因：" + node.InnerText;
                                GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                return outParm;
                            }
                            // The returned ORDER_NUM replaces the original order number in both
                            // ReferenceNo and the new Memo.
                            node = doc.SelectSingleNode("TX/TX_INFO/ORDER_NUM");
                            orderid = node.InnerText;

                            outParm.Response = 1;
                            outParm.CardNo = "99999999999999999999";
                            outParm.Amount = input.Amount;
                            outParm.ReferenceNo = orderid;
                            outParm.PrintFile = "";
                            outParm.OperID = input.OperID;
                            outParm.OperName = input.OperName;
                            outParm.Memo = paytype + "/" + orderid;
                            outParm.MessageText = "";

                            if (WritePrintFiles(input, outParm.Memo))
                            {
                                outParm.PrintFile = "BankPrint.txt";
                            }
                            return outParm;
                        }
                        catch (Exception ex)
                        {
                            // Closing here as well releases the socket when the exception came
                            // before the Close above.
                            eclient.Close();
                            GLog.WriteLog("退款异常！" +ex.Message);
                            outParm.MessageText = "退款异常！" + ex.Message;
                            GLog.WriteLog("----------外联平台扫码退款结束----------------");
                            return outParm;
                        }

                    }
                    else
                    {
                        GLog.WriteLog("Memo信息解析有误:"+input.Memo);
                        outParm.MessageText = "Memo信息解析有误";
                        return outParm;
                    }

                }
            }
            // The 1024 spaces seed the output buffer so it has at least that capacity, and the
            // marshaler passes that buffer to the native call for the reply.
            string ls_Transtype = fun("", 1024, ' ', true);
            string ls_inputdata = pos.posid + pos.operid + pos.trans + pos.amount + pos.old_date + pos.old_reference + pos.old_trace + pos.old_batch + pos.old_auth + pos.old_terno + pos.szFenqiNum + pos.szServiceNum + pos.szGoodsNo + pos.trk2 + pos.trk3 + pos.lrc + pos.szOrderTrace + pos.szPrefer + pos.szRsv;
            StringBuilder outputdata = new StringBuilder(ls_Transtype);
            try
            {
                //动态库调开始
                if (File.Exists(filename))
                {
                    // Deleting the old print file first means any file found here afterwards was
                    // written after this call started. Successful replies report this path in
                    // PrintFile.
                    File.Delete(filename);
                }

                GLog.WriteLog("输入数据:" + ls_inputdata.ToString());
                // If the DLL call throws, the error text is returned without parsing the buffer.
                BankTrans(ls_inputdata, outputdata); //交易
                GLog.WriteLog("输出数据: " + outputdata.ToString());
            }
            catch (Exception e)
            {
                outParm.Response = 0;
                outParm.MessageText = "向银行发送请求异常：" + e.Message;
                GLog.WriteLog("向银行发送请求异常：" +  e.Message);
                return outParm;
            }

            Encoding codeConvert = System.Text.Encoding.GetEncoding("GB2312");
            // Reply offsets count GB2312 bytes: code 0..1, card 6..35, batch 52..57, reference
            // 58..69, date-time 82..95, merchant 96..110, terminal 111..118, error text 127..176,
            // extra data 177..226, echoed tag 231..233.
            byte[] ucStr = codeConvert.GetBytes(outputdata.ToString());
            string lsdata2 = codeConvert.GetString(ucStr, 0, 2).Trim();//返回码
            string optradingnuits = codeConvert.GetString(ucStr, 231, 3).Trim();//唯一码
            if (lsdata2 == "00")     
            {
                // The echoed tag must equal the three digits sent, which ties the reply to this
                // request. On a mismatch Response stays 0 and the message reports the mismatch.
                if (optradingnuits == lrc)
                {
                    try
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            //5-2-2 银行卡交易返回域，如果返回成功，收银系统保存以下数据，在后续的撤销或退货交易中需要以下数据作为输入原交易
                            //交易日、 保存交易中可由读卡器读出的磁道2或者3的数据，退货或撤销时必须输入，
                            //交易参考号、 保存此域值，由AP输入
                            //交易流水号、保存此域值，由AP输入
                            //银行卡号码 ，保存交易中可由读卡器读出的磁道2或者3的数据，退货或撤销时必须输入，
                            // 商户代码 ，保存此域值，退货、撤单时需要用到该参数。    CmerchantCode
                            // 终端代码 ，保存此域值，由AP输入，退货、撤单时需要用到该参数。 CterminalNumber
                            // 交易日期：20150302     23-30    DATE  16
                            // 卡号：  06-21  CARD 22        ********通过05-22截取5个字节
                            // 发卡行号：105      22-25    BANK 25
                            // 交易卡类型：信用卡     31-32    TYPE 26 或26-36
                            // 交易流水号：000043             TRACE 17
                            // 批次号：000043           53-58    REG 19
                            lsdata2 = codeConvert.GetString(ucStr, 6, 30);
                            // A blank or all-F card field becomes a placeholder of nineteen 9s.
                            // Otherwise the 30-byte field is cut to its first 20 characters and
                            // trimmed.
                            if (lsdata2.Trim().Length == 0 || lsdata2 == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                            {
                                lsdata2 = "9999999999999999999";
                            }
                            if (lsdata2.Length >= 20)
                            {
                                lsdata2 = lsdata2.Substring(0, 20).Trim();
                            }
                            string lsrefNo = codeConvert.GetString(ucStr, 58, 12).Trim(); //参考号

                            string batchno = codeConvert.GetString(ucStr, 52, 6).Trim();
                            string jyriqi = codeConvert.GetString(ucStr, 82, 14).Trim();
                            string lsdate = codeConvert.GetString(ucStr, 177, 50).Trim();
                            // The Memo layout is kind/batch/date-time/reference/extra data; the
                            // refund branch above reads indices 0, 2, 3 and 4.
                            string lsMemo = paytype + "/" + batchno + "/" + jyriqi + "/" + lsrefNo + "/" + lsdate;
                            outParm.Response = 1;
                            outParm.CardNo = lsdata2; //银行卡号
                            outParm.Amount = input.Amount;   //此次交易退回金额
                            outParm.ReferenceNo = lsrefNo;  //交易参考号
                            outParm.PrintFile = filename;
                            outParm.OperID = input.OperID;
                            outParm.OperName = input.OperName;
                            outParm.TerminalNo = codeConvert.GetString(ucStr, 111, 8).Trim();
                            outParm.MerchantNo = codeConvert.GetString(ucStr, 96, 15).Trim();
                            outParm.Memo = lsMemo;
                            outParm.MessageText = "";
                        }
                        else
                        {
                            // A successful query, sign-in, reprint or settlement carries no card
                            // number or reference, only the input amount and the print file path.
                            outParm.Response = 1;
                            outParm.CardNo = "";            //银行卡号
                            outParm.Amount = input.Amount;  //此次交易退回金额
                            outParm.ReferenceNo = "";       //交易参考号
                            outParm.PrintFile = filename;
                            outParm.OperID = input.OperID;
                            outParm.OperName = input.OperName;
                            outParm.Memo = "";
                            outParm.MessageText = "";
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception while slicing the reply resets Response to 0 and reports
                        // the parse error.
                        outParm.Response = 0;
                        outParm.MessageText = "返回数据解析异常：" + e.Message;
                        GLog.WriteLog("返回数据解析异常：" + e.Message);
                    }
                }
                else
                {
                    outParm.Response = 0;
                    outParm.MessageText = "传入数据和传出数据的校验码不一致";
                }
            }
            else
            {
                outParm.Response = 0;
                // The bank's error text from bytes 127..176 follows the return code on a new line.
                outParm.MessageText = "返回码:" + lsdata2 + ",详细信息如下:\r\n" + codeConvert.GetString(ucStr, 127, 50).Trim();
            }
            return outParm;
        }

        /// <summary>
        /// Writes a plain receipt to BankPrint.txt in the current working directory, encoded as
        /// GB2312. strPrint must hold at least two slash-separated fields: [1] is printed as the
        /// voucher number and [0] as the remark. The method returns false only when opening or
        /// writing the file throws; the delete and the split run outside that try.
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {

            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }
            string Prtinfilename = "";
            string msg1 = "\r\n\r\n";
            string[] memoArry = strPrint.Split('/');

            msg1 = msg1 + "          银联签购单           \r\n";
            msg1 = msg1 + "------------------------------\r\n";
            msg1 = msg1 + "商户编号(TERMINAL NAME)：\r\n";
            // The merchant line reads sysid from bankinfos.ini in the application's startup
            // folder.
            msg1 = msg1 + "　　" + BankIniFileHelper.GetLocalSysParam("info", "sysid", "", Application.StartupPath + "\\bankinfos.ini") + "\r\n";
            msg1 = msg1 + "操作员号(OPERATOR NO)：\r\n";
            msg1 = msg1 + "　　" + input.OperID + "\r\n";
            msg1 = msg1 + "交易类型(TRANS TYPE)：\r\n";
            // The type label follows input.TransType: a sale label for Pay, a refund label for
            // both Cancel and Return, and a generic label for anything else.
            if (input.TransType == TransType.Pay)
            {
                msg1 = msg1 + "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                msg1 = msg1 + "　　退款\r\n";
            }
            else
            {
                msg1 = msg1 + "　　其它交易\r\n";
            }
            msg1 = msg1 + "交易流水号(VOUCHER NO)：\r\n";
            msg1 = msg1 + "　　" + memoArry[1] + "\r\n";
            msg1 = msg1 + "日期时间(DATE/TIME)：\r\n";
            msg1 = msg1 + "　　" + input.OperDate + "\r\n";
            msg1 = msg1 + "金额(AMOUNT)：\r\n";
            msg1 = msg1 + "　　" + input.Amount.ToString("0.00") + "\r\n";
            msg1 = msg1 + "备注(REFERENCE)：\r\n";
            msg1 = msg1 + "　　" + memoArry[0]+ "\r\n";
            msg1 = msg1 + "\r\n";
            msg1 = msg1 + "------------------------------\r\n";


            try
            {
                // FileMode.Create truncates any existing file. With Prtinfilename empty, the path
                // is relative to the working directory.
                FileStream fs = File.Open(Prtinfilename + "BankPrint.txt", FileMode.Create);
                byte[] b = Encoding.GetEncoding("GB2312").GetBytes(msg1);
                fs.Write(b, 0, b.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        //交易金额转换
        private string fun(string str, int len, char ch, bool isLeft = true)
        {
            // Fits str to exactly len characters. With isLeft true it keeps the rightmost len
            // characters or pads on the left: ("1234", 12, '0') gives "000000001234". With isLeft
            // false it keeps the leftmost len characters or pads on the right: ("ABCDEFGHIJ", 8, '
            // ', false) gives "ABCDEFGH".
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
