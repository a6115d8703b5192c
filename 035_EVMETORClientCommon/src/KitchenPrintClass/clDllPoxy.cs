using System.Runtime.InteropServices;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    /// <summary>
    /// P/Invoke wrapper for cdtadds.dll, which fetches print data and returns it through callbacks;
    /// all calls use the ANSI strings and stdcall convention.
    /// </summary>
    public class clDllPoxy
    {
        //初始化函数
        /// <param name="lpszDbHost">数据库地址</param>
        //[in] const char* lpszDbHost 数据库地址。
        //[in] const char* lpszDbName 数据库名称。
        //[in] const char* lpszDbUsr 数据库用户名。
        //[in] const char* lpszDbPass 数据库登录密码。
        //[in] const char* path             数据库连接地址。
        //[out] return bool 成功返回 true, 失败返回 false。
        [DllImport("cdtadds.dll", ExactSpelling = false,
            CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool Init(string lpszDbHost,
            string lpszDbName,
            string lpszDbUsr,
            string lpszDbPass,
            string path);

        //返回打印数据的回调
        //[in] const char* flag: POS商户后台对应的 LOCALIP_
        //[in] const char* data: 返回的对应的 JSON格式数据
        public delegate void OnDataCallback(
            [MarshalAs(UnmanagedType.LPStr)]string flag,
            [MarshalAs(UnmanagedType.LPStr)]string data);
        //返回 日志状态、异常日志的回调
        //[in] const char* log

        public delegate void OnErrorCallback(
            [MarshalAs(UnmanagedType.LPStr)]string log
            );
        /// <param name="pCallbackData">
        ///第二个参数是返回打印数据的函数指针。
        /// </param>
        [DllImport("cdtadds.dll", ExactSpelling = false,
            CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void SetCallBacks(
            OnErrorCallback pCallbackErrorLog,
            OnDataCallback pCallbackData);
        /// <param name="minute">获取打印数据的时间间隔 分钟</param>
        /// <param name="second">获取打印数据的时间间隔 秒</param>
        //调用SetCallBacks后，可以调用此函数，进行回调操作
        [DllImport("cdtadds.dll", ExactSpelling = false,
            CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void GetPrintData(int minute, int second);

        //程序退出前，调用区退出程序
        [DllImport("cdtadds.dll", ExactSpelling = false,
            CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void UnInit();
        //初始化状态
        public static bool isInit = false;
        //设置初始化状态为false
        public static void Exit()
        {
            // UnInit is called only when isInit is true, so Exit can be called more than once;
            // isInit is not set in this class, so the code that calls Init must set it.
            if (isInit)
            {
                UnInit();
                isInit = false;
            }                
        }
    }
}
