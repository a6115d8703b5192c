using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// Header of a branch receipt layout, identified by Ft_no. Its items are
    /// BranchCustomTicketDetail rows with that Ft_no. Every field here is nullable, so a header
    /// with only Ft_no set is still valid.
    /// </summary>
    [Serializable]
    public class BranchCustomTicketMaster : BaseEntity
    {
        /// <summary>
        /// Ft_no
        /// </summary>
        public virtual string Ft_no { get; set; }
        /// <summary>
        /// Ft_name
        /// </summary>
        public virtual string Ft_name { get; set; }
        /// <summary>
        /// Ft_type
        /// </summary>
        public virtual string Ft_type { get; set; }
        /// <summary>
        /// Ft_enabled
        /// </summary>
        public virtual string Ft_enabled { get; set; }
        /// <summary>
        /// ft_init
        /// </summary>
        public virtual string Ft_init { get; set; }
        /// <summary>
        /// Ft_left
        /// </summary>
        public virtual decimal? Ft_left { get; set; }
        /// <summary>
        /// Ft_width
        /// </summary>
        public virtual decimal? Ft_width { get; set; }
        /// <summary>
        /// ft_head
        /// </summary>
        public virtual string Ft_head { get; set; }
        /// <summary>
        /// int_num
        /// </summary>
        public virtual int? int_num { get; set; }
        /// <summary>
        /// Ft_base_no
        /// </summary>
        public virtual string Ft_base_no { get; set; }
    }
}
