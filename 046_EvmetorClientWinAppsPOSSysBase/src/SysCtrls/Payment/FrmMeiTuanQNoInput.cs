using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.SxWm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 美团券：录入券码，验券准备（查询券码对应的团购信息）
    /// </summary>
    public class FrmMeiTuanQNoInput : FlatDialogBase
    {
        public TextBox txtCode = new TextBox();
        public Label lblNote = new Label();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        /// <summary>查询到的团购券信息</summary>
        public SxTakeawayGroupPurchaseData MtqData { get; private set; }

        public FrmMeiTuanQNoInput()
        {
            this.Size = new Size(480, 260);
            Label label = new Label();
            label.Text = "美团券码";
            label.Font = new Font("微软雅黑", 14F);
            label.SetBounds(20, 30, 420, 30);
            txtCode.Font = new Font("微软雅黑", 14F);
            txtCode.SetBounds(20, 70, 420, 34);
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(20, 115, 420, 24);
            btnConfirm.Text = "查询";
            btnConfirm.SetBounds(200, 160, 110, 44);
            btnConfirm.Click += (s, e) => Query();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(320, 160, 110, 44);
            contentPanel.Controls.AddRange(new Control[] { label, txtCode, lblNote, btnConfirm, btnCancel });
            this.AcceptButton = btnConfirm;
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 按券码验券准备；查询失败时提示并留在窗口
        /// </summary>
        public void Query()
        {
            string code = txtCode.Text.Trim();
            if (string.IsNullOrEmpty(code))
            {
                lblNote.Text = "提示：请输入券码！";
                return;
            }
            SQLResult<SxTakeawayGroupPurchaseResponse> result = new TakeawayWSXwmProxy().SxTakeawayTicketPrepare(code, code);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                lblNote.Text = result.ErrMessage;
                return;
            }
            if (result.Data.data == null)
            {
                lblNote.Text = "券码查询结果为空！";
                return;
            }
            MtqData = result.Data.data;
            if (string.IsNullOrEmpty(MtqData.couponCode))
            {
                MtqData.couponCode = code;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
