/*
 * Carries one app's merchant identity, its key and secret, product code, connection string, name
 * and Qrc text. It has plain settable properties and no logic.
 */
namespace SCM.MiddleWare.Models.ClientModel
{
    public class AppProfile
    {
        public string MerchantId { get; set; }

        public string MerchantCode { get; set; }

        public string InviteCode { get; set; }

        /// <summary>
        /// app秘钥
        /// </summary>
        public string AppSecret { get; set; }


        /// <summary>
        /// app公钥
        /// </summary>
        public string AppKey { get; set; }

        public string ProductCode { get; set; }

        public string ConnectionStr { get; set; }

        public string MerchantName { get; set; }

        public string Qrc { get; set; }
    }
}
