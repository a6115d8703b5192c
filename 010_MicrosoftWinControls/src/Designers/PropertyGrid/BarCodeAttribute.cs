/*
 * Marker attribute for properties only; it carries no data.
 */
using System;

namespace Microsoft.WinControls.Designers.PropertyGrid
{
    /// <summary>
    /// 条码属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class BarCodeAttribute : Attribute
    {
        public BarCodeAttribute()
        {
        }
    }
}
