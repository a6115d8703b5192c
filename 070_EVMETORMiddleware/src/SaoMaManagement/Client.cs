/*
 * Wraps one connected duplex session and turns server-side calls into callbacks on the client's
 * IClientConnectCallback contract. ClientManager creates one instance per session, sets
 * CurrentUser, and picks instances by branch. Each internal method passes a lambda that names the
 * matching callback operation to the inherited CallbackProduce, which carries out the call. The
 * exception handler is subscribed in the constructor and unsubscribed in Dispose.
 */
using System;
using System.Collections.Concurrent;
using System.ServiceModel; 
using EVMETOR.Middleware.Models;

namespace EVMETOR.Middleware.SaoMaManagement
{
    public partial class Client : CallbackClientBase<SaoMaClientCallBack.IClientConnectCallback>
    {
        #region 构造方法

        /// <summary>
        /// The OperationContext goes to the base class, which owns the callback channel for this
        /// session.
        /// </summary>
        public Client(OperationContext currentOc) : base(currentOc)
        {
            TaskOnExceptionEvent += _callbackQueue_TaskOnExceptionEvent;
        } 
        #endregion

        #region EventHandler

        private void _callbackQueue_TaskOnExceptionEvent(Exception exception)
        { 
        }
        #endregion

        #region override

        /// <summary>
        /// The handler is removed before the base disposes, so the base no longer holds a delegate
        /// to this instance.
        /// </summary>
        public override void Dispose()
        {
            TaskOnExceptionEvent -= _callbackQueue_TaskOnExceptionEvent; 
            base.Dispose();
        }
        #endregion

        #region Parameter
          
        /// <summary>
        /// Set by ClientManager.AddClient before the client is stored. Every branch filter in
        /// ClientManager reads BranchNo from it.
        /// </summary>
        public SaoMaClientCallBack.UserClientModel CurrentUser { get; set; }

        #endregion
    }

    public partial class Client
    {
        internal void Test(string msg)
        {
            
            // The message goes unchanged to the client's Test callback.
            CallbackProduce(p => p.Test(msg));
        }

        internal void AddBarCodeOrder(string orderno)
        {
            CallbackProduce(p => p.AddBarCodeOrder(orderno));
        }

        internal void AuthrizeWeb(string sxid, string posno)
        {
            CallbackProduce(p => p.AuthrizeWeb(sxid,posno));
        }

        internal void GenerateQrCode(string operid, string sxid, string posno)
        {
            CallbackProduce(p => p.GenerateQrCode(operid,sxid, posno));
        }

        internal void BarCodeOrderPay(string tableno)
        {
            CallbackProduce(p => p.BarCodeOrderPay(tableno));
        }

        /// <summary>
        /// Passes the table, bill number, payment mode and amount through unchanged. Any check on
        /// the amount is left to the receiving client.
        /// </summary>
        internal void FinishOrderPay(string tableno,string ch_billno,string paymodeno,decimal payamount)
        {
            CallbackProduce(p => p.FinishOrderPay(tableno,ch_billno, paymodeno, payamount));
        }

        /// <summary>
        /// Called from ClientManager.AddClient right after connecting, when the user's upload flag
        /// is "Y".
        /// </summary>
        internal void UpLoadHqBranchBusinessModel(string branchNo, string businessModel)
        {
            CallbackProduce(p => p.UpLoadHqBranchBusinessModel(branchNo, businessModel));
        }

        internal void UpLoadBusinessData(string branchNo, string businessModel)
        {
            CallbackProduce(p => p.UpLoadBusinessData(branchNo, businessModel));
        }
        #region 厨房码

        /// <summary>
        /// The key is passed through untouched. It is the same value the caller gave ClientManager,
        /// so replies can be matched to requests.
        /// </summary>
        internal void GetDishKitchenData(string key, string search, string mtype, string stype)
        {
            CallbackProduce(p => p.GetDishKitchenData(key, search, mtype, stype));
        }

        internal void AddDishKitchenData(string key, string dishKitchenStr)
        {
            CallbackProduce(p => p.AddDishKitchenData(key, dishKitchenStr));
        }

        #endregion

        #region 推荐菜分类

        internal void GetRecommendedTypeData(string key, string search, string mtype, string stype)
        {
            CallbackProduce(p => p.GetRecommendedTypeData(key, search, mtype, stype));
        }


        internal void AddRecommendedType(string key, string recommendedTypeStr)
        {
            CallbackProduce(p => p.AddRecommendedType(key,recommendedTypeStr)); 
        }

        #endregion

        #region 推荐菜明细

        internal void AddRecommendedDish(string key, string recommendedDishStr)
        {
            CallbackProduce(p => p.AddRecommendedDish(key, recommendedDishStr));
        }

        #endregion

        #region 预警菜明细

        /// <summary>
        /// Like the other key-based calls, this forwards the key and the datetime string as given,
        /// without parsing.
        /// </summary>
        internal void GetWranData(string key, string datetime)
        {
            CallbackProduce(p => p.GetWranData(key, datetime));
        }

        internal void AddWranData(string key, string wranData)
        {
            CallbackProduce(p => p.AddWranData(key,wranData));
        }

        internal void UpdateWranStatus(string key, string id, string validaty)
        {
            CallbackProduce(p => p.UpdateWranStatus(key,id,validaty));
        }

        #endregion


        /// <summary>
        /// Only the key is sent. Which branch the request reaches depends on the client that
        /// ClientManager chose.
        /// </summary>
        internal void GetBranchBunessData(string key)
        {
            CallbackProduce(p => p.GetBranchBunessData(key));
        }
    }
}
