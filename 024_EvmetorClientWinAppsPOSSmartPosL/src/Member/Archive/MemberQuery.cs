/*
 * Filter object for looking up members by id, several ids, code, search code, phone or new code.
 * SearchCode starts as an empty string and IsSupportBreakNetwork as false, while the other strings
 * start null, so a new query already holds values for those two. Nothing here decides which filter
 * wins when several are set.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.Archive
{
    /// <summary>
    /// 会员查询条件数据类
    /// </summary>
    [Serializable]
    public class MemberQuery : BaseQuery
    {
        private long m_memberId;
        /// <summary>
        /// 会员Id
        /// </summary>
        public long MemberId
        {
            get { return m_memberId; }
            set { m_memberId = value; }
        }

        /// <summary>
        /// Several members packed into one string, as opposed to the single id in MemberId.
        /// </summary>
        private string m_memberIds;
        /// <summary>
        /// 会员，编号集合
        /// </summary>
        public string MemberIds
        {
            get { return m_memberIds; }
            set { m_memberIds = value; }
        }

        private string m_memberCode;
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberCode
        {
            get { return m_memberCode; }
            set { m_memberCode = value; }
        }

        /// <summary>
        /// Starts as "" rather than null, so a null check will not treat it as unset.
        /// </summary>
        private string m_searchCode = "";
        /// <summary>
        /// 搜索码
        /// </summary>
        public string SearchCode
        {
            get { return m_searchCode; }
            set { m_searchCode = value; }
        }

        private string m_phone;
        /// <summary>
        /// 会员手机
        /// </summary>
        public string Phone
        {
            get { return m_phone; }
            set { m_phone = value; }
        }


        /// <summary>
        /// Starts false; a caller must turn it on explicitly.
        /// </summary>
        private bool m_isSupportBreakNetwork = false;
        /// <summary>
        /// 是否支持脱网调用
        /// </summary>
        public bool IsSupportBreakNetwork
        {
            get { return m_isSupportBreakNetwork; }
            set { m_isSupportBreakNetwork = value; }
        }
        /// <summary>
        /// Documented with the same words as SearchCode, but it is a separate field that starts
        /// null.
        /// </summary>
        private string m_newcode;
        /// <summary>
        /// 搜索码
        /// </summary>
        public string NewCode
        {
            get { return m_newcode; }
            set { m_newcode = value; }
        }
    }
}
