namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiRequest.MeiTuan
{
    /// <summary>
    /// 更新订单配送状态请求
    /// </summary>
    public class ClientUpdateDeliveryStatusRequest
    {
        /// <summary>
        /// Payload for pushing delivery state. The order can be identified by orderId, extOrderId,
        /// orderNo or extOrderNo. brandId is an int, while storeId and subStoreId are strings.
        /// </summary>
        public ClientUpdateDeliveryStatusRequest()
        {
        }
        /// <summary>
        /// 订单号（存在则为必填）
        /// </summary>
        public string orderId
        {
            get; set;
        }
        /// <summary>
        /// 外部单号
        /// </summary>
        public string extOrderId
        {
            get; set;
        }
        /// <summary>
        /// CRQE订单号
        /// </summary>
        public string orderNo
        {
            get; set;
        }
        /// <summary>
        /// 外部订单号
        /// </summary>
        public string extOrderNo
        {
            get; set;
        }
        /// <summary>
        /// 订单序号
        /// </summary>
        public string sn
        {
            get; set;
        }
        /// <summary>
        /// 外部应用标识,该参数为空时，由系统自动判断
        /// </summary>
        public string thirdSn
        {
            // Left empty, thirdSn lets the server decide.
            get; set;
        }
        /// <summary>
        /// 品牌ID
        /// </summary>
        public int brandId
        {
            get; set;
        }
        /// <summary>
        /// 外部应用标识
        /// </summary>
        public string fromType
        {
            get; set;
        }
        /// <summary>
        /// 品牌ID
        /// </summary>
        public string storeId
        {
            get; set;
        }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string subStoreId
        {
            get; set;
        }
        /// <summary>
        /// 配送状态，
        /// </summary>
        public TakeawayDriverStatus driverStatus
        {
            // driverStatus is an enum. By default Newtonsoft.Json writes enums as their numbers,
            // not their names.
            get; set;
        }
        /// <summary>
        /// 配送方类型
        /// </summary>
        public string deliverySysType
        {
            get;set;
        }
        /// <summary>
        /// 配送方名称
        /// </summary>
        public string deliverySysName
        {
            get;set;
        }
        /// <summary>
        /// 配送方系统订单号【或配送单号】
        /// </summary>
        public string deliveryOrderNo
        {
            get;set;
        }
        /// <summary>
        /// 骑手姓名
        /// </summary>
        public string riderName
        {
            get;set;
        }
        /// <summary>
        /// 骑手电话
        /// </summary>
        public string riderPhone
        {
            get;set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark
        {
            get;set;
        }
    }
}
