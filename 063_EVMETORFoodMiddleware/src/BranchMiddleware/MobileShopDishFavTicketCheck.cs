/*
 * A plain property bag with string keys for member, dish, spec and branch, plus the dishfav number
 * and its integer id; it holds no logic.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware
{
    public class MobileShopDishFavTicketCheck
    {
        public string memberno { get; set; }

        public string ch_dishfavno { get; set; }

        public string dishno { get; set; }

        public string vch_spec { get; set; }

        public int al_dishfavid { get; set; }

        public string vch_branchno { get; set; }
    }
}
