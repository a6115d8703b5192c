/*
 * Adds no members and reuses IsSucess, Message and Data from TakeAwayResponseBase under its own
 * type name.
 */
using System.Web;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    public class TakeAwayDishResultModel : TakeAwayResponseBase
    {
    }
}
