/*
 * Holds a branch number and name, a decimal SharingRate, and BigPayMchId and PayMchId strings.
 * SharingRate is set to zero explicitly, which matches the decimal default.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
    public class UnionPaySharingRateInfoModel
    {
        public UnionPaySharingRateInfoModel()
        {
            //Setting Standard Value
            SharingRate = decimal.Zero;
        }

        public string BranchNo { get; set; }

        public string BranchName { get; set; }

        public decimal SharingRate { get; set; }
        public string BigPayMchId { get; set; }
        public string PayMchId { get; set; }
    }
}
