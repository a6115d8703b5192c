namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 获取退款订单响应类 (candao.order.getRefundApply)
	/// </summary>
	public class GetRefundOrderResponse
	{
	}
}
