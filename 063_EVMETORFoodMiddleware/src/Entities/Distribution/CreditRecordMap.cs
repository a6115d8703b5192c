/*
 * Maps CreditRecord onto table cyhq_credit_record, with FlowId as the single key column. Among the
 * non-key columns, all but RelateNo, RechargeType and Memo are marked required. Each Property call
 * sets required-ness and a length, and AddToEntityMapping closes the constructor after all columns
 * are declared.
 */
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    public  class CreditRecordMap : EntityMappingConfiguration<CreditRecord>
    {
        public CreditRecordMap()
        {
            this.Table("cyhq_credit_record");

            // FlowId is the only column with HasPrimaryKey; it has no HasRequired call.
            this.Property<CreditRecord>(r => r.FlowId, "int_flowID", mapping => { mapping.HasPrimaryKey().HasMaxLength(4); });
            this.Property<CreditRecord>(r => r.BranchNo, "ch_branchNo", mapping => { mapping.HasRequired().HasMaxLength(4); });
            this.Property<CreditRecord>(r => r.Type, "ch_type", mapping => { mapping.HasRequired().HasMaxLength(1); });
            this.Property<CreditRecord>(r => r.Credit, "num_credit", mapping => { mapping.HasRequired().HasMaxLength(9); });
            // RelateNo allows 50 characters, wider than the 12-character sheet numbers in the
            // other maps.
            this.Property<CreditRecord>(r => r.RelateNo, "ch_relateNo", mapping => { mapping.HasRequired(false).HasMaxLength(50); });
            // Oper is stored in column dt_oper with length 6, the same width as the operator id
            // columns in ChainMasterMap.
            this.Property<CreditRecord>(r => r.Oper, "dt_oper", mapping => { mapping.HasRequired().HasMaxLength(6); });
            this.Property<CreditRecord>(r => r.OperDate, "dt_operdate", mapping => { mapping.HasRequired().HasMaxLength(8); });
            this.Property<CreditRecord>(r => r.IsUseOverdraft, "int_isuseoverdraft", mapping => { mapping.HasRequired().HasMaxLength(4); });
            // Overdraft takes length 18, twice the 9 used by Credit.
            this.Property<CreditRecord>(r => r.Overdraft, "num_overdraft", mapping => { mapping.HasRequired().HasMaxLength(18); });
            this.Property<CreditRecord>(r => r.RechargeType, "vch_rechargetype", mapping => { mapping.HasRequired(false).HasMaxLength(50); });
            // Memo allows 200 characters, the widest column in this map.
            this.Property<CreditRecord>(r => r.Memo, "vch_memo", mapping => { mapping.HasRequired(false).HasMaxLength(200); });

            this.AddToEntityMapping();
        }
    }
}
