using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.ConfigAction.BLL;

namespace EVMETOR.ConfigAction.ELM_Form
{
    /// <summary>
    /// 饿了么餐厅接单模式:选择后经ChangeELMOrderMode保存,成功时以Yes关闭
    /// </summary>
    public class FrmOrderModeSelect : Form
    {
        private readonly ComboBox cmbOrderMode = new ComboBox();

        public string ElmBranchNo { get; private set; }

        public FrmOrderModeSelect(string elmBranchNo)
        {
            ElmBranchNo = elmBranchNo;
            Text = "接单模式";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(340, 120);
            Controls.Add(new Label { Text = "接单模式", Location = new Point(12, 20), AutoSize = true });
            cmbOrderMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOrderMode.Items.AddRange(new object[] { "0 手动接单", "1 自动接单" });
            cmbOrderMode.Location = new Point(110, 16);
            cmbOrderMode.Width = 210;
            Controls.Add(cmbOrderMode);
            var btnOk = new Button { Text = "确定", Location = new Point(150, 70) };
            var btnCancel = new Button { Text = "取消", Location = new Point(240, 70), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Load += FrmOrderModeSelect_Load;
        }

        private void FrmOrderModeSelect_Load(object sender, EventArgs e)
        {
            var row = BindingDataService.Instance.GetELMBranchRelation().Rows.OfType<DataRow>()
                .FirstOrDefault(x => x["elm_branchno"].ToString() == ElmBranchNo);
            cmbOrderMode.SelectedIndex = row != null && row["elm_ordermode"].ToString() == "1" ? 1 : 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!BindingDataService.Instance.ChangeELMOrderMode(ElmBranchNo, cmbOrderMode.SelectedIndex))
            {
                MessageBox.Show("保存失败！");
                return;
            }
            DialogResult = DialogResult.Yes;
        }
    }
}
