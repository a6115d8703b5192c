/*
 * Holds one dish line of a POS proceed record as a plain property bag derived from BaseEntity,
 * with no logic or validation of its own. Every property is virtual, so a derived type can
 * override any accessor.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    public class ProceedDish : EVMETOR.Food.Branch.Core.Data. BaseEntity
    {

        public virtual string BranchNo { get; set; }

        /// <summary>
        /// IntFlowID is a long while ParentFlowid is a nullable int, so assigning an IntFlowID
        /// above int.MaxValue to ParentFlowid needs an explicit, checked cast.
        /// </summary>
        public virtual long IntFlowID { get; set; }

        public virtual string Proceedno { get; set; }

        public virtual string ChTableno { get; set; }

        public virtual int IntId { get; set; }

        public virtual string ChDishno { get; set; }

        public virtual string VchSpec { get; set; }

        /// <summary>
        /// Non-nullable decimals such as this one start at 0 on a new instance, so an unset amount
        /// cannot be told apart from a real zero. Among the numeric properties, only IntDiscount,
        /// ParentFlowid, IntSuititem and NumPriceOrg1 can hold null.
        /// </summary>
        public virtual decimal NumNum { get; set; }

        public virtual decimal NumBack { get; set; }

        public virtual decimal NumPrice { get; set; }

        public virtual decimal NumPriceOrg { get; set; }

        public virtual decimal NumPriceAdd { get; set; }

        public virtual int? IntDiscount { get; set; }

        public virtual string VchMemberno { get; set; }

        public virtual string ChConsult { get; set; }

        public virtual string ChSuitflag { get; set; }

        public virtual string ChSuitno { get; set; }

        public virtual string ChSpecialflag { get; set; }

        public virtual string ChFaviurable { get; set; }

        public virtual string ChPresentflag { get; set; }

        public virtual string ChHungflag { get; set; }

        public virtual string VchOperID { get; set; }

        /// <summary>
        /// DtOperdate is not nullable, so an instance built without setting it carries
        /// DateTime.MinValue rather than an empty value.
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }

        public virtual string VchComputer { get; set; }

        public virtual string ChPayno { get; set; }

        public virtual string WirlessNo { get; set; }

        public virtual string VchOrspe { get; set; }

        public virtual string ChOrdishno { get; set; }

        public virtual string ChSaveflag { get; set; }

        public virtual string ChAlreadypay { get; set; }

        public virtual int? ParentFlowid { get; set; }

        public virtual string ChUpflag { get; set; }

        public virtual int? IntSuititem { get; set; }

        public virtual decimal NumPriceAddSuit { get; set; }

        public virtual string ChDishflag { get; set; }

        public virtual string VchTablePrint { get; set; }

        public virtual string ChHand { get; set; }

        public virtual string ChOrderstate { get; set; }

        public virtual decimal NumAmount { get; set; }

        public virtual string ChSpecialflagM { get; set; }

        public virtual string ChMcountflag { get; set; }

        public virtual decimal NumMcount { get; set; }

        public virtual string ChAllowanceflag { get; set; }

        public virtual string ChAllowanceno { get; set; }

        public virtual decimal NumAllowance { get; set; }

        public virtual int IntOldid { get; set; }

        public virtual decimal NumChangamt { get; set; }

        /// <summary>
        /// NumPriceOrg1 is nullable, unlike NumPriceOrg, so readers must handle null before doing
        /// arithmetic: null + 5m yields null, not 5.
        /// </summary>
        public virtual decimal? NumPriceOrg1 { get; set; }

        public virtual string ChPageflag { get; set; }

        public virtual string PosNo { get; set; }

        public virtual string vch_reason { get; set; }
    }
}
