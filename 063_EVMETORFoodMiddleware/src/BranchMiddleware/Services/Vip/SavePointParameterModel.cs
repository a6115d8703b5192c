namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    using EVMETOR.Food.Branch.Core;
    using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
    using System.Collections.Generic;
    
    /// <summary>
    /// Defines the <see cref="SavePointParameterModel" />.
    /// </summary>
    public class SavePointParameterModel
    {
        /// <summary>
        /// Gets or sets the Points.
        /// </summary>
        public List<VipPointLogModel> Points { get; set; }

        /// <summary>
        /// Gets or sets the Log.
        /// </summary>
        public VipMemberLogModel Log { get; set; }
        /// <summary>
        /// Shares its name with its type. Like Points and Log, it stays null until assigned.
        /// </summary>
        public VipMemberCuramountModel VipMemberCuramountModel { get; set; }
    }
}
