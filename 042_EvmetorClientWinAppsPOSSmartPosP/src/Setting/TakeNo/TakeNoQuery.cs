/*
 * Query type for take-number settings that only calls the BaseQuery constructor.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.TakeNo
{
    public class TakeNoQuery : BaseQuery
    {
        public TakeNoQuery() : base()
        {
        }
    }
}
