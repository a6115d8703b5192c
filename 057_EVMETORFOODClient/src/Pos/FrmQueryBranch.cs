/*
 * A branch picker dialog. The constructor sets up the grid columns, and Load binds the grid to the
 * branch query data. A double-click, Enter, F5 or the OK button all lead to GetData, which takes
 * branch_no from the current row, stores it in RetBranchNo and closes the form. Escape calls
 * btnEsc_Click. If the dialog closes without a selection, RetBranchNo stays empty.
 */
using System;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using PanelFrameTitleEx = EVMETOR.Win.Controls.PanelFrameTitleEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    public class FrmQueryBranch : FrmChild
    {
        private System.ComponentModel.IContainer components;
        private PanelFrameEx pnlItemList;
        private PanelEx pnlItem;
        private DataGridViewEx dgvItem;
        private PanelFrameTitleEx pneClsInfo;
        private LabelEx labelEx1;

        private string _retBranchNo = string.Empty;
        public string RetBranchNo
        {
            get
            {
                return _retBranchNo;
            }
        }

        private BranchBll _branchBll = new BranchBll();

        public FrmQueryBranch()
        {
            InitializeComponent();
            // With KeyPreview on, the form's KeyDown sees Enter, F5 and Escape before the focused
            // grid does.
            this.KeyPreview = true;
            // Columns are configured here, before Load assigns DtSource and binds data.
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();
            this.ShowInTaskbar = false;
        }

        private void FrmQueryItem_Load(object sender, EventArgs e)
        {
            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvItem.MultiSelect = false;
            // The handler is attached in Load, so double-clicks only select once the form has
            // loaded.
            dgvItem.CellDoubleClick += new DataGridViewCellEventHandler(dgvItem_CellDoubleClick);
            dgvItem.ShowCellToolTips = false;
            // GetData reads the cell named branch_no, so that column from GetSelectItemColums has
            // to remain for selection to work.
            dgvItem.DtSource = _branchBll.GetBranchQureyData();
            dgvItem.DataBind();
        }

        private void FrmQueryItem_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // F5 and Enter both act as OK.
                case Keys.F5:
                    btnOK_Click(null, null);
                    break;
                case Keys.Enter:
                    btnOK_Click(null, null);
                    break;
                case Keys.Escape:
                    btnEsc_Click(null, null);
                    break;
            }
        }

        private void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            GetData();
        }

        /// <summary>
        /// 获取窗体数据
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            GetData();
        }

        /// <summary>
        /// 需选择显示的栏位
        /// </summary>
        public List<object> GetSelectItemColums()
        {
            return new List<object>()
            {
                new DataColumnParm("branch_no", "分店编号", 150),
				new DataColumnParm("branch_name", "分店名称", 150),
                new DataColumnParm("branch_man", "联系人"),
                new DataColumnParm("branch_tel", "电话"),
				new DataColumnParm("address", "地址")
            };
        }

        /// <summary>
        /// 取得选择数据
        /// </summary>
        private void GetData()
        {
            // With no current row or a blank branch number, the method returns without closing, so
            // the dialog stays open.
            if (dgvItem.CurrentRow == null) { return; }
            string cBrandNo = SIString.TryStr(dgvItem.CurrentRow.Cells["branch_no"].Value).Trim();
            if (cBrandNo == string.Empty) { return; }

            // The result is set before Close so the caller can read it after the dialog ends.
            _retBranchNo = cBrandNo;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.pnlItemList = new PanelFrameEx(this.components);
            this.pnlItem = new PanelEx(this.components);
            this.dgvItem = new DataGridViewEx();
            this.pneClsInfo = new PanelFrameTitleEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.pnlItemList.SuspendLayout();
            this.pnlItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new Size(432, 35);
            this.lbTitle.Text = "分店查询";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.pnlItemList);
            this.plMain.Dock = DockStyle.None;
            this.plMain.Size = new Size(432, 302);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new Point(343, 12);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(254, 12);
            this.btnOK.Text = "确定(F5)";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.labelEx1);
            this.plBottom.Dock = DockStyle.None;
            this.plBottom.Location = new Point(0, 339);
            this.plBottom.Size = new Size(432, 46);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.labelEx1, 0);
            // 
            // pnlItemList
            // 
            this.pnlItemList.BackColor = Color.FromArgb(233, 237, 241);
            this.pnlItemList.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlItemList.BorderColorAss = Color.FromArgb(225, 229, 233);
            this.pnlItemList.Controls.Add(this.pnlItem);
            this.pnlItemList.Controls.Add(this.pneClsInfo);
            this.pnlItemList.Location = new Point(7, 6);
            this.pnlItemList.Margin = new Padding(1);
            this.pnlItemList.Name = "pnlItemList";
            this.pnlItemList.Padding = new Padding(1);
            this.pnlItemList.ShowBorder = true;
            this.pnlItemList.Size = new Size(414, 292);
            this.pnlItemList.TabIndex = 3;
            // 
            // pnlItem
            // 
            this.pnlItem.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlItem.BorderType = DockStyle.None;
            this.pnlItem.Controls.Add(this.dgvItem);
            this.pnlItem.Dock = DockStyle.Fill;
            this.pnlItem.Location = new Point(1, 21);
            this.pnlItem.Margin = new Padding(0);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Padding = new Padding(2, 0, 2, 2);
            this.pnlItem.Size = new Size(412, 270);
            this.pnlItem.TabIndex = 5;
            // 
            // dgvItem
            // 
            this.dgvItem.AllowPaging = false;
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItem.BackgroundColor = Color.White;
            this.dgvItem.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(231, 234, 237);
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItem.ColumnHeadersHeight = 20;
            this.dgvItem.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItem.Direction = null;
            this.dgvItem.Dock = DockStyle.Fill;
            this.dgvItem.DtSource = null;
            this.dgvItem.Editcolor = Color.Snow;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = null;
            this.dgvItem.Location = new Point(2, 0);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.PageCount = 0;
            this.dgvItem.PageIndex = 1;
            this.dgvItem.PageSize = 20;
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.Size = new Size(408, 268);
            this.dgvItem.SortName = null;
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 3;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns = false;
            // 
            // pneClsInfo
            // 
            this.pneClsInfo.BackColor = Color.FromArgb(222, 227, 231);
            this.pneClsInfo.BorderBottomColor = Color.FromArgb(209, 213, 218);
            this.pneClsInfo.Dock = DockStyle.Top;
            this.pneClsInfo.Location = new Point(1, 1);
            this.pneClsInfo.Name = "pneClsInfo";
            this.pneClsInfo.Padding = new Padding(10, 0, 0, 0);
            this.pneClsInfo.Size = new Size(412, 20);
            this.pneClsInfo.TabIndex = 2;
            this.pneClsInfo.Text = "分店列表";
            this.pneClsInfo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = Color.Transparent;
            this.labelEx1.Location = new Point(13, 15);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new Size(0, 12);
            this.labelEx1.TabIndex = 2;
            this.labelEx1.UserProperty = "";
            // 
            // FrmQueryBranch
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(432, 384);
            this.Name = "FrmQueryBranch";
            this.Text = "FrmItemQuery";
            this.Load += new EventHandler(this.FrmQueryItem_Load);
            this.KeyDown += new KeyEventHandler(this.FrmQueryItem_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            this.pnlItemList.ResumeLayout(false);
            this.pnlItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
