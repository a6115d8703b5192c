/*
 * Payment data type with no members of its own; it only inherits PosPayDataBase.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.DllAPI
{
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.DllAPI.Base;
    using System.Runtime.CompilerServices;

    public class BF_S90Data : PosPayDataBase
    {
    }
}
