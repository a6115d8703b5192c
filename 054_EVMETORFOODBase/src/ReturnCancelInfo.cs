/*
 * Extends ReturnPayInfo with one extra string property, retry_flag.
 */
namespace EVMETOR.FOOD.Base
{
    public class ReturnCancelInfo : ReturnPayInfo
    {
        public string retry_flag { set; get; }
    }

}
