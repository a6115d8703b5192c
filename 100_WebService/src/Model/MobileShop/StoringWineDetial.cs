namespace WebService.Model.MobileShop
{
    /// <summary>
    /// Stored-wine detail. The counts are whole numbers, and the validity date is a string.
    /// </summary>
    public  class StoringWineDetial
    {
        public StoringWineDetial()
        {

        }
        /// <summary>
        /// 明细主键
        /// </summary>
        public int IntId { get; set; }
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishNo { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 菜品规格
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 存酒数量
        /// </summary>
        public int SaveWineNum { get; set; }
        /// <summary>
        /// 已取数量
        /// </summary>
        public int AlreadyWineNum { get; set; }
        /// <summary>
        /// 已取数量
        /// </summary>
        public int TakeOutNum { get; set; }
        /// <summary>
        /// 有效期至
        /// </summary>
        public string ValidityDate { get; set; }
        /// <summary>
        /// 预计金额
        /// </summary>
        public decimal ForecastAmount { get; set; }
        /// <summary>
        /// 应缴金额
        /// </summary>
        public decimal ShouldFee { get; set; }
        /// <summary>
        /// 实缴金额
        /// </summary>
        public decimal ActualFee { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 取酒数量
        /// </summary>
        public int TakeNum { get; set; }
    }
}
