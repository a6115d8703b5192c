/*
 * Describes one extra item attached to a member: a long FlowID, the Item and Memo text, the
 * operator, and nullable timestamps for the operation and the last update.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip
{
	[Serializable]
    /// <summary>
    /// VipMemberOtherModel:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class VipMemberOtherModel
	{
		#region Model
		public virtual long FlowID{ get; set; }
		public virtual string Memberno{ get; set; }
		public virtual string Item{ get; set; }
		public virtual string Memo{ get; set; }
		public virtual string OperID{ get; set; }
		public virtual DateTime? Operdate{ get; set; }
		public virtual DateTime? Lastupdatetime{ get; set; }
		#endregion Model
		
	}
}
