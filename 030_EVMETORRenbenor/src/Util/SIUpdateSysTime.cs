/*
 * Sets the computer's local clock to a supplied time: SynchroTime copies the DateTime fields into
 * a SYSTEMTIME structure and passes it to the Win32 SetLocalTime call.
 */
using System;
using System.Runtime.InteropServices;
namespace EVMETOR.Renbenor.Util
{
    public static class SIUpdateSysTime 
    {
        #region
        /// <summary>
        /// The field order and ushort sizes mirror the Win32 SYSTEMTIME layout that the native
        /// calls read, so the fields must not be reordered.
        /// </summary>
        private struct SYSTEMTIME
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
        [DllImport("Kernel32.dll")]
        private static extern void GetSystemTime(ref SYSTEMTIME lpSystemTime);

        [DllImport("Kernel32.dll")]
        private static extern UInt32 SetLocalTime(ref SYSTEMTIME lpSystemTime);
        #endregion
        public static void SynchroTime(DateTime  ServerTime)
        {
            #region
            SYSTEMTIME updatetime = new SYSTEMTIME();
              
            // Fields are copied as they stand, so ServerTime is applied as local time whatever its
            // Kind, and wDayOfWeek stays 0.
            updatetime.wYear = Convert.ToUInt16(ServerTime.Year);
            updatetime.wMonth = Convert.ToUInt16(ServerTime.Month);
            updatetime.wDay = Convert.ToUInt16(ServerTime.Day);
            updatetime.wHour = Convert.ToUInt16(ServerTime.Hour);
            updatetime.wMilliseconds = Convert.ToUInt16(ServerTime.Millisecond);
            updatetime.wMinute = Convert.ToUInt16(ServerTime.Minute);
            updatetime.wSecond = Convert.ToUInt16(ServerTime.Second);
            SetLocalTime(ref updatetime);//设置本地日期时间
            #endregion
        }
    }
}
