/*
 * Sends payment, cancel, return, query, sign-in, reprint and settle requests to a native POS
 * library and turns its reply into a BankParm. Request maps the caller's TransType to a one-letter
 * code and hands it to CallMeth. CallMeth fills a fixed-width input struct, deletes any old
 * receipt file, calls the native function with an input and an output struct, and reads the
 * output's response code. On code "00", payments, cancels and returns build a memo of reference
 * number, date, terminal and pay type, then wait up to 30 seconds for the receipt file; other
 * requests return a bare success. Cancel and return requests parse that same memo back out of
 * their input.
 */
namespace EVMETOR.UnionPay.BankInstance
{
    #region 系统引入
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.IO;
    using System.Threading;
    #endregion

    /// <summary>
    /// Bank adapter with BankCode "134"; every string it sends crosses the native boundary as a
    /// space-padded char array built by fun.
    /// </summary>
    public class Bank134 : BankBase
    {
        /**
         * 
         * 初始化参数
         * 
         * */
        public void Init(MIS_POS_RESTR posout)
        {
            // Sets every array field of posout to a length equal to that field's SizeConst in
            // MIS_POS_RESTR, e.g. 19 for CardNo and 800 for TotalInfo, so these sizes and the
            // struct declarations must change together.
            posout.TransType = new char[2];
            posout.CardNo = new char[19];
            posout.Amount = new char[12];
            posout.TipAmount = new char[12];
            posout.TransTime = new char[6];
            posout.Transdate = new char[8];
            posout.ExpDate = new char[4];
            posout.Track2 = new char[37];
            posout.Track3 = new char[104];
            posout.ReferNo = new char[8];
            posout.AuthNo = new char[6];
            posout.RspCode = new char[2];
            posout.TerminalId = new char[15];
            posout.MerchantId = new char[12];
            posout.YLMerchantId = new char[15];
            posout.InstallmentTimes = new char[2];
            posout.TCData = new char[256];
            posout.MerchantNameEng = new char[50];
            posout.MerchantNameChs = new char[40];
            posout.TerminalTraceNo = new char[6];
            posout.TerminalBatchNo = new char[6];
            posout.IcCardId = new char[4];
            posout.BankName = new char[20];
            posout.TransName = new char[20];
            posout.CardType = new char[20];
            posout.TotalInfo = new char[800];
            posout.RspMessage = new char[100];
            posout.Remark = new char[300];
            posout.WTrace = new char[24];
            posout.AIDDAT = new char[34];
            posout.APPLBL = new char[20];
            posout.APPNAM = new char[20];
            posout.ElecTotal = new char[32];
            posout.SettleAmount = new char[12];
            posout.QROrderNo = new char[50];
            posout.QRMemo = new char[300];
            posout.platId = new char[20];
            posout.operId = new char[20];
        }


        /// <summary>
        /// Reply block filled by the native call. Sequential layout with no CharSet given defaults
        /// to Ansi, so each char takes one byte and each field starts at the sum of the SizeConst
        /// values before it: CardNo at 0 + 2 = 2, Amount at 2 + 19 = 21, as the offset comments
        /// record. Field order and sizes must match the native side; reordering or resizing one
        /// field shifts every later one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MIS_POS_RESTR
        {
            //输出位置从0开始计算

            //非接购物废弃
            //输出[0]和输入[2]："请求类型" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;
            //输出[2]"账号"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            //输出[21]和输入[15]："交易金额"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Amount;
            //输出[33]和输入：
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            //输出[45]:"交易时间 "
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TransTime;
            //输出[51]和输入[35]:"交易日期 "
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] Transdate;
            //输出[59]:"有效期"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            //输出[63]:"二磁道数据" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] Track2;
            //输出[100]:"三磁道数据"   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] Track3;
            //输出[204]和输入[43]:"流水号"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            //输出[212]:"授权号"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            //输出[218]:"响应码" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;
            //输出[220]和输入[51]:"终端号"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;
            //输出[235]:"商户号"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;
            //输出[247]:"交易分期渠道"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;
            //输出[262]:"分期期数"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;
            //输出[264]:"55域"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;
            //输出[520]:"英文商户名"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;
            //输出[570]:"中文商户名"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;
            //输出[610]:"终端流水号"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;
            //输出[616]:"批次号" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalBatchNo;
            //输出[622]:"芯片卡支持" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;
            //输出[626]:"发卡行中文名称" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] BankName;
            //输出[646]:"交易类型中文名称" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;
            //输出[666]:"终端类型" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;
            //输出[686]:"总账" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;
            //输出[1486]:"响应信息"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;
            //输出[1586]:"备注"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;
            //输出[1886]和输入[326]：原交易索引号 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] WTrace;
            //后加内容
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] AIDDAT;
            /// <summary>
            /// AIDDAT starts at 1886 + 24 = 1910, so APPLBL begins at 1910 + 34 = 1944 and APPNAM
            /// at 1964.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPLBL;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPNAM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] ElecTotal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SettleAmount;
            /// <summary>
            /// By the same running sum, ElecTotal is at 1984, SettleAmount at 2016 and QROrderNo at
            /// 2028.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;//二维码订单号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;//二维码流水备注字段
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;//退货新增平台交易流水，用于退货接口的流水关联
            /// <summary>
            /// operId is the last field: it starts at byte 2398, so the whole block marshals to
            /// 2418 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;//退货新增操作员id，用于退货接口的流水关联
        }

        /// <summary>
        /// Request block passed to the native call, laid out the same one-byte-per-char way.
        /// CallMeth sets transType, transAmount, platId and operId on every request that reaches
        /// the call, and ReferNo, TransDate and TerminalId only for some request types; the other
        /// fields are left unset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MIS_POS_STR
        {
            //非接购物废弃
            //输入[0]:"请求类型"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;
            //输入[2]:"消费类型" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;
            //输入[6]:"消费金额"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;
            //输入[18]:"小费金额"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            //输入[30]:"交易日期" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;
            //废弃
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;
            //输入[38]:"账号/二维码付款码"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            //输入[57]:"有效期" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            //输入[61]:"二磁道数据" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;
            //输入[98]:"三磁道数据"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;
            //输入[202]:"原交易参考号/撤销参考号" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            //废弃
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            //废弃
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MultiId;
            //输入[210]:"终端号"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;
            //输入[225]:"分期期数" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;
            //输入[227]:"预约交易域" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;
            //输入[483]:"附加域" 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;
            //输入[739]:"订单号"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;
            //输入[789]:"组合支付订单号"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;
            /// <summary>
            /// platId and operId are 20 characters each; CallMeth space-pads the POS ID and
            /// operator ID to exactly that width.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;//退货新增平台交易流水，用于退货接口的流水关联
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;//退货新增操作员id，用于退货接口的流水关联
        }
        /// <summary>
        /// Native entry point at a fixed path, called with StdCall. Both structs go by reference,
        /// so the library reads posin and writes posout in place. The uint result is not inspected;
        /// success is judged from posout.RspCode alone.
        /// </summary>
        [DllImport("C:\\Mis\\KeeperClient.DLL",
           CharSet = CharSet.Ansi,
           CallingConvention = CallingConvention.StdCall)]
        private static extern uint MisPosInterface(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        public Bank134()
        {
            // BankCode also prefixes the log lines written before and after the native call.
            BankCode = "134";
            BankName = "北京捷文科技工行接口";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps the request's TransType to the one-letter code CallMeth switches on. PrintLast and
        /// PrintTheTrans share "P". Any other type returns a new BankParm carrying just a message,
        /// without calling the native library.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans://打印上一笔
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Builds posin for ls_transType, calls the library, and returns a BankParm. Its Response
        /// stays 0 on every early exit (bad memo, unknown code, non-"00" reply, empty pay type) and
        /// is set to 1 only after a "00" reply.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm returnParm = new BankParm();
            MIS_POS_RESTR posout = new MIS_POS_RESTR();
            MIS_POS_STR posin = new MIS_POS_STR();

            returnParm.Response = 0;
            string amt_str = string.Empty;

            // Pads the trimmed ID to 20 characters, e.g. "P01" becomes "P01" plus 17 spaces. A
            // trimmed ID longer than 20 gives Space a negative count, and PadLeft throws
            // ArgumentOutOfRangeException for that.
            string platId = (input.PosID.Trim() + Space(20 - input.PosID.Trim().Length));
            string operId = (input.OperID.Trim() + Space(20 - input.OperID.Trim().Length));
            posin.platId = new char[20];
            posin.platId = fun(20, platId);
            posin.operId = new char[20];
            posin.operId = fun(20, operId);

            posin.transAmount = new char[12];
            // Twelve zeros stay as the amount for query, settle, reprint and sign-in, which never
            // set one.
            posin.transAmount = "000000000000".ToCharArray();

            string file = @"C:\Mis\ICBCPRTTKT.txt";
            // Pay-type suffix that ends the memo. "00/" is the default; payments overwrite it from
            // the card number after a successful reply.
            string strPayType = "00/";//在 退货作废时要确认

            // Cancel and return reuse the last three characters of the stored memo, e.g. a memo
            // ending "/01/" yields "01/", so the rebuilt memo keeps the original pay type.
            if (ls_transType == "D" || ls_transType == "R")
            {
                strPayType = GetLastStr(input.Memo, 3);
            }

            switch (ls_transType)
            {
                case "C": //消费
                    returnParm.TransType = TransType.Pay;
                    // Amount in cents, zero-padded to 12 digits: 12.34 becomes 1234, then
                    // "000000001234".
                    amt_str = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    posin.transType = fun(2, "05");
                    posin.transAmount = fun(12, amt_str);
                    break;
                case "D"://撤销
                case "R"://退货
                    returnParm.TransType = TransType.Cancel;
                    DateTime nowDate = DateTime.Now.Date;
                    DateTime operDate = input.OperDate.Date;
                    // Whole days between today and the original operation date pick the branch. 0
                    // means the same day and is sent as a cancel. 1 or more, and also a negative
                    // value from a future date, fall into the return branch.
                    int dateCha = (nowDate - operDate).Days;

                    amt_str = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    if (dateCha >= 0 && dateCha < 1) //撤销
                    {
                        returnParm.TransType = TransType.Cancel;
                        posin.transType = fun(2, "04");
                        posin.transAmount = fun(12, amt_str);
                        //返回参考号+交易日期

                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 2)
                        {
                            // The memo must be longer than 18 characters and split into at least
                            // two parts on '/', the layout built after a successful payment. For
                            // "A1B2C3D4/<date>/T1/01/", ReferNo gets "A1B2C3D4" and TransDate gets
                            // the second part. Otherwise the method returns early with an
                            // input-error message and Response 0.
                            string[] strArr = input.Memo.Split(new char[] { '/' });
                            posin.ReferNo = fun(8, strArr[0].ToString());
                            posin.TransDate = fun(8, strArr[1].ToString());
                        }
                        else
                        {
                            returnParm.MessageText = "请确认您是否输入有误!";
                            return returnParm;
                        }
                    }
                    else  //退货
                    {
                        returnParm.TransType = TransType.Return;
                        // A return uses the same request code "04" as a same-day cancel. It
                        // differs in also sending the original terminal ID and in reporting
                        // TransType.Return.
                        posin.transType = fun(2, "04");
                        posin.transAmount = fun(12, amt_str);

                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 3)
                        {
                            // Needs a third part, the original terminal ID, which is padded to 15
                            // characters.
                            string[] strArr = input.Memo.Split(new char[] { '/' });
                            posin.ReferNo = fun(8, strArr[0].ToString());
                            posin.TransDate = fun(8, strArr[1].ToString());
                            posin.TerminalId = fun(15, strArr[2].ToString());
                        }
                        else
                        {
                            returnParm.MessageText = "请确认您是否输入有误!";
                            return returnParm;
                        }
                    }
                    break;
                case "I":   //查询
                    returnParm.TransType = TransType.Query;
                    posin.transType = fun(2, "10");
                    break;
                case "0":    //结算
                    returnParm.TransType = TransType.Settle;
                    posin.transType = fun(2, "15");
                    break;
                case "P":
                    returnParm.TransType = TransType.PrintLast;
                    posin.transType = fun(2, "13");
                    // Reprint sends at most the first 8 characters of the caller's reference
                    // number; an empty one leaves ReferNo unset.
                    if (input.ReferenceNo.Length > 0)
                    {
                        posin.ReferNo = fun(8, input.ReferenceNo.Substring(0, Math.Min(8, input.ReferenceNo.Length)));
                    }
                    break;
                case "A":  //签到
                    returnParm.TransType = TransType.Query;
                    posin.transType = fun(2, "09");
                    break;
                default:
                    returnParm.MessageText = "没有此交易类型";
                    return returnParm;
            }

            try
            {
                // Deleting the receipt first means any file found while polling below was written
                // during this call, not left over from an earlier one.
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                // posin is logged before the call and posout after it, both under the BankCode
                // prefix; an exception from the call is rethrown to the caller.
                GLog.GetTData<MIS_POS_STR>(posin, BankCode + "输入参数:");
                MisPosInterface(ref posin, ref posout);
                GLog.GetTData<MIS_POS_RESTR>(posout, BankCode + "输出参数:");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Reply arrays come back NUL-padded, so trailing '\0' characters are stripped before
            // the ordinary whitespace trim.
            string RspMessage = new string(posout.RspMessage).TrimEnd((char)0).Trim();
            string RspCode = new string(posout.RspCode).TrimEnd((char)0).Trim();

            // Any code other than "00", including an empty one, counts as a failure. The message
            // joins the code and the reply text, and Response stays 0.
            if (RspCode != "00")
            {
                returnParm.MessageText = "交易失败，响应码：" + RspCode + RspMessage;
                return returnParm;
            }

            // Only payments, cancels and returns yield card, reference and memo data; the other
            // request types take the else branch.
            if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
            {
                string kh = new string(posout.CardNo).TrimEnd((char)0).Trim();
                // The amount reported back is the one sent in posin, not a value read from the
                // reply.
                string je = new string(posin.transAmount).TrimEnd((char)0).Trim();
                // An empty card number in the reply is replaced by nineteen 9s, filling the
                // 19-character card field.
                if (kh.Trim() == "")
                    kh = "9999999999999999999";

                // A short reference number is right-padded with '0' to 8 characters, e.g. "1234"
                // becomes "12340000". That value is also what ReferenceNo returns.
                string fh1 = new string(posout.ReferNo).TrimEnd((char)0).Trim().PadRight(8, '0');
                string jy1 = new string(posout.Transdate).TrimEnd((char)0).Trim();
                string zd1 = new string(posout.TerminalId).TrimEnd((char)0).Trim();
                decimal jehxdh = Convert.ToDecimal(je) / 100;
                jehxdh = decimal.Round(jehxdh, 2);

                //确认当前是何种类型的扫码支付
                if (ls_transType == "C")
                {
                    // Payments classify the card or code number with Util.confirmPayType. A null
                    // or empty result rejects the payment with Response 0, and each of the three
                    // recognised labels sets its two-digit suffix. Any other non-empty label keeps
                    // the default "00/".
                    string method = Util.confirmPayType(kh);
                    if (string.IsNullOrEmpty(method) || method == "")
                    {
                        returnParm.MessageText = "只支持微信支付宝银联二维码！";
                        return returnParm;
                    }
                    if (method == "银联码")
                    {
                        strPayType = "00/";
                    }
                    if (method == "微信")
                    {
                        strPayType = "01/";
                    }
                    if (method == "支付宝")
                    {
                        strPayType = "02/";
                    }
                }
                //拼对账凭证单
                string memo = fh1 + "/" + jy1 + "/" + zd1 + "/" + strPayType;

                //判断小票 30秒,以免小票造成过慢
                int Print_WaiteTime = 0; //设定打印等待时间
                // Checks for the receipt file once a second, at most 30 times. Finding it breaks
                // out with the counter below 30. Never finding it leaves the counter at exactly
                // 30, which shows a notice box that blocks until it is closed.
                for (; Print_WaiteTime < 30; Print_WaiteTime++)
                {
                    if (File.Exists(file))
                    {
                        returnParm.PrintFile = file;
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
                if (Print_WaiteTime == 30)
                {
                    MessageBox.Show("交易异常处理：银联小票30秒内未生成,已实际结果为准！");
                }

                returnParm.Response = 1;
                returnParm.CardNo = kh;
                returnParm.Amount = input.Amount;
                returnParm.ReferenceNo = fh1;
                // PrintFile is set to the receipt path whether or not the file appeared during the
                // wait.
                returnParm.PrintFile = file;
                returnParm.OperID = input.OperID;
                returnParm.OperName = input.OperName;
                // The memo has the form reference/date/terminal/paytype/, e.g.
                // "12340000/<date>/T1/01/". Cancel and return split it on '/' and take its last
                // three characters, so this layout must stay in step with those readers.
                returnParm.Memo = memo;//拼对账凭证单
                returnParm.MessageText = "";
            }
            else
            {
                // Query, settle, reprint and sign-in report success with no card, amount,
                // reference or memo; PrintFile still points at the receipt path.
                returnParm.Response = 1;
                returnParm.CardNo = "";
                returnParm.Amount = 0;
                returnParm.ReferenceNo = "";
                returnParm.PrintFile = file;
                returnParm.OperID = input.OperID;
                returnParm.OperName = input.OperName;
                returnParm.Memo = "";
                returnParm.MessageText = "";
            }

            return returnParm;
        }

        protected string Space(int count)
        {
            // Returns count spaces; 0 gives an empty string, and a negative count makes PadLeft
            // throw.
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }

        protected string GetLastStr(string str, int num)
        {
            int i = 0;
            // Returns the last num characters; a string of num characters or fewer comes back
            // unchanged, e.g. "ab" with num 3 stays "ab".
            if (str.Length > num)
            {
                i = str.Length - num;
                str = str.Substring(i, num);
            }
            return str;
        }

        private char[] fun(int len, string str)
        {
            // Right-pads str with spaces to len characters. A longer string is not cut, so the
            // array can be longer than len, e.g. 10 characters with len 8 gives 10.
            return str.PadRight(len, ' ').ToCharArray();
        }
    }
}
