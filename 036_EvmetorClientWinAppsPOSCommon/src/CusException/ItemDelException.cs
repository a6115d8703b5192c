/*
 * Exception subclass that only passes its message to System.Exception.
 */
using System;


namespace Evmetor.Client.WinApps.POS.Common.CusException
{
    public class ItemDelException: System.Exception
    {
        public ItemDelException(string message) : base(message)
        {
        }

    }
}
