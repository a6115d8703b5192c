using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.SxWm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 美团券：选择核销张数（不少于最少张数、不多于可验张数），核销后按券面值付款（不超过未付金额）
    /// </summary>
    public class FrmMeiTuanQSelect : FrmPayBase
    {
        public Label lblDeal = new Label();
        public NumericUpDown numCount = new NumericUpDown();
        public Label lblNote = new Label();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        private SxTakeawayGroupPurchaseData m_data;

        public FrmMeiTuanQSelect(SxTakeawayGroupPurchaseData _data)
        {
            m_data = _data;
            this.Size = new Size(520, 320);
            lblDeal.Font = new Font("微软雅黑", 12F);
            lblDeal.SetBounds(20, 20, 460, 90);
            lblDeal.Text = string.Format("{0}\n券码：{1}\n面值：{2}    可验张数：{3}", _data.dealTitle, _data.couponCode, _data.dealValue.ToString("0.##"), _data.count);
            Label label = new Label();
            label.Text = "核销张数";
            label.SetBounds(20, 124, 90, 30);
            numCount.Font = new Font("微软雅黑", 14F);
            numCount.SetBounds(115, 120, 120, 34);
            numCount.Maximum = Math.Max(_data.count, 1);
            numCount.Minimum = Math.Min(Math.Max(_data.minConsume, 1), numCount.Maximum);
            numCount.Value = numCount.Minimum;
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(20, 170, 460, 24);
            btnConfirm.Text = "核销";
            btnConfirm.SetBounds(250, 210, 110, 44);
            btnConfirm.Click += (s, e) => Save();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(370, 210, 110, 44);
            contentPanel.Controls.AddRange(new Control[] { lblDeal, label, numCount, lblNote, btnConfirm, btnCancel });
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 核销选定张数：无可验张数或面值合计超过未付金额时提示，不核销；核销失败时提示并留在窗口
        /// </summary>
        public void Save()
        {
            if (m_data.count < 1)
            {
                lblNote.Text = "提示：该券没有可核销的张数！";
                return;
            }
            int count = (int)numCount.Value;
            decimal amount = m_data.dealValue * count;
            if (amount > MaxAmount)
            {
                lblNote.Text = string.Format("提示：券金额[{0}]不能大于未付金额[{1}]！", amount.ToString("0.##"), MaxAmount.ToString("0.##"));
                return;
            }
            long memberId = SaleOrder?.MemberInfo?.MemberId ?? 0;
            SQLResult<SxTakeawayGroupConsumeResponse> result = new TakeawayWSXwmProxy().SxTakeawayTicketConsume(SaleOrder?.OrderNo, memberId, count, m_data.couponCode);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                lblNote.Text = string.Format("券[{0}]核销失败：{1}", m_data.couponCode, result.ErrMessage);
                return;
            }
            PayAmount = amount;
            QRCode = m_data.couponCode;
            TradeNo = result.Data.data?.couponCodes == null ? m_data.couponCode : string.Join(",", result.Data.data.couponCodes);
            Memo = "美团券" + m_data.dealTitle;
            DialogResult = DialogResult.OK;
        }
    }
}
