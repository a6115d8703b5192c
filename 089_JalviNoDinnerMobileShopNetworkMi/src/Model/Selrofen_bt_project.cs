namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 折扣方案-主档
    /// </summary>
    public class Selrofen_bt_project
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string ch_projectno { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string vch_projectname { get; set; }

        /// <summary>
        /// 是否计算菜品自身折扣
        /// </summary>
        public string ch_dishflag { get; set; }

        /// <summary>
        /// 服务费折扣
        /// </summary>
        public int int_service_discount { get; set; }

        /// <summary>
        /// 星期天是否生效
        /// </summary>
        public string ch_sun { get; set; }

        /// <summary>
        /// 星期一是否生效
        /// </summary>
        public string ch_mon { get; set; }

        /// <summary>
        /// 星期二是否生效
        /// </summary>
        public string ch_tues { get; set; }

        /// <summary>
        /// 星期三是否生效
        /// </summary>
        public string ch_wed { get; set; }

        /// <summary>
        /// 星期四是否生效
        /// </summary>
        public string ch_thurs { get; set; }

        /// <summary>
        /// 星期五是否生效
        /// </summary>
        public string ch_friday { get; set; }

        /// <summary>
        /// 星期六是否生效
        /// </summary>
        public string ch_sat { get; set; }
    }
}
