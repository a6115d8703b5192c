/*
 * Drives a bank card and QR-code POS terminal through a single native call. Request maps the POS
 * program's transaction type to a one-letter code. CallMeth turns that code into a filled
 * MIS_POS_STR, passes it with an empty MIS_POS_RESTR to misposTrans, and converts the reply into a
 * BankParm. A reply code of "00" means success. For payments, cancels and returns, the reply's
 * reference, date and terminal are joined into Memo, and a later cancel or return must hand that
 * Memo back so CallMeth can split it to find the original sale. Each call that reaches the
 * terminal first deletes the receipt file, then logs the reply with the card number masked and
 * overwrites returnbank.txt in the startup folder with the reply message.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 工行接口调用类
    /// 平台:北京捷文科技
    /// </summary>
    public class Bank380 : BankBase
    {
        /// <summary>
        /// Sets the fixed identity values that this implementation reports through the BankBase
        /// members.
        /// </summary>
        public Bank380()
        {
            this.BankCode = "380";
            this.BankName = "北京捷文科技工行接口V3.28";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Entry point in the terminal's client library, loaded from a fixed absolute path; if the
        /// file or entry point is absent, the first call throws and CallMeth reports it as a
        /// connection failure. Both structs go by reference: the library reads the request and
        /// fills the reply in place. The returned uint is not read; CallMeth judges the outcome
        /// only from the reply's RspCode.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output); 
        #region 结构定义

        /// <summary>
        /// Request record for misposTrans. As a struct without a StructLayout attribute, it is
        /// marshalled with sequential layout and ANSI characters, so each char becomes one byte.
        /// Field order and every SizeConst must match the native layout; adding, removing or
        /// reordering a field shifts everything after it. For a given transaction only the fields
        /// CallMeth assigns are filled.
        /// </summary>
        public struct MIS_POS_STR
        {

            /// <summary>
            /// 交易类型,储蓄卡-按应用类型,信用卡-按交易码
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;
            /// <summary>
            /// 交易类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] FuncID;




            /// <summary>
            /// 交易金额,储蓄卡-原始交易金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TransAmount;
            /// <summary>
            /// 小费金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            /// <summary>
            /// 交易日期,储蓄卡-原始交易日期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;

            /// <summary>
            /// 主机流水
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceNo;
            /// <summary>
            /// 卡号,储蓄卡-触发键盘输入,-1不输入-时间条件
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            /// <summary>
            /// 卡有效期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;

            /// <summary>
            /// 检索参考号,储蓄卡-原始交易参考号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            /// <summary>
            /// 授权号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;

            /// <summary>
            /// 多PT参数
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MultiId;
            /// <summary>
            /// 终端号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;

            /// <summary>
            /// 分期付款期数
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;

            /// <summary>
            /// POS交易预输入TLV形式
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;

            /// <summary>
            /// POS交易附加TLV形式
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;

            /// <summary>
            /// QRCardNO carries the customer code scanned for a QR payment, or the code typed in
            /// for a QR cancel. QROrderNo carries the original order number for that cancel.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;

            /// <summary>
            /// 打印特色数据
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public char[] PrnFeatureData;

            /// <summary>
            /// 账单缴款信息
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
            public char[] BillInfo;

            /// <summary>
            /// 子商户AppId
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] subAppId;

            /// <summary>
            /// 商品列表
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2997)]
            public char[] goodsDetail;

            /// <summary>
            /// 支付系统商户标识
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;

            /// <summary>
            /// 收银员
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        };

        /// <summary>
        /// Reply record filled by misposTrans, under the same layout rules as the request. CallMeth
        /// reads only RspCode, RspMessage, CardNo, ReferNo, TransDate, TerminalId and QROrderNo,
        /// and it strips trailing '\0' and spaces from each one before use.
        /// </summary>
        public struct MIS_POS_RESTR
        {

            /// <summary>
            /// 交易类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;
            /// <summary>
            /// 交易卡号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            /// <summary>
            /// 交易金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Amount;
            /// <summary>
            /// 小费金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            /// <summary>
            /// 交易时间
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TransTime;
            /// <summary>
            /// 交易日期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;
            /// <summary>
            /// 卡有效期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            /// <summary>
            /// 检索号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            /// <summary>
            /// 授权号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            /// <summary>
            /// 应答码
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;
            /// <summary>
            /// 终端号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;
            /// <summary>
            /// 商户号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;
            /// <summary>
            /// 银联商户号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;


            /// <summary>
            /// 分期付款期数
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;


            /// <summary>
            /// POS交易TLV返回
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;




            /// <summary>
            /// 商户英文名
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;
            /// <summary>
            /// 商户中文名
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;
            /// <summary>
            /// 终端交易流水号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;

            /// <summary>
            /// IC卡流水
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;
            /// <summary>
            /// 银行名称
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] BankName;
            /// <summary>
            /// 交易名称
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;
            /// <summary>
            /// 卡类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;
            /// <summary>
            /// 交易预留域
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;
            /// <summary>
            /// 应答内容
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;
            /// <summary>
            /// 备注
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;
            /// <summary>
            /// 电子钱包交易打印信息
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] WTrace;
            /// <summary>
            /// EMV交易标签
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] AIDDAT;
            /// <summary>
            /// POS机交易最优先级的应用程序的标签
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPLBL;
            /// <summary>
            /// 应用程序名称
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPNAM;
            /// <summary>
            /// 历史电子钱包余额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] ElecTotal;

            /// <summary>
            /// 清算金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SettleAmount;

            /// <summary>
            /// 二维码交易流水号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;
            /// <summary>
            /// 二维码回传附加数据
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;
            /// <summary>
            /// 交易参考号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
            public char[] RefNum;
            /// <summary>
            /// 二维码渠道
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 01)]
            public char[] Channel;
            /// <summary>
            /// 支付宝交易单号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public char[] QRTradeNO;

            /// <summary>
            /// 微信用户标识
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public char[] OpenID;
            /// <summary>
            /// 支付宝用户标识
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AlipayID;
            /// <summary>
            /// 微信子Openid
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public char[] SubOpenID;
            /// <summary>
            /// 服务商标识
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] WXOrgCode;
            /// <summary>
            /// 支付系统商户标识
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            /// <summary>
            /// 收银员
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        };
        #endregion


        /// <summary>
        /// Maps the caller's transaction type to the one-letter code CallMeth switches on. For
        /// example, Pay becomes "C", which CallMeth sends as native type "05" for a card or "46"
        /// for a QR code. Cancel and Return map to "D" and "R", but CallMeth handles those two
        /// identically: the age of the original sale, not this choice, decides whether a cancel or
        /// a return is reported.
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
                // Mapped to "A", which CallMeth sends as native type "09" and reports back as a
                // Query.
                case TransType.SignIn:
                    return CallMeth(input, "A");//工行POS没有签到功能
                // Both print requests share "P", native type "13", which sends ReferenceNo when
                // one is given.
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    // Settlement uses the digit "0", which CallMeth sends as native type "15".
                    return CallMeth(input, "0");
                case TransType.PrintLast:
                    return CallMeth(input, "P");


                // Unmapped types get a BankParm holding only this message and never reach the
                // terminal.
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        ///转化字符数组
        private char[] fun(int len, string str)
        {
            // PadRight only lengthens: a shorter string gets trailing spaces up to exactly len
            // characters, so fun(8, "1234") gives "1234" followed by four spaces. A longer string
            // comes back at its own length, so callers cut values that may exceed the field, as
            // the reprint reference is cut to 8.
            return str.PadRight(len, ' ').ToCharArray();

        }
        /// <summary>
        /// Builds the native request for one transaction, calls the terminal and converts the
        /// reply. Validation failures return early with Response still 0; most set a message, but
        /// the QR-cancel dialog checks show a MessageBox and return with no MessageText. Only a
        /// reply code of "00" sets Response to 1. On the payment-choice dialog path, the input's
        /// PayCode is overwritten, and the caller sees that change.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm outBank = new BankParm();

            MIS_POS_STR str_input = new MIS_POS_STR();

            MIS_POS_RESTR strrstbnh = new MIS_POS_RESTR();


            // 0 marks failure, and every early return below relies on this default.
            outBank.Response = 0;

            string ls_amount = string.Empty;

            // Pads the trimmed PosID and OperID to exactly 20 characters. A trimmed value longer
            // than 20 gives Space a negative count, so PadLeft throws ArgumentOutOfRangeException
            // outside the try block and the exception reaches the caller.
            string ls_platId = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);

            string ls_operId = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);

            // These ids are set before the switch, so they go with every transaction type.
            str_input.platId = new char[20];
            str_input.platId = fun(20, ls_platId);
            str_input.operId = new char[20];
            str_input.operId = fun(20, ls_operId);
            // Receipt text is expected at this fixed path after the call. It is deleted before the
            // call and returned as PrintFile on success, so the caller does not pick up an earlier
            // transaction's receipt.
            string filename = @"c:\gmc\ICBCPRTTKT.txt";


            string trno, payType, strCode, orderNo, OperID;
            // autoFlag records how a payment was made and becomes the fourth Memo part: "01" card,
            // "02" Alipay, "03" WeChat, "04" UnionPay QR, "05" any other code. Other transaction
            // types keep "00", so the Memo written after a successful cancel or return carries
            // "00" in that place.
            string autoFlag = "00";
            trno = "";
            switch (ls_transType)
            {
                case "C":
                    outBank.TransType = TransType.Pay;
                    // Amount in cents, left-padded with zeros to 12 digits: 12.34 gives 1234, then
                    // "000000001234". Convert.ToInt32 rounds a fractional cent to the nearest
                    // whole number. An amount above 21,474,836.47 overflows Int32 and throws
                    // before the try block.
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    str_input.TransType = fun(2, "05");
                    str_input.TransAmount = fun(12, ls_amount);
                    payType = "银联卡";
                    // With AutoFlag "2" the cashier first picks the payment method in a dialog;
                    // inside case "C" the ls_transType test always holds.
                    if (ls_transType == "C" && input.AutoFlag == "2")
                    {
                        FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C");
                        // ShowDialog blocks until the dialog closes, and bankNo and QrCode are
                        // read before Dispose.
                        frm.ShowDialog();
                        payType = frm.bankNo;
                        //如果payType为空说明没有选择交易类型
                        if (string.IsNullOrEmpty(payType))
                        {
                            frm.Dispose();
                            outBank.MessageText = "收银员取消交易!";
                            return outBank;
                        }
                        // Choosing a bank card clears PayCode so the card branch below runs. Any
                        // other choice takes the QR code read by the dialog.
                        if (payType == "银行卡")
                        {
                            payType = "银联卡";
                            input.PayCode = "";
                        }
                        else
                        {
                            input.PayCode = frm.QrCode;
                        }
                        frm.Dispose();
                    }

                    // An empty PayCode means a card payment with native type "05". Otherwise
                    // PayCode is the scanned customer code: it goes into QRCardNO padded to 50
                    // characters, and the category string from Util.confirmPayType is compared
                    // against three names to set autoFlag.
                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        autoFlag = "01";
                        str_input.TransType = fun(2, "05");
                    }
                    else
                    {
                        autoFlag = "02";
                        trno = input.PayCode;
                        // As with PosID, a trimmed code longer than 50 characters gives Space a
                        // negative count and throws.
                        str_input.QRCardNO = fun(50, trno.Trim() + Space(50 - trno.Trim().Length));
                        str_input.TransType = fun(2, "46");//46二维码消费 05银行卡消费
                        strCode = Util.confirmPayType(input.PayCode);
                        if (strCode == "支付宝")
                        {
                            autoFlag = "02";
                        }
                        else if (strCode == "微信")
                        {
                            autoFlag = "03";
                        }
                        else if (strCode == "银联码")
                        {
                            autoFlag = "04";
                        }
                        else
                        {
                            autoFlag = "05";
                        }
                    }
                    break;
                case "D":
                case "R":
                    int rs;
                    // Cancel and return share this path. The native type depends on how the
                    // original sale was paid, read from the Memo this method returned for it. The
                    // reported type depends on the sale's age.
                    outBank.TransType = TransType.Cancel;                   
                    DateTime ns=DateTime.Now.Date;
                    DateTime os = input.OperDate.Date;

                    // Whole days between the sale date and today, both taken at midnight: a sale
                    // from today gives 0 and one from yesterday gives 1. A future OperDate gives a
                    // negative number.
                    rs = (ns-os).Days;
                   
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // Memo must hold at least four '/'-separated parts, in the layout this method
                    // writes on success: reference/date/terminal/autoFlag/999. A memo with fewer
                    // parts is rejected with an error message.
                    string[] memo = input.Memo.Split('/');
                    if (memo.Length < 4)
                    {
                        outBank.MessageText = "请确认您是否输入有误!";
                        return outBank;
                    }
                    // The fourth Memo part is the autoFlag saved at payment time. "02" to "05"
                    // mark a QR sale; "01" or any other value is treated as a card sale.
                    orderNo = memo[3].Trim();
                    if (orderNo == "02" || orderNo == "03" || orderNo == "04" || orderNo == "05")
                    {
                        // A QR cancel needs the customer's code and the order number, which the
                        // cashier enters in this dialog as a single string.
                        dotNetPOS.FrmBankchooseretinput029 frmban = new FrmBankchooseretinput029();
                        frmban.ShowDialog();
                        string str = frmban.retinfo;
                        frmban.Dispose();
                        if (string.IsNullOrEmpty(str))
                        {
                            // An empty entry aborts with a message box, leaving outBank with
                            // Response 0 and no MessageText.
                            MessageBox.Show("二维码信息为空,不能退货！");
                            return outBank;
                        }
                        // The dialog text must be "code/order". Input without a '/' is rejected.
                        string[] strlist = str.Split('/');
                        if (strlist.Length < 2)
                        {
                            MessageBox.Show("请确认您是否输入有误!");
                            return outBank;
                        }
                        // The first part goes into QRCardNO and the second into QROrderNo; any
                        // parts after the second are ignored.
                        str_input.TransType = fun(2, "47");//二维码撤销 
                        str_input.QRCardNO = fun(50, strlist[0]);
                        str_input.QROrderNo = fun(50, strlist[1]);

                    }
                    else
                    {
                        // For a card sale the native type is "04", whether the sale is later
                        // reported as a cancel or a return.
                        str_input.TransType = fun(2, "04");//主扫，撤销   
                    }

                    // Same-day sale: reported as a cancel and sent with the original reference and
                    // date from Memo parts 0 and 1. The native TransType chosen above is not
                    // changed here or in the return branch.
                    if (rs >= 0 && rs < 1)
                    {
                        outBank.TransType = TransType.Cancel;
                        str_input.TransAmount = fun(12, ls_amount);
                        // An 8-character reference, a '/' and an 8-character date already make 17
                        // characters, so a Memo of 18 or fewer is rejected here. The split count
                        // is already guaranteed by the four-part check above.
                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 2)
                        {
                            str_input.ReferNo = fun(8, memo[0].ToString());
                            str_input.TransDate = fun(8, memo[1].ToString());
                        }
                        else
                        {
                            outBank.MessageText = "请确认您是否输入有误!";
                            return outBank;
                        }
                    }
                    else
                    {
                        // An older sale, or one with a future date, is reported as a return and
                        // also sends the original terminal id from Memo part 2.
                        outBank.TransType = TransType.Return;
                        str_input.TransAmount = fun(12, ls_amount);
                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 3)
                        {
                            str_input.ReferNo = fun(8, memo[0].ToString());
                            str_input.TransDate = fun(8, memo[1].ToString());
                            str_input.TerminalId = fun(15, memo[2].ToString());
                        }
                        else
                        {
                            outBank.MessageText = "请确认您是否输入有误!";
                            return outBank;
                        }
                    }
                    break;
                case "I":
                    outBank.TransType = TransType.Query;
                    // Query, settlement and print send only a native type (plus a reference for
                    // print) along with the platform and cashier ids.
                    str_input.TransType = fun(2, "10");
                    break;
                case "0":
                    outBank.TransType = TransType.Settle;
                    str_input.TransType = fun(2, "15");
                    break;
                case "P":
                    outBank.TransType = TransType.PrintLast;
                    str_input.TransType = fun(2, "13");
                    // A ReferenceNo shorter than 8 characters is sent padded with spaces. An empty
                    // one reprints without a reference.
                    if (input.ReferenceNo.Length > 0)
                    {
                        str_input.ReferNo = fun(8, input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0, 8) : input.ReferenceNo);
                    }
                    break;

                case "A":
                    outBank.TransType = TransType.Query;
                    // Sent as native type "09" but reported back as a Query, the same type a
                    // caller sees for "I".
                    str_input.TransType = fun(2, "09");
                    break;
                default:
                    outBank.MessageText = "没有此交易类型";
                    return outBank;
            }
            // Deleting the old receipt sits inside the try block, so a file that cannot be deleted
            // is reported like a failed connection and the terminal is not called.
            try
            {


                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }

                misposTrans(ref str_input, ref strrstbnh);

            }
            catch (Exception ex)
            {
                // Any exception here, including a missing library or entry point, returns this
                // message with Response 0.
                string strLog = "连接银联pos失败:" + ex.Message;
                outBank.MessageText = strLog;
                return outBank;
            }

            strCode = new string(strrstbnh.RspCode);
            strCode = strCode.TrimEnd('\0').Trim();

            string strLog1 = new string(strrstbnh.RspMessage);
            strLog1 = strLog1.TrimEnd('\0').Trim();
            GLog.WriteLog(strLog1.ToString());
            string strLog2 = new string(strrstbnh.CardNo);
            // The amount logged is the one sent, not one from the reply. For query, settlement and
            // print it was never set, and new string on a null array yields an empty string.
            string strLog3 = new string(str_input.TransAmount);
            string strLog4 = new string(strrstbnh.ReferNo);
            string strLog5 = new string(strrstbnh.TransDate);
            string strLog6 = new string(strrstbnh.TerminalId);
            string strLog7 = new string(strrstbnh.QROrderNo);
            strLog2 = strLog2.TrimEnd('\0').Trim();
            strLog3 = strLog3.TrimEnd('\0').Trim();
            // A reference shorter than 8 characters is padded with '0' on the right, so "1234"
            // becomes "12340000". The reference stored in Memo below follows the same rule.
            strLog4 = strLog4.TrimEnd('\0').Trim().PadRight(8, '0');
            strLog5 = strLog5.TrimEnd('\0').Trim();
            strLog6 = strLog6.TrimEnd('\0').Trim();
            strLog7 = strLog7.TrimEnd('\0');
            // Only the last four characters of the QR order number and of the card number reach
            // the log.
            strLog7 = GetLastStr(strLog7, 4);
            string maskedCard = "****" + GetLastStr(strLog2, 4);
            // Both branches write the same log line; success and failure are told apart only
            // further down.
            if (strCode == "00")
            {
                GLog.WriteLog(" 参数1：" + strCode + " 参数2：" + strLog1 + " 参数3：" + maskedCard + " 参数4：" + strLog3 + " 参数5：" + strLog4 + " 参数6：" + strLog5 + " 参数7：" + strLog6 + " 参数8：" + strLog7);

            }
            else
            {
                GLog.WriteLog(" 参数1：" + strCode + " 参数2：" + strLog1 + " 参数3：" + maskedCard + " 参数4：" + strLog3 + " 参数5：" + strLog4 + " 参数6：" + strLog5 + " 参数7：" + strLog6 + " 参数8：" + strLog7);
            }

            // returnbank.txt in the startup folder is replaced on every call that reaches the
            // terminal with the reply message followed by a fixed suffix.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", strLog1 + "----北京捷文科技建行测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", strLog1 + "----北京捷文科技建行测试日志");
            }
            if (strCode == "00")
            {
                // Only payments, cancels and returns pass card, reference and Memo data back to
                // the caller.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string cardNO = new string(strrstbnh.CardNo);
                    cardNO = cardNO.TrimEnd('\0').Trim();

                    string amount = new string(str_input.TransAmount);
                    amount = amount.TrimEnd('\0').Trim();
                    if (amount.Trim() == "")
                    {
                        amount = "000000000000";
                    }
                    // A reply with an empty card number returns a placeholder of nineteen nines,
                    // so CardNo is never empty on success.
                    if (cardNO.Trim() == "")
                    {
                        cardNO = "9999999999999999999";
                    }

                    string refer = new string(strrstbnh.ReferNo);
                    refer = refer.TrimEnd('\0').Trim().PadRight(8, '0');

                    string date = new string(strrstbnh.TransDate);
                    date = date.TrimEnd('\0').Trim();

                    string terid = new string(strrstbnh.TerminalId);
                    terid = terid.TrimEnd('\0').Trim();

                    outBank.Response = 1;
                    outBank.CardNo = cardNO;
                    // The amount returned is the caller's own Amount, not a value read from the
                    // reply.
                    outBank.Amount = input.Amount;
                    outBank.ReferenceNo = refer;
                    outBank.PrintFile = filename;
                    outBank.OperID = input.OperID;
                    outBank.OperName = input.OperName;
                    // Memo for a later cancel or return, in the form
                    // reference/date/terminal/autoFlag/999; for a WeChat payment the fourth part
                    // is "03". CallMeth reads parts 0 to 3 back by position, so this order must
                    // not change.
                    OperID = refer + "/" + date + "/" + terid + "/" + autoFlag + "/" + "999";
                    outBank.Memo = OperID;
                    outBank.MessageText = string.Empty;
                }
                else
                {
                    // Query, settlement, print and the "A" type report success with an empty card,
                    // reference and Memo and a zero amount, but still return the receipt path.
                    outBank.Response = 1;
                    outBank.CardNo = string.Empty;
                    outBank.Amount = 0;
                    outBank.ReferenceNo = string.Empty;
                    outBank.PrintFile = filename;
                    outBank.OperID = input.OperID;
                    outBank.OperName = input.OperName;
                    outBank.Memo = string.Empty;
                    outBank.MessageText = string.Empty;
                }

            }
            else
            {
                // The failure message joins the reply code and reply text with no separator
                // between them, and Response stays 0.
                outBank.MessageText = "交易失败，响应码：" + strCode + strLog1;
                return outBank;
            }
            return outBank;
        }

        /// <summary>
        /// 填充字符串
        /// </summary>
        /// <param name="count">空格数量</param>
        /// <returns>空格</returns>
        protected string Space(int count)
        {
            // Returns count spaces, or an empty string for 0. A negative count makes PadLeft throw
            // ArgumentOutOfRangeException.
            string result = string.Empty.PadLeft(count, ' ');

            return result;
        }

        /// <summary>
        /// 取字符串后几位数值
        /// </summary>
        /// <param name="str">需要截取的字符串</param>
        /// <param name="num">截取的长度</param>
        /// <returns>字符串</returns>
        protected string GetLastStr(string str, int num)
        {
            // A string longer than num yields its last num characters, so a 16-digit card number
            // with num 4 gives its final four digits. A string of num characters or fewer,
            // including an empty one, comes back unchanged, and a null str throws.
            int s = 0;
            if (str.Length > num)
            {
                s = str.Length - num;
                str = str.Substring(s, num);
            }
            return str;
        }
    }
}
