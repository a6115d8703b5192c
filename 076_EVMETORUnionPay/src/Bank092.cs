/*
 * Connects the POS payment flow to a native bank terminal library. Request maps the platform's
 * transaction type to a one-letter code, and CallMeth turns that code and the input BankParm into
 * a fixed-width MIS_POS_STR, calls MisPosInterface once and reads the MIS_POS_RESTR the library
 * fills in. For a sale the cashier first picks a payment method in a dialog. For a cancel or
 * return of a QR payment, a second dialog asks for the QR value again. A successful sale, cancel
 * or return packs the terminal trace, host reference, transaction time and a five-character method
 * code into Memo. A later cancel or return must be given that Memo back so it can rebuild the
 * original request.
 */
using dotNetPOS;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Handler for bank code 092 that overrides BankBase.Request; it shows modal WinForms dialogs
    /// and message boxes, so a call blocks until the cashier answers them.
    /// </summary>
    public class Bank092 : BankBase
    {
        /// <summary>
        /// Both structures go by reference, so the library reads the request and writes its reply
        /// into mptReturn in place; CallMeth ignores the uint result and judges the outcome only by
        /// RspCode.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.DLL", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "MisPosInterface")]
        private static extern uint
        MisPosInterface(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);


        /// <summary>
        /// Sets the code and display name this handler reports through BankBase and turns NeedRefNo
        /// off.
        /// </summary>
        public Bank092()
        {
            this.BankCode = "092";
            this.BankName = "北京捷文科技建行接口20170720";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Request layout handed to the library. Fields are marshalled in declaration order as
        /// fixed-size inline arrays, so inserting, removing or reordering one shifts every later
        /// field. Sizes leave one slot past the data width; for example TransAmount carries 12
        /// digits plus one '\0' added by fun(13, ...). Fields CallMeth does not assign stay null in
        /// the managed struct.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]            public char[] TransType;              // 3    交易类型    POS支持的交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]           public char[] TransAmount;            // 13    交易金额    单位：分。格式：右靠左补’0’ 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]            public char[] InstallmentTimes;       // 3    分期付款期数    格式：数据左靠，右补空格 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]            public char[] OldPostrace;            // 7    原终端交易流水号 格式右靠左补’0’  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]           public char[] OldHostTrace;           // 13    原交易主机流水号 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]            public char[] OldTransDate;           // 5    原交易日期    格式：MMDD
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]            public char[] oldAuthNo;              // 7    原授权号/原参考号     格式：右靠左补’0’ 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]           public char[] ProjectCode;            // 13    项目号 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]            public char[] PersonNum;              // 3    分期付款期数    格式：右靠左补’0’   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]            public char[] OldTerminaNum;          // 9    原终端号 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]            public char[] OldBatchNum;            // 7    原批次号    格式：右靠左补’0’  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]           public char[] Track2;                 // 38    二磁道信息(2.66) 交易类型：15  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 105)]          public char[] Track3;                 // 105    三磁道信息(2.66) 交易类型：15                                                    
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]           public char[] MerchantNum;            // 26     商户号   固定填
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]            public char[] TerminalNum;            // 9    终端号   固定填
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]           public char[] MerchantNameCH;         // 61    商户中文名称 固定空字符串  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]           public char[] MerchantNameEN;         // 61    商户英文名称 固定空字符串 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]           public char[] CashTraceNum;           // 21    流水号Fid  收银订单号  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]           public char[] CashPcNum;              // 收银台号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]           public char[] CashierNum;             // 收银员编码 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]           public char[] LongQRPay;              // 38  二维码付款 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]           public char[] CouponNum;              // 38  优惠券号 
        };

        /// <summary>
        /// Reply layout the library fills in, bound by the same order and size rule as the request.
        /// CallMeth turns each array into a string by dropping trailing '\0' characters, so unused
        /// tail slots vanish but trailing spaces remain.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]            public char[] TransType;              //3	交易类型	数字
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]            public char[] RspCode;                //3	响应码	检查响应码是否正常
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]           public char[] RspMessage;             //31	返回信息	供POS向持卡人显示
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]           public char[] MerchantNum;            //26	商户号(IC卡TLV数据)	建行分配给商户的商户号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]            public char[] TerminalNum;            //9	终端编号(IC卡TLV数据)	建行POS分配的终端编号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]           public char[] MerchantNameCH;         //61	商户名称(中文) 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]           public char[] MerchantNameEN;         //61	商户名称(英文) 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]           public char[] AcquirerCode;           //21	交易行名(占位)	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]           public char[] Issuer;                 //31	卡片类型	可能为储蓄卡，信用卡等
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]           public char[] PosCenter;              //17	有效期	有效期年份+月份  MM/YY
            /// <summary>
            /// CallMeth removes spaces from this value and cuts it to 19 characters before
            /// returning it as CardNo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]           public char[] CardNum;                //31	卡号(密文)	密文 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]            public char[] OperID;                 //6	柜员、操作员号	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]            public char[] OldTransType;           //3	原交易类型	数字
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]            public char[] ExpDate;                //5	有效期	YYMM
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]            public char[] BatchNum;               //7	批次号	N6
            /// <summary>
            /// Returned as ReferenceNo and stored as the first Memo element; a later print request
            /// sends its first six characters back as OldPostrace.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]            public char[] PosTraceNum;            //7	终端流水号	交易发送POS/SMART POS流水号
            /// <summary>
            /// Stored as the third Memo element; a later card return takes characters 4 to 7, the
            /// MMDD part, as OldTransDate.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]           public char[] TransDateTime;          //15	交易日期和时间	格式：YYYYMMDDhhmmss
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]            public char[] AuthorNum;              //7	授权号	A6
            /// <summary>
            /// Stored as the second Memo element and sent back as OldHostTrace when a card payment
            /// is returned on a later day.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]           public char[] HostTrace;              //13	交易参考号	银行总行系统
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]           public char[] TransAmount;            //13	交易金额	单位：分。格式：右靠左补’0’
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]           public char[] TipsAmount;             //13	小费金额    暂无用
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]           public char[] SumAmount;              //13	手续费		单位：分。格式：右靠左补’0’
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]           public char[] TotalAmount;            //13	实际结算金额	单位：分。格式：右靠左补’0’
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]            public char[] ForeignCardCPCode;      //6	外卡版本编号	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]           public char[] CardHoldAmount;         //13	预授权金额	预授权、预授权完成时填充此字段
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]            public char[] OfflineFlag;            //2	脱机标志	“1”：脱机，其他：联机
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]           public char[] CashPcNum;              //16	收银台号	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]           public char[] CashierNum;             //16	收银员编码	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]           public char[] CashTraceNum;           // 21	流水号Fid  收银订单号  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]           public char[] TransName;              // 31   交易名称  格式右靠左补空格
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]           public char[] OriginalAmount;         // 13   原支付金额 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]           public char[] DiscountAmount;         // 13   优惠金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]           public char[] PublicQRCode;           // 50   公网二维码   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]           public char[] OrderCode;              // 20   三方订单号  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 101)]          public char[] Sigfre;                 // 101   签名区	用于做交易凭证的BASE64加密串

            /// <summary>
            /// This field and Remark, 1001 slots each, make up most of the structure's size;
            /// CallMeth only copies them into the log text.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1001)]         public char[] ESignDate;                 // 1001   签名区json返回 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1001)]         public char[] Remark;                 // 1001  备注信息

           
        };
        //交易类型
        public override BankParm Request(BankParm input)
        {
            // Each supported type becomes one CallMeth code; any other type returns a BankParm
            // that carries only a message and never reaches the library.
            switch (input.TransType)
            {
                case TransType.Pay:    //消费
                    return CallMeth(input, "C");
                // CallMeth handles "D" and "R" in the same branch and chooses between a same-day
                // void and a later return from OperDate, not from which of these two codes it was
                // given.
                case TransType.Cancel:    //输入类型消费当日撤销，      磁卡消费_当日撤销，小额消费 一样是 撤销
                    return CallMeth(input, "D");
                case TransType.Return:    //输入类型 退货 磁卡消费_前日退货 小额消费也是走这个 退货
                    return CallMeth(input, "R");
                case TransType.Query:    //查询
                    return CallMeth(input, "I");
                case TransType.SignIn:    //签到
                    return CallMeth(input, "A");
                case TransType.PrintLast:    //打印上一次交易
                // Both print requests map to "P", and CallMeth sends print type 61 with the given
                // ReferenceNo in either case.
                case TransType.PrintTheTrans:    //打印指定交易
                    return CallMeth(input, "P");
                case TransType.Settle:    //结算结账
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// 设置字符长度长不够补'\0'
        /// </summary>
        /// <param name="len">需要设置的长度</param>
        /// <param name="str">待转换的字符串</param>
        /// <returns>转换后的字符数组</returns>
        private char[] fun(int len, string str)
        {
            // Pads str on the right with '\0' up to len; for example fun(3, "02") gives '0', '2',
            // '\0'. A string of len characters or more comes back whole, so the array can be
            // longer than len, and a null str throws.
            return str.PadRight(len, '\0').ToCharArray();
        }
        /// <summary>
        /// C消费、D消费撤销、R消费退货、I查询、0结算、A签到、P打印最后交易
        /// </summary>
        /// <param name="input">参数</param>
        /// <param name="ls_transType">交易类型</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankOutput = new BankParm(); //返回给平台的参数
            MIS_POS_STR mptSend = new MIS_POS_STR();//返回给银行的参数
            MIS_POS_RESTR mptReturn = new MIS_POS_RESTR();//银行返回给POS的参数
            // Response stays 0 unless RspCode comes back as "00", so every early return below
            // reports failure to the caller.
            bankOutput.Response = 0;

            //收银机号
            string cashpcnum = input.PosID.Trim() + Space(15 - input.PosID.Trim().Length);
            //收银员
            string cashier_num = input.OperID.Trim() + Space(15 - input.OperID.Trim().Length);
            // Station and cashier IDs are trimmed, padded with spaces to 15 characters and then
            // with one '\0' to 16. An ID longer than 15 characters after trimming gives Space a
            // negative count, which PadLeft rejects with an exception.
            mptSend.CashPcNum = fun(16, cashpcnum);
            mptSend.CashierNum = fun(16, cashier_num);
            //小票号
            string cashTraceNum = input.FlowNo.Trim() + Space(20 - input.FlowNo.Trim().Length);
            //打印文件地址
            string printfile = @"c:\gmc\xyprint.txt";

            // These defaults hold unless a sale choice below changes them. coupontype is the
            // five-character method code that ends up at the end of Memo and is read back by
            // GetLastStr to pick the cancel or return variant.
            string bankTransType = "00";//银行交易类型
            string coupontype = "00000";//优惠类型
            string QRPay = "";//二维码值

            // Only a sale asks for a payment method. bankNo begins with a two-character option:
            // "01" card, "02" a QR value after '/', "03" a QR value after '/' whose kind
            // Util.confirmPayType names. An empty choice returns before anything is sent.
            if (ls_transType == "C")
            {
                FrmBankchoose092 frmd = new FrmBankchoose092();
                frmd.ShowDialog();
                string bankNo = frmd.bankNo; //选择的微信支付宝综合  是1 还是2 还是3
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    return bankOutput;
                }
                else
                {
                    if (bankNo.Substring(0, 2) == "01")
                    {
                        // A card sale sends type 01 and leaves LongQRPay unset.
                        bankTransType = "01";

                        coupontype = "00101";
                    }
                    else if (bankNo.Substring(0, 2) == "02")
                    {
                        bankTransType = "70";
                        coupontype = "00270";
                        // The QR value is the text after the first '/'; a bankNo without '/' makes
                        // index 1 throw IndexOutOfRangeException.
                        QRPay = bankNo.Split('/')[1];
                    }
                    else if (bankNo.Substring(0, 2) == "03")
                    {
                        string[] QRtype = bankNo.Split('/');
                        QRPay = QRtype[1];
                        // The name returned here picks the codes. The two wallet names share type
                        // 74 and differ only in coupontype, 10374 or 20374, while "银联码" uses type
                        // 86 with 30386.
                        string cardtype = Util.confirmPayType(QRPay);//然后判断一下

                        // A null or empty classification stops the sale with a message, and the
                        // library is not called.
                        if (string.IsNullOrEmpty(cardtype) || cardtype == "")
                        {
                            bankOutput.MessageText = "只支持微信支付宝银联二维码！";
                            return bankOutput;
                        }
                        if (cardtype == "支付宝")
                        {
                            bankTransType = "74";
                            coupontype = "10374";
                        }
                        if (cardtype == "微信")
                        {
                            bankTransType = "74";
                            coupontype = "20374";
                        }
                        if (cardtype == "银联码")
                        {
                            bankTransType = "86";
                            coupontype = "30386";
                        }
                    }
                    else
                    {
                        // Any other option prefix restores the defaults, shows a message and
                        // returns before anything is sent.
                        bankTransType = "00";
                        coupontype = "00000";
                        MessageBox.Show("未选择交易方式！");
                        return bankOutput;
                    }

                }
            }

            switch (ls_transType)
            {
                case "C":    // 消费
                    bankOutput.TransType = TransType.Pay;
                    // The amount goes in fen. For example 12.34 becomes 1234, then "000000001234",
                    // and fun(13) adds one '\0'. Convert.ToInt32 rounds a fractional fen to the
                    // nearest value with ties to even, and throws OverflowException outside the
                    // Int32 range.
                    int iamt = Convert.ToInt32(input.Amount * 100);
                    string amt = iamt.ToString().PadLeft(12, '0');
                    mptSend.TransType = fun(3, bankTransType);
                    mptSend.TransAmount = fun(13, amt);
                    // The order number is padded with spaces to 20 characters and then with '\0'
                    // to 21.
                    mptSend.CashTraceNum = fun(21, cashTraceNum);
                    // Only QR sales carry the scanned value, trimmed, in LongQRPay.
                    if (bankTransType != "01")
                    {
                        mptSend.LongQRPay = fun(38, QRPay.Trim());
                    }
                    break;
                case "D":    //消费当日撤销
                case "R":    //消费撤销退货
                    // TransType starts as Cancel for both codes and is switched to Return below
                    // when the original was not made today.
                    bankOutput.TransType = TransType.Cancel;
                    DateTime pt1 = System.DateTime.Now.Date;//并与当前日期和时间的DateTime相比较
                    DateTime pt2 = input.OperDate.Date;//消费时间DateTime对象
                    // Only dates are compared, so a payment earlier today gives 0 and takes the
                    // void path, and yesterday gives 1. A future OperDate gives a negative count
                    // and also takes the return path.
                    TimeSpan sp = pt1 - pt2;  //计算消费时间与当前系统时间差  
                    int days = sp.Days;          //并获取两个日期相差的天数
                    int icancelamt = Convert.ToInt32(input.Amount * 100);
                    string cancelamt = icancelamt.ToString().PadLeft(12, '0');
                    mptSend.CashTraceNum = fun(21, cashTraceNum);
                    // The method code is the last five characters of the Memo a successful sale
                    // produced; for example ".../00101" gives "00101". A code matching none of the
                    // tests below leaves mptSend.TransType unassigned.
                    coupontype = GetLastStr(input.Memo, 5);
                    // With the Memo built by ck3 below, element 0 is the terminal trace, 1 the
                    // host reference, 2 the transaction time and 3 the method code.
                    String[] daishou2 = input.Memo.Split('/');
                    // A Memo shorter than 6 characters is rejected here, after GetLastStr and
                    // Split have already run on it. A null Memo would already have thrown on those
                    // calls.
                    if (input.Memo.Length < 6)
                    {
                        bankOutput.MessageText = "请确认您是否输入有误!";
                        return bankOutput;
                    }
                    String retinfo = "";
                    // QR payments need the QR value entered again; a blank entry stops before the
                    // library is called.
                    if (coupontype == "00270" || coupontype == "10374" || coupontype == "20374" || coupontype == "30386")
                    {
                        FrmBankchooseretinput092 frmd = new FrmBankchooseretinput092();
                        frmd.ShowDialog();
                        retinfo = frmd.retinfo;
                        if (string.IsNullOrEmpty(retinfo))
                        {
                            MessageBox.Show("二维码信息为空,不能退货！");
                            return bankOutput;
                        }
                    }
                    // Same-day refunds use void types: 02 for a card payment, which needs the
                    // original terminal trace, and 71, 75 or 76 for the QR codes.
                    if (days >= 0 && days < 1)//在一天以内的退款用当日撤销的方式来退
                    {
                        bankOutput.TransType = TransType.Cancel;
                        mptSend.TransAmount = fun(13, cancelamt);
                        if (coupontype == "00101") //抛指令
                        {
                            // The card void sends the original terminal trace taken from the first
                            // Memo element.
                            mptSend.OldPostrace = fun(13, daishou2[0].ToString());
                            mptSend.TransType = fun(3, "02");
                        }
                        if (coupontype == "00270") //银联二维码
                        {
                            mptSend.TransType = fun(3, "71");
                            mptSend.LongQRPay = fun(38, retinfo);
                        }
                        if (coupontype == "30386") //银联二维码
                        {
                            mptSend.TransType = fun(3, "75");
                            mptSend.LongQRPay = fun(38, retinfo);
                        }
                     
                        // Both wallet codes share void type 76 and differ only in the stored
                        // coupontype.
                        if (coupontype == "10374" || coupontype == "20374")
                        {
                            mptSend.TransType = fun(3, "76");
                            mptSend.LongQRPay = fun(38, retinfo);
                        }
                    }
                    else//在一天以外的退款使用消费退货的方式退
                    {
                        // Later refunds are reported as Return. Only card payments change type
                        // here, to 03; the QR codes send the same 71, 75 or 76 as a void.
                        bankOutput.TransType = TransType.Return;
                        mptSend.TransAmount = fun(13, cancelamt);
                        if (coupontype == "00101") //抛指令
                        {
                            // A card return needs the original host reference and MMDD date. A
                            // Memo longer than 18 characters is taken to hold them, and
                            // Substring(4, 4) cuts MMDD out of the YYYYMMDDhhmmss time.
                            if (input.Memo.Length > 18)
                            {
                                mptSend.OldHostTrace = fun(13, daishou2[1].ToString());
                                mptSend.OldTransDate = fun(5, daishou2[2].ToString().Substring(4, 4));
                            }
                            else
                            {
                                bankOutput.MessageText = "请确认您是否输入有误!";
                                return bankOutput;
                            }
                            mptSend.TransType = fun(3, "03");
                        }
                        if (coupontype == "00270") //银联二维码
                        {
                            mptSend.TransType = fun(3, "71");
                            mptSend.LongQRPay = fun(38, retinfo);
                        }
                        if (coupontype == "30386") //银联二维码
                        {
                            mptSend.TransType = fun(3, "75");
                            mptSend.LongQRPay = fun(38, retinfo);
                        }
                        if (coupontype == "10374" || coupontype == "20374")
                        {
                            mptSend.TransType = fun(3, "76");
                            mptSend.LongQRPay = fun(38, retinfo);
                        }

                    }

                    break;
                // Query, settlement, print and sign-in set only a type code; amount, trace and QR
                // fields stay unassigned.
                case "I":    //查余额
                    bankOutput.TransType = TransType.Query;
                    mptSend.TransType = fun(3, "04");
                    break;
                case "0":    //结账
                    bankOutput.TransType = TransType.Settle;
                    mptSend.TransType = fun(3, "52");
                    break;
                case "P":    //打印上次交易
                    bankOutput.TransType = TransType.PrintLast;
                    mptSend.TransType = fun(3, "61");
                    // Up to six characters of ReferenceNo, which is the terminal trace a
                    // successful payment returned, go into the seven-slot OldPostrace. An empty
                    // ReferenceNo sends a single '\0', and a null one throws.
                    if (input.ReferenceNo.Length > 0)
                        mptSend.OldPostrace = fun(7, input.ReferenceNo.Substring(0, Math.Min(6, input.ReferenceNo.Length)));
                    else
                        mptSend.OldPostrace = fun(7, "");
                    break;
                case "A":    //签到
                    // A sign-in is reported back as TransType.Query, the same as a query.
                    bankOutput.TransType = TransType.Query;
                    mptSend.TransType = fun(3, "51");
                    break;
                default:
                    bankOutput.MessageText = "没有此交易类型";
                    return bankOutput;
            }
            //交易开始
            try
            {
                // Deleting the receipt file first means a file at that path after the call cannot
                // be one left from before it.
                if (File.Exists(printfile))
                    File.Delete(printfile);

                MisPosInterface(ref mptSend, ref mptReturn);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            string errorcode;
            string message;
            // Trailing '\0' is dropped from the response code and text; "00" is the only success
            // value tested below.
            errorcode = new string(mptReturn.RspCode).TrimEnd('\0');//响应码
            message = new string(mptReturn.RspMessage).TrimEnd('\0');//返回信息

            // The log text labels each reply field 参数1 to 参数37 in declaration order, so a field
            // added to MIS_POS_RESTR needs a matching label here to be logged.
            string sk1 = @" 参数1: "
                   + new string(mptReturn.TransType).TrimEnd('\0') //交易类型	数字
                   + @" 参数2: "
                   + new string(mptReturn.RspCode).TrimEnd('\0') //响应码	检查响应码是否正常
                   + @" 参数3: "
                   + new string(mptReturn.RspMessage).TrimEnd('\0') //返回信息	供POS向持卡人显示
                   + @" 参数4: "
                   + new string(mptReturn.MerchantNum).TrimEnd('\0') //商户号(IC卡TLV数据)	建行分配给商户的商户号
                   + @" 参数5: "
                   + new string(mptReturn.TerminalNum).TrimEnd('\0') //终端编号(IC卡TLV数据)	建行POS分配的终端编号
                   + @" 参数6: "
                   + new string(mptReturn.MerchantNameCH).TrimEnd('\0') //商户名称(中文)	
                   + @" 参数7: "
                   + new string(mptReturn.MerchantNameEN).TrimEnd('\0') //商户名称(英文)	
                   + @" 参数8: "
                   + new string(mptReturn.AcquirerCode).TrimEnd('\0') //交易行名(占位)	
                   + @" 参数9: "
                   + new string(mptReturn.Issuer).TrimEnd('\0') //卡片类型	可能为储蓄卡，信用卡等
                   + @" 参数10: "
                   + new string(mptReturn.PosCenter).TrimEnd('\0') //有效期	有效期年份+月份  MM/YY
                   + @" 参数11: "
                   + new string(mptReturn.CardNum).TrimEnd('\0') //卡号(密文)	密文
                   + @" 参数12: "
                   + new string(mptReturn.OperID).TrimEnd('\0') //柜员、操作员号	
                   + @" 参数13: "
                   + new string(mptReturn.OldTransType).TrimEnd('\0') //原交易类型	数字
                   + @" 参数14: "
                   + new string(mptReturn.ExpDate).TrimEnd('\0') //有效期	YYMM
                   + @" 参数15: "
                   + new string(mptReturn.BatchNum).TrimEnd('\0') //批次号	N6
                   + @" 参数16: "
                   + new string(mptReturn.PosTraceNum).TrimEnd('\0') //终端流水号	交易发送POS/SMART POS流水号
                   + @" 参数17: "
                   + new string(mptReturn.TransDateTime).TrimEnd('\0') //交易日期和时间	格式：YYYYMMDDhhmmss
                   + @" 参数18: "
                   + new string(mptReturn.AuthorNum).TrimEnd('\0') //授权号	A6
                   + @" 参数19: "
                   + new string(mptReturn.HostTrace).TrimEnd('\0') //交易参考号	银行总行系统
                   + @" 参数20: "
                   + new string(mptReturn.TransAmount).TrimEnd('\0') //交易金额	单位：分。格式：右靠左补’0’
                   + @" 参数21: "
                   + new string(mptReturn.TipsAmount).TrimEnd('\0') //小费金额	
                   + @" 参数22: "
                   + new string(mptReturn.SumAmount).TrimEnd('\0') //手续费	单位：分。格式：右靠左补’0’
                   + @" 参数23: "
                   + new string(mptReturn.TotalAmount).TrimEnd('\0') //实际结算金额	单位：分。格式：右靠左补’0’
                   + @" 参数24: "
                   + new string(mptReturn.ForeignCardCPCode).TrimEnd('\0') //外卡版本编号	
                   + @" 参数25: "
                   + new string(mptReturn.CardHoldAmount).TrimEnd('\0') //预授权金额	预授权、预授权完成时填充此字段
                   + @" 参数26: "
                   + new string(mptReturn.OfflineFlag).TrimEnd('\0') //脱机标志	“1”：脱机，其他：联机
                   + @" 参数27: "
                   + new string(mptReturn.CashPcNum).TrimEnd('\0') //收银台号	
                   + @" 参数28: "
                   + new string(mptReturn.CashierNum).TrimEnd('\0') //收银员编码
                   + @" 参数29: "
                   + new string(mptReturn.CashTraceNum).TrimEnd('\0')//流水号Fid   收银订单号	
                   + @" 参数30: "
                   + new string(mptReturn.TransName).TrimEnd('\0')// 交易名称	格式右靠左补空格
                   + @" 参数31: "
                   + new string(mptReturn.OriginalAmount).TrimEnd('\0')//原支付金额	
                   + @" 参数32: "
                   + new string(mptReturn.DiscountAmount).TrimEnd('\0') //优惠金额	
                   + @" 参数33: "
                   + new string(mptReturn.PublicQRCode).TrimEnd('\0') //公网二维码
                   + @" 参数34: "
                   + new string(mptReturn.OrderCode).TrimEnd('\0') //三方订单号	
                   + @" 参数35: "
                   + new string(mptReturn.Sigfre).TrimEnd('\0')  //签名区
                   + @" 参数36: "
                   + new string(mptReturn.ESignDate).TrimEnd('\0')   // 1001   签名区json返回                 
                   + @" 参数37: "
                   + new string(mptReturn.Remark).TrimEnd('\0') ;  // 1001  备注信息


  
         
            // The same text goes to GLog and to returnbank.txt in the startup folder, and the file
            // is rewritten on each call, so it keeps only the latest reply.
            GLog.WriteLog(sk1.ToString());
            string filename = Application.StartupPath + @"\returnbank.txt";
            if (File.Exists(filename))
            {
                File.Delete(filename);
                File.WriteAllText(filename, sk1 + "----北京捷文科技建行测试日志");
            }
            else
            {
                File.WriteAllText(filename, sk1 + "----北京捷文科技建行测试日志");
            }

            if (errorcode.TrimEnd('\0') == "00")
            {
                // Payment, cancel and return fill card, amount, reference and Memo; any other
                // successful type returns Response 1 with these left empty or zero.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {

                    String cardforword;//卡序列号
                    String amt2;//金额
                    String ls_ReferenceNo;//终端流水号
                    String ls_ReferenceNo2;//银行参考号
                    String ls_TransDate;//系统日期
                    decimal amt3;
                    String ck3;
             
                    cardforword = new string(mptReturn.CardNum).TrimEnd('\0');
                    cardforword = cardforword.Replace(" ", "");
                    // The amount reported back is the one sent in mptSend, not the reply's
                    // TransAmount; a blank value is turned into twelve zeros.
                    amt2 = new string(mptSend.TransAmount).TrimEnd('\0');
                    if (amt2.Trim() == "")
                    {
                        amt2 = "000000000000";
                    }

                    // A blank card number becomes nineteen '9' characters, and a longer one is cut
                    // to its first 19 characters.
                    if (cardforword.Trim() == "")
                    {
                        cardforword = "9999999999999999999";
                    }
                    else if (cardforword.Length >= 19)
                    {
                        cardforword = cardforword.Substring(0, 19);
                    }
                    //参考号暂时定为终端流水号

                    ls_ReferenceNo = new string(mptReturn.PosTraceNum).TrimEnd('\0');
                    // The host reference and transaction time are kept only inside Memo;
                    // ReferenceNo gets the terminal trace.
                    ls_ReferenceNo2 = new string(mptReturn.HostTrace).TrimEnd('\0');
                    ls_TransDate = new string(mptReturn.TransDateTime).TrimEnd('\0');
                    amt3 = 0;
                    // For example "000000001234" converts to 1234, and dividing by 100 gives
                    // 12.34.
                    amt3 = Math.Round(Convert.ToDecimal(amt2) / 100, 2);
                    // Memo takes the form trace/host reference/time/method code. The cancel and
                    // return path reads elements by '/' position and the code from the last five
                    // characters, so changing the order or adding an element breaks those reads.
                    ck3 = ls_ReferenceNo + "/" + ls_ReferenceNo2 + "/" + ls_TransDate + "/" + coupontype;
                    bankOutput.Response = 1;
                    bankOutput.CardNo = cardforword;
                    bankOutput.Amount = amt3;
                    bankOutput.ReferenceNo = ls_ReferenceNo;
                    bankOutput.PrintFile = printfile;
                    bankOutput.OperID = input.OperID;
                    bankOutput.OperName = input.OperName;
                    bankOutput.Memo = ck3;
                    bankOutput.MessageText = "";
                }
                else
                {
                    bankOutput.Response = 1;
                    bankOutput.CardNo = "";
                    bankOutput.Amount = 0;
                    bankOutput.ReferenceNo = "";
                    bankOutput.PrintFile = printfile;
                    bankOutput.OperID = input.OperID;
                    bankOutput.OperName = input.OperName;
                    bankOutput.Memo = "";
                    bankOutput.MessageText = "";
                }
            }
            else
            {
                // The failure message joins the response code and returned text with no separator,
                // and Response stays 0.
                bankOutput.MessageText = "交易失败，响应码：" + errorcode + message;
            }
            return bankOutput;
        }
        #region  功能函数
        /// <summary>
        /// 返回长度为count的空格字符串
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected String Space(int count)
        {
            // A count of 0 gives an empty string; a negative count makes PadLeft throw
            // ArgumentOutOfRangeException.
            String str = String.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// 取字符串末尾num位
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, so "a/b/00101" with 5 gives "00101". A string of
            // num characters or fewer is returned unchanged, and a null str throws on Length.
            int i = 0;
            if (str.Length > num)
            {
                i = str.Length - num;
                str = str.Substring(i, num);
            }
            return str;
        }
        #endregion
    }
}
