/*
 * Declares one member discount call that returns a string and reports a status through the ref
 * code.
 */
using EVMETOR.Middleware.Entities.Vip;
using System.Data.Common;
using System.Transactions;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Middleware.Services.Vip
{
    public interface IDisCountsService
    {
        string Member(DisCountsMemberModel model, ref int code);
    }
}
