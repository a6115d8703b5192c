using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ViceDisplay
{
    /// <summary>
    /// 副屏设置窗体：修改后保存到配置，关闭时通知主窗体
    /// </summary>
    public class FrmSetting : Form
    {
        public event Action<string> FrmClosedEvent;
        private readonly CheckBox chkUseVice = new CheckBox { Text = "启用副屏" };
        private readonly CheckBox chkShowItemList = new CheckBox { Text = "清单模式" };
        private readonly CheckBox chkUseItemPic = new CheckBox { Text = "显示商品图片" };
        private readonly CheckBox chkFullScreen = new CheckBox { Text = "全屏播放" };
        private readonly TextBox txtWelcome = new TextBox();
        private readonly TextBox txtAdvert = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly TextBox txtPlay = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly Button btnSave = new Button { Text = "保存" };
        private readonly Button btnClose = new Button { Text = "关闭" };

        public FrmSetting()
        {
            this.Text = "副屏设置";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.ClientSize = new Size(460, 400);
            int y = 15;
            foreach (CheckBox chk in new[] { chkUseVice, chkShowItemList, chkUseItemPic, chkFullScreen })
            {
                chk.Location = new Point(20, y);
                chk.Width = 200;
                this.Controls.Add(chk);
                y += 28;
            }
            AddRow("欢迎语", txtWelcome, ref y, 24);
            AddRow("广告语(每行一条)", txtAdvert, ref y, 70);
            AddRow("播放文件(每行一个)", txtPlay, ref y, 70);
            btnSave.Location = new Point(270, y + 10);
            btnClose.Location = new Point(360, y + 10);
            btnSave.Click += btnSave_Click;
            btnClose.Click += (s, e) => this.Close();
            this.Controls.Add(btnSave);
            this.Controls.Add(btnClose);
            this.Load += FrmSetting_Load;
            this.FormClosed += (s, e) => { if (FrmClosedEvent != null) FrmClosedEvent(string.Empty); };
        }

        private void AddRow(string caption, TextBox box, ref int y, int height)
        {
            this.Controls.Add(new Label { Text = caption, Location = new Point(20, y + 3), Width = 130 });
            box.Location = new Point(150, y);
            box.Size = new Size(290, height);
            this.Controls.Add(box);
            y += height + 10;
        }

        private void FrmSetting_Load(object sender, EventArgs e)
        {
            SettingParam param = SettingManager.GetSettingManager().GetSetting() ?? new SettingParam();
            chkUseVice.Checked = param.IsUseVice;
            chkShowItemList.Checked = param.IsShowItemList;
            chkUseItemPic.Checked = param.IsUseItemPic;
            chkFullScreen.Checked = param.IsFullScreenPlay;
            txtWelcome.Text = param.WelcomeMsg;
            txtAdvert.Lines = (param.AdvertList ?? new List<string>()).ToArray();
            txtPlay.Lines = (param.PlayFileList ?? new List<string>()).ToArray();
            _loaded = param;
        }

        private SettingParam _loaded;

        private void btnSave_Click(object sender, EventArgs e)
        {
            SettingParam param = _loaded ?? new SettingParam();
            param.IsUseVice = chkUseVice.Checked;
            param.IsShowItemList = chkShowItemList.Checked;
            param.IsUseItemPic = chkUseItemPic.Checked;
            param.IsFullScreenPlay = chkFullScreen.Checked;
            param.WelcomeMsg = txtWelcome.Text.Trim();
            param.AdvertList = txtAdvert.Lines.Where(l => l.Trim().Length > 0).ToList();
            param.PlayFileList = txtPlay.Lines.Where(l => l.Trim().Length > 0).ToList();
            int ret = SettingManager.GetSettingManager().SaveSetting(param);
            if (ret == 0)
            {
                // The next show_vice reloads the settings, so what was saved applies there.
                SettingManager.GetSettingManager().Setting = null;
                ViceController.CmdShipper.SetShowItemListFlag(param.IsShowItemList ? 1 : 0);
                MessageBox.Show("保存成功！", "提示");
            }
            else
            {
                MessageBox.Show("保存失败！(" + ret + ")", "提示");
            }
        }
    }
}
