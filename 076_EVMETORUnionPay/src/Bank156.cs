/*
 * Runs payment transactions through two native entry points, one for QR-code payments and one for
 * card transactions, and turns their results into a BankParm. Request maps each supported
 * TransType to a one-letter code and passes it to CallMeth. CallMeth chooses the QR path ("01") or
 * the card path ("02"): for refunds it takes the last two characters of Memo, and otherwise it
 * shows a selection dialog. It then fills the matching fixed-layout input struct, deletes any old
 * print file, makes the native call and logs the data in and out. On success the returned Memo
 * holds what a later refund needs and ends with "01" or "02", so the refund takes the same path.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 工商银行扫码驱动
    /// </summary>
    public class Bank156 : BankBase
    {
        #region sx_buffer_input 第15~18，防止C#错误处理传入超出规定长度。
        /// <summary>
        /// Card-path input block, marshaled sequentially with each field as an inline char array of
        /// exactly SizeConst characters. CallMeth pads each value it sets to that width: for
        /// example the amount is written as 12 digits, the reference number is right-padded to 8,
        /// and the terminal id is right-padded to 15.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        /// <summary>
        /// 输入信息
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// 交易类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public char[] transType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public char[] funcid;
            /// <summary>
            /// 交易金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] transAmount;
            /// <summary>
            /// 小费金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] TipAmount;
            /// <summary>
            /// 交易日期 YYYYMMDD
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public char[] TransDate;
            /// <summary>
            ///商户系统跟踪号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public char[] MisTraceno;
            /// <summary>
            ///卡号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)] public char[] CardNo;
            /// <summary>
            ///有效期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public char[] ExpDate;
            /// <summary>
            ///二磁道
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)] public char[] track2;
            /// <summary>
            ///三磁道
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)] public char[] track3;
            /// <summary>
            ///参考序列号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public char[] ReferNo;
            /// <summary>
            ///授权号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public char[] AuthNo;
            /// <summary>
            ///多重应用
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] Multild;
            /// <summary>
            ///终端号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)] public char[] TerminalId;
            /// <summary>
            ///分期付款期数
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public char[] InstallmentTimes;
            /// <summary>
            ///预授权号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] PreInput;
            /// <summary>
            ///附加数据
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] AddDatas;
            /// <summary>
            /// 二维码支付客户账户信息
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)] public char[] QRCardNo;
            /// <summary>
            /// 二维码支付订单号/支付流水号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)] public char[] QROrderNo;

            /// <summary>
            /// Set only on the card path, from the TerminalId string that CallMeth builds from the
            /// POS id and right-pads to 20 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] platId;
            /// <summary>
            /// Set only on the card path, from the operId string that CallMeth builds from the
            /// operator id and right-pads to 20 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] operId;
        }
        #endregion

        #region sx_buffer_output
        /// <summary>
        /// Card-path output block, filled by misposTrans through the ref parameter. CallMeth reads
        /// RspCode, RspMessage, CardNo, ReferNo, transdate and TerminalId. Each one is turned into
        /// a string and then cut at trailing NULs and whitespace, because the fixed-width arrays
        /// come back padded.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        /// <summary>
        /// 输出信息
        /// </summary>
        public struct MIS_POS_RESTR
        {
            /// <summary>
            /// 交易类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public char[] TransType;
            /// <summary>
            /// 卡号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)] public char[] CardNo;
            /// <summary>
            /// 交易金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] Amount;
            /// <summary>
            /// 小费金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] TipAmount;
            /// <summary>
            /// 交易时间 HHMMSS
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public char[] transTime;
            /// <summary>
            /// 交易日期 YYYYMMDD
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public char[] transdate;
            /// <summary>
            /// 卡有效期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public char[] ExpDate;
            /// <summary>
            /// 二磁道
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)] public char[] track2;
            /// <summary>
            /// 三磁道
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)] public char[] track3;
            /// <summary>
            /// 参考序列号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public char[] ReferNo;
            /// <summary>
            /// 授权号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public char[] AuthNo;
            /// <summary>
            /// 返回码
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public char[] RspCode;
            /// <summary>
            /// 终端号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)] public char[] TerminalId;
            /// <summary>
            /// 商户号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] MerchantId;
            /// <summary>
            /// 银联商户号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)] public char[] YLMerchantId;
            /// <summary>
            /// 分期付款期数
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public char[] InstallmentTimes;
            /// <summary>
            /// TC值
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] TCData;
            /// <summary>
            /// 英文商户名
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)] public char[] MerchantNameEng;
            /// <summary>
            /// 中文商户名
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)] public char[] MerchantNameChs;
            /// <summary>
            /// 终端跟踪号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public char[] TerminalTraceNo;
            /// <summary>
            /// 终端批次号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public char[] TerminalBatchNo;
            /// <summary>
            /// IC卡序列号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public char[] IcCardId;
            /// <summary>
            /// 银行名称
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] BankName;
            /// <summary>
            /// 交易名称
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] TransName;
            /// <summary>
            /// 卡类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] CardType;
            /// <summary>
            /// EMV交易信息
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)] public char[] TotalInfo;
            /// <summary>
            /// 返回信息 
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)] public char[] RspMessage;
            /// <summary>
            /// 备注 
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)] public char[] Remark;
            /// <summary>
            /// wTrace
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)] public char[] WTrace;
            /// <summary>
            /// PBOC的AID值，测试用
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)] public char[] AIDDAT;
            /// <summary>
            /// 卡系统标签，测试用
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] APPLBL;
            /// <summary>
            /// 应用名称，测试用
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] APPNAM;
            /// <summary>
            /// 商户单号，测试用
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] ElecTotal;
            /// <summary>
            /// 结算总金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] SettleAmount;
            /// <summary>
            /// 二维码支付客户账户信息
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)] public char[] QRCardNo;
            /// <summary>
            /// 二维码支付备注，表示支付通道+订单号+被扫支付或者计划取消    
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)] public char[] QRMemo;
            /// <summary>
            /// 系统id
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] platId;
            /// <summary>
            /// 操作员号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] operId;

        }
        #endregion

        #region 扫码支付输入
        /// <summary>
        /// 扫码支付输入信息
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct QRCODE_IN
        {
            /// <summary>
            /// 交易类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)] public string transtype;
            /// <summary>
            /// 二维码
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)] public string qr_code;
            /// <summary>
            /// 商户订单号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)] public string out_trade_no;
            /// <summary>
            /// Not set by CallMeth on input. The order_id of the output struct is the one that
            /// becomes ReferenceNo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)] public string order_id;
            /// <summary>
            /// 订单金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)] public string order_amt;
            /// <summary>
            /// Filled only for a QR refund, with a 20-character timestamp built the same way as a
            /// payment's out_trade_no. ByValTStr with SizeConst 51 carries up to 50 characters plus
            /// the terminating NUL.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)] public string reject_no;
            /// <summary>
            /// 商户号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string mer_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)] public string store_code;
            /// <summary>
            /// 交易日期 YYYYMMDD
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)] public string trade_date;
            /// <summary>
            /// 交易时间 HHMMSS
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)] public string trade_time;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)] public string cust_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)] public string Attach;
            /// <summary>
            /// 系统id
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)] public string platId;
            /// <summary>
            /// 操作员号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)] public string operId;
        }
        #endregion

        #region 扫码支付输出
        /// <summary>
        /// 扫码支付输出信息
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct QRCODE_OUT
        {
            /// <summary>
            /// 交易类型
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)] public string transtype;
            /// <summary>
            /// 返回码
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)] public string return_code;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)] public string error_code;
            /// <summary>
            /// 返回信息
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 101)] public string error_msg;
            /// <summary>
            /// 商户号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string mer_id;
            /// <summary>
            /// 卡号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)] public string card_no;
            /// <summary>
            /// 交易金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)] public string total_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)] public string point_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)] public string ecoupon_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)] public string mer_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)] public string coupon_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)] public string bank_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)] public string payment_amt;
            /// <summary>
            /// 商户订单号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)] public string out_trade_no;
            /// <summary>
            /// 订单编号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)] public string order_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)] public string pay_time;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)] public string rejectNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)] public string cust_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)] public string total_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)] public string reject_mer_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)] public string reject_bank_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)] public string reject_total_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)] public string bank_name;
            /// <summary>
            /// 支付渠道
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)] public string channel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)] public string Attach;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)] public string tp_cust_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)] public string trx_ser_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 301)] public string qrcode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 301)] public string TotalInfo;
            /// <summary>
            /// 系统id
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)] public string platId;
            /// <summary>
            /// 操作员号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)] public string operId;
        }
        #endregion

        #region 接口1、调用POS kernel.dll，交易处理
        /// <summary>
        /// 接口说明：聚合静态二维码和银行卡支付统一支付接口
        /// 接口参数：
        /// 传入：
        //交易类型(不变)
        //形态(1AC录入，2IC卡插入联机交易，3IC卡剥卡离线交易，4IC卡剥卡联机交易)
        //交易类型(01-支付 02-查询 05-退款)
        //人民币金额(2位小数)
        //小费金额(2位小数)
        //交易日期
        //商户系统跟踪号(留给被扫的参考序号，在部分被扫摄像头里面会显示)
        //卡号(快付通卡号，银联卡支付，ic卡)
        //金额有效期
        //二磁道
        //三磁道
        //主账号序列号///////////////////////ic卡用 系统的tc值 不是键盘输入的
        //授权码  输入的密码 密码使用3DES key明文传输
        //个数
        //终端号
        //分期付款 期数
        //调用方法详见示例代码
        /// </summary>
        /// <returns></returns>
        [DllImport("C:\\QrCode\\QrCodeClient.dll", EntryPoint = "QrCodeTranMain", CharSet = CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern uint QrCodeTranMain(ref QRCODE_IN str_input, ref QRCODE_OUT str_output);
        #endregion

        #region 接口1、调用POS kernel.dll，交易处理
        /// <summary>
        /// 接口说明：聚合静态二维码和银行卡支付统一支付接口
        /// 接口参数：
        /// 传入：
        //交易类型(不变)
        //形态(1AC录入，2IC卡插入联机交易，3IC卡剥卡离线交易，4IC卡剥卡联机交易)
        //交易类型(01-支付 02-查询 05-退款)
        //人民币金额(2位小数)
        //小费金额(2位小数)
        //交易日期
        //商户系统跟踪号(留给被扫的参考序号，在部分被扫摄像头里面会显示)
        //卡号(快付通卡号，银联卡支付，ic卡)
        //金额有效期
        //二磁道
        //三磁道
        //主账号序列号///////////////////////ic卡用 系统的tc值 不是键盘输入的
        //授权码  输入的密码 密码使用3DES key明文传输
        //个数
        //终端号
        //分期付款 期数
        //调用方法详见示例代码
        /// </summary>
        /// <returns></returns>
        [DllImport("C:\\gmc\\KeeperClient.dll", EntryPoint = "misposTrans", CharSet = CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);
        #endregion

        /// <summary>
        /// Sets the identity values the base class exposes for this driver. No native call happens
        /// here, so neither DLL is loaded until the first transaction reaches CallMeth.
        /// </summary>
        public Bank156()
        {
            this.BankCode = "156";
            this.BankName = "工银二维码聚合支付";
            this.NeedRefNo = false;

        }

        /// <summary>
        /// 所有交易统一调用此方法，输入交易和金额信息，返回统一的BankParm信息
        /// </summary>
        /// <param name="input">统一的接口参数信息</param>
        /// <returns>统一的接口返回信息</returns>
        public override BankParm Request(BankParm input)
        {
            // Each supported TransType becomes a one-letter code for CallMeth. CallMeth also
            // accepts "D", which Request never sends.
            switch (input.TransType)
            {
                case TransType.Pay:
                    //被扫	DEPSalePay			
                    //主扫	INESalecapture			
                    return CallMeth(input, "C");
                // Return and Cancel share the "R" code. Whether the card side treats it as a
                // cancel or a return is decided later from the age of OperDate.
                case TransType.Return:
                case TransType.Cancel:
                    //被扫	DEPCancel（计划取消）	201	-	收银员自定义原交易订单号或者单号
                    //主扫	INEcancelpay（支付撤销）		DEPPosrefund	221
                    return CallMeth(input, "R");
                case TransType.Query:
                    //被扫	DEPQuery				
                    //主扫	INEQuery			
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                // PrintLast and PrintTheTrans share "P". Both send the same card reprint request,
                // with the optional reference number taken from ReferenceNo.
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                // For an unsupported type only MessageText is set, and no native call is made.
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// 调用接口方法
        /// </summary>
        /// <param name="input">输入信息</param>
        /// <param name="ls_transType">交易类型</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Defaults to the card-path receipt file. The QR branches replace it, and the chosen
            // file is the one deleted before the call and reported in rsp.PrintFile.
            string PrintFile = "C:\\gmc\\ICBCPRTTKT.txt";//打印文件
            // The single result object. Every early return and the final return hand back this
            // instance, filled in only as far as the code got.
            BankParm rsp = new BankParm();
            #region sx_buffer_input
            UInt32 RtnValue = 0;//函数定义返回值
            // Both input structs are always created, but only the one that matches pay_state is
            // passed to a native call.
            QRCODE_IN sx_buffer_inputQrCode = new QRCODE_IN();//输入结构体(扫一扫支付)
            MIS_POS_STR sx_buffer_inputCard = new MIS_POS_STR();//输入结构体（银行卡支付）                    
            MIS_POS_RESTR sx_buffer_outputCard = new MIS_POS_RESTR();//输出结构体
            #endregion

            #region 区分是工行支付还是直接调用银行卡

            // "00" means no path chosen yet. Only "01" (QR) and "02" (card) lead to a native call
            // further down.
            string pay_state = "00";//00判断二维码支付还是pos办法
            // Refunds do not ask the cashier. They reuse the path recorded at payment time: both
            // success memos end in "/01" or "/02", so the last two characters select the path. For
            // example, "xx/ORDER1/01" gives "01".
            if (ls_transType == "D" || ls_transType == "R")
            {
                ///此种情况根据Memo中最后两位确认接口调用方式，标识为“D|R”时
                pay_state = GetLastStr(input.Memo, 2);
                if (pay_state == "01")
                {
                    //打印文件
                    PrintFile = "C:\\QrCode\\QrPay.txt";

                }
                else if (pay_state == "02")
                {
                    //打印文件
                    PrintFile = "C:\\gmc\\ICBCPRTTKT.txt";
                }
            }
            else
            {
                ///此种情况弹框提示选择交易信息返回“01|02”
                FrmBankchoose156 ls_c = new FrmBankchoose156();
                // ShowDialog blocks until the form closes. bankNo and QrCode are read after it
                // closes and before Dispose, so the choice survives disposal of the form.
                ls_c.ShowDialog();
                string bankNostr = ls_c.bankNo;
                string QrCodestr = ls_c.QrCode;
                ls_c.Dispose();
                // An empty selection means the dialog was closed without a choice. The method
                // returns a message with no native call.
                if (string.IsNullOrEmpty(bankNostr))
                {
                    rsp.MessageText = "收银员取消交易!";
                    return rsp;
                }
                // The dialog label decides the path. The scanned code text goes straight into
                // qr_code, where ByValTStr allows up to 50 characters.
                if (bankNostr == "被扫")
                {
                    pay_state = "01";//二维码支付
                    sx_buffer_inputQrCode.qr_code = QrCodestr;
                    //打印文件
                    PrintFile = "C:\\QrCode\\QrPay.txt";
                }
                else if (bankNostr == "银行卡")
                {
                    // Any label other than the two compared here leaves pay_state at "00", so no
                    // native call is made.
                    pay_state = "02";//借贷记卡
                    //打印文件
                    PrintFile = "C:\\gmc\\ICBCPRTTKT.txt";
                }
            }
            #endregion
            string Amount = string.Empty;
            // Built from the trimmed POS id and sent only on the card path, as platId.
            string TerminalId = input.PosID.Trim() + input.PosID.Trim().PadLeft(20);
            string operId = input.OperID.Trim() + input.OperID.Trim().PadLeft(20);
            if (pay_state == "02")
            {
                // Starts the card path as a failure, so an early return or a non-"00" response
                // code reports Response 0 unless success overwrites it.
                rsp.Response = 0;
                sx_buffer_inputCard.platId = new char[20];
                sx_buffer_inputCard.platId = TerminalId.PadRight(20, ' ').ToCharArray();
                sx_buffer_inputCard.operId = new char[20];
                sx_buffer_inputCard.operId = operId.PadRight(20, ' ').ToCharArray();
            }
            #region  赋值
            #region
            string curDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string curTime = curDate + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            #endregion
            string TerminalTraceNo = "".PadRight(12, '0');
            // Fills the input struct for the chosen code and sets rsp.TransType. The native call
            // itself comes after the switch, based on pay_state.
            switch (ls_transType)
            {
                case "C":
                    if (pay_state == "01")
                    {
                        #region QR代码转成数组赋值(扫一扫支付)
                        // QR payment request. The transtype string fits the 3-character ByValTStr
                        // field, which holds two characters plus a NUL.
                        sx_buffer_inputQrCode.transtype = "01";//交易类型
                        rsp.TransType = TransType.Pay;
                        // The amount is sent in minor units, left-padded to 12 digits. For
                        // example, 12.34 becomes 1234 and then "000000001234".
                        sx_buffer_inputQrCode.order_amt = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0');
                        sx_buffer_inputQrCode.platId = input.PosID.PadRight(20, ' ');
                        sx_buffer_inputQrCode.operId = input.OperID.PadRight(20, ' ');
                        // Merchant order number made of "yyyyMMddHH" followed by "HHmmssffff", so
                        // the hour appears twice and the result is 20 characters. A refund later
                        // sends this value back as out_trade_no, taken from Memo.
                        sx_buffer_inputQrCode.out_trade_no = DateTime.Now.ToString("yyyyMMddHH") + DateTime.Now.ToString("HHmmssffff");
                        rsp.TransType = TransType.Pay;
                        #endregion
                    }
                    else if (pay_state == "02")
                    {
                        rsp.TransType = TransType.Pay;
                        // Same 12-digit minor-unit amount as on the QR path. It is read back from
                        // transAmount after a successful call to fill rsp.Amount.
                        Amount = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0');
                        // A 2-character code, which matches the transType field width of 2.
                        sx_buffer_inputCard.transType = "05".ToCharArray();//交易类型
                        sx_buffer_inputCard.transAmount = Amount.ToCharArray();
                    }
                    break;
                // "D" and "R" both come here with pay_state already taken from the tail of Memo.
                case "D":
                case "R":
                    if (pay_state == "01")
                    {
                        #region  主扫 反扫                            
                        // An empty Memo cannot identify the original QR order, so the refund stops
                        // before any native call.
                        if (input.Memo.Length > 0)
                        {
                            // Expects the memo written on a successful QR payment,
                            // "channel/out_trade_no/01", so split[1] is the original merchant
                            // order number.
                            string[] split = input.Memo.Split(new Char[] { '/' });
                            if (split.Length > 1)
                            {
                                // QR refund request. It carries a new reject_no, the refund amount
                                // and the original order number.
                                sx_buffer_inputQrCode.transtype = "03";//交易类型
                                sx_buffer_inputQrCode.reject_no = DateTime.Now.ToString("yyyyMMddHH") + DateTime.Now.ToString("HHmmssffff");
                                // The refund amount comes from the current input.Amount, converted
                                // the same way as a payment: for example, 5.00 becomes
                                // "000000000500".
                                sx_buffer_inputQrCode.order_amt = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0');
                                sx_buffer_inputQrCode.out_trade_no = split[1];//订单号                        
                                sx_buffer_inputQrCode.platId = input.PosID.PadRight(20, ' ');
                                sx_buffer_inputQrCode.operId = input.OperID.PadRight(20, ' ');
                                rsp.TransType = TransType.Cancel;
                            }
                            else
                            {
                                // A memo without a '/' has no order number to refund against, so
                                // the method returns with a failure message.
                                rsp.Response = 0;
                                rsp.MessageText = "Memo信息有误";
                                return rsp;
                            }
                        }
                        else
                        {
                            // Same failure result for an empty memo as for one without a
                            // separator.
                            rsp.Response = 0;
                            rsp.MessageText = "Memo信息有误";
                            return rsp;
                        }
                        #endregion
                    }
                    else if (pay_state == "02")
                    {
                        #region 刷卡
                        rsp.TransType = TransType.Cancel;
                        // Compares calendar dates only, using Date on both sides, so the time of
                        // day does not affect the choice between cancel and return.
                        DateTime now_date = DateTime.Now.Date;
                        DateTime input_date = input.OperDate.Date;
                        curDate = input_date.Year.ToString() + input_date.Month.ToString().PadLeft(2, '0') + input_date.Day.ToString().PadLeft(2, '0');
                        curTime = curDate + input_date.Hour.ToString().PadLeft(2, '0') + input_date.Minute.ToString().PadLeft(2, '0') + input_date.Second.ToString().PadLeft(2, '0');
                        // TimeSpan.Days of today minus the original date. A payment made earlier
                        // today gives 0, yesterday gives 1, and a future OperDate gives a negative
                        // value.
                        TimeSpan ts3 = now_date - input_date;
                        int day = ts3.Days;
                        Amount = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0');
                        // Only a same-day original (day 0) is labelled Cancel. Every other value,
                        // including a negative one, goes to the Return branch.
                        if (day >= 0 && day < 1)
                        {
                            rsp.TransType = TransType.Cancel;
                            // Both branches send the same 2-character code and the same 12-digit
                            // amount. They differ in the result label and in whether TerminalId is
                            // sent.
                            sx_buffer_inputCard.transType = "04".ToCharArray();
                            sx_buffer_inputCard.transAmount = Amount.ToCharArray();
                            if (input.Memo.Length > 0)
                            {
                                string[] split = input.Memo.Split(new Char[] { '/' });
                                //直接赋值给ReferNo和TransDate就行了
                                sx_buffer_inputCard.ReferNo = split[0].ToString().PadRight(8, ' ').ToCharArray();
                                sx_buffer_inputCard.TransDate = split[1].ToString().PadRight(8, ' ').ToCharArray();
                            }
                            else
                            {
                                // With no memo there is no reference or date to send, so the
                                // method returns without calling the terminal.
                                rsp.MessageText = "请确认您是否输入有误!";
                                return rsp;
                            }
                        }
                        else
                        {
                            // Original from another day. The result is labelled Return, and the
                            // original terminal id from the memo is also sent.
                            rsp.TransType = TransType.Return;
                            sx_buffer_inputCard.transType = "04".ToCharArray();
                            sx_buffer_inputCard.transAmount = Amount.ToCharArray();
                            if (input.Memo.Length > 0)
                            {
                                string[] split = input.Memo.Split(new Char[] { '/' });
                                sx_buffer_inputCard.ReferNo = split[0].ToString().PadRight(8, ' ').ToCharArray();
                                sx_buffer_inputCard.TransDate = split[1].ToString().PadRight(8, ' ').ToCharArray();
                                // The third memo part is the terminal id reported by the original
                                // transaction, right-padded to the 15-character field.
                                sx_buffer_inputCard.TerminalId = split[2].ToString().PadRight(15, ' ').ToCharArray();
                            }
                            else
                            {
                                // Same early exit as the same-day branch when Memo is empty.
                                rsp.MessageText = "请确认您是否输入有误!";
                                return rsp;
                            }
                        }
                        #endregion
                    }
                    break;
                case "I":
                    #region 主扫 被扫
                    #region QR代码转成数组赋值(扫一扫查询) 
                    // Only the card struct receives a code here. If the cashier picked the QR
                    // path, the QR input carries just the scanned code and no transtype.
                    rsp.TransType = TransType.Query;

                    sx_buffer_inputCard.transType = "10".ToCharArray();
                    #endregion
                    break;
                #endregion
                case "0":
                    #region 主扫 被扫
                    #region QR代码转成数组赋值(日结)
                    rsp.TransType = TransType.Settle;

                    // Settlement fills only the card struct's 2-character transType. The path
                    // still follows the cashier's dialog choice.
                    sx_buffer_inputCard.transType = "15".ToCharArray();
                    #endregion
                    break;
                #endregion
                case "P":
                    #region 主扫 被扫
                    #region QR代码转成数组赋值(日志打印)
                    rsp.TransType = TransType.PrintLast;
                    sx_buffer_inputCard.transType = "13".ToCharArray();
                    // An optional reference for the reprint. A longer value is cut to 8 characters
                    // and a shorter one is space-padded: "123456789" becomes "12345678", and
                    // "1234" becomes "1234" plus four spaces.
                    if (input.ReferenceNo.Length > 0)
                    {
                        string ls_referNo = input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0, 8) : input.ReferenceNo;
                        sx_buffer_inputCard.ReferNo = ls_referNo.PadRight(8, ' ').ToCharArray();
                    }
                    #endregion
                    break;
                #endregion
                case "A":
                    #region 签约 
                    // Sign-in sends only its 2-character code on the card struct.
                    rsp.TransType = TransType.SignIn;
                    sx_buffer_inputCard.transType = "09".ToCharArray();
                    #endregion
                    break;
                // Request never sends an unlisted code, so this is reached only by a direct caller
                // of CallMeth.
                default:
                    rsp.MessageText = "没有此交易类型";
                    return rsp;

            }
            #endregion            
            // If pay_state is neither "01" nor "02", for example when a refund memo ends in other
            // characters or the dialog returns another label, neither block runs and rsp is
            // returned as built so far.
            if (pay_state == "01")
            {
                #region 扫码支付
                QRCODE_OUT sx_buffer_outputQrCode = new QRCODE_OUT();//输出结构体（扫一扫支付）
                try
                {
                    #region 扫码支付
                    // Removes the QR receipt file left by an earlier transaction before the native
                    // call.
                    if (File.Exists(PrintFile))
                    {
                        File.Delete(PrintFile);
                    }
                    // Both structs are logged, the input before and the output after the native
                    // call.
                    GLog.GetTData(sx_buffer_inputQrCode, "扫码支付传入数据:");
                    // Both structs are passed by ref, so the QR output fields are read back into
                    // sx_buffer_outputQrCode once the call returns.
                    RtnValue = QrCodeTranMain(ref sx_buffer_inputQrCode, ref sx_buffer_outputQrCode);
                    GLog.GetTData(sx_buffer_outputQrCode, "扫码支付传出数据:");
                    #endregion
                }
                catch (Exception ex)
                {
                    // An exception from loading or calling the DLL ends the transaction with only
                    // a message, and Response is not set on this path.
                    GLog.WriteLog("银联接口异常，" + ex.Message);
                    rsp.MessageText = "银联接口异常，" + ex.Message;
                    return rsp;
                }
                // Success is decided only by return_code "00". Any other code reports error_msg
                // with Response 0.
                if (sx_buffer_outputQrCode.return_code.Trim() == "00")
                {
                    //赋值出来，供外部调用
                    GLog.WriteLog("扫码支付交易成功！");
                    // Payment and refund results carry card, amount and order details. Query,
                    // settlement, print and sign-in results get placeholder values instead.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        //赋值出来，供外部调用
                        string CardNo = sx_buffer_outputQrCode.card_no;
                        GLog.WriteLog("返回的卡号为:" + CardNo);
                        // A blank card number is replaced by nineteen 9s, so rsp.CardNo is never
                        // empty on this path.
                        if (CardNo.Trim().Length == 0)
                        {
                            GLog.WriteLog("卡号为空，设置默认卡号");
                            CardNo = "9999999999999999999";
                        }
                        // A trimmed card number of 20 or more characters keeps only its first 20.
                        if (CardNo.Trim().Length >= 20)
                        {
                            GLog.WriteLog("卡号大于20位，截取前20位！");
                            CardNo = CardNo.Trim().Substring(0, 20);

                        }
                        // Total amount in minor units, converted to a decimal amount below.
                        string ls_Amount = sx_buffer_outputQrCode.total_amt.Trim();
                        // The bank-side order number becomes rsp.ReferenceNo.
                        string ls_ReferNo = sx_buffer_outputQrCode.order_id.Trim();             //订单编号 
                        string outtrade = sx_buffer_outputQrCode.out_trade_no.Trim();
                        string cl_bankname = sx_buffer_outputQrCode.channel.Trim();
                        GLog.WriteLog("返回的支付类型：" + cl_bankname);
                        // Maps the channel code to a display name, a UnionPayType and a payname.
                        // An unlisted code keeps its raw text as the name and leaves payway and
                        // payname unchanged.
                        switch (cl_bankname)
                        {
                            case "91":
                                cl_bankname = "微信";
                                rsp.payway = UnionPayType.YL3;
                                rsp.payname = "银联|微信";
                                break;
                            case "92":
                                cl_bankname = "支付宝";
                                rsp.payway = UnionPayType.YL2;
                                rsp.payname = "银联|支付宝";
                                break;
                            case "93":
                                cl_bankname = "银联二维码";
                                rsp.payway = UnionPayType.YL4;
                                rsp.payname = "银联|银联码";
                                break;
                            case "99":
                                cl_bankname = "工银二维码";
                                rsp.payway = UnionPayType.YL5;
                                rsp.payname = "银联|工银二维码";
                                break;
                            default:
                                break;
                        }
                        // Memo layout "channel/out_trade_no/01". A later refund reads split[1] as
                        // the order number and the last two characters as the path. For example,
                        // "name/2024...1234/01" gives the order number and the path "01".
                        string ls_memo = cl_bankname + "/" + outtrade.Trim() + "/" + pay_state;//①、支付渠道：②、订单号：③、支付类型：01是被扫，02是刷卡
                        rsp.Response = 1;
                        rsp.CardNo = CardNo.Trim();
                        rsp.MerchantNo = sx_buffer_outputQrCode.mer_id.Trim(); //商户号
                        // Converts minor units back to an amount with two decimals: "000000001234"
                        // becomes 1234 / 100, which is 12.34.
                        rsp.Amount = Math.Round(Convert.ToDecimal(ls_Amount.Trim()) / 100, 2, MidpointRounding.AwayFromZero);
                        rsp.ReferenceNo = ls_ReferNo.Trim();//订单编号
                        // OperDate is copied from the input, and a later refund's OperDate is
                        // compared with today on the card path.
                        rsp.OperDate = input.OperDate;
                        rsp.PrintFile = PrintFile;
                        rsp.OperID = input.OperID;
                        rsp.OperName = input.OperName;
                        rsp.Memo = ls_memo;
                        rsp.MessageText = "";
                    }
                    else
                    {
                        //赋值出来，供外部调用
                        string CardNo = "9999999999999999999";
                        // A successful non-payment QR operation still reports Response 1, with a
                        // placeholder card number, zero amount and empty reference.
                        rsp.Response = 1;
                        rsp.CardNo = CardNo;
                        rsp.Amount = 0;
                        rsp.ReferenceNo = "";
                        rsp.PrintFile = PrintFile;
                        rsp.OperID = input.OperID;
                        rsp.OperName = input.OperName;
                        rsp.Memo = "";
                        rsp.MessageText = "";
                    }
                }
                else
                {
                    // The message comes from the native error_msg field, trimmed of padding.
                    rsp.Response = 0;
                    rsp.MessageText = sx_buffer_outputQrCode.error_msg.Trim().Trim();
                }
                #endregion
            }
            else if (pay_state == "02")
            {
                try
                {
                    #region 刷卡
                    // Deletes the card receipt file from an earlier transaction before calling the
                    // terminal.
                    if (File.Exists(PrintFile))
                    {
                        File.Delete(PrintFile);
                    }
                    GLog.GetTData(sx_buffer_inputCard, "银行卡支付传入数据:");
                    // Both structs go by ref, so the char arrays of the output struct hold the
                    // terminal's reply after the call.
                    RtnValue = misposTrans(ref sx_buffer_inputCard, ref sx_buffer_outputCard);
                    GLog.GetTData(sx_buffer_outputCard, "银行卡支付传出数据:");
                    #endregion
                }
                catch (Exception ex)
                {
                    // A load or call failure returns with Response still 0, as set at the start of
                    // the card path.
                    string mes = "连接银联pos失败:" + ex.Message;
                    rsp.MessageText = mes;
                    return rsp;
                }

                // Fixed-width char arrays are cut at trailing NULs and spaces before use. For a
                // null array, new string returns an empty string.
                string RspMessage = new string(sx_buffer_outputCard.RspMessage).TrimEnd('\0').Trim();
                GLog.WriteLog(RspMessage.ToString());
                string RspCode = new string(sx_buffer_outputCard.RspCode).TrimEnd('\0').Trim();
                // Only response code "00" counts as success on the card path.
                if (RspCode == "00")
                {
                    GLog.WriteLog("银行卡支付成功！");

                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        //赋值出来，供外部调用
                        string CardNo = new string(sx_buffer_outputCard.CardNo).TrimEnd('\0').Trim();
                        // The amount reported back is the one that was sent in transAmount, not
                        // one read from the terminal output.
                        string ls_amount = new string(sx_buffer_inputCard.transAmount).TrimEnd('\0').Trim();
                        if (ls_amount.Trim() == "")
                        {
                            // An empty amount, for example when transAmount was never set, becomes
                            // twelve zeros, which gives 0.00.
                            ls_amount = "000000000000";
                        }
                        // The reference is right-padded with '0' to 8 characters: "1234" becomes
                        // "12340000". This value is stored in both ReferenceNo and Memo.
                        string ReferNo = new string(sx_buffer_outputCard.ReferNo).TrimEnd('\0').Trim().PadRight(8, '0');
                        string transdate = new string(sx_buffer_outputCard.transdate).TrimEnd('\0').Trim();
                        string ls_TerminalId = new string(sx_buffer_outputCard.TerminalId).TrimEnd('\0').Trim();
                        decimal outPamont = 0;
                        // Twelve digits in minor units divided by 100: "000000001234" becomes
                        // 12.34. Dividing a whole number by 100 already gives two decimals, so the
                        // rounding leaves the value unchanged.
                        outPamont = Math.Round(Convert.ToDecimal(ls_amount) / 100, 2);
                        // Memo layout "ReferNo/transdate/TerminalId/02". A later refund reads
                        // split[0], split[1] and, for a return, split[2], and the last two
                        // characters select the card path.
                        string ls_refer_trace = ReferNo + "/" + transdate + "/" + ls_TerminalId + "/" + pay_state;//①、参考号：②、交易日期：YYYYMMDD③、终端号：④、支付类型：01是被扫，02是刷卡
                        rsp.Response = 1;
                        rsp.CardNo = CardNo;  //卡号
                        rsp.Amount = outPamont; //金额
                        rsp.ReferenceNo = ReferNo;//ReferNo
                        rsp.PrintFile = PrintFile;
                        rsp.OperID = input.OperID;
                        rsp.OperName = input.OperName;
                        rsp.Memo = ls_refer_trace;
                        rsp.MessageText = "";
                    }
                    else
                    {
                        // Non-payment card operations report an empty card number, while the QR
                        // path uses nineteen 9s in the same case.
                        string CardNo = "";
                        //赋值出来，供外部调用
                        rsp.Response = 1;
                        rsp.CardNo = CardNo;
                        rsp.Amount = 0;
                        rsp.ReferenceNo = "";
                        rsp.PrintFile = PrintFile;
                        rsp.OperID = input.OperID;
                        rsp.OperName = input.OperName;
                        rsp.Memo = "";
                        rsp.MessageText = "";
                    }
                }
                else
                {
                    // A non-"00" code is reported with both the code and the terminal's message.
                    // Response stays 0.
                    rsp.MessageText = "交易失败，响应码：" + RspCode + RspMessage;
                }
            }
            // Logs the final result on every path that reaches the end, whether success or a
            // failure code.
            GLog.GetTData(rsp, "[接口调用到此结束]返回产品数据:");
            return rsp;
        }

        /// <summary>
        /// 截取后面str的num位
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="num">截取个数</param>
        /// <returns>返回str字符串后面的num位</returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters when str is longer than num, otherwise str
            // unchanged. For example, ("ab/01", 2) gives "01", and ("01", 2) gives "01". A null
            // str throws on .Length.
            int ls_count = 0;
            if (str.Length > num)
            {
                ls_count = str.Length - num;
                // Substring(start, num) with start = Length − num always ends at the last
                // character: for a length of 10 and num 2 it takes characters 8 and 9.
                str = str.Substring(ls_count, num);
            }
            return str;
        }
    }
}
