/*
 * Holds the settings and run history of a periodic task: an enabled flag, an interval, the last
 * begin and end times, and the delegate to invoke. The class only stores these values. It neither
 * schedules nor runs TaskAction, and it does not compare the stored times against the interval.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common
{
    using System;
    using System.Runtime.CompilerServices;

    public class TimeingTaskData
    {
        private bool m_enabled;
        private TimeSpan m_intervalTimeSpan;
        private DateTime m_lastBeginTime;
        private DateTime m_lastEndTime;
        private Action m_taskAction;

        /// <summary>
        /// The parameterless form leaves Enabled false, IntervalTimeSpan zero, both times at
        /// DateTime.MinValue and TaskAction null.
        /// </summary>
        public TimeingTaskData()
        {
        }

        public TimeingTaskData(bool enabled, TimeSpan intervalTimeSpan, DateTime lastBeginTime, DateTime lastEndTime, Action taskAction)
        {
            // Enabled and the interval go through their setters while the other values are written
            // straight to fields. Every setter here is a plain assignment, so both routes give the
            // same result.
            this.Enabled = enabled;
            this.IntervalTimeSpan = intervalTimeSpan;
            this.m_lastBeginTime = lastBeginTime;
            this.m_lastEndTime = lastEndTime;
            this.m_taskAction = taskAction;
        }

        public bool Enabled
        {
            get
            {
                return this.m_enabled;
            }
            set
            {
                this.m_enabled = value;
            }
        }

        public TimeSpan IntervalTimeSpan
        {
            get
            {
                return this.m_intervalTimeSpan;
            }
            set
            {
                this.m_intervalTimeSpan = value;
            }
        }

        public DateTime LastBeginTime
        {
            get
            {
                return this.m_lastBeginTime;
            }
            set
            {
                this.m_lastBeginTime = value;
            }
        }

        public DateTime LastEndTime
        {
            get
            {
                return this.m_lastEndTime;
            }
            set
            {
                this.m_lastEndTime = value;
            }
        }

        public Action TaskAction
        {
            get
            {
                return this.m_taskAction;
            }
            set
            {
                this.m_taskAction = value;
            }
        }
    }
}
