using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.CheckBoxList;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    /// <summary>
    /// 小票打印设置的票头票尾页（FrmSet_PrintTicket 的第二页）：标题、倍宽、自定义票头票尾文字、空行数与图片。
    /// 点图片选择图片文件，路径在 HeadPath / FootPath。
    /// </summary>
    public class FrmSet_PrintTicket_HeadAndTail : UserControl
    {
        private FrmSet_PrintTicket mainForm;
        private int m_top = 10;

        public TextBox txtReceiptHeadTitle = new TextBox();
        public CheckBoxEx ckbIsBillHeadDblWidth = new CheckBoxEx();
        public TextBox txtCustomReceiptHead = new TextBox();
        public TextBox txtCustomReceiptHead1 = new TextBox();
        public SelectNumber NumHeadMargin = new SelectNumber();
        public PictureBox pcReceiptHeadPath = new PictureBox();
        public TextBox txtCustomReceiptFoot = new TextBox();
        public TextBox txtCustomReceiptFoot1 = new TextBox();
        public SelectNumber NumFootMargin = new SelectNumber();
        public PictureBox pcReceiptFootPath = new PictureBox();

        /// <summary>
        /// 票头图片路径
        /// </summary>
        public string HeadPath { get; set; }

        /// <summary>
        /// 票尾图片路径
        /// </summary>
        public string FootPath { get; set; }

        public FrmSet_PrintTicket_HeadAndTail(FrmSet_PrintTicket _mainForm)
        {
            mainForm = _mainForm;
            this.AutoScroll = true;
            this.BackColor = Color.White;

            AddRow("票头标题", txtReceiptHeadTitle, 32);
            AddRow("标题倍宽", ckbIsBillHeadDblWidth, 32);
            AddRow("自定义票头", txtCustomReceiptHead, 32);
            AddRow("自定义票头2", txtCustomReceiptHead1, 32);
            AddRow("票头空行", NumHeadMargin, 32);
            AddRow("票头图片", pcReceiptHeadPath, 80);
            AddRow("自定义票尾", txtCustomReceiptFoot, 32);
            AddRow("自定义票尾2", txtCustomReceiptFoot1, 32);
            AddRow("票尾空行", NumFootMargin, 32);
            AddRow("票尾图片", pcReceiptFootPath, 80);
            pcReceiptHeadPath.Click += (s, e) => SelectPicture(pcReceiptHeadPath, true);
            pcReceiptFootPath.Click += (s, e) => SelectPicture(pcReceiptFootPath, false);
        }

        private void SelectPicture(PictureBox _box, bool _isHead)
        {
            using (var dialog = new OpenFileDialog() { Filter = "图片|*.bmp;*.jpg;*.jpeg;*.png;*.gif" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                _box.Image = Image.FromFile(dialog.FileName);
                if (_isHead)
                    HeadPath = dialog.FileName;
                else
                    FootPath = dialog.FileName;
            }
        }

        private void AddRow(string _label, Control _control, int _height)
        {
            var label = new Label() { Text = _label, TextAlign = ContentAlignment.MiddleRight };
            label.SetBounds(10, m_top, 130, 32);
            _control.SetBounds(150, m_top, 360, _height);
            if (_control is PictureBox)
            {
                ((PictureBox)_control).BorderStyle = BorderStyle.FixedSingle;
                ((PictureBox)_control).SizeMode = PictureBoxSizeMode.Zoom;
            }
            this.Controls.Add(label);
            this.Controls.Add(_control);
            m_top += _height + 8;
        }
    }
}
