using System;
using System.Drawing;
using System.Web.Security;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 挂账卡支付：查询会员，核对密码，按挂账余额付款（不超过未付金额与挂账余额）
    /// </summary>
    public class FrmBookupCard : FrmPayBase
    {
        public TextBox txtSearchCode = new TextBox();
        public Button btnSearch = new Button();
        public Label lblMember = new Label();
        public TextBox txtPassword = new TextBox();
        public TextBox txtPayAmount = new TextBox();
        public Label lblNote = new Label();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        private MemberData m_member;

        public FrmBookupCard()
        {
            this.Size = new Size(520, 400);
            Label title = new Label();
            title.Text = "挂账卡付款";
            title.Font = new Font("微软雅黑", 16F);
            title.SetBounds(20, 10, 460, 36);
            AddField("会员", txtSearchCode, 60);
            btnSearch.Text = "查询";
            btnSearch.SetBounds(400, 60, 80, 34);
            btnSearch.Click += (s, e) => SelectMember();
            lblMember.SetBounds(115, 100, 365, 24);
            AddField("密码", txtPassword, 130);
            txtPassword.PasswordChar = '*';
            AddField("支付金额", txtPayAmount, 180);
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(20, 230, 460, 24);
            btnConfirm.Text = "确认";
            btnConfirm.SetBounds(250, 290, 110, 44);
            btnConfirm.Click += (s, e) => Save();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(370, 290, 110, 44);
            contentPanel.Controls.AddRange(new Control[] { title, btnSearch, lblMember, lblNote, btnConfirm, btnCancel });
            this.CancelButton = btnCancel;
        }

        private void AddField(string _text, TextBox _box, int _top)
        {
            Label label = new Label();
            label.Text = _text;
            label.SetBounds(20, _top + 4, 90, 30);
            _box.Font = new Font("微软雅黑", 12F);
            _box.SetBounds(115, _top, 280, 30);
            contentPanel.Controls.Add(label);
            contentPanel.Controls.Add(_box);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            txtPayAmount.Text = MaxAmount.ToString("0.##");
            if (MemberInfo != null && MemberInfo.MemberId != 0)
            {
                txtSearchCode.Text = MemberInfo.MemberCode;
                SelectMember();
            }
        }

        /// <summary>
        /// 按会员号或手机号查询会员，显示挂账余额
        /// </summary>
        public bool SelectMember()
        {
            m_member = null;
            lblMember.Text = "";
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
            SQLResult<MemberData> result = new MemberProxy().SelectById(query);
            if (!string.IsNullOrEmpty(result.ErrMessage) || result.Data == null)
            {
                lblNote.Text = string.IsNullOrEmpty(result.ErrMessage) ? "提示：会员不存在！" : result.ErrMessage;
                return false;
            }
            m_member = result.Data;
            lblNote.Text = "";
            lblMember.Text = string.Format("{0}  挂账余额：{1}", m_member.MemberName, m_member.BookUpAmount.ToString("0.##"));
            if (m_member.BookUpAmount < MaxAmount)
            {
                txtPayAmount.Text = m_member.BookUpAmount.ToString("0.##");
            }
            return true;
        }

        /// <summary>
        /// 确认：会员可用、密码正确，金额大于0且不超过未付金额与挂账余额
        /// </summary>
        public void Save()
        {
            if ((m_member == null || txtSearchCode.Text.Trim() != m_member.MemberCode) && !SelectMember())
            {
                return;
            }
            if (m_member.Stauts > 0)
            {
                lblNote.Text = string.Format("提示：会员已{0}！", m_member.Stauts == 1 ? "挂失" : m_member.Stauts == 2 ? "停用" : "不能正常使用");
                return;
            }
            if (!string.IsNullOrEmpty(m_member.Password) && FormsAuthentication.HashPasswordForStoringInConfigFile(txtPassword.Text.Trim() + "<PASSWORD_SALT>", "MD5") != m_member.Password)
            {
                lblNote.Text = "注意：密码不正确！";
                return;
            }
            decimal amount;
            if (!decimal.TryParse(txtPayAmount.Text.Trim(), out amount) || amount <= 0)
            {
                lblNote.Text = "提示：请输入正确的支付金额！";
                return;
            }
            if (amount > MaxAmount)
            {
                lblNote.Text = string.Format("提示：支付金额不能大于未付金额[{0}]！", MaxAmount.ToString("0.##"));
                return;
            }
            if (amount > m_member.BookUpAmount)
            {
                lblNote.Text = string.Format("提示：支付金额不能大于挂账余额[{0}]！", m_member.BookUpAmount.ToString("0.##"));
                return;
            }
            PayAmount = amount;
            MemberId = m_member.MemberId;
            MemberInfo = m_member;
            TradeNo = m_member.MemberCode;
            DialogResult = DialogResult.OK;
        }
    }
}
