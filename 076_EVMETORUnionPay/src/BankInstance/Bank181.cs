/*
 * Runs card payments, cancels, returns, sign-in and settlement on a POS terminal through one
 * native function, by building fixed-width ANSI request strings and reading fields from fixed
 * offsets in the reply. Request maps each transaction type to a one-letter code and passes it to
 * CallMeth. CallMeth reads the port from a local file and asks the operator to choose a payment
 * method for a sale. It then builds the request, deletes the old print file and calls POSP_Chang.
 * When the reply is empty or its code is not "00", a dialog loop either re-queries the terminal
 * using card digits or lets the operator accept the bank's answer by hand. A successful sale
 * stores trace/traceno/refno/zffs in Memo, and a later cancel or return parses those fields back
 * out.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using dotNetPOS;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 新大陆动态库
    /// </summary>
    public class Bank181 : BankBase
    {
        /// <summary>
        /// Field widths record the request layout and add up to 2+12+12+6+30+8+30+255 = 355
        /// characters. Every request string built in CallMeth comes to that same 355-character
        /// length.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string szOrderCode; //交易方式
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string szAmount; //消费金额,单位为分
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string szCashTraceNo; //终端交易流水号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szTrace; //POS返回的流水号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string szRefNo; //POS返回的银联参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string szDate;       //交易日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string szOrderNo; //订单号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string szAdd; //预留
        }

        /// <summary>
        /// The native call reads the port string and the request and writes its reply into the
        /// StringBuilder. Callers pre-fill the StringBuilder with 1024 spaces so it has room for
        /// the reply. The DLL is loaded from a fixed absolute path.
        /// </summary>
        [DllImport(@"c:\gmc\PortComm.dll", EntryPoint = "POSP_Chang", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint POSP_Chang(string ls_str_in1, string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Only the channel code, display name and NeedRefNo flag are set, and no device contact
        /// happens here.
        /// </summary>
        public Bank181()
        {
            //设定本银行通道的标志
            BankCode = "181";
            BankName = "新大陆COMPOS动态库";
            NeedRefNo = false;          

        }

        /// <summary>
        /// Query and any type not listed get a fresh BankParm that carries only a message, and the
        /// terminal is never called for them.
        /// </summary>
        public override BankParm Request(BankParm input )
        { 
            switch (input.TransType)
            {
                case TransType.Pay:                   
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.SignIn:
                    return CallMeth(input, "L");                    
                case TransType.Settle:
                    return CallMeth(input, "0");
                case TransType.Query:
                default:
                    BankParm parm = new BankParm();
                    parm.MessageText = "没有此接口";
                
                    return parm;
            }
        }

         /// <summary>
         /// Every path returns a new BankParm, and Response becomes 1 only on a "00" reply or on
         /// manual acceptance. The code argument is one of C, D, R, L or 0, and any other value is
         /// turned away at the request switch.
         /// </summary>
         public BankParm CallMeth(BankParm input, string ls_transType)
        {
            

            BankParm CParm = new BankParm();


            //交易指令（2位）：
            //消费C
            //撤销D
            //退货R
            //签到L
            //结算0

            MIS_POS_STR POS;

            POS = new MIS_POS_STR();
            //POS使用MIS配置端口设备；

            String ls_as_com;

            // The port string is the first line of mis.txt. If the file is missing, a message box
            // is shown and CParm is returned before Response has been set.
            if (File.Exists("c:\\gmc\\mis.txt"))
            {
                StreamReader sr = new StreamReader("c:\\gmc\\mis.txt", Encoding.Default);

                ls_as_com = sr.ReadLine();
                sr.Close();
            }
            else
            {
                MessageBox.Show("无本地银联接口配置端口文件c:\\gmc\\mis.txt.");
                return CParm;
            }

            string ls_printfile=string.Empty;

            CParm.Response = 0;

            String ls_double = string.Empty;

            String ls_cnl = input.PosID.Trim() + Space(5 - input.PosID.Trim().Length);

            String ls_ywh = input.OperID.Trim() + Space(6 - input.OperID.Trim().Length);

            String ls_rand = ""; //随机数位

            // rnd.Next(9) yields 0 to 8, so each of the four appended digits lies in that range.
            Random rnd = new Random();//随机获取

            while (ls_rand.Length < 4)
            {
                ls_rand += rnd.Next(9).ToString();
            }

            String ls_inTrace;

            if (input.FlowNo.Trim().Length >= 14)
            {
                // The 12 characters after the first two of FlowNo become the cashier trace, which
                // fills the 12-character szCashTraceNo width. For example, "AB123456789012" gives
                // "123456789012". The length test uses the trimmed value, so padding does not
                // count toward the 14.
                ls_inTrace = input.FlowNo.Trim().Substring(2, 12);
            }
            else
            {
                // The fallback trace keeps the 12-character width: eight fixed characters plus
                // four random digits, for example "000000013072".
                ls_inTrace = "00000001" + ls_rand.Substring(0, 4);
            }
 
            String ls_file = "c:\\gmc\\toprint.txt";

            // The date is built as yyyyMMdd with zero-padded month and day, and the second line
            // appends HHmmss.
            String ls_curdate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string ls_curDatetime = ls_curdate + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            String ls_str_in = "";

            // The 1024 spaces make the buffer's capacity large enough for the native reply.
            string ls_str_in1 = Util.Space(1024);

            StringBuilder SB_POSTREAM = new StringBuilder();

            SB_POSTREAM.Append(ls_str_in1);

            //默认支付方式默认全部

            String ls_zffs = "11";

            bool bAnswerbank = false;

            // For a cancel or return, the payment method is the last two characters of Memo, which
            // a successful sale ends with zffs. For example, "123456789012/000123/REF/01" gives
            // "01". A Memo of two characters or fewer is returned whole.
            if (ls_transType == "D" || ls_transType == "R")//撤消退货
            {
                ls_zffs= GetLastStr(input.Memo, 2);
            }
            else if (ls_transType == "C")
            {
                // For a sale the operator picks a method in a dialog, and an empty choice aborts.
                // "01" and "02" set the method, while any other non-empty choice leaves the
                // default "11".
                FrmBankchoose181 FB = new FrmBankchoose181();
                FB.ShowDialog();
                string s = FB.bankNo;
                if (string.IsNullOrEmpty(s))
                {
                    MessageBox.Show("未选择交易方式！");
                    return CParm;
                }

                if (s == "01")//钱包
                {
                    ls_zffs = "01";
                }
                else if (s == "02")//余额宝
                {
                    ls_zffs = "02";
                }
            }


            //组织请求报文
            switch (ls_transType)
            {
                case "C":
                    CParm.TransType = TransType.Pay;
                    //类型标注
                    int int_temp = System.Convert.ToInt32(input.Amount * 100);
                    // The amount becomes whole cents, zero-padded to 12 characters. For example,
                    // 12.34 gives 1234, which becomes "000000001234".
                    ls_double = int_temp.ToString().PadLeft(12, '0');
                               
                    POS.szOrderCode = ls_zffs;
                    POS.szAmount = ls_double;
                    POS.szCashTraceNo = ls_inTrace;

                    if (ls_zffs == "01")//钱包
                    {
                        // The 74 spaces blank szTrace, szRefNo, szDate and szOrderNo (6+30+8+30),
                        // and the last 255 blank szAdd.
                        ls_str_in = POS.szOrderCode + POS.szAmount + POS.szCashTraceNo + Space(74) + Space(255);
                    }
                    else if (ls_zffs == "02")//余额宝
                    {
                        // Here 44 spaces cover szTrace, szRefNo and szDate (6+30+8), and a
                        // separate 30 blanks szOrderNo before the 255 for szAdd.
                        ls_str_in = POS.szOrderCode + POS.szAmount + POS.szCashTraceNo + Space(44) + Space(30) +Space(255);
                    }
                    
                    break;

                case "D":
                case "R":
                    CParm.TransType = TransType.Cancel;
                    #region
                    DateTime ldt_today = System.DateTime.Now.Date;

                    DateTime ldt_date = input.OperDate.Date;

                    // ls_curdate is reused to hold the original transaction's date in yyyyMMdd
                    // form. That date is what goes into the szDate slot of code "05" requests.
                    ls_curdate = ldt_date.Year + ldt_date.Month.ToString().PadLeft(2, '0') + ldt_date.Day.ToString().PadLeft(2, '0');

                    // li_Chajiri counts whole days from the original transaction date to today.
                    int li_Chajiri = (ldt_today - ldt_date).Days;

                    ls_double = System.Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    // Memo must split into at least three '/' parts, because parts 1 and 2 are
                    // read as the terminal trace and reference.
                    if (input.Memo.Split('/').Length < 3)
                    {
                        CParm.MessageText="请确认您是否输入有误!";

                        return CParm;
                    }

                    string[] splitstr = input.Memo.Split('/');

                    POS.szAmount = ls_double;

                    // Only a difference of exactly 0 days counts as same-day. A later date, or a
                    // future OperDate giving a negative count, falls to the return branch.
                    if ((li_Chajiri >= 0) && (li_Chajiri < 1))
                    {
                        CParm.TransType = TransType.Cancel;
                        if (ls_zffs == "01")
                        {
                            // A same-day cancel sends code "04". It is built from the amount, the
                            // new trace, Memo fields 1 and 2 (the terminal trace and reference
                            // stored by an earlier success as trace/traceno/refno/zffs, padded back to
                            // their 6 and 30 characters), and blank padding.
                            ls_str_in = "04" + POS.szAmount + ls_inTrace + splitstr[1].ToString().PadRight(6) + splitstr[2].ToString().PadRight(30) + Space(8) + Space(30) + Space(255);
                        }
                        else if (ls_zffs == "02")
                        {
                            // Code "05" carries the original date in the szDate slot, and 285
                            // spaces (30+255) fill szOrderNo and szAdd.
                            ls_str_in = "05" + POS.szAmount + ls_inTrace + splitstr[1].ToString().PadRight(6) + splitstr[2].ToString().PadRight(30) + ls_curdate + Space(285);
                        }                        
                    }
                    else
                    {
                        // The type reported back depends on the date difference, not on whether
                        // the request came in as Cancel or Return.
                        CParm.TransType = TransType.Return;

                        ls_str_in = "05" + POS.szAmount + ls_inTrace + splitstr[1].ToString().PadRight(6) + splitstr[2].ToString().PadRight(30) + ls_curdate + Space(285);
                    }

                    #endregion

                    break;
                case "0":
                    CParm.TransType = TransType.Settle;
                    //类型标注
                    ls_str_in = "09000000000000" + Space(86) + Space(255);
                    break;

                case "L":
                    CParm.TransType = TransType.SignIn;
                    //类型标注
                    ls_str_in = "08000000000000" + Space(86) + Space(255);
                    break;
             
                default:
                    CParm.MessageText = "没有此交易类型";
                    return CParm;
            }

 
            try
            {
                ls_str_in1 = "";
                //先删除toprint.txt文件，防止pos那边将交易信息追加进去
                if (System.IO.File.Exists(ls_file))
                {
                    System.IO.File.Delete(ls_file);
                }
                GLog.WriteLog("传入参数：" + ls_str_in.ToString());
                // Only exceptions thrown by the call itself reach the catch, such as
                // DllNotFoundException when the library cannot be loaded. A reply with an error
                // code returns normally.
                POSP_Chang(ls_as_com, ls_str_in, SB_POSTREAM); //通过配置的端口与POS通讯
                ls_str_in1 = SB_POSTREAM.ToString();
                GLog.WriteLog("传出参数：" + ls_str_in1.ToString());
            }
            catch (Exception ex)
            {
                String ls_error = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(ls_error);
                CParm.MessageText = ls_error;

                return CParm;
            }

            if (ls_str_in1.Length > 0)
            {
                // The reply is logged as three 2-character fields at offsets 0, 2 and 4, which
                // requires at least 6 characters.
                GLog.WriteLog("交易指令：" + ls_str_in1.Substring(0, 2) + "，交易类型：" + ls_str_in1.Substring(2, 2) + "，返回码：" + ls_str_in1.Substring(4, 2));
            }
            else
            {
                GLog.WriteLog("传出参数为空！");
            }

            // 返回码
            String ls_respond = "";

            if (ls_str_in1.Length < 1)
            {
                bAnswerbank = true;   //应答银行
            }
            else
            {
                // The two characters at offset 4 are the response code. An empty reply or any code
                // other than "00" sends the flow into the operator dialog loop.
                ls_respond = ls_str_in1.Substring(4, 2);

                if ((ls_respond != "00"))
                {
                    bAnswerbank = true;
                }
            }

            // The loop repeats until a re-query returns "00", or until the operator's choice
            // leaves it by break or return. A first-dialog answer other than "是" or "否" simply
            // shows the dialog again.
            while (bAnswerbank == true)
            {
                FrmBankSelectquery0981 buquery = new FrmBankSelectquery0981();

                buquery.ShowDialog();

                string bnk = buquery.bankNo;

                if (bnk == "否")
                {
                    FrmBankSelectquery098 querybank = new FrmBankSelectquery098();
                    querybank.ShowDialog();
                    string s = querybank.bankNo;

                    // Answering "是" here marks the sale as accepted by hand, and the loop exits to
                    // the manual-result branch.
                    if (s == "是")//消费返回银行的应答
                    {
                        ls_printfile = "1";
                        break;
                    }
                    else
                    {
                        CParm.MessageText="银行卡类取消交易";

                        MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");

                        return CParm;
                    }
                }
                else if (bnk=="是")//需要补录
                {
                    FrmBankchooseinput098 input098 = new FrmBankchooseinput098();
                    input098.ShowDialog();
                    string bankcardno = input098.retinfo;

                    // An entry shorter than six characters goes back to the first dialog without
                    // contacting the terminal.
                    if (string.IsNullOrEmpty(bankcardno) || bankcardno.Length < 6)
                    {
                        continue;
                    }
                    // Code "10" re-queries using the original trace and the first six card
                    // characters. The 68 spaces cover 30+8+30, which brings the total to 355
                    // characters.
                    ls_str_in = "10000000000000" + ls_inTrace + bankcardno.Substring(0, 6) + Space(68) + Space(255);

                    string ps_err_buff = Util.Space(1024);

                    StringBuilder SB_POSrst = new StringBuilder();

                    SB_POSrst.Append(ps_err_buff);

                    POSP_Chang(ls_as_com, ls_str_in, SB_POSrst);

                    ls_str_in1 = SB_POSrst.ToString();
                    GLog.WriteLog("请求补录：" + ls_str_in.ToString() + "/补录结果：" + ls_str_in1.ToString());

                    if (ls_str_in1.Length < 1)
                    {
                        bAnswerbank = true;   //应答银行
                    }
                    else
                    {
                        ls_respond = ls_str_in1.Substring(4, 2);

                        if ((ls_respond != "00"))
                        {
                            bAnswerbank = true;
                        }
                        else
                        {
                            // On "00", ls_str_in1 and ls_respond now hold the re-query reply, so
                            // the success branch reads its fields from that reply.
                            bAnswerbank = false;
                        }
                    }                   
                }
            }

            // Manual acceptance fills the card number, reference and Memo with fixed values
            // instead of device data. Memo "222222/" splits into only two parts, so a later cancel
            // of this sale stops at the three-part check.
            if (ls_printfile == "1")//送银行应答
            {
                CParm.Response = 1;
                CParm.CardNo = "9999999999999999999";
                CParm.Amount = input.Amount;

                CParm.ReferenceNo = "222222";

                CParm.PrintFile = ls_file;
                CParm.FlowNo = input.FlowNo;
                CParm.OperID = input.OperID;
                CParm.OperName = input.OperName;
                CParm.Memo = "222222/";

                CParm.MessageText = "";
                CParm.OperDate = DateTime.Now;
                return CParm;
            }

            if (ls_respond == "00")//成功
            {
                //交易状态
                if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R")) //交易
                {
                    // The reply must be at least 123 characters long: card number at 40 (20
                    // chars), reference at 87 (30 chars), and terminal trace at 117 (6 chars). A
                    // blank card number is replaced by twenty nines.
                    String ls_bankcardnum = ls_str_in1.Substring(40, 20).Trim(); //银行卡号
                    if (ls_bankcardnum.Length == 0)
                    {
                        ls_bankcardnum = "99999999999999999999";
                    }

                    string traceno = ls_str_in1.Substring(117, 6).Trim(); //POS流水号
                    string refno = ls_str_in1.Substring(87, 30).Trim(); //POS参号
                    // This Memo layout is what a later cancel or return depends on. Part 1 is the
                    // terminal trace, part 2 is the reference, and the last two characters are the
                    // payment method.
                    string ssss = ls_inTrace + "/" + traceno + "/" + refno + "/" + ls_zffs;

                    CParm.Response = 1;
                    CParm.CardNo = ls_bankcardnum;
                    CParm.FlowNo = input.FlowNo;
                    CParm.Amount = input.Amount;

                    CParm.ReferenceNo = "123";

                    CParm.PrintFile = ls_file;
                    CParm.OperID = input.OperID;
                    CParm.OperName = input.OperName;
                    CParm.Memo = ssss;

                    CParm.MessageText = "";

                }
                else //签到/结算
                {
                    // Sign-in and settlement succeed with Amount 0 and an empty Memo, because no
                    // card data is read from their reply.
                    CParm.Response = 1;
                    CParm.CardNo = "99999999999999999999";
                    CParm.Amount = 0;

                    CParm.ReferenceNo = "123";

                    CParm.PrintFile = ls_file;
                    CParm.FlowNo = input.FlowNo;
                    CParm.OperID = input.OperID;
                    CParm.OperName = input.OperName;
                    CParm.Memo = "";

                    CParm.MessageText = "";
                }
            }
            else//失败
            {
                // The failure message includes the two-character code. If the reply was empty, the
                // code part is blank.
                CParm.MessageText = "交易失败，响应码：" + ls_respond;
            }

            return CParm;

        }
         
        /// <summary>
        /// PadLeft throws ArgumentOutOfRangeException for a negative count, so a PosID longer than
        /// five characters or an OperID longer than six makes CallMeth throw.
        /// </summary>
        protected string Space(int count)
        {
            string ls_temps;

            ls_temps = string.Empty.PadLeft(count, ' ');
            return ls_temps;

        }

        /// <summary>
        /// Returns the last num characters, or the whole string when it is no longer than num. For
        /// example, ("abc/01", 2) gives "01". A null str throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int tem_s = 0;

            if (str.Length > num)
            {
                tem_s = str.Length - num;

                str = str.Substring(tem_s, num);
            }

            return str;
        }


    }
}
