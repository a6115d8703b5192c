/*
 * Bundles the result sets of one handover report query into a single object with no logic of its
 * own. No constructor sets the properties, so each one stays null until a caller assigns it.
 */
using System.Collections.Generic;
using System.Data;

using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Services.Reports
{
    public class HandQueryDetail
    {
        public List<HandoverTotalModel> ListHandTotal { get; set; }
        public List<HandoverDetailModel> ListHandDetail { get; set; }
        public HandoverModel CurrentHandover { get; set; }
        /// <summary>
        /// These three DataTables are untyped, so whoever fills them sets their columns and readers
        /// have to match those columns by name.
        /// </summary>
        public DataTable dtCash { get; set; }
        public DataTable dtMember { get; set; }
        public DataTable dtVoucher { get; set; }
        public IList<HandoverStatisticsDetailModel> HandoverStatisticsDetail { get; set; }
        public IList<DishbackOrChargebackDetailModel> DishbackOrChargebackDetail { get; set; }
        public IList<DishbackOrChargebackTotailModel> DishbackOrChargebackTotail { get; set; }
    }
}
