/*
 * Carries one business time slot as a code, a name and a start time kept as a string.
 */
namespace JalviNo.Dinner.KZSocketMiddleware.KZModel
{
    public class KZBusTime
    {
        public string fBusTimeCode { get; set; }
        public string fBusTimeName { get; set; }
        public string fBusStartTime { get; set; }
    }
}
