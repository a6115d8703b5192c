/*
 * Sale item actions numbered 0 to 20 without gaps; Default and Init alias SALE (0), Return and
 * Charge alias RETURN (1), and Addition aliases AddGoods (11).
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum SeleItemActionType
    {
        SALE = 0,
        RETURN = 1,
        GIFT = 2,
        New = 3,
        未修改 = 4,
        Sell = 5,
        ReturnAdd = 6,
        NewOrder = 7,
        Normal = 8,
        DoingReturn = 9,
        ReturnGoods = 10,
        AddGoods = 11,
        退 = 12,
        下 = 13,
        /// <summary>
        /// 退菜 (14) and 退项 (17) are values distinct from RETURN (1) and Refund (18).
        /// </summary>
        退菜 = 14,
        Back = 15,
        ReturnSale = 16,
        退项 = 17,
        Refund = 18,
        Default = SALE,
        NoAllow = 19,
        Charge = RETURN,
        Addition = AddGoods,
        Return = RETURN,
        Init = SALE,
        Edit = 20,
    }
}
