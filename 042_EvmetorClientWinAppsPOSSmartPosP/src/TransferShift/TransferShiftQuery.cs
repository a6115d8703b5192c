/*
 * Carries the search criteria for loading shift handover records. These are an operating-date
 * range, branch, desk area and desk, operator code and id, a GUID, upload state and count, a row
 * limit, and two string flags, both defaulting to "1", that ask for payment handover rows and
 * dish-sales statistics. It derives from BaseQuery and only stores values. How each criterion is
 * applied, and whether an unset one is ignored, is decided by the code that consumes the query.
 */
using System;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift
{
    /// <summary>
    /// 交班资料 检索条件类
    /// </summary>
    public class TransferShiftQuery : BaseQuery
    {

        #region 查询条件属性


        /// <summary>
        /// DateTime defaults to DateTime.MinValue, so a range whose ends were never assigned runs
        /// from MinValue to MinValue rather than being absent.
        /// </summary>
        private DateTime m_beginOperDate;
        /// <summary>
        /// 开台开始时间
        /// </summary>
        public DateTime BeginOperDate
        {
            get { return m_beginOperDate; }
            set { m_beginOperDate = value; }
        }


        private DateTime m_endOperDate;
        /// <summary>
        /// 开台结束时间
        /// </summary>
        public DateTime EndOperDate
        {
            get { return m_endOperDate; }
            set { m_endOperDate = value; }
        }

        /// <summary>
        /// long, 0 when not assigned. That is the same value an explicit branch 0 would carry.
        /// </summary>
        private long m_branchId;
        /// <summary>
        /// 经营地编号
        /// </summary>
        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }

        /// <summary>
        /// Explicitly null until set, like DeskName. A null name can be distinguished from an empty
        /// string.
        /// </summary>
        private string m_deskAreaName = null;
        public string DeskAreaName
        {
            get { return m_deskAreaName; }
            set { m_deskAreaName = value; }
        }

        private string m_deskName = null;
        /// <summary>
        /// 桌台编号
        /// </summary>
        public string DeskName
        {
            get { return m_deskName; }
            set { m_deskName = value; }
        }

        private string m_operCode;
        /// <summary>
        /// 操作人编码
        /// </summary>
        public string OperCode
        {
            get { return m_operCode; }
            set { m_operCode = value; }
        }

        /// <summary>
        /// OperCode and OperId are separate criteria and are not checked to refer to the same
        /// operator.
        /// </summary>
        private long m_operId;
        /// <summary>
        /// 操作人编号
        /// </summary>
        public long OperId
        {
            get { return m_operId; }
            set { m_operId = value; }
        }

        private string m_guid;
        /// <summary>
        /// 订单编码
        /// </summary>
        public string Guid
        {
            get { return m_guid; }
            set { m_guid = value; }
        }

        /// <summary>
        /// Unlike the nullable Limit, UploadState and Frequency are value types. An unassigned
        /// query therefore still carries UploadState's zero value and 0, not "no filter".
        /// </summary>
        private UploadState m_uploadState;
        /// <summary>
        /// 上传状态
        /// </summary>
        public UploadState UploadState
        {
            get { return m_uploadState; }
            set { m_uploadState = value; }
        }

        private int m_frequency;
        /// <summary>
        /// 上传次数
        /// </summary>
        public int Frequency
        {
            get { return m_frequency; }
            set { m_frequency = value; }
        }

        /// <summary>
        /// Nullable, so null means no limit was given. Any number, including 0, is an explicit
        /// value.
        /// </summary>
        private int? m_limit = null;
        /// <summary>
        /// db2数据库限制
        /// </summary>
        public int? Limit
        {
            get { return m_limit; }
            set { m_limit = value; }
        }

       
        /// <summary>
        /// These flags are strings rather than bools, and both start as "1", so a fresh query asks
        /// for handover and dish-sales data. No check restricts the value to a particular set of
        /// strings.
        /// </summary>
        private string m_isHandoverDatas = "1";
        /// <summary>
        /// 是否需要交款数据
        /// </summary>
        public string IsHandoverDatas
        {
            get { return m_isHandoverDatas; }
            set { m_isHandoverDatas = value; }
        }

        private string m_isCategorySaleDatas = "1";
        /// <summary>
        /// 是否需要销售菜品的统计数据
        /// </summary>
        public string IsCategorySaleDatas
        {
            get { return m_isCategorySaleDatas; }
            set { m_isCategorySaleDatas = value; }
        }
        /// <summary>
        /// 是否是交班选班次
        /// </summary>
        public bool IsHandoverTime { get; set; }

        #endregion

    }
}
