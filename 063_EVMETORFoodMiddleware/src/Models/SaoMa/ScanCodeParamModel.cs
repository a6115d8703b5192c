/*
 * Gathers branch and table settings for scan-code ordering into one flat object: branch identity
 * and type, business and settlement modes, open flags, business hours, contact and location, fees,
 * state, and a table and a dish. Every flag and fee is a string, so no format is enforced here.
 * The two business times are nullable and read null when unknown.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.SaoMa
{
    public class ScanCodeParamModel
    {
        public string BranchNo { get; set; }
        public string BranchName { get; set; }
        public string BranchType { get; set; }
        public string ZalreNoMerchantName { get; set; }
        public string DoBusinessType { get; set; }
        public string ShopType { get; set; }
        public string SettlementWay { get; set; }
        public string FastFoodWay { get; set; }
        public string IsOpenMicro { get; set; }
        public string IsOpenSaoMa { get; set; }
        public string IsMicroRegist { get; set; }
        public DateTime? BunessBeginTime { get; set; }
        public DateTime? BunessEndTime { get; set; }
        public string TelPhone { get; set; }
        public string LatitudeAndLongitude { get; set; }
        public string Address { get; set; }
        public string WaterFee { get; set; }
        public string WaterFee2 { get; set; }
        public string FeeType { get; set; }
        public string State { get; set; }
        public string TableNo { get; set; }
        public string DishNo { get; set; }
        public string Spec { get; set; }
        public string DishName { get; set; }
    }
}
