using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;

namespace EVMETOR.Client.Common
{
    public static partial class GKitchenLabelPrinter
    {
    }
}
