/*
 * Holds the sale order currently chosen on the order screen; DefaultView.RefreshOrder stores it
 * here before the detail panel redraws.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index
{
	public class FrmMainBean : FrmBaseBean
	{
		private SaleOrderData m_orderData;

		public FrmMainBean()
		{
		}

		public SaleOrderData OrderData
		{
			get { return m_orderData; }
			set { m_orderData = value; }
		}
	}
}
