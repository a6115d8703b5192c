/*
 * Reads a weighing scale through LF_ACS_C2.dll, where a return of 240 means success for each call.
 * getData decodes one 32-byte reading into an EVMETORWeightData with status flags and the net and
 * tare weights. GetData turns that result into the BalanceBase return value and a message, and
 * SetWeight tares the scale through SetTare.
 */
using System;
using System.Linq;
using System.Text;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using System.IO.Ports;
using System.Runtime.InteropServices;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PricingScale.Scale
{
    public class LF_ACS_C2 : BalanceBase
    {
        [DllImport("LF_ACS_C2.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int read_standard(byte[] str);
        [DllImport("LF_ACS_C2.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int send_tare(byte[] buf);
        [DllImport("LF_ACS_C2.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int send_zero();

        public override string GetName()
        {
            return "龙飞电子称";
        }

        /// <summary>
        /// Here durableFlag mirrors whether the read succeeded, not the _isWD bit. The message is
        /// appended to retmsg rather than replacing it.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = true;
            EVMETORWeightData wd = new EVMETORWeightData();
            wd = getData();
            if (wd != null && wd._isSuecess)
            {
                retmsg += "取重成功  净重：" + wd._net + "KG 皮重：" + wd._trae + "KG";
                decValue = wd._net;
            }
            else
            {
                retmsg += "取重失败！";
                decValue = 0m;
                durableFlag = false;
            }
            return durableFlag;
        }
        /// <summary>
        /// Returns true only when SetTare reports 0, which is when send_tare returned 240.
        /// </summary>
        public override bool SetWeight()
        {
            int result = SetTare();
            if (result == 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sends a zero-filled 10-byte buffer; 240 maps to 0 and any other result maps to 1.
        /// </summary>
        public int SetTare()
        {
            int result;
            if (send_tare(new byte[10]) == 240)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }
        public EVMETORWeightData getData()
        {
            EVMETORWeightData wd = new EVMETORWeightData();
            byte[] barr = new byte[32];
            int i = read_standard(barr);
            // read_standard returns 240 for a normal reading, while -1 and -2 set _isUnderLoad and
            // _isOverLoad respectively. All three of these results count as a successful read.
            if (i == 240 || i == -1 || i == -2)
            {
                // Bits 0, 1 and 2 of byte 0 give _isWD, _isLW and _isPZ.
                byte b1 = barr[0];
                if ((b1 & 0x1) == 1)
                    wd._isWD = true;
                else
                    wd._isWD = false;
                if ((b1 & 0x2) == 2)
                    wd._isLW = true;
                else
                    wd._isLW = false;
                if ((b1 & 0x4) == 4)
                    wd._isPZ = true;
                else
                    wd._isPZ = false;
                // The text after the status byte holds the net weight in characters 0–6 and the
                // tare in characters 8–14, with character 7 skipped; text that does not parse
                // gives 0.
                string str = System.Text.Encoding.Default.GetString(barr, 1, barr.Length - 1);
                if (i == 240)
                {
                    decimal dc;
                    if (decimal.TryParse(str.Substring(0, 7), out dc))
                    {
                        wd._net = dc; //净重
                    }
                    else
                    {
                        wd._net = 0.000m;
                    }
                    if (decimal.TryParse(str.Substring(8, 7), out dc))
                    {
                        wd._trae = dc; //皮重
                    }
                    else
                    {
                        wd._trae = 0.000m;
                    }
                }
                else
                {
                    if (i == -1)
                        wd._isUnderLoad = true;
                    else
                        wd._isOverLoad = true;
                    // For -1 and -2 only the tare is read, from the 7 characters after the first
                    // 'P'; the net weight stays 0.
                    if (str.Contains("P"))
                    {
                        decimal dc;
                        if (decimal.TryParse(str.Substring(str.IndexOf("P") + 1, 7), out dc))
                        {
                            wd._trae = dc;
                        }
                        else
                        {
                            wd._trae = 0.000m;
                        }
                    }
                }
                wd._isSuecess = true;
            }
            else
            {
                wd._msg = "读取数据失败！";
                wd._net = 0.000m;
                wd._trae = 0.000m;
                wd._isSuecess = false;
            }
            // The string copies use decimal.ToString with the current culture.
            wd._netStr = wd._net.ToString(); //净重
            wd._traeStr = wd._trae.ToString(); //皮重
            return wd;
        }
        /// <summary>
        /// Returns 0 when send_zero reports 240 and 1 for any other result.
        /// </summary>
        public int SetZero()
        {
            if (send_zero() == 240)
                return 0;
            return 1;
        }
    }
    /// <summary>
    /// Result holder filled by getData; after a failed read, _msg is set and both weights are 0.
    /// </summary>
    public class EVMETORWeightData
    {
        //系统是否响应
        public bool _isSuecess { get; set; }
        //重量数据是否稳定
        public bool _isWD { get; set; }
        //零位标志
        public bool _isLW { get; set; }
        //皮重标志
        public bool _isPZ { get; set; }
        //净重
        public decimal _net { get; set; }
        //皮重
        public decimal _trae { get; set; }
        //异常信息
        public string _msg { get; set; }
        //净重字符串
        public string _netStr { get; set; }
        //皮重字符串
        public string _traeStr { get; set; }
        //欠载
        public bool _isUnderLoad { get; set; }
        //过载
        public bool _isOverLoad { get; set; }



    }
}
