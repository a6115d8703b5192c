/*
 * Tracks a sold-out warning for one dish and spec: a warning quantity against the quantity sold,
 * the operation and end times, and a state that can be cancelled. Several read properties are
 * derived. Name and unit number come from the attached Dish, unit name comes from Unit, and the
 * remainder comes from the two quantities. Their setters discard what is assigned, so reading back
 * always reflects the source values.
 */
using EVMETOR.Middleware.Models.BaseData;
using System;
using System.ComponentModel;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 菜之预警实体
    /// </summary>
    [Serializable]
    public class DishWarnModel
    {
        public DishWarnModel()
        {
            // Starts at "1"; IfChState and IfChStateName treat "0" as cancelled and any other
            // value as normal.
            ChState = "1";
            VchSpec = string.Empty;
            // DtUpdate starts at the local time of construction, not null.
            DtUpdate = DateTime.Now;
        }
        public virtual long IntFlowID
        {
            get;
            set;
        }
        public virtual string ChDishno
        {
            get;
            set;
        }
        public virtual decimal NumWarn
        {
            get;
            set;
        }
        public virtual DateTime? DtUpdate
        {
            get;
            set;
        }
        public virtual decimal NumSale
        {
            get;
            set;
        }
        public virtual string VchOperID
        {
            get;
            set;
        }
        [DisplayName("沽清时间")]
        public virtual DateTime DtOperdate
        {
            get;
            set;
        }
        [DisplayName("结束时间")]
        public virtual DateTime DtEnd
        {
            get;
            set;
        }
        public virtual string ChState
        {
            get;
            set;
        }
        public virtual string VchCancel
        {
            get;
            set;
        }
        public virtual DateTime? DtCancel
        {
            get;
            set;
        }
        public virtual string ChTypeflag
        {
            get;
            set;
        }
        public virtual string VchMemo
        {
            get;
            set;
        }

        public virtual int NumAwoke { get; set; }

        public virtual string DishName
        {
            get
            {
                // A null Dish yields an empty string instead of throwing.
                return Dish == null ? "" : Dish.VchDishname; ;
            }
            set { ;}
        }

        public virtual string ChUnitno
        {
            get
            {
                return Dish == null ? "" : Dish.ChUnitno; ;
            }
            set { ;}
        }

        public virtual DishUnitModel Unit { get; set; }

        public virtual string ChUnitName
        {
            get
            {
                return Unit == null ? "" : Unit.UnitName; ;
            }
            set { ;}
        }

        public virtual string VchSpec
        {
            get;
            set;
        }

        public virtual string DishNameAndSpec
        {
            get
            {
                string result = "";
                if (!string.IsNullOrWhiteSpace(DishName))
                {
                    // Name and spec are trimmed and joined with no space, so " Fish " and "Large"
                    // give "Fish(Large)"; with a blank name the result is just "(Large)".
                    result += DishName.Trim();
                }
                if (!string.IsNullOrWhiteSpace(VchSpec))
                {
                    result = result + "(" + VchSpec.Trim() + ")";
                }
                return result;
            }
        }

        public virtual string DishNoAndSpec
        {
            get
            {
                string result = "";
                // Same shape as DishNameAndSpec but keyed on ChDishno, so it needs no Dish to be
                // attached.
                if (!string.IsNullOrWhiteSpace(ChDishno))
                {
                    result += ChDishno.Trim();
                }
                if (!string.IsNullOrWhiteSpace(VchSpec))
                {
                    result = result + "(" + VchSpec.Trim() + ")";
                }
                return result;
            }
        }

        public virtual decimal NumRemainder
        {
            get
            {
                // Plain subtraction with no floor: NumWarn 20 and NumSale 7 give 13, while 5 and 8
                // give -3.
                return (NumWarn - NumSale);
            }
            set { ;}
        }

        public bool IfChState
        {
            get
            {
                // ChState must be non-null here, because Equals is called on it; the constructor
                // sets "1" but the setter allows null.
                return ChState.Equals("0");
            }
            set { ;}
        }
        public string IfChStateName
        {
            get
            {
                return ChState.Equals("0") ? "取消" : "正常";
            }
            set { ;}
        }


        public virtual DishModel Dish { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>做法编号(做法沽清预警)</summary>
        public virtual string ChNo { get; set; }
    }
}
