using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 菜品赠送详单
    /// </summary>
    [Serializable]
    public class DishPresentDetailModel
    {
        /// <summary>
        /// 菜品赠送主单流水号
        /// </summary>
        public virtual string guid_flowid { get; set; }
        /// <summary>
        /// 明细序号
        /// </summary>
        public virtual int int_flowID { get; set; }
        /// <summary>
        /// 菜品编码
        /// </summary>
        public virtual string ch_dishno { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string vch_spec { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal num_qty { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public virtual string vch_dishname { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public virtual decimal num_price1 { get; set; }
    }
}
