namespace EVMETOR.Renbenor.Model
{
    #region 商品查询界面初始化需要的参数

    /// <summary>
    ///商品查询界面初始化需要的参数
    /// </summary>
    public class t_bd_item_info_select
    {
        /// <summary>
        /// 查询类型
        /// </summary>
        public ItemSelectType SelectType { get; set; }
        /// <summary>
        /// 拼接的Select字符串
        /// </summary>
        public string StrSelect { get; set; }
        /// <summary>
        /// 是否查询的多条件，如果是WHERE拼接
        /// </summary>
        public bool IsSelectWhere { get; set; }
        /// <summary>
        /// 拼接的where字符串
        /// </summary>
        public string StrWhere { get; set; }
        /// <summary>
        /// 是否显示为top
        /// </summary>
        public bool IsSelectTop { get; set; }
        /// <summary>
        /// 是否是单一查询
        /// </summary>
        public bool IsSelectSingle { get; set; }
        /// <summary>
        /// 数据权限
        /// </summary>
        public string DataGrantType { get; set; }
        /// <summary>
        /// 参数的经营分类数据权限
        /// </summary>
        public string ItemClsDataGrant { get; set; }
        /// <summary>
        /// 参数的经营品牌数据权限
        /// </summary>
        public string ItemBrandDataGrant { get; set; }
        /// <summary>
        /// 在一些表查询中，经常需要附加使用一些其他查询条件--之前处于最后
        /// </summary>
        public string LastWhereSql { get; set; }
        /// <summary>
        /// 转换单的
        /// </summary>
        public string SheetTransNo { get; set; }
        /// <summary>
        /// 全品查询参数
        /// </summary>
        public string SelectAllTag { get; set; }
        /// <summary>
        /// 固定商品查询
        /// </summary>
        public string FixedValue { get; set; }
    }

    #endregion
}
