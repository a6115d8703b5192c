/*
 * Maps one counted line of a stock count to t_st_pd_detail, with one row per branch, count number
 * and material. PdDetail carries system and counted quantities, cost, the period movement totals
 * and several one-character flags. PdDetailMap binds each of these to its column, adds the
 * inherited UUID, and registers the map last. BranchNo and CheckNo use the same column names and
 * lengths as PdMaster's key, and MaterialNo extends that key, so several material lines can share
 * one count number. No link between the two tables is declared here, and no value is computed.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.Stock
{
    // t_st_pd_detail
    [Serializable]
    public class PdDetail : BaseEntity
    {
        /// <summary>
        /// BranchNo maps to ch_branchno with at most 4 characters and is the first of the three key
        /// columns.
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 盘点单号
        /// </summary>
        public virtual string CheckNo { get; set; }
        /// <summary>
        /// 材料编码
        /// </summary>
        public virtual string MaterialNo { get; set; }
        /// <summary>
        /// 系统数量
        /// </summary>
        public virtual decimal SysNum { get; set; }
        /// <summary>
        /// 盘点数
        /// </summary>
        public virtual decimal CheckNum { get; set; }
        /// <summary>
        /// 销售单位数
        /// </summary>
        public virtual decimal SalesUnitNum { get; set; }
        /// <summary>
        /// 成本价
        /// </summary>
        public virtual decimal CostPrice { get; set; }
        /// <summary>
        /// 盘点金额
        /// </summary>
        public virtual decimal CurrentCheckCost { get; set; }
        /// <summary>
        /// 上期盘点数
        /// </summary>
        public virtual decimal LastNum { get; set; }
        /// <summary>
        /// 本期采购入库数
        /// </summary>
        public virtual decimal TotalPurchaseIn { get; set; }
        /// <summary>
        /// 本期采购退出数
        /// </summary>
        public virtual decimal TotalPurchaseReturn { get; set; }
        /// <summary>
        /// 本期出库数 (配送出库+直拨出库+报损+报溢出库+摆台+加工间成品)
        /// </summary>
        public virtual decimal TotalDrawOutQty { get; set; }
        /// <summary>
        /// 本期退回数 (配送退回+直拨退回+报损+报溢退出+摆台退出+加工间领料 )
        /// </summary>
        public virtual decimal TotalDrawReturnQty { get; set; }
        /// <summary>
        /// 本期损耗数量
        /// </summary>
        public virtual decimal TotalWasteWty { get; set; }
        /// <summary>
        ///  0 或 null 否 ,  1 是 否新增
        /// </summary>
        public virtual string Store2Flag { get; set; }
        /// <summary>
        /// 0 或 null 否 ,  1 是 库存新增
        /// </summary>
        public virtual string AutoSubtract { get; set; }
        /// <summary>
        /// 业务状态 DEL ADD DONE
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 盘点单位数
        /// </summary>
        public virtual decimal SalesUnitCheckNum { get; set; }
        /// <summary>
        /// 新增库存标志 0 未做报表 1 已做报表  2 月初手工入库
        /// </summary>
        public virtual string StockFlag { get; set; }
        /// <summary>
        /// 审核
        /// </summary>
        public virtual string Auditing { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual Nullable<System.DateTime> Audit { get; set; }
        /// <summary>
        /// 调整原因
        /// </summary>
        public virtual string Reason { get; set; }
        /// <summary>
        /// 日盘点标志1:日盘点,NULL月盘点
        /// </summary>
        public virtual string DayCheckFlag { get; set; }

    }
    // t_st_pd_detailMap
    public class PdDetailMap : EntityMappingConfiguration<PdDetail>
    {
        /// <summary>
        /// Besides the properties declared above, the map binds UUID, which PdDetail inherits
        /// through BaseEntity; the map registers itself only after that last property.
        /// </summary>
        public PdDetailMap()
        {
            this.Table("t_st_pd_detail");

            //Property
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

            // CheckNo allows 12 characters, as PdMaster.CheckNo does, so the first two parts of
            // this key (branch, count number) have the same shape as PdMaster's whole key.
            this.Property(entity => entity.CheckNo).HasColumnName("ch_checkno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();

            this.Property(entity => entity.MaterialNo).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();

            // SysNum and CheckNum are stored side by side and no column here holds their
            // difference, so a count of 8 against a system figure of 10 leaves the gap of 2 to
            // whoever reads the row.
            this.Property(entity => entity.SysNum).HasColumnName("num_sys_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.CheckNum).HasColumnName("num_check_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            // SalesUnitNum maps to num_sales_unit and SalesUnitCheckNum further down maps to
            // num_sales_check; property and column names differ, so SQL written against the table
            // needs these pairs.
            this.Property(entity => entity.SalesUnitNum).HasColumnName("num_sales_unit").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.CostPrice).HasColumnName("num_cost_price").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            // CurrentCheckCost is stored as given and is not computed from CheckNum and CostPrice
            // in this class.
            this.Property(entity => entity.CurrentCheckCost).HasColumnName("num_cur_chk_cost").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            // LastNum lives in num_pre_chk_qty, and the next two properties use num_stock_qty and
            // num_return_qty, column names that do not follow the property names.
            this.Property(entity => entity.LastNum).HasColumnName("num_pre_chk_qty").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.TotalPurchaseIn).HasColumnName("num_stock_qty").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.TotalPurchaseReturn).HasColumnName("num_return_qty").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            // Each draw total is a single figure covering the several movement kinds listed in its
            // property comment, and the breakdown is not stored in this table.
            this.Property(entity => entity.TotalDrawOutQty).HasColumnName("num_drawout_qty").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.TotalDrawReturnQty).HasColumnName("num_drawret_qty").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.TotalWasteWty).HasColumnName("num_waste_qty").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            // Store2Flag, AutoSubtract, State, StockFlag and DayCheckFlag are all mapped with a
            // maximum length of 1, so each holds a single code character.
            this.Property(entity => entity.Store2Flag).HasColumnName("ch_store2_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.AutoSubtract).HasColumnName("ch_auto_subtract").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.SalesUnitCheckNum).HasColumnName("num_sales_check").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.StockFlag).HasColumnName("ch_stockflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            // Auditing is capped at 6 characters, the same length PdMaster uses for its auditor,
            // operator and person fields.
            this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

            // Audit is a nullable DateTime on an optional column, so an unaudited line can carry
            // null.
            this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();

            this.Property(entity => entity.Reason).HasColumnName("vch_reason").HasRequired(false).HasMaxLength(100).AddToEntityMapping();

            // DayCheckFlag is declared optional, as its comment says NULL means a monthly count.
            // Inserts must still satisfy whatever the column actually allows.
            this.Property(entity => entity.DayCheckFlag).HasColumnName("ch_daycheck").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            // UUID is the only column in this map marked HasRequired(true), and it is limited to
            // 16 characters.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(16).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
