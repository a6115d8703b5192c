/*
 * Declares the header of a stock price adjustment sheet and maps it to table
 * StockPriceAdjustSection_master. Besides the sheet number and branch it keeps a type, three
 * create, update and audit stamps (each an operator ID with a time), a start and end time, a
 * one-character state and a memo. The key columns ch_sheetno and ch_branchno use the same names
 * and widths as in StockPriceAdjustSectionDetailMap, so a header and its detail rows share these
 * two values.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>库存调价单
    /// StockPriceAdjustSection_master
    /// </summary>
    [Serializable]
    public class StockPriceAdjustSectionMaster : BaseEntity
    {
        /// <summary>
        ///调价单号
        ///</summary>
        public virtual string SheetNO
        { get; set; }
        /// <summary>
        ///机构
        ///</summary>
        public virtual string BranchNO
        { get; set; }
        /// <summary>
        ///类型0库存商品调价，1库存屯调价
        ///</summary>
        public virtual string Type
        { get; set; }
        /// <summary>
        ///创建人
        ///</summary>
        public virtual string cdtOperID
        { get; set; }
        /// <summary>
        ///创建时间
        ///</summary>
        public virtual DateTime? cdt
        { get; set; }
        /// <summary>
        ///修改人员
        ///</summary>
        public virtual string udtOperID
        { get; set; }
        /// <summary>
        ///修改时间
        ///</summary>
        public virtual DateTime? udt
        { get; set; }
        /// <summary>
        ///审核人
        ///</summary>
        public virtual string auditOperID
        { get; set; }
        /// <summary>
        ///审核时间
        ///</summary>
        public virtual DateTime? audit
        { get; set; }
        /// <summary>
        ///开单时间
        ///</summary>
        public virtual DateTime? startTime
        { get; set; }
        /// <summary>
        ///停用时间
        ///</summary>
        public virtual DateTime? endTime
        { get; set; }
        /// <summary>
        ///状态
        ///</summary>
        public virtual string state
        { get; set; }
        /// <summary>
        ///备注
        ///</summary>
        public virtual string memo
        { get; set; }
    }

    /// <summary> 库存调价单 StockPriceAdjustSection_master 实体类对应的列名属性 </summary>
    public class StockPriceAdjustSectionMasterMap : EntityMappingConfiguration<StockPriceAdjustSectionMaster>
    {
        /// <summary> 初始化 </summary>
        public StockPriceAdjustSectionMasterMap()
            : base()
        {
            this.Table("StockPriceAdjustSection_master");

            // The key is the pair of a sheet number of up to 12 characters and a branch of up to
            // 4. The detail map adds ch_materialno to this same pair.
            this.Property(entity => entity.SheetNO).HasColumnName("ch_sheetno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();//ch_sheetno
            this.Property(entity => entity.BranchNO).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();//ch_branchno
            // Type is the only property this map marks as required. It is stored in ch_type with
            // room for 2 characters, and the entity comment lists the values 0 and 1.
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(2).HasRequired(true).AddToEntityMapping();//ch_type
            // Each operator column (cdtOperID, udtOperID and auditOperID) is capped at 6
            // characters. Each sits beside an optional time column with no length: cdt, udt and
            // audit.
            this.Property(entity => entity.cdtOperID).HasColumnName("cdtOperID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();//cdtOperID
            this.Property(entity => entity.cdt).HasColumnName("cdt").HasRequired(false).AddToEntityMapping();//cdt
            this.Property(entity => entity.udtOperID).HasColumnName("udtOperID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();//udtOperID
            this.Property(entity => entity.udt).HasColumnName("udt").HasRequired(false).AddToEntityMapping();//udt
            this.Property(entity => entity.auditOperID).HasColumnName("auditOperID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();//auditOperID
            this.Property(entity => entity.audit).HasColumnName("audit").HasRequired(false).AddToEntityMapping();//audit
            // According to the entity comments, startTime is when the sheet opens and endTime is
            // when it stops applying. The map leaves both optional.
            this.Property(entity => entity.startTime).HasColumnName("startTime").HasRequired(false).AddToEntityMapping();//startTime
            this.Property(entity => entity.endTime).HasColumnName("endTime").HasRequired(false).AddToEntityMapping();//endTime
            this.Property(entity => entity.state).HasColumnName("state").HasMaxLength(1).HasRequired(false).AddToEntityMapping();//state
            this.Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(60).HasRequired(false).AddToEntityMapping();//memo

            // Registers the map itself after all thirteen property bindings have been added.
            this.AddToEntityMapping();
        }
    }
}
