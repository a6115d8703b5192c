/*
 * Header of a sheet whose details list holds FranchiseBusinessDetailModel lines. details starts
 * out null, so callers must assign a list before adding lines. operdate and audit_date are
 * nullable, so either date may be absent.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Sys
{
    public class FranchiseBusinessMasterModel
    {
        public int flow_id { get; set; }
        public string sheet_no { get; set; }
        public string setting_no { get; set; }
        public string setting_name { get; set; }
        public string operid { get; set; }
        public string main_shopid { get; set; }
        public DateTime? operdate { get; set; }
        public string audit_oper { get; set; }
        public DateTime? audit_date { get; set; }
        public string ch_state { get; set; }
        public string memo { get; set; }
        public List<FranchiseBusinessDetailModel> details { get; set; }
        public string account_name { get; set; }
        public Decimal transfer_balance { get; set; }
        public Decimal total_amt { get; set; }
    }
}
