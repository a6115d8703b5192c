using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models.ELMModel
{
    /// <summary>
    /// 饿了么订单 (the order as the platform's order query and push return it)
    /// </summary>
    public class ElemOrder
    {
        public string id { get; set; }
        public long shopId { get; set; }
        public string status { get; set; }
        public string refundStatus { get; set; }
        public int daySn { get; set; }
        public int orderBusinessType { get; set; }
        public bool book { get; set; }
        public bool onlinePaid { get; set; }
        public string createdAt { get; set; }
        public string deliverTime { get; set; }
        public string pickUpTime { get; set; }
        public string consignee { get; set; }
        public List<string> phoneList { get; set; }
        public string deliveryPoiAddress { get; set; }
        public string description { get; set; }
        public bool invoiced { get; set; }
        public string invoice { get; set; }
        public string invoiceType { get; set; }
        public string taxpayerId { get; set; }
        public List<object> groups { get; set; }
        public List<ElemOrderActivities> orderActivities { get; set; }
        public decimal originalPrice { get; set; }
        public decimal totalPrice { get; set; }
        public decimal income { get; set; }
        public decimal deliverFee { get; set; }
        public decimal packageFee { get; set; }
        public decimal serviceFee { get; set; }
        public decimal activityTotal { get; set; }
        public decimal hongbao { get; set; }
        public decimal elemePart { get; set; }
        public decimal shopPart { get; set; }
        public decimal merchantDeliverySubsidy { get; set; }
    }

    /// <summary>
    /// 订单商品项
    /// </summary>
    public class ElemGoodsItem
    {
        public long id { get; set; }
        public string name { get; set; }
        public decimal price { get; set; }
        public int quantity { get; set; }
        public List<ElemGoodSpecs> newSpecs { get; set; }
        public List<ElemGoodAttributes> attributes { get; set; }
    }

    /// <summary>
    /// 部分退款的商品
    /// </summary>
    public class ELemPartRefundGoods
    {
        public long vfoodId { get; set; }
        public string name { get; set; }
        public decimal price { get; set; }
        public int quantity { get; set; }
    }

    /// <summary>
    /// 订单的优惠项
    /// </summary>
    public class ELMExtras
    {

    }

    /// <summary>
    /// 菜品销售时间段
    /// </summary>
    public class ElemDishSellingTime
    {

    }
}
