/*
 * Defines the member payment record and its mapping onto t_hq_m_pay. VipMemberPay carries the
 * member and card numbers, the amount and pay values, operator, branch and balance number, and
 * one-character flags. VipMemberPayMap binds each of these to a column, every one of them besides
 * the key marked required, and ends with base.AddToEntityMapping. Several payment rows can share a
 * Memberno, since only FlowID is the key.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    /// <summary>
    ///  缴费记录表
    /// </summary>
    [Serializable]
    public class VipMemberPay : BaseEntity
    {
        /// <summary>
        /// Key column int_flowID; the map gives it HasPrimaryKey only, without the HasIdentity used
        /// for FlowID in VipMemberLog and VipMemberOther.
        /// </summary>
        public virtual long FlowID { get; set; }

        public virtual string Memberno { get; set; }

        public virtual string Payno { get; set; }

        public virtual string Paymodeno { get; set; }

        /// <summary>
        /// Amount and Pay are separate nullable decimals, stored in num_amount and num_pay
        /// respectively.
        /// </summary>
        public virtual decimal? Amount { get; set; }

        public virtual decimal? Pay { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime? Operdate { get; set; }

        public virtual string Balanceno { get; set; }

        public virtual string Branchno { get; set; }

        public virtual string Upflag { get; set; }

        /// <summary>
        /// Checkflow is the only integer column, int_checkflow. It is a nullable int property
        /// mapped with HasRequired.
        /// </summary>
        public virtual int? Checkflow { get; set; }

        public virtual string Payflag { get; set; }

        public virtual string Memo { get; set; }

        public virtual string Cardno { get; set; }
    }

    public class VipMemberPayMap : EntityMappingConfiguration<VipMemberPay>
    {
        public VipMemberPayMap()
        {
            this.Table("t_hq_m_pay");

            //基本属性
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID")
                .HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Memberno).HasColumnName("vch_memberno")
                .HasMaxLength(20).HasRequired(true).AddToEntityMapping();
            // Payno, Paymodeno and Balanceno use ch_ columns with limits of 15, 2 and 12
            // characters.
            this.Property(entity => entity.Payno).HasColumnName("ch_payno")
                .HasMaxLength(15).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Paymodeno).HasColumnName("ch_paymodeno")
                .HasMaxLength(2).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Pay).HasColumnName("num_pay")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID")
                .HasMaxLength(6).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Balanceno).HasColumnName("ch_balanceno")
                .HasMaxLength(12).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno")
                .HasMaxLength(4).HasRequired().AddToEntityMapping();
            // Upflag and Payflag are both one-character flag columns.
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag")
                .HasMaxLength(1).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Checkflow).HasColumnName("int_checkflow")
                .HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Payflag).HasColumnName("ch_payflag")
                .HasMaxLength(1).HasRequired().AddToEntityMapping();
            // Memo maps to ch_memo with a 50-character limit; the log and other-data tables use
            // vch_memo instead.
            this.Property(entity => entity.Memo).HasColumnName("ch_memo")
                .HasMaxLength(50).HasRequired().AddToEntityMapping();
            // Cardno allows 25 characters, wider than the 20 used for Memberno.
            this.Property(entity => entity.Cardno).HasColumnName("vch_cardno")
                .HasMaxLength(25).HasRequired().AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
