using System.Runtime.InteropServices;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// BC-8000L-1 稳定协议接口调用实现类
    /// </summary>
    public class Win32UilityForBC8000L1
    {
        #region 动态调用C++的SDK方法

        /// <summary>
        /// 测试称通讯连接
        /// </summary>
        /// <param name="IpAddress"></param>
        /// <param name="PortNo"></param>
        /// <returns></returns>
        [DllImport("scsdll_8000L1.dll", EntryPoint = "scTestConnectAstra")]
        public static extern double scTestConnectAstra(string IpAddress, double PortNo);

        /// <summary>
        /// 发送条码PLU
        /// </summary>
        /// <param name="pluData"></param>
        /// <param name="IpAddress"></param>
        /// <param name="PortNo"></param>
        /// <param name="isShowWindow"></param>
        /// <returns></returns>
        [DllImport("scsdll_8000L1.dll", EntryPoint = "scSendPluAstra")]
        public static extern double scSendPluAstra(string pluData, string IpAddress, double PortNo, bool isShowWindow);

        /// <summary>
        /// 发送按键PLU
        /// </summary>
        /// <param name="keyData"></param>
        /// <param name="IpAddress"></param>
        /// <param name="PortNo"></param>
        /// <param name="isShowWindow"></param>
        /// <returns></returns>
        [DllImport("scsdll_8000L1.dll", EntryPoint = "scSendKeyAstra")]
        public static extern double scSendKeyAstra(string keyData, string IpAddress, double PortNo, bool isShowWindow);

        /// <summary>
        /// These two extended-message calls have the same parameters as the PLU and key sends; only
        /// the native entry point differs.
        /// </summary>
        [DllImport("scsdll_8000L1.dll", EntryPoint = "scSendExtMsg2Astra")]
        public static extern double scSendExtMsg2Astra(string extData, string IpAddress, double PortNo, bool isShowWindow);

        [DllImport("scsdll_8000L1.dll", EntryPoint = "scSendExtMsg3Astra")]
        public static extern double scSendExtMsg3Astra(string extData, string IpAddress, double PortNo, bool isShowWindow);

        /// <summary>
        /// 删除所有数据
        /// </summary>
        /// <param name="IpAddress"></param>
        /// <param name="PortNo"></param>
        /// <returns></returns>
        [DllImport("scsdll_8000L1.dll", EntryPoint = "scDeleteAllDataAstra")]
        public static extern double scDeleteAllDataAstra(string IpAddress, double PortNo);
        #endregion
    }
}
