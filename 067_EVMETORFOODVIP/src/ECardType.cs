namespace EVMETOR.FOOD.VIP
{
    /// <summary>
    /// 会员卡类型（GVip.VipCardType 的取值：pos_vip_card_type 为“IC卡”时是 1）
    /// </summary>
    public enum ECardType
    {
        IC_Card = 1
    }
}
