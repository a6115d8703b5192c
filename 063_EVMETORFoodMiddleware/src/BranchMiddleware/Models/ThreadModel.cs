/*
 * Holds the state of one timer-driven job: an id, two flags, a start time, the Timer itself, a
 * name and an interval, plus a status text.
 */
using System;
using System.Threading;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    [Serializable]
    public class ThreadModel
    {
        public virtual string Id { get; set; }

        public virtual bool Flag { get; set; }

        public virtual bool IsCancel { get; set; }

        public virtual DateTime StartDate { get; set; }
        
        public Timer Timer { get; set; }
        
        public string Name { get; set; }
        
        public long Interval { get; set; }

        /// <summary>
        /// Satus reads only IsCancel: 已停止 when cancelled, otherwise 正在运行, whatever Flag holds.
        /// </summary>
        public string Satus { get { return IsCancel ? "已停止" : "正在运行"; } }
    }
}
