/*
 * Runs payment-terminal transactions through one native DLL entry point that takes a fixed-layout
 * input record and fills a fixed-layout output record. Request maps the caller's transaction kind
 * to a one-letter code, and CallMeth turns that code into the terminal's two-character transaction
 * type plus the fields that type needs. CallMeth then builds a fresh merchant order number, makes
 * the blocking DLL call and logs both records. It reads the response code and copies the card,
 * trace and amount data back into a BankParm. While the DLL call runs, the shared
 * Config.IsCancelPay flag is held false and is set back to true afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using EVMETOR.UnionPay;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Each call to Request builds its own input and output records, so an instance keeps no state
    /// between transactions apart from the identity fields set in the constructor.
    /// </summary>
    public class Bank297 : BankBase
    {
        #region 捷文非标商场MIS银联接口DLL
        // 输入结构体定义 MIS_POS_STR   
        public struct MIS_POS_STR
        {
            /// <summary>
            /// Field order and the SizeConst values fix the byte layout the DLL reads. Each char
            /// array is marshalled inline as ANSI text, so reordering a field or changing a size
            /// shifts every field after it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] TransType;         // 交易类型   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] TransAmount;        // 交易金额  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] InstallmentTimes;   // 分期数  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] OldPostrace;       // 原交易POS流水号(系统凭证号) 撤销/退货用  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] OldHostTrace;      // 原交易主机流水号 退货用  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] OldTransDate;       // 原交易日期（MMDD） 退货用  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldAuthNo;        // 原交易授权号 预授权完成撤销、预授权完成退货  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] ProjectCode;       // 项目代码 （预留）  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] PersonNum;        // 交易人数 （预留）  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] OldTerminaNum;    // 原交易终端号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] OldBatchNum;        // 原交易POS批次号  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]
            public char[] Track2;              // 二磁  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 105)]
            public char[] Track3;              // 三磁   

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
            public char[] MerchantNum;		// 商户编号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] TerminalNum;		// 终端编号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public char[] MerchantNameCH;	// 商户名称中文   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public char[] MerchantNameEN;	// 商户名称英文   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] CashTraceNum;	    // 收银流水号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] CashPcNum;		// 收银机号  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] CashierNum;		// 收银员号    
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]
            public char[] LongQRPay;		// 长二维码 付款码   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]
            public char[] CouponNum;		// 优惠券号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] PlatID;		    // 平台标识码   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] MerOrderID;		// 商户订单号  
        }

        // 输出结构体定义 MIS_POS_RESTR   
        public struct MIS_POS_RESTR
        {
            /// <summary>
            /// The DLL fills this record; its order and sizes must match the layout the DLL writes,
            /// or every later field is read at the wrong offset. CallMeth reads only RspCode,
            /// RspMessage, CardNum, PosTraceNum, HostTrace and OrderCode.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] TransType;        // 交易类型   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] RspCode;          // 返回码  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] RspMessage;       // 相应中文信息  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
            public char[] MerchantNum;		// 商户编号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] TerminalNum;		// 终端编号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public char[] MerchantNameCH;	// 商户名称中文   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public char[] MerchantNameEN;	// 商户名称英文   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] AcquirerCode;     // 收单机构  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] Issuer;           // 发卡行名称  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            public char[] PosCenter;        // POS中心   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] CardNum;    	    // 卡号  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] OperID;           // 操作员号码  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] OldTransType;     // 原交易类型  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] ExpDate;          // 有效期   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] BatchNum;         // 批次号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] PosTraceNum;      // 系统凭证号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TransDateTime;      // 交易时间   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] AuthorNum;	    //  授权号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] HostTrace;	    // 主机流水号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] TransAmount;	    // 金额  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] TipsAmount;	    // 小费金额   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] SumAmount;	    // 总金额   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] TotalAmount;	    // 刷卡总额   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] ForeignCardCPCode;// 境外卡CP代码  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] CardHoldAmount;  // 卡持卡人优惠金额   

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] OfflineFlag;      // 离线消费标识  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] CashPcNum;		// 收银机号  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] CashierNum;		// 收银员号    
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] CashTraceNum;	    // 收银流水号  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] TransName;	    // 交易名称  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] OriginalAmount;   // 原金额  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] DiscountAmount;   // 折扣金额  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] PublicQRCode;     // 店码  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] OrderCode;	    // 订单号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 101)]
            public char[] Sigfre;	        //  签购单收单方参考号   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1001)]
            public char[] ESignDate;	    // 电子签名数据   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1001)]
            public char[] Remark;	        // 943.94预留域 后台消息   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] QrType;	        // 二维码类型   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] BuDaTransType;    // 不打类交易类型   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] JFTransType;	    // 积分交易类型 
        }

        // DLL入口函数   
        [DllImport(@"c:\gmc\KeeperClient.DLL",
         EntryPoint = "MisPosInterface", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint MisPosInterface(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);
        #endregion

        /// <summary>
        /// BankCode is also used as the prefix of the input and output log entries written around
        /// each DLL call.
        /// </summary>
        public Bank297()
        {
            BankCode = "297";
            BankName = "捷文科技商场MIS建行接口V1.14";
            NeedRefNo = false;
        }

        /// <summary>
        /// Only the kinds listed here reach CallMeth. The letter chosen is the only thing CallMeth
        /// switches on, so a new kind needs a case both here and there.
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
                case TransType.QueryLast:
                    return CallMeth(input, "Q");

                case TransType.SignIn:
                    return CallMeth(input, "A");
                // Both print kinds share "P". CallMeth tells them apart by whether ReferenceNo is
                // empty and sets oBank.TransType to match.
                case TransType.PrintTheTrans:
                case TransType.PrintLast:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                // Unsupported kinds return at once with only a message text; the DLL is not called
                // and Response is not set here.
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }

        }

        /// <summary>
        /// The result starts with Response 0 and becomes 1 only when the DLL returns response code
        /// "00". Every early return before the DLL call leaves Response 0 and puts the reason in
        /// MessageText. The uint returned by MisPosInterface is not read, so success is judged only
        /// from RspCode.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm oBank = new BankParm();
            oBank.Response = 0;

            // This path is deleted before every DLL call and handed back in PrintFile on success,
            // so it never points at a file left by an earlier call.
            string printFile = @"c:\gmc\xyprint.txt";
            MIS_POS_STR strin = new MIS_POS_STR();
            // Cashier machine and cashier number are set for every transaction type, before the
            // type-specific fields below.
            strin.CashPcNum = Util.funEOC(input.PosID.Trim(), 16, ' ');// 收银机号  
            strin.CashierNum = Util.funEOC(input.OperID.Trim(), 16, ' ');		// 收银员号    
            string payType = string.Empty;

            string serNo = string.Empty;
            Random rand = new Random();

            // A new merchant order number is built for every call. Cancel, return and query later
            // overwrite it with a number taken from the caller's data.
            if (!string.IsNullOrEmpty(input.MerchantNo) && input.MerchantNo.Length >= 12)
            {
                while (serNo.Length < 2) serNo += rand.Next(9);

                // With a merchant number of at least 12 characters, the order number is the last
                // 12 characters of it, a 16-digit timestamp and 2 random digits: 30 characters in
                // all. For example, "...123456789012" at 09:30:15.1234 on a day in 2024 gives
                // "123456789012" + "24xxxx0930151234" + two digits.
                string tt = DateTime.Now.ToString("yyMMddHHmmssffff");
                string code = string.Empty;

                code = GetLastStr(input.MerchantNo, 12) + tt + serNo;
                strin.MerOrderID = Util.funEOC(code, 31, '0', true);		// 商户订单号  
            }
            else
            {

                while (serNo.Length < 10) serNo += rand.Next(9);

                DateTime now = DateTime.Now;
                // Without a usable merchant number, the order number is a 17-digit timestamp with
                // milliseconds followed by 10 random digits, 27 characters in all.
                string code = now.ToString("yyyyMMddHHmmssfff");
                string serTTNO = code + serNo;
                strin.MerOrderID = Util.funEOC(serTTNO, 31, '0', true);		// 商户订单号  

            }

            switch (ls_transType)
            {
                case "C"://消费 
                    oBank.TransType = TransType.Pay;
                    #region 消费
                    // A non-empty PayCode means a scanned payment code and sends type "92" with
                    // the code and a platform id. Otherwise a card payment is sent as type "01".
                    // The payType chosen here later becomes the first segment of the Memo returned
                    // on success.
                    if (!string.IsNullOrEmpty(input.PayCode))
                    {
                        //聚合扫一扫

                        payType = "聚合支付";
                        strin.TransType = Util.funEOC("92", 3);      // 交易类型   
                        strin.LongQRPay = Util.funEOC(input.PayCode, 38, ' ');   // 长二维码 付款码   
                        strin.PlatID = Util.funEOC(input.PosID.Trim(), 5, ' ');		    // 平台标识码   
                    }
                    else
                    {
                        //银行卡
                        payType = "银行卡";
                        strin.TransType = Util.funEOC("01", 3);      // 交易类型   
                    }
                    // The amount goes to the terminal in whole cents, rounded to the nearest
                    // integer. For example, 12.34 becomes 1234 and is then fitted to the
                    // 13-character field with '0' as the pad character.
                    int temaoun = Convert.ToInt32(input.Amount * 100);
                    strin.TransAmount = Util.funEOC(temaoun.ToString(), 13, '0', true);// 交易金额  
                    #endregion
                    break;
                case "D"://撤销
                case "R"://退货
                    #region 取消
                    // Memo is expected to be the one a successful payment returned from this
                    // method, "payType/...". Memos shorter than 6 characters are rejected before
                    // any DLL call.
                    if (input.Memo.Length >= 6)
                    {
                        string[] chkd = input.Memo.Split('/');//备注长度格式为“支付方式/商户订单号/硬件系统订单号/银联系统订单号/交易日期”

                        // The first segment decides the route: the QR-style pay types go to "94"
                        // and the card pay types go to a cancel or a return. Any other type is
                        // refused without calling the DLL.
                        payType = chkd[0];
                        if (payType == "聚合支付" || payType == "立减微信支付宝" || payType == "立减银联二维码" || payType == "立减云闪付" || payType == "立减聚合支付")
                        {
                            oBank.TransType = TransType.Return;

                            strin.TransType = Util.funEOC("94", 3);// 交易类型 
                            temaoun = Convert.ToInt32(input.Amount * 100);
                            strin.TransAmount = Util.funEOC(temaoun.ToString(), 13, '0', true);// 交易金额  
                            // For the QR-style types, the second Memo segment is the OrderCode
                            // that a successful payment stored. It replaces the freshly generated
                            // order number so the terminal can find the original order.
                            strin.MerOrderID = Util.funEOC(chkd[1], 31, ' ');		// 商户订单号 当前订单   
                        }
                        else if (payType == "银行卡" || payType == "立减银行卡")
                        {
                            // Both sides are whole dates, so the difference is a whole number of
                            // days, and a one-tick upper bound admits only zero. A card payment
                            // made today is cancelled with "02". Any other OperDate, including a
                            // future one, is sent as return "03".
                            if (DateTime.Now.Date - input.OperDate.Date >= new TimeSpan(0) && DateTime.Now.Date - input.OperDate.Date < new TimeSpan(1))
                            {
                                oBank.TransType = TransType.Cancel;

                                temaoun = Convert.ToInt32(input.Amount * 100);
                                strin.TransAmount = Util.funEOC(temaoun.ToString(), 13, '0', true);// 交易金额  
                                strin.TransType = Util.funEOC("02", 3);      // 交易类型   
                                // For card payments, this method stores the Memo as
                                // "payType/PosTraceNum/HostTrace". Segment 1 is therefore the
                                // original POS trace needed for a cancel, and segment 2 is the
                                // host trace needed for a return.
                                strin.OldPostrace = Util.funEOC(chkd[1], 7, '0', true);   //原交易POS流水号(系统凭证号) 撤销/退货用  
                            }
                            else
                            {
                                oBank.TransType = TransType.Return;
                                temaoun = Convert.ToInt32(input.Amount * 100);
                                strin.TransAmount = Util.funEOC(temaoun.ToString(), 13, '0', true);// 交易金额  
                                strin.TransType = Util.funEOC("03", 3);          //交易类型
                                strin.OldHostTrace = Util.funEOC(chkd[2], 13, '0', true);// 原交易主机流水号 退货用
                                // A return also needs the original date in MMdd form. For example,
                                // an OperDate of 7 March becomes "0307".
                                strin.OldTransDate = Util.funEOC(input.OperDate.ToString("MMdd"), 5, '0', true);    // 原交易日期（MMDD） 退货用  
                            }
                        }
                        else
                        {
                            // The refused pay type is echoed in the message so the operator can
                            // see which Memo segment caused it.
                            oBank.MessageText = string.Format("[{0}]不支持退货！", payType);
                            return oBank;
                        }
                    }
                    else
                    {
                        oBank.MessageText = "退货信息有误，请确认!";
                        return oBank;
                    }

                    #endregion
                    break;

                // Query "04" and settle "52" send only the type code and the common fields set
                // above.
                case "I":

                    oBank.TransType = TransType.Query;
                    //查余
                    strin.TransType = Util.funEOC("04", 3);      // 交易类型  
                    break;

                case "0":

                    oBank.TransType = TransType.Settle;

                    strin.TransType = Util.funEOC("52", 3);      // 交易类型  
                    break;

                case "P":
                    // A non-empty ReferenceNo reprints that voucher number. An empty one sends a
                    // blank voucher field and asks the terminal for the last voucher; both use
                    // type "61".
                    if (input.ReferenceNo.Length > 0)
                    {
                        oBank.TransType = TransType.PrintTheTrans;
                        strin.OldPostrace = Util.funEOC(input.ReferenceNo, 7, '0', true);   // 原交易POS流水号(系统凭证号) 撤销/退货用 补打指定凭证
                    }
                    else
                    {
                        oBank.TransType = TransType.PrintLast;
                        strin.OldPostrace = Util.funEOC("", 7, ' ', true);   // 原交易POS流水号(系统凭证号) 撤销/退货用 补打最后凭证
                    }
                    strin.TransType = Util.funEOC("61", 3);//交易类型
                    break;
                case "A":
                    oBank.TransType = TransType.SignIn;
                    strin.TransType = Util.funEOC("51", 3);      // 交易类型   
                    break;
                case "Q":
                    // QueryLast needs a merchant order number. The operator is asked with a modal
                    // dialog whether to reprint ("09") or to run an exception query ("95"), and
                    // either way ReferenceNo becomes the order number.
                    if (input.ReferenceNo.Length > 0)
                    {
                        DialogResult result = MessageBox.Show("补打小票－YES  异常查询－NO？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            strin.TransType = Util.funEOC("09", 3);//交易类型
                        }
                        else
                        {
                            strin.TransType = Util.funEOC("95", 3);//交易类型
                        }
                        oBank.TransType = TransType.QueryLast;
                        strin.MerOrderID = Util.funEOC(input.ReferenceNo, 31, '0');//商户订单号
                    }
                    else
                    {
                        oBank.TransType = TransType.QueryLast;
                        oBank.MessageText = "商户订单号为空，请确认!";
                        return oBank;
                    }
                    break;
                default:
                    oBank.MessageText = "不支持此交易类型";
                    return oBank;
            }


            // The output record starts with null arrays. After the call, the code reads its fields
            // straight into strings, so it relies on the DLL call having filled them.
            MIS_POS_RESTR strout = new MIS_POS_RESTR();
            try
            {
                if (File.Exists(printFile)) File.Delete(printFile);

                // IsCancelPay is false only while the blocking DLL call is running. The catch and
                // finally blocks both set it back to true, so it is restored even when the call
                // throws.
                Config.IsCancelPay = false;
                GLog.GetTData<MIS_POS_STR>(strin, BankCode + "输入参数:");
                MisPosInterface(ref strin, ref strout);
                Config.IsCancelPay = true;
                GLog.GetTData<MIS_POS_RESTR>(strout, BankCode + "输出参数:");
            }
            catch (Exception te)
            {
                Config.IsCancelPay = true;
                // On an exception the error is logged and returned with Response still 0, and the
                // output record is not read.
                GLog.WriteLog("银联接口异常：" + te.Message);
                oBank.MessageText = "银联接口异常：" + te.Message;
                return oBank;
            }
            finally
            {

                Config.IsCancelPay = true;
            }

            // Marshalled fields keep trailing NUL characters, so these are cut off before trimming
            // spaces. The same treatment is applied to every string read from the output record.
            string rspCode = new string(strout.RspCode).TrimEnd('\0').Trim();

            if (rspCode == "00")
            {
                // Only payment, cancel and return produce card, reference and Memo data. The other
                // types report success with empty fields and a zero amount.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string cardNo = new string(strout.CardNum).TrimEnd('\0').Trim();
                    // An empty card number is replaced by nineteen 9s, and a longer one is cut to
                    // its first 19 characters, so CardNo never exceeds 19 characters.
                    if (cardNo.Trim() == "")
                    {
                        cardNo = "9999999999999999999";
                    }
                    else if (cardNo.Length >= 19)
                    {
                        cardNo = cardNo.Substring(0, 19);
                    }
                    string referenceNo = new string(strout.PosTraceNum).TrimEnd('\0').Trim();
                    string CName = new string(strout.HostTrace).TrimEnd('\0').Trim();
                    string AName = "";
                    // The Memo built here is the one that cancel and return later split on '/'.
                    // QR-style payments keep the terminal's OrderCode, and card payments keep the
                    // POS trace and the host trace, in the segment order that branch reads.
                    if (payType == "聚合支付")
                    {
                        AName = payType + "/" + new string(strout.OrderCode).TrimEnd('\0').Trim();
                    }
                    else if (payType == "银行卡" || payType == "立减银行卡")
                    {
                        AName = payType + "/" + referenceNo + "/" + CName;
                    }
                    else if (payType == "立减微信支付宝" || payType == "立减银联二维码" || payType == "立减云闪付" || payType == "立减聚合支付")
                    {
                        AName = payType + "/" + new string(strout.OrderCode).TrimEnd('\0').Trim();
                    }
                    else
                    {
                        AName = payType + "/";
                    }

                    oBank.Response = 1;
                    oBank.CardNo = cardNo;
                    // The amount returned is the requested amount, not TransAmount from the output
                    // record.
                    oBank.Amount = input.Amount;
                    if (string.IsNullOrEmpty(referenceNo))
                    { oBank.ReferenceNo = "123456"; }//模拟一个参考号
                    else
                    { oBank.ReferenceNo = referenceNo; }
                    oBank.PrintFile = printFile;
                    oBank.OperID = input.OperID;
                    oBank.OperName = input.OperName;
                    oBank.Memo = AName;
                    oBank.MessageText = "";
                }
                else
                {
                    // Sign-in, settle, query and print succeed with Response 1 but carry no card,
                    // amount or reference, and the print file path is still returned.
                    oBank.Response = 1;
                    oBank.CardNo = "";
                    oBank.Amount = 0;
                    oBank.ReferenceNo = "";
                    oBank.PrintFile = printFile;
                    oBank.OperID = input.OperID;
                    oBank.OperName = input.OperName;
                    oBank.Memo = "";
                    oBank.MessageText = "";
                }
            }
            else
            {
                // Any code other than "00" is a failure. The message combines the code and the
                // terminal's text, for example "05" followed by its message on the next line.
                oBank.Response = 0;
                oBank.MessageText = "交易失败，响应码：" + rspCode + ",详细信息如下:\r\n"
                    + new string(strout.RspMessage).TrimEnd('\0').Trim();
            }

            return oBank;
        }


        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it is no longer than num.
        /// For example, "123456789012345" with 12 gives start position 3 and returns
        /// "456789012345".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int pos = 0;
            if (str.Length > num)
            {
                pos = str.Length - num;

                str = str.Substring(pos, num);
            }
            return str;
        }
    }
}
