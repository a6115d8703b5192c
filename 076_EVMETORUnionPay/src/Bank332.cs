/*
 * Drives a payment terminal through one native entry point by exchanging fixed-width text records,
 * for card, Alipay, WeChat and UnionPay QR payments, refunds, queries, sign-in, reprint and
 * settlement. Request maps the caller's transaction type to a one-letter code, and CallMeth turns
 * that code into a request record, clears the receipt file, calls the library and decodes the
 * reply into a BankParm. The library fills a caller-owned 1024-capacity StringBuilder. A
 * successful pay writes a slash-separated Memo, and refunds later split that Memo to rebuild the
 * original transaction's fields. When a QR payment or refund comes back with code A4, CallMeth
 * keeps prompting for a number and resubmitting until the terminal answers 00 or the operator
 * cancels.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using dotNetPOS;


using System.IO;
using System.Windows;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Terminal adapter registered under bank code 332; every transaction type goes through the
    /// same native call, with a differently laid-out request string.
    /// </summary>
    public class Bank332 : BankBase
    {
        /// <summary>
        /// The library is loaded from a fixed absolute path. It reads the request from the first
        /// buffer and writes its reply into the second, whose capacity the caller sets.
        /// </summary>
        [DllImport("D:\\bmp\\libmpos.dll", EntryPoint = "Yada_Mpos")]
        private static extern int Yada_Mpos(StringBuilder ls_str_in, StringBuilder ls_str_out);
        /// <summary>
        /// Sets the identity fields the base class exposes. NeedRefNo is false because refunds
        /// rebuild what they need from Memo rather than from a reference number.
        /// </summary>
        public Bank332()
        {
            BankCode = "332";
            BankName = "北京亚大MIS接口1.0(字符串)";
            NeedRefNo = false;
        }

        /// <summary>
        /// Any type without a case returns a fresh BankParm carrying only a message, so Response
        /// keeps whatever default BankParm has.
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
                // Both print requests share code P, so reprinting a given transaction and
                // reprinting the last one build the same request record.
                case TransType.PrintTheTrans://打印交易小票
                    return CallMeth(input, "P");
                case TransType.lookup:
                    return CallMeth(input, "F");
                case TransType.Settle:
                    // Settlement uses the digit zero, not the letter O; CallMeth's switch matches
                    // the same "0" string.
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Builds one request record, calls the terminal once (more for the A4 supplement loop),
        /// and parses the reply. On any failure it returns with Response 0 and MessageText set. On
        /// success Response becomes 1 and MessageText is cleared. Nearly every exception, including
        /// a short reply or missing Memo fields, is caught by the outer try and turned into a
        /// message, so callers receive an exception only if GLog throws inside a catch block.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm tOutput = new BankParm();

          
            // Response stays 0 unless the reply code is 00, so every early return reports failure.
            tOutput.Response = 0;
            string ls_tmp = "";
            // Output buffer for the native call, reused by the supplement loop. Its 1024 capacity
            // is the only room the library is given for its reply.
            StringBuilder lsb_tmp = new StringBuilder(1024);
            // Fixed receipt file path. It is deleted before each native call and returned as
            // PrintFile on success.
            string print = "D:\\bmp\\PRINT.txt";
            string ls_ch_cc = string.Empty;      //交易类型
            string ls_ch_amt = string.Empty;     //交易金额
            string ls_pos_cc = string.Empty;     //POS机号
            string ls_oper_cc = string.Empty;    //收银员号
            string tran_CC = string.Empty;
            // isBarCode selects the pay layout that carries the scanned code. isCardRefund later
            // keeps card refunds out of the A4 supplement loop.
            bool isBarCode = false;
            bool isCardRefund = false;
            // Holds the payment channel name. It decides A4 handling and becomes the first Memo
            // field, which the refund path reads back as fullTransType.
            string Resopne = string.Empty;
            string tCardNo = string.Empty;
            string tAppvCode = string.Empty;
            string tTranSeqCC = string.Empty;
            string tMerchantCC = string.Empty;
            string tFreeField1 = string.Empty;
            string tFreeField2 = string.Empty;
            try
            {
                // Only a pay classifies the channel. An empty PayCode means a card swipe, and any
                // scanned code that Util.confirmPayType does not recognise as one of the three QR
                // channels is rejected before the terminal is contacted.
                if (ls_transType == "C")
                {

                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        tran_CC = "";
                        Resopne = "银联卡";
                    }
                    else
                    {
                        tran_CC = input.PayCode;
                        isBarCode = true;
                        string tPayType = Util.confirmPayType(input.PayCode);
                        if (tPayType == "支付宝")
                        {
                            Resopne = "支付宝";
                        }
                        else if (tPayType == "微信")
                        {
                            Resopne = "微信";
                        }
                        else if (tPayType == "银联码")
                        {
                            Resopne = "银联二维码";
                        }
                        else
                        {
                            tOutput.MessageText = "只支持微信支付宝银联二维码！";
                            return tOutput;
                        }
                    }

                    GLog.WriteLog("选择功能:" + Resopne + tran_CC);

                }
                switch (ls_transType)
                {
                    case "C": //消费
                        {
                            if (isBarCode)
                            {
                                tOutput.TransType = TransType.Pay;
                                ls_ch_cc = "00";                // 功能码
                                // Amount is sent as an integer number of cents padded to 12
                                // digits. For example, 12.34 becomes 1234 and then "000000001234".
                                // Convert.ToInt32 rounds to the nearest whole cent.
                                int amt = Convert.ToInt32(input.Amount * 100);
                                ls_ch_amt = amt.ToString().PadLeft(12, '0');     // 金额
                                ls_pos_cc = input.PosID.PadLeft(8, '0');  //机号
                                // Each record is 189 characters: a 2-character function code, a
                                // 12-digit amount, 61 filler characters, an 8-digit POS ID, a
                                // 9-character operator ID and a 97-character tail. Here the tail
                                // is 33 spaces plus the scanned code right-padded to 64.
                                ls_oper_cc = input.OperID.Trim().PadRight(9, ' ');             //员工号
                                ls_tmp = ls_ch_cc + ls_ch_amt + "".PadLeft(61, ' ') + ls_pos_cc + ls_oper_cc + "".PadLeft(33, ' ') +
                                    tran_CC.Trim().PadRight(64, ' '); //后面编写了一个函数可以直接调用代码如：Space(65)表示65位空格。   
                            }
                            else
                            {
                                tOutput.TransType = TransType.Pay;
                                ls_ch_cc = "00";                // 功能码
                                int amt = Convert.ToInt32(input.Amount * 100);
                                ls_ch_amt = amt.ToString().PadLeft(12, '0');     // 金额
                                ls_pos_cc = input.PosID.PadLeft(8, '0');  //机号
                                ls_oper_cc = input.OperID.Trim().PadRight(9, ' ');             //员工号
                                // Card pay keeps the whole 97-character tail blank; the terminal
                                // reads the card itself.
                                ls_tmp = ls_ch_cc + ls_ch_amt + "".PadLeft(61, ' ') + ls_pos_cc + ls_oper_cc + "".PadLeft(97, ' '); //后面编写了一个函数可以直接调用代码如：Space(65)表示65位空格。
                            }
                            break;
                        }
                    case "R":
                    // Refund and cancel build the same record. tOutput.TransType is Cancel for
                    // both. The original transaction is recovered from input.Memo, which must hold
                    // at least seven slash-separated fields, or indexing throws and the outer
                    // catch reports it.
                    case "D": //退款
                        {
                            tOutput.TransType = TransType.Cancel;
                            DateTime pcdate = DateTime.Now.Date;
                            DateTime jydate = input.OperDate.Date;
                            // In the Memo layout the success branch writes, index 0 is the
                            // channel, 1 the code from reply bytes 168-173, 2 the code from bytes
                            // 174-179, 3 the code from bytes 180-185, 4 bytes 234-281, 5 bytes
                            // 142-155 and 6 the padded amount. The local names below follow this
                            // method's own labelling.
                            string[] temp = input.Memo.Split('/');
                            string fullTransType = temp[0].ToString().Trim();
                            isCardRefund = fullTransType == "银联卡";
                            string transType = temp[1].ToString().Trim();
                            string appvCode = temp[2].ToString().Trim();
                            string tranSeqCC = temp[3].ToString().Trim();
                            string authNo = temp[4].ToString().Trim();
                            // Drops the first five characters. A value exactly five long therefore
                            // becomes empty, and a shorter value is kept as is.
                            if (authNo.Length >= 5)
                            {
                                authNo = authNo.Substring(5, authNo.Length - 5);
                            }
                            string yuanJiaoYiRiqi = temp[5].ToString().Trim();
                            GLog.WriteLog("交易方式：" + transType + " |授权号：" + transType + " |流水号：" + appvCode
                                + " |票据号：" + tMerchantCC + " |付款凭证号"+ authNo + " |交易日期"+ yuanJiaoYiRiqi);
                          
                            ls_ch_cc = "01";                 // 功能码
                            int amt1 = Convert.ToInt32(input.Amount * 100);
                            ls_ch_amt = amt1.ToString().PadLeft(12, '0');  // 金额
                            ls_pos_cc = input.PosID.PadLeft(8, '0');    //机号
                            ls_oper_cc = input.OperID.Trim().PadRight(9, ' ');               //员工号
                            int temp_i = 0;
                            // Card refunds choose their function code by age. The other channels
                            // always send 05 with the stored reference fields.
                            switch (fullTransType)
                            {
                                case "银联卡":             //交易类型  
                                    {
                                        System.TimeSpan sub = pcdate - jydate;
                                        // Days is the whole-day difference between today and the
                                        // original OperDate, both truncated to midnight. Only a
                                        // difference of 0, meaning a same-day refund, takes the 01
                                        // branch.
                                        temp_i = sub.Days;
                                        if (temp_i >= 0 && temp_i < 1)
                                        {
                                            // A same-day card refund must be for the full amount.
                                            // The padded amount stored as Memo field 6 has to
                                            // equal this request's padded amount exactly, so 12.34
                                            // against a stored "000000001234" passes and any
                                            // partial amount is refused.
                                            if (temp[6] != ls_ch_amt)
                                            {
                                                GLog.WriteLog("当天非整单,无法退货！");
                                                tOutput.MessageText = "当天非整单,无法退货！";
                                                return tOutput;
                                            }
                                            ls_ch_cc = "01";
                                            // Places the stored sequence value, zero-padded to 6,
                                            // at offset 37, the same slot the reprint record uses,
                                            // with the rest blank.
                                            ls_tmp = ls_ch_cc + ls_ch_amt + " ".PadLeft(23, ' ') + tranSeqCC.PadLeft(6, '0') + " ".PadLeft(32, ' ') + ls_pos_cc + ls_oper_cc + "".PadLeft(97, ' ');
                                            break;
                                        }
                                        else
                                        {
                                            ls_ch_cc = "05";
                                            // A card refund from an earlier day sends code 05 with
                                            // the stored code and field, plus the stored
                                            // 14-character value split into an 8-character and a
                                            // 6-character part. That value must be at least 14
                                            // characters or Substring throws.
                                            ls_tmp = ls_ch_cc + ls_ch_amt + " ".PadLeft(23, ' ') + appvCode.PadLeft(6, '0') + transType + new string(' ', 12) +
                                                    yuanJiaoYiRiqi.Substring(0, 8) + yuanJiaoYiRiqi.Substring(8, 6) + ls_pos_cc + ls_oper_cc + "".PadLeft(97, ' ');
                                            break;
                                        }

                                    }
                                case "支付宝":
                                case "微信":
                                    ls_ch_cc = "05";
                                    // Alipay and WeChat refunds put the trimmed Memo field 4 into
                                    // the 33-character slot before the final 64 blanks.
                                    ls_tmp = ls_ch_cc + ls_ch_amt + " ".PadLeft(23, ' ') + appvCode.PadLeft(6, '0') + " ".PadLeft(32, ' ')
                                        + ls_pos_cc + ls_oper_cc + authNo.PadRight(33, ' ') + "".PadLeft(64, ' ');
                                    break;
                                case "银联二维码":
                                    ls_ch_cc = "05";
                                    // UnionPay QR refunds combine the 05 layout with the date
                                    // parts and the field 4 slot, so the stored 14-character value
                                    // is required here too.
                                    ls_tmp = ls_ch_cc + ls_ch_amt + " ".PadLeft(23, ' ') + appvCode.PadLeft(6, '0') + transType + new string(' ', 12) +
                                      yuanJiaoYiRiqi.Substring(0, 8) + yuanJiaoYiRiqi.Substring(8, 6) + ls_pos_cc + ls_oper_cc + authNo.PadRight(33, ' ') + "".PadLeft(64, ' ');
                                    break;
                                default:
                                    {
                                        tOutput.MessageText = "交易类型不正确！";
                                        return tOutput;
                                    }
                            }
                            break;
                        }
                    case "I": //查询
                        {
                            tOutput.TransType = TransType.Query;
                            ls_ch_cc = "02";              // 功能码
                            // Non-monetary requests send an all-zero amount but keep the same
                            // 189-character frame.
                            ls_ch_amt = "000000000000";    //金额
                            ls_pos_cc = input.PosID.PadLeft(8, '0');  //机号
                            ls_oper_cc = input.OperID.Trim().PadRight(9, ' ');          //员工号
                            ls_tmp = ls_ch_cc + ls_ch_amt + "".PadLeft(61, ' ') + ls_pos_cc + ls_oper_cc + "".PadLeft(97, ' ');
                            break;
                        }
                    case "A": //签到
                        {
                            tOutput.TransType = TransType.SignIn;
                            ls_ch_cc = "38";                      // 功能码
                            ls_ch_amt = "000000000000";       // 金额
                            ls_pos_cc = input.PosID.PadLeft(8, '0');  //机号
                            ls_oper_cc = input.OperID.Trim().PadRight(9, ' ');            //员工号
                            ls_tmp = ls_ch_cc + ls_ch_amt + " ".PadLeft(61, ' ') + ls_pos_cc + ls_oper_cc + "".PadLeft(97, ' '); //后面编写了一个函数可以直接调用代码如：Space(65)表示65位空格。
                            break;
                        }
                    case "P": //打印上一笔交易
                        {
                            tOutput.TransType = TransType.PrintLast;
                            ls_ch_cc = "15";                    // 功能码
                            ls_ch_amt = "000000000000";       // 金额
                            ls_pos_cc = input.PosID.PadLeft(8, '0');  //机号
                            ls_oper_cc = input.OperID.Trim().PadRight(9, ' ');          //员工号
                            // Takes the first six characters of ReferenceNo for the reprint
                            // record. A non-empty value shorter than six throws, and the outer
                            // catch reports it. A null ReferenceNo also throws.
                            if (input.ReferenceNo.Length > 0)
                            {
                                tMerchantCC = input.ReferenceNo.Substring(0, 6);
                            }
                            else
                            {
                                tMerchantCC = "000000";
                            }
                            ls_tmp = ls_ch_cc + ls_ch_amt + " ".PadLeft(23, ' ') + tMerchantCC + " ".PadLeft(32, ' ') + ls_pos_cc + ls_oper_cc + "".PadLeft(97, ' ');
                            break;
                        }
                    case "0": //结算
                        {
                            tOutput.TransType = TransType.Settle;
                            ls_ch_cc = "18";                     // 功能码
                            ls_ch_amt = "000000000000";       // 金额
                            ls_pos_cc = input.PosID.PadLeft(8, '0');  //机号
                            ls_oper_cc = input.OperID.Trim().PadRight(9, ' ');             //员工号
                            ls_tmp = ls_ch_cc + ls_ch_amt + " ".PadLeft(61, ' ') + ls_pos_cc + ls_oper_cc + "".PadLeft(97, ' '); //后面编写了一个函数可以直接调用代码如：Space(65)表示65位空格。
                            break;
                        }

                    default:
                        {
                            tOutput.MessageText = "没有此交易类型";
                            return tOutput;
                        }
                }

                // Clearing the receipt file first ensures any file found afterwards was written by
                // this call, not left by an earlier transaction.
                if (File.Exists(print))
                {
                    File.Delete(print);//删除存在的打印文件
                }
                try
                {      //输入数据
                    GLog.WriteLog("银联接口请求参数:" + ls_tmp);
                    StringBuilder tInStr = new StringBuilder(ls_tmp); //入口参数
                    // The native return value is ignored. Success is judged only from the reply
                    // text in lsb_tmp.
                    Yada_Mpos(tInStr, lsb_tmp);
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("银联接口异常，" + ex.Message);
                    tOutput.MessageText = "银联接口异常，" + ex.Message;
                    return tOutput;
                }
                //输出数据
                ls_tmp = lsb_tmp.ToString();
                GLog.WriteLog("银联接口返回参数:" + ls_tmp);
                // The reply's characters 2-3 hold the result code. A reply shorter than four
                // characters throws in Substring, and the outer catch reports it.
                if (ls_tmp.Length < 1)
                {
                    tOutput.MessageText = "银联接口返回信息为空！";
                    return tOutput;
                }
                ls_ch_cc = ls_tmp.Substring(2, 2);
                bool checkpay = false;
                // Code A4 starts the supplement loop only for QR pay, QR refund or cancel. Card
                // pays and card refunds fall through to the normal failure message.
                if (ls_ch_cc == "A4" && Resopne != "银联卡" && !isCardRefund)
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        checkpay = true;
                    }
                }

                if (checkpay)
                {
                    // Each pass waits 500 ms, shows the selection dialog modally and sends
                    // function code 58 with the entered value. An empty reply or any code other
                    // than 00 repeats the pass, the non-00 case after showing the reply to the
                    // operator. ESC or an empty entry ends with a failure result.
                    while (checkpay)
                    {
                        System.Threading.Thread.Sleep(500);
                        FrmBankSelectquery107 selectForm = new FrmBankSelectquery107();

                        selectForm.ShowDialog(); 

                        string selectBankNo = selectForm.bankNo;
                        selectForm.Dispose();
                        if (selectBankNo == "ESC" || string.IsNullOrEmpty(selectBankNo))
                        {
                            tOutput.MessageText = "银行卡类取消交易";
                            GLog.WriteLog(tOutput.MessageText);
                            // The operator is told that the terminal's own record is
                            // authoritative, because the supplement was abandoned without a
                            // confirmed result.
                            System.Windows.Forms.MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                            return tOutput;
                        }
                        
                        tOutput.TransType = ls_transType == "C" ? TransType.Pay : TransType.Cancel;
                        ls_ch_cc = "58";                     // 功能码
                        int amt = Convert.ToInt32(input.Amount * 100);
                        ls_ch_amt = amt.ToString().PadLeft(12, '0');       // 金额
                        ls_pos_cc = input.PosID.PadLeft(8, '0');  //机号
                        ls_oper_cc = input.OperID.Trim().PadRight(9, ' ');             //员工号
                        // The value entered in the dialog fills the same 33-character slot that QR
                        // refunds use for their stored field.
                        tAppvCode = selectBankNo.PadRight(33, ' ');
                        ls_tmp = ls_ch_cc + ls_ch_amt + " ".PadLeft(61, ' ') + ls_pos_cc + ls_oper_cc + tAppvCode + new string(' ', 64); //后面编写了一个函数可以直接调用代码如：Space(65)表示65位空格。
                        GLog.WriteLog("补录信息" + ls_tmp.ToString());
                        if (File.Exists(print))
                        {
                            File.Delete(print);//删除存在的打印文件
                        }
                        try
                        {      //输入数据
                            GLog.WriteLog("银联接口请求参数:" + ls_tmp);
                            StringBuilder tInStr = new StringBuilder(ls_tmp); //入口参数
                            Yada_Mpos(tInStr, lsb_tmp);
                            //输出数据
                            ls_tmp = lsb_tmp.ToString();
                        }
                        catch (Exception ex)
                        {
                            GLog.WriteLog("银联接口异常，" + ex.Message);
                            tOutput.MessageText = "银联接口异常，" + ex.Message;
                            return tOutput;
                        }
                        GLog.WriteLog("补录结果：" + ls_tmp);
                        // An empty reply keeps the loop going and leaves ls_ch_cc at its earlier
                        // value, so nothing is parsed until a non-empty reply arrives.
                        if (ls_tmp.Length < 1)
                        {
                            checkpay = true;
                            
                        }
                        else
                        {
                            ls_ch_cc = ls_tmp.Substring(2, 2);
                            if (ls_ch_cc == "00")
                            {
                                checkpay = false;
                            }
                            else
                            {
                                checkpay = true;
                                System.Windows.Forms.MessageBox.Show("再次查询银联接口返回:" + ls_tmp.ToString());
                            }
                        }
                    }


                }
                // The reply is decoded as GB2312 bytes, so the offsets below count bytes, not
                // characters. Bytes 4-43 hold the terminal's message text, which is appended to
                // the failure message.
                Encoding encoding = Encoding.GetEncoding("GB2312");
                Byte[] bytes = encoding.GetBytes(ls_tmp);
                string res = encoding.GetString(bytes, 4, 40).Trim();
                if (ls_ch_cc == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // A blank card number is replaced with nineteen 9s, so CardNo is never
                        // empty on a successful money transaction.
                        tCardNo = encoding.GetString(bytes, 44, 19).Trim();
                        if (tCardNo.Length == 0)
                        {
                            tCardNo = "9999999999999999999";
                        }
                        // Pulls the fields that go into Memo. A reply shorter than 282 bytes makes
                        // GetString throw and turns the success into an exception message.
                        tFreeField1 = encoding.GetString(bytes, 142, 14).Trim();
                        tAppvCode = encoding.GetString(bytes, 168, 6).Trim();
                        tTranSeqCC = encoding.GetString(bytes, 174, 6).Trim();
                        tMerchantCC = encoding.GetString(bytes, 180, 6).Trim();
                        tFreeField2 = encoding.GetString(bytes, 234, 48).Trim();

                        tOutput.Response = 1;
                        tOutput.CardNo = tCardNo;
                        tOutput.Amount = input.Amount;

                        // ReferenceNo is always the same fixed string here, so refunds cannot
                        // depend on it and read Memo instead.
                        tOutput.ReferenceNo = "123456";
                        tOutput.PrintFile = print;
                        tOutput.OperID = input.OperID;
                        tOutput.OperName = input.OperName;
                        // Writes the seven-field Memo that the refund branch splits by index. The
                        // channel name comes first and the padded amount last, which is what the
                        // same-day full-amount check compares against.
                        tOutput.Memo = Resopne +"/"+ tAppvCode + "/" + tTranSeqCC + "/" + tMerchantCC + "/" + tFreeField2 +
                            "/" + tFreeField1 + "/" + ls_ch_amt;
                    }
                    else
                    {
                        // Query, sign-in, reprint and settlement succeed without card, amount or
                        // Memo data. Only the receipt path and operator fields are filled.
                        tOutput.Response = 1;
                        tOutput.CardNo = "";
                        tOutput.Amount = 0;

                        tOutput.ReferenceNo = "";
                        tOutput.PrintFile = print;
                        tOutput.OperID = input.OperID;
                        tOutput.OperName = input.OperName;
                        tOutput.Memo = "";
                    }
                    tOutput.MessageText = "";
                }
                else
                {
                    // Failure text joins the two-character result code with the trimmed message
                    // from bytes 4-43.
                    tOutput.MessageText = "交易失败，响应信息：" + ls_ch_cc + res;
                }
            }
            catch (Exception ex)
            {
                tOutput.MessageText = "银联接口异常:" + ex.Message;
                return tOutput;
            }
            return tOutput;
        }

        /// <summary>
        /// Returns a string of count spaces, equivalent to the PadLeft calls used to fill gaps in
        /// the records. A negative count makes PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string result = string.Empty.PadLeft(count, ' ');
            return result;
        }

    }
}
