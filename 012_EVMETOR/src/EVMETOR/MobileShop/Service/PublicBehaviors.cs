/*
 * A mutable data holder of nine public auto-properties with no validation, so any value, including
 * null strings, can be set.
 */
namespace EVMETOR.MobileShop.Service
{
    public class PublicBehaviors
    {
        public string id { get; set; }
        public string name { get; set; }
        public string qtyflag { get; set; }
        public int count { get; set; }
        public string memotypeno { get; set; }
        public string memotypename { get; set; }
        /// <summary>
        /// Decimal keeps prices exact in base ten, avoiding binary floating-point rounding.
        /// </summary>
        public decimal price { get; set; }
        public bool choosed { get; set; }
        public bool multiflag { get; set; }
    }
}
