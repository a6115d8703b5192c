namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 折扣方案明细
    /// </summary>
    public class Selrofen_bt_project_detail
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string ch_projectno { get; set; }

        /// <summary>
        /// 菜品编码
        /// </summary>
        public string ch_typeno { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string vch_typename { get; set; }

        /// <summary>
        /// 系列编码
        /// </summary>
        public string ch_seriesno { get; set; }

        /// <summary>
        /// 系列名称
        /// </summary>
        public string vch_seriesname { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public int int_discount { get; set; }
    }
}
