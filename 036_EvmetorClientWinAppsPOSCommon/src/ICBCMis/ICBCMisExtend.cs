/*
 * Converts between nullable .NET values and the fixed-width char buffers exchanged with the native
 * bank interface. The To... methods pad or cut text to an exact length and turn money into whole
 * cents. The ToNew... methods read buffers back, divide money by 100 and turn blank input into
 * null. Read failures are logged and return null rather than throwing.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.Common.ICBCMis {
    public static class ICBCMisExtend {

        #region 类型转换
        public static Char[] ToCharArray(this DateTime? d, string format = "yyyyMMdd") {
            return d?.ToString(format).ToCharArray();
        }

        /// <summary>
        /// 长度不够，右边补空
        /// </summary>
        public static Char[] ToCharArrayWithSpace(this string str, int len) {
            // Pads on the right, then cuts to len, so "AB" with 4 gives "AB  " and "ABCDE" gives
            // "ABCD"; null or blank input yields null.
            return string.IsNullOrWhiteSpace(str) ? null : str.PadRight(len, ' ').ToCharArray(0, len);
        }

        /// <summary>
        /// 长度不够，左边补0
        /// </summary>
        public static Char[] ToCharArrayWithZero(this string str, int len) {
            // Keeps the leftmost len chars after padding, so "123" with 6 gives "000123"; null or
            // blank input yields null.
            return string.IsNullOrWhiteSpace(str) ? null : str.PadLeft(len, '0').ToCharArray(0, len);
        }

        public static Char[] ToCharArrayWithZero(this int? i, int len) {
            return i?.ToString().ToCharArrayWithZero(len);
        }

        public static Char[] ToCharArrayWithZero(this decimal? d, int len) {
            if(!d.HasValue) return null;
            // Rounds to two places away from zero, then scales to cents: 12.345 becomes 12.35,
            // then 1235, then "000000001235" for len 12. Amounts whose cent value lies outside the
            // int range make Convert.ToInt32 throw.
            return ((int?)Convert.ToInt32(Math.Round(d.Value, 2, MidpointRounding.AwayFromZero) * 100)).ToCharArrayWithZero(len);
        }

        public static string ToNewString(this Char[] c){
            try {
                if(c == null) return null;
                var s = new string(c);
                // A buffer holding only NUL chars does not count as blank, so it comes back as an
                // empty string rather than null.
                return string.IsNullOrWhiteSpace(s) ? null : s.TrimEnd('\0').Trim();
            }
            catch(Exception ex) {
                GLog.Instance.WriteLog("ToNewString Error:" + ex.Message, GLogEnum.Error);
                return null;
            }
        }

        public static DateTime? ToNewDateTime(this Char[] c, string format = "yyyyMMddHHmmss") {

            try {
                if(c == null) return null;
                var s = new string(c);
                return string.IsNullOrWhiteSpace(s) ? null : (DateTime?)DateTime.ParseExact(s, format, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch(Exception ex) {
                GLog.Instance.WriteLog("ToNewDateTime Error:" + ex.Message, GLogEnum.Error);
                return null;
            }
        }

        public static decimal? ToNewDecimal(this Char[] c) {
            try {
                if(c == null) return null;
                var s = new string(c);
                // Reverses the cents encoding, so "000000001235" gives 12.35.
                return string.IsNullOrWhiteSpace(s) ? null : (decimal?)(decimal.Parse(s) / 100);
            }
            catch(Exception ex) {
                GLog.Instance.WriteLog("ToNewDecimal Error:" + ex.Message, GLogEnum.Error);
                return null;
            }
        }
        #endregion
    }
}
