/*
 * Order delivery kinds 0 to 15: 不送货 and HAVE_ME_TAKE_OUT alias SelfTake (1), DELIVERY_TAKE_OUT
 * aliases TakeOut (2), and Dinner aliases None (0).
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum OrderDeliverType
    {
        None = 0,
        SelfTake = 1,
        TakeOut = 2,
        Global = 3,
        默认取餐 = 4,
        DELIVERY_NO = 5,
        DELIVERY_YES = 6,
        自取 = 7,
        SelfDelivery = 8,
        配送订单 = 9,
        Delivering = 10,
        PickUpByCustomer = 11,
        Take = 12,
        OutSend = 13,
        Send = 14,
        Fetch = 15,
        不送货 = SelfTake,
        HAVE_ME_TAKE_OUT = SelfTake,
        DELIVERY_TAKE_OUT = TakeOut,
        Dinner = None,
    }
}
