/*
 * Tracks every connected duplex session in one process-wide registry and relays server requests to
 * the sessions of the right branch. AddClient registers a Client keyed by session id.
 * RemoveClient, or the client's own closed event, takes it out and disposes it, and
 * ClientConnectEvent reports both changes. Each relay method takes a snapshot of the clients,
 * keeps those whose CurrentUser.BranchNo equals the given branch, and calls the matching Client
 * method on each. The call runs synchronously inside TaskDoWork, which logs any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Castle.Core; 
using System.Collections.Concurrent;
using System.ServiceModel;

namespace EVMETOR.Middleware.SaoMaManagement
{
    public class ClientManager
    {
        #region 事件代理

        /// <summary>
        /// sessionId identifies the session; isConnected is true on registration and false on
        /// removal.
        /// </summary>
        public delegate void ClientConnectEventHandler(string sessionId, bool isConnected);

        public event ClientConnectEventHandler ClientConnectEvent;

        private void OnClientConnectEvent(string sessionId, bool isConnected)
        {
            // With no subscribers, raising the event does nothing.
            if (ClientConnectEvent != null) { ClientConnectEvent(sessionId, isConnected); }
        }

        #endregion

        #region ClientManager
        /// <summary>
        /// Created eagerly when the type is first used. With the private constructor, this is the
        /// only instance.
        /// </summary>
        private static readonly ClientManager _instance = new ClientManager();

        public static ClientManager Instance
        {
            get
            {
                return _instance;
            }
        }
        #endregion

        #region Parameter
         
        /// <summary>
        /// Keyed by WCF session id. The concurrent dictionary allows adds and removes from
        /// different service threads.
        /// </summary>
        private readonly ConcurrentDictionary<string, Client> _clients = new ConcurrentDictionary<string, Client>();

        /// <summary>
        /// Returns a copy of the values, so callers can iterate while sessions connect or drop.
        /// </summary>
        internal List<Client> AllClients
        {
            get
            {
                return _clients.Values.ToList();
            }
        }
        #endregion

        #region Constructor
         
        
        private ClientManager()
        {
        }
        #endregion

        #region Method


        public List<Client> GetAllOnlineClient()
        {
            return _clients.Values.ToList();
        }

        /// <summary>
        /// Compares operator ids without case via ToUpper, e.g. "op1" matches "OP1". Any exception,
        /// including a null operid, a null CurrentUser or a null OperId, makes the result false.
        /// </summary>
        public bool IsCurOperatorUsed(string operid)
        {
            try
            {
                return _clients.Values.ToList().Count(c => c.CurrentUser.OperId.ToUpper() == operid.ToUpper()) > 0;
            }
            catch
            { 
                return false;
            } 
        }

        /// <summary>
        /// A new session is registered only when user is non-null. For a session that is already
        /// known, the stored user is replaced instead. In that case no event is raised and no
        /// upload happens.
        /// </summary>
        public void AddClient(OperationContext currentOc, SaoMaClientCallBack.UserClientModel user)
        {
            try
            {
                if (!_clients.ContainsKey(currentOc.SessionId))
                {
                    if (user != null)
                    {
                        var client = new Client(currentOc);
                        client.CurrentUser = user;
                        Logger.Info(string.Format("门店编号：{0}({1},{2},{3},{4},{5}) 建立连接", user.BranchNo, user.PosNo, user.ClientType, user.ClientVersion, user.Ip, user.ComputerName));
                        // Subscribed before storing, so a closing channel removes and disposes its
                        // own entry.
                        client.CallbackClosedEvent += client_CallbackClosedEvent;
                        Logger.Info(string.Format("门店编号：{0}({1},{2},{3},{4},{5}) 建立连接2", user.BranchNo, user.PosNo, user.ClientType, user.ClientVersion, user.Ip, user.ComputerName));
                        // Stored under client.SessionId. AddOrUpdate lets a second entry with the
                        // same key replace the first instead of throwing.
                        _clients.AddOrUpdate(client.SessionId, client, (key, old) => client);
                        Logger.Info(string.Format("门店编号：{0}({1},{2},{3},{4},{5}) 建立连接3", user.BranchNo, user.PosNo, user.ClientType, user.ClientVersion, user.Ip, user.ComputerName));
                        // A missing flag counts as "Y", so by default every new connection
                        // triggers the business-model upload.
                        if (string.IsNullOrEmpty(user.Is_UploadBunessModelType)) { user.Is_UploadBunessModelType = "Y"; }
                        if (user.Is_UploadBunessModelType.ToUpper() == "Y")
                        {
                            // This inner catch keeps a failing upload from skipping the connect
                            // event that follows.
                            try
                            {
                                client.UpLoadHqBranchBusinessModel(user.BranchNo, user.DoBusinessType);
                            }
                            catch (Exception ex) { Logger.Error(ex, true); }
                        }   
                        // Raised only on the first registration of a session, never on the replace
                        // path.
                        OnClientConnectEvent(currentOc.SessionId, true);

                        Logger.Info(string.Format("门店编号：{0}({1},{2},{3},{4},{5}) 建立连接4", user.BranchNo, user.PosNo, user.ClientType, user.ClientVersion, user.Ip, user.ComputerName));
                    }
                }
                else
                {
                    var client = _clients.FirstOrDefault(c => c.Key == currentOc.SessionId);
                    if (default(KeyValuePair<string, string>).Equals(client) == false)
                    {
                        // The user is replaced only when both the stored user and the new one are
                        // non-null.
                        if (client.Value != null && client.Value.CurrentUser != null && user != null)
                        {
                            client.Value.CurrentUser = user;
                        }
                    }
                }
            }
            catch (Exception ex)
            { Logger.Error(ex, true); }
        }

        /// <summary>
        /// Shares one removal path with the channel's closed event, so both clean up the same way.
        /// </summary>
        public void RemoveClient(OperationContext currentOc)
        {
            client_CallbackClosedEvent(currentOc.SessionId);
        }

        private void client_CallbackClosedEvent(string sessionId)
        {
            try
            {
                if (_clients.ContainsKey(sessionId))
                {
                    Client client = null;
                    // TryRemove succeeds for only one caller. If RemoveClient and the closed event
                    // both fire, only the first one to remove the entry disposes the client and
                    // raises the disconnect event.
                    if (_clients.TryRemove(sessionId, out client))
                    {
                        client.CallbackClosedEvent -= client_CallbackClosedEvent;
                        client.Dispose();
                        OnClientConnectEvent(sessionId, false);  
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Runs the action at once on the calling thread. An exception from one client's callback
        /// ends the ForEach, so later clients in that snapshot are not called; the exception is
        /// logged and not rethrown.
        /// </summary>
        private void TaskDoWork(Action action)
        {
            try
            {
                action.Invoke();
            }
            catch (Exception ex)
            {
                Logger.Error("回调异常！", ex, true);
            }
        }

        /// <summary>
        /// The only relay with no branch filter: every connected client gets the message.
        /// </summary>
        public void Test(string msg)
        {
            TaskDoWork(() =>
            {
                AllClients.ForEach(client =>
                {
                    client.Test(msg);
                });
            });
        }

        /// <summary>
        /// Branch matching uses ordinal, case-sensitive string equality. With no match, nothing is
        /// sent and no error is raised.
        /// </summary>
        public void AddBarCodeOrder(string branchno,string orderno)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x=>x.CurrentUser.BranchNo == branchno).ForEach(client =>
                {
                    client.AddBarCodeOrder(orderno);
                });
            });
        }

        

        /// <summary>
        /// The branch argument arrives encoded. After decoding, a single part is used as the branch
        /// at once. Two parts separated by '_' are branch and timestamp, and pass only if the
        /// timestamp is valid and no more than three minutes old. Three or more parts are neither
        /// forwarded nor logged.
        /// </summary>
        public void AuthrizeWeb(string sxid, string BranchNo, string PosNo)
        {
            //情况1：解密后只有门店编号
            Logger.Info("扫码登录接口`1   BranchNo：" + BranchNo);
            // BranchNo is reassigned, so every log line below shows the decoded value.
            BranchNo = CommFunc.Base64Decode(Encoding.UTF8, BranchNo);
            // A single part, with no '_', skips the time check and goes straight to all clients of
            // that branch.
            if (BranchNo.Split('_').Length == 1)
            {
                Logger.Info("扫码登录接口`2   BranchNo：" + BranchNo);
                string key = BranchNo;
                TaskDoWork(() =>
                {
                    Logger.Info(string.Format("新增一条手机扫码请求，信息如下：" + BranchNo + ";" + PosNo + ";" + sxid));
                    AllClients.FindAll(x => x.CurrentUser.BranchNo == key).ForEach(client =>
                    {
                        Logger.Info(string.Format("新增一条手机扫码请求，信息如下：" + BranchNo + ";" + PosNo + ";" + sxid));
                        client.AuthrizeWeb(sxid, PosNo);
                    });
                });
            }
            //情况2：解密成canshu1_canshu2，canshu1为branchno，canshu2为时间
            if (BranchNo.Split('_').Length == 2)
            {
                var _ticket = BranchNo.Split('_');
                var _ticket_Length = _ticket[1].ToString().Length;
                // The timestamp is parsed twice: once for IsDate, once for the expiry.
                var _ticketBool = CommFunc.IsDate(CommFunc.ToDateTime(_ticket[1].ToString()).ToString());
                // Three minutes are added for the expiry. A ticket stamped 10:00 passes the check
                // up to 10:03 and fails after.
                var _ticketDateTime = CommFunc.ToDateTime(_ticket[1].ToString()).AddMinutes(3);
                Logger.Info("扫码登录接口`2:ticket.Length :" + _ticket.Length.ToString());
                Logger.Info("扫码登录接口`3:_ticket，_ticketBool，_ticketDateTime，DateTime.Now :" + _ticket_Length.ToString() + "  " + _ticketBool.ToString() + "  " + _ticketDateTime.ToString() + "   " + DateTime.Now.ToString());
                // The timestamp part must be exactly 10 characters, or the request is logged as
                // invalid.
                if (_ticket_Length == 10)
                {
                    if (_ticketBool == true && _ticketDateTime >= DateTime.Now)
                    {
                        TaskDoWork(() =>
                        {
                            Logger.Info(string.Format("新增一条手机扫码请求，信息如下：" + BranchNo + ";" + PosNo + ";" + sxid));
                            AllClients.FindAll(x => x.CurrentUser.BranchNo == _ticket[0]).ForEach(client =>
                            {
                                Logger.Info(string.Format("新增一条手机扫码请求，信息如下：" + BranchNo + ";" + PosNo + ";" + sxid));
                                client.AuthrizeWeb(sxid, PosNo);
                            });
                        });
                        // The early return keeps valid tickets away from the invalid-request log
                        // below.
                        return;
                    }
                }
                Logger.Info(string.Format("捕获到一次非法请求，信息如下：" + BranchNo + ";" + PosNo + ";" + sxid));
            }


        }

        /// <summary>
        /// Note the parameter order: this method takes (sxid, BranchNo, PosNo, operid), but
        /// Client.GenerateQrCode takes (operid, sxid, posno). Every matching client receives the
        /// given PosNo, not its own.
        /// </summary>
        public void GenerateQrCode(string sxid, string BranchNo, string PosNo, string operid)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x => x.CurrentUser.BranchNo == BranchNo).ForEach(client =>
                {
                    Logger.Info("发送一条扫码绑定消息  :" + client.CurrentUser.BranchNo + "   " + client.CurrentUser.PosNo);
                    client.GenerateQrCode(operid, sxid, PosNo);
                });
            });
        }

        public void BarCodeOrderPay(string branchno, string tableno)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x => x.CurrentUser.BranchNo == branchno).ForEach(client =>
                {
                    client.BarCodeOrderPay(tableno);
                });
            });
        }

        public void FinishOrderPay(string branchno, string tableno, string ch_billno, string paymodeno, decimal payamount)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x => x.CurrentUser.BranchNo == branchno).ForEach(client =>
                {
                    client.FinishOrderPay(tableno, ch_billno, paymodeno, payamount);
                });
            });
        }

        /// <summary>
        /// Returns true if at least one connected client reports this branch number, using the same
        /// exact comparison as the relays.
        /// </summary>
        public bool CheckBranchOnline(string branchno)
        {
            return AllClients.Find(x => x.CurrentUser.BranchNo == branchno) != null;
        }

        /// <summary>
        /// branchNo both selects the clients and goes along in the callback itself.
        /// </summary>
        public  void UpLoadBusinessData(string branchNo, string businessModel)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x => x.CurrentUser.BranchNo == branchNo).ForEach(client =>
                {
                    client.UpLoadBusinessData(branchNo, businessModel);
                });
            });
        }

        #region 厨房码

        /// <summary>
        /// The kitchen-code relays forward key and query arguments unchanged to every client of the
        /// branch. branchno only selects the recipients.
        /// </summary>
        public void GetDishKitchenData(string key, string search, string mtype, string stype, string branchno)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x => x.CurrentUser.BranchNo == branchno).ForEach(client =>
                {
                    client.GetDishKitchenData(key, search, mtype, stype);
                });
            });
        }

        public void AddDishKitchenData(string key, string branchno, string dishKitchenStr)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x => x.CurrentUser.BranchNo == branchno).ForEach(client =>
                {
                    client.AddDishKitchenData(key, dishKitchenStr);
                });
            });
        }

        #endregion

        #region 推荐菜分类

        /// <summary>
        /// Follows the same pattern as the kitchen-code relays: branchno filters, and the other
        /// arguments go to Client.GetRecommendedTypeData.
        /// </summary>
        public void GetRecommendedTypeData(string key, string search, string mtype, string stype, string branchno)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x => x.CurrentUser.BranchNo == branchno).ForEach(client =>
                {
                    client.GetRecommendedTypeData(key, search, mtype, stype);
                });
            });
        }

        public void AddRecommendedType(string key, string branchno, string recommendedTypeStr)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x => x.CurrentUser.BranchNo == branchno).ForEach(client =>
                {
                    client.AddRecommendedType(key, recommendedTypeStr);
                });
            });
        }
        #endregion

        #region 推荐菜明细

        /// <summary>
        /// The serialized dish string is passed as is. Parsing it is left to the receiving client.
        /// </summary>
        public void AddRecommendedDish(string key, string branchno, string recommendedDishStr)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x => x.CurrentUser.BranchNo == branchno).ForEach(client =>
                {
                    client.AddRecommendedDish(key, recommendedDishStr);
                });
            });
        }
        #endregion
        #region 预警菜明细

        /// <summary>
        /// The datetime stays a string here and is not checked before forwarding.
        /// </summary>
        public void GetWranData(string key, string branchno, string datetime)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x => x.CurrentUser.BranchNo == branchno).ForEach(client =>
                {
                    client.GetWranData(key, datetime);
                });
            });
        }

        public void AddWranData(string key, string branchno, string wranData)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x => x.CurrentUser.BranchNo == branchno).ForEach(client =>
                {
                    client.AddWranData(key, wranData);
                });
            });
        }

        /// <summary>
        /// id and validaty go through untouched. If no client of the branch is online, the call
        /// does nothing.
        /// </summary>
        public void UpdateWranStatus(string key, string branchno, string id, string validaty)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x => x.CurrentUser.BranchNo == branchno).ForEach(client =>
                {
                    client.UpdateWranStatus(key, id, validaty);
                });
            });
        }

        #endregion

        /// <summary>
        /// Only the key goes into the callback. branchno is used to pick recipients.
        /// </summary>
        public void GetBranchBunessData(string key, string branchno)
        {
            TaskDoWork(() =>
            {
                AllClients.FindAll(x => x.CurrentUser.BranchNo == branchno).ForEach(client =>
                {
                    client.GetBranchBunessData(key);
                });
            });
        }


        #endregion
    }

}
