using System;
using System.Collections.Generic;

namespace ViceController
{
    /// <summary>
    /// 副屏程序通过 .NET Remoting IPC 发布的单例：收银程序放入命令，副屏程序取出执行，
    /// 并读取副屏的状态。状态与命令队列为静态，副屏程序自身直接调用静态方法。
    /// </summary>
    public class CmdShipper : MarshalByRefObject
    {
        private static readonly Queue<ViceCmd> _cmds = new Queue<ViceCmd>();
        private static readonly object _lock = new object();
        private static int _showItemListFlag;
        private static int _channelStatus;
        private static int _viceFromStatus;

        public override object InitializeLifetimeService()
        {
            return null;
        }

        #region 收银程序调用（远程）
        public void SendCmd(ViceCmd cmd)
        {
            if (cmd == null)
                return;
            lock (_lock)
            {
                _cmds.Enqueue(cmd);
            }
        }

        public int GetShowItemListFlag() { return _showItemListFlag; }

        public int GetChannelStatus() { return _channelStatus; }

        public int GetViceFromStatus() { return _viceFromStatus; }
        #endregion

        #region 副屏程序调用
        /// <summary>
        /// 取出下一条命令，没有时返回 null
        /// </summary>
        public static ViceCmd GetViceCmd()
        {
            lock (_lock)
            {
                return _cmds.Count > 0 ? _cmds.Dequeue() : null;
            }
        }

        public static void SetShowItemListFlag(int flag) { _showItemListFlag = flag; }

        public static void SetChannelStatus(int status) { _channelStatus = status; }

        public static void SetViceFromStatus(int status) { _viceFromStatus = status; }
        #endregion
    }
}
