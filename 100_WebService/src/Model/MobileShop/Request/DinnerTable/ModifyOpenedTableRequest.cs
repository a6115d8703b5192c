namespace WebService.Model.MobileShop.Request.DinnerTable
{
    using global::WebService.Model.Message.MobileShop.Request;
    /// <summary>
    /// Changes the guests, booking, mark, waiter or memo of an opened table.
    /// </summary>
    public class ModifyOpenedTableRequest : BaseMobileShopApiRequest
    {
        public string tableNo { get; set; }
        public int preson { get; set; }
        public string bookNo { get; set; }
        public string operId { get; set; }
        public string markid { get; set; }
        public string waiter { get; set; }
        public string memo { get; set; }
    }
}
