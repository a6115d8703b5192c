using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale
{
    /// <summary>
    /// 点菜报表顶部：窗口标题
    /// </summary>
    public class HeaderUC : UserControl
    {
        private FrmMain mainForm;
        private Label lblTitle = new Label();

        public HeaderUC(FrmMain _mainForm)
        {
            mainForm = _mainForm;
        }

        /// <summary>
        /// 初始化界面设置
        /// </summary>
        public void InitFace()
        {
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            lblTitle.Font = new Font(this.Font.FontFamily, 16f);
            lblTitle.Text = mainForm.Text;
            this.Controls.Add(lblTitle);
        }
    }
}
