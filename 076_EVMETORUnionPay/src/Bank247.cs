/*
 * Sends card and QR-code payment requests to a MIS POS terminal through a native DLL entry point,
 * passing one fixed-width text line in and reading one back. Request turns each TransType into a
 * one-letter function code. CallMeth turns that code into a two-digit transaction code and a
 * space-padded request line, calls the DLL, and cuts the GB2312 bytes of the reply at fixed
 * offsets into a BankParm. Before a sale the cashier picks card or scan payment in a dialog, and
 * the sale's Memo is written as a slash-separated record that a later cancel or return reads back
 * by position. Failures are reported through MessageText, with Response left at 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using BankUtil;
namespace EVMETOR.UnionPay
{
    /// <summary>
    ///  北京亚大接口
    /// </summary>
    public class Bank247 : BankBase
    {
        /// <summary>
        /// The DLL is loaded from a fixed absolute path. Both arguments are StringBuilder buffers:
        /// the request goes in the first, and the reply is written into the second, whose capacity
        /// CallMeth sets.
        /// </summary>
        [DllImport(@"D:\bmp\libmpos.dll", EntryPoint = "Yada_Mpos")]
        extern static int Yada_Mpos(StringBuilder ls_str_in, StringBuilder ls_str_out);//MIS POS接口请求交易
        /// <summary>
        /// 银联加载北京亚大1.0
        /// </summary>
        public Bank247()
        {
            // Sets the identity fields inherited from BankBase, with NeedRefNo switched off for
            // this interface.
            BankCode = "247";
            BankName = "北京亚大MIS接口1.0(字符串)";
            NeedRefNo = false;
        }

        /// <summary>
        /// 发送交易请求
        /// </summary>
        /// <param name="input">发送参数</param>
        /// <returns>处理结果</returns>
        public override BankParm Request(BankParm input)
        {
            // Each supported TransType becomes a one-letter code that CallMeth switches on.
            // PrintLast and PrintTheTrans share "P", and any unlisted type returns a new BankParm
            // with only MessageText set.
            switch (input.TransType)
            {
                case TransType.Pay:
                    //消费
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    //消费撤销
                    return CallMeth(input, "D");
                case TransType.Return:
                    //退货
                    return CallMeth(input, "R");
                case TransType.Query:
                    //余额查询
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    //签到
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    //重打印
                    return CallMeth(input, "P");
                // lookup sends "F", which CallMeth turns into transaction code 17 and reports as
                // TransType.Settle.
                case TransType.lookup:
                    //查询余额
                    return CallMeth(input, "F");
                // Settlement uses the digit "0" rather than a letter, and CallMeth maps it to
                // transaction code 18.
                case TransType.Settle:
                    //结算、批结算
                    return CallMeth(input, "0");

                default:
                    BankParm bp = new BankParm();
                    bp.MessageText = "没有此接口";
                    return bp;
            }
        }

        /// <summary>
        /// 银联系统调用接口(根据Java手册)
        /// </summary>
        /// <param name="input">输入参数</param>
        /// <param name="ls_transType">功能</param>
        /// <returns>返回结果</returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0 and is set to 1 only when the terminal replies with code 00, so
            // every early return and every caught exception reports failure.
            BankParm bpm = new BankParm();
            bpm.Response = 0;
            string str_in = "";
            // The DLL writes its reply here. Reply fields are later read at byte offsets up to
            // 282, within the 1024-character capacity offered.
            StringBuilder str_out = new StringBuilder(1024);
            // Receipt file path: it is deleted before each DLL call and handed back as PrintFile
            // when a call succeeds.
            string str_filename = @"D:\bmp\PRINT.txt";
            string str_in_transcode = string.Empty;
            string str_in_amount = string.Empty;
            string str_in_posid = string.Empty;
            string str_in_operid = string.Empty;
            string str_in_memo = string.Empty;
            // blCode marks a scan payment chosen in the dialog, and it changes only the tail of
            // the sale request.
            bool blCode = false;
            string payTypeName = string.Empty;
            string billNo = string.Empty;
            string cardNo = string.Empty;
            string tradeTime = string.Empty;
            string authCode = string.Empty;
            string slipNo = string.Empty;
            string referenceNo = string.Empty;

            try
            {
                #region 消费，预授权

                // Only a sale shows the payment-method dialog; every other code goes straight to
                // building the request.
                if (ls_transType == "C" )
                {
                    dotNetPOS.FrmBankchoose064 ban = new dotNetPOS.FrmBankchoose064();
                    ban.ShowDialog();
                    string bankNo = ban.bankNo;
                    ban.Dispose();

                    // Closing the dialog without a choice leaves bankNo null or empty, which ends
                    // the call before anything is sent to the terminal.
                    if (string.IsNullOrEmpty(bankNo))
                    {
                        bpm.MessageText = "未选择交易方式！";
                        return bpm;
                    }

                    // A choice starting with "POS" is a scan payment, and the scanned code is the
                    // text after the first '/', so "POS/abc" puts "abc" into str_in_memo. Any
                    // other choice is a bank card with an empty memo.
                    if (bankNo.Substring(0, 3) == "POS")
                    {
                        string[] message = bankNo.Split('/');//POS
                        str_in_memo = message[1];
                        blCode = true;

                        // The label picked here becomes the first field of the sale's Memo, and
                        // the cancel/return branch later switches on it. It must therefore stay
                        // one of the three labels that switch accepts.
                        string confirmedType = Util.confirmPayType(str_in_memo);
                        if (confirmedType == "支付宝")
                            payTypeName = "支付宝";
                        else if (confirmedType == "微信")
                            payTypeName = "微信";
                        else
                            payTypeName = "银联二维码";
                    }
                    else
                    {
                        str_in_memo = "";
                        payTypeName = "银联卡";
                    }

                    LogWriter.WriteLog("选择功能:" + payTypeName + str_in_memo, false);

                }
                #endregion

                // Every branch builds the same layout: a 2-character transaction code, a 12-digit
                // amount, a 61-character middle block, an 8-character terminal number, a
                // 9-character operator and a 97-character tail, 189 characters when the inputs
                // fit. PadLeft and PadRight never shorten a value, so a longer terminal or
                // operator value shifts every later field.
                switch (ls_transType)
                {
                    #region 消费，预授权,（扫码消费）
                    case "C":


                        // For a scan sale the tail is 33 spaces plus the scanned code padded to
                        // 64, which is still 97 characters; a card sale sends 97 spaces. The
                        // amount is multiplied by 100, so 12.50 is sent as "000000001250".
                        if (blCode == true)
                        {
                            //交易类型

                            bpm.TransType = TransType.Pay;
                            //交易码
                            str_in_transcode = "00";

                            //交易金额
                            str_in_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            //终端号
                            str_in_posid = input.PosID.PadLeft(8, '0');
                            //操作员
                            str_in_operid = input.OperID.Trim().PadRight(9, ' ');
                            //请求交易数据
                            str_in = str_in_transcode + str_in_amount + Space(61) + str_in_posid + str_in_operid + Space(33) + str_in_memo.Trim().PadRight(64, ' ');
                        }

                        else
                        {
                            //交易类型

                            bpm.TransType = TransType.Pay;
                            //交易码
                            str_in_transcode = "00";
                            //交易金额
                            str_in_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            //终端号
                            str_in_posid = input.PosID.PadLeft(8, '0');
                            //操作员
                            str_in_operid = input.OperID.Trim().PadRight(9, ' ');
                            //请求交易数据
                            str_in = str_in_transcode + str_in_amount + Space(61) + str_in_posid + str_in_operid + Space(97);
                        }
                        break;
                    #endregion

                    #region 消费，撤消预授权交易
                    // Cancel and return share one branch. The original sale's Memo, split on '/',
                    // supplies the fields in the order the success path writes them: label,
                    // authorisation code, slip number, bill number, reference number, trade time
                    // and padded amount.
                    case "D":
                    case "R":
                       //交易类型
                        bpm.TransType = TransType.Cancel;
                        DateTime datepayed = DateTime.Now;
                        DateTime pn = datepayed.Date;
                        // Only calendar dates are compared: the time of day is dropped from both
                        // today and the original operation date.
                        DateTime touse = input.OperDate.Date;
                        string date = touse.ToString("yyyyMMdd");
                        //交易金额
                        string jyje = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                      
                        //付款信息 交易方式/授权码/流水号/终端流水号/付款凭证号/日期/金额
                        string[] amt = input.Memo.Split('/');//POS
                        
                        string type_pay = amt[0].ToString().Trim();    //交易方式
                        string sqh = amt[1].ToString().Trim();      //授权号
                        string xph = amt[2].ToString().Trim();       //流水号
                        string ywlsh = amt[3].ToString().Trim();     //终端流水号
                        string piaojuhao = amt[4].ToString().Trim(); //付款凭证号
                        // The stored reference number loses its first five characters before it is
                        // sent. A value shorter than five is kept whole, and a value of exactly
                        // five becomes empty.
                        piaojuhao = (piaojuhao.Length >= 5) ? piaojuhao.Substring(5, piaojuhao.Length-5) : piaojuhao;       
                        // rq is the 14-character trade time from the sale reply, later split into
                        // an 8-character date and a 6-character time.
                        string rq = amt[5].ToString().Trim();        //日期
                        LogWriter.WriteLog("交易方式：" + type_pay + " |授权号：" + sqh + " |流水号：" + xph + " |票据号：" + billNo + " |付款凭证号" + piaojuhao + " |交易日期" + rq, false);
                        str_in_transcode = "01";
                        // This uses the same 12-digit form the sale wrote into the Memo's last
                        // field, so the same-day check can compare the two strings directly.
                        string opje = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        str_in_amount = opje;
                        str_in_posid = input.PosID.PadLeft(8, '0');
                        str_in_operid = input.OperID.Trim().PadRight(9, ' ');

                        int days = 0;

                        // The label stored by the sale chooses the request layout. An unknown
                        // label aborts with an error before the DLL is called.
                        switch (type_pay)
                        {
                            case "银联卡":
                                // days is 0 when the original date is today. An original date of
                                // yesterday gives 1 and a future date gives a negative number, and
                                // both take the next-day refund path.
                                TimeSpan ts = pn - touse;
                                days = ts.Days;

                                if (days >= 0 && days < 1)
                                {
                                    // 整单撤销（当天）
                                    if (amt[6] != opje)
                                    {
                                        // A same-day card cancel must be for the full original
                                        // amount. With a stored "000000001250", a request for 5.00
                                        // ("000000000500") is refused without contacting the
                                        // terminal.
                                        GLog.WriteLog("当天非整单,无法退货！");
                                        bpm.MessageText = "当天非整单,无法退货！";
                                        return bpm;
                                    }

                                    str_in_transcode = "01";
                                    // A same-day cancel uses code 01 and places the original bill
                                    // number, zero-padded to 6, at offset 23 of the middle block.
                                    str_in = str_in_transcode + str_in_amount + Space(23) + ywlsh.PadLeft(6, '0') + Space(32) + str_in_posid + str_in_operid + Space(97);
                                }
                                else
                                {
                                    // 隔日退货
                                    str_in_transcode = "05";
                                    // A next-day refund uses code 05 and carries the slip number,
                                    // the authorisation code, 12 spaces and the original date and
                                    // time. With a 6-character authorisation code the middle block
                                    // is 23+6+6+12+14 = 61 characters, matching the other layouts.
                                    str_in = str_in_transcode + str_in_amount + Space(23) + xph.PadLeft(6, '0') + sqh + Space(12) + rq.Substring(0, 8) + rq.Substring(8, 6) + str_in_posid + str_in_operid + Space(97);
                                }                                
                                break;
                            case "支付宝":
                            case "微信":
                                str_in_transcode = "05"; 
                                // Wallet refunds use code 05, with the slip number in the middle
                                // block and the trimmed reference number in the first 33
                                // characters of the tail.
                                str_in = str_in_transcode + str_in_amount + Space(23) + xph.PadLeft(6, '0') + Space(32) + str_in_posid + str_in_operid + piaojuhao.PadRight(33, ' ') + Space(64);
                                break;
                            case "银联二维码":
                                str_in_transcode = "05";
                                // The QR-code refund combines the next-day card middle block with
                                // the wallet tail.
                                str_in = str_in_transcode + str_in_amount + Space(23) + xph.PadLeft(6, '0') + sqh + Space(12) + rq.Substring(0, 8) + rq.Substring(8, 6) + str_in_posid + str_in_operid + piaojuhao.PadRight(33, ' ') + Space(64);
                                break;
                            default:
                                bpm.MessageText = "交易类型不正确！";
                                return bpm;
                        }

                      
                        break;
                    #endregion

                    #region 余额查询
                    case "I":
                        bpm.TransType = TransType.Query;

                        // Balance query, sign-in, settlement and the "F" case all send an all-zero
                        // amount and a blank middle block; only the transaction code differs.
                        str_in_transcode = "02";
                        str_in_amount = "000000000000";
                        str_in_posid = input.PosID.PadLeft(8, '0');          //终端号
                        str_in_operid = input.OperID.Trim().PadRight(9, ' ');    //操作员

                        //请求交易数据
                        str_in = str_in_transcode + str_in_amount + Space(61) + str_in_posid + str_in_operid + Space(97);
                        break;
                    #endregion

                    #region signin 签到
                    case "A":
                        bpm.TransType = TransType.SignIn;

                        str_in_transcode = "38";
                        str_in_amount = "000000000000";
                        str_in_posid = input.PosID.PadLeft(8, '0');          //终端号
                        str_in_operid = input.OperID.Trim().PadRight(9, ' ');    //操作员

                        //请求交易数据
                        str_in = str_in_transcode + str_in_amount + Space(61) + str_in_posid + str_in_operid + Space(97);
                        break;
                    #endregion

                    #region PrintLastTrans 打印最后一笔交易凭条
                    case "P":
                        //交易类型
                        bpm.TransType = TransType.PrintLast;

                        str_in_transcode = "15";
                        str_in_amount = "000000000000";
                        str_in_posid = input.PosID.PadLeft(8, '0');          //终端号
                        str_in_operid = input.OperID.Trim().PadRight(9, ' ');    //操作员
                        // A reprint puts the first six characters of the given reference number at
                        // offset 23, or "000000" when the reference number is empty.
                        billNo = (input.ReferenceNo.Length > 0) ? input.ReferenceNo.Substring(0, 6) : "000000";
                        //请求交易数据
                        str_in = str_in_transcode + str_in_amount + Space(23) + billNo + Space(32) + str_in_posid + str_in_operid + Space(97);
                        break;
                    #endregion

                    #region PrintLastTrans 查询余额 
                    case "F":
                        //交易类型
                        bpm.TransType = TransType.Settle;

                        str_in_transcode = "17";
                        str_in_amount = "000000000000";
                        str_in_posid = input.PosID.PadLeft(8, '0');          //终端号
                        str_in_operid = input.OperID.Trim().PadRight(9, ' ');    //操作员
                        //请求交易数据
                        str_in = str_in_transcode + str_in_amount + Space(61) + str_in_posid + str_in_operid + Space(97);
                        break;
                    #endregion

                    #region PrintLastTrans 结算、批结算
                    case "0":
                        //交易类型
                        bpm.TransType = TransType.Settle;

                        str_in_transcode = "18";
                        str_in_amount = "000000000000";
                        str_in_posid = input.PosID.PadLeft(8, '0');          //终端号
                        str_in_operid = input.OperID.Trim().PadRight(9, ' ');    //操作员
                        //请求交易数据
                        str_in = str_in_transcode + str_in_amount + Space(61) + str_in_posid + str_in_operid + Space(97);
                        break;
                    #endregion
                    default:
                        bpm.MessageText = "没有此交易类型";
                        return bpm;
                }

                // Removing the old receipt first means any file at this path after the call was
                // written for this transaction.
                if (File.Exists(str_filename)) File.Delete(str_filename);
                try
                {
                    LogWriter.WriteLog("银联接口请求参数:" + str_in, false);
                    StringBuilder str_test = new StringBuilder(str_in);

                    // The DLL's integer return value is not examined; the outcome is judged only
                    // from the text written into str_out. An exception from the native call is
                    // caught here and reported without further parsing.
                    Yada_Mpos(str_test, str_out);
                }
                catch(Exception ex)
                {
                    GLog.WriteLog("银联接口异常，" + ex.Message);
                    bpm.MessageText = "银联接口异常，" + ex.Message;
                    return bpm;
                }
              
                string return_data = str_out.ToString();
                LogWriter.WriteLog("银联接口返回参数:"+ return_data, false);
                // An empty reply ends the call as a failure. A reply shorter than the offsets read
                // below throws, and the outer handler catches it.
                if (return_data.Length < 1)
                {
                    bpm.MessageText = "银联接口返回信息为空！";
                    return bpm;
                }

                #region 返回处理
               
                // The response code is characters 2 and 3 of the reply string, taken before the
                // reply is converted to bytes.
                string str_ret_code = return_data.Substring(2, 2);    //响应码
                Encoding encod = Encoding.GetEncoding("GB2312");
                // Fields after the response code are cut from the GB2312 bytes, not from the
                // string, so offsets count bytes and each Chinese character in the result text
                // takes two of them.
                byte[] encoding = encod.GetBytes(return_data);
                string result_code = encod.GetString(encoding, 4, 40).Trim();     //返回结果 
                if (str_ret_code == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        #region 消费，员工消费，撤消，撤消预授权
                        // A blank card number, as a scan payment may return, is replaced by
                        // nineteen 9s.
                        cardNo = encod.GetString(encoding, 44, 19).Trim();          //卡号
                        if (cardNo.Length == 0) cardNo = "9999999999999999999";
                        tradeTime = encod.GetString(encoding, 142, 14).Trim();     //交易时间
                        authCode = encod.GetString(encoding, 168, 6).Trim();      //授权码
                        slipNo = encod.GetString(encoding, 174, 6).Trim();      //小票号
                        billNo = encod.GetString(encoding, 180, 6).Trim();      //票据号
                        referenceNo = encod.GetString(encoding, 234, 48).Trim();     //参考号
                        bpm.Response = 1;
                        bpm.CardNo = cardNo;
                        bpm.Amount = input.Amount;
                        // The returned ReferenceNo is the constant "123456"; the reference read
                        // from the reply goes into the Memo instead.
                        bpm.ReferenceNo = "123456";
                        bpm.PrintFile = str_filename;
                        bpm.OperID = input.OperID;
                        bpm.OperName = input.OperName;
                        // This slash-separated Memo is the record the cancel/return branch splits,
                        // so its field order must match the indexes read there.
                        bpm.Memo = payTypeName + "/" + authCode + "/" + slipNo + "/" + billNo + "/" + referenceNo + "/" + tradeTime + "/" + str_in_amount;
                        bpm.MessageText = "";
                        #endregion
                    }
                    else
                    {
                        // Non-payment functions succeed with an empty card number, reference and
                        // memo and a zero amount.
                        bpm.Response = 1;
                        bpm.CardNo = "";
                        bpm.Amount = 0;
                        bpm.ReferenceNo = "";
                        bpm.PrintFile = str_filename;
                        bpm.OperID = input.OperID;
                        bpm.OperName = input.OperName;
                        bpm.Memo = "";
                        bpm.MessageText = "";
                    }
                }
                else //POS上送交易响应码不为“00”，POS交易失败。
                {
                    // The failure message joins the two-character response code with the 40-byte
                    // result text from the reply.
                    bpm.MessageText = "交易失败，响应信息：" + str_ret_code + result_code;

                }
                #endregion
            }

            catch (Exception ex)
            {
                // Any other exception is reported as an interface error, for example a parse error
                // from a short reply or a Memo with too few fields.
                bpm.MessageText = "银联接口异常:" + ex.Message;
                return bpm;
            }

            return bpm;
        }

        /// <summary>
        /// Returns count spaces; Space(0) is the empty string, and a negative count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty;
            str = str.PadLeft(count, ' ');//右对齐
            return str;
        }

    }
}
