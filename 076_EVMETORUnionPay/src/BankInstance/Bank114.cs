/*
 * Drives a bank card terminal through a native library, turning a BankParm request into one
 * fixed-layout input record and reading a fixed-layout response record back. Request maps the
 * caller's transaction type to a one- or two-letter code, and CallMeth turns that code into a
 * two-digit terminal code plus amount, reference and date fields. CallMeth then deletes the
 * receipt file, calls misposTrans, and judges success only by a response code of "00". On success
 * it copies the card number, amount and reference into a BankParm and waits for the terminal to
 * write the receipt file.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// Terminal adapter registered under bank code "114"; all real work happens in CallMeth, which
    /// Request calls once per request.
    /// </summary>
    public class Bank114 : BankBase
    {
        /// <summary>
        /// Sets the BankBase identity fields; the name string is also passed to FrmAmount as its
        /// caption source during a QR return.
        /// </summary>
        public Bank114()
        {
            BankCode = "114";
            BankName = "星河信息工行接口V3.10";
        }

        /// <summary>
        /// 返回数据结构
        /// </summary>
        public struct MIS_POS_RESTR
        {
            /// <summary>
            /// 交易类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;
            /// <summary>
            /// 卡号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            /// <summary>
            /// 金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TransAmount;
            /// <summary>
            /// 小费
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            /// <summary>
            /// 时间
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;
            /// <summary>
            /// 日期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] transdate;
            /// <summary>
            /// 卡过期日期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            /// <summary>
            /// 磁道二
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;
            /// <summary>
            /// 磁道三
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;
            /// <summary>
            /// Eight-character field that CallMeth reads as the reference number, pads with '0' to
            /// eight characters and places first in the returned Memo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            /// <summary>
            /// 授权号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            /// <summary>
            /// 响应码
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;
            /// <summary>
            /// 银联终端号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;
            /// <summary>
            /// 银联商户号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;
            /// <summary>
            /// 银联商户号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;
            /// <summary>
            /// 分期期数
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;
            /// <summary>
            /// 其他数据
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;
            /// <summary>
            /// 商户英文名称
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;
            /// <summary>
            /// 商户中文名称
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;
            /// <summary>
            /// 系统流水号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;
            /// <summary>
            /// 终端批次号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalBatchNo;
            /// <summary>
            /// IC卡标识
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;
            /// <summary>
            /// 发卡行名称
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] BankName;
            /// <summary>
            /// 交易名称
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;
            /// <summary>
            /// 借贷标识
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;
            /// <summary>
            /// 电子签名
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;
            /// <summary>
            /// 响应信息
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;
            /// <summary>
            /// 备注
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;
            /// <summary>
            /// 应用主账户 
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] WTrace;
            /// <summary>
            /// 应用标识符
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] AIDDAT;
            /// <summary>
            /// 应用简称
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPLBL;
            /// <summary>
            /// 应用名称 
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPNAM;
            /// <summary>
            /// 电子现金账户
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] ElecTotal;
            /// <summary>
            /// 结算金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SettleAmount;
            /// <summary>
            /// 商户自定义订单号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;
            /// <summary>
            /// 二维码备注域
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;
            /// <summary>
            /// 平台号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            /// <summary>
            /// 操作员
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }

        /// <summary>
        /// Input record sent to the native call; every char[] must match its SizeConst length,
        /// which is why every assignment goes through fun with the same length as the attribute.
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// 交易类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;
            /// <summary>
            /// 功能标识符
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;
            /// <summary>
            /// 金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;
            /// <summary>
            /// 小费
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            /// <summary>
            /// 交易日期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;
            /// <summary>
            /// 终端交易流水
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;
            /// <summary>
            /// 卡号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            /// <summary>
            /// 卡过期日期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            /// <summary>
            /// 磁道二
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;
            /// <summary>
            /// 磁道三
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;
            /// <summary>
            /// /凭证号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            /// <summary>
            /// 授权号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            /// <summary>
            /// 消费类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Multild;
            /// <summary>
            /// 终端号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;
            /// <summary>
            /// 分期期数
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;
            /// <summary>
            /// 原消费金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;
            /// <summary>
            /// 其他数据
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;
            /// <summary>
            /// 二维码卡号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;
            /// <summary>
            /// 原交易订单号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;
            /// <summary>
            /// 平台号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            /// <summary>
            /// 操作员
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }

        /// <summary>
        /// ANSI, stdcall entry point that takes both records by reference; the uint it returns is
        /// discarded, and the outcome is taken from the RspCode field of the response record
        /// instead.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /// <summary>
        /// Logs the request, translates TransType into the letter code CallMeth expects, and logs
        /// the result; an unlisted type returns an empty BankParm whose Response stays at its
        /// default and whose message says no such interface exists.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            // Serializes the whole input to JSON for the log before any field is changed, so the
            // log shows the values as the caller passed them.
            GLog.WriteLog(string.Format("调用接口传入信息：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(input)));
            BankParm bank = new BankParm();
            GLog.WriteLog("进去BankParm接口，信息：初始化成功");

            #region 根据门店参数，初始化订单类型
            // Cancel and Return use different letters here, but CallMeth treats "D" and "R" in one
            // branch and decides between them by the original transaction date, not by this
            // choice.
            switch (input.TransType)
            {
                //支付
                case TransType.Pay:
                    bank = CallMeth(input, "C");
                    break;

                //支付撤消
                case TransType.Cancel:
                    bank = CallMeth(input, "D");
                    break;

                //支付退货
                case TransType.Return:
                    bank = CallMeth(input, "R");
                    break;

                //查询
                case TransType.Query:
                    bank = CallMeth(input, "I");
                    break;

                //签到
                case TransType.SignIn:
                    bank = CallMeth(input, "A");
                    break;

                //打印上一笔锁
                case TransType.PrintLast:
                    // Clearing ReferenceNo makes the "P" branch skip its ReferNo assignment, so
                    // the terminal is asked to reprint without a reference number.
                    input.ReferenceNo = "";
                    bank = CallMeth(input, "P");
                    break;
                //打印最近一笔
                case TransType.PrintTheTrans:
                    // Unlike PrintLast, ReferenceNo is kept, so its first eight characters are
                    // sent as ReferNo to select the receipt to reprint.
                    bank = CallMeth(input, "P");
                    break;

                //结算平账
                case TransType.Settle:
                    bank = CallMeth(input, "0");
                    break;
                // QR-code return; CallMeth asks the operator for the amount in a dialog instead of
                // using input.Amount.
                case TransType.SoftReturn:
                    bank = CallMeth(input, "SR");
                    break;
                default:
                    bank = new BankParm();
                    bank.MessageText = "没有此接口";
                    break;
            }
            #endregion
            // The logged result includes failure results, since every branch above assigns bank
            // before reaching here.
            GLog.WriteLog(string.Format("调用接口返回信息：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(bank)));
            return bank;
        }

        /// <summary>
        /// Pads str on the right with spaces to len characters; a longer string is not cut, so the
        /// array can exceed len, and a null str throws.
        /// </summary>
        private char[] fun(int len, string str)
        {
            string strwht = str.PadRight(len, ' ');
            return strwht.ToCharArray();
        }

        /// <summary>
        /// Builds the input record for one transaction code, makes the native call and maps the
        /// response into a new BankParm. Any early return leaves Response at 0 with MessageText
        /// holding the reason. It requires non-null PosID, OperID and Memo, and for "P" a non-null
        /// ReferenceNo.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bank = new BankParm();
            #region

            #region 变量定义
            MIS_POS_STR misin = new MIS_POS_STR();      //整个传输结构体 
            MIS_POS_RESTR misout = new MIS_POS_RESTR(); //响应结构体
            // Response only becomes 1 after a "00" response code, so each return before that point
            // reports failure.
            bank.Response = 0;                          //响应值为0,调用接口失败
            string Amount = string.Empty;               //金额字符串            
            // Pads the trimmed POS id to 20 characters; an id longer than 20 characters makes
            // Space receive a negative count, which throws.
            string platId = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);      //pos机编号
            string operId = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);    //操作员ID
            #endregion

            #region 商户设置
            // The new char[20] is replaced at once by fun's array, which is what gets marshalled.
            misin.platId = new char[20];               //pos机编号
            misin.platId = fun(20, platId);
            misin.operId = new char[20];               //操作员
            misin.operId = fun(20, operId);               //操作员           
            #endregion

            //银联小票文件位置
            string Print_Config_Path = @"c:\gmc\ICBCPRTTKT.txt";

            #region 交易类型设置
            string[] memoParts;
            switch (ls_transType)
            {
                //消费
                case "C":
                    bank.TransType = TransType.Pay;
                    // Converts the amount to cents as a zero-padded 12-digit string: 12.34 becomes
                    // 1234, then "000000001234". Convert.ToInt32 rounds halves to even, so 12.345
                    // becomes 1234, and amounts beyond the int range throw.
                    Amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    misin.transType = fun(2, "05");
                    misin.transAmount = fun(12, Amount);
                    break;

                //撤消、退货：当日为撤消，隔日为退货
                case "D":
                // Both letters land here, and both are first labelled Cancel; the day difference
                // below picks the final type.
                case "R":
                    bank.TransType = TransType.Cancel;
                    // Day difference by calendar date: an OperDate of today gives 0 and takes the
                    // cancel path, yesterday gives 1 and takes the return path. A future date
                    // gives a negative number and also takes the return path.
                    int days = (DateTime.Now.Date - input.OperDate.Date).Days;
                    Amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // Only a day difference of exactly 0 passes this test, because days is a whole
                    // number.
                    if (days >= 0 && days < 1)
                    {
                        bank.TransType = TransType.Cancel;
                        misin.transType = fun(2, "04");
                        misin.transAmount = fun(12, Amount);
                        // Memo is expected as "reference/date/terminal", the same layout this
                        // method builds in Memo on success, e.g.
                        // "00001234/20240101/xxxxxxxxxxxxxxx". A length over 18 and at least two
                        // '/'-separated parts are required before the parts are read.
                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 2)
                        {
                            // Cancel sends only the reference and date parts; the terminal part of
                            // Memo is not used here.
                            memoParts = input.Memo.Split('/');
                            misin.ReferNo = fun(8, memoParts[0]);
                            misin.TransDate = fun(8, memoParts[1]);
                        }
                        else
                        {
                            // Any Memo that fails the length or part-count check stops before the
                            // native call, with the prompt as the message.
                            bank.MessageText = "请确认您是否输入有误!";
                            return bank;
                        }
                    }
                    else
                    {
                        // Same transaction code and amount as a cancel, but this path also needs
                        // the third Memo part, which it sends as TerminalId.
                        bank.TransType = TransType.Return;
                        misin.transType = fun(2, "04");
                        misin.transAmount = fun(12, Amount);
                        // Three parts are required here against two for a cancel, because
                        // memoParts[2] is read below.
                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 3)
                        {
                            memoParts = input.Memo.Split('/');
                            misin.ReferNo = fun(8, memoParts[0]);
                            misin.TransDate = fun(8, memoParts[1]);
                            misin.TerminalId = fun(15, memoParts[2]);
                        }
                        else
                        {
                            bank.MessageText = "请确认您是否输入有误!";
                            return bank;
                        }
                    }
                    break;

                //二维码退货
                case "SR":
                    bank.TransType = TransType.SoftReturn;
                    // A missing order number stops with a message box before any dialog or native
                    // call.
                    misin.transType = fun(2, "47");
                    if (string.IsNullOrEmpty(input.ReferenceNo))
                    {
                        MessageBox.Show("未输入退货的单据信息！");
                        return bank;
                    }
                    misin.QROrderNo = fun(50, input.ReferenceNo);
                    // The dialog collects the return amount; its Amount is copied into
                    // input.Amount before the dialog result is checked, so a cancelled dialog
                    // still overwrites the caller's amount.
                    FrmAmount frmAmount = new FrmAmount(BankName, input);
                    DialogResult result = frmAmount.ShowDialog();
                    input.Amount = (decimal)(double)frmAmount.Amount;
                    frmAmount.Dispose();
                    // Anything but OK ends the method with Response 0.
                    if (result != DialogResult.OK)
                    {
                        MessageBox.Show("未输入正确的金额！");
                        return bank;
                    }
                    Amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // Here the 12-digit amount string goes through fun with length 13, so a
                    // trailing space is added, giving "000000001234 " for 12.34.
                    misin.transAmount = fun(13, Amount);
                    break;

                //查询
                case "I":
                    // Query, settle and reprint send no amount; their success result in the else
                    // branch below carries an amount of zero.
                    bank.TransType = TransType.Query;
                    misin.transType = fun(2, "10");
                    break;

                //结算
                case "0":
                    bank.TransType = TransType.Settle;
                    misin.transType = fun(2, "15");
                    break;

                //重打印
                case "P":
                    bank.TransType = TransType.PrintLast;
                    misin.transType = fun(2, "13");
                    // The reference is padded to 50 characters only so that Substring(0, 8) cannot
                    // run past a shorter value; "123" becomes "123" plus five spaces.
                    if (input.ReferenceNo.Length > 0)
                    {
                        input.ReferenceNo = input.ReferenceNo.PadRight(50, ' ');
                        misin.ReferNo = fun(8, input.ReferenceNo.Substring(0, 8));
                    }
                    break;

                //签到
                case "A":
                    // The sign-in code sends terminal code "09" but labels the result as Query,
                    // which is what the caller sees in TransType.
                    bank.TransType = TransType.Query;
                    misin.transType = fun(2, "09");
                    break;

                // Reached only when CallMeth is called directly with an unknown code, because
                // Request passes only listed letters.
                default:
                    bank.MessageText = "没有此交易类型";
                    return bank;
            }
            #endregion

            // Only the file deletion and the native call are guarded; an exception from either is
            // reported as a failure to connect to the terminal, and the method returns before any
            // response parsing.
            try
            {
                if (File.Exists(Print_Config_Path))
                {
                    File.Delete(Print_Config_Path);
                }
                misposTrans(ref misin, ref misout);
            }
            catch (Exception ex)
            {
                string ex2 = "连接银联pos失败:" + ex.Message;
                bank.MessageText = ex2;
                return bank;
            }
            // Trailing NUL characters are removed before trimming, because the native side fills
            // unused positions of each fixed field with zeros.
            string Responsemessage = new string(misout.RspMessage).TrimEnd('\0').Trim();
            GLog.WriteLog(Responsemessage.ToString());
            string Responsecode = new string(misout.RspCode).TrimEnd('\0').Trim();
            
            //写入文本查看结算金额及返回码和返回信息
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", Responsemessage + "----星河信息建行测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", Responsemessage + "----星河信息建行测试日志");
            }

            // "00" is the only success code; any other code, including an empty one, goes to the
            // failure message.
            if (Responsecode == "00")
            {
                // Only card transactions and QR returns carry card, amount and reference data
                // worth copying into the result.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "SR")
                {
                    string cardNo = new string(misout.CardNo).TrimEnd('\0').Trim();
                    // The amount is read back from the request record, not the response, so the
                    // result echoes what was sent. The empty fallback keeps Convert.ToDecimal from
                    // failing: "000000001234" divided by 100 gives 12.34.
                    string Amounts = new string(misin.transAmount).TrimEnd('\0').Trim();
                    if(Amounts.Trim() == "")
                    {
                        Amounts = "000000000000";
                    }
                    // A reference shorter than eight characters is padded with '0' on the right,
                    // so "1234" becomes "12340000"; this value starts the Memo that a later cancel
                    // or return parses.
                    string ReferenceNo = new string(misout.ReferNo).TrimEnd('\0').Trim().PadRight(8,'0');
                    string OperDate = new string(misout.transdate).TrimEnd('\0').Trim();
                    string PosNo = new string(misout.TerminalId).TrimEnd('\0').Trim();
                    decimal d_Amounts = new decimal(0);
                    d_Amounts = Math.Round(Convert.ToDecimal(Amounts) /100,2);
                    // Builds "reference/date/terminal", the layout the "D" and "R" branches split
                    // on '/', so a successful payment's Memo can be passed back in later to undo
                    // it.
                    string Memo = ReferenceNo + "/" + OperDate + "/" + PosNo;
                    //打印小票
                    int i = 0;
                    // Polls for the receipt once per second, up to five checks; when the file
                    // appears, i stops below 5.
                    for (; i < 5; i++)
                    {
                        if (File.Exists(Print_Config_Path))
                        {
                            bank.PrintFile = Print_Config_Path;
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                    // i equals 5 only when no check found the file; the operator is warned, but
                    // the transaction still counts as successful.
                    if (i == 5)
                    {
                        MessageBox.Show("交易异常处理：银联小票5秒内未生成,已实际结果为准！");
                    }
                    try
                    {
                        // The payment channel is chosen by the first character of the response
                        // platId: "1" gives YL3, "2" gives YL2, "3" gives YL4, and anything else
                        // gives YL1.
                        string str = new string(misout.platId).TrimEnd('\0').Trim();
                        string yl_paytype = str.Substring(0, 1);
                        if (yl_paytype == "1")
                        {
                            bank.payway = UnionPayType.YL3;
                        }
                        //支付宝
                        else if (yl_paytype == "2")
                        {
                            bank.payway = UnionPayType.YL2;
                        }
                        //微信
                        else if (yl_paytype == "3")
                        {
                            bank.payway = UnionPayType.YL4;
                        }
                        //银联
                        else
                        {
                            bank.payway = UnionPayType.YL1;
                        }
                    }
                    catch (Exception)
                    {
                        // An empty platId makes Substring(0, 1) throw, and this catch then gives
                        // YL1.
                        bank.payway = UnionPayType.YL1;
                    }

                    bank.Response = 1;
                    bank.CardNo = cardNo;
                    bank.Amount = d_Amounts;
                    bank.ReferenceNo = ReferenceNo;
                    // PrintFile is set to the receipt path here whether or not the polling loop
                    // found the file.
                    bank.PrintFile = Print_Config_Path;
                    bank.OperID = input.OperID;
                    bank.OperName = input.OperName;
                    bank.Memo = Memo;
                    bank.MessageText = "";
                }
                else
                {
                    // Success for query, settle, reprint and sign-in clears the card fields and
                    // reports a zero amount, keeping only operator details and the receipt path.
                    bank.Response = 1;
                    bank.CardNo = "";
                    bank.Amount = new decimal(0);
                    bank.ReferenceNo = "";
                    bank.PrintFile = Print_Config_Path;
                    bank.OperID = input.OperID;
                    bank.OperName = input.OperName;
                    bank.Memo = "";
                    bank.MessageText = "";
                }
            }
            else
            {
                // The message joins the code and the terminal's text with no separator, for
                // example code "51" followed directly by the message.
                bank.MessageText = "交易失败，响应码：" + Responsecode + Responsemessage;
            }

            #endregion
            return bank;
        }

        /// <summary>
        /// 根据count返回所需空格长度
        /// </summary>
        /// <param name="count">空格数量</param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces; zero gives an empty string and a negative count throws
            // ArgumentOutOfRangeException.
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }
    }
}
