/*
 * Maps UCpDetail onto selrofen_u_cp_detail, with columns for bill and table, dish identity and
 * names, quantity and prices, set-meal data, waiter, memo and several single-character flags. The
 * key combines FlowID and Id. Apart from those two, only Dishno is required; every other column
 * may be null. As in the other maps, each property is registered by one chained call, and the
 * constructor ends with a parameterless AddToEntityMapping.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Sys
{
    /// <summary>
    /// 厨打沽清(上下单，起菜) 
    /// </summary>
    public class UCpDetailMap : EntityMappingConfiguration<UCpDetail>
    {
        public UCpDetailMap()
        {
            Table(@"selrofen_u_cp_detail");
            // FlowID and Id are both marked as primary key, so the same Id can occur under
            // different FlowID values, and one row is identified only by the pair. The length of
            // 10 on each matches the 10 digits of the int range.
            Property(entity => entity.FlowID).HasColumnName(@"int_flowID").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Id).HasColumnName(@"int_id").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Orderid).HasColumnName(@"int_orderid").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Billno).HasColumnName(@"ch_billno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            Property(entity => entity.Tableno).HasColumnName(@"ch_tableno").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            // Dishno is the only required non-key column. Its 7-character limit equals that of the
            // ch_dishno key in selrofen_cp_dish_print, so a dish code from this table can be used
            // to look up that table's rules.
            Property(entity => entity.Dishno).HasColumnName(@"ch_dishno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            Property(entity => entity.Dishname).HasColumnName(@"vch_dishname").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            Property(entity => entity.English).HasColumnName(@"vch_english").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            Property(entity => entity.Spec).HasColumnName(@"vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            Property(entity => entity.Unit).HasColumnName(@"vch_unit").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // num_num, num_price, num_price_add, the num_suitflag columns, int_barcode and
            // dt_orderdate are declared without a length; only string columns receive a limit in
            // this map.
            Property(entity => entity.Num).HasColumnName(@"num_num").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Price).HasColumnName(@"num_price").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Barcode).HasColumnName(@"int_barcode").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.PriceAdd).HasColumnName(@"num_price_add").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Presentflag).HasColumnName(@"ch_presentflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // cp_suit_name, suitname and vch_dinname allow 60 characters, but their English
            // counterparts cp_suit_name_english, suitname_english and vch_dinname_english allow
            // only 40, so a copied name can be too long for the English column.
            Property(entity => entity.CpSuitName).HasColumnName(@"cp_suit_name").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            Property(entity => entity.Serice).HasColumnName(@"vch_serice").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            Property(entity => entity.Type).HasColumnName(@"vch_type").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            Property(entity => entity.Waitid).HasColumnName(@"vch_waitid").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            Property(entity => entity.Waiter).HasColumnName(@"vch_waiter").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // Optional int_flowid_master column, stored alongside the FlowID key but not part of
            // it.
            Property(entity => entity.FlowidMaster).HasColumnName(@"int_flowid_master").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Suitname).HasColumnName(@"suitname").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            Property(entity => entity.Memo).HasColumnName(@"vch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            Property(entity => entity.Suitflag).HasColumnName(@"num_suitflag").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.SuitflagPrice).HasColumnName(@"num_suitflag_price").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.SuitflagAmt).HasColumnName(@"num_suitflag_amt").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Orderdate).HasColumnName(@"dt_orderdate").HasRequired(false).AddToEntityMapping();
            // vch_chktext allows 200 characters, the largest text limit in this map.
            Property(entity => entity.Chktext).HasColumnName(@"vch_chktext").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            Property(entity => entity.Dinname).HasColumnName(@"vch_dinname").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            Property(entity => entity.CpSuitNameEnglish).HasColumnName(@"cp_suit_name_english").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            Property(entity => entity.SuitnameEnglish).HasColumnName(@"suitname_english").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            Property(entity => entity.DinnameEnglish).HasColumnName(@"vch_dinname_english").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            Property(entity => entity.SuitUnitname).HasColumnName(@"suit_unitname").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // Faviurable, Specialflag, Consult, Allowanceflag and Mcountflag are each optional
            // single-character columns.
            Property(entity => entity.Faviurable).HasColumnName(@"ch_faviurable").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Specialflag).HasColumnName(@"ch_specialflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Consult).HasColumnName(@"ch_consult").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Allowanceflag).HasColumnName(@"ch_allowanceflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Mcountflag).HasColumnName(@"ch_mcountflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Closes the mapping after every column has been registered; new Property calls go
            // above this line.
            AddToEntityMapping();
        }
    }
}
