/*
 * Runs card terminal operations through the native BankTrans function with a 200-character
 * fixed-width request. Request maps TransType to a one-letter code. CallMeth fills an all-spaces
 * template, sets the fields the operation needs, calls the DLL and reads the reply by character
 * position. Before the reply is written to returnbank.txt, MaskReply replaces its card-number
 * positions with asterisks. A successful payment, cancel or return returns Memo as "@/" plus the
 * 6-character reply reference, so a later same-day cancel finds that reference in part 1. The
 * reported amount is read from the reply, and exceptions propagate to the caller.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.IO;
using misDLL;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 联迪接口
    /// </summary>
    public class Bank026 : BankBase
    {

        /// <summary>
        /// InfoId 当前购物车使用的方法
        /// </summary>
        /// <param name="ls_str_in"></param>
        /// <param name="ls_str_out"></param>
        /// <returns></returns>
        [DllImport("MisPos.dll")]
        static extern uint BankTrans(String ls_str_in, System.Text.StringBuilder ls_str_out);

        /// <summary>
        /// Sets BankCode and BankName, the identity values this interface carries through BankBase.
        /// </summary>
        public Bank026()
        {
            this.BankCode = "026";
            this.BankName = "联迪LanDi_MisPOS V1.0.2";
        }

        /// <summary>
        /// POS 打印 【必实现】
        /// </summary>
        /// <param name="input"></param>
        /// <returns>输出参数必填：Response=1或-1，成功或失败；MessageText</returns>
        /// 
        public override BankParm Request(BankParm input)
        {
            // Each supported TransType is mapped to CallMeth's letter code. Print variants share
            // "P", and unknown types get a message-only result.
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
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// The ten fields are concatenated in declaration order, so each must already have its
        /// fixed width.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;                                          // 27	 POS机编号
            public string operid;                                         // 27	 操作员编号           
            public string trans;                                          // 27	 交易类型
            public string amount;                                         // 27	 总金额
            public string old_date;                                       // 27	 原交易日期
            public string old_reference;                                  // 27	 原交易参考号
            public string old_trace;                                      // 27	 原交易流水号
            public string trk2;                                           // 27	 二磁道信息
            public string trk3;                                           // 27	 三磁道信息
            public string lrc;                                            // 27	 值验证LRC
        };
        /// <summary>
        /// Builds the request, calls BankTrans, logs the masked reply and returns a new BankParm.
        /// Response is 1 only on reply code "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm rel_str = new BankParm();
            MIS_POS_STR pos_str = new MIS_POS_STR();

            string msg_in = string.Empty;
            rel_str.Response = 0;

            string ls_amount = string.Empty;

            //InfoId POS终端号/当前购物车使用的方法。
            string ls_posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);

            //InfoId 操作员/当前购物车使用的方法。
            string ls_operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

            string ls_lrc = "";
            Random r = new Random();
            while (ls_lrc.Length < 3)
            {
                ls_lrc += r.Next(9).ToString();//产生一个0-8的随机数
            }


            // Three random digits fill the 3-character check field.
            pos_str.lrc = ls_lrc.ToString();
            // IDs are right-padded to 8 characters after trimming. A longer ID makes Space throw.
            pos_str.posid = ls_posid;
            pos_str.operid = ls_operid;
            string szPrtFileName = "P_TackSingle.txt";//打印文件名称

            //交易日期=当前时间。
            string ls_transDate = DateTime.Now.Year.ToString()
                + DateTime.Now.Month.ToString().PadLeft(2, '0')
                + DateTime.Now.Day.ToString().PadLeft(2, '0')
                + DateTime.Now.Hour.ToString().PadLeft(2, '0')
                + DateTime.Now.Minute.ToString().PadLeft(2, '0')
                + DateTime.Now.Second.ToString().PadLeft(2, '0');


            string szTimeStamp = "";
            string szMysTemp = Util.Space(1024);
            StringBuilder p_psMessage = new StringBuilder(Space(1024));

            // Blank defaults are amount 12, date 8, reference 12, trace 6, track 2 37 and track 3
            // 104. Together with the 8+8+2+3 characters of the fixed fields, the request is always
            // 200 characters.
            pos_str.amount = Space(12).ToString();
            pos_str.old_date = Space(8).ToString();
            pos_str.old_reference = Space(12).ToString();
            pos_str.old_trace = Space(6).ToString();
            pos_str.trk2 = Space(37).ToString();
            pos_str.trk3 = Space(104).ToString();

            switch (ls_transType)
            {
                case "C":
                    rel_str.TransType = TransType.Pay;
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    pos_str.amount = ls_amount;
                    pos_str.trans = "00";
                    break;
                case "D":
                case "R":
                    rel_str.TransType = TransType.Cancel;
                    DateTime theDate = DateTime.Now.Date;
                    DateTime theOldDate = input.OperDate.Date;
                    // Only yyyyMMdd is built here, 8 characters that fit old_date exactly for a
                    // return.
                    ls_transDate = input.OperDate.Date.Year.ToString()
                        + input.OperDate.Date.Month.ToString().PadLeft(2, '0')
                        + input.OperDate.Date.Day.ToString().PadLeft(2, '0');

                    TimeSpan ts = theDate - theOldDate;
                    // Zero whole days between today and the original date sends a void ("01"). Any
                    // other difference sends a return ("02").
                    if (ts.Days >= 0 && ts.Days < 1)
                    {
                        rel_str.TransType = TransType.Cancel;
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        pos_str.amount = ls_amount;
                        pos_str.trans = "01";

                        //InfoId 退货编号格式应该是：当初送到银行返回的已付成功后的银行流水 lsh
                        //当初交易流水/交易参考号 这个交易流水转换得有意义了
                        string[] arrData = input.Memo.Split('/');
                        // Memo needs at least two '/'-separated parts. Part 1, the reply reference
                        // after "@/" from the original payment, becomes the 6-character old_trace.
                        pos_str.old_trace = arrData[1].ToString();
                    }
                    else
                    {
                        rel_str.TransType = TransType.Return;
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        pos_str.amount = ls_amount;
                        pos_str.trans = "02";

                        // ReferenceNo is right-padded to 12, so "123456" becomes "123456" plus six
                        // spaces. A longer value is not cut and would shift the later fields.
                        pos_str.old_reference = input.ReferenceNo.PadRight(12);
                        pos_str.old_date = ls_transDate;
                    }
                    break;
                case "I":
                    rel_str.TransType = TransType.Query;
                    pos_str.trans = "03";
                    break;
                case "0":
                    rel_str.TransType = TransType.Settle;
                    pos_str.trans = "06";
                    break;
                case "P":
                    rel_str.TransType = TransType.PrintLast;
                    pos_str.trans = "04";
                    //修改为如果有提供参考号，则以参考号值为准，否则反之
                    if (input.ReferenceNo.Length > 0)
                    {
                        // A supplied ReferenceNo fills the 6-character trace field; otherwise it
                        // stays blank.
                        pos_str.old_trace = input.ReferenceNo;
                    }
                    break;
                case "A":
                    rel_str.TransType = TransType.SignIn;
                    pos_str.trans = "05";
                    break;
                default:
                    rel_str.MessageText = "没有此交易类型";
                    return rel_str;
            }

            // Concatenation order matches the struct's declaration order.
            szMysTemp = pos_str.posid + pos_str.operid + pos_str.trans + pos_str.amount +
                                        pos_str.old_date + pos_str.old_reference + pos_str.old_trace +
                                         pos_str.trk2 + pos_str.trk3 + pos_str.lrc;

            try
            {
                szTimeStamp = "";

                if (File.Exists(szPrtFileName))
                {
                    File.Delete(szPrtFileName);
                }

                // The numeric result of BankTrans is not used; only the reply buffer is read.
                BankTrans(szMysTemp, p_psMessage);
            }
            catch (Exception ex)
            {
                // DLL failures reach the caller as exceptions instead of as a failed BankParm.
                throw ex;
            }

            szMysTemp = p_psMessage.ToString();

            // A reply shorter than 2 characters makes Substring throw here.
            string ls_response = szMysTemp.Substring(0, 2);

            // The masked reply replaces any previous log, whatever the response code.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", MaskReply(szMysTemp) + "LANDICCBMISPOS测试日志");
            }
            else
            {

                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", MaskReply(szMysTemp) + "LANDICCBMISPOS测试日志");
            }
            if (ls_response == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_CardNo;
                    string ls_refNo;
                    string ls_memo;

                    // Characters 6–25 hold the card number. A blank one becomes twenty 9s.
                    ls_CardNo = szMysTemp.Substring(6, 20).Trim();
                    if (ls_CardNo.Trim().Length == 0)
                    {
                        ls_CardNo = "99999999999999999999";
                    }

                    // The 12 characters at 36–47 are read as an amount in cents. A non-numeric
                    // value throws FormatException.
                    string ls_transDate1 = szMysTemp.Substring(36, 12);
                    // Characters 30–35 are the reference that goes into Memo and ReferenceNo.
                    ls_refNo = szMysTemp.Substring(30, 6);

                    decimal dec_amt = 0;

                    dec_amt = new decimal(0);
                    // For example, "000000001234" gives 12.34.
                    dec_amt = Math.Round(Convert.ToDecimal(ls_transDate1) / 100, 2);

                    // The "@" placeholder keeps the reference in part 1, where the cancel branch
                    // reads it.
                    ls_memo = "@/" + ls_refNo;

                    rel_str.Response = 1;
                    rel_str.CardNo = ls_CardNo;
                    rel_str.Amount = dec_amt;
                    rel_str.ReferenceNo = ls_refNo;
                    rel_str.PrintFile = szPrtFileName;
                    rel_str.OperID = input.OperID;
                    rel_str.OperName = input.OperName;
                    rel_str.Memo = ls_memo;
                    rel_str.MessageText = "";

                }
                else
                {
                    // Query, settle, print and sign-in succeed with empty card and memo fields and
                    // an amount of 0.
                    rel_str.Response = 1;
                    rel_str.CardNo = "";
                    rel_str.Amount = 0;
                    rel_str.ReferenceNo = "";
                    rel_str.PrintFile = szPrtFileName;
                    rel_str.OperID = input.OperID;
                    rel_str.OperName = input.OperName;
                    rel_str.Memo = "";
                    rel_str.MessageText = "";
                }

            }
            else
            {
                // A non-"00" code is returned in the message, and Response stays 0.
                rel_str.MessageText = "交易失败，响应码：" + ls_response;
            }

            return rel_str;
        }


        /// <summary>
        /// Returns count spaces for padding. A negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string strSpace = string.Empty.PadLeft(count, ' ');
            return strSpace;
        }

        /// <summary>
        /// Returns the reply with characters 6–25 (the card number) replaced by '*'.
        /// </summary>
        private string MaskReply(string reply)
        {
            // Replies of 6 characters or fewer are returned unchanged. A 15-character reply gives
            // len 9, so 6 characters are kept and 9 asterisks follow. Anything past position 26 is
            // kept as is.
            if (reply.Length <= 6) return reply;
            int len = Math.Min(20, reply.Length - 6);
            return reply.Substring(0, 6) + new string('*', len) + reply.Substring(6 + len);
        }

    }
}
