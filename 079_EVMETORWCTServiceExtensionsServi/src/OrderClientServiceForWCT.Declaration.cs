using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.WCT3.ClientService.Services;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class OrderClientServiceForWCT : BaseService, IOrderClientService, JALVINO.BCP.ISocketServiceBase
    {
    }
}
