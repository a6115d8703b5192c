using System.Windows.Forms;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 优惠明细:本单的菜品金额、各项优惠与应收
    /// </summary>
    public class FrmShowDiscountDetail : EVMETOR.Win.FrmBase
    {
        public FrmShowDiscountDetail(CheckoutMasterModel checkout)
        {
            var body = KioskDialog.Setup(this, "优惠明细", new System.Drawing.Size(520, 480));
            if (checkout != null)
            {
                KioskDialog.AddLine(body, "菜品金额：" + checkout.Cost.ToString("0.00"));
                KioskDialog.AddLine(body, "折扣优惠：" + checkout.Discount.ToString("0.00"));
                KioskDialog.AddLine(body, "赠送金额：" + checkout.Present.ToString("0.00"));
                KioskDialog.AddLine(body, "折让金额：" + checkout.Allowance.ToString("0.00"));
                KioskDialog.AddLine(body, "积分抵扣：" + checkout.PointAmount.ToString("0.00"));
                KioskDialog.AddLine(body, "抹零金额：" + checkout.Wipe.ToString("0.00"));
                KioskDialog.AddLine(body, "应收金额：" + checkout.Due.ToString("0.00"));
            }
            KioskDialog.AddButton(this, "关闭", (s, e) => { DialogResult = DialogResult.OK; Close(); });
        }
    }
}
