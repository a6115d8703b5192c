/*
 * Describes one dish line as a serializable record of flow id, bill, table, quantities, prices and
 * string flags. A linked Dish supplies the displayed name. ChDishName has no storage of its own
 * and ignores writes. DishNameAndSpec builds a display label from that name and the specification.
 */
using System;

namespace EVMETOR.Mobile.Common.ServiceModel
{
	[Serializable]
	public class DCBDish
	{
		public virtual long IntFlowID { get; set; }
		public virtual string ChBillno { get; set; }
		public virtual string ChTableno { get; set; }
		public virtual int IntId { get; set; }
		public virtual string ChDishno { get; set; }
		public virtual string VchSpec { get; set; }
		public virtual decimal NumNum { get; set; }
		public virtual decimal NumBack { get; set; }
		public virtual decimal NumPrice { get; set; }
		public virtual decimal NumPriceOrg { get; set; }
		public virtual decimal NumPriceAdd { get; set; }
		/// <summary>
		/// Nullable, like ParentFlowid, IntSuititem, DtOrderdate and NumPriceOrg1, so having no
		/// value is distinct from zero.
		/// </summary>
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
		public virtual DateTime? DtOrderdate { get; set; }
		public virtual string VchChktext { get; set; }
		public virtual decimal NumAmount { get; set; }
		public virtual string ChSpecialflagM { get; set; }
		public virtual string ChMcountflag { get; set; }
		public virtual decimal NumMcount { get; set; }
		public virtual string ChAllowanceflag { get; set; }
		public virtual string ChAllowanceno { get; set; }
		public virtual decimal NumAllowance { get; set; }
		public virtual int IntOldid { get; set; }
		public virtual decimal NumChangamt { get; set; }
		public virtual decimal? NumPriceOrg1 { get; set; }
		public virtual string ChPageflag { get; set; }
		public virtual string PosNo { get; set; }
		public virtual string vch_reason { get; set; }
		public virtual string ChKitchenPrintFlag { get; set; }
		public virtual bool IsNew { get; set; }
		public virtual string VchDishName { get; set; }
		public virtual string ChUnitno { get; set; }
		public virtual string ChDiscount { get; set; }
		public virtual string ChCurflag { get; set; }
		/// <summary>
		/// 菜类型编号
		/// </summary>
		public virtual string ChTypeNo { get; set; }

		/// <summary>
		/// 菜名
		/// </summary>
		public virtual string ChDishName
		{
            // Returns the linked Dish's name, or an empty string when no Dish is attached.
            get
            {
                if (Dish != null)
                {
                    return Dish.VchDishname;
                }
                return "";
            }
			// Assignments are discarded, so the name only changes through Dish.VchDishname.
			set
			{


			}
		}

        public string DishNameAndSpec
        {
            get
            {
                // Only a null or empty VchSpec omits the brackets. A spec of spaces gives an empty
                // pair, as in "Rice()".
                if (string.IsNullOrEmpty(this.VchSpec))
                {
                    return this.ChDishName.Trim();
                }
                else
                {
                    // Both parts are trimmed, so name " Rice " and spec " Large" give
                    // "Rice(Large)". With no Dish the result is "(Large)".
                    return this.ChDishName.Trim() + "(" + this.VchSpec.Trim() + ")";
                }
            }
        }

        /// <summary>
        /// Not virtual, unlike the mapped members, and the only source of ChDishName.
        /// </summary>
        public Dish Dish { get; set; }
	}
}
