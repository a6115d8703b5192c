using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Client.Common.Business.BaseData
{
    /// <summary>
    /// The contract's pay mode lists for table deposits (the checkout pay modes, the pay mode
    /// numbered "1", which makes the linked-table on-account bill, first) and for member tickets
    /// (the pay modes that name a ticket, ch_ticketno).
    /// </summary>
    public partial class PayModeService
    {
        public List<PayModeModel> GetTableDepositPayMode()
        {
            return GetCheckOutPayModel().OrderBy(p => p.Paymodeno.Trim() == "1" ? 0 : 1).ToList();
        }

        public List<PayModeModel> GetVipTkPayMode()
        {
            return GetAllPayMode().Where(p => !string.IsNullOrWhiteSpace(p.Ticketno)).ToList();
        }
    }
}
