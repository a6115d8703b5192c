/*
 * Plain data holder pairing a card number string with a decimal recharge amount.
 */
namespace EVMETOR.AutoOrder.FaceRecognitionServices.Model
{
    public class FrogChargeInfo
    {
        public string card_no { set; get; }
        public decimal recharge_amt { set; get; }
    }
}
