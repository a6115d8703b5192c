/*
 * Shows a dialog that lists stored-value consumption items in a read-only grid and returns the
 * rows the user ticked. The constructor defines the columns and builds them, binds the item table
 * it is given, and turns off sorting. Clicking a cell in the select_flag column switches it
 * between "1" and "0". btnOK_Click then copies each ticked row into RetDt. RetDt is null until OK
 * is pressed.
 */
using System;
using DataGridViewEx = EVMETOR.ExControls.DataGridViewEx;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.ComponentModel;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using System.Data;

namespace EVMETOR.FOOD.VIP
{
    /// <summary>
    /// 储值项目选择
    /// </summary>
    public class FrmSavItemList : FrmChild
    {
        /// <summary>
        /// Container for designer-created components; Dispose releases it only when disposing is
        /// true and it exists.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DataGridViewEx dgvItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvItem = new EVMETOR.ExControls.DataGridViewEx();
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(550, 35);
            this.lbTitle.Text = "储值项目消费";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.dgvItem);
            this.plMain.Size = new System.Drawing.Size(550, 233);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(459, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(364, 15);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 268);
            this.plBottom.Size = new System.Drawing.Size(550, 50);
            // 
            // dgvItem
            // 
            this.dgvItem.AllowPaging = false;
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvItem.ColumnHeadersHeight = 20;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItem.DtSource = null;
            this.dgvItem.Editcolor = System.Drawing.Color.Snow;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.ListColumn = null;
            this.dgvItem.Location = new System.Drawing.Point(0, 0);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.PageCount = 0;
            this.dgvItem.PageIndex = 1;
            this.dgvItem.PageSize = 20;
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.Size = new System.Drawing.Size(550, 233);
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 6;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns = false;
            this.dgvItem.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItem_CellContentClick);
            // 
            // FrmSavItemList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 318);
            this.KeyPreview = true;
            this.Name = "FrmSavItemList";
            this.Text = "FrmSavItemList";
            this.Load += new System.EventHandler(this.FrmSavItemList_Load);
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Has the same schema as the bound source, because btnOK_Click builds it with Clone. It
        /// holds only the ticked rows and stays null until OK is pressed.
        /// </summary>
        private DataTable _retDt;

        public DataTable RetDt
        {
            get { return _retDt; }
        }

        public FrmSavItemList(DataTable itemDt)
        {
            InitializeComponent();
            // The column list must be set before SetDataGridViewColumns and before DataBind, so
            // the bound fields line up with the defined columns.
            this.dgvItem.ListColumn = this.GetSelectItemColums();
            this.dgvItem.SetDataGridViewColumns();
            // With a null table nothing is bound; the columns still exist but the grid has no
            // rows.
            if (itemDt != null)
            {
                this.dgvItem.DtSource = itemDt;
                this.dgvItem.DataBind();
            }
            // Sorting is turned off so that grid row i always matches DtSource.Rows[i].
            // btnOK_Click depends on that match when it copies rows by index.
            foreach (DataGridViewColumn dgc in this.dgvItem.Columns)
            {
                dgc.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        private System.Collections.Generic.List<object> GetSelectItemColums()
        {
            System.Collections.Generic.List<object> columns = new System.Collections.Generic.List<object>();
            // The select_flag column uses a checkbox control, but this form stores the selection
            // as the strings "1" and "0".
            columns.Add(new DataColumnParm("select_flag", "选择", 80, ColumnControl.CheckBox, null));
            columns.Add(new DataColumnParm("item_no", "消费项目", 145));
            columns.Add(new DataColumnParm("item_name", "消费项目名称", 200));
            columns.Add(new DataColumnParm("limit_qty", "限定次数", 80, AlignmentMethod.MiddleRight));
            columns.Add(new DataColumnParm("real_qty", "已消费次数", 80, AlignmentMethod.MiddleRight));
            columns.Add(new DataColumnParm("sale_price", "消费价", 80, AlignmentMethod.MiddleRight));
            return columns;
        }

        private void FrmSavItemList_Load(object sender, EventArgs e)
        {
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Clone copies only the columns, not the data, so the result starts empty and gets
            // only the imported rows.
            this._retDt = this.dgvItem.DtSource.Clone();
            for (int i = 0; i < this.dgvItem.RowCount; i++)
            {
                object sig = this.dgvItem.Rows[i].Cells["select_flag"].Value;
                // Only a value that reads "1" after trimming counts as ticked. Null, "0" or any
                // other text leaves the row out.
                if (sig.TryStr().Trim() == "1")
                {
                    this._retDt.ImportRow(this.dgvItem.DtSource.Rows[i]);
                }
            }
            // When nothing is ticked the user is asked whether to quit. Yes takes the cancel path.
            // No keeps the dialog open, and RetDt stays as an empty table.
            if (this._retDt.Rows.Count == 0)
            {
                if (MsgBox.ShowYesNo("没有选择储值项目，是否退出？") == DialogResult.Yes)
                {
                    base.btnEsc_Click(sender, e);
                }
            }
            else
            {
                base.btnOK_Click(sender, e);
            }
        }

        /// <summary>
        /// The grid is read-only, so a checkbox click does not change the cell value. This handler
        /// flips the value in code instead. Header clicks have RowIndex -1 and are ignored.
        /// </summary>
        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (this.dgvItem.Columns[e.ColumnIndex].Name == "select_flag")
            {
                // Any value other than "1", null included, becomes "1"; so the first click on an
                // unset cell ticks it.
                if (this.dgvItem[e.ColumnIndex, e.RowIndex].Value.TryStr() == "1")
                {
                    this.dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";
                }
                else
                {
                    this.dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";
                }
            }
        }
    }
}
