namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 商品单据显示模式
    /// </summary>
    public enum SheetDispalyMode
    {
        /// <summary>
        /// 汇总显示
        /// </summary>
        Sum,
        /// <summary>
        /// 标准循形单据显示
        /// </summary>
        Standard,
        /// <summary>
        /// 细节模式
        /// </summary>
        Detail
    }
}
