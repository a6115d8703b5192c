/*
 * Provides two helpers for takeout requests: one turns a time into a hyphenated hash string, and
 * the other turns a time into milliseconds since the Unix epoch. The response base class is empty.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiRequest
{
    public class BaseTakeOutApiRequest
    {
        public BaseTakeOutApiRequest()
        {
        }

        /// <summary>
        /// Hashes the time formatted to the second with MD5, giving 32 upper-case hex digits, then
        /// splits them 8-4-4-4-12 with hyphens. Calls within the same second return the same
        /// string.
        /// </summary>
        public string GetTicket(DateTime dt)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            string strNew = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(dt.ToString("yyyyMMddHHmmss")))).Replace("-", "").ToUpper();
            return strNew.Substring(0, 8)
                + "-" + strNew.Substring(8, 4)
                + "-" + strNew.Substring(12, 4)
                + "-" + strNew.Substring(16, 4)
                + "-" + strNew.Substring(20, strNew.Length - 20);
        }
        public long ConvertDateTimeToInt(System.DateTime time)
        {

            // The epoch is converted to local time, so a local-time argument yields milliseconds
            // since the epoch in UTC, while a UTC argument is off by the local offset. Dividing
            // ticks of 100 ns by 10000 gives milliseconds.
            System.DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));

            long t = (time.Ticks - dt.Ticks) / 10000;            //除10000调整为13位      
            return t;
        }
    }
    public class BaseTakeOutApiResponse
    {
        public BaseTakeOutApiResponse()
        {
        }
    }
}
