/*
 * Defines the PayHang entity and its map onto t_m_pay_hang. It is the only map here whose key,
 * FlowID, is flagged HasIdentity as well as HasPrimaryKey. The constructor sets the table,
 * registers all fifteen properties, then calls the base registration. Rows relate to the other
 * tables through strings: Hangno maps to vch_memberno, the key column name of MemberHang and
 * MemberHangAmount. Cardno and No map to columns named as in MemberHang.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip.MemberHang
{
    [Serializable]
    public class PayHang : BaseEntity
    {
        public virtual int FlowID { get; set; }
        /// <summary>
        /// Hangno is the property for column vch_memberno, and it is the only column here flagged
        /// required besides the key.
        /// </summary>
        public virtual string Hangno { get; set; }
        public virtual string Cardno { get; set; }
        public virtual string No { get; set; }
        public virtual string Payno { get; set; }
        public virtual string Paymodeno { get; set; }
        /// <summary>
        /// Amount and Pay are nullable decimals, so an absent value stays null rather than becoming
        /// 0.
        /// </summary>
        public virtual decimal? Amount { get; set; }
        public virtual decimal? Pay { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string Balanceno { get; set; }
        /// <summary>
        /// Checkflow is an int? with no length, unlike the int key FlowID, which is given a length
        /// of 10.
        /// </summary>
        public virtual int? Checkflow { get; set; }
        public virtual string Payflag { get; set; }
        public virtual string Memo { get; set; }
        public virtual string Branchno { get; set; }

        public PayHang()
        {

        }
    }
    public class PayHangMap : EntityMappingConfiguration<PayHang>
    {

        public PayHangMap()
        {
            base.Table("t_m_pay_hang");

            // A new PayHang holds FlowID 0 until a value is assigned.
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasMaxLength(10).HasIdentity().HasPrimaryKey().AddToEntityMapping();//FlowID
            this.Property(entity => entity.Hangno).HasColumnName("vch_memberno").HasRequired(true).HasMaxLength(20).AddToEntityMapping();//Hangno
            this.Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();//Cardno
            this.Property(entity => entity.No).HasColumnName("vch_no").HasRequired(false).HasMaxLength(20).AddToEntityMapping();//No
            // Payno, Paymodeno and Balanceno are ch_ columns capped at 15, 2 and 12 characters
            // respectively.
            this.Property(entity => entity.Payno).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();//Payno
            this.Property(entity => entity.Paymodeno).HasColumnName("ch_paymodeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();//Paymodeno
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).AddToEntityMapping();//Amount
            this.Property(entity => entity.Pay).HasColumnName("num_pay").HasRequired(false).AddToEntityMapping();//Pay
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();//OperID
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();//Operdate
            this.Property(entity => entity.Balanceno).HasColumnName("ch_balanceno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();//Balanceno
            this.Property(entity => entity.Checkflow).HasColumnName("int_checkflow").HasRequired(false).AddToEntityMapping();//Checkflow
            // Payflag is the only one-character column in this map.
            this.Property(entity => entity.Payflag).HasColumnName("ch_payflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();//Payflag
            // Memo maps to ch_memo rather than the vch_memo1–3 columns MemberHang uses, with the
            // same 50-character limit.
            this.Property(entity => entity.Memo).HasColumnName("ch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();//Memo
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();//Branchno


            base.AddToEntityMapping();
        }
    }
}
