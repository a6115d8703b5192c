/*
 * Defines integer result codes, SUCCESS as 0 and FAILED as 1; the latter matches ApiResponse's
 * default Code.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.WebResponse
{
    using System.Runtime.CompilerServices;

    public class VALUES
    {
        public const int SUCCESS = 0;
        public const int FAILED = 1;
    }
}
