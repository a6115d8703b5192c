using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.ConfigAction.BLL;
using EVMETOR.Core.Data;
using EVMETOR.DeliveryService;

namespace EVMETOR.ConfigAction.MT_Form
{
    /// <summary>
    /// 门店解绑:列出美团线上餐厅,解除所选餐厅与线下门店的绑定(餐厅本身保留)
    /// </summary>
    public class Frm_RelieveOnlineBranch : Form
    {
        private readonly DataGridView dgvBranch = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            MultiSelect = false
        };

        public Frm_RelieveOnlineBranch()
        {
            Text = "门店解绑";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 360);
            var btnRelieve = new Button { Text = "解绑", Dock = DockStyle.Bottom };
            btnRelieve.Click += btnRelieve_Click;
            Controls.Add(dgvBranch);
            Controls.Add(btnRelieve);
            Load += (s, e) => RefreshBranch();
        }

        private void RefreshBranch()
        {
            dgvBranch.DataSource = BindingDataService.Instance.GetBranchRelation();
        }

        private void btnRelieve_Click(object sender, EventArgs e)
        {
            var dr = dgvBranch.CurrentRow == null ? null : dgvBranch.CurrentRow.DataBoundItem as DataRowView;
            if (dr == null)
                return;
            var dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
            dataHelper.ExecuteNonQuery("update selrofen_bt_branch_online_relation set branchno = '' where online_branchno = @online_branchno",
                CommandType.Text, new SqlParameter("@online_branchno", dr["online_branchno"].ToString()));
            RefreshBranch();
        }
    }
}
