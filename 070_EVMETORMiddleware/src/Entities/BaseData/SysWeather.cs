/*
 * Maps a weather code and its optional name, of up to 10 characters, onto t_sys_weather.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
    [Serializable]
    public class SysWeather : BaseEntity
    {
        // Methods
        public SysWeather()
        {
        }

        // Properties
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string Weatherno { get; set; }

        /// <summary>
        /// 天气名称
        /// </summary>
        public virtual string Weathername { get; set; }
    }

    public class SysWeatherMap : EntityMappingConfiguration<SysWeather>
    {
        public SysWeatherMap()
        {
            // This table name uses the t_sys_ prefix rather than the selrofen_ prefix of the other
            // maps.
            base.Table("t_sys_weather");
            // The key is a code of at most two characters in ch_weatherno.
            base.Property<string>(entity => entity.Weatherno).HasColumnName("ch_weatherno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            base.Property<string>(entity => entity.Weathername).HasColumnName("vch_weathername").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
