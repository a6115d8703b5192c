using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// An order pushed by the takeaway platform; ITakeAwayDishService takes it.
    /// The service contract names it; no caller in the tree reads its members yet.
    /// </summary>
    [Serializable]
    public class ElemPushOrder
    {
    }
}
