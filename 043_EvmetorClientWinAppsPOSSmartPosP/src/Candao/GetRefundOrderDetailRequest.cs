namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 获取退款订单详情请求类
	/// </summary>
	public class GetRefundOrderDetailRequest
	{
		public GetRefundOrderDetailRequest()
		{
			// Source defaults to "mt"; set fromType for other channels.
			fromType = "mt";
		}

		/// <summary>
		/// 平台订单ID
		/// </summary>
		public string orderId
		{
			get;
			set;
		}

		/// <summary>
		/// 外部第三方订单ID
		/// </summary>
		public string extOrderId
		{
			get;
			set;
		}

		/// <summary>
		/// 订单来源
		/// </summary>
		public string fromType
		{
			get;
			set;
		}

		/// <summary>
		/// 退款订单ID
		/// </summary>
		public string refundId
		{
			get;
			set;
		}

		/// <summary>
		/// 外部第三方退款订单ID
		/// </summary>
		public string extRefundId
		{
			get;
			set;
		}
	}
}
