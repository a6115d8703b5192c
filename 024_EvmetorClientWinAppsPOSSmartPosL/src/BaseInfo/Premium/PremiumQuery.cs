/*
 * Filter object for looking up options by id on top of the shared BaseQuery fields.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Premium
{
    /// <summary>
    /// Option查询数据类
    /// </summary>
    [Serializable]
    public class PremiumQuery : BaseQuery
    {
        /// <summary>
        /// A long here, while PremiumData keeps the id as an int.
        /// </summary>
        private long m_premiumId;
        /// <summary>
        /// Option编号
        /// </summary>
        public long PremiumId
        {
            get { return m_premiumId; }
            set { m_premiumId = value; }
        }
    }
}
