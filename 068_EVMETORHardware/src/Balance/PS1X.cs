/*
 * Wraps a scale driven through native functions imported from Libraries\PS1DLL.dll: Open checks
 * the port with a managed SerialPort, then creates the library's COM object and opens the port
 * inside it; SetWeight and GetData call the library, and Close closes the port and destroys the
 * object. GetData reads either the full value string or the weight string, picks and cleans the
 * weight text and parses it, keeping Config.LastValue as the shared last good reading.
 * GetDataFromCom is a separate path that reads the managed port directly.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 顶尖PS1X
    /// / 2020-08-07 17:17:14 [WORKING][2]  称返回: ST,GS,+  0.313kgSY;ST,GS,kgSY*0d
    /// <compile path="Libraries\\" file="PS1DLL.dll"  class="PS1X"/>
    /// 
    /// </summary>
    public class PS1X : BalanceBase
    {
        /// <summary>
        /// "1" means Open ran and "2" means Close ran, so repeated calls do nothing. The flag is
        /// set before the port work and reset to "0" when Open fails, so a later Open tries again.
        /// </summary>
        private string _comPortStatus = "0";


        /// <summary>
        /// A missing DLL or entry point throws on the first call; Open, Close, SetWeight and
        /// GetData catch and log such exceptions.
        /// </summary>
        [DllImport(@"Libraries\PS1DLL.dll")]
        public static extern void CreateComm(); //生成COM对象

        [DllImport(@"Libraries\PS1DLL.dll")]
        public static extern void destoryComm();//销毁COM对象
       
        [DllImport(@"Libraries\PS1DLL.dll")]
        public static extern void closeport();  //关闭串口
       
        [DllImport(@"Libraries\PS1DLL.dll")]
        public static extern bool openport(string iCom, int iBaud);//打开串口

        [DllImport(@"Libraries\PS1DLL.dll")]
        public static extern string GetWeight();//获取重量
        [DllImport(@"Libraries\PS1DLL.dll")]
        public static extern string GetAllValue();//获取当前的数据的重量，总价等信息
        
        [DllImport(@"Libraries\PS1DLL.dll")]
        public static extern bool Peelskin();//去皮

        [DllImport(@"Libraries\PS1DLL.dll")]
        public static extern bool ClearZero();//清零

        [DllImport(@"Libraries\PS1DLL.dll")]
        public static extern bool SendPrice(double price);//发送单价

        public override string GetName()
        {
            return "顶尖(PS1X)";
        }

        public override bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            try
            {
                if (_comPortStatus == "1")
                {
                    return true;
                }

                _comPortStatus = "1";

                this._portCom = new System.IO.Ports.SerialPort(printerPort, BaudRate);
                this._portCom.DtrEnable = true;
                this._portCom.RtsEnable = true;
                // Opening and closing the managed port first makes an unavailable port throw here
                // into the catch; it is closed again before openport because an open SerialPort
                // would keep holding the port the library needs.
                this._portCom.Open();
                this._portCom.Close();

                CreateComm();          
                bool opened = openport(printerPort, BaudRate);
                if (!opened)
                {
                    _comPortStatus = "0";
                }
                return opened;
            }
            catch (Exception ex)
            {
                _comPortStatus = "0";
                BalanceFatory.WriteBalanceLog(String.Format("【#1】[{0}] 打开Com口异常：{1}", GetName(), ex.ToString()));
                return false;
            }

        }

        public override void Close()
        {
            try
            {
                if (_comPortStatus == "2")
                {
                    return;
                }

                _comPortStatus = "2";

                closeport();//关闭串口
                // closeport runs and the thread waits 350 ms before destoryComm, so the port is
                // closed before the object is torn down; a later Open runs fully again since it
                // checks only for "1".
                System.Threading.Thread.Sleep(350);
                destoryComm();

            }
            catch (Exception ex)
            {
                BalanceFatory.WriteBalanceLog(String.Format("【#2】[{0}] 关闭Com口异常：{1}", GetName(), ex.ToString()));
            }
        }

        public override bool SetWeight()
        {
            try
            {
                // Peelskin's result is passed through; an exception from the native call is logged
                // and reported as false.
                return  Peelskin();//去皮
            }
            catch(Exception ex)
            {
                BalanceFatory.WriteBalanceLog(String.Format("【#3】[{0}] Peelskin方法调用异常：{1}", GetName(), ex.ToString()));
                return false;
            }
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            try
            {
                bool isNegative = false;
                String dataStr = String.Empty;



                if (Config.GetHideParaValue("hid_ps1x_mode") == "")
                {
      
                    if (!Config.IsInitPS1XPrice)
                    {
                        Config.IsInitPS1XPrice = true;
                    }

                    dataStr = GetAllValue();
                    BalanceFatory.WriteBalanceLog(String.Format("【#900】 取到所有值:{0}", dataStr));
                    // When the second part is empty the weight comes from characters 1 to 9 of the
                    // first part, otherwise the second part is used whole; with fewer than two
                    // parts, or a first part under 10 characters, dataStr keeps the whole raw
                    // string.
                    String[] dataArr = dataStr.Split(';');

                    if (dataArr.Length >= 2)
                    {

                        if (dataArr[1] == "")
                        {
                            // E.g. first part "W-00.212KG" gives "-00.212KG", which the next check
                            // turns into "00.212KG" with isNegative set, and which later parses to
                            // -0.212.
                            if (dataArr[0].Length >= 10)
                                dataStr = dataArr[0].Substring(1, 9); //截取0.212KG类似格式
                        }
                        else
                        {
                            dataStr = dataArr[1];
                        }

                        BalanceFatory.WriteBalanceLog(String.Format("【#901】 解析得到重量:{0}", dataStr));

                        if (dataStr.Length > 0 && dataStr[0] == '-')
                        {
                            isNegative = true;
                            dataStr = dataStr.Substring(1);
                        }
                    }
                    else
                    {
                        BalanceFatory.WriteBalanceLog(String.Format("【#999】 值异常:{0}", dataStr));
                    }
                }
                else
                {
                    dataStr = GetWeight();
                    BalanceFatory.WriteBalanceLog(String.Format("【#900】 取到重量值:{0}", dataStr));
                }

                BalanceFatory.WritrBalanceWeighValue(GetName(), dataStr);

                // An empty reading counts as success and returns the previous Config.LastValue
                // rather than 0.
                if (String.IsNullOrEmpty(dataStr))
                {
                    decValue = Config.LastValue;
                    BalanceFatory.WriteBalanceLog(String.Format("【#111】 未取到重量, 维持原值:{0}", decValue));
                    return true;
                }

                // Text without "KG" or "SJ" is rejected without touching Config.LastValue.
                if (dataStr == null || (dataStr.IndexOf("KG") < 0 && dataStr.IndexOf("SJ") < 0))
                {
     
                    retmsg = "未知重量！" + dataStr;
                    return false;
                }

                if (dataStr.Length > 2)
                {
                    // "SJ" is checked first, so a string holding both markers only has "SJ"
                    // removed and then fails to parse.
                    if (dataStr.IndexOf("SJ") >= 0)
                    {
                        if (!decimal.TryParse(dataStr.Replace("SJ", "").Trim(), out decValue))
                        {
                            retmsg = "未知数据！" + dataStr;
                            Config.LastValue = 0;
                            return false;
                        }
                    }
                    else
                    {
                        if (!decimal.TryParse(dataStr.Replace("KG", "").Trim(), out decValue))
                        {
                            retmsg = "未知数据！" + dataStr;
                            Config.LastValue = 0;
                            return false;
                        }
                    }

                    // Only a comma after index 0 triggers the scaling; under a culture where ','
                    // is the group separator, "1,234KG" parses as 1234 and becomes 1.234.
                    if (dataStr.IndexOf(",") > 0)
                    {
                        decValue = decValue / 1000;
                    }

                    if (isNegative)
                    {
                        decValue = decValue * -1;
                    }

                    Config.LastValue = decValue;
                    return true;
                }
                else
                {
                    if(String.IsNullOrEmpty(dataStr)) {
                        retmsg = "未知重量！";
                        return false;
                    }

                    // Here dataStr can only be "KG" or "SJ", so TryParse fails, decValue becomes
                    // 0, and 0 is stored and returned as success.
                    decimal.TryParse(dataStr, out decValue);

                    if (isNegative)
                    {
                        decValue = decValue * -1;
                    }

                    Config.LastValue = decValue;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a native call, is logged, resets
                // Config.LastValue to 0 and returns false.
                BalanceFatory.WriteBalanceLog(String.Format("【#4】[{0}] 取重异常：{1}",GetName(),ex.ToString()));
                retmsg = "未知重量！";
                Config.LastValue = 0;
                return false;
            }
        }

        /// <summary>
        /// Returns the last n characters of str: "" for null or empty, str itself when n is at
        /// least its length, and "" when Substring throws, e.g. for a negative n.
        /// </summary>
        public string Right(string str, int n)
        {
            try
            {
                if (String.IsNullOrEmpty(str))
                {
                    return "";
                }
                if (str.Length <= n)
                {
                    return str;
                }
                return str.Substring(str.Length - n);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Matches one to three digits, any single character, then three digits; only the first
        /// match is used.
        /// </summary>
        static Regex reg = new Regex(@"\d{1,3}.\d{3}");

        public bool GetDataFromCom(ref decimal decValue, ref string retmsg)
        {
            // The incoming value is kept so a parse failure can restore it; the timeout branch
            // leaves it unchanged as well.
            decimal lastDec = decValue;
            retmsg = "";
            string str = "";
            byte[] getgrossweights = new byte[] { 0x11 };
            _portCom.DtrEnable = true;
            System.Threading.Thread.Sleep(100);
            // Reads only text already buffered on _portCom after a 100 ms wait.
            str = _portCom.ReadExisting();
            BalanceFatory.WritrBalanceWeighValue(GetName(), str);
            if (str.Length >= 5) //最少四位数值，再加个-号，共5位
            {
                if (str.IndexOf(',') >= 0)
                {
                    str = str.Replace(',', '.');
                }
                // E.g. "+ 0,313kg" becomes "+ 0.313kg" and then "0.313"; with no match Value is
                // "", so parsing fails and the old value is restored.
                str = reg.Match(str).Value;
                if (!decimal.TryParse(str, out decValue))
                {
                    retmsg = "未知数据！" + str;
                    decValue = lastDec;
                    return false;
                }
                return true;
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }
        }
    }
}
