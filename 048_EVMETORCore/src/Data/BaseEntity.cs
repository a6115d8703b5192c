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
        /// 新实体自带行标识(模型未带UUID的表,如账单、结账单、外卖单,入库时即用它);读出的行和带UUID的模型会覆盖它
        /// </summary>
        protected BaseEntity()
        {
            UUID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 行的唯一标识(多数表的UUID列)
        /// </summary>
        public virtual string UUID { get; set; }
    }
}
