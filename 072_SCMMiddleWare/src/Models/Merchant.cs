/*
 * Holds one merchant's record: codes, contact data, product, activation state, connection details,
 * WCF address and user count. The nullable dates can be absent, unlike CreateTime.
 */
using System;

namespace SCM.MiddleWare.Models
{
    public class Merchant
    {
        public string MerchantId { get; set; }

        public string MerchantCode { get; set; }

        public string MerchantName { get; set; }

        public string LockNo { get; set; }

        public string Address { get; set; }

        public string Mobile { get; set; }

        public string ProductCode { get; set; }

        /// <summary>
        /// The activation state is kept as a string, not a bool.
        /// </summary>
        public string IsActived { get; set; }

        public string InviteCode { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime? ActivedTime { get; set; }

        public string ConnectionStr { get; set; }

        public string Qrc { get; set; }

        public DateTime? QrcExpiredTime { get; set; }

        /// <summary>
        /// Links the merchant to a ClientData entry through the same ClientId value.
        /// </summary>
        public string ClientId { get; set; }

        public string WcfAddress { get; set; }

        public DateTime? MerchantExpiredTime { get; set; }

        public int UserCount { get; set; }
    }
}
