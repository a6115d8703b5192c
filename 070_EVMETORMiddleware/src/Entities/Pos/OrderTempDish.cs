/*
 * Defines the record for one ordered dish on a temporary bill and binds it to the table
 * selrofen_u_tmp_orderdish. OrderTempDish holds the row values as virtual auto-properties. It also
 * has one read-only property, DishNoAndSpec, which builds a display string from the dish number
 * and spec and has no column. OrderTempDishMap's constructor sets the table name, then binds
 * properties to columns one at a time with a length, a required flag and key settings. Its last
 * step is AddToEntityMapping. Only the bill number, table number and order round are marked
 * required, so most columns may be left empty.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 客人點菜記錄
    /// </summary>
    [Serializable]
    public class OrderTempDish : BaseEntity
    {
        #region 屬性定義

        /// <summary>
        /// 主鍵
        /// </summary>
        public virtual long IntFlowID { get; set; }

        /// <summary>
        /// 臨時帳單號
        /// </summary>
        public virtual string ChBillno { get; set; }

        /// <summary>
        /// 檯號
        /// </summary>
        public virtual string ChTableno { get; set; }

        /// <summary>
        /// 第幾次下單
        /// </summary>
        public virtual int IntId { get; set; }

        /// <summary>
        /// 點菜菜號
        /// </summary>
        public virtual string ChDishno { get; set; }

        /// <summary>
        /// 點菜時的規格
        /// </summary>
        public virtual string VchSpec { get; set; }

        /// <summary>
        /// 非退菜狀態下的量
        /// </summary>
        public virtual decimal NumNum { get; set; }

        /// <summary>
        /// 退菜狀態下的量
        /// </summary>
        public virtual decimal NumBack { get; set; }

        /// <summary>
        ///  菜品單價
        /// </summary>
        public virtual decimal NumPrice { get; set; }

        /// <summary>
        /// 菜品當時定義的單價
        /// </summary>
        public virtual decimal NumPriceOrg { get; set; }

        /// <summary>
        /// 規格加價
        /// </summary>
        public virtual decimal NumPriceAdd { get; set; }

        /// <summary>
        /// 菜本次折扣
        /// </summary>
        public virtual int? IntDiscount { get; set; }

        /// <summary>
        /// 所屬會員號
        /// </summary>
        public virtual string VchMemberno { get; set; }

        /// <summary>
        /// 點菜時間是否過時段
        /// </summary>
        public virtual string ChConsult { get; set; }

        /// <summary>
        /// 點菜是否爲配菜
        /// </summary>
        public virtual string ChSuitflag { get; set; }

        /// <summary>
        /// 配菜名稱
        /// </summary>
        public virtual string ChSuitno { get; set; }

        /// <summary>
        /// 是否特價菜
        /// </summary>
        public virtual string ChSpecialflag { get; set; }

        /// <summary>
        /// 是否時付餐
        /// </summary>
        public virtual string ChFaviurable { get; set; }

        /// <summary>
        /// 是否贈菜
        /// </summary>
        public virtual string ChPresentflag { get; set; }

        /// <summary>
        /// 是否時砍菜
        /// </summary>
        public virtual string ChHungflag { get; set; }

        /// <summary>
        /// 操作員
        /// </summary>
        public virtual string VchOperID { get; set; }

        /// <summary>
        /// 操作時間
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }

        /// <summary>
        /// 操作機號
        /// </summary>
        public virtual string VchComputer { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public virtual string ChPayno { get; set; }

        /// <summary>
        /// 無線點菜菜牌打印內容
        /// </summary>
        public virtual string WirlessNo { get; set; }

        /// <summary>
        /// 點菜時菜的規格
        /// </summary>
        public virtual string VchOrdishSpec { get; set; }

        /// <summary>
        /// 點菜時菜的關聯號
        /// </summary>
        public virtual string ChOrdishno { get; set; }

        /// <summary>
        /// 點菜類型 1) singleDish 2) no_org3) suitDish 4) official
        /// </summary>
        public virtual string ChSaveflag { get; set; }

        /// <summary>
        /// 是否散客簽單或掛賬
        /// </summary>
        public virtual string ChAlreadypay { get; set; }

        /// <summary>
        /// 配菜菜號
        /// </summary>
        public virtual int? ParentFlowid { get; set; }

        /// <summary>
        /// 是否補打印清單
        /// </summary>
        public virtual string ChUpflag { get; set; }

        /// <summary>
        /// 配菜所屬配菜
        /// </summary>
        public virtual int? IntSuititem { get; set; }

        /// <summary>
        /// 配菜的配菜加價
        /// </summary>
        public virtual decimal NumPriceAddSuit { get; set; }

        /// <summary>
        /// 時菜標誌
        /// </summary>
        public virtual string ChDishflag { get; set; }

        /// <summary>
        /// Stored in vch_table_print, which is declared one character long and optional, even
        /// though its prefix matches the wider text columns.
        /// </summary>
        public virtual string VchTablePrint { get; set; }

        /// <summary>
        /// 手工寫的菜
        /// </summary>
        public virtual string ChHand { get; set; }

        /// <summary>
        /// 特殊狀態的菜點R
        /// </summary>
        public virtual string ChOrderstate { get; set; }

        /// <summary>
        /// 點單時間
        /// </summary>
        public virtual DateTime? DtOrderdate { get; set; }

        /// <summary>
        /// Stored in vch_chktext with room for 200 characters, the second widest text column after
        /// wirless_no.
        /// </summary>
        public virtual string VchChktext { get; set; }

        /// <summary>
        /// 菜數量
        /// </summary>
        public virtual decimal NumAmount { get; set; }

        /// <summary>
        /// Stored in ch_specialflag_m as an optional one-character value, next to but separate from
        /// ChSpecialflag's ch_specialflag column.
        /// </summary>
        public virtual string ChSpecialflagM { get; set; }

        /// <summary>
        /// Stored in ch_mcountflag as an optional one-character value. NumMcount below holds the
        /// decimal head count in its own column.
        /// </summary>
        public virtual string ChMcountflag { get; set; }

        /// <summary>
        /// 每次點菜時的人數
        /// </summary>
        public virtual decimal NumMcount { get; set; }

        /// <summary>
        /// 是否有贈菜信息
        /// </summary>
        public virtual string ChAllowanceflag { get; set; }

        /// <summary>
        /// 贈菜的說明
        /// </summary>
        public virtual string ChAllowanceno { get; set; }

        /// <summary>
        /// 贈送系數
        /// </summary>
        public virtual decimal NumAllowance { get; set; }

        /// <summary>
        /// 原單主鍵
        /// </summary>
        public virtual int IntOldid { get; set; }

        /// <summary>
        /// 贈送金額
        /// </summary>
        public virtual decimal NumChangamt { get; set; }

        /// <summary>
        /// Unlike NumPriceOrg, this is a nullable decimal, so num_price_org1 can be read back as
        /// null rather than 0.
        /// </summary>
        public virtual decimal? NumPriceOrg1 { get; set; }

        /// <summary>
        /// Stored in ch_pageflag as an optional one-character value.
        /// </summary>
        public virtual string ChPageflag { get; set; }

        /// <summary>
        /// 點菜機號
        /// </summary>
        public virtual string PosNo { get; set; }

        /// <summary>
        /// 退菜理由
        /// </summary>
        public virtual string vch_reason { get; set; }

        /// <summary>
        /// 廚打標志
        /// </summary>
        public virtual string ChKitchenPrintFlag { get; set; }

        /// <summary>
        /// 稱重標志
        /// </summary>
        public virtual string WeighingFlag { get; set; }

        /// <summary>
        /// 此菜所屬的系列號：來自於套菜定義欄位“vch_LscSeriesNo”
        /// </summary>
        public virtual string LscSeriesNo { get; set; }

        /// <summary>
        /// 備註：來自於套菜定義欄位“vch_memo”
        /// </summary>
        public virtual string VchMemo { get; set; }

        /// <summary>
        /// 此菜所屬的配菜歸屬菜品的主鍵(套菜結構由原來的2層變成了3層)
        /// </summary>
        public virtual string kz_flowid { get; set; }

        /// <summary>
        /// 退菜操作的操作員(授權人)
        /// </summary>
        public virtual string vch_impower { get; set; }

        /// <summary>
        /// 套菜價格：來自於套菜定義欄位“num_price”
        /// </summary>
        public virtual decimal PriceSuit { get; set; }

        /// <summary>
        /// A plain int mapped to int_barcode. It is 0 on a new object until set, because the
        /// property is not nullable.
        /// </summary>
        public virtual int IntBarCode { get; set; }

        /// <summary>
        /// 菜號+規格
        /// </summary>
        public string DishNoAndSpec
        {
            // Computed on every read from ChDishno and VchSpec. Nothing is cached or stored, and
            // the mapping class gives it no column.
            get
            {
                // A null or empty dish number becomes an empty string, so Trim is never called on
                // null. A value of only spaces passes this check and trims to nothing.
                string dish = String.IsNullOrEmpty(this.ChDishno) ? "" : this.ChDishno.Trim();
                // The spec is tested before trimming. A spec made only of spaces therefore counts
                // as present and produces empty parentheses, for example "A01()".
                if (String.IsNullOrEmpty(this.VchSpec))
                {
                    // With no spec, only the trimmed dish number comes back. A missing dish number
                    // and a missing spec together give an empty result.
                    return dish;
                }
                // Both parts are trimmed before joining. For example, ChDishno " A01 " and VchSpec
                // "Large " give "A01(Large)", and a null ChDishno with VchSpec "L" gives "(L)".
                return dish + "(" + this.VchSpec.Trim() + ")";
            }
        }

        /// <summary>
        /// Stored in cook_batch_mark_no, optional, up to 30 characters.
        /// </summary>
        public virtual string cook_batch_mark_no { get; set; }

        /// <summary>
        /// 補打
        /// </summary>
        public virtual string is_replenish { get; set; }

        /// <summary>
        /// Stored in is_tea_fee as an optional one-character value, like is_replenish above.
        /// </summary>
        public virtual string is_tea_fee { get; set; }
        #endregion
    }

    /// <summary>
    /// Maps OrderTempDish onto selrofen_u_tmp_orderdish. Every member except DishNoAndSpec needs an
    /// entry here. A property added to the class without one is not saved.
    /// </summary>
    public class OrderTempDishMap : EntityMappingConfiguration<OrderTempDish>
    {
        /// <summary>
        /// Steps run in a fixed order: the table name first, then the column bindings, then
        /// AddToEntityMapping as the final call. A new binding must go above that call so it is
        /// configured before that call runs.
        /// </summary>
        public OrderTempDishMap()
        {
            // All the bindings that follow apply to this table name.
            this.Table("selrofen_u_tmp_orderdish");

            // int_flowID is the only column marked as primary key in this mapping. It is also an
            // identity, so the table assigns its value. It is held in a long.
            this.Property(entity => entity.IntFlowID)
                .HasColumnName("int_flowID")
                .HasIdentity()
                .HasPrimaryKey();

            // ch_billno allows 15 characters and is one of only three required columns, with
            // ch_tableno and int_id.
            this.Property(entity => entity.ChBillno)
                .HasColumnName("ch_billno")
                .HasMaxLength(15)
                .HasRequired(true);

            // The table number is limited to 4 characters and must be present on every saved row.
            this.Property(entity => entity.ChTableno)
                .HasColumnName("ch_tableno")
                .HasMaxLength(4)
                .HasRequired(true);

            // int_id is a required integer. Its property is a non-nullable int, so an unset value
            // goes out as 0, not as a missing value.
            this.Property(entity => entity.IntId)
                .HasColumnName("int_id")
                .HasRequired(true);

            // ch_dishno is capped at 7 characters. DishNoAndSpec reads this value.
            this.Property(entity => entity.ChDishno)
                .HasColumnName("ch_dishno")
                .HasMaxLength(7)
                .HasRequired(false);

            // Capped at 20 characters. Stored values within these limits keep DishNoAndSpec to at
            // most 29 characters: 7 + 2 parentheses + 20.
            this.Property(entity => entity.VchSpec)
                .HasColumnName("vch_spec")
                .HasMaxLength(20)
                .HasRequired(false);

            // NumNum and NumBack are non-nullable decimals even though their columns are optional.
            // On a new object they hold 0 until set, so a 0 quantity cannot be told apart from an
            // unset one.
            this.Property(entity => entity.NumNum)
                .HasColumnName("num_num")
                .HasRequired(false);

            this.Property(entity => entity.NumBack)
                .HasColumnName("num_back")
                .HasRequired(false);

            // The three price columns num_price, num_price_org and num_price_add carry no length
            // because they are decimals. Each holds 0 unless assigned.
            this.Property(entity => entity.NumPrice)
                .HasColumnName("num_price")
                .HasRequired(false);

            this.Property(entity => entity.NumPriceOrg)
                .HasColumnName("num_price_org")
                .HasRequired(false);

            this.Property(entity => entity.NumPriceAdd)
                .HasColumnName("num_price_add")
                .HasRequired(false);

            // IntDiscount is an int?, so leaving it unset leaves int_discount without a value
            // instead of writing 0.
            this.Property(entity => entity.IntDiscount)
                .HasColumnName("int_discount")
                .HasRequired(false);

            // Member number, up to 20 characters.
            this.Property(entity => entity.VchMemberno)
                .HasColumnName("vch_memberno")
                .HasMaxLength(20)
                .HasRequired(false);

            // This and the other flag columns declared with length 1 hold a single character each.
            // Longer codes will not fit.
            this.Property(entity => entity.ChConsult)
                .HasColumnName("ch_consult")
                .HasMaxLength(1)
                .HasRequired(false);

            this.Property(entity => entity.ChSuitflag)
                .HasColumnName("ch_suitflag")
                .HasMaxLength(1)
                .HasRequired(false);

            // ch_suitno uses the same 7-character width as ch_dishno.
            this.Property(entity => entity.ChSuitno)
                .HasColumnName("ch_suitno")
                .HasMaxLength(7)
                .HasRequired(false);

            this.Property(entity => entity.ChSpecialflag)
                .HasColumnName("ch_specialflag")
                .HasMaxLength(1)
                .HasRequired(false);

            this.Property(entity => entity.ChFaviurable)
                .HasColumnName("ch_faviurable")
                .HasMaxLength(1)
                .HasRequired(false);

            this.Property(entity => entity.ChPresentflag)
                .HasColumnName("ch_presentflag")
                .HasMaxLength(1)
                .HasRequired(false);

            this.Property(entity => entity.ChHungflag)
                .HasColumnName("ch_hungflag")
                .HasMaxLength(1)
                .HasRequired(false);

            // vch_operID allows 6 characters, the same width as vch_impower here and the operator
            // columns in selrofen_u_handin.
            this.Property(entity => entity.VchOperID)
                .HasColumnName("vch_operID")
                .HasMaxLength(6)
                .HasRequired(false);

            // DtOperdate is a non-nullable DateTime, so an unset value is DateTime.MinValue rather
            // than null. DtOrderdate below is nullable.
            this.Property(entity => entity.DtOperdate)
                .HasColumnName("dt_operdate")
                .HasRequired(false);

            // Machine name, up to 30 characters.
            this.Property(entity => entity.VchComputer)
                .HasColumnName("vch_computer")
                .HasMaxLength(30)
                .HasRequired(false);

            // ch_payno shares the 15-character width of ch_billno.
            this.Property(entity => entity.ChPayno)
                .HasColumnName("ch_payno")
                .HasMaxLength(15)
                .HasRequired(false);

            // At 500 characters, wirless_no is the widest text column in this table.
            this.Property(entity => entity.WirlessNo)
                .HasColumnName("wirless_no")
                .HasMaxLength(500)
                .HasRequired(false);

            // The column name vch_orspe does not follow the property name VchOrdishSpec. It has
            // the same 20-character limit as vch_spec.
            this.Property(entity => entity.VchOrdishSpec)
                .HasColumnName("vch_orspe")
                .HasMaxLength(20)
                .HasRequired(false);

            // ch_ordishno matches the 7-character width of ch_dishno.
            this.Property(entity => entity.ChOrdishno)
                .HasColumnName("ch_ordishno")
                .HasMaxLength(7)
                .HasRequired(false);

            this.Property(entity => entity.ChSaveflag)
                .HasColumnName("ch_saveflag")
                .HasMaxLength(1)
                .HasRequired(false);

            this.Property(entity => entity.ChAlreadypay)
                .HasColumnName("ch_alreadypay")
                .HasMaxLength(1)
                .HasRequired(false);

            // ParentFlowid and IntSuititem are int? values, so their columns can be left without a
            // value.
            this.Property(entity => entity.ParentFlowid)
                .HasColumnName("parent_flowid")
                .HasRequired(false);

            this.Property(entity => entity.ChUpflag)
                .HasColumnName("ch_upflag")
                .HasMaxLength(1)
                .HasRequired(false);

            this.Property(entity => entity.IntSuititem)
                .HasColumnName("int_suititem")
                .HasRequired(false);

            // num_price_add_suit is a separate decimal from num_price_add and defaults to 0 when
            // unset.
            this.Property(entity => entity.NumPriceAddSuit)
                .HasColumnName("num_price_add_suit")
                .HasRequired(false);

            this.Property(entity => entity.ChDishflag)
                .HasColumnName("ch_dishflag")
                .HasMaxLength(1)
                .HasRequired(false);

            this.Property(entity => entity.VchTablePrint)
                .HasColumnName("vch_table_print")
                .HasMaxLength(1)
                .HasRequired(false);

            this.Property(entity => entity.ChHand)
                .HasColumnName("ch_hand")
                .HasMaxLength(1)
                .HasRequired(false);

            this.Property(entity => entity.ChOrderstate)
                .HasColumnName("ch_orderstate")
                .HasMaxLength(1)
                .HasRequired(false);

            // DtOrderdate is nullable, so an order time that was never set is kept apart from a
            // real date.
            this.Property(entity => entity.DtOrderdate)
                .HasColumnName("dt_orderdate")
                .HasRequired(false);

            this.Property(entity => entity.VchChktext)
                .HasColumnName("vch_chktext")
                .HasMaxLength(200)
                .HasRequired(false);

            // NumAmount is a non-nullable decimal, separate from NumNum and NumBack.
            this.Property(entity => entity.NumAmount)
                .HasColumnName("num_amount")
                .HasRequired(false);

            this.Property(entity => entity.ChSpecialflagM)
                .HasColumnName("ch_specialflag_m")
                .HasMaxLength(1)
                .HasRequired(false);

            this.Property(entity => entity.ChMcountflag)
                .HasColumnName("ch_mcountflag")
                .HasMaxLength(1)
                .HasRequired(false);

            // NumMcount is stored as a decimal, not an integer.
            this.Property(entity => entity.NumMcount)
                .HasColumnName("num_mcount")
                .HasRequired(false);

            this.Property(entity => entity.ChAllowanceflag)
                .HasColumnName("ch_allowanceflag")
                .HasMaxLength(1)
                .HasRequired(false);

            // ch_allowanceno allows 20 characters, unlike the single-character ch_allowanceflag
            // before it.
            this.Property(entity => entity.ChAllowanceno)
                .HasColumnName("ch_allowanceno")
                .HasMaxLength(20)
                .HasRequired(false);

            this.Property(entity => entity.NumAllowance)
                .HasColumnName("num_allowance")
                .HasRequired(false);

            // IntOldid is a plain int on an optional column, so an unset value is written as 0.
            this.Property(entity => entity.IntOldid)
                .HasColumnName("int_oldid")
                .HasRequired(false);

            this.Property(entity => entity.NumChangamt)
                .HasColumnName("num_changamt")
                .HasRequired(false);

            // Mapped as nullable, matching the int? and decimal? style used for IntDiscount and
            // ParentFlowid.
            this.Property(entity => entity.NumPriceOrg1)
                .HasColumnName("num_price_org1")
                .HasRequired(false);

            this.Property(entity => entity.ChPageflag)
                .HasColumnName("ch_pageflag")
                .HasMaxLength(1)
                .HasRequired(false);

            // VchMemo allows 60 characters.
            this.Property(entity => entity.VchMemo)
                .HasColumnName("vch_memo")
                .HasMaxLength(60)
                .HasRequired(false);

            // The return reason allows 30 characters.
            this.Property(entity => entity.vch_reason)
                .HasColumnName("vch_reason")
                .HasMaxLength(30)
                .HasRequired(false);

            this.Property(entity => entity.ChKitchenPrintFlag)
                .HasColumnName("ch_kitchenPrintFlag")
                .HasMaxLength(1)
                .HasRequired(false);

            // The property WeighingFlag maps to ch_WeighingFlag. The property name lacks the
            // column's prefix.
            this.Property(entity => entity.WeighingFlag)
                .HasColumnName("ch_WeighingFlag")
                .HasMaxLength(1)
                .HasRequired(false);

            // vch_LscSeriesNo allows only 2 characters, so a longer series number will not fit.
            this.Property(entity => entity.LscSeriesNo)
                .HasColumnName("vch_LscSeriesNo")
                .HasMaxLength(2)
                .HasRequired(false);

            // kz_flowid is text of up to 50 characters, not a number like int_flowID.
            this.Property(entity => entity.kz_flowid)
                .HasColumnName("kz_flowid")
                .HasMaxLength(50)
                .HasRequired(false);

            // vch_impower shares the 6-character operator width of vch_operID.
            this.Property(entity => entity.vch_impower)
                .HasColumnName("vch_impower")
                .HasMaxLength(6)
                .HasRequired(false);

            // PriceSuit maps to num_price_suit, whose name differs from the property.
            this.Property(entity => entity.PriceSuit)
                .HasColumnName("num_price_suit")
                .HasRequired(false);

            this.Property(entity => entity.IntBarCode)
                .HasColumnName("int_barcode")
                .HasRequired(false);
            // These last three bindings call HasRequired before HasMaxLength, the reverse of the
            // order used above. Each is optional.
            this.Property(entity => entity.cook_batch_mark_no)
                .HasColumnName("cook_batch_mark_no")
               .HasRequired(false)
                .HasMaxLength(30);
            this.Property(entity => entity.is_replenish)
                .HasColumnName("is_replenish")
               .HasRequired(false)
                .HasMaxLength(1);
            this.Property(entity => entity.is_tea_fee)
                .HasColumnName("is_tea_fee")
               .HasRequired(false)
                .HasMaxLength(1);
            // This runs once per constructed map, after the table name and all the bindings above
            // are set.
            AddToEntityMapping();
        }
    }
}
