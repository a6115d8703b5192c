using Evmetor.Client.WinApps.POS.SmartPos.Properties;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Add
{
    partial class BaseInfo
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Microsoft.WinControls.Default.FlashPanel.FlashMessagePanel flash;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseInfo));
            this.lblMemberCode = new System.Windows.Forms.Label();
            this.lblTelephone = new System.Windows.Forms.Label();
            this.lblMemberName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.lbltipMemberCode = new System.Windows.Forms.Label();
            this.lbltipTelephone = new System.Windows.Forms.Label();
            this.lbltipMemberName = new System.Windows.Forms.Label();
            this.keyBoardConfirmPassword = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.keyBoardPassword = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.keyBoardMemberName = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.keyBoardMemberCode = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.panelEx1 = new Microsoft.WinControls.Default.PanelEx();
            this.lblMemberType = new System.Windows.Forms.Label();
            this.cmbMemberType = new Microsoft.WinControls.Default.ComboBoxUC();
            this.txtMemberCode = new Microsoft.WinControls.Default.TextBoxUC();
            this.txtPhone = new Microsoft.WinControls.Default.TextBoxUC();
            this.panelEx2 = new Microsoft.WinControls.Default.PanelEx();
            this.dtpBirthday = new Microsoft.WinControls.Default.DateTimePickerEx();
            this.lblBirthday = new System.Windows.Forms.Label();
            this.txtMemberName = new Microsoft.WinControls.Default.TextBoxUC();
            this.ccSex = new Microsoft.WinControls.Default.PanelEx();
            this.label1 = new System.Windows.Forms.Label();
            this.radioman = new System.Windows.Forms.RadioButton();
            this.radiowoman = new System.Windows.Forms.RadioButton();
            this.txtPassword = new Microsoft.WinControls.Default.TextBoxUC();
            this.flash = new Microsoft.WinControls.Default.FlashPanel.FlashMessagePanel();
            this.txtConfirmPassword = new Microsoft.WinControls.Default.TextBoxUC();
            this.panelEx3 = new Microsoft.WinControls.Default.PanelEx();
            this.panelEx4 = new Microsoft.WinControls.Default.PanelEx();
            this.keyBoardPhone = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.panelEx5 = new Microsoft.WinControls.Default.PanelEx();
            this.panelEx6 = new Microsoft.WinControls.Default.PanelEx();
            this.panelEx7 = new Microsoft.WinControls.Default.PanelEx();
            this.lblTipMemberType = new System.Windows.Forms.Label();
            this.ccMemo = new Microsoft.WinControls.Default.PanelEx();
            this.txtMemo = new Microsoft.WinControls.Default.TextBoxUC();
            this.lblMemo = new System.Windows.Forms.Label();
            this.pbHandW = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.ccSex.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx5.SuspendLayout();
            this.ccMemo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHandW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMemberCode
            // 
            this.lblMemberCode.AutoSize = true;
            this.lblMemberCode.BackColor = System.Drawing.Color.Transparent;
            this.lblMemberCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMemberCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblMemberCode.Location = new System.Drawing.Point(40, 36);
            this.lblMemberCode.Name = "lblMemberCode";
            this.lblMemberCode.Size = new System.Drawing.Size(58, 21);
            this.lblMemberCode.TabIndex = 31;
            this.lblMemberCode.Text = "会员号";
            // 
            // lblTelephone
            // 
            this.lblTelephone.AutoSize = true;
            this.lblTelephone.BackColor = System.Drawing.Color.Transparent;
            this.lblTelephone.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTelephone.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblTelephone.Location = new System.Drawing.Point(38, 151);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.Size = new System.Drawing.Size(58, 21);
            this.lblTelephone.TabIndex = 39;
            this.lblTelephone.Text = "手机号";
            // 
            // lblMemberName
            // 
            this.lblMemberName.AutoSize = true;
            this.lblMemberName.BackColor = System.Drawing.Color.Transparent;
            this.lblMemberName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMemberName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblMemberName.Location = new System.Drawing.Point(40, 207);
            this.lblMemberName.Name = "lblMemberName";
            this.lblMemberName.Size = new System.Drawing.Size(42, 21);
            this.lblMemberName.TabIndex = 186;
            this.lblMemberName.Text = "姓名";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblPassword.Location = new System.Drawing.Point(40, 478);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(42, 21);
            this.lblPassword.TabIndex = 34;
            this.lblPassword.Text = "密码";
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.AutoSize = true;
            this.lblConfirmPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblConfirmPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblConfirmPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblConfirmPassword.Location = new System.Drawing.Point(40, 538);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(74, 21);
            this.lblConfirmPassword.TabIndex = 41;
            this.lblConfirmPassword.Text = "确认密码";
            // 
            // lbltipMemberCode
            // 
            this.lbltipMemberCode.AutoSize = true;
            this.lbltipMemberCode.BackColor = System.Drawing.Color.Transparent;
            this.lbltipMemberCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbltipMemberCode.ForeColor = System.Drawing.Color.Red;
            this.lbltipMemberCode.Location = new System.Drawing.Point(9, 36);
            this.lbltipMemberCode.Name = "lbltipMemberCode";
            this.lbltipMemberCode.Size = new System.Drawing.Size(17, 21);
            this.lbltipMemberCode.TabIndex = 199;
            this.lbltipMemberCode.Text = "*";
            // 
            // lbltipTelephone
            // 
            this.lbltipTelephone.AutoSize = true;
            this.lbltipTelephone.BackColor = System.Drawing.Color.Transparent;
            this.lbltipTelephone.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbltipTelephone.ForeColor = System.Drawing.Color.Red;
            this.lbltipTelephone.Location = new System.Drawing.Point(9, 154);
            this.lbltipTelephone.Name = "lbltipTelephone";
            this.lbltipTelephone.Size = new System.Drawing.Size(17, 21);
            this.lbltipTelephone.TabIndex = 200;
            this.lbltipTelephone.Text = "*";
            // 
            // lbltipMemberName
            // 
            this.lbltipMemberName.AutoSize = true;
            this.lbltipMemberName.BackColor = System.Drawing.Color.Transparent;
            this.lbltipMemberName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbltipMemberName.ForeColor = System.Drawing.Color.Red;
            this.lbltipMemberName.Location = new System.Drawing.Point(9, 209);
            this.lbltipMemberName.Name = "lbltipMemberName";
            this.lbltipMemberName.Size = new System.Drawing.Size(17, 21);
            this.lbltipMemberName.TabIndex = 201;
            this.lbltipMemberName.Text = "*";
            // 
            // keyBoardConfirmPassword
            // 
            this.keyBoardConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.keyBoardConfirmPassword.BackColor = System.Drawing.Color.White;
            this.keyBoardConfirmPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoardConfirmPassword.BackgroundImage")));
            this.keyBoardConfirmPassword.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardConfirmPassword.BorderColor = System.Drawing.Color.Silver;
            this.keyBoardConfirmPassword.IsDisabledHideKey = false;
            this.keyBoardConfirmPassword.IsEnterAsTab = false;
            this.keyBoardConfirmPassword.IsFocused = false;
            this.keyBoardConfirmPassword.IsSelectTextWhenEnter = false;
            this.keyBoardConfirmPassword.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardConfirmPassword.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardConfirmPassword.KeyboardOffsetX = -400;
            this.keyBoardConfirmPassword.KeyboardOffsetY = 10;
            this.keyBoardConfirmPassword.KeyboardPadding = new System.Windows.Forms.Padding(2);
            this.keyBoardConfirmPassword.KeyBoardSize = new System.Drawing.Size(1000, 250);
            this.keyBoardConfirmPassword.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.DecimalKeyBoard;
            this.keyBoardConfirmPassword.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardConfirmPassword.KeyBorderIndent = 2;
            this.keyBoardConfirmPassword.KeyBorderRadius = 16;
            this.keyBoardConfirmPassword.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardConfirmPassword.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardConfirmPassword.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardConfirmPassword.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardConfirmPassword.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardConfirmPassword.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardConfirmPassword.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Delete;
            this.keyBoardConfirmPassword.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardConfirmPassword.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoardConfirmPassword.KeyMoneyBackColor = System.Drawing.Color.Empty;
            this.keyBoardConfirmPassword.KeyMoneyForeColor = System.Drawing.Color.White;
            this.keyBoardConfirmPassword.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardConfirmPassword.KeySpace = 2;
            this.keyBoardConfirmPassword.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardConfirmPassword.LinkControl = null;
            this.keyBoardConfirmPassword.Location = new System.Drawing.Point(428, 533);
            this.keyBoardConfirmPassword.LocationReferForm = null;
            this.keyBoardConfirmPassword.Margin = new System.Windows.Forms.Padding(103, 150, 103, 150);
            this.keyBoardConfirmPassword.Name = "keyBoardConfirmPassword";
            this.keyBoardConfirmPassword.Radius = 8;
            this.keyBoardConfirmPassword.Size = new System.Drawing.Size(49, 32);
            this.keyBoardConfirmPassword.TabIndex = 229;
            // 
            // keyBoardPassword
            // 
            this.keyBoardPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.keyBoardPassword.BackColor = System.Drawing.Color.White;
            this.keyBoardPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoardPassword.BackgroundImage")));
            this.keyBoardPassword.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardPassword.BorderColor = System.Drawing.Color.Silver;
            this.keyBoardPassword.IsDisabledHideKey = false;
            this.keyBoardPassword.IsEnterAsTab = false;
            this.keyBoardPassword.IsFocused = false;
            this.keyBoardPassword.IsSelectTextWhenEnter = false;
            this.keyBoardPassword.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardPassword.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardPassword.KeyboardOffsetX = -400;
            this.keyBoardPassword.KeyboardOffsetY = 10;
            this.keyBoardPassword.KeyboardPadding = new System.Windows.Forms.Padding(2);
            this.keyBoardPassword.KeyBoardSize = new System.Drawing.Size(1000, 250);
            this.keyBoardPassword.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.DecimalKeyBoard;
            this.keyBoardPassword.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardPassword.KeyBorderIndent = 2;
            this.keyBoardPassword.KeyBorderRadius = 16;
            this.keyBoardPassword.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardPassword.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardPassword.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardPassword.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardPassword.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardPassword.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardPassword.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Delete;
            this.keyBoardPassword.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardPassword.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoardPassword.KeyMoneyBackColor = System.Drawing.Color.Empty;
            this.keyBoardPassword.KeyMoneyForeColor = System.Drawing.Color.White;
            this.keyBoardPassword.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardPassword.KeySpace = 2;
            this.keyBoardPassword.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardPassword.LinkControl = null;
            this.keyBoardPassword.Location = new System.Drawing.Point(428, 473);
            this.keyBoardPassword.LocationReferForm = null;
            this.keyBoardPassword.Margin = new System.Windows.Forms.Padding(103, 150, 103, 150);
            this.keyBoardPassword.Name = "keyBoardPassword";
            this.keyBoardPassword.Radius = 8;
            this.keyBoardPassword.Size = new System.Drawing.Size(49, 32);
            this.keyBoardPassword.TabIndex = 228;
            // 
            // keyBoardMemberName
            // 
            this.keyBoardMemberName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.keyBoardMemberName.BackColor = System.Drawing.Color.White;
            this.keyBoardMemberName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoardMemberName.BackgroundImage")));
            this.keyBoardMemberName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardMemberName.BorderColor = System.Drawing.Color.Silver;
            this.keyBoardMemberName.IsDisabledHideKey = false;
            this.keyBoardMemberName.IsEnterAsTab = false;
            this.keyBoardMemberName.IsFocused = false;
            this.keyBoardMemberName.IsSelectTextWhenEnter = false;
            this.keyBoardMemberName.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardMemberName.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardMemberName.KeyboardOffsetX = -400;
            this.keyBoardMemberName.KeyboardOffsetY = 10;
            this.keyBoardMemberName.KeyboardPadding = new System.Windows.Forms.Padding(2);
            this.keyBoardMemberName.KeyBoardSize = new System.Drawing.Size(1000, 250);
            this.keyBoardMemberName.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.DecimalKeyBoard;
            this.keyBoardMemberName.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardMemberName.KeyBorderIndent = 2;
            this.keyBoardMemberName.KeyBorderRadius = 16;
            this.keyBoardMemberName.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardMemberName.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardMemberName.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardMemberName.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardMemberName.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardMemberName.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardMemberName.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Delete;
            this.keyBoardMemberName.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardMemberName.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoardMemberName.KeyMoneyBackColor = System.Drawing.Color.Empty;
            this.keyBoardMemberName.KeyMoneyForeColor = System.Drawing.Color.White;
            this.keyBoardMemberName.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardMemberName.KeySpace = 2;
            this.keyBoardMemberName.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardMemberName.LinkControl = null;
            this.keyBoardMemberName.Location = new System.Drawing.Point(428, 204);
            this.keyBoardMemberName.LocationReferForm = null;
            this.keyBoardMemberName.Margin = new System.Windows.Forms.Padding(103, 150, 103, 150);
            this.keyBoardMemberName.Name = "keyBoardMemberName";
            this.keyBoardMemberName.Radius = 8;
            this.keyBoardMemberName.Size = new System.Drawing.Size(49, 32);
            this.keyBoardMemberName.TabIndex = 226;
            // 
            // keyBoardMemberCode
            // 
            this.keyBoardMemberCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.keyBoardMemberCode.BackColor = System.Drawing.Color.White;
            this.keyBoardMemberCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoardMemberCode.BackgroundImage")));
            this.keyBoardMemberCode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardMemberCode.BorderColor = System.Drawing.Color.Silver;
            this.keyBoardMemberCode.IsDisabledHideKey = false;
            this.keyBoardMemberCode.IsEnterAsTab = false;
            this.keyBoardMemberCode.IsFocused = false;
            this.keyBoardMemberCode.IsSelectTextWhenEnter = false;
            this.keyBoardMemberCode.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardMemberCode.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardMemberCode.KeyboardOffsetX = -400;
            this.keyBoardMemberCode.KeyboardOffsetY = 10;
            this.keyBoardMemberCode.KeyboardPadding = new System.Windows.Forms.Padding(2);
            this.keyBoardMemberCode.KeyBoardSize = new System.Drawing.Size(1000, 250);
            this.keyBoardMemberCode.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.DecimalKeyBoard;
            this.keyBoardMemberCode.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardMemberCode.KeyBorderIndent = 2;
            this.keyBoardMemberCode.KeyBorderRadius = 16;
            this.keyBoardMemberCode.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardMemberCode.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardMemberCode.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardMemberCode.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardMemberCode.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardMemberCode.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardMemberCode.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Delete;
            this.keyBoardMemberCode.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardMemberCode.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoardMemberCode.KeyMoneyBackColor = System.Drawing.Color.Empty;
            this.keyBoardMemberCode.KeyMoneyForeColor = System.Drawing.Color.White;
            this.keyBoardMemberCode.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardMemberCode.KeySpace = 2;
            this.keyBoardMemberCode.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardMemberCode.LinkControl = null;
            this.keyBoardMemberCode.Location = new System.Drawing.Point(428, 30);
            this.keyBoardMemberCode.LocationReferForm = null;
            this.keyBoardMemberCode.Margin = new System.Windows.Forms.Padding(103, 150, 103, 150);
            this.keyBoardMemberCode.Name = "keyBoardMemberCode";
            this.keyBoardMemberCode.Radius = 8;
            this.keyBoardMemberCode.Size = new System.Drawing.Size(49, 32);
            this.keyBoardMemberCode.TabIndex = 222;
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.panelEx1.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.InExcludeTopBorder;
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
            this.panelEx1.Location = new System.Drawing.Point(31, 80);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.panelEx1.Radius = 16;
            this.panelEx1.RightBorderIndent = 0;
            this.panelEx1.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx1.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.LeftTop;
            this.panelEx1.ShadowWidth = 0;
            this.panelEx1.Size = new System.Drawing.Size(450, 46);
            this.panelEx1.TabIndex = 2;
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
            this.cmbMemberType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbMemberType.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.OnlyArrow;
            this.cmbMemberType.BackColor = System.Drawing.Color.White;
            this.cmbMemberType.BorderColor = System.Drawing.Color.White;
            this.cmbMemberType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbMemberType.ForeColor = System.Drawing.Color.Black;
            this.cmbMemberType.Location = new System.Drawing.Point(180, 5);
            this.cmbMemberType.Margin = new System.Windows.Forms.Padding(4);
            this.cmbMemberType.Name = "cmbMemberType";
            this.cmbMemberType.OffsetY = 0;
            this.cmbMemberType.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cmbMemberType.Radius = 0;
            this.cmbMemberType.Size = new System.Drawing.Size(260, 36);
            this.cmbMemberType.TabIndex = 2;
            // 
            // txtMemberCode
            // 
            this.txtMemberCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMemberCode.BackColor = System.Drawing.Color.White;
            this.txtMemberCode.BorderColor = System.Drawing.Color.White;
            this.txtMemberCode.ClearButtonClickWidth = 40;
            this.txtMemberCode.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.txtMemberCode.ClearButtonOffsetX = -12;
            this.txtMemberCode.ClearButtonOffsetY = -1;
            this.txtMemberCode.ClearButtonSize = 9;
            this.txtMemberCode.CustomPadding = new System.Windows.Forms.Padding(10, 2, 2, 0);
            this.txtMemberCode.DecimalPlaces = 0;
            this.txtMemberCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemberCode.ForeColor = System.Drawing.Color.Black;
            this.txtMemberCode.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtMemberCode.IsAutoModifyEmptyToZero = true;
            this.txtMemberCode.IsInputOnlyInputChinese = false;
            this.txtMemberCode.IsOnlyInputNumeric = false;
            this.txtMemberCode.IsSelectTextWhenEnter = true;
            this.txtMemberCode.IsShowClearButton = false;
            this.txtMemberCode.IsShowZero = false;
            this.txtMemberCode.IsTrimTailZero = false;
            this.txtMemberCode.KeyBoardIcon = null;
            this.txtMemberCode.Location = new System.Drawing.Point(116, 24);
            this.txtMemberCode.Margin = new System.Windows.Forms.Padding(0);
            this.txtMemberCode.Maximum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            0});
            this.txtMemberCode.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMemberCode.Name = "txtMemberCode";
            this.txtMemberCode.Padding = new System.Windows.Forms.Padding(10, 11, 3, 11);
            this.txtMemberCode.Radius = 16;
            this.txtMemberCode.Size = new System.Drawing.Size(306, 43);
            this.txtMemberCode.TabIndex = 1;
            this.txtMemberCode.Tail = "";
            this.txtMemberCode.TailOffsetX = 0;
            this.txtMemberCode.TailOffsetY = 0;
            this.txtMemberCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPhone
            // 
            this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPhone.BackColor = System.Drawing.Color.White;
            this.txtPhone.BorderColor = System.Drawing.Color.White;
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
            this.txtPhone.IsOnlyInputNumeric = true;
            this.txtPhone.IsSelectTextWhenEnter = true;
            this.txtPhone.IsShowClearButton = false;
            this.txtPhone.IsShowZero = false;
            this.txtPhone.IsTrimTailZero = false;
            this.txtPhone.KeyBoardIcon = null;
            this.txtPhone.Location = new System.Drawing.Point(116, 139);
            this.txtPhone.Margin = new System.Windows.Forms.Padding(0);
            this.txtPhone.Maximum = new decimal(new int[] {
            -727379968,
            232,
            0,
            0});
            this.txtPhone.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Padding = new System.Windows.Forms.Padding(10, 11, 3, 11);
            this.txtPhone.Radius = 16;
            this.txtPhone.Size = new System.Drawing.Size(306, 43);
            this.txtPhone.TabIndex = 3;
            this.txtPhone.Tail = "";
            this.txtPhone.TailOffsetX = 0;
            this.txtPhone.TailOffsetY = 0;
            this.txtPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panelEx2
            // 
            this.panelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.panelEx2.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.InExcludeTopBorder;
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
            this.panelEx2.Location = new System.Drawing.Point(32, 317);
            this.panelEx2.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.panelEx2.Radius = 16;
            this.panelEx2.RightBorderIndent = 0;
            this.panelEx2.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx2.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.LeftTop;
            this.panelEx2.ShadowWidth = 0;
            this.panelEx2.Size = new System.Drawing.Size(450, 46);
            this.panelEx2.TabIndex = 5;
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
            this.dtpBirthday.IconStyle = Microsoft.WinControls.Default.DateIconStyle.Hide;
            this.dtpBirthday.IsCanSelect = true;
            this.dtpBirthday.IsDrawBorder = true;
            this.dtpBirthday.Location = new System.Drawing.Point(277, 3);
            this.dtpBirthday.Margin = new System.Windows.Forms.Padding(4);
            this.dtpBirthday.Name = "dtpBirthday";
            this.dtpBirthday.Padding = new System.Windows.Forms.Padding(8, 2, 4, 2);
            this.dtpBirthday.Radius = 16;
            this.dtpBirthday.ReadOnly = false;
            this.dtpBirthday.Size = new System.Drawing.Size(165, 40);
            this.dtpBirthday.StyleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpBirthday.StyleForeColor = System.Drawing.Color.White;
            this.dtpBirthday.StyleSelectForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpBirthday.TabIndex = 5;
            this.dtpBirthday.Value = new System.DateTime(2018, 3, 16, 8, 53, 22, 585);
            // 
            // lblBirthday
            // 
            this.lblBirthday.AutoSize = true;
            this.lblBirthday.BackColor = System.Drawing.Color.Transparent;
            this.lblBirthday.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBirthday.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblBirthday.Location = new System.Drawing.Point(9, 11);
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
            this.txtMemberName.BorderColor = System.Drawing.Color.White;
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
            this.txtMemberName.IsShowClearButton = false;
            this.txtMemberName.IsShowZero = false;
            this.txtMemberName.IsTrimTailZero = false;
            this.txtMemberName.KeyBoardIcon = null;
            this.txtMemberName.Location = new System.Drawing.Point(116, 198);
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
            this.txtMemberName.Padding = new System.Windows.Forms.Padding(10, 11, 3, 11);
            this.txtMemberName.Radius = 16;
            this.txtMemberName.Size = new System.Drawing.Size(259, 43);
            this.txtMemberName.TabIndex = 4;
            this.txtMemberName.Tail = "";
            this.txtMemberName.TailOffsetX = 0;
            this.txtMemberName.TailOffsetY = 0;
            this.txtMemberName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ccSex
            // 
            this.ccSex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.ccSex.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.InExcludeTopBorder;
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
            this.ccSex.Location = new System.Drawing.Point(32, 376);
            this.ccSex.Margin = new System.Windows.Forms.Padding(0);
            this.ccSex.Name = "ccSex";
            this.ccSex.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.ccSex.Radius = 16;
            this.ccSex.RightBorderIndent = 0;
            this.ccSex.ShadowColor = System.Drawing.Color.Empty;
            this.ccSex.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.LeftTop;
            this.ccSex.ShadowWidth = 0;
            this.ccSex.Size = new System.Drawing.Size(450, 46);
            this.ccSex.TabIndex = 6;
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
            this.radioman.Location = new System.Drawing.Point(323, 11);
            this.radioman.Name = "radioman";
            this.radioman.Size = new System.Drawing.Size(44, 25);
            this.radioman.TabIndex = 6;
            this.radioman.TabStop = true;
            this.radioman.Text = "男";
            this.radioman.UseVisualStyleBackColor = true;
            // 
            // radiowoman
            // 
            this.radiowoman.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radiowoman.AutoSize = true;
            this.radiowoman.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radiowoman.Location = new System.Drawing.Point(395, 11);
            this.radiowoman.Name = "radiowoman";
            this.radiowoman.Size = new System.Drawing.Size(44, 25);
            this.radiowoman.TabIndex = 6;
            this.radiowoman.Text = "女";
            this.radiowoman.UseVisualStyleBackColor = true;
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.BackColor = System.Drawing.Color.White;
            this.txtPassword.BorderColor = System.Drawing.Color.White;
            this.txtPassword.ClearButtonClickWidth = 40;
            this.txtPassword.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.txtPassword.ClearButtonOffsetX = -12;
            this.txtPassword.ClearButtonOffsetY = -1;
            this.txtPassword.ClearButtonSize = 9;
            this.txtPassword.CustomPadding = new System.Windows.Forms.Padding(10, 2, 2, 0);
            this.txtPassword.DecimalPlaces = 0;
            this.txtPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPassword.ForeColor = System.Drawing.Color.Black;
            this.txtPassword.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtPassword.IsAutoModifyEmptyToZero = true;
            this.txtPassword.IsInputOnlyInputChinese = false;
            this.txtPassword.IsOnlyInputNumeric = false;
            this.txtPassword.IsSelectTextWhenEnter = true;
            this.txtPassword.IsShowClearButton = false;
            this.txtPassword.IsShowZero = false;
            this.txtPassword.IsTrimTailZero = false;
            this.txtPassword.KeyBoardIcon = null;
            this.txtPassword.Location = new System.Drawing.Point(116, 471);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(0);
            this.txtPassword.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtPassword.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Padding = new System.Windows.Forms.Padding(10, 7, 3, 7);
            this.txtPassword.Radius = 16;
            this.txtPassword.Size = new System.Drawing.Size(306, 34);
            this.txtPassword.TabIndex = 7;
            this.txtPassword.Tail = "";
            this.txtPassword.TailOffsetX = 0;
            this.txtPassword.TailOffsetY = 0;
            this.txtPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // flash
            // 
            this.flash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.flash.BackColor = System.Drawing.Color.White;
            this.flash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.flash.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flash.ForeColor = System.Drawing.Color.Red;
            this.flash.IsApplyArcStyle = false;
            this.flash.IsAutoSize = false;
            this.flash.IsDynamicShow = true;
            this.flash.IsShowClose = false;
            this.flash.IsShowIcon = false;
            this.flash.Location = new System.Drawing.Point(32, 605);
            this.flash.Margin = new System.Windows.Forms.Padding(4);
            this.flash.Name = "flash";
            this.flash.Size = new System.Drawing.Size(50, 25);
            this.flash.TabIndex = 198;
            this.flash.Visible = false;
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfirmPassword.BackColor = System.Drawing.Color.White;
            this.txtConfirmPassword.BorderColor = System.Drawing.Color.White;
            this.txtConfirmPassword.ClearButtonClickWidth = 40;
            this.txtConfirmPassword.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.txtConfirmPassword.ClearButtonOffsetX = -12;
            this.txtConfirmPassword.ClearButtonOffsetY = -1;
            this.txtConfirmPassword.ClearButtonSize = 9;
            this.txtConfirmPassword.CustomPadding = new System.Windows.Forms.Padding(10, 2, 2, 0);
            this.txtConfirmPassword.DecimalPlaces = 0;
            this.txtConfirmPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtConfirmPassword.ForeColor = System.Drawing.Color.Black;
            this.txtConfirmPassword.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtConfirmPassword.IsAutoModifyEmptyToZero = true;
            this.txtConfirmPassword.IsInputOnlyInputChinese = false;
            this.txtConfirmPassword.IsOnlyInputNumeric = false;
            this.txtConfirmPassword.IsSelectTextWhenEnter = true;
            this.txtConfirmPassword.IsShowClearButton = false;
            this.txtConfirmPassword.IsShowZero = false;
            this.txtConfirmPassword.IsTrimTailZero = false;
            this.txtConfirmPassword.KeyBoardIcon = null;
            this.txtConfirmPassword.Location = new System.Drawing.Point(119, 531);
            this.txtConfirmPassword.Margin = new System.Windows.Forms.Padding(0);
            this.txtConfirmPassword.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtConfirmPassword.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.Padding = new System.Windows.Forms.Padding(10, 7, 3, 7);
            this.txtConfirmPassword.Radius = 16;
            this.txtConfirmPassword.Size = new System.Drawing.Size(306, 34);
            this.txtConfirmPassword.TabIndex = 8;
            this.txtConfirmPassword.Tail = "";
            this.txtConfirmPassword.TailOffsetX = 0;
            this.txtConfirmPassword.TailOffsetY = 0;
            this.txtConfirmPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panelEx3
            // 
            this.panelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx3.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx3.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx3.ArrowHeight = 0;
            this.panelEx3.ArrowOffset = 50;
            this.panelEx3.ArrowWidth = 0;
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelEx3.BottomBorderIndent = 0;
            this.panelEx3.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.InExcludeTopBorder;
            this.panelEx3.ForeColor = System.Drawing.Color.Black;
            this.panelEx3.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx3.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx3.HeaderBottomLineOffsetWidth = 0;
            this.panelEx3.HeaderBottomLineOffsetX = 0;
            this.panelEx3.HeaderBottomLineOffsetY = 0;
            this.panelEx3.HeaderBottomLineVisible = false;
            this.panelEx3.HeaderHeight = 0;
            this.panelEx3.HeaderWidth = 0;
            this.panelEx3.IsHideBottomBorder = false;
            this.panelEx3.IsHideLeftBorder = false;
            this.panelEx3.IsHideRightBorder = false;
            this.panelEx3.IsHideTopBorder = false;
            this.panelEx3.IsIgnoreBorder = false;
            this.panelEx3.IsIgnoreFillHeaderBackColor = false;
            this.panelEx3.LeftBorderIndent = 0;
            this.panelEx3.Location = new System.Drawing.Point(31, 23);
            this.panelEx3.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.panelEx3.Radius = 16;
            this.panelEx3.RightBorderIndent = 0;
            this.panelEx3.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx3.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.LeftTop;
            this.panelEx3.ShadowWidth = 0;
            this.panelEx3.Size = new System.Drawing.Size(450, 46);
            this.panelEx3.TabIndex = 223;
            // 
            // panelEx4
            // 
            this.panelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx4.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx4.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx4.ArrowHeight = 0;
            this.panelEx4.ArrowOffset = 50;
            this.panelEx4.ArrowWidth = 0;
            this.panelEx4.BackColor = System.Drawing.Color.White;
            this.panelEx4.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelEx4.BottomBorderIndent = 0;
            this.panelEx4.Controls.Add(this.keyBoardPhone);
            this.panelEx4.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.InExcludeTopBorder;
            this.panelEx4.ForeColor = System.Drawing.Color.Black;
            this.panelEx4.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx4.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx4.HeaderBottomLineOffsetWidth = 0;
            this.panelEx4.HeaderBottomLineOffsetX = 0;
            this.panelEx4.HeaderBottomLineOffsetY = 0;
            this.panelEx4.HeaderBottomLineVisible = false;
            this.panelEx4.HeaderHeight = 0;
            this.panelEx4.HeaderWidth = 0;
            this.panelEx4.IsHideBottomBorder = false;
            this.panelEx4.IsHideLeftBorder = false;
            this.panelEx4.IsHideRightBorder = false;
            this.panelEx4.IsHideTopBorder = false;
            this.panelEx4.IsIgnoreBorder = false;
            this.panelEx4.IsIgnoreFillHeaderBackColor = false;
            this.panelEx4.LeftBorderIndent = 0;
            this.panelEx4.Location = new System.Drawing.Point(31, 138);
            this.panelEx4.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.panelEx4.Radius = 16;
            this.panelEx4.RightBorderIndent = 0;
            this.panelEx4.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx4.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.LeftTop;
            this.panelEx4.ShadowWidth = 0;
            this.panelEx4.Size = new System.Drawing.Size(450, 46);
            this.panelEx4.TabIndex = 224;
            // 
            // keyBoardPhone
            // 
            this.keyBoardPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.keyBoardPhone.BackColor = System.Drawing.Color.White;
            this.keyBoardPhone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoardPhone.BackgroundImage")));
            this.keyBoardPhone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardPhone.BorderColor = System.Drawing.Color.Silver;
            this.keyBoardPhone.IsDisabledHideKey = false;
            this.keyBoardPhone.IsEnterAsTab = false;
            this.keyBoardPhone.IsFocused = false;
            this.keyBoardPhone.IsSelectTextWhenEnter = false;
            this.keyBoardPhone.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardPhone.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardPhone.KeyboardOffsetX = -400;
            this.keyBoardPhone.KeyboardOffsetY = 10;
            this.keyBoardPhone.KeyboardPadding = new System.Windows.Forms.Padding(2);
            this.keyBoardPhone.KeyBoardSize = new System.Drawing.Size(1000, 250);
            this.keyBoardPhone.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.DecimalKeyBoard;
            this.keyBoardPhone.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardPhone.KeyBorderIndent = 2;
            this.keyBoardPhone.KeyBorderRadius = 16;
            this.keyBoardPhone.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardPhone.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardPhone.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardPhone.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardPhone.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardPhone.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardPhone.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Delete;
            this.keyBoardPhone.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardPhone.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoardPhone.KeyMoneyBackColor = System.Drawing.Color.Empty;
            this.keyBoardPhone.KeyMoneyForeColor = System.Drawing.Color.White;
            this.keyBoardPhone.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Confirm;
            this.keyBoardPhone.KeySpace = 2;
            this.keyBoardPhone.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardPhone.LinkControl = null;
            this.keyBoardPhone.Location = new System.Drawing.Point(397, 8);
            this.keyBoardPhone.LocationReferForm = null;
            this.keyBoardPhone.Margin = new System.Windows.Forms.Padding(103, 150, 103, 150);
            this.keyBoardPhone.Name = "keyBoardPhone";
            this.keyBoardPhone.Radius = 8;
            this.keyBoardPhone.Size = new System.Drawing.Size(49, 32);
            this.keyBoardPhone.TabIndex = 225;
            // 
            // panelEx5
            // 
            this.panelEx5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx5.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx5.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx5.ArrowHeight = 0;
            this.panelEx5.ArrowOffset = 50;
            this.panelEx5.ArrowWidth = 0;
            this.panelEx5.BackColor = System.Drawing.Color.White;
            this.panelEx5.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelEx5.BottomBorderIndent = 0;
            this.panelEx5.Controls.Add(this.pbHandW);
            this.panelEx5.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.InExcludeTopBorder;
            this.panelEx5.ForeColor = System.Drawing.Color.Black;
            this.panelEx5.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx5.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx5.HeaderBottomLineOffsetWidth = 0;
            this.panelEx5.HeaderBottomLineOffsetX = 0;
            this.panelEx5.HeaderBottomLineOffsetY = 0;
            this.panelEx5.HeaderBottomLineVisible = false;
            this.panelEx5.HeaderHeight = 0;
            this.panelEx5.HeaderWidth = 0;
            this.panelEx5.IsHideBottomBorder = false;
            this.panelEx5.IsHideLeftBorder = false;
            this.panelEx5.IsHideRightBorder = false;
            this.panelEx5.IsHideTopBorder = false;
            this.panelEx5.IsIgnoreBorder = false;
            this.panelEx5.IsIgnoreFillHeaderBackColor = false;
            this.panelEx5.LeftBorderIndent = 0;
            this.panelEx5.Location = new System.Drawing.Point(31, 197);
            this.panelEx5.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.panelEx5.Radius = 16;
            this.panelEx5.RightBorderIndent = 0;
            this.panelEx5.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx5.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.LeftTop;
            this.panelEx5.ShadowWidth = 0;
            this.panelEx5.Size = new System.Drawing.Size(450, 46);
            this.panelEx5.TabIndex = 227;
            // 
            // panelEx6
            // 
            this.panelEx6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx6.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx6.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx6.ArrowHeight = 0;
            this.panelEx6.ArrowOffset = 50;
            this.panelEx6.ArrowWidth = 0;
            this.panelEx6.BackColor = System.Drawing.Color.White;
            this.panelEx6.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelEx6.BottomBorderIndent = 0;
            this.panelEx6.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.InExcludeTopBorder;
            this.panelEx6.ForeColor = System.Drawing.Color.Black;
            this.panelEx6.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx6.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx6.HeaderBottomLineOffsetWidth = 0;
            this.panelEx6.HeaderBottomLineOffsetX = 0;
            this.panelEx6.HeaderBottomLineOffsetY = 0;
            this.panelEx6.HeaderBottomLineVisible = false;
            this.panelEx6.HeaderHeight = 0;
            this.panelEx6.HeaderWidth = 0;
            this.panelEx6.IsHideBottomBorder = false;
            this.panelEx6.IsHideLeftBorder = false;
            this.panelEx6.IsHideRightBorder = false;
            this.panelEx6.IsHideTopBorder = false;
            this.panelEx6.IsIgnoreBorder = false;
            this.panelEx6.IsIgnoreFillHeaderBackColor = false;
            this.panelEx6.LeftBorderIndent = 0;
            this.panelEx6.Location = new System.Drawing.Point(31, 466);
            this.panelEx6.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.panelEx6.Radius = 16;
            this.panelEx6.RightBorderIndent = 0;
            this.panelEx6.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx6.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.LeftTop;
            this.panelEx6.ShadowWidth = 0;
            this.panelEx6.Size = new System.Drawing.Size(450, 46);
            this.panelEx6.TabIndex = 230;
            // 
            // panelEx7
            // 
            this.panelEx7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx7.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx7.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx7.ArrowHeight = 0;
            this.panelEx7.ArrowOffset = 50;
            this.panelEx7.ArrowWidth = 0;
            this.panelEx7.BackColor = System.Drawing.Color.White;
            this.panelEx7.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelEx7.BottomBorderIndent = 0;
            this.panelEx7.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.InExcludeTopBorder;
            this.panelEx7.ForeColor = System.Drawing.Color.Black;
            this.panelEx7.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx7.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx7.HeaderBottomLineOffsetWidth = 0;
            this.panelEx7.HeaderBottomLineOffsetX = 0;
            this.panelEx7.HeaderBottomLineOffsetY = 0;
            this.panelEx7.HeaderBottomLineVisible = false;
            this.panelEx7.HeaderHeight = 0;
            this.panelEx7.HeaderWidth = 0;
            this.panelEx7.IsHideBottomBorder = false;
            this.panelEx7.IsHideLeftBorder = false;
            this.panelEx7.IsHideRightBorder = false;
            this.panelEx7.IsHideTopBorder = false;
            this.panelEx7.IsIgnoreBorder = false;
            this.panelEx7.IsIgnoreFillHeaderBackColor = false;
            this.panelEx7.LeftBorderIndent = 0;
            this.panelEx7.Location = new System.Drawing.Point(31, 526);
            this.panelEx7.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.panelEx7.Radius = 16;
            this.panelEx7.RightBorderIndent = 0;
            this.panelEx7.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx7.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.LeftTop;
            this.panelEx7.ShadowWidth = 0;
            this.panelEx7.Size = new System.Drawing.Size(450, 46);
            this.panelEx7.TabIndex = 231;
            // 
            // lblTipMemberType
            // 
            this.lblTipMemberType.AutoSize = true;
            this.lblTipMemberType.BackColor = System.Drawing.Color.Transparent;
            this.lblTipMemberType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTipMemberType.ForeColor = System.Drawing.Color.Red;
            this.lblTipMemberType.Location = new System.Drawing.Point(9, 92);
            this.lblTipMemberType.Name = "lblTipMemberType";
            this.lblTipMemberType.Size = new System.Drawing.Size(17, 21);
            this.lblTipMemberType.TabIndex = 232;
            this.lblTipMemberType.Text = "*";
            // 
            // ccMemo
            // 
            this.ccMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ccMemo.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ccMemo.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.ccMemo.ArrowHeight = 0;
            this.ccMemo.ArrowOffset = 50;
            this.ccMemo.ArrowWidth = 0;
            this.ccMemo.BackColor = System.Drawing.Color.White;
            this.ccMemo.BorderColor = System.Drawing.Color.Gainsboro;
            this.ccMemo.BottomBorderIndent = 0;
            this.ccMemo.Controls.Add(this.pictureBox1);
            this.ccMemo.Controls.Add(this.txtMemo);
            this.ccMemo.Controls.Add(this.lblMemo);
            this.ccMemo.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.InExcludeTopBorder;
            this.ccMemo.ForeColor = System.Drawing.Color.Black;
            this.ccMemo.HeaderBackColor = System.Drawing.Color.Empty;
            this.ccMemo.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.ccMemo.HeaderBottomLineOffsetWidth = 0;
            this.ccMemo.HeaderBottomLineOffsetX = 0;
            this.ccMemo.HeaderBottomLineOffsetY = 0;
            this.ccMemo.HeaderBottomLineVisible = false;
            this.ccMemo.HeaderHeight = 0;
            this.ccMemo.HeaderWidth = 0;
            this.ccMemo.IsHideBottomBorder = false;
            this.ccMemo.IsHideLeftBorder = false;
            this.ccMemo.IsHideRightBorder = false;
            this.ccMemo.IsHideTopBorder = false;
            this.ccMemo.IsIgnoreBorder = false;
            this.ccMemo.IsIgnoreFillHeaderBackColor = false;
            this.ccMemo.LeftBorderIndent = 0;
            this.ccMemo.Location = new System.Drawing.Point(32, 259);
            this.ccMemo.Margin = new System.Windows.Forms.Padding(0);
            this.ccMemo.Name = "ccMemo";
            this.ccMemo.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.ccMemo.Radius = 16;
            this.ccMemo.RightBorderIndent = 0;
            this.ccMemo.ShadowColor = System.Drawing.Color.Empty;
            this.ccMemo.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.LeftTop;
            this.ccMemo.ShadowWidth = 0;
            this.ccMemo.Size = new System.Drawing.Size(450, 46);
            this.ccMemo.TabIndex = 233;
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMemo.BackColor = System.Drawing.Color.White;
            this.txtMemo.BorderColor = System.Drawing.Color.White;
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
            this.txtMemo.IsShowClearButton = false;
            this.txtMemo.IsShowZero = false;
            this.txtMemo.IsTrimTailZero = false;
            this.txtMemo.KeyBoardIcon = null;
            this.txtMemo.Location = new System.Drawing.Point(84, 2);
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
            this.txtMemo.Padding = new System.Windows.Forms.Padding(10, 11, 3, 11);
            this.txtMemo.Radius = 16;
            this.txtMemo.Size = new System.Drawing.Size(312, 43);
            this.txtMemo.TabIndex = 190;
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
            this.lblMemo.Location = new System.Drawing.Point(8, 13);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(42, 21);
            this.lblMemo.TabIndex = 189;
            this.lblMemo.Text = "备注";
            // 
            // pbHandW
            // 
            this.pbHandW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.pbHandW.BackColor = System.Drawing.SystemColors.Window;
            this.pbHandW.BackgroundImage = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.HandWrite;
            this.pbHandW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbHandW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbHandW.Location = new System.Drawing.Point(346, 5);
            this.pbHandW.Name = "pbHandW";
            this.pbHandW.Size = new System.Drawing.Size(46, 35);
            this.pbHandW.TabIndex = 234;
            this.pbHandW.TabStop = false;
            this.pbHandW.Click += new System.EventHandler(this.pbHandW_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox1.BackgroundImage = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.HandWrite;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Location = new System.Drawing.Point(399, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(46, 35);
            this.pictureBox1.TabIndex = 235;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // BaseInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ccMemo);
            this.Controls.Add(this.lblTipMemberType);
            this.Controls.Add(this.keyBoardConfirmPassword);
            this.Controls.Add(this.keyBoardPassword);
            this.Controls.Add(this.keyBoardMemberName);
            this.Controls.Add(this.keyBoardMemberCode);
            this.Controls.Add(this.lbltipMemberName);
            this.Controls.Add(this.lbltipTelephone);
            this.Controls.Add(this.lbltipMemberCode);
            this.Controls.Add(this.lblMemberCode);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.txtMemberCode);
            this.Controls.Add(this.lblTelephone);
            this.Controls.Add(this.lblMemberName);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.ccSex);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.flash);
            this.Controls.Add(this.txtConfirmPassword);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.panelEx6);
            this.Controls.Add(this.panelEx7);
            this.Controls.Add(this.txtMemberName);
            this.Controls.Add(this.panelEx5);
            this.DoubleBuffered = true;
            this.Name = "BaseInfo";
            this.Size = new System.Drawing.Size(514, 637);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.ccSex.ResumeLayout(false);
            this.ccSex.PerformLayout();
            this.panelEx4.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            this.ccMemo.ResumeLayout(false);
            this.ccMemo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHandW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblMemberCode;
        private Microsoft.WinControls.Default.TextBoxUC txtMemberCode;
        private System.Windows.Forms.Label lblMemberType;
        public Microsoft.WinControls.Default.ComboBoxUC cmbMemberType;
        private System.Windows.Forms.Label lblTelephone;
        private Microsoft.WinControls.Default.TextBoxUC txtPhone;
        private System.Windows.Forms.Label lblMemberName;
        private Microsoft.WinControls.Default.TextBoxUC txtMemberName;
        private Microsoft.WinControls.Default.PanelEx panelEx1;
        private Microsoft.WinControls.Default.PanelEx panelEx2;
        private Microsoft.WinControls.Default.DateTimePickerEx dtpBirthday;
        private System.Windows.Forms.Label lblBirthday;
        private Microsoft.WinControls.Default.PanelEx ccSex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioman;
        private System.Windows.Forms.RadioButton radiowoman;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblConfirmPassword;
        private Microsoft.WinControls.Default.TextBoxUC txtPassword;
        private Microsoft.WinControls.Default.TextBoxUC txtConfirmPassword;
        private System.Windows.Forms.Label lbltipMemberCode;
        private System.Windows.Forms.Label lbltipTelephone;
        private System.Windows.Forms.Label lbltipMemberName;
        private Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive.MemberProxy _Proxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive.MemberProxy();
        private Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CardReader.CardReaderProxy _card = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CardReader.CardReaderProxy();
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon keyBoardMemberCode;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon keyBoardConfirmPassword;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon keyBoardPassword;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon keyBoardMemberName;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon keyBoardPhone;

        private FrmAdd mainForm;

        private Microsoft.WinControls.Default.PanelEx panelEx3;
        private Microsoft.WinControls.Default.PanelEx panelEx4;
        private Microsoft.WinControls.Default.PanelEx panelEx5;
        private Microsoft.WinControls.Default.PanelEx panelEx6;
        private Microsoft.WinControls.Default.PanelEx panelEx7;
        private System.Windows.Forms.Label lblTipMemberType;
        private Microsoft.WinControls.Default.PanelEx ccMemo;
        private Microsoft.WinControls.Default.TextBoxUC txtMemo;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.PictureBox pbHandW;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
