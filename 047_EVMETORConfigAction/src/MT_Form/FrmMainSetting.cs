using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.DeliveryService.Models;

namespace EVMETOR.ConfigAction.MT_Form
{
    /// <summary>
    /// 门店映射:按ERP门店编号与名称经DeliveryService.BindingBranch生成美团门店映射地址并打开
    /// </summary>
    public class FrmMainSetting : Form
    {
        private readonly TextBox txtEPoiId = new TextBox();
        private readonly TextBox txtEPoiName = new TextBox();

        public FrmMainSetting()
        {
            Text = "门店映射";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(340, 150);
            Controls.Add(new Label { Text = "线上餐厅编号", Location = new Point(12, 20), AutoSize = true });
            txtEPoiId.Location = new Point(110, 16);
            txtEPoiId.Width = 210;
            Controls.Add(txtEPoiId);
            Controls.Add(new Label { Text = "餐厅名称", Location = new Point(12, 56), AutoSize = true });
            txtEPoiName.Location = new Point(110, 52);
            txtEPoiName.Width = 210;
            Controls.Add(txtEPoiName);
            var btnOk = new Button { Text = "映射", Location = new Point(150, 100) };
            var btnCancel = new Button { Text = "关闭", Location = new Point(240, 100), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtEPoiId.Text.Trim() == "")
            {
                MessageBox.Show("线上餐厅编号不能为空！");
                return;
            }
            var model = new BindingBranchModel { businessId = "1", ePoiId = txtEPoiId.Text.Trim(), ePoiName = txtEPoiName.Text.Trim() };
            string url = new DeliveryService.DeliveryService().BindingBranch(model);
            if (string.IsNullOrEmpty(url))
            {
                MessageBox.Show("尚未配置门店映射地址！");
                return;
            }
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                MessageBox.Show(url + "\r\n" + ex.Message);
            }
        }
    }
}
