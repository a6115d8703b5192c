namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 商品资料查询设定
    /// </summary>
    public class t_bd_item_info_select
    {
        /// <summary>
        /// Plain settings holder with no checks or defaults: strings start null and flags start
        /// false. Whoever builds the query decides how the fragments and flags combine.
        /// </summary>
        public ItemSelectType SelectType { get; set; }
        /// <summary>
        /// 系统Sql语句公段
        /// </summary>
        public string StrSelect { get; set; }
        /// <summary>
        /// 是否限制显示的数据
        /// </summary>
        public bool IsSelectWhere { get; set; }
        /// <summary>
        /// 限制显示的语句
        /// </summary>
        public string StrWhere { get; set; }
        /// <summary>
        /// 只显示前多少笔商品编码
        /// </summary>
        public bool IsSelectTop { get; set; }
        /// <summary>
        /// 是否为单笔查询，主要用于配送
        /// </summary>
        public bool IsSelectSingle { get; set; }
        /// <summary>
        /// 数据权限类型
        /// </summary>
        public string DataGrantType { get; set; }
        /// <summary>
        /// 商品分类的数据权限
        /// </summary>
        public string ItemClsDataGrant { get; set; }
        /// <summary>
        /// 商品品牌的数据权限
        /// </summary>
        public string ItemBrandDataGrant { get; set; }
        /// <summary>
        /// 盘点用。取得上次盘点的Sql语句
        /// </summary>
        public string LastWhereSql { get; set; }
        /// <summary>
        /// 仓库单号
        /// </summary>
        public string SheetTransNo { get; set; }
    }
}
