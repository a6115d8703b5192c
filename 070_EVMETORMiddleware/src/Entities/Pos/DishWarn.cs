using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Serializable so warning records can be copied or sent as a whole object graph.
    /// </summary>
    [Serializable]
    public class DishWarn : BaseEntity
    {
        #region public Properties

        /// <summary>
        /// 流水号
        /// </summary>
        public virtual long IntFlowID { set; get; }
        /// <summary>
        /// 菜序号(RtbDishNo)
        /// </summary>
        public virtual String ChDishno { set; get; }

        /// <summary>
        /// 规格
        /// </summary>
        public virtual String VchSpec { get; set; }
        /// <summary>
        /// 警戒量(线)
        /// </summary>
        public virtual Decimal NumWarn { get; set; }
        /// <summary>
        /// 开档地销售(经历期间售卖)累计
        /// </summary>
        public virtual Decimal NumSale { get; set; }
        /// <summary>
        /// 登记人
        /// </summary>
        public virtual String VchOperID { get; set; }
        /// <summary>
        /// 登记时间
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }
        /// <summary>
        /// 最后警戒产生时间
        /// </summary>
        public virtual DateTime DtEnd { get; set; }
        /// <summary>
        /// 状态为1仍然警戒，为0未解除
        /// </summary>
        public virtual String ChState { get; set; }
        /// <summary>
        /// 点击取消警戒时登记的人
        /// </summary>
        public virtual String VchCancel { get; set; }
        /// <summary>
        /// 点击取消警戒时间
        /// </summary>
        public virtual DateTime? DtCancel { get; set; }
        /// <summary>
        /// 警戒类型(average平均销售量,today今天销售量)
        /// </summary>
        public virtual String ChTypeflag { get; set; }
        /// <summary>
        /// 备注信息
        /// </summary>
        public virtual String VchMemo { get; set; }
        /// <summary>
        /// 提醒次数
        /// </summary>
        public virtual Int32? NumAwoke { get; set; }
        /// <summary>
        /// 预警修改时间
        /// </summary>
        public virtual DateTime? DtUpdate { get; set; }
        /// <summary>
        /// 预警类型
        /// </summary>
        public String WarnType { get; set; }
        /// <summary>
        /// 业态名称
        /// </summary>
        public String BusTypeName { get; set; }
        /// <summary>
        /// 菜品类型
        /// </summary>
        public virtual String DishType { get; set; }

        #endregion
    }
}
