using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
	/// <summary>
	/// Represents VipMember entity.
	/// </summary>
	[Serializable]
	public class VipMember : BaseEntity
	{
		/// <summary>
		/// Gets or sets the value for Memberno property.
		/// </summary>
		public virtual string Memberno { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Member property.
		/// </summary>
		public virtual string Member { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Typeno property.
		/// </summary>
		public virtual string Typeno { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Id property.
		/// </summary>
		public virtual string Id { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Birthday property.
		/// </summary>
		public virtual DateTime? Birthday { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Tel property.
		/// </summary>
		public virtual string Tel { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Handtel property.
		/// </summary>
		public virtual string Handtel { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Address property.
		/// </summary>
		public virtual string Address { get; set; }
		
		/// <summary>
		/// Gets or sets the value for dt_Limit property.
		/// </summary>
		public virtual DateTime? dt_Limit { get; set; }
		
		/// <summary>
		/// Gets or sets the value for State property.
		/// </summary>
		public virtual string State { get; set; }
		
		/// <summary>
		/// Gets or sets the value for num_Limit property.
		/// </summary>
		public virtual decimal? num_Limit { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Cardflag property.
		/// </summary>
		public virtual string Cardflag { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Cardno property.
		/// </summary>
		public virtual string Cardno { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Password property.
		/// </summary>
		public virtual string Password { get; set; }
		
		/// <summary>
		/// Gets or sets the value for OperID property.
		/// </summary>
		public virtual string OperID { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Operdate property.
		/// </summary>
		public virtual DateTime? Operdate { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Lastupdatetime property.
		/// </summary>
		public virtual DateTime? Lastupdatetime { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Basedata property.
		/// </summary>
		public virtual int? Basedata { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Sendtime property.
		/// </summary>
		public virtual DateTime? Sendtime { get; set; }
		
		/// <summary>
		/// Gets or sets the value for SendBranchno property.
		/// </summary>
		public virtual string SendBranchno { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Upflag property.
		/// </summary>
		public virtual string Upflag { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Sex property.
		/// </summary>
		public virtual string Sex { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Flag property.
		/// </summary>
		public virtual string Flag { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Build property.
		/// </summary>
		public virtual DateTime? Build { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Guestid property.
		/// </summary>
		public virtual string Guestid { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Liking property.
		/// </summary>
		public virtual string Liking { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Memo1 property.
		/// </summary>
		public virtual string Memo1 { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Memo2 property.
		/// </summary>
		public virtual string Memo2 { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Memo3 property.
		/// </summary>
		public virtual string Memo3 { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Kind property.
		/// </summary>
		public virtual string Kind { get; set; }
		
		/// <summary>
		/// Gets or sets the value for Email property.
		/// </summary>
		public virtual string Email { get; set; }
		
		/// <summary>
		/// Gets or sets the value for MarkId property.
		/// </summary>
		public virtual string MarkId { get; set; }
		
		/// <summary>
		/// Gets or sets the value for wx_openid property.
		/// </summary>
		public virtual string wx_openid { get; set; }
		
		/// <summary>
		/// Gets or sets the value for wx_sub_openid property.
		/// </summary>
		public virtual string wx_sub_openid { get; set; }
		
		/// <summary>
		/// Instantiate an instance of VipMember
		/// </summary>
		public VipMember()
		{

		}
	}
}
