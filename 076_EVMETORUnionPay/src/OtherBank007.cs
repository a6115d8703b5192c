/*
 * Adapts the self-service ICBC MIS POS payment to the BankBase_Ex request/callback pattern.
 * Request_Ex handles only Pay: it stamps a generated flow number on the request, keeps the request
 * in outParam and starts PayOperation.ICBCPOSPAY with PayCallBack as its completion hook.
 * PayCallBack turns the integer result into a fresh BankParm and copies the amount, flow number
 * and operator from the stored request. It then hands the reply to the caller's delegate saved in
 * CallBackHandle. A Pay request must pass through Request_Ex before PayCallBack fires, because the
 * callback reads both fields it sets.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 自助工商行接口
    /// </summary>
    public class OtherBank007 : BankBase_Ex
    {
        //交易回调函数
        private AutoQRAct2 CallBackHandle;
        /// <summary>
        /// Holds a reference to the request being paid; PayCallBack reads its Amount, FlowNo and
        /// operator fields to fill the reply.
        /// </summary>
        private BankParm outParam = new BankParm();
        public OtherBank007()
        {
            this.BankName = "自助工行MISPOS";
        }

        
        /// <summary>
        /// 附加接口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="act"></param>
        public override void Request_Ex(BankParm input, AutoQRAct2 act)
        {
            switch (input.TransType)
            {
                //付款
                case TransType.Pay:
                    // Saved so that PayCallBack, which the ICBC call invokes, can reach the
                    // caller; the default branch answers act directly and leaves this field unset.
                    CallBackHandle = new AutoQRAct2(act.Invoke);

                    // The flow number is the 14-digit local timestamp followed by ten random
                    // digits, 24 characters in all, and it comes back as ReferenceNo in the reply.
                    string FlowNo = string.Empty;
                    Random r = new Random();
                    while (FlowNo.Length < 10)
                    {
                        FlowNo += r.Next(9).ToString();
                    }
                    string FlowNo1 = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    string FlowNo2 = FlowNo1 + FlowNo;
                    input.FlowNo = FlowNo2;

                    outParam = input;
                    // On this path the result reaches the caller only through PayCallBack;
                    // Request_Ex never calls act itself.
                    PayOperation.ICBCPOSPAY(input.AutoParam, input, new Act(PayCallBack));
                    break;
                default:
                    BankParm out_Param = new BankParm();
                    out_Param.MessageText = "没有此接口";
                    act.Invoke(out_Param);
                    break;
            }

        }
        /// <summary>
        /// Maps the POS result code. Codes 0 and 1 both set Response to 1, with AutoParam "0" or
        /// "1". Code 2 is a failure carrying the device message, code 3 means the customer
        /// cancelled, and any other code is an unknown error with AutoParam "2".
        /// </summary>
        private void PayCallBack(int result, string msg)
        {
            // This local shadows the field, so every read of the original request below goes
            // through this.outParam.
            BankParm outParam = new BankParm();
            // Starts as a failure. The catch block only changes MessageText, so any fields set
            // before an exception stay in the reply.
            outParam.Response = 0;
            try
            {

                if (result == 0)
                {
                    outParam.Response = 1;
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
                    // Amount in cents through the SISString helpers; for example 12.34 becomes
                    // 1234 in the memo below.
                    string ii1 = SISString.TryStr(SISString.TryInt(this.outParam.Amount * 100));
                    
                    outParam.Response = 1;
                    outParam.CardNo = "88888888";
                    outParam.Amount = this.outParam.Amount;
                    outParam.ReferenceNo = string.IsNullOrEmpty(this.outParam.FlowNo) ? string.Empty : this.outParam.FlowNo;
                    outParam.OperID = this.outParam.OperID;
                    outParam.OperName = this.outParam.OperName;

                    // The order number comes from the info section of bankinfos.ini next to the
                    // executable, and the memo takes the form order/cents/02/ICBCPayRetInfo.
                    string orderno = BankIniFileHelper.GetLocalSysParam("info", "orderno", "", Application.StartupPath + @"\bankinfos.ini");
                    outParam.Memo = orderno + "/" + ii1 + @"/02/ICBCPayRetInfo";
                    outParam.MessageText = "付款成功！";
                    outParam.AutoParam = "1";
                }
                else if (result == 2 || result == 3)
                {
                    outParam.Response = 0;
                    outParam.CardNo = "88888888";
                    outParam.Amount = this.outParam.Amount;
                    outParam.ReferenceNo = string.IsNullOrEmpty(this.outParam.FlowNo) ? string.Empty : this.outParam.FlowNo;
                    outParam.OperID = this.outParam.OperID;
                    outParam.OperName = this.outParam.OperName;
                    // The failure memo joins the original AutoParam, the flow number and the
                    // unformatted amount with slashes, ahead of the ICBCPayRetInfo tag.
                    outParam.Memo = this.outParam.AutoParam + "/" + this.outParam.FlowNo + "/" + this.outParam.Amount + "/ICBCPayRetInfo";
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
                    outParam.Memo = this.outParam.AutoParam + "/" + this.outParam.FlowNo + "/" + this.outParam.Amount + "/ICBCPayRetInfo";
                    outParam.MessageText = "未知异常！";
                    outParam.AutoParam = "2";
                }
            }
            catch (Exception ex)
            {
                outParam.MessageText = "银联接口异常，" + ex.Message;
            }
            // Runs after every branch and after a caught exception; it throws if no Pay request
            // has set CallBackHandle first.
            CallBackHandle(outParam);
        }
    }
}
