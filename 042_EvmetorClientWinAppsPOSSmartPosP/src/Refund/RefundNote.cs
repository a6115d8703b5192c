/*
 * Defines a refund reason record with tenant, branch, type, sort position, reason text and
 * revision, plus a query that selects reasons by branch and type.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Refund
{
    /// <summary>
    /// 退款原因
    /// </summary>
    [Serializable]
    public class RefundNoteData
    {
        private long m_id;

        public long Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        public long TenantId { set; get; }
        public long BranchId { set; get; }
        public int Type { set; get; }
        /// <summary>
        /// Sort is only stored here; this class does no ordering by it.
        /// </summary>
        public int Sort { set; get; }
        public string RefundReason { set; get; }
        public long Revision { set; get; }
    }

    [Serializable]
    public class RefundNoteQuery : BaseQuery
    {
        public long BranchId { get; set; }
        /// <summary>
        /// 类型 退菜 0 整单退
        /// </summary>
        public int Type { set; get; }
    }
}
