using Evmetor.Client.WinApps.POS.PrintDriver.Param;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Channel
{
    /// <summary>
    /// 打印接口
    /// </summary>
    public interface IPrintChannel
    {
        /// <summary>
        /// 打开接口
        /// </summary>
        void Open(ChannelInitParam initParam);

        /// <summary>
        /// 关闭接口
        /// </summary>
        void Close();

        /// <summary>
        /// 写数据
        /// </summary>
        void Write(byte[] byteSend);

        /// <summary>
        /// 发送指令得到打印机回复数据
        /// </summary>
        int Write(byte[] byteSend, ref byte[] receiveData);
    }
}
