using System.Runtime.InteropServices;

namespace EVMETOR.Renbenor.Device.Balance
{
    /// <summary>
    /// 秤的 COM 接口（sm12.IScaleInterface），由秤的插件 DLL 实现；LoadDllHelper 按此 IID 取得实例，
    /// 这里不调用它的方法，故只声明接口本身
    /// </summary>
    [ComImport, Guid("5285518C-90A2-4DF0-A896-FE2E279FEBC8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _SMScale
    {
    }
}
