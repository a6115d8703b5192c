/*
 * Kitchen print categories numbered 1 to 13 with no aliases and no 0, so default(KitPrintCategory)
 * matches no name.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum KitPrintCategory
    {
        KitPrint = 1,
        ManufPrint = 2,
        TotalPrint = 3,
        Kitchen = 4,
        Produce = 5,
        PrintCategoryConnect = 6,
        TotalDish = 7,
        默认分类 = 8,
        制作分类 = 9,
        Seperate = 10,
        All = 11,
        Kit = 12,
        Manuf = 13,
    }
}
