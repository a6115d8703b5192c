using System;

namespace EVMETOR.FOOD.Base.Model
{
    /// <summary>
    /// 科智会员数据信息
    /// </summary>
    [Serializable]
    public class MemberKeZhi
    {
        /// <summary>
        /// 科智会员编号
        /// </summary>
        public string memberId { get; set; }

        /// <summary>
        /// 会员手机
        /// </summary>
        public string mobileNo { get; set; }

        /// <summary>
        /// 持卡人姓名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 会员生日
        /// </summary>
        public string birthday { get; set; }

        /// <summary>
        /// 会员积分
        /// </summary>
        public int integral { get; set; }

        /// <summary>
        /// 会员等级
        /// </summary>
        public string level { get; set; }

        /// <summary>
        /// 会员等级编码
        /// </summary>
        public string levelCode { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public double discount { get; set; }

        /// <summary>
        /// 快支付密钥
        /// </summary>
        public string payKey { get; set; }

        /// <summary>
        /// 价格类型：0-折扣价、1-会员价
        /// </summary>
        public int price_type { get; set; }

        /// <summary>
        /// 会员业务方式：1-折扣方式、2和4-POP优惠方式
        /// </summary>
        public string sale_way { get; set; }

        public  decimal PriceDiscount { get; set; }
        
        public  string  discountflag { get; set; }
    }
}
