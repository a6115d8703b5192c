/*
 * Classifies how a price was altered. None through OffMemberPrice take 0 to 7, and the promotion
 * kinds run from 20 to 27.
 */
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common;
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    public enum DiscountType {
        None,
        MemberPrice,                //会员价
        ChangePriceOne,             //单个商品改价
        DiscountOne,                //单个商品折扣
        DiscountBill,               //折前整张订单折扣
        PosPresent,                 //赠送
        Free,                       //抹零
        OffMemberPrice,             //会员价closed
        /// <summary>
        /// Values 8 to 19 are unused, so testing for 20 and up selects exactly the promotion kinds
        /// listed here.
        /// </summary>
        PromotionsSpecPrice = 20,   //特价促销
        PromotionsSpecDiscount,     //特价折扣
        PromotionsQntySpecPrice,    //买赠特价
        PromotionsQntySpecDiscount,  //买赠折扣
        PromotionsEvenPrice,        //第2件
        PromotionsAutoPresent,      //自赠
        PromotionsToofer,
        PromotionsEvenHalfPrice    //第二件半价
    }
}
