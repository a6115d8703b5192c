/*
 * Holds the filter values for looking up shift handover records. These are an operation date
 * range, branch, desk area and desk name, operator code and id, GUID, upload state, frequency, an
 * optional row limit, and two text flags. Both flags start as "1", and their comments tie them to
 * loading the handover and category sales lists.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShiftNew
{
    /// <summary>
    /// This query is not marked serializable, unlike TransferShiftData.
    /// </summary>
    public class TransferShiftQuery : BaseQuery
    {
        /// <summary>
        /// The constructor only chains to BaseQuery. Both dates start at DateTime.MinValue and the
        /// branch id starts at 0.
        /// </summary>
        public TransferShiftQuery()
            : base()
        {
        }
        #region BeginOperDate
        /// <summary>
        /// Nothing checks that BeginOperDate comes before EndOperDate.
        /// </summary>
        private DateTime m_beginOperDate;
        /// <summary>
        /// BeginOperDate
        /// </summary>
        public DateTime BeginOperDate
        {
            get { return this.m_beginOperDate; }
            set { this.m_beginOperDate = value; }
        }
        #endregion
        #region EndOperDate
        private DateTime m_endOperDate;
        /// <summary>
        /// EndOperDate
        /// </summary>
        public DateTime EndOperDate
        {
            get { return this.m_endOperDate; }
            set { this.m_endOperDate = value; }
        }
        #endregion

        #region branchId
        /// <summary>
        /// The branch id is 0 until it is set.
        /// </summary>
        private long m_branchId;

        public long BranchId
        {
            get
            {
                return m_branchId;
            }
            set
            {
                m_branchId = value;
            }
        }
        #endregion

        #region DeskAreaName
        /// <summary>
        /// The desk area name and DeskName below are strings that stay null until set.
        /// </summary>
        private string m_deskAreaName;

        public string DeskAreaName
        {
            get
            {
                return m_deskAreaName;
            }
            set
            {
                m_deskAreaName = value;
            }
        }
        #endregion

        #region DeskName
        private string m_deskName;

        public string DeskName
        {
            get
            {
                return m_deskName;
            }
            set
            {
                m_deskName = value;
            }
        }
        #endregion

        /// <summary>
        /// 操作员代码
        /// </summary>
        private string m_operCode;
        /// <summary>
        /// 操作员代码
        /// </summary>
        public string OperCode
        {
            get
            {
                return this.m_operCode;
            }
            set
            {
                this.m_operCode = value;
            }
        }

        #region OperId
        /// <summary>
        /// OperId and OperCode are assigned separately, so a query can carry both with values that
        /// do not agree.
        /// </summary>
        private long m_operId;
        /// <summary>
        /// OperId
        /// </summary>
        public long OperId
        {
            get { return this.m_operId; }
            set { this.m_operId = value; }
        }
        #endregion
        #region Guid
        /// <summary>
        /// Inside this class the plain name Guid means this string property, so the System type has
        /// to be written as System.Guid.
        /// </summary>
        private string m_guid;
        /// <summary>
        /// Guid
        /// </summary>
        public string Guid
        {
            get { return this.m_guid; }
            set { this.m_guid = value; }
        }
        #endregion

        #region UploadState
        /// <summary>
        /// The upload state is the enum's zero value until it is set.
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
        #endregion

        #region Frequency
        /// <summary>
        /// Frequency starts at 0.
        /// </summary>
        private int m_frequency;
        /// <summary>
        /// Frequency
        /// </summary>
        public int Frequency
        {
            get { return this.m_frequency; }
            set { this.m_frequency = value; }
        }
        #endregion
        #region Limit
        /// <summary>
        /// Limit is nullable, so leaving it unset gives null, which is different from an explicit
        /// 0.
        /// </summary>
        private int? m_limit;
        /// <summary>
        /// Limit
        /// </summary>
        public int? Limit
        {
            get { return this.m_limit; }
            set { this.m_limit = value; }
        }
        #endregion

        /// <summary>
        /// 是否加载HandoverDatas
        /// </summary>
        private string m_isHandoverDatas = "1";
        /// <summary>
        /// 是否加载HandoverDatas
        /// </summary>
        public string IsHandoverDatas
        {
            // The flag is a string that defaults to "1" and accepts any text. It is not a bool.
            get
            {
                return m_isHandoverDatas;
            }
            set
            {
                m_isHandoverDatas = value;
            }
        }

        /// <summary>
        /// 是否加载CategorySaleDatas
        /// </summary>
        private string m_isCategorySaleDatas = "1";
        /// <summary>
        /// 是否加载CategorySaleDatas
        /// </summary>
        public string IsCategorySaleDatas
        {
            // This flag starts at "1" like IsHandoverDatas, and its setter accepts any string.
            get
            {
                return  m_isCategorySaleDatas;
            }
            set
            {
                m_isCategorySaleDatas = value;
            }
        }
        /// <summary>
        /// 是否是交班时间
        /// </summary>
        public bool IsHandoverTime { get;set; }
    }
}
