/*
 * Query criteria for sales-floor returns that add a single product filter, ItemId, to whatever
 * BaseQuery provides; ItemId defaults to 0 until set, and nothing here validates it.
 */
using System;
using System.Data.SqlClient;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.SellOff
{
    /// <summary>
    /// 卖场退货查询
    /// </summary>
    [Serializable]
    public class SellOffQuery:BaseQuery
    {
        #region 成员变量
        private long m_itemId;
        #endregion

        #region 构造函数
        public SellOffQuery()
        {
        }
        #endregion

        #region 属性
        /// <summary>
        /// 商品Id
        /// </summary>
        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }
        #endregion
    }
}
