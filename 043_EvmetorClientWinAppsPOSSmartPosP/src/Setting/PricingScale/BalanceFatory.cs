/*
 * Provides a static front for an electronic pricing scale. Its properties read and write the
 * shared BalanceSetting.Instance. It picks a BalanceBase driver for the configured type and
 * rebuilds it whenever the type name changes. The zero, tare and clear-tare commands either adjust
 * a software tare value or open the port and send the command to the device. A one-shot Timer
 * callback starts a background task that keeps reading into one shared BalanceData until StopTimer
 * or a newer loop ends it. StarTimer acts only after StopTimer has run, so the two must be called
 * in stop-then-start order.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Helper;
using System.Threading.Tasks;
using System.Threading;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.Balance;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PricingScale
{
    public static class BalanceFatory
    {
        #region >>>优化称重
        public delegate void dlgWgtChange(decimal wgt, bool durableFlag);

        public delegate void dlgError(string msg);

        public static event dlgWgtChange OnWgtChange;
        public static event dlgError OnError;

        private static bool _isExit = false;
        private static bool _isFinish = false;

        /// <summary>
        /// 称重对象
        /// </summary>
        private static BalanceData m_balancedata = new BalanceData();

        /// <summary>
        /// Caches the driver across calls. Only the CurrentBalance getter replaces it, and only
        /// when the configured type name differs from the driver's GetName().
        /// </summary>
        private static BalanceBase _currentBalance = null;

        /// <summary>
        /// 后台线程
        /// </summary>
        private static Timer timer = new Timer(GetWeight, null, Timeout.Infinite, Timeout.Infinite);

        /// <summary>
        /// Guards the driver swap in CurrentBalance so that concurrent callers build at most one
        /// replacement.
        /// </summary>
        private static readonly object _locker = new object();

        /// <summary>
        /// 称重是否可用
        /// </summary>
        public static bool IsOpen
        {
            get
            {
                // Reflects the user's choice to use a scale, not whether the port is open.
                return BalanceSetting.Instance.IsOpen;
            }
        }

        /// <summary>
        /// 是否自动回传重量
        /// </summary>
        public static bool AutoGetWgt
        {
            get { return BalanceSetting.Instance.AutoGetWgt; }
        }
        /// <summary>
        /// 声明一串处理方式（枚举）变量名
        /// </summary>
        public static BalanceType BalanceType
        {
            get { return BalanceSetting.Instance.BalanceType; }
        }
        /// <summary>
        /// 获取当前处理方式（字符串）
        /// </summary>
        public static string BalanceTypeName
        {
            get { return BalanceSetting.Instance.BalanceTypeName; }
        }
        /// <summary>
        /// 获取串口名字
        /// </summary>
        public static string PrinterPort
        {
            get { return BalanceSetting.Instance.PrinterPort; }
        }
        /// <summary>
        /// 获取波特率
        /// </summary>
        public static int BaudRate
        {
            get { return BalanceSetting.Instance.BaudRate; }
        }
        /// <summary>
        /// 奇偶校验
        /// </summary>
        public static char Cparity
        {
            get { return BalanceSetting.Instance.Cparity; }

        }
        /// <summary>
        /// 指定的位长度
        /// </summary>
        public static byte ByteSize
        {
            get { return BalanceSetting.Instance.ByteSize; }
        }
        /// <summary>
        /// 停止位
        /// </summary>
        public static byte StopBits
        {
            get { return BalanceSetting.Instance.StopBits; }
        }

        /// <summary>
        /// 手动自动确认称重
        /// </summary>
        public static bool AutoConfirm
        {
            get { return BalanceSetting.Instance.AutoConfirm; }
        }
        /// <summary>
        /// 获取一个值，用于判断是否连续获取重量
        /// </summary>
        public static bool ContinuousWeighing
        {
            get { return BalanceSetting.Instance.ContinuousWeighing; }

        }

        /// <summary>
        /// 皮重
        /// </summary>
        public static decimal Tare
        {
            get
            {
                return BalanceSetting.Instance.Tare;
            }
            set
            {
                // Writes into the shared settings. In software tare mode this value is the tare
                // that each successful reading copies into BalanceInfo.Trae.
                BalanceSetting.Instance.Tare = value;
            }
        }

        /// <summary>
        /// 软件去皮
        /// </summary>
        public static bool SoftwareToTare
        {
            get
            {
                return BalanceSetting.Instance.SoftwareToTare;
            }
        }

        /// <summary>
        /// 单位换算后是否四舍五入
        /// </summary>
        public static bool UnitConvertRounding
        {
            get
            {
                return BalanceSetting.Instance.UnitConvertRounding;
            }
        }
        /// <summary>
        /// 是否退出
        /// </summary>
        public static bool IsExit
        {
            get { return _isExit; }
            set { _isExit = value; }
        }
        /// <summary>
        /// 是否完成
        /// </summary>
        public static bool IsFinish
        {
            get { return _isFinish; }
        }

        /// <summary>
        /// 获取重量时间间隔
        /// </summary>
        public static int FreshTime
        {
            get { return BalanceSetting.Instance.FreshTime; }
            set { BalanceSetting.Instance.FreshTime = value; }
        }
        /// <summary>
        /// 获取数据等待时间
        /// </summary>
        public static int Response_Time
        {
            get { return BalanceSetting.Instance.ResponseTime; }
        }
        /// <summary>
        /// 如果为false则只能取1次皮重，如果为true 则可以去多次皮重
        /// </summary>
        public static bool MultipleTrae
        {
            get { return BalanceSetting.Instance.MultipleTrae; }
        }
        /// <summary>
        /// 去皮重量
        /// </summary>
        public static decimal TareWeight
        {
            get { return BalanceSetting.Instance.TareWeight; }
        }
        /// <summary>
        /// 当前使用的称重类
        /// </summary>
        public static BalanceBase CurrentBalance
        {
            get
            {
                // The outer check skips the lock when the cached driver still matches. The inner
                // check repeats it so that two threads racing past the first test don't both
                // replace the driver. An old driver that is still open is closed first so its port
                // is released.
                if (_currentBalance == null || !_currentBalance.GetName().Equals(BalanceTypeName))
                {
                    lock (_locker)
                    {
                        if (_currentBalance == null || !_currentBalance.GetName().Equals(BalanceTypeName))
                        {
                            if (_currentBalance != null && _currentBalance.IsOpen)
                            {
                                _currentBalance.Close();
                            }
                            _currentBalance = BalanceSetting.GetBll(BalanceType);
                        }
                    }
                }
                return _currentBalance;
            }
            private set
            {
                _currentBalance = value;
            }
        }

        /// <summary>
        /// 称重信息
        /// </summary>
        public static BalanceData BalanceInfo
        {
            get
            {
                // Rebuilt lazily if null. The catch in GetWeightData also swaps in a fresh
                // instance.
                if (m_balancedata == null) { m_balancedata = new BalanceData(); }
                return m_balancedata;
            }
            private set { m_balancedata = value; }
        }
        /// <summary>
        /// 称重显示模式
        /// </summary>
        public static LocalMode.BizCom.WeightInfoMode WeightDisplayMode
        {
            get { return BalanceSetting.Instance.WeightDisplayMode; }
            set { BalanceSetting.Instance.WeightDisplayMode = value; }
        }
        /// <summary>
        /// 获取电子秤称重数据
        /// </summary>
        /// <returns></returns>
        public static BalanceData GetBalanceData()
        {
            // Performs a new read through GetWeightData instead of returning the last cached
            // BalanceInfo.
            return GetWeightData();
        }

        /// <summary>
        ///  置0操作
        /// </summary>
        public static bool ZeroSetting()
        {
            // Returns false when the scale is disabled, after closing the driver. In software tare
            // mode it only resets Tare to 0 and reports success without contacting the device.
            // Otherwise it opens the port if needed and returns the driver's SetZero result, and
            // any exception leaves the result false.
            bool isSuccess = false;//设置置0是否成功
            try
            {
                if (!IsOpen)
                {
                    if (CurrentBalance != null)
                    {
                        CurrentBalance.Close();
                    }
                    return false;
                }

                if (SoftwareToTare)
                {
                    Tare = 0;
                    return true;
                }
                if (CurrentBalance != null)
                {
                    if (!CurrentBalance.IsOpen)
                    {
                        //串口修复，主要解决偶发性，第一次打开指定串口失败，尝试2次
                        SerialPortFixer.Execute(PrinterPort);
                        CurrentBalance.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits);
                    }
                    isSuccess = CurrentBalance.SetZero();
                }
            }
            catch
            { }
            return isSuccess;
        }

        /// <summary>
        /// 置皮
        /// </summary>
        public static bool SetTare()
        {
            bool isSuccess = false;
            try
            {
                if (!IsOpen)
                {
                    if (CurrentBalance != null)
                    {
                        CurrentBalance.Close();
                    }
                    return false;
                }
                if (SoftwareToTare)
                {
                    // Software tare is taken only if the last reading succeeded and was stable.
                    // Otherwise the method falls through and returns false.
                    if (BalanceInfo.IsSuecess && BalanceInfo.IsWD)
                    {
                        // Takes a new reading rather than the cached one. If that reading fails,
                        // Net still holds the last good value, because GetWeightData updates Net
                        // only on success.
                        Tare = GetWeightData().Net;
                        return true;
                    }
                }
                else
                {
                    if (CurrentBalance != null)
                    {
                        if (!CurrentBalance.IsOpen)
                        {
                            //串口修复，主要解决偶发性，第一次打开指定串口失败，尝试2次
                            SerialPortFixer.Execute(PrinterPort);
                            CurrentBalance.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits);
                        }
                        // In device mode the result is whatever the driver's SetTare reports. A
                        // driver that is null leaves the result false.
                        isSuccess = CurrentBalance.SetTare();
                    }
                }
            }
            catch
            { }
            return isSuccess;
        }

        /// <summary>
        /// 清除置皮
        /// </summary>
        public static bool ClearTare()
        {
            bool isSuccess = false;
            try
            {
                if (!IsOpen)
                {
                    if (CurrentBalance != null)
                    {
                        CurrentBalance.Close();
                    }
                    return false;
                }
                if (SoftwareToTare)
                {
                    // Unlike ZeroSetting, clearing a software tare also requires a successful,
                    // stable last reading, so an unstable scale returns false and keeps the tare.
                    if (BalanceInfo.IsSuecess && BalanceInfo.IsWD)
                    {
                        Tare = 0;
                        return true;
                    }
                }
                else
                {
                    if (CurrentBalance != null)
                    {
                        if (!CurrentBalance.IsOpen)
                        {
                            //串口修复，主要解决偶发性，第一次打开指定串口失败，尝试2次
                            SerialPortFixer.Execute(PrinterPort);
                            CurrentBalance.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits);
                        }
                        isSuccess = CurrentBalance.ClearTare();
                    }
                }

            }
            catch
            { }
            return isSuccess;
        }

        /// <summary>
        /// Starts false, so StarTimer does nothing until StopTimer has run once. StopTimer likewise
        /// acts only once until the next start.
        /// </summary>
        public static bool _isTimerStop = false;
        /// <summary>
        /// 开始后台进程
        /// </summary>
        public static void StarTimer()
        {
            if (_isTimerStop)
            {
                _isTimerStop = false;
                //上次线程如果没有执行完，则取消一下
                if (_task != null && !_task.IsCompleted)
                {
                    // Asks a loop that is still running to exit. Setting Cancel on the driver is
                    // meant to cut short a read it is waiting on.
                    isGetWeightWhile = false;
                    if (CurrentBalance != null)
                    {
                        CurrentBalance.Cancel = true;
                    }
                }
                //等待上次线程执行完成，最多等待1秒，再开始新线程
                var num = 0;
                // Polls every 100 ms up to 10 times, so about one second at most. After that the
                // timer is rearmed even if the old task is still running.
                do
                {
                    if (_task == null || (_task != null && _task.IsCompleted))
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(100);
                    num++;
                } while (num < 10);

                // A due time of 1 ms with an infinite period fires GetWeight once, and GetWeight
                // starts the long-running loop itself.
                timer.Change(1, Timeout.Infinite);
            }
        }

        /// <summary>
        /// 结束后台进程
        /// </summary>
        public static void StopTimer()
        {
            if (!_isTimerStop)
            {
                _isTimerStop = true;
                isGetWeightWhile = false;
                if (CurrentBalance != null)
                {
                    CurrentBalance.Cancel = true;
                }
                // An infinite due time disables the timer, so the period argument has no effect.
                timer.Change(Timeout.Infinite, 1);
                // The port is closed here only while the scale is enabled. When it is disabled,
                // the driver is closed by the callers that check IsOpen.
                if (IsOpen && CurrentBalance != null && CurrentBalance.IsOpen)
                {
                    CurrentBalance.Close();
                }
            }
        }

        /// <summary>
        /// 计时器获取重量
        /// </summary>
        private static void GetWeight(object obj)
        {
            // Stops instead of looping when the scale is disabled or no driver exists. Because
            // StopTimer sets _isTimerStop, a later StarTimer can restart reading.
            if (!IsOpen || CurrentBalance == null)
            {
                StopTimer();
                return;
            }
            isGetWeightWhile = true;
            // Each loop gets its own token object. A later GetWeight replaces _loopToken, so an
            // older loop exits at its next check even if the other flags have been set back to
            // allow reading.
            var loopToken = new object();
            _loopToken = loopToken;
            _task = Task.Factory.StartNew(() =>
            {
                //暂时支持开启线程
                // Reads continuously with a 50 ms pause; each read also waits up to ResponseTime
                // inside the driver.
                while (isGetWeightWhile && !_isTimerStop && _loopToken == loopToken)
                {
                    GetWeightData();
                    System.Threading.Thread.Sleep(50);
                }
            });
        }

        /// <summary>
        /// 如果为true:则获取重量线程继续
        /// </summary>
        private static bool isGetWeightWhile = true;
        /// <summary>
        /// Holds the most recent loop task. StarTimer checks it for completion before rearming the
        /// timer.
        /// </summary>
        private static Task _task = null;
        private static object _loopToken = null;

        /// <summary>
        /// 获取重量数据
        /// </summary>
        /// <returns></returns>
        private static BalanceData GetWeightData()
        {
            try
            {
                //判断用户是否选择使用电子秤工具
                if (IsOpen)
                {
                    if (CurrentBalance != null)
                    {
                        // Drivers flagged IsDll skip opening the serial port.
                        if (!CurrentBalance.IsOpen && !CurrentBalance.IsDll)
                        {
                            //串口修复，主要解决偶发性，第一次打开指定串口失败，尝试2次
                            SerialPortFixer.Execute(PrinterPort);
                            CurrentBalance.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits);
                        }
                        decimal net = new decimal();//获取的重量信息
                        string errorWeight = string.Empty;//错误重量说明
                        bool isWD = false;//用于判断是否稳定，稳定为true
                        // Cancel is cleared before every read, so a cancel set by StopTimer or
                        // StarTimer affects only a read already under way.
                        CurrentBalance.Cancel = false;
                        CurrentBalance.ResponseTime = Response_Time;
                        bool isSuccess = CurrentBalance.GetData(ref net, ref errorWeight, ref isWD);
                        // IsWD and the success flag are written even when the read fails, but the
                        // other fields keep the last good values.
                        BalanceInfo.IsWD = isWD;
                        BalanceInfo.IsSuecess = isSuccess;
                        if (isSuccess)
                        {
                            BalanceInfo.Net = net;
                            // Derived flags: IsLW is true only when Net is exactly 0, and IsPZ is
                            // true for any positive tare. For example, Net 0.500 with Tare 0.050
                            // gives IsLW false and IsPZ true.
                            BalanceInfo.Trae = Tare;
                            BalanceInfo.IsLW = BalanceInfo.Net == 0;
                            BalanceInfo.IsPZ = BalanceInfo.Trae > 0;
                        }
                    }
                }
                else
                {
                    // A disabled scale stops the background loop and closes the driver, and the
                    // caller gets the last stored data.
                    StopTimer();
                    if (CurrentBalance != null)
                    {
                        CurrentBalance.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // An exception replaces the shared data with a new instance that carries only the
                // error message, so earlier values such as Net are dropped.
                BalanceInfo = new BalanceData();
                BalanceInfo.Msg = exp.Message;
            }
            // Returns the shared instance itself, so callers see the fields change as later reads
            // update them.
            return BalanceInfo;
        }

        #endregion
    }
}
