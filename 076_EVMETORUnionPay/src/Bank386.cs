/*
 * Drives a card and QR payment terminal through one native function: it turns the app's BankParm
 * requests into fixed-width MIS_IN records, and turns the MIS_OUT replies back into a BankParm.
 * Request maps each transaction kind to a one-letter code. CallMeth then picks a card path or a
 * scan path from that code, the pay code, and, for voids and refunds, the Memo returned by an
 * earlier sale. Each path builds a MIS_IN, deletes the receipt file, calls MisPosInterface and
 * treats RspCode "00" as success. The Memo a sale returns is the string a later void or refund
 * must pass back, so its slash-separated layout ties the two calls together.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Inherits BankBase and adds the native struct layouts, the native import and the CallMeth
    /// dispatcher; Request is the override that routes into CallMeth.
    /// </summary>
    public class Bank386 : BankBase
    {
        /// <summary>
        /// Only sets the identity fields inherited from BankBase; all per-transaction state lives
        /// in locals of CallMeth, so an instance holds nothing between calls.
        /// </summary>
        public Bank386()
        {
            this.BankCode = "386";
            this.BankName = "农信云收单MIS接口V1.3";
            // Set to false here; the print path still reads input.ReferenceNo to choose between
            // reprinting a given trace and printing the last one.
            this.NeedRefNo = false;
        }

        #region 调用C#下载的程序集(DLL)----交易处理对象 Request
        /// <summary>
        /// 交易处理对象
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Each supported TransType becomes one letter, and CallMeth decodes that letter again.
            // Adding a transaction kind needs a case here and matching handling in both payment
            // paths of CallMeth.
            switch (input.TransType)
            {
                // "C" is the only code for which CallMeth may show the card-or-QR choice dialog
                // and may use the "11" order-query detour.
                case TransType.Pay:                 //消费:输入持卡人识别码、消费金额
                    return this.CallMeth(input, "C");
                // "D" and "R" share the same handling in CallMeth; both parse input.Memo from an
                // earlier sale to find the original trace and, for scans, the original order
                // number.
                case TransType.Cancel:              //撤销:原消费批次号、凭条号
                    return this.CallMeth(input, "D");
                case TransType.Return:              //退货:原消费日期、原凭证号、消费金额
                   return this.CallMeth(input, "R");
                case TransType.Query:               //余额查询
                    return this.CallMeth(input, "Q");
                case TransType.SignIn:              //签到
                    return this.CallMeth(input, "I");
                // Both print kinds send "P"; CallMeth tells them apart later from
                // input.ReferenceNo and input.TransType.
                case TransType.PrintLast:           //打印上一笔
                case TransType.PrintTheTrans:       //打印交易
                    return this.CallMeth(input, "P");
                case TransType.Settle:              //结算
                    return this.CallMeth(input, "O");
                // Unsupported kinds return a fresh BankParm carrying only a message, without
                // calling the device.
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
       }
        #endregion

        #region 接口参数声明
        /// <summary>
        /// 通讯组包
        /// </summary>
        public struct MIS_IN
        {
            /// <summary>
            /// 交易类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string TransType;
            /// <summary>
            /// 交易金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string TransAmount;
            /// <summary>
            /// 原交易POSTRACE
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string OldPostrace;
            /// <summary>
            /// 原交易主机流水号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string OldHostTrace;
            /// <summary>
            /// 原交易日期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string OldTransDate;
            /// <summary>
            /// 原交易授权号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string OldAuthNo;
            /// <summary>
            /// 订单号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public string OutTradeNo;
            /// <summary>
            /// 收银机号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string CashPcNum;
            /// <summary>
            /// 收银员号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string CashierNum;
            /// <summary>
            /// 二维码,出示码
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61 )]
            public string QrCode;
            /// <summary>
            /// 退款商户订单号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33 )]
            public string MchtRefundNo;
            /// <summary>
            /// CPOS订单号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public string CposOrderId;
            /// <summary>
            /// 第三方收单机构订单号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public string ItpOrderId;
            /// <summary>
            /// 其他,保留
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string Reserve;
        };
        /// <summary>
        /// 返回数据
        /// </summary>
        public struct MIS_OUT
        {

            /// <summary>
            /// 交易类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string TransType;
            /// <summary>
            /// 返回码，"00"为成功，其它为失败
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string RspCode;
            /// <summary>
            /// 响应码描述
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string RspMessage;
            /// <summary>
            /// 商户号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string MerchantNum;
            /// <summary>
            /// 终端号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string TerminalNum;
            /// <summary>
            /// 卡号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string CardNum;
            /// <summary>
            /// 原交易类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string OldTranType;
            /// <summary>
            /// 卡有效期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string ExpDate;
            /// <summary>
            /// 批次号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string BatchNum;
            /// <summary>
            /// POS流水号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string PosTraceNum;
            /// <summary>
            /// 交易时间
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string TransDateTime;
            /// <summary>
            /// 授权号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string AuthorNum;
            /// <summary>
            /// 主机交易流水号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string HostTrace;
            /// <summary>
            /// 交易金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string TransAmount;
            /// <summary>
            /// 持卡人金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string CardHoldAmount;
            /// <summary>
            /// 二维码类型,"00":银联,"01":微信,"02":支付宝
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string QrType;
            /// <summary>
            /// CPOS订单号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public string CposOrderId;
            /// <summary>
            /// 第三方收单机构订单号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public string ItpOrderId;
            /// <summary>
            /// 其他,暂未定义
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string Reserve;
        };

        #endregion

        /// <summary>
        /// The native call returns an int that CallMeth ignores; the outcome is read only from the
        /// RspCode field of the MIS_OUT it fills in. If the DLL cannot be loaded, the exception is
        /// thrown at the call site inside CallMeth's try block and reported as an interface error.
        /// The struct fields are marshalled as fixed ANSI buffers whose SizeConst includes the
        /// terminating null, so, for example, TransAmount (13) carries at most 12 characters.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.dll", EntryPoint = "MisPosInterface", CharSet = CharSet.Ansi,
             CallingConvention = CallingConvention.StdCall)]
        extern static private int MisPosInterface(ref MIS_IN str_in, ref MIS_OUT str_out);

        #region 本地调用方法
        /// <summary>
        /// Returns a BankParm whose Response stays 0 on every early exit, with MessageText
        /// explaining why. Response becomes 1 only after the device answers "00". ls_transType is
        /// one of the letters from Request, or "M" (order query), which this method also sets
        /// itself in the "11" branch. Classification runs first and sets PayType to "01" (card) or
        /// "02" (scan); then exactly one of the two flow regions runs.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            var temp = new BankParm{ Response = 0 };
            // Fixed receipt path. Both flows delete it before calling the device and report it as
            // PrintFile on card sales, voids and refunds, on prints, and on scan sales, voids and
            // refunds.
            string printFile = "c:\\gmc\\xyprint.txt";
            string PayType = "";
            string t_Type = "";

            #region 根据输入条码分类验证四种交易
            // A sale with AutoFlag "2" asks the cashier to choose between a bank card and a QR
            // code. The dialog's bankNo is the choice, and an empty value means the cashier
            // cancelled.
            if (ls_transType == "C" && "2".Equals(input.AutoFlag))   //消费交易客户无输入条码
            {
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C"? true: false);
                frm.ShowDialog();
               string k = frm.bankNo;
                string qr = frm.QrCode;
                frm.Dispose();
                if (string.IsNullOrEmpty(k))
                {
                    temp.MessageText = "收银员取消交易!";
                    return temp;
                }

                // Only PayCode matters after this: the sale block below re-derives PayType from
                // whether PayCode is empty, overwriting the value set here.
                if (k == "银行卡")
                {
                    input.PayCode = "";
                    PayType = "01";
                }
                else
                {
                    input.PayCode = qr;
                    PayType = "02";
                }

            }
            // For a sale, an empty PayCode means card. Otherwise Util.confirmPayType must
            // recognise the code, and an empty result rejects it before the device is called. "M"
            // is accepted here too when a caller passes it directly.
            if (ls_transType == "C" || ls_transType == "M")
            {
                // 获取二维码条码为空，走刷卡类型,【消费支持输入二维码，核销条码走M的交易类型】
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    t_Type = "银联卡";
                    PayType = "01";
                }
                else
                {
                    PayType = "02";
                    t_Type = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(t_Type) || t_Type == "")
                    {
                        temp.MessageText = "只支持微信支付宝银联二维码！";
                        return temp;
                    }
                }
            }
            // Voids and refunds take the original payment kind from the third slash-separated Memo
            // field. A card sale's Memo ends in "银行卡", which selects "01". A scan sale's Memo has
            // "扫码" there, and so does any Memo with fewer than three fields, giving "02".
            if (ls_transType == "D" || ls_transType == "R")
            {
                String[] mzh_ref = input.Memo.Split('/');
                t_Type = mzh_ref.Length > 2 ? mzh_ref[2] : "";
                if (t_Type == "银联卡" || t_Type == "银行卡")
                {
                    PayType = "01";
                }
                else
                {
                    PayType = "02";
                }
            }
            //查询 结算 等只有刷卡
            if (ls_transType == "Q" || ls_transType == "O" || ls_transType == "P" || ls_transType == "I")
            {
                PayType = "01";
            }
            //C类型 输入条码为 11 是需要确定异常订单再查询 发送M交易
            if (input.PayCode == "11" && ls_transType == "C")
            {
               // The date in the file name is UTC plus 8 hours, not the machine's local clock, so
               // it matches a file named by UTC+8 date even on a machine set to another time zone.
               DateTime _tem_time = DateTime.UtcNow;
                 DateTime _time = _tem_time.AddHours(8);
                string _hisFileName = "UnionPayHistoryOrder_" + _time.ToString("yyyy-MM-dd") + ".txt";
                // The history file is looked up in log\UnionPayHistoryOrder next to the running
                // assembly; if it is missing, the sale is rejected as a wrong code.
                String lsfile = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string lsFile_his_wxunionpay = lsfile + @"\log\UnionPayHistoryOrder\" + _hisFileName;
                if (File.Exists(lsFile_his_wxunionpay))
                {
                    FormVerification fm = new FormVerification();
                    fm.ShowDialog();
                    string aa = fm.retinfo;
                    fm.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + aa);
                    if (string.IsNullOrEmpty(aa))
                    {
                        temp.MessageText = "没有选择订单进行相应查询！";
                        return temp;
                    }

                    // The selected line is split on '|': field 0 becomes the query order number,
                    // field 1 is compared with the sale amount, and field 3 is the original pay
                    // code. For a sale of 25.5, the amount text is "25.50", and field 1 must equal
                    // it exactly. A selection with fewer than four fields would throw here.
                    String[] a_tem = aa.Split('|');
                    if (input.Amount.ToString("F2") == a_tem[1])
                    {
                        ls_transType = "M";
                        input.Memo = a_tem[0];
                        input.PayCode = a_tem[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        // An empty original pay code marks a card payment, which this query cannot
                        // handle, so the method returns before any device call.
                        if (string.IsNullOrEmpty(a_tem[3]))
                        {
                            PayType = "01";
                            temp.MessageText = "刷卡不支持核销！";
                            return temp;
                        }
                        else
                        {
                            PayType = "02";
                        }
                    }
                    else
                    {
                        temp.MessageText = "金额不一样，无需异常订单查询！";
                        return temp;
                    }
                }
                else
                {
                    temp.MessageText = "输入条码错误！";
                    return temp;
                }
            }
            #endregion


            #region 刷卡流程
            // Card path: builds MIS_IN for every letter except "M", calls the device, and maps the
            // reply.
            if (PayType == "01")
            {
                var In = new MIS_IN();

                // _timeout becomes the order number. It is 14 characters of date and time, 8
                // random digits and 10 digits of seconds since midnight, 32 characters in all,
                // which fits OutTradeNo's 33-byte buffer with its null. For example, at 10:05:30
                // the seconds part is 36000+300+30 = 36330, written as "0000036330".
                string dateStr = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                string Time = "";
                Time = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
                dateStr = dateStr + Time;
                string rand_str = "";
                Random Codes = new Random();
                // Each Next(9) call adds exactly one digit (0 to 8), so the loop runs eight times
                // and the Substring keeps all eight.
                while (rand_str.Length < 8)
                {
                    rand_str += Codes.Next(9).ToString();
                }
                string _timeout = dateStr + rand_str.Substring(0, 8);
                int tx = 0;
                tx += DateTime.Now.Hour * 60 * 60;
                tx += DateTime.Now.Minute * 60;
                tx += DateTime.Now.Second;
                string _timemiao = tx.ToString().PadLeft(10, '0');
                _timeout = _timeout + _timemiao;
                switch (ls_transType)
                {
                    case "C":
                        In.TransType = Util.fun(3, "01", ' ', true);
                        In.OutTradeNo = _timeout;
                        // The amount is sent in cents: 12.34 becomes 1234, then Util.fun is given
                        // width 13 and fill '0'. Convert.ToInt32 rounds any fraction of a cent
                        // instead of cutting it off.
                        In.TransAmount = Util.fun(13, Convert.ToInt32(input.Amount * 100).ToString(), '0', true);
                        In.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                        In.CashierNum = Util.fun(16, input.OperID, ' ', false);
                        temp.TransType = TransType.Pay;
                        break;
                    case "D"://取消
                    case "R"://退货
                        // A card void or refund needs a Memo of at least three fields; field 1,
                        // the trace number stored by the original sale, is sent as OldPostrace.
                        // Both "D" and "R" send type "02" and mark the result as Cancel.
                        if (input.Memo.Length > 0)
                        {
                            String[] ref_str = input.Memo.Split('/');
                            if (ref_str.Length < 3)
                            {
                                temp.Response = 0;
                                temp.MessageText = "Memo信息有误";
                                return temp;
                            }
                            In.OutTradeNo = _timeout;
                            In.TransType = Util.fun(3, "02", ' ', true);
                            In.TransAmount = Util.fun(13, Convert.ToInt32(input.Amount * 100).ToString(), '0', true);
                            In.OldPostrace = Util.fun(7, ref_str[1], ' ', true);
                            In.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                            In.CashierNum = Util.fun(16, input.OperID, ' ', false);
                            temp.TransType = TransType.Cancel;
                        }
                        else
                        {
                            temp.Response = 0;
                            temp.MessageText = "Memo信息有误";
                            return temp;
                        }
                        break;
                    case "Q"://余额查询
                        In.TransType = Util.fun(3, "04", ' ', true);
                        In.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                        In.CashierNum = Util.fun(16, input.OperID, ' ', false);
                        temp.TransType = TransType.Query;
                        break;
                    case "I"://签到
                        In.TransType = Util.fun(3, "51", ' ', true);
                        In.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                        In.CashierNum = Util.fun(16, input.OperID, ' ', false);
                        temp.TransType = TransType.SignIn;
                        break;
                    case "P"://打印
                        In.TransType = Util.fun(3, "61", ' ', false);
                        In.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                        In.CashierNum = Util.fun(16, input.OperID, ' ', false);
                        // A non-empty ReferenceNo marks the result as PrintTheTrans and sends that
                        // reference as OldPostrace with '0' fill. The device code changes from
                        // "61" to "22" only when the caller asked for PrintTheTrans, so a
                        // PrintLast request with a reference still sends "61".
                        if (input.ReferenceNo.Length > 0)
                        {
                            temp.TransType = TransType.PrintTheTrans;
                            In.OldPostrace = Util.fun(7, input.ReferenceNo, '0', true);
                            if (input.TransType == TransType.PrintTheTrans)
                                In.TransType = Util.fun(3, "22", ' ', false);
                        }
                        else
                        {
                            temp.TransType = TransType.PrintLast;
                            In.OldPostrace = Util.fun(7, "", ' ', true);
                        }
                        break;
                    case "O"://结算
                        In.TransType = Util.fun(3, "52", ' ', true);
                        In.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                        In.CashierNum = Util.fun(16, input.OperID, ' ', false);
                        temp.TransType = TransType.Settle;
                        break;
                    default:
                        temp.MessageText = "没有此交易类型";
                        return temp;
                }

                var response = new MIS_OUT();
                try
                {
                    // The receipt file is removed before the call, so any file found at printFile
                    // afterwards was written after this point.
                    if (File.Exists(printFile))
                    {
                        File.Delete(printFile);                 //如果已存在同名文件则删除
                    }
                    GLog.GetTData<MIS_IN>(In, "传入数据:");
                    MisPosInterface(ref In, ref response);
                    GLog.GetTData<MIS_OUT>(response, "传出数据:");
                }
                catch (Exception e)
                {
                    GLog.WriteLog("银联接口异常，" + e.Message);
                    temp.MessageText = "银联接口异常，" + e.Message;
                    return temp;
                }

                // Reply strings come back padded with NUL characters; each is trimmed of NULs and
                // then of whitespace before it is compared or stored.
                string rspCode = response.RspCode.Trim(new char[] { (char)0x0 });
                string authNo = "";
                if (rspCode.Trim() == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // The card number doubles as CardNo. If the device returns none, a fixed
                        // string of nines is used instead, and a value of 20 or more characters is
                        // cut to its first 20.
                        string CardNum = response.CardNum.Trim(new char[] { (char)0x0 });
                        authNo = CardNum.Trim();
                        if (authNo.Trim().Length == 0)
                        {
                            authNo = "9999999999999999999";
                        }
                        if (authNo.Trim().Length >= 20)
                        {
                            authNo = authNo.Trim().Substring(0, 20);  //截取前20位，不足20 位，不压位
                        }
                        string amount = response.TransAmount.Trim(new char[] { (char)0x0 });
                        string referenceNo = response.HostTrace.Trim(new char[] { (char)0x0 });
                        string PosTraceNum = response.PosTraceNum.Trim(new char[] { (char)0x0 });
                        string paytype = response.QrType.Trim(new char[] { (char)0x0 });
                        // Both one- and two-digit QrType forms map to a name; any other value is
                        // kept as returned.
                        switch (paytype)
                        {
                            case "0": paytype = "银联"; break;
                            case "00": paytype = "银联"; break;
                            case "1": paytype = "微信"; break;
                            case "01": paytype = "微信"; break;
                            case "2": paytype = "支付宝"; break;
                            case "02": paytype = "支付宝"; break;
                            case "4": paytype = "云闪付"; break;
                            case "04": paytype = "云闪付"; break;
                        }
                        // This Memo is what a later void or refund must send back: field 1 holds
                        // the trace used as OldPostrace, and the literal "银行卡" in field 2 routes
                        // it to the card path.
                        string paymemo = paytype + "/" + PosTraceNum.Trim() + "/" + "银行卡";
                        temp.Response = 1;
                        temp.CardNo = authNo.Trim();                   //512918100000**13*7
                        temp.TerminalNo = response.TerminalNum.Trim(new char[] { (char)0x0 });         //终端号
                        temp.MerchantNo = response.MerchantNum.Trim(new char[] { (char)0x0 });         //商户号
                        temp.Amount = input.Amount;        //格式化成小数
                        temp.ReferenceNo = PosTraceNum.Trim();            //凭证号
                        temp.OperDate = input.OperDate;                         //交易日期
                        temp.FlowNo = input.FlowNo;
                        temp.PrintFile = printFile;                             //小票明细文件
                        temp.OperID = input.OperID;                             //操作员号
                        temp.OperName = input.OperName;                         //操作员名
                        temp.Memo = paymemo;                         //备注一般为第三方流水号
                        temp.MessageText = "";                                //返回消息"交易成功";        
                    }
                    else if (ls_transType == "P")
                    {
                        temp.Response = 1;
                        temp.CardNo = "9999999999999999999";                   //512918100000**13*7
                        temp.Amount = 0;        //格式化成小数
                        temp.ReferenceNo = "";                                  //凭证号
                        temp.PrintFile = printFile;                             //小票明细文件
                        temp.OperID = input.OperID;                             //操作员号
                        temp.OperName = input.OperName;                         //操作员名
                        temp.Memo = "";                                         //备注一般为第三方流水号
                        temp.MessageText = "";
                    }
                    else
                    {
                        temp.Response = 1;
                        temp.CardNo = "9999999999999999999";                   //512918100000**13*7
                        temp.Amount = 0;        //格式化成小数
                        temp.ReferenceNo = "";            //凭证号
                        temp.PrintFile = "";                             //小票明细文件
                        temp.OperID = input.OperID;                             //操作员号
                        temp.OperName = input.OperName;                         //操作员名
                        temp.Memo = "";                         //备注一般为第三方流水号
                        temp.MessageText = "";
                    }

                }
                else
                {
                    // On any code other than "00", the device's message becomes MessageText and
                    // Response stays 0.
                    temp.Response = 0;
                    temp.MessageText = response.RspMessage.Trim(new char[] { (char)0x0 }).Trim();
                }
                return temp;
            }
            #endregion

            #region  扫码流程
            // Scan path: handles sale, void, refund and the "M" order query. The order number is
            // built the same way as in the card path.
            if (PayType == "02")
            {
                var In = new MIS_IN();
                string PayMoneyType = "";
                string dateStr = DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                string Time = "";
                Time = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
                dateStr = dateStr + Time;
                string rand_str = "";
                Random Codes = new Random();
                while (rand_str.Length < 8)
                {
                    rand_str += Codes.Next(9).ToString();
                }
                string _timeout = dateStr + rand_str.Substring(0, 8);
                int tx = 0;
                tx += DateTime.Now.Hour * 60 * 60;
                tx += DateTime.Now.Minute * 60;
                tx += DateTime.Now.Second;
                string _timemiao = tx.ToString().PadLeft(10, '0');
                _timeout = _timeout + _timemiao;
                switch (ls_transType)
                {
                    case "C":
                        // The trimmed pay code goes into the QrCode field of the "F0" request,
                        // with _timeout as the order number.
                        PayMoneyType = input.PayCode.Trim();
                        In.TransType = Util.fun(3, "F0", ' ', true);
                        In.QrCode = PayMoneyType;
                        In.OutTradeNo = _timeout;
                        In.TransAmount = Util.fun(13, Convert.ToInt32(input.Amount * 100).ToString(), '0', true);
                        In.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                        In.CashierNum = Util.fun(16, input.OperID, ' ', false);
                        temp.TransType = TransType.Pay;
                        break;
                    case "D"://取消
                    case "R"://退货
                        {
                            // A scan void or refund needs a Memo of at least four fields. Field 3,
                            // the order number of the original scan sale, becomes OutTradeNo, and
                            // a new _timeout becomes MchtRefundNo. Both "D" and "R" send "F3" and
                            // are marked Return.
                            if (input.Memo.Length > 0)
                            {
                                String[] ref_str = input.Memo.Split('/');
                                if (ref_str.Length < 4)
                                {
                                    temp.Response = 0;
                                    temp.MessageText = "Memo信息有误";
                                    return temp;
                                }
                                In.MchtRefundNo = _timeout;
                                In.OutTradeNo = Util.fun(33, ref_str[3], ' ', true);
                                In.TransType = Util.fun(3, "F3", ' ', true);
                                In.TransAmount = Util.fun(13, Convert.ToInt32(input.Amount * 100).ToString(), '0', true);
                                In.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                                In.CashierNum = Util.fun(16, input.OperID, ' ', false);
                                temp.TransType = TransType.Return;
                            }
                            else
                            {
                                temp.Response = 0;
                                temp.MessageText = "Memo信息有误";
                                return temp;
                            }
                            break;
                        }
                    // The order query sends the history entry's field 0, which the "11" branch
                    // placed into Memo, as OutTradeNo under type "F1", and is marked Query.
                    case "M":
                        {//异常订单查询
                            In.TransType = Util.fun(3, "F1", ' ', true);
                            In.OutTradeNo = Util.fun(33, input.Memo, ' ', true);
                            In.CashPcNum = Util.fun(16, input.PosID, ' ', false);
                            In.CashierNum = Util.fun(16, input.OperID, ' ', false);
                            temp.TransType = TransType.Query;
                        }
                        break;
                    default:
                        temp.MessageText = "没有此交易类型";
                        return temp;
                }

                var response = new MIS_OUT();
                try
                {
                    if (File.Exists(printFile))
                    {
                        File.Delete(printFile);                 //如果已存在同名文件则删除
                    }
                    GLog.GetTData<MIS_IN>(In, "传入数据:");
                    MisPosInterface(ref In, ref response);
                    GLog.GetTData<MIS_OUT>(response, "传出数据:");
                }
                catch (Exception e)
                {
                    // Only a failed scan sale records the flow number, pay code, generated order
                    // number and amount, the values needed to identify that order afterwards.
                    if (ls_transType == "C")
                    {
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, _timeout, input.Amount.ToString("F2"));
                    }
                    GLog.WriteLog("银联接口异常，" + e.Message);
                    temp.MessageText = "银联接口异常，" + e.Message;
                    return temp;
                }

                string rspCode = response.RspCode.Trim(new char[] { (char)0x0 });
                string authNo = "";
                if (rspCode.Trim() == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        string CardNum = response.CardNum.Trim(new char[] { (char)0x0 });
                        authNo = CardNum.Trim();
                        if (authNo.Trim().Length == 0)
                        {
                            authNo = "9999999999999999999";
                        }
                        if (authNo.Trim().Length >= 20)
                        {
                            authNo = authNo.Trim().Substring(0, 20);  //截取前20位，不足20 位，不压位
                        }
                        string amount = response.TransAmount.Trim(new char[] { (char)0x0 });
                        string referenceNo = response.HostTrace.Trim(new char[] { (char)0x0 });
                        string PosTraceNum = response.PosTraceNum.Trim(new char[] { (char)0x0 });
                        string paytype = response.QrType.Trim(new char[] { (char)0x0 });
                        switch (paytype)
                        {
                            case "0": paytype = "银联"; break;
                            case "00": paytype = "银联"; break;
                            case "1": paytype = "微信"; break;
                            case "01": paytype = "微信"; break;
                            case "2": paytype = "支付宝"; break;
                            case "02": paytype = "支付宝"; break;
                            case "4": paytype = "云闪付"; break;
                            case "04": paytype = "云闪付"; break;
                        }
                        // A scan Memo adds a fourth field, the order number sent with this sale. A
                        // later void or refund reads it back as ref_str[3], and "扫码" in field 2
                        // routes it to the scan path.
                        string paymemo = paytype + "/" + PosTraceNum.Trim() + "/" + "扫码" + "/" + _timeout;
                        temp.Response = 1;
                        temp.CardNo = authNo.Trim();                   //512918100000**13*7
                        temp.TerminalNo = response.TerminalNum.Trim(new char[] { (char)0x0 });         //终端号
                        temp.MerchantNo = response.MerchantNum.Trim(new char[] { (char)0x0 });         //商户号
                        temp.Amount = input.Amount;        //格式化成小数
                        temp.ReferenceNo = PosTraceNum.Trim();            //凭证号
                        temp.OperDate = input.OperDate;                         //交易日期
                        temp.FlowNo = input.FlowNo;
                        temp.PrintFile = printFile;                             //小票明细文件
                        temp.OperID = input.OperID;                             //操作员号
                        temp.OperName = input.OperName;                         //操作员名
                        temp.Memo = paymemo;                         //备注一般为第三方流水号
                        temp.MessageText = "";                                //返回消息"交易成功";               
                    }
                    else
                    {
                        temp.Response = 1;
                        temp.CardNo = "9999999999999999999";                   //512918100000**13*7
                        temp.Amount = 0;        //格式化成小数
                        temp.ReferenceNo = "";            //凭证号
                        temp.PrintFile = "";                             //小票明细文件
                        temp.OperID = input.OperID;                             //操作员号
                        temp.OperName = input.OperName;                         //操作员名
                        temp.Memo = "";                         //备注一般为第三方流水号
                        temp.MessageText = "";
                    }
                }
                else
                {
                    temp.Response = 0;
                    temp.MessageText = response.RspMessage.Trim(new char[] { (char)0x0 }).Trim();
                }
                return temp;
            }
            #endregion

            // Reached only when PayType was never set, for a letter none of the classification
            // blocks handles, such as "M" passed in directly without a pay code. It returns
            // Response 0 with no message.
            return temp;
        }
        #endregion

    }
}
