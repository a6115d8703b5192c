/*
 * Describes a store add, update or delete call. It carries the action type string, the list of
 * store-data sections to change, the CanDaoStoreInfo payload and the channel code. Values are
 * stored as given, with no checks or defaults.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 编辑门店信息请求类 
	/// </summary>
	public class PostStoreInfoRequest
	{
		string m_type;

		List<string> m_updateList;

		/// <summary>
		/// The payload is carried as-is; nothing here checks it against type or updateList.
		/// </summary>
		CanDaoStoreInfo m_data;

		string m_channel;

		public PostStoreInfoRequest()
		{

		}

		/// <summary>
		/// 类型：add-新增，update-修改，删除-delete
		/// </summary>
		public string type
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
		/// 待修改的区域ID列表（type为add的时可以不传）[deliver:配送信息,campaign:营销活动,product:商品账号信息,partType：SKU对应店铺部分自定义服务+平台信息,photo:门店图片,time:营业时间,base:门店基本信息]
		/// </summary>
		public List<string> updateList
		{
			get
			{
				return m_updateList;
			}
			set
			{
				m_updateList = value;
			}
		}

		/// <summary>
		/// 门店数据对象
		/// </summary>
		public CanDaoStoreInfo data
		{
			get
			{
				return m_data;
			}
			set
			{
				m_data = value;
			}
		}

		/// <summary>
		/// 渠道：mt-美团，ele-饿了么，bd-百度
		/// </summary>
		public string channel
		{
			get
			{
				return m_channel;
			}
			set
			{
				m_channel = value;
			}
		}
	}
}
