/*
 * Describes one member log entry: a long FlowID, Matter and Memo text, the operator and date, and
 * a Branchno.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip
{
	[Serializable]
	/// <summary>
	/// VipMemberLogModel:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class VipMemberLogModel
	{
		#region Model
		public virtual long FlowID{ get; set; }
		public virtual string Memberno{ get; set; }
		public virtual string Matter{ get; set; }
		public virtual string Memo{ get; set; }
		public virtual string OperID{ get; set; }
		public virtual DateTime? Operdate{ get; set; }
        /// <summary>
        /// Branchno is virtual, while OperName and BranchName below are not, so a subclass cannot
        /// override those two names.
        /// </summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public string OperName { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }
		#endregion Model
		
	}
}
