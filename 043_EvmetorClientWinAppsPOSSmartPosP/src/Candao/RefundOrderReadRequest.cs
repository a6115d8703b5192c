/*
 * Wraps the list of refund order IDs to mark as read; the list stays null until assigned.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 退款订单已读请求类
	/// </summary>
	public class RefundOrderReadRequest
	{

		List<string> m_orderIds;

		public RefundOrderReadRequest()
		{

		}

		/// <summary>
		/// 订单ID数组
		/// </summary>
		public List<string> orderIds
		{
			get
			{
				return m_orderIds;
			}
			set
			{
				m_orderIds = value;
			}
		}
	}
}
