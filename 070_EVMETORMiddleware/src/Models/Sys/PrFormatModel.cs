/*
 * Plain serializable record of one print format entry: code, name, type, enabled and initial flags
 * as strings, nullable decimal left offset and width, a head string and a nullable count. It has
 * no logic.
 */
using System;

namespace EVMETOR.Middleware.Models.Sys
{
    [Serializable]
    public class PrFormatModel
    {
        public virtual string Ft_no { get; set; }

        public virtual string Ft_name { get; set; }

        public virtual string Ft_type { get; set; }

        public virtual string Ft_enabled { get; set; }

        public virtual string Ft_init { get; set; }

        public virtual decimal? Ft_left { get; set; }

        public virtual decimal? Ft_width { get; set; }

        public virtual string Ft_head { get; set; }

        public virtual int? int_num { get; set; }
    }
}
