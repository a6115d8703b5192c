/*
 * Describes one member record as a flat set of virtual, settable properties with no behaviour of
 * its own. Dates and most numbers are nullable, so an absent value stays null.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip.MemberHang
{
    [Serializable]
    /// <summary>
    /// MemberHangModel:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class MemberHangModel
	{
		#region Model
		public virtual string Memberno{ get; set; }
		public virtual string Member{ get; set; }
		public virtual string Group{ get; set; }
		public virtual string Groupaddr{ get; set; }
		public virtual string Typeno{ get; set; }
		public virtual string No{ get; set; }
		public virtual string NoM{ get; set; }
		/// <summary>
		/// NoLimit is a plain decimal, so a new instance or a source with no value gives 0, not
		/// null. Compare the nullable Limit below.
		/// </summary>
		public virtual decimal NoLimit{ get; set; }
		public virtual string Id{ get; set; }
		public virtual DateTime? Birthday{ get; set; }
		public virtual string Tel{ get; set; }
		public virtual string Handtel{ get; set; }
		public virtual string Address{ get; set; }
		public virtual DateTime? dt_Limit{ get; set; }
		public virtual string State{ get; set; }
		public virtual decimal? Limit{ get; set; }
		public virtual string Cardflag{ get; set; }
		public virtual string Cardno{ get; set; }
		public virtual string Password{ get; set; }
		public virtual string OperID{ get; set; }
		/// <summary>
		/// Operdate and Sendtime are nullable timestamps and stay null until set.
		/// </summary>
		public virtual DateTime? Operdate{ get; set; }
		public virtual int? Basedata{ get; set; }
		public virtual DateTime? Sendtime{ get; set; }
		public virtual string Sex{ get; set; }
		public virtual string BthFlag{ get; set; }
		public virtual string Linking{ get; set; }
		public virtual string Memo1{ get; set; }
		public virtual string Memo2{ get; set; }
		public virtual string Memo3{ get; set; }
		public virtual string Kind{ get; set; }

        public virtual string ch_Member { get; set; }
		#endregion Model
		
	}
}
