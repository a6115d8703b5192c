/*
 * Reads weights exactly as XK3190 does and differs only in the name that GetName returns.
 */
using System.IO.Ports;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// 建宇电子秤
    /// </summary>
    public class TCS_15 : XK3190
    {
        public override string GetName()
        {
            return "建宇TCS-15系列";
        }
    }

   

   
}
