/*
 * Describes one business period by type code and name, bounded by a begin time and an end time.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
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
