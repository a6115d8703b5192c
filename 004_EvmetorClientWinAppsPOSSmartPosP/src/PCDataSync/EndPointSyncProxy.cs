/*
 * Sends sync commands to one remote terminal over a ZMQ request socket, either at once or through
 * an in-memory queue that a single background task drains. ConnectEndPoint opens the socket and
 * records IP and Port only on success. Asynchronous SendMessage calls go through AddList, which
 * trims older queued commands for the same bill or desk so the newest state wins, then starts
 * SendCommandTask if none is running. The queue and _sendTask are shared between callers and the
 * task and are both guarded by locking _commandList. Dispose empties the queue and closes the
 * socket.
 */
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.ProcessSocket;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PCDataSync;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PCDataSync
{
    /// <summary>
    /// 远程终端同步代理类
    /// </summary>
    public class EndPointSyncProxy
    {
        private ZMQRequest _zmqRequest = new ZMQRequest();
        /// <summary>
        /// Pending commands in first-in, first-out order; the list also serves as the lock for
        /// itself and for _sendTask.
        /// </summary>
        private List<SynCommandData> _commandList = new List<SynCommandData>();

        /// <summary>
        /// IP and Port hold the connected address, or null and 0 after Dispose; ServerSyncProxy
        /// matches terminals on them.
        /// </summary>
        public string IP;
        public int Port;
        /// <summary>
        /// The running drain task, or null when none runs; null makes the next queued send start a
        /// new one.
        /// </summary>
        private Task _sendTask;
        /// <summary>
        /// 连接远程终端
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        /// <returns></returns>
        public bool ConnectEndPoint(string ip, int port)
        {
            // Rejects an empty address or a port below 1 before any socket work and leaves IP and
            // Port as they were.
            if (string.IsNullOrEmpty(ip) || port < 1) return false;
            bool flag = this._zmqRequest.Connect(ip, port);
            if (!flag) return false;
            // The address is stored only after Connect succeeds, so a failed attempt never makes
            // the proxy look connected.
            this.IP = ip;
            this.Port = port;
            return true;
        }
        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Dispose()
        {
            // Errors while clearing or closing are swallowed; the finally block still resets the
            // address so lookups by IP and port stop matching this proxy.
            try
            {
                lock (_commandList) { _commandList.Clear(); }
                this._zmqRequest.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                this.IP = null;
                this.Port = 0;
            }
        }

        public bool TryConnect()
        {
            // Because && binds tighter than ||, the "connect" message is sent when the socket
            // exists with a non-empty IP, or whenever Port is above 1; otherwise false is returned
            // without sending.
            return this._zmqRequest != null && !string.IsNullOrEmpty(this.IP) || this.Port > 1 ? this._zmqRequest.SendMessage("connect") : false;
        }

        /// <summary>
        /// 发送指令
        /// </summary>
        /// <param name="synCommandData"></param>
        /// <param name="synch">是否同步发送</param>
        /// <returns></returns>
        public bool SendMessage(SynCommandData synCommandData, bool synch = false)
        {
            // A null command counts as success and nothing is sent.
            if (synCommandData == null) return true;
            if (synch)
            {
                // The synchronous path skips the queue and returns the socket's own result.
                return this._zmqRequest.SendMessage(JsonConvert.SerializeObject(synCommandData));
            }
            // On the queued path the method returns true for any non-null command; delivery
            // failures are handled by retries inside the task, not reported here.
            this.AddList(synCommandData);
            lock (_commandList)
            {
                // The null check and the start happen under the same lock the task takes when it
                // clears _sendTask, so a second drain task is not started while one is still
                // running.
                if (this._sendTask == null)
                {
                    this._sendTask = Task.Factory.StartNew(this.SendCommandTask);
                }
            }

            return true;
        }

        /// <summary>
        /// 发送指令任务
        /// </summary>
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
                        // Takes the oldest command; when the queue is empty it clears _sendTask
                        // inside the lock before exiting, so a send arriving after this point
                        // starts a new task.
                        if (_commandList.Count > 0)
                        {
                            synCommandData = _commandList[0];
                            _commandList.Remove(synCommandData);
                        }
                        else
                        {
                            this._sendTask = null;
                            return;
                        }
                    }
                    if (synCommandData == null) return;
                    bool sent = _zmqRequest.SendMessage(JsonConvert.SerializeObject(synCommandData));
                    // Retries every 200 ms until the send succeeds, but stops once more than 100
                    // commands are waiting; for example with 101 queued the failed command is
                    // dropped and the loop moves on to the next.
                    while (!sent && _commandList.Count <= 100)
                    {
                        System.Threading.Thread.Sleep(200);
                        sent = _zmqRequest.SendMessage(JsonConvert.SerializeObject(synCommandData));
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
                    // Clears _sendTask only if it still refers to this task, so a task started
                    // later is not lost; the command in flight when an exception occurred is not
                    // put back.
                    if (this._sendTask != null && this._sendTask.Id == Task.CurrentId) this._sendTask = null;
                }
            }
        }

        /// <summary>
        /// 添加至命令队列中
        /// </summary>
        /// <param name="synCommandData"></param>
        private void AddList(SynCommandData synCommandData)
        {
            lock (_commandList)
            {
                // OperType 0 is appended without merging; types 1 to 3 first strip superseded
                // parts from the most recent matching queued command, which is removed once it
                // holds neither bill nor table data.
                switch (synCommandData.OperType)
                {
                    case 0:
                        _commandList.Add(synCommandData);
                        break;
                    case 1:
                        // A newer type-1 bill snapshot replaces the bill part of the last queued
                        // type-1 command for the same BillNo.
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
                        if (synCommandData.TableData != null)
                        {
                            // A table update that carries an order supersedes the last queued
                            // type-1 table entry with UseState below 0 for the same order and
                            // desk.
                            if (!string.IsNullOrEmpty(synCommandData.TableData.OrderNo))
                            {
                                SynCommandData synCommandTable = _commandList.FindLast(
                                    s => s.OperType == 1 && s.TableData != null && s.TableData.UseState < 0 && s.TableData.OrderNo == synCommandData.TableData.OrderNo &&
                                         s.TableData.DeskId == synCommandData.TableData.DeskId);

                                if (synCommandTable != null)
                                {
                                    synCommandTable.TableData = null;
                                    if (synCommandTable.BillData == null) _commandList.Remove(synCommandTable);
                                }
                            }
                            // A state-only update (UseState 0 or more) supersedes the last queued
                            // state-only entry for the same desk with no OrderNo; for example two
                            // state updates for desk 5 leave only the second queued.
                            if (synCommandData.TableData.UseState > -1)
                            {
                                SynCommandData synCommandTable = _commandList.FindLast(
                                    s => s.OperType == 1 && s.TableData != null && s.TableData.UseState > -1 && s.TableData.DeskId == synCommandData.TableData.DeskId && string.IsNullOrEmpty(s.TableData.OrderNo));
                                if (synCommandTable != null)
                                {
                                    synCommandTable.TableData = null;
                                    if (synCommandTable.BillData == null) _commandList.Remove(synCommandTable);
                                }
                            }
                        }
                        // The new command always goes to the end, behind everything still queued.
                        _commandList.Add(synCommandData);
                        break;
                    case 2:
                    case 3:
                        // For delete (2) and settle (3) commands the bill match covers queued
                        // types 1 and 2, so an earlier settle for the same bill is kept.
                        if (synCommandData.BillData != null)
                        {
                            SynCommandData synCommandBill = _commandList.FindLast(
                                s =>
                                {
                                    if (s.OperType == 1 || s.OperType == 2)
                                    {
                                        if (s.BillData != null) return s.BillData.BillNo == synCommandData.BillData.BillNo;
                                    }
                                    return false;
                                });
                            if (synCommandBill != null)
                            {
                                synCommandBill.BillData = null;
                                if (synCommandBill.TableData == null) _commandList.Remove(synCommandBill);
                            }
                        }
                        if (synCommandData.TableData != null)
                        {
                            // The table match here covers only type-1 entries with UseState below
                            // 0 for the same order and desk.
                            SynCommandData synCommandTable = _commandList.FindLast(
                                 s => s.OperType == 1 && s.TableData != null && s.TableData.UseState < 0 && s.TableData.OrderNo == synCommandData.TableData.OrderNo &&
                                                         s.TableData.DeskId == synCommandData.TableData.DeskId);
                            if (synCommandTable != null)
                            {
                                synCommandTable.TableData = null;
                                if (synCommandTable.BillData == null) _commandList.Remove(synCommandTable);
                            }
                        }
                        _commandList.Add(synCommandData);
                        break;
                }
            }
        }
    }
}
