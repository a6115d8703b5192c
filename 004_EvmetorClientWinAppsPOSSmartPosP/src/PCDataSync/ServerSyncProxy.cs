/*
 * Listens on a ZMQ response socket for sync commands from other terminals, applies them to the
 * local database through PCDataSyncDao, and relays them to the other connected terminals. Incoming
 * JSON goes from MessageProcess to AddCommandList, which merges it into a static queue and starts
 * ReceiveCommandTask; that task takes one command at a time, answers type 0 requests with a full
 * dump of local bills and tables, and sends other types to UpdateLocal before forwarding them to
 * every terminal except the sender. SyncBill, SyncTable and SyncTableStatus push local changes out
 * through the per-terminal EndPointSyncProxy queues. The terminal list and command queue are
 * static and so shared by all instances; StartListening resets the list and wires the handler, so
 * it comes first.
 */
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PCDataSync;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PCDataSync
{
    /// <summary>
    /// 服务端同步代理类
    /// </summary>
    public class ServerSyncProxy
    {
        private PCDataSyncDao _pcDataSyncDao = new PCDataSyncDao();
        /// <summary>
        /// One EndPointSyncProxy per remote IP and port, read by index from several methods and
        /// threads.
        /// </summary>
        private static List<EndPointSyncProxy> _syncSendProxyList = new List<EndPointSyncProxy>();
        /// <summary>
        /// Serialises only the look-up-then-add in ConnectEndPoint; other code reads the list
        /// without it.
        /// </summary>
        private static readonly object _syncProxyLock = new object();
        /// <summary>
        /// Received commands waiting for ReceiveCommandTask; the list is also the lock for itself
        /// and for _sendTask.
        /// </summary>
        private static List<SynCommandData> _commandList = new List<SynCommandData>();

        /// <summary>
        /// Its LocalIP and LocalPort are stamped on outgoing commands so receivers can tell which
        /// terminal sent them.
        /// </summary>
        private ZMQResponse _zmqResponse = new ZMQResponse();

        private Task _sendTask;

        /// <summary>
        /// 开启监听
        /// </summary>
        /// <param name="port">监听的端口</param>
        /// <returns></returns>
        public bool StartListening(int port)
        {
            try
            {
                // Starting to listen discards any previously connected terminals.
                _syncSendProxyList = new List<EndPointSyncProxy>();
                // The handler is set before listening starts so incoming messages are routed to
                // MessageProcess; any exception turns into a false result.
                _zmqResponse.MessageProcessAction = this.MessageProcess;
                return this._zmqResponse.StartListening(port);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 请求远程终端同步本地数据
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public EndPointSyncProxy ConnectEndPoint(string ip, int port)
        {
            if (string.IsNullOrEmpty(ip) || port < 1) return null;
            lock (_syncProxyLock)
            {
                // A terminal already in the list is reused, so repeated requests from the same
                // address do not open another socket.
                EndPointSyncProxy endPointSync = _syncSendProxyList.FindLast(s => s.IP == ip && s.Port == port);
                if (endPointSync != null) return endPointSync;
                endPointSync = new EndPointSyncProxy();
                bool flag = endPointSync.ConnectEndPoint(ip, port);
                // A failed connect returns null and leaves the list unchanged.
                if (!flag) return null;
                // Readers walk the list without the lock, so a new list replaces it.
                _syncSendProxyList = new List<EndPointSyncProxy>(_syncSendProxyList) { endPointSync };
                return endPointSync;
            }
        }

        /// <summary>
        /// 通知联网终端订单状态变更
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public bool SyncBill(string billNo)
        {
            // With no connected terminals nothing is queried or sent.
            if (_syncSendProxyList.Count < 1) return true;
            SynQuery billSynQuery = new SynQuery() { TenantId = SysEnvironment.LoginData.OperatorData.TenantId, BillNo = billNo };
            // Three outcomes: an open bill is sent as type 1 with full data, else a settled bill
            // as type 3, else a type 2 carrying only the BillNo so receivers delete their copy.
            var billList = this._pcDataSyncDao.SelectBill(billSynQuery).Data;
            if (billList != null && billList.Count > 0)
            {
                SynBillData synBillData = billList[0];
                for (int i = 0; i < _syncSendProxyList.Count; i++)
                {
                    EndPointSyncProxy syncEndPointProxy = _syncSendProxyList[i];
                    // Each terminal gets its own command object because AddList clears fields on
                    // queued commands; the SynBillData is shared, since merging only drops the
                    // command's reference to it.
                    SynCommandData synCommandData = new SynCommandData()
                    {
                        ClientIP = this._zmqResponse.LocalIP,
                        ClientPort = this._zmqResponse.LocalPort,
                        OperType = 1,
                        BillData = synBillData
                    };
                    // SendMessage with synch false returns true for any non-null command, so this
                    // loop reaches every terminal and the false branch does not trigger.
                    if (!syncEndPointProxy.SendMessage(synCommandData, false)) return false;
                }
                return true;
            }
            billList = this._pcDataSyncDao.SelectOffBill(billSynQuery).Data;
            if (billList != null && billList.Count > 0) //已结账
            {
                SynBillData synBillData = billList[0];
                for (int i = 0; i < _syncSendProxyList.Count; i++)
                {
                    EndPointSyncProxy syncEndPointProxy = _syncSendProxyList[i];
                    SynCommandData synCommandData = new SynCommandData()
                    {
                        ClientIP = this._zmqResponse.LocalIP,
                        ClientPort = this._zmqResponse.LocalPort,
                        OperType = 3,
                        BillData = synBillData
                    };
                    if (!syncEndPointProxy.SendMessage(synCommandData, false)) return false;
                }
                return true;
            }
            for (int i = 0; i < _syncSendProxyList.Count; i++)
            {
                EndPointSyncProxy syncEndPointProxy = _syncSendProxyList[i];
                SynCommandData synCommandData = new SynCommandData()
                {
                    ClientIP = this._zmqResponse.LocalIP,
                    ClientPort = this._zmqResponse.LocalPort,
                    OperType = 2,
                    BillData = new SynBillData() { BillNo = billNo }
                };
                if (!syncEndPointProxy.SendMessage(synCommandData, false)) return false;
            }
            return true;
        }

        /// <summary>
        /// 通知联网终端台位状态变更
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="deskId"></param>
        /// <returns></returns>
        public bool SyncTable(string billNo, long deskId)
        {
            if (_syncSendProxyList.Count < 1) return true;
            SynQuery tableSynQuery = new SynQuery() { TenantId = SysEnvironment.LoginData.OperatorData.TenantId, BillNo = billNo, DeskId = deskId };
            // A found table row is sent as type 1; otherwise a type 2 with the desk and order
            // tells receivers to delete that table entry.
            var tableList = this._pcDataSyncDao.SelectTable(tableSynQuery).Data;
            if (tableList != null && tableList.Count > 0)
            {
                SynTableData synTableData = tableList[0];
                for (int i = 0; i < _syncSendProxyList.Count; i++)
                {
                    SynCommandData synCommandData = new SynCommandData()
                    {
                        ClientIP = this._zmqResponse.LocalIP,
                        ClientPort = this._zmqResponse.LocalPort,
                        OperType = 1,
                        TableData = synTableData
                    };
                    if (!_syncSendProxyList[i].SendMessage(synCommandData, false)) return false;
                }
                return true;
            }
            for (int i = 0; i < _syncSendProxyList.Count; i++)
            {
                // A separate SynTableData per terminal, built only from the desk id and order
                // number.
                SynTableData synTableData = new SynTableData();
                synTableData.DeskId = deskId;
                synTableData.OrderNo = billNo;
                SynCommandData synCommandData = new SynCommandData()
                {
                    ClientIP = this._zmqResponse.LocalIP,
                    ClientPort = this._zmqResponse.LocalPort,
                    OperType = 2,
                    TableData = synTableData
                };
                if (!_syncSendProxyList[i].SendMessage(synCommandData, false)) return false;
            }
            return true;
        }

        /// <summary>
        /// 通知联网终端台位状态变更
        /// </summary>
        /// <param name="deskId"></param>
        /// <returns></returns>
        public bool SyncTableStatus(long deskId)
        {
            // State-only push: it has no early exit for an empty terminal list, so with no
            // terminals the loop simply sends nothing.
            SynQuery tableSynQuery = new SynQuery() { TenantId = SysEnvironment.LoginData.OperatorData.TenantId, DeskId = deskId };
            var tableList = this._pcDataSyncDao.SelectTableState(tableSynQuery).Data;
            // No matching state row returns true with nothing sent.
            if (tableList == null || tableList.Count < 1) return true;
            for (int i = 0; i < _syncSendProxyList.Count; i++)
            {
                SynCommandData synCommandData = new SynCommandData()
                {
                    ClientIP = this._zmqResponse.LocalIP,
                    ClientPort = this._zmqResponse.LocalPort,
                    OperType = 1,
                    TableData = tableList[0]
                };
                // The send result is ignored and the method returns true.
                _syncSendProxyList[i].SendMessage(synCommandData, false);
            }
            return true;
        }

        /// <summary>
        /// 同步本地信息至其他终端
        /// </summary>
        /// <param name="sendProxy"></param>
        /// <returns></returns>
        private void SyncLocalData(EndPointSyncProxy sendProxy)
        {
            //获取本地数据
            var billList = this._pcDataSyncDao.SelectBill(new SynQuery() { TenantId = SysEnvironment.LoginData.OperatorData.TenantId }).Data;
            // Builds a full snapshot of open bills and tables for a terminal that has just asked
            // for local data; the commands carry no ClientIP or ClientPort.
            var tableList = this._pcDataSyncDao.SelectTable(new SynQuery() { TenantId = SysEnvironment.LoginData.OperatorData.TenantId }).Data;
            List<SynCommandData> commandDataList = new List<SynCommandData>();
            foreach (var billData in billList)
            {
                // Bills whose BillNo starts with "FF" are left out of the snapshot.
                if (!billData.BillNo.StartsWith("FF"))
                {
                    commandDataList.Add(new SynCommandData() { OperType = 1, BillData = billData });
                }
            }
            foreach (var tableData in tableList)
            {
                commandDataList.Add(new SynCommandData() { OperType = 1, TableData = tableData });
            }

            //发送指令
            foreach (var commandData in commandDataList)
            {
                // Queueing stops at the first refusal and the rest of the snapshot is not sent.
                if (!sendProxy.SendMessage(commandData, false))
                {
                    sendProxy = null;
                    return;
                }
            }
        }
        /// <summary>
        /// 关闭服务
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Only stops the listener; queued commands and terminal proxies are left as they
                // are, and errors are swallowed.
                this._zmqResponse.StopListening();
            }
            catch (Exception)
            {
            }
        }

        #region 私有方法

        /// <summary>
        /// 接收请求
        /// </summary>
        /// <param name="msg"></param>
        private void MessageProcess(string msg)
        {
            // Empty messages and JSON that deserializes to null are dropped; everything else is
            // only queued here, and database and network work runs on ReceiveCommandTask.
            if (string.IsNullOrEmpty(msg)) return;
            SynCommandData synCommandData = JsonConvert.DeserializeObject<SynCommandData>(msg);
            if (synCommandData == null) return;
            this.AddCommandList(synCommandData);
        }

        /// <summary>
        /// 添加命令至命令队列中
        /// </summary>
        /// <param name="synCommandData"></param>
        private void AddCommandList(SynCommandData synCommandData)
        {
            lock (_commandList)
            {
                // Merging here differs from EndPointSyncProxy.AddList: type 1 trims only bill
                // data, while types 2 and 3 use FindAll and clear every matching queued entry
                // rather than just the last.
                switch (synCommandData.OperType)
                {
                    case 0:
                        //如果是请求
                        _commandList.Add(synCommandData);
                        break;
                    // Only the bill part of the last queued type-1 command for the same BillNo is
                    // superseded; queued table data is not merged for type 1.
                    case 1:
                        //如果是用于服务端通知其他终端的命令
                        if (synCommandData.BillData != null)
                        {
                            SynCommandData synCommandBill = _commandList.FindLast(
                                s => s.OperType == 1 && s.BillData != null && s.BillData.BillNo == synCommandData.BillData.BillNo);
                            if (synCommandBill != null)
                            {
                                synCommandBill.BillData = null;
                                if (synCommandBill.TableData == null) _commandList.Remove(synCommandBill);
                            }
                        }
                        _commandList.Add(synCommandData);
                        break;
                    // A delete clears every queued type 1 or 2 command for the bill, and every
                    // queued type 1 or 2 table entry with the same OrderNo and DeskId; for example
                    // a queue of [type-1 bill A, type-1 table desk 3 order A] followed by a type-2
                    // for both leaves only the delete.
                    case 2:
                        //如果服务端清理订单的命令
                        if (synCommandData.BillData != null)
                        {
                            var synCommandList = _commandList.FindAll(delegate(SynCommandData s)
                            {
                                if (s.OperType == 1 || s.OperType == 2)
                                {
                                    if (s.BillData != null) return s.BillData.BillNo == synCommandData.BillData.BillNo;
                                }
                                return false;
                            });
                            if (synCommandList != null)
                            {
                                foreach (var synCommand in synCommandList)
                                {
                                    synCommand.BillData = null;
                                    if (synCommand.TableData == null) _commandList.Remove(synCommand);
                                }
                            }
                        }
                        if (synCommandData.TableData != null)
                        {
                            var synCommandList = _commandList.FindAll(delegate(SynCommandData s)
                            {
                                if (s.OperType == 1 || s.OperType == 2)
                                {
                                    if (s.TableData != null && s.TableData.OrderNo == synCommandData.TableData.OrderNo)
                                        return s.TableData.DeskId == synCommandData.TableData.DeskId;
                                }
                                return false;
                            });
                            if (synCommandList != null)
                            {
                                foreach (var synCommand in synCommandList)
                                {
                                    synCommand.TableData = null;
                                    if (synCommand.BillData == null) _commandList.Remove(synCommand);
                                }
                            }
                        }
                        _commandList.Add(synCommandData);
                        break;
                    // A settle matches queued commands of any type with the same BillNo and strips
                    // their bill part; table data is left alone.
                    case 3:
                        if (synCommandData.BillData != null)
                        {
                            //强制平掉订单
                            var forceSynCommandList = _commandList.FindAll(
                                s => s.BillData != null && s.BillData.BillNo == synCommandData.BillData.BillNo);
                            if (forceSynCommandList != null)
                            {
                                foreach (var synCommand in forceSynCommandList)
                                {
                                    synCommand.BillData = null;
                                    if (synCommand.TableData == null) _commandList.Remove(synCommand);
                                }
                            }
                        }
                        _commandList.Add(synCommandData);
                        break;
                }
                // The drain task is started under the same lock that GetCommandModel and the
                // task's finally block use.
                if (this._sendTask == null && _commandList.Count > 0)
                {
                    this._sendTask = Task.Factory.StartNew(this.ReceiveCommandTask);
                }
            }
        }
        /// <summary>
        /// 从命令队列中获取命令
        /// </summary>
        /// <returns></returns>
        private SynCommandData GetCommandModel()
        {
            // Removes and returns the oldest command, or null when the queue is empty.
            SynCommandData synCommandData = null;
            lock (_commandList)
            {
                if (_commandList.Count > 0)
                {
                    synCommandData = _commandList[0];
                    _commandList.Remove(synCommandData);
                }
            }
            return synCommandData;
        }

        /// <summary>
        /// 消息处理
        /// </summary>
        private void ReceiveCommandTask()
        {
            try
            {
                GC.Collect();
                while (_zmqResponse != null)
                {
                    SynCommandData synCommandData = this.GetCommandModel();
                    // An empty queue ends the loop; the finally block then decides whether to
                    // restart.
                    if (synCommandData == null) return;
                    // A type 0 request is neither applied locally nor forwarded: the sender is
                    // connected to, or reused if already known, and sent the full local snapshot.
                    if (synCommandData.OperType == 0)
                    {
                        //如果是账台端关闭时发送的同步命令
                        EndPointSyncProxy syncEndPointProxy = this.ConnectEndPoint(synCommandData.ClientIP, synCommandData.ClientPort);
                        if (syncEndPointProxy != null)
                        {
                            this.SyncLocalData(syncEndPointProxy);
                        }
                    }
                    else
                    {
                        // Other commands are applied locally first, then forwarded to every
                        // terminal whose IP and port differ from the command's ClientIP and
                        // ClientPort.
                        this.UpdateLocal(synCommandData);
                        bool sendFlag = false;
                        for (int i = 0; i < _syncSendProxyList.Count; i++)
                        {
                            EndPointSyncProxy syncEndPointProxy = _syncSendProxyList[i];
                            if (syncEndPointProxy.IP == synCommandData.ClientIP &&
                                syncEndPointProxy.Port == synCommandData.ClientPort)
                            {
                                sendFlag = true;
                            }
                            else
                            {
                                syncEndPointProxy.SendMessage(synCommandData, false);
                            }
                        }
                        // If the sender was not yet known, a connection back to it is opened so
                        // later changes reach it; this command is not resent to it.
                        if (!sendFlag)
                        {
                            this.ConnectEndPoint(synCommandData.ClientIP, synCommandData.ClientPort);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
            }
            finally
            {
                // A command added after GetCommandModel returned null, but before _sendTask was
                // cleared, saw a running task and did not start one; restarting here picks it up,
                // and it also resumes after an exception.
                lock (_commandList)
                {
                    this._sendTask = null;
                    if (_commandList.Count > 0)
                    {
                        this._sendTask = Task.Factory.StartNew(this.ReceiveCommandTask);
                    }
                }
                // The cache flag is set each time the task ends, including after an error.
                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            }
        }
        /// <summary>
        /// 更新本地数据
        /// </summary>
        /// <param name="synCommandData"></param>
        private void UpdateLocal(SynCommandData synCommandData)
        {
            // Type 1 updates records, type 2 deletes them, type 3 records a settled bill; other
            // types do nothing.
            switch (synCommandData.OperType)
            {
                case 1:
                    //服务端通知其他终端
                    if (synCommandData.BillData != null)
                    {
                        // A bill already settled locally is not overwritten by an open-bill
                        // update.
                        if (!CheckHasPay(synCommandData.BillData.BillNo, synCommandData.ClientIP))
                        {
                            this._pcDataSyncDao.UpdateBill(synCommandData.BillData);
                        }
                    }
                    if (synCommandData.TableData != null)
                    {
                        // Table state and the order-linked table row are updated separately, so
                        // one command can trigger both.
                        if (synCommandData.TableData.UseState > -1)
                        {
                            this._pcDataSyncDao.UpdateTableState(synCommandData.TableData);
                        }
                        if (!string.IsNullOrEmpty(synCommandData.TableData.OrderNo) && !CheckHasPay(synCommandData.TableData.OrderNo, synCommandData.ClientIP))
                        {
                            this._pcDataSyncDao.UpdateTable(synCommandData.TableData);
                        }
                    }
                    break;
                case 2:
                    //清理本地数据
                    if (synCommandData.BillData != null)
                    {
                        // Bill and table parts are deleted independently, depending on which ones
                        // the command carries.
                        this._pcDataSyncDao.DeleteBill(synCommandData.BillData);
                    }
                    if (synCommandData.TableData != null)
                    {
                        this._pcDataSyncDao.DeleteTable(synCommandData.TableData);
                    }
                    break;
                case 3:
                    //强制平掉订单
                    if (synCommandData.BillData != null)
                    {
                        this._pcDataSyncDao.InsertOffBill(synCommandData.BillData);
                    }
                    break;
            }
        }
        /// <summary>
        /// 检查是否已被结账
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="requstIP"></param>
        /// <returns></returns>
        private bool CheckHasPay(string billNo, string requstIP)
        {
            // Returns false when no settled bill exists for the number; otherwise it queues a
            // type-3 command with the settled bill to the requester and returns true.
            SynQuery billSynQuery = new SynQuery() { TenantId = SysEnvironment.LoginData.OperatorData.TenantId, BillNo = billNo };
            var billList = this._pcDataSyncDao.SelectOffBill(billSynQuery).Data;
            if (billList == null || billList.Count < 1) return false;
            SynBillData synBillData = billList[0];
            SynCommandData synCommandData = new SynCommandData()
            {
                ClientIP = this._zmqResponse.LocalIP,
                ClientPort = this._zmqResponse.LocalPort,
                OperType = 3,
                BillData = synBillData
            };
            for (int i = 0; i < _syncSendProxyList.Count; i++)
            {
                // Matches on IP alone, so every proxy at that address receives the settled bill,
                // whatever its port.
                if (_syncSendProxyList[i].IP.Equals(requstIP))
                {
                    _syncSendProxyList[i].SendMessage(synCommandData, false);
                }
            }
            return true;
        }
        #endregion
    }
}
