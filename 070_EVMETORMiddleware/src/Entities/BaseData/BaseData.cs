/*
 * Defines five entity classes (dish types, dish units, expense types, guests and materials), each
 * paired with a mapping class that binds it to a database table. Each entity is a [Serializable]
 * subclass of BaseEntity with virtual auto-properties and no logic of its own. Each mapping class
 * does all its work in its constructor. It names the table, then builds one chain per property:
 * Property, HasColumnName and, where needed, HasPrimaryKey, HasRequired and HasMaxLength, with
 * each chain ending in AddToEntityMapping. Last, it calls base.AddToEntityMapping. Column names,
 * keys, required flags and length limits live only in the maps, so a change to an entity property
 * usually needs a matching change in its map.
 */
using System;
using System.Linq;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data;
namespace EVMETOR.Middleware.Entities.BaseData
{
    /// <summary>
    /// Holds one row of selrofen_bt_dish_type, keyed by ChTypeno. The string properties whose
    /// columns are limited to one character (ChGiftflag, ChLabelprintFlag, ChTokenflag, ChDZQflag,
    /// ChMPflag) each hold a single-character flag.
    /// </summary>
    [Serializable()]
    public class DishType : BaseEntity
    {
        /// <summary>
        /// 菜品类型编码
        /// </summary>
        public virtual string ChTypeno { get; set; }
        /// <summary>
        /// 菜品类型名
        /// </summary>
        public virtual string VchTypename { get; set; }
        /// <summary>
        /// 菜品系列编码
        /// </summary>
        public virtual string ChSeriesno { get; set; }
        /// <summary>
        /// 是否赠菜得标志
        /// </summary>
        public virtual string ChGiftflag { get; set; }
        /// <summary>
        /// 赠送单量
        /// </summary>
        public virtual decimal? NumGiftunit { get; set; }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public virtual decimal? NumGiftamount { get; set; }
        /// <summary>
        /// 是否打印标签
        /// </summary>
        public virtual string ChLabelprintFlag { get; set; }
        /// <summary>
        /// 是否控台操作
        /// </summary>
        public virtual string ChTokenflag { get; set; }
        /// <summary>
        /// 默认单量
        /// </summary>
        public virtual string ChDZQflag { get; set; }
        /// <summary>
        /// 默认单量
        /// </summary>
        public virtual string ChMPflag { get; set; }
        /// <summary>
        /// 图片名
        /// </summary>
        public virtual string VchPicname { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public virtual string ChOrder { get; set; }
        /// <summary>
        /// 消费积分计算参数
        /// </summary>
        public virtual decimal? PointExchangeRate { get; set; }
    }
    /// <summary>
    /// Every one of the 13 DishType properties gets a column here, though not in declaration order:
    /// ChDZQflag and ChMPflag are registered after PointExchangeRate.
    /// </summary>
    public class DishTypeMap : EntityMappingConfiguration<DishType>
    {
        public DishTypeMap()
        {
            // Table is set before any Property chain, the same order every map in this file uses.
            this.Table("selrofen_bt_dish_type");
            // The key chain has no length limit or HasRequired call, while every other DishType
            // column is marked not required.
            this.Property(entity => entity.ChTypeno).HasColumnName("ch_typeno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.VchTypename).HasColumnName("vch_typename").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // ch_seriesno is limited to 2 characters, the same limit MaterialMap puts on
            // ch_material_seriesno.
            this.Property(entity => entity.ChSeriesno).HasColumnName("ch_seriesno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.ChGiftflag).HasColumnName("ch_giftflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // NumGiftunit and NumGiftamount are nullable decimals mapped as not required, so both
            // properties can stay null when no quantity is stored.
            this.Property(entity => entity.NumGiftunit).HasColumnName("num_giftunit").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NumGiftamount).HasColumnName("num_giftamount").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChLabelprintFlag).HasColumnName("ch_labelprint_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChTokenflag).HasColumnName("ch_tokenflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // vch_picname allows 128 characters, the longest limit in this map.
            this.Property(entity => entity.VchPicname).HasColumnName("vch_picname").HasRequired(false).HasMaxLength(128).AddToEntityMapping();
            this.Property(entity => entity.ChOrder).HasColumnName("ch_order").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // pointExchangeRate is camel-cased, unlike the snake_case ch_, vch_ and num_ column
            // names around it, so keep its exact spelling when editing.
            this.Property(entity => entity.PointExchangeRate).HasColumnName("pointExchangeRate").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.ChDZQflag).HasColumnName("ch_dzqflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChMPflag).HasColumnName("ch_mpflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // base.AddToEntityMapping comes last, after all 13 property chains.
            base.AddToEntityMapping();
        }
    }
    /// <summary>
    /// Holds one row of selrofen_bt_dish_unit. Default is a non-nullable decimal, so unlike the
    /// nullable decimals on the other entities it cannot hold null and starts at 0 on a new
    /// instance.
    /// </summary>
    [Serializable()]
    public class DishUnit : BaseEntity
    {
        public virtual string UnitNo { get; set; }
        public virtual string UnitName { get; set; }
        /// <summary>
        /// NumType is a string, stored in ch_numtype with a one-character limit.
        /// </summary>
        public virtual string NumType { get; set; }
        public virtual decimal Default { get; set; }
    }
    public class DishUnitMap : EntityMappingConfiguration<DishUnit>
    {
        public DishUnitMap()
        {
            this.Table("selrofen_bt_dish_unit");
            // The dish unit number is the key of selrofen_bt_dish_unit. MaterialMap stores unit
            // numbers in columns of up to 3 characters.
            this.Property(entity => entity.UnitNo).HasColumnName("ch_unitno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.UnitName).HasColumnName("vch_unitname").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.NumType).HasColumnName("ch_numtype").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Default).HasColumnName("num_default").HasRequired(false).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
    /// <summary>
    /// Holds one row of selrofen_bt_expens: the key No and the Expens value.
    /// </summary>
    [Serializable()]
    public class ExpensType : BaseEntity
    {
        public virtual string No { get; set; }
        public virtual string Expens { get; set; }
    }
    public class ExpensTypeMap : EntityMappingConfiguration<ExpensType>
    {
        public ExpensTypeMap()
        {
            this.Table("selrofen_bt_expens");
            this.Property(entity => entity.No).HasColumnName("ch_no").HasPrimaryKey().AddToEntityMapping();
            // Expens is the only non-key column in this map, and it is marked required, with a
            // 20-character limit.
            this.Property(entity => entity.Expens).HasColumnName("vch_expens").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
    /// <summary>
    /// Holds one row of selrofen_u_guest. Its mapping class is UGuestMap, which is tied to this
    /// entity by its generic argument rather than by name.
    /// </summary>
    [Serializable()]
    public class Guest : BaseEntity
    {
        /// <summary>
        /// Guestid is the key, stored in ch_guestid, and UGuestMap gives it no length limit.
        /// </summary>
        public virtual string Guestid { get; set; }
        public virtual string GuestName { get; set; }
        public virtual string Sex { get; set; }
        public virtual string Tel { get; set; }
        public virtual string Handtel { get; set; }
        /// <summary>
        /// Birthday is a nullable DateTime mapped to dt_birthday as not required, so it can be left
        /// null.
        /// </summary>
        public virtual DateTime? Birthday { get; set; }
        public virtual string Address { get; set; }
        public virtual string Memo1 { get; set; }
        public virtual string Memo2 { get; set; }
        public virtual string Memo3 { get; set; }
        public virtual string Spec { get; set; }
        public virtual string Liking { get; set; }
    }
    /// <summary>
    /// 宾客目录定义.
    /// </summary>
    public class UGuestMap : EntityMappingConfiguration<Guest>
    {
        public UGuestMap()
        {
            // The guest table uses the selrofen_u_ prefix, not the selrofen_bt_ prefix of the other selrofen
            // tables here.
            this.Table("selrofen_u_guest");
            this.Property(entity => entity.Guestid).HasColumnName("ch_guestid").HasPrimaryKey().AddToEntityMapping();
            // GuestName maps to vch_name rather than a column named after the property. It is the
            // only required column besides the key and allows 16 characters, the same as the two
            // phone columns.
            this.Property(entity => entity.GuestName).HasColumnName("vch_name").HasRequired(true).HasMaxLength(16).AddToEntityMapping();
            this.Property(entity => entity.Sex).HasColumnName("ch_sex").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Tel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            this.Property(entity => entity.Handtel).HasColumnName("vch_handtel").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            this.Property(entity => entity.Birthday).HasColumnName("dt_birthday").HasRequired(false).AddToEntityMapping();
            // vch_address is the longest guest column at 60 characters, while the three memo
            // columns and vch_liking allow 50 each.
            this.Property(entity => entity.Address).HasColumnName("vch_address").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            this.Property(entity => entity.Memo1).HasColumnName("vch_memo1").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Memo2).HasColumnName("vch_memo2").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Memo3).HasColumnName("vch_memo3").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Liking).HasColumnName("vch_liking").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            
            base.AddToEntityMapping();
        }
    }
    /// <summary>
    /// Holds one row of t_stbr_material. The first 35 properties each have a column in MaterialMap,
    /// but the six Name properties at the end do not.
    /// </summary>
    [Serializable()]
    public class Material : BaseEntity
    {
        public virtual string MaterialNo { get; set; }
        public virtual string Subno { get; set; }
        public virtual string MaterialName { get; set; }
        public virtual string Spell { get; set; }
        public virtual string Spec { get; set; }
        public virtual string MaterialSeriesNo { get; set; }
        public virtual string MaterialTypeNo { get; set; }
        public virtual string MaterialUnitNo { get; set; }
        public virtual string MaterialStockUnitNo { get; set; }
        public virtual string MaterialSalesUnitNo { get; set; }
        /// <summary>
        /// MaterialUnitRate, SendRate and MinRate sit beside unit numbers, but the code here only
        /// stores these values and does no conversion between units.
        /// </summary>
        public virtual decimal? MaterialUnitRate { get; set; }
        public virtual decimal? Max { get; set; }
        public virtual decimal? Min { get; set; }
        public virtual string Store2Flag { get; set; }
        public virtual string AutoSubtract { get; set; }
        public virtual string Half { get; set; }
        public virtual string StopFlag { get; set; }
        public virtual decimal? Price { get; set; }
        public virtual string ProviderNo { get; set; }
        public virtual string DownFlag { get; set; }
        public virtual string Stock { get; set; }
        public virtual string Backnum { get; set; }
        public virtual string Ygyh { get; set; }
        public virtual string PlanFlag { get; set; }
        public virtual string KiloFlag { get; set; }
        public virtual string TransFlag { get; set; }
        public virtual string BranchSelfFlag { get; set; }
        public virtual string DistributionUnitNo { get; set; }
        public virtual decimal? SendRate { get; set; }
        public virtual string MinUnitNo { get; set; }
        public virtual decimal? MinRate { get; set; }
        public virtual string DeptNo { get; set; }
        public virtual decimal? StockPrice { get; set; }
        public virtual string DefaultDept { get; set; }
        public virtual string BranchProcessable { get; set; }
        /// <summary>
        /// No Property call in MaterialMap names this property or the five after it, so the map
        /// gives them no column in t_stbr_material.
        /// </summary>
        public virtual string MaterialSeriesName { get; set; }
        public virtual string MaterialTypeName { get; set; }
        public virtual string DistributionUnitName { get; set; }
        public virtual string MaterialUnitName { get; set; }
        public virtual string MaterialStockUnitName { get; set; }
        public virtual string MinUnitName { get; set; }
    }
    /// <summary>
    /// Maps 35 of the 41 Material properties. Six columns are required: vch_materialname,
    /// ch_material_seriesno, ch_material_typeno, ch_material_unitno, ch_ygyh and
    /// ch_BranchProcessable.
    /// </summary>
    public class MaterialMap : EntityMappingConfiguration<Material>
    {
        public MaterialMap()
        {
            // This table takes the t_stbr_ prefix, unlike the selrofen_ tables mapped in this file.
            this.Table("t_stbr_material");
            // This is the only key in the file given a length limit. Here HasMaxLength comes
            // before HasPrimaryKey, while the other maps call HasPrimaryKey on its own.
            this.Property(entity => entity.MaterialNo).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Subno).HasColumnName("vch_subno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.MaterialName).HasColumnName("vch_materialname").HasRequired(true).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Spell).HasColumnName("vch_spell").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            this.Property(entity => entity.MaterialSeriesNo).HasColumnName("ch_material_seriesno").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.MaterialTypeNo).HasColumnName("ch_material_typeno").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
            // Of the four unit-number columns, ch_material_unitno is required, while the stock,
            // sales and minimum unit columns are optional. All four are limited to 3 characters.
            this.Property(entity => entity.MaterialUnitNo).HasColumnName("ch_material_unitno").HasRequired(true).HasMaxLength(3).AddToEntityMapping();
            this.Property(entity => entity.MaterialStockUnitNo).HasColumnName("ch_material_stock_unitno").HasRequired(false).HasMaxLength(3).AddToEntityMapping();
            this.Property(entity => entity.MaterialSalesUnitNo).HasColumnName("ch_material_sales_unitno").HasRequired(false).HasMaxLength(3).AddToEntityMapping();
            this.Property(entity => entity.MaterialUnitRate).HasColumnName("num_material_unit_rate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Max).HasColumnName("num_max").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Min).HasColumnName("num_min").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Store2Flag).HasColumnName("ch_store2_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.AutoSubtract).HasColumnName("ch_auto_subtract").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Half).HasColumnName("ch_half").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.StopFlag).HasColumnName("ch_stopflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Price).HasColumnName("num_price").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.DownFlag).HasColumnName("ch_downflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Stock).HasColumnName("ch_stock").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Backnum).HasColumnName("ch_backnum").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Ygyh).HasColumnName("ch_ygyh").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.PlanFlag).HasColumnName("ch_planflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.KiloFlag).HasColumnName("ch_kiloflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.TransFlag).HasColumnName("ch_transflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // BranchSelfFlag is stored in ch_stockselfflag, a column name that doesn't follow the
            // property name, so search by column name when tracing this field.
            this.Property(entity => entity.BranchSelfFlag).HasColumnName("ch_stockselfflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // DistributionUnitNo maps to ch_send_unitno with a 4-character limit, one more than
            // the other unit-number columns, and SendRate maps to num_send_rate.
            this.Property(entity => entity.DistributionUnitNo).HasColumnName("ch_send_unitno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.SendRate).HasColumnName("num_send_rate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.MinUnitNo).HasColumnName("ch_min_unitno").HasRequired(false).HasMaxLength(3).AddToEntityMapping();
            this.Property(entity => entity.MinRate).HasColumnName("num_min_rate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DeptNo).HasColumnName("ch_deptno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // stock_price lacks the num_ prefix used by the other decimal columns in this map.
            this.Property(entity => entity.StockPrice).HasColumnName("stock_price").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DefaultDept).HasColumnName("ch_defaultdept").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // ch_BranchProcessable mixes upper and lower case, unlike the other column names in
            // this map.
            this.Property(entity => entity.BranchProcessable).HasColumnName("ch_BranchProcessable").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // Called once after all 35 property chains, matching the order in the other maps.
            base.AddToEntityMapping();
        }
    }
}
