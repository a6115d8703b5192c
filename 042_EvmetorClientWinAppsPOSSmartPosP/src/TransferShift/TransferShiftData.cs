/*
 * Gathers everything recorded for one shift handover: the shift window, the operator, the amount
 * handed in, upload bookkeeping and the report parts. The parts are a BusinessReportData summary,
 * HandoverData payment rows, three CategorySaleData dish-sales lists and MemberDepositReportData
 * rows. The parts are only referenced, not built. Every reference and list starts null and every
 * DateTime starts at DateTime.MinValue until assigned, so readers must check for null before
 * iterating. Child rows carry their own GUID, and nothing here copies this record's GUID into
 * them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift
{
    /// <summary>
    /// Runtime serialization includes the referenced report objects and lists as well as this
    /// class's own fields.
    /// </summary>
    [Serializable]
    public class TransferShiftData : BaseData
    {
        #region 成员

        /// <summary>
        /// OperFirstTime/OperEndTime and BeginTime/EndTime are two independent pairs of times.
        /// Setting one pair leaves the other at DateTime.MinValue.
        /// </summary>
        private DateTime m_operFirstTime;
        /// <summary>
        /// 班次开始时间
        /// </summary>
        public DateTime OperFirstTime
        {
            get { return m_operFirstTime; }
            set { m_operFirstTime = value; }
        }

        private DateTime m_operEndTime;
        /// <summary>
        /// 班次结束时间
        /// </summary>
        public DateTime OperEndTime
        {
            get { return m_operEndTime; }
            set { m_operEndTime = value; }
        }

        /// <summary>
        /// Resolves to the BusinessReportData of this same namespace. The same-named class in
        /// TransferShiftNew is a different type and cannot be assigned here.
        /// </summary>
        private BusinessReportData m_businessData;
        /// <summary>
        /// 业务统计数据
        /// </summary>
        public BusinessReportData BusinessData
        {
            get { return m_businessData; }
            set { m_businessData = value; }
        }

        /// <summary>
        /// Null, not empty, on a new instance. Code that adds rows must first assign a list.
        /// </summary>
        private List<HandoverData> m_handoverDataList;
        /// <summary>
        /// 交接表单数据
        /// </summary>
        public List<HandoverData> HandoverDataList
        {
            get { return m_handoverDataList; }
            set { m_handoverDataList = value; }
        }

        /// <summary>
        /// All three CategorySaleData lists share one row type. Which grouping a row represents
        /// depends only on the list it is placed in.
        /// </summary>
        private List<CategorySaleData> m_categorySaleDataList;
        /// <summary>
        /// 点菜收银无优惠菜品统计数据
        /// </summary>
        public List<CategorySaleData> CategorySaleDataList
        {
            get { return m_categorySaleDataList; }
            set { m_categorySaleDataList = value; }
        }

        /// <summary>
        /// ItemCategoryList and ItemSubdList carry the same summary. They are told apart only by
        /// property name, so fill and read them by name.
        /// </summary>
        private List<CategorySaleData> m_itemCategoryList;
        /// <summary>
        /// 点菜菜品统计数据
        /// </summary>
        public List<CategorySaleData> ItemCategoryList
        {
            get { return m_itemCategoryList; }
            set { m_itemCategoryList = value; }
        }

        private List<CategorySaleData> m_itemSubdList;
        /// <summary>
        /// 点菜菜品统计数据
        /// </summary>
        public List<CategorySaleData> ItemSubdList
        {
            get { return m_itemSubdList; }
            set { m_itemSubdList = value; }
        }

        private List<MemberDepositReportData> m_memberDepositList;
        /// <summary>
        /// 会员押金统计数据
        /// </summary>
        public List<MemberDepositReportData> MemberDepositList
        {
            get { return m_memberDepositList; }
            set { m_memberDepositList = value; }
        }

        /// <summary>
        /// Shift number as a string. The same value is expected in the GUID of child rows, but no
        /// code here keeps them in sync.
        /// </summary>
        private string m_GUID;
        /// <summary>
        /// 交班编号
        /// </summary>
        public string GUID
        {
            get { return m_GUID; }
            set { m_GUID = value; }
        }

        private DateTime m_beginTime;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginTime
        {
            get { return m_beginTime; }
            set { m_beginTime = value; }
        }

        private DateTime m_endTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }

        /// <summary>
        /// UpLoadDate and OperDate both carry the summary for handover time, but they are separate
        /// values and neither is set from the other.
        /// </summary>
        private DateTime m_upLoadDate;
        /// <summary>
        /// 交班时间
        /// </summary>
        public DateTime UpLoadDate
        {
            get { return m_upLoadDate; }
            set { m_upLoadDate = value; }
        }

        private string m_memo;
        /// <summary>
        /// 交班描述
        /// </summary>
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        private string m_version;
        /// <summary>
        /// 交班版本
        /// </summary>
        public string Version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        /// <summary>
        /// OperId is a long, while OperName and OperCode are strings. The three are set separately
        /// and are not resolved from one another.
        /// </summary>
        private long m_OperId;
        /// <summary>
        /// 操作人编号
        /// </summary>
        public long OperId
        {
            get { return m_OperId; }
            set { m_OperId = value; }
        }

        /// <summary>
        /// 操作人名称
        /// </summary>
        public string OperName { get; set; }
        /// <summary>
        /// 操作人编码
        /// </summary>
        public string OperCode { get; set; }

        private DateTime m_OperDate;
        /// <summary>
        /// 交班时间
        /// </summary>
        public DateTime OperDate
        {
            get { return m_OperDate; }
            set { m_OperDate = value; }
        }

        /// <summary>
        /// A single decimal total. Nothing sums HandoverDataList to produce it, so it can differ
        /// from the rows unless the filler aligns them.
        /// </summary>
        private decimal m_OperAmountPaid;
        /// <summary>
        /// 总交款金额
        /// </summary>
        public decimal OperAmountPaid
        {
            get { return m_OperAmountPaid; }
            set { m_OperAmountPaid = value; }
        }

        private string m_OperAmountPaidMemo;
        /// <summary>
        /// 交款描述
        /// </summary>
        public string OperAmountPaidMemo
        {
            get { return m_OperAmountPaidMemo; }
            set { m_OperAmountPaidMemo = value; }
        }

        /// <summary>
        /// Starts at UploadState's zero value until assigned. No code here advances the state.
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

        /// <summary>
        /// Upload attempt count, 0 on a new record. Nothing here increments it.
        /// </summary>
        private int m_Frequency;
        /// <summary>
        /// 上传次数
        /// </summary>
        public int Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }

       
        /// <summary>
        /// 是否是交班选班次
        /// </summary>
        public bool IsHandoverTime { get; set; }
        #endregion 成员

    }
}
