/*
 * Query filter that adds one ItemId, defaulting to 0, to the members inherited from BaseQuery. The
 * setter stores any value without checks.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion
{
    /// <summary>
    /// 商品营销查询条件
    /// </summary>
    [Serializable]
    public class RegularQuery : BaseQuery
    {
        private long m_itemId;

        /// <summary>
        /// 商品编号
        /// </summary>
        public long ItemId
        {
            set { m_itemId = value; }
            get { return m_itemId; }
        }
    }
}
