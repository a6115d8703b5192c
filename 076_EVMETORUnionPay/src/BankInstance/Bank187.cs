/*
 * Runs bank card and scan-code payments through two routes. The card route packs a fixed-width
 * 110-character request, passes it to the native psjrDoTradeSingle routine, and slices the GB2312
 * reply at the byte offsets laid out by pRsp. The scan-code route hands the work to dialog forms
 * and reads the RetParam they return. Request maps each TransType to a one-letter code, and
 * CallMeth builds the request for that code, picks the route through the shared type field, and
 * turns the outcome into a BankParm. A successful sale stores a slash-separated Memo that a later
 * refund splits to recover the original trace, reference and route. WritePrintFiles saves the
 * receipt text of card replies to BankPrint.txt.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using EVMETOR.UnionPay.XinHeMis;


namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 九江银行
    /// </summary>
    public class Bank187:BankBase
    {
        /// <summary>
        /// Scan-code or card path for the current call. CallMeth resets it to "01" on entry; a
        /// scan-code Pay or scan-code refund sets "02".
        /// "01" runs the terminal library; any other value uses the dialog result.
        /// </summary>
        public string type = "01";
        public Bank187()
        {
            BankCode = "187";
            BankName = "九江银行MisPos + 扫码支付"; 
            NeedRefNo =false;
        }

        /// <summary>
        /// Takes the config file path and the packed request string and writes the reply into the
        /// caller's StringBuilder. CallMeth treats a return of 0 as completed and maps a few
        /// non-zero values to messages.
        /// </summary>
        [DllImport("c:\\gmc\\Proxydll.DLL", EntryPoint = "psjrDoTradeSingle",
        CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int psjrDoTradeSingle(string pConfigPath, string pReq, StringBuilder ls_str_out);

        /// <summary>
        /// Return and Cancel both reach the same refund branch in CallMeth, where the age of the
        /// original sale decides between a same-day void and a later refund. PrintLast and
        /// PrintTheTrans share the print code.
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
                        case TransType.SignIn:
                              return CallMeth(input, "A");
                        case TransType.Settle:
                              return CallMeth(input, "0");
                        case TransType.Query:
                              return CallMeth(input, "Q");
                        case TransType.PrintLast:
                        case TransType.PrintTheTrans:
                              return CallMeth(input, "P");
                        case TransType.CheckLink:
                              return CallMeth(input, "L");
                        default:
                              return new BankParm { MessageText =  "没有此接口" };
                  }
        }

        /// <summary>
        /// Response stays 0 on every failure or early exit. It becomes 1 only when the terminal
        /// returns result code "00" or a scan-code form returns status "02". The switch fills
        /// stPosMessage (or retModel on the scan route) and sets type, and the code after the
        /// switch sends the request or reads the result according to type.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            RetParam retModel = new RetParam();

            BankParm ParmOut = new BankParm();
            ParmOut.Response = 0;
            // type is an instance field, so it is reset on each call. Otherwise a previous
            // scan-code call would leave "02" behind, and a following sign-in or settle would skip
            // the terminal library.
            type = "01";

            // The struct only collects the request fields. They are later joined in declaration
            // order into ls_tr rather than marshalled.
            pReq stPosMessage = new pReq();  //交易请求结构体  

            StringBuilder ls_str_out = new StringBuilder();
            string ls_tr = string.Empty;
            // ls_filename is a relative path, so it resolves against the working directory, which
            // is also where WritePrintFiles writes.
            string ls_cfg = @"c:\gmc\config.ini";  
            string ls_filename = "BankPrint.txt";

            string ls_odate = string.Empty;
            string ls_datetime = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            // PosID and OperID are trimmed and passed to Util.fun with width 8 for the two
            // 8-character request fields.
            string ls_posid = Util.fun(input.PosID.Trim(), 8, ' ', false);
            string ls_operid = Util.fun(input.OperID.Trim(), 8, ' ', false);
            string ls_amt = string.Empty;
            string ls_voucher = "".PadLeft(6, ' ');
            string ls_refno = "".PadLeft(12, ' ');
            string ls_odatetime = "".PadLeft(4, ' ');
            string ls_rsv = String.Empty;
 
            // firstSix ends up as the two-digit transaction code sent for sale, void and refund:
            // "10", "11" or "12".
            string firstSix = "00"; //初始码(银行卡) 信息来自Pos机 Demo使用银行卡演示 值为02也表示银行卡 
            string memo = string.Empty;
            string[] memoZz;
            string payCode;
            switch (ls_transType)
            {
                case "C":
                    ParmOut.TransType = TransType.Pay;
                    // The amount is sent as hundredths in 12 zero-padded digits. For example,
                    // 12.34 becomes 1234 and then "000000001234".
                    ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    FrmBankchoose159 fb = new FrmBankchoose159();
                    fb.ShowDialog();
                    string bankNo = fb.bankNo;
                    // Closing the chooser without a choice returns ParmOut with Response 0 and no
                    // MessageText; only the message box tells the user.
                    if (string.IsNullOrEmpty(bankNo))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return ParmOut;
                    }

                    // Only this exact label picks the card route. Any other non-empty choice opens
                    // the scan-code form, whose RetInfo is read after the switch because type is
                    // "02".
                    if(bankNo == "01银联消费")
                    {
                        type = "01";
                        firstSix = "10";
                        stPosMessage.szTransType = firstSix;
                        stPosMessage.szPosAppType = "1";
                        stPosMessage.cPrintType = "1";
                        stPosMessage.szAmount = ls_amt;
                        stPosMessage.szOriTransDate = (string.Empty).PadRight(4, ' ');
                        stPosMessage.szOriTraceNo = "".PadRight(6, '0');
                        stPosMessage.szOriSysNo = "".PadRight(12, ' ');
                        stPosMessage.szOriAuthNo = "".PadLeft(6, ' ');
                        stPosMessage.szPosId = ls_posid;
                        stPosMessage.szOperId = ls_operid;
                        stPosMessage.szRsv = "".PadRight(50, ' ');
                    }
                    else
                    {
                        type = "02";
                        FrmPayFlb187 fpf = new FrmPayFlb187(input);
                        fpf.ShowDialog();
                        retModel = fpf.RetInfo;
                    }
                    
                    break;
                case "R":
                case "D": //退
                    ParmOut.TransType = TransType.Cancel;
                    // Both dates are truncated to midnight, so dayInt counts calendar days: a sale
                    // earlier today gives 0 and one from yesterday gives 1.
                    DateTime nowdate = DateTime.Now.Date;
                    DateTime dt = input.OperDate.Date;
                    ls_odate = dt.Year.ToString() + dt.Month.ToString().PadLeft(2,'0') + dt.Day.ToString().PadLeft(2,'0');
                    ls_odatetime = dt.Hour.ToString().PadLeft(2, '0') + dt.Minute.ToString().PadLeft(2, '0') + dt.Second.ToString().PadLeft(2, '0');

                    TimeSpan datediff = nowdate - dt;
                    int dayInt = datediff.Days;
                    ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    memo = input.Memo;
                    // A card sale writes five parts (trace/sysNo/transDate/cardType/type), and a
                    // scan sale writes four (code/order/amount/type). Only a card memo fills these
                    // variables. With fewer than five parts, payType stays empty and the scan-code
                    // branch below takes over.
                    memoZz = memo.Split('/');
                    payCode = string.Empty;
                    string orderNo = string.Empty;
                    string YesNo = string.Empty;
                    string payType = string.Empty;
                    if (memoZz.Length >= 5)
                    {
                        ls_voucher = memoZz[0].ToString();
                        ls_refno = memoZz[1].ToString();
                        ls_odatetime = memoZz[2].ToString();
                        YesNo = memoZz[3].ToString();
                        payType = memoZz[4].ToString();
                    }

                    // ls_voucher starts as six spaces, so this check stops the refund only when a
                    // five-part memo has an empty first segment.
                    if (ls_voucher.Length == 0)
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return ParmOut;
                    }

                    // payType is the fifth memo segment, the type value "01" that a card sale
                    // writes.
                    if(payType == "01")
                    {
                        // Only dayInt 0 voids. A sale from an earlier day, or an OperDate in the
                        // future giving a negative count, takes the refund branch.
                        if (dayInt >= 0 && dayInt < 1) //当天
                        {
                            ParmOut.TransType = TransType.Cancel;
                            if(payType == "01")//银联流水
                            {
                                firstSix = "11";
                            }
                            stPosMessage.szTransType = firstSix;
                            stPosMessage.szPosAppType = "1";
                            stPosMessage.cPrintType = "1";
                            stPosMessage.szAmount = ls_amt;
                            stPosMessage.szOriTransDate = (string.Empty).PadRight(4, ' ');
                            // The void identifies the sale by the first six characters of
                            // input.ReferenceNo, which a card sale sets to its six-byte trace
                            // number. ReferenceNo must therefore have at least six characters.
                            stPosMessage.szOriTraceNo = input.ReferenceNo.Substring(0,6);
                            stPosMessage.szOriSysNo = "".PadRight(12, ' ');
                            stPosMessage.szOriAuthNo = "".PadRight(6, ' ');
                            stPosMessage.szPosId = ls_posid;
                            stPosMessage.szOperId = ls_operid;
                            stPosMessage.szRsv = "".PadRight(50, ' ');
                        }
                        else //非当天
                        {
                            // ParmOut reports Return here and Cancel in the same-day branch, so
                            // the caller learns which operation actually ran.
                            ParmOut.TransType = TransType.Return;
                            if (payType == "01")//银联流水
                            {
                                firstSix = "12";
                            }
                            stPosMessage.szTransType = firstSix;
                            stPosMessage.szPosAppType = "1";
                            stPosMessage.cPrintType = "1";
                            stPosMessage.szAmount = ls_amt;
                            // The refund takes the original date from the third memo segment.
                            // A longer value keeps only its last four characters.
                            stPosMessage.szOriTransDate = ls_odatetime.Length > 4 ? ls_odatetime.Substring(ls_odatetime.Length - 4) : ls_odatetime.PadRight(4, ' ');
                            // ls_voucher and ls_refno are the first two memo segments, the trace
                            // and system numbers of the sale. The voucher needs at least six
                            // characters.
                            stPosMessage.szOriTraceNo = ls_voucher.Substring(0, 6);
                            stPosMessage.szOriSysNo = ls_refno.PadRight(12, ' ');
                            stPosMessage.szOriAuthNo = "".PadLeft(6, ' ');
                            stPosMessage.szPosId = ls_posid;
                            stPosMessage.szOperId = ls_operid;
                            stPosMessage.szRsv = "".PadRight(50, ' ');
                        }
                    }
                    else
                    {
                        // A scan-code memo needs at least four parts with "02" as the fourth, the
                        // type a scan-code sale writes. Otherwise the refund stops with a message
                        // and Response 0.
                        string memo2 = input.Memo;
                        string[] memoZz2 = memo2.Split('/');
                        string barCodeType = string.Empty;
                        string orderNo1 = string.Empty;
                        string merchantNo = string.Empty;
                        string transType = string.Empty;
                        if (memoZz2.Length >= 4)
                        {
                            barCodeType = memoZz2[0];
                            orderNo1 = memoZz2[1];
                            merchantNo = memoZz2[2];
                            transType = memoZz2[3];
                            if (transType != "02")
                            {
                                ParmOut.MessageText = "退款信息有误!";
                                return ParmOut;
                            }
                        }
                        else
                        {
                            ParmOut.MessageText = "退款信息有误!";
                            return ParmOut;
                        }

                        // The wait form performs the refund. The barcode and order number from the
                        // memo are copied into its RetParam so the result Memo and payway mapping
                        // reuse the sale's values.
                        type = "02";
                        FrmWaitFlb187 fw = new FrmWaitFlb187(input, "");
                        fw.ShowDialog();
                        retModel = fw.Ret;
                        retModel.parCode = barCodeType;
                        retModel.orderNo_SX = orderNo1;
                    }

                    break;
                case "P":
                    ParmOut.TransType = TransType.PrintLast;
                    // With a reference, its first six characters, left-padded with zeros when
                    // shorter, select a specific receipt ("91"). Without one, "90" reprints the
                    // last receipt with trace "000000".
                    if (input.ReferenceNo.Length > 0) //打印当前交易
                    {
                        // A reference of "123" becomes "000123" and one of "1234567" becomes
                        // "123456". Code "91" then prints that trace.
                        ls_voucher = input.ReferenceNo.PadLeft(6, '0').Substring(0, 6);
                        stPosMessage.szTransType = "91";
                    }
                    else
                    {
                        ls_voucher = "000000";
                        stPosMessage.szTransType = "90";
                    }
                    //打印最后一笔交易签购单
                    stPosMessage.szPosAppType = "1";
                    stPosMessage.cPrintType = "1";
                    // Print, sign-in, settle, query and link check send zero amount and blank
                    // original-transaction fields. Only the transaction code and, for print, the
                    // trace differ.
                    stPosMessage.szAmount = "".PadLeft(12, '0');
                    stPosMessage.szOriTransDate = (string.Empty).PadRight(4, ' ');
                    stPosMessage.szOriTraceNo = ls_voucher.PadLeft(6, '0');
                    stPosMessage.szOriSysNo = "".PadRight(12, ' ');
                    stPosMessage.szOriAuthNo = "".PadLeft(6, ' ');
                    stPosMessage.szPosId = ls_posid;
                    stPosMessage.szOperId = ls_operid;
                    stPosMessage.szRsv = "".PadRight(50, ' ');
                    break;
                case "A": //签到
                    ParmOut.TransType = TransType.SignIn;
                    stPosMessage.szTransType = "01";
                    stPosMessage.szPosAppType = "1";
                    stPosMessage.cPrintType = "1";
                    stPosMessage.szAmount = "".PadLeft(12, '0');
                    stPosMessage.szOriTransDate = (string.Empty).PadRight(4, ' ');
                    stPosMessage.szOriTraceNo = "".PadLeft(6, '0');
                    stPosMessage.szOriSysNo = "".PadRight(12, ' ');
                    stPosMessage.szOriAuthNo = "".PadLeft(6, ' ');
                    stPosMessage.szPosId = ls_posid;
                    stPosMessage.szOperId = ls_operid;
                    stPosMessage.szRsv = "".PadRight(50, ' ');
                    break;
                case "0":  //结算
                    ParmOut.TransType = TransType.Settle;
                    stPosMessage.szTransType = "03";
                    stPosMessage.szPosAppType = "1";
                    stPosMessage.cPrintType = "1";
                    stPosMessage.szAmount = "".PadLeft(12, '0');
                    stPosMessage.szOriTransDate = (string.Empty).PadRight(4, ' ');
                    stPosMessage.szOriTraceNo = "".PadLeft(6, '0');
                    stPosMessage.szOriSysNo = "".PadRight(12, ' ');
                    stPosMessage.szOriAuthNo = "".PadLeft(6, ' ');
                    stPosMessage.szPosId = ls_posid;
                    stPosMessage.szOperId = ls_operid;
                    stPosMessage.szRsv = "".PadRight(50, ' ');
                    break;
                case "Q": //签到检查
                    ParmOut.TransType = TransType.Query;
                    stPosMessage.szTransType = "04";
                    stPosMessage.szPosAppType = "1";
                    stPosMessage.cPrintType = "1";
                    stPosMessage.szAmount = "".PadLeft(12, '0');
                    stPosMessage.szOriTransDate = (string.Empty).PadRight(4, ' ');
                    stPosMessage.szOriTraceNo = "".PadLeft(6, '0');
                    stPosMessage.szOriSysNo = "".PadRight(12, ' ');
                    stPosMessage.szOriAuthNo = "".PadLeft(6, ' ');
                    stPosMessage.szPosId = ls_posid;
                    stPosMessage.szOperId = ls_operid;
                    stPosMessage.szRsv = "".PadRight(50, ' ');
                    break;
                case "L": //签到状态
                    ParmOut.TransType = TransType.CheckLink;
                    stPosMessage.szTransType = "53";
                    stPosMessage.szPosAppType = "1";
                    stPosMessage.cPrintType = "1";
                    stPosMessage.szAmount = "".PadLeft(12, '0');
                    stPosMessage.szOriTransDate = (string.Empty).PadRight(4, ' ');
                    stPosMessage.szOriTraceNo = "".PadLeft(6, '0');
                    stPosMessage.szOriSysNo = "".PadRight(12, ' ');
                    stPosMessage.szOriAuthNo = "".PadLeft(6, ' ');
                    stPosMessage.szPosId = ls_posid;
                    stPosMessage.szOperId = ls_operid;
                    stPosMessage.szRsv = "".PadRight(50, ' ');
                    break;
                default:
                    ParmOut.MessageText = "没有此交易类型";
                    return ParmOut;
            }

            // Only type "01" calls the native library. The scan-code forms have already finished,
            // so "02" goes straight to reading retModel.
            if (type == "01")
            {
                //初始化
                ls_str_out = new System.Text.StringBuilder(Util.Space(3000));

                try
                {
                    // Deleting the old receipt first keeps a failed trade from leaving the
                    // previous transaction's receipt in place. PrintFile is set only after a new
                    // receipt is written.
                    if (System.IO.File.Exists(ls_filename))
                    {
                        System.IO.File.Delete(ls_filename);
                    }
           
                    int ret1 = 0;
                    
                    //发交易
                    ls_tr = stPosMessage.szTransType+ stPosMessage.szPosAppType+stPosMessage.cPrintType+stPosMessage.szAmount+stPosMessage.szOriTransDate+
                                      stPosMessage.szOriTraceNo+stPosMessage.szOriSysNo+stPosMessage.szOriAuthNo+stPosMessage.szPosId+stPosMessage.szOperId+
                                      stPosMessage.szRsv;
                    GLog.WriteLog("传入参数："+ls_tr);
                    ret1 = psjrDoTradeSingle(ls_cfg, ls_tr, ls_str_out);
                    GLog.WriteLog("传出参数：" + ls_str_out.ToString());
                    // A non-zero return means the trade did not complete. The code is mapped to a
                    // message and Response stays 0.
                    if (ret1 != 0)
                    {
                        string str;
                        if (ret1 == 1)
                        {
                            str = "入参问题，参数解析失败，检查参数格式";
                        }
                        else if (ret1 == 3)
                        {
                            str = "入参问题，参数为NULL";
                        }
                        else if (ret1 == 5)
                        {
                            str = "初始化失败，检查文件路径或串口配置";
                        }
                        else if (ret1 == -5)
                        {
                            str = "当笔交易未完成，不能进行下一笔交易";
                        }
                        else if (ret1 == -201)
                        {
                            str = "串口初始化失败，检查串口配置";
                        }
                        else if (ret1 == -303)
                        {
                            str = "银行前置网络初始化失败";
                        }
                        else if (ret1 == -901)
                        {
                            str = "握手失败";
                        }
                        else if (ret1 == -999)
                        {
                            str = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";
                        }
                        else
                        {
                            str = "系统错误，保存comf.log日志文件，联系相关人员";
                        }

                        ParmOut.MessageText = ("交易失败，响应码：" + ret1.ToString() + ": " + str);
                        return ParmOut;
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }


                // The reply is converted to GB2312 bytes before slicing because the offsets count
                // bytes, and Chinese text in fields such as the merchant or bank name takes two
                // bytes per character.
                Encoding gb2312 = Encoding.GetEncoding("GB2312");
                Byte[] encoded = gb2312.GetBytes(ls_str_out.ToString());
                // The offsets are pRsp's field widths summed in order. The result code starts
                // after 1+1+8+8+2+50+12+19+1+4+6+6+6+40+15+8+8+6+6+12+11+20+3+1 = 254 bytes.
                String retCode = gb2312.GetString(encoded, 254, 2);
                GLog.WriteLog("返回码："+retCode);
                if (retCode == "00")
                {
                    // Sale, void, refund, print and settle replies carry card data and receipt
                    // text. Sign-in, query and link check succeed with empty fields.
                    if (ls_transType == "C" || ls_transType == "D" ||
                        ls_transType == "R" || ls_transType == "P" || ls_transType == "0")
                    {
                        //打印凭条
                        

                        String cardNo = gb2312.GetString(encoded, 82, 19).Trim();
                        // An empty card number is replaced with twenty 9s, the same placeholder
                        // the scan-code route reports.
                        if(cardNo.Length == 0)
                        {
                            cardNo = "99999999999999999999";
                        }
                        // Per pRsp, the card number starts at byte 82, the card type at 101, the
                        // trace at 112, the date at 187 and the system number at 207.
                        String traceNo = gb2312.GetString(encoded, 112, 6);
                        String sysNo = gb2312.GetString(encoded, 207, 12);
                        String transDate = gb2312.GetString(encoded, 187, 8);
                        String cardType = gb2312.GetString(encoded, 101, 1);
                        ParmOut.Response = 1;
                        ParmOut.CardNo = cardNo;
                        ParmOut.Amount = input.Amount;
                        ParmOut.ReferenceNo = traceNo;
                        ParmOut.OperID = input.OperID;
                        ParmOut.OperName = input.OperName;
                        // This five-part Memo is what the refund branch splits later, with type
                        // "01" as the fifth part selecting the card refund path. ReferenceNo gets
                        // the trace, whose first six characters a same-day void sends.
                        ParmOut.Memo = traceNo+"/"+sysNo+"/"+transDate+"/"+cardType+"/"+type;
                        ParmOut.MessageText = "";
                        // The receipt text starts at byte 296, just after the 40-byte szRspMsg
                        // that ends pRsp. PrintFile is set only if the file write succeeds.
                        if (WritePrintFiles(input, gb2312.GetString(encoded,296, encoded.Length-296)))
                        {
                            ParmOut.PrintFile = ls_filename;
                        }
                    }
                    else
                    {
                        ParmOut.Response = 1;
                        ParmOut.CardNo = "";
                        ParmOut.Amount = 0;
                        ParmOut.ReferenceNo = "";
                        ParmOut.PrintFile = "";
                        ParmOut.OperID = input.OperID;
                        ParmOut.OperName = input.OperName;
                        ParmOut.Memo = "";
                        ParmOut.MessageText = ""; 
                    }

                }
                else
                {
                    // The failure message shows the two-byte result code and the 40-byte szRspMsg
                    // found at byte 256.
                    ParmOut.MessageText = "交易失败，响应码：" + retCode + ",详细信息如下:\r\n" + gb2312.GetString(encoded, 256, 40).Trim();
                }

            }
            else
            {
                // On the scan route, status "02" from the form marks success for both sale and
                // refund.
                if(retModel.status == "02")
                {
                    // amt goes through SISString.TryInt and SISString.TryStr before it becomes the
                    // third Memo part.
                    string amt = SISString.TryStr(SISString.TryInt(input.Amount));
                    ParmOut.Response = 1;
                    ParmOut.CardNo = "99999999999999999999";
                    ParmOut.Amount = input.Amount;
                    ParmOut.ReferenceNo = string.IsNullOrEmpty(retModel.orderNo_SX) ? string.Empty : retModel.orderNo_SX;
                    ParmOut.OperID = input.OperID;
                    ParmOut.OperName = input.OperName;
                    // This four-part Memo ends in "02", which is exactly what the scan-code refund
                    // branch checks before refunding.
                    ParmOut.Memo = retModel.parCode+"/"+retModel.orderNo_SX+"/"+amt+"/"+type;
                    // A scan-code refund keeps the Cancel type set at the top of the refund
                    // branch, so it gets the refund text.
                    ParmOut.MessageText = ParmOut.TransType == TransType.Pay ? "付款成功！" : "退款成功！";
                    if (!string.IsNullOrEmpty(retModel.parCode.Trim()))
                    {
                        // Util.confirmPayType classifies the barcode. Any result other than the
                        // two named wallets falls back to YL4.
                        string payTypeStr = Util.confirmPayType(retModel.parCode);
                        if (payTypeStr == "支付宝")
                        {
                            ParmOut.payway = UnionPayType.YL2;
                            ParmOut.payname = "银联|支付宝";
                        }
                        else if (payTypeStr == "微信")
                        {
                            ParmOut.payway = UnionPayType.YL3;
                            ParmOut.payname = "银联|微信";
                        }
                        else
                        {
                            ParmOut.payway = UnionPayType.YL4;
                            ParmOut.payname = "银联|银联码";
                        }
                    }
                }
                else
                {
                    // Any other status passes the form's message through with Response 0.
                    ParmOut.MessageText = retModel.Msg;
                }
            }

            return ParmOut;
        }

        /// <summary>
        /// Writes the receipt as GB2312 bytes to BankPrint.txt in the working directory. Any
        /// exception is logged and turned into false, so CallMeth leaves PrintFile unset.
        /// </summary>
        private bool WritePrintFiles(BankParm input, string strPrint)
        {
           
            try
            {
                GLog.WriteLog("获取小票内容：" + strPrint);
                string strPrintLine = "\r\n\r\n";
                strPrintLine = strPrint;
                // FileMode.Create truncates an existing file and OpenOrCreate makes a new one, so
                // the file holds only this receipt.
                FileStream file = ((!File.Exists("BankPrint.txt")) ? File.Open("BankPrint.txt", FileMode.OpenOrCreate) : File.Open("BankPrint.txt", FileMode.Create));
                Byte[] buffer = Encoding.GetEncoding("GB2312").GetBytes(strPrintLine);
                file.Write(buffer, 0, buffer.Length);
                file.Flush();
                file.Close();
                file.Dispose();
            }
            catch (Exception ex)
            {
                GLog.WriteLog(ex.Message);
                return false;
            }
            return true;
        }

        ///// <summary>
        ///// 交易请求结构体
        ///// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 0, CharSet = CharSet.Ansi)]
        public struct pReq
        {
            /// <summary>
            /// CallMeth joins these strings in this order, so each SizeConst (110 characters in
            /// total) is the width its value must be padded to.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string szTransType;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string szPosAppType;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string cPrintType;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string szAmount;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string szOriTransDate;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szOriTraceNo;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string szOriSysNo;
         
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szOriAuthNo;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string szPosId;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string szOperId;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string szRsv;
        }

        ///// <summary>
        ///// 交易响应结构体
        ///// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 0, CharSet = CharSet.Ansi)]
        public struct pRsp
        {
            /// <summary>
            /// CallMeth does not marshal into pRsp. Summing its SizeConst widths in order gives the
            /// byte offsets CallMeth slices, such as 82 for szCardNo, 254 for szResult and 296
            /// after szRspMsg.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public char[] szPosAppType;
            
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public char[] cPrintType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] szPosId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] szOperId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] szTransType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] szRsv;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] szAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] szCardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public char[] szCardType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] szCardValid;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] szBatchNum;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] szTraceNum;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] szOldTraceNum;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] szMerchantName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] szMerchant;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] szTermId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] szTransDate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] szTransTime;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] szAuthNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] szSysNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public char[] szLogo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] szBankName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] szCrdIdx;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public char[] OfflineFlag;

            /// <summary>
            /// These two bytes, at offsets 254 and 255, are the result code CallMeth compares with
            /// "00".
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] szResult;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] szRspMsg;
        }
    }
}
