/*
 * Carries one row of cyhq_proceed_cust as a serializable BaseEntity with six virtual
 * auto-properties and no logic, and ProceedCustMap supplies the columns.
 */
using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.BaseData
{
	[Serializable]
	public class ProceedCust : BaseEntity
	{
		#region Properties

		public virtual decimal ComNo
		{
			get;
			set;
		}

		public virtual string CustNo
		{
			get;
			set;
		}

		public virtual string CustName
		{
			get;
			set;
		}

		public virtual string Tel
		{
			get;
			set;
		}

		public virtual string Address
		{
			get;
			set;
		}

		public virtual string Memo
		{
			get;
			set;
		}

		#endregion Properties
	}
}
