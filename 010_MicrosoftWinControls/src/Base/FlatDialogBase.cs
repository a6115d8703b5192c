using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 无边框对话框的基类：窗体四周留 10 像素（透明），内容放在圆角的 contentPanel 中；
    /// 子类在设计器中设置 contentPanel 的位置与大小，并把控件加入其中。
    /// </summary>
    public class FlatDialogBase : FlatBase
    {
        public PanelEx contentPanel;

        public FlatDialogBase()
        {
            this.contentPanel = new PanelEx();
            this.SuspendLayout();
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.BackColor = Color.White;
            this.contentPanel.BorderColor = Color.White;
            this.contentPanel.CustomBoderStyle = CustomBorderStyle.Radius;
            this.contentPanel.Radius = 16;
            this.contentPanel.Location = new Point(10, 10);
            this.contentPanel.Size = new Size(this.ClientSize.Width - 20, this.ClientSize.Height - 20);
            this.contentPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(this.contentPanel);

            this.BackColor = SystemColors.Control;
            this.TransparencyKey = SystemColors.Control;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        private int m_borderWidth = 10;

        /// <summary>
        /// 获取或设置窗体边缘到内容区的宽度（四周相同，露出窗体背景色作边框）
        /// </summary>
        public int BorderWidth
        {
            get { return m_borderWidth; }
            set
            {
                m_borderWidth = value;
                this.contentPanel.Bounds = new Rectangle(value, value, this.ClientSize.Width - 2 * value, this.ClientSize.Height - 2 * value);
            }
        }

        private Label btnClose;

        /// <summary>
        /// 获取或设置是否在内容区右上角显示关闭按钮（点击或按 Esc 取消）
        /// </summary>
        public bool IsShowCloseButton
        {
            get { return btnClose != null && btnClose.Visible; }
            set
            {
                if (btnClose == null)
                {
                    btnClose = new Label();
                    btnClose.Name = "btnClose";
                    btnClose.Text = "×";
                    btnClose.Font = new Font("微软雅黑", 16F);
                    btnClose.ForeColor = Color.Gray;
                    btnClose.BackColor = Color.Transparent;
                    btnClose.Size = new Size(36, 36);
                    btnClose.TextAlign = ContentAlignment.MiddleCenter;
                    btnClose.Cursor = Cursors.Hand;
                    btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    btnClose.Location = new Point(this.contentPanel.Width - btnClose.Width - 4, 4);
                    btnClose.Click += (s, e) => this.DialogResult = DialogResult.Cancel;
                    this.contentPanel.Controls.Add(btnClose);
                }
                btnClose.Visible = value;
                btnClose.BringToFront();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape && this.IsShowCloseButton)
            {
                this.DialogResult = DialogResult.Cancel;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
