/*
 * Defines the branch-side checkout header record and how it is stored in
 * selrofen_u_checkout_master. CheckoutMaster holds the per-payment totals, state, operator and
 * date fields as properties. CheckoutMasterMap's constructor ties each of them to a column with
 * key, required and length settings, then calls base.AddToEntityMapping() once. The record is
 * keyed by Payno alone, whereas the headquarters detail mapping uses a branch number as part of
 * its key.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// [Serializable] marks the type so .NET serializers that require the attribute, such as
    /// BinaryFormatter, accept its instances.
    /// </summary>
    [Serializable]
    public class CheckoutMaster : BaseEntity
    {
        public virtual string Payno { set; get; }
        public virtual string Billno { set; get; }
        public virtual string Tableno { set; get; }
        public virtual decimal Cost { set; get; }
        public virtual decimal Discount { set; get; }
        public virtual decimal Present { set; get; }
        public virtual decimal PayDiscount { set; get; }
        public virtual decimal Allowance { set; get; }
        public virtual string State { set; get; }
        public virtual string OperID { set; get; }
        public virtual DateTime DtOperdate { set; get; }
        public virtual string Cancel { set; get; }
        /// <summary>
        /// DtCancel is the only nullable property, so a record that was never cancelled can hold no
        /// cancel time instead of a placeholder date.
        /// </summary>
        public virtual DateTime? DtCancel { set; get; }
        public virtual string Computer { set; get; }
        public virtual decimal Gift { set; get; }
        public virtual decimal Invoice { set; get; }
        public virtual string Bustype { set; get; }
        public virtual string Giftflag { set; get; }
        public virtual string Upflag { set; get; }
        public virtual DateTime DtDate { set; get; }
        public virtual string MemberNo { set; get; }
        public virtual string Hq { set; get; }
        public virtual string Unpayno { set; get; }
        public virtual string PosNo { set; get; }
        /// <summary>
        /// GetFoodNo is declared without virtual; the mapping below still ties it to ch_getfoodno
        /// with a 10-character cap.
        /// </summary>
        public string GetFoodNo { get; set; }
        public virtual string Reason { set; get; }
        public virtual string KzTradeNo { set; get; }
        public virtual string SxId { set; get; }
        public virtual decimal NumReceived { set; get; }
    }

    public class CheckoutMasterMap : EntityMappingConfiguration<CheckoutMaster>
    {
        public CheckoutMasterMap()
        {
            // The "selrofen_" prefix marks the branch table; the headquarters tables here use "cyhq_".
            this.Table("selrofen_u_checkout_master");
            // Payno is the single key column, so two CheckoutMaster objects with the same Payno
            // describe the same row; here it has no HasMaxLength, while the detail mapping caps
            // ch_payno at 15 characters.
            this.Property(entity => entity.Payno).HasColumnName("ch_payno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasRequired().HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Tableno).HasColumnName("ch_tableno").HasRequired().HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Cost).HasColumnName("num_cost").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Discount).HasColumnName("num_discount").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Present).HasColumnName("num_present").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.PayDiscount).HasColumnName("num_pay_discount").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Allowance).HasColumnName("num_allowance").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired().HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired().HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Cancel).HasColumnName("vch_cancel").HasRequired().HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.DtCancel).HasColumnName("dt_cancel").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Computer).HasColumnName("vch_computer").HasRequired().HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.Gift).HasColumnName("num_gift").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Invoice).HasColumnName("num_invoice").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Bustype).HasColumnName("ch_bustype").HasRequired().HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Giftflag).HasColumnName("ch_giftflag").HasRequired().HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired().HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.DtDate).HasColumnName("dt_date").HasRequired().AddToEntityMapping();
            // MemberNo here maps to vch_memberno, whereas CheckoutDetail_HqMap stores its MemberNo
            // in vch_voucherno; the two entities share the property name but not the column.
            this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasRequired().HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Hq).HasColumnName("ch_hq").HasRequired().HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Unpayno).HasColumnName("ch_unpayno").HasRequired().HasMaxLength(30).AddToEntityMapping();
            // UUID is not declared in CheckoutMaster, so this lambda reaches a property inherited
            // through BaseEntity.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired().HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.PosNo).HasColumnName("vch_posno").HasRequired().HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Reason).HasColumnName("vch_reason").HasRequired().HasMaxLength(500).AddToEntityMapping();
            this.Property(entity => entity.GetFoodNo).HasColumnName("ch_getfoodno").HasRequired().HasMaxLength(10).AddToEntityMapping();
            this.Property(entity => entity.KzTradeNo).HasColumnName("kzTradeNo").HasRequired().HasMaxLength(100).AddToEntityMapping();
            this.Property(entity => entity.SxId).HasColumnName("sx_id").HasRequired().HasMaxLength(100).AddToEntityMapping();
            this.Property(entity => entity.NumReceived).HasColumnName("num_received").HasRequired().AddToEntityMapping();
            // Placed last so it runs after the table name and all column registrations above.
            base.AddToEntityMapping();
        }
    }
}
