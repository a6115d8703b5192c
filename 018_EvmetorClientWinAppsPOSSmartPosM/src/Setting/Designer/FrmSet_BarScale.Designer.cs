using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.BarScale;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System.Drawing;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    public class FrmSet_BarScale : FrmSetBase
    {
        #region 功能操作面板控件

        FrmSet_BarScale_Operation makeLabel;

        #endregion
        #region 高级设置界面

        // 高级设置
        public FrmSet_BarScale_Set setStyle;
        #endregion


        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.tabsBody = new System.Windows.Forms.Panel();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label78 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.plVailad = new System.Windows.Forms.Panel();
            this.lblValiad = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.plWeight = new System.Windows.Forms.Panel();
            this.cboWeight = new System.Windows.Forms.ComboBox();
            this.label76 = new System.Windows.Forms.Label();
            this.cboFreshAmt = new System.Windows.Forms.ComboBox();
            this.lblAmt = new System.Windows.Forms.Label();
            this.lblItemNo = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.lblFreshNo = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkWeightCode = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.txtFreshNo = new System.Windows.Forms.TextBox();
            this.label73 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label72 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlWork.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.panel3.SuspendLayout();
            this.plVailad.SuspendLayout();
            this.plWeight.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSave.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSave.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSave.CornerTip.Height = 20;
            this.btnSave.CornerTip.MinValue = 99;
            this.btnSave.CornerTip.OffsetY = 0;
            this.btnSave.CornerTip.OffseX = 0;
            this.btnSave.CornerTip.Value = 0;
            this.btnSave.CornerTip.Width = 25;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnSave.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSave.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSave.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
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
            this.btnSave.Location = new System.Drawing.Point(703, 505);
            this.btnSave.Margin = new System.Windows.Forms.Padding(5);
            this.btnSave.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.Name = "btnSave";
            this.btnSave.Radius = 8;
            this.btnSave.Size = new System.Drawing.Size(150, 55);
            this.btnSave.TabIndex = 65;
            this.btnSave.Text = "保  存";
            this.btnSave.TextOffsetX = 0;
            this.btnSave.TextOffsetY = 0;
            this.btnSave.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnSave.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSave.Tip.Count = 0;
            this.btnSave.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSave.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSave.Tip.OffsetY = 0;
            this.btnSave.Tip.OffseX = 0;
            this.btnSave.Tip.Radius = 8;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnBack_click);
            // 
            // tabsBody
            // 
            this.tabsBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabsBody.Location = new System.Drawing.Point(43, 56);
            this.tabsBody.Name = "tabsBody";
            this.tabsBody.Size = new System.Drawing.Size(825, 526);
            this.tabsBody.TabIndex = 19;
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.pnlRight);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(3, 3);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(896, 638);
            this.pnlWork.TabIndex = 24;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.White;
            this.pnlRight.Controls.Add(this.btnSave);
            this.pnlRight.Controls.Add(this.panel3);
            this.pnlRight.Controls.Add(this.panel2);
            this.pnlRight.Controls.Add(this.panel1);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(0, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(896, 638);
            this.pnlRight.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label78);
            this.panel3.Controls.Add(this.label74);
            this.panel3.Controls.Add(this.plVailad);
            this.panel3.Controls.Add(this.plWeight);
            this.panel3.Controls.Add(this.cboFreshAmt);
            this.panel3.Controls.Add(this.lblAmt);
            this.panel3.Controls.Add(this.lblItemNo);
            this.panel3.Controls.Add(this.label77);
            this.panel3.Controls.Add(this.lblFreshNo);
            this.panel3.Controls.Add(this.label79);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 106);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(896, 136);
            this.panel3.TabIndex = 2;
            // 
            // label78
            // 
            this.label78.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label78.Location = new System.Drawing.Point(77, 19);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(60, 29);
            this.label78.TabIndex = 13;
            this.label78.Text = "标识：";
            // 
            // label74
            // 
            this.label74.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label74.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label74.Location = new System.Drawing.Point(17, 65);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(610, 54);
            this.label74.TabIndex = 21;
            this.label74.Text = "注意“金额”,“重量”的小数位，你可以参照标签上打印的金额来做选择。系统将根据条码中的“金额”和 系统中的“售价”反算“重量”，并保留2位小数";
            // 
            // plVailad
            // 
            this.plVailad.Controls.Add(this.lblValiad);
            this.plVailad.Controls.Add(this.label75);
            this.plVailad.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.plVailad.Location = new System.Drawing.Point(633, 16);
            this.plVailad.Name = "plVailad";
            this.plVailad.Size = new System.Drawing.Size(116, 30);
            this.plVailad.TabIndex = 20;
            // 
            // lblValiad
            // 
            this.lblValiad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblValiad.Location = new System.Drawing.Point(70, 4);
            this.lblValiad.Name = "lblValiad";
            this.lblValiad.Size = new System.Drawing.Size(31, 23);
            this.lblValiad.TabIndex = 9;
            this.lblValiad.Text = "1";
            // 
            // label75
            // 
            this.label75.Location = new System.Drawing.Point(3, 4);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(74, 23);
            this.label75.TabIndex = 8;
            this.label75.Text = "校验位：";
            // 
            // plWeight
            // 
            this.plWeight.Controls.Add(this.cboWeight);
            this.plWeight.Controls.Add(this.label76);
            this.plWeight.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.plWeight.Location = new System.Drawing.Point(476, 16);
            this.plWeight.Name = "plWeight";
            this.plWeight.Size = new System.Drawing.Size(142, 30);
            this.plWeight.TabIndex = 19;
            // 
            // cboWeight
            // 
            this.cboWeight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboWeight.FormattingEnabled = true;
            this.cboWeight.Items.AddRange(new object[] {
            "12",
            "07"});
            this.cboWeight.Location = new System.Drawing.Point(56, 0);
            this.cboWeight.Name = "cboWeight";
            this.cboWeight.Size = new System.Drawing.Size(81, 29);
            this.cboWeight.TabIndex = 8;
            this.cboWeight.Text = "123.45";
            // 
            // label76
            // 
            this.label76.Location = new System.Drawing.Point(5, 5);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(61, 24);
            this.label76.TabIndex = 7;
            this.label76.Text = "重量：";
            // 
            // cboFreshAmt
            // 
            this.cboFreshAmt.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cboFreshAmt.FormattingEnabled = true;
            this.cboFreshAmt.Items.AddRange(new object[] {
            "123.45"});
            this.cboFreshAmt.Location = new System.Drawing.Point(389, 16);
            this.cboFreshAmt.Name = "cboFreshAmt";
            this.cboFreshAmt.Size = new System.Drawing.Size(81, 29);
            this.cboFreshAmt.TabIndex = 18;
            this.cboFreshAmt.Text = "123.45";
            // 
            // lblAmt
            // 
            this.lblAmt.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblAmt.Location = new System.Drawing.Point(331, 19);
            this.lblAmt.Name = "lblAmt";
            this.lblAmt.Size = new System.Drawing.Size(63, 22);
            this.lblAmt.TabIndex = 17;
            this.lblAmt.Text = "金额：";
            // 
            // lblItemNo
            // 
            this.lblItemNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblItemNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblItemNo.Location = new System.Drawing.Point(251, 19);
            this.lblItemNo.Name = "lblItemNo";
            this.lblItemNo.Size = new System.Drawing.Size(62, 23);
            this.lblItemNo.TabIndex = 16;
            this.lblItemNo.Text = "10001";
            // 
            // label77
            // 
            this.label77.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label77.Location = new System.Drawing.Point(184, 19);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(62, 24);
            this.label77.TabIndex = 15;
            this.label77.Text = "货号：";
            // 
            // lblFreshNo
            // 
            this.lblFreshNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFreshNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblFreshNo.Location = new System.Drawing.Point(142, 18);
            this.lblFreshNo.Name = "lblFreshNo";
            this.lblFreshNo.Size = new System.Drawing.Size(33, 23);
            this.lblFreshNo.TabIndex = 14;
            this.lblFreshNo.Text = "22";
            // 
            // label79
            // 
            this.label79.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label79.Location = new System.Drawing.Point(17, 19);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(60, 29);
            this.label79.TabIndex = 12;
            this.label79.Text = "解释：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkWeightCode);
            this.panel2.Controls.Add(this.txtFreshNo);
            this.panel2.Controls.Add(this.label73);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 53);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(896, 53);
            this.panel2.TabIndex = 1;
            // 
            // chkWeightCode
            // 
            this.chkWeightCode.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.chkWeightCode.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.chkWeightCode.BackColor = System.Drawing.Color.White;
            this.chkWeightCode.CheckBoxStyle = ((Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle)(Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Simple));
            this.chkWeightCode.ClickScaleX = 0;
            this.chkWeightCode.ClickScaleY = 0;
            this.chkWeightCode.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.chkWeightCode.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.chkWeightCode.CornerTip.ForeColor = System.Drawing.Color.White;
            this.chkWeightCode.CornerTip.Height = 20;
            this.chkWeightCode.CornerTip.MinValue = 99;
            this.chkWeightCode.CornerTip.OffsetY = 0;
            this.chkWeightCode.CornerTip.OffseX = 0;
            this.chkWeightCode.CornerTip.Value = 0;
            this.chkWeightCode.CornerTip.Width = 25;
            this.chkWeightCode.Data = null;
            this.chkWeightCode.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.chkWeightCode.DisabledBorderColor = System.Drawing.Color.Silver;
            this.chkWeightCode.DisabledForeColor = System.Drawing.Color.Silver;
            this.chkWeightCode.DisplayMember = null;
            this.chkWeightCode.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.chkWeightCode.Font = new System.Drawing.Font("宋体", 9F);
            this.chkWeightCode.GetItemContentHandler = null;
            this.chkWeightCode.IsFullBounds = true;
            this.chkWeightCode.IsIgnoreChecked = false;
            this.chkWeightCode.ItemBackColor = System.Drawing.Color.White;
            this.chkWeightCode.ItemBorderColor = System.Drawing.Color.Empty;
            this.chkWeightCode.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.chkWeightCode.ItemForeColor = System.Drawing.Color.Black;
            this.chkWeightCode.Items = null;
            this.chkWeightCode.Location = new System.Drawing.Point(321, 12);
            this.chkWeightCode.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.chkWeightCode.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.chkWeightCode.Name = "chkWeightCode";
            this.chkWeightCode.OffsetWidth = 0;
            this.chkWeightCode.ParentObject = null;
            this.chkWeightCode.Radius = 8;
            this.chkWeightCode.SelectedBackColor = System.Drawing.Color.White;
            this.chkWeightCode.SelectedBorderColor = System.Drawing.Color.Empty;
            this.chkWeightCode.SelectedBottomLineOffsetY = 0;
            this.chkWeightCode.SelectedBottomLineWidth = 3;
            this.chkWeightCode.SelectedFont = null;
            this.chkWeightCode.SelectedForeColor = System.Drawing.Color.Black;
            this.chkWeightCode.SelectedStyle = ((Microsoft.WinControls.Default.CheckBoxList.SelectedStyle)(Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.Changed));
            this.chkWeightCode.Size = new System.Drawing.Size(104, 24);
            this.chkWeightCode.TabIndex = 19;
            this.chkWeightCode.Text = "是否重量码";
            this.chkWeightCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkWeightCode.TextOffsetY = 0;
            this.chkWeightCode.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.chkWeightCode.UseVisualStyleBackColor = false;
            // 
            // txtFreshNo
            // 
            this.txtFreshNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFreshNo.Font = new System.Drawing.Font("宋体", 12F);
            this.txtFreshNo.Location = new System.Drawing.Point(81, 11);
            this.txtFreshNo.MaxLength = 18;
            this.txtFreshNo.Name = "txtFreshNo";
            this.txtFreshNo.Size = new System.Drawing.Size(234, 26);
            this.txtFreshNo.TabIndex = 28;
            // 
            // label73
            // 
            this.label73.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label73.Location = new System.Drawing.Point(17, 10);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(58, 29);
            this.label73.TabIndex = 9;
            this.label73.Text = "条码：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label72);
            this.panel1.Controls.Add(this.label71);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(896, 53);
            this.panel1.TabIndex = 0;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label72.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label72.Location = new System.Drawing.Point(17, 24);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(377, 20);
            this.label72.TabIndex = 9;
            this.label72.Text = "    （请注意，不要输入标准商品的条码，例如：69开头的）";
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label71.Location = new System.Drawing.Point(17, 3);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(314, 21);
            this.label71.TabIndex = 8;
            this.label71.Text = "请输入或扫描您的条码秤打印的标签条码：";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ItemSize = new System.Drawing.Size(180, 25);
            this.tabControl1.Location = new System.Drawing.Point(0, 53);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(910, 677);
            this.tabControl1.TabIndex = 66;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pnlWork);
            this.tabPage1.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabPage1.Location = new System.Drawing.Point(4, 29);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(902, 644);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "条码秤设置";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabPage2.Location = new System.Drawing.Point(4, 34);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(902, 639);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "条码秤下传";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // FrmSet_BarScale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(910, 730);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.tabsBody);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmSet_BarScale";
            this.Text = "FrmSet_BarScale";
            this.Load += new System.EventHandler(this.frm_Load);
            this.Controls.SetChildIndex(this.tabsBody, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.pnlWork.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.plVailad.ResumeLayout(false);
            this.plWeight.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private Panel tabsBody;
        private Panel pnlWork;
        private Panel pnlRight;
        private Panel panel3;
        private Label label78;
        private Label label74;
        private Panel plVailad;
        private Label lblValiad;
        private Label label75;
        private Panel plWeight;
        private ComboBox cboWeight;
        private Label label76;
        private ComboBox cboFreshAmt;
        private Label lblAmt;
        private Label lblItemNo;
        private Label label77;
        private Label lblFreshNo;
        private Label label79;
        private Panel panel2;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx chkWeightCode;
        public System.Windows.Forms.TextBox txtFreshNo;
        private Label label73;
        private Panel panel1;
        private Label label72;
        private Label label71;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;

        public FrmSet_BarScale()
        {
            InitializeComponent();
        }

        #region 属性
        BarScaleProxy _barScaleProxy = new BarScaleProxy();
        public BarScaleProxy BarScaleProxy
        {
            get { return _barScaleProxy; }
            set { _barScaleProxy = value; }
        }
        #endregion

        #region 界面初始化事件
        /// <summary>
        /// 界面初始化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frm_Load(object sender, EventArgs e)
        {
            InitFace();
            InitData();
        }
        #endregion

        #region tab事件
        /// <summary>
        /// tab事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabsHeader_itemClick(object sender, EventArgs e)
        {
        }
        #endregion

        #region 保存事件
        /// <summary>
        /// 保存事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_click(object sender, EventArgs e)
        {
            Button btnBack = sender as Button;
            if (btnBack == null) return;
            string name = btnBack.Name;

            // 保存条码秤设置
            if (name == "btnSave")
            {
                this.Save();
            }
        }
        #endregion

        #region 初始化窗体
        /// <summary>
        /// 初始化窗体
        /// </summary>
        /// <returns></returns>
        public void InitFace()
        {
            #region 设置初始化
            this.makeLabel = this.makeLabel ?? new FrmSet_BarScale_Operation(this);
            makeLabel.Visible = true;
            makeLabel.Dock = DockStyle.Fill;
            tabPage2.Controls.Add(this.makeLabel);
            this.makeLabel.InitFace();
            #endregion

            txtFreshNo.TextChanged += new EventHandler(txtFreshNo_TextChanged);
        }
        #endregion

        #region 显示数据


        /// <summary>
        /// 显示数据
        /// </summary>
        /// <returns></returns>
        public void InitData()
        {
            this.txtFreshNo.Text = this.BarScaleProxy.BarCode;

            this.chkWeightCode.Checked = this.BarScaleProxy.IsWeightCode;

            if (Convert.ToInt32(this.BarScaleProxy.AccuracyAmt) < this.cboFreshAmt.Items.Count) this.cboFreshAmt.SelectedIndex = Convert.ToInt32(this.BarScaleProxy.AccuracyAmt);
            if (Convert.ToInt32(this.BarScaleProxy.AccuracyWeight) < this.cboWeight.Items.Count) this.cboWeight.SelectedIndex = Convert.ToInt32(this.BarScaleProxy.AccuracyWeight);
            this.lblFreshNo.Text = this.BarScaleProxy.BarCodePrefix;
        }
        #endregion
       

        #region  保存
        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        private void Save()
        {
            if (lblFreshNo.Text.Trim() == "")
            {
                SysUIAssistor.ShowPrompt("保存失败", "电子秤中的“电子秤条码标识”不能为空，默认值为“22”！");
                return;
            }      
            if ((this.txtFreshNo.Text.Trim().Length > 2) && this.txtFreshNo.Text.Trim().Substring(0, 2) == "69")
            {
                SysUIAssistor.ShowPrompt("保存失败", "请注意，不要输入标准商品的条码，例如：69开头的国标码");
                txtFreshNo.Text = "";
                return;
            }            
            if (txtFreshNo.Text.Trim().Length != 13 && txtFreshNo.Text.Trim().Length != 18)
            {
                SysUIAssistor.ShowPrompt("保存失败", "须输入标准(13或18)位电子秤条码，请确认！");
                txtFreshNo.Text = "";
                return;
            }
            this.BarScaleProxy.BarCode = this.txtFreshNo.Text;
            this.BarScaleProxy.BarCodePrefix = this.lblFreshNo.Text;
            this.BarScaleProxy.IsWeightCode = this.chkWeightCode.Checked;
            this.BarScaleProxy.AccuracyAmt = this.cboFreshAmt.SelectedIndex.ToString();
            this.BarScaleProxy.AccuracyWeight = this.cboWeight.SelectedIndex.ToString();

            Microsoft.Common.SQLResult<Boolean> r = this.BarScaleProxy.SaveData();
            if (!string.IsNullOrEmpty(r.ErrMessage))
            {
                SysUIAssistor.ShowPromptWithOffset("保存失败", r.ErrMessage, 30, null, false);
            }
            else
            {
                SysUIAssistor.ShowPromptWithOffset("保存成功！", "", 30, null, false);
            }

            return ;
        }
        #endregion

        #region 数据解析
        /// <summary>
        /// 数据解析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFreshNo_TextChanged(object sender, EventArgs e)
        { 
            try
            {
                string _short = this.txtFreshNo.Text;

                this.lblFreshNo.Text = _short.Substring(0, 1);

                lblFreshNo.Text = _short.Substring(0, 2);

                lblItemNo.Text = _short.Substring(2, 1);

                lblItemNo.Text = _short.Substring(2, 2);

                lblItemNo.Text = _short.Substring(2, 3);

                lblItemNo.Text = _short.Substring(2, 4);

                lblItemNo.Text = _short.Substring(2, 5);

                this.cboFreshAmtValues(_short);

                if (_short.Length < 14)
                {
                    label76.Enabled = false;
                    cboWeight.Enabled = false;
                    label75.Enabled = true;                  
                    lblValiad.Enabled = true;
                    lblValiad.Text = _short.Substring(12, 1);
                }
                else
                {
                    label76.Enabled = true;
                    cboWeight.Enabled = true;
                    label75.Enabled = true;    
                    lblValiad.Enabled = true;
                    cboWeightValues(_short);
                    lblValiad.Text = "";
                    lblValiad.Text = _short.Substring(17, 1);
                }
            }
            catch { }
        }
        #endregion

        #region  绑定金额小数位
        /// <summary>
        /// 绑定金额小数位
        /// </summary>
        /// <param name="_str"></param>
        private void cboFreshAmtValues(string _str)
        {
            string _shortStr = "";
            try
            {
                _shortStr = _str.Substring(7, 1);

                _shortStr = _str.Substring(7, 2);

                _shortStr = _str.Substring(7, 3);

                _shortStr = _str.Substring(7, 4);

                _shortStr = _str.Substring(7, 5);
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                string[] column = new string[_shortStr.Length];
                
                for (int i = 0; i < _shortStr.Length; i++)
                {
                    if (i == 0) column[i] = _shortStr;
                    else column[i]=_shortStr.Insert(i, ".");                 
                }

                this.cboFreshAmt.DataSource = column;
                this.cboFreshAmt.Text = _shortStr;
            }
        }
        #endregion

        private void cboWeightValues(string _str)
        {
            string _shortStr = "";
            try
            {
                _shortStr = _str.Substring(12, 1);

                _shortStr = _str.Substring(12, 2);

                _shortStr = _str.Substring(12, 3);

                _shortStr = _str.Substring(12, 4);

                _shortStr = _str.Substring(12, 5);
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                string[] column = new string[_shortStr.Length];

                for (int i = 0; i < _shortStr.Length; i++)
                {
                    if (i == 0) column[i] = _shortStr;
                    else column[i] = _shortStr.Insert(i, ".");
                }

                this.cboWeight.DataSource = column;
                this.cboWeight.Text = _shortStr;
            }
        }
    }
}
