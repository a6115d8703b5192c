/*
 * Describes one line of a voucher: VoucherDetail holds material, quantity, price, amount, unit and
 * tax values, and VoucherDetailMap binds them to t_hq_st_voucher_detail. Unlike the other entities
 * here, Price and TaxRate are non-nullable decimals and Id is a non-nullable int. A new object
 * therefore holds 0 in these three rather than null. Most other quantity and money values are
 * nullable decimals, and several column names break the num_ prefix pattern.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
    /// <summary>
    /// A voucher line; besides the three key parts, Materialno, Price, TaxRate and UUID are
    /// required.
    /// </summary>
    [Serializable]
    public class VoucherDetail : BaseEntity
    {
        /// <summary>
        /// Brno has no comment of its own; the map binds it to ch_brno as the first part of the
        /// key, four characters wide.
        /// </summary>
        public virtual string Brno { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public virtual string Voucherno { get; set; }

        /// <summary>
        /// id
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 材料代码
        /// </summary>
        public virtual string Materialno { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public virtual Decimal? Num { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        public virtual Decimal Price { get; set; }

        /// <summary>
        /// 赠送数量
        /// </summary>
        public virtual Decimal? NumPresent { get; set; }

        /// <summary>
        /// 销售价
        /// </summary>
        public virtual Decimal? NumSale { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        public virtual Decimal? NumStock { get; set; }

        /// <summary>
        /// 库存单价
        /// </summary>
        public virtual Decimal? PriceStock { get; set; }

        /// <summary>
        /// 盘点数量
        /// </summary>
        public virtual Decimal? NumInventory { get; set; }

        /// <summary>
        /// 成本金额
        /// </summary>
        public virtual Decimal? CostAmount { get; set; }

        /// <summary>
        /// 发货数量
        /// </summary>
        public virtual Decimal? NumFetch { get; set; }

        /// <summary>
        /// 更新库存状态标志0-可以更新 1-调价引起的
        /// </summary>
        public virtual string Stockflag { get; set; }

        /// <summary>
        /// 毛利(操作员由核算改灰色) 
        /// </summary>
        public virtual Decimal? Apply { get; set; }

        /// <summary>
        /// 计量单位
        /// </summary>
        public virtual string Presentunit { get; set; }

        /// <summary>
        /// 转换系数
        /// </summary>
        public virtual Decimal? UnitRate { get; set; }

        /// <summary>
        /// 物资科室代码 
        /// </summary>
        public virtual string TransDeptno { get; set; }

        /// <summary>
        /// 备注 
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 金额 
        /// </summary>
        public virtual Decimal? Amount { get; set; }

        /// <summary>
        /// 库存数量 
        /// </summary>
        public virtual Decimal? StoreNum { get; set; }

        /// <summary>
        /// 批发销售单位 
        /// </summary>
        public virtual string UnitNo { get; set; }

        /// <summary>
        /// 物资税率 
        /// </summary>
        public virtual Decimal TaxRate { get; set; }

       
        /// <summary>
        /// Only chains to BaseEntity, which leaves Id at 0; each line of one voucher needs its own
        /// Id before saving, since two lines left at 0 would share the same key.
        /// </summary>
        public VoucherDetail()
            : base()
        {
        }
    }

    public class VoucherDetailMap : EntityMappingConfiguration<VoucherDetail>
    {
        public VoucherDetailMap()
        {
            this.Table("t_hq_st_voucher_detail");

            this.Property(entity => entity.Brno).HasColumnName("ch_brno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // The key is branch, voucher number and int_id, so each line of one voucher has its own
            // key.
            this.Property(entity => entity.Voucherno).HasColumnName("ch_voucherno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Id is the third key part, an int bound to int_id.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
            // Materialno is required here and seven characters wide, the same width as PdDetail's
            // material column.
            this.Property(entity => entity.Materialno).HasColumnName("ch_materialno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Num).HasColumnName("num_num").HasRequired(false).AddToEntityMapping();
            // Price is a decimal, not a Decimal?, and is marked required, so an unset price holds
            // 0 rather than null.
            this.Property(entity => entity.Price).HasColumnName("num_price").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.NumPresent).HasColumnName("num_num_present").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumSale).HasColumnName("num_num_sale").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumStock).HasColumnName("num_num_stock").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PriceStock).HasColumnName("num_price_stock").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumInventory).HasColumnName("num_num_inventory").HasRequired(false).AddToEntityMapping();
            // CostAmount binds to the column amount, while Amount further down binds to
            // num_amount; these are two separate columns and easy to swap by mistake.
            this.Property(entity => entity.CostAmount).HasColumnName("amount").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumFetch).HasColumnName("num_num_fetch").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Stockflag).HasColumnName("ch_stockflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Apply).HasColumnName("num_apply").HasRequired(false).AddToEntityMapping();
            // Presentunit is limited to three characters.
            this.Property(entity => entity.Presentunit).HasColumnName("ch_presentunit").HasRequired(false).HasMaxLength(3).AddToEntityMapping();
            // UnitRate is nullable, so any code that converts quantities by it must handle a null
            // rate.
            this.Property(entity => entity.UnitRate).HasColumnName("num_unit_rate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.TransDeptno).HasColumnName("ch_trans_deptno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(120).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).AddToEntityMapping();
            // StoreNum binds to store_num, without the num_ prefix that the other quantity columns
            // use.
            this.Property(entity => entity.StoreNum).HasColumnName("store_num").HasRequired(false).AddToEntityMapping();
            // UnitNo gets no maximum length, unlike the other string columns in this map.
            this.Property(entity => entity.UnitNo).HasColumnName("ch_unitno").HasRequired(false).AddToEntityMapping();
            // TaxRate binds to taxRate in mixed case; like Price, it is a non-nullable decimal
            // marked required, so a new line holds a rate of 0 until it is set.
            this.Property(entity => entity.TaxRate).HasColumnName("taxRate").HasRequired(true).AddToEntityMapping();
            // Comes last, after TaxRate, so any new column mapping must go above it.
            this.AddToEntityMapping();
        }
    }
}
