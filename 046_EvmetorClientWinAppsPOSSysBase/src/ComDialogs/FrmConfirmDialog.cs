using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    /// <summary>
    /// 确认窗体：提示语、备注两行，确认（Enter）与取消（Esc）按钮
    /// </summary>
    public class FrmConfirmDialog : Form
    {
        public Label lblPrompt = new Label();
        public Label lblNote = new Label();
        public Label lblNote1 = new Label();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();
        protected readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
        private int m_offsetTop;

        public FrmConfirmDialog()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.Size = new Size(460, 260);
            this.KeyPreview = true;

            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 70;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Padding = new Padding(10);
            btnConfirm.Text = "确认";
            btnConfirm.DialogResult = DialogResult.OK;
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            AddButton(btnConfirm);
            AddButton(btnCancel);

            lblNote1.Dock = DockStyle.Bottom;
            lblNote1.Height = 30;
            lblNote.Dock = DockStyle.Bottom;
            lblNote.Height = 30;
            lblNote.ForeColor = lblNote1.ForeColor = Color.Gray;
            lblNote.TextAlign = lblNote1.TextAlign = ContentAlignment.MiddleCenter;
            lblPrompt.Dock = DockStyle.Fill;
            lblPrompt.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            lblPrompt.TextAlign = ContentAlignment.MiddleCenter;

            this.Controls.Add(lblPrompt);
            this.Controls.Add(lblNote);
            this.Controls.Add(lblNote1);
            this.Controls.Add(pnlButtons);
            this.AcceptButton = btnConfirm;
            this.CancelButton = btnCancel;
        }

        protected void AddButton(Button _button)
        {
            _button.Size = new Size(120, 46);
            _button.FlatStyle = FlatStyle.Flat;
            pnlButtons.Controls.Add(_button);
        }

        /// <summary>提示语</summary>
        public string Prompt { get { return lblPrompt.Text; } set { lblPrompt.Text = value; } }

        /// <summary>备注提示</summary>
        public string Note { get { return lblNote.Text; } set { lblNote.Text = value; lblNote.Visible = !string.IsNullOrEmpty(value); } }

        /// <summary>第二行备注提示</summary>
        public string Note1 { get { return lblNote1.Text; } set { lblNote1.Text = value; lblNote1.Visible = !string.IsNullOrEmpty(value); } }

        /// <summary>提示语向下的偏移量</summary>
        public int OffsetTop
        {
            get { return m_offsetTop; }
            set { m_offsetTop = value; lblPrompt.Padding = new Padding(lblPrompt.Padding.Left, value, 0, 0); }
        }

        /// <summary>提示语的对齐方式</summary>
        public ContentAlignment TextAlign { get { return lblPrompt.TextAlign; } set { lblPrompt.TextAlign = value; } }

        /// <summary>备注的对齐方式</summary>
        public ContentAlignment TipAlign { get { return lblNote.TextAlign; } set { lblNote.TextAlign = lblNote1.TextAlign = value; } }

        /// <summary>提示语、备注的左缩进</summary>
        public int Indent
        {
            get { return lblPrompt.Padding.Left; }
            set
            {
                lblPrompt.Padding = new Padding(value, m_offsetTop, 0, 0);
                lblNote.Padding = lblNote1.Padding = new Padding(value, 0, 0, 0);
            }
        }

        /// <summary>取消按钮文本</summary>
        public string TxtCancel { get { return btnCancel.Text; } set { btnCancel.Text = value; } }

        /// <summary>确认按钮文本</summary>
        public string TxtConfirm { get { return btnConfirm.Text; } set { btnConfirm.Text = value; } }

        /// <summary>取消按钮返回的对话框结果</summary>
        public DialogResult SetCancelButtonDigResult { get { return btnCancel.DialogResult; } set { btnCancel.DialogResult = value; } }
    }

    /// <summary>
    /// 是、否、取消三个按钮的确认窗体（是Y、否N、取消Esc）
    /// </summary>
    public class FrmConfirmDialogYesNoCancel : FrmConfirmDialog
    {
        public Label lblNote2 = new Label();
        public Button btnNo = new Button();

        public FrmConfirmDialogYesNoCancel()
        {
            btnConfirm.Text = "是Y";
            btnConfirm.DialogResult = DialogResult.Yes;
            btnNo.Text = "否N";
            btnNo.DialogResult = DialogResult.No;
            btnCancel.Text = "取消Esc";
            AddButton(btnNo);
            btnNo.BringToFront();
            pnlButtons.Controls.SetChildIndex(btnNo, 1);
            lblNote2.Dock = DockStyle.Bottom;
            lblNote2.Height = 30;
            lblNote2.ForeColor = Color.Gray;
            lblNote2.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(lblNote2);
            lblNote2.SendToBack();
            pnlButtons.SendToBack();
        }

        /// <summary>第三行备注提示</summary>
        public string Note2 { get { return lblNote2.Text; } set { lblNote2.Text = value; lblNote2.Visible = !string.IsNullOrEmpty(value); } }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Y) { btnConfirm.PerformClick(); return true; }
            if (keyData == Keys.N) { btnNo.PerformClick(); return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>
    /// 是、否、下一步三个按钮的确认窗体
    /// </summary>
    public class FrmConfirmDialogYesNoNext : FrmConfirmDialogYesNoCancel
    {
        public FrmConfirmDialogYesNoNext()
        {
            btnCancel.Text = "下一步";
        }
    }

    /// <summary>
    /// 标题、内容，及是、否、取消三个选项（每项有按钮文本、提示和说明）
    /// </summary>
    public class FrmYesNoCancelDialog : FrmConfirmDialogYesNoCancel
    {
        private readonly Label lblTitle = new Label();
        private string m_yesPrompt, m_noPrompt, m_cancelPrompt, m_yesNote, m_noNote, m_cancelNote;

        public FrmYesNoCancelDialog()
        {
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 44;
            lblTitle.Font = new Font("微软雅黑", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(lblTitle);
            btnConfirm.MouseEnter += (s, e) => ShowOption(m_yesPrompt, m_yesNote);
            btnNo.MouseEnter += (s, e) => ShowOption(m_noPrompt, m_noNote);
            btnCancel.MouseEnter += (s, e) => ShowOption(m_cancelPrompt, m_cancelNote);
        }

        private void ShowOption(string _prompt, string _note)
        {
            Note = _prompt;
            Note1 = _note;
        }

        public string Title { get { return lblTitle.Text; } set { lblTitle.Text = value; } }
        public string Content { get { return Prompt; } set { Prompt = value; } }
        public string YesNote { get { return m_yesNote; } set { m_yesNote = value; } }
        public string YesPrompt { get { return m_yesPrompt; } set { m_yesPrompt = value; } }
        public string YesText { get { return btnConfirm.Text; } set { btnConfirm.Text = value; } }
        public string NoNote { get { return m_noNote; } set { m_noNote = value; } }
        public string NoPrompt { get { return m_noPrompt; } set { m_noPrompt = value; } }
        public string NoText { get { return btnNo.Text; } set { btnNo.Text = value; } }
        public string CancelNote { get { return m_cancelNote; } set { m_cancelNote = value; } }
        public string CancelPrompt { get { return m_cancelPrompt; } set { m_cancelPrompt = value; } }
        public string CancelText { get { return btnCancel.Text; } set { btnCancel.Text = value; } }
    }

    /// <summary>
    /// 提示窗体：提示语、备注，一个确定按钮
    /// </summary>
    public class FrmPrompt : FrmConfirmDialog
    {
        public FrmPrompt()
        {
            btnCancel.Visible = false;
            btnConfirm.Text = "确定";
            this.CancelButton = btnConfirm;
        }
    }

    /// <summary>
    /// 输入说明窗体：提示语与一个多行输入框，确认、取消
    /// </summary>
    public class FrmInputDescription : FrmConfirmDialog
    {
        public TextBox txtValue = new TextBox();

        public FrmInputDescription()
        {
            lblPrompt.Dock = DockStyle.Top;
            lblPrompt.Height = 50;
            txtValue.Multiline = true;
            txtValue.Dock = DockStyle.Fill;
            txtValue.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Controls.Add(txtValue);
            txtValue.BringToFront();
            this.AcceptButton = null;
            this.Height = 320;
        }

        /// <summary>输入的内容</summary>
        public string Value { get { return txtValue.Text; } set { txtValue.Text = value; } }

        /// <summary>可输入的最多字数</summary>
        public int ValueLength { get { return txtValue.MaxLength; } set { txtValue.MaxLength = value; } }

        private Label btnClose;

        /// <summary>右上角显示关闭按钮（点击即取消）</summary>
        public bool IsShowCloseButton
        {
            get { return btnClose != null && btnClose.Visible; }
            set
            {
                if (btnClose == null)
                {
                    btnClose = new Label();
                    btnClose.Text = "×";
                    btnClose.Font = new Font("微软雅黑", 16F);
                    btnClose.ForeColor = Color.Gray;
                    btnClose.Size = new Size(36, 36);
                    btnClose.TextAlign = ContentAlignment.MiddleCenter;
                    btnClose.Cursor = Cursors.Hand;
                    btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    btnClose.Location = new Point(this.ClientSize.Width - btnClose.Width - 4, 4);
                    btnClose.Click += (s, e) => this.DialogResult = DialogResult.Cancel;
                    this.Controls.Add(btnClose);
                }
                btnClose.Visible = value;
                btnClose.BringToFront();
            }
        }
    }
}
