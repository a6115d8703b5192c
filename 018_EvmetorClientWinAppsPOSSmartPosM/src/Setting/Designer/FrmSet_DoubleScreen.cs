using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.DoubleScreen;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    /// <summary>
    /// 双屏设置：DoubleScreenProxy 的各项（是否开启、显示模式、图片/视频轮播、二维码、备注、无操作时间），
    /// 由顾客屏 DoubleScreen/FrmSecondScreen 读取；开启后下次启动收银时显示顾客屏。
    /// </summary>
    public class FrmSet_DoubleScreen : FrmSetBase
    {
        public CheckBox ckEnable = new CheckBox() { Text = "开启双屏" };
        public RadioButton rbFullScreen = new RadioButton() { Text = "全屏模式" };
        public RadioButton rbList = new RadioButton() { Text = "列表模式" };
        public CheckBox ckMedioEnable = new CheckBox() { Text = "播放视频" };
        public TextBox txtImgPath = new TextBox();
        public NumericUpDown numPlayTimeSpan = new NumericUpDown() { Minimum = 1, Maximum = 3600 };
        public TextBox txtMediaPath = new TextBox();
        public TextBox txtTwoDimeCodePath = new TextBox();
        public TextBox txtRemarks = new TextBox();
        public NumericUpDown numNotOperateTime = new NumericUpDown() { Minimum = 1, Maximum = 3600 };
        public Button btnSave = new Button() { Text = "保存" };

        public FrmSet_DoubleScreen()
        {
            var font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            int y = 70;
            AddRow(null, ckEnable, ref y);
            ckEnable.Width = 200;
            AddRow("显示模式", rbFullScreen, ref y);
            rbList.SetBounds(rbFullScreen.Right + 10, rbFullScreen.Top, 140, 30);
            this.Controls.Add(rbList);
            AddRow(null, ckMedioEnable, ref y);
            AddRow("图片目录", txtImgPath, ref y);
            AddRow("轮播间隔(秒)", numPlayTimeSpan, ref y);
            AddRow("视频文件", txtMediaPath, ref y);
            AddRow("二维码图片", txtTwoDimeCodePath, ref y);
            AddRow("备注", txtRemarks, ref y);
            AddRow("无操作时间(秒)", numNotOperateTime, ref y);
            AddRow(null, btnSave, ref y);
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.Name != "bannerTop") ctrl.Font = font;
            }
            btnSave.Click += (s, e) => Save();

            DoubleScreenProxy proxy = new DoubleScreenProxy();
            ckEnable.Checked = proxy.Enable;
            rbFullScreen.Checked = proxy.Model == DoubleScreenModel.FullScreenModel;
            rbList.Checked = !rbFullScreen.Checked;
            ckMedioEnable.Checked = proxy.MedioEnable;
            txtImgPath.Text = proxy.ImgPath;
            numPlayTimeSpan.Value = Math.Max(numPlayTimeSpan.Minimum, Math.Min(numPlayTimeSpan.Maximum, proxy.PlayTimeSpan));
            txtMediaPath.Text = proxy.MediaPath;
            txtTwoDimeCodePath.Text = proxy.TwoDimeCodePath;
            txtRemarks.Text = proxy.Remarks;
            numNotOperateTime.Value = Math.Max(numNotOperateTime.Minimum, Math.Min(numNotOperateTime.Maximum, proxy.NotOperateTime));
        }

        private void AddRow(string _caption, Control _input, ref int _y)
        {
            if (_caption != null)
            {
                var label = new Label() { Text = _caption, TextAlign = ContentAlignment.MiddleRight };
                label.SetBounds(20, _y, 150, 30);
                this.Controls.Add(label);
            }
            _input.SetBounds(180, _y, _input is Button ? 100 : 140, _input is Button ? 42 : 30);
            if (_input is TextBox) _input.Width = 400;
            this.Controls.Add(_input);
            _y += 40;
        }

        public void Save()
        {
            DoubleScreenProxy proxy = new DoubleScreenProxy();
            proxy.Enable = ckEnable.Checked;
            proxy.Model = rbFullScreen.Checked ? DoubleScreenModel.FullScreenModel : DoubleScreenModel.ListModel;
            proxy.MedioEnable = ckMedioEnable.Checked;
            proxy.ImgPath = txtImgPath.Text.Trim();
            proxy.PlayTimeSpan = (int)numPlayTimeSpan.Value;
            proxy.MediaPath = txtMediaPath.Text.Trim();
            proxy.TwoDimeCodePath = txtTwoDimeCodePath.Text.Trim();
            proxy.Remarks = txtRemarks.Text;
            proxy.NotOperateTime = (int)numNotOperateTime.Value;
            SysUIAssistor.ShowPromptWithOffset("保存成功！");
        }
    }
}
