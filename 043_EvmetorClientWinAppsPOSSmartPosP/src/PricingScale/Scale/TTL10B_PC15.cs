/*
 * Reads the weight through the native pos_ad_dll interface rather than the serial port.
 * read_standard fills a 32-byte buffer, and only a return of 0xf0 is treated as success. After the
 * first byte, characters 0 to 6 hold the weight and characters 8 to 14 hold a second value. That
 * second value becomes decValue when the weight cannot be parsed. SetTare calls send_tare and
 * reports success only on the same 0xf0 code.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    public class TTL10B_PC15 : BalanceBase
    {
        [DllImport("pos_ad_dll.dll",CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int read_standard(Byte[] str);
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int send_zero();
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int send_tare(StringBuilder str);
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int clear_tare_stdcall(StringBuilder str);

        public override string GetName()
        {
            return "台衡TTL10B-PC15";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            string stable_str = null;
            decimal weighingResult1 = 0;
            // With the first byte skipped, the decoded text has 31 characters, so Substring(8, 7)
            // stays in range.
            byte[] bytes = new byte[32];
            int ret = read_standard(bytes);
            if (ret == 0xf0)
            {
                // Encoding.Default decodes with the system code page, so the seven-character
                // fields depend on single-byte characters.
                string str = System.Text.Encoding.Default.GetString(bytes, 1, bytes.Length - 1);
                // The first seven characters hold the weight; if they do not parse, the raw text
                // is kept so that it is reported as unknown data.
                if (decimal.TryParse(str.Substring(0, 7), out weighingResult1))
                {
                    // Formats to three decimals, for example 1.25 becomes "1.250", and is parsed
                    // again below.
                    stable_str = weighingResult1.ToString("##0.000");
                }
                else
                {
                    stable_str = str.Substring(0, 7);
                };
                decimal weighingResult2 = 0;
                // The second field is used only as the fallback decValue on failure; it stays 0 if
                // it does not parse.
                if (decimal.TryParse(str.Substring(8, 7), out weighingResult2))
                {
                    string skin_str = weighingResult2.ToString("##0.000");
                };

                // stable_str is either a formatted decimal or the raw text that could not be
                // parsed, in which case this parse fails.
                if (!decimal.TryParse(stable_str, out decValue))
                {
                    retmsg = "未知数据！" + stable_str;
                    // On failure the caller receives the second field rather than its previous
                    // value.
                    decValue = weighingResult2;
                    return false;
                }
                else
                {
                    durableFlag = true;
                    return true;
                }
            }
            // Any return code other than 0xf0 yields 0 and a read-failure message.
            retmsg = "读取数据失败！";
            decValue = 0;
            return false;
        }

         
        /// <summary>
        /// 台衡TTL10B-PC15去皮
        /// </summary>
        /// <returns></returns>
        public override bool SetTare()
        {
            bool rs = false;
            // A buffer of capacity 20 for send_tare to write its reply into.
            StringBuilder tare = new StringBuilder(20);
            if (send_tare(tare) != 0xf0)
            {
                rs = false; ;
            }
            else
                {
                    string str = tare.ToString();
                    str = str.Substring(0, tare.Length - 1);
                    rs = true;
                }  

            return rs;
        }
    }
}
