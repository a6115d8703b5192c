using System;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Loads a terminal library by its path (adapter 239's c:\dat\DLL_MIS_PRJ.dll) and hands out
    /// its exported functions as delegates of the given type.
    /// </summary>
    public class DllInvoke
    {
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string path);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr lib, string funcName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr lib);

        private IntPtr hLib;

        public DllInvoke(string dllPath)
        {
            hLib = LoadLibrary(dllPath);
        }

        ~DllInvoke()
        {
            if (hLib != IntPtr.Zero)
            {
                FreeLibrary(hLib);
            }
        }

        public Delegate Invoke(string apiName, Type t)
        {
            IntPtr api = hLib == IntPtr.Zero ? IntPtr.Zero : GetProcAddress(hLib, apiName);
            if (api == IntPtr.Zero)
            {
                throw new EntryPointNotFoundException(apiName);
            }
            return Marshal.GetDelegateForFunctionPointer(api, t);
        }
    }
}
