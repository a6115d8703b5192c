using System;

namespace EVMETOR.Food.Branch.Core.Data
{
    /// <summary>
    /// 门店实体基类:与EVMETOR.Core的实体基类相同
    /// </summary>
    [Serializable]
    public abstract class BaseEntity : EVMETOR.Core.Data.BaseEntity
    {
    }
}
