/*
 * Holds a merc_id with an integer can_transfer and a long transfer_balance.
 */
namespace EVMETOR.Food.Middleware.Business.Sys
{
    public class FinShopDataModel
    {
        public string merc_id { get; set; }
        public int can_transfer { get; set; }
        public long transfer_balance { get; set; }
    }
}
