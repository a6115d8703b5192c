/*
 * Enum of four kinds with implicit values 0 to 3, so Value, at 0, is the default.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode
{
    public enum VerifyType
    {
        Value,
        String,
        Phone,
        DateTime
    }
}
