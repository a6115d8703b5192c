/*
 * Declares KitchenPrintNewQuery as a BaseQuery subclass whose only member is a parameterless
 * constructor, so it adds nothing to BaseQuery.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew
{
    public class KitchenPrintNewQuery : BaseQuery
    {
        public KitchenPrintNewQuery() { }
    }
}
