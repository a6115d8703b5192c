/*
 * Defines a serializable query on the shared query base that adds one criterion, a member type id
 * starting at 0.
 */
using System;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType
{
    [Serializable]
    public class MemberTypeQuery:BaseQuery
    {
        #region ...     属性     ...
        private long m_memberTypeId = 0;

        public long MemberTypeId
        {
            get { return m_memberTypeId; }
            set { m_memberTypeId = value; }
        }
        #endregion
    }
}
