/*
 * A branch lookup dialog: it lists branches from BranchBll.GetBranchQureyData in a read-only,
 * single-row-select grid and returns the chosen branch_no through RetBranchNo. Double-clicking a
 * data row, Enter, F5 and the OK button all go to GetData. GetData closes the form only when the
 * current row has a non-blank branch_no. Escape goes to the base btnEsc_Click. If no branch is
 * chosen, RetBranchNo stays empty. The grid columns are built in the constructor, and the data is
 * bound later in Load.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using DataGridViewEx = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using PanelFrameTitleEx = EVMETOR.Win.Controls.PanelFrameTitleEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.POS
{
    public class FrmQueryBranch : FrmChild
    {
        private System.ComponentModel.IContainer components;
        private PanelFrameEx pnlItemList;
        private PanelEx pnlItem;
        private DataGridViewEx dgvItem;
        private PanelFrameTitleEx pneClsInfo;
        private LabelEx labelEx1;

        private BranchBll _branchBll = new BranchBll();
        public string RetBranchNo
        {
            get { return _retBranchNo; }
        }
        private string _retBranchNo = string.Empty;

        public FrmQueryBranch()
        {
            InitializeComponent();
            // KeyPreview lets the form's KeyDown handler see Enter, F5 and Escape even while the
            // grid has focus.
            KeyPreview = true;
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();

            ShowInTaskbar = false;//此属性决定程序是否显示在系统状态栏里
        }

        private void FrmQueryItem_Load(object sender, EventArgs e)
        {

            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvItem.MultiSelect = false;
            // The double-click handler is attached here in Load rather than in
            // InitializeComponent.
            dgvItem.CellDoubleClick += dgvItem_CellDoubleClick;

            dgvItem.ShowCellToolTips = false;//不显示悬浮提示
            dgvItem.DataSource = _branchBll.GetBranchQureyData();
        }

        private void FrmQueryItem_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:
                    // F5 matches the "确定(F5)" text on the OK button, so it does the same as Enter.
                    btnOK_Click(null,null);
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
            // A RowIndex of -1 is the column header row, so double-clicking a header does not pick
            // a branch.
            if (e.RowIndex < 0) return;
            GetData();
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            GetData();
        }

        /// <summary>
        /// branch_no and branch_name get a width of 150, and the other three columns use the
        /// two-argument constructor. GetData reads the cell by the name branch_no, so that entry
        /// must stay in this list.
        /// </summary>
        public List<DataColumnParm> GetSelectItemColums()
        {
            return new List<DataColumnParm>
            {
                new DataColumnParm("branch_no","分店编号",150),
                new DataColumnParm("branch_name", "分店名称", 150),
                new DataColumnParm("branch_man", "联系人"),
                new DataColumnParm("branch_tel", "电话"),
                new DataColumnParm("address", "地址")
            };
        }

        private void GetData()
        {
            // With an empty grid there is no current row, so the form stays open and RetBranchNo
            // stays unchanged.
            if (dgvItem.CurrentRow == null) return;
            string itemNo = SIString.TryStr(dgvItem.CurrentRow.Cells["branch_no"].Value).Trim();
            // A row whose branch_no is blank is ignored and the dialog stays open.
            if (itemNo == string.Empty) return;

            _retBranchNo = itemNo;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlItemList = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.pnlItem = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.dgvItem = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.pneClsInfo = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.pnlItemList.SuspendLayout();
            this.pnlItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(432, 35);
            this.lbTitle.Text = "分店查询";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.pnlItemList);
            this.plMain.Dock = System.Windows.Forms.DockStyle.None;
            this.plMain.Size = new System.Drawing.Size(432, 302);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(343, 12);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(254, 12);
            this.btnOK.Text = "确定(F5)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.labelEx1);
            this.plBottom.Dock = System.Windows.Forms.DockStyle.None;
            this.plBottom.Location = new System.Drawing.Point(0, 339);
            this.plBottom.Size = new System.Drawing.Size(432, 46);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.labelEx1, 0);
            // 
            // pnlItemList
            // 
            this.pnlItemList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlItemList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItemList.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlItemList.Controls.Add(this.pnlItem);
            this.pnlItemList.Controls.Add(this.pneClsInfo);
            this.pnlItemList.Location = new System.Drawing.Point(7, 6);
            this.pnlItemList.Margin = new System.Windows.Forms.Padding(1);
            this.pnlItemList.Name = "pnlItemList";
            this.pnlItemList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlItemList.ShowBorder = true;
            this.pnlItemList.Size = new System.Drawing.Size(414, 292);
            this.pnlItemList.TabIndex = 3;
            // 
            // pnlItem
            // 
            this.pnlItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItem.Controls.Add(this.dgvItem);
            this.pnlItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItem.Location = new System.Drawing.Point(1, 21);
            this.pnlItem.Margin = new System.Windows.Forms.Padding(0);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.pnlItem.Size = new System.Drawing.Size(412, 270);
            this.pnlItem.TabIndex = 5;
            // 
            // dgvItem
            // 
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItem.ColumnHeadersHeight = 20;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = null;
            this.dgvItem.Location = new System.Drawing.Point(2, 0);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.Size = new System.Drawing.Size(408, 268);
            this.dgvItem.SortName = null;
            this.dgvItem.TabIndex = 3;
            // 
            // pneClsInfo
            // 
            this.pneClsInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.pneClsInfo.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.pneClsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pneClsInfo.Location = new System.Drawing.Point(1, 1);
            this.pneClsInfo.Name = "pneClsInfo";
            this.pneClsInfo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pneClsInfo.Size = new System.Drawing.Size(412, 20);
            this.pneClsInfo.TabIndex = 2;
            this.pneClsInfo.Text = "分店列表";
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
            // FrmQueryBranch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 384);
            this.Name = "FrmQueryBranch";
            this.Text = "FrmItemQuery";
            this.Load += new System.EventHandler(this.FrmQueryItem_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmQueryItem_KeyDown);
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
