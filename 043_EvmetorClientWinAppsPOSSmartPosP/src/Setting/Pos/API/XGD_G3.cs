/*
 * Sends a card payment request to a native bank terminal library and turns its fixed-width text
 * reply into an XGD_G3Data result plus a cashier message. PosPay resets the shared fields, builds
 * a fixed-width request, passes it through the private Bankall wrapper to the native bankall entry
 * point, and cuts the reply at fixed offsets. PayOutTime is a countdown that sets isStopPayReceive
 * once its time runs out. TradeType supplies the trade codes placed in the request.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DllAPI;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Pos.API
{
    /// <summary> 
    /// 信管通接口 
    /// </summary> 
    public class XGD_G3
    {
        /// <summary>
        /// Countdown thread; PayOutTime aborts it and sets it to null when it finishes.
        /// </summary>
        Thread computeTime;            //付款计时线程 
        bool isStopPayReceive = false; //是否停止等待付款 
        /// <summary>
        /// Length of the last reply; PosPay resets it to 0 before each return that follows a reply.
        /// </summary>
        int Payresult;                 //返回值

        /// <summary> 
        /// 普通付款、撤单、退货接口以及)退货冲正 
        /// </summary> 
        /// <param name="request">8字节 相关参考流水号 	如果是撤单或退货 	其他情况下为空 	String</param> 
        /// <param name="response">16384字节 响应参数</param> 
        /// <returns></returns> 
        [DllImport("posinf.dll", EntryPoint = "bankall", CharSet = CharSet.Ansi)]
        static extern int Bankall(string request, StringBuilder response);
        private string Bankall(string request)
        {
            // The capacity matches the 16384-byte response size. Only the buffer's text is
            // returned, and the native return code is not read.
            StringBuilder result = new StringBuilder(16384);
            Bankall(request, result);
            return result.ToString();
        }

        public XGD_G3()
        {
        }

        //倒计时支付
        void PayOutTime(object time)
        {
            // Busy-waits by rereading the clock until the given number of seconds has passed. The
            // finally block then raises the stop flag and clears the thread, whether the loop ends
            // normally or throws.
            int seconds = Convert.ToInt32(time);
            try
            {
                DateTime oldTime = DateTime.Now;
                double secondsInterval = 0;
                while (secondsInterval < seconds)
                {
                    secondsInterval = (DateTime.Now - oldTime).TotalSeconds;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.isStopPayReceive = true;
                computeTime.Abort();
                computeTime = null;
            }
        }

        /// <summary> 
        /// 银行付款
        /// </summary> 
        /// <param name="Amount">付款总金额</param>
        /// <param name="tradeType">交易类型</param> 
        public POS.SmartPosPro.LocalMode.DllAPI.XGD_G3Data PosPay(decimal Amount, string tradeType, out string MsgStr)
        {
            XGD_G3Data ret = new XGD_G3Data();
            Payresult = 0;
            this.isStopPayReceive = false;
            this.computeTime = null;
            StringBuilder request = new StringBuilder();
            request.Append(string.Empty.PadRight(8)); //参考号码
            request.Append(string.Empty.PadRight(8));//授权码
            request.Append(tradeType);//交易代码
            // The amount is sent in cents, so 12.34 becomes "000000001234". Convert.ToInt64 rounds
            // any fraction of a cent to the nearest whole number, with ties going to even.
            string am = Convert.ToInt64(Amount * 100).ToString();
            request.Append(am.PadLeft(12, '0'));//付款金额
            request.Append(string.Empty.PadRight(8));//银行卡类别代码
            request.Append(string.Empty.PadRight(12));//凭证(IC卡)号
            request.Append(string.Empty.PadRight(6));//商户名称
            Random rnd = new Random();
            string posCode = String.Empty;
            // Builds three random digits, each from 0 to 8.
            for (int i = 1; i <= 3; i++)
                posCode += rnd.Next(9).ToString();//POS机操作授权号
            request.Append(posCode);//POS机号

            // With a three-character trade code, the request is 60 characters: 8+8+3+12+8+12+6+3.
            string ResponseStr = Bankall(request.ToString());
            if (ResponseStr != null)
            {
                Payresult = ResponseStr.Length;
            }
            if (Payresult > 0)
            {
                // A reply starting with "00" is treated as success, and any other prefix as
                // failure.
                if (ResponseStr.Substring(0, 2) == "00" && Payresult > 2)
                {
                    // The last field ends at offset 135 (123+12), so padding to that length keeps
                    // every fixed Substring below in range.
                    ResponseStr = ResponseStr.PadRight(135);
                    string IsErr = ResponseStr.Substring(2, 4);
                    string CardNum = ResponseStr.Substring(6, 20);
                    string CardType = ResponseStr.Substring(26, 6);
                    string PayAmount = ResponseStr.Substring(32, 12);
                    string Errmsg = "";
                    // The 40-character message field covers offsets 44 to 84, so it is read only
                    // when the reply reaches past it.
                    if (Payresult > 84)
                    {
                        Errmsg = ResponseStr.Substring(44, 40);
                    }
                    // A short reply is padded with blanks, so missing fields come out blank.
                    string MerchantNum = ResponseStr.Substring(84, 15);
                    string TerminalNum = ResponseStr.Substring(99, 8);
                    string BankProvening = ResponseStr.Substring(107, 6);
                    decimal nPayAmount = 0;
                    if (!string.IsNullOrWhiteSpace(PayAmount))
                    {
                        // The amount field is in cents, so "000000001234" gives 12.34.
                        nPayAmount = Convert.ToDecimal(PayAmount) / 100;

                    }
                    string ExpiryDate = ResponseStr.Substring(113, 4);

                    string ExpiryTime = ResponseStr.Substring(117, 6);
                    DateTime nExpiryDate = new DateTime();
                    if (!string.IsNullOrWhiteSpace(ExpiryTime) && !string.IsNullOrWhiteSpace(ExpiryDate))
                    {
                        // The 4-character date field and the 6-character time field are joined
                        // into ten characters and read as year, month, day and hour. ParseExact
                        // throws a FormatException if the text does not match that pattern.
                        nExpiryDate = DateTime.ParseExact(ExpiryDate + ExpiryTime, "yyyyMMddHH", System.Globalization.CultureInfo.CurrentCulture);
                    }

                    string ReferenceNum = ResponseStr.Substring(123, 12);
                    ret.ReferenceNum = ReferenceNum;
                    ret.CardNum = CardNum;
                    ret.PayMoney = nPayAmount;
                    ret.TradingDate = nExpiryDate;
                    ret.MerchantNum = MerchantNum;
                    ret.TerminalNum = TerminalNum;


                    // A reply shorter than 135 characters still counts as a success, but the
                    // message warns that some data is missing.
                    if (Payresult < 135)
                    {
                        MsgStr = "付款成功，但数据接收缺失，不影响收银";
                    }
                    else
                    {
                        MsgStr = "付款成功!" + Errmsg;
                    }
                    Payresult = 0;
                    return ret;
                }
                else
                {
                    // On failure, the cashier message comes from the reply's message field if the
                    // reply is long enough to hold it.
                    if (Payresult > 84)
                        MsgStr = ResponseStr.Substring(44, 40);
                    else
                        MsgStr = "交易失败";

                    Payresult = 0;
                    return null;
                }
            }
            else
            {
                // Reached when the reply is null or empty.
                MsgStr = "未获取到交易数据";
            }
            return null;
        }
    }

    /// <summary>
    /// Codes appended as the three-character trade code in the request. The fields are static and
    /// not read-only, so they can be reassigned.
    /// </summary>
    public static class TradeType
    {
        public static string SALE = "000";		// 普通交易 
        public static string QUERY = "003";	// 余额查询 
    }
}
