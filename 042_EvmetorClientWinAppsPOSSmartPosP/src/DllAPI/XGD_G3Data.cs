/*
 * A second POS payment data type that, like BF_S90Data, only inherits the base payment fields
 * unchanged.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DllAPI.Base;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DllAPI
{
    public class XGD_G3Data : PosPayDataBase
    {
        public XGD_G3Data()
        {

        }
    }
}
