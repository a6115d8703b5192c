/*
 * Holds one enterprise's e-invoice settings as plain auto-properties with no logic: credentials,
 * tax registration and authority codes, company and bank details, goods codes, contact fields and
 * a ticket URL. Every property is a string except Rate, so dates such as CreateTime, ExpiredTime
 * and CurrentDate are kept as text. GParam keeps the active instance in a static property.
 */
namespace EVMETOR.Platform.Middleware.Models.EInvoiceModels
{
    public class EInvoiceConfigurationModel
    {
        public string ECode { get; set; }
        public string TaxPrefixed { get; set; }
        public string UserName { get; set; }
        public string UserPwd { get; set; }
        public string AppKey { get; set; }
        public string AppSecret { get; set; }
        public string AppSaltKey { get; set; }
        public string TaxCode { get; set; }
        public string DeviceType { get; set; }
        public string TaxProvince { get; set; }
        public string Company { get; set; }
        public string Bank { get; set; }
        public string BankCode { get; set; }
        public string TaxTypeCode { get; set; }
        public string TaxType { get; set; }
        public string ContractPhone { get; set; }
        public string TaxApproveCertCode { get; set; }
        public string EInvoiceTicketTypeCode { get; set; }
        public string TaxRegistTypeCode { get; set; }
        public string GoodsCode { get; set; }
        public string GoodsName { get; set; }
        public string GoodsVerCode { get; set; }
        public string TaxAuthorityCode { get; set; }
        public string TaxAuthority { get; set; }
        public string TaxControlDiskCode { get; set; }
        public string TaxControlDiskAccessCode { get; set; }
        public string TaxCertSecurityCode { get; set; }
        /// <summary>
        /// Decimal, unlike the other properties, so a rate read from text must be converted before
        /// it is assigned; it reads 0 when never set.
        /// </summary>
        public decimal Rate { get; set; }
        public string CreateTime { get; set; }
        public string ExpiredTime { get; set; }
        public string EMail { get; set; }
        public string VerificationCode { get; set; }
        public string ETickUrl { get; set; }
        public string CurrentDate { get; set; }
        public string EType { get; set; }
        public string AreaCode { get; set; }
    }
}
