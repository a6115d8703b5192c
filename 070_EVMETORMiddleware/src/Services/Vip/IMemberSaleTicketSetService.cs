/*
 * Declares one parameterless query that returns a list of member sale ticket set models.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Entities.Vip;
using System.Data.Common;
using System.Transactions;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Middleware.Services.Vip
{
    public interface IMemberSaleTicketSetService
    {
        IList<MemberSaleTicketSetModel> GetAllMemberSaleTicketSet();
    }
}
