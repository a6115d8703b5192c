namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// Defines the <see cref="CDDishBindDish" />.
    /// </summary>
    public class CDDishBindDish
    {
        /// <summary>
        /// Gets or sets the OnlineDishNo.
        /// </summary>
        public string OnlineDishNo { get; set; }

        /// <summary>
        /// Gets or sets the OnlineSpec.
        /// </summary>
        public string OnlineSpec { get; set; }

        /// <summary>
        /// Gets or sets the OnlineSpecId.
        /// </summary>
        public string OnlineSpecId { get; set; }

        /// <summary>
        /// Gets or sets the Dishno.
        /// </summary>
        public string Dishno { get; set; }

        /// <summary>
        /// Gets or sets the Dishspec.
        /// </summary>
        public string Dishspec { get; set; }
    }
}
