/*
 * Issues pickup numbers that count up within a configured range and restart at a daily reset time.
 * On a POS that is not the master, the number comes from a web service. On the master,
 * GetCurrentTakeNo hands out a number prepared earlier in m_NextTakeNo, or makes one on the spot,
 * and then starts a background task to prepare the next. GetTakeNo reads the range and reset time
 * from system parameters and keeps the counter and the last reset stamp in local SQLite
 * parameters. Instance gives a shared object, so the lock on this guards that one object.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.TakeNo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Base;
using System;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TakeNo
{
    public class TakeNoProxy : BaseSettingProxy<TakeNoData>
    {
        /// <summary>
        /// Its IsMasterPos flag decides whether numbers are made locally or fetched remotely.
        /// </summary>
        private SQLiteSyncSaleProxy m_sQLiteSyncSaleProxy = new SQLiteSyncSaleProxy();
        private WebServiceClientProxy m_webServiceClientProxy = new WebServiceClientProxy();
        private static readonly TakeNoProxy m_takeNoProxy = new TakeNoProxy();
        public TakeNoProxy()
        {

        }
        /// <summary>
        /// Stored as text under its own key; the empty default parses to 0 in GetTakeNo, which then
        /// counts as below the range and forces a restart.
        /// </summary>
        private string TakeNoCurrentValue
        {
            get
            {
                return SQLiteSystemParmProxy.GetValue("TakeNoCurrentValue", "");

            }
            set
            {
                SQLiteSystemParmProxy.SetValue("TakeNoCurrentValue", value);

            }


        }
        /// <summary>
        /// Written in yyyy-MM-dd HH:mm:ss format by GetTakeNo; empty means no reset has been
        /// recorded yet.
        /// </summary>
        private string TakeNoLastReSetTime
        {
            get
            {
                return SQLiteSystemParmProxy.GetValue("TakeNoLastReSetTime", "");

            }
            set
            {
                SQLiteSystemParmProxy.SetValue("TakeNoLastReSetTime", value);

            }


        }

        private static string m_CurrentTakeNo = string.Empty;
        /// <summary>
        /// Both fields are static and shared. m_NextTakeNo holds a number already taken from the
        /// counter, and empty means none is ready.
        /// </summary>
        private static string m_NextTakeNo = string.Empty;



        public static TakeNoProxy Instance
        {
            get
            {
                return m_takeNoProxy;
            }

        }

        /// <summary>
        /// Worked example with range 1–999 and a fresh counter: the first call finds no prepared
        /// number and gets "1" from GetTakeNo, then the background task takes "2" into
        /// m_NextTakeNo, so the next call returns "2" at once. The stored counter therefore runs
        /// one ahead of the last number given out.
        /// </summary>
        public SQLResult<string> GetCurrentTakeNo()
        {
            SQLResult<string> result = new SQLResult<string>();

            result.ErrMessage = string.Empty;
            if (!m_sQLiteSyncSaleProxy.IsMasterPos)
            {
                // The remote result is returned as is, without the lock or the prepared number.
                return m_webServiceClientProxy.GetCurrentTakeNo();
            }
            lock (this)
            {
                m_CurrentTakeNo = m_NextTakeNo;
                if (string.IsNullOrEmpty(m_CurrentTakeNo))
                {
                    SQLResult<string> takeNoResult = GetTakeNo();
                    m_CurrentTakeNo = takeNoResult.Data;
                    // ErrMessage is only filled when the number is made on the spot; errors in the
                    // background task surface on the next call instead.
                    result.ErrMessage = takeNoResult.ErrMessage;
                }
                result.Data = m_CurrentTakeNo;
                // Cleared before the check, so a new background task is always started. The task
                // checks again under the lock because another call may already have filled the
                // field.
                m_NextTakeNo = string.Empty;
                if (string.IsNullOrEmpty(m_NextTakeNo))
                {
                    Task.Factory.StartNew(() =>
                    {
                        lock (this)
                        {
                            if (string.IsNullOrEmpty(m_NextTakeNo))
                            {
                                // The result is discarded because GetTakeNo itself stores the
                                // value in m_NextTakeNo; on failure that field is cleared, so the
                                // next caller makes a number on the spot.
                                GetTakeNo();
                            }
                        }
                    });
                }
            }
            return result;
        }
        private SQLResult<string> GetTakeNo()
        {
            SQLResult<string> result = new SQLResult<string>();


            result.ErrMessage = string.Empty;
            try
            {
                // When called from GetCurrentTakeNo this lock is already held, and C# locks can be
                // re-entered by the same thread.
                lock (this)
                {
                    // int.Parse throws on non-numeric settings, and the catch below turns that
                    // into an error result.
                    int takeNoFrom = int.Parse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "TakeNoFrom", "1"));
                    int takeNoTo = int.Parse(SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "TakeNoTo", "999"));
                    string takeNoResetTime = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "TakeNoResetTime", string.Empty);

                    int takeNoCurrentValue = 0;
                    string takeNoCurrentValueStr = this.TakeNoCurrentValue;
                    string takeNoLastReSetTimeStr = this.TakeNoLastReSetTime;
                    int.TryParse(takeNoCurrentValueStr, out takeNoCurrentValue);

                    // Zero or negative bounds fall back to the defaults of 1 and 999.
                    if (takeNoFrom <= 0)
                    {
                        takeNoFrom = 1;
                    }
                    if (takeNoTo <= 0)
                    {
                        takeNoTo = 999;
                    }

                    // An empty or unparsable stamp counts as a reset made just now, so the
                    // day-based conditions below cannot fire on this call.
                    DateTime takeNoLastReSetTimeTemp = DateTime.Now;
                    if (!string.IsNullOrEmpty(takeNoLastReSetTimeStr) && !DateTime.TryParse(takeNoLastReSetTimeStr, out takeNoLastReSetTimeTemp))
                    {
                        takeNoLastReSetTimeTemp = DateTime.Now;

                    }
                    // An empty reset time equals the last reset stamp, which turns off both time
                    // conditions. An unparsable one means midnight today. A time-only value such
                    // as "04:00" parses as that time on today's date.
                    DateTime takerNoResetTimeTemp = takeNoLastReSetTimeTemp;
                    if (!string.IsNullOrEmpty(takeNoResetTime) && !DateTime.TryParse(takeNoResetTime, out takerNoResetTimeTemp))
                    {
                        takerNoResetTimeTemp = DateTime.Now.Date;
                    }

                    // Restart when: the last reset is more than a day before the reset time; the
                    // last reset was before the reset time and now is after it; the counter has
                    // reached the top; or it is below the bottom. Example: last reset yesterday
                    // 23:00, reset time 04:00 today, now 05:00, so the counter restarts.
                    if (DateTime.Compare(takeNoLastReSetTimeTemp.AddDays(1), takerNoResetTimeTemp) < 0 || (DateTime.Compare(takeNoLastReSetTimeTemp, takerNoResetTimeTemp) < 0 && DateTime.Compare(DateTime.Now, takerNoResetTimeTemp) > 0) || (takeNoCurrentValue >= takeNoTo) || (takeNoCurrentValue < takeNoFrom))
                    {
                        takeNoCurrentValue = takeNoFrom - 1;
                        // The stamp only moves on a restart; otherwise the old stamp is written
                        // back unchanged.
                        takeNoLastReSetTimeTemp = DateTime.Now;

                    }

                    // Example: a stored 41 becomes 42, which is saved, prepared in m_NextTakeNo
                    // and returned. After a restart from 1, the value returned is 1.
                    takeNoCurrentValue++;
                    this.TakeNoCurrentValue = takeNoCurrentValue.ToString();
                    this.TakeNoLastReSetTime = takeNoLastReSetTimeTemp.ToString("yyyy-MM-dd HH:mm:ss");
                    m_NextTakeNo = takeNoCurrentValue.ToString();
                    result.Data = takeNoCurrentValue.ToString();
                }


            }
            catch (Exception ex)
            {
                // Clearing the prepared number makes the next GetCurrentTakeNo call try again on
                // the spot rather than reuse a stale value.
                m_NextTakeNo = string.Empty;
                result.ErrMessage = "获取取餐号异常:" + ex.Message;

                GLog.Instance.WriteLog("获取取餐号异常" + ex.Message, GLogEnum.Error);
            }

            return result;
        }
    }
}
