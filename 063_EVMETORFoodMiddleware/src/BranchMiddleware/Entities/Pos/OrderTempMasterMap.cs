/*
 * Binds each property of the open-bill header entity to a column of selrofen_u_tmp_master, using
 * one fluent chain per property, all run in the constructor. Each chain names the column and may
 * mark it as key, set a maximum length and set a required flag, then ends in AddToEntityMapping. A
 * last AddToEntityMapping on the map itself follows the final property. Only Billno is the key, so
 * the table holds one row per bill number.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using System.Linq.Expressions;

    using EVMETOR.Food.Branch.Core.Data.Mapping;
    
    /// <summary>
    /// Maps OrderTempMaster onto selrofen_u_tmp_master. Column names and lengths must match that table,
    /// since reads and writes go through these names.
    /// </summary>
    public class OrderTempMasterMap : EntityMappingConfiguration<OrderTempMaster>
    {
        public OrderTempMasterMap()
        {
            // The table must be named before any property is mapped, so each column attaches to
            // selrofen_u_tmp_master.
            base.Table("selrofen_u_tmp_master");
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            // Length 1 fits the single-digit state codes listed on the entity, 1 through 7; a
            // two-character code would exceed it.
            this.Property(entity => entity.State).HasColumnName("ch_state").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Workno).HasColumnName("ch_workno").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            // Operator IDs are limited to 6 characters, the same limit the table map gives
            // vch_operID, vch_waiter and vch_markid.
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Cancel).HasColumnName("vch_cancel").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DtCancel).HasColumnName("dt_cancel").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Hangbillno).HasColumnName("int_hangbillno").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Disproject).HasColumnName("vch_disproject").HasMaxLength(40).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.MainTableno).HasColumnName("ch_main_tableno").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            // Busmode, Bustype and Upflag are the only non-key columns this map marks required, so
            // a header saved without any of them does not satisfy the mapping.
            this.Property(entity => entity.Busmode).HasColumnName("ch_busmode").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Bustype).HasColumnName("ch_bustype").HasMaxLength(2).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.FlowNo).HasColumnName("int_flowNo").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Business).HasColumnName("ch_business").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
