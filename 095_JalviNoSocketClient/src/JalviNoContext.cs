/*
 * Keeps per-call caller data (UUID, device id, operator id, app version and a flag) in the .NET
 * Framework logical call context. Values set before a service call are visible along the same
 * logical call flow, including tasks started from it. Each getter returns null, or false for the
 * flag, when nothing was set.
 */
using System;
using System.Runtime.Remoting.Messaging;

namespace JalviNo.SocketClient
{
    public static class JalviNoContext
    {
        public static string GetUUID()
        {
            object obj = CallContext.LogicalGetData("evmetor_uuid");
            // Double quotes are stripped on read, so a value stored with surrounding quotes comes
            // back without them.
            if (obj != null)
                return obj.ToString().Replace("\"", "");
            else
            {
                return null;
            }
        }
        public static void SetUUID(string value)
        {
            CallContext.LogicalSetData("evmetor_uuid", value);
        }

        public static string GetDEVID()
        {
            object obj = CallContext.LogicalGetData("evmetor_devid");
            if (obj != null)
                return obj.ToString().Replace("\"", "");
            else
            {
                return null;
            }
        }
        public static void SetDEVID(string value)
        {
            CallContext.LogicalSetData("evmetor_devid", value);
        }

        public static string GetOperId()
        {
            object obj = CallContext.LogicalGetData("evmetor_operid");
            if (obj != null)
                return obj.ToString().Replace("\"", "");
            else
                return null;
        }
        public static void SetOperId(string value)
        {
            CallContext.LogicalSetData("evmetor_operid", value);
        }

        public static bool GetIsWWW()
        {
            object obj = CallContext.LogicalGetData("evmetor_iswww");
            if (obj != null)
                return obj.ToString().Replace("\"", "")=="1";
            else
                return false;
        }
        public static void SetIsWWW(bool value)
        {
            // Stored as the text '1' or '0'; GetIsWWW treats only '1' as true.
            CallContext.LogicalSetData("evmetor_iswww", value?"1":"0");
        }

        public static string GetAppVersion()
        {
            object obj = CallContext.LogicalGetData("app_version");
            if (obj != null)
                return obj.ToString().Replace("\"", "");
            else
                return null;
        }
        public static void SetAppVersion(string value)
        {
            CallContext.LogicalSetData("app_version", value);
        }
    }
}
