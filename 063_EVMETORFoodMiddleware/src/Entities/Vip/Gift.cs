using EVMETOR.Core.Data;
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    /// <summary>
    /// Gift master row, held in VipMemberShip.cs despite the class being Gift.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 礼品分类主档
    /// </summary>
    public class Gift : BaseEntity
    {
        /// <summary>
        /// Flowid
        /// </summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string Giftno { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Giftname { get; set; }
        /// <summary>
        /// 所需积点数
        /// </summary>
        public virtual decimal? Point { get; set; }
        /// <summary>
        /// 菜品标志
        /// </summary>
        public virtual string Dishflag { get; set; }
    }
}
