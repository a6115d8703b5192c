/*
 * Runs card terminal operations through the native BankTrans function, using the same
 * Request-to-CallMeth flow. CallMeth fills a 556-character fixed-width request from an all-spaces
 * template, overwrites only the fields the chosen operation needs, calls the DLL and reads the
 * reply by character position. A successful payment, cancel or return returns Memo as reply
 * reference, batch field and trace field joined by '/', and a later cancel or return takes these
 * three parts apart. Exceptions from the DLL call, file writes and reply slicing propagate to the
 * caller instead of becoming a failed result.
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
    /// 建行接口
    /// </summary>
    public class Bank025 : BankBase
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
        public Bank025()
        {
            this.BankCode = "025";
            this.BankName = "LANDICCBMISPOS(Ver1.5.4)";
        }

        /// <summary>
        /// POS 打印 【必实现】
        /// </summary>
        /// <param name="input"></param>
        /// <returns>输出参数必填：Response=1或-1，成功或失败；MessageText</returns>
        /// 
        public override BankParm Request(BankParm input)
        {
            // Each supported TransType is turned into the letter CallMeth switches on. Both print
            // variants share "P", and any other type returns a message-only BankParm.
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
        /// Field holder whose values are concatenated in declaration order to form the request.
        /// Every field must already have its fixed width, or all later fields move.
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
            public string old_batch;                                      // 27	 原交易批次号
            public string old_auth;                                       // 27	 原交易授权码
            public string old_terno;                                      // 27	 原交易终端号
            public string szFenqiNum;                                     // 27	 分期付款期数
            public string szServiceNum;                                   // 27	 分期付款手续费种类
            public string szGoodsNo;                                      // 27	 商品编号
            public string trk2;                                           // 27	 二磁道信息
            public string trk3;                                           // 27	 三磁道信息
            public string lrc;                                            // 27	 值验证LRC
            public string szOrderTrace;                                   // 27	 订单编号
            public string szRsv;                                          // 27	 保留域
        };
        /// <summary>
        /// Builds the request, calls BankTrans with it and converts the reply into a new BankParm.
        /// Response is 1 only for reply code "00" and is otherwise left at 0.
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


            // The check field is three random digits, for example "407", generated fresh on each
            // call.
            pos_str.lrc = ls_lrc.ToString();
            // IDs are trimmed and right-padded to 8 characters. An ID longer than 8 makes Space
            // throw.
            pos_str.posid = ls_posid;
            pos_str.operid = ls_operid;
            // This name is deleted before each call and returned as PrintFile on success.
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
            // The 1024 spaces size the output buffer that BankTrans fills.
            StringBuilder p_psMessage = new StringBuilder(Space(1024));

            // Every optional field starts as spaces of its width: amount 12, date 8, reference 12,
            // trace 6, batch 6, authorisation 6, terminal 8, instalments 2 and 2, goods 12, track
            // 2 37, track 3 104, order 20 and reserve 300. Operations that do not set a field
            // still send it blank and correctly placed.
            pos_str.amount = Space(12).ToString();
            pos_str.old_date = Space(8).ToString();
            pos_str.old_reference = Space(12).ToString();
            pos_str.old_trace = Space(6).ToString();
            pos_str.old_batch = Space(6).ToString();
            pos_str.old_auth = Space(6).ToString();
            pos_str.old_terno = Space(8).ToString();
            pos_str.szFenqiNum = Space(2).ToString();
            pos_str.szServiceNum = Space(2).ToString();
            pos_str.szGoodsNo = Space(12).ToString();
            pos_str.trk2 = Space(37).ToString();
            pos_str.trk3 = Space(104).ToString();
            pos_str.szOrderTrace = Space(20).ToString();
            pos_str.szRsv = Space(300).ToString();

            switch (ls_transType)
            {
                case "C":
                    rel_str.TransType = TransType.Pay;
                    // For example, 12.34 becomes 1234 and then "000000001234".
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    pos_str.amount = ls_amount;
                    pos_str.trans = "00";
                    break;
                case "D":
                case "R":
                    rel_str.TransType = TransType.Cancel;
                    DateTime theDate = DateTime.Now.Date;
                    DateTime theOldDate = input.OperDate.Date;
                    ls_transDate = input.OperDate.Date.Year.ToString()
                        + input.OperDate.Date.Month.ToString().PadLeft(2, '0')
                        + input.OperDate.Date.Day.ToString().PadLeft(2, '0')
                        + input.OperDate.Date.Hour.ToString().PadLeft(2, '0')
                        + input.OperDate.Date.Minute.ToString().PadLeft(2, '0')
                        + input.OperDate.Date.Second.ToString().PadLeft(2, '0');

                    TimeSpan ts = theDate - theOldDate;
                    // A same-day original is voided with "01". Any other day difference, including
                    // a future date, sends a return with "02".
                    if (ts.Days >= 0 && ts.Days < 1)
                    {
                        rel_str.TransType = TransType.Cancel;
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        pos_str.amount = ls_amount;
                        pos_str.trans = "01";

                        //InfoId 退货编号格式应该是：当初送到银行返回的已付成功后的银行流水 lsh
                        //当初交易流水/交易参考号 这个交易流水转换得有意义了
                        string[] arrData = input.Memo.Split('/');
                        // Memo part 0, the 6-character reply reference from the original payment,
                        // becomes old_trace.
                        pos_str.old_trace = arrData[0].ToString();
                    }
                    else
                    {
                        rel_str.TransType = TransType.Return;
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        pos_str.amount = ls_amount;
                        pos_str.trans = "02";

                        //InfoId 退货编号格式应该是：当初送到银行返回的已付成功后的银行流水 lsh
                        //当初交易流水/交易参考号 这个交易流水转换得有意义了
                        string[] arrData = input.Memo.Split('/');

                        // A return needs all three Memo parts. Part 1, the 12-character batch
                        // field, becomes old_reference, and the first 8 characters of part 2
                        // become old_date. Fewer parts, or a part 2 shorter than 8, throws.
                        pos_str.old_reference = arrData[1].ToString();
                        pos_str.old_date = arrData[2].ToString().Substring(0,8);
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
                        // ReferenceNo replaces the blank 6-character trace field to choose what is
                        // printed.
                        pos_str.old_trace = input.ReferenceNo;
                    }
                    break;
                case "A":
                    rel_str.TransType = TransType.SignIn;
                    pos_str.trans = "05";
                    break;
                default:
                    // Reached only when CallMeth is called directly with a code Request never
                    // produces.
                    rel_str.MessageText = "没有此交易类型";
                    return rel_str;
            }

            // Widths add up to 556 characters in declaration order.
            szMysTemp = pos_str.posid + pos_str.operid + pos_str.trans + pos_str.amount +
                                        pos_str.old_date + pos_str.old_reference + pos_str.old_trace + pos_str.old_batch + pos_str.old_auth + pos_str.old_terno + pos_str.szFenqiNum + pos_str.szServiceNum + pos_str.szGoodsNo +
                                         pos_str.trk2 + pos_str.trk3 + pos_str.lrc + pos_str.szOrderTrace + pos_str.szRsv;


            try
            {
                szTimeStamp = "";

                if (File.Exists(szPrtFileName))
                {
                    File.Delete(szPrtFileName);
                }

                GLog.WriteLog(szMysTemp.ToString());
                // The numeric return value is ignored; the outcome is read from p_psMessage. The
                // request and reply are each passed to GLog.WriteLog around the call.
                BankTrans(szMysTemp, p_psMessage);
                GLog.WriteLog(p_psMessage.ToString());
            }
            catch (Exception ex)
            {
                // Rethrowing hands the DLL exception to the caller unchanged in type.
                throw ex;
            }

            szMysTemp = p_psMessage.ToString();

            // The first two characters are the response code. A reply shorter than 2 characters
            // makes Substring throw.
            string ls_response = szMysTemp.Substring(0, 2);

            // The reply is logged before the code is checked, so failed replies are recorded too,
            // replacing the previous log.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", szMysTemp + "LANDICCBMISPOS测试日志");
            }
            else
            {

                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", szMysTemp + "LANDICCBMISPOS测试日志");
            }
            if (ls_response == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_CardNo;
                    string ls_refNo;
                    string ls_memo;

                    // Characters 6–35 hold the card number. A blank one becomes twenty 9s.
                    ls_CardNo = szMysTemp.Substring(6, 30).Trim();
                    if (ls_CardNo.Trim().Length == 0)
                    {
                        ls_CardNo = "99999999999999999999";
                    }

                    string ls_transDate1 = szMysTemp.Substring(40, 12);
                    // The reply must be at least 96 characters here. The reference is at 52–57,
                    // the batch field at 58–69 and the trace field at 82–95, and a shorter reply
                    // throws out of CallMeth.
                    ls_refNo = szMysTemp.Substring(52, 6);

                    string ls_BatchNum = szMysTemp.Substring(58, 12);
                    string ls_trace = szMysTemp.Substring(82,14);
                    decimal dec_amt = 0;

                    // The amount is taken from the request, so "000000001234" is reported as
                    // 12.34.
                    dec_amt = Math.Round(Convert.ToDecimal(ls_amount) / 100, 2);

                    // Produces "aaaaaa/bbbbbbbbbbbb/cccccccccccccc", with widths 6, 12 and 14 that
                    // match what the cancel and return branches read back.
                    ls_memo = ls_refNo + "/" + ls_BatchNum + "/" + ls_trace;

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
                    // Other successful operations return empty card and memo fields with an amount
                    // of 0.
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
                // The raw two-character code is shown; Response remains 0.
                rel_str.MessageText = "交易失败，响应码：" + ls_response;
            }

            return rel_str;
        }


        /// <summary>
        /// Returns count spaces for field padding. A negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string strSpace = string.Empty.PadLeft(count, ' ');
            return strSpace;
        }

    }
}
