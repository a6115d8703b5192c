/*
 * Carries the request that sets a store's busy (full) flag. The scope is given by lists of store
 * IDs, third-party store IDs, channel sources and integer order types, each starting null and sent
 * as set.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 设置门店是否满客 
	/// </summary>
	public class PostStoreStatusRequest
	{
		/// <summary>
		/// False by default, so a new request reports not-busy unless the caller sets it.
		/// </summary>
		bool m_busy;

		List<string> m_storeIds;

		List<string> m_subStoreIds;

		List<string> m_fromTypes;

		List<int> m_orderTypes;

		public PostStoreStatusRequest()
		{

		}

		/// <summary>
		/// 是否满客
		/// </summary>
		public bool busy
		{
			get
			{
				return m_busy;
			}
			set
			{
				m_busy = value;
			}
		}

		/// <summary>
		/// 门店ID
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
		/// 第三方门店ID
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

		/// <summary>
		/// 渠道来源
		/// </summary>
		public List<string> fromTypes
		{
			get
			{
				return m_fromTypes;
			}
			set
			{
				m_fromTypes = value;
			}
		}

		/// <summary>
		/// 订单类型
		/// </summary>
		public List<int> orderTypes
		{
			get
			{
				return m_orderTypes;
			}
			set
			{
				m_orderTypes = value;
			}
		}
	}
}
