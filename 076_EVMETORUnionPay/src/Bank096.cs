/*
 * Builds a fixed-width ANSI request block from a BankParm, passes it to the native MisPosInterface
 * entry point, and turns the fixed-width reply block back into a BankParm. Request maps each
 * supported TransType to a one-letter code. CallMeth fills the input struct for that code, deletes
 * the previous print file, makes the native call, and logs every reply field to GLog and to
 * returnbank.txt. It then fills the result from the reply only when RspCode is "00". For sale,
 * cancel and return, the success Memo "trace/hostTrace/dateTime" is the same string that a later
 * cancel or return must pass back in input.Memo.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// BankBase adapter whose requests all go through CallMeth. Each text field in the two nested
    /// structs is a NUL-padded char array, and its length has to match the native block layout.
    /// </summary>
    public class Bank096 : BankBase
    {
        #region 集市Pos支付接口 声明结构体c#

        /*参数1: TransType      参数2: RspCode      参数3: RspMessage      参数4: MerchantNum
        参数5: TerminalNum    参数6: MerchantNameCH   参数7: MerchantNameEN  参数8: AcquirerCode
        参数9: Issuer         参数10: PosCenter       参数11: CardNum        参数12: OperID
        参数13: OldTransType  参数14: ExpDate         参数15: BatchNum       参数16: PosTraceNum
        参数17: TransDateTime 参数18: AuthorNum       参数19: HostTrace      参数20: TransAmount
        参数21: TipsAmount    参数22: SumAmount       参数23: TotalAmount    参数24: ForeignCardCPCode
        参数25: CardHoldAmount参数26: OfflineFlag     参数27: CashPcNum      参数28: CashierNum
        参数29: CashTraceNum  参数30: TransName       参数31: OriginalAmount 参数32: DiscountAmount
        参数33: PublicQRCode  参数34: OrderCode       参数35: Sigfre         参数36: ESignDate
        参数37: Remark   */




        //POS请求消息块结构体
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MIS_POS_STR
        {
            //交易传入参数
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 3)]
            public char[] TransType;         //交易类型(交易类型 3) 
            /// <summary>
            /// Pack = 1 with sequential layout puts the arrays back to back with no gaps, and
            /// ArraySubType I1 sends each char as one byte. CallMeth writes a 12-digit cent amount
            /// here, which leaves the 13th byte NUL. For example, 25.50 becomes "000000002550".
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 13)]
            public char[] TransAmount;       //交易金额(交易金额 13)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 3)]
            public char[] InstallmentTimes;  //分期期数(分期期数 3)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 7)]
            public char[] OldPostrace;       //原POS流水号(原POS流水号 7)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 13)]
            public char[] OldHostTrace;      //原主机流水号(原主机流水号13)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 5)]
            public char[] OldTransDate;      //原交易日期(原交易日期 5)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 7)]
            public char[] oldAuthNo;         //原授权码(原授权码 7)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 13)]
            public char[] ProjectCode;       //指定的外卡项目编号(指定的外卡项目编号 13)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 3)]
            public char[] PersonNum;         //持卡人类别
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 9)]
            public char[] OldTerminaNum;     //原POS终端编号(原POS终端编号 9)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 7)]
            public char[] OldBatchNum;       //原批次号(原批次号 7)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 38)]
            public char[] Track2;            //磁道二(磁道二 38)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 105)]
            public char[] Track3;            //磁道三(磁道三 105)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 26)]
            public char[] MerchantNum;       //AN26 商户号
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 9)]
            public char[] TerminalNum;       //POS终端编号(POS终端编号 9)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 61)]
            public char[] MerchantNameCH;     //商户中文名称(商户中文名称 61)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 61)]
            public char[] MerchantNameEN;     //商户英文名称(商户英文名称 61)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 21)]
            public char[] CashTraceNum;     //收银流水号(收银流水号 21)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 16)]
            public char[] CashPcNum;        //收银工作站编号(收银工作站编号 16)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 16)]
            public char[] CashierNum;       //收银员编号(收银员编号 16)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 38)]
            public char[] LongQRPay;        //动态长码(动态长码 38)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 38)]
            public char[] CouponNum;        //红包券号（红包券号 38)
        }








        //POS返回集市处理消息块结构体
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public  struct MIS_POS_RESTR
        {
            //交易传入参数
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 3)]
            public char[] TransType;         //交易类型(交易类型 3) 
            /// <summary>
            /// CallMeth strips only trailing NULs from this field and treats the call as successful
            /// only when the result is exactly "00".
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 3)]
            public char[] RspCode;           //签到返回码(签到返回码 3)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 31)]
            public char[] RspMessage;        //签到返回信息(签到返回信息 31)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 26)]
            public char[] MerchantNum;       //商户编号(26)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 9)]
            public char[] TerminalNum;       //POS终端编号(POS终端编号 9)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 61)]
            public char[] MerchantNameCH;     //商户中文名称(商户中文名称 61)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 61)]
            public char[] MerchantNameEN;     //商户英文名称(商户英文名称 61)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 21)]
            public char[] AcquirerCode;      //收单行代码(收单行代码 21)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 31)]
            public char[] Issuer;            //发卡行代码(发卡行代码 31)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 17)]
            public char[] PosCenter;       //中心POS号(中心POS号 17)
            /// <summary>
            /// On success for sale, cancel or return, spaces are removed from this value and it is
            /// cut to 19 characters before it becomes output.CardNo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 31)]
            public char[] CardNum;           //卡号(卡号 31)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 6)]
            public char[] OperID;            //操作员(操作员 6)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 3)]
            public char[] OldTransType;      //原交易类型(原交易类型 3)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 5)]
            public char[] ExpDate;           //失效期YYMM(卡有效期 5)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 7)]
            public char[] BatchNum;          //批次号(7)
            /// <summary>
            /// On success for sale, cancel or return, this becomes output.ReferenceNo and the first
            /// part of output.Memo. A later cancel reads it back as the original POS trace.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 7)]
            public char[] PosTraceNum;       //POS流水号(凭证号)(7)
            /// <summary>
            /// Forms the third part of output.Memo. A later return takes characters 4 to 7 of it,
            /// which is the MMdd part of a yyyyMMddHHmmss value, as OldTransDate.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 15)]
            public char[] TransDateTime;     //交易日期时间yyyyMMddHHmmss(15)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 7)]
            public char[] AuthorNum;         //授权号(授权号 7)
            /// <summary>
            /// Forms the second part of output.Memo, which a later return sends back as
            /// OldHostTrace.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 13)]
            public char[] HostTrace;         //主机流水(13)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 13)]
            public char[] TransAmount;       //交易金额(交易金额 13)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 13)]
            public char[] TipsAmount;        //小费金额(小费金额 13)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 13)]
            public char[] SumAmount;         //汇总金额(汇总金额 13)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 13)]
            public char[] TotalAmount;       //结算笔数*结算金额(结算笔数*结算金额)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 6)]
            public char[] ForeignCardCPCode;   //指定外卡广告语编号(指定外卡广告语编号 6)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 13)]
            public char[] CardHoldAmount;    // 客户预存金额(客户预存金额 13)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 2)]
            public char[] OfflineFlag;       //本次交易是否为离线交易(交易是否离线标志 1)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 16)]
            public char[] CashPcNum;        //收银工作站编号(收银工作站编号 16)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 16)]
            public char[] CashierNum;       //收银员编号(收银员编号 16)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 21)]
            public char[] CashTraceNum;     //收银流水号(收银流水号 21)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 31)]
            public char[] TransName;        //交易名称(交易名称 31)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 13)]
            public char[] OriginalAmount;   //原始交易金额(原始交易金额13)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 13)]
            public char[] DiscountAmount;    //优惠金额(优惠金额 13)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 50)]
            public char[] PublicQRCode;     //公共属性二维码(公共属性二维码 50)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 20)]
            public char[] OrderCode;        //商户订单号(商户订单号 20)
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 101)]
            public char[] Sigfre;//签购单域
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 1001)]
            public char[] ESignDate;//电子签名域
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 1001)]
            public char[] Remark;   //备用域
        }



        #endregion

        #region  集市POS接口
        /// <summary>
        /// Both blocks are passed by reference, so CallMeth reads the reply straight from
        /// strPos_Output after the call returns. If the DLL or the entry point cannot be loaded, an
        /// exception is raised at the call site.
        /// </summary>
        [DllImport("c:\\gmc\\KeeperClient.DLL", EntryPoint = "MisPosInterface", CharSet = CharSet.Ansi,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern uint MisPosInterface(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        #endregion

        #region  集市终端初始化接口
        /// <summary>
        /// Sets the identifying fields that BankBase exposes. The native library is not touched
        /// until the first request.
        /// </summary>
        public Bank096()
        {
            this.BankCode = "096";
            this.BankName = "北京捷文科技建行接口20170720";
            this.NeedRefNo = false;
        }
        #endregion

        #region 发送交易请求
        /// <summary>
        /// Picks one CallMeth letter for each supported type. Cancel and Return both reach the same
        /// branch in CallMeth, which then chooses between void and refund by the age of the
        /// original transaction. PrintLast and PrintTheTrans both use "P". Any other type returns a
        /// BankParm with only a message set, so Response keeps its default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:////普通交易请求:001
                    return CallMeth(input, "C");
                case TransType.Cancel:////普通撤消:002
                    return CallMeth(input, "D");
                case TransType.Return:////普通退货交易:003
                    return CallMeth(input, "R");
                case TransType.Query:////查询交易:004
                    return CallMeth(input, "I");
                case TransType.SignIn:////集市初始化:051
                    return CallMeth(input, "A");
                case TransType.PrintLast:////打印反结算交易:061
                case TransType.PrintTheTrans:////集市获取指定的交易信息:062
                    return CallMeth(input, "P");
                case TransType.Settle:///结算:060
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        #endregion

        /// <summary>
        /// Pads with NUL up to len and returns the chars, so the array length is the larger of len
        /// and str.Length. For example, fun(3, "01") gives '0', '1', '\0'. A null str throws.
        /// </summary>
        private char[] fun(int len, string str)//将字符串转换字符数组
        {
            return str.PadRight(len, '\0').ToCharArray();
        }

        /// <summary>
        /// Public entry for a single transaction, keyed by the letter that Request chooses. It
        /// returns early with Response 0 and a message when the input is rejected. A native
        /// exception propagates to the caller. Otherwise the result depends only on the reply's
        /// RspCode.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            //银行返回对象
            BankParm output = new BankParm();
            //接收POS消息结构体
            MIS_POS_STR strPos_Input = new MIS_POS_STR();
            //接收集市返回消息结构体
            MIS_POS_RESTR strPos_Output = new MIS_POS_RESTR();
            string rt = string.Empty;
            // Response stays 0 on every path except the two success branches at the end, so
            // callers can rely on it to detect failure.
            output.Response = 0;
            string ls_amt = string.Empty;
            // Space pads the trimmed PosID to 15 characters, and fun then adds one NUL to fill the
            // 16-byte field. A trimmed PosID longer than 15 characters gives Space a negative
            // count, which throws.
            string ls_cashPcNum = input.PosID.Trim() + Space(15 - input.PosID.Trim().Length);
            // Same rule for OperID: up to 15 characters, padded with spaces, plus a trailing NUL
            // in the 16-byte field.
            string ls_cashierNum = input.OperID.Trim() + Space(15 - input.OperID.Trim().Length);
            //传入交易参数初始化        
            strPos_Input.CashPcNum = fun(16, ls_cashPcNum);  //收银工作站编号
            strPos_Input.CashierNum = fun(16, ls_cashierNum);    //收银员编号
            // FlowNo is padded to 20 characters, so fun(21, …) adds exactly one NUL. A longer
            // trimmed FlowNo gives Space a negative count, which throws.
            string ls_cashTraceNum = input.FlowNo.Trim() + Space(20 - input.FlowNo.Trim().Length);
            // This path is deleted before the native call and is returned as PrintFile on every
            // success.
            string ls_printPath = "c:\\gmc\\xyprint.txt";
            string DateNow = System.DateTime.Now.Year
                + System.DateTime.Now.Month.ToString().PadLeft(2, '0')
                + System.DateTime.Now.Day.ToString().PadLeft(2, '0')
                + System.DateTime.Now.Hour.ToString().PadLeft(2, '0')
                + System.DateTime.Now.Minute.ToString().PadLeft(2, '0')
                + System.DateTime.Now.Second.ToString().PadLeft(2, '0');
            string OldTransDateTime = "".PadRight(12, '0');
            switch (ls_transType)
            {
                case "C":////普通交易请求001
                    output.TransType = TransType.Pay;
                    // The amount is scaled to cents, converted to an integer and left-padded to 12
                    // digits. For example, 12.34 becomes 1234, which becomes "000000001234".
                    ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    strPos_Input.TransType = fun(3, "01");///<summary>交易类型(交易类型 3) 3 01</summary>
                    strPos_Input.TransAmount = fun(13, ls_amt);///<summary>交易金额(交易金额 13)13</summary>
                    strPos_Input.CashTraceNum = fun(21, ls_cashTraceNum);///<summary>收银流水号(收银流水号 21)21</summary>
                    break;
                case "D":////普通撤消002
                case "R":////普通退货交易:003
                    // This is only a placeholder. Both branches below overwrite TransType once the
                    // date test picks void or refund.
                    output.TransType = TransType.Cancel;
                    DateTime PosDate = System.DateTime.Now.Date;
                    DateTime PosDate1 = input.OperDate.Date;
                    OldTransDateTime = PosDate1.Month.ToString().PadLeft(2, '0') + PosDate1.Day.ToString().PadLeft(2, '0');
                    // Counts whole calendar days between today and the original OperDate, with
                    // time of day ignored. Zero means same day. Yesterday gives 1, and a future
                    // OperDate gives a negative count.
                    int ls_days = (PosDate - PosDate1).Days;//流水与当前时间相差的天数
                    ls_amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    strPos_Input.CashTraceNum = fun(21, ls_cashTraceNum);///<summary>收银流水号(收银流水号 21)21</summary>
                    // An empty Memo is rejected before it is split, so Response stays 0. A null
                    // Memo throws here instead.
                    if (input.Memo.Length <= 0)
                    {
                        output.MessageText = "请确认您是否输入有误!";
                        return output;
                    }
                    //根据交易日期判断是撤消还是退货
                    string[] data = input.Memo.Split('/');
                    // Only a same-day original is voided. Any other difference, including a
                    // negative one, goes to the refund branch.
                    if (0 <= ls_days && ls_days < 1)////撤消
                    {
                        output.TransType = TransType.Cancel;
                        // The first Memo part is the POS trace returned by the original sale.
                        strPos_Input.OldPostrace = fun(13, data[0].ToString());///<summary>原POS流水号(原POS流水号)参数10=参数16(交易时的流水号) 7</summary>
                        strPos_Input.TransType = fun(3, "02");///<summary>交易类型(交易类型 3) 3 02 || 03</summary>
                        strPos_Input.TransAmount = fun(13, ls_amt);///<summary>交易金额(交易金额 13)13</summary>
                    }
                    else////退货	
                    {
                        output.TransType = TransType.Return;
                        strPos_Input.TransType = fun(3, "03");///<summary>交易类型(交易类型 3) 3 02 || 03</summary>
                        strPos_Input.TransAmount = fun(13, ls_amt);///<summary>交易金额(交易金额 13)13</summary>
                        if (input.Memo.Length > 0)
                        {
                            // The second Memo part is the host trace from the original reply. A
                            // Memo with fewer than two parts throws an IndexOutOfRangeException
                            // here.
                            strPos_Input.OldHostTrace = fun(13, data[1].ToString());///<summary>原主机流水号(原主机流水号)原HostTrace(交易时返回的主机流水号) 13</summary>
                            // The third Memo part must be at least 8 characters long. For a
                            // yyyyMMddHHmmss value, Substring(4, 4) keeps MMdd, and fun adds a NUL
                            // to fill the 5-byte field.
                            strPos_Input.OldTransDate = fun(5, data[2].ToString().Substring(4, 4));///<summary>原交易日期(原交易日期) 原TransDateTime(交易时返回的交易时间)5</summary>
                        }
                        else
                        {
                            output.MessageText = "请确认您是否输入有误!";
                            return output;
                        }
                    }
                    break;
                case "I"://查询交易:004
                    output.TransType = TransType.Query;
                    strPos_Input.TransType = fun(3, "04");
                    break;
                case "0"://结算:060
                    output.TransType = TransType.Settle;
                    strPos_Input.TransType = fun(3, "52");
                    break;
                case "P"://打印反结算交易:061
                    output.TransType = TransType.PrintLast;
                    strPos_Input.TransType = fun(3, "61");
                    if (input.ReferenceNo.Length > 0)
                    {
                        // At most the first 6 characters of ReferenceNo go into the 7-byte field,
                        // with the last byte left as NUL. A null ReferenceNo throws before the
                        // length test.
                        strPos_Input.OldPostrace = fun(7, input.ReferenceNo.Substring(0, Math.Min(6, input.ReferenceNo.Length)));///<summary>原POS流水号(原POS流水号)参数10=参数16(交易时的流水号) 7</summary>
                    }
                    else
                    {
                        // With no ReferenceNo, the 7-byte field holds only NULs.
                        strPos_Input.OldPostrace = fun(7, "");///<summary>原POS流水号(原POS流水号)参数10=参数16(交易时的流水号) 7</summary>
                    }
                    break;
                case "A"://集市初始化:051
                    output.TransType = TransType.Query;
                    strPos_Input.TransType = fun(3, "51");
                    break;
                default:
                    // Request never passes any other letter, so this is reached only when CallMeth
                    // is called directly with one. Response stays 0.
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            try
            {
                // Removing the old file first means a file found at this path afterwards was not
                // left over from an earlier call.
                if (File.Exists(ls_printPath)) File.Delete(ls_printPath);
                MisPosInterface(ref strPos_Input, ref strPos_Output); //调用DLL中函数MisPosInterface
            }
            catch (Exception e1)
            {
                throw e1;
            }

            //响应代码与应答信息
            string strT = new string(strPos_Output.RspMessage).TrimEnd('\0');
            // Only NULs are trimmed. Trailing spaces from the native side stay and would stop the
            // "00" match below.
            string ls_rspCode = new string(strPos_Output.RspCode).TrimEnd('\0');
            string ls_rspMsg = new string(strPos_Output.RspMessage).TrimEnd('\0');
            // The numbered labels follow the reply struct's field order, the same numbering listed
            // in the comment block above the structs.
            string loginfo = " 参数1: " + new string(strPos_Output.TransType).TrimEnd('\0') +
                            " 参数2: " + new string(strPos_Output.RspCode).TrimEnd('\0') +
                            " 参数3: " + new string(strPos_Output.RspMessage).TrimEnd('\0') +
                            " 参数4: " + new string(strPos_Output.MerchantNum).TrimEnd('\0') +
                            " 参数5: " + new string(strPos_Output.TerminalNum).TrimEnd('\0') +
                            " 参数6: " + new string(strPos_Output.MerchantNameCH).TrimEnd('\0') +
                            " 参数7: " + new string(strPos_Output.MerchantNameEN).TrimEnd('\0') +
                            " 参数8: " + new string(strPos_Output.AcquirerCode).TrimEnd('\0') +
                            " 参数9: " + new string(strPos_Output.Issuer).TrimEnd('\0') +
                            " 参数10: " + new string(strPos_Output.PosCenter).TrimEnd('\0') +
                            " 参数11: " + new string(strPos_Output.CardNum).TrimEnd('\0') +
                            " 参数12: " + new string(strPos_Output.OperID).TrimEnd('\0') +
                            " 参数13: " + new string(strPos_Output.OldTransType).TrimEnd('\0') +
                            " 参数14: " + new string(strPos_Output.ExpDate).TrimEnd('\0') +
                            " 参数15: " + new string(strPos_Output.BatchNum).TrimEnd('\0') +
                            " 参数16: " + new string(strPos_Output.PosTraceNum).TrimEnd('\0') +
                            " 参数17: " + new string(strPos_Output.TransDateTime).TrimEnd('\0') +
                            " 参数18: " + new string(strPos_Output.AuthorNum).TrimEnd('\0') +
                            " 参数19: " + new string(strPos_Output.HostTrace).TrimEnd('\0') +
                            " 参数20: " + new string(strPos_Output.TransAmount).TrimEnd('\0') +
                            " 参数21: " + new string(strPos_Output.TipsAmount).TrimEnd('\0') +
                            " 参数22: " + new string(strPos_Output.SumAmount).TrimEnd('\0') +
                            " 参数23: " + new string(strPos_Output.TotalAmount).TrimEnd('\0') +
                            " 参数24: " + new string(strPos_Output.ForeignCardCPCode).TrimEnd('\0') +
                            " 参数25: " + new string(strPos_Output.CardHoldAmount).TrimEnd('\0') +
                            " 参数26: " + new string(strPos_Output.OfflineFlag).TrimEnd('\0') +
                            " 参数27: " + new string(strPos_Output.CashPcNum).TrimEnd('\0') +
                            " 参数28: " + new string(strPos_Output.CashierNum).TrimEnd('\0') +
                            " 参数29: " + new string(strPos_Output.CashTraceNum).TrimEnd('\0') +
                            " 参数30: " + new string(strPos_Output.TransName).TrimEnd('\0') +
                            " 参数31: " + new string(strPos_Output.OriginalAmount).TrimEnd('\0') +
                            " 参数32: " + new string(strPos_Output.DiscountAmount).TrimEnd('\0') +
                            " 参数33: " + new string(strPos_Output.PublicQRCode).TrimEnd('\0') +
                            " 参数34: " + new string(strPos_Output.OrderCode).TrimEnd('\0') +
                            " 参数35: " + new string(strPos_Output.Sigfre).TrimEnd('\0') +
                            " 参数36: " + new string(strPos_Output.ESignDate).TrimEnd('\0') +
                            " 参数37: " + new string(strPos_Output.Remark).TrimEnd('\0');

            // The log is written on every completed native call, whether or not it succeeded, and
            // before the response code is checked.
            GLog.WriteLog(loginfo.ToString());

            // Either branch leaves the file holding only this call's log line, because
            // WriteAllText replaces any existing content.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", loginfo + "----北京捷文科技建行测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", loginfo + "----北京捷文科技建行测试日志");
            }

            // Any code other than "00" gives the failure message below, made of the code followed
            // by the message text, and Response stays 0.
            if (ls_rspCode == "00")
            {
                // Only sale, cancel and return copy card and trace data. Query, settle, print and
                // init return success with empty fields.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    //交易成功打印信息
                    string ls_cardNo = new string(strPos_Output.CardNum).TrimEnd('\0');
                    ls_cardNo = ls_cardNo.Replace(" ", "");
                    // Keeps at most 19 characters after the spaces are removed.
                    ls_cardNo = ls_cardNo.Length > 19 ? ls_cardNo.Substring(0, 19) : ls_cardNo;
                    // The amount comes from the request block, not the reply, so output.Amount
                    // equals what was sent.
                    string ls_Amt = new string(strPos_Input.TransAmount).TrimEnd('\0');//交易金额
                    if (ls_Amt.Trim() == "")//若为打印最后一笔交易则不返回金额
                    {
                        ls_Amt = "000000000000";
                    }
                    string ls_posTheaceNum = new string(strPos_Output.PosTraceNum).TrimEnd('\0');//凭证号
                    string ls_hostTrace = new string(strPos_Output.HostTrace).TrimEnd('\0');//交易参考号
                    string ls_transDateTime = new string(strPos_Output.TransDateTime).TrimEnd('\0');//日期时间
                    decimal ld_amt = 0;
                    // Turns the 12-digit cent string back into currency. For example,
                    // "000000001234" becomes 1234, and 1234 / 100 gives 12.34.
                    ld_amt = Math.Round(Convert.ToDecimal(ls_Amt) / 100, 2);
                    // The '/' separators in this string are what a later cancel or return splits
                    // input.Memo on, to get data[0], data[1] and data[2].
                    string ls_memo = ls_posTheaceNum + "/" + ls_hostTrace + "/" + ls_transDateTime;//本次交易信息
                    //银行返回
                    output.Response = 1;
                    output.CardNo = ls_cardNo;
                    output.Amount = ld_amt;
                    // A later "P" call sends up to the first 6 characters of this value as
                    // OldPostrace.
                    output.ReferenceNo = ls_posTheaceNum;
                    output.PrintFile = ls_printPath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = ls_memo;// 便于退货查找流水号等信息
                    output.MessageText = "";
                }
                else
                {
                    //返回成功
                    output.Response = 1;
                    // Card, amount and reference are cleared so that callers of non-payment types
                    // get no stale values.
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = ls_printPath;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                //返回失败
                output.MessageText = "交易失败，响应码：" + ls_rspCode + ls_rspMsg;
            }
            // The same object is returned on both success and failure. Only Response and
            // MessageText tell the two apart.
            return output;
        }

        //---------------------------------
        //字符串前补空格共count个，即用空格填充
        protected string Space(int count)
        {
            // PadLeft on an empty string gives count spaces. For example, Space(3) gives "   ",
            // Space(0) gives "", and a negative count throws ArgumentOutOfRangeException.
            string ls_str = string.Empty;
            ls_str = ls_str.PadLeft(count, ' ');
            return ls_str;
        }
    }

}
