using System;
using EVMETOR.Core.Data;
namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// 系统参数
    /// </summary>
    [Serializable]
    public class SysParameter : BaseEntity
    {

        /// <summary>
        /// 参数
        /// </summary>
        public virtual string Parameter { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public virtual string Explain { get; set; }
        /// <summary>
        /// x
        /// </summary>
        public virtual string X { get; set; }
        /// <summary>
        /// y
        /// </summary>
        public virtual string Y { get; set; }
        /// <summary>
        /// width
        /// </summary>
        public virtual string Width { get; set; }
        /// <summary>
        /// height
        /// </summary>
        public virtual string Height { get; set; }
        /// <summary>
        /// fontsize
        /// </summary>
        public virtual string Fontsize { get; set; }
        /// <summary>
        /// fontweight
        /// </summary>
        public virtual string Fontweight { get; set; }
        /// <summary>
        /// alignment
        /// </summary>
        public virtual string Alignment { get; set; }
        /// <summary>
        /// type
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// group
        /// </summary>
        public virtual string Group { get; set; }

    }
}
