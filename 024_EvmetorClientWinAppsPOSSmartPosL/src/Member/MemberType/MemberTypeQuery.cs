/*
 * Filter object for looking up member categories by id.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.MemberType
{
    /// <summary>
    /// 会员类别查询数据类
    /// </summary>
    [Serializable]
    public class MemberTypeQuery : BaseQuery
    {
        private long m_memberTypeId;
        /// <summary>
        /// 会员类别Id
        /// </summary>
        public long MemberTypeId
        {
            get { return m_memberTypeId; }
            set { m_memberTypeId = value; }
        }
    }
}
