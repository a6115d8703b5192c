namespace WebService.Model.MobileShop.Request.DinnerTable
{
    using global::WebService.Model.Message.MobileShop.Request;
    /// <summary>
    /// Calls up one dish of a table.
    /// </summary>
    public class CallDishRequest : BaseMobileShopApiRequest
    {
        public string tableNo { get; set; }
        public string dishInitId { get; set; }
        public string dishNo { get; set; }
        public string operId { get; set; }
    }
}
