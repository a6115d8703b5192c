namespace WebService.Model.MobileShop.Request.DinnerTable
{
    using global::WebService.Model.Message.MobileShop.Request;
    /// <summary>
    /// Merges a sub table into a main table.
    /// </summary>
    public class MergeTableRequest : BaseMobileShopApiRequest
    {
        public string mainTableNo { get; set; }
        public string subTableNo { get; set; }
        public string operId { get; set; }
    }
}
