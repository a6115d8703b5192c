/*
 * Holds the charge id and business model used to look charges up; the id is a long here while
 * PremiumData uses an int.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Premium
{
    /// <summary>
    ///  收费项查询条件类
    /// </summary>
    [Serializable]
    public class PremiumQuery : BaseQuery
    {
        private long m_premiumId;

        /// <summary>
        /// Leaves PremiumId at 0 and BusinessModel null.
        /// </summary>
        public PremiumQuery()
        {
        }

        public long PremiumId
        {
            get { return m_premiumId; }
            set { m_premiumId = value; }
        }

        /// <summary>
        /// 业务模式
        /// </summary>
        public string BusinessModel { get; set; }
    }
}
