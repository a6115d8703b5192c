namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3
{
    /// <summary>
    /// 反结账账单明细转换类
    /// </summary>
    public class ReturnOrderDetailInfo
    {
        /// <summary>
        /// 是否成功 1成功 0失败
        /// </summary>
        public string issuccess { get; set; }
        /// <summary>
        /// 返回信息
        /// </summary>
        public string ret_message { get; set; }
        /// <summary>
        /// 账单号
        /// </summary>
        public string ch_billno { get; set; }
        /// <summary>
        /// 桌号
        /// </summary>
        public string ch_tableno { get; set; }
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string ch_dishno { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string ch_dishname { get; set; }
        /// <summary>
        /// 菜品系列编码
        /// </summary>
        public string ch_seriesno { get; set; }
        /// <summary>
        /// 菜品系列名称
        /// </summary>
        public string vch_seriesname { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string vch_spec { get; set; }
        /// <summary>
        /// 菜品小类编码
        /// </summary>
        public string ch_typeno { get; set; }
        /// <summary>
        /// 菜品小类名称
        /// </summary>
        public string vch_typename { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal num_num { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal num_price { get; set; }
        /// <summary>
        /// 加价金额
        /// </summary>
        public decimal num_price_add { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal int_discount { get; set; }
        /// <summary>
        /// 小计金额
        /// </summary>
        public decimal num_amt { get; set; }
        /// <summary>
        /// 原小计金额
        /// </summary>
        public decimal num_amt_org { get; set; }
        /// <summary>
        /// 菜品备注
        /// </summary>
        public string dishmemo { get; set; }
        /// <summary>
        /// 就餐人数
        /// </summary>
        public int int_person { get; set; }
        /// <summary>
        /// 账单备注
        /// </summary>
        public string vch_billmemo { get; set; }
        /// <summary>
        /// 菜品类型
        /// </summary>
        public string ch_type { get; set; }
        /// <summary>
        /// 计划日期
        /// </summary>
        public string kd_date { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal present_amt { get; set; }
        /// <summary>
        /// 菜品记录编码
        /// </summary>
        public int int_id { get; set; }
        /// <summary>
        /// 临时菜品记录编码
        /// </summary>
        public int int_flowid_tmp { get; set; }
        /// <summary>
        /// 特色信息
        /// </summary>
        public string ch_consult { get; set; }
        /// <summary>
        /// 菜品优惠标志 是否属于优惠 
        /// </summary>
        public string disfav { get; set; }
        /// <summary>
        /// 礼劵金额
        /// </summary>
        public decimal ticket_amt { get; set; }
        /// <summary>
        /// 是否可以继续使用
        /// </summary>
        public bool iscanusedishticket { get; set; }
        /// <summary>
        /// 菜品优惠
        /// </summary>
        public DishFavTicket dishfavticket { get; set; }
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string payno { get; set; }

        /// <summary>
        /// 是否必需点菜
        /// </summary>
        public bool dish_must { get; set; }
        


    }
}
