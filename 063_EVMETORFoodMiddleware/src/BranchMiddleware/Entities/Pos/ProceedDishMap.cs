/*
 * Configures how ProceedDish maps onto the cyhq_proceed_dish table. The constructor names the
 * table, then sets each property's column name, optional maximum length and key or required flag,
 * and calls AddToEntityMapping on it. It ends with the table-level AddToEntityMapping. Only
 * IntFlowID is a key. BranchNo, Proceedno, ChTableno, IntId and UUID are required, and every other
 * column is optional. Most ch_ columns hold a single character, vch_ columns range from 1 to 30
 * characters, and wirless_no allows 500.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    public class ProceedDishMap : EntityMappingConfiguration<ProceedDish>
    {
        public ProceedDishMap()
        {
            base.Table("cyhq_proceed_dish");
            // BranchNo is required but not part of the key. In cyhq_proceed_dish_log, branch and
            // flow ID form the key together, but here int_flowID alone must be unique across every
            // branch.
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.IntFlowID).HasColumnName("int_flowID").HasPrimaryKey().AddToEntityMapping();
            // Proceedno, ChTableno and IntId are required alongside BranchNo, so a row cannot be
            // stored without values for all four.
            this.Property(entity => entity.Proceedno).HasColumnName("ch_proceedno").HasMaxLength(15).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.ChTableno).HasColumnName("ch_tableno").HasMaxLength(4).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.IntId).HasColumnName("int_id").HasRequired().AddToEntityMapping();
            // Every column from here up to UUID is HasRequired(false); ch_dishno, ch_suitno and
            // ch_ordishno share the same 7-character width.
            this.Property(entity => entity.ChDishno).HasColumnName("ch_dishno").HasMaxLength(7).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.VchSpec).HasColumnName("vch_spec").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            // num_num and num_back get no length limit, and neither does any num_, int_, dt_ or
            // parent_flowid column in this mapping; HasMaxLength appears only on ch_, vch_,
            // wirless_no and UUID columns.
            this.Property(entity => entity.NumNum).HasColumnName("num_num").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumBack).HasColumnName("num_back").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumPrice).HasColumnName("num_price").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumPriceOrg).HasColumnName("num_price_org").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumPriceAdd).HasColumnName("num_price_add").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.IntDiscount).HasColumnName("int_discount").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.VchMemberno).HasColumnName("vch_memberno").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChConsult).HasColumnName("ch_consult").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChSuitflag).HasColumnName("ch_suitflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChSuitno).HasColumnName("ch_suitno").HasMaxLength(7).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChSpecialflag).HasColumnName("ch_specialflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChFaviurable).HasColumnName("ch_faviurable").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChPresentflag).HasColumnName("ch_presentflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChHungflag).HasColumnName("ch_hungflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.VchOperID).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.VchComputer).HasColumnName("vch_computer").HasMaxLength(30).HasRequired(false).AddToEntityMapping();
            // ch_payno uses the same 15-character width as ch_proceedno.
            this.Property(entity => entity.ChPayno).HasColumnName("ch_payno").HasMaxLength(15).HasRequired(false).AddToEntityMapping();
            // wirless_no is the widest column in this table, at 500 characters.
            this.Property(entity => entity.WirlessNo).HasColumnName("wirless_no").HasMaxLength(500).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.VchOrspe).HasColumnName("vch_orspe").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChOrdishno).HasColumnName("ch_ordishno").HasMaxLength(7).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChSaveflag).HasColumnName("ch_saveflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChAlreadypay).HasColumnName("ch_alreadypay").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            // parent_flowid is named like the int_flowID key but is configured only as an optional
            // column, with no key or link set up in this mapping.
            this.Property(entity => entity.ParentFlowid).HasColumnName("parent_flowid").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.IntSuititem).HasColumnName("int_suititem").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumPriceAddSuit).HasColumnName("num_price_add_suit").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChDishflag).HasColumnName("ch_dishflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            // vch_table_print is a vch_ column limited to one character, the same width as the
            // single-character ch_ flag columns.
            this.Property(entity => entity.VchTablePrint).HasColumnName("vch_table_print").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChHand).HasColumnName("ch_hand").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChOrderstate).HasColumnName("ch_orderstate").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumAmount).HasColumnName("num_amount").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChSpecialflagM).HasColumnName("ch_specialflag_m").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChMcountflag).HasColumnName("ch_mcountflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumMcount).HasColumnName("num_mcount").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChAllowanceflag).HasColumnName("ch_allowanceflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChAllowanceno).HasColumnName("ch_allowanceno").HasMaxLength(10).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumAllowance).HasColumnName("num_allowance").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.IntOldid).HasColumnName("int_oldid").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumChangamt).HasColumnName("num_changamt").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumPriceOrg1).HasColumnName("num_price_org1").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChPageflag).HasColumnName("ch_pageflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            // UUID is required with a 40-character limit, the same settings it has in the log
            // mapping.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasMaxLength(40).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.PosNo).HasColumnName("vch_posno").HasMaxLength(30).HasRequired(false).AddToEntityMapping();
            // The property is named vch_reason, matching its column name instead of the
            // Pascal-case naming used by the other properties.
            this.Property(entity => entity.vch_reason).HasColumnName("vch_reason").HasMaxLength(30).HasRequired(false).AddToEntityMapping();
            // Called after every property has been configured, closing the constructor.
            base.AddToEntityMapping();
        }
    }
}
