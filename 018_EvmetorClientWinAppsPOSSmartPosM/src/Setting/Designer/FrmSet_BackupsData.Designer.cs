using System.Drawing;
using System.Windows.Forms;
using CSharpCustomPanelControl;
using Microsoft.WinControls.Default.Buttons;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer

{
    partial class FrmSet_BackupsData : FrmSetBase
    {
        ///<summary>
        ///必需的设计器变量。
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        ///<summary>
        ///清理所有正在使用的资源。
        ///</summary>
        ///<param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        ///<summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        ///</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSet_BackupsData));
            StringFormat stringFormat1 = new StringFormat();
            panel1 = new Panel();
            pictureBox1 = new PictureBox();
            btnSave = new ButtonEx();
            label1 = new Label();
            customPanel1 = new CustomPanel();
            flpList = new FlowLayoutPanel();
            panel3 = new Panel();
            label4 = new Label();
            panel4 = new Panel();
            label3 = new Label();
            panel2 = new Panel();
            label2 = new Label();
            pictureBox2 = new PictureBox();
            btnbackup = new ButtonEx();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            customPanel1.SuspendLayout();
            flpList.SuspendLayout();
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(pictureBox1);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(824, 226);
            panel1.TabIndex = 184;
            // 
            // pictureBox1
            // 
            pictureBox1.Location = new Point(349, 5);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(145, 107);
            pictureBox1.TabIndex = 179;
            pictureBox1.TabStop = false;
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnSave.BackColor = Color.FromArgb(104, 205, 104);
            btnSave.BorderColor = Color.FromArgb(104, 205, 104);
            btnSave.Cursor = Cursors.Hand;
            btnSave.DisabledBackColor = Color.FromArgb(210, 210, 210);
            btnSave.DisabledBorderColor = Color.Silver;
            btnSave.DisableForeColor = SystemColors.GrayText;
            btnSave.FaltStyle = FlatStyle.Flat;
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.FocusBackColor = Color.FromArgb(108, 139, 211);
            btnSave.FocusBorderColor = Color.Empty;
            btnSave.FocusForeColor = Color.White;
            btnSave.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btnSave.ForeColor = Color.White;
            btnSave.IgnoreFocused = false;
            btnSave.IgnoreMouseOver = true;
            btnSave.IgnoreMouseOverOffset = false;
            btnSave.ImageGrayLevelWhenDisable = 60;
            btnSave.ImageOffsetX = 0;
            btnSave.ImageOffsetY = 0;
            btnSave.IsAloneLayoutImage = false;
            btnSave.IsCallMouseDownWhenEnter = true;
            btnSave.IsHideVriticalBorder = false;
            btnSave.IsIgnoreBrushBorder = false;
            btnSave.IsProcessImageWhenDisable = true;
            btnSave.IsProcessTransparentBackground = true;
            btnSave.Location = new Point(292, 118);
            btnSave.Margin = new Padding(5);
            btnSave.MouseOverBackColor = Color.FromArgb(108, 139, 211);
            btnSave.MouseOverBorderColor = Color.Empty;
            btnSave.MouseOverForeColor = Color.White;
            btnSave.Name = "btnSave";
            btnSave.Radius = 0;
            btnSave.Size = new Size(258, 50);
            btnSave.TabIndex = 180;
            btnSave.Text = "备份当前设置";
            btnSave.TextOffsetX = 0;
            btnSave.TextOffsetY = 0;
            btnSave.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            btnSave.Tip.BackColor = Color.FromArgb(203, 72, 72);
            btnSave.Tip.Count = 0;
            btnSave.Tip.Font = new Font("微软雅黑", 9F);
            btnSave.Tip.ForeColor = Color.White;
            btnSave.Tip.OffsetY = 0;
            btnSave.Tip.OffseX = 0;
            btnSave.Tip.Radius = 8;
            btnSave.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(275, 184);
            label1.Name = "label1";
            label1.Size = new Size(293, 12);
            label1.TabIndex = 181;
            label1.Text = "当前设备有备份记录，点击备份会更新覆盖原来的记录";
            // 
            // customPanel1
            // 
            customPanel1.Anchor = AnchorStyles.Top;
            customPanel1.BackColor = Color.Transparent;
            customPanel1.BackColor2 = Color.Transparent;
            customPanel1.BorderColor = Color.FromArgb(232, 232, 232);
            customPanel1.BorderStyle = BorderStyle.FixedSingle;
            customPanel1.Controls.Add(flpList);
            customPanel1.Controls.Add(panel4);
            customPanel1.Controls.Add(panel2);
            customPanel1.Curvature = 5;
            customPanel1.Location = new Point(97, 76);
            customPanel1.MyColor = Color.Black;
            customPanel1.MyText = null;
            customPanel1.Name = "customPanel1";
            customPanel1.Padding = new Padding(5);
            customPanel1.Size = new Size(713, 575);
            customPanel1.TabIndex = 61;
            stringFormat1.Alignment = StringAlignment.Center;
            stringFormat1.FormatFlags = System.Drawing.StringFormatFlags.DisplayFormatControl;
            stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat1.LineAlignment = StringAlignment.Center;
            stringFormat1.Trimming = StringTrimming.Character;
            customPanel1.TextAlign = stringFormat1;
            customPanel1.TextFont = new Font("微软雅黑", 9F);
            // 
            // flpList
            // 
            flpList.Controls.Add(panel3);
            flpList.Dock = DockStyle.Fill;
            flpList.Location = new Point(5, 315);
            flpList.Name = "flpList";
            flpList.Size = new Size(703, 255);
            flpList.TabIndex = 4;
            // 
            // panel3
            // 
            panel3.Controls.Add(label4);
            panel3.Location = new Point(3, 3);
            panel3.Name = "panel3";
            panel3.Size = new Size(697, 249);
            panel3.TabIndex = 1;
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.None;
            label4.AutoSize = true;
            label4.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
            label4.ForeColor = Color.FromArgb(255, 100, 89);
            label4.Location = new Point(303, 113);
            label4.Name = "label4";
            label4.Size = new Size(90, 22);
            label4.TabIndex = 0;
            label4.Text = "无备份数据";
            // 
            // panel4
            // 
            panel4.Controls.Add(label3);
            panel4.Dock = DockStyle.Top;
            panel4.Location = new Point(5, 265);
            panel4.Name = "panel4";
            panel4.Size = new Size(703, 50);
            panel4.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            label3.Location = new Point(22, 12);
            label3.Name = "label3";
            label3.Size = new Size(88, 25);
            label3.TabIndex = 0;
            label3.Text = "备份列表";
            // 
            // panel2
            // 
            panel2.BackColor = Color.White;
            panel2.Controls.Add(label2);
            panel2.Controls.Add(pictureBox2);
            panel2.Controls.Add(btnbackup);
            panel2.Dock = DockStyle.Top;
            panel2.ForeColor = Color.Transparent;
            panel2.Location = new Point(5, 5);
            panel2.Name = "panel2";
            panel2.Size = new Size(703, 260);
            panel2.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            label2.ForeColor = Color.DarkGray;
            label2.Location = new Point(205, 217);
            label2.Name = "label2";
            label2.Size = new Size(287, 17);
            label2.TabIndex = 6;
            label2.Text = "当前设备有备份记录,点击备份会更新覆盖原来的记录";
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Properties.Resources.cloud_beifen;
            pictureBox2.Location = new Point(261, 14);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(183, 126);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 5;
            pictureBox2.TabStop = false;
            // 
            // btnbackup
            // 
            btnbackup.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnbackup.BackColor = Color.FromArgb(255, 195, 0);
            btnbackup.BorderColor = Color.FromArgb(255, 195, 0);
            btnbackup.Cursor = Cursors.Hand;
            btnbackup.DisabledBackColor = Color.FromArgb(210, 210, 210);
            btnbackup.DisabledBorderColor = Color.Silver;
            btnbackup.DisableForeColor = SystemColors.GrayText;
            btnbackup.FaltStyle = FlatStyle.Flat;
            btnbackup.FlatStyle = FlatStyle.Flat;
            btnbackup.FocusBackColor = Color.FromArgb(255, 195, 0);
            btnbackup.FocusBorderColor = Color.FromArgb(255, 195, 0);
            btnbackup.FocusForeColor = Color.FromArgb(40, 40, 40);
            btnbackup.Font = new Font("微软雅黑", 12F);
            btnbackup.ForeColor = Color.FromArgb(40, 40, 40);
            btnbackup.IgnoreFocused = false;
            btnbackup.IgnoreMouseOver = true;
            btnbackup.IgnoreMouseOverOffset = false;
            btnbackup.ImageAlign = ContentAlignment.TopCenter;
            btnbackup.ImageGrayLevelWhenDisable = 255;
            btnbackup.ImageOffsetX = 50;
            btnbackup.ImageOffsetY = 50;
            btnbackup.IsAloneLayoutImage = false;
            btnbackup.IsCallMouseDownWhenEnter = true;
            btnbackup.IsHideVriticalBorder = false;
            btnbackup.IsIgnoreBrushBorder = false;
            btnbackup.IsProcessImageWhenDisable = false;
            btnbackup.IsProcessTransparentBackground = false;
            btnbackup.Location = new Point(224, 150);
            btnbackup.MouseOverBackColor = Color.FromArgb(255, 195, 0);
            btnbackup.MouseOverBorderColor = Color.FromArgb(255, 195, 0);
            btnbackup.MouseOverForeColor = Color.FromArgb(40, 40, 40);
            btnbackup.Name = "btnbackup";
            btnbackup.Radius = 5;
            btnbackup.Size = new Size(256, 55);
            btnbackup.TabIndex = 4;
            btnbackup.Text = "备份当前设置";
            btnbackup.TextOffsetX = 0;
            btnbackup.TextOffsetY = 0;
            btnbackup.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            btnbackup.Tip.BackColor = Color.FromArgb(203, 72, 72);
            btnbackup.Tip.Count = 0;
            btnbackup.Tip.Font = new Font("微软雅黑", 9F);
            btnbackup.Tip.ForeColor = Color.White;
            btnbackup.Tip.OffsetY = 0;
            btnbackup.Tip.OffseX = 0;
            btnbackup.Tip.Radius = 8;
            btnbackup.UseVisualStyleBackColor = false;
            btnbackup.Click += new System.EventHandler(button_Click);
            // 
            // FrmSet_BackupsData
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(951, 717);
            Controls.Add(customPanel1);
            Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmSet_BackupsData";
            this.Text = "FrmSet_BackupsData";
            this.Controls.SetChildIndex(this.customPanel1, 0);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            customPanel1.ResumeLayout(false);
            flpList.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);

        }
        #endregion
        private Label label1;
        private ButtonEx btnSave;
        private PictureBox pictureBox1;
        private Panel panel1;
        private CustomPanel customPanel1;
        private Panel panel4;
        private Panel panel2;
        private ButtonEx btnbackup;
        private PictureBox pictureBox2;
        private Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.BackupSysParms.BackupSysParmsProxy m_backupProxy = new SmartPosPro.Proxy.Setting.BackupSysParms.BackupSysParmsProxy();
        private Label label2;
        private Label label3;
        private FlowLayoutPanel flpList;
        private Panel panel3;
        private Label label4;
    }
}
