namespace WebService.Model.MobileShop.Request.DinnerTable
{
    using global::WebService.Model.Message.MobileShop.Request;
    /// <summary>
    /// Asks whether a table can be opened, by table number.
    /// </summary>
    public class OpenTableCheckRequest : BaseMobileShopApiRequest
    {
        public string tableNo { get; set; }
    }
}
