/*
 * Maps point bands for member types to t_hq_m_type_integral. Each MemberTypeIntegral row gives,
 * for a type code and a sequence number, a start and end of cumulative points plus a deposit ratio
 * and a usage ratio. The identity int_flowID is the only declared key; ch_typeno and int_id are
 * required but are not part of it.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    #region  using

    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    #endregion

    public class MemberTypeIntegralMap : EntityMappingConfiguration<MemberTypeIntegral>
    {
        public MemberTypeIntegralMap()
        {
            Table("t_hq_m_type_integral");
            // The key Flowid is a nullable int, so a newly built entity's Flowid starts as null
            // rather than 0.
            Property(entity => entity.Flowid)
                .HasColumnName("int_flowID").HasMaxLength(4).HasIdentity().HasPrimaryKey();
            // ch_typeno is two characters wide, so member type codes stored here must be at most
            // two characters.
            Property(entity => entity.TypeNo)
                .HasColumnName("ch_typeno").HasRequired().HasMaxLength(2);
            Property(entity => entity.Id)
                .HasColumnName("int_id").HasRequired().HasMaxLength(10);
            // num_begin and num_end bound a band of cumulative points. Both are nullable, so a
            // band can be stored with either bound missing.
            Property(entity => entity.Begin)
                .HasColumnName("num_begin").HasRequired(false).HasMaxLength(9);
            Property(entity => entity.End)
                .HasColumnName("num_end").HasRequired(false).HasMaxLength(9);
            Property(entity => entity.Deposit)
                .HasColumnName("num_deposit").HasRequired(false).HasMaxLength(9);
            Property(entity => entity.Operid)
                .HasColumnName("vch_operid").HasRequired(false).HasMaxLength(6);
            Property(entity => entity.Operdate)
                .HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8);
            // num_rate is a second ratio beside num_deposit. Both are nullable decimals, so an
            // unset ratio is null rather than 0.
            Property(entity => entity.Rate)
                .HasColumnName("num_rate").HasRequired(false).HasMaxLength(9);
            }
        }

    [Serializable]
    public class MemberTypeIntegral : BaseEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int? Flowid { get; set; }

        /// <summary>
        /// 会员类型编号
        /// </summary>
        public virtual string TypeNo { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 开始累计积分
        /// </summary>
        public virtual decimal? Begin { get; set; }

        /// <summary>
        /// 结束累计积分
        /// </summary>
        public virtual decimal? End { get; set; }

        /// <summary>
        /// 储值积分比例
        /// </summary>
        public virtual decimal? Deposit { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 使用积分比例
        /// </summary>
        public virtual decimal? Rate { get; set; }
    }
}
