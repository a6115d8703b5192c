/*
 * Connects the POS's generic bank requests to a native payment terminal library. Request turns the
 * requested TransType into a one-letter code. CallMeth fills a fixed-width MIS_POS_STR from that
 * code, calls misposTrans, and reads the MIS_POS_RESTR reply. Text fields cross the native
 * boundary as space-padded char arrays whose lengths match their SizeConst values. For a pay, the
 * cashier picks the method in a dialog. For a cancel or refund, the Memo this class returned for
 * the original sale (ReferNo/date/terminal/method/999) is split back into request fields.
 */
using System;
using TrustPayClient;
using Newtonsoft.Json;
using BankUtil;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Web;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank adapter registered under code "302". All terminal traffic goes through the single
    /// native entry point misposTrans, and Request is the only public dispatch into it besides
    /// calling CallMeth directly.
    /// </summary>
    public class Bank302 : BankBase
    {
        /// <summary>
        /// Native entry point loaded from a fixed absolute path. Both structs are passed by
        /// reference, so the library reads the request and fills the reply in place. The uint it
        /// returns is ignored by CallMeth, which judges the outcome only from RspCode.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.dll", EntryPoint = "misposTrans", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /// <summary>
        /// NeedRefNo is false because this adapter carries the reference number in Memo instead
        /// (see CallMeth's success branch).
        /// </summary>
        public Bank302()
        {
            this.BankCode = "302";
            this.BankName = "范例软件工行接口V3.24";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps each supported TransType to the one-letter code CallMeth switches on: Pay C, Cancel
        /// D, Return R, Query I, SignIn A, both print types P, Settle 0. Cancel and Return share
        /// one branch in CallMeth, which decides between them from the original sale's date.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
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

                // Unsupported types return a BankParm whose Response is left at its default and
                // which carries only a "no such interface" message.
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        #region 工行接口



        /// <summary>
        /// Pads str on the right with spaces to len characters and returns it as a char array. For
        /// example, fun(8, "123") gives "123     ". A string already longer than len is returned
        /// whole, not truncated.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, ' ').ToCharArray();
        }



        /// <summary>
        /// Request record handed to misposTrans. Field order and each SizeConst define the native
        /// layout, so reordering or resizing a field shifts every later field. Only the fields
        /// CallMeth assigns carry values; the rest stay null.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Multild;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public char[] PrnFeatureData;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
            public char[] BillInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }
        /// <summary>
        /// Reply record filled by misposTrans. CallMeth reads RspCode, RspMessage, CardNo, ReferNo,
        /// transdate, TerminalId and QRCardNo from it. Each field is trimmed of trailing NUL
        /// characters and spaces before use.
        /// </summary>
        public struct MIS_POS_RESTR//响应流水
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TransAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] transdate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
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
            public char[] QRCardNo;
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
        /// Builds the request for one transaction code, runs it on the terminal, and turns the
        /// reply into a BankParm. Response stays 0 on every early return, exception or non-"00"
        /// reply, and becomes 1 only on success. Memo, PosID and OperID must be non-null.
        /// Memo-splitting and a failed dialog choice happen outside the try block, so exceptions
        /// there reach the caller.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {

            BankParm reVal = new BankParm();

            MIS_POS_STR misin = new MIS_POS_STR();
            MIS_POS_RESTR misout = new MIS_POS_RESTR();

            DateTime dateTime = DateTime.Now;//获取当前时间

            #region 定义参数

            int a;

            reVal.Response = 0;

            string Amount = "";

            String platId;   //平台ID



            // Pads the trimmed PosID to exactly 20 characters. If the trimmed ID is longer than
            // 20, Space receives a negative count and PadLeft throws ArgumentOutOfRangeException.
            platId = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);

            string operId;   //操作员ID或收银机号



            operId = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);



            // The empty 20-char array is replaced on the next line; fun supplies the array that is
            // actually sent.
            misin.platId = new char[20];

            misin.platId = fun(20, platId);

            misin.operId = new char[20];

            misin.operId = fun(20, operId);
            #endregion




            #region 发布工行不需要都要一间名
            // The print ticket file path is also returned as PrintFile on success. It is deleted
            // before each terminal call, so whatever exists there afterwards was produced by this
            // call.
            string gConfigFileName = @"c:\gmc\ICBCPRTTKT.txt";
            #endregion

            #region 定义参数
            // TransChoose holds the dialog choice for a pay. MethodCode becomes the fourth segment
            // of the success Memo, and later cancels or refunds read it back as Withtype.
            string TransChoose = "00";//交易方式
            string MethodCode = "";//交易方式

            #endregion



            MethodCode = "00";


            // Each branch sets the native transaction code in transType and labels reVal. An
            // unknown code returns before the terminal is touched.
            switch (ls_transType)
            {
                case "C":
                    reVal.TransType = TransType.Pay;
                    // Amount in cents, zero-padded to 12 digits. For example, 12.34 * 100 = 1234
                    // gives "000000001234". Convert.ToInt32 rounds any fraction of a cent.
                    Amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    misin.transType = fun(2, "05");
                    misin.transAmount =
                    fun(12, Amount);
                    // The modal dialog lets the cashier choose ordinary card pay or supply a
                    // scanned code. Its bankNo becomes TransChoose, which is interpreted after the
                    // switch.
                    dotNetPOS.FrmBankchoose029 frmBankchoose = new dotNetPOS.FrmBankchoose029();
                    frmBankchoose.ShowDialog();
                    string retinput029 = frmBankchoose.bankNo;
                    frmBankchoose.Dispose();
                    // A cancelled or empty choice ends the pay with Response 0 and no terminal
                    // call.
                    if (string.IsNullOrEmpty(retinput029))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return reVal;
                    }
                    TransChoose = retinput029;
                    break;
                // Cancel and refund both need the original sale's Memo. Split on '/', it must
                // yield at least four segments (reference no., date, terminal ID, method code), or
                // indexing throws.
                case "D":
                case "R":
                    reVal.TransType = TransType.Cancel;
                    dateTime = DateTime.Now; //订单退货当前时间
                    DateTime day1 = dateTime.Date;
                    //退货订单日期
                    DateTime day2 = input.OperDate.Date;

                    // a is the whole-day gap between today and the original operation date. Same
                    // day gives 0; yesterday gives 1.
                    TimeSpan TimeSpanCS2 = day1 - day2;

                    a = Convert.ToInt32(TimeSpanCS2.Days);

                    //转换
                    Amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    string Withtype = input.Memo.Trim().Split('/')[3].Trim();
                    // Methods 02 to 05 are the scanned-code methods set in the pay branch, so the
                    // refund must go out as a code refund (transType "47"). For that, the cashier
                    // re-enters the code and order number.
                    if (Withtype == "02" || Withtype == "03" || Withtype == "04" || Withtype == "05")
                    {
                        dotNetPOS.FrmBankchooseretinput029 frmBankchooseretinput029 = new dotNetPOS.FrmBankchooseretinput029();
                        frmBankchooseretinput029.ShowDialog();
                        string retinfoText = frmBankchooseretinput029.retinfo;
                        frmBankchooseretinput029.Dispose();
                        if (string.IsNullOrEmpty(retinfoText))
                        {
                            MessageBox.Show("二维码信息为空,不能退货！");
                            return reVal;
                        }
                        // retinfoText must contain a '/' separating the code from the order
                        // number, or retinfo[1] throws.
                        var retinfo = retinfoText.Split('/');
                        misin.transType = fun(2, "47");
                        misin.QRCardNo = fun(50, retinfo[0]);
                        misin.QROrderNo = fun(50, retinfo[1]);
                    }
                    else
                    {
                        // Methods 00 and 01 (card pay) use the ordinary reversal code "04".
                        misin.transType = fun(2, "04");
                    }

                    // Only a same-day original (a == 0) is labeled Cancel and sends reference no.
                    // and date. Any other gap, including a future OperDate giving a negative a, is
                    // labeled Return and also sends the terminal ID.
                    if (a >= 0 && a < 1)
                    {
                        reVal.TransType = TransType.Cancel;
                        misin.transAmount = fun(12,
                            Amount);
                        // A Memo of 18 characters or fewer is rejected as mistyped, without
                        // calling the terminal.
                        if (input.Memo.Length > 18)
                        {
                            misin.ReferNo = fun(8,
                               input.Memo.Split('/')[0].ToString());
                            misin.TransDate = fun(8,
                               input.Memo.Split('/')[1].ToString());
                        }
                        else
                        {
                            reVal.MessageText = "请确认您是否输入有误!";
                            return reVal;
                        }
                    }
                    else
                    {
                        reVal.TransType = TransType.Return;
                        misin.transAmount = fun(12, Amount);
                        if (input.Memo.Length > 18)
                        {
                            misin.ReferNo = fun(8,
                               input.Memo.Split('/')[0].ToString());
                            misin.TransDate = fun(8,
                               input.Memo.Split('/')[1].ToString());
                            // The third Memo segment is the terminal ID the original sale
                            // reported, needed only on the Return path.
                            misin.TerminalId = fun(15,
                                             input.Memo.Split('/')[2].ToString());
                        }
                        else
                        {
                            reVal.MessageText = "请确认您是否输入有误!";
                            return reVal;
                        }
                    }
                    break;
                case "I":
                    reVal.TransType = TransType.Query;
                    misin.transType = fun(2, "10");
                    break;
                case "0":
                    reVal.TransType = TransType.Settle;
                    misin.transType = fun(2, "15");
                    break;
                case "P":
                    reVal.TransType = TransType.PrintLast;
                    misin.transType = fun(2, "13");
                    // A non-empty ReferenceNo reprints that transaction, otherwise the last one.
                    // It must be at least 8 characters long, or Substring throws.
                    if (input.ReferenceNo.Length>0)
                    {
                        misin.ReferNo = fun(8, input.ReferenceNo.Substring(0, 8));
                    }
                    break;
                // Sign-in uses terminal code "09", but the result is labeled Query.
                case "A":
                    reVal.TransType = TransType.Query;
                    misin.transType = fun(2, "09");
                    break;
                default:
                    reVal.MessageText = "没有此交易类型";
                    return reVal;
            }

            //根据入参00处理 
            if (ls_transType == "C")
            {
                // Only the exact dialog value for ordinary pay keeps card code "05" with method
                // 01. Any other value is treated as a scanned code.
                if (TransChoose == "普通支付01")
                {
                    MethodCode = "01"; //扫码
                    misin.transType = fun(2, "05");
                }
                else
                {
                    MethodCode = "02"; //收款获取解密后的明文卡号

                    string str = TransChoose;
                    string[] ss = str.Split('/');
                    // The scanned value is the part after the first '/' in the dialog value. A
                    // value with no '/' makes ss[1] throw.
                    string strCardNo = ss[1];
                    misin.QRCardNo = fun(50, strCardNo.Trim() + Space(50 - strCardNo.Trim().Length));
                    misin.transType = fun(2, "46");//扫码交易的交易码


                    // Util.confirmPayType classifies the code by its contents. The three
                    // recognised labels map to methods 02, 03 and 04, and anything else to 05. The
                    // chosen method is stored in Memo for a later refund.
                    string strentry = Util.confirmPayType(strCardNo);
                    if (strentry == "支付宝")
                    {
                        MethodCode = "02";
                    }
                    else if (strentry == "微信")
                    {
                        MethodCode = "03";
                    }
                    else if (strentry == "银联码")
                    {
                        MethodCode = "04";
                    }
                    else
                    {
                        MethodCode = "05";
                    }

                }
            }
            #region 调用钱包
            // Only the file deletion and the native call are guarded. A missing or unloadable
            // library, or a failed delete, returns Response 0 with the exception text.
            try
            {
                //判断是否有历史打印文件，有的话先删除，不删除打印时会出问题

                if (File.Exists(gConfigFileName))
                {
                    File.Delete(gConfigFileName);
                }
                misposTrans(ref misin, ref misout);

            }
            catch (Exception ex)
            {
                String rtu = "连接银联pos失败:" + ex.Message;
                reVal.MessageText = rtu;
                return reVal;
            }
            #endregion
            // Trailing NULs are stripped before spaces, because unused tail bytes in the reply may
            // be NUL rather than blank.
            string ReturnString = new String(misout.RspMessage).TrimEnd('\x00').Trim();
            GLog.WriteLog(ReturnString.ToString());
            // RspCode "00" is the only success value. Both logging and the result branch test it.
            string resp = new String(misout.RspCode).TrimEnd('\x00').Trim();
            #region writelog
            if (resp == "00")
            {
                string rCardNo = new String(misout.CardNo).TrimEnd('\x00').Trim();
                // rAmount echoes the amount sent in the request, not one read from the reply. It
                // is zero-filled for logging when no amount was sent (query, settle, print,
                // sign-in).
                string rAmount = new String(misin.transAmount).TrimEnd('\x00').Trim();
                if (rAmount.Trim() == "")
                {
                    rAmount = "000000000000";
                }
                // ReferNo is right-padded with '0' to 8 characters. For example, "1234" is logged
                // and returned as "12340000".
                string rReferNo = new String(misout.ReferNo).TrimEnd('\x00').Trim().PadRight(8, '0');
                string rDate = new String(misout.transdate).TrimEnd('\x00').Trim();
                string rTerminal = new String(misout.TerminalId).TrimEnd('\x00').Trim();
                // Only the last four characters of the reply's code number are logged. GetLastStr
                // leaves shorter values unchanged.
                string rQRCardNo = GetLastStr(new String(misout.QRCardNo).TrimEnd('\x00'), 4);
                GLog.WriteLog(" 参数1：" + resp + " 参数2：" + ReturnString + " 参数3：" + rCardNo + " 参数4：" + rAmount + " 参数5：" + rReferNo + " 参数6：" + rDate + " 参数7：" + rTerminal + " 参数8：" + rQRCardNo);
            }
            else
            {

                string rCardNo = new String(misout.CardNo).TrimEnd('\x00').Trim();
                string rAmount = new String(misin.transAmount).TrimEnd('\x00').Trim();
                string rReferNo = new String(misout.ReferNo).TrimEnd('\x00').Trim().PadRight(8, '0');
                string rDate = new String(misout.transdate).TrimEnd('\x00').Trim();
                string rTerminal = new String(misout.TerminalId).TrimEnd('\x00').Trim();
                string rQRCardNo = GetLastStr(new String(misout.QRCardNo).TrimEnd('\x00'), 4);

                GLog.WriteLog(" 参数1：" + resp + " 参数2：" + ReturnString + " 参数3：" + rCardNo + " 参数4：" + rAmount + " 参数5：" + rReferNo + " 参数6：" + rDate + " 参数7：" + rTerminal + " 参数8：" + rQRCardNo);
            }
            #endregion

            #region writelog2
            // Both branches leave returnbank.txt holding only this call's reply text plus a fixed
            // suffix. WriteAllText replaces any earlier content.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ReturnString + "----范例软件建行测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ReturnString + "----范例软件建行测试日志");
            }
            #endregion

            // Pay, cancel and refund return full transaction details. Query, settle, print and
            // sign-in return success with empty fields.
            if (resp == "00")
            {
                if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R"))
                {
                    string recCardNo = new String(misout.CardNo).TrimEnd('\x00').Trim();
                    string recAmount = new String(misin.transAmount).TrimEnd('\x00').Trim();
                    if (recAmount.Trim() == "")
                    {
                        recAmount = "000000000000";
                    }
                    // An empty card number, as with code payments, is replaced by 19 nines so
                    // callers always receive a non-empty CardNo.
                    if (recCardNo.Trim() == "")
                    {
                        recCardNo = "9999999999999999999";
                    }
                    string strREFERNO = new String(misout.ReferNo).TrimEnd('\x00').Trim().PadRight(8, '0');
                    string traceno = new String(misout.transdate).TrimEnd('\x00').Trim();
                    string TERID = new String(misout.TerminalId).TrimEnd('\x00').Trim();

                    string cardno = recCardNo;

                    // Memo format "ReferNo/transdate/TerminalId/MethodCode/999". For example,
                    // "12345678/20240101/T001/02/999" is what the cancel/refund branch later
                    // splits into indexes 0 to 3.
                    string all = strREFERNO + "/" + traceno + "/" + TERID + "/" + MethodCode + "/999";
                    reVal.Response = 1;
                    reVal.CardNo = cardno;
                    reVal.Amount = input.Amount;
                    reVal.ReferenceNo = strREFERNO;
                    reVal.PrintFile = gConfigFileName;
                    reVal.OperID = input.OperID;
                    reVal.OperName = input.OperName;
                    reVal.Memo = all;
                    reVal.MessageText = "";
                }
                else
                {
                    // Non-payment successes report a zero amount and blank identifiers, but still
                    // point PrintFile at the ticket path.
                    reVal.Response = 1;
                    reVal.CardNo = "";
                    reVal.Amount = 0;
                    reVal.ReferenceNo = "";
                    reVal.PrintFile = gConfigFileName;
                    reVal.OperID = input.OperID;
                    reVal.OperName = input.OperName;
                    reVal.Memo = "";
                    reVal.MessageText = "";
                }

            }

            else
            {
                // The failure text joins the response code and the terminal's message, such as a
                // code of "55" followed by the reply text. Response stays 0.
                reVal.MessageText = "交易失败，响应码：" + resp + ReturnString;
            }
            return reVal;

        }
        #region 填补空格
        /// <summary>
        /// Returns count spaces. Zero gives an empty string, and a negative count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string retVal = string.Empty.PadLeft(count, ' ');
            return retVal;
        }
        #endregion

        #region 获取结尾数据

        /// <summary>
        /// Returns the last num characters of str. For example, ("1234567890", 4) gives "7890", and
        /// a string of num or fewer characters comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int sublen = 0;
            if (str.Length > num)
            {
                sublen = str.Length - num;
                str = str.Substring(sublen, num);
            }
            return str;
        }


        #endregion
        #endregion
    }
}
