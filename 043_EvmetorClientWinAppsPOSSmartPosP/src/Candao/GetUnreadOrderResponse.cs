namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 获取未读订单响应类 (candao.order.getUnreadOrder)
	/// </summary>
	public class GetUnreadOrderResponse
	{
	}
}
