/*
 * Holds one store's branch information and binds it to the t_hq_branch_info table, keyed by branch
 * number. SysCompanyMap maps every SysCompany property except BranchTypeName to an explicitly
 * named column. BranchTypeName therefore travels on the object but has no column in this map.
 * Besides the key, only VchCompany and ChRegflag are marked required.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Sys
{
    /// <summary>
    /// 门店信息
    /// </summary>
    [Serializable]
    public class SysCompany : BaseEntity
    {        
        /// <summary>
        /// Branch number and the table's only key; no length is set for it, unlike most of the
        /// columns.
        /// </summary>
        public virtual string ChBranchno { get; set; }

        public virtual string VchCompany { get; set; }

        public virtual string VchPrincipal { get; set; }
        
        public virtual string VchTel { get; set; }

        public virtual string VchHandtel { get; set; }
        
        public virtual string VchAddress { get; set; }

        public virtual string ChAreano { get; set; }

        public virtual string ChAreaTypeno { get; set; }

        public virtual string ChRegflag { get; set; }

        public virtual string ChTypeno { get; set; }

        public virtual string ChPriceId { get; set; }

        /// <summary>
        /// Nullable decimal, so an unknown area stays null rather than 0; the map sets no precision
        /// for it.
        /// </summary>
        public virtual decimal? NumAcreage { get; set; }

        /// <summary>
        /// IntTablenum and IntSeatnum are int?, so a missing count is null, kept apart from a count
        /// of 0.
        /// </summary>
        public virtual int? IntTablenum { get; set; }

        public virtual int? IntSeatnum { get; set; }

        public virtual string VchEmail { get; set; }

        /// <summary>
        /// The map binds properties by lambda and column name, so its lines need not follow the
        /// declaration order; IsAndroid is listed after ChStopflag there.
        /// </summary>
        public virtual string IsAndroid { get; set; }


        public virtual string ChStopflag { get; set; }

        public virtual string ChAutostock { get; set; }

        public virtual string VchDogno { get; set; }

        /// <summary>
        /// A string of up to 50 characters in column pospwd; nothing in this file transforms the
        /// value.
        /// </summary>
        public virtual string PosPwd { get; set; }

        public virtual string IsCreateFlow { get; set; }

        /// <summary>
        /// Maps to vch_FranchiseesNo and holds at most 2 characters, e.g. "01".
        /// </summary>
        public virtual string FranchiseesNo { get; set; }

        public virtual string FoodPlazaNo { get; set; }

        public virtual string SaleType { get; set; }

        public virtual string IsNotAllowReturnOrder { get; set; }
        /// <summary>
        /// 门店类型名称
        /// </summary>
        public string BranchTypeName { get; set; }


        /// <summary>
        /// Unlike the virtual properties above, WxDeliveryShopid and MemberTypeno are not virtual,
        /// so a derived class cannot override them, yet both are mapped to columns.
        /// </summary>
        public string WxDeliveryShopid { get; set; }


        public string MemberTypeno { get; set; }
    }

    /// <summary>
    /// 门店信息表
    /// </summary>
    public class SysCompanyMap : EntityMappingConfiguration<SysCompany>
    {
        public SysCompanyMap()
        {
            // This table is named t_hq_branch_info, unlike the selrofen_ tables mapped alongside
            // it, so its name does not follow that prefix.
            this.Table("t_hq_branch_info");
            this.Property(entity => entity.ChBranchno).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();;
            // Company name is required and holds at most 50 characters.
            this.Property(entity => entity.VchCompany).HasColumnName("vch_company").HasRequired(true).HasMaxLength(50).AddToEntityMapping();;
            this.Property(entity => entity.VchPrincipal).HasColumnName("vch_principal").HasRequired(false).HasMaxLength(16).AddToEntityMapping();;
            this.Property(entity => entity.VchTel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(16).AddToEntityMapping();;
            this.Property(entity => entity.VchHandtel).HasColumnName("vch_handtel").HasRequired(false).HasMaxLength(16).AddToEntityMapping();;
            this.Property(entity => entity.VchAddress).HasColumnName("vch_address").HasRequired(false).HasMaxLength(50).AddToEntityMapping();;
            this.Property(entity => entity.ChAreano).HasColumnName("ch_areano").HasRequired(false).HasMaxLength(2).AddToEntityMapping();;
            this.Property(entity => entity.ChAreaTypeno).HasColumnName("ch_area_typeno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();;
            // ChRegflag is a required single character, so a row needs it set although most other
            // flags are optional.
            this.Property(entity => entity.ChRegflag).HasColumnName("ch_regflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();;
            this.Property(entity => entity.ChTypeno).HasColumnName("ch_typeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();;
            // The column name ch_priceId has a capital I, and the string must match the table's
            // column name as written.
            this.Property(entity => entity.ChPriceId).HasColumnName("ch_priceId").HasRequired(false).HasMaxLength(3).AddToEntityMapping();;
            this.Property(entity => entity.NumAcreage).HasColumnName("num_acreage").HasRequired(false).AddToEntityMapping();;
            this.Property(entity => entity.IntTablenum).HasColumnName("int_tablenum").HasRequired(false).AddToEntityMapping();;
            this.Property(entity => entity.IntSeatnum).HasColumnName("int_seatnum").HasRequired(false).AddToEntityMapping();;
            this.Property(entity => entity.VchEmail).HasColumnName("vch_email").HasRequired(false).HasMaxLength(40).AddToEntityMapping();;
            this.Property(entity => entity.ChStopflag).HasColumnName("ch_stopflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();;
            this.Property(entity => entity.IsAndroid).HasColumnName("IsAndroid").HasRequired(false).HasMaxLength(1).AddToEntityMapping();;
            this.Property(entity => entity.ChAutostock).HasColumnName("ch_autostock").HasRequired(false).HasMaxLength(1).AddToEntityMapping();;
            // VchDogno allows 100 characters; it and wx_delivery_shopid are the widest columns
            // here.
            this.Property(entity => entity.VchDogno).HasColumnName("vch_dogno").HasRequired(false).HasMaxLength(100).AddToEntityMapping();;
            this.Property(entity => entity.PosPwd).HasColumnName("pospwd").HasRequired(false).HasMaxLength(50).AddToEntityMapping();;
            this.Property(entity => entity.IsCreateFlow).HasColumnName("iscreateflow").HasRequired(false).HasMaxLength(1).AddToEntityMapping();;
            this.Property(entity => entity.FranchiseesNo).HasColumnName("vch_FranchiseesNo").HasRequired(false).HasMaxLength(2).AddToEntityMapping();;
            this.Property(entity => entity.FoodPlazaNo).HasColumnName("FoodPlazaNo").HasRequired(false).HasMaxLength(4).AddToEntityMapping();;
            this.Property(entity => entity.SaleType).HasColumnName("SaleType").HasRequired(false).HasMaxLength(1).AddToEntityMapping();;
            this.Property(entity => entity.IsNotAllowReturnOrder).HasColumnName("IsNotAllowReturnOrder").HasRequired(false).HasMaxLength(1).AddToEntityMapping();;
            this.Property(entity => entity.WxDeliveryShopid).HasColumnName("wx_delivery_shopid").HasRequired(false).HasMaxLength(100).AddToEntityMapping();;
            this.Property(entity => entity.MemberTypeno).HasColumnName("member_typeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();;
            // Comes after the last property line, so every binding above is already chained when
            // it runs.
            this.AddToEntityMapping();
        }
    }
}
