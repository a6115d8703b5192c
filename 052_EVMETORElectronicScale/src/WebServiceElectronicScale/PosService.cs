/*
 * Declares the completion events of a partial SOAP HTTP client class, one event per remote
 * operation, each typed by its own handler delegate. Callers subscribe to the event matching an
 * operation before starting that operation's asynchronous call. The other part of this partial
 * class holds the operations and any code that raises these events.
 */
namespace EVMETOR.ElectronicScale.WebServiceElectronicScale {
    public partial class PosService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each event here is field-like, so it keeps a per-instance multicast handler list that is
        /// null until a handler is added; adding the same handler twice makes it run twice.
        /// </summary>
        public event GetSaleFlowGatherWebCompletedEventHandler GetSaleFlowGatherWebCompleted;
        
        public event GetListRetSaleFlowCompletedEventHandler GetListRetSaleFlowCompleted;
        
        public event GetListJCSaleFlowCompletedEventHandler GetListJCSaleFlowCompleted;
        
        public event GetListJCSaleFlowNoNLimitBranchNoCompletedEventHandler GetListJCSaleFlowNoNLimitBranchNoCompleted;
        
        public event GetJCDataCompletedEventHandler GetJCDataCompleted;
        
        public event GetYJCGoodsCompletedEventHandler GetYJCGoodsCompleted;
        
        public event GetPrintJCCompletedEventHandler GetPrintJCCompleted;
        
        public event CheckNewMailMsgCompletedEventHandler CheckNewMailMsgCompleted;
        
        /// <summary>
        /// This event keeps its own handler list, separate from CheckNewMailMsgCompleted, so a
        /// handler on one is not called for the other.
        /// </summary>
        public event NewCheckNewMailMsgCompletedEventHandler NewCheckNewMailMsgCompleted;
        
        public event GetMailMsgInfoCompletedEventHandler GetMailMsgInfoCompleted;
        
        public event GetServerProjectsListCompletedEventHandler GetServerProjectsListCompleted;
        
        public event GetJiCiSheetListCompletedEventHandler GetJiCiSheetListCompleted;
        
        public event GetJiciSheetList2JiCiConsumeCompletedEventHandler GetJiciSheetList2JiCiConsumeCompleted;
        
        public event UpJiCiSheetCompletedEventHandler UpJiCiSheetCompleted;
        
        public event ApproveJiCiSheetCompletedEventHandler ApproveJiCiSheetCompleted;
        
        public event DelJiCiSheetCompletedEventHandler DelJiCiSheetCompleted;
        
        public event AddJiCiSheetCompletedEventHandler AddJiCiSheetCompleted;
        
        public event AddJiCiPlanCompletedEventHandler AddJiCiPlanCompleted;
        
        public event isJiCiPlanExistCompletedEventHandler isJiCiPlanExistCompleted;
        
        public event GetJiCiPlanListCompletedEventHandler GetJiCiPlanListCompleted;
        
        public event GetJiCiTypeCompletedEventHandler GetJiCiTypeCompleted;
        
        public event JiCiConsumeCompletedEventHandler JiCiConsumeCompleted;
        
        public event JiCiRetOrderCompletedEventHandler JiCiRetOrderCompleted;
        
        public event UpJiCiApprovedSheetCompletedEventHandler UpJiCiApprovedSheetCompleted;
        
        public event GetSheetListCompletedEventHandler GetSheetListCompleted;
        
        public event TestConnectionCompletedEventHandler TestConnectionCompleted;
        
        /// <summary>
        /// Handlers stay attached until removed with -=, so this client instance keeps every
        /// subscriber reachable while it lives.
        /// </summary>
        public event GetServerTimeCompletedEventHandler GetServerTimeCompleted;
    }
}
