/*
 * View model for adding a branch ticket layout; it has no fields of its own.
 */
using EVMETOR.Core.BusinessRules;
using Newtonsoft.Json;

namespace EVMETOR.Middleware.Models
{
    public class BranchCustomTicketAddModel : BaseViewModel
    {
        public BranchCustomTicketAddModel() : base()
        {

        }
    }
}
