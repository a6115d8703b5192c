/*
 * Declares a WCF service contract whose only operation, Test, answers any HTTP method at the
 * relative URI "test" and returns a raw Stream, with JSON as the declared formats.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;

namespace EVMETOR.KBOrderServices.Interface
{
    [ServiceContract]
    public interface IKBOrderService
    {
        #region APP Interface

        [WebInvoke(Method ="*",  ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json, UriTemplate = "test")]
        [OperationContract]
        Stream Test();

        #endregion
    }
}
