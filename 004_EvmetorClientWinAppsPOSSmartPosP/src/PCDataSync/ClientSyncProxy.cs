/*
 * Keeps local bill and table data in step with a remote endpoint over two channels: a listener
 * that receives JSON sync commands, and an EndPointSyncProxy that sends this machine's changes
 * out. Incoming messages are parsed in MessageProcess and queued by AddCommandList, which drops
 * older queued work for the same bill or table. A single background task per instance drains the
 * queue in order and applies each command to the local database in UpdateLocal. OperType selects
 * the action: 0 is the connection handshake, 1 is update, 2 is delete and 3 is the offline-bill
 * record. StartListening should be called before ConnectEndPoint, because the handshake sends the
 * listener's LocalIP and LocalPort.
 */
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PCDataSync;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PCDataSync
{
    /// <summary>
    /// 客户端数据同步
    /// </summary>
    public class ClientSyncProxy
    {
        /// <summary>
        /// Local data access used both to read rows to send and to apply received commands.
        /// </summary>
        PCDataSyncDao _pcDataSyncDao = new PCDataSyncDao();
        /// <summary>
        /// Receiving side: its LocalIP and LocalPort are stamped on outgoing commands, and its
        /// callback feeds MessageProcess.
        /// </summary>
        ZMQResponse _zmqResponse = new ZMQResponse();
        /// <summary>
        /// Sending side: every outgoing command goes through this one proxy instance.
        /// </summary>
        EndPointSyncProxy _syncSendProxy = new EndPointSyncProxy();
        /// <summary>
        /// Pending incoming commands, processed first in, first out. The list is static, so all
        /// instances share it, and it is also used as the lock object for every access.
        /// </summary>
        private static List<SynCommandData> _commandList = new List<SynCommandData>();

        /// <summary>
        /// The running drain task, or null when none is running; it is only read or written while
        /// _commandList is locked.
        /// </summary>
        private Task _sendTask = null;
        /// <summary>
        /// 开启监听
        /// </summary>
        /// <param name="port">监听的端口号</param>
        /// <returns></returns>
        public bool StartListening(int port)
        {
            try
            {
                // The callback is assigned before listening starts, so no message can arrive
                // before it has a handler.
                _zmqResponse.MessageProcessAction = msg => MessageProcess(msg);
                return _zmqResponse.StartListening(port);
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// 链接端点
        /// </summary>
        public EndPointSyncProxy ConnectEndPoint(string ip, int port,bool syncLocalData=false)
        {
            // Returns null on either failure, connecting here or the handshake send below, so
            // callers check for null rather than a flag.
            if (!_syncSendProxy.ConnectEndPoint(ip, port))
                return null;
            //连接服务器后进行本地数据同步
            if (syncLocalData)
                SyncLocalData(_syncSendProxy);
            //通知服务器链接端点
            var synCommand = new SynCommandData()
            {
                OperType = 0,
                ClientIP = _zmqResponse.LocalIP,
                ClientPort = _zmqResponse.LocalPort
            };
            // The handshake goes out after any local data push, so pushed records reach the
            // endpoint before the registration command.
            if (!_syncSendProxy.SendMessage(synCommand, false))
                return null;
            return _syncSendProxy;
        }
        /// <summary>
        /// 尝试连接
        /// </summary>
        public bool TryConnect()
        {
            return _syncSendProxy.TryConnect();
        }
        /// <summary>
        /// 同步单据数据
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public bool SyncBill(string billNo)
        {
            // Tries three cases in order. A live bill is sent as an update (1). A bill found only
            // in the offline table is sent as type 3. Otherwise a delete (2) is sent that carries
            // just the bill number.
            var query = new SynQuery() { TenantId = SysEnvironment.LoginData.OperatorData.TenantId, BillNo = billNo };
            var sourceModel = _pcDataSyncDao.SelectBill(query).Data;
            if (sourceModel != null && sourceModel.Count > 0)
            {
                // Only the first row is sent when the query returns several.
                var model = sourceModel[0];
                var synCommand = new SynCommandData()
                {
                    ClientIP = _zmqResponse.LocalIP,
                    ClientPort = _zmqResponse.LocalPort,
                    OperType = 1,
                    BillData = model
                };
                return _syncSendProxy.SendMessage(synCommand, false);
            }
            //检查是否已经关闭灵活录单
            sourceModel = _pcDataSyncDao.SelectOffBill(query).Data;
            if (sourceModel != null && sourceModel.Count > 0)
            {
                var model = sourceModel[0];
                var synCommand = new SynCommandData()
                {
                    ClientIP = _zmqResponse.LocalIP,
                    ClientPort = _zmqResponse.LocalPort,
                    OperType = 3,
                    BillData = model
                };
                return _syncSendProxy.SendMessage(synCommand, false);
            }
            else
            {
                // No row was found in either table, so the endpoint is told to delete its copy of
                // this bill number.
                var synCommand = new SynCommandData()
                {
                    ClientIP = _zmqResponse.LocalIP,
                    ClientPort = _zmqResponse.LocalPort,
                    OperType = 2,
                    BillData = new SynBillData()
                    {
                        BillNo=billNo
                    }
                };
                return _syncSendProxy.SendMessage(synCommand, false);
            }
        }
        /// <summary>
        /// 同步桌台数据
        /// </summary>
        /// <param name="billNo"></param>
        /// <param name="deskId"></param>
        /// <returns></returns>
        public bool SyncTable(string billNo, long deskId)
        {
            // A found row is sent as an update. Otherwise a delete is sent, identified by DeskId
            // plus OrderNo, which is the same pair AddCommandList uses to match table commands.
            var query = new SynQuery()  {
                TenantId=SysEnvironment.LoginData.OperatorData.TenantId,
                BillNo = billNo,
                DeskId = deskId
            };
            var sourceModel = _pcDataSyncDao.SelectTable(query).Data;
            if (sourceModel != null && sourceModel.Count > 0)
            {
                var model = sourceModel[0];
                var synCommand = new SynCommandData()
                {
                    ClientIP = _zmqResponse.LocalIP,
                    ClientPort = _zmqResponse.LocalPort,
                    OperType = 1,
                    TableData = model
                };
                return _syncSendProxy.SendMessage(synCommand, false);
            }
            else
            {
                var model = new SynTableData()
                {
                    DeskId=deskId,
                    OrderNo=billNo
                };
                var synCommand = new SynCommandData()
                {
                    ClientIP = _zmqResponse.LocalIP,
                    ClientPort = _zmqResponse.LocalPort,
                    OperType = 2,
                    TableData = model
                };
                return _syncSendProxy.SendMessage(synCommand, false);
            }
        }
        /// <summary>
        /// 同步桌台使用状态
        /// </summary>
        /// <param name="deskId"></param>
        /// <returns></returns>
        public bool SyncTableStatus(long deskId)
        {
            var query = new SynQuery()
            {
                TenantId=SysEnvironment.LoginData.OperatorData.TenantId,
                DeskId = deskId
            };
            var sourceModel = _pcDataSyncDao.SelectTableState(query).Data;
            // No state row means there is nothing to send, and the call still reports success.
            if(sourceModel==null||sourceModel.Count<1)
                return true;
            var synCommand = new SynCommandData()
            {
                ClientIP = _zmqResponse.LocalIP,
                ClientPort = _zmqResponse.LocalPort,
                OperType = 1,
                TableData = sourceModel[0]
            };
            return _syncSendProxy.SendMessage(synCommand, false);
        }
        public void Dispose()
        {
            // Stops receiving before disposing the sender. Any exception from either step is
            // ignored.
            try
            {
                _zmqResponse.StopListening();
                _syncSendProxy.Dispose();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 命令数据加入到执行集合
        /// </summary>
        /// <param name="synCommandData"></param>
        private void AddCommandList(SynCommandData synCommandData)
        {
            // Merges the incoming command into the queue so that older queued work for the same
            // key is not applied after newer work. A queued command that loses both its bill and
            // its table data is removed entirely.
            lock (_commandList)
            {
                switch (synCommandData.OperType)
                {
                    //与服务器初始化交互
                    case 0:
                        // Handshake commands are queued without merging; UpdateLocal has no branch
                        // for type 0, so they change nothing locally.
                        _commandList.Add(synCommandData);
                        break;
                    //更新单据同步命令
                    case 1:
                        if (synCommandData.BillData != null)
                        {
                            //去除以往队列中单据同步命令
                            var findCommand = _commandList.FindLast(s => s.OperType == 1 && s.BillData != null && s.BillData.BillNo == synCommandData.BillData.BillNo);
                            if (findCommand != null)
                            {
                                findCommand.BillData = null;
                                if (findCommand.TableData == null)
                                    _commandList.Remove(findCommand);
                            }
                        }
                        _commandList.Add(synCommandData);
                        break;
                    case 2:
                        if (synCommandData.BillData != null)
                        {
                            //去除以往队列中单据同步命令
                            var findCommands = _commandList.FindAll(s =>(s.OperType==1||s.OperType==2)&& s.BillData != null && s.BillData.BillNo == synCommandData.BillData.BillNo);
                            if(findCommands!=null)
                            {
                                foreach(var command in findCommands)
                                {
                                    command.BillData = null;
                                    if (command.TableData == null)
                                        _commandList.Remove(command);
                                }
                            }
                        }
                        if (synCommandData.TableData != null)
                        {
                            //去除以往队列中桌台同步命令
                            var findCommands = _commandList.FindAll(s =>(s.OperType==1||s.OperType==2)&& s.TableData != null &&s.TableData.OrderNo== synCommandData.TableData.OrderNo&&s.TableData.DeskId==synCommandData.TableData.DeskId);
                            if (findCommands != null)
                            {
                                foreach (var command in findCommands)
                                {
                                    command.TableData = null;
                                    if (command.BillData == null)
                                        _commandList.Remove(command);
                                }
                            }
                        }
                        _commandList.Add(synCommandData);
                        break;
                    case 3:
                        //删除临时表单数据
                        if (synCommandData.BillData != null)
                        {
                            // Matches bill commands of any type, including earlier type 3
                            // commands, so only the newest offline-bill record for the number
                            // stays queued.
                            var findCommands = _commandList.FindAll(s => s.BillData != null && s.BillData.BillNo == synCommandData.BillData.BillNo);
                            if (findCommands != null)
                            {
                                foreach (var command in findCommands)
                                {
                                    command.BillData = null;
                                    if (command.TableData == null)
                                        _commandList.Remove(command);
                                }
                            }
                        }
                        _commandList.Add(synCommandData);
                        break;
                }
                // Starts a drain task only when none is running. This check is inside the lock, so
                // two messages arriving together cannot start two tasks.
                if (_sendTask == null && _commandList.Count > 0)
                    _sendTask = Task.Factory.StartNew(() => ReceiveCommandTask());
            }
        }
        /// <summary>
        /// 获取命令数据模型
        /// </summary>
        /// <returns></returns>
        private SynCommandData GetCommandModel()
        {
            SynCommandData model = null;
            lock (_commandList)
            {
                if (_commandList.Count > 0)
                {
                    // Takes from the front, which keeps the order the commands were queued in.
                    model = _commandList[0];
                    _commandList.Remove(model);
                }
            }
            return model;
        }
        /// <summary>
        /// 消息处理
        /// </summary>
        /// <param name="msg"></param>
        private void MessageProcess(string msg)
        {
            if(string.IsNullOrEmpty(msg))
                return;
            // Each message must be one JSON-serialised SynCommandData. Empty text, or JSON that
            // deserialises to null, is dropped without queuing.
            var model = JsonConvert.DeserializeObject<SynCommandData>(msg);
            if (model == null)
                return;
            AddCommandList(model);
        }
        /// <summary>
        /// 接收命令线程
        /// </summary>
        private void ReceiveCommandTask()
        {
            try
            {
                GC.Collect();
                // The loop exits when GetCommandModel finds the queue empty. A failure in one
                // command is traced and the loop moves on to the next.
                while (_zmqResponse != null)
                {
                    var synCommand = GetCommandModel();
                    if (synCommand == null)
                        break;
                    try
                    {
                        UpdateLocal(synCommand);
                    }
                    catch (Exception updateEx)
                    {
                        System.Diagnostics.Trace.WriteLine(updateEx);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Clearing _sendTask and checking the count happen under the same lock
                // AddCommandList uses. Without that, a command added just after the loop saw an
                // empty queue could be left with no task to process it.
                lock (_commandList)
                {
                    _sendTask = null;
                    if (_commandList.Count > 0)
                        _sendTask = Task.Factory.StartNew(() => ReceiveCommandTask());
                }
                // Set after every drain pass, whether it finished normally or threw.
                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            }
        }
        /// <summary>
        /// 更新本机数据库
        /// </summary>
        /// <param name="synCommandData"></param>
        private void UpdateLocal(SynCommandData synCommandData)
        {
            switch (synCommandData.OperType)
            {
                //更新
                case 1:
                    // A bill that CheckHasPay finds in the offline table is not overwritten. That
                    // check also sends the offline record back to the endpoint.
                    if (synCommandData.BillData != null&&!CheckHasPay(synCommandData.BillData.BillNo))
                        _pcDataSyncDao.UpdateBill(synCommandData.BillData);
                    if (synCommandData.TableData != null)
                    {
                        // The table state is written only when UseState is 0 or greater, so a
                        // value of -1 carries order data without changing desk state.
                        if(synCommandData.TableData.UseState>-1)
                            _pcDataSyncDao.UpdateTableState(synCommandData.TableData);
                        // The table's order data is applied only when it names an order and that
                        // order is not in the offline table.
                        if (!string.IsNullOrEmpty(synCommandData.TableData.OrderNo)&&!CheckHasPay(synCommandData.TableData.OrderNo))
                            _pcDataSyncDao.UpdateTable(synCommandData.TableData);
                    }
                    break;
                //删除
                case 2:
                    if (synCommandData.BillData != null)
                    {
                        _pcDataSyncDao.DeleteBill(synCommandData.BillData);
                    }
                    if(synCommandData.TableData!=null)
                    {
                        _pcDataSyncDao.DeleteTable(synCommandData.TableData);
                    }
                    break;
                //创建临时数据
                case 3:
                    if (synCommandData.BillData != null)
                    {
                        // Type 3 only inserts into the offline-bill table; a type 3 command
                        // without BillData does nothing.
                        _pcDataSyncDao.InsertOffBill(synCommandData.BillData);
                    }
                    break;
            }
        }
        //检查单据是否相同单已经完成付款
        private bool CheckHasPay(string billNo)
        {
            // Returns true when the bill number exists in the offline-bill table. It then sends
            // the first matching row as a type 3 command, which pushes the offline state back to
            // the endpoint instead of accepting the update.
            var query = new SynQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BillNo = billNo
            };
            //检查单据是否存在于临时表中
            var sourceModel = _pcDataSyncDao.SelectOffBill(query).Data;
            if (sourceModel == null || sourceModel.Count < 1)
                return false;
            var model = sourceModel[0];
            var synCommand = new SynCommandData()
            {
                ClientIP = _zmqResponse.LocalIP,
                ClientPort = _zmqResponse.LocalPort,
                OperType = 3,
                BillData = model
            };
            _syncSendProxy.SendMessage(synCommand, false);
            return true;
        }
        /// <summary>
        /// 同步本地数据
        /// </summary>
        /// <param name="sendProxy"></param>
        private void SyncLocalData(EndPointSyncProxy sendProxy)
        {
            // Pushes every local bill and then every local table as type 1 updates. Unlike the
            // other outgoing commands, these carry no ClientIP or ClientPort.
            var sourceBillModel = _pcDataSyncDao.SelectBill(new SynQuery() { TenantId = SysEnvironment.LoginData.OperatorData.TenantId }).Data;
            var sourceTableModel = _pcDataSyncDao.SelectTable(new SynQuery() { TenantId = SysEnvironment.LoginData.OperatorData.TenantId }).Data;
            List<SynCommandData> commandDatas = new List<SynCommandData>();
            foreach (var billModel in sourceBillModel)
            {
                commandDatas.Add(new SynCommandData()
                {
                    OperType = 1,
                    BillData = billModel
                });
            }
            foreach (var tableModel in sourceTableModel)
            {
                commandDatas.Add(new SynCommandData()
                {
                    OperType = 1,
                    TableData = tableModel
                });
            }
            foreach (var commandData in commandDatas)
            {
                // Stops at the first send that fails, so the later records are not sent. The
                // caller does not learn the outcome.
                if (!sendProxy.SendMessage(commandData, false))
                {
                    sendProxy = null;
                    return;
                }
            }
        }
    }
}
