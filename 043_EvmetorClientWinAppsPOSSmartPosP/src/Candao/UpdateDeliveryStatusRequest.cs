using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao
{
	/// <summary>
	/// 推送配送状态到渠道及三方
	/// </summary>
	public class UpdateDeliveryStatusRequest
	{

		/// <summary>
		/// All fields start at default; driverStatus is an enum, so it is 0 unless set.
		/// </summary>
		public UpdateDeliveryStatusRequest()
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
		/// 渠道来源：ele-饿了么外送，bd-百度外卖，mt-美团外卖，dd-哆啦abc外卖
		/// </summary>
		public string fromType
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
			get;
			set;
		}

		/// <summary>
		/// 配送状态
		/// </summary>
		public TakeawayCandaoDriverStatus driverStatus
		{
			get;
			set;
		}

		/// <summary>
		/// 配送系统类型，目前一般是：selfDelivery-商家配送
		/// </summary>
		public string deliverySysType
		{
			get;
			set;
		}

		/// <summary>
		/// 配送系统名称
		/// </summary>
		public string deliverySysName
		{
			get;
			set;
		}

		/// <summary>
		/// 配送系统的运单编号（配送系统产生的单号，外送侧会推送给商家）
		/// </summary>
		public string deliveryOrderNo
		{
			get;
			set;
		}

		/// <summary>
		/// 配送员姓名
		/// </summary>
		public string riderName
		{
			get;
			set;
		}

		/// <summary>
		/// 配送员电话
		/// </summary>
		public string riderPhone
		{
			get;
			set;
		}

		/// <summary>
		/// 备注
		/// </summary>
		public string remark
		{
			get;
			set;
		}
	}
}
