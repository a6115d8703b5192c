/*
 * Serializable data holder for a business type's code, its name, and its begin and end times.
 */
using System;

namespace EVMETOR.Middleware.Models.BaseData
{
     [Serializable]
    public class BusyTypeModel
    {
        public virtual string Bustype { get; set; }
        public virtual string Name { get; set; }
        public virtual DateTime Begin { get; set; }
        public virtual DateTime EndTime { get; set; }
    }
}
