/*
 * Header of a setting whose details list holds FranchiseSettingDetailModel lines and is null until
 * assigned. account_status_flag is kept apart from the header's own status_flag.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Sys
{
    public class FranchiseSettingMasterModel
    {
        public int flow_id { get; set; }
        public string setting_no { get; set; }
        public string setting_name { get; set; }
        public string main_shopid { get; set; }
        public DateTime operdate { get; set; }
        public string status_flag { get; set; }
        public string memo { get; set; }
        public List<FranchiseSettingDetailModel> details { get; set; }
        public string account_name { get; set; }
        public string account_status_flag { get; set; }
    }
}
