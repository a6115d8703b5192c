/*
 * Ticket states are 0, 1 and 2, and 0 is the default.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    [Serializable]
    public enum TicketState
    {
        可用 = 0,

        已使用 = 1,

        不可用 = 2,
    }
}
