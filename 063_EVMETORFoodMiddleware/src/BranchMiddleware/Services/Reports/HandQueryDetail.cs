namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Reports
{
    using System.Collections.Generic;
    using System.Data;
    using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

    /// <summary>
    /// Defines the <see cref="HandQueryDetail" />.
    /// </summary>
    public class HandQueryDetail
    {
        /// <summary>
        /// Gets or sets the ListHandTotal.
        /// </summary>
        public List<HandoverTotalModel> ListHandTotal { get; set; }

        /// <summary>
        /// Gets or sets the ListHandDetail.
        /// </summary>
        public List<HandoverDetailModel> ListHandDetail { get; set; }

        /// <summary>
        /// Gets or sets the CurrentHandover.
        /// </summary>
        public HandoverModel CurrentHandover { get; set; }

        /// <summary>
        /// Gets or sets the dtCash.
        /// </summary>
        public DataTable dtCash { get; set; }

        /// <summary>
        /// Gets or sets the dtMember.
        /// </summary>
        public DataTable dtMember { get; set; }

        /// <summary>
        /// Gets or sets the dtVoucher.
        /// </summary>
        public DataTable dtVoucher { get; set; }

        /// <summary>
        /// Gets or sets the HandoverStatisticsDetail.
        /// </summary>
        public IList<HandoverStatisticsDetailModel> HandoverStatisticsDetail { get; set; }

        /// <summary>
        /// Gets or sets the DishbackOrChargebackDetail.
        /// </summary>
        public IList<DishbackOrChargebackDetailModel> DishbackOrChargebackDetail { get; set; }

        /// <summary>
        /// Gets or sets the DishbackOrChargebackTotail.
        /// </summary>
        public IList<DishbackOrChargebackTotailModel> DishbackOrChargebackTotail { get; set; }

       
    }
}
