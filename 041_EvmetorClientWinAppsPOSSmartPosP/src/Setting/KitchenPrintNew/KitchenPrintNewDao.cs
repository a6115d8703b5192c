/*
 * Declares a data-access class whose only member is an empty parameterless constructor, so it
 * holds no state and runs no queries.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew;
using Evmetor.Client.WinApps.POS.Common;
using Npgsql;
using System.Data.Common;
using Microsoft.Common;
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting.KitchenPrintNew
{
    public class KitchenPrintNewDao 
    {
        public KitchenPrintNewDao()
        {
        }
    }
}
