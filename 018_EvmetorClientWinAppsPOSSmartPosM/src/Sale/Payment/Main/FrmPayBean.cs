/*
 * Holds the values the payment screen works with: the order being paid, an optional list of
 * orders, a member-free copy of an order and the odd amount. SaleOrder starts as a new empty
 * SaleOrderData, so it is non-null until a caller replaces it. OrderList and BeforeSetMemberOrder
 * stay null until set.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting;
using Evmetor.Client.WinApps.POS.SysBase.Base;

using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main
{
    /// <summary>
    /// 支付界面的值对象
    /// </summary>
    public class FrmPayBean : FrmBaseBean
    {
        /// <summary>
        /// 订单对象
        /// </summary>
        private SaleOrderData m_saleOrder = new SaleOrderData();
        /// <summary>
        /// Order kept without member information; it is only filled through BeforeSetMemberOrder,
        /// which strips the member on the way in.
        /// </summary>
        private SaleOrderData m_noneMemberOrder;
        private List<SaleOrderData> m_orderList;
        private decimal _oddAmount;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmPayBean()
        {
        }

        /// <summary>
        /// 订单对象
        /// </summary>
        public SaleOrderData SaleOrder
        {
            get
            {
                return m_saleOrder;
            }
            set
            {
                m_saleOrder = value;
            }
        }

        public List<SaleOrderData> OrderList
        {
            get
            {
                return m_orderList;
            }
            set
            {
                m_orderList = value;
            }
        }

        public SaleOrderData BeforeSetMemberOrder
        {
            get
            {
                return m_noneMemberOrder;
            }
            set
            {
                // MemberInfo is cleared on the value before it is stored, so the stored order
                // never carries a member; value must not be null.
                value.MemberInfo = null;
                m_noneMemberOrder = value;
            }
        }

        /// <summary>
        /// 整单抹零时，支付按钮显示的抹零金额
        /// </summary>
        public decimal OddAmount
        {
            get { return _oddAmount; }
            set { _oddAmount = value; }
        }
    }
}
