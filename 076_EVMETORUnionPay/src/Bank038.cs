/*
 * Connects BankParm requests to a native terminal library. Request maps each TransType to a
 * one-letter code. CallMeth turns that code and the caller's data into a fixed-width MIS_POS_STR,
 * calls misposTrans once, and copies what the library writes into MIS_POS_RESTR onto a new
 * BankParm. Cancels and returns find the original sale by splitting the Memo that a successful
 * sale returned, so the Memo built on success and the split in the cancel/return path must stay in
 * step. Response stays 0 unless the returned RspCode is "00".
 */
using System;
using System.Windows.Forms;
using System.IO;
using TrustPayClient;
using System.Drawing.Printing;

using System.Runtime.InteropServices;



namespace EVMETOR.UnionPay
{
    /// <summary>
    ///  工行接口控制类
    /// </summary>
    public class Bank038 : BankBase
    {
        /// <summary>
        /// Native entry point with stdcall and ANSI marshalling. Both structs go by ref: CallMeth
        /// fills the input and the library writes the output, which CallMeth then reads field by
        /// field.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.dll", EntryPoint = "misposTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        extern static UInt32 misposTrans(ref MIS_POS_STR str_input,
                                      ref MIS_POS_RESTR str_output);
        public Bank038()
        {
            BankCode = "038";

            BankName = "北京捷文科技工行接口V3.04";
        }

        /// <summary>
        ///  交易请求
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {

            // PrintLast and PrintTheTrans share code "P", and Settle uses "0". Any other TransType
            // returns a BankParm that holds only a message, without calling the terminal.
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
                default:
                    return new BankParm { MessageText = "没有此接口" };

            }
        }


        /// <summary>
        /// 固定长度
        /// </summary>
        /// <param name="len"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        private char[] fun(int len, string str)
        {
            // Pads on the right with spaces up to len but never shortens, so a longer string gives
            // an array longer than len. For example fun(8, "123") gives "123" followed by five
            // spaces, and fun(2, "05") gives exactly two characters.
            return str.PadRight(len, ' ').ToCharArray();
        }
        
        /// <summary>
        /// 调用parm
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // This object is the only result. The early returns below hand it back with Response 0
            // and only MessageText set.
            BankParm bankParm = new BankParm();
            //调用入参
            MIS_POS_STR stcinput = new MIS_POS_STR();
            //调用返回
            MIS_POS_RESTR stcoutput = new MIS_POS_RESTR(); 
           String amount = string.Empty;
            bankParm.Response = 0;

            // PosID and OperID must trim to at most 20 characters. A longer value gives Space a
            // negative count and PadLeft throws. A 5-character ID becomes the ID plus 15 spaces.
            string posIDStr = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            string operatorIDStr = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
            stcinput.platId = fun(20, posIDStr);
            stcinput.operId = fun(20, operatorIDStr);
			// The same path is deleted before the native call and returned as PrintFile on every
			// success.
			string os_SignTxt ="c:\\gmc\\ICBCPRTTKT.txt";
			//-----------------------------------
			string ym_DateTxt, ym_YMDTxt;
			DateTime ch_time; //时间取值
			// Builds yyyyMMdd and yyyyMMddHHmmss strings from the current clock. The cancel/return
			// branch rebuilds them from input.OperDate.
			ym_YMDTxt = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
			ym_DateTxt =  ym_YMDTxt+ DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
			string showoperator;
			int hint_DaysSpan;
			// Payment tag that ends the Memo on success. It defaults to "00/" and is replaced for
			// sales once the card number is known.
			showoperator ="00/" ;
			if (ls_transType == "D" || ls_transType == "R")
			{
				// A Memo built by a successful sale ends with its three-character tag, such as
				// "01/", so its last three characters carry the tag into the cancel or return
				// result.
				showoperator = GetLastStr(input.Memo, 3);
			}

			switch (ls_transType)
			{
                case "C":    //消费
                    bankParm.TransType = TransType.Pay;
                    // Converts yuan to integer cents and zero-pads to 12 digits: 12.34 becomes
                    // 1234, then "000000001234". Convert.ToInt32 throws OverflowException once the
                    // cent value passes Int32.MaxValue.
                    amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    stcinput.transType = fun(2, "05");
                    stcinput.transAmount = fun(12, amount);
                    break;
                // 消费撤销,退货
                case "D":
                case "R":
                    if (ls_transType == "D")
                        bankParm.TransType = TransType.Cancel;
                    else
                        bankParm.TransType = TransType.Return;

                    // The caller's choice of "D" or "R" is replaced below: the day gap between
                    // today and input.OperDate decides the branch.
                    ch_time = DateTime.Now;
                    DateTime ch_DateOrg = input.OperDate.Date;

                    ym_YMDTxt = ch_DateOrg.Year.ToString() + ch_DateOrg.Month.ToString().PadLeft(2, '0') + ch_DateOrg.Day.ToString().PadLeft(2, '0');
                    ym_DateTxt = ym_YMDTxt + ch_DateOrg.Hour.ToString().PadLeft(2, '0') + ch_DateOrg.Minute.ToString().PadLeft(2, '0') + ch_DateOrg.Second.ToString().PadLeft(2, '0');
                    // Only calendar dates are compared. A sale earlier today gives 0 and takes the
                    // cancel branch. Yesterday gives 1, and a future OperDate gives a negative
                    // span; both take the return branch.
                    TimeSpan diff1 = ch_time.Date - ch_DateOrg.Date;
                    hint_DaysSpan = diff1.Days;
                    
                     amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    
                    if (hint_DaysSpan >= 0 && hint_DaysSpan < 1) //当日
                    {
                        bankParm.TransType = TransType.Cancel; //消费撤销通过小票判断交易类型

                        stcinput.transType = fun(2, "04");
                        stcinput.transAmount = fun(12, amount);
                        // The Memo must be longer than 18 characters with at least two
                        // '/'-separated parts: the 8-character reference, then the original date.
                        // Otherwise nothing is sent to the terminal.
                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 2)
                        {
                            string[] memo = input.Memo.Split('/');
                            stcinput.ReferNo = fun(8, memo[0].ToString());   //交易参考号
                            stcinput.TransDate = fun(8, memo[1].ToString());   //原交易日期                           
                        }
                        else
                        {
                            bankParm.MessageText = "请确认您是否输入有误!";

                            return bankParm;
                        }
                    }
                    else
                    {
                        bankParm.TransType = TransType.Return; 
           
                        // Both branches send transaction code "04". The return branch also sends
                        // the third Memo part as TerminalId, so it needs at least three parts.
                        stcinput.transType = fun(2, "04");
                        stcinput.transAmount = fun(12, amount);
                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 3)
                        {
                            string[] memo = input.Memo.Split('/');
                            stcinput.ReferNo = fun(8, memo[0].ToString());   //交易参考号
                            stcinput.TransDate = fun(8, memo[1].ToString());    //原交易日期
                            stcinput.TerminalId = fun(15, memo[2].ToString());    //终端编号
                        }
                        else
                        {
                            bankParm.MessageText = "请确认您是否输入有误!";
                            return bankParm;
                        }
                    }

                    break;
                // Query and settlement send only the code, platId and operId. transAmount stays
                // null, so the amount read back later is empty.
                case "I":    //交易查询
                    bankParm.TransType = TransType.Query;
                    stcinput.transType = fun(2, "10");
                    break;
                case "0":   //日结查询
                    bankParm.TransType = TransType.Settle;
                    stcinput.transType = fun(2, "15");
                    break;

                case "P": //打印小票
                    bankParm.TransType = TransType.PrintLast;
                    stcinput.transType = fun(2, "13");
                    // Only the first 8 characters are sent; a shorter ReferenceNo is sent
                    // padded with spaces.
                    if (input.ReferenceNo.Length > 0)
                        stcinput.ReferNo = fun(8, input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0, 8) : input.ReferenceNo);

                    break;
                // 签到,工行接口必须在签到操作后才能进行结算操作
                case "A":
                    // Sign-in is tagged as Query in the result, not as SignIn.
                    bankParm.TransType = TransType.Query;
                    stcinput.transType = fun(2, "09");
                    break;
                // Reachable only when CallMeth is called directly with a code Request never
                // produces.
                default:
                    bankParm.MessageText = "没有此交易类型";
                    return bankParm;
            }

			try
			{
                // Removes any receipt file left by an earlier call before the terminal runs.
                if (File.Exists(os_SignTxt))
                {
                    File.Delete(os_SignTxt);                   
                }
				// The UInt32 return value is not checked; success is judged only from RspCode
				// below.
				misposTrans(ref stcinput, ref stcoutput);
			}
			catch ( Exception ex){throw ex;}

			

            // The marshalled char arrays are fixed width, so trailing NULs and then whitespace are
            // stripped before use. The response message is also logged in full.
            string ls_Details = new string(stcoutput.RspMessage).TrimEnd('\0').Trim();
            GLog.WriteLog(ls_Details.ToString());

            string ls_Responecode = new string(stcoutput.RspCode).TrimEnd('\0').Trim();
			 

			//测试
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                // Whether or not the file exists, it ends up holding only the latest response
                // message followed by a fixed suffix.
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_Details + "----北京捷文科技建行测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_Details + "----北京捷文科技建行测试日志");
            }

			//==--
			if (ls_Responecode == "00") 
			{
				string  ls_PanNO = new string( stcoutput.CardNo).TrimEnd('\0').Trim();
                // The amount is read from what was sent, not from the response. For codes without
                // an amount it is empty, and this success log shows twelve zeros instead.
                string ls_cc_order = new string(stcinput.transAmount).TrimEnd('\0').Trim();
                if (ls_cc_order.Trim() == "")
                {
                    ls_cc_order = "000000000000"; //消费撤销通过小票判断交易类型
                }
                // The reference is padded on the right with '0' to 8 characters: "1234" becomes
                // "12340000", and an empty reference becomes "00000000".
                string ls_matchKey_No = new string(stcoutput.ReferNo).TrimEnd('\0').Trim().PadRight(8, '0');
				string ls_qwdate = new string(stcoutput.transdate).TrimEnd('\0').Trim();
				string ls_rmbno = new string(stcoutput.TerminalId).TrimEnd('\0').Trim();

                 string qrCardNo = new string(stcoutput.QRCardNo).TrimEnd('\0').Trim();
                string qrOrderNo = new string(stcoutput.QROrderNo).TrimEnd('\0').Trim();
                 
				GLog.WriteLog(" 参数1："+ls_Responecode+" 参数2："+ls_Details+" 参数3："+ls_PanNO+" 参数4："+ls_cc_order+" 参数5："+ls_matchKey_No+" 参数6："+ls_qwdate+" 参数7："+ls_rmbno+" 参数8："+qrCardNo+" 参数9："+qrOrderNo);
			}
			else
			{
                // The failure log reads the same fields but keeps an empty amount as empty.
                string ls_PanNO = new string(stcoutput.CardNo).TrimEnd('\0').Trim();
                string ls_cc_order = new string(stcinput.transAmount).TrimEnd('\0').Trim();
                
                string ls_matchKey_No = new string(stcoutput.ReferNo).TrimEnd('\0').Trim().PadRight(8, '0');
                string ls_qwdate = new string(stcoutput.transdate).TrimEnd('\0').Trim();
                string ls_rmbno = new string(stcoutput.TerminalId).TrimEnd('\0').Trim();

                 string qrCardNo = new string(stcoutput.QRCardNo).TrimEnd('\0').Trim();
                string qrOrderNo = new string(stcoutput.QROrderNo).TrimEnd('\0').Trim();
                 
				GLog.WriteLog(" 参数1："+ls_Responecode+" 参数2："+ls_Details+" 参数3："+ls_PanNO+" 参数4："+ls_cc_order+" 参数5："+ls_matchKey_No+" 参数6："+ls_qwdate+" 参数7："+ls_rmbno+" 参数8："+qrCardNo+" 参数9："+qrOrderNo);
			}
            //--==
			if (ls_Responecode == "00")

            {
                // Only sale, cancel and return results carry card, reference and Memo data. Other
                // successful codes take the else branch.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_PanNO = new string(stcoutput.CardNo).TrimEnd('\0').Trim();
                    string ls_cc_order = new string(stcinput.transAmount).TrimEnd('\0').Trim();
                    if (ls_PanNO.Trim().Length == 0)
                    {
                        // An empty card number is replaced by twenty '9' characters, so CardNo is
                        // never empty on a successful payment result.
                        ls_PanNO = "99999999999999999999";
                    }
                    string ls_matchKey_No = new string(stcoutput.ReferNo).TrimEnd('\0').Trim().PadRight(8, '0');
                    string ls_qwdate = new string(stcoutput.transdate).TrimEnd('\0').Trim();
                    string ls_rmbno = new string(stcoutput.TerminalId).TrimEnd('\0').Trim();
                    // Decimal yuan from the sent cent string: "000000001234" gives 1234 / 100 =
                    // 12.34.
                    decimal orderMoney = Math.Round(Convert.ToDecimal(ls_cc_order) / 100, 2);
                    if (ls_transType == "C")
                    {
                        // Only for a sale is the payment tag taken from the card number. An empty
                        // type keeps the default tag, because the terminal already reported
                        // success.
                        string type = Util.confirmPayType(ls_PanNO);
                        if (string.IsNullOrEmpty(type) || type == "")
                        {
                            GLog.WriteLog("只支持微信支付宝银联二维码！" + ls_PanNO);
                        }

                        if (type == "支付宝")
                        {
                            showoperator = "02/";
                        }

                        if (type == "微信")
                        {
                            showoperator = "01/";
                        }

                        if (type == "银联码")
                        {
                            showoperator = "00/";
                        }
                    }

                    // Memo layout is reference/date/terminal/tag/, for example
                    // "12345678/YYYYMMDD/<terminal>/01/". The cancel/return path splits it on '/'
                    // and GetLastStr reads its last three characters, so the field order must not
                    // change.
                    string os_Memo = ls_matchKey_No + "/" + ls_qwdate + "/" + ls_rmbno + "/" + showoperator;


                    bankParm.Response = 1;
                    bankParm.CardNo = ls_PanNO;             //卡号
                    // The amount echoed back is the caller's input.Amount, not a value read from
                    // the terminal response.
                    bankParm.Amount = input.Amount;        //金额
                    bankParm.ReferenceNo = ls_matchKey_No;  //参考号
                    bankParm.PrintFile = os_SignTxt;
                    bankParm.OperID = input.OperID;        //操作员号
                    bankParm.OperName = input.OperName;    //操作员姓名
                    bankParm.Memo = os_Memo;               //备注（方便退货信息）
                    bankParm.MessageText = "";
                    
                }
                else
                {
                    // Non-payment successes return empty card, reference and Memo with Amount 0.
                    // PrintFile still points to the receipt path.
                    bankParm.Response = 1;
                    bankParm.CardNo = "";                 //卡号
                    bankParm.Amount = 0m;                 //金额
                    bankParm.ReferenceNo = "";            //流水号
                    bankParm.PrintFile = os_SignTxt;
                    bankParm.OperID = input.OperID;       //操作员号
                    bankParm.OperName = input.OperName;   //操作员姓名
                    bankParm.Memo = "";                   //备注（方便退货信息）
                    bankParm.MessageText = "";
                }

            }
            else
            {
                // Response keeps the 0 set at the start. The message joins the response code
                // directly to the terminal's message text.
                bankParm.MessageText = "交易失败，响应码：" + ls_Responecode + ls_Details;
            }
			
			return bankParm;
			
			
			
        }
        /// <summary>
        /// 空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces. Zero gives an empty string, and a negative count makes PadLeft
            // throw ArgumentOutOfRangeException.
            string res = string.Empty.PadLeft(count, ' ');
            return res;
        }

        /// <summary>
        /// 工行取后几位
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            int startIndex = 0;
            // A string longer than num keeps its last num characters, so "…/01/" with num 3 gives
            // "01/". A string of num characters or fewer is returned whole.
            if (str.Length > num)
            {
                startIndex = str.Length - num;
                str = str.Substring(startIndex, num);
            }
            return str;
        }

        // 输出数据结构
        public struct MIS_POS_RESTR
        {
            /// <summary>
            /// No StructLayout is given, so the fields are marshalled in declaration order as
            /// fixed-width slots totalling 2468 characters. Adding, removing, reordering or
            /// resizing any field shifts every later field and misreads the library's output.
            /// </summary>
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;      // 1交易类型  消费CC，消费撤销VO,退货RE  

            /// <summary>
            /// An empty card number here becomes twenty '9' characters in a successful payment
            /// result.
            /// </summary>
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]//号码长度，可变
            public char[] CardNo;         // 2卡号		C19  

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TransAmount;    // 3交易金额  发送N12

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;      // 4小费金额   	Nb

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;      // 5交易时间   交易时间N6/HHMMSS 

            /// <summary>
            /// Becomes the second Memo field, which a later cancel or return sends back as
            /// TransDate.
            /// </summary>
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] transdate;      // 6交易日期   N8/YYYYMMDD  

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;        // 7卡有效期   不用

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;         // 8二磁道     不用 

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;         // 9三磁道     不用 

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;        // 10检索参考号	F8/YYYYMMDD 交易日期 

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;         // 11授权号

            /// <summary>
            /// CallMeth treats only the trimmed value "00" as success. Every other value, including
            /// an empty one, takes the failure path.
            /// </summary>
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;        // 12交易响应码 ANNN     NNN：返回01时，通过限额需判断0 0：成功/01：交易通过限额校验/1：失败

            /// <summary>
            /// Becomes the third Memo field, which a later return sends back as the input
            /// TerminalId.
            /// </summary>
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;     // 终端号 ANSP15   ANS 随便返回，不用传过去

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;     // 商户号      ANSNB12

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;   // 银联商户号  N15

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes; // 发卡行分期付款期数 N2 

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;         // 结算数据/内置卡片托收交易  结算数据时后面接的卡的TC消耗磁道 托收交易没办法可以不用后面两个：
            // 第1个保留域：2字节类型长度12（具体看磁条交易密文计算方式）+磁条交易随机数8+母卡标识域1（22+8+2） 不用 第2个保留域标识符：1个字节：值为：03	结算数据（卡片TC）域丢弃不用 卡片托收：第3个保留域：空。组：02标识07域托收金额等等	
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;// 商户英文名称 ASNB50		随便返回 不用 

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;// 商户中文名称ZHSNB40		随便返回 不用	

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;// 受卡方系统跟踪号 	N6	终端流水号等返回  返回  

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalBatchNo;// 受卡方批次号	N6	 终端安装批次号  不用 

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;       // IC卡序列号	ANSB8	随便返回  不用 


            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] BankName;       // 发卡行名称 ZHS		随便返回 不用

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;      // 交易名称	随便返回 不用

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;       // 卡片种类	随便返回 不用

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;      // 批结算信息	ANS800 不用 

            /// <summary>
            /// Logged, written to returnbank.txt, and appended to the failure message.
            /// </summary>
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;     // 响应消息 ZHS100

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;         // 备注	ASC300	随便返回 不用

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] WTrace;         // 持卡人账户信息	转换成账单。值：转账交易成功的账单，不用。后台用

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] AIDDAT;         // 应用卡片类型AIDANS32	应用卡片类型(转TLV编码如下)随便返回,不用

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPLBL;         // 应用标识名称ASCS16	ASC 随便返回,不用

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPNAM;         // 应用名称   ZHS随便返回,不用 

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] //全部以*为准
            public char[] ElecTotal;      // 电子汇总信息	ANSBLLSTART：结算时间前八位日期，后[10]批次号[6]借贷方标识借：D 贷：C[1]金额[12]交易笔数[6][34]结尾提示	TLV编码 批次号、类型形式0100 D 000000000000 
												
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SettleAmount;   // 交易金额 N12（结算）  不用

            /// <summary>
            /// The QR card and order numbers are only written to the log; they are not copied into
            /// the BankParm result.
            /// </summary>
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]  
            public char[] QRCardNo;        // 二维码交易会员卡号

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;        // 二维码交易订单号

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;        // 二维码交易备注
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;        // 操作平台ID

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;        // 操作ID
        }

        // 输入数据结构
        public struct MIS_POS_STR
        {
            /// <summary>
            /// Declared fields total 891 characters in sequential fixed-width slots. Their order
            /// and sizes must match what misposTrans expects, as with the output struct.
            /// </summary>
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;      // 交易类型

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;         // 指令编码		N4

            /// <summary>
            /// Set only for sale, cancel and return as a 12-digit cent string. The success path
            /// parses it back into the logged and converted amount.
            /// </summary>
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;    // 交易金额

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;      // 小费金额

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;      // 交易日期		N8

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;     // POS平台流水

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;         // 卡号或二维码

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;        // 卡有效期

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;         // 二磁道		N37

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;         // 三磁道 

            /// <summary>
            /// Filled from the first Memo part for cancel and return, and from the first 8
            /// characters of ReferenceNo for receipt printing.
            /// </summary>
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;        // 检索参考号 传入原交易日期，用于退货 

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;         // 授权号 

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;     // 终端号

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes; // 分期付款期数

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;         // 预制卡信息

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;         // pos平台上传的消管系统信息

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;        // 二维码交易会员卡号

            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;        // 二维码交易订单号

            /// <summary>
            /// platId and operId come from PosID and OperID, padded to 20 characters by CallMeth.
            /// </summary>
            [ MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;        // 操作平台ID

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;        // 操作ID
        }

    }
}
