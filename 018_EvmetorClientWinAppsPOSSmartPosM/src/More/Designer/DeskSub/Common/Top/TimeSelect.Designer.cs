namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Top
{
    partial class TimeSelect
    {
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.searchcc = new Microsoft.WinControls.Default.PanelEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucHorizontalList1 = new Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Common.DateCrossList.UCHorizontalList();
            this.wsSearch = new Microsoft.WinControls.Default.SelectControl.WinSelect();
            this.dtpTo = new Microsoft.WinControls.Default.DateTimePickerEx();
            this.cmbTimeType = new Microsoft.WinControls.Default.ComboBoxUC();
            this.searchcc.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchcc
            // 
            this.searchcc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchcc.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchcc.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.searchcc.ArrowHeight = 0;
            this.searchcc.ArrowOffset = 50;
            this.searchcc.ArrowWidth = 0;
            this.searchcc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.searchcc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.searchcc.BottomBorderIndent = 0;
            this.searchcc.Controls.Add(this.panel1);
            this.searchcc.Controls.Add(this.wsSearch);
            this.searchcc.Controls.Add(this.dtpTo);
            this.searchcc.Controls.Add(this.cmbTimeType);
            this.searchcc.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.FineRadius;
            this.searchcc.HeaderBackColor = System.Drawing.Color.Empty;
            this.searchcc.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.searchcc.HeaderBottomLineOffsetWidth = 0;
            this.searchcc.HeaderBottomLineOffsetX = 0;
            this.searchcc.HeaderBottomLineOffsetY = 0;
            this.searchcc.HeaderBottomLineVisible = false;
            this.searchcc.HeaderHeight = 0;
            this.searchcc.HeaderWidth = 0;
            this.searchcc.IsHideBottomBorder = false;
            this.searchcc.IsHideLeftBorder = false;
            this.searchcc.IsHideRightBorder = false;
            this.searchcc.IsHideTopBorder = false;
            this.searchcc.IsIgnoreBorder = false;
            this.searchcc.IsIgnoreFillHeaderBackColor = false;
            this.searchcc.LeftBorderIndent = 0;
            this.searchcc.Location = new System.Drawing.Point(7, 2);
            this.searchcc.Margin = new System.Windows.Forms.Padding(0);
            this.searchcc.Name = "searchcc";
            this.searchcc.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.searchcc.Radius = 12;
            this.searchcc.RightBorderIndent = 0;
            this.searchcc.ShadowColor = System.Drawing.Color.Empty;
            this.searchcc.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.LeftTop;
            this.searchcc.ShadowWidth = 0;
            this.searchcc.Size = new System.Drawing.Size(736, 56);
            this.searchcc.TabIndex = 168;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.ucHorizontalList1);
            this.panel1.Location = new System.Drawing.Point(8, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(350, 54);
            this.panel1.TabIndex = 171;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // ucHorizontalList1
            // 
            this.ucHorizontalList1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucHorizontalList1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.ucHorizontalList1.DataSource = null;
            this.ucHorizontalList1.IsAutoSelectFirst = true;
            this.ucHorizontalList1.Location = new System.Drawing.Point(0, 0);
            this.ucHorizontalList1.Margin = new System.Windows.Forms.Padding(0);
            this.ucHorizontalList1.Name = "ucHorizontalList1";
            this.ucHorizontalList1.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ucHorizontalList1.SelectedItem = null;
            this.ucHorizontalList1.Size = new System.Drawing.Size(350, 55);
            this.ucHorizontalList1.TabIndex = 0;
            this.ucHorizontalList1.SelectedItemEvent += new System.EventHandler(this.ucHorizontalList1_SelectedItemEvent);
            // 
            // wsSearch
            // 
            this.wsSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.wsSearch.AutoSize = true;
            this.wsSearch.BackColor = System.Drawing.Color.White;
            this.wsSearch.Binder.DisplayMember = null;
            this.wsSearch.Binder.ListName = null;
            this.wsSearch.Binder.TailMemeber = null;
            this.wsSearch.Binder.ValueMemeber = null;
            this.wsSearch.BorderColor = System.Drawing.Color.Silver;
            this.wsSearch.Config = null;
            this.wsSearch.Data = null;
            this.wsSearch.DelaySearchSpan = 250;
            this.wsSearch.DialogPresentPosition = Microsoft.WinControls.Default.SelectControl.DialogPresentPosition.Bottom;
            this.wsSearch.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.wsSearch.DisabledBorderColor = System.Drawing.Color.Silver;
            this.wsSearch.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.wsSearch.EnterText = "";
            this.wsSearch.EnterValue = "";
            this.wsSearch.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.wsSearch.FocusBorderColor = System.Drawing.Color.Empty;
            this.wsSearch.FocusForeColor = System.Drawing.Color.White;
            this.wsSearch.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.wsSearch.IsClearTextWhenEnter = false;
            this.wsSearch.IsClearTextWhenEsc = true;
            this.wsSearch.IsManualPopupFrom = true;
            this.wsSearch.IsSelectTextWhenEnter = false;
            this.wsSearch.IsSendTabWhenEnter = false;
            this.wsSearch.Location = new System.Drawing.Point(589, 10);
            this.wsSearch.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.wsSearch.Name = "wsSearch";
            this.wsSearch.NoFoundPrompt = null;
            this.wsSearch.Padding = new System.Windows.Forms.Padding(10, 0, 6, 0);
            this.wsSearch.PreviousText = "";
            this.wsSearch.PreviousValue = "";
            this.wsSearch.Prompt = "输入手机号或姓名";
            this.wsSearch.Radius = 8;
            this.wsSearch.ReadOnly = false;
            this.wsSearch.SearchHandler = null;
            this.wsSearch.SearchMode = Microsoft.WinControls.Default.SelectControl.SearchDialogPresentMode.WhenFocus;
            this.wsSearch.SelectButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.Magnifier;
            this.wsSearch.SelectForm = null;
            this.wsSearch.Size = new System.Drawing.Size(141, 33);
            this.wsSearch.TabIndex = 170;
            this.wsSearch.tag = null;
            this.wsSearch.Value = "";
            // 
            // dtpTo
            // 
            this.dtpTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpTo.BackColor = System.Drawing.Color.White;
            this.dtpTo.CustomBorderColor = System.Drawing.Color.Silver;
            this.dtpTo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpTo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dtpTo.Format = "yyyy/MM/dd";
            this.dtpTo.IconPosition = Microsoft.WinControls.Default.ControlIconPosition.Right;
            this.dtpTo.IconStyle = Microsoft.WinControls.Default.DateIconStyle.Calendar;
            this.dtpTo.IsCanSelect = true;
            this.dtpTo.IsDrawBorder = true;
            this.dtpTo.Location = new System.Drawing.Point(454, 11);
            this.dtpTo.Margin = new System.Windows.Forms.Padding(4);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Radius = 8;
            this.dtpTo.ReadOnly = false;
            this.dtpTo.Size = new System.Drawing.Size(130, 33);
            this.dtpTo.StyleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpTo.StyleForeColor = System.Drawing.Color.White;
            this.dtpTo.StyleSelectForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpTo.TabIndex = 167;
            this.dtpTo.Value = System.DateTime.Now;
            // 
            // cmbTimeType
            // 
            this.cmbTimeType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTimeType.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.RightFan;
            this.cmbTimeType.BackColor = System.Drawing.Color.White;
            this.cmbTimeType.BorderColor = System.Drawing.Color.Silver;
            this.cmbTimeType.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbTimeType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.cmbTimeType.Location = new System.Drawing.Point(365, 11);
            this.cmbTimeType.Margin = new System.Windows.Forms.Padding(4);
            this.cmbTimeType.Name = "cmbTimeType";
            this.cmbTimeType.OffsetY = 2;
            this.cmbTimeType.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cmbTimeType.Radius = 12;
            this.cmbTimeType.Size = new System.Drawing.Size(85, 33);
            this.cmbTimeType.TabIndex = 166;
            // 
            // TimeSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.searchcc);
            this.Name = "TimeSelect";
            this.Size = new System.Drawing.Size(748, 70);
            this.searchcc.ResumeLayout(false);
            this.searchcc.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.PanelEx searchcc;
        public Microsoft.WinControls.Default.ComboBoxUC cmbTimeType;
        public Microsoft.WinControls.Default.DateTimePickerEx dtpTo;
        public Microsoft.WinControls.Default.SelectControl.WinSelect wsSearch;
        private System.Windows.Forms.Panel panel1;
        private Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Common.DateCrossList.UCHorizontalList ucHorizontalList1;
        private System.Windows.Forms.Form mainForm;
    }
}
