/*
 * Keeps local bills and table (desk) data in step with a peer POS endpoint, in both directions.
 * Outgoing: ConnectEndPoint opens the sender, can first push every local bill and table as
 * updates, then sends a Connect command; SyncBill, SyncTable and SyncTableStatus read the current
 * local row and send an Update, BillPay or Delete command built from it. Incoming: StartListening
 * routes each received JSON message through MessageProcess into a static queue, where
 * AddCommandList strips pending payloads that a newer command replaces. A background worker drains
 * that queue in arrival order and applies each command to the local database through UpdateLocal.
 * Most outgoing commands carry the listener's LocalIP and LocalPort.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PCDataSync;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PCDataSync
{
    public class ClientSyncProxy
    {
        /// <summary>
        /// Local database access for open bills, settled (off) bills, tables and table state; used
        /// both to build outgoing commands and to apply incoming ones.
        /// </summary>
        private PCDataSyncDao _pcDataSyncDao = new PCDataSyncDao();
        /// <summary>
        /// Receiving side; besides delivering messages it supplies the LocalIP and LocalPort
        /// stamped into most outgoing commands.
        /// </summary>
        private ZMQResponse _zmqResponse = new ZMQResponse();
        /// <summary>
        /// Sending side; one connection per instance, returned to callers by ConnectEndPoint.
        /// </summary>
        private EndPointSyncProxy _syncSendProxy = new EndPointSyncProxy();
        /// <summary>
        /// Handle of the running queue worker, or null when none runs; read and reset only under
        /// the lock on _commandList.
        /// </summary>
        private Task _sendTask;
        /// <summary>
        /// Static, so every instance of this class shares one pending-command queue and one lock
        /// object.
        /// </summary>
        private static List<SynCommandData> _commandList = new List<SynCommandData>();
        #region 作为连接端time 模式
        #region 连接指定主机
        /// <summary>
        /// 开始监听
        /// </summary>
        /// <returns></returns>
        public bool StartListening(int port)
        {
            try
            {
                // The handler is set before listening starts, so a message that arrives straight
                // away is already routed into the queue.
                _zmqResponse.MessageProcessAction = MessageProcess;
                return _zmqResponse.StartListening(port);
            }
            catch (Exception)
            {
                // Any exception from setting up the listener is reported only as false.
                return false;
            }
        }
        /// <summary>
        /// 连接数据同步端点
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public EndPointSyncProxy ConnectEndPoint(string ip, int port, bool syncLocalData = false)
        {
            // A failed connect returns null before anything is sent.
            if (!_syncSendProxy.ConnectEndPoint(ip, port))
                return null;
            // The local push runs before the Connect command and returns nothing, so a failed push
            // does not stop the Connect command from being sent.
            if (syncLocalData)
                SyncLocalData(_syncSendProxy);
            SynCommandData synCommandData = new SynCommandData
            {
                OperType = (int)SynType.Connect,
                ClientIP = _zmqResponse.LocalIP,
                ClientPort = _zmqResponse.LocalPort
            };
            // Null is returned when the Connect command fails even though the socket connected, so
            // callers treat only a non-null result as usable.
            if (!_syncSendProxy.SendMessage(synCommandData, false))
                return null;
            return _syncSendProxy;
        }
        /// <summary>
        /// 尝试重新连接
        /// </summary>
        /// <returns></returns>
        public bool TryConnect()
        {
            // Delegates to the sender, reusing the endpoint given to the last ConnectEndPoint
            // call.
            return _syncSendProxy.TryConnect();
        }
        #endregion
        #region 数据同步
        public bool SyncBill(string billNo)
        {
            // The query is limited to the tenant of the logged-in operator; SyncTable,
            // SyncTableStatus, CheckHasPay and SyncLocalData do the same.
            SynQuery synQuery = new SynQuery() { BillNo = billNo, TenantId = SysEnvironment.LoginData.OperatorData.TenantId };
            List<SynBillData> billDatas = _pcDataSyncDao.SelectBill(synQuery).Data;
            SynCommandData synCommandData;
            // Order of checks: an open bill is sent as Update; otherwise a settled bill is sent as
            // BillPay; if neither exists locally the bill is announced as deleted. Only the first
            // row of each result is used.
            if (billDatas != null && billDatas.Count > 0)
            {
                SynBillData tempData = billDatas[0];
                synCommandData = new SynCommandData
                {
                    ClientIP = _zmqResponse.LocalIP,
                    ClientPort = _zmqResponse.LocalPort,
                    OperType = (int)SynType.Update,
                    BillData = tempData
                };
                return _syncSendProxy.SendMessage(synCommandData, false);
            }
            // Reached only when no open bill matched, so a bill that was just settled goes out as
            // BillPay instead of Update.
            billDatas = _pcDataSyncDao.SelectOffBill(synQuery).Data;
            if (billDatas != null && billDatas.Count > 0)
            {
                SynBillData tempData = billDatas[0];
                synCommandData = new SynCommandData
                {
                    ClientIP = _zmqResponse.LocalIP,
                    ClientPort = _zmqResponse.LocalPort,
                    OperType = (int)SynType.BillPay,
                    BillData = tempData
                };
                return _syncSendProxy.SendMessage(synCommandData, false);
            }
            // With no local row left, only the bill number is sent, which is all the peer's Delete
            // matching needs.
            synCommandData = new SynCommandData
            {
                ClientIP = _zmqResponse.LocalIP,
                ClientPort = _zmqResponse.LocalPort,
                OperType = (int)SynType.Delete,
                BillData = new SynBillData { BillNo = billNo }
            };
            return _syncSendProxy.SendMessage(synCommandData, false);
        }
        /// <summary>
        /// 根据订单编号查询
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public bool SyncTable(string billNo, long deskId)
        {
            // Same pattern as SyncBill for the table binding of a bill: send the first matching
            // row as Update, or a Delete keyed by desk id and order number when none exists.
            SynQuery synQuery = new SynQuery() { BillNo = billNo, TenantId = SysEnvironment.LoginData.OperatorData.TenantId, DeskId = deskId };
            List<SynTableData> tableDatas = _pcDataSyncDao.SelectTable(synQuery).Data;
            SynCommandData synCommandData;
            if (tableDatas != null && tableDatas.Count > 0)
            {
                SynTableData tempData = tableDatas[0];
                synCommandData = new SynCommandData
                {
                    ClientIP = _zmqResponse.LocalIP,
                    ClientPort = _zmqResponse.LocalPort,
                    OperType = (int)SynType.Update,
                    TableData = tempData
                };
                return _syncSendProxy.SendMessage(synCommandData, false);
            }
            SynTableData deleteData = new SynTableData();
            deleteData.DeskId = deskId;
            deleteData.OrderNo = billNo;
            synCommandData = new SynCommandData
            {
                ClientIP = _zmqResponse.LocalIP,
                ClientPort = _zmqResponse.LocalPort,
                OperType = (int)SynType.Delete,
                TableData = deleteData
            };
            return _syncSendProxy.SendMessage(synCommandData, false);
        }
        /// <summary>
        /// 根据台位状态
        /// </summary>
        public bool SyncTableStatus(long deskId)
        {
            SynQuery synQuery = new SynQuery() { TenantId = SysEnvironment.LoginData.OperatorData.TenantId, DeskId = deskId };
            List<SynTableData> tableDatas = _pcDataSyncDao.SelectTableState(synQuery).Data;
            // No state row means nothing to send, and this counts as success.
            if (tableDatas == null || tableDatas.Count < 1)
                return true;
            SynCommandData synCommandData;
            SynTableData tempData = tableDatas[0];
            synCommandData = new SynCommandData
            {
                ClientIP = _zmqResponse.LocalIP,
                ClientPort = _zmqResponse.LocalPort,
                OperType = (int)SynType.Update,
                TableData = tempData
            };
            return _syncSendProxy.SendMessage(synCommandData, false);
        }
        #endregion
        #region 释放端点资源
        /// <summary>
        /// Stops the listener first, then disposes the sender; exceptions from either are swallowed
        /// so shutdown never throws.
        /// </summary>
        public void Dispose()
        {
            try
            {
                _zmqResponse.StopListening();
                _syncSendProxy.Dispose();
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #endregion
        #region 私有方法
        /// <summary>
        /// 新增或修改指令
        /// 如果修改订单，并且有重复的订单，则修改结果互相覆盖
        /// 如果新增订单，清台，转台释放接收数据的状态要开启
        /// </summary>
        /// <param name="synCommandData"></param>
        private void AddCommandList(SynCommandData synCommandData)
        {
            // Coalesces under the lock: a new command strips the bill or table part from pending
            // commands it replaces, removes a pending command once both parts are gone, then
            // appends itself. Example: queue [Update bill A with table T1, Update bill B]; a
            // Delete for bill A clears bill A from the first entry, which stays because T1
            // remains, then the Delete is appended.
            lock (_commandList)
            {
                //删除台位数据或订单数据，需要所有模块都删除相关数据
                switch (synCommandData.OperType)
                {
                    case (int)SynType.Connect:
                        _commandList.Add(synCommandData);
                        break;
                    case (int)SynType.Update:
                        if (synCommandData.BillData != null)
                        {
                            // Only the most recent pending Update for the same bill number is
                            // stripped; pending table-only updates are never merged here.
                            SynCommandData findCommand1 = _commandList.FindLast(s => s.OperType == (int)SynType.Update && s.BillData != null && s.BillData.BillNo == synCommandData.BillData.BillNo);
                            if (findCommand1 != null)
                            {
                                findCommand1.BillData = null;
                                if (findCommand1.TableData == null)
                                {
                                    _commandList.Remove(findCommand1);
                                }
                            }
                        }
                        // The new Update always goes to the end, so its bill data is applied after
                        // any table data still queued ahead of it.
                        _commandList.Add(synCommandData);
                        break;
                    case (int)SynType.Delete:
                        if (synCommandData.BillData != null)
                        {
                            // A delete supersedes every pending Update or Delete carrying the same
                            // bill number.
                            List<SynCommandData> findCommand = _commandList.FindAll(s => (s.OperType == (int)SynType.Update
                                                          || s.OperType == (int)SynType.Delete) && s.BillData != null && s.BillData.BillNo == synCommandData.BillData.BillNo);
                            if (findCommand != null)
                            {
                                foreach (SynCommandData item in findCommand)
                                {
                                    item.BillData = null;
                                    if (item.TableData == null)
                                    {
                                        _commandList.Remove(item);
                                    }
                                }
                            }
                        }
                        if (synCommandData.TableData != null)
                        {
                            // Table parts match only when both order number and desk id agree.
                            List<SynCommandData> findCommand = _commandList.FindAll(s => (s.OperType == (int)SynType.Update
                                                          || s.OperType == (int)SynType.Delete)
                                                          && s.TableData != null
                                                          && s.TableData.OrderNo == synCommandData.TableData.OrderNo
                                                          && s.TableData.DeskId == synCommandData.TableData.DeskId);
                            if (findCommand != null)
                            {
                                foreach (SynCommandData item in findCommand)
                                {
                                    item.TableData = null;
                                    if (item.BillData == null)
                                    {
                                        _commandList.Remove(item);
                                    }
                                }
                            }
                        }
                        _commandList.Add(synCommandData);
                        break;
                    case (int)SynType.BillPay:
                        //结账时，应该删除掉原来的台位-订单绑定数据，因为这个绑定关系会被订单结账指令干掉
                        //如果先清台，后结账，需要保留台位数据吗?服务员是不能再使用的，只需保留订单结账数据
                        if (synCommandData.BillData != null)
                        {
                            // Settlement strips the bill part from every pending command with this
                            // bill number, whatever its type, including an earlier BillPay.
                            List<SynCommandData> findCommand = _commandList.FindAll(s => s.BillData != null && s.BillData.BillNo == synCommandData.BillData.BillNo);
                            if (findCommand != null)
                            {
                                foreach (SynCommandData item in findCommand)
                                {
                                    item.BillData = null;
                                    if (item.TableData == null)
                                    {
                                        _commandList.Remove(item);
                                    }
                                }
                            }
                        }
                        _commandList.Add(synCommandData);
                        break;
                }
                // Starts a worker only when none runs for this instance; an OperType not handled
                // above adds nothing but still reaches this check.
                if (_sendTask == null && _commandList.Count > 0)
                {
                    _sendTask = Task.Factory.StartNew(ReceiveCommandTask);
                }
            }
        }
        /// <summary>
        /// 获取存储的指令
        /// </summary>
        /// <returns></returns>
        private SynCommandData GetCommandModel()
        {
            // Removes and returns the oldest command, or null when the queue is empty; the null
            // ends the worker loop.
            SynCommandData r = null;
            lock (_commandList)
            {
                if (_commandList.Count > 0)
                {
                    r = _commandList[0];
                    _commandList.Remove(r);
                }
            }
            return r;
        }
        /// <summary>
        /// Empty messages and JSON that deserializes to null are ignored; other deserialization
        /// errors are not caught here.
        /// </summary>
        private void MessageProcess(string msg)
        {
            if (string.IsNullOrEmpty(msg))
                return;
            SynCommandData synCommandData = JsonConvert.DeserializeObject<SynCommandData>(msg);
            if (synCommandData == null)
                return;
            AddCommandList(synCommandData);
        }
        /// <summary>
        /// 执行指令
        /// </summary>
        private void ReceiveCommandTask()
        {
            try
            {
                // A full garbage collection runs each time a worker starts.
                GC.Collect();
                // _zmqResponse is assigned only at construction, so in practice the loop ends only
                // when GetCommandModel returns null.
                while (this._zmqResponse != null)//暂时不用判断接收端与发送端输出的问题
                {
                    SynCommandData synCommandData = GetCommandModel();
                    if (synCommandData == null)
                    {
                        return;
                    }
                    try
                    {
                        // A failing command is logged and skipped, so one bad command does not
                        // stop the rest of the queue.
                        UpdateLocal(synCommandData);
                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog("数据同步：执行指令出错：" + ex.Message, GLogEnum.Process);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // A command queued after the last empty check is picked up by a new worker.
                lock (_commandList)
                {
                    _sendTask = null;
                    if (_commandList.Count > 0)
                        _sendTask = Task.Factory.StartNew(ReceiveCommandTask);
                }
                // Set after every worker exit, including one that applied nothing or hit an
                // exception.
                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            }
        }

        /// <summary>
        /// 执行本地数据库更新
        /// 优化: 连接成功后: 触发服务端查询桌台状态而不需要全量更新
        /// 实际上如果客户端开着来单模式也不会有太多数据
        /// </summary>
        /// <param name="synCommandData"></param>
        private void UpdateLocal(SynCommandData synCommandData)
        {
            // Connect and any other OperType change nothing locally. Bill and table writes for
            // Update are skipped when CheckHasPay finds the bill already settled here, which also
            // reports that settlement back to the peer.
            switch (synCommandData.OperType)
            {
                case (int)SynType.Update:
                    // Example: an Update for bill A arriving after A was settled locally leaves
                    // the settled record untouched and sends A back as BillPay instead.
                    if (synCommandData.BillData != null && !CheckHasPay(synCommandData.BillData.BillNo))
                    {
                        //当前订单已结，这种方式将不会影响已结订单，如:结账后接收数据的情况
                        _pcDataSyncDao.UpdateBill(synCommandData.BillData);
                    }
                    if (synCommandData.TableData != null)
                    {
                        //如果接收没有单号的，应视为是台位状态的通知数据
                        if (synCommandData.TableData.UseState > -1)
                        {
                            _pcDataSyncDao.UpdateTableState(synCommandData.TableData);
                        }
                        if (!string.IsNullOrEmpty(synCommandData.TableData.OrderNo) && !CheckHasPay(synCommandData.TableData.OrderNo))
                        {
                            //当前订单已结，这种方式将不会影响已结订单，如:结账后接收数据的情况
                            _pcDataSyncDao.UpdateTable(synCommandData.TableData);
                        }
                    }
                    break;
                case (int)SynType.Delete:
                    if (synCommandData.BillData != null)
                    {
                        //这种方式如果是未确认数据，会导致未确认数据丢失
                        _pcDataSyncDao.DeleteBill(synCommandData.BillData);
                    }
                    if (synCommandData.TableData != null)
                    {
                        //这种方式如果是未确认数据，会导致未确认数据丢失
                        _pcDataSyncDao.DeleteTable(synCommandData.TableData);
                    }
                    break;
                case (int)SynType.BillPay:
                    if (synCommandData.BillData != null)
                    {
                        //应该会带台位数据过来，因为结账的时候会解除台位绑定
                        //这时应该要修改订单的日期，表明订单已经完成
                        _pcDataSyncDao.InsertOffBill(synCommandData.BillData);
                    }
                    break;
            }
        }
        /// <summary>
        /// 判断订单是否已经结账
        /// 如果结账不返回已结订单信息，保证这种情况来时同步不会覆盖已结的账单
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        private bool CheckHasPay(string billNo)
        {
            // Returns true when a settled bill with this number exists locally, and as a side
            // effect sends that settled bill to the peer as BillPay; the send result is ignored.
            // Returns false when no settled bill matches.
            SynQuery synQuery = new SynQuery() { BillNo = billNo, TenantId = SysEnvironment.LoginData.OperatorData.TenantId };
            List<SynBillData> billDatas = _pcDataSyncDao.SelectOffBill(synQuery).Data;
            if (billDatas == null || billDatas.Count < 1)
                return false;
            SynBillData tempData = billDatas[0];
            SynCommandData synCommandData = new SynCommandData
            {
                ClientIP = _zmqResponse.LocalIP,
                ClientPort = _zmqResponse.LocalPort,
                OperType = (int)SynType.BillPay,
                BillData = tempData
            };
            _syncSendProxy.SendMessage(synCommandData, false);
            return true;
        }
        /// <summary>
        /// Pushes every local bill, then every local table, as Update commands without client
        /// address fields, and stops at the first send that fails, leaving the rest unsent.
        /// </summary>
        private void SyncLocalData(EndPointSyncProxy sendProxy)
        {
            SynQuery synQuery = new SynQuery() { TenantId = SysEnvironment.LoginData.OperatorData.TenantId };
            List<SynBillData> billDatas = _pcDataSyncDao.SelectBill(synQuery).Data;
            List<SynTableData> tableDatas = _pcDataSyncDao.SelectTable(synQuery).Data;
            List<SynCommandData> commandList = new List<SynCommandData>();
            foreach (SynBillData item in billDatas)
            {
                commandList.Add(new SynCommandData { OperType = (int)SynType.Update, BillData = item });
            }
            foreach (SynTableData item in tableDatas)
            {
                commandList.Add(new SynCommandData { OperType = (int)SynType.Update, TableData = item });
            }
            foreach (SynCommandData item in commandList)
            {
                if (!sendProxy.SendMessage(item, false))
                {
                    sendProxy = null;
                    return;
                }
            }
        }
        #endregion
    }
}
