using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// A dish line of a bill (selrofen_u_orderdish), the view of Entities.Pos.OrderDish.
    /// </summary>
    [Serializable]
    public class OrderDishModel
    {
        #region Persistent Properties

        public virtual long IntFlowID
        { get; set; }
        public virtual string ChBillno
        { get; set; }
        public virtual string ChTableno
        { get; set; }
        public virtual int IntId
        { get; set; }
        public virtual string ChDishno
        { get; set; }
        public virtual string VchSpec
        { get; set; }
        public virtual decimal NumNum
        { get; set; }
        public virtual decimal NumBack
        { get; set; }
        public virtual decimal NumWeight
        { get; set; }
        public virtual decimal NumPrice
        { get; set; }
        public virtual decimal NumPriceOrg
        { get; set; }
        public virtual decimal NumPriceAdd
        { get; set; }

        /// <summary>
        /// Nullable, unlike most numeric fields here, so a missing discount is kept apart from
        /// zero.
        /// </summary>
        public virtual int? IntDiscount
        { get; set; }
        public virtual string VchMemberno
        { get; set; }
        public virtual string ChConsult
        { get; set; }
        public virtual string ChSuitflag
        { get; set; }
        public virtual string ChSuitno
        { get; set; }
        public virtual string ChSpecialflag
        { get; set; }
        public virtual string ChFaviurable
        { get; set; }
        public virtual string ChPresentflag
        { get; set; }
        public virtual string ChHungflag
        { get; set; }
        public virtual string VchOperID
        { get; set; }
        public virtual DateTime DtOperdate
        { get; set; }
        public virtual string VchComputer
        { get; set; }
        public virtual string ChPayno
        { get; set; }
        public virtual string WirlessNo
        { get; set; }
        public virtual string VchOrspe
        { get; set; }
        public virtual string ChOrdishno
        { get; set; }
        /// <summary>
        /// Sold-out flag.
        /// </summary>
        public virtual string ChSaveflag
        { get; set; }//沽清标记
        /// <summary>
        /// Flag for whether a checkout bill has already been issued.
        /// </summary>
        public virtual string ChAlreadypay
        { get; set; }//是否下过结账单标记
        public virtual int? ParentFlowid
        { get; set; }

        public virtual string ChUpflag
        { get; set; }

        public virtual int? IntSuititem
        { get; set; }
        public virtual decimal NumPriceAddSuit
        { get; set; }
        public virtual string ChDishflag
        { get; set; }
        public virtual string VchTablePrint
        { get; set; }
        public virtual string ChHand
        { get; set; }
        public virtual string ChOrderstate
        { get; set; }
        public virtual DateTime? DtOrderdate
        { get; set; }
        public virtual string VchChktext
        { get; set; }
        public virtual decimal NumAmount
        { get; set; }
        public virtual string ChSpecialflagM
        { get; set; }
        public virtual string ChMcountflag
        { get; set; }
        public virtual decimal NumMcount
        { get; set; }
        public virtual string ChAllowanceflag
        { get; set; }
        public virtual string ChAllowanceno
        { get; set; }
        public virtual decimal NumAllowance
        { get; set; }
        public virtual int IntOldid
        { get; set; }
        public virtual decimal NumChangamt
        { get; set; }

        /// <summary>
        /// Nullable, unlike NumPriceOrg, so a missing value is kept apart from zero.
        /// </summary>
        public virtual decimal? NumPriceOrg1
        { get; set; }

        public virtual string ChPageflag
        { get; set; }

        public virtual string PosNo
        {
            get;
            set;
        }

        /// <summary>
        /// 退菜原因
        /// </summary>
        public virtual string vch_reason
        {
            get;
            set;
        }
        public virtual string ChKitchenPrintFlag
        {
            get;
            set;
        }
        public virtual string LscSeriesNo
        {
            get;
            set;
        }
        public virtual string kz_flowid
        {
            get;
            set;
        }

        public virtual decimal PriceSuit
        {
            get;
            set;
        }

        public virtual int IntBarCode
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only and not virtual, so it is derived from ChDishno and VchSpec rather than
        /// stored. Dish code "A01 " with spec " large" gives "A01(large)". With no spec the result
        /// is just "A01".
        /// </summary>
        public string DishNoAndSpec
        {
            get
            {
                // A null or empty dish code becomes "", so the result is never null.
                string dishno = string.IsNullOrEmpty(ChDishno) ? "" : ChDishno.Trim();
                string spec = string.IsNullOrEmpty(VchSpec) ? "" : VchSpec.Trim();
                // The check is on the untrimmed VchSpec. A spec of only spaces is therefore not
                // empty and yields "A01()".
                if(string.IsNullOrEmpty(VchSpec) == false)
                {
                    dishno += "(" + spec + ")";
                }
                return dishno;
            }
        }

        /// <summary>
        /// Not virtual, unlike the persistent properties, even though it sits in the same region.
        /// </summary>
        public decimal  ImBalance
        {
            get;
            set;
        }

        public virtual decimal NumReceived
        {
            get;
            set;
        }



        public virtual decimal NumSuitReceived
        {
            get;
            set;
        }

        public virtual string cook_batch_mark_no
        {
            get;
            set;
        }


        public virtual string is_replenish
        {
            get;
            set;
        }

        public virtual string is_tea_fee
        {
            get;
            set;
        }

        #endregion
    }
}
