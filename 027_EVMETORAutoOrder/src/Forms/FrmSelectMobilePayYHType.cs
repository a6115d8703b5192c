using System.Windows.Forms;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 支付宝优惠方式选择(设置为"3"时由顾客每次选择):"1" 不参与优惠,"2" 参与优惠(特价、促销菜除外)
    /// </summary>
    public class FrmSelectMobilePayYHType : EVMETOR.Win.FrmBase
    {
        /// <summary>选中的优惠方式</summary>
        public string ZFB_YHType { get; private set; } = string.Empty;

        public FrmSelectMobilePayYHType()
        {
            var body = KioskDialog.Setup(this, "选择支付宝优惠方式", new System.Drawing.Size(520, 340));
            AddChoice(body, "不参与优惠", "1");
            AddChoice(body, "参与优惠(特价、促销菜除外)", "2");
            KioskDialog.AddButton(this, "取消", (s, e) => { DialogResult = DialogResult.Cancel; Close(); });
        }

        private void AddChoice(Control body, string text, string type)
        {
            var btn = KioskDialog.CreateButton(text, new System.Drawing.Size(460, 60));
            btn.Click += (s, e) => { ZFB_YHType = type; DialogResult = DialogResult.OK; Close(); };
            body.Controls.Add(btn);
        }
    }
}
