using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// A dish line that waits for its weight to be confirmed; IOrderTempService lists them.
    /// The service contract names it; no caller in the tree reads its members yet.
    /// </summary>
    [Serializable]
    public class WeightConfirmDishInfoModel
    {
    }
}
