/*
 * Defines a serializable query on the shared query base whose only added criterion is a member
 * type id, which starts at 0 until set.
 */
using System;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberPromotion.SmallSavingQuery
{
    [Serializable]
    public class SmallSavingQuery : BaseQuery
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
