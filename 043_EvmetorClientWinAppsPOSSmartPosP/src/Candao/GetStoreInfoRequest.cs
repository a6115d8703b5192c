using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 查询门店信息请求类 
	/// </summary>
	public class GetStoreInfoRequest
	{
		public GetStoreInfoRequest()
		{

		}

		/// <summary>
		/// 门店ID
		/// </summary>
		public string storeId
		{
			get;
			set;
		}

		/// <summary>
		///外卖渠道门店ID 
		/// </summary>
		public string subStoreId
		{
			get;
			set;
		}

		/// <summary>
		/// 门店坐标数组，long：经度，lat：纬度
		/// </summary>
		public System.Array coordinate
		{
			get;
			set;
		}
	}
}
