using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 修改订单状态
	/// </summary>
	public class UpdateOrderStatusRequest
	{
		/// <summary>
		/// Starts empty so the getter falls back to storeId until a value is set.
		/// </summary>
		string m_subStoreId = string.Empty;

		public UpdateOrderStatusRequest()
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

		/// <summary>
		/// 第三方外卖订单
		/// </summary>
		public string extOrderId
		{
			get;
			set;
		}

		/// <summary>
		/// 订单ID
		/// </summary>
		public string orderNo
		{
			get;
			set;
		}

		/// <summary>
		/// 第三方来源的订单ID
		/// </summary>
		public string extOrderNo
		{
			get;
			set;
		}

		/// <summary>
		/// 订单流水号
		/// </summary>
		public string sn
		{
			get;
			set;
		}

		/// <summary>
		/// 通知给渠道的订单流水号
		/// </summary>
		public string thirdSn
		{
			get;
			set;
		}

		/// <summary>
		/// 餐道套餐ID：50000-大童餐（配送）， 100000-全功能（配送），500000-全功能（配送+自提），250000-大童餐（配送+自提），150000-全功能（点餐）
		/// </summary>
		public int brandId
		{
			get;
			set;
		}

		/// <summary>
		/// 渠道门店ID
		/// </summary>
		public string storeId
		{
			get;
			set;
		}

		/// <summary>
		/// 外卖渠道门店ID
		/// </summary>
		public string subStoreId
		{
			get
			{
				if (!string.IsNullOrEmpty(this.m_subStoreId))
				{
					return this.m_subStoreId;
				}

				// Falls back to storeId when no sub-store id was set; assigning null or an empty
				// string brings the fallback back.
				return this.storeId;
			}
			set
			{
				this.m_subStoreId = value;
			}
		}

		/// <summary>
		/// 订单状态
		/// </summary>
		public TakeawayCandaoOrderStatus status
		{
			get;
			set;
		}

		/// <summary>
		/// 如果status=5,必传,订单完成时返回给商家的取餐号
		/// </summary>
		public int takeNo
		{
			get;
			set;
		}

		/// <summary>
		/// 预计取餐时间,格式：yyyy-MM-dd HH:mm:ss,2019-11-11 11:11:11
		/// </summary>
		public string pickUpTime
		{
			// Free text in yyyy-MM-dd HH:mm:ss, not checked here.
			get;
			set;
		}

		/// <summary>
		/// 取消原因编码，如果status为-4，则需要传,5101用户取消，5102商家取消，5103配送系统取消，5105超售倒单取消，5106扣配送费取消，5107下单超时
		/// </summary>
		public TakeawayCandaoCancelReason cancelReason
		{
			get;
			set;
		}

		/// <summary>
		/// 取消原因名称，如果status为-4，则需要传
		/// </summary>
		public string cancelReasonName
		{
			get;
			set;
		}

		/// <summary>
		/// 取消说明，如果status为-4，则需要传
		/// </summary>
		public string cancelNote
		{
			get;
			set;
		}

		/// <summary>
		/// 修改时间
		/// </summary>
		public string updateTime
		{
			get;
			set;
		}

		/// <summary>
		/// 渠道：mt-美团，ele-饿了么，bd-百度,dd-多啦abc,zlj-掌力家,eco-微信小程序
		/// </summary>
		public string channel
		{
			get;
			set;
		}
	}
}
