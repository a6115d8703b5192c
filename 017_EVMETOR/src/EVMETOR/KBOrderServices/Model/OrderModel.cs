namespace EVMETOR.KBOrderServices
{
    /// <summary>
    /// The extra information of a Koubei order line (its ExtInfo JSON): the till's dish number.
    /// </summary>
    public class OrderModel
    {
        public string outItemId { get; set; }
    }
}
