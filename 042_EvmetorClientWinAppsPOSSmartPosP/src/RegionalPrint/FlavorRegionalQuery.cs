/*
 * Filter for cooking-method print settings by branch, cooking method Id and, optionally, print
 * type.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint
{
    /// <summary>
    /// 做法分区设置
    /// </summary>
    [Serializable]
    public class FlavorRegionalQuery : BaseQuery
    {
        /// <summary>
        /// Defaults to 0 when not set.
        /// </summary>
        private int m_flavorId;
        /// <summary>
        /// Nullable, so a query can leave the print type out entirely, whereas FlavorRegionalData
        /// always carries one.
        /// </summary>
        private PrintType? m_printType;
        public FlavorRegionalQuery()
        {
        }

        public PrintType? PrintType
        {
            get { return m_printType; }
            set { m_printType = value; }
        }

        public long BranchId { get; set; }

        /// <summary>
        /// 做法Id
        /// </summary>
        public int FlavorId
        {
            get { return m_flavorId; }
            set { m_flavorId = value; }
        }
    }
}
