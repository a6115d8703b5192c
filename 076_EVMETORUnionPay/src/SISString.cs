using System;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 取值转换：转换失败时返回类型的默认值（字符串为空串）
    /// </summary>
    public static class SISString
    {
        public static string TryStr(this object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        public static decimal TryDec(this object value)
        {
            decimal result;
            return decimal.TryParse(TryStr(value).Trim(), out result) ? result : 0m;
        }

        public static int TryInt(this object value)
        {
            int result;
            if (int.TryParse(TryStr(value).Trim(), out result))
                return result;
            return (int)Math.Truncate(TryDec(value));
        }
    }
}

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 字符串按长度填充的扩展写法，同 Util.fun
    /// </summary>
    public static class StringFunExtensions
    {
        public static string fun(this string str, int len, char ch, bool isLeft = true)
        {
            return Util.fun(str, len, ch, isLeft);
        }
    }
}
