/*
 * Adds one string property, retry_flag, to everything ReturnPayInfo carries; it stays null until
 * set.
 */
namespace EVMETOR.Renbenor.Model.Pos
{
    public class ReturnCancelInfo : ReturnPayInfo
    {
        //撤销标志
        public string retry_flag { get; set; }
    }
}
