/*
 * Extension methods that widen "null" to cover blank strings and empty lists, and that turn values
 * into strings with a fallback. IsNotNull and ToStr both go through IsNull, so they follow its
 * rules.
 */
using System;
using System.Linq;

namespace JalviNo.Dinner.WCT3.KZClientService.Common
{
    public static class ObjectExtension
    {
        /// <summary>
        /// A null reference, a whitespace-only string and a List&lt;T&gt; with no items all count
        /// as null. The check goes by the runtime type name, so arrays and other collections are
        /// null only when the reference is.
        /// </summary>
        public static bool IsNull<TSource>(this TSource obj)
        {
            bool result = (object)obj == null;

            if (result)
            {
                return result;
            }

            switch (obj.GetType().Name.ToLower())
            {
                case "string":
                    string str = obj.ToString();
                    return string.IsNullOrWhiteSpace(str) || str == "";
                case "list`1":
                    return !(from object o in (System.Collections.IEnumerable)(object)obj select o).Any();
                default:
                    return result;
            }
        }

        public static bool IsNotNull<TSource>(this TSource obj)
        {
            return !obj.IsNull();
        }

        /// <summary>
        /// Returns defaultValue for null, for blank strings such as "  " and for empty lists; any
        /// other value uses its own ToString.
        /// </summary>
        public static string ToStr(this object obj, string defaultValue = "")
        {
            if (obj.IsNull())
            {
                return defaultValue;
            }

            return obj.ToString();
        }
    }
}
