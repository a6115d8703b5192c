/*
 * Describes one stock-take detail row and how it is stored: PdDetail holds the values as virtual
 * properties, and PdDetailMap binds each one to a column of t_st_pd_detail. The map gives string
 * columns a maximum length and marks which columns are part of the key or required. Quantities and
 * prices are nullable decimals, and the flags are one-character strings. UUID is not declared here
 * but on BaseEntity, and the map still binds it, so each row carries it as a required column.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
    /// <summary>
    /// One stock-take line, keyed by branch, check number and material and written to
    /// t_st_pd_detail through PdDetailMap; the counted, booked and movement quantities are all
    /// nullable, so arithmetic on them must handle null.
    /// </summary>
    [Serializable]
    public class PdDetail : BaseEntity
    {
        /// <summary>
        /// 总仓代码
        /// </summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        /// 单据行号
        /// </summary>
        public virtual string Checkno { get; set; }

        /// <summary>
        /// 材料代码
        /// </summary>
        public virtual string Materialno { get; set; }

        /// <summary>
        /// 系统数量
        /// </summary>
        public virtual Decimal? SysNum { get; set; }

        /// <summary>
        /// 盘存数量
        /// </summary>
        public virtual Decimal? CheckNum { get; set; }

        /// <summary>
        /// 销售价
        /// </summary>
        public virtual Decimal? SalesUnit { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        public virtual Decimal? CostPrice { get; set; }

        /// <summary>
        /// 实际单位成本
        /// </summary>
        public virtual Decimal? CurChkCost { get; set; }

        /// <summary>
        /// 上次盘点入库数量
        /// </summary>
        public virtual Decimal? PreChkQty { get; set; }

        /// <summary>
        /// 盘存时入库数量
        /// </summary>
        public virtual Decimal? StockQty { get; set; }

        /// <summary>
        /// 盘存时退货数量
        /// </summary>
        public virtual Decimal? ReturnQty { get; set; }

        /// <summary>
        /// 盘存时出库数量
        /// </summary>
        public virtual Decimal? DrawoutQty { get; set; }

        /// <summary>
        /// 盘存时退库数量
        /// </summary>
        public virtual Decimal? DrawretQty { get; set; }

        /// <summary>
        /// 盘存时报损数量
        /// </summary>
        public virtual Decimal? WasteQty { get; set; }

        /// <summary>
        /// 记账状态 0未记账 1已记账
        /// </summary>
        public virtual string Store2Flag { get; set; }

        /// <summary>
        /// 自动冲减标识 0未冲减 1已冲减
        /// </summary>
        public virtual string AutoSubtract { get; set; }

        /// <summary>
        /// 单据状态标志
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 账存数量
        /// </summary>
        public virtual Decimal? SalesCheck { get; set; }

        /// <summary>
        /// 未入账入库控制标志 0-正常 1-调价引起的0库存材料
        /// </summary>
        public virtual string Stockflag { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string Auditing { get; set; }

        /// <summary>
        /// 审核时间
        /// </summary>
        public virtual DateTime? Audit { get; set; }

        /// <summary>
        /// 差异原因
        /// </summary>
        public virtual string Reason { get; set; }

        /// <summary>
        /// 日核算处理标志
        /// </summary>
        public virtual string Daycheck { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string DetailMemo { get; set; }

        /// <summary>
        /// 材料系统代码
        /// </summary>
        public virtual string MaterialSeriesNo { get; set; }

        /// <summary>
        /// 材料类型代码
        /// </summary>
        public virtual string MaterialTypeNo { get; set; }


        /// <summary>
        /// Only chains to BaseEntity and sets nothing, so a new detail starts with every quantity
        /// and flag null; Daycheck and UUID must be filled before the row is written, because the
        /// map marks both as required.
        /// </summary>
        public PdDetail()
            : base()
        {
        }
    }

    /// <summary>
    /// Column binding for PdDetail, where each Property chain names one column, gives its limits
    /// and role, and ends by adding that property to the mapping.
    /// </summary>
    public class PdDetailMap : EntityMappingConfiguration<PdDetail>
    {
        /// <summary>
        /// All mapping happens in the constructor, so creating a PdDetailMap is enough to configure
        /// the entity; the property chains run in order and the closing call comes after the last
        /// column.
        /// </summary>
        public PdDetailMap()
        {
            // Branchno and Checkno use the same column names and lengths (4 and 12) as the key of
            // PdMaster's table, so the first two key parts of a detail row can match one check
            // sheet header.
            this.Table("t_st_pd_detail");

            // The key is branch, check number and Materialno, so each material of a check sheet is
            // its own row.
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Checkno).HasColumnName("ch_checkno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Materialno is limited to seven characters, the same width VoucherDetail gives its
            // material column, so the same material codes fit both tables.
            this.Property(entity => entity.Materialno).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            // The numeric columns get no maximum length, only HasRequired(false), which matches
            // their Decimal? types and allows null as a value.
            this.Property(entity => entity.SysNum).HasColumnName("num_sys_num").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.CheckNum).HasColumnName("num_check_num").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.SalesUnit).HasColumnName("num_sales_unit").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.CostPrice).HasColumnName("num_cost_price").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.CurChkCost).HasColumnName("num_cur_chk_cost").HasRequired(false).AddToEntityMapping();
            // PreChkQty through WasteQty are separate nullable movement quantities; summing them
            // needs a null check on every term, because with C# lifted arithmetic 5 plus a null
            // quantity gives null rather than 5.
            this.Property(entity => entity.PreChkQty).HasColumnName("num_pre_chk_qty").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.StockQty).HasColumnName("num_stock_qty").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ReturnQty).HasColumnName("num_return_qty").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DrawoutQty).HasColumnName("num_drawout_qty").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DrawretQty).HasColumnName("num_drawret_qty").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.WasteQty).HasColumnName("num_waste_qty").HasRequired(false).AddToEntityMapping();
            // Store2Flag, AutoSubtract and State, like Stockflag and Daycheck below, hold one
            // character each; the property comments list 0 and 1 for some of them, but nothing in
            // this map restricts the value.
            this.Property(entity => entity.Store2Flag).HasColumnName("ch_store2_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.AutoSubtract).HasColumnName("ch_auto_subtract").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.SalesCheck).HasColumnName("num_sales_check").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Stockflag).HasColumnName("ch_stockflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Auditing allows six characters, the same width PdMaster gives its checker, auditor,
            // operator and reviewer columns.
            this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // Audit is a nullable DateTime, so a line that has not been audited can leave it
            // empty.
            this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Reason).HasColumnName("vch_reason").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            // Daycheck is the only non-key business column in this map marked required, and
            // nothing here gives it a default, so it must be set on every insert; UUID on the next
            // line is the other required non-key column.
            this.Property(entity => entity.Daycheck).HasColumnName("ch_daycheck").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // UUID comes from BaseEntity and is limited to 40 characters.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.DetailMemo).HasColumnName("vch_detailmemo").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            // MaterialSeriesNo and MaterialTypeNo are optional and take up to ten characters each.
            this.Property(entity => entity.MaterialSeriesNo).HasColumnName("ch_material_seriesno").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            this.Property(entity => entity.MaterialTypeNo).HasColumnName("ch_material_typeno").HasRequired(false).HasMaxLength(10).AddToEntityMapping();

            // Comes after every column has been declared, so a column added later must go above
            // this call.
            this.AddToEntityMapping();
        }
    }
}
