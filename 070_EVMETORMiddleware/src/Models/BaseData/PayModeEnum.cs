namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 付款方式类别（PayModeModel.PayModeType）
    /// </summary>
    public enum PayModeEnum
    {
        Cash = 1,
        Mix = 2,
        Coupons = 3,
        Check = 4,
        Illness = 5,
        FreeTaste = 6
    }
}
