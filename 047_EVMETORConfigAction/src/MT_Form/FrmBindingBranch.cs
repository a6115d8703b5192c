using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Core.Data;
using EVMETOR.DeliveryService;

namespace EVMETOR.ConfigAction.MT_Form
{
    /// <summary>
    /// 绑定线下门店:为线上餐厅选择线下门店并保存,成功时以Yes关闭
    /// </summary>
    public class FrmBindingBranch : Form
    {
        private readonly ComboBox cmbBranch = new ComboBox();

        /// <summary>
        /// 线上餐厅编号
        /// </summary>
        public string _ePoiID;

        public FrmBindingBranch()
        {
            Text = "绑定线下门店";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(340, 120);
            Controls.Add(new Label { Text = "线下门店", Location = new Point(12, 20), AutoSize = true });
            cmbBranch.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBranch.Location = new Point(110, 16);
            cmbBranch.Width = 210;
            Controls.Add(cmbBranch);
            var btnOk = new Button { Text = "确定", Location = new Point(150, 70) };
            var btnCancel = new Button { Text = "取消", Location = new Point(240, 70), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Load += FrmBindingBranch_Load;
        }

        private void FrmBindingBranch_Load(object sender, EventArgs e)
        {
            var dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
            DataTable dt = dataHelper.ExecuteQueryAsDataTable(
                "select ch_branchno, ch_branchno + ' ' + vch_company as vch_company from selrofen_sys_company order by ch_branchno", CommandType.Text);
            cmbBranch.DisplayMember = "vch_company";
            cmbBranch.ValueMember = "ch_branchno";
            cmbBranch.DataSource = dt;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (cmbBranch.SelectedValue == null)
            {
                MessageBox.Show("请选择线下门店！");
                return;
            }
            var dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
            dataHelper.ExecuteNonQuery("update selrofen_bt_branch_online_relation set branchno = @branchno where online_branchno = @online_branchno",
                CommandType.Text, new SqlParameter("@branchno", cmbBranch.SelectedValue.ToString()),
                new SqlParameter("@online_branchno", _ePoiID ?? string.Empty));
            DialogResult = DialogResult.Yes;
        }
    }
}
