/*
 * Gathers everything recorded for one shift handover. This covers the operation and business time
 * windows, the operator, a BusinessReportData, and lists of per-payment handover rows, category
 * sales rows, desk tip rows, member-deposit rows and per-channel stats. It also holds a
 * ReturnOrderData, upload details and a frequency number. The class only stores what callers
 * assign and never computes totals from its own lists. DeskSubDataList, ChannelStatsList and
 * ReturnOrderData start as new empty objects, while the other lists start as null. Callers must
 * assign those other lists before adding to them.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShiftNew
{
    /// <summary>
    /// The class is serializable. The shown row types it lists, HandoverData, ChannelStatsData and
    /// MemberDepositReportData, are marked serializable too.
    /// </summary>
    [Serializable]
    public class TransferShiftData : BaseData
    {
        /// <summary>
        /// The constructor only chains to BaseData. Property initializers create the empty
        /// DeskSubDataList, ChannelStatsList and ReturnOrderData before this body runs.
        /// </summary>
        public TransferShiftData()
            : base()
        {
        }
        #region OperFirstTime
        /// <summary>
        /// The DateTime fields in this class hold DateTime.MinValue until they are set.
        /// </summary>
        private DateTime m_operFirstTime;
        /// <summary>
        /// OperFirstTime
        /// </summary>
        public DateTime OperFirstTime
        {
            get { return this.m_operFirstTime; }
            set { this.m_operFirstTime = value; }
        }
        #endregion
        #region OperEndTime
        /// <summary>
        /// Nothing checks that OperEndTime is not earlier than OperFirstTime.
        /// </summary>
        private DateTime m_operEndTime;
        /// <summary>
        /// OperEndTime
        /// </summary>
        public DateTime OperEndTime
        {
            get { return this.m_operEndTime; }
            set { this.m_operEndTime = value; }
        }
        #endregion
        #region BusinessData
        /// <summary>
        /// The business report is held exactly as assigned. The OperName and OperCode declared
        /// inside this region are separate properties that are not read from it.
        /// </summary>
        private BusinessReportData m_businessData;
        /// <summary>
        /// BusinessData
        /// </summary>
        public BusinessReportData BusinessData
        {
            get { return this.m_businessData; }
            set { this.m_businessData = value; }
        }
        #region OperName
        /// <summary>
        /// 操作人名称
        /// </summary>
        public string OperName { get; set; }
        #endregion
        #region OperCode
        /// <summary>
        /// 操作人编码
        /// </summary>
        public string OperCode { get; set; }
        #endregion
        #endregion
        #region HandoverDataList
        /// <summary>
        /// This list is null until assigned, so calling Add on a new instance throws a
        /// NullReferenceException.
        /// </summary>
        private List<HandoverData> m_handoverDataList;
        /// <summary>
        /// HandoverDataList
        /// </summary>
        public List<HandoverData> HandoverDataList
        {
            get { return this.m_handoverDataList; }
            set { this.m_handoverDataList = value; }
        }
        #endregion
        #region CategorySaleDataList
        /// <summary>
        /// This list, ItemCategoryList and ItemSubdList all hold CategorySaleData. Which list a row
        /// belongs in is decided by the code that fills them.
        /// </summary>
        private List<CategorySaleData> m_categorySaleDataList;
        /// <summary>
        /// CategorySaleDataList
        /// </summary>
        public List<CategorySaleData> CategorySaleDataList
        {
            get { return this.m_categorySaleDataList; }
            set { this.m_categorySaleDataList = value; }
        }
        #endregion
        #region ItemCategoryList
        /// <summary>
        /// This list is null until assigned, as CategorySaleDataList is.
        /// </summary>
        private List<CategorySaleData> m_itemCategoryList;
        /// <summary>
        /// ItemCategoryList
        /// </summary>
        public List<CategorySaleData> ItemCategoryList
        {
            get { return this.m_itemCategoryList; }
            set { this.m_itemCategoryList = value; }
        }
        #endregion
        #region ItemSubdList
        /// <summary>
        /// This list is null until assigned and has the same element type as the two lists above.
        /// </summary>
        private List<CategorySaleData> m_itemSubdList;
        /// <summary>
        /// ItemSubdList
        /// </summary>
        public List<CategorySaleData> ItemSubdList
        {
            get { return this.m_itemSubdList; }
            set { this.m_itemSubdList = value; }
        }
        #endregion
        #region DeskSubDataList
        /// <summary>
        /// 桌企tips 订台人
        /// </summary>
        public List<DeskSubData> DeskSubDataList { get; set; } = new List<DeskSubData>();
        #endregion

        #region MemberDepositList
        /// <summary>
        /// This list is null until assigned, unlike ChannelStatsList, which starts empty.
        /// </summary>
        private List<MemberDepositReportData> m_memberDepositList;
        /// <summary>
        /// MemberDepositList
        /// </summary>
        public List<MemberDepositReportData> MemberDepositList
        {
            get { return this.m_memberDepositList; }
            set { this.m_memberDepositList = value; }
        }
        #endregion
        #region GUID
        /// <summary>
        /// The GUID is kept as a string and is never generated here.
        /// </summary>
        private string m_GUID;
        /// <summary>
        /// GUID
        /// </summary>
        public string GUID
        {
            get { return this.m_GUID; }
            set { this.m_GUID = value; }
        }
        #endregion
        #region BeginTime
        /// <summary>
        /// BeginTime and EndTime are separate from OperFirstTime and OperEndTime, and nothing here
        /// ties the two pairs together.
        /// </summary>
        private DateTime m_beginTime;
        /// <summary>
        /// BeginTime
        /// </summary>
        public DateTime BeginTime
        {
            get { return this.m_beginTime; }
            set { this.m_beginTime = value; }
        }
        #endregion
        #region EndTime
        private DateTime m_endTime;
        /// <summary>
        /// EndTime
        /// </summary>
        public DateTime EndTime
        {
            get { return this.m_endTime; }
            set { this.m_endTime = value; }
        }
        #endregion
        #region UpLoadDate
        /// <summary>
        /// The upload date stays DateTime.MinValue until it is set, regardless of UploadState.
        /// </summary>
        private DateTime m_upLoadDate;
        /// <summary>
        /// UpLoadDate
        /// </summary>
        public DateTime UpLoadDate
        {
            get { return this.m_upLoadDate; }
            set { this.m_upLoadDate = value; }
        }
        #endregion
        #region Memo
        /// <summary>
        /// This holds free text for the record, null until set.
        /// </summary>
        private string m_memo;
        /// <summary>
        /// Memo
        /// </summary>
        public string Memo
        {
            get { return this.m_memo; }
            set { this.m_memo = value; }
        }
        #endregion
        #region Version
        /// <summary>
        /// The version is held as a string, so nothing here checks or orders its format.
        /// </summary>
        private string m_version;
        /// <summary>
        /// Version
        /// </summary>
        public string Version
        {
            get { return this.m_version; }
            set { this.m_version = value; }
        }
        #endregion

        /// <summary>
        /// 是否当前交班时间
        /// </summary>
        public bool IsHandoverTime { get; set; }

        #region OperId
        /// <summary>
        /// The operator id is set apart from OperName and OperCode, and the three are not checked
        /// against each other.
        /// </summary>
        private long m_OperId;
        /// <summary>
        /// OperId
        /// </summary>
        public long OperId
        {
            get { return this.m_OperId; }
            set { this.m_OperId = value; }
        }
        #endregion
        #region OperDate
        /// <summary>
        /// The operation date is separate from both time windows above.
        /// </summary>
        private DateTime m_OperDate;
        /// <summary>
        /// OperDate
        /// </summary>
        public DateTime OperDate
        {
            get { return this.m_OperDate; }
            set { this.m_OperDate = value; }
        }
        #endregion
        #region OperAmountPaid
        /// <summary>
        /// This amount and the memo below are stored as given. Nothing here compares the amount
        /// with the handover totals.
        /// </summary>
        private decimal m_OperAmountPaid;
        /// <summary>
        /// OperAmountPaid
        /// </summary>
        public decimal OperAmountPaid
        {
            get { return this.m_OperAmountPaid; }
            set { this.m_OperAmountPaid = value; }
        }
        #endregion
        #region OperAmountPaidMemo
        /// <summary>
        /// This holds the note that goes with OperAmountPaid, null until set.
        /// </summary>
        private string m_OperAmountPaidMemo;
        /// <summary>
        /// OperAmountPaidMemo
        /// </summary>
        public string OperAmountPaidMemo
        {
            get { return this.m_OperAmountPaidMemo; }
            set { this.m_OperAmountPaidMemo = value; }
        }
        #endregion

        /// <summary>
        /// The upload state holds the enum's zero value until it is assigned.
        /// </summary>
        private UploadState m_uploadState;
        /// <summary>
        /// 上传状态
        /// </summary>
        public UploadState UploadState
        {
            get
            {
                return m_uploadState;
            }
            set
            {
                m_uploadState = value;
            }
        }

        #region Frequency
        /// <summary>
        /// Frequency starts at 0, and nothing in this class raises or checks it.
        /// </summary>
        private int m_Frequency;
        /// <summary>
        /// Frequency
        /// </summary>
        public int Frequency
        {
            get { return this.m_Frequency; }
            set { this.m_Frequency = value; }
        }
        #endregion

        #region ChannelStatsList
        /// <summary>
        /// 各渠道统计列表
        /// </summary>
        public List<ChannelStatsData> ChannelStatsList { get; set; } = new List<ChannelStatsData>();
        #endregion

        #region ReturnOrderData
        /// <summary>
        /// 退单数据
        /// </summary>
        public ReturnOrderData ReturnOrderData { get; set; } = new ReturnOrderData();
        #endregion
    }
}
