using JalviNo.Dinner.WCT3.KZClientService.Services;

namespace JalviNo.Dinner.WCT3.KZClientService.SqlUpgrade
{
    public partial class SqlUpgrade_1_0_0_1 : SqlUpgradeBase, IDatabaseUpgrade
    {
    }
}
