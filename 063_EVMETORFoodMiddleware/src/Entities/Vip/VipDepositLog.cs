using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
	/// <summary>
	/// Represents VipDepositLog entity.
	/// </summary>
	[Serializable]
	public class VipDepositLog : BaseEntity
	{
		/// <summary>
		/// Gets or sets the value for Flowid property.
		/// </summary>
		public virtual int Flowid { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Memberno property.
		/// </summary>
		public virtual string Memberno { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Deposit property.
		/// </summary>
		public virtual decimal? Deposit { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Realamount property.
		/// </summary>
		public virtual decimal? Realamount { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Depositmode property.
		/// </summary>
		public virtual string Depositmode { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Paymode property.
		/// </summary>
		public virtual string Paymode { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Operid property.
		/// </summary>
		public virtual string Operid { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Operdate property.
		/// </summary>
		public virtual DateTime? Operdate { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Memo property.
		/// </summary>
		public virtual string Memo { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Branchno property.
		/// </summary>
		public virtual string Branchno { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Upflag property.
		/// </summary>
		public virtual string Upflag { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Cardno property.
		/// </summary>
		public virtual string Cardno { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Unflowid property.
		/// </summary>
		public virtual int? Unflowid { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Baseflag property.
		/// </summary>
		public virtual string Baseflag { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Computer property.
		/// </summary>
		public virtual string Computer { get; set; }
		
		/// <summary>
		/// Instantiate an instance of VipDepositLog
		/// </summary>
		public VipDepositLog()
		{

		}
	}
}
