/*
 * A form for maintaining the consumption items stored against each card. The search bar turns a
 * chosen field, comparison operator and typed value into a SQL condition fragment that loads
 * matching cards into the master grid. Every search and every master selection change reloads the
 * detail grid for the master grid's current row. The detail toolbar adds blank rows, deletes items
 * whose remaining count is zero, pulls items from a picker dialog and saves the whole detail table
 * for the current card. `_backUpData` is shared between the begin-edit and end-edit handlers of
 * the detail grid: the value captured before an edit decides whether the item lookup runs and what
 * to restore when a duplicate code is entered.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using PanelFrameTitleEx = EVMETOR.Win.Controls.PanelFrameTitleEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Client.Properties;
using EVMETOR.FOOD.Client.UControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// Card item maintenance screen built on FrmBase; all behaviour is driven by control events
    /// wired in InitializeComponent and by the toolbar items added in LoadToolBar.
    /// </summary>
    public class FrmSheetCFMge : FrmBase
    {
        /// <summary>
        /// Holds the components created with a container argument, so Dispose can release them
        /// together.
        /// </summary>
        private IContainer components;
        private LabelEx labelEx1;
        private UCSearchCode ucSchValue;
        private ButtonEx btnSearch;
        protected Panel pnlContent;
        private PanelEx pnlDetailContainer;
        private PanelFrameEx pnlDetailList;
        public DataGridViewEx dgvDetail;
        protected ToolStripEx tlDetailList;
        private PanelFrameTitleEx lblListTitle;
        protected PanelFrameEx pnlMasterInfo;
        private PanelFrameTitleEx lblInfoTitl;
        private PanelFrameEx panelFrameEx3;
        private DataGridViewEx dgvMaster;
        private ComboBox cmbSchType;
        private ComboBox cmbSchCondition;
        private ButtonEx btnClose;
        /// <summary>
        /// Value of the current detail cell as captured in dgvDetail_CellBeginEdit;
        /// dgvDetail_CellEndEdit treats null as an empty string, skips the item lookup when item_no
        /// is unchanged, and writes this value back when a duplicate code is entered.
        /// </summary>
        private object _backUpData;

        public FrmSheetCFMge()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the component container before the base form cleans up its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: the master panel is docked at the top and holds a title, the search bar and
        /// dgvMaster. The detail panel fills the rest and holds a title, the toolbar and dgvDetail.
        /// Layout is suspended while properties are set and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle detailAlternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle detailHeaderStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSheetCFMge));
            DataGridViewCellStyle masterAlternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle masterHeaderStyle = new DataGridViewCellStyle();
            btnSearch = new ButtonEx(components);
            labelEx1 = new LabelEx(components);
            ucSchValue = new UCSearchCode();
            pnlContent = new Panel();
            pnlDetailContainer = new PanelEx(components);
            pnlDetailList = new PanelFrameEx(components);
            dgvDetail = new DataGridViewEx();
            tlDetailList = new ToolStripEx(components);
            lblListTitle = new PanelFrameTitleEx(components);
            pnlMasterInfo = new PanelFrameEx(components);
            dgvMaster = new DataGridViewEx();
            panelFrameEx3 = new PanelFrameEx(components);
            btnClose = new ButtonEx(components);
            cmbSchCondition = new ComboBox();
            cmbSchType = new ComboBox();
            lblInfoTitl = new PanelFrameTitleEx(components);
            pnlContent.SuspendLayout();
            pnlDetailContainer.SuspendLayout();
            pnlDetailList.SuspendLayout();
            ((ISupportInitialize)dgvDetail).BeginInit();
            pnlMasterInfo.SuspendLayout();
            ((ISupportInitialize)dgvMaster).BeginInit();
            panelFrameEx3.SuspendLayout();
            SuspendLayout();
            // 
            // btnSearch
            // 
            btnSearch.ForeColor = Color.Transparent;
            btnSearch.Location = new Point(434, 7);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new Size(75, 23);
            btnSearch.TabIndex = 4;
            btnSearch.Text = "查询";
            btnSearch.UseVisualStyleBackColor = true;
            btnSearch.Click += new EventHandler(btnSearch_Click);
            // 
            // labelEx1
            // 
            labelEx1.AutoSize = true;
            labelEx1.BackColor = Color.Transparent;
            labelEx1.Location = new Point(5, 12);
            labelEx1.Name = "labelEx1";
            labelEx1.Size = new Size(41, 12);
            labelEx1.TabIndex = 0;
            labelEx1.Text = "查询：";
            labelEx1.UserProperty = "";
            // 
            // ucSchValue
            // 
            ucSchValue.BackValue = null;
            ucSchValue.CtlWidth = 150;
            ucSchValue.isButtonEnable = true;
            ucSchValue.isEnable = true;
            ucSchValue.Location = new Point(166, 9);
            ucSchValue.MuteChoose = false;
            ucSchValue.Name = "ucSchValue";
            ucSchValue.SearchFlag = default(SearchCodeFlag);
            ucSchValue.Size = new Size(248, 23);
            ucSchValue.TabIndex = 3;
            ucSchValue.Title = "label1";
            ucSchValue.TitleIsVisble = true;
            ucSchValue.Value = "";
            ucSchValue.evtKeyDownDgt += new UCSearchCode.KeyDownDgt(ucSchValue_evtKeyDownDgt);
            ucSchValue.SelectRetBack += new UCSearchCode.ControlClick(ucSchValue_SelectRetBack);
            // 
            // pnlContent
            // 
            pnlContent.BackColor = Color.FromArgb(233, 237, 241);
            pnlContent.Controls.Add(pnlDetailContainer);
            pnlContent.Controls.Add(pnlMasterInfo);
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Location = new Point(0, 0);
            pnlContent.Margin = new Padding(1);
            pnlContent.Name = "pnlContent";
            pnlContent.Padding = new Padding(8);
            pnlContent.Size = new Size(1016, 720);
            pnlContent.TabIndex = 4;
            // 
            // pnlDetailContainer
            // 
            pnlDetailContainer.BorderColor = Color.FromArgb(165, 172, 181);
            pnlDetailContainer.BorderType = DockStyle.None;
            pnlDetailContainer.Controls.Add(pnlDetailList);
            pnlDetailContainer.Dock = DockStyle.Fill;
            pnlDetailContainer.Location = new Point(8, 294);
            pnlDetailContainer.Margin = new Padding(0);
            pnlDetailContainer.Name = "pnlDetailContainer";
            pnlDetailContainer.Padding = new Padding(0, 3, 0, 0);
            pnlDetailContainer.Size = new Size(1000, 418);
            pnlDetailContainer.TabIndex = 2;
            // 
            // pnlDetailList
            // 
            pnlDetailList.BackColor = Color.FromArgb(233, 237, 241);
            pnlDetailList.BorderColor = Color.FromArgb(165, 172, 181);
            pnlDetailList.BorderColorAss = Color.FromArgb(225, 229, 233);
            pnlDetailList.Controls.Add(dgvDetail);
            pnlDetailList.Controls.Add(tlDetailList);
            pnlDetailList.Controls.Add(lblListTitle);
            pnlDetailList.Dock = DockStyle.Fill;
            pnlDetailList.Location = new Point(0, 3);
            pnlDetailList.Margin = new Padding(1);
            pnlDetailList.Name = "pnlDetailList";
            pnlDetailList.Padding = new Padding(1);
            pnlDetailList.ShowBorder = true;
            pnlDetailList.Size = new Size(1000, 415);
            pnlDetailList.TabIndex = 1;
            // 
            // dgvDetail
            // 
            dgvDetail.AllowPaging = false;
            dgvDetail.AllowUserToAddRows = false;
            dgvDetail.AllowUserToDeleteRows = false;
            dgvDetail.AllowUserToResizeRows = false;
            detailAlternatingStyle.BackColor = Color.FromArgb(245, 245, 245);
            dgvDetail.AlternatingRowsDefaultCellStyle = detailAlternatingStyle;
            dgvDetail.BackgroundColor = Color.White;
            dgvDetail.BorderStyle = BorderStyle.None;
            detailHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            detailHeaderStyle.BackColor = Color.FromArgb(231, 234, 237);
            detailHeaderStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            detailHeaderStyle.ForeColor = SystemColors.WindowText;
            detailHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            detailHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            detailHeaderStyle.WrapMode = DataGridViewTriState.True;
            dgvDetail.ColumnHeadersDefaultCellStyle = detailHeaderStyle;
            dgvDetail.ColumnHeadersHeight = 20;
            dgvDetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvDetail.Direction = null;
            dgvDetail.Dock = DockStyle.Fill;
            dgvDetail.DtSource = null;
            dgvDetail.Editcolor = Color.Snow;
            dgvDetail.EnableHeadersVisualStyles = false;
            dgvDetail.FooterVisible = false;
            dgvDetail.IsDataLoading = false;
            dgvDetail.ListColumn = ((List<object>)(resources.GetObject("dgvDetail.ListColumn")));
            dgvDetail.Location = new Point(1, 46);
            dgvDetail.Name = "dgvDetail";
            dgvDetail.PageCount = 0;
            dgvDetail.PageIndex = 1;
            dgvDetail.PageSize = 10;
            dgvDetail.RowHeadersVisible = false;
            dgvDetail.RowNoVisible = true;
            dgvDetail.RowTemplate.Height = 23;
            dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvDetail.Size = new Size(998, 368);
            dgvDetail.SortName = null;
            dgvDetail.SummaryRowSpace = 0;
            dgvDetail.TabIndex = 2;
            dgvDetail.TotalCount = 0;
            dgvDetail.UserKeyDowns = false;
            dgvDetail.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvDetail_CellBeginEdit);
            dgvDetail.CellEndEdit += new DataGridViewCellEventHandler(dgvDetail_CellEndEdit);
            // 
            // tlDetailList
            // 
            tlDetailList.AutoSize = false;
            tlDetailList.BackgroundImage = ((Image)(resources.GetObject("tlDetailList.BackgroundImage")));
            tlDetailList.GripStyle = ToolStripGripStyle.Hidden;
            tlDetailList.Location = new Point(1, 21);
            tlDetailList.Name = "tlDetailList";
            tlDetailList.Padding = new Padding(2, 0, 1, 0);
            tlDetailList.Size = new Size(998, 25);
            tlDetailList.TabIndex = 1;
            tlDetailList.Text = "toolStripEx1";
            // 
            // lblListTitle
            // 
            lblListTitle.BackColor = Color.FromArgb(222, 227, 231);
            lblListTitle.BorderBottomColor = Color.FromArgb(209, 213, 218);
            lblListTitle.Dock = DockStyle.Top;
            lblListTitle.Location = new Point(1, 1);
            lblListTitle.Name = "lblListTitle";
            lblListTitle.Padding = new Padding(10, 0, 0, 0);
            lblListTitle.Size = new Size(998, 20);
            lblListTitle.TabIndex = 0;
            lblListTitle.Text = "详细信息";
            lblListTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlMasterInfo
            // 
            pnlMasterInfo.BackColor = Color.FromArgb(233, 237, 241);
            pnlMasterInfo.BorderColor = Color.FromArgb(165, 172, 181);
            pnlMasterInfo.BorderColorAss = Color.FromArgb(225, 229, 233);
            pnlMasterInfo.Controls.Add(dgvMaster);
            pnlMasterInfo.Controls.Add(panelFrameEx3);
            pnlMasterInfo.Controls.Add(lblInfoTitl);
            pnlMasterInfo.Dock = DockStyle.Top;
            pnlMasterInfo.Location = new Point(8, 8);
            pnlMasterInfo.Margin = new Padding(1);
            pnlMasterInfo.Name = "pnlMasterInfo";
            pnlMasterInfo.Padding = new Padding(1);
            pnlMasterInfo.ShowBorder = true;
            pnlMasterInfo.Size = new Size(1000, 286);
            pnlMasterInfo.TabIndex = 0;
            // 
            // dgvMaster
            // 
            dgvMaster.AllowPaging = false;
            dgvMaster.AllowUserToAddRows = false;
            dgvMaster.AllowUserToDeleteRows = false;
            dgvMaster.AllowUserToResizeRows = false;
            masterAlternatingStyle.BackColor = Color.FromArgb(245, 245, 245);
            dgvMaster.AlternatingRowsDefaultCellStyle = masterAlternatingStyle;
            dgvMaster.BackgroundColor = Color.White;
            dgvMaster.BorderStyle = BorderStyle.None;
            masterHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            masterHeaderStyle.BackColor = Color.FromArgb(231, 234, 237);
            masterHeaderStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            masterHeaderStyle.ForeColor = SystemColors.WindowText;
            masterHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            masterHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            masterHeaderStyle.WrapMode = DataGridViewTriState.True;
            dgvMaster.ColumnHeadersDefaultCellStyle = masterHeaderStyle;
            dgvMaster.ColumnHeadersHeight = 20;
            dgvMaster.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvMaster.Direction = null;
            dgvMaster.Dock = DockStyle.Fill;
            dgvMaster.DtSource = null;
            dgvMaster.Editcolor = Color.Snow;
            dgvMaster.EnableHeadersVisualStyles = false;
            dgvMaster.FooterVisible = false;
            dgvMaster.IsDataLoading = false;
            dgvMaster.ListColumn = ((List<object>)(resources.GetObject("dgvMaster.ListColumn")));
            dgvMaster.Location = new Point(1, 57);
            dgvMaster.Name = "dgvMaster";
            dgvMaster.PageCount = 0;
            dgvMaster.PageIndex = 1;
            dgvMaster.PageSize = 20;
            dgvMaster.RowHeadersVisible = false;
            dgvMaster.RowNoVisible = true;
            dgvMaster.RowTemplate.Height = 23;
            dgvMaster.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvMaster.Size = new Size(998, 228);
            dgvMaster.SortName = null;
            dgvMaster.SummaryRowSpace = 0;
            dgvMaster.TabIndex = 2;
            dgvMaster.TotalCount = 0;
            dgvMaster.UserKeyDowns = false;
            dgvMaster.SelectionChanged += new EventHandler(dgvMaster_SelectionChanged);
            // 
            // panelFrameEx3
            // 
            panelFrameEx3.BackColor = Color.FromArgb(233, 237, 241);
            panelFrameEx3.BorderColor = Color.FromArgb(165, 172, 181);
            panelFrameEx3.BorderColorAss = Color.FromArgb(225, 229, 233);
            panelFrameEx3.Controls.Add(btnClose);
            panelFrameEx3.Controls.Add(cmbSchCondition);
            panelFrameEx3.Controls.Add(cmbSchType);
            panelFrameEx3.Controls.Add(btnSearch);
            panelFrameEx3.Controls.Add(labelEx1);
            panelFrameEx3.Controls.Add(ucSchValue);
            panelFrameEx3.Dock = DockStyle.Top;
            panelFrameEx3.Location = new Point(1, 21);
            panelFrameEx3.Margin = new Padding(1);
            panelFrameEx3.Name = "panelFrameEx3";
            panelFrameEx3.Padding = new Padding(1);
            panelFrameEx3.ShowBorder = true;
            panelFrameEx3.Size = new Size(998, 36);
            panelFrameEx3.TabIndex = 1;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.ForeColor = Color.Transparent;
            btnClose.Location = new Point(902, 6);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 7;
            btnClose.Text = "退出(&C)";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // cmbSchCondition
            // 
            cmbSchCondition.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSchCondition.FormattingEnabled = true;
            cmbSchCondition.Location = new Point(140, 9);
            cmbSchCondition.Name = "cmbSchCondition";
            cmbSchCondition.Size = new Size(89, 20);
            cmbSchCondition.TabIndex = 6;
            // 
            // cmbSchType
            // 
            cmbSchType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSchType.FormattingEnabled = true;
            cmbSchType.Location = new Point(41, 9);
            cmbSchType.Name = "cmbSchType";
            cmbSchType.Size = new Size(96, 20);
            cmbSchType.TabIndex = 5;
            cmbSchType.SelectedIndexChanged += new EventHandler(cmbSchType_SelectedIndexChanged);
            // 
            // lblInfoTitl
            // 
            lblInfoTitl.BackColor = Color.FromArgb(222, 227, 231);
            lblInfoTitl.BorderBottomColor = Color.FromArgb(209, 213, 218);
            lblInfoTitl.Dock = DockStyle.Top;
            lblInfoTitl.Location = new Point(1, 1);
            lblInfoTitl.Name = "lblInfoTitl";
            lblInfoTitl.Padding = new Padding(10, 0, 0, 0);
            lblInfoTitl.Size = new Size(998, 20);
            lblInfoTitl.TabIndex = 0;
            lblInfoTitl.Text = "基本信息";
            lblInfoTitl.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FrmSheetCFMge
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1016, 720);
            Controls.Add(pnlContent);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FrmSheetCFMge";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "储值卡项目维护";
            Load += new EventHandler(FrmSheetCFMge_Load);
            pnlContent.ResumeLayout(false);
            pnlDetailContainer.ResumeLayout(false);
            pnlDetailList.ResumeLayout(false);
            ((ISupportInitialize)dgvDetail).EndInit();
            pnlMasterInfo.ResumeLayout(false);
            ((ISupportInitialize)dgvMaster).EndInit();
            panelFrameEx3.ResumeLayout(false);
            panelFrameEx3.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void FrmSheetCFMge_Load(object sender, EventArgs e)
        {
            // Master setup binds both combo boxes and the master columns before the detail table
            // and toolbar exist; the search value control is configured by
            // cmbSchType_SelectedIndexChanged whenever the search type changes.
            InitSheetMaster();
            InitSheetDetail();
            LoadToolBar();
            // Hides the title text that cmbSchType_SelectedIndexChanged assigns, since the search
            // type combo already labels the field.
            ucSchValue.TitleIsVisble = false;
            // Runs after LoadToolBar, so disabling the tool strip also disables the four items
            // just added to it.
            InitGrant();
        }

        /// <summary>
        /// 初始化权限
        /// </summary>
        private void InitGrant()
        {
            // Without edit rights the whole detail toolbar is disabled; this method does not touch
            // cell editing in the grid itself.
            if (!MenuModel.GrantEdit)
            {
                tlDetailList.Enabled = false;
            }
        }

        /// <summary>
        /// 初始化单头
        /// </summary>
        private void InitSheetMaster()
        {
            BindCmbSchType();
            BindCmbSchCondition();
            // Column definitions are assigned before SetDataGridViewColumns, inherited from
            // FrmBase, is called with the form name and 1.
            dgvMaster.ListColumn = SetMasterSheetColumns();
            SetDataGridViewColumns(dgvMaster, Name, 1);
        }

        /// <summary>
        /// 单头列
        /// </summary>
        private List<object> SetMasterSheetColumns()
        {
            // These column names must match the table returned by GetVipInfo, because
            // QueryDetailData, the delete handler and the save handler read card_id and card_no
            // from the master row by name.
            return new List<object>
                       {
                           new DataColumnParm("card_id", "卡ID", 100),
                           new DataColumnParm("card_no", "卡号", 100),
                           new DataColumnParm("vip_name", "姓名", 150),
                           new DataColumnParm("vip_start_date", "开始有效期", 150,AlignmentMethod.Left, enGlobalFormatType:GlobalFormatType.Date),
                           new DataColumnParm("vip_end_date", "结束有效期", 100,AlignmentMethod.Left, enGlobalFormatType: GlobalFormatType.Date)
                       };
        }

        /// <summary>
        /// The ID column is typed as CombListFlag, so SelectedValue can be cast straight to the
        /// enum in QueryMasterData; the row order is the display order.
        /// </summary>
        private void BindCmbSchType()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(CombListFlag));
            dt.Columns.Add("NAME", typeof(string));
            dt.Rows.Add(CombListFlag.ComVipCardId, "卡ID");
            dt.Rows.Add(CombListFlag.ComVipCardNo, "卡号");
            dt.Rows.Add(CombListFlag.ComVipName, "姓名");
            dt.Rows.Add(CombListFlag.ComVipStartDate, "开始有效期");
            dt.Rows.Add(CombListFlag.ComVipEndDate, "结束有效期");
            cmbSchType.DataSource = dt;
            cmbSchType.DisplayMember = "NAME";
            cmbSchType.ValueMember = "ID";
            // Starts on the card ID search field.
            cmbSchType.SelectedIndex = 0;
        }

        /// <summary>
        /// Same pattern as BindCmbSchType, with the ID column typed as ComparOperators so
        /// QueryMasterData can switch on SelectedValue.
        /// </summary>
        private void BindCmbSchCondition()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(ComparOperators));
            dt.Columns.Add("NAME", typeof(string));
            dt.Rows.Add(ComparOperators.Equal, "等于");
            dt.Rows.Add(ComparOperators.Greater, "大于");
            dt.Rows.Add(ComparOperators.Less, "小于");
            dt.Rows.Add(ComparOperators.GreaterAndEqual, "大于等于");
            dt.Rows.Add(ComparOperators.LessAndEqual, "小于等于");
            dt.Rows.Add(ComparOperators.Like, "含有");
            dt.Rows.Add(ComparOperators.NotInclude, "不含有");
            dt.Rows.Add(ComparOperators.NotEqual, "不等于");
            cmbSchCondition.DataSource = dt;
            cmbSchCondition.DisplayMember = "NAME";
            cmbSchCondition.ValueMember = "ID";
            // Defaults the comparison to Equal.
            cmbSchCondition.SelectedIndex = 0;
        }



        /// <summary>
        /// 初始化单体
        /// </summary>
        private void InitSheetDetail()
        {
            // Detail columns follow the same setup order as the master grid.
            dgvDetail.ListColumn = SetDetailSheetColumns();
            SetDataGridViewColumns(dgvDetail, Name, 1);
            var bll = new SYSColumnsBll();
            // Gives dgvDetail a table before any search, so code that works on DtSource and its
            // DefaultView has one to use before the first card is loaded.
            dgvDetail.DtSource = bll.SelectTableColumn(GOper.OperId, Name, 1);
        }

        /// <summary>
        /// 单体列
        /// </summary>
        private List<object> SetDetailSheetColumns()
        {
            // The edit and validation handlers read item_no, item_name, sale_price, limit_qty,
            // real_qty and comments by these names.
            return new List<object>
                       {
                           new DataColumnParm("item_no", "消费项目编码", 100, AlignmentMethod.Left, false),
                           new DataColumnParm("item_name", "消费项目名称", 150, AlignmentMethod.Left),
                           new DataColumnParm("sale_price", "消费价格", 100,AlignmentMethod.Right,enGlobalFormatType: GlobalFormatType.Float,enPriceGrantType:PriceGrantType.SalePrice,enEditStatus:false),
                           new DataColumnParm("limit_qty", "限定次数", 100,AlignmentMethod.Right,enGlobalFormatType: GlobalFormatType.Integer),
                           new DataColumnParm("real_qty", "已消费次数", 100,AlignmentMethod.Right,enGlobalFormatType: GlobalFormatType.Integer),
                           new DataColumnParm("limit_amt", "金额", 100,AlignmentMethod.Right, enGlobalFormatType:GlobalFormatType.Currency),
                           new DataColumnParm("comments", "备注", 250, AlignmentMethod.Left, false)
                       };
        }
        /// <summary>
        /// 初始化工具栏
        /// </summary>
        private void LoadToolBar()
        {
            // Each item gets its caption with an access key, an image from the resources and its
            // click handler; the Name values let the items be found by name later.
            ToolStripItem tliNew = tlDetailList.Items.Add("新增(&N)", Resources.sheet_master_new, tlDetailList_New);
            tliNew.Name = "tliNew";
            ToolStripItem tliDelete = tlDetailList.Items.Add("删除(&D)", Resources.sheet_master_delete, tlDetailList_Del);
            tliDelete.Name = "tliDelete";
            ToolStripItem tliAdd = tlDetailList.Items.Add("添加商品(&B)", Resources.sheet_detail_item, tlDetailList_AddItem);
            tliAdd.Name = "tliAdd";
            ToolStripItem tliSave = tlDetailList.Items.Add("保存(&S)", Resources.sheet_detail_save, tlDetailList_Save);
            tliSave.Name = "tliSave";
        }

        /// <summary>
        /// Master query first, then detail, so the detail load uses whatever current row the
        /// rebound master grid ends up with.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            QueryMasterData();
            QueryDetailData();
        }

        private void QueryMasterData()
        {
            // An empty value stops the master query with a message; callers still run
            // QueryDetailData afterwards against the existing master current row.
            if (String.IsNullOrEmpty(ucSchValue.Value))
            {
                MsgBox.Show("请输入查询条件值！");
                return;
            }
            // Start and end date fields refuse the "contains" and "does not contain" operators;
            // every other operator is allowed on them.
            if ((CombListFlag)cmbSchType.SelectedValue == CombListFlag.ComVipStartDate || (CombListFlag)cmbSchType.SelectedValue == CombListFlag.ComVipEndDate)
            {
                if ((ComparOperators)cmbSchCondition.SelectedValue == ComparOperators.Like || (ComparOperators)cmbSchCondition.SelectedValue == ComparOperators.NotInclude)
                {
                    MsgBox.Show("有效期不能匹配含有或不含有条件");
                    return;
                }
            }
            // Single quotes are doubled because the value is placed inside a quoted SQL literal,
            // e.g. O'Neil becomes 'O''Neil'.
            string schValue = ucSchValue.Value.Replace("'", "''");
            string whereModel = string.Empty;
            // Picks the column fragment for the chosen field; each fragment begins with " and ".
            // An unknown flag leaves whereModel empty.
            switch ((CombListFlag)cmbSchType.SelectedValue)
            {
                case CombListFlag.ComVipCardId:
                    whereModel = " and card_id ";
                    break;
                case CombListFlag.ComVipCardNo:
                    whereModel = " and card_no ";
                    break;
                case CombListFlag.ComVipStartDate:
                    whereModel = " and vip_start_date ";
                    break;
                case CombListFlag.ComVipEndDate:
                    whereModel = " and vip_end_date ";
                    break;
                case CombListFlag.ComVipName:
                    whereModel = " and vip_name ";
                    break;
                default:
                    break;
            }
            // Appends the operator and the quoted value, e.g. card number, Like and input 12 give
            // " and card_no  like '%12%' ". Like and NotInclude wrap the value in % wildcards; the
            // other operators compare against the bare literal.
            switch ((ComparOperators)cmbSchCondition.SelectedValue)
            {
                case ComparOperators.Equal:
                    whereModel = whereModel + " = ";
                    whereModel += string.Format("'{0}' ", schValue);
                    break;
                case ComparOperators.Greater:
                    whereModel = whereModel + " > ";
                    whereModel += string.Format("'{0}' ", schValue);
                    break;
                case ComparOperators.Less:
                    whereModel = whereModel + " < ";
                    whereModel += string.Format("'{0}' ", schValue);
                    break;
                case ComparOperators.GreaterAndEqual:
                    whereModel = whereModel + " >= ";
                    whereModel += string.Format("'{0}' ", schValue);
                    break;
                case ComparOperators.LessAndEqual:
                    whereModel = whereModel + " <= ";
                    whereModel += string.Format("'{0}' ", schValue);
                    break;
                case ComparOperators.NotEqual:
                    whereModel = whereModel + " != ";
                    whereModel += string.Format("'{0}' ", schValue);
                    break;
                case ComparOperators.Like:
                    whereModel = whereModel + " like ";
                    whereModel += string.Format("'%{0}%' ", schValue);
                    break;
                case ComparOperators.NotInclude:
                    whereModel = whereModel + "not like ";
                    whereModel += string.Format("'%{0}%' ", schValue);
                    break;
                default:
                    break;
            }
            // GetVipInfo receives the fragment as built; DataBind refreshes the grid from the new
            // DtSource.
            RMTendVipConverMasterBll bll = new RMTendVipConverMasterBll();
            dgvMaster.DtSource = bll.GetVipInfo(whereModel);
            dgvMaster.DataBind();
        }

        private void QueryDetailData()
        {

            // With no master current row, the detail rows are cleared instead of replacing the
            // table, so the detail columns and table stay in place for later edits.
            if (dgvMaster != null && dgvMaster.CurrentRow != null)
            {
                // Calls ToString on the card_id cell value directly, unlike the other handlers,
                // which go through SIString.TryStr.
                string cardId = dgvMaster.CurrentRow.Cells["card_id"].Value.ToString();
                RMTendVipConverMasterBll bll = new RMTendVipConverMasterBll();
                dgvDetail.DtSource = bll.GetTendVipInfo(cardId);
                dgvDetail.DataBind();
            }
            else
            {
                if (dgvDetail != null && dgvDetail.DtSource != null)
                {
                    dgvDetail.DtSource.Rows.Clear();
                }
            }
        }

        /// <summary>
        /// Configures the search value control for the chosen field: title, search flag and whether
        /// it is enabled.
        /// </summary>
        private void cmbSchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView view = cmbSchType.SelectedItem as DataRowView;
            // view[0] is the ID column from BindCmbSchType; its value is converted to int and then
            // cast back to CombListFlag.
            CombListFlag combFlag = (CombListFlag)Convert.ToInt32(view[0]);
            switch (combFlag)
            {
                case CombListFlag.ComVipCardId:
                    ucSchValue.isEnable = true;
                    ucSchValue.Title = "卡ID：";
                    ucSchValue.SearchFlag = SearchCodeFlag.VipCardId;
                    break;
                case CombListFlag.ComVipCardNo:
                    ucSchValue.isEnable = true;
                    ucSchValue.Title = "卡号：";
                    ucSchValue.SearchFlag = SearchCodeFlag.VipCardNo;
                    break;
                case CombListFlag.ComVipName:
                    ucSchValue.isEnable = true;
                    ucSchValue.Title = "姓名：";
                    ucSchValue.SearchFlag = SearchCodeFlag.VipName;
                    break;
                // Both date fields switch the value control to disabled and share the same title;
                // only the search flag tells them apart.
                case CombListFlag.ComVipStartDate:
                    ucSchValue.isEnable = false;
                    ucSchValue.Title = "有效期：";
                    ucSchValue.SearchFlag = SearchCodeFlag.VipStartDate;
                    break;
                case CombListFlag.ComVipEndDate:
                    ucSchValue.isEnable = false;
                    ucSchValue.Title = "有效期：";
                    ucSchValue.SearchFlag = SearchCodeFlag.VipEndDate;
                    break;
                default:
                    break;
            }
        }

        #region 单体中工具栏事件

        /// <summary>
        /// 单体新增事件
        /// </summary>
        private void tlDetailList_New(object sender, EventArgs e)
        {
            AddNewRow();
        }
        /// <summary>
        /// 添加新行
        /// </summary>
        private void AddNewRow()
        {
            // If the last row in view order still has an empty item_no, no row is added, so at
            // most one blank trailing row can exist at a time.
            if (dgvDetail != null && dgvDetail.Rows.Count > 0)
            {
                DataRowView lastRow = dgvDetail.DtSource.DefaultView[dgvDetail.DtSource.DefaultView.Count - 1];
                string itemNo = SIString.TryStr(lastRow["item_no"]).Trim();
                if (String.IsNullOrEmpty(itemNo))
                {
                    return;
                }
            }
            // AddNew followed by EndEdit commits the new blank row into the table immediately
            // instead of leaving it pending.
            DataRowView drv = dgvDetail.DtSource.DefaultView.AddNew();
            drv.EndEdit();
        }
        /// <summary>
        /// 删除项目
        /// </summary>
        private void tlDetailList_Del(object sender, EventArgs e)
        {
            // Focusing the grid first lets CurrentCell reflect the grid's own selection when the
            // toolbar button has the focus.
            if (!dgvDetail.Focused)
            {
                dgvDetail.Focus();
            }
            if (dgvDetail.CurrentCell != null)
            {
                // A cell still being edited blocks the delete, so no uncommitted value is lost
                // with the row.
                if (dgvDetail.CurrentCell.IsInEditMode)
                {
                    return;
                }
                DialogResult StrMsg = MsgBox.ShowYesNo("是否删除当前项目？");
                if (StrMsg == DialogResult.No)
                {
                    return;
                }
                DataGridViewRow row = dgvDetail.CurrentRow;
                decimal limitQty = SIString.TryDec(row.Cells["limit_qty"].Value);
                decimal realQty = SIString.TryDec(row.Cells["real_qty"].Value);
                string itemNo = SIString.TryStr(row.Cells["item_no"].Value).Trim();
                string cardId = SIString.TryStr(dgvMaster.CurrentRow.Cells["card_id"].Value).Trim();
                // Remaining count is limit minus used: limit 10 and used 7 leave 3, so the delete
                // is refused; 10 and 10 leave 0, so it is allowed. A blank row has both at 0 and
                // can always be removed.
                if (limitQty - realQty > 0)
                {
                    MsgBox.Show("消费项目剩余次数不为零，不允许删除！");
                    return;
                }
                // The database delete runs before the row is removed from the view, so if
                // DeleteItem throws, the row stays and only the message is shown.
                try
                {
                    RMTendVipConverMasterBll bll = new RMTendVipConverMasterBll();
                    bll.DeleteItem(itemNo, cardId);
                    dgvDetail.DtSource.DefaultView.Delete(dgvDetail.CurrentRow.Index);
                }
                catch (Exception ex)
                {

                    MsgBox.Show(ex.Message);
                    return;
                }
            }
            // After a delete, moves the current cell to item_no on the last row when more than one
            // row remains.
            if (dgvDetail.RowCount > 1)
            {
                dgvDetail.CurrentCell = dgvDetail["item_no", dgvDetail.RowCount - 1];
            }
        }
        /// <summary>
        /// 单体中查询项目
        /// </summary>
        private void tlDetailList_AddItem(object sender, EventArgs e)
        {
            // Opens the picker modally; chosen items come back through SelectItemsCallback while
            // the dialog is open.
            FrmItemSelect frm = new FrmItemSelect(SheetTransNo.CF, null, FilterMode.None, string.Empty, false);
            frm.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(frmItemSelect_SelectItemsCallback);
            frm.ShowDialog();
        }

        /// <summary>
        /// 选择商品窗口回调
        /// </summary>
        private void frmItemSelect_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // An empty selection changes nothing.
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }
            // Removes a blank trailing row before appending, so picked items are not placed after
            // an empty line; Rows.Remove drops the row outright instead of marking it deleted.
            if (dgvDetail.RowCount > 0 && dgvDetail.Rows[dgvDetail.RowCount - 1].Cells["item_no"].Value.ToString().Trim() == string.Empty)
            {
                //删除未录入编码的行
                dgvDetail.DtSource.Rows.Remove(dgvDetail.DtSource.DefaultView[dgvDetail.RowCount - 1].Row);
            }
            string retMsg = string.Empty;
            // Walks the selection from last to first. Each code is checked against every existing
            // row (-1 excludes none); a duplicate is reported and the row is never added.
            for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
            {
                DataRow newrow = dgvDetail.DtSource.NewRow();
                newrow["item_no"] = e.DataGridViewRows[i].Cells["item_no"].Value.ToString().Trim();
                if (!FindSameItem(SIString.TryStr(newrow["item_no"]), -1, ref retMsg))
                {
                    MsgBox.Show(retMsg);
                    newrow["item_no"] = string.Empty;
                    continue;
                }
                // Only code, name and price are copied from the picker; limit_qty, real_qty,
                // limit_amt and comments stay unset on the new row.
                newrow["item_name"] = e.DataGridViewRows[i].Cells["item_name"].Value.ToString().Trim();
                newrow["sale_price"] = e.DataGridViewRows[i].Cells["sale_price"].Value.ToString().Trim();
                dgvDetail.DtSource.Rows.Add(newrow);
            }
            dgvDetail.DataBind();
        }

        /// <summary>
        /// 单体中保存
        /// </summary>
        private void tlDetailList_Save(object sender, EventArgs e)
        {
            try
            {
                // EndEdit commits any cell still being edited so validation sees its value.
                dgvDetail.EndEdit();
                // Marks every row unchanged before validation.
                dgvDetail.DtSource.AcceptChanges();
                if (!DetailDataValiad())
                {
                    return;
                }
                // AcceptChanges permanently removes the blank rows that CheckDetailRows marked
                // deleted, so BatchSave receives only the remaining rows.
                dgvDetail.DtSource.AcceptChanges();
                // Needs a master current row; without one the exception is caught below and shown
                // as a message.
                string cardId = SIString.TryStr(dgvMaster.CurrentRow.Cells["card_id"].Value).Trim();
                string cardNo = SIString.TryStr(dgvMaster.CurrentRow.Cells["card_no"].Value).Trim();
                RMTendVipConverMasterBll bll = new RMTendVipConverMasterBll();
                bll.BatchSave(dgvDetail.DtSource, cardId, cardNo);
                MsgBox.Show("保存成功!");
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// 检查单体表身中是否有空项目编码的行
        /// </summary>
        private bool CheckDetailRows(ref string retMsg)
        {
            // Walks the view in display order. Rows with a blank code are deleted. A code whose
            // limit_qty is 0 must exist according to IsExistsItem, otherwise the method stops at
            // the first failure with its 1-based row number. Codes with a nonzero limit are not
            // checked against the item list.
            bool isdel = false;
            for (int i = 0; i < dgvDetail.DtSource.DefaultView.Count; i++)
            {
                isdel = false;
                DataRowView drv = dgvDetail.DtSource.DefaultView[i];
                string itemNo = SIString.TryStr(drv["item_no"]).Trim();
                decimal limitQty = SIString.TryDec(drv["limit_qty"]);
                if (string.IsNullOrEmpty(itemNo))
                {
                    isdel = true;
                }
                else if (limitQty == 0)
                {
                    RMTendVipConverMasterBll bll = new RMTendVipConverMasterBll();
                    bool existsItem = bll.IsExistsItem(itemNo);
                    if (!existsItem)
                    {
                        retMsg = string.Format("第{0}行的储值项目[{1}]不存在，不能保存！", i + 1, itemNo);
                        return false;
                    }
                }
                if (isdel)
                {
                    // A deleted row leaves the DefaultView, so the next row shifts into index i;
                    // i-- makes the loop read it. With rows A, blank, B, the blank at index 1 is
                    // deleted and B is then read at index 1.
                    drv.Delete();
                    i--;
                }
            }
            // A table left with no rows after blank ones are removed cannot be saved.
            if (dgvDetail.DtSource.DefaultView.Count <= 0)
            {
                retMsg = "储值项目明细为空，不能保存！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 明细数据验证
        /// </summary>
        private bool DetailDataValiad()
        {
            // Shows the message CheckDetailRows produced and reports the result to the save
            // handler.
            string retMsg = string.Empty;
            if (!CheckDetailRows(ref retMsg))
            {
                MsgBox.Show(retMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 单体格式事件
        /// </summary>
        private void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is a header cell and has nothing to process.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn dgvColumn = dgvDetail.Columns[e.ColumnIndex];
            // Indexes the table's DefaultView with the grid row index, so grid rows and view rows
            // are expected to be in the same order.
            DataRowView Drw = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
            string retMsg = string.Empty;
            switch (dgvColumn.Name)
            {
                case "item_no":
                    {
                        string currVal = Drw[dgvColumn.Name].ToString().Trim();
                        if (_backUpData == null)
                        {
                            _backUpData = string.Empty;
                        }
                        // An unchanged code skips the lookup entirely.
                        if (currVal.Trim() == _backUpData.ToString().Trim())
                        {
                            return;
                        }
                        BDItemInfoBll bll = new BDItemInfoBll();
                        // Looks the code up for the current branch, with the item filter supplied
                        // by GPubClass.
                        DataTable dt = bll.GetSingleInfoByBas(GVar.BranchNo, currVal, GPubClass.GetItemWhereModel());
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            DataRow row = dt.Rows[0];
                            // A known code that no other row uses fills name and price from the
                            // lookup. Editing the last row also appends a fresh blank row, then
                            // the edit is committed.
                            if (FindSameItem(currVal, e.RowIndex, ref retMsg))
                            {
                                Drw["item_no"] = row["item_no"];
                                Drw["item_name"] = row["item_name"];
                                Drw["sale_price"] = row["sale_price"];
                                if (e.RowIndex == dgvDetail.RowCount - 1)
                                {
                                    AddNewRow();
                                }
                                Drw.EndEdit();
                                break;
                            }
                            else
                            {
                                // A duplicate restores the code captured at begin-edit and reports
                                // which row already holds it.
                                Drw[dgvColumn.Name] = _backUpData.ToString();
                                if (!String.IsNullOrEmpty(retMsg))
                                {
                                    MsgBox.Show(retMsg);
                                }
                                break;
                            }
                        }
                        // When the lookup returns nothing, including for a cleared code, the item
                        // picker opens; the typed code is left in the cell.
                        tlDetailList_AddItem(sender, e);
                        break;
                    }
                case "comments":
                    {
                        string retVal = "";
                        // When SICommonFun.IsOverChar reports that the value is over its limit
                        // argument of 40, the comment is cut to its first 20 characters.
                        string val = dgvDetail["comments", e.RowIndex].Value.ToString();
                        if (SICommonFun.IsOverChar(val, "", 40, ref retVal))
                        {
                            dgvDetail["comments", e.RowIndex].Value = val.Substring(0, 20);
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// 单体是否重复
        /// </summary>
        /// <param name="itemNo">项目编码</param>
        /// <param name="curRow">当前行</param>
        private bool FindSameItem(string itemNo, int curRow, ref string retMsg)
        {
            // Receives the index of the matching row; the message shows it 1-based.
            int row = 0;
            if (FindItemNoFromList(dgvDetail.DtSource.DefaultView, itemNo.Trim(), curRow, ref row))
            {
                retMsg = string.Format("第{0}行存在相同项[{1}]，请重新输入！", row + 1, itemNo.Trim());
                return false;
            }
            return true;
        }
        /// <summary>
        /// 项目编码是否重复
        /// </summary>
        private bool FindItemNoFromList(DataView TBindingData, string itemNo, int curRow, ref int rowId)
        {
            // An empty code never counts as a duplicate, so several blank rows do not conflict.
            if (string.IsNullOrEmpty(itemNo))
            {
                return false;
            }
            string items;
            for (int i = 0; i < TBindingData.Count; i++)
            {
                items = TBindingData[i]["item_no"].ToString().Trim();
                if (string.IsNullOrEmpty(items))
                {
                    items = string.Empty;
                }
                // Comparison ignores case through ToUpper and skips curRow; for example "ab01"
                // against "AB01" at index 2 sets rowId to 2 and the message names row 3.
                if (items.ToUpper() == itemNo.ToUpper() && curRow != i)
                {
                    rowId = i;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 单体编辑前准备
        /// </summary>
        private void dgvDetail_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Once a row has a nonzero limit_qty, its item_no cannot be edited. The current value
            // is still captured as the backup even when the edit is cancelled.
            if (dgvDetail.CurrentCell != null)
            {
                DataGridViewColumn dgvColumn = dgvDetail.Columns[e.ColumnIndex];
                DataRowView Drw = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];
                if (SIString.TryDec(Drw["limit_qty"]) != 0 && dgvColumn.Name.Trim().ToLower() == "item_no")
                {
                    e.Cancel = true;
                }
                _backUpData = dgvDetail.CurrentCell.Value;
            }
        }




        #endregion

        /// <summary>
        /// Choosing a value in the search control runs the same master-then-detail search as the
        /// button.
        /// </summary>
        private void ucSchValue_SelectRetBack(object sender, EventArgs e)
        {
            QueryMasterData();
            QueryDetailData();
        }

        /// <summary>
        /// The key event from the search control also runs the full search.
        /// </summary>
        private void ucSchValue_evtKeyDownDgt()
        {
            QueryMasterData();
            QueryDetailData();
        }

        /// <summary>
        /// Also fires while the master grid is rebound, so each search refreshes the detail grid
        /// too.
        /// </summary>
        private void dgvMaster_SelectionChanged(object sender, EventArgs e)
        {
            QueryDetailData();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes the form.
            Close();
        }
    }
}
