/*
 * Describes a system operator as SysOperator and maps it through SysOperatorMap onto
 * selrofen_sys_operator. The constructor names the table, makes VchOperID the key and then
 * configures each property in turn. Unlike the employee map, most lines give only a column name.
 * The operator name and four one-character flag columns are the only ones marked required, and
 * Sxid is the only other column given a length.
 */
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Middleware.Entities.Sys
{
    /// <summary>
    /// Holds one operator row. Discount and gift settings are int? or decimal?, several
    /// single-character switches are strings, and the role number is in ChOperRoleno.
    /// </summary>
    [Serializable]
    public class SysOperator : BaseEntity
    {
        /// <summary>
        /// 操作员编号
        /// </summary>
        public virtual string VchOperID { get; set; }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        public virtual string VchOperator { get; set; }
        /// <summary>
        /// 操作员密码
        /// </summary>
        public virtual string VchPassword { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public virtual int? IntDiscount { get; set; }
        /// <summary>
        /// 折扣赠送方式
        /// </summary>
        public virtual string ChFreeMode { get; set; }
        /// <summary>
        /// 折扣赠送额度
        /// </summary>
        public virtual decimal? NumFree { get; set; }
        /// <summary>
        /// 消费赠送方式
        /// </summary>
        public virtual string ChPresentMode { get; set; }
        /// <summary>
        /// 消费赠送额度
        /// </summary>
        public virtual decimal? NumPresent { get; set; }
        /// <summary>
        /// 会员打折比例
        /// </summary>
        public virtual int? IntReportRate { get; set; }
        /// <summary>
        /// 显示原材料进货价格 0-N 1-Y
        /// </summary>
        public virtual string DispMaterialPriceFlag { get; set; }
        /// <summary>
        /// 允许导出数据（Y/N）
        /// </summary>
        public virtual string ChExport { get; set; }
        /// <summary>
        /// 赠券折扣某营业额
        /// </summary>
        public virtual int? IntDiscountFree { get; set; }
        /// <summary>
        /// 赠送券取整
        /// </summary>
        public virtual string ChHalfNum { get; set; }
        /// <summary>
        /// 挂失卡卡号
        /// </summary>
        public virtual string VchCardid { get; set; }
        /// <summary>
        /// AC，DCB
        /// </summary>
        public virtual decimal? NumDcbAc { get; set; }
        /// <summary>
        /// 员工权限编号
        /// </summary>
        public virtual string ChOperRoleno { get; set; }
        /// <summary>
        /// 发料修改原料 Y N
        /// </summary>
        public virtual string ChModifyStockprice { get; set; }
        /// <summary>
        /// 发料修改原料 Y N
        /// </summary>
        public virtual string ChModifyTransprice { get; set; }
        /// <summary>
        /// 进货时是否显示成本
        /// </summary>
        public virtual string DispInpriceFlag { get; set; }
        /// <summary>
        /// DisplayTransPrice is stored in disp_transprice_flag, so its name does not follow its
        /// column the way the other property names do. It is mapped as a required one-character
        /// value.
        /// </summary>
        public virtual string DisplayTransPrice { get; set; }
        /// <summary>
        /// Sxid maps to sxid with a 50-character limit and no required setting.
        /// </summary>
        public virtual string Sxid { get; set; }
    }

    /// <summary>
    /// 操作员信息映射
    /// </summary>
    public class SysOperatorMap : EntityMappingConfiguration<SysOperator>
    {
        /// <summary>
        /// Sets up the mapping for each new instance: the table first, then each property, then the
        /// map itself through AddToEntityMapping.
        /// </summary>
        public SysOperatorMap()
        {
            this.Table("selrofen_sys_operator");
            // The key column string is "Vch_OperID" with a capital V, unlike the lower-case names
            // below. Keep it exactly as written when editing.
            this.Property(entity => entity.VchOperID).HasColumnName("Vch_OperID").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.VchOperator).HasRequired(true).HasMaxLength(20).HasColumnName("vch_operator").AddToEntityMapping();
            // The password column gets no length or required setting, the same as most columns in
            // this map.
            this.Property(entity => entity.VchPassword).HasColumnName("vch_password").AddToEntityMapping();
            this.Property(entity => entity.IntDiscount).HasColumnName("int_discount").AddToEntityMapping();
            this.Property(entity => entity.ChFreeMode).HasColumnName("ch_free_mode").AddToEntityMapping();
            // NumFree, NumPresent and NumDcbAc are decimal?, so they keep fractional values. The
            // rate and discount fields are whole-number int?.
            this.Property(entity => entity.NumFree).HasColumnName("num_free").AddToEntityMapping();
            this.Property(entity => entity.ChPresentMode).HasColumnName("ch_present_mode").AddToEntityMapping();
            this.Property(entity => entity.NumPresent).HasColumnName("num_present").AddToEntityMapping();
            this.Property(entity => entity.IntReportRate).HasColumnName("int_report_rate").AddToEntityMapping();
            // These four flag columns must be present and one character long. The entity comments
            // read them as 0/1 or Y/N codes.
            this.Property(entity => entity.DispMaterialPriceFlag).HasRequired(true).HasMaxLength(1).HasColumnName("disp_material_price_flag").AddToEntityMapping();
            this.Property(entity => entity.ChExport).HasRequired(true).HasMaxLength(1).HasColumnName("ch_export").AddToEntityMapping();
            this.Property(entity => entity.IntDiscountFree).HasColumnName("int_discount_free").AddToEntityMapping();
            this.Property(entity => entity.ChHalfNum).HasColumnName("ch_half_num").AddToEntityMapping();
            this.Property(entity => entity.VchCardid).HasColumnName("vch_cardid").AddToEntityMapping();
            this.Property(entity => entity.NumDcbAc).HasColumnName("num_dcb_ac").AddToEntityMapping();
            this.Property(entity => entity.ChOperRoleno).HasColumnName("ch_oper_roleno").AddToEntityMapping();
            this.Property(entity => entity.ChModifyStockprice).HasColumnName("ch_modify_stockprice").AddToEntityMapping();
            this.Property(entity => entity.ChModifyTransprice).HasColumnName("ch_modify_transprice").AddToEntityMapping();
            this.Property(entity => entity.DispInpriceFlag).HasRequired(true).HasMaxLength(1).HasColumnName("disp_inprice_flag").AddToEntityMapping();
            this.Property(entity => entity.DisplayTransPrice).HasRequired(true).HasMaxLength(1).HasColumnName("disp_transprice_flag").AddToEntityMapping();
            this.Property(entity => entity.Sxid).HasMaxLength(50).HasColumnName("sxid").AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
