using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 抖音现金券：录入券码，查询可核销的现金券
    /// </summary>
    public class FrmTikTokCashNoInput : FlatDialogBase
    {
        public TextBox txtCode = new TextBox();
        public Label lblNote = new Label();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        /// <summary>录入的券码</summary>
        public string InputCode { get; private set; }

        /// <summary>查询到的现金券</summary>
        public List<TikTokCashTicketListData> TicketDatas { get; private set; }

        public FrmTikTokCashNoInput()
        {
            this.Size = new Size(480, 260);
            Label label = new Label();
            label.Text = "抖音券码";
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
        /// 按券码查询现金券；查询失败时提示并留在窗口
        /// </summary>
        public void Query()
        {
            string code = txtCode.Text.Trim();
            if (string.IsNullOrEmpty(code))
            {
                lblNote.Text = "提示：请输入券码！";
                return;
            }
            SQLResult<List<TikTokCashTicketListData>> result = new MemberProxy().TikTokCashTicketList(code);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                lblNote.Text = result.ErrMessage;
                return;
            }
            InputCode = code;
            TicketDatas = result.Data;
            DialogResult = DialogResult.OK;
        }
    }
}
