/*
 * Declares an empty stock query form whose constructor only builds its designer layout.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Stock
{
    public partial class FrmStockQuery : Form
    {
        public FrmStockQuery()
        {
            InitializeComponent();
        }
    }
}
