/*
 * Carries the inputs of one invoice operation: type, bill number, amount, branch, invoice type
 * code and operator, plus a Hangtian user.
 */
namespace EvmeTor.Einvoice.Model
{
    public class EinvoiceInfoModel
    {
        public int EinvoiceType { get; set; }
        public string BillNo { get; set; }
        public decimal EinvoiceAmt { get; set; }
        public string BranchNo { get; set; }
        public string InvoiceTypeCode { get; set; }
        public string OperName { set; get; }
        /// <summary>
        /// 杭天用户
        /// </summary>
        public HangtianUser HangTianUserModel { get; set; }
    }
}
