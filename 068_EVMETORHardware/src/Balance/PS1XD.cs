/*
 * Wraps the same native Libraries\PS1DLL.dll functions for a second scale model: Open checks the
 * port with a managed SerialPort and then opens it inside the library, Close tears it down,
 * SetWeight tares through the library, and GetData parses the library's weight string. Unlike
 * PS1X, GetData always starts from 0 and neither reads nor writes Config.LastValue.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// PS1XD
    /// <compile path="Libraries\\" file="PS1DLL.dll"  class="PS1XD"/>
    /// </summary>
    public class PS1XD : BalanceBase
    {
        /// <summary>
        /// "1" means Open succeeded and "2" means Close ran. The flag is set only after the port
        /// opens, so a failed Open lets later Open calls try again.
        /// </summary>
        private string _comPortStatus = "0";

        /// <summary>
        /// A missing DLL or entry point throws on the first call; the wrapping methods catch and
        /// log it.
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
            return "顶尖(PS1XD)";
        }
      
        public override bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            try
            {
                if (_comPortStatus == "1")
                {
                    return true;
                }

                this._portCom = new System.IO.Ports.SerialPort(printerPort, BaudRate);
                this._portCom.DtrEnable = true;
                this._portCom.RtsEnable = true;
                // Opening and closing the managed port makes an unavailable port throw into the
                // catch before the library is touched, and closing it first leaves the port free
                // for openport.
                this._portCom.Open();
                this._portCom.Close();
 
                CreateComm();
                bool opened = openport(printerPort, BaudRate);
                if (opened)
                {
                    _comPortStatus = "1";
                }
                return opened;
            }
            catch (Exception ex)
            {
                // An exception leaves _comPortStatus unchanged and is reported as false.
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
                // closeport runs, then a 350 ms wait, before destoryComm tears down the object; an
                // exception in either is logged and swallowed.
                System.Threading.Thread.Sleep(350);
                destoryComm();

            }
            catch (Exception ex)
            {
                BalanceFatory.WriteBalanceLog(String.Format("【#2】[{0}]关闭Com口异常：{1}", GetName(), ex.ToString()));
            }
        }



        public override bool SetWeight()
        {
            try
            {
                // Peelskin's result is returned directly; an exception is logged and turned into
                // false.
                return Peelskin();//去皮
            }
            catch (Exception ex)
            {
                BalanceFatory.WriteBalanceLog(String.Format("【#3】[{0}] Peelskin方法调用异常：{1}", GetName(), ex.ToString()));
                return false;
            }
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            try
            {
                decValue = 0;
                retmsg = "";
                string str = "";
                DateTime startdate = DateTime.Now;
                str = GetWeight();
                BalanceFatory.WritrBalanceWeighValue(GetName(), str);
                // A null result, or one without "KG" or "SJ", fails with the raw text in retmsg.
                if (str == null || (str.IndexOf("KG") < 0 && str.IndexOf("SJ") < 0))
                {
                    retmsg = "未知重量！" + str;
                    return false;
                }

                if (str.Length > 2)
                {
                    // "SJ" is removed in preference to "KG", so text holding both markers keeps
                    // "KG" and fails to parse.
                    if (str.IndexOf("SJ") >= 0)
                    {
                        if (!decimal.TryParse(str.Replace("SJ", "").Trim(), out decValue))
                        {
                            retmsg = "未知数据！" + str;
                            return false;
                        }
                    }
                    else
                    {
                        if (!decimal.TryParse(str.Replace("KG", "").Trim(), out decValue))
                        {
                            retmsg = "未知数据！" + str;
                            return false;
                        }
                    }


                    // Only a comma after index 0 scales by 1000; under a culture where ',' is the
                    // group separator, "1,234KG" parses as 1234 and ends as 1.234.
                    if (str.IndexOf(",") > 0)
                    {
                        decValue = decValue / 1000;
                    }
                    return true;
                }
                else
                {
                    // Reached only for exactly "KG" or "SJ", the two-character strings that pass
                    // the check above.
                    retmsg = "超时,未取到数据！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including native ones, are logged and reported as an unknown weight.
                BalanceFatory.WriteBalanceLog(String.Format("【#4】[{0}] 取重异常：{1}", GetName(), ex.ToString()));
                retmsg = "未知重量！";
                return false;
            }
        }

        /// <summary>
        /// Matches one to three digits, a literal '.', then three digits; only the first match
        /// counts.
        /// </summary>
        static Regex reg = new Regex(@"\d{1,3}\.\d{3}");
        public bool GetDataFromCom(ref decimal decValue, ref string retmsg)
        {
            // The caller's value is saved so a failed parse can put it back; the timeout branch
            // leaves it as it was.
            decimal lastDec = decValue;
            retmsg = "";
            string str = "";
            byte[] getgrossweights = new byte[] { 0x11 };
            _portCom.DtrEnable = true;
            System.Threading.Thread.Sleep(100);
            // Reads only text already buffered on _portCom after the 100 ms wait.
            str = _portCom.ReadExisting();
            if (str.Length >= 5) //最少四位数值，再加个-号，共5位
            {
                if (str.IndexOf(',') >= 0)
                {
                    // Commas become decimal points before matching, so "+ 0,313kg" yields "0.313"
                    // and 0.313; text without a match gives "", which fails to parse.
                    str = str.Replace(',', '.');
                }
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
