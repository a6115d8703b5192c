/*
 * Runs bank-card and QR-code transactions through a native terminal library. Request turns the
 * caller's TransType into a one-letter code. CallMeth uses that code to fill a fixed-width
 * MIS_POS_STR request, calls misposTrans once, and reads the fixed-width MIS_POS_RESTR reply into
 * a BankParm. For a payment, the cashier first picks card or QR in a dialog. For a cancel or
 * return, the payment kind and the original references come from the slash-separated Memo that an
 * earlier successful payment produced. A receipt file at a fixed path is deleted before each
 * native call, and its path is returned on success.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银联目前采用台湾捷文公司的接口作为标准接口，其细分了银行/银行卡渠道，部分银行在其基础上进行了二次调整，如建行/农行...，但是其他银行还是采用这套标准
    /// 目前总行暂时平掉这部分银行专属接口!!!
    /// </summary>
    public class Bank170 : BankBase
    {
        /// <summary>
        /// Sets the identity fields inherited from BankBase; BankCode is also the prefix CallMeth
        /// puts on its input and output log entries.
        /// </summary>
        public Bank170()
        {
            this.BankCode = "170";
            this.BankName = "捷文科技工行MIS刷卡+扫码接口(Ver3.10)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// The library is loaded from an absolute path, so it must be installed exactly there. Both
        /// structs go by reference and the native side fills str_output in place. CallMeth ignores
        /// the uint result and judges success only from the reply's RspCode.
        /// </summary>
        [DllImport(@"c:\jiewen\KeeperClient.dll", EntryPoint = "misposTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /// <summary>
        /// 对接银联返回处理逻辑，采用捷文MIS接口
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            // Each supported TransType becomes the one-letter code that CallMeth branches on. Both
            // print variants share P, and CallMeth tells them apart by whether ReferenceNo is
            // empty. Any other value returns a new BankParm with only a message and never reaches
            // the terminal.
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
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                case TransType.Comfirm:
                    return this.CallMeth(input, "Q");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// mis_restr这个是返回的结构体
        /// </summary>
        public struct MIS_POS_RESTR
        {
            /// <summary>
            /// Each SizeConst fixes a field's width in the native reply layout, so field order and
            /// sizes must match the library's structure exactly. Changing one width or moving one
            /// field shifts every field after it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;            //交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;               //卡号(扫码支付反回付款码)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Amount;              //交易金额，前带0，分为单位
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;            //小费，本项目不支持
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;            //交易时间
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;            //交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;              //有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;               //2磁道
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;               //3磁道	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;              //参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;               //授权号 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;              //返回码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;           //POS机终端号 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;           //商户号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;         //银联商户号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;     //分期笔数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;               //TC值
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;      //英文商户名
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;      //中文商户名
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;      //终端流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalBatchNo;      //终端批次号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;             //IC卡序列号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] BankName;             //发卡行名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;            //交易名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;             //卡类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;            //返回的内部信息，本项目不用
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;           //反对的中文返回信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;               //备注，本项目不用
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] WTrace;               //微信交易跟踪号(后4位),微信的交易流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] AIDDAT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPLBL;               //返回中文
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPNAM;               //返回卡种英文Name
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] ElecTotal;            //返回电子签名，本项目不用
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SettleAmount;         //本次结算的金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;            //交易订单号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;               //付款页备注信息  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;               //申请机构信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;               //反对机构信息
        }

        /// <summary>
        /// mis_str这个是送给mis接口的结构体
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// Uses the same fixed-width rule as the reply struct: order and SizeConst must match
            /// the native request layout. Each branch of CallMeth fills only the fields its
            /// transaction type needs.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;            //交易类型 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;               //业扫码附加功能
            /// <summary>
            /// CallMeth writes input.Amount in cents and pads it with '0' to 12 characters, so
            /// 12.50 becomes 1250 before padding.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;          //交易金额，前带0，分为单位
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;            //小费，本项目不支持
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;            //交易日期 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;           //交易流水号,无需外系统管理，mis内部管理而已 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;               //卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;              //有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;               //2磁道，用不着
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;               //3磁道，用不着  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;              //参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;               //授权号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Multild;              //END NO. 批结算需使用
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;           //POS机终端号，必需
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;     //分期笔数，需要分期时传递,不需要分期不管传
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;             //保留字段,不使用
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;             //保留字段,不使用
            /// <summary>
            /// For QR payments this holds the scanned code from the chooser dialog. After success,
            /// the whole value is classified by Util.confirmPayType and its last four characters
            /// are kept in Memo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;             //付款条码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;            //Order No 提前生成的订单号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;               //申请机构信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;               //收款机构信息
        }

        /// <summary>
        /// 对接捷文MIS的解决方案
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0, so every early return below reports failure with only
            // MessageText set.
            BankParm ret = new BankParm();
            ret.Response = 0;

            // Deleted before the native call and returned as PrintFile on success, so a stale
            // receipt from an earlier transaction is not handed back.
            string strPrintFile = @"c:\jiewen\ICBCPRTTKT.txt";
            MIS_POS_STR str_input = new MIS_POS_STR();
            // platId and operId are set for every transaction type, each trimmed and padded with
            // spaces to 20 characters.
            str_input.platId = Util.funChar(input.PosID.Trim(), 20, ' ');
            str_input.operId = Util.funChar(input.OperID.Trim(), 20, ' ');
            // Converts the amount to whole cents, e.g. 12.50 gives 1250; Convert.ToInt32 rounds
            // any fraction of a cent to the nearest even value and throws when the result is
            // outside the int range.
            string ls_Amt = Convert.ToInt32(input.Amount * 100).ToString();         // 米思送的金额是分为单位,2位小数点精度

            string ls_payType = string.Empty;
            string ls_qrCode = string.Empty;
            FrmBankchoose146 frm = null;
            // Only a payment opens the chooser dialog. The cashier's choice and any scanned code
            // are read before Dispose. An empty bankNo means the dialog closed without a choice,
            // and the payment stops with Response 0.
            if (ls_transType == "C")
            {
                frm = new FrmBankchoose146(ls_transType == "C");   // 只有消费交易有选择!!!
                frm.ShowDialog();
                ls_payType = frm.bankNo;
                ls_qrCode = frm.QrCode;
                frm.Dispose();

                if (string.IsNullOrEmpty(ls_payType))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
            }
            else if(ls_transType == "D" || ls_transType == "R")
            {
                // Cancel and return depend on the Memo from a previous successful payment. Cards
                // use kind/reference/terminal and QR codes use kind/last-four/order, and segment 0
                // picks the branch below.
                if (input.Memo.Length <= 0)
                {
                    ret.MessageText = "退货信息有误，请确认!";
                    return ret;
                }
                else
                {
                    string[] strRetRequest = input.Memo.Split('/');
                    ls_payType = strRetRequest[0];

                    if (ls_payType == "银行卡")
                    {
                        // Both dates are cut to midnight, so a payment from earlier the same
                        // calendar day gives 0 and is reported as Cancel. A payment from yesterday
                        // or before gives 1 or more and is reported as Return; a future OperDate
                        // gives a negative value and also becomes Return. The request sent to the
                        // terminal is the same in both cases.
                        DateTime dCurr = DateTime.Now.Date;
                        DateTime dRetRequest = input.OperDate.Date;
                        int iCha = (dCurr - dRetRequest).Days;
                        if (iCha >= 0 && iCha < 1)
                            ret.TransType = TransType.Cancel;
                        else
                            ret.TransType = TransType.Return;
                        str_input.transType = "04".ToCharArray();                                           // 退货
                        str_input.transAmount = Util.funChar(ls_Amt, 12, '0', true);                        // 金额
                        // The original date goes out as yyyyMMdd, eight characters, which fills
                        // TransDate exactly. The terminal number and reference come from Memo
                        // segments 2 and 1, zero-padded to 15 and 8.
                        str_input.TransDate = input.OperDate.ToString("yyyyMMdd").ToCharArray();            // 交易日期
                        str_input.TerminalId = Util.funChar((strRetRequest[2]), 15, '0', true);             // 终端号
                        str_input.ReferNo = Util.funChar(strRetRequest[1], 8, '0', true);                   // 原交易参考号                    
                    }
                    else if (ls_payType == "扫码支付")
                    {
                        // A QR return sends the original code fragment and order number from Memo
                        // segments 1 and 2, space-padded to 50, with no date or terminal.
                        str_input.transType = "47".ToCharArray();                                     // 扫码退货
                        str_input.transAmount = Util.funChar(ls_Amt, 12, '0', true);                  // 金额
                        str_input.QRCardNo = Util.funChar(strRetRequest[1], 50, ' ');                 // 原付款码反馈号
                        str_input.QROrderNo = Util.funChar(strRetRequest[2], 50, ' ');                // 原订单号
                    }
                    else
                    {
                        ret.MessageText = string.Format("[{0}]不支持退货！", ls_payType);
                        return ret;
                    }
                }
            }
            else if (ls_transType == "I")
            {
                // Balance query sends only the type code; the amount, card and reference fields
                // stay unset.
                ret.TransType = TransType.Query;
                str_input.transType = "10".ToCharArray();                       // 查询余额	
            }
            else if (ls_transType == "0")
            {
                // Settlement also sends only the type code; the later success path returns
                // placeholder values, not a settled total.
                ret.TransType = TransType.Settle;
                str_input.transType = "15".ToCharArray();                       // 结算
            }
            else if (ls_transType == "P")
            {
                str_input.transType = "13".ToCharArray();                                     // 打印交易
                // An empty ReferenceNo reprints the last transaction. Otherwise the reference is
                // zero-padded to 8 characters to select a specific one.
                if (input.ReferenceNo.Length <= 0)
                {
                    ret.TransType = TransType.PrintLast;                                         // 打印最后一笔不用传参考号
                }
                else
                {
                    ret.TransType = TransType.PrintTheTrans;
                    str_input.ReferNo = Util.funChar(input.ReferenceNo, 8, '0', true);             // 打印
                }
            }
            else if (ls_transType == "A")
            {
                // Sign-in is reported back as SignIn.
                ret.TransType = TransType.SignIn;
                // Sign-in sends only the type code and, like the other non-money types, succeeds
                // with placeholder values.
                str_input.transType = "09".ToCharArray();                       // 签到	
            }
            else if (ls_transType == "Q")
            {
                // ret.TransType becomes Comfirm only when a ReferenceNo is given. Without one the
                // request still goes out, with no order number.
                str_input.transType = "48".ToCharArray();                                                   // 扫码付款反查询交易
                if (input.ReferenceNo.Length > 0)
                {
                    ret.TransType = TransType.Comfirm;                                                    // 根据外部订单号查询
                    str_input.QROrderNo = Util.funChar(input.ReferenceNo, 50, ' ');                         // 根据微信定单号
                }
            }
            else
            {
                ret.MessageText = "不支持此交易类型";
                return ret;
            }

            // Payment fields are filled after the branch chain because the chooser result from the
            // first branch decides between the card and the QR request.
            if (ls_transType == "C")                                               //消费交易
            {
                ret.TransType = TransType.Pay;
                if (ls_payType == "银行卡")
                {
                    str_input.transType = "05".ToCharArray();                                     // 银行卡消费交易
                    str_input.transAmount = Util.funChar(ls_Amt, 12, '0', true);                  // 金额处理
                }
                else if (ls_payType == "扫码支付")
                {
                    str_input.transType = "46".ToCharArray();                                     // 微信\支付宝\云闪付\信银联\翼支付
                    str_input.transAmount = Util.funChar(ls_Amt, 12, '0', true);                  // 金额处理
                    // ls_qrCode was read from the chooser, which this branch always shows because
                    // it only runs for "C".
                    str_input.QRCardNo = Util.funChar(ls_qrCode, 50, ' ');                        // 付款码                      
                }
                else
                {
                    ret.MessageText = string.Format("[{0}]未知交易类型!", ls_payType);
                    return ret;
                }
            }

            // The file delete, the native call and both log calls share one try, so an exception
            // from any of them ends the transaction with Response 0 and the exception text.
            MIS_POS_RESTR str_output = new MIS_POS_RESTR();
            try
            {
                if (File.Exists(strPrintFile))
                    File.Delete(strPrintFile);
                GLog.GetTData(str_input, BankCode + "输入参数:");
                misposTrans(ref str_input, ref str_output);
                GLog.GetTData(str_output, BankCode + "输出参数:");
            }
            catch (Exception Ex)
            {
                GLog.WriteLog("银联接口异常，" + Ex.Message);
                ret.MessageText = "银联接口异常，" + Ex.Message;
                return ret;
            }

            // The reply code is turned into a string and trimmed before it is compared with 00;
            // nothing else in the reply decides success.
            string ls_Rescode = new string(str_output.RspCode).Trim();
            if (ls_Rescode == "00")
            {
                // Payment, cancel and return copy the card, amount and references from the reply.
                // Query, settle, print, sign-in and confirm succeed with placeholder values
                // instead.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_LogicalCode = new string(str_output.CardNo).Trim();
                    if (ls_LogicalCode.Length == 0)
                        ls_LogicalCode = "9999999999999999999";
                    string reference = new string(str_output.ReferNo).Trim();
                    string ls_TerminalID = new string(str_output.TerminalId).Trim();
                    string ls_Amount = new string(str_output.Amount).Trim();
                    string detailBank = "";

                    if (ls_payType == "银行卡")
                    {
                        // This slash-joined value becomes ret.Memo and is exactly what the cancel
                        // and return branch splits later, so the order of its segments must not
                        // change.
                        detailBank = ls_payType + "/" + reference + "/" + ls_TerminalID;
                        ret.payway = UnionPayType.YL1;
                        ret.payname = "银联|银联卡";
                    }
                    else if (ls_payType == "扫码支付")
                    {
                        // The code is read back from the request, not the reply, and only its last
                        // four characters are kept; a code ending in 1234 gives 扫码支付/1234/
                        // followed by the order number.
                        string ls_cardID = new string(str_input.QRCardNo).Trim();
                        detailBank = ls_payType + "/" + ls_cardID.Substring(ls_cardID.Length - 4, 4) + "/" + new string(str_output.QROrderNo).Trim();
                        // Util.confirmPayType classifies the scanned code. Any result other than
                        // the two wallet names checked here falls to YL4.
                        string ls_memo = Util.confirmPayType(ls_cardID);
                        if (ls_memo == "支付宝")
                        {
                            ret.payway = UnionPayType.YL2;
                            ret.payname = "银联|支付宝";
                        }
                        else if (ls_memo == "微信")
                        {
                            ret.payway = UnionPayType.YL3;
                            ret.payname = "银联|微信";
                        }
                        else//"银联"
                        {
                            ret.payway = UnionPayType.YL4;
                            ret.payname = "银联|银联码";
                        }
                    }

                    ret.Response = 1;
                    ret.CardNo = ls_LogicalCode;
                    // The reply amount in cents is turned back into yuan at two places, so
                    // 000000001250 gives 12.50. For a card cancel or return, this is the amount
                    // the terminal reports, not input.Amount.
                    ret.Amount = Math.Round(Convert.ToDecimal(ls_Amount) / 100, 2, MidpointRounding.AwayFromZero);
                    ret.ReferenceNo = reference;
                    ret.MerchantNo = new string(str_output.MerchantId).Trim();
                    ret.TerminalNo = ls_TerminalID;
                    ret.PrintFile = strPrintFile;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = detailBank;
                    ret.MessageText = "";
                }
                else
                {
                    ret.Response = 1;
                    ret.CardNo = "9999999999999999999";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = strPrintFile;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }
            }
            else
            {
                // On failure, MessageText holds both the terminal's code and its message text,
                // separated by a line break.
                ret.Response = 0;
                ret.MessageText = "返回码:" + ls_Rescode + ",详细信息如下:\r\n" + new string(str_output.RspMessage).Trim();
            }
            return ret;
        }
    }
}
