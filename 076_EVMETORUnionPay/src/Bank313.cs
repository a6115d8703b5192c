/*
 * Drives a scan-payment box through a native SDK library for payment and refund, returning the
 * outcome as a BankParm. Request maps each transaction type to a one-letter code, and CallMeth
 * does the work for that code. CallMeth first makes sure the box was initialised once, with the
 * state kept in banksetup.ini. It then builds a unique external order number, calls the SDK, and
 * falls back to an order query when a payment call does not return 0. A successful payment stores
 * "payType/orderNumber" in Memo, and a later refund splits Memo to find the original order.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;




namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Each call reads and writes the shared "info" section of banksetup.ini next to the
    /// executable, so the once-only initialisation persists across runs.
    /// </summary>
    public class Bank313 : BankBase
    {

        /// <summary>
        /// All five imports bind to the same native library at a fixed absolute path, and
        /// StringBuilder arguments act as caller-allocated output buffers that the library fills.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\EPay_SDK\\FTDaZhangGui.dll")]
        private static extern int FT_Init();

        [System.Runtime.InteropServices.DllImport("C:\\EPay_SDK\\FTDaZhangGui.dll")]
        private static extern int FT_GetDeviceSN(StringBuilder DeviceSN);

        /// <summary>
        /// Takes the timeout, the amount text and the external order number, and fills the order,
        /// bank-order, card, merchant, time, pay-way, coupon and error buffers; CallMeth treats a
        /// return of 0 as success.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\EPay_SDK\\FTDaZhangGui.dll")]
        private static extern int FT_DealEx(int nOutTime, StringBuilder sAmount, bool bUseOutOrder, StringBuilder sOrderNum, StringBuilder sBankOrder, StringBuilder sCardNum, StringBuilder sMerchantID, StringBuilder sPayTime, StringBuilder sPayWay, StringBuilder sCouponAmout, StringBuilder sLastErrMsg);

        [System.Runtime.InteropServices.DllImport("C:\\EPay_SDK\\FTDaZhangGui.dll")]
        private static extern int FT_Refund(StringBuilder sOrderNum,StringBuilder sAmount, StringBuilder sLastErrMsg);

        /// <summary>
        /// Looks up an order by its external number without an error-message buffer, so after a
        /// failed query the reported message is whatever the earlier call left in its error buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\EPay_SDK\\FTDaZhangGui.dll")]
        private static extern int FT_QueryEx(StringBuilder sOrderNum, StringBuilder sBankOrder, StringBuilder sCardNum, StringBuilder sMerchantID, StringBuilder sPayTime, StringBuilder sPayWay);
        
        #region 构造函数
        /// <summary>
        /// Fixes the identity this adapter reports through BankBase; NeedRefNo stays false because
        /// refunds find the original order through Memo, not a reference number.
        /// </summary>
        public Bank313()
        {
            this.BankCode = "313";
            this.BankName = "大掌柜农行MIS";

            this.NeedRefNo = false;
        }
        #endregion
        #region 接口，将最高级别的接口定义到bankbase
        /// <summary>
        /// Both print types share code "P", and Cancel and Return are handled alike by CallMeth; an
        /// unmapped type returns a fresh BankParm carrying only a message.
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
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        #endregion
        #region CallMeth
        /// <summary>
        /// Response starts at 0 and becomes Success only when the SDK result i ends as 0; every
        /// early return leaves it at 0 with MessageText set.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            output.Response = 0;
            // Space throws when given a negative count, so a trimmed PosID longer than 8
            // characters raises an exception here, before the try block.
            string ls_posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);            //终端号
            string ls_operid = input.OperID.Trim() + Space(0);                            //操作员号
            string ls_PrintData="";
            // i starts nonzero, so only a native call that actually returns 0 can produce success.
            int i = 100;

            #region 扫码盒初始化
            // The flag defaults to "0" when the key is missing; it is written as "1" only after
            // FT_Init returns 0, so a failed initialisation is retried on the next call.
            string Init = BankIniFileHelper.GetLocalSysParam("info", "Init", "0", Application.StartupPath + @"\banksetup.ini");
            if (Init == "0")
            {
                int iret = FT_Init();
                if (iret != 0)
                {
                    output.MessageText = $"银联接口初始化失败|{getmsginfo(iret)}";
                    return output;
                }
                BankIniFileHelper.SetLocalSysParam("info", "Init", "1", Application.StartupPath + @"\banksetup.ini");
            }
            #endregion
            // The timeout defaults to 120 and must parse as an integer; this conversion runs
            // outside the try block.
            int nOutTime =Convert.ToInt32( BankIniFileHelper.GetLocalSysParam("info", "nOutTime", "120", Application.StartupPath + @"\banksetup.ini"));
            StringBuilder sAmount128 = new StringBuilder(32);//交易金额
            // Two fixed decimals, for example 12.5 becomes "12.50".
            sAmount128.Append(input.Amount.ToString("F2"));
            StringBuilder orderNo = new StringBuilder(128);//外部订单号
            StringBuilder iDeviceSN = new StringBuilder();
            int ret1 = FT_GetDeviceSN(iDeviceSN);
            string deviceSn = iDeviceSN.ToString();
            // The call is rejected only when the return code is nonzero and the serial is also
            // empty; a nonzero code with a usable serial still proceeds.
            if (ret1 != 0&&string.IsNullOrEmpty(deviceSn))
            {
                output.MessageText = "获取扫码盒子设备编号失败！";
                return output;
            }

            string clientOrderNo = string.Empty;
            Random r = new Random();
            // Appends one random digit per pass, each from 0 to 8, until there are six.
            while (clientOrderNo.Length < 6)
            {
                 clientOrderNo += r.Next(9);
            }
            DateTime now = DateTime.Now;
            string outOrderNo= now.ToString("yyyyMMddHHmmss");
            // The order number joins the device serial, the trimmed operator ID, a 14-digit
            // second-resolution timestamp and the six random digits, so two payments from one box
            // and operator within the same second differ only by the random suffix.
            string orderNum = deviceSn + ls_operid + outOrderNo+clientOrderNo;
            orderNo.Append($"{orderNum}");//外部订单号（或者单号或者流水号）,请保证唯一性,微信支付宝必须2分钟之内唯一,必填.
            StringBuilder sOrderNum128 = new StringBuilder(128);//订单号
            StringBuilder sBankOrder128 = new StringBuilder(128);//交易订单号
            StringBuilder sMerchantID32 = new StringBuilder(32);//交易商户号
            StringBuilder sSsPayTime = new StringBuilder(32);//交易时间
            StringBuilder sPayWay4 = new StringBuilder(4);//支付方式   1：微信支付2：支付宝支付3：掌银支付4：优惠券支付
            StringBuilder sCouponAmout32 = new StringBuilder(32);//优惠券金额
            StringBuilder sLastErrMsg1024 = new StringBuilder(1024);//返回消息
            try
            {             

                switch (ls_transType)
                {

                    case "C":
                        output.TransType = TransType.Pay;                        

                        GLog.WriteLog($"消费外部订单号：{orderNum}");
                        i = FT_DealEx(nOutTime, sAmount128, true, orderNo, sOrderNum128, sBankOrder128, sMerchantID32, sSsPayTime, sPayWay4, sCouponAmout32, sLastErrMsg1024);
                        GLog.WriteLog($"消费返回信息：{i}|{sOrderNum128}|{sBankOrder128}|{sMerchantID32}|{sSsPayTime}|{sPayWay4}|{sCouponAmout32}|{sLastErrMsg1024}");

                        break;

                    case "D":
                    case "R":
                        output.TransType = TransType.Cancel;
                        //判断是不是日结前交易
                        var now1 = DateTime.Now.Date;
                        var tranDate = input.OperDate.Date;

                        // Memo must be the "payType/orderNumber" text written on a successful
                        // payment; a Memo without '/' throws IndexOutOfRangeException here, which
                        // the catch turns into a connection-failure message.
                        string[] Outorderno = input.Memo.Split('/');
                        orderNo = new StringBuilder(128);//外部订单号
                        orderNo.Append($"{Outorderno[1]}");
                        // orderNum is replaced by the original order so that the success branch
                        // records the refunded order in Memo.
                        orderNum = Outorderno[1].ToString() ;
                        GLog.WriteLog($"退款外部订单号：{orderNo}");
         
                        // FT_Refund fills only the error buffer, so sOrderNum128 and sPayWay4
                        // remain empty after a refund.
                        i = FT_Refund(orderNo, sAmount128, sLastErrMsg1024);
                        GLog.WriteLog($"退款返回信息：{i}|{sLastErrMsg1024}");
                        break;

                    // Query, settle, print and sign-in make no native call, so i keeps its initial
                    // value of 100.
                    case "I":

                        output.TransType = TransType.Query;

                        break;
                    case "0"://结算

                        output.TransType = TransType.Settle;
                        break;
                    case "P":
                        output.TransType = TransType.PrintLast;

                        break;
                    case "A":
                        output.TransType = TransType.SignIn;

                        break;
                    default:
                        output.MessageText = "没有此交易类型";
                        return output;
                }

                // A payment that did not return 0 is re-checked by order number, and the query's
                // return code replaces i, so a payment the box completed but reported badly can
                // still end as success.
                if (i != 0 && ls_transType == "C")
                {
                    GLog.WriteLog($"查询外部订单号：{orderNo}");
                    i = FT_QueryEx(orderNo, sOrderNum128, sBankOrder128, sMerchantID32, sSsPayTime, sPayWay4);
                    GLog.WriteLog($"查询返回信息：{i}|{sOrderNum128}|{sBankOrder128}|{sMerchantID32}|{sSsPayTime}|{sPayWay4}");
                }



            }

            catch (Exception ex)
            {
                // Exceptions from the SDK calls or from parsing Memo end here with Response still
                // 0.
                string msg = "连接银联pos失败:" + ex.Message;
                output.MessageText = msg;
                return output;
            }
            if (i == 0)
            {
                if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R"))
                {
                    // No card number is available from a scan payment, so a fixed 20-digit
                    // placeholder is reported.
                    string lsCardNo = "99999999999999999999";

                    string payType = string.Empty; ;
                    // A refund leaves the pay-way buffer empty, so it always falls to the default
                    // label.
                    switch (sPayWay4.ToString().Trim())
                    {
                        case "1": payType = "微信"; break;
                        case "2": payType = "支付宝"; break;
                        case "3": payType = "掌银"; break;
                        case "4": payType = "优惠券"; break;
                        default:
                            payType = "其它扫码"; break;
                    }

                    output.Response = (int)TransResult.Success;

                    output.CardNo = lsCardNo;
                    output.Amount = input.Amount;
                    //313返回终端号定制 微信支付宝
                    if(string.IsNullOrEmpty(sOrderNum128.ToString()))
                        output.ReferenceNo = outOrderNo;
                    else
                        output.ReferenceNo = sOrderNum128.ToString();
                    output.PrintFile = ls_PrintData;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    // Keeps the "payType/orderNumber" form that the refund branch splits on '/'
                    // and reads at index 1.
                    var memo = $"{payType}/{orderNum}";
                    output.Memo = memo;
                    output.MessageText = "";
                    output.OperDate = DateTime.Now;
                }
                else
                {
                    // Non-money transactions report success with amounts and identifiers cleared.
                    output.Response = (int)TransResult.Success;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = ls_PrintData;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                output.MessageText = $"交易失败，响应信息：{i}|{sLastErrMsg1024}";
            }
            return output;
        }
        #endregion

        #region 扫码返回值

        /// <summary>
        /// Only -2 and -3 have specific texts; every other code, including 0, maps to the generic
        /// message.
        /// </summary>
        public static string getmsginfo(int li_ret)
        {

            string ls_msg = "";
            switch (li_ret)
            {
                case -2:
                    ls_msg = "加载底层库失败";
                    break;
                case -3:
                    ls_msg = "加载底层库接口失败";
                    break;
                default:
                    ls_msg = "其它错误"; break;

            }
            return ls_msg;


        }

        #endregion
        #region 空白区域
        protected string Space(int count)
        {
            // Builds a string of count spaces; count 0 gives an empty string and a negative count
            // throws ArgumentOutOfRangeException.
            return string.Empty.PadLeft(count, ' ');
        }
        #endregion

        //扫码一侧 易条码
        public class Payinfo
        {
            public string packageName { get; set; }
            public string entranceName { get; set; }
            public datainfo data { get; set; }
            public class datainfo
            {
                public string transName { get; set; }
                public string barcodeType { get; set; }
                public string amount { get; set; }
                public string orderNoSFT { get; set; }
                public string oldTraceNo { get; set; }
                public string oldReferenceNo { get; set; }
                public string appId { get; set; }
            }
        }

        //易条码返回
        public class retinfo
        {

            public int resultCode { get; set; }
            public string resultMsg { get; set; }
            public retdatainfo data { get; set; }
            public int tranResultCode { get; set; }
            public class retdatainfo
            {
                public string amount { get; set; }
                public string authNo { get; set; }
                public string cardNo { get; set; }
                public string terminalId { get; set; }
                public string traceNo { get; set; }
                public string batchNo { get; set; }
                public string merchantId { get; set; }
                public string referenceNo { get; set; }
                public string date { get; set; }
                public string time { get; set; }
                public string type { get; set; }
                public string merchantName { get; set; }
                public string transId { get; set; }
            }
        }
    }
}
