/*
 * Item sale states 0 to 7; Normal and During alias lowercase normal (1), and Out aliases over (2).
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum SaleState
    {
        disabled = 0,
        normal = 1,
        over = 2,
        ExceedSellRule = 3,
        ExceedDayLimit = 4,
        Default = 5,
        Stock = 6,
        Fresh = 7,
        Normal = normal,
        During = normal,
        Out = over,
    }
}
