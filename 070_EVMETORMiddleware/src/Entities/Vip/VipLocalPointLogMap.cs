/*
 * Maps the VipLocalPointLog entity onto table t_mhq_point, with one column per property, through
 * chained builder calls made in the constructor. Each chain names the column and says whether a
 * value is required. For text columns it also sets a maximum length, and every chain then ends
 * with AddToEntityMapping. After the last property, the constructor calls AddToEntityMapping on
 * the configuration itself.
 */
using System;
using Castle.DynamicProxy;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    public class VipLocalPointLogMap : EntityMappingConfiguration<VipLocalPointLog>
    {
        /// <summary>
        /// 会员本地积分日志 映射配置类
        /// </summary>
        public VipLocalPointLogMap()
        {
            //表名
            this.Table("t_mhq_point");

            //主键 & 标识列
            this.Property(entity => entity.FlowID)
                .HasColumnName("int_flowID")
                .HasIdentity()
                .HasPrimaryKey()
                .AddToEntityMapping();

            // Memberno and Type are the only properties here marked required. Memberno allows up
            // to 20 characters, so a 21-character member number exceeds the declared length.
            this.Property(entity => entity.Memberno)
                .HasColumnName("vch_memberno")
                .HasRequired(true)
                .HasMaxLength(20)
                .AddToEntityMapping();

            this.Property(entity => entity.Type)
            .HasColumnName("ch_type")
            .HasRequired(true)
            .HasMaxLength(1)
            .AddToEntityMapping();

            this.Property(entity => entity.Payno)
            .HasColumnName("ch_payno")
            .HasRequired(false)
            .HasMaxLength(15)
            .AddToEntityMapping();

            // Point, like Operdate, RemainAmt and RemainPoint, is optional and gets no
            // HasMaxLength call.
            this.Property(entity => entity.Point)
            .HasColumnName("num_point")
            .HasRequired(false)
            .AddToEntityMapping();

            this.Property(entity => entity.Memo)
            .HasColumnName("vch_memo")
            .HasRequired(false)
            .HasMaxLength(50)
            .AddToEntityMapping();

            this.Property(entity => entity.OperID)
            .HasColumnName("vch_operID")
            .HasRequired(false)
            .HasMaxLength(6)
            .AddToEntityMapping();

            this.Property(entity => entity.Operdate)
            .HasColumnName("dt_operdate")
            .HasRequired(false)
            .AddToEntityMapping();

            this.Property(entity => entity.Branchno)
            .HasColumnName("ch_branchno")
            .HasRequired(false)
            .HasMaxLength(4)
            .AddToEntityMapping();

            this.Property(entity => entity.Upflag)
            .HasColumnName("ch_upflag")
            .HasRequired(false)
            .HasMaxLength(1)
            .AddToEntityMapping();

            // Cardno allows 25 characters here, which is wider than the 20 allowed for vch_cardno
            // in VipMemberMap.
            this.Property(entity => entity.Cardno)
            .HasColumnName("vch_cardno")
            .HasRequired(false)
            .HasMaxLength(25)
            .AddToEntityMapping();

            this.Property(entity => entity.RemainAmt)
            .HasColumnName("num_remainamt")
            .HasRequired(false)
            .AddToEntityMapping();

            this.Property(entity => entity.RemainPoint)
            .HasColumnName("num_remainpoint")
            .HasRequired(false)
            .AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
