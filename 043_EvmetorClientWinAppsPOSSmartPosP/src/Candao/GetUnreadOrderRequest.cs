/*
 * Carries the query for orders awaiting acceptance: an integer type, a yyyy-MM-dd creation date
 * string and lists of channel and third-party store IDs. The constructor sets no defaults.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 获取截止现在时间间隔5天内的待接单订单 
	/// </summary>
	public class GetUnreadOrderRequest
	{

		/// <summary>
		/// Stays 0 unless the caller sets it.
		/// </summary>
		int m_type;

		string m_date;

		List<string> m_storeIds;

		List<string> m_subStoreIds;

		public GetUnreadOrderRequest()
		{

		}

		/// <summary>
		/// 类型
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
		/// 订单创建日：yyyy-MM-dd
		/// </summary>
		public string date
		{
			get
			{
				return m_date;
			}
			set
			{
				m_date = value;
			}
		}

		/// <summary>
		/// 渠道门店ID数组
		/// </summary>
		public List<string> storeIds
		{
			get
			{
				return m_storeIds;
			}
			set
			{
				m_storeIds = value;
			}
		}

		/// <summary>
		/// 第三方门店ID数组
		/// </summary>
		public List<string> subStoreIds
		{
			get
			{
				return m_subStoreIds;
			}
			set
			{
				m_subStoreIds = value;
			}
		}
	}
}
