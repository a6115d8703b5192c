/*
 * Bank209 connects one payment back end to two native Windows libraries: a QR-code client reached
 * through QrCodeTranMain and a card terminal client reached through misposTrans. Request turns the
 * caller's TransType into a one-letter code and hands it to CallMeth. CallMeth picks the channel,
 * fills the matching input struct, calls that library, and copies the reply into a BankParm. It
 * takes the channel from the tail of Memo for refunds and cancels, fixes it to QR for single-order
 * query, and otherwise asks the cashier in a dialog. The Memo written on success carries the
 * channel code and the keys that a later refund or cancel reads back, so the write format and the
 * read format must stay in step. The nested structs mirror the native layouts field by field, and
 * their order and sizes decide what the libraries see.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BankUtil;
using System.Runtime.InteropServices;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 工商银行聚合扫码支付 TrustPayBank
    /// </summary>
    public class Bank209 : BankBase
    {
        public Bank209() : base()
        {
            // BankCode "209" and BankName identify this implementation; NeedRefNo is turned off
            // for it.
            BankCode = "209";//银联扫码支付 
            BankName = "工银二维码聚合支付";
            this.NeedRefNo = false;
        }
        /// <summary>
        /// Maps each supported TransType to the one-letter code CallMeth switches on: Pay to C,
        /// Return and Cancel both to R, Query to I, SignIn to A, both reprint kinds to P, Settle to
        /// 0 and QueryLast to M. For R, CallMeth decides which of the two types to report. Any
        /// other type returns a BankParm carrying only a message, without touching either library.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay://消费
                    return CallMeth(input, "C");
                case TransType.Return://退货
                case TransType.Cancel://撤销
                    return CallMeth(input, "R");
                case TransType.Query://查询
                    return CallMeth(input, "I");
                case TransType.SignIn://签到
                    return CallMeth(input, "A");
                case TransType.PrintLast://重印上一笔
                case TransType.PrintTheTrans://重印指定交易
                    return CallMeth(input, "P");
                case TransType.Settle://结算
                    return CallMeth(input, "0");
                case TransType.QueryLast://二维码交易单笔查询
                    return CallMeth(input, "M");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Binds the QR client entry point from a fixed absolute path, with ANSI strings and
        /// stdcall. Both structs go by reference, so the library reads QRCODE_IN and fills
        /// QRCODE_OUT. CallMeth judges the outcome from return_code in the output struct, not from
        /// the returned uint.
        /// </summary>
        [DllImport("C:\\QrCode\\QrCodeClient.dll", EntryPoint = "QrCodeTranMain", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint QrCodeTranMain( ref QRCODE_IN str_input,  ref QRCODE_OUT str_output);

        /// <summary>
        /// Binds the card terminal entry point the same way from its own fixed path; CallMeth reads
        /// the outcome from RspCode in MIS_POS_RESTR, not from the returned value.
        /// </summary>
        [DllImport(@"C:\gmc\KeeperClient.dll", EntryPoint = "misposTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern UInt32 misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);
       
        /// <summary>  
        /// 掉方法 
        /// </summary>  
        /// <param name="input">入参</param>  
        /// <param name="ls_transType">交易方式</param> 
        /// <returns></returns>  
        public BankParm CallMeth(BankParm input,string ls_transType)
        {
            // Receipt file path returned in PrintFile; the branches below reset it to the QR
            // client's file or the card client's file, depending on the chosen channel.
            string pr_transfiles = @"C:\gmc\ICBCPRTTKT.txt";//打印小票文件
            BankParm result = new BankParm();
            QRCODE_IN QRIN = new QRCODE_IN();
            MIS_POS_STR misIn = new MIS_POS_STR();
            MIS_POS_RESTR misOut = new MIS_POS_RESTR();
            // Channel selector for the rest of the method: "01" sends QRIN to QrCodeTranMain and
            // "02" sends misIn to misposTrans. Any other value, including this starting "00",
            // skips both calls and returns result as the switch left it.
            string QROrPOS = "00";      //默认为POS交易,01为二维码交易,02为POS银行卡交易
            // For the D and R codes the cashier is not asked; the channel is the last two
            // characters of input.Memo. Both success branches end the Memo with that code, e.g. a
            // Memo of "ref/date/term/02" selects the card path.
            if ( ls_transType == "D" || ls_transType == "R")//消费 退货 撤销
            {
                QROrPOS = GetLastStr(input.Memo, 2);//从memo域截取交易方式 QROrPOS
                if(QROrPOS =="01")
                {
                    pr_transfiles = @"C:\QrCode\QrPay.txt";//打印小票文件
                }
                else if(QROrPOS=="02")
                {
                    pr_transfiles = @"C:\gmc\ICBCPRTTKT.txt";//打印小票文件
                }
            }
            else if(ls_transType=="M") //查询
            {
                // Single-order query always uses the QR client, which looks up the order by
                // input.ReferenceNo in the switch below.
                QROrPOS = "01";
                pr_transfiles = @"C:\QrCode\QrPay.txt";//打印小票文件
            }
            else//签到   小票重印   结算
            {
                // Every other code (C, I, A, P and 0) asks the cashier to pick the channel in a
                // modal dialog; bankNo is read after ShowDialog returns and before Dispose.
                FrmBankchoose064 pswForm = new FrmBankchoose064();
                pswForm.ShowDialog();
                string bankno = pswForm.bankNo;
                pswForm.Dispose();
                // A null or empty choice ends the call here with a cancel message, and neither
                // library is called.
                if (string.IsNullOrEmpty(bankno))
                {
                    MessageBox.Show("未选择交易方式！");
                    result.MessageText = "收银员取消交易!";
                    return result;
                }

                // The exact text "银行卡01" selects the card terminal. A value starting with "POS"
                // selects the QR client, and any other value leaves QROrPOS at "00".
                if (bankno == "银行卡01")
                {
                    QROrPOS = "02";
                    pr_transfiles = @"C:\gmc\ICBCPRTTKT.txt";//打印小票文件
                }
                else if (bankno.Substring(0, 3) == "POS")
                {
                    // The text after the first '/' becomes the QR code content, e.g. "POS/abc"
                    // gives qr_code "abc".
                    string[] bn = bankno.Split('/');
                    QROrPOS = "01";
                    QRIN.qr_code = bn[1];
                    pr_transfiles = @"C:\QrCode\QrPay.txt";//打印小票文件
                }
            }
           string ls_response = string.Empty;
            string ls_amount = string.Empty;
            // Twelve zeros by default; the QR sale branch overwrites it with the padded amount.
            string cardno = "".PadRight(12, '0');

            // Each ID string is the trimmed value followed by the same value right-aligned in 20
            // characters. For example, PosID "P01" gives "P01", then 17 spaces, then "P01", which
            // is 23 characters. Only the card path copies these strings into misIn.
            string platId = input.PosID.Trim() + input.PosID.Trim().PadLeft(20);
            string operId = input.OperID.Trim() + input.OperID.Trim().PadLeft(20);

            if (QROrPOS == "02")//POS支付
            {
                // Response is set to 0 up front, so every early return on the card path reports
                // failure; it becomes 1 only after RspCode "00".
                result.Response = 0;
                misIn.platId = new char[20];
                misIn.platId = platId.PadRight(20, ' ').ToCharArray();
                misIn.operId = new char[20];
                misIn.operId = operId.PadRight(20, ' ').ToCharArray();
            }

            // The current local time as 14 digits in yyyyMMddHHmmss order, built field by field
            // with two-digit zero padding.
            string ls_starttime =DateTime.Now.Year.ToString()+ DateTime.Now.Month.ToString().PadLeft(2, '0')+ DateTime.Now.Day.ToString().PadLeft(2, '0') +
                DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            
            // Fills the request for the chosen channel, one case per code. QR cases write QRIN
            // string fields, card cases write misIn char arrays, and each case also sets
            // result.TransType. An unknown code returns here before any library call.
            switch (ls_transType)
            {
                case "C":
                    {
                        if (QROrPOS == "01")//二维码支付
                        {
                            QRIN.transtype = "01";//交易类型xx：01-消费（必填）,03-退货（必填）,05-撤销（必填）
                            result.TransType = TransType.Pay;
                            // The amount is converted to minor units: it is multiplied by 100,
                            // made an int by Convert.ToInt32 and left-padded to 12 digits, e.g.
                            // 12.34 gives "000000001234". The second PadLeft on the next line
                            // leaves it unchanged.
                            cardno = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//支付金额
                            QRIN.order_amt = cardno.PadLeft(12, '0');//交易金额（必填）交易金额
                            QRIN.platId = input.PosID.PadRight(20, ' ');//OCX备注域结构体
                            QRIN.operId = input.OperID.PadRight(20, ' ');//OCX备注域结构体

                            // The merchant order number reads the clock twice, as yyyyMMddHH and
                            // then HHmmssffff. The result is 20 digits with the hour appearing
                            // twice.
                            QRIN.out_trade_no = $"{DateTime.Now.ToString("yyyyMMddHH")}{DateTime.Now.ToString("HHmmssffff")}";//支付平台单号（必填）唯一商户一次交易的流水号 yyyyMMddHHmmsssss+4位流水

                            result.TransType = TransType.Pay;
                        }
                        else if (QROrPOS == "02")//POS银行卡支付
                        {
                            result.TransType =  TransType.Pay;
                            // A card sale sends transaction type "05" with the same 12-digit
                            // minor-unit amount.
                            ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//支付金额
                            misIn.transType = "05".ToCharArray();//交易类型
                            misIn.transAmount = ls_amount.ToCharArray();
                        }
                    }
                    break;
                case "D"://消费
                case "R"://退款
                    {
                        if (QROrPOS == "01")
                        {
                            if (input.Memo.Length > 0)
                            {
                                // A QR sale writes the Memo "channel name/order number/01", so
                                // ss[1] is the original out_trade_no. A Memo without '/' or an
                                // empty Memo is rejected below without calling the library.
                                string[] ss = input.Memo.Split('/');
                                if (ss.Length > 1)//退货
                                {
                                    // QR refunds always go as type "03" and are reported as
                                    // TransType.Cancel, whether the caller asked for Return or
                                    // Cancel. reject_no is a fresh 20-digit number built the same
                                    // way as the sale's order number.
                                    QRIN.transtype = "03";//交易类型xx：01-消费（必填）,03-退货（必填）,05-撤销（必填）
                                    QRIN.reject_no = $"{DateTime.Now.ToString("yyyyMMddHH")}{DateTime.Now.ToString("HHmmssffff")}";//退款平台订单号（必填）退款平台单号最多50位，CUST-TRADENO-RF01 OCX原交易流水号_00000001
                                    QRIN.order_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//交易金额（必填）交易金额
                                    QRIN.out_trade_no = ss[1];//支付平台单号（必填）唯一商户一次交易的流水号
                                    QRIN.platId = input.PosID.PadRight(20, ' ');//OCX备注域结构体
                                    QRIN.operId = input.OperID.PadRight(20, ' ');//OCX备注域结构体
                                    result.TransType = TransType.Cancel;
                                }
                                else
                                {
                                    result.Response = 0;
                                    result.MessageText = "Memo信息有误";
                                    return result;
                                }
                            }
                            else
                            {
                                result.Response = 0;
                                result.MessageText = "Memo信息有误";
                                return result;
                            }
                        }
                        else if (QROrPOS == "02")//POS撤销交易
                        {
                            result.TransType = TransType.Cancel;
                            DateTime now_date = DateTime.Now.Date;
                            DateTime old_date = input.OperDate.Date;
                            // Because old_date comes from .Date, the six time digits of
                            // ls_response are always "000000".
                            ls_response = $"{old_date.Year}{old_date.Month.ToString().PadLeft(2, '0')}{old_date.Day.ToString().PadLeft(2, '0')}" +
                            $"{old_date.Hour.ToString().PadLeft(2, '0')}{old_date.Minute.ToString().PadLeft(2, '0')}{old_date.Second.ToString().PadLeft(2, '0')}";
                            // Card refunds choose by the calendar days between today and
                            // input.OperDate. A gap of 0 is a same-day cancel; any other gap is a
                            // return that also sends the original terminal id. Both send type
                            // "04".
                            TimeSpan DateGap = (now_date - old_date);
                            int GapNum = DateGap.Days;//两个日期相差天数
                            ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//支付金额
                            // Example: with OperDate yesterday at 23:50 and now today at 00:10,
                            // the gap is 1 day, so the request is a return even though only 20
                            // minutes passed. A negative gap also goes to the return branch.
                            if (GapNum >= 0 && GapNum < 1)
                            {
                                result.TransType = TransType.Cancel;
                                misIn.transType = "04".ToCharArray();//交易类型
                                misIn.transAmount = ls_amount.ToCharArray();
                                if (input.Memo.Length > 0)
                                {
                                    // Memo here is in the card success format
                                    // "reference/date/terminal/02". Memos[0] becomes ReferNo and
                                    // Memos[1] becomes TransDate, each right-padded to its
                                    // 8-character field.
                                    string[] Memos = input.Memo.Split('/');
                                    misIn.ReferNo = Memos[0].ToString().PadRight(8, ' ').ToCharArray();
                                    misIn.TransDate = Memos[1].ToString().PadRight(8, ' ').ToCharArray();
                                }
                                else
                                {
                                    result.MessageText = "请确认您是否输入有误!";
                                    return result;
                                }
                            }
                            else
                            {
                                result.TransType = TransType.Return;
                                misIn.transType = "04".ToCharArray();//交易类型
                                misIn.transAmount = ls_amount.ToCharArray();
                                if (input.Memo.Length > 0)
                                {
                                    string[] Memos = input.Memo.Split('/');
                                    misIn.ReferNo = Memos[0].ToString().PadRight(8, ' ').ToCharArray();
                                    misIn.TransDate = Memos[1].ToString().PadRight(8, ' ').ToCharArray();
                                    // Only the return branch sends Memos[2], the terminal id
                                    // written after a card success, padded to its 15-character
                                    // field.
                                    misIn.TerminalId = Memos[2].ToString().PadRight(15, ' ').ToCharArray();
                                }
                                else
                                {
                                    result.MessageText = "请确认您是否输入有误!";
                                    return result;
                                }
                            }
                            
                        }
                    }
                    break;
                case "I":
                    {
                        result.TransType = TransType.Query;
                        // Query sets only the card transaction type "10"; this case fills nothing
                        // in QRIN.
                        misIn.transType = "10".ToCharArray();//交易类型
                    }
                    break;
                case "M":
                    {
                        result.TransType = TransType.Query;
                        // Single-order QR query uses type "02" and pads the caller's reference
                        // number to the 50 characters of out_trade_no.
                        QRIN.transtype = "02";//交易类型xx：01-消费（必填）,03-退货（必填）,05-撤销（必填）
                        QRIN.out_trade_no = input.ReferenceNo.PadRight(50, ' ');//支付平台单号（必填）唯一商户一次交易的流水号
                    }
                    break;
                case "0"://结算
                    {
                        result.TransType = TransType.Settle;
                        // Settlement sends card type "15" and fills no other field.
                        misIn.transType = "15".ToCharArray();//交易类型
                    }
                    break;
                case "P":
                    {
                        result.TransType = TransType.PrintLast;
                        misIn.transType = "13".ToCharArray();//交易类型
                        // The reference number is passed only when one is given. It is padded to
                        // eight characters before Substring(0,8) takes them.
                        if(input.ReferenceNo.Length>0)
                            misIn.ReferNo = input.ReferenceNo.PadRight(8, ' ').Substring(0,8).ToCharArray();//原交易参考号
                    }
                    break;
                case "A":
                    {
                        result.TransType = TransType.Query;
                        // Sign-in sends card type "09", and its result is labelled
                        // TransType.Query.
                        misIn.transType = "09".ToCharArray();//交易类型
                    }
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }

            if (QROrPOS == "01")
            {
                #region 二维码支付
                QRCODE_OUT QROUT = new QRCODE_OUT();
                try
                {
                    // Any receipt left at the print path is removed before the call, so the file
                    // present afterwards cannot be one from an earlier transaction.
                    if (File.Exists(pr_transfiles))
                    {
                        File.Delete(pr_transfiles);
                    }

                    //工行二维码的请求和返回
                    GLog.GetTData(QRIN,"传入数据:");
                    // GLog.GetTData logs the struct before and after the call, so both the request
                    // and the raw reply reach the log.
                    uint hRe = QrCodeTranMain(ref QRIN, ref QROUT);
                    GLog.GetTData(QROUT, "传出数据:");
                }
                catch (Exception ex)
                {
                    // A failure to load or call the library, such as a missing DLL, a missing
                    // entry point or a marshaling error, lands here. The exception text is
                    // returned, and Response is not set on this path.
                    GLog.WriteLog("银联接口异常，" + ex.Message);
                    result.MessageText = "银联接口异常，" + ex.Message;
                    return result;
                }
                // Only return_code "00" counts as success; any other code returns error_msg with
                // Response 0.
                if (QROUT.return_code.Trim() == "00")
                {
                    // Sale and refund replies fill the card number, amount and keys. Every other
                    // successful QR reply falls to the else branch and gets placeholders.
                    if (( ls_transType == "C" || ls_transType == "R"))
                    {
                        string cardnumber = QROUT.card_no;
                        // An empty card number becomes 19 nines and a longer one is cut to 20
                        // characters, so CardNo is not blank on success.
                        if (cardnumber.Trim().Length == 0) cardnumber = "9999999999999999999";
                        if (cardnumber.Trim().Length >= 20) cardnumber = cardnumber.Trim().Substring(0, 20);
                        string ls_cardnoauth = QROUT.total_amt.Trim();
                        string ls_refenceno = QROUT.order_id.Trim();
                        string t_BatchCode = QROUT.out_trade_no.Trim();
                        string ls_type = QROUT.channel.Trim();
                        // Channel codes 91, 92, 93 and 99 each set a display name, a payway (YL3,
                        // YL2, YL4, YL5) and a payname. An unlisted code keeps the raw code as the
                        // name and leaves payway and payname unset.
                        switch (ls_type)
                        {
                            case "91":
                                ls_type = "微信";
                                result.payway = UnionPayType.YL3;
                                result.payname = "银联|微信";
                                break;
                            case "92":
                                ls_type = "支付宝";
                                result.payway = UnionPayType.YL2;
                                result.payname = "银联|支付宝";
                                break;
                            case "93":
                                ls_type = "银联二维码";
                                result.payway = UnionPayType.YL4;
                                result.payname = "银联|银联码";
                                break;
                            case "99":
                                ls_type = "工银二维码";
                                result.payway = UnionPayType.YL5;
                                result.payname = "银联|工银二维码";
                                break;
                            default:
                                break;
                        }

                        // A later refund splits this Memo "name/out_trade_no/01": ss[1] is read as
                        // the order number, and the last two characters send it to the QR channel
                        // again. Changing this format changes what refunds of these sales send.
                        string ls_other = ls_type.Trim() + "/" + t_BatchCode.Trim() + "/" + QROrPOS;//备注多返回
                        result.Response = 1;
                        result.CardNo = cardnumber.Trim();
                        result.MerchantNo = QROUT.mer_id.Trim(); //返回商户编号
                        // total_amt is in minor units, so "000000001234" becomes 12.34. A whole
                        // number divided by 100 already has two decimals, so the rounding mode
                        // does not change the value.
                        result.Amount = Math.Round(Convert.ToDecimal(ls_cardnoauth.Trim()) / 100, 2, MidpointRounding.AwayFromZero);
                        result.ReferenceNo = ls_refenceno.Trim();
                        result.OperDate = input.OperDate;
                        result.PrintFile = pr_transfiles;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = ls_other;
                        result.MessageText = "";
                    }
                    else
                    {
                        // Placeholder success for other QR replies, such as single-order query:
                        // the card is 19 nines, the amount is 0, and the reference and Memo are
                        // empty.
                        result.Response = 1;
                        result.CardNo = "9999999999999999999";
                        result.Amount = 0;
                        result.ReferenceNo = "";
                        result.PrintFile = pr_transfiles;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = "";
                        result.MessageText = "";

                    }
                }
                else
                {
                    result.Response = 0;
                    result.MessageText = QROUT.error_msg.Trim().Trim();
                    return result;
                }
                #endregion
            }
            else if (QROrPOS == "02")
            {
                #region POS交易
                try
                {
                    // As on the QR path, the old receipt is deleted first so the file returned in
                    // PrintFile comes from this call.
                    if (File.Exists(pr_transfiles))
                    {
                        File.Delete(pr_transfiles);
                    }

                    //ICBC的请求和返回
                    GLog.GetTData(misIn, "传入数据:");
                    UInt32 hReturn = misposTrans(ref misIn, ref misOut);
                    GLog.GetTData(misOut, "传出数据:");
                }
                catch (Exception ex)
                {
                    // A failure to load or call the library returns the exception text, with
                    // Response still 0 from the start of the card path.
                    string msg = "连接银联pos失败:" + ex.Message;
                    result.MessageText = msg;
                    return result;
                }
                // The reply arrays are fixed-length and NUL-filled, so each one is turned into a
                // string and stripped of trailing NULs and spaces before use.
                string s = new string(misOut.RspMessage);
                string message = s.TrimEnd('\0').Trim();
                GLog.WriteLog(message.ToString());
                string checkCode = new string(misOut.RspCode);
                string transCheckCode = checkCode.TrimEnd('\0').Trim();

                // returnbank.txt in the startup folder ends up holding only this reply's message
                // with a fixed suffix. WriteAllText overwrites an existing file, so both branches
                // produce the same file.
                if (File.Exists(System.Windows.Forms.Application.StartupPath+ "\\returnbank.txt"))
                {
                    File.Delete(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt");
                    File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", message + "----示例公司建行测试日志");

                }
                else
                {
                    File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", message + "----示例公司建行测试日志");
                }

                // RspCode "00" is success; any other code returns the code joined with the message
                // text, and Response stays 0.
                if (transCheckCode == "00")
                {


                    // Sale, cancel and return replies fill the card data. Query, sign-in,
                    // settlement and reprint replies get placeholders in the else branch.
                    if (( ls_transType == "C" || ls_transType == "D" || ls_transType=="R") )
                    {

                        string cardnumber = new string(misOut.CardNo).TrimEnd('\0').Trim();
                        // The amount comes from misIn.transAmount, the amount this request sent,
                        // not from the reply. An empty field counts as twelve zeros, which is
                        // 0.00.
                        string ls_cardnoauth = new string(misIn.transAmount);
                        string ls_cardnonew = ls_cardnoauth.TrimEnd('\0').Trim(); //支付宝实收金额
                        if (ls_cardnonew.Trim() == "") ls_cardnonew = "000000000000";
                        string ls_refenceno = new string(misOut.ReferNo);
                        // The reference is right-padded with '0' to 8 characters, e.g. "1234"
                        // becomes "12340000".
                        string ls_referencenonew = ls_refenceno.TrimEnd('\0').Trim().PadRight(8, '0');
                        string ls_date = new string(misOut.transdate);
                        string ls_datenonew = ls_date.TrimEnd('\0').Trim();
                        string ls_termid= new string(misOut.TerminalId);
                        string ls_termidnonew = ls_termid.TrimEnd('\0').Trim();
                        decimal ldc_amount = 0;
                        // Math.Round uses its default midpoint rule here, which cannot matter
                        // because a whole number over 100 already has two decimals.
                        ldc_amount = Math.Round(Convert.ToDecimal(ls_cardnonew.Trim()) / 100, 2);
                        // A later card cancel or return splits this Memo
                        // "reference/date/terminal/02" into ReferNo, TransDate and TerminalId, and
                        // its tail "02" sends that request back to the card path.
                        string ls_other = ls_referencenonew + "/" + ls_datenonew + "/" + ls_termidnonew+"/" + QROrPOS;
                        result.Response = 1;
                        result.CardNo = cardnumber;
                        result.Amount = ldc_amount;
                        result.ReferenceNo = ls_referencenonew;
                        result.PrintFile = pr_transfiles;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = ls_other;
                        result.MessageText = "";
                    }
                    else
                    {

                        // Placeholder success for non-payment card replies: the card is empty, the
                        // amount is 0, and the reference and Memo are empty.
                        result.Response = 1;
                        result.CardNo = "";
                        result.Amount = 0;
                        result.ReferenceNo = "";
                        result.PrintFile = pr_transfiles;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = "";
                        result.MessageText = "";

                    }
                    
                    // Logs the BankParm handed back to the caller, after all fields are set.
                    GLog.GetTData(result, "返回产品数据:");
              
                }
                else
                {
                    result.MessageText = "交易失败，响应码："+transCheckCode + message;
                    return result;
                }
                #endregion
            }

      
            // Reached after success on either channel. It is also reached when QROrPOS is neither
            // 01 nor 02, and then result holds only what the switch set.
            return result;
        }

        /// <summary>
        /// 从指定长度开始截取字符串所有字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters when str is longer than num, otherwise str
            // unchanged: "ab/cd/02" with num 2 gives "02", and "2" gives "2". A null str throws at
            // str.Length.
            int i = 0;
            if (str.Length > num)
            {
                i = str.Length - num;
                str = str.Substring(i, num);
            }
            return str;
        }


        /// <summary> 
        /// 输出str_output，结构体名称MIS_POS_RESTR
        /// </summary>  
        public struct MIS_POS_RESTR
        {
            /// <summary>
            /// Reply filled by misposTrans. Each field is an inline fixed-size char array, so the
            /// field order and every SizeConst must match the native structure, or every later
            /// field is read from the wrong offset. CallMeth reads CardNo, ReferNo, transdate,
            /// TerminalId, RspCode and RspMessage.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;     //交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;        //卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Amount;        //交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;     //小费金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;     //交易时间
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] transdate;    //交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;       //卡有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;        //2号磁道
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;        //3号磁道
            /// <summary>
            /// The eight-character reference that the success Memo stores and a later cancel or
            /// return sends back as misIn.ReferNo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;       //参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;        //授权号
            /// <summary>
            /// Two characters; "00" is the only value CallMeth treats as success.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;       //应答码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;    //终端特征
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;    //商户编号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;  //银联商户编号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;//分期期数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;        //完整交易数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;//商户名
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;//商户名
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;//终端流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalBatchNo;//终端批次号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;      //应用标识
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] BankName;      //发卡行名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;     //交易名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;      //卡类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;     //交易明细
            /// <summary>
            /// Trimmed of NULs and spaces, this text is logged, written to returnbank.txt and added
            /// to failure messages.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;    //响应码对应的中文信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;        //备注信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] WTrace;        //微信订单号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] AIDDAT;        //45F9域，AID数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPLBL;        //50域，应用标签数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPNAM;        //50域，IC卡应用名数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] ElecTotal;    //电子券总额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SettleAmount;// 结算金额

            /**********************以下为二维码交易增加域如果需要检查请加上*************************/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;          // 二维码交易卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;          // 备注信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
            public char[] RefNum;          // ocx交易流水号
            /// <summary>
            /// platId and operId close the structure, in the same order as in MIS_POS_STR.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]// 终端开始结构体
            public char[] platId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }

        /// <summary>
        /// 传入  str_input，结构体STRUCTMISOUT
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// Request passed to misposTrans. CallMeth fills only transType, transAmount, ReferNo,
            /// TransDate, TerminalId, platId and operId, and the other arrays stay null. The order
            /// and SizeConst values must match the native layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;     //交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;        //功能码
            /// <summary>
            /// Twelve digits in minor units, left-padded with zeros. On success CallMeth reads the
            /// amount back from this request field.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;   //交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;     //小费金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;     //终端交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;    //终端流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;        //完整PAN号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;       //卡有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;        //2磁
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;        //3磁
            /// <summary>
            /// Original reference number for cancel, return and reprint; CallMeth pads it to 8
            /// characters from the Memo or from ReferenceNo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;       //原交易参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;        //原交易授权应答码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Multild;       //金额倍数器
            /// <summary>
            /// Original terminal id, sent only when a card refund is treated as a return.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;    //终端特征
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes; //分期期数，如不分期传00
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;      //原始请求App数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;

            /**********************以下为二维码交易增加域*************************/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;          // 二维码交易卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;         // 二维码商户订单号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public char[] PrnFeatureData; // 指定打印数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
            public char[] BillInfo;      //账单信息
            //---------------------以下默认不用输入
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]// 终端开始结构体
            public char[] platId;
            /// <summary>
            /// Filled on every card request from the doubled ID strings built from PosID and
            /// OperID.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }

        /// <summary>
        /// 微信支付宝二维码支付
        /// </summary>
        public struct QRCODE_IN
        {
            /// <summary>
            /// Request passed to QrCodeTranMain. Each string is an inline ANSI buffer (ByValTStr)
            /// whose SizeConst is written as text length plus one for the terminating NUL. For
            /// example, out_trade_no is 50 + 1, so the 50-character padded ReferenceNo of a query
            /// fits.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1 + 2)]
            public string transtype;                 //交易类型xx：01-消费（必填）,03-退货（必填）,05-撤销（必填）
            /// <summary>
            /// Set only when the cashier's dialog choice starts with "POS", from the text after the
            /// first '/'.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50 + 1)]
            public string qr_code;                      //二维码内容，与order_id二选一必填
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50 + 1)]
            public string out_trade_no;         //支付平台单号（必填）唯一商户一次交易的流水号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50 + 1)]
            public string order_id;                     //工行订单号，与qr_code二选一
            /// <summary>
            /// Twelve-digit minor-unit amount, as built for sales and refunds.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12 + 1)]
            public string order_amt;                   //交易金额（必填）交易金额
            /// <summary>
            /// Filled only for QR refunds, with a 20-digit clock-based number.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50 + 1)]
            public string reject_no;                   //退款平台订单号（必填）退款平台单号最多50位，CUST-TRADENO-RF01 OCX原交易流水号_00000001
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15 + 1)]
            public string mer_id;                      //商户号,当transtype为03时传入需与交易时一致，其他情况可不传
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11 + 1)]
            public string store_code;               //服务商代码 传参 拉卡拉:LKL
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8 + 1)]
            public string trade_date;                 //交易日期 格式:YYYYMMDD
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6 + 1)]
            public string trade_time;                 //交易时间 格式:HHMMSS
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 + 1)]
            public string cust_id;                       //支付平台用户标识 0-32位，传值时进行长度和数字字母检查
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 + 1)]
            public string Attach;                       //商户自定义域 支付商户自定义域，原样返回 长度0-64，传值时检查数字、字母和中文
            /// <summary>
            /// platId and operId get the raw PosID and OperID, right-padded to 20, on sales and
            /// refunds.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20 + 1)]
            public string platId;                       //OCX平台代码 支付商户自定义域，原样返回 长度0-64，传值时检查数字、字母和中文
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20 + 1)]
            public string operId;                      //收银台号或者操作员号 支付商户自定义域，原样返回 长度0-64，传值时检查数字、字母和中文
        }

        /// <summary>
        /// 二维码返回码
        /// </summary>
        public struct QRCODE_OUT
        {
            /// <summary>
            /// Reply filled by QrCodeTranMain in the same inline layout. CallMeth trims and reads
            /// return_code, error_msg, card_no, total_amt, order_id, out_trade_no, channel and
            /// mer_id.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1 + 2)]
            public string transtype;       //交易类型
            /// <summary>
            /// "00" after trimming is the only value CallMeth treats as success.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2 + 1)]
            public string return_code;     //交易返回码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13 + 1)]
            public string error_code;      //错误代码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100 + 1)]
            public string error_msg;       //错误描述信
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15 + 1)]
            public string mer_id;          //交易商户编码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19 + 1)]
            public string card_no;         //交易商户编码
            /// <summary>
            /// Minor units; CallMeth divides by 100 for result.Amount.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12 + 1)]
            public string total_amt;       //交易总金额（human_money,amount）
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12 + 1)]
            public string point_amt;       //OCX积分抵扣金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12 + 1)]
            public string ecoupon_amt;    //OCX电子优惠券金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12 + 1)]
            public string mer_disc_amt;   //OCX商户优惠金额Y
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12 + 1)]
            public string coupon_amt;     //OCX优惠券Y
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12 + 1)]
            public string bank_disc_amt;  //OCX优惠金额Y
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12 + 1)]
            public string payment_amt;    //OCX支付金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50 + 1)]
            public string out_trade_no;   //支付平台单号（必填）唯一商户一次交易的流水号
            /// <summary>
            /// Becomes result.ReferenceNo after a successful sale or refund.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50 + 1)]
            public string order_id;       //OCX订单号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14 + 1)]
            public string pay_time;       //支付完成时间"yyyy-MM-dd HH:mm:ss"
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50 + 1)]
            public string rejectNo;        //支付退款时间
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 + 1)]
            public string cust_id;         //支付平台用户标识 0-32位，传值时进行长度和数字字母检查
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12 + 1)]
            public string total_disc_amt; //支付优惠总金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12 + 1)]
            public string reject_mer_disc_amt;  //退款商户优惠金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12 + 1)]
            public string reject_bank_disc_amt;  //退款银行优惠金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12 + 1)]
            public string reject_total_disc_amt; //退款优惠总金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60 + 1)]
            public string bank_name;       //支付银行描述信息（优惠明细）
            /// <summary>
            /// Two-character code that CallMeth maps to a display name and payway.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2 + 1)]
            public string channel;            //渠道类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 + 1)]
            public string Attach;         //商户自定义域 支付商户自定义域，原样返回 长度0-64，传值时检查数字、字母和中文
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 + 1)]
            public string tp_cust_id;         //支付平台用户标识 0-32位，传值时进行长度和数字字母检查
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23 + 1)]
            public string trx_ser_no;         //对方账户唯一凭证
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 300 + 1)]
            public string qrcode;             // 单笔查询返回的二维码信息
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 300 + 1)]
            public string TotalInfo;          // 单笔查询返回的交易凭证
            /// <summary>
            /// platId and operId end the structure; the field order must match the native layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20 + 1)]// 终端开始结构体
            public string platId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20 + 1)]
            public string operId;
        }

    }
}
