using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 抖音现金券：勾选要核销的券，核销后按券面额付款（不超过未付金额）
    /// </summary>
    public class FrmTikTokCashSelect : FrmPayBase
    {
        public CheckedListBox lstTicket = new CheckedListBox();
        public Label lblNote = new Label();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        private List<TikTokCashTicketListData> m_tickets;

        public FrmTikTokCashSelect(List<TikTokCashTicketListData> _tickets)
        {
            m_tickets = _tickets ?? new List<TikTokCashTicketListData>();
            this.Size = new Size(520, 420);
            lstTicket.Font = new Font("微软雅黑", 12F);
            lstTicket.CheckOnClick = true;
            lstTicket.SetBounds(20, 20, 460, 250);
            foreach (var ticket in m_tickets)
            {
                lstTicket.Items.Add(string.Format("{0}    {1}", ticket.TicketNo, Worth(ticket).ToString("0.##")));
            }
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(20, 280, 460, 24);
            btnConfirm.Text = "核销";
            btnConfirm.SetBounds(250, 315, 110, 44);
            btnConfirm.Click += (s, e) => Save();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(370, 315, 110, 44);
            contentPanel.Controls.AddRange(new Control[] { lstTicket, lblNote, btnConfirm, btnCancel });
            this.CancelButton = btnCancel;
        }

        private static decimal Worth(TikTokCashTicketListData _ticket)
        {
            return _ticket.Amount == null ? 0 : _ticket.Amount.original_amount;
        }

        /// <summary>
        /// 核销勾选的券：须至少一张，面额合计不超过未付金额；某张核销失败时提示并停止
        /// </summary>
        public void Save()
        {
            List<TikTokCashTicketListData> selected = lstTicket.CheckedIndices.Cast<int>().Select(i => m_tickets[i]).ToList();
            if (selected.Count == 0)
            {
                lblNote.Text = "提示：请选择要核销的券！";
                return;
            }
            decimal amount = selected.Sum(Worth);
            if (amount > MaxAmount)
            {
                lblNote.Text = string.Format("提示：券金额[{0}]不能大于未付金额[{1}]！", amount.ToString("0.##"), MaxAmount.ToString("0.##"));
                return;
            }
            MemberProxy proxy = new MemberProxy();
            List<string> flows = new List<string>();
            foreach (var ticket in selected)
            {
                SQLResult<List<TikTokCashTicketVerifyData>> result = proxy.WriteOffTikTokCashTicket(ticket.verify_token, ticket.encrypted_code);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    lblNote.Text = string.Format("券[{0}]核销失败：{1}", ticket.TicketNo, result.ErrMessage);
                    return;
                }
                flows.AddRange((result.Data ?? new List<TikTokCashTicketVerifyData>()).Select(v => v.FlowID));
            }
            PayAmount = amount;
            TradeNo = string.Join(",", flows);
            DialogResult = DialogResult.OK;
        }
    }
}
