using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web.Security;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Default.KeyBoard;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Allowance;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Allowance;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberPromotion;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 储值卡，积分支付：左边订单与会员信息，右边会员查询、密码、支付金额；储值不足时列出小额储值规则，一键充值后支付
    /// </summary>
    public partial class FrmStoreCard
    {
        public Label lblTitle = new Label();
        public Panel areaLeft = new Panel();
        public Panel areaRight = new Panel();
        public Label lblOrder = new Label();
        public Label lblMember = new Label();
        public Label lblPassword = new Label();
        public Label lblPayAmount = new Label();
        public Label lblPayScore = new Label();
        public Label lblNote = new Label();
        public TextBox txtSearchCode = new TextBox();
        public TextBox txtPassword = new TextBox();
        public TextBox txtPayAmount = new TextBox();
        public TextBox txtMemberCode = new TextBox();
        public TextBox txtMemberName = new TextBox();
        public TextBox txtMemberNameHide = new TextBox();
        public TextBox txtPhone = new TextBox();
        public TextBox txtPhoneHide = new TextBox();
        public TextBox txtStoreAmount = new TextBox();
        public TextBox txtStoreScore = new TextBox();
        public TextBox txtAllowance = new TextBox();
        public TextBox txtCreditline = new TextBox();
        public TextBox txtMemo = new TextBox();
        public KeyBoardIcon keyBoardMember = new KeyBoardIcon();
        public KeyBoardIcon keyBoardPassword = new KeyBoardIcon();
        public KeyBoardIcon keyBoardAmount = new KeyBoardIcon();
        public Button btnSearch = new Button();
        public Button btnRead = new Button();
        public Button btnModifyPassword = new Button();
        public Button btnRecharge = new Button();
        public Button btnVerification = new Button();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        /// <summary>小额储值规则（储值不足时一键充值）</summary>
        private RechargeRuleList m_areaRight_RechargeRule = new RechargeRuleList();

        /// <summary>标题（积分付款等）</summary>
        public string title = "储值卡付款";

        /// <summary>所在支付列表（选择优惠券时转交）</summary>
        public PayListNewView PayListNewView { get; set; }

        /// <summary>补贴金额</summary>
        public decimal AllowanceAmount { get; set; }

        private SaleOrderData m_cacheOrder;
        private MemberData m_initMemberData;
        private AllowanceData m_allowanceSheet;
        private AllowanceProxy m_allowanceProxy = new AllowanceProxy();
        private MemberProxy m_memberProxy = new MemberProxy();
        private decimal m_maxPayAmount;
        private bool m_isCanPay = true;
        private bool m_canZero;
        private string m_lastSearchCode = "";

        public FrmStoreCard()
        {
            this.Size = new Size(1024, 700);
            lblTitle.Font = new Font("微软雅黑", 16F);
            lblTitle.SetBounds(20, 10, 600, 36);
            areaLeft.SetBounds(20, 55, 460, 560);
            areaRight.SetBounds(500, 55, 500, 560);
            lblOrder.SetBounds(0, 0, 460, 60);
            areaLeft.Controls.Add(lblOrder);
            int top = 70;
            foreach (var field in new[] { Tuple.Create("会员编号", txtMemberCode), Tuple.Create("会员姓名", txtMemberName), Tuple.Create("手机号", txtPhone), Tuple.Create("储值余额", txtStoreAmount), Tuple.Create("剩余积分", txtStoreScore), Tuple.Create("补贴余额", txtAllowance), Tuple.Create("备注", txtMemo) })
            {
                AddField(areaLeft, field.Item1, field.Item2, top);
                field.Item2.ReadOnly = true;
                top += 45;
            }
            txtCreditline.ReadOnly = true;
            txtCreditline.SetBounds(110, top, 330, 30);
            areaLeft.Controls.Add(txtCreditline);

            AddField(areaRight, "会员", txtSearchCode, 0, lblMember);
            AddField(areaRight, "密码", txtPassword, 50, lblPassword);
            AddField(areaRight, "支付金额", txtPayAmount, 100, lblPayAmount);
            txtPassword.PasswordChar = '*';
            lblPayScore.SetBounds(110, 140, 300, 26);
            lblPayScore.Tag = 0;
            keyBoardMember.LinkControl = txtSearchCode;
            keyBoardPassword.LinkControl = txtPassword;
            keyBoardAmount.LinkControl = txtPayAmount;
            keyBoardMember.SetBounds(440, 0, 54, 40);
            keyBoardPassword.SetBounds(440, 50, 54, 40);
            keyBoardAmount.SetBounds(440, 100, 54, 40);
            m_areaRight_RechargeRule.SetBounds(0, 175, 494, 180);
            m_areaRight_RechargeRule.Visible = false;
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(0, 365, 494, 50);
            areaRight.Controls.AddRange(new Control[] { lblPayScore, keyBoardMember, keyBoardPassword, keyBoardAmount, m_areaRight_RechargeRule, lblNote });
            int left = 0;
            foreach (var button in new[] { Tuple.Create(btnSearch, "btnSearch", "查询"), Tuple.Create(btnRead, "btnRead", "读卡"), Tuple.Create(btnModifyPassword, "btnModifyPassword", "改密"), Tuple.Create(btnRecharge, "btnRecharge", "充值"), Tuple.Create(btnVerification, "btnVerification", "验证"), Tuple.Create(btnConfirm, "btnConfirm", "确认F5"), Tuple.Create(btnCancel, "btnCancel", "取消") })
            {
                button.Item1.Name = button.Item2;
                button.Item1.Text = button.Item3;
                button.Item1.SetBounds(left, 430, 66, 44);
                button.Item1.Click += buttons_click;
                areaRight.Controls.Add(button.Item1);
                left += 70;
            }
            btnRead.Visible = false;
            btnModifyPassword.Visible = false;
            btnCancel.DialogResult = DialogResult.Cancel;
            txtSearchCode.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) SelectMember(true); };
            txtPassword.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ValidatePassword(); };
            txtPayAmount.TextChanged += (s, e) => CalculateScore();
            contentPanel.Controls.AddRange(new Control[] { lblTitle, areaLeft, areaRight });
            this.CancelButton = btnCancel;
        }

        private void AddField(Panel _area, string _text, TextBox _box, int _top, Label _label = null)
        {
            Label label = _label ?? new Label();
            label.Text = _text;
            label.SetBounds(0, _top + 4, 100, 30);
            _box.Font = new Font("微软雅黑", 12F);
            _box.SetBounds(110, _top, 330, 30);
            _area.Controls.Add(label);
            _area.Controls.Add(_box);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblTitle.Text = PayModeCode == "SCO" && title == "储值卡付款" ? "积分付款" : title;
            lblPayScore.Visible = PayModeCode == "SCO";
            if (PayModeCode == "SCO")
            {
                MemberSettingProxy setting = new MemberSettingProxy();
                m_isCanPay = setting.IsAllowScorePaying && setting.ExchangeScoreForPaying > 0 && setting.ExchangeScoreWorthAmount > 0;
            }
            m_cacheOrder = Microsoft.Common.Serial.Copy(SaleOrder) as SaleOrderData;
            m_initMemberData = MemberInfo ?? m_cacheOrder.MemberInfoNow ?? m_cacheOrder.MemberInfo;
            ShowOrder();
            if (m_initMemberData != null && m_initMemberData.MemberId != 0)
            {
                txtSearchCode.Text = m_initMemberData.MemberCode;
                SelectMember(false);
            }
            else
            {
                SetEnabled();
                txtSearchCode.Focus();
            }
        }

        private void buttons_click(object sender, EventArgs e)
        {
            switch (((Control)sender).Name)
            {
                case "btnSearch":
                    SelectMember(true);
                    break;
                case "btnVerification":
                    ValidatePassword();
                    break;
                case "btnRecharge":
                case "btnPayRecharge":
                    if (PayRecharge() && ((Control)sender).Name == "btnPayRecharge")
                    {
                        Save();
                    }
                    break;
                case "btnConfirm":
                    Save();
                    break;
            }
        }

        /// <summary>
        /// 按会员编号或手机号查询会员并显示；_isShowError 为 false 时查询失败不提示
        /// </summary>
        public bool SelectMember(bool _isShowError = true)
        {
            string code = txtSearchCode.Text.Trim();
            if (string.IsNullOrEmpty(code))
            {
                lblNote.Text = "提示：请输入会员号！";
                return false;
            }
            MemberQuery query = new MemberQuery();
            query.MemberCode = code;
            query.Phone = code;
            query.IsSupportBreakNetwork = true;
            SQLResult<MemberData> result = m_memberProxy.SelectById(query);
            if (!string.IsNullOrEmpty(result.ErrMessage) || result.Data == null)
            {
                if (_isShowError)
                {
                    lblNote.Text = string.IsNullOrEmpty(result.ErrMessage) ? "提示：会员不存在！" : result.ErrMessage;
                }
                return false;
            }
            return ShowMember(result.Data);
        }

        /// <summary>
        /// 计算会员优惠（不传订单时计算窗口中的订单）
        /// </summary>
        public bool CalculatePromotion(SaleOrderData _saleOrder)
        {
            SQLResult<bool> result = CalculateFace.Calculate(_saleOrder ?? m_cacheOrder, "add");
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                lblNote.Text = result.ErrMessage;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 显示订单金额；可支付最大金额为未付金额，储值卡支付时减去不能储值卡支付的品项
        /// </summary>
        public void ShowOrder()
        {
            decimal unPaid = Math.Round(m_cacheOrder.SaleAmount - m_cacheOrder.PayAmount, 2);
            m_maxPayAmount = unPaid;
            if (PayModeCode == "SAV")
            {
                m_maxPayAmount -= m_cacheOrder.ItemList.Where(item => item.ItemData != null && item.ItemData.DefaultOptionData != null && item.ItemData.DefaultOptionData.IsAllowMemberPay == "N").Sum(c => c.SaleRealAmount);
                m_maxPayAmount = Math.Min(m_maxPayAmount, unPaid);
            }
            lblOrder.Text = string.Format("订单金额：{0}    已付：{1}\n未付金额：{2}", m_cacheOrder.SaleAmount.ToString("0.##"), m_cacheOrder.PayAmount.ToString("0.##"), unPaid.ToString("0.##"));
            decimal amount = m_maxPayAmount;
            MemberData member = m_cacheOrder.MemberInfoNow;
            if (member != null && PayModeCode == "SAV" && member.RemainAmount < amount)
            {
                amount = member.RemainAmount;
            }
            if (member != null && PayModeCode == "SCO")
            {
                MemberSettingProxy setting = new MemberSettingProxy();
                if (setting.ExchangeScoreForPaying > 0)
                {
                    amount = Math.Min(amount, Math.Floor((decimal)member.RemainScore / setting.ExchangeScoreForPaying) * setting.ExchangeScoreWorthAmount);
                }
            }
            txtPayAmount.Text = Math.Max(amount, 0).ToString("0.##");
        }

        /// <summary>
        /// 积分支付：支付金额折算的积分（按积分抵现比例，向上取整）
        /// </summary>
        public void CalculateScore()
        {
            if (PayModeCode != "SCO")
            {
                return;
            }
            MemberSettingProxy setting = new MemberSettingProxy();
            decimal amount;
            decimal score = 0;
            if (decimal.TryParse(txtPayAmount.Text.Trim(), out amount) && setting.ExchangeScoreWorthAmount > 0)
            {
                score = Math.Ceiling(amount / setting.ExchangeScoreWorthAmount * setting.ExchangeScoreForPaying);
            }
            lblPayScore.Tag = score;
            lblPayScore.Text = string.Format("消费积分：{0}", score);
        }

        /// <summary>
        /// 储值不足：列出会员的小额储值规则，选中后确认即充值并支付
        /// </summary>
        public void CalculateSmallSaving(MemberData _member)
        {
            SQLResult<List<MemberApplyData<string>>> result = MemberCalculateFace.GetMemberApplyDataList(_member, "smallsaving");
            m_areaRight_RechargeRule.Items.Clear();
            if (!string.IsNullOrEmpty(result.ErrMessage) || result.Data == null || result.Data.Count == 0)
            {
                m_areaRight_RechargeRule.Visible = false;
                return;
            }
            foreach (var rule in result.Data)
            {
                m_areaRight_RechargeRule.Items.Add(rule);
            }
            m_areaRight_RechargeRule.Visible = true;
            btnConfirm.Text = "充值并支付";
            btnConfirm.Name = "btnPayRecharge";
        }

        /// <summary>
        /// 验证会员密码（密码为空或已验证时通过）
        /// </summary>
        private bool ValidatePassword()
        {
            MemberData member = m_cacheOrder.MemberInfoNow;
            if (member == null)
            {
                return false;
            }
            if (member.IsValidateSuccess || string.IsNullOrEmpty(member.Password))
            {
                return true;
            }
            if (string.IsNullOrEmpty(txtPassword.Text.Trim()))
            {
                lblNote.Text = "注意：请输入密码！";
                txtPassword.Focus();
                return false;
            }
            if (FormsAuthentication.HashPasswordForStoringInConfigFile(txtPassword.Text.Trim() + "<PASSWORD_SALT>", "MD5") != member.Password)
            {
                lblNote.Text = "注意：密码不正确！";
                txtPassword.Focus();
                return false;
            }
            member.IsValidateSuccess = true;
            lblNote.Text = "";
            return true;
        }

        /// <summary>
        /// 校验密码与支付金额（大于0，不超过可支付金额；储值卡支付不超过储值余额由保存时提示）
        /// </summary>
        private bool ValidateData()
        {
            lblNote.Text = "";
            if (!ValidatePassword())
            {
                return false;
            }
            decimal amount;
            if (!decimal.TryParse(txtPayAmount.Text.Trim(), out amount) || amount < 0 || (amount == 0 && !m_canZero))
            {
                lblNote.Text = "提示：请输入正确的支付金额！";
                txtPayAmount.Focus();
                return false;
            }
            if (amount > Math.Round(m_maxPayAmount, 2, MidpointRounding.AwayFromZero))
            {
                lblNote.Text = string.Format("提示：支付金额不能大于可支付金额[{0}]！", m_maxPayAmount.ToString("0.##"));
                txtPayAmount.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 充值规则列表
        /// </summary>
        private class RechargeRuleList : ListBox
        {
            public RechargeRuleList()
            {
                this.DisplayMember = "ProName";
            }

            /// <summary>当前选中的规则</summary>
            public MemberApplyData<string> CurSelectRule
            {
                get { return SelectedItem as MemberApplyData<string>; }
            }
        }
    }
}
