/*
 * Drives a weighing board over a serial port as a single shared instance. Each command is a fixed
 * byte frame; the Save_ methods and SetFullLoadWeight overwrite digit positions in their frame
 * with ASCII digits before sending. ExecWithEmpty only writes, while ExecWithResponse clears the
 * input buffer, writes, waits SleepInterval milliseconds and returns whatever bytes arrived. Both
 * lock on the current port object. Assigning SerialPort runs borad_init, which throws when
 * ReadConfig fails.
 */
namespace EVMETOR.Balance.Utils
{
    using System;
    using System.IO.Ports;
    using System.Text;
    using System.Threading;

    public class SeTAQBoard
    {
        /// <summary>
        /// The frames are mutable instance arrays patched in place, so a later send of the same
        /// frame reuses the last digits written into it.
        /// </summary>
        byte[] cmd_get_weight = new byte[] { 0x02, 0x41, 0x4E, 0x31, 0x03 };
        byte[] cmd_zero_clear = new byte[] { 0x02, 0x41, 0x5A, 0x03 };
        byte[] cmd_clear_tare = new byte[] { 0x02, 0x41, 0x54, 0x03 };
        byte[] cmd_set_piont = new byte[] { 0x02, 0x41, 0x41, 0x33, 0x03 };
        byte[] cmd_set_devision = new byte[] { 0x02, 0x41, 0x42, 0x31, 0x30, 0x03 };
        byte[] cmd_set_uint = new byte[] { 0x02, 0x41, 0x47, 0x31, 0x03 };
        byte[] cmd_set_maxweight = new byte[] { 0x02, 0x41, 0x43, 0x30, 0x31, 0x35, 0x30, 0x30, 0x30, 0x03 };
        byte[] cmd_calibration_zero = new byte[] { 0x02, 0x41, 0x45, 0x03 };
        byte[] cmd_calibration_full = new byte[] { 0x02, 0x41, 0x46, 0x30, 0x32, 0x30, 0x30, 0x30, 0x30, 0x03 };
        byte[] cmd_set_filter = new byte[] { 0x02, 0x41, 0x44, 0x32, 0x03 };
        byte[] cmd_set_zero_trace = new byte[] { 0x02, 0x41, 0x48, 0x31, 0x03 };
        byte[] cmd_set_zerorange_hand = new byte[] { 0x02, 0x41, 0x4A, 0x31, 0x03 };
        byte[] cmd_set_zerorange_start = new byte[] { 0x02, 0x41, 0x4B, 0x31, 0x03 };
        byte[] cmd_set_addr = new byte[] { 0x02, 0x41, 0x4C, 0x31, 0x30, 0x03 };
        byte[] cmd_set_samplerate = new byte[] { 0x02, 0x41, 0x4D, 0x31, 0x03 };
        byte[] cmd_get_config = new byte[] { 0x02, 0x41, 0x51, 0x03 };
        byte[] cmd_get_maxWeight = new byte[] { 0x02, 0x41, 0x53, 0x03 };
        /// <summary>
        /// Milliseconds ExecWithResponse waits between writing a command and reading its reply.
        /// </summary>
        private int _sleepInterval = 60;
        private SerialPort ads_port;
        private static readonly Object lockObject = new object();
        private static SeTAQBoard singleton = null;

        private SeTAQBoard()
        {
        }

        /// <summary>
        /// Creates the instance at most once under lockObject and hands every caller the same
        /// object. Its port reference persists until it is replaced.
        /// </summary>
        public static SeTAQBoard Instance()
        {
            if (singleton == null)
            {
                lock (lockObject)
                {
                    if (singleton == null)
                    {
                        singleton = new SeTAQBoard();
                    }
                }
            }

            return singleton;
        }

        public SerialPort SerialPort
        {
            set
            {
                // The first assignment stores the port and runs borad_init without opening the
                // port. Later assignments open the new port if it is closed and run borad_init; on
                // any failure they restore the previous port and rethrow. A new port that is
                // already open is stored without borad_init.
                if (ads_port == null)
                {
                    ads_port = value;
                    borad_init();
                }
                else
                {
                    // Locks the previous port object, so a command already running on it finishes
                    // before the swap; later commands lock on the new port.
                    lock (ads_port)
                    {
                        SerialPort old_port = ads_port;
                        ads_port = value;

                        if (ads_port.IsOpen != true)
                        {
                            try
                            {
                                ads_port.Open();
                                borad_init();
                            }
                            catch (Exception ex)
                            {
                                ads_port = old_port;
                                throw ex;
                            }
                        }
                    }
                }
            }
            get { return ads_port; }
        }

        /// <summary>
        /// Closes and disposes the port but keeps the reference. A disposed port reports not open,
        /// so the Exec methods do nothing until another port is assigned. Errors are swallowed.
        /// </summary>
        public void Close()
        {
            try
            {
                if (null != ads_port)
                {
                    if (ads_port.IsOpen == true)
                        ads_port.Close();
                    ads_port.Dispose();
                }
            }
            catch
            {
            }
        }

        public int SleepInterval
        {
            get { return _sleepInterval; }
            set { _sleepInterval = value; }
        }

        public void ExecWithEmpty(byte[] cmd)
        {
            // Does nothing, without any error, when there is no port or it is closed.
            if (null != ads_port && ads_port.IsOpen == true)
            {
                lock (ads_port)
                {
                    ads_port.Write(cmd, 0, cmd.Length);
                }
            }
        }

        public byte[] ExecWithResponse(byte[] cmd)
        {
            // Returns null when there is no port, the port is closed, or nothing arrived within
            // the wait. Bytes that arrive after the wait are not read. A read failure is rethrown
            // as a plain Exception.
            if (null != ads_port && ads_port.IsOpen == true)
            {
                lock (ads_port)
                {
                    // Clears the input buffer first so leftover bytes from earlier replies are not
                    // returned with this one.
                    ads_port.DiscardInBuffer();
                    ads_port.Write(cmd, 0, cmd.Length);
                    Thread.Sleep(SleepInterval);
                    int byteCount = ads_port.BytesToRead;

                    if (byteCount > 0)
                    {
                        byte[] result = new byte[byteCount];

                        try
                        {
                            ads_port.Read(result, 0, byteCount);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(ex + ": 串口无响应或操作失败");
                        }
                        return result;
                    }
                }
            }
            return null;
        }

        //校验应答数据(此处缺搬运器无此应答协议)
        private bool CheckDataProtocol(byte[] result)
        {
            // Any reply of 22 bytes or more passes; its content is not inspected.
            if (result.Length >= 22)
            {
                return true;
            }

            return false;
        }

        //初始化电子称的重量参数
        private void borad_init()
        {
            // Throws only when ReadConfig reports false.
            if (!ReadConfig())
            {
                throw new Exception("参数初始化失败");
            }
        }

        //读取电子称重量
        public decimal RawValue
        {
            get;
            set;
        }

        //读取电子称净重量
        public decimal NetWeight
        {
            get;
            set;
        }

        //置零后的重量
        public decimal ZeroWeight
        {
            get;
            set;
        }

        //读取电子称皮重
        public decimal TareWeight
        {
            get;
            set;
        }

        //读取电子称最大秤量
        public int SetMaxWeight
        {
            get;
            set;
        }

        //读取电子称小数点
        public int SetDotPoint
        {
            get;
            set;
        }

        //读取电子称显示分度
        public int SetDevision
        {
            get;
            set;
        }

        //读取电子称滤波
        public int SetFilter
        {
            get;
            set;
        }

        //读取电子称重量单位
        public int SetUint
        {
            get;
            set;
        }

        //读取电子称零点跟踪
        public int SetZeroTrace
        {
            get;
            set;
        }

        //读取电子称开机置零
        public int SetZeroByHand
        {
            get;
            set;
        }

        //读取电子称手动置零
        public int SetZeroByStart
        {
            get;
            set;
        }

        //读取电子称采样速率
        public int SetSampleRate
        {
            get;
            set;
        }

        //事件
        public event EventHandler TareValueChanged;
        public event EventHandler WeightValueChanged;

        //电子地磅置零
        public void ZeroClear()
        {
            // Nothing is sent while the port is closed, because ExecWithEmpty also checks IsOpen.
            if (null != ads_port)
            {
                // Sends the framed zero command under the port lock.
                ExecWithEmpty(cmd_zero_clear);
            }
        }

        //清除皮重
        public void ClearTare()
        {
            if (null != ads_port)
            {
                ExecWithEmpty(cmd_clear_tare);
            }
        }

        //去皮重
        public void TareClear()
        {
        }

        //获取皮重
        public void GetTareWeight()
        {
        }

        //读配置
        private bool ReadConfig()
        {
            // Returns true whenever ExecWithResponse does not throw, including when it returns
            // null for no reply; the reply is not parsed.
            try
            {
                byte[] result_sz = ExecWithResponse(cmd_get_config);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //读最大秤量配置(矿山秤专用)
        private bool ReadMaxWeightConfig()
        {
            // Takes six bytes from offset 2 of the reply, parses them in the default code page and
            // divides by 1000, so the text "150000" sets SetMaxWeight to 150. Non-digit text makes
            // int.Parse throw out of this method.
            byte[] result_sz = ExecWithResponse(cmd_get_maxWeight);
            if (result_sz != null && result_sz.Length > 0)
            {
                GLog.WriteBalanceLog("ReadConfig#:3");
                if (CheckDataProtocol(result_sz) == true)
                {
                    GLog.WriteBalanceLog("ReadConfig#:4");
                    byte[] result_sz_rec = new byte[6];
                    Array.Copy(result_sz, 2, result_sz_rec, 0, 6);
                    SetMaxWeight = int.Parse(Encoding.Default.GetString(result_sz_rec)) / 1000;
                    return true;
                }
            }

            return false;
        }

        //空称回零点
        public void SetDeadLoadWeight()
        {
            // Has no null check of its own and relies on ExecWithEmpty's check.
            ExecWithEmpty(cmd_calibration_zero);
        }

        //满量程标定
        public void SetFullLoadWeight(double double_value)
        {
            // Scales by 10^SetDotPoint, rounds, and writes six decimal digits, most significant
            // first, at positions 3 to 8 as digit + 48 (ASCII '0'). For example, 20.5 with
            // SetDotPoint 2 gives 2050, written as 0,0,2,0,5,0. A value of 1000000 or more puts 10
            // + 48 in position 3.
            int int_value = (int)Math.Round(double_value * Math.Pow(10, SetDotPoint));
            int temp = 0;

            temp = int_value / 100000;
            cmd_calibration_full[3] = (byte)(temp + 48);
            int_value = int_value - temp * 100000;
            temp = int_value / 10000;
            cmd_calibration_full[4] = (byte)(temp + 48);
            int_value = int_value - temp * 10000;
            temp = int_value / 1000;
            cmd_calibration_full[5] = (byte)(temp + 48);
            int_value = int_value - temp * 1000;
            temp = int_value / 100;
            cmd_calibration_full[6] = (byte)(temp + 48);
            int_value = int_value - temp * 100;
            temp = int_value / 10;
            cmd_calibration_full[7] = (byte)(temp + 48);

            temp = (int_value - temp * 10) / 1;
            cmd_calibration_full[8] = (byte)(temp + 48);
            ExecWithEmpty(cmd_calibration_full);
        }

        //称重
        public string Weighing(int sleepInterval)
        {
            // Returns the raw reply decoded with the system default code page, or an empty string
            // when there is no reply or anything throws. The wait comes from SleepInterval.
            byte[] result_sz = null;
            byte[] rev = new byte[7];
            string strResult = "";
            try
            {
                result_sz = ExecWithResponse(cmd_get_weight);
                if (result_sz != null && result_sz.Length > 0)
                {
                    strResult = Encoding.Default.GetString(result_sz, 0, result_sz.Length);
                }
            }
            catch
            {
            }

            return strResult;
        }

        /// <summary>
        /// Like the other single-digit setters below, writes data + 48 into position 3 of its
        /// frame. Only 0 to 9 give a digit character; for example, 3 becomes 51, which is '3'.
        /// </summary>
        public void Save_DotPoint(int data) //设置小数点
        {
            cmd_set_piont[3] = (byte)(data + 48);

            ExecWithEmpty(cmd_set_piont);
        }

        /// <summary>
        /// Splits the value into tens and ones at positions 3 and 4, so 10 becomes '1','0'. Values
        /// above 99 put a non-digit in position 3.
        /// </summary>
        public void Save_Devision(int data) //设置分度值
        {
            int temp = 0;
            temp = data / 10;
            int temp1 = data % 10;

            cmd_set_devision[3] = (byte)(temp + 48);
            cmd_set_devision[4] = (byte)(temp1 + 48);

            ExecWithEmpty(cmd_set_devision);
        }

        public void Save_Uint(int data) //设置重量单位
        {
            cmd_set_uint[3] = (byte)(data + 48);
            ExecWithEmpty(cmd_set_uint);
        }

        public void Save_Filter(int data) //设置滤波参数
        {
            cmd_set_filter[3] = (byte)(data + 48);
            ExecWithEmpty(cmd_set_filter);
        }

        public void Save_ZeroTrace(int data) //设置零点追踪
        {
            cmd_set_zero_trace[3] = (byte)(data + 48);
            ExecWithEmpty(cmd_set_zero_trace);
        }

        public void Save_ZeroRange_Hand(int data) //设置手动置零
        {
            cmd_set_zerorange_hand[3] = (byte)(data + 48);
            ExecWithEmpty(cmd_set_zerorange_hand);
        }

        public void Save_ZeroRange_Start(int data) //设置开机置零
        {
            cmd_set_zerorange_start[3] = (byte)(data + 48);
            ExecWithEmpty(cmd_set_zerorange_start);
        }

        public void Save_SampleRate(int data) //设置采样速率
        {
            cmd_set_samplerate[3] = (byte)(data + 48);
            ExecWithEmpty(cmd_set_samplerate);
        }

        /// <summary>
        /// Writes hundreds, tens and ones at positions 3, 4 and 5, so 150 becomes '1','5','0'. The
        /// frame's remaining positions keep their initial bytes.
        /// </summary>
        public void Save_MaxWeight(int raw_value) //设置最大秤量
        {
            int data = 0;
            data = raw_value / 100;
            cmd_set_maxweight[3] = (byte)(data + 48);
            raw_value = raw_value - data * 100;
            data = raw_value / 10;
            cmd_set_maxweight[4] = (byte)(data + 48);
            raw_value = raw_value - data * 10;
            data = raw_value / 1;
            cmd_set_maxweight[5] = (byte)(data + 48);
            raw_value = raw_value - data;

            ExecWithEmpty(cmd_set_maxweight);
        }
    }
}
