/*
 * Static extension helpers for type conversion, reflection, database rows and small text
 * utilities. TryConvert turns a value into a target type through a chain of fallbacks. ToList
 * builds typed objects from DataTable rows by matching property names to column names, calling
 * IsCustomType and TryConvert for each property. Cast copies same-named properties between lists,
 * and SequentialGUID rewrites a Guid's last six bytes from the clock. The class has no fields, so
 * no state is shared between calls.
 */
namespace EVMETOR.Renbenor.Common
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    public static class Extensions
    {       /// <summary>
        /// Convert a Object Value to specifically .Net Type Value.
        /// </summary>
        /// <param name="srcValue">The source value.</param>
        /// <param name="destinationType">destination type e.g. <see cref="Int32"/></param>
        public static object TryConvert(this object srcValue, Type destinationType)
        {
            // Current culture decides number and date formats, so the same text can yield
            // different values on machines with different regional settings.
            var result = TryConvert(srcValue, destinationType, System.Globalization.CultureInfo.CurrentCulture);

            return result;
        }
        /// <summary>
        /// Convert a object value to specifically .Net Type Value with culture info parameter.
        /// </summary>
        /// <param name="srcValue">The source value.</param>
        /// <param name="destinationType">destination type e.g. <see cref="Int32"/></param>
        /// <param name="culture">The culture info e.g. zh-CN</param>
        public static object TryConvert(this object srcValue, Type destinationType, CultureInfo culture)
        {
            // Null and DBNull both map to null, so a database missing value never reaches a
            // converter.
            if (srcValue == null)
            {
                return null;
            }
            if (srcValue is DBNull)
            {
                return null;
            }

            Type sourceType = srcValue.GetType();

            if (sourceType == destinationType)
            {
                return srcValue;
            }

            // The destination's converter is tried first. For "12" to int, Int32Converter accepts
            // strings and parses the text with the given culture, returning 12. A converter that
            // accepts the source type but rejects the value throws, and that exception is not
            // caught here.
            TypeConverter converter = TypeDescriptor.GetConverter(destinationType);
            TypeConverter sourceConverter = TypeDescriptor.GetConverter(sourceType);

            if (converter != null && converter.CanConvertFrom(sourceType))
            {
                object result = converter.ConvertFrom(null, culture, srcValue);
                return result;
            }

            if (sourceConverter != null && sourceConverter.CanConvertTo(destinationType))
            {
                object result = sourceConverter.ConvertTo(null, culture, srcValue, destinationType);
                return result;
            }

            // Enums are reached only when neither converter handled the pair. Boxed Int32 values
            // go through Enum.ToObject, which also accepts numbers that have no named member.
            // Other source types fall through.
            if (destinationType.IsEnum)
            {
                if (srcValue is string)
                {
                    object result = Enum.Parse(destinationType, srcValue.ToString());
                    return result;
                }
                else if (srcValue is Int32)
                {
                    object result = Enum.ToObject(destinationType, (int)srcValue);
                    return result;
                }
            }
            // This is the last resort. Convert.ChangeType runs only when the destination cannot
            // hold the source as it is, and it throws when it cannot convert. An assignable
            // source, for example a string into an object-typed target, is returned unchanged.
            if (!destinationType.IsAssignableFrom(sourceType))
            {
                object result = Convert.ChangeType(srcValue, destinationType, culture);
                return result;
            }
            return srcValue;
        }
        /// <summary>
        /// 非Null验证
        /// </summary>
        public static bool IsNullOrDefault<T>(this System.Nullable<T> value) where T : struct
        {
            // A null value and one holding default(T) both give true, for example null and 0 for
            // an int?, while 5 gives false.
            return default(T).Equals(value.GetValueOrDefault());
        }
        /// <summary>
        /// Determines whether the specified type is custom class type.
        /// </summary>
        /// <param name="type">The type.</param>
        public static bool IsCustomType(this Type type)
        {
            // Primitives, object, Guid, generic types and any type whose TypeCode is not Object
            // count as non-custom; that covers string, decimal, DateTime and enums. Classes,
            // non-generic structs and arrays count as custom.
            if (type.IsPrimitive)
            {
                return false;
            }

            return type != typeof(object) && type != typeof(Guid) && Type.GetTypeCode(type) == TypeCode.Object && !type.IsGenericType;
        }
        /// <summary>
        /// Get custom attribute of a class or method info e.g. (Type) typeof(DummyClass) (MethodInfo) MethodBase.GetCurrentMethod()
        /// </summary>
        /// <typeparam name="T">Custom Attribute Type</typeparam>
        /// <param name="member">The member.</param>
        /// <param name="inherit">if set to <c>true</c> [inherit].</param>
        public static T GetCustomAttribute<T>(this MemberInfo member, bool inherit) where T : Attribute
        {
            T attribute = default(T);
            // Returns the first match when several attributes are applied, and null when none is;
            // inherit decides whether base declarations are searched.
            var customAttrs = member.GetCustomAttributes(typeof(T), inherit);
            if (customAttrs.Length == 0)
            {
                return default(T);
            }
            else
            {
                attribute = customAttrs[0] as T;
                return attribute;
            }
        }
        /// <summary>
        /// 生产数据库Sequential GUID
        /// </summary>
        /// <param name="guid">The identifier.</param>
        /// <returns>return sequential guid</returns>
        public static Guid SequentialGUID(this Guid guid)
        {
            // Guid.Empty input is replaced with a random Guid; any other input keeps its first ten
            // bytes, and only the last six are overwritten below.
            if (guid == Guid.Empty)
            {
                guid = Guid.NewGuid();
            }
            byte[] guidBytes = guid.ToByteArray();

            DateTime baseDate = new DateTime(1900, 1, 1);
            DateTime now = DateTime.Now;

            // The day count since the base date and the time of day, counted in steps of about
            // 3.33 ms, both come from local time.
            TimeSpan days = new TimeSpan(now.Ticks - baseDate.Ticks);
            TimeSpan timeOfDay = now.TimeOfDay;

            byte[] daysBytes = BitConverter.GetBytes(days.Days);
            byte[] timeBytes = BitConverter.GetBytes((long)(timeOfDay.TotalMilliseconds / 3.333333));

            // BitConverter yields little-endian bytes on common platforms, so reversing puts the
            // most significant byte first. The copies then put the low two bytes of the day count
            // into bytes 10–11 and the low four bytes of the time count into bytes 12–15. For a
            // day count of 45000 (0x0000AFC8), bytes 10–11 become AF C8.
            Array.Reverse(daysBytes);
            Array.Reverse(timeBytes);

            Array.Copy(daysBytes, daysBytes.Length - 2, guidBytes, guidBytes.Length - 6, 2);
            Array.Copy(timeBytes, timeBytes.Length - 4, guidBytes, guidBytes.Length - 4, 4);
            return new Guid(guidBytes);
        }
        /// <summary>
        /// 数据表转化成List对象
        /// </summary>
        /// <param name="table">表</param>
        public static IList<T> ToList<T>(this DataTable table) where T : new()
        {
            IList<T> list = new List<T>();
            // A property is kept when it is writable and either matches a column name or is a
            // custom non-generic type named "Id". A non-custom property is therefore kept only
            // when its column exists, so reading row[prop.Name] below cannot hit a missing column.
            var typeProperties = typeof(T).GetProperties().Where(o =>
                {
                    if (!o.CanWrite)
                    {
                        return false;
                    }
                    bool isCustomType = o.PropertyType.IsCustomType() && !o.PropertyType.IsGenericType && o.Name.Equals("Id");
                    return table.Columns.Contains(o.Name) || isCustomType;
                }).ToList();

            foreach (DataRow row in table.Rows)
            {
                var item = new T();

                typeProperties.ForEach(prop =>
                    {
                        object value = null;
                        // A custom-typed property is never read from a column of its own name. A
                        // new instance is made with Activator.CreateInstance, which needs a public
                        // parameterless constructor. Its writable properties are then filled from
                        // same-named columns of the same row, so for a property Customer with a
                        // child Name, column Name fills item.Customer.Name.
                        if (prop.PropertyType.IsCustomType() && !prop.PropertyType.IsGenericType)
                        {
                            value = Activator.CreateInstance(prop.PropertyType);
                            prop.PropertyType.GetProperties().Where(o => o.CanWrite && table.Columns.Contains(o.Name)).ToList().ForEach(childProp =>
                                {
                                    object childValue = null;
                                    // A row cell is DBNull, never null, for a missing value, so
                                    // DBNull is tested as well and leaves the child value null.
                                    var data = row[childProp.Name];
                                    if (data != null && !(data is DBNull))
                                    {
                                        // Nullable child properties are converted to their
                                        // underlying type with Convert.ChangeType; others use
                                        // TryConvert, and failures from either throw out of
                                        // ToList.
                                        childValue = childProp.PropertyType.IsGenericType && childProp.PropertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)) ? Convert.ChangeType(data, Nullable.GetUnderlyingType(childProp.PropertyType)) : data.TryConvert(childProp.PropertyType);
                                    }
                                    childProp.GetSetMethod().Invoke(value, new object[] { childValue });
                                });
                        }
                        else
                        {
                            // A DBNull cell passes the null check, but TryConvert maps it to null
                            // before the setter runs.
                            var data = row[prop.Name];
                            if (data != null)
                            {
                                value = data.TryConvert(prop.PropertyType);
                            }
                        }
                        prop.GetSetMethod().Invoke(item, new object[] { value });
                    });
                list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// Casts source type list to destination list.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TDestination">The type of the destination.</typeparam>
        /// <param name="lst">The list.</param>
        public static IList<TDestination> Cast<TSource, TDestination>(this IList<TSource> lst)
            where TDestination : class,new()
            where TSource : class
        {
            IList<TDestination> dataList = new List<TDestination>();
            // A null list gives an empty list rather than null.
            if (lst == null)
            {
                return dataList;
            }
            var sourceProperties = typeof(TSource).GetProperties();
            // A destination property is kept when any source property has the same name, ignoring
            // case. The query is lazy, so it is evaluated again for each source item.
            var matchedProperties = typeof(TDestination).GetProperties().Where(destProp => sourceProperties.FirstOrDefault(srcProp => srcProp.Name.Equals(destProp.Name, StringComparison.CurrentCultureIgnoreCase)) != null);

            foreach (var src in lst)
            {
                TDestination dest = new TDestination();
                foreach (var destProp in matchedProperties)
                {
                    // SingleOrDefault throws if two source properties differ only in case. Values
                    // are assigned without conversion, so matching names with different types
                    // throw at SetValue, and reference-type values end up shared between source
                    // and destination.
                    var sourceProperty = sourceProperties.SingleOrDefault(prop => prop.Name.Equals(destProp.Name, StringComparison.CurrentCultureIgnoreCase));
                    var value = sourceProperty.GetValue(src, null);
                    destProp.SetValue(dest, value, null);
                }
                dataList.Add(dest);
            }
            return dataList;
        }
        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="text">待加密的文本</param>
        public static string MD5(this string text)
        {
            byte[] hash;
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            {
                // Text is encoded as ASCII, so characters outside ASCII become '?' before hashing;
                // a null text throws.
                hash = md5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(text));
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // Each byte becomes two uppercase hex digits, giving 32 characters; for example,
                // 0x0A appends "0A".
                sb.AppendFormat("{0:X2}", hash[i]);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 使用泛型测试转换
        /// </summary>
        public static bool Is<T>(this string text) where T : struct
        {
            try
            {
                // Convert.ChangeType uses the current culture. Any exception, including one from
                // null or malformed text, gives false, so for int "12" gives true and "abc" gives
                // false.
                T t = (T)Convert.ChangeType(text, typeof(T));
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 使用泛型测试获取值
        /// </summary>
        public static bool Is<T>(this string text, out T value) where T : struct
        {
            // On failure value stays default(T), for example 0 for int.
            value = default(T);
            try
            {
                value = (T)Convert.ChangeType(text, typeof(T));
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 是否以中文结尾
        /// </summary>
        /// <param name="text">字符串</param>
        /// <returns>bool值</returns>
        public static bool ContainsChinese(this string text)
        {
            // The $ anchor makes this true only when the last character lies in U+4E00–U+9FBB:
            // "abc中" gives true and "中abc" gives false. A null text throws.
            bool b = Regex.IsMatch(text, "[\\u4e00-\\u9fbb]+$");

            return b;
        }
    }
}
