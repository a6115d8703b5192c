/*
 * Delegate type mapping one object value to another, with neither side constrained.
 */
using System;

namespace EVMETOR.Food.Middleware.Utils
{
    public delegate Object ExcelColumnFormatter(Object v);
}
