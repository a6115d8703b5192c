/*
 * Reads the weight from the inherited serial port, not through the declared native functions. Of
 * those functions, only Peelskin is called, from SetWeight. After a ResponseTime wait the buffer
 * is read, commas become periods, and the first one-to-three-digit, any-character, three-digit
 * match is parsed. When parsing fails, decValue is restored to the value the caller passed in.
 * durableFlag is always set to true.
 */
using System.Threading;
using System.IO.Ports;
using System;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 顶尖称的获取函数
    /// </summary>
    public class PS1X : Base.BalanceBase
    {
        [DllImport("PS1DLL.dll")]
        public static extern void CreateComm(); //创建类对象。

        [DllImport("PS1DLL.dll")]
        public static extern void destoryComm();//销毁类对象。

        [DllImport("PS1DLL.dll")]
        public static extern void closeport();  //用于关闭串口，不销毁对象用于重设端口号和波特率时。

        [DllImport("PS1DLL.dll")]
        public static extern bool openport(string iCom, int iBaud); //打开串口，设置波特率9600，11520外的其它参数均按默认值。

        [DllImport("PS1DLL.dll")]
        public static extern string GetWeight();    //只获取称当前重量值。

        [DllImport("PS1DLL.dll")]
        public static extern string GetAllValue();  //获取称当前重量值同时又是否去皮信息。去皮值，显示为"294.363,PE",单位值，显示为"294.363,KG"

        [DllImport("PS1DLL.dll")]
        public static extern bool Peelskin();       //将称重量值去皮为零。

        [DllImport("PS1DLL.dll")]
        public static extern bool ClearZero();      //去皮值归零。

        [DllImport("PS1DLL.dll")]
        public static extern bool SendPrice(double price);  //打印价签。

        public PS1X()
        {
        }

        /// <summary>
        /// 得到称的名称类型
        /// </summary>
        /// <returns>称的名称类型</returns>
        public override string GetName()
        {
            return "顶尖(PS1X)";
        }

        private Regex reg = new Regex(@"\d{1,3}.\d{3}");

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
            // The caller's value is saved so that a parse failure can restore it. The timeout path
            // returns without changing decValue at all.
            var OldDecValue = decValue;
            retmsg = "";
            string Zjz = "";

            _portCom.DtrEnable = true;
            Thread.Sleep(ResponseTime);
            Zjz = _portCom.ReadExisting();
            // A buffer of fewer than five characters is treated as a timeout.
            if (Zjz.Length >= 5)
            {
                if (Zjz.IndexOf(',') >= 0)
                {
                    // Example: "294,363" becomes "294.363", so a comma used as the decimal mark
                    // still matches and parses.
                    Zjz = Zjz.Replace(',', '.');
                }

                // When nothing matches, Value is empty, TryParse fails, and the unknown-data
                // message ends with empty text.
                Zjz = reg.Match(Zjz).Value;
                if (!decimal.TryParse(Zjz, out decValue))
                {
                    retmsg = "未知数据！" + Zjz;
                    decValue = OldDecValue;
                    return false;
                }
                return true;
            }
            retmsg = "超时,未取到数据！";
            return false;
        }

        /// <summary>
        /// 去皮
        /// </summary>
        /// <returns>去皮成功</returns>
        public override bool SetWeight()
        {
            // The native call's result is returned directly.
            return Peelskin();
        }

        /// <summary>
        /// 获取字符串的右串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        private string Right(string str,int n)
        {
            // Returns the last n characters of the string. Null or empty input gives "", and a
            // string no longer than n comes back whole. Example: Right("294.363", 3) gives "363".
            if(string.IsNullOrEmpty(str))
            {
                return "";
            }
            else if( str.Length <= n)
            {
                return str;
            }
            else
            {
                return str.Substring(str.Length - n);
            }
        }
    }
}
