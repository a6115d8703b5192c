using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Home
{
    partial class FrmDeskSub_Subscribe
    {

    }
}
