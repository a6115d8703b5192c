/*
 * Stores store hang-in (挂账) records in table t_m_member_branch_hangin. MemberBranchHanginMap ties
 * each MemberBranchHangin property to a column through a lambda. A property rename therefore
 * carries into the map, but each column string must still match the table by hand. Branchno and
 * Amount are the required columns, and Amount is a non-nullable decimal, so an unset amount holds
 * 0 rather than null.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;
    public class MemberBranchHanginMap : EntityMappingConfiguration<MemberBranchHangin>
    {
        public MemberBranchHanginMap()
        {
            Table("t_m_member_branch_hangin");
            // The identity flow number is the only key column in this table.
            Property(entity => entity.Flowid)
                .HasColumnName("int_flowID").HasIdentity().HasMaxLength(4).HasPrimaryKey();

            Property(entity => entity.Branchno)
                .HasColumnName("ch_branchno").HasRequired().HasMaxLength(4)
                ;

            // num_amount is declared 9 wide and backs a non-nullable decimal, so an Amount that
            // was never assigned is 0 rather than missing.
            Property(entity => entity.Amount)
                .HasColumnName("num_amount").HasRequired().HasMaxLength(9)
                ;

            Property(entity => entity.Hang)
                .HasColumnName("vch_hang").HasRequired(false).HasMaxLength(20)
                ;

            Property(entity => entity.Memo)
                .HasColumnName("vch_memo").HasRequired(false).HasMaxLength(100)
                ;

            Property(entity => entity.Operid)
                .HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6)
                ;

            // dt_operdate is optional and maps to a nullable DateTime, so a record with no
            // operation date stays null instead of DateTime.MinValue.
            Property(entity => entity.Operdate)
                .HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8)
                ;
        }
    }

    /// <summary>
    /// 门店挂账
    /// </summary>
    [Serializable]
    public class MemberBranchHangin : BaseEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int Flowid { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        /// 挂账金额
        /// </summary>
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// 挂账标志
        /// </summary>
        public virtual string Hang { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
    }
}
