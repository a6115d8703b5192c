/*
 * Queues sync commands for one remote endpoint and sends them as JSON through a single
 * _zmqRequest, once ConnectEndPoint has stored the target IP and port. SendMessage either sends at
 * once when synch is true, or hands the command to AddList. AddList trims older queued entries for
 * the same bill or desk before appending, and SendMessage then starts a background SendCommandTask
 * if none is running. The worker pops commands from the front of _commandList under its lock and
 * retries each failed send every 200 ms. It exits when the queue is empty, so the next queued
 * command starts a new worker. Dispose empties the queue, closes the request and clears IP and
 * Port.
 */
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PCDataSync;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PCDataSync
{
    /// <summary>
    /// 客户端数据同步代理
    /// </summary>
    public class EndPointSyncProxy
    {
        /// <summary>
        /// 发送端
        /// </summary>
        private ZMQRequest _zmqRequest = new ZMQRequest();

        /// <summary>
        /// 发送指令集合
        /// </summary>
        private List<SynCommandData> _commandList = new List<SynCommandData>();

        /// <summary>
        /// Set only after a successful connect and reset by Dispose; ServerSyncProxy finds and
        /// skips endpoints by comparing this and Port.
        /// </summary>
        public string IP;

        /// <summary>
        /// 端口
        /// </summary>
        public int Port;

        /// <summary>
        /// 发送任务
        /// </summary>
        private Task _sendTask = null;

        /// <summary>
        /// Rejects an empty ip or a port below 1 before touching the socket, and stores IP and Port
        /// only when _zmqRequest.Connect reports success, so a failed attempt leaves the previous
        /// values in place.
        /// </summary>
        public bool ConnectEndPoint(string ip, int port)
        {
            if (string.IsNullOrEmpty(ip) || port < 1)
            {
                return false;
            }
            //连接远端控制当
            if (!_zmqRequest.Connect(ip, port))
            {
                return false;
            }
            IP = ip;
            Port = port;

            return true;
        }

        public void Dispose()
        {
            // Errors from clearing or closing are swallowed; the finally block still resets IP to
            // null and Port to 0, so address lookups in ServerSyncProxy no longer match this
            // proxy.
            try
            {
                //先清空队列
                lock (_commandList)
                {
                    // Emptied under the worker's lock, so a running SendCommandTask finds nothing
                    // on its next pass and exits.
                    _commandList.Clear();
                }
                _zmqRequest.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                IP = null;
                Port = 0;
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <returns></returns>
        public bool TryConnect()
        {
            if ((_zmqRequest == null || string.IsNullOrEmpty(IP)) && Port <= 1)
            {
                return false;
            }
            // The fixed text "connect" is sent instead of a serialized command, so the result only
            // says whether _zmqRequest accepted a message.
            string value = "connect";
            if (!_zmqRequest.SendMessage(value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <returns></returns>
        public bool SendMessage(SynCommandData synCommandData, bool synch = false)
        {
            // A null command counts as success and nothing is queued.
            if (synCommandData == null)
            {
                return true;
            }

            // With synch set, the command skips the queue and is sent on the caller's thread,
            // ahead of anything still waiting in _commandList; the result is that of the send
            // itself.
            if (synch)
            {
                string value = JsonConvert.SerializeObject(synCommandData);
                //同步
                return _zmqRequest.SendMessage(value);
            }

            //异步
            AddList(synCommandData);

            // Checked under the same lock the worker holds when it clears _sendTask, so at most
            // one worker runs per proxy and a command queued just as the worker exits still gets
            // one.
            lock (_commandList)
            {
                if (_sendTask == null)
                {
                    _sendTask = Task.Factory.StartNew(SendCommandTask);
                }
            }
            // The queued path always reports true; a later send failure is never returned to the
            // caller.
            return true;
        }

        private void SendCommandTask()
        {
            try
            {
                GC.Collect();

                while (true)
                {
                    SynCommandData synCommandData = null;
                    lock (_commandList)
                    {
                        if (_commandList.Count > 0)
                        {
                            // Always takes the oldest entry, so commands go out in the order
                            // AddList left them.
                            synCommandData = _commandList[0];
                            _commandList.Remove(synCommandData);
                        }
                        else
                        {
                            // Cleared under the lock, so a command queued from now on starts a
                            // new worker.
                            _sendTask = null;
                            return;
                        }
                    }
                    if (synCommandData == null)
                    {
                        break;
                    }

                    // The command is serialized again on each attempt and retried every 200 ms
                    // until _zmqRequest accepts it.
                    while (!_zmqRequest.SendMessage(JsonConvert.SerializeObject(synCommandData)))
                    {
                        // Once more than 100 commands are waiting, a command that keeps failing is
                        // dropped rather than requeued, and the loop moves on to the next one.
                        if (_commandList.Count > 100)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(200);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                lock (_commandList)
                {
                    // Clears _sendTask only if it still holds this worker, compared by
                    // Task.CurrentId, so a newer worker's handle is kept; commands left after an
                    // exception wait until the next SendMessage starts a worker.
                    if (_sendTask != null && _sendTask.Id == Task.CurrentId) _sendTask = null;
                }
            }
        }

        /// <summary>
        /// 清理堆积数据
        /// </summary>
        /// <param name="synCommandData"></param>
        private void AddList(SynCommandData synCommandData)
        {
            // Trims older queued commands that the new one supersedes, then appends it. FindLast
            // means only the newest match is trimmed. An entry loses only the matching part; it is
            // removed once both BillData and TableData are null. OperType values other than 0 to 3
            // fall through the switch and are not queued.
            lock (_commandList)
            {
                switch (synCommandData.OperType)
                {
                    case 0:
                        _commandList.Add(synCommandData);
                        break;
                    case 1:
                        //清理账单与餐台修改
                        #region 新增账单与餐台状态
                        if (synCommandData.BillData != null)
                        {
                            // Example: the queue holds a type-1 command carrying bill B1 and desk
                            // 5. A new type-1 command for B1 nulls that entry's BillData, and the
                            // entry stays in the queue to send desk 5 only.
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
                        if (synCommandData.TableData != null)
                        {
                            //同步新增
                            if (!string.IsNullOrEmpty(synCommandData.TableData.OrderNo))
                            {
                                // A new table command with an order number replaces the latest
                                // queued type-1 entry with a negative UseState for the same order
                                // and desk.
                                SynCommandData cData = _commandList.FindLast(s => s.OperType == 1
                                  && s.TableData != null && s.TableData.UseState < 0
                                  && s.TableData.OrderNo == synCommandData.TableData.OrderNo
                                  && s.TableData.DeskId == synCommandData.TableData.DeskId);
                                if (cData != null)
                                {
                                    cData.TableData = null;
                                    if (cData.BillData == null)
                                    {
                                        _commandList.Remove(cData);
                                    }
                                }
                            }

                            // A state update for a desk replaces the latest queued state entry for
                            // that desk that has no order number.
                            if (synCommandData.TableData.UseState > -1)
                            {
                                //同步台位状态
                                SynCommandData tableCData = _commandList.FindLast(s => s.OperType == 1
                                  && s.TableData != null && s.TableData.UseState > -1
                                  && s.TableData.DeskId == synCommandData.TableData.DeskId
                                  && string.IsNullOrEmpty(s.TableData.OrderNo));
                                if (tableCData != null)
                                {
                                    tableCData.TableData = null;
                                    if (tableCData.BillData == null)
                                    {
                                        _commandList.Remove(tableCData);
                                    }
                                }
                            }
                        }
                        _commandList.Add(synCommandData);
                        #endregion
                        break;
                    case 2:
                    case 3:
                        //清理账单同步
                        if (synCommandData.BillData != null)
                        {
                            // Deletion and settled commands (2 and 3) supersede a pending type-1
                            // or type-2 entry for the same bill, and a pending type-1 order entry
                            // for the same order and desk.
                            SynCommandData cData = _commandList.FindLast(s =>
                                (s.OperType == 1 || s.OperType == 2)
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
                        if (synCommandData.TableData != null)
                        {
                            SynCommandData cData = _commandList.FindLast(s =>
                                  s.OperType == 1
                                  && s.TableData != null && s.TableData.UseState < 0
                                  && s.TableData.OrderNo == synCommandData.TableData.OrderNo
                                  && s.TableData.DeskId == synCommandData.TableData.DeskId);
                            if (cData != null)
                            {
                                cData.TableData = null;
                                if (cData.BillData == null)
                                {
                                    _commandList.Remove(cData);
                                }
                            }
                        }
                        _commandList.Add(synCommandData);
                        break;
                }
            }
        }
    }
}
