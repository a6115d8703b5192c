/*
 * Holds the filter for fetching refund orders. It selects either pending refund applications or
 * refund history, and carries an order creation date as a yyyy-MM-dd string plus channel and
 * third-party store ID lists.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 获取退款订单列表请求类
	/// </summary>
	public class GetRefundOrderRequest
	{
		bool m_isApplyRecord;

		string m_date;

		List<string> m_storeIds;

		List<string> m_subStoreIds;

		public GetRefundOrderRequest()
		{
			// Defaults to the pending-application list; set it to false to get the history list
			// instead.
			isApplyRecord = true;
		}

		/// <summary>
		/// 是否是退款申请列表：true-退款申请列表，false-退款历史列表
		/// </summary>
		public bool isApplyRecord
		{
			get
			{
				return m_isApplyRecord;
			}
			set
			{
				m_isApplyRecord = value;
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
