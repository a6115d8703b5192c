/*
 * Describes a recurring task: whether it is enabled, its interval, when it last began and ended,
 * and the Action to invoke. It only stores these values. Nothing here schedules, times or invokes
 * TaskAction, and nothing updates LastBeginTime or LastEndTime.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common
{
    public class TimeingTaskData
    {
        /// <summary>
        /// The parameterless form leaves Enabled false, the interval at TimeSpan.Zero, both last
        /// times at DateTime.MinValue and TaskAction null.
        /// </summary>
        public TimeingTaskData()
        { }

        /// <summary>
        /// 备忘任务类
        /// </summary>
        /// <param name="enabled">是否启用</param>
        /// <param name="intervalTimeSpan">间隔时间，如日边为TimeSpan.FromDays(1), hour 为 TimeSpan.FromHours(1) </param>
        /// <param name="lastBeginTime">上次任务开始时间</param>
        /// <param name="lastEndTime">上次任务结束时间</param>
        /// <param name="taskAction">需要定时处理的任务对象</param>
        public TimeingTaskData(bool enabled, TimeSpan intervalTimeSpan, DateTime lastBeginTime, DateTime lastEndTime, Action taskAction)
        {
            // Enabled and IntervalTimeSpan go through their setters while the other three values
            // are written straight to fields. These setters only assign, so the result is the same
            // either way.
            this.Enabled = enabled;
            this.IntervalTimeSpan = intervalTimeSpan;
            this.m_lastBeginTime = lastBeginTime;
            this.m_lastEndTime = lastEndTime;
            this.m_taskAction = taskAction;
        }

        bool m_enabled;
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        TimeSpan m_intervalTimeSpan;
        /// <summary>
        /// 间隔时间
        /// </summary>
        public TimeSpan IntervalTimeSpan
        {
            get { return m_intervalTimeSpan; }
            set { m_intervalTimeSpan = value; }
        }

        DateTime m_lastBeginTime;
        /// <summary>
        /// 上次任务开始时间
        /// </summary>
        public DateTime LastBeginTime
        {
            get { return m_lastBeginTime; }
            set { m_lastBeginTime = value; }
        }

        DateTime m_lastEndTime;
        /// <summary>
        /// 上次任务结束时间
        /// </summary>
        public DateTime LastEndTime
        {
            get { return m_lastEndTime; }
            set { m_lastEndTime = value; }
        }

        /// <summary>
        /// Null unless supplied. Invoking it without a null check would throw
        /// NullReferenceException.
        /// </summary>
        Action m_taskAction;
        /// <summary>
        /// 需要定时处理的任务对象
        /// </summary>
        public Action TaskAction
        {
            get { return m_taskAction; }
            set { m_taskAction = value; }
        }
    }
}
