/*
 * One detail line of a sheet, linking sheet_no and setting_no to a main and a child shop with a
 * decimal rate and transfer_amt. transfer_amt is decimal here but int in FinQueryResultModel.
 */
using System;

namespace EVMETOR.Food.Middleware.Business.Sys
{
    public class FranchiseBusinessDetailModel
    {
        public int flow_id { get; set; } 
        public string sheet_no { get; set; }
        public string setting_no { get; set; }
        public string transfer_no { get; set; }
        public string main_shopid { get; set; }
        public string child_shopid { get; set; }
        public string account_name { get; set; }
        public Decimal rate { get; set; }
        public Decimal transfer_amt { get; set; }
        public DateTime operdate { get; set; }
        public string memo { get; set; }
        public int transfer_status { get; set; }
    }
}
