namespace WebService.Model.MobileShop.Request.DinnerTable
{
    using global::WebService.Model.Message.MobileShop.Request;
    /// <summary>
    /// Urges all dishes of a table.
    /// </summary>
    public class UrgeDishesRequest : BaseMobileShopApiRequest
    {
        public string tableNo { get; set; }
        public string operId { get; set; }
    }
}
