using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 更新退款状态请求类 (candao.order.updateRefundStatus); the platform form of
	/// ClientUpdateRefundStatusRequest, with the refunded lines as CandaoOrderRefundProduct.
	/// </summary>
	public class UpdateRefundStatusRequest
	{
		public string orderId { get; set; }

		public string extOrderId { get; set; }

		public string refundId { get; set; }

		public string orderNo { get; set; }

		public string extOrderNo { get; set; }

		public int brandId { get; set; }

		public string fromType { get; set; }

		public string storeId { get; set; }

		public string subStoreId { get; set; }

		public string refundReason { get; set; }

		public string refuseReason { get; set; }

		public string agreeReason { get; set; }

		public TakeawayRefundType refundType { get; set; }

		public decimal refundPrice { get; set; }

		public TakeawayOrderRefundStatus status { get; set; }

		public string consigneePhone { get; set; }

		public string channel { get; set; }

		public List<CandaoOrderRefundProduct> orderRefundProducts { get; set; }
	}
}
