/*
 * Declares an empty class with only a parameterless constructor; it holds no state or behavior.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DataExchange;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push
{
    public class PushMobileOrderDao
    {
        public PushMobileOrderDao() { }
    }

}
