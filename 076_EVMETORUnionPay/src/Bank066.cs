/*
 * Talks to a terminal through a native MenuApp function by sending one fixed-position text string
 * and parsing the text it returns. Request maps each TransType to a letter. CallMeth pads the POS
 * and operator ids to 8 characters and the flow number to 16, then concatenates a type code, a
 * 12-digit cent amount and those fields into sendString. It passes that string, plus a 1024-space
 * StringBuilder as the output buffer, to MenuApp. The first two characters of the reply are the
 * response code; "00" marks success, and for sale, void and refund the card number is cut from a
 * fixed position in the reply.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 建行百富网银通 066
    /// </summary>
    public class Bank066 : BankBase
    {

        /// <summary>
        /// The output StringBuilder is prefilled with 1024 spaces, so its capacity is at least that
        /// size, and that capacity sets the buffer the native side can write into.
        /// </summary>
        [DllImport("trans.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        private static extern uint MenuApp(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// In CallMeth this structure only holds field values while sendString is assembled; it is
        /// never passed to native code.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;
        };
        public Bank066()
        {
            BankCode = "066";
            BankName = "瑞康银商通MIS-POS";
        }
        /// <summary>
        /// Uses the same TransType-to-letter mapping as the other terminal class; unsupported types
        /// return a BankParm carrying only a message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {

            switch (input.TransType)
            {
                case TransType.Pay:  //消费
                    return CallMeth(input, "C");
                case TransType.Cancel:   //消费撤销(退货也是只能上送一笔流水 区别是上送I或者C时 下发状态不一样)
                    return CallMeth(input, "D");
                case TransType.Return:  //退货
                    return CallMeth(input, "R");
                case TransType.Query:   //查询
                    return CallMeth(input, "I");
                case TransType.SignIn:   //用于刷新终端公钥签到，以便穿透加密使用
                    return CallMeth(input, "A");
                case TransType.PrintLast://打印上一笔
                case TransType.PrintTheTrans:  //打印交易
                    return CallMeth(input, "P");
                case TransType.Settle:  //
                    return CallMeth(input, "0");

                default:
                    BankParm x = new BankParm();
                    x.MessageText = "没有此接口";
                    return x;

            }
        }
        /// <summary>
        /// Builds a text request for one letter code, calls MenuApp once, and maps the reply into a
        /// new BankParm whose Response stays 0 unless the reply starts with "00".
        /// </summary>
        public BankParm CallMeth(BankParm input,string ls_transType)
        {

            BankParm Output = new BankParm();

            MIS_POS_STR str = new MIS_POS_STR();

            // Trims the caller's FlowNo and truncates it to 16 characters in place, so the
            // caller's object keeps the shortened value.
            input.FlowNo = input.FlowNo.Trim().Length > 16 ? input.FlowNo.Trim().Substring(0, 16) : input.FlowNo.Trim();

            string ls_ret = string.Empty;

            Output.Response = 0;
            string ls_TransAmount = string.Empty;  //字符串形金额

            // Forces each id to exactly 8 characters by truncating or space-padding: "AB" becomes
            // "AB" followed by six spaces.
            string ls_posno = input.PosID.Trim().Length > 8 ? input.PosID.Trim().Substring(0, 8) : input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string ls_userno = input.OperID.Trim().Length > 8 ? input.OperID.Trim().Substring(0, 8) : input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            // Because FlowNo is at most 16 characters at this point, the padding count here is
            // never negative.
            string ls_voucher = input.FlowNo.Trim() + Space(16 - input.FlowNo.Trim().Length);

            str.pos_client_no = ls_posno;
            str.oper_no = ls_userno;



            // An absolute path that is deleted before each call and returned as PrintFile.
            string ls_log = @"C:\ricom\toprint.txt";

            string ls_settleDate100 = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_settleDate100 = ls_settleDate100 + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            string ls_Time = "".PadRight(12, '0');

            string sendString = "";
            // 1024 spaces, used to size the output buffer.
            string returnString = Util.Space(1024); ;
            StringBuilder ls_ret1 = new StringBuilder();
            ls_ret1.Append(returnString);


            switch (ls_transType)
            {
                case "C": /*消费*/
                    Output.TransType = TransType.Pay;
                    // Cents as 12 digits: 12.34 becomes "000000001234".
                    ls_TransAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');


                    str.txn_type = "05";
                    str.tr_amount = ls_TransAmount;
                    str.pos_client_no = ls_posno;
                    str.oper_no = ls_userno;
                    str.mis_trade_number = "000000";


                    // A sale sends 46 characters: 2 for the type, 12 for the amount, 8 and 8 for
                    // the ids, and 16 for the voucher.
                    sendString = str.txn_type + ls_TransAmount + str.pos_client_no + str.oper_no + ls_voucher;
                    break;

                case "D": /*消费撤销 */
                case "R": /*退货 */

                    Output.TransType = TransType.Cancel;

                    DateTime nowTime = DateTime.Now.Date;
                    DateTime oldTime = input.OperDate.Date;
                    string YYYYMMDD = input.OperDate.Date.ToString("YYYYMMDD");


                    string ls_Date = input.OperDate.Year.ToString() + input.OperDate.Month.ToString().PadLeft(2, '0') + input.OperDate.Day.ToString().PadLeft(2, '0');

                    ls_Date = ls_Date + input.OperDate.Hour.ToString().PadLeft(2, '0') + input.OperDate.Minute.ToString().PadLeft(2, '0') + input.OperDate.Second.ToString().PadLeft(2, '0');


                    // Whole days between today and the original date, ignoring time of day.
                    int T1 = ((TimeSpan)(nowTime - oldTime)).Days;


                    ls_TransAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');



                    // A same-day transaction is voided with "07"; any other day count is refunded
                    // with "08".
                    if (T1 >= 0 && T1 < 1)
                    {
                        Output.TransType = TransType.Cancel;

                        str.txn_type = "07";
                    }
                    else
                    {
                        Output.TransType = TransType.Return;

                        str.txn_type = "08";
                    }


                    // The same 46-character layout as a sale, followed by 49 spaces, for 95
                    // characters. Only the voucher identifies the original transaction.
                    sendString = str.txn_type + ls_TransAmount + str.pos_client_no + str.oper_no + ls_voucher + Space(49);

                    break;

                case "I":  //查询
                    Output.TransType = TransType.Query;

                    str.txn_type = "06";

                    // A query sends the type, twelve zeros and both ids: 30 characters.
                    sendString = str.txn_type + "000000000000" + str.pos_client_no + str.oper_no;
                    break;

                case "0": //结算
                    Output.TransType = TransType.Settle;

                    // Settlement, print and sign-in all send "ff" in the same 30-character layout
                    // and differ only in the TransType reported back.
                    str.txn_type = "ff";

                    sendString = str.txn_type + "000000000000" + str.pos_client_no + str.oper_no;
                    break;
                case "P": //打印上一笔
                    Output.TransType = TransType.PrintLast;

                    str.txn_type = "ff";
                    sendString = str.txn_type + "000000000000" + str.pos_client_no + str.oper_no;
                    break;
                case "A":
                    Output.TransType = TransType.SignIn;
                    str.txn_type = "ff";

                    sendString = str.txn_type + "000000000000" + str.pos_client_no + str.oper_no;
                    break;
                default:
                    Output.MessageText = "没有此交易类型";
                    return Output;
            }
            try
            {
                // The reply is later read from ls_ret1, not from this variable.
                returnString = "";
                if (File.Exists(ls_log))
                {
                    File.Delete(ls_log);
                }
                StringBuilder Desa = new StringBuilder(sendString);
                MenuApp(Desa, ls_ret1);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            returnString = ls_ret1.ToString();
            GLog.WriteLog(returnString.ToString());

            // A blank reply is reported as a failure with Response still 0.
            if (returnString.Trim().Length < 1)
            {
                Output.MessageText = "返回的长度为0";

                return Output;
            }

            // The first two characters of the reply are the response code.
            string ls_rsp = returnString.Substring(0, 2);


            if (File.Exists(Application.StartupPath + @"\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + @"\returnbank.txt");
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", returnString + "MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", returnString + "MISPOS测试日志");
            }

            if (ls_rsp == "00")
            {

                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number is taken from the 19 characters starting at index 14 and
                    // trimmed, which requires a reply of at least 33 characters.
                    string ls_cardno = returnString.Substring(14, 19).Trim();

                    if (ls_cardno.Trim().Length <= 0)
                    {
                        // Placeholder card number of nineteen nines, used when that slice is
                        // blank.
                        ls_cardno = "9999999999999999999";
                    }
                    decimal lc_amount = 0;
                    // The amount comes from the request's cent string, not from the reply:
                    // "000000001234" becomes 12.34.
                    lc_amount = Math.Round(Convert.ToDecimal(ls_TransAmount) / 100, 2);

                    // The memo and reference are fixed text and are not taken from the reply.
                    string ReturnNote = "111111" + "/";

                    Output.Response = 1;
                    Output.CardNo = ls_cardno;
                    Output.Amount = lc_amount;
                    Output.ReferenceNo = "111111" + "/";
                    Output.PrintFile = ls_log;
                    Output.OperID = input.OperID;
                    Output.OperName = input.OperName;
                    Output.Memo = ReturnNote;
                    Output.MessageText = "";
                }
                else
                {
                    // Successful query, settle, print and sign-in calls report Response 1 with
                    // empty card, reference and memo fields.
                    Output.Response = 1;
                    Output.CardNo = "";
                    Output.Amount = 0;
                    Output.ReferenceNo = "";
                    Output.PrintFile = ls_log;
                    Output.OperID = input.OperID;
                    Output.OperName = input.OperName;
                    Output.Memo = "";
                    Output.MessageText = "";
                }

            }
            else
            { 
             // Response stays 0 and the message carries the two-character code from the reply.
             Output.MessageText = "交易失败，响应码：" + ls_rsp;
            }


            return Output;

              


        }

        #region 补空格
        /// <summary>
        /// Returns count spaces; a negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string retVal = string.Empty.PadLeft(count, ' ');

            return retVal;
        }

        #endregion

    }




}
