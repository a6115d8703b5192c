using System;
using System.Runtime.InteropServices;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 顶尖BS30稳定协议 接口回调方法类
    /// </summary>
    public class Win32UilityForAclasSDK
    {
        #region 枚举类型

        //任务类型
        public const uint ASSDK_ProcType_Down = 0;
        /// <summary>
        /// These values are passed as ProcType to AclasSDK_ExecTask: 0 download, 1 upload, 2 edit,
        /// 3 delete.
        /// </summary>
        public const uint ASSDK_ProcType_UP = 1;
        public const uint ASSDK_ProcType_Edit = 2;
        public const uint ASSDK_ProcType_Del = 3;
        #endregion

        #region 单独的方法

        /// <summary>
        /// The strings for this call are marshalled as ANSI.
        /// </summary>
        [DllImport("AclasSDK.dll", CharSet = CharSet.Ansi)]
        public static extern Boolean AclasSDK_GetDevicesInfo(UInt32 Addr, UInt32 Port, UInt32 ProtocolType,
             ref TASSDKDeviceInfo DeviceInfo);

        /// <summary>
        /// 执行一个任务, 异步执行
        /// 参数：
        ///     Addr: 设备地址, 对应的ip地址的4个段, 采用网络字节序
        ///             或者呼叫ip-address函数进字节序换算
        ///     Port: 通讯端口, 这里是指tcp端口, 可以取值是: 8000或者1200
        ///     ProtocolType: 协议类型, 0-BJ, 1-SB
        ///     ProcType: 任务类型, 0-下载, 1-上传, 2-修改, 3-删除
        ///     FileName: 任务涉及的数据文件, 对下载任务就是本地文件, 对上传
        ///               就是上传到本地的某个文件, 对修改就是修改本地的某个文件,
        ///               对删除任务就是删除设备的某个文件。这里的文件名是ASCII
        ///               编码
        ///     OnProgress: 任务执行进度的回调函数
        ///     lpUserData: 用户自定义数据指针, 它会传递到回调函数, 由用户自己
        ///                 使用
        /// 返回值：
        ///     返回任务句柄, 失败返回 0. 可以使用 AclasSDK_WaitForTask 等待任
        ///     务执行结束, 或者使用 AclasSDK_Stop 中途停止任务.
        /// </summary>
        /// <param name=" Addr"></param>
        /// <param name=" Port"></param>
        /// <param name="ProtocolType"></param>
        /// <param name="ProcType"></param>
        /// <param name="DataType"></param>
        /// <param name="FileName"></param>
        /// <param name="OnProgress"></param>
        /// <param name="lpUserData"></param>
        /// <returns></returns>
        [DllImport("AclasSDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern IntPtr AclasSDK_ExecTask(UInt32 Addr, UInt32 Port, UInt32 ProtocolType,
             UInt32 ProcType, UInt32 DataType, string FileName,
             TASSDKOnProgressEvent OnProgress, System.Reflection.Pointer lpUserData);

        /// <summary>
        /// The A and W entry points take the same arguments as AclasSDK_ExecTask and differ only in
        /// the native export they bind to.
        /// </summary>
        [DllImport("AclasSDK.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern IntPtr AclasSDK_ExecTaskA(UInt32 Addr, UInt32 Port, UInt32 ProtocolType,
             UInt32 ProcType, UInt32 DataType, string FileName,
             TASSDKOnProgressEvent OnProgress, System.Reflection.Pointer lpUserData);

        [DllImport("AclasSDK.dll", CharSet = CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern IntPtr AclasSDK_ExecTaskW(UInt32 Addr, UInt32 Port, UInt32 ProtocolType,
             UInt32 ProcType, UInt32 DataType, string FileName,
             TASSDKOnProgressEvent OnProgress, System.Reflection.Pointer lpUserData);

        /// <summary>
        /// 强行终止一个任务. 如果任务句柄还有效, 那么等待时间 (可以设置, 
        /// 0表示无限等待) 秒后任务还未终止, 那么会强行杀死这个任务. 
        /// 参数：
        ///     TaskHandle: 任务句柄, 由 AclasSDK_ExecTask 返回
        /// 返回值：
        ///     无
        /// </summary>
        /// <param name="TaskHandle"></param>
        [DllImport("AclasSDK.dll")]
        public static extern void AclasSDK_StopTask(IntPtr TaskHandle);

        /// <summary>
        /// 等待任务执行完毕, 或者中途被 AclasSDK_StopTask 杀死.通过
        /// 参数来设置最长等待时间，0表示无限。超时后将自动强制中断
        /// 任务。
        /// 参数：
        ///     TaskHandle: 任务句柄, 由 AclasSDK_ExecTask 返回
        /// 返回值：
        ///     无
        /// </summary>
        /// <param name="TaskHandle"></param>
        [DllImport("AclasSDK.dll")]
        public static extern void AclasSDK_WaitForTask(IntPtr TaskHandle);
        #endregion

        #region DLL的接口方法

        /// <summary>
        /// Adjuct defaults to null, so callers may omit it.
        /// </summary>
        [DllImport("AclasSDK.dll")]
        public static extern bool AclasSDK_Initialize(System.Reflection.Pointer Adjuct = null);

        [DllImport("AclasSDK.dll")]
        public static extern void AclasSDK_Finalize();
        #endregion

        #region 自定义方法

        /// <summary>
        /// 将IP地址转成无符号整形
        /// </summary>
        /// <param name="sHost"></param>
        /// <returns></returns>
        public static UInt32 IPToUint(string sHost)
        {
            UInt32 intResult = 0;
            try
            {
                if (sHost != null && !string.IsNullOrEmpty(sHost.Trim()))
                {
                    string[] ips = sHost.Split('.');
                    if (ips.Length == 4)
                    {
                        for (int x = 0; x < 4; x++)
                        {
                            // A conversion error is swallowed, and the method returns 0.
                            intResult += Convert.ToUInt32((Convert.ToByte(ips[x]) * Math.Pow(2, (3 - x) * 8)));
                        }
                    }
                }
            }
            catch (Exception)
            {
                intResult = 0;
            }
            return intResult;
        }

        /// <summary>
        /// 处理操作状态
        /// </summary>
        /// <param name="nErrorCode"></param>
        /// <param name="Index"></param>
        /// <param name="Total"></param>
        /// <param name="lpUserData"></param>
        public static void OnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData)
        {
            // Codes 0 and 1 are not treated as failures. Any other code is logged and clears the
            // shared IsSuccess flag. Nothing in this class sets the flag back to true.
            if ((nErrorCode != 0) && (nErrorCode != 1))
            {
                GLog.WriteLog("V:顶尖(新)秤操作失败：" + nErrorCode);
                IsSuccess = false;
            }
        }
        #endregion

        #region 私有变量

        private const string LibraryName = "AclasSDK.dll";

        /// <summary>
        /// 是否远程操作成功
        /// </summary>
        public static bool IsSuccess = true;
        #endregion
    }
}
