/*
 * Gets the weight from a native library function instead of the serial port, so Open and Close do
 * nothing and Open always returns true. GetData passes read_standard a 50-character buffer and
 * accepts only a return code of 240. It then drops the first character of the buffer, trims the
 * rest and converts it with TryDec. durableFlag is always set to true.
 */
using System;
using System.Runtime.InteropServices;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 寺冈DIGI-5800收银称
    /// 描述：使用动态头文件调用
    /// </summary>
    public class DIGI5800 : Base.BalanceBase
    {
        #region Dll Methed
        
        /// <summary>
        /// Under standard interop marshaling, the StringBuilder's capacity is the size of the
        /// buffer the native function may write into.
        /// </summary>
        [DllImport(@"pos_ad_dll_stdcall.dll")]
        private static extern int read_standard(System.Text.StringBuilder sb);
        #endregion

        public DIGI5800()
        {
        }

        /// <summary>
        /// 得到称的名称类型
        /// </summary>
        /// <returns>称的名称类型</returns>
        public override string GetName()
        {
            return "寺岗DIGI-5800收银称";
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="decValue">当前值</param>
        /// <param name="retmsg">返回信息</param>
        /// <param name="durableFlag">称的数值是否稳定</param>
        /// <returns>成功或否</returns>
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = true;
            try
            {
                System.Text.StringBuilder sbReadData = new System.Text.StringBuilder(50);
                if (read_standard(sbReadData) == 240)
                {//获取重量值数据
                    // Example: if the buffer holds "X 1.250", dropping the first character gives "
                    // 1.250", and trimming gives "1.250". A buffer of one character or none still
                    // returns true, with a weight of zero.
                    if (sbReadData.Length > 1)
                    {
                        // TryDec turns unparsable text into zero, so a garbled reading comes back
                        // as a successful zero weight rather than as a failure.
                        decValue = TryDec(sbReadData.ToString().Substring(1, sbReadData.Length - 1).Trim());
                        return true;
                    }
                    else
                    {
                        decValue = 0m;
                        return true;
                    }
                }
                else
                {
                    retmsg = "读取数据失败！";
                    decValue = 0m;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the native call, including failure to load the library, puts
                // its message in retmsg and falls through to return false.
                retmsg = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        /// <param name="printerPort">端口名称</param>
        /// <param name="BaudRate">串口波特率,ByteSize</param>
        /// <param name="cParity">检查位</param>
        /// <param name="ByteSize">数据位</param>
        /// <param name="StopBits1">停止位</param>
        /// <returns>执行是否成功。</returns>
        public override bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            // Nothing is opened here because reading goes through the native library, not a port.
            return true;
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public override void Close()
        {
        }

        /// <summary>
        /// Returns zero for null or empty text, removes the "￥" and "$" signs, and returns zero
        /// when the rest does not parse, so bad text never throws here.
        /// </summary>
        private decimal TryDec(string _obj)
        {
            decimal value = 0;
            if (_obj == null || _obj.Equals(string.Empty))
            {
                return decimal.Zero;
            }
            _obj = _obj.ToString().Replace("￥", "").Replace("$", "");

            if (decimal.TryParse(_obj.ToString(), out value))
            {
                return value;
            }
            else
            {
                return decimal.Zero;
            }
        }

    }
}
