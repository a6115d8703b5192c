/*
 * Pairs a type code with its display name and holds no logic.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.StoringWine
{
    public class WineLocalModel
    {
        public string TypeNo { get; set; }
        public string TypeName { get; set; }
    }
}
