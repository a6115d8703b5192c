namespace WebService.Model.Message.Request
{
    /// <summary>
    /// A till's print request: the order and its lines as JSON, what to print, and the settings of
    /// each print.
    /// </summary>
    public class PrintOrderRequestMessage : BaseRequest
    {
        public PrintType PrintType { get; set; }
        public string BillNo { get; set; }
        public string SaleOrderData { get; set; }
        public string ItemDatas { get; set; }
        public int KitPrintType { get; set; }
        public string SourceAreaName { get; set; }
        public string SaleReceiptTitle { get; set; }
        public bool PrintAgain { get; set; }
        public bool IsReturn { get; set; }
    }
}
