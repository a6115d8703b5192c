/*
 * Listens on a port through _zmqResponse and keeps a static list of EndPointSyncProxy senders, at
 * most one per IP and port. The list is used to push local bill and table changes out and to relay
 * changes received from other machines. SyncBill, SyncTable and SyncTableStatus read the current
 * record through _pcDataSyncDao and queue an update (type 1), deletion (type 2) or settled-bill
 * (type 3) command to the known endpoints. Incoming JSON passes through MessageProcess into
 * AddCommandList, which merges it with pending commands in the static _commandList and starts one
 * ReceiveCommandTask. That worker applies each command locally via UpdateLocal, forwards it to
 * every endpoint except its sender, and connects back to unknown senders. A type-0 request is
 * answered with the local bills and tables.
 */
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PCDataSync;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PCDataSync
{
    /// <summary>
    /// 服务端数据同步代理
    /// </summary>
    public class ServerSyncProxy
    {
        /// <summary>
        /// Static, so shared by every instance. ConnectEndPoint swaps in a new list under
        /// _syncProxyLock, and StartListening replaces it with an empty one.
        /// </summary>
        private static  List<EndPointSyncProxy> _syncSendProxyList = new List<EndPointSyncProxy>();

        /// <summary>
        /// Guards only the lookup-and-add in ConnectEndPoint; every other method reads
        /// _syncSendProxyList without it.
        /// </summary>
        private static readonly object _syncProxyLock = new object();

        /// <summary>
        /// 发送指令集合
        /// </summary>
        private static List<SynCommandData> _commandList = new List<SynCommandData>();

        /// <summary>
        /// 发送任务
        /// </summary>
        private Task _sendTask = null;

        private PCDataSyncDao _pcDataSyncDao = new PCDataSyncDao();

        /// <summary>
        /// 响应端
        /// </summary>
        private ZMQResponse _zmqResponse = new ZMQResponse();



        /// <summary>
        /// 开始监听
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool StartListening(int port)
        {
            try
            {
                // Drops every endpoint known to any instance, because the list is static.
                _syncSendProxyList = new List<EndPointSyncProxy>();
                // MessageProcess is wired here, so no incoming message is handled before
                // StartListening runs.
                _zmqResponse.MessageProcessAction = MessageProcess;
                // An exception while wiring or starting the listener is reported as false.
                return _zmqResponse.StartListening(port);
            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// 连接终端
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public EndPointSyncProxy ConnectEndPoint(string ip, int port)
        {
            if (string.IsNullOrEmpty(ip) || port < 1)
            {
                return null;
            }

            lock (_syncProxyLock)
            {
                // An existing proxy for the same ip and port is returned as is, so the repeated
                // calls from ReceiveCommandTask for one sender open no extra connections.
                EndPointSyncProxy sendProxy = _syncSendProxyList.FindLast(s => s.IP == ip && s.Port == port);
                if (sendProxy != null)
                {
                    return sendProxy;
                }

                //重新连接
                sendProxy = new EndPointSyncProxy();
                // A failed connect returns null and leaves the list unchanged.
                if (!sendProxy.ConnectEndPoint(ip, port))
                {
                    return null;
                }
                // Readers walk the list without the lock, so a new list replaces it instead of
                // growing the one they may be reading.
                _syncSendProxyList = new List<EndPointSyncProxy>(_syncSendProxyList) { sendProxy };

                return sendProxy;
            }
        }

        /// <summary>
        /// 同步账单明细
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public bool SyncBill(string billNo)
        {
            // With no endpoints, nothing is queried and the call succeeds.
            if (_syncSendProxyList.Count < 1)
            {
                return true;
            }

            SynQuery query = new SynQuery();
            // The tenant comes from the logged-in operator, so SysEnvironment.LoginData must be
            // set before any sync call.
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.BillNo = billNo;

            // Three outcomes, each sending only the first row. If SelectBill finds the bill, it
            // goes out as type 1. If SelectOffBill finds it, it goes out as type 3. If neither
            // does, a type-2 command carrying only the number is sent. Example: a settled bill A1
            // is missing from SelectBill but returned by SelectOffBill, so every endpoint receives
            // OperType 3.
            List<SynBillData> billDatas = _pcDataSyncDao.SelectBill(query).Data;
            if (billDatas != null && billDatas.Count > 0)
            {
                SynBillData billData = billDatas[0];
                for (int i = 0; i < _syncSendProxyList.Count; i++)
                {
                    EndPointSyncProxy sendProxy = _syncSendProxyList[i];

                    // A new command is built per endpoint because AddList on each proxy may null a
                    // queued command's BillData; the SynBillData row itself is shared between
                    // them.
                    SynCommandData synCommandData = new SynCommandData()
                    {
                        ClientIP = _zmqResponse.LocalIP,
                        ClientPort = _zmqResponse.LocalPort,
                        OperType = 1,
                        BillData = billData,
                    };
                    //发送
                    if (!sendProxy.SendMessage(synCommandData))
                    {
                        // Stops at the first endpoint whose SendMessage returns false, so
                        // endpoints later in the list are skipped.
                        return false;
                    }
                }
                return true;
            }

            //已下结账单
            billDatas = _pcDataSyncDao.SelectOffBill(query).Data;
            if (billDatas != null && billDatas.Count > 0)
            {
                SynBillData billData = billDatas[0];
                for (int i = 0; i < _syncSendProxyList.Count; i++)
                {
                    EndPointSyncProxy sendProxy = _syncSendProxyList[i];

                    SynCommandData synCommandData = new SynCommandData()
                    {
                        ClientIP = _zmqResponse.LocalIP,
                        ClientPort = _zmqResponse.LocalPort,
                        OperType = 3,
                        BillData = billData,
                    };
                    //发送
                    if (!sendProxy.SendMessage(synCommandData))
                    {
                        return false;
                    }
                }
                return true;
            }

            //不存在
            for (int i = 0; i < _syncSendProxyList.Count; i++)
            {
                EndPointSyncProxy sendProxy = _syncSendProxyList[i];

                SynCommandData synCommandData = new SynCommandData()
                {
                    ClientIP = _zmqResponse.LocalIP,
                    ClientPort = _zmqResponse.LocalPort,
                    OperType = 2,
                    BillData = new SynBillData { BillNo = billNo }
                };
                //发送
                if (!sendProxy.SendMessage(synCommandData))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 同步餐台信息
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="deskId"></param>
        /// <returns></returns>
        public bool SyncTable(string billNo, long deskId)
        {
            if (_syncSendProxyList.Count < 1)
            {
                return true;
            }

            SynQuery query = new SynQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.BillNo = billNo;
            query.DeskId = deskId;

            // A found row goes out as type 1.
            List<SynTableData> tableDatas = _pcDataSyncDao.SelectTable(query).Data;
            if (tableDatas != null && tableDatas.Count > 0)
            {
                SynTableData tableData = tableDatas[0];
                for (int i = 0; i < _syncSendProxyList.Count; i++)
                {
                    SynCommandData synCommandData = new SynCommandData()
                    {
                        ClientIP = _zmqResponse.LocalIP,
                        ClientPort = _zmqResponse.LocalPort,
                        OperType = 1,
                        TableData = tableData
                    };
                    //发送
                    if (!_syncSendProxyList[i].SendMessage(synCommandData))
                    {
                        return false;
                    }
                }
                return true;
            }

            for (int i = 0; i < _syncSendProxyList.Count; i++)
            {
                //不存在
                SynTableData tableData = new SynTableData();
                tableData.DeskId = deskId;
                tableData.OrderNo = billNo;
                SynCommandData synCommandData = new SynCommandData()
                {
                    ClientIP = _zmqResponse.LocalIP,
                    ClientPort = _zmqResponse.LocalPort,
                    OperType = 2,
                    TableData = tableData
                };
                //发送
                if (!_syncSendProxyList[i].SendMessage(synCommandData))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// 同步餐台信息
        /// </summary>
        /// <param name="deskId"></param>
        /// <returns></returns>
        public bool SyncTableStatus(long deskId)
        {
            // Unlike SyncBill and SyncTable, this has no early exit for an empty endpoint list,
            // but the loop then does nothing. It returns true whatever the sends report.
            SynQuery query = new SynQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.DeskId = deskId;

            List<SynTableData> tableDatas = _pcDataSyncDao.SelectTableState(query).Data;
            if (tableDatas == null || tableDatas.Count < 1)
            {
                return true;
            }

            for (int i = 0; i < _syncSendProxyList.Count; i++)
            {
                SynCommandData synCommandData = new SynCommandData()
                {
                    ClientIP = _zmqResponse.LocalIP,
                    ClientPort = _zmqResponse.LocalPort,
                    OperType = 1,
                    TableData = tableDatas[0]
                };
                //发送
                _syncSendProxyList[i].SendMessage(synCommandData);
            }
            return true;
        }


        /// <summary>
        /// Answers a type-0 request. Bills from SelectBill are queued before all tables from
        /// SelectTable, each as type 1 with no ClientIP or ClientPort set. Queuing stops at the
        /// first send that returns false.
        /// </summary>
        private void SyncLocalData(EndPointSyncProxy sendProxy)
        {
            SynQuery query = new SynQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            List<SynBillData> billDatas = _pcDataSyncDao.SelectBill(query).Data;

            List<SynTableData> tableDatas = _pcDataSyncDao.SelectTable(query).Data;

            List<SynCommandData> synCommandDatas = new List<SynCommandData>();
            foreach (SynBillData billData in billDatas)
            {
                // Bill numbers beginning with "FF" are left out of this initial push.
                if (!billData.BillNo.StartsWith("FF"))
                {
                    synCommandDatas.Add(new SynCommandData() { OperType = 1, BillData = billData });
                }
            }

            foreach (SynTableData tableData in tableDatas)
            {
                synCommandDatas.Add(new SynCommandData() { OperType = 1, TableData = tableData });
            }

            foreach (SynCommandData command in synCommandDatas)
            {
                if (!sendProxy.SendMessage(command))
                {
                    sendProxy = null;
                    return;
                }
            }
        }




        #region 客户端


        /// <summary>
        /// Only stops listening; the endpoint proxies and the pending command queue are left as
        /// they are.
        /// </summary>
        public void Dispose()
        {
            try
            {
                _zmqResponse.StopListening();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 消息处理
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private void MessageProcess(string msg)
        {
            if (string.IsNullOrEmpty(msg))
            {
                return;
            }

            // A message that deserializes to null is dropped.
            SynCommandData synCommandData = JsonConvert.DeserializeObject<SynCommandData>(msg);
            if (synCommandData == null)
            {
                return;
            }

            AddCommandList(synCommandData);
        }

        /// <summary>
        /// 增加到指令列表
        /// </summary>
        /// <param name="synCommandData"></param>
        private void AddCommandList(SynCommandData synCommandData)
        {
            // Merges the incoming command with pending ones before appending it, using the same
            // rule as AddList: an entry loses only the matching part, and is removed once both
            // parts are null. Type 1 only replaces the newest pending type-1 entry for the same
            // bill; unlike AddList, it does no table trimming. Types 2 and 3 use FindAll, so every
            // matching entry is trimmed. OperType values outside 0 to 3 are not queued.
            lock (_commandList)
            {
                switch (synCommandData.OperType)
                {
                    case 0:
                        _commandList.Add(synCommandData);
                        break;
                    case 1:
                        #region 新增账单与餐台状态
                        if (synCommandData.BillData != null)
                        {
                            SynCommandData cData = _commandList.FindLast(s => s.OperType == 1
                                  && s.BillData != null && s.BillData.BillNo == synCommandData.BillData.BillNo);
                            if (cData != null)
                            {
                                cData.BillData = null;
                                if (cData.TableData == null)
                                {
                                    _commandList.Remove(cData);
                                }
                            }
                        }
                        _commandList.Add(synCommandData);
                        #endregion
                        break;
                    case 2:
                        //清理新增账单与餐台状态
                        if (synCommandData.BillData != null)
                        {
                            // Example: the pending commands are a type-1 bill X and a type-1 table
                            // for desk 5 with order X. A type-2 command carrying only bill X
                            // removes the first. The table entry stays, because tables are matched
                            // only when the new command carries TableData.
                            List<SynCommandData> cDatas = _commandList.FindAll(s =>
                                (s.OperType == 1 || s.OperType == 2)
                                && s.BillData != null && s.BillData.BillNo == synCommandData.BillData.BillNo);
                            if (cDatas != null)
                            {
                                // Loops over the FindAll result rather than _commandList, so
                                // removing from _commandList inside the loop is allowed.
                                foreach (var command in cDatas)
                                {
                                    command.BillData = null;
                                    if (command.TableData == null)
                                    {
                                        _commandList.Remove(command);
                                    }
                                }
                            }
                        }
                        if (synCommandData.TableData != null)
                        {
                            List<SynCommandData> cDatas = _commandList.FindAll(s =>
                                 (s.OperType == 1 || s.OperType == 2)
                                 && s.TableData != null && s.TableData.OrderNo == synCommandData.TableData.OrderNo
                                 && s.TableData.DeskId == synCommandData.TableData.DeskId);
                            if (cDatas != null)
                            {
                                foreach (var command in cDatas)
                                {
                                    command.TableData = null;
                                    if (command.BillData == null)
                                    {
                                        _commandList.Remove(command);
                                    }
                                }
                            }
                        }
                        _commandList.Add(synCommandData);
                        break;
                    case 3:
                        //清理已结账单
                        if (synCommandData.BillData != null)
                        {
                            // A settled bill strips that bill from pending commands of every type,
                            // including earlier type-3 entries.
                            List<SynCommandData> cDatas = _commandList.FindAll(s => s.BillData != null
                                && s.BillData.BillNo == synCommandData.BillData.BillNo);
                            if (cDatas != null)
                            {
                                foreach (var command in cDatas)
                                {
                                    command.BillData = null;
                                    if (command.TableData == null)
                                    {
                                        _commandList.Remove(command);
                                    }
                                }
                            }
                        }
                        _commandList.Add(synCommandData);
                        break;
                }

                // Under the same lock as the worker's finally block, so at most one
                // ReceiveCommandTask is registered and a command added as it exits is still
                // handled.
                if (_sendTask == null && _commandList.Count > 0)
                {
                    _sendTask = Task.Factory.StartNew(ReceiveCommandTask);
                }
            }
        }



        /// <summary>
        /// 获取指令模型
        /// </summary>
        /// <returns></returns>
        private SynCommandData GetCommandModel()
        {
            // Removes and returns the oldest pending command, or null when none is left, which
            // ends the worker's loop.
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

        private void ReceiveCommandTask()
        {
            try
            {
                GC.Collect();

                while (_zmqResponse != null)
                {
                    SynCommandData synCommandData = GetCommandModel();
                    if (synCommandData == null)
                    {
                        break;
                    }
                    // A type-0 command is neither applied locally nor forwarded. Its sender is
                    // connected to by the address inside the command and then gets this machine's
                    // bills and tables.
                    if (synCommandData.OperType == 0)
                    {
                        //请求对方下载基础数据
                        EndPointSyncProxy sendProxy = ConnectEndPoint(synCommandData.ClientIP, synCommandData.ClientPort);
                        if (sendProxy != null)
                        {
                            SyncLocalData(sendProxy);
                        }
                        continue;
                    }

                    #region 更新本地数据与转发网络

                    //更新本地数据
                    UpdateLocal(synCommandData);

                    //转发网络数据
                    bool isSenderConnected = false;
                    for (int i = 0; i < _syncSendProxyList.Count; i++)
                    {
                        EndPointSyncProxy sendProxy = _syncSendProxyList[i];

                        // The sender is matched by the IP and port carried in the command and
                        // skipped, so a change is not echoed back to where it came from.
                        if (sendProxy.IP == synCommandData.ClientIP && sendProxy.Port == synCommandData.ClientPort)
                        {
                            isSenderConnected = true;
                            continue;
                        }

                        //发送给客户端
                        sendProxy.SendMessage(synCommandData, false);
                    }

                    //连接发送端
                    if (!isSenderConnected)
                    {
                        // Connecting to an unknown sender lets later local and relayed changes
                        // reach it; a failed connect is ignored.
                        ConnectEndPoint(synCommandData.ClientIP, synCommandData.ClientPort);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop; the command being handled is not retried, and only
                // its message is logged.
                GLog.Instance.WriteLog("数据同步：执行指令出错：" + ex.Message, GLogEnum.Process);
            }
            finally
            {
                // A command queued after the last empty check, or left after an error, is picked
                // up by a new worker.
                lock (_commandList)
                {
                    // Commands still pending, whether added after the last empty check or left by
                    // an error, start a fresh worker.
                    _sendTask = null;
                    if (_commandList.Count > 0)
                        _sendTask = Task.Factory.StartNew(ReceiveCommandTask);
                }
                // Set on every exit of the worker, including after an error.
                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            }
        }


        /// <summary>
        /// 增删改
        /// </summary>
        /// <param name="synCommandData"></param>
        private void UpdateLocal(SynCommandData synCommandData)
        {
            // Type 1 updates the bill only if it is not already settled locally. It updates the
            // desk state when UseState is above -1, and the table row when an order number is
            // present and that order is not settled. Type 2 deletes the bill or table carried.
            // Type 3 stores the settled bill. Type 0 and other values change nothing.
            switch (synCommandData.OperType)
            {
                case 1:
                    if (synCommandData.BillData != null)
                    {
                        // Example: a client sends type 1 for bill B7, which SelectOffBill already
                        // returns. The local bill is left untouched, and CheckHasPay queues a
                        // type-3 command for B7 back to that client.
                        if (!CheckHasPay(synCommandData.BillData.BillNo, synCommandData.ClientIP))
                        {
                            _pcDataSyncDao.UpdateBill(synCommandData.BillData);
                        }
                    }
                    if (synCommandData.TableData != null)
                    {
                        if (synCommandData.TableData.UseState > -1)
                        {
                            _pcDataSyncDao.UpdateTableState(synCommandData.TableData);
                        }
                        if (!string.IsNullOrEmpty(synCommandData.TableData.OrderNo)
                            && !CheckHasPay(synCommandData.TableData.OrderNo, synCommandData.ClientIP))
                        {
                            _pcDataSyncDao.UpdateTable(synCommandData.TableData);
                        }
                    }
                    break;
                case 2:
                    if (synCommandData.BillData != null)
                    {
                        _pcDataSyncDao.DeleteBill(synCommandData.BillData);
                    }
                    if (synCommandData.TableData != null)
                    {
                        _pcDataSyncDao.DeleteTable(synCommandData.TableData);
                    }
                    break;
                case 3:
                    if (synCommandData.BillData != null)
                    {
                        _pcDataSyncDao.InsertOffBill(synCommandData.BillData);
                    }
                    break;
            }
        }



        /// <summary>
        /// 检查账单是否已经结账，已结账给调用者发送删除本地账单的命令
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="requstIP"></param>
        private bool CheckHasPay(string billNo, string requstIP)
        {
            // Returns true when the bill is found by SelectOffBill, and then queues a type-3
            // command with that row.
            SynQuery query = new SynQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.BillNo = billNo;
            List<SynBillData> billDatas = _pcDataSyncDao.SelectOffBill(query).Data;
            if (billDatas == null || billDatas.Count < 1)
            {
                return false;
            }

            SynBillData billData = billDatas[0];
            SynCommandData synCommandData = new SynCommandData()
            {
                ClientIP = _zmqResponse.LocalIP,
                ClientPort = _zmqResponse.LocalPort,
                OperType = 3,
                BillData = billData
            };

            for (int i = 0; i < _syncSendProxyList.Count; i++)
            {
                // Endpoints are matched by IP only, so every known endpoint on the requesting host
                // receives the type-3 command, whatever its port.
                if (_syncSendProxyList[i].IP.Equals(requstIP))
                {
                    //发送指令删除客户端账单数据
                    _syncSendProxyList[i].SendMessage(synCommandData, false);
                }
            }
            return true;
        }

        #endregion
    }
}
