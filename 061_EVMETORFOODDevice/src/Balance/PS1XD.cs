/*
 * Reads weight from a scale through one of two paths, chosen by the Isps1xdCom flag: the base
 * class serial handling with a raw buffer parser, or the PS1DLL.dll native functions. Open, Close
 * and GetData each branch on that flag when they are called, so Close undoes Open only if the flag
 * is unchanged in between. On the native path Open opens and closes a SerialPort before CreateComm
 * and openport, and Close calls closeport and then destoryComm. Both read paths return false with
 * a message in retmsg on failure, and true with the weight in decValue on success.
 */
using System;
using System.Runtime.InteropServices;

namespace EVMETOR.FOOD.Device.Balance
{
    public class PS1XD : BalanceBase
    {
        //创建连接对象；初始化该类
        [DllImport("PS1DLL.dll")]
        public static extern void CreateComm();

        //释放该类所占用的资源
        [DllImport("PS1DLL.dll")]
        public static extern void destoryComm();

        //关闭指定的端口；
        [DllImport("PS1DLL.dll")]
        public static extern void closeport();

        //打开指定的端口
        [DllImport("PS1DLL.dll")]
        public static extern bool openport(string iCom, int iBaud);

        //取得电子秤的重量，返回值：fs.0KG,fs取值为1或0,为1时表示负值，如1.234KG,0.345KG；为0时表示取值失败；
        [DllImport("PS1DLL.dll")]
        public  static extern string GetWeight();

        [DllImport("PS1DLL.dll")]
        public static extern string GetAllValue();

        //设置电子秤的皮重，返回值:true:皮重成功；false:皮重失败
        [DllImport("PS1DLL.dll")]
        public static extern bool Peelskin();
        //清除电子秤的皮重,返回值:true:清除成功；false:清除失败
        [DllImport("PS1DLL.dll")]
        public static extern bool ClearZero();

        //向电子秤发送单价
        [DllImport("PS1DLL.dll")]
        public static extern bool SendPrice(double price);
        public override string GetName()
        {
            return "顶尖(PS1XD)";
        }

        public override bool Open(string printerPort, int BaudRate, Char cParity, byte ByteSize, byte StopBits1)
        {
            if (Isps1xdCom)
            {
                return base.Open(printerPort, BaudRate, cParity, ByteSize, StopBits1);
            }
            else
            {
                // Opens the port with DTR and RTS raised and closes it again at once, so that the
                // port is free when the DLL opens it by name in openport.
                _portCom = new System.IO.Ports.SerialPort(printerPort, BaudRate);
                _portCom.DtrEnable = true;
                _portCom.RtsEnable = true;
                _portCom.Open();
                _portCom.Close(); 
                CreateComm();
                return openport(printerPort, BaudRate);
            }
        }

        public override void Close()
        {
            if (Isps1xdCom)
            {
                base.Close();
            }
            else
            {
                // Releases the port before destroying the DLL connection object, which is the
                // reverse of the order used in Open.
                closeport();
                destoryComm();
            } 
        }

        /// <summary>
        /// Sets tare through the DLL's Peelskin whichever path Open took.
        /// </summary>
        public override bool SetWeight()
        {
            return Peelskin();
        }
        /// <summary>
        /// The escaped "." matches only a decimal point, so "1x234" or "12345" does not match.
        /// Text without a match then fails TryParse below.
        /// </summary>
        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"\d{1,3}\.\d{3}");
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            if (Isps1xdCom)
            {
                return GetDataFromCom(ref decValue, ref retmsg);
            }
            // On the native path decValue is reset to 0 first, so a failed read returns 0 rather
            // than the previous weight.
            decValue = 0m;
            retmsg = "";
            string weight = "";
            System.DateTime time = System.DateTime.Now;
            weight = GetWeight();
            // The reply must contain KG. Otherwise the raw reply, if there is one, is appended to
            // the message.
            if (weight == null || weight.IndexOf("KG") < 0)
            {
                retmsg = "未知取到重量！" + weight;
                return false;
            }
            if (weight.Length > 2)
            {
                // Example: "1,234KG" becomes "1.234" after KG is removed and the comma is swapped,
                // which parses to 1.234 under a culture that uses a dot as decimal separator.
                if (!decimal.TryParse(weight.Replace("KG", "").Replace(",", ".").Trim(), out decValue))
                {
                    retmsg = "未知数据！" + weight; 
                    return false;
                }
            }
            else
            {
                retmsg = "超时,未取到数据！"; 
                return false;
            }
            return true;
        }

        //计量支持驱动不够好的取数据方式
        public bool GetDataFromCom(ref decimal decValue,ref string retmsg)
        {
            // Keeps the caller's value so that a parse failure can restore it. A short read never
            // assigns decValue, so it keeps its value too.
            decimal OldData = decValue;
            retmsg = "";
            string weightString = "";
            _portCom.DtrEnable = true;
            // In test mode the method waits 100 ms, so more of the scale's output is in the
            // receive buffer when ReadExisting drains it.
            if (Isps1xdTest)
                System.Threading.Thread.Sleep(100);
            weightString = _portCom.ReadExisting();
            // Fewer than five buffered characters is reported as a timeout.
            if (weightString.Length >= 5)
            {
                if (weightString.IndexOf(',') >= 0)
                {
                    weightString = weightString.Replace(',', '.');
                }
                // Only the first match is kept, so "ST 12.345kg" yields "12.345". When nothing
                // matches, Value is an empty string.
                weightString = reg.Match(weightString).Value;
                if (!decimal.TryParse(weightString, out decValue))
                {
                    retmsg = "未知数据！" + weightString;
                    decValue = OldData;
                    return false;
                }
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }
            return true;
        }    
    }
}
