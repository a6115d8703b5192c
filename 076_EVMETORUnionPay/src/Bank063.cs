/*
 * Drives a card terminal through a native MIS-POS entry point by marshalling fixed-size char-array
 * structures. Request maps each TransType to a one-letter code. CallMeth fills an input structure
 * with NUL-padded fields, switches on that letter to set the transaction code and its fields,
 * calls the native function, and reads the response code and message from the output structure. A
 * reply of "00" counts as success; for sale, void and refund it also returns the card number, the
 * amount, the trace number and a slash-separated memo, which a later void or refund passes back in
 * Memo. Each call deletes the print log before the native call and rewrites returnbank.txt in the
 * startup folder.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 建行百富网银通 063
    /// </summary>
    public class Bank063 : BankBase
    {
  
        /// <summary>
        /// Both structures are passed by reference and the native side fills str_output in place.
        /// CallMeth discards the uint return value.
        /// </summary>
        [DllImport("PaxMis.DLL", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        private static extern uint PaxMisPosInterface(ref  MIS_POS_STR str_input, ref  MIS_POS_RESTR str_output);

        /// <summary>
        /// Terminal reply layout. Field order and every SizeConst define the inline block the
        /// native side writes, so moving or resizing one field shifts every field after it.
        /// CallMeth reads each field it uses by trimming trailing NULs.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            /// <summary>
            /// CallMeth compares the trimmed value with "00" to decide success.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[]   RspCode;               //  响应码，‘00’表示交易成功 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[]  RspMessage;             //  响应码所对应的英文描述
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[]  TransType;               //  交易类型  -------DSc---------   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[]  MerchantNameCH;         //  商户中文名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[]  MerchantNum;             //  商户编号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[]  TerminalNum;             //  POS机编号
            /// <summary>
            /// Becomes Output.CardNo; a blank value is replaced with a run of nines.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[]  CardNum;                 //  卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[]  ExpDate;                //  有效期  (MMYY)  -------DSc---------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[]  BatchNum;                //  批次号  yyyymmdd-------DSc---------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[]  oldbatchNum;             //  原交易批次号   对应DSC中 Bill no
            /// <summary>
            /// Becomes ReferenceNo and the first memo segment, which a later void reads back as the
            /// original trace.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[]  PosTraceNum;             //  终端流水号  -------DSc---------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[]  oldposTraceNum;          //  原交易终端流水号   -------DSc---------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[]  settleDate;

            /// <summary>
            /// Third memo segment, which a later refund sends back as the original date.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[]  transdate;                //  交易日期（YYYYMMDD）-------DSc---------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[]  transTime;               //  交易时间（hhmmss）
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[]  AuthorNum;               //  授权码  -------DSc---------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[]  TransAmount;             //  交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[]  cardType;                //  卡类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[]  cardName;                //  发卡行名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
            public char[]  ToAddMsg1;               //  交易信息域  商户名 免密免签信息 舍余信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
            public char[]  ToAddMsg2;               //  交易信息域  分期、积分交易显示地区、银行名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[]  ToAddMsg3;               //  交易信息域  信用卡TC   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[]  branchno;                //  机构号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[]  orderno;                //  商户定单号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[]  Rspsignature;            //  签名标识位 00：表示该交易需要电子签名 01：表示该交易需要手工签名 10：表示该交易需要银联
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[]  fqpayno;                 //  分期期数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
            public char[]  szPSW;                   //  用于在商户终端上显示检查的密码 2007-11-18   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[]  sfqsxamt;                //  分期手续费 

            //返回金额和打印格式
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[]  szRMB;                   //  货币符号；	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[]  szRMBSale;               //  消费交易打印格式符号	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[]  szRMBSaleAmount;         //  消费交易金额	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[]  szRMBVoid;               //  消费撤消交易打印格式符号	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[]  szRMBVoidAmount;         //  消费撤消交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[]  szRMBRefund;             //  退货交易打印格式符号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[]  szRMBRefundAmount;       //  退货交易金额	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[]  szRMBSiginSucc;          //  签到成功打印格式符号	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[]  szRMBSiginErr;           //  签到失败打印格式符号	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[]  szPosSeq;                //  POS系统流水号
            /// <summary>
            /// Second memo segment, which a later refund sends back as the original host serial.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[]  szHostSer;               //  主机流水号   -------DSc---------

        };
        /// <summary>
        /// Request layout. The marshaller requires each embedded array to match its SizeConst, so
        /// CallMeth builds every field with fun at the declared size.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public  char[]   transType;            //  交易类型  -------DSc---------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] Amount;                  //  交易金额    -------DSc---------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transflag;               //  交易标志位
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] commport;                //  通讯端口号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] paycnt;                  //  付款人名字
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldpostrace;             //  原交易POS机跟踪号 -------DSc---------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldbatchcode;            //  原交易批次号   -------DSc---------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] terminal;                //  商户终端号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] transAmount;             //  原交易金额   -------DSc---------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] oldTransDate;            //  原交易日期   -------DSc---------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldauthornum;            //  原交易授权码   -------DSc-------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] oldTranscardnum;         //  原交易卡号   -------DSc---------
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] clientMAC;               //  手持设备存储mac校验值
            /// <summary>
            /// The only field CallMeth fills on every call, with the padded POS id.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] branchno;                //  机构号
            /// <summary>
            /// Filled only for sales, with the flow number zero-padded to 20 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] orderno;                 //  商户定单号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] signature;               //  电子签名标识位
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] fqpayno;                 //  分期期数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] oldHostSer;              //  原交易主机流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]
            public char[] qrCode;                 //  二维码
        };


        /// <summary>
        /// Fixes the code and display name that identify this terminal type.
        /// </summary>
        public Bank063()
        {
            BankCode = "063";
            BankName = "建行百富MISPOS(V2.10)";
        }
        /// <summary>
        /// Translates the caller's TransType into CallMeth's letter. PrintLast and PrintTheTrans
        /// both become "P". An unsupported type returns a fresh BankParm that carries only a
        /// message and keeps its default Response.
        /// </summary>
        public override BankParm Request( BankParm input)
        {

            switch (input.TransType)
            {
                case TransType.Pay:  //消费
                    return CallMeth(input, "C");
                // "D" and "R" reach the same branch in CallMeth, which picks void or refund from
                // the transaction date, not from this letter.
                case TransType.Cancel:   //消费撤销(退货也是只能上送一笔流水 区别是上送I或者C时 下发状态不一样)
                    return CallMeth(input , "D");
                case TransType.Return:  //退货
                    return CallMeth(input, "R");
                case TransType.Query:   //查询
                    return CallMeth(input, "I");
                case TransType.SignIn:   //用于刷新终端公钥签到，以便穿透加密使用
                    return CallMeth(input, "A");
                case TransType.PrintLast://打印上一笔 和打印交易动作一致标志位区分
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
        /// Right-pads str with NUL characters to len. A longer string is not truncated. Example:
        /// fun(3, "03") gives '0','3','\0'.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, '\0').ToCharArray();
        }


        /// <summary>
        /// Builds the request for one letter code, calls the terminal once, and maps the reply into
        /// a new BankParm. Response stays 0 unless the terminal answers "00".
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm Output = new BankParm();
            MIS_POS_STR str_input = new MIS_POS_STR();
            MIS_POS_RESTR str_output = new MIS_POS_RESTR();

            string ls_ret = string.Empty;

            Output.Response = 0;
            string ls_TransAmount = string.Empty;  //字符串形金额
            // Trims PosID and pads it with spaces to at least 4 characters: "12" becomes "12  ",
            // while longer ids are kept whole before fun pads them to 5.
            string ls_posno = input.PosID.Trim() + Space(Math.Max(0, 4 - input.PosID.Trim().Length));
            string ls_userno = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);

            // Every field is first set to a NUL-filled array of its declared size, so fields the
            // chosen case leaves alone still marshal correctly.
            str_input.transType = fun(3, "");
            str_input.Amount = fun(13, "");
            str_input.transflag = fun(2, "");
            str_input.commport = fun(3, "");
            str_input.paycnt = fun(3, "");
            str_input.oldpostrace = fun(7, "");
            str_input.oldbatchcode = fun(7, "");
            str_input.terminal = fun(9, "");
            str_input.transAmount = fun(13, "");
            str_input.oldTransDate = fun(9, "");
            str_input.oldauthornum = fun(7, "");
            str_input.oldTranscardnum = fun(20, "");
            str_input.clientMAC = fun(13, "");
            str_input.branchno = fun(5, ls_posno);
            str_input.orderno = fun(21, "");
            str_input.signature = fun(2, "");
            str_input.fqpayno = fun(13, "");
            str_input.oldHostSer = fun(13, "");
            str_input.qrCode = fun(38, "");

             // A relative path, resolved against the current directory rather than the startup
             // folder. It is deleted before each call and returned as PrintFile.
             string ls_log = "xyprint.txt";


             // Zero-pads the trimmed flow number on the left to 20 characters: "123" becomes
             // seventeen zeros followed by "123".
             string FlowNo = input.FlowNo.Trim().PadLeft(20, '0');

            string ls_settleDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_settleDate = ls_settleDate + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            string ls_Time = "".PadRight(12, '0');


            switch (ls_transType)
            {
                case "C": /*消费*/
                    Output.TransType = TransType.Pay;
                    // Converts the amount to whole cents as 12 digits: 12.34 becomes 1234 and then
                    // "000000001234". Convert.ToInt32 rounds the decimal and throws
                    // OverflowException above 21,474,836.47.
                    ls_TransAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // These allocations are replaced by the fun calls below, which set the final
                    // contents and lengths.
                    str_input.transType = new char[3];
                    str_input.Amount = new char[13];
                    str_input.paycnt = new char[3];
                    str_input.fqpayno = new char[13];
                    str_input.orderno = new char[21];

                    // A sale sends code "03" with the amount, "0" in paycnt and fqpayno, and the
                    // padded flow number as order number.
                    str_input.transType = fun(3, "03");
                    str_input.Amount = fun(13, ls_TransAmount);
                    str_input.paycnt = fun(3, "0");
                    str_input.fqpayno = fun(13, "0");
                    str_input.orderno = fun(21, FlowNo);
                    break;

                case "D": /*消费撤销 */
                case "R": /*退货 */
                    Output.TransType = TransType.Cancel;

                    // Only calendar dates are compared, so the time of day in OperDate does not
                    // affect the choice.
                    DateTime nowTime = DateTime.Now.Date;
                    DateTime oldTime = input.OperDate.Date;

                    string ls_Date = input.OperDate.Year.ToString() + input.OperDate.Month.ToString().PadLeft(2, '0') + input.OperDate.Day.ToString().PadLeft(2, '0');

                    ls_Date = ls_Date + input.OperDate.Hour.ToString().PadLeft(2, '0') + input.OperDate.Minute.ToString().PadLeft(2, '0') + input.OperDate.Second.ToString().PadLeft(2, '0');


                    // Whole days between today and the original date; a transaction from the same
                    // day gives 0.
                    int days = ((TimeSpan)(nowTime - oldTime)).Days;



                    ls_TransAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // Memo must hold at least three '/'-separated parts in the order trace/host
                    // serial/date, which is the format this method writes into Output.Memo on
                    // success.
                    string[] ReturnString = input.Memo.Split('/');
                    if (ReturnString.Length > 2)
                    {
                        //原流水号++++原交易日期++++原主机流水号
                        string oldpostrace = ReturnString[0].ToString();
                        // Index 2 is the date and index 1 the host serial, matching the order in
                        // which ReturnNote is built.
                        string oldTransDate = ReturnString[2].ToString();
                        string oldHostSer = ReturnString[1].ToString();

                        str_input.transType = new char[3];
                        str_input.Amount = new char[13];
                        str_input.oldpostrace = new char[7];
                        str_input.oldTransDate = new char[13];
                        str_input.oldHostSer = new char[13];
                        str_input.orderno = new char[21];
                        // A same-day transaction is voided with code "04", using the original
                        // trace and amount. Any other day count is refunded with "05", using the
                        // original date and host serial. Example: a sale made yesterday gives days
                        // = 1 and goes to "05".
                        if (days >= 0 && days < 1)
                        {
                            Output.TransType = TransType.Cancel;

                            //消费撤销日期
                            str_input.transType = fun(3, "04");
                            str_input.oldpostrace = fun(7, oldpostrace);
                            str_input.Amount = fun(13, ls_TransAmount);
                        }
                        else
                        {
                            Output.TransType = TransType.Return;

                            str_input.transType = fun(3, "05");
                            str_input.Amount = fun(13, ls_TransAmount);
                            str_input.oldTransDate = fun(9, oldTransDate);
                            str_input.oldHostSer = fun(13, oldHostSer);
                        }
                    }
                    else
                    {
                        // The message box blocks until the user dismisses it. The method then
                        // returns Output with Response still 0.
                        System.Windows.Forms.MessageBox.Show("退货失败,请确认单号!");
                        return Output;
                    }
                    break;

                // A query sends only code "06"; every other field stays blank.
                case "I":  //查询
                    Output.TransType = TransType.Query;

                    str_input.transType = new char[3];
                    str_input.transType = fun(3, "06");
                    break;

                // Settlement sends only code "02".
                case "0": //结算
                    Output.TransType = TransType.Settle;

                    str_input.transType = new char[3];
                    str_input.transType = fun(3, "02");
                    break;
                // Printing sends code "21" and at most the first 6 characters of ReferenceNo as
                // the trace, so "1234567" is sent as "123456". An empty reference sends "0".
                case "P": //打印上一笔
                    Output.TransType = TransType.PrintLast;
                    str_input.transType = new char[3];
                    str_input.oldpostrace = new char[7];
                    str_input.transType = fun(3, "21");
                    if (input.ReferenceNo.Length > 0)
                    {
                        str_input.oldpostrace = fun(7, input.ReferenceNo.Substring(0, Math.Min(6, input.ReferenceNo.Length)));
                    }
                    else
                    {
                        str_input.oldpostrace = fun(7, "0");
                    }
                    break;
                // Sends code "00", but Output.TransType is reported as Query.
                case "A"://签到 不使用
                    Output.TransType = TransType.Query;

                    str_input.transType = new char[3];
                    str_input.transType = fun(3, "00");
                    break;
                default:
                    Output.MessageText = "没有此交易类型";
                    return Output;
            }

            
            // The log file is deleted first so that any print file found afterwards comes from
            // this call. Exceptions from the delete or the native call reach the caller.
            try
            {
                if (File.Exists(ls_log))
                {
                    File.Delete(ls_log);
                }
                // The outcome is judged only from RspCode in str_output.
                PaxMisPosInterface(ref  str_input, ref  str_output);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            

            // TrimEnd removes trailing NULs only; any padding spaces remain in the message.
            string ls_msg = new string(str_output.RspMessage).TrimEnd('\0');


            string ls_rsp = new string(str_output.RspCode).TrimEnd('\0');


            // Both branches leave the file holding only the latest reply message plus a fixed
            // suffix, because WriteAllText replaces the contents.
            if (File.Exists(Application.StartupPath + @"\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + @"\returnbank.txt");
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", ls_msg + "----建行百富MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", ls_msg + "----建行百富MISPOS测试日志");
            }
            
            // The response code is compared after NULs are trimmed, so "00" followed by a NUL
            // still matches.
            if (ls_rsp == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_cardno = new string(str_output.CardNum).TrimEnd('\0');
                    // The returned amount is parsed from the request's Amount array, not from the
                    // terminal reply. A blank value falls back to twelve zeros, which gives 0.
                    string ls_amount = new string(str_input.Amount).TrimEnd('\0');
                    if (ls_amount.Trim() == "")
                    {
                        ls_amount = "000000000000";
                    }
                    if (ls_cardno.Trim().Length == 0)
                    {
                        // Placeholder card number of twenty nines, used when the terminal returns
                        // none.
                        ls_cardno = "99999999999999999999"; ;
                    }
                    
                    string ls_batchno = new string(str_output.PosTraceNum).TrimEnd('\0');
                    string ls_seqno = new string(str_output.szHostSer).TrimEnd('\0');
                    string ls_date = new string(str_output.transdate).TrimEnd('\0');
                    decimal lc_amount = 0;
                    // Turns the cent string back into currency: "000000001234" becomes 12.34.
                    lc_amount = Math.Round(Convert.ToDecimal(ls_amount) / 100, 2);

                    // The memo written here is the one a later void or refund must pass back in
                    // Memo, for example "trace/hostserial/date".
                    string ReturnNote = ls_batchno + "/" + ls_seqno + "/" + ls_date;

                    Output.Response = 1;
                    Output.CardNo = ls_cardno;
                    Output.Amount = lc_amount;
                    Output.ReferenceNo = ls_batchno;
                    Output.PrintFile = ls_log;
                    Output.OperID = input.OperID;
                    Output.OperName = input.OperName;
                    Output.Memo = ReturnNote;
                    Output.MessageText = "";
                }
                else
                {
                    // Other successful types, such as query, settle, print and sign-in, report
                    // Response 1 with empty card, reference and memo fields.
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
                // Response stays 0 and the message carries the code, which may be empty if the
                // terminal left the field blank.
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
