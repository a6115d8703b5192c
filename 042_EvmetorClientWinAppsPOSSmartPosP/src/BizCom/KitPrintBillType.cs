/*
 * Kitchen print bill grouping: one bill per item (0), per table (1) or per category (2); 3 to 6
 * are further kinds without Description.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using System.ComponentModel;

    public enum KitPrintBillType
    {
        [Description("一菜一单")]
        OneItemOneBill = 0,
        [Description("一桌一单")]
        OneTableOneBill = 1,
        [Description("一类一单")]
        OneCategoryOneBill = 2,
        OrderFinanceBill = 3,
        KitPrintBillTypeWait = 4,
        KitPrintBillTypeSend = 5,
        DiningOut = 6,
        /// <summary>
        /// OneDishOneBill aliases 0, and OneBillManyDish and Order alias OneTableOneBill (1).
        /// </summary>
        OneDishOneBill = OneItemOneBill,
        OneBillManyDish = OneTableOneBill,
        Order = OneTableOneBill,
    }
}
