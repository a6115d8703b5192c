using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    /// <summary>
    /// Weather code and name pair. It is Serializable for transfer between processes.
    /// </summary>
    [Serializable]
    public class SysWeather:BaseEntity
    {
        /// <summary>
        /// 天气代码
        /// </summary>
        public virtual string Weatherno { get; set; }

        /// <summary>
        /// 天气名称
        /// </summary>
        public virtual string Weathername { get; set; }
    }

    /// <summary>
    /// Maps SysWeather onto t_sys_weather. Unlike the neighbouring tables, its name has no selrofen_
    /// prefix.
    /// </summary>
    public class SysWeatherMap : EntityMappingConfiguration<SysWeather>
    {
        public SysWeatherMap()
        {
            this.Table("t_sys_weather");
            // The key is a caller-supplied code of at most 2 characters, for example "01".
            this.Property(entity => entity.Weatherno).HasColumnName("ch_weatherno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            // The name is required and capped at 10 characters.
            this.Property(entity => entity.Weathername).HasColumnName("vch_weathername").HasMaxLength(10).HasRequired().AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
