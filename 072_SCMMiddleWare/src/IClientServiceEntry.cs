using System.ServiceModel;

using SCM.MiddleWare.Models;

namespace SCM.MiddleWare
{
    /// <summary>
    /// 服务入口 借口
    /// </summary>
    [ServiceContract]
    public interface IClientServiceEntry
    {
        /// <summary>
        /// 调用服务入口
        /// </summary>
        /// <param name="arg">调用参数</param>
        /// <returns></returns>
        [OperationContract]
        string InvokeService(ServiceInvokeParameter arg);
       
    }
}
