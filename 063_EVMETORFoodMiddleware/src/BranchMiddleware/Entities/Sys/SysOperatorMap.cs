/*
 * Maps the SysOperator entity onto the selrofen_sys_operator table. The constructor first names
 * the table, then runs one fluent chain per property: each chain gives the column name and, for a
 * few, sets the key, a maximum length or a required flag, then ends with its own
 * AddToEntityMapping call. A final AddToEntityMapping call comes after the last column.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// VchOperID is the primary key, with no length or required call. VchOperator (20 characters)
    /// and the four flag columns DispMaterialPriceFlag, ChExport, DispInpriceFlag and
    /// DisplayTransPrice (1 character each) are the only required columns. Sxid has a 50-character
    /// limit but no required call, and every other column gets only a column name. Each property is
    /// bound by its explicit column string, so DisplayTransPrice maps to disp_transprice_flag
    /// despite its different name, and "Vch_OperID" is passed with its capitals as written.
    /// </summary>
    public class SysOperatorMap : EntityMappingConfiguration<SysOperator>
    {
        /// <summary>
        /// 映射
        /// </summary>
        public SysOperatorMap()
        {
            // The table is named before any Property chain, in the same order as the other maps in
            // this folder: table first, then the columns, then the type-level registration.
            Table("selrofen_sys_operator");
            // 主键
            Property(entity => entity.VchOperID)
                .HasColumnName("Vch_OperID")
                .HasPrimaryKey()
                .AddToEntityMapping();
            // 用户名
            Property(entity => entity.VchOperator)
                .HasColumnName("vch_operator")
                .HasMaxLength(20)
                .HasRequired()
                .AddToEntityMapping();
            // 密码
            Property(entity => entity.VchPassword)
                .HasColumnName("vch_password")
                .AddToEntityMapping();
            // 折扣系数
            Property(entity => entity.IntDiscount)
                .HasColumnName("int_discount")
                .AddToEntityMapping();
            // 赠送方式
            Property(entity => entity.ChFreeMode)
                .HasColumnName("ch_free_mode")
                .AddToEntityMapping();
            // 赠送限额
            Property(entity => entity.NumFree)
                .HasColumnName("num_free")
                .AddToEntityMapping();
            // 赠菜方式
            Property(entity => entity.ChPresentMode)
                .HasColumnName("ch_present_mode")
                .AddToEntityMapping();
            // 赠菜限额
            Property(entity => entity.NumPresent)
                .HasColumnName("num_present")
                .AddToEntityMapping();
            // 上报间隔（分）
            Property(entity => entity.IntReportRate)
                .HasColumnName("int_report_rate")
                .AddToEntityMapping();
            // 是否可查看材料价
            Property(entity => entity.DispMaterialPriceFlag)
                .HasColumnName("disp_material_price_flag")
                .HasMaxLength(1)
                .HasRequired()
                .AddToEntityMapping();
            // 是否可导出
            Property(entity => entity.ChExport)
                .HasColumnName("ch_export")
                .HasMaxLength(1)
                .HasRequired()
                .AddToEntityMapping();
            // 折扣免单
            Property(entity => entity.IntDiscountFree)
                .HasColumnName("int_discount_free")
                .AddToEntityMapping();
            // 按平计算
            Property(entity => entity.ChHalfNum)
                .HasColumnName("ch_half_num")
                .AddToEntityMapping();
            // 卡片权限分离
            Property(entity => entity.VchCardid)
                .HasColumnName("vch_cardid")
                .AddToEntityMapping();
            // 单次折扣额度
            Property(entity => entity.NumDcbAc)
                .HasColumnName("num_dcb_ac")
                .AddToEntityMapping();
            // 角色编号
            Property(entity => entity.ChOperRoleno)
                .HasColumnName("ch_oper_roleno")
                .AddToEntityMapping();
            // 是否修改进价
            Property(entity => entity.ChModifyStockprice)
                .HasColumnName("ch_modify_stockprice")
                .AddToEntityMapping();
            // 变更价格
            Property(entity => entity.ChModifyTransprice)
                .HasColumnName("ch_modify_transprice")
                .AddToEntityMapping();
            // 进价是否可见
            Property(entity => entity.DispInpriceFlag)
                .HasColumnName("disp_inprice_flag")
                .HasMaxLength(1)
                .HasRequired()
                .AddToEntityMapping();
            // 变更价格是否可见
            Property(entity => entity.DisplayTransPrice)
                .HasColumnName("disp_transprice_flag")
                .HasMaxLength(1)
                .HasRequired()
                .AddToEntityMapping();
            // guid
            Property(entity => entity.Sxid)
                .HasColumnName("sxid")
                .HasMaxLength(50)
                .AddToEntityMapping();

            // This call runs after every column chain has ended with its own AddToEntityMapping.
            // New columns belong above it so that they come before this type-level call, as in the
            // other map classes.
            AddToEntityMapping();
        }
    }
}
