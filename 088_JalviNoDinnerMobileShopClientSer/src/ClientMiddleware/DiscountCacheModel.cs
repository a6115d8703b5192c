using System;

namespace EVMETOR.MobileShop.Model
{
    //菜品折扣模型数据库存储缓存类
    [Serializable()]
    public class DiscountCacheModel
    {
        public string BillNo { get; set; }
        public string DiscountType { get; set; }
        public decimal DiscountVaule { get; set; }
        public string DiscountProjectNo { get; set; }
        public string Reason { get; set; }
        public string MemberNo { get; set; }
        public DateTime OperDate { get; set; }
    }
}
