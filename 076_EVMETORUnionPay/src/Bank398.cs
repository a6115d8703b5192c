/*
 * Drives a bank-card and QR-code payment terminal through a native DLL. It turns a BankParm
 * request into one fixed-width MIS_IN record and turns the MIS_OUT reply back into a BankParm.
 * Request maps the transaction type to a one-letter code for CallMeth. CallMeth first chooses card
 * ("01") or QR ("02") handling, using PayCode, a cashier dialog, or the Memo saved by an earlier
 * sale. It then fills MIS_IN with space-padded fields through fun, deletes the old print file,
 * calls MisPosInterface and checks the response code. After a successful sale, Memo holds a
 * '/'-separated record that later cancel and refund calls split to find the sale's trace, date and
 * amount.
 */
using dotNetPOS;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary> 
    /// 贵州银行MIS接口
    /// <para>配置文件 C:\gmc\keeperclient.dll BankNo=398</para>
    /// </summary>
    public class Bank398 : BankBase
    {
        /// <summary>
        /// Both structs are passed by reference: the DLL reads the request from MIS_IN and writes
        /// its reply into MIS_OUT, whose char arrays CallMeth then turns into strings. The field
        /// order and SizeConst values of the structs form the native layout, so they must match
        /// what the DLL expects.
        /// </summary>
        [DllImport("c:\\gmc\\KeeperClient.dll",
         EntryPoint = "MisPosInterface",
         CharSet = CharSet.Ansi,
         CallingConvention = CallingConvention.StdCall)]
        private static extern int MisPosInterface(
            ref MIS_IN str_in,
            ref MIS_OUT str_out);                                     //声明从dll中引用的函数

        public Bank398()
        {
            BankCode = "398";
            BankName = "贵州银行MIS接口V1.4";
            NeedRefNo = false;  //用于订单退款机制设置
        }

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
                    return CallMeth(input, "Q");
                case TransType.SignIn:
                    return CallMeth(input, "I");
                case TransType.PrintLast:
                    return CallMeth(input, "P");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "O");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// 由于调用银联DLL传入的值设定为固定长度，所以需要个方法把SRC补充空格至指定长度
        /// </summary>
        /// <param name="len">长度</param>
        /// <param name="str">字符串</param>
        /// <returns></returns>
        private char[] fun(int len, string str)
        {
            // PadRight only lengthens, so a string of len characters or more comes back unchanged;
            // e.g. fun(3, "S1") gives S, 1 and a trailing space. Each caller passes the SizeConst
            // of the target MIS_IN field, and a null str throws.
            return str.PadRight(len, ' ').ToCharArray();
        }
        /// <summary>
        /// Works in stages. It picks the pay type (01 card, 02 QR) and the QR kind p_tran_type, and
        /// may reroute a payment into an abnormal-order lookup that changes ls_transType to M. It
        /// then builds and sends one MIS_IN and maps MIS_OUT into bankParam. Most early exits
        /// return bankParam with Response 0 and a MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankParam = new BankParm();
            // Starts as failure; only a 00 response code below sets Response to 1.
            bankParam.Response = 0;
            // Fixed receipt path: it is deleted before each DLL call and handed back as PrintFile
            // after a successful sale, cancel, return or print.
            string str_printfile = "c:\\gmc\\xyprint.txt";  //打印文件名
            string ls_payType = "";    //交易支付方式，判断二维码还是银行卡  
            string p_tran_type = "";
            
            //自主收银为2时，调用方式参考自有POS机接口文档及报文格式文档
            string QRCodeBank = string.Empty;
            // For self-checkout payments (AutoFlag 2) the cashier chooses card or a bank QR in a
            // dialog, and the choice overrides PayCode before the generic check below. An empty
            // bankNo ends the call with the cancel message.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 ofrm146 = new FrmBankchoose146(ls_transType == "C" ? true : false);
                ofrm146.ShowDialog();
                QRCodeBank = ofrm146.bankNo;
                string qrCode146 = ofrm146.QrCode;
                ofrm146.Dispose();
                if (string.IsNullOrEmpty(QRCodeBank))
                {
                    bankParam.MessageText = "收银员取消交易!";
                    return bankParam;
                }
                else if (QRCodeBank == "银行卡")
                {
                    // Clearing PayCode makes the check below treat this as a card payment as well.
                    input.PayCode = "";
                    ls_payType = "01";

                }
                else
                {
                    // The dialog's QR code replaces PayCode so that confirmPayType classifies it
                    // below.
                    input.PayCode = qrCode146;
                    ls_payType = "02";
                }

            }
            // For payments, an empty PayCode means card and sets p_tran_type to the card word.
            // Otherwise Util.confirmPayType classifies the scanned code, and an empty result
            // rejects the payment. Because this runs after the dialog block, it also settles the
            // dialog's choice.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    p_tran_type = "银联卡";
                    ls_payType = "01";
                }
                else
                {
                    ls_payType = "02";
                    //调用扫码或CCB的方法，获取交易码的交易类型，给下面的MISinterface调用时传值
                    p_tran_type = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(p_tran_type) || p_tran_type == "")
                    {
                        bankParam.MessageText = "只支持微信支付宝银联二维码！";
                        return bankParam;
                    }
                }
            }

            //退货或者撤销的时候，从Memo解析出入参
            if (ls_transType == "D" || ls_transType == "R")
            {
                // Index 2 of either Memo layout decides card or QR: 银联卡 or 银行卡 means card,
                // anything else means QR. A Memo with fewer than three '/' parts is rejected; a
                // null Memo throws.
                string[] sStr = input.Memo.Split('/');
                if (sStr.Length < 3)
                {
                    bankParam.MessageText = "Memo信息有误";
                    return bankParam;
                }
                p_tran_type = sStr[2];
                if (p_tran_type == "银联卡" || p_tran_type == "银行卡")
                {
                    ls_payType = "01";//如为银联刷卡
                }
                else
                {
                    ls_payType = "02";
                }

            }
            //查询或者对账的时候，刷卡 
            if (ls_transType == "Q" || ls_transType == "O" || ls_transType == "P" || ls_transType == "I")
            {
                // Query, settle, print and sign-in have no QR case here, so they always take the
                // card branch.
                ls_payType = "01";
            }

            //异常订单查询,收到12，需要发一笔查询，来确定收款成功没有
            //扫码异常订单查询
            if (input.PayCode == "11" && ls_transType == "C")
            {  //UTC时间加上 8小时变成北京时间


                // A payment whose PayCode is exactly 11 becomes a lookup of an earlier uncertain
                // QR order. The day's history log is named from UTC plus eight hours, so the file
                // name changes at that zone's midnight whatever the machine's time zone. Without
                // today's file, the call fails with the wrong-barcode message.
                DateTime nowTime = DateTime.UtcNow.AddHours(8);
                string fileName = "UnionPayHistoryOrder_" + nowTime.ToString("yyyy-MM-dd") + ".txt";
                // The log folder is found beside the running assembly, under its log subfolder.
                string rootPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string path = rootPath + "\\log\\UnionPayHistoryOrder\\" + fileName;
                if (File.Exists(path))
                {
                    // The cashier picks one recorded order. retinfo comes back as '|'-separated
                    // fields: index 0 is used as the trace, 1 is compared with the amount and 3 is
                    // taken as the QR code.
                    FormVerification FormVerificationframe = new FormVerification();
                    FormVerificationframe.ShowDialog();
                    string retinfo = FormVerificationframe.retinfo;
                    FormVerificationframe.Dispose();

                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        bankParam.MessageText = "没有选择订单进行相应查询！";
                        return bankParam;
                    }


                    string[] ar = retinfo.Split('|');
                    // The lookup goes ahead only when the recorded amount text equals the current
                    // amount formatted with two decimals; e.g. 12.5 becomes 12.50 and must match
                    // exactly.
                    if (input.Amount.ToString("F2") == ar[1])
                    {
                        //此次的交易码和扫描的单号都不能换，因为是从这两个参数开始判断二维码类型扫码还是银行卡，以及交易类型(扫码和银行卡交易码不一样，查询也不一样)
                        ls_transType = "M";
                        // From here the request is a verification (M). The recorded trace goes
                        // into Memo, which the M case below sends as MisTrace, and the recorded
                        // code becomes PayCode.
                        input.Memo = ar[0];
                        input.PayCode = ar[3];
                        p_tran_type = Util.confirmPayType(input.PayCode);
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);

                        // An order recorded without a code is refused, because the M case exists
                        // only in the QR branch.
                        if (string.IsNullOrEmpty(ar[3]))
                        {
                            ls_payType = "01";
                            bankParam.MessageText = "刷卡不支持核销！";
                            return bankParam;
                        }
                        else
                        {
                            ls_payType = "02";
                        }


                    }
                    else
                    {
                        bankParam.MessageText = "金额不一样，无需异常订单查询！";
                        return bankParam;
                    }

                }
                else
                {
                    bankParam.MessageText = "输入条码错误！";
                    return bankParam;
                }
            }
            //银联卡
            if (ls_payType == "01")
            {
                // Card branch: every request gets a fresh six-character trace and an amount in
                // cents, even for types that never send them.
                MIS_IN transType_s1 = new MIS_IN();
                string ls_time = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                // The 17-character stamp ends with minutes, seconds and milliseconds, and index 11
                // onward keeps the minute's units digit plus seconds and milliseconds; e.g.
                // 14:37:52.123 gives 752123.
                string ls_misTrace = ls_time.Substring(11, 6);
                // Amount in cents, left-padded to 12 digits: 12.50 gives 1250 and then
                // 000000001250. Convert.ToInt32 rounds a fractional cent to the nearest even value
                // and throws OverflowException beyond int range.
                int li_temp = Convert.ToInt32(input.Amount * 100);
                string ls_dollars = li_temp.ToString().PadLeft(12, '0');
                switch (ls_transType)
                {
                    case "C": //消费业务
                        // Widths match each field's SizeConst, so the spare last position is
                        // filled with a space, e.g. the six-character trace in 7 and the 12-digit
                        // amount in 13.
                        transType_s1.MisTrace = fun(7, ls_misTrace);
                        transType_s1.transType = fun(3, "S1");
                        transType_s1.transAmount = fun(13, ls_dollars);
                        transType_s1.cashPcNum = fun(21, input.PosID);
                        transType_s1.cashierNum = fun(21, input.OperID);
                        bankParam.TransType = TransType.Pay;
                        break;
                    case "D":  //撤销业务
                    case "R": //退货业务
                        // A null Memo throws here, and an empty one fails with the Memo error. The
                        // expected Memo is the six-part card record this method writes after a
                        // card sale.
                        if (input.Memo.Length > 0)
                        {
                            string[] parray = input.Memo.Split('/');//0为消费业务的POS交易流水号，1为机构流水号，2为交易类型，3为交易日期，4为银行卡号，5位消费金额
                            // A Memo with fewer than six parts cannot hold the amount at index 5,
                            // so it is rejected.
                            if (parray.Length <= 5)
                            {
                                bankParam.Response = 0;
                                bankParam.MessageText = "Memo信息有误";
                                return bankParam;
                            }
                            string xfAmount = parray[5].ToString();
                            DateTime now = DateTime.Now;
                            DateTime scan_time = now.Date;
                            DateTime FlowNo_time = input.OperDate.Date;
                            // Only calendar dates are compared, so a sale at any time earlier
                            // today gives 0 days.
                            TimeSpan ts = scan_time - FlowNo_time;
                            int difference = ts.Days;//计算交易日期跟退货日期相差的天数
                            //若为撤销业务
                            if ((difference >= 0) && (difference < 1) && (input.Amount == Convert.ToDecimal(xfAmount)))
                            {
                                // A refund on the sale's own day for the full amount is sent as a
                                // void (S2) of the sale's POS trace; e.g. 30.00 refunded for 30.00
                                // that day. A later day, an OperDate after today, or a partial
                                // amount such as 10.00 of 30.00 goes to S3.
                                bankParam.TransType = TransType.Cancel;
                                transType_s1.MisTrace = fun(7, ls_misTrace);
                                transType_s1.transAmount = fun(13, ls_dollars);
                                transType_s1.transType = fun(3, "S2");
                                transType_s1.oldPostrace = fun(7, parray[0]);
                                transType_s1.cashPcNum = fun(21, input.PosID);
                                transType_s1.cashierNum = fun(21, input.OperID);
                            }
                            else//退货
                            {
                                // S3 identifies the sale by card number, host trace and date
                                // rather than by POS trace.
                                bankParam.TransType = TransType.Return;
                                transType_s1.MisTrace = fun(7, ls_misTrace);
                                transType_s1.transAmount = fun(13, ls_dollars);
                                transType_s1.transType = fun(3, "S3");
                                transType_s1.transCardNum = fun(20, parray[4]);
                                transType_s1.oldHostTrace = fun(13, parray[1]);
                                transType_s1.oldTransDate = fun(9, parray[3]);
                                transType_s1.cashPcNum = fun(21, input.PosID);
                                transType_s1.cashierNum = fun(21, input.OperID);

                            }
                        }
                        else
                        {
                            bankParam.Response = 0;
                            bankParam.MessageText = "Memo信息有误";
                            return bankParam;
                        }
                        break;
                    case "Q": //查询
                        transType_s1.transType = fun(3, "S4");
                        transType_s1.cashPcNum = fun(21, input.PosID);
                        transType_s1.cashierNum = fun(21, input.OperID);
                        bankParam.TransType = TransType.Query;
                        break;
                    case "I": //签到
                        transType_s1.transType = fun(3, "Q1");
                        transType_s1.cashPcNum = fun(21, input.PosID);
                        transType_s1.cashierNum = fun(21, input.OperID);
                        bankParam.TransType = TransType.SignIn;
                        break;
                    case "P": //打印
                        transType_s1.cashPcNum = fun(21, input.PosID);
                        transType_s1.cashierNum = fun(21, input.OperID);

                        // A non-empty ReferenceNo reprints that trace (Q6), and an empty one
                        // reprints the last receipt (Q3). A null ReferenceNo throws.
                        if (input.ReferenceNo.Length > 0) //打印指定单据
                        {
                            bankParam.TransType = TransType.PrintTheTrans;
                            transType_s1.oldPostrace = fun(7, input.ReferenceNo);
                            transType_s1.transType = fun(3, "Q6");
                        }
                        else //打印上一笔单据
                        {
                            bankParam.TransType = TransType.PrintLast;
                            transType_s1.oldPostrace = fun(7, "");
                            transType_s1.transType = fun(3, "Q3");
                        }
                        break;
                    case "O": //结算
                        transType_s1.transType = fun(3, "Q2");
                        transType_s1.cashPcNum = fun(21, input.PosID);
                        transType_s1.cashierNum = fun(21, input.OperID);
                        bankParam.TransType = TransType.Settle;
                        break;
                    default:
                        bankParam.MessageText = "没有此交易类型";
                        return bankParam;
                }

                // Only the file delete, the logging and the DLL call are inside the try. An
                // exception there returns failure with its message and skips response parsing.
                MIS_OUT response = new MIS_OUT();
                try
                {
                    if (File.Exists(str_printfile))
                    {//删除文件方式可能会报错，如果第一次删掉了，再删文件会报错  ，第二次路径DLL会报错，略过
                        File.Delete(str_printfile);
                    }
                    GLog.GetTData(transType_s1, "传入数据:");

                    MisPosInterface(ref transType_s1, ref response);

                    GLog.GetTData(response, "传出数据:");

                }
                catch (Exception er)
                {
                    GLog.WriteLog("银联接口异常，" + er.Message);
                    bankParam.MessageText = "银联接口异常，" + er.Message;
                    return bankParam;
                }
                // The DLL fills fixed char arrays, so trailing NULs and padding spaces are
                // stripped before the compare. 00 is the only success code.
                string respCode = new string(response.RspCode).TrimEnd('\0').Trim();//响应码
                if (respCode.Trim() == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        string cardNo = new string(response.transCardNum).TrimEnd('\0').Trim();//银行卡号
                        // An empty card number becomes nineteen 9s, and anything of 20 or more
                        // characters is cut to 20.
                        if (cardNo.Trim().Length == 0) cardNo = "9999999999999999999";
                        if (cardNo.Trim().Length >= 20) cardNo = cardNo.Trim().Substring(0, 20);
                        string hostTrace = new string(response.hostTrace).TrimEnd('\0').Trim();//机构流水号
                        string transDate = new string(response.transDate).TrimEnd('\0').Trim();//交易日期
                        string payAmount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));//实际打印金额
                        if (string.IsNullOrEmpty(transDate))
                        {
                            transDate = DateTime.Now.ToString("yyyyMMdd");//交易日期为空的话，取当日日期
                        }
                        // This Memo has the card layout that the D/R code above splits: trace/host
                        // trace/银行卡/date/card/amount. Having 银行卡 at index 2 is what sends a later
                        // cancel or return back into this card branch.
                        string memo = Util.fun(7, ls_misTrace, '0', true) + "/" + hostTrace.Trim() + "/银行卡/" + transDate + "/"
                               + cardNo.Trim() + "/" + payAmount;
                        bankParam.Response = 1;
                        bankParam.CardNo = cardNo.Trim();
                        bankParam.Amount = input.Amount;
                        // ReferenceNo is the fixed text 123456 here and in the QR branch.
                        bankParam.ReferenceNo = "123456";
                        bankParam.OperDate = input.OperDate;
                        bankParam.FlowNo = input.FlowNo;
                        bankParam.PrintFile = str_printfile;
                        bankParam.OperID = input.OperID;
                        bankParam.OperName = input.OperName;
                        bankParam.Memo = memo;
                        bankParam.MessageText = "";
                    }
                    else if (ls_transType == "P")//打印 MISinterface中没有退货
                    {
                        // Print results return the receipt path with zero amount and an empty
                        // Memo.
                        bankParam.Response = 1;
                        bankParam.CardNo = "9999999999999999999";
                        bankParam.Amount = 0;
                        bankParam.ReferenceNo = "";
                        bankParam.PrintFile = str_printfile;
                        bankParam.OperID = input.OperID;
                        bankParam.OperName = input.OperName;
                        bankParam.Memo = "";
                        bankParam.MessageText = "";
                    }
                    else
                    {
                        // Query, sign-in and settle report success with no receipt path and no
                        // Memo.
                        bankParam.Response = 1;
                        bankParam.CardNo = "9999999999999999999";
                        bankParam.Amount = 0;
                        bankParam.ReferenceNo = "";
                        bankParam.PrintFile = "";
                        bankParam.OperID = input.OperID;
                        bankParam.OperName = input.OperName;
                        bankParam.Memo = "";
                        bankParam.MessageText = "";
                    }
                }
                else
                {
                    // On failure, the DLL's reply text becomes the message given to the caller.
                    bankParam.Response = 0;
                    bankParam.MessageText = new string(response.rspMsg).TrimEnd('\0').Trim(); ;
                }
                return bankParam;
            }
            else if (ls_payType == "02")
            {
                // QR branch: the trace and amount are derived as in the card branch, with QR codes
                // 47 pay, 48 void, 49 refund and M1 verify.
                MIS_IN transType_s1 = new MIS_IN();
                string qr_code = "";
                string ls_time = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                string ls_misTrace = ls_time.Substring(11, 6);
                int li_temp = Convert.ToInt32(input.Amount * 100);
                string ls_dollars = li_temp.ToString().PadLeft(12, '0');

                switch (ls_transType)
                {
                    case "C": //消费业务
                        qr_code = input.PayCode.Trim();
                        transType_s1.MisTrace = fun(7, ls_misTrace);
                        transType_s1.transType = fun(3, "47");
                        transType_s1.transAmount = fun(13, ls_dollars);
                        transType_s1.cashPcNum = fun(21, input.PosID);
                        transType_s1.cashierNum = fun(21, input.OperID);
                        // The scanned code goes into QRCardNO, padded to 51.
                        transType_s1.QRCardNO = fun(51, qr_code);

                        bankParam.TransType = TransType.Pay;

                        break;
                    case "D":  //撤销业务
                    case "R": //退货业务
                        if (input.Memo.Length > 0)
                        {
                            string[] parray = input.Memo.Split('/');//0为终端流水号，1为二维码类型，2为交易方式，3为交易日期，4为消费金额
                            if (parray.Length <= 3)
                            {
                                bankParam.Response = 0;
                                bankParam.MessageText = "Memo信息有误";
                                return bankParam;
                            }
                            string xfAmount = parray[4].ToString();
                            DateTime now = DateTime.Now;
                            DateTime scan_time = now.Date;
                            DateTime FlowNo_time = input.OperDate.Date;
                            TimeSpan ts = scan_time - FlowNo_time;
                            int difference = ts.Days;//计算交易日期跟退货日期相差的天数

                            //若为撤销业务
                            if ((difference >= 0) && (difference < 1) && (input.Amount == Convert.ToDecimal(xfAmount)))
                            {
                                // Same rule as the card branch: a refund on the same day for the
                                // full amount voids the sale's trace (48), read from Memo index 0.
                                bankParam.TransType = TransType.Cancel;
                                transType_s1.MisTrace = fun(7, ls_misTrace);
                                transType_s1.transType = fun(3, "48");
                                transType_s1.oldPostrace = fun(7, parray[0]);
                                transType_s1.cashPcNum = fun(21, input.PosID);
                                transType_s1.cashierNum = fun(21, input.OperID);
                            }
                            else//退货
                            {
                                // Any other refund opens a scan dialog. Index 1 of its
                                // '/'-separated retinfo becomes QROrderNo, and the sale date comes
                                // from Memo index 3.
                                bankParam.TransType = TransType.Return;

                                //弹出一个扫码界面获取
                                FrmBankchooseretinput029 FrmBankchooseretinputframe = new FrmBankchooseretinput029();
                                FrmBankchooseretinputframe.ShowDialog();
                                string retinfo = FrmBankchooseretinputframe.retinfo;
                                FrmBankchooseretinputframe.Dispose();
                                if (string.IsNullOrEmpty(retinfo))
                                {
                                    // An empty scan shows a message box and returns bankParam as
                                    // it stands: Response 0, with TransType already set to Return.
                                    MessageBox.Show("二维码信息为空,不能退货！");
                                    return bankParam;
                                }
                                string[] result = retinfo.Split('/');
                                transType_s1.MisTrace = fun(7, ls_misTrace);
                                transType_s1.transAmount = fun(13, ls_dollars);
                                transType_s1.transType = fun(3, "49");
                                transType_s1.QROrderNo = fun(51, result[1]);
                                transType_s1.oldTransDate = fun(9, parray[3]);
                                transType_s1.cashPcNum = fun(21, input.PosID);
                                transType_s1.cashierNum = fun(21, input.OperID);
                            }
                        }
                        else
                        {
                            bankParam.Response = 0;
                            bankParam.MessageText = "Memo信息有误";
                            return bankParam;
                        }

                        break;
                    case "M": //核销
                        // Verification sends the trace recorded in the history log, moved into
                        // Memo above, instead of a fresh one, and it is reported as a Query.
                        ls_misTrace = input.Memo;
                        transType_s1.MisTrace = fun(7, ls_misTrace);
                        transType_s1.transType = fun(3, "M1");
                        transType_s1.cashPcNum = fun(21, input.PosID);
                        transType_s1.cashierNum = fun(21, input.OperID);
                        bankParam.TransType = TransType.Query;
                        break;
                    default:
                        bankParam.MessageText = "没有此交易类型";
                        return bankParam;
                }
                MIS_OUT response = new MIS_OUT();
                // As in the card branch, only the delete, the logging and the call are guarded.
                // For a QR payment, both an exception here and a non-00 reply below are recorded
                // through WriteLog_error_new with flow number, code, trace and amount.
                try
                {
                    if (File.Exists(str_printfile))
                    {//删除文件方式可能会报错，如果第一次删掉了，再删文件会报错  ，第二次路径DLL会报错，略过
                        File.Delete(str_printfile);
                    }
                    GLog.GetTData(transType_s1, "传入数据:");
                    MisPosInterface(ref transType_s1, ref response);
                    GLog.GetTData(response, "传出数据:");


                }
                catch (Exception er)
                {
                    //异应答记录
                    if (ls_transType == "C")
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, ls_misTrace, input.Amount.ToString("F2"));
                    GLog.WriteLog("银联接口异常，" + er.Message);
                    bankParam.MessageText = "银联接口异常，" + er.Message;
                    return bankParam;
                }
                string respCode = new string(response.RspCode).TrimEnd('\0').Trim();//响应码
                if (respCode.Trim() == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        string cardNo = new string(response.transCardNum).TrimEnd('\0').Trim();//银行卡号
                        if (cardNo.Trim().Length == 0) cardNo = "9999999999999999999";
                        if (cardNo.Trim().Length >= 20) cardNo = cardNo.Trim().Substring(0, 20);
                        string orderNo = new string(response.QROrderNo).TrimEnd('\0').Trim();//机构流水号,公司叫这个名字，实际叫交易详情号码
                        string transDate = new string(response.transDate).TrimEnd('\0').Trim();//交易日期
                        string payAmount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));//实际打印金额
                        if (string.IsNullOrEmpty(transDate))
                        {
                            transDate = DateTime.Now.ToString("yyyyMMdd");//交易日期为空的话，取当日日期
                        }
                        // QR Memo layout has five parts: trace/QR type/扫码/date/amount. A later
                        // cancel or return finds 扫码 at index 2 rather than a card word, so it is
                        // routed back to this branch, and it reads the date at index 3 and the
                        // amount at index 4.
                        string memo = ls_misTrace.Trim() + "/" + p_tran_type + "/扫码/" + transDate + "/"
                               + payAmount;
                        bankParam.Response = 1;
                        // QR results always report nineteen 9s as the card number.
                        bankParam.CardNo = "9999999999999999999";
                        bankParam.Amount = input.Amount;
                        bankParam.ReferenceNo = "123456";
                        bankParam.OperDate = input.OperDate;
                        bankParam.FlowNo = input.FlowNo;
                        bankParam.PrintFile = str_printfile;
                        bankParam.OperID = input.OperID;
                        bankParam.OperName = input.OperName;
                        bankParam.Memo = memo.Trim();
                        bankParam.MessageText = "";
                    }
                    else
                    {
                        // Successful M verifications end here, carrying no amount, receipt or
                        // Memo.
                        bankParam.Response = 1;
                        bankParam.CardNo = "9999999999999999999";
                        bankParam.Amount = 0;
                        bankParam.ReferenceNo = "";
                        bankParam.PrintFile = "";
                        bankParam.OperID = input.OperID;
                        bankParam.OperName = input.OperName;
                        bankParam.Memo = "";
                        bankParam.MessageText = "";
                    }
                }
                else
                {
                    //异应答记录
                    if (ls_transType == "C")
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, ls_misTrace, input.Amount.ToString("F2"));
                    // A non-00 reply ends as failure with the DLL's text.
                    bankParam.Response = 0;
                    bankParam.MessageText = new string(response.rspMsg).TrimEnd('\0').Trim(); ;
                }
                return bankParam;
            }
            // Reached only when no pay type was chosen above, for example for a code outside C, M,
            // D, R, Q, O, P and I; the result keeps Response 0.
            return bankParam;

        }
        #region MIS_IN银联参数   结构体temp1
        /// <summary>
        ///  MIS_IN银联参数
        /// </summary>
        public struct MIS_IN
        {
            /// <summary>
            /// Request record for MisPosInterface. With no StructLayout attribute, the fields
            /// follow declaration order and each char is marshaled as one ANSI byte, so every
            /// ByValArray takes exactly SizeConst bytes. Fields CallMeth never assigns stay null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (3))] //交易类型      S:表示刷卡交易l  Q：表示连接交易 M：表示二维码交易                           上送
            public char[] transType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (13))]//交易总金额                                                                        上送
            public char[] transAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (2))]//收单模式标志                                                                         上送
            public char[] SaleFlag;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (13))]//积分标志                                                                            上送                                    
            public char[] loyalty;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (7))]//终端流水号                                                                            二维码撤销必送
            public char[] MisTrace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (3))]//分期付款标志                                                                          上送
            public char[] InstallmentTimes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (7))]//原交易授权码
            public char[] oldAuthNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (7))]//原POS交易流水
            public char[] oldPostrace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (13))]//机构流水                                                                            二维码退货必送
            public char[] oldHostTrace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (9))]//交易日期                                                                              二维码退货必送
            public char[] oldTransDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (3))]//01:银行卡        02:微信       03：支付宝                                                   扫码查询使用
            public char[] BarCodeType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (51))]//条码             银行卡01时，为全空格                                                                                                                                       扫码查询使用
            public char[] QRCardNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (51))]//机构流水                                                                            核销必送     按外层机构流水，不按服务器送的机构流水，前一个是前置机暂存
            public char[] QROrderNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (21))]//收银机号                                                                            上送
            public char[] cashPcNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (21))]//收银员号                                                                            上送
            public char[] cashierNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (3))]  //服务受理方   固定值0Ｒ２                                                                                                                                          预留
            public char[] businessType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (20))]//卡号                                                                                 预留
            public char[] transCardNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (33))]//持卡人姓名(根据卡介质读取)                                                              预留
            public char[] cardHolderName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (12))]//持卡人电话(根据卡介质读取)                                                              预留
            public char[] telNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (129))]//素材                                                                                上送
            public char[] messageText;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (4))]//素材的键值
            public char[] messageIndex;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (7))]
            public char[] messagePwd;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (13))]
            public char[] issuBankNo;
        }
        #endregion
        #region MIS_OUT银联参数    结构体temp2
        /// <summary>
        /// MIS_OUT银联参数
        /// </summary>
        public struct MIS_OUT
        {
            /// <summary>
            /// Reply record that the DLL fills. CallMeth reads RspCode, rspMsg, transCardNum,
            /// hostTrace, transDate and QROrderNo, turning each array into a string and trimming
            /// NULs and spaces. Declaration order and SizeConst must match the DLL's layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (3))]   //	应答码
            public char[] RspCode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (31))]//	应答字符串
            public char[] rspMsg;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (3))]//	交易类型
            public char[] transType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (41))]//	商户名称
            public char[] merchantName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (16))]//	商户代码
            public char[] merchantNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (9))]//	终端代码
            public char[] terminalNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (20))]//	转入账号
            public char[] transCardNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (5))]//	卡有效期
            public char[] expDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (7))]//	批次号
            public char[] batchNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (7))]//	原批次号
            public char[] oldbatchNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (7))]//	POS终端交易流水
            public char[] posTraceNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (7))]//	被撤消或退货                                       的原s1交易的POS终端交易流水
            public char[] oldposTraceNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (13))]//	交易成功后机构分配的流水号
            public char[] hostTrace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (9))]//	清算日期
            public char[] settleDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (9))]//	交易日期(银行卡)交易日期+交易时间(二维码)
            public char[] transDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (7))]//	交易时间
            public char[] transTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (7))]//	授权码
            public char[] authorNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (13))]//	交易总金额                                          (消费为全额2==刷卡，条码的话要==条码当笔金额！)
            public char[] transAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (13))]//	积分标志
            public char[] loyalty;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (4))]//	卡种，刷卡时有返回
            public char[] cardType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (5))]//	卡种/银行代码4为本行，2为银联，3为VISA
            public char[] cardNameCode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (21))]//	卡片种类名称，刷卡时有返回
            public char[] cardName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (12))]//	结算金额
            public char[] SettleAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (3))]//	01:银行卡        04:微信       05：支付宝   
            public char[] BarCodeType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (51))]//	机构流水
            public char[] QROrderNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (51))]//	条码
            public char[] QRCardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (4))]//	素材序号
            public char[] messageIndex;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (7))]//	密码特征
            public char[] messagePwd;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (7))]//  MisTrace银联参数
            public char[] MisTrace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (13))]//  交易总金额
            public char[] bankAmount;
        }
        #endregion

    }
}
