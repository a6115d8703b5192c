/*
 * Empty serializable class with no members, so it carries no data of its own.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common
{
    using System;

    [Serializable]
    public class SubBaseData
    {
       
    }
}
