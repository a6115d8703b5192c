/*
 * Marker attribute for properties; it carries no data, only its presence.
 */
using System;

namespace EVMETOR.Food.Branch.Core.Data
{
    [Serializable]
    [AttributeUsage(AttributeTargets.Property)]
    public class ReadonlyAttribute : Attribute
    {
        public ReadonlyAttribute()
        {

        }
    }
}
