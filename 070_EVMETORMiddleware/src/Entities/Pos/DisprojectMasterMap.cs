/*
 * Binds every DisprojectMaster property to a column of selrofen_bt_disproject_master, setting
 * length and required flags and registering each binding. The map itself is then registered once
 * at the end. Unlike the identity keys in DishWarnMap and ExpensFlowMap, the key here is
 * Projectno, which is not marked as generated and holds at most three characters. Only Mstart and
 * Enablebirthday are marked required, and every other non-key column is explicitly optional.
 */
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Pos
{
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// 折扣方案主表 DisprojectMaster Mapping
    /// </summary>
    public class DisprojectMasterMap : EntityMappingConfiguration<DisprojectMaster>
    {
        /// <summary>
        /// Projectno has no HasIdentity, so the value set on the entity is what identifies the row,
        /// limited to three characters. Its column names, Ch_projectno and Vch_projectname, start
        /// with a capital letter, unlike the other columns. The date columns carry a length of 8,
        /// as in DishWarnMap. Operid allows seven characters, and ch_m_typeno is capped at four
        /// here, while DishSpecialMap allows twelve for its own ch_m_typeno.
        /// </summary>
        public DisprojectMasterMap()
        {

            // 表名
            this.Table("selrofen_bt_disproject_master");

            // PK
            // 折扣方案编号 #CH_PROJECTNO
            this.Property(t => t.Projectno)
                .HasColumnName("Ch_projectno")
                .HasMaxLength(3)
                .HasPrimaryKey()
                .AddToEntityMapping();

            // 折扣方案名称 #VCH_PROJECTNAME
            this.Property(t => t.Projectname)
                .HasColumnName("Vch_projectname")
                .HasRequired(false)
                .HasMaxLength(30)
                .AddToEntityMapping();

            // 开始日期 #DT_BEGIN
            this.Property(t => t.Begin)
                .HasColumnName("dt_begin")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            // 结束日期 #DT_END
            this.Property(t => t.End)
                .HasColumnName("dt_end")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            // 星期日 #CH_SUN
            this.Property(t => t.Sun)
                .HasColumnName("ch_sun")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // 星期一 #CH_MON
            this.Property(t => t.Mon)
                .HasColumnName("ch_mon")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // 星期二 #CH_TUES
            this.Property(t => t.Tues)
                .HasColumnName("ch_tues")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // 星期三 #CH_WED
            this.Property(t => t.Wed)
                .HasColumnName("ch_wed")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // 星期四 #CH_THURS
            this.Property(t => t.Thurs)
                .HasColumnName("ch_thurs")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // 星期五 #CH_FRIDAY
            this.Property(t => t.Friday)
                .HasColumnName("ch_friday")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // 星期六 #CH_SAT
            this.Property(t => t.Sat)
                .HasColumnName("ch_sat")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // 已停用 #CH_STOPFLAG
            this.Property(t => t.Stopflag)
                .HasColumnName("ch_stopflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // 会员类型 #CH_M_TYPENO
            this.Property(t => t.Mtypeno)
                .HasColumnName("ch_m_typeno")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            // 特价明细 #CH_DISHFLAG
            this.Property(t => t.Dishflag)
                .HasColumnName("ch_dishflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // 操作员 #VCH_OPERID
            this.Property(t => t.Operid)
                .HasColumnName("vch_operid")
                .HasRequired(false)
                .HasMaxLength(7)
                .AddToEntityMapping();

            // 录入时间 #DT_OPERDATE
            this.Property(t => t.Operdate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            // 开始日期在会员允许折扣天数之前可折扣 #CH_MSTART
            this.Property(t => t.Mstart)
                .HasColumnName("ch_mstart")
                .HasRequired(true)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // 允许会员折扣的天数 #CH_MDAY
            this.Property(t => t.Mday)
                .HasColumnName("ch_mday")
                .HasRequired(false)
                .HasMaxLength(100)
                .AddToEntityMapping();

            // 启用生日折扣 #EnableBirthday
            this.Property(t => t.Enablebirthday)
                .HasColumnName("EnableBirthday")
                .HasRequired(true)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // Runs after every property binding, including the two columns marked required, Mstart
            // and Enablebirthday, so any new property line belongs above it.
            AddToEntityMapping();

        }

    }

}
