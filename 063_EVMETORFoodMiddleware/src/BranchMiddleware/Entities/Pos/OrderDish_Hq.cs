/*
 * Describes one row of the cyhq_u_orderdish table as an object and declares how each of its
 * properties maps to a column. OrderDish_Hq only holds values. OrderDish_HqMap does all its work
 * in its constructor: it names the table, then gives each property a column name, a required
 * setting, a maximum length for most strings and, for two properties, primary-key status,
 * registering each with AddToEntityMapping. BranchNo and IntFlowID together form the key, so a row
 * is identified by that pair rather than by either value alone. UUID is inherited from BaseEntity
 * and is mapped here as a required column of up to 40 characters.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using EVMETOR.Food.Branch.Core.Data;
    using EVMETOR.Food.Branch.Core.Data.Mapping;
    using System;

    /// <summary>
    /// The attribute applies to this class itself, so every public auto-property declared below is
    /// part of its serialized state.
    /// </summary>
    [Serializable]
    public class OrderDish_Hq : BaseEntity
    {

        /// <summary>
        /// First half of the composite primary key, column ch_branchno; the map gives it no
        /// required flag and no maximum length.
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// Second half of the composite key, column int_flowID; it is a long, so flow numbers above
        /// the int range still fit.
        /// </summary>
        public virtual long IntFlowID { get; set; }

        /// <summary>
        /// Required column ch_billno of at most 15 characters, the same limit the map gives
        /// ChPayno.
        /// </summary>
        public virtual string ChBillno { get; set; }

        /// <summary>
        /// Required column ch_tableno of at most 4 characters, so a five-character table number
        /// such as 12345 exceeds the mapped length.
        /// </summary>
        public virtual string ChTableno { get; set; }

        /// <summary>
        /// Required integer column int_id; as a non-nullable int it defaults to 0 when never set.
        /// </summary>
        public virtual int IntId { get; set; }

        /// <summary>
        /// At most 7 characters, the same limit used for ChSuitno and ChOrdishno.
        /// </summary>
        public virtual string ChDishno { get; set; }

        public virtual string VchSpec { get; set; }

        /// <summary>
        /// Decimal columns such as num_num get only a column name and HasRequired(false) in the
        /// map, with no precision or scale.
        /// </summary>
        public virtual decimal NumNum { get; set; }

        public virtual decimal NumBack { get; set; }

        /// <summary>
        /// NumPrice, NumPriceOrg and NumPriceAdd are separate stored columns; no code here derives
        /// one from another.
        /// </summary>
        public virtual decimal NumPrice { get; set; }

        public virtual decimal NumPriceOrg { get; set; }

        public virtual decimal NumPriceAdd { get; set; }

        /// <summary>
        /// Nullable, so an absent int_discount value can stay null instead of reading as 0.
        /// </summary>
        public virtual int? IntDiscount { get; set; }

        public virtual string VchMemberno { get; set; }

        public virtual string ChConsult { get; set; }

        /// <summary>
        /// Like the other Ch…flag properties, this string maps to a column limited to one character
        /// by HasMaxLength(1).
        /// </summary>
        public virtual string ChSuitflag { get; set; }

        public virtual string ChSuitno { get; set; }

        public virtual string ChSpecialflag { get; set; }

        public virtual string ChFaviurable { get; set; }

        public virtual string ChPresentflag { get; set; }

        public virtual string ChHungflag { get; set; }

        public virtual string VchOperID { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so an instance whose operation date is never assigned carries
        /// DateTime.MinValue.
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }

        public virtual string VchComputer { get; set; }

        public virtual string ChPayno { get; set; }

        /// <summary>
        /// The longest string column in the map, allowing up to 500 characters in wirless_no.
        /// </summary>
        public virtual string WirlessNo { get; set; }

        public virtual string VchOrspe { get; set; }

        public virtual string ChOrdishno { get; set; }

        public virtual string ChSaveflag { get; set; }

        public virtual string ChAlreadypay { get; set; }

        /// <summary>
        /// Nullable int column parent_flowid, so a row can have no parent value at all.
        /// </summary>
        public virtual int? ParentFlowid { get; set; }

        public virtual string ChUpflag { get; set; }

        public virtual int? IntSuititem { get; set; }

        public virtual decimal NumPriceAddSuit { get; set; }

        public virtual string ChDishflag { get; set; }

        public virtual string VchTablePrint { get; set; }

        public virtual string ChHand { get; set; }

        public virtual string ChOrderstate { get; set; }

        public virtual decimal NumAmount { get; set; }

        public virtual string ChSpecialflagM { get; set; }

        public virtual string ChMcountflag { get; set; }

        public virtual decimal NumMcount { get; set; }

        public virtual string ChAllowanceflag { get; set; }

        public virtual string ChAllowanceno { get; set; }

        public virtual decimal NumAllowance { get; set; }

        public virtual int IntOldid { get; set; }

        public virtual decimal NumChangamt { get; set; }

        /// <summary>
        /// Nullable column num_price_org1, unlike the non-nullable NumPriceOrg that maps to
        /// num_price_org.
        /// </summary>
        public virtual decimal? NumPriceOrg1 { get; set; }

        public virtual string ChPageflag { get; set; }

        /// <summary>
        /// Maps to column vch_posno, up to 30 characters; the property name leaves out the vch_
        /// prefix that the column carries.
        /// </summary>
        public virtual string PosNo { get; set; }

        public virtual decimal NumReceived { get; set; }

        public virtual decimal NumSuitReceived { get; set; }

        /// <summary>
        /// This property and is_tea_fee keep the column's snake_case spelling, so the property name
        /// and column name are the same text.
        /// </summary>
        public virtual string cook_batch_mark_no { get; set; }

        public virtual string is_tea_fee { get; set; }

    }
    /// <summary>
    /// All mapping happens in the constructor, so building an instance is what applies this
    /// configuration for OrderDish_Hq.
    /// </summary>
    public class OrderDish_HqMap : EntityMappingConfiguration<OrderDish_Hq>
    {
        public OrderDish_HqMap()
        {

            // The table name that applies to every property registered below.
            this.Table("cyhq_u_orderdish");

            // Calling HasPrimaryKey on both this property and IntFlowID makes the key composite;
            // neither call sets HasRequired or HasMaxLength.
            this.Property(entity => entity.BranchNo).HasColumnName(@"ch_branchno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntFlowID).HasColumnName(@"int_flowID").HasPrimaryKey().AddToEntityMapping();
            // HasRequired(true) is set on only three of the class's own properties, ChBillno,
            // ChTableno and IntId, plus the inherited UUID.
            this.Property(entity => entity.ChBillno).HasRequired(true).HasMaxLength(15).HasColumnName(@"ch_billno").AddToEntityMapping();
            this.Property(entity => entity.ChTableno).HasRequired(true).HasMaxLength(4).HasColumnName(@"ch_tableno").AddToEntityMapping();
            this.Property(entity => entity.IntId).HasRequired(true).HasColumnName(@"int_id").AddToEntityMapping();
            this.Property(entity => entity.ChDishno).HasRequired(false).HasMaxLength(7).HasColumnName(@"ch_dishno").AddToEntityMapping();
            this.Property(entity => entity.VchSpec).HasRequired(false).HasMaxLength(20).HasColumnName(@"vch_spec").AddToEntityMapping();
            this.Property(entity => entity.NumNum).HasRequired(false).HasColumnName(@"num_num").AddToEntityMapping();
            this.Property(entity => entity.NumBack).HasRequired(false).HasColumnName(@"num_back").AddToEntityMapping();
            this.Property(entity => entity.NumPrice).HasRequired(false).HasColumnName(@"num_price").AddToEntityMapping();
            this.Property(entity => entity.NumPriceOrg).HasRequired(false).HasColumnName(@"num_price_org").AddToEntityMapping();
            this.Property(entity => entity.NumPriceAdd).HasRequired(false).HasColumnName(@"num_price_add").AddToEntityMapping();
            this.Property(entity => entity.IntDiscount).HasRequired(false).HasColumnName(@"int_discount").AddToEntityMapping();
            this.Property(entity => entity.VchMemberno).HasRequired(false).HasMaxLength(20).HasColumnName(@"vch_memberno").AddToEntityMapping();
            this.Property(entity => entity.ChConsult).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_consult").AddToEntityMapping();
            this.Property(entity => entity.ChSuitflag).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_suitflag").AddToEntityMapping();
            this.Property(entity => entity.ChSuitno).HasRequired(false).HasMaxLength(7).HasColumnName(@"ch_suitno").AddToEntityMapping();
            this.Property(entity => entity.ChSpecialflag).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_specialflag").AddToEntityMapping();
            this.Property(entity => entity.ChFaviurable).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_faviurable").AddToEntityMapping();
            this.Property(entity => entity.ChPresentflag).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_presentflag").AddToEntityMapping();
            this.Property(entity => entity.ChHungflag).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_hungflag").AddToEntityMapping();
            this.Property(entity => entity.VchOperID).HasRequired(false).HasMaxLength(6).HasColumnName(@"vch_operID").AddToEntityMapping();
            this.Property(entity => entity.DtOperdate).HasRequired(false).HasColumnName(@"dt_operdate").AddToEntityMapping();
            this.Property(entity => entity.VchComputer).HasRequired(false).HasMaxLength(30).HasColumnName(@"vch_computer").AddToEntityMapping();
            this.Property(entity => entity.ChPayno).HasRequired(false).HasMaxLength(15).HasColumnName(@"ch_payno").AddToEntityMapping();
            this.Property(entity => entity.WirlessNo).HasRequired(false).HasMaxLength(500).HasColumnName(@"wirless_no").AddToEntityMapping();
            this.Property(entity => entity.VchOrspe).HasRequired(false).HasMaxLength(20).HasColumnName(@"vch_orspe").AddToEntityMapping();
            this.Property(entity => entity.ChOrdishno).HasRequired(false).HasMaxLength(7).HasColumnName(@"ch_ordishno").AddToEntityMapping();
            this.Property(entity => entity.ChSaveflag).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_saveflag").AddToEntityMapping();
            this.Property(entity => entity.ChAlreadypay).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_alreadypay").AddToEntityMapping();
            this.Property(entity => entity.ParentFlowid).HasRequired(false).HasColumnName(@"parent_flowid").AddToEntityMapping();
            this.Property(entity => entity.ChUpflag).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_upflag").AddToEntityMapping();
            this.Property(entity => entity.IntSuititem).HasRequired(false).HasColumnName(@"int_suititem").AddToEntityMapping();
            this.Property(entity => entity.NumPriceAddSuit).HasRequired(false).HasColumnName(@"num_price_add_suit").AddToEntityMapping();
            this.Property(entity => entity.ChDishflag).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_dishflag").AddToEntityMapping();
            this.Property(entity => entity.VchTablePrint).HasRequired(false).HasMaxLength(1).HasColumnName(@"vch_table_print").AddToEntityMapping();
            this.Property(entity => entity.ChHand).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_hand").AddToEntityMapping();
            this.Property(entity => entity.ChOrderstate).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_orderstate").AddToEntityMapping();
            this.Property(entity => entity.NumAmount).HasRequired(false).HasColumnName(@"num_amount").AddToEntityMapping();
            this.Property(entity => entity.ChSpecialflagM).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_specialflag_m").AddToEntityMapping();
            this.Property(entity => entity.ChMcountflag).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_mcountflag").AddToEntityMapping();
            this.Property(entity => entity.NumMcount).HasRequired(false).HasColumnName(@"num_mcount").AddToEntityMapping();
            this.Property(entity => entity.ChAllowanceflag).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_allowanceflag").AddToEntityMapping();
            this.Property(entity => entity.ChAllowanceno).HasRequired(false).HasMaxLength(10).HasColumnName(@"ch_allowanceno").AddToEntityMapping();
            this.Property(entity => entity.NumAllowance).HasRequired(false).HasColumnName(@"num_allowance").AddToEntityMapping();
            this.Property(entity => entity.IntOldid).HasRequired(false).HasColumnName(@"int_oldid").AddToEntityMapping();
            this.Property(entity => entity.NumChangamt).HasRequired(false).HasColumnName(@"num_changamt").AddToEntityMapping();
            this.Property(entity => entity.NumPriceOrg1).HasRequired(false).HasColumnName(@"num_price_org1").AddToEntityMapping();
            this.Property(entity => entity.ChPageflag).HasRequired(false).HasMaxLength(1).HasColumnName(@"ch_pageflag").AddToEntityMapping();
            // UUID is declared on BaseEntity rather than on OrderDish_Hq, yet it is mapped here as
            // required with up to 40 characters.
            this.Property(entity => entity.UUID).HasRequired(true).HasMaxLength(40).HasColumnName(@"UUID").AddToEntityMapping();
            this.Property(entity => entity.PosNo).HasRequired(false).HasMaxLength(30).HasColumnName(@"vch_posno").AddToEntityMapping();
            this.Property(entity => entity.NumReceived).HasRequired(false).HasColumnName(@"num_received").AddToEntityMapping();
            this.Property(entity => entity.NumSuitReceived).HasRequired(false).HasColumnName(@"num_suit_received").AddToEntityMapping();
            this.Property(entity => entity.cook_batch_mark_no).HasRequired(false).HasMaxLength(30).HasColumnName(@"cook_batch_mark_no").AddToEntityMapping();
            this.Property(entity => entity.is_tea_fee).HasRequired(false).HasMaxLength(1).HasColumnName(@"is_tea_fee").AddToEntityMapping();

            // Called once, after every property has been registered with its own
            // AddToEntityMapping call.
            base.AddToEntityMapping();
        }
    }

}
