/*
 * An empty marker attribute, allowed only on properties, that tags them for persisting into a QR
 * code.
 */
using System;

namespace Microsoft.WinControls.Designers.PropertyGrid
{
    /// <summary>
    /// 持久化到二维码
    /// </summary>
    [AttributeUsage(AttributeTargets.Property )]
    public class QRCodeAttribute : Attribute 
    {
        public QRCodeAttribute()
        {
        }
    }
}
