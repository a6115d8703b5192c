using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
	/// <summary>
	/// Represents VipMemberPay entity.
	/// </summary>
	[Serializable]
	public class VipMemberPay : BaseEntity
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
		/// Gets or sets the value for Payno property.
		/// </summary>
		public virtual string Payno { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Paymodeno property.
		/// </summary>
		public virtual string Paymodeno { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Amount property.
		/// </summary>
		public virtual decimal? Amount { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Pay property.
		/// </summary>
		public virtual decimal? Pay { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Operid property.
		/// </summary>
		public virtual string Operid { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Operdate property.
		/// </summary>
		public virtual DateTime? Operdate { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Balanceno property.
		/// </summary>
		public virtual string Balanceno { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Branchno property.
		/// </summary>
		public virtual string Branchno { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Upflag property.
		/// </summary>
		public virtual string Upflag { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Checkflow property.
		/// </summary>
		public virtual int? Checkflow { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Payflag property.
		/// </summary>
		public virtual string Payflag { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Memo property.
		/// </summary>
		public virtual string Memo { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Cardno property.
		/// </summary>
		public virtual string Cardno { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Realamount property.
		/// </summary>
		public virtual decimal? Realamount { get; set; }
		
		/// <summary>
		/// Instantiate an instance of VipMemberPay
		/// </summary>
		public VipMemberPay()
		{

		}
	}
}
