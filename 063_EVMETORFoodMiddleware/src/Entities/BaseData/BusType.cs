/*
 * Carries one business type row with a code, a name and a nullable start time; BusTypeMap keys it
 * on the code and leaves the other two columns optional.
 */
using System;
namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    public class BusType : EVMETOR.Core.Data.BaseEntity
    {
        /// <summary>
        /// 业态编号
        /// </summary>
        public virtual string BusTypeNo { get; set; }
        /// <summary>
        /// 业态名称
        /// </summary>
        public virtual string BusTypeName { get; set; }

        /// <summary>
        /// 启用时间
        /// </summary>
        public virtual DateTime? Begin { get; set; }
    }
}
