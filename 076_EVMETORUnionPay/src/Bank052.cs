/*
 * Sends card-terminal trades through a native proxy library that works with a handle. Request
 * turns the caller's trade kind into a one-letter code. CallMeth turns that code into a
 * 48-character command, opens a handle, runs the trade, and releases the handle before its normal
 * returns. The reply is read by GB2312 byte position: bytes 12-13 hold the response code, and on
 * "00" a sale, void or return also yields amount, card number and reference. An "FF" code triggers
 * a follow-up command on the same handle before the code is judged, and the BankParm result has
 * Response 1 only on success.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank052 : BankBase
    {
        /// <summary>
        /// Field holders for one command. CallMeth fills only cType, PayType, carrTradeSum and
        /// carrTradeSN, and it joins them into the command string itself instead of passing the
        /// struct.
        /// </summary>
        public struct MIS_POS_STR
        {
            //指令传输用的数据结构定义
            //说明：指令 （1-条语句）   请求 “C”  撤销  "D"  退货  "R" 查询 "I"  签到 "A"  打印指定 "P"  指定打印 "p"
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string cType;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string PayType;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string carrTradeSum;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string carrTradeSN;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string carrTermSN;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string carrSysRefNo;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string carrTradeDate;
        }
       

        /// <summary>
        /// Returns the handle that later calls take; CallMeth treats 0 as a failed start.
        /// </summary>
        [DllImport("XgdProxy.dll")]
        private static extern int PosProxyInit2();

        [DllImport("XgdProxy.dll")]
        private static extern int PosProxyUninit2(int handle);

        /// <summary>
        /// Takes the handle, the command text and a preallocated output builder into which the
        /// reply is written.
        /// </summary>
        [DllImport("XgdProxy.dll")]
        private static extern int PosProxyDoTrade2(int handle, StringBuilder strin, StringBuilder strout);

        public Bank052()
        {
            BankCode = "052";
            BankName = "COMPOSMISPOS";
        }

        /// <summary>
        /// Maps each supported trade kind to the code CallMeth switches on. Both print kinds share
        /// "P", and any other kind returns a BankParm that carries only an error message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:         //消费
                    return this.CallMeth(input, "C");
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
            // negative, and PadLeft inside Space then throws.
            string PosID = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string OperID = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

            // A relative name, so it resolves against the current directory. It is deleted before
            // each trade and returned as PrintFile on success.
            string fileName = "toprint.txt";

            DateTime ld_now = DateTime.Now;
            string txData = ld_now.Year.ToString() + ld_now.Month.ToString().PadLeft(2, '0') + ld_now.Day.ToString().PadLeft(2, '0') + ld_now.Hour.ToString().PadLeft(2, '0') + ld_now.Minute.ToString().PadLeft(2, '0') + ld_now.Second.ToString().PadLeft(2, '0').ToString();
            string outStr = "";

            //发送数据
            string strInput = Util.Space(1024);
            // The native call writes into this builder, so it is first filled with 1024 spaces to
            // give it that much room.
            StringBuilder outString = new System.Text.StringBuilder();//分配缓冲区
            outString.Append(strInput);

            tradeInputInfo.PayType = "1";
            // Takes 12 characters starting at index 2, so FlowNo needs at least 14 characters. A
            // shorter value throws before the terminal is contacted.
            tradeInputInfo.carrTradeSN = input.FlowNo.Substring(2, 12);

            // The follow-up command, sent only when the reply code is "FF": 14 fixed characters,
            // the 12-character trade number and 22 zeros, 48 characters like the main commands.
            string outCard = "F1000000000000" + tradeInputInfo.carrTradeSN + "0000000000000000000000";

            // Opened after FlowNo is read, so a bad FlowNo fails without leaving a handle to
            // release.
            int hand = PosProxyInit2();
         

            if (hand ==0)
            {
                bp.MessageText = "银联接口初始化失败";
                return bp;
            }

            switch (ls_transType)
            {
                case "C":
                    bp.TransType = TransType.Pay;
                    // The amount in cents: 12.34 becomes 1234, then "000000001234".
                    int tmp_amt = Convert.ToInt32(input.Amount * 100);
                    posNo = tmp_amt.ToString().PadLeft(12, '0');
                    tradeInputInfo.cType = "S";
                    tradeInputInfo.carrTradeSum = posNo;

                    // Sale layout: "S", pay type "1", the 12-digit amount, the 12-character trade
                    // number and 22 zeros, 48 characters in all.
                    outStr = tradeInputInfo.cType + tradeInputInfo.PayType + tradeInputInfo.carrTradeSum + tradeInputInfo.carrTradeSN + "".PadRight(22, '0');

                    break;
                case "D":
                case "R":
                    // Void and return share this path: the day count below picks the command, not
                    // the caller's trade kind.
                    bp.TransType = TransType.Cancel;
                    DateTime tmp_datnow = DateTime.Now;
                    DateTime tmp_date = tmp_datnow.Date;
                    DateTime old_date = input.OperDate.Date;
                    //交易日期
                    txData = old_date.Year.ToString() + old_date.Month.ToString().PadLeft(2, '0') + old_date.Day.ToString().PadLeft(2, '0');

                    //输入为MMdd格式
                    string old_date_Md = old_date.Month.ToString().PadLeft(2, '0') + old_date.Day.ToString().PadLeft(2, '0');

                    txData = txData + old_date.Hour.ToString().PadLeft(2, '0') + old_date.Minute.ToString().PadLeft(2, '0') + old_date.Second.ToString().PadLeft(2, '0');
                    // Counts whole days from the original trade date to today, both taken at
                    // midnight. Zero means same day and sends a void; any other value sends a
                    // return, including the negative count a future date gives. An OperDate of
                    // yesterday gives 1 and therefore a return.
                    int tmp1_num5 = (int)tmp_date.Subtract(old_date).Days;
                    int tmp_amt2 = Convert.ToInt32(input.Amount * 100);
                    posNo = tmp_amt2.ToString().PadLeft(12, '0');



                    if (tmp1_num5 >= 0 && tmp1_num5 < 1)
                    {
                        bp.TransType = TransType.Cancel;
                        tradeInputInfo.cType = "U";
                        tradeInputInfo.carrTradeSum = posNo;
                        // Void layout: "U", pay type, amount, 12 zeros, the first 6 characters of
                        // ReferenceNo and 16 zeros. ReferenceNo needs at least 6 characters.
                        outStr = tradeInputInfo.cType + tradeInputInfo.PayType + tradeInputInfo.carrTradeSum + "".PadRight(12, '0') 
                            + input.ReferenceNo.Substring(0, 6)
                                 + "".PadRight(16, '0');
                    }
                    else
                    {
                        bp.TransType = TransType.Return;
                        tradeInputInfo.cType = "R";
                        tradeInputInfo.carrTradeSum = posNo;
                        // Return layout: "R", pay type, amount, 18 zeros, the first 12 characters
                        // of ReferenceNo and the original date as MMdd. ReferenceNo needs at least
                        // 12 characters.
                        outStr = tradeInputInfo.cType + tradeInputInfo.PayType + tradeInputInfo.carrTradeSum + "".PadRight(18, '0') + input.ReferenceNo.Substring(0, 12) + old_date_Md;
                    }
                    break;
                case "I":
                    bp.TransType = TransType.Query;
                    tradeInputInfo.cType = "Q";
                    // Query, settle and sign-in send only their letter, the pay type and 46 zeros.
                    outStr = tradeInputInfo.cType + tradeInputInfo.PayType + "".PadRight(46, '0');
                    break;
                case "0":
                    bp.TransType = TransType.Settle;
                    tradeInputInfo.cType = "T";
                    outStr = tradeInputInfo.cType + tradeInputInfo.PayType + "".PadRight(46, '0');
                    break;
                case "P":
                    bp.TransType = TransType.PrintLast;
                    tradeInputInfo.cType = "p";
                    // A 12-character ReferenceNo is sent as the trade to reprint. Any other length
                    // shows a notice and sends that field as zeros.
                    if (input.ReferenceNo.Length == 12)
                    {
                        outStr = tradeInputInfo.cType + tradeInputInfo.PayType + "000000000000" + input.ReferenceNo.Substring(0, 12) + "".PadRight(22, '0');
                    }
                    else
                    {
                        MessageBox.Show("非传入12位小票号!");
                        outStr = tradeInputInfo.cType + tradeInputInfo.PayType + "000000000000" + "".PadRight(34, '0');
                    }
                    break;
                case "A":
                    bp.TransType = TransType.SignIn;
                    tradeInputInfo.cType = "L";
                    outStr = tradeInputInfo.cType + tradeInputInfo.PayType + "".PadRight(46, '0');
                    break;
                default:
                    bp.MessageText = "没有此交易类型";
                    // Releases the handle opened above, because this path returns before any trade
                    // is run.
                    PosProxyUninit2(hand);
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
                // The int result is not checked; only the text written into outString decides the
                // outcome.
                PosProxyDoTrade2(hand, tmp, outString);
                strInput = outString.ToString();
            }
            catch (Exception ex)
            {
                var mes = "连接银联pos失败:" + ex.Message;
                bp.MessageText = mes;
                PosProxyUninit2(hand);
                return bp;
            }

            if (strInput.Length < 1)
            {
                bp.MessageText = "返回的长度为0";
                PosProxyUninit2(hand);
                return bp;
            }

            // Keeps the raw reply, plus a marker text, in returnbank.txt beside the executable,
            // replacing any earlier copy.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", strInput + "mispos测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", strInput + "mispos测试日志");
            }
          
            //返回参数说明
            Encoding gb = Encoding.GetEncoding("GB2312");
            // The offsets below count GB2312 bytes, not characters, so each field is cut at a
            // fixed byte position.
            byte[] byteStr = gb.GetBytes(strInput);
            // The response code sits at bytes 12 and 13. A reply shorter than 14 bytes throws
            // here, outside any try.
            string showString = gb.GetString(byteStr, 12, 2);

            if (showString == "FF")
            {
                // After the operator closes this box, the follow-up command runs on the same open
                // handle. Its reply is logged to returnbank1.txt, and the code is then read again
                // from the new reply.
                MessageBox.Show("注意：FF响应码,银联异常交易,需在手持POS机上操作取消该交易，然后关闭此弹窗，等待交易信息查询是否成功！");
                //当有异常情况时执行一下查询交易操作
                StringBuilder ls_cmd = new StringBuilder(outCard);
                PosProxyDoTrade2(hand, ls_cmd, outString);
                strInput = outString.ToString();

                if (File.Exists(Application.StartupPath + "\\returnbank1.txt"))
                {
                    File.Delete(Application.StartupPath + "\\returnbank1.txt");
                    File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", strInput + "mispos测试日志(异常交易)");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", strInput + "mispos测试日志(异常交易)");
                }
                byteStr = gb.GetBytes(strInput);
                showString = gb.GetString(byteStr, 12, 2);
            }

            if (showString == "00")
            {
                //当是消费、撤销和退货三个交易时返回卡号、交易金额和参考号
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string cardNo = "";
                    string ReferenceNo = "";
                    decimal tradeAmount = 0;


                    try
                    {

                        // The card number is bytes 47 to 66; a blank one becomes twenty nines.
                        cardNo = gb.GetString(byteStr, 47, 20).Trim();
                        if (cardNo.Trim().Length == 0) { cardNo = "99999999999999999999"; }

                        // Bytes 0 to 11 hold the amount in cents, so "000000001234" becomes 12.34
                        // below. Text that is not a number throws and is caught below, leaving
                        // Response at 0.
                        string amtstr = gb.GetString(byteStr, 0, 12);
                        // The reference is the 6 bytes starting at 37.
                        ReferenceNo = gb.GetString(byteStr, 37, 6);

                        tradeAmount = Math.Round(Convert.ToDecimal(amtstr) / 100, 2);
                    }
                    catch (Exception ex)
                    {
                        bp.MessageText = "转换截取失败：" + ex.Message;
                        PosProxyUninit2(hand);
                        return bp;

                    }

                    // Memo is "@/" followed by the 6-character reference.
                    string memo = "@/" + ReferenceNo;

                    bp.Response = 1;
                    bp.CardNo = cardNo;
                    bp.Amount = tradeAmount;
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

            // Returns earlier in this method release the handle before leaving.
            PosProxyUninit2(hand);

            return bp;
        }

        /// <summary>
        /// 返回指定长度的空格字符串
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // PadLeft on an empty string yields count spaces. Zero gives an empty string, and a
            // negative count throws.
            string tmpStr = string.Empty.PadLeft(count, ' ');
            return tmpStr;
        }
    }
}
