/*
 * A POS payment data type that adds nothing to the payment fields it inherits from PosPayDataBase.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DllAPI.Base;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DllAPI
{
    public class BF_S90Data : PosPayDataBase
    {
        public BF_S90Data()
        {

        }
    }
}
