/*
 * Placeholder balance for no scale: GetData returns false with zero and an explanatory message.
 */
namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// 电子秤  NONE
    /// </summary>
    public class BNONE : BalanceBase
    {      

        public override string GetName()
        {
            return "NONE";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "当前设置为NONE不做任何处理！";
            return false;
        }
    }
}
