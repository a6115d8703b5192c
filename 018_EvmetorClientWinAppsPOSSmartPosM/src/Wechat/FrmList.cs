/*
 * An empty WinForms form that only runs InitializeComponent, which sets its size and title.
 */
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Wechat {
    /// <summary>
    /// 微信公众号
    /// </summary>
    public partial class FrmList : Form {
        public FrmList () {
            InitializeComponent();
        }
    }
}
