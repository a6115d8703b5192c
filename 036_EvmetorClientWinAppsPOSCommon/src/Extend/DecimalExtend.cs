/*
 * Formats decimals two ways. ToShow keeps up to two decimals and drops trailing zeros (12.50 →
 * "12.5", 3 → "3"). ToPrint always shows two (3 → "3.00").
 */
namespace Evmetor.Client.WinApps.POS.Common.Extend
{
    public static class DecimalExtend
    {

        /// <summary>
        /// decimal格式转字符串(显示会记屏)
        /// </summary>
        public static string ToShow(this decimal data)
        {

            return data.ToString("0.##");
        }

        /// <summary>
        /// decimal格式转字符串(打印会记格式)
        /// </summary>
        public static string ToPrint(this decimal data)
        {

            return data.ToString("0.00");
        }
    }
}
