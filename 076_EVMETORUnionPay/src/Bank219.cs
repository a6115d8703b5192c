/*
 * Drives a MIS POS terminal through the bankall function of a native library by sending one
 * fixed-width request string and parsing a reply at fixed byte offsets. Request turns the
 * transaction type into a one-letter code. For a sale, CallMeth first asks through a modal form
 * whether to pay by card or by a POS option. It then builds a request whose field widths follow
 * MIS_POS_STR, calls bankall, logs the reply and saves it to returnbank.txt. A reply starting with
 * "00" is success; for sales and refunds the card, reference and order numbers are cut out and
 * packed into Memo, which a later refund parses back.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using BankUtil;

namespace EVMETOR.UnionPay
{
    public class Bank219 : BankBase
    {
        #region dll引用
        /// <summary>
        /// Native entry point: the request goes in ls_str_in and the reply is read from ls_str_out.
        /// The library is loaded from a fixed absolute path.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll")]
        private static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);
     

        /// <summary>
        /// CallMeth uses this only to hold field values and concatenates the request text itself.
        /// The field widths 4, 12, 8, 12, 6, 6, 3, 50 and 50 add up to 151, the length of each
        /// request built below when every field fits its width.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string txn_type; /*交易类型*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount; /*交易金额*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date; /*交易日期*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no; /*系统参考号*/  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;/*MIS交易流水号*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number1; /*MIS交易其他信息(交易前流水号,暂定) 6+3 + 50+50*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno; 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference; /*备注*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string mis_no; /*商户号*/
        }

        #endregion

        public Bank219()
        {
            BankCode = "219"; BankName = "智能终端MISPOS";
           
            
        }

        public override BankParm Request(BankParm input)
        {

            // Both print types map to "P", which always sends a print-last request and adds
            // ReferenceNo when one is given.
            switch (input.TransType)
            {
                case TransType.Pay://消费
                    return CallMeth(input, "C");
                case TransType.Cancel://撤销
                    return CallMeth(input, "D");
                case TransType.Return://退货
                    return CallMeth(input, "R");
                case TransType.Query://查询
                    return CallMeth(input, "I");
                case TransType.SignIn://游客机签到
                    return CallMeth(input, "A");
                case TransType.PrintLast://游客机打印
                    return CallMeth(input, "P");
                case TransType.PrintTheTrans://游客机打印
                    return CallMeth(input, "P");
                case TransType.Settle://游客机结算
                    return CallMeth(input, "0");
               
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }

        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
      
            // As in the other paths, every early return below leaves Response at 0.
            BankParm output = new BankParm();
            MIS_POS_STR stru = new MIS_POS_STR();
            //保存交易类型
            output.Response = 0;
            string response = string.Empty;
            // Pads to 8 characters. An ID of 8 or more characters gets no padding.
            string merchantNo = input.PosID.Trim() + Space(Math.Max(0, 8 - input.PosID.Trim().Length));

            string opId = input.OperID.Trim() + Space(Math.Max(0, 8 - input.OperID.Trim().Length));
            // Card payments and all other commands use this receipt path; only a POS sale switches
            // it to the pos folder.
            string PrintFile = @"c:\gmc\bank\receipt.txt";
            string date;
            string transType = "".PadRight(12,'0');
            //系统参考号
            /**
             * 交易类型	                stru.txn_type
             * 交易金额	                stru.tr_amount
             * 交易日期	                stru.txn_date
             * 终端传输流水号	            stru.ref_no 
             * MIS交易流水号	            stru.mis_trade_number
             * MIS交易其他信息(交易前流水号，暂定) stru.mis_trade_number1
             * 终端校验码	            stru.lrcno
             * 备注	                    stru.reference
             * 商户号	                    stru.mis_no
             **/
            string str_in = Util.Space(1024);
            // str_out starts out pre-filled from Util.Space(1024), and the reply is read back from
            // it after bankall returns.
            StringBuilder str_out = new StringBuilder();
            str_out.Append(str_in);
          
            string tcms = "";
            // Three random digits fill the 3-character lrcno slot; Next(9) returns 0 to 8, so the
            // digit 9 never appears.
            Random ran = new Random();
            while (tcms.Length < 3) tcms += ran.Next(9).ToString();
            string transDate = "0000";
            string reference = "";
           
            

            //以POS交易或者以银行卡交易
            if (ls_transType == "D" || ls_transType == "R")
            {
                // For refunds the mode is the last four characters of Memo. A memo written by this
                // class ends in that mode, so "123456/000000000789/0200" gives "0200" and the
                // reply keeps the original payway.
                transDate = GetLastStr(input.Memo, 4);
            }
            else if (ls_transType == "C")
            {
                // A modal chooser supplies bankNo. An empty choice shows a message box and returns
                // output with no MessageText.
                dotNetPOS.FrmBankchoose064 frmpayway = new dotNetPOS.FrmBankchoose064();
                frmpayway.ShowDialog();
                string dt = frmpayway.bankNo;
                if(string.IsNullOrEmpty(dt))
                {
                    System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                    return output;
                }
                // Only the exact card option maps to mode "0100".
                if (dt == "银行卡01")
                {
                    transDate = "0100";
                }
                else if(dt.Substring(0,3)=="POS")
                {
                    transDate = "0200";
                    PrintFile = @"c:\gmc\pos\receipt.txt";
                    string[] paylist = dt.Split('/');
                    reference = paylist[1];
                }
                else
                {
                    // Any other choice aborts before a request is sent.
                    transDate = "0000";
                    System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                    return output;
                }
            }
           
            switch (ls_transType)
            {
                case "C"://消费
                    output.TransType = TransType.Pay;
                    // Amount in cents, padded to 12 digits: 12.34 becomes "000000001234".
                    int num = Convert.ToInt32(input.Amount * 100m);
                    date = num.ToString().PadLeft(12, '0');
                    stru.txn_type = transDate;
                    stru.tr_amount = date;

                    // Layout: type 4, amount 12, date 8, reference 12, two trade numbers 6 + 6,
                    // tcms 3, then 100 spaces for reference and merchant, 151 characters in all.
                    transType = stru.txn_type + stru.tr_amount + Space(8) + Space(12) + Space(6) + Space(6) + tcms + Space(100);
                    if (transDate == "0200")
                    {
                        // A POS sale puts its reference into the 50-character reference slot.
                        // PadRight never truncates, so a longer reference lengthens the request.
                        transType = stru.txn_type + stru.tr_amount + Space(8) + Space(12) + Space(6) + Space(6) + tcms + reference.PadRight(50, ' ') + Space(50);
                    }
                    break;
                case "D"://退货  
                case "R"://退货                   
                    output.TransType = TransType.Cancel;
                    DateTime today = DateTime.Now.Date;
                    DateTime opDate = input.OperDate.Date;
                    string tradeDate = opDate.Year + opDate.Month.ToString().PadLeft(2, '0') + opDate.Day.ToString().PadLeft(2, '0');
                    // interval is 0 for a same-day operation, positive for earlier days and
                    // negative for a future date.
                    int interval = (today - opDate).Days;

                    output.TransType = TransType.Cancel;
                 
   
                    date = opDate.Year + opDate.Month.ToString().PadLeft(2, '0') + opDate.Day.ToString().PadLeft(2, '0');
                    date = date + opDate.Hour.ToString().PadLeft(2, '0')
                        + opDate.Minute.ToString().PadLeft(2, '0')
                        + opDate.Second.ToString().PadLeft(2, '0');//构建交易时间			

                    interval =(today - opDate).Days;
                    num = Convert.ToInt32(input.Amount * 100m);
                    date = num.ToString().PadLeft(12, '0');
                    //如果退货一天内，是cancel
                    if (interval >= 0 && interval < 1)
                    {                        
                        output.TransType = TransType.Cancel;
                        stru.txn_type = "0001";
                        //获取交易流水号和日期
                        string[] memolist = input.Memo.Split('/');
                        stru.mis_trade_number = memolist[0].ToString();
                        stru.ref_no = memolist[1].ToString();
                        stru.tr_amount = date;
                        // The MIS trade number goes at offset 36. Memo segment 0 from a sale is
                        // the 6-byte reference number, which keeps the request at 151 characters.
                        transType = stru.txn_type + stru.tr_amount + Space(8) + Space(12) + stru.mis_trade_number + Space(6) + tcms + Space(100);
                    }
                    //退货
                    else
                    {                       
                        output.TransType = TransType.Return;
                        stru.txn_type = "0002";
                        string[] memolist = input.Memo.Split('/');
                        stru.mis_trade_number = memolist[0].ToString();
                        stru.ref_no = memolist[1].ToString();
                        stru.tr_amount = date;
                        // The return request puts the yyyyMMdd trade date at offset 16 and ref_no
                        // at offset 24. ref_no is Memo segment 1, the 12-character order number
                        // from a sale.
                        transType = stru.txn_type + stru.tr_amount + tradeDate + stru.ref_no + Space(6) + Space(6) + tcms + Space(100);
                    }
                    break;
                case "I"://查询
                    output.TransType = TransType.Query;
                    stru.txn_type = "0003";
                    // Commands without an amount fill every field with spaces except the type and
                    // tcms.
                    transType = stru.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + Space(6) + tcms + Space(100);
                    break;
                case "0"://游客机结算 
                    output.TransType = TransType.Settle;
                    stru.txn_type = "0008";
                   
                    transType = stru.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + Space(6) + tcms + Space(100);
                    break;
                case "P":
                    output.TransType = TransType.PrintLast;
                  
                    //根据参考号打印最后一笔
                    stru.txn_type = "0004";
                    // A non-empty ReferenceNo, such as the 6-character reference returned by a
                    // sale, goes at offset 36.
                    if (input.ReferenceNo.Length > 0)
                    {
                        stru.ref_no = input.ReferenceNo;
                        transType = stru.txn_type + Space(12) + Space(8) + Space(12) + stru.ref_no + Space(6) + tcms + Space(100);
                    }
                    else
                    {
                        transType = stru.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + Space(6) + tcms + Space(100);
                    }
                   
                    break;
                case "A"://游客机签到            
                    output.TransType = TransType.SignIn;
                    stru.txn_type = "0005";
                    transType = stru.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + Space(6) + tcms + Space(100);
                    break;
              
                default:
                    output.MessageText = "没有此交易类型";
                    // An unknown code returns before bankall is called.
                    return output;
            }
            try
            {
                str_in = "";
                //构建访问路径 信息
                if (File.Exists(PrintFile))
                {
                    // Deleting the old receipt first means an earlier transaction's receipt is not
                    // left at PrintFile when the call writes none.
                    File.Delete(PrintFile);
                }
                GLog.WriteLog("请求" + transType.ToString());
                StringBuilder str_send = new StringBuilder(transType);
                uint resu = bankall(str_send, str_out);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The reply is read back from the StringBuilder that was passed as ls_str_out.
            str_in = str_out.ToString();
            GLog.WriteLog("返回" + str_in.ToString());
            if (str_in.Length <1)
            {              
                output.MessageText = "返回的长度为0";

                return output;
            }
            // The offsets below are byte positions in the GB2312 encoding of the reply, so a
            // double-byte character counts as two bytes.
            Encoding gb = Encoding.GetEncoding("GB2312");
            byte[] resultcodebuffer = gb.GetBytes(str_in);
            string istrue = gb.GetString(resultcodebuffer, 0, 2);
            // Both branches leave returnbank.txt holding only this reply followed by a fixed
            // marker text, because WriteAllText replaces the file's contents.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", str_in + "智能终端MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", str_in + "智能终端MISPOS测试日志");
            }
            
            // Only a reply whose first two bytes are "00" counts as success.
            if (istrue == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {                   
                    // The card number is bytes 6 to 25, trimmed, and falls back to a fixed
                    // 20-digit number when it is blank. The reply must be at least 135 bytes long,
                    // or the order-number read below throws.
                    string cardno = gb.GetString(resultcodebuffer, 6, 20).Trim();
                    if(cardno.Length==0)
                    {
                        cardno = "99999999999999999999";
                    }
                    // The reference number is bytes 30 to 35, and the order number is bytes 123 to
                    // 134.
                    string referenceno = gb.GetString(resultcodebuffer, 30, 6);
                    string orderno = gb.GetString(resultcodebuffer,123,12);
                    // The mode chosen for the sale, or recovered from Memo for a refund, sets
                    // payway: "0200" gives YL2 and anything else gives YL1.
                    if(transDate=="0200")
                    {
                        output.payway = UnionPayType.YL2;
                        output.payname = "银联|移动支付";
                    }
                    else
                    {
                        output.payway = UnionPayType.YL1;
                        output.payname = "银联|银联卡";
                    }
                    
                    // For example "123456/000000000789/0100". A later refund reads segment 0 as
                    // the MIS trade number, segment 1 as ref_no and the last four characters as
                    // the mode.
                    string memo = referenceno + "/" + orderno + "/" + transDate;
                    output.Response = 1;
                    output.CardNo =cardno;
                    output.Amount = input.Amount;
                    output.ReferenceNo = referenceno;
                    output.PrintFile = PrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = memo;
                    output.MessageText = "";
                }
                else
                {
                    // Successful query, settle, print and sign-in replies report no card, amount
                    // or memo.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = PrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {               
                // A failure message carries the whole raw reply.
                output.MessageText = "交易失败，响应信息：" + str_in;
            }


            return output;
        }

        #region 封装方法
        /// <summary>
        /// 空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces. A negative count makes PadLeft throw, which is why the padding
            // above is clamped with Math.Max.
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// 获取字符最后的指定长度
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            int indexnum = 0;
            // Keeps the last num characters: ("123456/0100", 4) gives "0100". A string of num
            // characters or fewer is returned as it is.
            if (str.Length > num)
            {
                indexnum = str.Length - num;
                str = str.Substring(indexnum, num);
            }
            return str;
        }
        #endregion
    }
}
