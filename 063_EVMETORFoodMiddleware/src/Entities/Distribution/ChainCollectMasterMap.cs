/*
 * Maps the ChainCollectMaster entity onto table t_st_chain_collect_master, one Property call per
 * column, with SheetNo as the only column marked HasPrimaryKey. Each call pairs a property lambda
 * with a column name and sets required-ness and a length in a configuration lambda. The
 * constructor ends with AddToEntityMapping once every column is declared.
 */
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    public class ChainCollectMasterMap : EntityMappingConfiguration<ChainCollectMaster>
    {
        public ChainCollectMasterMap()
        {
            this.Table("t_st_chain_collect_master");

            //SheetNo
            this.Property<ChainCollectMaster>(entity => entity.SheetNo,
                                             "Ch_collectno",
                                             mapping =>
                                             {
                                                 // The single key column, 12 characters wide, the
                                                 // same width as ch_sheetno in the other maps here.
                                                 mapping.HasMaxLength(12).HasPrimaryKey();
                                             });

            // Type is the only non-key column marked required; every later column passes
            // HasRequired(false).
            this.Property<ChainCollectMaster>(r => r.Type, "ch_type", mapping => mapping.HasRequired().HasMaxLength(1));
            this.Property<ChainCollectMaster>(r => r.OperId, "Vch_operid", mapping => mapping.HasRequired(false).HasMaxLength(6));
            // Date columns such as Dt_operdate and dt_audit take length 8.
            this.Property<ChainCollectMaster>(r => r.OperDate, "Dt_operdate", mapping => mapping.HasRequired(false).HasMaxLength(8));
            this.Property<ChainCollectMaster>(r => r.State, "ch_state", mapping => mapping.HasRequired(false).HasMaxLength(1));
            this.Property<ChainCollectMaster>(r => r.AuditorId, "Vch_audit", mapping => mapping.HasRequired(false).HasMaxLength(6));
            this.Property<ChainCollectMaster>(r => r.AuditDate, "dt_audit", mapping => mapping.HasRequired(false).HasMaxLength(8));
            this.Property<ChainCollectMaster>(r => r.Memo, "vch_memo", mapping => mapping.HasRequired(false).HasMaxLength(120));
            
            // Keep new Property calls above this line so they are declared before the mapping is
            // added.
            this.AddToEntityMapping();
        }
    }
}
