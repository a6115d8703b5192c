/*
 * Declares a terminal entity holding a terminal number, host IP, host name, description and a
 * one-character flag. It then maps each of these members to a column of selrofen_sys_pos_ipinfo.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    [Serializable]
    public class PosIpinfo : BaseEntity
    {
        public virtual string ChPosno { get; set; }

        public virtual string ChHostip { get; set; }

        public virtual string ChHostname { get; set; }

        public virtual string VchPosdesc { get; set; }

        public virtual string ChUp { get; set; }
    }

    /// <summary>
    /// Maps each terminal to selrofen_sys_pos_ipinfo, keyed by terminal number alone.
    /// </summary>
    public class PosIpinfoMap : EntityMappingConfiguration<PosIpinfo>
    {
        public PosIpinfoMap()
        {
            Table("selrofen_sys_pos_ipinfo");
            // The key column gets no length cap or required flag, while every other column here is
            // optional and capped.
            this.Property(entity => entity.ChPosno).HasColumnName("ch_posno").HasPrimaryKey().AddToEntityMapping();
            // Host IP, host name and description all share a 20-character cap, which a dotted IPv4
            // address fits within.
            this.Property(entity => entity.ChHostip).HasColumnName("ch_hostip").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.ChHostname).HasColumnName("ch_hostname").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.VchPosdesc).HasColumnName("vch_posdesc").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // ch_up holds at most one character and may be left empty.
            this.Property(entity => entity.ChUp).HasColumnName("ch_up").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            AddToEntityMapping();
        }
    }

}
