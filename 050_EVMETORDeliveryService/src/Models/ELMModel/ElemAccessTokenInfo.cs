/*
 * Plain record pairing an access token and refresh token with merchant and shop identifiers, an
 * integer expiry value and a DateTime stamp.
 */
using System;

namespace EVMETOR.DeliveryService.Models.ELMModel
{
    public class ElemAccessTokenInfo
    {
        public int Id { get; set; }

        public string MerchantId { get; set; }

        public string ShopId { get; set; }

        public string ShopName { get; set; }

        public string AccessToken { get; set; }

        public int ExpiresIn { get; set; }

        public string RefreshToken { get; set; }

        public DateTime OperDate { get; set; }
    }
}
