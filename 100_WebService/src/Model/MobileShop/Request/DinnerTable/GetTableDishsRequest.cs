namespace WebService.Model.MobileShop.Request.DinnerTable
{
    using global::WebService.Model.Message.MobileShop.Request;
    /// <summary>
    /// Reads the dishes ordered on a table.
    /// </summary>
    public class GetTableDishsRequest : BaseMobileShopApiRequest
    {
        public string tableNo { get; set; }
    }
}
