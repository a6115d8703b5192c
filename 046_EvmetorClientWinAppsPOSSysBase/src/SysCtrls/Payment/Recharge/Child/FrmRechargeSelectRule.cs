using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberPromotion;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge.Child
{
    /// <summary>
    /// 选择充值规则充值：会员可用的充值赠送、小额储值与储值购券规则，或自定义金额
    /// </summary>
    public class FrmRechargeSelectRule : FlatMaskBase
    {
        private FrmRecharge m_host;
        private List<MemberApplyData<string>> m_rules = new List<MemberApplyData<string>>();

        public Label lblTitle = new Label();
        public Label lblMember = new Label();
        public ListBox lstRule = new ListBox();
        public PanelRechargeCustomize panelCustomize;
        public Label lblPayMode = new Label();
        public ListBox cboPayMode = new ListBox();
        public Label lblNote = new Label();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        public FrmRechargeSelectRule(FrmRecharge _host)
        {
            m_host = _host;
            this.ClientSize = new Size(820, 560);
            lblTitle.Text = "会员充值";
            lblTitle.Font = new Font("微软雅黑", 16F);
            lblTitle.SetBounds(20, 15, 420, 36);
            lblMember.SetBounds(20, 55, 760, 24);
            lstRule.Font = new Font("微软雅黑", 12F);
            lstRule.SetBounds(20, 85, 360, 380);
            lstRule.SelectedIndexChanged += (s, e) => panelCustomize.Visible = lstRule.SelectedIndex == m_rules.Count;
            panelCustomize = new PanelRechargeCustomize(this);
            panelCustomize.Location = new Point(395, 85);
            panelCustomize.Visible = false;
            // 金额面板只到金额框下（其下为支付方式）
            panelCustomize.Height = 90;
            lblPayMode.Text = "支付方式";
            lblPayMode.SetBounds(395, 384, 90, 30);
            cboPayMode.DisplayMember = "PayModeName";
            cboPayMode.Font = new Font("微软雅黑", 14F);
            cboPayMode.SetBounds(490, 380, 290, 34);
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(20, 475, 760, 24);
            btnConfirm.Text = "确认";
            btnConfirm.SetBounds(550, 505, 110, 44);
            btnConfirm.Click += (s, e) => Save();
            btnCancel.Text = "取消";
            btnCancel.SetBounds(670, 505, 110, 44);
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            contentPanel.Controls.AddRange(new Control[] { lblTitle, lblMember, lstRule, panelCustomize, lblPayMode, cboPayMode, lblNote, btnConfirm, btnCancel });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // 支付方式列表在金额面板（按字体缩放后）之下、提示之上：内嵌窗体中下拉框的列表点不中
            cboPayMode.Top = panelCustomize.Bottom + 8;
            cboPayMode.Height = lblNote.Top - 8 - cboPayMode.Top;
            lblPayMode.Top = cboPayMode.Top + 4;
            MemberData _member = m_host.MemberInfo;
            if (_member == null)
            {
                return;
            }
            lblMember.Text = string.Format("会员：{0} {1}  储值余额：{2}", _member.MemberCode, _member.MemberName, _member.RemainAmount.ToString("0.##"));
            if (_member.RechargeData == null)
            {
                _member.RechargeData = new StoredValueData();
            }
            SQLResult<List<MemberApplyData<string>>> _result = MemberCalculateFace.GetMemberApplyDataList(_member);
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                lblNote.Text = _result.ErrMessage;
            }
            m_rules = _result.Data ?? new List<MemberApplyData<string>>();
            foreach (MemberApplyData<string> _rule in m_rules)
            {
                lstRule.Items.Add(string.Format("{0}  充{1} 送{2}{3}", _rule.ProName, _rule.SavingAmount.ToString("0.##"), _rule.RewardAmount.ToString("0.##"), _rule.RewardScore > 0 ? " 积分" + _rule.RewardScore.ToString("0.##") : ""));
            }
            lstRule.Items.Add("自定义金额");
            lstRule.SelectedIndex = 0;
            cboPayMode.DataSource = FrmRechargeDefault.RechargePayModes(0);
        }

        /// <summary>
        /// 按选中的规则（或自定义金额，不赠送）充值
        /// </summary>
        public void Save()
        {
            MemberApplyData<string> _rule = lstRule.SelectedIndex >= 0 && lstRule.SelectedIndex < m_rules.Count ? m_rules[lstRule.SelectedIndex] : null;
            decimal _amount = _rule != null ? _rule.SavingAmount : panelCustomize.Recharge;
            if (_amount == 0)
            {
                lblNote.Text = "提示：请输入正确的充值金额！";
                return;
            }
            string _err = FrmRechargeDefault.Recharge(m_host.MemberInfo, _amount, cboPayMode.SelectedItem as PayModeData, _rule, "");
            if (!string.IsNullOrEmpty(_err))
            {
                lblNote.Text = "提示：" + _err;
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
