/*
 * An add-on or preparation note attached to an ordered dish and kept in ProceedDishModel.Memo. The
 * dish reads three of its fields to price it, and the rest are stored flags and keys with no logic
 * here.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    [Serializable]
    public class ProceedDishMemoModel
    {
        public virtual string Branchno { get; set; }
        public virtual string Proceedno { get; set; }
        public virtual string ChTableno { get; set; }
        public virtual int IntId { get; set; }
        public virtual int IntPmId { get; set; }
        public virtual string VchPrintMemo { get; set; }
        /// <summary>
        /// A per-unit surcharge that ProceedDishModel multiplies by net quantity NumNum − NumBack;
        /// e.g. 3 ordered, 1 returned and 2.00 each gives 4.00.
        /// </summary>
        public virtual decimal NumPriceAdd { get; set; }
        public virtual decimal NumNum { get; set; }
        public virtual decimal NumBack { get; set; }
        public virtual string ChHand { get; set; }
        
        /// <summary>
        /// 满减
        /// </summary>
        public virtual string ChQtyflag { get; set; }

        /// <summary>
        /// 特价类型
        /// </summary>
        public virtual string ChNo { get; set; }

        /// <summary>
        /// 套菜类型
        /// </summary>
        public virtual string ChUpflag { get; set; }
        
        /// <summary>
        /// 是否要料类型
        /// </summary>
        public virtual string ChMaterialflag { get; set; }
    }
}
