using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.CheckBoxList;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    partial class FrmSet_Other
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new PanelEx();
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.rbtFast = new RadioButton();
            this.rbtDesk = new RadioButton();
            this.selfregu = new CheckBoxEx();
            this.label6 = new Label();
            this.swbtnIsFullScreen = new CheckBoxEx();
            this.lblIsFullScreen = new Label();
            this.checkIconItem1 = new CheckBoxEx();
            this.CodePayIcon = new CheckBoxEx();
            this.ckClearDesk = new CheckBoxEx();
            this.swbtnCardNoTip = new CheckBoxEx();
            this.label17 = new Label();
            this.label19 = new Label();
            this.rb4 = new RadioButton();
            this.rb3 = new RadioButton();
            this.rb2 = new RadioButton();
            this.rb1 = new RadioButton();
            this.rbdefault = new RadioButton();
            this.dishHeight = new NumericUpDown();
            this.dishFont = new NumericUpDown();
            this.label16 = new Label();
            this.label15 = new Label();
            this.dishWidth = new NumericUpDown();
            this.CodePaylabel = new Label();
            this.label14 = new Label();
            this.label9 = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.自动牌号 = new GroupBox();
            this.swbtnAutoCardNo = new CheckBoxEx();
            this.nudMaxCardNo = new NumericUpDown();
            this.nudMinCardNo = new NumericUpDown();
            this.dtpAutoCardResetTime = new DateTimePicker();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.tabPage2 = new TabPage();
            this.groupBox1 = new GroupBox();
            this.swbtnClosePay = new CheckBoxEx();
            this.nudClosePayTime = new NumericUpDown();
            this.label68 = new Label();
            this.label67 = new Label();
            this.tabPage3 = new TabPage();
            this.groupBox2 = new GroupBox();
            this.ckShowScan = new CheckBoxEx();
            this.nudShowScanTime = new NumericUpDown();
            this.label7 = new Label();
            this.label8 = new Label();
            this.tabPage4 = new TabPage();
            this.groupBox4 = new GroupBox();
            this.swlock = new CheckBoxEx();
            this.checkIconDateBillNo = new CheckBoxEx();
            this.label13 = new Label();
            this.btn_cleanLock = new ButtonEx();
            this.lbllock = new Label();
            this.DateBiilnumeric1 = new NumericUpDown();
            this.DateBiilnumeric2 = new NumericUpDown();
            this.label11 = new Label();
            this.label10 = new Label();
            this.clbQuickPay = new CheckBoxListEx();
            this.label5 = new Label();
            this.lblClearDeskTxt = new Label();
            this.lblCardNoTip = new Label();
            this.tp_lock = new TabPage();
            this.groupBox3 = new GroupBox();
            this.label12 = new Label();
            this.btnSave = new ButtonEx();
            this.rbtAll = new RadioButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dishHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dishFont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dishWidth)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.自动牌号.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxCardNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinCardNo)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudClosePayTime)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudShowScanTime)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DateBiilnumeric1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateBiilnumeric2)).BeginInit();
            this.tp_lock.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.ArrowDockStyle = ArrowDockStyle.None;
            this.panel1.ArrowHeight = 0;
            this.panel1.ArrowOffset = 50;
            this.panel1.ArrowWidth = 0;
            this.panel1.BackColor = Color.White;
            this.panel1.BorderColor = Color.FromArgb(232, 232, 232);
            this.panel1.BottomBorderIndent = 0;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.selfregu);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.swbtnIsFullScreen);
            this.panel1.Controls.Add(this.lblIsFullScreen);
            this.panel1.Controls.Add(this.checkIconItem1);
            this.panel1.Controls.Add(this.CodePayIcon);
            this.panel1.Controls.Add(this.ckClearDesk);
            this.panel1.Controls.Add(this.swbtnCardNoTip);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.rb4);
            this.panel1.Controls.Add(this.rb3);
            this.panel1.Controls.Add(this.rb2);
            this.panel1.Controls.Add(this.rb1);
            this.panel1.Controls.Add(this.rbdefault);
            this.panel1.Controls.Add(this.dishHeight);
            this.panel1.Controls.Add(this.dishFont);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.dishWidth);
            this.panel1.Controls.Add(this.CodePaylabel);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Controls.Add(this.clbQuickPay);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lblClearDeskTxt);
            this.panel1.Controls.Add(this.lblCardNoTip);
            this.panel1.CustomBoderStyle = CustomBorderStyle.Rounded;
            this.panel1.HeaderBackColor = Color.Empty;
            this.panel1.HeaderBottomLineColor = Color.Empty;
            this.panel1.HeaderBottomLineOffsetWidth = 0;
            this.panel1.HeaderBottomLineOffsetX = 0;
            this.panel1.HeaderBottomLineOffsetY = 0;
            this.panel1.HeaderBottomLineVisible = false;
            this.panel1.HeaderHeight = 0;
            this.panel1.HeaderWidth = 0;
            this.panel1.IsHideBottomBorder = false;
            this.panel1.IsHideLeftBorder = false;
            this.panel1.IsHideRightBorder = false;
            this.panel1.IsHideTopBorder = false;
            this.panel1.IsIgnoreBorder = false;
            this.panel1.IsIgnoreFillHeaderBackColor = false;
            this.panel1.LeftBorderIndent = 0;
            this.panel1.Location = new Point(190, 59);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(1);
            this.panel1.Radius = 10;
            this.panel1.RightBorderIndent = 0;
            this.panel1.ShadowColor = Color.Empty;
            this.panel1.ShadowDirection = ShadowDirection.None;
            this.panel1.ShadowWidth = 0;
            this.panel1.Size = new Size(530, 611);
            this.panel1.TabIndex = 58;
            // 
            // panel2
            // 
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel2.Controls.Add(this.rbtAll);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.rbtFast);
            this.panel2.Controls.Add(this.rbtDesk);
            this.panel2.Location = new Point(4, 344);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(525, 30);
            this.panel2.TabIndex = 200;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(67, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(88, 16);
            this.label1.TabIndex = 154;
            this.label1.Text = "餐饮业态：";
            // 
            // rbtFast
            // 
            this.rbtFast.AutoSize = true;
            this.rbtFast.Checked = true;
            this.rbtFast.Font = new Font("宋体", 12F);
            this.rbtFast.Location = new Point(259, 5);
            this.rbtFast.Name = "rbtFast";
            this.rbtFast.Size = new Size(90, 20);
            this.rbtFast.TabIndex = 155;
            this.rbtFast.TabStop = true;
            this.rbtFast.Text = "快餐模式";
            this.rbtFast.UseVisualStyleBackColor = true;
            this.rbtFast.Click += new System.EventHandler(this.rbtFast_Click);
            // 
            // rbtDesk
            // 
            this.rbtDesk.AutoSize = true;
            this.rbtDesk.Font = new Font("宋体", 12F);
            this.rbtDesk.Location = new Point(359, 5);
            this.rbtDesk.Name = "rbtDesk";
            this.rbtDesk.Size = new Size(90, 20);
            this.rbtDesk.TabIndex = 155;
            this.rbtDesk.Text = "中餐模式";
            this.rbtDesk.UseVisualStyleBackColor = true;
            this.rbtDesk.Click += new System.EventHandler(this.rbtDesk_Click);
            // 
            // selfregu
            // 
            this.selfregu.Align = HorizontalAlignment.Center;
            this.selfregu.ArcAnchor = AnchorStyles.Top | AnchorStyles.Left;
            this.selfregu.BackColor = Color.White;
            this.selfregu.CheckBoxStyle = CheckBoxCustomStyle.Switch;
            this.selfregu.ClickScaleX = 0;
            this.selfregu.ClickScaleY = 0;
            this.selfregu.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.selfregu.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.selfregu.CornerTip.ForeColor = Color.White;
            this.selfregu.CornerTip.Height = 20;
            this.selfregu.CornerTip.MinValue = 99;
            this.selfregu.CornerTip.OffsetY = 0;
            this.selfregu.CornerTip.OffseX = 0;
            this.selfregu.CornerTip.Value = 0;
            this.selfregu.CornerTip.Width = 25;
            this.selfregu.Data = null;
            this.selfregu.DisabledBackColor = Color.White;
            this.selfregu.DisabledBorderColor = Color.White;
            this.selfregu.DisabledForeColor = Color.White;
            this.selfregu.DisplayMember = null;
            this.selfregu.FlatAppearance.BorderColor = Color.FromArgb(255, 192, 255);
            this.selfregu.FlatStyle = FlatStyle.Flat;
            this.selfregu.Font = new Font("宋体", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.selfregu.GetItemContentHandler = null;
            this.selfregu.IsFullBounds = true;
            this.selfregu.IsIgnoreChecked = false;
            this.selfregu.ItemBackColor = Color.White;
            this.selfregu.ItemBorderColor = Color.Empty;
            this.selfregu.ItemBoxBackColor = Color.Empty;
            this.selfregu.ItemForeColor = Color.Black;
            this.selfregu.Items = null;
            this.selfregu.Location = new Point(226, 308);
            this.selfregu.MouseOverBackColor = Color.White;
            this.selfregu.MouseOverForeColor = SystemColors.ControlText;
            this.selfregu.Name = "selfregu";
            this.selfregu.OffsetWidth = 0;
            this.selfregu.ParentObject = null;
            this.selfregu.Radius = 8;
            this.selfregu.SelectedBackColor = Color.White;
            this.selfregu.SelectedBorderColor = Color.Empty;
            this.selfregu.SelectedBottomLineOffsetY = 0;
            this.selfregu.SelectedBottomLineWidth = 3;
            this.selfregu.SelectedFont = null;
            this.selfregu.SelectedForeColor = Color.Black;
            this.selfregu.SelectedStyle = SelectedStyle.None;
            this.selfregu.Size = new Size(55, 30);
            this.selfregu.TabIndex = 199;
            this.selfregu.TextOffsetY = 0;
            this.selfregu.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.selfregu.UseVisualStyleBackColor = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new Point(57, 316);
            this.label6.Name = "label6";
            this.label6.Size = new Size(168, 16);
            this.label6.TabIndex = 198;
            this.label6.Text = "快餐点菜自动算营销：";
            // 
            // swbtnIsFullScreen
            // 
            this.swbtnIsFullScreen.Align = HorizontalAlignment.Center;
            this.swbtnIsFullScreen.ArcAnchor = AnchorStyles.Top | AnchorStyles.Left;
            this.swbtnIsFullScreen.BackColor = Color.White;
            this.swbtnIsFullScreen.CheckBoxStyle = CheckBoxCustomStyle.Switch;
            this.swbtnIsFullScreen.Checked = true;
            this.swbtnIsFullScreen.CheckState = CheckState.Checked;
            this.swbtnIsFullScreen.ClickScaleX = 0;
            this.swbtnIsFullScreen.ClickScaleY = 0;
            this.swbtnIsFullScreen.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.swbtnIsFullScreen.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.swbtnIsFullScreen.CornerTip.ForeColor = Color.White;
            this.swbtnIsFullScreen.CornerTip.Height = 20;
            this.swbtnIsFullScreen.CornerTip.MinValue = 99;
            this.swbtnIsFullScreen.CornerTip.OffsetY = 0;
            this.swbtnIsFullScreen.CornerTip.OffseX = 0;
            this.swbtnIsFullScreen.CornerTip.Value = 0;
            this.swbtnIsFullScreen.CornerTip.Width = 25;
            this.swbtnIsFullScreen.Data = null;
            this.swbtnIsFullScreen.DisabledBackColor = Color.White;
            this.swbtnIsFullScreen.DisabledBorderColor = Color.White;
            this.swbtnIsFullScreen.DisabledForeColor = Color.White;
            this.swbtnIsFullScreen.DisplayMember = null;
            this.swbtnIsFullScreen.FlatAppearance.BorderColor = Color.FromArgb(255, 192, 255);
            this.swbtnIsFullScreen.FlatStyle = FlatStyle.Flat;
            this.swbtnIsFullScreen.Font = new Font("宋体", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.swbtnIsFullScreen.GetItemContentHandler = null;
            this.swbtnIsFullScreen.IsFullBounds = true;
            this.swbtnIsFullScreen.IsIgnoreChecked = false;
            this.swbtnIsFullScreen.ItemBackColor = Color.White;
            this.swbtnIsFullScreen.ItemBorderColor = Color.Empty;
            this.swbtnIsFullScreen.ItemBoxBackColor = Color.Empty;
            this.swbtnIsFullScreen.ItemForeColor = Color.Black;
            this.swbtnIsFullScreen.Items = null;
            this.swbtnIsFullScreen.Location = new Point(419, 311);
            this.swbtnIsFullScreen.MouseOverBackColor = Color.White;
            this.swbtnIsFullScreen.MouseOverForeColor = SystemColors.ControlText;
            this.swbtnIsFullScreen.Name = "swbtnIsFullScreen";
            this.swbtnIsFullScreen.OffsetWidth = 0;
            this.swbtnIsFullScreen.ParentObject = null;
            this.swbtnIsFullScreen.Radius = 8;
            this.swbtnIsFullScreen.SelectedBackColor = Color.White;
            this.swbtnIsFullScreen.SelectedBorderColor = Color.Empty;
            this.swbtnIsFullScreen.SelectedBottomLineOffsetY = 0;
            this.swbtnIsFullScreen.SelectedBottomLineWidth = 3;
            this.swbtnIsFullScreen.SelectedFont = null;
            this.swbtnIsFullScreen.SelectedForeColor = Color.Black;
            this.swbtnIsFullScreen.SelectedStyle = SelectedStyle.None;
            this.swbtnIsFullScreen.Size = new Size(55, 30);
            this.swbtnIsFullScreen.TabIndex = 197;
            this.swbtnIsFullScreen.TextOffsetY = 0;
            this.swbtnIsFullScreen.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.swbtnIsFullScreen.UseVisualStyleBackColor = false;
            // 
            // lblIsFullScreen
            // 
            this.lblIsFullScreen.AutoSize = true;
            this.lblIsFullScreen.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblIsFullScreen.Location = new Point(298, 316);
            this.lblIsFullScreen.Name = "lblIsFullScreen";
            this.lblIsFullScreen.Size = new Size(120, 16);
            this.lblIsFullScreen.TabIndex = 196;
            this.lblIsFullScreen.Text = "开启全屏显示：";
            // 
            // checkIconItem1
            // 
            this.checkIconItem1.Align = HorizontalAlignment.Center;
            this.checkIconItem1.ArcAnchor = AnchorStyles.Top | AnchorStyles.Left;
            this.checkIconItem1.BackColor = Color.White;
            this.checkIconItem1.CheckBoxStyle = CheckBoxCustomStyle.Switch;
            this.checkIconItem1.ClickScaleX = 0;
            this.checkIconItem1.ClickScaleY = 0;
            this.checkIconItem1.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.checkIconItem1.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.checkIconItem1.CornerTip.ForeColor = Color.White;
            this.checkIconItem1.CornerTip.Height = 20;
            this.checkIconItem1.CornerTip.MinValue = 99;
            this.checkIconItem1.CornerTip.OffsetY = 0;
            this.checkIconItem1.CornerTip.OffseX = 0;
            this.checkIconItem1.CornerTip.Value = 0;
            this.checkIconItem1.CornerTip.Width = 25;
            this.checkIconItem1.Data = null;
            this.checkIconItem1.DisabledBackColor = Color.White;
            this.checkIconItem1.DisabledBorderColor = Color.White;
            this.checkIconItem1.DisabledForeColor = Color.White;
            this.checkIconItem1.DisplayMember = null;
            this.checkIconItem1.FlatAppearance.BorderColor = Color.FromArgb(255, 192, 255);
            this.checkIconItem1.FlatStyle = FlatStyle.Flat;
            this.checkIconItem1.Font = new Font("宋体", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.checkIconItem1.GetItemContentHandler = null;
            this.checkIconItem1.IsFullBounds = true;
            this.checkIconItem1.IsIgnoreChecked = false;
            this.checkIconItem1.ItemBackColor = Color.White;
            this.checkIconItem1.ItemBorderColor = Color.Empty;
            this.checkIconItem1.ItemBoxBackColor = Color.Empty;
            this.checkIconItem1.ItemForeColor = Color.Black;
            this.checkIconItem1.Items = null;
            this.checkIconItem1.Location = new Point(225, 274);
            this.checkIconItem1.MouseOverBackColor = Color.White;
            this.checkIconItem1.MouseOverForeColor = SystemColors.ControlText;
            this.checkIconItem1.Name = "checkIconItem1";
            this.checkIconItem1.OffsetWidth = 0;
            this.checkIconItem1.ParentObject = null;
            this.checkIconItem1.Radius = 8;
            this.checkIconItem1.SelectedBackColor = Color.White;
            this.checkIconItem1.SelectedBorderColor = Color.Empty;
            this.checkIconItem1.SelectedBottomLineOffsetY = 0;
            this.checkIconItem1.SelectedBottomLineWidth = 3;
            this.checkIconItem1.SelectedFont = null;
            this.checkIconItem1.SelectedForeColor = Color.Black;
            this.checkIconItem1.SelectedStyle = SelectedStyle.None;
            this.checkIconItem1.Size = new Size(55, 30);
            this.checkIconItem1.TabIndex = 195;
            this.checkIconItem1.TextOffsetY = 0;
            this.checkIconItem1.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.checkIconItem1.UseVisualStyleBackColor = false;
            // 
            // CodePayIcon
            // 
            this.CodePayIcon.Align = HorizontalAlignment.Center;
            this.CodePayIcon.ArcAnchor = AnchorStyles.Top | AnchorStyles.Left;
            this.CodePayIcon.BackColor = Color.White;
            this.CodePayIcon.CheckBoxStyle = CheckBoxCustomStyle.Switch;
            this.CodePayIcon.ClickScaleX = 0;
            this.CodePayIcon.ClickScaleY = 0;
            this.CodePayIcon.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.CodePayIcon.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.CodePayIcon.CornerTip.ForeColor = Color.White;
            this.CodePayIcon.CornerTip.Height = 20;
            this.CodePayIcon.CornerTip.MinValue = 99;
            this.CodePayIcon.CornerTip.OffsetY = 0;
            this.CodePayIcon.CornerTip.OffseX = 0;
            this.CodePayIcon.CornerTip.Value = 0;
            this.CodePayIcon.CornerTip.Width = 25;
            this.CodePayIcon.Data = null;
            this.CodePayIcon.DisabledBackColor = Color.White;
            this.CodePayIcon.DisabledBorderColor = Color.White;
            this.CodePayIcon.DisabledForeColor = Color.White;
            this.CodePayIcon.DisplayMember = null;
            this.CodePayIcon.FlatAppearance.BorderColor = Color.FromArgb(255, 192, 255);
            this.CodePayIcon.FlatStyle = FlatStyle.Flat;
            this.CodePayIcon.Font = new Font("宋体", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.CodePayIcon.GetItemContentHandler = null;
            this.CodePayIcon.IsFullBounds = true;
            this.CodePayIcon.IsIgnoreChecked = false;
            this.CodePayIcon.ItemBackColor = Color.White;
            this.CodePayIcon.ItemBorderColor = Color.Empty;
            this.CodePayIcon.ItemBoxBackColor = Color.Empty;
            this.CodePayIcon.ItemForeColor = Color.Black;
            this.CodePayIcon.Items = null;
            this.CodePayIcon.Location = new Point(419, 274);
            this.CodePayIcon.MouseOverBackColor = Color.White;
            this.CodePayIcon.MouseOverForeColor = SystemColors.ControlText;
            this.CodePayIcon.Name = "CodePayIcon";
            this.CodePayIcon.OffsetWidth = 0;
            this.CodePayIcon.ParentObject = null;
            this.CodePayIcon.Radius = 8;
            this.CodePayIcon.SelectedBackColor = Color.White;
            this.CodePayIcon.SelectedBorderColor = Color.Empty;
            this.CodePayIcon.SelectedBottomLineOffsetY = 0;
            this.CodePayIcon.SelectedBottomLineWidth = 3;
            this.CodePayIcon.SelectedFont = null;
            this.CodePayIcon.SelectedForeColor = Color.Black;
            this.CodePayIcon.SelectedStyle = SelectedStyle.None;
            this.CodePayIcon.Size = new Size(55, 30);
            this.CodePayIcon.TabIndex = 194;
            this.CodePayIcon.TextOffsetY = 0;
            this.CodePayIcon.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.CodePayIcon.UseVisualStyleBackColor = false;
            // 
            // ckClearDesk
            // 
            this.ckClearDesk.Align = HorizontalAlignment.Center;
            this.ckClearDesk.ArcAnchor = AnchorStyles.Top | AnchorStyles.Left;
            this.ckClearDesk.BackColor = Color.White;
            this.ckClearDesk.CheckBoxStyle = CheckBoxCustomStyle.Switch;
            this.ckClearDesk.Checked = true;
            this.ckClearDesk.CheckState = CheckState.Checked;
            this.ckClearDesk.ClickScaleX = 0;
            this.ckClearDesk.ClickScaleY = 0;
            this.ckClearDesk.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.ckClearDesk.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.ckClearDesk.CornerTip.ForeColor = Color.White;
            this.ckClearDesk.CornerTip.Height = 20;
            this.ckClearDesk.CornerTip.MinValue = 99;
            this.ckClearDesk.CornerTip.OffsetY = 0;
            this.ckClearDesk.CornerTip.OffseX = 0;
            this.ckClearDesk.CornerTip.Value = 0;
            this.ckClearDesk.CornerTip.Width = 25;
            this.ckClearDesk.Data = null;
            this.ckClearDesk.DisabledBackColor = Color.White;
            this.ckClearDesk.DisabledBorderColor = Color.White;
            this.ckClearDesk.DisabledForeColor = Color.White;
            this.ckClearDesk.DisplayMember = null;
            this.ckClearDesk.FlatAppearance.BorderColor = Color.FromArgb(255, 192, 255);
            this.ckClearDesk.FlatStyle = FlatStyle.Flat;
            this.ckClearDesk.Font = new Font("宋体", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ckClearDesk.GetItemContentHandler = null;
            this.ckClearDesk.IsFullBounds = true;
            this.ckClearDesk.IsIgnoreChecked = false;
            this.ckClearDesk.ItemBackColor = Color.White;
            this.ckClearDesk.ItemBorderColor = Color.Empty;
            this.ckClearDesk.ItemBoxBackColor = Color.Empty;
            this.ckClearDesk.ItemForeColor = Color.Black;
            this.ckClearDesk.Items = null;
            this.ckClearDesk.Location = new Point(419, 235);
            this.ckClearDesk.MouseOverBackColor = Color.White;
            this.ckClearDesk.MouseOverForeColor = SystemColors.ControlText;
            this.ckClearDesk.Name = "ckClearDesk";
            this.ckClearDesk.OffsetWidth = 0;
            this.ckClearDesk.ParentObject = null;
            this.ckClearDesk.Radius = 8;
            this.ckClearDesk.SelectedBackColor = Color.White;
            this.ckClearDesk.SelectedBorderColor = Color.Empty;
            this.ckClearDesk.SelectedBottomLineOffsetY = 0;
            this.ckClearDesk.SelectedBottomLineWidth = 3;
            this.ckClearDesk.SelectedFont = null;
            this.ckClearDesk.SelectedForeColor = Color.Black;
            this.ckClearDesk.SelectedStyle = SelectedStyle.None;
            this.ckClearDesk.Size = new Size(55, 30);
            this.ckClearDesk.TabIndex = 192;
            this.ckClearDesk.TextOffsetY = 0;
            this.ckClearDesk.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckClearDesk.UseVisualStyleBackColor = false;
            // 
            // swbtnCardNoTip
            // 
            this.swbtnCardNoTip.Align = HorizontalAlignment.Center;
            this.swbtnCardNoTip.ArcAnchor = AnchorStyles.Top | AnchorStyles.Left;
            this.swbtnCardNoTip.BackColor = Color.White;
            this.swbtnCardNoTip.CheckBoxStyle = CheckBoxCustomStyle.Switch;
            this.swbtnCardNoTip.ClickScaleX = 0;
            this.swbtnCardNoTip.ClickScaleY = 0;
            this.swbtnCardNoTip.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.swbtnCardNoTip.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.swbtnCardNoTip.CornerTip.ForeColor = Color.White;
            this.swbtnCardNoTip.CornerTip.Height = 20;
            this.swbtnCardNoTip.CornerTip.MinValue = 99;
            this.swbtnCardNoTip.CornerTip.OffsetY = 0;
            this.swbtnCardNoTip.CornerTip.OffseX = 0;
            this.swbtnCardNoTip.CornerTip.Value = 0;
            this.swbtnCardNoTip.CornerTip.Width = 25;
            this.swbtnCardNoTip.Data = null;
            this.swbtnCardNoTip.DisabledBackColor = Color.White;
            this.swbtnCardNoTip.DisabledBorderColor = Color.White;
            this.swbtnCardNoTip.DisabledForeColor = Color.White;
            this.swbtnCardNoTip.DisplayMember = null;
            this.swbtnCardNoTip.FlatAppearance.BorderColor = Color.FromArgb(255, 192, 255);
            this.swbtnCardNoTip.FlatStyle = FlatStyle.Flat;
            this.swbtnCardNoTip.Font = new Font("宋体", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.swbtnCardNoTip.GetItemContentHandler = null;
            this.swbtnCardNoTip.IsFullBounds = true;
            this.swbtnCardNoTip.IsIgnoreChecked = false;
            this.swbtnCardNoTip.ItemBackColor = Color.White;
            this.swbtnCardNoTip.ItemBorderColor = Color.Empty;
            this.swbtnCardNoTip.ItemBoxBackColor = Color.Empty;
            this.swbtnCardNoTip.ItemForeColor = Color.Black;
            this.swbtnCardNoTip.Items = null;
            this.swbtnCardNoTip.Location = new Point(227, 236);
            this.swbtnCardNoTip.MouseOverBackColor = Color.White;
            this.swbtnCardNoTip.MouseOverForeColor = SystemColors.ControlText;
            this.swbtnCardNoTip.Name = "swbtnCardNoTip";
            this.swbtnCardNoTip.OffsetWidth = 0;
            this.swbtnCardNoTip.ParentObject = null;
            this.swbtnCardNoTip.Radius = 8;
            this.swbtnCardNoTip.SelectedBackColor = Color.White;
            this.swbtnCardNoTip.SelectedBorderColor = Color.Empty;
            this.swbtnCardNoTip.SelectedBottomLineOffsetY = 0;
            this.swbtnCardNoTip.SelectedBottomLineWidth = 3;
            this.swbtnCardNoTip.SelectedFont = null;
            this.swbtnCardNoTip.SelectedForeColor = Color.Black;
            this.swbtnCardNoTip.SelectedStyle = SelectedStyle.None;
            this.swbtnCardNoTip.Size = new Size(55, 30);
            this.swbtnCardNoTip.TabIndex = 191;
            this.swbtnCardNoTip.TextOffsetY = 0;
            this.swbtnCardNoTip.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.swbtnCardNoTip.UseVisualStyleBackColor = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label17.ForeColor = Color.DarkRed;
            this.label17.Location = new Point(55, 438);
            this.label17.Name = "label17";
            this.label17.Size = new Size(265, 12);
            this.label17.TabIndex = 186;
            this.label17.Text = "点菜菜品选择推荐后用户可以自己调节大小！";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("宋体", 10F);
            this.label19.ForeColor = SystemColors.HotTrack;
            this.label19.Location = new Point(102, 418);
            this.label19.Name = "label19";
            this.label19.Size = new Size(42, 14);
            this.label19.TabIndex = 157;
            this.label19.Text = "推荐:";
            // 
            // rb4
            // 
            this.rb4.AutoSize = true;
            this.rb4.Font = new Font("宋体", 10F);
            this.rb4.Location = new Point(448, 418);
            this.rb4.Name = "rb4";
            this.rb4.Size = new Size(53, 18);
            this.rb4.TabIndex = 185;
            this.rb4.Text = "其它";
            this.rb4.UseVisualStyleBackColor = true;
            this.rb4.Click += new System.EventHandler(this.rbClick);
            // 
            // rb3
            // 
            this.rb3.AutoSize = true;
            this.rb3.Font = new Font("宋体", 10F);
            this.rb3.Location = new Point(353, 417);
            this.rb3.Name = "rb3";
            this.rb3.Size = new Size(81, 18);
            this.rb3.TabIndex = 184;
            this.rb3.Text = "1440*990";
            this.rb3.UseVisualStyleBackColor = true;
            this.rb3.Click += new System.EventHandler(this.rbClick);
            // 
            // rb2
            // 
            this.rb2.AutoSize = true;
            this.rb2.Font = new Font("宋体", 10F);
            this.rb2.Location = new Point(253, 418);
            this.rb2.Name = "rb2";
            this.rb2.Size = new Size(81, 18);
            this.rb2.TabIndex = 183;
            this.rb2.Text = "1366*768";
            this.rb2.UseVisualStyleBackColor = true;
            this.rb2.Click += new System.EventHandler(this.rbClick);
            // 
            // rb1
            // 
            this.rb1.AutoSize = true;
            this.rb1.Font = new Font("宋体", 10F);
            this.rb1.Location = new Point(145, 417);
            this.rb1.Name = "rb1";
            this.rb1.Size = new Size(81, 18);
            this.rb1.TabIndex = 182;
            this.rb1.Text = "1024*768";
            this.rb1.UseVisualStyleBackColor = true;
            this.rb1.Click += new System.EventHandler(this.rbClick);
            // 
            // rbdefault
            // 
            this.rbdefault.AutoSize = true;
            this.rbdefault.Checked = true;
            this.rbdefault.Font = new Font("宋体", 10F);
            this.rbdefault.Location = new Point(50, 416);
            this.rbdefault.Name = "rbdefault";
            this.rbdefault.Size = new Size(53, 18);
            this.rbdefault.TabIndex = 181;
            this.rbdefault.TabStop = true;
            this.rbdefault.Text = "默认";
            this.rbdefault.UseVisualStyleBackColor = true;
            this.rbdefault.Click += new System.EventHandler(this.rbClick);
            // 
            // dishHeight
            // 
            this.dishHeight.Font = new Font("微软雅黑", 11F);
            this.dishHeight.Location = new Point(254, 382);
            this.dishHeight.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.dishHeight.Minimum = new decimal(new int[] { 40, 0, 0, 0 });
            this.dishHeight.Name = "dishHeight";
            this.dishHeight.Size = new Size(65, 27);
            this.dishHeight.TabIndex = 176;
            this.dishHeight.Value = new decimal(new int[] { 120, 0, 0, 0 });
            // 
            // dishFont
            // 
            this.dishFont.Font = new Font("微软雅黑", 11F);
            this.dishFont.Location = new Point(404, 382);
            this.dishFont.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.dishFont.Name = "dishFont";
            this.dishFont.Size = new Size(65, 27);
            this.dishFont.TabIndex = 178;
            this.dishFont.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("宋体", 12F);
            this.label16.Location = new Point(326, 389);
            this.label16.Name = "label16";
            this.label16.Size = new Size(80, 16);
            this.label16.TabIndex = 177;
            this.label16.Text = "字体大小:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("宋体", 12F);
            this.label15.Location = new Point(223, 387);
            this.label15.Name = "label15";
            this.label15.Size = new Size(32, 16);
            this.label15.TabIndex = 157;
            this.label15.Text = "高:";
            // 
            // dishWidth
            // 
            this.dishWidth.Font = new Font("微软雅黑", 11F);
            this.dishWidth.Location = new Point(153, 382);
            this.dishWidth.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.dishWidth.Minimum = new decimal(new int[] { 40, 0, 0, 0 });
            this.dishWidth.Name = "dishWidth";
            this.dishWidth.Size = new Size(65, 27);
            this.dishWidth.TabIndex = 175;
            this.dishWidth.Value = new decimal(new int[] { 120, 0, 0, 0 });
            // 
            // CodePaylabel
            // 
            this.CodePaylabel.AutoSize = true;
            this.CodePaylabel.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.CodePaylabel.Location = new Point(298, 279);
            this.CodePaylabel.Name = "CodePaylabel";
            this.CodePaylabel.Size = new Size(120, 16);
            this.CodePaylabel.TabIndex = 172;
            this.CodePaylabel.Text = "开启三码合一：";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("宋体", 12F);
            this.label14.Location = new Point(23, 387);
            this.label14.Name = "label14";
            this.label14.Size = new Size(136, 16);
            this.label14.TabIndex = 174;
            this.label14.Text = "点菜界面菜品宽：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new Point(72, 281);
            this.label9.Name = "label9";
            this.label9.Size = new Size(152, 16);
            this.label9.TabIndex = 169;
            this.label9.Text = "点餐菜品标点显示：";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tabControl1.Location = new Point(72, 32);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(400, 200);
            this.tabControl1.TabIndex = 168;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = Color.White;
            this.tabPage1.BorderStyle = BorderStyle.Fixed3D;
            this.tabPage1.Controls.Add(this.自动牌号);
            this.tabPage1.Location = new Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(392, 170);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "自动牌号";
            this.tabPage1.ToolTipText = "自动牌号";
            // 
            // 自动牌号
            // 
            this.自动牌号.Controls.Add(this.swbtnAutoCardNo);
            this.自动牌号.Controls.Add(this.nudMaxCardNo);
            this.自动牌号.Controls.Add(this.nudMinCardNo);
            this.自动牌号.Controls.Add(this.dtpAutoCardResetTime);
            this.自动牌号.Controls.Add(this.label4);
            this.自动牌号.Controls.Add(this.label3);
            this.自动牌号.Controls.Add(this.label2);
            this.自动牌号.Dock = DockStyle.Fill;
            this.自动牌号.Font = new Font("宋体", 12F);
            this.自动牌号.Location = new Point(3, 3);
            this.自动牌号.Name = "自动牌号";
            this.自动牌号.Size = new Size(382, 160);
            this.自动牌号.TabIndex = 0;
            this.自动牌号.TabStop = false;
            this.自动牌号.Text = "自动牌号";
            // 
            // swbtnAutoCardNo
            // 
            this.swbtnAutoCardNo.Align = HorizontalAlignment.Center;
            this.swbtnAutoCardNo.ArcAnchor = AnchorStyles.Top | AnchorStyles.Left;
            this.swbtnAutoCardNo.BackColor = Color.White;
            this.swbtnAutoCardNo.CheckBoxStyle = CheckBoxCustomStyle.Switch;
            this.swbtnAutoCardNo.ClickScaleX = 0;
            this.swbtnAutoCardNo.ClickScaleY = 0;
            this.swbtnAutoCardNo.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.swbtnAutoCardNo.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.swbtnAutoCardNo.CornerTip.ForeColor = Color.White;
            this.swbtnAutoCardNo.CornerTip.Height = 20;
            this.swbtnAutoCardNo.CornerTip.MinValue = 99;
            this.swbtnAutoCardNo.CornerTip.OffsetY = 0;
            this.swbtnAutoCardNo.CornerTip.OffseX = 0;
            this.swbtnAutoCardNo.CornerTip.Value = 0;
            this.swbtnAutoCardNo.CornerTip.Width = 25;
            this.swbtnAutoCardNo.Data = null;
            this.swbtnAutoCardNo.DisabledBackColor = Color.White;
            this.swbtnAutoCardNo.DisabledBorderColor = Color.White;
            this.swbtnAutoCardNo.DisabledForeColor = Color.White;
            this.swbtnAutoCardNo.DisplayMember = null;
            this.swbtnAutoCardNo.FlatAppearance.BorderColor = Color.FromArgb(255, 192, 255);
            this.swbtnAutoCardNo.FlatStyle = FlatStyle.Flat;
            this.swbtnAutoCardNo.Font = new Font("宋体", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.swbtnAutoCardNo.GetItemContentHandler = null;
            this.swbtnAutoCardNo.IsFullBounds = true;
            this.swbtnAutoCardNo.IsIgnoreChecked = false;
            this.swbtnAutoCardNo.ItemBackColor = Color.White;
            this.swbtnAutoCardNo.ItemBorderColor = Color.Empty;
            this.swbtnAutoCardNo.ItemBoxBackColor = Color.Empty;
            this.swbtnAutoCardNo.ItemForeColor = Color.Black;
            this.swbtnAutoCardNo.Items = null;
            this.swbtnAutoCardNo.Location = new Point(275, 28);
            this.swbtnAutoCardNo.MouseOverBackColor = Color.White;
            this.swbtnAutoCardNo.MouseOverForeColor = SystemColors.ControlText;
            this.swbtnAutoCardNo.Name = "swbtnAutoCardNo";
            this.swbtnAutoCardNo.OffsetWidth = 0;
            this.swbtnAutoCardNo.ParentObject = null;
            this.swbtnAutoCardNo.Radius = 8;
            this.swbtnAutoCardNo.SelectedBackColor = Color.White;
            this.swbtnAutoCardNo.SelectedBorderColor = Color.Empty;
            this.swbtnAutoCardNo.SelectedBottomLineOffsetY = 0;
            this.swbtnAutoCardNo.SelectedBottomLineWidth = 3;
            this.swbtnAutoCardNo.SelectedFont = null;
            this.swbtnAutoCardNo.SelectedForeColor = Color.Black;
            this.swbtnAutoCardNo.SelectedStyle = SelectedStyle.None;
            this.swbtnAutoCardNo.Size = new Size(55, 30);
            this.swbtnAutoCardNo.TabIndex = 196;
            this.swbtnAutoCardNo.TextOffsetY = 0;
            this.swbtnAutoCardNo.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.swbtnAutoCardNo.UseVisualStyleBackColor = false;
            // 
            // nudMaxCardNo
            // 
            this.nudMaxCardNo.Font = new Font("微软雅黑", 10F);
            this.nudMaxCardNo.Location = new Point(254, 70);
            this.nudMaxCardNo.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudMaxCardNo.Name = "nudMaxCardNo";
            this.nudMaxCardNo.Size = new Size(86, 25);
            this.nudMaxCardNo.TabIndex = 156;
            this.nudMaxCardNo.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudMaxCardNo.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.nudMaxCardNo.KeyUp += new KeyEventHandler(this.ValueChanged);
            this.nudMaxCardNo.Leave += new System.EventHandler(this.LeaveControl);
            // 
            // nudMinCardNo
            // 
            this.nudMinCardNo.Font = new Font("微软雅黑", 10F);
            this.nudMinCardNo.Location = new Point(140, 70);
            this.nudMinCardNo.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudMinCardNo.Name = "nudMinCardNo";
            this.nudMinCardNo.Size = new Size(86, 25);
            this.nudMinCardNo.TabIndex = 155;
            this.nudMinCardNo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMinCardNo.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.nudMinCardNo.KeyUp += new KeyEventHandler(this.ValueChanged);
            this.nudMinCardNo.Leave += new System.EventHandler(this.LeaveControl);
            // 
            // dtpAutoCardResetTime
            // 
            this.dtpAutoCardResetTime.Format = DateTimePickerFormat.Time;
            this.dtpAutoCardResetTime.Location = new Point(140, 115);
            this.dtpAutoCardResetTime.Name = "dtpAutoCardResetTime";
            this.dtpAutoCardResetTime.ShowUpDown = true;
            this.dtpAutoCardResetTime.Size = new Size(200, 26);
            this.dtpAutoCardResetTime.TabIndex = 154;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(53, 118);
            this.label4.Name = "label4";
            this.label4.Size = new Size(80, 16);
            this.label4.TabIndex = 33;
            this.label4.Text = "重置时间:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(54, 74);
            this.label3.Name = "label3";
            this.label3.Size = new Size(80, 16);
            this.label3.TabIndex = 32;
            this.label3.Text = "牌号范围:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(232, 74);
            this.label2.Name = "label2";
            this.label2.Size = new Size(16, 16);
            this.label2.TabIndex = 31;
            this.label2.Text = "-";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = Color.White;
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(392, 170);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "结算自动关闭窗口";
            this.tabPage2.ToolTipText = "结算自动关闭窗口";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.swbtnClosePay);
            this.groupBox1.Controls.Add(this.nudClosePayTime);
            this.groupBox1.Controls.Add(this.label68);
            this.groupBox1.Controls.Add(this.label67);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Font = new Font("宋体", 12F);
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(386, 164);
            this.groupBox1.TabIndex = 152;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "结算后自动关闭窗口";
            // 
            // swbtnClosePay
            // 
            this.swbtnClosePay.Align = HorizontalAlignment.Center;
            this.swbtnClosePay.ArcAnchor = AnchorStyles.Top | AnchorStyles.Left;
            this.swbtnClosePay.BackColor = Color.White;
            this.swbtnClosePay.CheckBoxStyle = CheckBoxCustomStyle.Switch;
            this.swbtnClosePay.ClickScaleX = 0;
            this.swbtnClosePay.ClickScaleY = 0;
            this.swbtnClosePay.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.swbtnClosePay.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.swbtnClosePay.CornerTip.ForeColor = Color.White;
            this.swbtnClosePay.CornerTip.Height = 20;
            this.swbtnClosePay.CornerTip.MinValue = 99;
            this.swbtnClosePay.CornerTip.OffsetY = 0;
            this.swbtnClosePay.CornerTip.OffseX = 0;
            this.swbtnClosePay.CornerTip.Value = 0;
            this.swbtnClosePay.CornerTip.Width = 25;
            this.swbtnClosePay.Data = null;
            this.swbtnClosePay.DisabledBackColor = Color.White;
            this.swbtnClosePay.DisabledBorderColor = Color.White;
            this.swbtnClosePay.DisabledForeColor = Color.White;
            this.swbtnClosePay.DisplayMember = null;
            this.swbtnClosePay.FlatAppearance.BorderColor = Color.FromArgb(255, 192, 255);
            this.swbtnClosePay.FlatStyle = FlatStyle.Flat;
            this.swbtnClosePay.Font = new Font("宋体", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.swbtnClosePay.GetItemContentHandler = null;
            this.swbtnClosePay.IsFullBounds = true;
            this.swbtnClosePay.IsIgnoreChecked = false;
            this.swbtnClosePay.ItemBackColor = Color.White;
            this.swbtnClosePay.ItemBorderColor = Color.Empty;
            this.swbtnClosePay.ItemBoxBackColor = Color.Empty;
            this.swbtnClosePay.ItemForeColor = Color.Black;
            this.swbtnClosePay.Items = null;
            this.swbtnClosePay.Location = new Point(263, 45);
            this.swbtnClosePay.MouseOverBackColor = Color.White;
            this.swbtnClosePay.MouseOverForeColor = SystemColors.ControlText;
            this.swbtnClosePay.Name = "swbtnClosePay";
            this.swbtnClosePay.OffsetWidth = 0;
            this.swbtnClosePay.ParentObject = null;
            this.swbtnClosePay.Radius = 8;
            this.swbtnClosePay.SelectedBackColor = Color.White;
            this.swbtnClosePay.SelectedBorderColor = Color.Empty;
            this.swbtnClosePay.SelectedBottomLineOffsetY = 0;
            this.swbtnClosePay.SelectedBottomLineWidth = 3;
            this.swbtnClosePay.SelectedFont = null;
            this.swbtnClosePay.SelectedForeColor = Color.Black;
            this.swbtnClosePay.SelectedStyle = SelectedStyle.None;
            this.swbtnClosePay.Size = new Size(55, 30);
            this.swbtnClosePay.TabIndex = 197;
            this.swbtnClosePay.TextOffsetY = 0;
            this.swbtnClosePay.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.swbtnClosePay.UseVisualStyleBackColor = false;
            // 
            // nudClosePayTime
            // 
            this.nudClosePayTime.Font = new Font("微软雅黑", 10F);
            this.nudClosePayTime.Location = new Point(155, 85);
            this.nudClosePayTime.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudClosePayTime.Name = "nudClosePayTime";
            this.nudClosePayTime.Size = new Size(174, 25);
            this.nudClosePayTime.TabIndex = 156;
            this.nudClosePayTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Font = new Font("宋体", 9F);
            this.label68.ForeColor = SystemColors.ButtonShadow;
            this.label68.Location = new Point(216, 114);
            this.label68.Name = "label68";
            this.label68.Size = new Size(113, 12);
            this.label68.TabIndex = 50;
            this.label68.Text = "（秒）范围（0~10）";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new Point(61, 88);
            this.label67.Name = "label67";
            this.label67.Size = new Size(88, 16);
            this.label67.TabIndex = 48;
            this.label67.Text = "停留时间：";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = Color.White;
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Location = new Point(4, 26);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(392, 170);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "确认订单提示";
            this.tabPage3.ToolTipText = "确认订单提示";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ckShowScan);
            this.groupBox2.Controls.Add(this.nudShowScanTime);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Font = new Font("宋体", 12F);
            this.groupBox2.Location = new Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(386, 164);
            this.groupBox2.TabIndex = 167;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "服务员确认扫码点餐订单提示";
            // 
            // ckShowScan
            // 
            this.ckShowScan.Align = HorizontalAlignment.Center;
            this.ckShowScan.ArcAnchor = AnchorStyles.Top | AnchorStyles.Left;
            this.ckShowScan.BackColor = Color.White;
            this.ckShowScan.CheckBoxStyle = CheckBoxCustomStyle.Switch;
            this.ckShowScan.Checked = true;
            this.ckShowScan.CheckState = CheckState.Checked;
            this.ckShowScan.ClickScaleX = 0;
            this.ckShowScan.ClickScaleY = 0;
            this.ckShowScan.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.ckShowScan.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.ckShowScan.CornerTip.ForeColor = Color.White;
            this.ckShowScan.CornerTip.Height = 20;
            this.ckShowScan.CornerTip.MinValue = 99;
            this.ckShowScan.CornerTip.OffsetY = 0;
            this.ckShowScan.CornerTip.OffseX = 0;
            this.ckShowScan.CornerTip.Value = 0;
            this.ckShowScan.CornerTip.Width = 25;
            this.ckShowScan.Data = null;
            this.ckShowScan.DisabledBackColor = Color.White;
            this.ckShowScan.DisabledBorderColor = Color.White;
            this.ckShowScan.DisabledForeColor = Color.White;
            this.ckShowScan.DisplayMember = null;
            this.ckShowScan.FlatAppearance.BorderColor = Color.FromArgb(255, 192, 255);
            this.ckShowScan.FlatStyle = FlatStyle.Flat;
            this.ckShowScan.Font = new Font("宋体", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ckShowScan.GetItemContentHandler = null;
            this.ckShowScan.IsFullBounds = true;
            this.ckShowScan.IsIgnoreChecked = false;
            this.ckShowScan.ItemBackColor = Color.White;
            this.ckShowScan.ItemBorderColor = Color.Empty;
            this.ckShowScan.ItemBoxBackColor = Color.Empty;
            this.ckShowScan.ItemForeColor = Color.Black;
            this.ckShowScan.Items = null;
            this.ckShowScan.Location = new Point(263, 50);
            this.ckShowScan.MouseOverBackColor = Color.White;
            this.ckShowScan.MouseOverForeColor = SystemColors.ControlText;
            this.ckShowScan.Name = "ckShowScan";
            this.ckShowScan.OffsetWidth = 0;
            this.ckShowScan.ParentObject = null;
            this.ckShowScan.Radius = 8;
            this.ckShowScan.SelectedBackColor = Color.White;
            this.ckShowScan.SelectedBorderColor = Color.Empty;
            this.ckShowScan.SelectedBottomLineOffsetY = 0;
            this.ckShowScan.SelectedBottomLineWidth = 3;
            this.ckShowScan.SelectedFont = null;
            this.ckShowScan.SelectedForeColor = Color.Black;
            this.ckShowScan.SelectedStyle = SelectedStyle.None;
            this.ckShowScan.Size = new Size(55, 30);
            this.ckShowScan.TabIndex = 193;
            this.ckShowScan.TextOffsetY = 0;
            this.ckShowScan.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckShowScan.UseVisualStyleBackColor = false;
            // 
            // nudShowScanTime
            // 
            this.nudShowScanTime.Font = new Font("微软雅黑", 10F);
            this.nudShowScanTime.Location = new Point(155, 86);
            this.nudShowScanTime.Name = "nudShowScanTime";
            this.nudShowScanTime.Size = new Size(174, 25);
            this.nudShowScanTime.TabIndex = 156;
            this.nudShowScanTime.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("宋体", 9F);
            this.label7.ForeColor = SystemColors.ButtonShadow;
            this.label7.Location = new Point(216, 115);
            this.label7.Name = "label7";
            this.label7.Size = new Size(119, 12);
            this.label7.TabIndex = 50;
            this.label7.Text = "（秒）范围（0~100）";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(61, 89);
            this.label8.Name = "label8";
            this.label8.Size = new Size(88, 16);
            this.label8.TabIndex = 48;
            this.label8.Text = "停留时间：";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = Color.White;
            this.tabPage4.Controls.Add(this.groupBox4);
            this.tabPage4.Location = new Point(4, 26);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(392, 170);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "其他";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.swlock);
            this.groupBox4.Controls.Add(this.checkIconDateBillNo);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.btn_cleanLock);
            this.groupBox4.Controls.Add(this.lbllock);
            this.groupBox4.Controls.Add(this.DateBiilnumeric1);
            this.groupBox4.Controls.Add(this.DateBiilnumeric2);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Dock = DockStyle.Fill;
            this.groupBox4.Font = new Font("宋体", 12F);
            this.groupBox4.Location = new Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(386, 164);
            this.groupBox4.TabIndex = 152;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "其他";
            // 
            // swlock
            // 
            this.swlock.Align = HorizontalAlignment.Center;
            this.swlock.ArcAnchor = AnchorStyles.Top | AnchorStyles.Left;
            this.swlock.BackColor = Color.White;
            this.swlock.CheckBoxStyle = CheckBoxCustomStyle.Switch;
            this.swlock.Checked = true;
            this.swlock.CheckState = CheckState.Checked;
            this.swlock.ClickScaleX = 0;
            this.swlock.ClickScaleY = 0;
            this.swlock.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.swlock.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.swlock.CornerTip.ForeColor = Color.White;
            this.swlock.CornerTip.Height = 20;
            this.swlock.CornerTip.MinValue = 99;
            this.swlock.CornerTip.OffsetY = 0;
            this.swlock.CornerTip.OffseX = 0;
            this.swlock.CornerTip.Value = 0;
            this.swlock.CornerTip.Width = 25;
            this.swlock.Data = null;
            this.swlock.DisabledBackColor = Color.White;
            this.swlock.DisabledBorderColor = Color.White;
            this.swlock.DisabledForeColor = Color.White;
            this.swlock.DisplayMember = null;
            this.swlock.FlatAppearance.BorderColor = Color.FromArgb(255, 192, 255);
            this.swlock.FlatStyle = FlatStyle.Flat;
            this.swlock.Font = new Font("宋体", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.swlock.GetItemContentHandler = null;
            this.swlock.IsFullBounds = true;
            this.swlock.IsIgnoreChecked = false;
            this.swlock.ItemBackColor = Color.White;
            this.swlock.ItemBorderColor = Color.Empty;
            this.swlock.ItemBoxBackColor = Color.Empty;
            this.swlock.ItemForeColor = Color.Black;
            this.swlock.Items = null;
            this.swlock.Location = new Point(259, 126);
            this.swlock.MouseOverBackColor = Color.White;
            this.swlock.MouseOverForeColor = SystemColors.ControlText;
            this.swlock.Name = "swlock";
            this.swlock.OffsetWidth = 0;
            this.swlock.ParentObject = null;
            this.swlock.Radius = 8;
            this.swlock.SelectedBackColor = Color.White;
            this.swlock.SelectedBorderColor = Color.Empty;
            this.swlock.SelectedBottomLineOffsetY = 0;
            this.swlock.SelectedBottomLineWidth = 3;
            this.swlock.SelectedFont = null;
            this.swlock.SelectedForeColor = Color.Black;
            this.swlock.SelectedStyle = SelectedStyle.None;
            this.swlock.Size = new Size(55, 30);
            this.swlock.TabIndex = 198;
            this.swlock.TextOffsetY = 0;
            this.swlock.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.swlock.UseVisualStyleBackColor = false;
            // 
            // checkIconDateBillNo
            // 
            this.checkIconDateBillNo.Align = HorizontalAlignment.Center;
            this.checkIconDateBillNo.ArcAnchor = AnchorStyles.Top | AnchorStyles.Left;
            this.checkIconDateBillNo.BackColor = Color.White;
            this.checkIconDateBillNo.CheckBoxStyle = CheckBoxCustomStyle.Switch;
            this.checkIconDateBillNo.ClickScaleX = 0;
            this.checkIconDateBillNo.ClickScaleY = 0;
            this.checkIconDateBillNo.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.checkIconDateBillNo.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.checkIconDateBillNo.CornerTip.ForeColor = Color.White;
            this.checkIconDateBillNo.CornerTip.Height = 20;
            this.checkIconDateBillNo.CornerTip.MinValue = 99;
            this.checkIconDateBillNo.CornerTip.OffsetY = 0;
            this.checkIconDateBillNo.CornerTip.OffseX = 0;
            this.checkIconDateBillNo.CornerTip.Value = 0;
            this.checkIconDateBillNo.CornerTip.Width = 25;
            this.checkIconDateBillNo.Data = null;
            this.checkIconDateBillNo.DisabledBackColor = Color.White;
            this.checkIconDateBillNo.DisabledBorderColor = Color.White;
            this.checkIconDateBillNo.DisabledForeColor = Color.White;
            this.checkIconDateBillNo.DisplayMember = null;
            this.checkIconDateBillNo.FlatAppearance.BorderColor = Color.FromArgb(255, 192, 255);
            this.checkIconDateBillNo.FlatStyle = FlatStyle.Flat;
            this.checkIconDateBillNo.Font = new Font("宋体", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.checkIconDateBillNo.GetItemContentHandler = null;
            this.checkIconDateBillNo.IsFullBounds = true;
            this.checkIconDateBillNo.IsIgnoreChecked = false;
            this.checkIconDateBillNo.ItemBackColor = Color.White;
            this.checkIconDateBillNo.ItemBorderColor = Color.Empty;
            this.checkIconDateBillNo.ItemBoxBackColor = Color.Empty;
            this.checkIconDateBillNo.ItemForeColor = Color.Black;
            this.checkIconDateBillNo.Items = null;
            this.checkIconDateBillNo.Location = new Point(263, 49);
            this.checkIconDateBillNo.MouseOverBackColor = Color.White;
            this.checkIconDateBillNo.MouseOverForeColor = SystemColors.ControlText;
            this.checkIconDateBillNo.Name = "checkIconDateBillNo";
            this.checkIconDateBillNo.OffsetWidth = 0;
            this.checkIconDateBillNo.ParentObject = null;
            this.checkIconDateBillNo.Radius = 8;
            this.checkIconDateBillNo.SelectedBackColor = Color.White;
            this.checkIconDateBillNo.SelectedBorderColor = Color.Empty;
            this.checkIconDateBillNo.SelectedBottomLineOffsetY = 0;
            this.checkIconDateBillNo.SelectedBottomLineWidth = 3;
            this.checkIconDateBillNo.SelectedFont = null;
            this.checkIconDateBillNo.SelectedForeColor = Color.Black;
            this.checkIconDateBillNo.SelectedStyle = SelectedStyle.None;
            this.checkIconDateBillNo.Size = new Size(55, 30);
            this.checkIconDateBillNo.TabIndex = 195;
            this.checkIconDateBillNo.TextOffsetY = 0;
            this.checkIconDateBillNo.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.checkIconDateBillNo.UseVisualStyleBackColor = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(234, 93);
            this.label13.Name = "label13";
            this.label13.Size = new Size(16, 16);
            this.label13.TabIndex = 180;
            this.label13.Text = "-";
            // 
            // btn_cleanLock
            // 
            this.btn_cleanLock.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_cleanLock.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btn_cleanLock.BackColor = Color.FromArgb(255, 195, 0);
            this.btn_cleanLock.BorderColor = Color.FromArgb(255, 195, 0);
            this.btn_cleanLock.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btn_cleanLock.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btn_cleanLock.CornerTip.ForeColor = Color.White;
            this.btn_cleanLock.CornerTip.Height = 20;
            this.btn_cleanLock.CornerTip.MinValue = 99;
            this.btn_cleanLock.CornerTip.OffsetY = 0;
            this.btn_cleanLock.CornerTip.OffseX = 0;
            this.btn_cleanLock.CornerTip.Value = 0;
            this.btn_cleanLock.CornerTip.Width = 25;
            this.btn_cleanLock.Cursor = Cursors.Hand;
            this.btn_cleanLock.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btn_cleanLock.DisabledBorderColor = Color.Silver;
            this.btn_cleanLock.DisableForeColor = SystemColors.GrayText;
            this.btn_cleanLock.FaltStyle = FlatStyle.Flat;
            this.btn_cleanLock.FlatStyle = FlatStyle.Flat;
            this.btn_cleanLock.FocusBackColor = Color.FromArgb(255, 195, 0);
            this.btn_cleanLock.FocusBorderColor = Color.FromArgb(255, 195, 0);
            this.btn_cleanLock.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btn_cleanLock.Font = new Font("微软雅黑", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btn_cleanLock.ForeColor = Color.FromArgb(40, 40, 40);
            this.btn_cleanLock.IgnoreFocused = false;
            this.btn_cleanLock.IgnoreMouseOver = true;
            this.btn_cleanLock.IgnoreMouseOverOffset = false;
            this.btn_cleanLock.Image = null;
            this.btn_cleanLock.ImageGrayLevelWhenDisable = 60;
            this.btn_cleanLock.ImageOffsetX = 0;
            this.btn_cleanLock.ImageOffsetY = 0;
            this.btn_cleanLock.IsAloneLayoutImage = false;
            this.btn_cleanLock.IsCallMouseDownWhenEnter = true;
            this.btn_cleanLock.IsHideVriticalBorder = false;
            this.btn_cleanLock.IsIgnoreBrushBorder = false;
            this.btn_cleanLock.IsIgnoreEnter = false;
            this.btn_cleanLock.IsProcessImageWhenDisable = true;
            this.btn_cleanLock.IsProcessTransparentBackground = true;
            this.btn_cleanLock.IsShowTip = false;
            this.btn_cleanLock.Location = new Point(107, 129);
            this.btn_cleanLock.Margin = new Padding(5);
            this.btn_cleanLock.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            this.btn_cleanLock.MouseOverBorderColor = Color.FromArgb(255, 195, 0);
            this.btn_cleanLock.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btn_cleanLock.Name = "btn_cleanLock";
            this.btn_cleanLock.Radius = 8;
            this.btn_cleanLock.Size = new Size(120, 20);
            this.btn_cleanLock.TabIndex = 179;
            this.btn_cleanLock.Text = "解除所有桌位锁";
            this.btn_cleanLock.TextOffsetX = 0;
            this.btn_cleanLock.TextOffsetY = 0;
            this.btn_cleanLock.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btn_cleanLock.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btn_cleanLock.Tip.Count = 0;
            this.btn_cleanLock.Tip.Font = new Font("微软雅黑", 9F);
            this.btn_cleanLock.Tip.ForeColor = Color.White;
            this.btn_cleanLock.Tip.OffsetY = 0;
            this.btn_cleanLock.Tip.OffseX = 0;
            this.btn_cleanLock.Tip.Radius = 8;
            this.btn_cleanLock.UseVisualStyleBackColor = false;
            this.btn_cleanLock.Click += new System.EventHandler(this.btnBack_click);
            // 
            // lbllock
            // 
            this.lbllock.AutoSize = true;
            this.lbllock.Location = new Point(41, 131);
            this.lbllock.Name = "lbllock";
            this.lbllock.Size = new Size(72, 16);
            this.lbllock.TabIndex = 177;
            this.lbllock.Text = "桌位锁：";
            // 
            // DateBiilnumeric1
            // 
            this.DateBiilnumeric1.Font = new Font("微软雅黑", 10F);
            this.DateBiilnumeric1.Location = new Point(256, 89);
            this.DateBiilnumeric1.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.DateBiilnumeric1.Name = "DateBiilnumeric1";
            this.DateBiilnumeric1.Size = new Size(86, 25);
            this.DateBiilnumeric1.TabIndex = 176;
            this.DateBiilnumeric1.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // DateBiilnumeric2
            // 
            this.DateBiilnumeric2.Font = new Font("微软雅黑", 10F);
            this.DateBiilnumeric2.Location = new Point(142, 89);
            this.DateBiilnumeric2.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.DateBiilnumeric2.Name = "DateBiilnumeric2";
            this.DateBiilnumeric2.Size = new Size(86, 25);
            this.DateBiilnumeric2.TabIndex = 175;
            this.DateBiilnumeric2.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(42, 93);
            this.label11.Name = "label11";
            this.label11.Size = new Size(96, 16);
            this.label11.TabIndex = 174;
            this.label11.Text = "随机数范围:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new Point(42, 57);
            this.label10.Name = "label10";
            this.label10.Size = new Size(184, 16);
            this.label10.TabIndex = 171;
            this.label10.Text = "当天第一单号随机生成：";
            // 
            // clbQuickPay
            // 
            this.clbQuickPay.Align = HorizontalAlignment.Left;
            this.clbQuickPay.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.clbQuickPay.ArrangeMode = ArrangeMode.Horizontal;
            this.clbQuickPay.AutoSize = true;
            this.clbQuickPay.DataSource = null;
            this.clbQuickPay.DisabledMember = "";
            this.clbQuickPay.DisabledValue = null;
            this.clbQuickPay.DisplayMember = "PayModeName";
            this.clbQuickPay.GetItemContentHandler = null;
            this.clbQuickPay.GridParameter = null;
            this.clbQuickPay.IsAllowEmpty = false;
            this.clbQuickPay.IsCanMoveParent = false;
            this.clbQuickPay.IsFullBounds = true;
            this.clbQuickPay.IsIgnoreChecked = false;
            this.clbQuickPay.IsOnlySelectOne = false;
            this.clbQuickPay.IsProcessing = false;
            this.clbQuickPay.ItemArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.clbQuickPay.ItemBackColor = Color.Transparent;
            this.clbQuickPay.ItemBorderColor = Color.Transparent;
            this.clbQuickPay.ItemCheckBoxBackColorMember = null;
            this.clbQuickPay.ItemCursor = Cursors.Default;
            this.clbQuickPay.ItemForeColor = SystemColors.ControlText;
            this.clbQuickPay.ItemHeight = 50;
            this.clbQuickPay.ItemMargin = new Padding(1);
            this.clbQuickPay.ItemOffsetWidth = 0;
            this.clbQuickPay.ItemPadding = new Padding(0);
            this.clbQuickPay.ItemRadius = 0;
            this.clbQuickPay.ItemStyle = CheckBoxCustomStyle.Button;
            this.clbQuickPay.ItemWidth = 105;
            this.clbQuickPay.Location = new Point(57, 476);
            this.clbQuickPay.MouseOverBackColor = SystemColors.Control;
            this.clbQuickPay.MouseOverForeColor = SystemColors.ControlText;
            this.clbQuickPay.Name = "clbQuickPay";
            this.clbQuickPay.SelectedBackColor = SystemColors.Control;
            this.clbQuickPay.SelectedBorderColor = Color.Empty;
            this.clbQuickPay.SelectedBottomLineOffsetY = 0;
            this.clbQuickPay.SelectedBottomLineWidth = 3;
            this.clbQuickPay.SelectedFont = null;
            this.clbQuickPay.SelectedForeColor = SystemColors.ControlText;
            this.clbQuickPay.SelectedStyle = SelectedStyle.None;
            this.clbQuickPay.Size = new Size(450, 100);
            this.clbQuickPay.StatusFalseValue = null;
            this.clbQuickPay.StatusMember = null;
            this.clbQuickPay.StatusTrueValue = null;
            this.clbQuickPay.TabIndex = 164;
            this.clbQuickPay.TextOffsetY = 0;
            this.clbQuickPay.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.clbQuickPay.ValueMember = "PayModeCode";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new Point(54, 457);
            this.label5.Name = "label5";
            this.label5.Size = new Size(200, 16);
            this.label5.TabIndex = 159;
            this.label5.Text = "快捷支付(最多设置三个)：";
            // 
            // lblClearDeskTxt
            // 
            this.lblClearDeskTxt.AutoSize = true;
            this.lblClearDeskTxt.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblClearDeskTxt.Location = new Point(330, 241);
            this.lblClearDeskTxt.Name = "lblClearDeskTxt";
            this.lblClearDeskTxt.Size = new Size(88, 16);
            this.lblClearDeskTxt.TabIndex = 154;
            this.lblClearDeskTxt.Text = "自动清桌：";
            // 
            // lblCardNoTip
            // 
            this.lblCardNoTip.AutoSize = true;
            this.lblCardNoTip.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblCardNoTip.Location = new Point(41, 241);
            this.lblCardNoTip.Name = "lblCardNoTip";
            this.lblCardNoTip.Size = new Size(184, 16);
            this.lblCardNoTip.TabIndex = 154;
            this.lblCardNoTip.Text = "结账时无牌号提示输入：";
            // 
            // tp_lock
            // 
            this.tp_lock.Controls.Add(this.groupBox3);
            this.tp_lock.Location = new Point(4, 26);
            this.tp_lock.Name = "tp_lock";
            this.tp_lock.Size = new Size(392, 170);
            this.tp_lock.TabIndex = 3;
            this.tp_lock.Text = "锁";
            this.tp_lock.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = Color.White;
            this.groupBox3.Dock = DockStyle.Fill;
            this.groupBox3.Font = new Font("宋体", 12F);
            this.groupBox3.Location = new Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(392, 170);
            this.groupBox3.TabIndex = 168;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "锁";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(216, 102);
            this.label12.Name = "label12";
            this.label12.Size = new Size(16, 16);
            this.label12.TabIndex = 173;
            this.label12.Text = "-";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSave.BackColor = Color.FromArgb(255, 195, 0);
            this.btnSave.BorderColor = Color.FromArgb(255, 195, 0);
            this.btnSave.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnSave.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnSave.CornerTip.ForeColor = Color.White;
            this.btnSave.CornerTip.Height = 20;
            this.btnSave.CornerTip.MinValue = 99;
            this.btnSave.CornerTip.OffsetY = 0;
            this.btnSave.CornerTip.OffseX = 0;
            this.btnSave.CornerTip.Value = 0;
            this.btnSave.CornerTip.Width = 25;
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.DisabledBackColor = Color.FromArgb(210, 210, 210);
            this.btnSave.DisabledBorderColor = Color.Silver;
            this.btnSave.DisableForeColor = SystemColors.GrayText;
            this.btnSave.FaltStyle = FlatStyle.Flat;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.FocusBackColor = Color.FromArgb(255, 195, 0);
            this.btnSave.FocusBorderColor = Color.FromArgb(255, 195, 0);
            this.btnSave.FocusForeColor = Color.FromArgb(40, 40, 40);
            this.btnSave.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = Color.FromArgb(40, 40, 40);
            this.btnSave.IgnoreFocused = false;
            this.btnSave.IgnoreMouseOver = true;
            this.btnSave.IgnoreMouseOverOffset = false;
            this.btnSave.Image = null;
            this.btnSave.ImageGrayLevelWhenDisable = 60;
            this.btnSave.ImageOffsetX = 0;
            this.btnSave.ImageOffsetY = 0;
            this.btnSave.IsAloneLayoutImage = false;
            this.btnSave.IsCallMouseDownWhenEnter = true;
            this.btnSave.IsHideVriticalBorder = false;
            this.btnSave.IsIgnoreBrushBorder = false;
            this.btnSave.IsIgnoreEnter = false;
            this.btnSave.IsProcessImageWhenDisable = true;
            this.btnSave.IsProcessTransparentBackground = true;
            this.btnSave.IsShowTip = false;
            this.btnSave.Location = new Point(761, 650);
            this.btnSave.Margin = new Padding(5);
            this.btnSave.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            this.btnSave.MouseOverBorderColor = Color.FromArgb(255, 195, 0);
            this.btnSave.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            this.btnSave.Name = "btnSave";
            this.btnSave.Radius = 8;
            this.btnSave.Size = new Size(135, 46);
            this.btnSave.TabIndex = 154;
            this.btnSave.Text = "保  存";
            this.btnSave.TextOffsetX = 0;
            this.btnSave.TextOffsetY = 0;
            this.btnSave.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnSave.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnSave.Tip.Count = 0;
            this.btnSave.Tip.Font = new Font("微软雅黑", 9F);
            this.btnSave.Tip.ForeColor = Color.White;
            this.btnSave.Tip.OffsetY = 0;
            this.btnSave.Tip.OffseX = 0;
            this.btnSave.Tip.Radius = 8;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnBack_click);
            // 
            // rbtAll
            // 
            this.rbtAll.AutoSize = true;
            this.rbtAll.Font = new Font("宋体", 12F);
            this.rbtAll.Location = new Point(163, 5);
            this.rbtAll.Name = "rbtAll";
            this.rbtAll.Size = new Size(90, 20);
            this.rbtAll.TabIndex = 156;
            this.rbtAll.Text = "全部模式";
            this.rbtAll.UseVisualStyleBackColor = true;
            // 
            // FrmSet_Other
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(910, 710);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panel1);
            this.Location = new Point(0, 0);
            this.Name = "FrmSet_Other";
            this.Text = "FrmSet_Other";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dishHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dishFont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dishWidth)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.自动牌号.ResumeLayout(false);
            this.自动牌号.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxCardNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinCardNo)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudClosePayTime)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudShowScanTime)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DateBiilnumeric1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateBiilnumeric2)).EndInit();
            this.tp_lock.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private PanelEx panel1;
        private GroupBox 自动牌号;
        private Label label4;
        private Label label3;
        private Label label2;
        private GroupBox groupBox1;
        private Label label68;
        private Label label67;
        private NumericUpDown nudMaxCardNo;
        private NumericUpDown nudMinCardNo;
        private DateTimePicker dtpAutoCardResetTime;
        private NumericUpDown nudClosePayTime;
        private ButtonEx btnSave;
        private Label lblCardNoTip;
        private Label lblClearDeskTxt;
        private Label label1;
        private RadioButton rbtDesk;
        private RadioButton rbtFast;
        private Label label5;
        private CheckBoxListEx clbQuickPay;
        private GroupBox groupBox2;
        private NumericUpDown nudShowScanTime;
        private Label label7;
        private Label label8;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        internal TabControl tabControl1;
        private Label label9;
        private TabPage tabPage4;
        private GroupBox groupBox4;
        private NumericUpDown DateBiilnumeric1;
        private NumericUpDown DateBiilnumeric2;
        private Label label11;
        private Label label12;
        private Label label10;
        private TabPage tp_lock;
        private GroupBox groupBox3;
        private ButtonEx btn_cleanLock;
        private Label lbllock;
        private Label label13;
        private Label CodePaylabel;
        private NumericUpDown dishHeight;
        private NumericUpDown dishWidth;
        private Label label14;
        private Label label15;
        private Label label16;
        private NumericUpDown dishFont;
        private RadioButton rb1;
        private RadioButton rbdefault;
        private RadioButton rb2;
        private RadioButton rb3;
        private RadioButton rb4;
        private Label label19;
        private Label label17;
        private CheckBoxEx swbtnCardNoTip;
        private CheckBoxEx ckClearDesk;
        private CheckBoxEx CodePayIcon;
        private CheckBoxEx checkIconItem1;
        private CheckBoxEx swbtnAutoCardNo;
        private CheckBoxEx swbtnClosePay;
        private CheckBoxEx ckShowScan;
        private CheckBoxEx checkIconDateBillNo;
        private CheckBoxEx swbtnIsFullScreen;
        private Label lblIsFullScreen;
        private CheckBoxEx swlock;
        private Label label6;
        private CheckBoxEx selfregu;
        private Panel panel2;
        private RadioButton rbtAll;
    }
}
