/*
 * Drives a payment terminal through a native POS proxy library. Request maps each TransType to a
 * one-letter code. CallMeth turns that code into a Payinfo request, sends it as JSON through
 * PosProxyDoTrade, parses the JSON reply into retinfo and fills a BankParm result. Each trade
 * first calls PosProxyUninit and then PosProxyInit. The failure, empty-reply and final return
 * paths after the trade call PosProxyUninit again. The package, entrance and app identifiers come
 * from bankinfos.ini beside the executable. The receipt file toprint.txt is deleted before each
 * trade and returned in PrintFile after a success.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using EVMETOR.UnionPay;
using System.Runtime.InteropServices;
using System.Web.Security;
using System.Drawing.Printing;
using TrustPayClient;
using System.Drawing.Imaging;
using TrustPay;
using BankUtil;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 盛付通
    /// </summary>
    public class Bank269 : BankBase
    {
        /// <summary>
        /// Sets the identity values BankBase exposes for this terminal, and clears NeedRefNo.
        /// </summary>
        public Bank269()
        {
            BankCode = "269";
            BankName = "盛付通";
            NeedRefNo = false;
        }

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// Reads Key from Section of the INI file at filepath into a 255-character buffer. A
        /// missing key returns the empty default. The count the API returns is discarded, so a
        /// longer value comes back cut to fit the buffer.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();

        }

        /// <summary>
        /// Native session calls. CallMeth treats a return of 0 as success and passes any other
        /// value to getmsginfo for its text.
        /// </summary>
        [DllImport("LandiPos.dll")]
        private static extern int PosProxyInit();
        [DllImport("LandiPos.dll")]
        private static extern int PosProxyUninit();
        [DllImport("LandiPos.dll")]
        private static extern int PosProxyDoTrade(StringBuilder strin, StringBuilder strout);

        /// <summary>
        /// Request payload. packageName and entranceName come from the INI file, and data carries
        /// the trade fields; CallMeth fills only the fields its trade code needs and leaves the
        /// rest null.
        /// </summary>
        public class Payinfo
        {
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

            public string packageName { get; set; }
            public string entranceName { get; set; }
            public datainfo data { get; set; }
        }

        /// <summary>
        /// Reply payload. A trade counts as successful only when both resultCode and tranResultCode
        /// are 0; data supplies the card number or transId for sales and refunds.
        /// </summary>
        public class retinfo
        {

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
            public int resultCode { get; set; }
            public string resultMsg { get; set; }
            public retdatainfo data { get; set; }
            public int tranResultCode { get; set; }

        }
        /// <summary>
        /// 请求接口对象
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // PrintLast and PrintTheTrans both map to "P". Any TransType not listed returns a new
            // BankParm carrying only a message, with no terminal call.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");//付款

                case TransType.Cancel:
                    return CallMeth(input, "D");

                case TransType.Return:
                    return CallMeth(input, "R");

                case TransType.Query:
                    return CallMeth(input, "I");

                case TransType.SignIn:
                    return CallMeth(input, "A");

                case TransType.PrintLast://补打小票
                case TransType.PrintTheTrans://补打小票
                    return CallMeth(input, "P");

                case TransType.Settle:
                    return CallMeth(input, "0");


                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// 调用盛付通POS接口进行交易
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response stays 0 (failure) on every early return; only the success branches set it
            // to 1.
            BankParm ret = new BankParm();
            ret.Response = 0;
            string str_input = string.Empty;
            string posID = "";
            string operID = "";
            // Pads the trimmed IDs to 8 characters with spaces, e.g. "12" becomes "12" plus six
            // spaces. An ID longer than 8 gives Space a negative count, and PadLeft then throws.
            posID = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            operID = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string print_path = "toprint.txt";

            #region 接口初始化
            string str_datetime = string.Empty;
            DateTime nowtime = System.DateTime.Now;
            // Builds a 14-digit yyyyMMddHHmmss stamp from the current time; the Cancel/Return
            // branch later rebuilds it from the original operation date.
            str_datetime = nowtime.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
            str_datetime = str_datetime + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');

            string str_JsonInput = "";
            // sbOutput starts as 1024 spaces, so it is a 1024-character buffer when
            // PosProxyDoTrade fills in the JSON reply.
            string str_JsonOutput = Util.Space(1024);
            StringBuilder sbOutput = new StringBuilder();
            sbOutput.Append(str_JsonOutput);

            PosProxyUninit();//调用接口之前需要先调用取消动态链接库资源的函数
            int li_ret = PosProxyInit();//初始化 

            // An initialisation failure returns at once with the mapped error text; nothing has
            // been sent to the terminal yet.
            if (li_ret != 0)
            {
                ret.MessageText = "银联接口初始化失败" + "|" + getmsginfo(li_ret);
                return ret;
            }
            Payinfo _posData = new Payinfo();
            // Each identifier falls back to the given default when the info section or key is
            // missing from bankinfos.ini.
            string packageName = BankIniFileHelper.GetLocalSysParam("info", "packageName", "com.shengpay.smartpos.shengpaysdk", Application.StartupPath + "\\bankinfos.ini");
            string entranceName = BankIniFileHelper.GetLocalSysParam("info", "entranceName", "com.shengpay.smartpos.shengpaysdk.activity.MainActivity", Application.StartupPath + "\\bankinfos.ini");
            string appId = BankIniFileHelper.GetLocalSysParam("info", "appId", "com.shengpay.smartpos.shengpaysdk", Application.StartupPath + "\\bankinfos.ini");
            _posData.packageName = packageName;
            _posData.entranceName = entranceName;
            _posData.data = new Payinfo.datainfo();
            _posData.data.appId = appId;

            // barcodeType "00" is kept only for query, settle, reprint and sign-in; those requests
            // leave data.barcodeType null.
            string barcodeType = "00";//默认银行卡
            string tranType = "";
            // For a sale the cashier picks the payment method in a dialog. An empty choice is
            // treated as a cancel and returns with Response 0.
            if (ls_transType == "C")
            {
                FrmBankchoose159 f = new FrmBankchoose159();
                f.ShowDialog();
                tranType = f.bankNo;
                if (string.IsNullOrEmpty(tranType))
                {
                    MessageBox.Show("未选择交易方式！");
                    return ret;
                }
            }
            // Cancel and Return take the method from input.Memo, which holds the payment label
            // written at sale time, e.g. "银行卡" for a card sale.
            if (ls_transType == "D" || ls_transType == "R" || ls_transType == "C")
            {
                if (ls_transType == "D" || ls_transType == "R")
                {
                    tranType = input.Memo;//退款时取原交易方式
                }
                // Only these two labels select card mode (local "01", request "0"). Any other
                // label, including a QR label stored in Memo such as "银联二维码", selects scan mode
                // (local "02", request "1").
                if (tranType == "01银联消费" || tranType == "银行卡")
                {
                    barcodeType = "01";
                    _posData.data.barcodeType = "0";
                }
                else
                {
                    barcodeType = "02";
                    _posData.data.barcodeType = "1";
                }
            }
            switch (ls_transType)
            {
                case "C"://消费
                    ret.TransType = TransType.Pay;
                    //消费金额
                    int intAmount = Convert.ToInt32(input.Amount * 100);//精确小数点后两位
                    str_input = intAmount.ToString().PadLeft(12, '0');
                    _posData.data.transName = "0";
                    _posData.data.amount = str_input;
                    break;
                case "D":
                case "R":
                    ret.TransType = TransType.Cancel;
                    // Compares whole calendar days between today and the original operation date.
                    // A difference of exactly 0 reports Cancel; any other difference, including a
                    // future date, reports Return. The request sends transName "2" in both cases.
                    DateTime dt_today11 = System.DateTime.Now.Date; //当前日期
                    DateTime dt_origdate11 = input.OperDate.Date; //之前的日期
                    int result11 = (dt_today11 - dt_origdate11).Days;
                    str_datetime = dt_origdate11.Year.ToString() + dt_origdate11.Month.ToString().PadLeft(2, '0') + dt_origdate11.Day.ToString().PadLeft(2, '0');
                    string str_optime11 = dt_origdate11.Month.ToString().PadLeft(2, '0') + dt_origdate11.Day.ToString().PadLeft(2, '0');
                    str_datetime = str_datetime + dt_origdate11.Hour.ToString().PadLeft(2, '0') + dt_origdate11.Minute.ToString().PadLeft(2, '0') + dt_origdate11.Second.ToString().PadLeft(2, '0');
                    int i_datediff11 = result11;
                    str_input = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    if (i_datediff11 >= 0 && i_datediff11 <= 0)//当天调用撤销
                    {
                        ret.TransType = TransType.Cancel;
                        _posData.data.transName = "2";
                    }
                    else//隔日调用退货
                    {
                        ret.TransType = TransType.Return;
                        _posData.data.transName = "2";
                    }
                    break;
                case "I": // 查询
                    ret.TransType = TransType.Query;
                    _posData.data.transName = "6";
                    break;
                case "0"://结算
                    ret.TransType = TransType.Settle;
                    _posData.data.transName = "4";
                    break;
                case "P"://补打最近一笔小票
                    ret.TransType = TransType.PrintLast;
                    _posData.data.transName = "19";//交易类型码 =019	
                    // Uses the caller's ReferenceNo as the original trace number, zero-padded to 6
                    // digits, e.g. "123" becomes "000123".
                    _posData.data.oldTraceNo = input.ReferenceNo.ToString().PadLeft(6, '0');//原主机流水号 member（M）
                    break;
                case "A"://签到
                    ret.TransType = TransType.SignIn;
                    _posData.data.transName = "5";//签到 = 005
                    break;
                default:
                    ret.MessageText = "没有此交易类型";
                    return ret;
            }
            #endregion

            try
            {
                #region 接口
                // Serialising and logging happen inside the try block, so a serialiser exception
                // is also reported as a connection failure.
                str_JsonInput = HttpClient.SerializeObject_new(_posData);
                GLog.WriteLog("接口传入" + str_JsonInput);
                str_JsonOutput = "";
                // Removes any receipt left from an earlier trade before this one runs, so the
                // PrintFile returned afterwards refers to this trade's output.
                if (File.Exists(print_path)) //删除小票
                {
                    File.Delete(print_path);
                }
                StringBuilder sbInput2 = new StringBuilder(str_JsonInput);
                // A nonzero return releases the library and reports the mapped error, without
                // reading the output buffer.
                li_ret = PosProxyDoTrade(sbInput2, sbOutput);


                if (li_ret != 0)
                {
                    PosProxyUninit();
                    ret.MessageText = getmsginfo(li_ret);
                    GLog.WriteLog("接口返回" + ret.MessageText);
                    return ret;
                }
                str_JsonOutput = sbOutput.ToString();
                GLog.WriteLog("接口返回" + str_JsonOutput);

            }
            catch (Exception ex)
            {
                // Any exception from the file delete, serialisation or native call releases the
                // library and returns the exception text.
                string ls_msg = "连接银联pos失败:" + ex.Message;
                ret.MessageText = ls_msg;
                PosProxyUninit();
                return ret;
            }
            #endregion
            // Rejects a reply of zero length before it is deserialised.
            if (str_JsonOutput.Length < 1)
            {
                ret.MessageText = "返回的长度为0";
                PosProxyUninit();
                return ret;
            }
            retinfo retData = HttpClient.DeserializeObject<retinfo>(str_JsonOutput);
            int resultCode = retData.resultCode;
            int tranResultCode = retData.tranResultCode;
            string respone_message = retData.resultMsg.Trim();

            // For sales, cancels and returns, the result's Memo is the payment label that a later
            // refund reads back as its tranType.
            if (resultCode == 0 && tranResultCode == 0)
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {

                    string tranInflag = tranType;
                    string transId = "";
                    string pay = "";
                    string Amt = "9999999999999999999";
                    string cardNo = "99999999999999999999";
                    string voucher = "1";
                    ret.Response = 1; //交易成功
                    pay = "银行卡";
                    retinfo.retdatainfo _retdata = new retinfo.retdatainfo();
                    _retdata = retData.data;
                    // Card mode reports the reply's card number. Scan mode keeps the default card
                    // number and maps transId to a label; any unrecognised transId becomes "其它扫码".
                    if (barcodeType == "01")
                    {
                        pay = "银行卡";
                        cardNo = _retdata.cardNo.Trim();
                        // Keeps at most the first 19 characters of the card number, so a
                        // 21-character value is cut to 19.
                        if (cardNo.Length >= 19)
                        {
                            cardNo = cardNo.Substring(0, 19).Trim();
                        }
                    }
                    else
                    {
                        transId = retData.data.transId.Trim();
                        if (transId == "yinlian_purchase")
                        {
                            pay = "银联二维码";
                        }
                        else if (transId == "wx_purchase")
                        {
                            pay = "微信";
                        }
                        else if (transId == "zfb_purchase")
                        {
                            pay = "支付宝";
                        }
                        else
                        {
                            pay = "其它扫码";
                        }
                    }


                    // Amount echoes the caller's input, not the reply. ReferenceNo is always
                    // "123456", and OperDate is the moment of completion.
                    ret.CardNo = cardNo;
                    ret.Amount = input.Amount;
                    ret.ReferenceNo = "123456";
                    ret.PrintFile = print_path;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = pay;
                    ret.MessageText = "";
                    ret.OperDate = System.DateTime.Now;
                }
                else
                {
                    // Query, settle, reprint and sign-in report success with empty card, reference
                    // and memo fields and an amount of 0.
                    ret.Response = 1; //交易成功
                    ret.CardNo = "";
                    ret.Amount = 0;
                    ret.ReferenceNo = string.Empty;
                    ret.PrintFile = print_path;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = string.Empty;
                    ret.MessageText = "";
                }

            }
            else
            {
                // Any nonzero resultCode or tranResultCode ends here with Response 0 and the
                // trimmed resultMsg.
                ret.MessageText = "交易失败，响应信息：" + respone_message;
            }
            PosProxyUninit();
            return ret;
        }
        /// <summary>
        /// Maps the proxy's codes -1 through -14 to messages. Any other value, including 0 or a
        /// positive code, gets the same text as -11.
        /// </summary>
        public static string getmsginfo(int li_ret)
        {
            string msg = "";
            switch (li_ret)
            {
                case -1:
                    msg = "传入参数错误";
                    break;
                case -2:
                    msg = "打开串口错误";
                    break;
                case -3:
                    msg = "进程未启动";
                    break;
                case -4:
                    msg = "进程忙";
                    break;
                case -5:
                    msg = "超时";
                    break;
                case -6:
                    msg = "串口发送错误";
                    break;
                case -7:
                    msg = "串口接收错误";
                    break;
                case -8:
                    msg = "网络发送错误";
                    break;
                case -9:
                    msg = "网络接收错误";
                    break;
                case -10:
                    msg = "序号错误";
                    break;
                case -11:
                    msg = "其它错误";
                    break;
                case -12:
                    msg = "数据包错误,不够长等";
                    break;
                case -13:
                    msg = "配置文件读取错误";
                    break;
                case -14:
                    msg = "POS未就绪";
                    break;
                default:
                    msg = "其它错误";
                    break;
            }
            return msg;
        }

        /// <summary>
        /// 生成指定长度的空格字符串
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // A count of 0 returns an empty string; a negative count makes PadLeft throw
            // ArgumentOutOfRangeException.
            string allspace = string.Empty.PadLeft(count, ' ');
            return allspace;
        }

    }
}
