/*
 * Modal picker that lists sheets from a DataTable supplied by the caller and hands back the chosen
 * sheet number. The constructor sets the window title and column headers by transaction type, then
 * binds the table. Double-click, the OK button and Return all run one selection routine. That
 * routine closes the dialog with OK only when the current row has a non-blank sheet_no, and
 * SheetNo then holds that number.
 */
using System;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Filter;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL.EF;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    public partial class FrmImport : FrmPopup
    {
        public string SheetNo { get { return _sheet_no; } }
        private string _sheet_no = string.Empty;
        public FrmImport(DataTable dt,SheetTransNo transNO)
        {
            InitializeComponent();
            // 采购订单 gets "供应商" and every other type gets "机构"; the same title prefixes the code and
            // name headers built by GetColums, e.g. "供应商编码".
            if (transNO.Equals(SheetTransNo.采购订单))
            {
                this.Text = "供应商";
            }
            else
            {
                this.Text = "机构";
            }
            this.dgv.ListColumn = GetColums(this.Text);
            this.SetDataGridViewColumns(this.dgv, this.Name, 1);
            this.dgv.DataSource = dt;
        }

        private void FrmImport_Load(object sender, EventArgs e)
        {
            
        }

        public List<DataColumnParm> GetColums(string title)
        {
            return new List<DataColumnParm> { 
                new DataColumnParm("sheet_no","单号",150),                    
                new DataColumnParm("suply_no",string.Format("{0}编码",title),120),
                new DataColumnParm("suply_name",string.Format("{0}名称",title),150)
            };
        }

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgv == null || this.dgv.Rows.Count <= 0)
            {
                return;
            }

            DataGridViewRow objChosenRow = this.dgv.CurrentRow;
            // A DBNull cell gives an empty string here, which the blank check below rejects with a
            // prompt, leaving the dialog open.
            this._sheet_no = objChosenRow.Cells["sheet_no"].Value.ToString();
            if (string.IsNullOrEmpty(this._sheet_no.Trim()))
            {
                MsgBox.Show("请选择一个单号！");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The null arguments are harmless because the routine reads only the grid's current
            // row.
            dgv_CellDoubleClick(null, null);
        }

        private void FrmImport_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on in the designer, so Return reaches the form even while the grid has
            // focus.
            if (e.KeyCode == Keys.Return)
            {
                dgv_CellDoubleClick(null, null);
            }
        }

    }
}
