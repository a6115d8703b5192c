namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 单据明细查询条件用到的列名
    /// </summary>
    public static class DataCol
    {
        public const string item_no = "item_no";
    }

    /// <summary>
    /// 商品档案(t_bd_item_info)查询条件用到的列名
    /// </summary>
    public static class BDItemInfo
    {
        public static class Columns
        {
            public const string item_no = "item_no";
        }
    }

    /// <summary>
    /// 捆绑商品(t_bd_item_combsplit)查询条件用到的列名
    /// </summary>
    public static class BDItemCombsplit
    {
        public static class Columns
        {
            public const string comb_item_no = "comb_item_no";
        }
    }
}
