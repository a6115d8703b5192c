/*
 * Dialog that lets the operator set the branch sale rate as a percentage. On load it shows the
 * stored fraction times 100. On OK, by button or Enter, it divides the input by 100, checks the
 * range, saves it as a system-variable row and exposes it through RetValue.
 */
using System;
using System.Data;
using System.Windows.Forms;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.FormBase
{
    /// <summary>
    /// 未细化设置
    /// </summary>
    public partial class FrmSet1 : Form
    {
        /// <summary>
        /// Defaults to 1.00 (100%) and changes only after a successful save, so a cancelled dialog
        /// leaves callers with this value.
        /// </summary>
        private decimal _retValue = 1.00M;
        public decimal RetValue
        {
            get { return _retValue; }
        }

        public FrmSet1()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The input is a percent, so "85" becomes 0.85.
            decimal dValue = SIString.TryDec(txtValue.Text) / 100;
            // Accepts only the range (0, 1], that is 0 < percent <= 100; "0" and "150" both fail.
            if (dValue > 1 || dValue <= 0)
            {
                MsgBox.Show("请输入0-100之间的数值");
                txtValue.Text = "100";
                // btnOK carries DialogResult.OK from the designer, so resetting it to None keeps
                // the modal dialog open.
                this.DialogResult = DialogResult.None;
                return;
            }
            SYSSystemBll bll = new SYSSystemBll();
            DataTable dt = new DataTable();
            dt.Columns.Add("sys_var_id");
            dt.Columns.Add("sys_var_name");
            dt.Columns.Add("sys_var_value");
            dt.Columns.Add("is_changed");
            dt.Columns.Add("sys_var_desc");
            dt.Columns.Add("sys_ver_flag");
            dt.Columns.Add("sys_inited");
            dt.Columns.Add("memo");
            dt.Columns.Add("branch_no");
            dt.Columns.Add("oper_id");
            // One row whose ten values line up with the columns above; the rate is stored as the
            // fraction, tagged with the current stock number and operator.
            dt.Rows.Add(new object[]{ "branch_sale_rate", "销售比例", dValue, "否", "", "", "1.00", "", GVar.StockNo, GOper.OperId });

            try
            {

                bll.SaveSystemData(dt);
                _retValue = dValue;
                // Reached only when the save did not throw; setting OK closes the modal dialog.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {

                MsgBox.Show("保存失败" + ex.Message);
                this.DialogResult = DialogResult.None;
            }

        }

        private void FrmSet1_Load(object sender, EventArgs e)
        {
            SYSSystemBll bll = new SYSSystemBll();
            DataTable dt = bll.GetSystemData(GVar.StockNo, GVar.StockNo);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The stored fraction is shown as a percent, so 0.85M * 100 gives "85.00".
                txtValue.Text = (SIString.TryDec(dt.Rows[0]["sys_var_value"]) * 100).ToString();
            }
            else
            {
                txtValue.Text = (100).ToString();
            }
        }

        private void FrmSet1_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Enter anywhere in the form runs the same validation and save as
            // clicking OK.
            if (e.KeyCode == Keys.Enter)
            {
                btnOK_Click(null, null);
            }
        }
    }
}
