/*
 * Describes how the dish-order line entity UTmpOrderdishQu is stored in table
 * selrofen_u_tmp_orderdish_qu, with all the work done inside one constructor. The constructor
 * first names the table, then runs one fluent chain per entity property. Each chain selects the
 * property with a lambda, gives its column name, optionally sets a required flag and a maximum
 * length, and ends with AddToEntityMapping. Flowid is the only property marked as the primary key.
 * After the last property chain, AddToEntityMapping is called once more on the map itself, with no
 * property selected.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Maps the temporary dish-order line entity onto table selrofen_u_tmp_orderdish_qu, one property
    /// per column, each with a length limit and a required flag.
    /// </summary>
    public class SelrofenUTmpOrderdishQuMap : EntityMappingConfiguration<UTmpOrderdishQu>
    {
        /// <summary>
        /// All configuration happens in this constructor and the class has no other members, so
        /// each new instance of the map runs the same fixed sequence of calls in the same order.
        /// </summary>
        public SelrofenUTmpOrderdishQuMap()
        {
            // Setting the table name is the first step, ahead of every property chain. The string
            // has to match the database table name exactly, because it is the only place in the
            // map where the table is named.
            Table("selrofen_u_tmp_orderdish_qu");

            // Flowid maps to int_flowID and is the only chain that calls HasPrimaryKey. It is also
            // the only chain with no HasRequired call at all. Its max length of 4 is the same
            // value given to the other int_ columns below, such as int_id, int_discount,
            // int_suititem and int_oldid.
            this.Property(entity => entity.Flowid).HasColumnName("int_flowID").HasMaxLength(4)
                .HasPrimaryKey().AddToEntityMapping();
            // Billno is one of seven properties configured with HasRequired(true). The others are
            // Tableno, Id, Status, Sendflag, Print and Deal. Every other chain after the key
            // passes false.
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasRequired(true).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Tableno).HasColumnName("ch_tableno").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
            // Id maps to int_id and is required, but the primary key stays on Flowid. These are
            // two separate columns, so changing one here leaves the other unchanged.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Dishno).HasColumnName("ch_dishno").HasRequired(false).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // Every num_ column in this map gets a max length of 9, except num_disamt near the
            // end, which gets none. By the same pattern, single-character ch_ flag columns such as
            // ch_consult and ch_suitflag get 1.
            this.Property(entity => entity.Num).HasColumnName("num_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Back).HasColumnName("num_back").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Price).HasColumnName("num_price").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Priceorg).HasColumnName("num_price_org").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Priceadd).HasColumnName("num_price_add").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Discount).HasColumnName("int_discount").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            // Memberno maps to vch_memberno. A second property, ChMemberno, maps to ch_memberno
            // further down, and both have a max length of 20. Keep the two pairings distinct when
            // editing either line.
            this.Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Consult).HasColumnName("ch_consult").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Suitflag).HasColumnName("ch_suitflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Suitno).HasColumnName("ch_suitno").HasRequired(false).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Specialflag).HasColumnName("ch_specialflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Faviurable).HasColumnName("ch_faviurable").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Presentflag).HasColumnName("ch_presentflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Hungflag).HasColumnName("ch_hungflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Operid).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // Both dt_ columns, dt_operdate here and dt_orderdate below, get a max length of 8. So
            // does diningtime, even though it has no dt_ prefix.
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Computer).HasColumnName("vch_computer").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Payno).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            // Property No maps to column wirless_no, spelled exactly as it stands here. This is
            // one of the two widest limits in the map at 500, shared only with vch_memo.
            this.Property(entity => entity.No).HasColumnName("wirless_no").HasRequired(false).HasMaxLength(500).AddToEntityMapping();
            this.Property(entity => entity.Orspe).HasColumnName("vch_orspe").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Ordishno).HasColumnName("ch_ordishno").HasRequired(false).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Saveflag).HasColumnName("ch_saveflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Alreadypay).HasColumnName("ch_alreadypay").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // ParentFlowid maps to parent_flowid with the same max length of 4 as the key column
            // int_flowID. Unlike the key, it is not marked as a primary key and is optional.
            this.Property(entity => entity.ParentFlowid).HasColumnName("parent_flowid").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Suititem).HasColumnName("int_suititem").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Priceaddsuit).HasColumnName("num_price_add_suit").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Dishflag).HasColumnName("ch_dishflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Tableprint).HasColumnName("vch_table_print").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Hand).HasColumnName("ch_hand").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Orderstate).HasColumnName("ch_orderstate").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Orderdate).HasColumnName("dt_orderdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Chktext).HasColumnName("vch_chktext").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Specialflagm).HasColumnName("ch_specialflag_m").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Oldid).HasColumnName("int_oldid").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Changamt).HasColumnName("num_changamt").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Mcountflag).HasColumnName("ch_mcountflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Mcount).HasColumnName("num_mcount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Allowanceflag).HasColumnName("ch_allowanceflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Allowanceno).HasColumnName("ch_allowanceno").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            this.Property(entity => entity.Allowance).HasColumnName("num_allowance").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Bookno).HasColumnName("ch_bookno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Orderid).HasColumnName("orderid").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            // Status is required with a max length of 4, the same limit used for the int_ columns,
            // even though its column name has no prefix.
            this.Property(entity => entity.Status).HasColumnName("status").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Mobile).HasColumnName("mobile").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.DishMemo).HasColumnName("vch_dish_memo").HasRequired(false).HasMaxLength(400).AddToEntityMapping();
            this.Property(entity => entity.Note).HasColumnName("note").HasRequired(false).HasMaxLength(400).AddToEntityMapping();
            // DiscountMemo maps to vch_memo, so the property name and the column name differ here.
            // Searching for one name will not find the other. vch_dish_memo on the line above
            // belongs to DishMemo instead.
            this.Property(entity => entity.DiscountMemo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(500).AddToEntityMapping();
            this.Property(entity => entity.Tablenumber).HasColumnName("tablenumber").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.People).HasColumnName("people").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            // Sendflag, Print and Deal, two lines below, are required single-character columns.
            // Together with Status, they are the only required columns after the key block at the
            // top.
            this.Property(entity => entity.Sendflag).HasColumnName("ch_sendflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Billnoold).HasColumnName("ch_billno_old").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Print).HasColumnName("ch_print").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Deal).HasColumnName("ch_deal").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Contact).HasColumnName("contact").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Diningtime).HasColumnName("diningtime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Address).HasColumnName("vch_address").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            this.Property(entity => entity.Payflag).HasColumnName("ch_payflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Wxpayno).HasColumnName("ch_wxpayno").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            this.Property(entity => entity.Paymode).HasColumnName("ch_paymode").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Orderno).HasColumnName("orderno").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Isread).HasColumnName("ch_isread").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // ChMemberno maps to ch_memberno, separate from Memberno and vch_memberno higher up.
            // Each property name pairs with the column that shares its prefix.
            this.Property(entity => entity.ChMemberno).HasColumnName("ch_memberno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Cardremain).HasColumnName("num_card_remain").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Cardpoint).HasColumnName("num_card_point").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Point).HasColumnName("num_point").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            // Reason maps to back_reason, another place where the property name and the column
            // name do not match.
            this.Property(entity => entity.Reason).HasColumnName("back_reason").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            // The column name DaySeq uses mixed case, as do int_flowID and vch_operID above. These
            // strings are kept exactly as written.
            this.Property(entity => entity.DaySeq).HasColumnName("DaySeq").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            // IsTakeOut maps to isTakeout. This line and the num_disamt line below are the only
            // chains with no HasMaxLength call, so neither column gets a length limit.
            this.Property(entity => entity.IsTakeOut).HasColumnName("isTakeout").HasRequired(false).AddToEntityMapping();
            // This property is named num_disamt, exactly the same as its column, unlike the other
            // properties, which use different names from their columns.
            this.Property(entity => entity.num_disamt).HasColumnName("num_disamt").HasRequired(false).AddToEntityMapping();
            // After every property chain, AddToEntityMapping is called once on the map itself with
            // no property selected. New property lines belong above this call so that it stays the
            // last step of the constructor.
            AddToEntityMapping();
        }
    }
}
