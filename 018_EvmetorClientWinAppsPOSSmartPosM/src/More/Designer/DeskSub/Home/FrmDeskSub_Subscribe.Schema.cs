using System.Runtime.Versioning;
using System.Windows.Forms;

using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Home {
    partial class FrmDeskSub_Subscribe {
    }
}
