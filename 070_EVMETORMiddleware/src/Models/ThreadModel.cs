/*
 * Tracks one background job by id and name, with run and cancel flags, a start time, a
 * System.Threading.Timer and its interval.
 */
using System;
using System.Threading;

namespace EVMETOR.Middleware.Models
{
    [Serializable]
    public class ThreadModel
    {
        public virtual string Id { get; set; }
        public string Name { get; set; }
        public virtual bool Flag { get; set; }
        public virtual bool IsCancel { get; set; }
        public virtual DateTime StartDate { get; set; }
        public Timer Timer { get; set; }
        public long Interval { get; set; }
        /// <summary>
        /// Reads only IsCancel: true gives the stopped text and false the running text; Flag does
        /// not affect it.
        /// </summary>
        public string Satus
        {
            get
            {
                return IsCancel ? "已停止" : "正在运行";
            }
        }
    }
}
