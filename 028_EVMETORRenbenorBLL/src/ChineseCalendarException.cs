/*
 * Exception type that passes its message straight to System.Exception.
 */
using System;

namespace EVMETOR.Renbenor.BLL
{
    public class ChineseCalendarException : System.Exception
    {
        public ChineseCalendarException(string msg)
            : base(msg)
        {
        }
    }
}
