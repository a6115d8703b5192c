/*
 * Defines a duplex WCF contract that requires a session. A client opens the session with Connect,
 * and the service calls back into the client through IClientConnectCallback on that session. Every
 * operation on both sides is one-way and returns void, as one-way operations must. A caller
 * therefore gets no reply and no fault back from any call, so errors on the other side go unseen.
 */
namespace EVMETOR.Middleware.SaoMaClientCallBack
{
    using System.ServiceModel;
    
    [ServiceContract(SessionMode=SessionMode.Required, CallbackContract=typeof(IClientConnectCallback))]
    public interface IClientConnect
    {
        /// <summary>
        /// The default for parms applies only to C# callers compiled against this interface; WCF
        /// still sends parms in every message.
        /// </summary>
        [OperationContract(IsInitiating=true, IsOneWay=true, IsTerminating=false)]
        void Connect(UserClientModel user, string parms = "");
        /// <summary>
        /// Disconnect and SendMsg are both marked terminating, so after either one the session
        /// closes. Any further call needs a new session, which any of these initiating operations
        /// can start.
        /// </summary>
        [OperationContract(IsInitiating=true, IsOneWay=true, IsTerminating=true)]
        void Disconnect();
        [OperationContract(IsInitiating=true, IsOneWay=true, IsTerminating=true)]
        void SendMsg(string msg);
    }
    [ServiceContract]
    public interface IClientConnectCallback
    {
        /// <summary>
        /// Callbacks travel over the client's session channel, so they reach only clients whose
        /// session is still open.
        /// </summary>
        [OperationContract(IsOneWay=true, IsInitiating=true, IsTerminating=false)]
        void Test(string msg);
        [OperationContract(IsOneWay=true, IsInitiating=true, IsTerminating=false)]
        void AddBarCodeOrder(string orderno);
        [OperationContract(IsOneWay=true, IsInitiating=true, IsTerminating=false)]
        void AuthrizeWeb(string sxid, string posno);
        [OperationContract(IsOneWay=true, IsInitiating=true, IsTerminating=false)]
        void GenerateQrCode(string OperId, string sxid, string posno);
        [OperationContract(IsOneWay=true, IsInitiating=true, IsTerminating=false)]
        void BarCodeOrderPay(string tableno);
        /// <summary>
        /// The amount is passed as decimal, so the figure crosses the wire without floating-point
        /// rounding.
        /// </summary>
        [OperationContract(IsOneWay=true, IsInitiating=true, IsTerminating=false)]
        void FinishOrderPay(string tableno, string ch_billno, string paymodeno, decimal payamount);
        [OperationContract(IsOneWay=true, IsInitiating=true, IsTerminating=false)]
        void UpLoadHqBranchBusinessModel(string branchNo, string businessModel);
        [OperationContract(IsOneWay=true, IsInitiating=true, IsTerminating=false)]
        void UpLoadBusinessData(string branchNo, string businessModel);
		
        /// <summary>
        /// From here on, every callback takes a key string first, followed by search filters or
        /// serialized data strings.
        /// </summary>
        [OperationContract(IsOneWay = true, IsInitiating = true, IsTerminating = false)]
        void GetDishKitchenData(string key, string search, string mtype, string stype);
        [OperationContract(IsOneWay = true, IsInitiating = true, IsTerminating = false)]
        void AddDishKitchenData(string key, string dishKitchenStr);
        [OperationContract(IsOneWay = true, IsInitiating = true, IsTerminating = false)]
        void GetRecommendedTypeData(string key, string search, string mtype, string stype);
        [OperationContract(IsOneWay = true, IsInitiating = true, IsTerminating = false)]
        void AddRecommendedType(string key, string recommendedTypeStr);
        [OperationContract(IsOneWay = true, IsInitiating = true, IsTerminating = false)]
        void AddRecommendedDish(string key, string recommendedDishStr);
        [OperationContract(IsOneWay = true, IsInitiating = true, IsTerminating = false)]
        void GetWranData(string key, string datetime);
        [OperationContract(IsOneWay = true, IsInitiating = true, IsTerminating = false)]
        void AddWranData(string key, string wranData);
        [OperationContract(IsOneWay = true, IsInitiating = true, IsTerminating = false)]
        void UpdateWranStatus(string key,string id, string validaty);
        [OperationContract(IsOneWay = true, IsInitiating = true, IsTerminating = false)]
        void GetBranchBunessData(string key);
    }
}
