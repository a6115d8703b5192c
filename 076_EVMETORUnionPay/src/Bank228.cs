/*
 * Drives a bank-card and QR payment terminal through a native library. Request maps each TransType
 * to a one-letter code and passes it to CallMeth. CallMeth builds a fixed-width request string,
 * calls Yada_Mpos and decodes the fixed-position reply into a BankParm. A sale first opens
 * FrmBankchoose064 to choose card or QR and stores the payment kind in instance fields. A
 * successful sale, void or refund packs the reply fields into a slash-separated Memo, and a later
 * void or refund splits that Memo by position to rebuild the original reference.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    #region 银联北京亚大接口
    /// <summary>
    /// Adapter for bank code 228. It keeps per-transaction values in instance fields that each
    /// CallMeth run overwrites, so one instance should not serve overlapping calls.
    /// </summary>
    public class Bank228 : BankBase
    {
        #region 定义变量
        //接口
        [DllImport("D:\\bmp\\libmpos.dll", EntryPoint = "Yada_Mpos")]
        private static extern int Yada_Mpos(StringBuilder ls_str_in, StringBuilder ls_str_out);

        //包头
        private string szPackType = String.Empty;
        //金额
        private string szAmount = String.Empty;
        //POS终端号
        private string szDesktopNo = String.Empty;
        //操作员
        private string szOperator = String.Empty;
        //请求二维码
        private string szQRInfo = String.Empty;
        //支付标记
        private string szTranFlag = String.Empty;
        //银行卡号
        private string szCardNo = String.Empty;
        //交易时间
        private string szChargeDateTime = String.Empty;
        //授权号
        private string szAuthId = String.Empty;
        //票据号
        private string szTraceNo = String.Empty;
        //流水号
        private string szSeqNo = String.Empty;
        //付款凭证号
        private string szTranPayNo = String.Empty;
        /// <summary>
        /// Set to true when the sale dialog's choice starts with POS. The sale case reads it to
        /// choose the QR layout, which appends the scanned code in place of the plain 97-character
        /// tail.
        /// </summary>
        private bool isQRInfo = false;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public Bank228()
        {
            BankCode = "228";
            BankName = "北京亚大MIS接口1.0";
            // NeedRefNo is turned off here, but a reprint still reads ReferenceNo when one is
            // given.
            NeedRefNo = false;
        }

        /// <summary>
        /// 统一接口请求入口
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // PrintLast and PrintTheTrans both send code P. lookup goes out as F and Settle as 0.
            // Any other TransType returns a BankParm that only carries a message.
            switch (input.TransType)
            {
                case TransType.Pay://消费         
                    return CallMeth(input, "C");
                case TransType.Cancel://消费撤销
                    return CallMeth(input, "D");
                case TransType.Return://退货
                    return CallMeth(input, "R");
                case TransType.Query://交易状态查询
                    return CallMeth(input, "I");
                case TransType.SignIn://签到
                    return CallMeth(input, "A");
                case TransType.PrintLast://重印上一笔小票
                case TransType.PrintTheTrans://打印指定的交易小票
                    return CallMeth(input, "P");
                case TransType.lookup://结算查询
                    return CallMeth(input, "F");
                case TransType.Settle://结算
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// 中间处理接口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0 and becomes 1 only after a 00 reply, so every early return
            // below reports failure.
            BankParm output = new BankParm();
            output.Response = 0;
            //交易请求串
            string ls_str = "";
            StringBuilder ls_str_out = new StringBuilder(1024);
            // Receipt path returned in PrintFile. It is deleted before each call, so whatever
            // exists afterwards belongs to this request.
            string ls_returnFile = @"D:\bmp\PRINT.txt";
            try
            {
                if (ls_transType == "C")
                {
                    //弹出交易类型界面
                    FrmBankchoose064 frm = new FrmBankchoose064();
                    // The dialog's bankNo decides the sale kind: empty aborts, a value starting
                    // with POS is a QR sale whose code follows the first slash, and anything else
                    // is a card sale.
                    frm.ShowDialog();
                    string pwn = frm.bankNo;
                    if (string.IsNullOrEmpty(pwn))
                    {
                        output.MessageText = "未选择交易方式！";
                        return output;
                    }
                    // A choice shorter than three characters makes Substring throw, and a POS
                    // choice with no slash makes ls[1] throw; the outer catch turns either into an
                    // error message.
                    if (pwn.Substring(0, 3) == "POS")
                    {
                        string[] ls = pwn.Split('/');
                        szQRInfo = ls[1];
                        isQRInfo = true;
                        //支付标记判定
                        string chkResult = Util.confirmPayType(szQRInfo);
                        if (chkResult == "支付宝")
                        {
                            szTranFlag = "支付宝";
                        }
                        else if (chkResult == "微信")
                        {
                            szTranFlag = "微信";
                        }
                        else
                        {
                            szTranFlag = "银联二维码";
                        }
                    }
                    else
                    {
                        szQRInfo = "";
                        szTranFlag = "银联卡";
                    }
                }
                // The dialog step above runs only for code C. Voids and refunds instead take the
                // payment kind from the stored Memo.
                switch (ls_transType)
                {
                    //消费
                    case "C":
                        if (isQRInfo == true)
                        {
                            output.TransType = TransType.Pay;
                            szPackType = "00";
                            // Amount in cents, zero-padded to 12 digits: 12.34 becomes 1234, then
                            // 000000001234. A value too large for Int32 throws and is caught by
                            // the outer catch.
                            szAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            szDesktopNo = input.PosID.PadLeft(8, '0');
                            // The operator ID is trimmed and filled out to a nine-character field;
                            // for example, OP1 gets six filler characters.
                            szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);
                            //消费包体
                            ls_str = szPackType + szAmount + Util.Space2(61) + szDesktopNo + szOperator + Util.Space2(33) + szQRInfo.Trim() + Util.Space2(64 - szQRInfo.Trim().Length);
                        }
                        else
                        {
                            output.TransType = TransType.Pay;
                            szPackType = "00";
                            szAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            szDesktopNo = input.PosID.PadLeft(8, '0');
                            szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);
                            //消费包体
                            ls_str = szPackType + szAmount + Util.Space2(61) + szDesktopNo + szOperator + Util.Space2(97);
                        }

                        break;
                    //消费撤销和退货
                    case "D":
                    case "R":
                        // Voids and refunds both report TransType.Cancel, and the D and R codes
                        // take the same path below.
                        output.TransType = TransType.Cancel;
                        DateTime now = DateTime.Now;
                        DateTime nowdate = now.Date;
                        DateTime olddate = input.OperDate.Date;
                        // Memo is the slash-separated string written on a successful sale: kind,
                        // auth ID, trace, sequence, voucher, date-time, amount. Parts are read by
                        // index, so fewer than six parts (seven for a same-day card refund) throw
                        // into the outer catch.
                        string[] Memos = input.Memo.Split('/');
                        string CardType = Memos[0].ToString().Trim(); //银行卡类型
                        // szTranFlag takes the original's kind, so the success branch assigns
                        // payway from it.
                        szTranFlag = CardType;
                        string Authid = Memos[1].ToString().Trim(); //授权号
                        string oldSeqNo = Memos[2].ToString().Trim(); //原流水号
                        string oldTraceNo = Memos[3].ToString().Trim(); //原刷卡器票据号
                        string oldTranPayNo = Memos[4].ToString().Trim(); //付款凭证号
                        // Drops the first five characters of the voucher. A five-character voucher
                        // becomes empty; shorter ones are kept whole.
                        if (oldTranPayNo.Length >= 5)
                        {
                            oldTranPayNo = oldTranPayNo.Substring(5, oldTranPayNo.Length - 5);
                        }
                        string oldChargeDateTime = Memos[5].ToString().Trim(); //交易日期
                        LogWriter.WriteLog("交易方式：" + CardType + " |授权号：" + Authid + " |流水号：" + oldSeqNo + " |票据号：" + szSeqNo + " |付款凭证号" + oldTranPayNo + " |交易日期" + oldChargeDateTime,false);
                        //消费撤销和退货不受二维码影响
                        //消费撤销
                        szPackType = "01";
                        szAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        szDesktopNo = input.PosID.PadLeft(8, '0');
                        szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);
                        int iRet = 0;
                        switch (CardType)
                        {
                            case "银联卡":
                                // Whole-day difference between the original date and today. 0
                                // means same day; a later OperDate gives a negative value, which
                                // also counts as not same day.
                                iRet = (nowdate - olddate).Days;
                                //当天交易
                                if (iRet >= 0 && iRet < 1)
                                {
                                    //当天非整单不能退货
                                    if (Memos[6] != szAmount)
                                    {
                                        // A same-day card refund must match the original amount
                                        // exactly. Memos[6] holds the padded sale amount, so
                                        // 000000001234 matches only a request of 12.34.
                                        GLog.WriteLog("当天非整单,无法退货！");
                                        output.MessageText = "当天非整单,无法退货！";
                                        return output;
                                    }
                                    else
                                    {
                                        szPackType = "01";
                                        // Same-day card packet places Memos[3], zero-padded to six
                                        // digits, inside the sale layout's 61-character gap (23 +
                                        // 6 + 32).
                                        ls_str = szPackType + szAmount + Util.Space2(23) + oldTraceNo.PadLeft(6, '0') + Util.Space2(32) + szDesktopNo + szOperator + Util.Space2(97);
                                    }
                                }
                                else
                                {
                                    // On another day the card packet uses type 05 and carries
                                    // Memos[2], the auth ID and the original date-time. The 8 + 6
                                    // split needs at least 14 characters, or Substring throws.
                                    szPackType = "05";
                                    ls_str = szPackType + szAmount + Util.Space2(23) + oldSeqNo.PadLeft(6, '0') + Authid + Util.Space2(12) + oldChargeDateTime.Substring(0, 8) + oldChargeDateTime.Substring(8, 6) + szDesktopNo + szOperator + Util.Space2(97);
                                }
                                break;
                            case "支付宝":
                            case "微信":
                                iRet = (nowdate - olddate).Days;
                                //当天交易
                                if (iRet >= 0 && iRet < 1)
                                {
                                    szPackType = "05";
                                    // Only same-day wallet refunds build a packet; on any other
                                    // day ls_str stays empty and the request is rejected below
                                    // without calling the terminal.
                                    ls_str = szPackType + szAmount + Util.Space2(23) + oldSeqNo.PadLeft(6, '0') + Util.Space2(32) + szDesktopNo + szOperator + oldTranPayNo + Util.Space2(33 - oldTranPayNo.Length) + Util.Space2(64);
                                }
                                break;
                            case "银联二维码":
                                iRet = (nowdate - olddate).Days;
                                //当天交易
                                if (iRet >= 0 && iRet < 1)
                                {
                                    szPackType = "05";
                                    // UnionPay QR refunds combine two layouts: the reference block
                                    // of a later-day card refund, plus the voucher padded to 33
                                    // and a 64-character tail.
                                    ls_str = szPackType + szAmount + Util.Space2(23) + oldSeqNo.PadLeft(6, '0') + Authid + Util.Space2(12) + oldChargeDateTime.Substring(0, 8) + oldChargeDateTime.Substring(8, 6) + szDesktopNo + szOperator + oldTranPayNo + Util.Space2(33 - oldTranPayNo.Length) + Util.Space2(64);
                                }
                                break;
                            default:
                                output.MessageText = "交易类型不正确！";
                                return output;
                        }
                        // An empty packet here comes only from a wallet or UnionPay QR original
                        // that is not from today.
                        if (string.IsNullOrEmpty(ls_str))
                        {
                            output.MessageText = "非当天交易,无法退货！";
                            return output;
                        }
                        break;
                    //交易状态查询
                    case "I":
                        output.TransType = TransType.Query;
                        // Query, sign-in, reprint and settlement send an all-zero amount in the
                        // card-sale layout, with no QR field.
                        szPackType = "02";
                        szAmount = "000000000000";
                        szDesktopNo = input.PosID.PadLeft(8, '0');
                        szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);
                        //查询包体
                        ls_str = szPackType + szAmount + Util.Space2(61) + szDesktopNo + szOperator + Util.Space2(97);
                        break;
                    //签到
                    case "A":
                        output.TransType = TransType.SignIn;
                        szPackType = "38";
                        szAmount = "000000000000";
                        szDesktopNo = input.PosID.PadLeft(8, '0');
                        szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);
                        //签到包体
                        ls_str = szPackType + szAmount + Util.Space2(61) + szDesktopNo + szOperator + Util.Space2(97);
                        break;
                    //打印上一笔或者某笔交易打印
                    case "P":
                        output.TransType = TransType.PrintLast;
                        szPackType = "15";
                        szAmount = "000000000000";
                        szDesktopNo = input.PosID.PadLeft(8, '0');
                        szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);
                        if (input.ReferenceNo.Length > 0)
                        {
                            // Reprinting a specific transaction takes the first six characters of
                            // ReferenceNo. A non-empty value shorter than six throws into the
                            // outer catch; an empty one sends 000000.
                            szSeqNo = input.ReferenceNo.Substring(0, 6);
                        }
                        else
                        {
                            szSeqNo = "000000";
                        }
                        //重打印包体
                        ls_str = szPackType + szAmount + Util.Space2(23) + szSeqNo + Util.Space2(32) + szDesktopNo + szOperator + Util.Space2(97);
                        break;
                    //结算查询
                    case "F":
                        // Settlement lookup reports TransType.Settle, the same as the settlement
                        // case below; only the type codes 17 and 18 differ.
                        output.TransType = TransType.Settle;
                        szPackType = "17";
                        szAmount = "000000000000";
                        szDesktopNo = input.PosID.PadLeft(8, '0');
                        szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);
                        //结算查询包体
                        ls_str = szPackType + szAmount + Util.Space2(61) + szDesktopNo + szOperator + Util.Space2(97);
                        break;
                    //结算
                    case "0":
                        output.TransType = TransType.Settle;
                        szPackType = "18";
                        szAmount = "000000000000";
                        szDesktopNo = input.PosID.PadLeft(8, '0');
                        szOperator = input.OperID.Trim() + Util.Space2(9 - input.OperID.Trim().Length);
                        //结算包体
                        ls_str = szPackType + szAmount + Util.Space2(61) + szDesktopNo + szOperator + Util.Space2(97);
                        break;
                    default:
                        output.MessageText = "没有此交易类型";
                        return output;
                }

                // Clearing the old receipt means a file left over from an earlier transaction is
                // never handed back as this one's printout.
                if (System.IO.File.Exists(ls_returnFile))
                    System.IO.File.Delete(ls_returnFile);
                try
                {
                    //银联接口请求参数
                    LogWriter.WriteLog("银联接口请求参数:" + ls_str,false);
                    StringBuilder ls_stri = new StringBuilder(ls_str);
                    //银联接口调用
                    Yada_Mpos(ls_stri, ls_str_out);
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("银联接口异常，" + ex.Message);
                    output.MessageText = "银联接口异常，" + ex.Message;
                    return output;
                }
                //银联接口返回参数
                string l_str_out_Cov = ls_str_out.ToString();
                LogWriter.WriteLog("银联接口返回参数:" + l_str_out_Cov,false);
                //银联接口返回值为空
                if (l_str_out_Cov.Length < 1)
                {
                    output.MessageText = "银联接口返回信息为空！";
                    return output;
                }
                // The reply code sits at character positions 2 and 3, and 00 is the only value
                // treated as success.
                string l_str_rvCode = l_str_out_Cov.Substring(2, 2);
                Encoding ec1 = Encoding.GetEncoding("GB2312");
                // The other fields are cut by GB2312 byte offset, not character index, because
                // Chinese text takes two bytes per character. A reply shorter than 44 bytes makes
                // GetString throw into the outer catch.
                Byte[] bb = ec1.GetBytes(l_str_out_Cov);
                string l_str_rvMsg = ec1.GetString(bb, 4, 40).Trim();
                if (l_str_rvCode == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Reply layout in bytes: card number 44–62, date-time 142–155, auth ID
                        // 168–173, trace 174–179, sequence 180–185, voucher 234–281.
                        szCardNo = ec1.GetString(bb, 44, 19).Trim();
                        if (szCardNo.Length == 0)
                        {
                            // A blank card number is replaced by nineteen 9s, so CardNo is never
                            // empty on a successful payment.
                            szCardNo = "9999999999999999999";
                        }
                        szChargeDateTime = ec1.GetString(bb, 142, 14).Trim();
                        szAuthId = ec1.GetString(bb, 168, 6).Trim();
                        szTraceNo = ec1.GetString(bb, 174, 6).Trim();
                        szSeqNo = ec1.GetString(bb, 180, 6).Trim();
                        szTranPayNo = ec1.GetString(bb, 234, 48).Trim();
                        output.Response = 1;
                        output.CardNo = szCardNo;
                        output.Amount = input.Amount;
                        output.ReferenceNo = "123456";
                        output.PrintFile = ls_returnFile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        // A later void or refund splits this Memo on '/', so the order of these
                        // seven parts must stay in step with the Memos indexes read in the D/R
                        // case.
                        output.Memo = szTranFlag + "/" + szAuthId + "/" + szTraceNo + "/" + szSeqNo + "/" + szTranPayNo + "/" + szChargeDateTime + "/" + szAmount;
                        output.MessageText = "";
                        // Payment type comes from szTranFlag, set during the sale, or from the
                        // original card type for a void or refund.
                        if (szTranFlag == "银联卡")
                        {
                            output.payway = UnionPayType.YL1;
                            output.payname = "银联|银联卡";
                        }
                        else if (szTranFlag == "微信")
                        {
                            output.payway = UnionPayType.YL2;
                            output.payname = "银联|微信";
                        }
                        else if (szTranFlag == "支付宝")
                        {
                            output.payway = UnionPayType.YL3;
                            output.payname = "银联|支付宝";
                        }
                        else if (szTranFlag == "银联二维码")
                        {
                            output.payway = UnionPayType.YL4;
                            output.payname = "银联|银联码";
                        }
                    }
                    else
                    {
                        // Successful non-payment calls return no card, amount or Memo, only the
                        // receipt path and operator.
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0;
                        output.ReferenceNo = "";
                        output.PrintFile = ls_returnFile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }
                }
                else
                {
                    // The failure text joins the two-character reply code with the trimmed 40-byte
                    // message taken from bytes 4–43.
                    output.MessageText = "交易失败，响应信息：" + l_str_rvCode + l_str_rvMsg;
                }
            }
            catch (Exception ex)
            {
                // Any other exception, such as a short Memo, a short reply, an amount overflow or
                // a bad dialog choice, ends here with Response left at 0.
                output.MessageText = "银联接口异常:" + ex.Message;
                return output;
            }
            return output;
        }
    }
    #endregion
}
