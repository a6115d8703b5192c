using System;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 取值转换：转换失败时返回类型的默认值（字符串为空串）
    /// </summary>
    public static class SIString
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

        public static long TryLong(object value)
        {
            long result;
            return long.TryParse(TryStr(value).Trim(), out result) ? result : (long)Math.Truncate(TryDec(value));
        }

        public static short TryShort(object value)
        {
            short result;
            return short.TryParse(TryStr(value).Trim(), out result) ? result : (short)0;
        }

        public static DateTime TryDateTime(object value)
        {
            if (value is DateTime)
                return (DateTime)value;
            DateTime result;
            return DateTime.TryParse(TryStr(value).Trim(), out result) ? result : DateTime.MinValue;
        }
    }
}
