using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member
{
    partial class Edit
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
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new Microsoft.WinControls.Default.PanelEx();
            this.lblMemberType = new System.Windows.Forms.Label();
            this.cmbMemberType = new Microsoft.WinControls.Default.ComboBoxUC();
            this.lblTelephone = new System.Windows.Forms.Label();
            this.lblMemberName = new System.Windows.Forms.Label();
            this.txtPhone = new Microsoft.WinControls.Default.TextBoxUC();
            this.panelEx2 = new Microsoft.WinControls.Default.PanelEx();
            this.dtpBirthday = new Microsoft.WinControls.Default.DateTimePickerEx();
            this.lblBirthday = new System.Windows.Forms.Label();
            this.txtMemberName = new Microsoft.WinControls.Default.TextBoxUC();
            this.ccSex = new Microsoft.WinControls.Default.PanelEx();
            this.label1 = new System.Windows.Forms.Label();
            this.radioman = new System.Windows.Forms.RadioButton();
            this.radiowoman = new System.Windows.Forms.RadioButton();
            this.lblCode = new System.Windows.Forms.Label();
            this.flash = new Microsoft.WinControls.Default.FlashPanel.FlashMessagePanel();
            this.btndelecard = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnsetcard = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.txtMemo = new Microsoft.WinControls.Default.TextBoxUC();
            this.lblMemo = new System.Windows.Forms.Label();
            this.pbHandW = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.ccSex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHandW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx1.ArrowHeight = 0;
            this.panelEx1.ArrowOffset = 50;
            this.panelEx1.ArrowWidth = 0;
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelEx1.BottomBorderIndent = 0;
            this.panelEx1.Controls.Add(this.lblMemberType);
            this.panelEx1.Controls.Add(this.cmbMemberType);
            this.panelEx1.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.panelEx1.ForeColor = System.Drawing.Color.Black;
            this.panelEx1.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx1.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx1.HeaderBottomLineOffsetWidth = 0;
            this.panelEx1.HeaderBottomLineOffsetX = 0;
            this.panelEx1.HeaderBottomLineOffsetY = 0;
            this.panelEx1.HeaderBottomLineVisible = false;
            this.panelEx1.HeaderHeight = 0;
            this.panelEx1.HeaderWidth = 0;
            this.panelEx1.IsHideBottomBorder = false;
            this.panelEx1.IsHideLeftBorder = false;
            this.panelEx1.IsHideRightBorder = false;
            this.panelEx1.IsHideTopBorder = false;
            this.panelEx1.IsIgnoreBorder = false;
            this.panelEx1.IsIgnoreFillHeaderBackColor = false;
            this.panelEx1.LeftBorderIndent = 0;
            this.panelEx1.Location = new System.Drawing.Point(13, 131);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.panelEx1.Radius = 16;
            this.panelEx1.RightBorderIndent = 0;
            this.panelEx1.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx1.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.panelEx1.ShadowWidth = 0;
            this.panelEx1.Size = new System.Drawing.Size(350, 46);
            this.panelEx1.TabIndex = 206;
            // 
            // lblMemberType
            // 
            this.lblMemberType.AutoSize = true;
            this.lblMemberType.BackColor = System.Drawing.Color.Transparent;
            this.lblMemberType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMemberType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblMemberType.Location = new System.Drawing.Point(9, 12);
            this.lblMemberType.Name = "lblMemberType";
            this.lblMemberType.Size = new System.Drawing.Size(74, 21);
            this.lblMemberType.TabIndex = 32;
            this.lblMemberType.Text = "会员类型";
            // 
            // cmbMemberType
            // 
            this.cmbMemberType.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.None;
            this.cmbMemberType.BackColor = System.Drawing.Color.White;
            this.cmbMemberType.BorderColor = System.Drawing.Color.White;
            this.cmbMemberType.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmbMemberType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbMemberType.ForeColor = System.Drawing.Color.Black;
            this.cmbMemberType.Location = new System.Drawing.Point(181, 3);
            this.cmbMemberType.Margin = new System.Windows.Forms.Padding(4);
            this.cmbMemberType.Name = "cmbMemberType";
            this.cmbMemberType.OffsetY = 0;
            this.cmbMemberType.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cmbMemberType.Radius = 0;
            this.cmbMemberType.Size = new System.Drawing.Size(161, 40);
            this.cmbMemberType.TabIndex = 20;
            // 
            // lblTelephone
            // 
            this.lblTelephone.AutoSize = true;
            this.lblTelephone.BackColor = System.Drawing.Color.Transparent;
            this.lblTelephone.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTelephone.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblTelephone.Location = new System.Drawing.Point(22, 208);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.Size = new System.Drawing.Size(58, 21);
            this.lblTelephone.TabIndex = 202;
            this.lblTelephone.Text = "手机号";
            // 
            // lblMemberName
            // 
            this.lblMemberName.AutoSize = true;
            this.lblMemberName.BackColor = System.Drawing.Color.Transparent;
            this.lblMemberName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMemberName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblMemberName.Location = new System.Drawing.Point(22, 275);
            this.lblMemberName.Name = "lblMemberName";
            this.lblMemberName.Size = new System.Drawing.Size(42, 21);
            this.lblMemberName.TabIndex = 204;
            this.lblMemberName.Text = "姓名";
            // 
            // txtPhone
            // 
            this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPhone.BackColor = System.Drawing.Color.White;
            this.txtPhone.BorderColor = System.Drawing.Color.Gainsboro;
            this.txtPhone.ClearButtonClickWidth = 40;
            this.txtPhone.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.txtPhone.ClearButtonOffsetX = -12;
            this.txtPhone.ClearButtonOffsetY = -1;
            this.txtPhone.ClearButtonSize = 9;
            this.txtPhone.CustomPadding = new System.Windows.Forms.Padding(10, 2, 2, 0);
            this.txtPhone.DecimalPlaces = 0;
            this.txtPhone.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPhone.ForeColor = System.Drawing.Color.Black;
            this.txtPhone.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtPhone.IsAutoModifyEmptyToZero = true;
            this.txtPhone.IsInputOnlyInputChinese = false;
            this.txtPhone.IsOnlyInputNumeric = false;
            this.txtPhone.IsSelectTextWhenEnter = true;
            this.txtPhone.IsShowClearButton = true;
            this.txtPhone.IsShowZero = false;
            this.txtPhone.IsTrimTailZero = false;
            this.txtPhone.KeyBoardIcon = null;
            this.txtPhone.Location = new System.Drawing.Point(13, 196);
            this.txtPhone.Margin = new System.Windows.Forms.Padding(0);
            this.txtPhone.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtPhone.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Padding = new System.Windows.Forms.Padding(10, 13, 45, 13);
            this.txtPhone.Radius = 16;
            this.txtPhone.Size = new System.Drawing.Size(350, 47);
            this.txtPhone.TabIndex = 201;
            this.txtPhone.Tail = "";
            this.txtPhone.TailOffsetX = 0;
            this.txtPhone.TailOffsetY = 0;
            this.txtPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panelEx2
            // 
            this.panelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx2.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx2.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx2.ArrowHeight = 0;
            this.panelEx2.ArrowOffset = 50;
            this.panelEx2.ArrowWidth = 0;
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelEx2.BottomBorderIndent = 0;
            this.panelEx2.Controls.Add(this.dtpBirthday);
            this.panelEx2.Controls.Add(this.lblBirthday);
            this.panelEx2.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.panelEx2.ForeColor = System.Drawing.Color.Black;
            this.panelEx2.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx2.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx2.HeaderBottomLineOffsetWidth = 0;
            this.panelEx2.HeaderBottomLineOffsetX = 0;
            this.panelEx2.HeaderBottomLineOffsetY = 0;
            this.panelEx2.HeaderBottomLineVisible = false;
            this.panelEx2.HeaderHeight = 0;
            this.panelEx2.HeaderWidth = 0;
            this.panelEx2.IsHideBottomBorder = false;
            this.panelEx2.IsHideLeftBorder = false;
            this.panelEx2.IsHideRightBorder = false;
            this.panelEx2.IsHideTopBorder = false;
            this.panelEx2.IsIgnoreBorder = false;
            this.panelEx2.IsIgnoreFillHeaderBackColor = false;
            this.panelEx2.LeftBorderIndent = 0;
            this.panelEx2.Location = new System.Drawing.Point(13, 327);
            this.panelEx2.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.panelEx2.Radius = 16;
            this.panelEx2.RightBorderIndent = 0;
            this.panelEx2.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx2.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.panelEx2.ShadowWidth = 0;
            this.panelEx2.Size = new System.Drawing.Size(350, 46);
            this.panelEx2.TabIndex = 207;
            // 
            // dtpBirthday
            // 
            this.dtpBirthday.BackColor = System.Drawing.Color.White;
            this.dtpBirthday.CustomBorderColor = System.Drawing.Color.Transparent;
            this.dtpBirthday.Dock = System.Windows.Forms.DockStyle.Right;
            this.dtpBirthday.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpBirthday.ForeColor = System.Drawing.Color.Black;
            this.dtpBirthday.Format = "yyyy/MM/dd";
            this.dtpBirthday.IconPosition = Microsoft.WinControls.Default.ControlIconPosition.Right;
            this.dtpBirthday.IconStyle = Microsoft.WinControls.Default.DateIconStyle.Style2;
            this.dtpBirthday.IsCanSelect = true;
            this.dtpBirthday.IsDrawBorder = true;
            this.dtpBirthday.Location = new System.Drawing.Point(160, 3);
            this.dtpBirthday.Margin = new System.Windows.Forms.Padding(4);
            this.dtpBirthday.Name = "dtpBirthday";
            this.dtpBirthday.Padding = new System.Windows.Forms.Padding(8, 2, 4, 2);
            this.dtpBirthday.Radius = 16;
            this.dtpBirthday.ReadOnly = false;
            this.dtpBirthday.Size = new System.Drawing.Size(182, 40);
            this.dtpBirthday.StyleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpBirthday.StyleForeColor = System.Drawing.Color.White;
            this.dtpBirthday.StyleSelectForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpBirthday.TabIndex = 50;
            this.dtpBirthday.Value = new System.DateTime(2018, 3, 16, 8, 53, 22, 585);
            // 
            // lblBirthday
            // 
            this.lblBirthday.AutoSize = true;
            this.lblBirthday.BackColor = System.Drawing.Color.Transparent;
            this.lblBirthday.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBirthday.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblBirthday.Location = new System.Drawing.Point(9, 12);
            this.lblBirthday.Name = "lblBirthday";
            this.lblBirthday.Size = new System.Drawing.Size(42, 21);
            this.lblBirthday.TabIndex = 188;
            this.lblBirthday.Text = "生日";
            // 
            // txtMemberName
            // 
            this.txtMemberName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMemberName.BackColor = System.Drawing.Color.White;
            this.txtMemberName.BorderColor = System.Drawing.Color.Gainsboro;
            this.txtMemberName.ClearButtonClickWidth = 40;
            this.txtMemberName.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.txtMemberName.ClearButtonOffsetX = -12;
            this.txtMemberName.ClearButtonOffsetY = -1;
            this.txtMemberName.ClearButtonSize = 9;
            this.txtMemberName.CustomPadding = new System.Windows.Forms.Padding(10, 2, 2, 0);
            this.txtMemberName.DecimalPlaces = 0;
            this.txtMemberName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemberName.ForeColor = System.Drawing.Color.Black;
            this.txtMemberName.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMemberName.IsAutoModifyEmptyToZero = true;
            this.txtMemberName.IsInputOnlyInputChinese = false;
            this.txtMemberName.IsOnlyInputNumeric = false;
            this.txtMemberName.IsSelectTextWhenEnter = true;
            this.txtMemberName.IsShowClearButton = true;
            this.txtMemberName.IsShowZero = false;
            this.txtMemberName.IsTrimTailZero = false;
            this.txtMemberName.KeyBoardIcon = null;
            this.txtMemberName.Location = new System.Drawing.Point(13, 262);
            this.txtMemberName.Margin = new System.Windows.Forms.Padding(0);
            this.txtMemberName.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtMemberName.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMemberName.Name = "txtMemberName";
            this.txtMemberName.Padding = new System.Windows.Forms.Padding(10, 13, 45, 13);
            this.txtMemberName.Radius = 16;
            this.txtMemberName.Size = new System.Drawing.Size(305, 46);
            this.txtMemberName.TabIndex = 203;
            this.txtMemberName.Tail = "";
            this.txtMemberName.TailOffsetX = 0;
            this.txtMemberName.TailOffsetY = 0;
            this.txtMemberName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ccSex
            // 
            this.ccSex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ccSex.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ccSex.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.ccSex.ArrowHeight = 0;
            this.ccSex.ArrowOffset = 50;
            this.ccSex.ArrowWidth = 0;
            this.ccSex.BackColor = System.Drawing.Color.White;
            this.ccSex.BorderColor = System.Drawing.Color.Gainsboro;
            this.ccSex.BottomBorderIndent = 0;
            this.ccSex.Controls.Add(this.label1);
            this.ccSex.Controls.Add(this.radioman);
            this.ccSex.Controls.Add(this.radiowoman);
            this.ccSex.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.ccSex.ForeColor = System.Drawing.Color.Black;
            this.ccSex.HeaderBackColor = System.Drawing.Color.Empty;
            this.ccSex.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.ccSex.HeaderBottomLineOffsetWidth = 0;
            this.ccSex.HeaderBottomLineOffsetX = 0;
            this.ccSex.HeaderBottomLineOffsetY = 0;
            this.ccSex.HeaderBottomLineVisible = false;
            this.ccSex.HeaderHeight = 0;
            this.ccSex.HeaderWidth = 0;
            this.ccSex.IsHideBottomBorder = false;
            this.ccSex.IsHideLeftBorder = false;
            this.ccSex.IsHideRightBorder = false;
            this.ccSex.IsHideTopBorder = false;
            this.ccSex.IsIgnoreBorder = false;
            this.ccSex.IsIgnoreFillHeaderBackColor = false;
            this.ccSex.LeftBorderIndent = 0;
            this.ccSex.Location = new System.Drawing.Point(13, 392);
            this.ccSex.Margin = new System.Windows.Forms.Padding(0);
            this.ccSex.Name = "ccSex";
            this.ccSex.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.ccSex.Radius = 16;
            this.ccSex.RightBorderIndent = 0;
            this.ccSex.ShadowColor = System.Drawing.Color.Empty;
            this.ccSex.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.ccSex.ShadowWidth = 0;
            this.ccSex.Size = new System.Drawing.Size(350, 46);
            this.ccSex.TabIndex = 205;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.label1.Location = new System.Drawing.Point(9, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 21);
            this.label1.TabIndex = 196;
            this.label1.Text = "性别";
            // 
            // radioman
            // 
            this.radioman.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioman.AutoSize = true;
            this.radioman.Checked = true;
            this.radioman.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioman.Location = new System.Drawing.Point(223, 11);
            this.radioman.Name = "radioman";
            this.radioman.Size = new System.Drawing.Size(44, 25);
            this.radioman.TabIndex = 61;
            this.radioman.TabStop = true;
            this.radioman.Text = "男";
            this.radioman.UseVisualStyleBackColor = true;
            // 
            // radiowoman
            // 
            this.radiowoman.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radiowoman.AutoSize = true;
            this.radiowoman.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radiowoman.Location = new System.Drawing.Point(295, 11);
            this.radiowoman.Name = "radiowoman";
            this.radiowoman.Size = new System.Drawing.Size(44, 25);
            this.radiowoman.TabIndex = 62;
            this.radiowoman.Text = "女";
            this.radiowoman.UseVisualStyleBackColor = true;
            // 
            // lblCode
            // 
            this.lblCode.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCode.AutoSize = true;
            this.lblCode.Font = new System.Drawing.Font("微软雅黑", 15.5F, System.Drawing.FontStyle.Bold);
            this.lblCode.Location = new System.Drawing.Point(157, 73);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(64, 28);
            this.lblCode.TabIndex = 208;
            this.lblCode.Text = "1001";
            // 
            // flash
            // 
            this.flash.BackColor = System.Drawing.Color.White;
            this.flash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.flash.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flash.ForeColor = System.Drawing.Color.Red;
            this.flash.IsApplyArcStyle = false;
            this.flash.IsAutoSize = false;
            this.flash.IsDynamicShow = true;
            this.flash.IsShowClose = false;
            this.flash.IsShowIcon = false;
            this.flash.Location = new System.Drawing.Point(13, 515);
            this.flash.Margin = new System.Windows.Forms.Padding(4);
            this.flash.Name = "flash";
            this.flash.Size = new System.Drawing.Size(50, 25);
            this.flash.TabIndex = 209;
            this.flash.Visible = false;
            // 
            // btndelecard
            // 
            this.btndelecard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btndelecard.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btndelecard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(244)))), ((int)(((byte)(235)))));
            this.btndelecard.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(157)))), ((int)(((byte)(15)))));
            this.btndelecard.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btndelecard.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btndelecard.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btndelecard.CornerTip.Height = 20;
            this.btndelecard.CornerTip.MinValue = 99;
            this.btndelecard.CornerTip.OffsetY = 0;
            this.btndelecard.CornerTip.OffseX = 0;
            this.btndelecard.CornerTip.Value = 0;
            this.btndelecard.CornerTip.Width = 25;
            this.btndelecard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btndelecard.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btndelecard.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btndelecard.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btndelecard.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btndelecard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btndelecard.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btndelecard.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btndelecard.FocusForeColor = System.Drawing.Color.White;
            this.btndelecard.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btndelecard.ForeColor = System.Drawing.Color.Black;
            this.btndelecard.IgnoreFocused = false;
            this.btndelecard.IgnoreMouseOver = true;
            this.btndelecard.IgnoreMouseOverOffset = false;
            this.btndelecard.Image = null;
            this.btndelecard.ImageGrayLevelWhenDisable = 60;
            this.btndelecard.ImageOffsetX = 6;
            this.btndelecard.ImageOffsetY = 3;
            this.btndelecard.IsAloneLayoutImage = false;
            this.btndelecard.IsCallMouseDownWhenEnter = true;
            this.btndelecard.IsHideVriticalBorder = false;
            this.btndelecard.IsIgnoreBrushBorder = false;
            this.btndelecard.IsIgnoreEnter = false;
            this.btndelecard.IsProcessImageWhenDisable = true;
            this.btndelecard.IsProcessTransparentBackground = true;
            this.btndelecard.IsShowTip = false;
            this.btndelecard.Location = new System.Drawing.Point(274, 17);
            this.btndelecard.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btndelecard.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btndelecard.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btndelecard.MouseOverForeColor = System.Drawing.Color.White;
            this.btndelecard.Name = "btndelecard";
            this.btndelecard.Radius = 8;
            this.btndelecard.Size = new System.Drawing.Size(90, 39);
            this.btndelecard.TabIndex = 211;
            this.btndelecard.Text = "抹卡";
            this.btndelecard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btndelecard.TextOffsetX = 0;
            this.btndelecard.TextOffsetY = 0;
            this.btndelecard.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btndelecard.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btndelecard.Tip.Count = 0;
            this.btndelecard.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btndelecard.Tip.ForeColor = System.Drawing.Color.White;
            this.btndelecard.Tip.OffsetY = 0;
            this.btndelecard.Tip.OffseX = 0;
            this.btndelecard.Tip.Radius = 8;
            this.btndelecard.UseVisualStyleBackColor = false;
            this.btndelecard.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnsetcard
            // 
            this.btnsetcard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsetcard.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsetcard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(157)))), ((int)(((byte)(15)))));
            this.btnsetcard.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(157)))), ((int)(((byte)(15)))));
            this.btnsetcard.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnsetcard.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnsetcard.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnsetcard.CornerTip.Height = 20;
            this.btnsetcard.CornerTip.MinValue = 99;
            this.btnsetcard.CornerTip.OffsetY = 0;
            this.btnsetcard.CornerTip.OffseX = 0;
            this.btnsetcard.CornerTip.Value = 0;
            this.btnsetcard.CornerTip.Width = 25;
            this.btnsetcard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnsetcard.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnsetcard.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnsetcard.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnsetcard.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsetcard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsetcard.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(157)))), ((int)(((byte)(15)))));
            this.btnsetcard.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(157)))), ((int)(((byte)(15)))));
            this.btnsetcard.FocusForeColor = System.Drawing.Color.White;
            this.btnsetcard.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnsetcard.ForeColor = System.Drawing.Color.White;
            this.btnsetcard.IgnoreFocused = false;
            this.btnsetcard.IgnoreMouseOver = true;
            this.btnsetcard.IgnoreMouseOverOffset = false;
            this.btnsetcard.Image = null;
            this.btnsetcard.ImageGrayLevelWhenDisable = 60;
            this.btnsetcard.ImageOffsetX = 6;
            this.btnsetcard.ImageOffsetY = 3;
            this.btnsetcard.IsAloneLayoutImage = false;
            this.btnsetcard.IsCallMouseDownWhenEnter = true;
            this.btnsetcard.IsHideVriticalBorder = false;
            this.btnsetcard.IsIgnoreBrushBorder = false;
            this.btnsetcard.IsIgnoreEnter = false;
            this.btnsetcard.IsProcessImageWhenDisable = true;
            this.btnsetcard.IsProcessTransparentBackground = true;
            this.btnsetcard.IsShowTip = false;
            this.btnsetcard.Location = new System.Drawing.Point(174, 17);
            this.btnsetcard.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnsetcard.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnsetcard.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnsetcard.MouseOverForeColor = System.Drawing.Color.White;
            this.btnsetcard.Name = "btnsetcard";
            this.btnsetcard.Radius = 8;
            this.btnsetcard.Size = new System.Drawing.Size(90, 39);
            this.btnsetcard.TabIndex = 210;
            this.btnsetcard.Text = "写卡";
            this.btnsetcard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnsetcard.TextOffsetX = 0;
            this.btnsetcard.TextOffsetY = 0;
            this.btnsetcard.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnsetcard.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnsetcard.Tip.Count = 0;
            this.btnsetcard.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnsetcard.Tip.ForeColor = System.Drawing.Color.White;
            this.btnsetcard.Tip.OffsetY = 0;
            this.btnsetcard.Tip.OffseX = 0;
            this.btnsetcard.Tip.Radius = 8;
            this.btnsetcard.UseVisualStyleBackColor = false;
            this.btnsetcard.Click += new System.EventHandler(this.btn_Click);
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMemo.BackColor = System.Drawing.Color.White;
            this.txtMemo.BorderColor = System.Drawing.Color.Gainsboro;
            this.txtMemo.ClearButtonClickWidth = 40;
            this.txtMemo.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.txtMemo.ClearButtonOffsetX = -12;
            this.txtMemo.ClearButtonOffsetY = -1;
            this.txtMemo.ClearButtonSize = 9;
            this.txtMemo.CustomPadding = new System.Windows.Forms.Padding(10, 2, 2, 0);
            this.txtMemo.DecimalPlaces = 0;
            this.txtMemo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemo.ForeColor = System.Drawing.Color.Black;
            this.txtMemo.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMemo.IsAutoModifyEmptyToZero = true;
            this.txtMemo.IsInputOnlyInputChinese = false;
            this.txtMemo.IsOnlyInputNumeric = false;
            this.txtMemo.IsSelectTextWhenEnter = true;
            this.txtMemo.IsShowClearButton = true;
            this.txtMemo.IsShowZero = false;
            this.txtMemo.IsTrimTailZero = false;
            this.txtMemo.KeyBoardIcon = null;
            this.txtMemo.Location = new System.Drawing.Point(13, 454);
            this.txtMemo.Margin = new System.Windows.Forms.Padding(0);
            this.txtMemo.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtMemo.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Padding = new System.Windows.Forms.Padding(10, 13, 45, 13);
            this.txtMemo.Radius = 16;
            this.txtMemo.Size = new System.Drawing.Size(305, 46);
            this.txtMemo.TabIndex = 212;
            this.txtMemo.Tail = "";
            this.txtMemo.TailOffsetX = 0;
            this.txtMemo.TailOffsetY = 0;
            this.txtMemo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.BackColor = System.Drawing.Color.Transparent;
            this.lblMemo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMemo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblMemo.Location = new System.Drawing.Point(22, 467);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(42, 21);
            this.lblMemo.TabIndex = 213;
            this.lblMemo.Text = "备注";
            // 
            // pbHandW
            // 
            this.pbHandW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbHandW.BackColor = System.Drawing.SystemColors.Window;
            this.pbHandW.BackgroundImage = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.HandWrite;
            this.pbHandW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbHandW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbHandW.Location = new System.Drawing.Point(320, 266);
            this.pbHandW.Name = "pbHandW";
            this.pbHandW.Size = new System.Drawing.Size(46, 35);
            this.pbHandW.TabIndex = 235;
            this.pbHandW.TabStop = false;
            this.pbHandW.Click += new System.EventHandler(this.pbHandW_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox1.BackgroundImage = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.HandWrite;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Location = new System.Drawing.Point(318, 458);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(46, 35);
            this.pictureBox1.TabIndex = 236;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // Edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pbHandW);
            this.Controls.Add(this.lblMemo);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.btndelecard);
            this.Controls.Add(this.btnsetcard);
            this.Controls.Add(this.flash);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.lblTelephone);
            this.Controls.Add(this.lblMemberName);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.txtMemberName);
            this.Controls.Add(this.ccSex);
            this.DoubleBuffered = true;
            this.Name = "Edit";
            this.Size = new System.Drawing.Size(380, 551);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.ccSex.ResumeLayout(false);
            this.ccSex.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHandW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private PanelEx panelEx1;
        private System.Windows.Forms.Label lblMemberType;
        public Microsoft.WinControls.Default.ComboBoxUC cmbMemberType;
        private System.Windows.Forms.Label lblTelephone;
        private System.Windows.Forms.Label lblMemberName;
        private TextBoxUC txtPhone;
        private PanelEx panelEx2;
        private DateTimePickerEx dtpBirthday;
        private System.Windows.Forms.Label lblBirthday;
        private TextBoxUC txtMemberName;
        private PanelEx ccSex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioman;
        private System.Windows.Forms.RadioButton radiowoman;
        private Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive.MemberProxy _Proxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive.MemberProxy();
        private System.Windows.Forms.Label lblCode;
        private Microsoft.WinControls.Default.FlashPanel.FlashMessagePanel flash;
        private ButtonEx btndelecard;
        private ButtonEx btnsetcard;
        private Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CardReader.CardReaderProxy _card = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CardReader.CardReaderProxy();
        private TextBoxUC txtMemo;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.PictureBox pbHandW;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
