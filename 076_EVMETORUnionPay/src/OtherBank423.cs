/*
 * Adapts the CCB merchant-scan QR interface to the BankBase_Ex request/callback pattern for pay,
 * query, refund and cancel. Request_Ex takes the scanned code from AutoParam and rejects codes
 * that Util.confirmPayType cannot classify. A /transType:M memo marker switches the request to a
 * query. It then stamps a generated flow number and calls the matching PayOperation CCB method,
 * with PayCallBack as the completion hook. PayCallBack builds a new BankParm from the result code
 * and the stored request, and writes an error log for some pay outcomes. It then hands the reply
 * to the caller's delegate saved in CallBackHandle.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 建行被扫接口
    /// </summary>
    public class OtherBank423 : BankBase_Ex
    {
        //交易回调函数
        private AutoQRAct2 CallBackHandle;
        /// <summary>
        /// Once a request is dispatched this holds the same object as input_out; PayCallBack copies
        /// the amount, flow number and operator from it.
        /// </summary>
        private BankParm outParam = new BankParm();
        /// <summary>
        /// The channel name from confirmPayType, added to reply memos. It is empty when no code was
        /// sent or the label is not one of the four checked.
        /// </summary>
        string payWay = string.Empty;
        public OtherBank423()
        {
            this.BankName = "建行被扫接口";
        }
        /// <summary>
        /// The current request. PayCallBack checks its TransType to decide on logging and logs its
        /// FlowNo, PayCode and Memo.
        /// </summary>
        BankParm input_out = new BankParm();
        /// <summary>
        /// 附加接口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="act"></param>
        public override void Request_Ex(BankParm input, AutoQRAct2 act)
        {
            // An empty code skips classification. A non-empty code must map to a label, or the
            // request is rejected through act with no payment call.
            input.PayCode = input.AutoParam;
            payWay = string.Empty;

            if (!string.IsNullOrEmpty(input.PayCode))
            {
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
                if (string.IsNullOrEmpty(payType) || payType == "")
                {
                    BankParm out_Param = new BankParm();
                    out_Param.MessageText = "只支持微信支付宝银联数币二维码";
                    act.Invoke(out_Param);
                    return;
                }
            }

            // A /transType:M marker turns the request into a query and keeps only the memo text
            // before the first slash, so "ABC/transType:M" leaves "ABC". Memo must be non-null
            // here.
            if (input.Memo.Contains("/transType:M"))
            {
                input.TransType = TransType.Query;
                string[] splitMemo = input.Memo.Split('/');
                input.Memo = splitMemo[0];
            }

            // Assigned after the override, so the callback sees the query type.
            input_out = input;
            switch (input.TransType)
            {
                //付款
                case TransType.Pay:
                    CallBackHandle = new AutoQRAct2(act.Invoke);

                    // The flow number is the 14-digit local timestamp plus ten random digits, 24
                    // characters. For pay it also replaces the whole memo, so any incoming memo is
                    // discarded.
                    string FlowNo = string.Empty;
                    Random r = new Random();
                    while (FlowNo.Length < 10)
                    {
                        FlowNo += r.Next(9).ToString();
                    }

                    string FlowNo1 = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    string FlowNo2 = FlowNo1 + FlowNo;
                    input.FlowNo = FlowNo2;
                    input.Memo = FlowNo2;

                    input_out.FlowNo = FlowNo2;
                    input_out.Memo = FlowNo2;
                    
                    outParam = input;
                    PayOperation.CCBPay_ydpos(input, new Act(PayCallBack));
                    break;
                case TransType.Query:
                    CallBackHandle = new AutoQRAct2(act.Invoke);

                    // Queries get a fresh flow number of the same form and keep their memo.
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

                    PayOperation.CCBQPay_ydpos(input, new Act(PayCallBack));
                    break;
                // Return and Cancel share the same preparation and the same refund call.
                case TransType.Return:
                case TransType.Cancel:
                    CallBackHandle = new AutoQRAct2(act.Invoke);

                    string FlowNo3 = string.Empty;
                    Random r3 = new Random();
                    while (FlowNo3.Length < 10)
                    {
                        FlowNo3 += r3.Next(9).ToString();
                    }
                    string FlowNo5 = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    string FlowNo6 = FlowNo5 + FlowNo3;
                    input.FlowNo = FlowNo6;
                    outParam = input;

                    PayOperation.CCBRefund_ydpos(input, new Act(PayCallBack));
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
        /// 1 is success. Code 2 is a failure and code 3 a customer cancel, both with AutoParam set
        /// to the code. Anything else is an unknown error with AutoParam "2".
        /// </summary>
        private void PayCallBack(int result, string msg)
        {
            // This local shadows the field, so this.outParam below is the stored request. The
            // catch block only sets MessageText, so earlier fields stay in place.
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


                    string NeedQuery = "0";

                    // needquery comes from banksetquery.ini in the startup folder, or from the
                    // application base directory when that file is missing, with "0" passed as the
                    // default.
                    string xifuPath = Application.StartupPath + @"\banksetquery.ini";
                    if (System.IO.File.Exists(xifuPath))
                    {
                        NeedQuery = BankIniFileHelper.GetLocalSysParam("info", "needquery", "0", Application.StartupPath + @"\banksetquery.ini");
                    }
                    else
                    {
                        NeedQuery = BankIniFileHelper.GetLocalSysParam("info", "needquery", "0", System.AppDomain.CurrentDomain.BaseDirectory + @"\banksetquery.ini");

                    }
                    // Only successful payments are logged, and only when needquery is "1". The
                    // logged memo is the flow number set in Request_Ex, and the amount is written
                    // with two decimals.
                    if (NeedQuery == "1" && input_out.TransType == TransType.Pay)
                    {
                        GLog.WriteLog_error_new_ydpos(input_out.FlowNo, input_out.PayCode, input_out.Memo, input_out.Amount.ToString("F2"));
                    }

                    string ii1 = SISString.TryStr(SISString.TryInt(this.outParam.Amount * 100));


                    outParam.Response = 1;
                    outParam.CardNo = "9999999999999999999";
                    outParam.Amount = this.outParam.Amount;
                    outParam.ReferenceNo = string.IsNullOrEmpty(this.outParam.FlowNo) ? string.Empty : this.outParam.FlowNo;
                    outParam.OperID = this.outParam.OperID;
                    outParam.OperName = this.outParam.OperName;
                    // The memo is the channel name, a slash and the channel message; an empty
                    // payWay leaves a leading slash.
                    outParam.Memo = payWay + "/" + msg;


                    outParam.MessageText = "付款成功！";
                    outParam.AutoParam = "1";
                }
                else if (result == 2 || result == 3)
                {
                    //记日志之前 判断是否需要记录
                    if (input_out.TransType == TransType.Pay )
                    {
                        // Every failed or cancelled payment is logged whatever needquery says,
                        // using the request's flow-number memo.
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
                    // Unknown codes keep the raw message, without the channel prefix.
                    outParam.Memo = msg;
                    outParam.MessageText = "未知异常！";
                    outParam.AutoParam = "2";
                }
            }
            catch (Exception ex)
            {
                outParam.MessageText = "银联接口异常，" + ex.Message;
            }
            // Runs after every branch and after any caught exception; it throws if no dispatched
            // request has set CallBackHandle.
            CallBackHandle(outParam);
        }
    }
}
