using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Operator;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Scan
{
    /// <summary>
    /// 选择送餐人：列出本店服务员，确认后 SendName 为所选服务员的姓名
    /// </summary>
    public class FrmSelectOper : FlatDialogBase
    {
        public Label lblPrompt = new Label();
        public ListBox lstOper = new ListBox();
        public Label lblNote = new Label();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        public FrmSelectOper()
        {
            this.Size = new Size(440, 460);
            lblPrompt.Font = new Font("微软雅黑", 15F);
            lblPrompt.Text = "请选择送餐人";
            lblPrompt.SetBounds(20, 20, 380, 36);
            lstOper.Font = new Font("微软雅黑", 14F);
            lstOper.SetBounds(20, 64, 380, 250);
            lstOper.DoubleClick += (s, e) => Save();
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(20, 320, 380, 30);
            btnConfirm.Text = "确认";
            btnConfirm.SetBounds(170, 360, 110, 44);
            btnConfirm.Click += (s, e) => Save();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(290, 360, 110, 44);
            contentPanel.Controls.AddRange(new Control[] { lblPrompt, lstOper, lblNote, btnConfirm, btnCancel });
            this.AcceptButton = btnConfirm;
            this.CancelButton = btnCancel;
        }

        /// <summary>送餐人姓名（确认后有值）</summary>
        public string SendName { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var result = new OperatorProxy().SelectPageByWaiterType(SysEnvironment.LoginData.OperatorData.TenantId, OperType.Waiter, 0, 100);
            List<OperatorData> opers = result?.Data ?? new List<OperatorData>();
            lstOper.Items.AddRange(opers.Select(o => (object)o.Name).ToArray());
            if (!string.IsNullOrEmpty(result?.ErrMessage))
            {
                lblNote.Text = result.ErrMessage;
            }
        }

        /// <summary>
        /// 确认：须选中一名服务员
        /// </summary>
        public void Save()
        {
            if (lstOper.SelectedItem == null)
            {
                lblNote.Text = "请选择送餐人！";
                return;
            }
            SendName = lstOper.SelectedItem.ToString();
            DialogResult = DialogResult.OK;
        }
    }
}
