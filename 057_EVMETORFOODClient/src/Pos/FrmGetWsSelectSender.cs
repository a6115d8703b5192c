/*
 * Shows a searchable list of senders for the current branch and returns the chosen one through
 * Value. Load sets up two grid columns and runs a first query. Enter in the search box or the
 * query button re-runs the query with the typed text wrapped in %. A double-click on a row or the
 * OK button copies that row's second cell into Value and sets DialogResult to OK. Esc or the
 * cancel button sets DialogResult to Cancel.
 */
using System;
using FrmBase = EVMETOR.Win.FrmBase;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Base;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 选择送货员
    /// </summary>
    public partial class FrmGetWsSelectSender : FrmBase
    {
        /// <summary>
        /// Stays empty unless a row is picked, so a cancelled dialog leaves Value as "".
        /// </summary>
        private string _value = string.Empty;

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public FrmGetWsSelectSender()
        {
            InitializeComponent();
        }

        private void FrmGetWsSelectSender_Load(object sender, EventArgs e)
        {
            // The columns are set before QueryData binds any rows.
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();

            QueryData();
        }

        private List<object> GetSelectItemColums()
        {
            List<object> colList = new List<object>();
            colList.Add(new DataColumnParm("oper_id", "送货员编码", 120));
            colList.Add(new DataColumnParm("oper_name", "送货员姓名", 160));
            return colList;
        }

        private void QueryData()
        {
            // An empty search gives "%", and the text "li" gives "%li%".
            string keyValue = txtSender.Text.Trim() + "%";
            if (!string.IsNullOrEmpty(txtSender.Text.Trim()))
            {
                keyValue = "%" + txtSender.Text.Trim() + "%";
            }

            WsBll _wsBll = new WsBll();
            // Results are limited to GVar.BranchNo.
            dgvItem.DtSource = _wsBll.WsGetSenders(GVar.BranchNo, keyValue);
            dgvItem.DataBind();
        }

        private void FrmGetWsSelectSender_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void btnCan_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK reuses the double-click handler, which never reads its arguments.
            this.dgvItem_MouseDoubleClick(null, null);
        }

        private void txtSender_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                QueryData();
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryData();
        }

        private void dgvItem_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // With no rows the handler returns without setting DialogResult, so the form stays
            // open.
            if (dgvItem.Rows.Count < 1 || dgvItem.Rows == null)
            {
                return;
            }

            // Takes the cell at index 1 of the current row, converted to a string through
            // SIString.TryStr.
            Value = SIString.TryStr(dgvItem.CurrentRow.Cells[1].Value);
            this.DialogResult = DialogResult.OK;
        }
    }
}
