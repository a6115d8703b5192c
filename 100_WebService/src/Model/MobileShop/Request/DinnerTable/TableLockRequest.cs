namespace WebService.Model.MobileShop.Request.DinnerTable
{
    using global::WebService.Model.Message.MobileShop.Request;
    /// <summary>
    /// Locks a table's bill while a device works on it.
    /// </summary>
    public class TableLockRequest : BaseMobileShopApiRequest
    {
        public string tableNo { get; set; }
        public string billNo { get; set; }
    }
}
