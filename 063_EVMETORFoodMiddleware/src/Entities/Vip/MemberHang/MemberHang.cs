using System;
using System.Data.Common;
using System.Dynamic;
using System.Security.Cryptography;
using System.Linq.Expressions;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Vip.MemberHang
{
	/// <summary>
	/// 实体类MemberHang ，表t_m_member_hang
	/// </summary>
	[Serializable]
	public class MemberHang : BaseEntity
	{
		/// <summary>
		/// 描述:会员编号
		/// 空值:False
		/// 主键:True
		/// </summary>
		public virtual string MemberNo
		{
			// Member number is the key of the credit member record.
			get;
			set;
		}
		/// <summary>
		/// 描述:会员姓名
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string MemberName
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:单位名称
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string GroupName
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:单位地址
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string GroupAddress
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:会员类型
		/// 空值:False
		/// 主键:False
		/// </summary>
		public virtual string TypeNo
		{
			// Member type is marked as not nullable.
			get;
			set;
		}
		/// <summary>
		/// 描述:凭证编号
		/// 空值:False
		/// 主键:False
		/// </summary>
		public virtual string No
		{
			// The voucher number is marked as not nullable.
			get;
			set;
		}
		/// <summary>
		/// 描述:签名
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Nom
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:限额
		/// 空值:False
		/// 主键:False
		/// </summary>
		public virtual decimal NoLimit
		{
			// The limit is a non-nullable decimal, so a new instance starts at 0 rather than null.
			get;
			set;
		}
		/// <summary>
		/// 描述:证件号
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Id
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:生日
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual DateTime? Birthday
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:办公电话
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Tel
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:手机号码
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string HandTel
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:住址
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Address
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:有效期限
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual DateTime? DateLimit
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:状态1正常0挂失
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string State
		{
			// State is text where 1 means normal and 0 means reported lost.
			get;
			set;
		}
		/// <summary>
		/// 描述:客户号额度
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual decimal? NumLimit
		{
			// The customer credit amount is nullable, unlike NoLimit.
			get;
			set;
		}
		/// <summary>
		/// 描述:
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string CardFlag
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:消费密码
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string CardNo
		{
			// CardNo is described as the spending password, not a card number, so do not treat it
			// as a card id.
			get;
			set;
		}
		/// <summary>
		/// 描述:用户密码
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Password
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:操作员编号
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string OperId
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:操作日期
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual DateTime? OperDate
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:上传操作员
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual int? BaseData
		{
			// BaseData is an integer described as the uploading operator.
			get;
			set;
		}
		/// <summary>
		/// 描述:发放时间
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual DateTime? SendTime
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Sex
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Flag
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Linking
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:备用
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Memo1
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:备用2  授信额度为SXED  授信卡:SXK  可授信额度 S_SXED
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Memo2
		{
			// Memo2 carries tagged credit data: SXED for the credit limit, SXK for a credit card
			// and S_SXED for the available credit.
			get;
			set;
		}
		/// <summary>
		/// 描述:备用
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Memo3
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:会员种类
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string Kind
		{
			get;
			set;
		}
		/// <summary>
		/// 描述:会员是否正常挂账
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string IsMember
		{
			// IsMember is text marking whether the member may charge normally.
			get;
			set;
		}
		/// <summary>
		/// 描述:拼音
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string spell
		{
			// spell and group_spell keep lower-case names, unlike the other properties.
			get;
			set;
		}
		/// <summary>
		/// 描述:单位拼音
		/// 空值:True
		/// 主键:False
		/// </summary>
		public virtual string group_spell
		{
			get;
			set;
		}
		/// <summary>
		/// 初始化MemberHang类的新实例
		/// </summary>
		public MemberHang()
		{
		}
	}
}
