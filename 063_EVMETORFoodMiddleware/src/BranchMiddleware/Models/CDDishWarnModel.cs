namespace EVMETOR.Food.Middleware.BranchMiddleware.Models
{
    /// <summary>
    /// Defines the <see cref="CDDishWarnModel" />.
    /// </summary>
    public class CDDishWarnModel
    {
        public CDDishWarnModel()
        {
            // UpTag starts at 0 and Reson as an empty string. The other strings start as null and
            // the decimals as 0.
            this.UpTag = 0;
            this.Reson = "";
        }
        /// <summary>
        /// Gets or sets the Dishno.
        /// </summary>
        public string Dishno { get; set; }

        /// <summary>
        /// Gets or sets the Spec.
        /// </summary>
        public string Spec { get; set; }

        /// <summary>
        /// Gets or sets the NumWarn.
        /// </summary>
        public decimal NumWarn { get; set; }

        /// <summary>
        /// Gets or sets the NumSale.
        /// </summary>
        public decimal NumSale { get; set; }

        /// <summary>
        /// Gets or sets the ChState.
        /// </summary>
        public string ChState { get; set; }

        /// <summary>
        /// Gets or sets the BeginDate.
        /// </summary>
        public string BeginDate { get; set; }

        /// <summary>
        /// Gets or sets the EndDate.
        /// </summary>
        public string EndDate { get; set; }

        /// <summary>
        /// Gets or sets the UpTag.
        /// </summary>
        public int UpTag { get; set; }
        /// <summary>
        /// Defaults to an empty string, not null.
        /// </summary>
        public string Reson { get; set; }
    }
}
