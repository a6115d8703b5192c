/*
 * Holds the state of one timed run: start and end times, a display message, and total and executed
 * record counts. Both times default to the moment the object is created, so DtEnd minus DtStart is
 * about zero until one is set. Both counts start at 0. Nothing here keeps ExecCount at or below
 * TotalCount, or DtEnd at or after DtStart; callers must keep those rules.
 */
using System;

namespace EVMETOR.FOOD.Transfer
{
    public class ThreadModel
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime _dtStart = DateTime.Now;
        public DateTime DtStart
        {
            get { return _dtStart; }
            set { _dtStart = value; }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime _dtEnd = DateTime.Now;
        public DateTime DtEnd
        {
            get { return _dtEnd; }
            set { _dtEnd = value; }
        }

        private string _displayMsg = string.Empty;
        public string DisplayMsg
        {
            get { return _displayMsg; }
            set { _displayMsg = value; }
        }

        /// <summary>
        /// 总共记录数量
        /// </summary>
        private int _totalCount = 0;
        public int TotalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        /// <summary>
        /// 执行记录数量
        /// </summary>
        private int _execCount = 0;
        public int ExecCount
        {
            get { return _execCount; }
            set { _execCount = value; }
        }
    }

}
