using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace EVMETOR.Core
{
    /// <summary>
    /// 类型转换与常用扩展方法
    /// </summary>
    public static class Extensions
    {
        private static bool IsEmpty(object obj)
        {
            return obj == null || obj is DBNull || string.Empty.Equals(obj);
        }

        /// <summary>
        /// 转换为去掉首尾空格的字符串,null/DBNull返回默认值
        /// </summary>
        public static string TryStr(this object obj, string defaultValue = "")
        {
            if (obj == null || obj is DBNull)
            {
                return defaultValue;
            }
            return obj.ToString().Trim();
        }

        /// <summary>
        /// 转换为字符串(保留首尾空格),null/DBNull返回空字符串;throwOnError为true时null抛出异常
        /// </summary>
        public static string TryString(this object obj, bool throwOnError = false)
        {
            if (obj == null || obj is DBNull)
            {
                if (throwOnError)
                {
                    throw new ArgumentNullException("obj");
                }
                return string.Empty;
            }
            return obj.ToString();
        }

        /// <summary>
        /// string.Format的简写
        /// </summary>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// 表不为null且至少有一行
        /// </summary>
        public static bool IsNotNullOrEmpty(this System.Data.DataTable table)
        {
            return table != null && table.Rows.Count > 0;
        }

        /// <summary>
        /// 表的每一行按列名(不区分大小写)填充一个对象
        /// </summary>
        public static System.Collections.Generic.IList<T> ToList<T>(this DataTable table) where T : new()
        {
            return EVMETOR.Core.Data.DataReaderConverter.DataTableToList<T>(table);
        }

        /// <summary>
        /// 按指定格式输出时间(与区域设置无关,用于SQL与报文)
        /// </summary>
        public static string GetGeneralTimeString(this DateTime time, string format)
        {
            return time.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 转换为int,无法转换时返回默认值(带小数的文本取整数部分)
        /// </summary>
        public static int TryInt(this object obj, int defaultValue = 0)
        {
            if (IsEmpty(obj))
            {
                return defaultValue;
            }
            if (obj is bool)
            {
                return (bool)obj ? 1 : 0;
            }
            if (obj is IConvertible && !(obj is string))
            {
                try { return Convert.ToInt32(obj); } catch { return defaultValue; }
            }
            int result;
            string text = obj.ToString().Trim().Replace("￥", "").Replace("$", "");
            if (int.TryParse(text, out result))
            {
                return result;
            }
            decimal dec;
            if (decimal.TryParse(text, out dec) && dec >= int.MinValue && dec <= int.MaxValue)
            {
                return (int)decimal.Truncate(dec);
            }
            return defaultValue;
        }

        /// <summary>
        /// 转换为decimal,无法转换时返回默认值
        /// </summary>
        public static decimal TryDec(this object obj, decimal defaultValue = 0M)
        {
            if (IsEmpty(obj))
            {
                return defaultValue;
            }
            if (obj is IConvertible && !(obj is string) && !(obj is bool) && !(obj is DateTime))
            {
                try { return Convert.ToDecimal(obj); } catch { return defaultValue; }
            }
            decimal result;
            if (decimal.TryParse(obj.ToString().Trim().Replace("￥", "").Replace("$", ""), NumberStyles.Any, CultureInfo.CurrentCulture, out result))
            {
                return result;
            }
            return defaultValue;
        }

        /// <summary>
        /// 转换为decimal,无法转换时返回默认值
        /// </summary>
        public static decimal TryDecimal(this object obj, decimal defaultValue = 0M)
        {
            return obj.TryDec(defaultValue);
        }

        /// <summary>
        /// 截取到指定的小数位数(不四舍五入)
        /// </summary>
        public static decimal TruncateDec(this decimal value, int decimals)
        {
            decimal factor = 1M;
            for (int i = 0; i < decimals; i++)
            {
                factor *= 10M;
            }
            return Math.Truncate(value * factor) / factor;
        }

        /// <summary>
        /// 转换为DateTime,无法转换时返回默认值
        /// </summary>
        public static DateTime TryDateTime(this object obj, DateTime defaultValue)
        {
            return obj.TryDateTime() ?? defaultValue;
        }

        /// <summary>
        /// 转换为DateTime,为空或无法转换时返回null
        /// </summary>
        public static DateTime? TryDateTime(this object obj)
        {
            if (IsEmpty(obj))
            {
                return null;
            }
            if (obj is DateTime)
            {
                return (DateTime)obj;
            }
            DateTime result;
            if (DateTime.TryParse(obj.ToString().Trim(), out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// 是否为真值: true/"Y"/"1"/"T"/"true"(不区分大小写)或非零数值
        /// </summary>
        public static bool IsTrue(this object obj)
        {
            if (IsEmpty(obj))
            {
                return false;
            }
            if (obj is bool)
            {
                return (bool)obj;
            }
            string text = obj.ToString().Trim();
            switch (text.ToUpperInvariant())
            {
                case "Y":
                case "T":
                case "1":
                case "TRUE":
                case "YES":
                    return true;
            }
            decimal dec;
            return decimal.TryParse(text, out dec) && dec != 0;
        }

        /// <summary>
        /// 是否为有效的数字文本
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="allowEmpty">空文本是否视为有效</param>
        public static bool IsDecimal(this string text, bool allowEmpty)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return allowEmpty;
            }
            decimal dec;
            return decimal.TryParse(text.Trim(), out dec);
        }

        /// <summary>
        /// 是否为有效的日期时间文本(空文本无效)
        /// </summary>
        public static bool IsDateTime(this string text)
        {
            DateTime value;
            return !string.IsNullOrWhiteSpace(text) && DateTime.TryParse(text.Trim(), out value);
        }

        /// <summary>
        /// 转换为指定类型,无法转换时返回该类型的默认值
        /// </summary>
        public static T TryConvert<T>(this object obj, T defaultValue = default(T))
        {
            object result = obj.TryConvert(typeof(T), false);
            return result == null ? defaultValue : (T)result;
        }

        /// <summary>
        /// 转换为指定类型,无法转换时返回该类型的默认值(一个非泛型的重载,x.TryConvert(prop.PropertyType) 不会绑定到上面的泛型方法)
        /// </summary>
        public static object TryConvert(this object obj, Type type)
        {
            return obj.TryConvert(type, false);
        }

        /// <summary>
        /// 转换为指定类型
        /// </summary>
        /// <param name="obj">要转换的值</param>
        /// <param name="type">目标类型(可为Nullable)</param>
        /// <param name="throwOnError">转换失败时是否抛出异常;否则返回目标类型的默认值(Nullable与引用类型为null)</param>
        public static object TryConvert(this object obj, Type type, bool throwOnError)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            bool nullable = !type.IsValueType || target != type;
            object fallback = nullable ? null : Activator.CreateInstance(type);
            if (obj == null || obj is DBNull)
            {
                if (throwOnError && !nullable)
                {
                    throw new InvalidCastException(string.Format("不能将NULL转换为{0}", type.Name));
                }
                return fallback;
            }
            if (target.IsInstanceOfType(obj))
            {
                return obj;
            }
            try
            {
                if (target.IsEnum)
                {
                    return obj is string ? Enum.Parse(target, ((string)obj).Trim(), true) : Enum.ToObject(target, obj);
                }
                if (target == typeof(Guid))
                {
                    return new Guid(obj.ToString());
                }
                if (target == typeof(bool) && obj is string)
                {
                    return ((string)obj).IsTrue();
                }
                if (target == typeof(string))
                {
                    return obj.ToString();
                }
                if (obj is string && ((string)obj).Trim().Length == 0 && target != typeof(string))
                {
                    throw new FormatException("空字符串");
                }
                return Convert.ChangeType(obj is string ? ((string)obj).Trim() : obj, target, CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                if (throwOnError)
                {
                    throw new InvalidCastException(string.Format("不能将值[{0}]转换为{1}", obj, type.Name), ex);
                }
                return fallback;
            }
        }

        /// <summary>
        /// 生成按时间顺序递增的GUID(后6字节为时间戳)
        /// </summary>
        public static Guid SequentialGUID(this Guid guid)
        {
            byte[] bytes = guid.ToByteArray();
            long ticks = DateTime.Now.Ticks;
            byte[] time = BitConverter.GetBytes(ticks / 10000L);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(time);
            }
            // 毫秒计数的低6字节写入GUID末尾(SQL Server排序以末6字节为先)
            Array.Copy(time, time.Length - 6, bytes, bytes.Length - 6, 6);
            return new Guid(bytes);
        }

        /// <summary>
        /// 获取成员上的自定义特性
        /// </summary>
        /// <param name="member">成员</param>
        /// <param name="inherit">是否查找继承链</param>
        /// <param name="throwIfNotFound">找不到时是否抛出异常;否则返回null</param>
        public static T GetCustomAttribute<T>(this MemberInfo member, bool inherit, bool throwIfNotFound) where T : Attribute
        {
            T attribute = member.GetCustomAttributes(typeof(T), inherit).OfType<T>().FirstOrDefault();
            if (attribute == null && throwIfNotFound)
            {
                throw new InvalidOperationException(string.Format("{0}上没有特性{1}", member.Name, typeof(T).Name));
            }
            return attribute;
        }

        /// <summary>
        /// CLR类型对应的DbType
        /// </summary>
        public static DbType ToDbType(this Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t.IsEnum) t = Enum.GetUnderlyingType(t);
            if (t == typeof(string)) return DbType.String;
            if (t == typeof(int)) return DbType.Int32;
            if (t == typeof(long)) return DbType.Int64;
            if (t == typeof(short)) return DbType.Int16;
            if (t == typeof(byte)) return DbType.Byte;
            if (t == typeof(decimal)) return DbType.Decimal;
            if (t == typeof(double)) return DbType.Double;
            if (t == typeof(float)) return DbType.Single;
            if (t == typeof(bool)) return DbType.Boolean;
            if (t == typeof(DateTime)) return DbType.DateTime;
            if (t == typeof(Guid)) return DbType.Guid;
            if (t == typeof(char)) return DbType.StringFixedLength;
            if (t == typeof(byte[])) return DbType.Binary;
            return DbType.Object;
        }

        /// <summary>
        /// 按字节长度(默认编码)截取字符串,不截断半个汉字
        /// </summary>
        public static string GetString(this string source, int byteLength)
        {
            if (string.IsNullOrEmpty(source) || byteLength <= 0)
            {
                return string.Empty;
            }
            var sb = new System.Text.StringBuilder();
            int length = 0;
            foreach (char c in source)
            {
                int n = System.Text.Encoding.Default.GetByteCount(c.ToString());
                if (length + n > byteLength) break;
                sb.Append(c);
                length += n;
            }
            return sb.ToString();
        }

        /// <summary>
        /// CLR类型对应的SqlDbType
        /// </summary>
        public static SqlDbType ToSqlDbType(this Type type)
        {
            return new System.Data.SqlClient.SqlParameter { DbType = type.ToDbType() }.SqlDbType;
        }

        /// <summary>
        /// 时间(时分秒)是否在指定的区间内(含边界);结束早于开始时视为跨零点
        /// </summary>
        public static bool IsBetweenTime(this DateTime time, DateTime? begin, DateTime? end)
        {
            if (begin == null || end == null)
            {
                return false;
            }
            TimeSpan now = time.TimeOfDay, b = begin.Value.TimeOfDay, e = end.Value.TimeOfDay;
            if (b <= e)
            {
                return now >= b && now <= e;
            }
            return now >= b || now <= e;
        }

        /// <summary>
        /// 日期是否在指定的区间内(含边界,只比较日期部分)
        /// </summary>
        public static bool IsBetweenDate(this DateTime date, DateTime? begin, DateTime? end)
        {
            if (begin == null || end == null)
            {
                return false;
            }
            return date.Date >= begin.Value.Date && date.Date <= end.Value.Date;
        }
        /// <summary>
        /// 字符串为null或空
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
        /// <summary>
        /// 字符串为null、空或空白
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}
