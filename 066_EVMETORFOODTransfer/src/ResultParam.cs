using System;
using System.Xml.Serialization;
using System.Data;

namespace EVMETOR.FOOD.Transfer
{
    /// <summary>
    /// Holds the progress of one batched transfer: the batch size, the flow numbers on both sides,
    /// and the current row position.
    /// </summary>
    [Serializable]
    public class ResultParam
    {
        /// <summary>
        /// 默认每次执行1000行记录
        /// </summary>
        private int _everCount = 1000;
        /// <summary>
        ///默认每次执行1000行记录
        /// </summary>
        public int EverCount
        {
            get { return _everCount; }
            set { _everCount = value; }
        }

        /// <summary>
        /// 本地最新流水号
        /// </summary>
        private long _localBreakFlowNo;
        /// <summary>
        /// 本地最新流水号
        /// </summary>
        public long LocalBreakFlowNo
        {
            get { return _localBreakFlowNo; }
            set { _localBreakFlowNo = value; }
        }

        /// <summary>
        /// 服务器最新流水号
        /// </summary>
        private long _lastBreakFlowNo;
        /// <summary>
        /// 服务器最新流水号
        /// </summary>
        public long LastBreakFlowNo
        {
            get { return _lastBreakFlowNo; }
            set { _lastBreakFlowNo = value; }
        }

        /// <summary>
        /// 是否最后一笔下载
        /// </summary>
        private bool _isLastTime = false;
        /// <summary>
        /// 是否最后一笔下载
        /// </summary>
        public bool IsLastTime
        {
            // Stays false until set by the caller; nothing here sets it from the flow numbers.
            get { return _isLastTime; }
            set { _isLastTime = value; }
        }

        /// <summary>
        /// 数据结果
        /// </summary>
        private DataTable _retData;
        /// <summary>
        /// 数据结果集
        /// </summary>
        public DataTable RetData
        {
            get { return _retData; }
            set { _retData = value; }
        }



        /// <summary>
        /// 总共多少条记录需要上传
        /// </summary>
        private int _rowCount = 0;
        /// <summary>
        /// 总共多少条记录需要上传
        /// </summary>
        public int RowCount
        {
            // RowCount and CurIndex both start at 0, so a new instance means nothing is counted
            // and nothing is done yet.
            get { return _rowCount; }
            set { _rowCount = value; }
        }

        /// <summary>
        /// 执行到某行
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// 执行到某行
        /// </summary>
        public int CurIndex
        {
            get { return _curIndex; }
            set { _curIndex = value; }
        }

    }
}
