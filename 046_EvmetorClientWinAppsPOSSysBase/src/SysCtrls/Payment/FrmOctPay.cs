using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.OCPpay;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 医卡通付款：在医卡通会员服务查会员（卡号、手机号），用会员储值付款（不超过未付金额与储值余额）
    /// </summary>
    public class FrmOctPay : FrmPayBase
    {
        public TextBox txtSearchCode = new TextBox();
        public TextBox txtPayAmount = new TextBox();
        public Label lblMember = new Label();
        public Label lblNote = new Label();
        public Button btnSearch = new Button();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        /// <summary>所在支付列表</summary>
        public PayListNewView PayListNewView { get; set; }

        private YKTMemberService m_service = new YKTMemberService();
        private OCTMember m_member;

        public FrmOctPay()
        {
            this.Size = new Size(520, 400);
            Label title = new Label();
            title.Text = "医卡通付款";
            title.Font = new Font("微软雅黑", 16F);
            title.SetBounds(20, 15, 460, 36);
            AddField("会员", txtSearchCode, 65);
            btnSearch.Text = "查询";
            btnSearch.SetBounds(390, 65, 90, 34);
            btnSearch.Click += (s, e) => Search();
            lblMember.SetBounds(20, 110, 460, 70);
            AddField("支付金额", txtPayAmount, 190);
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(20, 240, 460, 40);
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
            _box.Font = new Font("微软雅黑", 14F);
            _box.SetBounds(115, _top, 260, 34);
            contentPanel.Controls.Add(label);
            contentPanel.Controls.Add(_box);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            txtPayAmount.Text = MaxAmount.ToString("0.##");
            // 订单已有会员时按其手机号先查
            if (SaleOrder?.MemberInfo != null && !string.IsNullOrEmpty(SaleOrder.MemberInfo.Phone))
            {
                txtSearchCode.Text = SaleOrder.MemberInfo.Phone;
                Search();
            }
        }

        /// <summary>
        /// 查医卡通会员；服务出错或查无会员时提示
        /// </summary>
        public void Search()
        {
            m_member = null;
            lblMember.Text = "";
            string code = txtSearchCode.Text.Trim();
            if (string.IsNullOrEmpty(code))
            {
                lblNote.Text = "提示：请输入卡号或手机号！";
                return;
            }
            ApiResponse result = m_service.SelectByLike(new OCTGetRequest() { Query = code });
            if (!string.IsNullOrEmpty(result.Message) || result.Code != VALUES.SUCCESS)
            {
                lblNote.Text = string.IsNullOrEmpty(result.Message) ? "查询会员失败！" : result.Message;
                return;
            }
            OCTMemberDetail detail = result.Data == null ? null : JsonConvert.DeserializeObject<OCTMemberDetail>(result.Data.ToString());
            m_member = detail?.Members?.FirstOrDefault();
            if (m_member == null)
            {
                lblNote.Text = "提示：会员不存在！";
                return;
            }
            lblNote.Text = "";
            lblMember.Text = string.Format("会员：{0}  {1}\n卡号：{2}    储值余额：{3}", m_member.Code, m_member.Name, m_member.CardNo, m_member.SavingRemainAmt.ToString("0.##"));
        }

        /// <summary>
        /// 付款：须先查到会员；自动付款时付可付的最大额（未付金额与储值余额中较小者），否则付录入金额；服务拒绝时提示并留在窗口
        /// </summary>
        public void Save(bool _isAuto = false)
        {
            if (m_member == null)
            {
                lblNote.Text = "提示：请先查询会员！";
                return;
            }
            decimal amount;
            if (_isAuto)
            {
                amount = Math.Min(MaxAmount, m_member.SavingRemainAmt);
            }
            else if (!decimal.TryParse(txtPayAmount.Text.Trim(), out amount))
            {
                amount = 0;
            }
            if (amount <= 0)
            {
                lblNote.Text = "提示：请输入正确的支付金额！";
                return;
            }
            if (amount > MaxAmount)
            {
                lblNote.Text = string.Format("提示：支付金额不能大于未付金额[{0}]！", MaxAmount.ToString("0.##"));
                return;
            }
            if (amount > m_member.SavingRemainAmt)
            {
                lblNote.Text = string.Format("提示：储值余额[{0}]不足！", m_member.SavingRemainAmt.ToString("0.##"));
                return;
            }
            ApiResponse result = m_service.PayMember(new OCTPayRequest()
            {
                BillNo = SaleOrder?.OrderNo,
                MemberId = m_member.Id,
                Amount = amount,
                OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            });
            if (!string.IsNullOrEmpty(result.Message) || result.Code != VALUES.SUCCESS)
            {
                lblNote.Text = "付款失败：" + result.Message;
                return;
            }
            PayAmount = amount;
            MemberId = m_member.Id;
            TradeNo = SaleOrder?.OrderNo;
            ReferenceNo = m_member.CardNo;
            Memo = "医卡通" + m_member.Code;
            DialogResult = DialogResult.OK;
        }
    }
}
