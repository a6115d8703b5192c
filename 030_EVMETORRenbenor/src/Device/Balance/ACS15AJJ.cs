/*
 * Drives a counting scale through two routes. Taring writes a fixed five-byte command to the
 * serial port inherited from the base class. Reading goes through a native library function that
 * fills a ten-character buffer, and six characters of that buffer are parsed as the weight.
 */
using System.Runtime.InteropServices;

namespace EVMETOR.Renbenor.Device.Balance
{
    /// <summary>
    /// 太航ACS-15A-JJ型电子计分秤的实现
    /// 目前支持的功能：去皮重   
    /// </summary>
    public class ACS15AJJ : BalanceBase
    {
       [DllImport("acs15ajj_myport.dll", EntryPoint = "read_standard")]
        public static extern int read_standard([In, Out] char[] str);
       
        public override string GetName()
	    {
            return "太航ACS-15A-JJ";
	    }

        public override bool SetWeight()
        {
            byte[] byteSetcmd = new byte[5] { 0x3C, 0x54, 0x4B, 0x3E, 0x09 };
            _portCom.Write(byteSetcmd, 0, byteSetcmd.Length);
            return true;
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            char[] getchar = new char[10];
            int run;
            string WeightValue = "";
            decimal decWeightValue = 0;

            // A return code of 0xF0 is the only one treated as success; any other code is put into
            // retmsg and the method returns false.
            run = read_standard(getchar);
            
            if (run == 0xF0)
            {
                //获取数据包头的重量部分
                for (int i = 2; i < 8; i++)
                {
                    if (getchar[i].ToString() != "")
                    {
                        WeightValue = WeightValue + getchar[i].ToString();
                    }
                }
                // Indices 2 through 7 give six characters; for example "01.250" parses to 1.250,
                // while text that does not parse returns false with that text in retmsg.
                if (!decimal.TryParse(WeightValue, out decWeightValue))
                {
                    retmsg = "未知数据！" + WeightValue;
                    return false;
                }

                decValue = decWeightValue;
                return true;
            }
            retmsg = "未取到数据，返回错误代号：" + run + "！";
            return false;
        }
    }
}
