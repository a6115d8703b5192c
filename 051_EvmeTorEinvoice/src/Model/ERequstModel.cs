namespace EvmeTor.Einvoice.Model
{
    /// <summary>
    /// 请求模型
    /// </summary>
   public class ERequstModel
    {
        /// <summary>
       /// 请求方法：IsuInvoice—发票录入,InvoiceStatus—发票下载,InvoicePdf—下载合格证, InvoiceUser—接口商户信息查询
        /// </summary>
        public string method { get; set; }
        /// <summary>
        /// 请求体
        /// </summary>
       public string body { get; set; }

       public string pId { get; set; }
    }
}
