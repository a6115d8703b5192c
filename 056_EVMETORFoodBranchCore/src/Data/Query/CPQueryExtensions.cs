/*
 * Extension methods turn a string into a CPQuery, with parameter auto-discovery off unless asked
 * for, and wrap any object in a QueryParameter. QueryParameter only holds a read-only value and
 * offers conversion operators so that typed values can be passed where a QueryParameter is
 * expected.
 */
using EVMETOR.Core.Data.Query;
using System;
using System.Data.Common;

namespace EVMETOR.Food.Branch.Core.Data.Query
{
    /// <summary>
    /// CPQuery的扩展方法
    /// </summary>
    public static class CPQueryExtensions
    {
        /// <summary>
        /// 将字符串转为查询
        /// </summary>
        public static CPQuery AsCPQuery(this string s)
        {
            return new CPQuery(s, false);
        }

        /// <summary>
        /// Passes the flag straight to the CPQuery constructor; the one-argument overload is the
        /// same call with false.
        /// </summary>
        public static CPQuery AsCPQuery(this string s, bool autoDiscoverParameters)
        {
            return new CPQuery(s, autoDiscoverParameters);
        }

        public static QueryParameter AsQueryParameter(this Object b)
        {
            return new QueryParameter(b);
        }
    }
    public sealed class QueryParameter
    {
        //用于存储非Null非空的对象值，解决CPQuery的参数值为Null时的问题
        private Object _val;
        public QueryParameter(Object val)
        {
            _val = val;
        }

        public Object Value
        {
            get
            {
                return _val;
            }
        }

        /// <summary>
        /// The string conversion is explicit, so a string needs a cast or AsQueryParameter, while
        /// Int32, Decimal and DateTime convert implicitly.
        /// </summary>
        public static explicit operator QueryParameter(String a)
        {
            return new QueryParameter(a);
        }

        public static implicit operator QueryParameter(Int32 a)
        {
            return new QueryParameter(a);
        }

        public static implicit operator QueryParameter(Decimal a)
        {
            return new QueryParameter(a);
        }

        public static implicit operator QueryParameter(DateTime a)
        {
            return new QueryParameter(a);
        }
    }
}
