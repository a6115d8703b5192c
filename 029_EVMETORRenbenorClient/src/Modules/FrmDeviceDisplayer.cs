using System;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 客显设置: adds, edits or deletes one customer display row (t_sys_pos_display), as the
    /// receipt printer dialog does for printers. An empty name opens it to add a display, a name
    /// to edit that display; standard displays (dev_std 2) can be neither changed nor deleted.
    /// Both lines' device settings open it.
    /// </summary>
    public class FrmDeviceDisplayer : FrmPopup
    {
        private SYSPosDisplayBll _displayBll = new SYSPosDisplayBll();
        private t_sys_pos_display _display;

        public FrmDeviceDisplayer(string displayName)
        {
            InitializeComponent();
            _display = displayName != "" ? _displayBll.GetPosDisplay(displayName) : null;
            if (_display != null)
            {
                btnNew.Visible = false;
                tbxName.ReadOnly = true;
                tbxName.Text = _display.dev_name;
                combPorttype.SelectedIndex = (_display.port_type == "LPT" ? 1 : 0);
                tbxBaudrate.Text = SIString.TryStr(_display.baudrate);
                combParity.Text = _display.parity.ToString();
                combDatabit.Text = SIString.TryStr(_display.databit);
                combStopbit.Text = SIString.TryStr(_display.stopbit);
                combLines.SelectedIndex = (_display.disp_lines == 2 ? 1 : 0);
                tbxLength.Text = SIString.TryStr(_display.disp_length);
                combLang.SelectedIndex = Math.Max(0, Array.IndexOf(Langs, SIString.TryStr(_display.disp_lang).Trim()));
                chkLight.Checked = _display.disp_light == 1;
                tbxInit.Text = _display.init_cmd;
                tbxCmd10.Text = _display.disp_cmd_10;
                tbxCmd11.Text = _display.disp_cmd_11;
                tbxCmd12.Text = _display.disp_cmd_12;
                tbxCmd20.Text = _display.disp_cmd_20;
                tbxCmd21.Text = _display.disp_cmd_21;
                tbxCmd22.Text = _display.disp_cmd_22;
                tbxBlack.Text = _display.disp_black;
                tbxPrice.Text = _display.disp_price;
                tbxTotal.Text = _display.disp_total;
                tbxPaid.Text = _display.disp_paid;
                tbxChge.Text = _display.disp_chge;
                btnOk.Visible = btnDel.Visible = _display.dev_std != 2;
            }
            else
            {
                btnNew_Click(null, null);
            }
        }

        /// <summary>disp_lang: 中文, 英文, 直显 (the display's own text, sent as it is)</summary>
        private static readonly string[] Langs = { "cn", "en", "di" };

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!tbxName.ReadOnly)
            {
                if (tbxName.Text.Trim() == "")
                {
                    MsgBox.Show("请输入客显名称后再保存!");
                    tbxName.Focus();
                    return;
                }
                if (_displayBll.Exists(tbxName.Text.Trim()))
                {
                    MsgBox.Show("客显<" + tbxName.Text.Trim() + ">已存在，不能重复增加!");
                    tbxName.SelectAll();
                    tbxName.Focus();
                    return;
                }
            }
            if (combPorttype.SelectedIndex == 0 && SIString.TryInt(tbxBaudrate.Text.Trim()) <= 0)
            {
                MsgBox.Show("串口客显必须指定端口波特率!");
                tbxBaudrate.Focus();
                return;
            }
            // A display being edited keeps what this dialog does not show (its sound commands).
            t_sys_pos_display dp = tbxName.ReadOnly && _display != null ? _display : new t_sys_pos_display();
            dp.dev_name = tbxName.Text.Trim();
            dp.dev_std = 1;
            dp.port_type = (combPorttype.SelectedIndex == 0 ? "COM" : "LPT");
            dp.baudrate = SIString.TryInt(tbxBaudrate.Text.Trim());
            dp.parity = SIString.TryChar(combParity.Text.Trim(), 'n');
            dp.databit = SIString.TryInt(combDatabit.Text);
            dp.stopbit = SIString.TryInt(combStopbit.Text);
            dp.flag_dtr = dp.flag_dtr ?? 0;
            dp.flag_rts = dp.flag_rts ?? 0;
            dp.disp_lines = combLines.SelectedIndex + 1;
            dp.disp_length = SIString.TryInt(tbxLength.Text.Trim());
            dp.disp_lang = Langs[Math.Max(0, combLang.SelectedIndex)];
            dp.disp_light = chkLight.Checked ? 1 : 0;
            dp.init_cmd = tbxInit.Text.Trim();
            dp.disp_cmd_10 = tbxCmd10.Text.Trim();
            dp.disp_cmd_11 = tbxCmd11.Text.Trim();
            dp.disp_cmd_12 = tbxCmd12.Text.Trim();
            dp.disp_cmd_20 = tbxCmd20.Text.Trim();
            dp.disp_cmd_21 = tbxCmd21.Text.Trim();
            dp.disp_cmd_22 = tbxCmd22.Text.Trim();
            dp.disp_black = tbxBlack.Text.Trim();
            dp.disp_price = tbxPrice.Text.Trim();
            dp.disp_total = tbxTotal.Text.Trim();
            dp.disp_paid = tbxPaid.Text.Trim();
            dp.disp_chge = tbxChge.Text.Trim();
            dp.func_sound = dp.func_sound ?? 0;

            bool ok;
            try
            {
                ok = tbxName.ReadOnly ? _displayBll.Update(dp) : _displayBll.Insert(dp);
            }
            catch (Exception ex)
            {
                MsgBox.Show("保存失败,错误信息：\r\n" + ex.Message);
                return;
            }
            if (ok)
            {
                _display = dp;
                tbxName.ReadOnly = true;
                btnDel.Visible = true;
                MsgBox.Show("保存成功!");
            }
            else
            {
                MsgBox.Show("保存失败!");
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            _display = null;
            tbxName.ReadOnly = false;
            foreach (TextBox tbx in new[] { tbxName, tbxInit, tbxCmd10, tbxCmd11, tbxCmd12, tbxCmd20, tbxCmd21, tbxCmd22, tbxBlack, tbxPrice, tbxTotal, tbxPaid, tbxChge })
            {
                tbx.Text = "";
            }
            tbxBaudrate.Text = "2400";
            tbxLength.Text = "8";
            combPorttype.SelectedIndex = 0;
            combParity.SelectedIndex = 0;
            combDatabit.SelectedIndex = 1;
            combStopbit.SelectedIndex = 0;
            combLines.SelectedIndex = 0;
            combLang.SelectedIndex = 0;
            chkLight.Checked = false;
            btnOk.Visible = true;
            btnDel.Visible = false;
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            t_sys_pos_display dp = _displayBll.GetPosDisplay(tbxName.Text.Trim());
            if (dp == null)
            {
                MsgBox.Show("所选删除项不存在表中!");
                return;
            }
            if (dp.dev_std == 2)
            {
                MsgBox.Show("标准客显不可以删除!");
                return;
            }
            if (_displayBll.Delete(dp.dev_name) > 0)
            {
                MsgBox.Show("删除用户自定义客显成功！");
                Close();
            }
            else
            {
                MsgBox.Show("删除用户自定义客显失败，网络不通或该客显不存在!");
            }
        }

        private void tbxNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar > 31 && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        #region 窗体设计器生成的代码

        private IContainer components = null;
        private TextBox tbxName, tbxBaudrate, tbxLength, tbxInit, tbxCmd10, tbxCmd11, tbxCmd12, tbxCmd20, tbxCmd21, tbxCmd22, tbxBlack, tbxPrice, tbxTotal, tbxPaid, tbxChge;
        private ComboBox combPorttype, combParity, combDatabit, combStopbit, combLines, combLang;
        private CheckBox chkLight;
        private ButtonEx btnNew, btnOk, btnDel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// One label and box per row: the display and its port on the left, its commands (numbers
        /// separated by commas, as the display row keeps them) on the right.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pnlMain.SuspendLayout();
            pnlFooter.SuspendLayout();
            SuspendLayout();
            int y = 14;
            tbxName = AddText("客显名称：", 10, y, 150);
            combPorttype = AddCombo("端口类型：", 10, y += 28, new object[] { "串口(COM)", "并口(LPT)" });
            tbxBaudrate = AddText("波特率：", 10, y += 28, 80);
            tbxBaudrate.KeyPress += new KeyPressEventHandler(tbxNumber_KeyPress);
            combParity = AddCombo("校验位：", 10, y += 28, new object[] { "n", "o", "e", "s" });
            combDatabit = AddCombo("数据位：", 10, y += 28, new object[] { "7", "8" });
            combStopbit = AddCombo("停止位：", 10, y += 28, new object[] { "1", "2" });
            combLines = AddCombo("显示行数：", 10, y += 28, new object[] { "1", "2" });
            tbxLength = AddText("每行字数：", 10, y += 28, 80);
            tbxLength.KeyPress += new KeyPressEventHandler(tbxNumber_KeyPress);
            combLang = AddCombo("显示语言：", 10, y += 28, new object[] { "中文", "英文", "直显" });
            chkLight = new CheckBox();
            chkLight.AutoSize = true;
            chkLight.Location = new Point(100, y += 30);
            chkLight.Name = "chkLight";
            chkLight.Text = "有指示灯(单价/总计/收款/找零)";
            pnlMain.Controls.Add(chkLight);
            y = 14;
            tbxInit = AddText("初始化指令：", 290, y, 200);
            tbxCmd10 = AddText("第一行指令：", 290, y += 28, 200);
            tbxCmd11 = AddText("第一行开始：", 290, y += 28, 200);
            tbxCmd12 = AddText("第一行结束：", 290, y += 28, 200);
            tbxCmd20 = AddText("第二行指令：", 290, y += 28, 200);
            tbxCmd21 = AddText("第二行开始：", 290, y += 28, 200);
            tbxCmd22 = AddText("第二行结束：", 290, y += 28, 200);
            tbxBlack = AddText("灭灯指令：", 290, y += 28, 200);
            tbxPrice = AddText("单价灯指令：", 290, y += 28, 200);
            tbxTotal = AddText("总计灯指令：", 290, y += 28, 200);
            tbxPaid = AddText("收款灯指令：", 290, y += 28, 200);
            tbxChge = AddText("找零灯指令：", 290, y += 28, 200);
            pnlMain.Size = new Size(590, 360);
            btnNew = AddButton("btnNew", "新增(&A)", 200, new EventHandler(btnNew_Click));
            btnDel = AddButton("btnDel", "删除(&D)", 285, new EventHandler(btnDel_Click));
            btnOk = AddButton("btnOk", "保存(&S)", 370, new EventHandler(btnOk_Click));
            btnClose.Location = new Point(480, 12);
            pnlFooter.Size = new Size(590, 49);
            ClientSize = new Size(590, 458);
            Name = "FrmDeviceDisplayer";
            Text = "客显设置";
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            pnlFooter.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void AddLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.Location = new Point(x, y + 3);
            label.Size = new Size(88, 15);
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleRight;
            pnlMain.Controls.Add(label);
        }

        private TextBox AddText(string caption, int x, int y, int width)
        {
            AddLabel(caption, x, y);
            TextBox tbx = new TextBox();
            tbx.ImeMode = ImeMode.Close;
            tbx.Location = new Point(x + 90, y);
            tbx.Size = new Size(width, 21);
            pnlMain.Controls.Add(tbx);
            return tbx;
        }

        private ComboBox AddCombo(string caption, int x, int y, object[] items)
        {
            AddLabel(caption, x, y);
            ComboBox comb = new ComboBox();
            comb.DropDownStyle = ComboBoxStyle.DropDownList;
            comb.Items.AddRange(items);
            comb.Location = new Point(x + 90, y);
            comb.Size = new Size(100, 20);
            pnlMain.Controls.Add(comb);
            return comb;
        }

        private ButtonEx AddButton(string name, string text, int x, EventHandler click)
        {
            ButtonEx btn = new ButtonEx(components);
            btn.ForeColor = Color.Transparent;
            btn.Location = new Point(x, 12);
            btn.Name = name;
            btn.Size = new Size(75, 23);
            btn.Text = text;
            btn.UseVisualStyleBackColor = true;
            btn.Click += click;
            pnlFooter.Controls.Add(btn);
            return btn;
        }

        #endregion
    }
}
