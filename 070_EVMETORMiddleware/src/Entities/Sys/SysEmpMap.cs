/*
 * Describes an employee as SysEmp and binds it through SysEmpMap to the selrofen_sys_emp table.
 * The map's constructor is the only code with behaviour. It names the table first, then chains one
 * configuration per property, marks Empno as the key and marks every other column as not required.
 * Text columns carry a length limit. The two dates and TogoRate have none.
 */
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Middleware.Entities.Sys
{
    /// <summary>
    /// An instance holds one employee row. Reference properties start as null and the nullable
    /// value types start with no value, so nothing here supplies a default.
    /// </summary>
    [Serializable]
    public class SysEmp:BaseEntity
	{
		/// <summary>
		/// 员工编号
		/// </summary>
        public virtual string Empno { get; set; }
		/// <summary>
		/// 姓名
		/// </summary>
        public virtual string Empname { get; set; }
		/// <summary>
		/// 部门编号
		/// </summary>
        public virtual string Deptno { get; set; }
		/// <summary>
		/// 岗位
		/// </summary>
        public virtual string Duty { get; set; }
		/// <summary>
		/// TEL
		/// </summary>
        public virtual string Tel { get; set; }
		/// <summary>
		/// 性别
		/// </summary>
        public virtual string Sex { get; set; }
		/// <summary>
		/// 生日
		/// </summary>
        public virtual DateTime? Birthday { get; set; }
		/// <summary>
		/// 身份证
		/// </summary>
        public virtual string Id { get; set; }
		/// <summary>
		/// 联系地址
		/// </summary>
        public virtual string Address { get; set; }
		/// <summary>
		/// 身份证地址
		/// </summary>
        public virtual string Idaddress { get; set; }
		/// <summary>
		/// Email
		/// </summary>
        public virtual string Email { get; set; }
		/// <summary>
		/// 职位状态
		/// </summary>
        public virtual string State { get; set; }
		/// <summary>
		/// 备注
		/// </summary>
        public virtual string Memo { get; set; }
		/// <summary>
		/// 操作员
		/// </summary>
        public virtual string OperID { get; set; }
		/// <summary>
		/// 日期
		/// </summary>
        public virtual DateTime? Operdate { get; set; }
		/// <summary>
		/// 服务员
		/// </summary>
        public virtual string Waiterflag { get; set; }
		/// <summary>
		/// 业务员
		/// </summary>
        public virtual string Saleflag { get; set; }
		/// <summary>
		/// 外勤
		/// </summary>
        public virtual string Outflag { get; set; }
		/// <summary>
		/// 门卫
		/// </summary>
        public virtual string Markflag { get; set; }
		/// <summary>
		/// 操作员
		/// </summary>
        public virtual string Operflag { get; set; }
		/// <summary>
		/// HandTel
		/// </summary>
        public virtual string Handtel { get; set; }
		/// <summary>
		/// 管理员flag
		/// </summary>
        public virtual string Storeflag { get; set; }
		/// <summary>
		/// 审核员flag
		/// </summary>
        public virtual string Stockflag { get; set; }
		/// <summary>
		/// 打包半成比例
		/// </summary>
        public virtual int? TogoRate { get; set; }
		/// <summary>
		/// 押金账户往来标志 0 默认往来 1 不往客房账单上挂账
		/// </summary>
        public virtual string SettlerFlag { get; set; }
    }

    /// <summary>
    /// 员工表映射
    /// </summary>
    public class SysEmpMap : EntityMappingConfiguration<SysEmp>
    {
        /// <summary>
        /// Builds the mapping in one pass: the table name, then one chained call per property, then
        /// a final AddToEntityMapping for the map itself.
        /// </summary>
        public SysEmpMap()
        {
            // The entity maps to the selrofen_sys_emp table, and every property below reads and writes
            // the column named here, so renaming a column means changing its string as well.
            this.Table("selrofen_sys_emp");
            // Empno is the key column vch_empno and, unlike every other property, gets no
            // HasRequired(false) or length limit. Id further down is an ordinary column, not the
            // key.
            this.Property(entity => entity.Empno).HasColumnName("vch_empno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Empname).HasRequired(false).HasMaxLength(20).HasColumnName("vch_empname").AddToEntityMapping();
            // Deptno and Sex (the ch_ columns here) allow only two characters, so a code such as
            // "01" fits but a three-character value exceeds the stated limit.
            this.Property(entity => entity.Deptno).HasRequired(false).HasMaxLength(2).HasColumnName("ch_deptno").AddToEntityMapping();
            this.Property(entity => entity.Duty).HasRequired(false).HasMaxLength(12).HasColumnName("vch_duty").AddToEntityMapping();
            // Contact fields keep separate limits: Tel 30, Handtel 20, Email 40, and Address and
            // Idaddress 60 each.
            this.Property(entity => entity.Tel).HasRequired(false).HasMaxLength(30).HasColumnName("vch_tel").AddToEntityMapping();
            this.Property(entity => entity.Sex).HasRequired(false).HasMaxLength(2).HasColumnName("ch_sex").AddToEntityMapping();
            // Date columns take no length. Birthday is DateTime?, so an unknown birthday stays
            // null rather than becoming a default date.
            this.Property(entity => entity.Birthday).HasRequired(false).HasColumnName("dt_birthday").AddToEntityMapping();
            this.Property(entity => entity.Id).HasRequired(false).HasMaxLength(20).HasColumnName("vch_id").AddToEntityMapping();
            this.Property(entity => entity.Address).HasRequired(false).HasMaxLength(60).HasColumnName("vch_address").AddToEntityMapping();
            this.Property(entity => entity.Idaddress).HasRequired(false).HasMaxLength(60).HasColumnName("vch_idaddress").AddToEntityMapping();
            this.Property(entity => entity.Email).HasRequired(false).HasMaxLength(40).HasColumnName("vch_email").AddToEntityMapping();
            // State and the flag columns below are one-character strings rather than booleans, so
            // each holds a single-character code.
            this.Property(entity => entity.State).HasRequired(false).HasMaxLength(1).HasColumnName("ch_state").AddToEntityMapping();
            this.Property(entity => entity.Memo).HasRequired(false).HasMaxLength(60).HasColumnName("vch_memo").AddToEntityMapping();
            this.Property(entity => entity.OperID).HasRequired(false).HasMaxLength(6).HasColumnName("vch_operID").AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasRequired(false).HasColumnName("dt_operdate").AddToEntityMapping();
            this.Property(entity => entity.Waiterflag).HasRequired(false).HasMaxLength(1).HasColumnName("ch_waiterflag").AddToEntityMapping();
            this.Property(entity => entity.Saleflag).HasRequired(false).HasMaxLength(1).HasColumnName("ch_saleflag").AddToEntityMapping();
            this.Property(entity => entity.Outflag).HasRequired(false).HasMaxLength(1).HasColumnName("ch_outflag").AddToEntityMapping();
            this.Property(entity => entity.Markflag).HasRequired(false).HasMaxLength(1).HasColumnName("ch_markflag").AddToEntityMapping();
            this.Property(entity => entity.Operflag).HasRequired(false).HasMaxLength(1).HasColumnName("ch_operflag").AddToEntityMapping();
            this.Property(entity => entity.Handtel).HasRequired(false).HasMaxLength(20).HasColumnName("vch_handtel").AddToEntityMapping();
            this.Property(entity => entity.Storeflag).HasRequired(false).HasMaxLength(1).HasColumnName("ch_storeflag").AddToEntityMapping();
            this.Property(entity => entity.Stockflag).HasRequired(false).HasMaxLength(1).HasColumnName("ch_stockflag").AddToEntityMapping();
            // TogoRate is an int? stored in int_togo_rate, so the C# side can tell a missing rate
            // (null) apart from 0.
            this.Property(entity => entity.TogoRate).HasRequired(false).HasColumnName("int_togo_rate").AddToEntityMapping();
            this.Property(entity => entity.SettlerFlag).HasRequired(false).HasMaxLength(1).HasColumnName("ch_settlerflag").AddToEntityMapping();
            // After all the property lines, the map adds itself with the same AddToEntityMapping
            // call that ends each property chain.
            this.AddToEntityMapping();
        }
    }
}
