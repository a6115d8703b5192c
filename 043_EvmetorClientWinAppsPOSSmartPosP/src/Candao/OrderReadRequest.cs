/*
 * Marks a list of orders as read, together with an integer type taken from the values listed on
 * the type property.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 订单已读请求类
	/// </summary>
	public class OrderReadRequest
	{
		int m_type;

		List<string> m_orderIds;
		public OrderReadRequest()
		{

			// Explicitly 0, the same as the int default.
			type = 0;
		}

		/// <summary>
		/// 类型: 0-送达蜂鸟配送订单，2-自送订单
		/// </summary>
		public int type
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
			}
		}

		/// <summary>
		/// 订单ID[]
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
