/*
 * Carries one dish record as a serializable BaseEntity with no logic: every property is a virtual
 * auto-property, and most names keep a column-style prefix such as Ch, Vch, Num or Dt. Price
 * values are plain decimals, while the deduction, point and date values use nullable types.
 */
using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.BaseData
{
	/// <summary>
	/// Dish catalogue entry (selrofen_bt_dish), mapped by DishMap.
	/// </summary>
	[Serializable]
	public class Dish : BaseEntity
	{
		#region Properties

		public virtual string ChDishno
		{
			get;
			set;
		}

		public virtual string VchSubno
		{
			get;
			set;
		}

		public virtual string VchDishname
		{
			get;
			set;
		}

		public virtual string VchSpell
		{
			get;
			set;
		}

		public virtual string VchEnglish
		{
			get;
			set;
		}

		public virtual string ChSeriesno
		{
			get;
			set;
		}

		public virtual string ChTypeno
		{
			get;
			set;
		}

		public virtual string ChUnitno
		{
			get;
			set;
		}

		public virtual string VchSpec
		{
			get;
			set;
		}

		public virtual string DishSpecsDefault
		{
			get;
			set;
		}

		/// <summary>
		/// NumPrice1, NumMPrice1 and NumOutprice are plain decimal, so an unset value reads as 0
		/// and never as null.
		/// </summary>
		public virtual decimal NumPrice1
		{
			get;
			set;
		}

		public virtual decimal NumMPrice1
		{
			get;
			set;
		}

		public virtual string ChStopflag
		{
			get;
			set;
		}

		public virtual string ChSuitflag
		{
			get;
			set;
		}

		public virtual string ChCurflag
		{
			get;
			set;
		}

		public virtual string ChDiscount
		{
			get;
			set;
		}

		public virtual string ChDownflag
		{
			get;
			set;
		}

		public virtual string VchExplain
		{
			get;
			set;
		}

		public virtual string ChHqflag
		{
			get;
			set;
		}

		public virtual string ChDishflag
		{
			get;
			set;
		}

		public virtual string ChDishtype
		{
			get;
			set;
		}

		public virtual decimal? NumDishDeduct
		{
			get;
			set;
		}

		/// <summary>
		/// Like NumDishDeduct, this is typed decimal? rather than int, despite its Int prefix.
		/// </summary>
		public virtual decimal? IntDishDeduct
		{
			get;
			set;
		}

		public virtual DateTime? DtBuild
		{
			get;
			set;
		}

		public virtual string ChOften
		{
			get;
			set;
		}

		public virtual decimal? NumDishPoint
		{
			get;
			set;
		}

		public virtual string VchDcbCode
		{
			get;
			set;
		}

		public virtual string ChItemflag
		{
			get;
			set;
		}

		public virtual string ChMaterialno
		{
			get;
			set;
		}

		public virtual string ChHalfflag
		{
			get;
			set;
		}

		public virtual decimal NumOutprice
		{
			get;
			set;
		}

		public virtual string ChElectscale
		{
			get;
			set;
		}

		public virtual string ChDownpoint
		{
			get;
			set;
		}

		public virtual string ShelfState
		{
			get;
			set;
		}

		/// <summary>
		/// ch_time1 and ch_time2 hold nullable DateTime values, although the other Ch-prefixed
		/// properties are strings.
		/// </summary>
		public virtual DateTime? ch_time1
		{
			get;
			set;
		}

		public virtual DateTime? ch_time2
		{
			get;
			set;
		}

		public virtual string UploadWCTFlag
		{
			get;
			set;
		}

		/// <summary>
		/// ladu and financial_marking are lower-case, unlike the rest, and a rename here must be
		/// matched wherever they are mapped.
		/// </summary>
		public virtual string ladu
		{
			get;
			set;
		}

		public virtual string financial_marking
		{
			get;
			set;
		}

		#endregion Properties
	}
}
