using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Holds one special-request note for a dish line. The notes table is not mapped in this file.
    /// </summary>
    public class ProceedDishMemo : BaseEntity
    {
        /// <summary>
        /// 店号
        /// </summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        /// 餐桌账单
        /// </summary>
        public virtual string Proceedno { get; set; }

        /// <summary>
        /// 桌台号
        /// </summary>
        public virtual string ChTableno { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public virtual int IntId { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public virtual int IntPmId { get; set; }

        /// <summary>
        /// 备忘要求
        /// </summary>
        public virtual string VchPrintMemo { get; set; }

        /// <summary>
        /// 本分店要求加价
        /// </summary>
        public virtual decimal NumPriceAdd { get; set; }

        /// <summary>
        /// 点数量
        /// </summary>
        public virtual decimal NumNum { get; set; }

        /// <summary>
        /// 退数量
        /// </summary>
        public virtual decimal NumBack { get; set; }

        /// <summary>
        /// 手菜备忘录
        /// </summary>
        public virtual string ChHand { get; set; }

        /// <summary>
        /// ChQtyflag and ChNo carry no description. Their values are not interpreted in this file.
        /// </summary>
        public virtual string ChQtyflag { get; set; }

        /// <summary>
        /// IntPmId, not ChNo, is described as the number of this note.
        /// </summary>
        public virtual string ChNo { get; set; }

        /// <summary>
        /// 是否需同步
        /// </summary>
        public virtual string ChUpflag { get; set; }

        /// <summary>
        /// 物料标识
        /// </summary>
        public virtual string ChMaterialflag { get; set; }
    }
}
