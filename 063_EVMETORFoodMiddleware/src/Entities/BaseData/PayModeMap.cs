/*
 * Binds every PayMode property to a column of selrofen_bt_paymode, one chain each, then registers
 * the configuration. PayModeNo is the 2-character key; PayModeName, Type, Maxface and Check are
 * required, and all the others pass false. Most flags are ch_ columns of length 1, so each holds
 * at most one character.
 */
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Food.Middleware.Entities.BaseData;
using System;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// Maps PayMode to selrofen_bt_paymode. The isSysPattern mapping is registered late, but it still
    /// applies because every property is added before the final registration.
    /// </summary>
    public class PayModeMap : EVMETOR.Core.Data.Mapping.EntityMappingConfiguration<PayMode>
    {
        public PayModeMap()
        {
            this.Table("selrofen_bt_paymode");
            // The code key is 2 characters wide, the same width as the memo type and branch type
            // keys.
            this.Property(entity => entity.PayModeNo).HasColumnName("ch_paymodeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            // The display name is required and holds up to 20 characters.
            this.Property(entity => entity.PayModeName).HasColumnName("vch_paymode").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Rate).HasColumnName("num_rate").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Shortcut).HasColumnName("ch_shortcut").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Maxface is a non-nullable decimal and the only required numeric column; Rate above,
            // which is nullable, is not required.
            this.Property(entity => entity.Maxface).HasColumnName("num_maxface").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Pointflag).HasColumnName("ch_pointflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Depositflag maps to ch_deposit rather than a ch_depositflag column, so the property
            // name does not predict the column name.
            this.Property(entity => entity.Depositflag).HasColumnName("ch_deposit").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Check).HasColumnName("ch_check").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // Ticketno is the one non-flag code column here, taking 4 characters.
            this.Property(entity => entity.Ticketno).HasColumnName("ch_ticketno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Validflag).HasColumnName("ch_validflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Hang).HasColumnName("ch_hang").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Member).HasColumnName("ch_member").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Bus).HasColumnName("ch_bus").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Incomeflag).HasColumnName("ch_incomeflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Ctrl).HasColumnName("ch_ctrl").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Free).HasColumnName("ch_free").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Receivedflag).HasColumnName("ch_receivedflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // PosEnableFlag writes to ch_validflag_pos while Validflag above writes to
            // ch_validflag; the two are independent columns.
            this.Property(entity => entity.PosEnableFlag).HasColumnName("ch_validflag_pos").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.CommissionFlag).HasColumnName("ch_commissionflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ActingCollectFlag).HasColumnName("ch_actingcollectflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // isSysPattern has no prefix and a lower-case property name, and both are copied
            // exactly as written.
            this.Property(entity => entity.isSysPattern).HasColumnName("isSysPattern").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.IsOpenMoneyBox).HasColumnName("ch_is_open_money_box").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Registers the configuration after all 23 property chains.
            this.AddToEntityMapping();
        }
    }
}
