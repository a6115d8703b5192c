/*
 * Works with the scale only through a native library. Open creates the native object and opens the
 * port in the library. GetData reads a "value,unit" string with GetAllValue, SetWeight calls
 * Peelskin, and Close closes the native port and destroys the object. Open therefore has to
 * succeed before GetData or SetWeight are called, and Close undoes it. GetData accepts only
 * readings that contain "KG", and durableFlag is always set to true.
 */
using System.IO.Ports;
using System;
using System.Runtime.InteropServices;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 顶尖称的获取函数
    /// </summary>
    public class PS1XD : Base.BalanceBase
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

        public PS1XD()
        {
        }

        /// <summary>
        /// 得到称的名称类型
        /// </summary>
        /// <returns>称的名称类型</returns>
        public override string GetName()
        {
            return "顶尖(PS1XD)";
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
            decValue = 0m;
            retmsg = "";
            string Zjz = "";
            // Any exception from the native call is rethrown, so it reaches the caller instead of
            // becoming a failure message.
            try
            {
                Zjz = GetAllValue();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            // A reading without "KG" is rejected, including a null return and readings in the "PE"
            // form described on the import.
            if (Zjz == null || Zjz.IndexOf("KG") < 0)
            {
                retmsg = "未知重量！" + Zjz;
                return false;
            }
            // Any string containing "KG" has at least two characters, so this test only rejects
            // the text "KG" on its own.
            if (Zjz.Length > 2)
            {
                // Example: "294.363,KG" loses "KG" and becomes "294.363,", which the trim steps
                // turn into "294.363". A comma decimal such as "294,363,KG" ends up as "294.363".
                if (!decimal.TryParse(Zjz.Replace("KG", "").Trim().TrimEnd(',').Replace(",","."), out decValue))
                {
                    retmsg = "未知数据！" + Zjz;
                    return false;
                }
                
                return true;
            }
            retmsg = "超时,未取到数据！";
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
            // The managed port is opened with DTR and RTS enabled and then closed at once, which
            // releases the port before the native openport call. The parity, data bits and stop
            // bits arguments are not used. If the port cannot be opened, SerialPort.Open throws to
            // the caller.
            _portCom = new System.IO.Ports.SerialPort(printerPort, BaudRate);
            _portCom.DtrEnable = true;
            _portCom.RtsEnable = true;
            _portCom.Open();
            _portCom.Close();
            CreateComm();
            // The native open result becomes the result of Open.
            return openport(printerPort, BaudRate);
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public override void Close()
        {
            // The native port is closed before the native object is destroyed.
            closeport();
            destoryComm();
        }

        /// <summary>
        /// 去皮
        /// </summary>
        /// <returns>写成功或否</returns>
        public override bool SetWeight()
        {
            return Peelskin();
        }
    }
}
