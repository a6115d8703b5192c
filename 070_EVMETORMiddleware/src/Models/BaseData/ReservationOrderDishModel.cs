/*
 * A pre-ordered dish line of a reservation, with pricing, discount and set-meal fields and a list
 * of preparation methods. The dish name is not stored. ChDishName reads it from the attached Dish
 * model, so Dish must be filled before the name has a value.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 预定菜单
    /// </summary>
    [Serializable]
    public class ReservationOrderDishModel
    {
        public virtual long IntFlowID { get; set; }
        public virtual string ChBillno { get; set; }
        public virtual string ChTableno { get; set; }
        public virtual int IntId { get; set; }
        public virtual int ch_reservationid { get; set; }
        public virtual string ChDishno { get; set; }
        /// <summary>
        /// Not virtual and never set by this class. While it is null, ChDishName yields an empty
        /// string.
        /// </summary>
        public DishModel Dish { get; set; }
        /// <summary>
        /// The getter returns Dish.VchDishname, or an empty string when there is no Dish. The
        /// setter discards the value, so assigning a name, for example from a mapper or
        /// deserializer, has no effect; change Dish instead.
        /// </summary>
        public virtual string ChDishName
        {
            get
            {
                if (Dish != null)
                {
                    return Dish.VchDishname;
                }
                return "";
            }
            set
            {
            }
        }
        public virtual string VchSpec { get; set; }
        public virtual decimal NumNum { get; set; }
        public virtual decimal NumBack { get; set; }

        public virtual decimal NumPrice { get; set; }
        public decimal NumMPrice { get; set; }
        public virtual decimal NumPriceOrg { get; set; }
        /// <summary>
        /// 菜品做法
        /// </summary>
        public IList<ReservationOrderDishMemoModel> Memo { get; set; }

        #region 优惠
        public virtual decimal NumPriceAddSuit { get; set; }
        public virtual decimal NumAllowance { get; set; }
        public virtual decimal NumPriceAdd { get; set; }
        public virtual int IntDiscount { get; set; }
        public virtual string VchMemberno { get; set; }
        public virtual string ChConsult { get; set; }
        public virtual string ChSuitflag { get; set; }
        public virtual string ChSuitno { get; set; }
        public virtual string ChSpecialflag { get; set; }
        public virtual string ChFaviurable { get; set; }
        public virtual string ChPresentflag { get; set; }

        public virtual string ChHungflag { get; set; }//挂账标记
        #endregion 优惠
        public virtual string VchOperID { get; set; }
        public virtual DateTime DtOperdate { get; set; }
        public virtual string VchComputer { get; set; }
        public virtual string UpFlag { get; set; }
        /// <summary>
        /// ParentFlowid and IntSuititem are nullable ints, so a line with no parent or set-meal
        /// item can leave them null, unlike the other numeric fields.
        /// </summary>
        public virtual int? ParentFlowid { get; set; }
        public virtual int? IntSuititem { get; set; }
        /// <summary>
        /// 菜品做法110 115 产生的加价金额(每份就等于单个做法加价金额，每份多少加价单项做法也加多少)
        /// 套餐菜这边无用标记
        /// </summary>
        public virtual decimal NumPerPriceAddSuit { get; set; }//每份加价

        /// <summary>
        /// 折让金额
        /// </summary>
        public virtual decimal NumChangamt { get; set; }
    }
}
