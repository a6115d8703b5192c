/*
 * Carries one row of cyhq_print_orderdish as a serializable BaseEntity made of seven virtual
 * string auto-properties, with no logic of its own.
 */
using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.BaseData
{
	[Serializable]
	public class PrintOrderDish : BaseEntity
	{
		#region Properties

		public virtual string BranchNo
		{
			get;
			set;
		}

		public virtual string DishNo
		{
			get;
			set;
		}

		public virtual string SubNo
		{
			get;
			set;
		}

		public virtual string SeriesNo
		{
			get;
			set;
		}

		public virtual string TypeNo
		{
			get;
			set;
		}

		/// <summary>
		/// Spec completes the three-part key with BranchNo and DishNo in PrintOrderDishMap.
		/// </summary>
		public virtual string Spec
		{
			get;
			set;
		}

		public virtual string PrintFlag
		{
			get;
			set;
		}

		#endregion Properties
	}
}
