/*
 * Builds fixed-width request strings for a native mpos library, calls it through Yada_Mpos and
 * maps the reply into a BankParm. Request turns a TransType into a one-letter code. CallMeth
 * builds the message for that letter, deletes the old receipt file, calls the library, logs the
 * request and reply through LogWriter, and reads the reply at GB2312 byte offsets. A successful
 * sale, cancel or return stores auth, trace, sequence and date/time in Memo, in the order that a
 * later cancel or return splits them back out. The sz fields hold instance state that each call
 * overwrites.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    ///<Summary>
    ///农行MISPOS,POS机厂家：3公司
    ///接口文件：c:/bmp/libmpos.dll
    ///接口函数: 	int Yada_Mpos(unsigned char *ls_str_in, unsigned char *ls_str_out)
    ///功能：输入报文内容，输出相应报文
    ///</Summary>
    /// </summary>
    public class Bank168 : BankBase
    {
        #region 声明亚大指令集
        /// <summary>
        /// The library is loaded from a fixed absolute path. Both arguments are passed as
        /// StringBuilder, and the output uses the capacity-1024 builder from CallMeth.
        /// </summary>
        [DllImport("c:\\bmp\\libmpos.dll", EntryPoint = "Yada_Mpos")]
        private static extern int Yada_Mpos(StringBuilder ls_str_in, StringBuilder ls_str_out);
        #endregion 声明亚大指令集

        private string szPackType = string.Empty;
        private string szAmount = string.Empty;
        private string szDesktopNo = string.Empty;
        private string szOperator = string.Empty;
        private string szCardNo = string.Empty;
        private string szChargeDateTime = string.Empty;
        private string szAuthId = string.Empty;
        private string szTraceNo = string.Empty;
        private string szSeqNo = string.Empty;


        public Bank168()
        {
            this.BankCode = "168";
            this.BankName = "北京亚大通讯接口";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// The mapping matches the letters that CallMeth handles. Any unmatched type returns only a
        /// message, with Response left at its default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            BankParm bp = new BankParm();
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    bp.MessageText = "没有此接口";
                    return bp;
            }

        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankParm = new BankParm();
            bankParm.Response = 0;

            string ls_in = "";
            StringBuilder ls_receiptInfo = new StringBuilder(1024);
            // This fixed receipt path is deleted before every call and returned as PrintFile on
            // success.
            string ls_print = @"c:\bmp\receipt.txt";
            try
            {
                switch (ls_transType)
                {
                    case "C":     //消费
                        bankParm.TransType = TransType.Pay;
                        szPackType = "00";
                        // The amount is sent in cents, zero-padded to 12 digits; for example,
                        // 12.34 becomes "000000001234". PosID is left-padded with '0' to 8
                        // characters and is not cut if it is longer.
                        szAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        szDesktopNo = input.PosID.PadLeft(8, '0');
                        szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);
                        // The sale layout is type 2, amount 12, a 61-character gap, device 8,
                        // operator field, and a 109-character tail.
                        ls_in = szPackType + szAmount + Util.Space2(61) + szDesktopNo + szOperator + Util.Space2(109);
                        break;
                    case "D":     //撤销
                    case "R":     //退货
                        bankParm.TransType = TransType.Cancel;
                        DateTime dt1 = DateTime.Now.Date;
                        DateTime dt2 = input.OperDate.Date;
                        // The Memo must have four '/'-separated parts, as written by a successful
                        // sale. A shorter Memo throws here and ends in the outer catch's error
                        // message.
                        string[] sms = input.Memo.Split('/');
                        string ls_authId = sms[0].ToString().Trim();
                        string ls_traceNo = sms[1].ToString().Trim();
                        string ls_seqNo = sms[2].ToString().Trim();
                        string ls_cjDateTime = sms[3].ToString().Trim();
                        LogWriter.WriteLog("交易方式：" + ls_authId + " |授权号：" + ls_authId + " |流水号：" + ls_traceNo
                                                    + " |票据号：" + ls_seqNo + " |付款凭证号 |交易日期" + ls_cjDateTime, false);

                        szPackType = "01";
                        szAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        szDesktopNo = input.PosID.PadLeft(8, '0');
                        szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);

                        int intervalDays = 0;
                        intervalDays = (dt1 - dt2).Days;
                        // A same-day void ("01") puts the sequence number after 23 characters, and
                        // 23+6+32 = 61 matches the sale gap. An older transaction becomes a return
                        // ("05"): trace 6, auth 6, 12 spaces, date 8 and time 6 also total 23
                        // characters before the device field. The saved date/time must be at least
                        // 14 characters long, or Substring throws.
                        if (intervalDays >= 0 && intervalDays < 1)
                        {
                            szPackType = "01";
                            ls_in = szPackType + szAmount + Util.Space2(23) + ls_seqNo.PadLeft(6, '0') + Util.Space2(32) + szDesktopNo + szOperator + Util.Space2(109);

                        }
                        else
                        {
                            bankParm.TransType = TransType.Return;
                            szPackType = "05";
                            ls_in = szPackType + szAmount + Util.Space2(23) + ls_traceNo.PadLeft(6, '0') + ls_authId.PadRight(6) + Util.Space2(12)
                                    + ls_cjDateTime.Substring(0, 8) + ls_cjDateTime.Substring(8, 6)
                                    + szDesktopNo + szOperator + Util.Space2(109);
                        }
                        break;
                    case "I":     //查询
                        bankParm.TransType = TransType.Query;
                        // Query, reprint and settle all send an all-zero amount.
                        szPackType = "02";
                        szAmount = "000000000000";
                        szDesktopNo = input.PosID.PadLeft(8, '0');
                        szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);
                        ls_in = szPackType + szAmount + Util.Space2(61) + szDesktopNo + szOperator + Util.Space2(109);
                        break;
                    // Sign-in is not sent; only a notice is returned, with Response 0.
                    case "A":     //签到
                        bankParm.MessageText = "每日首次交易，客户端会产生自动签到!";
                        return bankParm;
                    case "P":      //重新打印
                        bankParm.TransType = TransType.PrintLast;
                        szPackType = "15";
                        szAmount = "000000000000";
                        szDesktopNo = input.PosID.PadLeft(8, '0');
                        szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);
                        // A non-empty reference must have at least 6 characters; otherwise
                        // Substring throws and the outer catch reports it. An empty reference
                        // sends "000000".
                        if (input.ReferenceNo.Length > 0)
                        {
                            szSeqNo = input.ReferenceNo.Substring(0, 6);
                        }
                        else
                        {
                            szSeqNo = "000000";
                        }
                        ls_in = szPackType + szAmount + Util.Space2(23) + szSeqNo + Util.Space2(32) + szDesktopNo + szOperator + Util.Space2(109);
                        break;
                    case "0":       //日结
                        bankParm.TransType = TransType.Settle;
                        szPackType = "18";
                        szAmount = "000000000000";
                        szDesktopNo = input.PosID.PadLeft(8, '0');
                        szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);
                        ls_in = szPackType + szAmount + Util.Space2(61) + szDesktopNo + szOperator + Util.Space2(109);
                        break;

                    default:
                        bankParm.MessageText = "没有此交易类型";
                        return bankParm;
                }

                if (File.Exists(ls_print))
                {
                    File.Delete(ls_print);
                }

                LogWriter.WriteLog("银联接口请求参数:" + ls_in, false);
                StringBuilder sInInfo = new StringBuilder(ls_in);
                // The int result is not read; the outcome comes only from the reply text.
                Yada_Mpos(sInInfo, ls_receiptInfo);
                string strResponseResult = ls_receiptInfo.ToString();
                LogWriter.WriteLog("银联接口返回参数:" + strResponseResult, false);

                if (strResponseResult.Length < 1)
                {
                    bankParm.MessageText = "银联接口返回信息为空！";
                    return bankParm;
                }

                // Characters 2 and 3 hold the result flag, and "00" means success. The message is
                // read as bytes 4 to 43 of the GB2312 form, so double-byte characters are counted
                // correctly.
                string flgResult = strResponseResult.Substring(2, 2);//结果标志位内容
                Encoding LocalEncoding = Encoding.GetEncoding("gb2312");
                byte[] ByteArray = LocalEncoding.GetBytes(strResponseResult);
                string ResMsg = LocalEncoding.GetString(ByteArray, 4, 40).Trim();

                if (flgResult == "00")
                {
                    #region 响应码成功
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // The card number is read from bytes 44 to 62, and a blank number becomes
                        // twenty 9s. The other fields are read from these byte ranges: date/time
                        // 142 to 155, auth 168 to 173, trace 174 to 179, and sequence 180 to 185.
                        szCardNo = LocalEncoding.GetString(ByteArray, 44, 19).Trim();
                        if (szCardNo.Length == 0)
                        {
                            szCardNo = "99999999999999999999";
                        }
                        szChargeDateTime = LocalEncoding.GetString(ByteArray, 142, 14).Trim();
                        szAuthId = LocalEncoding.GetString(ByteArray, 168, 6).Trim();
                        szTraceNo = LocalEncoding.GetString(ByteArray, 174, 6).Trim();
                        szSeqNo = LocalEncoding.GetString(ByteArray, 180, 6).Trim();

                        bankParm.Response = 1;
                        bankParm.CardNo = szCardNo;
                        bankParm.Amount = input.Amount;
                        // ReferenceNo is left empty; the original transaction data travels only in
                        // Memo.
                        bankParm.ReferenceNo = "";
                        bankParm.PrintFile = ls_print;
                        bankParm.OperID = input.OperID;
                        bankParm.OperName = input.OperName;
                        bankParm.Memo = szAuthId + "/" + szTraceNo + "/" + szSeqNo + "/" + szChargeDateTime;
                        bankParm.MessageText = "";
                    }
                    else
                    {
                        // Successful query, reprint and settle calls return no card data and an
                        // Amount of 0.
                        bankParm.Response = 1;
                        bankParm.CardNo = "";
                        bankParm.Amount = 0;
                        bankParm.ReferenceNo = "";
                        bankParm.PrintFile = ls_print;
                        bankParm.OperID = input.OperID;
                        bankParm.OperName = input.OperName;
                        bankParm.Memo = "";
                        bankParm.MessageText = "";
                    }
                    #endregion
                }
                else
                {
                    bankParm.MessageText = "交易失败，响应信息：" + ResMsg;
                }
            }
            catch (Exception ex)
            {
                bankParm.MessageText = "银联接口异常:" + ex.Message;
                return bankParm;
            }

            return bankParm;
        }
    }
}
