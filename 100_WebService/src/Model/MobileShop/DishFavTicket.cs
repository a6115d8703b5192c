namespace WebService.Model.MobileShop
{
    /// <summary>
    /// Coupon record. Every date is kept as a string, so comparing or sorting them depends on the
    /// string format rather than on DateTime.
    /// </summary>
    public class DishFavTicket
    {
        public DishFavTicket()
        {

        }

        /// <summary>
        /// 适用门店
        /// </summary>
        public string vch_branchs { get; set; }
        /// <summary>
        /// 使用说明
        /// </summary>
        public string vch_explain { get; set; }
        /// <summary>
        /// 购票价格
        /// </summary>
        public decimal num_buyprice { get; set; }
        /// <summary>
        /// 主键
        /// </summary>
        public int int_id { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string dt_etime { get; set; }
        /// <summary>
        /// 起始时间
        /// </summary>
        public string dt_stime { get; set; }
        /// <summary>
        /// 类型 1菜品优惠划 2方案招待方案
        /// </summary>
        public string ch_type { get; set; }
        /// <summary>
        /// 是否限制购买次数 0限制 1不限制
        /// </summary>
        public string ch_flag { get; set; }
        /// <summary>
        /// 来源门店
        /// </summary>
        public string ch_branchno { get; set; }
        /// <summary>
        /// 菜品列表
        /// </summary>
        public string dish_list { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string ch_payno { get; set; }
        /// <summary>
        /// 购买时间
        /// </summary>
        public string dt_begin { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal num_amt { get; set; }
        /// <summary>
        /// 购票数量
        /// </summary>
        public decimal num_ticket { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string vch_spec { get; set; }
        /// <summary>
        /// 菜品号
        /// </summary>
        public string ch_dishno { get; set; }
        /// <summary>
        /// 菜品优惠卷类型 0时间 1次数
        /// </summary>
        public string tickey_type { get; set; }
        /// <summary>
        /// 优惠卷名称
        /// </summary>
        public string vch_ticketname { get; set; }
        /// <summary>
        /// 菜品方案号
        /// </summary>
        public string ch_dishfavno { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string vch_memberno { get; set; }
        /// <summary>
        /// 使用结束时间
        /// </summary>
        public string dt_end { get; set; }
        /// <summary>
        /// 方案简介
        /// </summary>
        public string sk { get; set; }
    }
}
