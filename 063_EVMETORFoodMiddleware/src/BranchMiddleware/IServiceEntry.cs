/*
 * Declares the WCF service contract: a general InvokeService entry taking a
 * ServiceInvokeParameter, a pair of VIP value conversions, and two branch queries over begin and
 * end dates. Every operation returns a string.
 */
using Newtonsoft.Json;
using System.ServiceModel;
using System.Web;

namespace EVMETOR.Food.Middleware.BranchMiddleware
{
    [ServiceContract]
    public interface IServiceEntry
    {
        [OperationContract]
        string InvokeService(ServiceInvokeParameter arg);

        [OperationContract]
        string MdecryptForVip(string sourceValue);

        /// <summary>
        /// Takes a decimal, while MdecryptForVip takes a string.
        /// </summary>
        [OperationContract]
        string MencryptForVip(decimal sourceValue);

        /// <summary>
        /// 获取回款信息
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">截至日期</param>
        /// <returns></returns>
        [OperationContract]
        string GetConsumptionFlowForPB(string branchNo, string beginDate, string endDate);

        [OperationContract]
        string GetCashFlowForPB(string branchNo, string beginDate, string endDate);
    }
}
