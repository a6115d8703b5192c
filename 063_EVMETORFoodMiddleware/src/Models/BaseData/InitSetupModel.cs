namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// Upload counts for each set of base data during initial setup. The counts are int, but
    /// wct_scan and wct_url are strings, so callers must not treat those two as numbers.
    /// </summary>
    public class InitSetupModel
    {
        /// <summary>
        ///0：完成；
        /// 1：没完成
        /// </summary>
        public string state { get; set; }

        /// <summary>
        /// 品牌主料上传数量
        /// </summary>
        public int base_sum { get; set; }

        /// <summary>
        /// 片区/区域上传数量
        /// </summary>
        public int branch_area { get; set; }

        /// <summary>
        /// 门店类型上传数量
        /// </summary>
        public int branch_cls { get; set; }

        /// <summary>
        /// 门店信息上传数量
        /// </summary>
        public int branch_info { get; set; }

        /// <summary>
        /// 门店菜品分类上传数量
        /// </summary>
        public int dish_cls { get; set; }

        /// <summary>
        /// 菜品单位上传数量
        /// </summary>
        public int dish_unit { get; set; }

        /// <summary>
        /// 菜品信息上传数量
        /// </summary>
        public int dish_info { get; set; }

        /// <summary>
        /// 菜品设置信息上传数量
        /// </summary>
        public int dish_ruleSetting { get; set; }

        /// <summary>
        /// 服务器员工信息上传数量
        /// </summary>
        public int sys_emp { get; set; }

        /// <summary>
        /// 服务器角色信息上传数量
        /// </summary>
        public int sys_role { get; set; }

        /// <summary>
        /// 服务器操作员类型上传数量
        /// </summary>
        public int sys_oper { get; set; }

        /// <summary>
        /// 部门上传数量
        /// </summary>
        public int sys_department { get; set; }

        /// <summary>
        /// 下发主料上传数量
        /// </summary>
        public int down_sum { get; set; }

        /// <summary>
        /// 下发菜品上传数量
        /// </summary>
        public int down_dish { get; set; }

        /// <summary>
        /// 下发付款上传数量
        /// </summary>
        public int down_pay { get; set; }

        /// <summary>
        /// 下发价格上传数量
        /// </summary>
        public int down_price { get; set; }

        /// <summary>
        /// 微餐厅菜品数据上传数量
        /// </summary>
        public int wct_sum { get; set; }

        /// <summary>
        /// 微餐厅门店类型参数数据上传数量
        /// </summary>
        public string wct_scan { get; set; }

        /// <summary>
        /// 微餐厅账户数据上传数量
        /// </summary>
        public string wct_url { get; set; }
    }
}
