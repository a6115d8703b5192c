/*
 * Scale type built on MsScale whose GetData always reports success without setting decValue or
 * retmsg.
 */
namespace EVMETOR.FOOD.Device.Balance
{
    public class MS1300:MsScale
    {
        public override string GetName()
        {
            return "安仕达1300";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            return true;
        }
    }
}
