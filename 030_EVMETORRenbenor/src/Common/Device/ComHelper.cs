using System;
using System.Runtime.InteropServices;

namespace EVMETOR.Renbenor.Common.Device
{
    /// <summary>
    /// COM 类工厂（IClassFactory），由插件 DLL 的 DllGetClassObject 交出
    /// </summary>
    [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClassFactory
    {
        void CreateInstance([MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppvObject);
    }

    /// <summary>
    /// 不经注册表，直接从 COM DLL 取类工厂
    /// </summary>
    public static class ComHelper
    {
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string path);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr lib, string funcName);

        private delegate int DllGetClassObject(ref Guid clsid, ref Guid iid, [MarshalAs(UnmanagedType.IUnknown)] out object factory);

        /// <summary>
        /// DLL 中类 clsid 的类工厂；DLL 没有或不导出 DllGetClassObject、或不提供该类时为 null
        /// </summary>
        public static IClassFactory GetClassFactory(string dllName, string clsid)
        {
            IntPtr lib = LoadLibrary(dllName);
            IntPtr proc = lib == IntPtr.Zero ? IntPtr.Zero : GetProcAddress(lib, "DllGetClassObject");
            if (proc == IntPtr.Zero)
            {
                return null;
            }
            DllGetClassObject getClassObject = (DllGetClassObject)Marshal.GetDelegateForFunctionPointer(proc, typeof(DllGetClassObject));
            Guid classId = new Guid(clsid);
            Guid iid = typeof(IClassFactory).GUID;
            object factory;
            return getClassObject(ref classId, ref iid, out factory) == 0 ? factory as IClassFactory : null;
        }
    }
}
