namespace EVMETOR.DaDaServices
{
    /// <summary>
    /// 达达平台返回:status 为 "success" 表示成功,code/msg 为平台的返回码与说明,result 为数据
    /// </summary>
    public class DaDaReponse
    {
        public string status { get; set; }
        public string code { get; set; }
        public string msg { get; set; }
        public object result { get; set; }
    }

    /// <summary>
    /// 查询运费的结果:配送单号、运费和订单费用
    /// </summary>
    public class DaDaDeliverModel
    {
        public string deliveryNo { get; set; }
        public decimal deliverFee { get; set; }
        public decimal fee { get; set; }
    }

    /// <summary>
    /// 配送状态查询的结果
    /// </summary>
    public class DaDaDeliverStatusModel
    {
        public int statusCode { get; set; }
        public string statusMsg { get; set; }
        public string createTime { get; set; }
        public string transporterName { get; set; }
        public string transporterPhone { get; set; }
        public string acceptTime { get; set; }
        public string fetchTime { get; set; }
        public string finishTime { get; set; }
        public string cancelTime { get; set; }
        public string orderFinishCode { get; set; }
        public decimal deductFee { get; set; }
    }

    /// <summary>
    /// 餐道推送的配送状态
    /// </summary>
    public class CanDaoDeliverOrderStatus
    {
        public string OrderId { get; set; }
        public string DeliveryStatus { get; set; }
        public string DeliveryFee { get; set; }
        public string DeliveryOrderNo { get; set; }
        public string DeliverySysType { get; set; }
        public string DeliverySysName { get; set; }
    }
}
