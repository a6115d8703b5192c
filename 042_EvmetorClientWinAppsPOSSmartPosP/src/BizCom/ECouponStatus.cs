/*
 * Byte-sized e-coupon states: All (0) sits beside UnEffect, Effected and DisEffect (1 to 3).
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum ECouponStatus : byte
    {
        All = 0,
        UnEffect = 1,
        Effected = 2,
        DisEffect = 3
    }
}
