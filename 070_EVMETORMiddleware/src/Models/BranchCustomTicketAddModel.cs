using EVMETOR.Core.BusinessRules;
using EVMETOR.Core.Data.DbEntity;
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
