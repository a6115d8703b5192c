using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.OCPpay;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 医卡通优惠券：按券号、卡号或手机号查券，勾选在有效期内、满足最低消费的券核销，按券金额付款（不超过未付金额）
    /// </summary>
    public class FrmOCTCoupon : FrmPayBase
    {
        public TextBox txtSearchCode = new TextBox();
        public CheckedListBox lstCoupon = new CheckedListBox();
        public Label lblNote = new Label();
        public Button btnSearch = new Button();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        private YKTMemberService m_service = new YKTMemberService();
        private List<QueryOCTCouponDto> m_coupons = new List<QueryOCTCouponDto>();

        public FrmOCTCoupon()
        {
            this.Size = new Size(520, 460);
            Label label = new Label();
            label.Text = "券号";
            label.SetBounds(20, 24, 90, 30);
            txtSearchCode.Font = new Font("微软雅黑", 14F);
            txtSearchCode.SetBounds(115, 20, 260, 34);
            btnSearch.Text = "查询";
            btnSearch.SetBounds(390, 20, 90, 34);
            btnSearch.Click += (s, e) => Search();
            lstCoupon.Font = new Font("微软雅黑", 12F);
            lstCoupon.CheckOnClick = true;
            lstCoupon.SetBounds(20, 65, 460, 240);
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(20, 315, 460, 24);
            btnConfirm.Text = "核销";
            btnConfirm.SetBounds(250, 350, 110, 44);
            btnConfirm.Click += (s, e) => Save();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(370, 350, 110, 44);
            contentPanel.Controls.AddRange(new Control[] { label, txtSearchCode, btnSearch, lstCoupon, lblNote, btnConfirm, btnCancel });
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 查券：只列出今天在有效期内、订单金额满足最低消费的券
        /// </summary>
        public void Search()
        {
            m_coupons.Clear();
            lstCoupon.Items.Clear();
            string code = txtSearchCode.Text.Trim();
            if (string.IsNullOrEmpty(code))
            {
                lblNote.Text = "提示：请输入券号、卡号或手机号！";
                return;
            }
            ApiResponse result = m_service.SelectCoupon(new OCTCouponGetRequest() { Query = code, Mode = 0 });
            if (!string.IsNullOrEmpty(result.Message) || result.Code != VALUES.SUCCESS)
            {
                lblNote.Text = string.IsNullOrEmpty(result.Message) ? "查询优惠券失败！" : result.Message;
                return;
            }
            List<QueryOCTCouponDto> coupons = result.Data == null ? null : JsonConvert.DeserializeObject<List<QueryOCTCouponDto>>(result.Data.ToString());
            decimal saleAmount = SaleOrder == null ? 0 : SaleOrder.SaleAmount;
            foreach (var coupon in coupons ?? new List<QueryOCTCouponDto>())
            {
                DateTime begin, end;
                if (DateTime.TryParse(coupon.BeginValidDate, out begin) && begin.Date > DateTime.Today)
                    continue;
                if (DateTime.TryParse(coupon.EndValidDate, out end) && end.Date < DateTime.Today)
                    continue;
                if (coupon.MinimumConsumeAmt > saleAmount)
                    continue;
                m_coupons.Add(coupon);
                lstCoupon.Items.Add(string.Format("{0}    {1}    {2}", coupon.Code, coupon.Value.ToString("0.##"), coupon.Description));
            }
            lblNote.Text = m_coupons.Count == 0 ? "暂无可用的优惠券！" : "";
        }

        /// <summary>
        /// 核销勾选的券：须至少一张，金额合计不超过未付金额；某张核销失败时提示并停止
        /// </summary>
        public void Save()
        {
            List<QueryOCTCouponDto> selected = lstCoupon.CheckedIndices.Cast<int>().Select(i => m_coupons[i]).ToList();
            if (selected.Count == 0)
            {
                lblNote.Text = "提示：请选择要核销的券！";
                return;
            }
            decimal amount = selected.Sum(c => c.Value);
            if (amount > MaxAmount)
            {
                lblNote.Text = string.Format("提示：券金额[{0}]不能大于未付金额[{1}]！", amount.ToString("0.##"), MaxAmount.ToString("0.##"));
                return;
            }
            foreach (var coupon in selected)
            {
                ApiResponse result = m_service.PayCoupon(new OCTCouponPayRequest()
                {
                    BillNo = SaleOrder?.OrderNo,
                    Code = coupon.Code,
                    OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                });
                if (!string.IsNullOrEmpty(result.Message) || result.Code != VALUES.SUCCESS)
                {
                    lblNote.Text = string.Format("券[{0}]核销失败：{1}", coupon.Code, result.Message);
                    return;
                }
            }
            PayAmount = amount;
            TradeNo = string.Join(",", selected.Select(c => c.Code));
            QRCode = TradeNo;
            Memo = "医卡通优惠券";
            DialogResult = DialogResult.OK;
        }
    }
}
