/*
 * Reads a weight by writing a request byte to the base class's serial port and parsing a
 * fixed-layout reply. It also declares functions from a native library under Libraries, and within
 * this class only Peelskin is called, through SetWeight. GetData needs Open to have been called
 * first, and Right is a helper used for the length test.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Runtime.InteropServices;

namespace EVMETOR.Renbenor.Device.Balance
{
    /// <summary>
    /// 顶尖
    /// </summary>
    public class PS1X : BalanceBase
    {
        #region API
        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern void CreateComm();

        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern void destoryComm();


        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern void closeport();


        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern bool openport(string iCom, int iBaud);

        /// <summary>
        /// 读重量从顶尖秤里面
        /// </summary>
        /// <returns></returns>
        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern string GetWeight();

        /// <summary>
        /// 取顶尖秤里面的返回数据
        /// </summary>
        /// <returns></returns>
        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern string GetAllValue();

        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern bool Peelskin();//置皮
        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern bool ClearZero();//清零


        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern bool SendPrice(double price);//传送单价
        #endregion
        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            return "顶尖(PS1X)";
        }
        /// <summary>
        /// 置皮
        /// </summary>
        public override bool SetWeight()//置皮
        {
            // The native call's bool result is passed straight back as the tare result.
            return PS1X.Peelskin();
        }

        /// <summary>
        /// 取数
        /// </summary>
        /// <param name="decValue"></param>
        /// <param name="retmsg"></param>
        /// <returns></returns>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";

            string strxzhl1 = "";
            // The single byte sent to the scale as the read request.
            byte[] szTimes = { 0x11 };
            _portCom.Write(szTimes, 0, 1);
            _portCom.DtrEnable = true;

            // The reply has only 100 ms to arrive, because ReadExisting returns at once with
            // whatever is buffered.
            Thread.Sleep(100);

            strxzhl1 = _portCom.ReadExisting();

            // A reply of ten characters or fewer is rejected before any parsing.
            if (strxzhl1.Length <= 10)
            {
                retmsg = "未知重量！";
                return false;
            }

            if (strxzhl1.IndexOf(',') >= 0)
            {
                // A comma decimal separator becomes a point, so "1,234" is handed on as "1.234".
                strxzhl1 = strxzhl1.Replace(',', '.');
            }
            if (this.Right(strxzhl1, 9).Length == 9)
            {
                // The weight field is the seven characters starting at index 4, with padding
                // trimmed.
                strxzhl1 = strxzhl1.Substring(4, 7).Trim();
                // A field that starts with "1" after trimming is reported as overflow, and
                // decValue stays 0.
                if (strxzhl1.StartsWith("1", StringComparison.Ordinal))
                {
                    retmsg = "重量溢出！";
                    return false;
                }
                else
                {
                    if (strxzhl1.Length >= 7)
                    {
                        // For a seven-character field, the character at index 5 is dropped. For
                        // example, "01.2340" becomes "01.23" + "0" = "01.230", which parses to
                        // 1.23.
                        strxzhl1 = strxzhl1.Substring(0, 5) + strxzhl1.Substring(6, 1);
                    }

                    // If parsing fails, TryParse sets decValue to 0.
                    if (decimal.TryParse(strxzhl1, out decValue))
                    {
                        return true;
                    }
                    else
                    {
                        retmsg = "未知数据！";
                        return false;
                    }
                }
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }


        }
        ///<summary>   
        ///取得某字符串右边的若干字符,如果字符串长度不足n，则返回整个字符串   
        ///</summary>   
        ///<param   name="str"></param>   
        ///<param   name="n">字符长度</param>
        public string Right(string str, int n)
        {
            // Null or empty input gives "", an n at or above the length gives the whole string,
            // and otherwise the last n characters are returned; for example, Right("abcdef", 3) is
            // "def".
            string retStr = "";

            if (string.IsNullOrEmpty(str))
            {
                return "";
            }

            if (str.Length <= n)
            {
                return str;
            }

            retStr = str.Substring(str.Length - n);

            return retStr;
        }
    }
}
