using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 台位押金 (a deposit taken for a table); IOrderTempService returns and takes it.
    /// The service contract names it; no caller in the tree reads its members yet.
    /// </summary>
    [Serializable]
    public class TableDepositModel
    {
    }
}
