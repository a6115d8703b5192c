namespace WebService.Model.MobileShop
{
    /// <summary>
    /// 开台检查的应答: Status "E" 空台, "K" 已开台(单号与人数)
    /// </summary>
    public class OpenTableCheckResponse
    {
        public string Status { get; set; }

        public string No { get; set; }

        public string MarketType { get; set; }
    }
}
