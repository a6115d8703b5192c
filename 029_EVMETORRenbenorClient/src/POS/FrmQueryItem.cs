/*
 * Lets the user search items by keyword and pick one, leaving its item_no in RetItemNo for the
 * code that opened the form. On Load the grid columns are built from GetSelectItemColums and
 * btnQuery_Click runs once. Later queries run from the query button or Enter. Each query sends the
 * branch number, the trimmed keyword and the chkLimit state to ItemBll.GetItemQureyData and binds
 * the result to dgvItem. A row is chosen by double-click, or through GetData by F5 or the OK
 * button; both paths store the trimmed item_no and close the form, and both stay open when that
 * value is blank. Up and Down in the filter box move the grid's current row while focus stays in
 * the box.
 */
using GConn = EVMETOR.Renbenor.Client.Common.GConn;
using ItemBll = EVMETOR.Renbenor.Client.POS.Bll.Base.ItemBll;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.Common;
using t_rm_saleflow = EVMETOR.Renbenor.Model.Pos.t_rm_saleflow;
using t_rm_payflow = EVMETOR.Renbenor.Model.Pos.t_rm_payflow;
using EVMETOR.FOOD.Base;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 商品查询
    /// </summary>
    public class FrmQueryItem : FrmChild
    {

        #region 私有变量

        /// <summary>
        /// Stays empty until a row with a non-blank item_no is chosen, so a caller reading
        /// RetItemNo after the form closes any other way, such as Escape, gets an empty string.
        /// </summary>
        private string _retItemNo = string.Empty;
        private ItemBll _itemBll = new ItemBll();

        #endregion

        #region 属性
        /// <summary>
        /// 返回的商品编号
        /// </summary>
        public string RetItemNo
        {
            get
            {
                return _retItemNo;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmQueryItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="itemNo">商品编号</param>
        public FrmQueryItem(string itemNo)
        {
            InitializeComponent();
            // Runs after InitializeComponent so it replaces the placeholder text set there; the
            // query run from Load then uses this value as its keyword.
            this.txtFilter.Text = itemNo;
        }
        #endregion
        #region 窗体加载事件
        private void FrmQueryItem_Load(object sender, EventArgs e)
        {
            // Full-row, single selection makes CurrentRow the one highlighted row, which GetData
            // and the arrow-key handler read.
            this.dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.MultiSelect = false;
            this.dgvItem.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvItem_CellDoubleClick);
            this.dgvItem.ShowCellToolTips = false;
            // The column list is assigned before SetDataGridViewColumns and before the first
            // query, so the grid has its columns, item_no among them, when data is bound; the
            // double-click handler and GetData look up item_no by name.
            this.dgvItem.ListColumn = GetSelectItemColums();
            this.dgvItem.SetDataGridViewColumns();
            this.btnQuery_Click(null, null);
        }

        // 键盘按下事件
        private void FrmQueryItem_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyCode ignores modifier keys, so for example Shift+Enter still queries; Escape goes
            // to the base form's handler, and nothing on that path sets _retItemNo.
            switch (e.KeyCode)
            {
                // F5 确定
                case Keys.F5:
                    this.btnOK_Click(null, null);
                    break;
                // 回车 查询
                case Keys.Enter:
                    this.btnQuery_Click(null, null);
                    break;
                case Keys.Escape:
                    base.btnEsc_Click(null, null);
                    break;
            }
        }
        #endregion
        #region 按钮事件
        // 查询按钮
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // 查询条件为空 不查直接退出
            txtFilter.GetText();
            // A blank box skips the query and leaves the grid showing its previous rows.
            if (this.txtFilter.Text.Trim() == string.Empty)
            {
                return;
            }
            this.btnQuery.Enabled = false;
            string keyWord = this.txtFilter.Text.Trim();
            // The box starts with this placeholder, the same text InitializeComponent assigns to
            // Text and StrDescription; while it is still there the search is sent with an empty
            // keyword, which is what the Load query sends when the form was built with the
            // parameterless constructor.
            if (keyWord == "可输入货号、自编码、助记码、商品名称、类别、品牌等作为关键字进行搜索")
                keyWord = "";
            // chkLimit starts checked in InitializeComponent, so queries pass true until the user
            // clears it.
            this.dgvItem.DtSource = _itemBll.GetItemQureyData(GSale.BranchNo, keyWord, chkLimit.Checked);
            this.dgvItem.DataBind();
            this.btnQuery.Enabled = true;
        }

        // 双击商品返回
        private void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 行号小于0
            if (e.RowIndex < 0)
            {
                return;
            }
            // 货号
            string itemNo = SIString.TryStr(this.dgvItem["item_no", e.RowIndex].Value).Trim();
            // A negative RowIndex, from a header cell, was rejected above; here a row whose
            // item_no is blank after trimming keeps the form open rather than closing with an
            // empty result.
            if (itemNo == string.Empty)
            {
                return;
            }
            // Same result path as GetData: store the code, then Close, after which the opener
            // reads RetItemNo.
            _retItemNo = itemNo;
            this.Close();
        }

        // 确定
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // 取得数据
            this.GetData();
        }

        /// <summary>
        /// 向上向下箭头选择
        /// </summary>
        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so only unmodified arrow keys match. Each move sets
            // CurrentCell in column 1, which moves the current row and, with full-row selection,
            // its highlight.
            switch (e.KeyData)
            {
                case Keys.Right:
                    break;
                case Keys.Down:
                    if (dgvItem.Rows.Count <= 0)
                        return;
                    if (dgvItem.CurrentRow == null)
                    {
                        dgvItem.CurrentCell = dgvItem[1, 0];
                        return;
                    }
                    // Stops at the last row: with 5 rows and the current row at index 4, 5 == 4 +
                    // 1, so nothing moves.
                    if (dgvItem.Rows.Count == dgvItem.CurrentRow.Index + 1)
                        return;

                    dgvItem.CurrentCell = dgvItem[1, dgvItem.CurrentRow.Index + 1];
                    break;
                case Keys.Up:
                    if (dgvItem.Rows.Count <= 0)
                        return;
                    // When there are rows but none is current, either arrow selects row 0 instead
                    // of moving relative to it.
                    if (dgvItem.CurrentRow == null)
                    {
                        dgvItem.CurrentCell = dgvItem[1, 0];
                        return;
                    }
                    // Stops at the first row, so index never goes below 0.
                    if (dgvItem.CurrentRow.Index == 0)
                        return;

                    dgvItem.CurrentCell = dgvItem[1, dgvItem.CurrentRow.Index - 1];
                    break;
            }
        }
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region Private Method

        /// <summary>
        /// 获取商品查询栏位集合
        /// </summary>
        /// <returns>商品查询栏位集合</returns>
        public List<object> GetSelectItemColums()
        {
            // 栏位集合
            List<object> parmsList = new List<object>();
            // 货号列
            parmsList.Add(new DataColumnParm("item_no", "货号", 120));
            // 品名列
            parmsList.Add(new DataColumnParm("item_name", "品名", 150));
            // Each DataColumnParm names a field of the query result, a header and, where given, a
            // width; the two price columns also carry right alignment and a PriceGrantType. The
            // colour and size columns are appended only when GConn.IsConnectServer is true,
            // HqSysParm's sys_version_no is "2" and sys_manage_color is "1".
            parmsList.Add(new DataColumnParm("item_size", "规格", 60));
            //自编码
            parmsList.Add(new DataColumnParm("item_subno", "自编码"));
            // 零售价
            parmsList.Add(new DataColumnParm("sale_price", "零售价", 60, AlignmentMethod.Right, PriceGrantType.SalePriceQuery));
            // 会员价
            parmsList.Add(new DataColumnParm("vip_price", "会员价", 60, AlignmentMethod.Right, PriceGrantType.VipPriceQuery));
            // 助记码
            parmsList.Add(new DataColumnParm("item_rem", "助记码", 100));
            // 品牌编码
            parmsList.Add(new DataColumnParm("item_brand", "品牌编码", 60));
            // 品牌名称
            parmsList.Add(new DataColumnParm("item_brandname", "品牌"));
            // 类别编码
            parmsList.Add(new DataColumnParm("item_clsno", "类别编码", 60));
            // 类别名字
            parmsList.Add(new DataColumnParm("item_clsname", "类别"));
            // 单位编码
            parmsList.Add(new DataColumnParm("unit_no", "单位", 60));
            // 增加颜色、尺码列
            if (GConn.IsConnectServer && GFunc.GetDicValue(GParam.HqSysParm, "sys_version_no", "0") == "2" &&
                GFunc.GetDicValue(GParam.HqSysParm, "sys_manage_color", "0") == "1")
            {
                // 花色编码
                parmsList.Add(new DataColumnParm("pro_code1", "花色", 60));
                // 尺码编码
                parmsList.Add(new DataColumnParm("pro_code2", "尺码", 60));
            }

            // The list holds 12 columns, or 14 when the colour and size condition holds.
            return parmsList;
        }

        /// <summary>
        /// 取得数据
        /// </summary>
        private void GetData()
        {
            // 数据为空
            if (dgvItem.CurrentRow == null)
            {
                // Reached when the grid has no current row, for example after a query that
                // returned no rows.
                MsgBox.Show("您好，请选择所需商品！");
                return;
            }
            // 货号
            string itemNo = SIString.TryStr(dgvItem.CurrentRow.Cells["item_no"].Value).Trim();
            // A blank item_no leaves the form open without any message.
            if (itemNo == string.Empty)
            {
                return;
            }
            _retItemNo = itemNo;
            this.Close();
        }

        #endregion

        #region 窗体设计器生成的代码

        /// <summary>
        /// The controls constructed with this container are released through it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlItemSelect;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnQuery;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtFilter;
        private System.Windows.Forms.Label lbText;
        private EVMETOR.Win.Controls.PanelFrameTitleEx pnlSearch;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlItemList;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlItem;
        private EVMETOR.ExControls.DataGridViewEx dgvItem;
        private EVMETOR.Win.Controls.PanelFrameTitleEx pneClsInfo;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkLimit;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases components; base.Dispose runs either way.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the filter box the placeholder as both Text and StrDescription, which
        /// btnQuery_Click compares against, and starts chkLimit checked; Load and KeyDown are wired
        /// here, while the grid's double-click handler is attached in FrmQueryItem_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlItemSelect = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.btnQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtFilter = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbText = new System.Windows.Forms.Label();
            this.pnlSearch = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlItemList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlItem = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.dgvItem = new EVMETOR.ExControls.DataGridViewEx();
            this.pneClsInfo = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.chkLimit = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.pnlItemSelect.SuspendLayout();
            this.pnlItemList.SuspendLayout();
            this.pnlItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(719, 35);
            this.lbTitle.Text = "商品查询";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.pnlItemList);
            this.plMain.Controls.Add(this.pnlItemSelect);
            this.plMain.Size = new System.Drawing.Size(719, 378);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(630, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(549, 15);
            this.btnOK.Text = "确定(F5)";
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.labelEx1);
            this.plBottom.Controls.Add(this.chkLimit);
            this.plBottom.Location = new System.Drawing.Point(0, 413);
            this.plBottom.Size = new System.Drawing.Size(719, 50);
            this.plBottom.Controls.SetChildIndex(this.chkLimit, 0);
            this.plBottom.Controls.SetChildIndex(this.labelEx1, 0);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            // 
            // pnlItemSelect
            // 
            this.pnlItemSelect.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.pnlItemSelect.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItemSelect.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            this.pnlItemSelect.Controls.Add(this.btnQuery);
            this.pnlItemSelect.Controls.Add(this.txtFilter);
            this.pnlItemSelect.Controls.Add(this.lbText);
            this.pnlItemSelect.Controls.Add(this.pnlSearch);
            this.pnlItemSelect.Location = new System.Drawing.Point(8, 12);
            this.pnlItemSelect.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.Name = "pnlItemSelect";
            this.pnlItemSelect.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemSelect.ShowBorder = true;
            this.pnlItemSelect.Size = new System.Drawing.Size(701, 52);
            this.pnlItemSelect.TabIndex = 1;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(617, 24);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(79, 23);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.Text = "查询(Ent)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtFilter.ForeColor = System.Drawing.Color.Silver;
            this.txtFilter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtFilter.Location = new System.Drawing.Point(63, 26);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(551, 21);
            this.txtFilter.StrDescription = "可输入货号、自编码、助记码、商品名称、类别、品牌等作为关键字进行搜索";
            this.txtFilter.TabIndex = 14;
            this.txtFilter.Text = "可输入货号、自编码、助记码、商品名称、类别、品牌等作为关键字进行搜索";
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            this.txtFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyDown);
            // 
            // lbText
            // 
            this.lbText.AutoSize = true;
            this.lbText.Location = new System.Drawing.Point(11, 30);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(47, 12);
            this.lbText.TabIndex = 15;
            this.lbText.Text = "关键字:";
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.FromArgb(222, 227, 231);
            this.pnlSearch.BorderBottomColor = System.Drawing.Color.FromArgb(209, 213, 218);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(1, 1);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlSearch.Size = new System.Drawing.Size(699, 20);
            this.pnlSearch.TabIndex = 13;
            this.pnlSearch.Text = "查询商品";
            this.pnlSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlItemList
            // 
            this.pnlItemList.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.pnlItemList.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItemList.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            this.pnlItemList.Controls.Add(this.pnlItem);
            this.pnlItemList.Controls.Add(this.pneClsInfo);
            this.pnlItemList.Location = new System.Drawing.Point(8, 75);
            this.pnlItemList.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemList.Name = "pnlItemList";
            this.pnlItemList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemList.ShowBorder = true;
            this.pnlItemList.Size = new System.Drawing.Size(701, 292);
            this.pnlItemList.TabIndex = 3;
            // 
            // pnlItem
            // 
            this.pnlItem.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItem.Controls.Add(this.dgvItem);
            this.pnlItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItem.Location = new System.Drawing.Point(1, 21);
            this.pnlItem.Margin = new System.Windows.Forms.Padding(0);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.pnlItem.Size = new System.Drawing.Size(699, 270);
            this.pnlItem.TabIndex = 5;
            // 
            // dgvItem
            // 
            this.dgvItem.AllowPaging = false;
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(231, 234, 237);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItem.ColumnHeadersHeight = 20;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItem.Direction = null;
            this.dgvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItem.DtSource = null;
            this.dgvItem.Editcolor = System.Drawing.Color.Snow;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = null;
            this.dgvItem.Location = new System.Drawing.Point(2, 0);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.PageCount = 0;
            this.dgvItem.PageIndex = 1;
            this.dgvItem.PageSize = 20;
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.Size = new System.Drawing.Size(695, 268);
            this.dgvItem.SortName = null;
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 3;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns = false;
            // 
            // pneClsInfo
            // 
            this.pneClsInfo.BackColor = System.Drawing.Color.FromArgb(222, 227, 231);
            this.pneClsInfo.BorderBottomColor = System.Drawing.Color.FromArgb(209, 213, 218);
            this.pneClsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pneClsInfo.Location = new System.Drawing.Point(1, 1);
            this.pneClsInfo.Name = "pneClsInfo";
            this.pneClsInfo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pneClsInfo.Size = new System.Drawing.Size(699, 20);
            this.pneClsInfo.TabIndex = 2;
            this.pneClsInfo.Text = "商品列表";
            this.pneClsInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(13, 15);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(0, 12);
            this.labelEx1.TabIndex = 2;
            this.labelEx1.UserProperty = "";
            // 
            // chkLimit
            // 
            this.chkLimit.AutoSize = true;
            this.chkLimit.BackColor = System.Drawing.Color.Transparent;
            this.chkLimit.Checked = true;
            this.chkLimit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLimit.Location = new System.Drawing.Point(11, 18);
            this.chkLimit.Name = "chkLimit";
            this.chkLimit.Size = new System.Drawing.Size(174, 16);
            this.chkLimit.TabIndex = 3;
            this.chkLimit.Text = "查询结果只显示前100条数据";
            this.chkLimit.UseVisualStyleBackColor = true;
            // 
            // FrmQueryItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 463);
            this.Name = "FrmQueryItem";
            this.Text = "FrmItemQuery";
            this.Load += new System.EventHandler(this.FrmQueryItem_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmQueryItem_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            this.pnlItemSelect.ResumeLayout(false);
            this.pnlItemSelect.PerformLayout();
            this.pnlItemList.ResumeLayout(false);
            this.pnlItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
