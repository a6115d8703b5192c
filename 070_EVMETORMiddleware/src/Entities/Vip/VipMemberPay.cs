/*
 * Defines a member payment record and maps it onto table t_hq_m_pay, keyed by a numeric FlowID.
 * Apart from the required member number, every column is optional, and the text columns carry
 * explicit length limits.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip {
    /// <summary>
    /// 会员付款
    /// </summary>
    [Serializable]
    public class VipMemberPay : BaseEntity {
 
        /// <summary>
        /// Key of the payment row. Unlike VipMemberLog.FlowID it is not marked HasIdentity, so
        /// nothing in this mapping generates its value.
        /// </summary>
        public virtual long FlowID { get; set; }

        public virtual string Memberno { get; set; }

        public virtual string Payno { get; set; }

        public virtual string Paymodeno { get; set; }

        /// <summary>
        /// Amount and Pay are separate nullable decimals mapped to num_amount and num_pay, and the
        /// mapping sets no rule linking one to the other.
        /// </summary>
        public virtual decimal? Amount { get; set; }

        public virtual decimal? Pay { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime? Operdate { get; set; }

        public virtual string Balanceno { get; set; }

        public virtual string Branchno { get; set; }

        public virtual string Upflag { get; set; }

        /// <summary>
        /// Checkflow is the only int column besides the key.
        /// </summary>
        public virtual int? Checkflow { get; set; }

        public virtual string Payflag { get; set; }

        public virtual string Memo { get; set; }

        public virtual string Cardno { get; set; }

    }
    public class VipMemberPayMap : EntityMappingConfiguration<VipMemberPay> {
        public VipMemberPayMap() {
            this.Table("t_hq_m_pay");
            this.Property(entity => entity.FlowID).HasColumnName(@"int_flowID").HasPrimaryKey().AddToEntityMapping();
            // Memberno is the only required column besides the key, capped at 20 characters.
            this.Property(entity => entity.Memberno).HasColumnName(@"vch_memberno").HasRequired().HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Payno).HasColumnName(@"ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Paymodeno).HasColumnName(@"ch_paymodeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName(@"num_amount").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Pay).HasColumnName(@"num_pay").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName(@"vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName(@"dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Balanceno).HasColumnName(@"ch_balanceno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.Branchno).HasColumnName(@"ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName(@"ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Checkflow).HasColumnName(@"int_checkflow").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Payflag).HasColumnName(@"ch_payflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Memo maps to a ch_ column of up to 50 characters, while VipMemberLog keeps its memo
            // in a vch_ column of up to 100.
            this.Property(entity => entity.Memo).HasColumnName(@"ch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            // Cardno is capped at 25 characters, wider than the 20 allowed for Memberno.
            this.Property(entity => entity.Cardno).HasColumnName(@"vch_cardno").HasRequired(false).HasMaxLength(25).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
