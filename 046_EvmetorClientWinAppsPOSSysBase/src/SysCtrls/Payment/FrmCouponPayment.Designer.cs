namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    public partial class FrmCouponPayment : FrmPayBase
    {
        private void InitializeComponent()
        {
            Microsoft.WinControls.Base.BorderParameters borderParameters1 = new Microsoft.WinControls.Base.BorderParameters();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCouponPayment));
            this.lblTitle = new Microsoft.WinControls.Base.SysLabel();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.areaLeft = new Microsoft.WinControls.Default.PanelEx();
            this.lblAvailableCoupon = new System.Windows.Forms.Label();
            this.dgcc = new System.Windows.Forms.Panel();
            this.lblEmpty = new System.Windows.Forms.Label();
            this.areaRight = new Microsoft.WinControls.Default.PanelEx();
            this.btnCleanTextBox = new System.Windows.Forms.Label();
            this.keyBoardPassword = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.keyBoardAmount = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.keyBoardMember = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.txtPayAmount = new Microsoft.WinControls.Default.TextBoxUC();
            this.btnModifyPassword = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.txtSearchCode = new Microsoft.WinControls.Default.SelectControl.WinSelect();
            this.txtPassword = new Microsoft.WinControls.Default.TextBoxUC();
            this.lblMember = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblPayAmount = new System.Windows.Forms.Label();
            this.lblSelectCoupons = new System.Windows.Forms.Label();
            this.lblRemainAmount = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnConfirm = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnPrevious = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.ckbInputCoupons = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.contentPanel.SuspendLayout();
            this.areaLeft.SuspendLayout();
            this.dgcc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.areaRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.ckbInputCoupons);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnConfirm);
            this.contentPanel.Controls.Add(this.btnNext);
            this.contentPanel.Controls.Add(this.btnPrevious);
            this.contentPanel.Controls.Add(this.areaRight);
            this.contentPanel.Controls.Add(this.areaLeft);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Size = new System.Drawing.Size(1004, 748);
            this.contentPanel.Controls.SetChildIndex(this.lblTitle, 0);
            this.contentPanel.Controls.SetChildIndex(this.areaLeft, 0);
            this.contentPanel.Controls.SetChildIndex(this.areaRight, 0);
            this.contentPanel.Controls.SetChildIndex(this.btnPrevious, 0);
            this.contentPanel.Controls.SetChildIndex(this.btnNext, 0);
            this.contentPanel.Controls.SetChildIndex(this.btnConfirm, 0);
            this.contentPanel.Controls.SetChildIndex(this.btnCancel, 0);
            this.contentPanel.Controls.SetChildIndex(this.ckbInputCoupons, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            borderParameters1.BackColor = System.Drawing.Color.White;
            borderParameters1.Color = System.Drawing.Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblTitle.BorderParameters = borderParameters1;
            this.lblTitle.EndEllipsis = false;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblTitle.Format = null;
            this.lblTitle.Index = 0;
            this.lblTitle.IsCanMoveForm = false;
            this.lblTitle.Location = new System.Drawing.Point(453, 34);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(117, 28);
            this.lblTitle.TabIndex = 190;
            this.lblTitle.Text = "优惠券付款";
            this.lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // 
            // dg
            // 
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.CellBackColor = System.Drawing.Color.Empty;
            this.dg.CellBorderColor = System.Drawing.Color.White;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("宋体", 9F);
            this.dg.DisableForeColor = System.Drawing.Color.Silver;
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.Default;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.GridColor = System.Drawing.Color.White;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.Empty;
            this.dg.HeaderVerticalBorderColor = System.Drawing.Color.Empty;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsApplyCustomMutilSelect = false;
            this.dg.IsChangeCursorWhenMouseMove = true;
            this.dg.IsDefaultCell = true;
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreEc = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            this.dg.IsSetFocusWhenClick = true;
            this.dg.IsSuspending = false;
            gridListViewItemParameters1.Height = 143;
            gridListViewItemParameters1.Radius = 0;
            gridListViewItemParameters1.Space = 0;
            gridListViewItemParameters1.Width = 125;
            this.dg.ListViewItemParameters = gridListViewItemParameters1;
            this.dg.Location = new System.Drawing.Point(0, 0);
            this.dg.MinRowHeight = 0;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.Size = new System.Drawing.Size(333, 453);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 0;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.LandR;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Property;
            this.dg.VirtualMode = true;
            this.dg.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_cellClick);
            // 
            // areaLeft
            // 
            this.areaLeft.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.areaLeft.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.areaLeft.ArrowHeight = 0;
            this.areaLeft.ArrowOffset = 50;
            this.areaLeft.ArrowWidth = 0;
            this.areaLeft.BackColor = System.Drawing.Color.White;
            this.areaLeft.BorderColor = System.Drawing.Color.Gainsboro;
            this.areaLeft.BottomBorderIndent = 0;
            this.areaLeft.Controls.Add(this.lblAvailableCoupon);
            this.areaLeft.Controls.Add(this.dgcc);
            this.areaLeft.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Combin;
            this.areaLeft.HeaderBackColor = System.Drawing.Color.Empty;
            this.areaLeft.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.areaLeft.HeaderBottomLineOffsetWidth = 0;
            this.areaLeft.HeaderBottomLineOffsetX = 0;
            this.areaLeft.HeaderBottomLineOffsetY = 0;
            this.areaLeft.HeaderBottomLineVisible = false;
            this.areaLeft.HeaderHeight = 0;
            this.areaLeft.HeaderWidth = 0;
            this.areaLeft.IsHideBottomBorder = false;
            this.areaLeft.IsHideLeftBorder = false;
            this.areaLeft.IsHideRightBorder = false;
            this.areaLeft.IsHideTopBorder = false;
            this.areaLeft.IsIgnoreBorder = false;
            this.areaLeft.IsIgnoreFillHeaderBackColor = false;
            this.areaLeft.LeftBorderIndent = 0;
            this.areaLeft.Location = new System.Drawing.Point(18, 80);
            this.areaLeft.Margin = new System.Windows.Forms.Padding(0);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Padding = new System.Windows.Forms.Padding(5, 8, 5, 8);
            this.areaLeft.Radius = 8;
            this.areaLeft.RightBorderIndent = 0;
            this.areaLeft.ShadowColor = System.Drawing.Color.Silver;
            this.areaLeft.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.areaLeft.ShadowWidth = 0;
            this.areaLeft.Size = new System.Drawing.Size(353, 542);
            this.areaLeft.TabIndex = 3;
            // 
            // lblAvailableCoupon
            // 
            this.lblAvailableCoupon.AutoSize = true;
            this.lblAvailableCoupon.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAvailableCoupon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblAvailableCoupon.Location = new System.Drawing.Point(123, 50);
            this.lblAvailableCoupon.Name = "lblAvailableCoupon";
            this.lblAvailableCoupon.Size = new System.Drawing.Size(90, 22);
            this.lblAvailableCoupon.TabIndex = 206;
            this.lblAvailableCoupon.Text = "可用优惠券";
            // 
            // dgcc
            // 
            this.dgcc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgcc.Controls.Add(this.lblEmpty);
            this.dgcc.Controls.Add(this.dg);
            this.dgcc.Location = new System.Drawing.Point(10, 79);
            this.dgcc.Margin = new System.Windows.Forms.Padding(0);
            this.dgcc.Name = "dgcc";
            this.dgcc.Size = new System.Drawing.Size(333, 453);
            this.dgcc.TabIndex = 89;
            // 
            // lblEmpty
            // 
            this.lblEmpty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEmpty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEmpty.ForeColor = System.Drawing.Color.DarkGray;
            this.lblEmpty.Location = new System.Drawing.Point(25, 180);
            this.lblEmpty.Name = "lblEmpty";
            this.lblEmpty.Size = new System.Drawing.Size(276, 33);
            this.lblEmpty.TabIndex = 3;
            this.lblEmpty.Text = " 暂无优惠券！";
            this.lblEmpty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEmpty.Visible = false;
            // 
            // areaRight
            // 
            this.areaRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.areaRight.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.areaRight.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.areaRight.ArrowHeight = 0;
            this.areaRight.ArrowOffset = 50;
            this.areaRight.ArrowWidth = 0;
            this.areaRight.BackColor = System.Drawing.Color.White;
            this.areaRight.BorderColor = System.Drawing.Color.Gainsboro;
            this.areaRight.BottomBorderIndent = 0;
            this.areaRight.Controls.Add(this.btnCleanTextBox);
            this.areaRight.Controls.Add(this.keyBoardPassword);
            this.areaRight.Controls.Add(this.btnSearch);
            this.areaRight.Controls.Add(this.keyBoardAmount);
            this.areaRight.Controls.Add(this.keyBoardMember);
            this.areaRight.Controls.Add(this.txtPayAmount);
            this.areaRight.Controls.Add(this.btnModifyPassword);
            this.areaRight.Controls.Add(this.txtSearchCode);
            this.areaRight.Controls.Add(this.txtPassword);
            this.areaRight.Controls.Add(this.lblMember);
            this.areaRight.Controls.Add(this.lblPassword);
            this.areaRight.Controls.Add(this.lblPayAmount);
            this.areaRight.Controls.Add(this.lblSelectCoupons);
            this.areaRight.Controls.Add(this.lblRemainAmount);
            this.areaRight.Controls.Add(this.lblNote);
            this.areaRight.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Combin;
            this.areaRight.HeaderBackColor = System.Drawing.Color.Empty;
            this.areaRight.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.areaRight.HeaderBottomLineOffsetWidth = 0;
            this.areaRight.HeaderBottomLineOffsetX = 0;
            this.areaRight.HeaderBottomLineOffsetY = 0;
            this.areaRight.HeaderBottomLineVisible = false;
            this.areaRight.HeaderHeight = 0;
            this.areaRight.HeaderWidth = 0;
            this.areaRight.IsHideBottomBorder = false;
            this.areaRight.IsHideLeftBorder = false;
            this.areaRight.IsHideRightBorder = false;
            this.areaRight.IsHideTopBorder = false;
            this.areaRight.IsIgnoreBorder = false;
            this.areaRight.IsIgnoreFillHeaderBackColor = false;
            this.areaRight.LeftBorderIndent = 0;
            this.areaRight.Location = new System.Drawing.Point(381, 80);
            this.areaRight.Margin = new System.Windows.Forms.Padding(0);
            this.areaRight.Name = "areaRight";
            this.areaRight.Padding = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.areaRight.Radius = 8;
            this.areaRight.RightBorderIndent = 0;
            this.areaRight.ShadowColor = System.Drawing.Color.Silver;
            this.areaRight.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.areaRight.ShadowWidth = 0;
            this.areaRight.Size = new System.Drawing.Size(601, 542);
            this.areaRight.TabIndex = 193;
            // 
            // btnCleanTextBox
            // 
            this.btnCleanTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCleanTextBox.Image = global::Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.btnClose2;
            this.btnCleanTextBox.Location = new System.Drawing.Point(377, 46);
            this.btnCleanTextBox.Name = "btnCleanTextBox";
            this.btnCleanTextBox.Size = new System.Drawing.Size(17, 24);
            this.btnCleanTextBox.TabIndex = 212;
            this.btnCleanTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // keyBoardPassword
            // 
            this.keyBoardPassword.BackColor = System.Drawing.Color.LightGray;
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
            this.keyBoardPassword.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.None;
            this.keyBoardPassword.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardPassword.KeyBorderIndent = 2;
            this.keyBoardPassword.KeyBorderRadius = 16;
            this.keyBoardPassword.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardPassword.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardPassword.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardPassword.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.EndCollection;
            this.keyBoardPassword.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardPassword.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardPassword.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Del;
            this.keyBoardPassword.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardPassword.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoardPassword.KeyMoneyBackColor = System.Drawing.Color.Empty;
            this.keyBoardPassword.KeyMoneyForeColor = System.Drawing.Color.White;
            this.keyBoardPassword.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.EndCollection;
            this.keyBoardPassword.KeySpace = 2;
            this.keyBoardPassword.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Percentage;
            this.keyBoardPassword.LinkControl = null;
            this.keyBoardPassword.Location = new System.Drawing.Point(418, 102);
            this.keyBoardPassword.LocationReferForm = null;
            this.keyBoardPassword.Name = "keyBoardPassword";
            this.keyBoardPassword.Radius = 8;
            this.keyBoardPassword.Size = new System.Drawing.Size(54, 43);
            this.keyBoardPassword.TabIndex = 210;
            // 
            // btnSearch
            // 
            this.btnSearch.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackColor = System.Drawing.Color.White;
            this.btnSearch.BorderColor = System.Drawing.Color.Silver;
            this.btnSearch.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSearch.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSearch.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSearch.CornerTip.Height = 20;
            this.btnSearch.CornerTip.MinValue = 99;
            this.btnSearch.CornerTip.OffsetY = 0;
            this.btnSearch.CornerTip.OffseX = 0;
            this.btnSearch.CornerTip.Value = 0;
            this.btnSearch.CornerTip.Width = 25;
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.DisabledBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSearch.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSearch.DisableForeColor = System.Drawing.Color.Gray;
            this.btnSearch.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.FocusBackColor = System.Drawing.Color.White;
            this.btnSearch.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnSearch.FocusForeColor = System.Drawing.Color.Black;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.ForeColor = System.Drawing.Color.Black;
            this.btnSearch.IgnoreFocused = false;
            this.btnSearch.IgnoreMouseOver = true;
            this.btnSearch.IgnoreMouseOverOffset = false;
            this.btnSearch.Image = null;
            this.btnSearch.ImageGrayLevelWhenDisable = 60;
            this.btnSearch.ImageOffsetX = 6;
            this.btnSearch.ImageOffsetY = 3;
            this.btnSearch.IsAloneLayoutImage = false;
            this.btnSearch.IsCallMouseDownWhenEnter = true;
            this.btnSearch.IsHideVriticalBorder = false;
            this.btnSearch.IsIgnoreBrushBorder = false;
            this.btnSearch.IsIgnoreEnter = false;
            this.btnSearch.IsProcessImageWhenDisable = true;
            this.btnSearch.IsProcessTransparentBackground = true;
            this.btnSearch.IsShowTip = false;
            this.btnSearch.Location = new System.Drawing.Point(480, 34);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(12, 5, 1, 5);
            this.btnSearch.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnSearch.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnSearch.MouseOverForeColor = System.Drawing.Color.White;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Radius = 8;
            this.btnSearch.Size = new System.Drawing.Size(73, 42);
            this.btnSearch.TabIndex = 100;
            this.btnSearch.Text = "查询F1";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSearch.TextOffsetX = 0;
            this.btnSearch.TextOffsetY = 2;
            this.btnSearch.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnSearch.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSearch.Tip.Count = 0;
            this.btnSearch.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSearch.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Tip.OffsetY = 0;
            this.btnSearch.Tip.OffseX = 0;
            this.btnSearch.Tip.Radius = 8;
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // keyBoardAmount
            // 
            this.keyBoardAmount.BackColor = System.Drawing.Color.Gainsboro;
            this.keyBoardAmount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoardAmount.BackgroundImage")));
            this.keyBoardAmount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardAmount.BorderColor = System.Drawing.Color.Silver;
            this.keyBoardAmount.Enabled = false;
            this.keyBoardAmount.IsDisabledHideKey = false;
            this.keyBoardAmount.IsEnterAsTab = false;
            this.keyBoardAmount.IsFocused = false;
            this.keyBoardAmount.IsSelectTextWhenEnter = false;
            this.keyBoardAmount.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardAmount.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardAmount.KeyboardOffsetX = 0;
            this.keyBoardAmount.KeyboardOffsetY = 0;
            this.keyBoardAmount.KeyboardPadding = new System.Windows.Forms.Padding(2);
            this.keyBoardAmount.KeyBoardSize = new System.Drawing.Size(460, 370);
            this.keyBoardAmount.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.Money2;
            this.keyBoardAmount.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardAmount.KeyBorderIndent = 2;
            this.keyBoardAmount.KeyBorderRadius = 16;
            this.keyBoardAmount.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardAmount.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardAmount.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardAmount.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Money;
            this.keyBoardAmount.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardAmount.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardAmount.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Del;
            this.keyBoardAmount.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardAmount.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoardAmount.KeyMoneyBackColor = System.Drawing.Color.Linen;
            this.keyBoardAmount.KeyMoneyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.keyBoardAmount.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Percentage;
            this.keyBoardAmount.KeySpace = 2;
            this.keyBoardAmount.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Percentage;
            this.keyBoardAmount.LinkControl = null;
            this.keyBoardAmount.Location = new System.Drawing.Point(419, 168);
            this.keyBoardAmount.LocationReferForm = null;
            this.keyBoardAmount.Name = "keyBoardAmount";
            this.keyBoardAmount.Radius = 8;
            this.keyBoardAmount.Size = new System.Drawing.Size(54, 43);
            this.keyBoardAmount.TabIndex = 203;
            this.keyBoardAmount.Visible = false;
            // 
            // keyBoardMember
            // 
            this.keyBoardMember.BackColor = System.Drawing.Color.Gainsboro;
            this.keyBoardMember.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoardMember.BackgroundImage")));
            this.keyBoardMember.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardMember.BorderColor = System.Drawing.Color.Silver;
            this.keyBoardMember.IsDisabledHideKey = false;
            this.keyBoardMember.IsEnterAsTab = false;
            this.keyBoardMember.IsFocused = false;
            this.keyBoardMember.IsSelectTextWhenEnter = false;
            this.keyBoardMember.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardMember.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardMember.KeyboardOffsetX = 0;
            this.keyBoardMember.KeyboardOffsetY = 0;
            this.keyBoardMember.KeyboardPadding = new System.Windows.Forms.Padding(2);
            this.keyBoardMember.KeyBoardSize = new System.Drawing.Size(400, 380);
            this.keyBoardMember.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.Normal;
            this.keyBoardMember.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardMember.KeyBorderIndent = 2;
            this.keyBoardMember.KeyBorderRadius = 16;
            this.keyBoardMember.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardMember.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardMember.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoardMember.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Money;
            this.keyBoardMember.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardMember.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardMember.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Del;
            this.keyBoardMember.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardMember.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoardMember.KeyMoneyBackColor = System.Drawing.Color.Linen;
            this.keyBoardMember.KeyMoneyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.keyBoardMember.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Percentage;
            this.keyBoardMember.KeySpace = 2;
            this.keyBoardMember.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Percentage;
            this.keyBoardMember.LinkControl = null;
            this.keyBoardMember.Location = new System.Drawing.Point(418, 35);
            this.keyBoardMember.LocationReferForm = null;
            this.keyBoardMember.Name = "keyBoardMember";
            this.keyBoardMember.Radius = 8;
            this.keyBoardMember.Size = new System.Drawing.Size(54, 43);
            this.keyBoardMember.TabIndex = 199;
            // 
            // txtPayAmount
            // 
            this.txtPayAmount.BackColor = System.Drawing.Color.White;
            this.txtPayAmount.BorderColor = System.Drawing.Color.Gainsboro;
            this.txtPayAmount.ClearButtonClickWidth = 40;
            this.txtPayAmount.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtPayAmount.ClearButtonOffsetX = -500;
            this.txtPayAmount.ClearButtonOffsetY = -1;
            this.txtPayAmount.ClearButtonSize = 9;
            this.txtPayAmount.CustomPadding = new System.Windows.Forms.Padding(10, 2, 2, 0);
            this.txtPayAmount.DecimalPlaces = 3;
            this.txtPayAmount.Enabled = false;
            this.txtPayAmount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPayAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtPayAmount.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtPayAmount.IsAutoModifyEmptyToZero = true;
            this.txtPayAmount.IsInputOnlyInputChinese = false;
            this.txtPayAmount.IsOnlyInputNumeric = true;
            this.txtPayAmount.IsSelectTextWhenEnter = true;
            this.txtPayAmount.IsShowClearButton = true;
            this.txtPayAmount.IsShowZero = true;
            this.txtPayAmount.IsTrimTailZero = false;
            this.txtPayAmount.KeyBoardIcon = null;
            this.txtPayAmount.Location = new System.Drawing.Point(125, 166);
            this.txtPayAmount.Margin = new System.Windows.Forms.Padding(0);
            this.txtPayAmount.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtPayAmount.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPayAmount.Name = "txtPayAmount";
            this.txtPayAmount.Padding = new System.Windows.Forms.Padding(10, 13, 45, 13);
            this.txtPayAmount.Radius = 16;
            this.txtPayAmount.Size = new System.Drawing.Size(284, 47);
            this.txtPayAmount.TabIndex = 30;
            this.txtPayAmount.Tail = "";
            this.txtPayAmount.TailOffsetX = 0;
            this.txtPayAmount.TailOffsetY = 0;
            this.txtPayAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // btnModifyPassword
            // 
            this.btnModifyPassword.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModifyPassword.BackColor = System.Drawing.Color.White;
            this.btnModifyPassword.BorderColor = System.Drawing.Color.Silver;
            this.btnModifyPassword.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnModifyPassword.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnModifyPassword.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnModifyPassword.CornerTip.Height = 20;
            this.btnModifyPassword.CornerTip.MinValue = 99;
            this.btnModifyPassword.CornerTip.OffsetY = 0;
            this.btnModifyPassword.CornerTip.OffseX = 0;
            this.btnModifyPassword.CornerTip.Value = 0;
            this.btnModifyPassword.CornerTip.Width = 25;
            this.btnModifyPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModifyPassword.DisabledBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnModifyPassword.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnModifyPassword.DisableForeColor = System.Drawing.Color.Gray;
            this.btnModifyPassword.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModifyPassword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModifyPassword.FocusBackColor = System.Drawing.Color.White;
            this.btnModifyPassword.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnModifyPassword.FocusForeColor = System.Drawing.Color.Black;
            this.btnModifyPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnModifyPassword.ForeColor = System.Drawing.Color.Black;
            this.btnModifyPassword.IgnoreFocused = false;
            this.btnModifyPassword.IgnoreMouseOver = true;
            this.btnModifyPassword.IgnoreMouseOverOffset = false;
            this.btnModifyPassword.Image = null;
            this.btnModifyPassword.ImageGrayLevelWhenDisable = 60;
            this.btnModifyPassword.ImageOffsetX = 6;
            this.btnModifyPassword.ImageOffsetY = 3;
            this.btnModifyPassword.IsAloneLayoutImage = false;
            this.btnModifyPassword.IsCallMouseDownWhenEnter = true;
            this.btnModifyPassword.IsHideVriticalBorder = false;
            this.btnModifyPassword.IsIgnoreBrushBorder = false;
            this.btnModifyPassword.IsIgnoreEnter = false;
            this.btnModifyPassword.IsProcessImageWhenDisable = true;
            this.btnModifyPassword.IsProcessTransparentBackground = true;
            this.btnModifyPassword.IsShowTip = false;
            this.btnModifyPassword.Location = new System.Drawing.Point(480, 102);
            this.btnModifyPassword.Margin = new System.Windows.Forms.Padding(12, 5, 1, 5);
            this.btnModifyPassword.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnModifyPassword.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnModifyPassword.MouseOverForeColor = System.Drawing.Color.White;
            this.btnModifyPassword.Name = "btnModifyPassword";
            this.btnModifyPassword.Radius = 8;
            this.btnModifyPassword.Size = new System.Drawing.Size(73, 42);
            this.btnModifyPassword.TabIndex = 120;
            this.btnModifyPassword.Text = "更改F3";
            this.btnModifyPassword.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnModifyPassword.TextOffsetX = 0;
            this.btnModifyPassword.TextOffsetY = 2;
            this.btnModifyPassword.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnModifyPassword.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnModifyPassword.Tip.Count = 0;
            this.btnModifyPassword.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnModifyPassword.Tip.ForeColor = System.Drawing.Color.White;
            this.btnModifyPassword.Tip.OffsetY = 0;
            this.btnModifyPassword.Tip.OffseX = 0;
            this.btnModifyPassword.Tip.Radius = 8;
            this.btnModifyPassword.UseVisualStyleBackColor = false;
            this.btnModifyPassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // txtSearchCode
            // 
            this.txtSearchCode.BackColor = System.Drawing.Color.White;
            this.txtSearchCode.Binder.DisplayMember = null;
            this.txtSearchCode.Binder.ListName = null;
            this.txtSearchCode.Binder.TailMemeber = null;
            this.txtSearchCode.Binder.ValueMemeber = null;
            this.txtSearchCode.BorderColor = System.Drawing.Color.Silver;
            this.txtSearchCode.Config = null;
            this.txtSearchCode.Data = null;
            this.txtSearchCode.DelaySearchSpan = 250;
            this.txtSearchCode.DialogPresentPosition = Microsoft.WinControls.Default.SelectControl.DialogPresentPosition.Bottom;
            this.txtSearchCode.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.txtSearchCode.DisabledBorderColor = System.Drawing.Color.Silver;
            this.txtSearchCode.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.txtSearchCode.EnterText = "";
            this.txtSearchCode.EnterValue = "";
            this.txtSearchCode.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.txtSearchCode.FocusBorderColor = System.Drawing.Color.Empty;
            this.txtSearchCode.FocusForeColor = System.Drawing.Color.White;
            this.txtSearchCode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtSearchCode.ForeColor = System.Drawing.Color.Black;
            this.txtSearchCode.IsClearTextWhenEnter = false;
            this.txtSearchCode.IsClearTextWhenEsc = false;
            this.txtSearchCode.IsManualPopupFrom = true;
            this.txtSearchCode.IsSelectTextWhenEnter = true;
            this.txtSearchCode.IsSendTabWhenEnter = false;
            this.txtSearchCode.Location = new System.Drawing.Point(125, 35);
            this.txtSearchCode.Margin = new System.Windows.Forms.Padding(4);
            this.txtSearchCode.Name = "txtSearchCode";
            this.txtSearchCode.NoFoundPrompt = null;
            this.txtSearchCode.Padding = new System.Windows.Forms.Padding(10, 0, 25, 10);
            this.txtSearchCode.PreviousText = "";
            this.txtSearchCode.PreviousValue = null;
            this.txtSearchCode.Prompt = null;
            this.txtSearchCode.Radius = 16;
            this.txtSearchCode.ReadOnly = false;
            this.txtSearchCode.SearchHandler = null;
            this.txtSearchCode.SearchMode = Microsoft.WinControls.Default.SelectControl.SearchDialogPresentMode.Normal;
            this.txtSearchCode.SelectButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.ListLine;
            this.txtSearchCode.SelectForm = null;
            this.txtSearchCode.Size = new System.Drawing.Size(284, 47);
            this.txtSearchCode.TabIndex = 211;
            this.txtSearchCode.tag = null;
            this.txtSearchCode.Value = null;
            this.txtSearchCode.TextChanged += new System.EventHandler(this.txtSearchCode_textChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.White;
            this.txtPassword.BorderColor = System.Drawing.Color.Gainsboro;
            this.txtPassword.ClearButtonClickWidth = 40;
            this.txtPassword.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtPassword.ClearButtonOffsetX = -12;
            this.txtPassword.ClearButtonOffsetY = -1;
            this.txtPassword.ClearButtonSize = 9;
            this.txtPassword.CustomPadding = new System.Windows.Forms.Padding(10, 2, 2, 0);
            this.txtPassword.DecimalPlaces = 0;
            this.txtPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtPassword.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtPassword.IsAutoModifyEmptyToZero = true;
            this.txtPassword.IsInputOnlyInputChinese = false;
            this.txtPassword.IsOnlyInputNumeric = false;
            this.txtPassword.IsSelectTextWhenEnter = true;
            this.txtPassword.IsShowClearButton = true;
            this.txtPassword.IsShowZero = false;
            this.txtPassword.IsTrimTailZero = false;
            this.txtPassword.KeyBoardIcon = null;
            this.txtPassword.Location = new System.Drawing.Point(125, 99);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(0);
            this.txtPassword.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtPassword.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Padding = new System.Windows.Forms.Padding(10, 13, 45, 13);
            this.txtPassword.Radius = 16;
            this.txtPassword.Size = new System.Drawing.Size(284, 47);
            this.txtPassword.TabIndex = 20;
            this.txtPassword.Tail = null;
            this.txtPassword.TailOffsetX = 0;
            this.txtPassword.TailOffsetY = 0;
            this.txtPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // lblMember
            // 
            this.lblMember.AutoSize = true;
            this.lblMember.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMember.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblMember.Location = new System.Drawing.Point(50, 46);
            this.lblMember.Name = "lblMember";
            this.lblMember.Size = new System.Drawing.Size(58, 22);
            this.lblMember.TabIndex = 196;
            this.lblMember.Text = "会员号";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblPassword.Location = new System.Drawing.Point(50, 112);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(57, 22);
            this.lblPassword.TabIndex = 208;
            this.lblPassword.Text = "密   码";
            // 
            // lblPayAmount
            // 
            this.lblPayAmount.AutoSize = true;
            this.lblPayAmount.Enabled = false;
            this.lblPayAmount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblPayAmount.Location = new System.Drawing.Point(33, 181);
            this.lblPayAmount.Name = "lblPayAmount";
            this.lblPayAmount.Size = new System.Drawing.Size(74, 22);
            this.lblPayAmount.TabIndex = 205;
            this.lblPayAmount.Text = "付款金额";
            // 
            // lblSelectCoupons
            // 
            this.lblSelectCoupons.AutoSize = true;
            this.lblSelectCoupons.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelectCoupons.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblSelectCoupons.Location = new System.Drawing.Point(33, 228);
            this.lblSelectCoupons.Name = "lblSelectCoupons";
            this.lblSelectCoupons.Size = new System.Drawing.Size(0, 20);
            this.lblSelectCoupons.TabIndex = 206;
            // 
            // lblRemainAmount
            // 
            this.lblRemainAmount.AutoSize = true;
            this.lblRemainAmount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRemainAmount.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblRemainAmount.Location = new System.Drawing.Point(33, 259);
            this.lblRemainAmount.Name = "lblRemainAmount";
            this.lblRemainAmount.Size = new System.Drawing.Size(94, 20);
            this.lblRemainAmount.TabIndex = 206;
            this.lblRemainAmount.Text = "待收：99.00";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNote.ForeColor = System.Drawing.Color.Red;
            this.lblNote.Location = new System.Drawing.Point(33, 460);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(54, 28);
            this.lblNote.TabIndex = 209;
            this.lblNote.Text = "提示";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancel.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.CornerTip.Height = 20;
            this.btnCancel.CornerTip.MinValue = 99;
            this.btnCancel.CornerTip.OffsetY = 0;
            this.btnCancel.CornerTip.OffseX = 0;
            this.btnCancel.CornerTip.Value = 0;
            this.btnCancel.CornerTip.Width = 25;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnCancel.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCancel.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancel.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.IgnoreFocused = false;
            this.btnCancel.IgnoreMouseOver = true;
            this.btnCancel.IgnoreMouseOverOffset = false;
            this.btnCancel.Image = null;
            this.btnCancel.ImageGrayLevelWhenDisable = 60;
            this.btnCancel.ImageOffsetX = 6;
            this.btnCancel.ImageOffsetY = 3;
            this.btnCancel.IsAloneLayoutImage = false;
            this.btnCancel.IsCallMouseDownWhenEnter = false;
            this.btnCancel.IsHideVriticalBorder = false;
            this.btnCancel.IsIgnoreBrushBorder = false;
            this.btnCancel.IsIgnoreEnter = false;
            this.btnCancel.IsProcessImageWhenDisable = true;
            this.btnCancel.IsProcessTransparentBackground = true;
            this.btnCancel.IsShowTip = false;
            this.btnCancel.Location = new System.Drawing.Point(592, 670);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnCancel.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnCancel.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnCancel.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new System.Drawing.Size(183, 55);
            this.btnCancel.TabIndex = 50;
            this.btnCancel.Text = "取消Esc";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancel.TextOffsetX = 0;
            this.btnCancel.TextOffsetY = 1;
            this.btnCancel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCancel.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCancel.Tip.Count = 0;
            this.btnCancel.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Tip.OffsetY = 0;
            this.btnCancel.Tip.OffseX = 0;
            this.btnCancel.Tip.Radius = 8;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConfirm.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnConfirm.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.CornerTip.Height = 20;
            this.btnConfirm.CornerTip.MinValue = 99;
            this.btnConfirm.CornerTip.OffsetY = 0;
            this.btnConfirm.CornerTip.OffseX = 0;
            this.btnConfirm.CornerTip.Value = 0;
            this.btnConfirm.CornerTip.Width = 25;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnConfirm.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnConfirm.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnConfirm.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.IgnoreFocused = false;
            this.btnConfirm.IgnoreMouseOver = true;
            this.btnConfirm.IgnoreMouseOverOffset = false;
            this.btnConfirm.Image = null;
            this.btnConfirm.ImageGrayLevelWhenDisable = 60;
            this.btnConfirm.ImageOffsetX = 6;
            this.btnConfirm.ImageOffsetY = 3;
            this.btnConfirm.IsAloneLayoutImage = false;
            this.btnConfirm.IsCallMouseDownWhenEnter = true;
            this.btnConfirm.IsHideVriticalBorder = false;
            this.btnConfirm.IsIgnoreBrushBorder = false;
            this.btnConfirm.IsIgnoreEnter = false;
            this.btnConfirm.IsProcessImageWhenDisable = true;
            this.btnConfirm.IsProcessTransparentBackground = true;
            this.btnConfirm.IsShowTip = false;
            this.btnConfirm.Location = new System.Drawing.Point(787, 670);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnConfirm.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConfirm.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Radius = 8;
            this.btnConfirm.Size = new System.Drawing.Size(183, 55);
            this.btnConfirm.TabIndex = 40;
            this.btnConfirm.Text = "确认F5";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnConfirm.TextOffsetX = 0;
            this.btnConfirm.TextOffsetY = 1;
            this.btnConfirm.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnConfirm.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConfirm.Tip.Count = 0;
            this.btnConfirm.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnConfirm.Tip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.Tip.OffsetY = 0;
            this.btnConfirm.Tip.OffseX = 0;
            this.btnConfirm.Tip.Radius = 8;
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevious.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnPrevious.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnPrevious.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrevious.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPrevious.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.CornerTip.Height = 20;
            this.btnPrevious.CornerTip.MinValue = 99;
            this.btnPrevious.CornerTip.OffsetY = 0;
            this.btnPrevious.CornerTip.OffseX = 0;
            this.btnPrevious.CornerTip.Value = 0;
            this.btnPrevious.CornerTip.Width = 25;
            this.btnPrevious.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnPrevious.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrevious.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPrevious.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.FocusForeColor = System.Drawing.Color.Silver;
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.IgnoreFocused = false;
            this.btnPrevious.IgnoreMouseOver = true;
            this.btnPrevious.IgnoreMouseOverOffset = false;
            this.btnPrevious.Image = global::Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.arrow_s0_up;
            this.btnPrevious.ImageGrayLevelWhenDisable = 60;
            this.btnPrevious.ImageOffsetX = 0;
            this.btnPrevious.ImageOffsetY = 3;
            this.btnPrevious.IsAloneLayoutImage = false;
            this.btnPrevious.IsCallMouseDownWhenEnter = true;
            this.btnPrevious.IsHideVriticalBorder = false;
            this.btnPrevious.IsIgnoreBrushBorder = false;
            this.btnPrevious.IsIgnoreEnter = false;
            this.btnPrevious.IsProcessImageWhenDisable = true;
            this.btnPrevious.IsProcessTransparentBackground = true;
            this.btnPrevious.IsShowTip = false;
            this.btnPrevious.Location = new System.Drawing.Point(28, 670);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnPrevious.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnPrevious.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnPrevious.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new System.Drawing.Size(100, 55);
            this.btnPrevious.TabIndex = 10;
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrevious.TextOffsetX = 0;
            this.btnPrevious.TextOffsetY = 1;
            this.btnPrevious.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnPrevious.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrevious.Tip.Count = 0;
            this.btnPrevious.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrevious.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.Tip.OffsetY = 0;
            this.btnPrevious.Tip.OffseX = 0;
            this.btnPrevious.Tip.Radius = 8;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnNext.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnNext.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnNext.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnNext.CornerTip.Height = 20;
            this.btnNext.CornerTip.MinValue = 99;
            this.btnNext.CornerTip.OffsetY = 0;
            this.btnNext.CornerTip.OffseX = 0;
            this.btnNext.CornerTip.Value = 0;
            this.btnNext.CornerTip.Width = 25;
            this.btnNext.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnNext.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnNext.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnNext.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnNext.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnNext.FocusForeColor = System.Drawing.Color.Silver;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.IgnoreFocused = false;
            this.btnNext.IgnoreMouseOver = true;
            this.btnNext.IgnoreMouseOverOffset = false;
            this.btnNext.Image = global::Evmetor.Client.WinApps.POS.SysBase.Properties.Resources.arrow_s0_down_;
            this.btnNext.ImageGrayLevelWhenDisable = 60;
            this.btnNext.ImageOffsetX = 0;
            this.btnNext.ImageOffsetY = 3;
            this.btnNext.IsAloneLayoutImage = false;
            this.btnNext.IsCallMouseDownWhenEnter = true;
            this.btnNext.IsHideVriticalBorder = false;
            this.btnNext.IsIgnoreBrushBorder = false;
            this.btnNext.IsIgnoreEnter = false;
            this.btnNext.IsProcessImageWhenDisable = true;
            this.btnNext.IsProcessTransparentBackground = true;
            this.btnNext.IsShowTip = false;
            this.btnNext.Location = new System.Drawing.Point(145, 670);
            this.btnNext.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnNext.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnNext.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnNext.MouseOverForeColor = System.Drawing.Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new System.Drawing.Size(100, 55);
            this.btnNext.TabIndex = 20;
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNext.TextOffsetX = 2;
            this.btnNext.TextOffsetY = 1;
            this.btnNext.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnNext.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnNext.Tip.Count = 0;
            this.btnNext.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNext.Tip.ForeColor = System.Drawing.Color.White;
            this.btnNext.Tip.OffsetY = 0;
            this.btnNext.Tip.OffseX = 0;
            this.btnNext.Tip.Radius = 8;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // ckbInputCoupons
            // 
            this.ckbInputCoupons.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbInputCoupons.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbInputCoupons.BackColor = System.Drawing.Color.White;
            this.ckbInputCoupons.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Full;
            this.ckbInputCoupons.ClickScaleX = 0;
            this.ckbInputCoupons.ClickScaleY = 0;
            this.ckbInputCoupons.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbInputCoupons.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbInputCoupons.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbInputCoupons.CornerTip.Height = 20;
            this.ckbInputCoupons.CornerTip.MinValue = 99;
            this.ckbInputCoupons.CornerTip.OffsetY = 0;
            this.ckbInputCoupons.CornerTip.OffseX = 0;
            this.ckbInputCoupons.CornerTip.Value = 0;
            this.ckbInputCoupons.CornerTip.Width = 25;
            this.ckbInputCoupons.Data = null;
            this.ckbInputCoupons.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbInputCoupons.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbInputCoupons.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbInputCoupons.DisplayMember = null;
            this.ckbInputCoupons.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbInputCoupons.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbInputCoupons.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbInputCoupons.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbInputCoupons.GetItemContentHandler = null;
            this.ckbInputCoupons.IsFullBounds = true;
            this.ckbInputCoupons.IsIgnoreChecked = false;
            this.ckbInputCoupons.ItemBackColor = System.Drawing.Color.White;
            this.ckbInputCoupons.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbInputCoupons.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbInputCoupons.ItemBoxSelectColor = System.Drawing.Color.Empty;
            this.ckbInputCoupons.ItemForeColor = System.Drawing.Color.Black;
            this.ckbInputCoupons.Items = null;
            this.ckbInputCoupons.Location = new System.Drawing.Point(18, 625);
            this.ckbInputCoupons.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbInputCoupons.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbInputCoupons.Name = "ckbInputCoupons";
            this.ckbInputCoupons.OffsetWidth = 0;
            this.ckbInputCoupons.ParentObject = null;
            this.ckbInputCoupons.Radius = 8;
            this.ckbInputCoupons.SelectedBackColor = System.Drawing.Color.White;
            this.ckbInputCoupons.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbInputCoupons.SelectedBottomLineOffsetY = 0;
            this.ckbInputCoupons.SelectedBottomLineWidth = 3;
            this.ckbInputCoupons.SelectedFont = null;
            this.ckbInputCoupons.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbInputCoupons.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckbInputCoupons.Size = new System.Drawing.Size(281, 29);
            this.ckbInputCoupons.TabIndex = 20;
            this.ckbInputCoupons.Text = "相同券录入数量进行自动核销";
            this.ckbInputCoupons.TextOffsetY = 0;
            this.ckbInputCoupons.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbInputCoupons.ToolTip = null;
            this.ckbInputCoupons.ToolTipText = null;
            this.ckbInputCoupons.UseVisualStyleBackColor = false;
            this.ckbInputCoupons.Visible = false;
            this.ckbInputCoupons.CheckedChanged += new System.EventHandler(this.ckbInputCoupons_CheckedChanged);
            // 
            // FrmCouponPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Name = "FrmCouponPayment";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = " ";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.areaLeft.ResumeLayout(false);
            this.areaLeft.PerformLayout();
            this.dgcc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.areaRight.ResumeLayout(false);
            this.areaRight.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
