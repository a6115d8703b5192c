using System.ServiceModel;
using System.ServiceModel.Web;
using WebService.Model;
using WebService.Model.Message.Request;
using WebService.Model.Message.Response;

namespace WebService
{
    /// <summary>
    /// The master till's service under /cy, as the other tills call it: ConnectServer and
    /// ServerVersion by GET, Print/PrintOrder, MasterLog and GetCurrentTakeNo by a JSON POST.
    /// </summary>
    [ServiceContract]
    public interface ICyService
    {
        [OperationContract]
        [WebGet(UriTemplate = "ConnectServer?TenantCode={tenantCode}&BranchCode={branchCode}&ClientCode={clientCode}", ResponseFormat = WebMessageFormat.Json)]
        bool ConnectServer(string tenantCode, string branchCode, string clientCode);

        [OperationContract]
        [WebGet(UriTemplate = "ServerVersion", ResponseFormat = WebMessageFormat.Json)]
        string ServerVersion();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Print/PrintOrder", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        PrintOrderResponseMessage PrintOrder(PrintOrderRequestMessage request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "MasterLog", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string MasterLog(MasterLogRequest request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCurrentTakeNo", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse GetCurrentTakeNo(SettingRequest request);
    }
}
