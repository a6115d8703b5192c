/*
 * States 0 to 2; the English names alias 已使用 (1) and 不可用 (2).
 */
namespace EVMETOR.Middleware.Models.Vip
{
    using System;

    [Serializable]
    public enum TicketState
    {
        可用,
        已使用,
        Utilized = 已使用,
        UsedOrder = 已使用,
        不可用,
        Disable = 不可用
    }
}
