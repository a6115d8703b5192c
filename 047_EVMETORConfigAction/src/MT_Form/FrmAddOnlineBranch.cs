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
    /// 手工添加线上餐厅:写入一行美团线上门店编号,成功时以Yes关闭
    /// </summary>
    public class FrmAddOnlineBranch : Form
    {
        private readonly TextBox txtOnlineBranchNo = new TextBox();

        public FrmAddOnlineBranch()
        {
            Text = "手工添加线上餐厅";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(340, 120);
            Controls.Add(new Label { Text = "线上餐厅编号", Location = new Point(12, 20), AutoSize = true });
            txtOnlineBranchNo.Location = new Point(110, 16);
            txtOnlineBranchNo.Width = 210;
            Controls.Add(txtOnlineBranchNo);
            var btnOk = new Button { Text = "确定", Location = new Point(150, 70) };
            var btnCancel = new Button { Text = "取消", Location = new Point(240, 70), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string onlineBranchNo = txtOnlineBranchNo.Text.Trim();
            if (onlineBranchNo == "")
            {
                MessageBox.Show("线上餐厅编号不能为空！");
                return;
            }
            var dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
            dataHelper.ExecuteNonQuery(@"if not exists(select 1 from selrofen_bt_branch_online_relation where online_branchno = @online_branchno)
                insert into selrofen_bt_branch_online_relation(online_branchno) values(@online_branchno)", CommandType.Text,
                new SqlParameter("@online_branchno", onlineBranchNo));
            DialogResult = DialogResult.Yes;
        }
    }
}
