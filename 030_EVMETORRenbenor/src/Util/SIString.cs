using System;
using System.Text;
using System.Text.RegularExpressions;

namespace EVMETOR.Renbenor.Util
{
    /// <summary>
    /// SIString 字符串与数据库值转换
    /// </summary>
    public static class SIString
    {
        /// <summary>
        /// 文本框允许输入的字符类型
        /// </summary>
        public enum StringType
        {
            NotConstrained,
            ShortNumber
        }

        private static bool IsEmpty(object obj)
        {
            return obj == null || obj is DBNull;
        }

        public static string TryStr(this object obj, string defValue = "")
        {
            return IsEmpty(obj) ? defValue : obj.ToString();
        }

        /// <summary>
        /// 数值或枚举转为整数（会员卡状态的比较用）
        /// </summary>
        public static int ToInt(this object obj)
        {
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 数值转为 decimal（退货单新行的初值用）
        /// </summary>
        public static decimal ToDecimal(this object obj)
        {
            return Convert.ToDecimal(obj);
        }

        public static decimal TryDec(this object obj, decimal defValue = 0m)
        {
            decimal result;
            if (IsEmpty(obj)) return defValue;
            if (obj is decimal) return (decimal)obj;
            if (obj is IConvertible && !(obj is string))
            {
                try { return Convert.ToDecimal(obj); } catch { return defValue; }
            }
            return decimal.TryParse(obj.ToString().Trim(), out result) ? result : defValue;
        }

        public static double TryDou(this object obj, double defValue = 0d)
        {
            return (double)TryDec(obj, (decimal)defValue);
        }

        public static int TryInt(this object obj, int defValue = 0)
        {
            int result;
            if (IsEmpty(obj)) return defValue;
            if (obj is int) return (int)obj;
            if (int.TryParse(obj.ToString().Trim(), out result)) return result;
            decimal dec = TryDec(obj, decimal.MinValue);
            return dec == decimal.MinValue || dec > int.MaxValue || dec < int.MinValue ? defValue : (int)dec;
        }

        public static long TryLong(this object obj, long defValue = 0L)
        {
            long result;
            if (IsEmpty(obj)) return defValue;
            if (long.TryParse(obj.ToString().Trim(), out result)) return result;
            decimal dec = TryDec(obj, decimal.MinValue);
            return dec == decimal.MinValue || dec > long.MaxValue || dec < long.MinValue ? defValue : (long)dec;
        }

        public static short TryShort(this object obj, short defValue = 0)
        {
            int value = TryInt(obj, defValue);
            return value > short.MaxValue || value < short.MinValue ? defValue : (short)value;
        }

        public static bool TryBool(this object obj, bool defValue = false)
        {
            if (IsEmpty(obj)) return defValue;
            if (obj is bool) return (bool)obj;
            string text = obj.ToString().Trim();
            if (text == "1") return true;
            if (text == "0") return false;
            bool result;
            return bool.TryParse(text, out result) ? result : defValue;
        }

        public static char TryChar(this object obj, char defValue)
        {
            string text = TryStr(obj).Trim();
            return text.Length > 0 ? text[0] : defValue;
        }

        public static DateTime TryDateTime(this object obj, DateTime defValue)
        {
            DateTime result;
            if (IsEmpty(obj)) return defValue;
            if (obj is DateTime) return (DateTime)obj;
            return DateTime.TryParse(obj.ToString().Trim(), out result) ? result : defValue;
        }

        /// <summary>
        /// 转换为日期，不是日期时返回 null
        /// </summary>
        public static DateTime? TryDateTime(this object obj)
        {
            DateTime result;
            if (IsEmpty(obj)) return null;
            if (obj is DateTime) return (DateTime)obj;
            return DateTime.TryParse(obj.ToString().Trim(), out result) ? result : (DateTime?)null;
        }

        /// <summary>
        /// 按打印字节长度(默认编码)截取字符串，不截断半个汉字
        /// </summary>
        public static string GetString(this string source, int byteLen)
        {
            if (string.IsNullOrEmpty(source) || byteLen <= 0) return string.Empty;
            Encoding enc = Encoding.Default;
            StringBuilder sb = new StringBuilder();
            int len = 0;
            foreach (char c in source)
            {
                int n = enc.GetByteCount(c.ToString());
                if (len + n > byteLen) break;
                sb.Append(c);
                len += n;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 按打印字节长度取字符串末尾（截断后余下的部分），不截断半个汉字
        /// </summary>
        public static string GetStringEx(this string source, int byteLen)
        {
            if (string.IsNullOrEmpty(source) || byteLen <= 0) return string.Empty;
            Encoding enc = Encoding.Default;
            int len = 0;
            int start = source.Length;
            while (start > 0)
            {
                int n = enc.GetByteCount(source[start - 1].ToString());
                if (len + n > byteLen) break;
                len += n;
                start--;
            }
            return source.Substring(start);
        }

        /// <summary>
        /// 用endChar替换source末尾，总字节长度不变
        /// </summary>
        public static string ReplaceEndChar(string source, string endChar)
        {
            source = source ?? string.Empty;
            endChar = endChar ?? string.Empty;
            int byteLen = Encoding.Default.GetByteCount(source);
            int keep = byteLen - Encoding.Default.GetByteCount(endChar);
            string head = GetString(source, keep < 0 ? 0 : keep);
            int pad = keep - Encoding.Default.GetByteCount(head);
            return head + (pad > 0 ? new string(' ', pad) : string.Empty) + endChar;
        }

        /// <summary>
        /// 把字符串中间的字符替换为指定字符，保留首尾
        /// </summary>
        public static string ConvertStrMidChar(string source, char midChar)
        {
            if (string.IsNullOrEmpty(source) || source.Length <= 2) return source;
            int keep = source.Length / 3;
            if (keep < 1) keep = 1;
            return source.Substring(0, keep) + new string(midChar, source.Length - keep * 2) + source.Substring(source.Length - keep);
        }

        public static bool IsEqual(string a, string b)
        {
            return TryStr(a).Trim() == TryStr(b).Trim();
        }

        /// <summary>
        /// 总数按每页数目分页，返回页数
        /// </summary>
        public static int DivRem(int total, int pageSize)
        {
            if (pageSize <= 0) return 0;
            int rem;
            int pages = Math.DivRem(total, pageSize, out rem);
            return rem > 0 ? pages + 1 : pages;
        }

        public static decimal ToKeepDecimal(decimal value, int decimals)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        public static bool IsMobilePhone(string mobile, ref string msg)
        {
            mobile = TryStr(mobile).Trim();
            if (mobile.Length == 0)
            {
                msg = "手机号不能为空";
                return false;
            }
            if (!Regex.IsMatch(mobile, @"^1\d{10}$"))
            {
                msg = "手机号格式不正确";
                return false;
            }
            return true;
        }
    }
}
