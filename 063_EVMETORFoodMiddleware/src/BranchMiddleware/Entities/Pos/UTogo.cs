/*
 * Describes one bill record as an entity and maps it onto the selrofen_u_togo table. UTogo holds
 * amounts, contact details, operator ids, dates and single-character status flags. UTogoMap ties
 * each mapped property to its column with HasColumnName, keys the row on ChBillno, and sets
 * required flags and string lengths. It ends with a final AddToEntityMapping after the property
 * calls.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System.ServiceModel;
using Castle.Components.DictionaryAdapter;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    [Serializable]
    public class UTogo : BaseEntity
    {
        public virtual string ChBillno { get; set; }
        /// <summary>
        /// Amounts that may be absent are nullable decimals. Allowance and ForecastChangeAmt are
        /// plain decimals, and besides UUID they are the only columns mapped with IsRequired().
        /// </summary>
        public virtual decimal? NumCost { get; set; }
        public virtual decimal? NumDiscount { get; set; }
        public virtual decimal? NumPresent { get; set; }
        /// <summary>
        /// 应找零
        /// </summary>
        public virtual decimal Allowance { get; set; }
        public virtual decimal? NumBlotout { get; set; }
        public virtual decimal? NumIntend { get; set; }
        public virtual string VchTogoOperID { get; set; }
        public virtual string VchAddress { get; set; }
        public virtual string VchPerson { get; set; }
        public virtual string VchTel { get; set; }
        public virtual string VchOperID { get; set; }
        /// <summary>
        /// The four DateTime? fields, DtOperdate, DtDeliver, DtOrderDate and Diningtime, stay null
        /// until set.
        /// </summary>
        public virtual DateTime? DtOperdate { get; set; }
        public virtual DateTime? DtDeliver { get; set; }
        public virtual string ChPayflag { get; set; }
        public virtual string ChPayno { get; set; }
        public virtual string ChUpflag { get; set; }
        public virtual string VchMemo { get; set; }
        public virtual string ChWxpayno { get; set; }
        
        /// <summary>
        /// ChState, like ChPayflag, ChUpflag and WsFlag, is mapped to a one-character column, so
        /// each holds a single code character.
        /// </summary>
        public virtual string ChState { get; set; }
       
        public virtual string WsFlag { get; set; }
        public virtual string ChOrigin { get; set; }
        public virtual string DaySeq { get; set; }
        public virtual string Getfoodno { get; set; }
        public virtual DateTime? DtOrderDate { get; set; }
        public virtual DateTime? Diningtime { get; set; }
        public virtual string VchMemberNo { get; set; }
        public virtual string ChBillnoOnLine { get; set; }
        public virtual string DiscountMemo { get; set; }
        public virtual string SMSpType { get; set; }
        /// <summary>
        /// ForecastChangeAmt is a non-nullable decimal mapped as required, so a new instance holds
        /// 0 unless it is set.
        /// </summary>
        public virtual decimal ForecastChangeAmt { get; set; }
        public virtual string IsTakeOut { get; set; }

        public virtual string is_print { get; set; }
        public UTogo() { }
    }

    /// <summary>
    /// UTogoMap lists its columns in an order of its own, not the declaration order of UTogo; each
    /// chain names the column, then adds the constraints, then ends in AddToEntityMapping.
    /// </summary>
    public class UTogoMap : EntityMappingConfiguration<UTogo>
    {
        public UTogoMap()
        {
            this.Table("selrofen_u_togo");

            // ChBillno is the only property marked HasPrimaryKey, so the bill number alone
            // identifies a row.
            this.Property(entity => entity.ChBillno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ChBillnoOnLine).HasColumnName("ch_billnoonline").IsRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.NumCost).HasColumnName("num_cost").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumDiscount).HasColumnName("num_discount").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumPresent).HasColumnName("num_present").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Allowance).HasColumnName("num_allowance").IsRequired().AddToEntityMapping();
            this.Property(entity => entity.NumBlotout).HasColumnName("num_blotout").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumIntend).HasColumnName("num_intend").IsRequired(false).AddToEntityMapping();
            // The two operator ids, VchTogoOperID and VchOperID, each allow up to 6 characters.
            this.Property(entity => entity.VchTogoOperID).HasColumnName("vch_togo_operID").IsRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.VchAddress).HasColumnName("vch_address").IsRequired(false).HasMaxLength(60).AddToEntityMapping();
            this.Property(entity => entity.VchPerson).HasColumnName("vch_person").IsRequired(false).HasMaxLength(16).AddToEntityMapping();
            // VchTel allows up to 200 characters, against 16 for VchPerson and 60 for VchAddress.
            this.Property(entity => entity.VchTel).HasColumnName("vch_tel").IsRequired(false).HasMaxLength(200).AddToEntityMapping();
            this.Property(entity => entity.VchOperID).HasColumnName("vch_operID").IsRequired(false).HasMaxLength(6).AddToEntityMapping();
            // The four date columns are mapped with neither IsRequired nor a length, which leaves
            // their nullability to the framework's default and to the DateTime? property type.
            this.Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").AddToEntityMapping();
            this.Property(entity => entity.DtOrderDate).HasColumnName("dt_OrderDate").AddToEntityMapping();
            this.Property(entity => entity.DtDeliver).HasColumnName("dt_deliver").AddToEntityMapping();
            this.Property(entity => entity.Diningtime).HasColumnName("dt_diningtime").AddToEntityMapping();
            this.Property(entity => entity.ChPayflag).HasColumnName("ch_payflag").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChPayno).HasColumnName("ch_payno").IsRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.VchMemo).HasColumnName("vch_memo").IsRequired(false).HasMaxLength(200).AddToEntityMapping();
            this.Property(entity => entity.ChWxpayno).HasColumnName("ch_wxpayno").IsRequired(false).HasMaxLength(100).AddToEntityMapping();
            this.Property(entity => entity.ChState).HasColumnName("ch_state").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            // UUID is not declared in UTogo, so it comes from BaseEntity; here it is required and
            // limited to 40 characters.
            this.Property(entity => entity.UUID).HasColumnName("UUID").IsRequired().HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.WsFlag).HasColumnName("ws_flag").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChOrigin).HasColumnName("ch_origin").IsRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.DaySeq).HasColumnName("DaySeq").IsRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Getfoodno).HasColumnName("ch_getfoodno").IsRequired(false).HasMaxLength(10).AddToEntityMapping();
            this.Property(entity => entity.SMSpType).HasColumnName("vch_sm_sp_type").IsRequired(false).HasMaxLength(20).AddToEntityMapping();
            // DiscountMemo, at 500 characters, is the widest string column of this entity.
            this.Property(entity => entity.DiscountMemo).HasColumnName("vch_discountmemo").IsRequired(false).HasMaxLength(500).AddToEntityMapping();
            this.Property(entity => entity.ForecastChangeAmt).HasColumnName("num_ForecastChangeAmt").IsRequired().AddToEntityMapping();
            // IsTakeOut and is_print are strings with no HasMaxLength call, so no length limit is
            // set for them here.
            this.Property(entity => entity.IsTakeOut).HasColumnName("isTakeout").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.is_print).HasColumnName("is_print").IsRequired(false).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
