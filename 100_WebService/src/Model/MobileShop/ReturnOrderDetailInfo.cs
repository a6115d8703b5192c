namespace WebService.Model.MobileShop
{
    /// <summary>
    /// 订单明细信息
    /// </summary>
    public class ReturnOrderDetailInfo
    {
        public ReturnOrderDetailInfo()
        {

        }
        //
        // 摘要:
        //     支付单号
        public string payno { get; set; }
        //
        // 摘要:
        //     菜品优惠券
        public DishFavTicket dishfavticket { get; set; }
        //
        // 摘要:
        //     是否可用菜品优惠券
        public bool iscanusedishticket { get; set; }
        //
        // 摘要:
        //     是否及计算折扣
        public string disfav { get; set; }
        //
        // 摘要:
        //     是否沽清
        public string ch_consult { get; set; }
        //
        // 摘要:
        //     顾客订单选中标识
        public int int_flowid_tmp { get; set; }
        //
        // 摘要:
        //     计数编号
        public int int_id { get; set; }
        //
        // 摘要:
        //     优惠
        public decimal present_amt { get; set; }
        //
        // 摘要:
        //     时间
        public string kd_date { get; set; }
        //
        // 摘要:
        //     菜品类别
        public string ch_type { get; set; }
        //
        // 摘要:
        //     菜品备注
        public string vch_billmemo { get; set; }
        //
        // 摘要:
        //     人数
        public int int_person { get; set; }
        //
        // 摘要:
        //     菜品备注
        public string dishmemo { get; set; }
        //
        // 摘要:
        //     菜品原金额
        public decimal num_amt_org { get; set; }
        //
        // 摘要:
        //     备注分类
        public bool dish_must { get; set; }
        //
        // 摘要:
        //     金额
        public decimal num_amt { get; set; }
        //
        // 摘要:
        //     菜品优惠
        public decimal num_price_add { get; set; }
        //
        // 摘要:
        //     菜品单价
        public decimal num_price { get; set; }
        //
        // 摘要:
        //     菜品数量
        public decimal num_num { get; set; }
        //
        // 摘要:
        //     菜品类别名称
        public string vch_typename { get; set; }
        //
        // 摘要:
        //     菜品类别
        public string ch_typeno { get; set; }
        //
        // 摘要:
        //     菜品属性
        public string vch_spec { get; set; }
        //
        // 摘要:
        //     菜品系列名称
        public string vch_seriesname { get; set; }
        //
        // 摘要:
        //     菜品系列号
        public string ch_seriesno { get; set; }
        //
        // 摘要:
        //     菜品名称
        public string ch_dishname { get; set; }
        //
        // 摘要:
        //     菜品号
        public string ch_dishno { get; set; }
        //
        // 摘要:
        //     台位号
        public string ch_tableno { get; set; }
        //
        // 摘要:
        //     单号
        public string ch_billno { get; set; }
        //
        // 摘要:
        //     菜品
        public string ret_message { get; set; }
        //
        // 摘要:
        //     菜品
        public string issuccess { get; set; }
        /// <summary>
        /// A decimal, while the other discount fields in these models are whole numbers.
        /// </summary>
        public decimal int_discount { get; set; }

        /// <summary>
        /// The ticket amount is stored here as a string, while ticketamt on the order is a decimal.
        /// </summary>
        public string ticket_amt { get; set; }
    }
}
