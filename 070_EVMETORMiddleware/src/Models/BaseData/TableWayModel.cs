/*
 * Serializable pair of a way number and its name.
 */
using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    [Serializable]
    public class TableWayModel
    {
        public virtual string WayNo { get; set; }
        public virtual string WayName { get; set; }
    }
}
