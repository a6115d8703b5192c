using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberPromotion;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge.Child
{
    /// <summary>
    /// 会员充值（不赠送，或按选定的充值规则）：充值金额、充值支付方式与备注
    /// </summary>
    public class FrmRechargeDefault : FlatMaskBase
    {
        private FrmRecharge m_host;
        private MemberApplyData<string> m_applyData;

        public Label lblTitle = new Label();
        public Label lblMember = new Label();
        public Label lblRule = new Label();
        public TextBox txtRecharge = new TextBox();
        public ComboBox cboPayMode = new ComboBox();
        public TextBox txtMemo = new TextBox();
        public Label lblNote = new Label();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        public FrmRechargeDefault(FrmRecharge _host) : this(_host, null)
        {
        }

        /// <summary>
        /// 按充值规则充值：金额与赠送取自规则
        /// </summary>
        public FrmRechargeDefault(FrmRecharge _host, MemberApplyData<string> _applyData)
        {
            m_host = _host;
            m_applyData = _applyData;
            this.ClientSize = new Size(480, 400);
            lblTitle.Text = "会员充值";
            lblTitle.Font = new Font("微软雅黑", 16F);
            lblTitle.SetBounds(20, 15, 420, 36);
            lblMember.SetBounds(20, 55, 440, 24);
            lblRule.SetBounds(20, 80, 440, 24);
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(20, 285, 440, 24);
            btnConfirm.Text = "确认";
            btnConfirm.SetBounds(220, 320, 110, 44);
            btnConfirm.Click += (s, e) => Save();
            btnCancel.Text = "取消";
            btnCancel.SetBounds(340, 320, 110, 44);
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            cboPayMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cboPayMode.DisplayMember = "PayModeName";
            contentPanel.Controls.AddRange(new Control[] { lblTitle, lblMember, lblRule, lblNote, btnConfirm, btnCancel });
            AddField("充值金额", txtRecharge, 115);
            AddField("支付方式", cboPayMode, 170);
            AddField("备注", txtMemo, 225);
            this.AcceptButton = btnConfirm;
        }

        private void AddField(string _text, Control _box, int _top)
        {
            Label label = new Label();
            label.Text = _text;
            label.SetBounds(20, _top + 4, 90, 30);
            _box.Font = new Font("微软雅黑", 14F);
            _box.SetBounds(115, _top, 330, 34);
            contentPanel.Controls.Add(label);
            contentPanel.Controls.Add(_box);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MemberData _member = m_host.MemberInfo;
            if (_member != null)
            {
                lblMember.Text = string.Format("会员：{0} {1}  储值余额：{2}", _member.MemberCode, _member.MemberName, _member.RemainAmount.ToString("0.##"));
            }
            cboPayMode.DataSource = RechargePayModes(0);
            if (m_applyData != null)
            {
                lblRule.Text = string.Format("规则：{0}  赠送金额：{1}  赠送积分：{2}  赠券：{3}", m_applyData.ProName, m_applyData.RewardAmount.ToString("0.##"), m_applyData.RewardScore.ToString("0.##"), m_applyData.RewardCouponStr);
                txtRecharge.Text = m_applyData.SavingAmount.ToString("0.##");
                txtRecharge.ReadOnly = true;
            }
        }

        /// <summary>
        /// 充值可用的支付方式（储值卡、积分与第三方平台除外；负数充值只退现金）
        /// </summary>
        internal static List<PayModeData> RechargePayModes(decimal _amount)
        {
            PayModeQuery _query = new PayModeQuery();
            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _query.Action = "recharge";
            SQLResult<List<PayModeData>> _result = new PayModeProxy().Select(_query);
            List<PayModeData> _list = _result.Data ?? new List<PayModeData>();
            if (_amount < 0)
            {
                _list = _list.FindAll(p => p.PayModeCode == "CAS");
            }
            return _list;
        }

        /// <summary>
        /// 确认充值
        /// </summary>
        public void Save()
        {
            decimal _amount;
            if (!decimal.TryParse(txtRecharge.Text.Trim(), out _amount) || _amount == 0)
            {
                lblNote.Text = "提示：请输入正确的充值金额！";
                return;
            }
            string _err = Recharge(m_host.MemberInfo, _amount, cboPayMode.SelectedItem as PayModeData, m_applyData, txtMemo.Text.Trim());
            if (!string.IsNullOrEmpty(_err))
            {
                lblNote.Text = "提示：" + _err;
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 保存一笔充储值（交易类型1）：上传云端并记入本地储值流水，赠送取自充值规则
        /// </summary>
        /// <returns>出错时的提示，成功为空</returns>
        internal static string Recharge(MemberData _member, decimal _amount, PayModeData _payMode, MemberApplyData<string> _rule, string _memo)
        {
            if (_member == null || _member.MemberId < 1)
            {
                return "请先选择会员！";
            }
            if (_member.MemberTypeData != null && _member.MemberTypeData.IsSaving == "0")
            {
                return "当前会员不是储值会员，不能充值";
            }
            if (_payMode == null)
            {
                return "请选择充值支付方式！";
            }
            if (_amount < 0 && _payMode.PayModeCode != "CAS")
            {
                return "负数充值只能退现金！";
            }
            StoredValueData _data = new StoredValueData();
            _data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _data.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            _data.OperId = SysEnvironment.LoginData.OperatorData.UserId;
            _data.MemberId = _member.MemberId;
            _data.TransType = 1;
            _data.PaymentId = _payMode.PayModeId;
            _data.PaymentName = _payMode.PayModeName;
            _data.PayCardNo = _member.CardNo;
            _data.RealAmount = _amount;
            if (_rule != null)
            {
                _data.RewardAmount = _rule.RewardAmount;
                _data.RewardScore = _rule.RewardScore;
                _data.RewardCoupon = _rule.RewardCoupon;
                _data.RewardCouponStr = _rule.RewardCouponStr;
                _data.AddAmount = _rule.AddAmount;
                _data.SavingType = _rule.SavingType;
                _data.DepositAmount = _rule.DepositAmt;
                _data.Price = _rule.Price;
            }
            _data.RemainSavingAmount = _member.RemainAmount + _data.SavingAmount;
            // The local member row takes the balance after the top-up (StoredValueDao writes
            // MemberInfo's balance to Members).
            _data.MemberInfo = Serial.Copy(_member) as MemberData;
            _data.MemberInfo.RemainAmount = _data.RemainSavingAmount;
            _data.OperDate = DateTime.Now;
            _data.BillNo = "RC" + DateTime.Now.ToString("yyMMddHHmmssfff");
            _data.Guid = Guid.NewGuid().ToString();
            _data.RefundState = RefundState.None;
            _data.Memo = _memo;
            GLog.Instance.WriteLog(string.Format("会员[{0}/{1}]充值[{2}]赠送[{3}]支付方式[{4}]", _member.MemberId, _member.MemberCode, _amount.ToString("0.##"), _data.RewardAmount.ToString("0.##"), _payMode.PayModeCode), GLogEnum.GLogPath_MEMBER);
            SQLResult<StoredValueData> _result = new MemberProxy().Recharge(_data);
            return _result.ErrMessage;
        }
    }
}
