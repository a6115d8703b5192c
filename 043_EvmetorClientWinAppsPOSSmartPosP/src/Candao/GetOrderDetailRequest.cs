namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 获取外卖订单详情 
	/// </summary>
	public class GetOrderDetailRequest
	{
		/// <summary>
		/// Only orderId is sent.
		/// </summary>
		public GetOrderDetailRequest()
		{

		}

		/// <summary>
		/// 平台订单ID
		/// </summary>
		public string orderId
		{
			get;
			set;
		}
	}
}
