using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body
{
    partial class DeskList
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            GridListViewItemParameters gridListViewItemParameters1 = new GridListViewItemParameters();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ListTreeViewConfig listTreeViewConfig1 = new ListTreeViewConfig();
            MarkSign markSign1 = new MarkSign();
            this.bannerWork = new Panel();
            this.dg = new DataGridViewEx();
            this.bannerFooter = new Panel();
            this.refreshcc = new Panel();
            this.ckAutoRefresh = new CheckBoxEx();
            this.scrollcc = new Panel();
            this.btnPrevious = new ButtonEx();
            this.btnNext = new ButtonEx();
            this.statuscc = new Panel();
            this.bannerTop = new Panel();
            this.areacc = new PanelEx();
            this.timerRefresh = new Timer(this.components);
            this.bannerWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerFooter.SuspendLayout();
            this.refreshcc.SuspendLayout();
            this.scrollcc.SuspendLayout();
            this.bannerTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerWork
            // 
            this.bannerWork.BackColor = Color.FromArgb(255, 252, 225);
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.Controls.Add(this.bannerFooter);
            this.bannerWork.Dock = DockStyle.Fill;
            this.bannerWork.Location = new Point(0, 55);
            this.bannerWork.Margin = new Padding(0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new Size(643, 465);
            this.bannerWork.TabIndex = 2;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = Color.FromArgb(255, 252, 225);
            this.dg.BorderStyle = BorderStyle.None;
            this.dg.CellBorderColor = Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            this.dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg.ColumnHeadersHeight = 40;
            this.dg.ColumnHeadersVisible = false;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            this.dg.DisableBackColor = Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = Color.FromArgb(150, 150, 150, 150);
            this.dg.DisableMode = default(CellDisableMode);
            this.dg.Dock = DockStyle.Fill;
            this.dg.GridColor = Color.Silver;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = Color.Silver;
            this.dg.HeaderVerticalBorderColor = Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsApplyCustomMutilSelect = false;
            this.dg.IsChangeCursorWhenMouseMove = true;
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
            this.dg.Location = new Point(0, 0);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            this.dg.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dg.Size = new Size(643, 395);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 2;
            this.dg.TextQuality = TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = Color.FromArgb(10, 10, 10);
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new Size(9, 9);
            markSign1.Type = default(MarkSignType);
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = default(GridViewMode);
            this.dg.VirtualMode = true;
            // 
            // bannerFooter
            // 
            this.bannerFooter.Controls.Add(this.refreshcc);
            this.bannerFooter.Controls.Add(this.scrollcc);
            this.bannerFooter.Controls.Add(this.statuscc);
            this.bannerFooter.Dock = DockStyle.Bottom;
            this.bannerFooter.Location = new Point(0, 395);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Size = new Size(643, 70);
            this.bannerFooter.TabIndex = 26;
            // 
            // refreshcc
            // 
            this.refreshcc.Controls.Add(this.ckAutoRefresh);
            this.refreshcc.Dock = DockStyle.Left;
            this.refreshcc.Location = new Point(352, 0);
            this.refreshcc.Name = "refreshcc";
            this.refreshcc.Padding = new Padding(5, 6, 5, 12);
            this.refreshcc.Size = new Size(10, 70);
            this.refreshcc.TabIndex = 28;
            // 
            // ckAutoRefresh
            // 
            this.ckAutoRefresh.Align = HorizontalAlignment.Center;
            this.ckAutoRefresh.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ckAutoRefresh.BackColor = Color.FromArgb(224, 224, 224);
            this.ckAutoRefresh.CheckBoxStyle = CheckBoxCustomStyle.Button;
            this.ckAutoRefresh.ClickScaleX = 0;
            this.ckAutoRefresh.ClickScaleY = 0;
            this.ckAutoRefresh.CornerTip.BackColor = Color.FromArgb(255, 100, 89);
            this.ckAutoRefresh.CornerTip.Font = new Font("微软雅黑", 10F, FontStyle.Bold);
            this.ckAutoRefresh.CornerTip.ForeColor = Color.White;
            this.ckAutoRefresh.CornerTip.Height = 20;
            this.ckAutoRefresh.CornerTip.MinValue = 99;
            this.ckAutoRefresh.CornerTip.OffsetY = -1;
            this.ckAutoRefresh.CornerTip.OffseX = 0;
            this.ckAutoRefresh.CornerTip.Value = 0;
            this.ckAutoRefresh.CornerTip.Width = 25;
            this.ckAutoRefresh.Data = null;
            this.ckAutoRefresh.DisabledBackColor = SystemColors.Control;
            this.ckAutoRefresh.DisabledBorderColor = Color.DarkGray;
            this.ckAutoRefresh.DisabledForeColor = Color.Silver;
            this.ckAutoRefresh.DisplayMember = null;
            this.ckAutoRefresh.Dock = DockStyle.Fill;
            this.ckAutoRefresh.FlatAppearance.BorderColor = Color.FromArgb(255, 192, 255);
            this.ckAutoRefresh.FlatStyle = FlatStyle.Flat;
            this.ckAutoRefresh.Font = new Font("微软雅黑", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.ckAutoRefresh.GetItemContentHandler = null;
            this.ckAutoRefresh.IsFullBounds = true;
            this.ckAutoRefresh.IsIgnoreChecked = false;
            this.ckAutoRefresh.ItemBackColor = Color.FromArgb(224, 224, 224);
            this.ckAutoRefresh.ItemBorderColor = Color.Gray;
            this.ckAutoRefresh.ItemBoxBackColor = Color.Empty;
            this.ckAutoRefresh.ItemForeColor = Color.DarkGray;
            this.ckAutoRefresh.Items = null;
            this.ckAutoRefresh.Location = new Point(5, 6);
            this.ckAutoRefresh.MouseOverBackColor = Color.FromArgb(224, 224, 224);
            this.ckAutoRefresh.MouseOverForeColor = Color.White;
            this.ckAutoRefresh.Name = "ckAutoRefresh";
            this.ckAutoRefresh.OffsetWidth = 0;
            this.ckAutoRefresh.ParentObject = null;
            this.ckAutoRefresh.Radius = 8;
            this.ckAutoRefresh.SelectedBackColor = Color.FromArgb(255, 245, 244);
            this.ckAutoRefresh.SelectedBorderColor = Color.FromArgb(255, 100, 89);
            this.ckAutoRefresh.SelectedBottomLineOffsetY = 0;
            this.ckAutoRefresh.SelectedBottomLineWidth = 3;
            this.ckAutoRefresh.SelectedFont = null;
            this.ckAutoRefresh.SelectedForeColor = Color.FromArgb(255, 100, 89);
            this.ckAutoRefresh.SelectedStyle = default(SelectedStyle);
            this.ckAutoRefresh.Size = new Size(0, 52);
            this.ckAutoRefresh.TabIndex = 18;
            this.ckAutoRefresh.Text = "自动刷新";
            this.ckAutoRefresh.TextOffsetY = 0;
            this.ckAutoRefresh.TextQuality = TextRenderingHint.SystemDefault;
            this.ckAutoRefresh.UseVisualStyleBackColor = false;
            this.ckAutoRefresh.Visible = false;
            // 
            // scrollcc
            // 
            this.scrollcc.BackColor = Color.Transparent;
            this.scrollcc.Controls.Add(this.btnPrevious);
            this.scrollcc.Controls.Add(this.btnNext);
            this.scrollcc.Dock = DockStyle.Right;
            this.scrollcc.Location = new Point(453, 0);
            this.scrollcc.Name = "scrollcc";
            this.scrollcc.Size = new Size(190, 70);
            this.scrollcc.TabIndex = 1;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPrevious.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnPrevious.BackColor = Color.FromArgb(232, 233, 238);
            this.btnPrevious.BorderColor = Color.FromArgb(201, 201, 201);
            this.btnPrevious.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnPrevious.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnPrevious.CornerTip.ForeColor = Color.White;
            this.btnPrevious.CornerTip.Height = 20;
            this.btnPrevious.CornerTip.MinValue = 99;
            this.btnPrevious.CornerTip.OffsetY = 0;
            this.btnPrevious.CornerTip.OffseX = 0;
            this.btnPrevious.CornerTip.Value = 0;
            this.btnPrevious.CornerTip.Width = 25;
            this.btnPrevious.Cursor = Cursors.Hand;
            this.btnPrevious.DisabledBackColor = Color.FromArgb(240, 240, 240);
            this.btnPrevious.DisabledBorderColor = Color.Silver;
            this.btnPrevious.DisableForeColor = SystemColors.GrayText;
            this.btnPrevious.FaltStyle = FlatStyle.Flat;
            this.btnPrevious.FlatStyle = FlatStyle.Flat;
            this.btnPrevious.FocusBackColor = Color.FromArgb(232, 233, 238);
            this.btnPrevious.FocusBorderColor = Color.FromArgb(201, 201, 201);
            this.btnPrevious.FocusForeColor = Color.Silver;
            this.btnPrevious.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.ForeColor = Color.White;
            this.btnPrevious.IgnoreFocused = false;
            this.btnPrevious.IgnoreMouseOver = true;
            this.btnPrevious.IgnoreMouseOverOffset = false;
            this.btnPrevious.Image = Resources.arrow_s0_up;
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
            this.btnPrevious.Location = new Point(6, 9);
            this.btnPrevious.Margin = new Padding(5, 0, 3, 0);
            this.btnPrevious.MouseOverBackColor = Color.FromArgb(108, 139, 211);
            this.btnPrevious.MouseOverBorderColor = Color.Empty;
            this.btnPrevious.MouseOverForeColor = Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new Size(76, 45);
            this.btnPrevious.TabIndex = 25;
            this.btnPrevious.TextAlign = ContentAlignment.BottomCenter;
            this.btnPrevious.TextOffsetX = 0;
            this.btnPrevious.TextOffsetY = 1;
            this.btnPrevious.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnPrevious.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnPrevious.Tip.Count = 0;
            this.btnPrevious.Tip.Font = new Font("微软雅黑", 9F);
            this.btnPrevious.Tip.ForeColor = Color.White;
            this.btnPrevious.Tip.OffsetY = 0;
            this.btnPrevious.Tip.OffseX = 0;
            this.btnPrevious.Tip.Radius = 8;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnNext.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnNext.BackColor = Color.FromArgb(232, 233, 238);
            this.btnNext.BorderColor = Color.FromArgb(201, 201, 201);
            this.btnNext.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnNext.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnNext.CornerTip.ForeColor = Color.White;
            this.btnNext.CornerTip.Height = 20;
            this.btnNext.CornerTip.MinValue = 99;
            this.btnNext.CornerTip.OffsetY = 0;
            this.btnNext.CornerTip.OffseX = 0;
            this.btnNext.CornerTip.Value = 0;
            this.btnNext.CornerTip.Width = 25;
            this.btnNext.Cursor = Cursors.Hand;
            this.btnNext.DisabledBackColor = Color.FromArgb(240, 240, 240);
            this.btnNext.DisabledBorderColor = Color.Silver;
            this.btnNext.DisableForeColor = SystemColors.GrayText;
            this.btnNext.FaltStyle = FlatStyle.Flat;
            this.btnNext.FlatStyle = FlatStyle.Flat;
            this.btnNext.FocusBackColor = Color.FromArgb(232, 233, 238);
            this.btnNext.FocusBorderColor = Color.FromArgb(201, 201, 201);
            this.btnNext.FocusForeColor = Color.Silver;
            this.btnNext.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = Color.White;
            this.btnNext.IgnoreFocused = false;
            this.btnNext.IgnoreMouseOver = true;
            this.btnNext.IgnoreMouseOverOffset = false;
            this.btnNext.Image = Resources.arrow_s0_down;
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
            this.btnNext.Location = new Point(95, 9);
            this.btnNext.Margin = new Padding(5, 0, 3, 0);
            this.btnNext.MouseOverBackColor = Color.FromArgb(232, 233, 238);
            this.btnNext.MouseOverBorderColor = Color.FromArgb(201, 201, 201);
            this.btnNext.MouseOverForeColor = Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new Size(76, 45);
            this.btnNext.TabIndex = 26;
            this.btnNext.TextAlign = ContentAlignment.BottomCenter;
            this.btnNext.TextOffsetX = 2;
            this.btnNext.TextOffsetY = 1;
            this.btnNext.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.btnNext.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnNext.Tip.Count = 0;
            this.btnNext.Tip.Font = new Font("微软雅黑", 9F);
            this.btnNext.Tip.ForeColor = Color.White;
            this.btnNext.Tip.OffsetY = 0;
            this.btnNext.Tip.OffseX = 0;
            this.btnNext.Tip.Radius = 8;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.buttons_click);
            // 
            // statuscc
            // 
            this.statuscc.BackColor = Color.Transparent;
            this.statuscc.Dock = DockStyle.Left;
            this.statuscc.Location = new Point(0, 0);
            this.statuscc.Name = "statuscc";
            this.statuscc.Padding = new Padding(10, 5, 0, 0);
            this.statuscc.Size = new Size(352, 70);
            this.statuscc.TabIndex = 0;
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = Color.FromArgb(255, 252, 225);
            this.bannerTop.Controls.Add(this.areacc);
            this.bannerTop.Dock = DockStyle.Top;
            this.bannerTop.Location = new Point(0, 5);
            this.bannerTop.Margin = new Padding(0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Padding = new Padding(4, 1, 4, 1);
            this.bannerTop.Size = new Size(643, 50);
            this.bannerTop.TabIndex = 3;
            // 
            // areacc
            // 
            this.areacc.ArcAnchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.areacc.ArrowDockStyle = default(ArrowDockStyle);
            this.areacc.ArrowHeight = 0;
            this.areacc.ArrowOffset = 50;
            this.areacc.ArrowWidth = 0;
            this.areacc.BackColor = Color.White;
            this.areacc.BorderColor = Color.FromArgb(201, 201, 201);
            this.areacc.BottomBorderIndent = 0;
            this.areacc.CustomBoderStyle = CustomBorderStyle.Round;
            this.areacc.Dock = DockStyle.Fill;
            this.areacc.ForeColor = Color.Transparent;
            this.areacc.HeaderBackColor = Color.Empty;
            this.areacc.HeaderBottomLineColor = Color.Empty;
            this.areacc.HeaderBottomLineOffsetWidth = 0;
            this.areacc.HeaderBottomLineOffsetX = 0;
            this.areacc.HeaderBottomLineOffsetY = 0;
            this.areacc.HeaderBottomLineVisible = false;
            this.areacc.HeaderHeight = 0;
            this.areacc.HeaderWidth = 0;
            this.areacc.IsHideBottomBorder = false;
            this.areacc.IsHideLeftBorder = false;
            this.areacc.IsHideRightBorder = false;
            this.areacc.IsHideTopBorder = false;
            this.areacc.IsIgnoreBorder = false;
            this.areacc.IsIgnoreFillHeaderBackColor = false;
            this.areacc.LeftBorderIndent = 0;
            this.areacc.Location = new Point(4, 1);
            this.areacc.Margin = new Padding(0);
            this.areacc.Name = "areacc";
            this.areacc.Padding = new Padding(8, 3, 8, 3);
            this.areacc.Radius = 8;
            this.areacc.RightBorderIndent = 0;
            this.areacc.ShadowColor = Color.Empty;
            this.areacc.ShadowDirection = default(ShadowDirection);
            this.areacc.ShadowWidth = 0;
            this.areacc.Size = new Size(635, 48);
            this.areacc.TabIndex = 3;
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 5000;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_tick);
            // 
            // DeskList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerTop);
            this.Name = "DeskList";
            this.Padding = new Padding(0, 5, 0, 0);
            this.Size = new Size(737, 625);
            this.bannerWork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerFooter.ResumeLayout(false);
            this.refreshcc.ResumeLayout(false);
            this.scrollcc.ResumeLayout(false);
            this.bannerTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Panel bannerWork;
        private DataGridViewEx dg;
        private Panel bannerFooter;
        private Panel statuscc;
        private Panel scrollcc;
        private ButtonEx btnPrevious;
        private ButtonEx btnNext;
        private Panel bannerTop;
        private PanelEx areacc;
        private Timer timerRefresh;
        private Panel refreshcc;
        public CheckBoxEx ckAutoRefresh;
    }
}
