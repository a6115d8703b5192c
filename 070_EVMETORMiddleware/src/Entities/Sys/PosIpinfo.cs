/*
 * Binds one POS machine's network record (host IP, host name, description and a single-character
 * flag) to the selrofen_sys_pos_ipinfo table, keyed by POS number.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Sys
{
    [Serializable]
    public class PosIpinfo : BaseEntity
    {
        /// <summary>
        /// POS机编号
        /// </summary>
        public virtual string ChPosno { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        public virtual string ChHostip { get; set; }

        /// <summary>
        /// PC名称
        /// </summary>
        public virtual string ChHostname { get; set; }

        /// <summary>
        /// POS机描述
        /// </summary>
        public virtual string VchPosdesc { get; set; }

        /// <summary>
        /// 是否开启
        /// </summary>
        public virtual string ChUp { get; set; }
    }

    /// <summary>
    /// POSIP配置表
    /// </summary>
    public class PosIpinfoMap : EntityMappingConfiguration<PosIpinfo>
    {
        public PosIpinfoMap()
        {
            this.Table("selrofen_sys_pos_ipinfo");
            // ChPosno is the only key and gets no length cap, unlike the other columns, so each
            // POS number identifies one row.
            this.Property(entity => entity.ChPosno).HasColumnName("ch_posno").HasPrimaryKey().AddToEntityMapping();;
            // ChHostip, ChHostname and VchPosdesc are each capped at 20 characters; an IPv4 text
            // of at most 15 characters fits.
            this.Property(entity => entity.ChHostip).HasColumnName("ch_hostip").HasRequired(false).HasMaxLength(20).AddToEntityMapping();;
            this.Property(entity => entity.ChHostname).HasColumnName("ch_hostname").HasRequired(false).HasMaxLength(20).AddToEntityMapping();;
            this.Property(entity => entity.VchPosdesc).HasColumnName("vch_posdesc").HasRequired(false).HasMaxLength(20).AddToEntityMapping();;
            // ChUp holds a flag of at most one character.
            this.Property(entity => entity.ChUp).HasColumnName("ch_up").HasRequired(false).HasMaxLength(1).AddToEntityMapping();;
            this.AddToEntityMapping();
        }
    }
}
