/*
 * Declares VipServerPointLog and maps it onto table t_hq_m_point. Each record holds a member
 * number, a type code, a point amount, a memo, operator, branch and card details, and a flow
 * amount. FlowID is a long identity primary key, and Memberno and Type are the only other required
 * columns. Everything else may be null, including the two decimal amounts Point and FlowAmt.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    /// <summary>
    /// Represents vip member point table
    /// </summary>
    [Serializable]
    public class VipServerPointLog : BaseEntity
    {
        /// <summary>
        /// FlowID is a non-nullable long, so a new instance holds 0 until a key value is assigned.
        /// </summary>
        public virtual long FlowID { get; set; }
        public virtual string Memberno { get; set; }
        public virtual string Type { get; set; }
        public virtual string Payno { get; set; }
        public virtual decimal? Point { get; set; }
        public virtual string Memo { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string Branchno { get; set; }
        public virtual string Upflag { get; set; }
        public virtual string Cardno { get; set; }
        public virtual decimal? FlowAmt { get; set; }
    }
    public class VipServerPointLogMap : EntityMappingConfiguration<VipServerPointLog>
    {
        public VipServerPointLogMap()
        {
            this.Table("t_hq_m_point");
            // HasIdentity and HasPrimaryKey are both set on int_flowID, so the key is the identity
            // column rather than a value built from the member or card numbers.
            this.Property(entity => entity.FlowID)
                .HasColumnName("int_flowID")
                .HasIdentity()
                .HasPrimaryKey()
                .AddToEntityMapping();
            // Memberno allows 20 characters here, while Cardno further down allows 25, so the two
            // numbers live in separate columns with different limits.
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
            // Payno is limited to 15 characters, OperID to 6 and Branchno to 4.
            this.Property(entity => entity.Payno)
                .HasColumnName("ch_payno")
                .HasRequired(false)
                .HasMaxLength(15)
                .AddToEntityMapping();
            // Point and FlowAmt are nullable decimals with no length set, so an absent amount is
            // null rather than 0.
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
            // Upflag is an optional one-character text value, not a bool.
            this.Property(entity => entity.Upflag)
                .HasColumnName("ch_upflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.Cardno)
                .HasColumnName("vch_cardno")
                .HasRequired(false)
                .HasMaxLength(25)
                .AddToEntityMapping();
            // FlowAmt maps to flow_amt, the only column in this map without a type prefix such as
            // num_ or vch_.
            this.Property(entity => entity.FlowAmt)
                .HasColumnName("flow_amt")
                .HasRequired(false)
                .AddToEntityMapping();

            // The configuration-level AddToEntityMapping comes after all twelve property chains.
            this.AddToEntityMapping();
        }
    }
}
