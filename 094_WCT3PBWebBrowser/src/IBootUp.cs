using System.Runtime.InteropServices;

namespace WCT3.PBWebBrowser
{
    /// <summary>
    /// 供PB调用的入口接口
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBootUp
    {
        /// <summary>
        /// 打开扫码点单确认窗口
        /// </summary>
        void Open(bool isTest, string shopid, string branchno, string tableno, string empno);

        /// <summary>
        /// 用上次的参数打开窗口，关闭后结果在m_return
        /// </summary>
        void Open();
    }
}
