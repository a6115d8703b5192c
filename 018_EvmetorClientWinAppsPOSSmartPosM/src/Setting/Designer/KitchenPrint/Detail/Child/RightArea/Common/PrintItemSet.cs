/*
 * A row for one print item: a check box on the left, and on the right a 字体 label followed by a
 * single-choice font-size selector offering 小号, 中号 and 大号. The public properties and SetValue
 * overloads read and write straight through to these child controls, so the control keeps no
 * values of its own beyond them.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using System.ComponentModel;
using Microsoft.WinControls.Default.CheckBoxList;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.PrintPreView;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.Common
{
    /// <summary>
    /// 打印项设置(带选择字体)
    /// </summary>
    public class PrintItemSet : UserControl
    {
        private IContainer components;

        public PrintItemSet()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Label的值
        /// </summary>
        public string LabelText
        {
            get { return this.checkbox.Text; }
            set { this.checkbox.Text = value; }
        }
        
        /// <summary>
        /// checkbox是否选中
        /// </summary>
        public bool Checked
        {
            get { return this.checkbox.Checked; }
            set { this.checkbox.Checked = value; }
        }
        
        /// <summary>
        /// 选择字体的文本
        /// </summary>
        public string FontText
        {
            // Reads and writes the selector's chosen text, normally one of the StringSource
            // options; it starts empty with no selection (SelectIndex -1).
            get { return this.thcFontSize.SelectText; }
            set { this.thcFontSize.SelectText = value; }
        }
        
        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="text">checkbox上的文本</param>
        /// <param name="check">checkbox选中的值</param>
        /// <param name="fontText">字体文本</param>
        public void SetValue(string text, bool check, string fontText)
        {
            // Sets the caption first, then delegates to the two-argument overload so check and
            // font handling stay in one place.
            this.checkbox.Text = text;
            this.SetValue(check, fontText);
        }
        
        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="check">checkbox选中的值</param>
        /// <param name="fontText">字体文本</param>
        public void SetValue(bool check, string fontText)
        {
            this.checkbox.Checked = check;
            this.FontText = fontText;
        }
        
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
        }
        
        /// <summary>
        /// 加载界面
        /// </summary>
        public void InitFace()
        {
        }
        
        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.checkbox = new CheckBoxEx();
            this.label = new Label();
            this.thcFontSize = new SelectItem();
            this.SuspendLayout();
            // 
            // checkbox
            // 
            this.checkbox.Align = HorizontalAlignment.Left;
            this.checkbox.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.checkbox.AutoSize = true;
            this.checkbox.BackColor = Color.Transparent;
            this.checkbox.CheckBoxStyle = CheckBoxCustomStyle.AllArc;
            this.checkbox.ClickScaleX = 0;
            this.checkbox.ClickScaleY = 0;
            this.checkbox.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.checkbox.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.checkbox.CornerTip.ForeColor = Color.White;
            this.checkbox.CornerTip.Height = 20;
            this.checkbox.CornerTip.MinValue = 99;
            this.checkbox.CornerTip.OffsetY = 0;
            this.checkbox.CornerTip.OffseX = 0;
            this.checkbox.CornerTip.Value = 0;
            this.checkbox.CornerTip.Width = 25;
            this.checkbox.Data = null;
            this.checkbox.DisabledBackColor = SystemColors.Control;
            this.checkbox.DisabledBorderColor = Color.Silver;
            this.checkbox.DisabledForeColor = Color.Silver;
            this.checkbox.DisplayMember = null;
            this.checkbox.Dock = DockStyle.Left;
            this.checkbox.FlatAppearance.BorderColor = Color.FromArgb(255, 192, 255);
            this.checkbox.FlatStyle = FlatStyle.Flat;
            this.checkbox.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.checkbox.ForeColor = Color.FromArgb(40, 40, 40);
            this.checkbox.GetItemContentHandler = null;
            this.checkbox.ImageAlign = ContentAlignment.MiddleLeft;
            this.checkbox.IsFullBounds = true;
            this.checkbox.IsIgnoreChecked = false;
            this.checkbox.ItemBackColor = Color.Transparent;
            this.checkbox.ItemBorderColor = Color.Empty;
            this.checkbox.ItemBoxBackColor = Color.Empty;
            this.checkbox.ItemForeColor = Color.Black;
            this.checkbox.Items = null;
            this.checkbox.Location = new Point(0, 0);
            this.checkbox.Margin = new Padding(0);
            this.checkbox.MinimumSize = new Size(1, 0);
            this.checkbox.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            this.checkbox.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.checkbox.Name = "checkbox";
            this.checkbox.OffsetWidth = 0;
            this.checkbox.Padding = new Padding(2, 0, 3, 0);
            this.checkbox.ParentObject = null;
            this.checkbox.Radius = 8;
            this.checkbox.SelectedBackColor = Color.Transparent;
            this.checkbox.SelectedBorderColor = Color.Empty;
            this.checkbox.SelectedBottomLineOffsetY = 0;
            this.checkbox.SelectedBottomLineWidth = 3;
            this.checkbox.SelectedFont = null;
            this.checkbox.SelectedForeColor = Color.Black;
            this.checkbox.SelectedStyle = SelectedStyle.None;
            this.checkbox.Size = new Size(86, 31);
            this.checkbox.TabIndex = 19;
            this.checkbox.Text = "默认字体";
            this.checkbox.TextOffsetY = 0;
            this.checkbox.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.checkbox.UseVisualStyleBackColor = false;
            //
            // label
            //
            this.label.Dock = DockStyle.Right;
            this.label.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label.ImageAlign = ContentAlignment.MiddleLeft;
            this.label.Location = new Point(171, 0);
            this.label.Name = "label";
            this.label.Size = new Size(57, 31);
            this.label.TabIndex = 65;
            this.label.Text = "字体";
            this.label.TextAlign = ContentAlignment.MiddleLeft;
            //
            // thcFontSize
            //
            this.thcFontSize.AutoSize = true;
            this.thcFontSize.BackColor = Color.FromArgb(255, 195, 0);
            this.thcFontSize.BackgroundImageLayout = ImageLayout.None;
            this.thcFontSize.borderColor = Color.FromArgb(255, 195, 0);
            this.thcFontSize.Dock = DockStyle.Right;
            this.thcFontSize.IsMultiple = false;
            this.thcFontSize.ItemBackColor = Color.FromArgb(232, 233, 238);
            this.thcFontSize.ItemSelectBackColor = Color.FromArgb(255, 195, 0);
            this.thcFontSize.Location = new Point(228, 0);
            this.thcFontSize.MinimumSize = new Size(150, 0);
            this.thcFontSize.Name = "thcFontSize";
            this.thcFontSize.SelectIndex = -1;
            this.thcFontSize.SelectText = "";
            this.thcFontSize.SelectValue = "";
            this.thcFontSize.Size = new Size(150, 31);
            this.thcFontSize.StringSource = "小号,中号,大号";
            this.thcFontSize.TabIndex = 66;
            // 
            // PrintItemSet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label);
            this.Controls.Add(this.checkbox);
            this.Controls.Add(this.thcFontSize);
            this.Margin = new Padding(0);
            this.Name = "PrintItemSet";
            this.Size = new Size(378, 31);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Public, so callers can reach the check box directly beyond what LabelText and Checked
        /// expose.
        /// </summary>
        public CheckBoxEx checkbox;
        
        private Label label;
        
        /// <summary>
        /// Added last to Controls, it is docked first and takes the far right edge (x 228), with
        /// the label docked just left of it at x 171.
        /// </summary>
        private SelectItem thcFontSize;
    }
}
