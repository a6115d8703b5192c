/*
 * Shows the current store's delivery orders that match a keyword. Selecting one loads its item
 * lines, and the chosen order can then be sent back either as a return or as a payment settlement.
 * WsBll.WsGetSelect supplies the order grid, and the grid's RowEnter event fills the item grid
 * from SaleBillBll.GetSaleFlowInfo. A return or settle goes ahead only if sale-flow and pay-flow
 * records exist for the order number. It then stores the operation label and order number, which
 * are exposed as OperType and RetFlowNo, and runs the base form's OK handler. Keyboard shortcuts
 * reach the same handlers.
 */
using System;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using PanelFrameTitleEx = EVMETOR.Win.Controls.PanelFrameTitleEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Transfer;

namespace EVMETOR.FOOD.Client.Pos
{
    public class FrmQueryWs : FrmChild
    {
        private IContainer components;
        private PanelFrameEx panelFrameEx2;
        private PanelEx panelEx2;
        private ButtonEx btnQuery;
        private TextBoxEx txtQuery;
        private Label label2;
        private PanelFrameTitleEx panelFrameTitleEx2;
        private PanelFrameEx panelFrameEx1;
        private PanelEx panelEx1;
        private DataGridViewEx dgvItem;
        private PanelFrameTitleEx panelFrameTitleEx1;
        private PanelFrameEx pnlItemList;
        private PanelEx pnlItem;
        private DataGridViewEx dgvCust;
        private PanelFrameTitleEx pneClsInfo;
        private ButtonEx btnRet;
        /// <summary>
        /// Created per form instance. The query and row-enter handlers use these objects, while the
        /// return and settle handlers build separate SaleBillBll instances.
        /// </summary>
        private EVMETOR.FOOD.Base.WsBll _wsBl = new EVMETOR.FOOD.Base.WsBll();
        private EVMETOR.FOOD.Base.SaleBillBll _saleBll = new EVMETOR.FOOD.Base.SaleBillBll();
        private string _retFlowNo;
        /// <summary>
        /// Null until the return or settle handler passes every check, because it is written only
        /// right before base.btnOK_Click.
        /// </summary>
        private string _operType;

        /// <summary>
        /// Releases the designer container, and with it the components that were constructed with
        /// it, before the base form is disposed.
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
        /// Lays out the keyword panel above, the order grid on the left and the item grid on the
        /// right, and adds the return button next to the inherited OK and Esc buttons. The search
        /// box's initial text is the hint sentence that btnQuery_Click checks for.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            pnlItemList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(components);
            pnlItem = new EVMETOR.Renbenor.ExControls.PanelEx(components);
            dgvCust = new EVMETOR.ExControls.DataGridViewEx();
            pneClsInfo = new EVMETOR.Win.Controls.PanelFrameTitleEx(components);
            panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(components);
            panelEx1 = new EVMETOR.Renbenor.ExControls.PanelEx(components);
            dgvItem = new EVMETOR.ExControls.DataGridViewEx();
            panelFrameTitleEx1 = new EVMETOR.Win.Controls.PanelFrameTitleEx(components);
            panelFrameEx2 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(components);
            panelEx2 = new EVMETOR.Renbenor.ExControls.PanelEx(components);
            btnQuery = new Microsoft.WinControls.Default.Buttons.ButtonEx(components);
            txtQuery = new EVMETOR.Renbenor.ExControls.TextBoxEx(components);
            label2 = new System.Windows.Forms.Label();
            panelFrameTitleEx2 = new EVMETOR.Win.Controls.PanelFrameTitleEx(components);
            btnRet = new Microsoft.WinControls.Default.Buttons.ButtonEx(components);
            plMain.SuspendLayout();
            plBottom.SuspendLayout();
            pnlItemList.SuspendLayout();
            pnlItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvCust)).BeginInit();
            panelFrameEx1.SuspendLayout();
            panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvItem)).BeginInit();
            panelFrameEx2.SuspendLayout();
            panelEx2.SuspendLayout();
            SuspendLayout();
            // 
            // lbTitle
            // 
            lbTitle.Size = new System.Drawing.Size(789, 35);
            lbTitle.Text = "外送查询";
            // 
            // plMain
            // 
            plMain.Controls.Add(panelFrameEx2);
            plMain.Controls.Add(panelFrameEx1);
            plMain.Controls.Add(pnlItemList);
            plMain.Size = new System.Drawing.Size(789, 490);
            // 
            // btnEsc
            // 
            btnEsc.Location = new System.Drawing.Point(695, 15);
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(601, 15);
            // 
            // plBottom
            // 
            plBottom.Controls.Add(btnRet);
            plBottom.Location = new System.Drawing.Point(0, 525);
            plBottom.Size = new System.Drawing.Size(789, 50);
            plBottom.Controls.SetChildIndex(btnOK, 0);
            plBottom.Controls.SetChildIndex(btnEsc, 0);
            plBottom.Controls.SetChildIndex(btnRet, 0);
            // 
            // pnlItemList
            // 
            pnlItemList.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            pnlItemList.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            pnlItemList.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            pnlItemList.Controls.Add(pnlItem);
            pnlItemList.Controls.Add(pneClsInfo);
            pnlItemList.Location = new System.Drawing.Point(14, 85);
            pnlItemList.Margin = new System.Windows.Forms.Padding(1);
            pnlItemList.Name = "pnlItemList";
            pnlItemList.Padding = new System.Windows.Forms.Padding(1);
            pnlItemList.ShowBorder = true;
            pnlItemList.Size = new System.Drawing.Size(345, 388);
            pnlItemList.TabIndex = 5;
            // 
            // pnlItem
            // 
            pnlItem.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            pnlItem.BorderType = System.Windows.Forms.DockStyle.None;
            pnlItem.Controls.Add(dgvCust);
            pnlItem.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlItem.Location = new System.Drawing.Point(1, 21);
            pnlItem.Margin = new System.Windows.Forms.Padding(0);
            pnlItem.Name = "pnlItem";
            pnlItem.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            pnlItem.Size = new System.Drawing.Size(343, 366);
            pnlItem.TabIndex = 5;
            // 
            // dgvCust
            // 
            dgvCust.AllowPaging = false;
            dgvCust.AllowUserToAddRows = false;
            dgvCust.AllowUserToDeleteRows = false;
            dgvCust.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dgvCust.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvCust.BackgroundColor = System.Drawing.Color.White;
            dgvCust.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(231, 234, 237);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvCust.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvCust.ColumnHeadersHeight = 20;
            dgvCust.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvCust.Direction = null;
            dgvCust.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvCust.DtSource = null;
            dgvCust.Editcolor = System.Drawing.Color.Snow;
            dgvCust.EnableHeadersVisualStyles = false;
            dgvCust.FooterVisible = false;
            dgvCust.IsDataLoading = false;
            dgvCust.ListColumn = null;
            dgvCust.Location = new System.Drawing.Point(2, 0);
            dgvCust.Name = "dgvCust";
            dgvCust.PageCount = 0;
            dgvCust.PageIndex = 1;
            dgvCust.PageSize = 20;
            dgvCust.ReadOnly = true;
            dgvCust.RowHeadersVisible = false;
            dgvCust.RowNoVisible = true;
            dgvCust.RowTemplate.Height = 23;
            dgvCust.Size = new System.Drawing.Size(339, 364);
            dgvCust.SortName = null;
            dgvCust.SummaryRowSpace = 0;
            dgvCust.TabIndex = 3;
            dgvCust.TotalCount = 0;
            dgvCust.UserKeyDowns = false;
            dgvCust.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(dgvCust_RowEnter);
            // 
            // pneClsInfo
            // 
            pneClsInfo.BackColor = System.Drawing.Color.FromArgb(222, 227, 231);
            pneClsInfo.BorderBottomColor = System.Drawing.Color.FromArgb(209, 213, 218);
            pneClsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            pneClsInfo.Location = new System.Drawing.Point(1, 1);
            pneClsInfo.Name = "pneClsInfo";
            pneClsInfo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            pneClsInfo.Size = new System.Drawing.Size(343, 20);
            pneClsInfo.TabIndex = 2;
            pneClsInfo.Text = "外送列表";
            pneClsInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFrameEx1
            // 
            panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            panelFrameEx1.Controls.Add(panelEx1);
            panelFrameEx1.Controls.Add(panelFrameTitleEx1);
            panelFrameEx1.Location = new System.Drawing.Point(369, 86);
            panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            panelFrameEx1.Name = "panelFrameEx1";
            panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            panelFrameEx1.ShowBorder = true;
            panelFrameEx1.Size = new System.Drawing.Size(404, 387);
            panelFrameEx1.TabIndex = 6;
            // 
            // panelEx1
            // 
            panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            panelEx1.Controls.Add(dgvItem);
            panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelEx1.Location = new System.Drawing.Point(1, 21);
            panelEx1.Margin = new System.Windows.Forms.Padding(0);
            panelEx1.Name = "panelEx1";
            panelEx1.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            panelEx1.Size = new System.Drawing.Size(402, 365);
            panelEx1.TabIndex = 5;
            // 
            // dgvItem
            // 
            dgvItem.AllowPaging = false;
            dgvItem.AllowUserToAddRows = false;
            dgvItem.AllowUserToDeleteRows = false;
            dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            dgvItem.BackgroundColor = System.Drawing.Color.White;
            dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(231, 234, 237);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dgvItem.ColumnHeadersHeight = 20;
            dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvItem.Direction = null;
            dgvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvItem.DtSource = null;
            dgvItem.Editcolor = System.Drawing.Color.Snow;
            dgvItem.EnableHeadersVisualStyles = false;
            dgvItem.FooterVisible = false;
            dgvItem.IsDataLoading = false;
            dgvItem.ListColumn = null;
            dgvItem.Location = new System.Drawing.Point(2, 0);
            dgvItem.Name = "dgvItem";
            dgvItem.PageCount = 0;
            dgvItem.PageIndex = 1;
            dgvItem.PageSize = 20;
            dgvItem.ReadOnly = true;
            dgvItem.RowHeadersVisible = false;
            dgvItem.RowNoVisible = true;
            dgvItem.RowTemplate.Height = 23;
            dgvItem.Size = new System.Drawing.Size(398, 363);
            dgvItem.SortName = null;
            dgvItem.SummaryRowSpace = 0;
            dgvItem.TabIndex = 3;
            dgvItem.TotalCount = 0;
            dgvItem.UserKeyDowns = false;
            // 
            // panelFrameTitleEx1
            // 
            panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(222, 227, 231);
            panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(209, 213, 218);
            panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            panelFrameTitleEx1.Location = new System.Drawing.Point(1, 1);
            panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            panelFrameTitleEx1.Size = new System.Drawing.Size(402, 20);
            panelFrameTitleEx1.TabIndex = 2;
            panelFrameTitleEx1.Text = "商品列表";
            panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFrameEx2
            // 
            panelFrameEx2.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            panelFrameEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            panelFrameEx2.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            panelFrameEx2.Controls.Add(panelEx2);
            panelFrameEx2.Controls.Add(panelFrameTitleEx2);
            panelFrameEx2.Location = new System.Drawing.Point(14, 14);
            panelFrameEx2.Margin = new System.Windows.Forms.Padding(1);
            panelFrameEx2.Name = "panelFrameEx2";
            panelFrameEx2.Padding = new System.Windows.Forms.Padding(1);
            panelFrameEx2.ShowBorder = true;
            panelFrameEx2.Size = new System.Drawing.Size(759, 61);
            panelFrameEx2.TabIndex = 7;
            // 
            // panelEx2
            // 
            panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            panelEx2.Controls.Add(btnQuery);
            panelEx2.Controls.Add(txtQuery);
            panelEx2.Controls.Add(label2);
            panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            panelEx2.Location = new System.Drawing.Point(1, 21);
            panelEx2.Margin = new System.Windows.Forms.Padding(0);
            panelEx2.Name = "panelEx2";
            panelEx2.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            panelEx2.Size = new System.Drawing.Size(757, 39);
            panelEx2.TabIndex = 5;
            // 
            // btnQuery
            // 
            btnQuery.ForeColor = System.Drawing.Color.Transparent;
            btnQuery.Location = new System.Drawing.Point(668, 7);
            btnQuery.Name = "btnQuery";
            btnQuery.Size = new System.Drawing.Size(75, 23);
            btnQuery.TabIndex = 5;
            btnQuery.Text = "查询(Ent)";
            btnQuery.UseVisualStyleBackColor = true;
            btnQuery.Click += new System.EventHandler(btnQuery_Click);
            // 
            // txtQuery
            // 
            txtQuery.ForeColor = System.Drawing.Color.Silver;
            txtQuery.Location = new System.Drawing.Point(73, 8);
            txtQuery.Name = "txtQuery";
            txtQuery.Size = new System.Drawing.Size(588, 21);
            txtQuery.StrDescription = "可输入单号，客户电话，客户名称，联系人，客户地址作为关键字进行搜索";
            txtQuery.TabIndex = 4;
            txtQuery.Text = "可输入单号，客户电话，客户名称，联系人，客户地址作为关键字进行搜索";
            txtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(txtQuery_KeyDown);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(14, 13);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(53, 12);
            label2.TabIndex = 3;
            label2.Text = "关键字：";
            // 
            // panelFrameTitleEx2
            // 
            panelFrameTitleEx2.BackColor = System.Drawing.Color.FromArgb(222, 227, 231);
            panelFrameTitleEx2.BorderBottomColor = System.Drawing.Color.FromArgb(209, 213, 218);
            panelFrameTitleEx2.Dock = System.Windows.Forms.DockStyle.Top;
            panelFrameTitleEx2.Location = new System.Drawing.Point(1, 1);
            panelFrameTitleEx2.Name = "panelFrameTitleEx2";
            panelFrameTitleEx2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            panelFrameTitleEx2.Size = new System.Drawing.Size(757, 20);
            panelFrameTitleEx2.TabIndex = 2;
            panelFrameTitleEx2.Text = "查询条件";
            panelFrameTitleEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRet
            // 
            btnRet.ForeColor = System.Drawing.Color.Transparent;
            btnRet.Location = new System.Drawing.Point(505, 15);
            btnRet.Name = "btnRet";
            btnRet.Size = new System.Drawing.Size(75, 23);
            btnRet.TabIndex = 6;
            btnRet.Text = "退单(&R)";
            btnRet.UseVisualStyleBackColor = true;
            btnRet.Click += new System.EventHandler(btnRet_Click);
            // 
            // FrmQueryWs
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(789, 575);
            Name = "FrmQueryWs";
            Text = "FrmQueryWs";
            KeyDown += new System.Windows.Forms.KeyEventHandler(FrmQueryWs_KeyDown);
            plMain.ResumeLayout(false);
            plBottom.ResumeLayout(false);
            pnlItemList.ResumeLayout(false);
            pnlItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvCust)).EndInit();
            panelFrameEx1.ResumeLayout(false);
            panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvItem)).EndInit();
            panelFrameEx2.ResumeLayout(false);
            panelEx2.ResumeLayout(false);
            panelEx2.PerformLayout();
            ResumeLayout(false);

        }

        /// <summary>
        /// 外送退货Flow号
        /// </summary>
        public string RetFlowNo
        {
            get { return _retFlowNo; }
        }

        /// <summary>
        /// 外送操作类型
        /// </summary>
        public string OperType
        {
            get { return _operType; }
        }

        /// <summary>
        /// 构造
        /// </summary>
        public FrmQueryWs()
        {
            // The grids get their column definitions before anything is bound. The closing query
            // call fills the order list when the form opens.
            InitializeComponent();
            dgvCust.ListColumn = GetCustColums();
            dgvCust.SetDataGridViewColumns();
            dgvCust.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvCust.ReadOnly = true;
            dgvItem.ListColumn = GetItemColums();
            dgvItem.SetDataGridViewColumns();
            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvItem.ReadOnly = true;
            btnQuery_Click(null, null);
        }

        /// <summary>
        /// 获取商品数据结构
        /// </summary>
        /// <returns></returns>
        public List<object> GetItemColums()
        {
            List<object> _poplist = new List<object>();
            _poplist.Add(new DataColumnParm("flow_no", "小票号", 150));
            _poplist.Add(new DataColumnParm("item_no", "货号", 150));
            _poplist.Add(new DataColumnParm("item_name", "品名", 150));
            _poplist.Add(new DataColumnParm("sale_price", "销售价", 60, AlignmentMethod.Center));
            _poplist.Add(new DataColumnParm("sale_qnty", "销售数量", 60, AlignmentMethod.Center));
            _poplist.Add(new DataColumnParm("sale_money", "小计金额", 60, AlignmentMethod.Center));
            _poplist.Add(new DataColumnParm("oper_id", "操作员编码", 100));
            _poplist.Add(new DataColumnParm("oper_date", "销售时间", 120));

            return _poplist;
        }

        /// <summary>
        /// 外送客户数据结构
        /// </summary>
        /// <returns></returns>
        public List<object> GetCustColums()
        {
            // The flow_no key is also the cell name that every handler reads the order number
            // from, so changing it breaks those paths.
            List<object> _poplist = new List<object>();
            _poplist.Add(new DataColumnParm("flow_no", "小票号", 150));
            _poplist.Add(new DataColumnParm("cust_addr", "客户地址", 100));
            _poplist.Add(new DataColumnParm("sale_amt", "销售金额", 60, AlignmentMethod.Center));
            _poplist.Add(new DataColumnParm("take_change", "零钱", 60, AlignmentMethod.Center));
            _poplist.Add(new DataColumnParm("send_oper", "送货员", 100));
            _poplist.Add(new DataColumnParm("cust_name", "客户名称", 100));

            return _poplist;
        }

        /// <summary>
        /// 查询当前满足条件的外送数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The item grid is cleared before requerying so it cannot keep showing an order that
            // drops out of the list.
            dgvItem.DtSource = new DataTable();
            dgvItem.DataBind();

            string _str = txtQuery.Text.Trim();
            // Treats untouched hint text as no keyword.
            if (_str == "可输入单号，客户电话，客户名称，联系人，客户地址作为关键字进行搜索")
            {
                _str = "";
            }

            // The button stays disabled while the lookup runs, and finally re-enables it even when
            // the lookup or binding throws.
            btnQuery.Enabled = false;

            try
            {
                dgvCust.DtSource = _wsBl.WsGetSelect(GSale.StoreNo, "0", _str);
                dgvCust.DataBind();
            }
            finally
            {
                btnQuery.Enabled = true;
            }
        }

        /// <summary>
        /// 选中某行，退货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRet_Click(object sender, EventArgs e)
        {
            if (dgvCust.CurrentRow == null)
            {
                MsgBox.Show("请选择所需单号！");
                return;
            }

            // The number is trimmed before it is used for both lookups and shown in the
            // confirmation prompt.
            _retFlowNo = SIString.TryStr(dgvCust.CurrentRow.Cells["flow_no"].Value).Trim();

            EVMETOR.FOOD.Base.SaleBillBll _bll = new EVMETOR.FOOD.Base.SaleBillBll();

            List<t_rm_saleflow> _saleList = _bll.GetSaleflowList(GSale.StoreNo, _retFlowNo, false);
            List<t_rm_payflow> _payList = _bll.GetPayflowListOrg(GSale.StoreNo, _retFlowNo);


            // If either list is null or empty, the return stops here.
            if (_saleList == null || _saleList.Count < 1)
            {
                MsgBox.Show("数据未上传，不能退单！");
                return;
            }
            if (_payList == null || _payList.Count < 1)
            {
                MsgBox.Show("数据未上传，不能退单！");
                return;
            }

            // A return goes ahead only on Yes.
            if (MsgBox.ShowYesNo("是否确认退单[" + _retFlowNo + "]！") == DialogResult.Yes)
            {

                _operType = "外送退单";
                // Going straight to the base handler avoids the overridden btnOK_Click below and
                // its settle checks.
                base.btnOK_Click(sender, e);
            }
        }

        /// <summary>
        /// 外送回款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Runs the same two record checks as a return, with settle messages and no
            // confirmation step.
            if (dgvCust.CurrentRow == null)
            {
                MsgBox.Show("请选择所需订单！");
                return;
            }


            string _flowNo = SIString.TryStr(dgvCust.CurrentRow.Cells["flow_no"].Value).Trim();

            EVMETOR.FOOD.Base.SaleBillBll _bll = new EVMETOR.FOOD.Base.SaleBillBll();

            List<t_rm_saleflow> _list = _bll.GetSaleflowList(GSale.StoreNo, _flowNo, false);
            List<t_rm_payflow> _list1 = _bll.GetPayflowListOrg(GSale.StoreNo, _flowNo);


            if (_list == null || _list.Count < 1)
            {
                MsgBox.Show("数据未上传，不能结算！");
                return;
            }
            if (_list1 == null || _list1.Count < 1)
            {
                MsgBox.Show("数据未上传，不能结算！");
                return;
            }

            // Both values are written only once both lookups have succeeded.
            _operType = "外送回款";
            _retFlowNo = SIString.TryStr(dgvCust.CurrentRow.Cells["flow_no"].Value);
            base.btnOK_Click(sender, e);
        }
        /// <summary>
        /// 选中行时的购物清单加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCust_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Events with a negative row index have no row to read and are skipped.
            if (e.RowIndex < 0)
            {
                return;
            }
            // The entered row comes from e.RowIndex, so the items shown match the row being
            // entered.
            string _flow = SIString.TryStr(dgvCust.Rows[e.RowIndex].Cells["flow_no"].Value).Trim();
            dgvItem.DtSource = _saleBll.GetSaleFlowInfo(GSale.StoreNo, _flow, false);
            dgvItem.DataBind();
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmQueryWs_KeyDown(object sender, KeyEventArgs e)
        {
            // Because the match is on KeyCode, held modifiers do not matter; Shift+O still
            // settles.
            switch (e.KeyCode)
            {
                case Keys.O:
                    btnOK_Click(null, null);
                    break;
                case Keys.Enter:
                    btnQuery_Click(null, null);
                    break;
                case Keys.Escape:
                    // Escape calls the inherited btnEsc_Click.
                    btnEsc_Click(null, null);
                    break;
                case Keys.R:
                    btnRet_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// 上下键在小票号选择间切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            // Because the match is on KeyData, a modifier changes the value, so for example
            // Ctrl+Up falls through without moving.
            switch (e.KeyData)
            {

                case Keys.Down:
                    if (dgvCust.Rows.Count <= 0)
                    {
                        return;
                    }
                    // When rows exist but none is current, either arrow key picks the first row.
                    if (dgvCust.CurrentRow == null)
                    {
                        dgvCust.CurrentCell = dgvCust[1, 0];//默认指向首行
                        return;
                    }

                    // Down does nothing on the last row: for 5 rows at index 4, Count 5 equals 4 +
                    // 1. Each move raises RowEnter, which reloads the item grid.
                    if (dgvCust.Rows.Count == dgvCust.CurrentRow.Index + 1)
                    {
                        return;
                    }
                    dgvCust.CurrentCell = dgvCust[1, dgvCust.CurrentRow.Index + 1];
                    break;

                case Keys.Up:
                    if (dgvCust.Rows.Count <= 0)
                    {
                        return;
                    }
                    if (dgvCust.CurrentRow == null)
                    {
                        dgvCust.CurrentCell = dgvCust[1, 0];//默认指向首行
                        return;
                    }
                    // Up does nothing on the first row, so the index never goes below 0.
                    if (dgvCust.CurrentRow.Index == 0)
                    {
                        return;
                    }
                    dgvCust.CurrentCell = dgvCust[1, dgvCust.CurrentRow.Index - 1];
                    break;

            }
        }
    }
}
