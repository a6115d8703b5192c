using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Pos.API
{
   /// <summary>
   /// Carries the raw bytes of one DataReceived burst.
   /// </summary>
   public  class PortDataReciveEventArgs : EventArgs
    {
        private byte[] data;

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public PortDataReciveEventArgs()
        {
            data = null;
        }
        /// <summary>
        /// 有参构造函数
        /// </summary>
        /// <param name="data">数据</param>
        public PortDataReciveEventArgs(byte[] data)
        {
            this.data = data;
        }
    }
}
