/*
 * Adapts Yunjing QR payments to the BankBase_Ex request/callback pattern for pay, query, refund
 * and cancel. Request_Ex takes the scanned code from AutoParam and rejects codes that
 * Util.confirmPayType cannot classify. A memo marker can turn the request into a query. It then
 * stamps a generated flow number and hands the request to the matching PayOperation YUNJING call,
 * with PayCallBack as the completion hook. The request object is kept in both outParam and
 * input_out. PayCallBack reads it to build a new BankParm, can write an error log, and passes the
 * reply to the caller's delegate saved in CallBackHandle.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 云景支付接口
    /// </summary>
    public class OtherBank009 : BankBase_Ex
    {
        //交易回调函数
        private AutoQRAct2 CallBackHandle;
        /// <summary>
        /// Once a request is dispatched this holds the same object as input_out; PayCallBack copies
        /// the amount, flow number and operator from it.
        /// </summary>
        private BankParm outParam = new BankParm();
        /// <summary>
        /// Name of the QR channel detected in Request_Ex, kept for the result memo; it is empty
        /// when the request has no pay code.
        /// </summary>
        string payWay = string.Empty;
        public OtherBank009()
        {
            this.BankName = "云景支付";
        }
        /// <summary>
        /// The current request. PayCallBack checks its TransType to decide on logging, and it can
        /// overwrite this Memo with the channel reply before logging.
        /// </summary>
        BankParm input_out = new BankParm();
        /// <summary>
        /// 附加接口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="act"></param>
        public override void Request_Ex(BankParm input, AutoQRAct2 act)
        {
            // The scanned code arrives in AutoParam. An empty code skips classification entirely,
            // and any transaction type then proceeds.
            input.PayCode = input.AutoParam;
            payWay = string.Empty;

            if (!string.IsNullOrEmpty(input.PayCode))
            {
                // Only the four recognized labels set payWay; a non-empty label outside them
                // passes the check below with payWay still empty.
                string payType = Util.confirmPayType(input.PayCode);
                if (payType == "支付宝")
                {
                    payWay = "支付宝";
                }
                else if (payType == "微信")
                {
                    payWay = "微信";
                }
                else if (payType == "银联码")
                {
                    payWay = "银联码";
                }
                else if (payType == "数字人民币")
                {
                    payWay = "数字人民币";
                }
                // An unclassifiable code is answered directly through act, and the method returns
                // before any payment call or change to CallBackHandle.
                if (string.IsNullOrEmpty(payType) || payType == "")
                {
                    BankParm out_Param = new BankParm();
                    out_Param.MessageText = "只支持微信支付宝银联数币二维码";
                    act.Invoke(out_Param);
                    return;
                }
            }

            // Memo must be non-null here. Any memo containing transType:M forces a query whatever
            // type was requested, and the memo is left as it is.
            if (input.Memo.Contains("transType:M"))
            {
                input.TransType = TransType.Query;
            }

            // Assigned after the query override, so the callback sees the effective transaction
            // type.
            input_out = input;
            switch (input.TransType)
            {
                //付款
                case TransType.Pay:
                    CallBackHandle = new AutoQRAct2(act.Invoke);

                    // The flow number is the 14-digit local timestamp plus ten random digits, 24
                    // characters, and it comes back later as ReferenceNo.
                    string FlowNo = string.Empty;
                    Random r = new Random();
                    while (FlowNo.Length < 10)
                    {
                        FlowNo += r.Next(9).ToString();
                    }
                    string FlowNo1 = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    string FlowNo2 = FlowNo1 + FlowNo;
                    input.FlowNo = FlowNo2;
                    // The memo sent to the channel starts with the flow number. An empty memo
                    // becomes just the flow number. Otherwise every PayRate: tag is removed, the
                    // rest is trimmed and appended, so "PayRate: 0.6" becomes the flow number plus
                    // "/0.6".
                    if (string.IsNullOrWhiteSpace(input.Memo))
                    {
                        input.Memo = FlowNo2;
                    }
                    else
                    {
                        if (input.Memo.Contains("PayRate:"))
                        {
                            input.Memo = input.Memo.Replace("PayRate:", "").Trim();

                        }

                        input.Memo = FlowNo2 + "/" + input.Memo;
                    }

                    outParam = input;
                    PayOperation.YUNJINGPay_ydpos(input, new Act(PayCallBack));
                    break;
                case TransType.Query:
                    CallBackHandle = new AutoQRAct2(act.Invoke);

                    // Queries get a fresh flow number of the same form but keep the incoming memo
                    // unchanged.
                    string FlowNo1q = string.Empty;
                    Random r1q = new Random();
                    while (FlowNo1q.Length < 10)
                    {
                        FlowNo1q += r1q.Next(9).ToString();
                    }
                    string FlowNo1w = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    string FlowNo2e = FlowNo1w + FlowNo1q;
                    input.FlowNo = FlowNo2e;
                    outParam = input;

                    PayOperation.YUNJINGQPay_ydpos(input, new Act(PayCallBack));
                    break;
                // Return and Cancel share the same preparation and go through YUNJINGRefund_ydpos.
                case TransType.Return:
                case TransType.Cancel:
                    CallBackHandle = new AutoQRAct2(act.Invoke);

                    string FlowNo3 = string.Empty;
                    Random r3 = new Random();
                    while (FlowNo3.Length < 10)
                    {
                        FlowNo3 += r3.Next(9).ToString();
                    }
                    string FlowNo4 = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    string FlowNo5 = FlowNo4 + FlowNo3;
                    input.FlowNo = FlowNo5;
                    outParam = input;

                    PayOperation.YUNJINGRefund_ydpos(input, new Act(PayCallBack));
                    break;


                default:
                    BankParm errParam = new BankParm();
                    errParam.MessageText = "没有此接口";
                    act.Invoke(errParam);
                    break;
            }

        }
        /// <summary>
        /// Maps the channel result. Code 0 is a failure reply carrying the channel message and code
        /// 1 is success. Code 2 is a failure and code 3 a customer cancel, and both set AutoParam
        /// to the code. Any other code is an unknown error with AutoParam "2".
        /// </summary>
        private void PayCallBack(int result, string msg)
        {
            // This local shadows the field, so this.outParam below is the stored request. Response
            // starts at 0, and the catch block only sets MessageText, so fields filled before an
            // exception remain.
            BankParm outParam = new BankParm();
            outParam.Response = 0;
            try
            {

                if (result == 0)
                {

                    outParam.Response = 0;
                    outParam.CardNo = string.Empty;
                    outParam.Amount = this.outParam.Amount;
                    outParam.ReferenceNo = string.IsNullOrEmpty(this.outParam.FlowNo) ? string.Empty : this.outParam.FlowNo;
                    outParam.OperID = this.outParam.OperID;
                    outParam.OperName = this.outParam.OperName;
                    outParam.Memo = string.Empty;
                    outParam.MessageText = msg;
                    outParam.AutoParam = "0";
                }
                else if (result == 1)
                {
                    //记日志之前 判断是否需要记录
                    if (input_out.TransType == TransType.Pay || input_out.TransType == TransType.Query)
                    {
                        // For pay and query, the channel message replaces the request memo, so the
                        // success log below records the channel reply instead of the flow-number
                        // memo.
                        input_out.Memo = msg;

                    }

                    string NeedQuery = "0";

                    // needquery is read from banksetquery.ini in the startup folder. If that file
                    // is missing it falls back to the application base directory, with "0" passed
                    // as the default.
                    string xifuPath = Application.StartupPath + @"\banksetquery.ini";
                    if (System.IO.File.Exists(xifuPath))
                    {
                        NeedQuery = BankIniFileHelper.GetLocalSysParam("info", "needquery", "0", Application.StartupPath + @"\banksetquery.ini");
                    }
                    else
                    {
                        NeedQuery = BankIniFileHelper.GetLocalSysParam("info", "needquery", "0", System.AppDomain.CurrentDomain.BaseDirectory + @"\banksetquery.ini");

                    }
                    // Successful payments are logged only when needquery is "1", and queries are
                    // never logged here. The amount is written with two decimals, so 12.5 becomes
                    // "12.50".
                    if (NeedQuery == "1" && input_out.TransType == TransType.Pay)
                    {
                        GLog.WriteLog_error_new_ydpos(input_out.FlowNo, input_out.PayCode, input_out.Memo, input_out.Amount.ToString("F2"));
                    }

                    string ii1 = SISString.TryStr(SISString.TryInt(this.outParam.Amount * 100));


                    outParam.Response = 1;
                    // A fixed 19-digit placeholder card number, used in both the success reply and
                    // the failure replies.
                    outParam.CardNo = "9999999999999999999";
                    outParam.Amount = this.outParam.Amount;
                    outParam.ReferenceNo = string.IsNullOrEmpty(this.outParam.FlowNo) ? string.Empty : this.outParam.FlowNo;
                    outParam.OperID = this.outParam.OperID;
                    outParam.OperName = this.outParam.OperName;
                    // The memo is the channel name, a slash and the channel message; payWay 微信 and
                    // message X give 微信/X, and an empty payWay leaves a leading slash.
                    outParam.Memo = payWay + "/" + msg;

                    outParam.MessageText = "付款成功！";
                    outParam.AutoParam = "1";
                }
                else if (result == 2 || result == 3)
                {
                    //记日志之前 判断是否需要记录
                    if (input_out.TransType == TransType.Pay)
                    {
                        // A failure message can carry a log memo after a pipe. For "timeout|abc"
                        // the memo abc is logged and timeout is shown. Without a pipe, the memo
                        // and message stay as they are. Any parts after the second are dropped.
                        string[] logmsg_out = msg.Split('|');

                        if (logmsg_out.Length>1)
                        {
                            msg = logmsg_out[0];

                            input_out.Memo = logmsg_out[1];
                        }

                        // Failed or cancelled payments are always logged, whatever needquery says.
                        GLog.WriteLog_error_new_ydpos(input_out.FlowNo, input_out.PayCode, input_out.Memo, input_out.Amount.ToString("F2"));

                    }

                    outParam.Response = 0;
                    outParam.CardNo = "9999999999999999999";
                    outParam.Amount = this.outParam.Amount;
                    outParam.ReferenceNo = string.IsNullOrEmpty(this.outParam.FlowNo) ? string.Empty : this.outParam.FlowNo;
                    outParam.OperID = this.outParam.OperID;
                    outParam.OperName = this.outParam.OperName;
                    outParam.Memo = payWay + "/" + msg;

                    // Code 2 shows the channel text, and code 3 shows a fixed customer-cancel
                    // message.
                    outParam.MessageText = result == 2 ? msg : "用户手动取消了付款！";
                    outParam.AutoParam = result.ToString();
                }
                else
                {
                    outParam.Response = 0;
                    outParam.CardNo = "88888888";
                    outParam.Amount = this.outParam.Amount;
                    outParam.ReferenceNo = string.IsNullOrEmpty(this.outParam.FlowNo) ? string.Empty : this.outParam.FlowNo;
                    outParam.OperID = this.outParam.OperID;
                    outParam.OperName = this.outParam.OperName;
                    // Unknown codes keep the raw message, without the payWay prefix used by the
                    // other branches.
                    outParam.Memo = msg;
                    outParam.MessageText = "未知异常！";
                    outParam.AutoParam = "2";
                }
            }
            catch (Exception ex)
            {
                outParam.MessageText = "银联接口异常，" + ex.Message;
            }
            // Runs after every branch and after a caught exception; it throws if no dispatched
            // request has set CallBackHandle.
            CallBackHandle(outParam);
        }
    }
}
