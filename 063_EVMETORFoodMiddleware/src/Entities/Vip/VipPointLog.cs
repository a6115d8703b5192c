using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
	/// <summary>
	/// Represents VipPointLog entity.
	/// </summary>
	[Serializable]
	public class VipPointLog : BaseEntity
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
		/// Gets or sets the value for Type property.
		/// </summary>
		public virtual string Type { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Payno property.
		/// </summary>
		public virtual string Payno { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Point property.
		/// </summary>
		public virtual decimal? Point { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Memo property.
		/// </summary>
		public virtual string Memo { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Operid property.
		/// </summary>
		public virtual string Operid { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Operdate property.
		/// </summary>
		public virtual DateTime? Operdate { get; set; }
		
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
		/// Gets or sets the value for Amt property.
		/// </summary>
		public virtual decimal? Amt { get; set; }
		
		/// <summary>
		/// Instantiate an instance of VipPointLog
		/// </summary>
		public VipPointLog()
		{

		}
	}
}
