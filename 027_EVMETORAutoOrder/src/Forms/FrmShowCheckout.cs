using System.Windows.Forms;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 结账成功:显示单号、实付金额与取菜号
    /// </summary>
    public class FrmShowCheckout : EVMETOR.Win.FrmBase
    {
        /// <summary>结账单号</summary>
        public string _billno = string.Empty;
        /// <summary>实付金额</summary>
        public decimal _decRecivied;
        /// <summary>取菜号</summary>
        public string _getfoodno = string.Empty;

        private readonly FlowLayoutPanel _body;

        public FrmShowCheckout()
        {
            _body = KioskDialog.Setup(this, "支付成功", new System.Drawing.Size(520, 360));
            KioskDialog.AddButton(this, "确定", (s, e) => { DialogResult = DialogResult.OK; Close(); });
            Load += (s, e) =>
            {
                KioskDialog.AddLine(_body, "单号：" + _billno);
                KioskDialog.AddLine(_body, "实付：" + _decRecivied.ToString("0.00"));
                if (!string.IsNullOrWhiteSpace(_getfoodno))
                {
                    KioskDialog.AddLine(_body, "取菜号：" + _getfoodno).Font = new System.Drawing.Font("微软雅黑", 26F, System.Drawing.FontStyle.Bold);
                }
                KioskDialog.AddLine(_body, "请凭取菜号取餐，谢谢惠顾！");
            };
        }
    }
}
