namespace EVMETOR.Balance.Utils
{
    /// <summary>
    /// 类型转换(EVMETOR.Core的Try*转换)
    /// </summary>
    internal static class SIString
    {
        public static string TryStr(object obj)
        {
            return EVMETOR.Core.Extensions.TryStr(obj);
        }

        public static int TryInt(object obj, int defaultValue = 0)
        {
            return EVMETOR.Core.Extensions.TryInt(obj, defaultValue);
        }

        public static decimal TryDec(object obj, decimal defaultValue = 0M)
        {
            return EVMETOR.Core.Extensions.TryDec(obj, defaultValue);
        }
    }
}
