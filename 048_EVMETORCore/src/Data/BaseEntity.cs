using System;

namespace EVMETOR.Core.Data
{
    /// <summary>
    /// 实体基类:映射到数据库表的实体都从此继承,映射由EntityMappingConfiguration&lt;T&gt;描述
    /// </summary>
    [Serializable]
    public abstract class BaseEntity
    {
        /// <summary>
        /// 行的唯一标识(多数表的UUID列)
        /// </summary>
        public virtual string UUID { get; set; }
    }
}
