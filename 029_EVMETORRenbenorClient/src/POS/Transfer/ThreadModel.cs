using System;

namespace EVMETOR.Renbenor.Client.POS.Transfer
{
    public class ThreadModel
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime _dtStart = System.DateTime.Now;

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime DtStart
        {
            get { return _dtStart; }
            set { _dtStart = value; }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime _dtEnd = System.DateTime.Now;

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime DtEnd
        {
            get { return _dtEnd; }
            set { _dtEnd = value; }
        }

        /// <summary>
        /// 界面显示信息
        /// </summary>
        private string _displayMsg = string.Empty;

        /// <summary>
        /// 界面显示信息
        /// </summary>
        public string DisplayMsg
        {
            get { return _displayMsg; }
            set { _displayMsg = value; }
        }

        /// <summary>
        /// 总数
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// 总数
        /// </summary>
        public int TotalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        /// <summary>
        /// 执行总数
        /// </summary>
        private int _execCount;

        /// <summary>
        /// 执行总数
        /// </summary>
        public int ExecCount
        {
            get { return _execCount; }
            set { _execCount = value; }
        }
    }
}
