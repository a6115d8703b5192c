/*
 * One row pairing a member item name with its amount.
 */
namespace SCM.MiddleWare.Models.NPop
{
    public class AnalyzeVipPaidModel
    {
        public string VipItemName { get; set; }

        public double VipAmt { get; set; }
    }
}
