namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    /// <summary>
    /// dt_begin is a yyMMdd string, so read it with that exact format: 240105 is 2024-01-05.
    /// </summary>
    public class BusTypeModel
    {
        /// <summary>
        /// 门店所属的类型
        /// </summary>
        public string ch_bustype { get; set; }
        /// <summary>
        /// 门店所属的类型名称
        /// 农批、农贸、专柜
        /// </summary>
        public string vch_name { get; set; }
        /// <summary>
        /// yyMMdd
        /// 此字段表示该业态的启动日期（常使用默认日）
        /// </summary>
        public string dt_begin { get; set; }
    }
}
