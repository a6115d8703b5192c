namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 单据明细查询条件用到的列名
    /// </summary>
    public static class DataCol
    {
        public const string item_no = "item_no";
    }
}
