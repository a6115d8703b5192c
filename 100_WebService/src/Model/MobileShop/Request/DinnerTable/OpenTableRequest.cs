namespace WebService.Model.MobileShop.Request.DinnerTable
{
    using global::WebService.Model.Message.MobileShop.Request;
    /// <summary>
    /// Opens a table for a mobile device: bill, table, guests, booking, operator, mark, waiter, memo and the original table.
    /// </summary>
    public class OpenTableRequest : BaseMobileShopApiRequest
    {
        public string billno { get; set; }
        public string tableNo { get; set; }
        public int preson { get; set; }
        public string bookNo { get; set; }
        public string operId { get; set; }
        public string markid { get; set; }
        public string waiter { get; set; }
        public string memo { get; set; }
        public string original { get; set; }
    }
}
