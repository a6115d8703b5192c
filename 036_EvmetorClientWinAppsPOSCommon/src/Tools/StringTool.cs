using System;

namespace Evmetor.Client.WinApps.POS.Common.Tools
{
    /// <summary>
    /// 字符串转换工具
    /// </summary>
    public static class StringTool
    {
        /// <summary>
        /// 转为decimal；为空或不是数字时返回默认值
        /// </summary>
        public static decimal TryDec(object obj, decimal defDec = 0)
        {
            decimal result;
            if (obj == null || !decimal.TryParse(Convert.ToString(obj).Trim(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out result))
            {
                return defDec;
            }
            return result;
        }

        /// <summary>
        /// 转为int；为空或不是整数时返回默认值
        /// </summary>
        public static int TryInt(this object obj, int defInt = 0)
        {
            int result;
            if (obj == null || !int.TryParse(Convert.ToString(obj).Trim(), out result))
            {
                return defInt;
            }
            return result;
        }

        /// <summary>
        /// 转为long；为空或不是整数时返回默认值
        /// </summary>
        public static long TryLong(object obj, long defLong = 0)
        {
            long result;
            if (obj == null || !long.TryParse(Convert.ToString(obj).Trim(), out result))
            {
                return defLong;
            }
            return result;
        }

        /// <summary>
        /// 转为double；为空或不是数字时返回默认值
        /// </summary>
        public static double TryDou(object obj, double defDou = 0)
        {
            double result;
            if (obj == null || !double.TryParse(Convert.ToString(obj).Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result))
            {
                return defDou;
            }
            return result;
        }

        /// <summary>
        /// 转为DateTime；为空或不是日期时返回默认值
        /// </summary>
        public static DateTime TryDateTime(object obj, DateTime defDate)
        {
            DateTime result;
            if (obj == null || !DateTime.TryParse(Convert.ToString(obj).Trim(), out result))
            {
                return defDate;
            }
            return result;
        }
    }
}
