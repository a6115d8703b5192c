/*
 * Holds one memo row attached to a dish in cyhq_proceed_dish_memo, as ProceedDishMemoMap lays out.
 * The first five properties form its composite key.
 */
using EVMETOR.Core.Data;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// ProceedDishMemoMap maps a UUID column, but UUID is not declared here, so it must be
    /// inherited from BaseEntity.
    /// </summary>
    public class ProceedDishMemo : BaseEntity
    {
        public virtual string Branchno { get; set; }
        public virtual string Proceedno { get; set; }
        public virtual string ChTableno { get; set; }
        public virtual int IntId { get; set; }
        public virtual int IntPmId { get; set; }
        public virtual string VchPrintMemo { get; set; }
        public virtual decimal NumPriceAdd { get; set; }
        public virtual decimal NumNum { get; set; }
        public virtual decimal NumBack { get; set; }
        public virtual string ChHand { get; set; }
        public virtual string ChQtyflag { get; set; }
        public virtual string ChNo { get; set; }
        public virtual string ChUpflag { get; set; }
        public virtual string ChMaterialflag { get; set; }

        public ProceedDishMemo()
        {
        }
    }
}
