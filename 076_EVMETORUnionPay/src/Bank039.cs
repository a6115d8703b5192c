/*
 * Runs card and barcode payments on a terminal through a native library, turning each request into
 * a fixed-width request block and the library's reply into a BankParm. Request maps each
 * transaction kind to a one-letter code and passes it to CallMeth. CallMeth fills MIS_POS_STR,
 * deletes the old ticket file, calls misposTrans and reads MIS_POS_RESTR back. A successful sale,
 * void or refund returns a Memo of reference/date/terminal/payment-kind, and a later void or
 * refund must be given that Memo to locate the original transaction. The update path calls
 * mispostms instead and never reaches misposTrans.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    public class Bank039 : BankBase
    {
        /// <summary>
        /// Only BankCode and BankName are set here; the class declares no fields, so everything
        /// about a transaction is built inside each CallMeth call.
        /// </summary>
        public Bank039()
        {
            this.BankCode = "039";
            this.BankName = "北京捷文科技V3.04*";
        }

        /// <summary>
        /// Entry point for every transaction except the update. Both blocks go by reference, so the
        /// library reads the request and fills the reply in place. The uint result is never
        /// examined; success is judged only by RspCode.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /// <summary>
        /// Request block laid out in declaration order, with each char array a fixed-width text
        /// slot of SizeConst characters. Adding, removing or reordering fields shifts every later
        /// slot the library reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;             //  交易类型

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;                // 功能选择

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;           // 交易金额 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;             // 交易小费 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;             // 交易日期

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;            // 删除交易流水号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;                // 卡号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;               // 卡片有效期 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;                // 二磁道 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;                // 三磁道 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;               // 退货参照号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;                // 授权号 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;            // 终端号ID 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes; // 分期期数

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput; // 预置卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas; // 附加数据

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;            // 付款码([条码] 交易使用)

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;            // 交易订单号(条码退货交易使用)

            /// <summary>
            /// platId and operId are filled from PosID and OperID, each padded with spaces to 20
            /// characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }
        /// <summary>
        /// Reply block written by misposTrans. CallMeth reads only RspMessage, RspCode, CardNo,
        /// ReferNo, transdate and TerminalId from it, stripping trailing NULs and spaces from each.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;             //  交易类型

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;                // 卡号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TransAmount;           // 交易金额 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;             // 交易小费 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;             //  取现交易时间  

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] transdate;             // 交易日期

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;               // 卡片有效期 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;                // 二磁道 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;                // 三磁道 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;               // 退货参照号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;                // 授权号 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;               // 应答码

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;            // 终端号ID 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;            // 商户号ID


            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;              // 银联商户号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;     // 分期期数

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;               // TC数据

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;      // 商户英文名称

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;      // 商户中文名称

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;      // 终端流水号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalBatchNo;      // 终端批次号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;             // 主帐号卡识别代号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] BankName;             // 收单银行名称

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;            // 交易类型名称

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;                  // 卡片类型

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;            // 清算汇总信息

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;            // 返回信息

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;                  // 备注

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
            public char[] SettleAmount;            // 结算金额 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;            // 付款码([条码] 交易返回)

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;            // 交易订单号(条码[交易返回])

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;            // 备注

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }

        /// <summary>
        /// Called only for the update code L, with no arguments; its result is ignored and the
        /// update is reported as successful.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint mispostms();

        /// <summary>
        /// Turns each transaction kind into the one-letter code CallMeth switches on, and both
        /// reprint kinds share P. Any other kind returns a BankParm carrying only a message,
        /// without touching the terminal.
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
                case TransType.PrintLast://补打上一笔
                case TransType.PrintTheTrans://补打指定交易
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                case TransType.lvup:
                    return CallMeth(input, "L");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Pads str on the right with spaces to len characters for a fixed-width slot; it never
        /// cuts, so a longer string gives a longer array. fun(2, "05") gives {'0','5'}, and fun(8,
        /// "1234") gives 1234 followed by four spaces.
        /// </summary>
        private char[] fun(int len, string str)
        {
            char[] rpstr = str.PadRight(len, ' ').ToCharArray();
            return rpstr;
        }
        /// <summary>
        /// Builds the request by ls_transType, calls the library and converts the reply.
        /// output.Response stays 0 on every early return and becomes 1 only on a 00 reply or after
        /// the update call. Input errors come back as MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR pmisposstr = new MIS_POS_STR();
            MIS_POS_RESTR pmisrspstr = new MIS_POS_RESTR();
            string Memoser = string.Empty;
            output.Response = 0;
            string amt = string.Empty;
            // PosID and OperID must be at most 20 characters after trimming; a longer value gives
            // Space a negative count, and PadLeft then throws ArgumentOutOfRangeException.
            string platids = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            string operids = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
            pmisposstr.platId = new char[20];
            pmisposstr.platId = fun(20, platids);
            pmisposstr.operId = new char[20];
            pmisposstr.operId = fun(20, operids);
            // Deleted before each transaction call and returned as PrintFile on every successful
            // reply.
            string printfiles = "c:\\gmc\\ICBCPRTTKT.txt";
            //类型 C消费  D消费撤销 
            //退货 R退货
            string fycode = "00";
            string aimcode = "";

            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // Amount in cents, zero-padded to 12 digits: 12.34 becomes 1234 and then
                    // 000000001234.
                    amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    pmisposstr.transAmount = fun(12, amt);

                    // The dialog blocks until it is closed. An empty choice shows a message box
                    // and returns Response 0 before anything is sent.
                    FrmBankchoose039 f = new FrmBankchoose039();
                    f.ShowDialog();
                    string fchar = f.bankNo;
                    if (string.IsNullOrEmpty(fchar))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return output;
                    }

                    switch (fchar)
                    {
                        case "普通支付(F1)":
                            fycode = "01";
                            pmisposstr.transType = fun(2, "05");
                            break;
                        case "快速支付(F3)":
                            fycode = "03";
                            pmisposstr.transType = fun(2, "21");
                            break;
                        // Any other choice is taken as text of the form label/code, and the part
                        // after the first slash is the scanned payment code sent in QRCardNo. A
                        // choice without a slash makes splitStr[1] throw IndexOutOfRangeException,
                        // and a code longer than 50 characters makes Space throw.
                        default:
                            fycode = "02";
                            string[] splitStr = fchar.Split('/');
                            aimcode = splitStr[1];
                            pmisposstr.QRCardNo = fun(50, aimcode.Trim() + Space(50 - aimcode.Trim().Length));
                            pmisposstr.transType = fun(2, "46");
                            break;
                    }

                    break;

                case "D":
                case "R":
                    // D and R share this path. The type code sent depends only on the Memo's
                    // payment kind; the day difference below decides output.TransType and whether
                    // TerminalId is sent.
                    output.TransType = TransType.Cancel;

                    DateTime todaytime = System.DateTime.Now.Date;
                    DateTime olddate = input.OperDate.Date;
                    // Whole days between today and the original operation date, both taken at
                    // midnight. The same day gives 0, yesterday gives 1, and a later OperDate
                    // gives a negative number.
                    int timecha = (todaytime - olddate).Days;


                    amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // Memo is the string built at the end of a successful sale:
                    // reference/date/terminal/fycode. A memo with fewer than four parts is
                    // rejected with an error message.
                    string[] abstr1 = input.Memo.Split('/');
                    if (abstr1.Length < 4)
                    {
                        output.MessageText = "请确认您是否输入有误!";
                        return output;
                    }

                    // The fourth Memo field is the fycode saved by the original sale. A value of
                    // 02 selects barcode type 47 with blank code and order slots; every other
                    // value uses card type 04.
                    if (abstr1[3].Trim() == "02")//扫码撤销
                    {
                        pmisposstr.transType = fun(2, "47");//条码
                        pmisposstr.QRCardNo = fun(50,Space(50));//付款码([条码] 交易使用)
                        pmisposstr.QROrderNo = fun(50, Space(50));//订单
                    }
                    else
                    {
                        pmisposstr.transType = fun(2, "04");
                    }


                    // Same-day case: the reference and original date from the Memo are sent, and
                    // TerminalId is left unset.
                    if (timecha >= 0 && timecha < 1)
                    {
                        output.TransType = TransType.Cancel;
                        pmisposstr.transAmount = fun(12, amt);
                        // The check is on total Memo length and on the number of parts. An
                        // 8-digit reference plus an 8-digit date plus two slashes is exactly 18
                        // characters.
                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 2)
                        {
                            pmisposstr.ReferNo = fun(8, abstr1[0].ToString());
                            pmisposstr.TransDate = fun(8, abstr1[1].ToString());
                        }
                        else
                        {
                            output.MessageText = "请确认您是否输入有误!";
                            return output;
                        }



                    }
                    else
                    {
                        // Any other day difference, including a negative one, reports Return and
                        // also sends the third Memo field as TerminalId.
                        output.TransType = TransType.Return;


                        pmisposstr.transAmount = fun(12, amt);
                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 3)
                        {
                            pmisposstr.ReferNo = fun(8, abstr1[0].ToString());
                            pmisposstr.TransDate = fun(8, abstr1[1].ToString());
                            pmisposstr.TerminalId = fun(15, abstr1[2].ToString());

                        }
                        else
                        {
                            output.MessageText = "请确认您是否输入有误!";
                            return output;
                        }
                    }

                    break;

                // Query, settlement, sign-in and reprint send only a type code, plus a reference
                // for reprint. On success they take the blank result branch below.
                case "I":
                    output.TransType = TransType.Query;
                    pmisposstr.transType = fun(2, "10");
                    break;

                case "0":
                    output.TransType = TransType.Settle;
                    pmisposstr.transType = fun(2, "15");
                    break;

                case "P":
                    output.TransType = TransType.PrintLast;
                    pmisposstr.transType = fun(2, "13");
                    // Only the first 8 characters are sent. A shorter ReferenceNo is sent padded
                    // with spaces.
                    if (input.ReferenceNo.Length > 0)
                    {
                        pmisposstr.ReferNo = fun(8, input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0, 8) : input.ReferenceNo);
                    }

                    break;

                case "A":
                    output.TransType = TransType.Query;
                    pmisposstr.transType = fun(2, "09");

                    break;
                case "L":
                    output.TransType = TransType.lvup;
                    // The update call runs here, and the code returns without calling misposTrans.
                    mispostms();
                    output.Response = 1;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.MessageText = "";
                    return output;

                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            try
            {
                // Removing the previous ticket first keeps a file left by an earlier transaction
                // from being returned as this call's PrintFile.
                if (System.IO.File.Exists(printfiles))//如果打印文件存在就删除
                {
                    System.IO.File.Delete(printfiles);
                }
                //交易
                misposTrans(ref pmisposstr, ref pmisrspstr);
            }
            catch (Exception ex)
            {
                // An exception from the delete or the native call goes to the caller, and no reply
                // is read.
                throw ex;
            }


            #region 保存返回信息
            // Trailing NULs and surrounding spaces are stripped from both texts, and RspCode 00 is
            // the only value treated as success.
            string rspMessage = new string(pmisrspstr.RspMessage).TrimEnd('\0').Trim();
            string rspCode = new string(pmisrspstr.RspCode).TrimEnd('\0').Trim();


            // The reply message plus a fixed suffix is written to returnbank.txt in the startup
            // folder after every call, replacing any earlier content, whether the transaction
            // succeeded or failed.
            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", rspMessage + "----北京捷文科技建行测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", rspMessage + "----北京捷文科技建行测试日志");
            }


            // A code other than 00 returns Response 0 with the code itself as MessageText; nothing
            // else from the reply is copied.
            if (rspCode != "00")
            {
                output.MessageText = rspCode;
                return output;
            }
            if (rspCode == "00")//成功
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")//交易
                {
                    string Cardnumber = new string(pmisrspstr.CardNo).TrimEnd('\0').Trim();
                    // The amount comes from the request block, not the reply, so it is the amount
                    // that was sent. A blank slot falls back to twelve zeros.
                    string Amt = new String(pmisposstr.transAmount).TrimEnd('\0').Trim();
                    if (Amt.Trim() == "")
                    {
                        Amt = "000000000000";
                    }
                    // An empty card number is replaced by twenty 9s, so CardNo is never empty on a
                    // successful sale, void or refund.
                    if (Cardnumber.Trim().Length == 0)//二维码
                    {
                        Cardnumber = "99999999999999999999";
                    }
                    // The reference is right-padded with zeros to at least 8 characters: 1234
                    // becomes 12340000, and a longer reference is kept whole.
                    string Referenumber = new string(pmisrspstr.ReferNo).TrimEnd('\0').Trim().PadRight(8, '0');
                    string tdatesre = new string(pmisrspstr.transdate).TrimEnd('\0').Trim();
                    string termid = new string(pmisrspstr.TerminalId).TrimEnd('\0').Trim();
                    decimal amout = 0;
                    // The 12-digit cent string goes back to currency: 000000001234 divided by 100
                    // gives 12.34.
                    amout = Math.Round(Convert.ToDecimal(Amt) / 100, 2);

                    // Reference 12345678, an 8-character date, terminal T1 and fycode 02 give
                    // 12345678/date/T1/02. The void and refund path splits this on '/' and reads
                    // the parts by position, so their order must not change.
                    Memoser = Referenumber + "/" + tdatesre + "/" + termid + "/" + fycode;
                    output.Response = 1;
                    output.CardNo = Cardnumber;
                    output.Amount = amout;
                    output.ReferenceNo = Referenumber;
                    output.PrintFile = printfiles;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = Memoser;
                    output.MessageText = "";

                }
                else
                {

                    // Other successful transactions return Response 1 with a blank card, reference
                    // and memo, a zero amount and the ticket path.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = printfiles;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";//成功无需显示信息


                }






            }
            #endregion
            return output;
        }

        /// <summary>
        /// Returns count spaces, and count 0 gives an empty string. A negative count makes PadLeft
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string rt = string.Empty.PadLeft(count, ' ');
            return rt;
        }

        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it is no longer than num:
        /// ("abcdef", 3) gives "def".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int start = 0;
            if (str.Length > num)
            {
                start = str.Length - num;
                str = str.Substring(start, num);
            }
            return str;
        }
    }
}
