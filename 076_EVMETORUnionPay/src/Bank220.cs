/*
 * Runs bank-card transactions on a payment terminal through a single native function. Request maps
 * a generic transaction kind to a one-letter code. CallMeth turns that code and the BankParm input
 * into a fixed-width INPUT_STRUCT, calls MisPosInterface, and reads the fixed-width OUTPUT_STRUCT
 * back into a BankParm. MemsetStruct must run before any input field is set, because it replaces
 * every char array with a new zeroed one. Text is sent right-padded with spaces and read back with
 * trailing NULs and surrounding spaces trimmed, and a successful pay, cancel or refund returns
 * "ReferNo/Date/TerminalId" in Memo.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    public class Bank220 : BankBase
    {
        /// <summary>
        /// Mirrors the native input record byte for byte. Sequential layout with Pack = 1 places
        /// the fields back to back with no padding, so their order and each SizeConst must match
        /// what the native side expects. Each array is marshalled as exactly SizeConst characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct INPUT_STRUCT
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] FuncID;

            /// <summary>
            /// Amount in the smallest currency unit as 12 zero-padded digits, e.g. 12.34 is sent as
            /// 000000001234.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TransAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;

            /// <summary>
            /// Used only by cancel and refund, filled from the second part of the original sale's
            /// Memo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] Track2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] Track3;
            /// <summary>
            /// Filled from the first part of Memo for cancel and refund, and from ReferenceNo for
            /// reprints.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MultiId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public char[] PrnFeatureData;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
            public char[] BillInfo; //账单信息
            /// <summary>
            /// Carries the trimmed PosID, space-padded to 20 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;

        }
        /// <summary>
        /// Mirrors the native output record with the same packing rules as the input record. After
        /// the call, CallMeth reads only RspCode, RspMessage, CardNo, ReferNo, TransDate and
        /// TerminalId from it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OUTPUT_STRUCT
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Amount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TransTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] Track2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] Track3;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            /// <summary>
            /// "00" after trimming means success, and any other value is returned as an error text.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalBatchNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] BankName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] WTrace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] AIDDAT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPLBL;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPNAM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] ElecTotal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SettleAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
            public char[] RefNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public char[] Channel;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }
        /// <summary>
        /// With CharSet.Ansi, each char in the ByValArray fields is marshalled as one byte. Both
        /// records are passed by ref, so the native side reads the input and writes the output in
        /// the same call. The int result is not read by CallMeth.
        /// </summary>
        [DllImport("c:\\gmc\\KeeperClient.dll", CharSet = CharSet.Ansi)]
        public static extern int MisPosInterface(ref INPUT_STRUCT str_input
                                            , ref OUTPUT_STRUCT str_output);
        /// <summary>
        /// Sets the identifying values that BankBase exposes, and sets NeedRefNo to false for this
        /// terminal.
        /// </summary>
        public Bank220()
        {
            BankCode = "220";
            BankName = "北京捷文科技接口V3.24";
            NeedRefNo = false;
        }
        /// <summary>
        /// Translates the caller's TransType into the one-letter code that CallMeth switches on.
        /// Kinds not listed get a BankParm that carries only an error text, so Response keeps its
        /// default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {

            switch (input.TransType)
            {
                case TransType.Pay:
                    {
                        return CallMeth(input, "C");

                    }
                case TransType.Cancel:
                    {
                        return CallMeth(input, "D");
                    }
                case TransType.Return:
                    {
                        return CallMeth(input, "R");
                    }
                case TransType.Query:
                    {
                        return CallMeth(input, "I");
                    }
                case TransType.SignIn:
                    {
                        return CallMeth(input, "A");
                    }
                // Both print kinds share "P", which CallMeth sends as a reprint of the last
                // transaction.
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    {
                        return CallMeth(input, "P");
                    }
                case TransType.Settle:
                    {
                        return CallMeth(input, "0");
                    }
                default:
                    {
                        return new BankParm() { MessageText = "没有此接口" };
                    }
            }
        }
        /// <summary>
        /// 补空格
        /// </summary>
        /// <param name="len"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        private char[] fun(int len, string str)
        {
            // PadRight only lengthens the string, so a string longer than len is returned at its
            // own length. Callers must keep values within the field's SizeConst. For example,
            // fun(8, "123") returns "123" followed by five spaces.
            return str.PadRight(len, ' ').ToCharArray();
        }
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            string str;
            INPUT_STRUCT tmpMisIn=new INPUT_STRUCT();
            OUTPUT_STRUCT tmpMisOut=new OUTPUT_STRUCT();
            // Starts as failure, and only the success branches further down set it to 1.
            ret.Response = 0;



            int amt = 0;
            string strAmt = string.Empty;
            //用收银员输入参数赋值,不是每次都一样的
            string ls_custom = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            // Like ls_custom above, the operator ID is trimmed and padded to 20 characters. Space
            // throws ArgumentOutOfRangeException for a negative count, so a trimmed PosID or
            // OperID longer than 20 characters raises an exception here, before the terminal is
            // called.
            string ls_oper = input.OperID.Trim() +Space(20 - input.OperID.Trim().Length);

            // Must come before the field assignments below, because it replaces every array and
            // would wipe them. Fields left untouched go out as NUL characters.
            MemsetStruct(ref tmpMisIn, ref tmpMisOut);
            tmpMisIn.platId = fun(20, ls_custom);
            tmpMisIn.operId = fun(20, ls_oper);   //操作员也放到交易结构变量


            //根据传过来的交易数据组成入口参数
            string printfile = "c:\\gmc\\ICBCPRTTKT.txt";//打印单据文件

            switch (ls_transType)
            {
                case "C":       //消费
                    {
                        ret.TransType = TransType.Pay;
                        // Converts the amount to the smallest currency unit. Convert.ToInt32
                        // rounds to the nearest integer with ties to even. For example, 12.34
                        // becomes 1234, which is then padded to "000000001234".
                        amt = Convert.ToInt32(input.Amount * 100);
                        strAmt = amt.ToString().PadLeft(12, '0');
                        tmpMisIn.TransAmount = fun(12,strAmt);
                        // "05" is the terminal's code for a sale.
                        tmpMisIn.TransType = fun(2, "05");
                        break;
                    }
                case "D":       //当日取消交易
                case "R":       //退货
                    {
                        // Cancel (D) and refund (R) take the same path. Both are reported as
                        // TransType.Cancel and sent with terminal code "04".
                        ret.TransType = TransType.Cancel;
                        amt = Convert.ToInt32(input.Amount * 100);
                        strAmt = amt.ToString().PadLeft(12, '0');
                        string[] arry;
                        // Memo must be "ReferNo/Date/TerminalId", as built for a successful
                        // payment further down. With fewer than three parts an error is returned
                        // and the terminal is not called.
                        arry = input.Memo.Split('/');
                        if (arry.Length < 3)
                        {
                            ret.MessageText = "原交易信息不完整";
                            return ret;
                        }
                        // The amount, original reference number, original date and terminal ID all
                        // come from the caller. Each Memo part must fit its field width of 8, 8
                        // and 15 characters.
                        tmpMisIn.TransType = fun(2, "04");      //当日退货
                        tmpMisIn.TransAmount = fun(12,strAmt);          //退货时的消费金额
                        tmpMisIn.ReferNo =fun(8,arry[0]);    //原消费交易的参考号
                        tmpMisIn.TransDate = fun(8,arry[1]);        //原消费交易的日期(需为8位日期)
                        tmpMisIn.TerminalId = fun(15,arry[2]);		//TUP终端号
                        break;
                    }
                case "I":       //查询
                    {
                        ret.TransType = TransType.Query;
                        // Query sends only the type code and the platform and operator IDs.
                        tmpMisIn.TransType = fun(2, "10");      //查询
                        break;
                    }
                case "0":      //结算交易
                    {
                        ret.TransType = TransType.Settle;
                        // Settlement is sent with code "15" and no amount.
                        tmpMisIn.TransType = fun(2, "15");      //结算
                        break;
                    }
                case "P":        //打印交易
                    {
                        ret.TransType = TransType.PrintLast;
                        // A reprint with an empty ReferenceNo leaves ReferNo all NULs.
                        tmpMisIn.TransType = fun(2, "13");      //重打最后一笔交易
                        if (input.ReferenceNo.Length > 0)
                        {
                            // Only the first 8 characters are sent. A shorter ReferenceNo
                            // is sent padded with spaces.
                            tmpMisIn.ReferNo = fun(8, input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0, 8) : input.ReferenceNo); ;      //参考号 (查询小票号码)
                        }
                        break;
                    }
                case "A":        //签到
                    {
                        // Sign-in is reported back as TransType.Query but is sent with code "09".
                        ret.TransType = TransType.Query;
                        tmpMisIn.TransType = fun(2, "09");
                        break;
                    }
                default:
                    {
                        // Reached only when CallMeth is called directly with an unknown code,
                        // because Request never passes one.
                        ret.MessageText = "没有此交易类型";
                        return ret;
                    }
            }
            try
            {

                // Any print file left over from an earlier call is removed first, so a file
                // present after the call was written after this point. The path is returned in
                // PrintFile on every success.
                if (File.Exists(printfile))
                {
                    File.Delete(printfile);
                }
                // Both records are logged around the call, so the log holds the exact sent and
                // received data for each attempt.
                GLog.GetTData(tmpMisIn, "传入数据:");
                MisPosInterface(ref tmpMisIn, ref tmpMisOut);
                GLog.GetTData(tmpMisOut, "传出数据:");

            }
            catch (Exception exr)
            {
                // Catches load or call failures of the native function, for example a missing
                // library, and returns them as text with Response 0.
                str = "连接银联pos失败:" + exr.Message;
                ret.MessageText = str;
                return ret;
            }

            string RspMessage = new string(tmpMisOut.RspMessage);
            // The fixed-width arrays are NUL- or space-filled, so both kinds of filler are
            // stripped before the text is used.
            var RspMessage1 = RspMessage.TrimEnd('\0').Trim();

            string RspCode = new string(tmpMisOut.RspCode); //响应码
            string RspCode1 = RspCode.TrimEnd('\0').Trim();
            // Any code other than "00" returns the code followed by the terminal's message. For
            // example, a response of "55" with a message returns "55" plus that message.
            if (RspCode1 != "00")
            {
                ret.MessageText = RspCode1 + RspMessage1;
                return ret;
            }

            if (RspCode1 == "00")    //Success   检查发起交易返回无问题
            {
                // Only transactions that move money return card, reference and Memo data.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string CardNO = new string(tmpMisOut.CardNo);
                    var CardNO1 = CardNO.TrimEnd('\0').Trim();
                    if (CardNO1.Trim() == "")
                    {
                        // A blank card number is replaced by nineteen 9s, so CardNo is never empty
                        // on success.
                        CardNO1 = "9999999999999999999";
                    }

                    string ReferNo = new string(tmpMisOut.ReferNo);
                    // Right-padded with '0' to 8 characters, e.g. "1234" becomes "12340000". The
                    // same value goes into ReferenceNo and the first part of Memo.
                    var ReferNo1 = ReferNo.TrimEnd('\0').Trim().PadRight(8, '0');

                    string TransDate = new string(tmpMisOut.TransDate);
                    var TransDate1 = TransDate.TrimEnd('\0').Trim();

                    string TerminalId = new string(tmpMisOut.TerminalId);
                    var TerminalId1 = TerminalId.TrimEnd('\0').Trim();

                    // This "ReferNo/Date/TerminalId" string is the format the D and R branch
                    // splits on '/', so a later cancel or refund needs it passed back unchanged in
                    // Memo.
                    string MemInf = ReferNo1 + "/" + TransDate1 + "/" + TerminalId1;
                    ret.Response = 1;
                    ret.CardNo = CardNO1;
                    // The amount echoed back is the caller's input, not the Amount field returned
                    // by the terminal.
                    ret.Amount = input.Amount;
                    ret.ReferenceNo = ReferNo1;
                    ret.PrintFile = printfile;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = MemInf;
                    ret.MessageText = "";
                }
                else
                {
                    // Query, settle, reprint and sign-in report success with empty card and
                    // reference data and a zero amount.
                    ret.Response = 1;
                    ret.CardNo = "";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = printfile;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }

            }
            else
            {
                #region 交易失败
                ret.MessageText = "交易失败，响应码：" + RspCode1 + RspMessage1;
                #endregion
            }

            return ret;
        }

        protected string Space(int count)
        {
            // Returns count spaces, so Space(3) gives "   ". A negative count throws
            // ArgumentOutOfRangeException.
            string str = string.Empty.PadLeft(count, ' ');
            return str;

        }
        /// <summary>
        /// 截取后几位
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>

        protected string GetLastStr(string str, int num)
        {
            int len = 0;
            // Keeps the last num characters: for "1234567890" with num 4, len is 6 and the result
            // is "7890". A string of num characters or fewer is returned as is.
            if (str.Length > num)
            {
                len = str.Length - num;
                str = str.Substring(len, num);
            }
            return str;
        }



        #region 清空结构体
        /// <summary>
        /// Gives every field of both records a new zeroed array. CallMeth calls it once per
        /// transaction, so no data carries over from an earlier call.
        /// </summary>
        private void MemsetStruct(ref INPUT_STRUCT tmpMisIn, ref OUTPUT_STRUCT tmpMisOut)
        {
            tmpMisIn.TransType = new char[2];
            tmpMisIn.FuncID = new char[4];
            tmpMisIn.TransAmount = new char[12];
            tmpMisIn.TipAmount = new char[12];
            tmpMisIn.TransDate = new char[8];
            tmpMisIn.MisTraceNo = new char[6];
            tmpMisIn.CardNo = new char[19];
            tmpMisIn.ExpDate = new char[4];
            tmpMisIn.Track2 = new char[37];
            tmpMisIn.Track3 = new char[104];
            tmpMisIn.ReferNo = new char[8];
            tmpMisIn.AuthNo = new char[6];
            tmpMisIn.MultiId = new char[12];
            tmpMisIn.TerminalId = new char[15];
            tmpMisIn.InstallmentTimes = new char[2];
            tmpMisIn.PreInput = new char[256];
            tmpMisIn.AddDatas = new char[266];
            tmpMisIn.QRCardNO = new char[50];
            tmpMisIn.QROrderNo = new char[50];
            tmpMisIn.PrnFeatureData = new char[512];
            tmpMisIn.BillInfo = new char[60];
            tmpMisIn.platId = new char[20];
            tmpMisIn.operId = new char[20];
            tmpMisOut.TransType = new char[2];
            tmpMisOut.CardNo = new char[19];
            tmpMisOut.Amount = new char[12];
            tmpMisOut.TipAmount = new char[12];
            tmpMisOut.TransTime = new char[6];
            tmpMisOut.TransDate = new char[8];
            tmpMisOut.ExpDate = new char[4];
            tmpMisOut.Track2 = new char[37];
            tmpMisOut.Track3 = new char[104];
            tmpMisOut.ReferNo = new char[8];
            tmpMisOut.AuthNo = new char[6];
            tmpMisOut.RspCode = new char[2];
            tmpMisOut.TerminalId = new char[15];
            tmpMisOut.MerchantId = new char[12];
            tmpMisOut.YLMerchantId = new char[15];
            tmpMisOut.InstallmentTimes = new char[2];
            tmpMisOut.TCData = new char[256];
            tmpMisOut.MerchantNameEng = new char[50];
            tmpMisOut.MerchantNameChs = new char[40];
            tmpMisOut.TerminalTraceNo = new char[6];
            tmpMisOut.TerminalBatchNo = new char[6];
            tmpMisOut.IcCardId = new char[4];
            tmpMisOut.BankName = new char[40];
            tmpMisOut.TransName = new char[20];
            tmpMisOut.CardType = new char[20];
            tmpMisOut.TotalInfo = new char[800];
            tmpMisOut.RspMessage = new char[100];
            tmpMisOut.Remark = new char[300];
            tmpMisOut.WTrace = new char[24];
            tmpMisOut.AIDDAT = new char[34];
            tmpMisOut.APPLBL = new char[20];
            tmpMisOut.APPNAM = new char[20];
            tmpMisOut.ElecTotal = new char[32];
            tmpMisOut.SettleAmount = new char[12];
            tmpMisOut.QROrderNo = new char[50];
            tmpMisOut.QRMemo = new char[300];
            tmpMisOut.RefNum = new char[23];
            tmpMisOut.Channel = new char[1];
            tmpMisOut.platId = new char[20];
            tmpMisOut.operId = new char[20];

        }
        #endregion


    }
}
