/*
 * Serializable carrier for batched transfer results: a batch size (EverCount, default 1000), local
 * and last break flow numbers, a last-batch flag, the returned DataTable with its row count, and a
 * current index. Every member is a plain get/set, and nothing checks or links the values.
 */
using System;
using System.Data;

namespace EVMETOR.Renbenor.Client.POS.Transfer
{
	[System.Serializable]
	public class ResultParam
	{
		private int _everCount = 1000;
		private long _localBreakFlowNo;
		private long _lastBreakFlowNo;
		private bool _isLastTime;
		private DataTable _retData;
		private int _rowCount;
		private int _curIndex;
		public int EverCount
		{
			get { return _everCount; }
			set { _everCount = value; }
		}
		public long LocalBreakFlowNo
		{
			get { return _localBreakFlowNo; }
			set { _localBreakFlowNo = value; }
		}
		public long LastBreakFlowNo
		{
			get { return _lastBreakFlowNo; }
			set { _lastBreakFlowNo = value; }
		}
		public bool IsLastTime
		{
			get { return _isLastTime; }
			set { _isLastTime = value; }
		}

		public DataTable RetData
		{
			get { return _retData; }
			set { _retData = value; }
		}

		public int RowCount
		{
			get { return _rowCount; }
			set { _rowCount = value; }
		}

		public int CurIndex
		{
			get { return _curIndex; }
			set { _curIndex = value; }
		}
	}
}
