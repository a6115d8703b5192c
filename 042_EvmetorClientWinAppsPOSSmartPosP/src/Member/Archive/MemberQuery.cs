/*
 * Describes the criteria of a member lookup as a serializable query object built on the shared
 * query base: single and batch ids, several code and phone strings, an offline-support flag and a
 * query type. The properties only store values; which of them a lookup honours is decided by the
 * code that reads this object.
 */
using System;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive
{
    [Serializable]
    public class MemberQuery : BaseQuery
    {
        #region ...     属性     ...
        private long m_memberId;
        /// <summary>
        /// The batch ids are one string rather than a list, so their separator format is set by
        /// whoever builds and parses it.
        /// </summary>
        private string m_memberIds;
        private string m_phone;
        private string m_newcode;
    
        /// <summary>
        /// 会员编码
        /// </summary>
        private string m_memberCode;

        /// <summary>
        /// 支持离线会员查询
        /// </summary>
        private bool m_isSupportBreakNetwork;
        /// <summary>
        /// 查询类型    枚举类型 MemberQueryType
        /// </summary>
        private MemberQueryType m_queryType;
        /// <summary>
        /// 是否是新电子卡号
        /// </summary>
        public bool IsNewCode { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public long MemberId
        {
            get { return m_memberId; }
            set { m_memberId = value; }
        }

        /// <summary>
        /// 会员Id批量查询
        /// </summary>
        public string MemberIds
        {
            get { return m_memberIds; }
            set { m_memberIds = value; }
        }

        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberCode
        {
            get { return m_memberCode; }
            set { m_memberCode = value; }
        }

        /// <summary>
        /// Starts as an empty string, unlike the other text criteria, which start null, so a check
        /// for null sees this one as already set.
        /// </summary>
        private string m_searchCode = "";

        public string SearchCode
        {
            get { return m_searchCode; }
            set { m_searchCode = value; }
        }
        
        /// <summary>
        /// 会员电话
        /// </summary>
        public string Phone
        {
            get { return m_phone; }
            set { m_phone = value; }
        }

        /// <summary>
        /// 当断网后进行新增他人卡会员查询，为服务器定位其他组织创建的会员做条件支持的
        /// </summary>
        public bool IsSupportBreakNetwork
        {
            get { return m_isSupportBreakNetwork; }
            set { m_isSupportBreakNetwork = value; }
        }
        /// <summary>
        /// Backed by m_newcode, while IsNewCode is a separate auto-property, so setting one does
        /// not change the other.
        /// </summary>
        public string NewCode
        {
            get { return m_newcode; }
            set { m_newcode = value; }
        }
        /// <summary>
        /// 查询类型    枚举类型 MemberQueryType
        /// </summary>
        public MemberQueryType QueryType
        {
            get { return m_queryType; }
            set { m_queryType = value; }
        }
        #endregion
    }
}
