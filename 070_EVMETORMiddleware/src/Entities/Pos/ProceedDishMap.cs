/*
 * Maps ProceedDish onto the cyhq_proceed_dish table. The constructor names the table, then runs
 * one fluent chain per property that sets its column name, key or required status and, for string
 * properties, a maximum length, each chain ending in AddToEntityMapping. A last AddToEntityMapping
 * closes the constructor. Every property declared on ProceedDish is mapped here in declaration
 * order, with UUID added just before PosNo. Several names add or drop the column's ch_ or vch_
 * prefix (BranchNo to ch_branchno, PosNo to vch_posno), so a column's property must be read from
 * its chain.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 清款{:单信息提供对象映射接口
    /// </summary>
    public class ProceedDishMap : EntityMappingConfiguration<ProceedDish>
    {
        public ProceedDishMap()
        {
            Table("cyhq_proceed_dish");
            // BranchNo is required and capped at 4 characters, the same cap as ChTableno;
            // BranchNo, Proceedno, ChTableno, IntId and UUID are the only columns declared
            // required.
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasRequired()
                .HasMaxLength(4).AddToEntityMapping();

            // IntFlowID alone is the primary key, set with HasPrimaryKey rather than HasRequired,
            // so a row is identified by this single flow number and not by branch or bill number;
            // it is typed long on the entity.
            Property(entity => entity.IntFlowID).HasColumnName("int_flowID").HasPrimaryKey().AddToEntityMapping();

            // Proceedno is capped at 15 characters, the same limit used later for ChPayno.
            Property(entity => entity.Proceedno).HasColumnName("ch_proceedno").HasRequired()
                .HasMaxLength(15).AddToEntityMapping();

            Property(entity => entity.ChTableno).HasColumnName("ch_tableno").HasRequired()
                .HasMaxLength(4).AddToEntityMapping();

            // IntId gets no length cap, as with every numeric and date column in this mapping;
            // HasMaxLength is set only on string properties.
            Property(entity => entity.IntId).HasColumnName("int_id").HasRequired().AddToEntityMapping();

            // From here up to UUID, every column is optional through HasRequired(false).
            Property(entity => entity.ChDishno).HasColumnName("ch_dishno").HasRequired(false)
                .HasMaxLength(7).AddToEntityMapping();

            Property(entity => entity.VchSpec).HasColumnName("vch_spec").HasRequired(false)
                .HasMaxLength(20).AddToEntityMapping();

            Property(entity => entity.NumNum).HasColumnName("num_num").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.NumBack).HasColumnName("num_back").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.NumPrice).HasColumnName("num_price").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.NumPriceOrg).HasColumnName("num_price_org").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.NumPriceAdd).HasColumnName("num_price_add").HasRequired(false)
                .AddToEntityMapping();

            // IntDiscount is an int? on the entity, one of the four nullable value-typed
            // properties here together with ParentFlowid, IntSuititem and NumPriceOrg1.
            Property(entity => entity.IntDiscount).HasColumnName("int_discount").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.VchMemberno).HasColumnName("vch_memberno").HasRequired(false)
                .HasMaxLength(20).AddToEntityMapping();

            // Columns capped at 1 character, starting with ChConsult, hold single-character flags
            // or codes; a longer value exceeds the mapped limit.
            Property(entity => entity.ChConsult).HasColumnName("ch_consult").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.ChSuitflag).HasColumnName("ch_suitflag").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            // ChSuitno shares the 7-character cap of ChDishno and ChOrdishno.
            Property(entity => entity.ChSuitno).HasColumnName("ch_suitno").HasRequired(false)
                .HasMaxLength(7).AddToEntityMapping();

            Property(entity => entity.ChSpecialflag).HasColumnName("ch_specialflag").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.ChFaviurable).HasColumnName("ch_faviurable").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.ChPresentflag).HasColumnName("ch_presentflag").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.ChHungflag).HasColumnName("ch_hungflag").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.VchOperID).HasColumnName("vch_operID").HasRequired(false)
                .HasMaxLength(6).AddToEntityMapping();

            Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.VchComputer).HasColumnName("vch_computer").HasRequired(false)
                .HasMaxLength(30).AddToEntityMapping();

            Property(entity => entity.ChPayno).HasColumnName("ch_payno").HasRequired(false)
                .HasMaxLength(15).AddToEntityMapping();

            // WirlessNo has the widest cap in this mapping, 500 characters, far above the 1 to 40
            // used by every other text column.
            Property(entity => entity.WirlessNo).HasColumnName("wirless_no").HasRequired(false)
                .HasMaxLength(500).AddToEntityMapping();
                
            Property(entity => entity.VchOrspe).HasColumnName("vch_orspe").HasRequired(false)
                .HasMaxLength(20).AddToEntityMapping();

            Property(entity => entity.ChOrdishno).HasColumnName("ch_ordishno").HasRequired(false)
                .HasMaxLength(7).AddToEntityMapping();

            Property(entity => entity.ChSaveflag).HasColumnName("ch_saveflag").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.ChAlreadypay).HasColumnName("ch_alreadypay").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.ParentFlowid).HasColumnName("parent_flowid").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.IntSuititem).HasColumnName("int_suititem").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.NumPriceAddSuit).HasColumnName("num_price_add_suit").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.ChDishflag).HasColumnName("ch_dishflag").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.VchTablePrint).HasColumnName("vch_table_print").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.ChHand).HasColumnName("ch_hand").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.ChOrderstate).HasColumnName("ch_orderstate").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.NumAmount).HasColumnName("num_amount").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.ChSpecialflagM).HasColumnName("ch_specialflag_m").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.ChMcountflag).HasColumnName("ch_mcountflag").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.NumMcount).HasColumnName("num_mcount").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.ChAllowanceflag).HasColumnName("ch_allowanceflag").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            // ChAllowanceno is capped at 10 characters, the only 10-character limit in this
            // mapping.
            Property(entity => entity.ChAllowanceno).HasColumnName("ch_allowanceno").HasRequired(false)
                .HasMaxLength(10).AddToEntityMapping();

            Property(entity => entity.NumAllowance).HasColumnName("num_allowance").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.IntOldid).HasColumnName("int_oldid").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.NumChangamt).HasColumnName("num_changamt").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.NumPriceOrg1).HasColumnName("num_price_org1").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.ChPageflag).HasColumnName("ch_pageflag").HasRequired(false)
                .HasMaxLength(1).AddToEntityMapping();

            // UUID is not declared on ProceedDish itself, so it reaches the entity through
            // BaseEntity; it is required and capped at 40 characters.
            Property(entity => entity.UUID).HasColumnName("UUID").HasRequired()
                .HasMaxLength(40).AddToEntityMapping();
            
            Property(entity => entity.PosNo).HasColumnName("vch_posno").HasRequired(false)
                .HasMaxLength(30).AddToEntityMapping();

            // The property vch_reason keeps the column's own name unchanged and shares the
            // 30-character cap of PosNo.
            Property(entity => entity.vch_reason).HasColumnName("vch_reason").HasRequired(false)
                .HasMaxLength(30).AddToEntityMapping();

            // The closing AddToEntityMapping comes only after every property chain, including the
            // UUID chain placed ahead of PosNo.
            AddToEntityMapping();
        }
    }
}
