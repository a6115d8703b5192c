using System;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 取值转换：转换失败时返回类型的默认值（字符串为空串）
    /// </summary>
    public static class SISString
    {
        public static string TryStr(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        public static decimal TryDec(object value)
        {
            decimal result;
            return decimal.TryParse(TryStr(value).Trim(), out result) ? result : 0m;
        }

        public static int TryInt(object value)
        {
            int result;
            if (int.TryParse(TryStr(value).Trim(), out result))
                return result;
            return (int)Math.Truncate(TryDec(value));
        }
    }
}
