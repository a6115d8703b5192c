using System.Runtime.InteropServices;

namespace EVMETOR.Renbenor.Util
{
    /// <summary>
    /// Win32 SYSTEMTIME（WinApi.SetLocalTime 的参数）
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SystemTime
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }
}
