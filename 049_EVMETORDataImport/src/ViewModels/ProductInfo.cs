/*
 * Describes one product: display name, value code, and database login user and password.
 */
namespace EVMETOR.DataImport.ViewModels
{
    public class ProductInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string DbUser { get; set; }
        public string DbPwd { get; set; }
    }
}
