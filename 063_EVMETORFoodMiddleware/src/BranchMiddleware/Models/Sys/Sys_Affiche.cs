using System;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys
{
	/// <summary>
	/// SysAffiche 的摘要说明。
	/// </summary>
	[Serializable]
	public class Sys_Affiche
	{

		/// <summary>
		///编号
		/// </summary>
		public virtual string ch_no
		{
			get;
			set;
		}
		/// <summary>
		///公告标题
		/// </summary>
		public virtual string vch_title
		{
			get;
			set;
		}
		/// <summary>
		///公告内容
		/// </summary>
		public virtual string vch_memo
		{
			get;
			set;
		}
		/// <summary>
		///发布日期
		/// </summary>
		public virtual DateTime dt_operdate
		{
			// Non-nullable, so an unset date reads DateTime.MinValue.
			get;
			set;
		}
		/// <summary>
		///发布人
		/// </summary>
		public virtual string vch_operid
		{
			get;
			set;
		}
		/// <summary>
		///发布范围（门店编号，“企”为企业，“区”为区域，”全“为全部）
		/// </summary>
		public virtual string vch_addressee
		{
			// Holds a branch number, or "企" for the whole company, "区" for a region, or "全" for
			// everyone.
			get;
			set;
		}
		/// <summary>
		///传输标志
		/// </summary>
		public virtual string ch_transflag
		{
			get;
			set;
		}
		/// <summary>
		/// 发布人
		/// </summary>
		public virtual string vch_operator
		{
			get;
			set;
		}

        /// <summary>
        /// 接受状态
        /// </summary>
        public virtual string openoper{get;set;}

        /// <summary>
        /// 接受时间
        /// </summary>
        public virtual DateTime opentime { get; set; }




		public Sys_Affiche()
		{
		}
	}
}
