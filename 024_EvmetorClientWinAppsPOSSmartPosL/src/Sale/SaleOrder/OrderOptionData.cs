/*
 * Serializable pair of delivery-order options: whether the order is taken away and whether a
 * kitchen ticket should print.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder
{
    /// <summary>
    /// 订单序列选项（外卖区订单附加属性）
    /// </summary>
    [Serializable]
    public class OrderOptionData
    {
        #region 成员变量
        /// <summary>
        /// Both flags are strings meant to be "0" or "1", but neither field is initialised, so a
        /// new instance reads null rather than "0" and nothing rejects other values.
        /// </summary>
        private string m_isTakeAway;                 //是否外带（"0-否", "1-是"）
        private string m_isPrintKitBill;             //是否需要打印厨单（"0-否", "1-是"）
        #endregion

        #region 构造函数
        public OrderOptionData()
        { }
        #endregion

        #region 属性
        /// <summary>
        /// 是否外带
        /// </summary>
        public string IsTakeAway
        {
            get{ return m_isTakeAway; }
            set { m_isTakeAway = value; }
        }

        /// <summary>
        /// 是否打印厨单
        /// </summary>
        public string IsPrintKitBill
        {
            get { return m_isPrintKitBill; }
            set { m_isPrintKitBill = value; }
        }
        #endregion
    }
}
