/*
 * Runs a card payment through the native posinf.dll. PosPay builds one fixed-width text request,
 * makes a single blocking bankall call and slices the fixed-width reply into an XGD_G3Data. A
 * reply that starts with "00" is a success, and its fields are read at fixed offsets; any other
 * reply yields null with a message. The wait for the terminal happens inside the native call.
 */
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.DllAPI;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.DllAPI.Base;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.Pos.API
{
    public class XGD_G3
    {
        /// <summary>
        /// 调用POS接口
        /// </summary>
        /// <param name="request">请求字符串</param>
        /// <param name="response">返回字符串</param>
        [DllImport("posinf.dll", EntryPoint = "bankall", CharSet = CharSet.Ansi)]
        private static extern int Bankall(string request, StringBuilder response);

        /// <summary>
        /// Returns whatever text the DLL wrote; the int returned by the native call is discarded.
        /// </summary>
        private string Bankall(string request)
        {
            // The DLL writes a response of up to 16384 bytes into the StringBuilder.
            StringBuilder result = new StringBuilder(16384);
            Bankall(request, result);
            return result.ToString();
        }

        bool isStopPayReceive = false;
        private int Payresult = 0;
        Thread computeTime = null;
        private void PayOutTime(object time)
        {
            int ctime = Convert.ToInt32(time);
            try
            {
                DateTime st = DateTime.Now;
                double jg = 0;
                while (jg < (double)ctime)
                {
                    jg = (DateTime.Now - st).TotalSeconds;
                }
                return;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                isStopPayReceive = true;
                computeTime.Abort();
                computeTime = null;
            }
        }

        /// <summary>
        /// POS支付
        /// </summary>
        /// <returns></returns>
        public XGD_G3Data PosPay(decimal Amount, string tradeType, out string MsgStr)
        {
            XGD_G3Data returnData = new XGD_G3Data();

            Payresult = 0;
            isStopPayReceive = false;

            computeTime = null;

            StringBuilder bankall = new StringBuilder();

            bankall.Append("".PadRight(8));
            bankall.Append("".PadRight(8));
            bankall.Append(tradeType);
            string result = Convert.ToInt64(Amount * 100).ToString();
            bankall.Append(result.PadLeft(12,'0'));
            bankall.Append("".PadRight(8));
            bankall.Append("".PadRight(12));
            bankall.Append("".PadRight(6));
            // Random.Next(9) yields 0 to 8, so each of the three trailing digits is never 9; a new
            // Random is created on each call.
            Random random = new Random();
            string str = string.Empty;
            for (int i = 1; i <= 3; i++)
            {
                str = str + random.Next(9);
            }
            bankall.Append(str);

            string responString = Bankall(bankall.ToString());

            // Payresult holds the reply length in characters and drives the length checks below.
            Payresult = responString.Length;

            if (Payresult > 0)
            {
                if (responString.Substring(0, 2) == "00" && Payresult > 2)
                {
                    // Padding to 135, the length of a full reply, keeps every fixed Substring
                    // below in range.
                    responString = responString.PadRight(135);
                    // Reply layout: code 0–1, command 2–5, card 6–25, autoNum 26–31, amount in
                    // cents 32–43, issue text 44–83, merchant 84–98, terminal 99–106, id 107–112,
                    // MMdd 113–116, HHmmss 117–122, reference 123–134.
                    string commandCode = responString.Substring(2, 4);
                    string cardNum = responString.Substring(6, 20);
                    string autoNum = responString.Substring(26, 6);
                    string money = responString.Substring(32, 12);
                    string issue = "";
                    if (Payresult > 84)
                    {
                        issue = responString.Substring(44, 40);
                    }
                    // A short response is padded with blanks, so missing fields come out blank;
                    // only the issuer field is length-checked.
                    string ShopNum = responString.Substring(84, 15);
                    string termnum = responString.Substring(99, 8);
                    string id = responString.Substring(107, 6);
                    decimal paymoney = 0;
                    if (!string.IsNullOrWhiteSpace(money))
                        paymoney = Convert.ToDecimal(money) / 100;
                    string tdateD = responString.Substring(113, 4);
                    string tdateT = responString.Substring(117, 6);
                    DateTime tradingDate = new DateTime();
                    // ParseExact supplies the current year, because the reply carries only month,
                    // day and time; blank date or time leaves the default DateTime.
                    if (!string.IsNullOrWhiteSpace(tdateT) && !string.IsNullOrWhiteSpace(tdateD))
                        tradingDate = DateTime.ParseExact(tdateD + tdateT, "MMddHHmmss", System.Globalization.CultureInfo.CurrentCulture);//发生时间DateTime类型,
                    // Example: a reply stamped 1231235959 and read on 1 January parses into the
                    // new year, more than a day ahead, so it is moved back one year.
                    if (tradingDate > DateTime.Now.AddDays(1))
                        tradingDate = tradingDate.AddYears(-1);
                    string refernum = responString.Substring(123, 12);
                    returnData.ReferenceNum = refernum;//优先
                    returnData.CardNum = cardNum;
                    returnData.PayMoney = paymoney;
                    returnData.TradingDate = tradingDate;
                    returnData.MerchantNum = ShopNum;
                    returnData.TerminalNum = termnum;
                    if (Payresult < 135)
                    {
                        MsgStr = "付款成功，但数据接收缺失，不影响收银";
                    }
                    else
                    {
                        MsgStr = "付款成功!" + issue;
                    }
                    Payresult = 0;
                    return returnData;
                }
                else
                {
                    // The terminal's own text at 44–83 is used only when the reply is longer than
                    // 84 characters; otherwise a generic failure message is set.
                    if (Payresult > 84)
                    {
                        MsgStr = responString.Substring(44, 40);
                    }
                    else
                    {
                        MsgStr = "交易失败";
                    }
                    Payresult = 0;
                    return null;
                }
            }
            else
            {
                MsgStr = "未获取到交易数据";
            }

            return null;
        }
    }
}
