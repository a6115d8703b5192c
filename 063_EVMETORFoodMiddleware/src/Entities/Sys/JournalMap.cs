/*
 * Maps Journal log entries to t_sys_journal. FlowId is an identity key, Module and Function are
 * required, and the rest, from the description to the client machine, are optional. Several
 * property names differ from their columns, so queries written directly against the table must use
 * the column names given here.
 */
using EVMETOR.Core.Data.Mapping;

using EVMETOR.Food.Middleware.Entities;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    public class JournalMap:EntityMappingConfiguration<Journal>
    {
        /// <summary>
        /// Maps the.
        /// </summary>
        public JournalMap()
        {
            #region Table metadata

            Table("t_sys_journal");

            // FlowId is both identity and primary key; identity columns are numbered by the
            // database on insert, so callers should not rely on setting it themselves.
            Property(entity => entity.FlowId)
                .HasColumnName("int_flowid")
                .HasMaxLength(4)
                .HasIdentity()
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.Module)
                .HasColumnName("vch_module")
                .HasRequired()
                .HasMaxLength(20)
                .AddToEntityMapping();

            Property(entity => entity.Function)
                .HasColumnName("vch_function")
                .HasRequired()
                .HasMaxLength(20)
                .AddToEntityMapping();

            // Description allows up to 1000 characters, the widest column in this table.
            Property(entity => entity.Description)
                .HasColumnName("vch_description")
                .HasRequired(false)
                .HasMaxLength(1000)
                .AddToEntityMapping();

            // BusinessType and BusinessKey are stored in vch_billtype and vch_billno, each up to
            // 100 characters.
            Property(entity => entity.BusinessType)
                 .HasColumnName("vch_billtype")
                .HasRequired(false)
                .HasMaxLength(100)
                .AddToEntityMapping();

            Property(entity => entity.BusinessKey)
                .HasColumnName("vch_billno")
                .HasRequired(false)
                .HasMaxLength(100)
                .AddToEntityMapping();

            // OperId uses six characters, the same length as the operator key in OperatorMap.
            Property(entity => entity.OperId)
                .HasColumnName("vch_operid")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            Property(entity => entity.PowerId)
                .HasColumnName("vch_powerid")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            Property(entity => entity.OperDate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            // Client is stored in vch_computer.
            Property(entity => entity.Client)
                .HasColumnName("vch_computer")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();

            AddToEntityMapping();

            #endregion
        }
    }
}
