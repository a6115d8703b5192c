/*
 * Builds, in one constructor, the column map between the UTmpOrderdishQu record and the table
 * selrofen_u_tmp_orderdish_qu, using the fluent mapping calls of the base configuration class. The
 * table name is set first. Each property is then taken through its own chain: a column name,
 * usually a maximum length, then either a key mark or a required flag, and finally its own
 * AddToEntityMapping call. After the last property chain, one more AddToEntityMapping call is made
 * on the configuration itself, so the constructor's order runs table, properties, then that final
 * call.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Maps the record type to the table "selrofen_u_tmp_orderdish_qu": each column gets its name, its
    /// maximum size and whether it must hold a value. Property names and column names differ in
    /// many places, so a record can only be read or stored through this map.
    /// </summary>
    public class SelrofenUTmpOrderdishQuMap : EntityMappingConfiguration<UTmpOrderdishQu>
    {
        /// <summary>
        /// All mapping work happens here, so a new instance is fully configured when construction
        /// ends; adding or renaming a column means adding or editing one chain in this body, above
        /// the final registration call.
        /// </summary>
        public SelrofenUTmpOrderdishQuMap()
        {
            // The table name is given as a literal and is not derived from the record type's name,
            // so renaming the class or record leaves the table unchanged.
            Table("selrofen_u_tmp_orderdish_qu");

            // Flowid is the only property marked as primary key, and its chain has no HasRequired
            // call, unlike every other property. Any lookup or update keyed on the record relies
            // on this one column.
            this.Property(entity => entity.Flowid).HasColumnName("int_flowID").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // HasRequired() with no argument marks the column as needing a value, while the chains
            // below that pass false mark theirs as optional. Billno, Tableno, Id, Status,
            // Sendflag, Print and Deal are the properties mapped with HasRequired().
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasMaxLength(15).HasRequired()
                .AddToEntityMapping();
            this.Property(entity => entity.Tableno).HasColumnName("ch_tableno").HasMaxLength(4).HasRequired()
                .AddToEntityMapping();
            // Id maps to int_id and is required, but it is not the key; the key is Flowid on
            // int_flowID, so two rows may share an Id as far as this map states.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasRequired()
                .AddToEntityMapping();
            this.Property(entity => entity.Dishno).HasColumnName("ch_dishno").HasMaxLength(7).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasMaxLength(20).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Num).HasColumnName("num_num").HasMaxLength(9).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Back).HasColumnName("num_back").HasMaxLength(9).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Price).HasColumnName("num_price").HasMaxLength(9).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Priceorg).HasColumnName("num_price_org").HasMaxLength(9).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Priceadd).HasColumnName("num_price_add").HasMaxLength(9).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Discount).HasColumnName("int_discount").HasMaxLength(4).HasRequired(false)
                .AddToEntityMapping();
            // Memberno maps to vch_memberno; a second property, ChMemberno, maps to the separate
            // column ch_memberno further down, so the two must not be merged when editing.
            this.Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasMaxLength(20).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Consult).HasColumnName("ch_consult").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Suitflag).HasColumnName("ch_suitflag").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Suitno).HasColumnName("ch_suitno").HasMaxLength(7).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Specialflag).HasColumnName("ch_specialflag").HasMaxLength(1)
                .HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Faviurable).HasColumnName("ch_faviurable").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Presentflag).HasColumnName("ch_presentflag").HasMaxLength(1)
                .HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Hungflag).HasColumnName("ch_hungflag").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Operid).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false)
                .AddToEntityMapping();
            // Operdate, Orderdate and Diningtime all carry a maximum length of 8 in this map; the
            // value is passed as given and this code does not check it against the property's
            // type.
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasMaxLength(8).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Computer).HasColumnName("vch_computer").HasMaxLength(30).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Payno).HasColumnName("ch_payno").HasMaxLength(15).HasRequired(false)
                .AddToEntityMapping();
            // The property No maps to the column wirless_no, spelled exactly as here, so the
            // column string must stay in that form to match the table.
            this.Property(entity => entity.No).HasColumnName("wirless_no").HasMaxLength(10).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Orspe).HasColumnName("vch_orspe").HasMaxLength(20).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Ordishno).HasColumnName("ch_ordishno").HasMaxLength(7).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Saveflag).HasColumnName("ch_saveflag").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Alreadypay).HasColumnName("ch_alreadypay").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            // ParentFlowid maps to parent_flowid, a column of its own; this map sets no link
            // between it and the Flowid key.
            this.Property(entity => entity.ParentFlowid).HasColumnName("parent_flowid").HasMaxLength(4)
                .HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Suititem).HasColumnName("int_suititem").HasMaxLength(4).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Priceaddsuit).HasColumnName("num_price_add_suit").HasMaxLength(9)
                .HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Dishflag).HasColumnName("ch_dishflag").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Tableprint).HasColumnName("vch_table_print").HasMaxLength(1)
                .HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Hand).HasColumnName("ch_hand").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Orderstate).HasColumnName("ch_orderstate").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Orderdate).HasColumnName("dt_orderdate").HasMaxLength(8).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Chktext).HasColumnName("vch_chktext").HasMaxLength(200).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasMaxLength(9).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Specialflagm).HasColumnName("ch_specialflag_m").HasMaxLength(1)
                .HasRequired(false).AddToEntityMapping();
            // Oldid maps to int_oldid and is optional; nothing here ties its value to the Id
            // property.
            this.Property(entity => entity.Oldid).HasColumnName("int_oldid").HasMaxLength(4).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Changamt).HasColumnName("num_changamt").HasMaxLength(9).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Mcountflag).HasColumnName("ch_mcountflag").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Mcount).HasColumnName("num_mcount").HasMaxLength(9).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Allowanceflag).HasColumnName("ch_allowanceflag").HasMaxLength(1)
                .HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Allowanceno).HasColumnName("ch_allowanceno").HasMaxLength(10)
                .HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Allowance).HasColumnName("num_allowance").HasMaxLength(9).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Bookno).HasColumnName("ch_bookno").HasMaxLength(15).HasRequired(false)
                .AddToEntityMapping();
            // Orderid and Orderno map to two different columns, orderid and orderno, each with a
            // maximum length of 50.
            this.Property(entity => entity.Orderid).HasColumnName("orderid").HasMaxLength(50).HasRequired(false)
                .AddToEntityMapping();
            // Status is required, but its column name has no type prefix, unlike most columns in
            // this table, so it cannot be found by searching for a prefixed name.
            this.Property(entity => entity.Status).HasColumnName("status").HasMaxLength(4).HasRequired()
                .AddToEntityMapping();
            this.Property(entity => entity.Mobile).HasColumnName("mobile").HasMaxLength(50).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.DishMemo).HasColumnName("vch_dish_memo").HasMaxLength(400).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Note).HasColumnName("note").HasMaxLength(400).HasRequired(false)
                .AddToEntityMapping();
            // DiscountMemo maps to vch_memo, not to a column with "discount" in its name, and it
            // has the largest maximum length in the map, 500; DishMemo and Note each allow 400.
            this.Property(entity => entity.DiscountMemo).HasColumnName("vch_memo").HasMaxLength(500).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Tablenumber).HasColumnName("tablenumber").HasMaxLength(50).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.People).HasColumnName("people").HasMaxLength(4).HasRequired(false)
                .AddToEntityMapping();
            // Sendflag, Print and Deal are single-character required columns, so a record saved
            // without them breaks the required rule declared here.
            this.Property(entity => entity.Sendflag).HasColumnName("ch_sendflag").HasMaxLength(1).HasRequired()
                .AddToEntityMapping();
            this.Property(entity => entity.Billnoold).HasColumnName("ch_billno_old").HasMaxLength(20).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Print).HasColumnName("ch_print").HasMaxLength(1).HasRequired()
                .AddToEntityMapping();
            this.Property(entity => entity.Deal).HasColumnName("ch_deal").HasMaxLength(1).HasRequired()
                .AddToEntityMapping();
            this.Property(entity => entity.Contact).HasColumnName("contact").HasMaxLength(50).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Diningtime).HasColumnName("diningtime").HasMaxLength(8).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Address).HasColumnName("vch_address").HasMaxLength(60).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Payflag).HasColumnName("ch_payflag").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Wxpayno).HasColumnName("ch_wxpayno").HasMaxLength(100).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Paymode).HasColumnName("ch_paymode").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Orderno).HasColumnName("orderno").HasMaxLength(50).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Isread).HasColumnName("ch_isread").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            // ChMemberno keeps the ch_ prefix in its property name to set it apart from Memberno,
            // which maps to vch_memberno.
            this.Property(entity => entity.ChMemberno).HasColumnName("ch_memberno").HasMaxLength(20).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Cardremain).HasColumnName("num_card_remain").HasMaxLength(9).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Cardpoint).HasColumnName("num_card_point").HasMaxLength(9).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Point).HasColumnName("num_point").HasMaxLength(9).HasRequired(false)
                .AddToEntityMapping();
            // The property Reason maps to back_reason, so the property name alone does not show
            // which column holds the value.
            this.Property(entity => entity.Reason).HasColumnName("back_reason").HasMaxLength(100).HasRequired(false)
                .AddToEntityMapping();
            // DaySeq is the only column name here written with capitals inside it; the string is
            // passed as written and must match the table's column name.
            this.Property(entity => entity.DaySeq).HasColumnName("DaySeq").HasMaxLength(50).HasRequired(false)
                .AddToEntityMapping();
            // IsTakeOut and num_disamt are the only two chains with no HasMaxLength call, so this
            // map sets no size limit for them.
            this.Property(entity => entity.IsTakeOut).HasColumnName("isTakeout").HasRequired(false)
                .AddToEntityMapping();
            // The property num_disamt has the same name as its column, unlike the other
            // properties, which drop the column prefix.
            this.Property(entity => entity.num_disamt).HasColumnName("num_disamt").HasRequired(false)
                .AddToEntityMapping();

            // Each property chain above already ends in its own AddToEntityMapping call; this
            // parameterless call is made once, after the last chain, on the configuration itself
            // rather than on a property.
            AddToEntityMapping();
        }
    }
}
