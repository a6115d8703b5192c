/*
 * Declares a filtered query for other member models and a send card count query that returns a
 * DataTable.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Models.Vip;
using System.ServiceModel;
using System.Data;

namespace EVMETOR.Middleware.Services.Vip
{
    public interface IVipMemberOther
    {
        IList<VipMemberOtherModel> GetAllMemberOther(string filter);
        DataTable GetSendCardCount(string str);
    }
}
