using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// Material used by ordered dishes; IDishMaterialService lists it for the automatic sold-out check.
    /// The service contract names it; no caller in the tree reads its members yet.
    /// </summary>
    [Serializable]
    public class OrderDishMaterialFlowModel
    {
    }
}
