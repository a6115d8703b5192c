namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// The values are not in numeric order, and 1 is unused. Casting a stored 1 gives an unnamed
    /// value.
    /// </summary>
    public enum CardStatus
    {
        Normal = 0, //正常
        ToVoid = 3, //作废
        BlackList = 4, //黑名单
        Loss = 2,//挂失 
        Other = 5, //结束
        // 会员卡状态窗体的写法
        BlackName = BlackList,
        Lost = Loss,
        None = Normal,
        NowStopCard = ToVoid
    }
}
