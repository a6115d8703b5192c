/*
 * Starts an asynchronous payment through PayOperation.GlobalAliPay and answers the caller later
 * through the AutoQRAct2 delegate it was given. Request_Ex records that delegate and the input
 * object in instance fields and gives the input a generated flow number before starting the
 * payment. PayCallBack is later invoked with an integer status and a message; it reads those same
 * fields to fill the BankParm it passes to the delegate. Each Pay call replaces both fields, so an
 * instance handles one payment at a time. Other transaction types are answered at once with the
 * no-interface message and start nothing.
 */
using System;
using MDLPLUS;

namespace EVMETOR.UnionPay
{
    public class OtherBank004 : BankBase_Ex
    {
        /// <summary>
        /// Called at the end of every PayCallBack run, after the status has been mapped to a
        /// result.
        /// </summary>
        private AutoQRAct2 CallBackHandle;
        /// <summary>
        /// Replaced by the input reference on each Pay call. Its Amount, FlowNo, OperID, OperName
        /// and AutoParam feed every branch of PayCallBack.
        /// </summary>
        private BankParm outParam = new BankParm();

        public OtherBank004()
        {
            this.BankName = "支付宝国际版";
        }

        /// <summary>
        /// 自动扫码支付接口（拓展版）
        /// </summary>
        /// <param name="input">输入参数</param>
        /// <param name="act">后续回调操作</param>
        public override void Request_Ex(BankParm input,AutoQRAct2 act)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    this.CallBackHandle = new AutoQRAct2(act);//设置后续回调操作（回调给调用者使用）
                    string str = string.Empty;
                    // FlowNo is the local time as yyyyMMddHHmmss plus ten random digits from 0 to
                    // 8, giving 24 characters.
                    Random random = new Random();
                    while (str.Length < 10)
                        str += random.Next(9).ToString();
                    string sysNo = DateTime.Now.ToString("yyyyMMddHHmmss");
                    sysNo += str;                    
                    input.FlowNo = sysNo;
                    outParam = input;
                    // PayCallBack is handed over as an Act delegate. The result reaches the caller
                    // only when PayCallBack runs, never as a return value here.
                    PayOperation.GlobalAliPay(input.AutoParam, input, new Act(PayCallBack));//开始交易
                    break;
                default:
                    BankParm result = new BankParm();
                    result.MessageText = "没有此接口";
                    act(result);
                    break;
            }
        }

        /// <summary>
        /// 交易操作回调方法
        /// </summary>
        /// <param name="result">操作状态 0 表示失败; 1 表示成功; 2 表示终止</param>
        /// <param name="msg">失败是失败原因</param>
        private void PayCallBack(int result, string msg)
        {
            BankParm outrtn = new BankParm();
            outrtn.Response = 0;
            try
            {
                if (result == 0)//交易失败
                {
                    // Status 0 is reported with Response 1 and AutoParam "0", an empty card number
                    // and Memo, and the message from the payment layer.
                    outrtn.Response = 1;//主机认证--发脱机销售
                    outrtn.CardNo = string.Empty;
                    outrtn.Amount = this.outParam.Amount;
                    outrtn.ReferenceNo = string.IsNullOrEmpty(this.outParam.FlowNo) ? string.Empty : this.outParam.FlowNo;
                    outrtn.OperID = this.outParam.OperID;
                    outrtn.OperName = this.outParam.OperName;
                    outrtn.Memo = string.Empty;
                    outrtn.MessageText = msg;
                    outrtn.AutoParam = "0";
                }
                else if (result == 1)//交易成功
                {
                    // The amount becomes cents as text; for example, 0.5 gives "50". Memo becomes
                    // AutoParam/FlowNo/cents/ALIPAYINFO.
                    string ls_ord = SISString.TryStr(SISString.TryInt(this.outParam.Amount * 100));
                    outrtn.Response = 1;
                    outrtn.CardNo = "88888888";
                    outrtn.Amount = this.outParam.Amount;
                    outrtn.ReferenceNo = string.IsNullOrEmpty(this.outParam.FlowNo) ? string.Empty : this.outParam.FlowNo;
                    outrtn.OperID = this.outParam.OperID;
                    outrtn.OperName = this.outParam.OperName;
                    outrtn.Memo = this.outParam.AutoParam + "/" + this.outParam.FlowNo + "/" + ls_ord + "/" +
                        "ALIPAYINFO";
                    outrtn.MessageText = "付款成功！";
                    outrtn.AutoParam = "1";

                    //传payway参数
                    try
                    {
                        // The pay-type mapping runs only when AutoParam is non-blank. A
                        // confirmPayType result of "支付宝" gives YL2, "微信" gives YL3, and any other
                        // name gives YL4. Exceptions here are ignored, so success is still
                        // reported.
                        if (this.outParam.AutoParam != null && !string.IsNullOrEmpty(this.outParam.AutoParam.Trim()))
                        {
                            string paytypename = Util.confirmPayType(this.outParam.AutoParam);

                            if (paytypename == "支付宝")
                            {
                                outrtn.payway = UnionPayType.YL2;
                                outrtn.payname = "银联|支付宝";
                            }
                            else if (paytypename == "微信")
                            {
                                outrtn.payway = UnionPayType.YL3;
                                outrtn.payname = "银联|微信";
                            }
                            else
                            {
                                outrtn.payway = UnionPayType.YL4;
                                outrtn.payname = "银联|银联码";
                            }
                        }
                    }
                    catch { }
                }
                else if (result == 2 || result == 3)//交易失败
                {
                    outrtn.Response = 0;
                    outrtn.CardNo = "88888888";
                    outrtn.Amount = this.outParam.Amount;
                    outrtn.ReferenceNo = string.IsNullOrEmpty(this.outParam.FlowNo) ? string.Empty : this.outParam.FlowNo;
                    outrtn.OperID = this.outParam.OperID;
                    outrtn.OperName = this.outParam.OperName;
                    outrtn.Memo = this.outParam.AutoParam + "/" + this.outParam.FlowNo + "/" + this.outParam.Amount +
                        "/" + "SwiftPassInfo";
                    // Status 2 passes the received message through; status 3 always says the user
                    // cancelled. AutoParam holds "2" or "3", and Memo carries the plain Amount
                    // followed by the SwiftPassInfo tag.
                    outrtn.MessageText = result == 2 ? msg : "用户手动取消了付款！";
                    outrtn.AutoParam = result + string.Empty;
                }
                else//交易异常
                {
                    // Every status outside 0 to 3 reports an unknown error with AutoParam "2", the
                    // same value as status 2.
                    outrtn.Response = 0;
                    outrtn.CardNo = "88888888";
                    outrtn.Amount = this.outParam.Amount;
                    outrtn.ReferenceNo = string.IsNullOrEmpty(this.outParam.FlowNo) ? string.Empty : this.outParam.FlowNo;
                    outrtn.OperID = this.outParam.OperID;
                    outrtn.OperName = this.outParam.OperName;
                    outrtn.Memo = this.outParam.AutoParam + "/" + this.outParam.FlowNo + "/" + this.outParam.Amount + "/" + "SwiftPassInfo";
                    outrtn.MessageText = "未知异常！";
                    outrtn.AutoParam = "2";
                }
            }
            catch (Exception ex) { 
                // Fields already filled are kept and only the message changes, so the delegate
                // below still runs.
                outrtn.MessageText = "银联接口异常，" + ex.Message; 
            }

            //【1】回调调用者 记录日志 【2】并且更新显示界面
            this.CallBackHandle(outrtn);
        }
    }
}
