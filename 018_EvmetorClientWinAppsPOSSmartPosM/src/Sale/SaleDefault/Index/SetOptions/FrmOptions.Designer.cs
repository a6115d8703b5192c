namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.SetOptions
{
    partial class FrmOptions
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOptions));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters2 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig2 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign2 = new Microsoft.WinControls.Common.MarkSign();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters3 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig3 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign3 = new Microsoft.WinControls.Common.MarkSign();
            this.pldgspec = new System.Windows.Forms.Panel();
            this.dgspec = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.plSpec = new System.Windows.Forms.Panel();
            this.lbspec = new System.Windows.Forms.Label();
            this.pldish = new System.Windows.Forms.Panel();
            this.lblChange = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Label();
            this.lbprice = new System.Windows.Forms.Label();
            this.lbpromotion = new System.Windows.Forms.Label();
            this.lbmemo = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.picdish = new System.Windows.Forms.PictureBox();
            this.pltaste = new System.Windows.Forms.Panel();
            this.nvgtaste = new Microsoft.WinControls.Default.ScrollNavigate.ScrollNavigatorEx();
            this.lbltaste = new System.Windows.Forms.Label();
            this.plmaterial = new System.Windows.Forms.Panel();
            this.nvgmaterial = new Microsoft.WinControls.Default.ScrollNavigate.ScrollNavigatorEx();
            this.lblmaterial = new System.Windows.Forms.Label();
            this.pldgtaste = new System.Windows.Forms.Panel();
            this.dgtaste = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.pldgmaterial = new System.Windows.Forms.Panel();
            this.dgmaterial = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.tblmain = new System.Windows.Forms.TableLayoutPanel();
            this.plfoot = new System.Windows.Forms.Panel();
            this.btnclear = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            this.pldgspec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgspec)).BeginInit();
            this.plSpec.SuspendLayout();
            this.pldish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picdish)).BeginInit();
            this.pltaste.SuspendLayout();
            this.plmaterial.SuspendLayout();
            this.pldgtaste.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgtaste)).BeginInit();
            this.pldgmaterial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgmaterial)).BeginInit();
            this.tblmain.SuspendLayout();
            this.plfoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tblmain);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.None;
            this.contentPanel.Location = new System.Drawing.Point(10, 10);
            this.contentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.contentPanel.Size = new System.Drawing.Size(908, 740);
            this.contentPanel.Visible = true;
            this.contentPanel.Controls.SetChildIndex(this.tblmain, 0);
            // 
            // pldgspec
            // 
            this.pldgspec.Controls.Add(this.dgspec);
            this.pldgspec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pldgspec.Location = new System.Drawing.Point(0, 172);
            this.pldgspec.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pldgspec.Name = "pldgspec";
            this.pldgspec.Size = new System.Drawing.Size(908, 66);
            this.pldgspec.TabIndex = 4;
            // 
            // dgspec
            // 
            this.dgspec.AllowUserToAddRows = false;
            this.dgspec.AllowUserToResizeColumns = false;
            this.dgspec.AllowUserToResizeRows = false;
            this.dgspec.BackgroundColor = System.Drawing.Color.White;
            this.dgspec.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgspec.CellBorderColor = System.Drawing.Color.Silver;
            this.dgspec.CellBorderIndent = 0;
            this.dgspec.CellBorderPattern = null;
            this.dgspec.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgspec.CellBorderWidth = 1;
            this.dgspec.CellOffsetHeight = 0;
            this.dgspec.CheckColumnName = null;
            this.dgspec.ClickSpeedSpan = 0;
            this.dgspec.ColumnHeaderRowCount = 1;
            this.dgspec.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgspec.ColumnHeadersHeight = 40;
            this.dgspec.ColumnHeadersVisible = false;
            this.dgspec.CurrentRowOffsetHeight = 0;
            this.dgspec.CurrentRowOffsetHeightVisible = true;
            this.dgspec.CustomCellBorderVisible = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgspec.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgspec.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dgspec.DisableBorderWidth = 5;
            this.dgspec.DisableCircleScale = 6;
            this.dgspec.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgspec.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.dgspec.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.None;
            this.dgspec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgspec.GridColor = System.Drawing.Color.Silver;
            this.dgspec.HeaderBackgroundImage = null;
            this.dgspec.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dgspec.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dgspec.HideSelection = false;
            this.dgspec.IgnoreCustomDraw = false;
            this.dgspec.IsApplyCustomMutilSelect = false;
            this.dgspec.IsChangeCursorWhenMouseMove = true;
            this.dgspec.IsDefaultCell = true;
            this.dgspec.IsDrawCellOutBorder = false;
            this.dgspec.IsIgnoreCurrentCellBackground = false;
            this.dgspec.IsIgnoreEc = false;
            this.dgspec.IsIgnoreHalfRow = false;
            this.dgspec.IsRefreshVisibleRangeWhenEc = true;
            this.dgspec.IsRepairBorder = false;
            this.dgspec.IsSetFocusWhenClick = true;
            this.dgspec.IsSuspending = false;
            gridListViewItemParameters1.Height = 150;
            gridListViewItemParameters1.Radius = 0;
            gridListViewItemParameters1.Space = 0;
            gridListViewItemParameters1.Width = 400;
            this.dgspec.ListViewItemParameters = gridListViewItemParameters1;
            this.dgspec.Location = new System.Drawing.Point(0, 0);
            this.dgspec.Margin = new System.Windows.Forms.Padding(0);
            this.dgspec.MinRowHeight = 0;
            this.dgspec.MultiSelect = false;
            this.dgspec.Name = "dgspec";
            this.dgspec.PrimaryKeyField = null;
            this.dgspec.ReadOnly = true;
            this.dgspec.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dgspec.RepairBottomLineOffsetY = -25;
            this.dgspec.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dgspec.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgspec.RowStateIconFieldName = null;
            this.dgspec.RowStateIconList = null;
            this.dgspec.RowStateIconOffsetX = 0;
            this.dgspec.RowStateIconOffsetY = 0;
            this.dgspec.RowTemplate.Height = 40;
            this.dgspec.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dgspec.SelectedCellBorderWidth = 1;
            this.dgspec.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgspec.Size = new System.Drawing.Size(908, 66);
            this.dgspec.SuppressKeyPress = false;
            this.dgspec.SuspendFirstVisibleIndex = 0;
            this.dgspec.TabIndex = 5;
            this.dgspec.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Plus;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dgspec.TreeConfig = listTreeViewConfig1;
            this.dgspec.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Grid;
            this.dgspec.VirtualMode = true;
            // 
            // plSpec
            // 
            this.plSpec.BackColor = System.Drawing.Color.White;
            this.plSpec.Controls.Add(this.lbspec);
            this.plSpec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plSpec.Location = new System.Drawing.Point(0, 127);
            this.plSpec.Margin = new System.Windows.Forms.Padding(0);
            this.plSpec.Name = "plSpec";
            this.plSpec.Size = new System.Drawing.Size(908, 42);
            this.plSpec.TabIndex = 1;
            // 
            // lbspec
            // 
            this.lbspec.AutoSize = true;
            this.lbspec.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbspec.Location = new System.Drawing.Point(33, 7);
            this.lbspec.Name = "lbspec";
            this.lbspec.Size = new System.Drawing.Size(54, 28);
            this.lbspec.TabIndex = 0;
            this.lbspec.Text = "规格";
            // 
            // pldish
            // 
            this.pldish.BackColor = System.Drawing.Color.White;
            this.pldish.Controls.Add(this.lblChange);
            this.pldish.Controls.Add(this.btnExit);
            this.pldish.Controls.Add(this.lbprice);
            this.pldish.Controls.Add(this.lbpromotion);
            this.pldish.Controls.Add(this.lbmemo);
            this.pldish.Controls.Add(this.lbName);
            this.pldish.Controls.Add(this.picdish);
            this.pldish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pldish.Location = new System.Drawing.Point(0, 0);
            this.pldish.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.pldish.Name = "pldish";
            this.pldish.Size = new System.Drawing.Size(908, 124);
            this.pldish.TabIndex = 0;
            // 
            // lblChange
            // 
            this.lblChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChange.BackColor = System.Drawing.Color.Transparent;
            this.lblChange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblChange.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblChange.ForeColor = System.Drawing.Color.Black;
            this.lblChange.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.切换模式;
            this.lblChange.Location = new System.Drawing.Point(810, 3);
            this.lblChange.Margin = new System.Windows.Forms.Padding(0);
            this.lblChange.Name = "lblChange";
            this.lblChange.Size = new System.Drawing.Size(40, 23);
            this.lblChange.TabIndex = 6;
            this.lblChange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblChange.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.Location = new System.Drawing.Point(853, 3);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(40, 23);
            this.btnExit.TabIndex = 5;
            this.btnExit.Click += new System.EventHandler(this.buttons_click);
            // 
            // lbprice
            // 
            this.lbprice.AutoSize = true;
            this.lbprice.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbprice.ForeColor = System.Drawing.Color.Red;
            this.lbprice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbprice.Location = new System.Drawing.Point(150, 97);
            this.lbprice.Name = "lbprice";
            this.lbprice.Size = new System.Drawing.Size(58, 19);
            this.lbprice.TabIndex = 4;
            this.lbprice.Text = "¥12.00";
            // 
            // lbpromotion
            // 
            this.lbpromotion.AutoSize = true;
            this.lbpromotion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.lbpromotion.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbpromotion.ForeColor = System.Drawing.Color.Red;
            this.lbpromotion.Location = new System.Drawing.Point(150, 69);
            this.lbpromotion.Name = "lbpromotion";
            this.lbpromotion.Padding = new System.Windows.Forms.Padding(2);
            this.lbpromotion.Size = new System.Drawing.Size(60, 21);
            this.lbpromotion.TabIndex = 3;
            this.lbpromotion.Text = "买一送一";
            this.lbpromotion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbmemo
            // 
            this.lbmemo.AutoSize = true;
            this.lbmemo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbmemo.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.lbmemo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbmemo.Location = new System.Drawing.Point(150, 44);
            this.lbmemo.Name = "lbmemo";
            this.lbmemo.Size = new System.Drawing.Size(176, 17);
            this.lbmemo.TabIndex = 2;
            this.lbmemo.Text = "已选：免费配送，正常糖，多冰";
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbName.Location = new System.Drawing.Point(150, 13);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(72, 27);
            this.lbName.TabIndex = 1;
            this.lbName.Text = "芒果茶";
            // 
            // picdish
            // 
            this.picdish.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picdish.BackgroundImage")));
            this.picdish.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picdish.Location = new System.Drawing.Point(28, 12);
            this.picdish.Name = "picdish";
            this.picdish.Size = new System.Drawing.Size(110, 100);
            this.picdish.TabIndex = 0;
            this.picdish.TabStop = false;
            // 
            // pltaste
            // 
            this.pltaste.BackColor = System.Drawing.Color.White;
            this.pltaste.Controls.Add(this.nvgtaste);
            this.pltaste.Controls.Add(this.lbltaste);
            this.pltaste.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pltaste.Location = new System.Drawing.Point(0, 241);
            this.pltaste.Margin = new System.Windows.Forms.Padding(0);
            this.pltaste.Name = "pltaste";
            this.pltaste.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pltaste.Size = new System.Drawing.Size(908, 50);
            this.pltaste.TabIndex = 2;
            // 
            // nvgtaste
            // 
            this.nvgtaste.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.nvgtaste.ArrowStyle = Microsoft.WinControls.Default.ScrollNavigate.NavigateScrollArrowStyle.Arrow;
            this.nvgtaste.ArrowWidth = 40;
            this.nvgtaste.BackColor = System.Drawing.Color.White;
            this.nvgtaste.BorderColor = System.Drawing.Color.Transparent;
            this.nvgtaste.ButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.Underline;
            this.nvgtaste.ChildProperties.ArcArgsData.LeftBottom = 16;
            this.nvgtaste.ChildProperties.ArcArgsData.LeftTop = 16;
            this.nvgtaste.ChildProperties.ArcArgsData.RightBottom = 16;
            this.nvgtaste.ChildProperties.ArcArgsData.RightTop = 16;
            this.nvgtaste.ChildProperties.ArcArgsData.Shape = null;
            this.nvgtaste.ChildProperties.ArrowBottomOffset = 0;
            this.nvgtaste.ChildProperties.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.Top;
            this.nvgtaste.ChildProperties.ArrowHeight = 15;
            this.nvgtaste.ChildProperties.ArrowLefOffset = 15;
            this.nvgtaste.ChildProperties.ArrowRigthOffset = -30;
            this.nvgtaste.ChildProperties.ArrowTopOffset = 0;
            this.nvgtaste.ChildProperties.ArrowWidth = 20;
            this.nvgtaste.ChildProperties.BackColor = System.Drawing.Color.WhiteSmoke;
            this.nvgtaste.ChildProperties.BorderColor = System.Drawing.Color.DarkGray;
            this.nvgtaste.ChildProperties.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nvgtaste.ChildProperties.FormHorizontalAlign = Microsoft.WinControls.Common.FormHorizontalAlign.Center;
            this.nvgtaste.ChildProperties.FormVerticalAlign = Microsoft.WinControls.Common.FormVerticalAlign.Bottom;
            this.nvgtaste.ChildProperties.Height = 300;
            this.nvgtaste.ChildProperties.ItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.nvgtaste.ChildProperties.ItemPadding = new System.Windows.Forms.Padding(10);
            this.nvgtaste.ChildProperties.LinkControl = null;
            this.nvgtaste.ChildProperties.OffsetBottom = 0;
            this.nvgtaste.ChildProperties.OffsetLeft = 0;
            this.nvgtaste.ChildProperties.OffsetRight = 0;
            this.nvgtaste.ChildProperties.OffsetTop = 0;
            this.nvgtaste.ChildProperties.Opacity = 1D;
            this.nvgtaste.ChildProperties.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(88)))));
            this.nvgtaste.ChildProperties.ShadowWidth = 0;
            this.nvgtaste.ChildProperties.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.nvgtaste.ChildProperties.Width = 450;
            this.nvgtaste.DataSource = null;
            this.nvgtaste.DisabledImageColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.nvgtaste.DisplayMember = null;
            this.nvgtaste.DisplayStyle = Microsoft.WinControls.Default.ScrollNavigate.DisplayStyle.Text;
            this.nvgtaste.FaceStyle = Microsoft.WinControls.Default.ScrollNavigate.NavigateScrollStyle.Normal;
            this.nvgtaste.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.nvgtaste.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.nvgtaste.ItemBackColor = System.Drawing.Color.White;
            this.nvgtaste.ItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.nvgtaste.ItemPaddingSpace = 7;
            this.nvgtaste.Location = new System.Drawing.Point(98, 4);
            this.nvgtaste.Margin = new System.Windows.Forms.Padding(0);
            this.nvgtaste.Name = "nvgtaste";
            this.nvgtaste.Padding = new System.Windows.Forms.Padding(1);
            this.nvgtaste.SelectedItemBackColor = System.Drawing.Color.White;
            this.nvgtaste.SelectedItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(66)))), ((int)(((byte)(54)))));
            this.nvgtaste.Size = new System.Drawing.Size(806, 44);
            this.nvgtaste.TabIndex = 3;
            this.nvgtaste.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.nvgtaste.ValueMember = null;
            // 
            // lbltaste
            // 
            this.lbltaste.AutoSize = true;
            this.lbltaste.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbltaste.Location = new System.Drawing.Point(33, 9);
            this.lbltaste.Name = "lbltaste";
            this.lbltaste.Size = new System.Drawing.Size(54, 28);
            this.lbltaste.TabIndex = 0;
            this.lbltaste.Text = "口味";
            // 
            // plmaterial
            // 
            this.plmaterial.BackColor = System.Drawing.Color.White;
            this.plmaterial.Controls.Add(this.nvgmaterial);
            this.plmaterial.Controls.Add(this.lblmaterial);
            this.plmaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plmaterial.Location = new System.Drawing.Point(0, 476);
            this.plmaterial.Margin = new System.Windows.Forms.Padding(0);
            this.plmaterial.Name = "plmaterial";
            this.plmaterial.Size = new System.Drawing.Size(908, 50);
            this.plmaterial.TabIndex = 3;
            // 
            // nvgmaterial
            // 
            this.nvgmaterial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.nvgmaterial.ArrowStyle = Microsoft.WinControls.Default.ScrollNavigate.NavigateScrollArrowStyle.Arrow;
            this.nvgmaterial.ArrowWidth = 40;
            this.nvgmaterial.BackColor = System.Drawing.Color.White;
            this.nvgmaterial.BorderColor = System.Drawing.Color.Transparent;
            this.nvgmaterial.ButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.Underline;
            this.nvgmaterial.ChildProperties.ArcArgsData.LeftBottom = 16;
            this.nvgmaterial.ChildProperties.ArcArgsData.LeftTop = 16;
            this.nvgmaterial.ChildProperties.ArcArgsData.RightBottom = 16;
            this.nvgmaterial.ChildProperties.ArcArgsData.RightTop = 16;
            this.nvgmaterial.ChildProperties.ArcArgsData.Shape = null;
            this.nvgmaterial.ChildProperties.ArrowBottomOffset = 0;
            this.nvgmaterial.ChildProperties.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.Top;
            this.nvgmaterial.ChildProperties.ArrowHeight = 15;
            this.nvgmaterial.ChildProperties.ArrowLefOffset = 15;
            this.nvgmaterial.ChildProperties.ArrowRigthOffset = -30;
            this.nvgmaterial.ChildProperties.ArrowTopOffset = 0;
            this.nvgmaterial.ChildProperties.ArrowWidth = 20;
            this.nvgmaterial.ChildProperties.BackColor = System.Drawing.Color.WhiteSmoke;
            this.nvgmaterial.ChildProperties.BorderColor = System.Drawing.Color.DarkGray;
            this.nvgmaterial.ChildProperties.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nvgmaterial.ChildProperties.FormHorizontalAlign = Microsoft.WinControls.Common.FormHorizontalAlign.Center;
            this.nvgmaterial.ChildProperties.FormVerticalAlign = Microsoft.WinControls.Common.FormVerticalAlign.Bottom;
            this.nvgmaterial.ChildProperties.Height = 300;
            this.nvgmaterial.ChildProperties.ItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.nvgmaterial.ChildProperties.ItemPadding = new System.Windows.Forms.Padding(10);
            this.nvgmaterial.ChildProperties.LinkControl = null;
            this.nvgmaterial.ChildProperties.OffsetBottom = 0;
            this.nvgmaterial.ChildProperties.OffsetLeft = 0;
            this.nvgmaterial.ChildProperties.OffsetRight = 0;
            this.nvgmaterial.ChildProperties.OffsetTop = 0;
            this.nvgmaterial.ChildProperties.Opacity = 1D;
            this.nvgmaterial.ChildProperties.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(100)))), ((int)(((byte)(88)))));
            this.nvgmaterial.ChildProperties.ShadowWidth = 0;
            this.nvgmaterial.ChildProperties.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.nvgmaterial.ChildProperties.Width = 450;
            this.nvgmaterial.DataSource = null;
            this.nvgmaterial.DisabledImageColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.nvgmaterial.DisplayMember = null;
            this.nvgmaterial.DisplayStyle = Microsoft.WinControls.Default.ScrollNavigate.DisplayStyle.Text;
            this.nvgmaterial.FaceStyle = Microsoft.WinControls.Default.ScrollNavigate.NavigateScrollStyle.Normal;
            this.nvgmaterial.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.nvgmaterial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.nvgmaterial.ItemBackColor = System.Drawing.Color.White;
            this.nvgmaterial.ItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.nvgmaterial.ItemPaddingSpace = 7;
            this.nvgmaterial.Location = new System.Drawing.Point(97, 4);
            this.nvgmaterial.Margin = new System.Windows.Forms.Padding(0);
            this.nvgmaterial.Name = "nvgmaterial";
            this.nvgmaterial.Padding = new System.Windows.Forms.Padding(1);
            this.nvgmaterial.SelectedItemBackColor = System.Drawing.Color.White;
            this.nvgmaterial.SelectedItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(66)))), ((int)(((byte)(54)))));
            this.nvgmaterial.Size = new System.Drawing.Size(806, 44);
            this.nvgmaterial.TabIndex = 4;
            this.nvgmaterial.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.nvgmaterial.ValueMember = null;
            // 
            // lblmaterial
            // 
            this.lblmaterial.AutoSize = true;
            this.lblmaterial.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblmaterial.Location = new System.Drawing.Point(33, 11);
            this.lblmaterial.Name = "lblmaterial";
            this.lblmaterial.Size = new System.Drawing.Size(54, 28);
            this.lblmaterial.TabIndex = 0;
            this.lblmaterial.Text = "加料";
            // 
            // pldgtaste
            // 
            this.pldgtaste.Controls.Add(this.dgtaste);
            this.pldgtaste.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pldgtaste.Location = new System.Drawing.Point(0, 294);
            this.pldgtaste.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pldgtaste.Name = "pldgtaste";
            this.pldgtaste.Size = new System.Drawing.Size(908, 179);
            this.pldgtaste.TabIndex = 5;
            // 
            // dgtaste
            // 
            this.dgtaste.AllowUserToAddRows = false;
            this.dgtaste.AllowUserToResizeColumns = false;
            this.dgtaste.AllowUserToResizeRows = false;
            this.dgtaste.BackgroundColor = System.Drawing.Color.White;
            this.dgtaste.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgtaste.CellBorderColor = System.Drawing.Color.Silver;
            this.dgtaste.CellBorderIndent = 0;
            this.dgtaste.CellBorderPattern = null;
            this.dgtaste.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgtaste.CellBorderWidth = 1;
            this.dgtaste.CellOffsetHeight = 0;
            this.dgtaste.CheckColumnName = null;
            this.dgtaste.ClickSpeedSpan = 0;
            this.dgtaste.ColumnHeaderRowCount = 1;
            this.dgtaste.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgtaste.ColumnHeadersHeight = 40;
            this.dgtaste.ColumnHeadersVisible = false;
            this.dgtaste.CurrentRowOffsetHeight = 0;
            this.dgtaste.CurrentRowOffsetHeightVisible = true;
            this.dgtaste.CustomCellBorderVisible = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgtaste.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgtaste.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dgtaste.DisableBorderWidth = 5;
            this.dgtaste.DisableCircleScale = 6;
            this.dgtaste.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgtaste.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.dgtaste.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.None;
            this.dgtaste.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgtaste.GridColor = System.Drawing.Color.Silver;
            this.dgtaste.HeaderBackgroundImage = null;
            this.dgtaste.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dgtaste.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dgtaste.HideSelection = false;
            this.dgtaste.IgnoreCustomDraw = false;
            this.dgtaste.IsApplyCustomMutilSelect = false;
            this.dgtaste.IsChangeCursorWhenMouseMove = true;
            this.dgtaste.IsDefaultCell = true;
            this.dgtaste.IsDrawCellOutBorder = false;
            this.dgtaste.IsIgnoreCurrentCellBackground = false;
            this.dgtaste.IsIgnoreEc = false;
            this.dgtaste.IsIgnoreHalfRow = false;
            this.dgtaste.IsRefreshVisibleRangeWhenEc = true;
            this.dgtaste.IsRepairBorder = false;
            this.dgtaste.IsSetFocusWhenClick = true;
            this.dgtaste.IsSuspending = false;
            gridListViewItemParameters2.Height = 150;
            gridListViewItemParameters2.Radius = 0;
            gridListViewItemParameters2.Space = 0;
            gridListViewItemParameters2.Width = 400;
            this.dgtaste.ListViewItemParameters = gridListViewItemParameters2;
            this.dgtaste.Location = new System.Drawing.Point(0, 0);
            this.dgtaste.Margin = new System.Windows.Forms.Padding(0);
            this.dgtaste.MinRowHeight = 0;
            this.dgtaste.MultiSelect = false;
            this.dgtaste.Name = "dgtaste";
            this.dgtaste.PrimaryKeyField = null;
            this.dgtaste.ReadOnly = true;
            this.dgtaste.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dgtaste.RepairBottomLineOffsetY = -25;
            this.dgtaste.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dgtaste.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgtaste.RowStateIconFieldName = null;
            this.dgtaste.RowStateIconList = null;
            this.dgtaste.RowStateIconOffsetX = 0;
            this.dgtaste.RowStateIconOffsetY = 0;
            this.dgtaste.RowTemplate.Height = 40;
            this.dgtaste.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dgtaste.SelectedCellBorderWidth = 1;
            this.dgtaste.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgtaste.Size = new System.Drawing.Size(908, 179);
            this.dgtaste.SuppressKeyPress = false;
            this.dgtaste.SuspendFirstVisibleIndex = 0;
            this.dgtaste.TabIndex = 6;
            this.dgtaste.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig2.ChildListName = null;
            listTreeViewConfig2.CollapsedValue = null;
            listTreeViewConfig2.EcIconPropertyName = null;
            listTreeViewConfig2.ExpandedValue = null;
            listTreeViewConfig2.Indent = 12;
            markSign2.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign2.OffstX = 14;
            markSign2.OffstY = 3;
            markSign2.Size = new System.Drawing.Size(9, 9);
            markSign2.Type = Microsoft.WinControls.Common.MarkSignType.Plus;
            listTreeViewConfig2.MarkSign = markSign2;
            listTreeViewConfig2.ParentPropertyName = null;
            listTreeViewConfig2.RowSpanPropertyName = null;
            listTreeViewConfig2.StatusPropertyName = null;
            this.dgtaste.TreeConfig = listTreeViewConfig2;
            this.dgtaste.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Grid;
            this.dgtaste.VirtualMode = true;
            // 
            // pldgmaterial
            // 
            this.pldgmaterial.Controls.Add(this.dgmaterial);
            this.pldgmaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pldgmaterial.Location = new System.Drawing.Point(0, 529);
            this.pldgmaterial.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pldgmaterial.Name = "pldgmaterial";
            this.pldgmaterial.Size = new System.Drawing.Size(908, 157);
            this.pldgmaterial.TabIndex = 6;
            // 
            // dgmaterial
            // 
            this.dgmaterial.AllowUserToAddRows = false;
            this.dgmaterial.AllowUserToResizeColumns = false;
            this.dgmaterial.AllowUserToResizeRows = false;
            this.dgmaterial.BackgroundColor = System.Drawing.Color.White;
            this.dgmaterial.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgmaterial.CellBorderColor = System.Drawing.Color.Silver;
            this.dgmaterial.CellBorderIndent = 0;
            this.dgmaterial.CellBorderPattern = null;
            this.dgmaterial.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgmaterial.CellBorderWidth = 1;
            this.dgmaterial.CellOffsetHeight = 0;
            this.dgmaterial.CheckColumnName = null;
            this.dgmaterial.ClickSpeedSpan = 0;
            this.dgmaterial.ColumnHeaderRowCount = 1;
            this.dgmaterial.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgmaterial.ColumnHeadersHeight = 40;
            this.dgmaterial.ColumnHeadersVisible = false;
            this.dgmaterial.CurrentRowOffsetHeight = 0;
            this.dgmaterial.CurrentRowOffsetHeightVisible = true;
            this.dgmaterial.CustomCellBorderVisible = true;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgmaterial.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgmaterial.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dgmaterial.DisableBorderWidth = 5;
            this.dgmaterial.DisableCircleScale = 6;
            this.dgmaterial.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgmaterial.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.dgmaterial.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.None;
            this.dgmaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgmaterial.GridColor = System.Drawing.Color.Silver;
            this.dgmaterial.HeaderBackgroundImage = null;
            this.dgmaterial.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dgmaterial.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dgmaterial.HideSelection = false;
            this.dgmaterial.IgnoreCustomDraw = false;
            this.dgmaterial.IsApplyCustomMutilSelect = false;
            this.dgmaterial.IsChangeCursorWhenMouseMove = true;
            this.dgmaterial.IsDefaultCell = true;
            this.dgmaterial.IsDrawCellOutBorder = false;
            this.dgmaterial.IsIgnoreCurrentCellBackground = false;
            this.dgmaterial.IsIgnoreEc = false;
            this.dgmaterial.IsIgnoreHalfRow = false;
            this.dgmaterial.IsRefreshVisibleRangeWhenEc = true;
            this.dgmaterial.IsRepairBorder = false;
            this.dgmaterial.IsSetFocusWhenClick = true;
            this.dgmaterial.IsSuspending = false;
            gridListViewItemParameters3.Height = 150;
            gridListViewItemParameters3.Radius = 0;
            gridListViewItemParameters3.Space = 0;
            gridListViewItemParameters3.Width = 400;
            this.dgmaterial.ListViewItemParameters = gridListViewItemParameters3;
            this.dgmaterial.Location = new System.Drawing.Point(0, 0);
            this.dgmaterial.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.dgmaterial.MinRowHeight = 0;
            this.dgmaterial.MultiSelect = false;
            this.dgmaterial.Name = "dgmaterial";
            this.dgmaterial.PrimaryKeyField = null;
            this.dgmaterial.ReadOnly = true;
            this.dgmaterial.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dgmaterial.RepairBottomLineOffsetY = -25;
            this.dgmaterial.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.dgmaterial.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dgmaterial.RowStateIconFieldName = null;
            this.dgmaterial.RowStateIconList = null;
            this.dgmaterial.RowStateIconOffsetX = 0;
            this.dgmaterial.RowStateIconOffsetY = 0;
            this.dgmaterial.RowTemplate.Height = 40;
            this.dgmaterial.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dgmaterial.SelectedCellBorderWidth = 1;
            this.dgmaterial.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgmaterial.Size = new System.Drawing.Size(908, 157);
            this.dgmaterial.SuppressKeyPress = false;
            this.dgmaterial.SuspendFirstVisibleIndex = 0;
            this.dgmaterial.TabIndex = 7;
            this.dgmaterial.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig3.ChildListName = null;
            listTreeViewConfig3.CollapsedValue = null;
            listTreeViewConfig3.EcIconPropertyName = null;
            listTreeViewConfig3.ExpandedValue = null;
            listTreeViewConfig3.Indent = 12;
            markSign3.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign3.OffstX = 14;
            markSign3.OffstY = 3;
            markSign3.Size = new System.Drawing.Size(9, 9);
            markSign3.Type = Microsoft.WinControls.Common.MarkSignType.Plus;
            listTreeViewConfig3.MarkSign = markSign3;
            listTreeViewConfig3.ParentPropertyName = null;
            listTreeViewConfig3.RowSpanPropertyName = null;
            listTreeViewConfig3.StatusPropertyName = null;
            this.dgmaterial.TreeConfig = listTreeViewConfig3;
            this.dgmaterial.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Grid;
            this.dgmaterial.VirtualMode = true;
            // 
            // tblmain
            // 
            this.tblmain.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tblmain.ColumnCount = 1;
            this.tblmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblmain.Controls.Add(this.pldgmaterial, 0, 6);
            this.tblmain.Controls.Add(this.pldgtaste, 0, 4);
            this.tblmain.Controls.Add(this.plmaterial, 0, 5);
            this.tblmain.Controls.Add(this.pltaste, 0, 3);
            this.tblmain.Controls.Add(this.pldish, 0, 0);
            this.tblmain.Controls.Add(this.plSpec, 0, 1);
            this.tblmain.Controls.Add(this.pldgspec, 0, 2);
            this.tblmain.Controls.Add(this.plfoot, 0, 7);
            this.tblmain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblmain.Location = new System.Drawing.Point(0, 0);
            this.tblmain.Margin = new System.Windows.Forms.Padding(0);
            this.tblmain.Name = "tblmain";
            this.tblmain.RowCount = 8;
            this.tblmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            this.tblmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tblmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tblmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tblmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tblmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tblmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tblmain.Size = new System.Drawing.Size(908, 740);
            this.tblmain.TabIndex = 3;
            // 
            // plfoot
            // 
            this.plfoot.BackColor = System.Drawing.Color.WhiteSmoke;
            this.plfoot.Controls.Add(this.btnclear);
            this.plfoot.Controls.Add(this.btnConfirm);
            this.plfoot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plfoot.Location = new System.Drawing.Point(3, 689);
            this.plfoot.Name = "plfoot";
            this.plfoot.Size = new System.Drawing.Size(902, 48);
            this.plfoot.TabIndex = 7;
            // 
            // btnclear
            // 
            this.btnclear.BackColor = System.Drawing.Color.LightGray;
            this.btnclear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnclear.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnclear.ForeColor = System.Drawing.Color.Black;
            this.btnclear.Location = new System.Drawing.Point(134, 2);
            this.btnclear.Margin = new System.Windows.Forms.Padding(0);
            this.btnclear.Name = "btnclear";
            this.btnclear.Size = new System.Drawing.Size(188, 44);
            this.btnclear.TabIndex = 1;
            this.btnclear.Text = "清除选择";
            this.btnclear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnclear.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.Color.Orange;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.Black;
            this.btnConfirm.Location = new System.Drawing.Point(342, 2);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(0);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(188, 44);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "选好了";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConfirm.Click += new System.EventHandler(this.buttons_click);
            // 
            // FrmOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(928, 760);
            this.Name = "FrmOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmOptions";
            this.TransparencyKey = System.Drawing.Color.Empty;
            this.contentPanel.ResumeLayout(false);
            this.pldgspec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgspec)).EndInit();
            this.plSpec.ResumeLayout(false);
            this.plSpec.PerformLayout();
            this.pldish.ResumeLayout(false);
            this.pldish.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picdish)).EndInit();
            this.pltaste.ResumeLayout(false);
            this.pltaste.PerformLayout();
            this.plmaterial.ResumeLayout(false);
            this.plmaterial.PerformLayout();
            this.pldgtaste.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgtaste)).EndInit();
            this.pldgmaterial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgmaterial)).EndInit();
            this.tblmain.ResumeLayout(false);
            this.plfoot.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tblmain;
        private System.Windows.Forms.Panel pldgmaterial;
        private Microsoft.WinControls.Default.DataGrid.DataGridViewEx dgmaterial;
        private System.Windows.Forms.Panel pldgtaste;
        private Microsoft.WinControls.Default.DataGrid.DataGridViewEx dgtaste;
        private System.Windows.Forms.Panel plmaterial;
        private Microsoft.WinControls.Default.ScrollNavigate.ScrollNavigatorEx nvgmaterial;
        private System.Windows.Forms.Label lblmaterial;
        private System.Windows.Forms.Panel pltaste;
        private Microsoft.WinControls.Default.ScrollNavigate.ScrollNavigatorEx nvgtaste;
        private System.Windows.Forms.Label lbltaste;
        private System.Windows.Forms.Panel pldish;
        private System.Windows.Forms.Label lbprice;
        private System.Windows.Forms.Label lbpromotion;
        private System.Windows.Forms.Label lbmemo;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.PictureBox picdish;
        private System.Windows.Forms.Panel plSpec;
        private System.Windows.Forms.Label lbspec;
        private System.Windows.Forms.Panel pldgspec;
        private Microsoft.WinControls.Default.DataGrid.DataGridViewEx dgspec;
        private System.Windows.Forms.Panel plfoot;
        private System.Windows.Forms.Label btnConfirm;
        private System.Windows.Forms.Label btnExit;
        private System.Windows.Forms.Label btnclear;
        private System.Windows.Forms.Label lblChange;
    }
}
