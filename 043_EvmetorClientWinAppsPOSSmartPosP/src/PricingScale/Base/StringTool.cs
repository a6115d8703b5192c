using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base
{
    /// <summary>
    /// Conversions the scale drivers use on what the devices return.
    /// </summary>
    public static class StringTool
    {
        /// <summary>The value as a decimal; null or text that is no number gives defDec.</summary>
        public static decimal TryDec(object obj, decimal defDec)
        {
            decimal result;
            if (obj == null || !decimal.TryParse(Convert.ToString(obj).Trim(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out result))
            {
                return defDec;
            }
            return result;
        }
    }
}
