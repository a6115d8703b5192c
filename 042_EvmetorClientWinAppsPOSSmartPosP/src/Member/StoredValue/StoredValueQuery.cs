/*
 * Defines two serializable queries on the shared query base. One lists stored-value records by
 * operator and a DateTime window; the other filters them on many optional criteria, with a result
 * limit and a flag asking for member details.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue
{
    [Serializable]
    public class StoredListQuery:Common.ComBase.BaseQuery
    {
        #region ..属性..
        private long m_operId = 0;
        public long OperId
        {
            get { return m_operId; }
            set { m_operId = value; }
        }
        /// <summary>
        /// Both ends of the window start at DateTime.MinValue, and nothing checks that BeginTime
        /// precedes EndTime.
        /// </summary>
        private DateTime m_beginTime;
        private DateTime m_endTime;
        public DateTime BeginTime
        {
            get { return m_beginTime; }
            set { m_beginTime = value; }
        }
        public DateTime EndTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }
        #endregion
    }
    [Serializable]
    public class StoredValueQuery : Common.ComBase.BaseQuery
    {
        private string m_guid;
        public string Guid
        {
            get { return m_guid; }
            set { m_guid = value; }
        }
        private UploadState m_uploadState;
        public UploadState UploadState
        {
            get { return m_uploadState; }
            set { m_uploadState = value; }
        }
        private int m_frequency;
        public int Frequency
        {
            get { return m_frequency; }
            set { m_frequency = value; }
        }
        private string m_PayCardNo = null;
        public string PayCardNo
        {
            get { return m_PayCardNo; }
            set { m_PayCardNo = value; }
        }

        /// <summary>
        /// TransType and MemberId are strings here, while StoredValueData stores them as Int16 and
        /// long, so the values are text in the query and numbers in the record.
        /// </summary>
        private string m_TransType = null;
        public string TransType
        {
            get { return m_TransType; }
            set { m_TransType = value; }
        }

        private string m_memberId = null;

        public string MemberId
        {
            get { return m_memberId; }
            set { m_memberId = value; }
        }

        /// <summary>
        /// Limit and OperId are nullable, so null stays distinct from 0 as an unset value;
        /// Frequency is a plain int and cannot make that distinction.
        /// </summary>
        private int? m_limit = null;
        public int? Limit
        {
            get { return m_limit; }
            set { m_limit = value; }
        }

        private long? m_operId = null;

        public long? OperId
        {
            get { return m_operId; }
            set { m_operId = value; }
        }

        private bool m_isOnlineData;

        public bool IsOnlineData
        {
            get { return m_isOnlineData; }
            set { m_isOnlineData = value; }
        }

        /// <summary>
        /// FromDate and ToDate are strings, unlike the DateTime window of StoredListQuery, so their
        /// format is not checked here.
        /// </summary>
        private string m_fromDate;

        public string FromDate
        {
            get { return m_fromDate; }
            set { m_fromDate = value; }
        }

        private string m_toDate;

        public string ToDate
        {
            get { return m_toDate; }
            set { m_toDate = value; }
        }
        /// <summary>
        /// Starts as the text "0" rather than null or a bool, so an untouched query still carries
        /// an explicit value.
        /// </summary>
        private string m_isAttachMemberInfo = "0";
        /// <summary>
        /// 是否请求会员详细信息
        /// </summary>
        public string IsAttachMemberInfo
        {
            get { return m_isAttachMemberInfo; }
            set { m_isAttachMemberInfo = value; }
        }

        private string m_billno;
        /// <summary>
        /// 单号
        /// </summary>
        public string BillNo
        {
            get { return m_billno; }
            set { m_billno = value; }
        }
    }
}
