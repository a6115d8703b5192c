/*
 * Defines two serializable query objects on the shared query base: one filters by a member type id
 * that starts at 0, the other by a branch id and an optional begin and end date.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberPromotion.SavingGiftQuery
{
    [Serializable]
    public class SavingGiftQuery : BaseQuery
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

    [Serializable]
    public class StoredTicketQuery : BaseQuery
    {
        
        public long BranchId { get; set; }
        
        public DateTime? BeginDate { get; set; }

        public DateTime? EndDate { get; set; }
    }
}
