using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Add
{
    /// <summary>
    /// 新增会员（Action 为 "add"，BaseInfo 面板）或编辑会员（其它，Edit 面板），保存由面板自己完成
    /// </summary>
    public class FrmAdd : FlatMaskBase
    {
        FrmAddProcessor processor;

        /// <summary>
        /// "add" 新增，"edit" 编辑
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// 编辑的会员
        /// </summary>
        public MemberData Data { get; set; }

        public BaseInfo baseInfo;
        public Edit edit;
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        /// <summary>
        /// 保存中：面板保存成功后关闭窗体，此时以 OK 返回
        /// </summary>
        private bool m_saving;

        public FrmAdd()
        {
            this.BackColor = Color.White;
            processor = new FrmAddProcessor(this);
            var font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btnConfirm.Font = btnCancel.Font = font;
            btnConfirm.FlatStyle = btnCancel.FlatStyle = FlatStyle.Flat;
            btnConfirm.Text = "保存";
            btnCancel.Text = "取消";
            btnConfirm.Click += (s, e) =>
            {
                m_saving = true;
                try { processor.Save(); }
                finally { m_saving = false; }
            };
            btnCancel.Click += (s, e) => { this.DialogResult = DialogResult.Cancel; };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Action == "add")
            {
                baseInfo = new BaseInfo(this);
                AddPanel(baseInfo);
                baseInfo.SetMemberTypeDataSource();
            }
            else
            {
                edit = new Edit(this) { Data = Data };
                AddPanel(edit);
            }
        }

        /// <summary>
        /// 面板在上，保存、取消按钮在下（同其它平面遮罩对话框，放在内容面板上）
        /// </summary>
        private void AddPanel(UserControl _panel)
        {
            this.Size = new Size(_panel.Width, _panel.Height + 70);
            _panel.Location = new Point(0, 0);
            btnConfirm.SetBounds(_panel.Width / 2 - 130, _panel.Height + 12, 120, 46);
            btnCancel.SetBounds(_panel.Width / 2 + 10, _panel.Height + 12, 120, 46);
            contentPanel.Controls.Add(_panel);
            contentPanel.Controls.Add(btnConfirm);
            contentPanel.Controls.Add(btnCancel);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 面板保存成功后关闭窗体：会员界面按 OK 重新载入会员
            if (m_saving)
            {
                this.DialogResult = DialogResult.OK;
            }
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            // 新增面板保存成功后先 Dispose 再 Close：对话框显示中先关闭它，对话框结束后再释放（句柄已销毁的模式窗体，其对话框循环不再结束）
            if (disposing && Modal && Visible)
            {
                Close();
                BeginInvoke(new Action(Dispose));
                return;
            }
            base.Dispose(disposing);
        }
    }
}
