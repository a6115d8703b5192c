/*
 * Holds one employee record (SysEmp) and maps it onto the selrofen_sys_emp table (SysEmpMap). Most
 * fields are strings. The flag fields each hold a single Y or N, as their docs state, and their
 * columns are capped at one character. Birthday, Operdate and TogoRate are nullable value types,
 * so a row may leave them empty. The map's constructor names the table, registers every property
 * with its column name and limits, and ends with one parameterless AddToEntityMapping call.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// The attribute marks instances for .NET serialization. Every property is virtual, as is the
    /// case in the SysCompany entity's class.
    /// </summary>
    [Serializable]
    public class SysEmp : BaseEntity
    {

        /// <summary>
        /// 职员编码
        /// </summary>
        public virtual string Empno { get; set; }

        /// <summary>
        /// 职员名字
        /// </summary>
        public virtual string Empname { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        public virtual string Deptno { get; set; }

        /// <summary>
        /// 职位
        /// </summary>
        public virtual string Duty { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public virtual string Tel { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public virtual string Sex { get; set; }

        /// <summary>
        /// 出生日期
        /// </summary>
        public virtual DateTime? Birthday { get; set; }

        /// <summary>
        /// 身份证编号
        /// </summary>
        public virtual string Id { get; set; }

        /// <summary>
        /// 住址
        /// </summary>
        public virtual string Address { get; set; }

        /// <summary>
        /// 身份证地址
        /// </summary>
        public virtual string Idaddress { get; set; }

        /// <summary>
        /// 电子邮件
        /// </summary>
        public virtual string Email { get; set; }

        /// <summary>
        /// 员工状态(D:在职，O：停用)
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 最后更新员工编号
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 最后更新日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 是否服务员(Y/N)
        /// </summary>
        public virtual string Waiterflag { get; set; }

        /// <summary>
        /// 是否销售员(Y/N)
        /// </summary>
        public virtual string Saleflag { get; set; }

        /// <summary>
        /// 是否外卖员(Y/N)
        /// </summary>
        public virtual string Outflag { get; set; }

        /// <summary>
        /// 是否市场人员(Y/N)
        /// </summary>
        public virtual string Markflag { get; set; }

        /// <summary>
        /// 是否营业员(Y/N)
        /// </summary>
        public virtual string Operflag { get; set; }

        /// <summary>
        /// 手提电话
        /// </summary>
        public virtual string Handtel { get; set; }

        /// <summary>
        /// 是否库房人(Y/N)
        /// </summary>
        public virtual string Storeflag { get; set; }

        /// <summary>
        /// 是否采购员(Y/N)
        /// </summary>
        public virtual string Stockflag { get; set; }

        /// <summary>
        /// 外卖倍率
        /// </summary>
        public virtual int? TogoRate { get; set; }

        /// <summary>
        /// Ｙ有此权限,Ｎ无此权限
        /// </summary>
        public virtual string SettlerFlag { get; set; }


    }

    /// <summary>
    /// Maps SysEmp onto selrofen_sys_emp; the property order follows the order of the class members.
    /// </summary>
    public class SysEmpMap : EntityMappingConfiguration<SysEmp>
    {
        /// <summary>
        /// The whole map is built here, in the same order as the properties are declared in SysEmp.
        /// </summary>
        public SysEmpMap()
        {
            // The table is named before any column is registered.
            Table("selrofen_sys_emp");
            // The employee code is the key column, so it gets no required flag or length limit.
            this.Property(entity => entity.Empno).HasColumnName("vch_empno").HasPrimaryKey().AddToEntityMapping();
            // The name column allows at most 20 characters, while the class property itself has no
            // such limit.
            this.Property(entity => entity.Empname).HasColumnName("vch_empname").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Duty).HasColumnName("vch_duty").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.Tel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            // Sex is stored in up to 2 characters, not the single character used by the flag
            // columns.
            this.Property(entity => entity.Sex).HasColumnName("ch_sex").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // Birthday, Operdate and TogoRate are the only non-string columns. They use the
            // parameterless HasRequired() and no length, while the string columns pass false and a
            // length.
            this.Property(entity => entity.Birthday).HasColumnName("dt_birthday").HasRequired().AddToEntityMapping();
            // Id holds the identity card number, up to 20 characters. It is a plain column, not
            // the key; the key is Empno.
            this.Property(entity => entity.Id).HasColumnName("vch_id").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Address).HasColumnName("vch_address").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            this.Property(entity => entity.Idaddress).HasColumnName("vch_idaddress").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            this.Property(entity => entity.Email).HasColumnName("vch_email").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            // State takes a single character, D for active or O for disabled, as described on the
            // property.
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            // OperID stores the code of the employee who last updated the record, so it is limited
            // to 6 characters.
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired().AddToEntityMapping();
            // Each of the role flags from here to Stockflag is a one-character column holding Y or
            // N.
            this.Property(entity => entity.Waiterflag).HasColumnName("ch_waiterflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Saleflag).HasColumnName("ch_saleflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Outflag).HasColumnName("ch_outflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Markflag).HasColumnName("ch_markflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Operflag).HasColumnName("ch_operflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Handtel).HasColumnName("vch_handtel").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Storeflag).HasColumnName("ch_storeflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Stockflag).HasColumnName("ch_stockflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // TogoRate is a nullable int, so the column may be left empty.
            this.Property(entity => entity.TogoRate).HasColumnName("int_togo_rate").HasRequired().AddToEntityMapping();
            // SettlerFlag is Y when the employee holds the permission and N when not, in one
            // character.
            this.Property(entity => entity.SettlerFlag).HasColumnName("ch_settlerflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            // This call follows the last column registration.
            AddToEntityMapping();
        }
    }
}
