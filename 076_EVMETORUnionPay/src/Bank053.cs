/*
 * Runs card-terminal trades through one native entry point that takes a trade code and
 * pipe-delimited text, with no session handle to open or close. Request maps the caller's trade
 * kind to a letter, and CallMeth maps that letter to a two-digit trade code and builds the field
 * text. CallMeth then clears the old print file, calls the terminal, logs the reply and reads the
 * response code from the first two bytes. On "00" for a sale, void or return, it takes reference,
 * card and ticket fields from the pipe-split reply. A sale stores "reference/ticket" in Memo, and
 * later voids and returns read both values back from that Memo.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Web;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Data;

namespace EVMETOR.UnionPay
{
    public class Bank053 : BankBase
    {
        #region
        /// <summary>
        /// Field holders for one trade. Only the text joined from tr_amount, mis_trade_number and
        /// ref_no, plus txn_type as a separate argument, reaches the terminal.
        /// </summary>
        public struct MIS_POS_STR
        {
            //指令传输用的数据结构定义
            //说明：指令 （1-条语句）   请求 “C”  撤销  "D"  退货  "R" 查询 "I"  签到 "A"  打印指定 "P"  指定打印 "p"

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;  //客户端

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;  //操作员

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string txn_type;  //操作代码

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;     //参考号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst =6)]
            public string mis_trade_number;     //系统小票号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;    //校验码

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;   //预留

        }
        #endregion


        /// <summary>
        /// Loaded from a fixed absolute path. It takes a type code, the trade code, pipe-delimited
        /// input text and an output builder for the reply.
        /// </summary>
        [DllImport(@"c:\gmc\umsDevTool_sp30.dll")]
        static extern uint umsTraditionalPay(string type, string txn_type, StringBuilder ls_str_in, StringBuilder ls_str_out);
        public Bank053()
        {
            BankCode = "053";
            BankName = "银联商务MISPOS1.1.2";
        }

        /// <summary>
        /// Same mapping as Bank052: both print kinds share "P", and an unknown kind returns only an
        /// error message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:         //消费
                    return this.CallMeth(input,"C");
                case TransType.Cancel:      //消费撤销
                    return this.CallMeth(input, "D");
                case TransType.Return:      //退货
                    return this.CallMeth(input, "R");
                case TransType.Query:       //查询
                    return this.CallMeth(input, "I");
                case TransType.SignIn:      //签到

                    return this.CallMeth(input, "A");
                case TransType.PrintLast:   //打印上一笔 //打印指定
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:      //结算，批结
                    return this.CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// 调用银联的dll接口
        /// </summary>
        /// <param name="input">参数</param>
        /// <param name="ls_transType">操作类型(" + "原C , D , R , I , A , P , 0 传过来的是英文)</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bp = new BankParm();
            MIS_POS_STR tradeInputInfo = new MIS_POS_STR();
            var posNo = string.Empty;
            bp.Response = 0;
            // Pads the ID to 8 characters. An ID longer than 8 after trimming makes the count
            // negative, so Space throws.
            string PosID = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string OperID = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

            //写入商户号和操作员号
            tradeInputInfo.pos_client_no = PosID;
            tradeInputInfo.oper_no = OperID;

            // A relative name, deleted before each trade and returned as PrintFile on success.
            string fileName = "print.txt";

            DateTime ld_now = DateTime.Now;
            string txData = ld_now.Year.ToString() + ld_now.Month.ToString().PadLeft(2, '0') + ld_now.Day.ToString().PadLeft(2, '0') + ld_now.Hour.ToString().PadLeft(2, '0') + ld_now.Minute.ToString().PadLeft(2, '0') + ld_now.Second.ToString().PadLeft(2, '0').ToString();
            string outStr = "";

            //发送数据
            string strInput = Util.Space(2048);
            // The native call writes the reply here, so 2048 spaces reserve that much room.
            StringBuilder strOut = new StringBuilder();//分配缓冲区
            strOut.Append(strInput);

            switch (ls_transType)
            {
                case "C":
                    bp.TransType = TransType.Pay;
                    int tmp_amt = Convert.ToInt32(input.Amount * 100);
                    tradeInputInfo.txn_type = "01";
                    // The amount is sent as decimal text, so 12.34 is sent as "12.34". It is
                    // followed by nine pipes for the remaining empty fields.
                    tradeInputInfo.tr_amount = input.Amount.ToString();
                    outStr = tradeInputInfo.tr_amount + "|||||||||";
                    break;
                case "D":
                case "R":
                    bp.TransType = TransType.Cancel;
                    DateTime tmp_datnow = DateTime.Now;
                    DateTime tmp_date = tmp_datnow.Date;
                    DateTime old_date = input.OperDate.Date;//原订单日期
                    //交易日期
                    txData = old_date.Year.ToString() + old_date.Month.ToString().PadLeft(2, '0') + old_date.Day.ToString().PadLeft(2, '0');
                    // The original date as yyyyMMdd, used as the fourth field of a return.
                    string oldDate = txData;
                    txData = txData + old_date.Hour.ToString().PadLeft(2, '0') + old_date.Minute.ToString().PadLeft(2, '0') + old_date.Second.ToString().PadLeft(2, '0');
                    // Whole days from the original date to today at midnight. Zero sends a void
                    // (code 02); any other value, including a negative one from a future date,
                    // sends a return (code 06).
                    int tmp1_num5 = (int)tmp_date.Subtract(old_date).Days;
                    int tmp_amt2 = Convert.ToInt32(input.Amount * 100);
                    tradeInputInfo.tr_amount = input.Amount.ToString();

                    if (tmp1_num5 >= 0 && tmp1_num5 < 1)
                    {
                        bp.TransType = TransType.Cancel;
                        tradeInputInfo.txn_type = "02";
                        // Memo must hold "reference/ticket" with at least one '/', otherwise index
                        // 1 throws outside any try; a sale stores this shape in Memo further down.
                        string[] ly_array = input.Memo.Split('/');
                        tradeInputInfo.mis_trade_number = ly_array[1].ToString();
                        tradeInputInfo.ref_no = ly_array[0].ToString();
                        //发送数据
                        outStr = tradeInputInfo.tr_amount + "|" + tradeInputInfo.mis_trade_number + "||||||||";
                    }
                    else
                    {
                        bp.TransType = TransType.Return;
                        tradeInputInfo.txn_type = "06";

                        // The return path splits Memo the same way, so it needs the same
                        // "reference/ticket" shape.
                        string[] ly_array = input.Memo.Split('/');

                        tradeInputInfo.mis_trade_number = ly_array[1].ToString();
                        tradeInputInfo.ref_no = ly_array[0].ToString();
                        //发送数据
                        outStr = tradeInputInfo.tr_amount + "||" + tradeInputInfo.ref_no + "|" + oldDate + "||||||";
                    }
                    break;
                case "I":
                    bp.TransType = TransType.Query;
                    tradeInputInfo.txn_type = "07";
                    // Query, settle and sign-in carry only their trade code; every text field is
                    // empty.
                    outStr =  "||||||||||";
                    break;
                case "0":
                    bp.TransType = TransType.Settle;
                    tradeInputInfo.txn_type = "05";
                    outStr = "||||||||||";
                    break;
                case "P":
                    bp.TransType = TransType.PrintLast;
                    tradeInputInfo.txn_type = "03";
                    // A non-empty ReferenceNo is sent in the second field as the ticket to
                    // reprint; otherwise all fields are empty.
                    if (input.ReferenceNo.Length > 0)
                    {
                        tradeInputInfo.mis_trade_number = input.ReferenceNo;
                        outStr = "|"+ tradeInputInfo.mis_trade_number + "||||||||";
                    }
                    else
                    {
                        outStr = "|||||||||";
                    }
                    break;
                case "A":
                    bp.TransType = TransType.SignIn;
                    tradeInputInfo.txn_type = "04";
                    outStr = "||||||||||";
                    break;
                default:
                    bp.MessageText = "没有此交易类型";
                    // No native session is held on this path, so nothing needs releasing before
                    // the return.
                    return bp;
            }
            #region 银联操作


            try
            {
                strInput = "";
                //清除以前交易返回的信息

                if (File.Exists(fileName))
                {
                    // Removes the previous trade's print output, so the file named in the result
                    // belongs to this trade.
                    File.Delete(fileName);
                }
                

                StringBuilder tmp = new StringBuilder(outStr);
                // The first argument is always "01". The uint result is not checked; only the
                // reply text is used.
                umsTraditionalPay("01", tradeInputInfo.txn_type, tmp, strOut);
                strInput = strOut.ToString();
                // The log is written in its own try, so a file error does not change the
                // trade result.
                try
                {
                    if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                    {
                        File.Delete(Application.StartupPath + "\\returnbank.txt");
                        File.WriteAllText(Application.StartupPath + "\\returnbank.txt", strInput + "银联商务MISPOS测试日志");
                    }
                    else
                    {
                        File.WriteAllText(Application.StartupPath + "\\returnbank.txt", strInput + "银联商务MISPOS测试日志");
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                var mes = "连接银联pos失败:" + ex.Message;
                bp.MessageText = mes;
                return bp;
            }

            if (strInput.Length < 1)
            {
                // An empty reply ends the trade as a failure.
                bp.MessageText = "返回的长度为0";
                return bp;
            }

            //返回参数说明
            Encoding gb = Encoding.GetEncoding("GB2312");
            byte[] byteStr = gb.GetBytes(strInput);
            // The response code is the first two bytes of the GB2312 reply, and "00" means
            // success.
            string showString = gb.GetString(byteStr, 0, 2);

            if (showString == "00")
            {
                //当是消费、撤销和退货三个交易时返回卡号、交易金额和参考号
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string gs_plainText = gb.GetString(byteStr);
                    // Fields are counted from 0 after the split on '|': 5 is the reference, 8 the
                    // card number and 9 the value stored as the Memo ticket. A reply with fewer
                    // than 10 fields throws below, and that is caught, leaving Response at 0.
                    string[] gs_temp_strs = gs_plainText.Split('|');


                    string cardNo = "";
                    string ReferenceNo = "";
                    string Coupon = "";


                    try
                    {


                        cardNo = gs_temp_strs[8].Trim();
                        // A blank card number becomes twenty nines.
                        if (cardNo.Length == 0) { cardNo = "99999999999999999999"; }
                        ReferenceNo = gs_temp_strs[5].Trim();
                        Coupon = gs_temp_strs[9].Trim();
                    }
                    catch (Exception ex)
                    {
                        bp.MessageText = "转换截取失败：" + ex.Message;
                        return bp;

                    }

                    // Stored as "reference/coupon"; a later void or refund splits it on '/' and
                    // takes index 0 as the reference and index 1 as the ticket number.
                    string memo = ReferenceNo + "/" + Coupon;

                    bp.Response = 1;
                    bp.CardNo = cardNo;
                    // The amount is echoed from the request, not read from the reply.
                    bp.Amount = input.Amount;
                    bp.ReferenceNo = ReferenceNo;
                    bp.PrintFile = fileName;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = memo;
                    bp.MessageText = "";
                    bp.OperDate = DateTime.Now;
                }
                else
                {
                    // Other successful kinds return empty trade data, and OperDate is not set on
                    // this path.
                    bp.Response = 1;
                    bp.CardNo = "";
                    bp.Amount = 0;
                    bp.ReferenceNo = "";
                    bp.PrintFile = fileName;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = "";
                    bp.MessageText = "";
                }

            }
            else
            {
                // Response stays 0, so the caller sees a failure, with the reply code in the
                // message.
                bp.MessageText = "交易失败，响应码：" + showString;
            }

            #endregion
            return bp;
        }

        protected string Space(int count)
        {
            // PadLeft on an empty string yields count spaces; a negative count throws.
            string tmpStr = string.Empty.PadLeft(count, ' ');
            return tmpStr;
        }
    }
}
