/*
 * Defines two separate classes with the same four string members: a parameter name, a value, an
 * explanation and IsNew. Neither type can be assigned to the other without copying each member.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    public class VipParameterModel
    {
        public virtual string VchParameter { get; set; }
        public virtual string VchValue { get; set; }
        public virtual string VchExplain { get; set; }
        public virtual string IsNew { get; set; }
     }

    [Serializable]
    public class VipServerParameterModel
    {
        public virtual string VchParameter { get; set; }
        public virtual string VchValue { get; set; }
        public virtual string VchExplain { get; set; }
        public virtual string IsNew { get; set; }
     }
}
