/*
 * Holds a process-wide currency symbol that any code can overwrite.
 */
using System;

namespace EasyConfig
{
    public static class EasyGParam
    {
        public static String CurrencySymbol = "¥";
    }
}
