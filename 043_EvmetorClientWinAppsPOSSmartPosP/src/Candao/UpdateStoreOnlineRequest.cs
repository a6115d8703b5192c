namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 更改店铺营业状态请求类 (candao.store.updateStoreOnline)
	/// </summary>
	public class UpdateStoreOnlineRequest
	{
	}
}
