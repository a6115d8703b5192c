using System.Windows.Forms;

using Evmetor.Client.WinApps.POS.Common.UI;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Pos.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Info;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Home
{
    partial class FrmDeskSub_Subscribe
    {

    }
}
