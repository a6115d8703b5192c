// Stand-in for the embedded browser Miniblink (a native renderer) and the pieces of its .NET wrapper
// that the WCT3 helper's browser event arguments (090, MB/MiniblinkEventArgs.cs) use: the string
// and pointer helpers, the wke types the events carry, and the two string calls. No renderer is
// had here, so no view raises these events; a wke string is taken to be its UTF-16 text.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MB
{
    public static class MBApi
    {
        /// <summary>
        /// The UTF-16 text of a wke string.
        /// </summary>
        public static IntPtr wkeGetStringW(IntPtr wkeString)
        {
            return wkeString;
        }

        /// <summary>
        /// Writes len characters of text into a wke string (its UTF-16 buffer).
        /// </summary>
        public static void wkeSetStringW(IntPtr wkeString, string text, int len)
        {
            if (wkeString == IntPtr.Zero || text == null)
                return;
            Marshal.Copy(text.ToCharArray(), 0, wkeString, Math.Min(len, text.Length));
        }
    }

    public static class MB_Common
    {
        public static string UnicodePtrToStr(IntPtr ptr)
        {
            return ptr == IntPtr.Zero ? string.Empty : Marshal.PtrToStringUni(ptr);
        }

        public static string UTF8PtrToStr(IntPtr ptr)
        {
            return Encoding.UTF8.GetString(StructToBytes(ptr));
        }

        /// <summary>
        /// The bytes at ptr up to their terminating zero.
        /// </summary>
        public static byte[] StructToBytes(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero)
                return new byte[0];
            int len = 0;
            while (Marshal.ReadByte(ptr, len) != 0)
                len++;
            byte[] bytes = new byte[len];
            Marshal.Copy(ptr, bytes, 0, len);
            return bytes;
        }

        /// <summary>
        /// A zero-terminated copy of the bytes in unmanaged memory (not freed: the browser owns it).
        /// </summary>
        public static IntPtr ByteToUtf8Ptr(byte[] bytes)
        {
            bytes = bytes ?? new byte[0];
            IntPtr ptr = Marshal.AllocHGlobal(bytes.Length + 1);
            Marshal.Copy(bytes, 0, ptr, bytes.Length);
            Marshal.WriteByte(ptr, bytes.Length, 0);
            return ptr;
        }

        public static object UTF8PtrToStruct(IntPtr ptr, Type type)
        {
            return ptr == IntPtr.Zero ? Activator.CreateInstance(type) : Marshal.PtrToStructure(ptr, type);
        }
    }

    /// <summary>
    /// 新窗口打开方式
    /// </summary>
    public enum wkeNavigationType
    {
    }

    /// <summary>
    /// 其它加载类型
    /// </summary>
    public enum wkeOtherLoadType
    {
    }

    /// <summary>
    /// 请求的资源类型
    /// </summary>
    public enum wkeResourceType
    {
    }

    /// <summary>
    /// 新窗口样式
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct wkeWindowFeatures
    {
    }

    /// <summary>
    /// 媒体加载信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct wkeMediaLoadInfo
    {
    }

    /// <summary>
    /// 其它加载回调信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct wkeTempCallbackInfo
    {
        public int size;
        public IntPtr frame;
        public IntPtr willSendRequestInfo;
    }

    /// <summary>
    /// 将要发送的请求
    /// </summary>
    public struct wkeWillSendRequestInfo
    {
        public bool isHolded;
        public string url;
        public string newUrl;
        public wkeResourceType resourceType;
        public int httpResponseCode;
        public string method;
        public string referrer;
        public IntPtr headers;
    }

    /// <summary>
    /// 下载进度
    /// </summary>
    public class DownloadProgressEventArgs : EventArgs
    {
    }
}
