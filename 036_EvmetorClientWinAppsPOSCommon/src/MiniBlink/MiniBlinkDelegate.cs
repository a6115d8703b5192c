/*
 * Delegate signatures for callbacks that a native library invokes with the cdecl calling
 * convention.
 */
using System;
using System.Runtime.InteropServices;

namespace Evmetor.Client.WinApps.POS.Common.MiniBlink
{
    /// <summary>
    /// Native code keeps only a function pointer, so each delegate instance passed out must stay
    /// referenced from managed code, or the garbage collector may free it while it is still in use.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void AlertBoxCallback(IntPtr webView, IntPtr param, IntPtr msg);

    /// <summary>
    /// The bool return marshals as a 4-byte Win32 BOOL by default, and C# long is 64-bit, so
    /// dataSize expects a 64-bit native argument.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool BeforeSendCallback(IntPtr url, IntPtr method, IntPtr data, long dataSize);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool ConfirmBoxCallback(IntPtr webView, IntPtr msg);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void ContextCreateCallback(IntPtr es);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void EweCallBack(IntPtr param);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate long JsCallCallback(IntPtr es);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool PromptBoxCallback(IntPtr webView, IntPtr msg, IntPtr defaultResult, IntPtr result);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void ReadFileCallback(IntPtr _caller,
        [MarshalAs(UnmanagedType.LPStr)] string szFile, SetDataCallback setData);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void SetDataCallback(IntPtr _caller, IntPtr data, uint length);
}
