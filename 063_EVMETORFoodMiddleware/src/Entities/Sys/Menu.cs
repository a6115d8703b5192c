using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// Menu.
    /// </summary>
    [Serializable]
    public class Menu : BaseEntity
    {
        /// <summary>
        /// ID.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// Name.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Url.
        /// </summary>
        public virtual string Url { get; set; }

        /// <summary>
        /// ParentId.
        /// </summary>
        public virtual int ParentId { get; set; }

        /// <summary>
        /// IconCls.
        /// </summary>
        public virtual string IconCls { get; set; }

        /// <summary>
        /// Type.
        /// </summary>
        public virtual int Type { get; set; }

        /// <summary>
        /// Order.
        /// </summary>
        public virtual decimal Order { get; set; }
        /// <summary>
        /// SystemType.
        /// </summary>
        public virtual string SystemType { get; set; }

        /// <summary>
        /// RedFlag
        /// </summary>
        public virtual string RedFlag { get; set; }
        /// <summary>
        /// GroupName
        /// </summary>
        public virtual string GroupName { get; set; }
    }
}
