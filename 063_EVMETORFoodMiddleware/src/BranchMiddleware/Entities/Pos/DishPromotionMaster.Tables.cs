/*
 * Declares column mappings that tie two dish pricing entities to database tables:
 * TBtDishPromotionMasterMap binds DishPromotionMaster to t_bt_dish_promotion_master, and
 * DishSpecialMap binds the DishSpecial entity declared here to selrofen_bt_dish_special. Each
 * map's constructor names its table first, then configures one property at a time with a column
 * name and, where given, a primary key, maximum length or required flag, ending every property
 * chain with AddToEntityMapping. A final AddToEntityMapping on the map itself closes each
 * constructor once all properties are configured.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Configuration for DishPromotionMaster; all its column setup happens in the constructor, so
    /// creating an instance is what defines the mapping.
    /// </summary>
    public class TBtDishPromotionMasterMap : EVMETOR.Food.Branch.Core.Data.Mapping.EntityMappingConfiguration<DishPromotionMaster>
    {
        public TBtDishPromotionMasterMap()
        {
            // The table is named first, ahead of every property chain, in the same order
            // DishSpecialMap and DishWarnMap use.
            this.Table("t_bt_dish_promotion_master");
            
            // Sheetno is the key and is set with HasPrimaryKey alone, without the HasIdentity
            // option that DishSpecialMap uses for FlowID, so this map does not mark it as an
            // identity column.
            this.Property(entity => entity.Sheetno)
                .HasColumnName("ch_sheetno")
                .HasPrimaryKey()
				.AddToEntityMapping();

			// The dish code is limited to 7 characters and required; DishSpecialMap and
			// DishWarnMap give ch_dishno the same length and requirement.
			this.Property(entity => entity.Dishno)
                .HasColumnName("ch_dishno")
                .HasMaxLength(7)
                .IsRequired()
				.AddToEntityMapping();
				
			this.Property(entity => entity.Spec)
                .HasColumnName("vch_spec")
                .HasMaxLength(20)
				.AddToEntityMapping();

			// Amt is required but has no length limit.
			this.Property(entity => entity.Amt)
                .HasColumnName("num_amt")
                .IsRequired()
				.AddToEntityMapping();

			// Begintime and Endtime are optional here, while the Begin and End columns below are
			// required; DishSpecialMap marks none of its date columns as required.
			this.Property(entity => entity.Begintime)
                .HasColumnName("dt_begintime")
				.AddToEntityMapping();

			this.Property(entity => entity.Endtime)
                .HasColumnName("dt_endtime")
				.AddToEntityMapping();

			this.Property(entity => entity.Begin)
                .HasColumnName("dt_begin")
                .IsRequired()
				.AddToEntityMapping();

			this.Property(entity => entity.End)
                .HasColumnName("dt_end")
                .IsRequired()
				.AddToEntityMapping();

			// State, Stop and Trans below are each one-character codes.
			this.Property(entity => entity.State)
                .HasColumnName("ch_state")
                .HasMaxLength(1)
				.AddToEntityMapping();
				
			// VchAudit and Operid share a 6-character limit, while their dates DtAudit and
			// Operdate carry no length or required setting.
			this.Property(entity => entity.VchAudit)
                .HasColumnName("vch_audit")
                .HasMaxLength(6)
				.AddToEntityMapping();

			this.Property(entity => entity.DtAudit)
                .HasColumnName("dt_audit")
				.AddToEntityMapping();
				
			this.Property(entity => entity.Operid)
                .HasColumnName("vch_operid")
                .HasMaxLength(6)
				.AddToEntityMapping();

			this.Property(entity => entity.Operdate)
                .HasColumnName("dt_operdate")
				.AddToEntityMapping();

			this.Property(entity => entity.Stop)
                .HasColumnName("ch_stop")
                .HasMaxLength(1)
				.AddToEntityMapping();

            this.Property(entity => entity.Trans)
                .HasColumnName("ch_trans")
                .HasMaxLength(1)
				.AddToEntityMapping();

			// The seven weekday columns, Sun through Sat, each hold a single character, the width
			// of the single-digit 0-8 values that DishSpecial documents for its own weekday
			// properties.
			this.Property(entity => entity.Sun)
                .HasColumnName("ch_sun")
                .HasMaxLength(1)
				.AddToEntityMapping();
				
			this.Property(entity => entity.Mon)
                .HasColumnName("ch_mon")
                .HasMaxLength(1)
				.AddToEntityMapping();
				
			this.Property(entity => entity.Tues)
                .HasColumnName("ch_tues")
                .HasMaxLength(1)
				.AddToEntityMapping();

			this.Property(entity => entity.Wed)
                .HasColumnName("ch_wed")
                .HasMaxLength(1)
				.AddToEntityMapping();

			this.Property(entity => entity.Thurs)
                .HasColumnName("ch_thurs")
                .HasMaxLength(1)
				.AddToEntityMapping();

			this.Property(entity => entity.Friday)
                .HasColumnName("ch_friday")
                .HasMaxLength(1)
				.AddToEntityMapping();

			this.Property(entity => entity.Sat)
                .HasColumnName("ch_sat")
                .HasMaxLength(1)
				.AddToEntityMapping();
				
			// Called once, after every property has been configured; the same closing call ends
			// DishSpecialMap and DishWarnMap.
			this.AddToEntityMapping();
        }
    }


    /// <summary>
    /// Entity read and written through DishSpecialMap; every property is virtual and maps to one
    /// column of selrofen_bt_dish_special.
    /// </summary>
    [Serializable]
    public class DishSpecial : BaseEntity
    {
	    /// <summary>
	    /// Row key; DishSpecialMap configures it as an identity primary key.
	    /// </summary>
	    public virtual long FlowID { get; set; }

	    ///<summary>
        ///菜品编码
	    ///</summary>
	    public virtual string DishNo { get; set; }

	    ///<summary>
        ///规格名称
	    ///</summary>
	    public virtual string Spec { get; set; }

	    ///<summary>
        ///单笔价格
	    ///</summary>
	    public virtual decimal Price1 { get; set; }

	    ///<summary>
        ///单笔(最优惠)
	    ///</summary>
	    public virtual decimal Price2 { get; set; }

	    ///<summary>
        ///会员价格
	    ///</summary>
	    public virtual decimal MPrice1 { get; set; }

	    ///<summary>
        ///开始日期
	    ///</summary>
	    public virtual DateTime Begin { get; set; }

	    ///<summary>
        ///结束日期
	    ///</summary>
	    public virtual DateTime End { get; set; }

	    ///<summary>
        ///开始时间
	    ///</summary>
	    public virtual DateTime Starttime { get; set; }

	    ///<summary>
        ///结束时间
	    ///</summary>
	    public virtual DateTime Endtime { get; set; }

	    ///<summary>
        ///星期日(0-8)
	    ///</summary>
	    public virtual string Sun { get; set; }

	    ///<summary>
        ///星期一(0-8)
	    ///</summary>
	    public virtual string Mon { get; set; }

	    ///<summary>
        ///星期二(0-8)
	    ///</summary>
	    public virtual string Tues { get; set; }

	    ///<summary>
        ///星期三(0-8)
	    ///</summary>
	    public virtual string Wed { get; set; }

	    ///<summary>
        ///星期四(0-8)
	    ///</summary>
	    public virtual string Thurs { get; set; }

	    ///<summary>
        ///星期五(0-8)
	    ///</summary>
	    public virtual string Friday { get; set; }

	    ///<summary>
        ///星期六(0-8)
	    ///</summary>
	    public virtual string Sat { get; set; }

	    ///<summary>
        ///时段序号(12位)
	    ///</summary>
	    public virtual string No { get; set; }

	    ///<summary>
        ///会员类型序号(12位)
	    ///</summary>
	    public virtual string MTypeno { get; set; }

	    ///<summary>
        ///状态1启用0禁用
	    ///</summary>
	    public virtual string State { get; set; }

	    ///<summary>
        ///建立人
	    ///</summary>
	    public virtual string OperId { get; set; }

	    ///<summary>
        ///建立日期
	    ///</summary>
	    public virtual Nullable<DateTime> OperDate { get; set; }

        /// <summary>
        /// IsMemberDay
        /// </summary>
        public virtual string IsMemberDay { get; set; }

        /// <summary>
        /// MemberDay
        /// </summary>
        public virtual string MemberDay { get; set; }

        /// <summary>
        /// MemberBirthday
        /// </summary>
        public virtual string MemberBirthday { get; set; }
        
    }

    /// <summary>
    /// Maps DishSpecial onto table selrofen_bt_dish_special.
    /// </summary>
    public class DishSpecialMap : EVMETOR.Food.Branch.Core.Data.Mapping.EntityMappingConfiguration<DishSpecial>
    {
        /// <summary>
        /// Builds the whole mapping in the constructor, with properties configured in the order the
        /// entity declares them.
        /// </summary>
        public DishSpecialMap()
        {
            this.Table("selrofen_bt_dish_special");
            
            // HasPrimaryKey takes a configuration lambda here that adds HasIdentity, the one
            // difference from the plain key on Sheetno in the promotion map.
            this.Property(entity => entity.FlowID)
                .HasColumnName("int_flowID")
                .HasPrimaryKey(Id => Id.HasIdentity())
				.AddToEntityMapping();

			// Dish code: required and at most 7 characters, as in the other two maps.
			this.Property(entity => entity.DishNo)
                .HasColumnName("ch_dishno")
                .HasMaxLength(7)
                .IsRequired()
				.AddToEntityMapping();
				
			this.Property(entity => entity.Spec)
                .HasColumnName("vch_spec")
                .HasMaxLength(20)
				.AddToEntityMapping();

			// The three price columns have no required flag or length; as non-nullable decimals
			// they still always hold a value on the entity side.
			this.Property(entity => entity.Price1)
                .HasColumnName("num_price1")
				.AddToEntityMapping();

			this.Property(entity => entity.Price2)
                .HasColumnName("num_price2")
				.AddToEntityMapping();

			this.Property(entity => entity.MPrice1)
                .HasColumnName("num_m_price1")
				.AddToEntityMapping();

			// Begin, End, Starttime and Endtime are non-nullable DateTime properties, yet none is
			// marked IsRequired in this map.
			this.Property(entity => entity.Begin)
                .HasColumnName("dt_begin")
				.AddToEntityMapping();

			this.Property(entity => entity.End)
                .HasColumnName("dt_end")
				.AddToEntityMapping();

			this.Property(entity => entity.Starttime)
                .HasColumnName("dt_starttime")
				.AddToEntityMapping();

			this.Property(entity => entity.Endtime)
                .HasColumnName("dt_endtime")
				.AddToEntityMapping();

			// Each weekday flag is one character, matching the 0-8 range in the entity summaries.
			this.Property(entity => entity.Sun)
                .HasColumnName("ch_sun")
                .HasMaxLength(1)
				.AddToEntityMapping();
				
			this.Property(entity => entity.Mon)
                .HasColumnName("ch_mon")
                .HasMaxLength(1)
				.AddToEntityMapping();
				
			this.Property(entity => entity.Tues)
                .HasColumnName("ch_tues")
                .HasMaxLength(1)
				.AddToEntityMapping();

			this.Property(entity => entity.Wed)
                .HasColumnName("ch_wed")
                .HasMaxLength(1)
				.AddToEntityMapping();

			this.Property(entity => entity.Thurs)
                .HasColumnName("ch_thurs")
                .HasMaxLength(1)
				.AddToEntityMapping();

			this.Property(entity => entity.Friday)
                .HasColumnName("ch_friday")
                .HasMaxLength(1)
				.AddToEntityMapping();

			this.Property(entity => entity.Sat)
                .HasColumnName("ch_sat")
                .HasMaxLength(1)
				.AddToEntityMapping();

			// No and MTypeno allow 12 characters, the width their summaries give.
			this.Property(entity => entity.No)
                .HasColumnName("ch_no")
                .HasMaxLength(12)
				.AddToEntityMapping();

			this.Property(entity => entity.MTypeno)
                .HasColumnName("ch_m_typeno")
                .HasMaxLength(12)
				.AddToEntityMapping();

			// State is one character; its summary gives 1 for enabled and 0 for disabled.
			this.Property(entity => entity.State)
                .HasColumnName("ch_state")
                .HasMaxLength(1)
				.AddToEntityMapping();

			// OperId has no HasMaxLength, unlike the 6-character operator columns in the other
			// maps.
			this.Property(entity => entity.OperId)
                .HasColumnName("vch_operid")
				.AddToEntityMapping();

			// OperDate is the only nullable DateTime on this entity.
			this.Property(entity => entity.OperDate)
                .HasColumnName("dt_operdate")
				.AddToEntityMapping();

            // The three member columns use bare column names without the type prefixes the other
            // columns carry; IsMemberDay and MemberBirthday are one character, MemberDay up to
            // 100.
            this.Property(entity => entity.IsMemberDay)
                .HasColumnName("IsMemberDay")
                .HasMaxLength(1)
				.AddToEntityMapping();

            this.Property(entity => entity.MemberDay)
                .HasColumnName("MemberDay")
                .HasMaxLength(100)
				.AddToEntityMapping();

            this.Property(entity => entity.MemberBirthday)
                .HasColumnName("MemberBirthday")
                .HasMaxLength(1)
				.AddToEntityMapping();

			// Closes the mapping once every property above is configured.
			this.AddToEntityMapping();
        }
    }
}
